/*
 * Drives the sample measurement sequence through the states of measurementHelper.
 * Measurements_Start locks the probes grid and resets the per-run tracking. Measurements_StartNext
 * then picks the next probe and moves to waiting, washing or probe placement, or finishes when no
 * probe is left. The analysis command button moves the sequence on from the placement states or
 * resumes it after a pause.
 */
namespace MicrowaveSpectrometerGUI
{
    using System;
    using System.Windows.Forms;
    using AuxiliaryStuffNet;
    using HardwareDevice_Microwave;

    public partial class MainUserControl
    {
        /// <summary>
        /// A pause takes priority over the placement states; in any other state the button only
        /// refreshes the GUI.
        /// </summary>
        private void buttonAnalysisCommandButton_Click(object sender, EventArgs e)
        {
            if (this.measurementHelper.IsPaused)
            {
                this.Measurements_Unpause();
            }
            else if (this.measurementHelper.State == MeasurementState.Probe_Placement)
            {
                this.Measurements_SetProbePump();
            }
            else if (this.measurementHelper.State == MeasurementState.Clean_Placement)
            {
                this.Measurements_SetCleanPump();
            }

            this.GUI_UpdateAll();
        }

        private void Measurements_StartNext()
        {
            // A sequence step never starts without burning plasma; instead the sequence pauses
            // with an error and can be resumed.
            if (!this.IsPlasmaWorking())
            {
                this.Measurements_PauseByError(
                    "Плазма не горит!\n" +
                    "Зажгите плазму и продолжите измерения.");
                return;
            }

            var probeIndex = this.WhatProbeShouldBeMeasuredNow();
            if (probeIndex.HasValue)
            {
                // When the probe is the same one measured last, placement and washing are skipped;
                // -1 means no probe has been measured yet.
                if (this.previousProbeMeasuredIndex != -1
                    && this.previousProbeMeasuredIndex == probeIndex.Value)
                {
                    this.Measurements_SetWaitingForNextMeasurement();
                }
                else if (this.measurementHelper.WashingIsNeeded)
                {
                    this.Measurements_SetCleanPlacement();
                }
                else
                {
                    this.Measurements_SetProbePlacement();
                }
            }
            else
            {
                this.Measurements_AllFinished();
            }
        }

        /// <summary>
        /// Resets the run tracking and unlocks the grid before the final message, so the GUI
        /// already shows the finished state while the message box is open.
        /// </summary>
        private void Measurements_AllFinished()
        {
            this.measurementHelper.StopBecauseFinished();

            this.StopProgressUpdaterTimer();
            this.StopPumpSilentlyIfNeeded();

            this.ProbesGrid_SetEditAllowed(edit_allowed: true);

            this.MultipleMeasurements_Stop();
            this.ResetParallelsMeasuredState();
            this.ResetPreviousProbeMeasuredIndex();
            this.measurementHelper.ResetWashingIsNeeded();

            this.GUI_UpdateAnalysis();

            this.Autosampler_Measurements_Stop();

            MyMessageBox.ShowInformation(
                "Все измерения успешно завершены!\n" +
                "Плазму можно выключить.",
                "Успешное окончание измерений");
        }

        public void Measurements_Start()
        {
            this.measurementHelper.Set(MeasurementState.Measurement);

            this.StopProgressUpdaterTimer();

            this.MultipleMeasurements_Start();

            this.Autosampler_Measurements_Start();

            this.ProbesGrid_SetEditAllowed(edit_allowed: false);

            // Cleared before Measurements_StartNext, so the first probe is not taken for a repeat
            // of one from an earlier run and does not start with washing.
            this.ResetPreviousProbeMeasuredIndex();
            this.measurementHelper.ResetWashingIsNeeded();

            this.Measurements_StartNext();
        }
    }
}
