/*
 * Defines the exceptions raised when a C++ module fails to load.
 * ModuleLoadExceptionHandlerException carries a second, nested exception beside the usual inner
 * one, keeps it through serialization under the key "NestedException", and prints both in
 * ToString. This namespace declares its own Exception class, so every reference to the framework
 * type in this file is written as System.Exception.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
namespace ModuleSupport
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders: 0 is the runtime type, 1 the message, 2 the inner exception text and 3 the
        /// nested exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        private System.Exception nestedException;
        /// <summary>
        /// Reads back what GetObjectData stored, so both must use the same key and type.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
            GC.KeepAlive(this);
        }
        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }
        public System.Exception NestedException
        {
            get { return nestedException; }
            set { nestedException = value; }
        }
        /// <summary>
        /// A missing inner or nested exception, or a null message, prints as an empty string
        /// instead of failing.
        /// </summary>
        public override string ToString()
        {
            string exception;
            string text;

            if (InnerException != null)
            {
                text = InnerException.ToString();
            }
            else
            {
                text = string.Empty;
            }
            if (NestedException != null)
            {
                exception = NestedException.ToString();
            }
            else
            {
                exception = string.Empty;
            }

            var result = string.Format(formatString, new object[]
            {
                GetType(),
                Message ?? string.Empty,
                text,
				exception
            });
            // GC.KeepAlive keeps this object reachable until the formatting has finished.
            GC.KeepAlive(this);
            return result;
        }
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(System.Exception));
            GC.KeepAlive(this);
        }
    }
    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        public ModuleLoadException(string message) : base(message)
        {
        }
    }
    /// <summary>
    /// Shadows System.Exception inside ModuleSupport, which is why the other types here spell out
    /// System.Exception.
    /// </summary>
    [Serializable]
    internal class Exception : System.Exception
    {
		protected Exception(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        public Exception(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        public Exception(string message) : base(message)
        {
        }
    }
}
