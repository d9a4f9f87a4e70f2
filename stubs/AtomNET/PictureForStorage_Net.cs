// Stand-in for the host program's picture stored with a spectrum.
using System.Drawing;

namespace AtomNET
{
    public class PictureForStorage_Net
    {
        public Bitmap Bitmap { get; private set; }
        public void SetBitmap(Bitmap bitmap) { Bitmap = bitmap; }
    }
}
