/*
 * A dialog that can be shown; App maps it to ConfigInitializer.
 */
namespace SeldeTra.Interfaces
{
    public interface IConfig
    {
        void ShowDialog();
    }
}
