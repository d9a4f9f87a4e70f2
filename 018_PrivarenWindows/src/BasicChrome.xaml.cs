/*
 * Code-behind for a XAML-defined control that exposes two colour dependency properties, a
 * background colour defaulting to black and a text colour defaulting to white, for its markup or a
 * style to bind to.
 */
using System.Windows;
using System.Windows.Media;

namespace Privaren.Windows
{
    public partial class BasicChrome
    {
        public Color BackgroundColor
        {
            get { return (Color)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Being dependency properties, both colours can be set by styles, bindings or animations,
        /// and the metadata default applies until something assigns a value.
        /// </summary>
        public static readonly DependencyProperty BackgroundColorProperty =
            DependencyProperty.Register("BackgroundColor",
                typeof(Color),
                typeof(BasicChrome),
                new UIPropertyMetadata(Colors.Black));

        public static readonly DependencyProperty TextColorProperty =
            DependencyProperty.Register("TextColor",
                typeof(Color),
                typeof(BasicChrome),
                new UIPropertyMetadata(Colors.White));

        public BasicChrome()
        {
            // Loads the associated XAML markup, so any elements named there exist only after this
            // call returns.
            InitializeComponent();
        }
    }
}
