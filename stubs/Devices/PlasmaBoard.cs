// Stand-in: the control board of the microwave and the ICP plasma stands, with the Vezuvii
// generator and the mirror behind it. The plasma is off, ignites (burning) and burns (on). A start
// with no configuration loaded, during a blow or with the plasma not off is refused with an error
// (code 6, reason 2, 3, 1), kept until the errors are read. The gas flow sensors read the set
// points of the current stage (as ADC codes); the thermo sensors read room temperature, the
// photodiode the plasma's light. The mirror (behind a UART on the board) moves 1000 steps/s; a move
// or zero search sent while it moves is answered 'B' (busy).
// Commands:
//   0x31 RX status: [0] bit 0 busy (blowing), 1 program in process (ignition), 4 plasma off, 5 on,
//        6 burning, 7 blowing; [2] bit 0 errors present; [4..7] u32 ms of blowing left
//   0x83 RX sensors: [0..15] 8 x u16 thermo ADC (magnetron, resonator, waveguide, T3..T7; T7 is the
//        photodiode), [16..21] u16 plasma, nebulizer, auxiliary flow ADC, [22..31] U3..U7 ADC
//   0x91 RX errors: 3 x (u16 code, u16 reason, u16 value), code 0 none; reading clears them
//   mirror, reply [0] UART answer ('+' done, 'B' busy), [1] link status 0, data from [2]:
//   0xC5 find zero; 0xC4 go to u16 position; 0xC4 RX u16 position; 0xC2 RX status byte (0 ready,
//   bit 0 moving forward, 1 backward, 4 searching zero)
using System;
using System.Collections.Generic;
using System.IO;

namespace Devices
{
    public abstract class PlasmaBoard : SimulatedDevice
    {
        protected enum Plasma { Off, Burning, On }

        private const ushort RoomTemperatureAdc = 2046, LightAdc = 3000;
        private const double MirrorStepsPerSecond = 1000;

        /// <summary>The Vezuvii generator, on its own line of the board.</summary>
        public readonly Vezuvii Vezuvii;

        protected Plasma plasma = Plasma.Off;
        protected double startedAt, blowUntil = -1;
        protected bool configured;
        private readonly List<ushort[]> errors = new List<ushort[]>();
        private readonly Motion mirror = new Motion(0);
        private bool searchingZero;

        protected PlasmaBoard(double vezuviiMaxPower)
        {
            Vezuvii = new Vezuvii(vezuviiMaxPower);
        }

        /// <summary>Seconds from the start to the plasma burning.</summary>
        protected abstract double IgnitionSeconds { get; }

        /// <summary>Plasma, nebulizer, auxiliary flow set points (ADC codes) now.</summary>
        protected abstract ushort[] Flows(double now);

        /// <summary>The stand's own commands; the reply writer stands after what the board wrote.</summary>
        protected abstract void Command(byte[] command, BinaryWriter reply, double now);

        protected void Start(double now)
        {
            ushort reason = (ushort)(!configured ? 2 : now < blowUntil ? 3 : plasma != Plasma.Off ? 1 : 0);
            if (reason != 0)
                errors.Add(new ushort[] { 6, reason, 0 });
            else
            {
                plasma = Plasma.Burning;
                startedAt = now;
            }
        }

        protected override void Tick(double t)
        {
            if (plasma == Plasma.Burning && t - startedAt >= IgnitionSeconds)
                plasma = Plasma.On;
        }

        protected override void Answer(byte[] command, byte[] reply, double now)
        {
            var w = new BinaryWriter(new MemoryStream(reply));
            bool blowing = now < blowUntil;
            switch (command[0])
            {
                case 0x31:
                    w.Write((byte)((blowing ? 1 | 128 : 0) | (plasma == Plasma.Burning ? 2 | 64 : plasma == Plasma.On ? 32 : 16)));
                    w.Write((byte)0);
                    w.Write((ushort)(errors.Count > 0 ? 1 : 0));
                    w.Write((uint)(blowing ? (blowUntil - now) * 1000 : 0));
                    return;
                case 0x83:
                    ushort light = plasma == Plasma.Off ? (ushort)0 : LightAdc;
                    for (int i = 0; i < 7; i++)
                        w.Write(RoomTemperatureAdc);
                    w.Write(light);
                    foreach (ushort flow in Flows(now))
                        w.Write(flow);
                    for (int i = 0; i < 4; i++)
                        w.Write(RoomTemperatureAdc);
                    w.Write(light);
                    break;
                case 0x91:
                    foreach (ushort[] error in errors.GetRange(0, Math.Min(3, errors.Count)))
                        Array.ForEach(error, w.Write);
                    errors.Clear();
                    return;
                case 0xC2:
                case 0xC4:
                case 0xC5:
                    bool moving = mirror.Moving(now), read = (command[1] & RX) != 0;
                    w.Write((byte)(moving && !read ? 'B' : '+'));
                    w.Write((byte)0);
                    if (command[0] == 0xC2)
                        w.Write((byte)(!moving ? 0 : searchingZero ? 16 : mirror.Target > mirror.At(now) ? 1 : 2));
                    else if (read)
                        w.Write((ushort)Math.Round(mirror.At(now)));
                    else if (!moving)
                    {
                        searchingZero = command[0] == 0xC5;
                        mirror.MoveTo(now, searchingZero ? 0 : U16(command, 4), MirrorStepsPerSecond);
                    }
                    return;
            }
            Command(command, w, now);
        }

        protected override void OnExposition(bool running, double now)
        {
            Vezuvii.Exposition(running);
        }
    }
}
