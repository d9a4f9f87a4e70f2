/*
 * Wraps a CalibrationStatusDrawer around DrawerImage and forwards three dependency properties to
 * it: Calibrator and IsStarted go to the drawer, and ImageStyle goes to the image. The callbacks
 * run only when a value changes, so the drawer's own defaults have to match the defaults
 * registered here, null and false.
 */
using System.Windows;
using System.Windows.Controls;

namespace AutoWL.Controls {

	public partial class CalibrationStatusDrawerControl : UserControl {

		public Calibrator Calibrator {
			get { return (Calibrator)this.GetValue(CalibratorProperty); }
			set { this.SetValue(CalibratorProperty, value); }
		}

		public static readonly DependencyProperty CalibratorProperty = DependencyProperty.Register(
			"Calibrator",
			typeof(Calibrator),
			typeof(CalibrationStatusDrawerControl),
			new UIPropertyMetadata(null, OnCalibratorChanged)
		);

		private static void OnCalibratorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var _this = (CalibrationStatusDrawerControl)d;
			// Null is passed on as well, which detaches the drawer from any calibrator.
			_this._drawer.Calibrator = (Calibrator)e.NewValue;
		}

		public bool IsStarted {
			get { return (bool)this.GetValue(IsStartedProperty); }
			set { this.SetValue(IsStartedProperty, value); }
		}

		public static readonly DependencyProperty IsStartedProperty = DependencyProperty.Register(
			"IsStarted",
			typeof(bool),
			typeof(CalibrationStatusDrawerControl),
			new UIPropertyMetadata(false, OnIsStartedChanged)
		);

		private static void OnIsStartedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var _this = (CalibrationStatusDrawerControl)d;
			_this._drawer.IsStarted = (bool)e.NewValue;
		}

		public Style ImageStyle {
			get { return (Style)this.GetValue(ImageStyleProperty); }
			set { this.SetValue(ImageStyleProperty, value); }
		}

		public static readonly DependencyProperty ImageStyleProperty = DependencyProperty.Register(
			"ImageStyle",
			typeof(Style),
			typeof(CalibrationStatusDrawerControl),
			new UIPropertyMetadata(null, OnImageStyleChanged)
		);

		private static void OnImageStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var _this = (CalibrationStatusDrawerControl)d;
			// A null value clears the image's explicit style.
			_this.DrawerImage.Style = (Style)e.NewValue;
		}

		private CalibrationStatusDrawer _drawer;

		public CalibrationStatusDrawerControl() {

			InitializeComponent();

			// Must follow InitializeComponent, because DrawerImage does not exist before that; any
			// callback that runs earlier would find _drawer null.
			_drawer = new CalibrationStatusDrawer(DrawerImage);

		}

	}

}
