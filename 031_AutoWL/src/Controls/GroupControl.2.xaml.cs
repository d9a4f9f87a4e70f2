/*
 * Draws one crystal group as a bordered strip whose width follows the group's crystal count, with
 * first, last and start-crystal markers placed according to the group's start index. The data
 * context is watched through a DataContextRestriction typed to CrystalGroupInfo. When its value
 * changes, or when either numeric editor changes, RefreshCrystals hides the strip for a null group
 * or lays it out again through Init. Crystal width and maximum strip width come from
 * ControlsSettings. A Mode property and a ShowPixelsPerCrystal switch, which collapses one grid
 * column and its contents, are also exposed.
 */
using AutoWL.Logic;
using AutoWL.Logic.ManagerComponents;
using AutoWL.MainManagerComponents.Converters;
using AutoWL.PeripheralDevices.GratingMonochromatorAndStageXyz.Building;
using AutoWL.PeripheralDevices.GratingMonochromatorAndStageXyz.Scanning;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.DataVisualization.Charting;
using Privaren;
using AutoWL.Assets;
using AutoWL.MainManagerComponents;

namespace AutoWL.Controls
{
    public partial class GroupControl : UserControl
    {
        #region Data Users

        private Helpers.DataContextRestriction<CrystalGroupInfo> _dataContextRestriction;

        #endregion // Data Users

        #region Constructors

        public GroupControl()
        {
            _dataContextRestriction = new Helpers.DataContextRestriction<CrystalGroupInfo>(this);
            _dataContextRestriction.ValueChanged += _dataContextRestriction_ValueChanged;

            InitializeComponent();
        }

        #endregion // Constructors

        #region Event Handlers

        private void _dataContextRestriction_ValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            RefreshCrystals();
        }

        #endregion // Event Handlers

        #region Methods

        private void RefreshCrystals()
        {
            // The group is read fresh on each call, so a refresh always reflects the current data
            // context.
            var group = _dataContextRestriction.Value;

            if (group == null)
            {
                Clear();
                return;
            }

            Init(group);
        }

        private void Clear()
        {
            // Hidden rather than Collapsed, so the strip keeps its layout space while no group is
            // shown.
            GroupBorder.Visibility = System.Windows.Visibility.Hidden;
        }

