/*
 * Declares the state and the host entry points of a Windows Forms user control that a plugin host
 * loads through AtomPluginNetBaseClass. The fields hold what the rest of this partial class works
 * on: the method being edited, the probe plan, the device object, status snapshots, autosampler,
 * mirror and gas-stage settings, statistics and event-suppression flags, plus the designer's
 * controls. Construction builds the control tree, registers an application-wide thread exception
 * handler and tries to create a plot collector. The host then hands over its MiddleMan and calls
 * ATOM_FormFirstTimeCreate, which runs the remaining setup in a fixed sequence.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using HardwareDevice_ICP;

namespace ICPSpectrometerGUI
{
    public partial class MainUserControl : AtomPluginNet.AtomPluginNetBaseClass, AtomPluginNet.IMeasurementEventReceiverNet
    {
        #region Fields
        //***************************************
        protected Stuff.MyExceptionManager myExceptionManager = new Stuff.MyExceptionManager();
        /// <summary>
        /// Host-supplied MiddleMan. It is null until the host calls ATOM_SetMiddleMan, and a later
        /// call simply replaces the stored reference.
        /// </summary>
        private AtomNET.MiddleMan middleMan;

        /// <summary>
        /// Starts at DateTime.MinValue rather than at a real clock reading.
        /// </summary>
        private DateTime expositionStartedTime = DateTime.MinValue;

        /// <summary>
        /// Флаг о том, что идет нормальная экспозиция и в этот момент нельзя вызывать serviceSettings_Save
        /// </summary>
        private bool isExpositionInProgress = false;
        /// <summary>
        /// These three lifecycle flags all start false. Neither the constructor nor
        /// ATOM_FormFirstTimeCreate touches them.
        /// </summary>
        private bool pluginWasOpenedAtLeastOnce = false;
        private bool pluginIsVisible = false;
        private bool pluginAutorunWasMade = false;
        
        /// <summary>
        /// Created together with the control. ATOM_FormFirstTimeCreate later runs
        /// Config_Initialization and then Config_OnChanged, before any other setup step.
        /// </summary>
        protected Config config = new Config();
        /// <summary>
        /// Field initializers set this to ExternalNameDefault before the constructor body runs.
        /// ATOM_Plugin_GetExternalName returns this field, so the constructor's first line reads
        /// back the same value.
        /// </summary>
        protected string externalName = ExternalNameDefault;
        /// <summary>
        /// Tooltip text for the host panel. The constructor copies externalName into it, so it
        /// starts equal to the external name.
        /// </summary>
        private string panelAtomTooltip = string.Empty;

        //***************************************
        private HardwareDevice_ICP.ICPStageList guiStagesForEditing = null;
        /// <summary>
        /// Created with the control, so code that reads the current method never starts from null.
        /// </summary>
        private ICPMethod currentMethod = new ICPMethod();
        /// <summary>
        /// Also created eagerly. ATOM_FormFirstTimeCreate runs ServiceSettings_Initialization and
        /// ServiceSettings_OnChanged only after the config pair has finished.
        /// </summary>
        private ServiceSettings serviceSettings = new ServiceSettings();
        /// <summary>
        /// Null at construction. ATOM_FormFirstTimeCreate calls CreateICPDevice, so code that runs
        /// before that host callback can still find this field null.
        /// </summary>
        private ICPDevice icpDevice = null;

        /// <summary>
        /// Has no initializer, so it is null until ATOM_FormFirstTimeCreate reaches
        /// InitAndStartStatusRequester, which runs after CreateICPDevice.
        /// </summary>
        private StatusRequester statusRequester;
        /// <summary>
        /// Current and previous status are kept side by side. Neither has an initializer.
        /// </summary>
        private ICPStatus deviceCurrentStatus;
        private ICPStatus devicePreviousStatus;
        private FormPlasmaControl formPlasmaControl = null;
        /// <summary>
        /// Starts at -1, which lies outside any zero-based index, so no stage index is preselected.
        /// </summary>
        private int guiSelectedStage = -1;
        /// <summary>
        /// Two spellings of the blank probe name, one Russian and one English. They are readonly
        /// instance fields, not constants.
        /// </summary>
        private readonly string BlankProbeName     = "Бланк";
        private readonly string BlankProbeNameEng  = "Blank";
        /// <summary>
        /// The probe plan. It is created with the control, and ATOM_FormFirstTimeCreate calls
        /// GenerateDefaultProbeList only after PrepareMethodsDirectory.
        /// </summary>
        private PlanProbeList probeList = new PlanProbeList();

        /// <summary>
        /// Both helper objects are created eagerly, so neither is null when the host callbacks run.
        /// </summary>
        private AuxiliaryStuffNet.AtomWindowWrapper atomWindowWrapper = new AuxiliaryStuffNet.AtomWindowWrapper();
        private MeasurementHelper measurementHelper = new MeasurementHelper();
        /// <summary>
        /// Request flags for a measurement and for a plasma start. Both are false at construction.
        /// </summary>
        private bool measurementRequested = false;
        private bool plasmaStartWasRequested = false;

        /// <summary>
        /// Protected, so derived classes can read or set it. It starts at -1.
        /// </summary>
        protected int atomAutomationMode = -1;

        /// <summary>
        /// Public statistics fields. The current plasma working time starts at TimeSpan.Zero, and
        /// the last working time starts at the Statistics_LastPlasmaWorkingTime_NoneValue marker.
        /// </summary>
        public TimeSpan Statistics_PlasmaWorkingTime_Current = TimeSpan.Zero;
        public DateTime Statistics_LastPlasmaWorkingTime = Statistics_LastPlasmaWorkingTime_NoneValue;

        /// <summary>
        /// Axial and radial mirror view values as kept for the GUI. Both start at 0.
        /// </summary>
        private int mirrorViewStepsInGUIAxial = 0;
        private int mirrorViewStepsInGUIRadial = 0;

        // === AUTOSAMPLER ===
        private Autosampler2D.AutosamplerBackend autosamplerBackend;
        /// <summary>
        /// Starts null, as does formPlasmaControl. The autosamplerBackend field above has no
        /// initializer at all.
        /// </summary>
        private Autosampler2D.GUI.FormAutoSampler formAutosampler = null;
        //***************************************
        private ICPPlotCollector icpPlotCollector;

        //***************************************
        // Вспомогательные переменные
        private const int DefaultProbesList = 10;
        /// <summary>
        /// Default of 3 parallels per probe. It pairs with DefaultProbesList (10) just above.
        /// </summary>
        private const int DefaultParallelsCount = 3;
        /// <summary>
        /// Sentinel -1 for "no measured probe". It is protected, so derived classes use the same
        /// marker.
        /// </summary>
        protected const int InvalidProbeMeasuredIndex = -1;
        /// <summary>
        /// Starts at InvalidProbeMeasuredIndex rather than 0, so index 0 is not taken for an
        /// earlier measured probe.
        /// </summary>
        protected int previousProbeMeasuredIndex = InvalidProbeMeasuredIndex;
        /// <summary>
        /// Starts true, so the probe grid is editable until code clears this flag.
        /// </summary>
        private bool isEditOfProbesGridAllowed = true;
        //***************************************
        // Флаги для отключения событий
        private bool IgnoreDataErrors = false;
        /// <summary>
        /// Every suppression flag here starts false, so the matching handlers run normally until
        /// code sets a flag.
        /// </summary>
        private bool gridProbes_SelectionChanged_Suppressed = false;
        private bool gridProbes_CellValueChanged_Suppressed = false;
        private bool suppressMethodValueChanged = false;
        /// <summary>
        /// Sits among the suppression flags but is a separate state flag. It also starts false.
        /// </summary>
        private bool multipleMeasurementsStarted = false;
        private bool suppressRadioButtonMirrorViews_CheckedChanged = false;
        private bool suppressMirrorViewValue_Events = false;

        /// <summary>
        /// Autosampler state. The autosampler is off by default, and a wrong-state counter starts
        /// at 0. The counter pairs with a fixed limit of 10, which is held in a readonly field
        /// rather than a const.
        /// </summary>
        private bool autosamplerEnabled = false;
        private int autosamlerWrongStateTimes = 0;
        private readonly int AutosamplerWrongStateTimes_Limit = 10;
        /// <summary>
        /// Suppression flag for comboBoxServiceSettingsGases_SelectedStage. Like the others, it
        /// starts false.
        /// </summary>
        private bool suppress_comboBoxServiceSettingsGases_SelectedStage_SelectedIndexChanged = false;
        //***************************************

        private TModulePage    modulePage = TModulePage.Method;
        /// <summary>
        /// Starts null. The modulePage field above starts at Method, the same page that
        /// ATOM_FormFirstTimeCreate selects in its last step.
        /// </summary>
        private MovingForm     currentMovingForm = null;
        #endregion

        #region Designer fields
        /// <summary>
        /// None of the designer fields below has an initializer, so each one is null until the
        /// constructor's InitializeComponent call. Code that runs earlier must not touch them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.TableLayoutPanel tableMainInside;
        private System.Windows.Forms.TableLayoutPanel tableMainBottom;
        private System.Windows.Forms.Panel panelLine;
        private System.Windows.Forms.Label labelPageTitle;
        private System.Windows.Forms.TabPage tabPageMethod;
        private System.Windows.Forms.ImageList imageHintButton;
        /// <summary>
        /// Declared with the custom MyTabControl type, unlike tabControlEditMethod and
        /// tabControlServiceSettings, which use the stock TabControl.
        /// </summary>
        private MyTabControl tabControlMain;
        private System.Windows.Forms.TableLayoutPanel tablePageMethod;
        private System.Windows.Forms.TableLayoutPanel tableMethodSelectedMethod;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.Button buttonMethodOpen;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.Button buttonMethodNew;
        private System.Windows.Forms.TableLayoutPanel tableMethodEdit;
        private System.Windows.Forms.Button buttonMethodEdit;
        private System.Windows.Forms.PictureBox pictureBoxDevice;
        private System.Windows.Forms.ToolTip toolTipHint;
        private System.Windows.Forms.TableLayoutPanel tablePlan;
        /// <summary>
        /// The probe plan grid. The flags gridProbes_SelectionChanged_Suppressed and
        /// gridProbes_CellValueChanged_Suppressed are named after its SelectionChanged and
        /// CellValueChanged events.
        /// </summary>
        private System.Windows.Forms.DataGridView gridProbes;
        private System.Windows.Forms.TableLayoutPanel tableStepsEdit;
        private System.Windows.Forms.Button buttonProbesRemove;
        private System.Windows.Forms.ImageList imagesMain;
        private System.Windows.Forms.Button buttonProbesAdd;
        private System.Windows.Forms.Button buttonProbesMoveUp;
        private System.Windows.Forms.Button buttonProbesMoveDown;
        private System.Windows.Forms.ToolTip toolTipButtons;
        private System.Windows.Forms.TabPage tabPageEditMethod;
        private System.Windows.Forms.TableLayoutPanel tablePageEditMethod;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
        private System.Windows.Forms.Button buttonEditMethodCancel;
        private System.Windows.Forms.TabControl tabControlEditMethod;
        private System.Windows.Forms.TabPage tabPageEditMethodMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel28;
        private System.Windows.Forms.GroupBox groupBoxMethodPump_NormalMode_Times;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel30;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel31;
        private System.Windows.Forms.CheckBox checkBoxMethodProbe_WashingTurbo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel32;
        private System.Windows.Forms.CheckBox checkBoxMethodProbe_TakeTurbo;
        private System.Windows.Forms.NumericUpDown numMethodProbe_WashingTime;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.NumericUpDown numMethodProbe_TakeTime;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.NumericUpDown numMethodProbe_StabilizingTime;
        private System.Windows.Forms.TableLayoutPanel tableMethodPump_NormalMode_General;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.NumericUpDown numMethodProbe_PumpSpeed;
        private System.Windows.Forms.TabPage tabPageEditMethodPlasmaSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel36;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel38;
        private System.Windows.Forms.CheckBox checkBoxMethodPlasma_OpticsBlow;
        private System.Windows.Forms.CheckBox checkBoxMethodPlasma_AuxiliaryO2;
        private System.Windows.Forms.NumericUpDown numMethodPlasma_FlowSpeed_Nebulizer;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel40;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.NumericUpDown numMethodPlasma_Power;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel41;
        private System.Windows.Forms.NumericUpDown numMethodPlasma_FlowSpeed_Auxiliary;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.NumericUpDown numMethodPlasma_FlowSpeed_Plasma;
        private System.Windows.Forms.TextBox textBoxMethodName;
        private System.Windows.Forms.Label labelMethodNameStatus;
        private System.Windows.Forms.TableLayoutPanel tableMethodName;
        /// <summary>
        /// File dialogs for saving and opening method files.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialogMethod;
        private System.Windows.Forms.OpenFileDialog openFileDialogMethod;
        private System.Windows.Forms.ImageList imageMarker;
        private System.Windows.Forms.Button buttonEditMethodSaveAs;
        private System.Windows.Forms.Button buttonEditMethodSave;
        private System.Windows.Forms.TabPage tabPageServiceSettings;
        private System.Windows.Forms.TableLayoutPanel tablePageServiceSettings;
        private System.Windows.Forms.TabControl tabControlServiceSettings;
        private System.Windows.Forms.TabPage tabPageServiceSettingsPlasma;
        private System.Windows.Forms.TableLayoutPanel tableServiceSettingsMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tablePageServiceSettingsBottom;
        private System.Windows.Forms.Button buttonServiceSettingsOK;
        private System.Windows.Forms.Button buttonServiceSettingsCancel;
        private System.Windows.Forms.Button buttonContinueWithMethod;
        private System.Windows.Forms.TableLayoutPanel tableMethodOpenOrNew;
        /// <summary>
        /// Both are System.Windows.Forms timers, so their Tick events are raised on the UI thread,
        /// where controls can be updated directly.
        /// </summary>
        private System.Windows.Forms.Timer timerPumpSpeedBackToNormal;
        private System.Windows.Forms.Timer timerMultiMeasurement_ProgressUpdater;
        private System.Windows.Forms.TabPage tabPageAnalysis;
        private System.Windows.Forms.TableLayoutPanel tablePageAnalysis;
        private System.Windows.Forms.TableLayoutPanel tableMeasurementsTop;
        private System.Windows.Forms.TableLayoutPanel tableMeasurementsProgress;
        private System.Windows.Forms.TableLayoutPanel tableAnalysisCommandsBorder;
        private System.Windows.Forms.TableLayoutPanel tableMeasurementsProgressCommandsInner;
        private System.Windows.Forms.TableLayoutPanel tableMeasurementProgressTotal;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.ProgressBar analysisTotalProgressBar;
        private System.Windows.Forms.Label labelTotalProgressText;
        private System.Windows.Forms.TableLayoutPanel tableMeasurementsButtons;
        private System.Windows.Forms.Button buttonMeasurementsStart;
        private System.Windows.Forms.Button buttonMeasurementsStop;
        private System.Windows.Forms.Button buttonAnalysisCommandButton;
        private System.Windows.Forms.Label labelAnalysisCommandText;
        private System.Windows.Forms.ProgressBar progressBarAnalysisState;
        private System.Windows.Forms.ImageList imagesProcessButtons;
        private System.Windows.Forms.Button buttonAnalysisPlasmaStopAfterFinished;
        private System.Windows.Forms.TableLayoutPanel tableTopButtons;
        private System.Windows.Forms.Button buttonGoToPageMethod;
        private System.Windows.Forms.Button buttonGoToPageServiceSettings;
        private System.Windows.Forms.Button buttonGoToPageAnalysis;
        private System.Windows.Forms.Button buttonShowPlasmaControl;
        private System.Windows.Forms.Button button5howWebCamera;
        private System.Windows.Forms.Panel panelAnalysisCommand;
        private System.Windows.Forms.Panel panelAnalysisCommandPlasmaOff;
        private System.Windows.Forms.TableLayoutPanel tableAnalysisCommandPlasmaOff;
        private System.Windows.Forms.Panel panelAnalysisCommandContinue;
        private System.Windows.Forms.TableLayoutPanel tableAnalysisCommandContinue;
        private System.Windows.Forms.Panel panelAnalysisCommandProgressor;
        private System.Windows.Forms.TableLayoutPanel tableAnalysisCommandProgressor;
        private System.Windows.Forms.ImageList imagesToolbarButtons;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox14;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox20;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.PictureBox pictureBox16;
        private System.Windows.Forms.PictureBox pictureBox18;
        private System.Windows.Forms.PictureBox pictureBox17;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.Button buttonProbesAddBlank;
        /// <summary>
        /// Probe grid columns: index, name, number of parallels and number of parallels done.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParallelsCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParallelsDone;
        private System.Windows.Forms.PictureBox pictureBox39;
        private System.Windows.Forms.CheckBox checkBoxMethodProbe_PumpAutoStop;
        private System.Windows.Forms.TabPage tabPageServiceSettingsPlasmaView;
        private System.Windows.Forms.TableLayoutPanel tableServiceSettingsPlasmaView;
        private System.Windows.Forms.GroupBox groupBoxMirrorCalibrationRadial;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox pictureBox46;
        private System.Windows.Forms.TabPage tabPagePlasmaView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private System.Windows.Forms.TableLayoutPanel tableMirrorRadialView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.TrackBar trackBarMirrorRadialView;
        private System.Windows.Forms.NumericUpDown numMirrorRadialViewValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TableLayoutPanel tableMirrorAxialView;
        private System.Windows.Forms.PictureBox pictureBoxMirrorAxialView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private System.Windows.Forms.TrackBar trackBarMirrorAxialView;
        private System.Windows.Forms.NumericUpDown numMirrorAxialViewValue;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton radioButtonMirrorAxialView;
        private System.Windows.Forms.RadioButton radioButtonMirrorRadialView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.PictureBox pictureBox45;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.PictureBox pictureBox44;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TabPage tabPageServiceSettingsStatistics;
        private System.Windows.Forms.TableLayoutPanel tableServiceSettingsStatistics;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
        private System.Windows.Forms.Label labelServiceSettingsStatistics_PlasmaStarts_Total;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBox47;
        private System.Windows.Forms.PictureBox pictureBox48;
        private System.Windows.Forms.Label labelServiceSettingsStatistics_PlasmaStarts_Successful;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel21;
        private System.Windows.Forms.Label labelServiceSettingsStatistics_PlasmaWorkingTime_Current;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.PictureBox pictureBox49;
        private System.Windows.Forms.PictureBox pictureBox50;
        private System.Windows.Forms.Label labelServiceSettingsStatistics_PlasmaWorkingTime_Total;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox42;
        /// <summary>
        /// Axial mirror calibration inputs: From, To, StepSize, ZeroValue and DefaultValue. The
        /// radial set further down has the same five inputs.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationAxial_From;
        private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationAxial_To;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationAxial_StepSize;
        private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationAxial_ZeroValue;
        private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationAxial_DefaultValue;
        private System.Windows.Forms.PictureBox pictureBox55;
        private System.Windows.Forms.PictureBox pictureBox56;
        private System.Windows.Forms.PictureBox pictureBox57;
        private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationRadial_From;
        private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationRadial_To;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationRadial_StepSize;
        private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationRadial_ZeroValue;
        private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationRadial_DefaultValue;
        private System.Windows.Forms.PictureBox pictureBox52;
        private System.Windows.Forms.PictureBox pictureBox53;
        private System.Windows.Forms.PictureBox pictureBox54;
        private System.Windows.Forms.TableLayoutPanel tableMirrorManualControl;
        private System.Windows.Forms.Button buttonMirrorTestSetPosition;
        private System.Windows.Forms.Button buttonMirrorTestFindZero;
        private System.Windows.Forms.NumericUpDown numMirrorTestSetPosition;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button buttonMirrorAxialViewValueSetNow;
        private System.Windows.Forms.Button buttonMirrorRadialViewValueSetNow;
        private System.Windows.Forms.PictureBox pictureBoxMirrorRadialView;
        private System.Windows.Forms.TrackBar trackBarPlaceHolder;
        private System.Windows.Forms.TabPage tabPageServiceSettingsAutoSampler;
        private System.Windows.Forms.TableLayoutPanel tableServiceSettingsAutoSampler;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.PictureBox pictureBox58;
        /// <summary>
        /// Check box for turning autosampler use on or off in the service settings.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxServiceAutosamplerUse;
        private System.Windows.Forms.TableLayoutPanel tableConnectionMain;
        private System.Windows.Forms.TableLayoutPanel tableConnectionStatusOn;
        private System.Windows.Forms.TableLayoutPanel tableDeviceInfo;
        private System.Windows.Forms.Label labelInfoFirmwareDate;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label labelInfoFirmwareVersion;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label labelInfoTemperature;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label labelInfoVoltage;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label labelFirmwareMaxY;
        private System.Windows.Forms.Label labelFirmwareMaxX;
        private System.Windows.Forms.Label labelConnectionOn;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Label label36;
        /// <summary>
        /// Port and IP inputs that sit with buttonConnect in the connection panel.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numAddressPort;
        private System.Windows.Forms.ComboBox comboBoxAddressIP;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TableLayoutPanel tableConnectionStatusOff;
        private System.Windows.Forms.Label labelConnectionOff;
        private System.Windows.Forms.Button buttonAutosampler;
        /// <summary>
        /// Custom DropDownButton that sits next to contextMenuStripProbesImport. That menu has two
        /// items, one for import from a table and one from the clipboard.
        /// </summary>
        private DropDownButton dropDownButtonImport;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripProbesImport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProbeImport_FromTable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProbeImport_FromClipboard;
        private System.Windows.Forms.CheckBox checkBoxServiceMirrorCalibration_AllowRadial;
        private System.Windows.Forms.TabPage tabPageServiceSettingsGasStages;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel22;
        /// <summary>
        /// Gas-stage editor controls: eight valve check boxes (Valve0 to Valve7), seven stage times
        /// (Time0 to Time6) and six stage powers (Power1 to Power6). Several are declared out of
        /// numeric order.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxServiceSettingsGases_Valves;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel26;
        private System.Windows.Forms.PictureBox pictureBox59;
        private System.Windows.Forms.PictureBox pictureBox60;
        private System.Windows.Forms.PictureBox pictureBox61;
        private System.Windows.Forms.PictureBox pictureBox62;
        private System.Windows.Forms.PictureBox pictureBox63;
        private System.Windows.Forms.PictureBox pictureBox64;
        private System.Windows.Forms.PictureBox pictureBox65;
        private System.Windows.Forms.CheckBox checkBoxServiceSettingsGases_Valve1;
        private System.Windows.Forms.CheckBox checkBoxServiceSettingsGases_Valve0;
        private System.Windows.Forms.CheckBox checkBoxServiceSettingsGases_Valve2;
        private System.Windows.Forms.CheckBox checkBoxServiceSettingsGases_Valve3;
        private System.Windows.Forms.CheckBox checkBoxServiceSettingsGases_Valve4;
        private System.Windows.Forms.CheckBox checkBoxServiceSettingsGases_Valve5;
        private System.Windows.Forms.CheckBox checkBoxServiceSettingsGases_Valve6;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Time0;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Time1;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Power1;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Power2;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Power3;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Time2;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Time3;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Time4;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Time5;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Time6;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Power6;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Power5;
        private System.Windows.Forms.NumericUpDown numServiceSettings_Power4;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Button buttonServiceSettings_GasStage0;
        private System.Windows.Forms.Button buttonServiceSettings_GasStage1;
        private System.Windows.Forms.Button buttonServiceSettings_GasStage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button buttonServiceSettings_GasStage4;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.CheckBox checkBoxServiceSettingsGases_Valve7;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.GroupBox groupBoxServiceSettingsGases_Flows;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel29;
        private System.Windows.Forms.PictureBox pictureBox35;
        private System.Windows.Forms.PictureBox pictureBox34;
        private System.Windows.Forms.PictureBox pictureBox33;
        private System.Windows.Forms.NumericUpDown numServiceSettingsGases_FlowAuxiliary;
        private System.Windows.Forms.NumericUpDown numServiceSettingsGases_FlowPlasma;
        private System.Windows.Forms.NumericUpDown numServiceSettingsGases_FlowNebulizer;
        private System.Windows.Forms.GroupBox groupBoxServiceSettingsGases_LimitFlows;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel27;
        private System.Windows.Forms.PictureBox pictureBox38;
        private System.Windows.Forms.PictureBox pictureBox37;
        private System.Windows.Forms.PictureBox pictureBox36;
        /// <summary>
        /// Each of the three gas flows (auxiliary, plasma, nebulizer) has a check box and a numeric
        /// limit.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxServiceSettingsGases_Check_FlowAuxiliary;
        private System.Windows.Forms.NumericUpDown numServiceSettingsGases_Limit_FlowAuxiliary;
        private System.Windows.Forms.NumericUpDown numServiceSettingsGases_Limit_FlowPlasma;
        private System.Windows.Forms.CheckBox checkBoxServiceSettingsGases_Check_FlowPlasma;
        private System.Windows.Forms.CheckBox checkBoxServiceSettingsGases_Check_FlowNebulizer;
        private System.Windows.Forms.NumericUpDown numServiceSettingsGases_Limit_FlowNebulizer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        /// <summary>
        /// Chooses the gas stage being edited. Its SelectedIndexChanged handling is tied to
        /// suppress_comboBoxServiceSettingsGases_SelectedStage_SelectedIndexChanged.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxServiceSettingsGases_SelectedStage;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.GroupBox groupBoxMethodPump_TwoPumpsMode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBox11;
        /// <summary>
        /// Two-pump mode inputs: a duration in minutes, plus a start speed and a finish speed for
        /// each of the two pumps.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numMethodProbe_TwoPumpsMode_Time_Minutes;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.NumericUpDown numMethodProbe_TwoPumpsMode_Pump1_StartSpeed;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.NumericUpDown numMethodProbe_TwoPumpsMode_Pump2_StartSpeed;
        private System.Windows.Forms.NumericUpDown numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed;
        private System.Windows.Forms.NumericUpDown numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.CheckBox checkBoxMethodProbe_TwoPumpsMode_Use;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.PictureBox pictureBox22;
        private System.Windows.Forms.TabPage tabPageServiceSettingsMirror;
        private System.Windows.Forms.TableLayoutPanel tableServiceSettingsMirror;
        /// <summary>
        /// Mirror service options: overall use, use for dark signal measurement, and separate
        /// plasma view positions.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxMirror_UseForDarkSignalMeasurement;
        private System.Windows.Forms.CheckBox checkBoxMirror_UseDifferentPlasmaViewPositions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.CheckBox checkBoxMirror_Use;
        private System.Windows.Forms.TableLayoutPanel tableMirrorServiceSettings;
        private System.Windows.Forms.TabPage tabPageEditMethodMultiExposition;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel23;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel25;
        private System.Windows.Forms.PictureBox pictureBox25;
        private System.Windows.Forms.CheckBox checkBoxMethodMultiExposition_IUse;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel37;
        /// <summary>
        /// Multi-exposition step grid. Regime and FreqDiv each have a text column whose name ends
        /// in Show, next to a combo-box column, with a time column between them.
        /// </summary>
        private System.Windows.Forms.DataGridView gridMethodMultiExposition_Steps;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRegimeShow;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnRegime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFreqDivShow;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnFreqDiv;
        #endregion

        /// <summary>
        /// Builds the control in this order: names first, then InitializeComponent, then the host
        /// sizing flags, the global exception hook and the flicker fix, and last the plot
        /// collector. A failure in the plot collector is reported but does not abort construction.
        /// </summary>
        public MainUserControl()
        {
            // Field initializers have already set externalName, and this override returns that
            // same field, so the assignment leaves the value unchanged.
            externalName = ATOM_Plugin_GetExternalName();
            panelAtomTooltip = externalName;

            InitializeComponent();

            // Both sizing flags are switched off together, for the horizontal and vertical
            // directions.
            AtomModuleAutoSizeHorizontally = false;
            AtomModuleAutoSizeVertically = false;

            // Application.ThreadException is a static, application-wide event. The subscription
            // therefore belongs to the application rather than to this control, and each
            // constructed instance adds one more. The handler is the static
            // MyExceptionManager.OnThreadException, not the myExceptionManager instance field. The
            // event covers unhandled exceptions raised on Windows Forms UI threads.
            System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Stuff.MyExceptionManager.OnThreadException);
            // Called only after InitializeComponent, when the controls exist.
            FixControlFlickering();

            // If ICPPlotCollector's constructor throws, the exception is shown in a message box
            // and icpPlotCollector stays null. The control still finishes constructing.
            try
            {
                // Receives the internal name and the external name, both read through the host
                // name callbacks.
                icpPlotCollector = new ICPPlotCollector(ATOM_Plugin_GetInternalName(), ATOM_Plugin_GetExternalName());
            }
            catch (Exception ex)
            {
                AuxiliaryStuffNet.MyMessageBox.ShowException(ex, "Ошибка при инициализации сборщика графиков");
            }
        }

        /// <summary>
        /// Host callback for the display name. It returns externalName, which starts as
        /// ExternalNameDefault.
        /// </summary>
        public override string ATOM_Plugin_GetExternalName()
        {
            return externalName;
        }

        /// <summary>
        /// Host callback for the internal name. It returns the internalName member unchanged, and
        /// the constructor also passes that value to ICPPlotCollector.
        /// </summary>
        public override string ATOM_Plugin_GetInternalName()
        {
            return internalName;
        }

        /// <summary>
        /// Host callback that hands over the MiddleMan. It only stores the reference, and nothing
        /// in this method calls into it.
        /// </summary>
        public override void ATOM_SetMiddleMan(AtomNET.MiddleMan _middleman)
        {
            middleMan = _middleman;
        }

        /// <summary>
        /// Host callback for the first-time creation of the window. Each settings object is
        /// initialized and then has its OnChanged step run immediately, with config before service
        /// settings. The methods directory is prepared before the default probe list is generated.
        /// The device is created before the status requester is initialized and started. The Method
        /// page is selected last, once all of that has run.
        /// </summary>
        public override void ATOM_FormFirstTimeCreate()
        {
            Config_Initialization();
            Config_OnChanged();

            ServiceSettings_Initialization();
            ServiceSettings_OnChanged();

            PrepareMethodsDirectory();
            GenerateDefaultProbeList();

            CreateICPDevice();
            InitAndStartStatusRequester();

            // Selects the same page that the modulePage field starts with, this time explicitly
            // through SetModulePage.
            SetModulePage(TModulePage.Method);
        }

        /// <summary>
        /// Returns the constant 21 on every call, regardless of any instance state.
        /// </summary>
        public override UInt64 ATOM_Plugin_GetWindowPluginFlags()
        {
            return 21;
        }

        public override void ATOM_OnDestroy()
        {
        }
    }
}
