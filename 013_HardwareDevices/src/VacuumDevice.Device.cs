using System;
using System.IO;
using Devices;

namespace HardwareDevices
{
    // The calls to the device; status, detectors and settings are read as buffers
    // (0x31 status word, 0x83 detectors, 0x85 settings).
    public partial class VacuumDevice
    {
        private unsafe byte[] ReadWriteCommand(byte[] command, int bytes_to_read)
        {
            lock (lockDeviceCommand)
            {
                return DeviceCommands.Board<ArgonRack>(_Device).ReadWrite(command, bytes_to_read);
            }
        }

        private BinaryReader Read(byte command, int bytes_to_read)
        {
            byte[] reply = ReadWriteCommand(DeviceCommands.Buffer(0x8000 | command, 0L), bytes_to_read);
            if (reply == null || reply.Length < bytes_to_read)
                throw new ApplicationException("Failed to read vacuum device");
            return new BinaryReader(new MemoryStream(reply));
        }

        private void RunDeviceExternalCommandEx(int code, long param)
        {
            ReadWriteCommand(DeviceCommands.Buffer(code, param), 0);
        }

        private unsafe void RunDeviceCommand(int code, long param)
        {
            DeviceCommands.RunDeviceCommand(_Device, code, param);
        }

        private unsafe void ReleaseDevice()
        {
            _Device = null;
        }

        public VacuumDeviceState GetStatus()
        {
            if (EmulationMode)
                return Emulation_GetStatus();
            return ConvertStatusInt(Read(0x31, 4).ReadInt32());
        }

        public DetectorsData RequestDetectorsData()
        {
            if (EmulationMode)
                return Emulation_RequestDetectorsData();
            var reader = Read(0x83, 16);
            var detectorsData = new DetectorsData();
            detectorsData.Pressure = reader.ReadSingle();
            detectorsData.FlowSpeed = reader.ReadSingle();
            detectorsData.StrongBlow_Time = reader.ReadInt32();
            detectorsData.StrongBlow_TimeRemaining = reader.ReadInt32();
            return detectorsData;
        }

        public DeviceSettings ReadSettings()
        {
            if (EmulationMode)
                return Emulation_ReadSettings();
            var reader = Read(0x85, 28);
            return new DeviceSettings
            {
                StrongBlow = (decimal)reader.ReadSingle(),
                NormalBlow = (decimal)reader.ReadSingle(),
                WeakBlow = (decimal)reader.ReadSingle(),
                StrongBlowTime = reader.ReadInt32(),
                VacuumLow = (decimal)reader.ReadSingle(),
                VacuumHigh = (decimal)reader.ReadSingle(),
                TimeBeforeSleep = reader.ReadInt32()
            };
        }
    }
}
