namespace AutoSampler2D
{
    /// <summary>
    /// Delegate type for events whose data carries the pausing exception.
    /// </summary>
    public delegate void PausedByExceptionHandler(object sender, ExceptionEventArgs e);
}
