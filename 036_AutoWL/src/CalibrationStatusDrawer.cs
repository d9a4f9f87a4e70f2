/*
 * Renders the live progress of a calibrator's current scan into a WPF Image, driven by a WinForms
 * timer. Each tick swaps in any calibrator assigned through the Calibrator property and fetches
 * the current scan status. When the status object changes, Reset prepares a WriteableBitmap plus a
 * GDI+ Bitmap and Graphics over the same back buffer. A 1D status is drawn as a polyline with
 * median and peak-threshold guides, extending only the newly computed index range; a 2D status is
 * recolored pixel by pixel through a 256-entry palette. The static Draw2D and Draw2DImageSource
 * helpers apply the same palette mapping outside the timer loop.
 */
using Atom.Forensics.Raman500Instrument.Calibration;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using FDColor = System.Drawing.Color;
using WBImage = System.Windows.Controls.Image;

namespace AutoWL
{
    public class CalibrationStatusDrawer
    {
        /// <summary>
        /// Calibrator currently being drawn; it is replaced only in Init, which the tick calls
        /// before drawing, so a swap never lands in the middle of a frame.
        /// </summary>
        private Calibrator _calibrator;
        /// <summary>
        /// Pending calibrator set through the property; the next tick compares it with _calibrator
        /// and calls Init when they differ.
        /// </summary>
        private Calibrator _newCalibrator;

        public Calibrator Calibrator
        {
            get { return _newCalibrator; }
            set
            {
                if (_newCalibrator != value)
                {
                    _newCalibrator = value;
                }
            }
        }

        /// <summary>
        /// Starts or stops polling, and drawing happens only while the timer runs. The WinForms
        /// timer raises Tick through the message loop, so all drawing runs on the UI thread.
        /// </summary>
        public bool IsStarted
        {
            get { return _timer.Enabled; }
            set
            {
                if (_timer.Enabled != value)
                {
                    if (value)
                        _timer.Start();
                    else
                        _timer.Stop();
                }
            }
        }

        /// <summary>
        /// Loads the palette once from the first pixel row of the resource image. The width must be
        /// 256 because Draw2D maps values to indices 0 to 255.
        /// </summary>
        static CalibrationStatusDrawer()
        {
            var palette = Properties.Resources.RainbowPalette;
            if (palette.Width != 256)
            {
                throw new Exception("Width of palette image should be equal to 256.");
            }
            PaletteColors = new Color[palette.Width];
            for (int i = 0; i < palette.Width; i++)
            {
                PaletteColors[i] = palette.GetPixel(i, 0);
            }
        }

        /// <summary>
        /// Shared setup for the public constructors: a 5 ms timer, created stopped, whose Tick
        /// drives all drawing.
        /// </summary>
        private CalibrationStatusDrawer()
        {
            _tick = 0;
            _timer = new Timer();
            _timer.Interval = TimerInterval;
            _timer.Tick += _timer_Tick;
        }

        public CalibrationStatusDrawer(Calibrator calibrator, PictureBox pictureBox)
            : this()
        {
            throw new NotSupportedException();
        }

        public CalibrationStatusDrawer(Calibrator calibrator, WBImage image)
            : this(image)
        {
            Init(calibrator);
        }

        /// <summary>
        /// With no calibrator, nothing is drawn until Calibrator is assigned and a tick picks it
        /// up; IsStarted must also be set to true.
        /// </summary>
        public CalibrationStatusDrawer(WBImage image)
            : this()
        {
            _image = image;
        }

        /// <summary>
        /// Dropping both WriteableBitmaps makes the next Reset allocate fresh ones for the new
        /// calibrator.
        /// </summary>
        private void Init(Calibrator calibrator)
        {
            _wbFor1D = null;
            _wbFor2D = null;
            _calibrator = calibrator;
            _newCalibrator = calibrator;
        }

        /// <summary>
        /// _tick counts only the ticks that drew, and it feeds the latency modulus in
        /// DrawAndRefresh.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            if (_newCalibrator != _calibrator)
            {
                Init(_newCalibrator);
            }
            if (_calibrator != null)
            {
                DrawAndRefresh(false);
                _tick++;
            }
        }

