/*
 * Supports an autosampler attached to the absorption device: fixed operator pause messages,
 * decoding of its one-byte status, a configuration saved to and loaded from a versioned XML file,
 * and a background status poller. AutoSamplerStatus turns status bits into four motion flags and a
 * busy flag, and IsReadyForCommand requires all of them to be idle. AutoSamplerConfig writes every
 * field on save, while loading skips keys newer than the file's version, so those fields keep
 * their current values. AutoSamplerStatusRequester polls the status every 200 ms on a task and
 * passes each result, which may be null, to a delegate on that task's thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using XMLAdvanced_Net;
using HardwareDevices;

namespace AutoSampler {
    public class AutoSamplerPauseMessage
    {
        public const ushort PauseID_AddMoreDiluent = 1;
        public const ushort PauseID_AddMoreProbe = 2;
        
        public AutoSamplerPauseMessage()
        {
        }

        /// <summary>
        /// Only the two known codes map to a message; any other value throws ArgumentException.
        /// </summary>
        public static string GetMessage(ushort pause_id)
        {
            if (pause_id == PauseID_AddMoreDiluent)
            {
                return "Долейте разбавитель до отметки 10 мл";
            }
            if (pause_id == PauseID_AddMoreProbe)
            {
                return "Добавьте пробы";
            }
            throw new ArgumentException("pause_id");
        }
    }

    /// <summary>
    /// The default instance reports nothing moving and no pending long command, so
    /// IsReadyForCommand returns true for it.
    /// </summary>
    public class AutoSamplerStatus
    {
        /// <summary>
        /// Карусель вращается
        /// </summary>
        public bool IsCarouselMoving;

        /// <summary>
        /// Дозатор шагает
        /// </summary>
        public bool IsDispenserMoving;

        /// <summary>
        /// Манипулятор шагает
        /// </summary>
        public bool IsManipulatorMoving;

        /// <summary>
        /// Каретка дозатора шагает
        /// </summary>
        public bool IsShiftMoving;

        /// <summary>
        /// Сигнализация доступности команд, возвращающихся в Error_BusyDevice
        /// </summary>
        public bool LongCommandsComplete = true;
        /// <summary>
        /// Конструктор
        /// </summary>
        public AutoSamplerStatus()
        {
        }
        /// <summary>
        /// Готово ли устройство к выполнению команды?
        /// </summary>
        /// <returns></returns>
        public bool IsReadyForCommand()
        {
            // Ready only when no part is moving and no long command is pending.
            return (!this.IsCarouselMoving &&
                    !this.IsDispenserMoving &&
                    !this.IsManipulatorMoving &&
                    !this.IsShiftMoving &&
                    this.LongCommandsComplete);
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="status_from_device"></param>
        public AutoSamplerStatus(byte status_from_device)
        {
            // Bit values: 128 carousel, 64 dispenser, 32 manipulator, 16 shift, 8 busy; the lowest
            // three bits are ignored. Example: 136 (128 + 8) means the carousel is moving and the
            // device is busy, so it is not ready; 0 means ready.
            this.IsCarouselMoving = (status_from_device & 128) != 0;
            this.IsDispenserMoving = (status_from_device & 64) != 0;
            this.IsManipulatorMoving = (status_from_device & 32) != 0;
            this.IsShiftMoving = (status_from_device & 16) != 0;
            this.LongCommandsComplete = (status_from_device & 8) == 0; // если есть Busy, то занят
        }
        /// <summary>
        /// "Голый" клон
        /// </summary>
        /// <returns></returns>
        public AutoSamplerStatus Clone()
        {
            // Every field is a bool, so the memberwise copy is fully independent.
            return (AutoSamplerStatus)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Конфигурация автосамплера - хранит все параметры на одной форме
    /// </summary>
    public class AutoSamplerConfig
    {
        /// <summary>
        /// LoadFromFile compares the file's version with these to decide which optional keys to
        /// read.
        /// </summary>
        public static readonly int FormatVersion_Version1 = 1;
        public static readonly int FormatVersion_Version2 = 2;
        public static readonly int FormatVersion_Version3 = 3;
        public static readonly int FormatVersion_Version4 = 4;
        public static readonly int FormatVersion_Version5 = 5;

        public static readonly int CurrentFormatVersion = FormatVersion_Version5;

        /// <summary>
        /// Upper bound applied to ProbeTakingExtraSteps on load.
        /// </summary>
        public static readonly int ProbeTakingExtraStepsMaximum = 300;

        public CalibrationMeasurementMode CalibrationMeasurement;

        /// <summary>
        /// 50 мл
        /// </summary>
        public decimal CleaningVolume = 50;
        /// <summary>
        /// 2 раза
        /// </summary>
        public int CleaningCount = 2;

        public int ProbesCount = 34;
        public int ParallelsCount = 4;

        // 5 мкл любой пробы
        public decimal ProbeVolume = 5;

        public bool UseCustomPrograms = false; // false - старые программы, true - свежие

        // это на случай мутантных примеров
        public int ProbeTakingExtraSteps = ProbeTakingExtraStepsMaximum;
        // 126 - это то, что реально отдозировалось
        public decimal DispenserVolumeInMlOfOneStep = 0.126M;

        public bool ShowDeviceStatus = false;
        public int SleepTimeInMsAfterGivingProbeCommand = 2000;

        public AutoSamplerConfig()
        {
        }

        public AutoSamplerConfig Clone()
        {
            // All fields are value types (enum, decimal, int, bool), so the copy shares no state
            // with the original.
            return (AutoSamplerConfig)this.MemberwiseClone();
        }

        // ПОЛЕЗНЫЕ МЕТОДЫ

        public void SaveToFile(string filepath)
        {
            // Writes every field under the current version; decimals are stored as double.
            // XDocument parses the generated text before saving, so nothing is written unless the
            // text is well-formed XML.
            try
            {
                XMLAdvancedNet xmla = new XMLAdvancedNet();
                xmla.SetRaw("version", CurrentFormatVersion);

                xmla.SetRaw("program/name", "AutoSampler");

                xmla.SetRaw("calibration/mode", (int)CalibrationMeasurement);
                xmla.SetRaw("cleaning/volume", (double)CleaningVolume);
                xmla.SetRaw("cleaning/count", CleaningCount);

                xmla.SetRaw("measurement/probes", ProbesCount );
                xmla.SetRaw("measurement/parallels", ParallelsCount );

                xmla.SetRaw("measurement/probe_volume", (double)ProbeVolume);

                xmla.SetRaw("measurement/use_custom_programs", UseCustomPrograms);

                xmla.SetRaw("settings/probe_taking_extra_steps", ProbeTakingExtraSteps);
                xmla.SetRaw("settings/sleep_time_in_ms_after_giving_probe_command", SleepTimeInMsAfterGivingProbeCommand);
                xmla.SetRaw("settings/show_device_status", ShowDeviceStatus);
                xmla.SetRaw("conversion/dispenser_volume_in_ml_of_one_step", (double)DispenserVolumeInMlOfOneStep);

                XDocument.Parse(xmla.SaveMainToString()).Save(filepath);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// A file with a version above CurrentFormatVersion is rejected. Keys added in versions 3,
        /// 4 and 5 are read only when the file is at least that version, so older files leave those
        /// fields unchanged. Errors reach the caller, and fields assigned before the failing read
        /// keep their new values.
        /// </summary>
        public void LoadFromFile(string filepath)
        {
            try
            {
                // читаем из файла в строку
                string config_str = File.ReadAllText(filepath);

                XMLAdvancedNet xmla = new XMLAdvancedNet();
                xmla.LoadFromStringUnrooted(config_str, string.Empty);

                // проверяем версию
                int version = xmla.GetInt("version");
                if (version > CurrentFormatVersion)
                    throw new Exception(string.Format("Файл конфигурации имеет неподдерживаемую версию: {0}", version));

                CalibrationMeasurement = (CalibrationMeasurementMode)xmla.GetInt("calibration/mode");
                // Decimals pass through double, so they carry double's rounding.
                CleaningVolume = Convert.ToDecimal(xmla.GetDouble("cleaning/volume"));
                CleaningCount = (xmla.GetInt("cleaning/count"));

                ProbesCount = (xmla.GetInt("measurement/probes"));
                ParallelsCount = (xmla.GetInt("measurement/parallels"));

                ProbeVolume = Convert.ToDecimal(xmla.GetDouble("measurement/probe_volume"));
                UseCustomPrograms = xmla.GetBool("measurement/use_custom_programs");

                ProbeTakingExtraSteps = (xmla.GetInt("settings/probe_taking_extra_steps"));
                // Values above 300 are cut to 300; smaller ones, including negatives, pass
                // unchanged.
                if (ProbeTakingExtraSteps > ProbeTakingExtraStepsMaximum)
                {
                    ProbeTakingExtraSteps = ProbeTakingExtraStepsMaximum;
                }

                if (version >= FormatVersion_Version3)
                {
                    ShowDeviceStatus = xmla.GetBool("settings/show_device_status");
                }
                if (version >= FormatVersion_Version4)
                {
                    DispenserVolumeInMlOfOneStep = Convert.ToDecimal(xmla.GetDouble("conversion/dispenser_volume_in_ml_of_one_step"));
                }

                if (version >= FormatVersion_Version5)
                {
                    SleepTimeInMsAfterGivingProbeCommand = (xmla.GetInt("settings/sleep_time_in_ms_after_giving_probe_command"));
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Always uses a dot as the decimal separator, whatever the current culture.
        /// </summary>
        protected string DecimalToString(decimal d)
        {
            return SettingsStuff.SettingsXMLNumberFormater.ToStr(d);
        }

        protected decimal StringToDecimal(string s)
        {
            // o starts as a boxed decimal 0, so FromStr takes its decimal branch; if parsing
            // fails, o is not reassigned and 0 is returned. Example: "1.5" gives 1.5, "abc" gives
            // 0.
            object o = (decimal)0;
            SettingsStuff.SettingsXMLNumberFormater.FromStr(s, ref o);
            return (decimal)o;
        }
    }


    /// <summary>
    /// Класс для чтения статуса автосамплера
    /// </summary>
    public class AutoSamplerStatusRequester
    {
        private AbsorptionDevice absorptionDevice; // устройство

        public bool wasCancelled;
        public Exception cancelledByException;

        private CancellationTokenSource cancellationTokenSource;
        private CancellationToken cancellationToken;
        private Task workTask;

        private readonly TimeSpan SLEEPING_TIME = TimeSpan.FromMilliseconds(1);
        /// <summary>
        /// Status is polled every 200 ms, in 1 ms sleep slices so cancellation is seen quickly.
        /// </summary>
        private readonly TimeSpan PERIODIC_REQUESTS_TIME = TimeSpan.FromMilliseconds(200);
        /// <summary>
        /// Статус прочитан
        /// </summary>
        /// <param name="status"></param>
        public delegate void OnStatusReadOnSecondThreadDelegate(AutoSamplerStatus status);
        /// <summary>
        /// Будет вызван из SecondThread
        /// </summary>
        public OnStatusReadOnSecondThreadDelegate onStatusReadOnSecondThreadDelegate;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="absorption_device"></param>
        public AutoSamplerStatusRequester(AbsorptionDevice absorption_device)
        {
            this.absorptionDevice = absorption_device;
        }
        /// <summary>
        /// Выполняется ли работа
        /// </summary>
        public bool IsWorking
        {
            get
            {
                if (this.workTask == null) return false;
                // Same rule as in GraphRequester: any unfinished status counts as working, and a
                // stopped task's outcome is copied into wasCancelled and cancelledByException.
                bool isWorking = (this.workTask.Status == TaskStatus.Running || this.workTask.Status == TaskStatus.WaitingForActivation || this.workTask.Status == TaskStatus.WaitingForChildrenToComplete || this.workTask.Status == TaskStatus.WaitingToRun);
                if (!isWorking)
                {
                    this.wasCancelled = this.workTask.IsCanceled;
                    if (!this.workTask.IsCanceled && this.workTask.IsFaulted)
                    {
                        this.cancelledByException = this.workTask.Exception;
                    }
                }
                return isWorking;
            }
        }
        /// <summary>
        /// Запустить работу
        /// </summary>
        public bool Start()
        {
            // Refuses to start while a previous run is active and resets the stored outcome
            // otherwise.
            if (this.IsWorking) return false;
            this.wasCancelled = false;
            this.cancelledByException = null;
            this.cancellationTokenSource = new CancellationTokenSource();
            this.cancellationToken = cancellationTokenSource.Token;
            this.workTask = new Task(
                () => this.DoWork(),
                this.cancellationToken);
            this.workTask.Start();
            return true;
        }
        /// <summary>
        /// Отправить сигнал на отмену работы, асинхронный режим работы - метод сразу заканчивает свою работу
        /// </summary>
        public void FinishAskAndGo()
        {
            if (this.workTask == null) return;
            if (!this.cancellationTokenSource.IsCancellationRequested)
            {
                this.cancellationTokenSource.Cancel();
            }
        }
        /// <summary>
        /// The filtered AggregateException handler comes first, so a cancelled task is recorded as
        /// a cancellation; any other exception is stored. Returns false only on timeout.
        /// </summary>
        public bool FinishAskAndWait(int timeout_milliseconds)
        {
            if (this.workTask == null) return true;
            FinishAskAndGo();
            try
            {
                return workTask.Wait(TimeSpan.FromMilliseconds(timeout_milliseconds));
            }
            catch (AggregateException ae) when (ae.InnerException is OperationCanceledException)
            {
                this.wasCancelled = true;
                this.cancelledByException = null;
            }
            catch (OperationCanceledException)
            {
                this.wasCancelled = true;
                this.cancelledByException = null;
            }
            catch (Exception e)
            {
                this.wasCancelled = false;
                this.cancelledByException = e;
            }
            return true;
        }
        /// <summary>
        /// Отправляет информацию о статусе автосамплера
        /// </summary>
        public AutoSamplerStatus GetStatus()
        {
            // With no device attached, a default status is returned, which reads as ready.
            if (this.absorptionDevice == null)
                return new AutoSamplerStatus();

            return GetStatus(this.absorptionDevice);
        }
        /// <summary>
        /// Any exception from the device call becomes null, so callers, including the delegate,
        /// receive null on a failed read.
        /// </summary>
        public static AutoSamplerStatus GetStatus(AbsorptionDevice device)
        {
            try
            {
                return new AutoSamplerStatus(device.AutoSampler_GetStatus());
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Отправить сигнал на отмену работы, синхронный режим работы - метод заканчивает свою работу только после отмены
        /// </summary>
        public bool FinishAskAndWait()
        {
            return FinishAskAndWait(-1);
        }

        /// <summary>
        /// Each pass checks for cancellation, reads the status, and checks again so a status read
        /// after cancellation is not delivered. It then calls the delegate and waits out the poll
        /// period.
        /// </summary>
        private void DoWork()
        {
            while (true)
            {
                this.cancellationToken.ThrowIfCancellationRequested();
                var statudt = this.GetStatus();
                this.cancellationToken.ThrowIfCancellationRequested();
                if (null != this.onStatusReadOnSecondThreadDelegate)
                {
                    // Runs on the worker task's thread; an exception thrown by the handler ends
                    // the loop and faults the task.
                    this.onStatusReadOnSecondThreadDelegate(statudt);
                }
                var now = System.DateTime.Now;
                while (System.DateTime.Now < now + this.PERIODIC_REQUESTS_TIME)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    System.Threading.Thread.Sleep(this.SLEEPING_TIME);
                }
            }
        }
    }
}
