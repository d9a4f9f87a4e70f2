/*
 * Holds the plugin's user settings and keeps them in an indented UTF-8 XML file. SaveToFile writes
 * a root element with a version, a program name, a settings group and a serial_port group, and
 * LoadFromFile reads the same paths back. Loading rejects any file whose version differs from
 * FormatVersion. It also throws on the first missing node or unparsable value, so callers must
 * catch. Clone gives a separate copy, including its own SerialPortConfig, so the copy can be
 * edited without touching the live settings.
 */
using System;
using System.IO.Ports;
using System.Xml;
using System.Text;

namespace BarcodeScannerGUI
{
    public class Config
    {
        /// <summary>
        /// Written as the version element; LoadFromFile accepts a file only when its version
        /// converts back to exactly this value.
        /// </summary>
        public static readonly decimal FormatVersion = 0.01M;

        public bool SerialPortUse;
        public SerialPortConfig SerialPortConfig = new SerialPortConfig();

        public bool StartMeasurementAfterRead = true;
        public bool CloseAfterMeasurement = true;

        #region Конструктор

        public Config()
        {
        }

        public Config Clone()
        {
            var cpy = (Config) MemberwiseClone();
            // MemberwiseClone copies only the reference to the nested object, so it is cloned as
            // well; without this, edits to the copy's port settings would change this instance
            // too.
            cpy.SerialPortConfig = SerialPortConfig.Clone();
            return cpy;
        }

        #endregion

        #region Работа с файлом

        public void SaveToFile(string sFilename)
        {
            try
            {
                // Запись
                var xmlwriter = new XmlTextWriter(sFilename, Encoding.UTF8) {Formatting = Formatting.Indented};
                xmlwriter.WriteStartDocument();
                xmlwriter.WriteStartElement("root");
                xmlwriter.WriteElementString("version", DecimalToString(FormatVersion));
                    // Информация о программе
                    xmlwriter.WriteStartElement("program");
                        xmlwriter.WriteElementString("name", "BarcodeScannerGUI");
                    xmlwriter.WriteEndElement();
                    // Параметры пользователя
                    xmlwriter.WriteStartElement("settings");
                        // Booleans go out through Convert.ToString as True or False, which
                        // Convert.ToBoolean in LoadFromFile parses back.
                        xmlwriter.WriteElementString("start_measurement_after_read", Convert.ToString(StartMeasurementAfterRead));
                        xmlwriter.WriteElementString("close_after_measurement", Convert.ToString(CloseAfterMeasurement));
                    xmlwriter.WriteEndElement();
                    // Параметры последовательного порта
                    xmlwriter.WriteStartElement("serial_port");
                        xmlwriter.WriteElementString("use", Convert.ToString(SerialPortUse));
                        xmlwriter.WriteElementString("port_index", Convert.ToString(SerialPortConfig.PortIndex));
                        xmlwriter.WriteElementString("baudrate", Convert.ToString(SerialPortConfig.BaudRate));
                        // Parity and StopBits are stored as their integer enum values and cast
                        // back on load, so the file holds numbers rather than enum names.
                        xmlwriter.WriteElementString("parity", Convert.ToString((int)SerialPortConfig.Parity));
                        xmlwriter.WriteElementString("stopbit", Convert.ToString((int)SerialPortConfig.StopBit));
                    xmlwriter.WriteEndElement();
                xmlwriter.WriteEndElement();
                xmlwriter.Close();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void LoadFromFile(string sFilename)
        {
            try
            {
                var xmlReader = new XmlDocument();
                // Load throws if the file is missing or is not well-formed XML, and the exception
                // reaches the caller.
                xmlReader.Load(sFilename);

                var parameters = xmlReader.DocumentElement;

                // SelectSingleNode returns null for an absent element, so a missing node fails
                // here with a NullReferenceException on InnerText; the same holds for every read
                // below.
                var versionStr = parameters.SelectSingleNode("version").InnerText;
                if (StringToDecimal(versionStr) != FormatVersion)
                {
                    throw new Exception($"Файл конфигурации имеет неподдерживаемую версию: {versionStr}");
                }

                // Fields are assigned as they are read, so if a later read throws, the settings
                // read before it stay changed on this instance.
                StartMeasurementAfterRead = Convert.ToBoolean(parameters.SelectSingleNode("settings/start_measurement_after_read").InnerText);
                CloseAfterMeasurement = Convert.ToBoolean(parameters.SelectSingleNode("settings/close_after_measurement").InnerText);

                SerialPortUse = Convert.ToBoolean(parameters.SelectSingleNode("serial_port/use").InnerText);
                
                // Port values are collected in a fresh object and swapped in only after all four
                // have parsed, so a failure keeps the previous SerialPortConfig.
                var serialPortConfig = new SerialPortConfig();
                serialPortConfig.PortIndex = Convert.ToInt32(parameters.SelectSingleNode("serial_port/port_index").InnerText);
                serialPortConfig.BaudRate = Convert.ToInt32(parameters.SelectSingleNode("serial_port/baudrate").InnerText);
                serialPortConfig.Parity = (Parity)Convert.ToInt32(parameters.SelectSingleNode("serial_port/parity").InnerText);
                serialPortConfig.StopBit = (StopBits)Convert.ToInt32(parameters.SelectSingleNode("serial_port/stopbit").InnerText);
                SerialPortConfig = serialPortConfig;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Конвертер strDecimal

        protected string DecimalToString(decimal d)
        {
            return SettingsStuff.SettingsXMLNumberFormater.ToStr(d);
        }

        protected decimal StringToDecimal(string s)
        {
            // obj starts as a boxed 0.0M, and that value is returned if FromStr leaves it
            // unchanged.
            object obj = 0.0M;
            SettingsStuff.SettingsXMLNumberFormater.FromStr(s, ref obj);
            return (decimal)obj;
        }

        #endregion

    }
}
