/*
 * Shows one crystal state: it redraws a 2D scan image whenever that image's data context changes,
 * and clears the elements text block on each change. Its stop button halts the crystal search
 * through the drawer control's calibrator.
 */
using AutoWL.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace AutoWL.Controls {
	public partial class AwCrystalStateControl : UserControl {

		private DataContextRestriction<AwCrystalStateContext> _dataContextRestriction;

		public AwCrystalStateControl() {

			_dataContextRestriction = new DataContextRestriction<AwCrystalStateContext>(this);

			InitializeComponent();

		}

		private void ScanResult2DImage_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {

			var image = (Image)sender;
			var scanResult = (ScanResult2D)e.NewValue;

			if(scanResult == null) {
				image.Source = null;
				return;
			}

			// The image is built from the scan's maximums, scaled between its minimum and maximum
			// values.
			image.Source = CalibrationStatusDrawer.Draw2DImageSource(scanResult.Maximums, scanResult.MinimumValue, scanResult.MaximumValue);

		}

		private void ElementsTextBlock_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {

			var textBlock = (TextBlock)sender;
			
			// Text and tooltip are both reset on every data context change, including a change to
			// null.
			textBlock.Text = null;
			textBlock.ToolTip = null;

		}

		private void StopButton_Click(object sender, RoutedEventArgs e) {
			var calibrator = DrawerControl.Calibrator;
			// Does nothing when the drawer control has no calibrator.
			if(calibrator!=null) {
				calibrator.StopSearchingForCrystal();
			}
		}

	}

}
