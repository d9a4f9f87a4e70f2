using System;
using System.Text;
using System.Xml;

namespace ProbeChangerGUI
{
    public class Config
    {
        public static readonly decimal FormatVersion = 0.01M;

        /// <summary>
        /// Версия формата настроек плагина, сохраняемых в документе.
        /// </summary>
        public static int SPDStorage_FormatVersion = 1;

        /// <summary>
        /// Число нижних электродов на одну пробу.
        /// </summary>
        public int ProbeBottomElectrodeCount = 3;
        /// <summary>
        /// Число нижних электродов на один верхний.
        /// </summary>
        public int BottomTopElectrodeRatio = 3;

        /// <summary>
        /// Делать снимок камерой перед измерением.
        /// </summary>
        public bool CameraImage_Request = false;
        /// <summary>
        /// Искать электроды на снимке.
        /// </summary>
        public bool CameraImage_Analyze = false;
        /// <summary>
        /// Порог яркости тёмных точек при поиске электродов (null - по умолчанию).
        /// </summary>
        public byte? CameraImage_Analyze_MaxGreySignal = null;

        /// <summary>
        /// Время охлаждения электродов после измерения, мс.
        /// </summary>
        public int ElectrodeCoolingTime = 0;

        #region Конструктор

        public Config()
        {
        }

        public Config Clone()
        {
            return (Config)MemberwiseClone();
        }

        #endregion

        #region Работа с файлом

        public void SaveToFile(string sFilename)
        {
            var xmlwriter = new XmlTextWriter(sFilename, Encoding.UTF8) { Formatting = Formatting.Indented };
            try
            {
            xmlwriter.WriteStartDocument();
            xmlwriter.WriteStartElement("root");
            xmlwriter.WriteElementString("version", DecimalToString(FormatVersion));
                // Информация о программе
                xmlwriter.WriteStartElement("program");
                    xmlwriter.WriteElementString("name", "ProbeChangerGUI");
                xmlwriter.WriteEndElement();
                // Штатив
                xmlwriter.WriteStartElement("carousel");
                    xmlwriter.WriteElementString("probe_bottom_electrode_count", Convert.ToString(ProbeBottomElectrodeCount));
                    xmlwriter.WriteElementString("bottom_top_electrode_ratio", Convert.ToString(BottomTopElectrodeRatio));
                    xmlwriter.WriteElementString("electrode_cooling_time", Convert.ToString(ElectrodeCoolingTime));
                xmlwriter.WriteEndElement();
                // Камера
                xmlwriter.WriteStartElement("camera_image");
                    xmlwriter.WriteElementString("request", Convert.ToString(CameraImage_Request));
                    xmlwriter.WriteElementString("analyze", Convert.ToString(CameraImage_Analyze));
                    xmlwriter.WriteElementString("analyze_max_grey_signal", Convert.ToString(CameraImage_Analyze_MaxGreySignal));
                xmlwriter.WriteEndElement();
            xmlwriter.WriteEndElement();
            }
            finally
            {
                xmlwriter.Close();
            }
        }

        public void LoadFromFile(string sFilename)
        {
            var xmlReader = new XmlDocument();
            xmlReader.Load(sFilename);

            var parameters = xmlReader.DocumentElement;

            var versionStr = parameters.SelectSingleNode("version").InnerText;
            if (StringToDecimal(versionStr) != FormatVersion)
            {
                throw new Exception($"Файл конфигурации имеет неподдерживаемую версию: {versionStr}");
            }

            ProbeBottomElectrodeCount = Convert.ToInt32(parameters.SelectSingleNode("carousel/probe_bottom_electrode_count").InnerText);
            BottomTopElectrodeRatio = Convert.ToInt32(parameters.SelectSingleNode("carousel/bottom_top_electrode_ratio").InnerText);
            ElectrodeCoolingTime = Convert.ToInt32(parameters.SelectSingleNode("carousel/electrode_cooling_time").InnerText);

            CameraImage_Request = Convert.ToBoolean(parameters.SelectSingleNode("camera_image/request").InnerText);
            CameraImage_Analyze = Convert.ToBoolean(parameters.SelectSingleNode("camera_image/analyze").InnerText);
            var grey = parameters.SelectSingleNode("camera_image/analyze_max_grey_signal").InnerText;
            CameraImage_Analyze_MaxGreySignal = grey.Length == 0 ? (byte?)null : Convert.ToByte(grey);
        }

        #endregion

        #region Конвертер strDecimal

        protected string DecimalToString(decimal d)
        {
            return SettingsStuff.SettingsXMLNumberFormater.ToStr(d);
        }

        protected decimal StringToDecimal(string s)
        {
            object obj = 0.0M;
            SettingsStuff.SettingsXMLNumberFormater.FromStr(s, ref obj);
            return (decimal)obj;
        }

        #endregion
    }
}
