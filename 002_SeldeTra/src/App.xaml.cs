/*
 * Starts the program only when no other copy is running, then builds a Unity container that maps
 * each interface to its implementation. It shows the main window with the resolved view model as
 * its data context. The mutex field holds the SingleInstanceAssembly result for the life of the
 * program.
 */
using System.Threading;
using System.Windows;
using SeldeTra.Infrastructure;
using SeldeTra.Interfaces;
using SeldeTra.ViewModel;
using SeldeTra.VmHelpers;
using Unity;

namespace SeldeTra
{
    public partial class App : Application
    {
        /// <summary>
        /// Held for the program's life, so a second copy finds it taken.
        /// </summary>
        private Mutex _mutex;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var singleInstance = new SingleInstanceAssembly(this, out _mutex);
            // When this is not the only copy, it returns before any container or window is built,
            // so this copy shows nothing.
            if (!singleInstance.IsUniqueInstance)
            {
                singleInstance.CloseOtherInstance();
                return;
            }

            IUnityContainer container = new UnityContainer();
            // As a singleton, every resolve of IViewModel returns one MainViewModel. The dialog
            // types use Unity's default lifetime, so each resolve builds a new one.
            container.RegisterSingleton<IViewModel, MainViewModel>();
            container.RegisterType<IConfig, ConfigInitializer>();
            container.RegisterType<IErrorReport, ErrorReportInitializer>();
            container.RegisterType<IFeedCrud, FeedCrudInitializer>();
            container.RegisterType<IHelpAbout, HelpAboutInitializer>();
            container.RegisterType<IIncludeExclude, IncludeExcludeInitializer>();

            MainWindow = new MainWindow { DataContext = container.Resolve<IViewModel>() };
            MainWindow.Show();
        }
    }
}
