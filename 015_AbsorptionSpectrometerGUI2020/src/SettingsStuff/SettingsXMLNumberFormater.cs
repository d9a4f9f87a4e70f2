using System;
using System.Globalization;


namespace SettingsStuff
{
    /// <summary>
    /// Для записи в файл десятичных чисел
    /// </summary>
    public class SettingsXMLNumberFormater
    {
        /// <summary>
        /// Для записи в файл десятичных чисел
        /// </summary>
        public static NumberFormatInfo m_NumberFormater;
        
        static SettingsXMLNumberFormater()
        {
            SettingsXMLNumberFormater.m_NumberFormater = new NumberFormatInfo();
            SettingsXMLNumberFormater.m_NumberFormater.NumberDecimalSeparator = ".";
        }
        /// <summary>
        /// Конвертирует в строку
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToStr(object obj)
        {
            // считаем, что все decimal - это действительные числа
            if (obj is System.Decimal)
            {
                return Convert.ToString((decimal)obj, SettingsXMLNumberFormater.m_NumberFormater);
            }
            return obj.ToString();
        }
        /// <summary>
        /// Конвертирует в объект
        /// </summary>
        /// <param name="str"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool FromStr(string str, ref object obj)
        {
            try
            {
                if (obj is decimal)
                {
                    obj = Convert.ToDecimal(str, SettingsXMLNumberFormater.m_NumberFormater);
                }
                else
                {
                    // пытаемся сконвертировать
                    obj = Convert.ChangeType(str, obj.GetType());
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
    }
}
