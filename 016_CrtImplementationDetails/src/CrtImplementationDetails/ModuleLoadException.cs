/*
 * Exception raised when a module fails to load. It keeps a fixed notice for a nested failure, and
 * its constructors pass the message, inner exception or serialized state straight to the base
 * Exception.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace CrtImplementationDetails
{
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        // Fields
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        // Methods
        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
