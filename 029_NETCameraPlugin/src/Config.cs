/*
 * Holds one camera capture setup in public fields, copies it with Clone and moves it to and from
 * an XML file. SaveToFile always writes the current format version, and LoadFromFile accepts
 * versions 0.01 to 0.05. When LoadFromFile reads an older file, it fills the fields that format
 * lacks with defaults, or leaves them unchanged. Decimal values always go through a shared
 * NumberFormatInfo whose decimal separator is ".", so files read the same under any culture. That
 * provider is created in the constructor, which must run before any save or load.
 */
using System;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Imaging;
using AtomCC.Plugins;
using AtomCC.Logging;
using Camera_NET;
using DS = DirectShowLib; 
using Button = System.Windows.Forms.Button;

namespace NET_CameraPlugin {
    /// <summary>
    /// Класс для управления конфигурационным файлом.
    /// </summary>
    public class Config {
        /// <summary>
        /// Версия формата конфигурационного файла.
        /// Во всех форматах разделитель точки - точка.
        /// </summary>        
        public static decimal FormatVersion_001 = (decimal)0.01;
        /// <summary>
        /// Each format version adds data to the file: 0.02 adds the resolution, 0.03 adds zoom,
        /// only_zoomed and the options, 0.04 adds the video input and 0.05 adds the TV mode.
        /// LoadFromFile tests these values with &gt;= to decide which elements it reads.
        /// </summary>
        public static decimal FormatVersion_002 = (decimal)0.02;
        public static decimal FormatVersion_003 = (decimal)0.03;
        public static decimal FormatVersion_004 = (decimal)0.04;
        public static decimal FormatVersion_005 = (decimal)0.05;
        /// <summary>
        /// SaveToFile always stamps this value. A new format needs a new constant, this alias moved
        /// to it, and a new branch and version check in LoadFromFile.
        /// </summary>
        public static decimal FormatVersion_Current = FormatVersion_005;                
        /// <summary>
        /// Название камеры
        /// </summary>
        public string m_sCameraName;
        /// <summary>
        /// Номер камеры в списке с одинковыми именами. Основное назначение - во время загрузки списка доступных камер, если камеры имеют одинковые имена, 
        /// тогда сначало осуществляется поиск по имени, а потом по порядковому номеру среди однотипных имен.
        /// </summary>        
        public int m_iCameraIndexInSameNames;
        /// <summary>
        /// Номер изображения, начиная с которого осуществляется захват. Имеет тип decimal, поэтому при сохранении в файл нужно явно задавать разделитель целой и дробной части.
        /// </summary>
        public decimal m_iSaveImages_Start;
        /// <summary>
        /// Интервал времени в секундах между последовательными снимками. Имеет тип decimal, поэтому при сохранении в файл нужно явно задавать разделитель целой и дробной части.
        /// </summary>
        public decimal m_iSaveImages_Interval;
        /// <summary>
        /// Сохранять только увеличенный участок.
        /// </summary>
        public bool m_bSaveOnlyZoomedArea;
        /// <summary>
        /// Разрешение камеры.
        /// </summary>
        public Resolution m_pCameraResolution;
        /// <summary>
        /// Запрещать увеличение изображения в окне предпросмотра.
        /// </summary>
        public bool m_bForbidZooming;
        /// <summary>
        /// Изображение в окне предпросмотра увеличено.
        /// </summary>
        public bool m_bZoomed;
        /// <summary>
        /// Нормализованные координаты увеличенного изображения.
        /// </summary>
        public DS.NormalizedRect m_MouseSelectionRect;
        /// <summary>
        /// Показывать окно просмотра во время захвата.
        /// </summary>
        public bool m_bShowWindowWhileSaving;
        /// <summary>
        /// Заголовок, рисуемый внизу каждого получаемого изображения.
        /// </summary>
        public string m_sImageTitle;
        /// <summary>
        /// Информация по видеовходу камеры.
        /// </summary>
        public VideoInput m_VideoInput;
        /// <summary>
        /// Выбранный режим телевизионного входа камеры.
        /// </summary>
        public DS.AnalogVideoStandard m_TVMode;
        /// <summary>
        /// Формат разделителя целой и дробной чати чисел.
        /// </summary>
        protected System.Globalization.NumberFormatInfo m_NumberProvider;

