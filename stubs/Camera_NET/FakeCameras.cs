// Stand-in: the video devices of this machine as Camera_NET sees them. A camera is a device, so
// these are fake cameras: each has a name, the frame sizes it offers, and draws its frames from
// the clock (a grid of tenths, a disc moving round the frame, a clock face with the time). The
// frames hold no text: snapshots are taken on the frame requester's own thread, and libgdiplus
// lays out text through pango, which is not safe beside the window thread's text.
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Camera_NET
{
    internal static class FakeCameras
    {
        private static readonly string[] Names = { "Имитатор камеры 1", "Имитатор камеры 2" };
        private static readonly Size[][] Sizes =
        {
            new[] { new Size(640, 480), new Size(800, 600), new Size(1280, 720) },
            new[] { new Size(320, 240), new Size(640, 480) },
        };
        private static readonly Color[] Backgrounds = { Color.FromArgb(28, 40, 72), Color.FromArgb(28, 72, 44) };

        public static int Count { get { return Names.Length; } }

        public static string Name(int device) { return Names[device]; }

        public static ResolutionList Resolutions(int device)
        {
            var list = new ResolutionList();
            foreach (Size size in Sizes[device]) list.Add(new Resolution(size.Width, size.Height));
            return list;
        }

        /// <summary>The device's frame at the given moment (a new bitmap).</summary>
        public static Bitmap Frame(int device, Resolution resolution, DateTime time)
        {
            int w = resolution.Width, h = resolution.Height;
            var frame = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(frame))
            using (var grid = new Pen(Color.FromArgb(90, 110, 150)))
            using (var disc = new SolidBrush(Color.Orange))
            using (var hands = new Pen(Color.White, Math.Max(1, h / 160f)))
            {
                g.Clear(Backgrounds[device]);
                for (int i = 1; i < 10; i++)
                {
                    g.DrawLine(grid, w * i / 10, 0, w * i / 10, h);
                    g.DrawLine(grid, 0, h * i / 10, w, h * i / 10);
                }
                double t = time.TimeOfDay.TotalSeconds;
                float r = h / 8f;
                float x = (float)(w / 2.0 + w / 3.0 * Math.Cos(t * 0.9));
                float y = (float)(h / 2.0 + h / 3.0 * Math.Sin(t * 1.3));
                g.FillEllipse(disc, x - r, y - r, 2 * r, 2 * r);
                float dial = h / 10f, c = dial + 6;
                g.DrawEllipse(hands, 6, 6, 2 * dial, 2 * dial);
                foreach (var (turns, length) in new[] { (time.TimeOfDay.TotalHours / 12, 0.5f), (time.TimeOfDay.TotalHours % 1, 0.8f), (t / 60 % 1, 0.95f) })
                    g.DrawLine(hands, c, c, c + (float)Math.Sin(turns * 2 * Math.PI) * length * dial, c - (float)Math.Cos(turns * 2 * Math.PI) * length * dial);
            }
            return frame;
        }
    }
}
