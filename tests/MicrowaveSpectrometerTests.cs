using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using AtomHost;
using AtomNET;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    public class MicrowaveSpectrometerTests : IDisposable
    {
        private const string Name = "MicrowaveSpectrometer";

        // The host, the plug-in shown (its missing-settings warning answered) and the boxes recorder.
        internal static void With(Action<HostForm, Control, Answers> body, string name = Name)
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                using (var boxes = new Answers())
                {
                    try { body(host, Ui.Show(host, name), boxes); }
                    finally { host.Close(); }
                }
            });
        }

        // Message boxes: records each text and answers Reply (the button of that result, else closes).
        internal sealed class Answers : IDisposable
        {
            public DialogResult Reply = DialogResult.Cancel;
            public readonly List<string> Texts = new List<string>();
            private readonly Timer timer = new Timer { Interval = 50 };

            public Answers()
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        Texts.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                        var button = box.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == Reply || b.Text == Reply.ToString());
                        if (button != null) button.PerformClick(); else box.Close();
                    }
                };
                timer.Start();
            }

            public void Dispose() => timer.Dispose();
        }

        private static TabPage Page(Control p) => Ui.Get<TabControl>(p, "tabControlMain").SelectedTab;

        // The device stand-in keeps one microwave stand per process: each test starts and leaves it
        // new (plasma off, no configuration, mirror at zero), as the device library tests expect it.
        public MicrowaveSpectrometerTests() => FreshStand();

        public void Dispose() => FreshStand();

        private static void FreshStand()
        {
            var devices = (System.Collections.IDictionary)typeof(Devices.DeviceRack).GetField("devices", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(IDevice.Rack(IDevice.Handle));
            lock (devices) devices.Remove(typeof(Devices.MicrowavePlasma));
        }

        [Fact]
        public void PagesSwitchAndProbeGridAddsBlankRemovesAndMoves()
        {
            With((host, p, boxes) =>
            {
                Ui.Call(p, "buttonPageAnalysis_Click", p, EventArgs.Empty);
                Assert.Equal("tabPageAnalysis", Page(p).Name);
                var grid = Ui.Get<DataGridView>(p, "gridProbes");
                int rows = grid.Rows.Count;
                Ui.Call(p, "buttonProbesAdd_Click", p, EventArgs.Empty);
                Ui.Call(p, "buttonProbesAddBlank_Click", p, EventArgs.Empty);
                Assert.Equal(rows + 2, grid.Rows.Count);
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (r.Cells[1].Value as string) == "Бланк");
                int blank = grid.Rows.Cast<DataGridViewRow>().First(r => (r.Cells[1].Value as string) == "Бланк").Index;
                grid.ClearSelection();
                grid.CurrentCell = grid.Rows[blank].Cells[1];
                grid.Rows[blank].Selected = true;
                Ui.Call(p, "buttonProbesMoveDown_Click", p, EventArgs.Empty);
                Assert.Equal("Бланк", grid.Rows[blank + 1].Cells[1].Value as string);
                boxes.Reply = DialogResult.Yes;
                Ui.Call(p, "buttonProbesRemove_Click", p, EventArgs.Empty);
                Assert.Equal(rows + 1, grid.Rows.Count);
                Ui.Call(p, "buttonPageMethod_Click", p, EventArgs.Empty);
                Assert.Equal("tabPageMethod", Page(p).Name);
            });
        }

        [Fact]
        public void StartWithoutMethodIsRefusedThenStartsOnceMethodAndPlasmaAreThere()
        {
            With((host, p, boxes) =>
            {
                Ui.Call(p, "buttonPageAnalysis_Click", p, EventArgs.Empty);
                Ui.Call(p, "buttonMeasurementsStart_Click", p, EventArgs.Empty);
                Assert.Contains(boxes.Texts, t => t.Contains("выбрать текущий метод"));
                var file = Path.Combine(Application.StartupPath, "Templates", "Microwave", "test.method");
                File.Delete(file);
                Ui.Call(p, "buttonMethodNew_Click", p, EventArgs.Empty);
                Assert.Equal("tabPageEditMethod", Page(p).Name);
                var method = Ui.Field(p, "currentMethod");
                method.GetType().GetField("FilePath").SetValue(method, file);
                Ui.Call(p, "buttonEditMethodSave_Click", p, EventArgs.Empty);
                Assert.True(File.Exists(file));
                Assert.Equal("tabPageMethod", Page(p).Name);
                Ui.Call(p, "buttonContinueWithMethod_Click", p, EventArgs.Empty);
                Ui.Call(p, "buttonMeasurementsStart_Click", p, EventArgs.Empty);
                Assert.Contains(boxes.Texts, t => t.Contains("запустить плазму"));
                Ui.Call(p, "OnPlasmaStartDelegate");
                Assert.True(Ui.WaitUntil(() => (bool)Ui.Call(p, "IsPlasmaWorking"), 8000), "plasma");
                Ui.Call(p, "buttonMeasurementsStart_Click", p, EventArgs.Empty);
                Assert.False((bool)Ui.Call(Ui.Field(p, "measurementHelper"), "get_IsStopped"));
                Ui.Call(p, "buttonMeasurementsStop_Click", p, EventArgs.Empty);
                Ui.Call(p, "OnPlasmaStopDelegate");
            });
        }

        [Fact]
        public void ServiceSettingsAreSavedAfterConfirmationAndReadBackAtTheNextStart()
        {
            var file = Path.Combine(Application.StartupPath, "ini", "MicrowaveServiceSettings.xml");
            File.Delete(file);
            With((host, p, boxes) =>
            {
                Ui.Call(p, "buttonPageServiceSettings_Click", p, EventArgs.Empty);
                Assert.Contains(boxes.Texts, t => t.Contains("Отсутствует файл сервисных настроек"));
                boxes.Reply = DialogResult.Yes;
                Ui.Get<CheckBox>(p, "checkBoxServiceValve3").Checked = true;
                Ui.Call(p, "buttonServiceSettingsOK_Click", p, EventArgs.Empty);
                Assert.Equal("tabPageAnalysis", Page(p).Name);
                Assert.True(File.Exists(file));
                Ui.Get<NumericUpDown>(p, "numServiceMagnetronBurningTime").Value = 9;
                Ui.Call(p, "buttonServiceSettingsCancel_Click", p, EventArgs.Empty);
            });
            With((host, p, boxes) =>
            {
                Ui.Call(p, "buttonPageServiceSettings_Click", p, EventArgs.Empty);
                Assert.DoesNotContain(boxes.Texts, t => t.Contains("Отсутствует файл сервисных настроек"));
                Assert.True(Ui.Get<CheckBox>(p, "checkBoxServiceValve3").Checked);
                Assert.Equal(7, Ui.Get<NumericUpDown>(p, "numServiceMagnetronBurningTime").Value);
                Ui.Get<CheckBox>(p, "checkBoxServiceValve3").Checked = false;
                boxes.Reply = DialogResult.Yes;
                Ui.Call(p, "buttonServiceSettingsOK_Click", p, EventArgs.Empty);
            });
            Assert.Contains("<valve3>0</valve3>", File.ReadAllText(file));
        }

        // A new method with no pumping, washing or stabilisation time, saved under Templates/Microwave.
        private static void NewQuickMethod(Control p, string name, decimal pumpSpeed = 6)
        {
            var file = Path.Combine(Application.StartupPath, "Templates", "Microwave", name);
            File.Delete(file);
            Ui.Call(p, "buttonMethodNew_Click", p, EventArgs.Empty);
            foreach (var n in new[] { "numMethodProbe_TakeTime", "numMethodProbe_WashingTime", "numMethodProbe_StabilizingTime" })
                Ui.Get<NumericUpDown>(p, n).Value = 0;
            Ui.Get<NumericUpDown>(p, "numMethodProbe_PumpSpeed").Value = pumpSpeed;
            var method = Ui.Field(p, "currentMethod");
            method.GetType().GetField("FilePath").SetValue(method, file);
            Ui.Call(p, "buttonEditMethodSave_Click", p, EventArgs.Empty);
        }

        private static void PlasmaOn(Control p)
        {
            Ui.Call(p, "OnPlasmaStartDelegate");
            Assert.True(Ui.WaitUntil(() => (bool)Ui.Call(p, "IsPlasmaWorking"), 8000), "plasma");
        }

        private static string State(Control p) => Ui.Call(Ui.Field(p, "measurementHelper"), "get_State").ToString();

        [Fact]
        public void MeasurementsGoThroughEveryPhasePauseContinueAndStoreResultsWithDeviceData()
        {
            With((host, p, boxes) =>
            {
                NewQuickMethod(p, "quick.method");
                Clipboard.SetText("Бланк\r\nМера\t2\r\n");
                boxes.Reply = DialogResult.Yes;
                Ui.Call(p, "toolStripMenuItemProbeImport_FromClipboard_Click", p, EventArgs.Empty);
                Ui.Call(p, "buttonPageAnalysis_Click", p, EventArgs.Empty);
                PlasmaOn(p);
                // each timed phase lasts a second, well beyond one DoEvents on a busy machine, so none passes unseen
                ((Timer)Ui.Field(p, "timerMultiMeasurement_ProgressUpdater")).Interval = 1000;
                Ui.Call(p, "buttonMeasurementsStart_Click", p, EventArgs.Empty);
                Assert.Equal("Probe_Placement", State(p));
                Ui.Call(p, "buttonMeasurementsStart_Click", p, EventArgs.Empty);
                Assert.Equal("Paused", State(p));
                Assert.Equal("Продолжить", Ui.Get<Button>(p, "buttonMeasurementsStart").Text);
                Ui.Call(p, "buttonAnalysisCommandButton_Click", p, EventArgs.Empty);
                var seen = new List<string> { State(p) };
                Action note = () => { if (State(p) != seen[seen.Count - 1]) seen.Add(State(p)); };
                Assert.True(Ui.WaitUntil(() =>
                {
                    note();
                    // the pump phase the click starts may end at the next tick, before the next look
                    if (State(p).EndsWith("_Placement")) { Ui.Call(p, "buttonAnalysisCommandButton_Click", p, EventArgs.Empty); note(); }
                    return State(p) == "Stopped";
                }, 20000), string.Join(",", seen));
                Assert.Equal(new[] { "Probe_Placement", "Probe_Pump", "Stabilization", "Measurement", "Clean_Placement", "Clean_Pump",
                    "Probe_Placement", "Probe_Pump", "Stabilization", "Measurement", "WaitingForNextMeasurement", "Measurement",
                    "Clean_Placement", "Clean_Pump", "Stopped" }, seen);
                Assert.Contains(boxes.Texts, t => t.Contains("Все измерения успешно завершены"));
                var probe = host.MiddleMan.DATAITEM_GetFirstProbeByName("Мера", true);
                Assert.Equal(new[] { "1 из 2", "2 из 2" }, MiddleMan.Doc.Find(probe.ID).Parallels.Select(r => r.Probe.Name));
                Assert.Null(host.MiddleMan.DATAITEM_GetFirstProbeByName("Бланк", true));
                Assert.Contains("microwave_spectrometer", host.MiddleMan.STORAGE_GetXML_FromCurrentStorage(1329));
                Assert.Contains(MiddleMan.Doc.CurrentSpectrum.Storage.Items.OfType<PlotForStorage_Net>(), x => x.Name == "Microwave.Flow.Plasma");
                Ui.Call(p, "OnPlasmaStopDelegate");
            });
        }

        // Answers the next file dialog of the plug-in (Mono's dialog): types the path and presses Open/Save.
        private static Timer AnswerFileDialog(FileDialog dialog, string path)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = (Form)typeof(FileDialog).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                if (form == null || !form.Visible) return;
                timer.Dispose();
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void MethodsOpenFromTemplatesEditCancelSaveAsSaveAndANewerFormatIsRefused()
        {
            var folder = Path.Combine(Application.StartupPath, "Templates", "Microwave");
            var copy = Path.Combine(folder, "Копия.method");
            var newer = Path.Combine(folder, "Новее.method");
            File.Delete(copy);
            File.WriteAllText(newer, "<main><version>9</version></main>");
            With((host, p, boxes) =>
            {
                var open = (FileDialog)Ui.Field(p, "openFileDialogMethod");
                Assert.Equal(Path.GetFullPath(folder), open.InitialDirectory);
                AnswerFileDialog(open, Path.Combine(folder, "Стандартный.method"));
                Ui.Call(p, "buttonMethodOpen_Click", p, EventArgs.Empty);
                Assert.Equal("Стандартный", Ui.Get<TextBox>(p, "textBoxMethodName").Text);
                Ui.Call(p, "buttonMethodEdit_Click", p, EventArgs.Empty);
                Assert.Equal("tabPageEditMethod", Page(p).Name);
                var speed = Ui.Get<NumericUpDown>(p, "numMethodProbe_PumpSpeed");
                Assert.Equal(6m, speed.Value);
                speed.Value = 7;
                Assert.True(Ui.Get<Button>(p, "buttonEditMethodSave").Enabled);
                boxes.Reply = DialogResult.No;
                Ui.Call(p, "buttonEditMethodCancel_Click", p, EventArgs.Empty);
                Assert.Equal("tabPageEditMethod", Page(p).Name);
                boxes.Reply = DialogResult.Yes;
                Ui.Call(p, "buttonEditMethodCancel_Click", p, EventArgs.Empty);
                Assert.Equal("tabPageMethod", Page(p).Name);
                Ui.Call(p, "buttonMethodEdit_Click", p, EventArgs.Empty);
                Assert.Equal(6m, speed.Value);
                speed.Value = 8;
                AnswerFileDialog((FileDialog)Ui.Field(p, "saveFileDialogMethod"), copy);
                Ui.Call(p, "buttonEditMethodSaveAs_Click", p, EventArgs.Empty);
                Assert.Equal("Копия", Ui.Get<TextBox>(p, "textBoxMethodName").Text);
                Assert.Contains("<PumpSpeed>8</PumpSpeed>", File.ReadAllText(copy));
                Assert.Contains("<PumpSpeed>6</PumpSpeed>", File.ReadAllText(Path.Combine(folder, "Стандартный.method")));
                Ui.Call(p, "buttonMethodEdit_Click", p, EventArgs.Empty);
                speed.Value = 9;
                Ui.Call(p, "buttonEditMethodSave_Click", p, EventArgs.Empty);
                Assert.Contains("<PumpSpeed>9</PumpSpeed>", File.ReadAllText(copy));
                AnswerFileDialog(open, newer);
                Ui.Call(p, "buttonMethodOpen_Click", p, EventArgs.Empty);
                Assert.Contains(boxes.Texts, t => t.Contains("неподдерживаемую версию: 9"));
                Assert.Equal("Копия", Ui.Get<TextBox>(p, "textBoxMethodName").Text);
            });
        }

        [Fact]
        public void PlasmaWindowStartsBlowsPumpsStopsShowsDeviceErrorsAndKeepsStatistics()
        {
            var configFile = Path.Combine(Application.StartupPath, "ini", "MicrowaveSpectrometer.xml");
            int starts = 0, successful = 0;
            With((host, p, boxes) =>
            {
                var device = IDevice.Rack(IDevice.Handle).Get<Devices.MicrowavePlasma>();
                NewQuickMethod(p, "pump8.method", 8);
                var config = Ui.Field(p, "config");
                starts = (int)Ui.Field(config, "Statistics_PlasmaStarts_Total");
                successful = (int)Ui.Field(config, "Statistics_PlasmaStarts_Successful");
                Ui.Call(p, "buttonPlasmaControl_Click", p, EventArgs.Empty);
                var window = (Form)Ui.Field(p, "formPlasmaControl");
                Assert.True(window.Visible);
                var status = Ui.Get<Label>(window, "labelStatusPlasma");
                var log = Ui.Get<TextBox>(window, "textBoxLog");
                Ui.Call(window, "buttonPlasmaBlow_Click", window, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => status.Text.Contains("Идёт продувка") && Ui.Get<Panel>(window, "panelBlowProgress").Visible), status.Text);
                Ui.Call(window, "buttonPlasmaStart_Click", window, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => log.Text.Contains("Ошибка при поджиге (идёт продувка каналов)")), log.Text);
                typeof(Devices.PlasmaBoard).GetField("blowUntil", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(device, -1.0);
                Ui.Call(window, "buttonPlasmaStart_Click", window, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => status.Text.StartsWith("Плазма горит."), 8000), status.Text);
                Ui.Call(window, "buttonPumpSpeed_Fast_Click", window, EventArgs.Empty);
                Assert.Equal(4095, device.PumpSpeed);
                Ui.Call(window, "buttonPumpSpeed_Normal_Click", window, EventArgs.Empty);
                Assert.Equal(HardwareDevice_Microwave.PlasmaSettingsConverter.ConvertPumpSpeed(8), device.PumpSpeed);
                Ui.Call(window, "buttonPumpSpeed_Stop_Click", window, EventArgs.Empty);
                Assert.Equal(0, device.PumpSpeed);
                Ui.Pump(1200);
                Assert.NotEqual("0 ч. 00 м. 00 с.", Ui.Get<Label>(p, "labelServiceSettingsStatistics_PlasmaWorkingTime_Current").Text);
                Ui.Call(window, "buttonPlasmaStop_Click", window, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => status.Text.StartsWith("Плазма выключена.")), status.Text);
                Ui.Call(window, "buttonPlasmaStart_Click", window, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => (bool)Ui.Call(p, "IsPlasmaWorking"), 8000));
                Ui.Call(p, "buttonPlasmaStopAfterFinished_Click", p, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => status.Text.StartsWith("Плазма выключена.")), status.Text);
                Assert.True((bool)Ui.Call(Ui.Field(p, "measurementHelper"), "get_IsStopped"));
            });
            var saved = XDocument.Load(configFile).Root.Element("statistics").Element("plasma_starts");
            Assert.Equal(starts + 3, (int)saved.Element("total"));
            Assert.Equal(successful + 2, (int)saved.Element("successful"));
        }

        // Where the stand's mirror stands now (steps).
        private static int Mirror()
        {
            var device = IDevice.Rack(IDevice.Handle).Get<Devices.MicrowavePlasma>();
            var motion = typeof(Devices.PlasmaBoard).GetField("mirror", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(device);
            var now = typeof(Devices.PlasmaBoard).Assembly.GetType("Devices.Clock").GetProperty("Now").GetValue(null);
            return (int)Math.Round((double)motion.GetType().GetMethod("At").Invoke(motion, new[] { now }));
        }

        [Fact]
        public void MirrorViewsAreSetNowKeptInTheMethodAppliedForAnalysisAndCalibrationTestMoves()
        {
            With((host, p, boxes) =>
            {
                NewQuickMethod(p, "mirror.method");
                Ui.Call(p, "buttonMethodEdit_Click", p, EventArgs.Empty);
                Ui.Get<NumericUpDown>(p, "numMirrorAxialViewValue").Value = 2.0m;
                Assert.Equal(346, Ui.Get<TrackBar>(p, "trackBarMirrorAxialView").Value);
                Ui.Call(p, "buttonMirrorAxialViewValueSetNow_Click", p, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => Mirror() == 346), Mirror().ToString());
                Ui.Call(p, "pictureBoxMirrorRadialView_Click", p, EventArgs.Empty);
                Assert.False(Ui.Get<RadioButton>(p, "radioButtonMirrorAxialView").Checked);
                Assert.False(Ui.Get<NumericUpDown>(p, "numMirrorAxialViewValue").Enabled);
                Ui.Get<NumericUpDown>(p, "numMirrorRadialViewValue").Value = 5.0m;
                Ui.Call(p, "buttonMirrorRadialViewValueSetNow_Click", p, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => Mirror() == 235), Mirror().ToString());
                Ui.Call(p, "buttonEditMethodSave_Click", p, EventArgs.Empty);
                var saved = File.ReadAllText(Path.Combine(Application.StartupPath, "Templates", "Microwave", "mirror.method"));
                Assert.Contains("<UseAxial>0</UseAxial>", saved);
                Assert.Contains("<PositionStepsAxial>346</PositionStepsAxial>", saved);
                Ui.Call(p, "buttonMirrorTestFindZero_Click", p, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => Mirror() == 0), Mirror().ToString());
                Ui.Get<NumericUpDown>(p, "numMirrorTestSetPosition").Value = 123;
                Ui.Call(p, "buttonMirrorTestSetPosition_Click", p, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => Mirror() == 123), Mirror().ToString());
                Ui.Call(p, "buttonPageAnalysis_Click", p, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => Mirror() == 235), Mirror().ToString());
                Assert.DoesNotContain(boxes.Texts, t => t.Contains("Команда для устройства не выполнена"));
            });
        }

        private static string[] Plan(Control p) => Ui.Get<DataGridView>(p, "gridProbes").Rows.Cast<DataGridViewRow>()
            .Select(r => r.Cells[1].Value + ":" + r.Cells[2].Value).ToArray();

        [Fact]
        public void ProbePlanIsImportedFromTheHostTableAndFromTheClipboard()
        {
            With((host, p, boxes) =>
            {
                MiddleMan.NewDocument();
                foreach (var name in new[] { "Сталь 1", "blank", "Сталь 2" })
                    host.MiddleMan.TABLE_Add_Probe(name, true);
                Ui.Call(p, "buttonPageAnalysis_Click", p, EventArgs.Empty);
                Ui.Get<Button>(p, "dropDownButtonImport").PerformClick();
                var menu = (ContextMenuStrip)Ui.Field(p, "contextMenuStripProbesImport");
                Assert.True(menu.Visible);
                boxes.Reply = DialogResult.Yes;
                ((ToolStripMenuItem)Ui.Field(p, "toolStripMenuItemProbeImport_FromTable")).PerformClick();
                Assert.Equal(new[] { "Сталь 1:3", "Бланк:1", "Сталь 2:3" }, Plan(p));
                var fromClipboard = (ToolStripMenuItem)Ui.Field(p, "toolStripMenuItemProbeImport_FromClipboard");
                Clipboard.Clear();
                fromClipboard.PerformClick();
                Assert.Contains(boxes.Texts, t => t.Contains("В буфере обмена нет проб"));
                Clipboard.SetText("Чугун\t5\r\nBlank\t4\r\nЛатунь\t0\r\n");
                boxes.Reply = DialogResult.No;
                fromClipboard.PerformClick();
                Assert.Contains(boxes.Texts, t => t.Contains("обнаружено 3 пробы"));
                Assert.Equal(3, Plan(p).Length);
                Assert.Equal("Сталь 1:3", Plan(p)[0]);
                boxes.Reply = DialogResult.Yes;
                fromClipboard.PerformClick();
                Assert.Equal(new[] { "Чугун:5", "Бланк:1", "Латунь\t0:3" }, Plan(p));
                MiddleMan.NewDocument();
            });
        }

        /// <summary>The probe grid's row 1 selects its tube on the racks; a tube selected there selects its row (006 and 022 alike).</summary>
        internal static void GridAndRacksSelectEachOthersProbe(Control p, Form form, AutoSampler2D.Field field)
        {
            var grid = Ui.Get<DataGridView>(p, "gridProbes");
            grid.ClearSelection();
            grid.Rows[1].Selected = true;
            var tubes = field.Racks.SelectMany(r => r.Tubes).ToList();
            Assert.Equal(new[] { 1 }, tubes.Where(t => t.IsSelected).Select(t => t.ProbeIndex));
            tubes.ForEach(t => t.IsSelected = t.ProbeIndex == 2);
            Ui.Call(p, "formAutoSampler_SelectionChanged", form, EventArgs.Empty);
            Assert.Equal(new[] { 2 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
        }

        /// <summary>Runs the body with the autosampler stand-in on a free port and no service settings file before or after (006 and 022 alike).</summary>
        internal static void WithAutosamplerServer(Action<AutoSampler2DServer.AutoSampler2DServer, string> body, string settingsName = "MicrowaveServiceSettings.xml")
        {
            var settingsFile = Path.Combine(Application.StartupPath, "ini", settingsName);
            File.Delete(settingsFile);
            using (var server = new AutoSampler2DServer.AutoSampler2DServer(0))
            {
                try
                {
                    body(server, settingsFile);
                }
                finally
                {
                    File.Delete(settingsFile);
                }
            }
        }

        [Fact]
        public void AutosamplerFromServiceSettingsShowsRacksFollowsTheGridAndMovesPerPhase()
        {
            WithAutosamplerServer((server, settingsFile) =>
            {
                With((host, p, boxes) =>
                {
                    boxes.Reply = DialogResult.Yes;
                    var settings = Ui.Field(p, "serviceSettings");
                    settings.GetType().GetField("Autosampler_IPPort").SetValue(settings, server.Port);
                    Ui.Call(p, "buttonPageServiceSettings_Click", p, EventArgs.Empty);
                    Ui.Get<CheckBox>(p, "checkBoxServiceAutosamplerUse").Checked = true;
                    Ui.Call(p, "buttonServiceSettingsOK_Click", p, EventArgs.Empty);
                    Assert.True(File.ReadAllText(settingsFile).Contains("<ip_port>" + server.Port + "</ip_port>"));
                    var backend = Ui.Field(p, "autosamplerBackend");
                    try
                    {
                        Assert.Equal(server.Port, Ui.Call(backend, "get_IPPort"));
                        var form = (Form)Ui.Field(p, "formAutosampler");
                        Assert.True(form.Visible);
                        Ui.Call(p, "buttonAutosampler_Click", p, EventArgs.Empty);
                        Assert.False(form.Visible);
                        Ui.Call(p, "buttonAutosampler_Click", p, EventArgs.Empty);
                        Assert.True(form.Visible);
                        var field = (AutoSampler2D.Field)Ui.Field(backend, "field");
                        Assert.Equal(new[] { "kartell_565_60", "test_show", "washing" }, field.Racks.Select(r => r.ID).OrderBy(x => x));
                        Assert.True(Ui.WaitUntil(() => (bool)Ui.Call(backend, "get_IsReadyForCalibrationSequence")), "status");
                        Ui.Call(form, "buttonCalibrate_Click", form, EventArgs.Empty);
                        Assert.True(Ui.WaitUntil(() => (bool)Ui.Call(backend, "get_IsReadyForNewCommandSequence"), 8000), "calibrated");

                        GridAndRacksSelectEachOthersProbe(p, form, field);

                        NewQuickMethod(p, "autosampler.method");
                        Clipboard.SetText("Сталь\t1");
                        Ui.Call(p, "toolStripMenuItemProbeImport_FromClipboard_Click", p, EventArgs.Empty);
                        Ui.Call(p, "buttonPageAnalysis_Click", p, EventArgs.Empty);
                        PlasmaOn(p);
                        Func<AutoSampler2D.AutoSampler2DStatus> status = () => (AutoSampler2D.AutoSampler2DStatus)Ui.Field(backend, "cachedStatus");
                        var first = field.Racks.SelectMany(r => r.Tubes.Select(t => new { r, t })).Single(x => x.t.ProbeIndex == 0);
                        Ui.Call(p, "buttonMeasurementsStart_Click", p, EventArgs.Empty);
                        Assert.Equal("Probe_Placement", State(p));
                        var down = new List<string>();
                        Assert.True(Ui.WaitUntil(() =>
                        {
                            var at = status();   // a read that timed out (a busy machine) leaves no status or no position: the next read is looked at
                            string where = at?.Position == null ? null : at.Position.X + "," + at.Position.Y;
                            if (where != null && at.IsDropperInPositionDown && !down.Contains(where)) down.Add(where);
                            return State(p) == "Stopped";
                        }, 40000), string.Join("; ", down) + "; " + State(p));   // real-time moves, pumping and washing: slow on a busy machine
                        // dropper down in the first probe's tube, then in the washing tube; raised when the run stops
                        Assert.Equal(new[] { Math.Round(first.r.Position.X + first.t.CenterPosition.X) + "," + Math.Round(first.r.Position.Y + first.t.CenterPosition.Y),
                            (231 + 25) + "," + (130 + 25) }, down);
                        Assert.True(Ui.WaitUntil(() => status()?.IsDropperInPositionUp == true, 8000), "raised");
                        Assert.Contains(boxes.Texts, t => t.Contains("Все измерения успешно завершены"));
                        Ui.Call(p, "OnPlasmaStopDelegate");
                    }
                    // The host's plug-ins live on in this process: its status thread is stopped, as it would end with the host's process.
                    finally { Ui.Call(p, "Autosampler_Disable"); }
                });
            });
        }

        [Fact]
        public void AutosamplerTabShowsTheFilesAddressSavesAChangedPortAndConnectsToIt()
        {
            WithAutosamplerServer((server, settingsFile) =>
            {
                With((host, p, boxes) =>
                {
                    boxes.Reply = DialogResult.Yes;
                    Ui.Call(p, "buttonPageServiceSettings_Click", p, EventArgs.Empty);
                    Ui.Get<TabControl>(p, "tabControlServiceSettings").SelectedTab = Ui.Get<TabPage>(p, "tabPageServiceSettingsAutoSampler");
                    Assert.Equal("127.0.0.1", Ui.Get<ComboBox>(p, "comboBoxAddressIP").Text);
                    Assert.False(Ui.Get<TableLayoutPanel>(p, "tableConnectionStatusOn").Visible);
                    Assert.True(Ui.Get<TableLayoutPanel>(p, "tableConnectionStatusOff").Visible);
                    Ui.Get<NumericUpDown>(p, "numAddressPort").Value = server.Port;
                    Ui.Get<Button>(p, "buttonConnect").PerformClick();   // not in use: nothing is switched on
                    Assert.True(Ui.Get<TableLayoutPanel>(p, "tableConnectionStatusOff").Visible);
                    Ui.Call(p, "buttonServiceSettingsOK_Click", p, EventArgs.Empty);
                    Assert.Contains("<ip_port>" + server.Port + "</ip_port>", File.ReadAllText(settingsFile));
                });
                With((host, p, boxes) =>
                {
                    Ui.Call(p, "buttonPageServiceSettings_Click", p, EventArgs.Empty);
                    Ui.Get<TabControl>(p, "tabControlServiceSettings").SelectedTab = Ui.Get<TabPage>(p, "tabPageServiceSettingsAutoSampler");
                    Assert.Equal(server.Port, Ui.Get<NumericUpDown>(p, "numAddressPort").Value);
                    try
                    {
                        // in use, applied with a port where nothing listens; then the stand-in's port set on the page
                        boxes.Reply = DialogResult.Yes;
                        Ui.Get<CheckBox>(p, "checkBoxServiceAutosamplerUse").Checked = true;
                        using (var gone = new AutoSampler2DServer.AutoSampler2DServer(0)) Ui.Get<NumericUpDown>(p, "numAddressPort").Value = gone.Port;
                        Ui.Call(p, "buttonServiceSettingsOK_Click", p, EventArgs.Empty);
                        Ui.Call(p, "buttonPageServiceSettings_Click", p, EventArgs.Empty);
                        Ui.Get<NumericUpDown>(p, "numAddressPort").Value = server.Port;
                        Ui.Get<Button>(p, "buttonConnect").PerformClick();
                        Assert.Equal(server.Port, Ui.Call(Ui.Field(p, "autosamplerBackend"), "get_IPPort"));
                        Assert.True(Ui.Get<TableLayoutPanel>(p, "tableConnectionStatusOn").Visible);
                        Assert.False(Ui.Get<TableLayoutPanel>(p, "tableConnectionStatusOff").Visible);
                    }
                    finally { Ui.Call(p, "Autosampler_Disable"); }
                });
            });
        }

        [Fact]
        public void WebCameraButtonStartsTheCameraPlugin()
        {
            With((host, p, boxes) =>
            {
                Ui.Get<Button>(p, "button5howWebCamera").PerformClick();
                Assert.True(host.Camera.Visible);
                Assert.NotSame(host, host.Camera.FindForm());
                Assert.True(p.Visible);
            });
        }

        [Fact]
        public void ProbeGridRefusesZeroParallelsAndTakesAWholeNumber()
        {
            With((host, p, boxes) =>
            {
                Ui.Call(p, "buttonPageAnalysis_Click", p, EventArgs.Empty);
                var grid = Ui.Get<DataGridView>(p, "gridProbes");
                grid.CurrentCell = grid.Rows[0].Cells[2];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "0";
                grid.EndEdit();
                Assert.Contains(boxes.Texts, t => t.Contains("Значение не может быть меньше 1"));
                Assert.Equal("3", grid.Rows[0].Cells[2].Value);
                grid.EditingControl.Text = "5";
                grid.EndEdit();
                Assert.Equal("Проба №1:5", Plan(p)[0]);
                var plan = (System.Collections.IEnumerable)Ui.Field(p, "probeList");
                Assert.Equal(5, Ui.Field(plan.Cast<object>().First(), "ParallelsCount"));
            });
        }
    }
}
