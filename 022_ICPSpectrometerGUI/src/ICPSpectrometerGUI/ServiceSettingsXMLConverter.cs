/*
 * Converts ServiceSettings to and from an XML text with a version number at its root. SaveToXML
 * always writes every setting and stamps CurrentFormatVersion. LoadFromXML starts from a fresh
 * ServiceSettings and overwrites its defaults, reading the keys added in later formats only when
 * the file's version includes them. Files older than the current format therefore load with
 * constructor defaults for the newer settings, and newer files are rejected. Any change to a key
 * name must be made in both methods, because they address the same paths.
 */
using System;
using System.Linq;
using HardwareDevice_ICP;
using XMLAdvanced_Net;

namespace ICPSpectrometerGUI
{
	public class ServiceSettingsXMLConverter
	{
		// NOTE: Чтобы увеличить этот номер - 
		// 1 - Создай новую версию константы ниже
		// 2 - Внеси изменения в функции для записи и чтения, чтоб обрабатывать новый параметр только для новых версий
		public static readonly int FormatVersion_1 = 1;
		/// <summary>
		/// Version 2 adds the dark signal mirror flag. Version 3 adds the Vezuvii flag, the
		/// autosampler address and port, and the mirror use flags.
		/// </summary>
		public static readonly int FormatVersion_2 = 2;
		public static readonly int FormatVersion_3 = 3;
		public static readonly int FormatVersion_4 = 4;

		/// <summary>
		/// This value is written into every saved file and is the highest version LoadFromXML
		/// accepts.
		/// </summary>
		public static readonly int CurrentFormatVersion = FormatVersion_3;

		public ServiceSettingsXMLConverter()
		{

		}

