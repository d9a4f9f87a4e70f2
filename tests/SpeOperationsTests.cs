using System;
using System.Linq;
using System.Windows.Forms;
using AtomHost;
using AtomNET;
using SpectraSelector;
using Xunit;

namespace Tests
{
    public class SpeOperationsTests
    {
        /// <summary>A new document: probe "A" with parallels a, 2a, 3a of one measured spectrum a (their ids returned), and probe "B" without any.</summary>
        private static int[] Fill(HostForm host, out int a, out int b)
        {
            var mm = host.MiddleMan;
            MiddleMan.NewDocument();
            Assert.True(mm.MAIN_StartMeasurement(MeasurementStartType.Normal));
            Assert.True(Ui.WaitUntil(() => mm.DATAITEM_Get_ProbeCollection().Count == 1 && mm.DATAITEM_GetParallelsOfProbeID(mm.DATAITEM_Get_ProbeCollection()[0].ID).Count == 1));
            var probe = mm.DATAITEM_Get_ProbeCollection()[0];
            probe.Name = "A";
            mm.DATAITEM_SetProbe(probe);
            a = probe.ID;
            int first = mm.DATAITEM_GetParallelsOfProbeID(a)[0].ID;
            var spe = mm.SPE_Get_FromTable(first);
            for (int k = 2; k <= 3; k++)
            {
                var copy = mm.SPE_CopySpectrum(spe);
                copy.Operation_MultiplyByValue(k);
                mm.TABLE_AddSpectrumToTable(copy, a, "a" + k);
            }
            b = mm.TABLE_Add_Probe("B");
            return mm.DATAITEM_GetParallelsOfProbeID(a).Select(p => p.ID).ToArray();
        }

        // 011's panel as the host creates and shows it (its Load fills the lists).
        private static Control Show(HostForm host)
        {
            host.ShowSpeOperations();
            Application.DoEvents();
            return host.SpeOperations;
        }

        /// <summary>Runs the body with the host, its document filled (the parallels of A, the probes A and B) and 011's panel shown.</summary>
        private static void WithPanel(Action<HostForm, int[], int, int, Control> body) => Ui.Run(() =>
        {
            var host = Ui.StartHost();
            try
            {
                var p = Fill(host, out int a, out int b);
                body(host, p, a, b, Show(host));
            }
            finally { host.Close(); }
        });

        private static double[] Intensities(HostForm host, int id) => host.MiddleMan.SPE_Get_FromTable(id).Intensities;

        private static void Near(double[] expected, double[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++) Assert.Equal(expected[i], actual[i], 6);
        }

        private static void Select(HostForm host, int id) => host.MiddleMan.TABLE_Set_CurrentSelectedItemID(id);

        /// <summary>Opens the button's tab as a user would (a button on a hidden tab takes no click), then clicks it.</summary>
        private static void Press(Control panel, string name)
        {
            var button = Ui.Get<Button>(panel, name);
            Control page = button;
            while (page != null && !(page is TabPage)) page = page.Parent;
            if (page != null) ((TabControl)page.Parent).SelectedTab = (TabPage)page;
            button.PerformClick();
        }

        [Fact]
        public void SelectorsTakeTheTablesItemOrSeveralAndADocumentChangeClearsThem()
        {
            WithPanel((host, p, a, b, panel) =>
            {
                var spe1 = Ui.Get<SpectraSelectorControl>(panel, "spectraSelectorControlSpe1");
                var spe2 = Ui.Get<SpectraSelectorControl>(panel, "spectraSelectorControlSpe2");
                Select(host, p[1]);
                Press(spe1, "buttonFromTable");
                Assert.Equal(new[] { p[1] }, spe1.Selection);
                Select(host, a);   // a probe is no spectrum: "←" keeps the choice
                Press(spe1, "buttonFromTable");
                Assert.Equal(new[] { p[1] }, spe1.Selection);

                Ui.Get<ComboBox>(spe1, "comboBoxSpectrum").SelectedIndex = 0;   // "Выбор нескольких"
                Assert.True(spe1.MultiSelectionMode);
                Assert.False(spe2.AllowMultiSelectionMode);
                Assert.False(Ui.Get<TableLayoutPanel>(panel, "tableResName").Visible);
                var list = Ui.Get<ListBox>(spe1, "listBoxMulti");
                list.SetSelected(0, true);
                list.SetSelected(2, true);
                Assert.Equal(new[] { p[0], p[2] }, spe1.Selection);

                MiddleMan.NewDocument();
                Assert.Empty(spe1.Selection);
                Assert.Empty(Ui.Get<ComboBox>(panel, "comboBoxResProbe").Items);
            });
        }

