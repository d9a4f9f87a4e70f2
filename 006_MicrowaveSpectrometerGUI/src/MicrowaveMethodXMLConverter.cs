/*
 * Converts a MicrowaveMethod to a flat XML text and back. SaveToXML writes every parameter under
 * the current format number, 3. LoadFromXML rejects newer numbers and reads the mirror block only
 * from format 3 on. Some XML keys keep names that differ from the field names, so the key strings
 * in the two methods must be changed together. FilePath is not stored in the XML at all.
 */
using System;

using XMLAdvanced_Net;

namespace MicrowaveSpectrometerGUI
{
    /// <summary>
    /// Класс преобразует объект MicrowaveMethod в объект и обратно
    /// </summary>
    public class MicrowaveMethodXMLConverter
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
        /// Текущая версия формата
        /// </summary>
        public static readonly int CurrentFormatVersion = FormatVersion_3;

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public MicrowaveMethodXMLConverter()
        {

        }

        #region Методы, используемые снаружи класса

        /// <summary>
        /// Сохраняет объект в XML-строку
        /// </summary>
        /// <param name="method">Объект</param>
        /// <returns>XML-строка</returns>
        public static string SaveToXML(MicrowaveMethod method)
        {
            // Any exception is rethrown unchanged with a bare throw, so the caller keeps the
            // original stack trace.
            try
            {
                // A null method throws ArgumentNullException before any XML is built.
                if (method == null)
                {
                    throw (new ArgumentNullException("method"));
                }

                XMLAdvanced_Net.XMLAdvancedNet xml = new XMLAdvanced_Net.XMLAdvancedNet();

                // The version is written first; LoadFromXML uses it to decide whether the mirror
                // keys are present.
                xml.SetRaw("version", CurrentFormatVersion);

                // The pump and timing values go under "general" and the plasma values under
                // "plasma"; LoadFromXML reads exactly these paths.
                xml.SetRaw("general/PumpSpeed", method.PumpSpeed);
                xml.SetRaw("general/TakeTime", method.TakeTime);
                xml.SetRaw("general/TakeTurbo", method.TakeTurbo);
                xml.SetRaw("general/WashingTime", method.WashingTime);
                xml.SetRaw("general/WashingTurbo", method.WashingTurbo);
                xml.SetRaw("general/StabilizingTime", method.StabilizingTime);
                xml.SetRaw("general/PumpAutoStop", method.PumpAutoStop);

                xml.SetRaw("plasma/Power", method.Power);
                xml.SetRaw("plasma/FlowSpeed_Plasma", method.FlowSpeed_Plasma);
                // FlowSpeed_Auxiliary is stored under the key name "FlowSpeed_Intermediate", and
                // LoadFromXML reads it back from that same key.
                xml.SetRaw("plasma/FlowSpeed_Intermediate", method.FlowSpeed_Auxiliary);
                // The constant true is written on every save, and LoadFromXML never reads this
                // key.
                xml.SetRaw("plasma/FlowSpeed_NebulizerUseGeneral", true);
                // The nebulizer flow is stored under the shorter key "FlowSpeed_Nebulizer".
                xml.SetRaw("plasma/FlowSpeed_Nebulizer", method.FlowSpeed_NebulizerGeneralSpeed);
                xml.SetRaw("plasma/UseNebulizerAr", method.UseNebulizerAr);
                xml.SetRaw("plasma/UseIntermediateAir", method.UseAuxiliaryAir);

                // 03
                xml.SetRaw("plasma/mirror/UseAxial", method.MirrorUseAxial);
                // The mirror positions are stored as whole step counts.
                xml.SetRaw("plasma/mirror/PositionStepsAxial", method.MirrorPositionStepsAxial);
                xml.SetRaw("plasma/mirror/PositionStepsRadial", method.MirrorPositionStepsRadial);

                // Parsing and printing the XML again with SaveOptions.None produces indented text
                // without an XML declaration.
                return System.Xml.Linq.XDocument.Parse(xml.SaveMainToString()).ToString(System.Xml.Linq.SaveOptions.None);
            }
            catch (Exception)
            {
                // The original exception is passed on unchanged.
                throw;
            }
        }

        /// <summary>
        /// Загружает объект из XML-строки
        /// </summary>
        /// <param name="xml_string">XML-строка</param>
        /// <returns>Объект</returns>
        public static MicrowaveMethod LoadFromXML(string xml_string)
        {
            try
            {
                XMLAdvanced_Net.XMLAdvancedNet xml = new XMLAdvanced_Net.XMLAdvancedNet();
                // The text is loaded with an empty root name, so keys are addressed from the top
                // of the document.
                xml.LoadFromStringUnrooted(xml_string, string.Empty);

                int content_version = xml.GetInt("version");
                // Example: version 4 throws. Versions 1 and 2 are accepted and read the same
                // general and plasma keys.
                if (content_version > CurrentFormatVersion)
                {
                    throw (new Exception(string.Format("Файл метода имеет неподдерживаемую версию: {0}", content_version)));
                }

                // Fields that are not read below keep their field defaults, and FilePath stays
                // empty until the caller sets it.
                MicrowaveMethod method = new MicrowaveMethod();

                method.PumpSpeed = xml.GetDecimal("general/PumpSpeed");
                method.TakeTime = xml.GetDecimal("general/TakeTime");
                method.TakeTurbo = xml.GetBool("general/TakeTurbo");
                method.WashingTime = xml.GetDecimal("general/WashingTime");
                method.WashingTurbo = xml.GetBool("general/WashingTurbo");
                method.StabilizingTime = xml.GetDecimal("general/StabilizingTime");
                method.PumpAutoStop = xml.GetBool("general/PumpAutoStop");

                method.Power = xml.GetDecimal("plasma/Power");
                method.FlowSpeed_Plasma = xml.GetDecimal("plasma/FlowSpeed_Plasma");
                // This must match the key that SaveToXML uses for FlowSpeed_Auxiliary.
                method.FlowSpeed_Auxiliary = xml.GetDecimal("plasma/FlowSpeed_Intermediate");
                method.FlowSpeed_NebulizerGeneralSpeed = xml.GetDecimal("plasma/FlowSpeed_Nebulizer");
                method.UseNebulizerAr = xml.GetBool("plasma/UseNebulizerAr");
                method.UseAuxiliaryAir = xml.GetBool("plasma/UseIntermediateAir");

                // 03
                if (content_version >= FormatVersion_3)
                {
                    // Files older than format 3 keep MirrorUseAxial true and both step positions
                    // at 0.
                    method.MirrorUseAxial = xml.GetBool("plasma/mirror/UseAxial");
                    method.MirrorPositionStepsAxial = xml.GetInt("plasma/mirror/PositionStepsAxial");
                    method.MirrorPositionStepsRadial = xml.GetInt("plasma/mirror/PositionStepsRadial");
                }
 
                // The method comes back without a FilePath, so GetName returns an empty string and
                // IsValid returns false until the caller assigns a path.
                return method;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
