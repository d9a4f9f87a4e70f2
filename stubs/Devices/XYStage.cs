// Stand-in: the two-axis motor stage of the laser sampling unit, on COM port ComPort. After the
// port is opened its controller takes 0.2 s to send correct data; it reports "just started" from
// power-on until that state is cleared. Axes jog at a speed (steps/s, 0 stops) or go to a position.
// State word: bit 0 just started, bit 1 horizontal moving, bit 2 vertical moving.
namespace Devices
{
    public class XYStage
    {
        public const int JustStarted = 1;

        public const int ComPort = 3;

        /// <summary>The port this stage's controller is on.</summary>
        protected virtual int Port { get { return ComPort; } }

        private bool justStarted = true;
        private double opened = -1;
        private readonly Motion[] axes = { new Motion(0), new Motion(0) };

        public bool Open(int port)
        {
            lock (this)
            {
                if (port != Port)
                    return false;
                opened = Clock.Now;
                return true;
            }
        }

        public bool DataCorrect { get { lock (this) return opened >= 0 && Clock.Now - opened >= 0.2; } }

        public int State
        {
            get
            {
                lock (this)
                    return (justStarted ? JustStarted : 0) | (axes[0].Moving(Clock.Now) ? 2 : 0) | (axes[1].Moving(Clock.Now) ? 4 : 0);
            }
        }

        public void ClearState() { lock (this) justStarted = false; }

        public void Move(int axis, int speed)
        {
            lock (this)
            {
                double t = Clock.Now;
                axes[axis].MoveTo(t, speed == 0 ? axes[axis].At(t) : speed > 0 ? 1e9 : -1e9, System.Math.Abs(speed));
            }
        }

        public void SetPosition(int axis, int position) { lock (this) axes[axis].MoveTo(Clock.Now, position, 2000); }

        public int Position(int axis) { lock (this) return (int)System.Math.Round(axes[axis].At(Clock.Now)); }
    }

    /// <summary>The laser unit's focus stage: a second stage controller on COM2, below the XY stage's
    /// port, where the laser plug-in looks for it; its horizontal axis moves the objective.</summary>
    public class FocusStage : XYStage
    {
        public new const int ComPort = 2;

        protected override int Port { get { return ComPort; } }
    }
}
