/*
 * Code-behind of the main window; when the window is closing, it hands over to the view model's
 * OnClosing.
 */
using System.ComponentModel;
using System.Windows;
using SeldeTra.Interfaces;

namespace SeldeTra
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            ((IViewModel)DataContext).OnClosing();
        }
    }
}
