/*
 * Acts as a plugin control that the host reaches through MiddleMan: it monitors a vacuum device
 * and controls its gas blows. The host first calls ATOM_SetMiddleMan and then
 * ATOM_FormFirstTimeCreate. That call creates the VacuumDevice, reads its settings, builds the two
 * graph helpers and starts timerDevice, which fires every 300 ms. Each tick polls the device state
 * and the detector readings, then feeds the graphs, gas consumption, pump statistics and status
 * labels. It also redraws the host panel bitmap, with deviceStateCurrent as the state that all
 * GUI_* methods share. Blow sequences run through RunBlows, and each status read advances them in
 * StrongBlowModeHelper. Before an exposure, the host asks ATOM_Event_SupportPlugin, which may
 * start auto blows and show a blocking dialog that lists the reasons not to start.
 */
using AtomNET;
using AuxiliaryStuffNet;
using HardwareDevices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
using ENUMS_ATOM;
using Stuff;
using XMLAdvanced_Net;
using ArgonRackGUI.Program;
using ArgonRackGUI.Stuff;

namespace ArgonRackGUI
{
    public partial class MainUserControl : AtomPluginNet.AtomPluginNetBaseClass
    {
        protected global::Stuff.MyExceptionManager myExceptionManager = new global::Stuff.MyExceptionManager();

        /// <summary>
        /// Relative to Application.StartupPath; Config_FindFullPath combines the two, so the config
        /// always sits next to the executable rather than in the current directory.
        /// </summary>
        protected static readonly string FILE_OPTIONS_XML = @"ini\ArgonRack.xml";

        /// <summary>
        /// These three values locate an INI entry that GetDeviceCaption_FromPelmeTro reads.
        /// ATOM_Plugin_GetExternalName uses it only when the config has no DeviceCaption.
        /// </summary>
        protected static readonly string DEVICENAME_INI_FILE = @"HDLL\Вакуумный.ini";
        protected static readonly string DEVICENAME_INI_SECTION = "Common";
        protected static readonly string DEVICENAME_INI_KEY = "DeviceCaption";

        /// <summary>
        /// Last fallback for the external name, used when neither the config nor the INI file gives
        /// a caption.
        /// </summary>
        protected static readonly string ExternalNameDefault = "Гранд-Эксперт";

        /// <summary>
        /// Replaced as a whole object by InitConfig and by an applied SettingsForm, never edited in
        /// place, so code holding an old reference keeps old values.
        /// </summary>
        protected Config config = new Config();

        protected string externalName = ExternalNameDefault;

        /// <summary>
        /// Identifier passed to MAIN_StartPlugin and MAIN_StopPlugin to open or close this plugin's
        /// own window.
        /// </summary>
        protected static readonly string _InternalName = "ArgonRack";

        /// <summary>
        /// Hardware type key for the storage XML that SaveDataToSpectrumSPD reads and writes back.
        /// </summary>
        private const int PressureOfVacuumHardwareType = 1329;

        /// <summary>
        /// Set by ATOM_SetMiddleMan; most host calls (refresh, start/stop plugin, storage) go
        /// through it, so it must be set before ATOM_FormFirstTimeCreate runs.
        /// </summary>
        private MiddleMan middleMan;
        /// <summary>
        /// Null when construction failed in CreateVacuumDevice or after ReleaseVacuumDevice; most
        /// entry points check for null and do nothing in that case.
        /// </summary>
        private VacuumDevice vacuumDevice;
        private DetectorVisualizationHelper flowSpeedHelper;
        private DetectorVisualizationHelper pressureHelper;
        private bool deviceSettingsWereRead;
        /// <summary>
        /// True between SP_CODE_START_EXPOSITION and SP_CODE_END_EXPOSITION_GOOD. While set, an
        /// Error state is shown as gray and silent, and the blow and sleep buttons are disabled.
        /// </summary>
        private bool isInExposition;
        /// <summary>
        /// Host support events other than autorun are ignored until the host has reported a
        /// visibility change at least once.
        /// </summary>
        private bool pluginWasOpenedAtLeastOnce;
        /// <summary>
        /// Strong blows still owed in the current sequence, the one currently running included.
        /// RunBlows adds to it, and StrongBlowModeHelper decrements it and starts the next blow.
        /// Zero means no sequence is active.
        /// </summary>
        private volatile int longBlowTimesLeft;
        /// <summary>
        /// Marks the current sequence as started by MakeAutoBlowIfNeeded, which only changes the
        /// wording of the wait reason shown in the pre-exposure dialog.
        /// </summary>
        private volatile bool autoBlowIsInProgress;
        /// <summary>
        /// Non-null only while the pre-exposure dialog is open, so OnStatusRead can refresh its
        /// reasons on each timer tick during ShowDialog.
        /// </summary>
        private FormErrorMessage errorMessage;
        private bool pluginAutorunWasMade;
        private Bitmap panelAtomBitmap;
        private bool pluginIsVisible;
        /// <summary>
        /// Set when the plugin opened itself for a measurement, so that the end-of-exposure handler
        /// closes it again.
        /// </summary>
        private bool pluginWasOpenedViaReadSignalButton;
        /// <summary>
        /// Latest strictly positive pressure reading, or null when the last reading was missing or
        /// not positive. It drives the value saved to the spectrum XML and the pump statistics.
        /// </summary>
        private double? lastPressureValue;
        /// <summary>
        /// Once set, later exceptions from the timer tick are swallowed without a message box for
        /// the rest of the plugin's life.
        /// </summary>
        private volatile bool errorMessageOfVacuumDeviceWasShown;

        private readonly GasConsumption gasConsumption = new GasConsumption();
        private readonly AutoBlowHelper autoBlowHelper = new AutoBlowHelper();

        /// <summary>
        /// Holds the flow speed text (for example "2.5 л/мин"), not the consumption total.
        /// _GenerateAtomPanelIcon draws it as the top line of the panel bitmap.
        /// </summary>
        private string panelString_GasConsumption = string.Empty;
        private string panelString_Pressure = string.Empty;
        private DeviceSettings deviceSettings = new DeviceSettings();
        private VacuumDeviceState deviceStateCurrent = new VacuumDeviceState();

        private static readonly DateTime InvalidDateTime = DateTime.MinValue;
        /// <summary>
        /// Time of the most recent RunStrongBlow request. StrongBlowModeHelper ignores device
        /// states until 1.5 s have passed since it, so a tick that comes before the device has left
        /// WaitingForMeasurement does not count as a finished blow.
        /// </summary>
        private DateTime lastBlowRequestedTime = InvalidDateTime;
        
        /// <summary>
        /// Time when the current sequence began. GUI_UpdateBlowButton uses it to pace the dot
        /// animation, and it is reset to InvalidDateTime when the sequence ends.
        /// </summary>
        private DateTime currentBlowSequenceRequestedTime = InvalidDateTime;

        /// <summary>
        /// Constructor arguments are days, hours, minutes, seconds and milliseconds, giving 1.5
        /// seconds.
        /// </summary>
        private static readonly TimeSpan blowRequestMinimumTimeSpan = new TimeSpan(0, 0, 0, 1, 500);
        
        /// <summary>
        /// The three-state panel colours: OK when no flag is raised, Error or Warning when a flag
        /// is raised, Offline when the flags cannot be trusted.
        /// </summary>
        private static readonly Color ColorOK = Color.FromArgb(12, 126, 0);
        private static readonly Color ColorError = Color.FromArgb(140, 10, 0);
        private static readonly Color ColorWarning = Color.FromArgb(255, 165, 0);
        private static readonly Color ColorOffline = Color.FromArgb(71, 71, 71);

        private static readonly string BasicTooltipLabelGettingDirtyTimer = "Время, которое штатив мог завоздушиваться \nиз-за не закрытого состояния или режима сна.";

        /// <summary>
        /// Fallback volume in litres of one strong blow, used by CalculateAutoBlowsCount when no
        /// settings have been read from the device.
        /// </summary>
        private static readonly decimal DefaultStrongBlowVolume = new decimal(25, 0, 0, false, 2); // 0.25

        /// <summary>
        /// Shared between _GUI_UpdatePanelButtonImageAndTooltip, which sets it from the state, and
        /// the host icon getters and _GenerateAtomPanelIcon, which read it.
        /// </summary>
        private AtomIcon panelAtomIcon = AtomIcon.Gray;
        private string panelAtomTooltip = string.Empty;
        
        private PumpStatistics pumpStatistics = new PumpStatistics();

        /// <summary>
        /// Lets timerDevice_Tick skip the first Offline reading after any other tick. While the
        /// device stays offline, ticks alternate between skipped and processed, because the flag is
        /// set back to true after each processed tick.
        /// </summary>
        private bool hackForOfflineStateSingleTime_IgnoreNextOffline = true;

        public MainUserControl()
        {
            // Controls must exist before InitConfig and the name lookup. InitConfig comes before
            // ATOM_Plugin_GetExternalName because the name is read first from
            // config.DeviceCaption.
            InitializeComponent();
            // Thread exception handler.
            Application.ThreadException += new ThreadExceptionEventHandler(MyExceptionManager.OnThreadException);
            // Fix states flickering.
            FixControlFlickering();
            // Init config.
            InitConfig();
            externalName = ATOM_Plugin_GetExternalName();
            panelAtomTooltip = externalName;
        }

        /// <summary>
        /// Always starts from a fresh Config. When the file exists but fails to load, the error is
        /// shown and the in-memory config is written back to the same path. When the file is
        /// missing, the in-memory config is saved to create it.
        /// </summary>
        public void InitConfig()
        {
            config = new Config();
            string optionFullPath = Config_FindFullPath();
            if (System.IO.File.Exists(optionFullPath))
            {
                try
                {
                    config.LoadFromFile(optionFullPath);
                }
                catch (Exception error)
                {
                    System.Windows.Forms.MessageBox.Show("Не удалось загрузить файл конфигурации:\n" + optionFullPath + "\n\nОшибка:\n" + error.Message);
                    Config_Save();
                }
            }
            else
            {
                Config_Save();
            }
        }

