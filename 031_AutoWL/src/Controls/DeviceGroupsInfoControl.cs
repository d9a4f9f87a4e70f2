/*
 * Shows a text summary of the crystal group collection in the data context and colours it to show
 * whether that collection fits the Spectrum property. The data context helper raises ValueChanged
 * when the collection is replaced. The handler then moves the CrystalsLengthChanged subscription
 * from the old collection to the new one and rebuilds both the text and the colour. A change of
 * Spectrum only recomputes the colour, because the text depends on the collection alone.
 */
namespace AutoWL.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for DeviceGroupsInfoControl.xaml
    /// </summary>
    public partial class DeviceGroupsInfoControl : UserControl
    {
        // 
        // Properties
        //

        public static readonly DependencyProperty SpectrumProperty =
            DependencyProperty.Register("Spectrum", typeof(Spectrum), typeof(DeviceGroupsInfoControl),
            new UIPropertyMetadata(null, OnSpectrumChanged));
        public Spectrum Spectrum
        {
            get { return (Spectrum)GetValue(SpectrumProperty); }
            set { SetValue(SpectrumProperty, value); }
        }
        /// <summary>
        /// The summary text does not use the spectrum, so only the colour is refreshed here.
        /// </summary>
        private static void OnSpectrumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DeviceGroupsInfoControl)d).RefreshCheckedStatus();
        }

        // 
        // Fields
        //

        private Helpers.DataContextRestriction<CrystalGroupCollectionInfo> _dataContextRestriction;

        // 
        // Ctor
        //

        public DeviceGroupsInfoControl()
        {
            _dataContextRestriction = new Helpers.DataContextRestriction<CrystalGroupCollectionInfo>(this);
            _dataContextRestriction.ValueChanged += _dataContextRestriction_ValueChanged;

            InitializeComponent();
        }

        private void _dataContextRestriction_ValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Detaching from the old collection stops it from refreshing this control after it has
            // been replaced, and stops it from keeping the control reachable through its event.
            if (e.OldValue != null)
            {
                ((CrystalGroupCollectionInfo)e.OldValue).CrystalsLengthChanged -= DataContext_CrystalsLengthChanged;
            }
            if (e.NewValue != null)
            {
                ((CrystalGroupCollectionInfo)e.NewValue).CrystalsLengthChanged += DataContext_CrystalsLengthChanged;
            }

            RefreshInfo();
            RefreshCheckedStatus();
        }
        
        /// <summary>
        /// Raised by the current collection when its crystal lengths change, so the text and the
        /// colour follow edits made in place.
        /// </summary>
        private void DataContext_CrystalsLengthChanged(object sender, EventArgs e)
        {
            RefreshInfo();
            RefreshCheckedStatus();
        }

        private void RefreshInfo()
        {
            CrystalGroupCollectionInfo cgci = _dataContextRestriction.Value;
            // With no collection the text is cleared, and RefreshCheckedStatus then turns it
            // orange.
            if (cgci == null)
            {
                this.InfoTextBlock.Text = null;
            }
            else
            {
                this.InfoTextBlock.Text = Utility.GetGroupsInfo(cgci, false, false);
            }
        }

        /// <summary>
        /// Green means the spectrum's line count equals the collection's total crystal length.
        /// Orange means a mismatch, or that either input is missing.
        /// </summary>
        private void RefreshCheckedStatus()
        {
            var cgci = _dataContextRestriction.Value;
            var spectrum = this.Spectrum;

            if (cgci == null || spectrum == null)
            {
                this.InfoTextBlock.Foreground = new SolidColorBrush(Colors.Orange);
            }
            else
            {
                // A two-row spectrum counts half its lines, using integer division. For example,
                // NumLines 2048 with Is2Row gives 1024, and 2049 also gives 1024.
                var linesCount = spectrum.Spe.Is2Row() ? spectrum.Spe.NumLines/2 : spectrum.Spe.NumLines;
                if (linesCount != cgci.TotalCrystalsLength)
                {
                    this.InfoTextBlock.Foreground = new SolidColorBrush(Colors.Orange);
                }
                else
                {
                    this.InfoTextBlock.Foreground = new SolidColorBrush(Colors.LightGreen);
                }
            }
        }
    }
}
