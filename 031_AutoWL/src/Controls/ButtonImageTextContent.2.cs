/*
 * Lays out an image and a text block side by side in a centered two-column grid and uses that grid
 * as the control's content. The constructor creates the three elements once. Each dependency
 * property's change callback then copies the new value straight onto the matching child, so the
 * children have no bindings and are overwritten on every change. The callbacks dereference _image
 * and _textBlock, so they depend on the constructor having created those children.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AutoWL.Controls
{
    public class ButtonImageTextContent : UserControl
    {
        /// <summary>
        /// Created in the constructor and kept for the control's lifetime, with _image and
        /// _textBlock as the grid's only children.
        /// </summary>
        private Grid _grid;
        private Image _image;
        private TextBlock _textBlock;

        #region Properties

        public static readonly DependencyProperty ImageStyleProperty =
            DependencyProperty.Register("ImageStyle", typeof(Style),
            typeof(ButtonImageTextContent), new UIPropertyMetadata(null, OnImageStyleChanged));

        public Style ImageStyle
        {
            get { return (Style)GetValue(ImageStyleProperty); }
            set { SetValue(ImageStyleProperty, value); }
        }

        private static void OnImageStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var iemc = (ButtonImageTextContent)d;
            // Replaces whatever style the inner image had, so a style set here overrides one
            // applied to the child directly.
            iemc._image.Style = ((Style)e.NewValue);
        }

        public static readonly DependencyProperty TextBlockStyleProperty =
            DependencyProperty.Register("TextBlockStyle", typeof(Style),
            typeof(ButtonImageTextContent), new UIPropertyMetadata(null, OnTextBlockStyleChanged));

        public Style TextBlockStyle
        {
            get { return (Style)GetValue(TextBlockStyleProperty); }
            set { SetValue(TextBlockStyleProperty, value); }
        }

        private static void OnTextBlockStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var iemc = (ButtonImageTextContent)d;
            // Works like the image style callback but targets the inner text block.
            iemc._textBlock.Style = ((Style)e.NewValue);
        }

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(ImageSource),
            typeof(ButtonImageTextContent), new UIPropertyMetadata(null, OnImageSourceChanged));

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public static void OnImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var iemc = (ButtonImageTextContent)d;
            // This callback is public, unlike the style callbacks, but it does the same job: it
            // copies the new source onto the inner image.
            iemc._image.Source = ((ImageSource)e.NewValue);
        }

        public static readonly DependencyProperty TextProperty =
           DependencyProperty.Register("Text", typeof(string),
           typeof(ButtonImageTextContent), new UIPropertyMetadata(null, OnTextChanged));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var iemc = (ButtonImageTextContent)d;
            // The text is shown as plain text, so this control adds no line breaking.
            iemc._textBlock.Text = (string)e.NewValue;
        }

        #endregion

        public ButtonImageTextContent()
        {
            _image = new Image()
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(4.0)
            };

            _textBlock = new TextBlock()
            {
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(4.0)
            };

            // Only the text block gets an explicit column. The image stays in the default column
            // 0, so the image comes first and the text second.
            Grid.SetColumn(_textBlock, 1);

            // The grid's 4-unit side margins add to each child's own 4-unit margin, which puts 8
            // units between the control's edge and the image.
            _grid = new Grid()
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(4.0, 0.0, 4.0, 0.0)
            };

            // Both columns are Auto, so the numeric width is ignored and each column is as wide as
            // its content plus margin. The whole grid then centers in the control.
            _grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.0, GridUnitType.Auto) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.0, GridUnitType.Auto) });

            _grid.Children.Add(_image);
            _grid.Children.Add(_textBlock);

            Content = _grid;
        }
    }
}
