/*
 * A dialog that can be shown; App maps it to FeedCrudInitializer.
 */
namespace SeldeTra.Interfaces
{
    public interface IFeedCrud
    {
        void ShowDialog();
    }
}
