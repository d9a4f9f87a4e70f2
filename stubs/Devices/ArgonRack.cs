// Stand-in: the vacuum / argon rack controller of the spark spectrometer. The vacuum pump holds
// the optics' pressure while the rack is awake and stands while it sleeps (the pressure creeps
// up); argon flows at the normal rate, at the strong rate during a purge, at the weak rate asleep.
// With no purge or measurement for TimeBeforeSleep it falls asleep; a purge wakes it.
// Commands: 0x04 strong purge, 0x09 sleep;
//   0x31 RX status: i32 (bit 0 asleep, 1 purge, 2 ready, 3 measurement, 4 pumping down, 6 pump on;
//        bits 16-20 the check flags: probe, external start, gas entrance, gas inside, no gas flow)
//   0x83 RX detectors: f32 pressure, f32 flow l/min, i32 purge time ms, i32 purge time left ms
//   0x85 RX settings: f32 strong, normal, weak flow, i32 purge time ms, f32 vacuum low, high,
//        i32 time before sleep ms
using System;
using System.IO;

namespace Devices
{
    public class ArgonRack : SimulatedDevice
    {
        private readonly float StrongBlow = 3, NormalBlow = 1, WeakBlow = 0.5f, VacuumLow = 5, VacuumHigh = 100;
        private readonly int StrongBlowTime = 5000, TimeBeforeSleep = 5 * 60 * 1000;

        private bool sleeping, measuring;
        private double blowUntil = -1, lastActivity = Clock.Now;
        private double flow = 1, pressure = 2;

        protected override void Tick(double t)
        {
            bool blowing = t < blowUntil;
            if (!sleeping && !blowing && !measuring && t - lastActivity > TimeBeforeSleep / 1000.0)
                sleeping = true;
            double target = sleeping ? WeakBlow : blowing ? StrongBlow : NormalBlow;
            flow += (target - flow) * 0.3;
            pressure = sleeping ? Math.Min(pressure + 0.5 * TickSeconds, VacuumHigh * 1.2) : pressure + (1 - pressure) * TickSeconds / 3;
        }

        protected override void Answer(byte[] command, byte[] reply, double now)
        {
            var w = new BinaryWriter(new MemoryStream(reply));
            switch (command[0])
            {
                case 0x04:
                    sleeping = false;
                    blowUntil = now + StrongBlowTime / 1000.0;
                    lastActivity = blowUntil;
                    break;
                case 0x09:
                    sleeping = true;
                    blowUntil = -1;
                    break;
                case 0x31:
                    int status = sleeping ? 1 : now < blowUntil ? 6 : measuring ? 8 : pressure > VacuumLow ? 16 : 4;
                    w.Write(sleeping ? status : status | 1 << 6);
                    break;
                case 0x83:
                    w.Write((float)pressure);
                    w.Write((float)flow);
                    w.Write(StrongBlowTime);
                    w.Write((int)Math.Max(0, (blowUntil - now) * 1000));
                    break;
                case 0x85:
                    w.Write(StrongBlow); w.Write(NormalBlow); w.Write(WeakBlow); w.Write(StrongBlowTime);
                    w.Write(VacuumLow); w.Write(VacuumHigh); w.Write(TimeBeforeSleep);
                    break;
            }
        }

        protected override void OnExposition(bool running, double now)
        {
            measuring = running;
            sleeping = false;
            lastActivity = now;
        }
    }
}
