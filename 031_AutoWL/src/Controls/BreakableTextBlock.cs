/*
 * Shows a string in a TextBlock and starts a new line wherever the text contains a backslash
 * followed by n. The block's inlines are rebuilt each time BreakableText changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace AutoWL.Controls
{
    public class BreakableTextBlock : TextBlock
    {
        public static readonly DependencyProperty BreakableTextProperty =
           DependencyProperty.Register("BreakableText", typeof(string), typeof(BreakableTextBlock), new PropertyMetadata(null, OnBreakableTextChanged));

        public string BreakableText
        {
            get { return (string)GetValue(BreakableTextProperty); }
            set { SetValue(BreakableTextProperty, value); }
        }

        private static void OnBreakableTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBlock = (BreakableTextBlock)d;
            string text = ((string)e.NewValue);

            // Old runs are cleared first, so null or empty text leaves the block blank instead of
            // keeping the previous lines.
            textBlock.Inlines.Clear();

            if (!string.IsNullOrEmpty(text))
            {
                // The verbatim literal matches the two characters backslash and n, not a newline
                // character, so ab\ncd splits into "ab" and "cd".
                string[] lines = text.Split(new string[] { @"\n" }, System.StringSplitOptions.None);

                for (int i = 0; i < lines.Length; i++)
                {
                    textBlock.Inlines.Add(lines[i]);

                    // A LineBreak goes only between pieces, so a trailing backslash-n leaves an
                    // empty last run after the final break.
                    if (i != lines.Length - 1)
                    {
                        textBlock.Inlines.Add(new LineBreak());
                    }
                }
            }
        }
    }
}
