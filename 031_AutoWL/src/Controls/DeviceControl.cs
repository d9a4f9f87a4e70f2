/*
 * Hosts the view of a single device: four dependency properties set its mode, whether the name row
 * is shown, and the widths of the title and value columns. Only ShowName has a change callback,
 * which shows or collapses the two name elements in code. The constructor builds a data context
 * helper tied to this control, typed for Device, before the markup is loaded.
 */
namespace AutoWL.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for DeviceControl.xaml
    /// </summary>
    public partial class DeviceControl : UserControl
    {
        // 
        // Properties
        //

        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(ControlMode), typeof(DeviceControl),
            new UIPropertyMetadata(ControlMode.View));
        /// <summary>
        /// Defaults to ControlMode.View; no change callback is registered, so the property does
        /// nothing in the code shown here.
        /// </summary>
        public ControlMode Mode
        {
            get { return (ControlMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        public static readonly DependencyProperty ShowNameProperty =
            DependencyProperty.Register("ShowName", typeof(bool), typeof(DeviceControl),
            new UIPropertyMetadata(true, OnShowNameChanged));
        public bool ShowName
        {
            get { return (bool)GetValue(ShowNameProperty); }
            set { SetValue(ShowNameProperty, value); }
        }
        /// <summary>
        /// WPF calls this only when the value actually changes. Because the default is true, the
        /// two name elements keep the visibility they have in the markup until ShowName is first
        /// set to false.
        /// </summary>
        private static void OnShowNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var deviceControl = (DeviceControl)d;
            // Collapsed rather than Hidden, so the hidden name row takes no layout space.
            if ((bool)e.NewValue)
            {
                deviceControl.NameHeaderTextBlock.Visibility = Visibility.Visible;
                deviceControl.NameViewEditControl.Visibility = Visibility.Visible;
            }
            else
            {
                deviceControl.NameHeaderTextBlock.Visibility = Visibility.Collapsed;
                deviceControl.NameViewEditControl.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// new GridLength(200) is an absolute width of 200 device-independent pixels, not a star or
        /// auto size. The values column below uses the same default.
        /// </summary>
        public static readonly DependencyProperty TitlesColumnWidthProperty =
            DependencyProperty.Register("TitlesColumnWidth", typeof(GridLength), typeof(DeviceControl),
            new UIPropertyMetadata(new GridLength(200)));
        public GridLength TitlesColumnWidth
        {
            get { return (GridLength)GetValue(TitlesColumnWidthProperty); }
            set { SetValue(TitlesColumnWidthProperty, value); }
        }

        public static readonly DependencyProperty ValuesColumnWidthProperty =
            DependencyProperty.Register("ValuesColumnWidth", typeof(GridLength), typeof(DeviceControl),
            new UIPropertyMetadata(new GridLength(200)));
        public GridLength ValuesColumnWidth
        {
            get { return (GridLength)GetValue(ValuesColumnWidthProperty); }
            set { SetValue(ValuesColumnWidthProperty, value); }
        }

        // 
        // Fields
        //

        private Helpers.DataContextRestriction<Device> _dataContextRestriction;

        // 
        // Ctor
        //

        public DeviceControl()
        {
            // The helper receives this control as its owner and is created before
            // InitializeComponent loads the markup.
            _dataContextRestriction = new Helpers.DataContextRestriction<Device>(this);

            InitializeComponent();
        }
    }
}
