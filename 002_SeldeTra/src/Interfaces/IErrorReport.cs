/*
 * A dialog that can be shown; App maps it to ErrorReportInitializer.
 */
namespace SeldeTra.Interfaces
{
    public interface IErrorReport
    {
        void ShowDialog();
    }
}
