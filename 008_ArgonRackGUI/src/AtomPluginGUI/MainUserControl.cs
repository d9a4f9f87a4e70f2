/*
 * Runs an argon purge and vacuum unit from inside the spectrometer host. Host callbacks load the
 * config and create the device at first form creation, and a 300 ms timer then polls the device
 * for status and detector readings. Each tick feeds the flow and pressure graphs, the gas
 * consumption total, the pump statistics and every status label and indicator. Measurement
 * callbacks from the host check device state before a measurement starts, mark measurement
 * intervals on both graphs and write the last pressure into the stored result. The GUI_Update
 * methods read _DeviceStateCurrent, which only the timer tick assigns, and _LongBlowTimesLeft,
 * which the purge button and the tick share as a queue of pending strong purges.
 */
namespace AtomPluginGUI {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using AtomNET;
    using AtomPluginNet;
    using AtomPluginGUI.Program;
    using HardwareDevices;
    using AtomPluginGUI.Stuff;
    using System.Drawing.Text;
    using ZedGraph;
    using Ini;
    using AtomPluginGUI.Properties;
    using System.IO;

    public partial class MainUserControl : AtomPluginNetBaseClass {

        #region Plugin Interface

        public MainUserControl() {
            // The name is read from the device INI file before any control exists. The tooltip
            // starts as that name until the first status tick replaces it.
            _ExternalName = ATOM_Plugin_GetExternalName();
            _PanelAtomTooltip = _ExternalName;
            InitializeComponent();

            // This handler is attached to the process-wide Application.ThreadException event, so
            // it receives unhandled UI-thread exceptions from the whole host, not just from this
            // control.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(m_MyExceptionManager.OnThreadException);
            FixControlFlickering();
        }

        public override string ATOM_Plugin_GetExternalName() {
            // Returns the DeviceCaption value from the INI file beside the host executable, and
            // the default name whenever that value comes back null or empty.
            var deviceName = GetDeviceName();
            if (!string.IsNullOrEmpty(deviceName)) {
                return deviceName;
            }
            return _ExternalNameDefault;
        }

        public override string ATOM_Plugin_GetInternalName() {
            return _InternalName;
        }

        public override void ATOM_SetMiddleMan(AtomNET.MiddleMan _middleman) {
            m_pMiddleMan = _middleman;
        }

        /// <summary>
        /// The order matters here. The config comes first, then the device. Defaults are set before
        /// the device read so that a failed read still leaves usable settings. The graph helpers
        /// come next, and the timer is enabled last because the tick writes into those helpers.
        /// </summary>
        public override void ATOM_FormFirstTimeCreate() {
            _Config = new Config();
            var path = FindConfigPath();
            // A missing or unloadable config file is answered by writing the current _Config back
            // to disk, so the file exists after the first start.
            if (System.IO.File.Exists(path)) {
                try {
                    _Config.LoadFromFile(path);
                } catch (System.Exception ex) {
                    MessageBox.Show("Не удалось загрузить файл конфигурации:\n" + path + "\n\nОшибка:\n" + ex.Message);
                    SaveConfig();
                }
            } else {
                SaveConfig();
            }

            OnConfigChanged();
            
            CreateVacuumDevice();
            // ReadSettingsFromDevice swallows every failure, including a null device. These
            // defaults are therefore what the Y ranges and the settings dialog use until a real
            // read succeeds.
            InitDefaultDeviceSettings();
            ReadSettingsFromDevice();
            SuppressBMKhwareErrorMessages();

            // The helpers are built after the settings because their Y ranges are derived from
            // StrongBlow and VacuumHigh.
            InitDetectorVisualizationHelpers();

            timerDevice.Enabled = true;
        }

        public override System.UInt64 ATOM_Plugin_GetWindowPluginFlags() {
            return 5;
        }

        public override void ATOM_OnDestroy() {
            
        }

        public override void ATOM_PluginUnload() {
            // Called when the host unloads the plugin; after this the device field is null, so the
            // timer and all buttons become no-ops.
            Application.ThreadException -= new System.Threading.ThreadExceptionEventHandler(m_MyExceptionManager.OnThreadException);
            ReleaseVacuumDevice();
        }

        public override bool ATOM_Event_Window(ulong code, IntPtr pv) {
            return true;
        }

        public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv) {
            // PLANNAR_AUTORUN opens the plugin at most once per session, because
            // _PluginAutorunWasMade is never cleared. Every other callback is ignored until the
            // plugin has been shown at least once. The method always returns true.
            if ((AtomSupportPluginCallbacks)code == AtomSupportPluginCallbacks.PLANNAR_AUTORUN) {
                if (!_PluginAutorunWasMade) {
                    _PluginAutorunWasMade = true;
                    m_pMiddleMan.MAIN_StartPlugin(_InternalName);
                }
                return true;
            }

            // Если плагин не открывался ни разу, значит ему нельзя реагировать на события
            if (!_PluginWasOpenedAtLeastOnce) {
                return true;
            }

            switch ((AtomSupportPluginCallbacks)code) {
            case AtomSupportPluginCallbacks.ASK_READSIGNAL: {
                    // When the check allows the measurement, the switch breaks and pv is left
                    // untouched. Only when the operator declines the warning is TRUE written into
                    // pv.
                    if (_CheckAndAskIfExpositionShould()) {
                        break;
                    }

                    if (pv != IntPtr.Zero) {
                        MiddleMan.Stuff_FillPointerFromBOOL(pv, true);
                    }
                    // Говорим, что обработали
                    return true;
                }

            case AtomSupportPluginCallbacks.READSIGNAL: {
                    // If the panel was hidden and the config asks for it, the panel is opened and
                    // this is remembered so that READSIGNAL_FINISHED can close it again.
                    if (_Config.AutoOpenOnMeasurementStart && !_PluginIsVisible) {
                        _PluginWasOpenedViaReadSignalButton = true;
                        m_pMiddleMan.MAIN_StartPlugin(_InternalName);
                    }
                    
                    // While _InExposition is set, an Error state is shown as gray and invalid, and
                    // the purge and settings buttons are disabled.
                    _InExposition = true;

                    GUI_UpdateAll();

                    // One timestamp is shared by both graphs so that their measurement markers
                    // line up exactly.
                    var now = DateTime.Now;
                    _FlowSpeedHelper.AddMeasurementStart(now);
                    _PressureHelper.AddMeasurementStart(now);
                    break;
                }

            case AtomSupportPluginCallbacks.READSIGNAL_RESULTSAVE: {
                    SaveDataToSpectrumSPD();
                    break;
                }

            // An Error state with the panel hidden opens the panel so the operator sees it.
            // Otherwise a panel that READSIGNAL opened automatically is closed again, but only if
            // it is still visible.
            case AtomSupportPluginCallbacks.READSIGNAL_FINISHED: {
                    _InExposition = false;

                    GUI_UpdateAll();

                    var now = DateTime.Now;
                    _FlowSpeedHelper.AddMeasurementFinish(now);
                    _PressureHelper.AddMeasurementFinish(now);

                    if (_DeviceStateCurrent.ControllerState == VacuumDeviceControllerState.Error && !_PluginIsVisible) {
                        m_pMiddleMan.MAIN_StartPlugin(_InternalName);
                    } else if (_PluginWasOpenedViaReadSignalButton) {
                        _PluginWasOpenedViaReadSignalButton = false;
                        if (_PluginIsVisible) {
                            m_pMiddleMan.MAIN_StopPlugin(_InternalName);
                        }
                    }
                    break;
                }
            }

            return true;
        }

