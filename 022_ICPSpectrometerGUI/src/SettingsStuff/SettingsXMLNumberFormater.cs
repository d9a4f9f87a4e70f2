/*
 * Converts setting values to and from strings so that decimal and double always use a dot as the
 * decimal separator, whatever the current culture; other types fall back to ToString and
 * Convert.ChangeType.
 */
using System;

using System.Globalization;


namespace SettingsStuff
{
    public class SettingsXMLNumberFormater
    {
        /// <summary>
        /// Built once by the static constructor; only the decimal separator differs from the
        /// defaults.
        /// </summary>
        public static NumberFormatInfo m_NumberFormater;

        static SettingsXMLNumberFormater()
        {
            m_NumberFormater = new NumberFormatInfo();
            m_NumberFormater.NumberDecimalSeparator = ".";
        }

        public static string ToStr(object obj)
        {
            if(obj is decimal)
            {
                return Convert.ToString((decimal)obj, m_NumberFormater);
            }

            if(obj is double)
            {
                return Convert.ToString((double)obj, m_NumberFormater);
            }

            // Values of other types use ToString with no format provider, so they follow the
            // current culture.
            return obj.ToString();
        }

        /// <summary>
        /// The current type of obj picks the target type, so obj must already hold a value of the
        /// wanted type: with obj = 0M, the string 0.45 gives 0.45M. On a parse failure, or when obj
        /// is null, it returns false and obj keeps its old value.
        /// </summary>
        public static bool FromStr(string str, ref object obj)
        {
            try
            {
                if(obj is decimal)
                {
                    obj = Convert.ToDecimal(str, m_NumberFormater);
                }
                else if(obj is double)
                {
                    obj = Convert.ToDouble(str, m_NumberFormater);
                }
                else
                {
                    obj = Convert.ChangeType(str, obj.GetType());
                }
            }
            catch(Exception)
            {
                return false;
            }

            return true;
        }
    }
}
