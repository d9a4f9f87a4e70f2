namespace HardwareDevice_OptoSwitch {
	/// <summary>Moving state of the switch wheel</summary>
	public enum MovingState {
		Stopped,
		Clockwise,
		CounterClockwise
	}
}
