/*
 * Builds button content from an image on the left and a text block on the right, both centred in a
 * two-column grid that the constructor creates and sets as the control's Content. Four dependency
 * properties forward their values directly into those private elements. ImageStyle and ImageSource
 * go to the image, and TextBlockStyle and Text go to the text block. Nothing is held in between,
 * so each callback assumes the constructor has already created the readonly fields it writes to.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AutoWL.Controls
{
    public class ButtonImageTextContent : UserControl
    {
        #region Dependency Properties

        #region ImageStyle

        /// <summary>
        /// Style applied to the inner image; the control's own Style is not affected.
        /// </summary>
        public Style ImageStyle
        {
            get { return (Style)GetValue(ImageStyleProperty); }
            set { SetValue(ImageStyleProperty, value); }
        }

        public static readonly DependencyProperty ImageStyleProperty =
            DependencyProperty.Register("ImageStyle", typeof(Style), typeof(ButtonImageTextContent),
            new UIPropertyMetadata(null, OnImageStyleChanged));

        /// <summary>
        /// Runs only when the value actually changes, because a registered default of null never
        /// invokes the callback. Until a style is set, the image keeps the fixed alignment and
        /// margin from the constructor, and setting null later clears any style that was applied.
        /// </summary>
        private static void OnImageStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var buttonImageTextBlock = (ButtonImageTextContent)d;
            buttonImageTextBlock._image.Style = (Style)e.NewValue;
        }

        #endregion

        #region TextBlockStyle

        /// <summary>
        /// Style applied to the inner text block. Local values set in the constructor, such as
        /// alignment and margin, take precedence over setters in this style.
        /// </summary>
        public Style TextBlockStyle
        {
            get { return (Style)GetValue(TextBlockStyleProperty); }
            set { SetValue(TextBlockStyleProperty, value); }
        }

        public static readonly DependencyProperty TextBlockStyleProperty =
           DependencyProperty.Register("TextBlockStyle", typeof(Style), typeof(ButtonImageTextContent),
           new UIPropertyMetadata(null, OnTextBlockStyleChanged));

        private static void OnTextBlockStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var buttonImageTextBlock = (ButtonImageTextContent)d;
            buttonImageTextBlock._textBlock.Style = (Style)e.NewValue;
        }

        #endregion

        #region ImageSource

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public static readonly DependencyProperty ImageSourceProperty =
           DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ButtonImageTextContent),
           new UIPropertyMetadata(null, OnImageSourceChanged));

        /// <summary>
        /// Assigning null removes the picture, but the image's 4-unit margin still occupies space
        /// in its auto-sized column.
        /// </summary>
        public static void OnImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var buttonImageTextBlock = (ButtonImageTextContent)d;
            buttonImageTextBlock._image.Source = (ImageSource)e.NewValue;
        }

        #endregion

        #region Text

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty TextProperty =
           DependencyProperty.Register("Text", typeof(string), typeof(ButtonImageTextContent),
           new UIPropertyMetadata(null, OnTextChanged));

        /// <summary>
        /// Copies the string straight into the text block; a null value clears the displayed text.
        /// </summary>
        public static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var buttonImageTextBlock = (ButtonImageTextContent)d;
            buttonImageTextBlock._textBlock.Text = (string)e.NewValue;
        }

        #endregion

        #endregion
        /// <summary>
        /// The grid and both children are created once and never replaced, so every property
        /// callback always targets the same elements.
        /// </summary>
        private readonly Grid _grid;
        private readonly Image _image;
        private readonly TextBlock _textBlock;

        public ButtonImageTextContent()
        {
            _image = new Image
                         {
                             HorizontalAlignment = HorizontalAlignment.Center,
                             VerticalAlignment = VerticalAlignment.Center,
                             Margin = new Thickness(4),
                         };

            _textBlock = new TextBlock
                             {
                                 TextAlignment = TextAlignment.Center,
                                 HorizontalAlignment = HorizontalAlignment.Center,
                                 VerticalAlignment = VerticalAlignment.Center,
                                 Margin = new Thickness(4),
                             };
            // Places the text in column 1. The image keeps the default column 0, which puts the
            // picture before the text.
            Grid.SetColumn(_textBlock, 1);

            _grid = new Grid
                        {
                            HorizontalAlignment = HorizontalAlignment.Center,
                            VerticalAlignment = VerticalAlignment.Center,
                            Margin = new Thickness(4, 0, 4, 0),
                        };
            // Both columns use Auto width, so each one is exactly as wide as its content plus
            // margins and the pair stays centred as a unit.
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0, GridUnitType.Auto) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0, GridUnitType.Auto) });
            _grid.Children.Add(_image);
            _grid.Children.Add(_textBlock);
            // The grid becomes the whole content. If Content were replaced later, the callbacks
            // would keep updating elements that are no longer shown.
            Content = _grid;
        }
    }
}
