using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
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
                        var form = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FormAutoSampler");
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

                        // grid row 1 selected: its tube is selected on the field, and back
                        var grid = Ui.Get<DataGridView>(p, "gridProbes");
                        grid.ClearSelection();
                        grid.Rows[1].Selected = true;
                        var tubes = field.Racks.SelectMany(r => r.Tubes).ToList();
                        Assert.Equal(new[] { 1 }, tubes.Where(t => t.IsSelected).Select(t => t.ProbeIndex));
                        tubes.ForEach(t => t.IsSelected = t.ProbeIndex == 2);
                        Ui.Call(p, "formAutoSampler_SelectionChanged", form, EventArgs.Empty);
                        Assert.Equal(new[] { 2 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));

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
                    host.Close();
                    if (kept == null) File.Delete(settingsFile); else File.WriteAllText(settingsFile, kept);
                }
            });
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
