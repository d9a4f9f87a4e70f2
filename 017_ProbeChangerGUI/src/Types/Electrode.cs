/*
 * Plain data types for electrodes. Each Electrode records its position (top or bottom row and an
 * index) and state flags. List and index-pair collection types come with it.
 */
using System;
using System.Collections.Generic;

namespace Types
{
	public class Electrode
	{
		public bool Top = false;
		public int Index = 0;
		public bool Skip = false;
		public bool SkipProbe = false;
		public bool Dropped = false;
		public bool Burned = false;
		/// <summary>
		/// Stays default(DateTime) unless a caller assigns it.
		/// </summary>
		public DateTime BurnDate;
		public bool Placed = false;

		public Electrode(bool top, int index)
		{
		    Top = top;
		    Index = index;
		}
	}

	public class ElectrodeList : List<Electrode>
	{
	}

	/// <summary>
	/// Pairs a top electrode index (Item1) with a bottom electrode index (Item2).
	/// </summary>
	public class ElectrodeIndexPair_OLD : Tuple<int, int>
	{
		public ElectrodeIndexPair_OLD(int top_electrode_index, int bottom_electrode_index)
		    : base(top_electrode_index, bottom_electrode_index)
		{
		}
	}

	public class ElectrodeIndexPairList : List<ElectrodeIndexPair_OLD>
	{
	}
}
