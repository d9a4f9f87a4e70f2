/*
 * Lets the user pick spectra, the parallels of each probe that the MiddleMan supplies, either one
 * at a time from a drop-down or several at once from a multi-select list. Both lists are rebuilt
 * from the probe collection and each probe's parallels, and each entry is wrapped in a
 * ProbeForComboBox whose ParallelID becomes the stored selection. The chosen IDs live in
 * m_SingleSelectionID and m_MultiSelectionIDs, which survive every rebuild so the lists can
 * reselect their items. SetMiddleMan must be called before Refill, or both lists stay empty.
 * Picking the special drop-down entry switches to multi mode and picking a real parallel switches
 * back, and listeners hear of this through SelectionModeChanged and SelectedSpectraChanged.
 */
namespace SpectraSelector
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using AtomNET;

    /// <summary>
    /// List item shared by the drop-down and the list box. It holds either a parallel with an
    /// optional owning probe, or a fixed entry made of a string and an ID.
    /// </summary>
    internal class ProbeForComboBox
    {
        /// <summary>
        /// FixedID of a real parallel entry. buttonFromTable_Click matches only items that carry
        /// this value.
        /// </summary>
        public static readonly int FixedID_Empty = 0;

        protected String m_ProbeName;
        protected String m_ParallelName;
        protected String m_FixedString;

        /// <summary>
        /// -1 means no probe or parallel, so fixed entries report ParallelID -1.
        /// </summary>
        protected int m_ProbeID = -1;
        protected int m_ParallelID = -1;
        protected int m_FixedID = FixedID_Empty;

        public ProbeForComboBox(TProbe parallel, TProbe probe)
        {
            Init(parallel, probe, null, FixedID_Empty);
        }

        public ProbeForComboBox(TProbe parallel)
        {
            Init(parallel, null, null, FixedID_Empty);
        }

        public ProbeForComboBox(String FixedString, int fixed_id)
        {
            Init(null, null, FixedString, fixed_id);
        }


        /// <summary>
        /// Copies only the names and IDs, not the TProbe objects. A null argument leaves that pair
        /// at its default.
        /// </summary>
        protected void Init(TProbe parallel, TProbe probe, String FixedString, int FixedID)
        {
            if (parallel != null)
            {
                m_ParallelName = parallel.Name;
                m_ParallelID = parallel.ID;
            }

            if (probe != null)
            {
                m_ProbeName = probe.Name;
                m_ProbeID = probe.ID;
            }

            m_FixedString = FixedString;
            m_FixedID = FixedID;
        }

        /// <summary>
        /// List controls display ToString, so this is the visible text. A probe "A" with parallel
        /// "B" shows as "A \ B" (the escaped pair is one backslash), a parallel without a probe
        /// shows just "B", and a fixed entry shows its fixed string.
        /// </summary>
        public override String ToString()
        {
            if (m_ParallelName != null)
            {
                String res = String.Empty;

                if (m_ProbeName != null)
                {
                    res = m_ProbeName + " \\ ";
                }

                res = res + m_ParallelName;

                return res;
            }

            return m_FixedString;
        }

        public int ParallelID
        {
            get
            {
                return m_ParallelID;
            }
        }

        public int ProbeID
        {
            get
            {
                return m_ProbeID;
            }
        }

        public int FixedID
        {
            get
            {
                return m_FixedID;
            }
        }



    }
    
    public partial class SpectraSelectorControl : UserControl
    {
        /// <summary>
        /// FixedID of the drop-down entry that switches into multi mode. It is negative, so it can
        /// never equal FixedID_Empty.
        /// </summary>
        protected static readonly int MultiselectionModeID = -10;

        protected MiddleMan m_pMiddleMan = null;

        protected bool m_MultiSelectionMode = false;

        /// <summary>
        /// ParallelIDs picked in the list box. They are kept across refills so the picks can be
        /// restored.
        /// </summary>
        protected List<int> m_MultiSelectionIDs = new List<int>();

        /// <summary>
        /// -1 means nothing is picked, and Selection then returns an empty list.
        /// </summary>
        protected int m_SingleSelectionID = (-1);

        protected bool m_AllowMultiSelectionMode = true;

        public SpectraSelectorControl()
        {
            InitializeComponent();
        }

        public void SetMiddleMan(MiddleMan _MiddleMan)
        {
            m_pMiddleMan = _MiddleMan;
        }

        public event EventHandler SelectedSpectraChanged;

        public event EventHandler SelectionModeChanged;

        public bool MultiSelectionMode
        {
            get
            {
                return m_MultiSelectionMode;
            }
            set
            {
                // Allowance must be on before entering multi mode, or the special entry would be
                // missing and ChangeSelectionMode could not preselect it.
                if (value == true)
                {
                    AllowMultiSelectionMode = true;
                }

                ChangeSelectionMode(value);
            }
        }

        public bool AllowMultiSelectionMode
        {
            get
            {
                return m_AllowMultiSelectionMode;
            }
            // Turning allowance off while in multi mode falls back to single mode, which refills
            // everything. Otherwise only the drop-down is rebuilt, so the special entry is added
            // or removed.
            set
            {
                m_AllowMultiSelectionMode = value;

                if (m_MultiSelectionMode == true)
                {
                    if (m_AllowMultiSelectionMode == false)
                    {
                        ChangeSelectionMode(false);
                        return;
                    }
                }

                UpdateSpectrumSingleMode();
            }
        }

        /// <summary>
        /// The mode is stored first because Refill reads it to set visibility and the preselected
        /// entry. The event is raised even when the mode did not actually change.
        /// </summary>
        protected void ChangeSelectionMode(bool _MultiSelectionMode)
        {
            m_MultiSelectionMode = _MultiSelectionMode;
            Refill();
            GUI_Update();

            if (SelectionModeChanged != null)
            {
                SelectionModeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises SelectedSpectraChanged but not SelectionModeChanged, since the mode stays as it
        /// was.
        /// </summary>
        public void ClearSelection()
        {
            m_SingleSelectionID = (-1);
            m_MultiSelectionIDs.Clear();
            Refill();
            OnSelectedSpectraChanged();
        }

        /// <summary>
        /// Both lists are rebuilt in either mode. Multi mode shows the list box and needs a height
        /// of at least 220, while single mode hides it.
        /// </summary>
        public void Refill()
        {
            if (m_MultiSelectionMode == true)
            {
                listBoxMulti.Visible = true;
                comboBoxSpectrum.Visible = true;

                MaximumSize = new Size(0, 0);
                MinimumSize = new Size(0, 220);
            }
            else
            {
                listBoxMulti.Visible = false;
                comboBoxSpectrum.Visible = true;

                MinimumSize = new Size(0, 36);
                MaximumSize = new Size(0, 36);
                MaximumSize = new Size(0, 0);
            }            

            UpdateSpectrumSingleMode();
            UpdateSpectrumMultiMode();
        }

        protected void UpdateSpectrumSingleMode()
        {   
            // Items are cleared before the null checks, so no stale entries remain when the
            // MiddleMan or its data is missing.
            comboBoxSpectrum.Items.Clear();

            if (m_pMiddleMan == null)
            {
                return;
            }

            TProbeCollection probe_coll = m_pMiddleMan.DATAITEM_Get_ProbeCollection(2u);

            if (probe_coll == null)
            {
                return;
            }

            int iPos_MultiMode = (-1);

            if (m_AllowMultiSelectionMode == true)
            {
                // When multi mode is allowed, the special entry goes in first and takes index 0.
                iPos_MultiMode = comboBoxSpectrum.Items.Add(new ProbeForComboBox("Выбор нескольких", MultiselectionModeID));
            }

            int iPos_Selected = (-1);

            // Walks every probe and then each of its parallels. If the stored ID matches more than
            // one entry, the last match wins.
            for (int i = 0; i < probe_coll.Count; i++)
            {
                TProbeCollection parallel_coll = m_pMiddleMan.DATAITEM_GetParallelsOfProbeID(probe_coll[i].ID);

                if (parallel_coll == null)
                {
                    continue;
                }

                for (int j = 0; j < parallel_coll.Count; j++)
                {
                    int iPos = comboBoxSpectrum.Items.Add(new ProbeForComboBox(parallel_coll[j], probe_coll[i]));

                    if (parallel_coll[j].ID == m_SingleSelectionID)
                    {
                        iPos_Selected = iPos;
                    }
                }
            }

            // In multi mode the special entry is always shown as selected. If multi mode is not
            // allowed, this index stays -1 and nothing is selected.
            if (m_MultiSelectionMode == true)
            {
                iPos_Selected = iPos_MultiMode;
            }

            // Setting SelectedIndex re-enters comboBoxSpectrum_SelectedIndexChanged. The mode
            // already matches the entry's kind, so that handler changes no mode and only raises
            // SelectedSpectraChanged.
            if (iPos_Selected >= 0 && comboBoxSpectrum.SelectedIndex != iPos_Selected)
            {
                comboBoxSpectrum.SelectedIndex = iPos_Selected;
            }
        }

        /// <summary>
        /// While set, listBoxMulti_SelectedValueChanged is ignored. This stops the stored IDs from
        /// being overwritten with a half-rebuilt selection while items are reselected one by one.
        /// </summary>
        private bool m_ListBoxSelectionChanged_Suppress = false;

        protected void UpdateSpectrumMultiMode()
        {
            listBoxMulti.Items.Clear();

            if (m_pMiddleMan == null)
            {
                return;
            }

            TProbeCollection probe_coll = m_pMiddleMan.DATAITEM_Get_ProbeCollection(2u);

            if (probe_coll == null)
            {
                return;
            }

            m_ListBoxSelectionChanged_Suppress = true;

            for (int i = 0; i < probe_coll.Count; i++)
            {
                TProbeCollection parallel_coll = m_pMiddleMan.DATAITEM_GetParallelsOfProbeID(probe_coll[i].ID);

                if (parallel_coll == null)
                {                    
                    continue;
                }

                for (int j = 0; j < parallel_coll.Count; j++)
                {
                    int iPos = listBoxMulti.Items.Add(new ProbeForComboBox(parallel_coll[j], probe_coll[i]));

                    // Reselects each parallel whose ID was stored, restoring the user's
                    // multi-selection after a rebuild.
                    if (m_MultiSelectionIDs.Contains(parallel_coll[j].ID) == true)
                    {
                        listBoxMulti.SelectedItems.Add(listBoxMulti.Items[iPos]);
                    }
                }
            }
            
            m_ListBoxSelectionChanged_Suppress = false;
        }


        private void comboBoxSpectrum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxSpectrum.SelectedItem == null)
            {
                return;
            }

            ProbeForComboBox selected = comboBoxSpectrum.SelectedItem as ProbeForComboBox;

            if (selected == null)
            {
                return;
            }

            // The special entry leaves m_SingleSelectionID untouched, so the last single pick is
            // kept.
            if (selected.FixedID != MultiselectionModeID)
            {
                m_SingleSelectionID = selected.ParallelID;
            }

            // The mode changes only when the kind of entry picked disagrees with the current mode,
            // for example picking a real parallel while in multi mode.
            if (m_MultiSelectionMode == false)
            {
                if (selected.FixedID == MultiselectionModeID)
                {
                    ChangeSelectionMode(true);
                }
            }
            else
            {
                if (selected.FixedID != MultiselectionModeID)
                {
                    ChangeSelectionMode(false);
                }
            }

            // Raised after any mode change, so listeners read Selection in the new mode.
            OnSelectedSpectraChanged();            
        }

        protected void OnSelectedSpectraChanged()
        {
            if (SelectedSpectraChanged != null)
            {
                SelectedSpectraChanged(this, new EventArgs());
            }   
        }

        /// <summary>
        /// Builds a fresh list on each call, so callers may change it without touching the
        /// control's state. In multi mode it holds all stored IDs, and in single mode it holds one
        /// ID or none.
        /// </summary>
        public List<int> Selection
        {
            get
            {
                List<int> res = new List<int>();

                if (m_MultiSelectionMode == true)
                {
                    res.AddRange(m_MultiSelectionIDs);
                }
                else
                {
                    if (m_SingleSelectionID >= 0)
                    {
                        res.Add(m_SingleSelectionID);
                    }
                }

                return res;
            }
        }

        public void GUI_Update()
        {
            // Taking an item from the table only makes sense for a single pick, so the button
            // works only in single mode.
            buttonFromTable.Enabled = (!m_MultiSelectionMode);
        }

        /// <summary>
        /// Gets the current table item's ID and looks in the drop-down for a real parallel with
        /// that ID. Setting SelectedIndex sends the change through
        /// comboBoxSpectrum_SelectedIndexChanged, which stores the ID and raises the event. If the
        /// ID is -1 or has no match, nothing changes.
        /// </summary>
        private void buttonFromTable_Click(object sender, EventArgs e)
        {
            if (m_pMiddleMan == null)
            {
                return;
            }

            int fixed_id = m_pMiddleMan.TABLE_DataItem_Get_CurrentSelectedID();

            if (fixed_id == (-1))
            {
                return;
            }

            for (int i = 0; i < comboBoxSpectrum.Items.Count; i++)
            {
                ProbeForComboBox pfc = comboBoxSpectrum.Items[i] as ProbeForComboBox;

                if (pfc == null)
                {
                    continue;
                }

                if (pfc.FixedID == ProbeForComboBox.FixedID_Empty)
                {
                    if (pfc.ParallelID == fixed_id)
                    {
                        comboBoxSpectrum.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the stored IDs from scratch out of every item now selected, so their order
        /// follows the list order. It then notifies listeners.
        /// </summary>
        private void listBoxMulti_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_ListBoxSelectionChanged_Suppress == true)
            {
                return;
            }

            m_MultiSelectionIDs.Clear();

            foreach (Object obj in listBoxMulti.SelectedItems)
            {
                ProbeForComboBox pfc = obj as ProbeForComboBox;
                
                if (pfc == null)
                {
                    continue;
                }

                m_MultiSelectionIDs.Add(pfc.ParallelID);
            }

            OnSelectedSpectraChanged();
        }        
    }
}
