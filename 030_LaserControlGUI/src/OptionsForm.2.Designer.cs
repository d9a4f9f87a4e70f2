namespace LaserControlGUI
{
    partial class OptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControlOptions = new System.Windows.Forms.TabControl();
            this.tabPageFire = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.numericTrajectorySpan = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numericZoneSpanX = new System.Windows.Forms.NumericUpDown();
            this.numericZoneSpanY = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPageCameraOptions = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cameraChoiceGUI = new LaserControlGUI.CameraChoiceGUI();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBoxSnapshotSave = new System.Windows.Forms.CheckBox();
            this.checkBoxSnapshotCut = new System.Windows.Forms.CheckBox();
            this.tabPageCalibration = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numSupportRangeTop = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.numSupportRangeLeft = new System.Windows.Forms.NumericUpDown();
            this.numSupportRangeRight = new System.Windows.Forms.NumericUpDown();
            this.numSupportRangeBottom = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numericUpDownPixelX = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPixelY = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownMotorStepY = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownMotorStepX = new System.Windows.Forms.NumericUpDown();
            this.groupBoxCrosshair = new System.Windows.Forms.GroupBox();
            this.numFirePositionX = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.numFirePositionY = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.tabControlOptions.SuspendLayout();
            this.tabPageFire.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrajectorySpan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanY)).BeginInit();
            this.tabPageCameraOptions.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPageCalibration.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSupportRangeTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSupportRangeLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSupportRangeRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSupportRangeBottom)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPixelX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPixelY)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMotorStepY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMotorStepX)).BeginInit();
            this.groupBoxCrosshair.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFirePositionX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFirePositionY)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelButtons, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.tabControlOptions, 0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // tableLayoutPanelButtons
            // 
            resources.ApplyResources(this.tableLayoutPanelButtons, "tableLayoutPanelButtons");
            this.tableLayoutPanelButtons.Controls.Add(this.buttonOK, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.ImageList = this.imageListButtons;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons.Images.SetKeyName(0, "ok");
            this.imageListButtons.Images.SetKeyName(1, "cancel");
            this.imageListButtons.Images.SetKeyName(2, "options");
            this.imageListButtons.Images.SetKeyName(3, "calibrate");
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ImageList = this.imageListButtons;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabControlOptions
            // 
            resources.ApplyResources(this.tabControlOptions, "tabControlOptions");
            this.tabControlOptions.Controls.Add(this.tabPageFire);
            this.tabControlOptions.Controls.Add(this.tabPageCameraOptions);
            this.tabControlOptions.Controls.Add(this.tabPageCalibration);
            this.tabControlOptions.Name = "tabControlOptions";
            this.tabControlOptions.SelectedIndex = 0;
            // 
            // tabPageFire
            // 
            this.tabPageFire.Controls.Add(this.label11);
            this.tabPageFire.Controls.Add(this.numericTrajectorySpan);
            this.tabPageFire.Controls.Add(this.label12);
            this.tabPageFire.Controls.Add(this.label13);
            this.tabPageFire.Controls.Add(this.label10);
            this.tabPageFire.Controls.Add(this.label9);
            this.tabPageFire.Controls.Add(this.numericZoneSpanX);
            this.tabPageFire.Controls.Add(this.numericZoneSpanY);
            this.tabPageFire.Controls.Add(this.label6);
            this.tabPageFire.Controls.Add(this.label7);
            this.tabPageFire.Controls.Add(this.label8);
            resources.ApplyResources(this.tabPageFire, "tabPageFire");
            this.tabPageFire.Name = "tabPageFire";
            this.tabPageFire.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // numericTrajectorySpan
            // 
            resources.ApplyResources(this.numericTrajectorySpan, "numericTrajectorySpan");
            this.numericTrajectorySpan.DecimalPlaces = 2;
            this.numericTrajectorySpan.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericTrajectorySpan.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericTrajectorySpan.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericTrajectorySpan.Name = "numericTrajectorySpan";
            this.numericTrajectorySpan.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericTrajectorySpan.ValueChanged += new System.EventHandler(this.numericSpans_ValueChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numericZoneSpanX
            // 
            resources.ApplyResources(this.numericZoneSpanX, "numericZoneSpanX");
            this.numericZoneSpanX.DecimalPlaces = 2;
            this.numericZoneSpanX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericZoneSpanX.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericZoneSpanX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericZoneSpanX.Name = "numericZoneSpanX";
            this.numericZoneSpanX.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericZoneSpanX.ValueChanged += new System.EventHandler(this.numericSpans_ValueChanged);
            // 
            // numericZoneSpanY
            // 
            resources.ApplyResources(this.numericZoneSpanY, "numericZoneSpanY");
            this.numericZoneSpanY.DecimalPlaces = 2;
            this.numericZoneSpanY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericZoneSpanY.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericZoneSpanY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericZoneSpanY.Name = "numericZoneSpanY";
            this.numericZoneSpanY.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericZoneSpanY.ValueChanged += new System.EventHandler(this.numericSpans_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tabPageCameraOptions
            // 
            this.tabPageCameraOptions.Controls.Add(this.groupBox5);
            this.tabPageCameraOptions.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.tabPageCameraOptions, "tabPageCameraOptions");
            this.tabPageCameraOptions.Name = "tabPageCameraOptions";
            this.tabPageCameraOptions.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.cameraChoiceGUI);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // cameraChoiceGUI
            // 
            resources.ApplyResources(this.cameraChoiceGUI, "cameraChoiceGUI");
            this.cameraChoiceGUI.Name = "cameraChoiceGUI";
            this.cameraChoiceGUI.OnCameraChanged += new System.EventHandler(this.cameraChoiceGUI_OnCameraChanged);
            this.cameraChoiceGUI.OnResolutionChanged += new System.EventHandler(this.cameraChoiceGUI_OnResolutionChanged);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.checkBoxSnapshotSave);
            this.groupBox4.Controls.Add(this.checkBoxSnapshotCut);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // checkBoxSnapshotSave
            // 
            resources.ApplyResources(this.checkBoxSnapshotSave, "checkBoxSnapshotSave");
            this.checkBoxSnapshotSave.Checked = true;
            this.checkBoxSnapshotSave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSnapshotSave.Name = "checkBoxSnapshotSave";
            this.checkBoxSnapshotSave.UseVisualStyleBackColor = true;
            this.checkBoxSnapshotSave.CheckedChanged += new System.EventHandler(this.checkBoxSnapshotSave_CheckedChanged);
            // 
            // checkBoxSnapshotCut
            // 
            resources.ApplyResources(this.checkBoxSnapshotCut, "checkBoxSnapshotCut");
            this.checkBoxSnapshotCut.Checked = true;
            this.checkBoxSnapshotCut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSnapshotCut.Name = "checkBoxSnapshotCut";
            this.checkBoxSnapshotCut.UseVisualStyleBackColor = true;
            this.checkBoxSnapshotCut.CheckedChanged += new System.EventHandler(this.checkBoxSnapshotCut_CheckedChanged);
            // 
            // tabPageCalibration
            // 
            this.tabPageCalibration.Controls.Add(this.groupBox3);
            this.tabPageCalibration.Controls.Add(this.groupBox2);
            this.tabPageCalibration.Controls.Add(this.groupBox1);
            this.tabPageCalibration.Controls.Add(this.groupBoxCrosshair);
            resources.ApplyResources(this.tabPageCalibration, "tabPageCalibration");
            this.tabPageCalibration.Name = "tabPageCalibration";
            this.tabPageCalibration.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.numSupportRangeTop);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.numSupportRangeLeft);
            this.groupBox3.Controls.Add(this.numSupportRangeRight);
            this.groupBox3.Controls.Add(this.numSupportRangeBottom);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // numSupportRangeTop
            // 
            resources.ApplyResources(this.numSupportRangeTop, "numSupportRangeTop");
            this.numSupportRangeTop.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSupportRangeTop.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numSupportRangeTop.Name = "numSupportRangeTop";
            this.numSupportRangeTop.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numSupportRangeTop.ValueChanged += new System.EventHandler(this.numericSupportRange_ValueChanged);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // numSupportRangeLeft
            // 
            resources.ApplyResources(this.numSupportRangeLeft, "numSupportRangeLeft");
            this.numSupportRangeLeft.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSupportRangeLeft.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numSupportRangeLeft.Name = "numSupportRangeLeft";
            this.numSupportRangeLeft.Value = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.numSupportRangeLeft.ValueChanged += new System.EventHandler(this.numericSupportRange_ValueChanged);
            // 
            // numSupportRangeRight
            // 
            resources.ApplyResources(this.numSupportRangeRight, "numSupportRangeRight");
            this.numSupportRangeRight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSupportRangeRight.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numSupportRangeRight.Name = "numSupportRangeRight";
            this.numSupportRangeRight.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numSupportRangeRight.ValueChanged += new System.EventHandler(this.numericSupportRange_ValueChanged);
            // 
            // numSupportRangeBottom
            // 
            resources.ApplyResources(this.numSupportRangeBottom, "numSupportRangeBottom");
            this.numSupportRangeBottom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSupportRangeBottom.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numSupportRangeBottom.Name = "numSupportRangeBottom";
            this.numSupportRangeBottom.Value = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.numSupportRangeBottom.ValueChanged += new System.EventHandler(this.numericSupportRange_ValueChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.numericUpDownPixelX);
            this.groupBox2.Controls.Add(this.numericUpDownPixelY);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // numericUpDownPixelX
            // 
            this.numericUpDownPixelX.DecimalPlaces = 5;
            this.numericUpDownPixelX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numericUpDownPixelX, "numericUpDownPixelX");
            this.numericUpDownPixelX.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownPixelX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.numericUpDownPixelX.Name = "numericUpDownPixelX";
            this.numericUpDownPixelX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPixelX.ValueChanged += new System.EventHandler(this.numericCalibration_ValueChanged);
            // 
            // numericUpDownPixelY
            // 
            resources.ApplyResources(this.numericUpDownPixelY, "numericUpDownPixelY");
            this.numericUpDownPixelY.DecimalPlaces = 5;
            this.numericUpDownPixelY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownPixelY.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownPixelY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.numericUpDownPixelY.Name = "numericUpDownPixelY";
            this.numericUpDownPixelY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPixelY.ValueChanged += new System.EventHandler(this.numericCalibration_ValueChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.numericUpDownMotorStepY);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.numericUpDownMotorStepX);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // numericUpDownMotorStepY
            // 
            resources.ApplyResources(this.numericUpDownMotorStepY, "numericUpDownMotorStepY");
            this.numericUpDownMotorStepY.DecimalPlaces = 5;
            this.numericUpDownMotorStepY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownMotorStepY.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownMotorStepY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.numericUpDownMotorStepY.Name = "numericUpDownMotorStepY";
            this.numericUpDownMotorStepY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMotorStepY.ValueChanged += new System.EventHandler(this.numericCalibration_ValueChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numericUpDownMotorStepX
            // 
            this.numericUpDownMotorStepX.DecimalPlaces = 5;
            this.numericUpDownMotorStepX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numericUpDownMotorStepX, "numericUpDownMotorStepX");
            this.numericUpDownMotorStepX.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownMotorStepX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.numericUpDownMotorStepX.Name = "numericUpDownMotorStepX";
            this.numericUpDownMotorStepX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMotorStepX.ValueChanged += new System.EventHandler(this.numericCalibration_ValueChanged);
            // 
            // groupBoxCrosshair
            // 
            resources.ApplyResources(this.groupBoxCrosshair, "groupBoxCrosshair");
            this.groupBoxCrosshair.Controls.Add(this.numFirePositionX);
            this.groupBoxCrosshair.Controls.Add(this.label18);
            this.groupBoxCrosshair.Controls.Add(this.label17);
            this.groupBoxCrosshair.Controls.Add(this.numFirePositionY);
            this.groupBoxCrosshair.Name = "groupBoxCrosshair";
            this.groupBoxCrosshair.TabStop = false;
            // 
            // numFirePositionX
            // 
            this.numFirePositionX.DecimalPlaces = 6;
            this.numFirePositionX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numFirePositionX, "numFirePositionX");
            this.numFirePositionX.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFirePositionX.Name = "numFirePositionX";
            this.numFirePositionX.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numFirePositionX.ValueChanged += new System.EventHandler(this.numericFirePosition_ValueChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // numFirePositionY
            // 
            resources.ApplyResources(this.numFirePositionY, "numFirePositionY");
            this.numFirePositionY.DecimalPlaces = 6;
            this.numFirePositionY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numFirePositionY.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFirePositionY.Name = "numFirePositionY";
            this.numFirePositionY.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numFirePositionY.ValueChanged += new System.EventHandler(this.numericFirePosition_ValueChanged);
            // 
            // OptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OptionsForm_FormClosed);
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tabControlOptions.ResumeLayout(false);
            this.tabPageFire.ResumeLayout(false);
            this.tabPageFire.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrajectorySpan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanY)).EndInit();
            this.tabPageCameraOptions.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPageCalibration.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSupportRangeTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSupportRangeLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSupportRangeRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSupportRangeBottom)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPixelX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPixelY)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMotorStepY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMotorStepX)).EndInit();
            this.groupBoxCrosshair.ResumeLayout(false);
            this.groupBoxCrosshair.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFirePositionX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFirePositionY)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ImageList imageListButtons;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TabControl tabControlOptions;
		private System.Windows.Forms.TabPage tabPageCameraOptions;
		private System.Windows.Forms.TabPage tabPageCalibration;
		private System.Windows.Forms.NumericUpDown numericUpDownMotorStepX;
		private System.Windows.Forms.NumericUpDown numericUpDownMotorStepY;
		private System.Windows.Forms.TabPage tabPageFire;
        private CameraChoiceGUI cameraChoiceGUI;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericZoneSpanX;
        private System.Windows.Forms.NumericUpDown numericZoneSpanY;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numericTrajectorySpan;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown numSupportRangeTop;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numSupportRangeLeft;
        private System.Windows.Forms.NumericUpDown numSupportRangeRight;
        private System.Windows.Forms.NumericUpDown numSupportRangeBottom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numericUpDownPixelX;
        private System.Windows.Forms.NumericUpDown numericUpDownPixelY;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBoxCrosshair;
        private System.Windows.Forms.NumericUpDown numFirePositionX;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numFirePositionY;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBoxSnapshotSave;
        private System.Windows.Forms.CheckBox checkBoxSnapshotCut;
    }
}
