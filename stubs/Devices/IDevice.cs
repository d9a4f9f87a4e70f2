// Stand-in for the native device object (IDevice) the host program hands out through
// MiddleMan.Helper_GetDeviceIntPtr(): here one handle for the whole rack of simulated devices. A
// wrapper resolves it to the device of its own kind with IDevice.Rack(handle).Get<Kind>(); a kind
// that is not yet in the rack is created on first use, so a new kind (microwave plasma, ICP plasma,
// opto switch, ...) is just one more class here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Devices;

/// <summary>The native device the wrappers hold as IDevice*; opaque.</summary>
public struct IDevice
{
    /// <summary>The handle the host hands out (a GCHandle of the rack).</summary>
    public static readonly IntPtr Handle = GCHandle.ToIntPtr(GCHandle.Alloc(new DeviceRack()));

    public static DeviceRack Rack(IntPtr handle)
    {
        return (DeviceRack)GCHandle.FromIntPtr(handle).Target;
    }
}

namespace Devices
{
    /// <summary>The simulated devices behind the handle, one per kind.</summary>
    public class DeviceRack
    {
        private readonly Dictionary<Type, object> devices = new Dictionary<Type, object>();

        /// <summary>Host-level device commands (117 hardware error messages shown 0 / hidden 1,
        /// 118 delayed start of reading in seconds, 1026 reading break): the last parameter per code.</summary>
        public readonly Dictionary<int, long> DeviceCommands = new Dictionary<int, long>();

        public T Get<T>() where T : class, new()
        {
            lock (devices)
            {
                if (!devices.TryGetValue(typeof(T), out object device))
                    devices[typeof(T)] = device = new T();
                return (T)device;
            }
        }

        public void RunDeviceCommand(int code, long param)
        {
            lock (DeviceCommands)
                DeviceCommands[code] = param;
        }

        /// <summary>The spectrometer's exposition started or ended (for the host's measurement).</summary>
        public void Exposition(bool running)
        {
            List<SimulatedDevice> list;
            lock (devices)
                list = devices.Values.OfType<SimulatedDevice>().ToList();
            foreach (var device in list)
                device.Exposition(running);
        }
    }
}