        /// <summary>
        /// These defaults are what LoadFromFile keeps for the fields that files older than 0.03 do
        /// not contain.
        /// </summary>
        public Config() {
                        m_sCameraName = String.Empty;
            m_iCameraIndexInSameNames = 0;
            // The fixed "." separator makes DecimalToString and StringToDecimal give the same text
            // on every machine, so 1.5 is written as "1.5" even where the culture uses a comma.
            m_NumberProvider = new System.Globalization.NumberFormatInfo();
            m_NumberProvider.NumberDecimalSeparator = ".";
            m_iSaveImages_Start = (decimal)0;
            // By default frames are taken one second apart, starting at 0.
            m_iSaveImages_Interval = (decimal)1;
            m_bSaveOnlyZoomedArea = false;
            m_bShowWindowWhileSaving = true;
            m_bForbidZooming = false;
            m_bZoomed = false;
            // An all-zero rectangle stands for "no zoomed area" until the user selects one or a
            // 0.03+ file is loaded.
            m_MouseSelectionRect = new DS.NormalizedRect(0, 0, 0, 0);
            // This is also the resolution LoadFromFile sets for files older than 0.02.
            m_pCameraResolution = new Resolution(640, 480);
            m_TVMode = DS.AnalogVideoStandard.None;
            m_VideoInput = VideoInput.Default;            
            m_sImageTitle = String.Empty;
        }

        /// <summary>
        /// Создание новой копии.
        /// </summary>        
        public Config Clone() {
            // The new Config gets its own number provider from the constructor, and every other
            // field is then assigned from this object.
            Config pConfig = new Config();
            pConfig.m_sCameraName = m_sCameraName;
            pConfig.m_iCameraIndexInSameNames = m_iCameraIndexInSameNames;
            pConfig.m_iSaveImages_Start = m_iSaveImages_Start;
            pConfig.m_iSaveImages_Interval = m_iSaveImages_Interval;
            pConfig.m_bSaveOnlyZoomedArea = m_bSaveOnlyZoomedArea;
            // Resolution is copied through its own Clone, so it must not be null here.
            pConfig.m_pCameraResolution = m_pCameraResolution.Clone();
            pConfig.m_bShowWindowWhileSaving = m_bShowWindowWhileSaving;
            pConfig.m_bForbidZooming = m_bForbidZooming;
            pConfig.m_bZoomed = m_bZoomed;
            pConfig.m_MouseSelectionRect = m_MouseSelectionRect;
            pConfig.m_sImageTitle = m_sImageTitle;
            // The input is read once into a local, so a null input stays null in the copy instead
            // of causing an exception.
            VideoInput pInput = m_VideoInput;
            pConfig.m_VideoInput = (pInput == null ? null : pInput.Clone());
            pConfig.m_TVMode = m_TVMode;
            return pConfig;
        }

