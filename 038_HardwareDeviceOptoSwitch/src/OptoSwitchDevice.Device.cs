using System;
using Devices;

namespace HardwareDevice_OptoSwitch {
	// The calls to the device.
	public unsafe partial class OptoSwitchDevice
	{
		private byte[] ReadWriteCommand(byte[] command, int bytes_to_read)
		{
			lock (lockDeviceCommand) {
				return IDevice.Rack(new IntPtr(_Device)).Get<OptoSwitch>().ReadWrite(command, bytes_to_read);
			}
		}

		private void DtorCore()
		{
			this._Device = null;
		}
	}
}
