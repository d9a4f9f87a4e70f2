/*
 * Shows the sample rack field with one of four stacked bottom panels (not connected, no status,
 * not calibrated, or the manual-control strip) and passes user actions on to the autosampler
 * backend. The backend arrives through SetAutosamplerBackend; until then every button handler and
 * the rack's move-to-tube command do nothing, because each calls it through a null-conditional.
 * Selection, tube-settings and move-order events from the rack control are re-raised as this
 * form's own events. UpdateStatus picks the panel from the connection state and each received
 * status, and UpdateMeasurementsState locks editing and manual controls while measurements run.
 */
namespace Autosampler2D.GUI
{
  using System;
  using System.Windows.Forms;

  using AutoSampler2D;


  // Главная форма управления автосэмплером:
  // ============================================================================================ //
  public partial class FormAutoSampler : Form
  {
    /// <summary>
    /// Null until SetAutosamplerBackend is called; UpdateStatus treats null the same as a
    /// disconnected device.
    /// </summary>
    AutosamplerBackend autosamplerBackend;

    /// <summary>
    /// These three events are re-raised with the rack control's original sender and arguments, so
    /// subscribers see the rack control rather than this form as sender.
    /// </summary>
    public event EventHandler SelectionChanged;
    public event EventHandler TubesSettingsChanged;
    public event EventHandler MoveOrderChanged;

    // --------------------------------------------------------------------------------------- //
    // P U B L I C   F U N C T I O N S   B E G I N
    // --------------------------------------------------------------------------------------- //
    public FormAutoSampler()
    {
      InitializeComponent();
    }
    public void SetAutosamplerBackend(AutosamplerBackend backend)
    {
      autosamplerBackend = backend;
      // A null backend hands a null field to the rack control.
      rackFieldControl.SetField(autosamplerBackend?.Field);
      // Without a status this shows the not-connected panel if the backend is null or
      // disconnected, otherwise the no-status panel.
      UpdateStatus(null);
    }
    private void rackFieldControl_SelectionChanged(object sender, EventArgs e)
    {
      SelectionChanged?.Invoke(sender, e);
    }
    private void rackFieldControl_MoveOrderChanged(object sender, EventArgs e)
    {
      MoveOrderChanged?.Invoke(sender, e);
    }
    private void rackFieldControl_TubesSettingsChanged(object sender, EventArgs e)
    {
      TubesSettingsChanged?.Invoke(sender, e);
    }





    private void rackFieldControl_MoveToTubeCommand(object sender, MoveToTubeCommandEventArgs e)
    {
      // Rack and tube IDs go to the backend exactly as the rack control reports them.
      autosamplerBackend?.ManualCommand_MoveToTube(e.RackID, e.TubeID);
    }
    public void UpdateImage()
    {
      rackFieldControl.UpdateImage();
      // Refresh forces an immediate repaint after the image is rebuilt.
      rackFieldControl.Refresh();
    }


