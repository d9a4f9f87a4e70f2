using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AtomHost;
using CameraGUI;
using NET_CameraPlugin;
using Xunit;

namespace Tests
{
    public class CameraTests
    {
        private static string ConfigPath => Path.Combine(Application.StartupPath, "ini", "NET_CameraPlugin.xml");

        /// <summary>Writes the panel's config file as a last run left it, then shows the panel.</summary>
        private static MyUserControl ShowCamera(HostForm host, string cameraName, Action<Config> set = null)
        {
            var config = new Config { CameraName = cameraName };
            set?.Invoke(config);
            config.SaveToFile(ConfigPath);
            host.ShowCamera();
            Application.DoEvents();
            return host.Camera;
        }

        /// <summary>The pictures kept with the current spectrum.</summary>
        private static AtomNET.PictureForStorage_Net[] Pictures()
        {
            var items = new AtomNET.CItemForStorageCollection();
            return Enumerable.Range(0, items.Count).Select(i => items[i]).ToArray();
        }

        private static Config ConfigOf(MyUserControl panel) => (Config)Ui.Field(panel, "m_pConfig");
        private static Camera_NET.Camera CameraOf(MyUserControl panel) => (Camera_NET.Camera)Ui.Field(panel, "m_Camera");

        /// <summary>Presses the options button; the dialog, once shown, is edited and closed with OK or Cancel.</summary>
        private static void Options(MyUserControl panel, Action<Settings> edit, bool ok = true)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<Settings>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                edit(form);
                Ui.Call(form, ok ? "buttonOK_Click" : "buttonCancel_Click", form, EventArgs.Empty);
            };
            timer.Start();
            Ui.Call(panel, "buttonOptions_Click", panel, EventArgs.Empty);
            timer.Dispose();
        }

        /// <summary>The picture box point of a point of the frame given as fractions of it.</summary>
        private static Point At(MyUserControl panel, float x, float y)
        {
            var box = Ui.Get<PictureBox>(panel, "pictureBoxDisplay");
            Size video = CameraOf(panel).OutputVideoSize;
            return new Point((box.ClientSize.Width - video.Width) / 2 + (int)(x * video.Width), (box.ClientSize.Height - video.Height) / 2 + (int)(y * video.Height));
        }

        private static void Drag(MyUserControl panel, PointF from, PointF to)
        {
            var box = Ui.Get<PictureBox>(panel, "pictureBoxDisplay");
            Point a = At(panel, from.X, from.Y), b = At(panel, to.X, to.Y);
            Ui.Call(panel, "pictureBoxDisplay_MouseDown", box, new MouseEventArgs(MouseButtons.Left, 1, a.X, a.Y, 0));
            Ui.Call(panel, "pictureBoxDisplay_MouseMove", box, new MouseEventArgs(MouseButtons.Left, 0, b.X, b.Y, 0));
            Ui.Call(panel, "pictureBoxDisplay_MouseUp", box, new MouseEventArgs(MouseButtons.Left, 1, b.X, b.Y, 0));
        }

        [Fact]
        public void ChoosingCameraThenResolutionInOptionsOpensIt()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var panel = ShowCamera(host, null);
                    Assert.Null(CameraOf(panel));

                    Options(panel, form => Ui.Get<ComboBox>(form, "comboBoxCameras").SelectedIndex = 1);
                    Assert.Equal("Имитатор камеры 2", ConfigOf(panel).CameraName);
                    Assert.Equal("640x480", CameraOf(panel).Resolution.ToString());

                    Options(panel, form =>
                    {
                        var sizes = Ui.Get<ComboBox>(form, "comboBoxResolutionList");
                        Assert.Equal(new[] { "320x240", "640x480" }, sizes.Items.Cast<object>().Select(o => o.ToString()));
                        sizes.SelectedIndex = 0;
                    });
                    Assert.Equal("320x240", CameraOf(panel).Resolution.ToString());

                    var saved = new Config();
                    saved.LoadFromFile(ConfigPath);
                    Assert.Equal("Имитатор камеры 2", saved.CameraName);
                    Assert.Equal(320, saved.CameraResolution.Width);
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void LiveViewIsFittedCentredAndMoving()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var panel = ShowCamera(host, "Имитатор камеры 1");
                    var box = Ui.Get<PictureBox>(panel, "pictureBoxDisplay");
                    Size video = CameraOf(panel).OutputVideoSize;
                    Assert.True(video.Width == box.ClientSize.Width || video.Height == box.ClientSize.Height, "fitted");
                    Assert.InRange(video.Width * 3.0 / (video.Height * 4.0), 0.99, 1.01);

                    Func<Bitmap> view = () =>
                    {
                        var bmp = new Bitmap(box.Width, box.Height);
                        box.DrawToBitmap(bmp, new Rectangle(Point.Empty, box.Size));
                        return bmp;
                    };
                    Bitmap first = view();
                    Ui.Pump(300);
                    Bitmap second = view();
                    Point middle = At(panel, 0.5f, 0.5f);
                    Assert.NotEqual(Color.DimGray.ToArgb(), first.GetPixel(middle.X, middle.Y).ToArgb());
                    bool moved = false;
                    for (int y = 0; y < box.Height && !moved; y += 4)
                        for (int x = 0; x < box.Width && !moved; x += 4)
                            moved = first.GetPixel(x, y) != second.GetPixel(x, y);
                    Assert.True(moved, "the frames change");
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void DragZoomsToTheFrameAspectAndUnzoomButtonRestores()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var panel = ShowCamera(host, "Имитатор камеры 1");
                    Drag(panel, new PointF(0.2f, 0.2f), new PointF(0.6f, 0.5f));
                    Assert.True(ConfigOf(panel).IsZoomed);
                    var unzoom = Ui.Get<Button>(panel, "buttonUnZoom");
                    Assert.True(unzoom.Visible);
                    // 0.4 x 0.3 of a 4:3 frame is widened to 4:3 upwards and downwards: from (0.2, 0.15).
                    Point corner = At(panel, 0, 0);
                    PointF shown = CameraOf(panel).ConvertWinToNorm(corner);
                    Assert.InRange(shown.X, 0.19, 0.21);
                    Assert.InRange(shown.Y, 0.14, 0.16);

                    Ui.Call(panel, "buttonUnZoom_Click", unzoom, EventArgs.Empty);
                    Assert.False(ConfigOf(panel).IsZoomed);
                    Assert.False(unzoom.Visible);
                    Assert.InRange(CameraOf(panel).ConvertWinToNorm(corner).X, -0.01, 0.01);
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void SmallOrForbiddenSelectionDoesNotZoom()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var panel = ShowCamera(host, "Имитатор камеры 1");
                    Drag(panel, new PointF(0.2f, 0.2f), new PointF(0.25f, 0.6f));
                    Assert.False(ConfigOf(panel).IsZoomed);

                    ConfigOf(panel).ForbidZooming = true;
                    Drag(panel, new PointF(0.2f, 0.2f), new PointF(0.6f, 0.6f));
                    Assert.False(ConfigOf(panel).IsZoomed);
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void ClipboardGetsTheFrameOrOnlyTheZoomedArea()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var panel = ShowCamera(host, "Имитатор камеры 1", c => c.SaveOnlyZoomedArea = true);
                    Clipboard.SetText("-");
                    Ui.Call(panel, "buttonClipboard_Click", panel, EventArgs.Empty);
                    Assert.True(Clipboard.ContainsImage());
                    using (var frame = (Bitmap)Ui.Call(panel, "SnapCameraImageWithOptions"))
                        Assert.Equal(new Size(640, 480), frame.Size);

                    Drag(panel, new PointF(0.2f, 0.2f), new PointF(0.6f, 0.5f));
                    using (var zoomed = (Bitmap)Ui.Call(panel, "SnapCameraImageWithOptions"))
                    {
                        // The selection widened to the frame's 4:3: about 0.4 of 640 wide.
                        Assert.InRange(zoomed.Width, 250, 262);
                        Assert.InRange(zoomed.Width * 3.0 / (zoomed.Height * 4.0), 0.98, 1.02);
                    }
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void TimedSnapshotsOfAMeasurementAreStoredWithItsSpectrumUnderTheTitle()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var panel = ShowCamera(host, "Имитатор камеры 1", c => { c.SaveImages_Interval = 0.1m; c.ImageTitle = "Проба A"; });
                    Assert.True(host.MiddleMan.MAIN_StartMeasurement(AtomNET.MeasurementStartType.Normal));
                    Assert.True(Ui.WaitUntil(() => !(bool)Ui.Field(panel, "m_bMeasureInProgress")));
                    Ui.Pump(200);
                    var pictures = Pictures();
                    Assert.InRange(pictures.Length, 2, 5);
                    Bitmap first = pictures[0].Bitmap;
                    Assert.Equal(new Size(640, 480), first.Size);
                    Assert.True(first.GetPixel(first.Width - 2, first.Height - 2).GetBrightness() < 0.1, "the title strip at the bottom");

                    // Between measurements no snapshot is taken.
                    Ui.Pump(300);
                    Assert.Equal(pictures.Length, Pictures().Length);
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void HostApiGivesOtherPluginsAFrameOfTheOpenCamera()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    ShowCamera(host, "Имитатор камеры 2", c => c.CameraResolution = new Camera_NET.Resolution(320, 240));
                    using (var frame = host.MiddleMan.OTHER_GetImageFromCamera(true))
                        Assert.Equal(new Size(320, 240), frame.Size);
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void OptionsAreSavedAndReadBackButNotOnCancel()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var panel = ShowCamera(host, "Имитатор камеры 1");
                    Options(panel, form => Ui.Get<CheckBox>(form, "checkBoxForbidZooming").Checked = true, ok: false);
                    Assert.False(ConfigOf(panel).ForbidZooming);

                    Options(panel, form =>
                    {
                        Ui.Get<NumericUpDown>(form, "numericSaveImagesStart").Value = 1.5m;
                        Ui.Get<NumericUpDown>(form, "numericSaveImagesInterval").Value = 2.5m;
                        Ui.Get<CheckBox>(form, "checkBoxForbidZooming").Checked = true;
                        Ui.Get<CheckBox>(form, "checkBoxShowWindowWhileSaving").Checked = false;
                        Ui.Get<CheckBox>(form, "checkBoxSnapshotOutput").Checked = true;
                    });
                }
                finally { host.Close(); }

                host = Ui.StartHost();
                try
                {
                    host.ShowCamera();
                    var config = ConfigOf(host.Camera);
                    Assert.Equal(1.5m, config.SaveImages_Start);
                    Assert.Equal(2.5m, config.SaveImages_Interval);
                    Assert.True(config.ForbidZooming);
                    Assert.False(config.ShowWindowWhileSaving);
                    Assert.True(config.SnapshotOutput);
                    Assert.Equal("Имитатор камеры 1", config.CameraName);
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void CameraOfLastRunMissingIsReportedAndForgotten()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        var panel = ShowCamera(host, "Камера, которой нет");
                        Assert.True(Ui.WaitUntil(() => boxes.Texts.Count > 0));
                        Assert.StartsWith("Камера не найдена", boxes.Texts[0]);
                        Assert.Equal(string.Empty, ConfigOf(panel).CameraName);
                    }
                }
                finally { host.Close(); }
            });
        }
    }
}
