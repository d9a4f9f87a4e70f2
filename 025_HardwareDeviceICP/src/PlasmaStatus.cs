namespace HardwareDevice_ICP
{
	/// <summary>
	/// Состояние плазмы ICP (биты 4..6 статуса)
	/// </summary>
	public enum PlasmaStatus
	{
		Unknown,
		Off,
		On,
		Burning, // поджиг
	}

	/// <summary>
	/// Состояние Везувия
	/// </summary>
	public enum PlasmaState
	{
		Unknown,
		Off,
		Burning,
		Waiting,
		Measurement,
		Error,
	}
}
