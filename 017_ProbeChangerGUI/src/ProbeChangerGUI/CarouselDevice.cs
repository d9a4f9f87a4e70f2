/*
 * Queues carousel commands and sends them one at a time to a GeneratorDevice, driven by repeated
 * ProcessCommands calls that each bring a fresh status. A command stays at the head of the queue
 * after it is sent. It is removed on a later call, once at least one second has passed and the
 * status shows the carousel connected and not working. The next command is then sent if the status
 * allows it. A command that fails is kept for a retry, and its exception is exposed through
 * LastException.
 */
using System;
using System.Linq;

namespace ProbeChangerGUI
{
    using HardwareDevices;


    public class CarouselDevice
    {
        /// <summary>
        /// Minimum time between sending a command and acting on the queue again, whether that means
        /// removing the command or retrying it.
        /// </summary>
        static readonly TimeSpan COMMAND_SENT_DELAY = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// True while the head command has been sent and is waiting for the status to show it
        /// finished.
        /// </summary>
        bool commandWasSent = false;

        System.Exception lastException = null;
        public Exception LastException { get { return lastException; } }

        CarouselCommandList commandQueue = new CarouselCommandList();
        DateTime commandSendTime = DateTime.MinValue;

        GeneratorDevice generatorDevice = null;


        public CarouselDevice(GeneratorDevice device)
        {
            generatorDevice = device;
        }

        public void AddCommand(CarouselCommand command)
        {
            commandQueue.Add(command);
        }
        public void AddCommand_SetPosition(PositionOrigin origin, CarouselPosition position)
        {
            // The queued position is converted to the default origin here, so SetPosition later
            // sends it to the device unchanged.
            AddCommand(new CarouselCommand(CarouselCommandID.SetPosition, PositionHelper.OriginToDefault(origin, position)));
        }
        public void AddCommand_Calibrate()
        {
            AddCommand(new CarouselCommand(CarouselCommandID.Calibrate));
        }
        public void AddCommand_MoveGaugeIn()
        {
            AddCommand(new CarouselCommand(CarouselCommandID.MoveGaugeIn));
        }
        public void AddCommand_MoveGaugeOut()
        {
            AddCommand(new CarouselCommand(CarouselCommandID.MoveGaugeOut));
        }
        public void AddCommand_DropElectrodeIn()
        {
            AddCommand(new CarouselCommand(CarouselCommandID.DropElectrodeIn));
        }
        public void AddCommand_DropElectrodeOut()
        {
            AddCommand(new CarouselCommand(CarouselCommandID.DropElectrodeOut));
        }

        /// <summary>
        /// Maps each command ID to the matching device method. None and unlisted IDs do nothing and
        /// count as success; a false result becomes an InvalidOperationException, which
        /// ProcessCommands catches.
        /// </summary>
        private void RunCommand(CarouselCommand command)
        {
            if (command == null)
                throw new NullReferenceException("command");

            bool ok = true;

            switch (command.CommandID)
            {
                case CarouselCommandID.None:
                    break;
                case CarouselCommandID.Calibrate:
                    ok = ForceCalibrate();
                    break;
                case CarouselCommandID.SetPosition:
                    ok = SetPosition(command.Position);
                    break;
                case CarouselCommandID.MoveGaugeIn:
                    ok = MoveGauge(true);
                    break;
                case CarouselCommandID.MoveGaugeOut:
                    ok = MoveGauge(false);
                    break;
                case CarouselCommandID.DropElectrodeIn:
                    ok = DropElectrode(true);
                    break;
                case CarouselCommandID.DropElectrodeOut:
                    ok = DropElectrode(false);
                    break;
                default:
                    break;
            }
            if (!ok)
                throw new InvalidOperationException("Carousel command failed: " + command.CommandID);
        }
        /// <summary>
        /// Returns false only when sending a command threw; waiting on the delay, on a busy
        /// carousel or on an empty queue all return true. Example: Calibrate is sent at t = 0. A
        /// call at t = 0.5 s returns at the delay check. At t = 1.2 s, a status with Working set
        /// returns early. The first later call whose status is idle removes Calibrate and sends the
        /// next command.
        /// </summary>
        public bool ProcessCommands(CarouselStatus status)
        {
            if(IsCommandQueueEmpty)
                return true;
            
            // wait a while before another command send.
            if (commandSendTime != DateTime.MinValue
                && DateTime.Now - commandSendTime < COMMAND_SENT_DELAY)
                return true;

            // test carousel status
            if (!IsStatusReadyForSimpleCommand(status))
                return true;

            // non blocking commands getted by status.
            if(commandWasSent)
            {
                // command done
                commandQueue.RemoveAt(0);
                // Cleared here so that the following command is treated as not yet sent.
                commandWasSent = false;
              
                if(IsCommandQueueEmpty)
                    return true;
            }

            // take command from first and try to send
            CarouselCommand cmd = commandQueue[0];

            // Only SetPosition requires the stricter move status, so a queued position change can
            // wait here while the status still allows simple commands.
            if (!IsStatusReadyForCommand(status, cmd))
                return true;

            commandWasSent = true;
            // Set before running, so the delay also applies before a failed command is retried.
            commandSendTime = DateTime.Now;

            // run command
            try
            {
                RunCommand(cmd);
                lastException = null;
            }
            catch(Exception ex)
            {
                lastException = ex;
                // The failed command stays at the head and is sent again on a later call.
                commandWasSent = false;
                return false;
            }
            

            return true;
        }

