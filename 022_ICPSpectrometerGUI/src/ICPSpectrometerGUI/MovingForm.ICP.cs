namespace ICPSpectrometerGUI
{
	// The device's part of MovingForm: the last status and when the mirror is where it should be.
	// (019's opto switch links MovingForm.cs with its own part.)
	public partial class MovingForm
	{
		/// <summary>
		/// Последнее попавшее статус-событие
		/// </summary>
		private volatile HardwareDevice_ICP.ICPStatus lastStatus;

		internal void OnStatusRead(HardwareDevice_ICP.ICPStatus status)
		{
			lastStatus = status?.Clone();
		}

		private bool TargetReached()
		{
			HardwareDevice_ICP.ICPStatus status = lastStatus;
			if (status != null && status.Mirror != null)
			{
				if (status.Mirror.Position.HasValue && status.Mirror.IsReadyForCommands)
				{
					if (targetPosition == AnyTargetPosition)
						return true;
					if (status.Mirror.Position.Value == targetPosition)
						return true;
				}
			}
			return false;
		}
	}
}
