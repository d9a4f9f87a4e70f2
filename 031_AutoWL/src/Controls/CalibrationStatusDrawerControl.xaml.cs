/*
 * Wraps a CalibrationStatusDrawer around the control's image and forwards three dependency
 * properties to it. Calibrator and IsStarted go to the drawer, and ImageStyle goes to the image's
 * Style.
 */
using System.Windows;
using System.Windows.Controls;

namespace AutoWL.Controls
{
    public partial class CalibrationStatusDrawerControl : UserControl
    {
        private CalibrationStatusDrawer _drawer;

        /// <summary>
        /// Change callbacks fire only when the value actually changes. The drawer therefore never
        /// receives the defaults, null and false, and keeps its own starting values until something
        /// different is set.
        /// </summary>
        public static readonly DependencyProperty CalibratorProperty = DependencyProperty.Register("Calibrator", typeof(Calibrator), typeof(CalibrationStatusDrawerControl), new UIPropertyMetadata(null, OnCalibratorChanged));
        public Calibrator Calibrator
        {
            get { return (Calibrator)GetValue(CalibratorProperty); }
            set { SetValue(CalibratorProperty, value); }
        }

        private static void OnCalibratorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var drawer = (CalibrationStatusDrawerControl)d;
            drawer._drawer.Calibrator = (Calibrator)e.NewValue;
        }

        public static readonly DependencyProperty IsStartedProperty = DependencyProperty.Register("IsStarted", typeof(bool), typeof(CalibrationStatusDrawerControl), new UIPropertyMetadata(false, OnIsStartedChanged));
        public bool IsStarted
        {
            get { return (bool)GetValue(IsStartedProperty); }
            set { SetValue(IsStartedProperty, value); }
        }

        private static void OnIsStartedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var drawer = (CalibrationStatusDrawerControl)d;
            drawer._drawer.IsStarted = (bool)e.NewValue;
        }

        public static readonly DependencyProperty ImageStyleProperty = DependencyProperty.Register("ImageStyle", typeof(Style), typeof(CalibrationStatusDrawerControl), new UIPropertyMetadata(null, OnImageStyleChanged));
        public Style ImageStyle
        {
            get { return (Style)GetValue(ImageStyleProperty); }
            set { SetValue(ImageStyleProperty, value); }
        }

        private static void OnImageStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var drawer = (CalibrationStatusDrawerControl)d;
            drawer.DrawerImage.Style = (Style)e.NewValue;
        }

        /// <summary>
        /// _drawer must be built after InitializeComponent, because DrawerImage is only assigned
        /// there. The change callbacks dereference both of them.
        /// </summary>
        public CalibrationStatusDrawerControl()
        {
            InitializeComponent();

            _drawer = new CalibrationStatusDrawer(DrawerImage);
        }
    }
}
