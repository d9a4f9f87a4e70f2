/*
 * Runs a host-application plugin that drives an absorption device. It keeps an editable
 * temperature-time program (absorptionProgram), shows it in gridSteps, and sends a chosen version
 * of it to the device before each exposition. A StatusRequester polls the device on another
 * thread, and each status is marshalled to the UI thread through OnStatusReadOnSecondThread.
 * OnStatusRead then detects program start and finish from WorkStatus transitions and refreshes
 * every indicator. Host events delivered to ATOM_Event_SupportPlugin drive the rest of the
 * exposition lifecycle: validation and upload, delayed start, cuvette cycle counting, and
 * attaching temperature plots and the program to the saved spectrum. ATOM_FormFirstTimeCreate
 * builds config, device, requester and graph helper, so most other members assume it has already
 * run.
 */
namespace AbsorptionSpectrometerGUI
{
    using AbsorptionSpectrometerGUI_2020;
    using AtomPluginGUI;
    using AuxiliaryStuffNet;
    using XMLAdvanced_Net;
    using HardwareDevices;
    using Stuff;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Data;
    using ZedGraph;
    using System.IO;
    using Properties;

    /// <summary>Класс, регулирующий взаимодействие с Атомом в основном потоке вычислений</summary>
    public partial class MainUserControl : AtomPluginNet.AtomPluginNetBaseClass
    {
        #region Constructor and fields
        public const int ADDITIONAL_TIMEOUT_DELAY_IN_MS = 0;
        /// <summary>
        /// Bit positions inside the 8-bit outs byte read from the device. Callers test or set them
        /// with a mask of 1 &lt;&lt; bit; for example BIT_CUVETTE_HOLDER = 6 gives mask 0x40, and
        /// BIT_LAMP_SHUTTER = 4 gives mask 0x10.
        /// </summary>
        public const int BIT_CUVETTE_HIGHLIGHT = 3;
        public const int BIT_LAMP_SHUTTER = 4;
        public const int BIT_CUVETTE_HOLDER = 6;
        public const int BIT_MAES_START = 7;
        /// <summary>
        /// Milliseconds that StopExposition holds the BIT_MAES_START bit set, passed to
        /// Thread.Sleep, before clearing it again.
        /// </summary>
        public const int MAES_START_WITH_BIT_DELAY = 25;

        /// <summary>Допустимое расхождение теоретической и фактической продолжительности программы</summary>
        public static readonly TimeSpan TIME_COMPARE_EPSILONE = TimeSpan.FromSeconds(2);

        /// <summary>Полное имя файла с настройками</summary>
        protected static readonly string PATH_FILE_OPTIONS_XML = Path.Combine("ini", "AbsorptionSpectrometer_v2.xml");

        /// <summary>Полное имя папки с файлов последней измерянной температурной программы</summary>
        protected static readonly string PATH_FILE_LAST_PROGRAM_XML = Path.Combine("ini", "Absorption-LastProgram.progx");

        /// <summary>Полное имя папки с файлами программ</summary>
        protected static readonly string PATH_PROGRAMS_FOLDER = Path.Combine("Templates", "AbsorptionPrograms");

        /// <summary>Полное имя папки с сырыми данными температуры</summary>
        protected static readonly string PATH_REQUESTED_DATA_FOLDER = Path.Combine("data", "raw_data");

        /// <summary>Внешнее название для конструктора</summary>
        protected static readonly string externalNameDefault = "Абсорбционный спектрометр";

        /// <summary>Строка для установки свойства внешнего названия плагина</summary>
        protected string externalName = externalNameDefault;

        /// <summary>Внутреннее название</summary>
        protected static readonly string internalName = "AbsorptionSpectrometer_v2";

        /// <summary>Внутреннее название плагина веб-камеры</summary>
        private static readonly string WebCamera_Plugin_InnerName = "CameraPlugin.NET";

        /// <summary>Флаги режимов и групп, в которые добавляется плагин</summary>
        private const ulong PLUGIN_WINDOW_FLAGS = 21;

        /// <summary>
        /// Event codes compared in ATOM_Event_SupportPlugin. Each value selects one branch there,
        /// and any code not listed falls through and returns true.
        /// </summary>
        private const ulong EVENT_START_MAKING_FILES = 82;
        private const ulong EVENT_EXPOSITION_IS_ABOUT_START = 76;
        private const ulong EVENT_EXPOSITION_CANCELED_BEFORE_START = 80;
        private const ulong EVENT_READ_SIGNAL_START = 81;
        private const ulong EVENT_READ_SIGNAL_FINISH = 92;
        private const ulong EVENT_ADD_TO_FILE = 98;

        /// <summary>
        /// Plugin constructor. The external name and tooltip are set before InitializeComponent.
        /// FixControlFlickering runs only after the designer controls exist.
        /// </summary>
        public MainUserControl()
        {
            // ATOM_Plugin_GetExternalName returns externalNameDefault, so externalName always
            // starts as that constant. The tooltip keeps this text until
            // _GUI_UpdatePanelButtonImageAndTooltip replaces it with a status message.
            externalName = ATOM_Plugin_GetExternalName();
            panelAtomTooltip = externalName;

            // Creates every designer control and hooks its event handlers. Fields such as
            // gridSteps and graphTemperature are null before this call.
            InitializeComponent();

            // Handler for unhandled exceptions in WindowsForm thread
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(myExceptionManager.OnThreadException);

            // Called after InitializeComponent because it works on controls that must already
            // exist.
            FixControlFlickering();
        }
        #endregion

        #region Atom* properties & methods

        /// <summary>Menager of exceptions, that are handled by OnThreadException method</summary>
        protected MyExceptionManager myExceptionManager = new MyExceptionManager();
#pragma warning disable 108

        #region Event handling

        public override string ATOM_Plugin_GetExternalName()
        {
            return externalNameDefault;
        }

        public override string ATOM_Plugin_GetInternalName()
        {
            return internalName;
        }

        /// <summary>Передаёт Middleman в плагин</summary>
        /// <param name="_middleman">указатель на Middleman</param>
        public override void ATOM_SetMiddleMan(AtomNET.MiddleMan _middleman)
        {
            // Stores the host bridge object. CreateAbsorptionDevice, called from
            // ATOM_FormFirstTimeCreate, reads a device pointer through it. Many handlers call it
            // without a null check, so the host has to supply it before the form is created.
            middleMan = _middleman;
        }

        /// <summary>
        /// Создание Form'ы. Вызывается 1 раз при создании Form'ы.
        /// </summary>
        public override void ATOM_FormFirstTimeCreate()
        {
            // The two DataTables must be filled before any grid update. GUI_UpdateStepsGrid
            // converts regime and divider values to display strings through them, and would get
            // empty strings otherwise.
            InitComboboxRegime();
            InitComboboxFreqDiv();

            // Starts from default settings. If the file exists it is loaded. If loading throws,
            // the in-memory config is written back over the unreadable file. If no file exists,
            // the defaults are saved so that one is created.
            config = new Config();
            string configFilePath = FindConfigFilePath();
            if (File.Exists(configFilePath))
            {
                try
                {
                    config.LoadFromFile(configFilePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Не удалось загрузить файл конфигурации:\n" + configFilePath + "\n\nОшибка:\n" + ex.Message);
                    SaveConfig();
                }
            }
            else
            {
                SaveConfig();
            }
            // Applies the loaded settings: recomputes derived step fields, redraws the grid, saves
            // the config again and refreshes the status indicators.
            OnConfigChanged();

            // The programs folder is created if missing. The file dialogs open in it, and
            // LoadAbsorptionPrograms enumerates it with Directory.GetFiles, which needs the folder
            // to exist.
            string programsFolderPath = FindProgramsFolder();
            if (!Directory.Exists(programsFolderPath))
            {
                Directory.CreateDirectory(programsFolderPath);
            }
            saveFileDialogProgram.InitialDirectory = programsFolderPath;
            openFileDialogProgram.InitialDirectory = programsFolderPath;

            // If construction throws, absorptionDevice stays null. Every device handler below
            // checks for that before acting.
            CreateAbsorptionDevice();

            InitDefaultDeviceSettings();

            InitDetectorVisualizationHelpers();

            // The requester gets the device reference, which may be null. The callback is assigned
            // before Start, so statuses read after the thread starts are delivered to
            // OnStatusReadOnSecondThread.
            statusRequester = new StatusRequester(absorptionDevice);
            statusRequester.onStatusReadOnSecondThreadDelegate = OnStatusReadOnSecondThread;
            statusRequester.Start();

            // Loads the last used program or builds a default one. The extra GUI_UpdateProgram
            // repeats the redraw InitAbsorptionProgram already did.
            InitAbsorptionProgram();
            GUI_UpdateProgram();

            // Reads every saved program from the programs folder. Sending them to the auto-sampler
            // does nothing while autoSamplerForm is still null.
            LoadAbsorptionPrograms();
            SendAbsorptionProgramsToAutoSampler();

            // isEditOfProgramActived starts false, so this call returns at its first check. The
            // grid stays in view mode as GUI_UpdateProgram left it.
            SetEditOfProgramActived(false);
            GUI_UpdateAll();
        }

        /// <summary>Флаги режимов и групп, в которые добавляется плагин</summary>
        public override ulong ATOM_Plugin_GetWindowPluginFlags()
        {
            return PLUGIN_WINDOW_FLAGS;
        }
        /// <summary>Освобождение части неклассовых полей, которые должны быть освобождены при закрытии приложения.</summary>
        public override void ATOM_OnDestroy()
        {
        }
        /// <summary>Освобождение ресурсов, используемых плагином.</summary>
        public override void ATOM_PluginUnload()
        {
            // statusRequester is null if ATOM_FormFirstTimeCreate never ran, so the polling thread
            // is finished only when it was created.
            if (statusRequester != null)
            {
                statusRequester.FinishAskAndGo();
            }
        }

        /// <summary>
        /// Метод для приёма событий, которые плагин не может перехватить из-за deprecated, 'встроенного' кода на AtomForm,
        /// например, события мыши на панели графиков в основном окне, изменение выбранных ЭХРов, запись в буфер и т.д.
        /// </summary>
        public override bool ATOM_Event_Window(ulong code, IntPtr pv)
        {
            // Accepts every window event without acting on it.
            return true;
        }

        /// <summary>Метод для приёма событий, которые могут интересовать плагин.</summary>
        public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
        {
            // This code is handled before the opened-at-least-once check, so the plugin is started
            // by the host at most once per session, guarded by pluginAutorunWasMade.
            if (code == EVENT_START_MAKING_FILES)
            {
                if (!pluginAutorunWasMade)
                {
                    pluginAutorunWasMade = true;
                    middleMan.MAIN_StartPlugin(internalName);
                }
                return true;
            }

            // Until the host has reported a visibility change at least once, every other event is
            // acknowledged but ignored.
            if (!pluginWasOpenedAtLeastOnce)
            {
                return true;
            }

            switch (code)
            {
                case EVENT_EXPOSITION_IS_ABOUT_START:
                    // When the exposition checks fail, true is written into the buffer pv points
                    // to, and only on this path. A zero pointer is skipped to avoid writing
                    // through it. When the checks pass, nothing is written.
                    if (!OnExpositionIsAboutStart())
                    {
                        if (pv != IntPtr.Zero)
                        {
                            AtomNET.MiddleMan.Stuff_FillPointerFromBOOL(pv, true);
                        }
                        return true;
                    }
                    break;
                case EVENT_EXPOSITION_CANCELED_BEFORE_START:
                    OnExpositionCanceledBeforeStart();
                    break;
                case EVENT_READ_SIGNAL_START:
                    // Sets the device's delayed start from CurrentExpositionAbsorptionProgram.
                    // PrepareAndSendProgram chose that program during the earlier about-start
                    // check.
                    SetDelayedStart();
                    if (config.AutoOpenOnMeasurementStart)
                    {
                        // The plugin is opened only when it is hidden. The flag records that this
                        // path opened it, so the finish event can close it again.
                        if (!pluginIsVisible)
                        {
                            pluginWasOpenedViaReadSignalButton = true;

                            middleMan.MAIN_StartPlugin(internalName);
                        }
                    }
                    OnExpositionStart();
                    break;
                case EVENT_ADD_TO_FILE:
                    SaveDataToSpectrumSPD();
                    break;
                case EVENT_READ_SIGNAL_FINISH:
                    {
                        // For this event pv carries an integer rather than a pointer. Any non-zero
                        // value means the reading was interrupted.
                        bool read_interrupted = pv.ToInt64() != 0;
                        OnExpositionFinish(read_interrupted);

                        // Closes the plugin only if the read-signal start opened it, and only if
                        // it is still visible. A window the user opened stays open.
                        if (pluginWasOpenedViaReadSignalButton)
                        {
                            pluginWasOpenedViaReadSignalButton = false;
                            if (pluginIsVisible)
                            {
                                middleMan.MAIN_StopPlugin(internalName);
                            }
                        }
                    }
                    break;
            }

            return true;
        }

        /// <summary>Метод для установки кнопки на панель кнопок</summary>
        public override bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out string tooltip)
        {
            image = Resources.AtomButtonImage;
            // The resource identifier is stored as a string resource and converted to an int for
            // the host.
            resource_id = Convert.ToInt32(Resources.AtomButtonBarID);
            tooltip = panelAtomTooltip;
            return true;
        }

        public override void ATOM_Plugin_VisibleChanged(bool visible)
        {
            // Records visibility for the auto-open logic. The first call also unlocks event
            // handling in ATOM_Event_SupportPlugin.
            pluginIsVisible = visible;
            pluginWasOpenedAtLeastOnce = true;
        }
        #endregion

        #region Object methods
        public override AtomPluginNet.AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
        {
            return AtomPluginNet.AtomIconToolbarCategory.Device;
        }

        public override Image ATOM_Icon_GetIcon()
        {
            return Resources.AtomButtonImage;
        }

        public override string ATOM_Icon_GetTooltip()
        {
            return panelAtomTooltip;
        }

        #endregion

        #endregion

        #region Other
        /// <summary>
        /// Builds the regime lookup used by the ColumnRegime combo cells. The value column holds
        /// the integer that ConvertIntToUserRegime casts to AbsorptionUserRegime. Rows are in
        /// display order, so the values appear as 0, 2, 3, 1, 4. The columns are added to a shared
        /// field table, so a second call would throw on duplicate column names.
        /// </summary>
        private void InitComboboxRegime()
        {
            DataTable table = dataTableRegime;
            DataColumn column_display = new DataColumn("display", typeof(System.String));
            DataColumn column_value = new DataColumn("value", typeof(System.Int32));
            table.Columns.Add(column_display);
            table.Columns.Add(column_value);
            table.Rows.Add(new Object[] { "Сушка", 0 });
            table.Rows.Add(new Object[] { "Пиролиз", 2 });
            table.Rows.Add(new Object[] { "Атомизация", 3 });
            table.Rows.Add(new Object[] { "Чистка", 1 });
            table.Rows.Add(new Object[] { "Охлаждение", 4 });
            // Binding maps each combo cell's Value (Int32) to the display text.
            // GUI_UpdateStepsGrid must therefore assign int values, or the grid raises DataError.
            ColumnRegime.DataSource = table;
            ColumnRegime.DisplayMember = "display";
            ColumnRegime.ValueMember = "value";
            ColumnRegime.ValueType = typeof(Int32);
        }

        /// <summary>
        /// Builds the frequency-divider lookup. The value column is the divider stored in
        /// step.FrequencyDivider, and the third column is the matching frequency in Hz.
        /// ConvertUserFreqDivToFrequency reads that column by position (ItemArray[2]), so the
        /// column order must not change. For example, divider 9 maps to 100.
        /// </summary>
        private void InitComboboxFreqDiv()
        {
            DataTable table = dataTableFreqDiv;
            DataColumn column_display = new DataColumn("display", typeof(System.String));
            DataColumn column_value = new DataColumn("value", typeof(System.Int32));
            DataColumn column_freq_hz = new DataColumn("frequency", typeof(System.Int32));
            table.Columns.Add(column_display);
            table.Columns.Add(column_value);
            table.Columns.Add(column_freq_hz);
            table.Rows.Add(new Object[] { "500 Гц", 1, 500});
            table.Rows.Add(new Object[] { "100 Гц", 9, 100 });
            ColumnFreqDiv.DataSource = table;
            ColumnFreqDiv.DisplayMember = "display";
            ColumnFreqDiv.ValueMember = "value";
            ColumnFreqDiv.ValueType = typeof(Int32);
        }

        #region AbsorptionDevice object
        /// <summary>
        /// Wraps the host device pointer. Any constructor failure is shown to the user, and the
        /// field is left null rather than rethrown.
        /// </summary>
        private void CreateAbsorptionDevice()
        {
            try
            {
                absorptionDevice = new AbsorptionDevice(middleMan.Helper_GetDeviceIntPtr());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                absorptionDevice = null;
            }
        }

