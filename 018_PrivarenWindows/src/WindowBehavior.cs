/*
 * The attached event AutoWL's windows use (StartAwWindow.xaml, AwComputingWindow.xaml):
 * WindowBehavior.Hiding is raised on a ChromeWindow when it is asked to close; unless a handler
 * sets Cancel, the window hides instead of closing, so a window kept as a single instance can be
 * shown again (a closed WPF window cannot). The XAML adds the handlers with AddHandler, so the
 * windows' Closing is hooked when they load.
 */
using System.ComponentModel;
using System.Windows;

namespace Privaren.Attached
{
    public delegate void CancelRoutedEventHandler(object sender, CancelRoutedEventArgs e);

    public class CancelRoutedEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }

        public CancelRoutedEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
    }

    public static class WindowBehavior
    {
        public static readonly RoutedEvent HidingEvent = EventManager.RegisterRoutedEvent(
            "Hiding", RoutingStrategy.Direct, typeof(CancelRoutedEventHandler), typeof(WindowBehavior));

        static WindowBehavior()
        {
            EventManager.RegisterClassHandler(typeof(Privaren.Windows.ChromeWindow), FrameworkElement.LoadedEvent,
                new RoutedEventHandler(Window_Loaded));
        }

        public static void AddHidingHandler(DependencyObject d, CancelRoutedEventHandler handler)
        {
            ((UIElement)d).AddHandler(HidingEvent, handler);
        }

        public static void RemoveHidingHandler(DependencyObject d, CancelRoutedEventHandler handler)
        {
            ((UIElement)d).RemoveHandler(HidingEvent, handler);
        }

        private static void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = (Window)sender;
            window.Closing -= Window_Closing;
            window.Closing += Window_Closing;
        }

        private static void Window_Closing(object sender, CancelEventArgs e)
        {
            Window window = (Window)sender;
            CancelRoutedEventArgs args = new CancelRoutedEventArgs(HidingEvent, window);
            window.RaiseEvent(args);
            e.Cancel = true;
            if (!args.Cancel)
            {
                window.Hide();
            }
        }
    }
}
