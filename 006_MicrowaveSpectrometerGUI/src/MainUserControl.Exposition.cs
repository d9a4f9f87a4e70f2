/*
 * Drives the measurement cycle from exposition callbacks and keeps the panel's status display
 * current. When an exposition this plugin requested starts, the host table's automation mode is
 * saved and turned off. When it is cancelled or finishes, that mode is restored, and then either
 * the result goes into the host data table and the next step is picked from probeList, or
 * measurements pause with a message. The fields measurementRequested, isExpositionInProgress,
 * atomAutomationMode and probeList carry state from one callback to the next. The file also
 * formats plasma statistics and creates or releases the microwave device.
 */
using System;
using System.Windows.Forms;
using AuxiliaryStuffNet;
using AtomNET;
using AtomPluginNet;
using HardwareDevice_Microwave;

namespace MicrowaveSpectrometerGUI
{
	public partial class MainUserControl : AtomPluginNetBaseClass
	{
		#region Текущее состояние прибора GUI

		/// <summary>
		/// Current run time comes from a field and is always shown; totals and start counts come
		/// from config and show "-" while config is null.
		/// </summary>
		private void GUI_UpdateStatistics()
		{
			labelServiceSettingsStatistics_PlasmaWorkingTime_Current.Text = _GUI_FormatStatisticsTimeSpan(Statistics_PlasmaWorkingTime_Current);
			labelServiceSettingsStatistics_PlasmaWorkingTime_Total.Text = (config == null) ? "-" : _GUI_FormatStatisticsTimeSpan(config.Statistics_PlasmaWorkingTime_Total);
			labelServiceSettingsStatistics_PlasmaStarts_Total.Text = (config == null) ? "-" : config.Statistics_PlasmaStarts_Total.ToString();
			labelServiceSettingsStatistics_PlasmaStarts_Successful.Text = (config == null) ? "-" : config.Statistics_PlasmaStarts_Successful.ToString();
		}

		private string _GUI_FormatStatisticsTimeSpan(TimeSpan span)
		{
			const string template = "{0} ч. {1:00} м. {2:00} с.";
			// Hours come from TotalHours truncated to int, so they do not wrap at 24, while
			// minutes and seconds are the 0–59 components; 26 h 5 min 3 s gives "26 ч. 05 м. 03
			// с.".
			int timeHours = (int)span.TotalHours;
			int timeMinutes = span.Minutes;
			int timeSeconds = span.Seconds;
			string timeText = string.Format(template, timeHours, timeMinutes, timeSeconds);
			return timeText;
		}

		private void GUI_UpdateAll()
		{
			// Layout is suspended so the several panel updates below cause one relayout instead of
			// one each.
			SuspendLayout();
			GUI_UpdatePanelTooltip();
			GUI_UpdateMethod();
			GUI_UpdateAnalysis();
			GUI_UpdateStatistics();
			GUI_UpdateMirrorView();
			GUI_UpdateAutosamplerButton();
			ResumeLayout();
		}
		#endregion

		#region Проведение измерений

		protected void OnExpositionStart()
		{
			DateTime now = DateTime.Now;
			isExpositionInProgress = true;
			expositionStartedTime = now;
			// Automation is switched off only for expositions this plugin requested; an exposition
			// started from the host leaves the host's mode as it was.
			if (measurementRequested)
			{
				AtomAutomationMode_TurnOff();
			}
			if (microwavePlotCollector != null)
			{
				microwavePlotCollector.MeasurementStarts();
			}
			GUI_UpdateAll();
		}

		protected bool OnExpositionIsAboutStart()
		{
			// можно задержать старт продолжительности экспозиции на Х миллисекунд тут, но пока нет такой необходимости, однако функция есть - OnExpositionStart()
			return true;
		}

		protected void OnExpositionCanceledBeforeStart() // Замер был прерван или отменён пользователем
		{
			// The flag is cleared first so that a later finish callback for the same request does
			// not restore the mode or pause a second time.
			if (measurementRequested)
			{
				measurementRequested = false;
				AtomAutomationMode_ReturnBack();
				Measurements_PauseByError("Измерение было прервано до старта");
			}
		}

		protected void OnExpositionFinishing() // точнее данное вызывается программно до того как Атом уведомит нас об этом
		{
			try {
				// The spectrum data and the plots are saved in separate try blocks, so a failure
				// in the first does not skip the second; errors are shown and not rethrown, so the
				// exposition still finishes.
				DataToSpectrumSaver.SaveDataToSpectrumSPD(middleMan, currentMethod, serviceSettings, deviceCurrentStatus);
			}
			catch (Exception e) {
				MyMessageBox.ShowException(e, "Не удалось сохранить XML данные в спектр", "Ошибка при сохранении XML в спектр");
			}

			try {
				if (microwavePlotCollector != null) {
					microwavePlotCollector.SaveAllPlotsToSpectrumSPD(middleMan);
					// Plots are cleared only after a successful save, so the next exposition
					// starts with an empty collector; if saving throws, they are kept.
					microwavePlotCollector.ClearPlots();
				}
			}
			catch (Exception e) {
				MyMessageBox.ShowException(e, "Не удалось сохранить графики в спектр", "Ошибка при сохранении графиков в спектр");
			}
		}

		protected void OnExpositionFinish(bool read_interrupted)
		{   // точнее данное вызывается программно до того как Атом уведомит нас об этом
			// The in-progress flag is reset before branching, so it is false even when the
			// exposition was not requested by the plugin.
			isExpositionInProgress = false;
			if (measurementRequested)
			{
				measurementRequested = false;
				AtomAutomationMode_ReturnBack();				
				if (read_interrupted)
				{
					Measurements_PauseByError("Процесс измерения был прерван");					
				}
				else
				{					 
					OnRequestedExpositionFinishSuccessully();
				}
			}
			GUI_UpdateAll();
		}