    // Обновляет состояние интерфейса по полученному статусу:
    public void UpdateStatus(AutoSampler2DStatus status)
    {
      // -- Обновляем положение прибора (пантографа):
      if (status is null || !status.IsValid)
        rackFieldControl.UpdateDevicePosition(null, false);
      else
      {
        // A valid status may still lack a position; the rack control then gets null together with
        // the dropper state.
        DecimalPoint devpos = null;
        if (!(status.Position is null))
          devpos = new DecimalPoint((decimal)status.Position.X, (decimal)status.Position.Y);
        rackFieldControl.UpdateDevicePosition(devpos, status.IsDropperInPositionDown);
      }

      // обновление состояния интерфейса управления прибором
      try
      {
        // Layout is suspended inside the try so each early return still reaches ResumeLayout in
        // finally.
        SuspendLayout();
        // Checks run in priority order: connection, then status validity, then calibration. Each
        // branch hides the other three panels before showing its own, so only one panel is visible
        // at a time.
        if (autosamplerBackend is null || !autosamplerBackend.IsConnected)
        {
          tableErrorNoStatus.Visible = false;
          tableErrorNotCalibrated.Visible = false;
          tableStatus.Visible = false;

          tableErrorNotConnected.Visible = true;
          return;
        }
        // -- Если нет валидного статуса, но устройство подключено -------------------------------- //
        if (status is null || !status.IsValid)
        {
          tableErrorNotConnected.Visible = false;
          tableErrorNotCalibrated.Visible = false;
          tableStatus.Visible = false;

          tableErrorNoStatus.Visible = true;
          return;
        }
        // -- Если есть статус, но прибор не откалиброван: ---------------------------------------- //
        if (!status.IsCalibrated || status.IsStall)
        {
          // The calibrate button stays visible but is disabled while the backend is not ready to
          // start calibration.
          buttonCalibrate.Enabled = autosamplerBackend.IsReadyForCalibrationSequence;
          tableErrorNotConnected.Visible = false;
          tableErrorNoStatus.Visible = false;
          tableStatus.Visible = false;

          tableErrorNotCalibrated.Visible = true;
          return;
        }
        // -- Все нормально - выводим интефейс управления: ----------------------------------------- //
        tableManualControl.Enabled = autosamplerBackend.IsReadyForNewCommandSequence;

        // Manual buttons were just enabled or disabled according to the backend's readiness for a
        // new command sequence.
        UpdateValidStatusText(status);

        tableErrorNotConnected.Visible = false;
        tableErrorNoStatus.Visible = false;
        tableErrorNotCalibrated.Visible = false;
        tableStatus.Visible = true;
        // ------------------------------------------------------------------------------------- //
      }
      finally
      {
        ResumeLayout();
      }
    }
    private void UpdateValidStatusText(AutoSampler2DStatus status)
    {
      if (status is null || !status.IsValid)
        return;

      // The busy text is shown while any command is still queued; "Готов" appears only once the
      // queue has emptied.
      if (!autosamplerBackend.IsCommandQueueEmpty)
      {
        labelStatus.Text = "Работаю…";
        return;
      }

      labelStatus.Text = "Готов";
    }
    public void SetField(Field rack_field)
    {
      rackFieldControl.SetField(rack_field);
    }
    // --------------------------------------------------------------------------------------- //
    // P U B L I C   F U N C T I O N S   E N D
    // --------------------------------------------------------------------------------------- //

    // --------------------------------------------------------------------------------------- //
    // E V E N T   H A N D L E R S   B E G I N
    // --------------------------------------------------------------------------------------- //
    private void buttonConnect_Click(object sender, EventArgs e)
    {
      autosamplerBackend?.TryToConnect();
    }

    private void buttonCalibrate_Click(object sender, EventArgs e)
    {
      autosamplerBackend?.TryToCalibrate();
    }

    private void buttonMoveUp_Click(object sender, EventArgs e)
    {
      autosamplerBackend?.ManualCommand_MoveUp();
    }

    private void buttonMoveDown_Click(object sender, EventArgs e)
    {
      autosamplerBackend?.ManualCommand_MoveDown();
    }

    private void buttonPumpStartBack_Click(object sender, EventArgs e)
    {
      autosamplerBackend?.ManualCommand_SetPump(PumpDirection.Back);
    }

    private void buttonPumpStop_Click(object sender, EventArgs e)
    {
      autosamplerBackend?.ManualCommand_SetPump(PumpDirection.Stop);
    }

    private void buttonPumpStartForward_Click(object sender, EventArgs e)
    {
      autosamplerBackend?.ManualCommand_SetPump(PumpDirection.Forward);
    }
    // --------------------------------------------------------------------------------------- //
    // E V E N T   H A N D L E R S   E N D
    // --------------------------------------------------------------------------------------- //
    internal void UpdateMeasurementsState()
    {
      if (autosamplerBackend is null)
        return;

      // While measurements run, rack editing is locked and the manual strip, calibrate and connect
      // buttons are hidden, so the error panels show only their labels.
      bool en = !autosamplerBackend.IsInMeasurements();
      rackFieldControl.SetEditAllowed(en);
      tableManualControl.Visible = en;
      buttonCalibrate.Visible = en;
      buttonConnect.Visible = en;
    }
  }
}
