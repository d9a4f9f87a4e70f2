using System;
using System.Xml;
using System.Text;

using AuxiliaryStuffNet;

namespace AtomPluginGUI
{
    public class Config
    {
        public static readonly int FormatVersion_1 = 1;
        public static readonly int FormatVersion_2 = 2;
        public static readonly int FormatVersion_3 = 3;
        public static readonly int FormatVersion_4 = 4;
        public static readonly int CurrentFormatVersion = FormatVersion_4;

        public const int CommentDirSuffix_MaxLength = 40;
        public const string FileOrDirectory_AllowedCharsRegexRange = "-0-9A-Za-zА-Яа-я ,.'\"`_!@#$%^&()~№;";
        public const int SPDFilename_MaxFilePathLength = 255;
        public const string SPDFilename_Prefix = "spdfile_";
        public const string SPDFilename_Suffix = ".spd";

        // для сохранения/сброса параметров
        public string Comment = string.Empty;

        public Program.SendingMethod SendingMethod;

        public string SendToDiskLocation = string.Empty;

        // адрес сервера приёма отчётов (make_report.php)
        public string ServerUrl = "http://127.0.0.1:8021/make_report.php";

        public string SPDFilePath = string.Empty;

        public bool IsDataSelectionOpened = false;
        public string SelectedDataPreset = string.Empty;
        public string SelectedDataList = string.Empty;

        public Config()
        {
        }

        // копия для записи в дату последнего сохранения
        public Config Clone()
        {
            return (Config)this.MemberwiseClone();
        }

        public void SaveToFile(string filepath)
        {
            try
            {
                XmlTextWriter w = new XmlTextWriter(filepath, Encoding.UTF8);
                w.Formatting = Formatting.Indented;
                w.WriteStartDocument();
                w.WriteStartElement("root");

                w.WriteElementString("version", XMLFormater.DecimalToString(CurrentFormatVersion));
                w.WriteStartElement("options");

                w.WriteStartElement("data"); // data
                w.WriteElementString("selected_preset", SelectedDataPreset);
                w.WriteElementString("selected_list", SelectedDataList);
                w.WriteElementString("list_is_opened", XMLFormater.BoolToString(IsDataSelectionOpened));
                w.WriteElementString("spd_filename", SPDFilePath); 
                w.WriteEndElement(); // data

                w.WriteStartElement("send"); // send
                w.WriteElementString("method", XMLFormater.IntToString((int)SendingMethod));
                w.WriteElementString("disk_location", SendToDiskLocation);
                w.WriteElementString("server_url", ServerUrl);
                w.WriteEndElement(); // send

                w.WriteElementString("comment", Comment);

                w.WriteEndElement();
                w.WriteEndElement();
                w.Close();
            }
            catch (Exception) { throw; }
        }

        public void LoadFromFile(string filepath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filepath);

                XmlElement root = doc.DocumentElement;

                int version = XMLFormater.GetInt(root, "version");

                if (version > CurrentFormatVersion)
                    throw new Exception(string.Format("Файл конфигурации имеет неподдерживаемую версию: {0}", version));

                SelectedDataPreset = XMLFormater.GetString(root, "options/data/selected_preset");
                SelectedDataList = XMLFormater.GetString(root, "options/data/selected_list");

                SendingMethod = (Program.SendingMethod)XMLFormater.GetInt(root, "options/send/method");
                SendToDiskLocation = XMLFormater.GetString(root, "options/send/disk_location");

                Comment = XMLFormater.GetString(root, "options/comment");

                if (version >= FormatVersion_2)
                {
                    IsDataSelectionOpened = XMLFormater.GetBool(root, "options/data/list_is_opened");
                }

                if (version >= FormatVersion_3)
                {
                    SPDFilePath = XMLFormater.GetString(root, "options/data/spd_filename");
                }

                if (version >= FormatVersion_4)
                {
                    ServerUrl = XMLFormater.GetString(root, "options/send/server_url");
                }
            }
            catch (Exception) { throw; }
        }
    }
}
