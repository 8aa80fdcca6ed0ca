/*
 * Backs IFeedCrud with BaseDialogInitializer, handing it the Unity container, the FeedCrud control
 * type and the IViewModel type.
 */
using Unity;
using SeldeTra.Controls;
using SeldeTra.Infrastructure;
using SeldeTra.Interfaces;

namespace SeldeTra.VmHelpers
{
    public class FeedCrudInitializer : BaseDialogInitializer, IFeedCrud
    {
        public FeedCrudInitializer(IUnityContainer container) :
        base(container, typeof(FeedCrud), typeof(IViewModel))
        {
        }
    }
}
