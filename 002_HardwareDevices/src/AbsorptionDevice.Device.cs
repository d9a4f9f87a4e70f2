using System;
using System.Collections.Generic;
using System.IO;
using Devices;

namespace HardwareDevices
{
    // The calls to the device, and the status, outs and program transfers the GUIs use.
    public partial class AbsorptionDevice
    {
        protected unsafe byte[] ReadWriteCommand(byte[] command, int bytes_to_read)
        {
            lock (lockDeviceCommand)
            {
                return DeviceCommands.Board<AbsorptionFurnace>(_Device).ReadWrite(command, bytes_to_read);
            }
        }

        protected void RunDeviceExternalCommandEx(int code, long param)
        {
            ReadWriteCommand(DeviceCommands.Buffer(code, param), 0);
        }

        protected unsafe void RunDeviceCommand(int code, long param)
        {
            DeviceCommands.RunDeviceCommand(_Device, code, param);
        }

        protected byte[] AutoSampler_SendCommand(int command)
        {
            byte[] array = DeviceCommands.Buffer(DLLCODES_AUTOSAMPLER_COMMANDCODE_COMMAND | 0x8000, command);
            return ReadWriteCommand(array, 5);
        }

        protected unsafe void ReleaseDevice()
        {
            _Device = null;
        }

        public AbsorptionDeviceStatus GetStatus()
        {
            byte[] array = ReadWriteCommand(DeviceCommands.Buffer(DLLCODES_ABSORB_READ_STATUS, 0L), 32);
            if (array == null || array.Length < 32)
            {
                throw new ApplicationException("Failed to read status");
            }
            BinaryReader binaryReader = new BinaryReader(new MemoryStream(array));
            AbsorptionDeviceStatus status = new AbsorptionDeviceStatus();
            status.Time = binaryReader.ReadUInt32();
            status.StepNumber = binaryReader.ReadUInt16();
            status.WorkStatus = ConvertStatus_WorkStatus(binaryReader.ReadUInt16());
            status.Temperature = binaryReader.ReadUInt16();
            status.BlockStatus = ConvertStatus_BlockStatus(binaryReader.ReadUInt16());
            status.CurrPWM = binaryReader.ReadUInt16();
            status.AdcValue = binaryReader.ReadUInt16();
            status.AdcGasFlow0 = binaryReader.ReadUInt16();
            status.AdcGasFlow1 = binaryReader.ReadUInt16();
            status.AdcGasFlow2 = binaryReader.ReadUInt16();
            status.AdcGasFlow3 = binaryReader.ReadUInt16();
            status.GasFlow0 = ConvertStatus_GasFlow(status.AdcGasFlow0);
            status.GasFlow1 = ConvertStatus_GasFlow(status.AdcGasFlow1);
            status.GasFlow2 = ConvertStatus_GasFlow(status.AdcGasFlow2);
            status.GasFlow3 = ConvertStatus_GasFlow(status.AdcGasFlow3);
            status.LampState = binaryReader.ReadUInt16();
            status.GasCurrent0 = binaryReader.ReadUInt16();
            status.GasCurrent1 = binaryReader.ReadUInt16();
            status.GasCurrent2 = binaryReader.ReadUInt16();
            status.RawData = new List<byte>(array);
            return status;
        }

        public byte GetOuts()
        {
            byte[] array = ReadWriteCommand(DeviceCommands.Buffer(DLLCODES_ABSORB_GET_OUTS, 0L), 1);
            if (array == null || array.Length < 1)
            {
                throw new ApplicationException("Failed to read outs");
            }
            return array[0];
        }

        public void SendProgram(AbsorptionProgram program)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(DeviceCommands.Buffer(DLLCODES_ABSORB_WRITE_PROGRAM, 0L), 0, 4);
            program.Write(writer);
            ReadWriteCommand(stream.ToArray(), 0);
        }
    }
}
