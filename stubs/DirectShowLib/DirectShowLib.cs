// Stand-in for DirectShowLib, the DirectShow interop library: the few types the camera plug-ins
// use (a video device with its moniker, the normalized rectangle, the video enums). The devices
// are the fake cameras of the Camera_NET stand-in; CameraMoniker carries a device's id.
using System;
using System.Runtime.InteropServices.ComTypes;

namespace DirectShowLib
{
    public struct NormalizedRect
    {
        public float left;
        public float top;
        public float right;
        public float bottom;

        public NormalizedRect(float l, float t, float r, float b)
        {
            left = l;
            top = t;
            right = r;
            bottom = b;
        }
    }

    [Flags]
    public enum AnalogVideoStandard
    {
        None = 0,
    }

    /// <summary>Kinds of a capture card's video inputs; the plug-ins only store them as numbers.</summary>
    public enum PhysicalConnectorType
    {
    }

    /// <summary>A video capture device found in the system.</summary>
    public class DsDevice : IDisposable
    {
        public DsDevice(IMoniker mon)
        {
            Mon = mon;
            Name = ((CameraMoniker)mon).Name;
            mon.GetDisplayName(null, null, out string path);
            DevicePath = path;
        }

        public IMoniker Mon { get; private set; }
        public string Name { get; private set; }
        public string DevicePath { get; private set; }

        public void Dispose()
        {
            Mon = null;
        }
    }

    /// <summary>The moniker of a fake camera: its device id and name.</summary>
    public class CameraMoniker : IMoniker
    {
        public readonly int DeviceId;
        public readonly string Name;

        public CameraMoniker(int deviceId, string name)
        {
            DeviceId = deviceId;
            Name = name;
        }

        public void GetDisplayName(IBindCtx pbc, IMoniker pmkToLeft, out string ppszDisplayName) { ppszDisplayName = @"@device:fake:\camera" + DeviceId; }
        public int IsEqual(IMoniker pmkOtherMoniker) { return pmkOtherMoniker is CameraMoniker other && other.DeviceId == DeviceId ? 0 : 1; }
        public void Hash(out int pdwHash) { pdwHash = DeviceId; }

        // A fake device binds to nothing: the rest of IMoniker is not supported.
        public void GetClassID(out Guid pClassID) { throw new NotSupportedException(); }
        public int IsDirty() { throw new NotSupportedException(); }
        public void Load(IStream pStm) { throw new NotSupportedException(); }
        public void Save(IStream pStm, bool fClearDirty) { throw new NotSupportedException(); }
        public void GetSizeMax(out long pcbSize) { throw new NotSupportedException(); }
        public void BindToObject(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riidResult, out object ppvResult) { throw new NotSupportedException(); }
        public void BindToStorage(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riid, out object ppvObj) { throw new NotSupportedException(); }
        public void Reduce(IBindCtx pbc, int dwReduceHowFar, ref IMoniker ppmkToLeft, out IMoniker ppmkReduced) { throw new NotSupportedException(); }
        public void ComposeWith(IMoniker pmkRight, bool fOnlyIfNotGeneric, out IMoniker ppmkComposite) { throw new NotSupportedException(); }
        public void Enum(bool fForward, out IEnumMoniker ppenumMoniker) { throw new NotSupportedException(); }
        public int IsRunning(IBindCtx pbc, IMoniker pmkToLeft, IMoniker pmkNewlyRunning) { throw new NotSupportedException(); }
        public void GetTimeOfLastChange(IBindCtx pbc, IMoniker pmkToLeft, out FILETIME pFileTime) { throw new NotSupportedException(); }
        public void Inverse(out IMoniker ppmk) { throw new NotSupportedException(); }
        public void CommonPrefixWith(IMoniker pmkOther, out IMoniker ppmkPrefix) { throw new NotSupportedException(); }
        public void RelativePathTo(IMoniker pmkOther, out IMoniker ppmkRelPath) { throw new NotSupportedException(); }
        public void ParseDisplayName(IBindCtx pbc, IMoniker pmkToLeft, string pszDisplayName, out int pchEaten, out IMoniker ppmkOut) { throw new NotSupportedException(); }
        public int IsSystemMoniker(out int pdwMksys) { throw new NotSupportedException(); }
    }
}
