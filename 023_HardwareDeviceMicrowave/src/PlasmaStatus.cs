namespace HardwareDevice_Microwave
{
	/// <summary>
	/// Plasma state of the device (status bits 4..6)
	/// </summary>
	public enum PlasmaStatus
	{
		Unknown,
		Off,
		On,
		Burning, // ignition
	}
	/// <summary>
	/// State of Vezuvii (VMA)
	/// </summary>
	public enum VezuviiState
	{
		Unknown,
		Off,
		Burning,
		Waiting,
		Measurement,
		Error,
	}
}
