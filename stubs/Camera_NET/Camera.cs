// Stand-in for Camera_NET's Camera: instead of a DirectShow graph, a fake camera (FakeCameras)
// whose frames are painted in the hosting control's own Paint event, fitted to the control and
// centred, with the overlay bitmap over them (its colour-key pixels left transparent). Nothing is
// put on top of the hosting control, so its mouse events keep coming.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using DirectShowLib;

namespace Camera_NET
{
    public class Camera : IDisposable
    {
        internal static readonly Color ColorKey = Color.FromArgb(255, 0, 255);

        private Control _host;
        private CameraMoniker _device;
        private Timer _timer;
        /// <summary>The part of the frame shown, in source pixels; empty: all of it.</summary>
        private Rectangle _zoom;

        public Resolution Resolution { get; set; }
        public VideoInput VideoInput { get; set; } = VideoInput.Default;
        public ResolutionList ResolutionListRGB { get { return _device == null ? null : GetResolutionList(_device); } }
        /// <summary>The fake cameras have no crossbar (no inputs to route).</summary>
        public bool CrossbarAvailable { get { return false; } }
        public bool MixerEnabled { get; set; }
        public Color GDIColorKey { get { return ColorKey; } }
        public Size OutputVideoSize { get; private set; }
        public event EventHandler OutputVideoSizeChanged;

        private Bitmap _overlay;
        /// <summary>The overlay as 32-bit ARGB: libgdiplus applies a colour key only to such a bitmap.</summary>
        private Bitmap _overlayArgb;
        public Bitmap OverlayBitmap
        {
            get { return _overlay; }
            set
            {
                _overlay = value;
                Bitmap argb = null;
                if (value != null)
                {
                    argb = new Bitmap(value.Width, value.Height, PixelFormat.Format32bppArgb);
                    using (Graphics g = Graphics.FromImage(argb)) g.DrawImageUnscaled(value, 0, 0);
                }
                _overlayArgb?.Dispose();
                _overlayArgb = argb;
                _host?.Invalidate();
            }
        }

        public static IMoniker GetDeviceMoniker(int index) { return new CameraMoniker(index, FakeCameras.Name(index)); }

        public static ResolutionList GetResolutionList(IMoniker moniker) { return FakeCameras.Resolutions(((CameraMoniker)moniker).DeviceId); }

        public void Initialize(Control host, IMoniker moniker)
        {
            _host = host;
            _device = (CameraMoniker)moniker;
        }

        /// <summary>As a driver does, the device takes the asked frame size only if it offers it; otherwise its first.</summary>
        public void BuildGraph()
        {
            ResolutionList sizes = ResolutionListRGB;
            if (Resolution == null || !sizes.Exists(r => r.CompareTo(Resolution) == 0))
                Resolution = sizes[0];
            _zoom = Rectangle.Empty;
        }

        public void RunGraph()
        {
            _host.Paint += Host_Paint;
            _host.Resize += Host_Resize;
            _timer = new Timer { Interval = 100 };
            _timer.Tick += (s, e) => _host?.Invalidate();
            _timer.Start();
            UpdateOutputVideoSize();
        }

        public void StopGraph() { _timer?.Stop(); }

        public void CloseAll()
        {
            _timer?.Dispose();
            _timer = null;
            if (_host == null) return;
            _host.Paint -= Host_Paint;
            _host.Resize -= Host_Resize;
            _host.Invalidate();
            _host = null;
        }

        public void Dispose() { CloseAll(); }

        /// <summary>The fake cameras have no analog TV input: nothing to switch.</summary>
        public void SetTVMode(AnalogVideoStandard mode) { }

        public Bitmap SnapshotSourceImage() { return FakeCameras.Frame(_device.DeviceId, Resolution, DateTime.Now); }

        public void ZoomToRect(Rectangle rect)
        {
            _zoom = rect;
            _host?.Invalidate();
        }

        /// <summary>A point of the hosting control as a fraction (0..1) of the source frame.</summary>
        public PointF ConvertWinToNorm(PointF point)
        {
            Rectangle video = VideoRectangle();
            RectangleF shown = Shown();
            return new PointF((shown.X + (point.X - video.X) * shown.Width / video.Width) / Resolution.Width,
                              (shown.Y + (point.Y - video.Y) * shown.Height / video.Height) / Resolution.Height);
        }

        /// <summary>The driver's settings page; a fake camera has none to set and shows what it is.</summary>
        public void DisplayPropertyPage_CaptureFilter(IntPtr owner)
        {
            MessageBox.Show(Control.FromHandle(owner), _device.Name + "\r\n" + Resolution, "Свойства устройства");
        }

        public void DisplayPropertyPage_Crossbar(IntPtr owner) { }

        private RectangleF Shown() { return _zoom.IsEmpty ? new RectangleF(0, 0, Resolution.Width, Resolution.Height) : _zoom; }

        /// <summary>The frame fitted into the hosting control, keeping its aspect, centred.</summary>
        private Rectangle VideoRectangle()
        {
            Size client = _host.ClientSize;
            double scale = Math.Min((double)client.Width / Resolution.Width, (double)client.Height / Resolution.Height);
            int w = Math.Max(1, (int)(Resolution.Width * scale)), h = Math.Max(1, (int)(Resolution.Height * scale));
            return new Rectangle((client.Width - w) / 2, (client.Height - h) / 2, w, h);
        }

        private void UpdateOutputVideoSize()
        {
            Size size = VideoRectangle().Size;
            if (size == OutputVideoSize) return;
            OutputVideoSize = size;
            OutputVideoSizeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Host_Resize(object sender, EventArgs e)
        {
            UpdateOutputVideoSize();
            _host?.Invalidate();
        }

        private void Host_Paint(object sender, PaintEventArgs e)
        {
            Rectangle video = VideoRectangle();
            using (Bitmap frame = SnapshotSourceImage())
                e.Graphics.DrawImage(frame, video, Shown(), GraphicsUnit.Pixel);
            Bitmap overlay = _overlayArgb;
            if (!MixerEnabled || overlay == null) return;
            using (var transparent = new ImageAttributes())
            {
                transparent.SetColorKey(ColorKey, ColorKey);
                e.Graphics.DrawImage(overlay, video, 0, 0, overlay.Width, overlay.Height, GraphicsUnit.Pixel, transparent);
            }
        }
    }
}