        public override bool ATOM_FormClosing() {
            return true;
        }

        public override bool ATOM_Plugin_GetPanelButton(out System.Drawing.Image image, out Int32 resource_id, out string tooltip) {
            // The panel bitmap is built lazily on first request. After that, each status tick
            // rebuilds it through _GUI_UpdatePanelButtonImageAndTooltip.
            image = _GetAtomPanelIcon();
            resource_id = Convert.ToInt32(Properties.Resources.AtomButtonBarID);
            tooltip = _PanelAtomTooltip;
            return true;
        }

        public override void ATOM_Plugin_VisibleChanged(bool visible) {
            // Any visibility change, including hiding, counts as having been opened; from then on
            // ATOM_Event_SupportPlugin handles measurement callbacks.
            _PluginIsVisible = visible;
            _PluginWasOpenedAtLeastOnce = true;
        }

        public override AtomIconToolbarCategory ATOM_Icon_ToolbarCategory() {
            return AtomIconToolbarCategory.PERSONAL_TOOLS;
        }

        public override Image ATOM_Icon_GetIcon() {
            return _GetAtomIcon(_PanelAtomIcon);
        }

        public override string ATOM_Icon_GetTooltip() {
            return _PanelAtomTooltip;
        }

        #endregion

        private void MainUserControl_Load(object sender, EventArgs e) {
            // empty
        }

        private string GetDeviceName() {
            // The INI path is resolved against the host startup directory, not the current working
            // directory.
            IniFile iniFile = new IniFile(Path.Combine(Path.GetFullPath(Application.StartupPath), DEVICENAME_FILE_INI));
            return iniFile.IniReadValue(DEVICENAME_INI_SECTION, DEVICENAME_INI_KEY);
        }

        private void CreateVacuumDevice() {
            // On failure the message is shown and the field stays null. The timer and every button
            // handler check for null and do nothing in that case.
            try {
                _VacuumDevice = new VacuumDevice(m_pMiddleMan.Helper_GetDeviceIntPtr());
            } catch (Exception e) {
                MessageBox.Show(e.Message);
                _VacuumDevice = null;
            }
        }

        private void ReleaseVacuumDevice() {
            // The field is cleared even when Dispose throws, so a second unload does not try to
            // dispose the same device again.
            try {
                if (_VacuumDevice != null) {
                    _VacuumDevice.Dispose();
                    _VacuumDevice = null;
                }
            } catch (Exception) {
                _VacuumDevice = null;
            }
        }

        private Bitmap _GetAtomIcon(AtomIcon icon) {
            // Maps the status icon enum to its embedded bitmap; any value not listed falls back to
            // the gray image.
            switch (icon) {
            case AtomIcon.OK: {
                    return Properties.Resources.AtomButtonImageOK;
                }
            case AtomIcon.Offline: {
                    return Properties.Resources.AtomButtonImageOffline;
                }
            case AtomIcon.Orange: {
                    return Properties.Resources.AtomButtonImageOrange;
                }
            case AtomIcon.Gray: {
                    return Properties.Resources.AtomButtonImageGray;
                }
            case AtomIcon.Error: {
                    return Properties.Resources.AtomButtonImageError;
                }
            default: {
                    return Properties.Resources.AtomButtonImageGray;
                }
            }
        }

        private Bitmap _GetAtomPanelIcon() {
            if (_PanelAtomBitmap == null) {
                _GenerateAtomPanelIcon();
            }

            return _PanelAtomBitmap;
        }

        private void SuppressBMKhwareErrorMessages() {
            // Without a device this does nothing, and a failing call is ignored so that startup
            // continues.
            if (_VacuumDevice == null) {
                return;
            }

            try {
                _VacuumDevice.BMKhwareErrorMessages(false);
            } catch (Exception) {
                // empty
            }
        }

        /// <summary>
        /// - True - есть активная ошибка вакуумного блока, требующая подтверждения измерения
        /// - False - измерение можно выполнять
        /// </summary>
        private bool _MakeOrUpdateErrorMessage(out string reason) {
            // The checks run in order. A queued or running purge blocks with a wait message. Any
            // controller state other than Ready, Error or Sleep blocks with an empty reason. Only
            // a flag-valid state turns the probe and gas flags into a reason. Example: Ready with
            // CheckProbe set and no purge queued gives true with the clamp message. Sleep and
            // Error both give false, because _AreFlagsValidByStatus accepts neither.
            var result = false;
            reason = string.Empty;

            if (_DeviceStateCurrent == null) {
                return true;
            }

            // A purge counts as in progress while the controller reports StrongBlow, or while
            // queued purges remain in _LongBlowTimesLeft between runs.
            var longBlowInProgress = _DeviceStateCurrent.ControllerState == VacuumDeviceControllerState.StrongBlow;
            if (_LongBlowTimesLeft > 0 || _DeviceStateCurrent.ControllerState == VacuumDeviceControllerState.StrongBlow) {
                longBlowInProgress = true;
            }

            var wrongState = _DeviceStateCurrent.ControllerState != VacuumDeviceControllerState.Ready
                             && _DeviceStateCurrent.ControllerState != VacuumDeviceControllerState.Error
                             && _DeviceStateCurrent.ControllerState != VacuumDeviceControllerState.Sleep;

            if (longBlowInProgress) {
                result = true;
                reason = "Дождитесь окончания продувки";

            } else if (wrongState) {
                result = true;
                reason = string.Empty;

            } else if (_AreFlagsValidByStatus(_DeviceStateCurrent)) {
                var error = _GetErrorString(_DeviceStateCurrent);
                if (!string.IsNullOrEmpty(error)) {
                    result = true;
                    reason = error;
                }
            }

            return result;
        }

