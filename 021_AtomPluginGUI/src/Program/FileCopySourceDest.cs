/*
 * Pairs a source path with a destination path for a copy, plus a list type to collect such pairs.
 */
using System.Collections.Generic;

namespace AtomPluginGUI.Program
{
	class FileCopySourceDest
	{
		string Source = null;
		string Dest = null;

		public FileCopySourceDest( string source, string dest )
		{
			Source = source;
			Dest = dest;
		}
	}

	class FileCopySourceDestList : List<FileCopySourceDest>
	{
	}
}
