/*
 * A templated button that starts the ProgramName program with TargetName as its argument when the
 * inner PART_b1 button in its template is clicked. Change callbacks copy the two dependency
 * properties into private fields, and the click handler reads those fields. The button's Command
 * only acts as a gate: its CanExecute gets "program|target", and nothing runs if Command is null
 * or returns false. OnApplyTemplate also loads an embedded image into PART_im1.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.IO;
using System.Diagnostics;

namespace CustomControls
{
	public class OpenEditButton : Button
	{
		#region Fields
		#region *Private*
		private Image _im1;
		private Button _b1;
		private string _programName;
		private string _targetName;
		#endregion

		#region Dependency
		public static readonly DependencyProperty ProgramNameProperty;
		public static readonly DependencyProperty TargetNameProperty;
		#endregion
		#endregion

		#region Constructors
		static OpenEditButton()
		{
			// The change callbacks only run when a value differs from the default null, so an
			// unset property leaves its field null.
			ProgramNameProperty = DependencyProperty.Register("ProgramName", typeof(string), typeof(OpenEditButton), new PropertyMetadata(ProgramNameChanged));
			TargetNameProperty = DependencyProperty.Register("TargetName", typeof(string), typeof(OpenEditButton), new PropertyMetadata(TargetNameChanged));
			// Points the default style lookup at this type, so a theme style supplies the template
			// with the PART_ elements.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(OpenEditButton), new FrameworkPropertyMetadata(typeof(OpenEditButton)));					
		}
		#endregion

		#region Methods
		#region *Public*
		/// <summary>
		/// invoked when you'll request template to be applied
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// Either part may be missing from the template; the null checks below then skip the
			// image or the click wiring.
			_im1 = this.Template.FindName("PART_im1", this) as Image;
			_b1 = this.Template.FindName("PART_b1", this) as Button;

			var assembly = Assembly.GetExecutingAssembly();
			var stream = assembly.GetManifestResourceStream("CustomControls.MC900441427.PNG");

			if (stream != null)
			{
				var im = BitmapFrame.Create(stream);
				if (_im1 != null)
					_im1.Source = im;
			}

			if (_b1 != null)
			{
				_b1.Click += (s, a) =>
				{
					if (Command != null && Command.CanExecute(_programName + "|" + _targetName))
					{
						// A null or empty name shows a message instead of starting a process, even
						// after CanExecute allowed it.
						if (string.IsNullOrEmpty(_programName) || string.IsNullOrEmpty(_targetName))
						{
							MessageBox.Show("Invalid program name or target name");
						}
						else
						{
							Process.Start(_programName, _targetName);
						}
					}
				};
			}
		}
		#endregion
		#endregion

		#region Properties
		#region *Public*
		/// <summary>
		/// Gets or sets the program name property.
		/// </summary>		
		public string ProgramName
		{
			get
			{
				return ((string)GetValue(ProgramNameProperty));
			}
			set
			{
				SetValue(ProgramNameProperty, value);
			}
		}

		static void ProgramNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var b = d as OpenEditButton;
			if (b != null)
			{
				b._programName = e.NewValue as string;
			}
		}

		/// <summary>
		/// Gets or sets the target name property.
		/// </summary>
		public string TargetName
		{
			get
			{
				return ((string)GetValue(TargetNameProperty));
			}
			set
			{
				SetValue(TargetNameProperty, value);
			}
		}

		static void TargetNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var oeb = d as OpenEditButton;
			if (oeb != null)
			{
				oeb._targetName = e.NewValue as string;
			}
		}
		#endregion
		#endregion
	}
}
