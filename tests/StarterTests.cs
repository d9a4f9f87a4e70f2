using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AtomHost;
using AtomNET;
using AtomPluginNet;
using Xunit;

namespace Tests
{
    public class StarterTests
    {
        private const string Name = "Starter";
        private static string Beside(string name) => Path.Combine(Application.StartupPath, name);
        private static string ConfigPath => Path.Combine(Beside("ini"), "Starter.xml");

        /// <summary>A new document, the host with the plug-in shown on default settings and a 1-second interval.</summary>
        private static void WithStarter(Action<HostForm, AtomPluginNetBaseClass, object> body)
        {
            File.Delete(ConfigPath);
            var host = Ui.StartHost();
            MiddleMan.NewDocument();
            var plugin = Ui.Show(host, Name);
            try
            {
                Set(Config(plugin), "DelaySeconds", 1);
                body(host, plugin, Config(plugin));
            }
            finally
            {
                Ui.Call(plugin, "buttonStopMeasurements_Click", null, EventArgs.Empty);
                Ui.WaitUntil(() => !(bool)typeof(MiddleMan).GetField("_measuring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
                host.Close();
            }
        }

        private static object Config(Control plugin) => Ui.Field(plugin, "config");
        private static void Set(object target, string field, object value) => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        private static void Click(Control plugin, string button) => Ui.Call(plugin, button + "_Click", null, EventArgs.Empty);
        // Presses the settings button, lets edit change the dialog once it shows, then confirms it.
        private static void EditSettings(Control plugin, Action<Form> edit)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Settings");
                if (form == null) return;
                timer.Stop();
                edit(form);
                Ui.Get<Button>(form, "buttonOK").PerformClick();
            };
            timer.Start();
            Click(plugin, "buttonSettings");
            timer.Dispose();
        }
        private static string Status(Control plugin) => Ui.Get<Label>(plugin, "labelStatus").Text;
        private static void Plan(Control plugin, int probes, int parallels) =>
            Set(plugin, "probeList", plugin.GetType().GetMethod("CreateCleanPlan").Invoke(null, new object[] { probes, parallels }));

        /// <summary>The current document's probes with their parallels: "probe: p1, p2".</summary>
        private static List<string> Table(AtomDocument doc = null) =>
            (doc ?? MiddleMan.Doc).Probes.Select(p => p.Probe.Name + ": " + string.Join(", ", p.Parallels.Select(r => r.Probe.Name))).ToList();
        private static int Parallels(AtomDocument doc = null) => (doc ?? MiddleMan.Doc).Probes.Sum(p => p.Parallels.Count);

        [Fact]
        public void SeriesRunsAtTheIntervalPausesResumesAndStops_TooShortIntervalRefused()
        {
            Ui.Run(() => WithStarter((host, plugin, config) =>
            {
                using (var boxes = new Boxes(DialogResult.OK))
                {
                    Set(config, "DelaySeconds", 0);
                    Click(plugin, "buttonStartMeasurements");
                    Assert.Contains("меньше секунды недопустим", boxes.Texts.Single());
                    Assert.Equal("Измерения остановлены", Status(plugin));
                    Assert.False(new MiddleMan().APPLICATION_IsMeasurementMode());
                }
                Set(config, "DelaySeconds", 1);
                Set(config, "Mode_UseProbeList", false);
                Click(plugin, "buttonStartMeasurements");
                Assert.Equal("Измерения запущены", Status(plugin));
                Assert.True(new MiddleMan().APPLICATION_IsMeasurementMode());
                Assert.True(Ui.WaitUntil(() => Parallels() == 1));
                var first = DateTime.Now;
                Assert.True(Ui.WaitUntil(() => Parallels() == 2));
                Assert.True(DateTime.Now - first > TimeSpan.FromSeconds(0.9), "the next measurement waits for the interval");

                Click(plugin, "buttonPauseMeasurements");
                Assert.Equal("Измерения на паузе", Status(plugin));
                Assert.Equal("Продолжить", Ui.Get<Button>(plugin, "buttonStartMeasurements").Text);
                Assert.False(new MiddleMan().APPLICATION_IsMeasurementMode());
                Ui.Pump(1500);
                Assert.Equal(2, Parallels());
                Click(plugin, "buttonStartMeasurements");
                Assert.True(Ui.WaitUntil(() => Parallels() == 3));

                Click(plugin, "buttonStopMeasurements");
                Assert.Equal("Измерения остановлены", Status(plugin));
                Assert.False(new MiddleMan().APPLICATION_IsMeasurementMode());
            }));
        }

