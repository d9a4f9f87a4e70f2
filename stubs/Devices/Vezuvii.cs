// Stand-in: the Vezuvii plasma generator of the microwave and the ICP stands. Started, it goes
// through its burning stages (power, time) and then waits at the waiting power; while the
// spectrometer exposes it measures at the working power; stopped, it is off. Powers travel as
// codes of its full power (4095 = 2000 W on the microwave stand, 2500 W on the ICP one). It gives
// 4000 V while it works; the current follows the power.
// Commands (state: 0 off, 1 burning, 2 waiting, 6 measurement):
//   microwave stand: 0x35 profile: u16 burning, waiting, working power, u16 burning time in 0.1 s;
//        0x33 the same and start; 0x34 stop; 0x20 sensor parameters, 0x11 mode (accepted);
//        0x37 RX status: [0] state, [2..3] current (4095 = 500 mA), [4..5] voltage (4095 = 5000 V)
//   ICP stand: 0x45 profile: [8..31] 6 x (u16 power, u16 time ms), [32..33] waiting, [36..37]
//        working power; 0x43 start; 0x44 stop; 0x91 RX errors (none);
//        0x36 RX status: [0] state, [2..3] power, [4..5] voltage; from byte 10 (a reply of 24 bytes
//        or more): [10..11] power, [12..13] anode voltage, [14..15] current (4095 = 1 A),
//        [20] burning stage (from 1), [22..23] blocking register (bit 15: 220 V present)
using System;
using System.Collections.Generic;
using System.IO;

namespace Devices
{
    public class Vezuvii : SimulatedDevice
    {
        private const double Volts = 4000;

        private readonly double fullPower;
        private readonly List<double[]> stages = new List<double[]>();
        private double waitingPower, workingPower, startedAt;
        private bool on, measuring;

        public Vezuvii(double fullPower)
        {
            this.fullPower = fullPower;
        }

        private double Power(byte[] command, int offset)
        {
            return U16(command, offset) * fullPower / 4095;
        }

        private static ushort Code(double value, double full)
        {
            return (ushort)Math.Min(4095, Math.Round(value / full * 4095));
        }

        protected override void Answer(byte[] command, byte[] reply, double now)
        {
            var w = new BinaryWriter(new MemoryStream(reply));
            double elapsed = now - startedAt;
            int stage = on ? stages.FindIndex(s => (elapsed -= s[1]) < 0) + 1 : 0; // burning stage from 1
            int state = !on ? 0 : stage > 0 ? 1 : measuring ? 6 : 2;
            double power = state == 1 ? stages[stage - 1][0] : state == 2 ? waitingPower : state == 6 ? workingPower : 0;
            double volts = on ? Volts : 0;
            switch (command[0])
            {
                case 0x33:
                case 0x35:
                    stages.Clear();
                    stages.Add(new[] { Power(command, 4), U16(command, 10) / 10.0 });
                    waitingPower = Power(command, 6);
                    workingPower = Power(command, 8);
                    if (command[0] == 0x33)
                        goto case 0x43;
                    break;
                case 0x45:
                    stages.Clear();
                    for (int i = 0; i < 6; i++)
                        stages.Add(new[] { Power(command, 8 + 4 * i), U16(command, 10 + 4 * i) / 1000.0 });
                    waitingPower = Power(command, 32);
                    workingPower = Power(command, 36);
                    break;
                case 0x43:
                    on = true;
                    startedAt = now;
                    break;
                case 0x34:
                case 0x44:
                    on = false;
                    break;
                case 0x36:
                    w.Write((ushort)state);
                    w.Write(Code(power, fullPower));
                    w.Write(Code(volts, 5000));
                    if (reply.Length < 24)
                        break;
                    w.Seek(10, SeekOrigin.Begin);
                    w.Write(Code(power, fullPower));
                    w.Write(Code(volts, 5000));
                    w.Write(Code(on ? power / volts : 0, 1));
                    w.Seek(20, SeekOrigin.Begin);
                    w.Write((ushort)stage);
                    w.Write((ushort)0x8000);
                    break;
                case 0x37:
                    w.Write((ushort)state);
                    w.Write(Code(on ? power * 1000 / volts : 0, 500));
                    w.Write(Code(volts, 5000));
                    break;
            }
        }

        protected override void OnExposition(bool running, double now)
        {
            measuring = running;
        }
    }
}
