using System;
using System.Windows.Forms;
using HardwareDevices;

namespace ArgonRackGUI
{
    // Настройки модуля (Config) и прочитанные из прибора настройки (только просмотр; null - не прочитаны).
    public partial class SettingsForm : Form
    {
        private readonly Config config;
        private bool apply;

        public Config Config
        {
            get { return config; }
        }

        public bool Apply
        {
            get { return apply; }
        }

        public SettingsForm(Config _config, DeviceSettings device_settings)
        {
            config = _config;
            InitializeComponent();

            checkBoxAutoOpen.Checked = config.AutoOpenOnMeasurementStart;
            checkBoxEmulation.Checked = config.EmulationMode;
            textBoxDeviceCaption.Text = config.DeviceCaption;
            checkBoxAutoBlow.Checked = config.AutoBlow_Use;
            numericAutoBlowMaxTime.Value = Math.Max(numericAutoBlowMaxTime.Minimum, Math.Min(numericAutoBlowMaxTime.Maximum, config.AutoBlow_MaxTime / 60));
            numericAutoBlowMaxVolume.Value = Math.Max(numericAutoBlowMaxVolume.Minimum, Math.Min(numericAutoBlowMaxVolume.Maximum, config.AutoBlow_MaxVolume));
            checkBoxMultiBlow.Checked = config.MultiBlow_Use;
            numericMultiBlowTimes.Value = Math.Max(numericMultiBlowTimes.Minimum, Math.Min(numericMultiBlowTimes.Maximum, config.MultiBlow_Times));

            labelDeviceSettings.Text = (null == device_settings)
                ? "Настройки прибора не прочитаны"
                : string.Format("Сильная продувка: {0:0.##} л/мин, {1:0.#} с\nНормальная продувка: {2:0.##} л/мин\nСлабая продувка: {3:0.##} л/мин\nВакуум: {4:0.#} - {5:0.#} Па\nПереход в сон через: {6:0.#} мин",
                    device_settings.StrongBlow, device_settings.StrongBlowTime / 1000m, device_settings.NormalBlow, device_settings.WeakBlow,
                    device_settings.VacuumLow, device_settings.VacuumHigh, device_settings.TimeBeforeSleep / 60000m);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            config.AutoOpenOnMeasurementStart = checkBoxAutoOpen.Checked;
            config.EmulationMode = checkBoxEmulation.Checked;
            config.DeviceCaption = textBoxDeviceCaption.Text.Trim();
            config.AutoBlow_Use = checkBoxAutoBlow.Checked;
            config.AutoBlow_MaxTime = numericAutoBlowMaxTime.Value * 60;
            config.AutoBlow_MaxVolume = numericAutoBlowMaxVolume.Value;
            config.MultiBlow_Use = checkBoxMultiBlow.Checked;
            config.MultiBlow_Times = (int)numericMultiBlowTimes.Value;
            apply = true;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            apply = false;
            Close();
        }
    }
}
