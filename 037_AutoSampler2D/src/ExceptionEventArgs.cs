/*
 * Event data that carries one exception, exposed read-only through the Exception property.
 */
using System;

namespace AutoSampler2D
{
    public class ExceptionEventArgs : EventArgs
    {
        private Exception _exception;
        public System.Exception Exception { get { return _exception; } }
        public ExceptionEventArgs(Exception exception) { _exception = exception; }
    }
}