		/// <summary>
		/// A null argument raises ArgumentNullException. Nested members such as PlasmaSettings and
		/// the calibrations are read without null checks.
		/// </summary>
		public static string SaveToXML(ServiceSettings settings)
		{
			try
			{
				if (settings == null)
				{
					throw new ArgumentNullException("settings");
				}

				XMLAdvancedNet xml_doc = new XMLAdvancedNet();

				// The version is written first and read first on load, where it decides which
				// optional keys are read.
				xml_doc.SetRaw("version", CurrentFormatVersion);		// Номер версии

				// Блок настроек, связанных с зажиганием плазмы
				{
					xml_doc.SetRaw("plasma_settings/time1", settings.PlasmaSettings.Time1);
					xml_doc.SetRaw("plasma_settings/time2", settings.PlasmaSettings.Time2);
					xml_doc.SetRaw("plasma_settings/time3", settings.PlasmaSettings.Time3);
					xml_doc.SetRaw("plasma_settings/time4", settings.PlasmaSettings.Time4);
					xml_doc.SetRaw("plasma_settings/time5", settings.PlasmaSettings.Time5);
					xml_doc.SetRaw("plasma_settings/time6", settings.PlasmaSettings.Time6);
					
					xml_doc.SetRaw("plasma_settings/power1", (long)settings.PlasmaSettings.Power1);
					xml_doc.SetRaw("plasma_settings/power2", (long)settings.PlasmaSettings.Power2);
					xml_doc.SetRaw("plasma_settings/power3", (long)settings.PlasmaSettings.Power3);
					xml_doc.SetRaw("plasma_settings/power4", (long)settings.PlasmaSettings.Power4);
					xml_doc.SetRaw("plasma_settings/power5", (long)settings.PlasmaSettings.Power5);
					xml_doc.SetRaw("plasma_settings/power6", (long)settings.PlasmaSettings.Power6);
					xml_doc.SetRaw("vezuvii/use", settings.UseVezuvii);

					// One stage{i} node is written per stage in list order. LoadFromXML reads the
					// same count of stages back.
					ICPStageList burn_stages = settings.PlasmaSettings.Stages;
					for (int i = 0; i < burn_stages.Count; ++i)
					{
						var stage = burn_stages[i];

						// Here each valve is its own boolean node, valve0 to valve7. The spectrum
						// export in DataToSpectrumSaver packs them into one dotted string instead.
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/valves/valve0", stage.Valves[0]);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/valves/valve1", stage.Valves[1]);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/valves/valve2", stage.Valves[2]);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/valves/valve3", stage.Valves[3]);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/valves/valve4", stage.Valves[4]);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/valves/valve5", stage.Valves[5]);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/valves/valve6", stage.Valves[6]);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/valves/valve7", stage.Valves[7]);

						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/flows/plasma", stage.FlowPlasma);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/flows/auxiliary", stage.FlowAuxiliary);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/flows/nebulizer", stage.FlowNebulizer);

						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/limits/check/plasma", stage.CheckLimit_FlowPlasma);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/limits/check/auxiliary", stage.CheckLimit_FlowAuxiliary);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/limits/check/nebulizer", stage.CheckLimit_FlowNebulizer);

						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/limits/limit/plasma", stage.Limit_FlowPlasma);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/limits/limit/auxiliary", stage.Limit_FlowAuxiliary);
						xml_doc.SetRaw($"plasma_settings/stages/stage{i}/limits/limit/nebulizer", stage.Limit_FlowNebulizer);
					}
				}

				// Блок настроек, связанных с автосамплером
				{
					xml_doc.SetRaw("autosampler/use", settings.Autosampler_Use);
					xml_doc.SetRaw("autosampler/ip_address", settings.Autosampler_IPAddress);
					xml_doc.SetRaw("autosampler/ip_port", settings.Autosampler_IPPort);
				}

				// Блок настроек, связанных с системой перемещения зеркала
				{
					xml_doc.SetRaw("mirror/use", settings.Mirror_Use);
					xml_doc.SetRaw("mirror/use_different_plasma_view_positions", settings.Mirror_UseDifferentPlasmaViewPositions);
					// Both calibrations are written in full, and the radial one is written even
					// when radial use is not allowed.
					xml_doc.SetRaw("mirror/calibration/axial/from", settings.MirrorCalibrationAxial.From);
					xml_doc.SetRaw("mirror/calibration/axial/to", settings.MirrorCalibrationAxial.To);
					xml_doc.SetRaw("mirror/calibration/axial/zero_value", settings.MirrorCalibrationAxial.ZeroValue);
					xml_doc.SetRaw("mirror/calibration/axial/default_value", settings.MirrorCalibrationAxial.DefaultValue);
					xml_doc.SetRaw("mirror/calibration/axial/step_size", settings.MirrorCalibrationAxial.StepSize);

					xml_doc.SetRaw("mirror/calibration/radial/allow", settings.MirrorCalibration_AllowRadial);
					xml_doc.SetRaw("mirror/calibration/radial/from", settings.MirrorCalibrationRadial.From);
					xml_doc.SetRaw("mirror/calibration/radial/to", settings.MirrorCalibrationRadial.To);
					xml_doc.SetRaw("mirror/calibration/radial/zero_value", settings.MirrorCalibrationRadial.ZeroValue);
					xml_doc.SetRaw("mirror/calibration/radial/default_value", settings.MirrorCalibrationRadial.DefaultValue);
					xml_doc.SetRaw("mirror/calibration/radial/step_size", settings.MirrorCalibrationRadial.StepSize);
				}

				// Блок настроек, определяющих способ измерения фона
				{
					// This key spelling must match the one in LoadFromXML exactly, or the flag
					// would not be found on load.
					xml_doc.SetRaw("dark_signal_measurment/use_mirror", settings.Mirror_UseForDarkSignalMeasurement);
				}

				// Сохраняем значение в строку, форматируем и возвращаем
				string res = xml_doc.SaveMainToString();
				// The raw output is parsed with XDocument and written back with SaveOptions.None,
				// which gives indented text. XDocument.ToString also leaves out the XML
				// declaration.
				return System.Xml.Linq.XDocument.Parse(res).ToString(System.Xml.Linq.SaveOptions.None);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// The text is loaded without a fixed root name. A version above CurrentFormatVersion
		/// throws before any settings are read.
		/// </summary>
		public static ServiceSettings LoadFromXML(string xml_string)
		{
			try
			{
				XMLAdvancedNet xml_doc = new XMLAdvancedNet();
				xml_doc.LoadFromStringUnrooted(xml_string, string.Empty);

				// For example, a file stamped 4 is rejected while CurrentFormatVersion is 3. Files
				// stamped 1 to 3 are accepted.
				int version = xml_doc.GetInt("version");
				if (version > CurrentFormatVersion)
					throw new Exception($"Файл имеет неподдерживаемую версию: {version}");

				ServiceSettings settings = new ServiceSettings();

				// Настройки, связанные с зажиганием плазмы
				{
					settings.PlasmaSettings.Time1 = xml_doc.GetDecimal("plasma_settings/time1");
					settings.PlasmaSettings.Time2 = xml_doc.GetDecimal("plasma_settings/time2");
					settings.PlasmaSettings.Time3 = xml_doc.GetDecimal("plasma_settings/time3");
					settings.PlasmaSettings.Time4 = xml_doc.GetDecimal("plasma_settings/time4");
					settings.PlasmaSettings.Time5 = xml_doc.GetDecimal("plasma_settings/time5");
					settings.PlasmaSettings.Time6 = xml_doc.GetDecimal("plasma_settings/time6");
					
					// Powers are read as 64-bit values and cast to uint. This mirrors the (long)
					// cast in SaveToXML.
					settings.PlasmaSettings.Power1 = (uint)xml_doc.GetInt64("plasma_settings/power1");
					settings.PlasmaSettings.Power2 = (uint)xml_doc.GetInt64("plasma_settings/power2");
					settings.PlasmaSettings.Power3 = (uint)xml_doc.GetInt64("plasma_settings/power3");
					settings.PlasmaSettings.Power4 = (uint)xml_doc.GetInt64("plasma_settings/power4");
					settings.PlasmaSettings.Power5 = (uint)xml_doc.GetInt64("plasma_settings/power5");
					settings.PlasmaSettings.Power6 = (uint)xml_doc.GetInt64("plasma_settings/power6");
					if (version >= FormatVersion_3)
						settings.UseVezuvii = xml_doc.GetBool("vezuvii/use");

					// The number of stages read comes from the default stage list of the new
					// object, not from the file. Each stage{i} that list expects is looked up by
					// index.
					ICPStageList burn_stages = settings.PlasmaSettings.Stages;
					for (int i = 0; i < burn_stages.Count; ++i)
					{
						var stage = burn_stages[i];

						stage.Valves[0] = xml_doc.GetBool($"plasma_settings/stages/stage{i}/valves/valve0");
						stage.Valves[1] = xml_doc.GetBool($"plasma_settings/stages/stage{i}/valves/valve1");
						stage.Valves[2] = xml_doc.GetBool($"plasma_settings/stages/stage{i}/valves/valve2");
						stage.Valves[3] = xml_doc.GetBool($"plasma_settings/stages/stage{i}/valves/valve3");
						stage.Valves[4] = xml_doc.GetBool($"plasma_settings/stages/stage{i}/valves/valve4");
						stage.Valves[5] = xml_doc.GetBool($"plasma_settings/stages/stage{i}/valves/valve5");
						stage.Valves[6] = xml_doc.GetBool($"plasma_settings/stages/stage{i}/valves/valve6");
						stage.Valves[7] = xml_doc.GetBool($"plasma_settings/stages/stage{i}/valves/valve7");

						stage.FlowPlasma = xml_doc.GetDecimal($"plasma_settings/stages/stage{i}/flows/plasma");
						stage.FlowAuxiliary = xml_doc.GetDecimal($"plasma_settings/stages/stage{i}/flows/auxiliary");
						stage.FlowNebulizer = xml_doc.GetDecimal($"plasma_settings/stages/stage{i}/flows/nebulizer");

						stage.CheckLimit_FlowPlasma = xml_doc.GetBool($"plasma_settings/stages/stage{i}/limits/check/plasma");
						stage.CheckLimit_FlowAuxiliary = xml_doc.GetBool($"plasma_settings/stages/stage{i}/limits/check/auxiliary");
						stage.CheckLimit_FlowNebulizer = xml_doc.GetBool($"plasma_settings/stages/stage{i}/limits/check/nebulizer");

						stage.Limit_FlowPlasma = xml_doc.GetDecimal($"plasma_settings/stages/stage{i}/limits/limit/plasma");
						stage.Limit_FlowAuxiliary = xml_doc.GetDecimal($"plasma_settings/stages/stage{i}/limits/limit/auxiliary");
						stage.Limit_FlowNebulizer = xml_doc.GetDecimal($"plasma_settings/stages/stage{i}/limits/limit/nebulizer");
					}
				}

				// Настройки, связанные с автосамплером
				{
					settings.Autosampler_Use = xml_doc.GetBool("autosampler/use");
					// The autosampler use flag is read from every version, but the address and
					// port only from version 3 on.
					if (version >= FormatVersion_3)
					{
						settings.Autosampler_IPAddress = xml_doc.GetString("autosampler/ip_address");
						settings.Autosampler_IPPort = xml_doc.GetInt("autosampler/ip_port");
					}
				}

				// Настройки, связанные с системой перемещения зеркала
				{
					// The calibrations are read in every version and replace the constructor's
					// factory values outright.
					settings.MirrorCalibrationAxial.From = xml_doc.GetInt("mirror/calibration/axial/from");
					settings.MirrorCalibrationAxial.To = xml_doc.GetInt("mirror/calibration/axial/to");
					settings.MirrorCalibrationAxial.ZeroValue = xml_doc.GetInt("mirror/calibration/axial/zero_value");
					settings.MirrorCalibrationAxial.DefaultValue = xml_doc.GetInt("mirror/calibration/axial/default_value");
					settings.MirrorCalibrationAxial.StepSize = xml_doc.GetDecimal("mirror/calibration/axial/step_size");

					settings.MirrorCalibrationRadial.From = xml_doc.GetInt("mirror/calibration/radial/from");
					settings.MirrorCalibrationRadial.To = xml_doc.GetInt("mirror/calibration/radial/to");
					settings.MirrorCalibrationRadial.ZeroValue = xml_doc.GetInt("mirror/calibration/radial/zero_value");
					settings.MirrorCalibrationRadial.DefaultValue = xml_doc.GetInt("mirror/calibration/radial/default_value");
					settings.MirrorCalibrationRadial.StepSize = xml_doc.GetDecimal("mirror/calibration/radial/step_size");

					settings.MirrorCalibration_AllowRadial = xml_doc.GetBool("mirror/calibration/radial/allow");

					// Mirror use and the plasma view position flag exist only from version 3.
					// Older files leave both false.
					if (version >= FormatVersion_3)
					{
						settings.Mirror_Use = xml_doc.GetBool("mirror/use");
						settings.Mirror_UseDifferentPlasmaViewPositions = xml_doc.GetBool("mirror/use_different_plasma_view_positions");
					}
				}

				// Настройки, связанные с измерениями темнового фона
				{
					// Dark signal mirror use exists from version 2. A version 1 file keeps the
					// default false.
					if (version >= FormatVersion_2)
					{
						settings.Mirror_UseForDarkSignalMeasurement = xml_doc.GetBool("dark_signal_measurment/use_mirror");
					}
				}

				// The returned object is independent of the XML document and ready for use or
				// cloning.
				return settings;
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
