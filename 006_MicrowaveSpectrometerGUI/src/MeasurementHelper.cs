/*
 * Tracks where a measurement run is: the current MeasurementState, whether it paused because of an
 * error and with what message, and whether the last stop came from finishing. It also records when
 * probe pumping, stabilization and clean pumping last began. Set records timestamps and the
 * washing flag as side effects. Stop, StopBecauseFinished, PauseByError and PauseByUser change the
 * state directly, and the Is... properties derive their answers from the state and the error flag.
 */
using System;

namespace MicrowaveSpectrometerGUI
{
    public class MeasurementHelper
    {
        public bool IsStoppedBecauseFinished { get; set; }

        private MeasurementState state;

        private bool errorFlag;

        private string errorMessage = String.Empty;

        protected const bool WashingIsNeeded_DefaultState = false;
        public bool WashingIsNeeded;

        /// <summary>
        /// DateTime.MinValue means the stage has not been entered since this helper was created;
        /// entered stages get the local clock time.
        /// </summary>
        public DateTime ProbePump_StartTime = DateTime.MinValue;
        public DateTime CleanPump_StartTime = DateTime.MinValue;
        public DateTime Stabilization_StartTime = DateTime.MinValue;

        public MeasurementHelper()
        {
            ResetWashingIsNeeded();
        }

        public void ResetWashingIsNeeded()
        {
            WashingIsNeeded = WashingIsNeeded_DefaultState;
        }

        /// <summary>
        /// Only Probe_Pump, Stabilization, Clean_Pump and Stopped have side effects; other states
        /// are just stored. Setting Stopped goes through Stop and so clears
        /// IsStoppedBecauseFinished; a completed run needs StopBecauseFinished instead.
        /// </summary>
        public void Set(MeasurementState _state)
        {
            state = _state;
            if (state == MeasurementState.Probe_Pump)
            {
                ProbePump_StartTime = DateTime.Now;
                // Pumping a probe makes washing necessary, and the next Clean_Pump clears it, so
                // WashingIsNeeded stays true from a probe pump until the following clean pump.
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
            else if (state == MeasurementState.Stopped)
            {
                Stop();
            }
        }

        public bool IsStopped
        {
            get
            {
                return (state == MeasurementState.Stopped);
            }
        }

        public bool IsStoppedOrPaused
        {
            get
            {
                return ((state == MeasurementState.Stopped) || (state == MeasurementState.Paused));
            }
        }

        public bool IsPaused
        {
            get
            {
                return (state == MeasurementState.Paused);
            }
        }

        public bool IsPausedByError
        {
            get
            {
                // errorFlag is reset only by PauseByUser, so it can stay true after the run leaves
                // an error pause. This property still reports false then, because it also requires
                // the Paused state.
                return (IsPaused && errorFlag);
            }
        }

        public bool IsPausedByNormally
        {
            get
            {
                return (IsPaused && !errorFlag);
            }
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
            errorMessage = String.Empty;
        }

        /// <summary>
        /// Keeps the last PauseByError text even after the run resumes or stops; only PauseByUser
        /// clears it to an empty string.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
        } // ErrorMessage

        public bool IsWaitingForTakerPlacement
        {
            get
            {
                return ((state == MeasurementState.Probe_Placement) || (state == MeasurementState.Clean_Placement));
            }
        }

        public bool IsPumping
        {
            get
            {
                return ((state == MeasurementState.Probe_Pump) || (state == MeasurementState.Clean_Pump));
            }
        }

        // IMPORTANT METHOD!!!  in other cases use IsStopped
        public MeasurementState State
        {
            get
            {
                return state;
            }
        }

    } // class
} // namespace
