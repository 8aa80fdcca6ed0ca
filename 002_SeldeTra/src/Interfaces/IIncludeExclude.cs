/*
 * A dialog that can be shown; App maps it to IncludeExcludeInitializer.
 */
namespace SeldeTra.Interfaces
{
    public interface IIncludeExclude
    {
        void ShowDialog();
    }
}
