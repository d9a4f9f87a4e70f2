using System;
using System.Xml;
using System.Text;

using AuxiliaryStuffNet;

namespace AtomPluginGUI
{
    /// <summary>
    /// Настройки плагина RunExternal (ini\RunExternal.xml): внешняя программа, её аргументы,
    /// передача всех параллелей одним вызовом или по вызову на параллель.
    /// </summary>
    public class Config
    {
        public static readonly int CurrentFormatVersion = 1;

        public string ExternalApplicationPath = string.Empty;
        public string ExternalApplicationArguments = string.Empty;
        public bool SendSpectraViaOneCall = false;

        public void SaveToFile(string filepath)
        {
            XmlTextWriter w = new XmlTextWriter(filepath, Encoding.UTF8);
            w.Formatting = Formatting.Indented;
            w.WriteStartDocument();
            w.WriteStartElement("root");
            w.WriteElementString("version", XMLFormater.IntToString(CurrentFormatVersion));
            w.WriteStartElement("external"); // external
            w.WriteElementString("path", ExternalApplicationPath);
            w.WriteElementString("arguments", ExternalApplicationArguments);
            w.WriteElementString("send_spectra_via_one_call", XMLFormater.BoolToString(SendSpectraViaOneCall));
            w.WriteEndElement(); // external
            w.WriteEndElement();
            w.Close();
        }

        public void LoadFromFile(string filepath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filepath);

            XmlElement root = doc.DocumentElement;
            int version = XMLFormater.GetInt(root, "version");
            if (version > CurrentFormatVersion)
                throw new Exception(string.Format("Файл конфигурации имеет неподдерживаемую версию: {0}", version));

            ExternalApplicationPath = XMLFormater.GetString(root, "external/path");
            ExternalApplicationArguments = XMLFormater.GetString(root, "external/arguments");
            SendSpectraViaOneCall = XMLFormater.GetBool(root, "external/send_spectra_via_one_call");
        }
    }
}
