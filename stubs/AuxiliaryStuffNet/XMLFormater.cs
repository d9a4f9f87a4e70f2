// Stand-in for the helper library's XMLFormater (AuxiliaryStuffNet): values written as XML element
// text and read back from a path under an element, in one format whatever the machine's regional settings.
using System;
using System.Globalization;
using System.Xml;

namespace AuxiliaryStuffNet
{
    public static class XMLFormater
    {
        public static string BoolToString(bool val) { return val ? "1" : "0"; }

        public static string IntToString(int val) { return val.ToString(CultureInfo.InvariantCulture); }

        public static string LongToString(long val) { return val.ToString(CultureInfo.InvariantCulture); }

        public static string DecimalToString(decimal val) { return val.ToString(CultureInfo.InvariantCulture); }

        public static string GetString(XmlElement element, string path)
        {
            XmlNode node = element.SelectSingleNode(path);
            if (node == null)
            {
                throw new FormatException("В XML нет значения " + path);
            }
            return node.InnerText;
        }

        public static int GetInt(XmlElement element, string path)
        {
            return int.Parse(GetString(element, path), CultureInfo.InvariantCulture);
        }

        public static bool GetBool(XmlElement element, string path)
        {
            string text = GetString(element, path).Trim();
            return text == "1" || (text != "0" && bool.Parse(text));
        }
    }
}
