// Stand-in for the host program's API (continued): the current document's table — probes and
// parallels, selection, flags, columns with their intensities and concentrations — its binary
// options, and the host's database and export of it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ENUMS_ATOM;

namespace AtomNET
{
    public partial class MiddleMan
    {
        #region Probes and parallels

        /// <summary>Adds a probe and makes it current; returns its ID.</summary>
        public int TABLE_Add_Probe(string name, bool refresh = true)
        {
            var row = Doc.AddProbe(name);
            Doc.CurrentProbeID = row.Probe.ID;
            if (refresh) Host?.RefreshGUI();
            return row.Probe.ID;
        }

        /// <summary>Stores the current spectrum as a new parallel of the probe (named by the comment); returns its ID.</summary>
        public int TABLE_AddCurrentSpectr(int probeId, string comment, bool refresh = true)
        {
            var probe = Doc.ProbeOf(probeId);
            if (probe == null || Doc.CurrentSpectrum == null) return IncorrectDataItemID;
            var row = Doc.AddParallel(probe, Doc.CurrentSpectrum.Copy(), comment);
            Doc.CurrentSpectrum = row.Spectrum;
            Doc.CurrentProbeID = probe.Probe.ID;
            if (refresh) Host?.RefreshGUI();
            return row.Probe.ID;
        }

        /// <summary>Stores a copy of the spectrum as a new parallel of the probe; returns its ID.</summary>
        public int TABLE_AddSpectrumToTable(TSPE_Net spectrum, int probeId, string name)
        {
            var probe = Doc.ProbeOf(probeId);
            if (probe == null || spectrum == null || !spectrum.IsInit()) return IncorrectDataItemID;
            int id = Doc.AddParallel(probe, spectrum.Copy(), name).Probe.ID;
            Host?.RefreshGUI();
            Send(ATOM_CODE_SP.SP_CODE_TABLE_CHANGED, IntPtr.Zero);
            return id;
        }

        public bool TABLE_RemoveProbeFromTable(int probeId, bool refresh)
        {
            var probe = Doc.Find(probeId);
            if (probe == null || !probe.IsProbe) return false;
            Doc.Probes.Remove(probe);
            Doc.Selection.RemoveAll(id => id == probeId || probe.Parallels.Any(p => p.Probe.ID == id));
            if (Doc.CurrentProbeID == probeId) Doc.CurrentProbeID = -1;
            Doc.Modified = true;
            if (refresh) Host?.RefreshGUI();
            return true;
        }

        /// <summary>The table's probes (every kind asked for); with DF_SPECT only those holding spectra.</summary>
        public TProbeCollection DATAITEM_Get_ProbeCollection(uint kind = 0, uint flags = 0)
        {
            var probes = new TProbeCollection();
            foreach (var p in Doc.Probes)
                if ((flags & (uint)ATOM_DRAW_FLAGS.DF_SPECT) == 0 || p.Parallels.Any(r => r.Spectrum != null))
                    probes.Add(p.Probe.Copy());
            return probes;
        }

        public TProbeCollection DATAITEM_GetParallelsOfProbeID(int probeId, int kind = 0, int flags = 0)
        {
            var parallels = new TProbeCollection();
            foreach (var p in Doc.Find(probeId)?.Parallels ?? new List<AtomDocument.Row>()) parallels.Add(p.Probe.Copy());
            return parallels;
        }

        /// <summary>Counts the probe's parallels holding spectra and/or empty ones; -1 without the probe.</summary>
        public int DATAITEM_CountParallelsOfProbeID(int probeId, bool measured, bool empty)
        {
            var probe = Doc.Find(probeId);
            return probe == null ? -1 : probe.Parallels.Count(p => p.Spectrum != null ? measured : empty);
        }

        public TProbe DATAITEM_GetFirstProbeByName(string name, bool probesOnly)
        {
            foreach (var p in Doc.Probes)
            {
                if (p.Probe.Name == name) return p.Probe.Copy();
                if (!probesOnly)
                    foreach (var par in p.Parallels)
                        if (par.Probe.Name == name) return par.Probe.Copy();
            }
            return null;
        }

        public TProbe DATAITEM_GetProbeByID(int id) => Doc.Find(id)?.Probe.Copy();

        /// <summary>Writes a changed probe (its name) back to the table.</summary>
        public void DATAITEM_SetProbe(TProbe probe)
        {
            var row = Doc.Find(probe.ID);
            if (row == null) return;
            row.Probe.Name = probe.Name;
            Doc.Modified = true;
            Host?.RefreshGUI();
        }

