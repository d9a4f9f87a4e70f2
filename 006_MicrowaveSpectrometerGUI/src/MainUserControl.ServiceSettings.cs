/*
 * Edits, stores and applies the protected service settings: ignition flow and valves, magnetron
 * timing and power, flow check limits, mirror calibration ranges and the autosampler switch. At
 * startup ServiceSettings_Initialization loads them from an XML file, falling back to defaults and
 * writing those out when the file is missing or unreadable. Confirming the service page builds a
 * new object from the controls and saves it. It then passes the settings on to the status
 * requester, the plasma window, the autosampler and the current method, and resends the device
 * configuration. OnCurrentMethodChanged is the matching step after a method change and feeds pump
 * speed and washing time to the plasma window.
 */
namespace MicrowaveSpectrometerGUI
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using AuxiliaryStuffNet;

    public partial class MainUserControl
    {
        /// <summary>
        /// Only an explicit Yes applies the changes. No and Cancel leave serviceSettings and the
        /// file untouched and stay on the service page.
        /// </summary>
        private void buttonServiceSettingsOK_Click(object sender, EventArgs e)
        {
            var reply = MyMessageBox.AskWarning(
                MessageBoxButtons.YesNoCancel,
                "Изменение сервисных настроек может привести\n" +
                "к серьёзному повреждению оборудования!\n" +
                "\n" +
                "Вы уверены, что хотите применить изменения?",
                "Изменение сервисных настроек");

            if (DialogResult.Yes != reply)
            {
                return;
            }

            // The new object is stored first, so saving, propagation and the device configuration
            // all use the same settings.
            this.serviceSettings = this.ServiceSettings_FromGUI();

            this.ServiceSettings_Save();
            this.ServiceSettings_OnChanged();
            this.TryToSendConfigurationSilently();

            this.SetModulePage(TModulePage.Analysis);
        }

        private void buttonServiceSettingsCancel_Click(object sender, EventArgs e)
        {
            this.SetModulePage(TModulePage.Analysis);
        }

        /// <summary>
        /// Builds a fresh ServiceSettings from the controls. Any field not set here keeps the value
        /// a newly constructed ServiceSettings has.
        /// </summary>
        private ServiceSettings ServiceSettings_FromGUI()
        {
            // Burning_Valves is a clone of DefaultGasFlows_Start, so overwriting entries 0 to 6
            // below leaves the shared default array unchanged. Any entries past index 6 keep their
            // default values.
            var settings = new ServiceSettings
            {
                Burning_FlowPlasma = this.numServiceBurningFlowPlasma.Value,
                Burning_Valves = (bool[])ServiceSettings.DefaultGasFlows_Start.Clone(),
            };

            settings.Burning_Valves[0] = this.checkBoxServiceValve0.Checked;
            settings.Burning_Valves[1] = this.checkBoxServiceValve1.Checked;
            settings.Burning_Valves[2] = this.checkBoxServiceValve2.Checked;
            settings.Burning_Valves[3] = this.checkBoxServiceValve3.Checked;
            settings.Burning_Valves[4] = this.checkBoxServiceValve4.Checked;
            settings.Burning_Valves[5] = this.checkBoxServiceValve5.Checked;
            settings.Burning_Valves[6] = this.checkBoxServiceValve6.Checked;

            settings.MagnetronBurningTime = this.numServiceMagnetronBurningTime.Value;
            settings.MagnetronBurningPower = this.numServiceMagnetronBurningPower.Value;
            settings.MagnetronWorkingPower = this.numServiceMagnetronWorkingPower.Value;

            settings.UseVezuvii = this.checkBoxServiceUseVezuvii.Checked;

            settings.CheckLimits.Burning_Check_FlowPlasma = this.checkBox_Burning_Check_FlowPlasma.Checked;
            settings.CheckLimits.Burning_Check_FlowNebulizer = this.checkBox_Burning_Check_FlowNebulizer.Checked;
            settings.CheckLimits.Burning_Check_FlowAuxiliary = this.checkBox_Burning_Check_FlowAuxiliary.Checked;

            settings.CheckLimits.Burning_Limit_FlowPlasma = this.numBurning_Limit_FlowPlasma.Value;
            settings.CheckLimits.Burning_Limit_FlowNebulizer = this.numBurning_Limit_FlowNebulizer.Value;
            settings.CheckLimits.Burning_Limit_FlowAuxiliary = this.numBurning_Limit_FlowAuxiliary.Value;

            settings.CheckLimits.Working_Check_FlowPlasma = this.checkBox_Working_Check_FlowPlasma.Checked;
            settings.CheckLimits.Working_Check_FlowNebulizer = this.checkBox_Working_Check_FlowNebulizer.Checked;
            settings.CheckLimits.Working_Check_FlowAuxiliary = this.checkBox_Working_Check_FlowAuxiliary.Checked;

            settings.CheckLimits.Working_Limit_FlowPlasma = this.numWorking_Limit_FlowPlasma.Value;
            settings.CheckLimits.Working_Limit_FlowNebulizer = this.numWorking_Limit_FlowNebulizer.Value;
            settings.CheckLimits.Working_Limit_FlowAuxiliary = this.numWorking_Limit_FlowAuxiliary.Value;

            // Decimal control values are cast to int, which truncates toward zero (12.9 becomes
            // 12). Only StepSize stays decimal.
            settings.MirrorCalibrationAxial.From = (int)this.numServiceMirrorCalibrationAxial_From.Value;
            settings.MirrorCalibrationAxial.To = (int)this.numServiceMirrorCalibrationAxial_To.Value;
            settings.MirrorCalibrationAxial.StepSize = this.numServiceMirrorCalibrationAxial_StepSize.Value;
            settings.MirrorCalibrationAxial.ZeroValue = (int)this.numServiceMirrorCalibrationAxial_ZeroValue.Value;
            settings.MirrorCalibrationAxial.DefaultValue = (int)this.numServiceMirrorCalibrationAxial_DefaultValue.Value;

            settings.MirrorCalibration_AllowRadial = this.checkBoxServiceMirrorCalibration_AllowRadial.Checked;

            settings.MirrorCalibrationRadial.From = (int)this.numServiceMirrorCalibrationRadial_From.Value;
            settings.MirrorCalibrationRadial.To = (int)this.numServiceMirrorCalibrationRadial_To.Value;
            settings.MirrorCalibrationRadial.StepSize = this.numServiceMirrorCalibrationRadial_StepSize.Value;
            settings.MirrorCalibrationRadial.ZeroValue = (int)this.numServiceMirrorCalibrationRadial_ZeroValue.Value;
            settings.MirrorCalibrationRadial.DefaultValue = (int)this.numServiceMirrorCalibrationRadial_DefaultValue.Value;

            settings.Autosampler_Use = checkBoxServiceAutosamplerUse.Checked;
            settings.Autosampler_IPAddress = this.comboBoxAddressIP.Text;
            settings.Autosampler_IPPort = (int)this.numAddressPort.Value;

            return settings;
        }

        /// <summary>
        /// A null argument leaves the controls unchanged. Each numeric value must lie within its
        /// control's Minimum and Maximum. Otherwise NumericUpDown throws
        /// ArgumentOutOfRangeException, and the controls after it are not filled.
        /// </summary>
        private void ServiceSettings_ToGUI(ServiceSettings settings)
        {
            if (settings is null)
            {
                return;
            }

            this.numServiceBurningFlowPlasma.Value = settings.Burning_FlowPlasma;
            this.checkBoxServiceValve0.Checked = settings.Burning_Valves[0];
            this.checkBoxServiceValve1.Checked = settings.Burning_Valves[1];
            this.checkBoxServiceValve2.Checked = settings.Burning_Valves[2];
            this.checkBoxServiceValve3.Checked = settings.Burning_Valves[3];
            this.checkBoxServiceValve4.Checked = settings.Burning_Valves[4];
            this.checkBoxServiceValve5.Checked = settings.Burning_Valves[5];
            this.checkBoxServiceValve6.Checked = settings.Burning_Valves[6];

            this.numServiceMagnetronBurningTime.Value = settings.MagnetronBurningTime;
            this.numServiceMagnetronBurningPower.Value = settings.MagnetronBurningPower;
            this.numServiceMagnetronWorkingPower.Value = settings.MagnetronWorkingPower;

            this.checkBoxServiceUseVezuvii.Checked = settings.UseVezuvii;

            this.checkBox_Burning_Check_FlowPlasma.Checked = settings.CheckLimits.Burning_Check_FlowPlasma;
            this.checkBox_Burning_Check_FlowNebulizer.Checked = settings.CheckLimits.Burning_Check_FlowNebulizer;
            this.checkBox_Burning_Check_FlowAuxiliary.Checked = settings.CheckLimits.Burning_Check_FlowAuxiliary;

            this.numBurning_Limit_FlowPlasma.Value = settings.CheckLimits.Burning_Limit_FlowPlasma;
            this.numBurning_Limit_FlowNebulizer.Value = settings.CheckLimits.Burning_Limit_FlowNebulizer;
            this.numBurning_Limit_FlowAuxiliary.Value = settings.CheckLimits.Burning_Limit_FlowAuxiliary;

            this.checkBox_Working_Check_FlowPlasma.Checked = settings.CheckLimits.Working_Check_FlowPlasma;
            this.checkBox_Working_Check_FlowNebulizer.Checked = settings.CheckLimits.Working_Check_FlowNebulizer;
            this.checkBox_Working_Check_FlowAuxiliary.Checked = settings.CheckLimits.Working_Check_FlowAuxiliary;

            this.numWorking_Limit_FlowPlasma.Value = settings.CheckLimits.Working_Limit_FlowPlasma;
            this.numWorking_Limit_FlowNebulizer.Value = settings.CheckLimits.Working_Limit_FlowNebulizer;
            this.numWorking_Limit_FlowAuxiliary.Value = settings.CheckLimits.Working_Limit_FlowAuxiliary;

            this.numServiceMirrorCalibrationAxial_From.Value = settings.MirrorCalibrationAxial.From;
            this.numServiceMirrorCalibrationAxial_To.Value = settings.MirrorCalibrationAxial.To;
            this.numServiceMirrorCalibrationAxial_StepSize.Value = settings.MirrorCalibrationAxial.StepSize;
            this.numServiceMirrorCalibrationAxial_ZeroValue.Value = settings.MirrorCalibrationAxial.ZeroValue;
            this.numServiceMirrorCalibrationAxial_DefaultValue.Value = settings.MirrorCalibrationAxial.DefaultValue;

            this.checkBoxServiceMirrorCalibration_AllowRadial.Checked = settings.MirrorCalibration_AllowRadial;

            this.numServiceMirrorCalibrationRadial_From.Value = settings.MirrorCalibrationRadial.From;
            this.numServiceMirrorCalibrationRadial_To.Value = settings.MirrorCalibrationRadial.To;
            this.numServiceMirrorCalibrationRadial_StepSize.Value = settings.MirrorCalibrationRadial.StepSize;
            this.numServiceMirrorCalibrationRadial_ZeroValue.Value = settings.MirrorCalibrationRadial.ZeroValue;
            this.numServiceMirrorCalibrationRadial_DefaultValue.Value = settings.MirrorCalibrationRadial.DefaultValue;

            this.checkBoxServiceAutosamplerUse.Checked = settings.Autosampler_Use;
            this.comboBoxAddressIP.Text = settings.Autosampler_IPAddress;
            this.numAddressPort.Value = settings.Autosampler_IPPort;
            this.GUI_UpdateAutosamplerConnection();
        }

        /// <summary>
        /// Passes the applied service settings on to the rest of the control. It reads
        /// currentMethod.PumpSpeed and WashingTime whenever the plasma window exists, and reads
        /// serviceSettings.Autosampler_Use in every case. Both objects must therefore be set before
        /// this is called.
        /// </summary>
        private void ServiceSettings_OnChanged()
        {
            if (this.serviceSettings != null && this.statusRequester != null)
            {
                // The status requester also polls the Vezuvii unit, but only while the settings
                // enable it.
                this.statusRequester.requestVezuvii = this.serviceSettings.UseVezuvii;
            }

            if (this.formPlasmaControl != null)
            {
                var useVezuvii = this.serviceSettings?.UseVezuvii ?? false;
                this.formPlasmaControl.OnSettingsChanged(
                    useVezuvii,
                    this.currentMethod.PumpSpeed,
                    this.currentMethod.WashingTime);
            }

            if (this.serviceSettings.Autosampler_Use)
            {
                this.Autosampler_Enable();
            }
            else
            {
                this.Autosampler_Disable();
            }

            // Runs last, after the autosampler has been switched on or off.
            this.CorrectCurrentMethod();
        }

        private void GUI_UpdateAutosamplerButton()
        {
            this.buttonAutosampler.Visible = this.Autosampler_IsEnabled;
        }

        private void GUI_UpdateAutosamplerConnection()
        {
            var connected = this.autosamplerBackend?.IsConnected ?? false;
            this.tableConnectionStatusOn.Visible = connected;
            this.tableConnectionStatusOff.Visible = !connected;
        }

        /// <summary>
        /// The backend takes its address from serviceSettings when it is built, so the address on
        /// the page goes there and the backend is built again. Only "Применить" writes the file. An
        /// autosampler not in use (the applied settings) is not switched on.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (!this.Autosampler_IsEnabled)
            {
                return;
            }

            this.serviceSettings.Autosampler_IPAddress = this.comboBoxAddressIP.Text;
            this.serviceSettings.Autosampler_IPPort = (int)this.numAddressPort.Value;
            this.Autosampler_Disable();
            this.Autosampler_Enable();
            this.GUI_UpdateAutosamplerConnection();
        }

        /// <summary>
        /// Keeps the plasma window in step with the current method's pump speed and washing time,
        /// then refreshes the method display.
        /// </summary>
        private void OnCurrentMethodChanged()
        {
            if (this.formPlasmaControl != null)
            {
                var useVezuvii = this.serviceSettings?.UseVezuvii ?? false;
                this.formPlasmaControl.OnSettingsChanged(
                    useVezuvii,
                    this.currentMethod.PumpSpeed,
                    this.currentMethod.WashingTime);
            }

            this.GUI_UpdateMethod();
        }

        /// <summary>
        /// Does nothing when there are no settings. Serialization and the write share one try
        /// block, so any failure is shown with the file path instead of being thrown.
        /// </summary>
        private void ServiceSettings_Save()
        {
            if (this.serviceSettings is null)
            {
                return;
            }

            var filepath = ServiceSettingsFile_FindFullPath();
            try
            {
                var xml = ServiceSettingsXMLConverter.SaveToXML(this.serviceSettings);
                File.WriteAllText(filepath, xml);
            }
            catch (Exception ex)
            {
                MyMessageBox.ShowException(
                    ex,
                    "Не удалось сохранить файл сервисных настроек:\n" + filepath,
                    "Сохранение файла сервисных настроек");
            }
        }

        /// <summary>
        /// Creates the methods folder when it is missing and points both file dialogs at it, so the
        /// first Save As or Open starts there.
        /// </summary>
        private void PrepareMethodsDirectory()
        {
            var methodsdir = FindMethodsFolder();

            if (!Directory.Exists(methodsdir))
            {
                Directory.CreateDirectory(methodsdir);
            }

            this.saveFileDialogMethod.InitialDirectory = methodsdir;
            this.openFileDialogMethod.InitialDirectory = methodsdir;
        }

        private void ServiceSettings_Initialization()
        {
            // Defaults are assigned first, so a missing or unreadable file still leaves usable
            // settings.
            this.serviceSettings = new ServiceSettings();

            var filepath = ServiceSettingsFile_FindFullPath();
            if (File.Exists(filepath))
            {
                try
                {
                    var xml = File.ReadAllText(filepath);
                    this.serviceSettings = ServiceSettingsXMLConverter.LoadFromXML(xml);
                }
                catch (Exception ex)
                {
                    MyMessageBox.ShowException(
                        ex,
                        "Не удалось загрузить файл сервисных настроек:\n" + filepath,
                        "Инициализация файла сервисных настроек");

                    // After a load failure the defaults are written to the same path, replacing
                    // the unreadable file.
                    this.ServiceSettings_Save();
                }
            }
            else
            {
                MyMessageBox.ShowWarning(
                    "Отсутствует файл сервисных настроек:\n" + filepath + "\n" +
                    "\n" +
                    "Будут использованы сервисные настройки по-умолчанию.",
                    "Инициализация файла сервисных настроек");

                // A missing file is created from the defaults, so the next start finds it.
                this.ServiceSettings_Save();
            }
        }
    }
}
