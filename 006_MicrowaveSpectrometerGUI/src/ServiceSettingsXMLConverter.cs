/*
 * Converts a ServiceSettings object to a flat XML text and back through XMLAdvancedNet key paths.
 * SaveToXML always writes every field together with the current format number, which is 4.
 * LoadFromXML reads that number first and refuses anything newer. It reads the sections added in
 * later formats only when the stored number has reached them, so older files keep the defaults
 * that the ServiceSettings constructor sets. The key paths and version constants must stay
 * identical in both methods, or saved values will silently fail to load.
 */
using System;
using System.Linq;

using XMLAdvanced_Net;

namespace MicrowaveSpectrometerGUI
{
    /// <summary>
    /// Класс преобразует объект ServiceSettings в объект и обратно
    /// </summary>
    public class ServiceSettingsXMLConverter
    {
        /// <summary>
        /// Первая версия формата
        /// </summary>
        public static readonly int FormatVersion_1 = 1;
        /// <summary>
        /// Вторая версия формата
        /// </summary>
        public static readonly int FormatVersion_2 = 2;
        /// <summary>
        /// Третья версия формата
        /// </summary>
        public static readonly int FormatVersion_3 = 3;
        /// <summary>
        /// Четвертая версия формата
        /// </summary>
        public static readonly int FormatVersion_4 = 4;
        /// <summary>
        /// Текущая версия формата
        /// </summary>
        public static readonly int CurrentFormatVersion = FormatVersion_4;

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ServiceSettingsXMLConverter()
        {

        }

        #region Методы, используемые снаружи класса

        /// <summary>
        /// Сохраняет объект в XML-строку
        /// </summary>
        /// <param name="settings">Объект</param>
        /// <returns>XML-строка</returns>
        public static string SaveToXML(ServiceSettings settings)
        {
            // The catch block only rethrows with a bare throw, so callers see the original
            // exception and its stack trace.
            try
            {
                // A null argument is rejected before any XML is built, so no partial document is
                // produced.
                if (settings == null)
                {
                    throw (new ArgumentNullException("settings"));
                }

                XMLAdvancedNet xml = new XMLAdvancedNet();

                // The format number is stored under the key "version", which LoadFromXML reads
                // before any other key to decide which sections exist.
                xml.SetRaw("version", CurrentFormatVersion);

                xml.SetRaw("burning/flow_plasma", settings.Burning_FlowPlasma);
                // Each valve is written as its own element, valve0 through valve6, so the array
                // must hold at least seven entries; a shorter array makes the indexer throw
                // IndexOutOfRangeException.
                xml.SetRaw("burning/valves/valve0", settings.Burning_Valves[0]);
                xml.SetRaw("burning/valves/valve1", settings.Burning_Valves[1]);
                xml.SetRaw("burning/valves/valve2", settings.Burning_Valves[2]);
                xml.SetRaw("burning/valves/valve3", settings.Burning_Valves[3]);
                xml.SetRaw("burning/valves/valve4", settings.Burning_Valves[4]);
                xml.SetRaw("burning/valves/valve5", settings.Burning_Valves[5]);
                xml.SetRaw("burning/valves/valve6", settings.Burning_Valves[6]);

                // Each monitored flow is stored as a pair: a check flag and its limit, first for
                // the burning stage and then for the working stage, under separate
                // "blocks/burning" and "blocks/working" branches.
                xml.SetRaw("blocks/burning/flow_plasma_check", settings.CheckLimits.Burning_Check_FlowPlasma);
                xml.SetRaw("blocks/burning/flow_plasma_limit", settings.CheckLimits.Burning_Limit_FlowPlasma);
                xml.SetRaw("blocks/burning/flow_nebulizer_check", settings.CheckLimits.Burning_Check_FlowNebulizer);
                xml.SetRaw("blocks/burning/flow_nebulizer_limit", settings.CheckLimits.Burning_Limit_FlowNebulizer);
                xml.SetRaw("blocks/burning/flow_auxiliary_check", settings.CheckLimits.Burning_Check_FlowAuxiliary);
                xml.SetRaw("blocks/burning/flow_auxiliary_limit", settings.CheckLimits.Burning_Limit_FlowAuxiliary);
                xml.SetRaw("blocks/working/flow_plasma_check", settings.CheckLimits.Working_Check_FlowPlasma);
                xml.SetRaw("blocks/working/flow_plasma_limit", settings.CheckLimits.Working_Limit_FlowPlasma);
                xml.SetRaw("blocks/working/flow_nebulizer_check", settings.CheckLimits.Working_Check_FlowNebulizer);
                xml.SetRaw("blocks/working/flow_nebulizer_limit", settings.CheckLimits.Working_Limit_FlowNebulizer);
                xml.SetRaw("blocks/working/flow_auxiliary_check", settings.CheckLimits.Working_Check_FlowAuxiliary);
                xml.SetRaw("blocks/working/flow_auxiliary_limit", settings.CheckLimits.Working_Limit_FlowAuxiliary);

                // The magnetron values sit under the same "vezuvii" branch as the use flag, and
                // all four have been part of the format since version 1.
                xml.SetRaw("vezuvii/use", settings.UseVezuvii);
                xml.SetRaw("vezuvii/magnetron/burning_time", settings.MagnetronBurningTime);
                xml.SetRaw("vezuvii/magnetron/burning_power", settings.MagnetronBurningPower);
                xml.SetRaw("vezuvii/magnetron/working_power", settings.MagnetronWorkingPower);

                // 02
                xml.SetRaw("autosampler/use", settings.Autosampler_Use);
                xml.SetRaw("autosampler/ip_address", settings.Autosampler_IPAddress);
                xml.SetRaw("autosampler/ip_port", settings.Autosampler_IPPort);
 
                // 03
                xml.SetRaw("mirror/calibration/axial/from", settings.MirrorCalibrationAxial.From);
                // Axial calibration keys were added in format 3; all five values are written every
                // time, whatever the object's origin.
                xml.SetRaw("mirror/calibration/axial/to", settings.MirrorCalibrationAxial.To);
                xml.SetRaw("mirror/calibration/axial/zero_value", settings.MirrorCalibrationAxial.ZeroValue);
                xml.SetRaw("mirror/calibration/axial/default_value", settings.MirrorCalibrationAxial.DefaultValue);
                xml.SetRaw("mirror/calibration/axial/step_size", settings.MirrorCalibrationAxial.StepSize);

                // 04
                xml.SetRaw("mirror/calibration/radial/allow", settings.MirrorCalibration_AllowRadial);
                // The radial allow flag was added in format 4, while the radial range values date
                // from format 3; LoadFromXML follows the same split.
                xml.SetRaw("mirror/calibration/radial/from", settings.MirrorCalibrationRadial.From);
                xml.SetRaw("mirror/calibration/radial/to", settings.MirrorCalibrationRadial.To);
                xml.SetRaw("mirror/calibration/radial/zero_value", settings.MirrorCalibrationRadial.ZeroValue);
                xml.SetRaw("mirror/calibration/radial/default_value", settings.MirrorCalibrationRadial.DefaultValue);
                xml.SetRaw("mirror/calibration/radial/step_size", settings.MirrorCalibrationRadial.StepSize);

                // The text is parsed and printed again with SaveOptions.None, which gives indented
                // output; XDocument.ToString leaves out the XML declaration.
                return System.Xml.Linq.XDocument.Parse(xml.SaveMainToString()).ToString(System.Xml.Linq.SaveOptions.None);
            }
            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the stack trace from XMLAdvancedNet or the
                // argument check.
                throw;
            }
        }

