// Stand-in for EasyModbus.ModbusClient (the package is served by no registry here): a small Modbus TCP
// client with the members 037_AutoSampler2D calls. Functions 3 (read holding registers) and
// 6 (write single register), unit 1; a Modbus exception reply throws ModbusException.
using System;
using System.IO;
using System.Net.Sockets;

namespace EasyModbus
{
    public delegate void ConnectedChangedHandler (object sender);

    public class ModbusException : Exception
    {
        public ModbusException (string message) : base (message) { }
    }

    public class ModbusClient
    {
        private TcpClient tcpClient;
        private NetworkStream stream;
        private ushort transactionId;
        private readonly object sync = new object ();

        public event ConnectedChangedHandler ConnectedChanged;

        public string IPAddress { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 502;
        /// <summary>Serial (RTU) mode is not served: only TCP.</summary>
        public string SerialPort { get; set; }
        /// <summary>Connect, send and receive timeout, ms.</summary>
        public int ConnectionTimeout { get; set; } = 1000;

        public void Connect ()
        {
            Disconnect ();
            var client = ConnectWithin (ConnectionTimeout);
            client.ReceiveTimeout = client.SendTimeout = ConnectionTimeout;
            lock (sync)
            {
                tcpClient = client;
                stream = client.GetStream ();
            }
            ConnectedChanged?.Invoke (this);
        }

        public void Disconnect ()
        {
            TcpClient client;
            lock (sync)
            {
                client = tcpClient;
                tcpClient = null;
                stream = null;
            }
            if (client == null)
                return;
            client.Close ();
            ConnectedChanged?.Invoke (this);
        }

        /// <summary>The socket is open and the other side has not closed it (checked between requests, whose
        /// replies would otherwise be read away between the poll and the count).</summary>
        public bool IsReallyConnected
        {
            get
            {
                lock (sync)
                {
                    var socket = tcpClient?.Client;
                    if (socket == null || !socket.Connected)
                        return false;
                    return !(socket.Poll (0, SelectMode.SelectRead) && socket.Available == 0);
                }
            }
        }

        /// <summary>Whether IPAddress:Port accepts a connection within timeout ms.</summary>
        public bool Available (int timeout)
        {
            try { ConnectWithin (timeout).Close (); return true; }
            catch (Exception) { return false; }
        }

        // A thread of its own waits for the connection, not the thread pool, which a busy host may keep waiting.
        private TcpClient ConnectWithin (int timeout)
        {
            var client = new TcpClient ();
            Exception error = null;
            var connecting = new System.Threading.Thread (() =>
            {
                try { client.Connect (IPAddress, Port); }
                catch (Exception e) { error = e; }
            }) { IsBackground = true };
            connecting.Start ();
            if (!connecting.Join (timeout) || error != null)
            {
                client.Close ();
                throw error ?? new TimeoutException ("connection timed out: " + IPAddress + ":" + Port);
            }
            return client;
        }

        public int[] ReadHoldingRegisters (int startingAddress, int quantity)
        {
            var reply = Request (3, startingAddress, quantity);
            if (reply.Length != 1 + 2 * quantity || reply[0] != 2 * quantity)
                throw new ModbusException ("invalid reply length");
            var values = new int[quantity];
            for (int i = 0; i < quantity; i++)
                values[i] = (short)((reply[1 + 2 * i] << 8) | reply[2 + 2 * i]);
            return values;
        }

        public void WriteSingleRegister (int startingAddress, int value)
        {
            Request (6, startingAddress, value & 0xFFFF);
        }

        /// <summary>Sends one request (function, two 16-bit fields) and returns the reply's data after the function byte.</summary>
        private byte[] Request (byte function, int field1, int field2)
        {
            lock (sync)
            {
                if (stream == null)
                    throw new InvalidOperationException ("Modbus client is not connected");
                ushort id = ++transactionId;
                var frame = new byte[] { (byte)(id >> 8), (byte)id, 0, 0, 0, 6, 1, function,
                    (byte)(field1 >> 8), (byte)field1, (byte)(field2 >> 8), (byte)field2 };
                stream.Write (frame, 0, frame.Length);

                byte[] header, pdu;
                do  // a reply left over from an earlier request that timed out is skipped
                {
                    header = ReadExactly (7);
                    int length = (header[4] << 8) | header[5];
                    if (length < 2)
                        throw new ModbusException ("invalid reply header");
                    pdu = ReadExactly (length - 1);
                }
                while (((header[0] << 8) | header[1]) != id);
                if (pdu[0] == (function | 0x80))
                    throw new ModbusException ("Modbus exception " + pdu[1] + " (function " + function + ")");
                if (pdu[0] != function)
                    throw new ModbusException ("invalid reply function");
                var data = new byte[pdu.Length - 1];
                Array.Copy (pdu, 1, data, 0, data.Length);
                return data;
            }
        }

        private byte[] ReadExactly (int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read (buffer, read, count - read);
                if (n == 0)
                    throw new IOException ("connection closed by the device");
                read += n;
            }
            return buffer;
        }
    }
}
