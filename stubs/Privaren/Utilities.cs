// Stand-in for the in-house Privaren library: the helpers AutoWL's numeric editors use (a text box
// that takes numbers only, array comparison, a value held within limits and to a precision).
using System;
using System.Linq;
using System.Windows.Controls;

namespace Privaren
{
    public static class NumericTextBoxUtility
    {
        /// <summary>
        /// Drops from the text box what cannot be part of a number.
        /// </summary>
        public static void TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = (TextBox)sender;
            string text = new string(textBox.Text.Where(c => char.IsDigit(c) || "+-.,eE".IndexOf(c) >= 0).ToArray());
            if (text != textBox.Text)
            {
                int caret = Math.Min(textBox.CaretIndex, text.Length);
                textBox.Text = text;
                textBox.CaretIndex = caret;
            }
        }
    }

    public static class ArrayUtility
    {
        public static bool ArrayEquals<T>(T[] first, T[] second)
        {
            if (first == null || second == null)
                return first == second;
            return first.SequenceEqual(second);
        }
    }

    public static class MathUtility
    {
        public static double EnforceLimitsAndPrecision(double value, double min, double max, int precision)
        {
            return Math.Round(Math.Max(min, Math.Min(max, value)), precision);
        }
    }
}
