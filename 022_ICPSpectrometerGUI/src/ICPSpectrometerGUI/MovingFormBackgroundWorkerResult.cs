using System;

namespace ICPSpectrometerGUI
{
	/// <summary>
	/// Объяект, фиксирующий результат, которыфй через <c>Result</c> в событие <c>RunWorkerCompleted</c>
	/// перебрасывается обработчику <see cref="MovingForm"/>. Используется как способ передачи результата.
	/// </summary>
	public class MovingFormBackgroundWorkerResult
	{
		/// <summary>
		/// Признак успешного завершения
		/// </summary>
		public bool Successful;

		/// <summary>
		/// Признак отмены теста (пользователем или ошибкой)
		/// </summary>
		public bool Canceled;

		/// <summary>
		/// Описание ошибки, если она произошла
		/// </summary>
		public Exception Exception;
	}
}
