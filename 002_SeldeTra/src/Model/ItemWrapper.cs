/*
 * Flattens a syndication item into strings and a date for display, and adds a read state that
 * tells bindings when it changes.
 */
using System;
using System.ComponentModel;
using System.ServiceModel.Syndication;
using SeldeTra.Infrastructure;

namespace SeldeTra.Model
{
    /// <summary>
    /// One feed item as the window shows it. Its identity in the read history is the Md5 of its
    /// title and link.
    /// </summary>
    public class ItemWrapper : INotifyPropertyChanged
    {
        private ItemStatus _itemStatus;

        public ItemWrapper(SyndicationItem item)
        {
            // A missing title, link or summary becomes an empty string, so the Md5 input and the
            // bound text are never null.
            Title = item.Title == null ? string.Empty : item.Title.Text;
            // Only the first link is kept.
            Link = item.Links.Count == 0 ? string.Empty : item.Links[0].Uri.ToString();
            Summary = item.Summary == null ? string.Empty : item.Summary.Text;
            ItemPublishDate = item.PublishDate.DateTime;
            // Title and link are joined with no separator, so title "ab" with link "c" gives the
            // same hash as title "a" with link "bc".
            Md5 = Md5Support.CalculateMd5Hash(Title + Link);
        }

        public string Title { get; private set; }

        public string Link { get; private set; }

        public string Summary { get; private set; }

        public DateTime ItemPublishDate { get; private set; }

        public string Md5 { get; private set; }

        public ItemStatus ItemStatus
        {
            get { return _itemStatus; }
            set
            {
                // Only a real change raises PropertyChanged, so marking an item Read again
                // notifies nobody.
                if (value != _itemStatus)
                {
                    _itemStatus = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("ItemStatus"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