        private bool _CheckAndAskIfExpositionShould() {
            var reason = string.Empty;
            var canBeginMeasurement = !_MakeOrUpdateErrorMessage(out reason);
            if (canBeginMeasurement) {
                // Всёо OK
                return true;
            }

            _ErrorMessage = new FormErrorMessage();
            _ErrorMessage.ReasonMessage = reason;
            // While this modal dialog is open, the Windows Forms timer keeps ticking on the UI
            // thread. _OnStatusRead then updates the reason in the dialog or reports the problem
            // as solved.
            _ErrorMessage.ShowDialog();

            DialogResult result;
            // The result is read and the field is cleared under the same lock that _OnStatusRead
            // takes, so that method sees either the live dialog or null.
            lock (_ErrorMessage) {
                result = _ErrorMessage.Result;
                _ErrorMessage = null;
            }

            // Yes or None lets the measurement proceed; any other result cancels it.
            if (result != DialogResult.Yes && result != DialogResult.None) {
                // Отменяем запуск измерения
                return false;
            }

            return true;
        }

        private void SaveConfig() {
            // Does nothing before a config exists. Write errors are shown to the operator and
            // never thrown.
            if (_Config == null) {
                return;
            }
            var path = FindConfigPath();
            try {
                _Config.SaveToFile(path);
            } catch (System.Exception ex) {
                MessageBox.Show("Не удалось сохранить файл конфигурации:\n" + path + "\n\nОшибка:\n" + ex.Message);
            }
        }

        private static string FindConfigPath() {
            // The config path is resolved against the host startup directory, giving an XML file
            // under its ini folder.
            return Path.Combine(Path.GetFullPath(Application.StartupPath), FILE_OPTIONS_XML);
        }

        private void InitDetectorVisualizationHelpers() {
            // Both helpers get the same format string and are prepared the same way; only the
            // graph, the label and the curve title differ.
            _FlowSpeedHelper = new DetectorVisualizationHelper();
            _FlowSpeedHelper.Graph = graphStreamSpeed;
            _FlowSpeedHelper.LabelPlace = labelFlowSpeed;
            _FlowSpeedHelper.LabelFormatString = "0.0";
            _FlowSpeedHelper.CurveTitle = "Скорость потока";
            _FlowSpeedHelper.Prepair();

            _PressureHelper = new DetectorVisualizationHelper();
            _PressureHelper.Graph = graphPressure;
            _PressureHelper.LabelPlace = labelPressure;
            _PressureHelper.LabelFormatString = "0.0";
            _PressureHelper.CurveTitle = "Давление";
            _PressureHelper.Prepair();

            _InitDetectorVisualizationHelpersYRanges();
        }

        private void _InitDetectorVisualizationHelpersYRanges() {
            // The flow axis keeps a small fixed negative margin. With the default StrongBlow of 3
            // the max is Math.Round(3 + 1 + 0.49) = Math.Round(4.49) = 4.
            _FlowSpeedHelper.YMin = -0.2;
            _FlowSpeedHelper.YMax = (double)Math.Round(_DeviceSettings.StrongBlow + 1.0m + 0.49m);
            _FlowSpeedHelper.UpdateYScale();

            // With the default VacuumHigh of 15 the max is Math.Round(22.5 + 2) = Math.Round(24.5)
            // = 24, since decimal rounding goes to even. YMin is then -24 × 0.05 = -1.2.
            _PressureHelper.YMax = (double)Math.Round((_DeviceSettings.VacuumHigh * 1.5m) + 2.0m);
            _PressureHelper.YMin = -Math.Abs(_PressureHelper.YMax) * 0.05;
            _PressureHelper.UpdateYScale();
        }

        private void _OnDeviceSettingsGot() {
            _InitDetectorVisualizationHelpersYRanges();
        }

        private void _RunStrongBlow() {
            try {
                // The request time is stored before the call. _StrongBlowModeHelper waits at least
                // _BlowRequestMinimumTimeSpan (1 s) after it before it trusts a Ready or other
                // state as the end of this purge.
                _LastBlowRequested = DateTime.Now;
                _VacuumDevice.RunStrongBlow();
            } catch (System.Exception e) {
                MessageBox.Show(e.Message);
            }
        }

        private void _PutToSleep() {
            try {
                _VacuumDevice.PutToSleep();
            } catch (System.Exception e) {
                MessageBox.Show(e.Message);
            }
        }

        private void ReadSettingsFromDevice() {
            try {
                // On success the flag is set and the Y ranges are recomputed. On any failure,
                // including a null device, the previous settings stay in place and the flag stays
                // false, so _DeviceSettingsReaderHelper can try again later.
                _DeviceSettings = _VacuumDevice.ReadSettings();
                _SettingsWereRead = true;
                _OnDeviceSettingsGot();
            } catch (System.Exception) {
                // empty
            }
        }

        private void InitDefaultDeviceSettings() {
            // These defaults are only placeholders until the device answers; they also set the
            // initial graph Y ranges.
            _DeviceSettings = new DeviceSettings();
            _DeviceSettings.StrongBlow = 3M;
            _DeviceSettings.NormalBlow = 0.1M;
            _DeviceSettings.WeakBlow = 0.5M;
            _DeviceSettings.StrongBlowTime = 3;
            _DeviceSettings.VacuumLow = 10M;
            _DeviceSettings.VacuumHigh = 15M;
            _DeviceSettings.TimeBeforeSleep = 300;
        }