        [Fact]
        public void ArithmeticAddsTheResultToTheChosenProbeUnderItsAutoNameAndSelectsIt()
        {
            WithPanel((host, p, a, b, panel) =>
            {
                var mm = host.MiddleMan;
                var spe1 = Ui.Get<SpectraSelectorControl>(panel, "spectraSelectorControlSpe1");
                var spe2 = Ui.Get<SpectraSelectorControl>(panel, "spectraSelectorControlSpe2");
                Select(host, p[2]);
                Press(spe1, "buttonFromTable");
                Select(host, p[0]);
                Press(spe2, "buttonFromTable");
                var operation = Ui.Get<ComboBox>(panel, "comboBoxOperation");
                operation.SelectedIndex = 1;
                Select(host, b);
                Press(panel, "buttonSetSpeResult");
                string name = "{A_" + mm.TABLE_DataItem_Get_Name(p[2], a) + " - A_" + mm.TABLE_DataItem_Get_Name(p[0], a) + "}";
                Assert.Equal(name, Ui.Get<TextBox>(panel, "textBoxResName").Text);
                Press(panel, "buttonEvaluate");
                var result = mm.DATAITEM_GetParallelsOfProbeID(b).Single();
                Assert.Equal(name, result.Name);
                Assert.Equal(result.ID, mm.TABLE_DataItem_Get_CurrentSelectedID());
                Near(Intensities(host, p[1]), Intensities(host, result.ID));   // 3a - a = 2a

                operation.SelectedIndex = 6;   // log to a base: bases 1 and 0 are refused
                var logBase = Ui.Get<NumericUpDown>(panel, "numericUpDownLogBase");
                logBase.Value = 1;
                Assert.False(Ui.Get<Button>(panel, "buttonEvaluate").Enabled);
                logBase.Value = 0;
                Assert.False(Ui.Get<Button>(panel, "buttonEvaluate").Enabled);
                logBase.Value = 10;
                Assert.Equal("{Log_[10] (A_" + mm.TABLE_DataItem_Get_Name(p[2], a) + ")}", Ui.Get<TextBox>(panel, "textBoxResName").Text);
                Press(panel, "buttonEvaluate");
                Near(Intensities(host, p[2]).Select(v => Math.Log10(v)).ToArray(), Intensities(host, mm.DATAITEM_GetParallelsOfProbeID(b)[1].ID));
            });
        }

        [Fact]
        public void TriangularFilterMakesCopiesOrFiltersInPlaceForTheSelectionOrTheWholeFile()
        {
            WithPanel((host, p, a, b, panel) =>
            {
                var mm = host.MiddleMan;
                double[] source = Intensities(host, p[0]);
                Select(host, a);
                Press(panel, "buttonFilter");
                var parallels = mm.DATAITEM_GetParallelsOfProbeID(a);
                Assert.Equal(6, parallels.Count);
                var copy = parallels[3];
                Assert.Equal(mm.TABLE_DataItem_Get_Name(p[0], a) + "_тр.фильтр", copy.Name);
                double[] filtered = Intensities(host, copy.ID);
                Assert.Equal((source[8] + 2 * source[9] + 3 * source[10] + 2 * source[11] + source[12]) / 9, filtered[10], 6);
                Assert.Equal(source, Intensities(host, p[0]));
                Assert.Equal(0, mm.SPE_Get_Filtered(p[0], -1, eFilter.Triangular));

                Ui.Get<CheckBox>(panel, "checkBoxMakeACopy").Checked = false;
                Ui.Get<CheckBox>(panel, "checkBoxKineticFilter").Checked = true;
                Press(panel, "buttonFilterAllFile");
                Assert.Equal(6, mm.DATAITEM_GetParallelsOfProbeID(a).Count);
                Assert.Equal(filtered[10], Intensities(host, p[0])[10], 6);
                Assert.All(mm.DATAITEM_GetParallelsOfProbeID(a), q => Assert.Equal(1, mm.SPE_Get_Filtered(q.ID, -1, eFilter.KineticsTriangular)));
            });
        }

        [Fact]
        public void KineticsSubtractAverageForTheSelectionThenTheWholeFile()
        {
            WithPanel((host, p, a, b, panel) =>
            {
                var mm = host.MiddleMan;
                // the largest average of a pixel over the frames
                Func<int, double> spread = id =>
                {
                    var frames = mm.SPE_Get_FromTable(id).Frames;
                    return Enumerable.Range(0, frames[0].Length).Max(i => Math.Abs(frames.Average(f => f[i])));
                };
                Select(host, p[0]);
                Press(panel, "buttonKinetic_SubtractAverage");
                Assert.True(spread(p[0]) < 1e-6);
                Assert.True(spread(p[1]) > 1);
                Press(panel, "buttonKinetic_SubtractAverage_AllFile");
                Assert.All(p, id => Assert.True(spread(id) < 1e-6));
            });
        }

        [Fact]
        public void ProbeAverageOfTheSelectedParallelsProbe()
        {
            WithPanel((host, p, a, b, panel) =>
            {
                var mm = host.MiddleMan;
                Select(host, p[2]);
                Press(panel, "buttonProbeAvarage");
                var average = mm.DATAITEM_GetParallelsOfProbeID(a).Last();
                Assert.Equal("A_среднее", average.Name);
                Near(Intensities(host, p[1]), Intensities(host, average.ID));   // (a + 2a + 3a) / 3
                Select(host, b);   // a probe without spectra gets none
                Press(panel, "buttonProbeAvarage");
                Assert.Empty(mm.DATAITEM_GetParallelsOfProbeID(b));
            });
        }

        [Fact]
        public void SummaryFollowsTheTablesSelection()
        {
            WithPanel((host, p, a, b, panel) =>
            {
                var mm = host.MiddleMan;
                var grid = Ui.Get<DataGridView>(panel, "gridSelected");
                var summary = Ui.Get<Label>(panel, "labelSummary");
                Select(host, a);
                Assert.Equal(new[] { "A" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                Assert.Equal("Выбрано: 1 проба, 0 параллелей.\nСпектров без фильтра: 3, уже с фильтром: 0.", summary.Text);
                Ui.Get<CheckBox>(panel, "checkBoxMakeACopy").Checked = false;
                Select(host, p[1]);
                Press(panel, "buttonFilter");
                Assert.Equal(new[] { "A \\ a2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                Assert.Equal("Выбрано: 0 проб, 1 параллель.\nСпектров без фильтра: 0, уже с фильтром: 1.", summary.Text);
            });
        }
    }
}