        /// <summary>
        /// Disposes the device and clears the field. The field is set to null even when Dispose
        /// throws.
        /// </summary>
        private void ReleaseVacuumDevice()
        {
            try
            {
                if (absorptionDevice != null)
                {
                    absorptionDevice.Dispose();
                    absorptionDevice = null;
                }
            }
            catch (Exception)
            {
                absorptionDevice = null;
            }
        }

        /// <summary>
        /// Warns about one problem and asks whether to continue. Button2 (Cancel) is the default,
        /// so pressing Enter cancels. Only OK returns true.
        /// </summary>
        private bool AskIfIgnoreExpositionProblem(string problem)
        {
            string question = string.Format("{0}\r\nВы дейстительно хотите начать экспозицию?", problem);

            if (System.Windows.Forms.DialogResult.OK == System.Windows.Forms.MessageBox.Show(
                question,
                "Проблема при запуске экспозиции",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button2))
            {
                return true; // continue
            }
            return false; // cancel
        }

        /// <summary>
        /// Runs the pre-exposition checks in order, and the user may override each problem. The
        /// last check uploads the program itself, so it runs only after all earlier checks passed
        /// or were overridden. A successful return therefore means the device has just received the
        /// program and the temperature switch.
        /// </summary>
        private bool IsEverythingOKForExposition()
        {
            // Status is null until the first successful poll, or after a failed one.
            if(null == deviceCurrentStatus && !AskIfIgnoreExpositionProblem("Состояние прибора не известно."))
            {
                return false;
            }

            // Any WorkStatus other than WaitingForMeasurement counts as not ready.
            if(null != deviceCurrentStatus &&
                HardwareDevices.TWorkStatus.WaitingForMeasurement != deviceCurrentStatus.WorkStatus &&
                !AskIfIgnoreExpositionProblem("Прибор не готов к измерению."))
            {
                return false;
            }

            if(IsAnyBlockActive()&& !AskIfIgnoreExpositionProblem("Прибор находится в состоянии блокировки."))
            {
                return false;
            }

            // Checks the edited absorptionProgram, not the calibration program
            // PrepareAndSendProgram may build from it.
            if(!DoesProgramHaveAtomization(absorptionProgram) && !AskIfIgnoreExpositionProblem("В температурно-временной программе отсутствует этап Атомизации."))
            {
                return false;
            }

            // Uploads as a side effect. If the upload fails and the user still continues, the
            // device keeps whatever program it had before.
            if(!SendProgramAndTemperatureSwitchToDevice() && !AskIfIgnoreExpositionProblem("Не удалось передать температурно-временную программу."))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Configurations
        /// <summary>
        /// Writes settings to the ini file. A null config is skipped, and write errors are shown
        /// rather than thrown, so callers continue either way.
        /// </summary>
        private void SaveConfig(){
            if (config == null)
            {
                return;
            }
            string configFilePath = FindConfigFilePath();
            try
            {
                config.SaveToFile(configFilePath);
            }
            catch(Exception ex)
            {
                MessageBox.Show("Не удалось сохранить файл конфигурации:\n"+configFilePath+"\n\nОшибка:\n"+ex.Message);
            }
        }

        /// <summary>
        /// Paths are resolved against Application.StartupPath, not the current directory. The
        /// config becomes &lt;startup&gt;\ini\AbsorptionSpectrometer_v2.xml.
        /// </summary>
        private static string FindConfigFilePath()
        {
            return Path.Combine(FindExeFullPath(), PATH_FILE_OPTIONS_XML);
        }

        /// <summary>
        /// Location of the program autosaved when editing ends, and reloaded at start.
        /// </summary>
        private static string FindProgramFilePath()
        {
            return Path.Combine(FindExeFullPath(), PATH_FILE_LAST_PROGRAM_XML);
        }

        /// <summary>
        /// Folder scanned by LoadAbsorptionPrograms and used as the initial folder of both file
        /// dialogs.
        /// </summary>
        private static string FindProgramsFolder()
        {
            return Path.Combine(FindExeFullPath(), PATH_PROGRAMS_FOLDER);
        }

        private static string FindExeFullPath()
        {
            return Path.GetFullPath(Application.StartupPath);
        }

        /// <summary>
        /// Builds a raw-log file name from the title and start time. For a title "Cu/Zn" started at
        /// 14:05:09 the name is "Cu_Zn (yyyy.MM.dd 14-05-09).txt", with the date filled in. Hyphens
        /// in the time keep the name free of colons. The data folder is created on demand.
        /// </summary>
        private static string GenerateFilepathForTemperatureLog(string program_title, DateTime program_started_time)
        {
            string safe_program_title = GetSafeFilename(program_title);
            string str_program_started_time = program_started_time.ToString("yyyy.MM.dd HH-mm-ss");
            string filename = safe_program_title + " (" + str_program_started_time + ").txt";

            string folder = Path.Combine(FindExeFullPath(), PATH_REQUESTED_DATA_FOLDER);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return Path.Combine(folder, filename);
        }
        #endregion

        #region Absortion Programs
        /// <summary>
        /// Rebuilds absorptionProgramList from every file in the programs folder, whatever its
        /// extension. Files that fail to parse are skipped silently. Each loaded program's title is
        /// replaced by its file name without extension.
        /// </summary>
        private void LoadAbsorptionPrograms()
        {
            absorptionProgramList.Clear();
            foreach(string fileName in Directory.GetFiles(FindProgramsFolder()))
            {
                AbsorptionProgram program = null;
                try
                {
                    program = LoadAbsorptionProgramFromFile(fileName);
                }
                catch
                {
                    continue;
                }

                if(program != null)
                {
                    program.Title = Path.GetFileNameWithoutExtension(fileName);
                    absorptionProgramList.Add(program);
                }
            }
        }

        /// <summary>
        /// Gives the auto-sampler the result of Clone rather than the list itself. It does nothing
        /// when no auto-sampler form exists.
        /// </summary>
        private void SendAbsorptionProgramsToAutoSampler()
        {
            if(autoSamplerForm != null)
            {
                autoSamplerForm.UpdateAbsorptionProgramList(absorptionProgramList.Clone());
            }
        }

        /// <summary>Создаёт этап с параметрами по умолчанию</summary>
        private AbsorptionStep CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime regime)
        {
            // Returns a new step with every field filled from the defaults for the regime.
            AbsorptionStep step = new AbsorptionStep();
            FillDefaultStep(step, regime);
            return step;
        }

        /// <summary>Заполняет этап параметрами по умолчанию соответствующего режима</summary>
        private void FillDefaultStep(AbsorptionStep step, AbsorptionStep.AbsorptionUserRegime regime)
        {
            // Overwrites every user-visible field of the step. It also runs when a grid row's
            // regime changes, so changing the regime discards that row's values. The default time
            // is in seconds and stored in milliseconds: a default of 20 becomes 20000. MaxIntegral
            // and PWM_Limit are recomputed by CorrectProgram afterwards.
            step.Regime = regime;
            step.Temperature = (ushort)AbsorptionStepsConsts.GetDefault(regime, AbsorptionStepsConsts.Parameter.Temperature);
            step.Time = (uint)(1000 * AbsorptionStepsConsts.GetDefault(regime, AbsorptionStepsConsts.Parameter.Time));
            step.PWM_Limit = (ushort)AbsorptionStepsConsts.GetDefault(regime, AbsorptionStepsConsts.Parameter.PWMLimit);
            step.MaxIntegral = 0;
            step.FrequencyDivider = (ushort)AbsorptionStepsConsts.GetDefault(regime, AbsorptionStepsConsts.Parameter.FreqDiv);
            step.Speed = AbsorptionStepsConsts.GetDefault(regime, AbsorptionStepsConsts.Parameter.Speed);

            step.GasFlow_0_External = AbsorptionStepsConsts.GetDefault(regime, AbsorptionStepsConsts.Parameter.GasFlowExternal);
            step.GasFlow_1_Internal = AbsorptionStepsConsts.GetDefault(regime, AbsorptionStepsConsts.Parameter.GasFlowInternal);
            step.GasFlow_2_Additional = AbsorptionStepsConsts.GetDefault(regime, AbsorptionStepsConsts.Parameter.GasFlowAdditional);

            step.Outs_InternalGas = AbsorptionStepsConsts.GetDefaultGas(regime, AbsorptionStepsConsts.Gas.Internal);
            step.Outs_Venture = AbsorptionStepsConsts.GetDefaultGas(regime, AbsorptionStepsConsts.Gas.Venture);
            step.Outs_Clorine = AbsorptionStepsConsts.GetDefaultGas(regime, AbsorptionStepsConsts.Gas.Clorine);

            step.Clean_Period = AbsorptionStepsConsts.GetDefaultClean_Period();
            step.Clean_MaxPulse = AbsorptionStepsConsts.GetDefaultClean_MaxPulse();
            step.Clean_PulseNum = AbsorptionStepsConsts.GetDefaultClean_PulseNum();
        }

