/*
 * The polling loop in MovingForm throws this on cancellation. DoWork catches it so that the result
 * is marked canceled instead of failed.
 */
using System;
using System.Runtime.Serialization;

namespace ICPSpectrometerGUI
{
	[Serializable]
	internal class MovingCanceledException : Exception
	{
		public MovingCanceledException()
		{
		}

		public MovingCanceledException(string message) : base(message)
		{
		}

		public MovingCanceledException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected MovingCanceledException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
