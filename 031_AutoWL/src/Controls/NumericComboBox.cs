/*
 * Editable combo box for a double Value that is clamped to MinValue..MaxValue and limited to
 * MaxPrecision whenever it or any limit changes. Value can change by choosing a list item, by
 * typing, or through a binding. Typed text is filtered on each keystroke and parsed when the box
 * loses focus. The list comes from ValuesSource, and when Value is not one of its entries the
 * value is shown first in a copy of the list so it can still be selected.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;

namespace AutoWL.Controls
{
    public class NumericComboBox : ComboBox
    {
        #region Value

        public Double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(Double), typeof(NumericComboBox),
            new UIPropertyMetadata((Double)0, OnValueChanged));

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numericTextBox = (NumericComboBox)d;
            // When the limited value differs from the incoming one, the next line re-enters this
            // callback once with a value that no longer changes. An equal value raises no change,
            // which ends the recursion.
            var value = numericTextBox.EnforceLimitsAndPrecision((Double)e.NewValue);
            numericTextBox.Value = value;
            // The list is updated before SelectedItem is set, so the value is already an item when
            // it is selected.
            numericTextBox.UpdateItemsSource(value);
            // Selecting the item raises SelectionChanged, which writes the same value back without
            // causing another change.
            numericTextBox.SelectedItem = value;
        }

        #endregion

        #region ValuesSource

        public Double[] ValuesSource
        {
            get { return (Double[])GetValue(ValuesSourceProperty); }
            set { SetValue(ValuesSourceProperty, value); }
        }

        public static readonly DependencyProperty ValuesSourceProperty =
            DependencyProperty.Register("ValuesSource", typeof(Double[]), typeof(NumericComboBox),
            new UIPropertyMetadata(null, OnValuesSourceChanged));

        private static void OnValuesSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numericTextBox = (NumericComboBox)d;
            var values = (Double[])e.NewValue;
            // Clearing first forces the items to rebuild even when the same array instance is
            // assigned again, because assigning an equal reference raises no change.
            numericTextBox.ItemsSource = null;
            numericTextBox.UpdateItemsSource(numericTextBox.Value);
            numericTextBox.SelectedItem = numericTextBox.Value;
        }

        #endregion

        #region MinValue

        public Double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(Double), typeof(NumericComboBox),
            new UIPropertyMetadata(Double.MinValue, OnMinValueChanged));

        /// <summary>
        /// A new limit re-applies the rules to the current Value; any correction then goes through
        /// OnValueChanged.
        /// </summary>
        private static void OnMinValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numericTextBox = (NumericComboBox)d;
            numericTextBox.Value = numericTextBox.EnforceLimitsAndPrecision(numericTextBox.Value);
        }

        #endregion

        #region MaxValue

        public Double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(Double), typeof(NumericComboBox),
            new UIPropertyMetadata(Double.MaxValue, OnMaxValueChanged));

        private static void OnMaxValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numericTextBox = (NumericComboBox)d;
            numericTextBox.Value = numericTextBox.EnforceLimitsAndPrecision(numericTextBox.Value);
        }

        #endregion

        #region MaxPrecision

        public Int32 MaxPrecision
        {
            get { return (int)GetValue(MaxPrecisionProperty); }
            set { SetValue(MaxPrecisionProperty, value); }
        }

        public static readonly DependencyProperty MaxPrecisionProperty =
            DependencyProperty.Register("MaxPrecision", typeof(Int32), typeof(NumericComboBox),
            new UIPropertyMetadata((int)0, OnMaxPrecisionChanged));

        private static void OnMaxPrecisionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numericTextBox = (NumericComboBox)d;
            numericTextBox.Value = numericTextBox.EnforceLimitsAndPrecision(numericTextBox.Value);
        }

        #endregion

        /// <summary>
        /// Starts editable so the template supplies the PART_EditableTextBox used on load.
        /// </summary>
        public NumericComboBox() : base()
        {
            IsEditable = true;

            Loaded += this_Loaded;
            SelectionChanged += this_SelectionChanged;
        }

        private void this_Loaded(object sender, EventArgs e)
        {
            // Limit the text box to numeric-only
            var editableTextBox = (TextBox)GetTemplateChild("PART_EditableTextBox");
            editableTextBox.TextChanged -= Privaren.NumericTextBoxUtility.TextChanged;
            editableTextBox.TextChanged += Privaren.NumericTextBoxUtility.TextChanged;
            editableTextBox.LostFocus -= EditableTextBox_LostFocus;
            editableTextBox.LostFocus += EditableTextBox_LostFocus;
        }

        private void this_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedValue = SelectedItem;
            // Only double items update Value; anything else selected is ignored.
            if (selectedValue is double)
                Value = (double)selectedValue;
        }

        private void EditableTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var editableTextBox = (TextBox)sender;
            double value = 0;
            // Parsing uses the invariant culture, so the decimal mark must be a point. If parsing
            // fails, Value stays unchanged and the typed text is left as it is.
            var success = Double.TryParse(editableTextBox.Text, NumberStyles.Any,
                CultureInfo.InvariantCulture, out value);
            if (success)
                Value = value;
        }

        /// <summary>
        /// Builds the items for the current value and replaces ItemsSource only when the contents
        /// differ, which avoids needless rebuilds on every change. A null ValuesSource leaves the
        /// list empty.
        /// </summary>
        private void UpdateItemsSource(double value)
        {
            var valuesSource = ValuesSource;
            var itemsSource = ItemsSource as double[];
            double[] newItemSource = null;
            if (valuesSource == null)
                newItemSource = null;
            else if (valuesSource.Contains(value))
                newItemSource = CreateItemsSource(valuesSource);
            else
                newItemSource = CreateItemsSource(valuesSource, value);
            if (!Privaren.ArrayUtility.ArrayEquals(itemsSource, newItemSource))
            {
                ItemsSource = null;
                ItemsSource = newItemSource;
            }
        }

        private double EnforceLimitsAndPrecision(double value)
        { return Privaren.MathUtility.EnforceLimitsAndPrecision(value, MinValue, MaxValue, MaxPrecision); }

        /// <summary>
        /// Returns the same array without copying it.
        /// </summary>
        private static double[] CreateItemsSource(double[] values)
        {
            return values;
        }

        /// <summary>
        /// Puts the custom value first. For example, values {1, 2, 5} and custom 3 give {3, 1, 2,
        /// 5}.
        /// </summary>
        private static double[] CreateItemsSource(double[] values, double customValue)
        {
            var newValues = new double[values.Length + 1];
            newValues[0] = customValue;
            for (int i = 0; i < values.Length; i++)
                newValues[i + 1] = values[i];
            return newValues;
        }
    }
}
