/*
 * Collects directory paths and file paths as two separate lists; Append merges another list into
 * this one, and IsEmpty is true only when both lists are empty.
 */
using System.Collections.Generic;

namespace AtomPluginGUI.Program
{
	class FileTreeList
	{
		public List<string> Directories = new List<string>();
		public List<string> Files = new List<string>();

		public FileTreeList()
		{
		}

		/// <summary>
		/// Keeps the caller's lists rather than copying them, so later Append calls change those
		/// lists too.
		/// </summary>
		public FileTreeList( List<string> directories, List<string> files )
		{
			Directories = directories;
			Files = files;
		}

		public void Append( FileTreeList other )
		{
			if ( other == null )
			{
				return;
			}

			Directories.AddRange( other.Directories );
			Files.AddRange( other.Files );
		}

		public bool IsEmpty()
		{
			if ( ( Files.Count == 0 ) && ( Directories.Count == 0 ) )
			{
				return true;
			}

			return false;
		}
	}
}
