/*
 * A header control that copies its Text dependency property into the Tb1 text block each time the
 * value changes.
 */
using System.Windows;
using System.Windows.Controls;


namespace CustomControls
{
	/// <summary>
	/// Interaction logic for TextBlockPanelHeader.xaml
	/// </summary>
	public partial class TextBlockPanelHeader : UserControl
	{
		#region Dependency
		public static readonly DependencyProperty TextProperty;
		#endregion

		#region Constructors
		static TextBlockPanelHeader()
		{
			TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextBlockPanelHeader), new PropertyMetadata(TextPropertyChanged));
		}

		public TextBlockPanelHeader()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties
		public string Text
		{
			get
			{
				return ((string)GetValue(TextProperty));
			}
			set
			{
				SetValue(TextProperty, value);
			}
		}
		/// <summary>
		/// Runs only on a change from the default null, so Tb1 is left untouched until Text is
		/// first set to a non-null value.
		/// </summary>
		static void TextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var tempHeader = d as TextBlockPanelHeader;
			if (tempHeader != null)
			{
				tempHeader.Tb1.Text = e.NewValue as string;
			}
		}
		#endregion
	}
}
