/*
 * Describes one item that can be selected, collected and sent: its identity and output file name,
 * per-run state such as the check mark, size, paths, Done flag and open stream, and Grid*
 * properties that present it as a grid row.
 */
using System;
using Stuff;

namespace AtomPluginGUI.Program
{
	public class DataType
	{
		public const string GRID_CHECKBOX_CHECKED = "✔";
		public const string GRID_CHECKBOX_UNCHECKED = "";

		//---------------------------

		public bool IsChecked = false;

		public int gridIndex = 0;
		public int GridHumanIndex { get { return gridIndex + 1; } }

		/// <summary>
		/// Setting the cell turns IsChecked on only for the exact check-mark text; any other value,
		/// including null, clears it.
		/// </summary>
		public string GridIsChecked { get { return IsChecked ? GRID_CHECKBOX_CHECKED : GRID_CHECKBOX_UNCHECKED; } set { IsChecked = string.Equals( GRID_CHECKBOX_CHECKED, value ); } }
		public string GridTitle { get { return Title; } }
		public string GridSize { get { return TextFormating.FormatSizeToHuman( Size ); } }

		//---------------------------

		public string ID = string.Empty;
		public string Title = string.Empty;
		public string OutputFileName = string.Empty;
		public string CopyFilePath = string.Empty;
		public string SendFilePath = string.Empty;

		public bool Done = false;

		public long? Size = null;
		/// <summary>
		/// False both when no size was set and when the size is zero.
		/// </summary>
		public bool HasValidSize { get { return Size.HasValue && Size.Value > 0; } }

		public bool SendZipped = false;

		//---------------------------

		public System.IO.FileStream FileStream = null;

		//---------------------------

		public DataType( string id, string title, string output_filename, bool send_zipped )
		{
			ID = id;
			Title = title;
			OutputFileName = output_filename;
			SendZipped = send_zipped;
		}

		public DataType Clone()
		{
			// Shallow copy: the strings and the FileStream reference are shared with the original.
			return MemberwiseClone() as DataType;
		}
	}
}
