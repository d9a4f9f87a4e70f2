/*
 * Displays one crystal's calibration state, with the DataContext restricted to
 * AwCrystalStateContext. Handlers react to the DataContext changes of child elements defined in
 * XAML. A 2D scan result is drawn as an image by CalibrationStatusDrawer, a sequence of element
 * indices becomes a comma-separated list of element symbols, and the stop button asks the drawer's
 * calibrator to stop searching for a crystal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using AutoWL.Cultures;
using AutoWL.Helpers;

using Atom.PeriodicTable.ViewModels;

namespace AutoWL.Controls
{
    /// <summary>
    /// Interaction logic for AwCrystalStateControl.xaml
    /// </summary>
    public partial class AwCrystalStateControl : UserControl
    {
        private readonly DataContextRestriction<AwCrystalStateContext> _dataContextRestriction;

        public AwCrystalStateControl()
        {
            _dataContextRestriction = new DataContextRestriction<AwCrystalStateContext>(this);

            InitializeComponent();
        }

        private void ScanResult2DImage_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var image = (Image)sender;
            // Direct cast: a DataContext of any other non-null type throws here instead of
            // clearing the image.
            var scanResult2D = (ScanResult2D)e.NewValue;
            if (scanResult2D == null)
            {
                image.Source = null;
                return;
            }
            // The minimum and maximum values are passed to the drawer alongside the maxima, which
            // it uses to build the picture.
            image.Source = CalibrationStatusDrawer.Draw2DImageSource(scanResult2D.Maximums,
                scanResult2D.MinimumValue, scanResult2D.MaximumValue);
        }

        private void ElementsTextBlock_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            const string separator = ", ";
            var textBlock = (TextBlock)sender;
            // The as-cast means that anything other than a sequence of ints clears both the text
            // and the tooltip.
            var elements = e.NewValue as IEnumerable<int>;
            if (elements == null)
            {
                textBlock.Text = null;
                textBlock.ToolTip = null;
                return;
            }

            var sb = new StringBuilder();
            foreach (int index in elements)
            {
                // Each index is resolved through the shared periodic table instance, and only its
                // Symbol is used.
                var element = PeriodicTableViewModel.Instance.GetElementViewModel(index);
                var str = string.Format("{0}{1}", element.Symbol, separator);
                sb.Append(str);
            }

            // Every symbol is appended with a trailing separator, so the last one is cut off. For
            // example, "X, Y, " becomes "X, Y". An empty sequence leaves the text empty rather
            // than null.
            if (sb.Length > 0)
                sb.Remove(sb.Length - separator.Length, separator.Length);

            textBlock.Text = sb.ToString();
            // The tooltip repeats the same list.
            textBlock.ToolTip = textBlock.Text;
        }

        private void StopButton_Click(object sender, RoutedEventArgs e)
        {
            // A null calibrator makes the click do nothing.
            var calibrator = DrawerControl.Calibrator;
            if (calibrator != null)
                calibrator.StopSearchingForCrystal();
        }
    }
}
