using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AtomNET;
using SpectrumExportGUI.Types;
using Stuff;

namespace SpectrumExportGUI
{
    /// <summary>
    /// Окно выгрузки: спектры выгружаются в фоне, по файлу на спектр, с показом хода и возможностью прервать
    /// </summary>
    public partial class FormProgress : Form
    {
        private static readonly NumberFormatInfo Numbers = new NumberFormatInfo { NumberDecimalSeparator = "." };

        private readonly MiddleMan middleMan;
        private readonly ExportFormat exportFormat;
        private readonly string folder;
        private readonly int lineId;
        // Выгружаемая проба (для одной пробы и для одного спектра)
        private readonly TProbe probe;
        // Выбранная параллель и её спектр (для одного спектра)
        private readonly TProbe parallel;
        private readonly TSPE_Net spectrum;

        /// <summary>
        /// Выгрузка выбранного спектра
        /// </summary>
        public FormProgress(MiddleMan middleMan, ExportFormat exportFormat, string folder, int lineId, TProbe probe, TProbe parallel, TSPE_Net spectrum)
            : this(middleMan, exportFormat, folder, lineId, probe)
        {
            this.parallel = parallel;
            this.spectrum = spectrum;
        }

        /// <summary>
        /// Выгрузка всех параллелей пробы
        /// </summary>
        public FormProgress(MiddleMan middleMan, ExportFormat exportFormat, string folder, int lineId, TProbe probe)
            : this(middleMan, exportFormat, folder, lineId)
        {
            this.probe = probe;
        }

        /// <summary>
        /// Выгрузка всей таблицы
        /// </summary>
        public FormProgress(MiddleMan middleMan, ExportFormat exportFormat, string folder, int lineId)
        {
            InitializeComponent();
            this.middleMan = middleMan;
            this.exportFormat = exportFormat;
            this.folder = folder;
            this.lineId = lineId;
        }

        private void FormProgress_Shown(object sender, EventArgs e)
        {
            backgroundWorkerExport.RunWorkerAsync();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            buttonCancel.Enabled = false;
            labelProgress.Text = "Прерывание выгрузки...";
            backgroundWorkerExport.CancelAsync();
        }

        private void backgroundWorkerExport_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;

            // Пробы с их параллелями
            var probes = new List<KeyValuePair<TProbe, IList<TProbe>>>();
            if (spectrum != null)
                probes.Add(new KeyValuePair<TProbe, IList<TProbe>>(probe, new[] { parallel }));
            else if (probe != null)
                probes.Add(new KeyValuePair<TProbe, IList<TProbe>>(probe, middleMan.DATAITEM_GetParallelsOfProbeID(probe.ID)));
            else
                foreach (TProbe p in middleMan.DATAITEM_Get_ProbeCollection(2))
                    probes.Add(new KeyValuePair<TProbe, IList<TProbe>>(p, middleMan.DATAITEM_GetParallelsOfProbeID(p.ID)));

            int spectraCount = 0;
            foreach (var p in probes)
                spectraCount += p.Value.Count;

