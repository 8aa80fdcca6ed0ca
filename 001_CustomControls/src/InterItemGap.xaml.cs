using System.Windows.Controls;

namespace CustomControls
{
	/// <summary>
	/// Interaction logic for InterItemGap.xaml
	/// </summary>
	public partial class InterItemGap : UserControl
	{
		/// <summary>
		/// Holds only an empty grid, so its space comes from the size it is given.
		/// </summary>
		public InterItemGap()
		{
			InitializeComponent();
		}
	}
}
