namespace AtomPluginGUI
{
    partial class AutoSampler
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoSampler));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableAutoMain = new System.Windows.Forms.TableLayoutPanel();
            this.gridProbes = new System.Windows.Forms.DataGridView();
            this.ColumnIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParallelsCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnProgram = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tableAutoTop = new System.Windows.Forms.TableLayoutPanel();
            this.tableAutoStatus = new System.Windows.Forms.TableLayoutPanel();
            this.labelAutoStatus = new System.Windows.Forms.Label();
            this.progressBarAuto = new System.Windows.Forms.ProgressBar();
            this.labelAutoCurrentProbes = new System.Windows.Forms.Label();
            this.labelAutoCurrentParallels = new System.Windows.Forms.Label();
            this.labelAutoTimeLeft = new System.Windows.Forms.Label();
            this.tableAutoButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonStop = new System.Windows.Forms.Button();
            this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonPause = new System.Windows.Forms.Button();
            this.imageListProbeType32 = new System.Windows.Forms.ImageList(this.components);
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.tableCreatePlan = new System.Windows.Forms.TableLayoutPanel();
            this.label15 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonCreatePlan = new System.Windows.Forms.Button();
            this.numProbeVolume = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.numCleaningVolume = new System.Windows.Forms.NumericUpDown();
            this.numParallelsCount = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxDefaultProgram = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.numCleaningCount = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.numProbesCount = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxCalibrationMeasurement = new System.Windows.Forms.ComboBox();
            this.labelDefaultProgram = new System.Windows.Forms.Label();
            this.checkBoxUseCustomPrograms = new System.Windows.Forms.CheckBox();
            this.tabAuto = new System.Windows.Forms.TabPage();
            this.tabManual = new System.Windows.Forms.TabPage();
            this.tableManual = new System.Windows.Forms.TableLayoutPanel();
            this.tableTopButtons2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonManualMoveUp = new System.Windows.Forms.Button();
            this.buttonManualMoveDown = new System.Windows.Forms.Button();
            this.buttonManualReset = new System.Windows.Forms.Button();
            this.tableDispenser = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonManualProbeTake = new System.Windows.Forms.Button();
            this.numManualProbeTakeSteps = new System.Windows.Forms.NumericUpDown();
            this.numManualProbeGiveSteps = new System.Windows.Forms.NumericUpDown();
            this.buttonManualProbeGive = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.numManualProbeTakeVolume = new System.Windows.Forms.NumericUpDown();
            this.numManualProbeGiveVolume = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonManualSetPosition = new System.Windows.Forms.Button();
            this.numManualPosition = new System.Windows.Forms.NumericUpDown();
            this.buttonManualSetPositionBurning = new System.Windows.Forms.Button();
            this.buttonManualSetPositionCleaning = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.tabCalibration = new System.Windows.Forms.TabPage();
            this.tableCalibration = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSetPosition = new System.Windows.Forms.Button();
            this.numPosition = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.tableVerticalShift = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCalibrateVerticalPositionBurning = new System.Windows.Forms.Button();
            this.buttonCalibrateVerticalPositionCleaning = new System.Windows.Forms.Button();
            this.buttonCalibrateVerticalPositionUsualFirst = new System.Windows.Forms.Button();
            this.buttonCalibrateCarousel = new System.Windows.Forms.Button();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonReadCalibrationPosition = new System.Windows.Forms.Button();
            this.buttonWriteCalibrationPosition = new System.Windows.Forms.Button();
            this.numReadValue = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.tableHorizontalShift = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSetShift = new System.Windows.Forms.Button();
            this.numHorizontalShift = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.tableTopButtons1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.timerDevice2 = new System.Windows.Forms.Timer(this.components);
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableStatus = new System.Windows.Forms.TableLayoutPanel();
            this.labelStatusError = new System.Windows.Forms.Label();
            this.labelStatusCommands = new System.Windows.Forms.Label();
            this.labelStatusShift = new System.Windows.Forms.Label();
            this.labelStatusManipulator = new System.Windows.Forms.Label();
            this.labelStatusDispenser = new System.Windows.Forms.Label();
            this.labelStatusCarousel = new System.Windows.Forms.Label();
            this.buttonShowStatus = new System.Windows.Forms.Button();
            this.toolTipAutoSampler = new System.Windows.Forms.ToolTip(this.components);
            this.tableAutoMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProbes)).BeginInit();
            this.tableAutoTop.SuspendLayout();
            this.tableAutoStatus.SuspendLayout();
            this.tableAutoButtons.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tableCreatePlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numProbeVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCleaningVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numParallelsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCleaningCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProbesCount)).BeginInit();
            this.tabAuto.SuspendLayout();
            this.tabManual.SuspendLayout();
            this.tableManual.SuspendLayout();
            this.tableTopButtons2.SuspendLayout();
            this.tableDispenser.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numManualProbeTakeSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numManualProbeGiveSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numManualProbeTakeVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numManualProbeGiveVolume)).BeginInit();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numManualPosition)).BeginInit();
            this.tabCalibration.SuspendLayout();
            this.tableCalibration.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPosition)).BeginInit();
            this.tableVerticalShift.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numReadValue)).BeginInit();
            this.tableHorizontalShift.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalShift)).BeginInit();
            this.tableTopButtons1.SuspendLayout();
            this.tableMain.SuspendLayout();
            this.tableStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableAutoMain
            // 
            resources.ApplyResources(this.tableAutoMain, "tableAutoMain");
            this.tableAutoMain.Controls.Add(this.gridProbes, 0, 1);
            this.tableAutoMain.Controls.Add(this.tableAutoTop, 0, 0);
            this.tableAutoMain.Name = "tableAutoMain";
            // 
            // gridProbes
            // 
            this.gridProbes.AllowUserToAddRows = false;
            this.gridProbes.AllowUserToDeleteRows = false;
            this.gridProbes.AllowUserToResizeRows = false;
            this.gridProbes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridProbes.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridProbes.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gridProbes.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridProbes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.gridProbes, "gridProbes");
            this.gridProbes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridProbes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIndex,
            this.ColumnType,
            this.ColumnName,
            this.ColumnParallelsCount,
            this.ColumnProgram});
            this.gridProbes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridProbes.EnableHeadersVisualStyles = false;
            this.gridProbes.Name = "gridProbes";
            this.gridProbes.RowHeadersVisible = false;
            this.gridProbes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.gridProbes.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridProbes.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridProbes.RowTemplate.Height = 36;
            this.gridProbes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridProbes.ShowEditingIcon = false;
            this.gridProbes.ShowRowErrors = false;
            this.gridProbes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProbes_CellClick);
            this.gridProbes.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridProbes_CellValidating);
            this.gridProbes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProbes_CellValueChanged);
            this.gridProbes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridProbes_DataError);
            this.gridProbes.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.gridProbes_RowStateChanged);
            this.gridProbes.SelectionChanged += new System.EventHandler(this.gridProbes_SelectionChanged);
            // 
            // ColumnIndex
            // 
            this.ColumnIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnIndex.FillWeight = 20F;
            resources.ApplyResources(this.ColumnIndex, "ColumnIndex");
            this.ColumnIndex.Name = "ColumnIndex";
            this.ColumnIndex.ReadOnly = true;
            this.ColumnIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnType
            // 
            this.ColumnType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.ColumnType, "ColumnType");
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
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
            this.ColumnParallelsCount.FillWeight = 80F;
            resources.ApplyResources(this.ColumnParallelsCount, "ColumnParallelsCount");
            this.ColumnParallelsCount.Name = "ColumnParallelsCount";
            this.ColumnParallelsCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnProgram
            // 
            this.ColumnProgram.AutoComplete = false;
            this.ColumnProgram.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.ColumnProgram.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.ColumnProgram, "ColumnProgram");
            this.ColumnProgram.Items.AddRange(new object[] {
            "Текущая программа",
            "Анализ Cu",
            "Анализ Au",
            "Анализ Be"});
            this.ColumnProgram.Name = "ColumnProgram";
            // 
            // tableAutoTop
            // 
            resources.ApplyResources(this.tableAutoTop, "tableAutoTop");
            this.tableAutoTop.Controls.Add(this.tableAutoStatus, 1, 0);
            this.tableAutoTop.Controls.Add(this.tableAutoButtons, 0, 0);
            this.tableAutoTop.Name = "tableAutoTop";
            // 
            // tableAutoStatus
            // 
            resources.ApplyResources(this.tableAutoStatus, "tableAutoStatus");
            this.tableAutoStatus.Controls.Add(this.labelAutoStatus, 0, 0);
            this.tableAutoStatus.Controls.Add(this.progressBarAuto, 0, 4);
            this.tableAutoStatus.Controls.Add(this.labelAutoCurrentProbes, 0, 2);
            this.tableAutoStatus.Controls.Add(this.labelAutoCurrentParallels, 0, 3);
            this.tableAutoStatus.Controls.Add(this.labelAutoTimeLeft, 0, 1);
            this.tableAutoStatus.Name = "tableAutoStatus";
            // 
            // labelAutoStatus
            // 
            resources.ApplyResources(this.labelAutoStatus, "labelAutoStatus");
            this.labelAutoStatus.Name = "labelAutoStatus";
            // 
            // progressBarAuto
            // 
            resources.ApplyResources(this.progressBarAuto, "progressBarAuto");
            this.progressBarAuto.Name = "progressBarAuto";
            this.progressBarAuto.Step = 1;
            this.progressBarAuto.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // labelAutoCurrentProbes
            // 
            resources.ApplyResources(this.labelAutoCurrentProbes, "labelAutoCurrentProbes");
            this.labelAutoCurrentProbes.Name = "labelAutoCurrentProbes";
            // 
            // labelAutoCurrentParallels
            // 
            resources.ApplyResources(this.labelAutoCurrentParallels, "labelAutoCurrentParallels");
            this.labelAutoCurrentParallels.Name = "labelAutoCurrentParallels";
            // 
            // labelAutoTimeLeft
            // 
            resources.ApplyResources(this.labelAutoTimeLeft, "labelAutoTimeLeft");
            this.labelAutoTimeLeft.Name = "labelAutoTimeLeft";
            // 
            // tableAutoButtons
            // 
            resources.ApplyResources(this.tableAutoButtons, "tableAutoButtons");
            this.tableAutoButtons.Controls.Add(this.buttonStop, 0, 1);
            this.tableAutoButtons.Controls.Add(this.buttonStart, 0, 0);
            this.tableAutoButtons.Controls.Add(this.buttonPause, 0, 1);
            this.tableAutoButtons.Name = "tableAutoButtons";
            // 
            // buttonStop
            // 
            resources.ApplyResources(this.buttonStop, "buttonStop");
            this.buttonStop.ImageList = this.PanelImageList;
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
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
            this.PanelImageList.Images.SetKeyName(8, "reset");
            this.PanelImageList.Images.SetKeyName(9, "move_down");
            this.PanelImageList.Images.SetKeyName(10, "move_up");
            this.PanelImageList.Images.SetKeyName(11, "table");
            this.PanelImageList.Images.SetKeyName(12, "start");
            this.PanelImageList.Images.SetKeyName(13, "pause");
            this.PanelImageList.Images.SetKeyName(14, "stop");
            // 
            // buttonStart
            // 
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.ImageList = this.PanelImageList;
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonPause
            // 
            resources.ApplyResources(this.buttonPause, "buttonPause");
            this.buttonPause.ImageList = this.PanelImageList;
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.UseVisualStyleBackColor = true;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // imageListProbeType32
            // 
            this.imageListProbeType32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListProbeType32.ImageStream")));
            this.imageListProbeType32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListProbeType32.Images.SetKeyName(0, "probe");
            this.imageListProbeType32.Images.SetKeyName(1, "specimen");
            // 
            // tabControlMain
            // 
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Controls.Add(this.tabSettings);
            this.tabControlMain.Controls.Add(this.tabAuto);
            this.tabControlMain.Controls.Add(this.tabManual);
            this.tabControlMain.Controls.Add(this.tabCalibration);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.tableCreatePlan);
            resources.ApplyResources(this.tabSettings, "tabSettings");
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // tableCreatePlan
            // 
            resources.ApplyResources(this.tableCreatePlan, "tableCreatePlan");
            this.tableCreatePlan.Controls.Add(this.label15, 0, 5);
            this.tableCreatePlan.Controls.Add(this.label8, 0, 0);
            this.tableCreatePlan.Controls.Add(this.buttonCreatePlan, 0, 12);
            this.tableCreatePlan.Controls.Add(this.numProbeVolume, 1, 8);
            this.tableCreatePlan.Controls.Add(this.label5, 0, 8);
            this.tableCreatePlan.Controls.Add(this.label19, 0, 1);
            this.tableCreatePlan.Controls.Add(this.numCleaningVolume, 1, 1);
            this.tableCreatePlan.Controls.Add(this.numParallelsCount, 1, 7);
            this.tableCreatePlan.Controls.Add(this.label6, 0, 7);
            this.tableCreatePlan.Controls.Add(this.comboBoxDefaultProgram, 1, 10);
            this.tableCreatePlan.Controls.Add(this.label17, 0, 2);
            this.tableCreatePlan.Controls.Add(this.numCleaningCount, 1, 2);
            this.tableCreatePlan.Controls.Add(this.label16, 2, 7);
            this.tableCreatePlan.Controls.Add(this.label7, 2, 1);
            this.tableCreatePlan.Controls.Add(this.label21, 2, 8);
            this.tableCreatePlan.Controls.Add(this.label18, 2, 2);
            this.tableCreatePlan.Controls.Add(this.label11, 0, 6);
            this.tableCreatePlan.Controls.Add(this.numProbesCount, 1, 6);
            this.tableCreatePlan.Controls.Add(this.label20, 2, 6);
            this.tableCreatePlan.Controls.Add(this.label9, 0, 3);
            this.tableCreatePlan.Controls.Add(this.comboBoxCalibrationMeasurement, 1, 3);
            this.tableCreatePlan.Controls.Add(this.labelDefaultProgram, 0, 10);
            this.tableCreatePlan.Controls.Add(this.checkBoxUseCustomPrograms, 0, 9);
            this.tableCreatePlan.Name = "tableCreatePlan";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableCreatePlan.SetColumnSpan(this.label15, 3);
            this.label15.Name = "label15";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableCreatePlan.SetColumnSpan(this.label8, 3);
            this.label8.Name = "label8";
            // 
            // buttonCreatePlan
            // 
            resources.ApplyResources(this.buttonCreatePlan, "buttonCreatePlan");
            this.tableCreatePlan.SetColumnSpan(this.buttonCreatePlan, 3);
            this.buttonCreatePlan.ImageList = this.PanelImageList;
            this.buttonCreatePlan.Name = "buttonCreatePlan";
            this.buttonCreatePlan.UseVisualStyleBackColor = true;
            this.buttonCreatePlan.Click += new System.EventHandler(this.buttonCreatePlan_Click);
            // 
            // numProbeVolume
            // 
            resources.ApplyResources(this.numProbeVolume, "numProbeVolume");
            this.numProbeVolume.DecimalPlaces = 3;
            this.numProbeVolume.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numProbeVolume.Name = "numProbeVolume";
            this.numProbeVolume.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numProbeVolume.ValueChanged += new System.EventHandler(this.numVolume_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // numCleaningVolume
            // 
            resources.ApplyResources(this.numCleaningVolume, "numCleaningVolume");
            this.numCleaningVolume.DecimalPlaces = 3;
            this.numCleaningVolume.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numCleaningVolume.Name = "numCleaningVolume";
            this.numCleaningVolume.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numCleaningVolume.ValueChanged += new System.EventHandler(this.numVolume_ValueChanged);
            // 
            // numParallelsCount
            // 
            resources.ApplyResources(this.numParallelsCount, "numParallelsCount");
            this.numParallelsCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numParallelsCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numParallelsCount.Name = "numParallelsCount";
            this.numParallelsCount.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numParallelsCount.ValueChanged += new System.EventHandler(this.numParallelsCount_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // comboBoxDefaultProgram
            // 
            resources.ApplyResources(this.comboBoxDefaultProgram, "comboBoxDefaultProgram");
            this.tableCreatePlan.SetColumnSpan(this.comboBoxDefaultProgram, 2);
            this.comboBoxDefaultProgram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultProgram.FormattingEnabled = true;
            this.comboBoxDefaultProgram.Name = "comboBoxDefaultProgram";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // numCleaningCount
            // 
            resources.ApplyResources(this.numCleaningCount, "numCleaningCount");
            this.numCleaningCount.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numCleaningCount.Name = "numCleaningCount";
            this.numCleaningCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numCleaningCount.ValueChanged += new System.EventHandler(this.numCleaningCount_ValueChanged);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // numProbesCount
            // 
            resources.ApplyResources(this.numProbesCount, "numProbesCount");
            this.numProbesCount.Maximum = new decimal(new int[] {
            34,
            0,
            0,
            0});
            this.numProbesCount.Name = "numProbesCount";
            this.numProbesCount.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numProbesCount.ValueChanged += new System.EventHandler(this.numProbesCount_ValueChanged);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // comboBoxCalibrationMeasurement
            // 
            resources.ApplyResources(this.comboBoxCalibrationMeasurement, "comboBoxCalibrationMeasurement");
            this.tableCreatePlan.SetColumnSpan(this.comboBoxCalibrationMeasurement, 2);
            this.comboBoxCalibrationMeasurement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCalibrationMeasurement.FormattingEnabled = true;
            this.comboBoxCalibrationMeasurement.Items.AddRange(new object[] {
            resources.GetString("comboBoxCalibrationMeasurement.Items"),
            resources.GetString("comboBoxCalibrationMeasurement.Items1"),
            resources.GetString("comboBoxCalibrationMeasurement.Items2")});
            this.comboBoxCalibrationMeasurement.Name = "comboBoxCalibrationMeasurement";
            this.comboBoxCalibrationMeasurement.SelectedIndexChanged += new System.EventHandler(this.comboBoxYellowMeasurement_SelectedIndexChanged);
            // 
            // labelDefaultProgram
            // 
            resources.ApplyResources(this.labelDefaultProgram, "labelDefaultProgram");
            this.labelDefaultProgram.Name = "labelDefaultProgram";
            // 
            // checkBoxUseCustomPrograms
            // 
            resources.ApplyResources(this.checkBoxUseCustomPrograms, "checkBoxUseCustomPrograms");
            this.tableCreatePlan.SetColumnSpan(this.checkBoxUseCustomPrograms, 3);
            this.checkBoxUseCustomPrograms.Name = "checkBoxUseCustomPrograms";
            this.checkBoxUseCustomPrograms.UseVisualStyleBackColor = true;
            this.checkBoxUseCustomPrograms.CheckedChanged += new System.EventHandler(this.checkBoxCustomPrograms_CheckedChanged);
            // 
            // tabAuto
            // 
            this.tabAuto.Controls.Add(this.tableAutoMain);
            resources.ApplyResources(this.tabAuto, "tabAuto");
            this.tabAuto.Name = "tabAuto";
            this.tabAuto.UseVisualStyleBackColor = true;
            // 
            // tabManual
            // 
            this.tabManual.Controls.Add(this.tableManual);
            resources.ApplyResources(this.tabManual, "tabManual");
            this.tabManual.Name = "tabManual";
            this.tabManual.UseVisualStyleBackColor = true;
            // 
            // tableManual
            // 
            resources.ApplyResources(this.tableManual, "tableManual");
            this.tableManual.Controls.Add(this.tableTopButtons2, 0, 0);
            this.tableManual.Controls.Add(this.tableDispenser, 0, 2);
            this.tableManual.Controls.Add(this.tableLayoutPanel10, 0, 1);
            this.tableManual.Name = "tableManual";
            // 
            // tableTopButtons2
            // 
            resources.ApplyResources(this.tableTopButtons2, "tableTopButtons2");
            this.tableTopButtons2.Controls.Add(this.buttonManualMoveUp, 0, 0);
            this.tableTopButtons2.Controls.Add(this.buttonManualMoveDown, 1, 0);
            this.tableTopButtons2.Controls.Add(this.buttonManualReset, 3, 0);
            this.tableTopButtons2.Name = "tableTopButtons2";
            // 
            // buttonManualMoveUp
            // 
            resources.ApplyResources(this.buttonManualMoveUp, "buttonManualMoveUp");
            this.buttonManualMoveUp.ImageList = this.PanelImageList;
            this.buttonManualMoveUp.Name = "buttonManualMoveUp";
            this.buttonManualMoveUp.UseVisualStyleBackColor = true;
            this.buttonManualMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonManualMoveDown
            // 
            resources.ApplyResources(this.buttonManualMoveDown, "buttonManualMoveDown");
            this.buttonManualMoveDown.ImageList = this.PanelImageList;
            this.buttonManualMoveDown.Name = "buttonManualMoveDown";
            this.buttonManualMoveDown.UseVisualStyleBackColor = true;
            this.buttonManualMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // buttonManualReset
            // 
            resources.ApplyResources(this.buttonManualReset, "buttonManualReset");
            this.buttonManualReset.ImageList = this.PanelImageList;
            this.buttonManualReset.Name = "buttonManualReset";
            this.buttonManualReset.UseVisualStyleBackColor = true;
            this.buttonManualReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // tableDispenser
            // 
            resources.ApplyResources(this.tableDispenser, "tableDispenser");
            this.tableDispenser.Controls.Add(this.tableLayoutPanel9, 0, 1);
            this.tableDispenser.Controls.Add(this.label4, 0, 0);
            this.tableDispenser.Name = "tableDispenser";
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.buttonManualProbeTake, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.numManualProbeTakeSteps, 4, 0);
            this.tableLayoutPanel9.Controls.Add(this.numManualProbeGiveSteps, 4, 1);
            this.tableLayoutPanel9.Controls.Add(this.buttonManualProbeGive, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.label10, 2, 0);
            this.tableLayoutPanel9.Controls.Add(this.label12, 2, 1);
            this.tableLayoutPanel9.Controls.Add(this.label14, 3, 1);
            this.tableLayoutPanel9.Controls.Add(this.label22, 3, 0);
            this.tableLayoutPanel9.Controls.Add(this.label23, 5, 0);
            this.tableLayoutPanel9.Controls.Add(this.label24, 5, 1);
            this.tableLayoutPanel9.Controls.Add(this.numManualProbeTakeVolume, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.numManualProbeGiveVolume, 1, 1);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // buttonManualProbeTake
            // 
            resources.ApplyResources(this.buttonManualProbeTake, "buttonManualProbeTake");
            this.buttonManualProbeTake.Name = "buttonManualProbeTake";
            this.buttonManualProbeTake.UseVisualStyleBackColor = true;
            this.buttonManualProbeTake.Click += new System.EventHandler(this.buttonManualProbeTake_Click);
            // 
            // numManualProbeTakeSteps
            // 
            resources.ApplyResources(this.numManualProbeTakeSteps, "numManualProbeTakeSteps");
            this.numManualProbeTakeSteps.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numManualProbeTakeSteps.Name = "numManualProbeTakeSteps";
            this.numManualProbeTakeSteps.ValueChanged += new System.EventHandler(this.numManualProbeTakeSteps_ValueChanged);
            // 
            // numManualProbeGiveSteps
            // 
            resources.ApplyResources(this.numManualProbeGiveSteps, "numManualProbeGiveSteps");
            this.numManualProbeGiveSteps.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numManualProbeGiveSteps.Name = "numManualProbeGiveSteps";
            this.numManualProbeGiveSteps.ValueChanged += new System.EventHandler(this.numManualProbeGiveSteps_ValueChanged);
            // 
            // buttonManualProbeGive
            // 
            resources.ApplyResources(this.buttonManualProbeGive, "buttonManualProbeGive");
            this.buttonManualProbeGive.Name = "buttonManualProbeGive";
            this.buttonManualProbeGive.UseVisualStyleBackColor = true;
            this.buttonManualProbeGive.Click += new System.EventHandler(this.buttonManualProbeGive_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // numManualProbeTakeVolume
            // 
            resources.ApplyResources(this.numManualProbeTakeVolume, "numManualProbeTakeVolume");
            this.numManualProbeTakeVolume.DecimalPlaces = 3;
            this.numManualProbeTakeVolume.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numManualProbeTakeVolume.Name = "numManualProbeTakeVolume";
            this.numManualProbeTakeVolume.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numManualProbeTakeVolume.ValueChanged += new System.EventHandler(this.numManualProbeTakeVolume_ValueChanged);
            // 
            // numManualProbeGiveVolume
            // 
            resources.ApplyResources(this.numManualProbeGiveVolume, "numManualProbeGiveVolume");
            this.numManualProbeGiveVolume.DecimalPlaces = 3;
            this.numManualProbeGiveVolume.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numManualProbeGiveVolume.Name = "numManualProbeGiveVolume";
            this.numManualProbeGiveVolume.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numManualProbeGiveVolume.ValueChanged += new System.EventHandler(this.numManualProbeGiveVolume_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Name = "label4";
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel11, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.label13, 0, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.buttonManualSetPosition, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.numManualPosition, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.buttonManualSetPositionBurning, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.buttonManualSetPositionCleaning, 0, 2);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // buttonManualSetPosition
            // 
            resources.ApplyResources(this.buttonManualSetPosition, "buttonManualSetPosition");
            this.buttonManualSetPosition.Name = "buttonManualSetPosition";
            this.buttonManualSetPosition.UseVisualStyleBackColor = true;
            this.buttonManualSetPosition.Click += new System.EventHandler(this.buttonManualSetPosition_Click);
            // 
            // numManualPosition
            // 
            resources.ApplyResources(this.numManualPosition, "numManualPosition");
            this.numManualPosition.Maximum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.numManualPosition.Name = "numManualPosition";
            this.numManualPosition.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonManualSetPositionBurning
            // 
            resources.ApplyResources(this.buttonManualSetPositionBurning, "buttonManualSetPositionBurning");
            this.buttonManualSetPositionBurning.Name = "buttonManualSetPositionBurning";
            this.buttonManualSetPositionBurning.UseVisualStyleBackColor = true;
            this.buttonManualSetPositionBurning.Click += new System.EventHandler(this.buttonManualSetPositionBurning_Click);
            // 
            // buttonManualSetPositionCleaning
            // 
            resources.ApplyResources(this.buttonManualSetPositionCleaning, "buttonManualSetPositionCleaning");
            this.buttonManualSetPositionCleaning.Name = "buttonManualSetPositionCleaning";
            this.buttonManualSetPositionCleaning.UseVisualStyleBackColor = true;
            this.buttonManualSetPositionCleaning.Click += new System.EventHandler(this.buttonManualSetPositionCleaning_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label13.Name = "label13";
            // 
            // tabCalibration
            // 
            this.tabCalibration.Controls.Add(this.tableCalibration);
            resources.ApplyResources(this.tabCalibration, "tabCalibration");
            this.tabCalibration.Name = "tabCalibration";
            this.tabCalibration.UseVisualStyleBackColor = true;
            // 
            // tableCalibration
            // 
            resources.ApplyResources(this.tableCalibration, "tableCalibration");
            this.tableCalibration.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableCalibration.Controls.Add(this.tableVerticalShift, 0, 2);
            this.tableCalibration.Controls.Add(this.tableHorizontalShift, 0, 3);
            this.tableCalibration.Controls.Add(this.tableTopButtons1, 0, 0);
            this.tableCalibration.Name = "tableCalibration";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel7, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.buttonSetPosition, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.numPosition, 1, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // buttonSetPosition
            // 
            resources.ApplyResources(this.buttonSetPosition, "buttonSetPosition");
            this.buttonSetPosition.Name = "buttonSetPosition";
            this.buttonSetPosition.UseVisualStyleBackColor = true;
            this.buttonSetPosition.Click += new System.EventHandler(this.buttonSetPosition_Click);
            // 
            // numPosition
            // 
            resources.ApplyResources(this.numPosition, "numPosition");
            this.numPosition.Maximum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.numPosition.Name = "numPosition";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Name = "label3";
            // 
            // tableVerticalShift
            // 
            resources.ApplyResources(this.tableVerticalShift, "tableVerticalShift");
            this.tableVerticalShift.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableVerticalShift.Controls.Add(this.tableLayoutPanel6, 0, 2);
            this.tableVerticalShift.Controls.Add(this.label2, 0, 0);
            this.tableVerticalShift.Name = "tableVerticalShift";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonCalibrateVerticalPositionBurning, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonCalibrateVerticalPositionCleaning, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonCalibrateVerticalPositionUsualFirst, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonCalibrateCarousel, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // buttonCalibrateVerticalPositionBurning
            // 
            resources.ApplyResources(this.buttonCalibrateVerticalPositionBurning, "buttonCalibrateVerticalPositionBurning");
            this.buttonCalibrateVerticalPositionBurning.Name = "buttonCalibrateVerticalPositionBurning";
            this.buttonCalibrateVerticalPositionBurning.UseVisualStyleBackColor = true;
            this.buttonCalibrateVerticalPositionBurning.Click += new System.EventHandler(this.buttonCalibrateVerticalPositionBurning_Click);
            // 
            // buttonCalibrateVerticalPositionCleaning
            // 
            resources.ApplyResources(this.buttonCalibrateVerticalPositionCleaning, "buttonCalibrateVerticalPositionCleaning");
            this.buttonCalibrateVerticalPositionCleaning.Name = "buttonCalibrateVerticalPositionCleaning";
            this.buttonCalibrateVerticalPositionCleaning.UseVisualStyleBackColor = true;
            this.buttonCalibrateVerticalPositionCleaning.Click += new System.EventHandler(this.buttonCalibrateVerticalPositionCleaning_Click);
            // 
            // buttonCalibrateVerticalPositionUsualFirst
            // 
            resources.ApplyResources(this.buttonCalibrateVerticalPositionUsualFirst, "buttonCalibrateVerticalPositionUsualFirst");
            this.buttonCalibrateVerticalPositionUsualFirst.Name = "buttonCalibrateVerticalPositionUsualFirst";
            this.buttonCalibrateVerticalPositionUsualFirst.UseVisualStyleBackColor = true;
            this.buttonCalibrateVerticalPositionUsualFirst.Click += new System.EventHandler(this.buttonCalibrateVerticalPositionUsualFirst_Click);
            // 
            // buttonCalibrateCarousel
            // 
            resources.ApplyResources(this.buttonCalibrateCarousel, "buttonCalibrateCarousel");
            this.buttonCalibrateCarousel.Name = "buttonCalibrateCarousel";
            this.buttonCalibrateCarousel.UseVisualStyleBackColor = true;
            this.buttonCalibrateCarousel.Click += new System.EventHandler(this.buttonCalibrateCarousel_Click);
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.buttonReadCalibrationPosition, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.buttonWriteCalibrationPosition, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.numReadValue, 1, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // buttonReadCalibrationPosition
            // 
            resources.ApplyResources(this.buttonReadCalibrationPosition, "buttonReadCalibrationPosition");
            this.buttonReadCalibrationPosition.Name = "buttonReadCalibrationPosition";
            this.buttonReadCalibrationPosition.UseVisualStyleBackColor = true;
            this.buttonReadCalibrationPosition.Click += new System.EventHandler(this.buttonReadVerticalPosition_Click);
            // 
            // buttonWriteCalibrationPosition
            // 
            resources.ApplyResources(this.buttonWriteCalibrationPosition, "buttonWriteCalibrationPosition");
            this.buttonWriteCalibrationPosition.Name = "buttonWriteCalibrationPosition";
            this.buttonWriteCalibrationPosition.UseVisualStyleBackColor = true;
            this.buttonWriteCalibrationPosition.Click += new System.EventHandler(this.buttonWriteVerticalPosition_Click);
            // 
            // numReadValue
            // 
            resources.ApplyResources(this.numReadValue, "numReadValue");
            this.numReadValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numReadValue.Name = "numReadValue";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Name = "label2";
            // 
            // tableHorizontalShift
            // 
            resources.ApplyResources(this.tableHorizontalShift, "tableHorizontalShift");
            this.tableHorizontalShift.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableHorizontalShift.Controls.Add(this.label1, 0, 0);
            this.tableHorizontalShift.Name = "tableHorizontalShift";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.buttonSetShift, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.numHorizontalShift, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // buttonSetShift
            // 
            resources.ApplyResources(this.buttonSetShift, "buttonSetShift");
            this.buttonSetShift.Name = "buttonSetShift";
            this.buttonSetShift.UseVisualStyleBackColor = true;
            this.buttonSetShift.Click += new System.EventHandler(this.buttonSetShift_Click);
            // 
            // numHorizontalShift
            // 
            resources.ApplyResources(this.numHorizontalShift, "numHorizontalShift");
            this.numHorizontalShift.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numHorizontalShift.Name = "numHorizontalShift";
            this.numHorizontalShift.Value = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Name = "label1";
            // 
            // tableTopButtons1
            // 
            resources.ApplyResources(this.tableTopButtons1, "tableTopButtons1");
            this.tableTopButtons1.Controls.Add(this.buttonMoveUp, 0, 0);
            this.tableTopButtons1.Controls.Add(this.buttonMoveDown, 1, 0);
            this.tableTopButtons1.Controls.Add(this.buttonReset, 3, 0);
            this.tableTopButtons1.Name = "tableTopButtons1";
            // 
            // buttonMoveUp
            // 
            resources.ApplyResources(this.buttonMoveUp, "buttonMoveUp");
            this.buttonMoveUp.ImageList = this.PanelImageList;
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonMoveDown
            // 
            resources.ApplyResources(this.buttonMoveDown, "buttonMoveDown");
            this.buttonMoveDown.ImageList = this.PanelImageList;
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.ImageList = this.PanelImageList;
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // timerDevice2
            // 
            this.timerDevice2.Tick += new System.EventHandler(this.timerDevice_Tick);
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.tableStatus, 0, 2);
            this.tableMain.Controls.Add(this.tabControlMain, 0, 0);
            this.tableMain.Controls.Add(this.buttonShowStatus, 0, 1);
            this.tableMain.Name = "tableMain";
            // 
            // tableStatus
            // 
            resources.ApplyResources(this.tableStatus, "tableStatus");
            this.tableStatus.Controls.Add(this.labelStatusError, 1, 2);
            this.tableStatus.Controls.Add(this.labelStatusCommands, 1, 1);
            this.tableStatus.Controls.Add(this.labelStatusShift, 1, 0);
            this.tableStatus.Controls.Add(this.labelStatusManipulator, 0, 2);
            this.tableStatus.Controls.Add(this.labelStatusDispenser, 0, 1);
            this.tableStatus.Controls.Add(this.labelStatusCarousel, 0, 0);
            this.tableStatus.Name = "tableStatus";
            // 
            // labelStatusError
            // 
            resources.ApplyResources(this.labelStatusError, "labelStatusError");
            this.labelStatusError.BackColor = System.Drawing.SystemColors.Control;
            this.labelStatusError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStatusError.Name = "labelStatusError";
            // 
            // labelStatusCommands
            // 
            resources.ApplyResources(this.labelStatusCommands, "labelStatusCommands");
            this.labelStatusCommands.BackColor = System.Drawing.SystemColors.Control;
            this.labelStatusCommands.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStatusCommands.Name = "labelStatusCommands";
            // 
            // labelStatusShift
            // 
            resources.ApplyResources(this.labelStatusShift, "labelStatusShift");
            this.labelStatusShift.BackColor = System.Drawing.SystemColors.Control;
            this.labelStatusShift.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStatusShift.Name = "labelStatusShift";
            // 
            // labelStatusManipulator
            // 
            resources.ApplyResources(this.labelStatusManipulator, "labelStatusManipulator");
            this.labelStatusManipulator.BackColor = System.Drawing.SystemColors.Control;
            this.labelStatusManipulator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStatusManipulator.Name = "labelStatusManipulator";
            // 
            // labelStatusDispenser
            // 
            resources.ApplyResources(this.labelStatusDispenser, "labelStatusDispenser");
            this.labelStatusDispenser.BackColor = System.Drawing.SystemColors.Control;
            this.labelStatusDispenser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStatusDispenser.Name = "labelStatusDispenser";
            // 
            // labelStatusCarousel
            // 
            resources.ApplyResources(this.labelStatusCarousel, "labelStatusCarousel");
            this.labelStatusCarousel.BackColor = System.Drawing.SystemColors.Control;
            this.labelStatusCarousel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStatusCarousel.Name = "labelStatusCarousel";
            // 
            // buttonShowStatus
            // 
            resources.ApplyResources(this.buttonShowStatus, "buttonShowStatus");
            this.buttonShowStatus.Name = "buttonShowStatus";
            this.toolTipAutoSampler.SetToolTip(this.buttonShowStatus, resources.GetString("buttonShowStatus.ToolTip"));
            this.buttonShowStatus.UseVisualStyleBackColor = true;
            this.buttonShowStatus.Click += new System.EventHandler(this.buttonShowStatus_Click);
            // 
            // AutoSampler
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoSampler";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AutoSampler_FormClosed);
            this.Load += new System.EventHandler(this.AutoSampler_Load);
            this.tableAutoMain.ResumeLayout(false);
            this.tableAutoMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProbes)).EndInit();
            this.tableAutoTop.ResumeLayout(false);
            this.tableAutoTop.PerformLayout();
            this.tableAutoStatus.ResumeLayout(false);
            this.tableAutoStatus.PerformLayout();
            this.tableAutoButtons.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.tableCreatePlan.ResumeLayout(false);
            this.tableCreatePlan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numProbeVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCleaningVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numParallelsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCleaningCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProbesCount)).EndInit();
            this.tabAuto.ResumeLayout(false);
            this.tabManual.ResumeLayout(false);
            this.tabManual.PerformLayout();
            this.tableManual.ResumeLayout(false);
            this.tableManual.PerformLayout();
            this.tableTopButtons2.ResumeLayout(false);
            this.tableDispenser.ResumeLayout(false);
            this.tableDispenser.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numManualProbeTakeSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numManualProbeGiveSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numManualProbeTakeVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numManualProbeGiveVolume)).EndInit();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numManualPosition)).EndInit();
            this.tabCalibration.ResumeLayout(false);
            this.tabCalibration.PerformLayout();
            this.tableCalibration.ResumeLayout(false);
            this.tableCalibration.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPosition)).EndInit();
            this.tableVerticalShift.ResumeLayout(false);
            this.tableVerticalShift.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numReadValue)).EndInit();
            this.tableHorizontalShift.ResumeLayout(false);
            this.tableHorizontalShift.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalShift)).EndInit();
            this.tableTopButtons1.ResumeLayout(false);
            this.tableMain.ResumeLayout(false);
            this.tableStatus.ResumeLayout(false);
            this.tableStatus.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableAutoMain;
        private System.Windows.Forms.DataGridView gridProbes;
        private System.Windows.Forms.ImageList PanelImageList;
        private System.Windows.Forms.ImageList imageListProbeType32;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabSettings;
        private System.Windows.Forms.TabPage tabAuto;
        private System.Windows.Forms.TabPage tabManual;
        private System.Windows.Forms.TableLayoutPanel tableCalibration;
        private System.Windows.Forms.TableLayoutPanel tableTopButtons1;
        private System.Windows.Forms.Button buttonMoveUp;
        private System.Windows.Forms.Button buttonMoveDown;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.TableLayoutPanel tableHorizontalShift;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Button buttonSetShift;
        private System.Windows.Forms.NumericUpDown numHorizontalShift;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Button buttonSetPosition;
        private System.Windows.Forms.NumericUpDown numPosition;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Timer timerDevice2;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.TableLayoutPanel tableStatus;
        private System.Windows.Forms.Label labelStatusError;
        private System.Windows.Forms.Label labelStatusCommands;
        private System.Windows.Forms.Label labelStatusShift;
        private System.Windows.Forms.Label labelStatusManipulator;
        private System.Windows.Forms.Label labelStatusDispenser;
        private System.Windows.Forms.Label labelStatusCarousel;
        private System.Windows.Forms.TableLayoutPanel tableAutoTop;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.TableLayoutPanel tableCreatePlan;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonCreatePlan;
        private System.Windows.Forms.Label labelDefaultProgram;
        private System.Windows.Forms.ComboBox comboBoxDefaultProgram;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numParallelsCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numProbeVolume;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TableLayoutPanel tableAutoStatus;
        private System.Windows.Forms.Label labelAutoStatus;
        private System.Windows.Forms.ProgressBar progressBarAuto;
        private System.Windows.Forms.Label labelAutoCurrentProbes;
        private System.Windows.Forms.Button buttonPause;
        private System.Windows.Forms.TableLayoutPanel tableAutoButtons;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Label labelAutoCurrentParallels;
        private System.Windows.Forms.Label labelAutoTimeLeft;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numCleaningCount;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxCalibrationMeasurement;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numProbesCount;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numCleaningVolume;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBoxUseCustomPrograms;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIndex;
        private System.Windows.Forms.DataGridViewImageColumn ColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParallelsCount;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnProgram;
        private System.Windows.Forms.TabPage tabCalibration;
        private System.Windows.Forms.Button buttonShowStatus;
        private System.Windows.Forms.TableLayoutPanel tableDispenser;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Button buttonManualProbeTake;
        private System.Windows.Forms.NumericUpDown numManualProbeTakeSteps;
        private System.Windows.Forms.NumericUpDown numManualProbeGiveSteps;
        private System.Windows.Forms.Button buttonManualProbeGive;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.Button buttonManualSetPosition;
        private System.Windows.Forms.NumericUpDown numManualPosition;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TableLayoutPanel tableTopButtons2;
        private System.Windows.Forms.Button buttonManualMoveUp;
        private System.Windows.Forms.Button buttonManualMoveDown;
        private System.Windows.Forms.Button buttonManualReset;
        private System.Windows.Forms.TableLayoutPanel tableVerticalShift;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Button buttonReadCalibrationPosition;
        private System.Windows.Forms.Button buttonWriteCalibrationPosition;
        private System.Windows.Forms.NumericUpDown numReadValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonManualSetPositionBurning;
        private System.Windows.Forms.Button buttonManualSetPositionCleaning;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numManualProbeTakeVolume;
        private System.Windows.Forms.NumericUpDown numManualProbeGiveVolume;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ToolTip toolTipAutoSampler;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonCalibrateVerticalPositionBurning;
        private System.Windows.Forms.Button buttonCalibrateVerticalPositionCleaning;
        private System.Windows.Forms.Button buttonCalibrateVerticalPositionUsualFirst;
        private System.Windows.Forms.Button buttonCalibrateCarousel;
        private System.Windows.Forms.TableLayoutPanel tableManual;
    }
}
