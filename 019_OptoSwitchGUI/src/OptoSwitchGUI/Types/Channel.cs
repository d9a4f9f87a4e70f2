/*
 * Describes one channel and the text shown for it in a grid. Index defaults to -1 and is shown
 * one-based, so index 2 appears as 3, prefixed by an asterisk when IsCurrent is set. A calibration
 * channel shows fixed text in place of its number and name. Setting GridIsEnabled to any string
 * but the check mark turns IsEnabled off.
 */
using System;
using System.Collections.Generic;

namespace OptoSwitchGUI.Types
{
	public class Channel
	{
		public const int InvalidChannelIndex = -1;
		public const string GRID_CHECKBOX_CHECKED = "✔";
		public const string GRID_CHECKBOX_UNCHECKED = "";

		public int Index { get; set; } = -1;
        public string Name { get; set; } = string.Empty;
        public bool IsEnabled { get; set; } = true;

		public bool UseForCalibration { get; set; } = false;

		public bool IsSelected { get; set; }
		public bool IsCurrent { get; set; } = false;

        public Channel()
		{
			ResetProgress();
		}

		public Channel (int index, string name)
		{
			this.Index = index;
			Name = name;

			ResetProgress();
		}

		public Channel Clone()
		{
			return (Channel)MemberwiseClone();
		}

		private void ResetProgress ()
		{
		}

		public string GridHumanIndex
		{
			get
			{
                string what = (this.IsCurrent ? "*" : string.Empty);
                string num = (this.UseForCalibration ? "К" : string.Format("{0}", this.Index + 1));
				return what + num;
			}
		}

		public string GridIsEnabled
		{
			get => this.IsEnabled ? Channel.GRID_CHECKBOX_CHECKED : Channel.GRID_CHECKBOX_UNCHECKED;
			set => this.IsEnabled = (GRID_CHECKBOX_CHECKED.Equals(value));
		}

		public string GridTitle
		{
			get { return (this.UseForCalibration ? "Калибровочный" : this.Name); }
			// The setter still writes Name for a calibration channel, though the getter keeps
			// showing the fixed title.
			set { this.Name = value; }
		}
	}

	public class ChannelList : List<Channel>
	{
		public ChannelList()
		{
		}
	}
}
