/*
 * Keeps each mirror-view spinner and trackbar in step through a shared mirror calibration that
 * converts between motor steps and physical values, with a suppress flag so one control's update
 * does not bounce back from the other. The trackbar handlers store the chosen step count per view,
 * and the "set now" buttons later send that count to the device. The autosampler code creates a
 * backend, subscribes to its status and error events, and marshals those events from the backend's
 * thread to the UI thread. It pauses measurement after repeated bad statuses or on an error, and
 * keeps the autosampler window's tube selection and the probe grid's row selection in sync. The
 * probe-list builders make a new list from the analysis table or the clipboard, ask for
 * confirmation, then replace probeList and refresh the grid.
 */
using AtomNET;
using AtomPluginNet;
using AuxiliaryStuffNet;
using Stuff;
using HardwareDevice_Microwave;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autosampler2D;
using AutoSampler2D;

namespace MicrowaveSpectrometerGUI
{
    public partial class MainUserControl : AtomPluginNetBaseClass
    {
        #region Mirror Calibration UI
        /// <summary>
        /// Sets up one spinner/trackbar pair for a calibration. The spinner range is the physical
        /// value of the calibrated step limits and its increment is the calibration step size. The
        /// trackbar range is the step limits themselves, swapped when the calibration is inverted.
        /// The trackbar is then set from set_value, converted and clamped into its new range.
        /// </summary>
        private void MirrorView_ApplyCalibrationToGUI_Aux(MirrorCalibration calibration, int set_value, NumericUpDown num, TrackBar track)
        {
            decimal physMin = MirrorCalibration.ConvertStepsToPhys(calibration, calibration.To);        // With "standard" (e.g. Axial) calibration this->To gives MaxPhys
            decimal physMax = MirrorCalibration.ConvertStepsToPhys(calibration, calibration.From);   // This here gives MinPhys

            try
            {
                // Setting Minimum or Maximum can clamp the current Value and raise ValueChanged,
                // and the flag keeps the handlers below from treating that as a user edit and
                // calling MethodValueChanged.
                suppressMirrorViewValue_Events = true;

                // Idea is that we must set Max first
                if (physMax > num.Maximum)
                {
                    // Following the notes on the conversions above, physMin holds the upper
                    // physical bound and physMax the lower one, so Maximum receives physMin.
                    num.Maximum = physMin;
                    num.Minimum = physMax;
                }
                else
                {
                    num.Minimum = physMax;
                    num.Maximum = physMin;
                }
                num.Increment = calibration.StepSize;


                int trackMin = (!calibration.IsInverted) ? calibration.From : calibration.To;       // Note cross-swap Min/Max properties
                int trackMax = (!calibration.IsInverted) ? calibration.To : calibration.From;

                // Idea is that when we expand capacity we must set Max first to avoid exceptions
                if (trackMin > track.Maximum)
                {
                    // Example: going from a range of 0..100 to 200..400, Maximum is raised to 400
                    // before Minimum becomes 200, so the two bounds never cross in between.
                    track.Maximum = trackMax;
                    track.Minimum = trackMin;
                }
                else
                {
                    track.Minimum = trackMin;
                    track.Maximum = trackMax;
                }
            }
            finally
            {
                suppressMirrorViewValue_Events = false;
            }

            // This runs after the flag is cleared, so a changed position fires the trackbar
            // handler, which updates the spinner and the stored step count. The clamp matters
            // because TrackBar.Value throws for a value outside Minimum..Maximum.
            track.Value = Math.Min(Math.Max(MirrorView_ConvertStepsToTrackbar(calibration, set_value), track.Minimum), track.Maximum);
        }



