/*
 * Holds the file paths and defaults that the program shares.
 */
using System;
using System.IO;

namespace SeldeTra.Infrastructure
{
    public static class Constants
    {
        /// <summary>
        /// The paths are built from the application's base directory, not the working directory, so
        /// they point to the same files wherever the program is started from.
        /// </summary>
        public static readonly string UrlFileLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Urls.txt");
        public static readonly string LogFileLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SeldeTra.log");
        public static readonly string HistoryLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "History.xml");
        public const bool DefaultFeedInclusion = true;
        public const int MaxHistoryItems = 1000;
    }
}
