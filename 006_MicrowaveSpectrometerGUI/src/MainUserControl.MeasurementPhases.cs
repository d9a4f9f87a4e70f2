/*
 * Runs a list of samples as a sequence of phases held in measurementHelper: placing the sampling
 * tube in a sample or in wash solution, fast pumping, plasma stabilisation, measurement, and
 * waiting before the next repeat of the same sample. Each phase setter stops the progress timer,
 * records the new state, locks the sample grid, adjusts the pump and restarts the timer. The timer
 * tick compares elapsed time with the current method's durations, or polls the autosampler's
 * command queue, and calls the next setter. Stop and the two pause paths undo this in a fixed
 * order and then refresh the view. The sample due next is always recomputed from probeList rather
 * than stored. The mirror controls keep the axial and radial radio buttons mutually exclusive and
 * map calibrated step counts to trackbar positions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AtomNET;
using AtomPluginNet;
using AuxiliaryStuffNet;
using Stuff;
using System.IO.Ports;
using HardwareDevice_Microwave;


namespace MicrowaveSpectrometerGUI
{
	public partial class MainUserControl : AtomPluginNetBaseClass
	{
        /// <summary>
        /// Ends the run entirely. The helper is stopped first so that GUI_UpdateAnalysis at the end
        /// reads the stopped state, hides the total-progress table and shows the Start caption.
        /// </summary>
        private void Measurements_Stop()
        {
            measurementHelper.Stop();
            StopProgressUpdaterTimer();
            // The pump is stopped only when the current method has PumpAutoStop set. Device errors
            // are swallowed here because the run is ending anyway.
            StopPumpSilentlyIfNeeded();
            ResetParallelsMeasuredState();
            ResetPreviousProbeMeasuredIndex();
            // Editing the sample list is allowed only while stopped or paused. Every active phase
            // setter turns it off again.
            ProbesGrid_SetEditAllowed(true);
            // Returns false without calling middleMan when the mode was never entered, so stopping
            // twice has no extra effect.
            MultipleMeasurements_Stop();
            Autosampler_Measurements_Stop();
            GUI_UpdateAnalysis();
        }

        /// <summary>
        /// Resumes a paused run. It re-enters multiple-measurement mode before the autosampler is
        /// unpaused, and then hands control to Measurements_StartNext.
        /// </summary>
        public void Measurements_Unpause()
        {
            MultipleMeasurements_Start();
            Autosampler_Measurements_Unpause();
            // Stopping the timer keeps a tick from an earlier phase from acting on the state while
            // it is being replaced.
            StopProgressUpdaterTimer();
            // The state is set to Measurement before Measurements_StartNext runs, so the helper is
            // no longer paused when the next step is chosen.
            measurementHelper.Set(MeasurementState.Measurement);
            ProbesGrid_SetEditAllowed(false);
            ResetPreviousProbeMeasuredIndex();
            Measurements_StartNext();
        }

        /// <summary>
        /// Same teardown as the error pause, differing only in the helper call. The view then shows
        /// the plain pause message instead of the stored error text.
        /// </summary>
        public void Measurements_PauseByUser()
        {
            // Going by the view code, a user pause is told apart from an error pause by
            // IsPausedByError, and both set IsPaused.
            measurementHelper.PauseByUser();
            StopProgressUpdaterTimer();
            StopPumpSilentlyIfNeeded();
            ProbesGrid_SetEditAllowed(true);
            MultipleMeasurements_Stop();
            Autosampler_Measurements_Pause();
            ResetPreviousProbeMeasuredIndex();
            GUI_UpdateAnalysis();
        }

        /// <summary>
        /// Central failure exit for every phase. error_message is kept by the helper and shown on a
        /// coral background by GUI_UpdateAnalysisCommands under the pause heading.
        /// </summary>
        public void Measurements_PauseByError(string error_message)
        {
            measurementHelper.PauseByError(error_message);
            StopProgressUpdaterTimer();
            StopPumpSilentlyIfNeeded();
            ProbesGrid_SetEditAllowed(true);
            MultipleMeasurements_Stop();
            Autosampler_Measurements_Pause();
            ResetPreviousProbeMeasuredIndex();
            GUI_UpdateAnalysis();
        }

        /// <summary>
        /// Each autosampler wrapper does nothing when the autosampler is disabled. The backend and
        /// the form are checked for null separately, so either can be absent. The form is refreshed
        /// after the backend call so it shows the state the backend now holds.
        /// </summary>
        public void Autosampler_Measurements_Start()
        {
            if (Autosampler_IsEnabled == false)
                return;
            if (autosamplerBackend != null)
                autosamplerBackend.MeasurementsStart();
            if (formAutosampler != null)
                formAutosampler.UpdateMeasurementsState();
        }

        public void Autosampler_Measurements_Stop()
        {
            if (Autosampler_IsEnabled == false)
                return;
            if (autosamplerBackend != null)
                autosamplerBackend.MeasurementsStop();
            if (formAutosampler != null)
                formAutosampler.UpdateMeasurementsState();
        }

        public void Autosampler_Measurements_Pause()
        {
            if (Autosampler_IsEnabled == false)
                return;
            if (autosamplerBackend != null)
                autosamplerBackend.MeasurementsPause();
            if (formAutosampler != null)
                formAutosampler.UpdateMeasurementsState();
        }

        public void Autosampler_Measurements_Unpause()
        {
            if (Autosampler_IsEnabled == false)
                return;
            if (autosamplerBackend != null)
                autosamplerBackend.MeasurementsUnpause();
            if (formAutosampler != null)
                formAutosampler.UpdateMeasurementsState();
        }

        /// <summary>
        /// Returns true only when this call entered the mode. It returns false if the mode is
        /// already active or middleMan reports a negative result, and in both cases the flag is
        /// left as it was.
        /// </summary>
        public bool MultipleMeasurements_Start()
        {
            if (multipleMeasurementsStarted)
                return false;

            // A negative return value from middleMan is treated as failure, so the flag stays
            // false and a later stop will not try to end the mode.
            if (middleMan.APPLICATION_BeginMeasurementMode_MultipleMeasurements() < 0)
                return false;
            multipleMeasurementsStarted = true;
            return true;
        }

        /// <summary>
        /// Mirror of MultipleMeasurements_Start. It calls EndMeasurementMode only when the flag
        /// says the mode was entered, then clears the flag.
        /// </summary>
        public bool MultipleMeasurements_Stop()
        {
            if (!multipleMeasurementsStarted)
                return false;

            middleMan.APPLICATION_EndMeasurementMode();
            multipleMeasurementsStarted = false;
            return true;
        }

        /// <summary>
        /// Reached from the timer when stabilisation time has elapsed or when waiting for the next
        /// repeat. It checks the method and the plasma, sets the normal pump speed, decides blank
        /// or simple, refreshes calibration and requests the measurement. Every failure becomes an
        /// error pause.
        /// </summary>
        public void Measurements_StartMeasurement()
        {
            if (!IsCurrentMethodValid())
            {
                Measurements_PauseByError("Не выбран текущий метод");
                return;
            }

            // The plasma is checked again here, not only at Start, because it can go out during a
            // long run.
            if (IsPlasmaWorking() == false)
            {
                Measurements_PauseByError("Плазма не горит!\nЗажгите плазму и продолжите измерения.");
                return;
            }

            try
            {
                // Restores the method's normal pump speed before measuring, since the pumping
                // phase may have switched the pump to fast.
                microwaveDevice.SetPumpSpeed(currentMethod.PumpSpeed);
            }
            catch (Exception exc)
            {
                MessageBox_CommandToDeviceFailed(exc);
                Measurements_PauseByError("Ошибка установки скорости насоса");
                return;
            }

            measurementHelper.Set(MeasurementState.Measurement);
            GUI_UpdateAnalysis();

            bool is_blank_measurement = false;
            // If no sample is due, the value is null and the measurement is requested as a simple
            // one, not a blank.
            int? current_probe_index = WhatProbeShouldBeMeasuredNow();
            if (current_probe_index.HasValue)
            {
                var current_probe = probeList[current_probe_index.Value];
                if (current_probe.IsBlank)
                    is_blank_measurement = true;
            }

            // Calibration is refreshed after the blank decision and before the request, so the new
            // measurement uses it.
            middleMan.Device_RefreshCalibrationIfNeeded();

            // RunMeasurementNow returns false when an exposition is already running, when the
            // start call reports failure, or when it throws. The pause message then says whether
            // the blank or a normal start failed.
            if (RunMeasurementNow(is_blank_measurement) == false)
            {
                string error_message = is_blank_measurement ? "Не удалось измерить бланк" : "Не удалось выполнить запуск измерений";
                Measurements_PauseByError(error_message);
                return;
            }
        }
        
        /// <summary>
        /// Enters the phase where the sampling tube goes into the sample's tube. With the
        /// autosampler, a move command is queued and the timer waits for the queue to empty.
        /// Without it, the timer stays off and the view shows the Continue panel for the operator.
        /// </summary>
        private void Measurements_SetProbePlacement()
        {
            if (!IsCurrentMethodValid())
            {
                Measurements_PauseByError("Не выбран текущий метод");
                return;
            }

            // Timer off before the state change, so a pending tick cannot run a pumping or
            // stabilisation transition on the old state.
            StopProgressUpdaterTimer();
            // The pump may be stopped while the tube is moved between tubes, but only if the
            // method asks for automatic stop.
            StopPumpSilentlyIfNeeded();

            measurementHelper.Set(MeasurementState.Probe_Placement);
            ProbesGrid_SetEditAllowed(false);

            if (Autosampler_IsEnabled)
            {
                if (Autosampler_SendMoveToProbeCommands() == false)
                {
                    Measurements_PauseByError("Не удалось задать команды автосэмплеру");
                    return;
                }

                // The tick handler advances from placement to pumping once
                // autosamplerBackend.IsCommandQueueEmpty becomes true.
                StartProgressUpdaterTimer();
                //нажатие на «Продолжить» не требуется.
            }

            GUI_UpdateAnalysis();
        }

        /// <summary>
        /// Same flow as sample placement, but the target is the nearest wash tube and the next
        /// phase is Clean_Pump.
        /// </summary>
        private void Measurements_SetCleanPlacement()
        {
            if (!IsCurrentMethodValid())
            {
                Measurements_PauseByError("Не выбран текущий метод");
                return;
            }

            StopProgressUpdaterTimer();
            StopPumpSilentlyIfNeeded();

            measurementHelper.Set(MeasurementState.Clean_Placement);
            ProbesGrid_SetEditAllowed(false);

            if (Autosampler_IsEnabled)
            {
                //команда на перемещение в промывку, нажатие на «Продолжить» не требуется
                if (Autosampler_SendMoveToCleanCommands() == false)
                {
                    Measurements_PauseByError("Не удалось переместиться к промывке");
                    return;
                }

                StartProgressUpdaterTimer();
            }

            GUI_UpdateAnalysis();
        }

        /// <summary>
        /// Returns true only when a move command for the due sample was accepted. It returns false
        /// when the backend is missing or busy, when no sample is due (including a due sample
        /// outside the autosampler's field), when the command is refused, or on any exception.
        /// </summary>
        private bool Autosampler_SendMoveToProbeCommands()
        {
            try
            {
                if (autosamplerBackend == null)
                    return false;
                if (autosamplerBackend.IsReadyForNewCommandSequence == false)
                    return false;

                // WhatProbeShouldBeMeasuredNow already returns null for a due sample the
                // autosampler cannot reach, so that case also ends in false and an error pause.
                int? current_probe = WhatProbeShouldBeMeasuredNow();
                if (current_probe.HasValue)
                {
                    if (autosamplerBackend.AddCommand_MoveIntoTubeProbeIndex(current_probe.Value))
                        return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same guard pattern as the sample move. Any exception from the backend becomes a false
        /// return, which the caller turns into an error pause.
        /// </summary>
        private bool Autosampler_SendMoveToCleanCommands()
        {
            try
            {
                if (autosamplerBackend == null)
                    return false;
                if (autosamplerBackend.IsReadyForNewCommandSequence == false)
                    return false;

                if (autosamplerBackend.AddCommand_MoveIntoNearestCleanTube())
                    return true;

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Stabilisation has no device action of its own except undoing turbo. The pump speed goes
        /// back to normal only when the method used turbo intake, because only then did the pumping
        /// phase switch to fast.
        /// </summary>
        private void Measurements_SetStabilization()
        {
            if (!IsCurrentMethodValid())
            {
                Measurements_PauseByError("Не выбран текущий метод");
                return;
            }

            StopProgressUpdaterTimer();

            measurementHelper.Set(MeasurementState.Stabilization);
            ProbesGrid_SetEditAllowed(false);

            if (currentMethod.TakeTurbo)
            {
                try
                {
                    microwaveDevice.SetPumpSpeed(currentMethod.PumpSpeed);
                }
                catch (Exception exc)
                {
                    MessageBox_CommandToDeviceFailed(exc);
                    Measurements_PauseByError("Ошибка установки скорости насоса");
                    return;
                }
            }

            // The tick measures elapsed time from measurementHelper.Stabilization_StartTime
            // against the method's StabilizingTime, then starts the measurement.
            StartProgressUpdaterTimer();
            GUI_UpdateAnalysis();
        }

        /// <summary>
        /// Picks the first sample in list order whose ParallelsDone differs from ParallelsCount.
        /// For example, with samples at 3 of 3, 1 of 3 and 0 of 2 done, the result is index 1. It
        /// returns null for a null list, when everything is done, or when the autosampler is on and
        /// that index is outside its field.
        /// </summary>
        public int? WhatProbeShouldBeMeasuredNow()
        {
            if (probeList == null)
                return null;

            // -1 means no unfinished sample has been found yet.
            int first_index_not_done = -1;
            for (int i = 0; i < probeList.Count; i++)
            {
                var probe = probeList[i];
                if (probe.ParallelsDone != probe.ParallelsCount)
                {
                    first_index_not_done = i;
                    break;
                }
            }

            if (first_index_not_done == -1)
                return null;

            // With the autosampler on, a due sample outside the field gives null. Later samples
            // are not considered, so the run waits on that sample instead of skipping ahead.
            if (autosamplerEnabled)
            {
                if (autosamplerBackend == null)
                    return null;
                if (!autosamplerBackend.IsProbeIndexInField(first_index_not_done))
                    return null;
            }

            return first_index_not_done;
        }

        /// <summary>
        /// Fast intake of the sample. The fast pump speed is set only when the method's TakeTurbo
        /// is on; otherwise the pump keeps its current speed. The tick then times this phase
        /// against TakeTime.
        /// </summary>
        private void Measurements_SetProbePump()
        {
            if (!IsCurrentMethodValid())
            {
                Measurements_PauseByError("Не выбран текущий метод");
                return;
            }

            StopProgressUpdaterTimer();

            measurementHelper.Set(MeasurementState.Probe_Pump);
            ProbesGrid_SetEditAllowed(false);

            if (currentMethod.TakeTurbo)
            {
                try
                {
                    microwaveDevice.SetPumpSpeedToFast();
                }
                catch (Exception exc)
                {
                    MessageBox_CommandToDeviceFailed(exc);
                    Measurements_PauseByError("Ошибка установки скорости насоса");
                    return;
                }
            }

            StartProgressUpdaterTimer();
            GUI_UpdateAnalysis();
        }

        /// <summary>
        /// Wash pumping, controlled by WashingTurbo. The tick times it against WashingTime and then
        /// calls Measurements_StartNext rather than measuring.
        /// </summary>
        private void Measurements_SetCleanPump()
        {
            if (!IsCurrentMethodValid())
            {
                Measurements_PauseByError("Не выбран текущий метод");
                return;
            }

            StopProgressUpdaterTimer();

            measurementHelper.Set(MeasurementState.Clean_Pump);
            ProbesGrid_SetEditAllowed(false);

            if (currentMethod.WashingTurbo)
            {
                try
                {
                    microwaveDevice.SetPumpSpeedToFast();
                }
                catch (Exception exc)
                {
                    MessageBox_CommandToDeviceFailed(exc);
                    Measurements_PauseByError("Ошибка установки скорости насоса");
                    return;
                }
            }

            StartProgressUpdaterTimer();
            GUI_UpdateAnalysis();
        }

        /// <summary>
        /// Used between repeats of the same sample. The normal pump speed is set, and the very next
        /// tick starts the measurement without any timed delay.
        /// </summary>
        private void Measurements_SetWaitingForNextMeasurement()
        {
            StopProgressUpdaterTimer();

            measurementHelper.Set(MeasurementState.WaitingForNextMeasurement);
            ProbesGrid_SetEditAllowed(false);

            try
            {
                microwaveDevice.SetPumpSpeed(currentMethod.PumpSpeed);
            }
            catch (Exception exc)
            {
                MessageBox_CommandToDeviceFailed(exc);
                Measurements_PauseByError("Ошибка установки скорости насоса");
                return;
            }

            StartProgressUpdaterTimer();
            GUI_UpdateAnalysis();
        }

        /// <summary>
        /// Sets the normal speed only when a valid method exists. A device error is ignored without
        /// a message.
        /// </summary>
        public void TryToSetNormalPumpSpeedSilently()
        {
            if (IsCurrentMethodValid())
            {
                try
                {
                    microwaveDevice.SetPumpSpeed(currentMethod.PumpSpeed);
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// The validity check sits inside the try, so an exception from either the check or
        /// StopPump is swallowed. Stop and pause paths rely on this so they cannot fail partway.
        /// </summary>
        public void StopPumpSilentlyIfNeeded()
        {
            try
            {
                if (IsCurrentMethodValid())
                {
                    if (currentMethod.PumpAutoStop)
                        microwaveDevice.StopPump();
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Inside this method, result holds a failure flag. MAIN_StartMeasurement's return value is
        /// negated, so a false from that call means success. For example, a false return gives
        /// result false, measurementRequested stays true, and the method returns true.
        /// </summary>
        private bool RunMeasurementNow(bool is_blank)
        {
            // A new start is refused while an exposition is in progress, and measurementRequested
            // is left untouched.
            if (isExpositionInProgress)
                return false;

            bool result = false;

            try
            {
                // The flag is raised before the start call, so it is already set during the call
                // and stays set only when the start did not fail.
                measurementRequested = true;
                if (is_blank)
                    result = !middleMan.MAIN_StartMeasurement(MeasurementStartType.Blank);
                else
                    result = !middleMan.MAIN_StartMeasurement(MeasurementStartType.Normal);
            }
            catch (Exception)
            {
                // An exception counts as a failed start.
                result = true;
            }

            if (result == true)
                measurementRequested = false;

            return (!result);
        }

        /// <summary>
        /// Refreshes the command panel, the grid, the totals and the Start button caption, in that
        /// order. Every phase change calls it last, after the state is set.
        /// </summary>
        private void GUI_UpdateAnalysis()
        {
            GUI_UpdateAnalysisCommands();
            GUI_UpdateGridProbesView();
            GUI_UpdateTotalProgress();
            GUI_UpdateMeasurementsButtons();
        }

        /// <summary>
        /// Chooses the message, background colour and visible panels from the helper's state. The
        /// first chain covers stopped, paused, placement, pumping and stabilisation. A separate
        /// chain for Measurement and WaitingForNextMeasurement runs after it and overwrites
        /// whatever the first chain set.
        /// </summary>
        private void GUI_UpdateAnalysisCommands()
        {
            if (measurementHelper.IsStopped)
                tableMeasurementProgressTotal.Visible = false;
            else
                tableMeasurementProgressTotal.Visible = true;

            if (measurementHelper.IsStopped)
            {
                // A finished run shows the plasma-off panel in green. A stopped run that is not
                // finished shows the start hint instead.
                if (measurementHelper.IsStoppedBecauseFinished)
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
            else if (measurementHelper.IsPaused)
            {
                if (measurementHelper.IsPausedByError)
                {
                    // The stored error text is appended under the pause heading.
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
            else if (measurementHelper.IsWaitingForTakerPlacement)
            {
                tableMeasurementsProgressCommandsInner.BackColor = Color.LightCyan;
                // With the autosampler, the text describes an automatic move and the Continue
                // panel stays hidden because the timer advances the phase. Tube numbers are shown
                // 1-based, so index 0 appears as tube 1.
                if (Autosampler_IsEnabled)
                {
                    if (measurementHelper.State == MeasurementState.Probe_Placement)
                    {
                        // When no sample is due, the label keeps its previous text.
                        int? current_probe = WhatProbeShouldBeMeasuredNow();
                        if (current_probe.HasValue)
                        {
                            if (probeList[current_probe.Value].IsBlank)
                                labelAnalysisCommandText.Text = string.Format("Перемещение пробозаборника\nв пробирку №{0} с бланком", current_probe.Value + 1);
                            else
                                labelAnalysisCommandText.Text = string.Format("Перемещение пробозаборника\nв пробирку №{0} (проба «{1}»)", current_probe.Value + 1, probeList[current_probe.Value].Name);
                        }
                    }
                    else if (measurementHelper.State == MeasurementState.Clean_Placement)
                    {
                        labelAnalysisCommandText.Text = "Перемещение пробозаборника\nв промывочный раствор";
                    }

                    panelAnalysisCommandContinue.Visible = false;
                    panelAnalysisCommandProgressor.Visible = false;
                    panelAnalysisCommandPlasmaOff.Visible = false;
                }
                else
                {
                    // Without the autosampler, the operator is asked to move the tube, and
                    // Continue is shown because nothing advances this phase automatically.
                    if (measurementHelper.State == MeasurementState.Probe_Placement)
                    {
                        int? current_probe = WhatProbeShouldBeMeasuredNow();
                        if (current_probe.HasValue)
                        {
                            if (probeList[current_probe.Value].IsBlank)
                                labelAnalysisCommandText.Text = string.Format("Опустите капилляр пробозаборника\nв пробирку №{0} с бланком", current_probe.Value + 1);
                            else
                                labelAnalysisCommandText.Text = string.Format("Опустите капилляр пробозаборника\nв пробирку №{0} (проба «{1}»)", current_probe.Value + 1, probeList[current_probe.Value].Name);
                        }
                    }
                    else if (measurementHelper.State == MeasurementState.Clean_Placement)
                    {
                        labelAnalysisCommandText.Text = "Опустите капилляр пробозаборника\nв промывочный раствор";
                    }

                    panelAnalysisCommandContinue.Visible = true;
                    panelAnalysisCommandProgressor.Visible = false;
                    panelAnalysisCommandPlasmaOff.Visible = false;
                }                
            }
            else if (measurementHelper.IsPumping)
            {
                // Both pumping phases show the progress panel. The label names the sample or
                // blank, or the wash solution for Clean_Pump.
                tableMeasurementsProgressCommandsInner.BackColor = Color.PaleGreen;

                if (measurementHelper.State == MeasurementState.Probe_Pump)
                {
                    int? current_probe = WhatProbeShouldBeMeasuredNow();
                    if (current_probe.HasValue)
                    {
                        if (probeList[current_probe.Value].IsBlank)
                            labelAnalysisCommandText.Text = "Идёт ускоренная прокачка\nбланка";
                        else
                            labelAnalysisCommandText.Text = "Идёт ускоренная прокачка\nпробы «" + probeList[current_probe.Value].Name + "»";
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
            else if (measurementHelper.State == MeasurementState.Stabilization)
            {
                // Stabilisation shows the progress panel and hides Continue and plasma-off.
                tableMeasurementsProgressCommandsInner.BackColor = Color.Honeydew;
                labelAnalysisCommandText.Text = "Идёт стабилизация плазмы\nперед измерением";

                panelAnalysisCommandContinue.Visible = false;
                panelAnalysisCommandProgressor.Visible = true;
                panelAnalysisCommandPlasmaOff.Visible = false;
            }

            // This block is separate from the chain above, so in these two states it sets the
            // final text and colour and hides all three panels.
            if (measurementHelper.State == MeasurementState.Measurement)
            {
                tableMeasurementsProgressCommandsInner.BackColor = Color.SkyBlue;

                int? current_probe = WhatProbeShouldBeMeasuredNow();
                if (current_probe.HasValue)
                {
                    var current_probe_full = probeList[current_probe.Value];
                    if (current_probe_full.IsBlank)
                        labelAnalysisCommandText.Text = "Идёт измерение\nбланка";
                    else
                        labelAnalysisCommandText.Text = "Идёт измерение\nпробы «" + current_probe_full.Name + "»";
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
        /// Sums planned and done repeats over all samples for the bar. With samples at 3 of 3 and 1
        /// of 2, full_count is 5 and done_count is 4.
        /// </summary>
        private void GUI_UpdateTotalProgress()
        {
            int full_count = 0;
            int done_count = 0;
            int probes_finished_count = 0;

            foreach (var probe in probeList)
            {
                full_count += probe.ParallelsCount;
                done_count += probe.ParallelsDone;
                if (probe.ParallelsDone == probe.ParallelsCount)
                    probes_finished_count++;
            }

            int? current_probe = WhatProbeShouldBeMeasuredNow();

            // An empty list fills the bar by using maximum 1 and value 1, so the progress bar is
            // never given a maximum of 0.
            if (full_count == 0)
            {
                analysisTotalProgressBar.Maximum = 1;
                analysisTotalProgressBar.Value = analysisTotalProgressBar.Maximum;

                labelTotalProgressText.Text = "Список проб пуст";
            }
            else if (current_probe.HasValue == false) //возможно, закончены
            {
                analysisTotalProgressBar.Maximum = full_count;
                analysisTotalProgressBar.Value = done_count;

                string answer = "";
                // CardinalNumeral chooses among the three supplied word forms according to
                // done_count.
                string measurements_word = TextFormating.CardinalNumeral(done_count, "измерение", "измерения", "измерений");
                answer = string.Format("Измерения закончены.\nИзмеренно {0} {1} из {2}.", done_count, measurements_word, full_count);
                labelTotalProgressText.Text = answer;
            }
            else
            {
                analysisTotalProgressBar.Maximum = full_count;
                analysisTotalProgressBar.Value = done_count;

                if (current_probe.HasValue)
                {
                    var current_probe_full = probeList[current_probe.Value];

                    string total_answer = "";
                    string total_measurements_word = TextFormating.CardinalNumeral(done_count, "измерение", "измерения", "измерений");
                    total_answer = string.Format("Общий прогресс измерений: {0} {1} из {2}.\n", done_count,
                        total_measurements_word, full_count);

                    string probe_answer = "";
                    string probe_measurements_word = TextFormating.CardinalNumeral(current_probe_full.ParallelsDone, "измерение", "измерения", "измерений");
                    // The sample number is shown 1-based, followed by that sample's own done and
                    // planned repeat counts.
                    probe_answer = string.Format("Текущая проба: {0} «{1}» ({2} {3} из {4}).", current_probe.Value + 1, current_probe_full.Name,
                        current_probe_full.ParallelsDone, probe_measurements_word, current_probe_full.ParallelsCount);

                    labelTotalProgressText.Text = total_answer + probe_answer;
                }
            }
        }

        /// <summary>
        /// The progress timer is the only thing that moves the run from timed and autosampler
        /// phases to the next one. Setters switch it on only after their state change has
        /// succeeded.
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
        /// Drives the phase sequence: Probe_Pump to stabilisation to measurement, Clean_Pump to
        /// StartNext, waiting straight to measurement, and autosampler placement to the matching
        /// pump phase once the command queue is empty. Each branch stops the timer before calling
        /// the next setter, and that setter restarts it if needed.
        /// </summary>
        private void timerMultiMeasurement_ProgressUpdater_Tick(object sender, EventArgs e)
        {
            // A tick that was already queued can arrive after the timer was disabled, so it is
            // ignored.
            if (!timerMultiMeasurement_ProgressUpdater.Enabled)
                return;

            if (measurementHelper.IsStoppedOrPaused)
                return;

            // The method is checked on every tick because the timed branches read its durations.
            if (!IsCurrentMethodValid())
            {
                Measurements_PauseByError("Не выбран текущий метод");
                return;
            }

            if (measurementHelper.State == MeasurementState.Probe_Pump)
            {
                var now = DateTime.Now;
                // Example: with TakeTime at 20 seconds and 5 seconds elapsed since
                // ProbePump_StartTime, progress is 0.25. The phase advances once progress reaches
                // 1.
                decimal progress = UpdateAnalysisStateProgressbar(TimeSpan.FromSeconds((double)currentMethod.TakeTime), measurementHelper.ProbePump_StartTime, now);
                if (progress >= 1.0m)
                {
                    StopProgressUpdaterTimer();
                    Measurements_SetStabilization();
                }
            }
            else if (measurementHelper.State == MeasurementState.Stabilization)
            {
                var now = DateTime.Now;
                decimal progress = UpdateAnalysisStateProgressbar(TimeSpan.FromSeconds((double)currentMethod.StabilizingTime), measurementHelper.Stabilization_StartTime, now);
                if (progress >= 1.0m)
                {
                    StopProgressUpdaterTimer();
                    Measurements_StartMeasurement();
                }
            }
            else if (measurementHelper.State == MeasurementState.Clean_Pump)
            {
                var now = DateTime.Now;
                decimal progress = UpdateAnalysisStateProgressbar(TimeSpan.FromSeconds((double)currentMethod.WashingTime), measurementHelper.CleanPump_StartTime, now);
                if (progress >= 1.0m)
                {
                    StopProgressUpdaterTimer();
                    Measurements_StartNext();
                }
            }
            else if (measurementHelper.State == MeasurementState.WaitingForNextMeasurement)
            {
                StopProgressUpdaterTimer();
                Measurements_StartMeasurement();
            }
            else if (
                measurementHelper.State == MeasurementState.Probe_Placement
                || measurementHelper.State == MeasurementState.Clean_Placement)
            {
                // Manual placement is not advanced here. When the autosampler is on but its
                // backend is null, the run stays in placement.
                if (Autosampler_IsEnabled)
                {
                    if (autosamplerBackend != null)
                    {
                        if (autosamplerBackend.IsCommandQueueEmpty)
                        {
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
            }
        }

        /// <summary>
        /// Progress is elapsed ticks divided by desired ticks, and the bar shows it clamped to its
        /// range. Example with range 0 to 100: 20 s desired and 30 s elapsed give progress 1.5, the
        /// bar value 150 is clamped to 100, and 1.5 is returned so the caller advances.
        /// </summary>
        private decimal UpdateAnalysisStateProgressbar(TimeSpan desired_time, DateTime start_time, DateTime now)
        {
            var ticks = desired_time.Ticks;
            // A zero or negative duration counts as already complete, so that phase ends on its
            // first tick.
            if (ticks <= 0)
            {
                progressBarAnalysisState.Value = progressBarAnalysisState.Maximum;
                return 1.0m;
            }

            // Negative elapsed time, for example after the system clock is set back, is treated as
            // zero, so the progress never goes below 0.
            decimal progress = (decimal)Math.Max(0, (now - start_time).Ticks) / ticks;
            progressBarAnalysisState.Value = Math.Max(progressBarAnalysisState.Minimum, Math.Min(progressBarAnalysisState.Maximum,
                (int)(progressBarAnalysisState.Minimum +
                    ((decimal)(progressBarAnalysisState.Maximum - progressBarAnalysisState.Minimum)) * progress)));

            return progress;
        }

        /// <summary>
        /// Any null link in the status chain gives false, so a missing status counts as the plasma
        /// not working.
        /// </summary>
        private bool IsPlasmaWorking()
        {
            if (deviceCurrentStatus?.Device?.PlasmaStatus == PlasmaStatus.On)
                return true;

            return false;
        }

        /// <summary>
        /// The start checks differ from the in-run checks: they tell the user with a message box
        /// and leave the run state untouched instead of pausing.
        /// </summary>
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

        private bool CheckStartRequirements_AutosamplerIfNeeded()
        {
            if (Autosampler_IsEnabled)
            {
                if (!Autosampler_CheckWashingTubeIsAvailable())
                {
                    MyMessageBox.ShowError("Не удалось найти промывочную пробирку.\nИспользуйте какую-нибудь пробирку для промывки.", "Нет промывочной пробирки");
                    return false;
                }

                if (!Autosampler_CheckForNotOverflow())
                {
                    // Any answer other than Yes, including Cancel or closing the box, cancels the
                    // start.
                    var answer = MyMessageBox.AskWarning(MessageBoxButtons.YesNoCancel,
                        "Количество проб в списке больше, чем свободных пробирок в штативах автодозатора.\nБудет измерена только часть проб.\n\nВы действительно хотите продолжить запуск?",
                        "Количество проб в списке больше, чем свободных пробирок автодозатора");
                    if (answer != DialogResult.Yes)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks run in order method, plasma, autosampler, and stop at the first failure, so only
        /// one message appears.
        /// </summary>
        private bool CheckStartRequirements()
        {
            //метод
            if (!CheckStartRequirements_CurrentMethodValid())
                return false;

            //плазма
            if (!CheckStartRequirements_PlasmaWorking())
                return false;

            //автосэмплер, если надо
            if (!CheckStartRequirements_AutosamplerIfNeeded())
                return false;

            return true;
        }

        /// <summary>
        /// One button serves three roles. When stopped it starts, when paused it resumes, and
        /// otherwise it pauses. Start and resume both run the full checks first.
        /// </summary>
        private void buttonMeasurementsStart_Click(object sender, EventArgs e)
        {
            if (measurementHelper.IsStopped)
            {
                if (!CheckStartRequirements())
                    return;

                Measurements_Start();
            }
            else if (measurementHelper.IsPaused)
            {
                if (!CheckStartRequirements())
                    return;

                Measurements_Unpause();
            }
            else
            {
                Measurements_PauseByUser();
            }

            // The caption is refreshed here as well, because when the checks fail no state change
            // happens to refresh it.
            GUI_UpdateMeasurementsButtons();
        }

        /// <summary>
        /// A null backend gives false, which the start check reports as too few tubes and asks the
        /// user to confirm.
        /// </summary>
        private bool Autosampler_CheckForNotOverflow()
        {
            if (autosamplerBackend != null)
            {
                if (autosamplerBackend.CheckForEnoughTubes(probeList.Count))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A null backend gives false, which the start check reports as no wash tube and so refuses
        /// to start.
        /// </summary>
        private bool Autosampler_CheckWashingTubeIsAvailable()
        {
            if (autosamplerBackend != null)
            {
                if (autosamplerBackend.CheckWashingTubeIsAvailable())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The same caption and image key are used for stopped and finished runs.
        /// </summary>
        private void GUI_UpdateMeasurementsButtons()
        {
            if (measurementHelper.IsStopped)
            {
                buttonMeasurementsStart.Text = "Старт";
                buttonMeasurementsStart.ImageKey = "start";
            }
            else if (measurementHelper.IsPaused)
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

        /// <summary>
        /// The computed power is the entered power times CoeffForPlasmaPowerCalculation. For
        /// example, a coefficient of 2 and an entry of 600 give 1200. The method is then marked as
        /// changed.
        /// </summary>
        private void numMethodPlasma_Power_ValueChanged(object sender, EventArgs e)
        {
            numMethodPlasma_PowerCalculated.Value = (decimal)CoeffForPlasmaPowerCalculation * numMethodPlasma_Power.Value;
            MethodValueChanged();
        }

        /// <summary>
        /// Does nothing without a device, and device errors are shown to the user.
        /// </summary>
        private void buttonMirrorTestFindZero_Click(object sender, EventArgs e)
        {
            if (microwaveDevice == null)
                return;

            try
            {
                microwaveDevice.Mirror_FindZero();
            }
            catch (Exception exc)
            {
                MessageBox_CommandToDeviceFailed(exc);
            }
        }

        private void buttonMirrorTestSetPosition_Click(object sender, EventArgs e)
        {
            if (microwaveDevice == null)
                return;

            // The numeric value is cast straight to ushort before it is passed on.
            SetMirrorPositionNowWrapper((ushort)numMirrorTestSetPosition.Value);
        }

        /// <summary>
        /// When radial viewing is not allowed, the radial button is disabled and, if it was
        /// checked, axial is forced. Setting Checked raises the CheckedChanged handlers, so forcing
        /// axial also runs the axial handler, which calls this method again and marks the method as
        /// changed.
        /// </summary>
        private void GUI_UpdateMirrorView()
        {
            if (serviceSettings.MirrorCalibration_AllowRadial)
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

            // Exactly one set of controls is enabled. The other side gets disabled inputs and its
            // greyed picture.
            bool axial_selected = radioButtonMirrorAxialView.Checked;

            numMirrorAxialViewValue.Enabled = axial_selected;
            trackBarMirrorAxialView.Enabled = axial_selected;
            buttonMirrorAxialViewValueSetNow.Enabled = axial_selected;
            pictureBoxMirrorAxialView.Image = axial_selected
                ? Properties.Resources.PlasmaView1
                : Properties.Resources.PlasmaView1_Off;

            bool radial_selected = !axial_selected;

            numMirrorRadialViewValue.Enabled = radial_selected;
            trackBarMirrorRadialView.Enabled = radial_selected;
            buttonMirrorRadialViewValueSetNow.Enabled = radial_selected;
            pictureBoxMirrorRadialView.Image = radial_selected
                ? Properties.Resources.PlasmaView2
                : Properties.Resources.PlasmaView2_Off;
        }

        /// <summary>
        /// Moves the mirror to the method's axial or radial step position. It does nothing without
        /// a valid method or a device, and errors are swallowed.
        /// </summary>
        private void TryToApplyMirrorViewFromMethodSilently()
        {
            try
            {
                if (IsCurrentMethodValid() == false)
                    return;
                if (microwaveDevice == null)
                    return;

                if (currentMethod.MirrorUseAxial)
                    microwaveDevice.Mirror_SetPosition((ushort)currentMethod.MirrorPositionStepsAxial);
                else
                    microwaveDevice.Mirror_SetPosition((ushort)currentMethod.MirrorPositionStepsRadial);
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// The suppress flag stops the other button's handler from reacting while this handler sets
        /// it, which would otherwise cause another round of updates and a second
        /// MethodValueChanged.
        /// </summary>
        private void radioButtonMirrorAxialView_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressRadioButtonMirrorViews_CheckedChanged == true)
                return;

            suppressRadioButtonMirrorViews_CheckedChanged = true;
            radioButtonMirrorRadialView.Checked = !radioButtonMirrorAxialView.Checked;
            suppressRadioButtonMirrorViews_CheckedChanged = false;

            GUI_UpdateMirrorView();
            MethodValueChanged();
        }

        private void radioButtonMirrorRadialView_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressRadioButtonMirrorViews_CheckedChanged == true)
                return;

            // While radial viewing is not allowed, radial changes are ignored here, and
            // GUI_UpdateMirrorView does the forcing to axial.
            if (!serviceSettings.MirrorCalibration_AllowRadial)
                return;

            suppressRadioButtonMirrorViews_CheckedChanged = true;
            radioButtonMirrorAxialView.Checked = !radioButtonMirrorRadialView.Checked;
            suppressRadioButtonMirrorViews_CheckedChanged = false;

            GUI_UpdateMirrorView();
            MethodValueChanged();
        }

        /// <summary>
        /// For an ascending calibration, steps map to the trackbar unchanged. For a descending one,
        /// the value is reflected within the range. Example with From 800 and To 200: 300 steps
        /// become position 700.
        /// </summary>
        private static int MirrorView_ConvertStepsToTrackbar(MirrorCalibration calibration, int real_steps)
        {
            if (calibration.From < calibration.To)
                return real_steps;
            else
                return calibration.From + calibration.To - real_steps;
        }

        /// <summary>
        /// The same reflection as the steps-to-trackbar conversion. Since it is its own inverse,
        /// converting there and back gives the original value, for example 700 back to 300 when
        /// From is 800 and To is 200.
        /// </summary>
        private static int MirrorView_ConvertTrackbarToSteps(MirrorCalibration calibration, int track_steps)
        {
            if (calibration.From < calibration.To)
                return track_steps;
            else
                return calibration.From + calibration.To - track_steps;
        }

        /// <summary>
        /// Applies the axial and radial calibrations to their own numeric and trackbar controls, in
        /// that order.
        /// </summary>
        private void MirrorView_ApplyCalibrationToGUI()
        {
            MirrorView_ApplyCalibrationToGUI_Aux(serviceSettings.MirrorCalibrationAxial, mirrorViewStepsInGUIAxial, numMirrorAxialViewValue, trackBarMirrorAxialView);
            MirrorView_ApplyCalibrationToGUI_Aux(serviceSettings.MirrorCalibrationRadial, mirrorViewStepsInGUIRadial, numMirrorRadialViewValue, trackBarMirrorRadialView);
        }
    }
}
