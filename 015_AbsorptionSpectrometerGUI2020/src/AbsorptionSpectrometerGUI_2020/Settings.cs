using System;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Reflection;

namespace AbsorptionSpectrometerGUI_2020
{
    /// <summary>
    /// Summary description for Settings.
    /// </summary>
    public partial class Settings : Form
    {
        #region Private Members

        private Config _Config;

        private bool _Apply; // The user has accepted the settings

        #endregion

        #region Public Members

        // Possibility to read the configuration settings
        public Config Config
        {
            get { return _Config; }
        }

        // Value has been set only when the user hit the OK settings button
        public bool Apply
        {
            get { return _Apply; }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor. Initializes all child controls
        /// </summary>
        public Settings(Config config)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            FixControlFlickering();

            _Config = config;
        }

        #endregion

        #region Protected Methods

        // Enables composited painting of the form to reduce control flickering.
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        // Helper for fix control flickering
        protected void FixControlFlickering()
        {
            // Don't do this if RDS
            if (SystemInformation.TerminalServerSession) return;

            DoubleBuffered = true;

            foreach (Control c in Controls)
            {
                if (c.GetType() == typeof(TableLayoutPanel) ||
                    c.GetType() == typeof(FlowLayoutPanel) ||
                    c.GetType() == typeof(Panel) ||
                    c.GetType() == typeof(GroupBox) ||
                    c.GetType() == typeof(SplitContainer) ||
                    c.GetType() == typeof(DataGridView) ||
                    c.GetType() == typeof(TabControl))
                {
                    typeof(Control).GetProperty("DoubleBuffered",
                        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(c, true, null);
                }
            }
        }

        #endregion

        #region Private Methods

        // This method is called when the OK button happens to be clicked
        private void buttonOK_Click(object sender, EventArgs e)
        {
            _CopySettings();
            _Apply = true;
            Close();
        }

        // This button turns the modal dialog off for good
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Discard settings
            _Apply = false;
            Close();
        }

        // Helper that copies all GUI values to the internal Settings structure
        private void _CopySettings()
        {
            _Config.AutoOpenOnMeasurementStart = checkBoxAutoOpenOnMeasurementStart.Checked;
            _Config.SaveRawDataLogs = checkBoxSaveRawDataLogs.Checked;
            _Config.AttachTemperatureToSpectrum = checkBoxAttachTemperatureToSpectrum.Checked;
            _Config.HideColumnPWMLimit = checkBoxHideColumnPWMLimit.Checked;
            _Config.HideColumnFreqDiv = checkBoxHideColumnFreqDiv.Checked;

            _Config.PWM_TemperatureSwitch = DecimalToInt(numTemperatureSwitch.Value);

            _Config.PWM_Coeff_T0 = numCoefT0.Value;
            _Config.PWM_Coeff_T1 = numCoefT1.Value;
            _Config.PWM_Coeff_T2 = numCoefT2.Value;
            _Config.PWM_Coeff_T3 = numCoefT3.Value;

            _Config.MaxIntegral = (UInt16)DecimalToInt(numMaxIntegral.Value);

            _Config.SpeedToPWM_Coeff_S0 = numSpeedCoeffS0.Value;
            _Config.SpeedToPWM_Coeff_S1 = numSpeedCoeffS1.Value;
            _Config.SpeedToPWM_Coeff_S2 = numSpeedCoeffS2.Value;
            _Config.SpeedToPWM_Coeff_S3 = numSpeedCoeffS3.Value;

            _Config.CuvetteCyclesUsed     = DecimalToInt(numCuvetteCyclesUsed.Value);
            _Config.CuvetteCyclesLifetime = DecimalToInt(numCuvetteCyclesLifetime.Value);
            _Config.CuvetteCyclesMonitoring = checkBoxCuvetteCyclesMonitoring.Checked;
        }

        // Helper that converts a Decimal to an Integer.
        private int DecimalToInt( decimal val )
        {
            // AwayFromZero -> Rounds off 0,5 to 1, thus 127,5 to 128
            return Convert . ToInt32( Math . Round( val, MidpointRounding . AwayFromZero ) );
        }

        // This helper is called when the Settings Window is opened.
        // Upon start, all controls are updated from the physical present Settings
        private void Settings_Load(object sender, EventArgs e)
        {
            // Only initialize form if NOT in designer view
            if (DesignMode) return;

            // Import data from parent class
            checkBoxAutoOpenOnMeasurementStart.Checked = _Config.AutoOpenOnMeasurementStart;
            checkBoxSaveRawDataLogs.Checked = _Config.SaveRawDataLogs;
            checkBoxAttachTemperatureToSpectrum.Checked = _Config.AttachTemperatureToSpectrum;
            checkBoxHideColumnPWMLimit.Checked = _Config.HideColumnPWMLimit;
            checkBoxHideColumnFreqDiv.Checked = _Config.HideColumnFreqDiv;

            numTemperatureSwitch . Value    = (Decimal)_Config.PWM_TemperatureSwitch;

            numCoefT0.Value                 = (Decimal)_Config.PWM_Coeff_T0;
            numCoefT1.Value                 = (Decimal)_Config.PWM_Coeff_T1;
            numCoefT2.Value                 = (Decimal)_Config.PWM_Coeff_T2;
            numCoefT3.Value                 = (Decimal)_Config.PWM_Coeff_T3;

            numMaxIntegral.Value            = (Decimal)_Config.MaxIntegral;

            numSpeedCoeffS0.Value           = (Decimal)_Config.SpeedToPWM_Coeff_S0;
            numSpeedCoeffS1.Value           = (Decimal)_Config.SpeedToPWM_Coeff_S1;
            numSpeedCoeffS2.Value           = (Decimal)_Config.SpeedToPWM_Coeff_S2;
            numSpeedCoeffS3.Value           = (Decimal)_Config.SpeedToPWM_Coeff_S3;

            numCuvetteCyclesUsed.Value      = (Decimal)_Config.CuvetteCyclesUsed;
            numCuvetteCyclesLifetime.Value  = (Decimal)_Config.CuvetteCyclesLifetime;
            checkBoxCuvetteCyclesMonitoring.Checked = _Config.CuvetteCyclesMonitoring;

	        tabControlMain.TabPages.Remove(tabPageHeatCalibration);
        }

        /// <summary>
        /// Controls keypress.
        /// Called first from event delegate.
        /// </summary>
        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
		    // User entered carriage return -> Evaluate result: OK ?
		    if( e.KeyChar == '\r' )
		    {
			    // Accept settings
			    _CopySettings();
			    _Apply = true;
			    Close();
		    }
		    // User entered escape -> Discard result
		    if( e.KeyChar == (char)Keys.Escape )
		    {
			    // Discard settings
			    _Apply = false;
			    Close();
		    }
        }

        /// <summary>
        /// Turn complete '.' and ',' events (keys) into proper punctuation (according to system's culture)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_CustomMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
            {
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            }
        }
        private void buttonResetCuvetteUsedCycles_Click(object sender, EventArgs e)
        {
            this.numCuvetteCyclesUsed.Value = 0;
        }
        #endregion
    }
}
