// Stand-in for the helper library's MyMessageBox (AuxiliaryStuffNet): the plug-ins' message boxes with
// the icon and buttons each kind of message takes.
using System;
using System.Windows.Forms;

namespace AuxiliaryStuffNet
{
    public static class MyMessageBox
    {
        public static DialogResult AskQuestion(MessageBoxButtons buttons, string text, string caption)
        {
            return MessageBox.Show(text, caption, buttons, MessageBoxIcon.Question);
        }

        public static DialogResult AskWarning(MessageBoxButtons buttons, string text, string caption)
        {
            return MessageBox.Show(text, caption, buttons, MessageBoxIcon.Warning);
        }

        public static void ShowError(string text, string caption = "Ошибка")
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarning(string text, string caption = "Предупреждение")
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInformation(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>The exception's message, after the caller's explanation when it gives one.</summary>
        public static void ShowException(Exception ex, string text = null, string caption = "Ошибка")
        {
            ShowError(string.IsNullOrEmpty(text) ? ex.Message : text + "\n\n" + ex.Message, caption);
        }
    }
}
