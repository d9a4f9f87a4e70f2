/*
 * Dialog that edits a Config object in place. Each control handler writes its value straight into
 * the shared config and then repaints every control from it through ConfigToGUI, which also sets
 * which controls are enabled. Apply is true only after OK or Enter. Because edits land in the
 * object as they are made, a caller that wants to discard them on cancel has to pass a copy.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace OptoSwitchGUI
{
	public partial class SettingsForm : Form
	{
		private Config config;
        private bool apply;
		protected string exportSettingsID;

		/// <summary>
		/// Set while ConfigToGUI assigns control values. The Checked and Value changes fire the
		/// handlers below, which then return early instead of writing back into config and
		/// re-entering ConfigToGUI.
		/// </summary>
		private bool suppressGUIChanges = false;

		public Config Config
		{
			get { return config; }
		}

		public bool Apply
		{
			get { return apply; }
		}

		public SettingsForm(Config _config, string _export_settings_id)
		{
			this.config = _config;
			this.exportSettingsID = _export_settings_id;

			InitializeComponent();
			AtomPluginNet.Helper.FixControlFlickeringRecursively(this);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x02000000;     // Turn on WS_EX_COMPOSITED
				return cp;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.apply = true;
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.apply = false;
			this.Close();
		}

		private void Settings_Load(object sender, EventArgs e)
		{
			// In the designer there is no configuration to show, so filling the controls is
			// skipped.
			if (this.DesignMode == true)
				return;

			Config_OnChanged();
		}

		private void Control_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter on either button accepts the dialog and Escape (character 27) closes it
			// without applying, whichever button has focus.
			if (e.KeyChar == '\r')
			{
				this.apply = true;
				this.Close();
			}
			else if (e.KeyChar == 27)
			{
				this.apply = false;
				this.Close();
			}
		}

		private void numericUpDown_CustomMode_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Both '.' and ',' are turned into the current culture's decimal separator, so either
			// key types the separator the box expects; in a comma culture, '.' becomes ','.
			if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
				e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
		}

		private void ConfigToGUI()
		{
			if (config == null)
				return;

			this.suppressGUIChanges = true;
			this.SuspendLayout();
			try
			{
				checkBoxStartModuleOnAtomStart.Checked = config.StartModuleOnAtomStart;
				checkBoxEmulationMode.Checked = config.EmulationMode;

				// The automation sub-options are editable only while automation is on. The count
				// box also needs counting by measurements, so automation on with by-count off
				// leaves it greyed.
				tableChannelManagementSettings.Enabled = config.EnableChannelAutomation;

				checkBoxEnableChannelAutomation.Checked = config.EnableChannelAutomation;

				checkBoxAutomationFromDocument_Use.Checked = config.AutomationFromDocument_Use;
				checkBoxAutomationByMeasurementsCount_Use.Checked = config.AutomationByMeasurementsCount_Use;

				// The designer limits this box to 1 through 1000000, so a config value outside
				// that range makes this assignment throw; the finally block still clears
				// suppressGUIChanges.
				numAutomationByMeasurementsCount_MeasurementsPerChannel.Value = (decimal)config.AutomationByMeasurementsCount_MeasurementsPerChannel;
				numAutomationByMeasurementsCount_MeasurementsPerChannel.Enabled = (config.EnableChannelAutomation && config.AutomationByMeasurementsCount_Use);
			}
			finally
			{
                this.suppressGUIChanges = false;
                this.ResumeLayout();
                tableSettings.Refresh();
            }
		}

		private void Config_OnChanged()
		{
			ConfigToGUI();
		}

		private void checkBoxStartModuleOnAtomStart_CheckedChanged(object sender, EventArgs e)
		{
			if (this.suppressGUIChanges)
				return;

			config.StartModuleOnAtomStart = checkBoxStartModuleOnAtomStart.Checked;
			Config_OnChanged();
		}

		private void checkBoxEmulationMode_CheckedChanged(object sender, EventArgs e)
		{
			if (this.suppressGUIChanges)
				return;

			config.EmulationMode = checkBoxEmulationMode.Checked;
			Config_OnChanged();
		}

		private void numAutomationByMeasurementsCount_MeasurementsPerChannel_ValueChanged(object sender, EventArgs e)
		{
			if (this.suppressGUIChanges)
				return;

			config.AutomationByMeasurementsCount_MeasurementsPerChannel = (int)numAutomationByMeasurementsCount_MeasurementsPerChannel.Value;
			Config_OnChanged();
		}

		private void checkBoxEnableChannelAutomation_CheckedChanged(object sender, EventArgs e)
		{
            if (this.suppressGUIChanges)
                return;

			config.EnableChannelAutomation = checkBoxEnableChannelAutomation.Checked;
			Config_OnChanged();
		}

		private void checkBoxAutomationFromDocument_Use_CheckedChanged(object sender, EventArgs e)
		{
			if (this.suppressGUIChanges)
				return;

			config.AutomationFromDocument_Use = checkBoxAutomationFromDocument_Use.Checked;
			Config_OnChanged();
		}

		private void checkBoxAutomationByMeasurementsCount_Use_CheckedChanged(object sender, EventArgs e)
		{
            if (this.suppressGUIChanges)
                return;

			config.AutomationByMeasurementsCount_Use = checkBoxAutomationByMeasurementsCount_Use.Checked;
			Config_OnChanged();
		}
	}
}
