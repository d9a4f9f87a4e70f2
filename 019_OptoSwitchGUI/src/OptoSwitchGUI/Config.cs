/*
 * Holds the module's settings as plain fields and stores them in an XML file through
 * XMLAdvancedNet, with every value except Version under an OptoSwitch path. Saving always writes
 * format 2. Loading refuses versions above 2 and reads the start-up and emulation flags the same
 * way for every accepted version. The automation settings are read from their own keys, or derived
 * from older keys when the file is format 1.
 */
using System;
using System.Xml.Linq;
using System.IO;
using XMLAdvanced_Net;

namespace OptoSwitchGUI
{
	public class Config
	{
		public static readonly int FormatVersion_1 = 1;
		public static readonly int FormatVersion_2 = 2;
		public static readonly int CurrentFormatVersion = FormatVersion_2;
		
		
		public bool EmulationMode = false;
		public bool StartModuleOnAtomStart = true;

		public bool EnableChannelAutomation = false;

        public bool AutomationFromDocument_Use = false;
		public bool AutomationByMeasurementsCount_Use = false;

		public int AutomationByMeasurementsCount_MeasurementsPerChannel = 6;

		public Config() {}

		public Config Clone()
		{
			// Every field is a bool or an int, so the memberwise copy is independent of the
			// source.
			return (Config)MemberwiseClone();
		}

		public void SaveToFile(string filepath)
		{
			try
			{
				var xc = new XMLAdvancedNet();

				// Версия формата конфигурационного файла
				xc.SetRaw("Version", Config.CurrentFormatVersion);

				xc.SetRaw("OptoSwitch/StartModuleOnAtomStart", StartModuleOnAtomStart);

				xc.SetRaw("OptoSwitch/EnableChannelAutomation", EnableChannelAutomation);
				xc.SetRaw("OptoSwitch/AutomationFromDocument_Use", AutomationFromDocument_Use);
				xc.SetRaw("OptoSwitch/AutomationByMeasurementsCount_Use", AutomationByMeasurementsCount_Use);
				xc.SetRaw("OptoSwitch/AutomationByMeasurementsCount_MeasurementsPerChannel", AutomationByMeasurementsCount_MeasurementsPerChannel);
				xc.SetRaw("OptoSwitch/EmulationMode", EmulationMode);

				var doc = XDocument.Parse(xc.SaveMainToString());
				doc.Save(filepath);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public void LoadFromFile(string filepath)
		{
            try
            {
				var content = File.ReadAllText(filepath);
				var doc = new XMLAdvancedNet();
				doc.LoadFromStringUnrooted(content, string.Empty);

				// Version is read first because it decides which keys follow; a file with a
				// version above CurrentFormatVersion is refused before any field is changed.
				int format_version = doc.GetInt("Version");
				if (format_version > Config.CurrentFormatVersion) // Поддерживается до указанной версии
					throw (new Exception(string.Format("Файл конфигурации имеет неподдерживаемую версию: {0}", format_version)));

				StartModuleOnAtomStart = doc.GetBool("OptoSwitch/StartModuleOnAtomStart");
				EmulationMode = doc.GetBool("OptoSwitch/EmulationMode");
				// Format 1 had one channel-management switch: it turns on both
				// EnableChannelAutomation and counting by measurements, and document-driven
				// automation is forced off. For example ChannelManagement true with
				// MeasurementsPerChannel 4 gives automation on, by-count on with 4 per channel.
				if (format_version == FormatVersion_1)
				{
					bool feature_modemanagement = doc.GetBool("OptoSwitch/ChannelManagement");
					int feature_modemanagement_measurementsperchannel = doc.GetInt("OptoSwitch/MeasurementsPerChannel");

					EnableChannelAutomation = feature_modemanagement;
					AutomationFromDocument_Use = false;
					AutomationByMeasurementsCount_Use = feature_modemanagement;
					AutomationByMeasurementsCount_MeasurementsPerChannel = feature_modemanagement_measurementsperchannel;
				}
				else
				{
					// Any other accepted version, including values below 1, reads the four
					// automation keys that SaveToFile writes.
					EnableChannelAutomation = doc.GetBool("OptoSwitch/EnableChannelAutomation");
					AutomationFromDocument_Use = doc.GetBool("OptoSwitch/AutomationFromDocument_Use");
					AutomationByMeasurementsCount_Use = doc.GetBool("OptoSwitch/AutomationByMeasurementsCount_Use");
					AutomationByMeasurementsCount_MeasurementsPerChannel = doc.GetInt("OptoSwitch/AutomationByMeasurementsCount_MeasurementsPerChannel");
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
    }
}
