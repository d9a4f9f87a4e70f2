using System;
using System.IO;
using XMLAdvanced_Net;

namespace SparkSamplingGUI
{
    public class Config
    {
        public static readonly int CurrentFormatVersion = 1;
        // версия формата настроек, хранимых в документе (GeneratorDevice.ISTORAGE_TAG_SPARKSAMPLING_FILE_OPTIONS)
        public static readonly int SPDStorage_FormatVersion = 1;

        public bool AutoOpenOnMeasurementStart = true;
        // периодическая продувка, пока окно открыто и прибор простаивает
        public bool PeriodicAutoBlow = false;

        // 1 - энергия и частота по шаблону ini\SparkSamplingGeneratorTemplate.xml; 2 - режимы, сохранённые в генераторе
        public int GeneratorSettingsMode = 1;
        public int GeneratorEnergyPosition = 0;
        public int GeneratorFrequencyPosition = 0;

        public Config Clone()
        {
            return (Config)MemberwiseClone();
        }

        public void SaveToFile(string filepath)
        {
            var doc = new XMLAdvancedNet();
            doc.SetRaw("version", CurrentFormatVersion);
            doc.SetRaw("program/name", "SparkSamplingGUI");
            doc.SetRaw("options/auto_open_on_measurement_start", AutoOpenOnMeasurementStart);
            doc.SetRaw("options/periodic_auto_blow", PeriodicAutoBlow);
            doc.SetRaw("generator/mode", GeneratorSettingsMode);
            doc.SetRaw("generator/energy_position", GeneratorEnergyPosition);
            doc.SetRaw("generator/frequency_position", GeneratorFrequencyPosition);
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
            PeriodicAutoBlow = doc.GetBool("options/periodic_auto_blow");
            GeneratorSettingsMode = doc.GetInt("generator/mode");
            GeneratorEnergyPosition = doc.GetInt("generator/energy_position");
            GeneratorFrequencyPosition = doc.GetInt("generator/frequency_position");
        }
    }
}
