namespace AbsorptionSpectrometerGUI_2020
{
    partial class Settings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ImageList imageListButtons;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.buttonOK = new System.Windows.Forms.Button();
            this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.tableSettingsGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxHideColumnFreqDiv = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoOpenOnMeasurementStart = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveRawDataLogs = new System.Windows.Forms.CheckBox();
            this.checkBoxAttachTemperatureToSpectrum = new System.Windows.Forms.CheckBox();
            this.checkBoxHideColumnPWMLimit = new System.Windows.Forms.CheckBox();
            this.tabPageHeatCalibration = new System.Windows.Forms.TabPage();
            this.tableCalibration = new System.Windows.Forms.TableLayoutPanel();
            this.tableSpeedCalibration = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.numSpeedCoeffS3 = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.numSpeedCoeffS2 = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.numSpeedCoeffS1 = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.numSpeedCoeffS0 = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.numMaxIntegral = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tableTemperatureCalibration = new System.Windows.Forms.TableLayoutPanel();
            this.tablePolynom = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.numCoefT3 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numCoefT2 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.numCoefT1 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numCoefT0 = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.numTemperatureSwitch = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tabPageStats = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxCuvetteCyclesMonitoring = new System.Windows.Forms.CheckBox();
            this.numCuvetteCyclesLifetime = new System.Windows.Forms.NumericUpDown();
            this.numCuvetteCyclesUsed = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.buttonResetCuvetteUsedCycles = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.tableButtons.SuspendLayout();
            this.tableMain.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.tableSettingsGeneral.SuspendLayout();
            this.tabPageHeatCalibration.SuspendLayout();
            this.tableCalibration.SuspendLayout();
            this.tableSpeedCalibration.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeedCoeffS3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeedCoeffS2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeedCoeffS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeedCoeffS0)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxIntegral)).BeginInit();
            this.tableTemperatureCalibration.SuspendLayout();
            this.tablePolynom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCoefT3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCoefT2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCoefT1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCoefT0)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTemperatureSwitch)).BeginInit();
            this.tabPageStats.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCuvetteCyclesLifetime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCuvetteCyclesUsed)).BeginInit();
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
            this.tableMain.Controls.Add(this.tabControlMain, 0, 0);
            this.tableMain.Name = "tableMain";
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageSettings);
            this.tabControlMain.Controls.Add(this.tabPageHeatCalibration);
            this.tabControlMain.Controls.Add(this.tabPageStats);
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.tableSettingsGeneral);
            resources.ApplyResources(this.tabPageSettings, "tabPageSettings");
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // tableSettingsGeneral
            // 
            resources.ApplyResources(this.tableSettingsGeneral, "tableSettingsGeneral");
            this.tableSettingsGeneral.Controls.Add(this.checkBoxHideColumnFreqDiv, 0, 4);
            this.tableSettingsGeneral.Controls.Add(this.checkBoxAutoOpenOnMeasurementStart, 0, 0);
            this.tableSettingsGeneral.Controls.Add(this.checkBoxSaveRawDataLogs, 0, 1);
            this.tableSettingsGeneral.Controls.Add(this.checkBoxAttachTemperatureToSpectrum, 0, 2);
            this.tableSettingsGeneral.Controls.Add(this.checkBoxHideColumnPWMLimit, 0, 3);
            this.tableSettingsGeneral.Name = "tableSettingsGeneral";
            // 
            // checkBoxHideColumnFreqDiv
            // 
            resources.ApplyResources(this.checkBoxHideColumnFreqDiv, "checkBoxHideColumnFreqDiv");
            this.checkBoxHideColumnFreqDiv.Name = "checkBoxHideColumnFreqDiv";
            this.checkBoxHideColumnFreqDiv.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoOpenOnMeasurementStart
            // 
            resources.ApplyResources(this.checkBoxAutoOpenOnMeasurementStart, "checkBoxAutoOpenOnMeasurementStart");
            this.checkBoxAutoOpenOnMeasurementStart.Name = "checkBoxAutoOpenOnMeasurementStart";
            this.checkBoxAutoOpenOnMeasurementStart.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveRawDataLogs
            // 
            resources.ApplyResources(this.checkBoxSaveRawDataLogs, "checkBoxSaveRawDataLogs");
            this.checkBoxSaveRawDataLogs.Name = "checkBoxSaveRawDataLogs";
            this.checkBoxSaveRawDataLogs.UseVisualStyleBackColor = true;
            // 
            // checkBoxAttachTemperatureToSpectrum
            // 
            resources.ApplyResources(this.checkBoxAttachTemperatureToSpectrum, "checkBoxAttachTemperatureToSpectrum");
            this.checkBoxAttachTemperatureToSpectrum.Name = "checkBoxAttachTemperatureToSpectrum";
            this.checkBoxAttachTemperatureToSpectrum.UseVisualStyleBackColor = true;
            // 
            // checkBoxHideColumnPWMLimit
            // 
            resources.ApplyResources(this.checkBoxHideColumnPWMLimit, "checkBoxHideColumnPWMLimit");
            this.checkBoxHideColumnPWMLimit.Name = "checkBoxHideColumnPWMLimit";
            this.checkBoxHideColumnPWMLimit.UseVisualStyleBackColor = true;
            // 
            // tabPageHeatCalibration
            // 
            this.tabPageHeatCalibration.Controls.Add(this.tableCalibration);
            resources.ApplyResources(this.tabPageHeatCalibration, "tabPageHeatCalibration");
            this.tabPageHeatCalibration.Name = "tabPageHeatCalibration";
            this.tabPageHeatCalibration.UseVisualStyleBackColor = true;
            // 
            // tableCalibration
            // 
            resources.ApplyResources(this.tableCalibration, "tableCalibration");
            this.tableCalibration.Controls.Add(this.tableSpeedCalibration, 1, 0);
            this.tableCalibration.Controls.Add(this.tableTemperatureCalibration, 0, 0);
            this.tableCalibration.Name = "tableCalibration";
            // 
            // tableSpeedCalibration
            // 
            resources.ApplyResources(this.tableSpeedCalibration, "tableSpeedCalibration");
            this.tableSpeedCalibration.Controls.Add(this.tableLayoutPanel3, 0, 3);
            this.tableSpeedCalibration.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableSpeedCalibration.Controls.Add(this.label22, 0, 0);
            this.tableSpeedCalibration.Controls.Add(this.label23, 0, 2);
            this.tableSpeedCalibration.Name = "tableSpeedCalibration";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.numSpeedCoeffS3, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label14, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.label15, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.numSpeedCoeffS2, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label16, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.label17, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.numSpeedCoeffS1, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.label18, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.label19, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.numSpeedCoeffS0, 1, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numSpeedCoeffS3
            // 
            resources.ApplyResources(this.numSpeedCoeffS3, "numSpeedCoeffS3");
            this.numSpeedCoeffS3.DecimalPlaces = 10;
            this.numSpeedCoeffS3.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numSpeedCoeffS3.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numSpeedCoeffS3.Name = "numSpeedCoeffS3";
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
            // numSpeedCoeffS2
            // 
            resources.ApplyResources(this.numSpeedCoeffS2, "numSpeedCoeffS2");
            this.numSpeedCoeffS2.DecimalPlaces = 10;
            this.numSpeedCoeffS2.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numSpeedCoeffS2.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numSpeedCoeffS2.Name = "numSpeedCoeffS2";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // numSpeedCoeffS1
            // 
            resources.ApplyResources(this.numSpeedCoeffS1, "numSpeedCoeffS1");
            this.numSpeedCoeffS1.DecimalPlaces = 10;
            this.numSpeedCoeffS1.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numSpeedCoeffS1.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numSpeedCoeffS1.Name = "numSpeedCoeffS1";
            this.numSpeedCoeffS1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // numSpeedCoeffS0
            // 
            resources.ApplyResources(this.numSpeedCoeffS0, "numSpeedCoeffS0");
            this.numSpeedCoeffS0.DecimalPlaces = 10;
            this.numSpeedCoeffS0.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numSpeedCoeffS0.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numSpeedCoeffS0.Name = "numSpeedCoeffS0";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.numMaxIntegral, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.label20, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // numMaxIntegral
            // 
            resources.ApplyResources(this.numMaxIntegral, "numMaxIntegral");
            this.numMaxIntegral.Maximum = new decimal(new int[] {
            6250,
            0,
            0,
            0});
            this.numMaxIntegral.Name = "numMaxIntegral";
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
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // tableTemperatureCalibration
            // 
            resources.ApplyResources(this.tableTemperatureCalibration, "tableTemperatureCalibration");
            this.tableTemperatureCalibration.Controls.Add(this.tablePolynom, 0, 3);
            this.tableTemperatureCalibration.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableTemperatureCalibration.Controls.Add(this.label5, 0, 0);
            this.tableTemperatureCalibration.Controls.Add(this.label13, 0, 2);
            this.tableTemperatureCalibration.Name = "tableTemperatureCalibration";
            // 
            // tablePolynom
            // 
            resources.ApplyResources(this.tablePolynom, "tablePolynom");
            this.tablePolynom.Controls.Add(this.label3, 0, 0);
            this.tablePolynom.Controls.Add(this.numCoefT3, 1, 0);
            this.tablePolynom.Controls.Add(this.label2, 2, 0);
            this.tablePolynom.Controls.Add(this.label9, 0, 1);
            this.tablePolynom.Controls.Add(this.numCoefT2, 1, 1);
            this.tablePolynom.Controls.Add(this.label1, 2, 1);
            this.tablePolynom.Controls.Add(this.label10, 0, 2);
            this.tablePolynom.Controls.Add(this.numCoefT1, 1, 2);
            this.tablePolynom.Controls.Add(this.label7, 2, 2);
            this.tablePolynom.Controls.Add(this.label8, 0, 3);
            this.tablePolynom.Controls.Add(this.numCoefT0, 1, 3);
            this.tablePolynom.Name = "tablePolynom";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numCoefT3
            // 
            resources.ApplyResources(this.numCoefT3, "numCoefT3");
            this.numCoefT3.DecimalPlaces = 10;
            this.numCoefT3.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numCoefT3.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numCoefT3.Name = "numCoefT3";
            this.numCoefT3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numCoefT2
            // 
            resources.ApplyResources(this.numCoefT2, "numCoefT2");
            this.numCoefT2.DecimalPlaces = 10;
            this.numCoefT2.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numCoefT2.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numCoefT2.Name = "numCoefT2";
            this.numCoefT2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // numCoefT1
            // 
            resources.ApplyResources(this.numCoefT1, "numCoefT1");
            this.numCoefT1.DecimalPlaces = 10;
            this.numCoefT1.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numCoefT1.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numCoefT1.Name = "numCoefT1";
            this.numCoefT1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCoefT1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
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
            // numCoefT0
            // 
            resources.ApplyResources(this.numCoefT0, "numCoefT0");
            this.numCoefT0.DecimalPlaces = 10;
            this.numCoefT0.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numCoefT0.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numCoefT0.Name = "numCoefT0";
            this.numCoefT0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.numTemperatureSwitch, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label6, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // numTemperatureSwitch
            // 
            resources.ApplyResources(this.numTemperatureSwitch, "numTemperatureSwitch");
            this.numTemperatureSwitch.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numTemperatureSwitch.Name = "numTemperatureSwitch";
            this.numTemperatureSwitch.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numTemperatureSwitch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // tabPageStats
            // 
            this.tabPageStats.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabPageStats, "tabPageStats");
            this.tabPageStats.Name = "tabPageStats";
            this.tabPageStats.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label29, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.checkBoxCuvetteCyclesMonitoring, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.numCuvetteCyclesLifetime, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.numCuvetteCyclesUsed, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.label28, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.label31, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.buttonResetCuvetteUsedCycles, 0, 2);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // checkBoxCuvetteCyclesMonitoring
            // 
            resources.ApplyResources(this.checkBoxCuvetteCyclesMonitoring, "checkBoxCuvetteCyclesMonitoring");
            this.tableLayoutPanel6.SetColumnSpan(this.checkBoxCuvetteCyclesMonitoring, 3);
            this.checkBoxCuvetteCyclesMonitoring.Name = "checkBoxCuvetteCyclesMonitoring";
            this.checkBoxCuvetteCyclesMonitoring.UseVisualStyleBackColor = true;
            // 
            // numCuvetteCyclesLifetime
            // 
            resources.ApplyResources(this.numCuvetteCyclesLifetime, "numCuvetteCyclesLifetime");
            this.numCuvetteCyclesLifetime.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numCuvetteCyclesLifetime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCuvetteCyclesLifetime.Name = "numCuvetteCyclesLifetime";
            this.numCuvetteCyclesLifetime.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // numCuvetteCyclesUsed
            // 
            resources.ApplyResources(this.numCuvetteCyclesUsed, "numCuvetteCyclesUsed");
            this.numCuvetteCyclesUsed.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numCuvetteCyclesUsed.Name = "numCuvetteCyclesUsed";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // buttonResetCuvetteUsedCycles
            // 
            resources.ApplyResources(this.buttonResetCuvetteUsedCycles, "buttonResetCuvetteUsedCycles");
            this.tableLayoutPanel6.SetColumnSpan(this.buttonResetCuvetteUsedCycles, 2);
            this.buttonResetCuvetteUsedCycles.Name = "buttonResetCuvetteUsedCycles";
            this.buttonResetCuvetteUsedCycles.UseVisualStyleBackColor = true;
            this.buttonResetCuvetteUsedCycles.Click += new System.EventHandler(this.buttonResetCuvetteUsedCycles_Click);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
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
            this.tabControlMain.ResumeLayout(false);
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.tableSettingsGeneral.ResumeLayout(false);
            this.tableSettingsGeneral.PerformLayout();
            this.tabPageHeatCalibration.ResumeLayout(false);
            this.tabPageHeatCalibration.PerformLayout();
            this.tableCalibration.ResumeLayout(false);
            this.tableCalibration.PerformLayout();
            this.tableSpeedCalibration.ResumeLayout(false);
            this.tableSpeedCalibration.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeedCoeffS3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeedCoeffS2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeedCoeffS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeedCoeffS0)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxIntegral)).EndInit();
            this.tableTemperatureCalibration.ResumeLayout(false);
            this.tableTemperatureCalibration.PerformLayout();
            this.tablePolynom.ResumeLayout(false);
            this.tablePolynom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCoefT3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCoefT2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCoefT1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCoefT0)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTemperatureSwitch)).EndInit();
            this.tabPageStats.ResumeLayout(false);
            this.tabPageStats.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCuvetteCyclesLifetime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCuvetteCyclesUsed)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxAutoOpenOnMeasurementStart;
        private System.Windows.Forms.CheckBox checkBoxSaveRawDataLogs;
        private System.Windows.Forms.CheckBox checkBoxAttachTemperatureToSpectrum;
        private System.Windows.Forms.TableLayoutPanel tableButtons;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.TableLayoutPanel tableSettingsGeneral;
        private System.Windows.Forms.CheckBox checkBoxHideColumnPWMLimit;
        private System.Windows.Forms.CheckBox checkBoxHideColumnFreqDiv;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageSettings;
        private System.Windows.Forms.TabPage tabPageHeatCalibration;
        private System.Windows.Forms.TableLayoutPanel tableCalibration;
        private System.Windows.Forms.TableLayoutPanel tableSpeedCalibration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numSpeedCoeffS3;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown numSpeedCoeffS2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numSpeedCoeffS1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numSpeedCoeffS0;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.NumericUpDown numMaxIntegral;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TableLayoutPanel tableTemperatureCalibration;
        private System.Windows.Forms.TableLayoutPanel tablePolynom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numCoefT3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numCoefT2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numCoefT1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numCoefT0;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.NumericUpDown numTemperatureSwitch;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TabPage tabPageStats;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.NumericUpDown numCuvetteCyclesLifetime;
        private System.Windows.Forms.NumericUpDown numCuvetteCyclesUsed;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button buttonResetCuvetteUsedCycles;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckBox checkBoxCuvetteCyclesMonitoring;
    }
}