        public static bool IsStatusReadyForSimpleCommand(CarouselStatus status)
        {
            if (status == null || status.Carousel == null
               || status.Carousel.NoConnection || status.Carousel.Working)
                return false;
            return true;
        }
        /// <summary>
        /// Adds the disk checks to the simple ones: rotation disabled, positions accurate, and both
        /// top and bottom calibrated.
        /// </summary>
        public static bool IsStatusReadyForMoveCommand(CarouselStatus status)
        {
            if (status == null || status.Carousel == null
              || status.Carousel.NoConnection || status.Carousel.Working
              || status.Carousel.DiskRotationEnabled || status.Carousel.DiskAreNotAccurate || status.Carousel.DiskIsNotCalibratedTop || status.Carousel.DiskIsNotCalibratedBottom)
                return false;
            return true;
        }
        /// <summary>
        /// The move check already contains the simple conditions, so this returns the same result
        /// as IsStatusReadyForMoveCommand.
        /// </summary>
        public static bool IsStatusReadyForAnyCommand(CarouselStatus status)
        {
            if (!IsStatusReadyForSimpleCommand(status))
                return false;
            if (!IsStatusReadyForMoveCommand(status))
                return false;
            return true;
        }
        /// <summary>
        /// A null command, or an ID outside the listed cases, is never ready.
        /// </summary>
        public static bool IsStatusReadyForCommand(CarouselStatus status, CarouselCommand command)
        {
            if (command == null)
                return false;

            switch (command.CommandID)
            {
                case CarouselCommandID.None:
                    return IsStatusReadyForSimpleCommand(status);
                case CarouselCommandID.Calibrate:
                    return IsStatusReadyForSimpleCommand(status);
                case CarouselCommandID.SetPosition:
                    return IsStatusReadyForMoveCommand(status);
                case CarouselCommandID.MoveGaugeIn:
                    return IsStatusReadyForSimpleCommand(status);
                case CarouselCommandID.MoveGaugeOut:
                    return IsStatusReadyForSimpleCommand(status);
                case CarouselCommandID.DropElectrodeIn:
                    return IsStatusReadyForSimpleCommand(status);
                case CarouselCommandID.DropElectrodeOut:
                    return IsStatusReadyForSimpleCommand(status);
                default:
                    break;
            }
            return false;
        }

        public bool IsCommandQueueEmpty
        {
            get { return commandQueue.Count == 0; }
        }
        /// <summary>
        /// The send time is not reset, so a command queued right after discarding still waits out
        /// the delay from the previous send.
        /// </summary>
        public void DiscardQueue()
        {
            commandWasSent = false;
            commandQueue.Clear();
        }

        public GeneratorDeviceCarouselStatus GetStatus()
        {
            return generatorDevice.GetCarouselStatus();
        }

        /// <summary>
        /// Returns true unconditionally, so the early returns in the methods below never trigger.
        /// </summary>
        private bool preMovingFunction()
        {
          
            return true;
        }
        /// <summary>
        /// Calibrates only when the device reports that it is not calibrated, and returns true when
        /// it already is.
        /// </summary>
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
        public bool SetPosition(CarouselPosition position)
        {
            if (!preMovingFunction())
                return false;

            return generatorDevice.SetPosition2D(new GeneratorDevicePosition(position.Top, position.Bottom));
        }
        public bool MoveGauge(bool move_in)
        {
            if (!preMovingFunction())
                return false;

            return generatorDevice.MoveGauge(move_in);
        }
        public bool DropElectrode(bool move_in)
        {
            if (!preMovingFunction())
                return false;

            return generatorDevice.DropElectrode(move_in);
        }

    }
}
