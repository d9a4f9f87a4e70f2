/*
 * Tracks how long the vacuum pump has been on versus off from periodic device readings, and keeps
 * a text log of each switch. ProcessStatus takes the first valid reading as a baseline. On every
 * change it adds the time since the last change to the finished state's total, and between changes
 * it keeps the running span in TotalPumpCurrentAddition. Total, OnPercentage and IsAdequate read
 * those totals, including the running span.
 */
using HardwareDevices;
using System;
using System.Collections.Generic;

namespace ArgonRackGUI.Program
{
  public enum PumpStatus
  {
    Unknown = 0,
    On = 1,
    Off = 2,
  }

  public class PumpStatistics
  {
    public List<string> VacuumLog
    {
      get
      {
        return _VacuumLog;
      }
    }

    /// <summary>
    /// Defaults to Unknown, the enum's zero value, which ProcessStatus treats as having no baseline
    /// yet.
    /// </summary>
    private PumpStatus LastStatus;
    private DateTime LastValidChangedStatusTime = DateTime.MinValue;

    private TimeSpan TotalPumpOn = TimeSpan.Zero;
    private TimeSpan TotalPumpOff = TimeSpan.Zero;
    private TimeSpan TotalPumpCurrentAddition = TimeSpan.Zero;

    private List<string> _VacuumLog = new List<string>();

    public PumpStatistics()
    {
    }

    public void ProcessStatus( VacuumDeviceState status, double? current_pressure )
    {
      if ( status == null )
      {
        return;
      }

      PumpStatus status_of_the_pump = PumpStatus.Unknown;

      DateTime datetime = DateTime.Now;

      // An error reading discards the running span but keeps LastStatus and the last change time,
      // so the next valid reading resumes counting from that change time.
      if ( status.ControllerState == VacuumDeviceControllerState.Error )
      {
        status_of_the_pump = PumpStatus.Unknown;
        TotalPumpCurrentAddition = TimeSpan.Zero;

        return;
      }

      status_of_the_pump = status.StatusOfPump ? PumpStatus.On : PumpStatus.Off;

      if ( LastStatus == PumpStatus.Unknown )
      {
        LastStatus = status_of_the_pump;
        LastValidChangedStatusTime = datetime;
        TotalPumpCurrentAddition = TimeSpan.Zero;
        return;
      }

      if ( LastStatus != status_of_the_pump )
      {
        TimeSpan diff = datetime - LastValidChangedStatusTime;
        if ( LastStatus == PumpStatus.On )
        {
          TotalPumpOn = TotalPumpOn + diff;
          // The state being left was On, so the new state logged is Off.
          LogNewState( PumpStatus.Off, datetime, current_pressure );
        }
        else if ( LastStatus == PumpStatus.Off )
        {
          TotalPumpOff = TotalPumpOff + diff;
          LogNewState( PumpStatus.On, datetime, current_pressure );
        }
        LastStatus = status_of_the_pump;
        LastValidChangedStatusTime = datetime;
        TotalPumpCurrentAddition = TimeSpan.Zero;
      }
      else // LastStatus == status_of_the_pump;
      {
        TotalPumpCurrentAddition = datetime - LastValidChangedStatusTime;
      }
    }

    private void LogNewState( PumpStatus new_pump_status, DateTime datetime, double? current_pressure )
    {
      if ( ( new_pump_status != PumpStatus.On ) && ( new_pump_status != PumpStatus.Off ) )
      {
        return;
      }

      string dateStr = datetime.ToString( "yyyy.MM.dd - HH:mm:ss" );
      string msg = null;
      if ( new_pump_status == PumpStatus.On )
      {
        msg = "Начало вакуумной откачки";
      }
      else if ( new_pump_status == PumpStatus.Off )
      {
        msg = "Окончание вакуумной откачки";
      }

      // Pressure is appended with one decimal and a Pa unit only when a value is known.
      string pressureStr = current_pressure.HasValue ? string.Format( " (давление {0:0.0} Па)", current_pressure.Value ) : string.Empty;

      _VacuumLog.Add( string.Format( "{0}: {1}{2}", dateStr, msg, pressureStr ) );
    }

    /// <summary>
    /// Example: 3 min on and 2 min off finished, plus 1 min running while on, give 4 of 6 minutes,
    /// or 66.7%. A running off span counts only in the denominator.
    /// </summary>
    public double OnPercentage
    {
      get
      {
        TimeSpan total = Total;
        if ( total.Ticks == 0 )
        {
          return 0.0;
        }
        TimeSpan value = this.TotalPumpOn;
        if ( this.LastStatus == PumpStatus.On )
        {
          value = value + this.TotalPumpCurrentAddition;
        }
        return ( ( 100.0 * value.Ticks ) / total.Ticks );
      }
    }

    public TimeSpan Total
    {
      get
      {
        return this.TotalPumpOn + this.TotalPumpOff + this.TotalPumpCurrentAddition;
      }
    }

    public bool IsAdequate
    {
      get
      {
        // Requires at least six minutes of observed time, including the running span.
        return this.Total >= TimeSpan.FromMinutes( 6.0 );
      }
    }
  }
}
