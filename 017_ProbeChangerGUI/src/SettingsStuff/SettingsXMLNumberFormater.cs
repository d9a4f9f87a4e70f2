/*
 * Converts setting values to and from text for the XML settings file. Decimals use a fixed "."
 * separator, so the text does not depend on the current culture. Other types fall back to ToString
 * and Convert.ChangeType.
 */
#define DDEBUG
#define TTEST

using System;
using System.Globalization;
using System.Windows.Forms;
using Module;

namespace SettingsStuff
{
    //Class for helping to write decimal number to XML file. Mono messing with spaces and comma :(
    public class SettingsXMLNumberFormater
    {
        public static NumberFormatInfo m_NumberFormater;

        static SettingsXMLNumberFormater()
        {
            // A new NumberFormatInfo is culture-independent, and only its decimal separator is set
            // explicitly.
            m_NumberFormater = new NumberFormatInfo();
            m_NumberFormater.NumberDecimalSeparator = ".";
        }

        public static string ToStr(object obj)
        {
            if (obj is decimal)
            {
                return Convert.ToString((decimal)obj, m_NumberFormater);
            }

            return obj.ToString();
        }

        /// <summary>
        /// The current runtime type of obj decides the target type, so obj must already hold a
        /// value of that type. A null obj or unparsable text is caught and gives false, with obj
        /// unchanged.
        /// </summary>
        public static bool FromStr(string str, ref object obj)
        {
            try
            {
                if (obj is decimal)
                {
                    obj = Convert.ToDecimal(str, m_NumberFormater);
                }
                else
                {
                    obj = Convert.ChangeType(str, obj.GetType());
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