        // Plugin external name: must be available any time.
        public override string ATOM_Plugin_GetExternalName()
        {
            // Fallback chain: config caption, then the INI caption, then the built-in default; an
            // empty string at any step counts as missing.
            string caption = GetDeviceCaption_FromConfig();
            if (string.IsNullOrEmpty(caption))
            {
                caption = GetDeviceCaption_FromPelmeTro();
            }
            if (string.IsNullOrEmpty(caption))
            {
                caption = ExternalNameDefault;
            }
            return caption;
        }

        // Plugin internal name: must be available any time.
        public override string ATOM_Plugin_GetInternalName()
        {
            return _InternalName;
        }

        // Creation.
        public override void ATOM_SetMiddleMan(MiddleMan _middleman)
        {
            middleMan = _middleman;                                     
        }

        /// <summary>
        /// Order matters: the device is created first, because the settings read needs it. Defaults
        /// are set before that read so a failed read leaves usable values, and OnConfigChanged
        /// pushes the emulation mode to the device. The graph helpers must exist before the timer
        /// starts, since every tick writes to them. OnDeviceSettingsGot may run here before the
        /// helpers exist; their null checks skip it, and InitDetectorVisualizationHelpers applies
        /// the Y ranges afterwards.
        /// </summary>
        public override void ATOM_FormFirstTimeCreate()
        {
            CreateVacuumDevice();
                        
            InitDefaultDeviceSettings();
            ReadSettingsFromDevice();
            OnConfigChanged();

            SuppressPelmeTroErrorMessages();
            
            InitDetectorVisualizationHelpers();
            timerDevice.Enabled = true;
        }

        // Window events.
        public override ulong ATOM_Plugin_GetWindowPluginFlags()
        {
            // Bit flags added together, giving 5.
            return (ulong)(
                1 +     // Плагин должен обрабатывать внутренние события.
                4       // Плагин должен обрабатывать вызов  меню <Окно>.
                );
        }

        public override void ATOM_OnDestroy()
        {
        }

        public override void ATOM_PluginUnload()
        {
            // Removing a new delegate for the same static method detaches the handler added in the
            // constructor, because delegates compare equal by target and method.
            Application.ThreadException -= new ThreadExceptionEventHandler(MyExceptionManager.OnThreadException);
            ReleaseVacuumDevice();
        }

        public override bool ATOM_Event_Window(ulong code, IntPtr pv)
        {
            return true;
        }

