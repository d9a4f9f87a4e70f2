/*
 * Defines an exception for protocol message errors that carries a one-character Type alongside the
 * message, and keeps that Type through serialization by writing and reading it under the key
 * "Type".
 */
using System;
using System.Runtime.Serialization;

namespace OptoSwitchGUI.Exceptions
{
    [Serializable()]
    public class MyException_Protocol_MessageError : System.Exception
    {
        public char Type;

        public MyException_Protocol_MessageError() : base () { }
        public MyException_Protocol_MessageError(char type, string message) : base(message) { Type = type; }
        public MyException_Protocol_MessageError(char type, string message, Exception innerException) : base(message, innerException) { Type = type; }
        /// <summary>
        /// Takes Type from the type argument rather than from the serialized data.
        /// </summary>
        protected MyException_Protocol_MessageError(char type, SerializationInfo info, StreamingContext context) : base(info, context) { Type = type; }
        /// <summary>
        /// Restores Type from the value GetObjectData stored, so a serialization round trip keeps
        /// it.
        /// </summary>
        protected MyException_Protocol_MessageError(SerializationInfo info, StreamingContext context) : base(info, context) { Type = info.GetChar("Type"); }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Type", Type);
        }
    }
}
