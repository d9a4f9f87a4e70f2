/*
 * Event handler that gives each sender a higher Panel.ZIndex than the previous one, so the latest
 * sits on top.
 */
using System.Windows.Controls;

namespace AutoWL.Helpers
{
    public static class ElementHelper
    {
        private static int s_bringToFrontZIndex = 1000;

        public static void BringToFront(object sender, System.Windows.RoutedEventArgs e)
        {
            Panel.SetZIndex((System.Windows.UIElement)sender, s_bringToFrontZIndex++);
        }
    }
}
