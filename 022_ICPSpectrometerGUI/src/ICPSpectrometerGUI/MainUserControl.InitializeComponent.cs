/*
 * Builds the main screen's control tree, applying localized resources and wiring event handlers.
 */
using System;
using System.Text;

namespace ICPSpectrometerGUI
{
    public partial class MainUserControl : AtomPluginNet.AtomPluginNetBaseClass, AtomPluginNet.IMeasurementEventReceiverNet
    {
        /// <summary>
        /// Finishes by calling InitializeComponentPart2, Part3 and Part4 in that order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableMainInside = new System.Windows.Forms.TableLayoutPanel();
            this.tableMainBottom = new System.Windows.Forms.TableLayoutPanel();
            this.panelLine = new System.Windows.Forms.Panel();
            this.labelPageTitle = new System.Windows.Forms.Label();
            this.tabControlMain = new ICPSpectrometerGUI.MyTabControl();
            this.tabPageMethod = new System.Windows.Forms.TabPage();
            this.tablePageMethod = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxDevice = new System.Windows.Forms.PictureBox();
            this.tableMethodOpenOrNew = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonMethodNew = new System.Windows.Forms.Button();
            this.imagesMain = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.buttonMethodOpen = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableMethodSelectedMethod = new System.Windows.Forms.TableLayoutPanel();
            this.buttonContinueWithMethod = new System.Windows.Forms.Button();
            this.tableMethodEdit = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.buttonMethodEdit = new System.Windows.Forms.Button();
            this.tableMethodName = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxMethodName = new System.Windows.Forms.TextBox();
            this.labelMethodNameStatus = new System.Windows.Forms.Label();
            this.tabPageEditMethod = new System.Windows.Forms.TabPage();
            this.tablePageEditMethod = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlEditMethod = new System.Windows.Forms.TabControl();
            this.tabPageEditMethodPlasmaSettings = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel36 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel38 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.checkBoxMethodPlasma_OpticsBlow = new System.Windows.Forms.CheckBox();
            this.checkBoxMethodPlasma_AuxiliaryO2 = new System.Windows.Forms.CheckBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel40 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label69 = new System.Windows.Forms.Label();
            this.numMethodPlasma_Power = new System.Windows.Forms.NumericUpDown();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel41 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.numMethodPlasma_FlowSpeed_Auxiliary = new System.Windows.Forms.NumericUpDown();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.numMethodPlasma_FlowSpeed_Nebulizer = new System.Windows.Forms.NumericUpDown();
            this.numMethodPlasma_FlowSpeed_Plasma = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.tabPageEditMethodMain = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel28 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxMethodPump_TwoPumpsMode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.numMethodProbe_TwoPumpsMode_Time_Minutes = new System.Windows.Forms.NumericUpDown();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.numMethodProbe_TwoPumpsMode_Pump1_StartSpeed = new System.Windows.Forms.NumericUpDown();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.label63 = new System.Windows.Forms.Label();
            this.numMethodProbe_TwoPumpsMode_Pump2_StartSpeed = new System.Windows.Forms.NumericUpDown();
            this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed = new System.Windows.Forms.NumericUpDown();
            this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed = new System.Windows.Forms.NumericUpDown();
            this.pictureBox22 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.checkBoxMethodProbe_TwoPumpsMode_Use = new System.Windows.Forms.CheckBox();
            this.groupBoxMethodPump_NormalMode_Times = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel30 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox20 = new System.Windows.Forms.PictureBox();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel31 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.checkBoxMethodProbe_WashingTurbo = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel32 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.checkBoxMethodProbe_TakeTurbo = new System.Windows.Forms.CheckBox();
            this.numMethodProbe_WashingTime = new System.Windows.Forms.NumericUpDown();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.numMethodProbe_TakeTime = new System.Windows.Forms.NumericUpDown();
            this.label57 = new System.Windows.Forms.Label();
            this.numMethodProbe_StabilizingTime = new System.Windows.Forms.NumericUpDown();
            this.tableMethodPump_NormalMode_General = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox39 = new System.Windows.Forms.PictureBox();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.checkBoxMethodProbe_PumpAutoStop = new System.Windows.Forms.CheckBox();
            this.label59 = new System.Windows.Forms.Label();
            this.numMethodProbe_PumpSpeed = new System.Windows.Forms.NumericUpDown();
            this.tabPagePlasmaView = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.tableMirrorRadialView = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.trackBarPlaceHolder = new System.Windows.Forms.TrackBar();
            this.buttonMirrorRadialViewValueSetNow = new System.Windows.Forms.Button();
            this.numMirrorRadialViewValue = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.trackBarMirrorRadialView = new System.Windows.Forms.TrackBar();
            this.pictureBoxMirrorRadialView = new System.Windows.Forms.PictureBox();
            this.tableMirrorAxialView = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxMirrorAxialView = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.trackBarMirrorAxialView = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.numMirrorAxialViewValue = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonMirrorAxialViewValueSetNow = new System.Windows.Forms.Button();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox44 = new System.Windows.Forms.PictureBox();
            this.radioButtonMirrorAxialView = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox45 = new System.Windows.Forms.PictureBox();
            this.radioButtonMirrorRadialView = new System.Windows.Forms.RadioButton();
            this.tabPageEditMethodMultiExposition = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel23 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel25 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox25 = new System.Windows.Forms.PictureBox();
            this.checkBoxMethodMultiExposition_IUse = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel37 = new System.Windows.Forms.TableLayoutPanel();
            this.gridMethodMultiExposition_Steps = new System.Windows.Forms.DataGridView();
            this.ColumnRegimeShow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRegime = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFreqDivShow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFreqDiv = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonEditMethodSaveAs = new System.Windows.Forms.Button();
            this.buttonEditMethodSave = new System.Windows.Forms.Button();
            this.buttonEditMethodCancel = new System.Windows.Forms.Button();
            this.tabPageAnalysis = new System.Windows.Forms.TabPage();
            this.tablePageAnalysis = new System.Windows.Forms.TableLayoutPanel();
            this.tablePlan = new System.Windows.Forms.TableLayoutPanel();
            this.gridProbes = new System.Windows.Forms.DataGridView();
            this.ColumnIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParallelsCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParallelsDone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableStepsEdit = new System.Windows.Forms.TableLayoutPanel();
            this.buttonProbesAddBlank = new System.Windows.Forms.Button();
            this.buttonProbesRemove = new System.Windows.Forms.Button();
            this.buttonProbesAdd = new System.Windows.Forms.Button();
            this.buttonProbesMoveUp = new System.Windows.Forms.Button();
            this.buttonProbesMoveDown = new System.Windows.Forms.Button();
            this.dropDownButtonImport = new ICPSpectrometerGUI.DropDownButton();
            this.contextMenuStripProbesImport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemProbeImport_FromTable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProbeImport_FromClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.tableMeasurementsTop = new System.Windows.Forms.TableLayoutPanel();
            this.tableMeasurementsProgress = new System.Windows.Forms.TableLayoutPanel();
            this.tableAnalysisCommandsBorder = new System.Windows.Forms.TableLayoutPanel();
            this.tableMeasurementsProgressCommandsInner = new System.Windows.Forms.TableLayoutPanel();
            this.labelAnalysisCommandText = new System.Windows.Forms.Label();
            this.panelAnalysisCommand = new System.Windows.Forms.Panel();
            this.panelAnalysisCommandContinue = new System.Windows.Forms.Panel();
            this.tableAnalysisCommandContinue = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAnalysisCommandButton = new System.Windows.Forms.Button();
            this.panelAnalysisCommandPlasmaOff = new System.Windows.Forms.Panel();
            this.tableAnalysisCommandPlasmaOff = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAnalysisPlasmaStopAfterFinished = new System.Windows.Forms.Button();
            this.panelAnalysisCommandProgressor = new System.Windows.Forms.Panel();
            this.tableAnalysisCommandProgressor = new System.Windows.Forms.TableLayoutPanel();
            this.progressBarAnalysisState = new System.Windows.Forms.ProgressBar();
            this.tableMeasurementProgressTotal = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.analysisTotalProgressBar = new System.Windows.Forms.ProgressBar();
            this.labelTotalProgressText = new System.Windows.Forms.Label();
            this.tableMeasurementsButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonMeasurementsStart = new System.Windows.Forms.Button();
            this.imagesProcessButtons = new System.Windows.Forms.ImageList(this.components);
            this.buttonMeasurementsStop = new System.Windows.Forms.Button();
            this.tabPageServiceSettings = new System.Windows.Forms.TabPage();
            this.tablePageServiceSettings = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlServiceSettings = new System.Windows.Forms.TabControl();
            this.tabPageServiceSettingsPlasma = new System.Windows.Forms.TabPage();
            this.tableServiceSettingsMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.buttonServiceSettings_GasStage4 = new System.Windows.Forms.Button();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.numServiceSettings_Time0 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.numServiceSettings_Time1 = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettings_Power1 = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettings_Power2 = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettings_Power3 = new System.Windows.Forms.NumericUpDown();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.numServiceSettings_Time2 = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettings_Time3 = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettings_Time4 = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettings_Time5 = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettings_Time6 = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettings_Power6 = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettings_Power5 = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettings_Power4 = new System.Windows.Forms.NumericUpDown();
            this.label46 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.buttonServiceSettings_GasStage0 = new System.Windows.Forms.Button();
            this.buttonServiceSettings_GasStage1 = new System.Windows.Forms.Button();
            this.buttonServiceSettings_GasStage2 = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.tabPageServiceSettingsGasStages = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel22 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxServiceSettingsGases_SelectedStage = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBoxServiceSettingsGases_Valves = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel26 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox59 = new System.Windows.Forms.PictureBox();
            this.pictureBox60 = new System.Windows.Forms.PictureBox();
            this.pictureBox61 = new System.Windows.Forms.PictureBox();
            this.pictureBox62 = new System.Windows.Forms.PictureBox();
            this.pictureBox63 = new System.Windows.Forms.PictureBox();
            this.pictureBox64 = new System.Windows.Forms.PictureBox();
            this.pictureBox65 = new System.Windows.Forms.PictureBox();
            this.checkBoxServiceSettingsGases_Valve1 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceSettingsGases_Valve0 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceSettingsGases_Valve2 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceSettingsGases_Valve3 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceSettingsGases_Valve4 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceSettingsGases_Valve5 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceSettingsGases_Valve6 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceSettingsGases_Valve7 = new System.Windows.Forms.CheckBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.groupBoxServiceSettingsGases_Flows = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel29 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox35 = new System.Windows.Forms.PictureBox();
            this.pictureBox34 = new System.Windows.Forms.PictureBox();
            this.pictureBox33 = new System.Windows.Forms.PictureBox();
            this.numServiceSettingsGases_FlowAuxiliary = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettingsGases_FlowPlasma = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettingsGases_FlowNebulizer = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBoxServiceSettingsGases_LimitFlows = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel27 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox38 = new System.Windows.Forms.PictureBox();
            this.pictureBox37 = new System.Windows.Forms.PictureBox();
            this.pictureBox36 = new System.Windows.Forms.PictureBox();
            this.checkBoxServiceSettingsGases_Check_FlowAuxiliary = new System.Windows.Forms.CheckBox();
            this.numServiceSettingsGases_Limit_FlowAuxiliary = new System.Windows.Forms.NumericUpDown();
            this.numServiceSettingsGases_Limit_FlowPlasma = new System.Windows.Forms.NumericUpDown();
            this.checkBoxServiceSettingsGases_Check_FlowPlasma = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceSettingsGases_Check_FlowNebulizer = new System.Windows.Forms.CheckBox();
            this.numServiceSettingsGases_Limit_FlowNebulizer = new System.Windows.Forms.NumericUpDown();
            this.tabPageServiceSettingsPlasmaView = new System.Windows.Forms.TabPage();
            this.tableServiceSettingsPlasmaView = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox42 = new System.Windows.Forms.PictureBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.numServiceMirrorCalibrationAxial_StepSize = new System.Windows.Forms.NumericUpDown();
            this.numServiceMirrorCalibrationAxial_ZeroValue = new System.Windows.Forms.NumericUpDown();
            this.numServiceMirrorCalibrationAxial_DefaultValue = new System.Windows.Forms.NumericUpDown();
            this.pictureBox55 = new System.Windows.Forms.PictureBox();
            this.pictureBox56 = new System.Windows.Forms.PictureBox();
            this.pictureBox57 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numServiceMirrorCalibrationAxial_From = new System.Windows.Forms.NumericUpDown();
            this.numServiceMirrorCalibrationAxial_To = new System.Windows.Forms.NumericUpDown();
            this.groupBoxMirrorCalibrationRadial = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.label11 = new System.Windows.Forms.Label();
            this.pictureBox46 = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.numServiceMirrorCalibrationRadial_StepSize = new System.Windows.Forms.NumericUpDown();
            this.numServiceMirrorCalibrationRadial_ZeroValue = new System.Windows.Forms.NumericUpDown();
            this.numServiceMirrorCalibrationRadial_DefaultValue = new System.Windows.Forms.NumericUpDown();
            this.pictureBox52 = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.pictureBox53 = new System.Windows.Forms.PictureBox();
            this.pictureBox54 = new System.Windows.Forms.PictureBox();
            this.numServiceMirrorCalibrationRadial_From = new System.Windows.Forms.NumericUpDown();
            this.numServiceMirrorCalibrationRadial_To = new System.Windows.Forms.NumericUpDown();
            this.checkBoxServiceMirrorCalibration_AllowRadial = new System.Windows.Forms.CheckBox();
            this.tabPageServiceSettingsMirror = new System.Windows.Forms.TabPage();
            this.tableServiceSettingsMirror = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.checkBoxMirror_Use = new System.Windows.Forms.CheckBox();
            this.tableMirrorServiceSettings = new System.Windows.Forms.TableLayoutPanel();
            this.tableMirrorManualControl = new System.Windows.Forms.TableLayoutPanel();
            this.buttonMirrorTestSetPosition = new System.Windows.Forms.Button();
            this.buttonMirrorTestFindZero = new System.Windows.Forms.Button();
            this.numMirrorTestSetPosition = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBoxMirror_UseDifferentPlasmaViewPositions = new System.Windows.Forms.CheckBox();
            this.checkBoxMirror_UseForDarkSignalMeasurement = new System.Windows.Forms.CheckBox();
            this.tabPageServiceSettingsStatistics = new System.Windows.Forms.TabPage();
            this.tableServiceSettingsStatistics = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.labelServiceSettingsStatistics_PlasmaStarts_Total = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.pictureBox47 = new System.Windows.Forms.PictureBox();
            this.pictureBox48 = new System.Windows.Forms.PictureBox();
            this.labelServiceSettingsStatistics_PlasmaStarts_Successful = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel21 = new System.Windows.Forms.TableLayoutPanel();
            this.labelServiceSettingsStatistics_PlasmaWorkingTime_Current = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.pictureBox49 = new System.Windows.Forms.PictureBox();
            this.pictureBox50 = new System.Windows.Forms.PictureBox();
            this.labelServiceSettingsStatistics_PlasmaWorkingTime_Total = new System.Windows.Forms.Label();
            this.tabPageServiceSettingsAutoSampler = new System.Windows.Forms.TabPage();
            this.tableServiceSettingsAutoSampler = new System.Windows.Forms.TableLayoutPanel();
            this.tableConnectionMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableConnectionStatusOn = new System.Windows.Forms.TableLayoutPanel();
            this.tableDeviceInfo = new System.Windows.Forms.TableLayoutPanel();
            this.labelInfoFirmwareDate = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.labelInfoFirmwareVersion = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.labelInfoTemperature = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.labelInfoVoltage = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.labelFirmwareMaxY = new System.Windows.Forms.Label();
            this.labelFirmwareMaxX = new System.Windows.Forms.Label();
            this.labelConnectionOn = new System.Windows.Forms.Label();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.numAddressPort = new System.Windows.Forms.NumericUpDown();
            this.comboBoxAddressIP = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.tableConnectionStatusOff = new System.Windows.Forms.TableLayoutPanel();
            this.labelConnectionOff = new System.Windows.Forms.Label();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox58 = new System.Windows.Forms.PictureBox();
            this.checkBoxServiceAutosamplerUse = new System.Windows.Forms.CheckBox();
            this.tablePageServiceSettingsBottom = new System.Windows.Forms.TableLayoutPanel();
            this.buttonServiceSettingsOK = new System.Windows.Forms.Button();
            this.buttonServiceSettingsCancel = new System.Windows.Forms.Button();
            this.tableTopButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAutosampler = new System.Windows.Forms.Button();
            this.imagesToolbarButtons = new System.Windows.Forms.ImageList(this.components);
            this.buttonGoToPageMethod = new System.Windows.Forms.Button();
            this.buttonGoToPageServiceSettings = new System.Windows.Forms.Button();
            this.buttonShowPlasmaControl = new System.Windows.Forms.Button();
            this.button5howWebCamera = new System.Windows.Forms.Button();
            this.buttonGoToPageAnalysis = new System.Windows.Forms.Button();
            this.imageHintButton = new System.Windows.Forms.ImageList(this.components);
            this.imageMarker = new System.Windows.Forms.ImageList(this.components);
            this.toolTipHint = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipButtons = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialogMethod = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogMethod = new System.Windows.Forms.OpenFileDialog();
            this.timerPumpSpeedBackToNormal = new System.Windows.Forms.Timer(this.components);
            this.timerMultiMeasurement_ProgressUpdater = new System.Windows.Forms.Timer(this.components);

