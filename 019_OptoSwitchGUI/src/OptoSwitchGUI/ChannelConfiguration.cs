/*
 * Holds an ordered list of channels and moves it to and from an XML file through XMLAdvancedNet.
 * SaveToFile writes a Version value and then one array item per channel with its index, name,
 * enabled and calibration flags. LoadFromFile reads the version back, refuses newer formats and
 * rebuilds the list item by item. Clone gives a copy whose channel list can be edited without
 * touching this one.
 */
using System;

using OptoSwitchGUI.Types;

using System.Xml.Serialization;
using System.Xml.Linq;
using System.Linq;
using System.IO;
using XMLAdvanced_Net;

namespace OptoSwitchGUI
{
    public class ChannelConfiguration
    {
		public ChannelList Channels { get; set; } = new ChannelList();
		
		public static readonly int FormatVersion_1 = 1;
		public static readonly int CurrentFormatVersion = FormatVersion_1;

		public ChannelConfiguration() {}

		public void Reset ()
		{
			Channels.Clear();
		}

		public ChannelConfiguration Clone ()
		{
			// MemberwiseClone would leave both objects sharing one ChannelList, so the list is
			// replaced by a new one holding a Clone of each channel.
			var ret = (ChannelConfiguration)this.MemberwiseClone();

			ret.Channels = new ChannelList();
			foreach (var bk in this.Channels)
				ret.Channels.Add(bk.Clone());

			return ret;
		}

		const string ChannelsSubPath = "Channels";
		const string ChannelNodeName = "Channel";

		public void SaveToFile(string filepath)
		{
            try
            {
				var xc = new XMLAdvancedNet();

				// Версия формата конфигурационного файла
				xc.SetRaw("Version", ChannelConfiguration.CurrentFormatVersion);

				xc.Array_Create(ChannelsSubPath, ChannelNodeName);
				for (int i = 0; i < this.Channels.Count; i++)
				{
					var bk = this.Channels[i];

					string new_path = xc.Array_AddItem(ChannelsSubPath);

					// Each channel's fields are written under the path of its new array item, and
					// the context is set back to null before the next Array_AddItem.
					xc.SetContext(new_path);
					xc.SetRaw("Index", bk.Index);
					xc.SetRaw("Name", bk.Name);
					xc.SetRaw("IsEnabled", bk.IsEnabled);
					xc.SetRaw("UseForCalibration", bk.UseForCalibration);
					xc.SetContext(null);
				}

				// The text is parsed into an XDocument before saving, so output that is not
				// well-formed XML throws here before the file is written.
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
				// The list is cleared before reading, so a load that throws leaves it empty or
				// partly filled rather than as it was.
				this.Channels.Clear();

				var content = File.ReadAllText(filepath);
				var doc = new XMLAdvancedNet();
				doc.LoadFromStringUnrooted(content, string.Empty);

				int format_version = doc.GetInt("Version");
				if (format_version > ChannelConfiguration.CurrentFormatVersion) // Поддерживается до указанной версии
					throw (new Exception(string.Format("Файл конфигурации имеет неподдерживаемую версию: {0}", format_version)));

				var len = doc.Array_GetLength(ChannelsSubPath, ChannelNodeName);
				// Items are addressed from 1 to len inclusive: with three channels in the file,
				// the loop asks for items 1, 2 and 3 and appends them in that order.
				for (int i = 1; i <= len; i++)
				{
					var rk = new Channel();
					string new_path = doc.Array_Get(ChannelsSubPath, i, ChannelNodeName);
					doc.SetContext(new_path);

					rk.Index = doc.GetInt("Index");
					rk.Name = doc.GetString("Name");
					rk.IsEnabled = doc.GetBool("IsEnabled");
					rk.UseForCalibration = doc.GetBool("UseForCalibration");

					this.Channels.Add(rk);

					doc.SetContext(null);
				}
			}
			catch (Exception)
			{
				throw;
			}

        }
    }
}
