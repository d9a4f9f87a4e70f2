// Stand-in for RichControlLibrary.TextBoxPrompt: a text box that shows a grey prompt while it holds no
// value and has no focus. The prompt is the Text the designer gives it before ValueText is first set;
// ValueText is the value typed (empty while the prompt shows).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RichControlLibrary
{
    public class TextBoxPrompt : TextBox
    {
        private string prompt;
        private bool showingPrompt;
        private string lastValue = string.Empty;

        public event EventHandler ValueTextChanged;

        public string ValueText
        {
            get { return showingPrompt ? string.Empty : Text; }
            set
            {
                if (prompt == null)
                {
                    prompt = Text;
                }
                ShowValue(value ?? string.Empty, Focused);
            }
        }

        private void ShowValue(string value, bool focused)
        {
            showingPrompt = value.Length == 0 && !focused && !string.IsNullOrEmpty(prompt);
            ForeColor = showingPrompt ? SystemColors.GrayText : SystemColors.WindowText;
            Text = showingPrompt ? prompt : value;
            CheckValueChanged();
        }

        protected override void OnEnter(EventArgs e)
        {
            if (showingPrompt)
            {
                ShowValue(string.Empty, true);
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (Text.Length == 0)
            {
                ShowValue(string.Empty, false);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            CheckValueChanged();
        }

        private void CheckValueChanged()
        {
            if (ValueText != lastValue)
            {
                lastValue = ValueText;
                ValueTextChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
