/*
 * Holds the camera, zoom, image-saving and option settings and moves them to and from an XML file.
 * SaveToFile writes every field under fixed slash-separated paths together with the current format
 * version. LoadFromFile reads the same paths back, but reads each group only when the file's
 * version is new enough; otherwise it resets the group or leaves it as it was. Two helpers parse
 * numbers and booleans that older files may store differently. Clone gives a copy whose resolution
 * and video input objects are separate from the original.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.IO;
using System.Globalization; //<- для CultureInfo

using Camera_NET;
using DirectShowLib;
using Stuff;

namespace CameraGUI
{
    public class Config
    {
        /// <summary>
        /// Frame size requested from the camera; 640x480 is also what LoadFromFile sets for files
        /// older than FormatVersion_002.
        /// </summary>
        public Camera_NET.Resolution CameraResolution = new Camera_NET.Resolution(640, 480);
        public string CameraName;
        public int CameraIndexInSameNames;
        public VideoInput VideoInput = VideoInput.Default;
        /// <summary>
        /// Cast to int when saved; files older than FormatVersion_005 load it as the value 0.
        /// </summary>
        public AnalogVideoStandard TVMode;

        /// <summary>
        /// Decimal here but written to XML as a double and read back through
        /// ReadDoubleAllowingComma, so precision beyond double is not kept across a save and load.
        /// </summary>
        public decimal SaveImages_Start = 0.0M;
        public decimal SaveImages_Interval = 1.0M;
        public bool SaveOnlyZoomedArea;
        public bool SnapshotOutput;

        public bool ForbidZooming;
        public bool IsZoomed;
        /// <summary>
        /// Saved as four separate left, right, top and bottom doubles; read back only from files of
        /// FormatVersion_003 or newer.
        /// </summary>
        public NormalizedRect MouseSelectionRect = new NormalizedRect(0.0f, 0.0f, 0.0f, 0.0f);
        public bool ShowWindowWhileSaving = true;
        public string ImageTitle = string.Empty;

        #region Создание и загрузка конфигурации

        /// <summary>
        /// Makes a shallow copy with MemberwiseClone, then replaces the resolution and video input
        /// with their own Clone results (null stays null), so changing those objects on the copy
        /// does not reach this instance.
        /// </summary>
        public Config Clone ()
        {
            var clone = (Config)this.MemberwiseClone ();
            clone.CameraResolution = CameraResolution?.Clone ();
            clone.VideoInput = VideoInput?.Clone ();
            return clone;
        }

        /// <summary>
        /// Fills an XMLAdvancedNet tree with every field, reparses its text with XDocument and
        /// saves that to filepath, overwriting an existing file. The paths must match those in
        /// LoadFromFile, and the version written is CurrentFormatVersion. Any exception is rethrown
        /// to the caller.
        /// </summary>
        public void SaveToFile (string filepath)
        {
            try {

                var xml = new XMLAdvanced_Net.XMLAdvancedNet ();

                xml.SetRaw ("version",                                   CurrentFormatVersion);

                xml.SetRaw ("cameras/main_camera/name",                  CameraName);
                xml.SetRaw ("cameras/main_camera/index_in_same_names",   CameraIndexInSameNames);
                xml.SetRaw ("cameras/main_camera/resolution/width",      CameraResolution.Width);
                xml.SetRaw ("cameras/main_camera/resolution/height",     CameraResolution.Height);
                xml.SetRaw ("cameras/main_camera/video_input/index",     VideoInput.Index);
                xml.SetRaw ("cameras/main_camera/video_input/type",      (int)VideoInput.Type);
                xml.SetRaw ("cameras/main_camera/tv_mode",               (int)TVMode);
                xml.SetRaw ("cameras/main_camera/zoom/zoomed",           IsZoomed);
                xml.SetRaw ("cameras/main_camera/zoom/rect/left",        (double)MouseSelectionRect.left);
                xml.SetRaw ("cameras/main_camera/zoom/rect/right",       (double)MouseSelectionRect.right);
                xml.SetRaw ("cameras/main_camera/zoom/rect/top",         (double)MouseSelectionRect.top);
                xml.SetRaw ("cameras/main_camera/zoom/rect/bottom",      (double)MouseSelectionRect.bottom);

                xml.SetRaw ("save_images/start",                         (double)SaveImages_Start);
                xml.SetRaw ("save_images/interval",                      (double)SaveImages_Interval);
                xml.SetRaw ("save_images/only_zoomed",                   SaveOnlyZoomedArea);
                xml.SetRaw ("save_images/snapshot_output",               SnapshotOutput);

                xml.SetRaw ("options/forbid_zooming",                    ForbidZooming);
                // The key name differs from the field name, but LoadFromFile reads the same key,
                // so the two must change together.
                xml.SetRaw ("options/slow_window_while_saving",          ShowWindowWhileSaving);
                xml.SetRaw ("options/image_title",                       ImageTitle);

                // XDocument.Save writes the parsed tree to the path as indented XML.
                var doc = XDocument.Parse (xml.SaveMainToString ());
                doc.Save (filepath);

            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the whole file, checks its version and then overwrites fields group by group. A
        /// parse failure throws partway through, so fields assigned before the failure keep their
        /// new values and the object can end half updated.
        /// </summary>
        public void LoadFromFile (string filepath)
        {
            try {

                string main = File.ReadAllText (filepath);

                var xml = new XMLAdvanced_Net.XMLAdvancedNet ();
                xml.LoadFromStringUnrooted (main, string.Empty);

                string version_str = xml.GetString ("version");
                decimal version = 0;

                // A missing or non-numeric version stops the load before any field changes.
                if (!version_str.StringToDecimal (out version)) {
                    throw new Exception (string.Format (@"Файл конфигурации имеет некорректную версию: {0}", version_str)); //%language
                }
                // Files with a version newer than this code supports are refused. Saved files
                // carry 7, which passes every FormatVersion_00x check below because all of those
                // are under 1.
                if (version > CurrentFormatVersion) {
                    throw new Exception (string.Format (@"Файл конфигурации имеет неподдерживаемую версию: {0}", version)); //%language
                }

                CameraName = xml.GetString ("cameras/main_camera/name");
                CameraIndexInSameNames = xml.GetInt ("cameras/main_camera/index_in_same_names");

                // Example: a file with version 0.01 gets 640x480, the default video input and
                // TVMode 0. Its zoom, only-zoomed, snapshot output and option fields are not read
                // and keep whatever this instance held.
                if (version >= FormatVersion_002) {
                    int width  = xml.GetInt ("cameras/main_camera/resolution/width");
                    int height = xml.GetInt ("cameras/main_camera/resolution/height");
                    CameraResolution = new Camera_NET.Resolution (width, height);
                } else {
                    CameraResolution = new Camera_NET.Resolution (640, 480);    //<- Должно соответствовать старому поведению CameraResolution по умолчанию
                }

                if (version >= FormatVersion_004) {
                    int index = xml.GetInt ("cameras/main_camera/video_input/index");
                    int type  = xml.GetInt ("cameras/main_camera/video_input/type");
                    VideoInput = new VideoInput (index, (PhysicalConnectorType)type);
                } else {
                    VideoInput = VideoInput.Default; //<- Должно соответствовать старому поведению VideoInput по умолчанию
                }

                if (version >= FormatVersion_005) {
                    TVMode = (AnalogVideoStandard)xml.GetInt ("cameras/main_camera/tv_mode");
                } else {
                    TVMode = (AnalogVideoStandard)0; //<- Может соответствовать старому поведению TVMode по умолчанию
                }

                if (version >= FormatVersion_003) {
                    IsZoomed  = ReadOldFormatBool     (xml, "cameras/main_camera/zoom/zoomed");
                    // Read through ReadDoubleAllowingComma so that values using a comma as the
                    // separator are accepted.
                    float x1  = (float)ReadDoubleAllowingComma  (xml, "cameras/main_camera/zoom/rect/left");
                    float x2  = (float)ReadDoubleAllowingComma  (xml, "cameras/main_camera/zoom/rect/right");
                    float y1  = (float)ReadDoubleAllowingComma  (xml, "cameras/main_camera/zoom/rect/top");
                    float y2  = (float)ReadDoubleAllowingComma  (xml, "cameras/main_camera/zoom/rect/bottom");
                    MouseSelectionRect = new NormalizedRect (x1, y1, x2, y2);
                }

                // Read for every version, so these two paths must exist even in the oldest files.
                SaveImages_Start          = (decimal)ReadDoubleAllowingComma  (xml, "save_images/start");
                SaveImages_Interval       = (decimal)ReadDoubleAllowingComma  (xml, "save_images/interval");

                if (version >= FormatVersion_003) {
                    SaveOnlyZoomedArea    = ReadOldFormatBool     (xml, "save_images/only_zoomed");
                }

                if (version >= FormatVersion_006) {
                    SnapshotOutput        = ReadOldFormatBool     (xml, "save_images/snapshot_output");
                }

                if (version >= FormatVersion_003) {
                    ForbidZooming         = ReadOldFormatBool     (xml, "options/forbid_zooming");
                    ShowWindowWhileSaving = ReadOldFormatBool     (xml, "options/slow_window_while_saving");
                    ImageTitle            = xml.GetString ("options/image_title");
                }
            } catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// The older format numbers are decimals below one, while the current one is the integer 7.
        /// The comparisons in LoadFromFile still order them correctly because the int converts to
        /// decimal and 7 exceeds every older value.
        /// </summary>
        public static readonly decimal FormatVersion_001 = 0.01M; //последняя v0.0.1.5_cheap
        public static readonly decimal FormatVersion_002 = 0.02M; //у v0.0.1.6 CROP и v0.0.1.x release она же
        public static readonly decimal FormatVersion_003 = 0.03M; //у v0.0.2.x далее, она же. Поместил зум в конфигурацию, добавил опциональный заголовок снимков
        public static readonly decimal FormatVersion_004 = 0.04M; //у v0.0.3.x далее. Добавил способ получения видео в конфигурацию
        public static readonly decimal FormatVersion_005 = 0.05M; //у v0.0.3.3.tweak_kolenke_v1 и далее = последней. Добавил выбор стандарта TV сигнала в конфигурацию
        public static readonly decimal FormatVersion_006 = 0.06M; //у v0.0.3.3.tweak_kolenke_v2 и далее = последней. Добавил пакетный способ сохранения

        public static readonly int FormatVersion_7 = 7;
        public static readonly int CurrentFormatVersion = FormatVersion_7;

        #endregion

        #region Небольшой код чтения, чтобы не дублировать в одном методе

        /// <summary>
        /// Reads the text at path and turns every comma into a dot, for example "0,25" into "0.25",
        /// then parses it with StringToDouble. A failure throws FormatException naming the
        /// processed text.
        /// </summary>
        protected static double ReadDoubleAllowingComma (XMLAdvanced_Net.XMLAdvancedNet xml, string path )
        {
            string text = xml.GetString (path);
            text = text.Replace (',', '.');

            double value;
            if (!text.StringToDouble (out value)) {
                throw new FormatException (string.Format (@"String value {0} was not converted to a number", text));
            }
            return value;
        }

        /// <summary>
        /// First tries Convert.ToBoolean on the stored text, which accepts "True" or "False" in any
        /// letter case. Any other text makes it throw, and the value is then read with xml.GetBool
        /// instead, whose exceptions reach the caller.
        /// </summary>
        protected static bool ReadOldFormatBool (XMLAdvanced_Net.XMLAdvancedNet xml, string path)
        {
            try {
                return Convert.ToBoolean (xml.GetString (path));
            } catch {}
            return xml.GetBool (path);
        }

        #endregion

    }

}
