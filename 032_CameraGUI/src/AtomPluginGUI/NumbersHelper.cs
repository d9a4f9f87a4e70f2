/*
 * Converts decimal, double and integer values to and from text through one shared format object
 * with a dot separator, so results do not depend on the machine's regional settings.
 */
using System;

namespace AtomPluginGUI
{
    public class NumbersHelper
    {
        public static System.Globalization.NumberFormatInfo numberFormater = new System.Globalization.NumberFormatInfo();
   
        /// <summary>
        /// Runs once before the shared format object is first used, so every conversion below sees
        /// the dot separator.
        /// </summary>
        static NumbersHelper()
        {
            numberFormater.NumberDecimalSeparator = ".";
        }
        public static string DecimalToString(object obj)
        {
            // Anything but a boxed decimal, including null or a boxed int, yields an empty string.
            if (obj is decimal)
                return Convert.ToString((decimal)obj, numberFormater);
            return string.Empty;
        }
        public static string DecimalToString(decimal val)
        {
            return Convert.ToString(val, numberFormater);
        }
        public static bool StringToDecimal(string str, out decimal val)
        {
            try
            {
                val = Convert.ToDecimal(str, numberFormater);
            }
            catch (System.Exception ex)
            {
                // Any exception, such as a format error or overflow, gives zero and false; a null
                // string does not throw and parses as zero with true.
                val = default(decimal);
                return false;
            }
            return true;
        }

        public static bool StringToDouble(string str, out double val)
        {
            try
            {
                val = Convert.ToDouble(str, numberFormater);
            }
            catch (System.Exception ex)
            {
                val = default(double);
                return false;
            }
            return true;
        }
        public static string IntToString(int val)
        {
            return Convert.ToString(val, numberFormater);
        }
        public static bool StringToInt(string str, out int val)
        {
            try
            {
                // Text such as "3.5" fails here, because integer parsing accepts no decimal
                // separator.
                val = Convert.ToInt32(str, numberFormater);
            }
            catch (System.Exception ex)
            {
                val = default(int);
                return false;
            }
            return true;
        }

        public static string DoubleToString(double val, string format)
        {
            // For example, 1.5 with format "0.00" gives "1.50".
            return val.ToString(format, numberFormater);
        }
    }
}