        /// <summary>Начальная инициализация программы: загружает последнюю программу из файла или создаёт программу по умолчанию</summary>
        private void InitAbsorptionProgram()
        {
            // Any load exception is ignored. A missing or broken last-program file yields a new
            // five-step program (drying, pyrolysis, atomization, cleaning, cooling) with default
            // values.
            AbsorptionProgram program = null;
            try
            {
                program = LoadAbsorptionProgramFromFile(FindProgramFilePath());
            }
            catch (Exception) { }

            if (program != null)
            {
                absorptionProgram = program;
            }
            else
            {
                absorptionProgram = new AbsorptionProgram();
                absorptionProgram.Title = "Новая программа";
                absorptionProgram.Steps.Add(CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Drying));
                absorptionProgram.Steps.Add(CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Pyrolysis));
                absorptionProgram.Steps.Add(CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Atomization));
                absorptionProgram.Steps.Add(CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Cleaning));
                absorptionProgram.Steps.Add(CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Cooling));
            }
            // Derived fields such as PWM_Limit and output flags are recomputed before display,
            // because files do not store all of them.
            CorrectProgram();
            GUI_UpdateProgram();
        }

        private String ConvertUserRegimeToString(AbsorptionStep.AbsorptionUserRegime regime)
        {
            // Returns an empty string when the value has no row in the table.
            return FindDisplayFromValueInDataTable(dataTableRegime, ConvertUserRegimeToInt(regime));
        }

        private string ConvertUserFreqDivToString(UInt16 freqdiv)
        {
            return FindDisplayFromValueInDataTable(dataTableFreqDiv, freqdiv);
        }

        /// <summary>
        /// Returns the frequency in Hz for a divider, or 0 when the divider is not in the table or
        /// the cell is not an int. Used only for the readable duplicate written into spectrum XML.
        /// </summary>
        private int ConvertUserFreqDivToFrequency(UInt16 freqdiv)
        {
            string condition = string.Format("value = {0}", freqdiv);
            DataRow[] search = dataTableFreqDiv.Select(condition);
            if(search == null || search.Length == 0)
            {
                return 0;
            }
            int? value = search[0].ItemArray[2] as System.Int32?;
            if (!value.HasValue)
            {
                return 0;
            }
            return value.Value;
        }

        /// <summary>
        /// Finds the first row whose value column equals the argument, using a DataTable filter
        /// expression, and returns its display column. Returns an empty string when no row matches.
        /// </summary>
        private static string FindDisplayFromValueInDataTable(DataTable table, int value)
        {
            string condition = string.Format("value = {0}", value);
            DataRow[] search = table.Select(condition);
            if (search == null || search.Length == 0)
            {
                return string.Empty;
            }
            return search[0].ItemArray[0] as string;
        }
        #endregion
        #region Included feautures
        /// <summary>
        /// Connects the graph and temperature label to the helper. The Y axis spans 0 to 450, and
        /// the X axis starts at the current time. The "0" format shows whole degrees. Prepare runs
        /// last, after all settings are in place.
        /// </summary>
        private void InitDetectorVisualizationHelpers()
        {
            temperatureHelper = new Program.DetectorVisualizationHelper();
            temperatureHelper.Graph = this.graphTemperature;
            temperatureHelper.LabelPlace = this.labelTemperature;
            temperatureHelper.LabelFormatString = "0";
            temperatureHelper.CurveTitle = "Температура";
            temperatureHelper.XMin = DateTime.Now;
            temperatureHelper.YMin = 0;
            temperatureHelper.YMax = 450;
            temperatureHelper.Prepare();
        }
        
        private void InitDefaultDeviceSettings()
        {
        }
        #endregion
        #region GUI interface and updates

        /// <summary>
        /// The dialog edits a clone, so cancelling leaves the live config untouched. Only when
        /// Apply is set is the clone adopted and propagated through OnConfigChanged.
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            Settings settingsForm = new Settings(config.Clone());
            settingsForm.ShowDialog();
            if (settingsForm.Apply)
            {
                config = settingsForm.Config;
                OnConfigChanged();
            }
            settingsForm.Dispose();
            settingsForm = null;
        }

        /// <summary>
        /// Config coefficients and limits feed the PWM and MaxIntegral computations, so the program
        /// is corrected before the grid is redrawn. The new config is then persisted.
        /// </summary>
        private void OnConfigChanged()
        {
            CorrectProgram();
            GUI_UpdateProgram();
            SaveConfig();
            GUI_UpdateAll();
        }

        /// <summary>
        /// Colours a block indicator panel. Invalid (no status) is dark grey, an active block
        /// (state true) is red, and an inactive one is green. Update repaints at once instead of
        /// waiting for the message loop.
        /// </summary>
        private void _GUI_ChangePanelState(Panel panel, bool valid, bool state)
        {
            if (valid)
            {
                if (state)
                {
                    panel.BackColor = Color.FromArgb(140, 10, 0);
                }
                else
                {
                    panel.BackColor = Color.FromArgb(12,126,0);
                }
            }
            else
            {
                panel.BackColor = Color.FromArgb(71, 71, 71);
            }
            panel.Update();
        }

        #region Panel update
        /// <summary>
        /// Builds the host toolbar tooltip from the status. The text starts as the ready message,
        /// so any WorkStatus other than the two checked keeps that text. The host GUI is refreshed
        /// only when the text changes, not on every poll.
        /// </summary>
        private void _GUI_UpdatePanelButtonImageAndTooltip()
        {
            string new_tooltip = null;
            
                new_tooltip = "Прибор готов к измерению";
            if (deviceCurrentStatus == null)
            {
                new_tooltip = "Прибор не отвечает";
            }
            else
            {
                if (deviceCurrentStatus.WorkStatus == HardwareDevices.TWorkStatus.WaitingForMeasurement)
                {
                    new_tooltip = "Прибор готов к измерению";
                }
                else if (deviceCurrentStatus.WorkStatus == HardwareDevices.TWorkStatus.Program)
                {
                    new_tooltip = "Идёт процесс измерения";
                }
            }

            if (String.Compare(panelAtomTooltip, new_tooltip) != 0)
            {
                panelAtomTooltip = new_tooltip;
                middleMan.MAIN_RefreshGUI();
            }
        }
        #endregion

        #region Graph Events
        /// <summary>
        /// Double-click restores the helper's default zoom. Returning false leaves ZedGraph's own
        /// double-click handling active.
        /// </summary>
        private bool graph_DoubleClickEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            temperatureHelper.ZoomToDefault();
            return false;
        }

        /// <summary>
        /// After any zoom the helper is marked as manually scaled, its Y scale is recomputed, and
        /// the graph is redrawn.
        /// </summary>
        private void graph_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            // Ручное масштабирование всегда активируется пользователем
            temperatureHelper.ManualScale = true;
            temperatureHelper.UpdateYScale();
            temperatureHelper.GraphAxisChangeAndRefresh();
        }

        private void graph_SizeChanged(object sender, EventArgs e)
        {
        }

        // Подсказка точки графика: время и температура
        private string graphTemperature_PointValueEvent(ZedGraph.ZedGraphControl sender, ZedGraph.GraphPane pane, ZedGraph.CurveItem curve, int iPt)
        {
            // Curve X values are XDate numbers, converted to DateTime for display. A point might
            // show as "12:03:45  275 °C".
            ZedGraph.PointPair point = curve[iPt];
            return string.Format("{0:HH:mm:ss}  {1:0} °C", new ZedGraph.XDate(point.X).DateTime, point.Y);
        }

        #endregion

        /// <summary>
        /// During a running program, editing and settings are disabled. Only these two controls are
        /// affected here.
        /// </summary>
        private void GUI_UpdateButtonAccess()
        {
            bool all_enable = true;

            if (isProgramInProgress)
            {
                all_enable = false;
            }

            checkBoxEditSteps.Enabled = all_enable;
            buttonSettings.Enabled = all_enable;
            checkBoxEditSteps.Enabled = all_enable;
        }

        /// <summary>
        /// Each toggle button shows the action opposite to the current output state, read from the
        /// cached deviceCurrentOuts. With no device, no status, or a running program, all three are
        /// disabled.
        /// </summary>
        private void GUI_UpdateCuvetteAndLampButtons()
        {
            if (absorptionDevice == null || deviceCurrentStatus == null || isProgramInProgress)
            {
                buttonCuvetteHolderHold.Enabled = false;
                buttonLampOpen.Enabled = false;
                buttonCuvetteViewHighlight.Enabled = false;
                return;
            }

            // For example, outs 0x40 sets the holder bit, so the button offers the release action
            // with the cuvette_release image.
            bool cuvette_holder_working_is_now_on = (deviceCurrentOuts & (1 << BIT_CUVETTE_HOLDER)) != 0;
            buttonCuvetteHolderHold.Text = cuvette_holder_working_is_now_on ? "Отпустить кювету" : "Зажать кювету";
            buttonCuvetteHolderHold.ImageKey = cuvette_holder_working_is_now_on ? "cuvette_release" : "cuvette_hold";
            buttonCuvetteHolderHold.Enabled = true;

            bool lamp_shutter_no_light_is_now_on = (deviceCurrentOuts & (1 << BIT_LAMP_SHUTTER)) != 0;
            buttonLampOpen.Text = lamp_shutter_no_light_is_now_on ? "Закрыть лампу" : "Открыть лампу";
            buttonLampOpen.ImageKey = lamp_shutter_no_light_is_now_on ? "lamp_off" : "lamp_on";
            buttonLampOpen.Enabled = true;

            bool cuvette_light_is_now_on = (deviceCurrentOuts & (1 << BIT_CUVETTE_HIGHLIGHT)) != 0;
            buttonCuvetteViewHighlight.Text = cuvette_light_is_now_on ? "Выключить подсветку кюветы" : "Включить подсветку кюветы";
            buttonCuvetteViewHighlight.ImageKey = cuvette_light_is_now_on ? "highlight_off" : "highlight_on";
            buttonCuvetteViewHighlight.Enabled = true;
        }

        private void GUI_UpdateAll()
        {
            GUI_UpdateStatus();
        }

        /// <summary>
        /// While a program runs, except for a yellow-start exposition, the row at the device's
        /// StepNumber is drawn bold on green and every other row regular. Otherwise, outside edit
        /// mode, the default colours and regular fonts are restored. The check-mark columns are
        /// skipped because they keep their own bold font.
        /// </summary>
        private void GUI_UpdateStepStatus()
        {
            bool in_program_and_not_yellow =
                isProgramInProgress && (deviceCurrentStatus != null) && (GetExpositionType() != AutoSampler.MeasurementType.YellowStart);

            if (in_program_and_not_yellow)
            {
                int currentStepIndex = deviceCurrentStatus.StepNumber;

                int rowIndex = 0;
                foreach (AbsorptionStep step in CurrentExpositionAbsorptionProgram.Steps)
                {
                    // The loop walks the exposition program's steps but paints gridSteps rows. It
                    // stops when that program has more steps than the grid has rows.
                    if (rowIndex >= gridSteps.Rows.Count)
                    {
                        return;
                    }
                    DataGridViewRow row = gridSteps.Rows[rowIndex];

                    bool bold = false;
                    if (rowIndex == currentStepIndex)
                    {
                        bold = true;
                    }

                    if (bold)
                    {
                        
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            if (cell.ColumnIndex != ColumnCheckGasInternal.Index
                               && cell.ColumnIndex != ColumnCheckGasAdditional.Index
                               && cell.ColumnIndex != ColumnCheckGas2.Index)
                            {
                                if (cell.Style.Font != null)
                                {
                                    cell.Style.Font = new Font(cell.Style.Font, FontStyle.Bold);
                                }
                                else
                                {
                                    cell.Style.Font = new Font(gridSteps.DefaultCellStyle.Font, FontStyle.Bold);
                                }
                            }
                        }
                        ColorGridRow(row, Color.Green, Color.White);
                    }
                    else
                    {
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            if (cell.ColumnIndex != ColumnCheckGasInternal.Index
                                && cell.ColumnIndex != ColumnCheckGasAdditional.Index
                                && cell.ColumnIndex != ColumnCheckGas2.Index)
                            {
                                if (cell.Style.Font != null)
                                {
                                    cell.Style.Font = new Font(cell.Style.Font, FontStyle.Regular);
                                }
                                else
                                {
                                    cell.Style.Font = new Font(gridSteps.DefaultCellStyle.Font, FontStyle.Regular);
                                }
                            }
                        }
                        ColorGridRow(row, gridSteps.DefaultCellStyle.BackColor, gridSteps.DefaultCellStyle.ForeColor);
                    }

                    rowIndex++;
                }
            }
            else if(!isEditOfProgramActived)
            {
                GUI_UpdateGridColor();
                foreach (DataGridViewRow row in gridSteps.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.ColumnIndex != ColumnCheckGasInternal.Index
                            && cell.ColumnIndex != ColumnCheckGasAdditional.Index
                            && cell.ColumnIndex != ColumnCheckGas2.Index)
                        {
                            if (cell.Style.Font != null)
                            {
                                // A new Font is created only when the style actually differs, so
                                // idle polls do not allocate fonts for every cell.
                                if (cell.Style.Font.Style != FontStyle.Regular)
                                {
                                    cell.Style.Font = new Font(cell.Style.Font, FontStyle.Regular);
                                }
                            }
                            else
                            {
                                cell.Style.Font = new Font(gridSteps.DefaultCellStyle.Font, FontStyle.Regular);
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Skipped during a running program so the step highlight is not overwritten. Edit mode
        /// uses a lighter background than view mode.
        /// </summary>
        private void GUI_UpdateGridColor()
        {
            if (isProgramInProgress)
            {
                return;
            }

            if (isEditOfProgramActived)
            {
                ColorGrid(SystemColors.ControlLightLight, gridSteps.DefaultCellStyle.ForeColor);
            }
            else
            {
                ColorGrid(SystemColors.Control, gridSteps.DefaultCellStyle.ForeColor);
            }
        }

        private void ColorGrid(Color backcolor, Color forecolor)
        {
            foreach (DataGridViewRow row in gridSteps.Rows)
            {
                ColorGridRow(row, backcolor, forecolor);
            }
        }
        private void ColorGridRow(DataGridViewRow row, Color backcolor, Color forecolor)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.BackColor = backcolor;
                cell.Style.ForeColor = forecolor;
            }
            gridSteps.InvalidateRow(row.Index); // Mono does not repaint a cell whose style changes
        }

        #region Status tab
        /// <summary>
        /// Called after every status read. Button states, status panel, tooltip, step highlight,
        /// gas flows, lamp text and output lamps are all rebuilt from deviceCurrentStatus and
        /// deviceCurrentOuts.
        /// </summary>
        private void GUI_UpdateStatus()
        {
            GUI_UpdateButtonAccess();
            GUI_UpdateCuvetteAndLampButtons();

            GUI_UpdateStatusPanel();
            _GUI_UpdateRecommendationMessage();
            _GUI_UpdatePanelButtonImageAndTooltip();

            GUI_UpdateStepStatus();

            GUI_UpdateGasFlows();
            GUI_UpdateLampState();

            GUI_UpdateOuts();
        }

        /// <summary>
        /// Sets the status line from WorkStatus. For a WorkStatus other than the two handled, the
        /// label keeps its previous text and colours. The three block panels show grey without
        /// status, otherwise red or green per block flag.
        /// </summary>
        private void GUI_UpdateStatusPanel()
        {
            if (deviceCurrentStatus == null)
            {
                labelStatus.ForeColor = Color.WhiteSmoke;
                labelStatus.BackColor = Color.FromArgb(71, 71, 71);
                labelStatus.Text = "Прибор не отвечает";
            }
            else if (deviceCurrentStatus.WorkStatus == HardwareDevices.TWorkStatus.WaitingForMeasurement)
            {
                labelStatus.ForeColor = Color.White;
                labelStatus.BackColor = Color.FromArgb(12,126,0);
                labelStatus.Text = "Прибор готов к измерению";
            }
            else if (deviceCurrentStatus.WorkStatus == HardwareDevices.TWorkStatus.Program)
            {
                labelStatus.ForeColor = Color.White; 
                labelStatus.BackColor = Color.DarkBlue;
                labelStatus.Text = "Идёт процесс измерения";
            }
            labelStatus.Update();

            if (deviceCurrentStatus == null)
            {
                _GUI_ChangePanelState(panelWater, false, true);
                _GUI_ChangePanelState(panelPressureAR, false, true);
                _GUI_ChangePanelState(panelCuvette, false, true);
            }
            else
            {
                _GUI_ChangePanelState(panelWater, true, deviceCurrentStatus.BlockStatus.Water);
                _GUI_ChangePanelState(panelPressureAR, true, deviceCurrentStatus.BlockStatus.PressureAR);
                _GUI_ChangePanelState(panelCuvette, true, deviceCurrentStatus.BlockStatus.Cuvette);
            }
        }

        /// <summary>
        /// Without status, all eight gas labels are greyed and the values show "-". Otherwise each
        /// flow is shown with three decimals, so 0.5 becomes "0.500".
        /// </summary>
        private void GUI_UpdateGasFlows()
        {
            if (deviceCurrentStatus == null)
            {
                Color noset_color = Color.FromArgb(71, 71, 71);
                labelGasFlow0.BackColor = noset_color;
                labelGasFlow1.BackColor = noset_color;
                labelGasFlow2.BackColor = noset_color;
                labelGasFlow3.BackColor = noset_color;
                labelGasFlowName0.BackColor = noset_color;
                labelGasFlowName1.BackColor = noset_color;
                labelGasFlowName2.BackColor = noset_color;
                labelGasFlowName3.BackColor = noset_color;
                labelGasFlow0.Text = "-";
                labelGasFlow1.Text = "-";
                labelGasFlow2.Text = "-";
                labelGasFlow3.Text = "-";
            }
            else
            {
                Color full_color = SystemColors.Control;
                labelGasFlow0.BackColor = full_color;
                labelGasFlow1.BackColor = full_color;
                labelGasFlow2.BackColor = full_color;
                labelGasFlow3.BackColor = full_color;
                labelGasFlowName0.BackColor = full_color;
                labelGasFlowName1.BackColor = full_color;
                labelGasFlowName2.BackColor = full_color;
                labelGasFlowName3.BackColor = full_color;
                labelGasFlow0.Text = _GUI_FormatGasFlow(deviceCurrentStatus.GasFlow0);
                labelGasFlow1.Text = _GUI_FormatGasFlow(deviceCurrentStatus.GasFlow1);
                labelGasFlow2.Text = _GUI_FormatGasFlow(deviceCurrentStatus.GasFlow2);
                labelGasFlow3.Text = _GUI_FormatGasFlow(deviceCurrentStatus.GasFlow3);
            }
        }

        /// <summary>
        /// Shows the raw lamp state in hex without leading zeros, followed by a text for the five
        /// known codes. For example, 0x0101 gives "Лампа [101]: " plus the gas-flow error text. Any
        /// other code shows only the prefix.
        /// </summary>
        private void GUI_UpdateLampState()
        {
            if (deviceCurrentStatus != null)
            {
                UInt16 lamp_state = deviceCurrentStatus.LampState;
                string state_str = String.Format("Лампа [{0:X}]: ", lamp_state);
                if (lamp_state == 0x0000)
                {
                    state_str += "включение лампы запрещено";
                }
                else if (lamp_state == 0x0100)
                {
                    state_str += "подготовка к включению лампы (продувка)";
                }
                else if (lamp_state == 0x0101)
                {
                    state_str += "ОШИБКА: поток газа не устанавливается";
                }
                else if (lamp_state == 0x0102)
                {
                    state_str += "ОШИБКА: сработали блокировки";
                }
                else if (lamp_state == 0x0300)
                {
                    state_str += "лампа включена";
                }
                labelLampStatus.Text = state_str;
            }
            else
            {
                labelLampStatus.Text = "Не получен статус от прибора";
            }
        }

        private string _GUI_FormatGasFlow(decimal flow)
        {
            return flow.ToString("0.000");
        }

        /// <summary>
        /// Maps bit i of the outs byte to labelOut i. For outs 0x11, labels 0 and 4 turn lime green
        /// and the rest light grey. Without status, all are dark grey.
        /// </summary>
        private void GUI_UpdateOuts()
        {
            if (deviceCurrentStatus == null)
            {
                Color noset_color = Color.FromArgb(71, 71, 71);
                labelOut0.BackColor = noset_color;
                labelOut1.BackColor = noset_color;
                labelOut2.BackColor = noset_color;
                labelOut3.BackColor = noset_color;
                labelOut4.BackColor = noset_color;
                labelOut5.BackColor = noset_color;
                labelOut6.BackColor = noset_color;
                labelOut7.BackColor = noset_color;
            }
            else
            {
                Color on_color = Color.LimeGreen;
                Color off_color = Color.LightGray;
                labelOut0.BackColor = (deviceCurrentOuts & (1 << 0)) != 0 ? on_color : off_color;
                labelOut1.BackColor = (deviceCurrentOuts & (1 << 1)) != 0 ? on_color : off_color;
                labelOut2.BackColor = (deviceCurrentOuts & (1 << 2)) != 0 ? on_color : off_color;
                labelOut3.BackColor = (deviceCurrentOuts & (1 << 3)) != 0 ? on_color : off_color;
                labelOut4.BackColor = (deviceCurrentOuts & (1 << 4)) != 0 ? on_color : off_color;
                labelOut5.BackColor = (deviceCurrentOuts & (1 << 5)) != 0 ? on_color : off_color;
                labelOut6.BackColor = (deviceCurrentOuts & (1 << 6)) != 0 ? on_color : off_color;
                labelOut7.BackColor = (deviceCurrentOuts & (1 << 7)) != 0 ? on_color : off_color;
            }
        }
        #endregion

        private void _GUI_UpdateRecommendationMessage()
        {
        }
        /// <summary>
        /// Handles the add-to-file event. When configured, the atomization temperature plot is
        /// attached, after RequestRestTemperatureLog is asked for the remaining log points. The
        /// program XML is always attached. Each part has its own try so one failure does not block
        /// the other.
        /// </summary>
        protected void SaveDataToSpectrumSPD()
        {
            if (middleMan == null)
            {
                return;
            }

            if (config.AttachTemperatureToSpectrum && absorptionProgram != null)
            {
                statusRequester.RequestRestTemperatureLog();

                try
                {
                    this.SaveAbsorptionStepToSpectrumSPD();
                    bool use_plot_for_whole_program_log = false;
                    // use_plot_for_whole_program_log is a local false, so only the atomization
                    // plot is stored.
                    if (use_plot_for_whole_program_log)
                    {
                        this.SaveWholePlotToSpectrumSPD();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        "Не удалось сохранить графики температуры в спектр." +
                        "\n\nОшибка:\n" + ex.Message,
                        "Сохранение данных в спектр не выполнено",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }

            try
            {
                SaveCurrentProgramToSpectrumSPD();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Не удалось сохранить текущую температурную программу в спектр." +
                    "\n\nОшибка:\n" + ex.Message,
                    "Сохранение данных в спектр не выполнено",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reads the current spectrum's XML from host storage and writes the program, with readable
        /// duplicates, under spe/absorption_spectrometer/program. The modified document is stored
        /// back. Each failure is turned into an ApplicationException for the caller to report.
        /// </summary>
        protected void SaveCurrentProgramToSpectrumSPD()
        {
            if (middleMan == null || absorptionProgram == null)
            {
                return;
            }
            string xml_spd = middleMan.STORAGE_GetXML_FromCurrentStorage((int)AtomNET.StorageType.Spectr);
            if (String.IsNullOrEmpty(xml_spd))
            {
                throw new ApplicationException("Could not get XML from current storage");
            }
            XMLAdvancedNet xml = new XMLAdvancedNet();
            if (!xml.LoadFromString(xml_spd, String.Empty, false, false))
            {
                xml.Destroy();
                throw new ApplicationException("Failed to init XMLAdvancedNet with the XML of current storage");
            }
            SaveAbsorptionProgramToXML(absorptionProgram, xml, "spe/absorption_spectrometer/program", true);
            string modified_xml_spd = xml.SaveToString("spe");
            if (!middleMan.STORAGE_PutXML_ToCurrentStorage((int)AtomNET.StorageType.Spectr, modified_xml_spd))
            {
                throw new ApplicationException("Failed to save modified XMLAdvancedNet to the current storage");
            }
        }

        /// <summary>Создаёт график Температура-для-атомизации</summary>
        protected AtomNET.PlotForStorage_Net CreateAtomizationPlot()
        {
            // Metadata for the atomization plot. The name string identifies this plot inside the
            // spectrum storage.
            AtomNET.PlotForStorage_Net plot = new AtomNET.PlotForStorage_Net();
            plot.Name = "Absorption.Temperature.Atomization";
            plot.SourceInternalName = ATOM_Plugin_GetInternalName();
            plot.SourceTitle = ATOM_Plugin_GetExternalName();
            plot.DateAndTime = DateTime.Now;

            plot.XTitle = "Время";
            plot.YTitle = "Температура";
            plot.Title = "Температура Атомизации";
            plot.Comment = "Зависимость температуры в градусах Цельсия от времени в [с] на этапе Атомизации";
            return plot;
        }
        protected AtomNET.PlotForStorage_Net CreateWholePlot()
        {
            AtomNET.PlotForStorage_Net plot = new AtomNET.PlotForStorage_Net();
            plot.Name = "Absorption.Temperature.Whole";
            plot.SourceInternalName = ATOM_Plugin_GetInternalName();
            plot.SourceTitle = ATOM_Plugin_GetExternalName();
            plot.DateAndTime = DateTime.Now;

            plot.XTitle = "Время";
            plot.YTitle = "Температура";
            plot.Title = "Температура в кювете";
            plot.Comment = "Зависимость температуры в градусах Цельсия от времени в [с]";
            return plot;
        }
        /// <summary>
        /// Copies log points into a plot, converting TimeIndex from milliseconds to seconds, so
        /// 1500 becomes 1.5. A null list adds nothing.
        /// </summary>
        protected static void AddPointsToPlot(AtomNET.PlotForStorage_Net plot, Program.PlotsTemperatureLogPointList points)
        {
            if (points != null)
            {
                foreach (Program.PlotsTemperatureLogPoint point in points)
                {
                    plot.AddPoint((double)point.TimeIndex / 1000.0, (double)point.CurrentTemperature);
                }
            }
        }

        #endregion

        #region Program interruption logic
        /// <summary>Set flag about exposition started</summary>
        protected void OnExpositionStart()
        {
            // Marks an exposition as running and records when it started. The auto-sampler is
            // notified after the GUI refresh.
            DateTime now = DateTime.Now;
            isExpositionInProgress = true;
            this.expositionStartedTime = now;
            GUI_UpdateAll();

            if (autoSamplerForm != null)
            {
                autoSamplerForm.OnExpositionStart();
            }
        }

        /// <summary>
        /// Returns false when the user cancels a failed check, which makes the event handler report
        /// the refusal to the host. On success, the device temperature log is cleared so the coming
        /// program's log starts empty. A failure to clear is reported but does not stop the
        /// exposition.
        /// </summary>
        protected bool OnExpositionIsAboutStart()
        {
            if(!IsEverythingOKForExposition())
            {
                return false;
            }

            try
            {
                if (statusRequester != null)
                {
                    statusRequester.ClearDeviceTemperatureLog();
                }
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }

            return true;
        }

        /// <summary>
        /// A cancelled start also drops the one-shot calibration request, so the next measurement
        /// uses the normal program.
        /// </summary>
        protected void OnExpositionCanceledBeforeStart()
        {
            if (autoSamplerForm != null)
            {
                autoSamplerForm.OnExpositionCanceledBeforeStart();
            }
            oneTimeCalibrationMeasurement = false;
        }

        /// <summary>Clear flag about exposition started</summary>
        protected void OnExpositionFinish(bool read_interrupted)
        {
            // Read before autoSamplerForm.OnExpositionFinish runs, while the auto-sampler still
            // describes the finished measurement.
            bool yellow_attest_defined_without_temperature_occured =
                autoSamplerForm == null ? false : autoSamplerForm.IsRunningYellowMeasurementWithoutTemperature();

            isExpositionInProgress = false;
            GUI_UpdateAll();

            if (autoSamplerForm != null)
            {
                autoSamplerForm.OnExpositionFinish(read_interrupted);
            }

            // Counts a heating cycle for every exposition except one-shot calibrations and yellow
            // measurements without temperature. Outside an auto sequence, a warning appears once
            // the count reaches the lifetime. With a lifetime of 500, the warning shows at 500 and
            // after every later exposition.
            if (!oneTimeCalibrationMeasurement && !yellow_attest_defined_without_temperature_occured)
            {
                // increase cuvette using cycles number
                config.CuvetteCyclesUsed++;
                SaveConfig();
                if (autoSamplerForm == null || !autoSamplerForm.IsAutoInProgress)
                {
                    if (config.CuvetteCyclesUsed >= config.CuvetteCyclesLifetime)
                    {
                        MessageBox.Show(
                            string.Format("Число циклов нагрева достигло {0}.\n\nРекомендуется заменить кювету.", config.CuvetteCyclesLifetime),
                            "Рекомендуется заменить кювету",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
            oneTimeCalibrationMeasurement = false;
        }

        /// <summary>
        /// Called by OnStatusRead on the Waiting-to-Program transition. Editing is closed first,
        /// which commits and autosaves the program. The graph helper gets the exposition program
        /// and start time. The temperature log is collected only if raw logs or spectrum plots need
        /// it.
        /// </summary>
        protected void OnProgramStart()
        {
            DateTime now = DateTime.Now;
            SetEditOfProgramActived(false);
            
            isProgramInProgress = true;
            programStartedTime = now;
            temperatureHelper.OnProgramStart(CurrentExpositionAbsorptionProgram, programStartedTime);
            GUI_UpdateAll();
            
            if (config.SaveRawDataLogs || config.AttachTemperatureToSpectrum)
            {
                if (statusRequester != null)
                {
                    statusRequester.StartTemperatureLogCollecting();
                }
            }
            if (autoSamplerForm != null)
            {
                autoSamplerForm.OnProgramStart();
            }
        }

        /// <summary>
        /// Called on the Program-to-Waiting transition. An interrupted program stops the
        /// exposition, tells the user the reason and notifies the auto-sampler of the interruption.
        /// Otherwise the auto-sampler gets a normal finish. The temperature log is handled in both
        /// cases.
        /// </summary>
        protected void OnProgramFinish()
        {
            isProgramInProgress = false;

            string reason = string.Empty;
            if(WasProgramInterrupted(ref reason))
            {
                StopExposition();

                MessageBox.Show(
                        string.Format("Выполнение температурно-временной программы было прервано.\nПричина: {0}", reason),
                        externalName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                if (autoSamplerForm != null)
                {
                    autoSamplerForm.OnProgramInterrupted();
                }
            }
            else
            {
                if (autoSamplerForm != null)
                {
                    autoSamplerForm.OnProgramFinish();
                }
            }

            OnProgramFinish_ProcessTemperatureLog();

            GUI_UpdateAll();
        }
        /// <summary>
        /// Stops log collection. If configured, the rest of the log is fetched and saved as a raw
        /// text file. The device log is then cleared whether or not saving succeeded.
        /// </summary>
        protected void OnProgramFinish_ProcessTemperatureLog()
        {
            if (statusRequester == null)
            {
                return;
            }

            statusRequester.StopTemperatureLogCollecting();

            if (config.SaveRawDataLogs)
            {
                // The file name uses the edited program's title, not the title of the calibration
                // program that may have run.
                string file_path = GenerateFilepathForTemperatureLog(absorptionProgram.Title, programStartedTime);
                try
                {
                    statusRequester.RequestRestTemperatureLog();

                    AbsorptionDeviceLogPointList file_log = statusRequester.GetCollectedTemperatureLog();
                    if (file_log == null)
                    {
                        throw new ApplicationException("Faild to get temperature log");
                    }
                    Program.TemperatureLogSaver.SaveRawToFile(file_log, file_path);
                }
                catch (Exception ex)
                {
                    // Do not Stop() the expositon. It is not required,
                    // because temperature log do not provides data protection

                    MessageBox.Show(
                       "Не удалось сохранить данные в выходной файл: \n" + file_path +
                       "\n\nОшибка:\n" + ex.Message,
                       "Сохранение данных в файл не выполнено",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error);
                }
            }

            statusRequester.ClearDeviceTemperatureLog();
        }

        /// <summary>Проверяет было ли невыполнения текущей программы (из-за того, что она была прервана)</summary>
        protected bool WasProgramInterrupted(ref string reason)
        {
            // With no status the program counts as interrupted, and reason stays as the caller
            // passed it.
            if(deviceCurrentStatus == null)
            {
                return true;
            }

            // Если сработали блокировки
            if (deviceCurrentStatus.WorkStatus != HardwareDevices.TWorkStatus.Program)
            {
                if (IsAnyBlockActive())
                {
                    reason = "Прибор в состоянии блокировки";
                    return true;
                }
            }

            // Compares the expected length with the elapsed time, allowing TIME_COMPARE_EPSILONE.
            // With an expected 30 s and 25 s elapsed, 30 > 27, so it counts as interrupted. With
            // 29 s elapsed, 30 > 31 is false, so it does not.
            TimeSpan theoryTime = CalcProgramTotalTime(CurrentExpositionAbsorptionProgram);
            TimeSpan actualTime = DateTime.Now - programStartedTime;

            if (deviceCurrentStatus.WorkStatus != HardwareDevices.TWorkStatus.Program)
            {
                if (theoryTime > actualTime + TIME_COMPARE_EPSILONE)
                {
                    reason = string.Format("Программа прервана досрочно.\nОжидалась продолжительность:\n   {0},\nа в действительности прошло:\n   {1}.", theoryTime, actualTime);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only acts while an exposition is running. It pulses the MAES start bit for
        /// MAES_START_WITH_BIT_DELAY ms, then asks the device to break reading. Each command has
        /// its own try, so a failed pulse still lets BreakReading run.
        /// </summary>
        protected void StopExposition()
        {
            if (!isExpositionInProgress)
            {
                return;
            }

            try
            {
                this.SetOutBit(BIT_MAES_START, true);
                System.Threading.Thread.Sleep(MAES_START_WITH_BIT_DELAY);
                this.SetOutBit(BIT_MAES_START, false);
            }
            catch(Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }

            try
            {
                absorptionDevice.BreakReading();
            }
            catch(Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }
        #endregion

        #region Program logic
        /// <summary>
        /// Sums each step's RealTimeLength in milliseconds. The total is an int and is returned as
        /// a TimeSpan.
        /// </summary>
        protected static TimeSpan CalcProgramTotalTime(AbsorptionProgram program)
        {
            int totalTime = 0;

            foreach (AbsorptionStep step in program.Steps)
            {
                totalTime += step.RealTimeLength;
            }

            return TimeSpan.FromMilliseconds((double)totalTime);
        }

        /// <summary>Проверяет активны ли блокировки</summary>
        protected bool IsAnyBlockActive()
        {
            // True when status is known and any of the water, argon pressure or cuvette blocks is
            // set. Unknown status counts as no block.
            if (deviceCurrentStatus != null)
            {
                if (deviceCurrentStatus.BlockStatus.Water ||
                    deviceCurrentStatus.BlockStatus.PressureAR ||
                    deviceCurrentStatus.BlockStatus.Cuvette)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region INTERFACE
        private void buttonClose_Click(object sender, EventArgs e)
        {
            middleMan.MAIN_StopPlugin(internalName);
        }

        private void checkBoxEditSteps_CheckedChanged(object sender, EventArgs e)
        {
            // SetEditOfProgramActived sets Checked itself, which raises this event again. The
            // equality check stops that second pass.
            if(checkBoxEditSteps.Checked == isEditOfProgramActived)
            {
                return;
            }

            SetEditOfProgramActived(checkBoxEditSteps.Checked);
        }

        /// <summary>
        /// Switches between view and edit mode. On leaving edit mode, the pending cell edit is
        /// committed and the program is autosaved to the last-program file, with write errors
        /// ignored. The checkbox is then synced so it reflects the mode even when the change came
        /// from code.
        /// </summary>
        private void SetEditOfProgramActived(bool edit_allowed)
        {
            if(isEditOfProgramActived == edit_allowed)
            {
                return;
            }

            isEditOfProgramActived = edit_allowed;

            CorrectProgram();

            if (!edit_allowed)
            {
                gridSteps.CommitEdit(DataGridViewDataErrorContexts.Commit);
                gridSteps.NotifyCurrentCellDirty(false);

                try
                {
                    SaveAbsorptionProgramToFile(absorptionProgram, FindProgramFilePath());
                }
                catch(Exception)
                {
                }
            }

            if (this.checkBoxEditSteps.Checked != this.isEditOfProgramActived)
            {
                this.checkBoxEditSteps.Checked = this.isEditOfProgramActived;
            }

            GUI_UpdateProgram();
        }

        /// <summary>
        /// Remove and move need a selected row. Add is allowed only below
        /// AbsorptionProgram.MaxStepsCount steps.
        /// </summary>
        private void GUI_UpdateEditButtons()
        {
            buttonStepsRemove.Enabled = gridSteps.SelectedRows.Count > 0;
            buttonStepsMoveUp.Enabled = gridSteps.SelectedRows.Count > 0;
            buttonStepsMoveDown.Enabled = gridSteps.SelectedRows.Count > 0;
            buttonStepsAdd.Enabled = absorptionProgram.Steps.Count < AbsorptionProgram.MaxStepsCount;
        }

        #region Updating with device state
        /// <summary>
        /// Runs on the requester's thread. Invoke blocks until the UI thread has processed the
        /// status. Exceptions are swallowed here, such as Invoke failing once the control's handle
        /// is gone, so the polling thread is not stopped by UI errors.
        /// </summary>
        private void OnStatusReadOnSecondThread(HardwareDevices.AbsorptionDeviceStatus status, byte? outs)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(
                        (MethodInvoker)
                        delegate
                        {
                            OnStatusReadOnFormThread(status, outs);
                        });
                }
                else
                {
                    OnStatusReadOnFormThread(status, outs);
                }
            }
            catch(Exception ex)
            {
                string dummy = ex.Message;
            } 
        }

        private void OnStatusReadOnFormThread(HardwareDevices.AbsorptionDeviceStatus status, byte? outs)
        {
            try
            {
                OnStatusRead(status, outs);
            }
            catch (Exception ex)
            {
                string dummy = ex.Message;
            } 
        }

        /// <summary>
        /// Stores the new status and detects program start and finish from WorkStatus changes. The
        /// previous status is updated only while the current one is non-null. For reads Waiting,
        /// null, Program, the start is therefore still detected against the last Waiting status. A
        /// null outs value keeps the last known outs byte.
        /// </summary>
        private void OnStatusRead(HardwareDevices.AbsorptionDeviceStatus status, byte? outs)
        {
            if (deviceCurrentStatus != null)
            {
                devicePreviousStatus = deviceCurrentStatus != null ? deviceCurrentStatus.Clone() : null;
            }
            deviceCurrentStatus = status != null ? status.Clone() : null;
            if (outs != null)
            {
                deviceCurrentOuts = (byte)outs;
            }

            if (devicePreviousStatus != null && deviceCurrentStatus != null)
            {
                if (devicePreviousStatus.WorkStatus == HardwareDevices.TWorkStatus.WaitingForMeasurement &&
                    deviceCurrentStatus.WorkStatus == HardwareDevices.TWorkStatus.Program)
                {
                    OnProgramStart();
                }
                else  if (devicePreviousStatus.WorkStatus == HardwareDevices.TWorkStatus.Program &&
                    deviceCurrentStatus.WorkStatus == HardwareDevices.TWorkStatus.WaitingForMeasurement)
                {
                    OnProgramFinish();
                }
            }

            if (isProgramInProgress)
            {
                NewValueForTemperatureHelper(deviceCurrentStatus);
            }

            GUI_UpdateStatus();
        }

        /// <summary>
        /// Feeds one reading to the graph. 0xFFFF is passed through as invalid. A reading of 0 is
        /// replaced by the current step's target when that target is below PWM_TemperatureSwitch,
        /// and marked invalid otherwise. With the switch at 1000 and a step target of 120, a 0
        /// reading plots as 120.
        /// </summary>
        private void NewValueForTemperatureHelper(HardwareDevices.AbsorptionDeviceStatus status)
        {
            if (status == null)
            {
                return;
            }

            ushort temp = status.Temperature;
            const ushort INVALID_TEMPERATURE = ushort.MaxValue;

            if (temp != INVALID_TEMPERATURE)
            {
                bool use_target_limit = false;
                ushort target_limit = 0;
                int current_step = status.StepNumber;
                AbsorptionProgram program = CurrentExpositionAbsorptionProgram;
                if (program != null && program.Steps != null && program.Steps.Count > current_step && program.Steps[current_step] != null)
                {
                    target_limit = program.Steps[current_step].Temperature;
                    if (target_limit < config.PWM_TemperatureSwitch)
                    {
                        use_target_limit = true;
                    }
                 }

                bool is_when_it_is_means_invalid = temp == 0;
                if (is_when_it_is_means_invalid && use_target_limit == true)
                {
                    temp = target_limit;
                }
                else if (is_when_it_is_means_invalid && use_target_limit == false)
                {
                    temp = INVALID_TEMPERATURE;
                }
            }

            temperatureHelper.NewValue((int)status.Time, temp);
        }
        #endregion

        #region Utilit for unicode
        
        /// <summary>
        /// Splits on every character the file system forbids and joins the parts with "_", so
        /// "a:b/c" becomes "a_b_c".
        /// </summary>
        private static string GetSafeFilename(string filename)
        {
            return string.Join("_", filename.Split(Path.GetInvalidFileNameChars()));
        }
        #endregion

        private void GUI_UpdateProgram()
        {
            GUI_UpdateStepsGrid();
            textBoxProgramTitle.Text = absorptionProgram.Title;
        }

        /// <summary>
        /// Makes gridSteps mirror absorptionProgram one row per step, adding or removing rows at
        /// the end. The suppress flag stops the CellValueChanged these writes raise from being
        /// written back into the steps. Time is shown in seconds, so 20500 ms becomes "20.5" with
        /// the current culture's separator. Cooling rows blank their numeric cells, cleaning rows
        /// show the cleaning summary, and check columns show a check mark or an empty string.
        /// </summary>
        private void GUI_UpdateStepsGrid()
        {
            GUI_UpdateEditMode();
            gridSteps_CellValueChanged_Suppressed = true;

            AbsorptionStepList steps = absorptionProgram.Steps;
            int programCount = steps.Count;
            int rowCount = gridSteps.Rows.Count;

            if (rowCount < programCount)
            {
                int cound_to_add = programCount - rowCount;
                gridSteps.Rows.Add(cound_to_add);
            }
            else if (rowCount > programCount)
            {
                int count_to_remove = rowCount - programCount;
                for (int i = 0; i < count_to_remove; i++)
                {
                    gridSteps.Rows.RemoveAt(gridSteps.Rows.Count - 1);
                }
            }

            for (int step_index = 0; step_index < steps.Count; step_index++)
            {
                AbsorptionStep step = steps[step_index];

                DataGridViewRow row = gridSteps.Rows[step_index];
                
                DataGridViewCell cellRegimeShow = row.Cells[ColumnRegimeShow.Index];
                DataGridViewCell cellRegime = row.Cells[ColumnRegime.Index];
                DataGridViewCell cellTemperature = row.Cells[ColumnTemperature.Index];
                DataGridViewCell cellTime = row.Cells[ColumnTime.Index];
                DataGridViewCell cellPWMLimit = row.Cells[ColumnPWMLimit.Index];
                DataGridViewCell cellSpeed = row.Cells[ColumnSpeed.Index];
                DataGridViewCell cellFreqDivShow = row.Cells[ColumnFreqDivShow.Index];
                DataGridViewCell cellFreqDiv = row.Cells[ColumnFreqDiv.Index];
                DataGridViewCell cellCheckGasInternal = row.Cells[ColumnCheckGasInternal.Index];
                DataGridViewCell cellCheckGasAdditional = row.Cells[ColumnCheckGasAdditional.Index];
                DataGridViewCell cellCheckGas2 = row.Cells[ColumnCheckGas2.Index];
                DataGridViewCell cellGasFlowInternal = row.Cells[ColumnGasFlowInternal.Index];
                DataGridViewCell cellGasFlowAdditional = row.Cells[ColumnGasFlowAdditional.Index];

                cellRegimeShow.Value = ConvertUserRegimeToString(step.Regime);
                cellRegimeShow.ReadOnly = true;

                cellFreqDivShow.Value = ConvertUserFreqDivToString(step.FrequencyDivider);
                cellFreqDivShow.ReadOnly = true;

                cellRegime.Value = ConvertUserRegimeToInt(step.Regime);
                cellFreqDiv.Value = (int)step.FrequencyDivider;

                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Cleaning)
                {
                    cellTime.Value = FormatCleaningString(step);
                    // Cleaning time is edited through the dialog opened by gridSteps_CellClick,
                    // not by typing, so the cell is read-only.
                    cellTime.ReadOnly = true;
                }
                else
                {
                    cellTime.Value = ((decimal)step.Time / (decimal)1000.0).ToString();
                }

                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Cooling)
                {
                    cellTemperature.Value = String.Empty;
                    cellPWMLimit.Value = String.Empty;
                    cellSpeed.Value = String.Empty;
                    cellTemperature.ReadOnly = true;
                    cellPWMLimit.ReadOnly = true;
                    cellSpeed.ReadOnly = true;

                    cellGasFlowInternal.Value = String.Empty;
                    cellGasFlowAdditional.Value = String.Empty;
                    cellGasFlowInternal.ReadOnly = true;
                    cellGasFlowAdditional.ReadOnly = true;
                }
                else
                {
                    cellTemperature.Value = step.Temperature.ToString();
                    cellPWMLimit.Value = step.PWM_Limit.ToString();
                    cellSpeed.Value = step.Speed.ToString();
                    cellGasFlowInternal.Value = step.GasFlow_1_Internal.ToString();
                    cellGasFlowAdditional.Value = step.GasFlow_2_Additional.ToString();
                }

                // PWM_Limit is always derived by CorrectProgram, so its cell stays read-only in
                // both modes.
                cellPWMLimit.ReadOnly = true;

                cellCheckGasInternal.Value = step.Outs_InternalGas ? GRID_CHECKBOX_CHECKED : String.Empty;
                cellCheckGasAdditional.Value = step.Outs_Venture ? GRID_CHECKBOX_CHECKED : String.Empty;
                cellCheckGas2.Value = step.Outs_Clorine ? GRID_CHECKBOX_CHECKED : String.Empty;
                cellCheckGasInternal.ReadOnly = true;
                cellCheckGasAdditional.ReadOnly = true;
                cellCheckGas2.ReadOnly = true;
                
            }

            gridSteps_CellValueChanged_Suppressed = false;
            GUI_UpdateEditButtons();
            GUI_UpdateGridColor();
        }

        /// <summary>
        /// Applies column visibility and read-only flags for the current mode. Leaving edit mode
        /// also clears any row selection.
        /// </summary>
        private void GUI_UpdateEditMode()
        {
            GUI_UpdateGridShowAndReadonly();
            if (isEditOfProgramActived)
            {
                GUI_UpdateGridColor();
                tableStepsEdit.Visible = true;
            }
            else
            {
                GUI_UpdateGridColor();
                gridSteps.ClearSelection();
                tableStepsEdit.Visible = false;
            }
        }


        /// <summary>
        /// View mode shows read-only text columns for regime and divider. Edit mode swaps in the
        /// combo columns. The config Hide flags can hide the PWM, additional gas and divider
        /// columns in both modes.
        /// </summary>
        private void GUI_UpdateGridShowAndReadonly()
        {
            if (isEditOfProgramActived)
            {
                ColumnRegimeShow.Visible = false;
                ColumnRegime.Visible = true;
                ColumnRegime.ReadOnly = false;
                ColumnTime.ReadOnly = false;

                ColumnTemperature.ReadOnly = false;

                ColumnPWMLimit.ReadOnly = false;
                ColumnPWMLimit.Visible = !config.HideColumnPWMLimit;

                ColumnSpeed.ReadOnly = false;

                ColumnGasFlowInternal.ReadOnly = false;
                ColumnGasFlowAdditional.ReadOnly = false;
                ColumnGasFlowAdditional.Visible = !config.HideColumnGasAdditional;

                ColumnFreqDivShow.Visible = false;
                ColumnFreqDiv.Visible = !config.HideColumnFreqDiv;
                ColumnFreqDiv.ReadOnly = false;
            }
            else
            {
                ColumnRegimeShow.Visible = true;
                ColumnRegime.Visible = false;
                ColumnRegime.ReadOnly = true;
                ColumnTime.ReadOnly = true;

                ColumnTemperature.ReadOnly = true;

                ColumnPWMLimit.ReadOnly = true;
                ColumnPWMLimit.Visible = !config.HideColumnPWMLimit;

                ColumnSpeed.ReadOnly = true;

                ColumnGasFlowInternal.ReadOnly = true;
                ColumnGasFlowAdditional.ReadOnly = true;
                ColumnGasFlowAdditional.Visible = !config.HideColumnGasAdditional;

                ColumnFreqDivShow.Visible = !config.HideColumnFreqDiv;
                ColumnFreqDiv.Visible = false;
                ColumnFreqDiv.ReadOnly = true;
            }
        }

        /// <summary>
        /// Formats the cleaning settings from milliseconds to seconds. Period 1500, max pulse 200
        /// and 3 pulses give "1.5 (0.2) x 3".
        /// </summary>
        private string FormatCleaningString(AbsorptionStep step)
        {
            return String.Format("{0} ({1}) x {2}", ((decimal)step.Clean_Period / 1000), ((decimal)step.Clean_MaxPulse / 1000), step.Clean_PulseNum);
        }

        private void buttonStepsRemove_Click(object sender, EventArgs e)
        {
            if (!isEditOfProgramActived)
            {
                return;
            }

            ResetGridEditModeTrick();
            // Walks backwards so removing step i does not shift indices still to be checked. Row i
            // matches step i because GUI_UpdateStepsGrid keeps them aligned.
            for (int i = gridSteps.Rows.Count - 1; i >= 0; i--)
            {
                if (gridSteps.Rows[i].Selected)
                {
                    absorptionProgram.Steps.RemoveAt(i);
                }
            }
            CorrectProgram();
            GUI_UpdateProgram();
            gridSteps.ClearSelection();
        }

        /// <summary>
        /// Inserts a default atomization step after the current row, or appends it when there is
        /// none. The count limit is checked again here. Focus then moves to the new row's time
        /// cell.
        /// </summary>
        private void buttonStepsAdd_Click(object sender, EventArgs e)
        {
            if (!isEditOfProgramActived)
            {
                return;
            }

            if (absorptionProgram.Steps.Count + 1 > AbsorptionProgram.MaxStepsCount) return;

            ResetGridEditModeTrick();

            AbsorptionStep step = CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Atomization);
            int index;
            if (gridSteps.CurrentRow == null)
            {
                absorptionProgram.Steps.Add(step);
                index = absorptionProgram.Steps.Count - 1;
            }
            else
            {
                index = gridSteps.CurrentRow.Index + 1;
                absorptionProgram.Steps.Insert(index, step);
            }
            CorrectProgram();
            GUI_UpdateProgram();
            
            if(ColumnTime.Visible){
                gridSteps.CurrentCell = gridSteps.Rows[index].Cells[ColumnTime.Index];
            }
        }

        /// <summary>
        /// Ends any edit, then clears read-only on every column and cell before the column flags
        /// are reapplied. Cell-level read-only set by GUI_UpdateStepsGrid stays cleared until the
        /// next grid update.
        /// </summary>
        private void ResetGridEditModeTrick()
        {
            gridSteps.EndEdit();
            foreach (DataGridViewColumn column in gridSteps.Columns)
            {
                column.ReadOnly = false;
            }
            foreach (DataGridViewRow row in gridSteps.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.ReadOnly = false;
                }
            }
            gridSteps.NotifyCurrentCellDirty(false);
            GUI_UpdateGridShowAndReadonly();
        }

        private void buttonStepsMoveUp_Click(object sender, EventArgs e)
        {
            if (!isEditOfProgramActived)
            {
                return;
            }
            ResetGridEditModeTrick();
            // Scans top-down and swaps each selected row with an unselected row above it, carrying
            // the selection along. Selected rows 2 and 3 end as rows 1 and 2. A selected row 0
            // stays put.
            for (int indexFromTop = 1; indexFromTop < absorptionProgram.Steps.Count; indexFromTop++)
            {
                int indexSelected = indexFromTop;
                DataGridViewRow rowSelected = gridSteps.Rows[indexSelected];
                int indexToMove = indexSelected - 1;
                DataGridViewRow rowToMove = gridSteps.Rows[indexToMove];
                if (rowSelected.Selected && !rowToMove.Selected)
                {
                    AbsorptionStep stepSelected = absorptionProgram.Steps[indexToMove];
                    absorptionProgram.Steps[indexToMove] = absorptionProgram.Steps[indexSelected];
                    absorptionProgram.Steps[indexSelected] = stepSelected;
                    rowToMove.Selected = true;
                    rowSelected.Selected = false;
                }
            }
            CorrectProgram();
            GUI_UpdateProgram();
        }

        private void buttonStepsMoveDown_Click(object sender, EventArgs e)
        {
            if (!isEditOfProgramActived)
            {
                return;
            }
            ResetGridEditModeTrick();
            // Mirror of move-up, scanning bottom-up. Selected rows 1 and 2 in a four-step program
            // end as rows 2 and 3.
            for (int indexFromBottom = absorptionProgram.Steps.Count - 2; indexFromBottom >= 0 ; indexFromBottom--)
            {
                int indexSelected = indexFromBottom;
                DataGridViewRow rowSelected = gridSteps.Rows[indexSelected];
                int indexToMove = indexSelected + 1;
                DataGridViewRow rowToMove = gridSteps.Rows[indexToMove];
                if (rowSelected.Selected && !rowToMove.Selected)
                {
                    AbsorptionStep stepSelected = absorptionProgram.Steps[indexToMove];
                    absorptionProgram.Steps[indexToMove] = absorptionProgram.Steps[indexSelected];
                    absorptionProgram.Steps[indexSelected] = stepSelected;
                    rowToMove.Selected = true;
                    rowSelected.Selected = false;
                }
            }
            CorrectProgram();
            GUI_UpdateProgram();
        }

        private void gridSteps_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Outside edit mode, any row that becomes selected is deselected at once, so the grid
            // never shows a selection there.
            if (isEditOfProgramActived == false && e.StateChanged == DataGridViewElementStates.Selected)
            {
                e.Row.Selected = false;
            }
        }

        private void gridSteps_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// In edit mode, a click on a check column toggles its cell between the check mark and an
        /// empty string, which raises CellValueChanged to update the step. A click on a cleaning
        /// step's time cell opens the cleaning dialog and redraws after it closes.
        /// </summary>
        private void gridSteps_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (!isEditOfProgramActived)
            {
                return;
            }

            DataGridView grid = sender as DataGridView;
            if (grid == null)
            {
                return;
            }

            DataGridViewCell cell = grid[e.ColumnIndex, e.RowIndex];
            if (cell == null)
            {
                return;
            }

            if (e.ColumnIndex == ColumnCheckGasAdditional.Index
                || e.ColumnIndex == ColumnCheckGasInternal.Index
                || e.ColumnIndex == ColumnCheckGas2.Index)
            {
                if (String.IsNullOrEmpty(cell.Value == null ? string.Empty : cell.Value as String))
                {
                    cell.Value = GRID_CHECKBOX_CHECKED;
                }
                else
                {
                    cell.Value = "";
                }
                return;
            }

            if (e.ColumnIndex == ColumnTime.Index && e.RowIndex >= 0 && e.RowIndex < absorptionProgram.Steps.Count)
            {
                AbsorptionStep step = absorptionProgram.Steps[e.RowIndex];
                if(step.Regime == AbsorptionStep.AbsorptionUserRegime.Cleaning)
                {
                    // The dialog starts from the step's current values. Only an applied dialog
                    // writes them back.
                    SetCleaningSettings form = new SetCleaningSettings(step.Clean_Period, step.Clean_MaxPulse, step.Clean_PulseNum);
                    form.ShowDialog();
                    if (form.Apply)
                    {
                        step.Clean_Period = form.Clean_Period;
                        step.Clean_MaxPulse = form.Clean_MaxPulse;
                        step.Clean_PulseNum = form.Clean_PulseNum;
                    }
                    GUI_UpdateProgram();
                }
                return;
            }

        }


        private void gridSteps_SelectionChanged(object sender, EventArgs e)
        {
            GUI_UpdateEditButtons();
        }

        private void gridSteps_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
        }

        /// <summary>
        /// True when the edit changed the text. Null and empty count as equal, so null to "" is no
        /// change, while "5" to "" and "5" to "6" are changes.
        /// </summary>
        private bool GridHelper_WasStringWithDecimalChanged(string old_str, string new_str)
        {
            if (!String.IsNullOrEmpty(new_str))
            {
                if (String.Compare(old_str, new_str, false) != 0)
                {
                    return true;
                }
            }
            else if(!String.IsNullOrEmpty(old_str))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validates typed text. It must be non-blank, parse as a decimal, be whole when
        /// must_be_integer, and lie within min and max. decimal.MinValue and decimal.MaxValue mean
        /// no bound. "12.5" in an integer column fails at the whole-number check.
        /// </summary>
        private bool GridHelper_GetDecimalWithChecks(
            string new_str, bool must_be_integer,
            decimal min, decimal max,
            out decimal new_val, out string error_message)
        {
            new_val = default(decimal);

            if(String.IsNullOrWhiteSpace(new_str))
            {
                error_message = "Эта величина не может быть пустым значением";
                return false;
            }

            decimal tmp_val;
            if (!NumbersHelper.StringToDecimal(new_str, out tmp_val))
            {
                error_message = "Некорректное значение числа";
                return false;
            }

            if(must_be_integer && Math.Round(tmp_val, MidpointRounding.AwayFromZero) != tmp_val)
            {
                error_message = string.Format("Значение должно быть целым числом", min);
                return false;
            }

            if (min != decimal.MinValue && tmp_val < min)
            {
                error_message = string.Format("Значение не может быть меньше {0}", min);
                return false;
            }

            if (max != decimal.MaxValue && tmp_val > max)
            {
                error_message = string.Format("Значение не может быть больше {0}", max);
                return false;
            }

            error_message = string.Empty;
            return true;
        }

        private void GridHelper_ErrorMessage(string error_message)
        {
            MessageBox.Show(
                error_message +"\n\nВведите новое значение либо отмените редактирование значения ячейки клавишей Esc.",
                "Ошибка при заполнении численного поля",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Normalises typed numbers. Commas become dots, the text is trimmed, and a leading dot
        /// gets a zero, so " ,5 " becomes "0.5".
        /// </summary>
        private string GridHelper_PreprocessStringWithNumber(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return String.Empty;
            }
            string res = str.Replace(',', '.');
            res = res.Trim();
            if (res.Length > 0 && res[0] == '.')
            {
                res = "0" + res;
            }
            return res;
        }

        /// <summary>
        /// Validates numeric cells in edit mode only. The regime comes from the row's combo cell,
        /// and the bounds come from AbsorptionStepsConsts for the column, widened when
        /// config.ProgramWithoutLimits is set. Validation runs only when the text changed.
        /// Cancelling keeps the editor open until a valid value or Esc.
        /// </summary>
        private void gridSteps_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!isEditOfProgramActived)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            AbsorptionStep step = absorptionProgram.Steps[e.RowIndex];
            if (e.ColumnIndex == ColumnTime.Index && step.Regime == AbsorptionStep.AbsorptionUserRegime.Cleaning)
            {
                return;
            }

            if (e.ColumnIndex == ColumnRegimeShow.Index ||
                e.ColumnIndex == ColumnFreqDivShow.Index ||
                e.ColumnIndex == ColumnCheckGasInternal.Index ||
                e.ColumnIndex == ColumnCheckGasAdditional.Index ||
                e.ColumnIndex == ColumnCheckGas2.Index)
            {
                return;
            }

            if (e.ColumnIndex == ColumnRegime.Index)
            {
                return;
            }

            if(e.ColumnIndex == ColumnFreqDiv.Index)
            {
                return;
            }

            // Combo values are Int32, as set in InitComboboxRegime, so the unboxing cast matches.
            AbsorptionStep.AbsorptionUserRegime regime =
                ConvertIntToUserRegime((int)(gridSteps.Rows[e.RowIndex].Cells[ColumnRegime.Index] as DataGridViewComboBoxCell).Value);

            // изменённая ячейка
            DataGridViewCell cellNew = gridSteps.Rows[e.RowIndex].Cells[e.ColumnIndex];

            decimal new_val_min = decimal.MinValue;
            decimal new_val_max = decimal.MaxValue;
            bool must_be_integer = true;
            if (e.ColumnIndex == ColumnTemperature.Index)
            {
                new_val_min = (decimal)AbsorptionStepsConsts.GetMin(regime, AbsorptionStepsConsts.Parameter.Temperature, config.ProgramWithoutLimits);
                new_val_max = (decimal)AbsorptionStepsConsts.GetMax(regime, AbsorptionStepsConsts.Parameter.Temperature, config.ProgramWithoutLimits);
                must_be_integer = true;
            }
            else if (e.ColumnIndex == ColumnTime.Index)
            {
                new_val_min = (decimal)AbsorptionStepsConsts.GetMin(regime, AbsorptionStepsConsts.Parameter.Time, config.ProgramWithoutLimits);
                new_val_max = (decimal)AbsorptionStepsConsts.GetMax(regime, AbsorptionStepsConsts.Parameter.Time, config.ProgramWithoutLimits);
                must_be_integer = false;
            }
            else if (e.ColumnIndex == ColumnPWMLimit.Index)
            {
                new_val_min = (decimal)AbsorptionStepsConsts.GetMin(regime, AbsorptionStepsConsts.Parameter.PWMLimit, config.ProgramWithoutLimits);
                new_val_max = (decimal)AbsorptionStepsConsts.GetMax(regime, AbsorptionStepsConsts.Parameter.PWMLimit, config.ProgramWithoutLimits);
                must_be_integer = true;
            }
            else if (e.ColumnIndex == ColumnSpeed.Index)
            {
                new_val_min = (decimal)AbsorptionStepsConsts.GetMin(regime, AbsorptionStepsConsts.Parameter.Speed, config.ProgramWithoutLimits);
                new_val_max = (decimal)AbsorptionStepsConsts.GetMax(regime, AbsorptionStepsConsts.Parameter.Speed, config.ProgramWithoutLimits);
                must_be_integer = false;
            }
            else if (e.ColumnIndex == ColumnGasFlowInternal.Index)
            {
                new_val_min = (decimal)AbsorptionStepsConsts.GetMin(regime, AbsorptionStepsConsts.Parameter.GasFlowInternal, config.ProgramWithoutLimits);
                new_val_max = (decimal)AbsorptionStepsConsts.GetMax(regime, AbsorptionStepsConsts.Parameter.GasFlowInternal, config.ProgramWithoutLimits);
                must_be_integer = false;
            }
            else if (e.ColumnIndex == ColumnGasFlowAdditional.Index)
            {
                new_val_min = (decimal)AbsorptionStepsConsts.GetMin(regime, AbsorptionStepsConsts.Parameter.GasFlowAdditional, config.ProgramWithoutLimits);
                new_val_max = (decimal)AbsorptionStepsConsts.GetMax(regime, AbsorptionStepsConsts.Parameter.GasFlowAdditional, config.ProgramWithoutLimits);
                must_be_integer = false;
            }
            
            // GUI_UpdateStepsGrid stores numeric cells as strings, so the old value is compared as
            // text.
            string str_old = cellNew.Value as string;
            string str_new = GridHelper_PreprocessStringWithNumber(e.FormattedValue.ToString());

            decimal val_new;
            string error_message;

            if (GridHelper_WasStringWithDecimalChanged(str_old, str_new) &&
                !GridHelper_GetDecimalWithChecks(str_new, must_be_integer, new_val_min, new_val_max, out val_new, out error_message))
            {
                GridHelper_ErrorMessage(error_message);
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Set by GUI_UpdateStepsGrid while it writes cells, so those writes are not treated as
        /// user edits.
        /// </summary>
        private bool gridSteps_CellValueChanged_Suppressed = false;
        /// <summary>
        /// Set after the first DataError message so later grid errors are silent.
        /// </summary>
        private bool IgnoreDataErrors = false;

        /// <summary>
        /// Writes a committed cell value into its step, then recomputes derived fields and redraws.
        /// A regime change resets the whole step to that regime's defaults. Time is converted from
        /// seconds to milliseconds with half-away-from-zero rounding, so 1.2345 s becomes 1235 ms.
        /// Text that fails to parse returns without changing the step.
        /// </summary>
        private void gridSteps_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (gridSteps_CellValueChanged_Suppressed)
            {
                return;
            }

            if (!isEditOfProgramActived)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewCell cellNew = gridSteps.Rows[e.RowIndex].Cells[e.ColumnIndex];

            AbsorptionStep step = absorptionProgram.Steps[e.RowIndex];
            if (e.ColumnIndex != ColumnTime.Index || step.Regime != AbsorptionStep.AbsorptionUserRegime.Cleaning)
            {
                if (e.ColumnIndex != ColumnRegimeShow.Index &&
                    e.ColumnIndex != ColumnFreqDivShow.Index &&
                    e.ColumnIndex != ColumnPWMLimit.Index)
                {
                    if (e.ColumnIndex == ColumnRegime.Index)
                    {
                        AbsorptionStep.AbsorptionUserRegime regime =
                            ConvertIntToUserRegime((int)((cellNew as DataGridViewComboBoxCell).Value));

                        FillDefaultStep(step, regime);
                    }
                    else if(e.ColumnIndex == ColumnFreqDiv.Index)
                    {
                        int freqdiv = (int)((cellNew as DataGridViewComboBoxCell).Value);
                        step.FrequencyDivider = (ushort)freqdiv;
                    }
                    else if (e.ColumnIndex == ColumnTemperature.Index)
                    {
                        object value = cellNew.Value;
                        int value_int;
                        if(!NumbersHelper.StringToInt(GridHelper_PreprocessStringWithNumber(value as string), out value_int))
                        {
                            return;
                        }

                        step.Temperature = (UInt16)value_int;
                    }
                    else if (e.ColumnIndex == ColumnTime.Index || e.ColumnIndex == ColumnSpeed.Index || e.ColumnIndex == ColumnGasFlowInternal.Index || e.ColumnIndex == ColumnGasFlowAdditional.Index)
                    {
                        object value = cellNew.Value;
                        decimal value_dec;
                        if (!NumbersHelper.StringToDecimal(GridHelper_PreprocessStringWithNumber(value as string), out value_dec))
                        {
                            return;
                        }
                        if (e.ColumnIndex == ColumnTime.Index)
                        {
                            step.Time = (UInt32)Math.Round(value_dec * 1000, MidpointRounding.AwayFromZero);
                        }
                        else if (e.ColumnIndex == ColumnSpeed.Index)
                        {
                            step.Speed = value_dec;
                        }
                        else if (e.ColumnIndex == ColumnGasFlowInternal.Index)
                        {
                            step.GasFlow_1_Internal = value_dec;
                        }
                        else if (e.ColumnIndex == ColumnGasFlowAdditional.Index)
                        {
                            step.GasFlow_2_Additional = value_dec;
                        }
                    }
                    else if (e.ColumnIndex == ColumnCheckGasInternal.Index)
                    {
                        string value_str = cellNew.Value as string;
                        step.Outs_InternalGas = !String.IsNullOrEmpty(value_str);
                    }
                    else if (e.ColumnIndex == ColumnCheckGasAdditional.Index)
                    {
                        string value_str = cellNew.Value as string;
                        step.Outs_Venture = !String.IsNullOrEmpty(value_str);
                    }
                    else if (e.ColumnIndex == ColumnCheckGas2.Index)
                    {
                        string value_str = cellNew.Value as string;
                        step.Outs_Clorine = !String.IsNullOrEmpty(value_str);
                    }
                }
            }

            // Also runs for read-only display columns and cleaning time, which only triggers a
            // recompute and redraw.
            CorrectProgram();
            GUI_UpdateProgram();
        }
        

        /// <summary>
        /// Offers the program title as the default file name. After a successful save, the title
        /// becomes the chosen file name and the program list is reloaded and passed to the
        /// auto-sampler. Save errors are shown and leave the title unchanged.
        /// </summary>
        private void buttonStepsSaveToFile_Click(object sender, EventArgs e)
        {
            if (!isEditOfProgramActived)
            {
                return;
            }

            ResetGridEditModeTrick();

            string OnError = "Ошибка сохранения программы в файл";

            string defaultFileName = GetSafeFilename(absorptionProgram.Title);
            if (!String.IsNullOrWhiteSpace(defaultFileName))
            {
                string defaultFileNameWithExt = String.Format("{0}.{1}", defaultFileName, saveFileDialogProgram.DefaultExt);
                saveFileDialogProgram.FileName = defaultFileNameWithExt;
            }
            else
            {
                saveFileDialogProgram.FileName = String.Empty;
            }

            if (saveFileDialogProgram.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string path = saveFileDialogProgram.FileName;

            try
            {
                SaveAbsorptionProgramToFile(absorptionProgram, path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, OnError);
                return;
            }

            absorptionProgram.Title = Path.GetFileNameWithoutExtension(path);

            GUI_UpdateProgram();
            LoadAbsorptionPrograms();
            SendAbsorptionProgramsToAutoSampler();
        }

        /// <summary>
        /// A failed load is reported and the current program kept. A loaded program takes its title
        /// from the file name and replaces absorptionProgram.
        /// </summary>
        private void buttonStepsLoadFromFile_Click(object sender, EventArgs e)
        {
            if (!isEditOfProgramActived)
            {
                return;
            }

            ResetGridEditModeTrick();

            if (openFileDialogProgram.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string path = openFileDialogProgram.FileName;
            
            AbsorptionProgram program = null;
            try
            {
                program = LoadAbsorptionProgramFromFile(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    "Ошибка загрузки программы из файла");
            }

            if(program != null)
            {
                program.Title = Path.GetFileNameWithoutExtension(path);
                absorptionProgram = program;
                CorrectProgram();
                GUI_UpdateProgram();
            }
        }

        /// <summary>
        /// Writes the program as XML with no readable duplicates. Errors propagate to the caller.
        /// </summary>
        private void SaveAbsorptionProgramToFile(AbsorptionProgram program, string filepath)
        {
            try
            {
                XMLAdvancedNet xml = new XMLAdvancedNet();
                SaveAbsorptionProgramToXML(program, xml, null, false);
                string txt = xml.SaveMainToString();
                File.WriteAllText(filepath, txt);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the format version, the program format version, the title and a "steps" array.
        /// xpath sets the base context (null for files), and each Context_Set_Absolute is paired
        /// with a Context_Revert. The gas-out flags are not written here, and the loader reads them
        /// only for format version 3 or lower.
        /// </summary>
        private void SaveAbsorptionProgramToXML(AbsorptionProgram program, XMLAdvancedNet xml, string xpath, bool add_readable_duplicates)
        {
            try
            {
                xml.Context_Set_Relative(xpath);

                xml.SetRaw("version", ProgramXMLFormatVersion_Current);
                xml.SetRaw("program_format_version", (int)AbsorptionProgram.Version);
                xml.SetRaw("title", program.Title);
                xml.Array_Create("steps", "step");
                int index_one_based = 1;
                foreach (AbsorptionStep step in program.Steps)
                {
                    // Array_AddItem returns the new item's context. Each field after this goes
                    // inside that item until Context_Revert.
                    xml.Context_Set_Absolute(xml.Array_AddItem("steps"));
                    if (add_readable_duplicates)
                    {
                        xml.SetRaw("index_readable", index_one_based);
                    }
                    xml.SetRaw("regime", ConvertUserRegimeToInt(step.Regime));
                    if (add_readable_duplicates)
                    {
                        xml.SetRaw("regime_readable", ConvertUserRegimeToString(step.Regime));
                    }
                    // Time is stored in milliseconds. The readable duplicate is in seconds, so
                    // 2500 is written next to 2.5.
                    xml.SetRaw("time", (long)step.Time);
                    if (add_readable_duplicates)
                    {
                        xml.SetRaw("time_readable", (decimal)step.Time / 1000);
                    }
                    xml.SetRaw("temperature", (int)step.Temperature);
                    xml.SetRaw("speed", (double)step.Speed);
                    xml.SetRaw("frequency_divider", (int)step.FrequencyDivider);
                    if (add_readable_duplicates)
                    {
                        xml.SetRaw("frequency_readable", ConvertUserFreqDivToFrequency(step.FrequencyDivider));
                    }
                    xml.SetRaw("clean_period", (long)step.Clean_Period);
                    xml.SetRaw("clean_maxpulse", (long)step.Clean_MaxPulse);
                    xml.SetRaw("clean_pulsenum", (int)step.Clean_PulseNum);
                    xml.SetRaw("outs_start_maes", step.Outs_StartMAES);
                    xml.SetRaw("gasflow_0", step.GasFlow_0_External);
                    xml.SetRaw("gasflow_1", step.GasFlow_1_Internal);
                    xml.SetRaw("gasflow_2", step.GasFlow_2_Additional);
                    index_one_based++;
                    xml.Context_Revert();
                }
                xml.Context_Revert();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads a program file written by SaveAbsorptionProgramToXML, across format versions 1 to
        /// 4. Files newer than ProgramXMLFormatVersion_Current are rejected. The title exists from
        /// version 2. Speed is a double from version 3, and before that it is read from pwm_limit.
        /// Gas flows exist from version 4, and before that they take regime defaults. The array is
        /// indexed from 1.
        /// </summary>
        private static AbsorptionProgram LoadAbsorptionProgramFromFile(string filepath)
        {
            try
            {
                AbsorptionProgram program = new AbsorptionProgram();
                string txt = File.ReadAllText(filepath);
                XMLAdvancedNet xml = new XMLAdvancedNet();
                xml.LoadFromStringUnrooted(txt, string.Empty);

                int file_version = xml.GetInt("version");
                if (file_version > ProgramXMLFormatVersion_Current)
                {
                    throw new Exception("Открываемых файл программы имеет слишком новую версию, возможно, следует обновить Атом");
                }

                if (file_version >= 2)
                {
                    program.Title = xml.GetString("title");
                }

                int count = xml.Array_GetLength("steps");
                for (int step_index = 1; step_index <= count; step_index++)
                {
                    string item_context = xml.Array_Get("steps", step_index);
                    if (String.IsNullOrEmpty(item_context))
                    {
                        throw new Exception(string.Format("Не удалось загрузить этап номер {0}", step_index+1));
                    }
                    // Each step is read inside its own array item context, and ResetContext goes
                    // back to the root before the next item.
                    xml.SetContext(item_context);

                    AbsorptionStep step = new AbsorptionStep();
                    step.Regime = ConvertIntToUserRegime(xml.GetInt("regime"));
                    step.Time = (uint)xml.GetInt("time");
                    step.Temperature = (ushort)xml.GetInt("temperature");
                    if (file_version >= 3)
                    {
                        step.Speed = (decimal)xml.GetDouble("speed");
                    }
                    else
                    {
                        step.Speed = xml.GetInt("pwm_limit");
                    }
                    step.Clean_Period = (uint)xml.GetInt("clean_period");
                    step.Clean_MaxPulse = (uint)xml.GetInt("clean_maxpulse");
                    step.Clean_PulseNum = (ushort)xml.GetInt("clean_pulsenum");
                    step.FrequencyDivider = (ushort)xml.GetInt("frequency_divider");

                    if (file_version <= 3)
                    {
                        step.Outs_ExternalGas = xml.GetBool("outs_external_gas");
                        step.Outs_InternalGas = xml.GetBool("outs_internal_gas");
                        step.Outs_Clorine = xml.GetBool("outs_clorine");
                        step.Outs_Venture = xml.GetBool("outs_venture");
                    }

                    step.Outs_StartMAES = xml.GetBool("outs_start_maes");

                    if (file_version >= 4)
                    {
                        step.GasFlow_0_External = xml.GetDecimal("gasflow_0");
                        step.GasFlow_1_Internal = xml.GetDecimal("gasflow_1");
                        step.GasFlow_2_Additional = xml.GetDecimal("gasflow_2");
                    }
                    else
                    {
                        step.GasFlow_0_External = AbsorptionStepsConsts.GetDefault(step.Regime, AbsorptionStepsConsts.Parameter.GasFlowExternal);
                        step.GasFlow_1_Internal = AbsorptionStepsConsts.GetDefault(step.Regime, AbsorptionStepsConsts.Parameter.GasFlowInternal);
                        step.GasFlow_2_Additional = AbsorptionStepsConsts.GetDefault(step.Regime, AbsorptionStepsConsts.Parameter.GasFlowAdditional);
                    }

                    program.Steps.Add(step);
                    xml.ResetContext();
                }

                return program;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static int ConvertUserRegimeToInt(AbsorptionStep.AbsorptionUserRegime regime)
        {
            return (int)regime;
        }

        /// <summary>
        /// Rejects any integer not defined in AbsorptionUserRegime, so a bad regime in a file fails
        /// the whole load instead of creating an unknown step.
        /// </summary>
        private static AbsorptionStep.AbsorptionUserRegime ConvertIntToUserRegime(int int_regime)
        {
            if (!Enum.IsDefined(typeof(AbsorptionStep.AbsorptionUserRegime), int_regime))
            {
                throw new Exception(string.Format("Uknown User Regime {0}", int_regime));
            }
            return (AbsorptionStep.AbsorptionUserRegime)int_regime;
        }

        /// <summary>
        /// Chooses the program to run and uploads it. A manual one-shot calibration always uses a
        /// yellow program without temperature. A yellow-start exposition uses the auto-sampler's
        /// calibration mode. Anything else uses absorptionProgram itself, by reference. The choice
        /// is kept in CurrentExpositionAbsorptionProgram for delayed start, highlighting and log
        /// slicing.
        /// </summary>
        protected void PrepareAndSendProgram()
        {
            try
            {
                // Runs before any calibration program is built, so cloned steps inherit the
                // corrected derived fields.
                CorrectProgram();

                if (oneTimeCalibrationMeasurement)
                { // Latest user request
                    AbsorptionProgram calibration_program = CreateYellowCalibrationProgram(global::AutoSampler.CalibrationMeasurementMode.WithoutTemperature);
                    if (calibration_program == null)
                    {
                        throw new ApplicationException("Не удалось создать калибровочную программу (для жёлтой стрелки)");
                    }
                    this.CurrentExpositionAbsorptionProgram = calibration_program;
                }
                else if (GetExpositionType() == AutoSampler.MeasurementType.YellowStart)
                { // User specified
                    global::AutoSampler.CalibrationMeasurementMode calibration_mode = GetCalibrationMeasurementMode();
                    AbsorptionProgram calibration_program = CreateYellowCalibrationProgram(calibration_mode);
                    if (calibration_program == null)
                    {
                        throw new ApplicationException("Не удалось создать калибровочную программу (для жёлтой стрелки)");
                    }
                    this.CurrentExpositionAbsorptionProgram = calibration_program;
                }
                else
                {
                    this.CurrentExpositionAbsorptionProgram = this.absorptionProgram;
                }
                
                absorptionDevice.SendProgram(CurrentExpositionAbsorptionProgram);
                
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>Прочитать тип текущей экспозиции</summary>
        protected AutoSampler.MeasurementType GetExpositionType()
        {
            // Without an auto-sampler window there is no exposition type, so None is returned.
            if (autoSamplerForm == null)
            {
                return AutoSampler.MeasurementType.None;
            }

            return autoSamplerForm.GetExpositionType();
        }

        /// <summary>Прочитать режим калибровочного измерения</summary>
        protected global::AutoSampler.CalibrationMeasurementMode GetCalibrationMeasurementMode()
        {
            if (autoSamplerForm == null)
            {
                return global::AutoSampler.CalibrationMeasurementMode.None;
            }

            return autoSamplerForm.GetCalibrationMeasurementMode();
        }

        /// <summary>
        /// Recomputes fields the user does not edit, for every step of absorptionProgram. External
        /// gas is on, the lamp shutter is on only for atomization, and MAES start is set only for
        /// atomization. MaxIntegral is clamped into 0 to 6250. PWM_Limit is 0 for cooling or zero
        /// temperature. Below PWM_TemperatureSwitch it comes from the temperature polynomial, and
        /// otherwise from the speed polynomial. It is finally clamped to the regime limits.
        /// </summary>
        protected void CorrectProgram()
        {
            foreach (AbsorptionStep step in absorptionProgram.Steps)
            {
                step.Outs_ExternalGas = true;
                step.Outs_StartMAES = false;
                step.Outs_LampShutter = step.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization;
                // config.MaxIntegral is cast to UInt16 before clamping, so the clamp acts on the
                // cast value.
                step.MaxIntegral = Math.Max(Step_MaxIntegral_Min, Math.Min(Step_MaxIntegral_Max, (UInt16)config.MaxIntegral));
                
                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization)
                {
                    step.Outs_StartMAES = true;
                }

                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Cooling)
                {
                    step.Temperature = 0;
                    step.PWM_Limit = 0;
                }
                else
                {
                    if (step.Temperature == 0)
                    { 
                        step.PWM_Limit = 0;
                    }
                    else
                    {
                        if (step.Temperature < config.PWM_TemperatureSwitch)
                        {
                            // Low temperatures: use PWM calulcated on temperature
                            step.PWM_Limit = CalculatePWMLimitForLowTemperature(step.Temperature);
                        }
                        else
                        {
                            // High temperatures: use current
                            step.PWM_Limit = ConvertSpeedToPWMLimit(step.Speed);
                        }
                    }
                    
                }

                UInt16 pwm_limit_min = (UInt16)AbsorptionStepsConsts.GetMin(step.Regime, AbsorptionStepsConsts.Parameter.PWMLimit, config.ProgramWithoutLimits);
                UInt16 pwm_limit_max = (UInt16)AbsorptionStepsConsts.GetMax(step.Regime, AbsorptionStepsConsts.Parameter.PWMLimit, config.ProgramWithoutLimits);
                step.PWM_Limit = Math.Max(pwm_limit_min, Math.Min(pwm_limit_max, step.PWM_Limit));
            
            }
        }

        /// <summary>Завершение сохранения спектра: добавление графика температуры к спектру</summary>
        protected void SaveAbsorptionStepToSpectrumSPD()
        {
            AbsorptionStep atomisationStep = null;
            int atomisationStepStartMs = 0;
            
            foreach (AbsorptionStep step in CurrentExpositionAbsorptionProgram.Steps)
            {
                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization)
                {
                    atomisationStep = step;
                    break;
                }
                else
                {
                    atomisationStepStartMs += step.RealTimeLength;
                }
            }

            if (atomisationStep == null)
            {
                throw new ApplicationException("Не найден этап Атомизации");
            }

            AbsorptionDeviceLogPointList log = statusRequester.GetCollectedTemperatureLog();
            if (log == null)
            {
                throw new ApplicationException("Faild to get temperature log");
            }

            Program.PlotsTemperatureLogPointList plot_values = Program.TemperatureLogSaver.GetDataArray(log, atomisationStepStartMs, atomisationStepStartMs + (int)atomisationStep.Time);

            AtomNET.PlotForStorage_Net plot = CreateAtomizationPlot();
            AddPointsToPlot(plot, plot_values);

            if (!middleMan.STORAGE_AddItem_ToCurrentStorage(plot, AtomNET.PlotForStorage_Net.Tag_Plot, 0))
            {
                throw new ApplicationException("Не удалось сохранить график в хранилище");
            }
        }
        /// <summary>
        /// Same as the atomization plot but over the whole log, with null bounds.
        /// </summary>
        protected void SaveWholePlotToSpectrumSPD()
        {
            AbsorptionDeviceLogPointList log = statusRequester.GetCollectedTemperatureLog();
            if (log == null)
            {
                throw new ApplicationException("Faild to get temperature log");
            }

            Program.PlotsTemperatureLogPointList plot_values = Program.TemperatureLogSaver.GetDataArray(log, null, null);

            AtomNET.PlotForStorage_Net plot = CreateWholePlot();
            AddPointsToPlot(plot, plot_values);

            if (!middleMan.STORAGE_AddItem_ToCurrentStorage(plot, AtomNET.PlotForStorage_Net.Tag_Plot, 0))
            {
                throw new ApplicationException("Не удалось сохранить график в хранилище");
            }
        }

        /// <summary>
        /// Builds a short calibration program from absorptionProgram: the step before the first
        /// atomization, capped at Calibration_PreStep_Max_Time, plus the atomization step.
        /// WithoutTemperature zeroes temperature, speed, PWM and integral in both. With steps 30 s,
        /// 20 s, atomization and cleaning, the result is a 5 s copy of the second step plus
        /// atomization. Mode None returns a full clone. No atomization step, or any other mode,
        /// returns null.
        /// </summary>
        protected AbsorptionProgram CreateYellowCalibrationProgram(global::AutoSampler.CalibrationMeasurementMode calibration_mode)
        {
            const ushort FAKE_TEMPERATURE = 0;

            if(calibration_mode == global::AutoSampler.CalibrationMeasurementMode.None)
            {
                return this.absorptionProgram.Clone();
            }
            else if (
                calibration_mode == global::AutoSampler.CalibrationMeasurementMode.WithoutTemperature ||
                calibration_mode == global::AutoSampler.CalibrationMeasurementMode.WithTemperature
                )
            {
                for (int iStep = 0; iStep < absorptionProgram.Steps.Count; ++iStep)
                {
                    AbsorptionStep step = absorptionProgram.Steps[iStep];
                    if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization)
                    {
                        AbsorptionProgram program = new AbsorptionProgram();

                        // Create pre-atomization prestep
                        if (iStep > 0)
                        {
                            AbsorptionStep prestep = absorptionProgram.Steps[iStep - 1].Clone();

                            if (calibration_mode == global::AutoSampler.CalibrationMeasurementMode.WithoutTemperature)
                            {
                                prestep.Temperature = FAKE_TEMPERATURE;
                                prestep.Speed = 0;
                                prestep.PWM_Limit = 0;
                                prestep.MaxIntegral = 0;
                            }
                            if (prestep.Time > Calibration_PreStep_Max_Time)
                            {
                                prestep.Time = Calibration_PreStep_Max_Time;
                            }

                            program.Steps.Add(prestep);
                        }

                        // Copy atomization step
                        AbsorptionStep new_step = step.Clone();

                        if (calibration_mode == global::AutoSampler.CalibrationMeasurementMode.WithoutTemperature)
                        {
                            new_step.Temperature = FAKE_TEMPERATURE;
                            new_step.Speed = 0;
                            new_step.PWM_Limit = 0;
                            new_step.MaxIntegral = 0;
                        }

                        program.Steps.Add(new_step);
                        return program;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// True when any step is atomization.
        /// </summary>
        protected static bool DoesProgramHaveAtomization(AbsorptionProgram program)
        {
            bool atomization_found = false;
            foreach (AbsorptionStep step in program.Steps)
            {
                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization)
                {
                    atomization_found = true;
                    break;
                }
            }

            if (!atomization_found)
            {
                return false;
            }
            return true;
        }

        /// <summary>Высчитать значение ШИМ-лимита для низких температур</summary>
        /// <param name="temperature">температура в градусах цельсия</param>
        /// <returns>значение ШИМ-лимита</returns>
        protected UInt16 CalculatePWMLimitForLowTemperature(UInt16 temperature)
        {
            decimal K3 = config.PWM_Coeff_T3;
            decimal K2 = config.PWM_Coeff_T2;
            decimal K1 = config.PWM_Coeff_T1;
            decimal K0 = config.PWM_Coeff_T0;
            decimal temp = (decimal)temperature;
            decimal dres = Math.Round(K3 * temp * temp * temp + K2 * temp * temp + K1 * temp + K0, MidpointRounding.AwayFromZero);
            if (dres > Step_PWMLimit_Max)
            {
                return Step_PWMLimit_Max;
            }
            if (dres < 0)
            {
                return Step_PWMLimit_Min;
            }
            UInt16 res = (UInt16)(dres);
            if (res > Step_PWMLimit_Max)
            {
                return Step_PWMLimit_Max;
            }
            if (res < Step_PWMLimit_Min)
            {
                return Step_PWMLimit_Min;
            }
            return res;
        }

        /// <summary>Высчитать значение ШИМ-лимита по заданному току </summary>
        /// <param name="speed">заданное значение скорости</param>
        /// <returns>Значение ШИМ-лимита</returns>
        private UInt16 ConvertSpeedToPWMLimit(decimal speed)
        {
            decimal K3 = config.SpeedToPWM_Coeff_S3;
            decimal K2 = config.SpeedToPWM_Coeff_S2;
            decimal K1 = config.SpeedToPWM_Coeff_S1;
            decimal K0 = config.SpeedToPWM_Coeff_S0;
            decimal current = (decimal)speed;
            decimal dres = Math.Round(K3 * current * current * current + K2 * current * current + K1 * current + K0, MidpointRounding.AwayFromZero);
            if (dres > Step_PWMLimit_Max)
            {
                return Step_PWMLimit_Max;
            }
            if (dres < 0)
            {
                return Step_PWMLimit_Min;
            }
            UInt16 res = (UInt16)(dres);
            if (res > Step_PWMLimit_Max)
            {
                return Step_PWMLimit_Max;
            }
            if (res < Step_PWMLimit_Min)
            {
                return Step_PWMLimit_Min;
            }
            return res;
        }

        /// <summary>
        /// The first grid data error shows a critical message. All later ones are suppressed for
        /// the rest of the session through IgnoreDataErrors.
        /// </summary>
        private void gridSteps_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (IgnoreDataErrors)
            {
                return;
            }

            MessageBox.Show(
                "Произошла критическая ошибка работы с таблицей" +
                "\nнеобходимо сохранить данные, закрыть Атом и сообщить подробности разработчику." +
                "\n\nТехническое описание ошибки:\n" + e.Exception.Message,
                "Критическая ошибка работы с таблицей",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);

            IgnoreDataErrors = true;
        }

        /// <summary>
        /// Reads status and outs synchronously on the UI thread and passes them through
        /// OnStatusRead like a poll. This can also trigger program start or finish.
        /// </summary>
        private void buttonTestReadStatus_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
            {
                return;
            }
            try
            {
                HardwareDevices.AbsorptionDeviceStatus status = null;
                byte outs = 0;
                    status = absorptionDevice.GetStatus();
                    outs = absorptionDevice.GetOuts();
                OnStatusRead(status, outs);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        /// <summary>
        /// Builds and uploads the exposition program, then sends the temperature switch from
        /// config, the same upload done before exposition.
        /// </summary>
        private void buttonTestSendProgram_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
            {
                return;
            }
            try
            {
                PrepareAndSendProgram();
                absorptionDevice.TemperatureSwitch((UInt16)config.PWM_TemperatureSwitch);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void buttonTestStart_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
            {
                return;
            }
            try
            {
                absorptionDevice.Start();
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void buttonTestStop_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
            {
                return;
            }
            try
            {
                absorptionDevice.Stop();
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }
        #region Device functions

        /// <summary>
        /// Uploads the program and temperature switch for IsEverythingOKForExposition. A missing
        /// device or any exception gives false instead of an error message.
        /// </summary>
        private bool SendProgramAndTemperatureSwitchToDevice()
        {
            if (absorptionDevice == null)
            {
                return false;
            }
            try
            {
                PrepareAndSendProgram();

                absorptionDevice.TemperatureSwitch((UInt16)config.PWM_TemperatureSwitch);

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Programs the device's start delay in seconds from the exposition program. Failures give
        /// false.
        /// </summary>
        private bool SetDelayedStart()
        {
            if (absorptionDevice == null)
            {
                return false;
            }
            try
            {
                int timeout = CalculateDelayedStart(CurrentExpositionAbsorptionProgram);
                absorptionDevice.SetDelayedStart((long)timeout);

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sums the real lengths of the steps before the first atomization step and rounds up to
        /// whole seconds. 30000 + 20500 ms gives 51. With no atomization step, the whole program is
        /// summed.
        /// </summary>
        private static int CalculateDelayedStart(AbsorptionProgram program)
        {
            int time = 0;
            foreach (AbsorptionStep step in program.Steps)
            {
                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization)
                {
                    break;
                }
                time += step.RealTimeLength;
            }
            return (int)Math.Ceiling((double)time / 1000);
        }

        /// <summary>
        /// Read-modify-write on the device outs, using a fresh GetOuts rather than the cached byte.
        /// Setting bit 6 on 0x11 writes 0x51. Clearing bit 4 uses mask 0xEF.
        /// </summary>
        private void SetOutBit(byte bit_index, bool on)
        {
            if (on)
            {
                byte currentOuts = absorptionDevice.GetOuts();
                currentOuts |= (byte)(1 << bit_index);
                absorptionDevice.SetOuts(currentOuts);
            }
            else
            {
                byte currentOuts = absorptionDevice.GetOuts();
                currentOuts &= (byte)(0xFF ^ (1 << bit_index));
                absorptionDevice.SetOuts(currentOuts);
            }
        }
        #endregion

        /// <summary>
        /// Toggles the holder bit based on the outs from the last poll. Without a device or status
        /// the needed action cannot be chosen, so only an error message is shown.
        /// </summary>
        private void buttonCuvetteHolderHold_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null || deviceCurrentStatus == null)
            {
                MessageBox.Show("Текущее состояние прибора неизвестно.\nНет возможности определить необходимое действие с кюветой", "Состояние прибора неизвестно", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            bool is_on = (deviceCurrentOuts & (1 << BIT_CUVETTE_HOLDER)) != 0;
            try
            {
                SetOutBit(BIT_CUVETTE_HOLDER, !is_on);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void MessageBox_CommandToDeviceFailed(Exception ex)
        {
            MessageBox.Show(
                "Не удалось выполнить команду обращения к устройству." +
                "\n\nОшибка:\n" + ex.Message,
                "Команда для устройства не выполнена",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Same toggle pattern as the cuvette holder, on the lamp shutter bit.
        /// </summary>
        private void buttonLampOpen_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null || deviceCurrentStatus == null)
            {
                MessageBox.Show("Текущее состояние прибора неизвестно.\nНет возможности определить необходимое действие с затвором лампы", "Состояние прибора неизвестно", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            bool is_on = (deviceCurrentOuts & (1 << BIT_LAMP_SHUTTER)) != 0;
            try
            {
                SetOutBit(BIT_LAMP_SHUTTER, !is_on);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void buttonDebug_Click(object sender, EventArgs e)
        {
            tableDebugButtons.Visible = !tableDebugButtons.Visible;
        }

        /// <summary>
        /// Upload, switch and start in one step. The first failing command stops the rest.
        /// </summary>
        private void buttonTestApplyAndStart_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
            {
                return;
            }
            try
            {
                PrepareAndSendProgram();

                absorptionDevice.TemperatureSwitch((UInt16)config.PWM_TemperatureSwitch);

                absorptionDevice.Start();
                
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        /// <summary>
        /// Sets the start delay for the current exposition program and shows the value in seconds.
        /// </summary>
        private void buttonTestSetTimeout_Click(object sender, EventArgs e)
        {
            try
            {
                int timeout = CalculateDelayedStart(CurrentExpositionAbsorptionProgram);
                absorptionDevice.SetDelayedStart((long)timeout);
                MessageBox.Show(String.Format("Set delayed start timeout to {0} seconds.", timeout));
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        /// <summary>
        /// The first click asks for the working mode and emulation flag, which are then kept for
        /// the session. Later clicks create the auto-sampler window once, wire its delegates and
        /// show it over the host window, or toggle its visibility. In auto-sampler mode, a device
        /// whose auto-sampler status cannot be read stops creation.
        /// </summary>
        private void buttonAutoSampler_Click(object sender, EventArgs e)
        {
            try
            {
                if (autoWorkingMode == AutoWorkingMode.None)
                {
                    bool real_device_is_present = false;
                    if (absorptionDevice != null)
                    {
                        if (global::AutoSampler.AutoSamplerStatusRequester.GetStatus(absorptionDevice) != null)
                        {
                            real_device_is_present = true;
                        }
                    }
                    FormAutoModeChooser modeChooser = new FormAutoModeChooser(real_device_is_present);
                    modeChooser.ShowDialog();
                    if (!modeChooser.Apply)
                    {
                        return;
                    }
                    this.autoWorkingMode = modeChooser.Mode;
                    this.autoSamplerEmulation = modeChooser.Emulation;
                }
                bool isMode_AutoSampler = this.autoWorkingMode == AutoWorkingMode.AutoSampler;
                bool isModeEmulation = autoSamplerEmulation;


                if (isMode_AutoSampler)
                {
                    // The emulation setting is sent to the device on every click in auto-sampler
                    // mode, not only when the mode is first chosen.
                    absorptionDevice.SetAutosamplerEmulation(isModeEmulation);
                }

                if (autoSamplerForm == null)
                {
                    if (isMode_AutoSampler)
                    {
                        if (global::AutoSampler.AutoSamplerStatusRequester.GetStatus(absorptionDevice) == null)
                        {
                            MessageBox.Show(
                            "Не удалось прочитать статус Автодозатора.\n\nУбедитесь, что устройство автодозатора корректно подключено и попробуйте снова.\n",
                            "Запуск Автодозатора",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                            return;
                        }
                    }
                    autoSamplerForm = new AutoSampler(middleMan, isMode_AutoSampler ? absorptionDevice : null);
                    autoSamplerForm.setAbsorptionProgramDelegate = SetAbsorptionProgram;
                    autoSamplerForm.getCurrentAbsorptionProgram = GetCurrentAbsorptionProgram;
                    autoSamplerForm.askIfStartPossibleDelegate = AskIfStartPossible;
                    SendAbsorptionProgramsToAutoSampler();
                    autoSamplerForm.FormClosing += AutoSampler_FormClosing;
                    // Wraps the host window handle so the auto-sampler form is owned by the host
                    // window.
                    System.Windows.Forms.NativeWindow parent = new System.Windows.Forms.NativeWindow();
                    parent.AssignHandle(atomWindowWrapper.GetHandler());
                    System.Windows.Forms.IWin32Window parentWindow = parent;
                    autoSamplerForm.Show(parentWindow);
                }
                else
                {
                    if (autoSamplerForm.Visible)
                    {
                        autoSamplerForm.Visible = false;
                    }
                    else
                    {
                        SendAbsorptionProgramsToAutoSampler();
                        autoSamplerForm.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// While the host is in measurement mode, closing is always cancelled. Otherwise a user
        /// close only hides the window. Only owner closing really closes it and clears the
        /// reference, so the next button click creates a new window.
        /// </summary>
        void AutoSampler_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool? isMeasurement = middleMan.APPLICATION_IsMeasurementMode();
            if (isMeasurement.HasValue && isMeasurement.Value)
            {// Запретить закрытие автодозатора
                e.Cancel = true;
                return;
            }

            // Скрывать окно автодозатора когда юзер пытается его закрыть
            e.Cancel = true;
            if (autoSamplerForm != null)
            {
                if (e.CloseReason == CloseReason.FormOwnerClosing)
                {
                    autoSamplerForm.Close();
                    e.Cancel = false;
                    autoSamplerForm = null;
                }
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    autoSamplerForm.Hide();
                }
            }
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
            {
                return;
            }
            try
            {
                absorptionDevice.Stop();
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        /// <summary>
        /// Called by the auto-sampler before a sequence. With monitoring off it always allows the
        /// start, and a null probe list refuses it. The sum of all parallels is added to the used
        /// cycles. With 490 used, a lifetime of 500 and 4 probes of 3 parallels, 502 &gt; 500, so
        /// the user must answer Yes to continue.
        /// </summary>
        public bool AskIfStartPossible(global::AutoSampler.AutoSamplerProbeList probeList)
        {
            if (!config.CuvetteCyclesMonitoring)
            {
                return true;
            }

            if (probeList == null)
            {
                return false;
            }

            int tests = 0;
            foreach (global::AutoSampler.AutoSamplerProbe probe in probeList)
            {
                tests += probe.ParallelsCount;
            }

            if (config.CuvetteCyclesUsed + tests > config.CuvetteCyclesLifetime)
            {
                if (DialogResult.Yes != MessageBox.Show(
                    string.Format("В ходе автоматических измерений количество циклов нагрева превысит {0}.\n", config.CuvetteCyclesLifetime) +
                    "Рекомендуется заменить кювету до запуска последовательности.\n\nВы действительно хотите начать измерения без замены кюветы?",
                    "Рекомендуется заменить кювету",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2))
                {
                    return false;
                }
                return true;
            }

            return true;
        }

        /// <summary>
        /// Stores a clone so the auto-sampler's copy and the edited program stay separate objects.
        /// Null is refused.
        /// </summary>
        public bool SetAbsorptionProgram(AbsorptionProgram program)
        {
            if (program == null)
            {
                return false;
            }
            absorptionProgram = program.Clone();
            GUI_UpdateProgram();
            return true;
        }

        /// <summary>
        /// Returns the live program object, not a copy.
        /// </summary>
        public AbsorptionProgram GetCurrentAbsorptionProgram()
        {
            return absorptionProgram;
        }

        private void buttonCalibrationMeasurement_Click(object sender, EventArgs e)
        {
            // Read by PrepareAndSendProgram during the about-start event and cleared when that
            // exposition finishes or is cancelled.
            oneTimeCalibrationMeasurement = true;
            middleMan.MAIN_StartMeasurement(AtomNET.MeasurementStartType.Calibration);
        }

        private void buttonStartMeasurement_Click(object sender, EventArgs e)
        {
            middleMan.MAIN_StartMeasurement(AtomNET.MeasurementStartType.Normal);
        }

        private void buttonTestLampOn_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
            {
                return;
            }
            try
            {
                absorptionDevice.SetLamp(true);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void buttonTestLampOff_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
            {
                return;
            }
            try
            {
                absorptionDevice.SetLamp(false);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void buttonDebugTest_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Currently no test is provided");
        }

        private void buttonDebugReadLog_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
            {
                return;
            }

            try
            {
                AbsorptionDeviceLogPointList log = absorptionDevice.GetTemperatureLog();
                MessageBox.Show(String.Format("Successfully got: {0} points", log.Count));
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void ShowWebCamera()
        {
            middleMan.MAIN_StartPlugin(WebCamera_Plugin_InnerName);
        }

        /// <summary>
        /// Turning the highlight on also opens the web-camera plugin. The bit is toggled from the
        /// cached outs.
        /// </summary>
        private void buttonCuvetteViewHighlight_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null || deviceCurrentStatus == null)
            {
                MessageBox.Show("Текущее состояние прибора неизвестно.\nНет возможности определить необходимое действие с подсветкой кюветы", "Состояние прибора неизвестно", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            bool is_on = (deviceCurrentOuts & (1 << BIT_CUVETTE_HIGHLIGHT)) != 0;
            if (!is_on)
            {
                ShowWebCamera();
            }

            try
            {
                SetOutBit(BIT_CUVETTE_HIGHLIGHT, !is_on);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }
        #endregion

        #endregion

        #region Digrams

        /// <summary>
        /// Lifecycle flags. isExpositionInProgress follows the host read-signal events, and
        /// isProgramInProgress follows the device WorkStatus transitions seen in OnStatusRead.
        /// </summary>
        private bool isExpositionInProgress = false;
        private bool isProgramInProgress = false;
        private bool pluginWasOpenedAtLeastOnce = false;
        private bool pluginAutorunWasMade = false;
        private bool pluginIsVisible = false;
        private bool pluginWasOpenedViaReadSignalButton = false;

        private DateTime programStartedTime = DateTime.MinValue;
        private DateTime expositionStartedTime = DateTime.MinValue;
        /// <summary>
        /// Falls back to absorptionProgram until PrepareAndSendProgram assigns a program, then
        /// returns the last one sent. In the normal case that is the same object as
        /// absorptionProgram, so later edits show through it.
        /// </summary>
        protected HardwareDevices.AbsorptionProgram CurrentExpositionAbsorptionProgram
        {
            get
            {
                if (currentExpositionAbsorptionProgram == null)
                {
                    return absorptionProgram;
                }
                return currentExpositionAbsorptionProgram;
            }
            set
            {
                currentExpositionAbsorptionProgram = value;
            }
        }
        private HardwareDevices.AbsorptionProgram currentExpositionAbsorptionProgram = null;

        #region Current field values
        /// <summary>
        /// Replaced in ATOM_FormFirstTimeCreate and whenever settings are applied.
        /// </summary>
        protected Config config = new Config();
        
        /// <summary>Current target string for gas counter</summary>
        private string panelString_GasConsumption = String.Empty;
        
        /// <summary>Current target string for pressure</summary>
        private string panelString_Pressure = String.Empty;

        private string panelAtomTooltip = String.Empty;
        #endregion
        #endregion

        #region Steps grid

        /// <summary>
        /// Text stored in the check columns. Any non-empty value counts as checked when read back.
        /// </summary>
        private const string GRID_CHECKBOX_CHECKED = "✔";
        private bool isEditOfProgramActived = false;

        /// <summary>
        /// Bounds used by the PWM polynomials and the MaxIntegral clamp in CorrectProgram.
        /// </summary>
        private const UInt16 Step_PWMLimit_Max = 6250;
        private const UInt16 Step_PWMLimit_Min = 0;
        private const UInt16 Step_MaxIntegral_Max = 6250;
        private const UInt16 Step_MaxIntegral_Min = 0;

        #endregion

        /// <summary>
        /// The program shown and edited in the grid. It is replaced on load, on
        /// SetAbsorptionProgram and at start-up.
        /// </summary>
        private AbsorptionProgram absorptionProgram = new HardwareDevices.AbsorptionProgram();

        AbsorptionProgramList absorptionProgramList = new AbsorptionProgramList();

        /// <summary>
        /// Lookup tables bound to the combo columns and filled once by the InitCombobox methods.
        /// </summary>
        private DataTable dataTableRegime = new DataTable();
        private DataTable dataTableFreqDiv = new DataTable();

        /// <summary>
        /// Longest pre-atomization step in a calibration program, in milliseconds (5 s).
        /// </summary>
        private const UInt32 Calibration_PreStep_Max_Time = 5000;

        /// <summary>
        /// Константы для записи и чтения файла
        /// 
        /// 1        - первая версия (time регистр)
        /// 2        - добавочный газ + переработка (time регистр, temperature uint16)
        /// 3        - 20150603: speed double
        /// 4        - 0704: GasFlowGasExt + GasFlowGasInt + GasFlowGasAdd
        /// </summary>
        private const int ProgramXMLFormatVersion_Current = 4;
        /// <summary>
        /// Version numbers tested inline by LoadAbsorptionProgramFromFile.
        /// </summary>
        private const int ProgramXMLFormatVersion_Ver4 = 4;
        private const int ProgramXMLFormatVersion_Ver3 = 3;
        private const int ProgramXMLFormatVersion_Ver2 = 2;
        private const int ProgramXMLFormatVersion_Ver1 = 1;

        #region Fields
        /// <summary>Индикатор того, что калибровочное измерение было выполнено вручную</summary>
        private bool oneTimeCalibrationMeasurement = false;

        private AtomNET.MiddleMan middleMan;
        private AutoSampler autoSamplerForm;
        private AutoWorkingMode autoWorkingMode;
        private bool autoSamplerEmulation;
        private AbsorptionDevice absorptionDevice;
        private HardwareDevices.AbsorptionDeviceStatus deviceCurrentStatus;
        /// <summary>
        /// Status before the latest non-null one, used only to detect WorkStatus transitions.
        /// </summary>
        private HardwareDevices.AbsorptionDeviceStatus devicePreviousStatus;
        /// <summary>
        /// Last outs byte from the device. It is kept when a read returns no outs, and read by the
        /// toggle buttons and output lamps.
        /// </summary>
        private byte deviceCurrentOuts;
        private StatusRequester statusRequester;
        private Program.DetectorVisualizationHelper temperatureHelper;
        /// <summary>
        /// Gives the host window handle used as owner of the auto-sampler form.
        /// </summary>
        private AtomWindowWrapper atomWindowWrapper = new AtomWindowWrapper();
        #endregion

    }
}
