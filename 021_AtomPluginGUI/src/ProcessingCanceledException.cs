using System;
using System.Runtime.Serialization;

namespace AtomPluginGUI
{
	/// <summary>
	/// Класс исключения для сигнализации пользовательской или программной отмены.
	/// </summary>
	[Serializable]
	internal class ProcessingCanceledException : Exception
	{
		#region Service members
		
		/// <summary>
		/// Коструктор, аналогичный Exception
		/// </summary>
		public ProcessingCanceledException()
		{
		}

		/// <summary>
		/// Коструктор, аналогичный Exception
		/// </summary>
		public ProcessingCanceledException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Коструктор, аналогичный Exception
		/// </summary>
		public ProcessingCanceledException(string message, Exception innerException) :
			base(message, innerException)
		{
		}

		/// <summary>
		/// Конструктор, используется сериализацией и десериализацией
		/// </summary>
		protected ProcessingCanceledException(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
		}

		#endregion
	}
}
