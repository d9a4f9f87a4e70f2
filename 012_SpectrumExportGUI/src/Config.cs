using System;
using System.Reflection;
using System.Text;
using System.Xml;
//
using SettingsStuff;
using SpectrumExportGUI.Types;

namespace SpectrumExportGUI
{
	/// <summary>
	/// Класс, реализующий работу с файлами конфигурации XML
	/// Формат версии 0.01
	/// </summary>
	public class Config
	{
        public SpectrumExportGUI.Types.ExportFormat ExportFormat;

        public string ExportPath = string.Empty;

        public Boolean CreateFolderWithSPDName;

		// Версии
		public static readonly decimal FormatVersion_001 = 0.01M;		

		// Текущая версия формата
		public static readonly decimal FormatVersion = FormatVersion_001;

		// Конструктор
		public Config()
		{
		}

		// Конструктор копирования
		public Config Clone()
		{
			Config newC = (Config)MemberwiseClone();
			return newC;
		}

		#region Методы

		// Сохраняем в XML
		public void SaveToFile(string sFilename)
		{
			XmlTextWriter xml = null;
			try
			{
				//XML-документ
				xml = new XmlTextWriter(sFilename, Encoding.UTF8);
				//Устанавливаем свойства форматирования документа
				xml.Formatting = Formatting.Indented;
				//Начинаем создавать документ
				xml.WriteStartDocument();
				//Добавляем корневой узел
				xml.WriteStartElement("root");
					//Добавляем элемент версии формата
					xml.WriteElementString("version", DecimalToString(FormatVersion));
				
					// Добавляем узел программы
					xml.WriteStartElement("program");
						xml.WriteElementString("name", "SpecturmExportGUI");
					xml.WriteEndElement();

					// Добавляем узел сохраняемых данных
					xml.WriteStartElement("export");
						xml.WriteElementString("format", (((int)ExportFormat).ToString()));
                        xml.WriteElementString("path", ExportPath);
                        xml.WriteElementString("create_folder_spd_name", (CreateFolderWithSPDName.ToString()));
					xml.WriteEndElement();

				//Закончим запись корневого элемента
				xml.WriteEndElement();
				
				//Закроем XML-документ
				xml.Close();

			}
			catch (Exception exc)
			{
				if (xml != null)
				{
					try { xml.Close(); } catch { }
				}
				throw exc;
			}
		}

		// Загружаем из файла
		public void LoadFromFile(string sFilename)
		{
			try
			{
				// XML-документ для чтения
				XmlDocument xml = new XmlDocument();

				//Загружаем XML-файл
				xml.Load(sFilename);

				//Обойдем все атрибуты корневого элемента и загрузим их значения
				XmlElement root = xml.DocumentElement;

				// Загрузка версии формата
				string sVer = root.SelectSingleNode("version").InnerText;
				if (StringToDecimal(sVer) != FormatVersion) throw new Exception("Файл конфигурации имеет неподдерживаемую версию: " + sVer);

                this.ExportPath = root.SelectSingleNode("export/path").InnerText;

                // Загружаем номер значения enum
                int exportformat = Convert.ToInt32(root.SelectSingleNode("export/format").InnerText);
                if (Enum.IsDefined(typeof(SpectrumExportGUI.Types.ExportFormat), exportformat))
                {
                    this.ExportFormat = (SpectrumExportGUI.Types.ExportFormat)exportformat;
                }

                this.CreateFolderWithSPDName = Convert.ToBoolean(root.SelectSingleNode("export/create_folder_spd_name").InnerText);
			}
			catch (Exception)
			{
                throw;
			}
		}


        protected string DecimalToString(decimal d)
		{
			return SettingsXMLNumberFormater.ToStr(d);
		}

		protected decimal StringToDecimal(string s)
		{
			object o = (decimal)0;
			SettingsXMLNumberFormater.FromStr(s, ref o);
			return (decimal)o;
		}

		#endregion
	}
}