        [Fact]
        public void HostWindowCommandStartsTheSeries_AskingBeforeEachMeasurement()
        {
            Ui.Run(() => WithStarter((host, plugin, config) =>
            {
                Set(config, "AskBeforeMeasurement", true);
                using (var boxes = new Boxes(DialogResult.Cancel))
                {
                    host.SendWindowEvent((ulong)ENUMS_ATOM.ATOM_CODE_WM.WM_CODE_SET_COMMAND_DATA, (IntPtr)1);
                    Assert.Contains("Ожидается измерение 1-й параллельной пробы:\n«Проба №1»", boxes.Texts.Single());
                    Assert.Equal("На паузе из-за прерванного измерения", Status(plugin));
                    Assert.Equal(0, Parallels());
                }
                using (var boxes = new Boxes(DialogResult.OK))
                {
                    Click(plugin, "buttonStartMeasurements");
                    Assert.True(Ui.WaitUntil(() => Parallels() == 1));
                    Assert.Contains("Ожидается измерение 1-й параллельной", boxes.Texts[0]);
                }
            }));
        }

        [Fact]
        public void MeasurementsAreSavedByProbeListUntilDone_OrByAutoDividedProbes()
        {
            Ui.Run(() => WithStarter((host, plugin, config) =>
            {
                Plan(plugin, 1, 2);
                using (var boxes = new Boxes(DialogResult.OK))
                {
                    Click(plugin, "buttonStartMeasurements");
                    Assert.True(Ui.WaitUntil(() => boxes.Texts.Count > 0));
                    Assert.Contains("Автоматические измерения завершены.", boxes.Texts[0]);
                }
                Assert.Equal(new[] { "Проба №1: 1 из 2, 2 из 2" }, Table());
                Assert.Equal("Измерения остановлены", Status(plugin));

                MiddleMan.NewDocument();
                Set(config, "Mode_UseProbeList", false);
                Set(config, "ModeSimple_AutoDivideToProbes", true);
                Set(config, "ModeSimple_AutoDivideParallelsCount", 2);
                Click(plugin, "buttonStartMeasurements");
                Assert.True(Ui.WaitUntil(() => Parallels() == 3));
                var table = Table();
                Assert.Equal(2, table.Count);
                Assert.Matches(@"^\d{4}\.\d\d\.\d\d \d\d:\d\d:\d\d \(проба 1\): 1, 2$", table[0]);
                Assert.Matches(@"\(проба 2\): 1$", table[1]);
            }));
        }

        [Fact]
        public void InterruptedMeasurementPausesTheSeriesUnlessErrorsAreIgnored()
        {
            Ui.Run(() => WithStarter((host, plugin, config) =>
            {
                Set(config, "DelaySeconds", 10);
                Set(config, "IgnoreMeasurementErrors", false);
                Click(plugin, "buttonStartMeasurements");
                host.SendSupportEvent((ulong)ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_END_EXPOSITION_GOOD, (IntPtr)1);
                Assert.Equal("На паузе из-за прерванного измерения", Status(plugin));
                Ui.Pump(500);
                Assert.DoesNotContain(Table(), t => t.StartsWith("Проба №1"));

                Click(plugin, "buttonStopMeasurements");
                Set(config, "IgnoreMeasurementErrors", true);
                Click(plugin, "buttonStartMeasurements");
                host.SendSupportEvent((ulong)ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_END_EXPOSITION_GOOD, (IntPtr)1);
                Assert.Equal("Измерения запущены", Status(plugin));
            }));
        }

