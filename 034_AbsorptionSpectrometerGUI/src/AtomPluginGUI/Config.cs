/*
 * Holds the spectrometer tool's settings as public fields with defaults, and writes them to or
 * reads them from a versioned XML file through XMLAdvancedNet using slash-separated key paths.
 * Saving always writes every key and stamps it with CurrentFormatVersion. Loading reads the
 * version first and reads only the keys that exist in that version, so fields added later keep the
 * values the instance already held. Decimal coefficients are stored as double and converted back
 * with Convert.ToDecimal.
 */
using System;
using System.IO;
using System.Xml.Linq;
using SettingsStuff;
using XMLAdvanced_Net;

namespace AtomPluginGUI {
    public class Config {
        /// <summary>
        /// Each version adds keys: 2 adds save_raw_data_logs, 3 adds
        /// attach_temperature_to_spectrum, 4 adds max_integral and the speed_to_pwm coefficients,
        /// and 5 adds the two hide_column flags.
        /// </summary>
        public static readonly int FormatVersion_1 = 1;
        public static readonly int FormatVersion_2 = 2;
        public static readonly int FormatVersion_3 = 3;
        public static readonly int FormatVersion_4 = 4;
        public static readonly int FormatVersion_5 = 5;
        public static readonly int CurrentFormatVersion = FormatVersion_5;

        public bool AutoOpenOnMeasurementStart = true;

        public bool SaveRawDataLogs = false;

        public bool AttachTemperatureToSpectrum = false;

        public int MaxIntegral = 100;

        public int PWM_TemperatureSwitch = 400;
        /// <summary>
        /// Coefficients pass through double in the file, so digits beyond double precision are lost
        /// on a save and load round trip.
        /// </summary>
        public decimal PWM_Coeff_T0;
        public decimal PWM_Coeff_T1      = 1;
        public decimal PWM_Coeff_T2;
        public decimal PWM_Coeff_T3;

        public decimal SpeedToPWM_Coeff_S0;
        public decimal SpeedToPWM_Coeff_S1 = 1;
        public decimal SpeedToPWM_Coeff_S2;
        public decimal SpeedToPWM_Coeff_S3;

        public bool HideColumnPWMLimit = false;
        public bool HideColumnFreqDiv = false;


        public Config() { }

        /// <summary>
        /// All fields are bools, ints or decimals, which are value types, so this shallow copy
        /// shares no state with the original.
        /// </summary>
        public Config Clone() {
            return (Config)MemberwiseClone();
        }

