using System;
using System.Windows;
using Unity;

namespace SeldeTra.Infrastructure
{
    public abstract class BaseDialogInitializer
    {
        private readonly IUnityContainer _container;
        private readonly Type _view;
        private readonly Type _viewModel;

        protected BaseDialogInitializer(IUnityContainer container, Type view, Type viewModel)
        {
            _container = container;
            _view = view;
            _viewModel = viewModel;
        }

        /// <summary>
        /// Shows a new view window as a dialog of the main window, with the view model as its
        /// DataContext.
        /// </summary>
        public void ShowDialog()
        {
            var window = (Window)_container.Resolve(_view);
            window.DataContext = _container.Resolve(_viewModel);
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
        }
    }
}
