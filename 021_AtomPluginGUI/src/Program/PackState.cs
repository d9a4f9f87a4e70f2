/*
 * Holds the description of one package being prepared: name, path, comment, SPD file name and
 * whether it was made; Clone gives a separate copy of these values.
 */
namespace AtomPluginGUI.Program
{
	public class PackState
	{
		public bool WasMade = false;
		public string Name = string.Empty;
		public string Path = string.Empty;
		public string Comment = string.Empty;
		public string SPDFilename = string.Empty;

		public PackState( string name, string path, string comment, string spd_filename )
		{
			Name = name;
			Path = path;
			Comment = comment;
			SPDFilename = spd_filename;
		}

		public PackState Clone()
		{
			return MemberwiseClone() as PackState;
		}
	}
}
