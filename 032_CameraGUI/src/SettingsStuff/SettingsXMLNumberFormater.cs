using System;
using System.Globalization;

namespace SettingsStuff
{
    // This class serves to help with writing numbers into
    // XML settings file, using '.' as decimal separator,
    // so it doesn't depend on computer's local settings
    public class SettingsXMLNumberFormater
    {
        public static NumberFormatInfo m_NumberFormater;

        static SettingsXMLNumberFormater()
        {
            m_NumberFormater = new NumberFormatInfo();
            m_NumberFormater.NumberDecimalSeparator = ".";
        }
        public static string ToStr(Object obj)
        {
            if (obj is decimal)
            {
                return Convert.ToString((decimal)obj, m_NumberFormater);
            }
            else
            {
                return obj.ToString();
            }
        }
        public static bool FromStr(String str, ref Object obj)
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
