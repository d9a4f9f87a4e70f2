namespace HardwareDevices
{
    /// <summary>Состояние контроллера вакуумной (аргоновой) стойки</summary>
    public enum VacuumDeviceControllerState
    {
        Offline, // нет связи
        InSleep, // сон
        StrongBlow, // сильная продувка
        WaitingForMeasurement, // готов к измерению
        Measurement, // измерение
        PumpDown, // откачка
        Error // ошибка
    }
}