        private void _ReadSettingsFromDeviceIfNeeded() {
            // Reads the settings only until the first read succeeds; later calls do nothing.
            if (!_SettingsWereRead) {
                ReadSettingsFromDevice();
            }
        }

        #region GUI events

        private void buttonSettings_Click(object sender, EventArgs e) {
            if (_VacuumDevice == null) {
                return;
            }

            // The settings are re-read so that the dialog shows the device's current values, not
            // the ones cached at startup.
            ReadSettingsFromDevice();
            if (_DeviceSettings == null) {
                return;
            }

            // The dialog gets a clone of the config, so cancelling leaves _Config untouched. Only
            // when Apply is set is the edited copy adopted and saved.
            var formSettings = new Settings(_Config.Clone(), _DeviceSettings);
            formSettings.ShowDialog();

            if (formSettings.Apply) {
                _Config = formSettings.Config;
                OnConfigChanged();
                SaveConfig();
            }

            formSettings.Dispose();
            formSettings = null;
        }

        private void OnConfigChanged() {
        }

        private void timerDevice_Tick(object sender, EventArgs e) {
            // Without a device the timer keeps firing but does nothing.
            if (_VacuumDevice == null) {
                return;
            }

            try {
                // If GetStatus throws, the whole tick is abandoned and a message box is shown. If
                // only the detector read fails, the inner catch skips the readings and the status
                // is still processed.
                var status = _VacuumDevice.GetStatus();

                double? lastTickConsumption = null;

                try {
                    // Cleared on every tick, so a failed read or a non-positive pressure leaves
                    // null, and SaveDataToSpectrumSPD then writes nothing.
                    _LastPressureValue = null;

                    var data = _VacuumDevice.RequestDetectorsData();

                    // Only strictly positive pressure is kept for saving. A reading of exactly 0
                    // is still plotted below but is not saved.
                    if (data.Pressure > 0) {
                        _LastPressureValue = data.Pressure;
                    }

                    // A negative flow means no reading. It is not added to the consumption total,
                    // the graph shows a gap, and the panel text becomes a dash.
                    if (data.FlowSpeed >= 0) {
                        _GasConsumption.Add(data.FlowSpeed);
                    }

                    labelGasConsumption.Text = string.Format("Расход: {0:0.00} л", _GasConsumption.TotalConsumption);

                    if (data.FlowSpeed >= 0) {
                        _FlowSpeedHelper.NewValue(data.FlowSpeed);
                        _PanelString_GasConsumption = string.Format("{0:0.0} л/мин", data.FlowSpeed);
                    } else {
                        _FlowSpeedHelper.SetEmptyValue();
                        _PanelString_GasConsumption = "- л/мин";
                    }

                    if (data.Pressure >= 0) {
                        // lastTickConsumption receives the pressure and stays null when the read
                        // failed or the pressure was negative; PumpStatistics.ProcessStatus gets
                        // it as it is.
                        lastTickConsumption = data.Pressure;
                        double pressure = data.Pressure;
                        // Values from 10000 Pa upward are shown in kPa, so 12345 Pa becomes "12.3
                        // кПа". The graph always receives the raw Pa value.
                        if (pressure >= 10000.0) {
                            pressure = pressure / 1000.0;
                            labelPressurePa.Text = "кПа";
                            _PanelString_Pressure = string.Format("{0:0.0} кПа", pressure);
                        } else {
                            labelPressurePa.Text = "Па";
                            _PanelString_Pressure = string.Format("{0:0.0} Па", pressure);
                        }
                        _PressureHelper.NewValue(data.Pressure);
                    } else {
                        _PressureHelper.SetEmptyValue();
                        _PanelString_Pressure = "- Па";
                    }
                } catch {}

                // These two helpers must see the new status before _OnStatusRead overwrites
                // _DeviceStateCurrent. _DeviceSettingsReaderHelper relies on the previous tick's
                // state to detect the move out of Unknown.
                _StrongBlowModeHelper(status);
                _DeviceSettingsReaderHelper(status);

                _OnStatusRead(status);
                // Pump statistics are fed after the GUI refresh, so the statistics label shows the
                // totals as of the previous tick.
                _PumpStatistics.ProcessStatus(status, lastTickConsumption);

            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void _StrongBlowModeHelper(VacuumDeviceState status) {
            // Strong blow mode management
            if (_LongBlowTimesLeft > 0) {
                if (status.ControllerState == VacuumDeviceControllerState.Ready) {
                    // The 1 s guard keeps a Ready state, read before the controller has switched
                    // into StrongBlow, from being counted as a finished purge.
                    if (_LastBlowRequested != DateTime.MinValue
                       && DateTime.Now - _LastBlowRequested >= _BlowRequestMinimumTimeSpan) {
                        _LongBlowTimesLeft--;
                        if (_LongBlowTimesLeft > 0) {
                            // Запускаем новую длинную продувку
                            _RunStrongBlow();
                        }
                    }
                } else if (status.ControllerState != VacuumDeviceControllerState.StrongBlow) {
                    // Any state other than Ready or StrongBlow, seen at least 1 s after a request,
                    // drops the whole remaining queue.
                    if (_LastBlowRequested != DateTime.MinValue
                       && DateTime.Now - _LastBlowRequested >= _BlowRequestMinimumTimeSpan) {
                        // Пока просто прекращаем бесполезную работу
                        _LongBlowTimesLeft = 0;
                    }
                }
            }
        }

        private void _DeviceSettingsReaderHelper(VacuumDeviceState status) {
            // Settings are read when the first state arrives or when the controller leaves
            // Unknown, that is, once the link comes up.
            if (_DeviceStateCurrent == null
               || _DeviceStateCurrent.ControllerState == VacuumDeviceControllerState.Unknown) {
                if (status.ControllerState != VacuumDeviceControllerState.Unknown) {
                    _ReadSettingsFromDeviceIfNeeded();
                }
            }
        }

        private void _OnStatusRead(VacuumDeviceState status) {
            // A clone is stored so that later changes to the object returned by the device cannot
            // alter the state the GUI and the measurement check read.
            _DeviceStateCurrent = status.Clone();
            // While the measurement warning is open, each tick re-runs the same check. The dialog
            // is told the problem is solved, or its reason text is refreshed.
            if (_ErrorMessage != null) {
                lock (_ErrorMessage) {
                    var reason = string.Empty;
                    var canBeginMeasurement = !_MakeOrUpdateErrorMessage(out reason);
                    if (canBeginMeasurement) {
                        // Всёо OK
                        _ErrorMessage.ProblemSolved();
                    } else {
                        _ErrorMessage.ReasonMessage = reason;
                        _ErrorMessage.UpdateState();
                    }
                }
            }

            // The GUI is refreshed after the dialog update so both reflect the same state.
            GUI_UpdateAll();

            _VacuumMarkUpdate();
        }

        private void _VacuumMarkUpdate() {
            // Opens one marked range on the pressure graph when the pump turns on and closes it
            // when the pump turns off. The IsMarkingRange check prevents a second start or finish
            // on later ticks.
            var pumpState = _DeviceStateCurrent.StatusOfPump;
            if (pumpState) {
                if (!_PressureHelper.IsMarkingRange()) {
                    var now = DateTime.Now;
                    _PressureHelper.AddMarkStart(now);
                }
            } else {
                if (_PressureHelper.IsMarkingRange()) {
                    var now = DateTime.Now;
                    _PressureHelper.AddMarkFinish(now);
                }
            }
        }

        private bool _AreFlagsValidForGUI(VacuumDeviceState status) {
            // An Error state is treated as invalid during a measurement and as valid otherwise.
            // All other states are judged by _AreFlagsValidByStatus.
            if (status.ControllerState == VacuumDeviceControllerState.Error
               && _InExposition) {
                // В момент экспозиции считаем индикаторы неактуальными,
                // чтобы создавалось ощущение синхронизации с работой
                // прибора УРС (ведь они используют один затвор).
                return false;
            }

            if (status.ControllerState == VacuumDeviceControllerState.Error) {
                return true;
            }

            return _AreFlagsValidByStatus(status);
        }

        private bool _AreFlagsValidByStatus(VacuumDeviceState status) {
            // Only StrongBlow, Ready, Measure and VacuumPumping make the flags meaningful;
            // Unknown, Sleep, Error and any other state give false.
            if (status.ControllerState == VacuumDeviceControllerState.StrongBlow ||
               status.ControllerState == VacuumDeviceControllerState.Ready ||
               status.ControllerState == VacuumDeviceControllerState.Measure ||
               status.ControllerState == VacuumDeviceControllerState.VacuumPumping) {
                return true;
            }

            if (status.ControllerState == VacuumDeviceControllerState.Unknown ||
               status.ControllerState == VacuumDeviceControllerState.Sleep) {
                return false;
            }

            return false;
        }

        private void GUI_UpdateBlowButton() {
            // The dot count is the current second mod 4, so the text cycles through 0–3 dots as
            // the timer redraws it. For example, two queued purges at second 14 show "Продувка
            // (2)..".
            if (_LongBlowTimesLeft > 0) {
                string strPoints = string.Empty;
                strPoints = new string('.', System.DateTime.Now.Second % 4);
                buttonBlow.Text = string.Format("Продувка ({0}){1}", _LongBlowTimesLeft, strPoints);
                buttonBlow.ImageKey = "fan_on";
            } else {
                buttonBlow.Text = "Продувка";
                buttonBlow.ImageKey = "fan_off";
            }
        }

        private void _GUI_ChangePanelState(Panel panel, bool valid, bool state) {
            // In a valid state, true selects the ON color and false the OFF color; an invalid
            // state always shows the gray color. Update forces an immediate repaint instead of
            // waiting for the message loop.
            if (valid) {
                panel.BackColor = state ?
                   _GasFlowIndicatorPerceptronHelper_ON_COLOR : _GasFlowIndicatorPerceptronHelper_OFF_COLOR;

            } else {
                panel.BackColor = _GasFlowIndicator_INVALID_COLOR;
            }

            panel.Update();
        }

        private void _GUI_ChangeProbePanelState(VacuumDeviceState status) {
            // CheckGasInside wins over CheckProbe, and only both clear shows "Готов". An invalid
            // state shows a dash instead of stale text.
            if (_AreFlagsValidForGUI(status)) {
                if (status.CheckGasInside) {
                    //  Нет пробы
                    labelProbeTextMain.Text = "Нет пробы";
                } else if (status.CheckProbe) {
                    //  Проба не прикреплена
                    labelProbeTextMain.Text = "Зажим";
                } else {
                    //  Проба присоединена
                    labelProbeTextMain.Text = "Готов";
                }
            } else {
                labelProbeTextMain.Text = "—";
            }
            labelProbeTextMain.Update();
        }

        private void _GUI_UpdateRecommendationMessage(VacuumDeviceState status) {
            var message = _GetRecommendationString(status);
            var isControlActualNow = _AreFlagsValidForGUI(status);
            // The hint appears only in Error, outside a measurement (when flags are valid) and
            // when a flag produced a message; in every other case the label is hidden and emptied.
            if (status.ControllerState == VacuumDeviceControllerState.Error && isControlActualNow && !string.IsNullOrEmpty(message)) {
                labelErrorMessage.Text = "Рекомендация: " + message;
                labelErrorMessage.Visible = true;
            } else {
                labelErrorMessage.Text = string.Empty;
                labelErrorMessage.Visible = false;
            }
        }

        private string _GetRecommendationString(VacuumDeviceState status) {
            // The flags are checked in the same priority as _GetErrorString, and the first set
            // flag wins. With no flag set the result is empty.
            if (status.CheckGasInside) {
                return "Проверьте наличие пробы и герметичность, после чего запустите продувку";

            } else if (status.CheckProbe) {
                return "Проверьте фиксацию зажимом, после чего запустите продувку";

            } else if (status.CheckGasEntrance) {
                return "Проверьте наличие газа на входе в прибор, после чего запустите продувку";

            } else if (status.CheckNoGasFlow) {
                return "Проверьте наличие потока газа, после чего запустите продувку";
            }
            return string.Empty;
        }

        private string _GetErrorString(VacuumDeviceState status) {
            // An empty result is what every caller treats as no error; the flag order decides
            // which message wins when several flags are set.
            if (status.CheckGasInside) {
                return "Нарушена герметичность, либо не установлена проба";

            } else if (status.CheckProbe) {
                return "Не зафиксирован зажим";

            } else if (status.CheckGasEntrance) {
                return "Давление аргона на входе регулятора потока";

            } else if (status.CheckNoGasFlow) {
                return "Нет давления газа";
            }
            return string.Empty;
        }

        private void GUI_UpdateStatus() {
            // Reads _DeviceStateCurrent, so this must not run before the first tick has stored a
            // state. A controller state not listed below leaves the label as it was.
            var status = _DeviceStateCurrent;

            if (status.ControllerState == VacuumDeviceControllerState.Sleep) {
                labelStatus.ForeColor = Color.WhiteSmoke;
                labelStatus.BackColor = _GUI_BACKGROUND_COLOR;
                labelStatus.Text = "Прибор находится в состоянии сна";

            } else if (status.ControllerState == VacuumDeviceControllerState.StrongBlow) {
                labelStatus.ForeColor = _GUI_StatusForeColor_ERROR;
                labelStatus.BackColor = _GUI_StatusBackColor_ERROR;
                labelStatus.Text = "Идёт сильная продувка";

            } else if (status.ControllerState == VacuumDeviceControllerState.Ready) {
                if (_LongBlowTimesLeft > 0) {
                    labelStatus.ForeColor = _GUI_StatusForeColor_ERROR;
                    labelStatus.BackColor = _GUI_StatusBackColor_ERROR;
                    labelStatus.Text = "Подготовка к следующей продувке";
                } else {
                    var error = _GetErrorString(status);
                    if (!string.IsNullOrEmpty(error)) {
                        labelStatus.ForeColor = _GUI_StatusForeColor_ERROR;
                        labelStatus.BackColor = _GUI_StatusBackColor_ERROR;
                        labelStatus.Text = error;
                    } else {
                        labelStatus.ForeColor = _GUI_StatusForeColor_OK;
                        labelStatus.BackColor = _GUI_StatusBackColor_OK;
                        labelStatus.Text = "Прибор готов к измерению";
                    }
                }

            } else if (status.ControllerState == VacuumDeviceControllerState.Measure) {
                labelStatus.ForeColor = _GUI_STATUS_COLOR;
                labelStatus.BackColor = _GUI_StatusBackColor_INFO;
                labelStatus.Text = "Идёт процесс измерения";

            } else if (status.ControllerState == VacuumDeviceControllerState.VacuumPumping) {
                labelStatus.ForeColor = _GUI_STATUS_COLOR;
                labelStatus.BackColor = _GUI_StatusBackColor_ERROR;
                labelStatus.Text = "Идёт процесс откачки вакуумным насосом";

            } else if (status.ControllerState == VacuumDeviceControllerState.Error) {
                // An Error state with no flag set shows the prefix followed by an empty reason.
                labelStatus.ForeColor = _GUI_STATUS_COLOR;
                labelStatus.BackColor = Color.FromArgb(140, 10, 0);
                labelStatus.Text = "Произошла ошибка: " + _GetErrorString(status);

            } else if (status.ControllerState == VacuumDeviceControllerState.Unknown) {
                labelStatus.ForeColor = Color.Black;
                labelStatus.BackColor = Color.White;
                labelStatus.Text = "Нет связи с устройством";
            }

            labelStatus.Update();

            var flagsAreValid = _AreFlagsValidForGUI(status);
            // The probe panel lights for either probe flag and the flow panel for either gas flag.
            // The pressure panel never lights and only switches between normal and invalid.
            _GUI_ChangePanelState(panelProbe, flagsAreValid, status.CheckProbe || status.CheckGasInside);
            _GUI_ChangePanelState(panelStreamSpeed, flagsAreValid, status.CheckGasEntrance || status.CheckNoGasFlow);
            _GUI_ChangePanelState(panelPressure, flagsAreValid, false);

            _GUI_UpdateRecommendationMessage(status);
            _GUI_ChangeProbePanelState(status);

            _GUI_UpdatePanelButtonImageAndTooltip();
        }

        private void _GUI_UpdatePanelButtonImageAndTooltip() {
            // A controller state not matched below keeps the previous icon but sets the tooltip to
            // null.
            var icon = _PanelAtomIcon;
            string tooltip = null;

            switch (_DeviceStateCurrent.ControllerState) {
            case VacuumDeviceControllerState.Sleep:
                icon = AtomIcon.Gray;
                tooltip = "Прибор находится в состоянии сна";
                break;
            case VacuumDeviceControllerState.StrongBlow:
                icon = AtomIcon.Orange;
                tooltip = "Идёт сильная продувка";
                break;
            case VacuumDeviceControllerState.Measure:
                icon = AtomIcon.OK;
                tooltip = "Идёт процесс измерения";
                break;
            case VacuumDeviceControllerState.VacuumPumping:
                icon = AtomIcon.Orange;
                tooltip = "Идёт процесс откачки вакуумным насосом";
                break;
            case VacuumDeviceControllerState.Unknown:
                icon = AtomIcon.Offline;
                tooltip = "Нет связи с устройством";
                break;
            case VacuumDeviceControllerState.Error:
                // During a measurement an Error state is shown gray with an empty tooltip,
                // matching the invalid indicators in _AreFlagsValidForGUI.
                if (_InExposition) {
                    icon = AtomIcon.Gray;
                    tooltip = string.Empty;
                } else {
                    icon = AtomIcon.Error;
                    tooltip = "Произошла ошибка: " + _GetErrorString(_DeviceStateCurrent);
                }
                break;
            case VacuumDeviceControllerState.Ready:
                if (_LongBlowTimesLeft > 0) {
                    icon = AtomIcon.Orange;
                    tooltip = "Подготовка к следующей продувке";
                } else {
                    var error = _GetErrorString(_DeviceStateCurrent);
                    if (!string.IsNullOrEmpty(error)) {
                        icon = AtomIcon.Error;
                        tooltip = "Прибор не готов к измерению: " + error;
                    } else {
                        icon = AtomIcon.OK;
                        tooltip = "Прибор готов к измерению";
                    }
                }
                break;
            }

            _PanelAtomIcon = icon;
            _PanelAtomTooltip = tooltip;
            // The panel bitmap is rebuilt and the host is asked to refresh on every status tick,
            // so the panel text follows the latest flow and pressure strings.
            _GenerateAtomPanelIcon();
            m_pMiddleMan.MAIN_RefreshGUI();
        }

        private void _GenerateAtomPanelIcon() {
            try {
                // The bitmap is 110×32 pixels: the status icon sits 8 pixels from the left, and
                // two text rows in the upper and lower halves show the flow and pressure strings.
                var outputIconWidth = 110;
                var outputIconHeight = 32;
                var interval = 8;

                // The previous bitmap is disposed before it is replaced, so _PanelAtomBitmap holds
                // the only live copy.
                if (_PanelAtomBitmap != null) {
                    _PanelAtomBitmap.Dispose();
                    _PanelAtomBitmap = null;
                }

                var icon = _GetAtomIcon(_PanelAtomIcon);
                if (icon == null) return;

                _PanelAtomBitmap = new Bitmap(outputIconWidth, outputIconHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                var graph = Graphics.FromImage(_PanelAtomBitmap);
                // The background is filled with the icon's top-left pixel color, so the icon's own
                // background merges with the panel.
                graph.Clear(icon.GetPixel(0, 0));

                var iconPosY = (_PanelAtomBitmap.Height - icon.Width) / 2;
                var iconRect = new Rectangle(interval, iconPosY, icon.Width, icon.Height);
                var iconRect2 = new Rectangle(0, 0, icon.Width, icon.Height);
                graph.DrawImage(icon, iconRect, iconRect2, GraphicsUnit.Pixel);

                var font = new Font(SystemFonts.DefaultFont.FontFamily, 12, FontStyle.Bold, GraphicsUnit.Pixel);
                // With a text height of 14 px, the first row is drawn at y = (16 − 14) / 2 − 1 = 0
                // and the second at y = 16 + 1 − 1 = 16.
                var textHeight = font.GetHeight(graph);

                graph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                // First Text
                if (!string.IsNullOrEmpty(_PanelString_GasConsumption)) {
                    graph.DrawString(_PanelString_GasConsumption, font, Brushes.White, interval + icon.Width + 2f, ((outputIconHeight / 2) - textHeight) / 2f - 1);
                }

                // Second Text
                if (!string.IsNullOrEmpty(_PanelString_GasConsumption)) {
                    graph.DrawString(_PanelString_Pressure, font, Brushes.White, interval + icon.Width + 2f, ((outputIconHeight / 2) + ((outputIconHeight / 2) - textHeight) / 2f - 1));
                }

                graph.Dispose();
                font.Dispose();

            } catch (Exception ex) {
                // Any drawing failure is caught here, so a bad bitmap never reaches the host
                // callback that asked for it.
                var message = ex.Message;
            }
        }

        private void graphStreamSpeed_ScrollEvent(object sender, ScrollEventArgs e) {
            // The graph being scrolled acts as the caller and the other graph follows its X range.
            GraphScrollProgressEvent(_FlowSpeedHelper, _PressureHelper);
        }

        private void graphPressure_ScrollEvent(object sender, ScrollEventArgs e) {
            GraphScrollProgressEvent(_PressureHelper, _FlowSpeedHelper);
        }

        private void graphStreamSpeed_ScrollDoneEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState) {
            GraphScrollProgressEvent(_FlowSpeedHelper, _PressureHelper);
        }

        private void graphPressure_ScrollDoneEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState) {
            GraphScrollProgressEvent(_PressureHelper, _FlowSpeedHelper);
        }

        private void GraphScrollProgressEvent(DetectorVisualizationHelper caller, DetectorVisualizationHelper slave) {
            // Only the slave is rescaled and redrawn; ZedGraph redraws the caller itself while
            // scrolling.
            graph_SyncXAxis(caller, slave);

            slave.UpdateYScale();
            slave.GraphAxisChangeAndRefresh();
        }

        private void graph_SyncXAxis(DetectorVisualizationHelper caller, DetectorVisualizationHelper slave) {
            // Any manual scroll or zoom stops both graphs from following live data.
            caller.AutoMovingScale = false;
            slave.AutoMovingScale = false;

            slave.Graph.GraphPane.XAxis.Scale.Min = caller.Graph.GraphPane.XAxis.Scale.Min;
            slave.Graph.GraphPane.XAxis.Scale.Max = caller.Graph.GraphPane.XAxis.Scale.Max;

            if (caller.XAutoMin != null) {
                // Following resumes when the caller's visible end has reached 90% of the auto span
                // past XAutoMin. With a 10-minute XTimeSpan, scrolling to within the last minute
                // switches both graphs back to live.
                if (caller.Graph.GraphPane.XAxis.Scale.Max >= (double)new XDate(caller.XAutoMin.Value + TimeSpan.FromTicks((long)(caller.XTimeSpan.Ticks * 0.9)))) {
                    caller.AutoMovingScale = true;
                    slave.AutoMovingScale = true;
                }
            }
        }

        private bool graph_DoubleClickEvent(ZedGraphControl sender, MouseEventArgs e) {
            // A double-click on either graph puts both back to live following with fresh scales.
            // Returning false lets ZedGraph's own double-click handling run as well.
            _FlowSpeedHelper.AutoMovingScale = true;
            _PressureHelper.AutoMovingScale = true;
            _FlowSpeedHelper.UpdateXScale();
            _FlowSpeedHelper.UpdateYScale();
            _PressureHelper.UpdateXScale();
            _PressureHelper.UpdateYScale();

            return false;
        }

        private void graph_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState) {
            // Both graphs stop following, and the X range of whichever graph was zoomed is copied
            // to the other before both Y scales are refreshed.
            _FlowSpeedHelper.AutoMovingScale = false;
            _PressureHelper.AutoMovingScale = false;
            if (sender == _PressureHelper.Graph) {
                graph_SyncXAxis(_PressureHelper, _FlowSpeedHelper);
            } else if (sender == _FlowSpeedHelper.Graph) {
                graph_SyncXAxis(_FlowSpeedHelper, _PressureHelper);
            }

            _PressureHelper.UpdateYScale();
            _PressureHelper.GraphAxisChangeAndRefresh();
            _FlowSpeedHelper.UpdateYScale();
            _FlowSpeedHelper.GraphAxisChangeAndRefresh();
        }

