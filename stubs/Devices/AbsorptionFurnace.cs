// Stand-in: the board of the atomic-absorption spectrometer: graphite furnace running the
// temperature-time program it was sent, gas flows, outputs, lamp, temperature log and the
// autosampler. Commands (byte 0; flags 0x80 where a reply is read):
//   0x01 program: u16 version, u16 frequency divider, u16 step count, then 36 bytes a step:
//        u16 outs, u16 regime (1 cleaning), u32 time ms, u16 temperature, u16 PWM limit, u16 speed,
//        u32 cleaning period ms, u32 cleaning pulse ms, u16 pulse count, u16 max integral,
//        u16 frequency divider, 4 x u16 gas flow (ADC)
//   0x05 start (also the spectrometer's exposition start), 0x23 stop, 0x30 temperature switch (u16), 0x81 outs (byte), 0x95 lamp (0xABAB on)
//   0x31 RX status: u32 time ms, u16 step index (from 0, as the GUIs index the program), u16 work bits (bit 2 program running),
//        u16 temperature, u16 block bits, u16 PWM, u16 ADC, 4 x u16 gas ADC, u16 lamp state,
//        3 x u16 gas valve currents (32 bytes)
//   0x81 RX outs; 0x30 RX temperature array (of the running program), 0x32 RX temperature log (points
//   not yet read)
//   0x92 RX autosampler: 4 packed bytes from byte 4; reply echoes bytes 0-1, data word at 3-4
using System;
using System.Collections.Generic;
using System.IO;

namespace Devices
{
    public class AbsorptionFurnace : SimulatedDevice
    {
        public const double Ambient = 20;
        public const ushort LampOff = 0x0000, LampPurge = 0x0100, LampOn = 0x0300;

        private class Step
        {
            public ushort Outs, Regime, Temperature, PwmLimit, Speed, PulseNum, MaxIntegral;
            public uint Time, Period, MaxPulse;
            public ushort[] Gas = new ushort[4];
            public double Length { get { return (Regime == 1 ? (double)PulseNum * Period : Time) / 1000; } }
        }

        private class LogPoint
        {
            public uint Ms;
            public ushort MsInStep, Adc, Temperature, StepTemperature, Pwm;
            public float Integral;
            public ushort[] Gas;
        }

        public readonly Autosampler Autosampler = new Autosampler();

        private readonly List<Step> program = new List<Step>();
        private bool running;
        private int step;
        private double runStart, stepStart;
        private double temperature = Ambient, integral;
        private ushort pwm, temperatureSwitch;
        private byte outs;
        private readonly double[] gas = new double[4];
        private readonly ushort[] gasSet = new ushort[4];
        private double lampSince = -1;
        private readonly Queue<LogPoint> array = new Queue<LogPoint>(), log = new Queue<LogPoint>();

        protected override void Tick(double t)
        {
            double target = 0;
            ushort limit = 0, speed = 0, maxIntegral = 0;
            Array.Clear(gasSet, 0, 4);
            if (running)
            {
                while (running && t - stepStart >= program[step].Length)
                {
                    stepStart += program[step].Length;
                    if (++step == program.Count)
                        running = false;
                }
                if (running)
                {
                    Step s = program[step];
                    double inPeriod = s.Period == 0 ? 0 : ((t - stepStart) * 1000) % s.Period;
                    if (s.Regime != 1 || inPeriod < s.MaxPulse)
                        target = s.Temperature;
                    outs = (byte)s.Outs;
                    Array.Copy(s.Gas, gasSet, 4);
                    limit = s.PwmLimit;
                    speed = s.Speed;
                    maxIntegral = s.MaxIntegral;
                }
            }
            // Heating at full or limited power (PWM limit in tens of percent), water cooling to ambient.
            if (target > temperature)
            {
                double rate = limit == 0 ? 1500 : 150 * limit;
                if (speed > 0)
                    rate = Math.Min(rate, speed);
                temperature = Math.Min(target, temperature + rate * TickSeconds);
                pwm = (ushort)(limit == 0 ? 1000 : 100 * limit);
            }
            else
            {
                temperature = Math.Max(Math.Max(target, Ambient), temperature - 150 * TickSeconds);
                pwm = 0;
            }
            integral = target == 0 ? 0 : integral + (target - temperature) * TickSeconds;
            if (maxIntegral > 0)
                integral = Math.Min(integral, maxIntegral);
            for (int i = 0; i < 4; i++)
                gas[i] += (gasSet[i] - gas[i]) * 0.8;
            if (running)
            {
                var point = new LogPoint
                {
                    Ms = (uint)((t - runStart) * 1000), MsInStep = (ushort)((t - stepStart) * 1000),
                    Adc = Adc, Temperature = (ushort)Math.Round(temperature), StepTemperature = (ushort)target,
                    Integral = (float)integral, Pwm = pwm, Gas = Array.ConvertAll(gas, g => (ushort)Math.Round(g))
                };
                array.Enqueue(point);
                log.Enqueue(point);
                foreach (var queue in new[] { array, log })
                    while (queue.Count > 100000)
                        queue.Dequeue();
            }
        }

