/*
 * Draws an autosampler field of racks, tubes and a device marker into a bitmap shown by a
 * PictureBox, and maps clicks on that control back to the rack or tube under them. UpdateImage
 * first sets the shared static millimetre-to-pixel scale, then draws in layers: field, then per
 * rack its base, tubes and unused overlay, then the device marker. Hit testing runs the other way:
 * a control point is mapped through the letterboxed fit of the image to bitmap pixels, divided by
 * the same scale to millimetres, then tested against tube circles and rack rectangles. Because
 * both directions read one static scale, clicks resolve correctly only against the image made with
 * the current scale.
 */
using AutoSampler2D;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace RackFieldControl
{
    /// <summary>
    /// Instance drawing methods and static helpers all read or write the same static scale, so
    /// there is one value per process, not per instance.
    /// </summary>
    class DrawingHelper
    {
        /// <summary>
        /// Lower bound for the scale: a field never gets less than one pixel per millimetre, even
        /// when that makes the bitmap larger than the control.
        /// </summary>
        private static readonly Decimal Scale_MmToPx_Minimum = 1M;
        /// <summary>
        /// Pixels per millimetre. RecalcScale changes it, and every MmToPx and PxToMm call reads
        /// it.
        /// </summary>
        private static Decimal Scale_MmToPx = Scale_MmToPx_Minimum;

        /// <summary>
        /// Each overload multiplies in decimal and converts to float only at the end, e.g. 25 mm at
        /// scale 1.5 gives 37.5 px.
        /// </summary>
        public static float MmToPx(int c) => (float)((Decimal)c * Scale_MmToPx);
        public static float MmToPx(float c) => (float)((Decimal)c * Scale_MmToPx);
        public static float MmToPx(Decimal c) => (float)(c * Scale_MmToPx);

        /// <summary>
        /// Inverse of MmToPx: 75 px at scale 1.5 gives 50 mm. The scale is never below 1, so the
        /// division cannot be by zero.
        /// </summary>
        public static AutoSampler2D.DecimalPoint PxToMm(int x, int y)
        {
            return new AutoSampler2D.DecimalPoint((Decimal)x / Scale_MmToPx, (Decimal)y / Scale_MmToPx);
        }

        public static AutoSampler2D.DecimalPoint PxToMm(Decimal x, Decimal y)
        {
            return new AutoSampler2D.DecimalPoint(x / Scale_MmToPx, y / Scale_MmToPx);
        }

        /// <summary>
        /// Maps a point in control coordinates to bitmap pixels, assuming the image is scaled
        /// uniformly to fit the control and centred, with empty bands on the other axis. Returns
        /// null when there is no image or either size is zero. Points in the bands give negative or
        /// out-of-range values, which are not clamped.
        /// </summary>
        public static AutoSampler2D.DecimalPoint ControlToPx(PictureBox control, AutoSampler2D.DecimalPoint coordinates)
        {
            if (control?.Image == null) return null;

            int ImgW = control.Image.Width;
            int ImgH = control.Image.Height;
            int PBoxW = control.Width;
            int PBoxH = control.Height;

            Decimal control_X = coordinates.X;
            Decimal control_Y = coordinates.Y;

            if (PBoxW == 0 || PBoxH == 0 || ImgW == 0 || ImgH == 0) return null;

            float ImgAspect = (float)ImgW / (float)ImgH;
            float PBoxAspect = (float)PBoxW / (float)PBoxH;
            float control_px_X = (float)control_X;
            float control_px_Y = (float)control_Y;

            // Image relatively wider than the box: the image spans the full width and the bands
            // are above and below. Example: image 200x100 in a 100x100 box gives zoom 2, a drawn
            // height of 50 and bands of 25, so control (50,50) becomes bitmap (100, (50-25)/0.5 =
            // 50).
            if (ImgAspect > PBoxAspect)
            {
                float zoom = (float)ImgW / (float)PBoxW;

                control_px_X *= zoom;

                float bitmap_aspect = (float)PBoxW / (float)ImgW;
                float bitmap_H = bitmap_aspect * ImgH;
                float bitmap_space = PBoxH - bitmap_H;
                bitmap_space /= 2f;
                control_px_Y -= bitmap_space;
                control_px_Y /= bitmap_aspect;
            }
            else
            {
                float zoom = (float)ImgH / (float)PBoxH;

                control_px_Y *= zoom;

                float bitmap_aspect = (float)PBoxH / (float)ImgH;
                float bitmap_W = bitmap_aspect * ImgW;
                float bitmap_space = PBoxW - bitmap_W;
                bitmap_space /= 2f;
                control_px_X -= bitmap_space;
                control_px_X /= bitmap_aspect;
            }

            return new AutoSampler2D.DecimalPoint((Decimal)control_px_X, (Decimal)control_px_Y);
        }

        /// <summary>
        /// Exact inverse of ControlToPx, with the same null cases: scale down, then add the band
        /// offset. Continuing the example, bitmap (100,50) maps back to control (100/2, 50*0.5+25)
        /// = (50,50).
        /// </summary>
        public static AutoSampler2D.DecimalPoint PxToControl(PictureBox control, AutoSampler2D.DecimalPoint pixel)
        {
            if (control?.Image == null) return null;

            int ImgW = control.Image.Width;
            int ImgH = control.Image.Height;
            int PBoxW = control.Width;
            int PBoxH = control.Height;

            Decimal control_px_X = pixel.X;
            Decimal control_px_Y = pixel.Y;

            if (PBoxW == 0 || PBoxH == 0 || ImgW == 0 || ImgH == 0) return null;

            float ImgAspect = (float)ImgW / (float)ImgH;
            float PBoxAspect = (float)PBoxW / (float)PBoxH;
            float control_X = (float)control_px_X;
            float control_Y = (float)control_px_Y;

            if (ImgAspect > PBoxAspect)
            {
                float zoom = (float)ImgW / (float)PBoxW;

                control_X /= zoom;

                float bitmap_aspect = (float)PBoxW / (float)ImgW;
                float bitmap_H = bitmap_aspect * ImgH;
                float bitmap_space = PBoxH - bitmap_H;
                bitmap_space /= 2f;
                control_Y *= bitmap_aspect;
                control_Y += bitmap_space;
            }
            else
            {
                float zoom = (float)ImgH / (float)PBoxH;

                control_Y /= zoom;

                float bitmap_aspect = (float)PBoxH / (float)ImgH;
                float bitmap_W = bitmap_aspect * ImgW;
                float bitmap_space = PBoxW - bitmap_W;
                bitmap_space /= 2f;
                control_X *= bitmap_aspect;
                control_X += bitmap_space;
            }

            return new AutoSampler2D.DecimalPoint((Decimal)control_X, (Decimal)control_Y);
        }

        /// <summary>
        /// Chains ControlToPx, PxToMm and FindTubeOrRackAtPosition. Returns null only when the
        /// control has no usable image or size; otherwise it returns a pair that may hold no rack
        /// and no tube.
        /// </summary>
        public static AutoSampler2D.RackTubePair FindTubeOrRackAtControl(PictureBox control, AutoSampler2D.Field field, Point control_px)
        {
            AutoSampler2D.DecimalPoint BitmapPos = ControlToPx(control, new AutoSampler2D.DecimalPoint(control_px));
            if (BitmapPos == null) return null;
            AutoSampler2D.DecimalPoint Pos_mm = PxToMm(BitmapPos.X, BitmapPos.Y);
            return FindTubeOrRackAtPosition(field, Pos_mm);
        }

        /// <summary>
        /// Racks are scanned in list order. The first tube whose circle contains the point is
        /// returned at once with its rack. If no tube contains it, the result is the first rack
        /// whose rectangle contains it, or a pair of nulls. A tube in a later rack still wins over
        /// a rack found earlier.
        /// </summary>
        public static AutoSampler2D.RackTubePair FindTubeOrRackAtPosition(AutoSampler2D.Field field, AutoSampler2D.DecimalPoint pos_mm)
        {
            AutoSampler2D.Rack cand = null;
            foreach (AutoSampler2D.Rack rack in field.Racks)
            {
                foreach (AutoSampler2D.Tube tube in rack.Tubes)
                {
                    // Tube centres are stored relative to their rack, so the rack position is
                    // added to get field coordinates.
                    Decimal tube_x = tube.CenterPosition.X + rack.Position.X;
                    Decimal tube_y = tube.CenterPosition.Y + rack.Position.Y;
                    Decimal tube_r = tube.Diameter / 2M;
                    // Compares squared distances, so no square root is needed, and points on the
                    // rim count as hits. Example: centre (15,25) with diameter 8 gives r=4, and
                    // point (18,25) gives 9 <= 16, a hit.
                    if (Sqr(pos_mm.X - tube_x) + Sqr(pos_mm.Y - tube_y) <= Sqr(tube_r))
                    {
                        return new AutoSampler2D.RackTubePair(rack, tube);
                    }
                }
                // Both edges of the rectangle are inclusive. The null check keeps the first
                // matching rack when racks overlap.
                if (cand == null && pos_mm.X >= rack.Position.X && pos_mm.Y >= rack.Position.Y &&
                    pos_mm.X <= rack.Position.X + rack.Size.Width && pos_mm.Y <= rack.Position.Y + rack.Size.Height)
                {
                    cand = rack;
                }
            }
            return new AutoSampler2D.RackTubePair(cand, null);
        }

        private static Decimal Sqr(Decimal x) => x * x;

        /// <summary>
        /// Rounds halves away from zero, so 2.5 gives 3 and -2.5 gives -3, instead of banker's
        /// rounding.
        /// </summary>
        public static int IntRound(float val) => (int)Math.Round(val, MidpointRounding.AwayFromZero);
        public static int IntRound(decimal val) => (int)Math.Round(val, MidpointRounding.AwayFromZero);

        /// <summary>
        /// Picks the largest scale at which the whole field fits the control on both axes, but
        /// never less than the minimum. Example: control 600x300 px and field 300x200 mm give
        /// min(2, 1.5) = 1.5 px/mm. When the field or control has a zero size, the previous scale
        /// is left unchanged.
        /// </summary>
        private void RecalcScale(AutoSampler2D.Field field, PictureBox control)
        {
            if (field?.Size == null || field.Size.Width == 0 || field.Size.Height == 0)
                return;
            if (control.Height == 0 || control.Width == 0)
                return;

            Decimal min_scale_x = (Decimal)control.Width / field.Size.Width;
            Decimal min_scale_y = (Decimal)control.Height / field.Size.Height;

            Scale_MmToPx = Math.Max(Math.Min(min_scale_x, min_scale_y), Scale_MmToPx_Minimum);
        }

        /// <summary>
        /// Rebuilds the whole image on every call. The scale must be recalculated before the bitmap
        /// size is derived from it. Drawing order sets the layering: rack bases over the field,
        /// tubes over their rack, the unused overlay over that rack's tubes, and the device marker
        /// on top of everything.
        /// </summary>
        public void UpdateImage(AutoSampler2D.Field field, PictureBox control, AutoSampler2D.DecimalPoint device_position, bool device_dropped)
        {
            RecalcScale(field, control);
            int bitmap_w = IntRound(MmToPx(field.Size.Width));
            int bitmap_h = IntRound(MmToPx(field.Size.Height));

            // A field too small to round to at least one pixel in each direction leaves the
            // current image unchanged.
            if (bitmap_w <= 0 || bitmap_h <= 0)
                return;

            Bitmap bitmap = new Bitmap(bitmap_w, bitmap_h);
            using (Graphics gfx = Graphics.FromImage(bitmap))
            {
                gfx.SmoothingMode = SmoothingMode.HighQuality;
                gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                DrawField(gfx, field);

                Font cached_font = null;

                foreach (AutoSampler2D.Rack rack in field.Racks)
                {
                    DrawRackBase(gfx, rack);

                    foreach (AutoSampler2D.Tube tube in rack.Tubes)
                    {
                        float tube_x = MmToPx(tube.CenterPosition.X + rack.Position.X);
                        float tube_y = MmToPx(tube.CenterPosition.Y + rack.Position.Y);
                        float tube_r = MmToPx(tube.Diameter / 2.0M);
                        DrawTube(gfx, rack, tube, tube_x, tube_y, tube_r, cached_font);
                    }

                    if (!rack.IsUsed)
                    {
                        DrawRackNotUsedOverlay(gfx, rack);
                    }
                }

                DrawDevicePosition(gfx, device_position, device_dropped);
            }
            // The new bitmap is assigned before the old one is disposed, so the control never
            // holds a disposed image.
            Image old_image = control.Image;
            control.Image = bitmap;
            old_image?.Dispose();
        }

        /// <summary>
        /// Fills the entire bitmap with a faint translucent green and outlines it with a 2 mm pen.
        /// The rectangle is shortened by one pixel so its right and bottom edges fall inside the
        /// bitmap.
        /// </summary>
        private void DrawField(Graphics gfx, AutoSampler2D.Field field)
        {
            float x = 0f;
            float y = 0f;
            float w = MmToPx(field.Size.Width);
            float h = MmToPx(field.Size.Height);

            Color br_color = Color.Green;
            Color fill_color = Color.FromArgb(10, br_color);
            float br_width = MmToPx(2);
            using (var brush = new SolidBrush(fill_color)) gfx.FillRectangle(brush, x, y, w, h);
            using (var pen = new Pen(br_color, br_width)) gfx.DrawRectangle(pen, x, y, w - 1f, h - 1f);
        }

        /// <summary>
        /// Builds a closed rounded rectangle with 4 mm corner radius by alternating straight edges
        /// and 90-degree arcs, clockwise from the top edge. It is filled with the rack's packed
        /// ARGB colour, so that value's alpha byte sets its opacity, and then outlined with a 1 mm
        /// black pen.
        /// </summary>
        private static void DrawRackBase(Graphics gfx, AutoSampler2D.Rack rack)
        {
            Color fill = Color.FromArgb(rack.Color);
            GraphicsPath PolyPath1 = new GraphicsPath();
            float x = MmToPx(rack.Position.X);
            float y = MmToPx(rack.Position.Y);
            float w = MmToPx(rack.Size.Width);
            float h = MmToPx(rack.Size.Height);
            float r1 = MmToPx(4M);
            float d1 = 2 * r1;
            PolyPath1.AddLine(x + r1, y, x + w - r1, y);
            PolyPath1.AddArc(x + w - d1, y, d1, d1, -90, 90);
            PolyPath1.AddLine(x + w, y + r1, x + w, y + h - r1);
            PolyPath1.AddArc(x + w - d1, y + h - d1, d1, d1, 0, 90);
            PolyPath1.AddLine(x + w - r1, y + h, x + r1, y + h);
            PolyPath1.AddArc(x, y + h - d1, d1, d1, 90, 90);
            PolyPath1.AddLine(x, y + h - r1, x, y + r1);
            PolyPath1.AddArc(x, y, d1, d1, 180, 90);
            using (var brush = new SolidBrush(fill)) gfx.FillPath(brush, PolyPath1);
            using (var pen = new Pen(Color.Black, MmToPx(1))) gfx.DrawPath(pen, PolyPath1);
            PolyPath1.Dispose();
        }

        /// <summary>
        /// Same rounded outline as the rack base, filled with mostly opaque light gray and no
        /// border. It is drawn after the tubes, so it greys them out.
        /// </summary>
        private void DrawRackNotUsedOverlay(Graphics gfx, AutoSampler2D.Rack rack)
        {
            Color fill = Color.FromArgb(200, Color.LightGray);
            GraphicsPath PolyPath1 = new GraphicsPath();
            float x = MmToPx(rack.Position.X);
            float y = MmToPx(rack.Position.Y);
            float w = MmToPx(rack.Size.Width);
            float h = MmToPx(rack.Size.Height);
            float r1 = MmToPx(4M);
            float d1 = 2 * r1;
            PolyPath1.AddLine(x + r1, y, x + w - r1, y);
            PolyPath1.AddArc(x + w - d1, y, d1, d1, -90, 90);
            PolyPath1.AddLine(x + w, y + r1, x + w, y + h - r1);
            PolyPath1.AddArc(x + w - d1, y + h - d1, d1, d1, 0, 90);
            PolyPath1.AddLine(x + w - r1, y + h, x + r1, y + h);
            PolyPath1.AddArc(x, y + h - d1, d1, d1, 90, 90);
            PolyPath1.AddLine(x, y + h - r1, x, y + r1);
            PolyPath1.AddArc(x, y, d1, d1, 180, 90);
            using (var brush = new SolidBrush(fill)) gfx.FillPath(brush, PolyPath1);
            PolyPath1.Dispose();
        }

        /// <summary>
        /// The order of checks fixes the priority of states: tubes outside the current move order
        /// come first, then skipped, washing, no probe index, blank, and plain. The fill brushes
        /// are opaque. The alpha value only fades the outline and the logos, e.g. 40 for tubes
        /// outside the move order.
        /// </summary>
        private void DrawTube(Graphics gfx, AutoSampler2D.Rack rack, AutoSampler2D.Tube tube, float x, float y, float r, Font cached_font)
        {
            int alpha = 255;
            System.Drawing.Brush fill = null;
            if (!tube.IsInCurrentMoveorder)
            {
                fill = Brushes.LightGray;
                alpha = 40;
            }
            else if (tube.IsSkipped)
            {
                fill = Brushes.Coral;
            }
            else if (tube.IsWashing)
            {
                fill = Brushes.LightSkyBlue;
            }
            else if (!tube.HasProbeIndex)
            {
                fill = Brushes.LightGray;
                alpha = 160;
            }
            else if (tube.IsBlank)
            {
                fill = Brushes.AntiqueWhite;
            }
            else
            {
                fill = Brushes.White;
            }

            gfx.FillEllipse(fill, x - r, y - r, 2 * r, 2 * r);
            // Logos depend only on the skipped and washing flags, so a tube outside the move order
            // can still show one, faded by the low alpha.
            if (tube.IsSkipped)
            {
                DrawSkipLogo(gfx, x, y, r, alpha);
            }
            else if (tube.IsWashing)
            {
                DrawWashingLogo(gfx, x, y, r, r / 12f, alpha);
            }

            // A selected tube is shown by a 3 mm outline instead of 1 mm.
            float tube_pen_w = tube.IsSelected ? MmToPx(3M) : MmToPx(1.0M);
            using (var pen = new Pen(Color.FromArgb(alpha, Color.RoyalBlue), tube_pen_w)) gfx.DrawEllipse(pen, x - r, y - r, 2 * r, 2 * r);

            if (tube.HasProbeIndex)
            {
                // The label height is half the tube diameter but at least 6 mm. Diameter 16 gives
                // 8 mm and diameter 10 gives 6 mm, converted to pixels because the font uses
                // GraphicsUnit.Pixel.
                float probe_number_font_size = MmToPx(Math.Max(tube.Diameter / 2M, 6M));
                if (probe_number_font_size != cached_font?.Size)
                {
                    cached_font = new Font(FontFamily.GenericMonospace, probe_number_font_size, FontStyle.Bold, GraphicsUnit.Pixel);
                }
                // Probe indices are zero-based but shown from 1, so index 0 is labelled "1".
                string probe_str = $"{tube.ProbeIndex + 1}";
                SizeF font_size = gfx.MeasureString(probe_str, cached_font);
                // Centred on the tube from the measured string size, with small fixed pixel
                // nudges.
                gfx.DrawString(probe_str, cached_font, Brushes.DarkBlue,
                               x - font_size.Width / 2f + 1f,
                               y - font_size.Height / 2f + 2f);
            }
        }

        /// <summary>
        /// Draws a red X centred on the tube. Each coordinate is offset by r/(2√2), so every arm
        /// reaches r/2 from the centre along the diagonal.
        /// </summary>
        private void DrawSkipLogo(Graphics gfx, float x, float y, float r, int alpha)
        {
            float sqrt2 = (float)Math.Sqrt(2.0);
            float x1 = x - r / sqrt2 / 2f;
            float x2 = x + r / sqrt2 / 2f;
            float y1 = y - r / sqrt2 / 2f;
            float y2 = y + r / sqrt2 / 2f;
            Pen skipPen = new Pen(Color.FromArgb(alpha, Color.Red), MmToPx(3M));
            gfx.DrawLine(skipPen, x1, y1, x2, y2);
            gfx.DrawLine(skipPen, x1, y2, x2, y1);
            skipPen.Dispose();
        }

        /// <summary>
        /// Draws three wavy lines at y - r/4, y and y + r/4. Each spans 4w = r horizontally,
        /// centred on x, and rises then falls by r/8. DrawCurve with tension 0.5 smooths the five
        /// points of each line into a spline.
        /// </summary>
        private void DrawWashingLogo(Graphics gfx, float x, float y, float r, float thickess, int alpha)
        {
            float w = r / 4f;
            float x0 = x - (2 * w);
            float dy = (r / 4f);
            float dy2 = (r / 8f);
            float y1 = y - dy;
            float y2 = y;
            float y3 = y + dy;
            PointF lp01 = new PointF(x0, y1);
            PointF lp02 = new PointF(x0 + (1 * w), y1 - dy2);
            PointF lp03 = new PointF(x0 + (2 * w), y1);
            PointF lp04 = new PointF(x0 + (3 * w), y1 + dy2);
            PointF lp05 = new PointF(x0 + (4 * w), y1);
            PointF lp11 = new PointF(x0, y2);
            PointF lp12 = new PointF(x0 + (1 * w), y2 - dy2);
            PointF lp13 = new PointF(x0 + (2 * w), y2);
            PointF lp14 = new PointF(x0 + (3 * w), y2 + dy2);
            PointF lp15 = new PointF(x0 + (4 * w), y2);
            PointF lp21 = new PointF(x0, y3);
            PointF lp22 = new PointF(x0 + (1 * w), y3 - dy2);
            PointF lp23 = new PointF(x0 + (2 * w), y3);
            PointF lp24 = new PointF(x0 + (3 * w), y3 + dy2);
            PointF lp25 = new PointF(x0 + (4 * w), y3);
            PointF[] points1 = { lp01, lp02, lp03, lp04, lp05 };
            PointF[] points2 = { lp11, lp12, lp13, lp14, lp15 };
            PointF[] points3 = { lp21, lp22, lp23, lp24, lp25 };
            Pen washingPen = new Pen(Color.FromArgb(alpha, Color.Blue), thickess);
            gfx.DrawCurve(washingPen, points1, 0.5f);
            gfx.DrawCurve(washingPen, points2, 0.5f);
            gfx.DrawCurve(washingPen, points3, 0.5f);
            washingPen.Dispose();
        }

        /// <summary>
        /// Draws a crosshair whose arms run from 2.5 mm to 10 mm from the centre, leaving a gap in
        /// the middle. The circle diameter is 10/3 mm when the device is dropped and 10 mm
        /// otherwise. Nothing is drawn for a null position.
        /// </summary>
        private static void DrawDevicePosition(Graphics gfx, AutoSampler2D.DecimalPoint pos_mm, bool device_dropped)
        {
            if (pos_mm == null) return;
            float x = MmToPx(pos_mm.X);
            float y = MmToPx(pos_mm.Y);
            float w = MmToPx(10M);
            float w4 = w / 4f;
            Pen pen = new Pen(Color.FromArgb(160, Color.Green), MmToPx(2.4M));
            gfx.DrawLine(pen, x - w, y, x - w4, y);
            gfx.DrawLine(pen, x + w4, y, x + w, y);
            gfx.DrawLine(pen, x, y - w, x, y - w4);
            gfx.DrawLine(pen, x, y + w4, x, y + w);
            float d = device_dropped ? (w * 1f / 3f) : (w * 3f / 3f);
            gfx.DrawEllipse(pen, (x - d / 2f), (y - d / 2f), (d), (d));
            pen.Dispose();
        }
    }
}
