using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AtomHost;
using AtomNET;
using AtomPluginNet;
using Xunit;
using Server = AutoSampler2DServer.AutoSampler2DServer;

namespace Tests
{
    public class ICPSpectrometerTests
    {
        private const string Name = "ICPSpectrometer";

        [Fact]
        public void HostShowsThePluginAndItsPagesSwitch()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        var plugin = Ui.Show(host, Name);
                        Assert.Equal("ИСП спектрометр", plugin.ATOM_Plugin_GetExternalName());
                        Assert.Equal(AtomIconToolbarCategory.Device, plugin.ATOM_Icon_ToolbarCategory());
                        var tabs = Ui.Get<TabControl>(plugin, "tabControlMain");
                        Ui.Get<Button>(plugin, "buttonGoToPageAnalysis").PerformClick();
                        Assert.Equal("tabPageAnalysis", tabs.SelectedTab.Name);
                        Ui.Get<Button>(plugin, "buttonGoToPageMethod").PerformClick();
                        Assert.Equal("tabPageMethod", tabs.SelectedTab.Name);
                    }
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void PlasmaSettingsWithoutStagesAreRefusedAsWrongStageCount()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        var plugin = Ui.Show(host, Name);
                        var settings = Ui.Field(plugin, "serviceSettings");
                        var plasma = settings.GetType().GetField("PlasmaSettings").GetValue(settings);
                        var stages = plasma.GetType().GetField("Stages") as MemberInfo ?? plasma.GetType().GetProperty("Stages");
                        if (stages is FieldInfo f) f.SetValue(plasma, null); else ((PropertyInfo)stages).SetValue(plasma, null);
                        var fill = plugin.GetType().GetMethod("FillPlasmaSettings", BindingFlags.Static | BindingFlags.NonPublic);
                        var e = Assert.Throws<TargetInvocationException>(() => fill.Invoke(null, new object[] { settings, null }));
                        Assert.IsType<ApplicationException>(e.InnerException);
                    }
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void ExposureEventsAreTakenOnlyWithDifferentPlasmaViews()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        var plugin = (IMeasurementEventReceiverNet)Ui.Show(host, Name);
                        var settings = Ui.Field(plugin, "serviceSettings");
                        var use = settings.GetType().GetField("Mirror_UseDifferentPlasmaViewPositions");
                        use.SetValue(settings, false);
                        Assert.False(plugin.Used(0, 0));
                        use.SetValue(settings, true);
                        Assert.True(plugin.Used(0, 0));
                        Assert.False(plugin.Used(1, 0));
                    }
                }
                finally { host.Close(); }
            });
        }

        private static void With(Action<HostForm, Control, MicrowaveSpectrometerTests.Answers> body) => MicrowaveSpectrometerTests.With(body, Name);

        private static void Click(Control p, string button) => Ui.Get<Button>(p, button).PerformClick();

        // Clicks a button on an inner tab of a page, that tab brought forward first.
        private static void Press(Control p, string button)
        {
            for (Control c = Ui.Get<Button>(p, button); c != null; c = c.Parent)
                if (c is TabPage page && c.Parent.Name != "tabControlMain") ((TabControl)c.Parent).SelectedTab = page;
            Click(p, button);
        }
        private static string Page(Control p) => Ui.Get<TabControl>(p, "tabControlMain").SelectedTab.Name;
        private static object State(Control p) => Ui.Field(Ui.Field(p, "measurementHelper"), "state");

        // A new method with no pumping times and the pump at 2 V, saved to Templates/ICP/name.method and made current.
        private static void NewQuickMethod(Control p, string name)
        {
            Click(p, "buttonMethodNew");
            foreach (var num in new[] { "numMethodProbe_TakeTime", "numMethodProbe_StabilizingTime", "numMethodProbe_WashingTime" })
                Ui.Get<NumericUpDown>(p, num).Value = 0;
            Ui.Get<NumericUpDown>(p, "numMethodProbe_PumpSpeed").Value = 2;
            var method = Ui.Field(p, "currentMethod");
            method.GetType().GetField("FilePath").SetValue(method, Path.Combine(Application.StartupPath, "Templates", "ICP", name + ".method"));
            Ui.Call(p, "buttonEditMethodSave_Click", p, EventArgs.Empty);
        }

        // Plasma settings in the device's test mode with no stage times (3 s ignition).
        private static void QuickIgnition(Control p)
        {
            var plasma = Ui.Field(Ui.Field(p, "serviceSettings"), "PlasmaSettings");
            plasma.GetType().GetField("IsTestMode").SetValue(plasma, true);
            foreach (var t in Enumerable.Range(1, 6)) plasma.GetType().GetField("Time" + t).SetValue(plasma, 0M);
        }

        private static void StartPlasma(Control p)
        {
            QuickIgnition(p);
            Ui.Call(p, "OnPlasmaStartDelegate");
            Assert.True(Ui.WaitUntil(() => (bool)Ui.Call(p, "IsPlasmaWorking"), 8000), "plasma");
        }

        private static void SetProbes(Control p, params (string Name, int Parallels, bool Blank)[] probes)
        {
            var list = (IList)Ui.Field(p, "probeList");
            list.Clear();
            foreach (var (name, parallels, blank) in probes)
            {
                var probe = Activator.CreateInstance(list.GetType().BaseType.GetGenericArguments()[0]);
                probe.GetType().GetField("Name").SetValue(probe, name);
                probe.GetType().GetField("ParallelsCount").SetValue(probe, parallels);
                probe.GetType().GetField("IsBlank").SetValue(probe, blank);
                list.Add(probe);
            }
            Ui.Call(p, "GUI_UpdateGridProbes");
        }

        [Fact]
        public void MeasurementsRunThroughAllPhasesAndStoreResultsDataAndPlots()
        {
            With((host, p, boxes) =>
            {
                NewQuickMethod(p, "quick");
                Assert.Equal("tabPageMethod", Page(p));
                Click(p, "buttonContinueWithMethod");
                SetProbes(p, ("Бланк", 1, true), ("Сталь 1", 2, false));
                Click(p, "buttonMeasurementsStart");
                Assert.Contains(boxes.Texts, t => t.Contains("запустить плазму"));
                StartPlasma(p);
                int probes = MiddleMan.Doc.Probes.Count;
                // each timed phase lasts a second, well beyond one DoEvents on a busy machine, so none passes unseen
                ((Timer)Ui.Field(p, "timerMultiMeasurement_ProgressUpdater")).Interval = 1000;
                var seen = new HashSet<string>();
                Func<string, bool> reached = state => Ui.WaitUntil(() => seen.Add(State(p).ToString()) | true && State(p).ToString() == state && !(bool)Ui.Field(p, "isExpositionInProgress"), 20000);
                Click(p, "buttonMeasurementsStart");
                Click(p, "buttonMeasurementsStop");
                Assert.True((bool)Ui.Call(Ui.Field(p, "measurementHelper"), "get_IsStopped"));
                Click(p, "buttonMeasurementsStart");
                // The blank (placed by the user, pumped, stabilised, measured) is not kept in the table; then washing.
                Assert.Equal("Probe_Placement", State(p).ToString());
                Click(p, "buttonAnalysisCommandButton");
                Assert.True(reached("Clean_Placement"), "blank: " + State(p) + string.Join("|", boxes.Texts));
                Assert.Equal(probes, MiddleMan.Doc.Probes.Count);
                Click(p, "buttonAnalysisCommandButton");
                Assert.True(reached("Probe_Placement"), "washed");
                // Paused and continued; the probe's two parallels, the second after waiting; then washing.
                Click(p, "buttonMeasurementsStart");
                Assert.True((bool)Ui.Call(Ui.Field(p, "measurementHelper"), "get_IsPaused"));
                Click(p, "buttonMeasurementsStart");
                Assert.Equal("Probe_Placement", State(p).ToString());
                Click(p, "buttonAnalysisCommandButton");
                Assert.True(reached("Clean_Placement"), "probe: " + State(p) + string.Join("|", boxes.Texts));
                var row = MiddleMan.Doc.Probes.Single(r => r.Probe.Name == "Сталь 1");
                Assert.Equal(new[] { "1 из 2", "2 из 2" }, row.Parallels.Select(r => r.Probe.Name));
                var spe = row.Parallels.Last().Spectrum;
                Assert.Contains("icp_spectrometer", spe.Storage.GetXml((int)StorageType.Spectr));
                // the generator reports 220 V present and no external block
                Assert.Matches(@"<external_block>0</external_block>\s*<has_220v>1</has_220v>", spe.Storage.GetXml((int)StorageType.Spectr));
                Assert.Contains(spe.Storage.Items.OfType<PlotForStorage_Net>(), plot => plot.Name == "ICP.Flow.Plasma" && plot.Points.Count > 0);
                Click(p, "buttonAnalysisCommandButton");
                Assert.True(reached("Stopped"), "finished");
                Assert.Contains(boxes.Texts, t => t.Contains("Все измерения успешно завершены"));
                Assert.Subset(seen, new HashSet<string> { "Probe_Pump", "Stabilization", "Clean_Pump", "WaitingForNextMeasurement" });
                Click(p, "buttonAnalysisPlasmaStopAfterFinished");
                Assert.True(Ui.WaitUntil(() => !(bool)Ui.Call(p, "IsPlasmaWorking")), "plasma off");
            });
        }

        // Answers the plug-in's file dialog, once shown, with the file (typed in and confirmed).
        private static void Choose(Control p, string dialog, string file)
        {
            var fd = (FileDialog)Ui.Field(p, dialog);
            Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fd);
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (!((Form)field("form")).Visible) return;
                timer.Dispose();
                ((ComboBox)field("fileNameComboBox")).Text = file;
                ((Button)field("openSaveButton")).PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void MethodsAreMadeEditedSavedAndOpenedFromTheTemplatesFolder()
        {
            With((host, p, boxes) =>
            {
                string a = Path.Combine(Application.StartupPath, "Templates", "ICP", "Метод А.method"), b = Path.ChangeExtension(a, null) + " копия.method";
                File.Delete(a); File.Delete(b);
                var power = Ui.Get<NumericUpDown>(p, "numMethodPlasma_Power");
                Click(p, "buttonMethodNew");
                Assert.Equal("tabPageEditMethod", Page(p));
                power.Value = 1000;
                Choose(p, "saveFileDialogMethod", a);
                Ui.Call(p, "buttonEditMethodSave_Click", p, EventArgs.Empty);
                Assert.True(File.Exists(a), string.Join("|", boxes.Texts));
                Assert.Equal("tabPageMethod", Page(p));
                Assert.Equal("Метод А", Ui.Get<TextBox>(p, "textBoxMethodName").Text);
                // Edited and cancelled: asked, kept editing on "no", left unchanged on "yes".
                Click(p, "buttonMethodEdit");
                power.Value = 1100;
                boxes.Reply = DialogResult.No;
                Click(p, "buttonEditMethodCancel");
                Assert.Equal("tabPageEditMethod", Page(p));
                boxes.Reply = DialogResult.Yes;
                Click(p, "buttonEditMethodCancel");
                Assert.Equal("tabPageMethod", Page(p));
                Assert.Contains("<Power>1000", File.ReadAllText(a));
                // Edited and saved into its file, then saved as a copy with the radial view.
                Click(p, "buttonMethodEdit");
                power.Value = 1100;
                Click(p, "buttonEditMethodSave");
                Assert.Contains("<Power>1100", File.ReadAllText(a));
                Click(p, "buttonMethodEdit");
                Ui.Get<RadioButton>(p, "radioButtonMirrorRadialView").Checked = true;
                Choose(p, "saveFileDialogMethod", b);
                Click(p, "buttonEditMethodSaveAs");
                Assert.Equal("Метод А копия", Ui.Get<TextBox>(p, "textBoxMethodName").Text);
                // Opened with the radial view forbidden by the service settings: warned and set to axial.
                Ui.Field(p, "serviceSettings").GetType().GetField("MirrorCalibration_AllowRadial").SetValue(Ui.Field(p, "serviceSettings"), false);
                Choose(p, "openFileDialogMethod", b);
                Click(p, "buttonMethodOpen");
                var method = Ui.Field(p, "currentMethod");
                Assert.Equal(b, method.GetType().GetField("FilePath").GetValue(method));
                Assert.Equal(1100M, method.GetType().GetField("Power").GetValue(method));
                Assert.True((bool)method.GetType().GetField("MirrorUseAxial").GetValue(method));
                Assert.Contains(boxes.Texts, t => t.Contains("радиальный обзор плазмы"));
            });
        }

        [Fact]
        public void PlasmaWindowStartsStopsAndDrivesThePumpWithLiveStatusAndStatistics()
        {
            var config = Path.Combine(Application.StartupPath, "ini", "ICPSpectrometer.xml");
            int starts = 0;
            With((host, p, boxes) =>
            {
                NewQuickMethod(p, "quick");
                QuickIgnition(p);
                Click(p, "buttonShowPlasmaControl");
                var form = (Form)Ui.Field(p, "formPlasmaControl");
                Assert.True(form.Visible);
                var status = Ui.Get<Label>(form, "labelStatusPlasma");
                starts = (int)Ui.Field(Ui.Field(p, "config"), "Statistics_PlasmaStarts_Total");
                var worked = (TimeSpan)Ui.Field(Ui.Field(p, "config"), "Statistics_PlasmaWorkingTime_Total");
                // Started, then stopped while it ignites.
                Click(form, "buttonPlasmaStart");
                Assert.True(Ui.WaitUntil(() => status.Text.StartsWith("Плазма поджигается")), status.Text);
                Click(form, "buttonPlasmaStop");
                Assert.True(Ui.WaitUntil(() => status.Text.StartsWith("Плазма выключена")), status.Text);
                // Started again until it burns; a second start is refused by the device, its error shown.
                Click(form, "buttonPlasmaStart");
                Assert.True(Ui.WaitUntil(() => status.Text.StartsWith("Плазма горит"), 8000), status.Text);
                Assert.NotEqual("—", Ui.Get<Label>(form, "labelStatusFlowPlasma").Text);
                Click(form, "buttonPlasmaStart");
                var log = Ui.Get<TextBox>(form, "textBoxLog");
                Assert.True(Ui.WaitUntil(() => log.Text.Contains("Ошибка при поджиге (плазма не выключена)")), log.Text);
                // The pump: fast, normal (the method's speed), stopped.
                Func<decimal> pump = () => ((HardwareDevice_ICP.ICPStatus)Ui.Field(p, "deviceCurrentStatus")).Sensors.Pump1_SpeedVoltage;
                Click(form, "buttonPumpSpeed_Fast");
                Assert.True(Ui.WaitUntil(() => pump() == 5), pump().ToString());
                Click(form, "buttonPumpSpeed_Normal");
                Assert.True(Ui.WaitUntil(() => pump() == 2), pump().ToString());
                Click(form, "buttonPumpSpeed_Stop");
                Assert.True(Ui.WaitUntil(() => pump() == 0), pump().ToString());
                Click(form, "buttonPlasmaStop");
                Assert.True(Ui.WaitUntil(() => status.Text.StartsWith("Плазма выключена")), status.Text);
                Assert.Equal((starts + 3).ToString(), Ui.Get<Label>(p, "labelServiceSettingsStatistics_PlasmaStarts_Total").Text);
                Assert.True((TimeSpan)Ui.Field(Ui.Field(p, "config"), "Statistics_PlasmaWorkingTime_Total") > worked);
            });
            // The statistics are kept in the plug-in's config when the host closes.
            Assert.Contains($"<total>{starts + 3}</total>", File.ReadAllText(config));
        }

        [Fact]
        public void ServiceSettingsAreSavedAfterConfirmationAndReadBack()
        {
            var file = Path.Combine(Application.StartupPath, "ini", "ICPServiceSettings.xml");
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                With((host, p, boxes) =>
                {
                    Click(p, "buttonGoToPageServiceSettings");
                    Assert.Contains(boxes.Texts, t => t.Contains("повреждению оборудования"));
                    Ui.Get<NumericUpDown>(p, "numServiceSettings_Time3").Value = 9;
                    Ui.Get<NumericUpDown>(p, "numServiceMirrorCalibrationAxial_DefaultValue").Value = 340;
                    Ui.Get<CheckBox>(p, "checkBoxMirror_Use").Checked = true;
                    Ui.Get<CheckBox>(p, "checkBoxMirror_UseDifferentPlasmaViewPositions").Checked = true;
                    Ui.Get<NumericUpDown>(p, "numAddressPort").Value = 5020;
                    // Vezuvii use has no box on the page: set on the settings it saves.
                    var live = Ui.Field(p, "serviceSettings");
                    live.GetType().GetField("UseVezuvii").SetValue(live, false);
                    string saved = File.ReadAllText(file);
                    boxes.Reply = DialogResult.No;
                    Click(p, "buttonServiceSettingsOK");
                    Assert.Equal("tabPageServiceSettings", Page(p));
                    Assert.Equal(saved, File.ReadAllText(file));
                    boxes.Reply = DialogResult.Yes;
                    Click(p, "buttonServiceSettingsOK");
                    Assert.Equal("tabPageAnalysis", Page(p));
                });
                // Read back by the plug-in of a new host.
                With((host, p, boxes) =>
                {
                    var settings = Ui.Field(p, "serviceSettings");
                    Assert.Equal(9M, Ui.Field(Ui.Field(settings, "PlasmaSettings"), "Time3"));
                    Assert.Equal(340, Ui.Field(Ui.Field(settings, "MirrorCalibrationAxial"), "DefaultValue"));
                    Assert.Equal(new object[] { true, true, false, 5020 }, new[] { "Mirror_Use", "Mirror_UseDifferentPlasmaViewPositions", "UseVezuvii", "Autosampler_IPPort" }.Select(f => Ui.Field(settings, f)));
                    Click(p, "buttonGoToPageServiceSettings");
                    Assert.Equal(9M, Ui.Get<NumericUpDown>(p, "numServiceSettings_Time3").Value);
                    Assert.Equal(5020M, Ui.Get<NumericUpDown>(p, "numAddressPort").Value);
                });
            }
            finally
            {
                if (before == null) File.Delete(file); else File.WriteAllText(file, before);
            }
        }

        [Fact]
        public void MirrorMovesToThePlasmaViewsAndToTheTestPositions()
        {
            With((host, p, boxes) =>
            {
                var settings = Ui.Field(p, "serviceSettings");
                settings.GetType().GetField("Mirror_Use").SetValue(settings, true);
                Ui.Call(p, "ServiceSettings_OnChanged");
                Func<int?> mirror = () => ((HardwareDevice_ICP.ICPStatus)Ui.Field(p, "deviceCurrentStatus")).Mirror?.Position;
                // Views of a method: axial 2 mm (336 + 2 / 0.2 steps), radial 5 mm (255 - 5 / 0.25), set now.
                Click(p, "buttonMethodNew");
                Ui.Get<NumericUpDown>(p, "numMirrorAxialViewValue").Value = 2;
                Press(p, "buttonMirrorAxialViewValueSetNow");
                Assert.True(Ui.WaitUntil(() => mirror() == 346), mirror().ToString());
                Ui.Get<RadioButton>(p, "radioButtonMirrorRadialView").Checked = true;
                Ui.Get<NumericUpDown>(p, "numMirrorRadialViewValue").Value = 5;
                Press(p, "buttonMirrorRadialViewValueSetNow");
                Assert.True(Ui.WaitUntil(() => mirror() == 235), mirror().ToString());
                // The calibration test on the service page: zero found, then a position in steps.
                Click(p, "buttonGoToPageServiceSettings");
                Press(p, "buttonMirrorTestFindZero");
                Assert.True(Ui.WaitUntil(() => mirror() == 0), mirror().ToString());
                Ui.Get<NumericUpDown>(p, "numMirrorTestSetPosition").Value = 120;
                Press(p, "buttonMirrorTestSetPosition");
                Assert.True(Ui.WaitUntil(() => mirror() == 120), mirror().ToString());
            });
        }

        private static string[] Plan(Control p) =>
            ((IEnumerable)Ui.Field(p, "probeList")).Cast<object>().Select(o => Ui.Field(o, "Name") + " " + Ui.Field(o, "ParallelsCount") + ((bool)Ui.Field(o, "IsBlank") ? " б" : "")).ToArray();

        [Fact]
        public void ProbePlanGridEditsChecksParallelsAndImportsFromTableAndClipboard()
        {
            With((host, p, boxes) =>
            {
                Click(p, "buttonGoToPageAnalysis");
                var grid = Ui.Get<DataGridView>(p, "gridProbes");
                Assert.Equal(10, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[0].Cells["ColumnName"];
                Click(p, "buttonProbesAdd");
                grid.EndEdit();
                Click(p, "buttonProbesAddBlank");
                Assert.Equal(new[] { "Бланк 1 б", "Новая проба 3" }, Plan(p).Skip(1).Take(2));
                // The blank moved down and back up; two rows removed once the question is answered yes.
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                Click(p, "buttonProbesMoveDown");
                Assert.Equal("Бланк 1 б", Plan(p)[2]);
                Click(p, "buttonProbesMoveUp");
                Assert.Equal("Бланк 1 б", Plan(p)[1]);
                grid.Rows[2].Selected = true;
                boxes.Reply = DialogResult.No;
                Click(p, "buttonProbesRemove");
                Assert.Equal(12, grid.Rows.Count);
                boxes.Reply = DialogResult.Yes;
                Click(p, "buttonProbesRemove");
                Assert.Contains(boxes.Texts, t => t.Contains("удалить 2 пробы"));
                Assert.Equal(10, grid.Rows.Count);
                // Parallels: 0 and 2.5 refused with a warning, 4 taken.
                Func<string, bool> refused = value =>
                {
                    var e = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs), BindingFlags.Instance | BindingFlags.NonPublic, null,
                        new object[] { grid.Columns["ColumnParallelsCount"].Index, 0, value }, null);
                    Ui.Call(p, "gridProbes_CellValidating", grid, e);
                    return e.Cancel;
                };
                Assert.True(refused("0"));
                Assert.True(refused("2.5"));
                Assert.False(refused("4"));
                Assert.True(Ui.WaitUntil(() => boxes.Texts.Any(t => t.Contains("не может быть меньше 1")) && boxes.Texts.Any(t => t.Contains("целым числом"))));
                // From the host's table (a blank by its name) and from the clipboard (name TAB parallels).
                var middleMan = new MiddleMan();
                middleMan.TABLE_Add_Probe("Blank", true);
                middleMan.TABLE_Add_Probe("Образец 7", true);
                var table = middleMan.DATAITEM_Get_ProbeCollection().Cast<TProbe>().Select(t => t.Name).ToList();
                ((ToolStripMenuItem)Ui.Field(p, "toolStripMenuItemProbeImport_FromTable")).PerformClick();
                Assert.Equal(table.Count, Plan(p).Length);
                Assert.Equal(new[] { "Blank 1 б", "Образец 7 3" }, Plan(p).Skip(table.Count - 2));
                Clipboard.SetText("Сталь 1\t2\r\nБланк\t5\r\nЧугун");
                ((ToolStripMenuItem)Ui.Field(p, "toolStripMenuItemProbeImport_FromClipboard")).PerformClick();
                Assert.Equal(new[] { "Сталь 1 2", "Бланк 1 б", "Чугун 3" }, Plan(p));
                Assert.Equal(3, grid.Rows.Count);
            });
        }

        /// <summary>While it lives, presses "Yes" on every message box that asks and closes the others.</summary>
        private static Timer AnswerYes()
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    var yes = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                    if (yes != null) yes.PerformClick(); else box.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Brings the tab pages holding the control to the front (as the user does) and returns it.</summary>
        private static T Shown<T>(Control root, string name) where T : Control
        {
            var control = Ui.Get<T>(root, name);
            for (var c = control.Parent; c != null; c = c.Parent)
                if (c is TabPage page) ((TabControl)page.Parent).SelectedTab = page;
            return control;
        }

        private static object Get(object target, string name) =>
            target.GetType().GetProperty(name).GetValue(target);

        [Fact]
        public void AutosamplerEnabledInServiceSettingsShowsRacksFollowsGridAndMovesPerPhase()
        {
            var settingsFile = Path.Combine(Application.StartupPath, "ini", "ICPServiceSettings.xml");
            var kept = File.Exists(settingsFile) ? File.ReadAllText(settingsFile) : null;
            using (var server = new Server(0))
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (AnswerYes())
                    {
                        var p = Ui.Show(host, Name);
                        var settings = Ui.Field(p, "serviceSettings");
                        settings.GetType().GetField("Autosampler_IPPort").SetValue(settings, server.Port);
                        Ui.Get<Button>(p, "buttonGoToPageServiceSettings").PerformClick();
                        Ui.Get<CheckBox>(p, "checkBoxServiceAutosamplerUse").Checked = true;
                        Ui.Call(p, "buttonServiceSettingsOK_Click", p, EventArgs.Empty);
                        Assert.True((bool)Ui.Field(p, "autosamplerEnabled"));

                        // the analysis page opens the racks window the first time; the button hides and shows it
                        var form = (Form)Ui.Field(p, "formAutosampler");
                        Assert.True(form.Visible);
                        Ui.Get<Button>(p, "buttonAutosampler").PerformClick();
                        Assert.False(form.Visible);
                        Ui.Get<Button>(p, "buttonAutosampler").PerformClick();
                        Assert.True(form.Visible);
                        var backend = Ui.Field(p, "autosamplerBackend");
                        var field = (AutoSampler2D.Field)Get(backend, "Field");
                        Assert.Equal(new[] { "kartell_565_60", "test_show", "washing" }, field.Racks.Select(r => r.ID).OrderBy(x => x));
                        Assert.NotNull(Ui.Get<PictureBox>(form, "picField").Image);
                        Assert.True(Ui.WaitUntil(() => (bool)Get(backend, "IsReadyForCalibrationSequence")), "status");
                        Ui.Call(form, "buttonCalibrate_Click", form, EventArgs.Empty);
                        Assert.True(Ui.WaitUntil(() => (bool)Get(backend, "IsReadyForNewCommandSequence"), 8000), "calibrated");

                        MicrowaveSpectrometerTests.GridAndRacksSelectEachOthersProbe(p, form, field);

                        // probe placement: into the tube of the first probe; clean placement: into the washing tube
                        var method = Ui.Field(p, "currentMethod");
                        method.GetType().GetField("FilePath").SetValue(method, "test.method");
                        Ui.Call(p, "Autosampler_Measurements_Start");
                        Ui.Call(p, "Measurements_SetProbePlacement");
                        var first = field.Racks.SelectMany(r => r.Tubes.Select(t => new { r, t })).Single(x => x.t.ProbeIndex == 0);
                        Func<AutoSampler2D.AutoSampler2DStatus> status = () => (AutoSampler2D.AutoSampler2DStatus)Ui.Field(backend, "cachedStatus");
                        Assert.True(Ui.WaitUntil(() => (bool)Get(backend, "IsReadyForNewCommandSequence") && status().IsDropperInPositionDown, 8000), "probe placed");
                        Assert.Equal((int)Math.Round(first.r.Position.X + first.t.CenterPosition.X), status().Position.X);
                        Assert.Equal((int)Math.Round(first.r.Position.Y + first.t.CenterPosition.Y), status().Position.Y);
                        Ui.Call(p, "Measurements_SetCleanPlacement");
                        Assert.True(Ui.WaitUntil(() => (bool)Get(backend, "IsReadyForNewCommandSequence") && status().IsDropperInPositionDown, 8000), "washing");
                        Assert.Equal(231 + 25, status().Position.X);
                        Assert.Equal(130 + 25, status().Position.Y);
                        Ui.Call(p, "Autosampler_Measurements_Stop");

                        // no start without a washing tube in use
                        Assert.True((bool)Ui.Call(p, "CheckStartRequirements_AutosamplerIfNeeded"));
                        field.GetRack("washing").Tubes.ForEach(t => t.IsSkipped = true);
                        Assert.False((bool)Ui.Call(p, "CheckStartRequirements_AutosamplerIfNeeded"));
                        Ui.Call(p, "Autosampler_Disable");
                        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f == form);
                    }
                }
                finally
                {
                    Ui.Call(host.Find(Name), "Autosampler_Disable");   // its status thread would outlive the host in this process
                    host.Close();
                    if (kept == null) File.Delete(settingsFile); else File.WriteAllText(settingsFile, kept);
                }
            });
        }

        [Fact]
        public void AutosamplerTabConnectsTheAutosamplerInUseToThePortOnThePageAndShowsOneStatus()
        {
            MicrowaveSpectrometerTests.WithAutosamplerServer((server, settingsFile) => With((host, p, boxes) =>
            {
                boxes.Reply = DialogResult.Yes;
                Click(p, "buttonGoToPageServiceSettings");
                Ui.Get<CheckBox>(p, "checkBoxServiceAutosamplerUse").Checked = true;
                Click(p, "buttonServiceSettingsOK");
                try
                {
                    Click(p, "buttonGoToPageServiceSettings");
                    Ui.Get<TabControl>(p, "tabControlServiceSettings").SelectedTab = Ui.Get<TabPage>(p, "tabPageServiceSettingsAutoSampler");
                    Func<bool[]> shown = () => new[] { "tableConnectionStatusOn", "tableConnectionStatusOff" }.Select(t => Ui.Get<TableLayoutPanel>(p, t).Visible).ToArray();
                    Ui.Get<NumericUpDown>(p, "numAddressPort").Value = server.Port;
                    Click(p, "buttonConnect");
                    Assert.Equal(server.Port, Get(Ui.Field(p, "autosamplerBackend"), "IPPort"));
                    Assert.Equal(new[] { true, false }, shown());
                    using (var gone = new Server(0)) Ui.Get<NumericUpDown>(p, "numAddressPort").Value = gone.Port;   // nothing listens there
                    Click(p, "buttonConnect");
                    Assert.Equal(new[] { false, true }, shown());
                }
                finally { Ui.Call(p, "Autosampler_Disable"); }   // its status thread would outlive the host in this process
            }), "ICPServiceSettings.xml");
        }

        /// <summary>The plug-in with the mirror in use (for the dark signal too), the mirror at zero, and a method whose axial view is at 100 steps, radial at 40 (the mirror
        /// moves 1000 steps/s and refuses a move while it moves: both within one of the host's 150 ms exposures).</summary>
        private static AtomPluginNetBaseClass WithMirror(AtomHost.HostForm host, bool darkSignal)
        {
            var p = Ui.Show(host, Name);
            var settings = Ui.Field(p, "serviceSettings");
            settings.GetType().GetField("Mirror_Use").SetValue(settings, true);
            settings.GetType().GetField("Mirror_UseForDarkSignalMeasurement").SetValue(settings, darkSignal);
            settings.GetType().GetField("Mirror_UseDifferentPlasmaViewPositions").SetValue(settings, !darkSignal);
            var method = Ui.Field(p, "currentMethod");
            method.GetType().GetField("FilePath").SetValue(method, "test.method");
            method.GetType().GetField("MirrorPositionStepsAxial").SetValue(method, 100);
            method.GetType().GetField("MirrorPositionStepsRadial").SetValue(method, 40);
            ((HardwareDevice_ICP.ICPDevice)Ui.Field(p, "icpDevice")).Mirror_FindZero();
            Assert.True(Ui.WaitUntil(() => Mirror(p) == 0 && (Ui.Field(p, "deviceCurrentStatus") as HardwareDevice_ICP.ICPStatus).Mirror.IsReadyForCommands), "mirror at zero");
            return p;
        }

        private static int? Mirror(object p) =>
            (Ui.Field(p, "deviceCurrentStatus") as HardwareDevice_ICP.ICPStatus)?.Mirror?.Position;

        [Fact]
        public void DarkSignalEventsSendTheMirrorToZeroAndBackWaitingInTheMovingForm()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                var veto = Marshal.AllocHGlobal(4);
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        var p = WithMirror(host, true);
                        int waits = 0;
                        var watch = new Timer { Interval = 20 };
                        watch.Tick += (s, e) => { if (Ui.Field(p, "currentMovingForm") is Form f && f.Visible && f.Tag == null) { f.Tag = 1; waits++; } };
                        watch.Start();
                        host.SendSupportEvent((ulong)ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_DARK_SIGNAL_END, IntPtr.Zero);
                        Assert.Equal(100, Mirror(p));
                        Marshal.WriteInt32(veto, 0);
                        host.SendSupportEvent((ulong)ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_DARK_SIGNAL_START, veto);
                        Assert.Equal(0, Marshal.ReadInt32(veto));
                        Assert.Equal(0, Mirror(p));
                        watch.Dispose();
                        Assert.Equal(2, waits);
                        Assert.DoesNotContain(boxes.Texts, t => t.Contains("зеркал"));
                    }
                }
                finally { host.Close(); Marshal.FreeHGlobal(veto); }
            });
        }

        [Fact]
        public void WebCameraButtonStartsTheCameraPlugin()
        {
            With((host, p, boxes) =>
            {
                Click(p, "button5howWebCamera");
                Assert.True(host.Camera.Visible);
                Assert.NotSame(host, host.Camera.FindForm());
                Assert.True(p.Visible);
            });
        }

        [Fact]
        public void EachExposureOfAMeasurementTurnsTheMirrorToItsPlasmaView()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        var p = WithMirror(host, false);
                        var mirror = typeof(Devices.PlasmaBoard).GetField("mirror", BindingFlags.Instance | BindingFlags.NonPublic)
                            .GetValue(IDevice.Rack(IDevice.Handle).Get<Devices.ICPPlasma>());
                        var targets = new List<double>();
                        var watch = new Timer { Interval = 5 };
                        watch.Tick += (s, e) =>
                        {
                            var target = (double)mirror.GetType().GetProperty("Target").GetValue(mirror);
                            if (targets.Count == 0 || targets[targets.Count - 1] != target) targets.Add(target);
                        };
                        watch.Start();
                        host.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Text == "Измерение").PerformClick();
                        Assert.True(Ui.WaitUntil(() => !(bool)Ui.Field(p, "isExpositionInProgress") && targets.Contains(40), 5000), string.Join(", ", targets));
                        watch.Dispose();
                        Assert.Equal(new double[] { 100, 40 }, targets.Skip(targets.Count - 2));
                        Assert.DoesNotContain(boxes.Texts, t => t.Contains("зеркал") || t.Contains("команд"));
                    }
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void TwoPumpModeOfAMethodDrivesBothPumpsFromThePlasmaWindow()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                var file = Path.Combine(Application.StartupPath, "Templates", "ICP", "two pumps.method");
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        var p = Ui.Show(host, Name);
                        Ui.Call(p, "buttonMethodNew_Click", p, EventArgs.Empty);
                        var twoPumps = Shown<GroupBox>(p, "groupBoxMethodPump_TwoPumpsMode");
                        Assert.False(twoPumps.Visible);
                        Ui.Get<CheckBox>(p, "checkBoxMethodProbe_TwoPumpsMode_Use").Checked = true;
                        Assert.True(twoPumps.Visible);
                        Ui.Get<NumericUpDown>(p, "numMethodProbe_TwoPumpsMode_Pump1_StartSpeed").Value = 1;
                        Ui.Get<NumericUpDown>(p, "numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed").Value = 2;
                        Ui.Get<NumericUpDown>(p, "numMethodProbe_TwoPumpsMode_Pump2_StartSpeed").Value = 3;
                        Ui.Get<NumericUpDown>(p, "numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed").Value = 1;
                        Ui.Get<NumericUpDown>(p, "numMethodProbe_TwoPumpsMode_Time_Minutes").Value = 1;
                        var method = Ui.Field(p, "currentMethod");
                        method.GetType().GetField("FilePath").SetValue(method, file);
                        Ui.Call(p, "buttonEditMethodSave_Click", p, EventArgs.Empty);
                        Assert.True(File.Exists(file));

                        Ui.Call(p, "buttonPlasmaControl_Click", p, EventArgs.Empty);
                        var window = (Form)Ui.Field(p, "formPlasmaControl");
                        Assert.True(Ui.Get<TableLayoutPanel>(window, "tablePump_TwoPumps").Visible);
                        Assert.False(Ui.Get<TableLayoutPanel>(window, "tablePump_Normal").Visible);
                        Func<decimal[]> speeds = () =>
                        {
                            var sensors = (Ui.Field(p, "deviceCurrentStatus") as HardwareDevice_ICP.ICPStatus)?.Sensors;
                            return sensors == null ? new decimal[0] : new[] { Math.Round(sensors.Pump1_SpeedVoltage), Math.Round(sensors.Pump2_SpeedVoltage) };
                        };
                        Ui.Get<Button>(window, "buttonPump_TwoPumpsStart").PerformClick();
                        Assert.True(Ui.WaitUntil(() => speeds().SequenceEqual(new[] { 1m, 3m })), string.Join(" ", speeds()));
                        Ui.Get<Button>(window, "buttonPump_TwoPumpsFast").PerformClick();
                        Assert.True(Ui.WaitUntil(() => speeds().SequenceEqual(new[] { 5m, 5m })), string.Join(" ", speeds()));
                        Ui.Get<Button>(window, "buttonPump_TwoPumpsStop").PerformClick();
                        Assert.True(Ui.WaitUntil(() => speeds().SequenceEqual(new[] { 0m, 0m })), string.Join(" ", speeds()));
                        Assert.Empty(boxes.Texts.Where(t => t.Contains("насос") || t.Contains("команд")));
                    }
                }
                finally { host.Close(); File.Delete(file); }
            });
        }

        [Fact]
        public void GasStageEditorKeepsEachStagesFlowsAndValvesUntilTheSettingsAreApplied()
        {
            var settingsFile = Path.Combine(Application.StartupPath, "ini", "ICPServiceSettings.xml");
            var kept = File.Exists(settingsFile) ? File.ReadAllText(settingsFile) : null;
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (AnswerYes())
                    {
                        var p = Ui.Show(host, Name);
                        Ui.Get<Button>(p, "buttonGoToPageServiceSettings").PerformClick();
                        var stage = Ui.Get<ComboBox>(p, "comboBoxServiceSettingsGases_SelectedStage");
                        var flow = Ui.Get<NumericUpDown>(p, "numServiceSettingsGases_FlowPlasma");
                        var valve = Ui.Get<CheckBox>(p, "checkBoxServiceSettingsGases_Valve3");
                        Shown<Button>(p, "buttonServiceSettings_GasStage1").PerformClick();
                        Assert.Equal(1, stage.SelectedIndex);
                        Assert.Equal("tabPageServiceSettingsGasStages", Ui.Get<TabControl>(p, "tabControlServiceSettings").SelectedTab.Name);
                        flow.Value = 12.5m;
                        valve.Checked = true;
                        stage.SelectedIndex = 2;
                        Assert.NotEqual(12.5m, flow.Value);
                        Assert.False(valve.Checked);
                        Shown<Button>(p, "buttonServiceSettings_GasStage4").PerformClick();
                        Assert.Equal(3, stage.SelectedIndex);
                        Shown<Button>(p, "buttonServiceSettings_GasStage1").PerformClick();
                        Assert.Equal(12.5m, flow.Value);
                        Assert.True(valve.Checked);

                        var stages = (HardwareDevice_ICP.ICPStageList)((HardwareDevice_ICP.PlasmaWorkSettings)Ui.Field(Ui.Field(p, "serviceSettings"), "PlasmaSettings")).Stages;
                        Assert.NotEqual(12.5m, stages[1].FlowPlasma);
                        Ui.Call(p, "buttonServiceSettingsOK_Click", p, EventArgs.Empty);
                        stages = ((HardwareDevice_ICP.PlasmaWorkSettings)Ui.Field(Ui.Field(p, "serviceSettings"), "PlasmaSettings")).Stages;
                        Assert.Equal(12.5m, stages[1].FlowPlasma);
                        Assert.True(stages[1].Valves[3]);
                        Assert.Equal(4, stages.Count);
                    }
                }
                finally
                {
                    host.Close();
                    if (kept == null) File.Delete(settingsFile); else File.WriteAllText(settingsFile, kept);
                }
            });
        }
    }
}
