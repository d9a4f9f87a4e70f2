/*
 * A text box that runs the shared Privaren numeric text handler after the base text-change
 * handling.
 */
using System.Windows.Controls;
using System.Windows;

namespace AutoWL.Controls
{
    public class NumericEditorTextBox : TextBox
    {
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            Privaren.NumericTextBoxUtility.TextChanged(this, e);
        }
    }
}
