// Stand-in for Camera_NET's CameraControl: a control that shows one Camera in itself.
using System;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace Camera_NET
{
    public class CameraControl : UserControl
    {
        private Camera _camera;

        public CameraControl()
        {
            DoubleBuffered = true;
        }

        public bool CameraCreated { get { return _camera != null; } }
        public Resolution Resolution { get { return _camera?.Resolution; } }
        public Size OutputVideoSize { get { return _camera == null ? Size.Empty : _camera.OutputVideoSize; } }
        public Color GDIColorKey { get { return Camera.ColorKey; } }
        public event EventHandler OutputVideoSizeChanged;
        /// <summary>Where DirectShow would log its graph; the fake camera builds none.</summary>
        public string DirectShowLogFilepath { get; set; } = string.Empty;

        public bool MixerEnabled
        {
            set { if (_camera != null) _camera.MixerEnabled = value; }
        }

        public Bitmap OverlayBitmap
        {
            get { return _camera?.OverlayBitmap; }
            set { if (_camera != null) _camera.OverlayBitmap = value; }
        }

        public void SetCamera(IMoniker moniker, Resolution resolution)
        {
            CloseCamera();
            _camera = new Camera { Resolution = resolution };
            _camera.Initialize(this, moniker);
            _camera.BuildGraph();
            _camera.OutputVideoSizeChanged += (s, e) => OutputVideoSizeChanged?.Invoke(this, e);
            _camera.RunGraph();
        }

        public void CloseCamera()
        {
            if (_camera == null) return;
            _camera.StopGraph();
            _camera.CloseAll();
            _camera = null;
        }

        public Bitmap SnapshotSourceImage() { return _camera?.SnapshotSourceImage(); }
    }
}
