/*
 * Converts decimal, double and integer values to and from text through one shared format object
 * with a dot separator, so results do not depend on the machine's regional settings.
 */
using System;

namespace Stuff
{
    public static class NumbersHelper
    {
        public static System.Globalization.NumberFormatInfo NumberFormaterWithDecimalPoint = new System.Globalization.NumberFormatInfo();
   
        /// <summary>
        /// Runs once before the shared format object is first used, so every conversion below sees
        /// the dot separator.
        /// </summary>
        static NumbersHelper()
        {
            NumberFormaterWithDecimalPoint.NumberDecimalSeparator = ".";
        }
        public static string DecimalToString(object obj)
        {
            // Anything but a boxed decimal, including null or a boxed int, yields an empty string.
            if (obj is decimal)
                return Convert.ToString((decimal)obj, NumberFormaterWithDecimalPoint);
            return string.Empty;
        }
        public static string DecimalToString(decimal val)
        {
            return Convert.ToString(val, NumberFormaterWithDecimalPoint);
        }
        public static bool StringToDecimal(this string str, out decimal val)
        {
            try
            {
                val = Convert.ToDecimal(str, NumberFormaterWithDecimalPoint);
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

        public static bool StringToDouble(this string str, out double val)
        {
            try
            {
                val = Convert.ToDouble(str, NumberFormaterWithDecimalPoint);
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
            return Convert.ToString(val, NumberFormaterWithDecimalPoint);
        }
        public static bool StringToInt(string str, out int val)
        {
            try
            {
                // Text such as "3.5" fails here, because integer parsing accepts no decimal
                // separator.
                val = Convert.ToInt32(str, NumberFormaterWithDecimalPoint);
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
            return val.ToString(format, NumberFormaterWithDecimalPoint);
        }

        public static int IntRound(this decimal val)
        {
            return (int)Math.Round(val, MidpointRounding.AwayFromZero);
        }

        public static decimal RoundToDecimals(this decimal val, int decimals)
        {
            return Math.Round(val, decimals, MidpointRounding.AwayFromZero);
        }

        public static decimal Sqr(decimal val)
        {
            return val * val;
        }

        public static decimal Sqrt(decimal val)
        {
            return (decimal)Math.Sqrt((double)val);
        }
    }
}
