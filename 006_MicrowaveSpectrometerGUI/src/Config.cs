/*
 * Holds the plug-in's persistent options: the saved positions and sizes of the plasma and
 * autosampler control windows, and the plasma start and working-time statistics. SaveToFile always
 * writes every field plus the current format number. LoadFromFile reads the format number first,
 * then reads only the groups a file of that format contains; fields it does not read keep their
 * current values. Exceptions from reading, parsing or saving reach the caller unchanged.
 */
using System;
using System.Xml.Linq;
using System.IO;
using XMLAdvanced_Net;
using SettingsStuff;

namespace MicrowaveSpectrometerGUI
{
    public class Config
    {
        public static readonly int FormatVersion_1 = 1;
        public static readonly int FormatVersion_2 = 2;
        public static readonly int FormatVersion_3 = 3;
        public static readonly int FormatVersion_4 = 4;
        /// <summary>
        /// Raising this needs a new FormatVersion constant and a matching "&gt;=" block in
        /// LoadFromFile, because loading rejects any file whose version is above it.
        /// </summary>
        public static readonly int CurrentFormatVersion = FormatVersion_4;

        /// <summary>
        /// Int32.MinValue marks a window coordinate or size that has never been saved, so it cannot
        /// be confused with 0 or a small negative screen position.
        /// </summary>
        public static readonly int PlasmaControlWindow_NotSetValue = Int32.MinValue;
        public int PlasmaControlWindowX = PlasmaControlWindow_NotSetValue;
        public int PlasmaControlWindowY = PlasmaControlWindow_NotSetValue;
        public int PlasmaControlWindowWidth = PlasmaControlWindow_NotSetValue;
        public int PlasmaControlWindowHeight = PlasmaControlWindow_NotSetValue;

        public int Statistics_PlasmaStarts_Total = 0;
        public int Statistics_PlasmaStarts_Successful = 0;
        public TimeSpan Statistics_PlasmaWorkingTime_Total = TimeSpan.Zero;

        public static readonly int AutosamplerControlWindow_NotSetValue = Int32.MinValue;
        public int AutosamplerControlWindowX = AutosamplerControlWindow_NotSetValue;
        public int AutosamplerControlWindowY = AutosamplerControlWindow_NotSetValue;
        public int AutosamplerControlWindowWidth = AutosamplerControlWindow_NotSetValue;
        public int AutosamplerControlWindowHeight = AutosamplerControlWindow_NotSetValue;

        /// <summary>
        /// Every field is a value type (int or TimeSpan), so the memberwise copy is fully
        /// independent of the original.
        /// </summary>
        public Config Clone()
        {
            return (Config)MemberwiseClone();
        }

        public void SaveToFile(string filepath)
        {
            try
            {
                XMLAdvancedNet xml = new XMLAdvancedNet();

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
                // Working time is stored as whole seconds and the cast truncates, so 3725.9 s is
                // saved as 3725 and the fraction is lost on each save.
                xml.SetRaw("statistics/plasma_working_time/total", (int)Statistics_PlasmaWorkingTime_Total.TotalSeconds);

                XDocument doc = XDocument.Parse(xml.SaveMainToString());
                doc.Save(filepath);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public void LoadFromFile(string filepath)
        {
            try
            {
                string text = File.ReadAllText(filepath);

                XMLAdvancedNet xml = new XMLAdvancedNet();

                xml.LoadFromStringUnrooted(text, string.Empty);

                int format = xml.GetInt("version");

                // A file newer than this code is rejected with an exception rather than half-read;
                // files of this version or older are accepted.
                if (format > CurrentFormatVersion)
                {
                    throw new System.Exception(String.Format("Файл конфигурации имеет неподдерживаемую версию: {0}", format));
                }

                // Each block is read only when the file is at least the version that introduced
                // it. A version 1 file changes nothing, version 2 adds the plasma window, 3 the
                // statistics and 4 the autosampler window. Anything not read keeps this object's
                // current value, for example the NotSetValue defaults of a new Config.
                if (format >= FormatVersion_2)
                {
                    PlasmaControlWindowX = xml.GetInt("options/plasma_control_window/x");
                    PlasmaControlWindowY = xml.GetInt("options/plasma_control_window/y");
                    PlasmaControlWindowWidth = xml.GetInt("options/plasma_control_window/width");
                    PlasmaControlWindowHeight = xml.GetInt("options/plasma_control_window/height");
                }

                if (format >= FormatVersion_3)
                {
                    Statistics_PlasmaStarts_Total = xml.GetInt("statistics/plasma_starts/total");
                    Statistics_PlasmaStarts_Successful = xml.GetInt("statistics/plasma_starts/successful");
                    Statistics_PlasmaWorkingTime_Total = TimeSpan.FromSeconds(xml.GetInt("statistics/plasma_working_time/total"));
                }

                if (format >= FormatVersion_4)
                {

                    AutosamplerControlWindowX = xml.GetInt("options/autosampler_window/x");
                    AutosamplerControlWindowY = xml.GetInt("options/autosampler_window/y");
                    AutosamplerControlWindowWidth = xml.GetInt("options/autosampler_window/width");
                    AutosamplerControlWindowHeight = xml.GetInt("options/autosampler_window/height");
                }
            }
            catch (System.Exception)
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
            // FromStr receives the result by ref as an object, so the boxed decimal zero is both
            // the starting value and what is returned if FromStr leaves it unchanged.
            object d = (decimal)0;
            SettingsXMLNumberFormater.FromStr(s, ref d);
            return (decimal)d;
        }
    }
}
