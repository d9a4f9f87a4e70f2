// Stand-in: the microwave plasma stand (the board of PlasmaBoard with its Vezuvii generator of
// 2000 W full power). The plasma ignites in 1 s on the burning plasma flow, then burns on the
// working flows; a blow runs the working flows through the gas channels for the time it is given.
// Commands (beside PlasmaBoard's): 0x93 configuration: u16 burning plasma flow, valves, flow
//   checks, plasma / nebulizer / auxiliary flow limits, photodiode limit; u16 working plasma,
//   nebulizer, auxiliary flow, valves, pump speed, flow checks, the three flow limits (flows as
//   sensor ADC codes); 0x94 plasma start; 0x95 plasma stop; 0x96 blow for u16 ms;
//   0x97 pump speed u16 (0 stands, 4095 fastest)
using System.IO;

namespace Devices
{
    public class MicrowavePlasma : PlasmaBoard
    {
        private ushort burningFlow, pumpSpeed;
        private ushort[] workingFlows = new ushort[3];

        public MicrowavePlasma() : base(2000) { }

        /// <summary>The peristaltic pump's speed code.</summary>
        public ushort PumpSpeed { get { lock (Sync) return pumpSpeed; } }

        protected override double IgnitionSeconds { get { return 1; } }

        protected override ushort[] Flows(double now)
        {
            if (plasma == Plasma.Burning)
                return new[] { burningFlow, (ushort)0, (ushort)0 };
            return plasma == Plasma.On || now < blowUntil ? workingFlows : new ushort[3];
        }

        protected override void Command(byte[] command, BinaryWriter reply, double now)
        {
            switch (command[0])
            {
                case 0x93:
                    burningFlow = U16(command, 4);
                    workingFlows = new[] { U16(command, 18), U16(command, 20), U16(command, 22) };
                    configured = true;
                    break;
                case 0x94: Start(now); break;
                case 0x95: plasma = Plasma.Off; break;
                case 0x96: blowUntil = now + U16(command, 4) / 1000.0; break;
                case 0x97: pumpSpeed = U16(command, 4); break;
            }
        }
    }
}
