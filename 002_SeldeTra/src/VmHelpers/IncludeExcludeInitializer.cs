/*
 * Backs IIncludeExclude with BaseDialogInitializer, handing it the Unity container, the
 * IncludeExclude control type and the IViewModel type.
 */
using Unity;
using SeldeTra.Controls;
using SeldeTra.Infrastructure;
using SeldeTra.Interfaces;

namespace SeldeTra.VmHelpers
{
    public class IncludeExcludeInitializer : BaseDialogInitializer, IIncludeExclude
    {
        public IncludeExcludeInitializer(IUnityContainer container) :
        base(container, typeof(IncludeExclude), typeof(IViewModel))
        {
        }
    }
}
