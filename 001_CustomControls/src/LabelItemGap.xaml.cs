using System.Windows.Controls;

namespace CustomControls
{
	/// <summary>
	/// Interaction logic for LabelItemGap.xaml
	/// </summary>
	public partial class LabelItemGap : UserControl
	{
		/// <summary>
		/// Holds only an empty grid, so its space comes from the size it is given.
		/// </summary>
		public LabelItemGap()
		{
			InitializeComponent();
		}
	}
}
