/*
 * Named values for the stages a measurement can be in.
 */
namespace ICPSpectrometerGUI
{
    public enum MeasurementState
    {
        /// <summary>
        /// As the first member, Stopped is the enum's default value, 0.
        /// </summary>
        Stopped,
        Paused,
        Probe_Placement,
        Probe_Pump,
        Stabilization,
        Measurement,
        Clean_Placement,
        Clean_Pump,
        WaitingForNextMeasurement
    }
}
