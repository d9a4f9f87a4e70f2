/*
 * Handles four jobs on the main control: reordering probes in the probe grid, loading, editing and
 * saving method files, editing and saving the service settings, and sending plasma configuration
 * to the device. A method comes either from an XML file or from the page controls through
 * Method_FromGUI and becomes currentMethod. OnCurrentMethodChanged then refreshes the page, and
 * TryToSendConfigurationSilently merges the method into a clone of the service plasma settings via
 * FillPlasmaSettings before sending it to icpDevice. Service settings are read from XML at
 * startup, edited through the controls and the guiStagesForEditing working list, then saved and
 * applied by ServiceSettings_OnChanged, which also re-runs CorrectCurrentMethod. The
 * suppressMethodValueChanged flag mutes the control change handlers while CurrentMethod_ToGUI
 * fills the controls.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;
using System.IO;

using AtomPluginNet;
using AuxiliaryStuffNet;

using HardwareDevice_ICP;

namespace ICPSpectrometerGUI
{
public partial class MainUserControl : AtomPluginNet.AtomPluginNetBaseClass,
	AtomPluginNet.IMeasurementEventReceiverNet
{
	//============================================================================================
	#region Probes
		
		private void ResetGridEditModeTrick()
		{
			// проверяем и изменяем доступность каждой ячейки, которые можно и нельзя редактировать
			// иначе не будет работать корректный выход из режима ввода значения в ячейку
			// и сбрасы изменений (через setCurrentCell)

			gridProbes.EndEdit();
			
			// Column flags are cleared first and the cell flags after them, so every per-cell flag
			// is reset while no column is read-only; the real pattern is laid back on at the end
			// of this method.
			foreach (DataGridViewColumn i_col in gridProbes.Columns)
				i_col.ReadOnly = false;
			foreach (DataGridViewRow i_row in gridProbes.Rows)
				foreach (DataGridViewCell i_cell in i_row.Cells)
					i_cell.ReadOnly = false;
		 	
			// Tells the grid that the current cell holds no uncommitted change, so the edit just
			// ended is not treated as pending.
			gridProbes.NotifyCurrentCellDirty(false);
		 	
			// Reapplies the informational columns and the per-probe locks that the loops above
			// removed; without this call the blank-probe cells and info columns would stay
			// editable.
			GUI_UpdateGridShowAndReadonly();
		}
		
		/// <summary>
		/// The index and parallels-done columns are always read-only, and the name and
		/// parallels-count columns follow isEditOfProbesGridAllowed. When editing is allowed, the
		/// cells of blank probes are also locked row by row. Row i is taken to show probeList[i],
		/// so the grid needs at least as many rows as probeList has entries.
		/// </summary>
		private void GUI_UpdateGridShowAndReadonly()
		{
			// столбцы выводим для информации, в них всё запрещено
			ColumnIndex.ReadOnly = true;
			ColumnParallelsDone.ReadOnly = true;

			// разрешаем или запрещаем редактирование столбцов имени и кол-ва параллелей
			// в зависимости не от того, идут сейчас измерения, а от попытки редактирования
			if (isEditOfProbesGridAllowed)
			{
				ColumnName.ReadOnly = false;
				ColumnParallelsCount.ReadOnly = false;
			}
			else
			{
				ColumnName.ReadOnly = true;
				ColumnParallelsCount.ReadOnly = true;
			}

			// в грид разрешено вводить только имени пробы и кол-во параллелей
			// при этом для холостых проб эти ячейки запрещены
			if (isEditOfProbesGridAllowed)
			{
				// When editing is not allowed the per-cell flags are left as they are, and the
				// read-only columns alone lock the cells.
				for (int i = 0; i < probeList.Count; i++)
				{
					PlanProbe probe = probeList[i];
					DataGridViewRow row = gridProbes.Rows[i];
					DataGridViewCell name = row.Cells[ColumnName.Index];
					DataGridViewCell par = row.Cells[ColumnParallelsCount.Index];

					// Example: with editing allowed and probes [blank, sample], row 0 gets
					// read-only name and parallels cells while row 1 stays editable.
					name.ReadOnly = probe.IsBlank;
					par.ReadOnly = probe.IsBlank;
				}
			}
		}
		
		/// <summary>
		/// Applies the read-only pattern first, then shows the steps editing panel only in edit
		/// mode. Leaving edit mode also clears the grid selection, so no rows stay highlighted.
		/// </summary>
		private void GUI_UpdateEditMode()
		{
			GUI_UpdateGridShowAndReadonly();
			
			if (!isEditOfProbesGridAllowed)
			{
				gridProbes.ClearSelection();

				tableStepsEdit.Visible = false;
			}
			else
			{
				tableStepsEdit.Visible = true;
			}
		}

		/// <summary>
		/// Walks the rows from top to bottom and swaps each selected row with an unselected row
		/// above it, moving the selection along with the probe. Example: rows 2 and 3 selected. At
		/// i=2, probes 1 and 2 are swapped, so the selection is now on rows 1 and 3. At i=3, probes
		/// 2 and 3 are swapped, so the selection is now on rows 1 and 2. The block has moved up by
		/// one. A block that already touches row 0 stays where it is, because its rows always have
		/// a selected row above them.
		/// </summary>
		private void buttonProbesMoveUp_Click(object sender, EventArgs e)
		{
			if (!isEditOfProbesGridAllowed)
				return;
			
			// Ends any cell edit in progress before probes are reordered beneath the grid rows.
			ResetGridEditModeTrick();

			// перебираем пробы, начиная со 2-ой
			for (int i=1; i<probeList.Count; i++)
			{
				int pos1 = i;
				DataGridViewRow row1 = gridProbes.Rows[pos1];
				int pos2 = pos1 - 1;
				DataGridViewRow row2 = gridProbes.Rows[pos2];

				// если выбрана строка, и над ней строка не выбрана, меняем их местами
				if (row1.Selected && !row2.Selected)
				{
					//проба
					PlanProbe temp = probeList[pos2];
					// Only probeList is reordered here; the grid rows keep their old contents
					// until the view refresh below.
					probeList[pos2] = probeList[pos1];
					probeList[pos1] = temp;

					//грид
					row2.Selected = true;
					row1.Selected = false;
				}
			}

			// Redraws the rows from the reordered probeList; without it the moved selection would
			// sit on stale row contents.
			GUI_UpdateGridProbesView();
		}

		/// <summary>
		/// Mirror of move-up: walks from the second-to-last row toward the top, so a selected block
		/// shifts down by one. A block touching the last row stays put.
		/// </summary>
		private void buttonProbesMoveDown_Click(object sender, EventArgs e)
		{
			if (!isEditOfProbesGridAllowed)
				return;
			
			ResetGridEditModeTrick();
			
			// ищем первую пробу с конца, начиная с предпоследней
			for (int i = probeList.Count - 2; i >= 0; --i)
			{
				int pos1 = i;
				DataGridViewRow row1 = gridProbes.Rows[pos1];
				int pos2 = pos1 + 1;
				DataGridViewRow row2 = gridProbes.Rows[pos2];

				// если выбрана строка, и под ней строка не выбрана, меняем их местами
				if (row1.Selected && !row2.Selected)
				{
					//проба
					PlanProbe temp = probeList[pos2];
					probeList[pos2] = probeList[pos1];
					probeList[pos1] = temp;

					//грид
					row2.Selected = true;
					row1.Selected = false;
				}
			}
			
			GUI_UpdateGridProbesView();
		}
			
	#endregion
	//============================================================================================
	#region Method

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
			// If the dialog is cancelled, nothing changes.
			if (openFileDialogMethod.ShowDialog() != DialogResult.OK)
				return;
			
			string filepath = openFileDialogMethod.FileName;
			ICPMethod loaded_method = null;
			try
			{
				string xml = File.ReadAllText(filepath);
				// If reading or parsing fails, the exception is shown and loaded_method stays
				// null, so currentMethod keeps its previous value.
				loaded_method = ICPMethodXMLConverter.LoadFromXML(xml);
				// The path is kept so that a later Save writes back to this file without asking
				// for a name.
				loaded_method.FilePath = filepath;
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex, "Ошибка загрузки метода из файла", "Ошибка загрузки метода из файла");
			}
			
			// если всё хорошо, то методом становится загруженный
			if (loaded_method != null)
			{
				currentMethod = loaded_method;
				// CorrectCurrentMethod may already call OnCurrentMethodChanged itself; the call
				// after it covers the case where nothing needed correcting.
				CorrectCurrentMethod();
				OnCurrentMethodChanged();
				
				// The device gets the new method's plasma settings at once; failures appear as a
				// message and are not thrown.
				TryToSendConfigurationSilently();
			}
		}

		/// <summary>
		/// Keeps currentMethod compatible with serviceSettings, and only the plasma view mode is
		/// checked. It does nothing when either object is null. It runs after a method is loaded
		/// and after the service settings change.
		/// </summary>
		private void CorrectCurrentMethod()
		{
			if (serviceSettings == null)
				return;

			if (currentMethod == null)
				return;

			// в методе используется радиальный обзор, но это запрещено настройками
			if (!serviceSettings.MirrorCalibration_AllowRadial && !currentMethod.MirrorUseAxial)
			{
				MyMessageBox.ShowWarning("В методе используется радиальный обзор плазмы, \nкоторый отключён в сервисных настройках." +
					"\n\nОбзор будет принудительно переключен на аксиальный.",
					"Метод не полностью совместим с текущими сервисными настройками");

				// A false MirrorUseAxial means radial view, so the method is switched to axial in
				// memory only. The file is not rewritten; MethodValueChanged refreshes the Save
				// button state for the change.
				currentMethod.MirrorUseAxial = true;
				MethodValueChanged();
				OnCurrentMethodChanged();
			}
		}

		/// <summary>
		/// A new method keeps ICPMethod's defaults except for the two mirror step values, which
		/// come from the service calibration defaults. serviceSettings is used here without a null
		/// check. The new method has no FilePath, so its first save goes through the Save As
		/// dialog.
		/// </summary>
		private void buttonMethodNew_Click(object sender, EventArgs e)
		{
			currentMethod = new ICPMethod();
			currentMethod.MirrorPositionStepsAxial = serviceSettings.MirrorCalibrationAxial.DefaultValue;
			currentMethod.MirrorPositionStepsRadial = serviceSettings.MirrorCalibrationRadial.DefaultValue;
			
			OnCurrentMethodChanged();
			TryToSendConfigurationSilently();
			SetModulePage(TModulePage.MethodEdit);
		}

		//============================================================================================
		
		private void GUI_UpdateMethod()
		{
			// The editing tables, the name and the continue button are shown only for a method
			// that ICPMethod.IsValid accepts.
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

		//============================================================================================
		
		private static string FindMethodsFolder()
		{
			// The methods folder lies under the application's startup folder.
			string result = Path.Combine(FindExeFullPath(), PATH_METHODS_FOLDER);
			return result;
		}

		private static string FindExeFullPath()
		{
			string path = System.Windows.Forms.Application.StartupPath;
			string result = Path.GetFullPath(path);
			return result;
		}
		
		private ICPMethod Method_FromGUI()
		{
			// Builds a fresh method from the controls and does not set FilePath; callers attach
			// it. The same object serves both saving and change detection in
			// isEditedMethodChanged.
			ICPMethod result = new ICPMethod()
			{
				TwoPumpsMode_Use = checkBoxMethodProbe_TwoPumpsMode_Use.Checked,
				TwoPumpsMode_Pump1_StartSpeed = numMethodProbe_TwoPumpsMode_Pump1_StartSpeed.Value,
				TwoPumpsMode_Pump1_FinishSpeed = numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed.Value,
				TwoPumpsMode_Pump2_StartSpeed = numMethodProbe_TwoPumpsMode_Pump2_StartSpeed.Value,
				TwoPumpsMode_Pump2_FinishSpeed = numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed.Value,
				TwoPumpsMode_Time_Minutes = (int)numMethodProbe_TwoPumpsMode_Time_Minutes.Value,
				PumpSpeed = numMethodProbe_PumpSpeed.Value,
				TakeTime = numMethodProbe_TakeTime.Value,
				TakeTurbo = checkBoxMethodProbe_TakeTurbo.Checked,
				WashingTime = numMethodProbe_WashingTime.Value,
				WashingTurbo = checkBoxMethodProbe_WashingTurbo.Checked,
				StabilizingTime = numMethodProbe_StabilizingTime.Value,
				PumpAutoStop = checkBoxMethodProbe_PumpAutoStop.Checked,
				Power = numMethodPlasma_Power.Value,
				FlowSpeed_Plasma = numMethodPlasma_FlowSpeed_Plasma.Value,
				FlowSpeed_Auxiliary = numMethodPlasma_FlowSpeed_Auxiliary.Value,
				FlowSpeed_Nebulizer = numMethodPlasma_FlowSpeed_Nebulizer.Value,
				UseOpticsBlow = checkBoxMethodPlasma_OpticsBlow.Checked,
				UseAuxiliaryO2 = checkBoxMethodPlasma_AuxiliaryO2.Checked,
				MirrorUseAxial = this.radioButtonMirrorAxialView.Checked,
				MirrorPositionStepsAxial = mirrorViewStepsInGUIAxial,
				MirrorPositionStepsRadial = mirrorViewStepsInGUIRadial,
			};
			return result;
		}

		private void CurrentMethod_ToGUI()
		{
			ICPMethod method = currentMethod;
			if (method == null)
				return;
			
			try
			{
				// Each assignment below fires a change handler. The flag stops those handlers from
				// comparing a half-filled page with currentMethod. The finally block clears the
				// flag even if an assignment throws.
				suppressMethodValueChanged = true;
				
				// Assigning a NumericUpDown a value outside its Minimum..Maximum throws
				// ArgumentOutOfRangeException, which leaves the later controls unfilled.
				numMethodPlasma_Power.Value = method.Power;
				numMethodPlasma_FlowSpeed_Plasma.Value = method.FlowSpeed_Plasma;
				numMethodPlasma_FlowSpeed_Auxiliary.Value = method.FlowSpeed_Auxiliary;
				numMethodPlasma_FlowSpeed_Nebulizer.Value = method.FlowSpeed_Nebulizer;
				checkBoxMethodPlasma_OpticsBlow.Checked = method.UseOpticsBlow;
				checkBoxMethodPlasma_AuxiliaryO2.Checked = method.UseAuxiliaryO2;
				
				checkBoxMethodProbe_TwoPumpsMode_Use.Checked = method.TwoPumpsMode_Use;
				numMethodProbe_TwoPumpsMode_Pump1_StartSpeed.Value = method.TwoPumpsMode_Pump1_StartSpeed;
				numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed.Value = method.TwoPumpsMode_Pump1_FinishSpeed;
				numMethodProbe_TwoPumpsMode_Pump2_StartSpeed.Value = method.TwoPumpsMode_Pump2_StartSpeed;
				numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed.Value = method.TwoPumpsMode_Pump2_FinishSpeed;
				numMethodProbe_TwoPumpsMode_Time_Minutes.Value = method.TwoPumpsMode_Time_Minutes;
				
				numMethodProbe_PumpSpeed.Value = method.PumpSpeed;
				numMethodProbe_TakeTime.Value = method.TakeTime;
				checkBoxMethodProbe_TakeTurbo.Checked = method.TakeTurbo;
				numMethodProbe_WashingTime.Value = method.WashingTime;
				checkBoxMethodProbe_WashingTurbo.Checked = method.WashingTurbo;
				numMethodProbe_StabilizingTime.Value = method.StabilizingTime;
				checkBoxMethodProbe_PumpAutoStop.Checked = method.PumpAutoStop;
				
				radioButtonMirrorAxialView.Checked = method.MirrorUseAxial;
				mirrorViewStepsInGUIAxial = method.MirrorPositionStepsAxial;
				mirrorViewStepsInGUIRadial = method.MirrorPositionStepsRadial;
				// Reads the two step fields assigned just above, so they must be set before this
				// call.
				MirrorView_ApplyCalibrationToGUI();

				// Panel visibility follows the two-pump checkbox value filled above.
				GUI_UpdatePumpsMode();
			}
			finally
			{
				suppressMethodValueChanged = false;
			}
		}

		/// <summary>
		/// The two ifs test one bool, so exactly one set of panels is visible. The normal-mode
		/// panels and the two-pump group never show together.
		/// </summary>
		private void GUI_UpdatePumpsMode()
		{
			// обычный режим
			if (checkBoxMethodProbe_TwoPumpsMode_Use.Checked == false)
			{
				tableMethodPump_NormalMode_General.Visible = true;
				groupBoxMethodPump_NormalMode_Times.Visible = true;
				groupBoxMethodPump_TwoPumpsMode.Visible = false;
			}

			// режим с двумя помпами
			if (checkBoxMethodProbe_TwoPumpsMode_Use.Checked == true)
			{
				tableMethodPump_NormalMode_General.Visible = false;
				groupBoxMethodPump_NormalMode_Times.Visible = false;
				groupBoxMethodPump_TwoPumpsMode.Visible = true;
			}
		}
		
		private void buttonEditMethodSave_Click(object sender, EventArgs e)
		{
			// The edit page is left and the configuration sent only when a file was actually
			// written. A cancelled dialog or a failed write keeps the user on the edit page.
			bool need_load = MethodSaveIfNeeded(false);
			if (need_load)
			{
				TryToSendConfigurationSilently();
				SetModulePage(TModulePage.Method);
			}
		}
		
		private void buttonEditMethodSaveAs_Click(object sender, EventArgs e)
		{
			bool need_load = MethodSaveIfNeeded(true);
			if (need_load)
			{
				TryToSendConfigurationSilently();
				SetModulePage(TModulePage.Method);
			}
		}

		private string MethodSaveAs(string xml)
		{
			// An empty return means the user cancelled; MethodSaveIfNeeded treats it as nothing
			// saved.
			if (saveFileDialogMethod.ShowDialog() != DialogResult.OK)
				return string.Empty;
			
			string filepath = saveFileDialogMethod.FileName;
			MethodSaveToFile(filepath, xml);
			return filepath;
		}
		
		private void MethodSaveToFile(string filepath, string xml)
		{
			// Overwrites an existing file. Exceptions go up to the catch in MethodSaveIfNeeded.
			File.WriteAllText(filepath, xml);
		}
		
		/// <summary>
		/// Returns true only when a file was written. On success the method built from the GUI
		/// replaces currentMethod, so isEditedMethodChanged turns false and the Save button
		/// disables. Example: a new method has an empty FilePath, so force_save_as=false still
		/// opens the dialog. Cancelling it returns "", so the result is false and currentMethod is
		/// untouched.
		/// </summary>
		private bool MethodSaveIfNeeded(bool force_save_as)
		{
			try
			{
				ICPMethod method = Method_FromGUI();
				string xml = ICPMethodXMLConverter.SaveToXML(method);
				
				string filepath = currentMethod.FilePath;
				
				// если выбрано "сохранить как" - выдаём диалог в любом случае
				// если файла нет, выдаём обязательно диалог
				if (force_save_as || string.IsNullOrEmpty(filepath))
					filepath = MethodSaveAs(xml);
				else
					MethodSaveToFile(filepath, xml);
				
				bool need_load_file = !string.IsNullOrEmpty(filepath);
				if (need_load_file)
				{
					currentMethod = method;
					// Method_FromGUI never sets FilePath, so the saved path is attached here.
					currentMethod.FilePath = filepath;
					OnCurrentMethodChanged();
				}
				
				return need_load_file;
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex, "Не удалось сохранить файл метода.", "Не удалось сохранить файл метода");
				return false;
			}
		}

		private void GUI_UpdateMethodButtons()
		{
			// Save is enabled only for a changed method that already has a file; a method without
			// one is saved through Save As. The ?. operator makes a null currentMethod count as
			// having no path.
			if (isEditedMethodChanged() && !string.IsNullOrEmpty(currentMethod?.FilePath))
			{
				this.buttonEditMethodSave.Enabled = true;
			}
			else
			{
				this.buttonEditMethodSave.Enabled = false;
			}
		}
		
		private bool isEditedMethodChanged()
		{
			// What counts as a change is decided by AreSettingsEqual; the copy built from the GUI
			// has no FilePath.
			bool result = 
				!Method_FromGUI().AreSettingsEqual(currentMethod);
			return result;
		}

		/// <summary>
		/// Leaves at once when nothing changed. Otherwise only Yes leaves the page, while No and
		/// Cancel both keep editing.
		/// </summary>
		private void buttonEditMethodCancel_Click(object sender, EventArgs e)
		{
			// если настройки не поменялись - просто отмена без вопросов
			if (!isEditedMethodChanged())
			{
				SetModulePage(TModulePage.Method);
				return;
			}
			
			// если редактирование на вкладке поменяло настройки, то спрашиваем подтверждения
			DialogResult result = MyMessageBox.AskQuestion(
				MessageBoxButtons.YesNoCancel,
				"Изменения настроек будет утеряны в случае отмены редактирования." +
				"\r\n\r\n" +
				"Вы действительно хотите отметить редактирование?",
				"Отмена внесённые изменений");

			if (result == DialogResult.Yes)
				SetModulePage(TModulePage.Method);
		}

		/// <summary>
		/// These three handlers are shared by the method controls, and all of them route into
		/// MethodValueChanged.
		/// </summary>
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

		private void MethodValueChanged()
		{
			// True only while CurrentMethod_ToGUI fills the controls.
			if (suppressMethodValueChanged)
				return;
			
			GUI_UpdateMethodButtons();
		}

		/// <summary>
		/// Both '.' and ',' become the first character of the current culture's decimal separator,
		/// so either key enters the separator the control parses. Example: under a culture whose
		/// separator is ",", pressing '.' types ','.
		/// </summary>
		private void numericUpDown_CustomMode_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Замена запрещенного разделителя 
			if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
			{
				e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
			}
		}

	#endregion
	//============================================================================================


		private void MessageBox_CommandToDeviceFailed(Exception ex)
		{
			// Shared message for any failed device command.
			MyMessageBox.ShowException(ex, "Не удалось выполнить команду обращения к устройству.",
				"Команда для устройства не выполнена");
		}

		/// <summary>
		/// Works on a Clone() of the service plasma settings and requires exactly four stages; any
		/// other count throws. With a null method the clone is returned without overrides.
		/// </summary>
		private static PlasmaWorkSettings FillPlasmaSettings(ServiceSettings service_settings, ICPMethod method)
		{
			if (service_settings == null)
				throw new ArgumentNullException("service_settings");
			if (service_settings.PlasmaSettings == null)
				throw new ArgumentNullException("PlasmaSettings");

			PlasmaWorkSettings result = service_settings.PlasmaSettings.Clone();
			
			if (result.Stages == null || result.Stages.Count != 4)
				throw new ApplicationException(string.Format("Wrong number of stages, expected {0}", 4));

			// применяем поручения методы для настроек плазмы
			// если метода нет, то берём сервисные настройки до их применения
			if (method != null)
			{
				// Casting decimal to uint drops the fraction, so 1150.6 becomes 1150; a negative
				// Power throws OverflowException.
				result.Power_Waiting = (uint)method.Power;
				result.NotUsed_Power_Measurement = (uint)method.Power;
				
				// Index 3 is the fourth and last stage, and only that stage receives the method's
				// flows.
				ICPStage used_stage = result.Stages[3]; // на подготовительную стадию настройки метода
				used_stage.FlowPlasma = method.FlowSpeed_Plasma;
				used_stage.FlowAuxiliary = method.FlowSpeed_Auxiliary;
				used_stage.FlowNebulizer = method.FlowSpeed_Nebulizer;

				// Дополнительно продуваем оптику
				foreach (ICPStage stage in result.Stages)
					stage.Valves[2] = method.UseOpticsBlow;

				// устанавливаем только в конце очистки
				used_stage.Valves[5] = method.UseAuxiliaryO2;
			}
			
			return result;
		}

		//============================================================================================
		
		private bool IsCurrentMethodValid()
		{
			return ICPMethod.IsValid(currentMethod);
		}
		
		private void TryToSendConfigurationSilently()
		{
			// Without a connected device object nothing is sent.
			if (icpDevice == null)
			{
				return;
			}
			
			// Every failure, including FillPlasmaSettings' own validation exceptions, is shown as
			// a message, so callers continue, for example with a page switch.
			try
			{
				// устанавливаем параметры плазмы
				PlasmaWorkSettings settings = FillPlasmaSettings(serviceSettings, currentMethod);
				icpDevice.ICP_SetFlowsParams(settings);
				
			    // The Vezuvii parameters are sent only after the flow parameters succeed, and only
			    // when UseVezuvii is set.
			    if (serviceSettings.UseVezuvii)
			    {
			    	icpDevice.Vezuvii_SetStartParams(settings);
			    }
			}
			catch (Exception ex)
			{
				MessageBox_CommandToDeviceFailed(ex);
			}
		}

		#region Settings

		/// <summary>
		/// Only Yes applies the changes. The order matters: controls are read into serviceSettings,
		/// the file is written, dependents are updated (which may correct the method), and then the
		/// possibly corrected configuration is sent. A failed write is shown, but the later steps
		/// still run.
		/// </summary>
		private void buttonServiceSettingsOK_Click(object sender, EventArgs e)
		{
			DialogResult result = MyMessageBox.AskWarning(
				MessageBoxButtons.YesNoCancel,
				"Изменение сервисных настроек может привести\nк серьёзному повреждению оборудования!" +
				"\n\nВы уверены, что хотите применить изменения?",
				"Изменение сервисных настроек");
			
			if (result != DialogResult.Yes)
				return;
			
			ServiceSettings_FromGUI();
			ServiceSettings_Save();
			ServiceSettings_OnChanged();
			
			TryToSendConfigurationSilently();
			SetModulePage(TModulePage.Analysis);
		}

		private void buttonServiceSettingsCancel_Click(object sender, EventArgs e)
		{
			// Leaves without reading the controls, so serviceSettings keeps its earlier values.
			SetModulePage(TModulePage.Analysis);
		}

		/// <summary>
		/// Writes into the existing serviceSettings object in place, without a null check.
		/// </summary>
		private void ServiceSettings_FromGUI()
		{
			serviceSettings.PlasmaSettings.Time1 = numServiceSettings_Time1.Value;
			serviceSettings.PlasmaSettings.Time2 = numServiceSettings_Time2.Value;
			serviceSettings.PlasmaSettings.Time3 = numServiceSettings_Time3.Value;
			serviceSettings.PlasmaSettings.Time4 = numServiceSettings_Time4.Value;
			serviceSettings.PlasmaSettings.Time5 = numServiceSettings_Time5.Value;
			serviceSettings.PlasmaSettings.Time6 = numServiceSettings_Time6.Value;

			// Casting decimal to uint drops fractions, and a negative value would throw
			// OverflowException.
			serviceSettings.PlasmaSettings.Power1 = (uint)numServiceSettings_Power1.Value;
			serviceSettings.PlasmaSettings.Power2 = (uint)numServiceSettings_Power2.Value;
			serviceSettings.PlasmaSettings.Power3 = (uint)numServiceSettings_Power3.Value;
			serviceSettings.PlasmaSettings.Power4 = (uint)numServiceSettings_Power4.Value;
			serviceSettings.PlasmaSettings.Power5 = (uint)numServiceSettings_Power5.Value;
			serviceSettings.PlasmaSettings.Power6 = (uint)numServiceSettings_Power6.Value;
			
			serviceSettings.MirrorCalibrationAxial.From = (int)numServiceMirrorCalibrationAxial_From.Value;
			serviceSettings.MirrorCalibrationAxial.To = (int)numServiceMirrorCalibrationAxial_To.Value;
			serviceSettings.MirrorCalibrationAxial.StepSize = (decimal)numServiceMirrorCalibrationAxial_StepSize.Value;
			serviceSettings.MirrorCalibrationAxial.ZeroValue = (int)numServiceMirrorCalibrationAxial_ZeroValue.Value;
			serviceSettings.MirrorCalibrationAxial.DefaultValue = (int)numServiceMirrorCalibrationAxial_DefaultValue.Value;

			serviceSettings.MirrorCalibration_AllowRadial = checkBoxServiceMirrorCalibration_AllowRadial.Checked;
			serviceSettings.MirrorCalibrationRadial.From = (int)numServiceMirrorCalibrationRadial_From.Value;
			serviceSettings.MirrorCalibrationRadial.To = (int)numServiceMirrorCalibrationRadial_To.Value;
			serviceSettings.MirrorCalibrationRadial.StepSize = (decimal)numServiceMirrorCalibrationRadial_StepSize.Value;
			serviceSettings.MirrorCalibrationRadial.ZeroValue = (int)numServiceMirrorCalibrationRadial_ZeroValue.Value;
			serviceSettings.MirrorCalibrationRadial.DefaultValue = (int)numServiceMirrorCalibrationRadial_DefaultValue.Value;

			serviceSettings.Autosampler_Use = checkBoxServiceAutosamplerUse.Checked;
			serviceSettings.Autosampler_IPAddress = comboBoxAddressIP.Text;
			serviceSettings.Autosampler_IPPort = (int)numAddressPort.Value;
			serviceSettings.Mirror_Use = checkBoxMirror_Use.Checked;
			serviceSettings.Mirror_UseForDarkSignalMeasurement = checkBoxMirror_UseForDarkSignalMeasurement.Checked;
			serviceSettings.Mirror_UseDifferentPlasmaViewPositions = checkBoxMirror_UseDifferentPlasmaViewPositions.Checked;
			
			ServiceSettings_Stages_FromGUI();
		}
		
		/// <summary>
		/// Copies the controls into the selected entry of the guiStagesForEditing working list, not
		/// into serviceSettings. It returns early when the list is null or the index is negative.
		/// </summary>
		private void ServiceSettings_SaveGUIStage_FromGUI()
		{
			if (guiStagesForEditing == null || guiSelectedStage < 0 || guiSelectedStage > guiStagesForEditing.Count)
				return;
			ICPStage guiStage = guiStagesForEditing[guiSelectedStage];
			
			guiStage.Valves[0] = checkBoxServiceSettingsGases_Valve0.Checked;
			guiStage.Valves[1] = checkBoxServiceSettingsGases_Valve1.Checked;
			guiStage.Valves[2] = checkBoxServiceSettingsGases_Valve2.Checked;
			guiStage.Valves[3] = checkBoxServiceSettingsGases_Valve3.Checked;
			guiStage.Valves[4] = checkBoxServiceSettingsGases_Valve4.Checked;
			guiStage.Valves[5] = checkBoxServiceSettingsGases_Valve5.Checked;
			guiStage.Valves[6] = checkBoxServiceSettingsGases_Valve6.Checked;
			guiStage.Valves[7] = checkBoxServiceSettingsGases_Valve7.Checked;
			
			guiStage.FlowPlasma = numServiceSettingsGases_FlowPlasma.Value;
			guiStage.FlowAuxiliary = numServiceSettingsGases_FlowAuxiliary.Value;
			guiStage.FlowNebulizer = numServiceSettingsGases_FlowNebulizer.Value;
			guiStage.CheckLimit_FlowPlasma = checkBoxServiceSettingsGases_Check_FlowPlasma.Checked;
			guiStage.CheckLimit_FlowAuxiliary = checkBoxServiceSettingsGases_Check_FlowAuxiliary.Checked;
			guiStage.CheckLimit_FlowNebulizer = checkBoxServiceSettingsGases_Check_FlowNebulizer.Checked;
			guiStage.Limit_FlowPlasma = numServiceSettingsGases_Limit_FlowPlasma.Value;
			guiStage.Limit_FlowAuxiliary = numServiceSettingsGases_Limit_FlowAuxiliary.Value;
			guiStage.Limit_FlowNebulizer = numServiceSettingsGases_Limit_FlowNebulizer.Value;
		}

		private void ServiceSettings_Stages_FromGUI()
		{
			// The stage currently on screen is flushed into the working list first; without this,
			// edits to it would be missing from the assigned copy.
			ServiceSettings_SaveGUIStage_FromGUI();
			serviceSettings.PlasmaSettings.Stages = guiStagesForEditing.Clone();
		}

		/// <summary>
		/// Fills the service controls from the settings. Numeric controls throw if a stored value
		/// is outside their range. The stage working list is rebuilt from serviceSettings, which
		/// drops any stage edits made since the last OK.
		/// </summary>
		private void ServiceSettings_ToGUI(ServiceSettings settings)
		{
			if (settings == null)
				return;
			
			numServiceSettings_Time1.Value = settings.PlasmaSettings.Time1;
			numServiceSettings_Time2.Value = settings.PlasmaSettings.Time2;
			numServiceSettings_Time3.Value = settings.PlasmaSettings.Time3;
			numServiceSettings_Time4.Value = settings.PlasmaSettings.Time4;
			numServiceSettings_Time5.Value = settings.PlasmaSettings.Time5;
			numServiceSettings_Time6.Value = settings.PlasmaSettings.Time6;

			numServiceSettings_Power1.Value = settings.PlasmaSettings.Power1;
			numServiceSettings_Power2.Value = settings.PlasmaSettings.Power2;
			numServiceSettings_Power3.Value = settings.PlasmaSettings.Power3;
			numServiceSettings_Power4.Value = settings.PlasmaSettings.Power4;
			numServiceSettings_Power5.Value = settings.PlasmaSettings.Power5;
			numServiceSettings_Power6.Value = settings.PlasmaSettings.Power6;

			numServiceMirrorCalibrationAxial_From.Value = settings.MirrorCalibrationAxial.From;
			numServiceMirrorCalibrationAxial_To.Value = settings.MirrorCalibrationAxial.To;
			numServiceMirrorCalibrationAxial_StepSize.Value = settings.MirrorCalibrationAxial.StepSize;
			numServiceMirrorCalibrationAxial_ZeroValue.Value = settings.MirrorCalibrationAxial.ZeroValue;
			numServiceMirrorCalibrationAxial_DefaultValue.Value = settings.MirrorCalibrationAxial.DefaultValue;

			checkBoxServiceMirrorCalibration_AllowRadial.Checked = settings.MirrorCalibration_AllowRadial;
			numServiceMirrorCalibrationRadial_From.Value = settings.MirrorCalibrationRadial.From;
			numServiceMirrorCalibrationRadial_To.Value = settings.MirrorCalibrationRadial.To;
			numServiceMirrorCalibrationRadial_StepSize.Value = settings.MirrorCalibrationRadial.StepSize;
			numServiceMirrorCalibrationRadial_ZeroValue.Value = settings.MirrorCalibrationRadial.ZeroValue;
			numServiceMirrorCalibrationRadial_DefaultValue.Value = settings.MirrorCalibrationRadial.DefaultValue;

			checkBoxServiceAutosamplerUse.Checked = settings.Autosampler_Use;
			comboBoxAddressIP.Text = settings.Autosampler_IPAddress;
			numAddressPort.Value = settings.Autosampler_IPPort;
			checkBoxMirror_Use.Checked = serviceSettings.Mirror_Use;
			checkBoxMirror_UseForDarkSignalMeasurement.Checked = settings.Mirror_UseForDarkSignalMeasurement;
			checkBoxMirror_UseDifferentPlasmaViewPositions.Checked = settings.Mirror_UseDifferentPlasmaViewPositions;

			// The ?. operator yields a null working list when Stages is null, and the next call
			// then hides the stage groups.
			guiStagesForEditing = serviceSettings.PlasmaSettings.Stages?.Clone();
			ServiceSettings_SelectedStage_ToGUI();
			GUI_UpdateAutosamplerConnection();
		}
		
		/// <summary>
		/// Shows the three stage groups and fills them from entry guiSelectedStage. They are hidden
		/// when the list is null or the index is negative.
		/// </summary>
		private void ServiceSettings_SelectedStage_ToGUI()
		{
			if (guiStagesForEditing == null || guiSelectedStage < 0 || guiSelectedStage > guiStagesForEditing.Count)
			{
				groupBoxServiceSettingsGases_Flows.Visible = false;
				groupBoxServiceSettingsGases_Valves.Visible = false;
				groupBoxServiceSettingsGases_LimitFlows.Visible = false;
				return;
			}
			
			groupBoxServiceSettingsGases_Flows.Visible = true;
			groupBoxServiceSettingsGases_Valves.Visible = true;
			groupBoxServiceSettingsGases_LimitFlows.Visible = true;
			
			ICPStage guiStage = guiStagesForEditing[guiSelectedStage];
			
			checkBoxServiceSettingsGases_Valve0.Checked = guiStage.Valves[0];
			checkBoxServiceSettingsGases_Valve1.Checked = guiStage.Valves[1];
			checkBoxServiceSettingsGases_Valve2.Checked = guiStage.Valves[2];
			checkBoxServiceSettingsGases_Valve3.Checked = guiStage.Valves[3];
			checkBoxServiceSettingsGases_Valve4.Checked = guiStage.Valves[4];
			checkBoxServiceSettingsGases_Valve5.Checked = guiStage.Valves[5];
			checkBoxServiceSettingsGases_Valve6.Checked = guiStage.Valves[6];
			checkBoxServiceSettingsGases_Valve7.Checked = guiStage.Valves[7];
			
			numServiceSettingsGases_FlowPlasma.Value = guiStage.FlowPlasma;
			numServiceSettingsGases_FlowAuxiliary.Value = guiStage.FlowAuxiliary;
			numServiceSettingsGases_FlowNebulizer.Value = guiStage.FlowNebulizer;
			checkBoxServiceSettingsGases_Check_FlowPlasma.Checked = guiStage.CheckLimit_FlowPlasma;
			checkBoxServiceSettingsGases_Check_FlowAuxiliary.Checked = guiStage.CheckLimit_FlowAuxiliary;
			checkBoxServiceSettingsGases_Check_FlowNebulizer.Checked = guiStage.CheckLimit_FlowNebulizer;
			numServiceSettingsGases_Limit_FlowPlasma.Value = guiStage.Limit_FlowPlasma;
			numServiceSettingsGases_Limit_FlowAuxiliary.Value = guiStage.Limit_FlowAuxiliary;
			numServiceSettingsGases_Limit_FlowNebulizer.Value = guiStage.Limit_FlowNebulizer;
		}
		
		/// <summary>
		/// Pushes the applied settings to their dependents: the status polling flag, the plasma
		/// control form, the mirror table, and the autosampler state. CorrectCurrentMethod runs
		/// last because it may warn and switch the method to axial view.
		/// </summary>
		private void ServiceSettings_OnChanged()
		{
			if (serviceSettings != null && statusRequester != null)
			{
				statusRequester.requestVezuvii = serviceSettings.UseVezuvii;
			}

			UpdateFormPlasmaControlSettingsIfNeeded();

			tableMirrorServiceSettings.Enabled = serviceSettings.Mirror_Use;

			// Autosampler_Enable is the path that builds the backend from the address in
			// serviceSettings.
			if (serviceSettings.Autosampler_Use)
				Autosampler_Enable();
			else
				Autosampler_Disable();

			CorrectCurrentMethod();
		}

		#endregion
		//============================================================================================
		#region Autosampler

		private void GUI_UpdateAutosamplerButton()
		{
			this.buttonAutosampler.Visible = Autosampler_IsEnabled;
		}

		private void GUI_UpdateAutosamplerConnection()
		{
			// A missing backend counts as disconnected.
			bool connected = autosamplerBackend?.IsConnected ?? false;
			tableConnectionStatusOn.Visible = connected;
			tableConnectionStatusOff.Visible = !connected;
		}

		// The backend takes its address from serviceSettings when it is built, so the address on the page goes there
		// and the backend is built again; only "Применить" writes the file. An autosampler not in use is not switched on.
		private void buttonConnect_Click(object sender, EventArgs e)
		{
			if (!Autosampler_IsEnabled)
				return;

			serviceSettings.Autosampler_IPAddress = comboBoxAddressIP.Text;
			serviceSettings.Autosampler_IPPort = (int)numAddressPort.Value;
			Autosampler_Disable();
			Autosampler_Enable();
			// The status tables reflect the result of the reconnect just attempted.
			GUI_UpdateAutosamplerConnection();
		}

		#endregion
		//============================================================================================
		#region Methods

		private void OnCurrentMethodChanged()
		{
			// Refreshes the plasma control form before the method page.
			UpdateFormPlasmaControlSettingsIfNeeded();
			GUI_UpdateMethod();
		}

		#endregion
		//============================================================================================
		#region Service Settings

		private void ServiceSettings_Save()
		{
			// Without settings nothing is written. A write failure is shown together with the path
			// and is not thrown.
			if (serviceSettings == null)
				return;
			
			string path = ServiceSettingsFile_FindFullPath();
			try
			{
				string xml = ServiceSettingsXMLConverter.SaveToXML(serviceSettings);
				File.WriteAllText(path, xml);
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex, "Не удалось сохранить файл сервисных настроек:\n" + path,
					"Сохранение файла сервисных настроек");
			}
		}

		#endregion
		//============================================================================================

		private void PrepareMethodsDirectory()
		{
			// Creates the folder if needed, so both dialogs start in a folder that exists.
			string dir_path = FindMethodsFolder();
			if (!Directory.Exists(dir_path))
				Directory.CreateDirectory(dir_path);
			
			saveFileDialogMethod.InitialDirectory = dir_path;
			openFileDialogMethod.InitialDirectory = dir_path;
		}
		
		private void ServiceSettings_Initialization()
		{
			// Defaults are assigned first so that serviceSettings is set even when loading fails.
			serviceSettings = new ServiceSettings();
			
			// сервисные настройки
			string settings_file_path = ServiceSettingsFile_FindFullPath();
			if (File.Exists(settings_file_path))
			{
				try
				{
					string xml = File.ReadAllText(settings_file_path);
					serviceSettings = ServiceSettingsXMLConverter.LoadFromXML(xml);
				}
				catch (Exception ex)
				{
					// The failed load left the defaults in place, so the save below writes those
					// defaults over the unreadable file.
					MyMessageBox.ShowException(ex, "Не удалось загрузить файл сервисных настроек:\n" + settings_file_path,
						"Инициализация файла сервисных настроек");

					// вдруг файл неправильный - пересоздаём
					ServiceSettings_Save();
				}
			}
			else
			{
				MyMessageBox.ShowWarning("Отсутствует файл сервисных настроек:\n" + settings_file_path +
					"\n\nБудут использованы сервисные настройки по-умолчанию.",
					"Инициализация файла сервисных настроек");
				// A missing file is created from the defaults, so the next start finds one.
				ServiceSettings_Save();
			}
		}
	}
}
