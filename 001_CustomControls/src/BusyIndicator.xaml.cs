/*
 * Runs a busy animation made of two storyboards from the control's resources, driven by
 * StarterStopper: true starts or resumes both, false pauses both.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CustomControls
{
	public partial class BusyIndicator : UserControl
	{
		/// <summary>
		/// Tells the first start, which must Begin the storyboards, apart from later starts, which
		/// Resume them where Pause left them.
		/// </summary>
		private bool _started;
		private readonly Storyboard _ellipseStoryboard;
		private readonly Storyboard _gridStoryBoard;

		public static readonly DependencyProperty StarterStopperProperty = DependencyProperty.Register("StarterStopper", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(StarterStopperChanged));

		public BusyIndicator()
		{
			InitializeComponent();
			_ellipseStoryboard = FindResource("EllipseStoryBoard") as Storyboard;
			_gridStoryBoard = FindResource("GridStoryBoard") as Storyboard;
		}

		public bool StarterStopper
		{
			get { return (bool)GetValue(StarterStopperProperty); }
			set { SetValue(StarterStopperProperty, value); }
		}

		private static void StarterStopperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var tempBusyIndicator = d as BusyIndicator;
			if (tempBusyIndicator != null)
			{
				if ((bool)e.NewValue)
				{
					if (!tempBusyIndicator._started)
					{
						tempBusyIndicator._started = true;
						// Begin with isControllable true is what lets the later Pause and Resume
						// calls on this same control act on the running clocks.
						tempBusyIndicator._ellipseStoryboard.Begin(tempBusyIndicator, true);
						tempBusyIndicator._gridStoryBoard.Begin(tempBusyIndicator, true);
					}
					else
					{
						tempBusyIndicator._ellipseStoryboard.Resume(tempBusyIndicator);
						tempBusyIndicator._gridStoryBoard.Resume(tempBusyIndicator);
					}
				}
				else
				{
					// The default is false and the callback only runs on a change, so this runs
					// after a true.
					tempBusyIndicator._ellipseStoryboard.Pause(tempBusyIndicator);
					tempBusyIndicator._gridStoryBoard.Pause(tempBusyIndicator);
				}
			}
		}
	}
}
