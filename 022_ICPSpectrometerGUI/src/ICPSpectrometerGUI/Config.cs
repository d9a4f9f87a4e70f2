/*
 * Holds window placement and plasma-start statistics, and stores them as XML through
 * XMLAdvancedNet. SaveToFile writes a format version and then every field under fixed
 * slash-separated paths. LoadFromFile reads those same paths back, after rejecting any file whose
 * version is newer than CurrentFormatVersion. Window coordinates start at Int32.MinValue, which
 * marks "not set". Working time is stored as whole seconds.
 */
using System;
using System.IO;
using System.Xml.Linq;
using SettingsStuff;
using XMLAdvanced_Net;

namespace ICPSpectrometerGUI
{
	public class Config
	{
		public int Statistics_PlasmaStarts_Total;
		public int Statistics_PlasmaStarts_Successful;

		public int PlasmaControlWindowX = PlasmaControlWindow_NotSetValue;
		public int PlasmaControlWindowY = PlasmaControlWindow_NotSetValue;
		public int PlasmaControlWindowWidth = PlasmaControlWindow_NotSetValue;
		public int PlasmaControlWindowHeight = PlasmaControlWindow_NotSetValue;

		public TimeSpan Statistics_PlasmaWorkingTime_Total = TimeSpan.Zero;

		public int AutosamplerControlWindowX = AutosamplerControlWindow_NotSetValue;
		public int AutosamplerControlWindowY = AutosamplerControlWindow_NotSetValue;
		public int AutosamplerControlWindowWidth = AutosamplerControlWindow_NotSetValue;
		public int AutosamplerControlWindowHeight = AutosamplerControlWindow_NotSetValue;

		public Config Clone()
		{
			// The copy is independent because every field is an int or a TimeSpan, so a shallow
			// MemberwiseClone copies all of the state.
			return (Config)MemberwiseClone();
		}

		public void SaveToFile(string filepath)
		{
			var xml = new XMLAdvancedNet();
			xml.SetRaw("version", CurrentFormatVersion);

			xml.SetRaw("options/plasma_control_window/x", PlasmaControlWindowX);
			xml.SetRaw("options/plasma_control_window/y", PlasmaControlWindowY);
			xml.SetRaw("options/plasma_control_window/width", PlasmaControlWindowWidth);
			xml.SetRaw("options/plasma_control_window/height", PlasmaControlWindowHeight);

			xml.SetRaw("options/autosampler_window/x", AutosamplerControlWindowX);
			xml.SetRaw("options/autosampler_window/y", AutosamplerControlWindowY);
			xml.SetRaw("options/autosampler_window/width", AutosamplerControlWindowWidth);
			xml.SetRaw("options/autosampler_window/height", AutosamplerControlWindowHeight);

			xml.SetRaw("statistics/plasma_starts/total", Statistics_PlasmaStarts_Total);
			xml.SetRaw("statistics/plasma_starts/successful", Statistics_PlasmaStarts_Successful);
			// The int cast truncates to whole seconds. For example, 90.7 s is saved as 90 and
			// loads back as 90 s.
			xml.SetRaw("statistics/plasma_working_time/total", (int)Statistics_PlasmaWorkingTime_Total.TotalSeconds);

			// The library output is parsed into an XDocument before saving, so it must be
			// well-formed XML or Parse throws and no file is written.
			XDocument.Parse(xml.SaveMainToString()).Save(filepath);
		}

		public void LoadFromFile(string filepath)
		{
			string text = File.ReadAllText(filepath);
			var xml = new XMLAdvancedNet();
			xml.LoadFromStringUnrooted(text, string.Empty);

			int version = xml.GetInt("version");
			// Only newer versions are refused. Older or equal versions are read with the same
			// paths below.
			if (version > CurrentFormatVersion)
				throw new Exception(string.Format("Файл конфигурации имеет неподдерживаемую версию: {0}", version));

			// Reads happen in a different order than in SaveToFile, but each path matches its
			// writer. A key added to SaveToFile needs a matching read here, or that field keeps
			// its previous value.
			PlasmaControlWindowX = xml.GetInt("options/plasma_control_window/x");
			PlasmaControlWindowY = xml.GetInt("options/plasma_control_window/y");
			PlasmaControlWindowWidth = xml.GetInt("options/plasma_control_window/width");
			PlasmaControlWindowHeight = xml.GetInt("options/plasma_control_window/height");

			Statistics_PlasmaStarts_Total = xml.GetInt("statistics/plasma_starts/total");
			Statistics_PlasmaStarts_Successful = xml.GetInt("statistics/plasma_starts/successful");
			Statistics_PlasmaWorkingTime_Total = TimeSpan.FromSeconds(xml.GetInt("statistics/plasma_working_time/total"));

			AutosamplerControlWindowX = xml.GetInt("options/autosampler_window/x");
			AutosamplerControlWindowY = xml.GetInt("options/autosampler_window/y");
			AutosamplerControlWindowWidth = xml.GetInt("options/autosampler_window/width");
			AutosamplerControlWindowHeight = xml.GetInt("options/autosampler_window/height");
		}

		protected string DecimalToString(decimal d)
		{
			return SettingsXMLNumberFormater.ToStr(d);
		}

		protected decimal StringToDecimal(string s)
		{
			// The zero is boxed so that FromStr can replace it through the ref object parameter.
			// The cast back then requires the object to still hold a decimal.
			object value = decimal.Zero;
			SettingsXMLNumberFormater.FromStr(s, ref value);
			return (decimal)value;
		}

		#region Versions

		public static readonly int FormatVersion_1 = 1;
		public static readonly int FormatVersion_2 = 2;
		public static readonly int FormatVersion_3 = 3;
		public static readonly int FormatVersion_4 = 4;


		// Версия формата, используемая при записи данных на диск.
		// Используется при разборе файла, чтобы проверить, что формат, в котором записано,
		// тот же, что и формат, который мы умеем разбирать в этой версии программы.
		public static readonly int CurrentFormatVersion = FormatVersion_1;
		// Форматы:
		// 1 - Сохраняет координаты окна управления плазмой.

		#endregion

		/// <summary>
		/// Расшифровка координат окна управления плазмой:
		/// 1) Максимальное значение integer: 2147483647
		/// 2) Минимальное: -2147483648
		/// 3) Число -2147483648 мы взяли как "не определено".
		/// 4) Т.е. по умолчанию, когда создается файл конфигурации, у него все параметры, нужны для определения этого окошека будут выставлены
		///    в <c>PlasmaControlWindow_NotSetValue</c>
		/// </summary>
		public static readonly int PlasmaControlWindow_NotSetValue = Int32.MinValue;

		/// <summary>
		/// This uses the same sentinel as the plasma window. Any autosampler window field equal to
		/// it has no saved value.
		/// </summary>
		public static readonly int AutosamplerControlWindow_NotSetValue = Int32.MinValue;
	}
}
