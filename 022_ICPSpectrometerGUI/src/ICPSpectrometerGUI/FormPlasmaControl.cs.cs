/*
 * Shows the state of an ICP plasma device and passes button presses on to handlers that the owner
 * assigns. The owner pushes status snapshots through OnStatusUpdate, which keeps a clone in
 * deviceCurrentStatus and then refreshes the status line, the error log, the gas flow readings,
 * the generator power and the pump panel. OnSettingsChanged sets two flags. One picks which pump
 * panel is visible; the other picks what the power tile shows when a snapshot has no generator
 * section. Two mapping methods turn numeric error codes and reasons into Russian log text. The
 * form sends no device commands itself: each button only invokes one of the public Action fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AuxiliaryStuffNet;
using HardwareDevice_ICP;

namespace ICPSpectrometerGUI
{
    public partial class FormPlasmaControl : Form
    {
        /// <summary>
        /// Latest snapshot. It is null until the first OnStatusUpdate, and every GUI_ method reads
        /// it with ?. so that null shows as "device unavailable" instead of throwing.
        /// </summary>
        ICPStatus deviceCurrentStatus;
        /// <summary>
        /// Holds error lines in the order they arrived. Entries are only appended here, and the
        /// text box always shows a reversed copy, so the newest error is on top.
        /// </summary>
        List<string> errorLog = new List<string>();

        /// <summary>
        /// Only matters when a snapshot has no Vezuvii section: true shows "Нет" in the power tile,
        /// false shows "-".
        /// </summary>
        bool UseVezuvii;
        /// <summary>
        /// Chooses between the two-button pump panel and the three-button one, and decides whether
        /// the pump voltage labels get refreshed.
        /// </summary>
        bool useTwoPumps;

        /// <summary>
        /// Assigned by the owner. The click handlers call them with ?., so any field left
        /// unassigned makes its button do nothing.
        /// </summary>
        public Action OnSetPumpSpeedToNormalDelegate;
        public Action OnStopPumpDelegate;
        public Action OnSetPumpSpeedToFastDelegate;
        public Action OnPlasmaStartDelegate;
        public Action OnPlasmaStopDelegate;
        public Action OnTwoPumpsRequestStartDelegate;
        public Action OnTwoPumpsRequestStopDelegate;
        public Action OnTwoPumpsRequestSwapDelegate;
        public Action OnTwoPumpsRequestFastDelegate;

        public FormPlasmaControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores status.Clone() rather than the caller's object, then redraws. A null status
        /// throws at Clone. Because the method touches controls, it must be called on the UI
        /// thread.
        /// </summary>
        public void OnStatusUpdate(ICPStatus status)
        {
            deviceCurrentStatus = status.Clone();
            GUI_UpdateStatus();
        }

        /// <summary>
        /// Only the pump panel is redrawn immediately. The Vezuvii placeholder picks up the new
        /// flag on the next status update.
        /// </summary>
        public void OnSettingsChanged(bool use_vezuvii, bool use_two_pumps)
        {
            this.UseVezuvii = use_vezuvii;
            this.useTwoPumps = use_two_pumps;
            GUI_UpdatePumpsMode();
        }

        /// <summary>
        /// Each step reads deviceCurrentStatus on its own. GUI_UpdatePumpsMode runs on every
        /// update, so the visible pump panel always matches useTwoPumps; before any settings arrive
        /// the flag is false and the normal panel shows.
        /// </summary>
        void GUI_UpdateStatus()
        {
            GUI_UpdateDeviceStatusMessage();
            GUI_UpdateParseErrorsForLog();
            GUI_UpdateSensorsData();
            GUI_UpdateVezuviiData();
            GUI_UpdatePumpsMode();
        }

        void GUI_UpdatePumpsMode()
        {
            if (useTwoPumps == true)
            {
                // Suspending layout around the visibility swap makes the form lay out once, after
                // both panels have changed, instead of after each change.
                this.SuspendLayout();
                tablePump_TwoPumps.Visible = true;
                tablePump_Normal.Visible = false;
                this.ResumeLayout();
            }
            else
            {
                this.SuspendLayout();
                tablePump_TwoPumps.Visible = false;
                tablePump_Normal.Visible = true;
                this.ResumeLayout();
            }
        }

        void GUI_UpdateDeviceStatusMessage()
        {
            // Null either before the first snapshot or when a snapshot has no Device part; both
            // cases show as unavailable.
            ICPDeviceStatus status = deviceCurrentStatus?.Device;
            string currentPlasmaStatusMessage = string.Empty;
            string currentDeviceBusyMessage = string.Empty;

            // Parts are appended in order. For example, On with IsBusy gives "Плазма горит.
            // Устройство занято." A PlasmaStatus value outside the four listed adds no plasma
            // text, so only the busy or program flags, each with a leading space, would appear.
            if (status == null) currentPlasmaStatusMessage += "Прибор недоступен. Состояние неизвестно.";
            else
            {
                if (status.PlasmaStatus == PlasmaStatus.Off) currentPlasmaStatusMessage += "Плазма выключена.";
                else if (status.PlasmaStatus == PlasmaStatus.On) currentPlasmaStatusMessage += "Плазма горит.";
                else if (status.PlasmaStatus == PlasmaStatus.Burning) currentPlasmaStatusMessage += "Плазма поджигается.";
                else if (status.PlasmaStatus == PlasmaStatus.Unknown) currentPlasmaStatusMessage += "Состояние плазмы неизвестно.";

                if (status.IsBusy == true) currentPlasmaStatusMessage += " Устройство занято.";
                if (status.IsProgramInProcess == true) currentPlasmaStatusMessage += " Исполняется программа.";
            }

            labelStatusPlasma.Text = currentPlasmaStatusMessage;
        }

        void GUI_UpdateParseErrorsForLog()
        {
            // There is no de-duplication. An error that is still reported in the next snapshot is
            // logged again, with the new timestamp. All errors from one snapshot share one
            // timestamp.
            ICPDeviceStatus status = deviceCurrentStatus?.Device;
            if (status != null && status.Errors.Count > 0)
            {
                string timestamp = DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss");
                foreach (ICPError e in status.Errors)
                {
                    errorLog.Add($"{timestamp}. Ошибка ИСП #{e.Code}-{e.Reason}: {this.ICP_MakeErrorString(e)}");
                }

                // Copies the list before reversing it, so errorLog keeps arrival order. The whole
                // text box is replaced with newest-first lines.
                List<string> lastErrors = new List<string>(errorLog);
                lastErrors.Reverse();
                textBoxLog.Lines = lastErrors.ToArray();
            }

            // Generator errors go into the same errorLog. If both sections carry errors, the text
            // box is rewritten twice in one update, and the second write already includes both
            // sets.
            ICPVezuviiStatus vstatus = deviceCurrentStatus?.Vezuvii;
            if (vstatus != null && vstatus.Errors.Count > 0)
            {
                string timestamp = DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss");
                foreach (VezError e in vstatus.Errors)
                {
                    errorLog.Add($"{timestamp}. Ошибка Вез #{e.Code}-{e.Reason}: {this.Vezuvii_MakeErrorString(e)}");
                }

                List<string> lastErrors = new List<string>(errorLog);
                lastErrors.Reverse();
                textBoxLog.Lines = lastErrors.ToArray();
            }
        }

        void GUI_UpdateSensorsData()
        {
            ICPSensorStatus sensors = deviceCurrentStatus?.Sensors;
            if (sensors != null)
            {
                // The plasma flow gets one decimal and the other flows get two. For example,
                // 12.345 gives "12.3" and 0.8 gives "0.80".
                labelStatusFlowPlasma.Text = sensors.FlowPlasma.ToString("0.0");
                labelStatusFlowAuxiliary.Text = sensors.FlowAuxiliary.ToString("0.00");
                labelStatusFlowNebulizer.Text = sensors.FlowNebulizer.ToString("0.00");

                // In single-pump mode these labels are not touched; they sit in the hidden panel
                // and keep their last text.
                if (useTwoPumps == true)
                {
                    labelPump1_VoltageSpeed.Text = sensors.Pump1_SpeedVoltage.ToString("0.00");
                    labelPump2_VoltageSpeed.Text = sensors.Pump2_SpeedVoltage.ToString("0.00");
                }
            }
            else
            {
                // Uses a hyphen, while the designer's initial text for these labels is an em dash,
                // so the two states look slightly different.
                labelStatusFlowPlasma.Text = "-";
                labelStatusFlowAuxiliary.Text = "-";
                labelStatusFlowNebulizer.Text = "-";

                if (useTwoPumps == true)
                {
                    labelPump1_VoltageSpeed.Text = "-";
                    labelPump2_VoltageSpeed.Text = "-";
                }
            }
        }

        void GUI_UpdateVezuviiData()
        {
            ICPVezuviiStatus vstatus = deviceCurrentStatus?.Vezuvii;
            if (vstatus != null)
            {
                decimal power = vstatus.Power;
                // The power is first zeroed below 50, then rounded to the nearest multiple of 50.
                // Math.Round on a decimal rounds halves to even. For example, 120 gives 2.4, so
                // 100; 125 gives 2.5, so 100; 175 gives 3.5, so 200; 40 gives 0.
                uint minim = 50; // 50 Вт - минимальное значение
                uint step = 50; // шаг в 50 Вт
                if (power < minim) power = 0;
                power = Math.Round((power / step)) * step;
                labelVezuviiPower.Text = $"{power:0}";
                labelVezuviiPowerUnits.Visible = true;
            }
            else
            {
                // The units label is hidden in both placeholder cases and shown again once real
                // power data arrives.
                if (UseVezuvii == true)
                {
                    labelVezuviiPower.Text = "Нет";
                    labelVezuviiPowerUnits.Visible = false;
                }
                else
                {
                    labelVezuviiPower.Text = "-";
                    labelVezuviiPowerUnits.Visible = false;
                }
            }
        }

        /// <summary>
        /// The code picks the category, and for most codes Reason is matched against ICPErrorReason
        /// constants; an unmatched reason gets the category's fallback text. Code 0 returns an
        /// empty string, yet the log line is still written, ending after the colon. Code 5 ignores
        /// Reason. Any code above 8 prints its number.
        /// </summary>
        string ICP_MakeErrorString(ICPError error)
        {
            if (error == null) throw new ArgumentNullException(nameof(error));

            string message = string.Empty;
            ushort code = error.Code;

            if (code == 0) return string.Empty;
            else if (code == 1)
            {
                ushort reason = error.Reason;
                if (reason == ICPErrorReason.Temperature_Megnetron) message = "Перегрев магнетрона";
                else if (reason == ICPErrorReason.Temperature_Resonator) message = "Перегрев резонатора";
                else if (reason == ICPErrorReason.Temperature_ConePreoptics) message = "Перегрев защитного окна";
                else if (reason == ICPErrorReason.Temperature_Water) message = "Перегрев охлаждающей жидкости";
                else message = "Перегрев (запасной канал)";
            }
            else if (code == 2)
            {
                ushort reason = error.Reason;
                if (reason == ICPErrorReason.Input_LowPressureN) message = "Давление азота < 4 атм.";
                else if (reason == ICPErrorReason.Input_LowPressureAr) message = "Давление аргона < 4 атм.";
                else if (reason == ICPErrorReason.Input_LowPressureAir) message = "Давление воздуха < 4 атм.";
                else if (reason == ICPErrorReason.Input_PreopticsProtectedWindowIsOpen) message = "Открыто защитное окно пре-оптики";
                else if (reason == ICPErrorReason.Input_LimitSwitch1) message = "Не установлена горелка в держатель";
                else if (reason == ICPErrorReason.Input_DoorIsOpen) message = "Открыта дверца штатива";
                else if (reason == ICPErrorReason.Input_NoDraft) message = "Нет вытяжки. Проверьте вытяжку и попробуйте снова включить плазму";
                else message = "Вход (неизвестная причина)";
            }
            else if (code == 3)
            {
                ushort reason = error.Reason;
                if (reason == ICPErrorReason.NoPlasma_Photodiode) message = "Нет плазмы или низкий уровень освещенности фотодетектора";
                else if (reason == ICPErrorReason.NoPlasma_BurningTimeout) message = "Не удается поджечь плазму. Время цикла «Поджиг» истекло";
                else message = "Нет плазмы (неизвестная причина)";
            }
            else if (code == 4)
            {
                // Under code 4, any reason that is not plasma, nebulizer or auxiliary is reported
                // as the spare gas channel. Code 1 does the same with its own spare-channel text.
                ushort reason = error.Reason;
                if (reason == ICPErrorReason.GasFlow_Plasma) message = "Поток газа «Плазма» меньше критического";
                else if (reason == ICPErrorReason.GasFlow_Nebulizer) message = "Поток газа «Распылителя» меньше критического";
                else if (reason == ICPErrorReason.GasFlow_Auxiliary) message = "Поток газа «Промежуточный» меньше критического";
                else message = "Поток газа «Запасной» меньше критического";
            }
            else if (code == 5)
            {
                message = "Нажата кнопка СТОП";
            }
            else if (code == 6)
            {
                ushort reason = error.Reason;
                if (reason == ICPErrorReason.BurningError_PlasmaIsOff) message = "Ошибка при поджиге (плазма не выключена)";
                else if (reason == ICPErrorReason.BurningError_ParamsNotLoaded) message = "Ошибка при поджиге (параметры метода не загружены)";
                else if (reason == ICPErrorReason.BurningError_OngoingBlow) message = "Ошибка при поджиге (идёт продувка каналов)";
                else message = "Ошибка при поджиге (неизвестная причина)";
            }
            else if (code == 7)
            {
                ushort reason = error.Reason;
                if (reason == ICPErrorReason.ProgramExecutionError_ProgramNotLoaded) message = "Ошибка выполнения программы (программа метода не загружена)";
                else if (reason == ICPErrorReason.ProgramExecutionError_AlreadyBusy) message = "Ошибка выполнения программы (уже выполняется программа)";
                else if (reason == ICPErrorReason.ProgramExecutionError_NoSteps) message = "Ошибка выполнения программы (нет ступеней в программе)";
                else message = "Ошибка выполнения программы (неизвестная причина)";
            }
            else if (code == 8)
            {
                ushort reason = error.Reason;
                if (reason == ICPErrorReason.ProgramLoadError_InvalidIndex) message = "Ошибка загрузки программы (неверный индекс интерфейса)";
                else message = "Ошибка загрузки программы (неизвестная причина)";
            }
            else message = $"Неизвестная ошибка (код: {code})";

            return message;
        }

        /// <summary>
        /// Handles codes 1, 2, 3, 5 and 6. Code 4 and any other code fall through to the "unknown"
        /// text with the code number. A null error throws before the code is read.
        /// </summary>
        string Vezuvii_MakeErrorString(VezError error)
        {
            if (error == null) throw new ArgumentNullException(nameof(error));

            string message = string.Empty;
            ushort code = error.Code;

            if (code == 0) return string.Empty;
            else if (code == 1)
            {
                message = "Превышена рабочая температура генератора";
            }
            else if (code == 2)
            {
                // Prints the raw Reason and Value numbers instead of mapping them to text.
                message = $"Блокировка: вход p1 = {error.Reason}, p2 =  {error.Value}";
            }
            else if (code == 3)
            {
                ushort reason = error.Reason;
                if (reason == VezErrorReason.NoPlasma_Photodiode) message = "Нет плазмы или низкий уровень освещенности фотодетектора";
                else if (reason == VezErrorReason.NoPlasma_BurningTimeout) message = "Не удается поджечь плазму. Время цикла «Поджиг» истекло";
                else if (reason == VezErrorReason.NoPlasma_VoltageOverflow) message = "Нет плазмы: превышено допустимое напряжение";
                else message = "Нет плазмы (неизвестная причина)";
            }
            else if (code == 5)
            {
                message = "Нажата кнопка СТОП";
            }
            else if (code == 6)
            {
                ushort reason = error.Reason;
                if (reason == VezErrorReason.BurningStartFail_PlasmaIsAlreadyOn) message = "Ошибка при поджиге (плазма не выключена)";
                else if (reason == VezErrorReason.BurningStartFail_ParamsNotLoaded) message = "Ошибка при поджиге (параметры не загружены)";
                else message = "Ошибка при поджиге (неизвестная причина)";
            }
            else message = $"Неизвестная ошибка (код: {code})";

            return message;
        }

        /// <summary>
        /// Shows the exception through MyMessageBox with a fixed message and caption.
        /// </summary>
        void MessageBox_CommandToDeviceFailed(Exception ex)
        {
            MyMessageBox.ShowException(ex, "Не удалось выполнить команду обращения к устройству.", "Команда для устройства не выполнена");
        }

        /// <summary>
        /// Each click handler forwards to its delegate and does nothing else; the form keeps no
        /// pump or plasma state of its own.
        /// </summary>
        private void buttonPumpSpeed_Stop_Click(object sender, EventArgs e)
        {
            this.OnStopPumpDelegate?.Invoke();
        }

        private void buttonPumpSpeed_Normal_Click(object sender, EventArgs e)
        {
            this.OnSetPumpSpeedToNormalDelegate?.Invoke();
        }

        private void buttonPumpSpeed_Fast_Click(object sender, EventArgs e)
        {
            this.OnSetPumpSpeedToFastDelegate?.Invoke();
        }

        private void buttonPlasmaStart_Click(object sender, EventArgs e)
        {
            this.OnPlasmaStartDelegate?.Invoke();
        }

        private void buttonPlasmaStop_Click(object sender, EventArgs e)
        {
            this.OnPlasmaStopDelegate?.Invoke();
        }

        private void buttonPump_TwoPumpsStart_Click(object sender, EventArgs e)
        {
            this.OnTwoPumpsRequestStartDelegate?.Invoke();
        }

        private void buttonPump_TwoPumpsStop_Click(object sender, EventArgs e)
        {
            this.OnTwoPumpsRequestStopDelegate?.Invoke();
        }


        /// <summary>
        /// Only invokes the delegate. The form keeps no record of which pump is active or for how
        /// long.
        /// </summary>
        private void buttonPump_TwoPumpsSwap_Click(object sender, EventArgs e)
        {
            this.OnTwoPumpsRequestSwapDelegate?.Invoke();
        }

        private void buttonPump_TwoPumpsFast_Click(object sender, EventArgs e)
        {
            this.OnTwoPumpsRequestFastDelegate?.Invoke();
        }
    }


}
