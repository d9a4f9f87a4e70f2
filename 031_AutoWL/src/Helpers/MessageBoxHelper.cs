/*
 * Thin wrappers around MessageBox.Show. They return the button the user pressed, either with no
 * owner or centred over a given owner window.
 */
using System.Windows;
using AutoWL.Cultures;

namespace AutoWL.Helpers
{
    static class MessageBoxHelper
    {
        public static MessageBoxResult ShowMessageBox(string text, string caption, MessageBoxButton button)
        {
            return MessageBox.Show(text, caption, button);
        }

        public static MessageBoxResult ShowMessageBox(Window owner, string text, string caption, MessageBoxButton button)
        {
            return MessageBox.Show(owner, text, caption, button);
        }
    }
}