        /// <summary>
        /// The tick passes force as false; with force true, a null status still redraws the last 1D
        /// or 2D state. A status object different from the last one triggers Reset, which picks the
        /// 1D or 2D path. With both latencies at 1, every tick redraws.
        /// </summary>
        private void DrawAndRefresh(bool force)
        {
            ScanStatus status = _calibrator.GetCurrentScanStatus();
            if (status == null)
            {
                if (!force) return;
            }
            else if (_status != status)
            {
                Reset(status);
            }

            if (_status1D != null)
            {
                if (force || _tick % Status1DLatency == 0)
                {
                    // _bitmapFor1D shares _wbFor1D's back buffer, so GDI+ draws straight into it.
                    // Locking before drawing and adding the dirty rectangle before Unlock make WPF
                    // show the new pixels.
                    _wbFor1D.Lock();
                    Draw1D();
                    _wbFor1D.AddDirtyRect(new System.Windows.Int32Rect(0, 0, _wbFor1D.PixelWidth, _wbFor1D.PixelHeight));
                    _wbFor1D.Unlock();
                }
            }
            else if (_status2D != null)
            {
                if (force || _tick % Status2DLatency == 0)
                {
                    _wbFor2D.Lock();
                    Draw2D();
                    _wbFor2D.AddDirtyRect(new System.Windows.Int32Rect(0, 0, _wbFor2D.PixelWidth, _wbFor2D.PixelHeight));
                    _wbFor2D.Unlock();
                }
            }
            else
            {
                throw new NotImplementedException();
            }

        }

        #region 1D
        /// <summary>
        /// Draws segments between consecutive samples of the computed range. After the first pass
        /// it draws only the parts outside the span recorded by the previous call, so existing
        /// lines are not redrawn. A negative index clears that record, so the next valid range is
        /// drawn in full. Example: previous span 10..20 and new span 5..30 draws the segments
        /// ending at indices 6 to 10 and 20 to 29.
        /// </summary>
        private void Draw1D()
        {
            double factorX = ComputeFactorX1D();
            double factorY = ComputeFactorY1D();
            int from = _status1D.ComputedStartIndex;
            int to = _status1D.ComputedFinishIndex;

            if (from < 0 || to < 0)
            {
                _drawed1DStartIndex = -1;
                _drawed1DFinishIndex = -1;
                return;
            }
            if (_drawed1DStartIndex < 0 || _drawed1DFinishIndex < 0)
            {
                for (int i = from + 1; i < to; i++)
                {
                    DrawLineFor1D(factorX, factorY, i - 1, _status1D.Values[i - 1], i, _status1D.Values[i]);
                }
            }
            else
            {
                for (int i = from + 1; i <= _drawed1DStartIndex; i++)
                {
                    DrawLineFor1D(factorX, factorY, i - 1, _status1D.Values[i - 1], i, _status1D.Values[i]);
                }
                for (int i = _drawed1DFinishIndex; i < to; i++)
                {
                    DrawLineFor1D(factorX, factorY, i - 1, _status1D.Values[i - 1], i, _status1D.Values[i]);
                }
            }
            _drawed1DStartIndex = from;
            _drawed1DFinishIndex = to;
        }

        private void DrawMedian()
        {
            var factorY = ComputeFactorY1D();
            var y = (float)(_status1D.RoughMedian * factorY);
            DrawLineFor1DCore(Median1DPen,
                0, y,
                _bitmapFor1D.Width - 1, y);
        }

        private void DrawPeakThreshold()
        {
            var factorY = ComputeFactorY1D();
            var y = (float)(_status1D.PeakThreshold * factorY);
            DrawLineFor1DCore(PeakThreshold1DPen,
                0, y,
                _bitmapFor1D.Width - 1, y);
        }

        /// <summary>
        /// A segment is red when its left sample exceeds the configured multiple of the rough
        /// median: median 100 and factor 3 make a sample of 350 red. With no median, every segment
        /// is white.
        /// </summary>
        private void DrawLineFor1D(double factorX, double factorY, double x1, double y1, double x2, double y2)
        {
            var peak = !double.IsNaN(_status1D.RoughMedian) && y1 / _status1D.RoughMedian > _calibrator.Context.Settings.First1DIterationPeakFactor;
            DrawLineFor1DCore(peak ? Peak1DPen : Normal1DPen,
                (float)(x1 * factorX), (float)(y1 * factorY),
                (float)(x2 * factorX), (float)(y2 * factorY));
        }

