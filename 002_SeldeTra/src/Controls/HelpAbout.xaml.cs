/*
 * Code-behind for a window whose layout and content come entirely from its XAML markup.
 */
using System.Windows;

namespace SeldeTra.Controls
{
    public partial class HelpAbout : Window
    {
        public HelpAbout()
        {
            InitializeComponent();
        }
    }
}
