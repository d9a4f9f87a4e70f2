namespace SettingsStuff
{
    using System;

    public class SettingsXMLNumberFormater
    {
        public static System.Globalization.NumberFormatInfo m_NumberFormater; 
        static SettingsXMLNumberFormater()
        {
            m_NumberFormater = new System.Globalization.NumberFormatInfo();
            m_NumberFormater.NumberDecimalSeparator = ".";
            //In principle, we could set the main decimal separators and the list of
            //decimal separators to allow for other characters, but that's probably not necessary
        }

        public static string ToStr(object obj)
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
        
        //If conversion fails, false is returned and obj is left unchanged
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
