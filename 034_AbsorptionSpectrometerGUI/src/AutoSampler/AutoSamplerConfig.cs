/*
 * Holds the autosampler settings and stores them in a versioned XML file through XMLAdvancedNet.
 * SaveToFile always writes every field under the current format version. LoadFromFile accepts that
 * version or older. It reads the keys added in later versions only when the file's version is high
 * enough, and otherwise leaves those fields at their current values. Clone gives an independent
 * copy because every instance field is a value type.
 */
using System;
using System.IO;
using XMLAdvanced_Net;

namespace AutoSampler
{
    public class AutoSamplerConfig
    {
        public CalibrationMeasurementMode CalibrationMeasurement;

        public decimal CleaningVolume = 50.0M;
        public int CleaningCount = 2;

        public int ProbesCount = 34;
        public int ParallelsCount = 4;
        public decimal ProbeVolume = 5.0M;

        /// <summary>
        /// Each version adds keys to the file: version 3 adds settings/show_device_status, version
        /// 4 the dispenser step volume, and version 5 the sleep time after the probe command.
        /// </summary>
        public static readonly int FormatVersion_Version1 = 1;
        public static readonly int FormatVersion_Version2 = 2;
        public static readonly int FormatVersion_Version3 = 3;
        public static readonly int FormatVersion_Version4 = 4;
        public static readonly int FormatVersion_Version5 = 5;
        public static readonly int CurrentFormatVersion = FormatVersion_Version5;

        public bool UseCustomPrograms;

        /// <summary>
        /// Starts at 300: the static field is initialised before any instance exists, so its later
        /// place in the class does not matter.
        /// </summary>
        public int ProbeTakingExtraSteps = ProbeTakingExtraStepsMaximum;

        public static readonly int ProbeTakingExtraStepsMaximum = 300;

        public bool ShowDeviceStatus;

        /// <summary>
        /// Сколько миллилитров должно быть в ДиффузныхШприцах, когда отработает dispenser_give_N_steps(1). 
        /// </summary>
        public decimal DispenserVolumeInMlOfOneStep = 0.00126M;

        /// <summary>
        /// Пауза после ввиода пробы, ms. Решает проблему с самопроизвольным перемещением иглы.
        /// </summary>
        public int SleepTimeInMsAfterGivingProbeCommand = 2000;

        public AutoSamplerConfig Clone()
        {
            return this.MemberwiseClone() as AutoSamplerConfig;
        }

        public void SaveToFile(string filepath)
        {
            try
            {
                XMLAdvancedNet xml = new XMLAdvancedNet();

                xml.SetRaw("version", CurrentFormatVersion);
                xml.SetRaw("program/name", "AutoSampler");

                xml.SetRaw("calibration/mode", (int)CalibrationMeasurement);

                xml.SetRaw("cleaning/volume", (double)CleaningVolume);
                xml.SetRaw("cleaning/count", CleaningCount);

                xml.SetRaw("measurement/probes", ProbesCount);
                xml.SetRaw("measurement/parallels", ParallelsCount);
                xml.SetRaw("measurement/probe_volume", (double)ProbeVolume);
                xml.SetRaw("measurement/use_custom_programs", UseCustomPrograms);

                xml.SetRaw("settings/probe_taking_extra_steps", ProbeTakingExtraSteps);
                xml.SetRaw("settings/sleep_time_in_ms_after_giving_probe_command", SleepTimeInMsAfterGivingProbeCommand);
                xml.SetRaw("settings/show_device_status", ShowDeviceStatus);

                xml.SetRaw("conversion/dispenser_volume_in_ml_of_one_step", (double)DispenserVolumeInMlOfOneStep);


                // The string from XMLAdvancedNet is parsed again with XDocument, which throws if
                // it is not well-formed, and then written to the file.
                System.Xml.Linq.XDocument.Parse(xml.SaveMainToString()).Save(filepath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fields are assigned one by one, so if a read throws partway, the fields read before it
        /// stay changed. Example: a version 2 file sets everything up to
        /// settings/probe_taking_extra_steps and keeps ShowDeviceStatus,
        /// DispenserVolumeInMlOfOneStep and SleepTimeInMsAfterGivingProbeCommand as they were.
        /// </summary>
        public void LoadFromFile(string filepath)
        {
            try
            {
                string xmlstr = File.ReadAllText(filepath);

                XMLAdvancedNet xml = new XMLAdvancedNet();
                xml.LoadFromStringUnrooted(xmlstr, string.Empty);

                int version = xml.GetInt("version");
                // Newer files are rejected outright; files of version 1 and 2 load without the
                // later keys.
                if (version > CurrentFormatVersion)
                    throw new Exception(string.Format("Файл конфигурации имеет неподдерживаемую версию: {0}",version));

                this.CalibrationMeasurement = (CalibrationMeasurementMode)xml.GetInt("calibration/mode");

                this.CleaningVolume = Convert.ToDecimal(xml.GetDouble("cleaning/volume"));
                this.CleaningCount = xml.GetInt("cleaning/count");

                this.ProbesCount = xml.GetInt("measurement/probes");
                this.ParallelsCount = xml.GetInt("measurement/parallels");
                this.ProbeVolume = Convert.ToDecimal(xml.GetDouble("measurement/probe_volume"));
                this.UseCustomPrograms = xml.GetBool("measurement/use_custom_programs");

                this.ProbeTakingExtraSteps = xml.GetInt("settings/probe_taking_extra_steps");
                // Only the upper end is clamped: a value above 300 becomes 300, and a negative
                // value is kept.
                if (this.ProbeTakingExtraSteps > ProbeTakingExtraStepsMaximum)
                    this.ProbeTakingExtraSteps = ProbeTakingExtraStepsMaximum;

                if(version >= FormatVersion_Version3)
                    this.ShowDeviceStatus = xml.GetBool("settings/show_device_status");

                if(version >= FormatVersion_Version4)
                    this.DispenserVolumeInMlOfOneStep = Convert.ToDecimal(xml.GetDouble("conversion/dispenser_volume_in_ml_of_one_step"));

                if(version >= FormatVersion_Version5)
                    this.SleepTimeInMsAfterGivingProbeCommand = xml.GetInt("settings/sleep_time_in_ms_after_giving_probe_command");
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected string DecimalToString(decimal d)
        {
            return SettingsStuff.SettingsXMLNumberFormater.ToStr(d);
        }

        /// <summary>
        /// Parsing goes through FromStr with a decimal seed so the '.' separator applies; if
        /// parsing fails, FromStr leaves the seed untouched and 0 is returned.
        /// </summary>
        protected decimal StringToDecimal(string s)
        {
            object obj = 0.0M;
            SettingsStuff.SettingsXMLNumberFormater.FromStr(s, ref obj);
            return (decimal)obj;
        }
    }
}
