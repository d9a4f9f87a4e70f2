using System;
using System.Windows.Forms;
using HardwareDevices;

namespace SparkSamplingGUI
{
    // Настройки модуля: правится копия конфигурации; Apply - нажали «OK», Config - исправленная копия.
    public partial class Settings : Form
    {
        public Config Config;
        public bool Apply = false;

        public Settings(Config config, DeviceSettings device_settings)
        {
            InitializeComponent();
            Config = config;
            checkBoxAutoOpen.Checked = Config.AutoOpenOnMeasurementStart;
            checkBoxPeriodicAutoBlow.Checked = Config.PeriodicAutoBlow;
            if (device_settings != null)
            {
                checkBoxPeriodicAutoBlow.Text += " (время до сна прибора: " + device_settings.TimeBeforeSleep / 1000 + " с)";
            }
            radioButtonMode1.Checked = Config.GeneratorSettingsMode == 1;
            radioButtonMode2.Checked = Config.GeneratorSettingsMode == 2;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Config.AutoOpenOnMeasurementStart = checkBoxAutoOpen.Checked;
            Config.PeriodicAutoBlow = checkBoxPeriodicAutoBlow.Checked;
            Config.GeneratorSettingsMode = radioButtonMode2.Checked ? 2 : 1;
            Apply = true;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
