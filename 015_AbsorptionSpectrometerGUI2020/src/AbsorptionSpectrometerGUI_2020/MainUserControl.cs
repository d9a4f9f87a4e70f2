/*
 * Runs a plugin panel for an absorption spectrometer: it loads settings and a temperature-time
 * program of steps, shows and edits the steps in a grid, sends a program to the device and follows
 * the device through each measurement. The host calls the ATOM_* overrides, and
 * ATOM_FormFirstTimeCreate builds the state in a fixed order and starts a StatusRequester. That
 * requester's polled status is moved to the UI thread and compared with the previous status to
 * raise OnProgramStart and OnProgramFinish. Those two drive the temperature graph, the
 * GraphRequester log and the sampler form. Host measurement events run the pre-start checks, send
 * either the edited program or a reduced calibration program, and count cuvette heating cycles in
 * the saved config. CorrectProgram recomputes the derived step values after every edit, load and
 * config change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using AtomNET;
using AtomPluginNet;
using Stuff;
using HardwareDevices;
using System.Drawing;
using AuxiliaryStuffNet;
using XMLAdvanced_Net;

namespace AbsorptionSpectrometerGUI_2020
{
    public partial class MainUserControl : AtomPluginNetBaseClass
    {
        /// <summary>
        /// Sets the panel names before the layout is built and hooks myExceptionManager to
        /// Application.ThreadException, which covers unhandled UI-thread exceptions of the whole
        /// application, not only this control. Device, config and program setup waits for
        /// ATOM_FormFirstTimeCreate.
        /// </summary>
        public MainUserControl()
        {
            externalName = ATOM_Plugin_GetExternalName();
            // The tooltip starts as the plugin name and is replaced by a device-state text on the
            // first status refresh.
            panelAtomTooltip = externalName;

            InitializeComponent();

            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(myExceptionManager.OnThreadException);

            this.FixControlFlickering();
        }

        // Hierarchy for usual measurements: AbsorptionProgram instance
        //    => AbsorptionStep instances ...
        // Hierarchy for yellow arrow calibration measurements: AbsorptionProgram instance
        //    => Preliminary AbsorptionStep instance created based on a previous AbsorptionStep and (originally) time = 5s
        //    => Modified AbsorptionStep instance created based on a previous AbsorptionStep with temperature, speed, PWM_Limit, MaxIntegral changed to zero
        //    OR: Usual AbsorptionStep instance original copy (which may have non-zero temperature, speed, PWM_Limit, MaxIntegral settings)

        public const int ADDITIONAL_TIMEOUT_DELAY_IN_MS = 0;
        /// <summary>
        /// Bit numbers inside the device's 8-bit OUTs byte, passed to SetOutBit. BIT_LAMP_SHUTTER
        /// and BIT_CUVETTE_HOLDER correspond to the 0x10 and 0x40 masks that the lamp and cuvette
        /// buttons test.
        /// </summary>
        public const int BIT_LAMP_SHUTTER = 4;
        public const int BIT_CUVETTE_HOLDER = 6;
        public const int BIT_MAES_START = 7;
        /// <summary>
        /// Milliseconds the MAES start bit stays set during the pulse that StopExposition sends
        /// before breaking the reading.
        /// </summary>
        public const int MAES_START_WITH_BIT_DELAY = 25;

#region Fields

        /// <summary>
        /// Link to the host, assigned by ATOM_SetMiddleMan. It is used to open and close the panel,
        /// refresh the host GUI, add plots to storage, start measurements and query measurement
        /// mode.
        /// </summary>
        private MiddleMan middleMan;

        private bool autoSamplerFormOpened = false;
        /// <summary>
        /// Sampler window. It is null until the sampler button creates it and becomes null again
        /// when its owner closes it; exposition and program events are forwarded to it only while
        /// it exists.
        /// </summary>
        private AutoSampler autoSamplerForm = null;
        /// <summary>
        /// Wraps the host window handle so the sampler form can be shown as owned by the host; the
        /// old wrapper releases its handle before a new one is made.
        /// </summary>
        private NativeWindow autoSamplerFormParentWindow = null;

        /// <summary>
        /// Chosen through FormAutoModeChooser on a sampler button press and kept afterwards. While
        /// it is still None, the next press asks again; autoSamplerEmulation is taken from the same
        /// dialog.
        /// </summary>
        private AutoWorkingMode autoWorkingMode;
        private bool autoSamplerEmulation;

        //Абсорбционный спектрометр
        private AbsorptionDevice absorptionDevice = null;
        /// <summary>
        /// Clones of the last polled status and of the last non-null status before it. A null
        /// current status means the device did not answer, and the GUI shows that as unknown state.
        /// </summary>
        private AbsorptionDeviceStatus deviceCurrentStatus = null;
        private AbsorptionDeviceStatus devicePreviousStatus = null;
        /// <summary>
        /// Last known OUTs byte. Bit i colours labelOut i, and bits 6 and 4 decide the cuvette and
        /// lamp button texts; a poll that returns no outs keeps the old value.
        /// </summary>
        private byte deviceCurrentOuts = 0x00;

        /// <summary>
        /// Background poller created in ATOM_FormFirstTimeCreate; its callback arrives on the
        /// poller's own thread, not the UI thread.
        /// </summary>
        private StatusRequester statusRequester;

#region Visualization Helper

        /// <summary>
        /// Draws the temperature curve and label. OnProgramStart resets it for each program and
        /// NewValueForTemperatureHelper feeds it only while a program runs.
        /// </summary>
        private AbsorptionSpectrometerGUI_2020.Program.DetectorVisualizationHelper temperatureHelper;

#endregion

#region Graph Requester

        /// <summary>
        /// Collects temperature points during a device program when raw logs or spectrum attachment
        /// are enabled; OnProgramFinish and SaveDataToSpectrumSPD read its data.
        /// </summary>
        private AbsorptionSpectrometerGUI_2020.Program.GraphRequester graphRequester;

#endregion

#region State

        // Either actively measuring or has finished measuring already.
        private System.DateTime programStartedTime = DateTime.MinValue;
        /// <summary>
        /// Set by OnExpositionStart when the host signals the read of the signal.
        /// </summary>
        private System.DateTime expositionStartedTime = DateTime.MinValue;
        // Program launched and active
        private bool isProgramInProgress = false;
        // Currently measuring
        private bool isExpositionInProgress = false;
        /// <summary>
        /// Until the host has reported a visibility change once, every support-plugin event except
        /// the initialization code is ignored.
        /// </summary>
        private bool pluginWasOpenedAtLeastOnce = false;
        /// <summary>
        /// Ensures the panel opens automatically only on the first initialization event.
        /// </summary>
        private bool pluginAutorunWasMade = false;
        private bool pluginIsVisible = false;
        /// <summary>
        /// Set when the read-signal event opened the panel, so the after-read event closes it again
        /// and leaves a panel the user opened alone.
        /// </summary>
        private bool pluginWasOpenedViaReadSignalButton = false;

#endregion

#region Config

        /// <summary>
        /// Replaced by ATOM_FormFirstTimeCreate and by the settings dialog, and written to disk
        /// after each change and after each counted heating cycle.
        /// </summary>
        protected Config config = new Config();

#endregion

        /// <summary>
        /// Slack used by WasProgramInterrupted before a program that ended early counts as
        /// interrupted.
        /// </summary>
        public static readonly TimeSpan TIME_COMPARE_EPSILONE = TimeSpan.FromSeconds(2);
        /// <summary>
        /// Relative paths; the Find* helpers and GenerateFilepathForRequestedData join them to the
        /// executable's startup folder.
        /// </summary>
        protected static readonly string PATH_FILE_OPTIONS_XML = Path.Combine("ini", "AbsorptionSpectrometer.xml");
        protected static readonly string PATH_FILE_LAST_PROGRAM_XML = Path.Combine("ini", "Absorption-LastProgram.progx");
        protected static readonly string PATH_PROGRAMS_FOLDER = Path.Combine("Templates", "AbsorptionPrograms");
        protected static readonly string PATH_REQUESTED_DATA_FOLDER = Path.Combine("data", "raw_data");
        protected static readonly string externalNameDefault = "Абсорбционный спектрометр (2020)";
        protected static readonly string internalName = "AbsorptionSpectrometer";

        protected string externalName = externalNameDefault;
        private string panelAtomTooltip = string.Empty;
        private string panelString_GasConsumption = string.Empty;
        private string panelString_Pressure = string.Empty;

        // Program, Tables
        // When performing any measurement there is a choice: use the normal program or special calibration program
        protected AbsorptionProgram CurrentExpositionAbsorptionProgram
        {
            // Falls back to the edited program only until PrepareAndSendProgram first chooses one.
            // After that it returns the program last sent, which may be a calibration program or
            // the absorptionProgram object that was current at that send.
            get
            {
                if (currentExpositionAbsorptionProgram == null)
                    return absorptionProgram;
                else
                    return currentExpositionAbsorptionProgram;
            }
            set
            {
                currentExpositionAbsorptionProgram = value;
            }
        }
        /// <summary>
        /// The program shown in the grid and edited by the user. Loads, InitAbsorptionProgram and
        /// the sampler's SetAbsorptionProgram replace the whole object.
        /// </summary>
        private AbsorptionProgram absorptionProgram = new AbsorptionProgram();
        /// <summary>
        /// Programs read from the templates folder; the sampler form receives a clone of this list.
        /// </summary>
        private AbsorptionProgramList absorptionProgramList = new AbsorptionProgramList();
        private AbsorptionProgram currentExpositionAbsorptionProgram = null;
        /// <summary>
        /// State for the next debug LED test; it flips only after the device call succeeds.
        /// </summary>
        private bool turnOnLED = true;

        // Table combobox data tables
        private DataTable dataTableRegime = new DataTable();
        /// <summary>
        /// Back the two grid combo columns and turn stored numbers back into display text for the
        /// read-only show columns.
        /// </summary>
        private DataTable dataTableFreqDiv = new DataTable();

        //-------------------------------------------------------
        //--- Program ---
        /// <summary>
        /// Editing mode
        /// </summary>
        private bool isEditOfProgramActived = false;
        /// <summary>
        /// Check mark shown in the gas columns
        /// </summary>
        private const string GRID_CHECKBOX_CHECKED = "✔";

        /// <summary>
        /// PWM Limit readonly
        /// </summary>
        private const ushort Step_PWMLimit_Max = 6250;
        private const ushort Step_PWMLimit_Min = 0;
        /// <summary>
        /// MaxIntegral readonly
        /// </summary>
        private const ushort Step_MaxIntegral_Max = 6250;
        private const ushort Step_MaxIntegral_Min = 0;

        /// <summary>
        /// Maximum time of the preliminary step before the yellow arrow calibration step
        /// </summary>
        private const uint Calibration_PreStep_Max_Time = 5000;



        //--- Program file format version ---
        private const int ProgramXMLFormatVersion_Current = 3;
        //--- Version log ---
        private const int ProgramXMLFormatVersion_Ver3 = 3;
        /// <summary>
        /// Format versions checked by LoadAbsorptionProgramFromFile: from Ver2 the title is read,
        /// and from Ver3 speed is read as a decimal under 'speed' instead of from 'pwm_limit'.
        /// </summary>
        private const int ProgramXMLFormatVersion_Ver2 = 2;
        private const int ProgramXMLFormatVersion_Ver1 = 1;

        // Yellow arrow calibration measurements:
        // after pressing a button OR after selecting the corresponding measurement type in the autosampler GUI this flag goes high
        // The flag is supposed to go down after the momentary measurement is done
        bool oneTimeCalibrationMeasurement = false;

#endregion

#region "Controls"
        private System.Windows.Forms.ImageList PanelImageList;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private ZedGraph.ZedGraphControl graphTemperature;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.TableLayoutPanel tableProgram;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.TableLayoutPanel tableStepsHeader;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxEditSteps;
        private System.Windows.Forms.DataGridView gridSteps;
        private System.Windows.Forms.TableLayoutPanel tableDebugButtons;
        private System.Windows.Forms.Button buttonTestSendProgram;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.SaveFileDialog saveFileDialogProgram;
        private System.Windows.Forms.OpenFileDialog openFileDialogProgram;
        private System.Windows.Forms.Button buttonTestStart;
        private System.Windows.Forms.Button buttonTestStop;

        private System.Windows.Forms.TableLayoutPanel tableBottom;
        private System.Windows.Forms.TableLayoutPanel tableBlocks;
        private System.Windows.Forms.TableLayoutPanel tableBottomRightButtons;
        private System.Windows.Forms.Panel panelWater;
        private System.Windows.Forms.Label labelWater;
        private System.Windows.Forms.Panel panelPressureAR;
        private System.Windows.Forms.Label labelPressureAR;
        private System.Windows.Forms.Panel panelCuvette;
        private System.Windows.Forms.Label labelCuvette;
        private System.Windows.Forms.Panel panelTemperature;
        private System.Windows.Forms.TableLayoutPanel tableTemperature;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelTemperature;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TableLayoutPanel tableStepsEdit;
        private System.Windows.Forms.Button buttonStepsRemove;
        private System.Windows.Forms.Button buttonStepsAdd;
        private System.Windows.Forms.Button buttonStepsLoadFromFile;
        private System.Windows.Forms.Button buttonStepsSaveToFile;
        private System.Windows.Forms.TableLayoutPanel tableTopButtons;
        private System.Windows.Forms.Button buttonCuvetteHolderHold;
        private System.Windows.Forms.Button buttonDebug;
        private System.Windows.Forms.TableLayoutPanel tableOuts;
        private System.Windows.Forms.Label labelOut6;
        private System.Windows.Forms.Label labelOut5;
        private System.Windows.Forms.Label labelOut4;
        private System.Windows.Forms.Label labelOut3;
        private System.Windows.Forms.Label labelOut2;
        private System.Windows.Forms.Label labelOut1;
        private System.Windows.Forms.Label labelOut0;
        private System.Windows.Forms.Label labelOutTitle;
        private System.Windows.Forms.Label labelOut7;
        private System.Windows.Forms.Button buttonTestSetTimeout;
        private System.Windows.Forms.Button buttonTestApplyAndStart;
        private System.Windows.Forms.Button buttonTestReadStatus;
        private System.Windows.Forms.Button buttonAutoSampler;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.TextBox textBoxProgramTitle;
        private System.Windows.Forms.Button buttonStepsMoveUp;
        private System.Windows.Forms.Button buttonStepsMoveDown;
        private System.Windows.Forms.Button buttonLampOpen;
        private System.Windows.Forms.ToolTip toolTipButtons;
        private System.Windows.Forms.Button buttonCalibrationMeasurement;

        private System.ComponentModel.IContainer components = null;
        #endregion
        protected Stuff.MyExceptionManager myExceptionManager = new Stuff.MyExceptionManager();
        private AtomWindowWrapper atomWindowWrapper = new AtomWindowWrapper();
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRegimeShow;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnRegime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTemperature;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSpeed;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPWMLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFreqDivShow;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnFreqDiv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCheckGasInternal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCheckGasAdditional;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCheckGas2;
        private System.Windows.Forms.Button buttonStartMeasurement;

        #region Implementation of AtomPluginNETBaseClass
        /// <summary>
        /// Returns the fixed default name; the constructor copies it into externalName.
        /// </summary>
        public override string ATOM_Plugin_GetExternalName()
        {
            return externalNameDefault;
        }

        public override string ATOM_Plugin_GetInternalName()
        {
            return internalName;
        }

        // Инициализация связки с ATOM.EXE
        public override void ATOM_SetMiddleMan(MiddleMan _middleman)
        {
            this.middleMan = _middleman;
        }

        // Создание формы - самое первое, что вызывает ATOM.EXE
        public override void ATOM_FormFirstTimeCreate()
        {
            // Load and check one-time global data
            InitComboboxRegime();
            InitComboboxFreqDiv();

            // The combo tables must be filled before this point, because OnConfigChanged redraws
            // the grid and looks up regime and divider text in them.
            config = new Config();
            string config_path = FindConfigFilePath();
            if (File.Exists(config_path))
            {
                try
                {
                    // If loading throws, the error is shown and the current config object is
                    // written back over the file.
                    config.LoadFromFile(config_path);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Не удалось загрузить файл конфигурации:\n" + config_path + "\n\nОшибка:\n" + ex.Message);
                    SaveConfig();
                }
            }
            else
            {
                // First run: a config file with the default values is created.
                SaveConfig();
            }

            // Applies the config to the still empty program and grid, saves the config and
            // refreshes the status view.
            OnConfigChanged();

            // The templates folder is created if needed before the file dialogs point at it and
            // LoadAbsorptionPrograms lists it.
            string program_path = FindProgramsFolder();
            if (!Directory.Exists(program_path))
            {
                Directory.CreateDirectory(program_path);
            }
            saveFileDialogProgram.InitialDirectory = program_path;
            openFileDialogProgram.InitialDirectory = program_path;

            // The device stays null if creation fails. The visualization helper, GraphRequester
            // and StatusRequester below are still built and receive that null reference.
            CreateAbsorptionDevice();

            InitDefaultDeviceSettings();

            // Visualization helpers
            InitDetectorVisualizationHelpers();

            // Graph requesters
            InitGraphRequester();

            // Status requester creation
            this.statusRequester = new StatusRequester(absorptionDevice);
            // The callback runs on the requester thread; OnStatusReadOnSecondThread moves it to
            // the UI thread.
            statusRequester.onStatusReadOnSecondThreadDelegate = new StatusRequester.OnStatusReadOnSecondThreadDelegate(this.OnStatusReadOnSecondThread);
            statusRequester.Start();

            // Load program and the list of stored programs
            InitAbsorptionProgram();
            GUI_UpdateProgram();
            // The last-used program is restored first. Then the template list is read and pushed
            // to the sampler form, which is only done when such a form exists.
            LoadAbsorptionPrograms();
            SendAbsorptionProgramsToAutoSampler();

            // Starts in view mode; the program cannot be edited until the user ticks the edit box.
            SetEditOfProgramActived(false);
            GUI_UpdateAll();
        }

        // 21=1 + 4 + 16
        // The ATOM_Plugin_GetWindowPluginFlags flag WT_IsPlugin - Window is plugin
        // The ATOM_Plugin_GetWindowPluginFlags flag WT_AlwaysDeactivate
        // The ATOM_Plugin_GetWindowPluginFlags flag WT_AllowMyropDrop
        public override ulong ATOM_Plugin_GetWindowPluginFlags()
        {
            return ((ulong)((1ul + 4ul) + 16ul));
        }

        // Плагин уничтожается (ATOM завершил работу)
        public override void ATOM_OnDestroy()
        {
        }

        public override void ATOM_PluginUnload()
        {
            // Both requesters are stopped before the device they share is disposed.
            if (statusRequester != null)
            {
                statusRequester.FinishAskAndGo();
            }

            if (graphRequester != null && graphRequester.IsWorking)
            {
                graphRequester.FinishAskAndWait();
            }

            ReleaseVacuumDevice();
        }

        public override bool ATOM_Event_Window(ulong code, IntPtr pv)
        {
            return true;
        }

        public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
        {
            // Initialization: called when the plugin is loaded
            if (code == 82ul)
            {
                // Opens the panel automatically only on the first initialization event; later
                // events of this code just return true.
                if (!pluginAutorunWasMade)
                {
                    pluginAutorunWasMade = true;
                    // Starting the plugin through the host makes it visible, and the visibility
                    // callback then enables the measurement events below.
                    middleMan.MAIN_StartPlugin(internalName);
                }
                return true;
            }

            // Measurement events are skipped until the panel has been shown at least once, so a
            // panel that was never opened takes no part in measurements.
            if (!pluginWasOpenedAtLeastOnce)
                return true;

            switch (code)
            {
                case 76ul: // Before start measurement

                    // IsEverythingOKForExposition also sends the program to the device. When a
                    // check is refused, true is written through pv for the host, if pv is set.
                    if (!OnExpositionIsAboutStart())
                    {
                        if (pv != IntPtr.Zero)
                            MiddleMan.Stuff_FillPointerFromBOOL(pv, true);
                    }

                    break;
                case 80ul: // After stop measurement

                    OnExpositionCanceledBeforeStart();
                    break;
                case 81ul: // Before read signal

                    // The delay comes from CurrentExpositionAbsorptionProgram as chosen during the
                    // before-start event. It is the sum of the step times before the first
                    // Atomization, rounded up to whole seconds.
                    SetDelayedStart();

                    if (config.AutoOpenOnMeasurementStart && !pluginIsVisible)
                    {
                        pluginWasOpenedViaReadSignalButton = true;
                        // The panel is opened for this measurement only when the config asks for
                        // it and it is not already visible, and that is remembered so event 92 can
                        // close it.
                        middleMan.MAIN_StartPlugin(internalName);
                    }

                    OnExpositionStart();
                    break;
                case 98ul: // After save spectrum

                    SaveDataToSpectrumSPD();
                    break;
                case 92ul: // After read signal
                    {
                        // Here pv carries a flag rather than a pointer: a non-zero value means the
                        // reading was interrupted.
                        bool read_interrupted = (pv.ToInt64() != 0);
                        OnExpositionFinish(read_interrupted);
                        if (pluginWasOpenedViaReadSignalButton)
                        {
                            pluginWasOpenedViaReadSignalButton = false;

                            // Only a panel that this measurement opened and that is still visible
                            // gets closed.
                            if (pluginIsVisible)
                                middleMan.MAIN_StopPlugin(internalName);
                        }
                    }
                    break;
            }

            return true;
        }

        public override bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out string tooltip)
        {
            image = global::AbsorptionSpectrometerGUI_2020.Properties.Resources.AtomButtonImage;
            resource_id = Convert.ToInt32(global::AbsorptionSpectrometerGUI_2020.Properties.Resources.AtomButtonBarID);
            tooltip = panelAtomTooltip;
            return true;
        }

        public override void ATOM_Plugin_VisibleChanged(bool visible)
        {
            // The first visibility change turns on the measurement events in
            // ATOM_Event_SupportPlugin; the flag is not cleared when the panel is hidden again.
            pluginIsVisible = visible;
            pluginWasOpenedAtLeastOnce = true;
        }

        // Перерисовка иконки самого ATOM.EXE - надо тоже реализовать, иначе Атом упадет
        public override AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
        {
            return AtomIconToolbarCategory.Device;
        }

        // "Сейчас будет рисоваться иконка, выдай ее мне"
        public override Image ATOM_Icon_GetIcon()
        {
            return global::AbsorptionSpectrometerGUI_2020.Properties.Resources.AtomButtonImage;
        }

        // Подсказка для иконки ATOM
        public override string ATOM_Icon_GetTooltip()
        {
            return panelAtomTooltip;
        }
        #endregion

        #region Create/Delete Device
        private void CreateAbsorptionDevice()
        {
            try
            {
                // On failure the message is shown and the field stays null; device handlers check
                // for null before they use it.
                absorptionDevice = new AbsorptionDevice(middleMan.Helper_GetDeviceIntPtr());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                absorptionDevice = null;
            }
        }

        private void ReleaseVacuumDevice()
        {
            try
            {
                // The reference is cleared even when Dispose throws, so a later release does not
                // try to dispose it again.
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
        #endregion

        #region Devices
        private bool AskIfIgnoreExpositionProblem(string problem)
        {
            // Returns true only when the user presses OK. Cancel is the default button, so
            // pressing Enter refuses.
            string problem_pretty = string.Format("{0}\r\nВы дейстительно хотите начать экспозицию?", problem);
            DialogResult result = MessageBox.Show(problem_pretty, "Проблема при запуске экспозиции", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            if (result == DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        private bool IsEverythingOKForExposition()
        {
            // Each problem can be overridden by the user. The first refusal returns false and
            // skips the remaining checks, including the program send at the end.
            if (deviceCurrentStatus == null)
            {
                if (!AskIfIgnoreExpositionProblem("Состояние прибора не известно."))
                {
                    return false;
                }
            }

            if (deviceCurrentStatus != null)
            {
                if (deviceCurrentStatus.WorkStatus != TWorkStatus.WaitingForMeasurement)
                {
                    if (!AskIfIgnoreExpositionProblem("Прибор не готов к измерению."))
                    {
                        return false;
                    }
                }
            }

            // An active water, PressureAR or cuvette block is reported only when a status is
            // known.
            if (IsAnyBlockActive())
            {
                if (!AskIfIgnoreExpositionProblem("Прибор находится в состоянии блокировки."))
                {
                    return false;
                }
            }

            // This checks the edited program, not the calibration program that
            // PrepareAndSendProgram may build from it.
            if (!DoesProgramHaveAtomization(absorptionProgram))
            {
                if (!AskIfIgnoreExpositionProblem("В температурно-временной программе отсутствует этап Атомизации."))
                {
                    return false;
                }
            }

            // This check has a side effect: it sends the chosen program and the PWM temperature
            // switch to the device, so passing all checks leaves the device loaded for the coming
            // measurement.
            if (!SendProgramAndTemperatureSwitchToDevice())
            {
                if (!AskIfIgnoreExpositionProblem("Не удалось передать температурно-временную программу."))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Options

        private void SaveConfig()
        {
            // Does nothing without a config; a write failure is shown and not rethrown.
            if (config == null)
            {
                return;
            }

            string config_path = FindConfigFilePath();

            try
            {
                config.SaveToFile(config_path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Не удалось сохранить файл конфигурации:\n" + config_path + "\n\nОшибка:\n" + ex.Message);
            }
        }

        private static string FindConfigFilePath()
        {
            return Path.Combine(FindExeFullPath(), PATH_FILE_OPTIONS_XML);
        }

        private static string FindProgramFilePath()
        {
            return Path.Combine(FindExeFullPath(), PATH_FILE_LAST_PROGRAM_XML);
        }

        private static string FindProgramsFolder()
        {
            return Path.Combine(FindExeFullPath(), PATH_PROGRAMS_FOLDER);
        }

        /// <summary>
        /// The absolute folder of the running executable; every data path here is built on it, not
        /// on the current working directory.
        /// </summary>
        private static string FindExeFullPath()
        {
            return Path.GetFullPath(System.Windows.Forms.Application.StartupPath);
        }

        /// <summary>
        /// Builds '&lt;title&gt; (yyyy.MM.dd HH-mm-ss).txt' in the raw-data folder and creates the
        /// folder if needed. Characters not allowed in file names become '_', so a title 'Cu/Zn'
        /// gives 'Cu_Zn (...).txt'.
        /// </summary>
        private static string GenerateFilepathForRequestedData(string program_title, System.DateTime program_started_time)
        {
            string filename_trimmed_pretty = GetSafeFilename(program_title);
            string timestamp_pretty = program_started_time.ToString("yyyy.MM.dd HH-mm-ss");
            string filename_pretty = string.Format("{0} ({1}).txt", filename_trimmed_pretty, timestamp_pretty);
            string folder_path = Path.Combine(FindExeFullPath(), PATH_REQUESTED_DATA_FOLDER);
            if (!Directory.Exists(folder_path))
            {
                Directory.CreateDirectory(folder_path);
            }
            return Path.Combine(folder_path, filename_pretty);
        }

        #endregion

        #region Programs

        /// <summary>
        /// Fills the regime combo. The display order (drying, pyrolysis, atomization, cleaning,
        /// cooling) differs from the stored numbers. The numbers are looked up with
        /// ConvertUserRegimeToInt, which casts AbsorptionUserRegime, so they have to equal that
        /// enum's values.
        /// </summary>
        private void InitComboboxRegime()
        {
            DataTable table = dataTableRegime;
            DataColumn column_display = new DataColumn("display", typeof(string));
            DataColumn column_value = new DataColumn("value", typeof(int));
            table.Columns.Add(column_display);
            table.Columns.Add(column_value);
            table.Rows.Add(new object[] { "Сушка", 0 });
            table.Rows.Add(new object[] { "Пиролиз", 2 });
            table.Rows.Add(new object[] { "Атомизация", 3 });
            table.Rows.Add(new object[] { "Чистка", 1 });
            table.Rows.Add(new object[] { "Охлаждение", 4 });

            ColumnRegime.DataSource = table;
            ColumnRegime.DisplayMember = "display";
            ColumnRegime.ValueMember = "value";
            ColumnRegime.ValueType = typeof(int);
        }

        /// <summary>
        /// Two divider choices. FrequencyDivider stores the value column, and a divider that is not
        /// in this table shows as an empty string.
        /// </summary>
        private void InitComboboxFreqDiv()
        {
            DataTable table = dataTableFreqDiv;
            DataColumn column_display = new DataColumn("display", typeof(string));
            DataColumn column_value = new DataColumn("value", typeof(int));
            table.Columns.Add(column_display);
            table.Columns.Add(column_value);
            table.Rows.Add(new object[] { "500 Гц", 1 });
            table.Rows.Add(new object[] { "100 Гц", 9 });

            ColumnFreqDiv.DataSource = table;
            ColumnFreqDiv.DisplayMember = "display";
            ColumnFreqDiv.ValueMember = "value";
            ColumnFreqDiv.ValueType = typeof(int);
        }

        private void LoadAbsorptionPrograms()
        {
            // Rebuilds the list from every file in the templates folder. Files that fail to load
            // are skipped without a message.
            absorptionProgramList.Clear();

            foreach (string path in Directory.GetFiles(FindProgramsFolder()))
            {
                AbsorptionProgram program = null;

                try
                {
                    program = LoadAbsorptionProgramFromFile(path);
                }
                catch
                {
                    continue;
                }

                if (program != null)
                {
                    // The file name replaces any title stored inside the file.
                    program.Title = Path.GetFileNameWithoutExtension(path);
                    absorptionProgramList.Add(program);
                }
            }
        }

        /// <summary>
        /// Sends a clone of the list rather than the list itself, and does nothing before the
        /// sampler form exists.
        /// </summary>
        private void SendAbsorptionProgramsToAutoSampler()
        {
            if (autoSamplerForm != null)
            {
                autoSamplerForm.UpdateAbsorptionProgramList(absorptionProgramList.Clone());
            }
        }

        /// <summary>
        /// Builds a step from the per-regime defaults. Time defaults are in seconds and stored in
        /// milliseconds, so a 2.5 s default becomes 2500. MaxIntegral starts at 0, and the callers
        /// run CorrectProgram afterwards, which recomputes PWM_Limit and MaxIntegral.
        /// </summary>
        private AbsorptionStep CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime regime)
        {
            AbsorptionStep step = new AbsorptionStep()
                                  {
                                      Regime = regime,
                                      Temperature = (ushort)(Stuff.AbsorptionStepsConsts.GetDefault(regime, Stuff.AbsorptionStepsConsts.Parameter.Temperature)),
                                      Time = (uint)((decimal)Stuff.AbsorptionStepsConsts.GetDefault(regime, Stuff.AbsorptionStepsConsts.Parameter.Time) * (decimal)1000),
                                      PWM_Limit = (ushort)(Stuff.AbsorptionStepsConsts.GetDefault(regime, Stuff.AbsorptionStepsConsts.Parameter.PWMLimit)),
                                      MaxIntegral = 0,
                                      FrequencyDivider = (ushort)(Stuff.AbsorptionStepsConsts.GetDefault(regime, Stuff.AbsorptionStepsConsts.Parameter.FreqDiv)),
                                      Outs_InternalGas = Stuff.AbsorptionStepsConsts.GetDefaultGas(regime, Stuff.AbsorptionStepsConsts.Gas.Internal),
                                      Outs_Venture = Stuff.AbsorptionStepsConsts.GetDefaultGas(regime, Stuff.AbsorptionStepsConsts.Gas.Venture),
                                      Outs_Clorine = Stuff.AbsorptionStepsConsts.GetDefaultGas(regime, Stuff.AbsorptionStepsConsts.Gas.Clorine),
                                      Clean_Period = Stuff.AbsorptionStepsConsts.GetDefaultClean_Period(),
                                      Clean_MaxPulse = Stuff.AbsorptionStepsConsts.GetDefaultClean_MaxPulse(),
                                      Clean_PulseNum = Stuff.AbsorptionStepsConsts.GetDefaultClean_PulseNum(),
                                  };

            return step;
        }

        /// <summary>
        /// Tries the last-used program file first. Any read error, including a missing file, falls
        /// back to a five-step default program. Unlike template loads, a restored program keeps the
        /// title stored in its file, and CorrectProgram fills the derived values in either case.
        /// </summary>
        private void InitAbsorptionProgram()
        {
            // Load previous program if loadable, otherwise load default
            AbsorptionProgram program = null;

            try
            {
                program = LoadAbsorptionProgramFromFile(FindProgramFilePath());
            }
            catch (Exception)
            {
            }

            if (program != null)
            {
                absorptionProgram = program;
            }
            else
            {
                // No file or file is damaged - create new (default) program
                absorptionProgram = new AbsorptionProgram();
                // Drying, pyrolysis, atomization, cleaning and cooling, each with its regime
                // defaults.
                absorptionProgram.Title = "Новая программа";

                // Default Steps
                absorptionProgram.Steps.Add(CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Drying));
                absorptionProgram.Steps.Add(CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Pyrolysis));
                absorptionProgram.Steps.Add(CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Atomization));
                absorptionProgram.Steps.Add(CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Cleaning));
                absorptionProgram.Steps.Add(CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Cooling));
            }

            CorrectProgram();
            GUI_UpdateProgram();
        }

        private string ConvertUserRegimeToString(AbsorptionStep.AbsorptionUserRegime regime)
        {
            // An unknown regime number gives an empty display string, not an exception.
            return FindDisplayFromValueInDataTable(dataTableRegime, ConvertUserRegimeToInt(regime));
        }

        private string ConvertUserFreqDivToString(ushort freqdiv)
        {
            return FindDisplayFromValueInDataTable(dataTableFreqDiv, freqdiv);
        }

        private static string FindDisplayFromValueInDataTable(DataTable table, int value)
        {
            // DataTable.Select filters with 'value = N'. The first match's display column is
            // returned, or an empty string when no row matches.
            string find_what = string.Format("value = {0}", value);
            DataRow[] rows = table.Select(find_what);
            if (rows == null || rows.Length == 0)
            {
                return string.Empty;
            }
            return rows[0].ItemArray[0] as string;
        }

        #endregion

        #region Graph Requester

        private void InitGraphRequester()
        {
            // Built with whatever device reference exists, which may be null.
            this.graphRequester = new AbsorptionSpectrometerGUI_2020.Program.GraphRequester(this.absorptionDevice);
        }

        #endregion

        #region Temperature Helpers

        /// <summary>
        /// Binds the helper to the temperature graph and label with a fixed 0-450 Y range and an X
        /// axis starting now. OnProgramStart later resets it for each program.
        /// </summary>
        private void InitDetectorVisualizationHelpers()
        {
            //Temperature
            this.temperatureHelper = new AbsorptionSpectrometerGUI_2020.Program.DetectorVisualizationHelper();
            this.temperatureHelper.Graph = this.graphTemperature;
            this.temperatureHelper.LabelPlace = this.labelTemperature;
            this.temperatureHelper.LabelFormatString = "0";
            this.temperatureHelper.CurveTitle = "Температура";
            this.temperatureHelper.XMin = DateTime.Now;
            this.temperatureHelper.YMin = 0;
            this.temperatureHelper.YMax = 450;
            this.temperatureHelper.Prepare();
        }

        #endregion

        #region Device Setings
        private void InitDefaultDeviceSettings()
        {
        }

        #endregion

        #region Support UI presence
        /// <summary>
        /// The dialog edits a clone, so Cancel leaves the live config untouched. On Apply the
        /// dialog's config replaces it, and OnConfigChanged recomputes the program, saves and
        /// refreshes.
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            Settings dialog_user_interface = new Settings(config.Clone());
            dialog_user_interface.ShowDialog();
            if (dialog_user_interface.Apply)
            {
                config = dialog_user_interface.Config;
                OnConfigChanged();
            }

            dialog_user_interface.Dispose();
            dialog_user_interface = null;
        }

        #endregion

        #region Actions based on config

        /// <summary>
        /// CorrectProgram runs first because it reads config values (MaxIntegral, temperature
        /// switch, conversion coefficients) that the redrawn grid then shows; the config is saved
        /// before the full status refresh.
        /// </summary>
        private void OnConfigChanged()
        {
            CorrectProgram();
            GUI_UpdateProgram();
            SaveConfig();
            GUI_UpdateAll();
        }

        #endregion

        //===================================================================

        #region "GUI"

        //===================================================================
        private void _GUI_ChangePanelState(Panel panel, bool valid, bool state)
        {
            // valid=false (unknown device state) paints grey whatever the state. Otherwise
            // state=true, an active block, gets the red tone and false gets the green one.
            if (valid)
            {
                if (state)
                {
                    panel.BackColor = Color.FromArgb(140, 10, 0);
                }
                else
                {
                    panel.BackColor = Color.FromArgb(12, 126, 0);
                }
            }
            else
            {
                panel.BackColor = Color.FromArgb(71, 71, 71);
            }

            // Forces an immediate repaint so the colour changes even inside a long UI-thread call.
            panel.Update();
        }

        private void _GUI_UpdatePanelButtonImageAndTooltip()
        {
            // Builds the host toolbar tooltip from the work status; work statuses other than
            // waiting and running keep the 'ready' text.
            string tooltip = null;
            tooltip = "Прибор готов к измерению";
            if (deviceCurrentStatus == null)
            {
                tooltip = "Прибор не отвечает";
            }
            else
            {
                if (deviceCurrentStatus.WorkStatus == TWorkStatus.WaitingForMeasurement)
                {
                    tooltip = "Прибор готов к измерению";
                }
                else if (deviceCurrentStatus.WorkStatus == TWorkStatus.Program)
                {
                    tooltip = "Идёт процесс измерения";
                }
            }

            // The host GUI is refreshed only when the text changes, not on every poll.
            if (string.Compare(panelAtomTooltip, tooltip) != 0)
            {
                panelAtomTooltip = tooltip;

                middleMan.MAIN_RefreshGUI();
            }
        }
        //===================================================================

        #region "Graph events"
        //===================================================================
        private bool graph_DoubleClickEvent(ZedGraph.ZedGraphControl sender, MouseEventArgs e)
        {
            // A double-click restores the default zoom; returning false lets ZedGraph continue
            // with its own handling.
            temperatureHelper.ZoomToDefault();

            return false; // Do not handle
        }

        //-------------------------------------------------------------------
        private void graph_ZoomEvent(ZedGraph.ZedGraphControl sender, ZedGraph.ZoomState oldState, ZedGraph.ZoomState newState)
        {
            // A user zoom switches the helper to manual scaling before its Y scale is recalculated
            // and redrawn.
            temperatureHelper.ManualScale = true;
            temperatureHelper.UpdateYScale();
            temperatureHelper.GraphAxisChangeAndRefresh();
        }

        private void graph_SizeChanged(object sender, EventArgs e)
        {
        }

        // Tooltip of a point: time and temperature
        private string graphTemperature_PointValueEvent(ZedGraph.ZedGraphControl sender, ZedGraph.GraphPane pane, ZedGraph.CurveItem curve, int iPt)
        {
            // X values are ZedGraph XDate numbers, turned back into a clock time for the tooltip;
            // Y is shown without decimals.
            ZedGraph.PointPair point = curve[iPt];
            return string.Format("{0:HH:mm:ss}  {1:0} °C", new ZedGraph.XDate(point.X).DateTime, point.Y);
        }

        #endregion


        /// <summary>
        /// Enables or disables the controls that must not be used while a program runs.
        /// </summary>
        private void GUI_UpdateButtonAccess()
        {
            // Settings and step editing are locked while a device program runs, so neither the
            // program nor the config can change under it.
            bool b = true;
            if (isProgramInProgress)
                b = false;

            checkBoxEditSteps.Enabled = b;
            buttonSettings.Enabled = b;
            checkBoxEditSteps.Enabled = b;
        }

        private void GUI_UpdateCuvetteAndLampButtons()
        {
            // Without a device or a status, or while a program runs, both buttons are disabled.
            // Otherwise their text and image follow the current OUTs bits.
            if (this.absorptionDevice == null || this.deviceCurrentStatus == null || this.isProgramInProgress)
            {
                // This is set in visual editor to disabled and specific style
                this.buttonCuvetteHolderHold.Enabled = false;
                this.buttonLampOpen.Enabled = false;
                return;
            }

            bool cuvette_hold = (this.deviceCurrentOuts & 0x40) != 0; // Bit #6
            this.buttonCuvetteHolderHold.Text = cuvette_hold ? "Отпустить кювету" : "Зажать кювету";
            this.buttonCuvetteHolderHold.ImageKey = cuvette_hold ? "cuvette_release" : "cuvette_hold";
            this.buttonCuvetteHolderHold.Enabled = true;

            bool lamp_open = (this.deviceCurrentOuts & 0x10) != 0; // Bit #4
            this.buttonLampOpen.Text = lamp_open ? "Закрыть лампу" : "Открыть лампу";
            this.buttonLampOpen.ImageKey = lamp_open ? "lamp_off" : "lamp_on";
            this.buttonLampOpen.Enabled = true;
        }

        /// <summary>
        /// Brute update. Used only in start of options, plugin open, program start and resize.
        /// </summary>
        private void GUI_UpdateAll()
        {
            GUI_UpdateStatus();
        }

        private void GUI_UpdateStepStatus()
        {
            // While a program runs, the row whose index equals the device's StepNumber is bold
            // with a green background, and the other rows are reset. YellowStart sampler
            // expositions are left out, because the grid shows the edited program and not the
            // reduced program the device is running.
            if (this.isProgramInProgress && this.deviceCurrentStatus != null && GetExpositionType() != AutoSampler.MeasurementType.YellowStart)
            {
                // Highlight the step that is being executed right now
                int current_step_number = this.deviceCurrentStatus.StepNumber;
                int index = 0;
                foreach (AbsorptionStep step in this.CurrentExpositionAbsorptionProgram.Steps)
                {
                    // Stops when the grid has fewer rows than the running program has steps.
                    if (index >= gridSteps.Rows.Count)
                        return;

                    DataGridViewRow row = gridSteps.Rows[index];
                    bool is_current_step = (index == current_step_number);
                    FontStyle font_style = is_current_step ? FontStyle.Bold : FontStyle.Regular;

                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // The gas columns keep their own bold check-mark font and are not
                        // restyled.
                        if (cell.ColumnIndex == ColumnCheckGasInternal.Index
                            || cell.ColumnIndex == ColumnCheckGasAdditional.Index
                            || cell.ColumnIndex == ColumnCheckGas2.Index)
                            continue;

                        // A new Font is built from the cell's own font, or from the grid default
                        // if the cell has none, with only the style changed.
                        Font base_font = cell.Style.Font != null ? cell.Style.Font : gridSteps.DefaultCellStyle.Font;
                        cell.Style.Font = new Font(base_font, font_style);
                    }

                    if (is_current_step)
                        ColorGridRow(row, Color.Green, Color.White);
                    else
                        ColorGridRow(row, gridSteps.DefaultCellStyle.BackColor, gridSteps.DefaultCellStyle.ForeColor);

                    ++index;
                }
            }
            else if (!this.isEditOfProgramActived)
            {
                // Outside a program and outside edit mode, the default colours and a regular font
                // are restored.
                GUI_UpdateGridColor();

                foreach (DataGridViewRow row in gridSteps.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.ColumnIndex == ColumnCheckGasInternal.Index
                            || cell.ColumnIndex == ColumnCheckGasAdditional.Index
                            || cell.ColumnIndex == ColumnCheckGas2.Index)
                            continue;

                        Font base_font = cell.Style.Font != null ? cell.Style.Font : gridSteps.DefaultCellStyle.Font;
                        cell.Style.Font = new Font(base_font, FontStyle.Regular);
                    }
                }
            }
        }

        private void GUI_UpdateGridColor()
        {
            // While a program runs this does nothing, so the running-step highlight is not
            // overwritten.
            if (this.isProgramInProgress)
                return;

            if (this.isEditOfProgramActived)
            {
                // Edit mode uses the lighter background to mark the grid as editable.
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

        /// <summary>
        /// Called after every status poll and from the program and exposition hooks; each part
        /// checks for a null status itself.
        /// </summary>
        private void GUI_UpdateStatus()
        {
            GUI_UpdateButtonAccess();
            GUI_UpdateCuvetteAndLampButtons();
            GUI_UpdateStatusPanel();
            _GUI_UpdateRecommendationMessage();
            _GUI_UpdatePanelButtonImageAndTooltip();
            GUI_UpdateStepStatus();
            GUI_UpdateOuts();
        }

        private void GUI_UpdateStatusPanel()
        {
            // A status other than waiting or running leaves the label's last text and colours in
            // place.
            if (deviceCurrentStatus == null)
            {
                labelStatus.ForeColor = Color.WhiteSmoke;
                labelStatus.BackColor = Color.FromArgb(71, 71, 71);
                labelStatus.Text = "Прибор не отвечает";
            }
            else if (deviceCurrentStatus.WorkStatus == TWorkStatus.WaitingForMeasurement)
            {
                labelStatus.ForeColor = Color.White;
                labelStatus.BackColor = Color.FromArgb(12, 126, 0);
                labelStatus.Text = "Прибор готов к измерению";
            }
            else if (deviceCurrentStatus.WorkStatus == TWorkStatus.Program)
            {
                labelStatus.ForeColor = Color.White;
                labelStatus.BackColor = Color.DarkBlue;
                labelStatus.Text = "Идёт процесс измерения";
            }
            // Repaints the label at once, like the block panels below.
            labelStatus.Update();

            // Blocks
            if (deviceCurrentStatus == null)
            {
                _GUI_ChangePanelState(panelWater, false, true);
                _GUI_ChangePanelState(panelPressureAR, false, true);
                _GUI_ChangePanelState(panelCuvette, false, true);
                return;
            }

            _GUI_ChangePanelState(panelWater, true, deviceCurrentStatus.BlockStatus.Water);
            _GUI_ChangePanelState(panelPressureAR, true, deviceCurrentStatus.BlockStatus.PressureAR);
            _GUI_ChangePanelState(panelCuvette, true, deviceCurrentStatus.BlockStatus.Cuvette);
        }

        private void GUI_UpdateOuts()
        {
            // labelOut i shows bit i. For outs 0x50, which has bits 4 and 6 set, labelOut4 and
            // labelOut6 turn LimeGreen and the others light grey; without a status all turn grey.
            Label[] out_labels = { labelOut0, labelOut1, labelOut2, labelOut3, labelOut4, labelOut5, labelOut6, labelOut7 };

            if (deviceCurrentStatus == null)
            {
                Color unknown_color = Color.FromArgb(71, 71, 71);
                foreach (Label label in out_labels)
                {
                    label.BackColor = unknown_color;
                }
                return;
            }

            Color on_color = Color.LimeGreen;
            Color off_color = Color.LightGray;
            for (int bit = 0; bit < out_labels.Length; ++bit)
            {
                out_labels[bit].BackColor = (deviceCurrentOuts & (1 << bit)) != 0 ? on_color : off_color;
            }
        }

        private void _GUI_UpdateRecommendationMessage()
        {
        }

        /// <summary>
        /// Called after the host saves a spectrum. When attaching is enabled, it finds the first
        /// Atomization step of the program that was actually sent, asks the GraphRequester for that
        /// step's points and adds them as a plot to the current storage. If there is no Atomization
        /// step, nothing is attached.
        /// </summary>
        protected void SaveDataToSpectrumSPD()
        {
            if (this.middleMan == null)
                return;

            // Save the temperature graph into the spectrum
            if (this.graphRequester != null && this.config.AttachTemperatureToSpectrum && this.absorptionProgram != null)
            {
                System.Nullable<uint> step_index = null;
                {
                    uint index = 0;
                    foreach (AbsorptionStep step in this.CurrentExpositionAbsorptionProgram.Steps)
                    {
                        if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization)
                        {
                            step_index = index;
                            break;
                        }

                        ++index;
                    }
                }

                try
                {
                    if (step_index.HasValue)
                    {
                        Program.GraphRequestedPointList data_points = this.graphRequester.GetDataArray(step_index);
                        // A failure in fetching or storing the plot is shown as a message, and the
                        // spectrum stays saved without it.
                        AtomNET.PlotForStorage_Net plot = CreateAtomizationPlot(data_points);
                        this.middleMan.STORAGE_AddItem_ToCurrentStorage(plot, AtomNET.PlotForStorage_Net.Tag_Plot, 0);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Не удалось сохранить графики температуры в спектр.\n\nОшибка:\n" + ex.Message, "Сохранение данных в спектр не выполнено", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Each point's TimeIndex divided by 1000 becomes X and its measured temperature becomes Y;
        /// the metadata names this plugin as the source.
        /// </summary>
        protected AtomNET.PlotForStorage_Net CreateAtomizationPlot(Program.GraphRequestedPointList points)
        {
            AtomNET.PlotForStorage_Net plot = new AtomNET.PlotForStorage_Net();
            plot.Name = "Absorption.Temperature.Atomization";
            plot.SourceInternalName = this.ATOM_Plugin_GetInternalName();
            plot.SourceTitle = this.ATOM_Plugin_GetExternalName();
            plot.DateAndTime = DateTime.Now;
            plot.XTitle = "Время";
            plot.YTitle = "Температура";
            plot.Title = "Температура Атомизации";
            plot.Comment = "Зависимость температуры в градусах Цельсия от времени в [с] на этапе Атомизации";

            foreach (Program.GraphRequestedPoint point in points)
            {
                plot.AddPoint((double)point.TimeIndex / 1000, (double)point.CurrentTemperature);
            }

            return plot;
        }

        /// <summary>
        /// Uses the same plot layout for every collected point, with TimeIndex used as X without
        /// scaling.
        /// </summary>
        protected AtomNET.PlotForStorage_Net CreateWholePlot(Program.GraphRequestedPointList points)
        {
            AtomNET.PlotForStorage_Net plot = new AtomNET.PlotForStorage_Net();
            plot.Name = "Absorption.Temperature.Whole";
            plot.SourceInternalName = this.ATOM_Plugin_GetInternalName();
            plot.SourceTitle = this.ATOM_Plugin_GetExternalName();
            plot.DateAndTime = DateTime.Now;
            plot.XTitle = "Время";
            plot.YTitle = "Температура";
            plot.Title = "Температура в кювете";
            plot.Comment = "Зависимость температуры в градусах Цельсия от времени в [с]";

            foreach (Program.GraphRequestedPoint point in points)
            {
                plot.AddPoint((double)point.TimeIndex, (double)point.CurrentTemperature);
            }

            return plot;
        }

		#region Exposition, Program suport
		/// <summary>
		/// Read-signal hook: records the start time, refreshes the GUI and informs the sampler
		/// form. The start of the device program itself is detected from the status in
		/// OnStatusRead.
		/// </summary>
		protected void OnExpositionStart()
        {
            var start_time = DateTime.Now;
            this.isExpositionInProgress = true;
            this.expositionStartedTime = start_time;

            GUI_UpdateAll();

            if (this.autoSamplerForm != null)
                this.autoSamplerForm.OnExpositionStart();
        }

        /// <summary>
        /// Before-start hook. It returns false when the user refused one of the problems raised by
        /// IsEverythingOKForExposition.
        /// </summary>
        protected bool OnExpositionIsAboutStart()
        {
            // Check flags
            if (!IsEverythingOKForExposition())
                return false;

            return true;
        }

        /// <summary>
        /// The host stopped before reading, so the calibration flag is cleared and the next
        /// measurement uses the normal program.
        /// </summary>
        protected void OnExpositionCanceledBeforeStart()
        {
            if (this.autoSamplerForm != null)
                this.autoSamplerForm.OnExpositionCanceledBeforeStart();
            this.oneTimeCalibrationMeasurement = false;
        }

        protected void OnExpositionFinish(bool read_interrupted)
        {
            // This flag is read before the sampler form is told that the exposition finished.
            bool was_yellow_measurement_without_temperature = autoSamplerForm != null ? autoSamplerForm.IsRunningYellowMeasurementWithoutTemperature() : false;

            this.isExpositionInProgress = false;

            GUI_UpdateAll();

            if (autoSamplerForm != null)
                autoSamplerForm.OnExpositionFinish(read_interrupted);

            // Calibration measurements, including sampler ones without temperature, are not
            // counted as heating cycles. Example: with a lifetime of 500 and 499 used, this finish
            // makes 500 and shows the warning. Every later manual finish warns again while the
            // count stays at or above the lifetime; during an automatic sampler run no message is
            // shown here.
            if (!oneTimeCalibrationMeasurement && !was_yellow_measurement_without_temperature)
            {
                ++config.CuvetteCyclesUsed;
                SaveConfig();

                if (autoSamplerForm == null || !autoSamplerForm.IsAutoInProgress)
                {
                    if (config.CuvetteCyclesUsed >= config.CuvetteCyclesLifetime)
                    {
                        MessageBox.Show(string.Format("Число циклов нагрева достигло {0}.\n\nРекомендуется заменить кювету.", config.CuvetteCyclesLifetime), "Рекомендуется заменить кювету", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

            // Cleared after every finish, so the calibration program applies to one measurement
            // only.
            oneTimeCalibrationMeasurement = false;
        }

        /// <summary>
        /// Called by OnStatusRead when the device moves from waiting to running. Edit mode is
        /// closed first, which also saves the program. Then the temperature helper is reset for the
        /// running program, and the GraphRequester starts only when raw logs or spectrum attachment
        /// are enabled.
        /// </summary>
        protected void OnProgramStart()
        {
            DateTime program_start_time = DateTime.Now;
            SetEditOfProgramActived(false);
            this.isProgramInProgress = true;
            this.programStartedTime = program_start_time;
            this.temperatureHelper.OnProgramStart(this.CurrentExpositionAbsorptionProgram, this.programStartedTime);

            GUI_UpdateAll();

            bool graph_requester_is_needed = config.SaveRawDataLogs || config.AttachTemperatureToSpectrum;
            if (this.graphRequester != null & graph_requester_is_needed)
            {
                this.graphRequester.Start();
            }

            if (this.autoSamplerForm != null)
                this.autoSamplerForm.OnProgramStart();
        }

        /// <summary>
        /// Called on the running-to-waiting transition. An interrupted program stops the
        /// exposition, shows the reason and tells the sampler form; otherwise the sampler form gets
        /// a normal finish. Afterwards the GraphRequester is stopped or its failure is reported,
        /// and its points are saved when raw logs are enabled.
        /// </summary>
        protected void OnProgramFinish()
        {
            this.isProgramInProgress = false;
            string reason = string.Empty;
            if (this.WasProgramInterrupted(ref reason))
            {
                StopExposition();

                MessageBox.Show(string.Format("Выполнение температурно-временной программы было прервано.\nПричина: {0}", reason), this.externalName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                if (this.autoSamplerForm != null)
                    this.autoSamplerForm.OnProgramInterrupted();
            }
            else
            {
                if (this.autoSamplerForm != null)
                    this.autoSamplerForm.OnProgramFinish();
            }

            // Recomputed from the current config, so changing these settings during a program
            // changes which branch runs here.
            bool graph_requester_is_needed = config.SaveRawDataLogs || config.AttachTemperatureToSpectrum;
            if (this.graphRequester != null & graph_requester_is_needed)
            {
                if (this.graphRequester.IsWorking)
                {
                    this.graphRequester.FinishAskAndWait();
                }
                else
                {
                    // The requester had already stopped; if an exception ended it, that exception
                    // is reported now.
                    if (this.graphRequester.cancelledByException != null)
                        MessageBox_CommandToDeviceFailed(this.graphRequester.cancelledByException);
                }

                // Save the temperature point log into a file for debugging purposes
                if (this.config.SaveRawDataLogs && this.absorptionProgram != null)
                {
                    // The file name uses the edited program's title and the program start time,
                    // also for a calibration run.
                    string filepath = GenerateFilepathForRequestedData(this.absorptionProgram.Title, this.programStartedTime);
                    try
                    {
                        this.graphRequester.SaveRawToFile(filepath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Не удалось сохранить данные в выходной файл: \n" + filepath + "\n\nОшибка:\n" + ex.Message, "Сохранение данных в файл не выполнено", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            GUI_UpdateAll();
        }

        /// <summary>
        /// Decides after the device has returned to waiting. An unknown status counts as
        /// interrupted, with an empty reason. Otherwise the program was interrupted if a block is
        /// active, or if it ended more than TIME_COMPARE_EPSILONE early. Example: expected 60 s
        /// with 57 s elapsed gives 60 &gt; 59, so interrupted; 58.5 s elapsed gives 60 &gt; 60.5,
        /// which is false, so normal.
        /// </summary>
        protected bool WasProgramInterrupted(ref string reason)
        {
            if (this.deviceCurrentStatus == null)
            {
                // We do not know the truth
                return true;
            }

            // Flags
            if (this.deviceCurrentStatus.WorkStatus != TWorkStatus.Program && IsAnyBlockActive())
            {
                reason = string.Format("Прибор в состоянии блокировки");
                return true;
            }

            // Check time
            TimeSpan program_total_time = CalcProgramTotalTime(this.CurrentExpositionAbsorptionProgram);
            TimeSpan acutally_passed = DateTime.Now - this.programStartedTime;
            if (this.deviceCurrentStatus.WorkStatus != TWorkStatus.Program && program_total_time > acutally_passed + TIME_COMPARE_EPSILONE)
            {
                try
                {
                    // The raw status bytes are added to the message. If formatting fails the error
                    // is shown, but the program still counts as interrupted.
                    string status_as_string = GetStatusRawDataAsString(this.deviceCurrentStatus.RawData);

                    reason = string.Format("Программа прервана досрочно.\nОжидалась продолжительность:\n" +
                                           "   {0},\n" +
                                           "а в действительности прошло:\n" +
                                           "   {1}.\n\nRaw data: \n{2}", program_total_time, acutally_passed, status_as_string);
                }
                catch (Exception ex)
                {
                    MyExceptionManager.ExceptionShowMessage(ex);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes each byte as 0xNN separated by spaces, with extra spaces before every fourth byte
        /// and a line break before every eighth. Nine bytes give two groups of four on the first
        /// line and the ninth byte on the second; null gives an empty string.
        /// </summary>
        private string GetStatusRawDataAsString(List<byte> raw)
        {
            if (raw == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < raw.Count; ++i)
            {
                if (i != 0)
                {
                    sb.Append(" ");
                    if (i % 8 == 0)
                    {
                        sb.Append("\n");
                    }
                    else if (i % 4 == 0)
                    {
                        sb.Append("   ");
                    }
                }
                sb.Append(string.Format("0x{0:X2}", raw[i]));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Acts only while an exposition is running. It pulses the MAES start bit and then breaks
        /// the reading, and each part reports its own failure, so the break is still tried when the
        /// pulse fails.
        /// </summary>
        protected void StopExposition()
        {
            if (!this.isExpositionInProgress)
                return;

            // Stop MAES Start signal
            try
            {
                this.SetOutBit(BIT_MAES_START, true);
                // The bit is set, held for MAES_START_WITH_BIT_DELAY ms on the UI thread and then
                // cleared.
                System.Threading.Thread.Sleep(MAES_START_WITH_BIT_DELAY);
                this.SetOutBit(BIT_MAES_START, false);
            }
            catch (Exception ex)
            {
                this.MessageBox_CommandToDeviceFailed(ex);
            }

            // Break MAES exposition
            try
            {
                this.absorptionDevice.BreakReading();
            }
            catch (Exception ex)
            {
                this.MessageBox_CommandToDeviceFailed(ex);
            }
        }

        /// <summary>
        /// Adds up each step's RealTimeLength in milliseconds; an empty program gives zero.
        /// </summary>
        protected static TimeSpan CalcProgramTotalTime(AbsorptionProgram program)
        {
            int total_step_time_in_ms = 0;

            foreach (AbsorptionStep step in program.Steps)
            {
                total_step_time_in_ms += step.RealTimeLength;
            }

            return TimeSpan.FromMilliseconds(total_step_time_in_ms);
        }

        /// <summary>
        /// True when any of the water, PressureAR or cuvette block flags is set, and false when
        /// there is no status.
        /// </summary>
        protected bool IsAnyBlockActive()
        {
            if (this.deviceCurrentStatus != null)
            {
                if (this.deviceCurrentStatus.BlockStatus.Water || this.deviceCurrentStatus.BlockStatus.PressureAR || this.deviceCurrentStatus.BlockStatus.Cuvette)
                    return true;
            }

            return false;
        }
		#endregion
		#endregion




		#region "Button events"
		//===================================================================
		#region "Button close"
		private void buttonClose_Click(object sender, EventArgs e)
        {
            middleMan.MAIN_StopPlugin(internalName);
        }
        #endregion







        #region "Button EditSteps"
        //===================================================================
        /// <summary>
        /// Switches edit mode by clicks on a checkbox
        /// </summary>
        private void checkBoxEditSteps_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores the event raised when SetEditOfProgramActived updates the checkbox itself.
            if (checkBoxEditSteps.Checked == isEditOfProgramActived)
                return;

            this.SetEditOfProgramActived(this.checkBoxEditSteps.Checked);
        }

        /// <summary>
        /// Set/Release Edit mode.
        /// Leaving the edit mode saves the program as the last used one.
        /// </summary>
        private void SetEditOfProgramActived(bool edit_allowed)
        {
            // Does nothing when the mode is unchanged; CorrectProgram runs on every real switch in
            // either direction.
            if (isEditOfProgramActived == edit_allowed)
                return;

            // Update mode
            this.isEditOfProgramActived = edit_allowed;

            // Recalc the program after the editing is done
            this.CorrectProgram();

            // Leaving edit mode commits any cell still being edited and saves the program as the
            // last-used one; a save failure is ignored.
            if (!edit_allowed)
            {
                // Flush validation issues and data source issues in the table
                this.gridSteps.CommitEdit(DataGridViewDataErrorContexts.Commit);
                this.gridSteps.NotifyCurrentCellDirty(false);

                try
                {
                    // Save the program as the last used one
                    SaveAbsorptionProgramToFile(absorptionProgram, FindProgramFilePath());
                }
                catch (Exception)
                {
                }
            }
            // The checkbox handler returns early when the box already matches
            // isEditOfProgramActived, so updating the box here does not call back into this
            // method.
            if (checkBoxEditSteps.Checked != isEditOfProgramActived)
            {
                checkBoxEditSteps.Checked = isEditOfProgramActived;
            }

            GUI_UpdateProgram();
        }

        /// <summary>
        /// Remove and move need at least one selected row; Add is disabled once the program has
        /// AbsorptionProgram.MaxStepsCount steps.
        /// </summary>
        private void GUI_UpdateEditButtons()
        {
            buttonStepsRemove.Enabled = gridSteps.SelectedRows.Count > 0;
            buttonStepsMoveUp.Enabled = gridSteps.SelectedRows.Count > 0;
            buttonStepsMoveDown.Enabled = gridSteps.SelectedRows.Count > 0;
            buttonStepsAdd.Enabled = this.absorptionProgram.Steps.Count < AbsorptionProgram.MaxStepsCount;
        }

        #endregion
        #endregion

        /// <summary>
        /// Runs on the StatusRequester thread. Invoke blocks until the UI thread has handled the
        /// status. Any exception here, for example from a disposed control, is caught and dropped,
        /// so it does not reach the poller thread.
        /// </summary>
        private void OnStatusReadOnSecondThread(AbsorptionDeviceStatus status, byte? outs)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => {
                        this.OnStatusReadOnFormThread(status, outs);
                    }));
                }
                else
                {
                    this.OnStatusReadOnFormThread(status, outs);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Errors from handling the status are shown to the user instead of propagating back
        /// through Invoke.
        /// </summary>
        private void OnStatusReadOnFormThread(AbsorptionDeviceStatus status, byte? outs)
        {
            try
            {
                this.OnStatusRead(status, outs);
            }
            catch (Exception ex)
            {
                MyExceptionManager.ExceptionShowMessage(ex);
            }
        }

        /// <summary>
        /// devicePreviousStatus is replaced only when the old current status is non-null, so it
        /// always holds the last status the device answered with. Example: Program, then null (no
        /// answer), then WaitingForMeasurement keeps Program as the previous status, and the finish
        /// is still detected.
        /// </summary>
        private void OnStatusRead(AbsorptionDeviceStatus status, byte? outs)
        {
            if (this.deviceCurrentStatus != null)
            {
                this.devicePreviousStatus = this.deviceCurrentStatus?.Clone();
            }
            this.deviceCurrentStatus = status?.Clone();
            // A missing outs reading keeps the last known OUTs byte.
            if (outs != null) deviceCurrentOuts = outs.Value;

            if (this.devicePreviousStatus != null && this.deviceCurrentStatus != null)
            {
                if (this.devicePreviousStatus.WorkStatus == TWorkStatus.WaitingForMeasurement && this.deviceCurrentStatus.WorkStatus == TWorkStatus.Program)
                {
                    this.OnProgramStart();
                }
                else if (this.devicePreviousStatus.WorkStatus == TWorkStatus.Program && this.deviceCurrentStatus.WorkStatus == TWorkStatus.WaitingForMeasurement)
                {
                    this.OnProgramFinish();
                }
            }

            // Temperature points go to the graph only while a program runs.
            if (this.isProgramInProgress)
            {
                this.NewValueForTemperatureHelper(this.deviceCurrentStatus);
            }

            GUI_UpdateStatus();
        }

        /// <summary>
        /// Passes the status time and temperature to the graph helper. A reading of 0xFFFF is
        /// passed unchanged. A zero reading becomes the current step's target temperature when that
        /// target is below config.PWM_TemperatureSwitch, and 0xFFFF otherwise. Example: with a
        /// switch of 100, a target of 60 and a reading of 0, 60 is passed; with a target of 1500,
        /// 0xFFFF is passed.
        /// </summary>
        private void NewValueForTemperatureHelper(AbsorptionDeviceStatus status)
        {
            if (status == null)
            {
                return;
            }

            ushort temp = status.Temperature;

            if (temp != 0xFFFF)
            {
                // Отображать температуру до нужного момента, потом прочерки
                bool show_anyway = false;

                ushort target_temperature = 0;
                int step_number = status.StepNumber;
                AbsorptionProgram program = this.CurrentExpositionAbsorptionProgram;
                // StepNumber indexes the program that was sent. A number outside it leaves the
                // target at 0 and show_anyway false, so a zero reading becomes 0xFFFF.
                if (program != null && program.Steps != null &&
                    program.Steps.Count > step_number && program.Steps[step_number] != null)
                {
                    target_temperature = program.Steps[step_number].Temperature;
                    if (target_temperature < config.PWM_TemperatureSwitch)
                    {
                        show_anyway = true;
                    }
                }

                bool rest_temp_is_null = (temp == 0);
                if (rest_temp_is_null && show_anyway)
                {
                    temp = target_temperature;
                }
                else if (rest_temp_is_null && !show_anyway)
                {
                    temp = 0xFFFF;
                }
            }
            temperatureHelper.NewValue((int)status.Time, temp);
        }

        #region DebugButtonsEvents
        //&&   Editing Program    &&//

        #region ProgramHelper

        private void GUI_UpdateProgram()
        {
            GUI_UpdateStepsGrid();

            this.textBoxProgramTitle.Text = this.absorptionProgram.Title;
        }

        /// <summary>
        /// True while GUI_UpdateStepsGrid writes cell values, so CellValueChanged does not copy
        /// them back into the steps.
        /// </summary>
        private bool gridSteps_CellValueChanged_Suppressed = false;
        /// <summary>
        /// Set after the first grid data error message; from then on further data errors are not
        /// shown.
        /// </summary>
        private bool IgnoreDataErrors = false;

        /// <summary>
        /// Rebuilds the grid from absorptionProgram. Rows are added, or removed from the end, until
        /// there is one row per step, and then every cell is rewritten from its step. Per-cell
        /// ReadOnly flags set here stay in place until ResetGridEditModeTrick clears them before
        /// row-changing edits.
        /// </summary>
        private void GUI_UpdateStepsGrid()
        {
            GUI_UpdateEditMode();

            // Every value written below would otherwise raise CellValueChanged and be copied back
            // into the step.
            this.gridSteps_CellValueChanged_Suppressed = true;

            AbsorptionStepList steps = absorptionProgram.Steps;
            int count_right = steps.Count;
            int count_left = gridSteps.Rows.Count;

            if (count_left < count_right)
            {
                int adding = count_right - count_left;
                gridSteps.Rows.Add(adding);
            }
            else if (count_left > count_right)
            {
                int removing = count_left - count_right;
                for (int i = 0; i < removing; ++i)
                {
                    gridSteps.Rows.RemoveAt(gridSteps.Rows.Count - 1);
                }
            }

            // Fill the table with values / update UI
            for (int i = 0; i < steps.Count; i++)
            {
                AbsorptionStep step = steps[i];
                DataGridViewRow row = gridSteps.Rows[i];
                DataGridViewCell cellRegimeShow = row.Cells[this.ColumnRegimeShow.Index];
                DataGridViewCell cellRegime = row.Cells[this.ColumnRegime.Index];
                DataGridViewCell cellTemperature = row.Cells[this.ColumnTemperature.Index];
                DataGridViewCell cellTime = row.Cells[this.ColumnTime.Index];
                DataGridViewCell cellpwmlimit = row.Cells[this.ColumnPWMLimit.Index];
                DataGridViewCell cellspeed = row.Cells[this.ColumnSpeed.Index];

                DataGridViewCell celldivShow = row.Cells[this.ColumnFreqDivShow.Index];
                DataGridViewCell celldiv = row.Cells[this.ColumnFreqDiv.Index];

                DataGridViewCell cellInternalGas = row.Cells[this.ColumnCheckGasInternal.Index];
                DataGridViewCell cellVentureGas = row.Cells[this.ColumnCheckGasAdditional.Index];
                DataGridViewCell cellClorineGas = row.Cells[this.ColumnCheckGas2.Index];

                // View mode shows the text columns, while edit mode shows the combo columns filled
                // with the same values.
                cellRegimeShow.Value = ConvertUserRegimeToString(step.Regime);
                cellRegimeShow.ReadOnly = true;
                celldivShow.Value = ConvertUserFreqDivToString(step.FrequencyDivider);
                celldivShow.ReadOnly = true;

                cellRegime.Value = ConvertUserRegimeToInt(step.Regime);
                celldiv.Value = (int)step.FrequencyDivider;

				// A cleaning step's time cell shows its pulse settings. It is edited through the
				// dialog opened from CellClick, not by typing.
				if(step.Regime == AbsorptionStep.AbsorptionUserRegime.Cleaning)
				{
					cellTime.Value = FormatCleaningString(step);
					cellTime.ReadOnly = true;
				}
				else
				{
					cellTime.Value = ((decimal)step.Time / 1000.0m).ToString(); // milliseconds to seconds
				}

                // Hide parameters in certain regime
                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Cooling)
                {
                    // Cooling shows no temperature, speed or PWM; CorrectProgram sets its
                    // temperature and PWM to 0.
                    cellTemperature.Value = string.Empty;
                    cellpwmlimit.Value = string.Empty;
                    cellspeed.Value = string.Empty;

                    cellTemperature.ReadOnly = true;
                    cellpwmlimit.ReadOnly = true;
                    cellspeed.ReadOnly = true;
                }
                else
                {
                    cellTemperature.Value = step.Temperature.ToString();
                    cellpwmlimit.Value = step.PWM_Limit.ToString();
                    cellspeed.Value = step.Speed.ToString();
                }

                // The PWM cell is read-only in every row because CorrectProgram derives its value.
                cellpwmlimit.ReadOnly = true;

                // Gas flags show as a check mark or as empty text; CellClick toggles them.
                cellInternalGas.Value = step.Outs_InternalGas ? GRID_CHECKBOX_CHECKED : string.Empty;
                cellVentureGas.Value = step.Outs_Venture ? GRID_CHECKBOX_CHECKED : string.Empty;
                cellClorineGas.Value = step.Outs_Clorine ? GRID_CHECKBOX_CHECKED : string.Empty;

                cellInternalGas.ReadOnly = true;
                cellVentureGas.ReadOnly = true;
                cellClorineGas.ReadOnly = true;
            }

            // Cleared before the button and colour refresh, so later user edits reach the steps
            // again.
            this.gridSteps_CellValueChanged_Suppressed = false;

            GUI_UpdateEditButtons();
            GUI_UpdateGridColor();
        }

        private void GUI_UpdateEditMode()
        {
            GUI_UpdateGridShowAndReadonly();

            // Optionally show or hide buttons
            if (!this.isEditOfProgramActived)
            {
                GUI_UpdateGridColor();
                // Clears the selection that may remain from edit mode, because view mode allows no
                // selection.
                this.gridSteps.ClearSelection();

                this.tableStepsEdit.Visible = false;
            }
            else
            {
                GUI_UpdateGridColor();

                this.tableStepsEdit.Visible = true;
            }
        }

        /// <summary>
        /// Edit mode swaps the text show columns for the combo columns and unlocks the editable
        /// columns. In both modes the PWM and divider columns follow the config's hide options.
        /// </summary>
        private void GUI_UpdateGridShowAndReadonly()
        {
            if (isEditOfProgramActived)
            {
                // Columns show/readonly
                ColumnRegimeShow.Visible = false;
                ColumnRegime.Visible = true;

                ColumnRegime.ReadOnly = false;
                ColumnTime.ReadOnly = false;
                ColumnTemperature.ReadOnly = false;

                ColumnPWMLimit.ReadOnly = false;
                ColumnPWMLimit.Visible = !config.HideColumnPWMLimit;

                ColumnSpeed.ReadOnly = false;

                ColumnFreqDivShow.Visible = false;
                ColumnFreqDiv.Visible = !config.HideColumnFreqDiv;

                ColumnFreqDiv.ReadOnly = false;
            }
            else
            {
                // Columns show/readonly
                ColumnRegimeShow.Visible = true;
                ColumnRegime.Visible = false;

                ColumnRegime.ReadOnly = true;
                ColumnTime.ReadOnly = true;
                ColumnTemperature.ReadOnly = true;

                ColumnPWMLimit.ReadOnly = true;
                ColumnPWMLimit.Visible = !config.HideColumnPWMLimit;

                ColumnSpeed.ReadOnly = true;

                ColumnFreqDivShow.Visible = !config.HideColumnFreqDiv;
                ColumnFreqDiv.Visible = false;
                ColumnFreqDiv.ReadOnly = true;
            }
        }

        /// <summary>
        /// Example: a period of 1500, a max pulse of 200 and 3 pulses give '1.5 (0.2) x 3', with
        /// the decimal separator of the current culture.
        /// </summary>
        private string FormatCleaningString(AbsorptionStep step)
        {
            return String.Format("{0} ({1}) x {2}", (decimal)step.Clean_Period / 1000, (decimal)step.Clean_MaxPulse / 1000, step.Clean_PulseNum);
        }

        /// <summary>
        /// Scans the rows from the bottom, so removing a step does not shift the indices still to
        /// be checked. With rows 1 and 3 of 5 selected, step 3 is removed first, then step 1.
        /// </summary>
        private void buttonStepsRemove_Click(object sender, EventArgs e)
        {
            if (!isEditOfProgramActived)
                return;

            this.ResetGridEditModeTrick();

            // Row i stands for step i, because GUI_UpdateStepsGrid keeps one row per step.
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
        /// Inserts a default Atomization step after the current row, or at the end if there is
        /// none, then moves the cursor to its time cell. At MaxStepsCount it returns without
        /// change.
        /// </summary>
        private void buttonStepsAdd_Click(object sender, EventArgs e)
        {
            if (!isEditOfProgramActived)
                return;

            if (this.absorptionProgram.Steps.Count + 1 > AbsorptionProgram.MaxStepsCount)
                return;

            ResetGridEditModeTrick();

            AbsorptionStep adding = CreateDefaultStep(AbsorptionStep.AbsorptionUserRegime.Atomization);

            // Calculate position where to insert ...
            int index = 0;

            if (gridSteps.CurrentRow == null)
            {
                absorptionProgram.Steps.Add(adding);
                index = absorptionProgram.Steps.Count - 1;
            }
            else
            {
                index = gridSteps.CurrentRow.Index + 1;
                absorptionProgram.Steps.Insert(index, adding);
            }

            // ... and move cursor to inserted position
            CorrectProgram();
            GUI_UpdateProgram();

            // Do not refocus if table is not visible
            if (this.ColumnTime.Visible)
            {
                gridSteps.CurrentCell = gridSteps.Rows[index].Cells[ColumnTime.Index];
            }
        }

        private void ResetGridEditModeTrick()
        {
            // Ends any edit in progress and clears every column and cell ReadOnly flag left by
            // earlier refreshes. Then the column settings for the current mode are applied again,
            // and the following GUI_UpdateProgram sets the per-cell flags anew.
            gridSteps.EndEdit();

            foreach (DataGridViewColumn col in gridSteps.Columns)
            {
                col.ReadOnly = false;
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

        /// <summary>
        /// Each selected row with an unselected row above it swaps with that row, and the selection
        /// moves along. Scanning from the top lets a block move as one: rows 2 and 3 selected end
        /// up as rows 1 and 2. A selected first row stays, and so do selected rows directly under
        /// it.
        /// </summary>
        private void buttonStepsMoveUp_Click(object sender, EventArgs e)
        {
            if (!isEditOfProgramActived)
                return;

            this.ResetGridEditModeTrick();

            for (int i = 1; i < absorptionProgram.Steps.Count; i++)
            {
                int row_index = i;
                DataGridViewRow row_main = gridSteps.Rows[row_index];
                int row_index_up = (row_index - 1);
                DataGridViewRow row_up = gridSteps.Rows[row_index_up];
                if (row_main.Selected && !row_up.Selected)
                {
                    AbsorptionStep temp = absorptionProgram.Steps[row_index_up];
                    absorptionProgram.Steps[row_index_up] = absorptionProgram.Steps[row_index];
                    absorptionProgram.Steps[row_index] = temp;
                    row_up.Selected = true;
                    row_main.Selected = false;
                }
            }

            CorrectProgram();
            GUI_UpdateProgram();
        }

        /// <summary>
        /// Mirror of the move-up scan, from the second-last row downward, so selected blocks move
        /// down by one and a selected last row stays.
        /// </summary>
        private void buttonStepsMoveDown_Click(object sender, EventArgs e)
        {
            if (!isEditOfProgramActived)
                return;

            this.ResetGridEditModeTrick();

            for (int i = absorptionProgram.Steps.Count - 2; i >= 0; i--)
            {
                int row_index = i;
                DataGridViewRow row_main = gridSteps.Rows[row_index];
                int row_index_down = (row_index + 1);
                DataGridViewRow row_down = gridSteps.Rows[row_index_down];
                if (row_main.Selected && !row_down.Selected)
                {
                    AbsorptionStep temp = absorptionProgram.Steps[row_index_down];
                    absorptionProgram.Steps[row_index_down] = absorptionProgram.Steps[row_index];
                    absorptionProgram.Steps[row_index] = temp;

                    row_down.Selected = true;
                    row_main.Selected = false;
                }
            }

            CorrectProgram();
            GUI_UpdateProgram();
        }

        /// <summary>
        /// Outside edit mode every selection is undone as soon as it happens.
        /// </summary>
        private void gridSteps_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Rows can not be selected outside of the edit mode
            if (!isEditOfProgramActived)
            {
                if (e.StateChanged == DataGridViewElementStates.Selected)
                {
                    e.Row.Selected = false;
                }
            }
        }

        private void gridSteps_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// In edit mode, a click on a gas cell flips its check mark, and that change raises
        /// CellValueChanged, which updates the step. A click on a cleaning step's time cell opens
        /// the cleaning dialog, writes its values into the step on Apply and redraws.
        /// </summary>
        private void gridSteps_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex < 0)
                return;
            // Edit mode
            if (!isEditOfProgramActived)
            {
                return;
            }

            DataGridView grid = sender as DataGridView;
            if (grid == null)
                return;

            DataGridViewCell cell = grid[e.ColumnIndex, e.RowIndex];
            if (cell == null)
                return;

            //CheckBox part - Fetch value, set, commit!
            if (e.ColumnIndex == ColumnCheckGasAdditional.Index
               || e.ColumnIndex == ColumnCheckGasInternal.Index
               || e.ColumnIndex == ColumnCheckGas2.Index)
            {
                var val = cell.Value;
                // A null value or a non-string value counts as unchecked.
                string str = val == null ? string.Empty : val as string;
                if (string.IsNullOrEmpty(str))
                {
                    cell.Value = GRID_CHECKBOX_CHECKED;
                }
                else
                {
                    cell.Value = string.Empty;
                }
            }

            // Cleaning
            if (e.ColumnIndex == ColumnTime.Index)
            {
                if (e.RowIndex >= 0 && e.RowIndex < absorptionProgram.Steps.Count)
                {
                    AbsorptionStep step = absorptionProgram.Steps[e.RowIndex];
                    if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Cleaning)
                    {
                        SetCleaningSettings adjust = new SetCleaningSettings(step.Clean_Period, step.Clean_MaxPulse, step.Clean_PulseNum);
                        adjust.ShowDialog();
                        if (adjust.Apply)
                        {
                            step.Clean_Period = adjust.Clean_Period;
                            step.Clean_MaxPulse = adjust.Clean_MaxPulse;
                            step.Clean_PulseNum = adjust.Clean_PulseNum;
                        }

                        GUI_UpdateProgram();
                    }
                }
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
        /// Checks typed numbers before they are committed. Bounds come from the regime shown in the
        /// row's combo cell. Temperature and PWM must be whole numbers, while time and speed may
        /// have decimals. Unchanged text is not checked, and a failed check shows a message and
        /// keeps the cell in edit.
        /// </summary>
        private void gridSteps_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Edit mode
            if (!isEditOfProgramActived)
            {
                return;
            }

            // Check row index
            if (e.RowIndex < 0)
            {
                return;
            }

            // Only to get step time
            AbsorptionStep step_for_time_determination = absorptionProgram.Steps[e.RowIndex];
            // The cleaning time cell is filled by the dialog, so its formatted text is never
            // checked as a number.
            if (e.ColumnIndex == ColumnTime.Index && step_for_time_determination.Regime == AbsorptionStep.AbsorptionUserRegime.Cleaning)
            {
                //Time with specific regime should not be changed
                return;
            }

            // No need to validate
            if (e.ColumnIndex == ColumnRegimeShow.Index
                || e.ColumnIndex == ColumnFreqDivShow.Index
                || e.ColumnIndex == ColumnCheckGasInternal.Index
                || e.ColumnIndex == ColumnCheckGasAdditional.Index
                || e.ColumnIndex == ColumnCheckGas2.Index)
            {
                return;
            }

            if (e.ColumnIndex == ColumnRegime.Index)
            {
                return;
            }

            if (e.ColumnIndex == ColumnFreqDiv.Index)
            {
                return;
            }

            // Borders depend on the regime currently chosen in the row
            AbsorptionStep.AbsorptionUserRegime regime = ConvertIntToUserRegime((int)(gridSteps.Rows[e.RowIndex].Cells[ColumnRegime.Index] as DataGridViewComboBoxCell).Value);

            DataGridViewCell current_cell = gridSteps.Rows[e.RowIndex].Cells[e.ColumnIndex];

            decimal min = decimal.MinValue;
            decimal max = decimal.MaxValue;
            bool must_be_integer = true;
            if (e.ColumnIndex == ColumnTemperature.Index)
            {
                min = Stuff.AbsorptionStepsConsts.GetMin(regime, Stuff.AbsorptionStepsConsts.Parameter.Temperature);
                max = Stuff.AbsorptionStepsConsts.GetMax(regime, Stuff.AbsorptionStepsConsts.Parameter.Temperature);
                must_be_integer = true;
            }
            else if (e.ColumnIndex == ColumnTime.Index)
            {
                min = Stuff.AbsorptionStepsConsts.GetMin(regime, Stuff.AbsorptionStepsConsts.Parameter.Time);
                max = Stuff.AbsorptionStepsConsts.GetMax(regime, Stuff.AbsorptionStepsConsts.Parameter.Time);
                must_be_integer = false;
            }
            else if (e.ColumnIndex == ColumnPWMLimit.Index)
            {
                min = Stuff.AbsorptionStepsConsts.GetMin(regime, Stuff.AbsorptionStepsConsts.Parameter.PWMLimit);
                max = Stuff.AbsorptionStepsConsts.GetMax(regime, Stuff.AbsorptionStepsConsts.Parameter.PWMLimit);
                must_be_integer = true;
            }
            else if (e.ColumnIndex == ColumnSpeed.Index)
            {
                min = Stuff.AbsorptionStepsConsts.GetMin(regime, Stuff.AbsorptionStepsConsts.Parameter.Speed);
                max = Stuff.AbsorptionStepsConsts.GetMax(regime, Stuff.AbsorptionStepsConsts.Parameter.Speed);
                must_be_integer = false;
            }

            // The old cell text is compared with the normalized new text, so typing '1,5' over
            // '1.5' counts as unchanged and is not checked.
            string old_str = current_cell.Value as string; //the str to compare
            string new_str = GridHelper_PreprocessStringWithNumber(e.FormattedValue.ToString());

            if (GridHelper_WasStringWithDecimalChanged(old_str, new_str))
            {
                decimal new_val;
                string error_message;
                if (!GridHelper_GetDecimalWithChecks(new_str, must_be_integer, min, max, out new_val, out error_message))
                {
                    GridHelper_ErrorMessage(error_message);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Copies an edited cell into its step, then recomputes and redraws the whole program. It
        /// is skipped while the grid is being filled, outside edit mode and for header rows.
        /// Cleaning-time and display-only columns only cause the recompute and redraw.
        /// </summary>
        private void gridSteps_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.gridSteps_CellValueChanged_Suppressed)
                return;

            if (!isEditOfProgramActived)
                return;

            if (e.RowIndex < 0)
                return;

            DataGridViewRow row = gridSteps.Rows[e.RowIndex];
            DataGridViewCell cell = row.Cells[e.ColumnIndex];
            AbsorptionStep step = absorptionProgram.Steps[e.RowIndex];

            bool is_cleaning_time = e.ColumnIndex == ColumnTime.Index && step.Regime == AbsorptionStep.AbsorptionUserRegime.Cleaning;
            bool is_display_only = e.ColumnIndex == ColumnRegimeShow.Index
                || e.ColumnIndex == ColumnFreqDivShow.Index
                || e.ColumnIndex == ColumnPWMLimit.Index;

            if (!is_cleaning_time && !is_display_only)
            {
                // A regime change writes that regime's defaults into the row's cells. Each write
                // raises this handler again, since the suppression flag is off, and those nested
                // calls copy temperature, time in seconds, speed, divider and gas flags into the
                // step. The cleaning settings are set on the step directly.
                if (e.ColumnIndex == ColumnRegime.Index)
                {
                    // New regime: fill the row with its default values
                    AbsorptionStep.AbsorptionUserRegime regime = ConvertIntToUserRegime((int)(cell as DataGridViewComboBoxCell).Value);
                    step.Regime = regime;
                    row.Cells[ColumnRegimeShow.Index].Value = ConvertUserRegimeToString(regime);
                    row.Cells[ColumnTemperature.Index].Value = Stuff.AbsorptionStepsConsts.GetDefault(regime, Stuff.AbsorptionStepsConsts.Parameter.Temperature).ToString();
                    row.Cells[ColumnTime.Index].Value = Stuff.AbsorptionStepsConsts.GetDefault(regime, Stuff.AbsorptionStepsConsts.Parameter.Time).ToString();
                    row.Cells[ColumnSpeed.Index].Value = Stuff.AbsorptionStepsConsts.GetDefault(regime, Stuff.AbsorptionStepsConsts.Parameter.Speed).ToString();
                    row.Cells[ColumnFreqDiv.Index].Value = (int)Stuff.AbsorptionStepsConsts.GetDefault(regime, Stuff.AbsorptionStepsConsts.Parameter.FreqDiv);
                    row.Cells[ColumnCheckGasInternal.Index].Value = Stuff.AbsorptionStepsConsts.GetDefaultGas(regime, Stuff.AbsorptionStepsConsts.Gas.Internal) ? GRID_CHECKBOX_CHECKED : string.Empty;
                    row.Cells[ColumnCheckGasAdditional.Index].Value = Stuff.AbsorptionStepsConsts.GetDefaultGas(regime, Stuff.AbsorptionStepsConsts.Gas.Venture) ? GRID_CHECKBOX_CHECKED : string.Empty;
                    row.Cells[ColumnCheckGas2.Index].Value = Stuff.AbsorptionStepsConsts.GetDefaultGas(regime, Stuff.AbsorptionStepsConsts.Gas.Clorine) ? GRID_CHECKBOX_CHECKED : string.Empty;
                    step.Clean_Period = Stuff.AbsorptionStepsConsts.GetDefaultClean_Period();
                    step.Clean_MaxPulse = Stuff.AbsorptionStepsConsts.GetDefaultClean_MaxPulse();
                    step.Clean_PulseNum = Stuff.AbsorptionStepsConsts.GetDefaultClean_PulseNum();
                }
                else if (e.ColumnIndex == ColumnFreqDiv.Index)
                {
                    int freq_div = (int)(cell as DataGridViewComboBoxCell).Value;
                    // The combo value is stored as the divider, and the show column gets the
                    // matching text.
                    step.FrequencyDivider = (ushort)freq_div;
                    row.Cells[ColumnFreqDivShow.Index].Value = ConvertUserFreqDivToString((ushort)freq_div);
                }
                else if (e.ColumnIndex == ColumnTemperature.Index)
                {
                    string str = cell.Value as string;
                    int temperature;
                    // Text that cannot be parsed leaves the step unchanged and skips the
                    // recompute.
                    if (!NumbersHelper.StringToInt(GridHelper_PreprocessStringWithNumber(str), out temperature))
                        return;

                    step.Temperature = (ushort)temperature;
                }
                else if (e.ColumnIndex == ColumnTime.Index || e.ColumnIndex == ColumnSpeed.Index)
                {
                    string str = cell.Value as string;
                    decimal value;
                    if (!NumbersHelper.StringToDecimal(GridHelper_PreprocessStringWithNumber(str), out value))
                        return;

                    // The cell is in seconds and the step in milliseconds. Example: 1.2345 s is
                    // 1234.5 ms, rounded away from zero to 1235.
                    if (e.ColumnIndex == ColumnTime.Index)
                    {
                        // Seconds to milliseconds
                        step.Time = (uint)Math.Round(value * 1000m, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // Only the speed is stored; CorrectProgram turns it into a PWM limit for
                        // steps at or above the temperature switch.
                        step.Speed = value;
                    }
                }
                else if (e.ColumnIndex == ColumnCheckGasInternal.Index)
                {
                    // Any non-empty text counts as checked.
                    step.Outs_InternalGas = !string.IsNullOrEmpty(cell.Value as string);
                }
                else if (e.ColumnIndex == ColumnCheckGasAdditional.Index)
                {
                    step.Outs_Venture = !string.IsNullOrEmpty(cell.Value as string);
                }
                else if (e.ColumnIndex == ColumnCheckGas2.Index)
                {
                    step.Outs_Clorine = !string.IsNullOrEmpty(cell.Value as string);
                }
            }

            CorrectProgram();
            GUI_UpdateProgram();
        }

        private void GridHelper_ErrorMessage(string error_message)
        {
            MessageBox.Show(String.Format("{0}\n\nВведите новое значение либо отмените редактирование значения ячейки клавишей Esc.",
                 error_message),
             "Ошибка при заполнении численного поля",
             MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Normalizes typed numbers: commas become dots, spaces are trimmed and a leading dot gets
        /// a zero, so ' ,5 ' becomes '0.5'. Null or empty input gives an empty string.
        /// </summary>
        private string GridHelper_PreprocessStringWithNumber(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            string new_str = str.Replace(',', '.');
            new_str = new_str.Trim();
            if (new_str.Length > 0 && new_str[0] == '.')
            {
                new_str = "0" + new_str;
            }

            return new_str;
        }

        /// <summary>
        /// True when the new text is non-empty and differs from the old text, or when it is empty
        /// and the old text was not. Empty over empty counts as unchanged.
        /// </summary>
        private bool GridHelper_WasStringWithDecimalChanged(string old_str, string new_str)
        {
            if (!string.IsNullOrEmpty(new_str))
            {
                if (string.Compare(old_str, new_str, false) != 0)
                {
                    return true;
                }
            }
            else if (!string.IsNullOrEmpty(old_str))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rejects empty text, text that does not parse and values outside min..max. Where an
        /// integer is required it also rejects fractions: 12.5 minus its rounding 13 is -0.5, not
        /// zero. The decimal.MinValue and MaxValue defaults mean no bound, and new_val stays 0.
        /// </summary>
        private bool GridHelper_GetDecimalWithChecks(string new_str, bool must_be_integer, decimal min, decimal max, out decimal new_val, out string error_message)
        {
            new_val = 0;

            if (string.IsNullOrWhiteSpace(new_str))
            {
                error_message = "Эта величина не может быть пустым значением";
                return false;
            }

            decimal val = 0;
            if (!NumbersHelper.StringToDecimal(new_str, out val))
            {
                error_message = "Некорректное значение числа";
                return false; // Do not update anymore
            }

            // Rounding away from zero is used only for this comparison; the value is never rounded
            // for the caller.
            if (must_be_integer && 0 != (val - Math.Round(val, MidpointRounding.AwayFromZero)))
            {
                error_message = string.Format("Значение должно быть целым числом", min);
                return false; // Do not update anymore
            }

            if (min != decimal.MinValue && val < min)
            {
                error_message = string.Format("Значение не может быть меньше {0}", min);
                return false; // Do not update anymore
            }
            if (max != decimal.MaxValue && val > max)
            {
                error_message = string.Format("Значение не может быть больше {0}", max);
                return false; // Do not update anymore
            }

            error_message = string.Empty;
            return true;
        }

        private void buttonStepsSaveToFile_Click(object sender, EventArgs e)
        {
            if (!isEditOfProgramActived)
                return;

            ResetGridEditModeTrick();

            string error_save_program_to_file_header = "Ошибка сохранения программы в файл";

            // default extension progx
            string filename_with_trimmed_wrong_symbols = GetSafeFilename(this.absorptionProgram.Title);

            if (!string.IsNullOrWhiteSpace(filename_with_trimmed_wrong_symbols))
            {
                // The suggested name is the title with invalid characters replaced, plus the
                // dialog's default extension.
                string filename_whithout_path = string.Format("{0}.{1}", filename_with_trimmed_wrong_symbols, saveFileDialogProgram.DefaultExt);
                saveFileDialogProgram.FileName = filename_whithout_path;
            }
            else
            {
                saveFileDialogProgram.FileName = string.Empty;
            }

            if (saveFileDialogProgram.ShowDialog() != DialogResult.OK)
                return; // Saving canceled

            // Save
            string filepath = saveFileDialogProgram.FileName;
            try
            {
                SaveAbsorptionProgramToFile(absorptionProgram, filepath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, error_save_program_to_file_header);
            }

            // The program takes its title from the chosen file name. The template list is then
            // reloaded and pushed to the sampler form, so a newly saved file appears there.
            absorptionProgram.Title = Path.GetFileNameWithoutExtension(filepath);
            GUI_UpdateProgram();

            LoadAbsorptionPrograms();
            SendAbsorptionProgramsToAutoSampler();
        }

        /// <summary>
        /// Splits on every invalid file-name character and joins the parts with '_', so each such
        /// character becomes one underscore: 'a/b:c' gives 'a_b_c'.
        /// </summary>
        private static string GetSafeFilename(string filename)
        {

            return string.Join("_", filename.Split(Path.GetInvalidFileNameChars()));
        }

        /// <summary>
        /// A loaded program replaces the edited one, takes its title from the file name and is
        /// recomputed. On error the message is shown and the current program stays.
        /// </summary>
        private void buttonStepsLoadFromFile_Click(object sender, EventArgs e)
        {
            const string error_header = "Ошибка загрузки программы из файла";

            if (!isEditOfProgramActived)
                return;

            ResetGridEditModeTrick();

            if (openFileDialogProgram.ShowDialog() != DialogResult.OK)
                return; // Loading canceled

            // Load
            string filepath = openFileDialogProgram.FileName;
            AbsorptionProgram program = null;
            try
            {
                program = LoadAbsorptionProgramFromFile(filepath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, error_header);
            }
            if (program != null)
            {
                program.Title = Path.GetFileNameWithoutExtension(filepath);
                absorptionProgram = program;
                CorrectProgram();
                GUI_UpdateProgram();
            }
        }

        /// <summary>
        /// Writes the format version, the program class's version, the title and one array item per
        /// step. PWM_Limit, MaxIntegral and Outs_LampShutter are not written, because
        /// CorrectProgram derives them after a load. Exceptions reach the caller.
        /// </summary>
        private static void SaveAbsorptionProgramToFile(AbsorptionProgram program, string filepath)
        {
            try
            {
                XMLAdvancedNet xml = new XMLAdvancedNet();
                xml.SetRaw("version", ProgramXMLFormatVersion_Current);
                xml.SetRaw("program_format_version", (int)AbsorptionProgram.Version);
                xml.SetRaw("title", program.Title);

                xml.Array_Create("steps", "step", 0, false);

                foreach (AbsorptionStep step in program.Steps)
                {
                    // Each step's keys are written in the context of its new array item, and the
                    // context is reset before the next step.
                    xml.SetContext(xml.Array_AddItem("steps"));
                    {
                        xml.SetRaw("regime", ConvertUserRegimeToInt(step.Regime));
                        xml.SetRaw("time", (long)step.Time);
                        xml.SetRaw("temperature", (int)step.Temperature);
                        xml.SetRaw("speed", (double)step.Speed);
                        xml.SetRaw("frequency_divider", (int)step.FrequencyDivider);
                        xml.SetRaw("clean_period", (long)step.Clean_Period);
                        xml.SetRaw("clean_maxpulse", (long)step.Clean_MaxPulse);
                        xml.SetRaw("clean_pulsenum", (int)step.Clean_PulseNum);

                        xml.SetRaw("outs_external_gas", step.Outs_ExternalGas);
                        xml.SetRaw("outs_internal_gas", step.Outs_InternalGas);
                        xml.SetRaw("outs_clorine", step.Outs_Clorine);
                        xml.SetRaw("outs_venture", step.Outs_Venture);
                        xml.SetRaw("outs_start_maes", step.Outs_StartMAES);
                    }
                    xml.ResetContext();
                }

                string content = xml.SaveMainToString();
                System.IO.File.WriteAllText(filepath, content);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads any format version up to ProgramXMLFormatVersion_Current and throws for newer
        /// files. Titles exist from version 2. Version 3 stores speed as a double under 'speed',
        /// while older files have only 'pwm_limit', which is read into Speed. An unknown regime
        /// number or an empty step item throws.
        /// </summary>
        private static AbsorptionProgram LoadAbsorptionProgramFromFile(string filepath)
        {
            try
            {
                AbsorptionProgram program = new AbsorptionProgram();
                string content = System.IO.File.ReadAllText(filepath);
                XMLAdvancedNet xml = new XMLAdvancedNet();
                xml.LoadFromStringUnrooted(content, string.Empty);

                int version = xml.GetInt("version");

                if (version > ProgramXMLFormatVersion_Current)
                {
                    throw new Exception("Открываемых файл программы имеет слишком новую версию, возможно, следует обновить Атом");
                }

                if (version >= ProgramXMLFormatVersion_Ver2)
                {
                    program.Title = xml.GetString("title");
                }

                int count = xml.Array_GetLength("steps");
                // Array items are numbered from 1 to count.
                for (int i = 1; i <= count; i++)
                {
                    string str = xml.Array_Get("steps", i);
                    if (string.IsNullOrEmpty(str))
                    {
                        throw new Exception(string.Format("Не удалось загрузить этап номер {0}", i));
                    }

                    xml.SetContext(str);
                    AbsorptionStep step = new AbsorptionStep();

                    step.Regime = ConvertIntToUserRegime(xml.GetInt("regime"));
                    step.Time = (uint)xml.GetInt("time");
                    step.Temperature = (ushort)xml.GetInt("temperature");

                    if (version >= ProgramXMLFormatVersion_Ver3)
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

                    step.Outs_ExternalGas = xml.GetBool("outs_external_gas");
                    step.Outs_InternalGas = xml.GetBool("outs_internal_gas");
                    step.Outs_Clorine = xml.GetBool("outs_clorine");
                    step.Outs_Venture = xml.GetBool("outs_venture");
                    step.Outs_StartMAES = xml.GetBool("outs_start_maes");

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
        /// Throws for numbers that are not AbsorptionUserRegime values, so a file with an unknown
        /// regime does not load.
        /// </summary>
        private static AbsorptionStep.AbsorptionUserRegime ConvertIntToUserRegime(int int_regime)
        {
            if (!Enum.IsDefined(typeof(AbsorptionStep.AbsorptionUserRegime), int_regime))
            {
                throw new Exception("Uknown User Regime " + int_regime);
            }

            return (AbsorptionStep.AbsorptionUserRegime)int_regime;
        }



        #endregion

        /// <summary>
        /// Chooses and sends the program for the coming exposition. After the calibration button it
        /// is a WithoutTemperature calibration program; for a YellowStart sampler exposition it is
        /// a calibration program in the sampler's mode; otherwise it is the edited program.
        /// CorrectProgram runs first on the edited program, from which the calibration programs are
        /// cloned. Any failure, such as a calibration request without an Atomization step,
        /// propagates.
        /// </summary>
        protected void PrepareAndSendProgram()
        {
            try
            {
                CorrectProgram();

                if (this.oneTimeCalibrationMeasurement)
                {
                    // Special case: onetime yellow arrow calibration measurement
                    AbsorptionProgram yellow_program = CreateYellowCalibrationProgram(global::AutoSampler.CalibrationMeasurementMode.WithoutTemperature);
                    if (yellow_program == null)
                    {
                        throw new System.ApplicationException("Не удалось создать калибровочную программу (для жёлтой стрелки)");
                    }

                    this.CurrentExpositionAbsorptionProgram = yellow_program;
                }
                else
                {
                    AutoSampler.MeasurementType exposition_type = GetExpositionType();
                    if (exposition_type == AutoSampler.MeasurementType.YellowStart)
                    {
                        // Another special case: onetime yellow arrow calibration measurement launched via AutoSampler
                        global::AutoSampler.CalibrationMeasurementMode calibration_mode = GetCalibrationMeasurementMode();
                        AbsorptionProgram yellow_program = CreateYellowCalibrationProgram(calibration_mode);
                        if (yellow_program == null)
                        {
                            throw new System.ApplicationException("Не удалось создать калибровочную программу (для жёлтой стрелки)");
                        }

                        this.CurrentExpositionAbsorptionProgram = yellow_program;
                    }
                    else
                    {
                        // Any other measurement type uses user programmed temperature program
                        this.CurrentExpositionAbsorptionProgram = absorptionProgram;
                    }
                }

                // The selection is stored before sending, so the delayed start, step highlight and
                // spectrum plot use the same program.
                this.absorptionDevice.SendProgram(this.CurrentExpositionAbsorptionProgram);
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected AutoSampler.MeasurementType GetExpositionType()
        {
            // Without a sampler form, the exposition type is None.
            if (this.autoSamplerForm == null)
                return AutoSampler.MeasurementType.None;
            return this.autoSamplerForm.GetExpositionType();
        }

        protected global::AutoSampler.CalibrationMeasurementMode GetCalibrationMeasurementMode()
        {
            if (this.autoSamplerForm == null)
                return global::AutoSampler.CalibrationMeasurementMode.None;
            return this.autoSamplerForm.GetCalibrationMeasurementMode();
        }

        /// <summary>
        /// Recomputes the step values the user does not set directly. PWM_Limit is 0 for Cooling
        /// and for a temperature of 0. Below PWM_TemperatureSwitch it comes from the temperature
        /// polynomial, otherwise from the speed polynomial, and it is then clamped to the regime's
        /// PWM bounds. Example: with a switch of 300, a temperature of 250 uses the temperature
        /// formula and 1200 uses the speed formula.
        /// </summary>
        protected void CorrectProgram()
        {
            // Correct the whole program:
            // set the mandatory valve actions and clamp the rest of values into their valid range
            foreach (AbsorptionStep step in absorptionProgram.Steps)
            {
                step.Outs_ExternalGas = true; // Forcibly set
                step.Outs_StartMAES = false;
                step.Outs_LampShutter = step.Outs_ExternalGas;
                // config.MaxIntegral is converted to ushort and then clamped to
                // Step_MaxIntegral_Min..Step_MaxIntegral_Max.
                step.MaxIntegral = Math.Max(Step_MaxIntegral_Min, Math.Min(Step_MaxIntegral_Max, (ushort)config.MaxIntegral));

                // Only Atomization steps raise the MAES start output.
                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization)
                {
                    step.Outs_StartMAES = true;
                }
                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Cooling)
                {
                    step.Temperature = 0; // Remind the device that it does not care about the temperature
                    step.PWM_Limit = 0;
                }
                else
                {
                    if (step.Temperature == 0)
                    {
                        step.PWM_Limit = 0;
                    }
                    else if (step.Temperature < config.PWM_TemperatureSwitch)
                    {
                        step.PWM_Limit = CalculatePWMLimitForLowTemperature(step.Temperature);
                    }
                    else
                    {
                        step.PWM_Limit = ConvertSpeedToPWMLimit(step.Speed);
                    }
                }

                // The final clamp uses the regime's PWM bounds from AbsorptionStepsConsts,
                // whatever formula produced the value.
                ushort new_pwm_limit_min = (ushort)Stuff.AbsorptionStepsConsts.GetMin(step.Regime, Stuff.AbsorptionStepsConsts.Parameter.PWMLimit);
                ushort new_pwm_limit_max = (ushort)Stuff.AbsorptionStepsConsts.GetMax(step.Regime, Stuff.AbsorptionStepsConsts.Parameter.PWMLimit);
                step.PWM_Limit = Math.Max(new_pwm_limit_min, Math.Min(new_pwm_limit_max, step.PWM_Limit));
            }
        }

        /// <summary>
        /// Builds a calibration program from the edited one. None returns a full clone.
        /// WithoutTemperature and WithTemperature keep only the first Atomization step and the step
        /// before it, the earlier one capped at Calibration_PreStep_Max_Time ms. Example: drying 20
        /// s, pyrolysis 10 s, atomization 3 s and cleaning give pyrolysis cut to 5 s plus
        /// atomization. Without an Atomization step, or for another mode, the result is null.
        /// </summary>
        protected AbsorptionProgram CreateYellowCalibrationProgram(global::AutoSampler.CalibrationMeasurementMode calibration_mode)
        {
            if (calibration_mode == global::AutoSampler.CalibrationMeasurementMode.None)
            {
                return this.absorptionProgram.Clone();
            }

            if (calibration_mode == global::AutoSampler.CalibrationMeasurementMode.WithoutTemperature || calibration_mode == global::AutoSampler.CalibrationMeasurementMode.WithTemperature)
            {
                for (int i = 0; i < this.absorptionProgram.Steps.Count; ++i)
                {
                    AbsorptionStep atomization_step_original = this.absorptionProgram.Steps[i];

                    // <Modification for yellow arrow calibration>
                    if (atomization_step_original.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization)
                    {
                        AbsorptionProgram yellow_program = new AbsorptionProgram();

                        // When Atomization is the first step, no preliminary step is added.
                        if (i > 0)
                        {
                            AbsorptionStep preliminary_step = this.absorptionProgram.Steps[i - 1].Clone();
                            if (calibration_mode == global::AutoSampler.CalibrationMeasurementMode.WithoutTemperature)
                            {
                                preliminary_step.Temperature = 0;
                                preliminary_step.Speed = 0;
                                preliminary_step.PWM_Limit = 0;
                                preliminary_step.MaxIntegral = 0;
                            }

                            if (preliminary_step.Time > Calibration_PreStep_Max_Time)
                                preliminary_step.Time = Calibration_PreStep_Max_Time;

                            yellow_program.Steps.Add(preliminary_step);
                        }

                        AbsorptionStep clone = atomization_step_original.Clone();
                        // These zeros reach the device unchanged, because CorrectProgram only
                        // processes the edited program.
                        if (calibration_mode == global::AutoSampler.CalibrationMeasurementMode.WithoutTemperature)
                        {
                            clone.Temperature = 0;
                            clone.Speed = 0;
                            clone.PWM_Limit = 0;
                            clone.MaxIntegral = 0;
                        }

                        yellow_program.Steps.Add(clone);

                        return yellow_program;
                    }
                    // </Modification for yellow arrow calibration>
                }
            }

            return null;
        }

        /// <summary>
        /// True as soon as one step is Atomization; an empty program gives false.
        /// </summary>
        protected static bool DoesProgramHaveAtomization(AbsorptionProgram program)
        {
            // Проверить на наличие этапа Атомизации
            bool success = false;
            foreach (AbsorptionStep step in program.Steps)
            {
                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization)
                {
                    success = true;
                    break;
                }
            }

            if (!success)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Evaluates c3·T³ + c2·T² + c1·T + c0 with the config coefficients and T the target
        /// temperature, rounds half away from zero and clamps the result to 0..6250. Example: with
        /// only c1 = 10 and T = 100 the result is 1000; with c1 = 100 it is 10000, clamped to 6250.
        /// </summary>
        protected ushort CalculatePWMLimitForLowTemperature(ushort temperature)
        {
            decimal coeff3 = config.PWM_Coeff_T3;
            decimal coeff2 = config.PWM_Coeff_T2;
            decimal coeff1 = config.PWM_Coeff_T1;
            decimal coeff0 = config.PWM_Coeff_T0;
            decimal x = (decimal)temperature;

            decimal result = (decimal)Math.Round(
                coeff3 * x * x * x +
                coeff2 * x * x +
                coeff1 * x +
                coeff0, MidpointRounding.AwayFromZero);
            if (result > (decimal)6250)
                return 6250;
            if (result < 0)
                return 0;
            ushort pwm_limit = (ushort)result;
            if (pwm_limit > 6250)
                return 6250;

            if (pwm_limit < 0)
                return 0;

            return pwm_limit;
        }

        /// <summary>
        /// Uses the same cubic, rounding and 0..6250 clamp as the low-temperature case, with the
        /// step speed as x and the SpeedToPWM coefficients. Example: with only S1 = 50 and a speed
        /// of 12.5 the result is 625.
        /// </summary>
        private ushort ConvertSpeedToPWMLimit(decimal speed)
        {
            decimal coeff3 = config.SpeedToPWM_Coeff_S3;
            decimal coeff2 = config.SpeedToPWM_Coeff_S2;
            decimal coeff1 = config.SpeedToPWM_Coeff_S1;
            decimal coeff0 = config.SpeedToPWM_Coeff_S0;
            decimal x = speed;

            decimal result = (decimal)Math.Round(
                coeff3 * x * x * x +
                coeff2 * x * x +
                coeff1 * x +
                coeff0, MidpointRounding.AwayFromZero);
            if (result > (decimal)6250)
                return 6250;
            if (result < 0)
                return 0;
            ushort pwm_limit = (ushort)result;
            if (pwm_limit > 6250)
                return 6250;

            if (pwm_limit < 0)
                return 0;

            return pwm_limit;
        }

        /// <summary>
        /// Shows the first grid data error and then ignores all later ones, since nothing here
        /// clears the flag again.
        /// </summary>
        private void gridSteps_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (this.IgnoreDataErrors)
                return;

            MessageBox.Show("Произошла критическая ошибка работы с таблицей\n" +
                            "необходимо сохранить данные, закрыть Атом и сообщить подробности разработчику.\n\n" +
                            "Техническое описание ошибки:\n" + e.Exception.Message, "Критическая ошибка работы с таблицей", MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.IgnoreDataErrors = true;
        }
        #endregion




        #region "Debug - buttons"
        //&&  Debug buttons  &&//

        #region "debug - buttons - connection to arduino driver"
        private void buttonTestReadStatus_Click(object sender, EventArgs e)
        {
            // Debug read: shows the raw status bytes, then reads OUTs and runs the normal status
            // handling, so the GUI and the program transitions update as if the status had been
            // polled.
            if (this.absorptionDevice == null)
                return;

            try
            {
                AbsorptionDeviceStatus status = null;
                byte outs = 0x00;

                status = this.absorptionDevice.GetStatus();
                string status_as_string = GetStatusRawDataAsString(status != null ? status.RawData : null);
                MessageBox.Show("Raw status data: \n" + status_as_string);
                outs = this.absorptionDevice.GetOuts();
                this.OnStatusRead(status, outs);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        /// <summary>
        /// Debug send: uses the same program choice as a real exposition, followed by the PWM
        /// temperature switch.
        /// </summary>
        private void buttonTestSendProgram_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
                return;

            try
            {
                PrepareAndSendProgram();
                this.absorptionDevice.TemperatureSwitch((ushort)config.PWM_TemperatureSwitch);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
                return;

            try
            {
                this.absorptionDevice.TestLED(this.turnOnLED);
                // The LED state flips only after the device call succeeds.
                this.turnOnLED = !this.turnOnLED;
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void buttonTestStart_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
                return;

            try
            {
                this.absorptionDevice.Start();
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void buttonTestStop_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
                return;

            try
            {
                this.absorptionDevice.Stop();
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        /// <summary>
        /// Used by the pre-start checks. Any failure, including a missing device, yields false
        /// without a message, and the caller asks the user instead.
        /// </summary>
        private bool SendProgramAndTemperatureSwitchToDevice()
        {
            if (this.absorptionDevice == null)
                return false;

            try
            {
                this.PrepareAndSendProgram();
                this.absorptionDevice.TemperatureSwitch((ushort)config.PWM_TemperatureSwitch);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the delay that CalculateDelayedStart gives for the program last chosen by
        /// PrepareAndSendProgram. Failures are reported and yield false.
        /// </summary>
        private bool SetDelayedStart()
        {
            if (this.absorptionDevice == null)
                return false;

            try
            {
                int total_seconds = CalculateDelayedStart(this.CurrentExpositionAbsorptionProgram);
                this.absorptionDevice.SetDelayedStart(total_seconds);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds up the RealTimeLength of the steps before the first Atomization and rounds up to
        /// whole seconds: 1500 ms + 2200 ms = 3700 ms gives 4. Without Atomization all steps count,
        /// and an empty program gives 0.
        /// </summary>
        private static int CalculateDelayedStart(AbsorptionProgram program)
        {
            int total_step_time_in_ms = 0;
            foreach (AbsorptionStep step in program.Steps)
            {
                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization)
                    break;

                total_step_time_in_ms += step.RealTimeLength;
            }

            return (int)Math.Ceiling((double)total_step_time_in_ms / 1000.0);
        }

        /// <summary>
        /// Read-modify-write of the OUTs byte, so the other bits keep their state. Setting bit 6 on
        /// 0x10 writes 0x50; clearing bit 4 of 0x50 uses the mask 0xFF ^ 0x10 = 0xEF and writes
        /// 0x40. Device errors propagate to the caller.
        /// </summary>
        private void SetOutBit(byte bit_index, bool on)
        {
            // Read current OUTs settings
            if (on)
            {
                var _val = this.absorptionDevice.GetOuts();
                _val |= (byte)(1 << bit_index); // Set one bit, keep the others intact
                this.absorptionDevice.SetOuts(_val);
            }
            else
            {
                // Read current OUTs settings
                var _val = this.absorptionDevice.GetOuts();
                _val = (byte)(_val & (0xFF ^ (byte)(1 << bit_index))); // Reset one bit, keep the others intact
                this.absorptionDevice.SetOuts(_val);
            }
        }

        #endregion











        /// <summary>
        /// Toggles the cuvette holder bit based on the last polled OUTs and refuses when the device
        /// or status is unknown. The button text changes on the next poll, not here.
        /// </summary>
        private void buttonCuvetteHolderHold_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null || this.deviceCurrentStatus == null)
            {
                MessageBox.Show("Текущее состояние прибора неизвестно.\nНет возможности определить необходимое действие с кюветой", "Состояние прибора неизвестно", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            bool cuvette_hold = (this.deviceCurrentOuts & 0x40) != 0; // Bit #6

            try
            {
                SetOutBit(BIT_CUVETTE_HOLDER, !cuvette_hold);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void MessageBox_CommandToDeviceFailed(Exception ex)
        {
            MessageBox.Show("Не удалось выполнить команду обращения к устройству.\n\nОшибка:\n" + ex.Message, "Команда для устройства не выполнена", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // "Lamp shutter"
        private void buttonLampOpen_Click(object sender, EventArgs e)
        {
            // Toggles the lamp shutter bit the same way, from the last polled OUTs.
            if (this.absorptionDevice == null || this.deviceCurrentStatus == null)
            {
                MessageBox.Show("Текущее состояние прибора неизвестно.\nНет возможности определить необходимое действие с затвором лампы", "Состояние прибора неизвестно", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            bool lamp_open = (this.deviceCurrentOuts & 0x10) != 0; // Bit #4

            try
            {
                SetOutBit(BIT_LAMP_SHUTTER, !lamp_open);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void buttonDebug_Click(object sender, EventArgs e)
        {
            this.tableDebugButtons.Visible = !this.tableDebugButtons.Visible;
        }

        /// <summary>
        /// Debug: sends the program and temperature switch, then starts the device program
        /// directly.
        /// </summary>
        private void buttonTestApplyAndStart_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
                return;

            try
            {
                PrepareAndSendProgram();
                this.absorptionDevice.TemperatureSwitch((ushort)config.PWM_TemperatureSwitch);
                this.absorptionDevice.Start();
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        /// <summary>
        /// Debug: sets the delay for the current exposition program and shows the seconds.
        /// </summary>
        private void buttonTestSetTimeout_Click(object sender, EventArgs e)
        {
            try
            {
                int total_seconds = CalculateDelayedStart(this.CurrentExpositionAbsorptionProgram);
                this.absorptionDevice.SetDelayedStart(total_seconds);

                MessageBox.Show(string.Format("Set delayed start timeout to {0} seconds.", total_seconds));
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        /// <summary>
        /// On the first press with no mode chosen, the sampler status is read to tell the chooser
        /// whether hardware is present, and a cancelled chooser leaves the mode None. The form is
        /// created once, with its three callbacks, and shown owned by the host window. After that,
        /// presses toggle its visibility and resend the template list when showing it.
        /// </summary>
        private void buttonAutoSampler_Click(object sender, EventArgs e)
        {
            try
            {
                // Automatic mode selection
                if (this.autoWorkingMode == AutoWorkingMode.None)
                {
                    bool found_hardware = false;
                    if (this.absorptionDevice != null)
                    {
                        if (global::AutoSampler.AutoSamplerStatusRequester.GetStatus(this.absorptionDevice) != null)
                        {
                            found_hardware = true;
                        }
                    }

                    FormAutoModeChooser chooser = new FormAutoModeChooser(found_hardware);
                    chooser.ShowDialog();
                    if (!chooser.Apply)
                    {
                        return;
                    }

                    this.autoWorkingMode = chooser.Mode;
                    this.autoSamplerEmulation = chooser.Emulation;
                }

                bool want_autosampler_mode = this.autoWorkingMode == AutoWorkingMode.AutoSampler;
                bool want_emulation = this.autoSamplerEmulation;
                if (want_autosampler_mode)
                {
                    // In sampler mode, emulation is set on the device on every press, before the
                    // form is created or toggled.
                    this.absorptionDevice.SetAutosamplerEmulation(want_emulation);
                }

                if (this.autoSamplerForm == null)
                {
                    if (want_autosampler_mode && global::AutoSampler.AutoSamplerStatusRequester.GetStatus(this.absorptionDevice) == null)
                    {
                        MessageBox.Show("Не удалось прочитать статус Автодозатора.\n\nУбедитесь, что устройство автодозатора корректно подключено и попробуйте снова.\n", "Запуск Автодозатора", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // In other modes the form gets no device.
                    this.autoSamplerForm = new AutoSampler(this.middleMan, want_autosampler_mode ? this.absorptionDevice : null);

                    this.autoSamplerForm.setAbsorptionProgramDelegate = this.SetAbsorptionProgram;
                    this.autoSamplerForm.getCurrentAbsorptionProgram = this.GetCurrentAbsorptionProgram;
                    this.autoSamplerForm.askIfStartPossibleDelegate = this.AskIfStartPossible;

                    SendAbsorptionProgramsToAutoSampler();

                    // Hide instead of destroy (when getting handle to parent)
                    this.autoSamplerForm.FormClosing += new FormClosingEventHandler(this.AutoSampler_FormClosing);

                    // The previous NativeWindow releases its handle before a new wrapper takes the
                    // host handle.
                    this.autoSamplerFormParentWindow?.ReleaseHandle();
                    var parent_window = new NativeWindow();
                    this.autoSamplerFormParentWindow = parent_window;
                    parent_window.AssignHandle(this.atomWindowWrapper.GetHandler());
                    IWin32Window window_handle = parent_window;
                    this.autoSamplerForm.Show(window_handle);
                    this.autoSamplerFormOpened = true;
                }
                else
                {
                    if (this.autoSamplerForm.Visible)
                    {
                        this.autoSamplerForm.Visible = false;
                    }
                    else
                    {
                        SendAbsorptionProgramsToAutoSampler();
                        this.autoSamplerForm.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closing is always cancelled. During a host measurement nothing else happens. When the
        /// owner closes, the form is closed and dropped, so a later press builds a new one; when
        /// the user closes it, it is only hidden and keeps its state.
        /// </summary>
        private void AutoSampler_FormClosing(object sender, FormClosingEventArgs e)
        {
            var is_measurement_mode = this.middleMan.APPLICATION_IsMeasurementMode();
            if (is_measurement_mode.HasValue && is_measurement_mode.Value)
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = true;

            if (this.autoSamplerForm != null)
            {
                if (e.CloseReason == CloseReason.FormOwnerClosing)
                {
                    this.autoSamplerForm.Close();
                    this.autoSamplerForm = null;
                }

                if (e.CloseReason == CloseReason.UserClosing)
                {
                    this.autoSamplerForm.Hide();
                }
            }

            this.autoSamplerFormOpened = false;
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
                return;

            try
            {
                this.absorptionDevice.Stop();
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        /// <summary>
        /// Callback for the sampler before an automatic run. With cycle monitoring on, it adds the
        /// parallels of all probes to the used count and asks the user when the total would exceed
        /// the lifetime. Example: 480 used, a lifetime of 500 and 25 parallels give 505, so only
        /// Yes continues. A null probe list refuses only when monitoring is on.
        /// </summary>
        public bool AskIfStartPossible(global::AutoSampler.AutoSamplerProbeList probeList)
        {
            if (this.config.CuvetteCyclesMonitoring)
            {
                if (probeList == null)
                    return false;

                int parallels_count = 0;
                foreach (global::AutoSampler.AutoSamplerProbe probe in probeList)
                {
                    parallels_count += probe.ParallelsCount;
                }

                if (this.config.CuvetteCyclesUsed + parallels_count > this.config.CuvetteCyclesLifetime)
                {
                    DialogResult userCancelWarning = MessageBox.Show(String.Format("В ходе автоматических измерений количество циклов нагрева превысит {0}.\n", this.config.CuvetteCyclesLifetime) +
                        "Рекомендуется заменить кювету до запуска последовательности.\n\n" +
                        "Вы действительно хотите начать измерения без замены кюветы?",
                        "Рекомендуется заменить кювету",
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2);

                    if (userCancelWarning != DialogResult.Yes)
                    {
                        return false;
                    }
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Sampler callback: stores a clone of the given program as the edited program and redraws.
        /// CorrectProgram runs at the next send, inside PrepareAndSendProgram.
        /// </summary>
        public bool SetAbsorptionProgram(AbsorptionProgram program)
        {
            if (program == null)
                return false;

            this.absorptionProgram = program.Clone();
            this.GUI_UpdateProgram();

            return true;
        }

        /// <summary>
        /// Returns the live edited program, not a copy, so the caller sees later edits.
        /// </summary>
        public AbsorptionProgram GetCurrentAbsorptionProgram()
        {
            return this.absorptionProgram;
        }

        /// <summary>
        /// Marks the next measurement as a one-off calibration before asking the host to start it.
        /// The flag is cleared when that exposition finishes or is cancelled before start.
        /// </summary>
        private void buttonCalibrationMeasurement_Click(object sender, EventArgs e)
        {
            oneTimeCalibrationMeasurement = true;
            middleMan.MAIN_StartMeasurement(AtomNET.MeasurementStartType.Calibration);
        }

        private void buttonStartMeasurement_Click(object sender, EventArgs e)
        {
            middleMan.MAIN_StartMeasurement(AtomNET.MeasurementStartType.Normal);
        }

        #endregion

        #region Windows.Forms stuff
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Builds the layout and connects events to the handlers above. Handlers find columns
        /// through their Index, not their position. The gas columns carry their own bold font and
        /// are read-only. The grid enters edit on cell entry and selects full rows, and the remove
        /// and move buttons work on those row selections.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbsorptionSpectrometerGUI_2020.MainUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gas4cs = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gas2cs = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gas1cs = new System.Windows.Forms.DataGridViewCellStyle();
            this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableTopButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCuvetteHolderHold = new System.Windows.Forms.Button();
            this.buttonDebug = new System.Windows.Forms.Button();
            this.buttonLampOpen = new System.Windows.Forms.Button();
            this.buttonAutoSampler = new System.Windows.Forms.Button();
            this.buttonCalibrationMeasurement = new System.Windows.Forms.Button();
            this.buttonStartMeasurement = new System.Windows.Forms.Button();
            this.tableBottom = new System.Windows.Forms.TableLayoutPanel();
            this.graphTemperature = new ZedGraph.ZedGraphControl();
            this.tableOuts = new System.Windows.Forms.TableLayoutPanel();
            this.labelOut6 = new System.Windows.Forms.Label();
            this.labelOut5 = new System.Windows.Forms.Label();
            this.labelOut4 = new System.Windows.Forms.Label();
            this.labelOut3 = new System.Windows.Forms.Label();
            this.labelOut2 = new System.Windows.Forms.Label();
            this.labelOut1 = new System.Windows.Forms.Label();
            this.labelOut0 = new System.Windows.Forms.Label();
            this.labelOutTitle = new System.Windows.Forms.Label();
            this.labelOut7 = new System.Windows.Forms.Label();
            this.panelTemperature = new System.Windows.Forms.Panel();
            this.tableTemperature = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.labelTemperature = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tableBlocks = new System.Windows.Forms.TableLayoutPanel();
            this.panelWater = new System.Windows.Forms.Panel();
            this.labelWater = new System.Windows.Forms.Label();
            this.panelPressureAR = new System.Windows.Forms.Panel();
            this.labelPressureAR = new System.Windows.Forms.Label();
            this.panelCuvette = new System.Windows.Forms.Panel();
            this.labelCuvette = new System.Windows.Forms.Label();
            this.tableBottomRightButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.tableDebugButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTestSendProgram = new System.Windows.Forms.Button();
            this.buttonTestReadStatus = new System.Windows.Forms.Button();
            this.buttonTest = new System.Windows.Forms.Button();
            this.buttonTestStart = new System.Windows.Forms.Button();
            this.buttonTestStop = new System.Windows.Forms.Button();
            this.buttonTestSetTimeout = new System.Windows.Forms.Button();
            this.buttonTestApplyAndStart = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.tableProgram = new System.Windows.Forms.TableLayoutPanel();
            this.tableStepsEdit = new System.Windows.Forms.TableLayoutPanel();
            this.buttonStepsRemove = new System.Windows.Forms.Button();
            this.buttonStepsAdd = new System.Windows.Forms.Button();
            this.buttonStepsLoadFromFile = new System.Windows.Forms.Button();
            this.buttonStepsSaveToFile = new System.Windows.Forms.Button();
            this.buttonStepsMoveUp = new System.Windows.Forms.Button();
            this.buttonStepsMoveDown = new System.Windows.Forms.Button();
            this.tableStepsHeader = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxEditSteps = new System.Windows.Forms.CheckBox();
            this.textBoxProgramTitle = new System.Windows.Forms.TextBox();
            this.gridSteps = new System.Windows.Forms.DataGridView();
            this.ColumnRegimeShow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRegime = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnTemperature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPWMLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFreqDivShow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFreqDiv = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnCheckGasInternal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCheckGasAdditional = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCheckGas2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveFileDialogProgram = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogProgram = new System.Windows.Forms.OpenFileDialog();
            this.toolTipButtons = new System.Windows.Forms.ToolTip(this.components);
            this.tableMain.SuspendLayout();
            this.tableTopButtons.SuspendLayout();
            this.tableBottom.SuspendLayout();
            this.tableOuts.SuspendLayout();
            this.panelTemperature.SuspendLayout();
            this.tableTemperature.SuspendLayout();
            this.tableBlocks.SuspendLayout();
            this.panelWater.SuspendLayout();
            this.panelPressureAR.SuspendLayout();
            this.panelCuvette.SuspendLayout();
            this.tableBottomRightButtons.SuspendLayout();
            this.tableDebugButtons.SuspendLayout();
            this.tableProgram.SuspendLayout();
            this.tableStepsEdit.SuspendLayout();
            this.tableStepsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSteps)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelImageList
            // 
            this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
            this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PanelImageList.Images.SetKeyName(0, "configure");
            this.PanelImageList.Images.SetKeyName(1, "edit");
            this.PanelImageList.Images.SetKeyName(2, "edit_add");
            this.PanelImageList.Images.SetKeyName(3, "edit_remove");
            this.PanelImageList.Images.SetKeyName(4, "exit");
            this.PanelImageList.Images.SetKeyName(5, "fileopen");
            this.PanelImageList.Images.SetKeyName(6, "filesave");
            this.PanelImageList.Images.SetKeyName(7, "cancel");
            this.PanelImageList.Images.SetKeyName(8, "stop");
            this.PanelImageList.Images.SetKeyName(9, "up");
            this.PanelImageList.Images.SetKeyName(10, "down");
            this.PanelImageList.Images.SetKeyName(11, "lamp_off");
            this.PanelImageList.Images.SetKeyName(12, "lamp_on");
            this.PanelImageList.Images.SetKeyName(13, "toggle_debug");
            this.PanelImageList.Images.SetKeyName(14, "carousel");
            this.PanelImageList.Images.SetKeyName(15, "cuvette_hold");
            this.PanelImageList.Images.SetKeyName(16, "cuvette_release");
            this.PanelImageList.Images.SetKeyName(17, "lamp_calibration");
            this.PanelImageList.Images.SetKeyName(18, "start_measurement");
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.tableTopButtons, 0, 1);
            this.tableMain.Controls.Add(this.tableBottom, 0, 3);
            this.tableMain.Controls.Add(this.tableDebugButtons, 0, 0);
            this.tableMain.Controls.Add(this.label13, 0, 4);
            this.tableMain.Controls.Add(this.labelStatus, 0, 5);
            this.tableMain.Controls.Add(this.tableProgram, 0, 2);
            this.tableMain.Name = "tableMain";
            // 
            // tableTopButtons
            // 
            resources.ApplyResources(this.tableTopButtons, "tableTopButtons");
            this.tableTopButtons.Controls.Add(this.buttonCuvetteHolderHold, 0, 0);
            this.tableTopButtons.Controls.Add(this.buttonDebug, 3, 0);
            this.tableTopButtons.Controls.Add(this.buttonLampOpen, 1, 0);
            this.tableTopButtons.Controls.Add(this.buttonAutoSampler, 6, 0);
            this.tableTopButtons.Controls.Add(this.buttonCalibrationMeasurement, 4, 0);
            this.tableTopButtons.Controls.Add(this.buttonStartMeasurement, 5, 0);
            this.tableTopButtons.Name = "tableTopButtons";
            // 
            // buttonCuvetteHolderHold
            // 
            resources.ApplyResources(this.buttonCuvetteHolderHold, "buttonCuvetteHolderHold");
            this.buttonCuvetteHolderHold.ImageList = this.PanelImageList;
            this.buttonCuvetteHolderHold.Name = "buttonCuvetteHolderHold";
            this.toolTipButtons.SetToolTip(this.buttonCuvetteHolderHold, resources.GetString("buttonCuvetteHolderHold.ToolTip"));
            this.buttonCuvetteHolderHold.UseVisualStyleBackColor = true;
            this.buttonCuvetteHolderHold.Click += new System.EventHandler(this.buttonCuvetteHolderHold_Click);
            // 
            // buttonDebug
            // 
            resources.ApplyResources(this.buttonDebug, "buttonDebug");
            this.buttonDebug.ImageList = this.PanelImageList;
            this.buttonDebug.Name = "buttonDebug";
            this.toolTipButtons.SetToolTip(this.buttonDebug, resources.GetString("buttonDebug.ToolTip"));
            this.buttonDebug.UseVisualStyleBackColor = true;
            this.buttonDebug.Click += new System.EventHandler(this.buttonDebug_Click);
            // 
            // buttonLampOpen
            // 
            resources.ApplyResources(this.buttonLampOpen, "buttonLampOpen");
            this.buttonLampOpen.ImageList = this.PanelImageList;
            this.buttonLampOpen.Name = "buttonLampOpen";
            this.toolTipButtons.SetToolTip(this.buttonLampOpen, resources.GetString("buttonLampOpen.ToolTip"));
            this.buttonLampOpen.UseVisualStyleBackColor = true;
            this.buttonLampOpen.Click += new System.EventHandler(this.buttonLampOpen_Click);
            // 
            // buttonAutoSampler
            // 
            resources.ApplyResources(this.buttonAutoSampler, "buttonAutoSampler");
            this.buttonAutoSampler.ImageList = this.PanelImageList;
            this.buttonAutoSampler.Name = "buttonAutoSampler";
            this.toolTipButtons.SetToolTip(this.buttonAutoSampler, resources.GetString("buttonAutoSampler.ToolTip"));
            this.buttonAutoSampler.UseVisualStyleBackColor = true;
            this.buttonAutoSampler.Click += new System.EventHandler(this.buttonAutoSampler_Click);
            // 
            // buttonCalibrationMeasurement
            // 
            resources.ApplyResources(this.buttonCalibrationMeasurement, "buttonCalibrationMeasurement");
            this.buttonCalibrationMeasurement.ImageList = this.PanelImageList;
            this.buttonCalibrationMeasurement.Name = "buttonCalibrationMeasurement";
            this.toolTipButtons.SetToolTip(this.buttonCalibrationMeasurement, resources.GetString("buttonCalibrationMeasurement.ToolTip"));
            this.buttonCalibrationMeasurement.UseVisualStyleBackColor = true;
            this.buttonCalibrationMeasurement.Click += new System.EventHandler(this.buttonCalibrationMeasurement_Click);
            // 
            // buttonStartMeasurement
            // 
            resources.ApplyResources(this.buttonStartMeasurement, "buttonStartMeasurement");
            this.buttonStartMeasurement.ImageList = this.PanelImageList;
            this.buttonStartMeasurement.Name = "buttonStartMeasurement";
            this.toolTipButtons.SetToolTip(this.buttonStartMeasurement, resources.GetString("buttonStartMeasurement.ToolTip"));
            this.buttonStartMeasurement.UseVisualStyleBackColor = true;
            this.buttonStartMeasurement.Click += new System.EventHandler(this.buttonStartMeasurement_Click);
            // 
            // tableBottom
            // 
            resources.ApplyResources(this.tableBottom, "tableBottom");
            this.tableBottom.Controls.Add(this.graphTemperature, 5, 0);
            this.tableBottom.Controls.Add(this.tableOuts, 2, 0);
            this.tableBottom.Controls.Add(this.panelTemperature, 4, 0);
            this.tableBottom.Controls.Add(this.tableBlocks, 0, 0);
            this.tableBottom.Controls.Add(this.tableBottomRightButtons, 6, 0);
            this.tableBottom.Name = "tableBottom";
            // 
            // graphTemperature
            // 
            resources.ApplyResources(this.graphTemperature, "graphTemperature");
            this.graphTemperature.BackColor = System.Drawing.SystemColors.Control;
            this.graphTemperature.IsEnableVPan = false;
            this.graphTemperature.IsEnableVZoom = false;
            this.graphTemperature.IsEnableWheelZoom = false;
            this.graphTemperature.IsShowContextMenu = false;
            this.graphTemperature.IsShowPointValues = true;
            this.graphTemperature.Name = "graphTemperature";
            this.graphTemperature.ScrollGrace = 0D;
            this.graphTemperature.ScrollMaxX = 0D;
            this.graphTemperature.ScrollMaxY = 0D;
            this.graphTemperature.ScrollMaxY2 = 0D;
            this.graphTemperature.ScrollMinX = 0D;
            this.graphTemperature.ScrollMinY = 0D;
            this.graphTemperature.ScrollMinY2 = 0D;
            this.toolTipButtons.SetToolTip(this.graphTemperature, resources.GetString("graphTemperature.ToolTip"));
            this.graphTemperature.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.graph_ZoomEvent);
            this.graphTemperature.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.graphTemperature_PointValueEvent);
            this.graphTemperature.DoubleClickEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.graph_DoubleClickEvent);
            this.graphTemperature.SizeChanged += new System.EventHandler(this.graph_SizeChanged);
            // 
            // tableOuts
            // 
            resources.ApplyResources(this.tableOuts, "tableOuts");
            this.tableOuts.Controls.Add(this.labelOut6, 1, 3);
            this.tableOuts.Controls.Add(this.labelOut5, 1, 2);
            this.tableOuts.Controls.Add(this.labelOut4, 1, 1);
            this.tableOuts.Controls.Add(this.labelOut3, 0, 4);
            this.tableOuts.Controls.Add(this.labelOut2, 0, 3);
            this.tableOuts.Controls.Add(this.labelOut1, 0, 2);
            this.tableOuts.Controls.Add(this.labelOut0, 0, 1);
            this.tableOuts.Controls.Add(this.labelOutTitle, 0, 0);
            this.tableOuts.Controls.Add(this.labelOut7, 1, 4);
            this.tableOuts.Name = "tableOuts";
            this.toolTipButtons.SetToolTip(this.tableOuts, resources.GetString("tableOuts.ToolTip"));
            // 
            // labelOut6
            // 
            resources.ApplyResources(this.labelOut6, "labelOut6");
            this.labelOut6.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut6.Name = "labelOut6";
            this.toolTipButtons.SetToolTip(this.labelOut6, resources.GetString("labelOut6.ToolTip"));
            // 
            // labelOut5
            // 
            resources.ApplyResources(this.labelOut5, "labelOut5");
            this.labelOut5.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut5.Name = "labelOut5";
            this.toolTipButtons.SetToolTip(this.labelOut5, resources.GetString("labelOut5.ToolTip"));
            // 
            // labelOut4
            // 
            resources.ApplyResources(this.labelOut4, "labelOut4");
            this.labelOut4.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut4.Name = "labelOut4";
            this.toolTipButtons.SetToolTip(this.labelOut4, resources.GetString("labelOut4.ToolTip"));
            // 
            // labelOut3
            // 
            resources.ApplyResources(this.labelOut3, "labelOut3");
            this.labelOut3.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut3.Name = "labelOut3";
            this.toolTipButtons.SetToolTip(this.labelOut3, resources.GetString("labelOut3.ToolTip"));
            // 
            // labelOut2
            // 
            resources.ApplyResources(this.labelOut2, "labelOut2");
            this.labelOut2.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut2.Name = "labelOut2";
            this.toolTipButtons.SetToolTip(this.labelOut2, resources.GetString("labelOut2.ToolTip"));
            // 
            // labelOut1
            // 
            resources.ApplyResources(this.labelOut1, "labelOut1");
            this.labelOut1.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut1.Name = "labelOut1";
            this.toolTipButtons.SetToolTip(this.labelOut1, resources.GetString("labelOut1.ToolTip"));
            // 
            // labelOut0
            // 
            resources.ApplyResources(this.labelOut0, "labelOut0");
            this.labelOut0.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut0.Name = "labelOut0";
            this.toolTipButtons.SetToolTip(this.labelOut0, resources.GetString("labelOut0.ToolTip"));
            // 
            // labelOutTitle
            // 
            resources.ApplyResources(this.labelOutTitle, "labelOutTitle");
            this.labelOutTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableOuts.SetColumnSpan(this.labelOutTitle, 2);
            this.labelOutTitle.Name = "labelOutTitle";
            this.toolTipButtons.SetToolTip(this.labelOutTitle, resources.GetString("labelOutTitle.ToolTip"));
            // 
            // labelOut7
            // 
            resources.ApplyResources(this.labelOut7, "labelOut7");
            this.labelOut7.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut7.Name = "labelOut7";
            this.toolTipButtons.SetToolTip(this.labelOut7, resources.GetString("labelOut7.ToolTip"));
            // 
            // panelTemperature
            // 
            resources.ApplyResources(this.panelTemperature, "panelTemperature");
            this.panelTemperature.BackColor = System.Drawing.Color.DarkGray;
            this.panelTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTemperature.Controls.Add(this.tableTemperature);
            this.panelTemperature.Name = "panelTemperature";
            // 
            // tableTemperature
            // 
            resources.ApplyResources(this.tableTemperature, "tableTemperature");
            this.tableTemperature.Controls.Add(this.label2, 0, 0);
            this.tableTemperature.Controls.Add(this.labelTemperature, 0, 1);
            this.tableTemperature.Controls.Add(this.label14, 0, 2);
            this.tableTemperature.Name = "tableTemperature";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // labelTemperature
            // 
            resources.ApplyResources(this.labelTemperature, "labelTemperature");
            this.labelTemperature.ForeColor = System.Drawing.Color.White;
            this.labelTemperature.Name = "labelTemperature";
            this.toolTipButtons.SetToolTip(this.labelTemperature, resources.GetString("labelTemperature.ToolTip"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Name = "label14";
            // 
            // tableBlocks
            // 
            resources.ApplyResources(this.tableBlocks, "tableBlocks");
            this.tableBlocks.Controls.Add(this.panelWater, 0, 0);
            this.tableBlocks.Controls.Add(this.panelPressureAR, 0, 1);
            this.tableBlocks.Controls.Add(this.panelCuvette, 0, 2);
            this.tableBlocks.Name = "tableBlocks";
            // 
            // panelWater
            // 
            resources.ApplyResources(this.panelWater, "panelWater");
            this.panelWater.BackColor = System.Drawing.Color.DarkGray;
            this.panelWater.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWater.Controls.Add(this.labelWater);
            this.panelWater.Name = "panelWater";
            // 
            // labelWater
            // 
            resources.ApplyResources(this.labelWater, "labelWater");
            this.labelWater.ForeColor = System.Drawing.Color.White;
            this.labelWater.Name = "labelWater";
            this.toolTipButtons.SetToolTip(this.labelWater, resources.GetString("labelWater.ToolTip"));
            // 
            // panelPressureAR
            // 
            resources.ApplyResources(this.panelPressureAR, "panelPressureAR");
            this.panelPressureAR.BackColor = System.Drawing.Color.DarkGray;
            this.panelPressureAR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPressureAR.Controls.Add(this.labelPressureAR);
            this.panelPressureAR.Name = "panelPressureAR";
            // 
            // labelPressureAR
            // 
            resources.ApplyResources(this.labelPressureAR, "labelPressureAR");
            this.labelPressureAR.ForeColor = System.Drawing.Color.White;
            this.labelPressureAR.Name = "labelPressureAR";
            this.toolTipButtons.SetToolTip(this.labelPressureAR, resources.GetString("labelPressureAR.ToolTip"));
            // 
            // panelCuvette
            // 
            resources.ApplyResources(this.panelCuvette, "panelCuvette");
            this.panelCuvette.BackColor = System.Drawing.Color.DarkGray;
            this.panelCuvette.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCuvette.Controls.Add(this.labelCuvette);
            this.panelCuvette.Name = "panelCuvette";
            // 
            // labelCuvette
            // 
            resources.ApplyResources(this.labelCuvette, "labelCuvette");
            this.labelCuvette.ForeColor = System.Drawing.Color.White;
            this.labelCuvette.Name = "labelCuvette";
            this.toolTipButtons.SetToolTip(this.labelCuvette, resources.GetString("labelCuvette.ToolTip"));
            // 
            // tableBottomRightButtons
            // 
            resources.ApplyResources(this.tableBottomRightButtons, "tableBottomRightButtons");
            this.tableBottomRightButtons.Controls.Add(this.buttonClose, 0, 2);
            this.tableBottomRightButtons.Controls.Add(this.buttonSettings, 0, 0);
            this.tableBottomRightButtons.Controls.Add(this.buttonStop, 0, 1);
            this.tableBottomRightButtons.Name = "tableBottomRightButtons";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.ImageList = this.PanelImageList;
            this.buttonClose.Name = "buttonClose";
            this.toolTipButtons.SetToolTip(this.buttonClose, resources.GetString("buttonClose.ToolTip"));
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSettings
            // 
            resources.ApplyResources(this.buttonSettings, "buttonSettings");
            this.buttonSettings.ImageList = this.PanelImageList;
            this.buttonSettings.Name = "buttonSettings";
            this.toolTipButtons.SetToolTip(this.buttonSettings, resources.GetString("buttonSettings.ToolTip"));
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonStop
            // 
            resources.ApplyResources(this.buttonStop, "buttonStop");
            this.buttonStop.ImageList = this.PanelImageList;
            this.buttonStop.Name = "buttonStop";
            this.toolTipButtons.SetToolTip(this.buttonStop, resources.GetString("buttonStop.ToolTip"));
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // tableDebugButtons
            // 
            resources.ApplyResources(this.tableDebugButtons, "tableDebugButtons");
            this.tableDebugButtons.Controls.Add(this.buttonTestSendProgram, 3, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTestReadStatus, 2, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTest, 6, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTestStart, 4, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTestStop, 5, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTestSetTimeout, 1, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTestApplyAndStart, 0, 0);
            this.tableDebugButtons.Name = "tableDebugButtons";
            // 
            // buttonTestSendProgram
            // 
            resources.ApplyResources(this.buttonTestSendProgram, "buttonTestSendProgram");
            this.buttonTestSendProgram.Name = "buttonTestSendProgram";
            this.buttonTestSendProgram.UseVisualStyleBackColor = true;
            this.buttonTestSendProgram.Click += new System.EventHandler(this.buttonTestSendProgram_Click);
            // 
            // buttonTestReadStatus
            // 
            resources.ApplyResources(this.buttonTestReadStatus, "buttonTestReadStatus");
            this.buttonTestReadStatus.Name = "buttonTestReadStatus";
            this.buttonTestReadStatus.UseVisualStyleBackColor = true;
            this.buttonTestReadStatus.Click += new System.EventHandler(this.buttonTestReadStatus_Click);
            // 
            // buttonTest
            // 
            resources.ApplyResources(this.buttonTest, "buttonTest");
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // buttonTestStart
            // 
            resources.ApplyResources(this.buttonTestStart, "buttonTestStart");
            this.buttonTestStart.Name = "buttonTestStart";
            this.buttonTestStart.UseVisualStyleBackColor = true;
            this.buttonTestStart.Click += new System.EventHandler(this.buttonTestStart_Click);
            // 
            // buttonTestStop
            // 
            resources.ApplyResources(this.buttonTestStop, "buttonTestStop");
            this.buttonTestStop.Name = "buttonTestStop";
            this.buttonTestStop.UseVisualStyleBackColor = true;
            this.buttonTestStop.Click += new System.EventHandler(this.buttonTestStop_Click);
            // 
            // buttonTestSetTimeout
            // 
            resources.ApplyResources(this.buttonTestSetTimeout, "buttonTestSetTimeout");
            this.buttonTestSetTimeout.Name = "buttonTestSetTimeout";
            this.buttonTestSetTimeout.UseVisualStyleBackColor = true;
            this.buttonTestSetTimeout.Click += new System.EventHandler(this.buttonTestSetTimeout_Click);
            // 
            // buttonTestApplyAndStart
            // 
            resources.ApplyResources(this.buttonTestApplyAndStart, "buttonTestApplyAndStart");
            this.buttonTestApplyAndStart.Name = "buttonTestApplyAndStart";
            this.buttonTestApplyAndStart.UseVisualStyleBackColor = true;
            this.buttonTestApplyAndStart.Click += new System.EventHandler(this.buttonTestApplyAndStart_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableMain.SetColumnSpan(this.label13, 3);
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Name = "label13";
            // 
            // labelStatus
            // 
            this.tableMain.SetColumnSpan(this.labelStatus, 3);
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // tableProgram
            // 
            resources.ApplyResources(this.tableProgram, "tableProgram");
            this.tableProgram.Controls.Add(this.tableStepsEdit, 0, 1);
            this.tableProgram.Controls.Add(this.tableStepsHeader, 0, 0);
            this.tableProgram.Controls.Add(this.gridSteps, 0, 2);
            this.tableProgram.Name = "tableProgram";
            // 
            // tableStepsEdit
            // 
            resources.ApplyResources(this.tableStepsEdit, "tableStepsEdit");
            this.tableStepsEdit.Controls.Add(this.buttonStepsRemove, 0, 0);
            this.tableStepsEdit.Controls.Add(this.buttonStepsAdd, 0, 0);
            this.tableStepsEdit.Controls.Add(this.buttonStepsLoadFromFile, 6, 0);
            this.tableStepsEdit.Controls.Add(this.buttonStepsSaveToFile, 5, 0);
            this.tableStepsEdit.Controls.Add(this.buttonStepsMoveUp, 2, 0);
            this.tableStepsEdit.Controls.Add(this.buttonStepsMoveDown, 3, 0);
            this.tableStepsEdit.Name = "tableStepsEdit";
            // 
            // buttonStepsRemove
            // 
            resources.ApplyResources(this.buttonStepsRemove, "buttonStepsRemove");
            this.buttonStepsRemove.ImageList = this.PanelImageList;
            this.buttonStepsRemove.Name = "buttonStepsRemove";
            this.toolTipButtons.SetToolTip(this.buttonStepsRemove, resources.GetString("buttonStepsRemove.ToolTip"));
            this.buttonStepsRemove.UseVisualStyleBackColor = true;
            this.buttonStepsRemove.Click += new System.EventHandler(this.buttonStepsRemove_Click);
            // 
            // buttonStepsAdd
            // 
            resources.ApplyResources(this.buttonStepsAdd, "buttonStepsAdd");
            this.buttonStepsAdd.ImageList = this.PanelImageList;
            this.buttonStepsAdd.Name = "buttonStepsAdd";
            this.toolTipButtons.SetToolTip(this.buttonStepsAdd, resources.GetString("buttonStepsAdd.ToolTip"));
            this.buttonStepsAdd.UseVisualStyleBackColor = true;
            this.buttonStepsAdd.Click += new System.EventHandler(this.buttonStepsAdd_Click);
            // 
            // buttonStepsLoadFromFile
            // 
            resources.ApplyResources(this.buttonStepsLoadFromFile, "buttonStepsLoadFromFile");
            this.buttonStepsLoadFromFile.ImageList = this.PanelImageList;
            this.buttonStepsLoadFromFile.Name = "buttonStepsLoadFromFile";
            this.toolTipButtons.SetToolTip(this.buttonStepsLoadFromFile, resources.GetString("buttonStepsLoadFromFile.ToolTip"));
            this.buttonStepsLoadFromFile.UseVisualStyleBackColor = true;
            this.buttonStepsLoadFromFile.Click += new System.EventHandler(this.buttonStepsLoadFromFile_Click);
            // 
            // buttonStepsSaveToFile
            // 
            resources.ApplyResources(this.buttonStepsSaveToFile, "buttonStepsSaveToFile");
            this.buttonStepsSaveToFile.ImageList = this.PanelImageList;
            this.buttonStepsSaveToFile.Name = "buttonStepsSaveToFile";
            this.toolTipButtons.SetToolTip(this.buttonStepsSaveToFile, resources.GetString("buttonStepsSaveToFile.ToolTip"));
            this.buttonStepsSaveToFile.UseVisualStyleBackColor = true;
            this.buttonStepsSaveToFile.Click += new System.EventHandler(this.buttonStepsSaveToFile_Click);
            // 
            // buttonStepsMoveUp
            // 
            resources.ApplyResources(this.buttonStepsMoveUp, "buttonStepsMoveUp");
            this.buttonStepsMoveUp.ImageList = this.PanelImageList;
            this.buttonStepsMoveUp.Name = "buttonStepsMoveUp";
            this.toolTipButtons.SetToolTip(this.buttonStepsMoveUp, resources.GetString("buttonStepsMoveUp.ToolTip"));
            this.buttonStepsMoveUp.UseVisualStyleBackColor = true;
            this.buttonStepsMoveUp.Click += new System.EventHandler(this.buttonStepsMoveUp_Click);
            // 
            // buttonStepsMoveDown
            // 
            resources.ApplyResources(this.buttonStepsMoveDown, "buttonStepsMoveDown");
            this.buttonStepsMoveDown.ImageList = this.PanelImageList;
            this.buttonStepsMoveDown.Name = "buttonStepsMoveDown";
            this.toolTipButtons.SetToolTip(this.buttonStepsMoveDown, resources.GetString("buttonStepsMoveDown.ToolTip"));
            this.buttonStepsMoveDown.UseVisualStyleBackColor = true;
            this.buttonStepsMoveDown.Click += new System.EventHandler(this.buttonStepsMoveDown_Click);
            // 
            // tableStepsHeader
            // 
            resources.ApplyResources(this.tableStepsHeader, "tableStepsHeader");
            this.tableStepsHeader.Controls.Add(this.label4, 0, 0);
            this.tableStepsHeader.Controls.Add(this.checkBoxEditSteps, 2, 0);
            this.tableStepsHeader.Controls.Add(this.textBoxProgramTitle, 1, 0);
            this.tableStepsHeader.Name = "tableStepsHeader";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBoxEditSteps
            // 
            resources.ApplyResources(this.checkBoxEditSteps, "checkBoxEditSteps");
            this.checkBoxEditSteps.ImageList = this.PanelImageList;
            this.checkBoxEditSteps.Name = "checkBoxEditSteps";
            this.toolTipButtons.SetToolTip(this.checkBoxEditSteps, resources.GetString("checkBoxEditSteps.ToolTip"));
            this.checkBoxEditSteps.UseVisualStyleBackColor = true;
            this.checkBoxEditSteps.CheckedChanged += new System.EventHandler(this.checkBoxEditSteps_CheckedChanged);
            // 
            // textBoxProgramTitle
            // 
            resources.ApplyResources(this.textBoxProgramTitle, "textBoxProgramTitle");
            this.textBoxProgramTitle.Name = "textBoxProgramTitle";
            this.textBoxProgramTitle.ReadOnly = true;
            this.toolTipButtons.SetToolTip(this.textBoxProgramTitle, resources.GetString("textBoxProgramTitle.ToolTip"));
            // 
            // gridSteps
            // 
            this.gridSteps.AllowUserToAddRows = false;
            this.gridSteps.AllowUserToDeleteRows = false;
            this.gridSteps.AllowUserToResizeRows = false;
            this.gridSteps.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridSteps.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridSteps.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridSteps.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gridSteps.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridSteps.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.gridSteps, "gridSteps");
            this.gridSteps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridSteps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnRegimeShow,
            this.ColumnRegime,
            this.ColumnTemperature,
            this.ColumnTime,
            this.ColumnSpeed,
            this.ColumnPWMLimit,
            this.ColumnFreqDivShow,
            this.ColumnFreqDiv,
            this.ColumnCheckGasInternal,
            this.ColumnCheckGasAdditional,
            this.ColumnCheckGas2});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridSteps.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridSteps.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridSteps.EnableHeadersVisualStyles = false;
            this.gridSteps.Name = "gridSteps";
            this.gridSteps.RowHeadersVisible = false;
            this.gridSteps.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            this.gridSteps.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridSteps.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridSteps.RowTemplate.Height = 48;
            this.gridSteps.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridSteps.ShowEditingIcon = false;
            this.gridSteps.ShowRowErrors = false;
            this.gridSteps.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSteps_CellClick);
            this.gridSteps.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridSteps_CellValidating);
            this.gridSteps.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSteps_CellValueChanged);
            this.gridSteps.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridSteps_CurrentCellDirtyStateChanged);
            this.gridSteps.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridSteps_DataError);
            this.gridSteps.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridSteps_EditingControlShowing);
            this.gridSteps.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.gridSteps_RowStateChanged);
            this.gridSteps.SelectionChanged += new System.EventHandler(this.gridSteps_SelectionChanged);
            // 
            // ColumnRegimeShow
            // 
            this.ColumnRegimeShow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnRegimeShow, "ColumnRegimeShow");
            this.ColumnRegimeShow.Name = "ColumnRegimeShow";
            this.ColumnRegimeShow.ReadOnly = true;
            this.ColumnRegimeShow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnRegime
            // 
            this.ColumnRegime.AutoComplete = false;
            this.ColumnRegime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnRegime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.ColumnRegime, "ColumnRegime");
            this.ColumnRegime.Name = "ColumnRegime";
            // 
            // ColumnTemperature
            // 
            this.ColumnTemperature.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnTemperature, "ColumnTemperature");
            this.ColumnTemperature.Name = "ColumnTemperature";
            this.ColumnTemperature.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnTime
            // 
            this.ColumnTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnTime, "ColumnTime");
            this.ColumnTime.Name = "ColumnTime";
            this.ColumnTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnSpeed
            // 
            this.ColumnSpeed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnSpeed, "ColumnSpeed");
            this.ColumnSpeed.Name = "ColumnSpeed";
            this.ColumnSpeed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnPWMLimit
            // 
            this.ColumnPWMLimit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnPWMLimit, "ColumnPWMLimit");
            this.ColumnPWMLimit.Name = "ColumnPWMLimit";
            this.ColumnPWMLimit.ReadOnly = true;
            this.ColumnPWMLimit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnFreqDivShow
            // 
            this.ColumnFreqDivShow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnFreqDivShow, "ColumnFreqDivShow");
            this.ColumnFreqDivShow.Name = "ColumnFreqDivShow";
            this.ColumnFreqDivShow.ReadOnly = true;
            this.ColumnFreqDivShow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnFreqDiv
            // 
            this.ColumnFreqDiv.AutoComplete = false;
            this.ColumnFreqDiv.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnFreqDiv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.ColumnFreqDiv, "ColumnFreqDiv");
            this.ColumnFreqDiv.MaxDropDownItems = 10;
            this.ColumnFreqDiv.Name = "ColumnFreqDiv";
            // 
            // ColumnCheckGasInternal
            // 
            this.ColumnCheckGasInternal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            gas4cs.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            gas4cs.Font = new System.Drawing.Font("Tahoma", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ColumnCheckGasInternal.DefaultCellStyle = gas4cs;
            resources.ApplyResources(this.ColumnCheckGasInternal, "ColumnCheckGasInternal");
            this.ColumnCheckGasInternal.Name = "ColumnCheckGasInternal";
            this.ColumnCheckGasInternal.ReadOnly = true;
            this.ColumnCheckGasInternal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnCheckGasInternal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnCheckGasAdditional
            // 
            this.ColumnCheckGasAdditional.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            gas2cs.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            gas2cs.Font = new System.Drawing.Font("Tahoma", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ColumnCheckGasAdditional.DefaultCellStyle = gas2cs;
            resources.ApplyResources(this.ColumnCheckGasAdditional, "ColumnCheckGasAdditional");
            this.ColumnCheckGasAdditional.Name = "ColumnCheckGasAdditional";
            this.ColumnCheckGasAdditional.ReadOnly = true;
            this.ColumnCheckGasAdditional.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnCheckGasAdditional.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnCheckGas2
            // 
            this.ColumnCheckGas2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            gas1cs.Font = new System.Drawing.Font("Tahoma", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ColumnCheckGas2.DefaultCellStyle = gas1cs;
            resources.ApplyResources(this.ColumnCheckGas2, "ColumnCheckGas2");
            this.ColumnCheckGas2.Name = "ColumnCheckGas2";
            this.ColumnCheckGas2.ReadOnly = true;
            this.ColumnCheckGas2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnCheckGas2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // saveFileDialogProgram
            // 
            this.saveFileDialogProgram.DefaultExt = "progx";
            resources.ApplyResources(this.saveFileDialogProgram, "saveFileDialogProgram");
            // 
            // openFileDialogProgram
            // 
            this.openFileDialogProgram.DefaultExt = "progx";
            resources.ApplyResources(this.openFileDialogProgram, "openFileDialogProgram");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainUserControl";
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableTopButtons.ResumeLayout(false);
            this.tableBottom.ResumeLayout(false);
            this.tableBottom.PerformLayout();
            this.tableOuts.ResumeLayout(false);
            this.tableOuts.PerformLayout();
            this.panelTemperature.ResumeLayout(false);
            this.tableTemperature.ResumeLayout(false);
            this.tableBlocks.ResumeLayout(false);
            this.panelWater.ResumeLayout(false);
            this.panelPressureAR.ResumeLayout(false);
            this.panelCuvette.ResumeLayout(false);
            this.tableBottomRightButtons.ResumeLayout(false);
            this.tableDebugButtons.ResumeLayout(false);
            this.tableProgram.ResumeLayout(false);
            this.tableProgram.PerformLayout();
            this.tableStepsEdit.ResumeLayout(false);
            this.tableStepsHeader.ResumeLayout(false);
            this.tableStepsHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSteps)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