        private void graph_SizeChanged(object sender, EventArgs e) {
            var sender2 = sender as ZedGraphControl;
            if (sender2 == null) {
                return;
            }
            var SMALL_PERV_COORD = 200;
            var BIG_PERV_COORD = 300;
            var size = sender2.Size;
            // A graph under 200 px high or under 300 px wide hides its axis scales to leave room
            // for the curve. For example, 250×180 hides them and 400×250 shows them.
            if (size.Height < SMALL_PERV_COORD || size.Width < BIG_PERV_COORD) {
                sender2.GraphPane.XAxis.Scale.IsVisible = false;
                sender2.GraphPane.YAxis.Scale.IsVisible = false;
                sender2.GraphPane.Margin.Right = 10;
            } else {
                sender2.GraphPane.XAxis.Scale.IsVisible = true;
                sender2.GraphPane.YAxis.Scale.IsVisible = true;
                sender2.GraphPane.Margin.Right = 0;
            }
        }

        private void buttonBlow_Click(object sender, EventArgs e) {
            if (_VacuumDevice == null) {
                return;
            }

            // The first click starts a purge at once. Further clicks only lengthen the queue, and
            // _StrongBlowModeHelper starts those purges one after another.
            _LongBlowTimesLeft++;
            if (_LongBlowTimesLeft == 1) {
                // Запускаем....
                _RunStrongBlow();
            }

            GUI_UpdateBlowButton();
        }

