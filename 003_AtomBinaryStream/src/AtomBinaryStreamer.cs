using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace AtomBinaryStream
{
    /// <summary>
    /// Packs data into a custom binary format, which allows for robust sharing of data between programs
    /// This format stores objects as simple bytes; no JSON distractions
    /// </summary>
    public class AtomBinaryStreamer
    {
        public const byte Version_1 = 1;
        public const byte Version_2 = 2;
        public const byte CurrentVersion = Version_2;

        public const byte Type_Byte = (byte)'b';
        public const byte Type_Int = (byte)'i';
        public const byte Type_Long = (byte)'l';
        public const byte Type_Float = (byte)'f';
        public const byte Type_Double = (byte)'d';
        public const byte Type_String = (byte)'s';

        public const byte Type_Array_Bytes = (byte)'B';
        public const byte Type_Array_Ints = (byte)'I';
        public const byte Type_Array_Longs = (byte)'L';
        public const byte Type_Array_Floats = (byte)'F';
        public const byte Type_Array_Doubles = (byte)'D';
        public const byte Type_Array_Strings = (byte)'S';

        public const byte Type_BracketBegin = (byte)'<';
        public const byte Type_BracketEnd = (byte)'>';

        public readonly byte[] Header = new byte[] { (byte)'A', (byte)'B', (byte)'S' };
        private StreamWriter streamWriter;

        public AtomBinaryStreamer(StreamWriter sw)
        {
            this.streamWriter = sw;
        }
        /// <summary>
        /// Writes a bracket block to the stream; if you use begin, you must write an end
        /// You can nest bracket blocks within each other
        /// Contents written after a bracket block will bind to the last written bracket block
        /// </summary>
        public void SendBracketBegin(string name)
        {
            _WriteByte(Type_BracketBegin);
            _WriteStringWithSize(name);
        }
        /// <summary>
        /// Closes the last unclosed bracket block
        /// </summary>
        public void SendBracketEnd()
        {
            _WriteByte(Type_BracketEnd);
        }
        /// <summary>
        /// An array of unsigned, raw bytes
        /// </summary>
        public void SendArray_Bytes(string name, byte[] arr)
        {
            _WriteByte(Type_Array_Bytes);
            _WriteStringWithSize(name);
            _WriteInt(arr.Length);
            foreach (byte b in arr)
            {
                _WriteByte(b);
            }
        }
        /// <summary>
        /// An array of signed, big-endian 32-bit integers
        /// </summary>
        public void SendArray_Ints(string name, int[] arr)
        {
            _WriteByte(Type_Array_Ints);
            _WriteStringWithSize(name);
            _WriteInt(arr.Length);
            foreach (int b in arr)
            {
                _WriteInt(b);
            }
        }
        /// <summary>
        /// An array of signed, big-endian 64-bit integers
        /// </summary>
        public void SendArray_Longs(string name, long[] arr)
        {
            _WriteByte(Type_Array_Longs);
            _WriteStringWithSize(name);
            _WriteInt(arr.Length);
            foreach (long b in arr)
            {
                _WriteLong(b);
            }
        }
        /// <summary>
        /// An array of 32-bit IEEE 754 floats
        /// </summary>
        public void SendArray_Floats(string name, float[] arr)
        {
            _WriteByte(Type_Array_Floats);
            _WriteStringWithSize(name);
            _WriteInt(arr.Length);
            foreach (float b in arr)
            {
                _WriteFloat(b);
            }
        }
        /// <summary>
        /// An array of 64-bit IEEE 754 floats
        /// </summary>
        public void SendArray_Doubles(string name, double[] arr)
        {
            _WriteByte(Type_Array_Doubles);
            _WriteStringWithSize(name);
            _WriteInt(arr.Length);
            foreach (double b in arr)
            {
                _WriteDouble(b);
            }
        }
        /// <summary>
        /// An array of UTF-8 encoded, length-prefixed strings
        /// </summary>
        public void SendArray_Strings(string name, string[] arr)
        {
            _WriteByte(Type_Array_Strings);
            _WriteStringWithSize(name);
            _WriteInt(arr.Length);
            foreach (string s in arr)
            {
                _WriteStringWithSize(s);
            }
        }
        /// <summary>
        /// One signed byte or raw byte, depending on the generator and receiver
        /// </summary>
        public void SendByte(string name, byte val)
        {
            _WriteByte(Type_Byte);
            _WriteStringWithSize(name);
            _WriteByte(val);
        }
        /// <summary>
        /// One byte, either 0x00 or 0x01
        /// </summary>
        public void SendBool(string name, bool val)
        {
            _WriteByte(Type_Byte);
            _WriteStringWithSize(name);
            _WriteByte(val ? (byte)0x01 : (byte)0x00);
        }
        /// <summary>
        /// A signed, big-endian, 32-bit integer
        /// </summary>
        public void SendInt(string name, int val)
        {
            _WriteByte(Type_Int);
            _WriteStringWithSize(name);
            _WriteInt(val);
        }
        /// <summary>
        /// A signed, big-endian, 64-bit integer
        /// </summary>
        public void SendLong(string name, long val)
        {
            _WriteByte(Type_Long);
            _WriteStringWithSize(name);
            _WriteLong(val);
        }
        /// <summary>
        /// A 32-bit IEEE 754 float
        /// </summary>
        public void SendFloat(string name, float val)
        {
            _WriteByte(Type_Float);
            _WriteStringWithSize(name);
            _WriteFloat(val);
        }
        /// <summary>
        /// A 64-bit IEEE 754 float
        /// </summary>
        public void SendDouble(string name, double val)
        {
            _WriteByte(Type_Double);
            _WriteStringWithSize(name);
            _WriteDouble(val);
        }
        /// <summary>
        /// A UTF-8 encoded, length-prefixed string
        /// </summary>
        public void SendString(string name, string val)
        {
            _WriteByte(Type_String);
            _WriteStringWithSize(name);
            _WriteStringWithSize(val);
        }
        private void _WriteStringWithSize(string s)
        {
            if (s == null)
            {
                // Do not do null strings
                s = String.Empty;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            _WriteInt(bytes.Length);
            this.streamWriter.BaseStream.Write(bytes, 0, bytes.Length);
        }
        private void _WriteByte(byte val)
        {
            this.streamWriter.BaseStream.WriteByte(val);
        }
        private void _WriteInt(int val)
        {
            unsafe
            {
                byte* p = (byte*)&val;
                _WriteBigEndian(p, Marshal.SizeOf(val));
            }
        }
        private void _WriteLong(long val)
        {
            unsafe
            {
                byte* p = (byte*)&val;
                _WriteBigEndian(p, Marshal.SizeOf(val));
            }
        }
        private void _WriteFloat(float val)
        {
            unsafe
            {
                byte* p = (byte*)&val;
                _WriteBigEndian(p, Marshal.SizeOf(val));
            }
        }
        private unsafe void _WriteBigEndian(byte* p, int bytes)
        {
            // Take the LAST byte and write it first
            for(int i = bytes - 1; i >= 0; i--)
            {
                _WriteByte(p[i]);
            }
        }
        private void _WriteDouble(double val)
        {
            unsafe
            {
                byte* p = (byte*)&val;
                _WriteBigEndian(p, Marshal.SizeOf(val));
            }
        }

        public void SendHeaderAndVersion()
        {
            foreach(byte b in this.Header)
            {
                _WriteByte(b);
            }
            _WriteByte(CurrentVersion);
        }
    }
}
