using System;
using System.IO;
using XMLAdvanced_Net;

namespace ArgonRackGUI
{
    public class Config
    {
        public static readonly int CurrentFormatVersion = 1;

        public bool AutoOpenOnMeasurementStart = true;
        public bool EmulationMode = false;

        // Название прибора; пустое - из HDLL\Вакуумный.ini.
        public string DeviceCaption = string.Empty;

        // Автопродувка перед измерением: за AutoBlow_MaxTime секунд завоздушивания - AutoBlow_MaxVolume литров продувки (не больше).
        public bool AutoBlow_Use = false;
        public decimal AutoBlow_MaxTime = 600;
        public decimal AutoBlow_MaxVolume = 1;

        public bool MultiBlow_Use = false;
        public int MultiBlow_Times = 3;

        // Тексты о зажиме пробы; пустые - стандартные.
        public string DeviceCheckProbe_Text = string.Empty;
        public string DeviceCheckProbe_Recommendation = string.Empty;
        public string DeviceCheckProbe_Error = string.Empty;

        public Config Clone()
        {
            return (Config)MemberwiseClone();
        }

        public void SaveToFile(string filepath)
        {
            var doc = new XMLAdvancedNet();
            doc.SetRaw("version", CurrentFormatVersion);
            doc.SetRaw("program/name", "ArgonRackGUI");
            doc.SetRaw("options/auto_open_on_measurement_start", AutoOpenOnMeasurementStart);
            doc.SetRaw("options/emulation_mode", EmulationMode);
            doc.SetRaw("options/device_caption", DeviceCaption);
            doc.SetRaw("auto_blow/use", AutoBlow_Use);
            doc.SetRaw("auto_blow/max_time", AutoBlow_MaxTime);
            doc.SetRaw("auto_blow/max_volume", AutoBlow_MaxVolume);
            doc.SetRaw("multi_blow/use", MultiBlow_Use);
            doc.SetRaw("multi_blow/times", MultiBlow_Times);
            doc.SetRaw("device_check_probe/text", DeviceCheckProbe_Text);
            doc.SetRaw("device_check_probe/recommendation", DeviceCheckProbe_Recommendation);
            doc.SetRaw("device_check_probe/error", DeviceCheckProbe_Error);
            File.WriteAllText(filepath, doc.SaveMainToString());
        }

        public void LoadFromFile(string filepath)
        {
            var doc = new XMLAdvancedNet();
            doc.LoadFromStringUnrooted(File.ReadAllText(filepath), string.Empty);
            int version = doc.GetInt("version");
            if (version != CurrentFormatVersion)
            {
                throw new Exception("Неподдерживаемая версия файла: " + version);
            }
            AutoOpenOnMeasurementStart = doc.GetBool("options/auto_open_on_measurement_start");
            EmulationMode = doc.GetBool("options/emulation_mode");
            DeviceCaption = doc.GetString("options/device_caption");
            AutoBlow_Use = doc.GetBool("auto_blow/use");
            AutoBlow_MaxTime = doc.GetDecimal("auto_blow/max_time");
            AutoBlow_MaxVolume = doc.GetDecimal("auto_blow/max_volume");
            MultiBlow_Use = doc.GetBool("multi_blow/use");
            MultiBlow_Times = doc.GetInt("multi_blow/times");
            DeviceCheckProbe_Text = doc.GetString("device_check_probe/text");
            DeviceCheckProbe_Recommendation = doc.GetString("device_check_probe/recommendation");
            DeviceCheckProbe_Error = doc.GetString("device_check_probe/error");
        }
    }
}