        public void SaveToFile(string filepath) {
            try {
                XMLAdvancedNet x = new XMLAdvancedNet();

                // LoadFromFile depends on this key to decide which later keys it may read.
                x.SetRaw(   "version", CurrentFormatVersion);
                x.SetRaw(   "program/name", "AbsorptionGUI");

                x.SetRaw(   "options/auto_open_on_measurement_start", AutoOpenOnMeasurementStart);
                x.SetRaw(   "options/save_raw_data_logs", SaveRawDataLogs);
                x.SetRaw(   "options/attach_temperature_to_spectrum", AttachTemperatureToSpectrum);
                x.SetRaw(   "options/max_integral", MaxIntegral);

                x.SetRaw(   "options/hide_column_pwm_limit", HideColumnPWMLimit);
                x.SetRaw(   "options/hide_column_freq_div", HideColumnFreqDiv);

                x.SetRaw(   "pwm_calibration/temperature_switch", PWM_TemperatureSwitch);
                x.SetRaw(   "pwm_calibration/coeff/t0", (double)PWM_Coeff_T0);
                x.SetRaw(   "pwm_calibration/coeff/t1", (double)PWM_Coeff_T1);
                x.SetRaw(   "pwm_calibration/coeff/t2", (double)PWM_Coeff_T2);
                x.SetRaw(   "pwm_calibration/coeff/t3", (double)PWM_Coeff_T3);

                x.SetRaw(   "pwm_calibration/speed_to_pwm_coeff/s0", (double)SpeedToPWM_Coeff_S0);
                x.SetRaw(   "pwm_calibration/speed_to_pwm_coeff/s1", (double)SpeedToPWM_Coeff_S1);
                x.SetRaw(   "pwm_calibration/speed_to_pwm_coeff/s2", (double)SpeedToPWM_Coeff_S2);
                x.SetRaw(   "pwm_calibration/speed_to_pwm_coeff/s3", (double)SpeedToPWM_Coeff_S3);

                // The builder's string is parsed into an XDocument before saving, so a string that
                // is not well-formed XML throws here and no file is written.
                XDocument xDoc = XDocument.Parse(x.SaveMainToString());
                xDoc.Save(filepath);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        public void LoadFromFile(string filepath) {
            try {
                // A missing or unreadable file throws here, before any field has changed.
                string str = File.ReadAllText(filepath);
                XMLAdvancedNet x = new XMLAdvancedNet();
                x.LoadFromString(str, string.Empty, false, false);

                // A file newer than this code throws; older files pass. For a version 3 file,
                // max_integral, the speed coefficients and the hide flags are skipped and keep
                // their current values.
                var version = x.GetInt("version");
                if (version > CurrentFormatVersion)
                    throw new Exception(string.Format("Файл конфигурации имеет неподдерживаемую версию: {0}", version));

                AutoOpenOnMeasurementStart = x.GetBool("options/auto_open_on_measurement_start");
                if (version >= FormatVersion_2) // Версия >= 2
                    SaveRawDataLogs = x.GetBool("options/save_raw_data_logs");
                if (version >= FormatVersion_3) // Версия >= 3
                    AttachTemperatureToSpectrum = x.GetBool("options/attach_temperature_to_spectrum");
                if (version >= FormatVersion_4) // Версия >= 4
                    MaxIntegral = x.GetInt("options/max_integral");

                // These keys are read from every version, because they already existed in version
                // 1.
                PWM_TemperatureSwitch = x.GetInt("pwm_calibration/temperature_switch");
                // Convert.ToDecimal(double) rounds to 15 significant digits and throws
                // OverflowException for NaN, infinity or values outside the decimal range. Fields
                // assigned before such a throw keep their new values.
                PWM_Coeff_T0 = Convert.ToDecimal(x.GetDouble("pwm_calibration/coeff/t0"));
                PWM_Coeff_T1 = Convert.ToDecimal(x.GetDouble("pwm_calibration/coeff/t1"));
                PWM_Coeff_T2 = Convert.ToDecimal(x.GetDouble("pwm_calibration/coeff/t2"));
                PWM_Coeff_T3 = Convert.ToDecimal(x.GetDouble("pwm_calibration/coeff/t3"));

                if (version >= FormatVersion_4) { // Версия >= 4
                    SpeedToPWM_Coeff_S0 = Convert.ToDecimal(x.GetDouble("pwm_calibration/speed_to_pwm_coeff/s0"));
                    SpeedToPWM_Coeff_S1 = Convert.ToDecimal(x.GetDouble("pwm_calibration/speed_to_pwm_coeff/s1"));
                    SpeedToPWM_Coeff_S2 = Convert.ToDecimal(x.GetDouble("pwm_calibration/speed_to_pwm_coeff/s2"));
                    SpeedToPWM_Coeff_S3 = Convert.ToDecimal(x.GetDouble("pwm_calibration/speed_to_pwm_coeff/s3"));
                }

                if (version >= FormatVersion_5) { // Версия >= 5
                    HideColumnPWMLimit = x.GetBool("options/hide_column_pwm_limit");
                    HideColumnFreqDiv = x.GetBool("options/hide_column_freq_div");
                }
            } 
            catch (Exception) {
                throw;
            }
        }

        protected string DecimalToString(decimal d) {
            return SettingsXMLNumberFormater.ToStr(d);
        }

        /// <summary>
        /// d starts as a boxed decimal zero and is passed by ref. Unless FromStr leaves a boxed
        /// decimal in it, the cast throws InvalidCastException.
        /// </summary>
        protected decimal StringToDecimal(string s) {
            object d = decimal.Zero;
            SettingsXMLNumberFormater.FromStr(s, ref d);
            return (decimal)d;
        }
    }
}
