/*
 * Backs IConfig with BaseDialogInitializer, handing it the Unity container, the Config control
 * type and the IViewModel type.
 */
using Unity;
using SeldeTra.Controls;
using SeldeTra.Infrastructure;
using SeldeTra.Interfaces;

namespace SeldeTra.VmHelpers
{
    public class ConfigInitializer : BaseDialogInitializer, IConfig
    {
        public ConfigInitializer(IUnityContainer container) :
        base(container, typeof(Config), typeof(IViewModel))
        {
        }
    }
}
