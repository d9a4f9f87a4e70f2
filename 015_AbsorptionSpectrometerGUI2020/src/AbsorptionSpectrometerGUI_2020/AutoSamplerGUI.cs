/*
 * Drives an autosampler through a planned run of probe measurements, serial dilutions, and manual
 * and calibration moves. Without a device it runs a semi-automatic mode in which the user puts in
 * each probe. A status requester reports on its own schedule, and each report is handed to the UI
 * thread, where ProcessAuto advances the RunState machine, ProcessDilution drains the dilution
 * command queue, and the labels and buttons are refreshed. The host drives the measurement part of
 * a run through OnProgramStart/Finish and the OnExposition callbacks. It starts those measurements
 * when middleMan.MAIN_StartMeasurement is called. The config is loaded at Load and saved after
 * every config field edit. The one autoSamplerDevice command queue serves runs, dilution and abort
 * moves.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AutoSampler;
using AtomNET;
using HardwareDevices;
using System.Drawing;
using System.IO;
using Stuff;

namespace AbsorptionSpectrometerGUI_2020
{
    public partial class AutoSampler : Form
    {
        /// <summary>
        /// Upper bound for the dilution ratio q between neighbouring points.
        /// GUI_Dilution_RecalculateAndUpdateFactorQ compares the raw computed q against it, shows
        /// the warning label and blocks the dilution start when q is larger.
        /// </summary>
        private const int MaximalAllowedFactorQ = 400;

        /// <summary>
        /// Marker meaning no saved table automation mode is waiting to be restored.
        /// AtomAutomationMode_ReturnBack restores only when the field differs from it, and then
        /// puts the marker back, so one saved mode is restored at most once.
        /// </summary>
        private const int ATOM_AUTOMATION_MODE_ABSENT = -1;

        /// <summary>
        /// Sentinel bounds for GridHelper_GetDecimalWithChecks. A bound equal to these values is
        /// skipped rather than compared, so decimal.MinValue and decimal.MaxValue cannot themselves
        /// serve as real limits.
        /// </summary>
        private const decimal GridHelper_IGNORED_MIN_VALUE = decimal.MinValue;
        private const decimal GridHelper_IGNORED_MAX_VALUE = decimal.MaxValue;

        /// <summary>
        /// Optional hook consulted once when a fresh run starts, with the current probe list. A
        /// null hook counts as permission. A false result leaves the run unstarted. Resuming from
        /// pause does not consult it.
        /// </summary>
        public delegate bool AskIfStartPossible(AutoSamplerProbeList probeList);
        public AskIfStartPossible askIfStartPossibleDelegate;

        /// <summary>
        /// Supplies the host's active program so StoreAbsorptionProgramBeforeStartIfNeeded can save
        /// it before a run that switches programs per probe.
        /// </summary>
        public delegate AbsorptionProgram GetCurrentAbsorptionProgram();
        public GetCurrentAbsorptionProgram getCurrentAbsorptionProgram;

        /// <summary>
        /// Applies a program on the host, both for each probe in SetAbsorptionProgramIfNeeded and
        /// when restoring the saved program. Its return value is ignored here.
        /// </summary>
        public delegate bool SetAbsorptionProgram(AbsorptionProgram program);
        public SetAbsorptionProgram setAbsorptionProgramDelegate;

        private bool _Apply = false;
        public bool Apply => this._Apply;

        /// <summary>
        /// Kind of measurement the current run step requested. ProcessAuto sets YellowStart for the
        /// calibration step and GreenStart for the normal probe measurement. GetExpositionType
        /// reports it to the host only while a run is active and not paused.
        /// </summary>
        public enum MeasurementType
        {
            None,
            DarkSignalStart,
            YellowStart,
            GreenStart
        } //MeasurementType

        /// <summary>
        /// Run state machine advanced by ProcessAuto on each status tick and by the host callbacks.
        /// For each parallel the path is StartWaiting, then optionally
        /// AutoSamplerMovingCalibration, MeasurementRequested, Measurement and MeasurementFinished,
        /// then AutoSamplerMovingMeasurement, MeasurementRequested, Measurement and
        /// MeasurementFinished. After that it returns to StartWaiting for the next parallel. None
        /// means idle. Paused keeps the probe and parallel indices so Start can resume.
        /// </summary>
        public enum RunState { 
            None,
            Paused,
            StartWaiting,
            AutoSamplerMovingCalibration,
            AutoSamplerMovingMeasurement,
            MeasurementRequested,
            Measurement,
            MeasurementFinished
        } //RunState

        /// <summary>
        /// Carousel slots used by the command sequences. Measured samples are dispensed at
        /// SLOT_BURNING (0). Cleaning and dilution liquid is drawn at SLOT_CLEANING (35). Plans
        /// place probes from SLOT_USUAL_FIRST (1) upward.
        /// </summary>
        public const int SLOT_CLEANING = 35;
        public const int SLOT_BURNING = 0;
        public const int SLOT_USUAL_FIRST = 1;

        /// <summary>
        /// True when a device was passed to the constructor. False selects semi-automatic mode:
        /// device command queues are skipped, the user is prompted to put each probe in by hand,
        /// and the device-only tabs are removed.
        /// </summary>
        private bool autosamplerMode
        {
            get
            {
                return this.absorptionDevice != null;
            }
        } //autosamplerMode

        /// <summary>
        /// May be null. Every direct device button handler checks it first.
        /// </summary>
        private AbsorptionDevice absorptionDevice;
        /// <summary>
        /// Command queue wrapper around the same device. Runs and dilution fill it, and ProcessAuto
        /// and ProcessDilution drain it one status tick at a time.
        /// </summary>
        private AutoSamplerDevice autoSamplerDevice;
        /// <summary>
        /// Host table automation mode saved by AtomAutomationMode_TurnOff during an exposure of an
        /// active run. It holds ATOM_AUTOMATION_MODE_ABSENT when nothing is pending.
        /// </summary>
        protected int atomAutomationMode = ATOM_AUTOMATION_MODE_ABSENT;

        /// <summary>
        /// Gateway to the host application. Through it the form starts measurements, enters and
        /// leaves multiple-measurement mode, and adds measured spectra to probe rows.
        /// </summary>
        private MiddleMan middleMan;

        /// <summary>
        /// Persisted settings. It is replaced at Load, written into the controls by
        /// CopyConfigToGUI, read back by CopyGUIToConfig, and saved by SaveConfig.
        /// </summary>
        protected AutoSamplerConfig config = new AutoSamplerConfig();
        /// <summary>
        /// Current plan. Row i of gridProbes shows element i. UpdateProbesGrid keeps the row count
        /// equal to the list count, and the grid handlers rely on that index match.
        /// </summary>
        private AutoSamplerProbeList probeList = new AutoSamplerProbeList();

        private AbsorptionProgramList absorptionProgramList = new AbsorptionProgramList();

        /// <summary>
        /// Backs comboBoxDefaultProgram, whose SelectedValue is the AbsorptionProgram object.
        /// FindProgramFromName searches this table by its name column.
        /// </summary>
        private DataTable dataTableDefaultPrograms = new DataTable();
        /// <summary>
        /// Backs comboBoxCalibrationMeasurement. Its columns are added once in
        /// InitComboboxCalibrationMeasurements.
        /// </summary>
        private DataTable dataTableCalibrationMeasurements = new DataTable();

        /// <summary>
        /// Set by host callbacks. While either flag is true, Start and dilution are refused and a
        /// run in a moving state is paused.
        /// </summary>
        private bool isProgramInProgress = false;
        private bool isExpositionInProgress = false;
        /// <summary>
        /// True from a successful dilution start until StopDilution. It drives the dilution button
        /// text and the tab lock in GUI_UpdateGUIAccess.
        /// </summary>
        private bool isDilutionInProgress = false;

        private bool isEditOfGridActived = true;

        private RunState runState = RunState.None;
        private MeasurementType measurementType = MeasurementType.None;

        /// <summary>
        /// Zero-based position in the plan of the run. These survive a pause, and
        /// FindCurrentParallelForStart revalidates them on resume.
        /// </summary>
        private int autoCurrentProbeIndex = 0;
        private int autoCurrentParallelIndex = 0;

        /// <summary>
        /// DateTime.MinValue marks a time not yet known. The remaining-time estimate is shown only
        /// once both the start time and the time of the last finished normal measurement are set.
        /// </summary>
        private DateTime autoStartTime = DateTime.MinValue;
        private DateTime autoLastMeasurementFinishedTime = DateTime.MinValue;

        /// <summary>
        /// Snapshots shifted by OnStatusRead on each tick: the old current becomes previous, and
        /// the new status becomes current.
        /// </summary>
        private AutoSamplerStatus deviceCurrentStatus = null;
        private AutoSamplerStatus devicePreviousStatus = null;

        /// <summary>
        /// Polls device status on another thread. It is started at the end of AutoSampler_Load and
        /// stopped in AutoSampler_FormClosed.
        /// </summary>
        private AutoSamplerStatusRequester statusRequester;
        /// <summary>
        /// Designer text of the dilution button, captured at Load. GUI_UpdateDilutionButtons
        /// overwrites the text during a dilution and restores it from here afterwards.
        /// </summary>
        private string originalButtonDilution_Start_Text = String.Empty;
        /// <summary>
        /// Host program captured at run start when custom programs are in use. Null means there is
        /// nothing to restore.
        /// </summary>
        private AbsorptionProgram savedAbsorptionProgramBeforeStart = null;

        /// <summary>
        /// Gates the write-calibration button. Only a successful vertical position read sets it,
        /// and any move, reset or position change clears it, so a written value has always just
        /// been read.
        /// </summary>
        private bool calibrationWriteValueAllowed = false;

        /// <summary>
        /// True while the dilution pause dialog is open. Status ticks delivered during that modal
        /// dialog then skip ProcessDilution, so a second dialog is not stacked on the first.
        /// </summary>
        private bool isInPauseProcessingState = false;

        /// <summary>
        /// Raised while code fills config controls, so their change handlers do not copy
        /// half-updated control values back into config and save them.
        /// </summary>
        private bool SuppressConfigGUIFieldChanges = false;
        /// <summary>
        /// Set after the first grid DataError dialog. Every later error is ignored for the life of
        /// the form.
        /// </summary>
        private bool IgnoreDataErrors = false;

        /// <summary>
        /// Builds the controls, wraps the given device in a command queue and a status requester,
        /// and wires the status callback. Polling does not begin until AutoSampler_Load calls
        /// Start.
        /// </summary>
        public AutoSampler(MiddleMan middle_man, AbsorptionDevice absorption_device)
        {
            InitializeComponent();

            this.absorptionDevice = absorption_device;
            this.autoSamplerDevice = new AutoSamplerDevice(this.absorptionDevice);
            this.middleMan = middle_man;

            this.statusRequester = new AutoSamplerStatusRequester(this.absorptionDevice);
            // Wired before Start, so the first status report already reaches this form.
            this.statusRequester.onStatusReadOnSecondThreadDelegate = this.OnStatusReadOnSecondThread;
        } //AutoSampler constructor

        /// <summary>
        /// Entry point for status reports. When called off the UI thread, Invoke runs the
        /// processing on the form thread and blocks the requester until it returns, so state and
        /// controls are touched from only one thread.
        /// </summary>
        private void OnStatusReadOnSecondThread(AutoSamplerStatus status)
        {
            if (this.InvokeRequired)
            {
                // Synchronous Invoke, so the next poll cannot overlap this processing.
                this.Invoke((MethodInvoker)delegate ()
                {
                    this.OnStatusReadOnFormThread(status);
                });
            }
            else
            {
                this.OnStatusReadOnFormThread(status);
            }
        } //OnStatusReadOnSecondThread

        /// <summary>
        /// Fixed order: the status is stored first so ProcessAuto and ProcessDilution act on the
        /// latest state, and the label, progress, tab and button refreshes run after the state
        /// machine so they show the state it just reached.
        /// </summary>
        private void OnStatusReadOnFormThread(AutoSamplerStatus status)
        {
            this.OnStatusRead(status);
            this.ProcessAuto();
            this.ProcessDilution();
            this.GUI_UpdateAutoStatus();
            this.GUI_UpdateAutoProgress();
            this.GUI_UpdateGUIAccess();
            this.GUI_UpdateAutoButtons();
        } //OnStatusReadOnFormThread

        /// <summary>
        /// Adapts the form to the mode. With a device the cleaning fields are shown and the
        /// dilution tab opens first. Without one the cleaning fields are hidden, the manual,
        /// calibration and dilution tabs are removed, and the plan tab opens.
        /// </summary>
        private void GUI_SetAutomaticModeControls()
        {
            if (this.autosamplerMode)
            {
                this.numCleaningVolume.Visible = true;
                this.labelCleaningVolume.Visible = true;
                this.labelCleaningVolumeUnits.Visible = true;
                this.numCleaningCount.Visible = true;
                this.labelCleaningCount.Visible = true;
                this.labelCleaningCountUnits.Visible = true;
                this.tabAuto.Text = "Измерения";
                this.Text = "Автоматический дозатор";
                this.tabControlMain.SelectedTab = this.tabDilution;
            }
            else
            {
                this.numCleaningVolume.Visible = false;
                this.labelCleaningVolume.Visible = false;
                this.labelCleaningVolumeUnits.Visible = false;

                this.numCleaningCount.Visible = false;
                this.labelCleaningCount.Visible = false;
                this.labelCleaningCountUnits.Visible = false;

                this.tabAuto.Text = "Измерения";
                // The tabs are removed rather than hidden, so in semi-automatic mode the user can
                // only plan and run. Later Enabled changes to these pages have no visible effect.
                this.tabControlMain.TabPages.Remove(this.tabManual);
                this.tabControlMain.TabPages.Remove(this.tabCalibration);
                this.tabControlMain.TabPages.Remove(this.tabDilution);

                this.Text = "Полуавтоматические измерения";
                this.tabControlMain.SelectedTab = this.tabPlan;
            }
        } //GUI_SetAutomaticModeControls

        /// <summary>
        /// Startup order matters. The run state is reset and the dilution button text captured
        /// before any refresh rewrites it. The calibration combo is filled before CopyConfigToGUI
        /// sets its SelectedValue. The config is loaded or created, the grid built, volumes snapped
        /// to dispenser steps, and status polling started last so the first callback finds
        /// everything initialised.
        /// </summary>
        private void AutoSampler_Load(object sender, EventArgs e)
        {
            this.ResetAutoState();
            // Captured before GUI_UpdateAll can replace the button text.
            this.originalButtonDilution_Start_Text = this.buttonDilution_Start.Text;
            this.GUI_SetAutomaticModeControls();
            // Must run before config is copied into the controls, because the combo needs its data
            // source before SelectedValue can match a stored mode.
            this.InitComboboxCalibrationMeasurements();

            this.config = new AutoSamplerConfig();
            string config_file_path = AutoSampler.FindConfigFilePath();
            // A missing file is created from defaults. An unreadable file is reported, and the
            // config in memory is then written over it.
            if (File.Exists(config_file_path))
            {
                try
                {
                    this.config.LoadFromFile(config_file_path);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Не удалось загрузить файл конфигурации:\n" + config_file_path + "\n\nОшибка:\n" + exc.Message);
                    // Overwrites the unreadable file with the current config object.
                    this.SaveConfig();
                }
            }
            else
            {
                this.SaveConfig();
            }
            // Pushes config into the controls, saves it again and refreshes the whole GUI.
            this.OnConfigChanged();

            this.UpdateProbesGrid();

            // Snapping needs the loaded step size, so it runs after config is in place.
            this.CorrectVolumeVolume();

            GUI_UpdateAll();

            this.statusRequester.Start();
        } //AutoSampler_Load

        /// <summary>
        /// In device mode only, limits every volume spinner to what one dispenser draw can hold,
        /// and sets the increment to one step. The limit is Dispenser_MaximumStepsToTakeProbe minus
        /// ProbeTakingExtraSteps, because those extra steps are drawn first. For example, with 1000
        /// maximum steps, 20 extra steps and 0.1 per step, the usable limit is 980 steps, which is
        /// a volume of 98.
        /// </summary>
        private void CorrectVolumeVolume()
        {
            if (!this.autosamplerMode)
            {
                return;
            }

            //- probe
            int dispenser_limited_max_steps = AbsorptionDevice.Dispenser_MaximumStepsToTakeProbe - this.config.ProbeTakingExtraSteps;
            // Maximum first, so the snap below clamps to the new limit.
            this.numProbeVolume.Maximum = this.ConvertDispenserStepsToVolume(dispenser_limited_max_steps);
            // One arrow click then moves by exactly one dispenser step.
            this.numProbeVolume.Increment = this.config.DispenserVolumeInMlOfOneStep;
            this.numVolume_CorrectValue(this.numProbeVolume);
            //- cleaning
            this.numCleaningVolume.Maximum = this.ConvertDispenserStepsToVolume(dispenser_limited_max_steps);
            this.numCleaningVolume.Increment = this.config.DispenserVolumeInMlOfOneStep;
            this.numVolume_CorrectValue(this.numCleaningVolume);
            //- manual
            this.numManualProbeGiveSteps.Maximum = dispenser_limited_max_steps;
            // The step spinners share the same limit as their volume partners, so the two stay
            // convertible both ways.
            this.numManualProbeTakeSteps.Maximum = dispenser_limited_max_steps;

            this.numManualProbeTakeVolume.Maximum = this.ConvertDispenserStepsToVolume(dispenser_limited_max_steps);
            this.numManualProbeTakeVolume.Increment = this.config.DispenserVolumeInMlOfOneStep;
            this.numVolume_CorrectValue(this.numManualProbeTakeVolume);

            this.numManualProbeGiveVolume.Increment = this.config.DispenserVolumeInMlOfOneStep;
            this.numVolume_CorrectValue(this.numManualProbeGiveVolume);
        } //CorrectVolumeVolume

        /// <summary>
        /// Writes config to the ini file. Failures are shown in a message box rather than thrown,
        /// so callers carry on with the config in memory.
        /// </summary>
        private void SaveConfig()
        {
            if (this.config == null)
            {
                return;
            }
            string config_file_path = AutoSampler.FindConfigFilePath();
            try
            {
                this.config.SaveToFile(config_file_path);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Не удалось сохранить файл конфигурации:\n" + config_file_path + "\n\nОшибка:\n" + exc.Message);
            }
        } //SaveConfig

        /// <summary>
        /// Relative to the executable's folder, combined in FindConfigFilePath.
        /// </summary>
        protected static readonly string PATH_FILE_OPTIONS_XML = System.IO.Path.Combine("ini", "AutoSampler.xml");

        /// <summary>
        /// Uses the full startup path, so the file location does not depend on the current working
        /// directory.
        /// </summary>
        private static string FindConfigFilePath()
        {
            return System.IO.Path.Combine(AutoSampler.FindExeFullPath(), AutoSampler.PATH_FILE_OPTIONS_XML);
        } //FindConfigFilePath

        private static string FindExeFullPath()
        {
            return System.IO.Path.GetFullPath(Application.StartupPath);
        } //FindExeFullPath

        /// <summary>
        /// Called after config is loaded or edited. CopyConfigToGUI suppresses the field change
        /// handlers, so this does not re-enter through ConfigGUIFieldChanged.
        /// </summary>
        private void OnConfigChanged()
        {
            this.CopyConfigToGUI();

            // Сохраняем в файл настроек.
            this.SaveConfig();

            GUI_UpdateAll();
        } //OnConfigChanged

        /// <summary>
        /// Called by the host when its program list changes. It rebuilds both program data sources
        /// and selects the first row, which is always the current-program placeholder.
        /// </summary>
        public void UpdateAbsorptionProgramList(AbsorptionProgramList absorption_program_list)
        {
            this.absorptionProgramList = absorption_program_list;
            this.InitComboboxAbsorptionProgramList();
            if (this.comboBoxDefaultProgram.Items.Count > 0)
            {
                // Row 0 is the placeholder, so the default program becomes "keep the host's
                // current program".
                this.comboBoxDefaultProgram.SelectedIndex = 0;
            }
        } //UpdateAbsorptionProgramList

        /// <summary>
        /// Builds separate program tables for the default combo box and the grid column. The combo
        /// box uses the value column, so SelectedValue is the program object. The grid column uses
        /// the name column with a string ValueType, because grid cells store program titles as
        /// text.
        /// </summary>
        private void InitComboboxAbsorptionProgramList()
        {
            this.dataTableDefaultPrograms = this.CreateDataTableWithPrograms();

            this.comboBoxDefaultProgram.DataSource = this.dataTableDefaultPrograms;
            this.comboBoxDefaultProgram.DisplayMember = "display";
            this.comboBoxDefaultProgram.ValueMember = "value";

            // A fresh table rather than dataTableDefaultPrograms. Both are built from the same
            // list, so their names match those used by FindProgramFromName.
            this.ColumnProgram.DataSource = this.CreateDataTableWithPrograms();
            this.ColumnProgram.DisplayMember = "display";
            this.ColumnProgram.ValueMember = "name";
            this.ColumnProgram.ValueType = typeof(string);
        } //InitComboboxAbsorptionProgramList

        /// <summary>
        /// Single shared placeholder for the current program. SetAbsorptionProgramIfNeeded compares
        /// by reference against this exact instance to decide whether to restore the saved program.
        /// </summary>
        private static readonly AbsorptionProgram EmptyAbsorptionProgram = new AbsorptionProgram();

        /// <summary>
        /// Returns a three-column table with the placeholder as the first row and then one row per
        /// program: title as display text, the program object, and title again as the lookup name.
        /// With duplicate titles, lookups by name find the first such row.
        /// </summary>
        private DataTable CreateDataTableWithPrograms()
        {
            DataTable dt = new DataTable();
            DataColumn displayColumn = new DataColumn("display", typeof(string));
            DataColumn valueColumn = new DataColumn("value", typeof(AbsorptionProgram));
            DataColumn nameColumn = new DataColumn("name", typeof(string));
            dt.Columns.Add(displayColumn);
            dt.Columns.Add(valueColumn);
            dt.Columns.Add(nameColumn);

            // The placeholder's own Title becomes its name, so a cell holding that title maps back
            // to the placeholder.
            dt.Rows.Add(new object[] { "<Текущая программа>", AutoSampler.EmptyAbsorptionProgram, AutoSampler.EmptyAbsorptionProgram.Title });
            foreach (AbsorptionProgram program in this.absorptionProgramList)
            {
                dt.Rows.Add(new object[] { program.Title, program, program.Title });
            }
            return dt;
        } //CreateDataTableWithPrograms

        /// <summary>
        /// Adds columns to the existing field table, so it must run only once per form: a second
        /// call would add duplicate column names, which DataTable rejects. Each mode is stored as
        /// its int value so SelectedValue can be cast back to the enum in CopyGUIToConfig.
        /// </summary>
        private void InitComboboxCalibrationMeasurements()
        {
            // Binding a data source changes the selected index, which would otherwise fire the
            // config save handler before config is loaded.
            this.SuppressConfigGUIFieldChanges = true;

            DataTable dt = this.dataTableCalibrationMeasurements;
            DataColumn displayColumn = new DataColumn("display", typeof(string));
            DataColumn valueColumn = new DataColumn("value", typeof(int));
            dt.Columns.Add(displayColumn);
            dt.Columns.Add(valueColumn);
            dt.Rows.Add(new object[] { "Не проводить измерение", (int)CalibrationMeasurementMode.None });
            dt.Rows.Add(new object[] { "Перед измерением с нагревом", (int)CalibrationMeasurementMode.WithTemperature });
            dt.Rows.Add(new object[] { "Перед измерением без нагрева", (int)CalibrationMeasurementMode.WithoutTemperature });

            this.comboBoxCalibrationMeasurement.DataSource = dt;
            this.comboBoxCalibrationMeasurement.DisplayMember = "display";
            this.comboBoxCalibrationMeasurement.ValueMember = "value";

            this.SuppressConfigGUIFieldChanges = false;
        } //InitComboboxCalibrationMeasurements

        /// <summary>
        /// Finds the program row whose name matches. Single quotes are doubled for the DataTable
        /// filter, so a title such as O'Neil becomes name = 'O''Neil'. A null name searches for the
        /// empty string. No match returns null.
        /// </summary>
        private AbsorptionProgram FindProgramFromName(string name)
        {
            string expr = String.Format("name = '{0}'", (name ?? String.Empty).Replace("'", "''"));
            DataRow[] found_rows = this.dataTableDefaultPrograms.Select(expr);
            if (found_rows == null || found_rows.Length == 0)
            {
                return null;
            }
            // Column 1 is the value column holding the AbsorptionProgram object.
            return found_rows[0].ItemArray[1] as AbsorptionProgram;
        } //FindProgramFromName

        /// <summary>
        /// Writes config values into the plan controls with the change handlers suppressed. Each
        /// numeric value must lie within its spinner's Minimum and Maximum, since NumericUpDown
        /// rejects values outside that range.
        /// </summary>
        private void CopyConfigToGUI()
        {
            this.SuppressConfigGUIFieldChanges = true;

            this.numCleaningCount.Value = this.config.CleaningCount;
            this.numCleaningVolume.Value = this.config.CleaningVolume;
            this.numProbesCount.Value = this.config.ProbesCount;
            this.numParallelsCount.Value = this.config.ParallelsCount;
            this.numProbeVolume.Value = this.config.ProbeVolume;
            this.checkBoxUseCustomPrograms.Checked = this.config.UseCustomPrograms;
            // Called directly because the checkbox handler is suppressed and would not update the
            // program column's visibility.
            this.OnUseCustomProgramsChanged();
            this.comboBoxCalibrationMeasurement.SelectedValue = (int)this.config.CalibrationMeasurement;
            this.SuppressConfigGUIFieldChanges = false;
        } //CopyConfigToGUI

        /// <summary>
        /// Shows or hides the default program picker and the grid program column. It reads config,
        /// not the checkbox, so config must already hold the new flag.
        /// </summary>
        private void OnUseCustomProgramsChanged()
        {
            if (this.config.UseCustomPrograms)
            {
                this.labelDefaultProgram.Visible = true;
                this.comboBoxDefaultProgram.Visible = true;
                this.ColumnProgram.Visible = true;
            }
            else
            {
                this.labelDefaultProgram.Visible = false;
                this.comboBoxDefaultProgram.Visible = false;
                this.ColumnProgram.Visible = false;
            }
        } //OnUseCustomProgramsChanged

        /// <summary>
        /// Common path for every plan field edit: copy the controls into config, then save and
        /// refresh through OnConfigChanged. It does nothing while code is filling the controls.
        /// </summary>
        private void ConfigGUIFieldChanged()
        {
            if (this.SuppressConfigGUIFieldChanges)
            {
                return;
            }
            this.CopyGUIToConfig();
            this.OnConfigChanged();
        } //ConfigGUIFieldChanged

        /// <summary>
        /// Inverse of CopyConfigToGUI. Counts are truncated to int. The calibration mode comes from
        /// the combo's bound int value.
        /// </summary>
        private void CopyGUIToConfig()
        {
            this.config.CleaningCount = (int)this.numCleaningCount.Value;
            this.config.CleaningVolume = this.numCleaningVolume.Value;
            this.config.ProbesCount = (int)this.numProbesCount.Value;
            this.config.ParallelsCount = (int)this.numParallelsCount.Value;
            this.config.ProbeVolume = this.numProbeVolume.Value;
            this.config.UseCustomPrograms = this.checkBoxUseCustomPrograms.Checked;
            this.config.CalibrationMeasurement = (CalibrationMeasurementMode)this.comboBoxCalibrationMeasurement.SelectedValue;
        } //CopyGUIToConfig

        /// <summary>
        /// Makes the grid mirror probeList. Rows are added or removed at the end until the counts
        /// match, then every row is rewritten from its probe, so row i always shows probe i. It
        /// ends by recolouring for the run state.
        /// </summary>
        private void UpdateProbesGrid()
        {
            AutoSamplerProbeList probe_list = this.probeList;
            int list_count = probe_list.Count;
            int row_count = this.gridProbes.Rows.Count;

            // Добавляем или удаляем строки к грида.
            if (row_count < list_count)
            {
                // Rows.Add(count) appends that many empty rows in one call.
                int rows_to_add = list_count - row_count;
                gridProbes.Rows.Add(rows_to_add);
            }
            else if (row_count > list_count)
            {
                // Removes from the end so the remaining rows keep their indices.
                int rows_to_remove = row_count - list_count;
                for (int i = 0; i < rows_to_remove; i++)
                {
                    gridProbes.Rows.RemoveAt(this.gridProbes.Rows.Count - 1);
                }
            }

            for (int row_index = 0; row_index < list_count; row_index++)
            {
                AutoSamplerProbe probe = probe_list[row_index];
                DataGridViewRow row = this.gridProbes.Rows[row_index];
                DataGridViewCell cell_index = row.Cells[this.ColumnIndex.Index];
                DataGridViewCell cell_type = row.Cells[this.ColumnType.Index];
                DataGridViewCell cell_sample = row.Cells[this.ColumnName.Index];
                DataGridViewCell cell_parallels = row.Cells[this.ColumnParallelsCount.Index];
                DataGridViewCell cell_program = row.Cells[this.ColumnProgram.Index];

                // Display numbers are 1-based, so probe 0 shows as 1.
                cell_index.Value = (row_index+1).ToString();

                DataGridViewImageCell cell_type_icon = cell_type as DataGridViewImageCell;
                cell_type_icon.ValueIsIcon = false;
                if (cell_type_icon != null)
                {
                    this.SetTypeIcon(cell_type_icon, probe.Type);
                }

                cell_sample.Value = probe.Name;
                cell_parallels.Value = probe.ParallelsCount.ToString();
                // The title must match a name in ColumnProgram's data source, otherwise the grid
                // raises DataError, which is handled by gridProbes_DataError.
                cell_program.Value = probe.Program.Title;
            }

            this.GUI_ColorProbesGrid();
        } //UpdateProbesGrid

        /// <summary>
        /// Colours each row by priority. The probe being run is green with white text while any run
        /// state is active, paused included. Specimens are light green. Other rows alternate by
        /// index, with even rows white and odd rows white smoke, so rows 0 and 2 are white and row
        /// 1 is white smoke.
        /// </summary>
        private void GUI_ColorProbesGrid()
        {
            AutoSamplerProbeList probe_list = this.probeList;
            int list_count = probe_list.Count;
            for (int row_index = 0; row_index < list_count; row_index++)
            {
                AutoSamplerProbe probe = probe_list[row_index];
                DataGridViewRow row = this.gridProbes.Rows[row_index];
                // Checked first so the current probe stands out even when it is a specimen.
                if (this.runState != RunState.None && row_index == this.autoCurrentProbeIndex)
                {
                    this.ColorGridRow(row, Color.Green, Color.White);
                }
                else if (probe.Type == AutoSamplerProbe.ProbeType.Specimen)
                {
                    this.ColorGridRow(row, Color.LightGreen, this.gridProbes.DefaultCellStyle.ForeColor);
                }
                else if (row_index % 2 == 0)
                {
                    this.ColorGridRow(row, Color.White, this.gridProbes.DefaultCellStyle.ForeColor);
                }
                else
                {
                    this.ColorGridRow(row, Color.WhiteSmoke, this.gridProbes.DefaultCellStyle.ForeColor);
                }
            }
        } //GUI_ColorProbesGrid

        /// <summary>
        /// Applies colours to every cell of one row.
        /// </summary>
        private void ColorGridRow(DataGridViewRow row, Color backcolor, Color forecolor)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.BackColor = backcolor;
                cell.Style.ForeColor = forecolor;         
            }        
            this.gridProbes.InvalidateRow(row.Index); // Mono does not repaint a cell whose style changes
        } //ColorGridRow

        /// <summary>
        /// Clears any selection as soon as it happens, so the selection highlight never hides the
        /// status colours.
        /// </summary>
        private void gridProbes_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.StateChanged == DataGridViewElementStates.Selected) e.Row.Selected = false; 
        } //gridProbes_RowStateChanged

        /// <summary>
        /// Picks the icon by key from imageListProbeType32: the specimen image for Specimen, and
        /// the probe image for every other type, Nothing included.
        /// </summary>
        private void SetTypeIcon(DataGridViewImageCell cell_type_icon, AutoSamplerProbe.ProbeType type)
        {
            if (cell_type_icon != null)
            {
                string image_key;
                if (type == AutoSamplerProbe.ProbeType.Specimen)
                {
                    image_key = "specimen";
                }
                else
                {
                    image_key = "probe";
                }
                cell_type_icon.Value = this.imageListProbeType32.Images[image_key];
            }
        } //SetTypeIcon

        /// <summary>
        /// Shows the critical table error once. IgnoreDataErrors then stays set, so later errors
        /// pass silently.
        /// </summary>
        private void gridProbes_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (this.IgnoreDataErrors)
            {
                return;
            }
            MessageBox.Show("Внимание, произошла критическая ошибка работы с таблицей\nнеобходимо сохранить данные, закрыть Атом и сообщить подробности разработчику.\n\nТехническое описание ошибки:\n" + e.Exception.Message, "Критическая ошибка работы с таблицей", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // From here on every DataError returns immediately.
            this.IgnoreDataErrors = true;
        } //gridProbes_DataError

        /// <summary>
        /// Only clicks on the type column change data. Each click toggles a probe between Probe and
        /// Specimen, and Nothing turns into Specimen. The icon and colours are updated directly,
        /// because an image cell has no editor that commits a value.
        /// </summary>
        private void gridProbes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (!this.isEditOfGridActived)
            {
                return;
            }
            DataGridView view = sender as DataGridView;
            if (view == null)
            {
                return;
            }
            DataGridViewCell cell = view[e.ColumnIndex, e.RowIndex];
            if (cell == null)
            {
                return;
            }

            AutoSamplerProbeList probeList = this.probeList;
            AutoSamplerProbe probe = probeList[e.RowIndex];
            if (probe == null)
            {
                return;
            }

            if (e.ColumnIndex == ColumnType.Index)
            {
                // Nothing is treated like Probe, so once clicked a probe never returns to Nothing.
                if (probe.Type == AutoSamplerProbe.ProbeType.Nothing || probe.Type == AutoSamplerProbe.ProbeType.Probe) {
                    probe.Type = AutoSamplerProbe.ProbeType.Specimen;
                }
                else if (probe.Type == AutoSamplerProbe.ProbeType.Specimen){
                    probe.Type = AutoSamplerProbe.ProbeType.Probe;
                }

                this.SetTypeIcon(cell as DataGridViewImageCell, probe.Type);
                this.GUI_ColorProbesGrid();
            }
        } //gridProbes_CellClick

        private void gridProbes_SelectionChanged(object sender, EventArgs e)
        {

        } //gridProbes_SelectionChanged

        /// <summary>
        /// Checks edits to the parallels column before commit. The value must be a whole number
        /// from 1 to 10000. Unchanged text skips the check, and a rejected edit sets Cancel so the
        /// editor stays open until the user fixes the text or presses Esc.
        /// </summary>
        private void gridProbes_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!this.isEditOfGridActived)
            {
                return;
            }
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewCell cell = this.gridProbes.Rows[e.RowIndex].Cells[e.ColumnIndex];

            AutoSamplerProbeList probeList = this.probeList;
            AutoSamplerProbe probe = probeList[e.RowIndex];
            if (probe == null)
            {
                return;
            }

            // Other columns keep the ignored bounds and are not checked.
            decimal min = GridHelper_IGNORED_MIN_VALUE, max = GridHelper_IGNORED_MAX_VALUE;
            if (e.ColumnIndex == this.ColumnParallelsCount.Index)
            {
                if (e.ColumnIndex == this.ColumnParallelsCount.Index) {
                    min = 1m;
                    max = 10000m;
                }

                // UpdateProbesGrid stores the count as a string, so the old value compares as
                // text.
                string str_old = cell.Value as string;
                string str_new = this.GridHelper_PreprocessStringWithNumber(e.FormattedValue.ToString());
                
                decimal value;
                string error_message;
                // Only changed text is parsed. For example, old "3" and typed " 3 " normalise to
                // equal strings and pass without a check.
                if (this.GridHelper_WasStringWithDecimalChanged(str_old, str_new) && !this.GridHelper_GetDecimalWithChecks(str_new, true, min, max, out value, out error_message))
                {
                    this.GridHelper_ErrorMessage(error_message);
                    e.Cancel = true;
                    return;
                }
            }
        } //gridProbes_CellValidating

        bool gridProbes_CellValueChanged_Suppressed = false;
        /// <summary>
        /// Copies a committed cell value into the matching probe. The grid also raises this event
        /// when code sets cell values, as UpdateProbesGrid does, which writes the same values back.
        /// The parallels column is parsed after normalising and left unchanged if parsing fails.
        /// The name is stored raw. The program is looked up by title, and an unknown title stores
        /// null.
        /// </summary>
        private void gridProbes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.gridProbes_CellValueChanged_Suppressed)
            {
                return;
            }
            if (!this.isEditOfGridActived)
            {
                return;
            }
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewCell cell = this.gridProbes.Rows[e.RowIndex].Cells[e.ColumnIndex];

            AutoSamplerProbeList probeList = this.probeList;
            AutoSamplerProbe probe = probeList[e.RowIndex];
            if (probe == null)
            {
                return;
            }
            if (e.ColumnIndex == ColumnParallelsCount.Index)
            {
                string str = cell.Value as string;
                int value;
                // Same normalisation as validation, so "2," becomes "2." before parsing.
                if (!NumbersHelper.StringToInt(this.GridHelper_PreprocessStringWithNumber(str), out value))
                {
                    return;
                }
                probe.ParallelsCount = value;
            }
            else if (e.ColumnIndex == ColumnName.Index)
            {
                string str = cell.Value as string;
                // A cleared cell can yield null here.
                probe.Name = str;
            }
            else if (e.ColumnIndex == ColumnProgram.Index)
            {
                DataGridViewComboBoxCell combo_cell = cell as DataGridViewComboBoxCell;
                string selected_name = (string)combo_cell.Value;
                // The cell value is the name column of the grid's program table.
                probe.Program = this.FindProgramFromName(selected_name);
            }
        } //gridProbes_CellValueChanged

        private void GridHelper_ErrorMessage(string error_message)
        {
            MessageBox.Show(error_message + "\n\nВведите новое значение либо отмените редактирование значения ячейки клавишей Esc.", "Ошибка при заполнении численного поля", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        } //GridHelper_ErrorMessage

        /// <summary>
        /// Normalises typed numbers. Commas become points, whitespace is trimmed, and a leading
        /// point gets a zero, so " ,5 " becomes "0.5". Null or empty input returns the empty
        /// string.
        /// </summary>
        private string GridHelper_PreprocessStringWithNumber(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return String.Empty;
            }
            string str_with_point = str.Replace(',', '.');
            string str_trimmed = str_with_point.Trim();
            if (str_trimmed.Length > 0 && str_trimmed[0] == '.')
            {
                // For example, ".25" becomes "0.25".
                str_trimmed = '0'+str_trimmed;
            }
            return str_trimmed;
        } //GridHelper_PreprocessStringWithNumber

        /// <summary>
        /// Reports whether the edited text differs from the stored text. A non-empty new value
        /// counts as a change when String.Compare finds it different. An empty new value counts
        /// only if the old one was not empty. Both empty means no change. Old "4" and new "" is a
        /// change, which then fails as empty.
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
            else if (!String.IsNullOrEmpty(old_str))
            {
                return true;
            }
            return false;
        } //GridHelper_WasStringWithDecimalChanged

        /// <summary>
        /// Checks in fixed order: empty, not a number, not whole (when required), below min, above
        /// max. The first failure sets the message and returns false. For example, "2.5" fails as
        /// not whole because rounding gives 3, and "0" with min 1 fails the lower bound.
        /// </summary>
        private bool GridHelper_GetDecimalWithChecks(string new_str, bool must_be_integer, decimal min, decimal max, out decimal new_val, out string error_message)
        {
            new_val = 0L;
            if (String.IsNullOrWhiteSpace(new_str))
            {
                error_message = "Эта величина не может быть пустым значением";
                return false;
            }

            decimal value;
            if (!NumbersHelper.StringToDecimal(new_str, out value))
            {
                error_message = "Некорректное значение числа";
                return false;
            }
            // A value is whole when rounding leaves it unchanged. For example, 4.0 passes and 4.5
            // becomes 5 and fails.
            if (must_be_integer && value != Math.Round(value, MidpointRounding.AwayFromZero))
            {
                error_message = String.Format("Значение должно быть целым числом", min);
                return false;
            }
            // test lower bound
            if (min != GridHelper_IGNORED_MIN_VALUE && value < min)
            {
                error_message = String.Format("Значение не может быть меньше {0}", min);
                return false;
            }
            // test upper bound
            if (max != GridHelper_IGNORED_MAX_VALUE && value > max)
            {
                error_message = String.Format("Значение не может быть больше {0}", max);
                return false;
            }

            error_message = String.Empty;
            return true;
        } //GridHelper_GetDecimalWithChecks

        /// <summary>
        /// Resets the autosampler. After the reset the write button is disabled, so a vertical
        /// position must be read again before it can be written.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            try
            {
                this.absorptionDevice.AutoSampler_Reset();
                this.ReportOK();
            }
            catch (Exception exc)
            {
                this.ReportException(exc);
            }
            // Runs whether or not the reset succeeded.
            this.SetReadWriteValueAllowed(false);
        } //buttonReset_Click

        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            this.MoveDown();
            this.SetReadWriteValueAllowed(false);
        } //buttonMoveDown_Click

        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            this.MoveUp();
            this.SetReadWriteValueAllowed(false);
        } //buttonMoveUp_Click

        /// <summary>
        /// Sends the horizontal shift. The spinner's 0 to 65535 range matches the UInt16 argument.
        /// </summary>
        private void buttonSetShift_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            try
            {
                UInt16 arg = (UInt16)this.numHorizontalShift.Value;
                this.absorptionDevice.AutoSampler_SetHorizontalShift(arg);
                this.ReportOK();
            }
            catch (Exception exc)
            {
                this.ReportException(exc);
            }
        } //buttonSetShift_Click

        /// <summary>
        /// Reads the current vertical position into numReadValue. Only a successful read enables
        /// writing it back.
        /// </summary>
        private void buttonReadVerticalPosition_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            try
            {
                UInt16 result = this.absorptionDevice.AutoSampler_GetVerticalPosition();
                this.numReadValue.Value = result;
                this.ReportOK();
                // Allows buttonWriteVerticalPosition_Click to be used for the value just read.
                this.SetReadWriteValueAllowed(true);
            }
            catch (Exception exc)
            {
                this.ReportException(exc);
                this.SetReadWriteValueAllowed(false);
            }
        } //buttonReadVerticalPosition_Click

        /// <summary>
        /// Writes numReadValue as the vertical position. The button is enabled only after a
        /// successful read with no movement since.
        /// </summary>
        private void buttonWriteVerticalPosition_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            try
            {
                UInt16 arg = (UInt16)this.numReadValue.Value;
                this.absorptionDevice.AutoSampler_SetVerticalPosition(arg);
                this.ReportOK();
            }
            catch (Exception exc)
            {
                this.ReportException(exc);
            }
        } //buttonWriteVerticalPosition_Click

        /// <summary>
        /// Moves the carousel to numPosition, whose range 0 to 35 covers every slot including
        /// cleaning. It then clears the write permission as other moves do.
        /// </summary>
        private void buttonSetPosition_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            try
            {
                byte arg = (byte)this.numPosition.Value;
                this.absorptionDevice.AutoSampler_SetPosition(arg);
                this.ReportOK();
            }
            catch (Exception exc)
            {
                this.ReportException(exc);
            }
            this.SetReadWriteValueAllowed(false);
        } //buttonSetPosition_Click

        private void ReportOK()
        {
        } //ReportOK

        private void ReportException(Exception ex)
        {
        } //ReportException


        /// <summary>
        /// Shifts the snapshots on each tick: previous becomes a clone of the old current, and
        /// current a clone of the new status. A null status clears current. It then recolours the
        /// grid, so the current-probe highlight follows the run.
        /// </summary>
        private void OnStatusRead(AutoSamplerStatus status)
        {
            if (this.deviceCurrentStatus != null)
            {
                this.devicePreviousStatus = this.deviceCurrentStatus.Clone();
            }
            else
            {
                this.devicePreviousStatus = null;
            }

            if (status != null)
            {
                this.deviceCurrentStatus = status.Clone();
            }
            else
            {
                this.deviceCurrentStatus = null;
            }

            this.GUI_ColorProbesGrid();
        } //OnStatusRead   

        /// <summary>
        /// Replaces the plan with numProbesCount probes at slots 1 to N, numbered in order, each
        /// with numParallelsCount parallels and the selected default program. For example, 8 probes
        /// with 4 parallels give slots 1 to 8 and 32 measurements. A count of 0 gives an empty
        /// plan. The method then shows the run tab.
        /// </summary>
        private void buttonCreatePlan_Click(object sender, EventArgs e)
        {
            int probe_count = (int)this.numProbesCount.Value;
            int parallels_count = (int)this.numParallelsCount.Value;
            AbsorptionProgram program = this.comboBoxDefaultProgram.SelectedValue as AbsorptionProgram;
            this.probeList = new AutoSamplerProbeList();

            int sample_index = 1;
            // Slot numbers start at SLOT_USUAL_FIRST, and the spinner maximum of 34 keeps them
            // below SLOT_CLEANING.
            for (byte position = 1; position <= probe_count; position++)
            {
                string name = String.Format("Проба №{0}", sample_index);
                // A SelectedValue that is not a program gives a null program here.
                this.probeList.Add(new AutoSamplerProbe(position, AutoSamplerProbe.ProbeType.Probe, name, parallels_count, program));
                sample_index++;
            }

            this.UpdateProbesGrid();
            this.tabControlMain.SelectedTab = this.tabAuto;
        } //buttonCreatePlan_Click

        private void numProbesCount_ValueChanged(object sender, EventArgs e)
        {
            this.ConfigGUIFieldChanged();
        } //numProbesCount_ValueChanged

        /// <summary>
        /// Maps the run state to the status label. The waiting and moving states use different
        /// wording with and without a device.
        /// </summary>
        private void GUI_UpdateAutoStatus()
        {
            string str = String.Empty;
            if (this.runState == RunState.None)
            {
                str = "-";
            }
            else if (this.runState == RunState.Paused)
            {
                str = "Измерение на паузе"; 
            }
            else if (this.runState == RunState.StartWaiting)
            {
                if (this.autosamplerMode)
                {
                    str = "Ожидается запуск автодозатора";
                }
                else
                {
                    str = "Ожидается запуск";
                }
            }
            else if (this.runState == RunState.AutoSamplerMovingMeasurement ||
                     this.runState == RunState.AutoSamplerMovingCalibration)
            {
                if (this.autosamplerMode)
                {
                    str = "Автодозатор работает";
                }
                else
                {
                    str = "Подготовка";
                }
            }
            else if (this.runState == RunState.MeasurementRequested)
            {
                str = "Измерение запрошено";
            }
            else if (this.runState == RunState.Measurement)
            {
                str = "Измерение идёт";
            }
            else if (this.runState == RunState.MeasurementFinished)
            {
                str = "Измерение закончено";
            }
            this.labelAutoStatus.Text = str;
        } //GUI_UpdateAutoStatus

        /// <summary>
        /// During a run, shows the current probe and parallel (1-based), the share of parallels
        /// done, and a time estimate. Done parallels are those of earlier probes plus the earlier
        /// parallels of the current probe. For example, with parallels 3, 2 and 4 and a current
        /// position of probe 1, parallel 1, that is 3 + 1 = 4 of 9, or 44%. Outside a run every
        /// field is reset.
        /// </summary>
        private void GUI_UpdateAutoProgress()
        {
            if (this.IsAutoInProgress)
            {
                //- сколько проб выполнено
                this.labelAutoCurrentProbes.Text = String.Format("Текущая проба: {0} из {1}", this.autoCurrentProbeIndex + 1, this.probeList.Count);

                int parallels_count = this.probeList[this.autoCurrentProbeIndex].ParallelsCount;
                this.labelAutoCurrentParallels.Text = String.Format("Текущая параллельная: {0} из {1}", this.autoCurrentParallelIndex + 1, parallels_count);

                // Both counts cover every planned parallel, so probes with zero parallels add
                // nothing.
                int total_done_count = 0;
                int total_count = 0;

                for (int probe_index = 0; probe_index < this.probeList.Count; probe_index++)
                {
                    AutoSamplerProbe probe = this.probeList[probe_index];
                    for (int parallel_index = 0; parallel_index < probe.ParallelsCount; parallel_index++)
                    {
                        if (this.autoCurrentProbeIndex > probe_index)
                        {
                            total_done_count++;
                        }
                        else if (this.autoCurrentProbeIndex == probe_index)
                        {
                            if (this.autoCurrentParallelIndex > parallel_index)
                            {
                                total_done_count++;
                            }
                        }
                        total_count++;
                    }
                }

                if (total_count == 0)
                {
                    this.progressBarAuto.Value = 0;
                }
                else
                {
                    // Rounded half away from zero and clamped to the bar's range of 0 to 100.
                    decimal percent = 100 * (decimal)total_done_count / (decimal)total_count;
                    this.progressBarAuto.Value = Math.Max(0, Math.Min(100, (int)Math.Round(percent, MidpointRounding.AwayFromZero)));
                }

                // An estimate needs at least one finished parallel and both timestamps.
                if (total_done_count == 0 || this.autoStartTime == DateTime.MinValue || this.autoLastMeasurementFinishedTime == DateTime.MinValue)
                {
                    this.labelAutoTimeLeft.Text = "Оставшееся время пока не оценено";
                }
                else
                {
                    TimeSpan time_elapsed = DateTime.Now - this.autoStartTime;
                    TimeSpan time_during_completion = this.autoLastMeasurementFinishedTime - this.autoStartTime;
                    // Total time is scaled from completed work. For example, 4 of 9 done after 20
                    // minutes gives 20 × 9 / 4 = 45 minutes. If 22 minutes have now passed, 23
                    // minutes remain.
                    TimeSpan total_time = TimeSpan.FromTicks(time_during_completion.Ticks * total_count / total_done_count);
                    TimeSpan time_left = total_time - time_elapsed;
                    if (time_left > TimeSpan.Zero)
                    {
                        this.labelAutoTimeLeft.Text = String.Format("Осталось примерно {0}", time_left.ToString(@"h\:mm\:ss"));
                    }
                    else
                    {
                        this.labelAutoTimeLeft.Text = "Почти закончено";
                    }
                }
            }
            else
            {
                this.labelAutoCurrentProbes.Text = "-";
                this.labelAutoCurrentParallels.Text = "-";
                this.labelAutoTimeLeft.Text = "-";
                this.progressBarAuto.Value = this.progressBarAuto.Minimum;
            }
        } //GUI_UpdateAutoProgress

        /// <summary>
        /// Queues the moves for one normal measurement of the current probe, replacing anything
        /// queued before. It returns false only when the probe index is past the end of the plan.
        /// </summary>
        private bool SendAutoSamplerDeviceCommandsMeasurement()
        {
            if (this.autoCurrentProbeIndex >= this.probeList.Count)
            {
                return false;
            }

            // Each step starts from an empty queue, so leftovers from a previous step are dropped.
            this.autoSamplerDevice.ResetQueue();
            int cleaning_count = this.config.CleaningCount;
            UInt16 cleaning_steps = (UInt16)this.ConvertDispenserVolumeToSteps(this.config.CleaningVolume);
            UInt16 probe_steps = (UInt16)this.ConvertDispenserVolumeToSteps(this.config.ProbeVolume);
            UInt16 probe_taking_extra_steps = (UInt16)this.config.ProbeTakingExtraSteps;

            this.autoSamplerDevice.AddCommand_MoveUp();
            this.autoSamplerDevice.AddCommand_SetPosition(this.probeList[this.autoCurrentProbeIndex].Position);
            // Extra steps are drawn before the needle goes down, and they are added to the final
            // dispense so the dispenser ends empty.
            if (probe_taking_extra_steps > 0)
            {
                this.autoSamplerDevice.AddCommand_TakeProbe(probe_taking_extra_steps);
            }
            this.autoSamplerDevice.AddCommand_MoveDown();
            // Takes the probe, returns it, and takes it again, so one draw-and-return cycle comes
            // before the draw that is carried to slot 0.
            this.autoSamplerDevice.AddCommand_TakeProbe(probe_steps);
            this.autoSamplerDevice.AddCommand_GiveProbe(probe_steps);
            this.autoSamplerDevice.AddCommand_TakeProbe(probe_steps);
            this.autoSamplerDevice.AddCommand_MoveUp();
            this.autoSamplerDevice.AddCommand_SetPosition(AutoSampler.SLOT_BURNING);
            this.autoSamplerDevice.AddCommand_MoveDown();
            // Dispenses probe plus extra steps. For example, a probe volume of 5 at 0.1 per step
            // is 50 steps, and with 20 extra steps the dispense is 70.
            this.autoSamplerDevice.AddCommand_GiveProbe((UInt16)(probe_steps+probe_taking_extra_steps));
            // Waits before raising, for at most the capped time from
            // GetLimitedSleepTimeAfterGivingProbeCommand.
            this.autoSamplerDevice.AddCommand_Sleep(this.GetLimitedSleepTimeAfterGivingProbeCommand());
            this.autoSamplerDevice.AddCommand_MoveUp();

            //- cleaning
            AutoSampler.AddCleaningCommands(this.autoSamplerDevice, cleaning_count, cleaning_steps, probe_taking_extra_steps);

            // Ends parked over slot 0 after cleaning.
            this.autoSamplerDevice.AddCommand_SetPosition(AutoSampler.SLOT_BURNING);

            return true;
        } //SendAutoSamplerDeviceCommandsMeasurement

        /// <summary>
        /// Caps the configured pause after dispensing at 60000 ms, so a configured 90000 becomes
        /// 60000. The cap also fits the ushort command argument.
        /// </summary>
        private ushort GetLimitedSleepTimeAfterGivingProbeCommand()
        {
            UInt16 AutoSampler_SLEEP_TIME_IN_MS_MAX = 60 * 1000;
            return (ushort)Math.Min(this.config.SleepTimeInMsAfterGivingProbeCommand, AutoSampler_SLEEP_TIME_IN_MS_MAX);
        }

        /// <summary>
        /// Queues only a move to slot 0 before the calibration measurement. It always returns true.
        /// </summary>
        private bool SendAutoSamplerDeviceCommandsCalibration()
        {
            this.autoSamplerDevice.ResetQueue();

            this.autoSamplerDevice.AddCommand_SetPosition(AutoSampler.SLOT_BURNING);

            return true;
        } //SendAutoSamplerDeviceCommandsCalibration

        /// <summary>
        /// Semi-automatic prompt for the user to put in the current probe at the configured volume.
        /// It returns true for OK and false for Cancel, and the caller pauses the run on false.
        /// </summary>
        private bool RequestToManuallyPutProbe()
        {
            AutoSamplerProbe probe = this.probeList[this.autoCurrentProbeIndex];
            DialogResult res = MessageBox.Show(String.Format("Введите в кювету пробу №{0} ({1}) \nв объёме {2} мкл и нажмите кнопку OK", 
                this.autoCurrentProbeIndex + 1,
                probe.Name,
                this.config.ProbeVolume), 
                "Ручной ввод пробы", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            return (res == DialogResult.OK);           
        } //RequestToManuallyPutProbe

        /// <summary>
        /// Advances the run by at most one state per status tick. Most branches pause the run when
        /// the host is already busy or a device step fails.
        /// </summary>
        private void ProcessAuto()
        {
            // Nothing may start while the host is running a program or exposure.
            if (this.runState == RunState.StartWaiting)
            {
                if (this.isProgramInProgress || this.isExpositionInProgress)
                {
                    this.ForcePauseRun();
                }
                else
                {
                    // Switches to the probe's program, or restores the saved one, before any moves
                    // begin.
                    this.SetAbsorptionProgramIfNeeded();

                    // Without calibration, the run goes straight to the normal measurement moves.
                    // Otherwise it moves to slot 0 for a calibration measurement first.
                    if (this.config.CalibrationMeasurement == CalibrationMeasurementMode.None)
                    {
                        if (this.autosamplerMode && !this.SendAutoSamplerDeviceCommandsMeasurement())
                        {
                            this.ForcePauseRun();
                        }
                        else
                        {
                            this.SetRunState(RunState.AutoSamplerMovingMeasurement);
                        }
                    }
                    else
                    {
                        if (this.autosamplerMode && !this.SendAutoSamplerDeviceCommandsCalibration())
                        {
                            this.ForcePauseRun();
                        }
                        else
                        {
                            this.SetRunState(RunState.AutoSamplerMovingCalibration);
                        }
                    }
                }
            }
            else if (this.runState == RunState.AutoSamplerMovingCalibration ||
                     this.runState == RunState.AutoSamplerMovingMeasurement)
            {
                if (this.isProgramInProgress || this.isExpositionInProgress)
                {
                    this.ForcePauseRun();
                }
                else
                {
                    // One batch of queued commands is processed per tick. A failure pauses the
                    // run, and an empty queue means the moves are done. In semi-automatic mode the
                    // moves count as done at once.
                    if (this.autosamplerMode && !this.autoSamplerDevice.ProcessCommands())
                    {
                        this.ForcePauseRun();
                    }
                    else if (!this.autosamplerMode || this.autoSamplerDevice.IsCommandQueueEmpty)
                    {
                        // Moves done for calibration: the yellow calibration measurement is
                        // requested, and OnProgramStart later turns MeasurementRequested into
                        // Measurement.
                        if (this.runState == RunState.AutoSamplerMovingCalibration)
                        {
                            this.SetRunState(RunState.MeasurementRequested);
                            this.measurementType = MeasurementType.YellowStart;
                            AtomNET.MeasurementStartType start_type = AtomNET.MeasurementStartType.Calibration;
                            this.middleMan.MAIN_StartMeasurement(start_type);
                        }
                        else if (this.runState == RunState.AutoSamplerMovingMeasurement)
                        {
                            // In semi-automatic mode the user must confirm the probe is in place,
                            // and cancelling pauses the run.
                            if (!this.autosamplerMode && !this.RequestToManuallyPutProbe())
                            {
                                this.ForcePauseRun();
                            }
                            else
                            {
                                this.SetRunState(RunState.MeasurementRequested);
                                this.measurementType = MeasurementType.GreenStart;
                                AtomNET.MeasurementStartType start_type = AtomNET.MeasurementStartType.Normal;
                                this.middleMan.MAIN_StartMeasurement(start_type);
                            }
                        }
                    }
                }                
            }
            else if (this.runState == RunState.MeasurementRequested || 
                     this.runState == RunState.Measurement)
            {
            }
            else if (this.runState == RunState.MeasurementFinished)
            {
                // A finished calibration measurement is followed by the normal measurement moves
                // for the same probe and parallel. A finished normal measurement records its time
                // and advances to the next parallel, or ends the run when none is left.
                if (this.measurementType == MeasurementType.YellowStart)
                {
                    if (this.autosamplerMode && !this.SendAutoSamplerDeviceCommandsMeasurement())
                    {
                        this.ForcePauseRun();
                    }
                    else
                    {
                        this.SetRunState(RunState.AutoSamplerMovingMeasurement);
                    }
                }
                else if (this.measurementType == MeasurementType.GreenStart)
                {
                    // Feeds the remaining-time estimate in GUI_UpdateAutoProgress.
                    this.autoLastMeasurementFinishedTime = DateTime.Now;
                    if (this.MoveToNextParallelForStart())
                    {
                        this.StartAutoCurrentProbe();
                    }
                    else
                    {
                        this.RunFinished();
                    }
                }
            }
            else if (this.runState == RunState.None || this.runState == RunState.Paused)
            {
                // While idle or paused, leftover queued commands are still drained, such as the
                // MoveUp queued by AbortRun or by aborting a dilution. Failures are ignored here.
                if (this.autosamplerMode && !this.autoSamplerDevice.IsCommandQueueEmpty)
                {
                    this.autoSamplerDevice.ProcessCommands();
                }
            }
                
        } //ProcessAuto

        private void SetRunState(RunState state)
        {
            this.runState = state;
        } //SetRunState

        /// <summary>
        /// Ends a completed run through AbortRun and then tells the user with a modal message.
        /// </summary>
        private void RunFinished()
        {
            this.progressBarAuto.Value = this.progressBarAuto.Maximum;
            this.AbortRun();
            MessageBox.Show("Автоматические измерения успешно завершены.", "Окончание измерений", MessageBoxButtons.OK, MessageBoxIcon.Information);
        } //RunFinished

        /// <summary>
        /// Stops a run in any state. Unless the run is paused, the host's measurement mode is
        /// ended. The indices and times are reset, the queue is replaced with a single MoveUp for
        /// the idle branch of ProcessAuto to send, and the saved program is restored. Outside a run
        /// it only refreshes the GUI.
        /// </summary>
        private void AbortRun()
        {
            if (this.IsAutoInProgress)
            {
                // A paused run already left measurement mode in ForcePauseRun, so it is not ended
                // twice.
                if (this.runState != RunState.Paused)
                {
                    this.MeasurementMode_End();
                }
                this.ResetAutoState();
                if (this.autosamplerMode)
                {
                    // Dropping queued moves stops the sequence at the next command, and the MoveUp
                    // lifts the needle.
                    this.autoSamplerDevice.ResetQueue();
                    this.autoSamplerDevice.AddCommand_MoveUp();
                }
                // Undoes the per-probe program switching.
                this.RestoreAbsorptionProgramBeforeStartIfNeeded();
            }
            this.GUI_UpdateAll();
        } //AbortRun

        /// <summary>
        /// Enters the host's multiple-measurement mode and hides the title-bar buttons, so the form
        /// cannot be closed from there during a run. MeasurementMode_End reverses both.
        /// </summary>
        private void MeasurementMode_Start()
        {
            this.middleMan.APPLICATION_BeginMeasurementMode_MultipleMeasurements();
            // Restored in MeasurementMode_End.
            this.ControlBox = false;
        } //MeasurementMode_Start

        /// <summary>
        /// Leaves measurement mode. It is called on pause and on abort of a run that is not paused.
        /// </summary>
        private void MeasurementMode_End()
        {
            this.middleMan.APPLICATION_EndMeasurementMode();
            this.ControlBox = true;
        } //MeasurementMode_End

        /// <summary>
        /// Pauses a run, keeping the probe and parallel indices so Start resumes at the same
        /// parallel, and leaves measurement mode. Outside a run it only refreshes the GUI.
        /// </summary>
        private void ForcePauseRun()
        {
            if (this.IsAutoInProgress)
            {
                this.SetRunState(RunState.Paused);
                this.MeasurementMode_End();
            }
            this.GUI_UpdateAll();
        } //ForcePauseRun

        /// <summary>
        /// Refreshes every status label, tab and button group from the current flags.
        /// </summary>
        private void GUI_UpdateAll()
        {
            this.GUI_UpdateAutoStatus();
            this.GUI_UpdateAutoProgress();
            this.GUI_UpdateGUIAccess();
            this.GUI_UpdateAutoButtons();
            this.GUI_UpdateDilutionButtons();
        } //GUI_UpdateAll

        /// <summary>
        /// During a dilution the start button becomes the abort button and the dilution spinners
        /// are locked. Otherwise q is recalculated, and start is enabled only when q is within the
        /// limit and Cmin is below Cmax.
        /// </summary>
        private void GUI_UpdateDilutionButtons()
        {
            if (this.isDilutionInProgress)
            {
                this.buttonDilution_Start.Enabled = true;
                this.buttonDilution_Start.Text = "Прервать приготовление растворов";
                this.buttonDilution_Start.ImageKey = "stop";
                this.numDilutionCmin.Enabled = false;
                this.numDilutionCmax.Enabled = false;
                this.numDilutionFactorQ.Enabled = false;
                this.numDilutionParallelsCount.Enabled = false;
                this.numDilutionPointsCount.Enabled = false;
                this.numDilutionVCuvette.Enabled = false;
                this.numDilutionMixingCount.Enabled = false;
            }
            else
            {
                // Also sets the warning label and the button. The combined check below then has
                // the final say.
                bool good_factor_q = this.GUI_Dilution_RecalculateAndUpdateFactorQ();
                bool good_cmin_cmax = this.numDilutionCmin.Value < this.numDilutionCmax.Value;
                // Both conditions are required. For example, Cmin 10 with Cmax 10 keeps the button
                // disabled even though q = 1 is allowed.
                this.buttonDilution_Start.Enabled = good_factor_q && good_cmin_cmax; 
                this.buttonDilution_Start.Text = this.originalButtonDilution_Start_Text;
                this.buttonDilution_Start.ImageKey = "start";

                this.numDilutionCmin.Enabled = true;
                this.numDilutionCmax.Enabled = true;
                this.numDilutionFactorQ.Enabled = true;
                this.numDilutionParallelsCount.Enabled = true;
                this.numDilutionPointsCount.Enabled = true;
                this.numDilutionVCuvette.Enabled = true;
                this.numDilutionMixingCount.Enabled = true;
            }
        } //GUI_UpdateDilutionButtons

        /// <summary>
        /// In a run, Stop is always available. Start becomes Continue only while paused, and Pause
        /// only while running. Outside a run only Start is enabled.
        /// </summary>
        private void GUI_UpdateAutoButtons()
        {
            if (this.IsAutoInProgress)
            {
                this.buttonStop.Enabled = true;
                if (this.runState == RunState.Paused)
                {
                    this.buttonStart.Text = "Продолжить";
                    this.buttonStart.Enabled = true;
                    this.buttonPause.Enabled = false;
                }
                else
                {
                    this.buttonStart.Text = "Исполняется";
                    this.buttonStart.Enabled = false;
                    this.buttonPause.Enabled = true;
                }
            }
            else
            {
                this.buttonStart.Text = "Запустить";
                this.buttonStart.Enabled = true;
                this.buttonPause.Enabled = false;
                this.buttonStop.Enabled = false;
            }
        } //GUI_UpdateAutoButtons

        /// <summary>
        /// A run locks every tab but the run tab, and a dilution locks every tab but the dilution
        /// tab, so the two never share the command queue. Otherwise every tab is open.
        /// </summary>
        private void GUI_UpdateGUIAccess()
        {
            if (this.IsAutoInProgress)
            {
                this.tabAuto.Enabled = true;
                this.tabPlan.Enabled = false;
                this.tabManual.Enabled = false;
                this.tabCalibration.Enabled = false;
                this.tabDilution.Enabled = false;
            }
            else if (this.isDilutionInProgress)
            {
                this.tabAuto.Enabled = false;
                this.tabPlan.Enabled = false;
                this.tabManual.Enabled = false;
                this.tabCalibration.Enabled = false;
                this.tabDilution.Enabled = true;
            }
            else
            {
                this.tabAuto.Enabled = true;
                this.tabPlan.Enabled = true;
                this.tabManual.Enabled = true;
                this.tabCalibration.Enabled = true;
                this.tabDilution.Enabled = true;
            }
        } //GUI_UpdateGUIAccess

        /// <summary>
        /// True in every state except None, so a paused run still counts as in progress.
        /// </summary>
        public bool IsAutoInProgress
        {
            get
            {
                return this.runState != RunState.None;
            }
        } //IsAutoInProgress

        public bool IsAutoInProgressAndNotPaused
        {
            get
            {
                return this.IsAutoInProgress && !this.isAutoPaused;
            }
        } //IsAutoInProgressAndNotPaused

        private bool isAutoPaused
        {
            get
            {
                return this.runState == RunState.Paused;
            }
        } //isAutoPaused

        /// <summary>
        /// Starts a fresh run or resumes a paused one. Either way it only sets StartWaiting and
        /// enters measurement mode; the first device move happens on the next status tick in
        /// ProcessAuto. It is refused during a dilution or while the host is busy.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (this.isDilutionInProgress)
            {
                return;
            }
            if (this.isProgramInProgress || this.isExpositionInProgress)
            {
                return;
            }
            // Resuming keeps the start time, the saved program and the position, and skips the
            // start hook.
            if (this.runState == RunState.Paused)
            {
                // Revalidates the kept position, since parallels may have been edited during the
                // pause.
                if (this.FindCurrentParallelForStart())
                {
                    this.StartAutoCurrentProbe();
                    this.MeasurementMode_Start();
                }
            }
            else //- если бы не pause, то none
            {
                //- start from the 1st to the last
                this.ResetAutoState();

                // A null hook allows the start.
                bool is_start_possible = this.askIfStartPossibleDelegate == null || this.askIfStartPossibleDelegate(this.probeList);
                if (is_start_possible)
                {
                    // Base time for the remaining-time estimate.
                    this.autoStartTime = DateTime.Now;
                    // Done before any probe switches programs, so the host's own program is saved.
                    this.StoreAbsorptionProgramBeforeStartIfNeeded();

                    if (this.FindCurrentParallelForStart())
                    {
                        this.StartAutoCurrentProbe();
                        this.MeasurementMode_Start();
                    }
                }
            }
            this.GUI_UpdateAll();
        } //buttonStart_Click

        /// <summary>
        /// Advances to the parallel after the current one, moving on to the next probe that has any
        /// parallels left. For example, with parallels [2, 1, 3], position (0,1) becomes (1,0) and
        /// then (2,0). It returns false after the last parallel of the last probe.
        /// </summary>
        private bool MoveToNextParallelForStart()
        {
            int parallel_index = this.autoCurrentParallelIndex;
            int probe_start_index = this.autoCurrentProbeIndex;

            // The first probe tried is the current one, at the next parallel. Later probes start
            // at parallel 0.
            parallel_index = parallel_index + 1;
            for (int probe_index = probe_start_index; probe_index < this.probeList.Count; probe_index++)
            {
                AutoSamplerProbe probe = this.probeList[probe_index];
                if (parallel_index < probe.ParallelsCount)
                {
                    this.autoCurrentProbeIndex = probe_index;
                    this.autoCurrentParallelIndex = parallel_index;
                    return true;
                }
                // Probes with zero parallels are skipped because 0 is never below their count.
                parallel_index = 0;
            }
            return false;
        } //MoveToNextParallelForStart

        /// <summary>
        /// Like MoveToNextParallelForStart, but keeps the current position if it is still valid.
        /// For example, with parallels [0, 2] and position (0,0), it moves to (1,0). It returns
        /// false when no probe from the current one on has a parallel left, including an empty
        /// plan.
        /// </summary>
        private bool FindCurrentParallelForStart()
        {
            //- с какого начать
            int parallel_index = this.autoCurrentParallelIndex;

            for (int probe_index = this.autoCurrentProbeIndex; probe_index < this.probeList.Count; probe_index++)
            {
                AutoSamplerProbe probe = this.probeList[probe_index];
                if (parallel_index < probe.ParallelsCount)
                {
                    this.autoCurrentProbeIndex = probe_index;
                    this.autoCurrentParallelIndex = parallel_index;
                    return true;
                }
                parallel_index = 0;
            }
            return false;
        } //FindCurrentParallelForStart

        /// <summary>
        /// Only sets the state. ProcessAuto performs the start on the next status tick.
        /// </summary>
        private void StartAutoCurrentProbe()
        {
            this.SetRunState(RunState.StartWaiting);
        } //StartAutoCurrentProbe

        /// <summary>
        /// Returns the run to idle at the first probe with both timestamps cleared.
        /// </summary>
        private void ResetAutoState()
        {
            this.SetRunState(RunState.None);
            this.autoCurrentProbeIndex = 0;
            this.autoCurrentParallelIndex = 0;
            this.autoStartTime = DateTime.MinValue;
            this.autoLastMeasurementFinishedTime = DateTime.MinValue;
        } //ResetAutoState

        /// <summary>
        /// Saves the host's table automation mode and switches it off.
        /// AtomAutomationMode_ReturnBack restores it once.
        /// </summary>
        private void AtomAutomationMode_TurnOff()
        {
            this.atomAutomationMode = this.middleMan.TABLE_Automation_Get();
            this.middleMan.TABLE_Automation_TurnOff();
        } //AtomAutomationMode_TurnOff

        /// <summary>
        /// Restores the saved mode at most once, then marks nothing pending.
        /// </summary>
        private void AtomAutomationMode_ReturnBack()
        {
            if (this.atomAutomationMode != ATOM_AUTOMATION_MODE_ABSENT)
            {
                this.middleMan.TABLE_Automation_Set(this.atomAutomationMode);
                this.atomAutomationMode = ATOM_AUTOMATION_MODE_ABSENT;
            }
        } //AtomAutomationMode_ReturnBack

        /// <summary>
        /// Host callback when an exposure begins. During an active, unpaused run the table
        /// automation mode is saved and turned off for that exposure.
        /// </summary>
        public void OnExpositionStart()
        {
            this.isExpositionInProgress = true;
            if (this.IsAutoInProgressAndNotPaused)
            {
                this.AtomAutomationMode_TurnOff();
            }
        } //OnExpositionStart

        /// <summary>
        /// Host callback when an exposure is cancelled before starting. If the measurement was only
        /// requested, the run pauses. If it was already running, the run finishes once the program
        /// is also done.
        /// </summary>
        public void OnExpositionCanceledBeforeStart()
        {
            this.isExpositionInProgress = false;
            if (this.IsAutoInProgressAndNotPaused)
            {
                this.AtomAutomationMode_ReturnBack();
            }
   
            // A requested measurement that never started cannot complete, so the run pauses.
            if (this.runState == RunState.MeasurementRequested)
            {
                this.ForcePauseRun();
            }
            else if (this.runState == RunState.Measurement)
            {
                this.MaybeFullMeasurementFinished();
            }
        } //OnExpositionCanceledBeforeStart

        /// <summary>
        /// Host callback when an exposure ends. In an active, unpaused run, an interrupted read
        /// pauses the run. A normal measurement stores the spectrum under the probe's row, creating
        /// the row when the name is not found. The run then finishes once the program is also done.
        /// </summary>
        public void OnExpositionFinish(bool read_interrupted)
        {
            this.isExpositionInProgress = false;
            if (this.IsAutoInProgressAndNotPaused)
            {
                this.AtomAutomationMode_ReturnBack();
            }
            if (this.IsAutoInProgressAndNotPaused)
            {
                // A calibration measurement stores nothing here, so only normal measurements add
                // spectra.
                if (read_interrupted)
                {
                    this.ForcePauseRun();
                }
                else if (this.measurementType == MeasurementType.GreenStart)
                {
                    AutoSamplerProbe probe = this.probeList[this.autoCurrentProbeIndex];
                    int probe_id = -1;
                    // Probes are matched by name, so probes sharing a name share one table row.
                    TProbe tprobe = this.middleMan.DATAITEM_GetFirstProbeByName(probe.Name, true);
                    if (tprobe == null)
                    {
                        probe_id = this.middleMan.TABLE_Add_Probe(probe.Name, true);
                    }
                    else
                    {
                        probe_id = tprobe.ID;
                    }

                    // A negative ID means the row could not be found or added, and the spectrum is
                    // not stored.
                    if (probe_id >= 0)
                    {
                        // The comment holds the parallel number and count; for example, index 1 of
                        // 4 parallels gives 2 and 4.
                        string comment = String.Format("{0} из {1}", (this.autoCurrentParallelIndex + 1), probe.ParallelsCount);

                        this.middleMan.TABLE_AddCurrentSpectr(probe_id, comment, true);
                    }
                }
            }
            // Either end callback may come first, so completion is checked by both.
            if (this.runState == RunState.Measurement)
            {
                this.MaybeFullMeasurementFinished();
            }
        } //OnExpositionFinish

        /// <summary>
        /// Host callback when a program starts. It confirms a requested measurement by moving it
        /// into Measurement.
        /// </summary>
        public void OnProgramStart()
        {
            this.isProgramInProgress = true;
            if (this.runState == RunState.MeasurementRequested)
            {
                this.SetRunState(RunState.Measurement);
            }
        } //OnProgramStart

        /// <summary>
        /// Host callback when a program ends. A running measurement completes once the exposure is
        /// also done. A measurement still in the requested state pauses the run.
        /// </summary>
        public void OnProgramFinish()
        {
            this.isProgramInProgress = false;
            if (this.runState == RunState.Measurement)
            {
                this.MaybeFullMeasurementFinished();
            }
            else if (this.runState == RunState.MeasurementRequested)
            {
                this.ForcePauseRun();
            }
        } //OnProgramFinish

        /// <summary>
        /// Marks the measurement finished only when both program and exposure have ended. For
        /// example, if the program ends while the exposure still runs, the state stays Measurement
        /// until OnExpositionFinish calls here.
        /// </summary>
        public void MaybeFullMeasurementFinished()
        { 
            if (!this.isProgramInProgress && !this.isExpositionInProgress)
            {
                this.SetRunState(RunState.MeasurementFinished);
            }
        } //MaybeFullMeasurementFinished

        /// <summary>
        /// Host callback for an interrupted program. It pauses any active run.
        /// </summary>
        public void OnProgramInterrupted()
        {
            this.isProgramInProgress = false;
            this.ForcePauseRun();
        } //OnProgramInterrupted

        /// <summary>
        /// Saves the host's current program when custom programs are on and a getter exists.
        /// Otherwise the saved program is cleared, so a later restore does nothing. It returns
        /// whether a program was saved.
        /// </summary>
        public bool StoreAbsorptionProgramBeforeStartIfNeeded()
        {
            if (this.getCurrentAbsorptionProgram != null && this.config.UseCustomPrograms)
            {
                this.savedAbsorptionProgramBeforeStart = this.getCurrentAbsorptionProgram();
                return true;
            }
            else
            {
                this.savedAbsorptionProgramBeforeStart = null;
                return false;
            }
        } //StoreAbsorptionProgramBeforeStartIfNeeded

        /// <summary>
        /// Reapplies the saved program if there is one and a setter exists. It returns true only
        /// when the setter was called. The saved program is kept, so later restores apply it again.
        /// </summary>
        public bool RestoreAbsorptionProgramBeforeStartIfNeeded()
        {
            if (this.savedAbsorptionProgramBeforeStart == null)
            {
                return false;
            }
            if (this.setAbsorptionProgramDelegate == null)
            {
                return false;
            }
            this.setAbsorptionProgramDelegate(this.savedAbsorptionProgramBeforeStart);          
            return true;
        } //RestoreAbsorptionProgramBeforeStartIfNeeded

        /// <summary>
        /// Applies the current probe's program before its moves. This happens only with custom
        /// programs on, during a run, with a valid probe index and a setter. The placeholder
        /// program restores the saved one instead. It returns true once one of these is attempted.
        /// </summary>
        public bool SetAbsorptionProgramIfNeeded()
        {
            if (!this.config.UseCustomPrograms)
            {
                return false;
            }
            if (!this.IsAutoInProgress)
            {
                return false;
            }
            if (this.autoCurrentProbeIndex >= this.probeList.Count)
            {
                return false;
            }
            if (this.setAbsorptionProgramDelegate == null)
            {
                return false;
            }
            AbsorptionProgram program = this.probeList[this.autoCurrentProbeIndex].Program;
            // Compared by reference against the shared placeholder instance.
            if (program == EmptyAbsorptionProgram)
            {
                this.RestoreAbsorptionProgramBeforeStartIfNeeded();
            }
            else
            {
                this.setAbsorptionProgramDelegate(program);
            }
            return true;
        } //SetAbsorptionProgramIfNeeded

        /// <summary>
        /// Stops the run at once and restores the idle controls.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            this.AbortRun();
            this.GUI_UpdateAll();
        } //buttonStop_Click

        private void buttonPause_Click(object sender, EventArgs e)
        {
            this.ForcePauseRun();
            this.GUI_UpdateAll();
        } //buttonPause_Click

        /// <summary>
        /// Tells the host which measurement is requested, or None when no run is active or the run
        /// is paused.
        /// </summary>
        public MeasurementType GetExpositionType()
        {
            if (this.IsAutoInProgressAndNotPaused)
            {
                return this.measurementType;
            }
            else
            {
                return MeasurementType.None;
            }
        } //GetExpositionType

        /// <summary>
        /// Reports the configured calibration mode to the host only during an active, unpaused run,
        /// and None otherwise.
        /// </summary>
        public CalibrationMeasurementMode GetCalibrationMeasurementMode()
        {
            if (this.IsAutoInProgressAndNotPaused)
            {
                return this.config.CalibrationMeasurement;
            }
            else
            {
                return CalibrationMeasurementMode.None;
            }
        } //GetCalibrationMeasurementMode

        /// <summary>
        /// True only while a calibration measurement is requested or running and the configured
        /// mode is WithoutTemperature.
        /// </summary>
        public bool IsRunningYellowMeasurementWithoutTemperature()
        {
            if (this.IsAutoInProgressAndNotPaused && (this.runState == RunState.MeasurementRequested || this.runState == RunState.Measurement))
            {
                if (this.measurementType == MeasurementType.YellowStart && this.config.CalibrationMeasurement == CalibrationMeasurementMode.WithoutTemperature)
                {
                    return true;
                }
            }
            return false;         
        } //IsRunningYellowMeasurementWithoutTemperature

        /// <summary>
        /// Rounds to the nearest whole step, halves away from zero. For example, at 0.1 per step a
        /// volume of 5.05 is 50.5 steps and becomes 51. The step size in config must not be zero.
        /// </summary>
        public int ConvertDispenserVolumeToSteps(decimal volume)
        {
            return (int)Math.Round(volume / this.config.DispenserVolumeInMlOfOneStep, MidpointRounding.AwayFromZero);
        } //ConvertDispenserVolumeToSteps

        /// <summary>
        /// Exact inverse for whole steps. For example, 51 steps at 0.1 is 5.1.
        /// </summary>
        public decimal ConvertDispenserStepsToVolume(int steps)
        {
            return (decimal)steps * this.config.DispenserVolumeInMlOfOneStep;
        } //ConvertDispenserStepsToVolume

        /// <summary>
        /// Shared by the probe and cleaning volume spinners: snaps the value to whole steps, then
        /// saves it to config.
        /// </summary>
        private void numVolume_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown updown = sender as NumericUpDown;
            if (updown == null)
            {
                return;
            }
            this.numVolume_CorrectValue(updown);
            this.ConfigGUIFieldChanged();
        } //numVolume_ValueChanged

        /// <summary>
        /// In device mode, replaces a volume with the nearest volume a whole number of steps can
        /// deliver, clamped to the spinner's range. For example, at 0.1 per step, 5.04 becomes 50
        /// steps and so 5.0.
        /// </summary>
        private void numVolume_CorrectValue(NumericUpDown numeric_updown)
        {
            if (!this.autosamplerMode)
            {
                return;
            }
            decimal new_value = numeric_updown.Value;

            // The round trip through steps removes any fraction of a step.
            decimal new_value_steps_based = this.ConvertDispenserStepsToVolume(this.ConvertDispenserVolumeToSteps(new_value));
            
            decimal corrected_value = NumericUpDown_GetLimitedValue(numeric_updown, new_value_steps_based);
            // Writing only a changed value stops the ValueChanged this raises, because the second
            // pass finds the value already snapped.
            if (new_value != corrected_value)
            {
                numeric_updown.Value = corrected_value;
            }
        } //numVolume_CorrectValue

        /// <summary>
        /// Clamps a value into the spinner's Minimum and Maximum without changing the spinner.
        /// </summary>
        private decimal NumericUpDown_GetLimitedValue(NumericUpDown numeric_updown, decimal val)
        {
            if (val > numeric_updown.Maximum)
            {
                return numeric_updown.Maximum;
            }
            else if (val < numeric_updown.Minimum)
            {
                return numeric_updown.Minimum;
            }
            return val;
        } //NumericUpDown_GetLimitedValue

        /// <summary>
        /// Each plan field edit goes through ConfigGUIFieldChanged, which saves the config.
        /// </summary>
        private void checkBoxCustomPrograms_CheckedChanged(object sender, EventArgs e)
        {
            this.ConfigGUIFieldChanged();
        } //checkBoxCustomPrograms_CheckedChanged

        private void numCleaningCount_ValueChanged(object sender, EventArgs e)
        {
            this.ConfigGUIFieldChanged();
        } //numCleaningCount_ValueChanged

        private void numSpecimentsCount_ValueChanged(object sender, EventArgs e)
        {
            this.ConfigGUIFieldChanged();
        } //numSpecimentsCount_ValueChanged

        private void numParallelsCount_ValueChanged(object sender, EventArgs e)
        {
            this.ConfigGUIFieldChanged();
        } //numParallelsCount_ValueChanged

        /// <summary>
        /// Calibration mode edits are saved like any other plan field.
        /// </summary>
        private void comboBoxYellowMeasurement_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ConfigGUIFieldChanged();
        } //comboBoxYellowMeasurement_SelectedIndexChanged

        /// <summary>
        /// Stops status polling, so no further callbacks reach this form.
        /// </summary>
        private void AutoSampler_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.statusRequester.FinishAskAndGo();
        } //AutoSampler_FormClosed

        /// <summary>
        /// Moves the carousel to the manual slot number, from 0 to 35, right away without using the
        /// command queue.
        /// </summary>
        private void buttonManualSetPosition_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            byte position = (byte)this.numManualPosition.Value;
            this.SetPosition(position);
        } //buttonManualSetPosition_Click

        private void buttonManualSetPositionBurning_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            this.SetPosition(SLOT_BURNING);
        } //buttonManualSetPositionBurning_Click

        private void buttonManualSetPositionCleaning_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            this.SetPosition(SLOT_CLEANING);
        } //buttonManualSetPositionCleaning_Click

        /// <summary>
        /// Shared by the four manual dispenser spinners. Each handler sets the flag before updating
        /// its partner, so the partner's ValueChanged returns at once instead of writing back in a
        /// loop.
        /// </summary>
        private bool Suppress_ManualProbeVolume_ValueChanged = false;
        /// <summary>
        /// Derives whole steps from the typed volume, limited by the step spinner, then sets the
        /// volume to what those steps deliver. For example, at 0.1 per step, 5.04 becomes 50 steps
        /// and shows as 5.0.
        /// </summary>
        private void numManualProbeTakeVolume_ValueChanged(object sender, EventArgs e)
        {
            if (this.Suppress_ManualProbeVolume_ValueChanged)
            {
                return;
            }
            this.Suppress_ManualProbeVolume_ValueChanged = true;

            int steps = this.ConvertDispenserVolumeToSteps(this.numManualProbeTakeVolume.Value);
            int steps_limited = (int)this.NumericUpDown_GetLimitedValue(this.numManualProbeTakeSteps, steps);
            this.numManualProbeTakeSteps.Value = steps_limited;
            decimal volume_limited = this.ConvertDispenserStepsToVolume(steps_limited);
            // Also clamped, because the stepped volume can exceed the volume spinner's maximum.
            this.numManualProbeTakeVolume.Value = this.NumericUpDown_GetLimitedValue(this.numManualProbeTakeVolume, volume_limited);

            this.Suppress_ManualProbeVolume_ValueChanged = false;
        } //numManualProbeTakeVolume_ValueChanged

        /// <summary>
        /// Same as the take pair, for the give volume and its steps.
        /// </summary>
        private void numManualProbeGiveVolume_ValueChanged(object sender, EventArgs e)
        {
            if (this.Suppress_ManualProbeVolume_ValueChanged)
            {
                return;
            }
            this.Suppress_ManualProbeVolume_ValueChanged = true;

            int steps = this.ConvertDispenserVolumeToSteps(this.numManualProbeGiveVolume.Value);
            int steps_limited = (int)this.NumericUpDown_GetLimitedValue(this.numManualProbeGiveSteps, steps);
            this.numManualProbeGiveSteps.Value = steps_limited;
            decimal volume_limited = this.ConvertDispenserStepsToVolume(steps_limited);
            this.numManualProbeGiveVolume.Value = this.NumericUpDown_GetLimitedValue(this.numManualProbeGiveVolume, volume_limited);

            this.Suppress_ManualProbeVolume_ValueChanged = false;
        } //numManualProbeGiveVolume_ValueChanged

        /// <summary>
        /// Steps are already whole, so only the volume is derived and clamped. The give-steps
        /// handler below does the same for the give pair.
        /// </summary>
        private void numManualProbeTakeSteps_ValueChanged(object sender, EventArgs e)
        {
            if (this.Suppress_ManualProbeVolume_ValueChanged)
            {
                return;
            }
            this.Suppress_ManualProbeVolume_ValueChanged = true;

            decimal volume = this.ConvertDispenserStepsToVolume((int)this.numManualProbeTakeSteps.Value);
            this.numManualProbeTakeVolume.Value = this.NumericUpDown_GetLimitedValue(this.numManualProbeTakeVolume, volume);

            this.Suppress_ManualProbeVolume_ValueChanged = false;
        } //numManualProbeTakeSteps_ValueChanged

        private void numManualProbeGiveSteps_ValueChanged(object sender, EventArgs e)
        {
            if (this.Suppress_ManualProbeVolume_ValueChanged)
            {
                return;
            }
            this.Suppress_ManualProbeVolume_ValueChanged = true;

            decimal volume = this.ConvertDispenserStepsToVolume((int)this.numManualProbeGiveSteps.Value);
            this.numManualProbeGiveVolume.Value = this.NumericUpDown_GetLimitedValue(this.numManualProbeGiveVolume, volume);

            this.Suppress_ManualProbeVolume_ValueChanged = false;
        } //numManualProbeGiveSteps_ValueChanged

        /// <summary>
        /// Draws the given number of steps right away. The spinner maximum keeps it within one
        /// dispenser draw.
        /// </summary>
        private void buttonManualProbeTake_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            try
            {
                UInt16 arg = (UInt16)this.numManualProbeTakeSteps.Value;
                this.absorptionDevice.AutoSampler_TakeProbe(arg);
                this.ReportOK();
            }
            catch (Exception exc)
            {
                this.ReportException(exc);
            }
        } //buttonManualProbeTake_Click

        private void buttonManualProbeGive_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            try
            {
                UInt16 arg = (UInt16)this.numManualProbeGiveSteps.Value;
                this.absorptionDevice.AutoSampler_GiveProbe(arg);
                this.ReportOK();
            }
            catch (Exception exc)
            {
                this.ReportException(exc);
            }
        } //buttonManualProbeGive_Click

        /// <summary>
        /// Places the needle over slot 1 and lowers it, so the user can read and adjust the
        /// vertical position there. Cleaning and slot-0 buttons below do the same for their slots.
        /// </summary>
        private void buttonCalibrateVerticalPositionUsualFirst_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            this.SetPosition(SLOT_USUAL_FIRST);
            this.MoveDown();
            this.SetReadWriteValueAllowed(false);
        } //buttonCalibrateVerticalPositionUsualFirst_Click

        private void buttonCalibrateVerticalPositionCleaning_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            this.SetPosition(SLOT_CLEANING);
            this.MoveDown();
            this.SetReadWriteValueAllowed(false);
        } //buttonCalibrateVerticalPositionCleaning_Click

        private void buttonCalibrateVerticalPositionBurning_Click(object sender, EventArgs e)
        {
            if (this.absorptionDevice == null)
            {
                return;
            }
            this.SetPosition(SLOT_BURNING);
            this.MoveDown();
            this.SetReadWriteValueAllowed(false);
        } //buttonCalibrateVerticalPositionBurning_Click

        /// <summary>
        /// Only raises the needle.
        /// </summary>
        private void buttonCalibrateCarousel_Click(object sender, EventArgs e)
        {
            this.MoveUp();
            this.SetReadWriteValueAllowed(false);
        } //buttonCalibrateCarousel_Click

        /// <summary>
        /// Sends a move right away, bypassing the command queue. Exceptions are caught, so a failed
        /// move does not reach the caller. MoveUp and MoveDown below work the same way.
        /// </summary>
        private void SetPosition(byte position)
        {
            try
            {
                this.absorptionDevice.AutoSampler_SetPosition(position);
                this.ReportOK();
            }
            catch (Exception exc)
            {
                this.ReportException(exc);
            }
        } //SetPosition

        private void MoveUp()
        {
            try
            {
                this.absorptionDevice.AutoSampler_MoveUp();
                this.ReportOK();
            }
            catch (Exception exc)
            {
                this.ReportException(exc);
            }
        } //MoveUp

        private void MoveDown()
        {
            try
            {
                this.absorptionDevice.AutoSampler_MoveDown();
                this.ReportOK();
            }
            catch (Exception exc)
            {
                this.ReportException(exc);
            }
        } //MoveDown

        /// <summary>
        /// Stores the permission and mirrors it on the write button.
        /// </summary>
        private void SetReadWriteValueAllowed(bool allowed)
        {
            this.calibrationWriteValueAllowed = allowed;
            if (this.calibrationWriteValueAllowed)
            {
                this.buttonWriteCalibrationPosition.Enabled = true;
            }
            else
            {
                this.buttonWriteCalibrationPosition.Enabled = false;
            }
        } //SetReadWriteValueAllowed

        private void numDilutionCmin_ValueChanged(object sender, EventArgs e)
        {
            const decimal minimalCmaxForCmin = 2;
            decimal cmax_for_cmin = minimalCmaxForCmin * this.numDilutionCmin.Value;
            if (this.numDilutionCmax.Value < cmax_for_cmin)
            {
                if (cmax_for_cmin > this.numDilutionCmax.Maximum)
                {
                    this.numDilutionCmin.Value = this.numDilutionCmax.Maximum / minimalCmaxForCmin;
                }
                else
                {
                    this.numDilutionCmax.Value = cmax_for_cmin;
                }
            }
            this.GUI_UpdateAll();
        } //numDilutionCmin_ValueChanged

        /// <summary>
        /// Runs when the displayed factor q changes, which it is wired to. It keeps Cmin no larger
        /// than half of Cmax. For example, Cmax 10 with Cmin 6 sets Cmin to 5. If half of Cmax is
        /// below Cmin's minimum of 0.001, Cmax is raised to 0.002 instead.
        /// </summary>
        private void numDilutionCmax_ValueChanged(object sender, EventArgs e)
        {
            const decimal minimalCminForCmax = 2;
            // Dividing by two gives the largest Cmin allowed for the current Cmax.
            decimal cmin_for_cmax = this.numDilutionCmax.Value / minimalCminForCmax;
            if (this.numDilutionCmin.Value > cmin_for_cmax)
            {
                // Cmin cannot go below its spinner minimum, so Cmax is raised to fit instead.
                if (cmin_for_cmax < this.numDilutionCmin.Minimum)
                {
                    this.numDilutionCmax.Value = this.numDilutionCmin.Minimum * minimalCminForCmax;
                }
                else
                {
                    this.numDilutionCmin.Value = cmin_for_cmax;
                }
            }
            this.GUI_UpdateAll();
        } //numDilutionCmax_ValueChanged

        /// <summary>
        /// Computes q = (Cmax / Cmin) ^ (1 / (points − 1)), the ratio between neighbouring points.
        /// For example, Cmax 10, Cmin 1 and 3 points give √10 ≈ 3.162. It shows q clamped to the
        /// spinner's range, then enables start only when the unclamped q is within
        /// MaximalAllowedFactorQ.
        /// </summary>
        private bool GUI_Dilution_RecalculateAndUpdateFactorQ()
        {
            // Cmin's minimum of 0.001 keeps the divisor non-zero, and the points minimum of 2
            // keeps the exponent at most 1.
            double fQ = Math.Pow((double)(this.numDilutionCmax.Value / this.numDilutionCmin.Value), (double)(1 / (this.numDilutionPointsCount.Value - 1)));
            // Setting the value raises ValueChanged, which runs numDilutionCmax_ValueChanged. That
            // repeats only while the value keeps changing.
            this.numDilutionFactorQ.Value = this.NumericUpDown_GetLimitedValue(this.numDilutionFactorQ, (decimal)fQ);
            // The raw value is compared. For example, Cmax 100000, Cmin 0.001 and 2 points give q
            // = 1e8, which the spinner clamps but the check still rejects.
            if (fQ > MaximalAllowedFactorQ)
            {
                this.labelDilutionWarning_FactorQIsTooBig.Visible = true;
                this.buttonDilution_Start.Enabled = false;
                return false;
            }
            else
            {
                this.labelDilutionWarning_FactorQIsTooBig.Visible = false;
                this.buttonDilution_Start.Enabled = true;
                return true;
            }
        } //GUI_Dilution_RecalculateAndUpdateFactorQ

        /// <summary>
        /// Runs when the device reaches a queued pause point during a dilution. It shows the
        /// message for the device's pause ID. OK resumes the device and returns true. Cancel
        /// returns false, and the caller stops the dilution.
        /// </summary>
        private bool ProcessPauseDuringDilution()
        {
            this.isInPauseProcessingState = true;
            // Modal, so status ticks can arrive while the dialog is open; the flag set above makes
            // them skip ProcessDilution.
            if (DialogResult.OK == MessageBox.Show(global::AutoSampler.AutoSamplerPauseMessage.GetMessage(this.autoSamplerDevice.PauseID), "Ожидание действий пользователя", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1))
            {
                this.autoSamplerDevice.UnPause();
                this.isInPauseProcessingState = false;
                return true;
            }
            else
            {
                this.isInPauseProcessingState = false;
                return false;
            }
        } //ProcessPauseDuringDilution

        /// <summary>
        /// Clears the dilution flags and refreshes, which unlocks the other tabs and restores the
        /// start button.
        /// </summary>
        private void StopDilution()
        {
            this.isDilutionInProgress = false;
            this.isInPauseProcessingState = false;
            this.GUI_UpdateAll();
        } //StopDilution

        /// <summary>
        /// Advances a dilution once per status tick. A device pause opens the user dialog.
        /// Otherwise one batch of queued commands is processed. The dilution ends when that fails,
        /// when the user cancels at a pause, or when the queue is found empty.
        /// </summary>
        private void ProcessDilution()
        {
            if (!this.isDilutionInProgress)
            {
                return;
            }
            // A dialog is already open for the current pause.
            if (this.isInPauseProcessingState)
            {
                return;
            }
            // The device stops at the PauseExecution commands queued by
            // SendDelutionDeviceCommands.
            if (this.autosamplerMode && this.autoSamplerDevice.IsPaused)
            {
                bool continue_work = this.ProcessPauseDuringDilution();
                if (!continue_work)
                {
                    this.StopDilution();
                }
                return;
            }
            else if (this.autosamplerMode)
            {
                // Non-empty queue: keep processing. An empty queue on a later tick means every
                // command, or the MoveUp queued by an abort, has been sent.
                if (!this.autoSamplerDevice.IsCommandQueueEmpty)
                {
                    bool process_ok = this.autoSamplerDevice.ProcessCommands();
                    if (!process_ok)
                    {
                        this.StopDilution();
                        return;
                    }
                }
                else
                {
                    // Ends the dilution only after the tick that found the queue empty.
                    this.StopDilution();
                }
            }
        } //ProcessDilution

        /// <summary>
        /// Queues a serial dilution over slots 1 to N, with slot N as the source. First every lower
        /// slot gets solvent from the cleaning slot. Then a fraction is carried from each slot to
        /// the next lower one, with mixing after each carry, so every slot ends q times more dilute
        /// than the one above it. It returns false without queuing a full plan when the settings
        /// cannot work.
        /// </summary>
        private bool SendDelutionDeviceCommands()
        {
            this.autoSamplerDevice.ResetQueue();

            int probe_count = (int)this.numDilutionPointsCount.Value;
            // N must leave room for slot 0 and the cleaning slot, so it runs from 2 to
            // AutoSampler_TotalPositions − 2.
            if (probe_count < 2 || probe_count > AbsorptionDevice.AutoSampler_TotalPositions - 2)
            {
                return false;
            }

            // Tracks liquid left in the cleaning slot: a full slot of 10000 with a reserve of
            // 1000. When a draw would cut into the reserve, the user is paused to refill it.
            int burning_tank_volume_in_steps = this.ConvertDispenserVolumeToSteps(10000m);
            int burning_tank_volume_reserve_in_steps = this.ConvertDispenserVolumeToSteps(1000m);

            // The source is the highest slot, and the lowest slot ends most dilute.
            byte last_position = (byte)probe_count;
            byte first_position = 1;
            byte source_position = last_position;
            byte cleaning_position = AutoSampler.SLOT_CLEANING;

            int mixing_count = (int)this.numDilutionMixingCount.Value;
            UInt16 mixing_volume_in_steps = (UInt16)this.ConvertDispenserVolumeToSteps(this.numDilutionMixingVolume.Value);
            // Mixing needs both a non-zero count and a non-zero volume.
            bool do_mixing = mixing_count > 0 && mixing_volume_in_steps > 0;

            // Same q as the display, but N − 1 is converted to decimal before dividing. A q of 1
            // or less means Cmax does not exceed Cmin, and nothing is queued.
            decimal factor_q = (decimal)Math.Pow((double)(this.numDilutionCmax.Value / this.numDilutionCmin.Value), (double)(1m / (decimal)(probe_count - 1)));
            if (factor_q <= 1)
            {
                return false;
            }

            int parallels_count = (int)this.numDilutionParallelsCount.Value;
            // Target volume per slot is enough for every parallel plus 50. For example, 50 with 3
            // parallels gives 200.
            decimal cuvette_volume = this.numDilutionVCuvette.Value * parallels_count + 50;
            int cuvette_volume_in_steps = this.ConvertDispenserVolumeToSteps(cuvette_volume);

            // Fraction F = V / (q − 1) and solvent S = F × (q − 1). Each slot holding S that
            // receives F is diluted by F / (F + S) = 1/q. For example, V 200 and q 2 give F = S =
            // 200, and every carry halves the concentration.
            decimal source_fraction_volume_in_ml = this.ConvertDispenserStepsToVolume(cuvette_volume_in_steps) / (factor_q - 1);
            int source_fraction_volume_in_steps = this.ConvertDispenserVolumeToSteps(source_fraction_volume_in_ml);
            // Solvent is derived from the rounded fraction, so F and S keep the ratio q − 1 in
            // whole steps.
            int solvent_volume_in_steps = (int)Math.Round(source_fraction_volume_in_steps * (factor_q - 1), MidpointRounding.AwayFromZero);
            decimal burning_tank_volume_max_in_ml = 2000;
            int burning_tank_volume_max_in_steps = this.ConvertDispenserVolumeToSteps(burning_tank_volume_max_in_ml);
            // One slot briefly holds S + F, which must not exceed 2000. For example, q 1.05 with V
            // 200 needs F = 4000 and is refused.
            if (solvent_volume_in_steps + source_fraction_volume_in_steps > burning_tank_volume_max_in_steps)
            {
                MessageBox.Show(String.Format("В ходе авторазбавления будет превышен максимально допустимый объём вещества в пробирке ({0} мкл)", burning_tank_volume_max_in_ml), "Авторазбавление невозможно начать", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            UInt16 probe_taking_extra_steps = (UInt16)this.config.ProbeTakingExtraSteps;

            int burning_tank_volume_current_in_steps;
            UInt16 take_steps;

            this.autoSamplerDevice.AddCommand_MoveUp();
            // Pause point before any liquid moves. ProcessDilution shows its message and waits for
            // the user.
            this.autoSamplerDevice.AddCommand_PauseExecution(1);

            burning_tank_volume_current_in_steps = burning_tank_volume_in_steps;

            //добавляем объём разбавителя в каждую позицию перед исходной
            int burning_tank_solvent_current_in_steps;
            // Solvent goes into slots N − 1 down to 1. The source slot gets none.
            for (int position_index = (int)source_position - 1; position_index >= (int)first_position; position_index--)
            {
                burning_tank_solvent_current_in_steps = solvent_volume_in_steps;
                while (burning_tank_solvent_current_in_steps > 0)
                {
                    // A volume larger than one draw is moved in several trips. For example, with a
                    // 1000-step limit, 2500 goes as 1000, 1000 and 500.
                    take_steps = (UInt16)Math.Min(burning_tank_solvent_current_in_steps, AbsorptionDevice.Dispenser_MaximumStepsToTakeProbe - probe_taking_extra_steps);
                    // Refill pause. The counter is reset to full once the user continues.
                    if ((burning_tank_volume_current_in_steps - take_steps < burning_tank_volume_reserve_in_steps))
                    {
                        this.autoSamplerDevice.AddCommand_PauseExecution(1);
                        burning_tank_volume_current_in_steps = burning_tank_volume_in_steps;
                    }
                    this.autoSamplerDevice.AddCommand_SetPosition(cleaning_position);
                    if (probe_taking_extra_steps > 0)
                    {
                        this.autoSamplerDevice.AddCommand_TakeProbe(probe_taking_extra_steps);
                    }
                    this.autoSamplerDevice.AddCommand_MoveDown();
                    this.autoSamplerDevice.AddCommand_TakeProbe(take_steps);
                    this.autoSamplerDevice.AddCommand_MoveUp();
                    this.autoSamplerDevice.AddCommand_SetPosition((byte)position_index);
                    this.autoSamplerDevice.AddCommand_MoveDown();
                    // Dispenses the draw plus the extra steps taken first, so the dispenser ends
                    // empty, as in every transfer here.
                    this.autoSamplerDevice.AddCommand_GiveProbe((UInt16)(take_steps + probe_taking_extra_steps));
                    this.autoSamplerDevice.AddCommand_Sleep(this.GetLimitedSleepTimeAfterGivingProbeCommand());
                    this.autoSamplerDevice.AddCommand_MoveUp();
                    burning_tank_volume_current_in_steps -= take_steps;
                    burning_tank_solvent_current_in_steps -= take_steps;
                }
            }

            //добавляем количество, объёмом source fraction - цикл разбавления
            for (int sub_index = (int)source_position; sub_index > first_position; sub_index--)
            {
                // Carries F from slot sub_index to sub_index − 1, for slots N down to 2, in draws
                // no larger than one dispenser fill.
                burning_tank_solvent_current_in_steps = source_fraction_volume_in_steps;
                while (burning_tank_solvent_current_in_steps > 0)
                {
                    take_steps = (UInt16)Math.Min(burning_tank_solvent_current_in_steps, AbsorptionDevice.Dispenser_MaximumStepsToTakeProbe - probe_taking_extra_steps);

                    this.autoSamplerDevice.AddCommand_SetPosition((byte)sub_index);
                    if (probe_taking_extra_steps > 0)
                    {
                        this.autoSamplerDevice.AddCommand_TakeProbe(probe_taking_extra_steps);
                    }
                    this.autoSamplerDevice.AddCommand_MoveDown();
                    this.autoSamplerDevice.AddCommand_TakeProbe(take_steps);
                    this.autoSamplerDevice.AddCommand_MoveUp();
                    this.autoSamplerDevice.AddCommand_SetPosition((byte)(sub_index - 1));
                    this.autoSamplerDevice.AddCommand_MoveDown();
                    this.autoSamplerDevice.AddCommand_GiveProbe((UInt16)(take_steps + probe_taking_extra_steps));
                    this.autoSamplerDevice.AddCommand_Sleep(this.GetLimitedSleepTimeAfterGivingProbeCommand());
                    this.autoSamplerDevice.AddCommand_MoveUp();
                    burning_tank_solvent_current_in_steps -= take_steps;
                }
                // Parks over the slot just diluted, then mixes it by drawing and returning the
                // mixing volume the set number of times.
                this.autoSamplerDevice.AddCommand_SetPosition((byte)(sub_index - 1));
                if (do_mixing)
                {
                    this.autoSamplerDevice.AddCommand_MoveDown();
                    for (int i = 0; i < mixing_count; i++)
                    {
                        this.autoSamplerDevice.AddCommand_TakeProbe(mixing_volume_in_steps);
                        this.autoSamplerDevice.AddCommand_GiveProbe(mixing_volume_in_steps);
                    }
                    this.autoSamplerDevice.AddCommand_MoveUp();
                }
            }

            // Dilution uses its own cleaning count and volume, not the plan's.
            int cleaning_count = (int)this.numDilutionCleaningCount.Value;
            UInt16 cleaning_steps = (UInt16)this.ConvertDispenserVolumeToSteps(this.numDilutionCleaningVolume.Value);

            AutoSampler.AddCleaningCommands(this.autoSamplerDevice, cleaning_count, cleaning_steps, probe_taking_extra_steps);

            this.autoSamplerDevice.AddCommand_SetPosition(AutoSampler.SLOT_BURNING);

            return true;
        } //SendDelutionDeviceCommands

        /// <summary>
        /// Queues a needle wash at the cleaning slot. A count of 0 queues nothing. A count c makes
        /// c draws: the first, c − 1 return-and-draw pairs, then a final return that includes the
        /// extra steps. For example, c = 2 gives take, give, take, give+extra.
        /// </summary>
        private static void AddCleaningCommands(AutoSamplerDevice autoSamplerDevice, int cleaning_count, ushort cleaning_steps, ushort probe_taking_extra_steps)
        {
            if (cleaning_count > 0)
            {
                autoSamplerDevice.AddCommand_SetPosition(AutoSampler.SLOT_CLEANING);
                if (probe_taking_extra_steps > 0)
                {
                    autoSamplerDevice.AddCommand_TakeProbe(probe_taking_extra_steps);
                }
                autoSamplerDevice.AddCommand_MoveDown();
                autoSamplerDevice.AddCommand_TakeProbe(cleaning_steps);
                // Starts at 1 because the first draw is queued above.
                for (int cleaning_index = 1; cleaning_index < cleaning_count; cleaning_index++)
                {
                    autoSamplerDevice.AddCommand_GiveProbe(cleaning_steps);
                    autoSamplerDevice.AddCommand_TakeProbe(cleaning_steps);
                }
                // The extra steps drawn before lowering are returned with the last dispense.
                autoSamplerDevice.AddCommand_GiveProbe((UInt16)(cleaning_steps + probe_taking_extra_steps));
                autoSamplerDevice.AddCommand_MoveUp();
            }
        } //AddCleaningCommands

        /// <summary>
        /// Copies the dilution's parallels, point count and cuvette volume into the plan spinners.
        /// Their change handlers save the values to config, and the volume is snapped to whole
        /// steps.
        /// </summary>
        private void CopyDilutionSettingsToThePlan()
        {
            this.numParallelsCount.Value = this.numDilutionParallelsCount.Value;
            this.numProbesCount.Value = this.numDilutionPointsCount.Value;
            this.numProbeVolume.Value = this.numDilutionVCuvette.Value;
        } //CopyDilutionSettingsToThePlan

        /// <summary>
        /// Toggles dilution. Start queues the full sequence and locks the other tabs. Pressing
        /// again while a dilution runs replaces the queue with a single MoveUp. The dilution stays
        /// in progress until ProcessDilution finds that queue empty and calls StopDilution. It is
        /// refused during a run or while the host is busy.
        /// </summary>
        private void buttonDilution_Start_Click(object sender, EventArgs e)
        {
            if (this.IsAutoInProgress || this.isProgramInProgress || this.isExpositionInProgress)
            {
                return;
            }
            // Starting a dilution: a refused plan leaves no partial queue behind.
            if (!this.isDilutionInProgress)
            {
                if (this.autosamplerMode && !this.SendDelutionDeviceCommands())
                {
                    // Drops commands queued before the settings were rejected.
                    this.autoSamplerDevice.ResetQueue();
                    return;
                }
                this.isDilutionInProgress = true;
                this.CopyDilutionSettingsToThePlan();
            }
            else
            {
                // Abort: the MoveUp lifts the needle, and the empty queue that follows ends the
                // dilution on a later tick.
                if (this.autosamplerMode)
                {
                    this.autoSamplerDevice.ResetQueue();
                    this.autoSamplerDevice.AddCommand_MoveUp();
                }
            }
            this.GUI_UpdateAll();
        } //buttonDilution_Start_Click

        /// <summary>
        /// Any dilution setting change recalculates q and the start button state.
        /// </summary>
        private void numDilutionSettings_ValueChanged(object sender, EventArgs e)
        {
            this.GUI_UpdateDilutionButtons();
        } //numDilutionSettings_ValueChanged
    }

}
