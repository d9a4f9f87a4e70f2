/*
 * Mirrors a FrameworkElement's DataContext as a typed Value of T and raises ValueChanged with the
 * old and new values whenever Value changes. Attaching subscribes to the element's
 * DataContextChanged and copies the current context at once, and later changes flow through the
 * same update path. A null context resets Value to default(T). A context of another type either
 * throws or is ignored, keeping the previous Value, depending on ThrowError.
 */
using System;
using System.Windows;

namespace AutoWL.Helpers
{
    public class DataContextRestriction<T>
    {
        #region Окружение

        private DependencyPropertyChangedEventHandler _valueChanged = null;
        public event DependencyPropertyChangedEventHandler ValueChanged
        {
            add
            {
                var prev = _valueChanged;
                var curr = prev;
                // Lock-free add: combine with the snapshot and publish only if the field still
                // holds it; otherwise another thread changed it, so retry with the fresher value.
                do
                {
                    prev = curr;
                    DependencyPropertyChangedEventHandler next = (DependencyPropertyChangedEventHandler)Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref _valueChanged, next, prev);
                }
                while (prev != curr);
            }
            remove
            {
                var prev = _valueChanged;
                var curr = prev;
                // Same retry loop as add, using Delegate.Remove.
                do
                {
                    prev = curr;
                    DependencyPropertyChangedEventHandler next = (DependencyPropertyChangedEventHandler)Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref _valueChanged, next, prev);
                }
                while (prev != curr);
            }
        }

        protected virtual void OnValueChanged(DependencyPropertyChangedEventArgs e)
        {
            // Copying to a local keeps a concurrent remove between the null check and the call
            // from leaving a null delegate.
            var d = _valueChanged;
            if (d != null) d(this, e);
        }

        #endregion

        public bool IsAttached
        {
            get
            {
                return _element != null;
            }
        }

        public bool ThrowError { get; private set; }

        private FrameworkElement _element;
        public FrameworkElement Element
        {
            get { return _element; }
        }

        private T _value;
        public T Value
        {
            get { return _value; }
            set
            {
                // Equal values raise nothing, so re-setting the same context is silent. The args
                // name DataContextProperty as the source even when Value is set directly.
                if (!object.Equals(_value, value))
                {
                    var args = new DependencyPropertyChangedEventArgs(
                            FrameworkElement.DataContextProperty, _value, value);
                    _value = value;
                    OnValueChanged(args);
                }
            }
        }

        /// <summary>
        /// Leaves the instance unattached, with ThrowError false, until AttachTo is called.
        /// </summary>
        public DataContextRestriction()
        {

        }

        public DataContextRestriction(FrameworkElement element)
            : this(element, false)
        {

        }

        public DataContextRestriction(FrameworkElement element, bool throwError)
        {
            this.ThrowError = throwError;
            // Runs before any caller can subscribe, so the initial Value copied here raises
            // ValueChanged with no listeners.
            AttachTo(element);
        }

        public void AttachTo(FrameworkElement element)
        {
            InternalAttachTo(element, true);
        }

        public void Detach(FrameworkElement element)
        {
            InternalDetach(true);
        }

        private void InternalAttachTo(FrameworkElement element, bool throwError)
        {
            if (element == null) throw new ArgumentNullException("element");
            if (IsAttached)
            {
                if (throwError) throw new InvalidOperationException("Is attached already.");
            }
            _element = element;
            _element.DataContextChanged += element_DataContextChanged;
            InternalUpdateDataContext(element.DataContext);
        }

        private void InternalDetach(bool throwError)
        {
            if (!IsAttached)
            {
                if (throwError) throw new InvalidOperationException("Is not attached.");
            }
            _element.DataContextChanged -= element_DataContextChanged;
            _element = null;
            // Resetting to default(T) after unsubscribing raises ValueChanged once with the last
            // value as OldValue, unless Value already was default.
            InternalClearValue();
        }

        private void InternalUpdateDataContext()
        {
            var element = _element;
            if (element == null)
            {
                InternalClearValue();
                return;
            }
            InternalUpdateDataContext(element.DataContext);
        }

        private void InternalUpdateDataContext(object valueObject)
        {
            if (valueObject == null)
            {
                InternalClearValue();
                return;
            }
            // A mismatch with ThrowError false falls through untouched, e.g. with T = string,
            // going from "a" to a boxed 5 keeps Value "a".
            if (valueObject is T)
            {
                Value = (T)valueObject;
            }
            else if (ThrowError)
            {
                throw new InvalidCastException();
            }
        }

        private void InternalClearValue()
        {
            Value = default(T);
        }

        void element_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Uses e.NewValue rather than re-reading the element's DataContext.
            InternalUpdateDataContext(e.NewValue);
        }
    }
}
