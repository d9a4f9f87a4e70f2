// Stand-in for the host program's storage kept with a spectrum (and with a probe): pictures and
// plots that plug-ins add, and XML blocks by type (StorageType.Spectr = 1329: the spectrum's own
// XML, root element "spe"). Also the host's small XML settings helper that plug-ins use on those
// blocks.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Gdi = System.Drawing.Imaging;

namespace AtomNET
{
    internal class AtomStorage
    {
        public List<object> Items = new List<object>();
        public Dictionary<int, string> Xml = new Dictionary<int, string>();

        public string GetXml(int type) => Xml.TryGetValue(type, out var xml) ? xml : type == (int)StorageType.Spectr ? "<spe />" : null;

        public AtomStorage Copy() => new AtomStorage { Items = new List<object>(Items), Xml = new Dictionary<int, string>(Xml) };
    }

    public class PictureForStorage_Net : IDisposable
    {
        public enum ImageFormat { PNG, JPEG, eTIFF }

        /// <summary>Tag of a picture item (STORAGE_AddItem_*).</summary>
        public const int Tag_Picture = 1;

        public Bitmap Bitmap { get; private set; }
        public ImageFormat Format { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Comment { get; set; }
        public string GroupName { get; set; }
        public string GroupTitle { get; set; }
        public string SourceInternalName { get; set; }
        public string SourceTitle { get; set; }
        public DateTime DateAndTime { get; set; }
        internal int Level;

        public void SetBitmap(Bitmap bitmap) { Bitmap = bitmap == null ? null : new Bitmap(bitmap); }

        private static Gdi.ImageFormat ToGdi(ImageFormat format) =>
            format == ImageFormat.JPEG ? Gdi.ImageFormat.Jpeg : format == ImageFormat.eTIFF ? Gdi.ImageFormat.Tiff : Gdi.ImageFormat.Png;

        /// <summary>True when pictures can be stored in the format (an encoder for it is installed).</summary>
        public static bool IsFormatSupported(ImageFormat format) =>
            Gdi.ImageCodecInfo.GetImageEncoders().Any(e => e.FormatID == ToGdi(format).Guid);

        /// <summary>The copy the storage keeps: the picture encoded in its format and read back.</summary>
        internal PictureForStorage_Net Stored(int level)
        {
            var copy = (PictureForStorage_Net)MemberwiseClone();
            copy.Level = level;
            if (Bitmap != null)
                using (var stream = new MemoryStream())
                {
                    Bitmap.Save(stream, ToGdi(Format));
                    using (var saved = new Bitmap(stream)) copy.Bitmap = new Bitmap(saved);
                }
            return copy;
        }

        public void Dispose()
        {
            Bitmap?.Dispose();
            Bitmap = null;
        }
    }

    public class PlotForStorage_Net
    {
        /// <summary>Tag of a plot item (STORAGE_AddItem_*).</summary>
        public const int Tag_Plot = 2;

        internal List<(double X, double Y)> Points = new List<(double X, double Y)>();
        public string Name { get; set; }
        public string Title { get; set; }
        public string Comment { get; set; }
        public string XTitle { get; set; }
        public string YTitle { get; set; }
        public string SourceInternalName { get; set; }
        public string SourceTitle { get; set; }
        public DateTime DateAndTime { get; set; }
        internal int Level;

        public void AddPoint(double x, double y) { Points.Add((x, y)); }
        public void ClearAllPoints() { Points.Clear(); }

        internal PlotForStorage_Net Stored(int level)
        {
            var copy = (PlotForStorage_Net)MemberwiseClone();
            copy.Points = new List<(double X, double Y)>(Points);
            copy.Level = level;
            return copy;
        }
    }

    /// <summary>
    /// Stand-in for the host's native collection of the items stored with the current spectrum (an
    /// older panel holds a pointer to it): a view of the pictures kept with the current document's
    /// current spectrum.
    /// </summary>
    public struct CItemForStorageCollection
    {
        private static List<PictureForStorage_Net> Pictures =>
            MiddleMan.Doc.CurrentSpectrum?.Storage.Items.OfType<PictureForStorage_Net>().ToList() ?? new List<PictureForStorage_Net>();

        public int Count => Pictures.Count;
        public PictureForStorage_Net this[int index] => Pictures[index];
    }

    /// <summary>Stand-in for the host's XML settings helper: values under slash-separated paths below the root element.</summary>
    public class XMLSettingsNet
    {
        private XmlDocument _xml;

        public bool LoadFromString(string text)
        {
            try
            {
                var xml = new XmlDocument();
                xml.LoadXml(text);
                _xml = xml;
                return true;
            }
            catch (XmlException) { return false; }
        }

        public string GetString(string path) => Node(path, false)?.InnerText;
        public void Set(string path, string value) { Node(path, true).InnerText = value; }
        public string SaveToString() => _xml?.OuterXml;
        public void Destroy() { _xml = null; }

        private XmlNode Node(string path, bool create)
        {
            XmlNode node = _xml?.DocumentElement;
            foreach (string name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (node == null) return null;
                node = node[name] ?? (create ? node.AppendChild(_xml.CreateElement(name)) : null);
            }
            return node;
        }
    }
}
