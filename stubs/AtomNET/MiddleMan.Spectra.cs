// Stand-in for the host program's API (continued): the spectra of the table, the storage kept with
// the current spectrum, the wavelength calibration, the peak search, the lines database and the
// periodic table.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AtomNET
{
    public partial class MiddleMan
    {
        #region Spectra of the table

        /// <summary>A copy of the data item's spectrum (pure: as measured, before saved filters); an empty one for an item without; null for no item.</summary>
        public TSPE_Net SPE_Get_FromTable(int id, int parentId = -1, bool pure = false)
        {
            var row = Doc.Find(id);
            if (row == null) return null;
            var spe = pure ? row.Raw ?? row.Spectrum : row.Spectrum;
            return spe?.Copy() ?? new TSPE_Net();
        }

        public TSPE_Net SPE_CopySpectrum(TSPE_Net spectrum) => spectrum?.Copy();

        /// <summary>1 when the data item's spectrum carries the filter, else 0.</summary>
        public int SPE_Get_Filtered(int id, int parentId, eFilter filter) => ((Doc.Find(id)?.Spectrum?.Filters ?? 0) & filter) != 0 ? 1 : 0;

        /// <summary>Replaces the parallel's spectrum by the filtered one, with the storage it had (the measured one is kept as its pure spectrum).</summary>
        public void DATAITEM_Save_SPE_Filters_To_DataItem(TSPE_Net spectrum, int id, int parentId)
        {
            var row = Doc.Find(id);
            if (row?.Spectrum == null || spectrum == null) return;
            var saved = spectrum.Copy();
            saved.Storage = row.Spectrum.Storage;
            if (Doc.CurrentSpectrum == row.Spectrum) Doc.CurrentSpectrum = saved;
            row.Raw = row.Raw ?? row.Spectrum;
            row.Spectrum = saved;
            Doc.Modified = true;
        }

        #endregion

        #region Storage of the current spectrum

        private static bool Store(AtomStorage storage, object item, int tag, int expectedTag)
        {
            if (storage == null || tag != expectedTag) return false;
            storage.Items.Add(item);
            Doc.Modified = true;
            return true;
        }

        public bool STORAGE_AddItem_ToCurrentStorage(PictureForStorage_Net item, int tag, int level) =>
            Store((Doc.Measuring ?? Doc.CurrentSpectrum)?.Storage, item.Stored(level), tag, PictureForStorage_Net.Tag_Picture);

        public bool STORAGE_AddItem_ToCurrentStorage(PlotForStorage_Net item, int tag, int level) =>
            Store(Doc.CurrentSpectrum?.Storage, item.Stored(level), tag, PlotForStorage_Net.Tag_Plot);

        public bool STORAGE_AddItem_ToProbe(int probeId, PictureForStorage_Net item, int tag, int level) =>
            Store(Doc.ProbeOf(probeId)?.Storage, item.Stored(level), tag, PictureForStorage_Net.Tag_Picture);

        public string STORAGE_GetXML_FromCurrentStorage(int type) => Doc.CurrentSpectrum?.Storage.GetXml(type);
        public string STORAGE_GetXML_FromParallel(int id, int type) => Doc.Find(id)?.Spectrum?.Storage.GetXml(type);

        public bool STORAGE_PutXML_ToCurrentStorage(int type, string xml)
        {
            if (Doc.CurrentSpectrum == null) return false;
            Doc.CurrentSpectrum.Storage.Xml[type] = xml;
            Doc.Modified = true;
            return true;
        }

        #endregion

        #region Wavelength calibration and peaks

        public TWL_Net WL_Get() => Calibration;

        /// <summary>Puts the calibration in force: the spectra measured from now on get their wavelengths from it.</summary>
        public void WL_Apply(TWL_Net wl) { Calibration = wl; }

        public TPeakShapeSet MND_FindQualifiedPeaks(int probeId, int probeParentId, TPeakSettings settings, int rowMode) =>
            FindPeaks(Doc.Find(probeId)?.Spectrum, settings, rowMode);

        public TPeakShapeSet MND_FindQualifiedPeaks(int rowMode) => FindPeaks(Doc.CurrentSpectrum, new TPeakSettings(), rowMode);

        /// <summary>The storage is the handle of a spectrum's storage as handed to measurement receivers.</summary>
        public TPeakShapeSet MND_FindQualifiedPeaksByDocumentStorage(IntPtr storage, TPeakSettings settings, int rowMode) =>
            FindPeaks(storage == IntPtr.Zero ? null : GCHandle.FromIntPtr(storage).Target as TSPE_Net, settings, rowMode);

        /// <summary>
        /// The peaks of each line (rowMode -1: every line) that rise above the background (the line's
        /// lower decile) by the settings' share of SPDMax, overflowed ones left out when asked: position
        /// by a parabola through the top, width at half height, the pixels where the peak starts, tops
        /// and ends, and how far the parabola's top lies from the centroid.
        /// </summary>
        private static TPeakShapeSet FindPeaks(TSPE_Net spe, TPeakSettings settings, int rowMode)
        {
            if (spe == null || !spe.IsInit()) return null;
            var peaks = new TPeakShapeSet();
            double[] y = spe.Intensities;
            int n = spe.NumDiodesInLine;
            for (int line = 0; line < spe.NumLines; line++)
            {
                if (rowMode >= 0 && spe.Is2Row() && line % 2 != rowMode) continue;
                int first = line * n, last = first + n - 1;
                double background = y.Skip(first).Take(n).Where(v => !double.IsNaN(v)).OrderBy(v => v).ElementAtOrDefault(n / 10);
                var linePeaks = new List<TPeak>();
                for (int i = first + 1; i < last; i++)
                {
                    if (!(y[i] > y[i - 1] && y[i] >= y[i + 1]) || (y[i] - background) / spe.SPDMax < settings.IntensityBound) continue;
                    if (spe.Overflow[i] && (settings.IntensityType & TPeakSettings.IntensityTypeEnum.DontUseOverflow) != 0) continue;
                    int left = i, right = i;
                    while (left > first && y[left - 1] < y[left]) left--;
                    while (right < last && y[right + 1] < y[right]) right++;
                    double half = background + (y[i] - background) / 2, curvature = y[i - 1] - 2 * y[i] + y[i + 1];
                    double position = i + (curvature == 0 ? 0 : 0.5 * (y[i - 1] - y[i + 1]) / curvature);
                    double centroid = (y[i - 1] * (i - 1) + y[i] * i + y[i + 1] * (i + 1)) / (y[i - 1] + y[i] + y[i + 1]);
                    var peak = new TPeak();
                    var shape = peak.PeakShape;
                    shape.Position = position; shape.Intensity = y[i]; shape.LeftDiode = left; shape.TopDiode = i; shape.RightDiode = right;
                    shape.PeakWidth = Crossing(y, i, right, half) - Crossing(y, i, left, half);
                    shape.Inaccuracy = Math.Abs(position - centroid);
                    linePeaks.Add(peak);
                }
                foreach (var peak in linePeaks) peak.PeakShape.AverageCrystalPeakWidth = linePeaks.Average(p => p.PeakShape.PeakWidth);
                peaks.AddRange(linePeaks);
            }
            return peaks;
        }

        /// <summary>Where the slope from the top towards the end pixel falls to the level (interpolated), or the end pixel.</summary>
        private static double Crossing(double[] y, int top, int end, double level)
        {
            int step = end > top ? 1 : -1;
            for (int i = top; i != end; i += step)
                if (y[i + step] <= level) return i + step * (y[i] - level) / (y[i] - y[i + step]);
            return end;
        }

        /// <summary>The element's lines from the lines database, with those seen in the 2nd and 3rd diffraction orders when asked.</summary>
        public TLineCollection MND_GetLinesCollectionForAutoWL(int element, bool diffraction2, bool diffraction3) =>
            Lines.Of(element, new[] { diffraction2 ? 2 : 0, diffraction3 ? 3 : 0 }.Where(o => o > 0).ToArray());

        #endregion

        #region Elements

        public TElementCollection ELEM_GetAllElements() => Elements.All;

        /// <summary>Lets the user tick elements; the ticked atomic numbers, or null when cancelled.</summary>
        public int[] ELEM_ShowUserSelectElementsDialog(int[] selected)
        {
            using (var form = new Form { Text = "Выбор элементов", Size = new Size(320, 480), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (var e in Elements.All) list.Items.Add(e.Number + " " + e.ShortName + " — " + e.FullName, selected?.Contains(e.Number) == true);
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.Add(new Button { Text = "Отмена", DialogResult = DialogResult.Cancel });
                buttons.Controls.Add(ok);
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                if (form.ShowDialog() != DialogResult.OK) return null;
                return list.CheckedIndices.Cast<int>().Select(i => i + 1).ToArray();
            }
        }

        #endregion
    }
}
