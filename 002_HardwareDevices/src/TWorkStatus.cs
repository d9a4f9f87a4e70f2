namespace HardwareDevices
{
    /// <summary>Рабочее состояние прибора (бит 2 слова состояния)</summary>
    public enum TWorkStatus
    {
        WaitingForMeasurement = 0, // готов, ожидает запуска
        Program = 1 // выполняет температурно-временную программу
    }
}
