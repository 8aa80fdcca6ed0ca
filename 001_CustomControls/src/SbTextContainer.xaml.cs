using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CustomControls
{
	/// <summary>
	/// Interaction logic for SbTextContainer.xaml
	/// </summary>
	public partial class SbTextContainer : UserControl
	{
		#region Fields

		#region Dependency
		public static readonly DependencyProperty TextForegroundProperty;
		public static readonly DependencyProperty TextProperty;
		#endregion

		#endregion

		#region Constructors
		static SbTextContainer()
		{
			// Registered as attached, so it can be set on any element, but it is only copied to
			// the text block when the target is an SbTextContainer.
			TextForegroundProperty = DependencyProperty.RegisterAttached("TextForeground", typeof(Brush), typeof(SbTextContainer), new PropertyMetadata(OnTextForegroundChanged));
			TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(SbTextContainer), new PropertyMetadata(TextPropertyChanged));
		}

		public SbTextContainer()
		{
			InitializeComponent();
		}
		#endregion

		#region IndependentProperties
		public static void SetTextForeground(DependencyObject o, Brush value)
		{
			o.SetValue(TextForegroundProperty, value);
		}

		public static Brush GetTextForeground(DependencyObject o)
		{
			return (Brush)o.GetValue(TextForegroundProperty);
		}
		/// <summary>
		/// Invoked when the TextForegroundProperty dependency property has a new value
		/// </summary>
		/// <param name="d">The SbTextContainer control</param>
		/// <param name="e">Holds the old and new values for the TextForegroundProperty</param>
		private static void OnTextForegroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var container = d as SbTextContainer;
			if (container != null)
			{
				// Tb1 exists once InitializeComponent has run, so this holds for values set after
				// construction.
				container.Tb1.Foreground = e.NewValue as Brush;
			}
		}
		#endregion

		#region DependantProperties
		/// <summary>
		/// Gets and sets the text property of the text block
		/// </summary>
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
		/// Runs only when the value changes, so the default null is never copied into Tb1.
		/// </summary>
		static void TextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var container = d as SbTextContainer;
			if (container != null)
			{
				container.Tb1.Text = e.NewValue as string;
			}
		}
		#endregion
	}
}
