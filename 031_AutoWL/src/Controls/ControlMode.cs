namespace AutoWL.Controls
{
    /// <summary>
    /// Whether a device or group editor shows its data or lets it be changed.
    /// </summary>
    public enum ControlMode
    {
        View,
        Edit,
    }
}