        /// <summary>
        /// Subtracting from the bitmap height flips the axis so that larger values appear higher.
        /// Segments with any NaN coordinate are skipped.
        /// </summary>
        private void DrawLineFor1DCore(Pen pen, double x1, double y1, double x2, double y2)
        {
            if (!double.IsNaN(x1) && !double.IsNaN(y1) && !double.IsNaN(x2) && !double.IsNaN(y2))
            {
                _g.DrawLine(pen,
                    (float)x1, (float)(_bitmapFor1D.Height - y1),
                    (float)x2, (float)(_bitmapFor1D.Height - y2));
            }
        }
        #endregion

        #region 2D
        private void Draw2D()
        {
            Draw2D(_bitmapFor2D, _status2D.Values, _status2D.RoughMinimum, _status2D.RoughMaximum);
        }
        #endregion

        /// <summary>
        /// Called when the status object changes. Each WriteableBitmap is created once per
        /// calibrator and then reused. The 2D one takes its size from the first 2D status's Values,
        /// and Draw2D requires later data to match that size. The Graphics is recreated for
        /// whichever bitmap is active, the background is cleared, and the Image is pointed at that
        /// bitmap.
        /// </summary>
        private void Reset(ScanStatus status)
        {
            _status = status;
            _status1D = status as ScanStatus1D;
            _status2D = status as ScanStatus2D;
            #region 1D
            _drawed1DStartIndex = -1;
            _drawed1DFinishIndex = -1;
            if (_status1D != null)
            {
                if (_wbFor1D == null)
                {
                    _wbFor1D = new System.Windows.Media.Imaging.WriteableBitmap(Image1DWidth, Image1DHeight, 96, 96, System.Windows.Media.PixelFormats.Pbgra32, null);
                    _bitmapFor1D = new Bitmap(_wbFor1D.PixelWidth, _wbFor1D.PixelHeight, _wbFor1D.BackBufferStride, PixelFormat.Format32bppPArgb, _wbFor1D.BackBuffer);
                }
                if (_g != null) _g.Dispose();
                _g = Graphics.FromImage(_bitmapFor1D);
                _g.Clear(BackColor);
                _image.Source = _wbFor1D;
            }
            #endregion

            #region 2D
            else if (_status2D != null)
            {
                if (_wbFor2D == null)
                {
                    _wbFor2D = new System.Windows.Media.Imaging.WriteableBitmap(_status2D.Values.GetLength(0), _status2D.Values.GetLength(1), 96, 96, Image2DPixelFormat, null);
                    _bitmapFor2D = new Bitmap(_wbFor2D.PixelWidth, _wbFor2D.PixelHeight, _wbFor2D.BackBufferStride, PixelFormat.Format32bppPArgb, _wbFor2D.BackBuffer);
                }
                if (_g != null) _g.Dispose();
                _g = Graphics.FromImage(_bitmapFor2D);
                _g.Clear(BackColor);
                _image.Source = _wbFor2D;
            }
            #endregion

            // The guide lines need the median; without it a text label is drawn instead, and the
            // 1D vertical scale falls back to RoughMaximum.
            if (_status1D != null)
            {
                if (double.IsNaN(_status1D.RoughMedian))
                {
                    using (var font = new Font("Arial", 30))
                        _g.DrawString("median", font, Brushes.White, 20, 20);
                }
                else
                {
                    DrawMedian();
                    DrawPeakThreshold();
                }
            }
        }

        /// <summary>
        /// Maps a sample index to pixels: 1024 values across 256 pixels gives 0.25.
        /// </summary>
        private double ComputeFactorX1D()
        {
            return 1d * _bitmapFor1D.Width / _status1D.Values.Length;
        }

        /// <summary>
        /// With both median and threshold known, the scale makes the gap between them span 30% of
        /// the height. Height 256, median 100 and threshold 500 give 0.192, placing the median
        /// about 19 pixels and the threshold about 96 pixels above the bottom. Otherwise the
        /// maximum fills the height.
        /// </summary>
        private double ComputeFactorY1D()
        {
            if (!double.IsNaN(_status1D.PeakThreshold) && !double.IsNaN(_status1D.RoughMedian))
            {
                return (0.3 * _bitmapFor1D.Height / (_status1D.PeakThreshold - _status1D.RoughMedian));
            }
            else
            {
                return (_bitmapFor1D.Height / _status1D.RoughMaximum);
            }
        }

        public static System.Drawing.Image Draw2D(double[,] data, double min, double max)
        {
            var w = data.GetLength(0);
            var h = data.GetLength(1);
            var bmp = new Bitmap(w, h);
            Draw2D(bmp, data, min, max);
            return bmp;
        }