        /// <summary>
        /// On a spinner edit, the physical value is rounded to whole steps and the trackbar is
        /// moved to match. That assignment fires trackBarMirrorAxialView_ValueChanged, which writes
        /// the step-snapped value back to the spinner and stores mirrorViewStepsInGUIAxial, so
        /// MethodValueChanged can run twice for one edit.
        /// </summary>
        private void numMirrorAxialViewValue_ValueChanged(object sender, EventArgs e)
        {
            if (suppressMirrorViewValue_Events)
                return;

            int steps = MirrorCalibration.ConvertPhysToSteps(serviceSettings.MirrorCalibrationAxial, numMirrorAxialViewValue.Value);
            decimal phys = MirrorCalibration.ConvertStepsToPhys(serviceSettings.MirrorCalibrationAxial, steps);

            trackBarMirrorAxialView.Value = MirrorView_ConvertStepsToTrackbar(serviceSettings.MirrorCalibrationAxial, steps);

            MethodValueChanged();
        }

        /// <summary>
        /// The trackbar is the source of the stored step count. It converts its position to steps
        /// and writes the physical value to the spinner under suppression, so the spinner handler
        /// does not run again. It then records the steps for the "set now" button.
        /// </summary>
        private void trackBarMirrorAxialView_ValueChanged(object sender, EventArgs e)
        {
            if (suppressMirrorViewValue_Events)
                return;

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

            mirrorViewStepsInGUIAxial = steps;

            MethodValueChanged();
        }

        /// <summary>
        /// Radial counterpart of the axial spinner handler, using the radial calibration.
        /// </summary>
        private void numMirrorRadialViewValue_ValueChanged(object sender, EventArgs e)
        {
            if (suppressMirrorViewValue_Events)
                return;

            int steps = MirrorCalibration.ConvertPhysToSteps(serviceSettings.MirrorCalibrationRadial, numMirrorRadialViewValue.Value);
            decimal phys = MirrorCalibration.ConvertStepsToPhys(serviceSettings.MirrorCalibrationRadial, steps);

            trackBarMirrorRadialView.Value = MirrorView_ConvertStepsToTrackbar(serviceSettings.MirrorCalibrationRadial, steps);

            MethodValueChanged();
        }

