/*
 * Pairs a peak with a background color as one preview entry.
 */
using System.Drawing;

namespace NET_LinesBase
{
	using AtomNET;

	public class TPreview
	{
		public TPeak Peak;
		public Color BackColor;
	}

}