        /// <summary>
        /// Autorun opens the plugin window only once per plugin lifetime, however many autorun
        /// events arrive. Every branch returns true, since false is reserved for errors.
        /// </summary>
        public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
        {
            if (code == (ulong)ATOM_CODE_SP.SP_CODE_PLUGIN_AUTORUN)
            {
                if (!pluginAutorunWasMade)
                {
                    pluginAutorunWasMade = true;
                    middleMan.MAIN_StartPlugin(_InternalName);
                }
                return true;
            }
            if (!pluginWasOpenedAtLeastOnce)
            {
                return true;
            }
            switch (code)
            {
                case (ulong)ATOM_CODE_SP.SP_CODE_ABOUT_TO_START_EXPOSITION:  // N=76  ИД_SC_CAN_EXP_START // проверка готовности к запуску экспозиции
                    // Calling this function middleware asks whether the plugin can start an exposure.
                    // Function parameter is the address where the plugin should write the response.
                    // Function must return true as a function result (false is for the errors only).

                    MakeAutoBlowIfNeeded();

                    // Returns true when the exposure may go on, and the switch then falls through
                    // to the final return without touching pv. When the user declines, true is
                    // written into the address pv before returning.
                    if (CheckAndAskIfExpositionAllowedToStart())
                    {
                        break;
                    }
                    if (pv != IntPtr.Zero)
                    {
                        MiddleMan.Stuff_FillPointerFromBOOL(pv, true);
                    }
                    return true;

                case (ulong)ATOM_CODE_SP.SP_CODE_START_EXPOSITION: // N=81  SC_START до запуска 	экспозиции
                    // Triggered before the exposition is to start.
                    // Open plugin window if needed (if someone didn't do this manually).
                    OpenPluginIfNeeded();
                    
                    // Set before GUI_UpdateAll so the buttons are disabled and an Error state is
                    // shown gray for the whole measurement.
                    isInExposition = true;                    
                    autoBlowHelper.OnMeasurementStarted();
                    GUI_UpdateAll();

                    // One timestamp is shared by both helpers so the start marks line up on the
                    // two graphs.
                    DateTime now = DateTime.Now;
                    flowSpeedHelper.AddMeasurementStart(now);
                    pressureHelper.AddMeasurementStart(now);

                    if (null != vacuumDevice)
                    {
                        vacuumDevice.Emulation_ExternalSleepPreventingEventHappened();
                    }
                    break;

                case (ulong)ATOM_CODE_SP.SP_CODE_FINISHING_EXPOSITION:  // N=98 ИД_SC_SPECTRUM_READY
                    // Triggered when the spectrum data are ready and should be written to Spectrum.SPD file.

                    SaveDataToSpectrumSPD();

                    break;

                case (ulong)ATOM_CODE_SP.SP_CODE_END_EXPOSITION_GOOD:     // N=92  ИД_SC_EXP_READY // завершение экспозиции (детектор отключен)
                    // Запущен завершающий этап набора.

                    // Когда устройство отключено, никакого флага сюда не пришло, но так как
                    // без флага ExpositionWillStart здесь быть не может не может, 
                    // это условие отлавливает как режим оффлайна, так и завершение режима измерения.
                    isInExposition = false;

                    autoBlowHelper.OnMeasurementFinished();
                    GUI_UpdateAll();

                    DateTime stamp = DateTime.Now;
                    flowSpeedHelper.AddMeasurementFinish(stamp);
                    pressureHelper.AddMeasurementFinish(stamp);

                    // An Error at the end of a measurement reopens a hidden plugin. Otherwise a
                    // window that OpenPluginIfNeeded opened for this measurement is closed again,
                    // and its flag is cleared so a manual open is not closed later.
                    if ((deviceStateCurrent.ControllerState == VacuumDeviceControllerState.Error) && !pluginIsVisible)
                    {
                        middleMan.MAIN_StartPlugin(_InternalName);
                    }
                    else if (pluginWasOpenedViaReadSignalButton)
                    {
                        pluginWasOpenedViaReadSignalButton = false;
                        if (pluginIsVisible)
                        {
                            middleMan.MAIN_StopPlugin(_InternalName);
                        }
                    }
                    break;

                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Opens only when the config asks for it and the window is hidden. It records that the
        /// plugin opened itself, so the exposure end closes it.
        /// </summary>
        private void OpenPluginIfNeeded()
        {
            if (config.AutoOpenOnMeasurementStart && !pluginIsVisible)
            {
                pluginWasOpenedViaReadSignalButton = true;
                middleMan.MAIN_StartPlugin(_InternalName);                
            }
        }

        public override bool ATOM_FormClosing()
        {           
            return true;
        }

        // Panel button.
        public override bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out string tooltip)
        {
            // resource_id must refer to a image resource with image size 80 x 32.
            
            image = _GetAtomPanelIcon();
            // The resource ID is stored as text in the resources and converted to a number.
            resource_id = Convert.ToInt32(Properties.Resources.AtomButtonBarID);
            tooltip = panelAtomTooltip;
            return true;
        }

        public override void ATOM_Plugin_VisibleChanged(bool visible)
        {
            // Any visibility report, showing or hiding, counts as the plugin having been opened,
            // which unblocks the support events.
            pluginIsVisible = visible;
            pluginWasOpenedAtLeastOnce = true;
        }

        // Icon and icons toolbar.
        public override AtomPluginNet.AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
        {
            return AtomPluginNet.AtomIconToolbarCategory.Device;
        }

        public override Image ATOM_Icon_GetIcon()
        {
            return _GetAtomIcon(this.panelAtomIcon);            
        }

        public override string ATOM_Icon_GetTooltip()
        {
            return this.panelAtomTooltip;
        }

        private void MainUserControl_Load(object sender, EventArgs e)
        {
        }

        private string GetDeviceCaption_FromPelmeTro()
        {
            // Reads the caption from the INI file under the startup directory. An empty result
            // makes the caller fall back to the default name.
            string iniFilePath = System.IO.Path.Combine(System.IO.Path.GetFullPath(System.Windows.Forms.Application.StartupPath), DEVICENAME_INI_FILE);
            Ini.IniFile iniFile = new Ini.IniFile(iniFilePath);
            return iniFile.IniReadValue(DEVICENAME_INI_SECTION, DEVICENAME_INI_KEY);
        }

        private string GetDeviceCaption_FromConfig()
        {
            return config?.DeviceCaption;  
        }

        private void CreateVacuumDevice()
        {
            try
            {
                // The host device pointer comes from MiddleMan, so ATOM_SetMiddleMan must have
                // run. Any failure is shown and leaves vacuumDevice null, which turns off polling
                // and the device buttons.
                vacuumDevice = new VacuumDevice(middleMan.Helper_GetDeviceIntPtr());
                vacuumDevice.EmulationMode = config.EmulationMode;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
                vacuumDevice = null;
            }
        }

        /// <summary>
        /// Clears the field even when Dispose throws, so later calls never see a half-released
        /// device.
        /// </summary>
        private void ReleaseVacuumDevice()
        {
            try
            {
                if (null != vacuumDevice)
                {
                    vacuumDevice.Dispose();
                    vacuumDevice = null;
                }
            }
            catch (Exception)
            {
                vacuumDevice = null; // Объект все равно уже помечен как неиспользуемый, а бросать исключение нет смысла.
            }
        }

        /// <summary>
        /// Maps each icon state to a resource bitmap; unknown values fall back to gray like
        /// AtomIcon.Gray.
        /// </summary>
        private Bitmap _GetAtomIcon(AtomIcon icon)
        {
            switch (icon)
            {
                case AtomIcon.OK:
                    return Properties.Resources.AtomButtonImageOK;
                case AtomIcon.Offline:
                    return Properties.Resources.AtomButtonImageOffline;
                case AtomIcon.Orange:
                    return Properties.Resources.AtomButtonImageOrange;
                case AtomIcon.Gray:
                    return Properties.Resources.AtomButtonImageGray;
                case AtomIcon.Error:
                    return Properties.Resources.AtomButtonImageError;
                default:
                    return Properties.Resources.AtomButtonImageGray;
            }
        }

        /// <summary>
        /// Builds the bitmap lazily on the first host request; afterwards the cached bitmap is
        /// replaced each time _GUI_UpdatePanelButtonImageAndTooltip runs.
        /// </summary>
        private Bitmap _GetAtomPanelIcon()
        {
            if (this.panelAtomBitmap == null)
            {
                _GenerateAtomPanelIcon();
            }

            return this.panelAtomBitmap;
        }

        /// <summary>
        /// Tells the device wrapper not to show its own error messages, so errors reach this plugin
        /// only as exceptions; failures of the call itself are ignored.
        /// </summary>
        private void SuppressPelmeTroErrorMessages()
        {
            if (null == vacuumDevice)
            {
                return;
            }
            try
            {
                vacuumDevice.BMKhwareErrorMessages(false);
            }
            catch (Exception)
            {
            }
        }
            
        /// <summary>
        /// Builds the list of reasons not to start an exposure from deviceStateCurrent, in display
        /// order: blow in progress, then specific flag reasons, then a generic not-ready reason,
        /// then a running pump. An empty list means it is fine to start.
        /// </summary>
        private ErrorReasonList MakeOrUpdateErrorMessage()
        {
            ErrorReasonList reasonList = new ErrorReasonList();

            bool errorBlowIsInProgress = longBlowTimesLeft > 0 || deviceStateCurrent.ControllerState == VacuumDeviceControllerState.StrongBlow;
            bool errorDeviceIsInIncorrectState = deviceStateCurrent.ControllerState != VacuumDeviceControllerState.WaitingForMeasurement 
                && deviceStateCurrent.ControllerState != VacuumDeviceControllerState.Error 
                && deviceStateCurrent.ControllerState != VacuumDeviceControllerState.InSleep 
                && deviceStateCurrent.ControllerState != VacuumDeviceControllerState.StrongBlow;
            // && binds tighter than ||, so PumpDown counts even when the flags are not valid,
            // while StatusOfPump counts only in states where AreFlagsValidByStatus holds.
            bool errorPumpIsWorking = AreFlagsValidByStatus(deviceStateCurrent) && deviceStateCurrent.StatusOfPump || deviceStateCurrent.ControllerState == VacuumDeviceControllerState.PumpDown;
            
            if (errorBlowIsInProgress)
            {
                if (autoBlowIsInProgress)
                {
                    reasonList.Add(new ErrorReason("Дождитесь конца автоматической продувки"));
                }
                else
                {
                    reasonList.Add(new ErrorReason("Дождитесь окончания продувки"));
                }
            }

            ErrorReasonList reasonListStatus = new ErrorReasonList();
            if (AreFlagsValidByStatus(deviceStateCurrent))
            {
                reasonListStatus = GetErrorReasonsForStatus(deviceStateCurrent);                
                if (reasonListStatus.Count > 0)
                {
                    reasonList.AddRange(reasonListStatus);
                }
            }

            // The generic not-ready reason is added only when no specific flag reason explains the
            // state, so the dialog does not show both.
            if (errorDeviceIsInIncorrectState && (0 == reasonListStatus.Count))
            {
                reasonList.Add(new ErrorReason("Прибор не готов к запуску"));
            }

            if (errorPumpIsWorking)
            {
                reasonList.Add(new ErrorReason("Рекомендуется дождаться окончания работы вакуумного насоса"));
            }
            
            return reasonList;
        }

        /// <summary>
        /// ShowDialog blocks, but the WinForms timer keeps ticking in the dialog's message loop, so
        /// OnStatusRead keeps updating the open dialog through the errorMessage field. A result of
        /// Yes or None lets the exposure go on; any other result stops it.
        /// </summary>
        private bool CheckAndAskIfExpositionAllowedToStart()
        {
            ErrorReasonList reasonList = MakeOrUpdateErrorMessage();
            if (reasonList.Count > 0)
            {
                this.OpenPluginIfNeeded();
                this.errorMessage = new FormErrorMessage(reasonList);
                errorMessage.ShowDialog();

                DialogResult errorMessageResult;
                // Clearing the field under the same lock that OnStatusRead takes stops later ticks
                // from updating a dialog that has already closed.
                lock (errorMessage)
                {
                    errorMessageResult = this.errorMessage.Result;
                    this.errorMessage = null;
                }

                if (errorMessageResult != DialogResult.Yes && errorMessageResult != DialogResult.None)
                {
                    return false; // Не запускать.
                }
            }
            return true; // Продолжать запуск.
        }

        /// <summary>
        /// Errors while saving are reported and not thrown, so a write-protected config file does
        /// not stop the plugin.
        /// </summary>
        private void Config_Save()
        {
            if (null == config)
            {
                return;
            }
            string optionFullPath = Config_FindFullPath();
            try
            {
                config.SaveToFile(optionFullPath);
            }
            catch (Exception error)
            {
                MyMessageBox.ShowError("Не удалось сохранить файл конфигурации:\n" + optionFullPath + "\n\nОшибка:\n" + error.Message);
            }
        }

        private static string Config_FindFullPath()
        {
            return System.IO.Path.Combine(System.IO.Path.GetFullPath(System.Windows.Forms.Application.StartupPath), FILE_OPTIONS_XML);
        }

        /// <summary>
        /// Both helpers get the same format and differ only in graph, value label and curve title.
        /// Y ranges are set at the end because they depend on deviceSettings, which may already
        /// hold values read from the device.
        /// </summary>
        private void InitDetectorVisualizationHelpers()
        {
            // MovingScale property should be false after zooming manually (by mouse wheel or through the context menu).
            // MovingScale property can be set true by double clicking a graph or after restoring scrollbar position on by one to its maximum.

            // Stream Speed.
            flowSpeedHelper = new DetectorVisualizationHelper();
            flowSpeedHelper.Graph = this.graphStreamSpeed;
            flowSpeedHelper.LabelPlace = this.labelFlowSpeedText;
            flowSpeedHelper.LabelFormatString = @"0.0";
            flowSpeedHelper.CurveTitle = "Скорость потока";

            flowSpeedHelper.Prepare();


            // Pressure.
            pressureHelper = new DetectorVisualizationHelper();
            pressureHelper.Graph = this.graphPressure;
            pressureHelper.LabelPlace = this.labelPressureText;
            pressureHelper.LabelFormatString = @"0.0";
            pressureHelper.CurveTitle = "Давление";

            pressureHelper.Prepare();

            // Recommended graph area values.
            InitDetectorVisualizationHelpersYRanges();
        }

        private void InitDetectorVisualizationHelpersYRanges()
        {           
            if (null == deviceSettings)
            {
                return;
            }
            if (null != flowSpeedHelper)
            {
                flowSpeedHelper.YMin = -0.2;
                // Example with the default StrongBlow of 3: 3 + 1.0 + 0.49 = 4.49, which
                // Math.Round turns into 4. Adding 1.49 before rounding keeps the top at least one
                // unit above the strong blow rate.
                flowSpeedHelper.YMax = (double)Math.Round(deviceSettings.StrongBlow + new decimal(10, 0, 0, false, 1) + new decimal(49, 0, 0, false, 2));
                flowSpeedHelper.UpdateYScale();
            }
            if (null != pressureHelper)
            {
                // Example with the default VacuumHigh of 15: 15 × 1.5 + 2.0 = 24.5. Math.Round on
                // decimal rounds to even, giving 24. YMin then becomes −1.2, a 5 % margin below
                // zero.
                pressureHelper.YMax = (double)Math.Round(deviceSettings.VacuumHigh * new decimal(15, 0, 0, false, 1) + new decimal(20, 0, 0, false, 1));
                pressureHelper.YMin = -Math.Abs(pressureHelper.YMax) * 0.05;
                pressureHelper.UpdateYScale();
            }
        }

        private void OnDeviceSettingsGot()
        {
            InitDetectorVisualizationHelpersYRanges();
        }

        /// <summary>
        /// The request time is stored before the call so StrongBlowModeHelper can wait 1.5 s from
        /// it. If vacuumDevice is null or the call fails, only a message box is shown and the
        /// sequence counter is not changed.
        /// </summary>
        private void RunStrongBlow()
        {
            try
            {
                lastBlowRequestedTime = DateTime.Now;
                vacuumDevice.RunStrongBlow();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }
        
        private void PutToSleep()
        {
            try
            {
                vacuumDevice.PutToSleep();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }

        /// <summary>
        /// Fallback values used until a device read succeeds; the units in the trailing comments
        /// show time in milliseconds and pressure in pascals.
        /// </summary>
        private void InitDefaultDeviceSettings()
        {
            deviceSettings.StrongBlow = new decimal(3); // 3 л/мин
            deviceSettings.NormalBlow = new decimal(1, 0, 0, false, 1); // 0.1 л/мин
            deviceSettings.WeakBlow = new decimal(5, 0, 0, false, 1); // 0.5 л/мин
            deviceSettings.StrongBlowTime = 3000; // 3 сек.
            deviceSettings.VacuumLow = new decimal(10); // 10 Па
            deviceSettings.VacuumHigh = new decimal(15); //15 Па
            deviceSettings.TimeBeforeSleep = 300000; // 5 минут
        }

        private void ReadSettingsFromDeviceIfNeeded()
        {
            if (!deviceSettingsWereRead)
            {
                ReadSettingsFromDevice();
            }
        }

        /// <summary>
        /// Errors are swallowed: on failure deviceSettingsWereRead keeps its old value and
        /// deviceSettings keeps the defaults or the last read.
        /// </summary>
        private void ReadSettingsFromDevice()
        {
            try
            {
                deviceSettings = vacuumDevice.ReadSettings();
                deviceSettingsWereRead = true;

                OnDeviceSettingsGot();
            }
            catch (Exception error)
            {
            }
        }

        /// <summary>
        /// Passes a clone of the config so edits made in the form reach the live config only when
        /// Apply is set. It passes null device settings when no read has ever succeeded, so the
        /// form does not show the defaults as if they came from the device.
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            if (null == vacuumDevice)
            {
                return;
            }
            ReadSettingsFromDevice();
            SettingsForm frm = new SettingsForm(config.Clone(), deviceSettingsWereRead ? deviceSettings : null);

            frm.ShowDialog();
            if (frm.Apply)
            {
                // MODEL CHANGING - START
                config = frm.Config;
                // MODEL CHANGING - END

                this.OnConfigChanged();

            }
            frm.Dispose();
            frm = null;
        }

        /// <summary>
        /// A change of emulation mode resets deviceStateCurrent to a new state object, so readings
        /// from the other mode are not shown. The config is saved on every call, even when nothing
        /// changed.
        /// </summary>
        private void OnConfigChanged()
        {
            if (null != vacuumDevice)
            {
                if (vacuumDevice.EmulationMode != config.EmulationMode)
                {
                    vacuumDevice.EmulationMode = config.EmulationMode;
                    deviceStateCurrent = new VacuumDeviceState();
                }
                GUI_UpdateEmulationMode();
            }
            Config_Save();
            GUI_UpdateAll();
        }
        
        /// <summary>
        /// In emulation mode the status panels show a hand cursor because their click handlers then
        /// toggle the emulated device flags; the blue warning banner becomes visible.
        /// </summary>
        private void GUI_UpdateEmulationMode()
        {
            if (config.EmulationMode)
            {
                panelProbe.Cursor = Cursors.Hand;
                labelProbeTitle.Cursor = Cursors.Hand;
                labelProbeText.Cursor = Cursors.Hand;

                panelFlowSpeed.Cursor = Cursors.Hand;
                labelFlowSpeedTitle.Cursor = Cursors.Hand;
                labelFlowSpeedText.Cursor = Cursors.Hand;
                labelFlowSpeedUnits.Cursor = Cursors.Hand;

                panelPressure.Cursor = Cursors.Hand;
                labelPressureTitle.Cursor = Cursors.Hand;
                labelPressureText.Cursor = Cursors.Hand;
                labelPressureUnits.Cursor = Cursors.Hand;

                labelEmulationWarning.Visible = true;
            }
            else
            {
                panelProbe.Cursor = Cursors.Default;
                labelProbeTitle.Cursor = Cursors.Default;
                labelProbeText.Cursor = Cursors.Default;

                panelFlowSpeed.Cursor = Cursors.Default;
                labelFlowSpeedTitle.Cursor = Cursors.Default;
                labelFlowSpeedText.Cursor = Cursors.Default;
                labelFlowSpeedUnits.Cursor = Cursors.Default;

                panelPressure.Cursor = Cursors.Default;
                labelPressureTitle.Cursor = Cursors.Default;
                labelPressureText.Cursor = Cursors.Default;
                labelPressureUnits.Cursor = Cursors.Default;

                labelEmulationWarning.Visible = false;
            }
        }

        /// <summary>
        /// Runs every 300 ms. It reads the state and the detector data separately, and either may
        /// come back null when its call fails. Flow speed is forced to 0 when the state is unknown,
        /// Error or InSleep. Detector values are skipped only for an Offline reading, while a null
        /// state still updates them.
        /// </summary>
        private void timerDevice_Tick(object sender, EventArgs e)
        {
            if (null == vacuumDevice)
            {
                return;
            }
            try
            {
                VacuumDeviceState deviceState = GetStatusSilently();
                DetectorsData detectors = GetDetectorsDataSilently();
                if ((null != detectors) &&
                    ((null == deviceState) || (deviceState.ControllerState == VacuumDeviceControllerState.Error) || (deviceState.ControllerState == VacuumDeviceControllerState.InSleep)))
                {
                    detectors.FlowSpeed = 0;
                }
                
                // An Offline reading never updates consumption or pressure. The first one after
                // another tick also returns before OnStatusRead, so a single short Offline blip
                // leaves the display unchanged.
                if ((null != deviceState) && (deviceState.ControllerState == VacuumDeviceControllerState.Offline))
                {
                    if (hackForOfflineStateSingleTime_IgnoreNextOffline)
                    {
                        hackForOfflineStateSingleTime_IgnoreNextOffline = false;
                        return;
                    }
                }
                else
                {
                    UpdateGasConsumption(detectors);
                    UpdatePressure(detectors);
                }

                // Состояние Offline получено, InfoThread отвалился, следующую проверку OFFLINE-состояния-через-доску.
                // Состояние пришло, сразу после него может прийти состояние Оффлайна.
                hackForOfflineStateSingleTime_IgnoreNextOffline = true;

                if (null != deviceState)
                {
                    OnStatusRead(deviceState);
                }
            }
            catch (Exception error)
            {
                // Only the first exception in the plugin's lifetime is shown, because the flag is
                // never cleared.
                if (!errorMessageOfVacuumDeviceWasShown)
                {
                    errorMessageOfVacuumDeviceWasShown = true; // Не видим смысла для более-менее постоянного отображения сообщения об одной и той же ошибке.
                    MessageBox.Show(error.Message);
                }
            }
        }

        /// <summary>
        /// Appends one line per call to ArgonRack.debug.log in the host temp directory.
        /// OpenOrCreate plus a seek to the end keeps earlier lines.
        /// </summary>
        private void LogDeviceState(VacuumDeviceState status, DetectorsData detectors)
        {
            DateTime now = DateTime.Now;
            string stateString = (null == status) ? "null" : status.ControllerState.ToString();
            string dataPressure = (null == detectors) ? "null" : detectors.Pressure.ToString("0.00");
            string dataFlowSpeed = (null == detectors) ? "null" : detectors.FlowSpeed.ToString("0.00");

            using (System.IO.FileStream fs = System.IO.File.Open(System.IO.Path.Combine(AtomPathHelper.TempDir, @"ArgonRack.debug.log"), System.IO.FileMode.OpenOrCreate))
            {
                fs.Seek(0, System.IO.SeekOrigin.End);

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                {
                    sw.WriteLine(string.Format("{0:yyyy.MM.dd HH:mm:ss}: State = {1}, Pressure = {2}, Flow = {3}", now, stateString, dataPressure, dataFlowSpeed));
                }
            }
        }

        /// <summary>
        /// Zero counts as a valid display value, but only values above zero are kept in
        /// lastPressureValue. For example, 12500 Pa is shown as "12.5 кПа" and the unit label
        /// switches to кПа, while the graph always gets the raw value in pascals. A missing or
        /// negative reading plots an empty point and shows "- Па".
        /// </summary>
        private void UpdatePressure(DetectorsData detectors)
        {
            lastPressureValue = null;

            if ((null != detectors) && (detectors.Pressure > 0))
            {
                lastPressureValue = detectors.Pressure;
            }
            if ((null != detectors) && (detectors.Pressure >= 0))
            {
                double detectorValue = detectors.Pressure;
                if (detectorValue >= 10000)
                {
                    detectorValue /= 1000;
                    this.labelPressureUnits.Text = @"кПа";
                    panelString_Pressure = string.Format("{0:0.0} кПа", detectorValue);
                }
                else
                {
                    this.labelPressureUnits.Text = @"Па";
                    panelString_Pressure = string.Format("{0:0.0} Па", detectorValue);
                }
                pressureHelper.NewValue(detectors.Pressure);
            }
            else
            {
                pressureHelper.SetEmptyValue();
                panelString_Pressure = "- Па";
            }
        }

        /// <summary>
        /// Only non-negative readings add to the consumption total, which is shown with two
        /// decimals on every tick even when the reading is missing.
        /// </summary>
        private void UpdateGasConsumption(DetectorsData detectors)
        {
            if ((null != detectors) && (detectors.FlowSpeed >= 0))
            {
                gasConsumption.Add(detectors.FlowSpeed);
            }

            this.labelGasConsumption.Text = string.Format("Расход: {0:0.00} л", gasConsumption.TotalConsumption);

            if ((null != detectors) && (detectors.FlowSpeed >= 0))
            {
                flowSpeedHelper.NewValue(detectors.FlowSpeed);
                panelString_GasConsumption = string.Format("{0:0.0} л/мин", detectors.FlowSpeed);
            }
            else
            {
                flowSpeedHelper.SetEmptyValue();
                panelString_GasConsumption = "- л/мин";
            }
        }

        /// <summary>
        /// Returns null on any exception so a failed detector read does not abort the whole tick.
        /// </summary>
        private DetectorsData GetDetectorsDataSilently()
        {
            DetectorsData retValue = null;
            try
            {
                retValue = vacuumDevice.RequestDetectorsData();
            }
            catch(Exception error)
            {
            }
            return retValue;
        }

        private VacuumDeviceState GetStatusSilently()
        {
            VacuumDeviceState state = null;
            try
            {
                state = vacuumDevice.GetStatus();
            }
            catch (Exception error)
            {
            }
            return state;
        }

        /// <summary>
        /// Advances a blow sequence when the device is back in WaitingForMeasurement at least 1.5 s
        /// after the last request. Example for RunBlows(3): the first blow starts at once, 3→2 and
        /// 2→1 each start another, and 1→0 ends the sequence, three blows in total. Any state other
        /// than WaitingForMeasurement or StrongBlow, after the same delay, cancels the rest.
        /// </summary>
        private void StrongBlowModeHelper(VacuumDeviceState status)
        {
            if (null == status)
            {
                return;
            }
            if (longBlowTimesLeft > 0)
            {
                if (status.ControllerState == VacuumDeviceControllerState.WaitingForMeasurement)
                {
                    if ((InvalidDateTime != lastBlowRequestedTime) && ((DateTime.Now - lastBlowRequestedTime) >= blowRequestMinimumTimeSpan))
                    {
                        longBlowTimesLeft--;
                        if (longBlowTimesLeft > 0)
                        {
                            RunStrongBlow();
                        }
                        else
                        {
                            autoBlowIsInProgress = false;
                            currentBlowSequenceRequestedTime = InvalidDateTime;
                        }
                    }
                }
                else if (status.ControllerState != VacuumDeviceControllerState.StrongBlow)
                {                    
                    // Ошибка продувки, непредвиденное состояние устройства.
                    if ((InvalidDateTime != lastBlowRequestedTime) && ((DateTime.Now - lastBlowRequestedTime) >= blowRequestMinimumTimeSpan))
                    {
                        longBlowTimesLeft = 0;
                        autoBlowIsInProgress = false;
                        currentBlowSequenceRequestedTime = InvalidDateTime;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the device settings on the change from Offline (or no state) to any other state,
        /// and only until one read has succeeded. It must run before deviceStateCurrent is
        /// replaced, because it compares the old state with the new one.
        /// </summary>
        private void DeviceSettingsReaderHelper(VacuumDeviceState status)
        {
            if (null == status)
            {
                return;
            }

            if ((null == deviceStateCurrent) || (deviceStateCurrent.ControllerState == VacuumDeviceControllerState.Offline))
            {
                if (status.ControllerState != VacuumDeviceControllerState.Offline)
                {
                    ReadSettingsFromDeviceIfNeeded();
                }
            }
        }

        private void OnStatusRead(VacuumDeviceState status)
        {
            if (null == status)
            {
                return;
            }

            DeviceSettingsReaderHelper(status);
            // A clone is stored so later changes to the object returned by the device do not alter
            // the state that the rest of this tick works on.
            deviceStateCurrent = status.Clone();

            // UPDATES MODEL - START.

            StrongBlowModeHelper(deviceStateCurrent);
            autoBlowHelper.OnStatusRead(deviceStateCurrent);

            // UPDATES MODEL - END.

            // UPDATES VIEW - START.

            // labelGettingDirtyTimer With ToolTip - START.
            TimeSpan gettingDirtyTimeSpan = autoBlowHelper.TimeSpentGettingDirty;
            if (gettingDirtyTimeSpan > TimeSpan.Zero)
            {
                int hours = (int) gettingDirtyTimeSpan.TotalHours;
                int minutes = gettingDirtyTimeSpan.Minutes;
                int seconds = gettingDirtyTimeSpan.Seconds;
                string str = string.Format("{0}:{1:00}:{2:00}", hours, minutes, seconds);
                if (str != labelGettingDirtyTimer.Text)
                {
                    labelGettingDirtyTimer.Text = str;
                }

                if (config.AutoBlow_Use)
                {
                    // With auto blow on, the label turns orange as soon as at least one auto blow
                    // would run. The tooltip adds the expected count, and CardinalNumeral picks
                    // one of the three given noun forms by that count.
                    int willBlowCount = CalculateAutoBlowsCount();
                    labelGettingDirtyTimer.BackColor = (willBlowCount > 0) ? ColorWarning : Color.White;
                    labelGettingDirtyTimer.ForeColor = (willBlowCount > 0) ? Color.White : SystemColors.ControlText;

                    string tooltipString = BasicTooltipLabelGettingDirtyTimer + "\n\n";
                    if (0 == willBlowCount)
                    {
                        tooltipString += "На данный момент авто-продувка не требуется.";
                    }
                    else
                    {
                        string inflect = TextFormating.CardinalNumeral(willBlowCount, "автоматическая продувка", "автоматические продувки", "автоматических продувок");
                        tooltipString += string.Format("Ожидается {0} {1}.", willBlowCount, inflect);
                    }
                    // The tooltip and text are set only when they differ, because this runs every
                    // 300 ms.
                    if (toolTipMain.GetToolTip(labelGettingDirtyTimer) != tooltipString)
                    {
                        toolTipMain.SetToolTip(labelGettingDirtyTimer, tooltipString);
                    }
                }
                else
                {
                    labelGettingDirtyTimer.BackColor = Color.White;
                    labelGettingDirtyTimer.ForeColor = SystemColors.ControlText;
                    string tooltipString = BasicTooltipLabelGettingDirtyTimer + "";
                    if (toolTipMain.GetToolTip(labelGettingDirtyTimer) != tooltipString)
                    {
                        toolTipMain.SetToolTip(labelGettingDirtyTimer, tooltipString);
                    }
                }

                labelGettingDirtyTimer.Visible = true;
            }
            else
            {
                labelGettingDirtyTimer.Text = string.Empty;
                labelGettingDirtyTimer.Visible = false;
            }
            // labelGettingDirtyTimer With ToolTip - FINISH.

            // ErrorMessage - START.
            // Must be higher than pumpStatistics.ProcessStatus(). Uses deviceStateCurrent variable.
            if (null != errorMessage)
            {
                lock (errorMessage)
                {
                    ErrorReasonList reasonList = MakeOrUpdateErrorMessage();
                    if (reasonList.Count == 0)
                    {
                        errorMessage.ProblemSolved();
                    }
                    else
                    {
                        errorMessage.UpdateState(reasonList);
                    }
                }
            }
            // ErrorMessage - FINISH.

            // PumpStatistics - START.
            pumpStatistics.ProcessStatus(deviceStateCurrent, lastPressureValue);
            // PumpStatistics - FINISH.

            // VacuumMark - START.
            VacuumMarkUpdate();
            // VacuumMark - FINISH.

            // GUI - START.
            GUI_UpdateAll();
            // GUI - FINISH.

            // UPDATES VIEW - END.
        }

        /// <summary>
        /// Starts a marked range on the pressure graph when the pump turns on and ends it when the
        /// pump turns off, using the raw pump flag regardless of whether the flags are valid.
        /// </summary>
        private void VacuumMarkUpdate()
        {
            bool errorPumpIsWorking = deviceStateCurrent.StatusOfPump;

            if (errorPumpIsWorking && (!pressureHelper.IsMarkingRange()))
            {
                DateTime now = DateTime.Now;
                pressureHelper.AddMarkStart(now);
            }
            else if (!errorPumpIsWorking && pressureHelper.IsMarkingRange())
            {
                DateTime now = DateTime.Now;
                pressureHelper.AddMarkFinish(now);
            }
        }

        /// <summary>
        /// Error during an exposure is treated as invalid, so panels go gray and no recommendation
        /// is shown. Error outside an exposure is valid. Other states defer to
        /// AreFlagsValidByStatus.
        /// </summary>
        private bool AreFlagsValidForGUI(VacuumDeviceState status)
        {
            if ((status.ControllerState == VacuumDeviceControllerState.Error) && isInExposition)
            {
                return false;
            }

            if (status.ControllerState == VacuumDeviceControllerState.Error)
            {
                return true;
            }
            return AreFlagsValidByStatus(status);
        }

        /// <summary>
        /// Flags are trusted only in the four active states. InSleep, Offline and any other state
        /// return false.
        /// </summary>
        private bool AreFlagsValidByStatus(VacuumDeviceState status)
        {
            if ((status.ControllerState == VacuumDeviceControllerState.WaitingForMeasurement)
                || (status.ControllerState == VacuumDeviceControllerState.StrongBlow)
                || (status.ControllerState == VacuumDeviceControllerState.Measurement) 
                || (status.ControllerState == VacuumDeviceControllerState.PumpDown))
            {
                return true;
            }

            if ((status.ControllerState == VacuumDeviceControllerState.InSleep)
                || (status.ControllerState == VacuumDeviceControllerState.Offline))
            {
                return false;
            }

            return false;
        }
                
        private void GUI_UpdateMultiBlowButton()
        {
            this.buttonMultiBlow.Visible = this.config.MultiBlow_Use;
        }
        
        /// <summary>
        /// During a sequence the button shows the remaining count and 0 to 3 dots. Example: 1700 ms
        /// since the sequence began gives 1700/500 = 3.4, and 3.4 % 4 = 3.4 truncates to three
        /// dots. At 2300 ms, 4.6 % 4 = 0.6 gives none.
        /// </summary>
        private void GUI_UpdateBlowButton()
        {
            if (longBlowTimesLeft > 0)
            {
                // Анимация строки состояния. DOT DOT DOT!
                string animationString = string.Empty;
                DateTime now = DateTime.Now;
                animationString = string.Empty; // Если нет информации о начале продувки, то анимации не будет.
                if (currentBlowSequenceRequestedTime != InvalidDateTime)
                {
                    animationString = new string('.', (int)((now - currentBlowSequenceRequestedTime).TotalMilliseconds / 500 % 4));
                }
                buttonBlow.Text = string.Format("Осталось: {0}{1}", longBlowTimesLeft, animationString);
                buttonBlow.ImageKey = "fan_on";
            }
            else
            {
                buttonBlow.Text = "Продувка";
                buttonBlow.ImageKey = "fan_off";
            }
        }

        // Только для внутреннего пользования. Задает состояние панели в панелях 3-х состояний.
        private void _GUI_ChangePanelState(Panel panel, bool valid, bool state, bool is_error)
        {
            if (valid)
            {
                if (!state)
                {
                    panel.BackColor = ColorOK;
                }
                else
                {                    
                    panel.BackColor = is_error ? ColorError : ColorWarning;                    
                }
            }
            else
            {
                panel.BackColor = ColorOffline;
            }
            panel.Update();
        }

        /// <summary>
        /// Gas-inside takes priority over the probe flag. The probe text can be overridden from the
        /// config, and a blank value falls back to the built-in word.
        /// </summary>
        private void _GUI_ChangeProbePanelState(VacuumDeviceState status)
        {
            if (AreFlagsValidForGUI(status))
            {
                if (status.CheckGasInside)
                {
                    this.labelProbeText.Text = "Нет пробы";
                }
                else if (status.CheckProbe)
                {
                    string probeString = this.config?.DeviceCheckProbe_Text;
                    if (string.IsNullOrWhiteSpace(probeString))
                    {
                        probeString = "Зажим";
                    }
                    this.labelProbeText.Text = probeString;                   
                }
                else
                {
                    this.labelProbeText.Text = "Готов";
                }
            }
            else
            {
                this.labelProbeText.Text = "—";
            }
            this.labelProbeText.Update();
        }

        /// <summary>
        /// A recommendation is shown only in the Error state outside an exposure, and only when
        /// some flag yields a text.
        /// </summary>
        private void GUI_UpdateRecommendationMessage(VacuumDeviceState status)
        {
            string recommendationString = GetRecommendationString(status);
            if ((status.ControllerState != VacuumDeviceControllerState.Error) || !AreFlagsValidForGUI(status) || string.IsNullOrEmpty(recommendationString))
            {
                this.labelErrorMessage.Text = string.Empty;
                this.labelErrorMessage.Visible = false;
            }
            else
            {
                this.labelErrorMessage.Text = "Рекомендация: " + recommendationString;
                this.labelErrorMessage.Visible = true;
            }
        }

        /// <summary>
        /// Returns the text for the first raised flag in a fixed order: gas inside, probe, gas
        /// entrance, no flow, pump. It returns an empty string when none is set.
        /// </summary>
        private string GetRecommendationString(VacuumDeviceState status)
        {
            if (status.CheckGasInside)
            {
                return "Проверьте наличие пробы и герметичность, после чего запустите продувку";
            }
            else if (status.CheckProbe)
            {
                string probeString = this.config?.DeviceCheckProbe_Recommendation;
                if (string.IsNullOrWhiteSpace(probeString))
                {
                    probeString = "Проверьте фиксацию зажимом, после чего запустите продувку";
                }
                return probeString;
            }
            else if (status.CheckGasEntrance)
            {
                return "Проверьте наличие газа на входе в прибор, после чего запустите продувку";
            }
            else if (status.CheckNoGasFlow)
            {
                return "Проверьте наличие потока газа, после чего запустите продувку";
            }
            else if (status.StatusOfPump)
            {
                return "Дождитесь окончания работы вакуумного насоса";
            }
            return string.Empty;
        }

        /// <summary>
        /// Unlike GetRecommendationString, it collects every raised flag, not only the first.
        /// Callers show list[0] as the headline, so the order of these checks sets the priority.
        /// </summary>
        private ErrorReasonList GetErrorReasonsForStatus(VacuumDeviceState status)
        {
            ErrorReasonList list = new ErrorReasonList();
            if (status.CheckGasInside)
            {
                list.Add(new ErrorReason("Нарушена герметичность, либо нет пробы"));
            }
            if (status.CheckProbe)
            {
                string probeString = this.config?.DeviceCheckProbe_Error;
                if (string.IsNullOrWhiteSpace(probeString))
                {
                    list.Add(new ErrorReason("Не зафиксирован зажим"));
                }
                else
                {
                    list.Add(new ErrorReason(probeString));
                }
            }
            if (status.CheckGasEntrance)
            {
                list.Add(new ErrorReason("Проверьте давление аргона на входе"));
            }
            if (status.CheckNoGasFlow)
            {
                list.Add(new ErrorReason("Нет давления газа"));
            }

            return list;
        }

        /// <summary>
        /// Chooses the status text and colour from the controller state. In WaitingForMeasurement
        /// the label shows a running sequence first, then the first flag reason, then ready. An
        /// unlisted state leaves the label as it was. It then updates the three panels, the
        /// recommendation, the probe text and the host icon.
        /// </summary>
        private void GUI_UpdateStatus()
        {
            // labelStatus.
            VacuumDeviceState status = this.deviceStateCurrent;
            if (status.ControllerState == VacuumDeviceControllerState.InSleep)
            {
                labelStatus.ForeColor = Color.WhiteSmoke;
                labelStatus.BackColor = Color.FromArgb(71, 71, 71);
                labelStatus.Text = "Прибор находится в состоянии сна";
            }
            else if (status.ControllerState == VacuumDeviceControllerState.StrongBlow)
            {
                labelStatus.ForeColor = Color.White;
                labelStatus.BackColor = Color.FromArgb(255, 164, 5);
                labelStatus.Text = "Идёт сильная продувка";
            }
            else if (status.ControllerState == VacuumDeviceControllerState.WaitingForMeasurement)
            {
                if (longBlowTimesLeft > 0)
                {
                    labelStatus.ForeColor = Color.White;
                    labelStatus.BackColor = Color.FromArgb(255, 164, 5);
                    labelStatus.Text = "Подготовка к следующей продувке";
                }
                else
                {
                    ErrorReasonList reasonList = GetErrorReasonsForStatus(status);

                    if (reasonList.Count > 0)
                    {
                        labelStatus.ForeColor = Color.White;
                        labelStatus.BackColor = Color.FromArgb(255, 164, 5);
                        labelStatus.Text = reasonList[0].ToString();
                    }
                    else
                    {
                        labelStatus.ForeColor = Color.White;
                        labelStatus.BackColor = Color.FromArgb(12, 126, 0);
                        labelStatus.Text = "Прибор готов к измерению";
                    }
                }
            }
            else if (status.ControllerState == VacuumDeviceControllerState.Measurement)
            {
                labelStatus.ForeColor = Color.White;
                labelStatus.BackColor = Color.DarkBlue;
                labelStatus.Text = "Идёт процесс измерения";
            }
            else if (status.ControllerState == VacuumDeviceControllerState.PumpDown)
            {
                labelStatus.ForeColor = Color.White;
                labelStatus.BackColor = Color.FromArgb(255, 164, 5);
                labelStatus.Text = "Идёт процесс откачки вакуумным насосом";
            }
            else if (status.ControllerState == VacuumDeviceControllerState.Error)
            {
                labelStatus.ForeColor = Color.White;
                labelStatus.BackColor = Color.FromArgb(140, 10, 0);

                ErrorReasonList list = GetErrorReasonsForStatus(status);
                if ((null != list) && (list.Count > 0))
                {
                    labelStatus.Text = "Произошла ошибка: " + list[0].ToString();
                }
                else
                {
                    labelStatus.Text = "Произошла ошибка работы прибора";
                }
            }
            else if (status.ControllerState == VacuumDeviceControllerState.Offline)
            {
                labelStatus.ForeColor = Color.Black;
                labelStatus.BackColor = Color.White;
                labelStatus.Text = "Нет связи с устройством";
            }
            this.labelStatus.Update();

            bool validForGUI = AreFlagsValidForGUI(status);
            // The probe and flow panels show a raised flag in red, the pressure panel shows a
            // running pump in orange (is_error false).
            _GUI_ChangePanelState(panelProbe, validForGUI, status.CheckProbe || status.CheckGasInside, true);
            _GUI_ChangePanelState(panelFlowSpeed, validForGUI, status.CheckGasEntrance || status.CheckNoGasFlow, true);
            _GUI_ChangePanelState(panelPressure, validForGUI, status.StatusOfPump, false);
            GUI_UpdateRecommendationMessage(status);
            _GUI_ChangeProbePanelState(status);
            _GUI_UpdatePanelButtonImageAndTooltip();
        }

        /// <summary>
        /// Starts from the current icon, so a state not listed in the switch keeps the old icon and
        /// gets a null tooltip. The bitmap is regenerated on every call, and the host is asked to
        /// refresh so the new icon and tooltip show.
        /// </summary>
        private void _GUI_UpdatePanelButtonImageAndTooltip()
        {
            AtomIcon atomIcon = this.panelAtomIcon;
            string tooltipText = null;

            switch (this.deviceStateCurrent.ControllerState)
            {
                case VacuumDeviceControllerState.InSleep:
                    atomIcon = AtomIcon.Gray;
                    tooltipText = "Прибор находится в состоянии сна";
                    break;
                case VacuumDeviceControllerState.StrongBlow:                    
                    atomIcon = AtomIcon.Orange;
                    tooltipText = "Идёт сильная продувка";
                    break;
                case VacuumDeviceControllerState.Measurement:
                    atomIcon = AtomIcon.OK;
                    tooltipText = "Идёт процесс измерения";
                    break;
                case VacuumDeviceControllerState.PumpDown:
                    atomIcon = AtomIcon.Orange;
                    tooltipText = "Идёт процесс откачки вакуумным насосом";
                    break;
                case VacuumDeviceControllerState.Offline:
                    atomIcon = AtomIcon.Offline;
                    tooltipText = "Нет связи с устройством";
                    break;
                case VacuumDeviceControllerState.Error:
                    if (this.isInExposition)
                    {
                        atomIcon = AtomIcon.Gray; // Для соответствия с заданием. В тихом испугой режиме.
                        tooltipText = string.Empty;
                    }
                    else
                    {
                        atomIcon = AtomIcon.Error;
                        ErrorReasonList list = GetErrorReasonsForStatus(this.deviceStateCurrent);
                        if ((null != list) && (list.Count > 0))
                        {
                            tooltipText = "Произошла ошибка: " + list[0].ToString();
                        }
                        else
                        {
                            tooltipText = "Произошла ошибка работы прибора";
                        }
                    }
                    break;
                case VacuumDeviceControllerState.WaitingForMeasurement:
                    if (this.longBlowTimesLeft > 0)
                    {
                        atomIcon = AtomIcon.Orange;
                        tooltipText = "Подготовка к следующей продувке";
                    }
                    else
                    {
                        ErrorReasonList list = GetErrorReasonsForStatus(this.deviceStateCurrent);
                        if (list.Count > 0)
                        {
                            atomIcon = AtomIcon.Error;
                            tooltipText = "Прибор не готов к измерению: " + list[0].ToString();
                        }
                        else
                        {
                            atomIcon = AtomIcon.OK;
                            tooltipText = "Прибор готов к измерению";
                        }
                    }
                    break;
            }

            // Share with ATOM_Plugin_GetPanelButton - _GetAtomPanelIcon().
            this.panelAtomIcon = atomIcon;
            this.panelAtomTooltip = tooltipText;
            _GenerateAtomPanelIcon();

            middleMan.MAIN_RefreshGUI();
        }

        /// <summary>
        /// Draws a 110×32 bitmap. The icon sits 8 px from the left, and its top-left pixel colour
        /// fills the background. Two white lines of text follow the icon: flow speed in the top
        /// half and pressure in the bottom half. The old bitmap is disposed before the new one is
        /// made. Any exception leaves panelAtomBitmap null and is swallowed.
        /// </summary>
        private void _GenerateAtomPanelIcon()
        {
            try
            {
                int panelWidth = 110;
                int panelHeight = 32;
                int miniIconLeftOffset = 8;

                if (this.panelAtomBitmap != null)
                {
                    this.panelAtomBitmap.Dispose();
                    this.panelAtomBitmap = null;
                }

                Bitmap miniIconBitmap = _GetAtomIcon(this.panelAtomIcon);

                if (miniIconBitmap == null)
                {
                    return;
                }

                // Рисуем фон.
                this.panelAtomBitmap = new Bitmap(panelWidth, panelHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(panelAtomBitmap);
                g.Clear(miniIconBitmap.GetPixel(0, 0));

                // Рисуем иконку.
                int drawMiniIconTop = (panelAtomBitmap.Height - miniIconBitmap.Width) / 2;
                Rectangle destRect = new Rectangle(miniIconLeftOffset, drawMiniIconTop, miniIconBitmap.Width, miniIconBitmap.Height);
                Rectangle srceRect = new Rectangle(0, 0, miniIconBitmap.Width, miniIconBitmap.Height);

                g.DrawImage(miniIconBitmap, destRect, srceRect, GraphicsUnit.Pixel);

                // Рисуем текст.
                Font font = new Font(SystemFonts.DefaultFont.FontFamily, 12, FontStyle.Bold, GraphicsUnit.Pixel);
                float heightPerLine = font.GetHeight(g);

                // Не дружит с символом '_'.
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                if (!string.IsNullOrEmpty(this.panelString_GasConsumption))
                {
                    // Each line is centred in its 16 px half: the top of the text is (16 − line
                    // height) / 2 − 1, and the bottom line adds 16.
                    g.DrawString(this.panelString_GasConsumption, font, Brushes.White, miniIconLeftOffset + miniIconBitmap.Width + 2, (panelAtomBitmap.Height / 2 - heightPerLine) / 2 - 1);
                }
                if (!string.IsNullOrEmpty(this.panelString_GasConsumption))
                {
                    g.DrawString(this.panelString_Pressure, font, Brushes.White, miniIconLeftOffset + miniIconBitmap.Width + 2, panelAtomBitmap.Height / 2 + (panelAtomBitmap.Height / 2 - heightPerLine) / 2 - 1);
                }
                g.Dispose();
                font.Dispose();
            }
            catch (Exception error)
            {
                string message = error.Message;
            }
        }

        private void graphStreamSpeed_ScrollEvent(object sender, ScrollEventArgs e)
        {
            this.GraphScrollProgressEvent(this.flowSpeedHelper, this.pressureHelper);
        }

        private void graphPressure_ScrollEvent(object sender, ScrollEventArgs e)
        {
            this.GraphScrollProgressEvent(this.pressureHelper, this.flowSpeedHelper);
        }

        private void graphStreamSpeed_ScrollDoneEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState)
        {
            this.GraphScrollProgressEvent(this.flowSpeedHelper, this.pressureHelper);
        }
        
        private void graphPressure_ScrollDoneEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState)
        {
            this.GraphScrollProgressEvent(this.pressureHelper, this.flowSpeedHelper);
        }
        
        /// <summary>
        /// Copies the scrolled graph's X range to the other graph, then refits the other graph's Y
        /// scale and redraws it, so the two time axes stay aligned.
        /// </summary>
        private void GraphScrollProgressEvent(DetectorVisualizationHelper caller, DetectorVisualizationHelper slave)
        {
            this.graph_SyncXAxis(caller, slave);
            slave.UpdateYScale();
            slave.GraphAxisChangeAndRefresh();
        }

        /// <summary>
        /// Manual scrolling or zooming turns off auto-follow on both graphs. Auto-follow comes back
        /// when the caller's X max reaches 90 % of its time span past XAutoMin. Example: with a
        /// 10-minute span, a max at or beyond XAutoMin + 9 minutes turns it back on.
        /// </summary>
        private void graph_SyncXAxis(DetectorVisualizationHelper caller, DetectorVisualizationHelper slave)
        {
            caller.AutoMovingScale = false;
            slave.AutoMovingScale = false;
            // Next line triggers graphStreamSpeed_ScrollEvent/graphPressure_ScrollEvent.
            slave.Graph.GraphPane.XAxis.Scale.Min = caller.Graph.GraphPane.XAxis.Scale.Min;
            slave.Graph.GraphPane.XAxis.Scale.Max = caller.Graph.GraphPane.XAxis.Scale.Max;
            if (caller.XAutoMin != null)
            {
                if (caller.Graph.GraphPane.XAxis.Scale.Max >= new ZedGraph.XDate(caller.XAutoMin.Value + TimeSpan.FromTicks((long)(caller.XTimeSpan.Ticks * 0.9))))
                {
                    caller.AutoMovingScale = true;
                    slave.AutoMovingScale = true;
                }
            }
        }

        /// <summary>
        /// Double click restores auto-follow and refits both graphs. Returning false lets the
        /// ZedGraph control carry on with its own double-click handling.
        /// </summary>
        private bool graph_DoubleClickEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            // Updating manual scale.

            this.flowSpeedHelper.AutoMovingScale = true;
            this.pressureHelper.AutoMovingScale = true;
            this.flowSpeedHelper.UpdateXScale();
            this.flowSpeedHelper.UpdateYScale();
            this.pressureHelper.UpdateXScale();
            this.pressureHelper.UpdateYScale();
            return false;
        }

        /// <summary>
        /// A zoom on either graph turns off auto-follow and syncs the other graph's X range to it.
        /// Both Y scales are then refitted and redrawn, whichever graph was zoomed.
        /// </summary>
        private void graph_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            this.flowSpeedHelper.AutoMovingScale = false;
            this.pressureHelper.AutoMovingScale = false;

            if (sender == pressureHelper.Graph)
            {
                this.graph_SyncXAxis(this.pressureHelper, this.flowSpeedHelper);
            }
            else if (sender == flowSpeedHelper.Graph)
            {
                this.graph_SyncXAxis(this.flowSpeedHelper, this.pressureHelper); // может вызовет graphPressure_ScrollDoneEvent.
            }

            pressureHelper.UpdateYScale();
            pressureHelper.GraphAxisChangeAndRefresh();

            flowSpeedHelper.UpdateYScale();
            flowSpeedHelper.GraphAxisChangeAndRefresh();
        }

        // Подсказка к точке графика: время и значение.
        private string graphStreamSpeed_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            // X holds a ZedGraph date value, so it is turned back into a DateTime to show the
            // clock time of the point.
            PointPair point = curve[iPt];
            return string.Format("{0:HH:mm:ss}: {1:0.00} л/мин", new XDate(point.X).DateTime, point.Y);
        }

        private string graphPressure_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            PointPair point = curve[iPt];
            return string.Format("{0:HH:mm:ss}: {1:0.0} Па", new XDate(point.X).DateTime, point.Y);
        }

        private void graph_SizeChanged(object sender, EventArgs e)
        {
            ZedGraphControl graph = sender as ZedGraphControl;
            if (null == graph)
            {
                return;
            }

            // Below 200 px high or 300 px wide the axis scales are hidden and a right margin is
            // added, so the curve keeps usable space.
            if ((graph.Size.Height < 200) || (graph.Size.Width < 300))
            {
                graph.GraphPane.XAxis.Scale.IsVisible = false;
                graph.GraphPane.YAxis.Scale.IsVisible = false;
                // График будеь отражаться без значений на осях.
                graph.GraphPane.Margin.Right = 10;
            }
            else
            {
                graph.GraphPane.XAxis.Scale.IsVisible = true;
                graph.GraphPane.YAxis.Scale.IsVisible = true;
                // При минимальных настройках так лучше будет смотреться.
                graph.GraphPane.Margin.Right = 0;
            }
        }

        private void buttonBlow_Click(object sender, EventArgs e)
        {
            RunBlows(1);
        }

        private void buttonPutToSleep_Click(object sender, EventArgs e)
        {
            if (null == vacuumDevice)
            {
                return;
            }
            PutToSleep();
            // Moves focus to the blow button, because the sleep button becomes disabled once the
            // device reports InSleep.
            buttonBlow.Focus();
        }

        // Close plugin.
        private void buttonClose_Click(object sender, EventArgs e)
        {
            middleMan.MAIN_StopPlugin(_InternalName);
        }

        /// <summary>
        /// Blow buttons are disabled during an exposure or when the device is offline or its state
        /// is unknown. The sleep button is also disabled while the device is already asleep.
        /// </summary>
        private void GUI_UpdateButtonAccess()
        {
            bool accessGranted = true;
            if (isInExposition)
            {
                accessGranted = false;
            }
            else if((null == this.deviceStateCurrent) || (this.deviceStateCurrent.ControllerState == VacuumDeviceControllerState.Offline))
            {
                accessGranted = false;
            }
            this.buttonBlow.Enabled = accessGranted;
            this.buttonMultiBlow.Enabled = accessGranted;
            bool sleepRun = (null != this.deviceStateCurrent) && (this.deviceStateCurrent.ControllerState == VacuumDeviceControllerState.InSleep);
            this.buttonPutToSleep.Enabled = accessGranted && !sleepRun;
        }

        private void GUI_UpdatePumpStatus()
        {
            labelPumpStatus.Visible = deviceStateCurrent.StatusOfPump;
        }

        /// <summary>
        /// The number of decimals grows as the share shrinks. Examples: 0.012 gives "0.012%", 0.2
        /// gives "0.20%", 2.34 gives "2.3%". From 5 upward, Math.Round rounds to even, so 12.5
        /// gives "12%". The label stays hidden until the statistics report IsAdequate.
        /// </summary>
        private void GUI_UpdatePumpStatistics()
        {
            bool show = this.pumpStatistics.IsAdequate;
            if (show)
            {
                if (pumpStatistics.OnPercentage < 0.05)
                {
                    labelPumpStatistics.Text = string.Format("{0:0.000}% из {1:0.0} ч", pumpStatistics.OnPercentage, pumpStatistics.Total.TotalHours);
                }
                else if (pumpStatistics.OnPercentage < 0.5)
                {
                    labelPumpStatistics.Text = string.Format("{0:0.00}% из {1:0.0} ч", pumpStatistics.OnPercentage, pumpStatistics.Total.TotalHours);
                }
                else if (pumpStatistics.OnPercentage < 5)
                {
                    labelPumpStatistics.Text = string.Format("{0:0.0}% из {1:0.0} ч", pumpStatistics.OnPercentage, pumpStatistics.Total.TotalHours);
                }
                else
                {
                    labelPumpStatistics.Text = string.Format("{0}% из {1:0.0} ч", Math.Round(pumpStatistics.OnPercentage), pumpStatistics.Total.TotalHours);
                }
            }
            labelPumpStatistics.Visible = show;
        }

        /// <summary>
        /// Refreshes every derived view from deviceStateCurrent, longBlowTimesLeft, config and
        /// isInExposition; it is called after any change to these.
        /// </summary>
        private void GUI_UpdateAll()
        {
            GUI_UpdateStatus();
            GUI_UpdateBlowButton();
            GUI_UpdateMultiBlowButton();
            GUI_UpdateButtonAccess();
            GUI_UpdatePumpStatus();
            GUI_UpdatePumpStatistics();
        }

        /// <summary>
        /// Writes the last positive pressure into the current storage XML under
        /// spe/vacuum/pressure, with three decimals and the decimal-point formatter. It does
        /// nothing when no positive reading exists, the storage is empty or the XML fails to parse.
        /// Destroy is called on every path after a successful create.
        /// </summary>
        private void SaveDataToSpectrumSPD()
        {
            if (null == middleMan)
            {
                return;
            }

            if (lastPressureValue != null)
            {
                string xmlString = middleMan.STORAGE_GetXML_FromCurrentStorage(PressureOfVacuumHardwareType);
                if (string.IsNullOrEmpty(xmlString))
                {
                    return;
                }

                // Обновляем.
                XMLAdvancedNet xml = new XMLAdvancedNet(); // Обязательно использовать эту библиотеку. В виндовской работа со строчками есть баг.
                if (!xml.LoadFromString(xmlString, string.Empty, false, false))
                {
                    xml.Destroy();
                    return;
                }

                string pressure = string.Format(NumbersHelper.NumberFormaterWithDecimalPoint, "{0:0.000}", lastPressureValue);
                xml.SetRaw("spe/vacuum/pressure", pressure);

                // Получаем.
                string saveNewXML = xml.SaveToString("spe");
                xml.Destroy();

                // Сохраняем.
                middleMan.STORAGE_PutXML_ToCurrentStorage(PressureOfVacuumHardwareType, saveNewXML);
            }
        }

        private void labelPumpStatistics_Click(object sender, EventArgs e)
        {
            // The dialog gets the log collected by pumpStatistics and is disposed once it closes.
            FormVacuumLog frm = new FormVacuumLog(pumpStatistics.VacuumLog);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void buttonMultiBlow_Click(object sender, EventArgs e)
        {
            if (!this.config.MultiBlow_Use)
            {
                return;
            }
            RunBlows(this.config.MultiBlow_Times);
        }

        /// <summary>
        /// A new sequence starts a blow at once and records its start time. When a sequence is
        /// already running, the count only grows and StrongBlowModeHelper runs the extra blows in
        /// turn. Example: 2 left plus a click on Blow gives 3, with no extra blow started
        /// immediately.
        /// </summary>
        private void RunBlows(int count)
        {
            if (null == vacuumDevice)
            {
                return;
            }

            bool lastBlowTimesLeftWasZero = (longBlowTimesLeft == 0);
            longBlowTimesLeft += count;

            // Чтобы запомнить дату нажатия серии из нескольких продувок.
            if (lastBlowTimesLeftWasZero)
            {
                currentBlowSequenceRequestedTime = DateTime.Now;

                RunStrongBlow();
            }
            GUI_UpdateBlowButton();
        }

        /// <summary>
        /// The expected volume grows in proportion to the time spent getting dirty: seconds /
        /// AutoBlow_MaxTime × AutoBlow_MaxVolume. One blow's volume is the StrongBlow rate per
        /// minute / 60 × the blow time in seconds; the defaults give 3 / 60 × 3 = 0.15 L. Example:
        /// 600 s of a 1200 s MaxTime with a 1.0 L MaxVolume expects 0.5 L, or 3.33 blows, capped by
        /// ceil(1.0 / 0.15) = 7.
        /// </summary>
        private int CalculateAutoBlowsCount()
        {
            if (null == vacuumDevice)
            {
                return 0;
            }
            if (!config.AutoBlow_Use)
            {
                return 0;
            }

            // Проверяем, не дошли ли мы до уровня автопродувки.
            TimeSpan gettingDirty = autoBlowHelper.TimeSpentGettingDirty;
            if (TimeSpan.Zero == gettingDirty)
            {
                return 0;
            }
                
            decimal whatExpected = (decimal)gettingDirty.TotalSeconds / config.AutoBlow_MaxTime * config.AutoBlow_MaxVolume;

            decimal strongBlowVolume = (deviceSettingsWereRead && (null != deviceSettings)) ? deviceSettings.StrongBlow / 60 * (deviceSettings.StrongBlowTime / 1000m) : DefaultStrongBlowVolume; // Объем одной сильной продувки в литрах.

            int blowsRoundedToDownByTime = NumbersHelper.IntRound(whatExpected / strongBlowVolume);
            int blowsRoundedToUpByVolume = NumbersHelper.IntRound(Math.Ceiling(config.AutoBlow_MaxVolume / strongBlowVolume));
            int blowsCount = Math.Min(blowsRoundedToDownByTime, blowsRoundedToUpByVolume);

            return blowsCount;
        }

        /// <summary>
        /// Starts the computed number of blows before the start check runs, so the dialog built
        /// right after lists the blow in progress as a reason to wait. The caller ignores the
        /// return value.
        /// </summary>
        private bool MakeAutoBlowIfNeeded()
        {
            if (null == vacuumDevice)
            {
                return false;
            }
            if (!config.AutoBlow_Use)
            {
                return false;
            }

            int blowsCount = CalculateAutoBlowsCount();
            if (blowsCount > 0)
            {
                this.OpenPluginIfNeeded();
                autoBlowIsInProgress = true;
                RunBlows(blowsCount);
            }

            return false;
        }

        /// <summary>
        /// In emulation mode each click cycles the emulated probe flags: none → probe → gas inside
        /// → none.
        /// </summary>
        private void StatusProbe_Click(object sender, EventArgs e)
        {
            if (null != vacuumDevice && vacuumDevice.EmulationMode)
            {
                if (vacuumDevice.Emulation_CheckProbe)
                {
                    vacuumDevice.Emulation_CheckProbe = false;
                    vacuumDevice.Emulation_CheckGasInside = true;
                }
                else if (vacuumDevice.Emulation_CheckGasInside)
                {
                    vacuumDevice.Emulation_CheckProbe = false;
                    vacuumDevice.Emulation_CheckGasInside = false;
                }
                else
                {
                    vacuumDevice.Emulation_CheckProbe = true;
                    vacuumDevice.Emulation_CheckGasInside = false;
                }
            }
        }

        /// <summary>
        /// In emulation mode each click cycles the emulated flow flags: none → gas entrance → no
        /// gas flow → none.
        /// </summary>
        private void StatusStreamSpeed_Click(object sender, EventArgs e)
        {
            if (null != vacuumDevice && vacuumDevice.EmulationMode)
            {
                if (vacuumDevice.Emulation_CheckGasEntrance)
                {
                    vacuumDevice.Emulation_CheckGasEntrance = false;
                    vacuumDevice.Emulation_CheckNoGasFlow = true;
                }
                else if (vacuumDevice.Emulation_CheckNoGasFlow)
                {
                    vacuumDevice.Emulation_CheckGasEntrance = false;
                    vacuumDevice.Emulation_CheckNoGasFlow = false;
                }
                else
                {
                    vacuumDevice.Emulation_CheckGasEntrance = true;
                    vacuumDevice.Emulation_CheckNoGasFlow = false;
                }
            }
        }

        /// <summary>
        /// In emulation mode each click toggles the emulated pump flag; the next timer tick picks
        /// up the change.
        /// </summary>
        private void StatusPressure_Click(object sender, EventArgs e)
        {
            if (null != vacuumDevice && vacuumDevice.EmulationMode)
            {
                vacuumDevice.Emulation_StatusOfPump = !vacuumDevice.Emulation_StatusOfPump;
            }
        }
    }
}