        public int DATAITEM_Get_ParentIDFromOwnID(int id) => Doc.Find(id)?.Probe.ParentID ?? IncorrectDataItemID;
        public string TABLE_DataItem_Get_Name(int id, int parentId) => Doc.Find(id)?.Probe.Name;
        public uint TABLE_DataItem_Get_Flag(int id, int parentId) => Doc.Find(id)?.Flags ?? 0;

        public void TABLE_DataItem_Set_Flag(int id, int parentId, uint flags)
        {
            var row = Doc.Find(id);
            if (row == null) return;
            row.Flags = flags;
            Doc.Modified = true;
        }

        /// <summary>True for a reference sample ("ОС").</summary>
        public bool TABLE_IsDataItemOC(int id) => ((Doc.Find(id)?.Flags ?? 0) & AtomDocument.FlagOC) != 0;

        #endregion

        #region Current items, selection, automation

        public int TABLE_Get_CurrentProbeID() => Doc.CurrentProbeID;
        public void TABLE_Set_CurrentProbeID(int id) { if (Doc.Find(id)?.IsProbe == true) Doc.CurrentProbeID = id; }
        public void TABLE_Set_CurrentSelectedItemID(int id) { Select(id); }

        /// <summary>Selects a data item in the table: a parallel's spectrum becomes current, its probe the current probe.</summary>
        internal static void Select(int id)
        {
            var row = Doc.Find(id);
            if (row == null) return;
            Doc.Selection = new List<int> { id };
            Doc.CurrentProbeID = Doc.ProbeOf(id).Probe.ID;
            if (row.Spectrum != null) Doc.CurrentSpectrum = row.Spectrum;
            Host?.RefreshGUI();
            Send(ATOM_CODE_SP.SP_CODE_TABLE_SELECTION_CHANGED, IntPtr.Zero);
        }

        public int TABLE_DataItem_Get_CurrentSelectedID() => Doc.Selection.Count > 0 ? Doc.Selection[0] : IncorrectDataItemID;

        public int TABLE_DataItem_Get_FirstSelectedID()
        {
            Doc.SelectionCursor = 0;
            return TABLE_DataItem_Get_NextSelectedID();
        }

        public int TABLE_DataItem_Get_NextSelectedID() =>
            Doc.SelectionCursor < Doc.Selection.Count ? Doc.Selection[Doc.SelectionCursor++] : IncorrectDataItemID;

        public int TABLE_Automation_Get() => Doc.AutomationMode;
        public void TABLE_Automation_Set(int mode) { Doc.AutomationMode = mode; }
        public void TABLE_Automation_TurnOff() { Doc.AutomationMode = 0; }
        public int TABLE_Get_NumberOfParallelsInAutomationMode() => Doc.AutomationMode != 0 ? Doc.ParallelsInAutomation : 0;

        #endregion

        #region Columns, intensities, concentrations

        public TColumnCollection COLUMN_Get_Columns_OfCurrentBookmark()
        {
            var columns = new TColumnCollection();
            columns.AddRange(Doc.Columns);
            return columns;
        }

        public TColumn TABLE_Get_ColumnByID(int id) => Doc.Columns.FirstOrDefault(c => c.ID == id);
        public int TABLE_Get_CurrentColumnID() => Doc.CurrentColumnID;
        public int COLUMN_Get_Element(int columnId) => TABLE_Get_ColumnByID(columnId)?.Element ?? 0;
        public TLine COLUMN_Get_LineFromColumn(TColumn column) => column?.Line;

        /// <summary>The pixel of the column's line peak in the parallel's spectrum (the highest within two pixels of it), or -1.</summary>
        private static int PeakPixel(TColumn column, TSPE_Net spe)
        {
            int pixel = column == null || spe == null ? -1 : spe.PixelOf(column.Line.WL);
            if (pixel < 0) return -1;
            int line = pixel / spe.NumDiodesInLine, best = pixel;
            for (int i = pixel - 2; i <= pixel + 2; i++)
                if (i / spe.NumDiodesInLine == line && i >= 0 && i < spe.Intensities.Length && spe.Intensities[i] > spe.Intensities[best]) best = i;
            return best;
        }

        public double? TABLE_GetIntensity(int columnId, int parallelId)
        {
            var spe = Doc.Find(parallelId)?.Spectrum;
            int pixel = PeakPixel(TABLE_Get_ColumnByID(columnId), spe);
            return pixel < 0 || double.IsNaN(spe.Intensities[pixel]) ? (double?)null : spe.Intensities[pixel];
        }

