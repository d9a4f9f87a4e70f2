using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AtomHost;
using AtomNET;
using AtomPluginNet;
using Xunit;

namespace Tests
{
    public class SpectrumExportTests
    {
        private const string Name = "SpectrumExport";

        /// <summary>A new document: probe "P1" with the given parallels, measured once and copied, then "P2" with one.</summary>
        private static void Fill(HostForm host, int parallels)
        {
            var mm = host.MiddleMan;
            MiddleMan.NewDocument();
            Assert.True(mm.MAIN_StartMeasurement(MeasurementStartType.Normal));
            Assert.True(Ui.WaitUntil(() => mm.DATAITEM_Get_ProbeCollection().Count == 1 && mm.DATAITEM_GetParallelsOfProbeID(mm.DATAITEM_Get_ProbeCollection()[0].ID).Count == 1));
            var first = mm.DATAITEM_Get_ProbeCollection()[0];
            var spe = mm.SPE_Get_FromTable(mm.DATAITEM_GetParallelsOfProbeID(first.ID)[0].ID, first.ID, false);
            first.Name = "P1";
            mm.DATAITEM_SetProbe(first);
            for (int i = 1; i < parallels; i++) mm.TABLE_AddSpectrumToTable(spe, first.ID, "P1");
            mm.TABLE_AddSpectrumToTable(spe, mm.TABLE_Add_Probe("P2"), "P2");
        }

        private static string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "export-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Runs the body with the host, its document filled with the given parallels of "P1", and a new export folder.</summary>
        private static void WithFilled(int parallels, Action<HostForm, string> body)
        {
            string folder = Folder();
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    Fill(host, parallels);
                    body(host, folder);
                }
                finally { host.Close(); }
            });
        }

        private static AtomPluginNetBaseClass Open(HostForm host, string folder, int format)
        {
            var plugin = Ui.Show(host, Name);
            Ui.Get<TextBox>(plugin, "textBoxExportPath").Text = folder;
            Ui.Get<ComboBox>(plugin, "comboBoxFormat").SelectedIndex = format;
            return plugin;
        }

        [Fact]
        public void FormatAndFolderAreSavedAndReadBack()
        {
            string folder = Folder();
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                var plugin = Open(host, folder, 1);
                Ui.Get<CheckBox>(plugin, "checkBoxExportCreateFilenameFolder").Checked = true;
                host.Close();
                var xml = new XmlDocument();
                xml.Load(Path.Combine(Application.StartupPath, "ini", "NET_SpectrumExport.xml"));
                Assert.Contains(folder, xml.OuterXml);

                host = Ui.StartHost();
                try
                {
                    plugin = Ui.Show(host, Name);
                    Assert.Equal(folder, Ui.Get<TextBox>(plugin, "textBoxExportPath").Text);
                    Assert.Equal(1, Ui.Get<ComboBox>(plugin, "comboBoxFormat").SelectedIndex);
                    Assert.True(Ui.Get<CheckBox>(plugin, "checkBoxExportCreateFilenameFolder").Checked);
                    Ui.Get<CheckBox>(plugin, "checkBoxExportCreateFilenameFolder").Checked = false;
                    Ui.Get<ComboBox>(plugin, "comboBoxFormat").SelectedIndex = 0;
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void SelectedSpectrumIsExportedAsTextTable()
        {
            WithFilled(2, (host, folder) =>
            {
                var mm = host.MiddleMan;
                var probe = mm.DATAITEM_GetFirstProbeByName("P1", true);
                var second = mm.DATAITEM_GetParallelsOfProbeID(probe.ID)[1];
                mm.TABLE_Set_CurrentSelectedItemID(second.ID);
                var plugin = Open(host, folder, 0);
                Ui.Call(plugin, "buttonExportSpectrum_Click", null, EventArgs.Empty);

                Assert.Equal(new[] { "P1_2.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName));
                var lines = File.ReadAllLines(Path.Combine(folder, "P1_2.txt"));
                Assert.Equal("Параллель\t" + second.Name, lines[1]);
                var spe = mm.SPE_Get_FromTable(second.ID, probe.ID, true);
                Assert.Equal(3 + spe.NumLines * spe.NumDiodesInLine + 1, lines.Length);
                Assert.Equal(spe.GetWavelength(10).ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture), lines[4 + 10].Split('\t')[0]);
            });
        }

        [Fact]
        public void SelectedProbeIsExportedParallelByParallelAsDat()
        {
            WithFilled(3, (host, folder) =>
            {
                var mm = host.MiddleMan;
                var probe = mm.DATAITEM_GetFirstProbeByName("P1", true);
                mm.TABLE_Set_CurrentSelectedItemID(mm.DATAITEM_GetParallelsOfProbeID(probe.ID)[0].ID);
                var plugin = Open(host, folder, 1);
                Ui.Call(plugin, "buttonExportProbe_Click", null, EventArgs.Empty);

                Assert.Equal(new[] { "P1_1.dat", "P1_2.dat", "P1_3.dat" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
                Assert.All(File.ReadAllLines(Path.Combine(folder, "P1_3.dat")), l => Assert.Equal(2, l.Split(' ').Length));
            });
        }

        [Fact]
        public void WholeTableGoesToTheDocumentsFolder_AbsorptionOfTheCurrentLine()
        {
            WithFilled(2, (host, folder) =>
            {
                var mm = host.MiddleMan;
                var plugin = Open(host, folder, 2);
                Ui.Get<CheckBox>(plugin, "checkBoxExportCreateFilenameFolder").Checked = true;
                Ui.Call(plugin, "buttonExportWholeTable_Click", null, EventArgs.Empty);

                string documentFolder = Path.Combine(folder, Path.GetFileNameWithoutExtension(mm.MAIN_GetCurrentFilePath()));
                Assert.Equal(new[] { "P1_1_absorption.txt", "P1_2_absorption.txt", "P2_1_absorption.txt" },
                    Directory.GetFiles(documentFolder).Select(Path.GetFileName).OrderBy(n => n));
                var probe = mm.DATAITEM_GetFirstProbeByName("P2", true);
                var kinetic = mm.SPE_Get_FromTable(mm.DATAITEM_GetParallelsOfProbeID(probe.ID)[0].ID, probe.ID, true).GetKinetic(mm.TABLE_Get_CurrentColumnID());
                Assert.Equal(3 + kinetic.GetCount(), File.ReadAllLines(Path.Combine(documentFolder, "P2_1_absorption.txt")).Length);
                Ui.Get<CheckBox>(plugin, "checkBoxExportCreateFilenameFolder").Checked = false;
            });
        }

        [Fact]
        public void ExportCanBeCancelled_NoSpectrumSelectedIsReported()
        {
            WithFilled(200, (host, folder) =>
            {
                var mm = host.MiddleMan;
                var plugin = Open(host, folder, 0);
                var cancel = new Timer { Interval = 20 };
                cancel.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "FormProgress");
                    if (form != null) { cancel.Stop(); Ui.Call(form, "buttonCancel_Click", null, EventArgs.Empty); }
                };
                cancel.Start();
                Ui.Call(plugin, "buttonExportWholeTable_Click", null, EventArgs.Empty);
                cancel.Dispose();
                Assert.InRange(Directory.GetFiles(folder).Length, 0, 200);

                MiddleMan.NewDocument();
                using (var boxes = new MessageBoxes())
                {
                    Ui.Call(plugin, "buttonExportSpectrum_Click", null, EventArgs.Empty);
                    Assert.Contains("Необходим выбранный спектр для экспорта", boxes.Texts.Single());
                }
            });
        }
    }
}
