/*
 * Moves analysis method settings between the method editor controls and MicrowaveMethod objects,
 * saves them as XML files, and sends the resulting gas, valve and power setup to the device.
 * Editing a control runs MethodValueChanged, which compares a snapshot of the editor with
 * currentMethod to decide whether Save is enabled. Method_ToGUI sets suppressMethodValueChanged
 * while it fills the controls, so those change events are ignored. Saving replaces currentMethod
 * with the editor snapshot. TryToSendConfigurationSilently then merges that method with the
 * service settings through FillPlasmaSettings and sends the result. Save and Save As differ only
 * in whether the file dialog is forced.
 */
namespace MicrowaveSpectrometerGUI
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using AuxiliaryStuffNet;
    using HardwareDevice_Microwave;

    public partial class MainUserControl
    {
        /// <summary>
        /// Fills the editor from a method; a null method leaves every control unchanged.
        /// </summary>
        private void Method_ToGUI(MicrowaveMethod method)
        {
            if (method == null)
            {
                return;
            }

            try
            {
                // Set before any control changes, so the change handlers skip button updates for
                // each field. The finally block clears it even if a NumericUpDown throws on a
                // value outside its Minimum and Maximum.
                suppressMethodValueChanged = true;

                numMethodProbe_PumpSpeed.Value = method.PumpSpeed;
                numMethodProbe_TakeTime.Value = method.TakeTime;
                checkBoxMethodProbe_TakeTurbo.Checked = method.TakeTurbo;
                numMethodProbe_WashingTime.Value = method.WashingTime;

                method.WashingTurbo = checkBoxMethodProbe_WashingTurbo.Checked = method.WashingTurbo;

                method.StabilizingTime = numMethodProbe_StabilizingTime.Value = method.StabilizingTime;
                numMethodPlasma_Power.Value = method.Power;

                // Called directly because NumericUpDown raises ValueChanged only when the value
                // actually changes. Loading a method whose power equals the displayed one would
                // otherwise skip this handler.
                numMethodPlasma_Power_ValueChanged(this, new EventArgs());

                numMethodPlasma_FlowSpeed_Plasma.Value = method.FlowSpeed_Plasma;
                numMethodPlasma_FlowSpeed_Auxiliary.Value = method.FlowSpeed_Auxiliary;
                numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed.Value = method.FlowSpeed_NebulizerGeneralSpeed;
                checkBoxMethodPlasma_NebulizerAr.Checked = method.UseNebulizerAr;
                checkBoxMethodPlasma_AuxiliaryAir.Checked = method.UseAuxiliaryAir;
                checkBoxMethodProbe_PumpAutoStop.Checked = method.PumpAutoStop;

                this.radioButtonMirrorAxialView.Checked = method.MirrorUseAxial;
                this.mirrorViewStepsInGUIAxial = method.MirrorPositionStepsAxial;
                this.mirrorViewStepsInGUIRadial = method.MirrorPositionStepsRadial;
                this.MirrorView_ApplyCalibrationToGUI();
            }
            finally
            {
                suppressMethodValueChanged = false;
            }
        }

        /// <summary>
        /// Saves to the current file, or asks for a path if the method has none. The device is
        /// reconfigured and the Method page shown only after a successful save.
        /// </summary>
        private void buttonEditMethodSave_Click(object sender, EventArgs e)
        {
            if (MethodSaveIfNeeded(force_save_as: false))
            {
                TryToSendConfigurationSilently();
                SetModulePage(TModulePage.Method);
            }
        }

        private void buttonEditMethodSaveAs_Click(object sender, EventArgs e)
        {
            if (MethodSaveIfNeeded(force_save_as: true))
            {
                TryToSendConfigurationSilently();
                SetModulePage(TModulePage.Method);
            }
        }

        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is cancelled;
        /// MethodSaveIfNeeded treats the empty string as not saved.
        /// </summary>
        private string MethodSaveAs(string xml)
        {
            if (this.saveFileDialogMethod.ShowDialog() != DialogResult.OK)
            {
                return string.Empty;
            }

            var filepath = this.saveFileDialogMethod.FileName;

            MethodSaveToFile(filepath, xml);

            return filepath;
        }

        private void MethodSaveToFile(string filepath, string xml)
        {
            File.WriteAllText(filepath, xml);
        }

        /// <summary>
        /// Returns true only when the XML was written to a file.
        /// </summary>
        private bool MethodSaveIfNeeded(bool force_save_as)
        {
            try
            {
                var m = Method_FromGUI();
                // Serialization happens before any dialog or write, so a conversion error goes
                // straight to the catch without touching the file or currentMethod.
                var xml = MicrowaveMethodXMLConverter.SaveToXML(m);
                var save_as = force_save_as;

                var filepath = this.currentMethod.FilePath;
                // Example: a method that has never been saved has an empty FilePath, so even plain
                // Save goes through the file dialog.
                if (save_as || string.IsNullOrEmpty(filepath))
                {
                    filepath = MethodSaveAs(xml);
                }
                else
                {
                    MethodSaveToFile(filepath, xml);
                }

                var saved = !string.IsNullOrEmpty(filepath);
                if (saved)
                {
                    // currentMethod becomes the saved editor snapshot, so the editor compares
                    // equal again and the next button update disables Save.
                    this.currentMethod = m;
                    this.currentMethod.FilePath = filepath;
                    this.OnCurrentMethodChanged();
                }

                return saved;
            }
            catch (Exception ex)
            {
                // Dialog and write failures are reported and return false, so the callers do not
                // resend the configuration or change the page.
                MyMessageBox.ShowException(ex, "Не удалось сохранить файл метода.", "Не удалось сохранить файл метода");
                return false;
            }
        }

        /// <summary>
        /// Save is enabled only when the editor differs from currentMethod and that method already
        /// has a file path. A method that was never saved can be stored only through Save As.
        /// </summary>
        private void GUI_UpdateMethodButtons()
        {
            var editedMethod = Method_FromGUI();
            var edited_method_changed = isEditedMethodChanged();

            if (edited_method_changed)
            {
                if (!string.IsNullOrEmpty(currentMethod?.FilePath))
                {
                    buttonEditMethodSave.Enabled = true;
                }
                else
                {
                    buttonEditMethodSave.Enabled = false;
                }
            }
            else
            {
                buttonEditMethodSave.Enabled = false;
            }
        }

        private bool isEditedMethodChanged()
        {
            var methodGUI = Method_FromGUI();
            var edited_method_changed = !methodGUI.AreSettingsEqual(this.currentMethod);
            return edited_method_changed;
        }

        private void buttonEditMethodCancel_Click(object sender, EventArgs e)
        {
            // With unchanged settings the editor closes at once. Otherwise only a Yes answer
            // discards the edits; No and Cancel both stay in the editor.
            if (!isEditedMethodChanged())
            {
                SetModulePage(TModulePage.Method);
                return;
            }

            if (DialogResult.Yes == MyMessageBox.AskQuestion(
                MessageBoxButtons.YesNoCancel,
                "Изменения настроек будет утеряны в случае отмены редактирования.\r\n" +
                "\r\n" +
                "Вы действительно хотите отметить редактирование?",
                "Отмена внесённые изменений"))
            {
                SetModulePage(TModulePage.Method);
            }
        }

        private void numMethodProbe_Some_ValueChanged(object sender, EventArgs e)
        {
            MethodValueChanged();
        }

        private void radioMethodProbe_Some_CheckedChanged(object sender, EventArgs e)
        {
            MethodValueChanged();
        }

        private void checkBoxMethodProbe_Some_CheckedChanged(object sender, EventArgs e)
        {
            MethodValueChanged();
        }

        /// <summary>
        /// Common target of the editor's change handlers; it does nothing while Method_ToGUI is
        /// filling the controls.
        /// </summary>
        private void MethodValueChanged()
        {
            if (this.suppressMethodValueChanged)
            {
                return;
            }

            this.GUI_UpdateMethodButtons();
        }

        private void numericUpDown_CustomMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Both '.' and ',' become the current culture's decimal separator. For example, on a
            // culture that uses ',' a typed '.' becomes ',', so either key enters a decimal point.
            if (e.KeyChar.Equals('.') || (e.KeyChar.Equals(',')))
            {
                e.KeyChar = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            }
        }

        private void MessageBox_CommandToDeviceFailed(Exception ex)
        {
            MyMessageBox.ShowException(
                ex,
                "Не удалось выполнить команду обращения к устройству.",
                "Команда для устройства не выполнена");
        }

        /// <summary>
        /// Combines ignition (Burning) flow, valves and check limits from the service settings with
        /// working flows, pump speed and valve states from the method into one device settings
        /// object.
        /// </summary>
        private static PlasmaSettings FillPlasmaSettings(ServiceSettings service_settings, MicrowaveMethod method)
        {
            var ps = new PlasmaSettings();

            ps.Burning_FlowPlasma = (float)service_settings.Burning_FlowPlasma;
            ps.Burning_FlowPlasma = (float)service_settings.Burning_FlowPlasma;
            // The first seven burning valve states come from the service settings, and the eighth
            // is always off. service_settings.Burning_Valves must hold at least seven entries.
            ps.Burning_Valves = new[]{
                        service_settings.Burning_Valves[0],
                        service_settings.Burning_Valves[1],
                        service_settings.Burning_Valves[2],
                        service_settings.Burning_Valves[3],
                        service_settings.Burning_Valves[4],
                        service_settings.Burning_Valves[5],
                        service_settings.Burning_Valves[6],
                        false
                        };

            ps.Burning_Limit_FlowPlasma = (float)service_settings.CheckLimits.Burning_Limit_FlowPlasma;
            ps.Burning_Limit_FlowNEB = (float)service_settings.CheckLimits.Burning_Limit_FlowNebulizer;
            ps.Burning_Limit_FlowAUX = (float)service_settings.CheckLimits.Burning_Limit_FlowAuxiliary;
            ps.Burning_CheckFlowPlasma = service_settings.CheckLimits.Burning_Check_FlowPlasma;
            ps.Burning_CheckFlowNEB = service_settings.CheckLimits.Burning_Check_FlowNebulizer;
            ps.Burning_CheckFlowUAX = service_settings.CheckLimits.Burning_Check_FlowAuxiliary;

            ps.Working_FlowPlasma = (float)method.FlowSpeed_Plasma;
            ps.Working_FlowNEB = (float)method.FlowSpeed_NebulizerGeneralSpeed;
            ps.Working_FlowAUX = (float)method.FlowSpeed_Auxiliary;
            // Working valves 0 and 6 are always open and 4 and 7 always closed. Valves 3 and 5
            // follow the nebulizer and auxiliary flags, and 1 and 2 are their opposites. Example:
            // UseNebulizerAr true and UseAuxiliaryAir false give open, closed, open, open, closed,
            // closed, open, closed.
            ps.Working_Valves = new[]{
                        true,
                        !method.UseNebulizerAr,
                        !method.UseAuxiliaryAir,
                        method.UseNebulizerAr,
                        false,
                        method.UseAuxiliaryAir,
                        true,
                        false
            };
            ps.Working_PumpSpeed = (float)method.PumpSpeed;
            ps.Working_Limit_FlowPlasma = (float)service_settings.CheckLimits.Working_Limit_FlowPlasma;
            ps.Working_Limit_FlowNEB = (float)service_settings.CheckLimits.Working_Limit_FlowNebulizer;
            ps.Working_Limit_FlowAUX = (float)service_settings.CheckLimits.Working_Limit_FlowAuxiliary;
            ps.Working_CheckFlowPlasma = service_settings.CheckLimits.Working_Check_FlowPlasma;
            ps.Working_CheckFlowNEB = service_settings.CheckLimits.Working_Check_FlowNebulizer;
            ps.Working_CheckFlowUAX = service_settings.CheckLimits.Working_Check_FlowAuxiliary;

            return ps;
        }

        private bool IsCurrentMethodValid()
        {
            return MicrowaveMethod.IsValid(this.currentMethod);
        }

        /// <summary>
        /// Does nothing without a device. Device errors are shown in a message box rather than
        /// thrown to the caller.
        /// </summary>
        private void TryToSendConfigurationSilently()
        {
            if (this.microwaveDevice is null)
            {
                return;
            }

            try
            {
                var method = this.currentMethod;
                if (!this.IsCurrentMethodValid())
                {
                    // Without a valid current method, a default-constructed method supplies the
                    // working flows and valves, so the service part of the configuration is still
                    // sent.
                    method = new MicrowaveMethod();
                }

                this.microwaveDevice.SendConfiguration(FillPlasmaSettings(this.serviceSettings, method));

                if (this.serviceSettings.UseVezuvii)
                {
                    // The Vezuvii power is the method's Power when the method is valid, otherwise
                    // the service working power.
                    var workingPower = this.IsCurrentMethodValid()
                        ? this.currentMethod.Power
                        : this.serviceSettings.MagnetronWorkingPower;

                    this.microwaveDevice.Vezuvii_SetParams(
                        burning_time: this.serviceSettings.MagnetronBurningTime,
                        burning_power: this.serviceSettings.MagnetronBurningPower,
                        waiting_power: this.serviceSettings.MagnetronWorkingPower,
                        working_power: workingPower);
                }
            }
            catch (Exception ex)
            {
                this.MessageBox_CommandToDeviceFailed(ex);
            }
        }
    }
}