        public bool? TABLE_IsPeakOverflowed(int columnId, int parallelId)
        {
            var spe = Doc.Find(parallelId)?.Spectrum;
            int pixel = PeakPixel(TABLE_Get_ColumnByID(columnId), spe);
            return pixel < 0 ? (bool?)null : spe.Overflow[pixel];
        }

        /// <summary>Concentration of the element in the probe: the column's calibration applied to the mean intensity of the enabled cells.</summary>
        public double? TABLE_GetCOC(int probeId, int element)
        {
            var column = Doc.Columns.FirstOrDefault(c => c.Element == element);
            var probe = Doc.Find(probeId);
            if (column == null || probe == null) return null;
            var intensities = probe.Parallels.Where(p => !column.Disabled.Contains(p.Probe.ID))
                .Select(p => TABLE_GetIntensity(column.ID, p.Probe.ID)).Where(i => i.HasValue).Select(i => i.Value).ToList();
            return intensities.Count == 0 ? (double?)null : column.Slope * intensities.Average();
        }

        #endregion

        #region Options stored in the document

        public bool SERIALIZER_SaveToCurrentDocument(byte[] data, uint tag)
        {
            Doc.Options[tag] = (byte[])data.Clone();
            Doc.Modified = true;
            return true;
        }

        public bool SERIALIZER_LoadFromCurrentDocument(ref byte[] data, uint tag)
        {
            if (!Doc.Options.TryGetValue(tag, out var stored)) return false;
            data = (byte[])stored.Clone();
            return true;
        }

        #endregion

        #region Database and export

        /// <summary>Export folders by export settings ID (AtomDB_EditExportSettings).</summary>
        private static readonly Dictionary<string, string> ExportFolders = new Dictionary<string, string>();
        private static string Beside(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);

        /// <summary>Puts the current document's probes with their parallels into the database (AtomDB.xml beside the program).</summary>
        public bool AtomDB_PutDB()
        {
            try
            {
                string path = Beside("AtomDB.xml");
                var db = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("AtomDB"));
                foreach (var p in Doc.Probes)
                    db.Root.Add(new XElement("probe", new XAttribute("name", p.Probe.Name), new XAttribute("document", Doc.FilePath),
                        p.Parallels.Where(r => r.Spectrum != null).Select(r => new XElement("parallel", new XAttribute("name", r.Probe.Name),
                            new XAttribute("time", r.Spectrum.Time), Doc.Columns.Select(c => new XElement("line", new XAttribute("column", c.Title),
                                new XAttribute("intensity", TABLE_GetIntensity(c.ID, r.Probe.ID)?.ToString(CultureInfo.InvariantCulture) ?? "")))))));
                db.Save(path);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is System.Xml.XmlException) { return false; }
        }

        /// <summary>Writes the parallel's spectrum (wavelength and intensity per pixel) to the file, or to the settings' export folder.</summary>
        public bool AtomDB_ExportParallel(string settingsId, int parallelId, string path, bool overwrite)
        {
            var row = Doc.Find(parallelId);
            if (row?.Spectrum == null) return false;
            if (!ExportFolders.TryGetValue(settingsId ?? "", out var folder)) folder = Beside("export");
            path = path ?? Path.Combine(folder, string.Join("_", (Doc.ProbeOf(parallelId).Probe.Name + " " + row.Probe.Name).Split(Path.GetInvalidFileNameChars())) + ".txt");
            if (File.Exists(path) && !overwrite) return false;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                var spe = row.Spectrum;
                File.WriteAllLines(path, Enumerable.Range(0, spe.Intensities.Length)
                    .Select(i => string.Format(CultureInfo.InvariantCulture, "{0:F4}\t{1}", spe.GetWavelength(i), spe.Intensities[i])));
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { return false; }
        }

        /// <summary>Lets the user choose the export settings' folder.</summary>
        public void AtomDB_EditExportSettings(string settingsId)
        {
            using (var dialog = new FolderBrowserDialog { Description = "Папка экспорта спектров", SelectedPath = ExportFolders.TryGetValue(settingsId ?? "", out var f) ? f : Beside("export") })
                if (dialog.ShowDialog() == DialogResult.OK) ExportFolders[settingsId ?? ""] = dialog.SelectedPath;
        }

        #endregion
    }
}