		protected void OnRequestedExpositionFinishSuccessully()
		{
			// The index is taken before ParallelsDone is raised below, so it names the probe that
			// was just measured.
			int? probe_index = WhatProbeShouldBeMeasuredNow();

			if (probe_index != null)
			{
				PlanProbe probe = probeList[probe_index.Value];
				// Blanks are never written to the table, but they still count a parallel and
				// advance the plan below.
				if (!probe.IsBlank)
				{
					int atom_probe_id = PrepareProbeInTable(probe);
					if (atom_probe_id == AtomNET.MiddleMan.IncorrectProbeID)
					{
						Measurements_PauseByError("Не удалось подготовить пробу для сохранения");
						return;
					}
					int atom_dataitem_id = SaveToTable(atom_probe_id, probe);
					if (atom_dataitem_id == AtomNET.MiddleMan.IncorrectDataItemID)
					{
						Measurements_PauseByError("Не удалось сохранить измерение в таблицу");
						return;
					}
				}
			}
			
			// The plasma check comes after saving, so a result measured just before the plasma
			// went out is still kept in the table.
			bool is_plasma = IsPlasmaWorking();
			if (!is_plasma)
			{
				Measurements_PauseByError("Плазма погасла в ходе измерения!");
				return; // обязательно после вызова Measurements_PauseByError
			}
			
			if (probe_index == null)
			{
				Measurements_PauseByError("Не найдено текущее измерение");
				return; // обязательно после вызова Measurements_PauseByError
			}

			// With ParallelsCount 3, the third successful parallel makes ParallelsDone equal 3 and
			// leads to Measurements_SetCleanPlacement; a blank always goes straight on to the next
			// measurement.
			probeList[probe_index.Value].ParallelsDone++;
			previousProbeMeasuredIndex = probe_index.Value;

			if (probeList[probe_index.Value].IsBlank)
			{
				Measurements_StartNext();
			}
			else
			{
				if (probeList[probe_index.Value].ParallelsDone == probeList[probe_index.Value].ParallelsCount)
				{
					Measurements_SetCleanPlacement();
				}
				else
				{
					Measurements_StartNext();
				}
			}
		}

		protected int SaveToTable(int atom_probe_id_for_save, PlanProbe probe)
		{
			if (atom_probe_id_for_save == AtomNET.MiddleMan.IncorrectProbeID)
			{
				return AtomNET.MiddleMan.IncorrectDataItemID;
			}
			// ParallelsDone + 1 is used because this runs before the counter is raised; the first
			// of three parallels is named "1 из 3".
			string name = string.Format("{0} из {1}", probe.ParallelsDone + 1, probe.ParallelsCount);
			return middleMan.TABLE_AddCurrentSpectr(atom_probe_id_for_save, name, true);
		}

		protected int PrepareProbeInTable(PlanProbe probe)
		{
			if (probe == null)
			{
				return AtomNET.MiddleMan.IncorrectDataItemID;
			}

			string probe_new_name = probe.Name;
			int atom_probe_id = -1;
			// An existing table probe with the same name is reused, so all parallels of one sample
			// gather under one probe; a new probe is added only when none is found.
			AtomNET.TProbe atom_probe = middleMan.DATAITEM_GetFirstProbeByName(probe_new_name, true);
			if (atom_probe == null)
			{
				atom_probe_id = middleMan.TABLE_Add_Probe(probe_new_name, true);
			}
			else
			{
				atom_probe_id = atom_probe.ID;
			}
			return atom_probe_id;
		}

		private void AtomAutomationMode_TurnOff()
		{
			// The previous mode is kept so that ReturnBack can restore it; the value -1 means
			// nothing is saved.
			atomAutomationMode = middleMan.TABLE_Automation_Get();
			middleMan.TABLE_Automation_TurnOff();
		}

		private void AtomAutomationMode_ReturnBack()
		{
			// ReturnBack resets the field to -1, so a second call does nothing until TurnOff runs
			// again.
			if (atomAutomationMode != -1)
			{
				middleMan.TABLE_Automation_Set(atomAutomationMode);
				atomAutomationMode = -1;
			}
		}
		#endregion
		#region Инициализация и подключение устройства

		private void buttonExit_Click(object sender, EventArgs e)
		{
			// затем позовём OnStoppingPlugin и мы корректно завершим работу в плагине
			middleMan.MAIN_StopPlugin(internalName);
		}

		private void CreateMicrowaveDevice()
		{
			try
			{
				// The device is built from a pointer supplied by the host; if construction throws,
				// the field stays null and the error is only shown.
				microwaveDevice = new global::HardwareDevice_Microwave.MicrowaveDevice(middleMan.Helper_GetDeviceIntPtr());				
			}
			catch (Exception ex)
			{
				microwaveDevice = null;
				MyMessageBox.ShowException(ex);
				return;
			}
		}

		private void ReleaseMicrowaveDevice()
		{
			// The field ends up null whether Dispose succeeds or throws, and any exception from
			// Dispose is swallowed.
			try
			{
				if (microwaveDevice != null)
				{
					microwaveDevice.Dispose();
					microwaveDevice = null;
				}
			}
			catch (Exception)
			{
				microwaveDevice = null;
			}
		}
		#endregion
		#region Инициализация и обработка плагина

		private void buttonWebCamera_Click(object sender, EventArgs e)
		{
			ShowWebCamera();
		}
		private void ShowWebCamera()
		{
			middleMan.MAIN_StartPlugin(WebCamera_Plugin_InnerName);
		}
		#endregion
	}
}