        private void buttonPutToSleep_Click(object sender, EventArgs e) {
            if (_VacuumDevice == null) {
                return;
            }

            _PutToSleep();
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            // Asks the host to hide the plugin; the device and the timer keep running.
            m_pMiddleMan.MAIN_StopPlugin(_InternalName);
        }
        
        private void _GUI_SetButtonAccess(bool enabled) {
            buttonBlow.Enabled = enabled;
            buttonSettings.Enabled = enabled;
        }

        private void GUI_UpdateButtonAccess() {
            // Purge and settings are disabled during a measurement and with no link; sleep and
            // close stay available.
            var enabled = true;

            if (_InExposition) {
                enabled = false;
            } else if (_DeviceStateCurrent.ControllerState == VacuumDeviceControllerState.Unknown) {
                enabled = false;
            }

            _GUI_SetButtonAccess(enabled);
        }

        private void GUI_UpdatePumpStatus() {
            labelPumpStatus.Visible = _DeviceStateCurrent.StatusOfPump;
        }

        private void GUI_UpdatePumpStatistics() {
            // Nothing is shown until the statistics report enough data. Precision depends on the
            // percentage: 0.012 shows "0.012%", 0.123 shows "0.12%", 3.27 shows "3.3%" and 12.6 shows "13%",
            // each followed by the total hours with one decimal.
            var show = _PumpStatistics.IsAdequate;
            if (show) {
                if (_PumpStatistics.OnPercentage < 0.05) {
                    labelPumpStatistics.Text = string.Format("{0:0.000}% из {1:0.0} час.", _PumpStatistics.OnPercentage, 
                        _PumpStatistics.Total.TotalHours);
                } else if (_PumpStatistics.OnPercentage < 0.5) {
                    labelPumpStatistics.Text = string.Format("{0:0.00}% из {1:0.0} час.", _PumpStatistics.OnPercentage, 
                        _PumpStatistics.Total.TotalHours);
                } else if (_PumpStatistics.OnPercentage < 5) {
                    labelPumpStatistics.Text = string.Format("{0:0.0}% из {1:0.0} час.", _PumpStatistics.OnPercentage, 
                        _PumpStatistics.Total.TotalHours);
                } else {
                    labelPumpStatistics.Text = string.Format("{0}% из {1:0.0} час.", Math.Round(_PumpStatistics.OnPercentage),
                        _PumpStatistics.Total.TotalHours);
                }
            }
            labelPumpStatistics.Visible = show;
        }

