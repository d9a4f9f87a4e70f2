using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using AtomHost;
using AtomNET;
using AtomPluginNet;
using HardwareDevices;
using Xunit;

namespace Tests
{
    public class ArgonRackTests
    {
        private const string Name = "ArgonRack";
        private static string ConfigPath => Path.Combine(Application.StartupPath, "ini", "ArgonRack.xml");
        private static string IniPath => Path.Combine(Application.StartupPath, "HDLL", "Вакуумный.ini");

        private static void Set(object target, string name, object value) =>
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

        private static VacuumDeviceState State(Control plugin) => (VacuumDeviceState)Ui.Field(plugin, "deviceStateCurrent");
        private static VacuumDevice Device(Control plugin) => (VacuumDevice)Ui.Field(plugin, "vacuumDevice");
        private static object Config(Control plugin) => Ui.Field(plugin, "config");
        private static dynamic Graph(Control plugin, string name) => Ui.Get<Control>(plugin, name);

        /// <summary>The plug-in shown, in emulation mode (the device's own emulator) unless told, with a first state read.</summary>
        private static AtomPluginNetBaseClass Start(HostForm host, bool emulation = true)
        {
            var plugin = Ui.Show(host, Name);
            if (emulation)
            {
                Set(Config(plugin), "EmulationMode", true);
                Ui.Call(plugin, "OnConfigChanged");
            }
            Assert.True(Ui.WaitUntil(() => State(plugin).ControllerState != VacuumDeviceControllerState.Offline));
            return plugin;
        }

        /// <summary>The body with a host started on a fresh config.</summary>
        private static void Run(Action<HostForm> body)
        {
            Ui.Run(() =>
            {
                File.Delete(ConfigPath);
                var host = Ui.StartHost();
                try { body(host); }
                finally { host.Close(); }
            });
        }

        /// <summary>Acts on the modal form of that class once it is shown.</summary>
        private static void WhenShown(string formClass, Action<Form> act)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formClass && f.Visible);
                if (form == null) return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        private static void Press(Form form, string button) => Ui.Get<Button>(form, button).PerformClick();

        [Fact]
        public void PollingDrawsGraphsAndFillsLabelsFromTheRack()
        {
            Run(host =>
            {
                var plugin = Start(host, emulation: false);
                Assert.True(Ui.WaitUntil(() => Graph(plugin, "graphPressure").GraphPane.CurveList[0].Points.Count >= 3));
                Assert.True(Graph(plugin, "graphStreamSpeed").GraphPane.CurveList[0].Points.Count >= 3);
                Assert.StartsWith("Расход: ", Ui.Get<Label>(plugin, "labelGasConsumption").Text);
                Assert.NotEqual("—", Ui.Get<Label>(plugin, "labelPressureText").Text);
                bool pump = State(plugin).StatusOfPump;
                Assert.Equal(pump, Ui.Get<Label>(plugin, "labelPumpStatus").Visible);
                Assert.Equal(pump, (bool)Ui.Call(Ui.Field(plugin, "pressureHelper"), "IsMarkingRange"));
                Assert.NotEqual("Нет связи с устройством", Ui.Get<Label>(plugin, "labelStatus").Text);
            });
        }

        [Fact]
        public void ExternalNameFromConfigElseIniElseDefault_IconFollowsState()
        {
            Run(host =>
            {
                var plugin = host.Find(Name);
                Directory.CreateDirectory(Path.GetDirectoryName(IniPath));
                try
                {
                    File.Delete(IniPath);
                    Assert.Equal("Гранд-Эксперт", plugin.ATOM_Plugin_GetExternalName());
                    File.WriteAllText(IniPath, "[Common]\r\nDeviceCaption=Штатив из INI\r\n");
                    Assert.Equal("Штатив из INI", plugin.ATOM_Plugin_GetExternalName());
                    Set(Config(plugin), "DeviceCaption", "Штатив из настроек");
                    Assert.Equal("Штатив из настроек", plugin.ATOM_Plugin_GetExternalName());
                }
                finally { File.Delete(IniPath); }

                Start(host);
                Assert.True(Ui.WaitUntil(() => plugin.ATOM_Icon_GetTooltip() == "Прибор готов к измерению"));
                Assert.Equal("OK", Ui.Field(plugin, "panelAtomIcon").ToString());
                Device(plugin).Emulation_CheckProbe = true;
                Assert.True(Ui.WaitUntil(() => plugin.ATOM_Icon_GetTooltip() == "Прибор не готов к измерению: Не зафиксирован зажим"));
                Assert.Equal("Error", Ui.Field(plugin, "panelAtomIcon").ToString());
                Ui.Get<Button>(plugin, "buttonPutToSleep").PerformClick();
                Assert.True(Ui.WaitUntil(() => plugin.ATOM_Icon_GetTooltip() == "Прибор находится в состоянии сна"));
                Assert.Equal("Gray", Ui.Field(plugin, "panelAtomIcon").ToString());
                Assert.True(plugin.ATOM_Plugin_GetPanelButton(out var image, out int id, out string tooltip));
                Assert.Equal(110, image.Width);
                Assert.Equal("Прибор находится в состоянии сна", tooltip);
            });
        }

