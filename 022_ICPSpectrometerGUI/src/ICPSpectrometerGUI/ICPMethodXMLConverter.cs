/*
 * Converts an ICPMethod to and from an XML string whose keys are slash-separated paths, with a
 * format version stored alongside. SaveToXML writes every setting under pump and plasma keys, and
 * LoadFromXML reads the same keys back into a new ICPMethod, so the two key lists have to stay
 * identical. FilePath is neither written nor read, so a loaded method has no name until the caller
 * sets its path. Loading rejects any version above CurrentFormatVersion.
 */
using System;
using System.Xml.Linq;
using XMLAdvanced_Net;


namespace ICPSpectrometerGUI
{
    public class ICPMethodXMLConverter
    {
        
        // Версии формата сохранения методов
        public static readonly int FormatVersion_1 = 1;   // Первый формат
        public static readonly int FormatVersion_2 = 2;
        public static readonly int FormatVersion_3 = 3;
        /// <summary>
        /// Written into every saved method and used as the highest version LoadFromXML accepts;
        /// while it equals FormatVersion_1, files marked 2 or 3 are refused.
        /// </summary>
        public static readonly int CurrentFormatVersion = FormatVersion_1;    // Текущий сохраняемый
        
        
        
        // Для сохранения при помощи XML
        public static string SaveToXML(ICPMethod method)
        {
            try
            {
                if(method == null)
                    throw new ArgumentNullException("method");
                
                XMLAdvancedNet xml = new XMLAdvancedNet();
                xml.SetRaw("version", CurrentFormatVersion);

                // The mode flag sits directly under pump, while two-pump values go under
                // pump/two_pumps and the ordinary pump values under pump/normal.
                xml.SetRaw("pump/TwoPumpsMode_Use", method.TwoPumpsMode_Use);
                xml.SetRaw("pump/two_pumps/Pump1_StartSpeed", method.TwoPumpsMode_Pump1_StartSpeed);
                xml.SetRaw("pump/two_pumps/Pump1_FinishSpeed", method.TwoPumpsMode_Pump1_FinishSpeed);
                xml.SetRaw("pump/two_pumps/Pump2_StartSpeed", method.TwoPumpsMode_Pump2_StartSpeed);
                xml.SetRaw("pump/two_pumps/Pump2_FinishSpeed", method.TwoPumpsMode_Pump2_FinishSpeed);
                xml.SetRaw("pump/two_pumps/TwoPumpsMode_Time_Minutes", method.TwoPumpsMode_Time_Minutes);

                xml.SetRaw("pump/normal/PumpSpeed", method.PumpSpeed);
                xml.SetRaw("pump/normal/TakeTime", method.TakeTime);
                xml.SetRaw("pump/normal/TakeTurbo", method.TakeTurbo);
                xml.SetRaw("pump/normal/WashingTime", method.WashingTime);
                xml.SetRaw("pump/normal/WashingTurbo", method.WashingTurbo);
                xml.SetRaw("pump/normal/StabilizingTime", method.StabilizingTime);
                xml.SetRaw("pump/normal/PumpAutoStop", method.PumpAutoStop);

                xml.SetRaw("plasma/Power", method.Power);
                xml.SetRaw("plasma/FlowSpeed_Plasma", method.FlowSpeed_Plasma);
                xml.SetRaw("plasma/FlowSpeed_Auxiliary", method.FlowSpeed_Auxiliary);
                xml.SetRaw("plasma/FlowSpeed_Nebulizer", method.FlowSpeed_Nebulizer);
                xml.SetRaw("plasma/UseOpticsBlow", method.UseOpticsBlow);
                xml.SetRaw("plasma/UseAuxiliaryO2", method.UseAuxiliaryO2);
                // Mirror keys are shorter than the field names: MirrorUseAxial is stored as
                // plasma/mirror/UseAxial, and LoadFromXML must use the same short keys.
                xml.SetRaw("plasma/mirror/UseAxial", method.MirrorUseAxial);
                xml.SetRaw("plasma/mirror/PositionStepsAxial", method.MirrorPositionStepsAxial);
                xml.SetRaw("plasma/mirror/PositionStepsRadial", method.MirrorPositionStepsRadial);
                
                
                // The text from XMLAdvancedNet is parsed again with XDocument and written back
                // indented, which gives a readable file; the parse also throws if that text is not
                // well-formed XML.
                return XDocument.Parse(xml.SaveMainToString()).ToString(SaveOptions.None);
            }
            catch(Exception)
            {
                throw;
            }
        }
        
