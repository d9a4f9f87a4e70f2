/*
 * A named move order with an ID and the IDs of the tubes it covers; DisplayMember and ValueMember
 * return Name and ID. MoveOrderList.Empty is one shared empty list.
 */
using Stuff;
using System.Collections.Generic;

namespace AutoSampler2D
{
    public class MoveOrder
    {
        public string DisplayMember
        {
            get { return Name;  }
        }
        public string ValueMember
        {
            get { return ID; }
        }
        public string Name = string.Empty;
        public string ID = string.Empty;

        public TubeIDList TubeIDs = new TubeIDList ();
    }

    public class MoveOrderList : List<MoveOrder>
    {
        public static readonly MoveOrderList Empty = new MoveOrderList ();
    }
}
