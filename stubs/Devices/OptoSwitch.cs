// Stand-in: the opto switch, a wheel of 8 channels turned by a stepper motor, its angle read by
// an absolute encoder (AMT, 0..16383 a turn; channel n at n * 2048). At power-on the wheel stands
// between channels. It turns a turn per second: to a channel or an encoder position always
// clockwise (the angle growing, through 16383 to 0), or a number of steps (1 step = 1 encoder
// unit) either way. A channel is reported while the wheel stands on it.
// Commands (byte 0 an ASCII digit):
//   '1' RX status: [0..5] u16 AMT0..AMT2 (AMT0 the encoder; AMT1, AMT2 not simulated: 0),
//       [6] bit 1 moving, [7] bit 0 counter-clockwise, [8] channel (0xAB: none)
//   '1' move: [4] direction (0 clockwise, 1 counter-clockwise), [6..7] u16 steps (0 stops)
//   '2' go to encoder position u16; '3' go to channel [4]
using System;

namespace Devices
{
    public class OptoSwitch : SimulatedDevice
    {
        private const int Turn = 16384, Channels = 8;

        private readonly Motion wheel = new Motion(1000);

        private static double Angle(double position)
        {
            return (position % Turn + Turn) % Turn;
        }

        protected override void Answer(byte[] command, byte[] reply, double now)
        {
            double at = wheel.At(now);
            bool moving = wheel.Moving(now);
            int angle = (int)Math.Round(Angle(at)) % Turn;
            switch ((char)command[0])
            {
                case '1':
                    if ((command[1] & RX) != 0)
                    {
                        Put(reply, 0, BitConverter.GetBytes((ushort)angle));
                        reply[6] = (byte)(moving ? 2 : 0);
                        reply[7] = (byte)(moving && wheel.Target < at ? 1 : 0);
                        reply[8] = (byte)(!moving && angle % (Turn / Channels) == 0 ? angle / (Turn / Channels) : 0xAB);
                    }
                    else
                        wheel.MoveTo(now, at + (command[4] == 1 ? -1 : 1) * U16(command, 6), Turn);
                    break;
                case '2':
                case '3':
                    int target = command[0] == '3' ? command[4] * (Turn / Channels) : U16(command, 4);
                    wheel.MoveTo(now, at + Angle(target - at), Turn);
                    break;
            }
        }
    }
}