        // Для загрузки при помощи XML
        public static ICPMethod LoadFromXML(string xml_string)
        {
            try
            {
                XMLAdvancedNet xml = new XMLAdvancedNet();
                xml.LoadFromStringUnrooted(xml_string, string.Empty);
                
                // For example, a file with version 2 fails here while CurrentFormatVersion is 1;
                // any version at or below it, 0 and negative values included, passes and is read
                // with the same keys.
                int version = xml.GetInt("version");
                
                // Проверяем, а будем ли мы уметь распознать эту версию
                if(version > CurrentFormatVersion)
                    throw new Exception(string.Format("Файл метода имеет неподдерживаемую версию: {0}", version));

                // Starts from the constructor defaults and overwrites every setting from the file;
                // FilePath stays empty.
                ICPMethod m = new ICPMethod();
                
                m.TwoPumpsMode_Use = xml.GetBool("pump/TwoPumpsMode_Use");
                m.TwoPumpsMode_Pump1_StartSpeed = xml.GetDecimal("pump/two_pumps/Pump1_StartSpeed");
                m.TwoPumpsMode_Pump1_FinishSpeed = xml.GetDecimal("pump/two_pumps/Pump1_FinishSpeed");
                m.TwoPumpsMode_Pump2_StartSpeed = xml.GetDecimal("pump/two_pumps/Pump2_StartSpeed");
                m.TwoPumpsMode_Pump2_FinishSpeed = xml.GetDecimal("pump/two_pumps/Pump2_FinishSpeed");
                m.TwoPumpsMode_Time_Minutes = xml.GetInt("pump/two_pumps/TwoPumpsMode_Time_Minutes");
                m.PumpSpeed = xml.GetDecimal("pump/normal/PumpSpeed");
                m.TakeTime = xml.GetDecimal("pump/normal/TakeTime");
                m.TakeTurbo = xml.GetBool("pump/normal/TakeTurbo");
                m.WashingTime = xml.GetDecimal("pump/normal/WashingTime");
                m.WashingTurbo = xml.GetBool("pump/normal/WashingTurbo");
                m.StabilizingTime = xml.GetDecimal("pump/normal/StabilizingTime");
                m.PumpAutoStop = xml.GetBool("pump/normal/PumpAutoStop");

                m.Power = xml.GetDecimal("plasma/Power");
                m.FlowSpeed_Plasma = xml.GetDecimal("plasma/FlowSpeed_Plasma");
                m.FlowSpeed_Auxiliary = xml.GetDecimal("plasma/FlowSpeed_Auxiliary");
                m.FlowSpeed_Nebulizer = xml.GetDecimal("plasma/FlowSpeed_Nebulizer");
                m.UseOpticsBlow = xml.GetBool("plasma/UseOpticsBlow");
                m.UseAuxiliaryO2 = xml.GetBool("plasma/UseAuxiliaryO2");
                m.MirrorUseAxial = xml.GetBool("plasma/mirror/UseAxial");
                m.MirrorPositionStepsAxial = xml.GetInt("plasma/mirror/PositionStepsAxial");
                m.MirrorPositionStepsRadial = xml.GetInt("plasma/mirror/PositionStepsRadial");
                
                return m;
            }
            catch(Exception)
            {
                throw;
            }
        }
    }
}
