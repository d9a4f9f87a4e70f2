/*
 * Draws a crystal group as a bordered strip with markers for its first, start and last crystals,
 * and hosts editors for the crystal count and the start index. The group is read from
 * _dataContextRestriction.Value. Its ValueChanged event, or a change in either numeric editor,
 * runs RefreshCrystals, which hides the strip for a null group or calls Init to size it and place
 * the markers. ShowPixelsPerCrystal shows or collapses the pixels-per-crystal column on its own,
 * outside that path.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using AutoWL.Helpers;
using AutoWL.Cultures;

namespace AutoWL.Controls
{
    /// <summary>
    /// Interaction logic for GroupControl.xaml
    /// </summary>
    public partial class GroupControl : UserControl
    {
        #region Dependency Properties

        public ControlMode Mode
        {
            get { return (ControlMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Mode.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(ControlMode), typeof(GroupControl), new UIPropertyMetadata(ControlMode.View));



        public bool ShowPixelsPerCrystal
        {
            get { return (bool)GetValue(ShowPixelsPerCrystalProperty); }
            set { SetValue(ShowPixelsPerCrystalProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ShowPixelsPerCrystal.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ShowPixelsPerCrystalProperty =
            DependencyProperty.Register("ShowPixelsPerCrystal", typeof(bool), typeof(GroupControl), new UIPropertyMetadata(true, new PropertyChangedCallback(OnShowPixelsPerCrystalChanged)));

        /// <summary>
        /// WPF calls this only when the value changes, so the default true never triggers it and
        /// the column starts as the markup lays it out. Hiding also sets MaxWidth to 0 because
        /// Hidden elements still reserve their space. PositiveInfinity lifts that cap so the column
        /// sizes itself again.
        /// </summary>
        private static void OnShowPixelsPerCrystalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GroupControl control = (GroupControl)d;
            bool visible = (bool)e.NewValue;

            if (visible)
            {
                control.PixelsPerCrystalColumnDefinition.MaxWidth = double.PositiveInfinity;

                control.PixelsPerCrystalHeaderTextBlock.Visibility = System.Windows.Visibility.Visible;
                control.PixelsPerCrystalViewEditControl.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                control.PixelsPerCrystalColumnDefinition.MaxWidth = 0;

                control.PixelsPerCrystalHeaderTextBlock.Visibility = System.Windows.Visibility.Hidden;
                control.PixelsPerCrystalViewEditControl.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        #endregion

        // DataContextRestriction logic
        private DataContextRestriction<CrystalGroupInfo> _dataContextRestriction;
        /// <summary>
        /// Subscribing before InitializeComponent means the handler is already attached for any
        /// ValueChanged raised while the markup loads.
        /// </summary>
        public GroupControl()
        {
            _dataContextRestriction = new DataContextRestriction<CrystalGroupInfo>(this);
            _dataContextRestriction.ValueChanged += (new DependencyPropertyChangedEventHandler(_dataContextRestriction_ValueChanged));

            InitializeComponent();
        }

        private void _dataContextRestriction_ValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            RefreshCrystals();
        }

        /// <summary>
        /// Rebuilds the whole drawing from the current group and keeps no state between calls, so
        /// repeated calls for the same group give the same layout.
        /// </summary>
        private void RefreshCrystals()
        {
            CrystalGroupInfo group = _dataContextRestriction.Value;
            if (group == null)
            {
                Clear();
                return;
            }

            Init(group);
        }

        /// <summary>
        /// Hides only the outer border; the markers inside keep whatever Init last set and
        /// disappear with it.
        /// </summary>
        private void Clear()
        {
            GroupBorder.Visibility = System.Windows.Visibility.Hidden;
        }

        private void Init(CrystalGroupInfo group)
        {
            GroupBorder.Visibility = System.Windows.Visibility.Visible;

            // Setting Width
            double width = Math.Min(Assets.ControlsSettings.
                Default.GroupControl_Group_MaxWidth,
                group.CrystalsLength * Assets.ControlsSettings.Default.GroupControl_Crystal_Width);
            // The strip gets one crystal width per crystal, capped at GroupControl_Group_MaxWidth.
            // With a crystal width of 10 and a cap of 300, 50 crystals give min(300, 500) = 300.
            // Both border thicknesses are added so the inner area equals that width.
            GroupBorder.Width = width +
                GroupBorder.BorderThickness.Left +
                GroupBorder.BorderThickness.Right;

            // Setting StartCrystal
            if (group.CrystalsLength == 1)
            {
                // With one crystal, index 0 shows the start marker in place of the first marker.
                // Any other index shows only the first marker and leaves the start marker's margin
                // and alignment untouched.
                if (group.StartCrystalIndex == 0)
                {
                    FirstCrystalBorder.Visibility = System.Windows.Visibility.Hidden;
                    LastCrystalBorder.Visibility = System.Windows.Visibility.Hidden;
                    StartCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                    StartCrystalBorder.Margin = new Thickness(0);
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
                // When the start is at index 0, the start marker sits flush left and replaces the
                // first marker, while the last marker stays.
                if (group.StartCrystalIndex == 0)
                {
                    FirstCrystalBorder.Visibility = System.Windows.Visibility.Hidden;
                    LastCrystalBorder.Visibility = System.Windows.Visibility.Visible;

                    StartCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                    StartCrystalBorder.Margin = new Thickness(0);
                    StartCrystalBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                }
                else
                {
                    // When the start is at the last index, the start marker sits flush right and
                    // replaces the last marker.
                    if (group.StartCrystalIndex == group.CrystalsLength - 1)
                    {
                        FirstCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                        LastCrystalBorder.Visibility = System.Windows.Visibility.Hidden;

                        StartCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                        StartCrystalBorder.Margin = new Thickness(0);
                        StartCrystalBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    }
                    else
                    {
                        FirstCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                        LastCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                        StartCrystalBorder.Visibility = System.Windows.Visibility.Visible;

                        // Indices 0 and CrystalsLength - 1 are handled above, so this catches only
                        // negative or too-large indices. Those hide the start marker while the
                        // first and last markers stay.
                        if (0 > group.StartCrystalIndex || group.StartCrystalIndex > group.CrystalsLength - 1)
                        {
                            StartCrystalBorder.Visibility = System.Windows.Visibility.Hidden;
                        }
                        else
                        {
                            double left = Assets.ControlsSettings.Default.GroupControl_Crystal_Width;
                            int middleLength = group.CrystalsLength - 2;
                            // Middle crystals are spread evenly between points 1.5 crystal widths
                            // in from each end, so a capped strip compresses them. With one middle
                            // crystal (length 3), the index can only be 1, the left edge stays at
                            // one crystal width, and the division by middleLength - 1 is skipped.
                            if (middleLength > 1)
                            {
                                int gap = group.StartCrystalIndex - 1;
                                double startMiddle = 1.5 * Assets.ControlsSettings.
                                    Default.
                                    GroupControl_Crystal_Width;
                                double endMiddle = width - 1.5 * Assets.ControlsSettings.
                                    Default.
                                    GroupControl_Crystal_Width;
                                // Example: crystal width 10 and 6 crystals give width 60,
                                // middleLength 4, startMiddle 15, endMiddle 45 and an increment of
                                // 30 / 3 = 10. Index 3 then gives gap 2 and left = 10 + 20 = 30,
                                // which matches the uncapped position 3 × 10.
                                double middleIncrement = (endMiddle - startMiddle) / (middleLength - 1);
                                left += gap * middleIncrement;
                            }

                            StartCrystalBorder.Visibility = System.Windows.Visibility.Visible;
                            StartCrystalBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            StartCrystalBorder.Margin = new Thickness(left, 0, 0, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// UpdateSource writes the start editor's current value back to its source and runs that
        /// binding's validation rules now that the length has changed. The drawing is rebuilt after
        /// that.
        /// </summary>
        private void CrystalsLengthNumericEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            StartCrystalNumericEditor.GetBindingExpression(NumericEditor.ValueProperty).UpdateSource();
            RefreshCrystals();
        }

        /// <summary>
        /// Mirrors the length handler: the length editor's binding is pushed and validated again
        /// before the redraw.
        /// </summary>
        private void StartCrystalNumericEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            CrystalsLengthNumericEditor.GetBindingExpression(NumericEditor.ValueProperty).UpdateSource();
            RefreshCrystals();
        }
    }
}
