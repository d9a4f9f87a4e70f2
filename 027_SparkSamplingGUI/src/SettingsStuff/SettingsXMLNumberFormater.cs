/*
 * Converts setting values to and from text, using a period as the decimal separator for decimal,
 * double and float so stored numbers parse the same under any current culture. Other types use
 * their default conversion.
 */
using System;
using System.Globalization;

namespace SettingsStuff
{
    public class SettingsXMLNumberFormater
    {
        static public NumberFormatInfo m_NumberFormater;
        static SettingsXMLNumberFormater()
        {
            m_NumberFormater = new System.Globalization.NumberFormatInfo();
            // Only the decimal separator is set; every other property of the format keeps its
            // default.
            m_NumberFormater.NumberDecimalSeparator = ".";
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        static public string ToStr(object obj)
        {
            if (obj is decimal || obj is double || obj is float)
            {
                return Convert.ToString(obj, m_NumberFormater);
            }
            return obj.ToString();
        }

        /// <summary>
        /// Converts from string.
        /// </summary>
        static public bool FromStr(string str, ref object obj)
        {
            // The current runtime type of obj picks the target type. On any exception, including a
            // null obj failing at GetType, the method returns false and obj is left unchanged.
            try
            {
                if (obj is decimal)
                {
                    obj = Convert.ToDecimal(str, m_NumberFormater);
                }
                else if (obj is double || obj is float)
                    obj = Convert.ChangeType(str, obj.GetType(), m_NumberFormater);
                else
                    obj = Convert.ChangeType(str, obj.GetType());
            }
            catch (Exception) { return false; }
            return true;
        }
    }
}
