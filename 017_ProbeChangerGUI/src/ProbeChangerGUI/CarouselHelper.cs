/*
 * Wraps a GeneratorDevice with synchronous calls that pace themselves. Each device call first
 * waits until at least 50 ms have passed since the previous one. A move command then marks the
 * carousel busy for two seconds, whatever the device reports. Moves and light changes return false
 * instead of running while the carousel is busy. UpdateStatus polls the device and latches the
 * first error of each error period. It also switches off the light when the light was turned on
 * automatically for a move and the carousel has stopped.
 */
using System;

namespace ProbeChangerGUI
{
    using HardwareDevices;


   public class CarouselHelper
    {
      
        /// <summary>
        /// Spacing enforced by WaitCommandDelay between any two device calls.
        /// </summary>
        public readonly TimeSpan Time_DelayBetweenCommands = new TimeSpan(0,0,0,0,50);
        /// <summary>
        /// After a move command, IsWorking reports busy for this long without asking the device.
        /// </summary>
        public readonly TimeSpan Time_MinimumForWorking = new TimeSpan(0, 0, 0, 2, 0);

       
        /// <summary>
        /// Time of the last device call of any kind; DateTime.MinValue means nothing has been sent
        /// yet.
        /// </summary>
        private DateTime lastAnyCommandSend = DateTime.MinValue;
        private DateTime lastWorkingCommandSend = DateTime.MinValue;

        public GeneratorDeviceCarouselStatus Status = null;
        public GeneratorDeviceStatus DeviceStatus = null;

        /// <summary>
        /// Latched error flag: set when an error is first seen, and cleared only by ResetErrorFlag,
        /// even if the device error goes away.
        /// </summary>
        private bool errorStatusFixed = false;
        public bool ErrorFlag { get { return errorStatusFixed; } }
        private int errorStatusCode = 0;

        /// <summary>
        /// True while no error is active, so the error code is read only on the first poll of each
        /// error period.
        /// </summary>
        private bool errorWasNotClear = true;

        public bool AutomaticLightTurnOnMoves = false;

        GeneratorDevice generatorDevice = new GeneratorDevice();

        public CarouselHelper() { }

      
        /// <summary>
        /// Busy-waits in 1 ms sleeps; the first call after construction does not wait.
        /// </summary>
        private void WaitCommandDelay()
        {
            if (lastAnyCommandSend != DateTime.MinValue)
            {
                while (DateTime.Now < (lastAnyCommandSend + Time_DelayBetweenCommands))
                {
                    System.Threading.Thread.Sleep(1);
                }
            }
        }


        public bool EnsureGeneratorWindowRun()
        {
            generatorDevice.EnsureGeneratorWindowRun();
            return generatorDevice.IsGeneratorHWNDCorrect();
        }

        /// <summary>
        /// Example: after a move sent at t, any call before t + 2 s returns true at once; later
        /// calls use the device's answer, where null counts as not working.
        /// </summary>
        public bool IsWorking()
        {
            if (lastWorkingCommandSend != DateTime.MinValue
               && (lastWorkingCommandSend + Time_MinimumForWorking) > DateTime.Now)
            {
                return true;
            }

            bool? is_working = generatorDevice.IsWorking();
            if (is_working != null
                && is_working == true)
                return true;
            else
                return false;
        }
        private void commandSent(bool working)
        {
            var now = DateTime.Now;
            lastAnyCommandSend = now;
            if (working)
                lastWorkingCommandSend = now;
        }
        private bool preNotMovingFunction()
        {
            WaitCommandDelay();
            if (IsWorking())
                return false;
            commandSent(false);
            return true;
        }
        /// <summary>
        /// The automatic light switch-on runs first. It goes through setLight and records its own
        /// send time, so the move itself then waits another 50 ms. If the carousel is busy, the
        /// light flag may be set even though setLight returned false.
        /// </summary>
        private bool preMovingFunction()
        {
            automaticLightTurnOn();

            WaitCommandDelay();
            if (IsWorking())
                return false;
            commandSent(true);
            return true;
        }
        /// <summary>
        /// Status requests neither check IsWorking nor start the two-second busy period.
        /// </summary>
        private void preRequestFunction()
        {
            WaitCommandDelay();
            commandSent(false);
        }

        public bool CalibrateIfNeeded()
        {
            {
                if (!generatorDevice.IsCalibrated())
                {   
                    if (!preMovingFunction())
                        return false;
                    return generatorDevice.Calibrate();
                }
            }
            return true;
        }
        public bool ForceCalibrate()
        {
            if (!preMovingFunction())
                return false;

            return generatorDevice.Calibrate();
        }

