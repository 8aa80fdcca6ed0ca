/*
 * Read-only view model that exposes application settings and constants as display strings for the
 * configuration window. Each property reads its source at the moment it is called, so it reflects
 * the current value rather than a copy. ProcessCommand returns a new command on every read; that
 * command does nothing and can always execute.
 */
using System.Globalization;
using System.Windows.Input;
using SeldeTra.Infrastructure;
using SeldeTra.Properties;

namespace SeldeTra.VmHelpers
{
    public class ConfigInfo
    {
        public ICommand ProcessCommand
        {
            get { return new RelayCommand(o => { }, o => true); }
        }

        public string Editor
        {
            get { return Settings.Default.Editor; }
        }

        public string UrlFileLocation
        {
            get { return Constants.UrlFileLocation; }
        }

        public string LogFileLocation
        {
            get { return Constants.LogFileLocation; }
        }

        public string HistoryLocation
        {
            get { return Constants.HistoryLocation; }
        }

        /// <summary>
        /// Boolean settings are shown through ToString, so they appear as "True" or "False".
        /// </summary>
        public string AsyncTasking
        {
            get { return Settings.Default.AsyncTasking.ToString(); }
        }

        public string ShowErrorsOnExit
        {
            get { return Settings.Default.ShowExceptionsOnClose.ToString(); }
        }

        public string NoiseAlerts
        {
            get { return Settings.Default.NoiseAlerts.ToString(); }
        }

        public string DefaultFeedInclusion
        {
            get { return Constants.DefaultFeedInclusion.ToString(); }
        }

        public string MaxHistoryItems
        {
            // The invariant culture keeps the number's text the same whatever the user's regional
            // settings are.
            get { return Constants.MaxHistoryItems.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
