/*
 * Measures how long the rack spends in states that let it get dirty by watching successive vacuum
 * device readings for edges. OnStatusRead compares each reading with the previous one. An edge
 * into such a state records a start time, and an edge out adds the elapsed span to a running
 * total. TimeSpentGettingDirty adds any span still open. OnMeasurementStarted freezes tracking and
 * clears the total; OnMeasurementFinished clears it again and, if the last seen reading allowed
 * dirtying, restarts the clock at once.
 */
using HardwareDevices;
using System;

namespace ArgonRackGUI.Program
{
  public class AutoBlowHelper
  {
    public TimeSpan TimeSpentGettingDirty
    {
      get
      {
        if ( startedGettingDirty != InvalidDateTime )
        {
          return totalTimeSpentGettingDirty + ( DateTime.Now - startedGettingDirty );
        }
        else
        {
          return totalTimeSpentGettingDirty;
        }
      }
    }
    private TimeSpan totalTimeSpentGettingDirty = TimeSpan.Zero;
    /// <summary>
    /// MinValue here means no open interval; the getter and the falling-edge branch both test for
    /// it.
    /// </summary>
    private DateTime startedGettingDirty = InvalidDateTime;

    private static readonly DateTime InvalidDateTime = DateTime.MinValue;
    private bool isInExposition = false;

    public AutoBlowHelper()
    {
      Reset();
    }

    public void Reset()
    {
      startedGettingDirty = InvalidDateTime;
      totalTimeSpentGettingDirty = TimeSpan.Zero;
    }

    private VacuumDeviceState previousStatus = null;

    /// <summary>
    /// Null readings and readings taken during a measurement are ignored and do not replace
    /// previousStatus, so the first reading after a measurement is compared with the last one seen
    /// before it.
    /// </summary>
    public void OnStatusRead( VacuumDeviceState status )
    {
      if ( isInExposition )
      {
        return;
      }

      if ( status == null )
      {
        return;
      }

      if ( previousStatus != null )
      {
        bool prevStatusAllowsGettingDirty = this.IsStatusAllowingGettingDirty( this.previousStatus );
        bool statusAllowsGettingDirty = this.IsStatusAllowingGettingDirty( status );

        // The first reading only seeds previousStatus; no edge is found until a second one
        // arrives, so a state already under way at start-up is not timed.
        if ( !prevStatusAllowsGettingDirty && statusAllowsGettingDirty )
        {
          startedGettingDirty = DateTime.Now;
        }
        else if ( prevStatusAllowsGettingDirty && !statusAllowsGettingDirty )
        {
          // falling edge!
          if ( this.startedGettingDirty != InvalidDateTime )
          {
            // ... and if we know when the rising edge occurred
            this.totalTimeSpentGettingDirty += DateTime.Now - this.startedGettingDirty;
            this.startedGettingDirty = InvalidDateTime;
          }
        }
      }

      previousStatus = status.Clone();
    }

    /// <summary>
    /// Returns false only when the controller is in one of the three listed states and
    /// CheckGasInside is false; every other state, and null, counts as allowing.
    /// </summary>
    private bool IsStatusAllowingGettingDirty( VacuumDeviceState status )
    {
      if ( status == null )
      {
        return true;
      }

      // The rack is awake and blows argon through the closed chamber.
      if ( ( status.ControllerState == VacuumDeviceControllerState.WaitingForMeasurement ) ||
        ( status.ControllerState == VacuumDeviceControllerState.StrongBlow ) ||
        ( status.ControllerState == VacuumDeviceControllerState.PumpDown ) )
      {
        if ( status.CheckGasInside == false )
        {
          return false;
        }
      }
      return true;
    }

    public void OnAllCleaned()
    {
      Reset();
    }

    internal void OnMeasurementStarted()
    {
      this.isInExposition = true;
      OnAllCleaned();
    }

    internal void OnMeasurementFinished()
    {
      this.isInExposition = false;
      OnAllCleaned();
      if ( previousStatus != null && IsStatusAllowingGettingDirty( previousStatus ) )
      {
        startedGettingDirty = DateTime.Now;
      }
    }
  }
}
