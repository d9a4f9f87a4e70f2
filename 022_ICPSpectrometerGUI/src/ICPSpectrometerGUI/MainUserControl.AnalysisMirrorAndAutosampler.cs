/*
 * Runs the analysis tab's measurement flow, the mirror view controls and the autosampler link for
 * the main control. A WinForms timer drives the sequence: on each tick it compares the time spent
 * in the current measurementHelper state with the durations from currentMethod, and hands over to
 * the next phase once that time has passed. Each phase change goes through the Measurements_*
 * methods, while GUI_UpdateAnalysisCommands and GUI_UpdateTotalProgress redraw the prompt and
 * progress from the same state. The axial and radial mirror positions are kept in step across a
 * numeric box and a trackbar, with suppression flags guarding against handler recursion.
 * Autosampler events arrive on a background thread and are marshalled onto the UI thread before
 * they touch measurement state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using AtomPluginNet;
using AuxiliaryStuffNet;
using XMLAdvanced_Net;

using Autosampler2D;
using AutoSampler2D;
using Autosampler2D.GUI;

using HardwareDevice_ICP;
using Stuff;

namespace ICPSpectrometerGUI
{
	public partial class MainUserControl
	{
		/// <summary>
		/// Rebuilds the prompt label, its background colour and the Continue, progress and
		/// plasma-off panels from measurementHelper. The if/else chain checks stopped, then paused,
		/// then waiting for placement, then pumping, then stabilization, in that priority. Probe
		/// numbers shown to the user are the list index plus one.
		/// </summary>
		private void GUI_UpdateAnalysisCommands()
		{
			// The total-progress table is hidden only while measurements are stopped.
			if (measurementHelper.IsStopped == true)
			{
				tableMeasurementProgressTotal.Visible = false;
			}
			else
			{
				tableMeasurementProgressTotal.Visible = true;	
			}

			if (measurementHelper.IsStopped == true)
			{
				// A finished run is told apart from a stop by the user, so that the plasma-off
				// hint appears only after the whole list is done.
				if (measurementHelper.IsStoppedBecauseFinished == true)
				{
					labelAnalysisCommandText.Text = "Все измерения завершены!\nПлазму можно выключить.";

					tableMeasurementsProgressCommandsInner.BackColor = Color.PaleGreen;

					panelAnalysisCommandPlasmaOff.Visible = true;
				}
				else
				{
					labelAnalysisCommandText.Text = "Для запуска нажмите кнопку Старт.\nПлазма в ходе измерений должна работать.";
					
					tableMeasurementsProgressCommandsInner.BackColor = SystemColors.ControlLightLight;

					panelAnalysisCommandPlasmaOff.Visible = false;
				}

				panelAnalysisCommandContinue.Visible = false;
				panelAnalysisCommandProgressor.Visible = false;
			}
			else if (measurementHelper.IsPaused == true)
			{
				// A pause caused by an error shows measurementHelper.ErrorMessage and a red
				// background; a pause by the user shows yellow and says the probe list may be
				// edited.
				if (measurementHelper.IsPausedByError == true)
				{
					labelAnalysisCommandText.Text = "Пауза из-за произошедшей ошибки:\n" + measurementHelper.ErrorMessage;

					tableMeasurementsProgressCommandsInner.BackColor = Color.LightCoral;
				}
				else
				{
					labelAnalysisCommandText.Text = "Состояние паузы\nМожно вносить изменения в список проб";

					tableMeasurementsProgressCommandsInner.BackColor = Color.LightYellow;
				}

				panelAnalysisCommandContinue.Visible = true;
				panelAnalysisCommandProgressor.Visible = false;
				panelAnalysisCommandPlasmaOff.Visible = false;
			}
			else if (measurementHelper.IsWaitingForTakerPlacement == true)
			{
				tableMeasurementsProgressCommandsInner.BackColor = Color.LightCyan;

				// With the autosampler the tube change happens by itself, so no Continue button is
				// shown; the timer tick moves on once the autosampler command queue is empty.
				if (Autosampler_IsEnabled == true)
				{
					if(measurementHelper.State == MeasurementState.Probe_Placement)
					{
						int? waitingForProbeIndex = WhatProbeShouldBeMeasuredNow();
						if (waitingForProbeIndex != null)
						{
							if (probeList[waitingForProbeIndex.Value].IsBlank == true)
							{
								labelAnalysisCommandText.Text = string.Format("Перемещение пробозаборника\nв пробирку №{0} с бланком", waitingForProbeIndex.Value + 1);
							}
							else
							{
								labelAnalysisCommandText.Text = string.Format("Перемещение пробозаборника\nв пробирку №{0} (проба «{1}»)", waitingForProbeIndex.Value + 1, probeList[waitingForProbeIndex.Value].Name);
							}
						}
					}
					else if(measurementHelper.State == MeasurementState.Clean_Placement)
					{
						labelAnalysisCommandText.Text = "Перемещение пробозаборника\nв промывочный раствор";
					}

					panelAnalysisCommandContinue.Visible = false;
					panelAnalysisCommandProgressor.Visible = false;
					panelAnalysisCommandPlasmaOff.Visible = false;
				}
				else
				{
					// Without the autosampler the operator moves the capillary by hand, so the
					// Continue panel is shown for them to confirm placement.
					if(measurementHelper.State == MeasurementState.Probe_Placement)
					{
						int? waitingForProbeIndex = WhatProbeShouldBeMeasuredNow();
						if (waitingForProbeIndex != null)
						{
							if (probeList[waitingForProbeIndex.Value].IsBlank == true)
							{
								labelAnalysisCommandText.Text = string.Format("Опустите капилляр пробозаборника\nв пробирку №{0} с бланком", waitingForProbeIndex.Value + 1);
							}
							else
							{
								labelAnalysisCommandText.Text = string.Format("Опустите капилляр пробозаборника\nв пробирку №{0} (проба «{1}»)", waitingForProbeIndex.Value + 1, probeList[waitingForProbeIndex.Value].Name);
							}
						}
					}
					else if(measurementHelper.State == MeasurementState.Clean_Placement)
					{
						labelAnalysisCommandText.Text = "Опустите капилляр пробозаборника\nв промывочный раствор";						
					}

					panelAnalysisCommandContinue.Visible = true;
					panelAnalysisCommandProgressor.Visible = false;
					panelAnalysisCommandPlasmaOff.Visible = false;
				}
			} 
			else if (measurementHelper.IsPumping == true)
			{
				tableMeasurementsProgressCommandsInner.BackColor = Color.PaleGreen;

				if (measurementHelper.State == MeasurementState.Probe_Pump)
				{
					int? pumpedProbeIndex = WhatProbeShouldBeMeasuredNow();
					if (pumpedProbeIndex != null)
					{
						if (probeList[pumpedProbeIndex.Value].IsBlank == true)
						{
							labelAnalysisCommandText.Text = "Идёт ускоренная прокачка\nбланка";
						}
						else
						{
							labelAnalysisCommandText.Text = "Идёт ускоренная прокачка\nпробы «" +	probeList[pumpedProbeIndex.Value].Name + "»";
						}
					}
				}
				else if (measurementHelper.State == MeasurementState.Clean_Pump)
				{
					labelAnalysisCommandText.Text = "Идёт ускоренная прокачка\nпромывочного раствора";
				}

				panelAnalysisCommandContinue.Visible = false;
				panelAnalysisCommandProgressor.Visible = true;
				panelAnalysisCommandPlasmaOff.Visible = false;
			}
			else
			{
				// Only Stabilization is handled in this fallback branch; the Measurement and
				// WaitingForNextMeasurement states are handled by the separate check below.
				if (measurementHelper.State == MeasurementState.Stabilization)
				{
					tableMeasurementsProgressCommandsInner.BackColor = Color.Honeydew;

					labelAnalysisCommandText.Text = "Идёт стабилизация плазмы\nперед измерением";
					
					panelAnalysisCommandContinue.Visible = false;
					panelAnalysisCommandProgressor.Visible = true;
					panelAnalysisCommandPlasmaOff.Visible = false;
				}
			}

			// This check runs after the chain above, so while measuring or waiting for the next
			// parallel its text, colour and panels replace whatever the chain set.
			if (measurementHelper.State == MeasurementState.Measurement)
			{
				tableMeasurementsProgressCommandsInner.BackColor = Color.SkyBlue;

				int? measurementProbeIndex = WhatProbeShouldBeMeasuredNow();
				if (measurementProbeIndex != null)
				{
					PlanProbe measurementProbe = probeList[measurementProbeIndex.Value];
					if (measurementProbe.IsBlank == true)
					{
						labelAnalysisCommandText.Text = "Идёт измерение\nбланка";
					}
					else
					{
						labelAnalysisCommandText.Text = "Идёт измерение\nпробы «" + measurementProbe.Name + "»";
					}
				}

				panelAnalysisCommandContinue.Visible = false;
				panelAnalysisCommandProgressor.Visible = false;
				panelAnalysisCommandPlasmaOff.Visible = false;
			}
			else if (measurementHelper.State == MeasurementState.WaitingForNextMeasurement)
			{
				tableMeasurementsProgressCommandsInner.BackColor = Color.SkyBlue;

				labelAnalysisCommandText.Text = "Запуск следующего измерения\nтой же пробы";

				panelAnalysisCommandContinue.Visible = false;
				panelAnalysisCommandProgressor.Visible = false;
				panelAnalysisCommandPlasmaOff.Visible = false;
			}
		}

		/// <summary>
		/// Sums planned and finished parallels over every probe and shows them on the total
		/// progress bar and label. Example: two probes with ParallelsCount 3 and 2 and
		/// ParallelsDone 3 and 1 give Maximum 5 and Value 4.
		/// </summary>
		private void GUI_UpdateTotalProgress()
		{
			int totalProbesCount = 0;
			int totalDone = 0;
			foreach(PlanProbe planProbe in probeList)
			{
				totalProbesCount +=	planProbe.ParallelsCount;
				totalDone += planProbe.ParallelsDone;
			}

			int? waitingForProbeIndex = WhatProbeShouldBeMeasuredNow();

			// An empty list (or only zero-parallel probes) fills the bar completely, using Maximum
			// 1, so the progress bar never gets a zero range.
			if (totalProbesCount == 0)
			{
				analysisTotalProgressBar.Maximum = 1;
				analysisTotalProgressBar.Value = analysisTotalProgressBar.Maximum;

				labelTotalProgressText.Text = "Список проб пуст";

				return;
			}

			// A null index from WhatProbeShouldBeMeasuredNow is treated as the end of the list, so
			// the label reports the final count.
			if (waitingForProbeIndex == null)
			{
				analysisTotalProgressBar.Maximum = totalProbesCount;
				analysisTotalProgressBar.Value = totalDone;

				// CardinalNumeral picks one of the three word forms from the count, to match the
				// grammar of the number.
				string measCardinal = TextFormating.CardinalNumeral(totalDone, "измерение", "измерения", "измерений");

				labelTotalProgressText.Text = string.Format("Измерения закончены.\nИзмеренно {0} {1} из {2}.", totalDone, measCardinal, totalProbesCount);
					
				return;
			}

			if (waitingForProbeIndex != null)
			{
				analysisTotalProgressBar.Maximum = totalProbesCount;
				analysisTotalProgressBar.Value = totalDone;

				PlanProbe currentProbe = probeList[waitingForProbeIndex.Value];

				string totalProbesMeasurementsCardinal = TextFormating.CardinalNumeral(totalDone, "измерение", "измерения", "измерений");

				string currentProbeMeasurementsCardinal = TextFormating.CardinalNumeral(currentProbe.ParallelsDone, "измерение", "измерения", "измерений");

				// The label has two lines: the overall count, then the current probe's 1-based
				// number, name and its own finished and planned parallels.
				labelTotalProgressText.Text = string.Format("Общий прогресс измерений: {0} {1} из {2}.\n", totalDone, totalProbesMeasurementsCardinal, totalProbesCount) +
					string.Format("Текущая проба: {0} «{1}» ({2} {3} из {4}).", waitingForProbeIndex.Value + 1, currentProbe.Name, currentProbe.ParallelsDone, currentProbeMeasurementsCardinal, currentProbe.ParallelsCount);
			}

		}

		/// <summary>
		/// Enabling the timer restarts the tick-driven phase checks in
		/// timerMultiMeasurement_ProgressUpdater_Tick.
		/// </summary>
		private void StartProgressUpdaterTimer()
		{
			timerMultiMeasurement_ProgressUpdater.Enabled = true;
		}

		private void StopProgressUpdaterTimer()
		{
			timerMultiMeasurement_ProgressUpdater.Enabled = false;
		}

		/// <summary>
		/// Advances the timed measurement phases. Probe_Pump lasts TakeTime seconds and then goes
		/// to stabilization. Stabilization lasts StabilizingTime and then starts the measurement.
		/// Clean_Pump lasts WashingTime and then starts the next probe. WaitingForNextMeasurement
		/// starts the next measurement at once. The placement states wait for the autosampler.
		/// </summary>
		private void timerMultiMeasurement_ProgressUpdater_Tick(object sender, EventArgs e)
		{
			// A tick that was already queued when the timer was disabled is dropped here.
			if (timerMultiMeasurement_ProgressUpdater.Enabled == false)
			{
				return;
			}

			if (measurementHelper.IsStoppedOrPaused == true)
			{ 
				return;
			}

			// Losing the current method mid-run pauses with an error, because the phase durations
			// below are read from currentMethod.
			if (IsCurrentMethodValid() == false)
			{
				Measurements_PauseByError("Не выбран текущий метод");
				return;
			}

			if (measurementHelper.State == MeasurementState.Probe_Pump)
			{
				System.TimeSpan limit_time = System.TimeSpan.FromSeconds((double)currentMethod.TakeTime);
				DateTime start_time = measurementHelper.ProbePump_StartTime;
				// UpdateAnalysisStateProgressbar also redraws the phase bar; a result of 1.0 or
				// more means the full duration has elapsed.
				if (UpdateAnalysisStateProgressbar(limit_time, start_time, DateTime.Now) >= 1.0M)
				{
					// The timer is stopped before each transition, so a later tick cannot run the
					// same transition a second time.
					StopProgressUpdaterTimer();
					Measurements_SetStabilization();
					return;
				}
			}
			else if (measurementHelper.State == MeasurementState.Stabilization)
			{
				System.TimeSpan limit_time = System.TimeSpan.FromSeconds((double)currentMethod.StabilizingTime);
				DateTime start_time = measurementHelper.Stabilization_StartTime;
				if (UpdateAnalysisStateProgressbar(limit_time, start_time, DateTime.Now) >= 1.0M)
				{
					StopProgressUpdaterTimer();
					Measurements_StartMeasurement();
					return; 
				}
			}
			else if (measurementHelper.State == MeasurementState.Clean_Pump)
			{
				System.TimeSpan limit_time = System.TimeSpan.FromSeconds((double)currentMethod.WashingTime);
				DateTime start_time = measurementHelper.CleanPump_StartTime;
				if (UpdateAnalysisStateProgressbar(limit_time, start_time, DateTime.Now) >= 1.0M)
				{
					StopProgressUpdaterTimer();
					Measurements_StartNext();
					return;
				}
			}
			else if (measurementHelper.State == MeasurementState.WaitingForNextMeasurement)
			{
				StopProgressUpdaterTimer();
				Measurements_StartMeasurement();
				return;
			}
			else if ((measurementHelper.State == MeasurementState.Probe_Placement) ||
				(measurementHelper.State == MeasurementState.Clean_Placement))
			{
				//autosampler part

				if (Autosampler_IsEnabled == true)
				{
					//normal - start measurements only when command queue is empty
					//so measurement is started when autosampler comes to a planned position
					if (autosamplerBackend != null && autosamplerBackend.IsCommandQueueEmpty)
					{
						// The placement state decides which pump phase starts: probe placement
						// leads to probe pumping, washing placement to washing-solution pumping.
						if (measurementHelper.State == MeasurementState.Probe_Placement)
						{
							Measurements_SetProbePump();
						}
						else if (measurementHelper.State == MeasurementState.Clean_Placement)
						{
							Measurements_SetCleanPump();
						}
					}
				}
			}

			return;
		}

		/// <summary>
		/// returns progress in range [0.0M .. 1.0M] or above 1
		/// </summary>
		private decimal UpdateAnalysisStateProgressbar(TimeSpan desired_time, DateTime start_time, DateTime now)
		{
			// Divides elapsed ticks by the desired duration and maps the fraction onto
			// progressBarAnalysisState, clamped to its range. The unclamped fraction is returned.
			// Example: 10 s desired, 4 s elapsed gives 0.4, which is 40 on a 0–100 bar; 12 s
			// elapsed gives 1.2, the bar sits at 100, and the caller moves on.
			long t0 = desired_time.Ticks;
			// A zero or negative duration counts as already finished, which also avoids dividing
			// by zero.
			if (t0 <= 0)
			{
				progressBarAnalysisState.Value = progressBarAnalysisState.Maximum;
				return 1.0M;
			}

			// A start time in the future (negative elapsed time) is floored to zero progress.
			decimal progress_part = (decimal)Math.Max(0, (now - start_time).Ticks) / (decimal)t0;	 

			progressBarAnalysisState.Value = Math.Max(progressBarAnalysisState.Minimum,
				Math.Min(progressBarAnalysisState.Maximum,
					(int)(progressBarAnalysisState.Minimum + (decimal)(progressBarAnalysisState.Maximum - progressBarAnalysisState.Minimum) * progress_part)));

			return progress_part;
		}


		
		/// <summary>
		/// Any null along deviceCurrentStatus.Device makes the comparison false, so an unknown
		/// status counts as plasma off.
		/// </summary>
		private bool IsPlasmaWorking()
		{
			if (deviceCurrentStatus?.Device?.PlasmaStatus == PlasmaStatus.On)
			{
				return true;
			}

			return false;
		}

		private bool CheckStartRequirements_PlasmaWorking()
		{
			if (IsPlasmaWorking() == false)
			{
				MyMessageBox.ShowError("Перед измерениями необходимо запустить плазму", "Невозможно начать измерения");
				return false;
			}

			return true;
		}

		private bool CheckStartRequirements_CurrentMethodValid()
		{
			if (IsCurrentMethodValid() == false)
			{
				MyMessageBox.ShowError("Перед измерениями необходимо выбрать текущий метод", "Не выбран текущий метод");
				return false;
			}

			return true;
		}

		/// <summary>
		/// With the autosampler disabled there is nothing to check. When it is enabled, a missing
		/// washing tube blocks the start, while too few free tubes only asks for confirmation.
		/// </summary>
		private bool CheckStartRequirements_AutosamplerIfNeeded()
		{
			if (Autosampler_IsEnabled == true)
			{
				if (Autosampler_CheckWashingTubeIsAvailable() == false)
				{
					MyMessageBox.ShowError("Не удалось найти промывочную пробирку.\nИспользуйте какую-нибудь пробирку для промывки.", "Нет промывочной пробирки");
					return false;
				}

				if (Autosampler_CheckForNotOverflow() == false)
				{
					// Only an explicit Yes continues; No, Cancel or closing the dialog abort the
					// start.
					if (MyMessageBox.AskWarning(MessageBoxButtons.YesNoCancel,
						"Количество проб в списке больше, чем свободных пробирок в штативах автодозатора.\nБудет измерена только часть проб.\n\nВы действительно хотите продолжить запуск?",
						"Количество проб в списке больше, чем свободных пробирок автодозатора") != DialogResult.Yes)
					{
						return false;
					}
				}
			}

			return true;
		}


		/// <summary>
		/// The checks run in order (method, plasma, autosampler) and stop at the first failure, so
		/// the user sees at most one error dialog per attempt.
		/// </summary>
		private bool CheckStartRequirements()
		{
			if (CheckStartRequirements_CurrentMethodValid() == false)
			{
				return false;
			}

			if (CheckStartRequirements_PlasmaWorking() == false)
			{
				return false;	
			}

			if (CheckStartRequirements_AutosamplerIfNeeded() == false)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// One button serves three purposes: start when stopped, resume when paused, pause
		/// otherwise. The start requirements are checked for start and resume but not for pause,
		/// and the button caption is refreshed afterwards to match the new state.
		/// </summary>
		private void buttonMeasurementsStart_Click(object sender, EventArgs e)
		{
			if (measurementHelper.IsStopped == true)
			{
				if (CheckStartRequirements() == false)
				{
					return;
				}

				Measurements_Start();
			}
			else if (measurementHelper.IsPaused == true)
			{
				if (CheckStartRequirements() == false)
				{
					return;
				}

				Measurements_Unpause();
			}
			else
			{
				Measurements_PauseByUser();
			}

			GUI_UpdateMeasurementsButtons();
		}

		/// <summary>
		/// Returns false when no backend exists, so a missing backend counts as not enough tubes.
		/// </summary>
		private bool Autosampler_CheckForNotOverflow()
		{
			if (autosamplerBackend != null && autosamplerBackend.CheckForEnoughTubes(probeList.Count))
			{
				return true;
			}

			return false;
		}

		private bool Autosampler_CheckWashingTubeIsAvailable()
		{
			if (autosamplerBackend != null && autosamplerBackend.CheckWashingTubeIsAvailable())
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Caption and ImageKey follow the same three states that buttonMeasurementsStart_Click
		/// switches on.
		/// </summary>
		private void GUI_UpdateMeasurementsButtons()
		{
			if (measurementHelper.IsStopped == true)
			{
				buttonMeasurementsStart.Text = "Старт";
				buttonMeasurementsStart.ImageKey = "start";
			}
			else if (measurementHelper.IsPaused == true)
			{
				buttonMeasurementsStart.Text = "Продолжить";	
				buttonMeasurementsStart.ImageKey = "unpause";
			}
			else
			{
				buttonMeasurementsStart.Text = "Пауза";
				buttonMeasurementsStart.ImageKey = "pause";
			}
		}

		private void buttonMeasurementsStop_Click(object sender, EventArgs e)
		{
			Measurements_Stop();	
		}

		private void buttonMirrorTestFindZero_Click(object sender, EventArgs e)
		{
			if (icpDevice == null)
			{
				return;
			}

			try
			{
				icpDevice.Mirror_FindZero();
			}
			catch(Exception ex)
			{
				MessageBox_CommandToDeviceFailed(ex);
			}
		}

		private void buttonMirrorTestSetPosition_Click(object sender, EventArgs e)
		{
			if (icpDevice == null)
			{
				return;
			}

			// The numeric value is cast straight to ushort, the type Mirror_SetPosition takes.
			SetMirrorPositionNowWrapper((ushort)numMirrorTestSetPosition.Value);
		}

		/// <summary>
		/// Disables the radial choice when service settings forbid it and forces the axial view in
		/// that case. Setting axial Checked runs its CheckedChanged handler, which calls back here
		/// once more. Then only the chosen view's controls are enabled, and its picture switches to
		/// the active image.
		/// </summary>
		private void GUI_UpdateMirrorView()
		{
			if (serviceSettings.MirrorCalibration_AllowRadial == true)
			{
				radioButtonMirrorRadialView.Enabled = true;
			}
			else
			{
				radioButtonMirrorRadialView.Enabled = false;
				if (radioButtonMirrorRadialView.Checked == true)
				{
					radioButtonMirrorRadialView.Checked = false;
					radioButtonMirrorAxialView.Checked = true;
				}
			}

			bool EnableAxial = radioButtonMirrorAxialView.Checked;

			numMirrorAxialViewValue.Enabled = EnableAxial;
			trackBarMirrorAxialView.Enabled = EnableAxial;
			buttonMirrorAxialViewValueSetNow.Enabled = EnableAxial;
			pictureBoxMirrorAxialView.Image = EnableAxial ? Properties.Resources.PlasmaView1 : Properties.Resources.PlasmaView1_Off;

			bool EnableRadial = !EnableAxial;
			
			numMirrorRadialViewValue.Enabled = EnableRadial;
			trackBarMirrorRadialView.Enabled = EnableRadial;
			buttonMirrorRadialViewValueSetNow.Enabled = EnableRadial;
			pictureBoxMirrorRadialView.Image = EnableRadial ? Properties.Resources.PlasmaView2 : Properties.Resources.PlasmaView2_Off;
		}


		/// <summary>
		/// Moves the mirror to the method's axial or radial step position. Any device error is
		/// swallowed, and nothing happens without a valid method or a device.
		/// </summary>
		private void TryToApplyMirrorViewFromMethodSilently()
		{
			try
			{
				if (IsCurrentMethodValid() == true && icpDevice != null)
				{
					if (currentMethod.MirrorUseAxial)
					{
						icpDevice.Mirror_SetPosition((ushort)currentMethod.MirrorPositionStepsAxial);
					}
					else
					{
						icpDevice.Mirror_SetPosition((ushort)currentMethod.MirrorPositionStepsRadial);
					}
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// The suppression flag stops the two radio handlers from calling each other while one sets
		/// the other's Checked to the opposite value.
		/// </summary>
		private void radioButtonMirrorAxialView_CheckedChanged(object sender, EventArgs e)
		{
			if (suppressRadioButtonMirrorViews_CheckedChanged == true)
			{
				return;
			}

			suppressRadioButtonMirrorViews_CheckedChanged = true;
			radioButtonMirrorRadialView.Checked = !radioButtonMirrorAxialView.Checked;
			suppressRadioButtonMirrorViews_CheckedChanged = false;

			GUI_UpdateMirrorView();

			MethodValueChanged();
		}


		private void radioButtonMirrorRadialView_CheckedChanged(object sender, EventArgs e)
		{
			if (suppressRadioButtonMirrorViews_CheckedChanged == true)
			{
				return;
			}

			// When radial view is not allowed, changes on the radial button are ignored, which
			// also stops GUI_UpdateMirrorView's forced uncheck from starting another update.
			if (serviceSettings.MirrorCalibration_AllowRadial == false)
			{
				return;
			}

			suppressRadioButtonMirrorViews_CheckedChanged = true;
			radioButtonMirrorAxialView.Checked = !radioButtonMirrorRadialView.Checked;
			suppressRadioButtonMirrorViews_CheckedChanged = false;

			GUI_UpdateMirrorView();

			MethodValueChanged();
		}

		/// <summary>
		/// When calibration.From is above calibration.To, the trackbar position is reflected within
		/// the range so that the bar still grows in the same direction. Example: From 1000 and To
		/// 200 map real step 300 to 900. The map is its own inverse, so the reverse conversion uses
		/// the same formula.
		/// </summary>
		private static int MirrorView_ConvertStepsToTrackbar(MirrorCalibration calibration, int real_steps)
		{
			if (calibration.From < calibration.To) //not inverted
			{
				return real_steps;	
			}

			return calibration.From + calibration.To - real_steps;
		}


		private static int MirrorView_ConvertTrackbarToSteps(MirrorCalibration calibration, int track_steps)
		{
			if (calibration.From < calibration.To) //not inverted
			{
				return track_steps;	
			}

			return calibration.From + calibration.To - track_steps;
		}

		
		private void MirrorView_ApplyCalibrationToGUI()
		{
			MirrorView_ApplyCalibrationToGUI_Aux(serviceSettings.MirrorCalibrationAxial, mirrorViewStepsInGUIAxial, numMirrorAxialViewValue, trackBarMirrorAxialView);
			MirrorView_ApplyCalibrationToGUI_Aux(serviceSettings.MirrorCalibrationRadial, mirrorViewStepsInGUIRadial, numMirrorRadialViewValue, trackBarMirrorRadialView);
		}

		/// <summary>
		/// Sets the numeric box range in physical units and the trackbar range in steps from the
		/// calibration, then places the trackbar at set_value clamped into its range.
		/// </summary>
		private void MirrorView_ApplyCalibrationToGUI_Aux(MirrorCalibration calibration, int set_value, NumericUpDown num, TrackBar track)
		{
			decimal mmTo = MirrorCalibration.ConvertStepsToPhys(calibration, calibration.To);
			decimal mmFrom = MirrorCalibration.ConvertStepsToPhys(calibration, calibration.From);
			try
			{
				// Range changes can clamp the current values and raise ValueChanged; the flag
				// keeps those events from being taken as user edits.
				suppressMirrorViewValue_Events = true;

				// The bounds are set in an order that never leaves the new minimum above the old
				// maximum, or the new maximum below the old minimum, at any moment.
				if (mmFrom > num.Maximum)
				{
					num.Maximum = mmTo;
					num.Minimum = mmFrom;
				}
				else
				{
					num.Minimum = mmFrom;
					num.Maximum = mmTo;
				}

				num.Increment = calibration.StepSize;

				int trackFrom = calibration.IsInverted ? calibration.To : calibration.From;
				int trackTo = calibration.IsInverted ? calibration.From : calibration.To;

				if (trackFrom > track.Maximum)
				{
					track.Maximum = trackTo;
					track.Minimum = trackFrom;
				}
				else
				{
					track.Minimum = trackFrom;
					track.Maximum = trackTo;
				}
			}
			finally
			{
				suppressMirrorViewValue_Events = false;				
			}

			// This assignment runs outside the suppression, so when the value changes, the
			// trackbar handler updates the numeric box and the stored GUI step count.
			track.Value = Math.Min(Math.Max(MirrorView_ConvertStepsToTrackbar(calibration, set_value), track.Minimum), track.Maximum);
		}


		/// <summary>
		/// Converts the typed physical value to steps and moves the trackbar. When that changes the
		/// trackbar value, its handler sets the numeric box back to the value for that whole step
		/// and stores the steps.
		/// </summary>
		private void numMirrorAxialViewValue_ValueChanged(object sender, EventArgs e)
		{
			if (suppressMirrorViewValue_Events == true)
			{
				return;
			}

			int steps = MirrorCalibration.ConvertPhysToSteps(serviceSettings.MirrorCalibrationAxial, numMirrorAxialViewValue.Value);

			decimal phys = MirrorCalibration.ConvertStepsToPhys(serviceSettings.MirrorCalibrationAxial, steps);

			trackBarMirrorAxialView.Value = MirrorView_ConvertStepsToTrackbar(serviceSettings.MirrorCalibrationAxial, steps);

			MethodValueChanged();
		}

		private void trackBarMirrorAxialView_ValueChanged(object sender, EventArgs e)
		{
			if (suppressMirrorViewValue_Events == true)
			{
				return;
			}

			// The trackbar is the source of the stored step count; the numeric box is updated
			// under suppression so its own handler does not convert back.
			int steps = MirrorView_ConvertTrackbarToSteps(serviceSettings.MirrorCalibrationAxial, trackBarMirrorAxialView.Value);
			try
			{
				suppressMirrorViewValue_Events = true;
				numMirrorAxialViewValue.Value = MirrorCalibration.ConvertStepsToPhys(serviceSettings.MirrorCalibrationAxial, steps);
			}
			finally
			{
				suppressMirrorViewValue_Events = false;	
			}

			// mirrorViewStepsInGUIAxial is the value the Set-now button sends to the device and
			// the one MirrorView_ApplyCalibrationToGUI restores.
			mirrorViewStepsInGUIAxial = steps;

			MethodValueChanged();
		}

		/// <summary>
		/// Radial counterpart of the axial numeric handler, using the radial calibration.
		/// </summary>
		private void numMirrorRadialViewValue_ValueChanged(object sender, EventArgs e)
		{
			if (suppressMirrorViewValue_Events == true)
			{
				return;
			}

			int steps = MirrorCalibration.ConvertPhysToSteps(serviceSettings.MirrorCalibrationRadial, numMirrorRadialViewValue.Value);

			decimal phys = MirrorCalibration.ConvertStepsToPhys(serviceSettings.MirrorCalibrationRadial, steps);

			trackBarMirrorRadialView.Value = MirrorView_ConvertStepsToTrackbar(serviceSettings.MirrorCalibrationRadial, steps);

			MethodValueChanged();
		}

		/// <summary>
		/// Radial counterpart of the axial trackbar handler; it stores mirrorViewStepsInGUIRadial.
		/// </summary>
		private void trackBarMirrorRadialView_ValueChanged(object sender, EventArgs e)
		{
			if (suppressMirrorViewValue_Events == true)
			{
				return;
			}

			int steps = MirrorView_ConvertTrackbarToSteps(serviceSettings.MirrorCalibrationRadial, trackBarMirrorRadialView.Value);
			try
			{
				suppressMirrorViewValue_Events = true;
				numMirrorRadialViewValue.Value = MirrorCalibration.ConvertStepsToPhys(serviceSettings.MirrorCalibrationRadial, steps);
			}
			finally
			{
				suppressMirrorViewValue_Events = false;				
			}

			mirrorViewStepsInGUIRadial = steps;

			MethodValueChanged();

		}

		/// <summary>
		/// Reports a device failure in a dialog and returns false; icpDevice must be set before
		/// calling.
		/// </summary>
		private bool SetMirrorFindZeroNowWrapper()
		{
			try
			{
				icpDevice.Mirror_FindZero();				
			}
			catch (Exception ex)
			{
				MessageBox_CommandToDeviceFailed(ex);				
				return false;
			}

			return true;
		}

		/// <summary>
		/// Same contract as SetMirrorFindZeroNowWrapper: an error dialog and false on failure, true
		/// otherwise.
		/// </summary>
		private bool SetMirrorPositionNowWrapper(ushort position)
		{
			try
			{
				icpDevice.Mirror_SetPosition(position);
			}
			catch (Exception ex)
			{
				MessageBox_CommandToDeviceFailed(ex);				
				return false;
			}

			return true;
		}


		private void buttonMirrorAxialViewValueSetNow_Click(object sender, EventArgs e)
		{
			if (icpDevice == null)
			{
				return;
			}

			// Sends the step count last stored by the trackbar handler, not a fresh conversion
			// from the numeric box.
			SetMirrorPositionNowWrapper((ushort)mirrorViewStepsInGUIAxial);
		}

		private void buttonMirrorRadialViewValueSetNow_Click(object sender, EventArgs e)
		{
			if (icpDevice == null)
			{
				return;
			}

			SetMirrorPositionNowWrapper((ushort)mirrorViewStepsInGUIRadial);
		}

		private void pictureBoxMirrorAxialView_Click(object sender, EventArgs e)
		{
			radioButtonMirrorAxialView.Checked = true;
		}

		/// <summary>
		/// Clicking the radial picture does nothing when radial view is not allowed, matching the
		/// disabled radio button.
		/// </summary>
		private void pictureBoxMirrorRadialView_Click(object sender, EventArgs e)
		{
			if (serviceSettings.MirrorCalibration_AllowRadial == true)
			{
				radioButtonMirrorRadialView.Checked = true;
			}
		}

		/// <summary>
		/// A name counts as a blank when, after trimming, it matches either the English or the
		/// local blank name, ignoring case.
		/// </summary>
		private bool IsBlankName(string probe_name)
		{
			if (string.Compare(probe_name?.Trim(), BlankProbeNameEng, ignoreCase: true) == 0)
			{
				return true;
			}

			if (string.Compare(probe_name?.Trim(), BlankProbeName, ignoreCase: true) == 0)
			{
				return true;
			}

			return false;
		}

		private void buttonAutosampler_Click(object sender, EventArgs e)
		{
			if (Autosampler_IsEnabled == true)
			{
				FormAutosampler_Toggle();
			}
		}

		private bool Autosampler_IsEnabled
		{
			get
			{
				return autosamplerEnabled;
			}
		}

		/// <summary>
		/// Creates the backend, subscribes to its events, initialises it and pushes the tube
		/// selection to it only when the autosampler was off. A connection attempt follows on every
		/// call while it is disconnected, so calling this again retries the connection.
		/// </summary>
		private void Autosampler_Enable()
		{
			if (autosamplerEnabled == false)
			{
				autosamplerBackend = new AutosamplerBackend { IPAddress = serviceSettings.Autosampler_IPAddress, IPPort = serviceSettings.Autosampler_IPPort };
				autosamplerBackend.StatusRead += OnAutoSamplerStatusRead_OnSecondThread;
				autosamplerBackend.PausedByError += OnAutoSamplerPausedByError_OnSecondThread;

				autosamplerBackend?.Autosampler_Init();

				Autosampler_CopySelectionToField();
				Autosampler_UpdateField();
			}

			if (autosamplerBackend != null && autosamplerBackend.IsConnected == false)
			{
				autosamplerBackend.TryToConnectSilently();
			}
			
			autosamplerEnabled = true;
			GUI_UpdateAutosamplerButton();
		}

		/// <summary>
		/// Backend events arrive off the UI thread. Invoke runs the handler on the UI thread and
		/// waits for it, and any exception is caught so it does not escape into the backend's
		/// thread.
		/// </summary>
		private void OnAutoSamplerPausedByError_OnSecondThread(object sender, ExceptionEventArgs e)
		{
			try
			{

				if (InvokeRequired)
				{
					Invoke(new MethodInvoker(()=>{
							OnAutosamplerPausedByError(e?.Exception);
					}));
					return;
				}
				else
				{
					OnAutosamplerPausedByError(e?.Exception);
				}

			}
			catch (Exception ex)
			{
				string s = ex.Message;
			}
		}

		/// <summary>
		/// Builds an error text, adding the exception message when there is one. The measurement is
		/// paused only when it is running or already paused; the autosampler is paused in every
		/// case.
		/// </summary>
		private void OnAutosamplerPausedByError(Exception exception)
		{
			try
			{
				string exception_message = exception?.Message;

				string error_message = string.Empty;

				if (string.IsNullOrEmpty(exception_message))
				{
					error_message = "Ошибка автосэмплера";
				}
				else
				{					
					error_message = "Ошибка автосэмплера: " + exception_message;
				}

				if (measurementHelper.IsStopped == false)
				{
					Measurements_PauseByError(error_message);
				}				

				Autosampler_Measurements_Pause();
			}
			catch (Exception ex)
			{
				string s = ex.Message;
			}
		}




		/// <summary>
		/// The flag is cleared first, so status events that are still in flight are dropped by
		/// OnAutoSamplerStatusRead_OnSecondThread. The form is closed and the handlers removed
		/// before the backend is de-initialised and released.
		/// </summary>
		private void Autosampler_Disable()
		{
			bool prev_enabled = autosamplerEnabled;

			autosamplerEnabled = false;
			if (prev_enabled == true)
			{
				FormAutosampler_Close();

				if (autosamplerBackend != null)
				{
					autosamplerBackend.StatusRead -= OnAutoSamplerStatusRead_OnSecondThread;
					autosamplerBackend.PausedByError -= OnAutoSamplerPausedByError_OnSecondThread;


					autosamplerBackend.Autosampler_DeInit();
					autosamplerBackend = null;
				}
			}


			GUI_UpdateAutosamplerButton();
		}

		/// <summary>
		/// Status events are ignored once the autosampler is disabled, then marshalled onto the UI
		/// thread the same way as the error event.
		/// </summary>
		private void OnAutoSamplerStatusRead_OnSecondThread(object sender, StatusReadEventArgs e)
		{
			try
			{
				if (autosamplerEnabled == false)
				{
					return;	
				}

				if (InvokeRequired)
				{
					Invoke(new MethodInvoker(() => {
						OnAutosamplerStatusRead(e?.Status);
					}));
					return;
				}
				else
				{
					OnAutosamplerStatusRead(e?.Status);
				}
			}
			catch (Exception ex)
			{
				string s = ex.Message;
			}
		}

		/// <summary>
		/// While a run is active, error states reported by CheckForStatusErrors are counted in a
		/// row, and any good status resets the count. The run pauses when the count reaches
		/// AutosamplerWrongStateTimes_Limit; with a limit of 3, a single bad reading is tolerated
		/// but three in a row pause. The form receives a clone of the status in every case.
		/// </summary>
		private void OnAutosamplerStatusRead(AutoSampler2DStatus status)
		{
			try
			{
				if (autosamplerEnabled && autosamplerBackend != null && measurementHelper.IsStoppedOrPaused == false)
				{
					string error_message = string.Empty;

					if (autosamplerBackend.CheckForStatusErrors(status, out error_message) == false)
					{
						autosamlerWrongStateTimes ++;

						if (autosamlerWrongStateTimes >= AutosamplerWrongStateTimes_Limit)
						{
							OnAutosamplerPausedByError(new Exception(error_message));	
						}
					}
					else
					{
						autosamlerWrongStateTimes = 0;
					}
				}

				formAutosampler?.UpdateStatus(status?.Clone());
				GUI_UpdateAutosamplerConnection();
			}
			catch (Exception ex)
			{
				string s = ex.Message;
			}
		}


		/// <summary>
		/// Event handlers are removed before Close, so FormAutoSampler_FormClosing does not run for
		/// this programmatic close; the field is then cleared so the next toggle creates a new
		/// form.
		/// </summary>
		private void FormAutosampler_Close()
		{
			if (formAutosampler != null)
			{
				formAutosampler.Visible = false;
				formAutosampler.SetAutosamplerBackend(null);
				formAutosampler.FormClosing -= FormAutoSampler_FormClosing;
				formAutosampler.SelectionChanged -= formAutoSampler_SelectionChanged;
				formAutosampler.TubesSettingsChanged -= formAutoSampler_TubesSettingsChanged;
				formAutosampler.MoveOrderChanged -= formAutoSampler_MoveOrderChanged;

				formAutosampler.Close();
				formAutosampler = null;
			}
		}

		/// <summary>
		/// The first call creates and shows the form, and later calls hide or show that same
		/// instance. Errors are shown in a dialog.
		/// </summary>
		private void FormAutosampler_Toggle()
		{
			try
			{
				if (formAutosampler == null)
				{
					FormAutosampler_CreateAndShow();
				}
				else if (formAutosampler.Visible == true)
				{
					formAutosampler.Visible = false;
				}
				else
				{
					formAutosampler.Visible = true;
				}
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}			
		}

		/// <summary>
		/// Only creates the form when none exists; an existing form, hidden or not, is left as it
		/// is.
		/// </summary>
		private void FormAutosampler_ShowIfFirstTime()
		{
			try
			{
				if (formAutosampler == null)
				{
					FormAutosampler_CreateAndShow();
				}
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}
		}

	}
}
