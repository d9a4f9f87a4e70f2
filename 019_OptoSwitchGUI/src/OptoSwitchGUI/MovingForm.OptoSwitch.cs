using HardwareDevice_OptoSwitch;

namespace ICPSpectrometerGUI
{
	// The opto switch's part of MovingForm (the form itself is 022's MovingForm.cs, linked into this
	// project): the last status, and the wheel standing still (on the target channel, if one is given).
	public partial class MovingForm
	{
		/// <summary>
		/// Последнее попавшее статус-событие
		/// </summary>
		private volatile OptoSwitchStatus lastStatus;

		internal void OnStatusRead(OptoSwitchStatus status)
		{
			lastStatus = status?.Clone();
		}

		private bool TargetReached()
		{
			OptoSwitchStatus status = lastStatus;
			if (status == null || status.MovingState != MovingState.Stopped)
				return false;
			return targetPosition == AnyTargetPosition || status.Position == targetPosition;
		}
	}
}
