// Stand-in for one of the host program's opened documents: the probes table (probes with their
// parallels, each parallel holding its spectrum), the table's columns, the selection, the plug-ins'
// binary options stored in the document by tag, and the modified flag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace AtomNET
{
    public class AtomDocument
    {
        internal class Row
        {
            public TProbe Probe;
            public TSPE_Net Spectrum;          // parallels only
            public TSPE_Net Raw;               // a parallel's spectrum before filters were saved to it
            public uint Flags;
            public readonly AtomStorage Storage = new AtomStorage();   // a probe's own storage
            public List<Row> Parallels = new List<Row>();
            public bool IsProbe => Probe.ParentID == TProbe.RootID;
        }

        /// <summary>Data-item flag bit the stand-in uses for a reference sample ("ОС").</summary>
        internal const uint FlagOC = 0x1;

        private static int _created;
        private int _nextId = 1;
        internal readonly List<Row> Probes = new List<Row>();
        internal readonly TColumnCollection Columns = new TColumnCollection();
        internal readonly Dictionary<uint, byte[]> Options = new Dictionary<uint, byte[]>();
        internal int CurrentProbeID = -1;
        internal int CurrentColumnID = -1;
        /// <summary>Selected data items in the table, the current one first.</summary>
        internal List<int> Selection = new List<int>();
        internal int SelectionCursor;
        /// <summary>The spectrum whose storage is the current storage: the last measured or selected one.</summary>
        internal TSPE_Net CurrentSpectrum;
        /// <summary>The spectrum being measured (from the exposition start to its end): the current storage meanwhile.</summary>
        internal TSPE_Net Measuring;
        internal int AutomationMode = 1;
        /// <summary>Parallels the automation measures into one probe before it starts the next.</summary>
        internal int ParallelsInAutomation = 3;
        internal bool Modified;
        internal readonly string FilePath;

        /// <summary>Handle the host gives for the document (a native pointer in the host program).</summary>
        public IntPtr IAtomDocumentPointer { get; }

        public bool IsTheSameObject(AtomDocument other) => ReferenceEquals(this, other);

        internal AtomDocument()
        {
            FilePath = "Документ" + ++_created;
            IAtomDocumentPointer = GCHandle.ToIntPtr(GCHandle.Alloc(this, GCHandleType.Weak));
            foreach (var line in new[] { (29, 324.754), (13, 396.152), (26, 259.940), (14, 288.158), (25, 403.076) })
                Columns.Add(new TColumn(Columns.Count + 1, line.Item1, Lines.Find(line.Item1, line.Item2)));
            CurrentColumnID = Columns[0].ID;
        }

        internal Row AddProbe(string name)
        {
            var row = new Row { Probe = new TProbe { ID = _nextId++, Name = name, ParentID = TProbe.RootID } };
            Probes.Add(row);
            Modified = true;
            return row;
        }

        internal Row AddParallel(Row probe, TSPE_Net spectrum, string name)
        {
            var row = new Row
            {
                Probe = new TProbe { ID = _nextId++, Name = string.IsNullOrEmpty(name) ? probe.Probe.Name + " #" + (probe.Parallels.Count + 1) : name, ParentID = probe.Probe.ID },
                Spectrum = spectrum,
            };
            probe.Parallels.Add(row);
            Modified = true;
            return row;
        }

        internal Row Find(int id)
        {
            foreach (var p in Probes)
            {
                if (p.Probe.ID == id) return p;
                foreach (var par in p.Parallels)
                    if (par.Probe.ID == id) return par;
            }
            return null;
        }

        /// <summary>The probe a data item belongs to (itself for a probe).</summary>
        internal Row ProbeOf(int id)
        {
            var row = Find(id);
            return row == null || row.IsProbe ? row : Find(row.Probe.ParentID);
        }

        /// <summary>Every parallel holding a spectrum, in table order.</summary>
        internal IEnumerable<Row> Spectra => Probes.SelectMany(p => p.Parallels).Where(r => r.Spectrum != null);
    }
}