        private ushort Adc { get { return (ushort)Math.Min(65535, temperature * 2); } }

        protected override void Answer(byte[] command, byte[] reply, double now)
        {
            bool read = (command[1] & RX) != 0;
            var w = new BinaryWriter(new MemoryStream(reply));
            switch (command[0])
            {
                case 0x01: LoadProgram(new BinaryReader(new MemoryStream(command, 4, command.Length - 4))); break;
                case 0x05: Start(now); break;
                case 0x23: running = false; break;
                case 0x30:
                    if (read)
                        WriteArray(w, reply.Length);
                    else
                        temperatureSwitch = U16(command, 4);
                    break;
                case 0x31: WriteStatus(w, now); break;
                case 0x32: WriteLog(w, reply.Length); break;
                case 0x81:
                    if (read)
                        w.Write(outs);
                    else
                        outs = command[4];
                    break;
                case 0x95: lampSince = U16(command, 4) == 0xABAB ? now : -1; break;
                case 0x92:
                    ushort data = Autosampler.Command(command[4], command[5], U16(command, 6));
                    Put(reply, 0, new byte[] { command[4], command[5], 0 });
                    Put(reply, 3, BitConverter.GetBytes(data));
                    break;
            }
        }

        private void Start(double now)
        {
            running = program.Count > 0;
            if (running)
                outs = (byte)program[0].Outs;
            step = 0;
            runStart = stepStart = now;
            array.Clear();
        }

        // The spectrometer starts the program it was sent when its exposition starts.
        protected override void OnExposition(bool exposing, double now)
        {
            if (exposing)
                Start(now);
        }

        private void LoadProgram(BinaryReader r)
        {
            r.ReadUInt16();
            r.ReadUInt16();
            int count = r.ReadUInt16();
            program.Clear();
            for (int i = 0; i < count; i++)
            {
                var s = new Step { Outs = r.ReadUInt16(), Regime = r.ReadUInt16(), Time = r.ReadUInt32(), Temperature = r.ReadUInt16(),
                    PwmLimit = r.ReadUInt16(), Speed = r.ReadUInt16(), Period = r.ReadUInt32(), MaxPulse = r.ReadUInt32(),
                    PulseNum = r.ReadUInt16(), MaxIntegral = r.ReadUInt16() };
                r.ReadUInt16();
                for (int g = 0; g < 4; g++)
                    s.Gas[g] = r.ReadUInt16();
                program.Add(s);
            }
            running = false;
        }

        private void WriteStatus(BinaryWriter w, double now)
        {
            w.Write(running ? (uint)((now - runStart) * 1000) : 0u);
            w.Write((ushort)(running ? step : 0));
            w.Write((ushort)(running ? 4 : 0));
            w.Write((ushort)Math.Round(temperature));
            w.Write((ushort)0);
            w.Write(pwm);
            w.Write(Adc);
            foreach (double g in gas)
                w.Write((ushort)Math.Round(g));
            w.Write(lampSince < 0 ? LampOff : now - lampSince < 2 ? LampPurge : LampOn);
            for (int i = 0; i < 3; i++)
                w.Write(gasSet[i]);
        }

        private void WriteArray(BinaryWriter w, int size)
        {
            int count = Math.Min(array.Count, (size - 2) / 18);
            w.Write((ushort)count);
            for (int i = 0; i < count; i++)
            {
                LogPoint p = array.Dequeue();
                w.Write(p.MsInStep); w.Write(p.Adc); w.Write(p.Temperature); w.Write(p.StepTemperature);
                w.Write(p.Integral); w.Write(p.Pwm); w.Write(p.Gas[0]); w.Write(p.Gas[1]);
            }
        }

        private void WriteLog(BinaryWriter w, int size)
        {
            int count = Math.Min(log.Count, (size - 10) / 24);
            w.Write((ushort)1);
            w.Write((ushort)count);
            w.Write((ushort)0);
            w.Write((ushort)(log.Count > count ? 1 : 0));
            w.Write((ushort)0);
            for (int i = 0; i < count; i++)
            {
                LogPoint p = log.Dequeue();
                w.Write(p.Ms); w.Write(p.Adc); w.Write(p.Temperature); w.Write(p.StepTemperature);
                w.Write(p.Integral); w.Write(p.Pwm);
                foreach (ushort g in p.Gas)
                    w.Write(g);
            }
        }
    }
}
