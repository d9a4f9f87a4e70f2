/*
 * Edits a Config instance in a dialog. Settings_Load copies the config's values into the check
 * boxes and numeric fields. The OK button or Enter copies them back through _CopySettings, sets
 * Apply to true and closes. Cancel or Esc closes with Apply false. After the form closes, the
 * caller reads Apply to decide whether to use the values written into the object exposed by
 * Config.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Timers;
using System.IO.Ports;
using System.Windows.Forms;

namespace AtomPluginGUI
{
    public class Settings : Form
    {
        /// <summary>
        /// Set once by the constructor, read by Settings_Load and written only by _CopySettings.
        /// </summary>
        private AbsorptionSpectrometerGUI.Config _Config;
        /// <summary>
        /// Starts false, so closing the window any other way than OK or Enter leaves Apply false.
        /// </summary>
        private bool       _Apply;

        private IContainer components;
        private NumericUpDown numTemperatureSwitch;
        private Label label6;
        private Button buttonCancel;
        private Button buttonOK;
        private ImageList imageListButtons;
        private TableLayoutPanel tableButtons;
        private TableLayoutPanel tableMain;
        private Label label5;
        private TableLayoutPanel tablePolynom;
        private Label label2;
        private NumericUpDown numCoefT3;
        private NumericUpDown numCoefT2;
        private Label label1;
        private NumericUpDown numCoefT1;
        private NumericUpDown numCoefT0;
        private Label label7;
        private TableLayoutPanel tableSettingsGeneral;
        private CheckBox checkBoxAutoOpenOnMeasurementStart;
        private Label label12;
        private Label label3;
        private Label label10;
        private Label label9;
        private Label label8;
        private TableLayoutPanel tableTemperatureCalibration;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label13;
        private CheckBox checkBoxSaveRawDataLogs;
        private CheckBox checkBoxAttachTemperatureToSpectrum;
        private TableLayoutPanel tableHeatCalibration;
        private Label label32;
        private TableLayoutPanel tableCalibration;
        private TableLayoutPanel tableSpeedCalibration;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label4;
        private NumericUpDown numSpeedCoeffS3;
        private Label label14;
        private Label label15;
        private NumericUpDown numSpeedCoeffS2;
        private Label label16;
        private Label label17;
        private NumericUpDown numSpeedCoeffS1;
        private Label label18;
        private Label label19;
        private NumericUpDown numSpeedCoeffS0;
        private TableLayoutPanel tableLayoutPanel5;
        private NumericUpDown numMaxIntegral;
        private Label label20;
        private Label label22;
        private Label label23;
        private CheckBox checkBoxHideColumnPWMLimit;
        private CheckBox checkBoxHideColumnFreqDiv;

        public AbsorptionSpectrometerGUI.Config Config { get { return _Config; } }
        public bool Apply { get { return _Apply; } }

        /// <summary>
        /// InitializeComponent must run first, because FixControlFlickering walks the Controls
        /// collection it fills. Control values are filled later, in Settings_Load.
        /// </summary>
        public Settings(AbsorptionSpectrometerGUI.Config config)
        {
            InitializeComponent();
            FixControlFlickering();
            _Config = config;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORs one extra extended style bit into the base set, so the styles the base class
                // chose are kept.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        protected void FixControlFlickering()
        {
            // In a remote session the form is left without double buffering.
            if (SystemInformation.TerminalServerSession)
                return;
            DoubleBuffered = true;
            // Only the form's direct children are visited, and the type must match exactly. Here
            // that is just tableMain; the nested tables are not touched.
            foreach (Control ctrl in Controls)
            {
                if (ctrl.GetType() == typeof(TableLayoutPanel) ||
                    ctrl.GetType() == typeof(FlowLayoutPanel) ||
                    ctrl.GetType() == typeof(Panel) ||
                    ctrl.GetType() == typeof(GroupBox) ||
                    ctrl.GetType() == typeof(SplitContainer) ||
                    ctrl.GetType() == typeof(DataGridView) ||
                    ctrl.GetType() == typeof(TabControl))
                {
                    // DoubleBuffered is protected on Control, so it is set through reflection.
                    typeof(Control).GetProperty("DoubleBuffered",
                        BindingFlags.NonPublic | BindingFlags.Instance).
                        SetValue(ctrl, true, null);
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            _CopySettings();

            _Apply = true;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _Apply = false;
            Close();
        }

        /// <summary>
        /// Shared by the OK button and the Enter key, and runs before _Apply is set.
        /// </summary>
        private void _CopySettings()
        {
            _Config.AutoOpenOnMeasurementStart = checkBoxAutoOpenOnMeasurementStart.Checked;
            _Config.SaveRawDataLogs = checkBoxSaveRawDataLogs.Checked;
            _Config.AttachTemperatureToSpectrum = checkBoxAttachTemperatureToSpectrum.Checked;
            _Config.HideColumnPWMLimit = checkBoxHideColumnPWMLimit.Checked;
            _Config.HideColumnFreqDiv = checkBoxHideColumnFreqDiv.Checked;

            // numTemperatureSwitch ranges from 0 to 10000 with no decimal places, so rounding only
            // matters for typed fractions.
            _Config.PWM_TemperatureSwitch = DecimalToInt(numTemperatureSwitch.Value);
            _Config.PWM_Coeff_T0 = numCoefT0.Value;
            _Config.PWM_Coeff_T1 = numCoefT1.Value;
            _Config.PWM_Coeff_T2 = numCoefT2.Value;
            _Config.PWM_Coeff_T3 = numCoefT3.Value;
            // The ushort cast cannot overflow, because numMaxIntegral is limited to 0 through
            // 6250.
            _Config.MaxIntegral = (ushort)DecimalToInt(numMaxIntegral.Value);

            _Config.SpeedToPWM_Coeff_S0 = numSpeedCoeffS0.Value;
            _Config.SpeedToPWM_Coeff_S1 = numSpeedCoeffS1.Value;
            _Config.SpeedToPWM_Coeff_S2 = numSpeedCoeffS2.Value;
            _Config.SpeedToPWM_Coeff_S3 = numSpeedCoeffS3.Value;
        }

        private int DecimalToInt(decimal val)
        {
            // Math.Round on a decimal rounds halves to even: 2.5 gives 2 and 3.5 gives 4.
            return Convert.ToInt32(Math.Round(val));
        }

        /// <summary>
        /// The DesignMode guard keeps the designer from reading _Config, which is null there.
        /// </summary>
        private void Settings_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            checkBoxAutoOpenOnMeasurementStart.Checked = _Config.AutoOpenOnMeasurementStart;
            checkBoxSaveRawDataLogs.Checked = _Config.SaveRawDataLogs;
            checkBoxAttachTemperatureToSpectrum.Checked = _Config.AttachTemperatureToSpectrum;
            checkBoxHideColumnPWMLimit.Checked = _Config.HideColumnPWMLimit;
            checkBoxHideColumnFreqDiv.Checked = _Config.HideColumnFreqDiv;

            // The Value setter throws if the stored value is outside the control's Minimum and
            // Maximum. For example, a MaxIntegral of 7000 fails because the maximum is 6250.
            numTemperatureSwitch.Value = _Config.PWM_TemperatureSwitch;
            numCoefT0.Value = _Config.PWM_Coeff_T0;
            numCoefT1.Value = _Config.PWM_Coeff_T1;
            numCoefT2.Value = _Config.PWM_Coeff_T2;
            numCoefT3.Value = _Config.PWM_Coeff_T3;
            numMaxIntegral.Value = _Config.MaxIntegral;

            numSpeedCoeffS0.Value = _Config.SpeedToPWM_Coeff_S0;
            numSpeedCoeffS1.Value = _Config.SpeedToPWM_Coeff_S1;
            numSpeedCoeffS2.Value = _Config.SpeedToPWM_Coeff_S2;
            numSpeedCoeffS3.Value = _Config.SpeedToPWM_Coeff_S3;
        }

        /// <summary>
        /// Attached only to numTemperatureSwitch, buttonOK and buttonCancel. Enter in the
        /// coefficient fields does not close the dialog.
        /// </summary>
        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') // Enter - ok
            {
                _CopySettings();

                _Apply = true;
                Close();
            }
            else if (e.KeyChar == (char)27) // Esc - cancel
            {
                _Apply = false;
                Close();
            }
        }

        /// <summary>
        /// Maps both '.' and ',' to the current culture's decimal separator. With a comma culture,
        /// typing '.' enters ','. Only the T coefficient fields use this handler.
        /// </summary>
        private void numericUpDown_CustomMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
        }

        /// <summary>
        /// Disposes the component container, which owns imageListButtons, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions come from the form's resources. In the decimal arrays the
        /// fourth element holds the sign, so the -2147483648 flag makes the coefficient minimums
        /// -1000000.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Settings));
            this.label6 = new Label();
            this.numTemperatureSwitch = new NumericUpDown();
            this.buttonCancel = new Button();
            this.imageListButtons = new ImageList(this.components);
            this.buttonOK = new Button();
            this.tableButtons = new TableLayoutPanel();
            this.tableMain = new TableLayoutPanel();
            this.tableHeatCalibration = new TableLayoutPanel();
            this.label32 = new Label();
            this.tableCalibration = new TableLayoutPanel();
            this.tableSpeedCalibration = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label4 = new Label();
            this.numSpeedCoeffS3 = new NumericUpDown();
            this.label14 = new Label();
            this.label15 = new Label();
            this.numSpeedCoeffS2 = new NumericUpDown();
            this.label16 = new Label();
            this.label17 = new Label();
            this.numSpeedCoeffS1 = new NumericUpDown();
            this.label18 = new Label();
            this.label19 = new Label();
            this.numSpeedCoeffS0 = new NumericUpDown();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.numMaxIntegral = new NumericUpDown();
            this.label20 = new Label();
            this.label22 = new Label();
            this.label23 = new Label();
            this.tableTemperatureCalibration = new TableLayoutPanel();
            this.tablePolynom = new TableLayoutPanel();
            this.label3 = new Label();
            this.numCoefT3 = new NumericUpDown();
            this.label2 = new Label();
            this.label9 = new Label();
            this.numCoefT2 = new NumericUpDown();
            this.label1 = new Label();
            this.label10 = new Label();
            this.numCoefT1 = new NumericUpDown();
            this.label7 = new Label();
            this.label8 = new Label();
            this.numCoefT0 = new NumericUpDown();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.label5 = new Label();
            this.label13 = new Label();
            this.tableSettingsGeneral = new TableLayoutPanel();
            this.checkBoxHideColumnFreqDiv = new CheckBox();
            this.checkBoxAutoOpenOnMeasurementStart = new CheckBox();
            this.label12 = new Label();
            this.checkBoxSaveRawDataLogs = new CheckBox();
            this.checkBoxAttachTemperatureToSpectrum = new CheckBox();
            this.checkBoxHideColumnPWMLimit = new CheckBox();
            ((ISupportInitialize)(this.numTemperatureSwitch)).BeginInit();
            this.tableButtons.SuspendLayout();
            this.tableMain.SuspendLayout();
            this.tableHeatCalibration.SuspendLayout();
            this.tableCalibration.SuspendLayout();
            this.tableSpeedCalibration.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)(this.numSpeedCoeffS3)).BeginInit();
            ((ISupportInitialize)(this.numSpeedCoeffS2)).BeginInit();
            ((ISupportInitialize)(this.numSpeedCoeffS1)).BeginInit();
            ((ISupportInitialize)(this.numSpeedCoeffS0)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((ISupportInitialize)(this.numMaxIntegral)).BeginInit();
            this.tableTemperatureCalibration.SuspendLayout();
            this.tablePolynom.SuspendLayout();
            ((ISupportInitialize)(this.numCoefT3)).BeginInit();
            ((ISupportInitialize)(this.numCoefT2)).BeginInit();
            ((ISupportInitialize)(this.numCoefT1)).BeginInit();
            ((ISupportInitialize)(this.numCoefT0)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableSettingsGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numTemperatureSwitch
            // 
            resources.ApplyResources(this.numTemperatureSwitch, "numTemperatureSwitch");
            this.numTemperatureSwitch.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numTemperatureSwitch.Name = "numTemperatureSwitch";
            this.numTemperatureSwitch.Value = new decimal(new int[] { 400, 0, 0, 0 });
            this.numTemperatureSwitch.KeyPress += new KeyPressEventHandler(this.Control_KeyPress);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ImageList = this.imageListButtons;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.buttonCancel.KeyPress += new KeyPressEventHandler(this.Control_KeyPress);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
            this.imageListButtons.TransparentColor = Color.Transparent;
            this.imageListButtons.Images.SetKeyName(0, "ok");
            this.imageListButtons.Images.SetKeyName(1, "cancel");
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.ImageList = this.imageListButtons;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyPress += new KeyPressEventHandler(this.Control_KeyPress);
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
            this.tableMain.Controls.Add(this.tableHeatCalibration, 0, 1);
            this.tableMain.Controls.Add(this.tableSettingsGeneral, 0, 0);
            this.tableMain.Controls.Add(this.tableButtons, 0, 3);
            this.tableMain.Name = "tableMain";
            // 
            // tableHeatCalibration
            // 
            resources.ApplyResources(this.tableHeatCalibration, "tableHeatCalibration");
            this.tableHeatCalibration.Controls.Add(this.label32, 0, 0);
            this.tableHeatCalibration.Controls.Add(this.tableCalibration, 0, 1);
            this.tableHeatCalibration.Name = "tableHeatCalibration";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.BackColor = SystemColors.ControlLightLight;
            this.label32.BorderStyle = BorderStyle.FixedSingle;
            this.label32.Name = "label32";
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
            this.numSpeedCoeffS3.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numSpeedCoeffS3.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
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
            this.numSpeedCoeffS2.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numSpeedCoeffS2.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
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
            this.numSpeedCoeffS1.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numSpeedCoeffS1.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numSpeedCoeffS1.Name = "numSpeedCoeffS1";
            this.numSpeedCoeffS1.Value = new decimal(new int[] { 1, 0, 0, 0 });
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
            this.numSpeedCoeffS0.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numSpeedCoeffS0.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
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
            this.numMaxIntegral.Maximum = new decimal(new int[] { 6250, 0, 0, 0 });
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
            this.numCoefT3.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numCoefT3.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numCoefT3.Name = "numCoefT3";
            this.numCoefT3.KeyPress += new KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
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
            this.numCoefT2.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numCoefT2.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numCoefT2.Name = "numCoefT2";
            this.numCoefT2.KeyPress += new KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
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
            this.numCoefT1.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numCoefT1.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numCoefT1.Name = "numCoefT1";
            this.numCoefT1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCoefT1.KeyPress += new KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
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
            this.numCoefT0.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numCoefT0.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numCoefT0.Name = "numCoefT0";
            this.numCoefT0.KeyPress += new KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.numTemperatureSwitch, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label6, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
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
            // tableSettingsGeneral
            // 
            resources.ApplyResources(this.tableSettingsGeneral, "tableSettingsGeneral");
            this.tableSettingsGeneral.Controls.Add(this.checkBoxHideColumnFreqDiv, 0, 5);
            this.tableSettingsGeneral.Controls.Add(this.checkBoxAutoOpenOnMeasurementStart, 0, 1);
            this.tableSettingsGeneral.Controls.Add(this.label12, 0, 0);
            this.tableSettingsGeneral.Controls.Add(this.checkBoxSaveRawDataLogs, 0, 2);
            this.tableSettingsGeneral.Controls.Add(this.checkBoxAttachTemperatureToSpectrum, 0, 3);
            this.tableSettingsGeneral.Controls.Add(this.checkBoxHideColumnPWMLimit, 0, 4);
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
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = SystemColors.ControlLightLight;
            this.label12.BorderStyle = BorderStyle.FixedSingle;
            this.label12.Name = "label12";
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
            // Settings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.ShowIcon = false;
            this.Load += new EventHandler(this.Settings_Load);
            ((ISupportInitialize)(this.numTemperatureSwitch)).EndInit();
            this.tableButtons.ResumeLayout(false);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableHeatCalibration.ResumeLayout(false);
            this.tableHeatCalibration.PerformLayout();
            this.tableCalibration.ResumeLayout(false);
            this.tableCalibration.PerformLayout();
            this.tableSpeedCalibration.ResumeLayout(false);
            this.tableSpeedCalibration.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize)(this.numSpeedCoeffS3)).EndInit();
            ((ISupportInitialize)(this.numSpeedCoeffS2)).EndInit();
            ((ISupportInitialize)(this.numSpeedCoeffS1)).EndInit();
            ((ISupportInitialize)(this.numSpeedCoeffS0)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((ISupportInitialize)(this.numMaxIntegral)).EndInit();
            this.tableTemperatureCalibration.ResumeLayout(false);
            this.tableTemperatureCalibration.PerformLayout();
            this.tablePolynom.ResumeLayout(false);
            this.tablePolynom.PerformLayout();
            ((ISupportInitialize)(this.numCoefT3)).EndInit();
            ((ISupportInitialize)(this.numCoefT2)).EndInit();
            ((ISupportInitialize)(this.numCoefT1)).EndInit();
            ((ISupportInitialize)(this.numCoefT0)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableSettingsGeneral.ResumeLayout(false);
            this.tableSettingsGeneral.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
