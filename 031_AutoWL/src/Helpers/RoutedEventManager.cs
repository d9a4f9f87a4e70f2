/*
 * Lets XAML attach a RoutedEventHandlerInfo to a UIElement through the HandlerInfo attached
 * property, and keeps the element's real routed-event subscription in step with it. On every
 * change the callback first takes the old info's handler off the element, then adds a handler
 * built from the new info. Replacing the value therefore swaps handlers, and clearing it to null
 * only removes.
 */
using System.Windows;

namespace AutoWL.Helpers
{
    /// <summary>
    /// This is an attached property manager that supports binding the Routed Event Handlers with ICommand implementations.
    /// </summary>
    public static class RoutedEventManager
    {
        public static readonly DependencyProperty HandlerInfoProperty =
            DependencyProperty.RegisterAttached("HandlerInfo", typeof(RoutedEventHandlerInfo), typeof(RoutedEventManager),
                new UIPropertyMetadata(null, OnHandlerInfoChanged));

        public static RoutedEventHandlerInfo GetHandlerInfo(DependencyObject obj)
        {
            return (RoutedEventHandlerInfo)obj.GetValue(HandlerInfoProperty);
        }

        public static void SetHandlerInfo(DependencyObject obj, RoutedEventHandlerInfo value)
        {
            obj.SetValue(HandlerInfoProperty, value);
        }

        private static void OnHandlerInfoChanged(DependencyObject depObj,
            DependencyPropertyChangedEventArgs e)
        {
            // Only UIElement offers AddHandler and RemoveHandler, so any other object with this
            // property set fails at once.
            var uiElement = depObj as UIElement;
            if (uiElement == null)
            {
                throw new System.InvalidOperationException("RoutedEventManager only works with UIElements.");
            }
            // remove the old handler
            var oldHandlerInfo = e.OldValue as RoutedEventHandlerInfo;
            ProcessHandlerInfoChanged(uiElement, oldHandlerInfo, false);
            // add the new handler
            var newHandlerInfo = e.NewValue as RoutedEventHandlerInfo;
            ProcessHandlerInfoChanged(uiElement, newHandlerInfo, true);
        }

        private static void ProcessHandlerInfoChanged(UIElement uiElement,
            RoutedEventHandlerInfo handlerInfo, bool addHandler)
        {
            // A null on either side means a first set or a clear, so there is nothing to add or
            // remove for that side.
            if (handlerInfo == null) return;

            var routedEvent = handlerInfo.RoutedEvent;
            var handler = handlerInfo.CreateHandler();
            if (addHandler)
            {
                uiElement.AddHandler(routedEvent, handler);
            }
            else
            {
                uiElement.RemoveHandler(routedEvent, handler);
            }
        }
    }
}
