using System;
using System.IO;
using System.Text;
using Devices;

namespace HardwareDevices
{
    /// <summary>Состояние генератора</summary>
    public class GeneratorDeviceStatus
    {
        public bool NoDriver; // не запущена программа управления генератором
        public bool NoConnection;
        public bool Overheating1;
        public bool Overheating2;
        public bool Overheating3;
        public bool Overflow1;
        public bool Overflow2;
        public bool Blocking;
        public bool NoArc;
        public bool TimeoutFlag;
        public bool IsWorking;

        public GeneratorDeviceStatus Clone()
        {
            return (GeneratorDeviceStatus)MemberwiseClone();
        }
    }

    /// <summary>Состояние карусельного штатива</summary>
    public class GeneratorDeviceCarouselStatus
    {
        public bool NoConnection;
        public bool Working; // выполняет команду
        public bool Error;
        public bool DropIsIn; // сброс электрода
        public bool GaugeIsIn; // калибр
        public bool DiskRotationEnabled; // вращение с пульта
        public bool DiskAreNotAccurate;
        public bool DiskIsNotCalibratedTop;
        public bool DiskIsNotCalibratedBottom;

        public GeneratorDeviceCarouselStatus Clone()
        {
            return (GeneratorDeviceCarouselStatus)MemberwiseClone();
        }
    }

    /// <summary>Позиция штатива: номера верхнего и нижнего электродов (с 1)</summary>
    public class GeneratorDevicePosition
    {
        public int Top;
        public int Bottom;

        public GeneratorDevicePosition(int top, int bottom)
        {
            Top = top;
            Bottom = bottom;
        }
    }

    /// <summary>
    /// Искровой генератор и карусельный штатив, управляемые через программу управления генератором
    /// </summary>
    public class GeneratorDevice
    {
        public static uint ISTORAGE_TAG_CAROUSEL_FILE_OPTIONS = 1000 + 360;
        public static uint ISTORAGE_TAG_SPARKSAMPLING_FILE_OPTIONS = 1000 + 370;

        protected unsafe IDevice* _Device;