        /// <summary>
        /// Сохранение конфигурации в файл.
        /// </summary>
        /// <param name="sFilename">Имя файла</param>        
        public void SaveToFile(String sFilename) {
            XmlTextWriter pWriter = null;
            Exception pException = null;
            try {
                // An existing file is overwritten. Elements are nested root / cameras /
                // main_camera, and LoadFromFile reads them back by these same XPath names.
                pWriter = new XmlTextWriter(sFilename, System.Text.Encoding.UTF8);
                pWriter.Formatting = Formatting.Indented;
                pWriter.WriteStartDocument();
                pWriter.WriteStartElement("root");
                // The version goes through DecimalToString, so the current version 0.05 is written
                // as "0.05" and matches the string LoadFromFile parses.
                pWriter.WriteElementString("version", DecimalToString(FormatVersion_Current));
                pWriter.WriteStartElement("program");
                pWriter.WriteElementString("name", "NET_CameraPlugin");
                pWriter.WriteEndElement();
                pWriter.WriteStartElement("cameras");
                pWriter.WriteStartElement("main_camera");
                pWriter.WriteElementString("name", m_sCameraName);
                // Integers and booleans go through Convert.ToString, and LoadFromFile reads them
                // back with Convert.ToInt32 and Convert.ToBoolean. Booleans are written as "True"
                // or "False".
                pWriter.WriteElementString("index_in_same_names", Convert.ToString(m_iCameraIndexInSameNames));
                pWriter.WriteStartElement("resolution");
                pWriter.WriteElementString("width", Convert.ToString(m_pCameraResolution.Width));
                pWriter.WriteElementString("height", Convert.ToString(m_pCameraResolution.Height));
                pWriter.WriteEndElement();
                pWriter.WriteStartElement("video_input");                
                pWriter.WriteElementString("index", Convert.ToString(m_VideoInput.Index));
                // The connector type and, below, the TV standard are stored as their integer enum
                // values, and LoadFromFile casts them back.
                pWriter.WriteElementString("type", Convert.ToString((int)m_VideoInput.Type));
                pWriter.WriteEndElement();
                pWriter.WriteElementString("tv_mode", Convert.ToString((int)m_TVMode));
                pWriter.WriteStartElement("zoom");
                pWriter.WriteElementString("zoomed", Convert.ToString(m_bZoomed));
                pWriter.WriteStartElement("rect");
                // The float coordinates are written with the current culture, not with
                // m_NumberProvider, and Convert.ToSingle reads them back with the current culture
                // too.
                pWriter.WriteElementString("left", Convert.ToString(m_MouseSelectionRect.left));
                pWriter.WriteElementString("right", Convert.ToString(m_MouseSelectionRect.right));
                pWriter.WriteElementString("top", Convert.ToString(m_MouseSelectionRect.top));
                pWriter.WriteElementString("bottom", Convert.ToString(m_MouseSelectionRect.bottom));
                pWriter.WriteEndElement();
                pWriter.WriteEndElement();
                // These three calls close zoom, main_camera and cameras, so save_images and
                // options sit directly under root, where LoadFromFile looks for them.
                pWriter.WriteEndElement();
                pWriter.WriteEndElement();
                pWriter.WriteStartElement("save_images");
                // Start and interval are decimals, so they use the fixed "." provider like the
                // version.
                pWriter.WriteElementString("start", DecimalToString(m_iSaveImages_Start));
                pWriter.WriteElementString("interval", DecimalToString(m_iSaveImages_Interval));
                pWriter.WriteElementString("only_zoomed", Convert.ToString(m_bSaveOnlyZoomedArea));
                pWriter.WriteEndElement();
                pWriter.WriteStartElement("options");
                pWriter.WriteElementString("forbid_zooming", Convert.ToString(m_bForbidZooming));                
                // The element name differs from the field name. LoadFromFile reads this exact
                // name, so both must change together.
                pWriter.WriteElementString("slow_window_while_saving", Convert.ToString(m_bShowWindowWhileSaving));
                pWriter.WriteElementString("image_title", m_sImageTitle);
                pWriter.WriteEndElement();                
                pWriter.WriteEndElement();
                // Close flushes the document and ends it. Without it the file can be left
                // incomplete.
                pWriter.Close();
            } catch (Exception ex) {
                pException = ex;
                if (pWriter != null) {
                    pWriter.Close();
                }
                throw pException;
            }
        }

