/*
 * Extends the module-load exception to carry a second, nested exception alongside the primary
 * inner one. The nested exception is written to and read back from serialization data under the
 * key "NestedException". ToString formats the type, message, primary exception and nested
 * exception into one delimited text block.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace CrtImplementationDetails
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        // Fields
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        private Exception nestedException;

        // Methods
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Type type = typeof(Exception);
            string str = "NestedException";
            // Uses the same key and type as GetObjectData, so deserialization finds the stored
            // nested exception.
            this.NestedException = (Exception)info.GetValue(str, type);
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is stored first so the standard exception fields round-trip, and the
            // nested exception is added under its own key.
            base.GetObjectData(info, context);
            Exception nestedException = this.NestedException;
            Type type = typeof(Exception);
            string str = "NestedException";
            info.AddValue(str, nestedException, type);
        }

        public override string ToString()
        {
            Type type = base.GetType();
            string message = this.Message;
            Exception innerException = base.InnerException;
            // A missing inner or nested exception becomes an empty string, so its section prints
            // empty instead of failing.
            string str = (innerException != null) ? innerException.ToString() : string.Empty;
            Exception exception2 = this.NestedException;
            string str2 = (exception2 != null) ? exception2.ToString() : string.Empty;
            object[] args = new object[] { type, (message != null) ? message : string.Empty, (str != null) ? str : string.Empty, (str2 != null) ? str2 : string.Empty };
            // {0} is the runtime type, {1} the message, {2} the primary (inner) exception and {3}
            // the nested exception.
            return string.Format(formatString, args);
        }

        // Properties
        public Exception NestedException
        {
            get
            {
                return this.nestedException;
            }
            set
            {
                this.nestedException = value;
            }
        }
    }
}
