// Stand-in: the common part of the simulated boards. A board answers the command buffers the
// wrappers send: byte 0 command, byte 1 flags (0x80: a reply is expected), bytes 2-3 zero, the
// payload little-endian from byte 4; the reply is as many bytes as the caller reads. Time runs on
// one clock; the board's state advances in ticks of 0.1 s up to the moment it is asked.
using System;
using System.Diagnostics;

namespace Devices
{
    internal static class Clock
    {
        private static readonly Stopwatch watch = Stopwatch.StartNew();

        /// <summary>Seconds since the rack was powered.</summary>
        public static double Now { get { return watch.Elapsed.TotalSeconds; } }
    }

    public abstract class SimulatedDevice
    {
        protected const double TickSeconds = 0.1;
        protected const byte RX = 0x80;

        protected readonly object Sync = new object();
        private double last = Clock.Now;

        public byte[] ReadWrite(byte[] command, int bytesToRead)
        {
            lock (Sync)
            {
                Run();
                var reply = new byte[bytesToRead];
                Answer(command, reply, Clock.Now);
                return reply;
            }
        }

        public void Exposition(bool running)
        {
            lock (Sync)
            {
                Run();
                OnExposition(running, Clock.Now);
            }
        }

        private void Run()
        {
            double now = Clock.Now;
            if (now - last > 60)
                last = now - 60;
            while (last + TickSeconds <= now)
            {
                last += TickSeconds;
                Tick(last);
            }
        }

        protected virtual void Tick(double t) { }

        protected abstract void Answer(byte[] command, byte[] reply, double now);

        protected virtual void OnExposition(bool running, double now) { }

        protected static ushort U16(byte[] buffer, int offset)
        {
            return BitConverter.ToUInt16(buffer, offset);
        }

        protected static void Put(byte[] reply, int offset, byte[] value)
        {
            Array.Copy(value, 0, reply, offset, Math.Min(value.Length, reply.Length - offset));
        }
    }

    /// <summary>A motor moving to its target at its speed.</summary>
    internal class Motion
    {
        private double from, to, start, speed = 1;

        public Motion(double position) { from = to = position; }

        public double Target { get { return to; } }

        public double At(double t)
        {
            double run = speed * (t - start);
            return Math.Abs(to - from) <= run ? to : from + Math.Sign(to - from) * run;
        }

        public bool Moving(double t) { return At(t) != to; }

        public void MoveTo(double t, double target, double unitsPerSecond)
        {
            from = At(t);
            to = target;
            start = t;
            speed = unitsPerSecond;
        }
    }
}