        private void Init(CrystalGroupInfo group)
        {
            GroupBorder.Visibility = System.Windows.Visibility.Visible;

            // Strip width is crystal count times crystal width, capped at the maximum. With a
            // crystal width of 20 and a maximum of 200, 5 crystals give 100 and 15 crystals are
            // capped at 200.
            double grpWidth = Math.Min(ControlsSettings.Default.GroupControl_Group_MaxWidth,
                group.CrystalsLength * ControlsSettings.Default.GroupControl_Crystal_Width);

            // Left and right border thickness are added, so the inner area rather than the outer
            // edge gets grpWidth.
            GroupBorder.Width = grpWidth +
                GroupBorder.BorderThickness.Left + GroupBorder.BorderThickness.Right;

            // A one-crystal group shows only the start marker, flush left, when the start index is
            // 0. Any other start index shows only the first marker.
            if (group.CrystalsLength == 1)
            {
                if (group.StartCrystalIndex == 0)
                {
                    FirstCrystalBorder.Visibility = System.Windows.Visibility.Hidden;
                    LastCrystalBorder.Visibility = System.Windows.Visibility.Hidden;
                    StartCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                    StartCrystalBorder.Margin = new Thickness(0.0);
                    StartCrystalBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                }
                else
                {
                    FirstCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                    LastCrystalBorder.Visibility = System.Windows.Visibility.Hidden;
                    StartCrystalBorder.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            else
            {
                // A start at index 0 puts the start marker flush left over the first crystal, so
                // the first marker is hidden and the last one shown.
                if (group.StartCrystalIndex == 0)
                {
                    FirstCrystalBorder.Visibility = System.Windows.Visibility.Hidden;
                    LastCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                    StartCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                    StartCrystalBorder.Margin = new Thickness(0.0);
                    StartCrystalBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                }
                else if (group.StartCrystalIndex == group.CrystalsLength - 1)
                {
                    FirstCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                    LastCrystalBorder.Visibility = System.Windows.Visibility.Hidden;
                    StartCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                    StartCrystalBorder.Margin = new Thickness(0.0);
                    StartCrystalBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                }
                else
                {
                    FirstCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                    LastCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                    StartCrystalBorder.Visibility = System.Windows.Visibility.Visible;

                    // This branch is also reached for negative indices and indices past the end.
                    // Those fail this check and hide the start marker.
                    if (0 <= group.StartCrystalIndex && group.StartCrystalIndex <= group.CrystalsLength - 1)
                    {
                        // The offset begins one crystal width in, which is where index 1 stays
                        // whenever there are fewer than two interior crystals.
                        double offside = ControlsSettings.Default.GroupControl_Crystal_Width;
                        int pairs = group.CrystalsLength - 2;

                        // Interior indices are spread evenly across the strip, minus 1.5 crystal
                        // widths at each end. With crystal width 20, grpWidth 200 and 6 crystals:
                        // pairs is 4, interval is (200 - 30 - 30) / 3 ≈ 46.7, and start index 3
                        // gives 20 + 2 × 46.7 ≈ 113.3. Requiring pairs > 1 keeps the divisor
                        // nonzero.
                        if (pairs > 1)
                        {
                            int index = (group.StartCrystalIndex - 1);
                            double leftSpace = ControlsSettings.Default.GroupControl_Crystal_Width * 1.5;
                            double interval = (grpWidth - (ControlsSettings.Default.GroupControl_Crystal_Width * 1.5) - leftSpace) / (pairs - 1);
                            offside += ((double)index) * interval;
                        }

                        StartCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                        StartCrystalBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        StartCrystalBorder.Margin = new Thickness(offside, 0.0, 0.0, 0.0);
                    }
                    else
                    {
                        StartCrystalBorder.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
            }
        }

        #endregion // Methods

        #region Properties

        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(ControlMode), typeof(GroupControl),
            new UIPropertyMetadata(ControlMode.View));

        public ControlMode Mode
        {
            get { return (ControlMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        public static readonly DependencyProperty ShowPixelsPerCrystalProperty =
            DependencyProperty.Register("ShowPixelsPerCrystal", typeof(bool), typeof(GroupControl),
            new UIPropertyMetadata(true, OnShowPixelsPerCrystalChanged));

        public bool ShowPixelsPerCrystal
        {
            get { return (bool)GetValue(ShowPixelsPerCrystalProperty); }
            set { SetValue(ShowPixelsPerCrystalProperty, value); }
        }

        private static void OnShowPixelsPerCrystalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (GroupControl)d;

            // True restores an unlimited column width and shows the header and editor. False pins
            // the column to zero width and collapses both, so the column takes no space.
            if ((bool)e.NewValue)
            {
                c.PixelsPerCrystalColumnDefinition.MaxWidth = Double.PositiveInfinity;
                c.PixelsPerCrystalHeaderTextBlock.Visibility = Visibility.Visible;
                c.PixelsPerCrystalViewEditControl.Visibility = Visibility.Visible;
            }
            else
            {
                c.PixelsPerCrystalColumnDefinition.MaxWidth = 0.0;
                c.PixelsPerCrystalHeaderTextBlock.Visibility = Visibility.Collapsed;
                c.PixelsPerCrystalViewEditControl.Visibility = Visibility.Collapsed;
            }
        }

        #endregion // Properties

        #region XAML event handlers

        private void CrystalsLengthNumericEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The start-crystal editor's value is written back to its source before refreshing, so
            // Init reads both current values from the group.
            StartCrystalNumericEditor.GetBindingExpression(NumericEditor.ValueProperty).UpdateSource();

            RefreshCrystals();
        }

        private void StartCrystalNumericEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Mirrors the handler above: the length editor's value is pushed to the group before
            // the layout is recomputed.
            CrystalsLengthNumericEditor.GetBindingExpression(NumericEditor.ValueProperty).UpdateSource();

            RefreshCrystals();
        }

        #endregion // XAML event handlers
    }
}
