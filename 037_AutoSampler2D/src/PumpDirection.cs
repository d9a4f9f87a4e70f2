namespace AutoSampler2D
{
    /// <summary>
    /// Pump states; Emulator stores the PumpCommand register value as one of these.
    /// </summary>
    public enum PumpDirection
    {
        Stop = 0,
        Forward = 1,
        Back = 2
    }
}
