/*
 * Holds the plugin settings and round-trips them through an XML file whose root holds Version,
 * ToMND and CursorPositionLineAdd elements. Every number is written and parsed with a shared
 * NumberFormatInfo whose decimal separator is a period, so the text does not depend on the
 * machine's culture. The constructor applies defaults. On any failure, LoadFromFile restores the
 * defaults and then rethrows, so a failed load never leaves a half-read mix of values.
 */
using System;
using System.Text;

namespace NET_LinesBase
{
	using System.Globalization;
	using System.Xml;

	public class Config
	{
		public string m_sToMND_IntShortName;
		public bool m_bUseCursorPosition;
		public decimal m_iCursorPositionPrecision;
		protected NumberFormatInfo m_NumberFormater;

		public Config()
		{
			m_NumberFormater = new NumberFormatInfo();
			m_NumberFormater.NumberDecimalSeparator = ".";
			ResetToDefaults();
		}

		public void SaveToFile(string sFilename)
		{
			double c_dVersionAPP = 1.01;

			XmlTextWriter y = new XmlTextWriter(sFilename, Encoding.UTF8);

			y.Formatting = Formatting.Indented;
			y.WriteStartDocument();
			y.WriteStartElement("root");
			{
				// The double is cast to decimal before formatting, so the file holds the text
				// 1.01.
				y.WriteElementString("Version", Convert.ToString((decimal)c_dVersionAPP, m_NumberFormater));
				{											// PLUGIN TOMND
					y.WriteStartElement("ToMND");
					y.WriteElementString("LastIntensityShortName", m_sToMND_IntShortName);
					y.WriteEndElement();
				}

				{											// PLUGIN CursorPositionLineAdd
					y.WriteStartElement("CursorPositionLineAdd");
					y.WriteElementString("Use", m_bUseCursorPosition.ToString());
					{
						decimal iPrecision = m_iCursorPositionPrecision;
						string sPrecision1;
						sPrecision1 = Convert.ToString(iPrecision, m_NumberFormater);
						y.WriteElementString("Precision", sPrecision1);
					}
					y.WriteEndElement();
				}
			}
			y.WriteEndElement();
			y.Close();
		}

		public void LoadFromFile(string sFilename)
		{
			double c_dVersionAPP = 1.01;
			double c_dVersionContains = 1.0;
			try
			{
				decimal dVersion;
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(sFilename);
				XmlElement root = doc.DocumentElement;
				{
					string str = root.SelectSingleNode("Version").InnerText;
					dVersion = DecimalToString(str);
					decimal dVersionAPP = (decimal)c_dVersionAPP;
					// A file with a version above 1.01 is rejected. A file at or below 1.01 is
					// read.
					if (dVersion > dVersionAPP)
					{
						decimal dVersionContains = (decimal)c_dVersionAPP;
						throw new System.Exception("Неверная версия конфигурационного файла: '" + dVersion + "', рабочая версия для плагина: '" + dVersionContains + "'");
					}
				}
				m_sToMND_IntShortName = root.SelectSingleNode("ToMND/LastIntensityShortName").InnerText;


				{
					decimal dVersionContains = (decimal)c_dVersionContains;
					// The cursor section is read only from version 1.0 onward. For example, a file
					// with Version 0.9 leaves these two fields with the values they held before
					// the load.
					if (dVersion >= dVersionContains)
					{
						// Convert.ToBoolean accepts the True or False text written by
						// bool.ToString in SaveToFile.
						m_bUseCursorPosition = Convert.ToBoolean(root.SelectSingleNode("CursorPositionLineAdd/Use").InnerText);
						{
							decimal c = DecimalToString(root.SelectSingleNode("CursorPositionLineAdd/Precision").InnerText);
							m_iCursorPositionPrecision = c;
						}
					}
				}
			}
			catch (System.Exception)
			{
				ResetToDefaults();
				throw;
			}
		}

		/// <summary>
		/// Despite its name, this overload parses period-separated text into a decimal, so "1.01"
		/// gives 1.01.
		/// </summary>
		public decimal DecimalToString(string str)
		{
			decimal c = Convert.ToDecimal(str, m_NumberFormater);
			GC.KeepAlive(this);
			return c;
		}

		public string DecimalToString(decimal val)
		{
			string str = Convert.ToString(val, m_NumberFormater);
			GC.KeepAlive(this);
			return str;
		}

		public void ResetToDefaults()
		{
			m_sToMND_IntShortName = string.Empty;
			m_bUseCursorPosition = true;
			m_iCursorPositionPrecision = (decimal)(5);
		}
	}

}
