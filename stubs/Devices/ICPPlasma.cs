// Stand-in: the ICP plasma stand (the board of PlasmaBoard with its Vezuvii generator of 2500 W
// full power) and its two peristaltic pumps. Started, the plasma burns through the gas stages
// 1..3 for their times and then stays on stage 4. A pump runs from its speed, changing by its
// acceleration per second for the given time, after which the speed stays.
// Commands (beside PlasmaBoard's): 0x42 gas stages: 4 x (u16 plasma, nebulizer, auxiliary flow,
//   valves, flow checks, plasma / nebulizer / auxiliary flow limits (flows as sensor ADC codes),
//   u32 time ms); 0x43 plasma start; 0x44 plasma stop; 0x97 pumps: u16 speed 1, 2 (819 = 1 V),
//   f32 acceleration 1, 2 (codes per second), u32 time in seconds (0xFFFFFFFF: for ever).
//   The sensors (0x83) add [32..35] u16 speed 1, 2.
using System;
using System.IO;
using System.Linq;

namespace Devices
{
    public class ICPPlasma : PlasmaBoard
    {
        private readonly ushort[][] stageFlows = new ushort[4][];
        private readonly double[] stageSeconds = new double[4];
        private readonly double[] pumpSpeeds = new double[2], pumpAccels = new double[2];
        private double pumpsSetAt, pumpsSeconds;

        public ICPPlasma() : base(2500) { }

        protected override double IgnitionSeconds { get { return stageSeconds.Sum(); } }

        protected override ushort[] Flows(double now)
        {
            if (plasma == Plasma.Off)
                return new ushort[3];
            double elapsed = now - startedAt;
            int stage = Array.FindIndex(stageSeconds, s => (elapsed -= s) < 0);
            return stageFlows[stage < 0 ? 3 : stage];
        }

        protected override void Command(byte[] command, BinaryWriter reply, double now)
        {
            var r = new BinaryReader(new MemoryStream(command, 4, command.Length - 4));
            switch (command[0])
            {
                case 0x42:
                    for (int i = 0; i < 4; i++)
                    {
                        stageFlows[i] = new[] { r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt16() };
                        r.ReadBytes(10);
                        stageSeconds[i] = r.ReadUInt32() / 1000.0;
                    }
                    configured = true;
                    break;
                case 0x43: Start(now); break;
                case 0x44: plasma = Plasma.Off; break;
                case 0x97:
                    pumpSpeeds[0] = r.ReadUInt16();
                    pumpSpeeds[1] = r.ReadUInt16();
                    pumpAccels[0] = r.ReadSingle();
                    pumpAccels[1] = r.ReadSingle();
                    pumpsSeconds = r.ReadUInt32();
                    pumpsSetAt = now;
                    break;
                case 0x83:
                    double run = Math.Min(now - pumpsSetAt, pumpsSeconds);
                    for (int i = 0; i < 2; i++)
                        reply.Write((ushort)Math.Max(0, Math.Min(4095, pumpSpeeds[i] + pumpAccels[i] * run)));
                    break;
            }
        }
    }
}