        /// <summary>
        /// Загрузка конфигурации из файла.
        /// </summary>
        /// <param name="sFilename">Имя файла</param>        
        public void LoadFromFile(String sFilename) {
            decimal version;
            XmlElement root;
            XmlNode pNodeResolution = null;
            XmlNode pNodeInput = null;
            XmlNode pNodeRect = null;
            XmlNode pNodeZoom = null;
            XmlNode pNodeSaveImages = null;            
            String s_version;
            XmlDocument pDocument;
            Exception pException = null;
            try {
                pDocument = new XmlDocument();
                // Load throws if the file is missing or is not well-formed XML. Every error is
                // passed on to the caller.
                pDocument.Load(sFilename);
                root = pDocument.DocumentElement;
                // If a required element is missing, SelectSingleNode returns null and reading
                // InnerText throws. Only elements that the file's own version defines are read.
                s_version = root.SelectSingleNode("version").InnerText;
                // Decimal equality ignores trailing zeros: "0.050" parses to 0.050, which equals
                // FormatVersion_005 and is accepted. "0.06" matches no constant and is rejected.
                version = StringToDecimal(s_version);
                if ((version != FormatVersion_Current) && (version != FormatVersion_001) && (version != FormatVersion_002) && (version != FormatVersion_003) && (version != FormatVersion_004) && (version != FormatVersion_005)) {
                    throw new Exception("Файл конфигурации имеет неподдерживаемую версию: "+s_version);
                }
                // Camera name and index are read from every version, because 0.01 already had
                // them.
                m_sCameraName = root.SelectSingleNode("cameras/main_camera/name").InnerText;
                m_iCameraIndexInSameNames = Convert.ToInt32(root.SelectSingleNode("cameras/main_camera/index_in_same_names").InnerText);
                if (version >= FormatVersion_002) {
                    pNodeResolution = root.SelectSingleNode("cameras/main_camera/resolution");
                    int width = Convert.ToInt32(pNodeResolution.SelectSingleNode("width").InnerText);
                    int height = Convert.ToInt32(pNodeResolution.SelectSingleNode("height").InnerText);
                    m_pCameraResolution = new Resolution(width, height);
                } else {
                    // A 0.01 file has no resolution, so the default 640x480 is used.
                    m_pCameraResolution = new Resolution(640, 480);
                }                
                if (version >= FormatVersion_004) { // v0.04
                    pNodeInput = root.SelectSingleNode("cameras/main_camera/video_input");
                    int index = Convert.ToInt32(pNodeInput.SelectSingleNode("index").InnerText);
                    int type = Convert.ToInt32(pNodeInput.SelectSingleNode("type").InnerText);
                    // The stored integer is cast back to PhysicalConnectorType, so both must use
                    // the same enum numbering.
                    m_VideoInput = new VideoInput(index, (DS.PhysicalConnectorType)type);
                } else {
                    m_VideoInput = VideoInput.Default;
                }
                if (version >= FormatVersion_005) { // v0.05
                    m_TVMode = (DS.AnalogVideoStandard)Convert.ToInt32(root.SelectSingleNode("cameras/main_camera/tv_mode").InnerText);
                } else {
                    m_TVMode = DS.AnalogVideoStandard.None;
                }
                // Files older than 0.03 leave m_bZoomed and m_MouseSelectionRect unchanged. On a
                // fresh Config they keep the constructor's values, and on a reused one they keep
                // earlier values.
                if (version >= FormatVersion_003) {
                    pNodeZoom = root.SelectSingleNode("cameras/main_camera/zoom");
                    m_bZoomed = Convert.ToBoolean(pNodeZoom.SelectSingleNode("zoomed").InnerText);
                    pNodeRect = root.SelectSingleNode("cameras/main_camera/zoom/rect");
                    float fLeft = Convert.ToSingle(pNodeRect.SelectSingleNode("left").InnerText);
                    float fRight = Convert.ToSingle(pNodeRect.SelectSingleNode("right").InnerText);
                    float fTop = Convert.ToSingle(pNodeRect.SelectSingleNode("top").InnerText);
                    float fBottom = Convert.ToSingle(pNodeRect.SelectSingleNode("bottom").InnerText);
                    // The coordinates are read by element name, so their order in the file does
                    // not matter. The constructor takes them in left, top, right, bottom order.
                    m_MouseSelectionRect = new DS.NormalizedRect(fLeft, fTop, fRight, fBottom);
                }  
                // save_images is read in every version. Start and interval go through the "."
                // provider, so "2.5" gives 2.5 seconds.
                pNodeSaveImages = root.SelectSingleNode("save_images");
                decimal iSaveImagesStart = StringToDecimal(pNodeSaveImages.SelectSingleNode("start").InnerText);
                m_iSaveImages_Start = iSaveImagesStart;
                decimal iSaveImagesInterval = StringToDecimal(pNodeSaveImages.SelectSingleNode("interval").InnerText);
                m_iSaveImages_Interval = iSaveImagesInterval;
                // For files older than 0.03, m_bSaveOnlyZoomedArea keeps its previous value, false
                // on a fresh Config.
                if (version >= FormatVersion_003) {
                    m_bSaveOnlyZoomedArea = Convert.ToBoolean(pNodeSaveImages.SelectSingleNode("only_zoomed").InnerText);
                }
                // The three options appeared in 0.03, so older files keep the current values:
                // zooming allowed, window shown and an empty title on a fresh Config.
                if (version >= FormatVersion_003) {
                    m_bForbidZooming = Convert.ToBoolean(root.SelectSingleNode("options/forbid_zooming").InnerText);                    
                    m_bShowWindowWhileSaving = Convert.ToBoolean(root.SelectSingleNode("options/slow_window_while_saving").InnerText);
                    m_sImageTitle = root.SelectSingleNode("options/image_title").InnerText;
                }
            } catch (Exception ex) {
                pException = ex;
                // Every error, including the version check, reaches the caller as an exception.
                // Fields assigned before the failure keep their new values.
                throw pException;
            }
        }

        /// <summary>
        /// Число в строку.
        /// </summary>
        protected String DecimalToString(decimal d) {
            // This is used for the version, the start and the interval, and pairs with
            // StringToDecimal.
            return Convert.ToString(d, m_NumberProvider);
        }

        /// <summary>
        /// Строка в число.
        /// </summary>
        protected decimal StringToDecimal(String s) {
            // This parses with the fixed "." separator, so text written by DecimalToString reads
            // back to the same value on any culture.
            return Convert.ToDecimal(s, m_NumberProvider);
        }
    }
}