            this.tableMain.SuspendLayout();
            this.tableMainInside.SuspendLayout();
            this.tableMainBottom.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageMethod.SuspendLayout();
            this.tablePageMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).BeginInit();
            this.tableMethodOpenOrNew.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableMethodSelectedMethod.SuspendLayout();
            this.tableMethodEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tableMethodName.SuspendLayout();
            this.tabPageEditMethod.SuspendLayout();
            this.tablePageEditMethod.SuspendLayout();
            this.tabControlEditMethod.SuspendLayout();
            this.tabPageEditMethodPlasmaSettings.SuspendLayout();
            this.tableLayoutPanel36.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.tableLayoutPanel38.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            this.groupBox16.SuspendLayout();
            this.tableLayoutPanel40.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_Power)).BeginInit();
            this.groupBox17.SuspendLayout();
            this.tableLayoutPanel41.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_FlowSpeed_Auxiliary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_FlowSpeed_Nebulizer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_FlowSpeed_Plasma)).BeginInit();
            this.tabPageEditMethodMain.SuspendLayout();
            this.tableLayoutPanel28.SuspendLayout();
            this.groupBoxMethodPump_TwoPumpsMode.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_TwoPumpsMode_Time_Minutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_TwoPumpsMode_Pump1_StartSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_TwoPumpsMode_Pump2_StartSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).BeginInit();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.groupBoxMethodPump_NormalMode_Times.SuspendLayout();
            this.tableLayoutPanel30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
            this.tableLayoutPanel31.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
            this.tableLayoutPanel32.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_WashingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_TakeTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_StabilizingTime)).BeginInit();
            this.tableMethodPump_NormalMode_General.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_PumpSpeed)).BeginInit();
            this.tabPagePlasmaView.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.tableMirrorRadialView.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlaceHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMirrorRadialViewValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMirrorRadialView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMirrorRadialView)).BeginInit();
            this.tableMirrorAxialView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMirrorAxialView)).BeginInit();
            this.tableLayoutPanel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMirrorAxialView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMirrorAxialViewValue)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox44)).BeginInit();
            this.tableLayoutPanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox45)).BeginInit();
            this.tabPageEditMethodMultiExposition.SuspendLayout();
            this.tableLayoutPanel23.SuspendLayout();
            this.tableLayoutPanel25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).BeginInit();
            this.tableLayoutPanel37.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMethodMultiExposition_Steps)).BeginInit();
            this.tableLayoutPanel19.SuspendLayout();
            this.tabPageAnalysis.SuspendLayout();
            this.tablePageAnalysis.SuspendLayout();
            this.tablePlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProbes)).BeginInit();
            this.tableStepsEdit.SuspendLayout();
            this.contextMenuStripProbesImport.SuspendLayout();
            this.tableMeasurementsTop.SuspendLayout();
            this.tableMeasurementsProgress.SuspendLayout();
            this.tableAnalysisCommandsBorder.SuspendLayout();
            this.tableMeasurementsProgressCommandsInner.SuspendLayout();
            this.panelAnalysisCommand.SuspendLayout();
            this.panelAnalysisCommandContinue.SuspendLayout();
            this.tableAnalysisCommandContinue.SuspendLayout();
            this.panelAnalysisCommandPlasmaOff.SuspendLayout();
            this.tableAnalysisCommandPlasmaOff.SuspendLayout();
            this.panelAnalysisCommandProgressor.SuspendLayout();
            this.tableAnalysisCommandProgressor.SuspendLayout();
            this.tableMeasurementProgressTotal.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableMeasurementsButtons.SuspendLayout();
            this.tabPageServiceSettings.SuspendLayout();
            this.tablePageServiceSettings.SuspendLayout();
            this.tabControlServiceSettings.SuspendLayout();
            this.tabPageServiceSettingsPlasma.SuspendLayout();
            this.tableServiceSettingsMain.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Time0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Time1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Power1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Power2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Power3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Time2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Time3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Time4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Time5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Time6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Power6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Power5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettings_Power4)).BeginInit();
            this.tabPageServiceSettingsGasStages.SuspendLayout();
            this.tableLayoutPanel22.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.groupBoxServiceSettingsGases_Valves.SuspendLayout();
            this.tableLayoutPanel26.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox59)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox60)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox61)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox62)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox63)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox64)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox65)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            this.groupBoxServiceSettingsGases_Flows.SuspendLayout();
            this.tableLayoutPanel29.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettingsGases_FlowAuxiliary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettingsGases_FlowPlasma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettingsGases_FlowNebulizer)).BeginInit();
            this.groupBoxServiceSettingsGases_LimitFlows.SuspendLayout();
            this.tableLayoutPanel27.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettingsGases_Limit_FlowAuxiliary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettingsGases_Limit_FlowPlasma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceSettingsGases_Limit_FlowNebulizer)).BeginInit();
            this.tabPageServiceSettingsPlasmaView.SuspendLayout();
            this.tableServiceSettingsPlasmaView.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationAxial_StepSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationAxial_ZeroValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationAxial_DefaultValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox55)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox56)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox57)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationAxial_From)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationAxial_To)).BeginInit();
            this.groupBoxMirrorCalibrationRadial.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox46)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationRadial_StepSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationRadial_ZeroValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationRadial_DefaultValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox52)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox53)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox54)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationRadial_From)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationRadial_To)).BeginInit();
            this.tabPageServiceSettingsMirror.SuspendLayout();
            this.tableServiceSettingsMirror.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.tableMirrorServiceSettings.SuspendLayout();
            this.tableMirrorManualControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMirrorTestSetPosition)).BeginInit();
            this.tabPageServiceSettingsStatistics.SuspendLayout();
            this.tableServiceSettingsStatistics.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tableLayoutPanel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox47)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox48)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.tableLayoutPanel21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox49)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox50)).BeginInit();
            this.tabPageServiceSettingsAutoSampler.SuspendLayout();
            this.tableServiceSettingsAutoSampler.SuspendLayout();
            this.tableConnectionMain.SuspendLayout();
            this.tableConnectionStatusOn.SuspendLayout();
            this.tableDeviceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAddressPort)).BeginInit();
            this.tableConnectionStatusOff.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox58)).BeginInit();
            this.tablePageServiceSettingsBottom.SuspendLayout();
            this.tableTopButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.tableMainInside, 0, 0);
            this.tableMain.Name = "tableMain";
            // 
            // tableMainInside
            // 
            resources.ApplyResources(this.tableMainInside, "tableMainInside");
            this.tableMainInside.Controls.Add(this.tableMainBottom, 0, 1);
            this.tableMainInside.Controls.Add(this.tableTopButtons, 0, 0);
            this.tableMainInside.Name = "tableMainInside";
            // 
            // tableMainBottom
            // 
            resources.ApplyResources(this.tableMainBottom, "tableMainBottom");
            this.tableMainBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableMainBottom.Controls.Add(this.panelLine, 0, 1);
            this.tableMainBottom.Controls.Add(this.labelPageTitle, 0, 0);
            this.tableMainBottom.Controls.Add(this.tabControlMain, 0, 2);
            this.tableMainBottom.Name = "tableMainBottom";
            // 
            // panelLine
            // 
            resources.ApplyResources(this.panelLine, "panelLine");
            this.panelLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(150)))), ((int)(((byte)(211)))));
            this.panelLine.Name = "panelLine";
            // 
            // labelPageTitle
            // 
            resources.ApplyResources(this.labelPageTitle, "labelPageTitle");
            this.labelPageTitle.Name = "labelPageTitle";
            // 
            // tabControlMain
            // 
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Controls.Add(this.tabPageMethod);
            this.tabControlMain.Controls.Add(this.tabPageEditMethod);
            this.tabControlMain.Controls.Add(this.tabPageAnalysis);
            this.tabControlMain.Controls.Add(this.tabPageServiceSettings);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.ShowTabHeaders = false;
            this.tabControlMain.Tag = "";
            // 
            // tabPageMethod
            // 
            this.tabPageMethod.BackColor = System.Drawing.Color.Transparent;
            this.tabPageMethod.Controls.Add(this.tablePageMethod);
            resources.ApplyResources(this.tabPageMethod, "tabPageMethod");
            this.tabPageMethod.Name = "tabPageMethod";
            this.tabPageMethod.Tag = "Спектрометр «Гранд-ИСП»";
            // 
            // tablePageMethod
            // 
            resources.ApplyResources(this.tablePageMethod, "tablePageMethod");
            this.tablePageMethod.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tablePageMethod.Controls.Add(this.pictureBoxDevice, 1, 0);
            this.tablePageMethod.Controls.Add(this.tableMethodOpenOrNew, 1, 1);
            this.tablePageMethod.Controls.Add(this.tableMethodSelectedMethod, 1, 2);
            this.tablePageMethod.Name = "tablePageMethod";
            // 
            // pictureBoxDevice
            // 
            resources.ApplyResources(this.pictureBoxDevice, "pictureBoxDevice");
            this.pictureBoxDevice.Image = global::ICPSpectrometerGUI.Properties.Resources.device;
            this.pictureBoxDevice.Name = "pictureBoxDevice";
            this.pictureBoxDevice.TabStop = false;
            // 
            // tableMethodOpenOrNew
            // 
            resources.ApplyResources(this.tableMethodOpenOrNew, "tableMethodOpenOrNew");
            this.tableMethodOpenOrNew.Controls.Add(this.tableLayoutPanel12, 0, 0);
            this.tableMethodOpenOrNew.Controls.Add(this.tableLayoutPanel11, 2, 0);
            this.tableMethodOpenOrNew.Controls.Add(this.pictureBox1, 1, 0);
            this.tableMethodOpenOrNew.Name = "tableMethodOpenOrNew";
            // 
            // tableLayoutPanel12
            // 
            resources.ApplyResources(this.tableLayoutPanel12, "tableLayoutPanel12");
            this.tableLayoutPanel12.Controls.Add(this.buttonMethodNew, 0, 0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            // 
            // buttonMethodNew
            // 
            resources.ApplyResources(this.buttonMethodNew, "buttonMethodNew");
            this.buttonMethodNew.ImageList = this.imagesMain;
            this.buttonMethodNew.Name = "buttonMethodNew";
            this.toolTipButtons.SetToolTip(this.buttonMethodNew, resources.GetString("buttonMethodNew.ToolTip"));
            this.buttonMethodNew.UseVisualStyleBackColor = true;            
            this.buttonMethodNew.Click += new System.EventHandler(this.buttonMethodNew_Click);
            // 
            // imagesMain
            // 
            this.imagesMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagesMain.ImageStream")));
            this.imagesMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imagesMain.Images.SetKeyName(0, "configure");
            this.imagesMain.Images.SetKeyName(1, "edit");
            this.imagesMain.Images.SetKeyName(2, "edit_add");
            this.imagesMain.Images.SetKeyName(3, "edit_add_blank");
            this.imagesMain.Images.SetKeyName(4, "edit_remove");
            this.imagesMain.Images.SetKeyName(5, "exit");
            this.imagesMain.Images.SetKeyName(6, "cancel");
            this.imagesMain.Images.SetKeyName(7, "stop");
            this.imagesMain.Images.SetKeyName(8, "up");
            this.imagesMain.Images.SetKeyName(9, "down");
            this.imagesMain.Images.SetKeyName(10, "lamp_off");
            this.imagesMain.Images.SetKeyName(11, "lamp_on");
            this.imagesMain.Images.SetKeyName(12, "toggle_debug");
            this.imagesMain.Images.SetKeyName(13, "forward");
            this.imagesMain.Images.SetKeyName(14, "fileclose");
            this.imagesMain.Images.SetKeyName(15, "filenew");
            this.imagesMain.Images.SetKeyName(16, "fileopen");
            this.imagesMain.Images.SetKeyName(17, "filesave");
            this.imagesMain.Images.SetKeyName(18, "filesaveas");
            this.imagesMain.Images.SetKeyName(19, "edit");
            this.imagesMain.Images.SetKeyName(20, "back");
            this.imagesMain.Images.SetKeyName(21, "next");
            this.imagesMain.Images.SetKeyName(22, "ok");
            this.imagesMain.Images.SetKeyName(23, "7days.png");
            this.imagesMain.Images.SetKeyName(24, "appointment.png");
            this.imagesMain.Images.SetKeyName(25, "view_text.png");
            this.imagesMain.Images.SetKeyName(26, "network-connect");
            this.imagesMain.Images.SetKeyName(27, "network-disconnect");
            this.imagesMain.Images.SetKeyName(28, "editpaste");
            this.imagesMain.Images.SetKeyName(29, "fileimport");
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.pictureBox2, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.buttonMethodOpen, 0, 0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox2, resources.GetString("pictureBox2.ToolTip"));
            // 
            // buttonMethodOpen
            // 
            resources.ApplyResources(this.buttonMethodOpen, "buttonMethodOpen");
            this.buttonMethodOpen.ImageList = this.imagesMain;
            this.buttonMethodOpen.Name = "buttonMethodOpen";
            this.toolTipButtons.SetToolTip(this.buttonMethodOpen, resources.GetString("buttonMethodOpen.ToolTip"));
            this.buttonMethodOpen.UseVisualStyleBackColor = true;            
            this.buttonMethodOpen.Click += new System.EventHandler(this.buttonMethodOpen_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // tableMethodSelectedMethod
            // 
            resources.ApplyResources(this.tableMethodSelectedMethod, "tableMethodSelectedMethod");
            this.tableMethodSelectedMethod.Controls.Add(this.buttonContinueWithMethod, 1, 3);
            this.tableMethodSelectedMethod.Controls.Add(this.tableMethodEdit, 1, 0);
            this.tableMethodSelectedMethod.Controls.Add(this.tableMethodName, 0, 1);
            this.tableMethodSelectedMethod.Controls.Add(this.labelMethodNameStatus, 0, 0);
            this.tableMethodSelectedMethod.Name = "tableMethodSelectedMethod";
            // 
            // buttonContinueWithMethod
            // 
            resources.ApplyResources(this.buttonContinueWithMethod, "buttonContinueWithMethod");
            this.buttonContinueWithMethod.ImageList = this.imagesMain;
            this.buttonContinueWithMethod.Name = "buttonContinueWithMethod";
            this.toolTipButtons.SetToolTip(this.buttonContinueWithMethod, resources.GetString("buttonContinueWithMethod.ToolTip"));
            this.buttonContinueWithMethod.UseVisualStyleBackColor = true;
            this.buttonContinueWithMethod.Click += new System.EventHandler(this.buttonContinueWithMethod_Click);
            // 
            // tableMethodEdit
            // 
            resources.ApplyResources(this.tableMethodEdit, "tableMethodEdit");
            this.tableMethodEdit.Controls.Add(this.pictureBox3, 1, 0);
            this.tableMethodEdit.Controls.Add(this.buttonMethodEdit, 0, 0);
            this.tableMethodEdit.Name = "tableMethodEdit";
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox3, resources.GetString("pictureBox3.ToolTip"));
            // 
            // buttonMethodEdit
            // 
            resources.ApplyResources(this.buttonMethodEdit, "buttonMethodEdit");
            this.buttonMethodEdit.ImageList = this.imagesMain;
            this.buttonMethodEdit.Name = "buttonMethodEdit";
            this.toolTipButtons.SetToolTip(this.buttonMethodEdit, resources.GetString("buttonMethodEdit.ToolTip"));
            this.buttonMethodEdit.UseVisualStyleBackColor = true;
            this.buttonMethodEdit.Click += new System.EventHandler(this.buttonMethodEdit_Click);
            // 
            // tableMethodName
            // 
            resources.ApplyResources(this.tableMethodName, "tableMethodName");
            this.tableMethodSelectedMethod.SetColumnSpan(this.tableMethodName, 2);
            this.tableMethodName.Controls.Add(this.textBoxMethodName, 0, 0);
            this.tableMethodName.Name = "tableMethodName";
            // 
            // textBoxMethodName
            // 
            resources.ApplyResources(this.textBoxMethodName, "textBoxMethodName");
            this.textBoxMethodName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxMethodName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMethodName.Name = "textBoxMethodName";
            this.textBoxMethodName.ReadOnly = true;
            // 
            // labelMethodNameStatus
            // 
            resources.ApplyResources(this.labelMethodNameStatus, "labelMethodNameStatus");
            this.labelMethodNameStatus.Name = "labelMethodNameStatus";
            // 
            // tabPageEditMethod
            // 
            this.tabPageEditMethod.Controls.Add(this.tablePageEditMethod);
            resources.ApplyResources(this.tabPageEditMethod, "tabPageEditMethod");
            this.tabPageEditMethod.Name = "tabPageEditMethod";
            this.tabPageEditMethod.Tag = "Редактирование метода";
            // 
            // tablePageEditMethod
            // 
            resources.ApplyResources(this.tablePageEditMethod, "tablePageEditMethod");
            this.tablePageEditMethod.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tablePageEditMethod.Controls.Add(this.tabControlEditMethod, 0, 0);
            this.tablePageEditMethod.Controls.Add(this.tableLayoutPanel19, 0, 1);
            this.tablePageEditMethod.Name = "tablePageEditMethod";
            // 
            // tabControlEditMethod
            // 
            this.tabControlEditMethod.Controls.Add(this.tabPageEditMethodPlasmaSettings);
            this.tabControlEditMethod.Controls.Add(this.tabPageEditMethodMain);
            this.tabControlEditMethod.Controls.Add(this.tabPagePlasmaView);
            this.tabControlEditMethod.Controls.Add(this.tabPageEditMethodMultiExposition);
            resources.ApplyResources(this.tabControlEditMethod, "tabControlEditMethod");
            this.tabControlEditMethod.Name = "tabControlEditMethod";
            this.tabControlEditMethod.SelectedIndex = 0;
            // 
            // tabPageEditMethodPlasmaSettings
            // 
            this.tabPageEditMethodPlasmaSettings.Controls.Add(this.tableLayoutPanel36);
            resources.ApplyResources(this.tabPageEditMethodPlasmaSettings, "tabPageEditMethodPlasmaSettings");
            this.tabPageEditMethodPlasmaSettings.Name = "tabPageEditMethodPlasmaSettings";
            this.tabPageEditMethodPlasmaSettings.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel36
            // 
            resources.ApplyResources(this.tableLayoutPanel36, "tableLayoutPanel36");
            this.tableLayoutPanel36.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel36.Controls.Add(this.groupBox14, 1, 2);
            this.tableLayoutPanel36.Controls.Add(this.groupBox16, 1, 0);
            this.tableLayoutPanel36.Controls.Add(this.groupBox17, 1, 1);
            this.tableLayoutPanel36.Name = "tableLayoutPanel36";
            // 
            // groupBox14
            // 
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.Controls.Add(this.tableLayoutPanel38);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            // 
            // tableLayoutPanel38
            // 
            resources.ApplyResources(this.tableLayoutPanel38, "tableLayoutPanel38");
            this.tableLayoutPanel38.Controls.Add(this.pictureBox14, 2, 1);
            this.tableLayoutPanel38.Controls.Add(this.pictureBox13, 2, 0);
            this.tableLayoutPanel38.Controls.Add(this.checkBoxMethodPlasma_OpticsBlow, 0, 0);
            this.tableLayoutPanel38.Controls.Add(this.checkBoxMethodPlasma_AuxiliaryO2, 0, 1);
            this.tableLayoutPanel38.Name = "tableLayoutPanel38";
            // 
            // pictureBox14
            // 
            resources.ApplyResources(this.pictureBox14, "pictureBox14");
            this.pictureBox14.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox14, resources.GetString("pictureBox14.ToolTip"));
            // 
            // pictureBox13
            // 
            resources.ApplyResources(this.pictureBox13, "pictureBox13");
            this.pictureBox13.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox13, resources.GetString("pictureBox13.ToolTip"));
            // 
            // checkBoxMethodPlasma_OpticsBlow
            // 
            resources.ApplyResources(this.checkBoxMethodPlasma_OpticsBlow, "checkBoxMethodPlasma_OpticsBlow");
            this.checkBoxMethodPlasma_OpticsBlow.Name = "checkBoxMethodPlasma_OpticsBlow";
            this.checkBoxMethodPlasma_OpticsBlow.UseVisualStyleBackColor = true;
            this.checkBoxMethodPlasma_OpticsBlow.CheckedChanged += new System.EventHandler(this.checkBoxMethodProbe_Some_CheckedChanged);
            // 
            // checkBoxMethodPlasma_AuxiliaryO2
            // 
            resources.ApplyResources(this.checkBoxMethodPlasma_AuxiliaryO2, "checkBoxMethodPlasma_AuxiliaryO2");
            this.checkBoxMethodPlasma_AuxiliaryO2.Name = "checkBoxMethodPlasma_AuxiliaryO2";
            this.checkBoxMethodPlasma_AuxiliaryO2.UseVisualStyleBackColor = true;
            this.checkBoxMethodPlasma_AuxiliaryO2.CheckedChanged += new System.EventHandler(this.checkBoxMethodProbe_Some_CheckedChanged);
            // 
            // groupBox16
            // 
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Controls.Add(this.tableLayoutPanel40);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            // 
            // tableLayoutPanel40
            // 
            resources.ApplyResources(this.tableLayoutPanel40, "tableLayoutPanel40");
            this.tableLayoutPanel40.Controls.Add(this.pictureBox4, 2, 0);
            this.tableLayoutPanel40.Controls.Add(this.label69, 0, 0);
            this.tableLayoutPanel40.Controls.Add(this.numMethodPlasma_Power, 1, 0);
            this.tableLayoutPanel40.Name = "tableLayoutPanel40";
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox4, resources.GetString("pictureBox4.ToolTip"));
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // numMethodPlasma_Power
            // 
            resources.ApplyResources(this.numMethodPlasma_Power, "numMethodPlasma_Power");
            this.numMethodPlasma_Power.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numMethodPlasma_Power.Maximum = new decimal(new int[] {
            1700,
            0,
            0,
            0});
            this.numMethodPlasma_Power.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numMethodPlasma_Power.Name = "numMethodPlasma_Power";
            this.numMethodPlasma_Power.Value = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.numMethodPlasma_Power.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
            this.numMethodPlasma_Power.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // groupBox17
            // 
            resources.ApplyResources(this.groupBox17, "groupBox17");
            this.groupBox17.Controls.Add(this.tableLayoutPanel41);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.TabStop = false;
            // 
            // tableLayoutPanel41
            // 
            resources.ApplyResources(this.tableLayoutPanel41, "tableLayoutPanel41");
            this.tableLayoutPanel41.Controls.Add(this.pictureBox8, 2, 2);
            this.tableLayoutPanel41.Controls.Add(this.pictureBox7, 2, 1);
            this.tableLayoutPanel41.Controls.Add(this.pictureBox6, 2, 0);
            this.tableLayoutPanel41.Controls.Add(this.numMethodPlasma_FlowSpeed_Auxiliary, 1, 1);
            this.tableLayoutPanel41.Controls.Add(this.label73, 0, 0);
            this.tableLayoutPanel41.Controls.Add(this.label74, 0, 1);
            this.tableLayoutPanel41.Controls.Add(this.numMethodPlasma_FlowSpeed_Nebulizer, 1, 2);
            this.tableLayoutPanel41.Controls.Add(this.numMethodPlasma_FlowSpeed_Plasma, 1, 0);
            this.tableLayoutPanel41.Controls.Add(this.label24, 0, 2);
            this.tableLayoutPanel41.Name = "tableLayoutPanel41";
            // 
            // pictureBox8
            // 
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
    }
}