        /// <summary>
        /// Загружает объект из XML-строки
        /// </summary>
        /// <param name="xml_string">XML-строка</param>
        /// <returns>Объект</returns>
        public static ServiceSettings LoadFromXML(string xml_string)
        {
            try
            {
                XMLAdvancedNet xml = new XMLAdvancedNet();
                // The text is loaded with an empty root name, so the keys below are addressed from
                // the top of the document.
                xml.LoadFromStringUnrooted(xml_string, string.Empty);

                // The version is read before anything else because it decides which of the later
                // branches are read.
                int content_version = xml.GetInt("version");
                // Example: a stored version of 5 is greater than 4 and throws. A stored version of
                // 1 passes, and only the burning, blocks and vezuvii sections are read.
                if (content_version > CurrentFormatVersion)
                {
                    throw (new Exception(string.Format("Файл имеет неподдерживаемую версию: {0}", content_version)));
                }

                // Starting from a freshly constructed object means that every key not read below
                // keeps its constructor or field default.
                ServiceSettings settings = new ServiceSettings();
                // The keys read here have existed since format 1, so they are read without a
                // version check.
                settings.Burning_FlowPlasma = xml.GetDecimal("burning/flow_plasma");
                settings.Burning_Valves[0] = xml.GetBool("burning/valves/valve0");
                settings.Burning_Valves[1] = xml.GetBool("burning/valves/valve1");
                settings.Burning_Valves[2] = xml.GetBool("burning/valves/valve2");
                settings.Burning_Valves[3] = xml.GetBool("burning/valves/valve3");
                settings.Burning_Valves[4] = xml.GetBool("burning/valves/valve4");
                settings.Burning_Valves[5] = xml.GetBool("burning/valves/valve5");
                settings.Burning_Valves[6] = xml.GetBool("burning/valves/valve6");

                settings.CheckLimits.Burning_Check_FlowPlasma = xml.GetBool("blocks/burning/flow_plasma_check");
                settings.CheckLimits.Burning_Limit_FlowPlasma = xml.GetDecimal("blocks/burning/flow_plasma_limit");
                settings.CheckLimits.Burning_Check_FlowNebulizer = xml.GetBool("blocks/burning/flow_nebulizer_check");
                settings.CheckLimits.Burning_Limit_FlowNebulizer = xml.GetDecimal("blocks/burning/flow_nebulizer_limit");
                settings.CheckLimits.Burning_Check_FlowAuxiliary = xml.GetBool("blocks/burning/flow_auxiliary_check");
                settings.CheckLimits.Burning_Limit_FlowAuxiliary = xml.GetDecimal("blocks/burning/flow_auxiliary_limit");
                settings.CheckLimits.Working_Check_FlowPlasma = xml.GetBool("blocks/working/flow_plasma_check");
                settings.CheckLimits.Working_Limit_FlowPlasma = xml.GetDecimal("blocks/working/flow_plasma_limit");
                settings.CheckLimits.Working_Check_FlowNebulizer = xml.GetBool("blocks/working/flow_nebulizer_check");
                settings.CheckLimits.Working_Limit_FlowNebulizer = xml.GetDecimal("blocks/working/flow_nebulizer_limit");
                settings.CheckLimits.Working_Check_FlowAuxiliary = xml.GetBool("blocks/working/flow_auxiliary_check");
                settings.CheckLimits.Working_Limit_FlowAuxiliary = xml.GetDecimal("blocks/working/flow_auxiliary_limit");

                settings.UseVezuvii = xml.GetBool("vezuvii/use");
                settings.MagnetronBurningTime = xml.GetDecimal("vezuvii/magnetron/burning_time");
                settings.MagnetronBurningPower = xml.GetDecimal("vezuvii/magnetron/burning_power");
                settings.MagnetronWorkingPower = xml.GetDecimal("vezuvii/magnetron/working_power");

                // 02
                if (content_version >= FormatVersion_2)
                {
                    // Version 1 files skip this, so Autosampler_Use stays at its field default of
                    // false.
                    settings.Autosampler_Use = xml.GetBool("autosampler/use");
                    settings.Autosampler_IPAddress = xml.GetString("autosampler/ip_address", settings.Autosampler_IPAddress);
                    settings.Autosampler_IPPort = int.Parse(xml.GetString("autosampler/ip_port", settings.Autosampler_IPPort.ToString()));
                }

                // 03
                if (content_version >= FormatVersion_3)
                {
                    // Versions 1 and 2 skip this block and keep the constructor calibration. Axial
                    // runs from 301 to 371 with zero and default at 336 and step 0.2; radial runs
                    // from 255 to 185 with step 0.25.
                    settings.MirrorCalibrationAxial.From = xml.GetInt("mirror/calibration/axial/from");
                    settings.MirrorCalibrationAxial.To = xml.GetInt("mirror/calibration/axial/to");
                    settings.MirrorCalibrationAxial.ZeroValue = xml.GetInt("mirror/calibration/axial/zero_value");
                    settings.MirrorCalibrationAxial.DefaultValue = xml.GetInt("mirror/calibration/axial/default_value");
                    settings.MirrorCalibrationAxial.StepSize = xml.GetDecimal("mirror/calibration/axial/step_size");

                    settings.MirrorCalibrationRadial.From = xml.GetInt("mirror/calibration/radial/from");
                    settings.MirrorCalibrationRadial.To = xml.GetInt("mirror/calibration/radial/to");
                    settings.MirrorCalibrationRadial.ZeroValue = xml.GetInt("mirror/calibration/radial/zero_value");
                    settings.MirrorCalibrationRadial.DefaultValue = xml.GetInt("mirror/calibration/radial/default_value");
                    settings.MirrorCalibrationRadial.StepSize = xml.GetDecimal("mirror/calibration/radial/step_size");
                }

                // 04
                if (content_version >= FormatVersion_4)
                {
                    // A version 3 file has radial range values but no allow flag, so the flag
                    // keeps its field default of true.
                    settings.MirrorCalibration_AllowRadial = xml.GetBool("mirror/calibration/radial/allow");
                }

                // The returned object is new on every call and shares no state with the XML
                // reader.
                return settings;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
