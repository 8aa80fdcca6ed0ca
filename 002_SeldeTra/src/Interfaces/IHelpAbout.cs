/*
 * A dialog that can be shown; App maps it to HelpAboutInitializer.
 */
namespace SeldeTra.Interfaces
{
    public interface IHelpAbout
    {
        void ShowDialog();
    }
}
