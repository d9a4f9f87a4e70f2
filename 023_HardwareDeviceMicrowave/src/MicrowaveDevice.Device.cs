using System;
using System.IO;
using Devices;

namespace HardwareDevice_Microwave
{
	// The calls to the device (the board or the Vezuvii generator on it), the blow and the
	// configuration.
	public partial class MicrowaveDevice
	{
		private unsafe byte[] ReadWriteCommand(DeviceType target, byte[] command, int bytes_to_read)
		{
			lock (lockDeviceCommand)
			{
				var board = IDevice.Rack(new IntPtr(_Device)).Get<MicrowavePlasma>();
				return target == DeviceType.Vezuvii ? board.Vezuvii.ReadWrite(command, bytes_to_read) : board.ReadWrite(command, bytes_to_read);
			}
		}

		private unsafe void DisposeManaged()
		{
			_Device = null;
		}

		/// <summary>
		/// Blow the gas channels (BlowTimeMilliseconds)
		/// </summary>
		public void Plasma_Blow()
		{
			if (!EmulationMode)
			{
				byte[] buffer = new byte[100];
				buffer[0] = 0x96;
				buffer[1] = 0x00; // RX=0;
				buffer[4] = (byte)BlowTimeMilliseconds;
				buffer[5] = (byte)(BlowTimeMilliseconds >> 8);
				ReadWriteCommand(MicrowaveDevice.DeviceType.MicrowaveDevice, buffer, 0);
			}
		}

		/// <summary>
		/// Send flows, valves, pump speed and flow checks of burning and working
		/// </summary>
		public void SendConfiguration(PlasmaSettings settings)
		{
			if (!EmulationMode)
			{
				byte[] buffer = new byte[100];
				buffer[0] = 0x93;
				buffer[1] = 0x00; // RX=0;
				var writer = new BinaryWriter(new MemoryStream(buffer));
				writer.Seek(4, SeekOrigin.Begin);
				// Burning
				writer.Write(PlasmaSettingsConverter.ConvertFlowPlasma(settings.Burning_FlowPlasma));
				writer.Write(PlasmaSettingsConverter.ConvertValves(settings.Burning_Valves));
				writer.Write(PlasmaSettingsConverter.ConvertFlowChecks(settings.Burning_CheckFlowPlasma, settings.Burning_CheckFlowNEB, settings.Burning_CheckFlowUAX));
				writer.Write(PlasmaSettingsConverter.ConvertFlowPlasma(settings.Burning_Limit_FlowPlasma));
				writer.Write(PlasmaSettingsConverter.ConvertFlowNebAux(settings.Burning_Limit_FlowNEB));
				writer.Write(PlasmaSettingsConverter.ConvertFlowNebAux(settings.Burning_Limit_FlowAUX));
				writer.Write(settings.ADC_Limit_Photodiode);
				// Working
				writer.Write(PlasmaSettingsConverter.ConvertFlowPlasma(settings.Working_FlowPlasma));
				writer.Write(PlasmaSettingsConverter.ConvertFlowNebAux(settings.Working_FlowNEB));
				writer.Write(PlasmaSettingsConverter.ConvertFlowNebAux(settings.Working_FlowAUX));
				writer.Write(PlasmaSettingsConverter.ConvertValves(settings.Working_Valves));
				writer.Write(PlasmaSettingsConverter.ConvertPumpSpeed(settings.Working_PumpSpeed));
				writer.Write(PlasmaSettingsConverter.ConvertFlowChecks(settings.Working_CheckFlowPlasma, settings.Working_CheckFlowNEB, settings.Working_CheckFlowUAX));
				writer.Write(PlasmaSettingsConverter.ConvertFlowPlasma(settings.Working_Limit_FlowPlasma));
				writer.Write(PlasmaSettingsConverter.ConvertFlowNebAux(settings.Working_Limit_FlowNEB));
				writer.Write(PlasmaSettingsConverter.ConvertFlowNebAux(settings.Working_Limit_FlowAUX));
				ReadWriteCommand(MicrowaveDevice.DeviceType.MicrowaveDevice, buffer, 0);
			}
		}
	}
}