        /// <summary>
        /// Reads the current default-origin position and rotates one ring by the given number of
        /// steps, with wrap-around. Example: top 11 plus 3 gives 2. The method fails if the read
        /// position is not valid.
        /// </summary>
        public bool RotateRelative(bool top, int addition)
        {
            var position = GetPosition2D(PositionOrigin.Default);
            if (!CarouselPosition.IsPositionValid(position))
                return false;

            int el_num = top ? position.Top : position.Bottom;
            int new_pos = PositionHelper.AddToElectrodeNumber(top, el_num, addition);
            if (top)
                position.Top = new_pos;
            else
                position.Bottom = new_pos;

            return SetPosition2D(PositionOrigin.Default, position);
        }

        public bool SetPosition2D(PositionOrigin origin, CarouselPosition position)
        {
            if (!preMovingFunction())
                return false;

            // The position is moved to the default origin before it is converted for the device.
            return generatorDevice.SetPosition2D(ConvertToGerneratorPosition(PositionHelper.ConvertOriginToDefault(origin, position)));
        }

        public CarouselPosition GetPosition2D(PositionOrigin origin)
        {
            preRequestFunction();
            return PositionHelper.ConvertOriginFromDefault(origin, ConvertToCarouselPosition(generatorDevice.GetPosition2D()));
        }

        public GeneratorDevicePosition ConvertToGerneratorPosition(CarouselPosition position)
        {
            if (position == null)
                return null;

            GeneratorDevicePosition generator_position = new GeneratorDevicePosition(position.Top, position.Bottom);
            return generator_position;
        }

        public CarouselPosition ConvertToCarouselPosition(GeneratorDevicePosition gen_position)
        {
            if (gen_position == null)
                return null;

            CarouselPosition position = new CarouselPosition(gen_position.Top, gen_position.Bottom);
            return position;
        }

        public bool DropElectrode(bool state_on)
        {
            if (!preMovingFunction())
                return false;

            return generatorDevice.DropElectrode(state_on);
        }

        public bool MoveGauge(bool move_in)
        {
            if (!preMovingFunction())
                return false;

            return generatorDevice.MoveGauge(move_in);
        }
  


        /// <summary>
        /// Always returns true; Status is left null when the device returned no carousel status.
        /// </summary>
        public bool UpdateStatus()
        {

            // carousel status
            preRequestFunction();
            GeneratorDeviceCarouselStatus carousel_status = generatorDevice.GetCarouselStatus();
            if(carousel_status != null)
            {
                if(!carousel_status.Error)
                {
                    errorWasNotClear = true;
                }
                else
                {
                    // On the first poll that shows an error, the code is read and the flag is
                    // latched; later error polls leave both unchanged until a poll without error
                    // arrives.
                    if(carousel_status.Error && errorWasNotClear)
                    {
                        errorStatusCode = generatorDevice.GetLastError();
                        errorStatusFixed = true;
                        errorWasNotClear = false;
                    }
                }
            }
            Status = carousel_status;

            // generator device status
            preRequestFunction();
            GeneratorDeviceStatus generator_status = generatorDevice.GetStatus();
            DeviceStatus = generator_status;

            // turn off light. if working os off
            if(carousel_status != null
               && carousel_status.Working == false)
            {
                // Runs on every poll that shows the carousel idle, but only switches the light off
                // when it was turned on automatically.
                automaticLightTurnOff();
            }

            return true;

        }

        public int GetErrorCode()
        {
            return errorStatusCode;
        }
        /// <summary>
        /// Clears only the flag; GetErrorCode keeps returning the last code read.
        /// </summary>
        public bool ResetErrorFlag()
        {
            if (errorStatusFixed)
            {
                errorStatusFixed = false;
            }
            return true;
        }

        public bool IsCalibrated()
        {
            preRequestFunction();
            return generatorDevice.IsCalibrated();
        }

        /// <summary>
        /// Refuses to switch the light while the carousel is working, and counts as a non-moving
        /// command, so it does not start the busy period.
        /// </summary>
        public bool setLight(bool power_on)
        {
            if (!preNotMovingFunction())
                return false;

            return generatorDevice.SetLight(power_on);
        }

        bool lightTurnedOnAutomatically = false;
        bool lightTurnedOnManually = false;

        protected void automaticLightTurnOn()
        {
            if (!AutomaticLightTurnOnMoves)
                return;

            lightTurnedOnAutomatically = true;
            setLight(true);
        }
        /// <summary>
        /// A light switched on by hand takes precedence: the automatic flag is dropped, so the
        /// automatic switch-off leaves the light on.
        /// </summary>
        protected void automaticLightTurnOff()
        {
            if(lightTurnedOnManually)
            {
                lightTurnedOnAutomatically = false;
            }
            if(lightTurnedOnAutomatically)
            {
                lightTurnedOnAutomatically = false;
                setLight(false);
            }
        }
        public bool SetLight(bool power_on)
        {
            // The manual state is recorded even when the device call fails or is refused.
            lightTurnedOnManually = power_on;
            return setLight(power_on);
        }

        public bool DisableCarouselRemoteRotation(bool disable)
        {
            if (!preNotMovingFunction())
                return false;

            return generatorDevice.DisableCarouselRemoteRotation(disable);
        }
    }
}
