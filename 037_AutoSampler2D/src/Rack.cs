/*
 * Describes one rack: its name, ID, description, size, position, colour code and use flag, plus
 * its tubes and its named move orders. The current move order is tracked by ID. Both read
 * accessors fall back to the first order when none is chosen, and they drop an ID that no longer
 * matches any order, so reading them can change the selection. RackList is a plain list of racks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace AutoSampler2D
{
    public class Rack
    {
        /// <summary>
        /// The empty string means that no move order is selected.
        /// </summary>
        public static readonly string CurrentMoveOrderID_None = string.Empty;

        public string Name = String.Empty;
        public string ID = String.Empty;
        public string Description = String.Empty;
        public DecimalSize Size = DecimalSize.Empty;
        public DecimalPoint Position = DecimalPoint.Empty;
        public bool IsUsed = true;
        public int Color = 0;

        public List<Tube> Tubes = new List<Tube>();

        public MoveOrderList MoveOrders = new MoveOrderList();

        private string currentMoveOrderID = CurrentMoveOrderID_None;
        public string CurrentMoveOrderID
        {
            get
            {
                // Reading has side effects. With orders A and B and no selection, this returns A's
                // ID. If the selected order was removed, it returns empty, and the next read
                // selects the first order.
                if (currentMoveOrderID == CurrentMoveOrderID_None)
                {
                    ResetMoveOrderToFirst();
                }

                if (MoveOrders?.Find(x => x.ID == currentMoveOrderID) == null)
                {
                    currentMoveOrderID = CurrentMoveOrderID_None;
                }

                return currentMoveOrderID;
            }
            set
            {
                // Only IDs present in MoveOrders are accepted. Anything else, including any value
                // when the list is null, throws ArgumentException.
                if (MoveOrders?.Find(x => x.ID == value) == null)
                {
                    throw new ArgumentException("Invalid Move order ID: " + value);
                }

                currentMoveOrderID = value;
            }
        }

        public MoveOrder CurrentMoveOrder
        {
            get
            {
                if (currentMoveOrderID == CurrentMoveOrderID_None)
                {
                    ResetMoveOrderToFirst();
                }

                var ret_val = MoveOrders?.Find(x => x.ID == currentMoveOrderID);
                // Returns null when there are no orders or when the stored ID matches none of
                // them.
                if (ret_val == null)
                {
                    currentMoveOrderID = CurrentMoveOrderID_None;
                }
                return ret_val;
            }
        }

        /// <summary>
        /// Leaves the field unchanged when the list is null or empty.
        /// </summary>
        private void ResetMoveOrderToFirst()
        {
            if (MoveOrders != null && MoveOrders.Count > 0)
            {
                currentMoveOrderID = MoveOrders[0].ID;
            }
        }

        /// <summary>
        /// These two properties return Name and ID unchanged.
        /// </summary>
        public string DisplayMember
        {
            get
            {
                return Name;
            }
        }

        public string ValueMember
        {
            get
            {
                return ID;
            }
        }
    }

    public class RackList : List<Rack>
    {
        public RackList()
        {

        }
    }
}
