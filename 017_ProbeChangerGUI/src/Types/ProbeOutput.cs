/*
 * A named probe output that may be linked to an existing AtomNET.TProbe, with a selection flag,
 * plus a list type for it.
 */
#define DDEBUG
#define TTEST
using System.Collections.Generic;

namespace Types
{
	public class ProbeOutput
	{
		public string Name = string.Empty;
		/// <summary>
		/// null when the output has no existing probe.
		/// </summary>
		public AtomNET.TProbe ExistingProbe = null;
		public bool Selected = false;

		public ProbeOutput() {}
		public ProbeOutput(string name, AtomNET.TProbe existing_probe)
		{
		    Name = name;
		    ExistingProbe = existing_probe;
		}
	}

	public class ProbeOutputList : List<ProbeOutput>
	{
	}
}
