// Stand-in for the 2-D autosampler's controller (a device that can't be had here): a Modbus TCP server
// on 127.0.0.1 keeping the registers of 037_AutoSampler2D/src/Registers.cs. It moves the manipulator
// (X, Y), the dropper and the pump over time as the command registers ask, and sets the status bits of
// AutoSampler2DStatus.StatusBit from that state. Functions 3 and 6, as the EasyModbus client sends them.
// Start: `mono AutoSampler2DServer.exe [port]` (default 502), or new AutoSampler2DServer(0) in-process.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace AutoSampler2DServer
{
    public class AutoSampler2DServer : IDisposable
    {
        // Registers (037_AutoSampler2D/src/Registers.cs)
        const int CommandX = 0, SetPositionX = 2, SetDistanceX = 4, DropperCommand = 8, PumpCommand = 10,
            MaxX = 13, Status = 16, CurrentPostionX = 18, RegistersCount = 128;

        /// <summary>Field size in register units (mm).</summary>
        public static readonly int[] Max = { 300, 200 };
        /// <summary>Manipulator speed, units per ms; dropper stroke time, ms.</summary>
        const double Speed = 0.5;
        const double DropperStroke = 300;

        class Axis
        {
            public double Position;
            public int Target;
            public bool Calibrated;
        }

        readonly object sync = new object ();
        readonly short[] registers = new short[RegistersCount];
        readonly Axis[] axes = { new Axis { Position = 120, Target = 120 }, new Axis { Position = 70, Target = 70 } };
        double dropper;          // 0 up .. 1 down
        int dropperDirection;    // +1 going down, -1 going up
        readonly Stopwatch clock = Stopwatch.StartNew ();
        double lastTime;

        readonly TcpListener listener;
        readonly List<TcpClient> clients = new List<TcpClient> ();

        /// <summary>Listens on 127.0.0.1:port; port 0 takes a free one (see Port).</summary>
        public AutoSampler2DServer (int port)
        {
            registers[MaxX] = (short)Max[0];
            registers[MaxX + 1] = (short)Max[1];
            listener = new TcpListener (IPAddress.Loopback, port);
            listener.Start ();
            new Thread (AcceptLoop) { IsBackground = true }.Start ();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public static void Main (string[] args)
        {
            var server = new AutoSampler2DServer (args.Length > 0 ? int.Parse (args[0]) : 502);
            Console.WriteLine ("AutoSampler2D Modbus stand-in on 127.0.0.1:" + server.Port);
            Thread.Sleep (Timeout.Infinite);
        }

        public void Dispose ()
        {
            listener.Stop ();
            lock (clients)
                clients.ForEach (c => c.Close ());
        }

        void AcceptLoop ()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient ();
                    lock (clients)
                        clients.Add (client);
                    new Thread (() => Serve (client)) { IsBackground = true }.Start ();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve (TcpClient client)
        {
            try
            {
                var stream = client.GetStream ();
                while (true)
                {
                    var header = ReadExactly (stream, 7);
                    if (header == null)
                        break;
                    var pdu = ReadExactly (stream, ((header[4] << 8) | header[5]) - 1);
                    if (pdu == null)
                        break;
                    var reply = Answer (pdu);
                    var frame = new byte[7 + reply.Length];
                    Array.Copy (header, frame, 4);
                    frame[4] = (byte)((reply.Length + 1) >> 8);
                    frame[5] = (byte)(reply.Length + 1);
                    frame[6] = header[6];
                    reply.CopyTo (frame, 7);
                    stream.Write (frame, 0, frame.Length);
                }
            }
            catch (Exception) { }
            finally
            {
                lock (clients)
                    clients.Remove (client);
                client.Close ();
            }
        }

        static byte[] ReadExactly (NetworkStream stream, int count)
        {
            var buffer = new byte[Math.Max (count, 0)];
            for (int read = 0; read < count; )
            {
                int n = stream.Read (buffer, read, count - read);
                if (n == 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        /// <summary>One request PDU (function, address, value or count) to its reply PDU.</summary>
        byte[] Answer (byte[] pdu)
        {
            byte function = pdu[0];
            if (pdu.Length < 5 || (function != 3 && function != 6))
                return new byte[] { (byte)(function | 0x80), 1 };
            int address = (pdu[1] << 8) | pdu[2];
            int value = (pdu[3] << 8) | pdu[4];
            int error;
            lock (sync)
            {
                Advance ();
                if (function == 3)
                {
                    error = (value < 1 || value > 125 || address + value > RegistersCount) ? 2 : 0;
                    if (error == 0)
                    {
                        var reply = new byte[2 + 2 * value];
                        reply[0] = 3;
                        reply[1] = (byte)(2 * value);
                        for (int i = 0; i < value; i++)
                        {
                            reply[2 + 2 * i] = (byte)(registers[address + i] >> 8);
                            reply[3 + 2 * i] = (byte)registers[address + i];
                        }
                        return reply;
                    }
                }
                else
                    error = Write (address, (short)value);
            }
            return error == 0 ? pdu : new byte[] { (byte)(function | 0x80), (byte)error };
        }

        /// <summary>Writes one register and runs what it asks; returns a Modbus exception code or 0.</summary>
        int Write (int address, short value)
        {
            int axis = address & 1;
            switch (address)
            {
            case SetPositionX: case SetPositionX + 1: case SetDistanceX: case SetDistanceX + 1:
                if (value < 0 || value > Max[axis])
                    return 3;
                break;
            case CommandX: case CommandX + 1:
                if (value < 0 || value > 4)
                    return 3;
                Command (axes[axis], value, axis);
                break;
            case DropperCommand:
                if (value == 1 && dropper == 0 && InPosition ())
                    dropperDirection = 1;
                else if (value == 2)
                    dropperDirection = -1;
                else if (value != 1)
                    return 3;
                break;
            case PumpCommand:
                if (value < 0 || value > 2)
                    return 3;
                break;
            default:
                return 2;
            }
            registers[address] = value;
            UpdateStatus ();
            return 0;
        }

        /// <summary>0 stop, 1 forward by the distance, 2 back by the distance (0: to the end stop), 3 to the position, 4 zero here.</summary>
        void Command (Axis a, int command, int axis)
        {
            int here = (int)Math.Round (a.Position);
            int distance = registers[SetDistanceX + axis];
            if (command == 0)
                a.Target = here;
            else if (dropper > 0 || dropperDirection > 0)
                return;   // the manipulator does not move with the dropper not up
            else if (command == 1)
                a.Target = distance == 0 ? Max[axis] : Math.Min (Max[axis], here + distance);
            else if (command == 2)
                a.Target = distance == 0 ? 0 : Math.Max (0, here - distance);
            else if (command == 3)
                a.Target = registers[SetPositionX + axis];
            else
            {
                a.Position = a.Target = 0;
                a.Calibrated = true;
            }
        }

        bool InPosition () => Array.TrueForAll (axes, a => a.Position == a.Target);

        /// <summary>Moves everything on by the time passed since the last request.</summary>
        void Advance ()
        {
            double now = clock.Elapsed.TotalMilliseconds, dt = now - lastTime;
            lastTime = now;
            foreach (var a in axes)
            {
                double step = Speed * dt;
                a.Position = Math.Abs (a.Target - a.Position) <= step ? a.Target : a.Position + Math.Sign (a.Target - a.Position) * step;
            }
            dropper = Math.Min (1, Math.Max (0, dropper + dropperDirection * dt / DropperStroke));
            if (dropper == 0 || dropper == 1)
                dropperDirection = 0;
            UpdateStatus ();
        }

        void UpdateStatus ()
        {
            int status = 0;
            for (int i = 0; i < 2; i++)
            {
                var a = axes[i];
                bool moving = a.Position != a.Target;
                status |= (moving ? 1 : 0) << i                     // NotInPosition
                    | (a.Calibrated ? 0 : 1) << (2 + i)              // NotCalibrated
                    | (a.Position == 0 ? 1 : 0) << (6 + i)           // AtBegin
                    | (moving ? 1 : 0) << (11 + i);                  // Moving
                registers[CurrentPostionX + i] = (short)Math.Round (a.Position);
            }
            status |= (dropper == 1 ? 1 : 0) << 8                     // DropperIsDown
                | (dropper > 0 || dropperDirection != 0 ? 1 : 0) << 9  // DropperIsNotUp
                | (registers[PumpCommand] == 0 ? 1 : 0) << 10          // PumpStop
                | (dropperDirection != 0 ? 1 : 0) << 13;              // MovingZ
            registers[Status] = (short)status;
        }
    }
}
