/*
 * Keeps the current analysis method: it opens a method from an XML file, creates a new one with
 * the calibrated default mirror positions from the service settings, and corrects a method that
 * uses a view the service settings forbid. After the current method changes, it calls
 * OnCurrentMethodChanged and TryToSendConfigurationSilently so the view and the device
 * configuration follow it. Method_FromGUI reads the editor controls back into a fresh
 * MicrowaveMethod, taking the mirror positions from fields rather than from controls. It also
 * finds the methods folder next to the host executable.
 */
using System;
using AuxiliaryStuffNet;
using System.IO;
using AtomNET;
using AtomPluginNet;
using System.Windows.Forms;

namespace MicrowaveSpectrometerGUI
{
	public partial class MainUserControl : AtomPluginNetBaseClass
	{
		#region Методы - текущий метод

		private void buttonMethodEdit_Click(object sender, EventArgs e)
		{
			SetModulePage(TModulePage.MethodEdit);
		}

		private void buttonPageServiceSettings_Click(object sender, EventArgs e)
		{
			SetModulePage(TModulePage.ServiceSettings);
		}

		private void buttonMethodOpen_Click(object sender, EventArgs e)
		{
			if (openFileDialogMethod.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			
			string path_to_method = openFileDialogMethod.FileName;
			MicrowaveMethod method = null;
			try
			{
				// If reading or parsing fails, method stays null and the current method is left
				// unchanged; FilePath is set only after a successful parse.
				method = MicrowaveMethodXMLConverter.LoadFromXML(File.ReadAllText(path_to_method));
				method.FilePath = path_to_method;
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex, "Ошибка загрузки метода из файла", "Ошибка загрузки метода из файла");
			}
			
			if (method != null)
			{
				this.currentMethod = method;
				this.CorrectCurrentMethod();
				OnCurrentMethodChanged();
				TryToSendConfigurationSilently();
			}
		}

		private void CorrectCurrentMethod()
		{
			if (serviceSettings == null)
			{
				return;
			}
			if (currentMethod == null)
			{
				return;
			}
			// The only case corrected is a radial view while radial is disabled: the method is
			// forced to axial and then marked as changed.
			if (!serviceSettings.MirrorCalibration_AllowRadial)
			{
				if (!currentMethod.MirrorUseAxial)
				{
					MyMessageBox.ShowWarning("В методе используется радиальный обзор плазмы, \nкоторый отключён в сервисных настройках.\n\nОбзор будет принудительно переключен на аксиальный.", "Метод не полностью совместим с текущими сервисными настройками");
					currentMethod.MirrorUseAxial = true;
					MethodValueChanged();
					OnCurrentMethodChanged();
				}
			}
		}

		private void buttonMethodNew_Click(object sender, EventArgs e)
		{
			currentMethod = new MicrowaveMethod();			
			// A new method starts at the calibrated default mirror positions for both views.
			currentMethod.MirrorPositionStepsAxial = serviceSettings.MirrorCalibrationAxial.DefaultValue;
			currentMethod.MirrorPositionStepsRadial = serviceSettings.MirrorCalibrationRadial.DefaultValue;
			OnCurrentMethodChanged();
			TryToSendConfigurationSilently();
			SetModulePage(TModulePage.MethodEdit);
		}

		private void GUI_UpdateMethod()
		{
			// Without a valid method, all method editing and continue controls are hidden.
			if (!IsCurrentMethodValid())
			{
				tableMethodEdit.Visible = false;
				labelMethodNameStatus.Visible = false;
				tableMethodName.Visible = false;
				buttonContinueWithMethod.Visible = false;
				return;
			}
			tableMethodEdit.Visible = true;
			labelMethodNameStatus.Visible = true;
			textBoxMethodName.Text = currentMethod.GetName();
			tableMethodName.Visible = true;
			buttonContinueWithMethod.Visible = true; 
		}
		#endregion

		#region Методы - конвертация в format XML и обратно
		private static string FindMethodsFolder()
		{
			string exe_path_full = FindExeFullPath();
			return Path.Combine(exe_path_full, PATH_METHODS_FOLDER);
		}

		private static string FindExeFullPath()
		{
			return Path.GetFullPath(Application.StartupPath);
		}

		private MicrowaveMethod Method_FromGUI()
		{
			// The mirror positions come from mirrorViewStepsInGUIAxial and
			// mirrorViewStepsInGUIRadial rather than from a control, so they must be kept current
			// elsewhere.
			MicrowaveMethod res = new MicrowaveMethod()
			{
				PumpSpeed = numMethodProbe_PumpSpeed.Value,
				TakeTime = numMethodProbe_TakeTime.Value,
				TakeTurbo = checkBoxMethodProbe_TakeTurbo.Checked,
				WashingTime = numMethodProbe_WashingTime.Value,
				WashingTurbo = checkBoxMethodProbe_WashingTurbo.Checked,
				StabilizingTime = numMethodProbe_StabilizingTime.Value,
				Power = numMethodPlasma_Power.Value,
				FlowSpeed_Plasma = numMethodPlasma_FlowSpeed_Plasma.Value,
				FlowSpeed_Auxiliary = numMethodPlasma_FlowSpeed_Auxiliary.Value,
				FlowSpeed_NebulizerGeneralSpeed = numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed.Value,
				UseNebulizerAr = checkBoxMethodPlasma_NebulizerAr.Checked,
				UseAuxiliaryAir = checkBoxMethodPlasma_AuxiliaryAir.Checked,
				PumpAutoStop = checkBoxMethodProbe_PumpAutoStop.Checked,
				MirrorUseAxial = this.radioButtonMirrorAxialView.Checked,
				MirrorPositionStepsAxial = mirrorViewStepsInGUIAxial,
				MirrorPositionStepsRadial = mirrorViewStepsInGUIRadial,
			};
			return res;
		}
		#endregion
	}
}
