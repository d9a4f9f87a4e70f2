namespace StarterGUI
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.buttonOK = new System.Windows.Forms.Button();
            this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageMeasurement = new System.Windows.Forms.TabPage();
            this.tableSettingsMeasurements = new System.Windows.Forms.TableLayoutPanel();
            this.tableDocumentChanging = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.numDocumentChangingMeasurementsCount = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBoxDocumentChangingUse = new System.Windows.Forms.CheckBox();
            this.tableTime = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.numDelayMinutes = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numDelaySeconds = new StarterGUI.Program.NumericUpDownWithLeadingZeroes();
            this.checkBoxIgnoreMeasurementErrors = new System.Windows.Forms.CheckBox();
            this.checkBoxAskBeforeMeasurement = new System.Windows.Forms.CheckBox();
            this.tabPageSave = new System.Windows.Forms.TabPage();
            this.tableSettingsSave = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxSaveSpectraToTable = new System.Windows.Forms.CheckBox();
            this.tableSettingsForActiveSaving = new System.Windows.Forms.TableLayoutPanel();
            this.tableExportData = new System.Windows.Forms.TableLayoutPanel();
            this.buttonExportSettings = new System.Windows.Forms.Button();
            this.checkBoxExportData = new System.Windows.Forms.CheckBox();
            this.tableMoveProbesToDatabase = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxMoveProbesToDatabase = new System.Windows.Forms.CheckBox();
            this.tableMoveProbesToDatabase_LeaveProbes = new System.Windows.Forms.TableLayoutPanel();
            this.labelMoveProbesToDatabase = new System.Windows.Forms.Label();
            this.numMoveProbesToDatabase_LeaveProbes = new System.Windows.Forms.NumericUpDown();
            this.tableHowToSaveToTable = new System.Windows.Forms.TableLayoutPanel();
            this.tableModeSave_GoToProbeList = new System.Windows.Forms.TableLayoutPanel();
            this.button_ModeSave_GoToProbeList = new System.Windows.Forms.Button();
            this.tableModeSimple_AutoDivide = new System.Windows.Forms.TableLayoutPanel();
            this.numModeSimple_AutoDivideParallelsCount = new System.Windows.Forms.NumericUpDown();
            this.labelModeSimple_AutoDivideParallelsCount = new System.Windows.Forms.Label();
            this.radioButton_ModeSave_PlainSave = new System.Windows.Forms.RadioButton();
            this.radioButton_ModeSave_DivideToProbes = new System.Windows.Forms.RadioButton();
            this.radioButton_ModeSave_UseProbeList = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPageProbeList = new System.Windows.Forms.TabPage();
            this.tableSettingsProbeList = new System.Windows.Forms.TableLayoutPanel();
            this.tableModeProbes = new System.Windows.Forms.TableLayoutPanel();
            this.labelModeProbes_ParallelsCount = new System.Windows.Forms.Label();
            this.labelModeProbes_ProbesCount = new System.Windows.Forms.Label();
            this.numModeProbeList_ProbesCount = new System.Windows.Forms.NumericUpDown();
            this.numModeProbeList_ParallelsCount = new System.Windows.Forms.NumericUpDown();
            this.buttonTakeFromTable = new System.Windows.Forms.Button();
            this.gridProbeList = new System.Windows.Forms.DataGridView();
            this.ColumnIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParallelsCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.tableButtons.SuspendLayout();
            this.tableMain.SuspendLayout();
            this.tabControlSettings.SuspendLayout();
            this.tabPageMeasurement.SuspendLayout();
            this.tableSettingsMeasurements.SuspendLayout();
            this.tableDocumentChanging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDocumentChangingMeasurementsCount)).BeginInit();
            this.tableTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDelayMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelaySeconds)).BeginInit();
            this.tabPageSave.SuspendLayout();
            this.tableSettingsSave.SuspendLayout();
            this.tableSettingsForActiveSaving.SuspendLayout();
            this.tableExportData.SuspendLayout();
            this.tableMoveProbesToDatabase.SuspendLayout();
            this.tableMoveProbesToDatabase_LeaveProbes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMoveProbesToDatabase_LeaveProbes)).BeginInit();
            this.tableHowToSaveToTable.SuspendLayout();
            this.tableModeSave_GoToProbeList.SuspendLayout();
            this.tableModeSimple_AutoDivide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModeSimple_AutoDivideParallelsCount)).BeginInit();
            this.tabPageProbeList.SuspendLayout();
            this.tableSettingsProbeList.SuspendLayout();
            this.tableModeProbes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModeProbeList_ProbesCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModeProbeList_ParallelsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProbeList)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ImageList = this.imageListButtons;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons.Images.SetKeyName(0, "ok");
            this.imageListButtons.Images.SetKeyName(1, "cancel");
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.ImageList = this.imageListButtons;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            // 
            // tableButtons
            // 
            resources.ApplyResources(this.tableButtons, "tableButtons");
            this.tableButtons.Controls.Add(this.buttonOK, 1, 0);
            this.tableButtons.Controls.Add(this.buttonCancel, 2, 0);
            this.tableButtons.Name = "tableButtons";
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.tableButtons, 0, 1);
            this.tableMain.Controls.Add(this.tabControlSettings, 0, 0);
            this.tableMain.Name = "tableMain";
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Controls.Add(this.tabPageMeasurement);
            this.tabControlSettings.Controls.Add(this.tabPageSave);
            this.tabControlSettings.Controls.Add(this.tabPageProbeList);
            resources.ApplyResources(this.tabControlSettings, "tabControlSettings");
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            // 
            // tabPageMeasurement
            // 
            this.tabPageMeasurement.Controls.Add(this.tableSettingsMeasurements);
            resources.ApplyResources(this.tabPageMeasurement, "tabPageMeasurement");
            this.tabPageMeasurement.Name = "tabPageMeasurement";
            this.tabPageMeasurement.UseVisualStyleBackColor = true;
            // 
            // tableSettingsMeasurements
            // 
            resources.ApplyResources(this.tableSettingsMeasurements, "tableSettingsMeasurements");
            this.tableSettingsMeasurements.Controls.Add(this.tableDocumentChanging, 0, 7);
            this.tableSettingsMeasurements.Controls.Add(this.checkBoxDocumentChangingUse, 0, 6);
            this.tableSettingsMeasurements.Controls.Add(this.tableTime, 0, 0);
            this.tableSettingsMeasurements.Controls.Add(this.checkBoxIgnoreMeasurementErrors, 0, 4);
            this.tableSettingsMeasurements.Controls.Add(this.checkBoxAskBeforeMeasurement, 0, 2);
            this.tableSettingsMeasurements.Name = "tableSettingsMeasurements";
            // 
            // tableDocumentChanging
            // 
            resources.ApplyResources(this.tableDocumentChanging, "tableDocumentChanging");
            this.tableDocumentChanging.Controls.Add(this.label5, 0, 0);
            this.tableDocumentChanging.Controls.Add(this.numDocumentChangingMeasurementsCount, 1, 0);
            this.tableDocumentChanging.Controls.Add(this.label7, 2, 0);
            this.tableDocumentChanging.Name = "tableDocumentChanging";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numDocumentChangingMeasurementsCount
            // 
            resources.ApplyResources(this.numDocumentChangingMeasurementsCount, "numDocumentChangingMeasurementsCount");
            this.numDocumentChangingMeasurementsCount.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numDocumentChangingMeasurementsCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDocumentChangingMeasurementsCount.Name = "numDocumentChangingMeasurementsCount";
            this.numDocumentChangingMeasurementsCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDocumentChangingMeasurementsCount.ValueChanged += new System.EventHandler(this.numDocumentChangingMeasurementsCount_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // checkBoxDocumentChangingUse
            // 
            resources.ApplyResources(this.checkBoxDocumentChangingUse, "checkBoxDocumentChangingUse");
            this.checkBoxDocumentChangingUse.Name = "checkBoxDocumentChangingUse";
            this.checkBoxDocumentChangingUse.UseVisualStyleBackColor = true;
            this.checkBoxDocumentChangingUse.CheckedChanged += new System.EventHandler(this.checkBoxDocumentChangingUse_CheckedChanged);
            // 
            // tableTime
            // 
            resources.ApplyResources(this.tableTime, "tableTime");
            this.tableTime.Controls.Add(this.label4, 0, 0);
            this.tableTime.Controls.Add(this.numDelayMinutes, 1, 0);
            this.tableTime.Controls.Add(this.label6, 2, 0);
            this.tableTime.Controls.Add(this.numDelaySeconds, 3, 0);
            this.tableTime.Name = "tableTime";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numDelayMinutes
            // 
            resources.ApplyResources(this.numDelayMinutes, "numDelayMinutes");
            this.numDelayMinutes.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numDelayMinutes.Name = "numDelayMinutes";
            this.numDelayMinutes.ValueChanged += new System.EventHandler(this.numDelayMinutes_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numDelaySeconds
            // 
            resources.ApplyResources(this.numDelaySeconds, "numDelaySeconds");
            this.numDelaySeconds.Maximum = new decimal(new int[] {
            36000,
            0,
            0,
            0});
            this.numDelaySeconds.Name = "numDelaySeconds";
            this.numDelaySeconds.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numDelaySeconds.ValueChanged += new System.EventHandler(this.numDelaySeconds_ValueChanged);
            // 
            // checkBoxIgnoreMeasurementErrors
            // 
            resources.ApplyResources(this.checkBoxIgnoreMeasurementErrors, "checkBoxIgnoreMeasurementErrors");
            this.checkBoxIgnoreMeasurementErrors.Name = "checkBoxIgnoreMeasurementErrors";
            this.checkBoxIgnoreMeasurementErrors.UseVisualStyleBackColor = true;
            this.checkBoxIgnoreMeasurementErrors.CheckedChanged += new System.EventHandler(this.checkBoxIgnoreMeasurementErrors_CheckedChanged);
            // 
            // checkBoxAskBeforeMeasurement
            // 
            resources.ApplyResources(this.checkBoxAskBeforeMeasurement, "checkBoxAskBeforeMeasurement");
            this.checkBoxAskBeforeMeasurement.Name = "checkBoxAskBeforeMeasurement";
            this.checkBoxAskBeforeMeasurement.UseVisualStyleBackColor = true;
            this.checkBoxAskBeforeMeasurement.CheckedChanged += new System.EventHandler(this.checkBoxAskBeforeMeasurement_CheckedChanged);
            // 
            // tabPageSave
            // 
            this.tabPageSave.Controls.Add(this.tableSettingsSave);
            resources.ApplyResources(this.tabPageSave, "tabPageSave");
            this.tabPageSave.Name = "tabPageSave";
            this.tabPageSave.UseVisualStyleBackColor = true;
            // 
            // tableSettingsSave
            // 
            resources.ApplyResources(this.tableSettingsSave, "tableSettingsSave");
            this.tableSettingsSave.Controls.Add(this.checkBoxSaveSpectraToTable, 0, 0);
            this.tableSettingsSave.Controls.Add(this.tableSettingsForActiveSaving, 0, 1);
            this.tableSettingsSave.Name = "tableSettingsSave";
            // 
            // checkBoxSaveSpectraToTable
            // 
            resources.ApplyResources(this.checkBoxSaveSpectraToTable, "checkBoxSaveSpectraToTable");
            this.checkBoxSaveSpectraToTable.Name = "checkBoxSaveSpectraToTable";
            this.checkBoxSaveSpectraToTable.UseVisualStyleBackColor = true;
            this.checkBoxSaveSpectraToTable.CheckedChanged += new System.EventHandler(this.checkBoxSaveSpectraToTable_CheckedChanged);
            // 
            // tableSettingsForActiveSaving
            // 
            resources.ApplyResources(this.tableSettingsForActiveSaving, "tableSettingsForActiveSaving");
            this.tableSettingsForActiveSaving.Controls.Add(this.tableExportData, 0, 4);
            this.tableSettingsForActiveSaving.Controls.Add(this.tableMoveProbesToDatabase, 0, 5);
            this.tableSettingsForActiveSaving.Controls.Add(this.tableHowToSaveToTable, 0, 1);
            this.tableSettingsForActiveSaving.Controls.Add(this.label2, 0, 0);
            this.tableSettingsForActiveSaving.Controls.Add(this.label3, 0, 3);
            this.tableSettingsForActiveSaving.Name = "tableSettingsForActiveSaving";
            // 
            // tableExportData
            // 
            resources.ApplyResources(this.tableExportData, "tableExportData");
            this.tableExportData.Controls.Add(this.buttonExportSettings, 1, 0);
            this.tableExportData.Controls.Add(this.checkBoxExportData, 0, 0);
            this.tableExportData.Name = "tableExportData";
            // 
            // buttonExportSettings
            // 
            resources.ApplyResources(this.buttonExportSettings, "buttonExportSettings");
            this.buttonExportSettings.Name = "buttonExportSettings";
            this.buttonExportSettings.UseVisualStyleBackColor = true;
            this.buttonExportSettings.Click += new System.EventHandler(this.buttonExportSettings_Click);
            // 
            // checkBoxExportData
            // 
            resources.ApplyResources(this.checkBoxExportData, "checkBoxExportData");
            this.checkBoxExportData.Name = "checkBoxExportData";
            this.checkBoxExportData.UseVisualStyleBackColor = true;
            this.checkBoxExportData.CheckedChanged += new System.EventHandler(this.checkBoxExportData_CheckedChanged);
            // 
            // tableMoveProbesToDatabase
            // 
            resources.ApplyResources(this.tableMoveProbesToDatabase, "tableMoveProbesToDatabase");
            this.tableMoveProbesToDatabase.Controls.Add(this.checkBoxMoveProbesToDatabase, 0, 0);
            this.tableMoveProbesToDatabase.Controls.Add(this.tableMoveProbesToDatabase_LeaveProbes, 0, 1);
            this.tableMoveProbesToDatabase.Name = "tableMoveProbesToDatabase";
            // 
            // checkBoxMoveProbesToDatabase
            // 
            resources.ApplyResources(this.checkBoxMoveProbesToDatabase, "checkBoxMoveProbesToDatabase");
            this.checkBoxMoveProbesToDatabase.Name = "checkBoxMoveProbesToDatabase";
            this.checkBoxMoveProbesToDatabase.UseVisualStyleBackColor = true;
            this.checkBoxMoveProbesToDatabase.CheckedChanged += new System.EventHandler(this.checkBoxMoveProbesToDatabase_CheckedChanged);
            // 
            // tableMoveProbesToDatabase_LeaveProbes
            // 
            resources.ApplyResources(this.tableMoveProbesToDatabase_LeaveProbes, "tableMoveProbesToDatabase_LeaveProbes");
            this.tableMoveProbesToDatabase_LeaveProbes.Controls.Add(this.labelMoveProbesToDatabase, 0, 0);
            this.tableMoveProbesToDatabase_LeaveProbes.Controls.Add(this.numMoveProbesToDatabase_LeaveProbes, 1, 0);
            this.tableMoveProbesToDatabase_LeaveProbes.Name = "tableMoveProbesToDatabase_LeaveProbes";
            // 
            // labelMoveProbesToDatabase
            // 
            resources.ApplyResources(this.labelMoveProbesToDatabase, "labelMoveProbesToDatabase");
            this.labelMoveProbesToDatabase.Name = "labelMoveProbesToDatabase";
            // 
            // numMoveProbesToDatabase_LeaveProbes
            // 
            resources.ApplyResources(this.numMoveProbesToDatabase_LeaveProbes, "numMoveProbesToDatabase_LeaveProbes");
            this.numMoveProbesToDatabase_LeaveProbes.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numMoveProbesToDatabase_LeaveProbes.Name = "numMoveProbesToDatabase_LeaveProbes";
            this.numMoveProbesToDatabase_LeaveProbes.ValueChanged += new System.EventHandler(this.numMoveProbesToDatabase_LeaveProbes_ValueChanged);
            // 
            // tableHowToSaveToTable
            // 
            resources.ApplyResources(this.tableHowToSaveToTable, "tableHowToSaveToTable");
            this.tableHowToSaveToTable.Controls.Add(this.tableModeSave_GoToProbeList, 0, 4);
            this.tableHowToSaveToTable.Controls.Add(this.tableModeSimple_AutoDivide, 0, 2);
            this.tableHowToSaveToTable.Controls.Add(this.radioButton_ModeSave_PlainSave, 0, 0);
            this.tableHowToSaveToTable.Controls.Add(this.radioButton_ModeSave_DivideToProbes, 0, 1);
            this.tableHowToSaveToTable.Controls.Add(this.radioButton_ModeSave_UseProbeList, 0, 3);
            this.tableHowToSaveToTable.Name = "tableHowToSaveToTable";
            // 
            // tableModeSave_GoToProbeList
            // 
            resources.ApplyResources(this.tableModeSave_GoToProbeList, "tableModeSave_GoToProbeList");
            this.tableModeSave_GoToProbeList.Controls.Add(this.button_ModeSave_GoToProbeList, 0, 0);
            this.tableModeSave_GoToProbeList.Name = "tableModeSave_GoToProbeList";
            // 
            // button_ModeSave_GoToProbeList
            // 
            resources.ApplyResources(this.button_ModeSave_GoToProbeList, "button_ModeSave_GoToProbeList");
            this.button_ModeSave_GoToProbeList.Name = "button_ModeSave_GoToProbeList";
            this.button_ModeSave_GoToProbeList.UseVisualStyleBackColor = true;
            this.button_ModeSave_GoToProbeList.Click += new System.EventHandler(this.button_ModeSave_GoToProbeList_Click);
            // 
            // tableModeSimple_AutoDivide
            // 
            resources.ApplyResources(this.tableModeSimple_AutoDivide, "tableModeSimple_AutoDivide");
            this.tableModeSimple_AutoDivide.Controls.Add(this.numModeSimple_AutoDivideParallelsCount, 1, 0);
            this.tableModeSimple_AutoDivide.Controls.Add(this.labelModeSimple_AutoDivideParallelsCount, 0, 0);
            this.tableModeSimple_AutoDivide.Name = "tableModeSimple_AutoDivide";
            // 
            // numModeSimple_AutoDivideParallelsCount
            // 
            resources.ApplyResources(this.numModeSimple_AutoDivideParallelsCount, "numModeSimple_AutoDivideParallelsCount");
            this.numModeSimple_AutoDivideParallelsCount.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numModeSimple_AutoDivideParallelsCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numModeSimple_AutoDivideParallelsCount.Name = "numModeSimple_AutoDivideParallelsCount";
            this.numModeSimple_AutoDivideParallelsCount.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numModeSimple_AutoDivideParallelsCount.ValueChanged += new System.EventHandler(this.numModeSimple_AutoDivideParallelsCount_ValueChanged);
            // 
            // labelModeSimple_AutoDivideParallelsCount
            // 
            resources.ApplyResources(this.labelModeSimple_AutoDivideParallelsCount, "labelModeSimple_AutoDivideParallelsCount");
            this.labelModeSimple_AutoDivideParallelsCount.Name = "labelModeSimple_AutoDivideParallelsCount";
            // 
            // radioButton_ModeSave_PlainSave
            // 
            resources.ApplyResources(this.radioButton_ModeSave_PlainSave, "radioButton_ModeSave_PlainSave");
            this.radioButton_ModeSave_PlainSave.Name = "radioButton_ModeSave_PlainSave";
            this.radioButton_ModeSave_PlainSave.TabStop = true;
            this.radioButton_ModeSave_PlainSave.UseVisualStyleBackColor = true;
            this.radioButton_ModeSave_PlainSave.CheckedChanged += new System.EventHandler(this.radioButton_ModeSave_PlainSave_CheckedChanged);
            // 
            // radioButton_ModeSave_DivideToProbes
            // 
            resources.ApplyResources(this.radioButton_ModeSave_DivideToProbes, "radioButton_ModeSave_DivideToProbes");
            this.radioButton_ModeSave_DivideToProbes.Name = "radioButton_ModeSave_DivideToProbes";
            this.radioButton_ModeSave_DivideToProbes.TabStop = true;
            this.radioButton_ModeSave_DivideToProbes.UseVisualStyleBackColor = true;
            this.radioButton_ModeSave_DivideToProbes.CheckedChanged += new System.EventHandler(this.radioButton_ModeSave_DivideToProbes_CheckedChanged);
            // 
            // radioButton_ModeSave_UseProbeList
            // 
            resources.ApplyResources(this.radioButton_ModeSave_UseProbeList, "radioButton_ModeSave_UseProbeList");
            this.radioButton_ModeSave_UseProbeList.Name = "radioButton_ModeSave_UseProbeList";
            this.radioButton_ModeSave_UseProbeList.TabStop = true;
            this.radioButton_ModeSave_UseProbeList.UseVisualStyleBackColor = true;
            this.radioButton_ModeSave_UseProbeList.CheckedChanged += new System.EventHandler(this.radioButton_ModeSave_UseProbeList_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tabPageProbeList
            // 
            this.tabPageProbeList.Controls.Add(this.tableSettingsProbeList);
            resources.ApplyResources(this.tabPageProbeList, "tabPageProbeList");
            this.tabPageProbeList.Name = "tabPageProbeList";
            this.tabPageProbeList.UseVisualStyleBackColor = true;
            // 
            // tableSettingsProbeList
            // 
            resources.ApplyResources(this.tableSettingsProbeList, "tableSettingsProbeList");
            this.tableSettingsProbeList.Controls.Add(this.tableModeProbes, 0, 2);
            this.tableSettingsProbeList.Controls.Add(this.buttonTakeFromTable, 0, 3);
            this.tableSettingsProbeList.Controls.Add(this.gridProbeList, 0, 1);
            this.tableSettingsProbeList.Controls.Add(this.label1, 0, 0);
            this.tableSettingsProbeList.Name = "tableSettingsProbeList";
            // 
            // tableModeProbes
            // 
            resources.ApplyResources(this.tableModeProbes, "tableModeProbes");
            this.tableModeProbes.Controls.Add(this.labelModeProbes_ParallelsCount, 0, 1);
            this.tableModeProbes.Controls.Add(this.labelModeProbes_ProbesCount, 0, 0);
            this.tableModeProbes.Controls.Add(this.numModeProbeList_ProbesCount, 1, 0);
            this.tableModeProbes.Controls.Add(this.numModeProbeList_ParallelsCount, 1, 1);
            this.tableModeProbes.Name = "tableModeProbes";
            // 
            // labelModeProbes_ParallelsCount
            // 
            resources.ApplyResources(this.labelModeProbes_ParallelsCount, "labelModeProbes_ParallelsCount");
            this.labelModeProbes_ParallelsCount.Name = "labelModeProbes_ParallelsCount";
            // 
            // labelModeProbes_ProbesCount
            // 
            resources.ApplyResources(this.labelModeProbes_ProbesCount, "labelModeProbes_ProbesCount");
            this.labelModeProbes_ProbesCount.Name = "labelModeProbes_ProbesCount";
            // 
            // numModeProbeList_ProbesCount
            // 
            resources.ApplyResources(this.numModeProbeList_ProbesCount, "numModeProbeList_ProbesCount");
            this.numModeProbeList_ProbesCount.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numModeProbeList_ProbesCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numModeProbeList_ProbesCount.Name = "numModeProbeList_ProbesCount";
            this.numModeProbeList_ProbesCount.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numModeProbeList_ProbesCount.ValueChanged += new System.EventHandler(this.numModeProbes_ProbesCount_ValueChanged);
            // 
            // numModeProbeList_ParallelsCount
            // 
            resources.ApplyResources(this.numModeProbeList_ParallelsCount, "numModeProbeList_ParallelsCount");
            this.numModeProbeList_ParallelsCount.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numModeProbeList_ParallelsCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numModeProbeList_ParallelsCount.Name = "numModeProbeList_ParallelsCount";
            this.numModeProbeList_ParallelsCount.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numModeProbeList_ParallelsCount.ValueChanged += new System.EventHandler(this.numModeProbes_ParallelsCount_ValueChanged);
            // 
            // buttonTakeFromTable
            // 
            resources.ApplyResources(this.buttonTakeFromTable, "buttonTakeFromTable");
            this.tableSettingsProbeList.SetColumnSpan(this.buttonTakeFromTable, 2);
            this.buttonTakeFromTable.Name = "buttonTakeFromTable";
            this.buttonTakeFromTable.UseVisualStyleBackColor = true;
            this.buttonTakeFromTable.Click += new System.EventHandler(this.buttonTakeFromTable_Click);
            // 
            // gridProbeList
            // 
            this.gridProbeList.AllowUserToAddRows = false;
            this.gridProbeList.AllowUserToDeleteRows = false;
            this.gridProbeList.AllowUserToResizeRows = false;
            this.gridProbeList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridProbeList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridProbeList.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gridProbeList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridProbeList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.gridProbeList, "gridProbeList");
            this.gridProbeList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridProbeList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIndex,
            this.ColumnName,
            this.ColumnParallelsCount});
            this.gridProbeList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridProbeList.EnableHeadersVisualStyles = false;
            this.gridProbeList.Name = "gridProbeList";
            this.gridProbeList.RowHeadersVisible = false;
            this.gridProbeList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.gridProbeList.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridProbeList.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridProbeList.RowTemplate.Height = 36;
            this.gridProbeList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridProbeList.ShowEditingIcon = false;
            this.gridProbeList.ShowRowErrors = false;
            this.gridProbeList.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridProbeList_CellValidating);
            this.gridProbeList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProbeList_CellValueChanged);
            this.gridProbeList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridProbeList_DataError);
            this.gridProbeList.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.gridProbeList_RowStateChanged);
            // 
            // ColumnIndex
            // 
            this.ColumnIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnIndex.FillWeight = 80F;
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
            this.ColumnName.MaxInputLength = 1024;
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnParallelsCount
            // 
            this.ColumnParallelsCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnParallelsCount.FillWeight = 120F;
            resources.ApplyResources(this.ColumnParallelsCount, "ColumnParallelsCount");
            this.ColumnParallelsCount.MaxInputLength = 24;
            this.ColumnParallelsCount.Name = "ColumnParallelsCount";
            this.ColumnParallelsCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Settings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.Settings_Load);
            this.tableButtons.ResumeLayout(false);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tabControlSettings.ResumeLayout(false);
            this.tabPageMeasurement.ResumeLayout(false);
            this.tableSettingsMeasurements.ResumeLayout(false);
            this.tableSettingsMeasurements.PerformLayout();
            this.tableDocumentChanging.ResumeLayout(false);
            this.tableDocumentChanging.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDocumentChangingMeasurementsCount)).EndInit();
            this.tableTime.ResumeLayout(false);
            this.tableTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDelayMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelaySeconds)).EndInit();
            this.tabPageSave.ResumeLayout(false);
            this.tableSettingsSave.ResumeLayout(false);
            this.tableSettingsSave.PerformLayout();
            this.tableSettingsForActiveSaving.ResumeLayout(false);
            this.tableSettingsForActiveSaving.PerformLayout();
            this.tableExportData.ResumeLayout(false);
            this.tableMoveProbesToDatabase.ResumeLayout(false);
            this.tableMoveProbesToDatabase.PerformLayout();
            this.tableMoveProbesToDatabase_LeaveProbes.ResumeLayout(false);
            this.tableMoveProbesToDatabase_LeaveProbes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMoveProbesToDatabase_LeaveProbes)).EndInit();
            this.tableHowToSaveToTable.ResumeLayout(false);
            this.tableHowToSaveToTable.PerformLayout();
            this.tableModeSave_GoToProbeList.ResumeLayout(false);
            this.tableModeSave_GoToProbeList.PerformLayout();
            this.tableModeSimple_AutoDivide.ResumeLayout(false);
            this.tableModeSimple_AutoDivide.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModeSimple_AutoDivideParallelsCount)).EndInit();
            this.tabPageProbeList.ResumeLayout(false);
            this.tableSettingsProbeList.ResumeLayout(false);
            this.tableSettingsProbeList.PerformLayout();
            this.tableModeProbes.ResumeLayout(false);
            this.tableModeProbes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModeProbeList_ProbesCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModeProbeList_ParallelsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProbeList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ImageList imageListButtons;
        private System.Windows.Forms.TableLayoutPanel tableButtons;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.TabPage tabPageMeasurement;
        private System.Windows.Forms.TabPage tabPageSave;
        private System.Windows.Forms.TableLayoutPanel tableSettingsMeasurements;
        private System.Windows.Forms.CheckBox checkBoxAskBeforeMeasurement;
        private System.Windows.Forms.CheckBox checkBoxIgnoreMeasurementErrors;
        private System.Windows.Forms.TableLayoutPanel tableSettingsSave;
        private System.Windows.Forms.CheckBox checkBoxSaveSpectraToTable;
        private System.Windows.Forms.CheckBox checkBoxExportData;
        private System.Windows.Forms.Button buttonExportSettings;
        private System.Windows.Forms.TableLayoutPanel tableMoveProbesToDatabase;
        private System.Windows.Forms.CheckBox checkBoxMoveProbesToDatabase;
        private System.Windows.Forms.NumericUpDown numMoveProbesToDatabase_LeaveProbes;
        private System.Windows.Forms.Label labelMoveProbesToDatabase;
        private System.Windows.Forms.Label labelModeSimple_AutoDivideParallelsCount;
        private System.Windows.Forms.NumericUpDown numModeSimple_AutoDivideParallelsCount;
        private System.Windows.Forms.TabPage tabPageProbeList;
        private System.Windows.Forms.TableLayoutPanel tableSettingsProbeList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonTakeFromTable;
        private System.Windows.Forms.TableLayoutPanel tableModeProbes;
        private System.Windows.Forms.Label labelModeProbes_ParallelsCount;
        private System.Windows.Forms.Label labelModeProbes_ProbesCount;
        private System.Windows.Forms.NumericUpDown numModeProbeList_ProbesCount;
        private System.Windows.Forms.NumericUpDown numModeProbeList_ParallelsCount;
        private System.Windows.Forms.DataGridView gridProbeList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParallelsCount;
        private System.Windows.Forms.TableLayoutPanel tableTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TableLayoutPanel tableHowToSaveToTable;
        private System.Windows.Forms.RadioButton radioButton_ModeSave_PlainSave;
        private System.Windows.Forms.RadioButton radioButton_ModeSave_UseProbeList;
        private System.Windows.Forms.RadioButton radioButton_ModeSave_DivideToProbes;
        private System.Windows.Forms.Button button_ModeSave_GoToProbeList;
        private System.Windows.Forms.NumericUpDown numDelayMinutes;
        private StarterGUI.Program.NumericUpDownWithLeadingZeroes numDelaySeconds;
        private System.Windows.Forms.TableLayoutPanel tableSettingsForActiveSaving;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableMoveProbesToDatabase_LeaveProbes;
        private System.Windows.Forms.TableLayoutPanel tableExportData;
        private System.Windows.Forms.TableLayoutPanel tableModeSimple_AutoDivide;
        private System.Windows.Forms.TableLayoutPanel tableModeSave_GoToProbeList;
        private System.Windows.Forms.TableLayoutPanel tableDocumentChanging;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numDocumentChangingMeasurementsCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBoxDocumentChangingUse;
    }
}