        /// <summary>
        /// Radial counterpart of the axial trackbar handler, storing mirrorViewStepsInGUIRadial.
        /// </summary>
        private void trackBarMirrorRadialView_ValueChanged(object sender, EventArgs e)
        {
            if (suppressMirrorViewValue_Events)
                return;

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
        /// Sends a step position directly to the device. Any failure is reported through
        /// MessageBox_CommandToDeviceFailed and is not thrown, so the button handlers need no error
        /// handling of their own.
        /// </summary>
        private void SetMirrorPositionNowWrapper(ushort position)
        {
            try
            {
                microwaveDevice.Mirror_SetPosition(position);
            }
            catch (Exception ex)
            {
                MessageBox_CommandToDeviceFailed(ex);
            }
        }

        /// <summary>
        /// Sends the step count recorded by the last trackbar change, not the spinner value itself.
        /// A spinner edit reaches the device only through the trackbar handler that the edit
        /// triggers.
        /// </summary>
        private void buttonMirrorAxialViewValueSetNow_Click(object sender, EventArgs e)
        {
            if (microwaveDevice == null)
                return;

            SetMirrorPositionNowWrapper((ushort)mirrorViewStepsInGUIAxial);
        }

        private void buttonMirrorRadialViewValueSetNow_Click(object sender, EventArgs e)
        {
            if (microwaveDevice == null)
                return;

            SetMirrorPositionNowWrapper((ushort)mirrorViewStepsInGUIRadial);
        }


        private void pictureBoxMirrorAxialView_Click(object sender, EventArgs e)
        {
            radioButtonMirrorAxialView.Checked = true;
        }

        /// <summary>
        /// The radial view can be picked from its picture only when the service settings allow
        /// radial calibration, while the axial picture always selects its view.
        /// </summary>
        private void pictureBoxMirrorRadialView_Click(object sender, EventArgs e)
        {
            if (serviceSettings.MirrorCalibration_AllowRadial)
                radioButtonMirrorRadialView.Checked = true;
        }
        #endregion



        /// <summary>
        /// Compares the trimmed name with both blank names, ignoring case. A null name stays null
        /// after ?.Trim() and does not compare equal to a non-null blank name.
        /// </summary>
        private bool IsBlankName(string probe_name)
        {
            if (string.Compare(probe_name?.Trim(), BlankProbeNameEng, true) == 0)
                return true;

            if (string.Compare(probe_name?.Trim(), BlankProbeName, true) == 0)
                return true;

            return false;
        }



        #region Autosampler
        private System.Windows.Forms.NativeWindow autosamplerParentWindow;
        /// <summary>
        /// Does nothing until the autosampler has been enabled. After that it creates the window,
        /// or shows or hides it.
        /// </summary>
        private void buttonAutosampler_Click(object sender, EventArgs e)
        {
            if (!Autosampler_IsEnabled)
                return;

            FormAutosampler_Toggle();
        }


        private bool Autosampler_IsEnabled
        {
            get { return autosamplerEnabled; }
        }


        /// <summary>
        /// The backend is created and wired only on the first enable, then the grid selection is
        /// copied to its field and the probe data pushed to it. Every call, including a repeated
        /// one, tries a silent reconnect when the backend is not connected. autosamplerEnabled
        /// becomes true only at the end, so the status handler ignores status events raised during
        /// Autosampler_Init.
        /// </summary>
        private void Autosampler_Enable()
        {
            if (!autosamplerEnabled)
            {
                autosamplerBackend = new AutosamplerBackend { IPAddress = serviceSettings.Autosampler_IPAddress, IPPort = serviceSettings.Autosampler_IPPort };
                autosamplerBackend.StatusRead += OnAutoSamplerStatusRead_OnSecondThread;
                autosamplerBackend.PausedByError += OnAutoSamplerPausedByError_OnSecondThread;
                autosamplerBackend?.Autosampler_Init();

                Autosampler_CopySelectionToField();
                Autosampler_UpdateField();
            }

            if (autosamplerBackend != null)
                if (!autosamplerBackend.IsConnected)
                    autosamplerBackend.TryToConnectSilently();

            autosamplerEnabled = true;

            GUI_UpdateAutosamplerButton();
        }

        /// <summary>
        /// Runs on the backend's thread. Invoke blocks that thread until the UI-thread handler
        /// returns. Every exception, including one from Invoke itself, is caught here and goes no
        /// further back to the backend.
        /// </summary>
        private void OnAutoSamplerPausedByError_OnSecondThread(object sender, AutoSampler2D.ExceptionEventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        OnAutosamplerPausedByError(e?.Exception);
                    }));
                }
                else
                {
                    OnAutosamplerPausedByError(e?.Exception);
                }
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
            }
        }


        /// <summary>
        /// Builds a message from a fixed text, with the exception message appended when there is
        /// one. A measurement that is not stopped is paused with that message, and the autosampler
        /// side is paused in every case.
        /// </summary>
        private void OnAutosamplerPausedByError(Exception exception)
        {
            try
            {
                string exceptionMessage = exception?.Message;
                string message = string.Empty;

                if (string.IsNullOrEmpty(exceptionMessage))
                    message = "Ошибка автосэмплера";
                else
                    message = "Ошибка автосэмплера: " + exceptionMessage;

                if (!measurementHelper.IsStopped)
                    Measurements_PauseByError(message);

                Autosampler_Measurements_Pause();
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
            }
        }

        /// <summary>
        /// The flag is cleared first, so status events that arrive during teardown are dropped by
        /// the status handler. The window and backend are released only if the autosampler was
        /// enabled. The backend reference is set to null, so the next Autosampler_Enable builds a
        /// new one.
        /// </summary>
        private void Autosampler_Disable()
        {
            bool wasAutosampler_Enabled = autosamplerEnabled;

            autosamplerEnabled = false;

            if (wasAutosampler_Enabled)
            {
                // Disable all features in backwards order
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
        /// Off-thread status callback. It returns early while the autosampler is disabled,
        /// otherwise it hands the status to the UI thread synchronously.
        /// </summary>
        private void OnAutoSamplerStatusRead_OnSecondThread(object sender, AutoSampler2D.StatusReadEventArgs e)
        {
            try
            {
                if (!autosamplerEnabled)
                    return;

                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        OnAutosamplerStatusRead(e?.Status);
                    }));
                }
                else
                {
                    OnAutosamplerStatusRead(e?.Status);
                }
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
            }
        }


        /// <summary>
        /// Bad statuses are counted only while a measurement runs, not while it is stopped or
        /// paused, and a good status resets the count. Example: with a limit of 3, the statuses
        /// bad, bad, good, bad leave the count at 1 with no pause. Three bad statuses in a row
        /// pause on the third, after which the paused measurement stops further counting.
        /// </summary>
        private void OnAutosamplerStatusRead(AutoSampler2DStatus status)
        {
            try
            {
                if (autosamplerEnabled && autosamplerBackend != null && !measurementHelper.IsStoppedOrPaused)
                {
                    string message = string.Empty;

                    if (!autosamplerBackend.CheckForStatusErrors(status, out message))
                    {
                        autosamlerWrongStateTimes++;
                        if (autosamlerWrongStateTimes >= AutosamplerWrongStateTimes_Limit)
                        {
                            OnAutosamplerPausedByError(new Exception(message));
                        }
                    }
                    else
                    {
                        autosamlerWrongStateTimes = 0;
                    }
                }

                // The window gets a clone of every status, whether or not a measurement is
                // running, and a null status passes on as null.
                formAutosampler?.UpdateStatus(status?.Clone());
                GUI_UpdateAutosamplerConnection();
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
            }
        }

        /// <summary>
        /// Hides and detaches the window and removes every handler added in
        /// FormAutosampler_CreateAndShow before closing it. FormClosing is unsubscribed first
        /// because a code-side Close reports UserClosing, which FormAutoSampler_FormClosing would
        /// otherwise turn into a hide.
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
        /// Creates the window on first use and otherwise flips its visibility. Errors are shown to
        /// the user instead of being thrown.
        /// </summary>
        private void FormAutosampler_Toggle()
        {
            try
            {
                if (formAutosampler == null)
                {
                    FormAutosampler_CreateAndShow();
                }
                else
                {
                    if (!formAutosampler.Visible)
                    {
                        formAutosampler.Visible = true;
                    }
                    else
                    {
                        formAutosampler.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MyMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Unlike the toggle, an existing window is left as it is, whether hidden or shown.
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


        /// <summary>
        /// Creates the window once and wires its events, then shows it owned by the host window.
        /// The host's native handle is wrapped in a NativeWindow so it can serve as the
        /// IWin32Window owner. A saved position or size from config is applied only when both
        /// values of that pair are set, and the geometry is written back to config right after
        /// showing.
        /// </summary>
        private void FormAutosampler_CreateAndShow()
        {
            if (formAutosampler == null)
            {
                formAutosampler = new Autosampler2D.GUI.FormAutoSampler();
                formAutosampler.SetAutosamplerBackend(autosamplerBackend);
                formAutosampler.FormClosing += FormAutoSampler_FormClosing;
                formAutosampler.SelectionChanged += formAutoSampler_SelectionChanged;
                formAutosampler.TubesSettingsChanged += formAutoSampler_TubesSettingsChanged;
                formAutosampler.MoveOrderChanged += formAutoSampler_MoveOrderChanged;
            }

            autosamplerParentWindow?.ReleaseHandle();
            System.Windows.Forms.NativeWindow parentWindow = new System.Windows.Forms.NativeWindow();
            autosamplerParentWindow = parentWindow;
            IntPtr handler = atomWindowWrapper.GetHandler();
            parentWindow.AssignHandle(handler);

            IWin32Window parent = parentWindow;

            if (config != null)
            {
                if (config.AutosamplerControlWindowX != Config.AutosamplerControlWindow_NotSetValue && config.AutosamplerControlWindowY != Config.AutosamplerControlWindow_NotSetValue)
                {
                    // Without a Manual start position, Show would replace the saved Left and Top
                    // with the default placement.
                    formAutosampler.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                    formAutosampler.Left = config.AutosamplerControlWindowX;
                    formAutosampler.Top = config.AutosamplerControlWindowY;
                }

                if (config.AutosamplerControlWindowWidth != Config.AutosamplerControlWindow_NotSetValue && config.AutosamplerControlWindowHeight != Config.AutosamplerControlWindow_NotSetValue)
                {
                    formAutosampler.Size = new Size(config.AutosamplerControlWindowWidth, config.AutosamplerControlWindowHeight);
                }
            }

            formAutosampler.Show(parent);

            FormAutoSampler_SavePositionToConfig();
        }

        /// <summary>
        /// Saves the geometry on every close attempt. When the owner closes, the window is really
        /// closed and released. When the user closes it, the close is cancelled and the window is
        /// only hidden, so it keeps its subscriptions and state for the next toggle.
        /// </summary>
        private void FormAutoSampler_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormAutoSampler_SavePositionToConfig();

            if (formAutosampler != null)
            {
                if (e.CloseReason == CloseReason.FormOwnerClosing)
                {
                    formAutosampler.Close();
                    formAutosampler = null;
                }

                if (e.CloseReason == CloseReason.UserClosing)
                {
                    formAutosampler.Hide();
                    e.Cancel = true;
                }
            }
        }

        private void FormAutoSampler_SavePositionToConfig()
        {
            if (config != null)
                if (formAutosampler != null)
                {
                    config.AutosamplerControlWindowX = formAutosampler.Left;
                    config.AutosamplerControlWindowY = formAutosampler.Top;
                    config.AutosamplerControlWindowWidth = formAutosampler.Width;
                    config.AutosamplerControlWindowHeight = formAutosampler.Height;
                }
        }

        /// <summary>
        /// A selection made in the window drives the grid, whose rows are reselected from the
        /// backend's field.
        /// </summary>
        private void formAutoSampler_SelectionChanged(object sender, EventArgs e)
        {
            Autosampler_CopySelectionToProbeList();
        }

        /// <summary>
        /// Pushes the grid's probes to the field, redraws the window, copies the field selection
        /// back to the grid, and has the backend save the field.
        /// </summary>
        private void formAutoSampler_TubesSettingsChanged(object sender, EventArgs e)
        {
            Autosampler_UpdateField();
            Autosampler_CopySelectionToProbeList();
            autosamplerBackend?.SaveField();
        }

        /// <summary>
        /// Same sequence as for a tube settings change, run after the move order is changed.
        /// </summary>
        private void formAutoSampler_MoveOrderChanged(object sender, EventArgs e)
        {
            Autosampler_UpdateField();
            Autosampler_CopySelectionToProbeList();
            autosamplerBackend?.SaveField();
        }

        /// <summary>
        /// Sends probeList to the backend field and redraws the window image. This happens only
        /// when the list and the grid have the same length.
        /// </summary>
        private void Autosampler_UpdateField()
        {
            //  mismatch fix
            if (probeList.Count != gridProbes.Rows.Count)
                return;

            autosamplerBackend?.UpdateFieldProbesData(probeList);
            formAutosampler?.UpdateImage();
        }

        /// <summary>
        /// Selects exactly the grid rows whose indices the backend reports and deselects the rest.
        /// For example, [0, 2] on a grid of four rows selects rows 0 and 2 and clears rows 1 and 3.
        /// The suppress flag is restored to its earlier value instead of cleared, so a caller that
        /// had already set it keeps it set.
        /// </summary>
        private void Autosampler_CopySelectionToProbeList()
        {
            if (autosamplerBackend == null)
                return;

            bool was = gridProbes_SelectionChanged_Suppressed;

            try
            {
                gridProbes_SelectionChanged_Suppressed = true;

                List<int> selectedRows = autosamplerBackend?.GetFieldSelection() ?? new List<int>();

                foreach (DataGridViewRow row in gridProbes.Rows)
                {
                    row.Selected = selectedRows.Exists(x => x == row.Index);
                }
            }
            finally
            {
                gridProbes_SelectionChanged_Suppressed = was;
            }
        }


        /// <summary>
        /// Collects the indices of the selected grid rows in row order and hands them to the
        /// backend field, then redraws the window image.
        /// </summary>
        private void Autosampler_CopySelectionToField()
        {
            List<int> selectedRows = new List<int>();

            foreach (DataGridViewRow row in gridProbes.Rows)
            {
                if (row.Selected)
                    selectedRows.Add(row.Index);
            }

            autosamplerBackend?.SetFieldSelection(selectedRows);
            formAutosampler?.UpdateImage();
        }

        #endregion






        /// <summary>
        /// Builds a new requester for the current device. The second-thread status delegate and the
        /// UseVezuvii setting are assigned before Start.
        /// </summary>
        private void InitAndStartStatusRequester()
        {
            statusRequester = new StatusRequester(microwaveDevice);
            statusRequester.onStatusReadOnSecondThreadDelegate = OnStatusRead_OnSecondThread;
            statusRequester.requestVezuvii = serviceSettings.UseVezuvii;

            statusRequester.Start();
        }


        /// <summary>
        /// Sets every probe's done-parallels count back to zero and leaves the list itself
        /// unchanged.
        /// </summary>
        private void ResetParallelsMeasuredState()
        {
            foreach (var probe in probeList)
            {
                probe.ParallelsDone = 0;
            }
        }

        /// <summary>
        /// Sets the index to -1, a value that no list position can take.
        /// </summary>
        public void ResetPreviousProbeMeasuredIndex()
        {
            previousProbeMeasuredIndex = -1;
        }


        /// <summary>
        /// Goes ahead only on Yes, so No and Cancel both leave the list unchanged. Each non-null
        /// table probe becomes a plan probe with 1 parallel for a blank name and 3 otherwise. The
        /// current list is replaced only when at least one probe was collected, otherwise a warning
        /// is shown.
        /// </summary>
        private void toolStripMenuItemProbeImport_FromTable_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes != MyMessageBox.AskQuestion(MessageBoxButtons.YesNoCancel,
                "Вы действительно хотите сформировать новый список проб для измерения из проб таблицы анализа?",
                "Формирование списка проб из таблицы"))
                return;

            ResetGridEditModeTrick();

            PlanProbeList newProbeList = new PlanProbeList();

            int probe_No = 1;

            foreach (TProbe probe in middleMan.DATAITEM_Get_ProbeCollection())
            {
                // We should not exceed device capacity
                if (newProbeList.Count + 1 > 128)
                    break;

                if (probe != null)
                {
                    bool isBlank = IsBlankName(probe.Name);
                    int parallels = isBlank ? 1 : 3;
                    PlanProbe planProbe = new PlanProbe(probe.Name, parallels);
                    planProbe.IsBlank = isBlank;

                    newProbeList.Add(planProbe);

                    probe_No++;
                }
            }

            if (newProbeList.Count == 0)
            {
                MyMessageBox.ShowWarning(
                    "В таблице анализа нет подходящих проб для формирования списка.", 
                    "Формирование списка проб из таблицы");
                return;
            }

            probeList = newProbeList;

            GUI_UpdateGridProbesView();
        }

        /// <summary>
        /// Parses the clipboard and shows the count and the first names before asking. An empty
        /// result shows an error and leaves the list alone. The list is replaced only on Yes.
        /// </summary>
        private void toolStripMenuItemProbeImport_FromClipboard_Click(object sender, EventArgs e)
        {
            PlanProbeList newProbeList = ImportProbesFromClipboard();

            if (newProbeList.Count == 0)
            {
                MyMessageBox.ShowError(
                    "В буфере обмена нет проб для формирования списка" + "\n\n" + 
                    "Проверьте, что вы скопировали список в буфер обмена.",
                    "Формирование списка проб из буфера обмена");
                return;
            }

            StringBuilder message = new StringBuilder();
            message.AppendLine(string.Format("В буфере обмена обнаружено {0} {1}.", newProbeList.Count, TextFormating.CardinalNumeral(newProbeList.Count,
                "проба",
                "пробы", 
                "проб")));
            message.AppendLine();
            message.AppendLine("Их список:");
            message.AppendLine();

            for (int i = 0; i < newProbeList.Count; i++)
            {
                if (i >= 9 && DefaultProbesList != newProbeList.Count)
                {
                    message.AppendLine("… и другие");
                    break;
                }

                message.AppendLine(string.Format("№ {0}:   {1}", i + 1, newProbeList[i].Name));
            }

            message.AppendLine();
            message.AppendLine();
            message.Append("Вы действительно хотите использовать эти пробы в качестве списка проб?");

            if (DialogResult.Yes != MyMessageBox.AskQuestion(MessageBoxButtons.YesNoCancel,
                message.ToString(),
                "Формирование списка проб из буфера обмена"))
            {
                return;
            }

            ResetGridEditModeTrick();

            probeList = newProbeList;

            GUI_UpdateGridProbesView();
        }





        /// <summary>
        /// Each non-empty line becomes one probe. A line of name, tab and digits gives that name
        /// with that many parallels when the count is 1 to 100000. Any other line becomes a probe
        /// named by the whole trimmed line with 3 parallels. A blank name always gets 1 parallel.
        /// </summary>
        private PlanProbeList ImportProbesFromClipboard()
        {
            PlanProbeList newProbeList = new PlanProbeList();

            string clipboardText = Clipboard.GetText();

            if (string.IsNullOrEmpty(clipboardText))
                return newProbeList;

            // Splitting on both CR and LF makes each CRLF pair yield an empty entry, which the
            // emptiness check below skips.
            string[] strings = clipboardText.Split(new char[] { '\n', '\r' });

            for (int i = 0; i < strings.Length; i++)
            {
                string s = strings[i]?.Trim();

                if (string.IsNullOrEmpty(s))
                    continue;

                bool isAdded = false;

                // Example: "Sample A\t5" gives name "Sample A" with 5 parallels. "Sample A\t0"
                // fails the range check and becomes a probe named "Sample A\t0" with 3 parallels.
                // The greedy first group keeps any spaces before the tab in the name, while
                // IsBlankName trims them for its own comparison.
                Match m = Regex.Match(s, @"^\s*(.+)\s*\t\s*(\d+)\s*$");
                if (m.Success)
                {
                    if (m.Groups?.Count == 3)
                    {
                        string sName = m.Groups[1].Value;
                        string sParralels = m.Groups[2].Value;

                        try
                        {
                            // A digit run too large for int makes Convert.ToInt32 throw. The catch
                            // then lets the line fall through to the whole-line case.
                            int parralels = Convert.ToInt32(sParralels);

                            if (parralels > 0 && parralels <= 100000)
                            {
                                bool isBlank = IsBlankName(sName);

                                PlanProbe p = new PlanProbe(sName, isBlank ? 1 : parralels);
                                p.IsBlank = isBlank;
                                newProbeList.Add(p);
                                isAdded = true;
                            }
                        }
                        catch (Exception)
                        {
                            isAdded = false;
                        }
                    }
                }

                if (!isAdded)
                {
                    string sName = s;
                    bool isBlank = IsBlankName(sName);
                    int pralllels = isBlank ? 1 : 3;
                    PlanProbe p = new PlanProbe(sName, pralllels);
                    p.IsBlank = isBlank;
                    newProbeList.Add(p);
                }
            }

            return newProbeList;
        }

        /// <summary>
        /// The radial calibration group can be edited only while radial calibration is allowed.
        /// </summary>
        private void checkBoxServiceMirrorCalibration_AllowRadial_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxMirrorCalibrationRadial.Enabled = checkBoxServiceMirrorCalibration_AllowRadial.Checked;
        }



        #region IDisposable Support
        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, not from a finalizer, and
        /// the base class then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
