/*
 * Backs IErrorReport with BaseDialogInitializer, handing it the Unity container, the ErrorReport
 * control type and the IViewModel type.
 */
using Unity;
using SeldeTra.Controls;
using SeldeTra.Infrastructure;
using SeldeTra.Interfaces;

namespace SeldeTra.VmHelpers
{
    public class ErrorReportInitializer : BaseDialogInitializer, IErrorReport
    {
        public ErrorReportInitializer(IUnityContainer container) :
        base(container, typeof(ErrorReport), typeof(IViewModel))
        {
        }
    }
}
