/*
 * Pairs an array of subdirectories with an index into it; IsValid checks that the index is in
 * range before GetCurrentSubdir reads that element.
 */
using System.Collections.Generic;

namespace AtomPluginGUI.Program
{
	class DirectoryListingState
	{
		public System.IO.DirectoryInfo[] SubDirs;
		public long CurrentSubDir;

		public DirectoryListingState( System.IO.DirectoryInfo[] subdirs, long current_subdir )
		{
			SubDirs = subdirs;
			CurrentSubDir = current_subdir;
		}

		public bool IsValid()
		{
			if ( CurrentSubDir < 0 || CurrentSubDir >= SubDirs.Length )
			{
				return false;
			}

			return true;
		}

		public System.IO.DirectoryInfo GetCurrentSubdir()
		{
			// Throws if the index is out of range, so call IsValid first.
			return SubDirs[ CurrentSubDir ];
		}
	}

	class DirectoryListingStateList : List<DirectoryListingState>
	{
	}
}
