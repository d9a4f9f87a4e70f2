/*
 * Shows the live state of a microwave plasma device and forwards the operator's commands to it. An
 * owner pushes status snapshots in through OnStatusUpdate, which keeps a copy and then redraws
 * five areas in turn: the status sentence, the error log, the gas flows and temperatures, the
 * generator power and the blow progress bar. OnSettingsChanged only stores values, and those
 * values are read later by the pump button and by the power indicator. The plasma start and stop
 * buttons do not reach the device themselves; they call delegates the owner assigns. The blow and
 * pump buttons call MicrowaveDevice directly and turn any exception into a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AuxiliaryStuffNet;
using HardwareDevice_Microwave;

namespace MicrowaveSpectrometerGUI
{
	public class FormPlasmaControl : Form
	{
		public delegate void OnPlasmaStartDelegate();
		public delegate void OnPlasmaStopDelegate();

		/// <summary>
		/// Assigned by the owner of the form. While a delegate is null, its button does nothing.
		/// </summary>
		public FormPlasmaControl.OnPlasmaStartDelegate onPlasmaStartDelegate;
		public FormPlasmaControl.OnPlasmaStopDelegate onPlasmaStopDelegate;

		/// <summary>
		/// Copy of the last snapshot. It is null until the first OnStatusUpdate, and every
		/// GUI_Update method treats null as "device unavailable".
		/// </summary>
		private MicrowaveStatus deviceCurrentStatus;

		private MicrowaveDevice microwaveDevice;

		/// <summary>
		/// Kept in the order errors arrive. This class only ever adds to it; each update with
		/// errors rewrites the whole text box from it.
		/// </summary>
		private List<string> errorLog = new List<string>();

		/// <summary>
		/// Read only when a snapshot has no power section. It then decides between "Нет" and "-".
		/// </summary>
		private bool UseVezuvii;

		private bool showMoreInfo;

		/// <summary>
		/// These defaults stay in effect until OnSettingsChanged is called. pumpSpeed is what the
		/// "Анализ" pump button sends.
		/// </summary>
		private decimal pumpSpeed = 6m;
		private decimal washingTime = 10m;

		private IContainer components;
		private TableLayoutPanel tableMain;
		private TextBox textBoxLog;
		private Label label103;
		private Label label104;
		private Label labelStatusFlowPlasma;
		private Label labelVezuviiPower;
		private Label labelStatusPlasma;
		private TableLayoutPanel tablePumpSpeed;
		private Button buttonPumpSpeed_Fast;
		private Button buttonPumpSpeed_Normal;
		private Button buttonPumpSpeed_Stop;
		private TableLayoutPanel tablePlasmaBlowAndMoreInfo;
		private Button buttonPlasmaBlow;
		private ProgressBar progressBarBlow;
		private Timer timerPumpSpeedBackToNormal;
		private TableLayoutPanel tableIndicators;
		private TableLayoutPanel tablePlasmaButtons;
		private Button buttonPlasmaStart;
		private Button buttonPlasmaStop;
		private TableLayoutPanel tableLayoutPanel2;
		private TableLayoutPanel tableLayoutPanel4;
		private Label label105;
		private TableLayoutPanel tableLayoutPanel3;
		private Label labelStatusFlowAuxiliary;
		private Panel panelMoreButtonAndBlowProgress;
		private Panel panelBlowProgress;
		private Label labelPhotoDiode;
		private GroupBox groupBoxPumpSpeed;
		private TableLayoutPanel tableLayoutPanel5;
		private Label label4;
		private Label label5;
		private Label labelStatusFlowNebulizer;
		private Label labelVezuviiPowerUnits;
		private Label label3;
		private Label label2;
		private TableLayoutPanel tableMoreInfo;
		private Label labelAdcThermoWaveguide;
		private Label labelAdcThermoResonator;
		private Label labelAdcThermoMagnetron;
		private LinkLabel linkLabelShowMoreInfo;
		private Label label6;
		private Label label1;
		private Label label7;
		private Label label8;

		/// <summary>
		/// microwave_device may be null; the blow and pump handlers then return without doing
		/// anything. GUI_UpdateMoreInfoState must come after InitializeComponent because it sets
		/// control properties. Since showMoreInfo starts false, the extra sensor table starts
		/// hidden.
		/// </summary>
		public FormPlasmaControl(MicrowaveDevice microwave_device)
		{
			this.microwaveDevice = microwave_device;

			this.InitializeComponent();

			this.GUI_UpdateMoreInfoState();
		}

		/// <summary>
		/// Stores status.Clone() rather than the caller's object, then refreshes every display
		/// area. It sets control properties directly, so it has to be called on the form's UI
		/// thread.
		/// </summary>
		public void OnStatusUpdate(MicrowaveStatus status)
		{
			this.deviceCurrentStatus = status.Clone();

			this.GUI_UpdateStatus();
		}

		/// <summary>
		/// Only stores the values. Nothing on screen changes until the next status update reads
		/// them.
		/// </summary>
		public void OnSettingsChanged(bool use_vezuvii, decimal pump_speed, decimal washing_time)
		{
			UseVezuvii = use_vezuvii;
			pumpSpeed = pump_speed;
			washingTime = washing_time;
		}

		/// <summary>
		/// Each step reads deviceCurrentStatus on its own and handles a null section itself, so the
		/// order of the steps does not change what is shown.
		/// </summary>
		private void GUI_UpdateStatus()
		{
			this.GUI_UpdateDeviceStatusMessage();
			this.GUI_UpdateParseErrorsForLog();
			this.GUI_UpdateSensorsData();
			this.GUI_UpdateVezuviiData();
			this.GUI_UpdateBlowProgress();
		}
		/// <summary>
		/// Builds one sentence for the plasma state, then appends flags. For example, plasma On
		/// with IsBlowing true, BlowingSecondsLeft 12.34 and IsBusy true gives "Плазма горит." then
		/// a new line "Идёт продувка (осталось 12.3 секунд).  Устройство занято.". Any other
		/// PlasmaStatus value adds no state sentence.
		/// </summary>
		private void GUI_UpdateDeviceStatusMessage()
		{
			MicrowaveDeviceStatus device_status = this.deviceCurrentStatus?.Device;
			string text = string.Empty;
			if (device_status == null)
			{
				text += "Прибор недоступен. Состояние неизвестно.";
			}
			else
			{
				if (device_status.PlasmaStatus == PlasmaStatus.Off)
				{
					text += "Плазма выключена.";
				}
				else if (device_status.PlasmaStatus == PlasmaStatus.On)
				{
					text += "Плазма горит.";
				}
				else if (device_status.PlasmaStatus == PlasmaStatus.Burning)
				{
					text += "Плазма поджигается.";
				}
				else if (device_status.PlasmaStatus == PlasmaStatus.Unknown)
				{
					text += "Состояние плазмы неизвестно.";
				}

				if (device_status.IsBlowing)
				{
					text += $"\nИдёт продувка (осталось {device_status.BlowingSecondsLeft:0.0} секунд). ";
				}
				if (device_status.IsBusy)
				{
					text += " Устройство занято.";
				}
				if (device_status.IsProgramInProcess)
				{
					text += " Исполняется программа.";
				}
			}
			this.labelStatusPlasma.Text = text;
		}

		/// <summary>
		/// Does nothing when there is no device section or the error list is empty, so old entries
		/// stay on screen. All errors in one update share a single timestamp.
		/// </summary>
		private void GUI_UpdateParseErrorsForLog()
		{
			MicrowaveDeviceStatus device_status = this.deviceCurrentStatus?.Device;
			if (device_status == null)
			{
				return;
			}

			if (device_status.Errors.Count > 0)
			{
				string datetime_str = System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss");

				foreach (MicrowaveError microwave_error in device_status.Errors)
				{
					this.errorLog.Add($"{datetime_str}. Ошибка #{microwave_error.Code}-{microwave_error.Reason}: {MakeErrorString(microwave_error)}");
				}

				// Reverses a copy, so errorLog stays in arrival order while the text box shows the
				// newest line first.
				List<string> last_error_log_lines = new List<string>(this.errorLog);
				last_error_log_lines.Reverse();
				this.textBoxLog.Lines = last_error_log_lines.ToArray();
			}
		}

		/// <summary>
		/// The converter reports special cases with sentinel values: MaxValue shows "&gt;125",
		/// MinValue shows "—", and any zero result shows "&lt; 0". Every other value is shown with
		/// one decimal place.
		/// </summary>
		private string ConvertAdcTemperatureToString(uint adc_t)
		{
			decimal temperature = PlasmaSettingsConverter.ConvertAdcToTemperature(adc_t);

			if (temperature == decimal.MaxValue)
			{
				return ">125";
			}
			if (temperature == decimal.Zero)
			{
				return "< 0";
			}
			if (temperature == decimal.MinValue)
			{
				return "—";
			}
			return $"{temperature:0.0}";
		}

		/// <summary>
		/// When the snapshot has no sensor section, every reading shows "-". Otherwise the plasma
		/// flow gets one decimal place and the other two flows get two.
		/// </summary>
		private void GUI_UpdateSensorsData()
		{
			MicrowaveSensorStatus sensor_status = this.deviceCurrentStatus?.Sensors;
			if (sensor_status != null)
			{
				this.labelStatusFlowPlasma.Text = sensor_status.FlowPlasma.ToString("0.0");
				this.labelStatusFlowAuxiliary.Text = sensor_status.FlowAuxiliary.ToString("0.00");
				this.labelStatusFlowNebulizer.Text = sensor_status.FlowNebulizer.ToString("0.00");

				this.labelAdcThermoMagnetron.Text = ConvertAdcTemperatureToString(sensor_status.AdcThermoMagnetron);
				this.labelAdcThermoResonator.Text = ConvertAdcTemperatureToString(sensor_status.AdcThermoResonator);
				this.labelAdcThermoWaveguide.Text = ConvertAdcTemperatureToString(sensor_status.AdcThermoWaveguide);

				this.labelPhotoDiode.Text = sensor_status.PhotoDiode.ToString();
			}
			else
			{
				this.labelStatusFlowPlasma.Text = "-";
				this.labelStatusFlowAuxiliary.Text = "-";
				this.labelStatusFlowNebulizer.Text = "-";

				this.labelAdcThermoMagnetron.Text = "-";
				this.labelAdcThermoResonator.Text = "-";
				this.labelAdcThermoWaveguide.Text = "-";

				this.labelPhotoDiode.Text = "-";
			}
		}
		/// <summary>
		/// Power is shown in steps of 50. Anything below 50 becomes 0. Otherwise power/50 is
		/// rounded with decimal Math.Round, which sends ties to the even number: 74 gives 1.48,
		/// then 1, then 50; 125 gives 2.5, then 2, then 100; 175 gives 3.5, then 4, then 200.
		/// </summary>
		private void GUI_UpdateVezuviiData()
		{
			MicrowaveVezuviiStatus microwave_vezuvii_status = this.deviceCurrentStatus?.Vezuvii;

			if (microwave_vezuvii_status != null)
			{
				decimal power = microwave_vezuvii_status.Power;

				int kStep = 50;
				int kPower = 50;

				if (power < kStep)
				{
					power = 0;
				}
				power = Math.Round(power / kPower) * kPower;

				this.labelVezuviiPower.Text = $"{power:0}";

				this.labelVezuviiPowerUnits.Visible = true;
			}
			else
			{
				// With no power section, the unit label is hidden and the text depends on the
				// UseVezuvii setting.
				if (UseVezuvii)
				{
					this.labelVezuviiPower.Text = "Нет";

					this.labelVezuviiPowerUnits.Visible = false;
				}
				else
				{
					this.labelVezuviiPower.Text = "-";

					this.labelVezuviiPowerUnits.Visible = false;
				}
			}
		}

		/// <summary>
		/// Turns an error into Russian text, using the code first and then the reason. Codes 1 to 4
		/// and 6 to 8 have a fallback line for any reason not listed. Code 0 returns an empty
		/// string, so its log line ends just after the colon. Any unlisted code is shown together
		/// with its number. A null argument throws.
		/// </summary>
		private string MakeErrorString(MicrowaveError error)
		{
			if (error == null)
			{
				throw new System.ArgumentNullException(nameof(error));
			}

			string text = string.Empty;

			switch (error.Code)
			{
				case 0: return string.Empty;

				case 1:
					if (error.Reason == MicrowaveErrorReason.Temperature_Megnetron) text = "Перегрев магнетрона";
					else if (error.Reason == MicrowaveErrorReason.Temperature_Resonator) text = "Перегрев СВЧ резонатора";
					else if (error.Reason == MicrowaveErrorReason.Temperature_ConePreoptics) text = "Перегрев защитного окна";
					else if (error.Reason == MicrowaveErrorReason.Temperature_Water) text = "Перегрев охлаждающей жидкости";
					else text = "Перегрев (запасной канал)";
					break;

				case 2:
					if (error.Reason == MicrowaveErrorReason.Input_LowPressureN) text = "Давление азота < 4 атм.";
					else if (error.Reason == MicrowaveErrorReason.Input_LowPressureAr) text = "Давление аргона < 4 атм.";
					else if (error.Reason == MicrowaveErrorReason.Input_LowPressureAir) text = "Давление воздуха < 4 атм.";
					else if (error.Reason == MicrowaveErrorReason.Input_PreopticsProtectedWindowIsOpen) text = "Открыто защитное окно пре-оптики";
					else if (error.Reason == MicrowaveErrorReason.Input_LimitSwitch1) text = "Не установлена горелка в держатель";
					else if (error.Reason == MicrowaveErrorReason.Input_DoorIsOpen) text = "Открыта дверца СВЧ штатива";
					else if (error.Reason == MicrowaveErrorReason.Input_NoDraft) text = "Нет вытяжки. Проверьте вытяжку и попробуйте снова включить плазму";
					else text = "Вход (неизвестная причина)";
					break;

				case 3:
					if (error.Reason == MicrowaveErrorReason.NoPlasma_Photodiode) text = "Нет плазмы или низкий уровень освещенности фотодетектора";
					else if (error.Reason == MicrowaveErrorReason.NoPlasma_BurningTimeout) text = "Не удается поджечь плазму. Время цикла «Поджиг» истекло";
					else text = "Нет плазмы (неизвестная причина)";
					break;

				case 4:
					if (error.Reason == MicrowaveErrorReason.GasFlow_Plasma) text = "Поток газа «Плазма» меньше критического";
					else if (error.Reason == MicrowaveErrorReason.GasFlow_Nebulizer) text = "Поток газа «Распылителя» меньше критического";
					else if (error.Reason == MicrowaveErrorReason.GasFlow_Auxiliary) text = "Поток газа «Промежуточный» меньше критического";
					else text = "Поток газа «Запасной» меньше критического";
					break;

				case 5: text = "Нажата кнопка СТОП"; break;

				case 6:
					if (error.Reason == MicrowaveErrorReason.BurningError_PlasmaIsOff) text = "Ошибка при поджиге (плазма не выключена)";
					else if (error.Reason == MicrowaveErrorReason.BurningError_ParamsNotLoaded) text = "Ошибка при поджиге (параметры метода не загружены)";
					else if (error.Reason == MicrowaveErrorReason.BurningError_OngoingBlow) text = "Ошибка при поджиге (идёт продувка каналов)";
					else text = "Ошибка при поджиге (неизвестная причина)";
					break;

				case 7:
					if (error.Reason == MicrowaveErrorReason.ProgramExecutionError_ProgramNotLoaded) text = "Ошибка выполнения программы (программа метода не загружена)";
					else if (error.Reason == MicrowaveErrorReason.ProgramExecutionError_AlreadyBusy) text = "Ошибка выполнения программы (уже выполняется программа)";
					else if (error.Reason == MicrowaveErrorReason.ProgramExecutionError_NoSteps) text = "Ошибка выполнения программы (нет ступеней в программе)";
					else text = "Ошибка выполнения программы (неизвестная причина)";
					break;

				case 8:
					if (error.Reason == MicrowaveErrorReason.ProgramLoadError_InvalidIndex) text = "Ошибка загрузки программы (неверный индекс интерфейса)";
					else text = "Ошибка загрузки программы (неизвестная причина)";
					break;

				default: text = $"Неизвестная ошибка (код: {error.Code})"; break;
			}

			return text;
		}

		/// <summary>
		/// Shows the elapsed share of the blow on the bar's range. For example, if
		/// BlowTimeMilliseconds is 30000 and 12 s are left, the value is (30 − 12) / 30 × 1000 + 0
		/// = 600 on the 0–1000 bar. The result is clamped because a reported time left above the
		/// total, or below zero, would fall outside the bar's range.
		/// </summary>
		private void GUI_UpdateBlowProgress()
		{
			MicrowaveDeviceStatus device_status = this.deviceCurrentStatus?.Device;

			bool isBlowing = device_status != null && device_status.IsBlowing;
			if (isBlowing)
			{
				decimal total_secs = (decimal)MicrowaveDevice.BlowTimeMilliseconds / 1000m;
				decimal left_secs = device_status.BlowingSecondsLeft;
				int value = (int)Math.Round((total_secs - left_secs) / total_secs * (decimal)(this.progressBarBlow.Maximum - this.progressBarBlow.Minimum) + (decimal)(this.progressBarBlow.Minimum));
				value = Math.Min(value, this.progressBarBlow.Maximum);
				value = Math.Max(value, this.progressBarBlow.Minimum);
				this.progressBarBlow.Value = value;

				this.panelBlowProgress.Visible = true;
			}
			else
			{
				this.panelBlowProgress.Visible = false;
			}
		}

		/// <summary>
		/// Asks the device to start a blow. Progress appears only when a later status update
		/// reports IsBlowing.
		/// </summary>
		private void buttonPlasmaBlow_Click(object sender, System.EventArgs e)
		{
			if (this.microwaveDevice == null)
			{
				return;
			}

			try
			{
				this.microwaveDevice.Plasma_Blow();
			}
			catch (System.Exception ex)
			{
				this.MessageBox_CommandToDeviceFailed(ex);
			}
		}
		/// <summary>
		/// The shared error path for every command handler, so a device exception does not escape
		/// the click event.
		/// </summary>
		private void MessageBox_CommandToDeviceFailed(System.Exception ex)
		{
			MyMessageBox.ShowException(ex, "Не удалось выполнить команду обращения к устройству.", "Команда для устройства не выполнена");
		}
		private void buttonPumpSpeed_Stop_Click(object sender, System.EventArgs e)
		{
			if (this.microwaveDevice == null)
			{
				return;
			}

			try
			{
				this.microwaveDevice.StopPump();
			}
			catch (System.Exception ex)
			{
				this.MessageBox_CommandToDeviceFailed(ex);
			}
		}

		/// <summary>
		/// Sends the speed from the last OnSettingsChanged call, or 6 before that call.
		/// </summary>
		private void buttonPumpSpeed_Normal_Click(object sender, System.EventArgs e)
		{
			if (this.microwaveDevice == null)
			{
				return;
			}

			try
			{
				this.microwaveDevice.SetPumpSpeed(pumpSpeed);
			}
			catch (System.Exception ex)
			{
				this.MessageBox_CommandToDeviceFailed(ex);
			}
		}

		private void buttonPumpSpeed_Fast_Click(object sender, System.EventArgs e)
		{
			if (this.microwaveDevice == null)
			{
				return;
			}

			try
			{
				this.microwaveDevice.SetPumpSpeedToFast();
			}
			catch (System.Exception ex)
			{
				this.MessageBox_CommandToDeviceFailed(ex);
			}
		}

		private void timerPumpSpeedBackToNormal_Tick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Only raises the owner's delegate. Starting the plasma is done by whoever assigned it.
		/// </summary>
		private void buttonPlasmaStart_Click(object sender, System.EventArgs e)
		{
			if (this.onPlasmaStartDelegate != null)
			{
				this.onPlasmaStartDelegate();
			}
		}

		private void buttonPlasmaStop_Click(object sender, System.EventArgs e)
		{
			if (this.onPlasmaStopDelegate != null)
			{
				this.onPlasmaStopDelegate();
			}
		}

		/// <summary>
		/// Keeps the table's visibility and the link text consistent with the showMoreInfo flag.
		/// </summary>
		private void GUI_UpdateMoreInfoState()
		{
			this.tableMoreInfo.Visible = this.showMoreInfo;

			if (this.showMoreInfo)
			{
				this.linkLabelShowMoreInfo.Text = "Скрыть…";
			}
			else
			{
				this.linkLabelShowMoreInfo.Text = "Показать ещё…";
			}
		}

		/// <summary>
		/// Re-applies the current state without changing the flag.
		/// </summary>
		private void checkBoxShowMoreInfo_CheckedChanged(object sender, System.EventArgs e)
		{
			this.GUI_UpdateMoreInfoState();
		}

		/// <summary>
		/// Flips the flag first, so the update that follows shows the new state.
		/// </summary>
		private void linkLabelShowMoreInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.showMoreInfo = !this.showMoreInfo;

			this.GUI_UpdateMoreInfoState();
		}

		/// <summary>
		/// components owns the pump timer, so disposing the container also disposes the timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the form top to bottom in tableMain rows 0–5: start/stop buttons, flow and
		/// power indicators, pump buttons, blow button with its progress and extra sensors, status
		/// label, and the log, which takes the remaining height. progressBarBlow.Maximum is 1000,
		/// which sets the scale used by GUI_UpdateBlowProgress.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableMain = new System.Windows.Forms.TableLayoutPanel();
			this.tablePlasmaBlowAndMoreInfo = new System.Windows.Forms.TableLayoutPanel();
			this.panelMoreButtonAndBlowProgress = new System.Windows.Forms.Panel();
			this.panelBlowProgress = new System.Windows.Forms.Panel();
			this.progressBarBlow = new System.Windows.Forms.ProgressBar();
			this.linkLabelShowMoreInfo = new System.Windows.Forms.LinkLabel();
			this.buttonPlasmaBlow = new System.Windows.Forms.Button();
			this.tableMoreInfo = new System.Windows.Forms.TableLayoutPanel();
			this.labelAdcThermoWaveguide = new System.Windows.Forms.Label();
			this.labelAdcThermoResonator = new System.Windows.Forms.Label();
			this.labelAdcThermoMagnetron = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.labelPhotoDiode = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxLog = new System.Windows.Forms.TextBox();
			this.labelStatusPlasma = new System.Windows.Forms.Label();
			this.tableIndicators = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labelStatusFlowNebulizer = new System.Windows.Forms.Label();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.labelVezuviiPowerUnits = new System.Windows.Forms.Label();
			this.label105 = new System.Windows.Forms.Label();
			this.labelVezuviiPower = new System.Windows.Forms.Label();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label3 = new System.Windows.Forms.Label();
			this.labelStatusFlowAuxiliary = new System.Windows.Forms.Label();
			this.label104 = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.labelStatusFlowPlasma = new System.Windows.Forms.Label();
			this.label103 = new System.Windows.Forms.Label();
			this.tablePlasmaButtons = new System.Windows.Forms.TableLayoutPanel();
			this.buttonPlasmaStop = new System.Windows.Forms.Button();
			this.buttonPlasmaStart = new System.Windows.Forms.Button();
			this.groupBoxPumpSpeed = new System.Windows.Forms.GroupBox();
			this.tablePumpSpeed = new System.Windows.Forms.TableLayoutPanel();
			this.buttonPumpSpeed_Fast = new System.Windows.Forms.Button();
			this.buttonPumpSpeed_Normal = new System.Windows.Forms.Button();
			this.buttonPumpSpeed_Stop = new System.Windows.Forms.Button();
			this.timerPumpSpeedBackToNormal = new System.Windows.Forms.Timer(this.components);
			this.tableMain.SuspendLayout();
			this.tablePlasmaBlowAndMoreInfo.SuspendLayout();
			this.panelMoreButtonAndBlowProgress.SuspendLayout();
			this.panelBlowProgress.SuspendLayout();
			this.tableMoreInfo.SuspendLayout();
			this.tableIndicators.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tablePlasmaButtons.SuspendLayout();
			this.groupBoxPumpSpeed.SuspendLayout();
			this.tablePumpSpeed.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableMain
			// 
			this.tableMain.AutoSize = true;
			this.tableMain.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableMain.ColumnCount = 1;
			this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableMain.Controls.Add(this.tablePlasmaBlowAndMoreInfo, 0, 3);
			this.tableMain.Controls.Add(this.textBoxLog, 0, 5);
			this.tableMain.Controls.Add(this.labelStatusPlasma, 0, 4);
			this.tableMain.Controls.Add(this.tableIndicators, 0, 1);
			this.tableMain.Controls.Add(this.tablePlasmaButtons, 0, 0);
			this.tableMain.Controls.Add(this.groupBoxPumpSpeed, 0, 2);
			this.tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableMain.Location = new System.Drawing.Point(3, 3);
			this.tableMain.Name = "tableMain";
			this.tableMain.RowCount = 6;
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableMain.Size = new System.Drawing.Size(459, 475);
			this.tableMain.TabIndex = 21;
			// 
			// tablePlasmaBlowAndMoreInfo
			// 
			this.tablePlasmaBlowAndMoreInfo.AutoSize = true;
			this.tablePlasmaBlowAndMoreInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tablePlasmaBlowAndMoreInfo.ColumnCount = 2;
			this.tablePlasmaBlowAndMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tablePlasmaBlowAndMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tablePlasmaBlowAndMoreInfo.Controls.Add(this.panelMoreButtonAndBlowProgress, 1, 0);
			this.tablePlasmaBlowAndMoreInfo.Controls.Add(this.buttonPlasmaBlow, 0, 0);
			this.tablePlasmaBlowAndMoreInfo.Controls.Add(this.tableMoreInfo, 0, 1);
			this.tablePlasmaBlowAndMoreInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePlasmaBlowAndMoreInfo.Location = new System.Drawing.Point(0, 258);
			this.tablePlasmaBlowAndMoreInfo.Margin = new System.Windows.Forms.Padding(0);
			this.tablePlasmaBlowAndMoreInfo.Name = "tablePlasmaBlowAndMoreInfo";
			this.tablePlasmaBlowAndMoreInfo.RowCount = 2;
			this.tablePlasmaBlowAndMoreInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tablePlasmaBlowAndMoreInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tablePlasmaBlowAndMoreInfo.Size = new System.Drawing.Size(459, 98);
			this.tablePlasmaBlowAndMoreInfo.TabIndex = 28;
			// 
			// panelMoreButtonAndBlowProgress
			// 
			this.panelMoreButtonAndBlowProgress.AutoSize = true;
			this.panelMoreButtonAndBlowProgress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelMoreButtonAndBlowProgress.Controls.Add(this.panelBlowProgress);
			this.panelMoreButtonAndBlowProgress.Controls.Add(this.linkLabelShowMoreInfo);
			this.panelMoreButtonAndBlowProgress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMoreButtonAndBlowProgress.Location = new System.Drawing.Point(186, 0);
			this.panelMoreButtonAndBlowProgress.Margin = new System.Windows.Forms.Padding(0);
			this.panelMoreButtonAndBlowProgress.Name = "panelMoreButtonAndBlowProgress";
			this.panelMoreButtonAndBlowProgress.Size = new System.Drawing.Size(273, 38);
			this.panelMoreButtonAndBlowProgress.TabIndex = 26;
			// 
			// panelBlowProgress
			// 
			this.panelBlowProgress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelBlowProgress.Controls.Add(this.progressBarBlow);
			this.panelBlowProgress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBlowProgress.Location = new System.Drawing.Point(0, 0);
			this.panelBlowProgress.Margin = new System.Windows.Forms.Padding(0);
			this.panelBlowProgress.Name = "panelBlowProgress";
			this.panelBlowProgress.Padding = new System.Windows.Forms.Padding(3, 8, 3, 8);
			this.panelBlowProgress.Size = new System.Drawing.Size(273, 38);
			this.panelBlowProgress.TabIndex = 0;
			// 
			// progressBarBlow
			// 
			this.progressBarBlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBarBlow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.progressBarBlow.Location = new System.Drawing.Point(3, 8);
			this.progressBarBlow.Margin = new System.Windows.Forms.Padding(0);
			this.progressBarBlow.Maximum = 1000;
			this.progressBarBlow.Name = "progressBarBlow";
			this.progressBarBlow.Size = new System.Drawing.Size(267, 22);
			this.progressBarBlow.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBarBlow.TabIndex = 25;
			// 
			// linkLabelShowMoreInfo
			// 
			this.linkLabelShowMoreInfo.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.linkLabelShowMoreInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.linkLabelShowMoreInfo.Location = new System.Drawing.Point(70, 9);
			this.linkLabelShowMoreInfo.Name = "linkLabelShowMoreInfo";
			this.linkLabelShowMoreInfo.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.linkLabelShowMoreInfo.Size = new System.Drawing.Size(200, 20);
			this.linkLabelShowMoreInfo.TabIndex = 32;
			this.linkLabelShowMoreInfo.TabStop = true;
			this.linkLabelShowMoreInfo.Text = "Показать ещё…";
			this.linkLabelShowMoreInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkLabelShowMoreInfo.VisitedLinkColor = System.Drawing.Color.Blue;
			this.linkLabelShowMoreInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelShowMoreInfo_LinkClicked);
			// 
			// buttonPlasmaBlow
			// 
			this.buttonPlasmaBlow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonPlasmaBlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPlasmaBlow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPlasmaBlow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPlasmaBlow.Location = new System.Drawing.Point(3, 3);
			this.buttonPlasmaBlow.Name = "buttonPlasmaBlow";
			this.buttonPlasmaBlow.Size = new System.Drawing.Size(180, 32);
			this.buttonPlasmaBlow.TabIndex = 21;
			this.buttonPlasmaBlow.Text = "Продувка горелки";
			this.buttonPlasmaBlow.UseVisualStyleBackColor = true;
			this.buttonPlasmaBlow.Click += new System.EventHandler(this.buttonPlasmaBlow_Click);
			// 
			// tableMoreInfo
			// 
			this.tableMoreInfo.ColumnCount = 4;
			this.tablePlasmaBlowAndMoreInfo.SetColumnSpan(this.tableMoreInfo, 2);
			this.tableMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tableMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
			this.tableMoreInfo.Controls.Add(this.labelAdcThermoWaveguide, 3, 0);
			this.tableMoreInfo.Controls.Add(this.labelAdcThermoResonator, 1, 1);
			this.tableMoreInfo.Controls.Add(this.labelAdcThermoMagnetron, 1, 0);
			this.tableMoreInfo.Controls.Add(this.label1, 0, 1);
			this.tableMoreInfo.Controls.Add(this.label6, 0, 0);
			this.tableMoreInfo.Controls.Add(this.labelPhotoDiode, 3, 1);
			this.tableMoreInfo.Controls.Add(this.label7, 2, 0);
			this.tableMoreInfo.Controls.Add(this.label8, 2, 1);
			this.tableMoreInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableMoreInfo.Location = new System.Drawing.Point(0, 38);
			this.tableMoreInfo.Margin = new System.Windows.Forms.Padding(0);
			this.tableMoreInfo.Name = "tableMoreInfo";
			this.tableMoreInfo.RowCount = 2;
			this.tableMoreInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableMoreInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableMoreInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableMoreInfo.Size = new System.Drawing.Size(459, 60);
			this.tableMoreInfo.TabIndex = 27;
			// 
			// labelAdcThermoWaveguide
			// 
			this.labelAdcThermoWaveguide.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelAdcThermoWaveguide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelAdcThermoWaveguide.Location = new System.Drawing.Point(401, 0);
			this.labelAdcThermoWaveguide.Name = "labelAdcThermoWaveguide";
			this.labelAdcThermoWaveguide.Size = new System.Drawing.Size(55, 30);
			this.labelAdcThermoWaveguide.TabIndex = 24;
			this.labelAdcThermoWaveguide.Text = "0";
			this.labelAdcThermoWaveguide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelAdcThermoResonator
			// 
			this.labelAdcThermoResonator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelAdcThermoResonator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelAdcThermoResonator.Location = new System.Drawing.Point(172, 30);
			this.labelAdcThermoResonator.Name = "labelAdcThermoResonator";
			this.labelAdcThermoResonator.Size = new System.Drawing.Size(54, 30);
			this.labelAdcThermoResonator.TabIndex = 23;
			this.labelAdcThermoResonator.Text = "0";
			this.labelAdcThermoResonator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelAdcThermoMagnetron
			// 
			this.labelAdcThermoMagnetron.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelAdcThermoMagnetron.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelAdcThermoMagnetron.Location = new System.Drawing.Point(172, 0);
			this.labelAdcThermoMagnetron.Name = "labelAdcThermoMagnetron";
			this.labelAdcThermoMagnetron.Size = new System.Drawing.Size(54, 30);
			this.labelAdcThermoMagnetron.TabIndex = 22;
			this.labelAdcThermoMagnetron.Text = "0";
			this.labelAdcThermoMagnetron.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(3, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(123, 20);
			this.label1.TabIndex = 19;
			this.label1.Text = "T резонатора";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label6.AutoSize = true;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(3, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(124, 20);
			this.label6.TabIndex = 20;
			this.label6.Text = "T магнетрона";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelPhotoDiode
			// 
			this.labelPhotoDiode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelPhotoDiode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPhotoDiode.Location = new System.Drawing.Point(401, 30);
			this.labelPhotoDiode.Name = "labelPhotoDiode";
			this.labelPhotoDiode.Size = new System.Drawing.Size(55, 30);
			this.labelPhotoDiode.TabIndex = 18;
			this.labelPhotoDiode.Text = "0";
			this.labelPhotoDiode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label7.AutoSize = true;
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(232, 5);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(116, 20);
			this.label7.TabIndex = 21;
			this.label7.Text = "T волновода";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label8.AutoSize = true;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(232, 35);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(116, 20);
			this.label8.TabIndex = 21;
			this.label8.Text = "Фотодатчик";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxLog
			// 
			this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxLog.HideSelection = false;
			this.textBoxLog.Location = new System.Drawing.Point(3, 397);
			this.textBoxLog.Multiline = true;
			this.textBoxLog.Name = "textBoxLog";
			this.textBoxLog.ReadOnly = true;
			this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxLog.Size = new System.Drawing.Size(453, 75);
			this.textBoxLog.TabIndex = 23;
			this.textBoxLog.WordWrap = false;
			// 
			// labelStatusPlasma
			// 
			this.labelStatusPlasma.AutoSize = true;
			this.labelStatusPlasma.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelStatusPlasma.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelStatusPlasma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelStatusPlasma.Location = new System.Drawing.Point(3, 359);
			this.labelStatusPlasma.Margin = new System.Windows.Forms.Padding(3);
			this.labelStatusPlasma.MinimumSize = new System.Drawing.Size(2, 32);
			this.labelStatusPlasma.Name = "labelStatusPlasma";
			this.labelStatusPlasma.Size = new System.Drawing.Size(453, 32);
			this.labelStatusPlasma.TabIndex = 24;
			this.labelStatusPlasma.Text = "<Состояние устройства>";
			this.labelStatusPlasma.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tableIndicators
			// 
			this.tableIndicators.AutoSize = true;
			this.tableIndicators.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableIndicators.ColumnCount = 4;
			this.tableIndicators.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableIndicators.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableIndicators.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableIndicators.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableIndicators.Controls.Add(this.tableLayoutPanel5, 0, 0);
			this.tableIndicators.Controls.Add(this.tableLayoutPanel4, 2, 0);
			this.tableIndicators.Controls.Add(this.tableLayoutPanel3, 1, 0);
			this.tableIndicators.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.tableIndicators.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableIndicators.Location = new System.Drawing.Point(1, 60);
			this.tableIndicators.Margin = new System.Windows.Forms.Padding(1, 0, 1, 4);
			this.tableIndicators.Name = "tableIndicators";
			this.tableIndicators.RowCount = 1;
			this.tableIndicators.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableIndicators.Size = new System.Drawing.Size(457, 124);
			this.tableIndicators.TabIndex = 29;
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel5.ColumnCount = 1;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Controls.Add(this.label4, 0, 2);
			this.tableLayoutPanel5.Controls.Add(this.label5, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.labelStatusFlowNebulizer, 0, 1);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(116, 4);
			this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 3;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.Size = new System.Drawing.Size(110, 116);
			this.tableLayoutPanel5.TabIndex = 22;
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(10, 89);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 17);
			this.label4.TabIndex = 19;
			this.label4.Text = "л/мин";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// label5
			// 
			this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(1, 7);
			this.label5.Margin = new System.Windows.Forms.Padding(0, 6, 0, 3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(108, 17);
			this.label5.TabIndex = 18;
			this.label5.Text = "Распыл.";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// labelStatusFlowNebulizer
			// 
			this.labelStatusFlowNebulizer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelStatusFlowNebulizer.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelStatusFlowNebulizer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelStatusFlowNebulizer.Location = new System.Drawing.Point(1, 28);
			this.labelStatusFlowNebulizer.Margin = new System.Windows.Forms.Padding(0);
			this.labelStatusFlowNebulizer.Name = "labelStatusFlowNebulizer";
			this.labelStatusFlowNebulizer.Size = new System.Drawing.Size(108, 60);
			this.labelStatusFlowNebulizer.TabIndex = 18;
			this.labelStatusFlowNebulizer.Text = "—";
			this.labelStatusFlowNebulizer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Controls.Add(this.labelVezuviiPowerUnits, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.label105, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.labelVezuviiPower, 0, 1);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(344, 4);
			this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 3;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.Size = new System.Drawing.Size(111, 116);
			this.tableLayoutPanel4.TabIndex = 21;
			// 
			// labelVezuviiPowerUnits
			// 
			this.labelVezuviiPowerUnits.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelVezuviiPowerUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelVezuviiPowerUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelVezuviiPowerUnits.Location = new System.Drawing.Point(9, 89);
			this.labelVezuviiPowerUnits.Name = "labelVezuviiPowerUnits";
			this.labelVezuviiPowerUnits.Size = new System.Drawing.Size(93, 17);
			this.labelVezuviiPowerUnits.TabIndex = 19;
			this.labelVezuviiPowerUnits.Text = "Вт";
			this.labelVezuviiPowerUnits.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// label105
			// 
			this.label105.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label105.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label105.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label105.Location = new System.Drawing.Point(1, 7);
			this.label105.Margin = new System.Windows.Forms.Padding(0, 6, 0, 3);
			this.label105.Name = "label105";
			this.label105.Size = new System.Drawing.Size(109, 17);
			this.label105.TabIndex = 18;
			this.label105.Text = "Мощность";
			this.label105.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// labelVezuviiPower
			// 
			this.labelVezuviiPower.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelVezuviiPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelVezuviiPower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelVezuviiPower.Location = new System.Drawing.Point(1, 28);
			this.labelVezuviiPower.Margin = new System.Windows.Forms.Padding(0);
			this.labelVezuviiPower.Name = "labelVezuviiPower";
			this.labelVezuviiPower.Size = new System.Drawing.Size(109, 60);
			this.labelVezuviiPower.TabIndex = 18;
			this.labelVezuviiPower.Text = "—";
			this.labelVezuviiPower.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.label3, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.labelStatusFlowAuxiliary, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.label104, 0, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(230, 4);
			this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 3;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(110, 116);
			this.tableLayoutPanel3.TabIndex = 20;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(10, 89);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 17);
			this.label3.TabIndex = 20;
			this.label3.Text = "л/мин";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// labelStatusFlowAuxiliary
			// 
			this.labelStatusFlowAuxiliary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelStatusFlowAuxiliary.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelStatusFlowAuxiliary.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelStatusFlowAuxiliary.Location = new System.Drawing.Point(1, 28);
			this.labelStatusFlowAuxiliary.Margin = new System.Windows.Forms.Padding(0);
			this.labelStatusFlowAuxiliary.Name = "labelStatusFlowAuxiliary";
			this.labelStatusFlowAuxiliary.Size = new System.Drawing.Size(108, 60);
			this.labelStatusFlowAuxiliary.TabIndex = 19;
			this.labelStatusFlowAuxiliary.Text = "—";
			this.labelStatusFlowAuxiliary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label104
			// 
			this.label104.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label104.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label104.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label104.Location = new System.Drawing.Point(1, 7);
			this.label104.Margin = new System.Windows.Forms.Padding(0, 6, 0, 3);
			this.label104.Name = "label104";
			this.label104.Size = new System.Drawing.Size(108, 17);
			this.label104.TabIndex = 18;
			this.label104.Text = "Промеж.";
			this.label104.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Controls.Add(this.label2, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.labelStatusFlowPlasma, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.label103, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 4);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(110, 116);
			this.tableLayoutPanel2.TabIndex = 19;
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(10, 89);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 17);
			this.label2.TabIndex = 20;
			this.label2.Text = "л/мин";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// labelStatusFlowPlasma
			// 
			this.labelStatusFlowPlasma.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelStatusFlowPlasma.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelStatusFlowPlasma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelStatusFlowPlasma.Location = new System.Drawing.Point(1, 28);
			this.labelStatusFlowPlasma.Margin = new System.Windows.Forms.Padding(0);
			this.labelStatusFlowPlasma.Name = "labelStatusFlowPlasma";
			this.labelStatusFlowPlasma.Size = new System.Drawing.Size(108, 60);
			this.labelStatusFlowPlasma.TabIndex = 18;
			this.labelStatusFlowPlasma.Text = "—";
			this.labelStatusFlowPlasma.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label103
			// 
			this.label103.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label103.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label103.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label103.Location = new System.Drawing.Point(1, 7);
			this.label103.Margin = new System.Windows.Forms.Padding(0, 6, 0, 3);
			this.label103.Name = "label103";
			this.label103.Size = new System.Drawing.Size(108, 17);
			this.label103.TabIndex = 18;
			this.label103.Text = "Плазма";
			this.label103.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// tablePlasmaButtons
			// 
			this.tablePlasmaButtons.AutoSize = true;
			this.tablePlasmaButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tablePlasmaButtons.ColumnCount = 2;
			this.tablePlasmaButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tablePlasmaButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tablePlasmaButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tablePlasmaButtons.Controls.Add(this.buttonPlasmaStop, 1, 0);
			this.tablePlasmaButtons.Controls.Add(this.buttonPlasmaStart, 0, 0);
			this.tablePlasmaButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePlasmaButtons.Location = new System.Drawing.Point(0, 0);
			this.tablePlasmaButtons.Margin = new System.Windows.Forms.Padding(0);
			this.tablePlasmaButtons.Name = "tablePlasmaButtons";
			this.tablePlasmaButtons.RowCount = 1;
			this.tablePlasmaButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tablePlasmaButtons.Size = new System.Drawing.Size(459, 60);
			this.tablePlasmaButtons.TabIndex = 30;
			// 
			// buttonPlasmaStop
			// 
			this.buttonPlasmaStop.BackColor = System.Drawing.Color.OrangeRed;
			this.buttonPlasmaStop.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonPlasmaStop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPlasmaStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPlasmaStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.buttonPlasmaStop.ForeColor = System.Drawing.Color.White;
			this.buttonPlasmaStop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonPlasmaStop.ImageKey = "(none)";
			this.buttonPlasmaStop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPlasmaStop.Location = new System.Drawing.Point(231, 3);
			this.buttonPlasmaStop.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
			this.buttonPlasmaStop.Name = "buttonPlasmaStop";
			this.buttonPlasmaStop.Size = new System.Drawing.Size(225, 54);
			this.buttonPlasmaStop.TabIndex = 24;
			this.buttonPlasmaStop.Text = "Выключить плазму";
			this.buttonPlasmaStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonPlasmaStop.UseVisualStyleBackColor = false;
			this.buttonPlasmaStop.Click += new System.EventHandler(this.buttonPlasmaStop_Click);
			// 
			// buttonPlasmaStart
			// 
			this.buttonPlasmaStart.BackColor = System.Drawing.Color.ForestGreen;
			this.buttonPlasmaStart.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonPlasmaStart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPlasmaStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPlasmaStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.buttonPlasmaStart.ForeColor = System.Drawing.Color.White;
			this.buttonPlasmaStart.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonPlasmaStart.ImageKey = "(none)";
			this.buttonPlasmaStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPlasmaStart.Location = new System.Drawing.Point(3, 3);
			this.buttonPlasmaStart.Margin = new System.Windows.Forms.Padding(3, 3, 2, 3);
			this.buttonPlasmaStart.Name = "buttonPlasmaStart";
			this.buttonPlasmaStart.Size = new System.Drawing.Size(224, 54);
			this.buttonPlasmaStart.TabIndex = 23;
			this.buttonPlasmaStart.Text = "Поджиг плазмы";
			this.buttonPlasmaStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonPlasmaStart.UseVisualStyleBackColor = false;
			this.buttonPlasmaStart.Click += new System.EventHandler(this.buttonPlasmaStart_Click);
			// 
			// groupBoxPumpSpeed
			// 
			this.groupBoxPumpSpeed.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxPumpSpeed.Controls.Add(this.tablePumpSpeed);
			this.groupBoxPumpSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxPumpSpeed.Location = new System.Drawing.Point(3, 191);
			this.groupBoxPumpSpeed.Name = "groupBoxPumpSpeed";
			this.groupBoxPumpSpeed.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.groupBoxPumpSpeed.Size = new System.Drawing.Size(453, 64);
			this.groupBoxPumpSpeed.TabIndex = 31;
			this.groupBoxPumpSpeed.TabStop = false;
			this.groupBoxPumpSpeed.Text = "Управление перистальтическим насосом";
			// 
			// tablePumpSpeed
			// 
			this.tablePumpSpeed.AutoSize = true;
			this.tablePumpSpeed.ColumnCount = 5;
			this.tablePumpSpeed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tablePumpSpeed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
			this.tablePumpSpeed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tablePumpSpeed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
			this.tablePumpSpeed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tablePumpSpeed.Controls.Add(this.buttonPumpSpeed_Fast, 0, 0);
			this.tablePumpSpeed.Controls.Add(this.buttonPumpSpeed_Normal, 2, 0);
			this.tablePumpSpeed.Controls.Add(this.buttonPumpSpeed_Stop, 4, 0);
			this.tablePumpSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePumpSpeed.Location = new System.Drawing.Point(0, 23);
			this.tablePumpSpeed.Name = "tablePumpSpeed";
			this.tablePumpSpeed.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.tablePumpSpeed.RowCount = 1;
			this.tablePumpSpeed.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tablePumpSpeed.Size = new System.Drawing.Size(453, 38);
			this.tablePumpSpeed.TabIndex = 26;
			// 
			// buttonPumpSpeed_Fast
			// 
			this.buttonPumpSpeed_Fast.AutoSize = true;
			this.buttonPumpSpeed_Fast.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonPumpSpeed_Fast.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPumpSpeed_Fast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPumpSpeed_Fast.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPumpSpeed_Fast.Location = new System.Drawing.Point(3, 3);
			this.buttonPumpSpeed_Fast.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.buttonPumpSpeed_Fast.Name = "buttonPumpSpeed_Fast";
			this.buttonPumpSpeed_Fast.Size = new System.Drawing.Size(144, 32);
			this.buttonPumpSpeed_Fast.TabIndex = 1;
			this.buttonPumpSpeed_Fast.Text = "Промывка";
			this.buttonPumpSpeed_Fast.UseVisualStyleBackColor = true;
			this.buttonPumpSpeed_Fast.Click += new System.EventHandler(this.buttonPumpSpeed_Fast_Click);
			// 
			// buttonPumpSpeed_Normal
			// 
			this.buttonPumpSpeed_Normal.AutoSize = true;
			this.buttonPumpSpeed_Normal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonPumpSpeed_Normal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPumpSpeed_Normal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPumpSpeed_Normal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPumpSpeed_Normal.Location = new System.Drawing.Point(153, 3);
			this.buttonPumpSpeed_Normal.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.buttonPumpSpeed_Normal.Name = "buttonPumpSpeed_Normal";
			this.buttonPumpSpeed_Normal.Size = new System.Drawing.Size(144, 32);
			this.buttonPumpSpeed_Normal.TabIndex = 2;
			this.buttonPumpSpeed_Normal.Text = "Анализ";
			this.buttonPumpSpeed_Normal.UseVisualStyleBackColor = true;
			this.buttonPumpSpeed_Normal.Click += new System.EventHandler(this.buttonPumpSpeed_Normal_Click);
			// 
			// buttonPumpSpeed_Stop
			// 
			this.buttonPumpSpeed_Stop.AutoSize = true;
			this.buttonPumpSpeed_Stop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonPumpSpeed_Stop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPumpSpeed_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPumpSpeed_Stop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPumpSpeed_Stop.Location = new System.Drawing.Point(303, 3);
			this.buttonPumpSpeed_Stop.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.buttonPumpSpeed_Stop.Name = "buttonPumpSpeed_Stop";
			this.buttonPumpSpeed_Stop.Size = new System.Drawing.Size(147, 32);
			this.buttonPumpSpeed_Stop.TabIndex = 3;
			this.buttonPumpSpeed_Stop.Text = "Стоп";
			this.buttonPumpSpeed_Stop.UseVisualStyleBackColor = true;
			this.buttonPumpSpeed_Stop.Click += new System.EventHandler(this.buttonPumpSpeed_Stop_Click);
			// 
			// timerPumpSpeedBackToNormal
			// 
			this.timerPumpSpeedBackToNormal.Interval = 1000;
			this.timerPumpSpeedBackToNormal.Tick += new System.EventHandler(this.timerPumpSpeedBackToNormal_Tick);
			// 
			// FormPlasmaControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(465, 481);
			this.Controls.Add(this.tableMain);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(200, 200);
			this.Name = "FormPlasmaControl";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Контроль плазмы";
			this.tableMain.ResumeLayout(false);
			this.tableMain.PerformLayout();
			this.tablePlasmaBlowAndMoreInfo.ResumeLayout(false);
			this.tablePlasmaBlowAndMoreInfo.PerformLayout();
			this.panelMoreButtonAndBlowProgress.ResumeLayout(false);
			this.panelBlowProgress.ResumeLayout(false);
			this.tableMoreInfo.ResumeLayout(false);
			this.tableMoreInfo.PerformLayout();
			this.tableIndicators.ResumeLayout(false);
			this.tableIndicators.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tablePlasmaButtons.ResumeLayout(false);
			this.groupBoxPumpSpeed.ResumeLayout(false);
			this.groupBoxPumpSpeed.PerformLayout();
			this.tablePumpSpeed.ResumeLayout(false);
			this.tablePumpSpeed.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
