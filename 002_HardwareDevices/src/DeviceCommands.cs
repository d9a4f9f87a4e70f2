using System;
using System.Runtime.InteropServices;

namespace HardwareDevices
{
    /// <summary>
    /// What the wrappers' lost native half did: reach the device (IDevice) the host handed out.
    /// A DLL code is (type &lt;&lt; 16) | (flags &lt;&lt; 8) | command and goes to the device as the
    /// buffer {command, flags, 0, 0, parameter...}.
    /// </summary>
    internal static unsafe class DeviceCommands
    {
        internal static T Board<T>(IDevice* device) where T : class, new()
        {
            return IDevice.Rack(new IntPtr(device)).Get<T>();
        }

        internal static byte[] Buffer(int code, long param)
        {
            byte[] buffer = new byte[12];
            buffer[0] = (byte)code;
            buffer[1] = (byte)(code >> 8);
            BitConverter.GetBytes(param).CopyTo(buffer, 4);
            return buffer;
        }

        /// <summary>A host-level device command (117 error messages, 118 delayed start, 1026 reading break).</summary>
        internal static void RunDeviceCommand(IDevice* device, int code, long param)
        {
            IDevice.Rack(new IntPtr(device)).RunDeviceCommand(code, param);
        }
    }
}
