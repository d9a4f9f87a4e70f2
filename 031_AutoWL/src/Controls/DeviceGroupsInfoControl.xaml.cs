/*
 * Shows a text summary of the crystal groups in the DataContext and colours it to signal whether
 * those groups fit the bound Spectrum. DataContextRestriction exposes the DataContext as a
 * CrystalGroupCollectionInfo and reports when it changes. The control then moves its
 * CrystalsLengthChanged subscription to the new object and rebuilds both the text and the colour.
 * A change of Spectrum recolours only, since the text depends on the groups alone. The text is
 * light green when the spectrum's crystal count equals the groups' TotalCrystalsLength, and orange
 * in every other case.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AutoWL.Helpers;
using AutoWL.WorkTypes;

namespace AutoWL.Controls
{
    /// <summary>
    /// Interaction logic for DeviceGroupsInfoControl.xaml
    /// </summary>
    public partial class DeviceGroupsInfoControl : UserControl
    {
        #region Dependency Properties

        #region Spectrum

        public Spectrum Spectrum
        {
            get { return (Spectrum)GetValue(SpectrumProperty); }
            set { SetValue(SpectrumProperty, value); }
        }

        public static readonly DependencyProperty SpectrumProperty =
            DependencyProperty.Register("Spectrum", typeof(Spectrum), typeof(DeviceGroupsInfoControl),
            new UIPropertyMetadata(null, OnSpectrumChanged));

        /// <summary>
        /// Only the colour depends on the spectrum, so the summary text is left as it is.
        /// </summary>
        private static void OnSpectrumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var deviceGroupsInfoControl = (DeviceGroupsInfoControl)d;
            deviceGroupsInfoControl.RefreshCheckedStatus();
        }

        #endregion

        #endregion

        /// <summary>
        /// Typed view of the DataContext; its Value is read by both refresh methods.
        /// </summary>
        private readonly DataContextRestriction<CrystalGroupCollectionInfo> _dataContextRestriction;

        public DeviceGroupsInfoControl()
        {
            _dataContextRestriction = new DataContextRestriction<CrystalGroupCollectionInfo>(this);
            _dataContextRestriction.ValueChanged += _dataContextRestriction_ValueChanged;

            InitializeComponent();
        }

        private void _dataContextRestriction_ValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unsubscribing from the old collection stops it from refreshing this control after
            // the switch, and stops its event from holding a reference to the control.
            if (e.OldValue != null)
                ((CrystalGroupCollectionInfo)e.OldValue).CrystalsLengthChanged -= DataContext_CrystalsLengthChanged;
            if (e.NewValue != null)
                ((CrystalGroupCollectionInfo)e.NewValue).CrystalsLengthChanged += DataContext_CrystalsLengthChanged;

            // The text is refreshed before the colour, but the two are independent; both read the
            // current Value.
            RefreshInfo();
            RefreshCheckedStatus();
        }

        private void DataContext_CrystalsLengthChanged(object sender, EventArgs e)
        {
            RefreshInfo();
            RefreshCheckedStatus();
        }

        private void RefreshInfo()
        {
            var crystalGroupCollectionInfo = _dataContextRestriction.Value;
            if (crystalGroupCollectionInfo == null)
            {
                InfoTextBlock.Text = null;
                return;
            }
            // The two false flags are passed unchanged to Utility.GetGroupsInfo.
            InfoTextBlock.Text = Utility.GetGroupsInfo(crystalGroupCollectionInfo, false, false);
        }

        private void RefreshCheckedStatus()
        {
            var crystalGroupCollectionInfo = _dataContextRestriction.Value;
            var spectrum = Spectrum;
            // A missing collection or spectrum is shown in orange, the same as a count mismatch.
            // The text is not cleared here.
            if (crystalGroupCollectionInfo == null || spectrum == null)
            {
                InfoTextBlock.Foreground = new SolidColorBrush(Colors.Orange);
                return;
            }
            // A two-row spectrum holds two lines per crystal, so NumLines is halved with integer
            // division. For example, 8 lines in two rows gives 4 crystals, and 7 lines gives 3.
            var crystalsLength = spectrum.Spe.Is2Row() ? spectrum.Spe.NumLines / 2 : spectrum.Spe.NumLines;
            if (crystalsLength != crystalGroupCollectionInfo.TotalCrystalsLength)
            {
                InfoTextBlock.Foreground = new SolidColorBrush(Colors.Orange);
                return;
            }
            InfoTextBlock.Foreground = new SolidColorBrush(Colors.LightGreen);
        }
    }
}