        [Fact]
        public void EachParallelIsExportedAndFinishedProbesMoveToTheDatabase()
        {
            Directory.CreateDirectory(Beside("export"));
            foreach (var file in Directory.GetFiles(Beside("export"))) File.Delete(file);
            File.Delete(Beside("AtomDB.xml"));
            Ui.Run(() => WithStarter((host, plugin, config) =>
            {
                Plan(plugin, 2, 1);
                Set(config, "ExportSpectrumData", true);
                Set(config, "MoveProbesToDatabase", true);
                using (var boxes = new Boxes(DialogResult.OK))
                {
                    Click(plugin, "buttonStartMeasurements");
                    Assert.True(Ui.WaitUntil(() => boxes.Texts.Count > 0));
                    Assert.Contains("Автоматические измерения завершены.", boxes.Texts.Single());
                }
                Assert.Equal(new[] { "Проба №2: 1 из 1" }, Table());
            }));
            Assert.Contains("name=\"Проба №1\"", File.ReadAllText(Beside("AtomDB.xml")));
            Assert.Equal(new[] { "Проба №1 1 из 1.txt", "Проба №2 1 из 1.txt" },
                Directory.GetFiles(Beside("export")).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void AfterNMeasurementsTheNextOpenedDocumentBecomesCurrent()
        {
            Ui.Run(() => WithStarter((host, plugin, config) =>
            {
                var mm = new MiddleMan();
                var first = mm.MAIN_GetCurrentDocument();
                var opened = mm.MAIN_GetOpenedDocuments();
                var next = opened[(opened.IndexOf(first) + 1) % opened.Count];
                Set(config, "Mode_UseProbeList", false);
                Set(config, "DocumentChanging_Use", true);
                Set(config, "DocumentChanging_MeasurementsCount", 1);
                int before = Parallels(next);
                Click(plugin, "buttonStartMeasurements");
                Assert.True(Ui.WaitUntil(() => mm.MAIN_GetCurrentDocument() == next));
                Assert.Equal(1, Parallels(first));
                Assert.True(Ui.WaitUntil(() => Parallels(next) == before + 1));
                Assert.Equal(1, Parallels(first));
            }));
        }

        [Fact]
        public void SettingsDialogEditsTakesProbesFromTheTable_SavedAndReadBack()
        {
            Ui.Run(() =>
            {
                WithStarter((host, plugin, config) =>
                {
                    var mm = new MiddleMan();
                    mm.TABLE_Add_Probe("Без спектров");
                    var measured = MiddleMan.Doc.ProbeOf(mm.TABLE_Add_Probe("Измеренная"));
                    MiddleMan.Doc.AddParallel(measured, null, "1");
                    object listed = null;
                    EditSettings(plugin, form =>
                    {
                        Ui.Get<NumericUpDown>(form, "numDelayMinutes").Value = 2;
                        Ui.Get<CheckBox>(form, "checkBoxExportData").Checked = true;
                        Ui.Get<TabControl>(form, "tabControlSettings").SelectedIndex = 2;
                        using (new Boxes(DialogResult.Yes)) Ui.Get<Button>(form, "buttonTakeFromTable").PerformClick();
                        listed = string.Join(", ", Ui.Get<DataGridView>(form, "gridProbeList").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                    });
                    Assert.Equal("Без спектров", listed);
                    config = Config(plugin);
                    Assert.Equal(2, Ui.Field(config, "DelayMinutes"));
                    Assert.Equal(true, Ui.Field(config, "ExportSpectrumData"));
                    Assert.Equal(1, Ui.Field(config, "ModeProbes_ProbesCount"));
                    Assert.Equal("Без спектров", Ui.Field(((System.Collections.IList)Ui.Field(plugin, "probeList"))[0], "Name"));
                });
                var again = Ui.StartHost();
                var reread = Config(Ui.Show(again, Name));
                again.Close();
                Assert.Equal(2, Ui.Field(reread, "DelayMinutes"));
                Assert.Equal(true, Ui.Field(reread, "ExportSpectrumData"));
                Assert.Equal(1, Ui.Field(reread, "ModeProbes_ProbesCount"));
            });
        }

        [Fact]
        public void SettingsDialogCarriesSecondsIntoTheMinutesAlreadySet()
        {
            Ui.Run(() => WithStarter((host, plugin, config) =>
            {
                EditSettings(plugin, form =>
                {
                    Ui.Get<NumericUpDown>(form, "numDelayMinutes").Value = 1;
                    Ui.Get<NumericUpDown>(form, "numDelaySeconds").Value = 90;
                });
                config = Config(plugin);
                Assert.Equal(2, Ui.Field(config, "DelayMinutes"));
                Assert.Equal(30, Ui.Field(config, "DelaySeconds"));
            }));
        }

        [Fact]
        public void ConfigXmlRoundTripKeepsEveryValue_NewerFormatRefusedAndReplaced()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                var plugin = host.Find(Name);
                host.Close();
                var type = plugin.GetType().Assembly.GetType("StarterGUI.Config");
                var saved = Activator.CreateInstance(type);
                var fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
                foreach (var f in fields)
                    f.SetValue(saved, f.FieldType == typeof(bool) ? (object)!(bool)f.GetValue(saved) : (int)f.GetValue(saved) + 7);
                string path = Path.Combine(Path.GetTempPath(), "StarterConfig.xml");
                type.GetMethod("SaveToFile").Invoke(saved, new object[] { path });
                var loaded = Activator.CreateInstance(type);
                type.GetMethod("LoadFromFile").Invoke(loaded, new object[] { path });
                foreach (var f in fields) Assert.True(Equals(f.GetValue(saved), f.GetValue(loaded)), f.Name);

                File.WriteAllText(ConfigPath, File.ReadAllText(path).Replace("<version>4</version>", "<version>5</version>"));
                using (var boxes = new Boxes(DialogResult.OK))
                {
                    host = Ui.StartHost();
                    Ui.Show(host, Name);
                    host.Close();
                    Assert.Contains("Файл конфигурации имеет неподдерживаемую версию: 5", boxes.Texts.Single());
                }
                Assert.Contains("<version>4</version>", File.ReadAllText(ConfigPath));
            });
        }

