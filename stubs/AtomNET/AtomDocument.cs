// Stand-in for the host program's document: the probes table with parallels, each parallel
// holding its spectrum.
using System.Collections.Generic;

namespace AtomNET
{
    internal class AtomDocument
    {
        internal class Row
        {
            public TProbe Probe;
            public TSPE_Net Spectrum;          // parallels only
            public List<Row> Parallels = new List<Row>();
        }

        private int _nextId = 1;
        public readonly List<Row> Probes = new List<Row>();
        public int CurrentProbeID = -1;
        /// <summary>The spectrum of the last measurement, not yet stored in the table.</summary>
        public TSPE_Net CurrentSpectrum;
        public int AutomationMode = 1;

        public Row AddProbe(string name)
        {
            var row = new Row { Probe = new TProbe { ID = _nextId++, Name = name } };
            row.Probe.ParentID = row.Probe.ID;
            Probes.Add(row);
            return row;
        }

        public Row AddParallel(Row probe, TSPE_Net spectrum)
        {
            var row = new Row { Probe = new TProbe { ID = _nextId++, Name = probe.Probe.Name + " #" + (probe.Parallels.Count + 1), ParentID = probe.Probe.ID }, Spectrum = spectrum };
            probe.Parallels.Add(row);
            return row;
        }

        public Row Find(int id)
        {
            foreach (var p in Probes)
            {
                if (p.Probe.ID == id) return p;
                foreach (var par in p.Parallels)
                    if (par.Probe.ID == id) return par;
            }
            return null;
        }
    }
}
