// Stand-in: the 36-position autosampler of the absorption spectrometer (carousel, manipulator with
// the dispenser's needle, dispenser, horizontal carriage). The furnace board passes it the 4-byte
// commands the wrapper packs ('A' 0 reset, 'A' 1 status, 'A' 2 vertical position, 'A' 5 up,
// 'A' 6 down, 'B' 4 position, 'C' 3 lowering depth, 'C' 7 take, 'C' 8 give, 'C' 9 shift); the
// emulator application answers the same operations by window messages.
using System;

namespace Devices
{
    public class Autosampler
    {
        public const int Positions = 36;

        // Status bits: carousel, dispenser, manipulator, carriage moving; busy.
        public const byte CarouselMoving = 128, DispenserMoving = 64, ManipulatorMoving = 32, ShiftMoving = 16, Busy = 8;

        private int position;
        private readonly Motion carousel = new Motion(0);     // positions
        private readonly Motion manipulator = new Motion(0);  // vertical steps, 0 = up
        private readonly Motion dispenser = new Motion(0);    // steps taken
        private readonly Motion shift = new Motion(0);
        private ushort depth = 1000;                          // where MoveDown lowers the needle
        private double busyUntil;

        public byte Status()
        {
            lock (this)
            {
                double t = Clock.Now;
                byte status = 0;
                if (carousel.Moving(t)) status |= CarouselMoving;
                if (dispenser.Moving(t)) status |= DispenserMoving;
                if (manipulator.Moving(t)) status |= ManipulatorMoving;
                if (shift.Moving(t)) status |= ShiftMoving;
                if (status != 0 || t < busyUntil) status |= Busy;
                return status;
            }
        }

        public ushort VerticalPosition()
        {
            lock (this) return (ushort)Math.Round(manipulator.At(Clock.Now));
        }

        public void Reset()
        {
            lock (this)
            {
                MoveManipulator(0);
                shift.MoveTo(Clock.Now, 0, 1000);
                SetPosition(0);
            }
        }

        public void MoveUp() { lock (this) MoveManipulator(0); }

        public void MoveDown() { lock (this) MoveManipulator(depth); }

        public void SetVerticalPosition(ushort value) { lock (this) depth = value; }

        public void SetPosition(int target)
        {
            lock (this)
            {
                int way = Math.Abs(target - position);
                way = Math.Min(way, Positions - way);
                carousel.MoveTo(Clock.Now, carousel.Target + way, 5);
                position = target;
            }
        }

        public void SetHorizontalShift(ushort value) { lock (this) shift.MoveTo(Clock.Now, value, 1000); }

        public void TakeProbe(ushort steps) { lock (this) dispenser.MoveTo(Clock.Now, dispenser.Target + steps, 500); }

        public void GiveProbe(ushort steps) { lock (this) dispenser.MoveTo(Clock.Now, dispenser.Target - steps, 500); }

        public void Sleep(ushort milliseconds) { lock (this) busyUntil = Math.Max(busyUntil, Clock.Now) + milliseconds / 1000.0; }

        private void MoveManipulator(double target) { manipulator.MoveTo(Clock.Now, target, 2000); }

        /// <summary>One packed command of the board; returns the data word of the reply.</summary>
        public ushort Command(byte group, byte operation, ushort argument)
        {
            switch ((char)group + operation.ToString())
            {
                case "A0": Reset(); break;
                case "A1": return Status();
                case "A2": return VerticalPosition();
                case "A5": MoveUp(); break;
                case "A6": MoveDown(); break;
                case "B4": SetPosition(argument & 0xFF); break;
                case "C3": SetVerticalPosition(argument); break;
                case "C7": TakeProbe(argument); break;
                case "C8": GiveProbe(argument); break;
                case "C9": SetHorizontalShift(argument); break;
            }
            return 0;
        }
    }
}
