/*
 * Drives the plasma, the pumps and the measurement sequence of the ICP spectrometer from the main
 * control. Device status arrives on another thread and is passed to the UI thread. There it is
 * stored as current and previous snapshots and passed on to the plasma statistics, the plasma
 * control window, the plot collector and any moving form. The floating plasma control window is
 * created on first use and wired to delegates here that send plasma and pump commands; when the
 * user closes it, it is hidden rather than destroyed. The measurement sequence is a state machine
 * held in measurementHelper: Measurements_StartNext picks the first unfinished probe and leads it
 * through placement, pumping and measurement, while any failure pauses the run with an error
 * message.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using AtomPluginNet;
using AtomNET;
using AuxiliaryStuffNet;
using Autosampler2D.GUI;
using HardwareDevice_ICP;
using Autosampler2D;

//****************************************************
namespace ICPSpectrometerGUI
{
//****************************************************
public partial class MainUserControl : AtomPluginNetBaseClass, IMeasurementEventReceiverNet
{
//****************************************************
private void buttonContinueWithMethod_Click(object sender, EventArgs e)
{
    // Opens or reuses the plasma control window before switching to the Analysis page;
    // FormPlasmaControl_Show does nothing when icpDevice is null, and the page switch still
    // happens.
    FormPlasmaControl_Show();
    ShowWebCamera();
    SetModulePage(TModulePage.Analysis);
}
//=========================================
//****************************************************

//****************************************************
private void buttonGoBackFromProbesList_Click(object sender, EventArgs e)
{
    SetModulePage(TModulePage.Method);
}
//=========================================
//****************************************************

//****************************************************
#region Device's status received
private void OnStatusRead_OnSecondThread(HardwareDevice_ICP.ICPStatus status)
{
try
{
// Invoke blocks the calling thread until the UI thread has handled the status, so statuses from
// one thread are processed one at a time and in order; any exception raised while doing so is
// dropped here.
if (this.InvokeRequired)
{
this.Invoke((MethodInvoker)(() =>
{ OnStatusRead_OnFormThread(status); }));
}
else
{
OnStatusRead_OnFormThread(status);
}

}
catch (Exception)
{
}
}
//------------------------------
private void OnStatusRead_OnFormThread(HardwareDevice_ICP.ICPStatus status)
{
try
{
// Errors from the UI-side processing are only written to the debug output, so they never travel
// back to the thread that delivered the status.
OnStatusRead(status);
}
catch (Exception ex)
{
Debug.WriteLine(ex.Message);
}
}
//-----------------------------
private void OnStatusRead(HardwareDevice_ICP.ICPStatus status)
{
// The previous snapshot is replaced only when a current one exists, so after the very first status
// devicePreviousStatus is still null.
if (deviceCurrentStatus != null) devicePreviousStatus = deviceCurrentStatus?.Clone();
deviceCurrentStatus = status?.Clone();

// Statistics run before any consumer sees the new status because they read deviceCurrentStatus,
// which must already hold it.
CollectPlasmaStatistics();

if (formPlasmaControl != null) formPlasmaControl.OnStatusUpdate(deviceCurrentStatus);

// Plot data is gathered only while an exposition runs; the collector and the moving form receive
// the status object passed in rather than the stored snapshot.
if (isExpositionInProgress)
{
icpPlotCollector?.CollectNewData(status);
}

if (currentMovingForm != null) currentMovingForm.OnStatusRead(status);

GUI_UpdateStatus();
}
#endregion
//****************************************************

//****************************************************
#region Collect Plasma Statistics
void CollectPlasmaStatistics()
{
//1. Collect attempted starts
if (plasmaStartWasRequested)
{
// A start counts as successful on the first status reporting plasma On after a request; clearing
// the flag makes each request count once, however many On statuses follow.
if (deviceCurrentStatus?.Device?.PlasmaStatus == PlasmaStatus.On)
{
plasmaStartWasRequested = false;
if (config != null) config.Statistics_PlasmaStarts_Successful++;
}
}

//2. Collect time
var new_time = DateTime.Now;
// Working time is summed from the gaps between consecutive On statuses, and the first On status
// only records a timestamp. Example: On statuses at 0 s, 2 s and 5 s add 2 s and then 3 s, 5 s in
// all.
if (deviceCurrentStatus?.Device?.PlasmaStatus == PlasmaStatus.On)
{
if (Statistics_LastPlasmaWorkingTime != Statistics_LastPlasmaWorkingTime_NoneValue)
{
TimeSpan delta = new_time - Statistics_LastPlasmaWorkingTime;
Statistics_PlasmaWorkingTime_Current += delta;
if (config != null) config.Statistics_PlasmaWorkingTime_Total += delta;
}
Statistics_LastPlasmaWorkingTime = new_time;
}
else
{
// Any status that is not On, including a missing status or device, resets the timestamp to its
// sentinel and the session time to zero, while the total in config keeps its value.
Statistics_LastPlasmaWorkingTime = Statistics_LastPlasmaWorkingTime_NoneValue;
Statistics_PlasmaWorkingTime_Current = TimeSpan.Zero;
}

GUI_UpdateStatistics();
}
#endregion
//****************************************************

//****************************************************
#region Device control part
private void OnPlasmaStartDelegate()
{
if (icpDevice == null) return;

try
{
// The method is checked before anything is counted, so an attempt without a valid method leaves
// the statistics unchanged.
if(!IsCurrentMethodValid())
{
MyMessageBox.ShowError(
"Запуск невозможен из-за того, что не выбран метод работы", "Необходимо выбрать метод работы");
return;
}

var settings = FillPlasmaSettings(serviceSettings, currentMethod);

// The flag and the total are set before the command is sent, so an attempt is counted even when
// Plasma_Start throws; CollectPlasmaStatistics later counts the success.
plasmaStartWasRequested = true;
if (config != null) config.Statistics_PlasmaStarts_Total++;

icpDevice.Plasma_Start(settings, serviceSettings.UseVezuvii);
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
}
}
//---------------------
private void buttonPlasmaStopAfterFinished_Click(object sender, EventArgs e)
{
// Plasma is stopped first, then the measurement sequence is torn down.
StopPlasma();

Measurements_Stop();
}
//-------------------------
private void OnPlasmaStopDelegate()
{
StopPlasma();
}
//---------------------------
private void StopPlasma()
{
if (icpDevice == null) return;

try
{
// Clearing the request flag means an On status still arriving after the stop is not counted as a
// successful start.
plasmaStartWasRequested = false;
icpDevice.Plasma_Stop(serviceSettings.UseVezuvii);
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
}
}
//=====================================
private void OnTwoPumpsRequestStartDelegate()
{
if (!IsCurrentMethodValid()) return;
if (!currentMethod.TwoPumpsMode_Use) return;

try
{
// Negative durations are rejected before the cast to UInt32; the exception is caught below and
// reported like a device failure. Example: 3 minutes is sent as 180 seconds.
if (currentMethod.TwoPumpsMode_Time_Minutes < 0)
{
throw new ArgumentOutOfRangeException("Time in minutes cannot be smaller than zero");
}

icpDevice?.Pumps_Set_Speeds_StartAndFinish(
currentMethod.TwoPumpsMode_Pump1_StartSpeed,
currentMethod.TwoPumpsMode_Pump2_StartSpeed,
currentMethod.TwoPumpsMode_Pump1_FinishSpeed,
currentMethod.TwoPumpsMode_Pump2_FinishSpeed,
(UInt32)(currentMethod.TwoPumpsMode_Time_Minutes * 60)
);
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
}
}
//-------------------------------
private void OnTwoPumpsRequestStopDelegate()
{
// Stopping both pumps means setting both speeds to zero; nothing is sent when the method does not
// use two-pump mode.
if (!currentMethod.TwoPumpsMode_Use) return;

try
{
icpDevice?.Pumps_Set_ConstantSpeeds(0, 0);
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
}
}
//----------------------------
private void OnTwoPumpsRequestSwapDelegate()
{
// Swapping needs the measured pump voltages, so without a status or its sensors the user is told
// and nothing is sent.
var sensors = deviceCurrentStatus?.Sensors;
if (sensors == null)
{
MyMessageBox.ShowError(
"Невозможно переключить насосы.\nНет данных о текущих скоростях насосов",
"Невозможно переключить насосы");
return;
}

var pump1_speed = sensors.Pump1_SpeedVoltage;             //скорость работы насоса 1 [вольты]
var pump2_speed = sensors.Pump2_SpeedVoltage;             //скорость работы насоса 2 [вольты]
UInt32 time_seconds = 60;
try
{
// Current speeds are the start values and the finish values are exchanged, over a fixed 60
// seconds. Example: pump 1 at 2 V and pump 2 at 5 V start there and finish at 5 V and 2 V.
icpDevice?.Pumps_Set_Speeds_StartAndFinish(pump1_speed, pump2_speed, pump2_speed, pump1_speed, time_seconds);
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
}
}
//----------------------------------
private void OnTwoPumpsRequestFastDelegate()
{
if (!currentMethod.TwoPumpsMode_Use) return;

try
{
icpDevice?.Pumps_Set_SpeedsToFast();
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
}
}
//=================================
private void OnStopPumpDelegate()
{
try
{
icpDevice?.Pumps_StopSinglePump();
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
}
}
//---------------------
private void OnSetPumpSpeedToNormalDelegate()
{
if (!IsCurrentMethodValid()) return;

try
{
// The normal speed comes from the method, so the command is silently skipped when no valid method
// is selected.
icpDevice?.Pumps_SetSinglePumpSpeed(currentMethod.PumpSpeed);
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
}
}
//---------------------------
private void OnSetPumpSpeedToFastDelegate()
{
try
{
icpDevice?.Pumps_SetSinglePumpSpeedToFast();
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
}
}
//****************************************************
#endregion
//****************************************************

//****************************************************
#region Analysis methods - common part
private void GUI_UpdateStatus()
{
}
#endregion
//****************************************************

//****************************************************
#region Plasma control
private void buttonPlasmaControl_Click(object sender, EventArgs e)
{
FormPlasmaControl_Toggle();
}
//---------------------------
private void UpdateFormPlasmaControlSettingsIfNeeded()
{
if (formPlasmaControl != null)
{
// Without service settings UseVezuvii is treated as false.
bool vezuvii_use = serviceSettings?.UseVezuvii ?? false;

formPlasmaControl.OnSettingsChanged(vezuvii_use, currentMethod.TwoPumpsMode_Use);
}
}
//-------------------------------------
private void FormPlasmaControl_Show()
{
if (icpDevice == null) return;

try
{

// The window is created on first use; otherwise it is only made visible when hidden, with settings
// pushed before it appears so it never shows stale options.
if (formPlasmaControl == null)
{
FormPlasmaControl_CreateAndShow();
UpdateFormPlasmaControlSettingsIfNeeded();
}
else
{
if (!formPlasmaControl.Visible)
{
UpdateFormPlasmaControlSettingsIfNeeded();
formPlasmaControl.Visible = true;
}
}

}
catch (Exception ex)
{
MyMessageBox.ShowException(ex);
}
}
//--------------------------------------
private void FormPlasmaControl_Toggle()
{
if (icpDevice == null) return;

try
{

if (formPlasmaControl == null)
{
FormPlasmaControl_CreateAndShow();
UpdateFormPlasmaControlSettingsIfNeeded();
}
else
{
// Hiding also refreshes the settings, so the hidden form is already current when shown again.
if (formPlasmaControl.Visible)
{
formPlasmaControl.Visible = false;
UpdateFormPlasmaControlSettingsIfNeeded();
}
else
{
UpdateFormPlasmaControlSettingsIfNeeded();
formPlasmaControl.Visible = true;
}
}

}
catch (Exception ex)
{
MyMessageBox.ShowException(ex);
}
}
//--------------------------
private void FormPlasmaControl_CreateAndShow()
{
formPlasmaControl = new FormPlasmaControl();

// FormClosing is hooked so a user close hides the form instead of destroying it; the delegates let
// the form's buttons call the plasma and pump handlers in this control.
formPlasmaControl.FormClosing += FormPlasmaControl_FormClosing;
formPlasmaControl.OnPlasmaStartDelegate = OnPlasmaStartDelegate;
formPlasmaControl.OnPlasmaStopDelegate = OnPlasmaStopDelegate;
formPlasmaControl.OnSetPumpSpeedToFastDelegate = OnSetPumpSpeedToFastDelegate;
formPlasmaControl.OnSetPumpSpeedToNormalDelegate = OnSetPumpSpeedToNormalDelegate;
formPlasmaControl.OnStopPumpDelegate = OnStopPumpDelegate;
formPlasmaControl.OnTwoPumpsRequestStartDelegate = OnTwoPumpsRequestStartDelegate;
formPlasmaControl.OnTwoPumpsRequestStopDelegate = OnTwoPumpsRequestStopDelegate;
formPlasmaControl.OnTwoPumpsRequestSwapDelegate = OnTwoPumpsRequestSwapDelegate;
formPlasmaControl.OnTwoPumpsRequestFastDelegate = OnTwoPumpsRequestFastDelegate;
//-----------------
NativeWindow native_win = new NativeWindow();
var handler = atomWindowWrapper.GetHandler();
native_win.AssignHandle(handler);
IWin32Window win = native_win;

//Назначаем положение формы
if (config != null)
{
// A saved position is applied only when both coordinates were stored, and a size only when both
// dimensions were; otherwise the default placement and the form's own size are kept.
if (config.PlasmaControlWindowX != Config.PlasmaControlWindow_NotSetValue &&
 config.PlasmaControlWindowY != Config.PlasmaControlWindow_NotSetValue)
{
formPlasmaControl.StartPosition = FormStartPosition.Manual;
formPlasmaControl.Left = config.PlasmaControlWindowX;
formPlasmaControl.Top = config.PlasmaControlWindowY;
}

if (config.PlasmaControlWindowWidth != Config.PlasmaControlWindow_NotSetValue &&
config.PlasmaControlWindowHeight != Config.PlasmaControlWindow_NotSetValue)
{
formPlasmaControl.Size = new System.Drawing.Size(config.PlasmaControlWindowWidth, config.PlasmaControlWindowHeight);
}
}

formPlasmaControl.Show(win);

//Настроим для будущих применений
FormPlasmaControl_SavePositionToConfig();
}
//--------------------------------------
private void FormPlasmaControl_SavePositionToConfig()
{
if (config != null && formPlasmaControl != null)
{
config.PlasmaControlWindowX = formPlasmaControl.Left;
config.PlasmaControlWindowY = formPlasmaControl.Top;
config.PlasmaControlWindowWidth = formPlasmaControl.Width;
config.PlasmaControlWindowHeight = formPlasmaControl.Height;
}
}
//-------------------------------
private void FormPlasmaControl_FormClosing(object sender, FormClosingEventArgs e)
{
FormPlasmaControl_SavePositionToConfig();

if (formPlasmaControl != null)
{
// When the owner closes, the reference is dropped so a later Show builds a new form. A user close
// is cancelled and the form hidden, keeping the instance and its wired delegates; other close
// reasons pass unchanged.
if (e.CloseReason == CloseReason.FormOwnerClosing)
{
formPlasmaControl.Close();
formPlasmaControl = null;
}

if (e.CloseReason == CloseReason.UserClosing)
{
formPlasmaControl.Hide();
e.Cancel = true;
}
}
}
//-------------------------------
#endregion
//****************************************************

//*****************************************
#region Measurements section

private void buttonAnalysisCommandButton_Click(object sender, EventArgs e)
{
// The same button resumes a paused run or, in a placement state, confirms the tube is in place and
// moves on to pumping; in any other state it only refreshes the GUI.
if (measurementHelper.IsPaused)
{
Measurements_Unpause();
}
else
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

GUI_UpdateAll();
}
//-----------------------------
private void Measurements_StartNext()
{
// Plasma is checked each time the next step is chosen, so a plasma that has gone out pauses the
// run.
if (!IsPlasmaWorking())
{
Measurements_PauseByError("Плазма не горит!\nЗажгите плазму и продолжите измерения.");
return;
}

// Null means either every probe has all its parallels done or, with the autosampler, the next
// probe's tube is not in the field; both end the run through Measurements_AllFinished.
var index = WhatProbeShouldBeMeasuredNow();

if (index != null)
{
// The same index as the last measured probe means more parallels of that probe remain, so no
// placement or washing is started and the run goes to the waiting state; -1 marks that nothing was
// measured yet.
if (previousProbeMeasuredIndex != -1 && previousProbeMeasuredIndex == index)
{
Measurements_SetWaitingForNextMeasurement();
return;
}

// When washing is flagged, the clean tube is visited before the next probe is placed.
if (measurementHelper.WashingIsNeeded)
{
Measurements_SetCleanPlacement();
}
else
{
Measurements_SetProbePlacement();
}
}
else
{
Measurements_AllFinished();
}
}
//---------------------------
private void Measurements_AllFinished()
{
// Teardown resembles Measurements_Stop but also clears the washing flag; the success message comes
// after the autosampler is stopped, so everything is idle when it appears.
measurementHelper.StopBecauseFinished();
StopProgressUpdaterTimer();
StopPumpSilentlyIfNeeded();
ProbesGrid_SetEditAllowed(true);

MultipleMeasurements_Stop();

ResetParallelsMeasuredState();
ResetPreviousProbeMeasuredIndex();
measurementHelper.ResetWashingIsNeeded();

GUI_UpdateAnalysis();

Autosampler_Measurements_Stop();

MyMessageBox.ShowInformation(
 "Все измерения успешно завершены!\nПлазму можно выключить.", "Успешное окончание измерений");
}
//------------------------
public void Measurements_Start()
{
// Measurement is only a starting state: Measurements_StartNext replaces it with the first real
// step or pauses with an error. The previous index and washing flag are cleared so a new run
// starts fresh.
measurementHelper.Set(MeasurementState.Measurement);
StopProgressUpdaterTimer();
MultipleMeasurements_Start();
Autosampler_Measurements_Start();
ProbesGrid_SetEditAllowed(false);
ResetPreviousProbeMeasuredIndex();
measurementHelper.ResetWashingIsNeeded();

Measurements_StartNext();
}
//-------------------------------
private void Measurements_Stop()
{
// Unlike a pause, stopping resets the parallels-measured state and tells the autosampler to stop
// rather than pause; the washing flag is left as it is.
measurementHelper.Stop();
StopProgressUpdaterTimer();
StopPumpSilentlyIfNeeded();
ResetParallelsMeasuredState();
ResetPreviousProbeMeasuredIndex();
ProbesGrid_SetEditAllowed(true);
MultipleMeasurements_Stop();
Autosampler_Measurements_Stop();
GUI_UpdateAnalysis();
}
//-----------------------
public void Measurements_Unpause()
{
// Resuming keeps the washing flag and the probes' progress, so a pending wash still comes first;
// resetting the previous index makes the current probe be placed again instead of waiting.
MultipleMeasurements_Start();
Autosampler_Measurements_Unpause();
StopProgressUpdaterTimer();
measurementHelper.Set(MeasurementState.Measurement);
ProbesGrid_SetEditAllowed(false);
ResetPreviousProbeMeasuredIndex();

Measurements_StartNext();
}
//-------------------------------
public void Measurements_PauseByUser()
{
measurementHelper.PauseByUser();

StopProgressUpdaterTimer();
StopPumpSilentlyIfNeeded();
ProbesGrid_SetEditAllowed(true);
MultipleMeasurements_Stop();
Autosampler_Measurements_Pause();
ResetPreviousProbeMeasuredIndex();
GUI_UpdateAnalysis();
}
//---------------------------------
public void Measurements_PauseByError(string error_message)
{
// Both pause kinds do the same teardown and differ only in what measurementHelper records.
measurementHelper.PauseByError(error_message);

StopProgressUpdaterTimer();
StopPumpSilentlyIfNeeded();
ProbesGrid_SetEditAllowed(true);
MultipleMeasurements_Stop();
Autosampler_Measurements_Pause();
ResetPreviousProbeMeasuredIndex();
GUI_UpdateAnalysis();
}
//---------------------------------
public void Autosampler_Measurements_Start()
{
// Each autosampler notification does nothing while the autosampler is disabled; backend and window
// are each notified only if they exist.
if (!Autosampler_IsEnabled) return;

if (autosamplerBackend != null) autosamplerBackend.MeasurementsStart();
if (formAutosampler != null) formAutosampler.UpdateMeasurementsState();
}
//---------------------------------
public void Autosampler_Measurements_Stop()
{
if (!Autosampler_IsEnabled) return;

if (autosamplerBackend != null) autosamplerBackend.MeasurementsStop();
if (formAutosampler != null) formAutosampler.UpdateMeasurementsState();
}
//--------------------------------
public void Autosampler_Measurements_Pause()
{
if (!Autosampler_IsEnabled) return;

if (autosamplerBackend != null) autosamplerBackend.MeasurementsPause();
if (formAutosampler != null) formAutosampler.UpdateMeasurementsState();
}
//----------------------------------
public void Autosampler_Measurements_Unpause()
{
if (!Autosampler_IsEnabled) return;

if (autosamplerBackend != null) autosamplerBackend.MeasurementsUnpause();
if (formAutosampler != null) formAutosampler.UpdateMeasurementsState();
}
//-------------------------
public bool MultipleMeasurements_Start()
{
// The flag makes repeated calls open the mode only once; a negative status from middleMan leaves
// the flag false and reports failure.
if (multipleMeasurementsStarted) return false;

var st = middleMan.APPLICATION_BeginMeasurementMode_MultipleMeasurements();
if (st < 0) return false;

multipleMeasurementsStarted = true;
return true;
}
//--------------------
public bool MultipleMeasurements_Stop()
{
// The mode is ended only when this control opened it; otherwise false is returned.
if (!multipleMeasurementsStarted) return false;

middleMan.APPLICATION_EndMeasurementMode();

multipleMeasurementsStarted = false;
return true;
}
//=====================================
public void Measurements_StartMeasurement()
{
// Both checks run again at the moment of measuring because the plasma may have gone out during
// placement or pumping.
if (!IsCurrentMethodValid())
{
Measurements_PauseByError("Не выбран текущий метод");
return;
}
if (!IsPlasmaWorking())
{
Measurements_PauseByError("Плазма не горит!\nЗажгите плазму и продолжите измерения.");
return;
}

// In single-pump mode the method's normal speed is restored before measuring, undoing any fast
// speed set while pumping.
if (!currentMethod.TwoPumpsMode_Use)
{
try
{
icpDevice.Pumps_SetSinglePumpSpeed(currentMethod.PumpSpeed);
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
Measurements_PauseByError("Ошибка установки скорости насоса");
return;
}
}

measurementHelper.Set(MeasurementState.Measurement);
GUI_UpdateAnalysis();

// The blank flag comes from the probe WhatProbeShouldBeMeasuredNow picks; with no probe it stays
// false and a normal measurement is started.
bool is_blank = false;
var index = WhatProbeShouldBeMeasuredNow();
if (index != null)
if (probeList[index.Value].IsBlank) is_blank = true;

middleMan.Device_RefreshCalibrationIfNeeded();

if (!RunMeasurementNow(is_blank))
{
// The error text tells whether a blank or a normal measurement failed to start.
string error = is_blank ? "Не удалось измерить бланк" :
 "Не удалось выполнить запуск измерений";
Measurements_PauseByError(error);
return;
}
}
//-----------------------
private void Measurements_SetProbePlacement()
{
if (!IsCurrentMethodValid())
{
Measurements_PauseByError("Не выбран текущий метод");
return;
}

// The pump is stopped, if the method allows auto-stop, while the tube is changed. Only with the
// autosampler are move commands sent and the progress timer started; otherwise the state waits for
// the command button.
StopProgressUpdaterTimer();
StopPumpSilentlyIfNeeded();
measurementHelper.Set(MeasurementState.Probe_Placement);
ProbesGrid_SetEditAllowed(false);

if (Autosampler_IsEnabled)
{
if (!Autosampler_SendMoveToProbeCommands())
{
Measurements_PauseByError("Не удалось задать команды автосэмплеру");
return;
}

StartProgressUpdaterTimer();
}

GUI_UpdateAnalysis();
}
//------------------------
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
if (!Autosampler_SendMoveToCleanCommands())
{
Measurements_PauseByError("Не удалось переместиться к промывке");
return;
}
// As with probe placement, the timer runs only when the autosampler is moving; manual washing
// waits for the command button.
StartProgressUpdaterTimer();
}

GUI_UpdateAnalysis();
}
//-----------------------
private bool Autosampler_SendMoveToProbeCommands()
{
try
{
// Any failure, whether no backend, a backend still busy with a sequence, no probe to measure or an
// exception, returns false, which the caller turns into a pause.
if (autosamplerBackend == null) return false;

if (!autosamplerBackend.IsReadyForNewCommandSequence) return false;

var index = WhatProbeShouldBeMeasuredNow();
if (index != null)
return autosamplerBackend.AddCommand_MoveIntoTubeProbeIndex(index.Value);
return false;
}
catch (Exception)
{
return false;
}
}
//-------------------------
private bool Autosampler_SendMoveToCleanCommands()
{
try
{
if (autosamplerBackend == null) return false;

if (!autosamplerBackend.IsReadyForNewCommandSequence) return false;

return autosamplerBackend.AddCommand_MoveIntoNearestCleanTube();
}
catch (Exception)
{
return false;
}
}
//=============================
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

//устанавливаем скорость насоса
if (!currentMethod.TwoPumpsMode_Use && currentMethod.TakeTurbo)
{
// The speed is reset to the method value only in single-pump mode with TakeTurbo set.
try
{
icpDevice.Pumps_SetSinglePumpSpeed(currentMethod.PumpSpeed);
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
Measurements_PauseByError("Ошибка установки скорости насоса");
return;
}
}

StartProgressUpdaterTimer();

GUI_UpdateAnalysis();
}
//---------------------------
public int? WhatProbeShouldBeMeasuredNow()
{
// The result is the first probe whose done parallels differ from its count. Example: probes at
// 2/2, 1/3 and 0/2 give index 1. With the autosampler, a missing tube for that probe yields null
// even when later tubes are present.
if (probeList == null)
return null;

int index = -1;

for (int i = 0; i < probeList.Count; i++)
{
var probe = probeList[i];
if (probe.ParallelsDone != probe.ParallelsCount)
{
index = i;
break;
}
}

if (index == -1) return null;

//В случае автосэмплера нужно проверять, что пробирка с данным индексом есть на поле
if (autosamplerEnabled)
{
if (autosamplerBackend == null) return null;
if (!autosamplerBackend.IsProbeIndexInField(index)) return null;
}

return index;
}
//-----------------------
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

//устанавливаем скорость насоса
if (!currentMethod.TwoPumpsMode_Use && currentMethod.TakeTurbo)
{
try
{
// Fast speed during probe pumping depends on TakeTurbo; clean pumping checks WashingTurbo instead.
icpDevice.Pumps_SetSinglePumpSpeedToFast();
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
Measurements_PauseByError("Ошибка установки скорости насоса");
return;
}
}

StartProgressUpdaterTimer();

GUI_UpdateAnalysis();
}
//----------------------------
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

//устанавливаем скорость насоса
if (!currentMethod.TwoPumpsMode_Use && currentMethod.WashingTurbo)
{
try
{
icpDevice.Pumps_SetSinglePumpSpeedToFast();
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
Measurements_PauseByError("Ошибка установки скорости насоса");
return;
}
}

StartProgressUpdaterTimer();

GUI_UpdateAnalysis();
}
//------------------------------------
private void Measurements_SetWaitingForNextMeasurement()
{
StopProgressUpdaterTimer();
measurementHelper.Set(MeasurementState.WaitingForNextMeasurement);
ProbesGrid_SetEditAllowed(false);

//устанавливаем скорость насоса
if (!currentMethod.TwoPumpsMode_Use)
{
try
{
// Waiting between parallels returns to the method's normal speed in single-pump mode, whatever the
// turbo flags.
icpDevice.Pumps_SetSinglePumpSpeed(currentMethod.PumpSpeed);
}
catch (Exception ex)
{
MessageBox_CommandToDeviceFailed(ex);
Measurements_PauseByError("Ошибка установки скорости насоса");
return;
}
}

StartProgressUpdaterTimer();

GUI_UpdateAnalysis();
}
//-----------------------------------------
public void StopPumpSilentlyIfNeeded()
{
// Only single-pump mode with PumpAutoStop stops the pump, and errors are swallowed so the pause
// and stop paths never show a device message here.
if (!currentMethod.TwoPumpsMode_Use)
{
try
{
if (IsCurrentMethodValid() && currentMethod.PumpAutoStop)
{
icpDevice?.Pumps_StopSinglePump();
}
}
catch (Exception)
{
}
}
}
//*********************************
private bool RunMeasurementNow(bool is_blank)
{
// A start is refused while an exposition is already running.
if (isExpositionInProgress) return false;

// result holds failure, not success: it becomes true when MAIN_StartMeasurement returns false or
// throws, and the method returns its negation. measurementRequested is set before the call and
// cleared again only on failure.
bool result = false;
try
{
measurementRequested = true;

if (is_blank)
{
result = !middleMan.MAIN_StartMeasurement(MeasurementStartType.Blank);
}
else
{
result = !middleMan.MAIN_StartMeasurement(MeasurementStartType.Normal);
}
}
catch (Exception)
{
result = true;
}

if (result)
{
measurementRequested = false;
}

return !result;
}
#endregion
//*****************************************

//*****************************************
#region Analysis control
private void GUI_UpdateAnalysis()
{
// Commands, probe grid, total progress and buttons are refreshed together after state changes.
GUI_UpdateAnalysisCommands();
GUI_UpdateGridProbesView();
GUI_UpdateTotalProgress();
GUI_UpdateMeasurementsButtons();
}
//------------------------
#endregion
//*****************************************

}//class
}//namespace