        public unsafe GeneratorDevice()
        {
            _Device = null;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsGeneratorHWNDCorrect()
        {
            return _Device != null;
        }

        /// <summary>Находит программу управления генератором</summary>
        protected unsafe bool FindGeneratorHWND()
        {
            _Device = (IDevice*)IDevice.Handle.ToPointer();
            return IsGeneratorHWNDCorrect();
        }

        public void EnsureGeneratorWindowRun()
        {
            if (!IsGeneratorHWNDCorrect())
                FindGeneratorHWND();
        }

        /// <summary>Команда программе управления; null, если программа не найдена</summary>
        private unsafe byte[] ReadWriteCommand(byte command, int bytes_to_read, byte[] payload)
        {
            if (!IsGeneratorHWNDCorrect() && !FindGeneratorHWND())
                return null;
            byte[] buffer = new byte[4 + payload.Length];
            buffer[0] = command;
            buffer[1] = (byte)(bytes_to_read > 0 ? 0x80 : 0);
            payload.CopyTo(buffer, 4);
            return DeviceCommands.Board<SparkGenerator>(_Device).ReadWrite(buffer, bytes_to_read);
        }

        private ushort? ReadUInt16(byte command, params byte[] payload)
        {
            byte[] reply = ReadWriteCommand(command, 2, payload);
            return reply == null ? (ushort?)null : BitConverter.ToUInt16(reply, 0);
        }

        private bool RunCommand(byte command, params byte[] payload)
        {
            byte[] reply = ReadWriteCommand(command, 1, payload);
            return reply != null && reply[0] != 0;
        }

        public GeneratorDeviceStatus GetStatus()
        {
            ushort? bits = ReadUInt16(0x31);
            if (bits == null)
                return new GeneratorDeviceStatus { NoDriver = true, NoConnection = true };
            int b = bits.Value;
            return new GeneratorDeviceStatus
            {
                NoConnection = (b & 1) != 0,
                Overheating1 = (b & 2) != 0,
                Overheating2 = (b & 4) != 0,
                Overheating3 = (b & 8) != 0,
                Overflow1 = (b & 16) != 0,
                Overflow2 = (b & 32) != 0,
                Blocking = (b & 64) != 0,
                NoArc = (b & 128) != 0,
                TimeoutFlag = (b & 256) != 0,
                IsWorking = (b & 512) != 0
            };
        }

        public GeneratorDeviceCarouselStatus GetCarouselStatus()
        {
            ushort? bits = ReadUInt16(0x41);
            if (bits == null)
                return new GeneratorDeviceCarouselStatus { NoConnection = true };
            int b = bits.Value;
            return new GeneratorDeviceCarouselStatus
            {
                NoConnection = (b & 1) != 0,
                Working = (b & 2) != 0,
                Error = (b & 4) != 0,
                DropIsIn = (b & 8) != 0,
                GaugeIsIn = (b & 16) != 0,
                DiskRotationEnabled = (b & 32) != 0,
                DiskAreNotAccurate = (b & 64) != 0,
                DiskIsNotCalibratedTop = (b & 128) != 0,
                DiskIsNotCalibratedBottom = (b & 256) != 0
            };
        }

        public bool IsCalibrated()
        {
            GeneratorDeviceCarouselStatus status = GetCarouselStatus();
            return !status.NoConnection && !status.DiskIsNotCalibratedTop && !status.DiskIsNotCalibratedBottom;
        }

        public bool? IsWorking()
        {
            GeneratorDeviceCarouselStatus status = GetCarouselStatus();
            if (status.NoConnection)
                return null;
            return status.Working;
        }

        /// <summary>Позиция; номера -1, если штатив не откалиброван; null без связи</summary>
        public GeneratorDevicePosition GetPosition2D()
        {
            byte[] reply = ReadWriteCommand(0x42, 4, new byte[0]);
            if (reply == null)
                return null;
            return new GeneratorDevicePosition(BitConverter.ToInt16(reply, 0), BitConverter.ToInt16(reply, 2));
        }

        public bool SetPosition2D(GeneratorDevicePosition position)
        {
            if (position == null)
                return false;
            byte[] payload = new byte[4];
            BitConverter.GetBytes((ushort)position.Top).CopyTo(payload, 0);
            BitConverter.GetBytes((ushort)position.Bottom).CopyTo(payload, 2);
            return RunCommand(0x45, payload);
        }

        public int GetLastError()
        {
            byte[] reply = ReadWriteCommand(0x43, 4, new byte[0]);
            return reply == null ? 0 : BitConverter.ToInt32(reply, 0);
        }

        public bool Calibrate()
        {
            return RunCommand(0x44);
        }

        public bool MoveGauge(bool move_in)
        {
            return RunCommand(0x46, (byte)(move_in ? 1 : 0));
        }

        public bool DropElectrode(bool move_in)
        {
            return RunCommand(0x47, (byte)(move_in ? 1 : 0));
        }

        public bool SetLight(bool power_on)
        {
            return RunCommand(0x48, (byte)(power_on ? 1 : 0));
        }

        public bool DisableCarouselRemoteRotation(bool disable)
        {
            return RunCommand(0x49, (byte)(disable ? 1 : 0));
        }

        public void SendConfigurationXML(string configuration)
        {
            byte[] text = Encoding.UTF8.GetBytes(configuration);
            byte[] payload = new byte[2 + text.Length];
            BitConverter.GetBytes((ushort)text.Length).CopyTo(payload, 0);
            text.CopyTo(payload, 2);
            ReadWriteCommand(0x50, 0, payload);
        }

        /// <summary>XML режима генератора (0 - текущие настройки); null, если режима нет</summary>
        public string RequestConfigurationXML(int index)
        {
            byte[] reply = ReadWriteCommand(0x51, 0x10000, BitConverter.GetBytes((ushort)index));
            if (reply == null)
                return null;
            int length = BitConverter.ToUInt16(reply, 0);
            return length == 0xFFFF ? null : Encoding.UTF8.GetString(reply, 2, length);
        }

        public int? CountRegime()
        {
            return ReadUInt16(0x52);
        }

        public void LoadRegime(int index)
        {
            ReadWriteCommand(0x53, 0, BitConverter.GetBytes((ushort)index));
        }
    }
}
