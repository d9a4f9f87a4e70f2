/*
 * Lets XAML describe an event handler as a routed event, a type and the name of a static method on
 * that type. ProvideValue hands back the object itself, so the markup yields this description.
 * CreateHandler later turns the description into a delegate of the event's handler type.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Reflection;

namespace AutoWL.Helpers
{
    /// <summary>
    /// Helps avoid a boiler plate code.
    /// </summary>
    public class RoutedEventHandlerInfo : MarkupExtension
    {
        private string _methodName;

        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        private RoutedEvent _routedEvent;
        public RoutedEvent RoutedEvent
        {
            get { return _routedEvent; }
            set { _routedEvent = value; }
        }

        private Type _targetType;
        public Type TargetType
        {
            get { return _targetType; }
            set { _targetType = value; }
        }

        public override object ProvideValue(IServiceProvider sp)
        {
            return this;
        }

        /// <summary>
        /// Only static methods are searched, public or not. An instance method with that name is
        /// not found, so VerifyHandler throws. Delegate.CreateDelegate can still throw if the
        /// method's second parameter is a narrower subclass than the event's own argument type.
        /// </summary>
        public Delegate CreateHandler()
        {
            if (string.IsNullOrEmpty(MethodName))
            {
                throw new Exception("MethodName is missing");
            }
            if (RoutedEvent == null)
            {
                throw new Exception("RoutedEvent is null");
            }
            if (TargetType == null)
            {
                throw new Exception("TargetType is null");
            }

            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static;
            MethodInfo preferredHandlerInfo = TargetType.GetMethod(MethodName, flags);
            VerifyHandler(preferredHandlerInfo);

            return Delegate.CreateDelegate(RoutedEvent.HandlerType, preferredHandlerInfo);
        }

        /// <summary>
        /// A method is accepted only with exactly two parameters: the first typed object and the
        /// second RoutedEventArgs or a subclass. A null method counts as invalid.
        /// </summary>
        private void VerifyHandler(MethodInfo handlerInfo)
        {
            var isValid = handlerInfo != null;
            if (isValid)
            {
                var parameters = handlerInfo.GetParameters();

                isValid = parameters.Length == 2 &&
                    parameters[0].ParameterType == typeof(object) &&
                    typeof(RoutedEventArgs).IsAssignableFrom(parameters[1].ParameterType);
            }

            if (!isValid)
            {
                throw new InvalidOperationException("Event handling method is missing or has incorrect signature. MethodName: " + MethodName);
            }
        }
    }
}
