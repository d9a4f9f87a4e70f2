/*
 * Shows a dialog that edits the Config passed in. Settings_Load copies its values into the
 * controls, and CopySettings writes them back into that same object on OK or Return. Apply tells
 * the caller whether the edits were accepted. The camera-image controls are enabled or disabled by
 * GUI_UpdateCameraImageStuff as the check boxes change.
 */
using System;
using System.Windows.Forms;

namespace ProbeChangerGUI {
	public partial class Settings : Form {

		/// <summary>
		/// The caller's object, changed in place rather than copied, so the caller sees any
		/// accepted edits.
		/// </summary>
		private Config	config;
		public Config Config { get { return config; } }

		/// <summary>
		/// Becomes true only through OK or Return; Cancel, Esc and closing the window leave it
		/// false.
		/// </summary>
		private bool	apply = false;
		public bool Apply { get { return apply; } }

		private AtomNET.MiddleMan middleMan;


		public Settings(Config config, AtomNET.MiddleMan middleman) {
			InitializeComponent();
			this.config = config;
			this.middleMan = middleman;
		}


		private void buttonOK_Click(object sender, EventArgs e) {
			CopySettings();
			this.apply = true;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e) {
			this.apply = false;
			Close();
		}

		private void CopySettings() {
			config.BottomTopElectrodeRatio = (int)numBottomElectrodeRatio.Value;
			config.ProbeBottomElectrodeCount = (int)numProbeBottomElectrodeCount.Value;
			config.CameraImage_Request = checkBoxRequestCameraImage.Checked;
			config.CameraImage_Analyze = checkBoxAnalyzeCameraImage.Checked;
			// The control shows seconds with one decimal, while the config holds milliseconds: 2.5
			// becomes 2500.
			config.ElectrodeCoolingTime = (int)Math.Round(numElectrodeCoolingTime.Value * 1000);
		}

		private void Settings_Load(object sender, EventArgs e) {
			// Skipped in the designer, where no config is supplied.
			if (this.DesignMode) { return; }

			// NumericUpDown throws if a config value falls outside the ranges set in
			// InitializeComponent: ratio 1–6, count 1–36, cooling 0–1000.
			numBottomElectrodeRatio.Value = (decimal) config.BottomTopElectrodeRatio;
			numProbeBottomElectrodeCount.Value = (decimal)config.ProbeBottomElectrodeCount;
			checkBoxRequestCameraImage.Checked = config.CameraImage_Request;
			checkBoxAnalyzeCameraImage.Checked = config.CameraImage_Analyze;

			// Milliseconds back to seconds: 2500 shows as 2.5.
			numElectrodeCoolingTime.Value = (decimal)config.ElectrodeCoolingTime / 1000;

            // CheckedChanged fires only on a real change, so this call sets the enabled states
            // when the loaded values match the defaults.
            GUI_UpdateCameraImageStuff();
		}

		private void Control_KeyPress(object sender, KeyPressEventArgs e) {
			// Wired to the numeric fields and both buttons, so Return accepts and Esc cancels from
			// those controls.
			if( e.KeyChar == '\r' ) // Return
            {
                CopySettings();
				apply = true;
				Close();
            }
            else if( e.KeyChar == (char)27) // Esc
            {
                apply = false;
                Close();
            }

        }

        private void checkBoxRequestCameraImage_CheckedChanged(object sender, EventArgs e)
        {
            GUI_UpdateCameraImageStuff();
        }

        private void checkBoxAnalyzeCameraImage_CheckedChanged(object sender, EventArgs e)
        {
            GUI_UpdateCameraImageStuff();
        }

        private void GUI_UpdateCameraImageStuff()
        {
			// Analyze needs Request; the settings button needs both. A disabled check box keeps
			// its Checked value, which CopySettings still saves.
			if( checkBoxRequestCameraImage.Checked == true)
            {
                checkBoxAnalyzeCameraImage.Enabled = true;
				if( checkBoxAnalyzeCameraImage.Checked == true)
                {
                    buttonAnalyzeCameraImageSettings.Enabled = true;
                }
                else
                {
                    buttonAnalyzeCameraImageSettings.Enabled = false;
                }
			}
            else
            {
                checkBoxAnalyzeCameraImage.Enabled = false;
                buttonAnalyzeCameraImageSettings.Enabled = false;
            }
        }

        private void buttonAnalyzeCameraImageSettings_Click(object sender, EventArgs e)
        {
			ImageAnalysisSettings cfrm = new ImageAnalysisSettings(middleMan);
			cfrm.CameraImage_Analyze_MaxGreySignal = config.CameraImage_Analyze_MaxGreySignal;
            cfrm.ShowDialog();
            if( cfrm.Apply == true)
            {
                // Written straight into config, so it stays even if this dialog is then cancelled.
                config.CameraImage_Analyze_MaxGreySignal = cfrm.CameraImage_Analyze_MaxGreySignal;
            }
            cfrm.Dispose();
            cfrm = null;
        }


		private void numProbeBottomElectrodeCount_ValueChanged(object sender, EventArgs e) {
		}

		private void numElectrodeCoolingTime_ValueChanged(object sender, EventArgs e) {

		}

	}

}