        private void GUI_UpdateAll() {
            // The status update runs first because it also rebuilds the panel icon that the host
            // displays.
            GUI_UpdateStatus();
            GUI_UpdateBlowButton();
            GUI_UpdateButtonAccess();
            GUI_UpdatePumpStatus();
            GUI_UpdatePumpStatistics();
        }

        #endregion

        protected void SaveDataToSpectrumSPD() {
            // Nothing is written when no positive pressure was read on the last tick, or when the
            // storage block is empty or does not parse.
            if (m_pMiddleMan == null) return;

            if (_LastPressureValue != null) {
                var analyzeDataXml = m_pMiddleMan.STORAGE_GetXML_FromCurrentStorage(1329);
                if (string.IsNullOrEmpty(analyzeDataXml)) return;

                var resultXmlSettings = new XMLSettingsNet();
                var isLoadResultXmlSettings = resultXmlSettings.LoadFromString(analyzeDataXml);
                if (!isLoadResultXmlSettings) {
                    resultXmlSettings.Destroy();
                    return;
                }
                // A dot separator is forced so the stored value does not depend on the operator's
                // locale. For example, 12.3456 is stored as "12.346" under vacuum/pressure.
                var numberFormat = new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = "." };
                var _lastPressureValueString = string.Format(numberFormat, "{0:0.000}", _LastPressureValue);
                resultXmlSettings.Set("vacuum/pressure", _lastPressureValueString);
                var resultXmlString = resultXmlSettings.SaveToString();
                resultXmlSettings.Destroy();
                m_pMiddleMan.STORAGE_PutXML_ToCurrentStorage(1329, resultXmlString);
            }
        }

        private void labelPumpStatistics_Click(object sender, EventArgs e) {
            // Opens the pump log as a modal dialog; the timer keeps updating the panel behind it.
            var form = new FormVacuumLog(_PumpStatistics.VacuumLog);
            form.ShowDialog();
            form.Dispose();
        }
    }
}
