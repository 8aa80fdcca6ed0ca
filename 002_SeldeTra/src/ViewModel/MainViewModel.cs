using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Windows.Input;
using System.Xml;
using SeldeTra.Infrastructure;
using SeldeTra.Interfaces;
using SeldeTra.Model;
using SeldeTra.Properties;
using SeldeTra.VmHelpers;
using Unity;

namespace SeldeTra.ViewModel
{
    /// <summary>
    /// The main window's view model, and the DataContext of every dialog.
    /// </summary>
    public class MainViewModel : IViewModel, INotifyPropertyChanged
    {
        private readonly IUnityContainer _container;
        private List<Feed> _feeds;
        private List<ItemWrapper> _items = new List<ItemWrapper>();
        private ItemWrapper _selectedItem;
        private bool _isBusy;
        private string _statusText;

        /// <summary>
        /// Reads the URL file and the feeds it names once at start.
        /// </summary>
        public MainViewModel(IUnityContainer container)
        {
            _container = container;
            Errors = new List<string>();
            ConfigInfo = new ConfigInfo();
            CrudRows = new ObservableCollection<CrudWrapper>();
            LoadFeeds();
            Refresh();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public List<Feed> Feeds
        {
            get { return _feeds; }
            private set { _feeds = value; OnPropertyChanged("Feeds"); }
        }

        /// <summary>
        /// Replaced as a whole by each refresh, newest first.
        /// </summary>
        public List<ItemWrapper> Items
        {
            get { return _items; }
            private set { _items = value; OnPropertyChanged("Items"); }
        }

        /// <summary>
        /// Selecting an item marks it Read and keeps it in the read history.
        /// </summary>
        public ItemWrapper SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                OnPropertyChanged("SelectedItem");
                if (value != null)
                {
                    value.ItemStatus = ItemStatus.Read;
                    ItemWrapperHistoryManager.SaveReadItem(value);
                }
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set { _isBusy = value; OnPropertyChanged("IsBusy"); }
        }

        public string StatusText
        {
            get { return _statusText; }
            private set { _statusText = value; OnPropertyChanged("StatusText"); }
        }

        /// <summary>
        /// One line for each feed that failed, with its address and the message.
        /// </summary>
        public List<string> Errors { get; private set; }

        public ConfigInfo ConfigInfo { get; private set; }

        public ObservableCollection<CrudWrapper> CrudRows { get; private set; }

        public ICommand RefreshCommand
        {
            get { return new RelayCommand(o => Refresh(), o => true); }
        }

        public ICommand ConfigCommand
        {
            get { return new RelayCommand(o => _container.Resolve<IConfig>().ShowDialog(), o => true); }
        }

        public ICommand ErrorReportCommand
        {
            get { return new RelayCommand(o => _container.Resolve<IErrorReport>().ShowDialog(), o => true); }
        }

        public ICommand HelpAboutCommand
        {
            get { return new RelayCommand(o => _container.Resolve<IHelpAbout>().ShowDialog(), o => true); }
        }

        public ICommand IncludeExcludeCommand
        {
            get { return new RelayCommand(o => _container.Resolve<IIncludeExclude>().ShowDialog(), o => true); }
        }

        /// <summary>
        /// Fills the rows from the URL file, then shows the dialog that edits them.
        /// </summary>
        public ICommand FeedCrudCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    CrudRows.Clear();
                    foreach (string url in ReadUrlFile())
                    {
                        CrudRows.Add(new CrudWrapper { Url = url, State = CrudState.Unchanged });
                    }
                    _container.Resolve<IFeedCrud>().ShowDialog();
                }, o => true);
            }
        }

        public ICommand VerifyCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    List<CrudWrapper> rows = CrudRows.ToList();
                    new TaskRunner(Settings.Default.AsyncTasking).Run(() => rows.ForEach(q => q.Verify()));
                }, o => true);
            }
        }

        /// <summary>
        /// Keeps the rows read from the file unchanged and those whose address was verified, in
        /// their order, then reloads the feeds from the file.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    File.WriteAllLines(Constants.UrlFileLocation,
                        CrudRows.Where(q => q.State == CrudState.Unchanged || q.CanUseThisUrl()).Select(q => q.Url));
                    LoadFeeds();
                }, o => true);
            }
        }

        /// <summary>
        /// Reads every included feed. A feed that fails is logged and the others are still read.
        /// </summary>
        public void Refresh()
        {
            IsBusy = true;
            List<Feed> feeds = Feeds.Where(q => q.IsIncluded).ToList();
            new TaskRunner(Settings.Default.AsyncTasking).Run(() =>
            {
                var items = new List<ItemWrapper>();
                foreach (Feed feed in feeds)
                {
                    try
                    {
                        using (XmlReader reader = XmlReader.Create(feed.Url))
                        {
                            foreach (SyndicationItem item in SyndicationFeed.Load(reader).Items)
                            {
                                var iw = new ItemWrapper(item);
                                ItemWrapperHistoryManager.SetStatus(iw);
                                items.Add(iw);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string error = feed.Url + ": " + ex.Message;
                        Errors.Add(error);
                        File.AppendAllText(Constants.LogFileLocation, DateTime.Now + " " + error + Environment.NewLine);
                    }
                }
                Items = items.OrderByDescending(q => q.ItemPublishDate).ToList();
                int unread = items.Count(q => q.ItemStatus == ItemStatus.Unread);
                StatusText = string.Format("{0} items, {1} unread", items.Count, unread);
                if (unread > 0 && Settings.Default.NoiseAlerts)
                {
                    Console.Beep();
                }
                IsBusy = false;
            });
        }

        /// <summary>
        /// Shows the errors before the program closes, when the settings ask for it.
        /// </summary>
        public void OnClosing()
        {
            if (Settings.Default.ShowExceptionsOnClose && Errors.Count > 0)
            {
                _container.Resolve<IErrorReport>().ShowDialog();
            }
        }

        private void LoadFeeds()
        {
            Feeds = ReadUrlFile().Select(q => new Feed { Url = q, IsIncluded = Constants.DefaultFeedInclusion }).ToList();
        }

        /// <summary>
        /// One address a line; no file means no addresses.
        /// </summary>
        private static IEnumerable<string> ReadUrlFile()
        {
            if (!File.Exists(Constants.UrlFileLocation))
            {
                return new string[0];
            }
            return File.ReadAllLines(Constants.UrlFileLocation).Where(q => !string.IsNullOrWhiteSpace(q));
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
