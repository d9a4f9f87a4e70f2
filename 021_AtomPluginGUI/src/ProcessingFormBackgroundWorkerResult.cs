using System;
using System.Net.Http;

using AtomPluginGUI.Program;

namespace AtomPluginGUI
{
	/// <summary>
	/// Класс для передачи результата работы фоновой задачи и последующей обработки.
	/// </summary>
	public class ProcessingFormBackgroundWorkerResult
	{
		/// <summary>
		/// Способ отправки данных пользователем.
		/// </summary>
		public SendingMethod SendingMethod;

		/// <summary>
		/// Была ли фоновая операция завершена успешно.
		/// </summary>
		public bool Successful;

		/// <summary>
		/// Была ли фоновая операция отменена (пользователем или в коде).
		/// </summary>
		public bool Canceled;

		/// <summary>
		/// Инициализированное в ходе работы исключение.
		/// </summary>
		public Exception Exception;

		/// <summary>
		/// Полученный в ходе работы ответ сервера.
		/// </summary>
		public HttpResponseMessage HttpResponseMessage;

		/// <summary>
		/// Путь к результирующему пакету данных в случае отправки на диск (если успешно).
		/// </summary>
		public string OutputDiskPackFullPath = string.Empty;

		/// <summary>
		/// Конструктор с инициализацией обязательных свойств.
		/// </summary>
		public ProcessingFormBackgroundWorkerResult(SendingMethod sending_method)
		{
			SendingMethod = sending_method;
		}
	}
}
