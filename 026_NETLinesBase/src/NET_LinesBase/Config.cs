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

			XmlTextWriter writer = new XmlTextWriter(sFilename, Encoding.UTF8);

			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			writer.WriteStartElement("root");
			{
				// The double is cast to decimal before formatting, so the file holds the text
				// 1.01.
				writer.WriteElementString("Version", Convert.ToString((decimal)c_dVersionAPP, m_NumberFormater));
				{											// PLUGIN TOMND
					writer.WriteStartElement("ToMND");
					writer.WriteElementString("LastIntensityShortName", m_sToMND_IntShortName);
					writer.WriteEndElement();
				}

				{											// PLUGIN CursorPositionLineAdd
					writer.WriteStartElement("CursorPositionLineAdd");
					writer.WriteElementString("Use", m_bUseCursorPosition.ToString());
					writer.WriteElementString("Precision", Convert.ToString(m_iCursorPositionPrecision, m_NumberFormater));
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
			writer.Close();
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
					dVersion = StringToDecimal(str);
					decimal dVersionAPP = (decimal)c_dVersionAPP;
					// A file with a version above 1.01 is rejected. A file at or below 1.01 is
					// read.
					if (dVersion > dVersionAPP)
					{
						throw new System.Exception("Неверная версия конфигурационного файла: '" + dVersion + "', рабочая версия для плагина: '" + dVersionAPP + "'");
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
						m_iCursorPositionPrecision = StringToDecimal(root.SelectSingleNode("CursorPositionLineAdd/Precision").InnerText);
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
		/// Parses period-separated text into a decimal, so "1.01" gives 1.01.
		/// </summary>
		public decimal StringToDecimal(string str)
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
			m_iCursorPositionPrecision = 5;
		}
	}

}
