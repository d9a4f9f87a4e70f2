/*
 * Decodes the autosampler's status byte into flags for each moving part and decides whether the
 * device can accept a command.
 */
namespace AutoSampler
{
    public class AutoSamplerStatus
    {
        public bool IsCarouselMoving;
        public bool IsDispenserMoving;
        public bool IsManipulatorMoving;
        public bool IsShiftMoving;
        /// <summary>
        /// With this default, the parameterless constructor yields an idle, ready status.
        /// </summary>
        public bool LongCommandsComplete = true;

        public AutoSamplerStatus()
        {}

        public bool IsReadyForCommand()
        {
            if (!IsCarouselMoving &&
                !IsDispenserMoving &&
                !IsManipulatorMoving &&
                !IsShiftMoving &&
                LongCommandsComplete)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Bits 0x80, 0x40, 0x20 and 0x10 flag carousel, dispenser, manipulator and shift motion;
        /// bit 0x08 set means long commands are still running. Example: 0x08 is not ready, while
        /// 0x07 is ready because the low three bits are ignored.
        /// </summary>
        public AutoSamplerStatus(byte status_from_device)
        {
            IsCarouselMoving = (status_from_device & 0x80) != 0;
            IsDispenserMoving = (status_from_device & 0x40) != 0;
            IsManipulatorMoving = (status_from_device & 0x20) != 0;
            IsShiftMoving = (status_from_device & 0x10) != 0;
            LongCommandsComplete = (status_from_device & 0x08) == 0;
        }

        public AutoSamplerStatus Clone()
        {
            return MemberwiseClone() as AutoSamplerStatus;
        }
    }
}