        [Fact]
        public void PurgeThenMultiPurgeAddsToTheSeries_SleepEndsIt_CloseHides()
        {
            Run(host =>
            {
                var plugin = Start(host);
                var blow = Ui.Get<Button>(plugin, "buttonBlow");
                blow.PerformClick();
                Assert.True(Ui.WaitUntil(() => State(plugin).ControllerState == VacuumDeviceControllerState.StrongBlow));
                Assert.StartsWith("Осталось: 1", blow.Text);

                Set(Config(plugin), "MultiBlow_Use", true);
                Set(Config(plugin), "MultiBlow_Times", 2);
                Ui.Call(plugin, "OnConfigChanged");
                Ui.Get<Button>(plugin, "buttonMultiBlow").PerformClick();
                Assert.Equal(3, (int)Ui.Field(plugin, "longBlowTimesLeft"));
                // The next purge of the series starts once the first has ended.
                Assert.True(Ui.WaitUntil(() => (int)Ui.Field(plugin, "longBlowTimesLeft") == 2, 7000));
                Assert.True(Ui.WaitUntil(() => State(plugin).ControllerState == VacuumDeviceControllerState.StrongBlow));

                Ui.Get<Button>(plugin, "buttonPutToSleep").PerformClick();
                Assert.True(Ui.WaitUntil(() => (int)Ui.Field(plugin, "longBlowTimesLeft") == 0, 3000), "sleep ends the series");
                Assert.Equal(VacuumDeviceControllerState.InSleep, State(plugin).ControllerState);
                Assert.Equal("Продувка", blow.Text);
                Assert.False(Ui.Get<Button>(plugin, "buttonPutToSleep").Enabled);

                Ui.Get<Button>(plugin, "buttonClose").PerformClick();
                Assert.False(plugin.Visible);
            });
        }

