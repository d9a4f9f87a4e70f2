using System;

namespace ICPSpectrometerGUI
{
	public class MeasurementHelper
	{
		private MeasurementState state = MeasurementState.Stopped;

		// Флаг ошибки
		private bool errorFlag = false;
		private string errorMessage = string.Empty;

		public DateTime ProbePump_StartTime = DateTime.MinValue;
		public DateTime CleanPump_StartTime = DateTime.MinValue;
		public DateTime Stabilization_StartTime = DateTime.MinValue;
		public bool IsStoppedBecauseFinished { get; set; } = false;

		/// <summary>
		/// State that controls whether a washing section is still needed during this measurement.
		/// </summary>
		/// <remarks>
		/// The property is meant to control the way the message is shown to the operator at the end of measurement:
		/// - If WashingIsNeeded == false, then we are NOT waiting for the taker to be placed in the washing liquid.
		/// - If WashingIsNeeded == true, then we ARE waiting for the taker to be placed in the washing liquid.
		/// </remarks>
		protected const bool WashingIsNeeded_DefaultState = false;      // Значение для сброса
		public bool WashingIsNeeded = false;

		public MeasurementHelper()
		{
			ResetWashingIsNeeded();
		}

		public void ResetWashingIsNeeded()
		{
			WashingIsNeeded = false;
		}
		public void Set(MeasurementState _state)
		{
			state = _state;
			if (state == MeasurementState.Probe_Pump)
			{
				ProbePump_StartTime = DateTime.Now;

				WashingIsNeeded = true;
			}
			else if (state == MeasurementState.Stabilization)
			{
				Stabilization_StartTime = DateTime.Now;
			}
			else if (state == MeasurementState.Clean_Pump)
			{
				CleanPump_StartTime = DateTime.Now;

				WashingIsNeeded = false;
			}
			else if (state == MeasurementState.Stopped)             // Сброшено в состояние "остановлено"
			{
				Stop();
			}
		}

		public bool IsStopped
		{
			get { return (state == MeasurementState.Stopped); }
		}
		public bool IsStoppedOrPaused
		{
			get { return (state == MeasurementState.Stopped || state == MeasurementState.Paused); }
		}
		public bool IsPaused
		{
			get { return (state == MeasurementState.Paused); }
		}
		public bool IsPausedByError
		{
			get { return (IsPaused && errorFlag); }
		}
		public bool IsPausedByNormally
		{
			get { return (IsPaused && !errorFlag); }
		}
		public void Stop()
		{
			state = MeasurementState.Stopped;
			IsStoppedBecauseFinished = false;
		}
		public void StopBecauseFinished()
		{
			state = MeasurementState.Stopped;
			IsStoppedBecauseFinished = true;
		}
		public void PauseByError(string error_message)
		{
			state = MeasurementState.Paused;
			errorFlag = true;
			errorMessage = error_message;
		}
		public void PauseByUser()
		{
			state = MeasurementState.Paused;
			errorFlag = false;
			errorMessage = string.Empty;
		}
		public string ErrorMessage
		{
			get { return errorMessage; }
		}
		public bool IsWaitingForTakerPlacement
		{
			get
			{
				return (state == MeasurementState.Probe_Placement || state == MeasurementState.Clean_Placement);
			}
		}
		public bool IsPumping
		{
			get
			{
				return (state == MeasurementState.Probe_Pump || state == MeasurementState.Clean_Pump);
			}
		}
		public MeasurementState State
		{
			get { return state; }
		}
	}
}
