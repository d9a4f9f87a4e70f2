/*
 * Event handlers, wired from XAML, that adjust the containers of list items.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AutoWL.Helpers
{
    public static class ListBoxHelper
    {
        public static void StretchListBoxItem(object sender, RoutedEventArgs e)
        {
            var elem = sender as FrameworkElement;
            var listBoxItem = VisualTreeHelper.GetParent(elem) as ContentPresenter;
            listBoxItem.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
        }

        /// <summary>
        /// Shared by every list, and each call hands out the next value, e.g. 1000 then 1001, so
        /// the latest item sits above all earlier ones.
        /// </summary>
        static int s_bringToFrontZIndex = 1000;
        public static void BringItemToFront(object sender, RoutedEventArgs e)
        {
            // Climbs the visual tree from the sender to the nearest ItemsControl, whose container
            // for the sender is what gets raised.
            var depObj = (DependencyObject)sender;
            while (depObj != null && !(depObj is ItemsControl)) depObj = VisualTreeHelper.GetParent(depObj);
            if (depObj == null) throw new ArgumentOutOfRangeException("element");
            var element = (UIElement)((ItemsControl)depObj).ContainerFromElement((DependencyObject)sender);

            Panel.SetZIndex(element, s_bringToFrontZIndex++);
        }
    }
}