        [Fact]
        public void SettingsAreSavedAndReadBack_DamagedFileReplacedByDefaults()
        {
            Run(host =>
            {
                var plugin = Start(host, emulation: false);
                string deviceSettings = null;
                WhenShown("SettingsForm", form =>
                {
                    deviceSettings = Ui.Get<Label>(form, "labelDeviceSettings").Text;
                    Ui.Get<CheckBox>(form, "checkBoxMultiBlow").Checked = true;
                    Ui.Get<NumericUpDown>(form, "numericMultiBlowTimes").Value = 4;
                    Ui.Get<TextBox>(form, "textBoxDeviceCaption").Text = "Штатив 2";
                    Press(form, "buttonOK");
                });
                Ui.Call(plugin, "buttonSettings_Click", null, EventArgs.Empty);
                Assert.StartsWith("Сильная продувка: 3 л/мин, 5 с", deviceSettings);
                Assert.True(Ui.Get<Button>(plugin, "buttonMultiBlow").Visible);
                Assert.Equal("Штатив 2", plugin.ATOM_Plugin_GetExternalName());
            });
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                var config = Config(host.Find(Name));
                Assert.Equal(4, (int)Ui.Field(config, "MultiBlow_Times"));
                Assert.True((bool)Ui.Field(config, "MultiBlow_Use"));
                host.Close();

                File.WriteAllText(ConfigPath, "<main><version>1</version>");
                using (var boxes = new MessageBoxes())
                {
                    host = Ui.StartHost();
                    Assert.Contains("Не удалось загрузить файл конфигурации", boxes.Texts.Single());
                    Assert.Equal("Гранд-Эксперт", host.Find(Name).ATOM_Plugin_GetExternalName());
                    host.Close();
                }
                Assert.Equal("3", XDocument.Load(ConfigPath).Root.Element("multi_blow").Element("times").Value);
            });
        }

        [Fact]
        public void PumpLogWindowListsPumpStartsAndStops()
        {
            Run(host =>
            {
                var plugin = Start(host);
                Device(plugin).Emulation_StatusOfPump = true;
                Assert.True(Ui.WaitUntil(() => State(plugin).StatusOfPump));
                Device(plugin).Emulation_StatusOfPump = false;
                Assert.True(Ui.WaitUntil(() => !State(plugin).StatusOfPump));
                string[] lines = null;
                WhenShown("FormVacuumLog", form =>
                {
                    lines = Ui.Get<TextBox>(form, "textBoxLog").Lines;
                    Press(form, "buttonClose");
                });
                Ui.Call(plugin, "labelPumpStatistics_Click", null, EventArgs.Empty);
                // The first status may come from the rack itself, before the emulated one: the last two lines are ours.
                Assert.InRange(lines.Length, 2, 3);
                Assert.Contains("Начало вакуумной откачки (давление 10", lines[lines.Length - 2]);
                Assert.Contains("Окончание вакуумной откачки", lines[lines.Length - 1]);
            });
        }

        [Fact]
        public void EmulationPanelsCycleTheFlags_OnlyInEmulationMode()
        {
            Run(host =>
            {
                var plugin = Start(host);
                var device = Device(plugin);
                Func<string> probe = () => $"{device.Emulation_CheckProbe} {device.Emulation_CheckGasInside}";
                Func<string> flow = () => $"{device.Emulation_CheckGasEntrance} {device.Emulation_CheckNoGasFlow}";
                Ui.Call(plugin, "StatusProbe_Click", null, EventArgs.Empty);
                Assert.Equal("True False", probe());
                Assert.True(Ui.WaitUntil(() => Ui.Get<Label>(plugin, "labelProbeText").Text == "Зажим"));
                Assert.Equal("Не зафиксирован зажим", Ui.Get<Label>(plugin, "labelStatus").Text);
                Ui.Call(plugin, "StatusProbe_Click", null, EventArgs.Empty);
                Assert.Equal("False True", probe());
                Ui.Call(plugin, "StatusProbe_Click", null, EventArgs.Empty);
                Assert.Equal("False False", probe());
                Ui.Call(plugin, "StatusStreamSpeed_Click", null, EventArgs.Empty);
                Assert.Equal("True False", flow());
                Ui.Call(plugin, "StatusStreamSpeed_Click", null, EventArgs.Empty);
                Assert.Equal("False True", flow());
                Ui.Call(plugin, "StatusStreamSpeed_Click", null, EventArgs.Empty);
                Assert.Equal("False False", flow());
                Ui.Call(plugin, "StatusPressure_Click", null, EventArgs.Empty);
                Assert.True(device.Emulation_StatusOfPump);

                Set(Config(plugin), "EmulationMode", false);
                Ui.Call(plugin, "OnConfigChanged");
                Ui.Call(plugin, "StatusProbe_Click", null, EventArgs.Empty);
                Ui.Call(plugin, "StatusPressure_Click", null, EventArgs.Empty);
                Assert.Equal("False False", probe());
                Assert.True(device.Emulation_StatusOfPump);
            });
        }

        [Fact]
        public void ExpositionCheckDialogCancelVetoesTheMeasurement_StartRunsIt()
        {
            Run(host =>
            {
                var plugin = Start(host);
                Device(plugin).Emulation_CheckProbe = true;
                Assert.True(Ui.WaitUntil(() => State(plugin).CheckProbe));
                string reasons = null;
                WhenShown("FormErrorMessage", form => { reasons = Ui.Get<Label>(form, "labelReasons").Text; Press(form, "buttonCancel"); });
                Assert.False(host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal));
                Assert.Equal("• Не зафиксирован зажим", reasons);

                WhenShown("FormErrorMessage", form => Press(form, "buttonStart"));
                Assert.True(host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal));
            });
        }

        [Fact]
        public void DirtyRackIsPurgedBeforeTheMeasurement_DialogClosesWhenDone()
        {
            Run(host =>
            {
                var plugin = Start(host);
                Set(Config(plugin), "AutoBlow_Use", true);
                Set(Config(plugin), "AutoBlow_MaxTime", 1m);
                Set(Config(plugin), "AutoBlow_MaxVolume", 0.15m);
                Ui.Get<Button>(plugin, "buttonPutToSleep").PerformClick();
                var dirty = Ui.Get<Label>(plugin, "labelGettingDirtyTimer");
                Assert.True(Ui.WaitUntil(() => dirty.Visible));
                var toolTip = (ToolTip)Ui.Field(plugin, "toolTipMain");
                Assert.True(Ui.WaitUntil(() => toolTip.GetToolTip(dirty).EndsWith("Ожидается 1 автоматическая продувка.")));

                string reasons = null;
                WhenShown("FormErrorMessage", form =>
                {
                    reasons = Ui.Get<Label>(form, "labelReasons").Text;
                    var fallback = new Timer { Interval = 10000 };
                    fallback.Tick += (s, e) => { fallback.Dispose(); if (form.Visible) Press(form, "buttonCancel"); };
                    fallback.Start();
                });
                Assert.True(host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal), "the dialog closed itself after the purge");
                Assert.Equal("• Дождитесь конца автоматической продувки", reasons);
                Assert.Equal(0, (int)Ui.Field(plugin, "longBlowTimesLeft"));
                Assert.True(Ui.WaitUntil(() => !dirty.Visible), "the measurement cleans the count");
            });
        }

        [Fact]
        public void DirtTimeCountsOnAfterAMeasurementWhileTheRackStaysOpenToDirt()
        {
            Run(host =>
            {
                var plugin = Start(host);
                Device(plugin).Emulation_CheckGasInside = true;
                var dirty = Ui.Get<Label>(plugin, "labelGettingDirtyTimer");
                Assert.True(Ui.WaitUntil(() => dirty.Visible));
                bool asked = false;
                WhenShown("FormErrorMessage", form => { asked = true; Press(form, "buttonStart"); });
                Assert.True(host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal));
                Assert.True(asked);
                Assert.True(Ui.WaitUntil(() => !(bool)Ui.Field(plugin, "isInExposition")));
                Ui.Pump(1500);
                Assert.True(dirty.Visible, "the count starts again from the measurement's end");
            });
        }

        [Fact]
        public void MeasurementOpensAndClosesThePanel_MarksGraphs_PressureGoesToSpectrum()
        {
            Run(host =>
            {
                var plugin = Start(host);
                Assert.True(Ui.WaitUntil(() => Ui.Field(plugin, "lastPressureValue") != null));
                host.HidePlugin(plugin);
                Assert.True(host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal));
                Assert.True(plugin.Visible);
                Assert.True(Ui.WaitUntil(() => !plugin.Visible), "closed again at the end");
                Assert.Equal(1, Graph(plugin, "graphStreamSpeed").GraphPane.GraphObjList.Count);
                var xml = XElement.Parse(host.MiddleMan.STORAGE_GetXML_FromCurrentStorage(1329));
                Assert.Equal("10.000", xml.Element("vacuum").Element("pressure").Value);
            });
        }

        [Fact]
        public void ZoomingOneGraphMovesTheOther_DoubleClickReturnsToAutoScroll()
        {
            Run(host =>
            {
                var plugin = Start(host);
                var pressure = Graph(plugin, "graphPressure");
                var flow = Graph(plugin, "graphStreamSpeed");
                Assert.True(Ui.WaitUntil(() => pressure.GraphPane.CurveList[0].Points.Count >= 2));
                double first = pressure.GraphPane.CurveList[0].Points[0].X;
                pressure.GraphPane.XAxis.Scale.Min = first - 10 / 86400.0;
                pressure.GraphPane.XAxis.Scale.Max = first + 10 / 86400.0;
                Ui.Call(plugin, "graph_ZoomEvent", pressure, null, null);
                Assert.Equal(first - 10 / 86400.0, (double)flow.GraphPane.XAxis.Scale.Min, 9);
                Assert.Equal(first + 10 / 86400.0, (double)flow.GraphPane.XAxis.Scale.Max, 9);
                Ui.Pump(700);
                Assert.Equal(first - 10 / 86400.0, (double)flow.GraphPane.XAxis.Scale.Min, 9);

                Ui.Call(plugin, "graph_DoubleClickEvent", flow, null);
                var autoMin = ((DateTime?)Ui.Field(Ui.Field(plugin, "flowSpeedHelper"), "_XAutoMin")).Value.ToOADate();
                Assert.Equal(autoMin, (double)flow.GraphPane.XAxis.Scale.Min, 5);   // to a second: the scroll timer may move it by microseconds
                Assert.True((bool)Ui.Field(Ui.Field(plugin, "pressureHelper"), "AutoMovingScale"));
            });
        }
    }
}
