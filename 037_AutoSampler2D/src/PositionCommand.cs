namespace AutoSampler2D
{
    /// <summary>
    /// Axis command codes that Emulator reads from writes to CommandX or CommandY.
    /// </summary>
    public enum PositionCommand
    {
        Stop = 0,
        Forward = 1,
        Back = 2,
        SetPosition = 3,
        Calibrate = 4,
    }
}
