namespace AtomPluginGUI
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.IO;
	using System.Windows.Forms;

	public partial class ProcessingForm : Form
	{
		#region Собственные члены класса

		private volatile bool Working;

		private Program.SendingMethod sendingMethod;

		private nint wndHandle = new IntPtr(0);

		private int lastUploadPercentage = -1;

		public string outputDiskPackFullPath = string.Empty;
		public string? sendToDiskLocation;
		public string? serverUrl;

		public string? xmlSystemInfo;

		public string? spdFile;

		public Program.DataStorage dataStorage;

		public Program.PackState packState;

		public ProcessingForm(Program.SendingMethod method, Program.PackState pack_state, Program.DataStorage data_storage, string xml_system_info, string spd_file, string location, string server_url)
		{
			this.sendingMethod = method;
			this.dataStorage = data_storage;
			this.packState = pack_state.Clone();
			this.xmlSystemInfo = xml_system_info;
			this.spdFile = spd_file;
			this.sendToDiskLocation = location;
			this.serverUrl = server_url;

			this.InitializeComponent();
		}

		#endregion
		#region Формирование и отправка пакета данных
		private void ProcessingForm_Load(object sender, EventArgs e)
		{
			if (!backgroundWorkerProcessing.IsBusy)
			{
				outputDiskPackFullPath = string.Empty;
				wndHandle = Handle;

				backgroundWorkerProcessing.RunWorkerAsync();
			}
		}

		private void ProcessingForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (Working)
			{
				e.Cancel = true;
			}
		}

		private void backgroundWorkerProcessing_DoWork(object sender, DoWorkEventArgs e)
		{
			ProcessingFormBackgroundWorkerResult result = new ProcessingFormBackgroundWorkerResult(this.sendingMethod);
			try
			{
				e.Cancel = false;
				Working = true;

				// Запускаем критический процесс в отдельном потоке
				var worker = sender as BackgroundWorker;
				try
				{
					// Выполняем тяжёлую работу
					backgroundWorkerProcessing_RealWork(worker, result);

					result.Successful = true;
				}
				catch (ProcessingCanceledException)
				{
					e.Cancel = true;

					result.Canceled = true;
					result.Successful = false;
				}
				catch (Exception)
				{
					// Передаём остальные исключения дальше (т.е. уже аварийную ошибку)
					throw;
				}
			}
			catch (Exception convCritErr)
			{
				// Генерируем ошибку
				result.Successful = false;
				result.Exception = convCritErr;
			}

			if (e.Cancel)
			{
				result.Canceled = true;
			}

			e.Result = result;
		}

		/// <summary>
		/// Выполняем тяжёлую работу
		/// </summary>
		/// <param name="worker"></param>
		/// <param name="result"></param>
		private void backgroundWorkerProcessing_RealWork(BackgroundWorker? worker, ProcessingFormBackgroundWorkerResult result)
		{
			Program.AtomReportBackend.ThrowOnCancellationPending(worker);

			// Собираем пакет данных: готовим сведения о пакете, перечень файлов в пакете с
			// указанием фактического размера файлов и контрольными суммами, 
			// поток пакета.
			worker.ReportProgress(-1, "Создание пакета данных");
			ResetDoneState(packState, dataStorage);
			// Принимаем команду: первым шагом мы должны собрать пакет
			Program.AtomReportBackend.CreateNewPack(worker, packState, dataStorage, xmlSystemInfo, spdFile);

			Program.AtomReportBackend.ThrowOnCancellationPending(worker);
			// Выясняем способ доставки и оповещаем пользователя:
			if (sendingMethod == Program.SendingMethod.ToServer) // Или на сервер по HTTP
			{
				lastUploadPercentage = -1;

				worker.ReportProgress(-1, "Отправка на сервер");

				try
				{
					// Открываем все файлы в хранилище в режиме чтения
					Program.AtomReportBackend.DataStorageFileReadOpenAll(dataStorage);
					// Отправляем пакет на сервер
					Program.AtomReportBackend.SendToServer(worker, packState, dataStorage, serverUrl, UpdateUploadProgressCallback);
				}
				finally
				{
					Program.AtomReportBackend.DataStorageFileReadCloseAll(dataStorage);
				}
			}
			else if (sendingMethod == Program.SendingMethod.ToDisk) // Или на диск
			{
				worker.ReportProgress(-1, "Копирование в указанную директорию");
				Program.AtomReportBackend.SendToDisk(worker, packState, dataStorage, this.sendToDiskLocation, out var outputPackFullPath);
				result.OutputDiskPackFullPath = outputPackFullPath;
			}
			else if (sendingMethod == Program.SendingMethod.ViaEmail) // Или по почте
			{
				worker.ReportProgress(-1, "Открытие в почтовом клиенте");
				SendViaEmailRunInSTAFormThread(wndHandle, worker, packState, dataStorage);
			}

			Program.AtomReportBackend.ThrowOnCancellationPending(worker);

			worker.ReportProgress(100, "Успешно исполненно");
		}

		/// <summary>
		/// transmits via email (SendViaEmail) with STA thread mandatory for COM-objects used for it.
		/// </summary>
		public void SendViaEmailRunInSTAFormThread(nint hwnd, BackgroundWorker? worker, Program.PackState pack_state, Program.DataStorage data_storage)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)(() => Program.AtomReportBackend.SendViaEmail(hwnd, worker, pack_state, data_storage)));
			}
			else
			{
				Program.AtomReportBackend.SendViaEmail(hwnd, worker, pack_state, data_storage);
			}
		}

		public void ResetDoneState(Program.PackState pack_state, Program.DataStorage data_storage)
		{
			pack_state.WasMade = false;
			foreach (var d in data_storage.AllData)
			{
				d.Done = false;
			}
		}

		private void backgroundWorkerProcessing_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{	// Отображение хода выполнения фоновой работы
			GUI_ShowProgress(e.ProgressPercentage, e.UserState as string);
		}

		private void GUI_ShowProgress(int percentage, string text)
		{
			if (!Working)
				return;
			// Двигаем полоску прогресса:
			if (percentage < 0)
			{   // отрицательное значение - это "служебное" и означет показ "бегущей полосы",
				// т.е. не показываем реальный % выполнения
				progressBarMain.Style = ProgressBarStyle.Marquee;
				progressBarMain.Value = progressBarMain.Minimum;
			}
			else
			{
				// Пределы для значения полоски прогресса (процентное выполнение)
				int progressBarValue = Math.Min(Math.Max(percentage, progressBarMain.Minimum), progressBarMain.Maximum);
				progressBarMain.Value = progressBarValue;
				progressBarMain.Style = ProgressBarStyle.Continuous;
			}

			// Показываем текст прогресса:
			if (text != null)
			{
				labelProgressMessage.Text = text;
			}
		}

		private void backgroundWorkerProcessing_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{	// Фоновая работа закончена
			Working = false;
			ProcessingFormBackgroundWorkerResult result;
			if (e.Cancelled)
			{
				result = new ProcessingFormBackgroundWorkerResult(this.sendingMethod);
				result.Canceled = true;
				result.Successful = false;
			}
			else
			{
				result = e.Result as ProcessingFormBackgroundWorkerResult;
			}
			GUI_ShowResult(result);
		}

		private void GUI_ShowResult(ProcessingFormBackgroundWorkerResult result)
		{	// Отображение результата обработки
			progressBarMain.Visible = false;
			buttonStop.Visible = false;
			labelProgressMessage.Visible = false;

			if (result.Canceled)
			{   // Процесс был прерван по требованию
				tableResultCancelled.Visible = true;
				buttonOKNormal.Visible = true;
				buttonOKNormal.Focus();
			}
			else if (result.Successful)
			{	// Успешно выполнено
				buttonOK.Visible = true;
				buttonOK.Focus();

				if (result.SendingMethod == Program.SendingMethod.ToDisk)
				{
					outputDiskPackFullPath = result.OutputDiskPackFullPath;
					textBoxSendToDiskLocation.Text = outputDiskPackFullPath;
					tableResultToDiskSuccess.Visible = true;
				}
				else if (result.SendingMethod == Program.SendingMethod.ToServer)
				{
					tableResultToServerSuccess.Visible = true;
				}
				else if (result.SendingMethod == Program.SendingMethod.ViaEmail)
				{
					tableResultViaEMailSuccess.Visible = true;
				}
			}
			else
			{	// Работа не была успешной
				textBoxResultErrorMessage.Text = result.Exception?.Message ?? "Причина не определена";
				tableResultError.Visible = true;
				buttonOKNormal.Visible = true;
				buttonOKNormal.Focus();
			}
		}

		private void buttonStop_Click(object sender, EventArgs e)
		{	// Кнопка Остановить
			buttonStop.Enabled = false; // дабы некоторые особенные пользователи не мучили
			backgroundWorkerProcessing.CancelAsync();
		}

		private void buttonSendToDiskBrowseLocation_Click(object sender, EventArgs e)
		{	// Кнопка Обзор
			if (string.IsNullOrEmpty(outputDiskPackFullPath) ||
				!Directory.Exists(outputDiskPackFullPath))
			{	// Ошибка, которую не должно быть
				MessageBox.Show("Не удалось открыть директорию с пакетом",
					Stuff.SoftVersion.Instance.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = outputDiskPackFullPath + Path.DirectorySeparatorChar;
			psi.UseShellExecute = true;
			psi.Verb = "open";
			using (var process = Process.Start(psi))
			{
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void buttonOKNormal_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private static int GetPercentage(long sent, long total)
			=> (int)Math.Round(((decimal)sent / total) * 100, MidpointRounding.AwayFromZero);

		/// <summary>
		/// Работает в другом потоке и вызывает функцию в потоке UI
		/// </summary>
		/// <param name="sent"></param>
		/// <param name="total"></param>
		private void UpdateUploadProgressCallback(long sent, long total)
		{
			if (!Working)
				return;

			int percentage = GetPercentage(sent, total);
			if (percentage == lastUploadPercentage)
				return;

			lastUploadPercentage = percentage;

			if (this.InvokeRequired)
			{
				this.BeginInvoke((MethodInvoker)(() => this.UpdateUploadProgress(sent, total)));
			}
			else
			{
				// This must be in UI thread or will cause an exception
				this.UpdateUploadProgress(sent, total);
			}
		}

		private void UpdateUploadProgress(long sent, long total)
		{
			int percentage = GetPercentage(sent, total);

			GUI_ShowProgress(percentage, null);
		}

		#endregion
	}
}
