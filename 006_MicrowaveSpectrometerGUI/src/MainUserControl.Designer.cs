/*
 * Builds four tab pages with hidden headers and wires their controls to handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using AtomPluginNet;


namespace MicrowaveSpectrometerGUI
{
    public partial class MainUserControl : AtomPluginNetBaseClass
    {
        /// <summary>
        /// Layout stays suspended until every control is placed, then resumes once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableCommonSettings = new System.Windows.Forms.TableLayoutPanel();
            this.tableMainInside = new System.Windows.Forms.TableLayoutPanel();
            this.tableMainBottom = new System.Windows.Forms.TableLayoutPanel();
            this.panelLine = new System.Windows.Forms.Panel();
            this.labelPageTitle = new System.Windows.Forms.Label();
            this.tabControlMain = new MyTabControl();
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
            this.checkBoxMethodPlasma_NebulizerAr = new System.Windows.Forms.CheckBox();
            this.checkBoxMethodPlasma_AuxiliaryAir = new System.Windows.Forms.CheckBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel40 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label69 = new System.Windows.Forms.Label();
            this.numMethodPlasma_Power = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numMethodPlasma_PowerCalculated = new System.Windows.Forms.NumericUpDown();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel41 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.numMethodPlasma_FlowSpeed_Auxiliary = new System.Windows.Forms.NumericUpDown();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed = new System.Windows.Forms.NumericUpDown();
            this.numMethodPlasma_FlowSpeed_Plasma = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.tabPageEditMethodMain = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel28 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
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
            this.tableLayoutPanel34 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.label59 = new System.Windows.Forms.Label();
            this.numMethodProbe_PumpSpeed = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox39 = new System.Windows.Forms.PictureBox();
            this.checkBoxMethodProbe_PumpAutoStop = new System.Windows.Forms.CheckBox();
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
            this.dropDownButtonImport = new DropDownButton();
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
            this.tabPageServiceSettingsMain = new System.Windows.Forms.TabPage();
            this.tableServiceSettingsMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox32 = new System.Windows.Forms.PictureBox();
            this.pictureBox31 = new System.Windows.Forms.PictureBox();
            this.pictureBox30 = new System.Windows.Forms.PictureBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tableLayoutPanel24 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox29 = new System.Windows.Forms.PictureBox();
            this.checkBoxServiceUseVezuvii = new System.Windows.Forms.CheckBox();
            this.numServiceMagnetronWorkingPower = new System.Windows.Forms.NumericUpDown();
            this.numServiceMagnetronBurningTime = new System.Windows.Forms.NumericUpDown();
            this.numServiceMagnetronBurningPower = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox28 = new System.Windows.Forms.PictureBox();
            this.pictureBox27 = new System.Windows.Forms.PictureBox();
            this.pictureBox26 = new System.Windows.Forms.PictureBox();
            this.pictureBox25 = new System.Windows.Forms.PictureBox();
            this.pictureBox24 = new System.Windows.Forms.PictureBox();
            this.pictureBox23 = new System.Windows.Forms.PictureBox();
            this.pictureBox22 = new System.Windows.Forms.PictureBox();
            this.checkBoxServiceValve1 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceValve0 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceValve2 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceValve3 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceValve4 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceValve5 = new System.Windows.Forms.CheckBox();
            this.checkBoxServiceValve6 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox21 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numServiceBurningFlowPlasma = new System.Windows.Forms.NumericUpDown();
            this.tabPageServiceSettingsBlocks = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel27 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox38 = new System.Windows.Forms.PictureBox();
            this.pictureBox37 = new System.Windows.Forms.PictureBox();
            this.pictureBox36 = new System.Windows.Forms.PictureBox();
            this.checkBox_Working_Check_FlowAuxiliary = new System.Windows.Forms.CheckBox();
            this.numWorking_Limit_FlowAuxiliary = new System.Windows.Forms.NumericUpDown();
            this.numWorking_Limit_FlowPlasma = new System.Windows.Forms.NumericUpDown();
            this.checkBox_Working_Check_FlowPlasma = new System.Windows.Forms.CheckBox();
            this.checkBox_Working_Check_FlowNebulizer = new System.Windows.Forms.CheckBox();
            this.numWorking_Limit_FlowNebulizer = new System.Windows.Forms.NumericUpDown();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel29 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox35 = new System.Windows.Forms.PictureBox();
            this.pictureBox34 = new System.Windows.Forms.PictureBox();
            this.pictureBox33 = new System.Windows.Forms.PictureBox();
            this.checkBox_Burning_Check_FlowAuxiliary = new System.Windows.Forms.CheckBox();
            this.numBurning_Limit_FlowAuxiliary = new System.Windows.Forms.NumericUpDown();
            this.numBurning_Limit_FlowPlasma = new System.Windows.Forms.NumericUpDown();
            this.checkBox_Burning_Check_FlowPlasma = new System.Windows.Forms.CheckBox();
            this.checkBox_Burning_Check_FlowNebulizer = new System.Windows.Forms.CheckBox();
            this.numBurning_Limit_FlowNebulizer = new System.Windows.Forms.NumericUpDown();
            this.tabPageServiceSettingsPlasmaView = new System.Windows.Forms.TabPage();
            this.tableServiceSettingsPlasmaView = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonMirrorTestSetPosition = new System.Windows.Forms.Button();
            this.buttonMirrorTestFindZero = new System.Windows.Forms.Button();
            this.numMirrorTestSetPosition = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_Power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_PowerCalculated)).BeginInit();
            this.groupBox17.SuspendLayout();
            this.tableLayoutPanel41.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_FlowSpeed_Auxiliary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_FlowSpeed_Plasma)).BeginInit();
            this.tabPageEditMethodMain.SuspendLayout();
            this.tableLayoutPanel28.SuspendLayout();
            this.groupBox12.SuspendLayout();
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
            this.tableLayoutPanel34.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_PumpSpeed)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox39)).BeginInit();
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
            this.tabPageServiceSettingsMain.SuspendLayout();
            this.tableServiceSettingsMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox30)).BeginInit();
            this.tableLayoutPanel24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMagnetronWorkingPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMagnetronBurningTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMagnetronBurningPower)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceBurningFlowPlasma)).BeginInit();
            this.tabPageServiceSettingsBlocks.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel27.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWorking_Limit_FlowAuxiliary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWorking_Limit_FlowPlasma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWorking_Limit_FlowNebulizer)).BeginInit();
            this.groupBox10.SuspendLayout();
            this.tableLayoutPanel29.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBurning_Limit_FlowAuxiliary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBurning_Limit_FlowPlasma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBurning_Limit_FlowNebulizer)).BeginInit();
            this.tabPageServiceSettingsPlasmaView.SuspendLayout();
            this.tableServiceSettingsPlasmaView.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMirrorTestSetPosition)).BeginInit();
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
            this.tableMain.Controls.Add(this.tableCommonSettings, 0, 1);
            this.tableMain.Controls.Add(this.tableMainInside, 0, 3);
            this.tableMain.Name = "tableMain";
            // 
            // tableCommonSettings
            // 
            resources.ApplyResources(this.tableCommonSettings, "tableCommonSettings");
            this.tableCommonSettings.Name = "tableCommonSettings";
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
            this.tabPageMethod.Tag = "Добро пожаловать!";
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
            this.pictureBoxDevice.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.device;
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
            this.pictureBox2.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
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
            this.pictureBox1.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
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
            this.pictureBox3.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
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
            this.tableLayoutPanel38.Controls.Add(this.checkBoxMethodPlasma_NebulizerAr, 0, 0);
            this.tableLayoutPanel38.Controls.Add(this.checkBoxMethodPlasma_AuxiliaryAir, 0, 1);
            this.tableLayoutPanel38.Name = "tableLayoutPanel38";
            // 
            // pictureBox14
            // 
            resources.ApplyResources(this.pictureBox14, "pictureBox14");
            this.pictureBox14.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox14, resources.GetString("pictureBox14.ToolTip"));
            // 
            // pictureBox13
            // 
            resources.ApplyResources(this.pictureBox13, "pictureBox13");
            this.pictureBox13.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox13, resources.GetString("pictureBox13.ToolTip"));
            // 
            // checkBoxMethodPlasma_NebulizerAr
            // 
            resources.ApplyResources(this.checkBoxMethodPlasma_NebulizerAr, "checkBoxMethodPlasma_NebulizerAr");
            this.checkBoxMethodPlasma_NebulizerAr.Name = "checkBoxMethodPlasma_NebulizerAr";
            this.checkBoxMethodPlasma_NebulizerAr.UseVisualStyleBackColor = true;
            this.checkBoxMethodPlasma_NebulizerAr.CheckedChanged += new System.EventHandler(this.checkBoxMethodProbe_Some_CheckedChanged);
            // 
            // checkBoxMethodPlasma_AuxiliaryAir
            // 
            resources.ApplyResources(this.checkBoxMethodPlasma_AuxiliaryAir, "checkBoxMethodPlasma_AuxiliaryAir");
            this.checkBoxMethodPlasma_AuxiliaryAir.Name = "checkBoxMethodPlasma_AuxiliaryAir";
            this.checkBoxMethodPlasma_AuxiliaryAir.UseVisualStyleBackColor = true;
            this.checkBoxMethodPlasma_AuxiliaryAir.CheckedChanged += new System.EventHandler(this.checkBoxMethodProbe_Some_CheckedChanged);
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
            this.tableLayoutPanel40.Controls.Add(this.pictureBox5, 2, 1);
            this.tableLayoutPanel40.Controls.Add(this.pictureBox4, 2, 0);
            this.tableLayoutPanel40.Controls.Add(this.label69, 0, 0);
            this.tableLayoutPanel40.Controls.Add(this.numMethodPlasma_Power, 1, 0);
            this.tableLayoutPanel40.Controls.Add(this.label10, 0, 1);
            this.tableLayoutPanel40.Controls.Add(this.numMethodPlasma_PowerCalculated, 1, 1);
            this.tableLayoutPanel40.Name = "tableLayoutPanel40";
            // 
            // pictureBox5
            // 
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox5, resources.GetString("pictureBox5.ToolTip"));
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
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
            this.numMethodPlasma_Power.ValueChanged += new System.EventHandler(this.numMethodPlasma_Power_ValueChanged);
            this.numMethodPlasma_Power.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // numMethodPlasma_PowerCalculated
            // 
            resources.ApplyResources(this.numMethodPlasma_PowerCalculated, "numMethodPlasma_PowerCalculated");
            this.numMethodPlasma_PowerCalculated.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numMethodPlasma_PowerCalculated.Name = "numMethodPlasma_PowerCalculated";
            this.numMethodPlasma_PowerCalculated.ReadOnly = true;
            this.numMethodPlasma_PowerCalculated.Value = new decimal(new int[] {
            1200,
            0,
            0,
            0});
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
            this.tableLayoutPanel41.Controls.Add(this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed, 1, 2);
            this.tableLayoutPanel41.Controls.Add(this.numMethodPlasma_FlowSpeed_Plasma, 1, 0);
            this.tableLayoutPanel41.Controls.Add(this.label24, 0, 2);
            this.tableLayoutPanel41.Name = "tableLayoutPanel41";
            // 
            // pictureBox8
            // 
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox8, resources.GetString("pictureBox8.ToolTip"));
            // 
            // pictureBox7
            // 
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox7, resources.GetString("pictureBox7.ToolTip"));
            // 
            // pictureBox6
            // 
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox6, resources.GetString("pictureBox6.ToolTip"));
            // 
            // numMethodPlasma_FlowSpeed_Auxiliary
            // 
            resources.ApplyResources(this.numMethodPlasma_FlowSpeed_Auxiliary, "numMethodPlasma_FlowSpeed_Auxiliary");
            this.numMethodPlasma_FlowSpeed_Auxiliary.DecimalPlaces = 2;
            this.numMethodPlasma_FlowSpeed_Auxiliary.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numMethodPlasma_FlowSpeed_Auxiliary.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMethodPlasma_FlowSpeed_Auxiliary.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numMethodPlasma_FlowSpeed_Auxiliary.Name = "numMethodPlasma_FlowSpeed_Auxiliary";
            this.numMethodPlasma_FlowSpeed_Auxiliary.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
            this.numMethodPlasma_FlowSpeed_Auxiliary.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
            this.numMethodPlasma_FlowSpeed_Auxiliary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // label73
            // 
            resources.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            // 
            // numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed
            // 
            resources.ApplyResources(this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed, "numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed");
            this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed.DecimalPlaces = 2;
            this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed.Name = "numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed";
            this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed.Value = new decimal(new int[] {
            45,
            0,
            0,
            131072});
            this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
            this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // numMethodPlasma_FlowSpeed_Plasma
            // 
            resources.ApplyResources(this.numMethodPlasma_FlowSpeed_Plasma, "numMethodPlasma_FlowSpeed_Plasma");
            this.numMethodPlasma_FlowSpeed_Plasma.DecimalPlaces = 1;
            this.numMethodPlasma_FlowSpeed_Plasma.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numMethodPlasma_FlowSpeed_Plasma.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numMethodPlasma_FlowSpeed_Plasma.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numMethodPlasma_FlowSpeed_Plasma.Name = "numMethodPlasma_FlowSpeed_Plasma";
            this.numMethodPlasma_FlowSpeed_Plasma.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numMethodPlasma_FlowSpeed_Plasma.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // tabPageEditMethodMain
            // 
            this.tabPageEditMethodMain.Controls.Add(this.tableLayoutPanel28);
            resources.ApplyResources(this.tabPageEditMethodMain, "tabPageEditMethodMain");
            this.tabPageEditMethodMain.Name = "tabPageEditMethodMain";
            this.tabPageEditMethodMain.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel28
            // 
            resources.ApplyResources(this.tableLayoutPanel28, "tableLayoutPanel28");
            this.tableLayoutPanel28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel28.Controls.Add(this.groupBox12, 1, 2);
            this.tableLayoutPanel28.Controls.Add(this.tableLayoutPanel34, 1, 0);
            this.tableLayoutPanel28.Controls.Add(this.tableLayoutPanel1, 1, 1);
            this.tableLayoutPanel28.Name = "tableLayoutPanel28";
            // 
            // groupBox12
            // 
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Controls.Add(this.tableLayoutPanel30);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // 
            // tableLayoutPanel30
            // 
            resources.ApplyResources(this.tableLayoutPanel30, "tableLayoutPanel30");
            this.tableLayoutPanel30.Controls.Add(this.pictureBox20, 2, 6);
            this.tableLayoutPanel30.Controls.Add(this.pictureBox19, 2, 3);
            this.tableLayoutPanel30.Controls.Add(this.pictureBox16, 2, 0);
            this.tableLayoutPanel30.Controls.Add(this.tableLayoutPanel31, 0, 4);
            this.tableLayoutPanel30.Controls.Add(this.tableLayoutPanel32, 0, 1);
            this.tableLayoutPanel30.Controls.Add(this.numMethodProbe_WashingTime, 1, 3);
            this.tableLayoutPanel30.Controls.Add(this.label55, 0, 0);
            this.tableLayoutPanel30.Controls.Add(this.label56, 0, 3);
            this.tableLayoutPanel30.Controls.Add(this.numMethodProbe_TakeTime, 1, 0);
            this.tableLayoutPanel30.Controls.Add(this.label57, 0, 6);
            this.tableLayoutPanel30.Controls.Add(this.numMethodProbe_StabilizingTime, 1, 6);
            this.tableLayoutPanel30.Name = "tableLayoutPanel30";
            // 
            // pictureBox20
            // 
            resources.ApplyResources(this.pictureBox20, "pictureBox20");
            this.pictureBox20.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox20.Name = "pictureBox20";
            this.pictureBox20.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox20, resources.GetString("pictureBox20.ToolTip"));
            // 
            // pictureBox19
            // 
            resources.ApplyResources(this.pictureBox19, "pictureBox19");
            this.pictureBox19.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox19, resources.GetString("pictureBox19.ToolTip"));
            // 
            // pictureBox16
            // 
            resources.ApplyResources(this.pictureBox16, "pictureBox16");
            this.pictureBox16.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox16, resources.GetString("pictureBox16.ToolTip"));
            // 
            // tableLayoutPanel31
            // 
            resources.ApplyResources(this.tableLayoutPanel31, "tableLayoutPanel31");
            this.tableLayoutPanel30.SetColumnSpan(this.tableLayoutPanel31, 3);
            this.tableLayoutPanel31.Controls.Add(this.pictureBox18, 1, 0);
            this.tableLayoutPanel31.Controls.Add(this.checkBoxMethodProbe_WashingTurbo, 0, 0);
            this.tableLayoutPanel31.Name = "tableLayoutPanel31";
            // 
            // pictureBox18
            // 
            resources.ApplyResources(this.pictureBox18, "pictureBox18");
            this.pictureBox18.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox18, resources.GetString("pictureBox18.ToolTip"));
            // 
            // checkBoxMethodProbe_WashingTurbo
            // 
            resources.ApplyResources(this.checkBoxMethodProbe_WashingTurbo, "checkBoxMethodProbe_WashingTurbo");
            this.checkBoxMethodProbe_WashingTurbo.Checked = true;
            this.checkBoxMethodProbe_WashingTurbo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMethodProbe_WashingTurbo.Name = "checkBoxMethodProbe_WashingTurbo";
            this.checkBoxMethodProbe_WashingTurbo.UseVisualStyleBackColor = true;
            this.checkBoxMethodProbe_WashingTurbo.CheckedChanged += new System.EventHandler(this.checkBoxMethodProbe_Some_CheckedChanged);
            // 
            // tableLayoutPanel32
            // 
            resources.ApplyResources(this.tableLayoutPanel32, "tableLayoutPanel32");
            this.tableLayoutPanel30.SetColumnSpan(this.tableLayoutPanel32, 3);
            this.tableLayoutPanel32.Controls.Add(this.pictureBox17, 1, 0);
            this.tableLayoutPanel32.Controls.Add(this.checkBoxMethodProbe_TakeTurbo, 0, 0);
            this.tableLayoutPanel32.Name = "tableLayoutPanel32";
            // 
            // pictureBox17
            // 
            resources.ApplyResources(this.pictureBox17, "pictureBox17");
            this.pictureBox17.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox17, resources.GetString("pictureBox17.ToolTip"));
            // 
            // checkBoxMethodProbe_TakeTurbo
            // 
            resources.ApplyResources(this.checkBoxMethodProbe_TakeTurbo, "checkBoxMethodProbe_TakeTurbo");
            this.checkBoxMethodProbe_TakeTurbo.Checked = true;
            this.checkBoxMethodProbe_TakeTurbo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMethodProbe_TakeTurbo.Name = "checkBoxMethodProbe_TakeTurbo";
            this.checkBoxMethodProbe_TakeTurbo.UseVisualStyleBackColor = true;
            this.checkBoxMethodProbe_TakeTurbo.CheckedChanged += new System.EventHandler(this.checkBoxMethodProbe_Some_CheckedChanged);
            // 
            // numMethodProbe_WashingTime
            // 
            resources.ApplyResources(this.numMethodProbe_WashingTime, "numMethodProbe_WashingTime");
            this.numMethodProbe_WashingTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numMethodProbe_WashingTime.Name = "numMethodProbe_WashingTime";
            this.numMethodProbe_WashingTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numMethodProbe_WashingTime.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
            this.numMethodProbe_WashingTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // numMethodProbe_TakeTime
            // 
            resources.ApplyResources(this.numMethodProbe_TakeTime, "numMethodProbe_TakeTime");
            this.numMethodProbe_TakeTime.Name = "numMethodProbe_TakeTime";
            this.numMethodProbe_TakeTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numMethodProbe_TakeTime.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
            this.numMethodProbe_TakeTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // numMethodProbe_StabilizingTime
            // 
            resources.ApplyResources(this.numMethodProbe_StabilizingTime, "numMethodProbe_StabilizingTime");
            this.numMethodProbe_StabilizingTime.Name = "numMethodProbe_StabilizingTime";
            this.numMethodProbe_StabilizingTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numMethodProbe_StabilizingTime.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
            this.numMethodProbe_StabilizingTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // tableLayoutPanel34
            // 
            resources.ApplyResources(this.tableLayoutPanel34, "tableLayoutPanel34");
            this.tableLayoutPanel34.Controls.Add(this.pictureBox15, 2, 0);
            this.tableLayoutPanel34.Controls.Add(this.label59, 0, 0);
            this.tableLayoutPanel34.Controls.Add(this.numMethodProbe_PumpSpeed, 1, 0);
            this.tableLayoutPanel34.Name = "tableLayoutPanel34";
            // 
            // pictureBox15
            // 
            resources.ApplyResources(this.pictureBox15, "pictureBox15");
            this.pictureBox15.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox15, resources.GetString("pictureBox15.ToolTip"));
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // numMethodProbe_PumpSpeed
            // 
            resources.ApplyResources(this.numMethodProbe_PumpSpeed, "numMethodProbe_PumpSpeed");
            this.numMethodProbe_PumpSpeed.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numMethodProbe_PumpSpeed.Name = "numMethodProbe_PumpSpeed";
            this.numMethodProbe_PumpSpeed.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numMethodProbe_PumpSpeed.ValueChanged += new System.EventHandler(this.numMethodProbe_Some_ValueChanged);
            this.numMethodProbe_PumpSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pictureBox39, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxMethodProbe_PumpAutoStop, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pictureBox39
            // 
            resources.ApplyResources(this.pictureBox39, "pictureBox39");
            this.pictureBox39.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox39.Name = "pictureBox39";
            this.pictureBox39.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox39, resources.GetString("pictureBox39.ToolTip"));
            // 
            // checkBoxMethodProbe_PumpAutoStop
            // 
            resources.ApplyResources(this.checkBoxMethodProbe_PumpAutoStop, "checkBoxMethodProbe_PumpAutoStop");
            this.checkBoxMethodProbe_PumpAutoStop.Checked = true;
            this.checkBoxMethodProbe_PumpAutoStop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMethodProbe_PumpAutoStop.Name = "checkBoxMethodProbe_PumpAutoStop";
            this.checkBoxMethodProbe_PumpAutoStop.UseVisualStyleBackColor = true;
            this.checkBoxMethodProbe_PumpAutoStop.CheckedChanged += new System.EventHandler(this.checkBoxMethodProbe_Some_CheckedChanged);
            // 
            // tabPagePlasmaView
            // 
            this.tabPagePlasmaView.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.tabPagePlasmaView, "tabPagePlasmaView");
            this.tabPagePlasmaView.Name = "tabPagePlasmaView";
            this.tabPagePlasmaView.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel17, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel17
            // 
            resources.ApplyResources(this.tableLayoutPanel17, "tableLayoutPanel17");
            this.tableLayoutPanel17.Controls.Add(this.tableMirrorRadialView, 2, 1);
            this.tableLayoutPanel17.Controls.Add(this.tableMirrorAxialView, 0, 1);
            this.tableLayoutPanel17.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.tableLayoutPanel15, 2, 0);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            // 
            // tableMirrorRadialView
            // 
            resources.ApplyResources(this.tableMirrorRadialView, "tableMirrorRadialView");
            this.tableMirrorRadialView.Controls.Add(this.tableLayoutPanel14, 0, 1);
            this.tableMirrorRadialView.Controls.Add(this.trackBarMirrorRadialView, 1, 0);
            this.tableMirrorRadialView.Controls.Add(this.pictureBoxMirrorRadialView, 0, 0);
            this.tableMirrorRadialView.Name = "tableMirrorRadialView";
            // 
            // tableLayoutPanel14
            // 
            resources.ApplyResources(this.tableLayoutPanel14, "tableLayoutPanel14");
            this.tableMirrorRadialView.SetColumnSpan(this.tableLayoutPanel14, 2);
            this.tableLayoutPanel14.Controls.Add(this.trackBarPlaceHolder, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.buttonMirrorRadialViewValueSetNow, 0, 2);
            this.tableLayoutPanel14.Controls.Add(this.numMirrorRadialViewValue, 1, 1);
            this.tableLayoutPanel14.Controls.Add(this.label8, 0, 1);
            this.tableLayoutPanel14.Controls.Add(this.label5, 2, 1);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            // 
            // trackBarPlaceHolder
            // 
            resources.ApplyResources(this.trackBarPlaceHolder, "trackBarPlaceHolder");
            this.tableLayoutPanel14.SetColumnSpan(this.trackBarPlaceHolder, 3);
            this.trackBarPlaceHolder.Maximum = 30;
            this.trackBarPlaceHolder.Name = "trackBarPlaceHolder";
            this.trackBarPlaceHolder.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarPlaceHolder.Value = 15;
            // 
            // buttonMirrorRadialViewValueSetNow
            // 
            resources.ApplyResources(this.buttonMirrorRadialViewValueSetNow, "buttonMirrorRadialViewValueSetNow");
            this.tableLayoutPanel14.SetColumnSpan(this.buttonMirrorRadialViewValueSetNow, 3);
            this.buttonMirrorRadialViewValueSetNow.Name = "buttonMirrorRadialViewValueSetNow";
            this.buttonMirrorRadialViewValueSetNow.UseVisualStyleBackColor = true;
            this.buttonMirrorRadialViewValueSetNow.Click += new System.EventHandler(this.buttonMirrorRadialViewValueSetNow_Click);
            // 
            // numMirrorRadialViewValue
            // 
            resources.ApplyResources(this.numMirrorRadialViewValue, "numMirrorRadialViewValue");
            this.numMirrorRadialViewValue.DecimalPlaces = 2;
            this.numMirrorRadialViewValue.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numMirrorRadialViewValue.Name = "numMirrorRadialViewValue";
            this.numMirrorRadialViewValue.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numMirrorRadialViewValue.ValueChanged += new System.EventHandler(this.numMirrorRadialViewValue_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // trackBarMirrorRadialView
            // 
            resources.ApplyResources(this.trackBarMirrorRadialView, "trackBarMirrorRadialView");
            this.trackBarMirrorRadialView.LargeChange = 1;
            this.trackBarMirrorRadialView.Maximum = 30;
            this.trackBarMirrorRadialView.Name = "trackBarMirrorRadialView";
            this.trackBarMirrorRadialView.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarMirrorRadialView.Value = 16;
            this.trackBarMirrorRadialView.ValueChanged += new System.EventHandler(this.trackBarMirrorRadialView_ValueChanged);
            // 
            // pictureBoxMirrorRadialView
            // 
            resources.ApplyResources(this.pictureBoxMirrorRadialView, "pictureBoxMirrorRadialView");
            this.pictureBoxMirrorRadialView.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.PlasmaView2;
            this.pictureBoxMirrorRadialView.Name = "pictureBoxMirrorRadialView";
            this.pictureBoxMirrorRadialView.TabStop = false;
            this.pictureBoxMirrorRadialView.Click += new System.EventHandler(this.pictureBoxMirrorRadialView_Click);
            // 
            // tableMirrorAxialView
            // 
            resources.ApplyResources(this.tableMirrorAxialView, "tableMirrorAxialView");
            this.tableMirrorAxialView.Controls.Add(this.pictureBoxMirrorAxialView, 0, 0);
            this.tableMirrorAxialView.Controls.Add(this.tableLayoutPanel16, 0, 1);
            this.tableMirrorAxialView.Name = "tableMirrorAxialView";
            // 
            // pictureBoxMirrorAxialView
            // 
            resources.ApplyResources(this.pictureBoxMirrorAxialView, "pictureBoxMirrorAxialView");
            this.pictureBoxMirrorAxialView.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.PlasmaView1;
            this.pictureBoxMirrorAxialView.Name = "pictureBoxMirrorAxialView";
            this.pictureBoxMirrorAxialView.TabStop = false;
            this.pictureBoxMirrorAxialView.Click += new System.EventHandler(this.pictureBoxMirrorAxialView_Click);
            // 
            // tableLayoutPanel16
            // 
            resources.ApplyResources(this.tableLayoutPanel16, "tableLayoutPanel16");
            this.tableLayoutPanel16.Controls.Add(this.trackBarMirrorAxialView, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel16.Controls.Add(this.numMirrorAxialViewValue, 1, 1);
            this.tableLayoutPanel16.Controls.Add(this.label7, 2, 1);
            this.tableLayoutPanel16.Controls.Add(this.buttonMirrorAxialViewValueSetNow, 0, 2);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            // 
            // trackBarMirrorAxialView
            // 
            resources.ApplyResources(this.trackBarMirrorAxialView, "trackBarMirrorAxialView");
            this.tableLayoutPanel16.SetColumnSpan(this.trackBarMirrorAxialView, 3);
            this.trackBarMirrorAxialView.Maximum = 30;
            this.trackBarMirrorAxialView.Name = "trackBarMirrorAxialView";
            this.trackBarMirrorAxialView.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarMirrorAxialView.Value = 15;
            this.trackBarMirrorAxialView.ValueChanged += new System.EventHandler(this.trackBarMirrorAxialView_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numMirrorAxialViewValue
            // 
            resources.ApplyResources(this.numMirrorAxialViewValue, "numMirrorAxialViewValue");
            this.numMirrorAxialViewValue.DecimalPlaces = 2;
            this.numMirrorAxialViewValue.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numMirrorAxialViewValue.Name = "numMirrorAxialViewValue";
            this.numMirrorAxialViewValue.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numMirrorAxialViewValue.ValueChanged += new System.EventHandler(this.numMirrorAxialViewValue_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // buttonMirrorAxialViewValueSetNow
            // 
            resources.ApplyResources(this.buttonMirrorAxialViewValueSetNow, "buttonMirrorAxialViewValueSetNow");
            this.tableLayoutPanel16.SetColumnSpan(this.buttonMirrorAxialViewValueSetNow, 3);
            this.buttonMirrorAxialViewValueSetNow.Name = "buttonMirrorAxialViewValueSetNow";
            this.buttonMirrorAxialViewValueSetNow.UseVisualStyleBackColor = true;
            this.buttonMirrorAxialViewValueSetNow.Click += new System.EventHandler(this.buttonMirrorAxialViewValueSetNow_Click);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.pictureBox44, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.radioButtonMirrorAxialView, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // pictureBox44
            // 
            resources.ApplyResources(this.pictureBox44, "pictureBox44");
            this.pictureBox44.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox44.Name = "pictureBox44";
            this.pictureBox44.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox44, resources.GetString("pictureBox44.ToolTip"));
            // 
            // radioButtonMirrorAxialView
            // 
            resources.ApplyResources(this.radioButtonMirrorAxialView, "radioButtonMirrorAxialView");
            this.radioButtonMirrorAxialView.Checked = true;
            this.radioButtonMirrorAxialView.Name = "radioButtonMirrorAxialView";
            this.radioButtonMirrorAxialView.TabStop = true;
            this.radioButtonMirrorAxialView.UseVisualStyleBackColor = true;
            this.radioButtonMirrorAxialView.CheckedChanged += new System.EventHandler(this.radioButtonMirrorAxialView_CheckedChanged);
            // 
            // tableLayoutPanel15
            // 
            resources.ApplyResources(this.tableLayoutPanel15, "tableLayoutPanel15");
            this.tableLayoutPanel15.Controls.Add(this.pictureBox45, 2, 0);
            this.tableLayoutPanel15.Controls.Add(this.radioButtonMirrorRadialView, 1, 0);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            // 
            // pictureBox45
            // 
            resources.ApplyResources(this.pictureBox45, "pictureBox45");
            this.pictureBox45.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox45.Name = "pictureBox45";
            this.pictureBox45.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox45, resources.GetString("pictureBox45.ToolTip"));
            // 
            // radioButtonMirrorRadialView
            // 
            resources.ApplyResources(this.radioButtonMirrorRadialView, "radioButtonMirrorRadialView");
            this.radioButtonMirrorRadialView.Name = "radioButtonMirrorRadialView";
            this.radioButtonMirrorRadialView.TabStop = true;
            this.radioButtonMirrorRadialView.UseVisualStyleBackColor = true;
            this.radioButtonMirrorRadialView.CheckedChanged += new System.EventHandler(this.radioButtonMirrorRadialView_CheckedChanged);
            // 
            // tableLayoutPanel19
            // 
            resources.ApplyResources(this.tableLayoutPanel19, "tableLayoutPanel19");
            this.tableLayoutPanel19.Controls.Add(this.buttonEditMethodSaveAs, 2, 0);
            this.tableLayoutPanel19.Controls.Add(this.buttonEditMethodSave, 1, 0);
            this.tableLayoutPanel19.Controls.Add(this.buttonEditMethodCancel, 3, 0);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            // 
            // buttonEditMethodSaveAs
            // 
            resources.ApplyResources(this.buttonEditMethodSaveAs, "buttonEditMethodSaveAs");
            this.buttonEditMethodSaveAs.ImageList = this.imagesMain;
            this.buttonEditMethodSaveAs.Name = "buttonEditMethodSaveAs";
            this.buttonEditMethodSaveAs.UseVisualStyleBackColor = true;
            this.buttonEditMethodSaveAs.Click += new System.EventHandler(this.buttonEditMethodSaveAs_Click);
            // 
            // buttonEditMethodSave
            // 
            resources.ApplyResources(this.buttonEditMethodSave, "buttonEditMethodSave");
            this.buttonEditMethodSave.ImageList = this.imagesMain;
            this.buttonEditMethodSave.Name = "buttonEditMethodSave";
            this.buttonEditMethodSave.UseVisualStyleBackColor = true;
            this.buttonEditMethodSave.Click += new System.EventHandler(this.buttonEditMethodSave_Click);
            // 
            // buttonEditMethodCancel
            // 
            resources.ApplyResources(this.buttonEditMethodCancel, "buttonEditMethodCancel");
            this.buttonEditMethodCancel.ImageList = this.imagesMain;
            this.buttonEditMethodCancel.Name = "buttonEditMethodCancel";
            this.buttonEditMethodCancel.UseVisualStyleBackColor = true;
            this.buttonEditMethodCancel.Click += new System.EventHandler(this.buttonEditMethodCancel_Click);
            // 
            // tabPageAnalysis
            // 
            this.tabPageAnalysis.Controls.Add(this.tablePageAnalysis);
            resources.ApplyResources(this.tabPageAnalysis, "tabPageAnalysis");
            this.tabPageAnalysis.Name = "tabPageAnalysis";
            this.tabPageAnalysis.Tag = "Проведение анализа";
            this.tabPageAnalysis.UseVisualStyleBackColor = true;
            // 
            // tablePageAnalysis
            // 
            resources.ApplyResources(this.tablePageAnalysis, "tablePageAnalysis");
            this.tablePageAnalysis.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tablePageAnalysis.Controls.Add(this.tablePlan, 0, 1);
            this.tablePageAnalysis.Controls.Add(this.tableMeasurementsTop, 0, 0);
            this.tablePageAnalysis.Name = "tablePageAnalysis";
            // 
            // tablePlan
            // 
            resources.ApplyResources(this.tablePlan, "tablePlan");
            this.tablePlan.Controls.Add(this.gridProbes, 0, 1);
            this.tablePlan.Controls.Add(this.tableStepsEdit, 0, 0);
            this.tablePlan.Name = "tablePlan";
            // 
            // gridProbes
            // 
            this.gridProbes.AllowUserToAddRows = false;
            this.gridProbes.AllowUserToDeleteRows = false;
            this.gridProbes.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(223)))), ((int)(((byte)(243)))));
            this.gridProbes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridProbes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridProbes.BackgroundColor = System.Drawing.Color.White;
            this.gridProbes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridProbes.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gridProbes.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(114)))), ((int)(((byte)(196)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridProbes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.gridProbes, "gridProbes");
            this.gridProbes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridProbes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIndex,
            this.ColumnName,
            this.ColumnParallelsCount,
            this.ColumnParallelsDone});
            this.gridProbes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridProbes.EnableHeadersVisualStyles = false;
            this.gridProbes.GridColor = System.Drawing.Color.White;
            this.gridProbes.Name = "gridProbes";
            this.gridProbes.RowHeadersVisible = false;
            this.gridProbes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(235)))), ((int)(((byte)(244)))));
            this.gridProbes.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridProbes.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridProbes.RowTemplate.Height = 54;
            this.gridProbes.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridProbes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridProbes.ShowEditingIcon = false;
            this.gridProbes.ShowRowErrors = false;
            this.gridProbes.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridProbes_CellValidating);
            this.gridProbes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProbes_CellValueChanged);
            this.gridProbes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridProbes_DataError);
            this.gridProbes.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.gridProbes_RowStateChanged);
            this.gridProbes.SelectionChanged += new System.EventHandler(this.gridProbes_SelectionChanged);
            // 
            // ColumnIndex
            // 
            this.ColumnIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnIndex.FillWeight = 50F;
            resources.ApplyResources(this.ColumnIndex, "ColumnIndex");
            this.ColumnIndex.Name = "ColumnIndex";
            this.ColumnIndex.ReadOnly = true;
            this.ColumnIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.FillWeight = 120F;
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnParallelsCount
            // 
            this.ColumnParallelsCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnParallelsCount.FillWeight = 120F;
            resources.ApplyResources(this.ColumnParallelsCount, "ColumnParallelsCount");
            this.ColumnParallelsCount.Name = "ColumnParallelsCount";
            this.ColumnParallelsCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnParallelsDone
            // 
            this.ColumnParallelsDone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnParallelsDone.FillWeight = 120F;
            resources.ApplyResources(this.ColumnParallelsDone, "ColumnParallelsDone");
            this.ColumnParallelsDone.Name = "ColumnParallelsDone";
            this.ColumnParallelsDone.ReadOnly = true;
            this.ColumnParallelsDone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tableStepsEdit
            // 
            resources.ApplyResources(this.tableStepsEdit, "tableStepsEdit");
            this.tableStepsEdit.Controls.Add(this.buttonProbesAddBlank, 1, 0);
            this.tableStepsEdit.Controls.Add(this.buttonProbesRemove, 2, 0);
            this.tableStepsEdit.Controls.Add(this.buttonProbesAdd, 0, 0);
            this.tableStepsEdit.Controls.Add(this.buttonProbesMoveUp, 5, 0);
            this.tableStepsEdit.Controls.Add(this.buttonProbesMoveDown, 6, 0);
            this.tableStepsEdit.Controls.Add(this.dropDownButtonImport, 3, 0);
            this.tableStepsEdit.Name = "tableStepsEdit";
            // 
            // buttonProbesAddBlank
            // 
            resources.ApplyResources(this.buttonProbesAddBlank, "buttonProbesAddBlank");
            this.buttonProbesAddBlank.ImageList = this.imagesMain;
            this.buttonProbesAddBlank.Name = "buttonProbesAddBlank";
            this.toolTipButtons.SetToolTip(this.buttonProbesAddBlank, resources.GetString("buttonProbesAddBlank.ToolTip"));
            this.buttonProbesAddBlank.UseVisualStyleBackColor = true;
            this.buttonProbesAddBlank.Click += new System.EventHandler(this.buttonProbesAddBlank_Click);
            // 
            // buttonProbesRemove
            // 
            resources.ApplyResources(this.buttonProbesRemove, "buttonProbesRemove");
            this.buttonProbesRemove.ImageList = this.imagesMain;
            this.buttonProbesRemove.Name = "buttonProbesRemove";
            this.toolTipButtons.SetToolTip(this.buttonProbesRemove, resources.GetString("buttonProbesRemove.ToolTip"));
            this.buttonProbesRemove.UseVisualStyleBackColor = true;
            this.buttonProbesRemove.Click += new System.EventHandler(this.buttonProbesRemove_Click);
            // 
            // buttonProbesAdd
            // 
            resources.ApplyResources(this.buttonProbesAdd, "buttonProbesAdd");
            this.buttonProbesAdd.ImageList = this.imagesMain;
            this.buttonProbesAdd.Name = "buttonProbesAdd";
            this.toolTipButtons.SetToolTip(this.buttonProbesAdd, resources.GetString("buttonProbesAdd.ToolTip"));
            this.buttonProbesAdd.UseVisualStyleBackColor = true;
            this.buttonProbesAdd.Click += new System.EventHandler(this.buttonProbesAdd_Click);
            // 
            // buttonProbesMoveUp
            // 
            resources.ApplyResources(this.buttonProbesMoveUp, "buttonProbesMoveUp");
            this.buttonProbesMoveUp.ImageList = this.imagesMain;
            this.buttonProbesMoveUp.Name = "buttonProbesMoveUp";
            this.toolTipButtons.SetToolTip(this.buttonProbesMoveUp, resources.GetString("buttonProbesMoveUp.ToolTip"));
            this.buttonProbesMoveUp.UseVisualStyleBackColor = true;
            this.buttonProbesMoveUp.Click += new System.EventHandler(this.buttonProbesMoveUp_Click);
            // 
            // buttonProbesMoveDown
            // 
            resources.ApplyResources(this.buttonProbesMoveDown, "buttonProbesMoveDown");
            this.buttonProbesMoveDown.ImageList = this.imagesMain;
            this.buttonProbesMoveDown.Name = "buttonProbesMoveDown";
            this.toolTipButtons.SetToolTip(this.buttonProbesMoveDown, resources.GetString("buttonProbesMoveDown.ToolTip"));
            this.buttonProbesMoveDown.UseVisualStyleBackColor = true;
            this.buttonProbesMoveDown.Click += new System.EventHandler(this.buttonProbesMoveDown_Click);
            // 
            // dropDownButtonImport
            // 
            resources.ApplyResources(this.dropDownButtonImport, "dropDownButtonImport");
            this.dropDownButtonImport.ImageList = this.imagesMain;
            this.dropDownButtonImport.Menu = this.contextMenuStripProbesImport;
            this.dropDownButtonImport.Name = "dropDownButtonImport";
            this.toolTipButtons.SetToolTip(this.dropDownButtonImport, resources.GetString("dropDownButtonImport.ToolTip"));
            this.dropDownButtonImport.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripProbesImport
            // 
            resources.ApplyResources(this.contextMenuStripProbesImport, "contextMenuStripProbesImport");
            this.contextMenuStripProbesImport.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.contextMenuStripProbesImport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemProbeImport_FromTable,
            this.toolStripMenuItemProbeImport_FromClipboard});
            this.contextMenuStripProbesImport.Name = "contextMenuStripProbesImport";
            // 
            // toolStripMenuItemProbeImport_FromTable
            // 
            this.toolStripMenuItemProbeImport_FromTable.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.appointment;
            this.toolStripMenuItemProbeImport_FromTable.Name = "toolStripMenuItemProbeImport_FromTable";
            resources.ApplyResources(this.toolStripMenuItemProbeImport_FromTable, "toolStripMenuItemProbeImport_FromTable");
            this.toolStripMenuItemProbeImport_FromTable.Click += new System.EventHandler(this.toolStripMenuItemProbeImport_FromTable_Click);
            // 
            // toolStripMenuItemProbeImport_FromClipboard
            // 
            this.toolStripMenuItemProbeImport_FromClipboard.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.editpaste;
            this.toolStripMenuItemProbeImport_FromClipboard.Name = "toolStripMenuItemProbeImport_FromClipboard";
            resources.ApplyResources(this.toolStripMenuItemProbeImport_FromClipboard, "toolStripMenuItemProbeImport_FromClipboard");
            this.toolStripMenuItemProbeImport_FromClipboard.Click += new System.EventHandler(this.toolStripMenuItemProbeImport_FromClipboard_Click);
            // 
            // tableMeasurementsTop
            // 
            resources.ApplyResources(this.tableMeasurementsTop, "tableMeasurementsTop");
            this.tableMeasurementsTop.Controls.Add(this.tableMeasurementsProgress, 0, 0);
            this.tableMeasurementsTop.Controls.Add(this.tableMeasurementProgressTotal, 0, 1);
            this.tableMeasurementsTop.Controls.Add(this.tableMeasurementsButtons, 0, 0);
            this.tableMeasurementsTop.Name = "tableMeasurementsTop";
            // 
            // tableMeasurementsProgress
            // 
            resources.ApplyResources(this.tableMeasurementsProgress, "tableMeasurementsProgress");
            this.tableMeasurementsProgress.Controls.Add(this.tableAnalysisCommandsBorder, 0, 0);
            this.tableMeasurementsProgress.Name = "tableMeasurementsProgress";
            // 
            // tableAnalysisCommandsBorder
            // 
            resources.ApplyResources(this.tableAnalysisCommandsBorder, "tableAnalysisCommandsBorder");
            this.tableAnalysisCommandsBorder.Controls.Add(this.tableMeasurementsProgressCommandsInner, 0, 0);
            this.tableAnalysisCommandsBorder.Name = "tableAnalysisCommandsBorder";
            // 
            // tableMeasurementsProgressCommandsInner
            // 
            resources.ApplyResources(this.tableMeasurementsProgressCommandsInner, "tableMeasurementsProgressCommandsInner");
            this.tableMeasurementsProgressCommandsInner.BackColor = System.Drawing.Color.LightCyan;
            this.tableMeasurementsProgressCommandsInner.Controls.Add(this.labelAnalysisCommandText, 0, 0);
            this.tableMeasurementsProgressCommandsInner.Controls.Add(this.panelAnalysisCommand, 0, 1);
            this.tableMeasurementsProgressCommandsInner.Name = "tableMeasurementsProgressCommandsInner";
            // 
            // labelAnalysisCommandText
            // 
            resources.ApplyResources(this.labelAnalysisCommandText, "labelAnalysisCommandText");
            this.labelAnalysisCommandText.Name = "labelAnalysisCommandText";
            // 
            // panelAnalysisCommand
            // 
            this.panelAnalysisCommand.Controls.Add(this.panelAnalysisCommandContinue);
            this.panelAnalysisCommand.Controls.Add(this.panelAnalysisCommandPlasmaOff);
            this.panelAnalysisCommand.Controls.Add(this.panelAnalysisCommandProgressor);
            resources.ApplyResources(this.panelAnalysisCommand, "panelAnalysisCommand");
            this.panelAnalysisCommand.Name = "panelAnalysisCommand";
            // 
            // panelAnalysisCommandContinue
            // 
            this.panelAnalysisCommandContinue.Controls.Add(this.tableAnalysisCommandContinue);
            resources.ApplyResources(this.panelAnalysisCommandContinue, "panelAnalysisCommandContinue");
            this.panelAnalysisCommandContinue.Name = "panelAnalysisCommandContinue";
            // 
            // tableAnalysisCommandContinue
            // 
            resources.ApplyResources(this.tableAnalysisCommandContinue, "tableAnalysisCommandContinue");
            this.tableAnalysisCommandContinue.Controls.Add(this.buttonAnalysisCommandButton, 1, 1);
            this.tableAnalysisCommandContinue.Name = "tableAnalysisCommandContinue";
            // 
            // buttonAnalysisCommandButton
            // 
            resources.ApplyResources(this.buttonAnalysisCommandButton, "buttonAnalysisCommandButton");
            this.buttonAnalysisCommandButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.buttonAnalysisCommandButton.ForeColor = System.Drawing.Color.White;
            this.buttonAnalysisCommandButton.ImageList = this.imagesMain;
            this.buttonAnalysisCommandButton.Name = "buttonAnalysisCommandButton";
            this.buttonAnalysisCommandButton.UseVisualStyleBackColor = false;
            this.buttonAnalysisCommandButton.Click += new System.EventHandler(this.buttonAnalysisCommandButton_Click);
            // 
            // panelAnalysisCommandPlasmaOff
            // 
            this.panelAnalysisCommandPlasmaOff.Controls.Add(this.tableAnalysisCommandPlasmaOff);
            resources.ApplyResources(this.panelAnalysisCommandPlasmaOff, "panelAnalysisCommandPlasmaOff");
            this.panelAnalysisCommandPlasmaOff.Name = "panelAnalysisCommandPlasmaOff";
            // 
            // tableAnalysisCommandPlasmaOff
            // 
            resources.ApplyResources(this.tableAnalysisCommandPlasmaOff, "tableAnalysisCommandPlasmaOff");
            this.tableAnalysisCommandPlasmaOff.Controls.Add(this.buttonAnalysisPlasmaStopAfterFinished, 1, 1);
            this.tableAnalysisCommandPlasmaOff.Name = "tableAnalysisCommandPlasmaOff";
            // 
            // buttonAnalysisPlasmaStopAfterFinished
            // 
            resources.ApplyResources(this.buttonAnalysisPlasmaStopAfterFinished, "buttonAnalysisPlasmaStopAfterFinished");
            this.buttonAnalysisPlasmaStopAfterFinished.BackColor = System.Drawing.Color.OrangeRed;
            this.buttonAnalysisPlasmaStopAfterFinished.ForeColor = System.Drawing.Color.White;
            this.buttonAnalysisPlasmaStopAfterFinished.ImageList = this.imagesMain;
            this.buttonAnalysisPlasmaStopAfterFinished.Name = "buttonAnalysisPlasmaStopAfterFinished";
            this.buttonAnalysisPlasmaStopAfterFinished.UseVisualStyleBackColor = false;
            this.buttonAnalysisPlasmaStopAfterFinished.Click += new System.EventHandler(this.buttonPlasmaStopAfterFinished_Click);
            // 
            // panelAnalysisCommandProgressor
            // 
            this.panelAnalysisCommandProgressor.Controls.Add(this.tableAnalysisCommandProgressor);
            resources.ApplyResources(this.panelAnalysisCommandProgressor, "panelAnalysisCommandProgressor");
            this.panelAnalysisCommandProgressor.Name = "panelAnalysisCommandProgressor";
            // 
            // tableAnalysisCommandProgressor
            // 
            resources.ApplyResources(this.tableAnalysisCommandProgressor, "tableAnalysisCommandProgressor");
            this.tableAnalysisCommandProgressor.Controls.Add(this.progressBarAnalysisState, 1, 1);
            this.tableAnalysisCommandProgressor.Name = "tableAnalysisCommandProgressor";
            // 
            // progressBarAnalysisState
            // 
            resources.ApplyResources(this.progressBarAnalysisState, "progressBarAnalysisState");
            this.progressBarAnalysisState.Maximum = 1000;
            this.progressBarAnalysisState.Name = "progressBarAnalysisState";
            // 
            // tableMeasurementProgressTotal
            // 
            resources.ApplyResources(this.tableMeasurementProgressTotal, "tableMeasurementProgressTotal");
            this.tableMeasurementsTop.SetColumnSpan(this.tableMeasurementProgressTotal, 2);
            this.tableMeasurementProgressTotal.Controls.Add(this.tableLayoutPanel10, 0, 0);
            this.tableMeasurementProgressTotal.Name = "tableMeasurementProgressTotal";
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel10.Controls.Add(this.analysisTotalProgressBar, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.labelTotalProgressText, 0, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // analysisTotalProgressBar
            // 
            resources.ApplyResources(this.analysisTotalProgressBar, "analysisTotalProgressBar");
            this.analysisTotalProgressBar.Maximum = 160;
            this.analysisTotalProgressBar.Name = "analysisTotalProgressBar";
            this.analysisTotalProgressBar.Value = 14;
            // 
            // labelTotalProgressText
            // 
            resources.ApplyResources(this.labelTotalProgressText, "labelTotalProgressText");
            this.labelTotalProgressText.Name = "labelTotalProgressText";
            // 
            // tableMeasurementsButtons
            // 
            resources.ApplyResources(this.tableMeasurementsButtons, "tableMeasurementsButtons");
            this.tableMeasurementsButtons.Controls.Add(this.buttonMeasurementsStart, 0, 0);
            this.tableMeasurementsButtons.Controls.Add(this.buttonMeasurementsStop, 0, 2);
            this.tableMeasurementsButtons.Name = "tableMeasurementsButtons";
            // 
            // buttonMeasurementsStart
            // 
            resources.ApplyResources(this.buttonMeasurementsStart, "buttonMeasurementsStart");
            this.buttonMeasurementsStart.ImageList = this.imagesProcessButtons;
            this.buttonMeasurementsStart.Name = "buttonMeasurementsStart";
            this.toolTipButtons.SetToolTip(this.buttonMeasurementsStart, resources.GetString("buttonMeasurementsStart.ToolTip"));
            this.buttonMeasurementsStart.UseVisualStyleBackColor = true;
            this.buttonMeasurementsStart.Click += new System.EventHandler(this.buttonMeasurementsStart_Click);
            // 
            // imagesProcessButtons
            // 
            this.imagesProcessButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagesProcessButtons.ImageStream")));
            this.imagesProcessButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imagesProcessButtons.Images.SetKeyName(0, "pause");
            this.imagesProcessButtons.Images.SetKeyName(1, "start");
            this.imagesProcessButtons.Images.SetKeyName(2, "stop");
            this.imagesProcessButtons.Images.SetKeyName(3, "unpause");
            // 
            // buttonMeasurementsStop
            // 
            resources.ApplyResources(this.buttonMeasurementsStop, "buttonMeasurementsStop");
            this.buttonMeasurementsStop.ImageList = this.imagesProcessButtons;
            this.buttonMeasurementsStop.Name = "buttonMeasurementsStop";
            this.toolTipButtons.SetToolTip(this.buttonMeasurementsStop, resources.GetString("buttonMeasurementsStop.ToolTip"));
            this.buttonMeasurementsStop.UseVisualStyleBackColor = true;
            this.buttonMeasurementsStop.Click += new System.EventHandler(this.buttonMeasurementsStop_Click);
            // 
            // tabPageServiceSettings
            // 
            this.tabPageServiceSettings.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabPageServiceSettings.Controls.Add(this.tablePageServiceSettings);
            resources.ApplyResources(this.tabPageServiceSettings, "tabPageServiceSettings");
            this.tabPageServiceSettings.Name = "tabPageServiceSettings";
            this.tabPageServiceSettings.Tag = "Сервисные настройки";
            // 
            // tablePageServiceSettings
            // 
            resources.ApplyResources(this.tablePageServiceSettings, "tablePageServiceSettings");
            this.tablePageServiceSettings.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tablePageServiceSettings.Controls.Add(this.tabControlServiceSettings, 0, 0);
            this.tablePageServiceSettings.Controls.Add(this.tablePageServiceSettingsBottom, 0, 1);
            this.tablePageServiceSettings.Name = "tablePageServiceSettings";
            // 
            // tabControlServiceSettings
            // 
            this.tabControlServiceSettings.Controls.Add(this.tabPageServiceSettingsMain);
            this.tabControlServiceSettings.Controls.Add(this.tabPageServiceSettingsBlocks);
            this.tabControlServiceSettings.Controls.Add(this.tabPageServiceSettingsPlasmaView);
            this.tabControlServiceSettings.Controls.Add(this.tabPageServiceSettingsStatistics);
            this.tabControlServiceSettings.Controls.Add(this.tabPageServiceSettingsAutoSampler);
            resources.ApplyResources(this.tabControlServiceSettings, "tabControlServiceSettings");
            this.tabControlServiceSettings.Name = "tabControlServiceSettings";
            this.tabControlServiceSettings.SelectedIndex = 0;
            // 
            // tabPageServiceSettingsMain
            // 
            this.tabPageServiceSettingsMain.Controls.Add(this.tableServiceSettingsMain);
            resources.ApplyResources(this.tabPageServiceSettingsMain, "tabPageServiceSettingsMain");
            this.tabPageServiceSettingsMain.Name = "tabPageServiceSettingsMain";
            this.tabPageServiceSettingsMain.UseVisualStyleBackColor = true;
            // 
            // tableServiceSettingsMain
            // 
            resources.ApplyResources(this.tableServiceSettingsMain, "tableServiceSettingsMain");
            this.tableServiceSettingsMain.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableServiceSettingsMain.Controls.Add(this.groupBox1, 1, 2);
            this.tableServiceSettingsMain.Controls.Add(this.groupBox3, 1, 1);
            this.tableServiceSettingsMain.Controls.Add(this.groupBox2, 1, 0);
            this.tableServiceSettingsMain.Name = "tableServiceSettingsMain";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.pictureBox32, 2, 3);
            this.tableLayoutPanel5.Controls.Add(this.pictureBox31, 2, 2);
            this.tableLayoutPanel5.Controls.Add(this.pictureBox30, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.label17, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.label16, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.label6, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel24, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.numServiceMagnetronWorkingPower, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.numServiceMagnetronBurningTime, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.numServiceMagnetronBurningPower, 1, 2);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // pictureBox32
            // 
            resources.ApplyResources(this.pictureBox32, "pictureBox32");
            this.pictureBox32.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox32.Name = "pictureBox32";
            this.pictureBox32.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox32, resources.GetString("pictureBox32.ToolTip"));
            // 
            // pictureBox31
            // 
            resources.ApplyResources(this.pictureBox31, "pictureBox31");
            this.pictureBox31.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox31.Name = "pictureBox31";
            this.pictureBox31.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox31, resources.GetString("pictureBox31.ToolTip"));
            // 
            // pictureBox30
            // 
            resources.ApplyResources(this.pictureBox30, "pictureBox30");
            this.pictureBox30.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox30.Name = "pictureBox30";
            this.pictureBox30.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox30, resources.GetString("pictureBox30.ToolTip"));
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tableLayoutPanel24
            // 
            resources.ApplyResources(this.tableLayoutPanel24, "tableLayoutPanel24");
            this.tableLayoutPanel5.SetColumnSpan(this.tableLayoutPanel24, 3);
            this.tableLayoutPanel24.Controls.Add(this.pictureBox29, 1, 0);
            this.tableLayoutPanel24.Controls.Add(this.checkBoxServiceUseVezuvii, 0, 0);
            this.tableLayoutPanel24.Name = "tableLayoutPanel24";
            // 
            // pictureBox29
            // 
            resources.ApplyResources(this.pictureBox29, "pictureBox29");
            this.pictureBox29.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox29.Name = "pictureBox29";
            this.pictureBox29.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox29, resources.GetString("pictureBox29.ToolTip"));
            // 
            // checkBoxServiceUseVezuvii
            // 
            resources.ApplyResources(this.checkBoxServiceUseVezuvii, "checkBoxServiceUseVezuvii");
            this.checkBoxServiceUseVezuvii.Name = "checkBoxServiceUseVezuvii";
            this.checkBoxServiceUseVezuvii.UseVisualStyleBackColor = true;
            // 
            // numServiceMagnetronWorkingPower
            // 
            resources.ApplyResources(this.numServiceMagnetronWorkingPower, "numServiceMagnetronWorkingPower");
            this.numServiceMagnetronWorkingPower.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numServiceMagnetronWorkingPower.Maximum = new decimal(new int[] {
            1700,
            0,
            0,
            0});
            this.numServiceMagnetronWorkingPower.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceMagnetronWorkingPower.Name = "numServiceMagnetronWorkingPower";
            this.numServiceMagnetronWorkingPower.Value = new decimal(new int[] {
            1250,
            0,
            0,
            0});
            // 
            // numServiceMagnetronBurningTime
            // 
            resources.ApplyResources(this.numServiceMagnetronBurningTime, "numServiceMagnetronBurningTime");
            this.numServiceMagnetronBurningTime.Name = "numServiceMagnetronBurningTime";
            this.numServiceMagnetronBurningTime.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // numServiceMagnetronBurningPower
            // 
            resources.ApplyResources(this.numServiceMagnetronBurningPower, "numServiceMagnetronBurningPower");
            this.numServiceMagnetronBurningPower.Name = "numServiceMagnetronBurningPower";
            this.numServiceMagnetronBurningPower.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.tableLayoutPanel7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.pictureBox28, 1, 3);
            this.tableLayoutPanel7.Controls.Add(this.pictureBox27, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.pictureBox26, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.pictureBox25, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.pictureBox24, 4, 2);
            this.tableLayoutPanel7.Controls.Add(this.pictureBox23, 4, 1);
            this.tableLayoutPanel7.Controls.Add(this.pictureBox22, 4, 0);
            this.tableLayoutPanel7.Controls.Add(this.checkBoxServiceValve1, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.checkBoxServiceValve0, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.checkBoxServiceValve2, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.checkBoxServiceValve3, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.checkBoxServiceValve4, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.checkBoxServiceValve5, 3, 1);
            this.tableLayoutPanel7.Controls.Add(this.checkBoxServiceValve6, 3, 2);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // pictureBox28
            // 
            resources.ApplyResources(this.pictureBox28, "pictureBox28");
            this.pictureBox28.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox28.Name = "pictureBox28";
            this.pictureBox28.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox28, resources.GetString("pictureBox28.ToolTip"));
            // 
            // pictureBox27
            // 
            resources.ApplyResources(this.pictureBox27, "pictureBox27");
            this.pictureBox27.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox27.Name = "pictureBox27";
            this.pictureBox27.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox27, resources.GetString("pictureBox27.ToolTip"));
            // 
            // pictureBox26
            // 
            resources.ApplyResources(this.pictureBox26, "pictureBox26");
            this.pictureBox26.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox26.Name = "pictureBox26";
            this.pictureBox26.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox26, resources.GetString("pictureBox26.ToolTip"));
            // 
            // pictureBox25
            // 
            resources.ApplyResources(this.pictureBox25, "pictureBox25");
            this.pictureBox25.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox25.Name = "pictureBox25";
            this.pictureBox25.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox25, resources.GetString("pictureBox25.ToolTip"));
            // 
            // pictureBox24
            // 
            resources.ApplyResources(this.pictureBox24, "pictureBox24");
            this.pictureBox24.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox24.Name = "pictureBox24";
            this.pictureBox24.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox24, resources.GetString("pictureBox24.ToolTip"));
            // 
            // pictureBox23
            // 
            resources.ApplyResources(this.pictureBox23, "pictureBox23");
            this.pictureBox23.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox23.Name = "pictureBox23";
            this.pictureBox23.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox23, resources.GetString("pictureBox23.ToolTip"));
            // 
            // pictureBox22
            // 
            resources.ApplyResources(this.pictureBox22, "pictureBox22");
            this.pictureBox22.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox22.Name = "pictureBox22";
            this.pictureBox22.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox22, resources.GetString("pictureBox22.ToolTip"));
            // 
            // checkBoxServiceValve1
            // 
            resources.ApplyResources(this.checkBoxServiceValve1, "checkBoxServiceValve1");
            this.checkBoxServiceValve1.Name = "checkBoxServiceValve1";
            this.checkBoxServiceValve1.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceValve0
            // 
            resources.ApplyResources(this.checkBoxServiceValve0, "checkBoxServiceValve0");
            this.checkBoxServiceValve0.Name = "checkBoxServiceValve0";
            this.checkBoxServiceValve0.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceValve2
            // 
            resources.ApplyResources(this.checkBoxServiceValve2, "checkBoxServiceValve2");
            this.checkBoxServiceValve2.Name = "checkBoxServiceValve2";
            this.checkBoxServiceValve2.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceValve3
            // 
            resources.ApplyResources(this.checkBoxServiceValve3, "checkBoxServiceValve3");
            this.checkBoxServiceValve3.Name = "checkBoxServiceValve3";
            this.checkBoxServiceValve3.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceValve4
            // 
            resources.ApplyResources(this.checkBoxServiceValve4, "checkBoxServiceValve4");
            this.checkBoxServiceValve4.Name = "checkBoxServiceValve4";
            this.checkBoxServiceValve4.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceValve5
            // 
            resources.ApplyResources(this.checkBoxServiceValve5, "checkBoxServiceValve5");
            this.checkBoxServiceValve5.Name = "checkBoxServiceValve5";
            this.checkBoxServiceValve5.UseVisualStyleBackColor = true;
            // 
            // checkBoxServiceValve6
            // 
            resources.ApplyResources(this.checkBoxServiceValve6, "checkBoxServiceValve6");
            this.checkBoxServiceValve6.Name = "checkBoxServiceValve6";
            this.checkBoxServiceValve6.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.tableLayoutPanel6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.pictureBox21, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.numServiceBurningFlowPlasma, 1, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // pictureBox21
            // 
            resources.ApplyResources(this.pictureBox21, "pictureBox21");
            this.pictureBox21.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox21.Name = "pictureBox21";
            this.pictureBox21.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox21, resources.GetString("pictureBox21.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numServiceBurningFlowPlasma
            // 
            resources.ApplyResources(this.numServiceBurningFlowPlasma, "numServiceBurningFlowPlasma");
            this.numServiceBurningFlowPlasma.Name = "numServiceBurningFlowPlasma";
            this.numServiceBurningFlowPlasma.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // tabPageServiceSettingsBlocks
            // 
            this.tabPageServiceSettingsBlocks.Controls.Add(this.tableLayoutPanel8);
            resources.ApplyResources(this.tabPageServiceSettingsBlocks, "tabPageServiceSettingsBlocks");
            this.tabPageServiceSettingsBlocks.Name = "tabPageServiceSettingsBlocks";
            this.tabPageServiceSettingsBlocks.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel8.Controls.Add(this.groupBox4, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.groupBox10, 1, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.tableLayoutPanel27);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // tableLayoutPanel27
            // 
            resources.ApplyResources(this.tableLayoutPanel27, "tableLayoutPanel27");
            this.tableLayoutPanel27.Controls.Add(this.pictureBox38, 2, 2);
            this.tableLayoutPanel27.Controls.Add(this.pictureBox37, 2, 1);
            this.tableLayoutPanel27.Controls.Add(this.pictureBox36, 2, 0);
            this.tableLayoutPanel27.Controls.Add(this.checkBox_Working_Check_FlowAuxiliary, 0, 1);
            this.tableLayoutPanel27.Controls.Add(this.numWorking_Limit_FlowAuxiliary, 1, 1);
            this.tableLayoutPanel27.Controls.Add(this.numWorking_Limit_FlowPlasma, 1, 0);
            this.tableLayoutPanel27.Controls.Add(this.checkBox_Working_Check_FlowPlasma, 0, 0);
            this.tableLayoutPanel27.Controls.Add(this.checkBox_Working_Check_FlowNebulizer, 0, 2);
            this.tableLayoutPanel27.Controls.Add(this.numWorking_Limit_FlowNebulizer, 1, 2);
            this.tableLayoutPanel27.Name = "tableLayoutPanel27";
            // 
            // pictureBox38
            // 
            resources.ApplyResources(this.pictureBox38, "pictureBox38");
            this.pictureBox38.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox38.Name = "pictureBox38";
            this.pictureBox38.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox38, resources.GetString("pictureBox38.ToolTip"));
            // 
            // pictureBox37
            // 
            resources.ApplyResources(this.pictureBox37, "pictureBox37");
            this.pictureBox37.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox37.Name = "pictureBox37";
            this.pictureBox37.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox37, resources.GetString("pictureBox37.ToolTip"));
            // 
            // pictureBox36
            // 
            resources.ApplyResources(this.pictureBox36, "pictureBox36");
            this.pictureBox36.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox36.Name = "pictureBox36";
            this.pictureBox36.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox36, resources.GetString("pictureBox36.ToolTip"));
            // 
            // checkBox_Working_Check_FlowAuxiliary
            // 
            resources.ApplyResources(this.checkBox_Working_Check_FlowAuxiliary, "checkBox_Working_Check_FlowAuxiliary");
            this.checkBox_Working_Check_FlowAuxiliary.Name = "checkBox_Working_Check_FlowAuxiliary";
            this.checkBox_Working_Check_FlowAuxiliary.UseVisualStyleBackColor = true;
            // 
            // numWorking_Limit_FlowAuxiliary
            // 
            resources.ApplyResources(this.numWorking_Limit_FlowAuxiliary, "numWorking_Limit_FlowAuxiliary");
            this.numWorking_Limit_FlowAuxiliary.DecimalPlaces = 2;
            this.numWorking_Limit_FlowAuxiliary.Name = "numWorking_Limit_FlowAuxiliary";
            this.numWorking_Limit_FlowAuxiliary.Value = new decimal(new int[] {
            15,
            0,
            0,
            131072});
            // 
            // numWorking_Limit_FlowPlasma
            // 
            resources.ApplyResources(this.numWorking_Limit_FlowPlasma, "numWorking_Limit_FlowPlasma");
            this.numWorking_Limit_FlowPlasma.DecimalPlaces = 2;
            this.numWorking_Limit_FlowPlasma.Name = "numWorking_Limit_FlowPlasma";
            this.numWorking_Limit_FlowPlasma.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // checkBox_Working_Check_FlowPlasma
            // 
            resources.ApplyResources(this.checkBox_Working_Check_FlowPlasma, "checkBox_Working_Check_FlowPlasma");
            this.checkBox_Working_Check_FlowPlasma.Name = "checkBox_Working_Check_FlowPlasma";
            this.checkBox_Working_Check_FlowPlasma.UseVisualStyleBackColor = true;
            // 
            // checkBox_Working_Check_FlowNebulizer
            // 
            resources.ApplyResources(this.checkBox_Working_Check_FlowNebulizer, "checkBox_Working_Check_FlowNebulizer");
            this.checkBox_Working_Check_FlowNebulizer.Name = "checkBox_Working_Check_FlowNebulizer";
            this.checkBox_Working_Check_FlowNebulizer.UseVisualStyleBackColor = true;
            // 
            // numWorking_Limit_FlowNebulizer
            // 
            resources.ApplyResources(this.numWorking_Limit_FlowNebulizer, "numWorking_Limit_FlowNebulizer");
            this.numWorking_Limit_FlowNebulizer.DecimalPlaces = 2;
            this.numWorking_Limit_FlowNebulizer.Name = "numWorking_Limit_FlowNebulizer";
            this.numWorking_Limit_FlowNebulizer.Value = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            // 
            // groupBox10
            // 
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Controls.Add(this.tableLayoutPanel29);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // tableLayoutPanel29
            // 
            resources.ApplyResources(this.tableLayoutPanel29, "tableLayoutPanel29");
            this.tableLayoutPanel29.Controls.Add(this.pictureBox35, 2, 2);
            this.tableLayoutPanel29.Controls.Add(this.pictureBox34, 2, 1);
            this.tableLayoutPanel29.Controls.Add(this.pictureBox33, 2, 0);
            this.tableLayoutPanel29.Controls.Add(this.checkBox_Burning_Check_FlowAuxiliary, 0, 1);
            this.tableLayoutPanel29.Controls.Add(this.numBurning_Limit_FlowAuxiliary, 1, 1);
            this.tableLayoutPanel29.Controls.Add(this.numBurning_Limit_FlowPlasma, 1, 0);
            this.tableLayoutPanel29.Controls.Add(this.checkBox_Burning_Check_FlowPlasma, 0, 0);
            this.tableLayoutPanel29.Controls.Add(this.checkBox_Burning_Check_FlowNebulizer, 0, 2);
            this.tableLayoutPanel29.Controls.Add(this.numBurning_Limit_FlowNebulizer, 1, 2);
            this.tableLayoutPanel29.Name = "tableLayoutPanel29";
            // 
            // pictureBox35
            // 
            resources.ApplyResources(this.pictureBox35, "pictureBox35");
            this.pictureBox35.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox35.Name = "pictureBox35";
            this.pictureBox35.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox35, resources.GetString("pictureBox35.ToolTip"));
            // 
            // pictureBox34
            // 
            resources.ApplyResources(this.pictureBox34, "pictureBox34");
            this.pictureBox34.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox34.Name = "pictureBox34";
            this.pictureBox34.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox34, resources.GetString("pictureBox34.ToolTip"));
            // 
            // pictureBox33
            // 
            resources.ApplyResources(this.pictureBox33, "pictureBox33");
            this.pictureBox33.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox33.Name = "pictureBox33";
            this.pictureBox33.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox33, resources.GetString("pictureBox33.ToolTip"));
            // 
            // checkBox_Burning_Check_FlowAuxiliary
            // 
            resources.ApplyResources(this.checkBox_Burning_Check_FlowAuxiliary, "checkBox_Burning_Check_FlowAuxiliary");
            this.checkBox_Burning_Check_FlowAuxiliary.Name = "checkBox_Burning_Check_FlowAuxiliary";
            this.checkBox_Burning_Check_FlowAuxiliary.UseVisualStyleBackColor = true;
            // 
            // numBurning_Limit_FlowAuxiliary
            // 
            resources.ApplyResources(this.numBurning_Limit_FlowAuxiliary, "numBurning_Limit_FlowAuxiliary");
            this.numBurning_Limit_FlowAuxiliary.DecimalPlaces = 2;
            this.numBurning_Limit_FlowAuxiliary.Name = "numBurning_Limit_FlowAuxiliary";
            // 
            // numBurning_Limit_FlowPlasma
            // 
            resources.ApplyResources(this.numBurning_Limit_FlowPlasma, "numBurning_Limit_FlowPlasma");
            this.numBurning_Limit_FlowPlasma.DecimalPlaces = 2;
            this.numBurning_Limit_FlowPlasma.Name = "numBurning_Limit_FlowPlasma";
            this.numBurning_Limit_FlowPlasma.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // checkBox_Burning_Check_FlowPlasma
            // 
            resources.ApplyResources(this.checkBox_Burning_Check_FlowPlasma, "checkBox_Burning_Check_FlowPlasma");
            this.checkBox_Burning_Check_FlowPlasma.Name = "checkBox_Burning_Check_FlowPlasma";
            this.checkBox_Burning_Check_FlowPlasma.UseVisualStyleBackColor = true;
            // 
            // checkBox_Burning_Check_FlowNebulizer
            // 
            resources.ApplyResources(this.checkBox_Burning_Check_FlowNebulizer, "checkBox_Burning_Check_FlowNebulizer");
            this.checkBox_Burning_Check_FlowNebulizer.Name = "checkBox_Burning_Check_FlowNebulizer";
            this.checkBox_Burning_Check_FlowNebulizer.UseVisualStyleBackColor = true;
            // 
            // numBurning_Limit_FlowNebulizer
            // 
            resources.ApplyResources(this.numBurning_Limit_FlowNebulizer, "numBurning_Limit_FlowNebulizer");
            this.numBurning_Limit_FlowNebulizer.DecimalPlaces = 2;
            this.numBurning_Limit_FlowNebulizer.Name = "numBurning_Limit_FlowNebulizer";
            // 
            // tabPageServiceSettingsPlasmaView
            // 
            this.tabPageServiceSettingsPlasmaView.Controls.Add(this.tableServiceSettingsPlasmaView);
            resources.ApplyResources(this.tabPageServiceSettingsPlasmaView, "tabPageServiceSettingsPlasmaView");
            this.tabPageServiceSettingsPlasmaView.Name = "tabPageServiceSettingsPlasmaView";
            this.tabPageServiceSettingsPlasmaView.UseVisualStyleBackColor = true;
            // 
            // tableServiceSettingsPlasmaView
            // 
            resources.ApplyResources(this.tableServiceSettingsPlasmaView, "tableServiceSettingsPlasmaView");
            this.tableServiceSettingsPlasmaView.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableServiceSettingsPlasmaView.Controls.Add(this.tableLayoutPanel18, 1, 3);
            this.tableServiceSettingsPlasmaView.Controls.Add(this.groupBox5, 1, 0);
            this.tableServiceSettingsPlasmaView.Controls.Add(this.groupBoxMirrorCalibrationRadial, 1, 2);
            this.tableServiceSettingsPlasmaView.Controls.Add(this.checkBoxServiceMirrorCalibration_AllowRadial, 1, 1);
            this.tableServiceSettingsPlasmaView.Name = "tableServiceSettingsPlasmaView";
            // 
            // tableLayoutPanel18
            // 
            resources.ApplyResources(this.tableLayoutPanel18, "tableLayoutPanel18");
            this.tableLayoutPanel18.Controls.Add(this.buttonMirrorTestSetPosition, 0, 3);
            this.tableLayoutPanel18.Controls.Add(this.buttonMirrorTestFindZero, 0, 1);
            this.tableLayoutPanel18.Controls.Add(this.numMirrorTestSetPosition, 1, 3);
            this.tableLayoutPanel18.Controls.Add(this.label12, 0, 0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            // 
            // buttonMirrorTestSetPosition
            // 
            resources.ApplyResources(this.buttonMirrorTestSetPosition, "buttonMirrorTestSetPosition");
            this.buttonMirrorTestSetPosition.Name = "buttonMirrorTestSetPosition";
            this.buttonMirrorTestSetPosition.UseVisualStyleBackColor = true;
            this.buttonMirrorTestSetPosition.Click += new System.EventHandler(this.buttonMirrorTestSetPosition_Click);
            // 
            // buttonMirrorTestFindZero
            // 
            resources.ApplyResources(this.buttonMirrorTestFindZero, "buttonMirrorTestFindZero");
            this.tableLayoutPanel18.SetColumnSpan(this.buttonMirrorTestFindZero, 2);
            this.buttonMirrorTestFindZero.Name = "buttonMirrorTestFindZero";
            this.buttonMirrorTestFindZero.UseVisualStyleBackColor = true;
            this.buttonMirrorTestFindZero.Click += new System.EventHandler(this.buttonMirrorTestFindZero_Click);
            // 
            // numMirrorTestSetPosition
            // 
            resources.ApplyResources(this.numMirrorTestSetPosition, "numMirrorTestSetPosition");
            this.numMirrorTestSetPosition.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numMirrorTestSetPosition.Name = "numMirrorTestSetPosition";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.tableLayoutPanel18.SetColumnSpan(this.label12, 2);
            this.label12.Name = "label12";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.tableLayoutPanel3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox42, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.label27, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.label28, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.label29, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.numServiceMirrorCalibrationAxial_StepSize, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.numServiceMirrorCalibrationAxial_ZeroValue, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.numServiceMirrorCalibrationAxial_DefaultValue, 3, 3);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox55, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox56, 4, 2);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox57, 4, 3);
            this.tableLayoutPanel3.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.numServiceMirrorCalibrationAxial_From, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.numServiceMirrorCalibrationAxial_To, 3, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pictureBox42
            // 
            resources.ApplyResources(this.pictureBox42, "pictureBox42");
            this.pictureBox42.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox42.Name = "pictureBox42";
            this.pictureBox42.TabStop = false;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.tableLayoutPanel3.SetColumnSpan(this.label27, 3);
            this.label27.Name = "label27";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.tableLayoutPanel3.SetColumnSpan(this.label28, 3);
            this.label28.Name = "label28";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.tableLayoutPanel3.SetColumnSpan(this.label29, 3);
            this.label29.Name = "label29";
            // 
            // numServiceMirrorCalibrationAxial_StepSize
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationAxial_StepSize, "numServiceMirrorCalibrationAxial_StepSize");
            this.numServiceMirrorCalibrationAxial_StepSize.DecimalPlaces = 2;
            this.numServiceMirrorCalibrationAxial_StepSize.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numServiceMirrorCalibrationAxial_StepSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numServiceMirrorCalibrationAxial_StepSize.Name = "numServiceMirrorCalibrationAxial_StepSize";
            this.numServiceMirrorCalibrationAxial_StepSize.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // numServiceMirrorCalibrationAxial_ZeroValue
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationAxial_ZeroValue, "numServiceMirrorCalibrationAxial_ZeroValue");
            this.numServiceMirrorCalibrationAxial_ZeroValue.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationAxial_ZeroValue.Name = "numServiceMirrorCalibrationAxial_ZeroValue";
            this.numServiceMirrorCalibrationAxial_ZeroValue.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // numServiceMirrorCalibrationAxial_DefaultValue
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationAxial_DefaultValue, "numServiceMirrorCalibrationAxial_DefaultValue");
            this.numServiceMirrorCalibrationAxial_DefaultValue.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationAxial_DefaultValue.Name = "numServiceMirrorCalibrationAxial_DefaultValue";
            this.numServiceMirrorCalibrationAxial_DefaultValue.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // pictureBox55
            // 
            resources.ApplyResources(this.pictureBox55, "pictureBox55");
            this.pictureBox55.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox55.Name = "pictureBox55";
            this.pictureBox55.TabStop = false;
            // 
            // pictureBox56
            // 
            resources.ApplyResources(this.pictureBox56, "pictureBox56");
            this.pictureBox56.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox56.Name = "pictureBox56";
            this.pictureBox56.TabStop = false;
            // 
            // pictureBox57
            // 
            resources.ApplyResources(this.pictureBox57, "pictureBox57");
            this.pictureBox57.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox57.Name = "pictureBox57";
            this.pictureBox57.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numServiceMirrorCalibrationAxial_From
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationAxial_From, "numServiceMirrorCalibrationAxial_From");
            this.numServiceMirrorCalibrationAxial_From.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationAxial_From.Name = "numServiceMirrorCalibrationAxial_From";
            this.numServiceMirrorCalibrationAxial_From.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // numServiceMirrorCalibrationAxial_To
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationAxial_To, "numServiceMirrorCalibrationAxial_To");
            this.numServiceMirrorCalibrationAxial_To.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationAxial_To.Name = "numServiceMirrorCalibrationAxial_To";
            this.numServiceMirrorCalibrationAxial_To.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            // 
            // groupBoxMirrorCalibrationRadial
            // 
            resources.ApplyResources(this.groupBoxMirrorCalibrationRadial, "groupBoxMirrorCalibrationRadial");
            this.groupBoxMirrorCalibrationRadial.Controls.Add(this.tableLayoutPanel9);
            this.groupBoxMirrorCalibrationRadial.Name = "groupBoxMirrorCalibrationRadial";
            this.groupBoxMirrorCalibrationRadial.TabStop = false;
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.label11, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.pictureBox46, 4, 0);
            this.tableLayoutPanel9.Controls.Add(this.label25, 0, 3);
            this.tableLayoutPanel9.Controls.Add(this.label23, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.label26, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.numServiceMirrorCalibrationRadial_StepSize, 3, 1);
            this.tableLayoutPanel9.Controls.Add(this.numServiceMirrorCalibrationRadial_ZeroValue, 3, 2);
            this.tableLayoutPanel9.Controls.Add(this.numServiceMirrorCalibrationRadial_DefaultValue, 3, 3);
            this.tableLayoutPanel9.Controls.Add(this.pictureBox52, 4, 1);
            this.tableLayoutPanel9.Controls.Add(this.label13, 2, 0);
            this.tableLayoutPanel9.Controls.Add(this.pictureBox53, 4, 2);
            this.tableLayoutPanel9.Controls.Add(this.pictureBox54, 4, 3);
            this.tableLayoutPanel9.Controls.Add(this.numServiceMirrorCalibrationRadial_From, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.numServiceMirrorCalibrationRadial_To, 3, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // pictureBox46
            // 
            resources.ApplyResources(this.pictureBox46, "pictureBox46");
            this.pictureBox46.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox46.Name = "pictureBox46";
            this.pictureBox46.TabStop = false;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.tableLayoutPanel9.SetColumnSpan(this.label25, 3);
            this.label25.Name = "label25";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.tableLayoutPanel9.SetColumnSpan(this.label23, 3);
            this.label23.Name = "label23";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.tableLayoutPanel9.SetColumnSpan(this.label26, 3);
            this.label26.Name = "label26";
            // 
            // numServiceMirrorCalibrationRadial_StepSize
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationRadial_StepSize, "numServiceMirrorCalibrationRadial_StepSize");
            this.numServiceMirrorCalibrationRadial_StepSize.DecimalPlaces = 2;
            this.numServiceMirrorCalibrationRadial_StepSize.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numServiceMirrorCalibrationRadial_StepSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numServiceMirrorCalibrationRadial_StepSize.Name = "numServiceMirrorCalibrationRadial_StepSize";
            this.numServiceMirrorCalibrationRadial_StepSize.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // numServiceMirrorCalibrationRadial_ZeroValue
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationRadial_ZeroValue, "numServiceMirrorCalibrationRadial_ZeroValue");
            this.numServiceMirrorCalibrationRadial_ZeroValue.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationRadial_ZeroValue.Name = "numServiceMirrorCalibrationRadial_ZeroValue";
            this.numServiceMirrorCalibrationRadial_ZeroValue.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // numServiceMirrorCalibrationRadial_DefaultValue
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationRadial_DefaultValue, "numServiceMirrorCalibrationRadial_DefaultValue");
            this.numServiceMirrorCalibrationRadial_DefaultValue.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationRadial_DefaultValue.Name = "numServiceMirrorCalibrationRadial_DefaultValue";
            this.numServiceMirrorCalibrationRadial_DefaultValue.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // pictureBox52
            // 
            resources.ApplyResources(this.pictureBox52, "pictureBox52");
            this.pictureBox52.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox52.Name = "pictureBox52";
            this.pictureBox52.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // pictureBox53
            // 
            resources.ApplyResources(this.pictureBox53, "pictureBox53");
            this.pictureBox53.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox53.Name = "pictureBox53";
            this.pictureBox53.TabStop = false;
            // 
            // pictureBox54
            // 
            resources.ApplyResources(this.pictureBox54, "pictureBox54");
            this.pictureBox54.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox54.Name = "pictureBox54";
            this.pictureBox54.TabStop = false;
            // 
            // numServiceMirrorCalibrationRadial_From
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationRadial_From, "numServiceMirrorCalibrationRadial_From");
            this.numServiceMirrorCalibrationRadial_From.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationRadial_From.Name = "numServiceMirrorCalibrationRadial_From";
            this.numServiceMirrorCalibrationRadial_From.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // numServiceMirrorCalibrationRadial_To
            // 
            resources.ApplyResources(this.numServiceMirrorCalibrationRadial_To, "numServiceMirrorCalibrationRadial_To");
            this.numServiceMirrorCalibrationRadial_To.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numServiceMirrorCalibrationRadial_To.Name = "numServiceMirrorCalibrationRadial_To";
            this.numServiceMirrorCalibrationRadial_To.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // checkBoxServiceMirrorCalibration_AllowRadial
            // 
            resources.ApplyResources(this.checkBoxServiceMirrorCalibration_AllowRadial, "checkBoxServiceMirrorCalibration_AllowRadial");
            this.checkBoxServiceMirrorCalibration_AllowRadial.Checked = true;
            this.checkBoxServiceMirrorCalibration_AllowRadial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxServiceMirrorCalibration_AllowRadial.Name = "checkBoxServiceMirrorCalibration_AllowRadial";
            this.checkBoxServiceMirrorCalibration_AllowRadial.UseVisualStyleBackColor = true;
            this.checkBoxServiceMirrorCalibration_AllowRadial.CheckedChanged += new System.EventHandler(this.checkBoxServiceMirrorCalibration_AllowRadial_CheckedChanged);
            // 
            // tabPageServiceSettingsStatistics
            // 
            this.tabPageServiceSettingsStatistics.Controls.Add(this.tableServiceSettingsStatistics);
            resources.ApplyResources(this.tabPageServiceSettingsStatistics, "tabPageServiceSettingsStatistics");
            this.tabPageServiceSettingsStatistics.Name = "tabPageServiceSettingsStatistics";
            this.tabPageServiceSettingsStatistics.UseVisualStyleBackColor = true;
            // 
            // tableServiceSettingsStatistics
            // 
            resources.ApplyResources(this.tableServiceSettingsStatistics, "tableServiceSettingsStatistics");
            this.tableServiceSettingsStatistics.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableServiceSettingsStatistics.Controls.Add(this.groupBox7, 1, 1);
            this.tableServiceSettingsStatistics.Controls.Add(this.groupBox8, 1, 0);
            this.tableServiceSettingsStatistics.Name = "tableServiceSettingsStatistics";
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.tableLayoutPanel20);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // tableLayoutPanel20
            // 
            resources.ApplyResources(this.tableLayoutPanel20, "tableLayoutPanel20");
            this.tableLayoutPanel20.Controls.Add(this.labelServiceSettingsStatistics_PlasmaStarts_Total, 1, 0);
            this.tableLayoutPanel20.Controls.Add(this.label14, 0, 1);
            this.tableLayoutPanel20.Controls.Add(this.label15, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.pictureBox47, 2, 1);
            this.tableLayoutPanel20.Controls.Add(this.pictureBox48, 2, 0);
            this.tableLayoutPanel20.Controls.Add(this.labelServiceSettingsStatistics_PlasmaStarts_Successful, 1, 1);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            // 
            // labelServiceSettingsStatistics_PlasmaStarts_Total
            // 
            resources.ApplyResources(this.labelServiceSettingsStatistics_PlasmaStarts_Total, "labelServiceSettingsStatistics_PlasmaStarts_Total");
            this.labelServiceSettingsStatistics_PlasmaStarts_Total.Name = "labelServiceSettingsStatistics_PlasmaStarts_Total";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // pictureBox47
            // 
            resources.ApplyResources(this.pictureBox47, "pictureBox47");
            this.pictureBox47.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox47.Name = "pictureBox47";
            this.pictureBox47.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox47, resources.GetString("pictureBox47.ToolTip"));
            // 
            // pictureBox48
            // 
            resources.ApplyResources(this.pictureBox48, "pictureBox48");
            this.pictureBox48.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox48.Name = "pictureBox48";
            this.pictureBox48.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox48, resources.GetString("pictureBox48.ToolTip"));
            // 
            // labelServiceSettingsStatistics_PlasmaStarts_Successful
            // 
            resources.ApplyResources(this.labelServiceSettingsStatistics_PlasmaStarts_Successful, "labelServiceSettingsStatistics_PlasmaStarts_Successful");
            this.labelServiceSettingsStatistics_PlasmaStarts_Successful.Name = "labelServiceSettingsStatistics_PlasmaStarts_Successful";
            // 
            // groupBox8
            // 
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Controls.Add(this.tableLayoutPanel21);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // tableLayoutPanel21
            // 
            resources.ApplyResources(this.tableLayoutPanel21, "tableLayoutPanel21");
            this.tableLayoutPanel21.Controls.Add(this.labelServiceSettingsStatistics_PlasmaWorkingTime_Current, 1, 0);
            this.tableLayoutPanel21.Controls.Add(this.label20, 0, 1);
            this.tableLayoutPanel21.Controls.Add(this.label21, 0, 0);
            this.tableLayoutPanel21.Controls.Add(this.pictureBox49, 2, 1);
            this.tableLayoutPanel21.Controls.Add(this.pictureBox50, 2, 0);
            this.tableLayoutPanel21.Controls.Add(this.labelServiceSettingsStatistics_PlasmaWorkingTime_Total, 1, 1);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            // 
            // labelServiceSettingsStatistics_PlasmaWorkingTime_Current
            // 
            resources.ApplyResources(this.labelServiceSettingsStatistics_PlasmaWorkingTime_Current, "labelServiceSettingsStatistics_PlasmaWorkingTime_Current");
            this.labelServiceSettingsStatistics_PlasmaWorkingTime_Current.Name = "labelServiceSettingsStatistics_PlasmaWorkingTime_Current";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // pictureBox49
            // 
            resources.ApplyResources(this.pictureBox49, "pictureBox49");
            this.pictureBox49.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox49.Name = "pictureBox49";
            this.pictureBox49.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox49, resources.GetString("pictureBox49.ToolTip"));
            // 
            // pictureBox50
            // 
            resources.ApplyResources(this.pictureBox50, "pictureBox50");
            this.pictureBox50.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox50.Name = "pictureBox50";
            this.pictureBox50.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox50, resources.GetString("pictureBox50.ToolTip"));
            // 
            // labelServiceSettingsStatistics_PlasmaWorkingTime_Total
            // 
            resources.ApplyResources(this.labelServiceSettingsStatistics_PlasmaWorkingTime_Total, "labelServiceSettingsStatistics_PlasmaWorkingTime_Total");
            this.labelServiceSettingsStatistics_PlasmaWorkingTime_Total.Name = "labelServiceSettingsStatistics_PlasmaWorkingTime_Total";
            // 
            // tabPageServiceSettingsAutoSampler
            // 
            this.tabPageServiceSettingsAutoSampler.Controls.Add(this.tableServiceSettingsAutoSampler);
            resources.ApplyResources(this.tabPageServiceSettingsAutoSampler, "tabPageServiceSettingsAutoSampler");
            this.tabPageServiceSettingsAutoSampler.Name = "tabPageServiceSettingsAutoSampler";
            this.tabPageServiceSettingsAutoSampler.UseVisualStyleBackColor = true;
            // 
            // tableServiceSettingsAutoSampler
            // 
            resources.ApplyResources(this.tableServiceSettingsAutoSampler, "tableServiceSettingsAutoSampler");
            this.tableServiceSettingsAutoSampler.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableServiceSettingsAutoSampler.Controls.Add(this.tableConnectionMain, 1, 1);
            this.tableServiceSettingsAutoSampler.Controls.Add(this.tableLayoutPanel13, 1, 0);
            this.tableServiceSettingsAutoSampler.Name = "tableServiceSettingsAutoSampler";
            // 
            // tableConnectionMain
            // 
            resources.ApplyResources(this.tableConnectionMain, "tableConnectionMain");
            this.tableConnectionMain.Controls.Add(this.tableConnectionStatusOn, 0, 4);
            this.tableConnectionMain.Controls.Add(this.buttonConnect, 0, 2);
            this.tableConnectionMain.Controls.Add(this.label36, 0, 0);
            this.tableConnectionMain.Controls.Add(this.numAddressPort, 1, 1);
            this.tableConnectionMain.Controls.Add(this.comboBoxAddressIP, 0, 1);
            this.tableConnectionMain.Controls.Add(this.label37, 1, 0);
            this.tableConnectionMain.Controls.Add(this.tableConnectionStatusOff, 0, 3);
            this.tableConnectionMain.Name = "tableConnectionMain";
            // 
            // tableConnectionStatusOn
            // 
            resources.ApplyResources(this.tableConnectionStatusOn, "tableConnectionStatusOn");
            this.tableConnectionMain.SetColumnSpan(this.tableConnectionStatusOn, 2);
            this.tableConnectionStatusOn.Controls.Add(this.tableDeviceInfo, 0, 1);
            this.tableConnectionStatusOn.Controls.Add(this.labelConnectionOn, 0, 0);
            this.tableConnectionStatusOn.Name = "tableConnectionStatusOn";
            // 
            // tableDeviceInfo
            // 
            resources.ApplyResources(this.tableDeviceInfo, "tableDeviceInfo");
            this.tableDeviceInfo.Controls.Add(this.labelInfoFirmwareDate, 3, 0);
            this.tableDeviceInfo.Controls.Add(this.label30, 2, 0);
            this.tableDeviceInfo.Controls.Add(this.labelInfoFirmwareVersion, 1, 0);
            this.tableDeviceInfo.Controls.Add(this.label31, 0, 0);
            this.tableDeviceInfo.Controls.Add(this.label32, 0, 2);
            this.tableDeviceInfo.Controls.Add(this.labelInfoTemperature, 1, 2);
            this.tableDeviceInfo.Controls.Add(this.label33, 2, 2);
            this.tableDeviceInfo.Controls.Add(this.labelInfoVoltage, 3, 2);
            this.tableDeviceInfo.Controls.Add(this.label34, 0, 1);
            this.tableDeviceInfo.Controls.Add(this.label35, 2, 1);
            this.tableDeviceInfo.Controls.Add(this.labelFirmwareMaxY, 3, 1);
            this.tableDeviceInfo.Controls.Add(this.labelFirmwareMaxX, 1, 1);
            this.tableDeviceInfo.Name = "tableDeviceInfo";
            // 
            // labelInfoFirmwareDate
            // 
            resources.ApplyResources(this.labelInfoFirmwareDate, "labelInfoFirmwareDate");
            this.labelInfoFirmwareDate.Name = "labelInfoFirmwareDate";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // labelInfoFirmwareVersion
            // 
            resources.ApplyResources(this.labelInfoFirmwareVersion, "labelInfoFirmwareVersion");
            this.labelInfoFirmwareVersion.Name = "labelInfoFirmwareVersion";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // labelInfoTemperature
            // 
            resources.ApplyResources(this.labelInfoTemperature, "labelInfoTemperature");
            this.labelInfoTemperature.Name = "labelInfoTemperature";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // labelInfoVoltage
            // 
            resources.ApplyResources(this.labelInfoVoltage, "labelInfoVoltage");
            this.labelInfoVoltage.Name = "labelInfoVoltage";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // labelFirmwareMaxY
            // 
            resources.ApplyResources(this.labelFirmwareMaxY, "labelFirmwareMaxY");
            this.labelFirmwareMaxY.Name = "labelFirmwareMaxY";
            // 
            // labelFirmwareMaxX
            // 
            resources.ApplyResources(this.labelFirmwareMaxX, "labelFirmwareMaxX");
            this.labelFirmwareMaxX.Name = "labelFirmwareMaxX";
            // 
            // labelConnectionOn
            // 
            resources.ApplyResources(this.labelConnectionOn, "labelConnectionOn");
            this.labelConnectionOn.ForeColor = System.Drawing.Color.Green;
            this.labelConnectionOn.Name = "labelConnectionOn";
            // 
            // buttonConnect
            // 
            resources.ApplyResources(this.buttonConnect, "buttonConnect");
            this.tableConnectionMain.SetColumnSpan(this.buttonConnect, 2);
            this.buttonConnect.ImageList = this.imagesMain;
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // numAddressPort
            // 
            resources.ApplyResources(this.numAddressPort, "numAddressPort");
            this.numAddressPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numAddressPort.Name = "numAddressPort";
            this.numAddressPort.Value = new decimal(new int[] {
            502,
            0,
            0,
            0});
            // 
            // comboBoxAddressIP
            // 
            resources.ApplyResources(this.comboBoxAddressIP, "comboBoxAddressIP");
            this.comboBoxAddressIP.FormattingEnabled = true;
            this.comboBoxAddressIP.Name = "comboBoxAddressIP";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // tableConnectionStatusOff
            // 
            resources.ApplyResources(this.tableConnectionStatusOff, "tableConnectionStatusOff");
            this.tableConnectionMain.SetColumnSpan(this.tableConnectionStatusOff, 2);
            this.tableConnectionStatusOff.Controls.Add(this.labelConnectionOff, 0, 0);
            this.tableConnectionStatusOff.Name = "tableConnectionStatusOff";
            // 
            // labelConnectionOff
            // 
            resources.ApplyResources(this.labelConnectionOff, "labelConnectionOff");
            this.labelConnectionOff.Name = "labelConnectionOff";
            // 
            // tableLayoutPanel13
            // 
            resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13");
            this.tableLayoutPanel13.Controls.Add(this.pictureBox58, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.checkBoxServiceAutosamplerUse, 0, 0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            // 
            // pictureBox58
            // 
            resources.ApplyResources(this.pictureBox58, "pictureBox58");
            this.pictureBox58.Image = global::MicrowaveSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox58.Name = "pictureBox58";
            this.pictureBox58.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox58, resources.GetString("pictureBox58.ToolTip"));
            // 
            // checkBoxServiceAutosamplerUse
            // 
            resources.ApplyResources(this.checkBoxServiceAutosamplerUse, "checkBoxServiceAutosamplerUse");
            this.checkBoxServiceAutosamplerUse.Name = "checkBoxServiceAutosamplerUse";
            this.checkBoxServiceAutosamplerUse.UseVisualStyleBackColor = true;
            // 
            // tablePageServiceSettingsBottom
            // 
            resources.ApplyResources(this.tablePageServiceSettingsBottom, "tablePageServiceSettingsBottom");
            this.tablePageServiceSettingsBottom.Controls.Add(this.buttonServiceSettingsOK, 2, 0);
            this.tablePageServiceSettingsBottom.Controls.Add(this.buttonServiceSettingsCancel, 3, 0);
            this.tablePageServiceSettingsBottom.Name = "tablePageServiceSettingsBottom";
            // 
            // buttonServiceSettingsOK
            // 
            resources.ApplyResources(this.buttonServiceSettingsOK, "buttonServiceSettingsOK");
            this.buttonServiceSettingsOK.ImageList = this.imagesMain;
            this.buttonServiceSettingsOK.Name = "buttonServiceSettingsOK";
            this.buttonServiceSettingsOK.UseVisualStyleBackColor = true;
            this.buttonServiceSettingsOK.Click += new System.EventHandler(this.buttonServiceSettingsOK_Click);
            // 
            // buttonServiceSettingsCancel
            // 
            resources.ApplyResources(this.buttonServiceSettingsCancel, "buttonServiceSettingsCancel");
            this.buttonServiceSettingsCancel.ImageList = this.imagesMain;
            this.buttonServiceSettingsCancel.Name = "buttonServiceSettingsCancel";
            this.buttonServiceSettingsCancel.UseVisualStyleBackColor = true;
            this.buttonServiceSettingsCancel.Click += new System.EventHandler(this.buttonServiceSettingsCancel_Click);
            // 
            // tableTopButtons
            // 
            resources.ApplyResources(this.tableTopButtons, "tableTopButtons");
            this.tableTopButtons.Controls.Add(this.buttonAutosampler, 4, 0);
            this.tableTopButtons.Controls.Add(this.buttonGoToPageMethod, 0, 0);
            this.tableTopButtons.Controls.Add(this.buttonGoToPageServiceSettings, 2, 0);
            this.tableTopButtons.Controls.Add(this.buttonShowPlasmaControl, 5, 0);
            this.tableTopButtons.Controls.Add(this.button5howWebCamera, 6, 0);
            this.tableTopButtons.Controls.Add(this.buttonGoToPageAnalysis, 1, 0);
            this.tableTopButtons.Name = "tableTopButtons";
            // 
            // buttonAutosampler
            // 
            resources.ApplyResources(this.buttonAutosampler, "buttonAutosampler");
            this.buttonAutosampler.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.buttonAutosampler.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonAutosampler.ForeColor = System.Drawing.Color.White;
            this.buttonAutosampler.ImageList = this.imagesToolbarButtons;
            this.buttonAutosampler.Name = "buttonAutosampler";
            this.toolTipButtons.SetToolTip(this.buttonAutosampler, resources.GetString("buttonAutosampler.ToolTip"));
            this.buttonAutosampler.UseVisualStyleBackColor = false;
            this.buttonAutosampler.Click += new System.EventHandler(this.buttonAutosampler_Click);
            // 
            // imagesToolbarButtons
            // 
            this.imagesToolbarButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagesToolbarButtons.ImageStream")));
            this.imagesToolbarButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imagesToolbarButtons.Images.SetKeyName(0, "camera");
            this.imagesToolbarButtons.Images.SetKeyName(1, "lightning");
            this.imagesToolbarButtons.Images.SetKeyName(2, "autosampler");
            this.imagesToolbarButtons.Images.SetKeyName(3, "dropper.png");
            this.imagesToolbarButtons.Images.SetKeyName(4, "zoom-fit-best.png");
            this.imagesToolbarButtons.Images.SetKeyName(5, "dropper_color.png");
            this.imagesToolbarButtons.Images.SetKeyName(6, "dropper_color2.png");
            // 
            // buttonGoToPageMethod
            // 
            resources.ApplyResources(this.buttonGoToPageMethod, "buttonGoToPageMethod");
            this.buttonGoToPageMethod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.buttonGoToPageMethod.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonGoToPageMethod.ForeColor = System.Drawing.Color.White;
            this.buttonGoToPageMethod.Name = "buttonGoToPageMethod";
            this.toolTipButtons.SetToolTip(this.buttonGoToPageMethod, resources.GetString("buttonGoToPageMethod.ToolTip"));
            this.buttonGoToPageMethod.UseVisualStyleBackColor = false;
            this.buttonGoToPageMethod.Click += new System.EventHandler(this.buttonPageMethod_Click);
            // 
            // buttonGoToPageServiceSettings
            // 
            resources.ApplyResources(this.buttonGoToPageServiceSettings, "buttonGoToPageServiceSettings");
            this.buttonGoToPageServiceSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.buttonGoToPageServiceSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonGoToPageServiceSettings.ForeColor = System.Drawing.Color.White;
            this.buttonGoToPageServiceSettings.Name = "buttonGoToPageServiceSettings";
            this.toolTipButtons.SetToolTip(this.buttonGoToPageServiceSettings, resources.GetString("buttonGoToPageServiceSettings.ToolTip"));
            this.buttonGoToPageServiceSettings.UseVisualStyleBackColor = false;
            this.buttonGoToPageServiceSettings.Click += new System.EventHandler(this.buttonPageServiceSettings_Click);
            // 
            // buttonShowPlasmaControl
            // 
            resources.ApplyResources(this.buttonShowPlasmaControl, "buttonShowPlasmaControl");
            this.buttonShowPlasmaControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.buttonShowPlasmaControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonShowPlasmaControl.ForeColor = System.Drawing.Color.White;
            this.buttonShowPlasmaControl.ImageList = this.imagesToolbarButtons;
            this.buttonShowPlasmaControl.Name = "buttonShowPlasmaControl";
            this.toolTipButtons.SetToolTip(this.buttonShowPlasmaControl, resources.GetString("buttonShowPlasmaControl.ToolTip"));
            this.buttonShowPlasmaControl.UseVisualStyleBackColor = false;
            this.buttonShowPlasmaControl.Click += new System.EventHandler(this.buttonPlasmaControl_Click);
            // 
            // button5howWebCamera
            // 
            resources.ApplyResources(this.button5howWebCamera, "button5howWebCamera");
            this.button5howWebCamera.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.button5howWebCamera.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button5howWebCamera.ForeColor = System.Drawing.Color.White;
            this.button5howWebCamera.ImageList = this.imagesToolbarButtons;
            this.button5howWebCamera.Name = "button5howWebCamera";
            this.toolTipButtons.SetToolTip(this.button5howWebCamera, resources.GetString("button5howWebCamera.ToolTip"));
            this.button5howWebCamera.UseVisualStyleBackColor = false;
            this.button5howWebCamera.Click += new System.EventHandler(this.buttonWebCamera_Click);
            // 
            // buttonGoToPageAnalysis
            // 
            resources.ApplyResources(this.buttonGoToPageAnalysis, "buttonGoToPageAnalysis");
            this.buttonGoToPageAnalysis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.buttonGoToPageAnalysis.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonGoToPageAnalysis.ForeColor = System.Drawing.Color.White;
            this.buttonGoToPageAnalysis.Name = "buttonGoToPageAnalysis";
            this.toolTipButtons.SetToolTip(this.buttonGoToPageAnalysis, resources.GetString("buttonGoToPageAnalysis.ToolTip"));
            this.buttonGoToPageAnalysis.UseVisualStyleBackColor = false;
            this.buttonGoToPageAnalysis.Click += new System.EventHandler(this.buttonPageAnalysis_Click);
            // 
            // imageHintButton
            // 
            this.imageHintButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageHintButton.ImageStream")));
            this.imageHintButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageHintButton.Images.SetKeyName(0, "hintold");
            this.imageHintButton.Images.SetKeyName(1, "hint");
            // 
            // imageMarker
            // 
            this.imageMarker.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageMarker.ImageStream")));
            this.imageMarker.TransparentColor = System.Drawing.Color.Transparent;
            this.imageMarker.Images.SetKeyName(0, "marker");
            // 
            // toolTipHint
            // 
            this.toolTipHint.AutomaticDelay = 0;
            this.toolTipHint.AutoPopDelay = 500000;
            this.toolTipHint.InitialDelay = 100;
            this.toolTipHint.ReshowDelay = 100;
            this.toolTipHint.ShowAlways = true;
            // 
            // saveFileDialogMethod
            // 
            this.saveFileDialogMethod.DefaultExt = "method";
            resources.ApplyResources(this.saveFileDialogMethod, "saveFileDialogMethod");
            // 
            // openFileDialogMethod
            // 
            this.openFileDialogMethod.DefaultExt = "method";
            resources.ApplyResources(this.openFileDialogMethod, "openFileDialogMethod");
            // 
            // timerPumpSpeedBackToNormal
            // 
            this.timerPumpSpeedBackToNormal.Interval = 1000;
            // 
            // timerMultiMeasurement_ProgressUpdater
            // 
            this.timerMultiMeasurement_ProgressUpdater.Tick += new System.EventHandler(this.timerMultiMeasurement_ProgressUpdater_Tick);
            // 
            // MainUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.DoubleBuffered = true;
            this.Name = "MainUserControl";
            this.Load += new System.EventHandler(this.MainUserControl_Load);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableMainInside.ResumeLayout(false);
            this.tableMainInside.PerformLayout();
            this.tableMainBottom.ResumeLayout(false);
            this.tableMainBottom.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageMethod.ResumeLayout(false);
            this.tabPageMethod.PerformLayout();
            this.tablePageMethod.ResumeLayout(false);
            this.tablePageMethod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).EndInit();
            this.tableMethodOpenOrNew.ResumeLayout(false);
            this.tableMethodOpenOrNew.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableMethodSelectedMethod.ResumeLayout(false);
            this.tableMethodSelectedMethod.PerformLayout();
            this.tableMethodEdit.ResumeLayout(false);
            this.tableMethodEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tableMethodName.ResumeLayout(false);
            this.tableMethodName.PerformLayout();
            this.tabPageEditMethod.ResumeLayout(false);
            this.tabPageEditMethod.PerformLayout();
            this.tablePageEditMethod.ResumeLayout(false);
            this.tablePageEditMethod.PerformLayout();
            this.tabControlEditMethod.ResumeLayout(false);
            this.tabPageEditMethodPlasmaSettings.ResumeLayout(false);
            this.tabPageEditMethodPlasmaSettings.PerformLayout();
            this.tableLayoutPanel36.ResumeLayout(false);
            this.tableLayoutPanel36.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.tableLayoutPanel38.ResumeLayout(false);
            this.tableLayoutPanel38.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.tableLayoutPanel40.ResumeLayout(false);
            this.tableLayoutPanel40.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_Power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_PowerCalculated)).EndInit();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.tableLayoutPanel41.ResumeLayout(false);
            this.tableLayoutPanel41.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_FlowSpeed_Auxiliary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodPlasma_FlowSpeed_Plasma)).EndInit();
            this.tabPageEditMethodMain.ResumeLayout(false);
            this.tabPageEditMethodMain.PerformLayout();
            this.tableLayoutPanel28.ResumeLayout(false);
            this.tableLayoutPanel28.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.tableLayoutPanel30.ResumeLayout(false);
            this.tableLayoutPanel30.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
            this.tableLayoutPanel31.ResumeLayout(false);
            this.tableLayoutPanel31.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
            this.tableLayoutPanel32.ResumeLayout(false);
            this.tableLayoutPanel32.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_WashingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_TakeTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_StabilizingTime)).EndInit();
            this.tableLayoutPanel34.ResumeLayout(false);
            this.tableLayoutPanel34.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMethodProbe_PumpSpeed)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox39)).EndInit();
            this.tabPagePlasmaView.ResumeLayout(false);
            this.tabPagePlasmaView.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.tableMirrorRadialView.ResumeLayout(false);
            this.tableMirrorRadialView.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlaceHolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMirrorRadialViewValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMirrorRadialView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMirrorRadialView)).EndInit();
            this.tableMirrorAxialView.ResumeLayout(false);
            this.tableMirrorAxialView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMirrorAxialView)).EndInit();
            this.tableLayoutPanel16.ResumeLayout(false);
            this.tableLayoutPanel16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMirrorAxialView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMirrorAxialViewValue)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox44)).EndInit();
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox45)).EndInit();
            this.tableLayoutPanel19.ResumeLayout(false);
            this.tabPageAnalysis.ResumeLayout(false);
            this.tabPageAnalysis.PerformLayout();
            this.tablePageAnalysis.ResumeLayout(false);
            this.tablePageAnalysis.PerformLayout();
            this.tablePlan.ResumeLayout(false);
            this.tablePlan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProbes)).EndInit();
            this.tableStepsEdit.ResumeLayout(false);
            this.contextMenuStripProbesImport.ResumeLayout(false);
            this.tableMeasurementsTop.ResumeLayout(false);
            this.tableMeasurementsTop.PerformLayout();
            this.tableMeasurementsProgress.ResumeLayout(false);
            this.tableMeasurementsProgress.PerformLayout();
            this.tableAnalysisCommandsBorder.ResumeLayout(false);
            this.tableAnalysisCommandsBorder.PerformLayout();
            this.tableMeasurementsProgressCommandsInner.ResumeLayout(false);
            this.panelAnalysisCommand.ResumeLayout(false);
            this.panelAnalysisCommandContinue.ResumeLayout(false);
            this.tableAnalysisCommandContinue.ResumeLayout(false);
            this.panelAnalysisCommandPlasmaOff.ResumeLayout(false);
            this.tableAnalysisCommandPlasmaOff.ResumeLayout(false);
            this.panelAnalysisCommandProgressor.ResumeLayout(false);
            this.tableAnalysisCommandProgressor.ResumeLayout(false);
            this.tableMeasurementProgressTotal.ResumeLayout(false);
            this.tableMeasurementProgressTotal.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableMeasurementsButtons.ResumeLayout(false);
            this.tabPageServiceSettings.ResumeLayout(false);
            this.tabPageServiceSettings.PerformLayout();
            this.tablePageServiceSettings.ResumeLayout(false);
            this.tablePageServiceSettings.PerformLayout();
            this.tabControlServiceSettings.ResumeLayout(false);
            this.tabPageServiceSettingsMain.ResumeLayout(false);
            this.tabPageServiceSettingsMain.PerformLayout();
            this.tableServiceSettingsMain.ResumeLayout(false);
            this.tableServiceSettingsMain.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox30)).EndInit();
            this.tableLayoutPanel24.ResumeLayout(false);
            this.tableLayoutPanel24.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMagnetronWorkingPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMagnetronBurningTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMagnetronBurningPower)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceBurningFlowPlasma)).EndInit();
            this.tabPageServiceSettingsBlocks.ResumeLayout(false);
            this.tabPageServiceSettingsBlocks.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tableLayoutPanel27.ResumeLayout(false);
            this.tableLayoutPanel27.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWorking_Limit_FlowAuxiliary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWorking_Limit_FlowPlasma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWorking_Limit_FlowNebulizer)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.tableLayoutPanel29.ResumeLayout(false);
            this.tableLayoutPanel29.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBurning_Limit_FlowAuxiliary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBurning_Limit_FlowPlasma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBurning_Limit_FlowNebulizer)).EndInit();
            this.tabPageServiceSettingsPlasmaView.ResumeLayout(false);
            this.tabPageServiceSettingsPlasmaView.PerformLayout();
            this.tableServiceSettingsPlasmaView.ResumeLayout(false);
            this.tableServiceSettingsPlasmaView.PerformLayout();
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMirrorTestSetPosition)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationAxial_StepSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationAxial_ZeroValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationAxial_DefaultValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox55)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox56)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox57)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationAxial_From)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationAxial_To)).EndInit();
            this.groupBoxMirrorCalibrationRadial.ResumeLayout(false);
            this.groupBoxMirrorCalibrationRadial.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox46)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationRadial_StepSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationRadial_ZeroValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationRadial_DefaultValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox53)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox54)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationRadial_From)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServiceMirrorCalibrationRadial_To)).EndInit();
            this.tabPageServiceSettingsStatistics.ResumeLayout(false);
            this.tabPageServiceSettingsStatistics.PerformLayout();
            this.tableServiceSettingsStatistics.ResumeLayout(false);
            this.tableServiceSettingsStatistics.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox48)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel21.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox50)).EndInit();
            this.tabPageServiceSettingsAutoSampler.ResumeLayout(false);
            this.tabPageServiceSettingsAutoSampler.PerformLayout();
            this.tableServiceSettingsAutoSampler.ResumeLayout(false);
            this.tableServiceSettingsAutoSampler.PerformLayout();
            this.tableConnectionMain.ResumeLayout(false);
            this.tableConnectionMain.PerformLayout();
            this.tableConnectionStatusOn.ResumeLayout(false);
            this.tableConnectionStatusOn.PerformLayout();
            this.tableDeviceInfo.ResumeLayout(false);
            this.tableDeviceInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAddressPort)).EndInit();
            this.tableConnectionStatusOff.ResumeLayout(false);
            this.tableConnectionStatusOff.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox58)).EndInit();
            this.tablePageServiceSettingsBottom.ResumeLayout(false);
            this.tableTopButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
