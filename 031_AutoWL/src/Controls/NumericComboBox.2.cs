/*
 * An editable combo box holding one double Value, which a Privaren helper fits to MinValue,
 * MaxValue and MaxPrecision. It offers the numbers in ValuesSource as choices. Value changes when
 * an item is picked, when typed text loses focus, or through a binding, and every change passes
 * through OnValueChanged. That callback fits the value, rebuilds the item list so a value missing
 * from ValuesSource is prepended, and selects the value. Changing any limit runs the current Value
 * through the helper again. Typed text goes through a shared numeric utility that is hooked in on
 * Loaded.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace AutoWL.Controls
{
    public class NumericComboBox : ComboBox
    {
        public NumericComboBox()
        {
            IsEditable = true;

            Loaded += this_Loaded;
            SelectionChanged += this_SelectionChanged;
        }

        private void this_Loaded(object sender, EventArgs e)
        {
            // The editable text box is a template part, so it is fetched on Loaded. Each handler
            // is removed before it is added, so repeated Loaded events never attach it twice.
            TextBox textBox = (TextBox)GetTemplateChild("PART_EditableTextBox");
            textBox.TextChanged -= Privaren.NumericTextBoxUtility.TextChanged;
            textBox.TextChanged += Privaren.NumericTextBoxUtility.TextChanged;
            textBox.LostFocus -= EditableTextBox_LostFocus;
            textBox.LostFocus += EditableTextBox_LostFocus;
        }

        private void this_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedItem = SelectedItem;

            // Only double items update Value. The null selection left after ItemsSource is cleared
            // is ignored.
            if (selectedItem is double)
            {
                Value = (double)selectedItem;
            }
        }

        private void EditableTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            double d;

            // Parsing uses the invariant culture with NumberStyles.Any, so a comma is a thousands
            // separator and 1,5 reads as 15. Text that cannot be parsed leaves Value unchanged.
            if (double.TryParse(textBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                Value = d;
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(NumericComboBox),
            new UIPropertyMetadata((double)0.0, OnValueChanged));

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var nc = (NumericComboBox)d;
            // If the helper returns a different number, this nested set raises the callback again
            // with that number. Setting an unchanged value raises nothing, so the recursion stops.
            double value = nc.EnforceLimitsAndPrecision((double)e.NewValue);
            nc.Value = value;
            nc.UpdateItemsSource(value);
            // The value is selected only after the list is rebuilt, so a value missing from
            // ValuesSource is already present as the first item.
            nc.SelectedItem = value;
        }

        public static readonly DependencyProperty ValuesSourceProperty =
            DependencyProperty.Register("ValuesSource", typeof(double[]), typeof(NumericComboBox),
            new UIPropertyMetadata(null, OnValuesSourceChanged));

        public double[] ValuesSource
        {
            get { return (double[])GetValue(ValuesSourceProperty); }
            set { SetValue(ValuesSourceProperty, value); }
        }

        private static void OnValuesSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var nc = (NumericComboBox)d;
            var value = (double[])e.NewValue;
            // ItemsSource is cleared first so the list rebuilt from the new array replaces the old
            // one.
            nc.ItemsSource = null;
            nc.UpdateItemsSource(nc.Value);
            nc.SelectedItem = nc.Value;
        }

        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(double), typeof(NumericComboBox),
            new UIPropertyMetadata(Double.MinValue, OnMinValueChanged));

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        private static void OnMinValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var nc = (NumericComboBox)d;
            // The current Value is passed back through the helper with the new limit. A changed
            // result then goes through OnValueChanged like any other set.
            nc.Value = nc.EnforceLimitsAndPrecision(nc.Value);
        }

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(double), typeof(NumericComboBox),
            new UIPropertyMetadata(Double.MaxValue, OnMaxValueChanged));

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        private static void OnMaxValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var nc = (NumericComboBox)d;

            nc.Value = nc.EnforceLimitsAndPrecision(nc.Value);
        }

        public static readonly DependencyProperty MaxPrecisionProperty =
            DependencyProperty.Register("MaxPrecision", typeof(Int32), typeof(NumericComboBox),
            new UIPropertyMetadata(0, OnMaxPrecisionChanged));

        public Int32 MaxPrecision
        {
            get { return (Int32)GetValue(MaxPrecisionProperty); }
            set { SetValue(MaxPrecisionProperty, value); }
        }

        private static void OnMaxPrecisionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var nc = (NumericComboBox)d;

            nc.Value = nc.EnforceLimitsAndPrecision(nc.Value);
        }

        private void UpdateItemsSource(double value)
        {
            var valuesSource = ValuesSource;
            var itemsSource = this.ItemsSource as double[];
            double[] newItemsSource = null;

            // Without a ValuesSource there are no items. Contains uses exact double equality: with
            // ValuesSource {1, 2, 5}, a Value of 2 reuses the array and a Value of 3 gives {3, 1,
            // 2, 5}.
            if (valuesSource == null)
                newItemsSource = null;
            else if (valuesSource.Contains(value))
                newItemsSource = CreateItemsSource(valuesSource);
            else
                newItemsSource = CreateItemsSource(valuesSource, value);

            // ItemsSource is reassigned only when the contents differ. Setting null first makes
            // the combo box drop its current list before taking the new one.
            if (!Privaren.ArrayUtility.ArrayEquals(itemsSource, newItemsSource))
            {
                this.ItemsSource = null;
                this.ItemsSource = newItemsSource;
            }
        }

        private double EnforceLimitsAndPrecision(double value)
        {
            return Privaren.MathUtility.EnforceLimitsAndPrecision(value, MinValue, MaxValue, MaxPrecision);
        }

        private static double[] CreateItemsSource(double[] values)
        {
            // Returns the same array instance, so the items share the ValuesSource array rather
            // than a copy.
            return values;
        }

        private static double[] CreateItemsSource(double[] values, double customValue)
        {
            // One slot larger than the input, with the custom value at index 0 and the offered
            // values shifted up by one.
            double[] newValuesSource = new double[values.Length + 1];

            newValuesSource[0] = customValue;

            for (int i = 0; i < values.Length; i++)
            {
                newValuesSource[i + 1] = values[i];
            }

            return newValuesSource;
        }
    }
}
