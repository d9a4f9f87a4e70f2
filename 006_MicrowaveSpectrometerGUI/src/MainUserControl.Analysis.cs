/*
 * Handles the analysis page flow, device status updates and plasma ignition and shutdown. Each
 * status read on a background thread is passed to the UI thread. There it is stored alongside the
 * previous status and turned into plasma start and working-time statistics. It is also forwarded
 * to the plasma window and, during an exposition, to the plot collector. Starting the plasma sends
 * the current method's configuration, marks a start as requested and ignites; the first Working
 * status afterwards counts the start as successful. When the service settings enable Vezuvii, its
 * commands follow the main device commands after a short pause.
 */
namespace MicrowaveSpectrometerGUI
{
    using System;
    using System.Windows.Forms;
    using AuxiliaryStuffNet;
    using HardwareDevice_Microwave;

    public partial class MainUserControl
    {
        private void buttonContinueWithMethod_Click(object sender, EventArgs e)
        {
            this.FormPlasmaControl_Show();
            this.ShowWebCamera();

            this.SetModulePage(TModulePage.Analysis);
        }

        private void buttonGoBackFromProbesList_Click(object sender, EventArgs e)
        {
            this.SetModulePage(TModulePage.Method);
        }

        /// <summary>
        /// Invoke is synchronous, so the reading thread waits until the UI thread has handled the
        /// status. Any exception here, including one raised when the control's handle no longer
        /// exists, is caught and dropped rather than reaching the reading thread.
        /// </summary>
        private void OnStatusRead_OnSecondThread(MicrowaveStatus status)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(
                        (MethodInvoker)delegate
                    {
                        this.OnStatusRead_OnFormThread(status);
                    });
                }
                else
                {
                    this.OnStatusRead_OnFormThread(status);
                }
            }
            catch (Exception ex)
            {
                _ = ex.Message;
            }
        }

        private void OnStatusRead_OnFormThread(MicrowaveStatus status)
        {
            try
            {
                this.OnStatusRead(status);
            }
            catch (Exception ex)
            {
                _ = ex.Message;
            }
        }

        private void OnStatusRead(MicrowaveStatus status)
        {
            // The previous status is set only once a current one exists, so it stays null until
            // two statuses have arrived.
            if (this.deviceCurrentStatus != null)
            {
                this.devicePreviousStatus = this.deviceCurrentStatus?.Clone();
            }

            this.deviceCurrentStatus = status?.Clone();

            this.CollectPlasmaStatistics();

            this.formPlasmaControl?.OnStatusUpdate(this.deviceCurrentStatus);

            if (this.isExpositionInProgress)
            {
                // The plot collector receives the status as passed in, and only while an
                // exposition is running.
                this.microwavePlotCollector?.CollectNewData(status);
            }

            this.GUI_UpdateStatus();
        }

        /// <summary>
        /// Working time grows by the gap between consecutive Working statuses. Example: three
        /// Working statuses at t, t+2 s and t+5 s add 0, 2 and 3 seconds, because the first only
        /// records t. Any non-Working status resets the current session time to zero and forgets
        /// the last time, so a gap across it is never counted.
        /// </summary>
        private void CollectPlasmaStatistics()
        {
            if (this.plasmaStartWasRequested && this.deviceCurrentStatus?.Device?.PlasmaStatus == PlasmaStatus.On)
            {
                // Cleared on the first Working status, so one request counts as at most one
                // successful start.
                this.plasmaStartWasRequested = false;

                if (this.config != null)
                {
                    this.config.Statistics_PlasmaStarts_Successful++;
                }
            }

            var now = DateTime.Now;

            if (this.deviceCurrentStatus?.Device?.PlasmaStatus == PlasmaStatus.On)
            {
                if (this.Statistics_LastPlasmaWorkingTime != Statistics_LastPlasmaWorkingTime_NoneValue)
                {
                    var duration = now - this.Statistics_LastPlasmaWorkingTime;
                    this.Statistics_PlasmaWorkingTime_Current += duration;

                    if (this.config != null)
                    {
                        this.config.Statistics_PlasmaWorkingTime_Total += duration;
                    }
                }

                this.Statistics_LastPlasmaWorkingTime = now;
            }
            else
            {
                this.Statistics_LastPlasmaWorkingTime = Statistics_LastPlasmaWorkingTime_NoneValue;
                this.Statistics_PlasmaWorkingTime_Current = TimeSpan.Zero;
            }

            this.GUI_UpdateStatistics();
        }

        /// <summary>
        /// Needs both a device and a valid current method; without a method it shows an error and
        /// sends nothing.
        /// </summary>
        private void OnPlasmaStartDelegate()
        {
            if (this.microwaveDevice is null)
            {
                return;
            }

            try
            {
                if (!this.IsCurrentMethodValid())
                {
                    MyMessageBox.ShowError(
                        "Запуск невозможен из-за того, что не выбран метод работы",
                        "Необходимо выбрать метод работы");
                    return;
                }

                // The configuration goes out before the start command, so the plasma ignites with
                // the current method's flows and valves.
                this.microwaveDevice.SendConfiguration(FillPlasmaSettings(this.serviceSettings, this.currentMethod));

                // Set before the start command, so every attempt raises the total count while only
                // a later Working status raises the successful count.
                this.plasmaStartWasRequested = true;

                if (this.config != null)
                {
                    this.config.Statistics_PlasmaStarts_Total++;
                }

                this.microwaveDevice.Plasma_Start();

                if (this.serviceSettings.UseVezuvii)
                {
                    // Blocks the UI thread for 200 ms between the two start commands. The method's
                    // validity was checked above, so the power passed on is the method's Power.
                    System.Threading.Thread.Sleep(200);
                    var workingPower = this.IsCurrentMethodValid()
                        ? this.currentMethod.Power
                        : this.serviceSettings.MagnetronWorkingPower;

                    this.microwaveDevice.Vezuvii_Plasma_Start(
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

        private void buttonPlasmaStopAfterFinished_Click(object sender, EventArgs e)
        {
            this.StopPlasma();

            this.Measurements_Stop();
        }

        private void OnPlasmaStopDelegate()
        {
            this.StopPlasma();
        }

        /// <summary>
        /// Clearing the flag first means a Working status that arrives after a stop request is not
        /// counted as a successful start.
        /// </summary>
        private void StopPlasma()
        {
            if (this.microwaveDevice is null)
            {
                return;
            }

            try
            {
                this.plasmaStartWasRequested = false;

                this.microwaveDevice.Plasma_Stop();

                if (this.serviceSettings.UseVezuvii)
                {
                    // A 100 ms pause on the UI thread separates the main stop command from the
                    // Vezuvii stop command.
                    System.Threading.Thread.Sleep(100);
                    this.microwaveDevice.Vezuvii_Plasma_Stop();
                }
            }
            catch (Exception ex)
            {
                this.MessageBox_CommandToDeviceFailed(ex);
            }
        }

        private void GUI_UpdateStatus()
        {
        }
    }
}