        [Fact]
        public void StatusProgressAndPanelTooltipFollowTheSeries()
        {
            Ui.Run(() => WithStarter((host, plugin, config) =>
            {
                Plan(plugin, 2, 2);
                var item = ((ListView)Ui.Field(host, "_list")).Items.Cast<ListViewItem>().Single(i => i.Tag == plugin);
                Assert.Equal("Автоматический запуск измерений", plugin.ATOM_Icon_GetTooltip());
                Click(plugin, "buttonStartMeasurements");
                Assert.Equal("Измерение 1 из 2 для пробы 1 из 2 (Проба №1)", Ui.Get<Label>(plugin, "labelCurrentProbeParallel").Text);
                Assert.Equal(0, Ui.Get<ProgressBar>(plugin, "progressBarTotal").Value);
                Assert.Equal("Измеряется проба 1 из 2 (автоматические измерения)", item.ToolTipText);
                Assert.True(Ui.WaitUntil(() => Parallels() == 1));
                Ui.Pump(100);
                Assert.Equal("Измерение 2 из 2 для пробы 1 из 2 (Проба №1)", Ui.Get<Label>(plugin, "labelCurrentProbeParallel").Text);
                Assert.Equal(250, Ui.Get<ProgressBar>(plugin, "progressBarTotal").Value);
                Assert.Matches(@"^00:00:0[01]$", Ui.Get<Label>(plugin, "labelTimeToNextMeasurement").Text);
                Click(plugin, "buttonStopMeasurements");
                Assert.Equal("Автоматический запуск измерений", item.ToolTipText);
            }));
        }

        /// <summary>Answers every message box shown while it lives with the given button (closes it when it has none) and keeps their texts.</summary>
        private sealed class Boxes : IDisposable
        {
            public readonly List<string> Texts = new List<string>();
            private readonly Timer _timer = new Timer { Interval = 50 };

            public Boxes(DialogResult answer)
            {
                _timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        Texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                        var button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer.ToString());
                        if (button != null) button.PerformClick(); else form.Close();
                    }
                };
                _timer.Start();
            }

            public void Dispose() => _timer.Dispose();
        }
    }
}
