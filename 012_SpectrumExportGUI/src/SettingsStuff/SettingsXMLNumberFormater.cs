using System;
using System.Globalization;

namespace SettingsStuff
{
  /// <summary>
  /// Класс, реализующий преобразование числа в строку
  /// </summary>
  public class SettingsXMLNumberFormater
  {
    public static NumberFormatInfo m_NumberFormater;

    /// <summary>
    /// Конструктор
    /// </summary>
    static SettingsXMLNumberFormater()
    {
      m_NumberFormater = new NumberFormatInfo();
      m_NumberFormater.NumberDecimalSeparator = ".";
    }

    /// <summary>
    /// Converting a number to a string
    /// </summary>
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

    /// <summary>
    /// Converting a string to a number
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