        /// <summary>
        /// The data is indexed [x, y]. Each value maps linearly to a palette index clamped to
        /// 0..255, and equal min and max map everything to index 0. Example: min 10, max 20 and
        /// value 15 give 127.
        /// </summary>
        public static System.Drawing.Image Draw2D(Bitmap bmp, double[,] data, double min, double max)
        {
            int w = data.GetLength(0);
            int h = data.GetLength(1);
            if (w != bmp.Width || h != bmp.Height)
            {
                throw new Exception("Bitmap size and size of calibration status data are not match.");
            }
            using (var bmpData = new BitmapDecorator(bmp))
            {
                double avg = (max - min);
                int index;
                for (int i = 0; i < h; i++)
                {
                    for (int j = 0; j < w; j++)
                    {
                        index = avg == 0 ? 0 : (int)(255 * (data[j, i] - min) / avg);
                        if (index > 255)
                        {
                            index = 255;
                        }
                        else if (index < 0)
                        {
                            index = 0;
                        }
                        bmpData.SetPixel(j, i,
                            PaletteColors[index]
                        );
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// Uses the same mapping as Draw2D but writes pixels straight into a new WriteableBitmap.
        /// The pointer advances one pixel at a time through the rows in memory order.
        /// </summary>
        public static unsafe System.Windows.Media.ImageSource Draw2DImageSource(double[,] data, double min, double max)
        {
            var w = data.GetLength(0);
            var h = data.GetLength(1);
            var wb = new System.Windows.Media.Imaging.WriteableBitmap(w, h, 96, 96, Image2DPixelFormat, null);
            wb.Lock();

            double avg = (max - min);
            int index;
            FDColor color;
            int* iptr = (int*)wb.BackBuffer.ToPointer();
            for (int i = 0; i < h; i++)
            {
                for (int j = 0; j < w; j++)
                {
                    index = avg == 0 ? 0 : (int)(255 * (data[j, i] - min) / avg);
                    if (index > 255)
                    {
                        index = 255;
                    }
                    else if (index < 0)
                    {
                        index = 0;
                    }
                    // Red, green and blue go to bits 16, 8 and 0 of each int, so blue is lowest,
                    // matching the byte order Pbgra32 keeps in memory on little-endian hardware.
                    color = PaletteColors[index];
                    *iptr = -16777216 + (color.R << 16) + (color.G << 8) + color.B;
                    iptr++;
                }
            }

            wb.AddDirtyRect(new System.Windows.Int32Rect(0, 0, wb.PixelWidth, wb.PixelHeight));
            wb.Unlock();
            return wb;
        }

        private static readonly Color[] PaletteColors;
        /// <summary>
        /// Redraws on every Nth tick that draws; a value of 1 redraws on each one.
        /// </summary>
        private const int Status1DLatency = 1;
        private const int Status2DLatency = 1;
        private const int TimerInterval = 5;
        private static readonly Color BackColor = Color.Black;
        private static readonly Pen Normal1DPen = new Pen(Color.White, 8);
        private static readonly Pen Peak1DPen = new Pen(Color.Red, 8);
        private static readonly Pen Median1DPen = new Pen(Color.Red, 8);
        private static readonly Pen PeakThreshold1DPen = new Pen(Color.LightGreen, 8);
        private const int Image1DWidth = 256;
        private const int Image1DHeight = 256;
        private static readonly System.Windows.Media.PixelFormat Image2DPixelFormat = System.Windows.Media.PixelFormats.Pbgra32;

        /// <summary>
        /// Index range drawn by the last Draw1D call, or -1 when the next call must draw the whole
        /// range.
        /// </summary>
        private int _drawed1DStartIndex;
        private int _drawed1DFinishIndex;

        private int _tick;
        private Timer _timer;
        private WBImage _image;
        private System.Windows.Media.Imaging.WriteableBitmap _wbFor1D;
        private System.Windows.Media.Imaging.WriteableBitmap _wbFor2D;
        private Bitmap _bitmapFor1D;
        private Bitmap _bitmapFor2D;
        /// <summary>
        /// Drawing surface over whichever bitmap the current status uses; it is disposed and
        /// recreated on each Reset.
        /// </summary>
        private Graphics _g;
        private ScanStatus _status;
        private ScanStatus1D _status1D;
        private ScanStatus2D _status2D;
    }
}
