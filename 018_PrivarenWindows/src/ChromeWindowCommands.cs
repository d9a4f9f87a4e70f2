/*
 * Defines the routed UI commands for theme, chrome, language, menu, dragging, minimize, maximize,
 * restore and close that ChromeWindow binds handlers to, so markup inside the window can raise
 * them.
 */
using System.Windows.Input;

namespace Privaren.Windows
{
    public static class ChromeWindowCommands
    {
        /// <summary>
        /// Each command is registered with this class as its owner type and uses its name as its
        /// text; these are static fields, so one instance is shared by every window.
        /// </summary>
        public static RoutedUICommand SetTheme = new RoutedUICommand("SetTheme", "SetTheme", typeof(ChromeWindowCommands));
        public static RoutedUICommand SetChrome = new RoutedUICommand("SetChrome", "SetChrome", typeof(ChromeWindowCommands));
        public static RoutedUICommand SetLanguage = new RoutedUICommand("SetLanguage", "SetLanguage", typeof(ChromeWindowCommands));
        public static RoutedUICommand ShowMenu = new RoutedUICommand("ShowMenu", "ShowMenu", typeof(ChromeWindowCommands));
        public static RoutedUICommand DragMove = new RoutedUICommand("DragMove", "DragMove", typeof(ChromeWindowCommands));
        public static RoutedUICommand Minimize = new RoutedUICommand("Minimize", "Minimize", typeof(ChromeWindowCommands));
        public static RoutedUICommand Maximize = new RoutedUICommand("Maximize", "Maximize", typeof(ChromeWindowCommands));
        public static RoutedUICommand Restore = new RoutedUICommand("Restore", "Restore", typeof(ChromeWindowCommands));
        public static RoutedUICommand Close = new RoutedUICommand("Close", "Close", typeof(ChromeWindowCommands));
    }
}
