// Stand-in for Camera_NET's CameraChoice: the list of video devices in the system (the fake
// cameras of FakeCameras) and their lookup by name and same-name index.
using System;
using System.Collections.Generic;
using DirectShowLib;

namespace Camera_NET
{
    public class CameraChoice : IDisposable
    {
        public List<DsDevice> Devices { get; } = new List<DsDevice>();

        public void UpdateDeviceList()
        {
            Devices.Clear();
            for (int i = 0; i < FakeCameras.Count; i++)
                Devices.Add(new DsDevice(Camera.GetDeviceMoniker(i)));
        }

        /// <summary>The indexInSameNames-th device called name; null if there is none.</summary>
        public DsDevice GetCameraByName(string name, int indexInSameNames)
        {
            int found = 0;
            foreach (DsDevice device in Devices)
            {
                if (device.Name != name) continue;
                if (found++ == indexInSameNames) return device;
            }
            return null;
        }

        public int GetCameraIndexInDevices(DsDevice camera)
        {
            if (camera == null) return -1;
            return Devices.FindIndex(d => d.DevicePath == camera.DevicePath);
        }

        public bool GetNameByCamera(DsDevice camera, out string name, out int indexInSameNames)
        {
            name = null;
            indexInSameNames = 0;
            int index = GetCameraIndexInDevices(camera);
            if (index < 0) return false;
            name = Devices[index].Name;
            for (int i = 0; i < index; i++)
                if (Devices[i].Name == name) indexInSameNames++;
            return true;
        }

        public void Dispose()
        {
            foreach (DsDevice device in Devices) device.Dispose();
            Devices.Clear();
        }
    }
}
