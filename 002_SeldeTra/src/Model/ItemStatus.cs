/*
 * Read state of a feed item; Unread comes first, so it is the enum's default value.
 */
namespace SeldeTra.Model
{
    public enum ItemStatus
    {
        Unread,
        Read
    }
}
