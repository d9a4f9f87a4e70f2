/*
 * Holds the fixed catalogue of six collectable items, each a DataType with an ID, display title,
 * output name and zip flag. The named properties look entries up by ID in AllData, and Clone
 * builds a new storage whose array holds copies of those six entries, so check marks and sizes can
 * change on the copy without touching the original.
 */
using System;

namespace AtomPluginGUI.Program
{
	public class DataStorage
	{
		public DataType[] AllData =
		{
			new DataType( id: "info", title: "Информация о ПО Атом и системе", output_filename: "info.xml", send_zipped: false ),
			new DataType( id: "ini", title: "Настройки Атома (директория Ini)", output_filename: "ini", send_zipped: true ),
			new DataType( id: "atom", title: "Копия установленного ПО Атом", output_filename: "atom", send_zipped: true ),
			new DataType( id: "bmkhware", title: "Драйвер МАЭС (bmkhware)", output_filename: "bmkhware", send_zipped: true ),
			new DataType( id: "crashdump", title: "Отчёт о сбоях в Атоме (crashdump)", output_filename: "crashdump.dmp", send_zipped: false ),
			new DataType( id: "spdfile", title : "SPD файл", output_filename : "spdfile.spd", send_zipped : false ),
		};

		public DataType SystemInfo { get { return GetByID( "info" ); } }
		public DataType IniDir { get { return GetByID( "ini" ); } }
		public DataType AtomDir { get { return GetByID( "atom" ); } }
		public DataType Bmkhware { get { return GetByID( "bmkhware" ); } }
		public DataType Crashdump { get { return GetByID( "crashdump" ); } }
		public DataType SPDFile { get { return GetByID( "spdfile" ); } }

		/// <summary>
		/// Linear search over AllData comparing ID with ==; returns null when no entry has the
		/// given ID.
		/// </summary>
		public DataType GetByID( string id )
		{
			return Array.Find( AllData, ( DataType dt ) => { return dt.ID == id; } );
		}

		public DataStorage Clone()
		{
			DataStorage res = new DataStorage();
			// Each entry is a shallow DataType.Clone, so a copy shares any open FileStream with
			// its original.
			res.AllData = new DataType[]
			{
				SystemInfo.Clone(),
				IniDir.Clone(),
				AtomDir.Clone(),
				Bmkhware.Clone(),
				Crashdump.Clone(),
				SPDFile.Clone(),
			};

			return res;
		}
	}
}
