/*
 * Connects an optical channel switch to the host application through the MiddleMan interface, so
 * that each spectrum exposure is taken on a chosen channel and records which channel it used.
 * InjectDependencies must run before FormFirstTimeCreate, because the device is built from the
 * MiddleMan device handle and from the loaded Config. During an exposure the host calls
 * OnExpositionIsAboutStart, then OnExpositionStart, OnExpositionFinishing and OnExpositionFinish.
 * Along the way the code picks a channel, moves the device, writes channel data into the spectrum
 * XML and advances the measurement counter. Status polls arrive through OnStatusRead and feed the
 * shared status fields, the counter and any open MovingForm. Document changes arrive through
 * OnAtomDocumentChanged and may pin a channel.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HardwareDevice_OptoSwitch;
using AtomNET;
using AuxiliaryStuffNet;
using XMLAdvanced_Net;
using ICPSpectrometerGUI;
using Stuff;
using OptoSwitchGUI.Types;

namespace OptoSwitchGUI.Logic
{
    /// <summary>
    /// Holds all module state in one object: the two configurations, the device, the last two
    /// statuses, the per-channel measurement counter and the channel pinned by the document.
    /// </summary>
    public class Backend
    {
        /// <summary>
        /// Интерфейс к Атому - может быть null, если модуль запускается без него
        /// </summary>
        private AtomNET.MiddleMan middleMan = null;

        /// <summary>
        /// Stays null until CreateOptoSwitchDevice succeeds, and again after it fails or is
        /// released. Every method that moves the device checks it, or goes through
        /// Device_SetPosition, which throws when it is null.
        /// </summary>
        private HardwareDevice_OptoSwitch.OptoSwitchDevice optoSwitchDevice;
        /// <summary>
        /// Этот класс не имеет событий об изменении состояния. При необходимости, сюда должен вызываться метод для обработки изменения состояния.
        /// </summary>
        private StateModel stateModel = new StateModel();

        /// <summary>
        /// Этот класс не имеет событий об изменении состояния. При необходимости, сюда должен вызываться метод для обработки изменения состояния.
        /// </summary>
        public bool IsExpositionInProgress
        {
            get { return stateModel.IsExpositionInProgress; }
        }

        internal HardwareDevice_OptoSwitch.OptoSwitchDevice OptoSwitchDevice
        {
            get { return optoSwitchDevice; }
        }

        public static string InternalName
        {
            get { return "OptoSwitch"; }
        }

        public static string ExternalName
        {
            get { return "Коммутатор оптический 2x8"; }
        }

        public HardwareDevice_OptoSwitch.OptoSwitchStatus DeviceCurrentStatus
        {
            get { return deviceCurrentStatus; }
        }
        public HardwareDevice_OptoSwitch.OptoSwitchStatus DevicePreviousStatus
        {
            get { return devicePreviousStatus; }
        }

        /// <summary>
        /// Both file names are joined to AtomPathHelper.ConfigsDir by the FindFullPath helpers
        /// below.
        /// </summary>
        protected static readonly string ConfigXMLFilename = "OptoSwitch.xml";
        protected static readonly string ChannelsConfigXMLFilename = "OptoSwitch_Channels.xml";

        public Backend()
        {
        }

        /// <summary>
        /// У этого класса нет событий об изменениях. При необходимости, сюда нужно добавить рестарт автомата состояний.
        /// </summary>
        public void InjectDependencies(AtomNET.MiddleMan middle_man)
        {
            // The field is stored first, because OnConfigChanged, reached through
            // Config_Initialization, reads the document through middleMan.
            this.middleMan = middle_man;
            Config_Initialization();
            ChannelConfig_LoadOrInit();
        }

        /// <summary>
        /// A fresh Config replaces the current one before loading. If the file is missing or fails
        /// to load, the in-memory config is written back to that path so that a file exists next
        /// time.
        /// </summary>
        private void Config_Initialization()
        {
            config = new Config();
            string full_filename = Config_FindFullPath();
            if (System.IO.File.Exists(full_filename))
            {
                try
                {
                    config.LoadFromFile(full_filename);
                }
                catch (Exception exc)
                {
                    MyMessageBox.ShowError("Не удалось загрузить файл конфигурации:\n" + full_filename + "\n\nОшибка:\n" + exc.Message);
                    Config_Save();
                }
            }
            else
            {
                Config_Save();
            }

            // At this point the device is normally not created yet, so in practice this step only
            // refreshes the channel pinned by the document.
            OnConfigChanged();
        }

        private void Config_Save()
        {
            if (config == null)
            {
                return;
            }
            string full_filename = Config_FindFullPath();
            try
            {
                config.SaveToFile(full_filename);
            }
            catch (Exception exc)
            {
                MyMessageBox.ShowError("Не удалось сохранить файл конфигурации:\n" + full_filename + "\n\nОшибка:\n" + exc.Message);
            }
        }

        /// <summary>
        /// Reset runs before loading so that leftover channels do not mix with the ones loaded from
        /// the file. On a missing or unreadable file the defaults are built and written to disk
        /// immediately.
        /// </summary>
        private void ChannelConfig_LoadOrInit()
        {
            ChannelConfig.Reset();
            string full_filename = ChannelConfig_FindFullPath();
            if (System.IO.File.Exists(full_filename))
            {
                try
                {
                    ChannelConfig.LoadFromFile(full_filename);
                }
                catch (Exception exc)
                {
                    MyMessageBox.ShowError("Не удалось конфигурацию каналов из файла:\n" + full_filename + "\n\nОшибка:\n" + exc.Message);
                    ChannelConfig_InitDefault();
                    ChannelConfig_Save();
                }
            }
            else
            {
                ChannelConfig_InitDefault();
                ChannelConfig_Save();
            }
        }

        private void ChannelConfig_Save()
        {
            if (ChannelConfig == null)
            {
                return;
            }
            string full_filename = ChannelConfig_FindFullPath();
            try
            {
                ChannelConfig.SaveToFile(full_filename);
            }
            catch (Exception exc)
            {
                MyMessageBox.ShowError("Не удалось сохранить конфигурацию каналов в файл:\n" + full_filename + "\n\nОшибка:\n" + exc.Message);
            }
        }
        /// <summary>
        /// Builds eight channels with indexes 0 to 7 and names "Канал 1" to "Канал 8". Only the
        /// last one, index 7, is marked as the calibration channel.
        /// </summary>
        private void ChannelConfig_InitDefault()
        {
            ChannelConfig.Reset();
            ChannelConfig.Channels.Add(new Channel(0, "Канал 1"));
            ChannelConfig.Channels.Add(new Channel(1, "Канал 2"));
            ChannelConfig.Channels.Add(new Channel(2, "Канал 3"));
            ChannelConfig.Channels.Add(new Channel(3, "Канал 4"));
            ChannelConfig.Channels.Add(new Channel(4, "Канал 5"));
            ChannelConfig.Channels.Add(new Channel(5, "Канал 6"));
            ChannelConfig.Channels.Add(new Channel(6, "Канал 7"));
            ChannelConfig.Channels.Add(new Channel(7, "Канал 8"));
            ChannelConfig.Channels.Last().UseForCalibration = true;
        }

        /// <summary>
        /// Only the channel configuration is saved here. The main Config is already saved whenever
        /// its property setter runs.
        /// </summary>
        internal void OnClose()
        {
            ChannelConfig_Save();
        }

        private static string Config_FindFullPath()
        {
            return Path.Combine(AtomPathHelper.ConfigsDir, ConfigXMLFilename);
        }
        private static string ChannelConfig_FindFullPath()
        {
            return Path.Combine(AtomPathHelper.ConfigsDir, ChannelsConfigXMLFilename);
        }

        internal void FormFirstTimeCreate()
        {
            CreateOptoSwitchDevice();
        }

        /// <summary>
        /// If middleMan is null or the device constructor throws, the exception is shown and the
        /// field stays null. The module then runs with no device, and every move request is skipped
        /// or reported.
        /// </summary>
        private void CreateOptoSwitchDevice()
        {
            try
            {
                // Emulation mode is copied from config right after construction. OnConfigChanged
                // keeps it in step with the config later on.
                optoSwitchDevice = new HardwareDevice_OptoSwitch.OptoSwitchDevice(middleMan.Helper_GetDeviceIntPtr());
                optoSwitchDevice.EmulationMode = config.EmulationMode;
            }
            catch (Exception exc)
            {
                optoSwitchDevice = null;
                MyMessageBox.ShowException(exc);
            }
        }

        private void ReleaseOptoSwitchDevice()
        {
            try
            {
                if (optoSwitchDevice != null)
                {
                    optoSwitchDevice.Dispose();
                    optoSwitchDevice = null;
                }
            }
            catch (Exception)
            {
                // ignore
                optoSwitchDevice = null;
            }
        }

        /// <summary>
        /// Remembers the host's current automation mode before turning automation off.
        /// AtomAutomationMode_ReturnBack restores it only once, because -1 marks that there is
        /// nothing to restore.
        /// </summary>
        private void AtomAutomationMode_TurnOff()
        {
            backupAutomationSaveMode = middleMan.TABLE_Automation_Get();
            middleMan.TABLE_Automation_TurnOff();
        }

        private void AtomAutomationMode_ReturnBack()
        {
            if (backupAutomationSaveMode != -1)
            {
                middleMan.TABLE_Automation_Set(backupAutomationSaveMode);
                backupAutomationSaveMode = -1;
            }
        }

        internal void OnExpositionStart()
        {
            DateTime time_now = DateTime.Now;

            // The exposure flag is set here and cleared only in OnExpositionFinish.
            stateModel.IsExpositionInProgress = true;
            stateModel.ExpositionStartedTime = time_now;
        }
        /// <summary>
        /// Runs before OnExpositionFinish, while the spectrum storage is still current. A failure
        /// is shown to the user and does not stop the finish sequence.
        /// </summary>
        internal void OnExpositionFinishing()
        {
            try
            {
                SaveDataToSpectrumSPD();
            }
            catch (Exception exc)
            {
                MyMessageBox.ShowException(exc, "Не удалось сохранить XML данные в спектр", "Ошибка при сохранении XML в спектр");
            }
        }

        /// <summary>
        /// Reads the current spectrum XML, adds the switch state under spe/optoswitch, and puts it
        /// back. Each failure in that round trip throws ApplicationException.
        /// </summary>
        private void SaveDataToSpectrumSPD()
        {
            if (middleMan == null)
            {
                throw new ApplicationException("MiddleMan is not initialized");
            }
            string xml_string = middleMan.STORAGE_GetXML_FromCurrentStorage((int)AtomNET.StorageType.Spectr);
            if (string.IsNullOrEmpty(xml_string))
            {
                throw new ApplicationException("Could not get XML from current storage");
            }
            XMLAdvancedNet xml = new XMLAdvancedNet();
            if (!xml.LoadFromString(xml_string, string.Empty, false, false))
            {
                xml.Destroy();
                throw new ApplicationException("Failed to init XMLAdvancedNet with the XML of current storage");
            }

            try
            {
                // With no status, the index is written as InvalidChannel (-1). A position outside
                // the channel list writes no current_channel data at all.
                int? position = deviceCurrentStatus?.Position;
                if (!position.HasValue)
                {
                    xml.SetRaw("spe/optoswitch/current_channel/index", InvalidChannel);
                }
                else
                {
                    int channel_index = position.Value;
                    if (channel_index >= 0 && channel_index < ChannelConfig.Channels.Count)
                    {
                        Channel channel = ChannelConfig.Channels[channel_index];
                        // Both the index and the measurement number are written 1-based. For
                        // example, position 2 with 0 measurements done writes index 3 and
                        // measurement 1, with the default name "Канал 3".
                        xml.SetRaw("spe/optoswitch/current_channel/index", channel_index + 1);
                        xml.SetRaw("spe/optoswitch/current_channel/name", channel.Name);
                        xml.SetRaw("spe/optoswitch/current_channel/type", channel.UseForCalibration ? "calibration" : "normal");
                        xml.SetRaw("spe/optoswitch/current_channel/measurement", measurementsDoneForCurrentChannel + 1);
                    }
                }
                if (config.EnableChannelAutomation)
                {
                    if (config.AutomationFromDocument_Use)
                    {
                        int? fixed_channel = DocumentFixedChannel;
                        // Written as -1 when no channel is pinned, the same marker used in the
                        // binary document options.
                        xml.SetRaw("spe/optoswitch/automation/document_fixed_channel", fixed_channel.HasValue ? fixed_channel.Value : InvalidChannel);
                    }
                    if (config.AutomationByMeasurementsCount_Use)
                    {
                        xml.SetRaw("spe/optoswitch/automation/measurements_per_channel", config.AutomationByMeasurementsCount_MeasurementsPerChannel);
                    }
                }
                xml.SetRaw("spe/optoswitch/settings/emulation_mode", config.EmulationMode);

                xml_string = xml.SaveToString("spe");
                if (!middleMan.STORAGE_PutXML_ToCurrentStorage((int)AtomNET.StorageType.Spectr, xml_string))
                {
                    throw new ApplicationException("Failed to save modified XMLAdvancedNet to the current storage");
                }
            }
            finally
            {
                xml.Destroy();
            }
        }

        /// <summary>
        /// Returns false and warns the user when the status is unknown. If the device is still
        /// moving, it opens a modal MovingForm that accepts any target position. The form learns
        /// the device's progress only because OnStatusRead forwards each status to
        /// currentMovingForm while the dialog is open.
        /// </summary>
        internal bool WaitForMovementToFinishIfNeeded()
        {
            if (deviceCurrentStatus == null)
            {
                MyMessageBox.ShowError("Состояние устройства не определёно.\n\nЗапуск измерения будет отменён.");
                return false;
            }

            if (deviceCurrentStatus.MovingState != MovingState.Stopped)
            {
                currentMovingForm = new MovingForm(MovingForm.AnyTargetPosition);
                currentMovingForm.ShowDialog();
                MovingFormBackgroundWorkerResult frm_result = currentMovingForm.Result;
                currentMovingForm.Dispose();
                currentMovingForm = null;
                if (frm_result == null || !frm_result.Successful)
                {
                    MyMessageBox.ShowError("Ошибка при ожидании остановки переключения каналов.\n\nНевозможно использовать корректный калибровочный спектр.\n\nЗапуск измерения будет отменён.");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns false to cancel the exposure. When it returns true,
        /// measurementStartDevicePosition holds the position the measurement runs on, and
        /// OnExpositionFinishSuccessully uses that position. With automation off, no move happens
        /// and the current position, which may be null, is simply recorded.
        /// </summary>
        internal bool OnExpositionIsAboutStart()
        {
            if (WaitForMovementToFinishIfNeeded() == false)
            {
                return false;
            }

            int? current_position = deviceCurrentStatus?.Position;
            if (config.EnableChannelAutomation)
            {
                // No matter whether the device is able to move itself or on command, we need the position to be specified.
                // Otherwise, we won't be able to select the current calibration.
                if (current_position.HasValue == false)
                {
                    MyMessageBox.ShowError("Не определён текущий канал.\n\nПопробуйте установить какую-либо позицию коммутатора,\nэто необходимо для автоматизации переключения каналов.\n\nЗапуск измерения будет отменён.");
                    return false;
                }

                // Choosing target channel - document or logic
                int? device_new_channel = null;
                // A channel pinned by the document takes precedence. The measurement-count rule is
                // tried only when the document gives no channel.
                if (config.AutomationFromDocument_Use)
                {
                    device_new_channel = DocumentFixedChannel;
                }
                if (current_position.HasValue && !device_new_channel.HasValue && config.AutomationByMeasurementsCount_Use)
                {
                    // Before an exposure this usually keeps the current channel while it has
                    // measurements left. For example, with 3 measurements per channel and 1 done
                    // at position 4, it returns 4 if that channel is enabled; if channel 4 is
                    // disabled, it returns the next enabled channel.
                    device_new_channel = GetNextPosition(current_position.Value);
                    if (!device_new_channel.HasValue)
                    {
                        MyMessageBox.ShowError("Не определён следующий канал для измерезний.\n\nЗапуск измерения будет отменён.");
                        return false;
                    }
                }

                // Setting the channel - here also checking if not moves already
                if (device_new_channel.HasValue && current_position != device_new_channel)
                {
                    try
                    {
                        // Device_SetPosition also resets measurementsDoneForCurrentChannel, so the
                        // new channel starts its own count.
                        Device_SetPosition(device_new_channel.Value);
                    }
                    catch
                    {
                        MyMessageBox.ShowError("Ошибка при установке канала.\n\nЗапуск измерения будет отменён.");
                        return false;
                    }
                    // The form waits for this exact target. Its result decides whether the
                    // exposure may start.
                    currentMovingForm = new MovingForm(device_new_channel.Value);
                    currentMovingForm.ShowDialog();
                    MovingFormBackgroundWorkerResult frm_result = currentMovingForm.Result;
                    currentMovingForm.Dispose();
                    currentMovingForm = null;
                    if (frm_result == null || !frm_result.Successful)
                    {
                        MyMessageBox.ShowError("Ошибка при ожидании установки канала.\n\nНевозможно использовать корректный калибровочный спектр.\n\nЗапуск измерения будет отменён.");
                        return false;
                    }
                    current_position = device_new_channel.Value;
                }

                if (!current_position.HasValue)
                {
                    MyMessageBox.ShowError("Не определён текущий канал.\n\nНевозможно использовать корректный калибровочный спектр.\n\nЗапуск измерения будет отменён.");
                    return false;
                }
            }
            measurementStartDevicePosition = current_position;
            return true;
        }

        /// <summary>
        /// Searches forward from from_position, wrapping around, for the first enabled channel. The
        /// search starts at the same channel while it still has measurements left, and at the next
        /// channel once the quota is used up. For example, with 8 channels, from 7 and the quota
        /// used up, skip 1 gives (7+1)%8=0. If channel 0 is disabled, skip 2 gives 1. Returns null
        /// if no channel is enabled. The list must not be empty.
        /// </summary>
        private int? GetNextPosition(int from_position)
        {
            int skip_counter_start = (measurementsDoneForCurrentChannel < config.AutomationByMeasurementsCount_MeasurementsPerChannel) ? 0 : 1;
            // The bound is <=, so a search that starts at skip 1 still ends by checking
            // from_position itself.
            for (int skip_count = skip_counter_start; skip_count <= ChannelConfig.Channels.Count; skip_count++)
            {
                int new_position = (from_position + skip_count) % ChannelConfig.Channels.Count;
                if (ChannelConfig.Channels[new_position].IsEnabled)
                {
                    return new_position;
                }
            }
            return null;
        }

        internal void OnExpositionCanceledBeforeStart()
        {
        }

        /// <summary>
        /// The exposure flag is cleared first, whether the read was interrupted or not.
        /// </summary>
        internal void OnExpositionFinish(bool read_interrupted)
        {
            stateModel.IsExpositionInProgress = false;
            if (read_interrupted == false)
            {
                OnExpositionFinishSuccessully();
            }
            else
            {
                OnExpositionFinishFailed();
            }
        }
        private void OnExpositionFinishFailed()
        {
            /* пусто */
        }
        /// <summary>
        /// Counts the finished measurement and moves the switch ahead of the next exposure. This is
        /// skipped when the count rule is off or a document-pinned channel governs the choice.
        /// </summary>
        private void OnExpositionFinishSuccessully()
        {
            bool involve_measurements_per_channel = config.EnableChannelAutomation && config.AutomationByMeasurementsCount_Use;
            bool fixed_by_async_spectrum = config.EnableChannelAutomation && config.AutomationFromDocument_Use && DocumentFixedChannel.HasValue;
            if (involve_measurements_per_channel && !fixed_by_async_spectrum)
            {
                // Uses the position recorded at exposure start, not the live status, so the count
                // belongs to the channel the measurement was actually taken on.
                int? previous_position = this.measurementStartDevicePosition;
                if (!previous_position.HasValue)
                {
                    return;
                }
                int previous_position_indexed = previous_position.Value;
                if (previous_position_indexed < 0 || previous_position_indexed >= ChannelConfig.Channels.Count)
                {
                    return;
                }
                // The counter is raised before GetNextPosition so that the just-finished
                // measurement counts toward the quota. For example, with 2 per channel and this
                // being the second measurement, the count becomes 2 and the search moves to the
                // next enabled channel.
                this.measurementsDoneForCurrentChannel += 1;

                int? new_position = GetNextPosition(previous_position_indexed);
                if (!new_position.HasValue)
                {
                    return;
                }

                if (DeviceCurrentStatus?.Position != new_position && optoSwitchDevice != null)
                {
                    try
                    {
                        Device_SetPosition(new_position.Value);
                    }
                    catch (Exception exc)
                    {
                        MyMessageBox.ShowException(exc);
                    }
                }
            }
        }

        public void OnAtomDocumentChanged()
        {
            UpdateDevicePositionIfNeeded();
        }

        /// <summary>
        /// Keeps documentFixedChannel in step with the config and the current document. It is
        /// cleared when document automation is off. When a channel is pinned and differs from the
        /// device position, including when the position is unknown, the device is moved there.
        /// Errors are shown, not thrown.
        /// </summary>
        public void UpdateDevicePositionIfNeeded()
        {
            if (!config.EnableChannelAutomation || !config.AutomationFromDocument_Use)
            {
                this.documentFixedChannel = null;
                return;
            }
            this.documentFixedChannel = ExtractDocumentFixedChannel();
            if (!this.documentFixedChannel.HasValue)
            {
                return;
            }

            int? current_position = DeviceCurrentStatus?.Position;
            if (current_position != documentFixedChannel)
            {
                if (optoSwitchDevice != null)
                {
                    try
                    {
                        Device_SetPosition(documentFixedChannel.Value);
                    }
                    catch (Exception exc)
                    {
                        MyMessageBox.ShowException(exc);
                    }
                }
            }
        }

        /// <summary>
        /// Можно использовать и как эвент "OnBackendProbablyChanged()"
        /// </summary>
        internal void OnConfigChanged()
        {
            // Called from Config_Initialization and from outside. The Config property setter only
            // saves, so callers rely on this method to push a changed config to the device and to
            // the document channel.
            if (optoSwitchDevice != null)
            {
                optoSwitchDevice.EmulationMode = config.EmulationMode;
            }
            UpdateDevicePositionIfNeeded();
        }

        /// <summary>
        /// Stores Clone results of the incoming status, shifting the old current status into
        /// previous. On the first call previous stays null. A change of position or moving state
        /// resets the per-channel counter, so a move made by any means starts a new count.
        /// </summary>
        internal void OnStatusRead(HardwareDevice_OptoSwitch.OptoSwitchStatus status)
        {
            if (deviceCurrentStatus != null)
            {
                devicePreviousStatus = deviceCurrentStatus?.Clone();
            }
            deviceCurrentStatus = status?.Clone();

            if ((deviceCurrentStatus?.Position != devicePreviousStatus?.Position) || (deviceCurrentStatus?.MovingState != devicePreviousStatus?.MovingState))
            {
                measurementsDoneForCurrentChannel = 0;
            }

            // The raw status is forwarded to a MovingForm opened by
            // WaitForMovementToFinishIfNeeded or OnExpositionIsAboutStart, if one is open.
            currentMovingForm?.OnStatusRead(status);
        }

        /// <summary>
        /// Out-of-range indexes are ignored. The change stays in memory until ChannelConfig_Save
        /// runs, for example in OnClose.
        /// </summary>
        internal void Channel_SetDisabled(int channel_index, bool disable)
        {
            if (channel_index < 0 || channel_index >= ChannelConfig.Channels.Count)
            {
                return;
            }
            ChannelConfig.Channels[channel_index].IsEnabled = !disable;
        }

        /// <summary>
        /// Turning the flag on clears it on every other channel, so there is at most one
        /// calibration channel. Turning it off clears only this channel and can leave none.
        /// </summary>
        internal void Channel_SetUseForCalibration(int channel_index, bool use_for_calibration)
        {
            if (channel_index < 0 || channel_index >= ChannelConfig.Channels.Count)
            {
                return;
            }
            ChannelConfig.Channels[channel_index].UseForCalibration = use_for_calibration;

            if (use_for_calibration)
            {
                for (int i = 0; i < ChannelConfig.Channels.Count; i++)
                {
                    if (channel_index != i)
                    {
                        ChannelConfig.Channels[i].UseForCalibration = false;
                    }
                }
            }
        }

        /// <summary>
        /// Throws MyExceptionError when there is no device. Callers either catch it or check the
        /// device first. A successful command resets the measurement counter.
        /// </summary>
        internal void Device_SetPosition(int channel_index)
        {
            if (optoSwitchDevice == null)
            {
                throw new MyExceptionError("Device is not initialized");
            }
            {
                optoSwitchDevice.SetPositionIndex(channel_index);
                measurementsDoneForCurrentChannel = 0;
            }
        }

        /// <summary>
        /// The options blob is two Int32 values written by BinaryWriter: SPDStorage_FormatVersion,
        /// then the channel index or InvalidChannel (-1). For example, channel 5 gives 8 bytes
        /// holding 1 and 5. It is stored in the document under the switch's options tag.
        /// </summary>
        private static bool SaveOptionsToCurrentDocument(AtomNET.MiddleMan middleMan, int? document_fixed_channel)
        {
            bool result = false;

            MemoryStream ms = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(ms, Encoding.UTF8))
            {
                writer.Write(SPDStorage_FormatVersion);
                writer.Write(document_fixed_channel.HasValue ? document_fixed_channel.Value : InvalidChannel);

                byte[] buffer = ms.ToArray();
                result = middleMan.SERIALIZER_SaveToCurrentDocument(buffer, HardwareDevice_OptoSwitch.OptoSwitchDevice.ISTORAGE_TAG_OPTOSWITCH_FILE_OPTIONS);
            }

            return result;
        }
        /// <summary>
        /// Returns false for a missing MiddleMan, a failed or empty read, or a format other than
        /// SPDStorage_FormatVersion. A stored negative channel, such as -1, comes back as true with
        /// a null channel.
        /// </summary>
        private static bool LoadOptionsFromCurrentDocument(AtomNET.MiddleMan middleMan, out int? document_fixed_channel)
        {
            byte[] buffer = null;
            document_fixed_channel = null;

            if (middleMan == null)
            {
                return false;
            }

            if (!middleMan.SERIALIZER_LoadFromCurrentDocument(ref buffer, HardwareDevice_OptoSwitch.OptoSwitchDevice.ISTORAGE_TAG_OPTOSWITCH_FILE_OPTIONS))
            {
                return false;
            }

            if (buffer == null || buffer.Length == 0)
            {
                return false;
            }

            MemoryStream ms = new MemoryStream(buffer);
            System.IO.BinaryReader reader = new System.IO.BinaryReader(ms, System.Text.Encoding.Default);
            int format = reader.ReadInt32();
            if (format != SPDStorage_FormatVersion)
            {
                return false;
            }

            int channel = reader.ReadInt32();
            if (channel < 0)
            {
                document_fixed_channel = null;
            }
            else
            {
                document_fixed_channel = channel;
            }

            return true;
        }

        /// <summary>
        /// Turns every load failure into null, so "no pinned channel" and "could not read" look the
        /// same to callers.
        /// </summary>
        private int? ExtractDocumentFixedChannel()
        {
            int? document_channel_number;
            if (!LoadOptionsFromCurrentDocument(middleMan, out document_channel_number))
            {
                return null;
            }

            return document_channel_number;
        }

        /// <summary>
        /// Writes the index into the document, marks the document modified on success, then reads
        /// the value back. This way the cached channel matches what the document actually holds,
        /// even after a failed write. The device is not moved here.
        /// </summary>
        internal void PushChannelToTheDocument(int index)
        {
            if (!SaveOptionsToCurrentDocument(middleMan, index))
            {
                MyMessageBox.ShowError("Не удалось привязать канал к документу");
            }
            else
            {
                MarkDocumentModifiedIfPossible();
            }
            this.documentFixedChannel = ExtractDocumentFixedChannel();
        }

        private void MarkDocumentModifiedIfPossible()
        {
            middleMan.MAIN_DocumentSetModifiedFlag(true);
        }

        /// <summary>
        /// Equals InternalName, "OptoSwitch".
        /// </summary>
        public readonly string ExportSettingsID = InternalName;

        /// <summary>
        /// Must match between SaveOptionsToCurrentDocument and LoadOptionsFromCurrentDocument,
        /// otherwise stored options are rejected on load.
        /// </summary>
        public readonly static int SPDStorage_FormatVersion = 1;
        public readonly static int InvalidChannel = -1;
        private int backupAutomationSaveMode = -1;
        protected Config config = new Config();
        public ChannelConfiguration ChannelConfig { get; private set; } = new ChannelConfiguration();
        /// <summary>
        /// Assigning a config saves it to disk at once. OnConfigChanged still has to be called for
        /// the device and the document channel to follow.
        /// </summary>
        public Config Config
        {
            get { return config; }
            set {
                config = value;
                Config_Save();
            }
        }

        private HardwareDevice_OptoSwitch.OptoSwitchStatus deviceCurrentStatus;
        private HardwareDevice_OptoSwitch.OptoSwitchStatus devicePreviousStatus;
        /// <summary>
        /// Set only by OnExpositionIsAboutStart. It is read after a successful exposure to decide
        /// which channel the measurement counted for.
        /// </summary>
        private int? measurementStartDevicePosition;
        /// <summary>
        /// Non-null only while a modal wait dialog is shown. OnStatusRead uses it to forward
        /// statuses.
        /// </summary>
        private MovingForm currentMovingForm;
        /// <summary>
        /// Measurements finished on the current channel. It goes back to 0 on any position or
        /// moving-state change and on every Device_SetPosition call.
        /// </summary>
        private int measurementsDoneForCurrentChannel = 0;
        private int? documentFixedChannel = null;
        /// <summary>
        /// Номер выбранного канала, null если не выбран
        /// </summary>
        public int? DocumentFixedChannel
        {
            get { return documentFixedChannel; }
        }
    }

    /// <summary>
    /// Plain holder for exposure state, with no change notifications. It is written only by the
    /// Backend exposure handlers.
    /// </summary>
    class StateModel
    {
        public bool IsExpositionInProgress { get; internal set; } = false;
        public DateTime ExpositionStartedTime { get; internal set; } = DateTime.MinValue;
    }

}
