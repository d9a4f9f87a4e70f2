/*
 * Keeps a total of CrystalsLength over all crystal groups in a binding list and raises
 * CrystalsLengthChanged whenever that total is recomputed.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace AutoWL
{
    public class CrystalGroupCollectionInfo : BindingList<CrystalGroupInfo>
    {
        public event EventHandler CrystalsLengthChanged;

        protected virtual void OnCrystalsLengthChanged(EventArgs e)
        {
            EventHandler handler = CrystalsLengthChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        public int TotalCrystalsLength { get; private set; }

        public CrystalGroupCollectionInfo()
        {
            this.ListChanged += new ListChangedEventHandler(CrystalGroupCollectionInfo_ListChanged);
        }

        /// <summary>
        /// Recomputes on reset, add, delete, or an item change that reports no property or
        /// CrystalsLength itself; other property changes leave the total as it is.
        /// </summary>
        void CrystalGroupCollectionInfo_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemAdded 
                || e.ListChangedType == ListChangedType.ItemDeleted 
                || (e.ListChangedType == ListChangedType.ItemChanged && (e.PropertyDescriptor == null ||
                e.PropertyDescriptor.Name == "CrystalsLength")))
            {
                TotalCrystalsLength = this.Sum(item => item.CrystalsLength);
                OnCrystalsLengthChanged(EventArgs.Empty);
            }
        }
    }
}
