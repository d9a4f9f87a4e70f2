using System;
using System.Globalization;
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
    /// <summary>020 RunExternal: the external program is tests/abs_dump.py, which appends the stream it reads, as text, to the file it is given.</summary>
    public class RunExternalTests
    {
        private const string Name = "RunExternal";

        /// <summary>A new document: probe "P1" with two parallels (the second selected), "P2" with one.</summary>
        private static int Fill(HostForm host)
        {
            var mm = host.MiddleMan;
            MiddleMan.NewDocument();
            Assert.True(mm.MAIN_StartMeasurement(MeasurementStartType.Normal));
            Assert.True(Ui.WaitUntil(() => mm.DATAITEM_Get_ProbeCollection().Count == 1));
            var first = mm.DATAITEM_Get_ProbeCollection()[0];
            var spe = mm.SPE_Get_FromTable(mm.DATAITEM_GetParallelsOfProbeID(first.ID)[0].ID, first.ID, false);
            first.Name = "P1";
            mm.DATAITEM_SetProbe(first);
            int selected = mm.TABLE_AddSpectrumToTable(spe, first.ID, "P1 #2");
            mm.TABLE_AddSpectrumToTable(spe, mm.TABLE_Add_Probe("P2"), "P2 #1");
            mm.TABLE_Set_CurrentSelectedItemID(selected);
            return selected;
        }

        /// <summary>Shows the plug-in set to run the dump program into a new file; returns the file.</summary>
        private static string Open(HostForm host, out AtomPluginNetBaseClass plugin, bool oneCall = false)
        {
            string output = Path.Combine(Path.GetTempPath(), "runexternal-" + Guid.NewGuid().ToString("N") + ".txt");
            plugin = Ui.Show(host, Name);
            Ui.Get<TextBox>(plugin, "textBoxApplicationPath").Text = Path.Combine("..", "..", "..", "abs_dump.py");
            Ui.Get<TextBox>(plugin, "textBoxApplicationArguments").Text = output;
            Ui.Get<CheckBox>(plugin, "checkBoxSettingsSendSpectraViaOneCall").Checked = oneCall;
            return output;
        }

        private static string[] Press(AtomPluginNetBaseClass plugin, string button, string output)
        {
            Ui.Get<Button>(plugin, button).PerformClick();
            return File.ReadAllLines(output);
        }

        private static string Value(string[] lines, string name) =>
            lines.First(l => l.TrimStart().StartsWith(name + " = ")).Split(new[] { " = " }, 2, StringSplitOptions.None)[1];

        [Fact]
        public void PathArgumentsAndOneCallAreSavedAndReadBack()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                string output = Open(host, out var plugin, true);
                host.Close();
                var xml = new XmlDocument();
                xml.Load(Path.Combine(Application.StartupPath, "ini", "RunExternal.xml"));
                Assert.Equal(output, xml.SelectSingleNode("root/external/arguments").InnerText);

                host = Ui.StartHost();
                try
                {
                    plugin = Ui.Show(host, Name);
                    Assert.Equal(Path.Combine("..", "..", "..", "abs_dump.py"), Ui.Get<TextBox>(plugin, "textBoxApplicationPath").Text);
                    Assert.Equal(output, Ui.Get<TextBox>(plugin, "textBoxApplicationArguments").Text);
                    Assert.True(Ui.Get<CheckBox>(plugin, "checkBoxSettingsSendSpectraViaOneCall").Checked);
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void CurrentSpectrumIsSentWithItsKinetic()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    int parallel = Fill(host);
                    string output = Open(host, out var plugin);
                    var lines = Press(plugin, "buttonSendCurrentSpectrum", output);
                    var mm = host.MiddleMan;
                    var spe = mm.SPE_Get_FromTable(parallel, mm.TABLE_Get_CurrentProbeID(), true);

                    Assert.Equal("ABS 2", lines[0]);
                    Assert.Equal(mm.MAIN_GetCurrentFilePath(), Value(lines, "Filename"));
                    Assert.Equal("P1", Value(lines, "Name"));
                    Assert.Equal(parallel.ToString(), lines.SkipWhile(l => l != "Parallel {").Skip(1).Select(l => l.Trim()).First().Substring(5));
                    Assert.Equal(mm.TABLE_Get_ColumnByID(mm.TABLE_Get_CurrentColumnID()).Title, Value(lines, "Title"));
                    int n = spe.NumLines * spe.NumDiodesInLine;
                    Assert.Equal(n, Value(lines, $"Crystals[{n}]").Split(' ').Length);
                    var intensities = Value(lines, $"Intensities[{n}]").Split(' ').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                    var flags = Value(lines, $"Flags[{n}]").Split(' ');
                    int peak = Array.IndexOf(intensities, intensities.Max());
                    int code = spe.GetIntensityAsInt32(peak);
                    Assert.Equal((code & ~TSPE_Net.SpdOverload) * 100.0 / spe.SPDMax, intensities[peak], 6);
                    Assert.Equal((code & TSPE_Net.SpdOverload) != 0 ? "1" : "0", flags[peak]);
                    Assert.Contains("Kinetic {", lines);
                    int data = int.Parse(Value(lines, "TimeLength")) * int.Parse(Value(lines, "DiodesLength"));
                    Assert.Equal(data, Value(lines, $"Data[{data}]").Split(' ').Length);
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void AllParallelsGoInOneCallOrOneCallEach()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    Fill(host);
                    string output = Open(host, out var plugin);
                    var lines = Press(plugin, "buttonSendAllParallels", output);
                    Assert.Equal(3, lines.Count(l => l == "ABS 2"));
                    Assert.DoesNotContain("ParallelData {", lines);
                    Assert.Equal(new[] { "P1", "P1", "P2" }, lines.Where(l => l.StartsWith("  Name = ")).Select(l => l.Substring(9)).Where(n => !n.Contains("#")));

                    output = Open(host, out plugin, true);
                    lines = Press(plugin, "buttonSendAllParallels", output);
                    Assert.Equal(1, lines.Count(l => l == "ABS 2"));
                    Assert.Equal(3, lines.Count(l => l == "ParallelData {"));
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void WholeTableHasColumnsAndEveryParallelsValues()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    int parallel = Fill(host);
                    string output = Open(host, out var plugin);
                    var lines = Press(plugin, "buttonSendWholeTable", output);
                    var mm = host.MiddleMan;
                    Assert.Equal(new[] { "Cu", "Al", "Fe", "Si", "Mn" }, lines.Where(l => l.Contains("ElementShortName")).Select(l => l.Split('=')[1].Trim()));
                    Assert.Equal(new[] { "P1", "P2" }, lines.Where(l => l.Contains("ProbeName = ")).Select(l => l.Split('=')[1].Trim()));
                    Assert.Equal(3 * 5, lines.Count(l => l.Trim() == "Active = 1"));
                    var second = lines.SkipWhile(l => !l.EndsWith("ParallelName = P1 #2")).ToArray();
                    Assert.Equal(mm.TABLE_GetIntensity(1, parallel).Value, double.Parse(Value(second, "Intensity"), CultureInfo.InvariantCulture), 6);
                    Assert.Contains(second, l => l.Trim() == "IsPeakOverflowed = 0");
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void MissingProgramIsReportedAndNothingRuns()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                using (var boxes = new MessageBoxes())
                {
                    try
                    {
                        string output = Open(host, out var plugin);
                        Ui.Get<TextBox>(plugin, "textBoxApplicationPath").Text = "";
                        Ui.Get<Button>(plugin, "buttonSendCurrentSpectrum").PerformClick();
                        Ui.Get<TextBox>(plugin, "textBoxApplicationPath").Text = "nosuch.py";
                        Ui.Get<Button>(plugin, "buttonSendWholeTable").PerformClick();
                        Assert.True(Ui.WaitUntil(() => boxes.Texts.Count == 2));
                        Assert.Contains("Укажите относительный или абсолютный путь", boxes.Texts[0]);
                        Assert.Contains("не существует", boxes.Texts[1]);
                        Assert.False(File.Exists(output));
                    }
                    finally { host.Close(); }
                }
            });
        }
    }
}
