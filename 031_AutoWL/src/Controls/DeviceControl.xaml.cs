/*
 * Displays or edits one Device taken from the DataContext through DataContextRestriction. Only
 * ShowName has logic here: it shows or hides the name header together with the name editor. Mode
 * (View by default) and the two column widths have no callbacks, so this class never reads them
 * itself and they take effect only where the XAML uses them.
 */
using System.Windows;
using System.Windows.Controls;
using AutoWL.Cultures;
using AutoWL.Helpers;

namespace AutoWL.Controls
{
    /// <summary>
    /// Interaction logic for DeviceControl.xaml
    /// </summary>
    public partial class DeviceControl : UserControl
    {
        #region Dependency Properties

        #region Mode

        public ControlMode Mode
        {
            get { return (ControlMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(ControlMode), typeof(DeviceControl),
            new UIPropertyMetadata(ControlMode.View));

        #endregion

        #region ShowName

        public bool ShowName
        {
            get { return (bool)GetValue(ShowNameProperty); }
            set { SetValue(ShowNameProperty, value); }
        }

        public static readonly DependencyProperty ShowNameProperty =
            DependencyProperty.Register("ShowName", typeof(bool), typeof(DeviceControl),
            new UIPropertyMetadata(true, OnShowNameChanged));

        private static void OnShowNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var deviceControl = (DeviceControl)d;
            var showName = (bool)e.NewValue;
            // Collapsed instead of Hidden, so the hidden name row takes up no layout space.
            if (showName)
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

        #endregion


        #region TitlesColumnWidth

        public GridLength TitlesColumnWidth
        {
            get { return (GridLength)GetValue(TitlesColumnWidthProperty); }
            set { SetValue(TitlesColumnWidthProperty, value); }
        }

        public static readonly DependencyProperty TitlesColumnWidthProperty =
            DependencyProperty.Register("TitlesColumnWidth", typeof(GridLength), typeof(DeviceControl),
            new UIPropertyMetadata(new GridLength(200)));

        #endregion

        #region ValuesColumnWidth

        public GridLength ValuesColumnWidth
        {
            get { return (GridLength)GetValue(ValuesColumnWidthProperty); }
            set { SetValue(ValuesColumnWidthProperty, value); }
        }

        public static readonly DependencyProperty ValuesColumnWidthProperty =
            DependencyProperty.Register("ValuesColumnWidth", typeof(GridLength), typeof(DeviceControl),
            new UIPropertyMetadata(new GridLength(200)));

        #endregion

        #endregion

        private readonly DataContextRestriction<Device> _dataContextRestriction;

        public DeviceControl()
        {
            // Created before InitializeComponent so the DataContext is handled as a Device from
            // the start.
            _dataContextRestriction = new DataContextRestriction<Device>(this);

            InitializeComponent();
        }
    }
}
