/*
 * Runs the automated measurement sequence and the manual and calibration device commands of the
 * sample changer window. A status requester reads the device on another thread, and each reading
 * is marshalled to the form thread, stored, and fed to ProcessAuto. ProcessAuto is a state machine
 * that moves runState through StartWaiting, the device command queue, a requested and then running
 * measurement, and on to the next parallel. The host reports measurement progress through the
 * public On* methods, which set the two busy flags and advance or pause the run. Manual and
 * calibration buttons send single commands directly and show any error in the status bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using AtomNET;
using AutoSampler;

using AbsorptionDevice = HardwareDevices.AbsorptionDevice;

namespace AtomPluginGUI
{
    public partial class AutoSampler : Form
    {
        public delegate bool AskIfStartPossible(AutoSamplerProbeList probeList);
        public AskIfStartPossible askIfStartPossibleDelegate;

        /// <summary>
        /// Host automation mode saved while automation is switched off during an exposition; -1
        /// means nothing is saved.
        /// </summary>
        protected int atomAutomationMode = -1;

        private AutoSamplerProbeList probeList = new AutoSamplerProbeList();
        private bool isEditOfGridActived = true;
        private HardwareDevices.AbsorptionDevice absorptionDevice;
        private AutoSamplerDevice autoSamplerDevice;

        public bool Apply { get { return _Apply; } }
        private bool _Apply = false;

        /// <summary>
        /// Paused counts as in progress; only RunState.None means idle.
        /// </summary>
        public bool IsAutoInProgress { get { return runState != RunState.None; } }
        bool isAutoInProgressAndNotPaused { get { return IsAutoInProgress && !isAutoPaused; } }
        bool isAutoPaused { get { return runState == RunState.Paused; } }

        // Текущее состояние прогрона
        bool isProgramInProgress = false;
        bool isExpositionInProgress = false;
        RunState runState = RunState.None;
        MeasurementType measurementType = MeasurementType.None;
        /// <summary>
        /// Zero-based position in the plan, with the parallel index counted within the current
        /// probe. Both survive a pause, so a resume repeats that parallel.
        /// </summary>
        int autoCurrentProbeIndex = 0;
        int autoCurrentParallelIndex = 0;
        /// <summary>
        /// DateTime.MinValue means "not yet set"; the time estimate is skipped until both times are
        /// set.
        /// </summary>
        private DateTime autoStartTime = DateTime.MinValue;
        private DateTime autoLastMeasurementFinishedTime = DateTime.MinValue;

        /// <summary>
        /// The last two status readings; a null current status is shown as unknown.
        /// </summary>
        private AutoSamplerStatus deviceCurrentStatus = null;
        private AutoSamplerStatus devicePreviousStatus = null;

        public const int SLOT_CLEANING = 35;     // 35 - слот для промывочного стакана
        public const int SLOT_BURNING = 0;       // 0 - слот для стакана сжигания
        public const int SLOT_USUAL_FIRST = 1;   // 1 - первый слот для обычного стакана
        public const int DISPENSER_MAX_STEPS = 1801;   // число шагов шаговика дозатора на проход рабочей части шприца - 1801 это ~90 мм
        /// <summary>
        /// CorrectVolumeVolume caps all volume and step fields at this count, one below the full
        /// stroke.
        /// </summary>
        public const int DISPENSER_MAX_STEPS_TO_ALLOW = 1800;   // число шагов шаговика дозатора на проход рабочей части шприца - 1801 это ~90 мм


        /// <summary>
        /// The callback is attached here, but the requester only starts in AutoSampler_Load.
        /// </summary>
        public AutoSampler(AtomNET.MiddleMan middle_man, HardwareDevices.AbsorptionDevice absorption_device)
        {
            InitializeComponent();

            absorptionDevice = absorption_device;
            autoSamplerDevice = new AutoSamplerDevice(absorptionDevice);
            middleMan = middle_man;
            statusRequester = new AutoSamplerStatusRequester(absorptionDevice);
            statusRequester.onStatusReadOnSecondThreadDelegate = OnStatusReadOnSecondThread;
        }
        /// <summary>
        /// Control.Invoke blocks the requester thread until the form thread has handled the
        /// reading, so readings are processed strictly one after another.
        /// </summary>
        private void OnStatusReadOnSecondThread(AutoSamplerStatus status)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => OnStatusReadOnFormThread(status)));
                return;
            }
            OnStatusReadOnFormThread(status);
        }
        /// <summary>
        /// The stored status is updated before ProcessAuto, so the state machine and the display
        /// both work from the newest reading.
        /// </summary>
        private void OnStatusReadOnFormThread(AutoSamplerStatus status)
        {
            OnStatusRead(status);
            ProcessAuto();
            GUI_UpdateAll();
        }

        MiddleMan middleMan;
        private AutoSamplerStatusRequester statusRequester;

        /// <summary>
        /// Set by the host; a null delegate turns off program switching and restoring.
        /// </summary>
        public delegate bool SetAbsorptionProgram(HardwareDevices.AbsorptionProgram program);
        public delegate HardwareDevices.AbsorptionProgram GetCurrentAbsorptionProgram();
        public SetAbsorptionProgram setAbsorptionProgramDelegate = null;
        public GetCurrentAbsorptionProgram getCurrentAbsorptionProgram = null;
        /// <summary>
        /// Program that was active when the run started. It is restored at the end of the run or
        /// for probes that use the current-program row, and it is null when custom programs are
        /// off.
        /// </summary>
        private HardwareDevices.AbsorptionProgram savedAbsorptionProgramBeforeStart = null;

        // =================================================================
        // Автозадание: кнопки и обработка смен состояний
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Ignored while the host is still running a program or exposition. A paused run
            // resumes at its stored probe and parallel; otherwise indices and times are reset and
            // the current program is saved first. If no probe has a parallel left, nothing starts
            // and the state stays as it was.
            if (isProgramInProgress || isExpositionInProgress)
                return;

            if (runState == RunState.Paused)
            {
                if (FindCurrentParallelForStart())
                {
                    StartAutoCurrentProbe();
                    MeasurementMode_Start();
                }
            }
            else
            {
                ResetAutoState();

                if (askIfStartPossibleDelegate == null || askIfStartPossibleDelegate(probeList))
                {
                    autoStartTime = DateTime.Now;
                    StoreAbsorptionProgramBeforeStartIfNeeded();

                    if (FindCurrentParallelForStart())
                    {
                        StartAutoCurrentProbe();
                        MeasurementMode_Start();
                    }
                }
            }

            GUI_UpdateAll();
        }
        /// <summary>
        /// Steps one parallel forward, skipping probes whose ParallelsCount is 0. Example with
        /// counts [2, 0, 3] at probe 0, parallel 1: parallel 2 is past the end of probe 0 and probe
        /// 1 has none, so the result is probe 2, parallel 0. Returns false after the last parallel
        /// and then leaves the indices unchanged.
        /// </summary>
        private bool MoveToNextParallelForStart()
        {
            int index_parallel = autoCurrentParallelIndex;
            int index_probe = autoCurrentProbeIndex;
            
            index_parallel++;
            for (int i = index_probe; i < probeList.Count; i++)
            {
                AutoSamplerProbe probe = probeList[i];
                if (index_parallel < probe.ParallelsCount)
                {
                    autoCurrentProbeIndex = i;
                    autoCurrentParallelIndex = index_parallel;
                    return true;
                }
                index_parallel = 0;
            }
            return false;
        }
        /// <summary>
        /// The same search without the step forward: it confirms the stored position or moves to
        /// the next probe that still has parallels, so probe 1 with 0 parallels resolves to probe
        /// 2, parallel 0.
        /// </summary>
        private bool FindCurrentParallelForStart()
        {
            int index_parallel = autoCurrentParallelIndex;
            for (int i = autoCurrentProbeIndex; i < probeList.Count; i++)
            {
                AutoSamplerProbe probe = probeList[i];
                if (index_parallel < probe.ParallelsCount)
                {
                    autoCurrentProbeIndex = i;
                    autoCurrentParallelIndex = index_parallel;
                    return true;
                }
                index_parallel = 0;
            }
            return false;
        }
        /// <summary>
        /// Only the state changes here; the commands are queued by ProcessAuto on the next status
        /// reading.
        /// </summary>
        private void StartAutoCurrentProbe()
        {
            SetRunState(RunState.StartWaiting);
        }
        /// <summary>
        /// Also used on load, so the form starts idle.
        /// </summary>
        private void ResetAutoState()
        {
            SetRunState(RunState.None);
            autoCurrentProbeIndex = 0;
            autoCurrentParallelIndex = 0;
            autoStartTime = DateTime.MinValue;
            autoLastMeasurementFinishedTime = DateTime.MinValue;
        }
        // --------------------
        private void AtomAutomationMode_TurnOff()
        {
            // The current mode is read before it is turned off, so AtomAutomationMode_ReturnBack
            // can set it back afterwards.
            atomAutomationMode = middleMan.TABLE_Automation_Get();
            middleMan.TABLE_Automation_TurnOff();
        }
        private void AtomAutomationMode_ReturnBack()
        {
            // Restores only once, because the saved mode is cleared to -1 after use.
            if (atomAutomationMode != -1)
            {
                middleMan.TABLE_Automation_Set(atomAutomationMode);
                atomAutomationMode = -1;
            }
        }

        // =================================================================

        public void OnExpositionStart()
        {
            // Automation is switched off only for expositions that belong to an active, unpaused
            // run.
            isExpositionInProgress = true;
            if (isAutoInProgressAndNotPaused)
                AtomAutomationMode_TurnOff();
        }
        public void OnExpositionCanceledBeforeStart()
        {
            // If the measurement was requested but no program had started, the run pauses; during
            // a running measurement, the run may now count as finished.
            isExpositionInProgress = false;
            AtomAutomationMode_ReturnBack();
            if (runState == RunState.MeasurementRequested)
            {
                ForcePauseRun();
                return;
            }
            if (runState == RunState.Measurement)
                MaybeFullMeasurementFinished();
        }
        public void OnExpositionFinish(bool read_interrupted)
        {
            // After a completed GreenStart exposition in an active run, the spectrum is attached
            // to the host probe of the same name, which is created if missing; a negative ID
            // leaves the spectrum unattached. For example, parallel index 1 of a probe with 4
            // parallels gets the name "2 из 4". An interrupted read pauses the run instead.
            isExpositionInProgress = false;
            AtomAutomationMode_ReturnBack();
            if (isAutoInProgressAndNotPaused)
            {
                if (read_interrupted)
                    ForcePauseRun();
                else
                {
                    if (measurementType == MeasurementType.GreenStart)
                    {
                        AutoSamplerProbe probe = probeList[autoCurrentProbeIndex];
                        int probeID = -1;
        
                        AtomNET.TProbe one_probe = middleMan.DATAITEM_GetFirstProbeByName(probe.Name, true);
                        if (one_probe == null)
                            probeID = middleMan.TABLE_Add_Probe(probe.Name, true); // добавляем, возвращаем ID пробы
                        else
                            probeID = one_probe.ID;
        
                        if (probeID >= 0)
                        {
                            string spectr_name = string.Format("{0} из {1}", autoCurrentParallelIndex + 1, probe.ParallelsCount);
                            middleMan.TABLE_AddCurrentSpectr(probeID, spectr_name, true); // привязываем спектр к пробе
                        }
                    }
                }
            }
            if (runState == RunState.Measurement)
                MaybeFullMeasurementFinished();
        }
        public void OnProgramStart()
        {
            // Moves a requested measurement to Measurement once the host confirms that a program
            // started.
            isProgramInProgress = true;
            if (runState == RunState.MeasurementRequested)
                SetRunState(RunState.Measurement);
        }
        public void OnProgramFinish()
        {
            // A program that ends while the run is still only requested pauses the run; during
            // Measurement, the end of the program may complete it.
            isProgramInProgress = false;

            if (runState == RunState.Measurement)
                MaybeFullMeasurementFinished();
            else if (runState == RunState.MeasurementRequested)
                ForcePauseRun();
        }
        /// <summary>
        /// Whichever of program and exposition ends last moves the run to MeasurementFinished,
        /// which ProcessAuto handles on the next reading.
        /// </summary>
        public void MaybeFullMeasurementFinished()
        {
            if (!isProgramInProgress && !isExpositionInProgress)
                SetRunState(RunState.MeasurementFinished);
        }
        public void OnProgramInterrupted()
        {
            isProgramInProgress = false;
            ForcePauseRun();
        }

        // =================================================================
        public bool StoreAbsorptionProgramBeforeStartIfNeeded()
        {
            // Saves only when the host can report its program and custom programs are on.
            // Otherwise the saved value is cleared, so nothing is restored later.
            if (getCurrentAbsorptionProgram == null)
            {
                savedAbsorptionProgramBeforeStart = null;
                return false;
            }
            if (!config.UseCustomPrograms)
            {
                savedAbsorptionProgramBeforeStart = null;
                return false;
            }

            savedAbsorptionProgramBeforeStart = getCurrentAbsorptionProgram.Invoke();
            return true;
        }
        public bool RestoreAbsorptionProgramBeforeStartIfNeeded()
        {
            // Needs both a saved program and the setter; returns false when nothing was restored.
            if (savedAbsorptionProgramBeforeStart == null)
                return false;
            if (setAbsorptionProgramDelegate == null)
                return false;
            setAbsorptionProgramDelegate(savedAbsorptionProgramBeforeStart);
            return true;
        }
        /// <summary>
        /// Applies the current probe's program before its commands are queued. The sentinel is
        /// compared by reference: it restores the program saved at start, and any other value is
        /// passed to the host setter.
        /// </summary>
        public bool SetAbsorptionProgramIfNeeded()
        {
            if (!config.UseCustomPrograms)
                return false;
            if (!IsAutoInProgress)
                return false;
            if (autoCurrentProbeIndex >= probeList.Count)
                return false;
            if (setAbsorptionProgramDelegate == null)
                return false;

            HardwareDevices.AbsorptionProgram program = probeList[autoCurrentProbeIndex].Program;
            if (program == EmptyAbsorptionProgram)
                RestoreAbsorptionProgramBeforeStartIfNeeded();
            else
                setAbsorptionProgramDelegate(program);
            return true;
        }
        private void buttonStop_Click(object sender, EventArgs e)
        {
            // After an abort the indices are reset and a raise of the manipulator is queued.
            AbortRun();
            GUI_UpdateAll();
        }
        private void buttonPause_Click(object sender, EventArgs e)
        {
            ForcePauseRun();
            GUI_UpdateAll();
        }

        // =================================================================
        public MeasurementType GetExpositionType()
        {
            // Outside an unpaused run the host sees None, so measurements started by hand are not
            // treated as part of the plan.
            if (isAutoInProgressAndNotPaused)
                return measurementType;
            else
                return MeasurementType.None;
        }
        public CalibrationMeasurementMode GetCalibrationMeasurementMode()
        {
            // The calibration mode is reported to the host only during an unpaused run.
            if (isAutoInProgressAndNotPaused)
                return config.CalibrationMeasurement;
            else
                return CalibrationMeasurementMode.None;
        }

        public bool IsRunningYellowMeasurementWithoutTemperature()
        {
            if (isAutoInProgressAndNotPaused && (runState == RunState.MeasurementRequested || runState == RunState.Measurement))
            {
                if (measurementType == MeasurementType.YellowStart && config.CalibrationMeasurement == CalibrationMeasurementMode.WithoutTemperature)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rounds to the nearest step with ties to even, so a value can move up as well as down.
        /// Example with 0.01 ml per step: 0.127 ml gives 12.7, which rounds to 13 steps, and 0.125
        /// ml gives 12.5, which rounds to 12 steps. The step size must not be zero.
        /// </summary>
        public int ConvertDispenserVolumeToSteps(decimal volume)
        {
            return (int)Math.Round(volume / config.DispenserVolumeInMlOfOneStep);
        }
        /// <summary>
        /// The exact inverse for whole steps: 13 steps × 0.01 ml = 0.13 ml.
        /// </summary>
        public decimal ConvertDispenserStepsToVolume(int steps)
        {
            return steps * config.DispenserVolumeInMlOfOneStep;
        }

        // =================================================================
        // События GUI для изменений значений полей IU

        // Объёмы, введённые с десятичными долями, уменьшат ся к ближайшему меньшему кратному количеству шагов диспенсера
        private void numVolume_ValueChanged(object sender, EventArgs e)
        {
            // Shared by the probe and cleaning volume fields. Snapping sets Value again, which
            // re-enters this handler once; the second pass already finds a whole step and goes
            // straight to ConfigGUIFieldChanged.
            NumericUpDown numeric_updown = sender as NumericUpDown;
            if (numeric_updown == null)
                return;

            numVolume_CorrectValue(numeric_updown);
            ConfigGUIFieldChanged();
        }
        /// <summary>
        /// The round trip through steps puts the value onto a whole step; when the maximum is
        /// itself a whole number of steps, the snapped value stays within it. Value is written only
        /// when it changes, which ends the re-entry.
        /// </summary>
        private void numVolume_CorrectValue(NumericUpDown numeric_updown)
        {
            decimal old_value = numeric_updown.Value;
            decimal new_value = ConvertDispenserStepsToVolume(ConvertDispenserVolumeToSteps(old_value));
            if (old_value != new_value)
                numeric_updown.Value = new_value;
        }
        private void checkBoxCustomPrograms_CheckedChanged(object sender, EventArgs e)
        {
            ConfigGUIFieldChanged();
        }
        private void numCleaningCount_ValueChanged(object sender, EventArgs e)
        {
            ConfigGUIFieldChanged();
        }
        private void numSpecimentsCount_ValueChanged(object sender, EventArgs e)
        {
            ConfigGUIFieldChanged();
        }
        private void numParallelsCount_ValueChanged(object sender, EventArgs e)
        {
            ConfigGUIFieldChanged();
        }
        private void numProbesCount_ValueChanged(object sender, EventArgs e)
        {
            ConfigGUIFieldChanged();
        }
        /// <summary>
        /// Wired to comboBoxCalibrationMeasurement, so it also fires while
        /// InitComboboxCalibrationMeasurements binds the list under the suppression flag.
        /// </summary>
        private void comboBoxYellowMeasurement_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigGUIFieldChanged();
        }

        private void AutoSampler_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the status requester started in AutoSampler_Load.
            statusRequester.FinishAskAndGo();
        }

        private void buttonShowStatus_Click(object sender, EventArgs e)
        {
            // The toggle is stored in config, so ConfigGUIFieldChanged saves it and
            // CopyConfigToGUI shows or hides the panel.
            config.ShowDeviceStatus = !config.ShowDeviceStatus;
            ConfigGUIFieldChanged();
        }
        private void ShowDeviceStatus(bool show_device_status)
        {
            tableStatus.Visible = show_device_status;
            if (show_device_status)
                buttonShowStatus.Text = "▾";
            else
                buttonShowStatus.Text = "▴";
        }

        private void buttonManualSetPosition_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            // The field's maximum of 35 keeps the cast within byte and within the slots 0..35 used
            // here.
            byte position = (byte)numManualPosition.Value;
            SetPosition(position);
        }
        private void buttonManualSetPositionBurning_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            SetPosition(SLOT_BURNING);
        }
        private void buttonManualSetPositionCleaning_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            SetPosition(SLOT_CLEANING);
        }


        private bool Suppress_ManualProbe_ValueChanged = false;
        /// <summary>
        /// The volume and step fields update each other, and the flag stops the partner field's
        /// ValueChanged from echoing back. Example with 0.01 ml per step: a volume of 0.057 ml
        /// snaps to 0.06 ml, re-entering this handler, which returns early, and then sets 6 steps.
        /// </summary>
        private void numManualProbeTakeVolume_ValueChanged(object sender, EventArgs e)
        {
            if (Suppress_ManualProbe_ValueChanged)
                return;
            Suppress_ManualProbe_ValueChanged = true;
            numVolume_CorrectValue(numManualProbeTakeVolume);
            numManualProbeTakeSteps.Value = ConvertDispenserVolumeToSteps(numManualProbeTakeVolume.Value);
            Suppress_ManualProbe_ValueChanged = false;
        }
        private void numManualProbeGiveVolume_ValueChanged(object sender, EventArgs e)
        {
            if (Suppress_ManualProbe_ValueChanged)
                return;
            Suppress_ManualProbe_ValueChanged = true;
            numVolume_CorrectValue(numManualProbeGiveVolume);
            numManualProbeGiveSteps.Value = ConvertDispenserVolumeToSteps(numManualProbeGiveVolume.Value);
            Suppress_ManualProbe_ValueChanged = false;
        }
        void numManualProbeTakeSteps_ValueChanged(object sender, EventArgs e)
        {
            if (Suppress_ManualProbe_ValueChanged)
                return;
            Suppress_ManualProbe_ValueChanged = true;
            // Converts steps to volume, then snaps it; a whole step count already converts to a
            // whole-step volume.
            numManualProbeTakeVolume.Value = ConvertDispenserStepsToVolume((int)numManualProbeTakeSteps.Value);
            numVolume_CorrectValue(numManualProbeTakeVolume);
            Suppress_ManualProbe_ValueChanged = false;
        }
        void numManualProbeGiveSteps_ValueChanged(object sender, EventArgs e)
        {
            if (Suppress_ManualProbe_ValueChanged)
                return;
            Suppress_ManualProbe_ValueChanged = true;
            numManualProbeGiveVolume.Value = ConvertDispenserStepsToVolume((int)numManualProbeGiveSteps.Value);
            numVolume_CorrectValue(numManualProbeGiveVolume);
            Suppress_ManualProbe_ValueChanged = false;
        }

        private void buttonManualProbeTake_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            try
            {
                // The field is capped at DISPENSER_MAX_STEPS_TO_ALLOW, so the cast to ushort keeps
                // the value.
                ushort steps = (ushort)numManualProbeTakeSteps.Value;
                absorptionDevice.AutoSampler_TakeProbe(steps);
                ReportOK();
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
        }
        private void buttonManualProbeGive_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            try
            {
                ushort steps = (ushort)numManualProbeGiveSteps.Value;
                absorptionDevice.AutoSampler_GiveProbe(steps);
                ReportOK();
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
        }

        private void buttonCalibrateVerticalPositionUsualFirst_Click(object sender, EventArgs e)
        {
            // Moves to the first usual slot and lowers the manipulator there. Writing stays
            // disabled until a fresh read.
            if (absorptionDevice == null)
                return;
            SetPosition(SLOT_USUAL_FIRST);
            MoveDown();
            SetReadWriteValueAllowed(false);
        }
        private void buttonCalibrateVerticalPositionCleaning_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            SetPosition(SLOT_CLEANING);
            MoveDown();
            SetReadWriteValueAllowed(false);
        }
        private void buttonCalibrateVerticalPositionBurning_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            SetPosition(SLOT_BURNING);
            MoveDown();
            SetReadWriteValueAllowed(false);
        }

        /// <summary>
        /// Errors are caught and shown, not rethrown, so callers carry on with the next command.
        /// The label shows only the outcome of the last command.
        /// </summary>
        private void SetPosition(byte position)
        {
            try
            {
                absorptionDevice.AutoSampler_SetPosition(position);
                ReportOK();
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
        }
        private void MoveUp()
        {
            try
            {
                absorptionDevice.AutoSampler_MoveUp();
                ReportOK();
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
        }
        private void MoveDown()
        {
            try
            {
                absorptionDevice.AutoSampler_MoveDown();
                ReportOK();
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
        }
        
        private void buttonCalibrateCarousel_Click(object sender, EventArgs e)
        {
            // Raises the manipulator and locks calibration writing.
            MoveUp();
            SetReadWriteValueAllowed(false);
        }

        private bool calibrationWriteValueAllowed = false;

        /// <summary>
        /// Every movement disables writing, and only buttonReadVerticalPosition_Click enables it,
        /// so a written height always follows a read made after the last movement.
        /// </summary>
        private void SetReadWriteValueAllowed(bool allowed)
        {
            calibrationWriteValueAllowed = allowed;
            if (calibrationWriteValueAllowed)
                buttonWriteCalibrationPosition.Enabled = true; 
            else
                buttonWriteCalibrationPosition.Enabled = false;
        }

        // =================================================================
        // Ручное управление и калибровка

        private void buttonReset_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            try
            {
                absorptionDevice.AutoSampler_Reset();
                ReportOK();
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
            SetReadWriteValueAllowed(false);
        }
        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            MoveDown();
            SetReadWriteValueAllowed(false);
        }
        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            MoveUp();
            SetReadWriteValueAllowed(false);
        }
        private void buttonSetShift_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            try
            {
                ushort shift = (ushort)numHorizontalShift.Value;
                absorptionDevice.AutoSampler_SetHorizontalShift(shift);
                ReportOK();
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
        }
        private void buttonReadVerticalPosition_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            try
            {
                // A read value of up to 65535 fits numReadValue, whose maximum matches ushort.
                // Writing is enabled after the read attempt even when the read failed.
                ushort position = absorptionDevice.AutoSampler_GetVerticalPosition();
                numReadValue.Value = position;
                ReportOK();
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
            SetReadWriteValueAllowed(true);
        }
        private void buttonWriteVerticalPosition_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            try
            {
                ushort position = (ushort)numReadValue.Value;
                // Writes whatever numReadValue holds, whether it was read or edited.
                absorptionDevice.AutoSampler_SetVerticalPosition(position);
                ReportOK();
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
        }
        private void buttonSetPosition_Click(object sender, EventArgs e)
        {
            if (absorptionDevice == null)
                return;
            try
            {
                // Same as the manual tab's set-position, but this also locks calibration writing.
                byte position = (byte)numPosition.Value;
                absorptionDevice.AutoSampler_SetPosition(position);
                ReportOK();
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
            SetReadWriteValueAllowed(false);
        }

        private void ReportOK()
        {
            // Shares labelStatusError with ReportException, so any success clears the last error
            // text.
            labelStatusError.Text = string.Empty;
        }
        private void ReportException(Exception ex)
        {
            labelStatusError.Text = ex.Message;
        }

        // =================================================================
        // Состояние устройства

        private void OnStatusRead(AutoSamplerStatus status)
        {
            // The previous snapshot is taken from the old current one before it is replaced; a
            // null reading leaves the current status null.
            devicePreviousStatus = deviceCurrentStatus != null ? deviceCurrentStatus.Clone() : null;
            deviceCurrentStatus = status != null ? status.Clone() : null;
            GUI_UpdateStatus();
            GUI_ColorProbesGrid();
        }
        private void GUI_UpdateStatus()
        {
            // With no reading, all six labels are shown dark. Otherwise moving parts are green and
            // idle ones gray; the commands label is inverted and is green while long commands are
            // still incomplete.
            Color colorUnknown = Color.FromArgb(71, 71, 71);
            Color colorActive = Color.LimeGreen;
            Color colorIdle = Color.LightGray;

            if (deviceCurrentStatus == null)
            {
                labelStatusCarousel.BackColor = colorUnknown;
                labelStatusDispenser.BackColor = colorUnknown;
                labelStatusManipulator.BackColor = colorUnknown;
                labelStatusShift.BackColor = colorUnknown;
                labelStatusCommands.BackColor = colorUnknown;
                labelStatusError.BackColor = colorUnknown;
                return;
            }

            labelStatusCarousel.BackColor = deviceCurrentStatus.IsCarouselMoving ? colorActive : colorIdle;
            labelStatusDispenser.BackColor = deviceCurrentStatus.IsDispenserMoving ? colorActive : colorIdle;
            labelStatusManipulator.BackColor = deviceCurrentStatus.IsManipulatorMoving ? colorActive : colorIdle;
            labelStatusShift.BackColor = deviceCurrentStatus.IsShiftMoving ? colorActive : colorIdle;
            labelStatusCommands.BackColor = deviceCurrentStatus.LongCommandsComplete ? colorIdle : colorActive;
            labelStatusError.BackColor = colorIdle;
        }

        // =================================================================
        // Создание карты проб

        private void buttonCreatePlan_Click(object sender, EventArgs e)
        {
            // Rebuilds the plan from the settings: probesCount probes in slots 1..N, each with the
            // same parallels and program. For example, 8 probes × 4 parallels gives slots 1..8
            // named "Проба №1" to "Проба №8" and 32 measurements. The settings tab is disabled
            // during a run, so the list is never replaced mid-run.
            int probesCount = (int)numProbesCount.Value;
            int parallelsCount = (int)numParallelsCount.Value;
            // The current-program row yields the sentinel; with no selection the value is null.
            HardwareDevices.AbsorptionProgram program = comboBoxDefaultProgram.SelectedValue as HardwareDevices.AbsorptionProgram;

            probeList = new AutoSamplerProbeList();
            for (int slot = 1; slot <= probesCount; slot++)
            {
                string name = string.Format("Проба №{0}", slot);
                probeList.Add(new AutoSamplerProbe((byte)slot, AutoSamplerProbe.ProbeType.Probe, name, parallelsCount, program));
            }

            UpdateProbesGrid();
            tabControlMain.SelectedTab = tabAuto;
        }

        private void timerDevice_Tick(object sender, EventArgs e)
        {
        }

        // =================================================================
        // Отображение хода автозадания

        private void GUI_UpdateAutoStatus()
        {
            // Maps each run state to its status text; both moving states share one text.
            string text = string.Empty;
            switch (runState)
            {
                case RunState.None:
                    text = "-";
                    break;
                case RunState.Paused:
                    text = "Измерение на паузе";
                    break;
                case RunState.StartWaiting:
                    text = "Ожидается запуск автодозатора";
                    break;
                case RunState.AutoSamplerMovingMeasurement:
                case RunState.AutoSamplerMovingCalibration:
                    text = "Автодозатор работает";
                    break;
                case RunState.MeasurementRequested:
                    text = "Измерение запрошено";
                    break;
                case RunState.Measurement:
                    text = "Измерение идёт";
                    break;
                case RunState.MeasurementFinished:
                    text = "Измерение закончено";
                    break;
            }
            labelAutoStatus.Text = text;
        }
        private void GUI_UpdateAutoProgress()
        {
            // Outside a run every field is reset to "-" and the bar goes to its minimum.
            if (!IsAutoInProgress)
            {
                labelAutoCurrentProbes.Text = "-";
                labelAutoCurrentParallels.Text = "-";
                labelAutoTimeLeft.Text = "-";
                progressBarAuto.Value = progressBarAuto.Minimum;
                return;
            }

            labelAutoCurrentProbes.Text = string.Format("Текущая проба: {0} из {1}", autoCurrentProbeIndex + 1, probeList.Count);
            int currentParallelsCount = probeList[autoCurrentProbeIndex].ParallelsCount;
            labelAutoCurrentParallels.Text = string.Format("Текущая параллельная: {0} из {1}", autoCurrentParallelIndex + 1, currentParallelsCount);

            // число выполненных и общее число измерений
            int doneCount = 0;
            // Counts every parallel before the current one as done. Example with [4, 4, 4] at
            // probe 1, parallel 2: done is 4 + 2 = 6 and the total is 12, so the bar shows 50%.
            int totalCount = 0;
            for (int i = 0; i < probeList.Count; i++)
            {
                AutoSamplerProbe probe = probeList[i];
                for (int j = 0; j < probe.ParallelsCount; j++)
                {
                    if (i < autoCurrentProbeIndex || (i == autoCurrentProbeIndex && j < autoCurrentParallelIndex))
                        doneCount++;
                    totalCount++;
                }
            }

            if (totalCount == 0)
                progressBarAuto.Value = 0;
            else
            {
                decimal percent = 100m * doneCount / totalCount;
                progressBarAuto.Value = Math.Max(0, Math.Min(100, (int)Math.Round(percent)));
            }

            // Scales the time up to the last finished parallel to all parallels, then subtracts
            // the time already spent. Example: with 6 of 12 done 30 min after start, the run
            // projects to 60 min in total, so at 35 min elapsed about 25 min are left.
            if (doneCount == 0 || autoStartTime == DateTime.MinValue || autoLastMeasurementFinishedTime == DateTime.MinValue)
            {
                labelAutoTimeLeft.Text = "Оставшееся время пока не оценено";
                return;
            }

            TimeSpan elapsed = DateTime.Now - autoStartTime;
            TimeSpan elapsedToLastFinished = autoLastMeasurementFinishedTime - autoStartTime;
            TimeSpan timeLeft = TimeSpan.FromTicks(elapsedToLastFinished.Ticks * totalCount / doneCount) - elapsed;
            if (timeLeft > TimeSpan.Zero)
                labelAutoTimeLeft.Text = string.Format("Осталось примерно {0}", timeLeft.ToString("h\\:mm\\:ss"));
            else
                labelAutoTimeLeft.Text = "Почти закончено";
        }

        // =================================================================
        // Очереди команд автодозатора

        private bool SendAutoSamplerDeviceCommandsMeasurement()
        {
            // Only queues commands; ProcessAuto sends them on later readings. The sequence raises
            // the manipulator, goes to the probe's slot and draws extraSteps before lowering. It
            // then lowers, draws, returns and draws the probe volume again, and raises. At slot 0
            // it lowers and dispenses probe plus extra, then cleans and finishes at slot 0.
            if (autoCurrentProbeIndex >= probeList.Count)
                return false;

            autoSamplerDevice.ResetQueue();

            int cleaningCount = config.CleaningCount;
            // The volume fields cap these at 1800 steps, so the casts to ushort keep the values.
            ushort cleaningSteps = (ushort)ConvertDispenserVolumeToSteps(config.CleaningVolume);
            ushort probeSteps = (ushort)ConvertDispenserVolumeToSteps(config.ProbeVolume);
            ushort extraSteps = (ushort)config.ProbeTakingExtraSteps;

            // забор пробы из стакана
            autoSamplerDevice.AddCommand_MoveUp();
            autoSamplerDevice.AddCommand_SetPosition(probeList[autoCurrentProbeIndex].Position);
            if (extraSteps > 0)
                autoSamplerDevice.AddCommand_TakeProbe(extraSteps);
            autoSamplerDevice.AddCommand_MoveDown();
            autoSamplerDevice.AddCommand_TakeProbe(probeSteps);
            autoSamplerDevice.AddCommand_GiveProbe(probeSteps);
            autoSamplerDevice.AddCommand_TakeProbe(probeSteps);
            autoSamplerDevice.AddCommand_MoveUp();

            // подача пробы в стакан сжигания
            autoSamplerDevice.AddCommand_SetPosition(SLOT_BURNING);
            autoSamplerDevice.AddCommand_MoveDown();
            autoSamplerDevice.AddCommand_GiveProbe((ushort)(probeSteps + extraSteps));
            autoSamplerDevice.AddCommand_MoveUp();

            // промывка
            if (cleaningCount > 0)
            {
                // Cleaning draws and dispenses cleaningSteps CleaningCount times, and the last
                // dispense adds extraSteps. For example, a count of 2 gives take, give, take, give
                // plus extra, while a count of 0 skips cleaning.
                autoSamplerDevice.AddCommand_SetPosition(SLOT_CLEANING);
                if (extraSteps > 0)
                    autoSamplerDevice.AddCommand_TakeProbe(extraSteps);
                autoSamplerDevice.AddCommand_MoveDown();
                autoSamplerDevice.AddCommand_TakeProbe(cleaningSteps);
                for (int i = 1; i < cleaningCount; i++)
                {
                    autoSamplerDevice.AddCommand_GiveProbe(cleaningSteps);
                    autoSamplerDevice.AddCommand_TakeProbe(cleaningSteps);
                }
                autoSamplerDevice.AddCommand_GiveProbe((ushort)(cleaningSteps + extraSteps));
                autoSamplerDevice.AddCommand_MoveUp();
            }

            autoSamplerDevice.AddCommand_SetPosition(SLOT_BURNING);
            return true;
        }
        private bool SendAutoSamplerDeviceCommandsCalibration()
        {
            // The calibration pass only moves the carousel to slot 0 before the yellow
            // measurement.
            autoSamplerDevice.ResetQueue();
            autoSamplerDevice.AddCommand_SetPosition(SLOT_BURNING);
            return true;
        }

        // =================================================================
        // Автомат состояний прогона

        private void ProcessAuto()
        {
            // Called once per status reading, so each transition waits for the next reading. If a
            // host program or exposition is already running when the device should move, the run
            // pauses.
            if (runState == RunState.StartWaiting)
            {
                if (isProgramInProgress || isExpositionInProgress)
                {
                    ForcePauseRun();
                    return;
                }

                SetAbsorptionProgramIfNeeded();

                // With a calibration mode set, every parallel first gets a yellow calibration
                // measurement and only then its green one, because each parallel re-enters
                // StartWaiting.
                if (config.CalibrationMeasurement == CalibrationMeasurementMode.None)
                {
                    if (SendAutoSamplerDeviceCommandsMeasurement())
                        SetRunState(RunState.AutoSamplerMovingMeasurement);
                    else
                        ForcePauseRun();
                }
                else
                {
                    if (SendAutoSamplerDeviceCommandsCalibration())
                        SetRunState(RunState.AutoSamplerMovingCalibration);
                    else
                        ForcePauseRun();
                }
            }
            else if (runState == RunState.AutoSamplerMovingCalibration || runState == RunState.AutoSamplerMovingMeasurement)
            {
                if (isProgramInProgress || isExpositionInProgress)
                {
                    ForcePauseRun();
                    return;
                }
                // A failed command send pauses the run; a non-empty queue means waiting for the
                // next reading.
                if (!autoSamplerDevice.ProcessCommands())
                {
                    ForcePauseRun();
                    return;
                }
                if (!autoSamplerDevice.IsCommandQueueEmpty)
                    return;

                // The state and measurement type are set before the start request, so the host
                // callbacks find MeasurementRequested whenever they arrive.
                if (runState == RunState.AutoSamplerMovingCalibration)
                {
                    SetRunState(RunState.MeasurementRequested);
                    measurementType = MeasurementType.YellowStart;
                    middleMan.MAIN_StartMeasurement(MeasurementStartType.Calibration);
                }
                else if (runState == RunState.AutoSamplerMovingMeasurement)
                {
                    SetRunState(RunState.MeasurementRequested);
                    measurementType = MeasurementType.GreenStart;
                    middleMan.MAIN_StartMeasurement(MeasurementStartType.Normal);
                }
            }
            else if (runState == RunState.MeasurementFinished)
            {
                // After the yellow measurement, the sample commands are queued for the same
                // parallel.
                if (measurementType == MeasurementType.YellowStart)
                {
                    if (SendAutoSamplerDeviceCommandsMeasurement())
                        SetRunState(RunState.AutoSamplerMovingMeasurement);
                    else
                        ForcePauseRun();
                }
                else if (measurementType == MeasurementType.GreenStart)
                {
                    // The finish time feeds the remaining-time estimate.
                    autoLastMeasurementFinishedTime = DateTime.Now;
                    if (MoveToNextParallelForStart())
                        StartAutoCurrentProbe();
                    else
                        RunFinished();
                }
            }
            else if (runState == RunState.None || runState == RunState.Paused)
            {
                // вне прогона дорабатываем оставшиеся в очереди команды
                if (!autoSamplerDevice.IsCommandQueueEmpty)
                    autoSamplerDevice.ProcessCommands();
            }
        }
        /// <summary>
        /// The single place that changes runState.
        /// </summary>
        private void SetRunState(RunState state)
        {
            runState = state;
        }
        private void RunFinished()
        {
            progressBarAuto.Value = progressBarAuto.Maximum;
            AbortRun();
            MessageBox.Show("Автоматические измерения успешно завершены.", "Окончание измерений", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void AbortRun()
        {
            // A paused run has already left measurement mode in ForcePauseRun, so ending it again
            // is skipped. Afterwards the queue is replaced by one raise command, and the host
            // program saved at start is restored.
            if (IsAutoInProgress)
            {
                if (runState != RunState.Paused)
                    MeasurementMode_End();
                ResetAutoState();
                autoSamplerDevice.ResetQueue();
                autoSamplerDevice.AddCommand_MoveUp();
                RestoreAbsorptionProgramBeforeStartIfNeeded();
            }
            GUI_UpdateAll();
        }
        private void MeasurementMode_Start()
        {
            middleMan.APPLICATION_BeginMeasurementMode_MultipleMeasurements();
            // Hides the window's close box while the host is in measurement mode;
            // MeasurementMode_End shows it again.
            ControlBox = false;
        }
        private void MeasurementMode_End()
        {
            middleMan.APPLICATION_EndMeasurementMode();
            ControlBox = true;
        }
        private void ForcePauseRun()
        {
            // Keeps the indices, so resuming repeats the current parallel from StartWaiting,
            // including its device commands.
            if (IsAutoInProgress)
            {
                SetRunState(RunState.Paused);
                MeasurementMode_End();
            }
            GUI_UpdateAll();
        }

        // =================================================================
        // Обновление интерфейса

        private void GUI_UpdateAll()
        {
            GUI_UpdateAutoStatus();
            GUI_UpdateAutoProgress();
            GUI_UpdateGUIAccess();
            GUI_UpdateButtons();
        }
        private void GUI_UpdateButtons()
        {
            // When idle only start is enabled; when paused start reads "continue" and stop stays
            // enabled; while running, pause and stop are enabled.
            if (!IsAutoInProgress)
            {
                buttonStart.Text = "Запустить";
                buttonStart.Enabled = true;
                buttonPause.Enabled = false;
                buttonStop.Enabled = false;
                return;
            }

            buttonStop.Enabled = true;
            if (runState == RunState.Paused)
            {
                buttonStart.Text = "Продолжить";
                buttonStart.Enabled = true;
                buttonPause.Enabled = false;
            }
            else
            {
                buttonStart.Text = "Исполняется";
                buttonStart.Enabled = false;
                buttonPause.Enabled = true;
            }
        }
        private void GUI_UpdateGUIAccess()
        {
            // The settings, manual and calibration tabs stay locked through the whole run, paused
            // included, so the plan, the settings and manual commands cannot change mid-run.
            bool enabled = !IsAutoInProgress;
            tabSettings.Enabled = enabled;
            tabManual.Enabled = enabled;
            tabCalibration.Enabled = enabled;
        }

        // =================================================================

        public enum MeasurementType
        {
            None = 0,
            DarkSignalStart = 1,
            YellowStart = 2,
            GreenStart = 3,
        }
        public enum RunState
        {
            /// <summary>
            /// A normal parallel passes through StartWaiting, AutoSamplerMoving*,
            /// MeasurementRequested, Measurement and MeasurementFinished. Paused keeps the
            /// position, and None is idle.
            /// </summary>
            None = 0,
            Paused = 1,
            StartWaiting = 2,
            AutoSamplerMovingCalibration = 3,
            AutoSamplerMovingMeasurement = 4,
            MeasurementRequested = 5,
            Measurement = 6,
            MeasurementFinished = 7,
        }
    }
}
