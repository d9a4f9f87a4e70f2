/*
 * Serial port settings with defaults of port 1, 9600 baud, Parity.None and one stop bit; Clone
 * returns a shallow copy.
 */
using System.IO.Ports;

namespace BarcodeScannerGUI
{
    public class SerialPortConfig
    {
        public int PortIndex { get; set; } = 1;
        public int BaudRate { get; set; } = 9600;
        public Parity Parity { get; set; }
        public StopBits StopBit { get; set; } = StopBits.One;

        public SerialPortConfig Clone()
        {
            return (SerialPortConfig) MemberwiseClone();
        }
    }
}
