/*
 * Defines an exception type for a canceled move, with the usual constructors including the
 * protected serialization one. It also defines a result holder whose three public fields report
 * success, cancellation and any exception.
 */
using System;
using System.Windows.Forms;

namespace OptoSwitchGUI
{
	[Serializable]
	internal class MovingCanceledException : Exception
	{
		public MovingCanceledException() { }
		public MovingCanceledException(string message) : base(message) { }
		public MovingCanceledException(string message, Exception innerException) : base(message, innerException) { }
		protected MovingCanceledException(
		  System.Runtime.Serialization.SerializationInfo info,
		  System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
	}

	public class MovingFormBackgroundWorkerResult
	{
		public bool Successful;
		public bool Canceled;
		public System.Exception Exception;
	}
}