            int probesDone = 0, spectraDone = 0;
            foreach (var p in probes)
            {
                for (int i = 0; i < p.Value.Count; i++)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    TSPE_Net spe = spectrum ?? middleMan.SPE_Get_FromTable(p.Value[i].ID, p.Key.ID, true);
                    if (spe != null)
                    {
                        WriteSpectrum(p.Key, p.Value[i], ParallelNumber(p.Key, p.Value[i]), spe);
                        if (spe != spectrum)
                            spe.Destroy();
                    }

                    spectraDone++;
                    int percent = spectraCount > 0 ? spectraDone * 100 / spectraCount : 100;
                    worker.ReportProgress(percent, new UserStateProgress(percent, probes.Count, probesDone, spectraCount, spectraDone));
                }
                probesDone++;
            }
            worker.ReportProgress(100, new UserStateProgress(100, probes.Count, probesDone, spectraCount, spectraDone));
        }

        private void backgroundWorkerExport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UserStateProgress state = (UserStateProgress)e.UserState;
            progressBarExport.Value = Math.Min(100, state.progress_value);
            labelProgress.Text = string.Format("Выгружено {0} {1} из {2}, {3} {4} из {5}",
                state.probes_done, state.probes_done.CardinalNumeral("проба", "пробы", "проб"), state.probes_count,
                state.spectra_done, state.spectra_done.CardinalNumeral("спектр", "спектра", "спектров"), state.spectra_count);
        }

        private void backgroundWorkerExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "Экспорт спектров", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
            }
            else
            {
                DialogResult = e.Cancelled ? DialogResult.Cancel : DialogResult.OK;
            }
            Close();
        }

        /// <summary>
        /// Номер параллели в её пробе, начиная с 1
        /// </summary>
        private int ParallelNumber(TProbe probe, TProbe parallel)
        {
            var parallels = middleMan.DATAITEM_GetParallelsOfProbeID(probe.ID);
            for (int i = 0; i < parallels.Count; i++)
                if (parallels[i].ID == parallel.ID)
                    return i + 1;
            return 1;
        }

        /// <summary>
        /// Спектр в виде точек: интенсивность каждого диода, Decimal.MaxValue - нет данных
        /// </summary>
        private static TParsedSpectrum ParseSpectrum(TSPE_Net spe)
        {
            int count = spe.NumLines * spe.NumDiodesInLine;
            TParsedSpectrum parsed = new TParsedSpectrum(count);
            for (int i = 0; i < count; i++)
            {
                int intensity = spe.GetIntensityAsInt32(i);
                if (intensity != TSPE_Net.SpdNoData)
                    parsed.Points[i] = intensity & ~TSPE_Net.SpdOverload;
            }
            return parsed;
        }

        private void WriteSpectrum(TProbe probe, TProbe parallel, int parallelNumber, TSPE_Net spe)
        {
            string name = MainUserControl.RemoveInvalidCharactersFileName(probe.Name + "_" + parallelNumber, "_");
            var text = new StringBuilder();

            if (exportFormat == ExportFormat.StandardTextTables)
            {
                TParsedSpectrum parsed = ParseSpectrum(spe);
                text.AppendLine("Проба\t" + probe.Name);
                text.AppendLine("Параллель\t" + parallel.Name);
                text.AppendLine("Экспозиция, мс\t" + spe.Exposition);
                text.AppendLine("Длина волны, нм\tИнтенсивность");
                for (int i = 0; i < parsed.Points.Count; i++)
                    text.AppendLine(spe.GetWavelength(i).ToString("0.0000", Numbers) + "\t" + PointToString(parsed.Points[i]));
                name += ".txt";
            }
            else if (exportFormat == ExportFormat.AppolickiyDat)
            {
                TParsedSpectrum parsed = ParseSpectrum(spe);
                for (int i = 0; i < parsed.Points.Count; i++)
                    if (parsed.Points[i] != Decimal.MaxValue)
                        text.AppendLine(spe.GetWavelength(i).ToString("0.0000", Numbers) + " " + PointToString(parsed.Points[i]));
                name += ".dat";
            }
            else if (exportFormat == ExportFormat.Absorption)
            {
                TKinetics_Net kinetic = spe.GetKinetic(lineId);
                if (kinetic == null)
                    throw new Exception("Для экспорта поглощения выберите линию (столбец) в таблице анализа");
                int peak = Math.Max(0, Math.Min(kinetic.GetDiodesLength() - 1, (int)Math.Round(kinetic.GetPeakPos()) - kinetic.GetDiodesStart()));
                text.AppendLine("Проба\t" + probe.Name);
                text.AppendLine("Параллель\t" + parallel.Name);
                text.AppendLine("Кадр\tИнтенсивность");
                for (int frame = 0; frame < kinetic.GetCount(); frame++)
                    text.AppendLine((frame + 1) + "\t" + kinetic.GetKineticSpectrum(frame)[peak]);
                name += "_absorption.txt";
            }

            File.WriteAllText(Path.Combine(folder, name), text.ToString(), Encoding.UTF8);
        }

        private static string PointToString(decimal point)
        {
            return point == Decimal.MaxValue ? string.Empty : point.ToString(Numbers);
        }
    }
}
