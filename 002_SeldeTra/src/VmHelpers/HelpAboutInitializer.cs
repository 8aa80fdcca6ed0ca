/*
 * Backs IHelpAbout with BaseDialogInitializer, handing it the Unity container, the HelpAbout
 * control type and the IViewModel type.
 */
using Unity;
using SeldeTra.Controls;
using SeldeTra.Infrastructure;
using SeldeTra.Interfaces;

namespace SeldeTra.VmHelpers
{
    public class HelpAboutInitializer : BaseDialogInitializer, IHelpAbout
    {
        public HelpAboutInitializer(IUnityContainer container) :
        base(container, typeof(HelpAbout), typeof(IViewModel))
        {
        }
    }
}
