using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AtomNET;
using AtomSampleOrder;
using Xunit;

namespace Tests
{
    public class SampleOrderTests
    {
        private static string OptionsPath => Path.Combine(Application.StartupPath, "ini", "SampleOrder_options.xml");

        /// <summary>A new document with one probe per count of measured parallels; returns the probes' IDs.</summary>
        private static int[] Document(params int[] measured)
        {
            MiddleMan.NewDocument();
            return measured.Select((n, i) =>
            {
                var probe = MiddleMan.Doc.AddProbe("Проба " + (i + 1));
                for (int k = 0; k < n; k++) MiddleMan.Doc.AddParallel(probe, new TSPE_Net(), null);
                return probe.Probe.ID;
            }).ToArray();
        }

        private static void RunShown(Action<HostFormView> body)
        {
            Ui.Run(() =>
            {
                File.Delete(OptionsPath);
                var host = Ui.StartHost();
                try
                {
                    var ids = Document(3, 1, 0);
                    host.MiddleMan.TABLE_Set_CurrentProbeID(ids[2]);
                    host.ShowOlderPanel(host.SampleOrder);
                    Application.DoEvents();
                    body(new HostFormView(host, ids));
                }
                finally { host.Close(); File.Delete(OptionsPath); }
            });
        }

        public class HostFormView
        {
            public readonly AtomHost.HostForm Host;
            public readonly int[] Ids;
            public readonly MyUserControl Panel;
            public readonly DataGridView Grid;
            public HostFormView(AtomHost.HostForm host, int[] ids) { Host = host; Ids = ids; Panel = host.SampleOrder; Grid = Ui.Get<DataGridView>(Panel, "dataGridViewList"); }
            public Color Back(int row) => Grid.Rows[row].Cells[1].Style.BackColor;
        }

        [Fact]
        public void ListShowsProbesWithDoneCountsAndStateColours()
        {
            RunShown(v =>
            {
                Assert.Equal(new[] { "Проба 1", "Проба 2", "Проба 3" }, v.Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                Assert.Equal(new[] { "3 / 3", "1 / 3", "0 / 3" }, v.Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
                Assert.Equal(Color.FromArgb(255, 255, 128), v.Back(0));
                Assert.Equal(Color.LightBlue, v.Back(1));
                Assert.Equal(SystemColors.Highlight, v.Back(2));   // the current probe
                Assert.False(Ui.Get<Label>(v.Panel, "labelNoSamples").Visible);

                // Without automation and with no empty parallels a probe has no maximum: "done" only, finished.
                MiddleMan.Doc.AutomationMode = 0;
                v.Panel.SampleList_ReFill();
                Assert.Equal(new[] { "3", "1", "0" }, v.Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
                Assert.Equal(Color.FromArgb(255, 255, 128), v.Back(1));
            });
        }

        [Fact]
        public void ClickingARowMakesItTheCurrentProbe_TheHostTellsOfProbesItMakesCurrent()
        {
            RunShown(v =>
            {
                Ui.Call(v.Panel, "dataGridViewList_CellClick", v.Grid, new DataGridViewCellEventArgs(1, 0));
                Assert.Equal(v.Ids[0], v.Host.MiddleMan.TABLE_Get_CurrentProbeID());
                Assert.Equal(SystemColors.Highlight, v.Back(0));
                Assert.Equal(Color.White, v.Back(2));
                // A header click (row -1) changes nothing.
                Ui.Call(v.Panel, "dataGridViewList_CellClick", v.Grid, new DataGridViewCellEventArgs(1, -1));
                Assert.Equal(v.Ids[0], v.Host.MiddleMan.TABLE_Get_CurrentProbeID());

                // A probe the host adds becomes current: the host tells the panel, which refills.
                int added = v.Host.MiddleMan.TABLE_Add_Probe("Новая");
                Assert.Equal(4, v.Grid.Rows.Count);
                Assert.Equal(added, (int)v.Grid.Rows[3].Tag);
                Assert.Equal(SystemColors.Highlight, v.Back(3));
            });
        }

        [Fact]
        public void AMeasurementIntoTheCurrentProbeCountsInTheList()
        {
            RunShown(v =>
            {
                Assert.True(v.Host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Automatic));
                Assert.Equal(v.Ids[2], v.Host.MiddleMan.TABLE_Get_CurrentProbeID());
                Assert.Equal("1 / 3", v.Grid.Rows[2].Cells[2].Value);
            });
        }

        /// <summary>Presses the options button; the dialog, once shown, is edited and closed with OK or Cancel.</summary>
        private static void Options(MyUserControl panel, Action<OptionsForm> edit, bool ok)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<OptionsForm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                edit(form);
                Ui.Call(form, ok ? "buttonOK_Click" : "buttonCancel_Click", form, EventArgs.Empty);
            };
            timer.Start();
            Ui.Call(panel, "buttonOptions_Click", panel, EventArgs.Empty);
            timer.Dispose();
        }

        [Fact]
        public void OptionsDialogPreviewsInTheList_OkSavesThemForTheNextPanel_CancelKeepsTheSaved()
        {
            RunShown(v =>
            {
                float previewed = 0;
                Color resetInDialog = Color.Empty;
                Options(v.Panel, form =>
                {
                    form.m_ColorBackFinished = Color.Red;
                    Ui.Call(form, "buttonReset_Click", form, EventArgs.Empty);
                    resetInDialog = Ui.Get<Label>(form, "labelBackFinished").BackColor;
                    form.m_ColorBackFinished = Color.Red;
                    Ui.Get<NumericUpDown>(form, "numericUpDownFontSize").Value = 20;
                    previewed = v.Grid.RowsDefaultCellStyle.Font.Size;
                    Assert.Equal(Color.Red, v.Back(0));
                }, true);
                Assert.Equal(Color.FromArgb(255, 255, 128), resetInDialog);
                Assert.Equal(20f, previewed);
                Assert.Equal(Color.Red, v.Back(0));

                var next = new MyUserControl();
                Assert.Equal(Color.Red.ToArgb(), next.m_Options.m_ColorBackFinished.ToArgb());
                Assert.Equal(20f, next.m_Options.m_Font.Size);

                string saved = File.ReadAllText(OptionsPath);
                Options(v.Panel, form =>
                {
                    Ui.Call(form, "buttonReset_Click", form, EventArgs.Empty);
                    Ui.Get<NumericUpDown>(form, "numericUpDownFontSize").Value = 9;
                }, false);
                Assert.Equal(saved, File.ReadAllText(OptionsPath));
                Assert.Equal(20f, v.Grid.RowsDefaultCellStyle.Font.Size);
                Assert.Equal(Color.Red.ToArgb(), v.Back(0).ToArgb());   // Cancel after "Цвета по умолчанию": the saved colours

                // An options file that can't be read: the panel starts with the default colours.
                File.WriteAllText(OptionsPath, "<root><Colors><BackClear>белый</BackClear></Colors></root>");
                var fallback = new MyUserControl();
                Assert.Equal(Color.FromArgb(255, 255, 128), fallback.m_Options.m_ColorBackFinished);
                Assert.NotNull(fallback.m_Options.m_Font);
            });
        }
    }
}
