/*
 * Drives MainViewModel through a Unity container, as App does, with synchronous loading and no
 * sound. It feeds the view model RSS served on loopback, then checks the item order, the read
 * history, the saving of feeds, feed exclusion and what happens on close. Every test reads and
 * writes the same files beside the executable.
 */
using System;
using System.IO;
using System.Linq;
using SeldeTra.Infrastructure;
using SeldeTra.Interfaces;
using SeldeTra.Model;
using SeldeTra.Properties;
using SeldeTra.ViewModel;
using SeldeTra.VmHelpers;
using Unity;
using Xunit;

// The tests share the files that Constants names.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SeldeTra.Tests
{
    public class MainViewModelTests : IDisposable
    {
        private readonly LoopbackServer _server = new LoopbackServer();
        private readonly IUnityContainer _container = new UnityContainer();
        // Item links carry it, so items of earlier runs in the read history do not match.
        private readonly string _tag = Guid.NewGuid().ToString("N");

        public MainViewModelTests()
        {
            // The tests read Items and IsBusy right after Start, so loading is switched off its
            // async path.
            Settings.Default.AsyncTasking = false;
            Settings.Default.NoiseAlerts = false;
            // The log starts empty, so the error found in it later can only come from this test.
            File.Delete(Constants.LogFileLocation);
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        /// <summary>
        /// Serves an RSS document whose items are named by title and day of January 2026.
        /// </summary>
        private void Serve(string path, params (string Title, int Day)[] items)
        {
            _server.Pages[path] = "<rss version=\"2.0\"><channel><title>" + path + "</title>" +
                string.Concat(items.Select(q => "<item><title>" + q.Title + "</title><link>http://feeds.test/" + _tag + "/" +
                    q.Title + "</link><pubDate>" + new DateTime(2026, 1, q.Day).ToString("r") + "</pubDate></item>")) +
                "</channel></rss>";
        }

        /// <summary>
        /// Writes the URL file, then builds the view model as App does.
        /// </summary>
        private MainViewModel Start(params string[] paths)
        {
            // Each path becomes a full server address, one per line. A path never given to Serve
            // answers 404.
            File.WriteAllLines(Constants.UrlFileLocation, paths.Select(q => _server.Prefix + q));
            // xUnit makes a new class instance per test, so each test gets its own container and a
            // fresh view model.
            _container.RegisterSingleton<IViewModel, MainViewModel>();
            return (MainViewModel)_container.Resolve<IViewModel>();
        }

        private static string[] Titles(MainViewModel vm)
        {
            return vm.Items.Select(q => q.Title).ToArray();
        }

        [Fact]
        public void StartReadsEveryFeedNewestFirstAndLogsOneThatFails()
        {
            // Dates 1, 3 and 2 across two feeds are merged, so the expected order a3, b2, a1 shows
            // that items are sorted by date and not by feed.
            Serve("a", ("a1", 1), ("a3", 3));
            Serve("b", ("b2", 2));
            MainViewModel vm = Start("a", "missing", "b");

            Assert.Equal(new[] { "a3", "b2", "a1" }, Titles(vm));
            Assert.All(vm.Items, q => Assert.Equal(ItemStatus.Unread, q.ItemStatus));
            Assert.Equal("3 items, 3 unread", vm.StatusText);
            Assert.False(vm.IsBusy);
            string error = Assert.Single(vm.Errors);
            Assert.StartsWith(_server.Prefix + "missing: ", error);
            // The same error text must also have been written to the log file.
            Assert.Contains(error, File.ReadAllText(Constants.LogFileLocation));
        }

        [Fact]
        public void ASelectedItemStaysReadAfterARefresh()
        {
            Serve("a", ("a1", 1), ("a2", 2));
            MainViewModel vm = Start("a");
            ItemWrapper item = vm.Items[0];
            // Items[0] is a2, the newest item. Selecting it must mark it Read and write its Md5 to
            // the history file.
            vm.SelectedItem = item;

            Assert.Equal(ItemStatus.Read, item.ItemStatus);
            Assert.Contains(item.Md5, File.ReadAllText(Constants.HistoryLocation));
            // The refresh builds new wrappers, so a2 can show as Read only because its Md5 is
            // found in the history.
            vm.RefreshCommand.Execute(null);
            Assert.Equal(new[] { ItemStatus.Read, ItemStatus.Unread }, vm.Items.Select(q => q.ItemStatus));
        }

        [Fact]
        public void SaveKeepsUnchangedAndVerifiedRowsAndReloadsTheFeeds()
        {
            Serve("b", ("b1", 1));
            MainViewModel vm = Start("a");
            // The dialog is registered after Start, so the test relies on IFeedCrud being resolved
            // when FeedCrudCommand runs.
            _container.RegisterInstance<IFeedCrud>(new Dialog(() =>
            {
                Assert.Equal(CrudState.Unchanged, Assert.Single(vm.CrudRows).State);
                vm.CrudRows.Add(new CrudWrapper { Url = _server.Prefix + "b" });
                // Only b exists when Verify runs. c is added afterwards, so it stays Pending; it
                // is also never served.
                vm.VerifyCommand.Execute(null);
                vm.CrudRows.Add(new CrudWrapper { Url = _server.Prefix + "c" });
                vm.SaveCommand.Execute(null);
            }));
            vm.FeedCrudCommand.Execute(null);

            // The existing a row is kept unchanged, b is kept as verified, and the unverified c is
            // dropped.
            string[] kept = { _server.Prefix + "a", _server.Prefix + "b" };
            Assert.Equal(kept, File.ReadAllLines(Constants.UrlFileLocation));
            Assert.Equal(kept, vm.Feeds.Select(q => q.Url));
        }

        [Fact]
        public void AnExcludedFeedIsLeftOutOfTheNextRefresh()
        {
            Serve("a", ("a1", 1));
            Serve("b", ("b1", 2));
            MainViewModel vm = Start("a", "b");
            // The feed is excluded only in memory, then the refresh runs.
            vm.Feeds[1].IsIncluded = false;
            vm.RefreshCommand.Execute(null);

            Assert.Equal(new[] { "a1" }, Titles(vm));
        }

        [Fact]
        public void ClosingShowsTheErrorsOnlyWhenTheSettingAsks()
        {
            int shown = 0;
            _container.RegisterInstance<IErrorReport>(new Dialog(() => shown++));
            // The missing feed leaves one error, so there is something to report on close.
            MainViewModel vm = Start("missing");

            // With the setting off, closing must not show the report. With it on, the report is
            // shown exactly once.
            Settings.Default.ShowExceptionsOnClose = false;
            vm.OnClosing();
            Assert.Equal(0, shown);
            Settings.Default.ShowExceptionsOnClose = true;
            vm.OnClosing();
            Assert.Equal(1, shown);
        }

        /// <summary>
        /// Stands for a dialog: showing it runs what the test's user does there.
        /// </summary>
        private sealed class Dialog : IFeedCrud, IErrorReport
        {
            private readonly Action _show;

            public Dialog(Action show)
            {
                _show = show;
            }

            public void ShowDialog()
            {
                _show();
            }
        }
    }
}
