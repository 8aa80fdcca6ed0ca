/*
 * Keeps a persistent record of read items, keyed by MD5, in an XML file at
 * Constants.HistoryLocation. The static constructor loads that file the first time the class is
 * used. SetStatus marks an item as Read when its Md5 is already recorded. SaveReadItem adds new
 * read items to the record. Each time an item is added, the oldest-added entries beyond
 * Constants.MaxHistoryItems are dropped and the whole list is rewritten to the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SeldeTra.Infrastructure;

namespace SeldeTra.Model
{
    public static class ItemWrapperHistoryManager
    {
        /// <summary>
        /// A history entry is identified only by Md5; PubTime takes part only in ordering.
        /// </summary>
        public class ItemWrapperHistory : IComparable<ItemWrapperHistory>, IEquatable<ItemWrapperHistory>
        {
            public DateTime PubTime { get; set; }
            public string Md5 { get; set; }

            #region Implementation of IComparable<ItemWrapperHistory>

            public int CompareTo(ItemWrapperHistory other)
            {
                // The result is the difference in days, rounded to the nearest integer. For
                // example, 1.6 days gives 2, while 0.4 days gives 0, so two entries less than half
                // a day apart compare as equal.
                return Convert.ToInt32(PubTime.ToOADate() - other.PubTime.ToOADate());
            }

            #endregion

            #region Implementation of IEquatable<ItemWrapperHistory>

            public bool Equals(ItemWrapperHistory other)
            {
                return Md5 == other.Md5;
            }

            #endregion
        }

        private static readonly List<ItemWrapperHistory> ItemWrapperHistoryCollection;
        private static readonly XmlSerializer XmlSerializer;

        /// <summary>
        /// Only a list that deserializes successfully is copied in; a missing file leaves the
        /// history empty.
        /// </summary>
        static ItemWrapperHistoryManager()
        {
            ItemWrapperHistoryCollection = new List<ItemWrapperHistory>();
            XmlSerializer = new XmlSerializer(typeof (List<ItemWrapperHistory>));
            if (File.Exists(Constants.HistoryLocation))
            {
                using (StreamReader sr = new StreamReader(Constants.HistoryLocation))
                {
                    List<ItemWrapperHistory> collection = XmlSerializer.Deserialize(sr) as List<ItemWrapperHistory>;
                    if (collection != null)
                    {
                        foreach (ItemWrapperHistory item in collection)
                        {
                            ItemWrapperHistoryCollection.Add(item);
                        }
                    }
                }
            }
        }

        public static int HistoryCount
        {
            get { return ItemWrapperHistoryCollection.Count; }
        }

        public static void SetStatus(ItemWrapper iw)
        {
            // Matches on Md5 alone. Items not found keep their current status, so this method
            // never clears a Read mark.
            ItemWrapperHistory entry = ItemWrapperHistoryCollection.FirstOrDefault(q => q.Md5 == iw.Md5);
            if (entry != null)
            {
                iw.ItemStatus = ItemStatus.Read;
            }
        }

        public static void SaveReadItem(ItemWrapper iw)
        {
            // Items that are not marked Read are ignored, so callers must set the status first.
            if (iw.ItemStatus == ItemStatus.Read)
            {
                ItemWrapperHistory hist = new ItemWrapperHistory
                {
                    PubTime = iw.ItemPublishDate,
                    Md5 = iw.Md5
                };
                // List.Contains uses the Md5-based Equals, so an item whose hash is already
                // recorded is not added again and does not trigger a save.
                if (!ItemWrapperHistoryCollection.Contains(hist))
                {
                    ItemWrapperHistoryCollection.Add(hist);
                    SaveStack();
                }
            }
        }

        private static void SaveStack()
        {
            // New entries are appended at the end, so removing from index 0 drops the oldest-added
            // entries until the count is no more than MaxHistoryItems.
            while (ItemWrapperHistoryCollection.Count > Constants.MaxHistoryItems)
            {
                ItemWrapperHistoryCollection.RemoveAt(0);
            }
            // StreamWriter overwrites the file, so the file always holds the full, trimmed list.
            using (StreamWriter sw = new StreamWriter(Constants.HistoryLocation))
            {
                XmlSerializer.Serialize(sw, ItemWrapperHistoryCollection);
            }
        }
    }
}
