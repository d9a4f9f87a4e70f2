// Stand-in for the in-house BitmapDecorator that AutoWL's CalibrationStatusDrawer.Draw2D paints a
// 2D scan with: sets pixels of a bitmap for as long as it is held.
using System;
using System.Drawing;

namespace Atom.Forensics.Raman500Instrument.Calibration
{
    public sealed class BitmapDecorator : IDisposable
    {
        private Bitmap _bitmap;

        public BitmapDecorator(Bitmap bitmap)
        {
            _bitmap = bitmap;
        }

        public void SetPixel(int x, int y, Color color)
        {
            _bitmap.SetPixel(x, y, color);
        }

        public void Dispose()
        {
            _bitmap = null;
        }
    }
}
