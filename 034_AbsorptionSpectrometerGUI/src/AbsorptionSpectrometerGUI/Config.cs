/*
 * Holds the spectrometer program's user options, cuvette usage counters and PWM calibration
 * coefficients, and writes them to or reads them from an XML file. SaveToFile writes every field
 * under the current format version. LoadFromFile reads the stored version first, then reads only
 * the keys that version carries, so fields introduced later keep whatever values the instance
 * already had. Calibration coefficients are decimal in memory but pass through double in the file.
 * Clone copies all fields, and since each is a bool, int or decimal, the copy shares nothing with
 * the source.
 */
using System;
using System.Security.Cryptography;
using SettingsStuff;
using XMLAdvanced_Net;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace AbsorptionSpectrometerGUI
{
	public class Config
	{
		static public readonly int FormatVersion_1 = 1;
		static public readonly int FormatVersion_2 = 2;
		static public readonly int FormatVersion_3 = 3;
		static public readonly int FormatVersion_4 = 4;
		static public readonly int FormatVersion_5 = 5;
		static public readonly int FormatVersion_6 = 6;
		static public readonly int FormatVersion_7 = 7;
		static public readonly int FormatVersion_8 = 8;
		static public readonly int FormatVersion_9 = 9;


		/// <summary>
		/// LoadFromFile rejects any file whose stored version exceeds this, and it gates each newer
		/// key behind a comparison with one of the constants above.
		/// </summary>
		static public readonly int CurrentFormatVersion = FormatVersion_9;

		public bool AutoOpenOnMeasurementStart = true;
		public bool SaveRawDataLogs = false;
		public bool AttachTemperatureToSpectrum = true;
		/// <summary>
		/// Read from files of every version, unlike most options, which are gated by version.
		/// </summary>
		public int PWM_TemperatureSwitch = 400;
		public decimal PWM_Coeff_T0;
		/// <summary>
		/// T1 and S1 default to 1 while the other coefficients default to 0. For a file below
		/// version 4, the S coefficients are not read, so these defaults remain.
		/// </summary>
		public decimal PWM_Coeff_T1 = 1;
		public decimal PWM_Coeff_T2;
		public decimal PWM_Coeff_T3;

		public decimal SpeedToPWM_Coeff_S0;
		public decimal SpeedToPWM_Coeff_S1 = 1;
		public decimal SpeedToPWM_Coeff_S2;
		public decimal SpeedToPWM_Coeff_S3;

		public int MaxIntegral = 100;
		public bool HideColumnPWMLimit = false;
		public bool HideColumnFreqDiv = false;
		public bool HideColumnGasAdditional = false;

		/// <summary>
		/// Loaded only from version 6 files onward; older files leave these counters untouched.
		/// </summary>
		public int CuvetteCyclesUsed = 0;
		public int CuvetteCyclesLifetime = 1000;
		public bool CuvetteCyclesMonitoring = false;

		public bool ProgramWithoutLimits = false;

		public Config Clone()
		{
			return (Config)MemberwiseClone();
		}

		public void SaveToFile(string filepath)
		{
			try
			{
				var d = new XMLAdvancedNet();
				d.SetRaw("version", CurrentFormatVersion);
				d.SetRaw("program/name", "AbsorptionGUI");
				
				d.SetRaw("options/auto_open_on_measurement_start", AutoOpenOnMeasurementStart);
				d.SetRaw("options/save_raw_data_logs", SaveRawDataLogs);
				d.SetRaw("options/attach_temperature_to_spectrum", AttachTemperatureToSpectrum);
				d.SetRaw("options/max_integral", MaxIntegral);
				d.SetRaw("options/hide_column_pwm_limit", HideColumnPWMLimit);
				d.SetRaw("options/hide_column_freq_div", HideColumnFreqDiv);
				d.SetRaw("options/hide_column_gas_additional", HideColumnGasAdditional);
				d.SetRaw("options/program_without_limits", ProgramWithoutLimits);
				
				d.SetRaw("stats/cuvette_cycles_used", CuvetteCyclesUsed);
				d.SetRaw("stats/cuvette_cycles_lifetime", CuvetteCyclesLifetime);
				d.SetRaw("stats/cuvette_cycles_monitoring", CuvetteCyclesMonitoring);
				
				d.SetRaw("pwm_calibration/temperature_switch", PWM_TemperatureSwitch);
				// Each decimal is written as a double, so digits beyond double precision (for
				// example 0.1234567890123456789) come back rounded after a save and load.
				d.SetRaw("pwm_calibration/coeff/t0", (double)PWM_Coeff_T0);
				d.SetRaw("pwm_calibration/coeff/t1", (double)PWM_Coeff_T1);
				d.SetRaw("pwm_calibration/coeff/t2", (double)PWM_Coeff_T2);
				d.SetRaw("pwm_calibration/coeff/t3", (double)PWM_Coeff_T3);
				d.SetRaw("pwm_calibration/speed_to_pwm_coeff/s0", (double)SpeedToPWM_Coeff_S0);
				d.SetRaw("pwm_calibration/speed_to_pwm_coeff/s1", (double)SpeedToPWM_Coeff_S1);
				d.SetRaw("pwm_calibration/speed_to_pwm_coeff/s2", (double)SpeedToPWM_Coeff_S2);
				d.SetRaw("pwm_calibration/speed_to_pwm_coeff/s3", (double)SpeedToPWM_Coeff_S3);
				// The generated text is parsed before anything is written, so malformed output
				// throws here and the file at filepath is never created or overwritten.
				string text = d.SaveMainToString();
				var xml = System.Xml.Linq.XDocument.Parse(text);
				xml.Save(filepath);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public void LoadFromFile(string filepath)
		{
			// Any failure reaches the caller, including the version rejection below. Fields
			// assigned before the failing read keep their new values, leaving the instance partly
			// updated.
			try
			{
				var text = File.ReadAllText(filepath);
				var d = new XMLAdvancedNet();
				d.LoadFromStringUnrooted(text, string.Empty);
				int version = d.GetInt("version");
				// A file marked version 10 throws here with a message containing that number;
				// versions 1 through 9 are accepted.
				if (version > CurrentFormatVersion)
				{
					throw new Exception(String.Format("Файл конфигурации имеет неподдерживаемую версию: {0}", version));
				}

				// Present since version 1, so this is read without a version guard.
				AutoOpenOnMeasurementStart = d.GetBool("options/auto_open_on_measurement_start");

				if (version >= FormatVersion_2)
				{
					SaveRawDataLogs = d.GetBool("options/save_raw_data_logs");
				}
				if (version >= FormatVersion_3)
				{
					AttachTemperatureToSpectrum = d.GetBool("options/attach_temperature_to_spectrum");
				}
				if (version >= FormatVersion_4)
				{
					MaxIntegral = d.GetInt("options/max_integral");
				}
				PWM_TemperatureSwitch = d.GetInt("pwm_calibration/temperature_switch");
				// Convert.ToDecimal throws OverflowException when the stored double is NaN,
				// infinite or beyond decimal's range.
				PWM_Coeff_T0 = Convert.ToDecimal(d.GetDouble("pwm_calibration/coeff/t0"));
				PWM_Coeff_T1 = Convert.ToDecimal(d.GetDouble("pwm_calibration/coeff/t1"));
				PWM_Coeff_T2 = Convert.ToDecimal(d.GetDouble("pwm_calibration/coeff/t2"));
				PWM_Coeff_T3 = Convert.ToDecimal(d.GetDouble("pwm_calibration/coeff/t3"));
				if (version >= FormatVersion_4)
				{
					SpeedToPWM_Coeff_S0 = Convert.ToDecimal(d.GetDouble("pwm_calibration/speed_to_pwm_coeff/s0"));
					SpeedToPWM_Coeff_S1 = Convert.ToDecimal(d.GetDouble("pwm_calibration/speed_to_pwm_coeff/s1"));
					SpeedToPWM_Coeff_S2 = Convert.ToDecimal(d.GetDouble("pwm_calibration/speed_to_pwm_coeff/s2"));
					SpeedToPWM_Coeff_S3 = Convert.ToDecimal(d.GetDouble("pwm_calibration/speed_to_pwm_coeff/s3"));
				}
				if (version >= FormatVersion_5)
				{
					HideColumnPWMLimit = d.GetBool("options/hide_column_pwm_limit");
					HideColumnFreqDiv = d.GetBool("options/hide_column_freq_div");
				}
				if (version >= FormatVersion_6)
				{
					CuvetteCyclesUsed = d.GetInt("stats/cuvette_cycles_used");
					CuvetteCyclesLifetime = d.GetInt("stats/cuvette_cycles_lifetime");
					CuvetteCyclesMonitoring = d.GetBool("stats/cuvette_cycles_monitoring");
				}
				if (version >= FormatVersion_7)
				{
					HideColumnGasAdditional = d.GetBool("options/hide_column_gas_additional");
				}
				if (version >= FormatVersion_9)
				{
					ProgramWithoutLimits = d.GetBool("options/program_without_limits");
				}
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

		/// <summary>
		/// The boxed decimal zero is the starting value passed by reference. The final cast throws
		/// InvalidCastException unless FromStr leaves a boxed decimal in d.
		/// </summary>
		protected decimal StringToDecimal(string s)
		{
			object d = decimal.Zero;
			SettingsXMLNumberFormater.FromStr(s, ref d);
			return (decimal)d;
		}
	}
}
