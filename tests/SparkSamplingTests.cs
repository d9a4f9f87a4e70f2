using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AtomHost;
using AtomNET;
using AtomPluginNet;
using ENUMS_ATOM;
using HardwareDevices;
using Xunit;

namespace Tests
{
    public class SparkSamplingTests
    {
        private const string Name = "SparkSampling";
        private static string ConfigPath => Path.Combine(Application.StartupPath, "ini", "SparkSampling.xml");

        private static VacuumDeviceState State(Control plugin) => (VacuumDeviceState)Ui.Field(plugin, "_VacuumStateCurrent");
        private static dynamic Config(Control plugin) => Ui.Field(plugin, "_Config");
        private static bool Visible(Control plugin) => (bool)Ui.Field(plugin, "_PluginIsVisible");
        private static string GeneratorXml() => new GeneratorDevice().RequestConfigurationXML(0);

        /// <summary>The body with a host started on a fresh config (mode 1) and the plug-in shown with a first state read.</summary>
        private static void Run(Action<HostForm, AtomPluginNetBaseClass> body, Action<dynamic> config = null)
        {
            Ui.Run(() =>
            {
                File.Delete(ConfigPath);
                var host = Ui.StartHost();
                try
                {
                    var plugin = Ui.Show(host, Name);
                    if (config != null)
                    {
                        config(Config(plugin));
                        Ui.Call(plugin, "OnConfigChanged");
                    }
                    Assert.True(Ui.WaitUntil(() => State(plugin) != null && State(plugin).ControllerState == VacuumDeviceControllerState.WaitingForMeasurement, 8000));
                    body(host, plugin);
                }
                finally { host.Close(); }
            });
        }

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

        [Fact]
        public void PollingDrawsFlowAndConsumption_GeneratorPanelAndIconFollowState_AutorunShowsIt()
        {
            Run((host, plugin) =>
            {
                var curve = ((ZedGraph.ZedGraphControl)Ui.Get<Control>(plugin, "graphStreamSpeed")).GraphPane.CurveList[0];
                Assert.True(Ui.WaitUntil(() => curve.Points.Count >= 3));
                Assert.StartsWith("Расход: ", Ui.Get<Label>(plugin, "labelGasConsumption").Text);
                Assert.NotEqual("—", Ui.Get<Label>(plugin, "labelFlowSpeed").Text);
                Assert.Equal("Готов", Ui.Get<Label>(plugin, "labelGeneratorTextMain").Text);
                Assert.Equal("OK", Ui.Field(plugin, "_PanelAtomIcon").ToString());
                Assert.True(plugin.ATOM_Plugin_GetPanelButton(out var image, out int id, out string tooltip));
                Assert.Equal(109, id);

                host.StopPlugin(Name);
                Assert.False(Visible(plugin));
                plugin.GetType().GetField("_PluginAutorunWasMade", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(plugin, false);
                plugin.ATOM_Event_SupportPlugin((ulong)ATOM_CODE_SP.SP_CODE_PLUGIN_AUTORUN, IntPtr.Zero);
                Assert.True(Visible(plugin));
            });
        }

        [Fact]
        public void PeriodicAutoBlowWhileIdle_NotAsleep_SleepAndPurgeButtons()
        {
            Run((host, plugin) =>
            {
                Config(plugin).PeriodicAutoBlow = true;
                Assert.True(Ui.WaitUntil(() => State(plugin).ControllerState == VacuumDeviceControllerState.StrongBlow));
                Assert.NotEqual(DateTime.MinValue, (DateTime)Ui.Field(plugin, "_LastAutoBlowTime"));

                Ui.Get<Button>(plugin, "buttonPutToSleep").PerformClick();
                Assert.True(Ui.WaitUntil(() => State(plugin).ControllerState == VacuumDeviceControllerState.InSleep));
                Assert.True(Ui.WaitUntil(() => Ui.Field(plugin, "_PanelAtomIcon").ToString() == "Gray"));
                plugin.GetType().GetField("_LastAutoBlowTime", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(plugin, DateTime.MinValue);
                Ui.Pump(1500);
                Assert.Equal(VacuumDeviceControllerState.InSleep, State(plugin).ControllerState);

                Ui.Get<Button>(plugin, "buttonBlow").PerformClick();
                Assert.True(Ui.WaitUntil(() => State(plugin).ControllerState == VacuumDeviceControllerState.StrongBlow));
            });
        }

        [Fact]
        public void PeriodicAutoBlowEveryHalfOfTheDevicesTimeBeforeSleep()
        {
            Run((host, plugin) =>
            {
                var last = plugin.GetType().GetField("_LastAutoBlowTime", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                last.SetValue(plugin, DateTime.Now.AddSeconds(-90));   // the rack sleeps after 5 min: a purge every 150 s
                Config(plugin).PeriodicAutoBlow = true;
                Ui.Pump(1500);
                Assert.Equal(VacuumDeviceControllerState.WaitingForMeasurement, State(plugin).ControllerState);
                last.SetValue(plugin, DateTime.Now.AddSeconds(-150));
                Assert.True(Ui.WaitUntil(() => State(plugin).ControllerState == VacuumDeviceControllerState.StrongBlow));
            });
        }

        [Fact]
        public void StartWhilePurging_DialogCancelVetoes_StartAnywayAppliesTheGeneratorConfiguration()
        {
            Run((host, plugin) =>
            {
                new GeneratorDevice().SendConfigurationXML(string.Empty);
                Ui.Get<Button>(plugin, "buttonBlow").PerformClick();
                Assert.True(Ui.WaitUntil(() => State(plugin).ControllerState == VacuumDeviceControllerState.StrongBlow));
                string reason = null;
                WhenShown("FormErrorMessage", form => { reason = Ui.Get<Label>(form, "labelReason").Text; Ui.Get<Button>(form, "buttonCancel").PerformClick(); });
                Assert.False(host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal));
                Assert.Equal("Дождитесь окончания продувки", reason);
                Assert.Equal(string.Empty, GeneratorXml());

                WhenShown("FormErrorMessage", form => Ui.Get<Button>(form, "buttonStart").PerformClick());
                Assert.True(host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal));
                Assert.Contains("<Разряд>4.5</Разряд>", GeneratorXml());
                Assert.True(Ui.WaitUntil(() => !(bool)Ui.Field(plugin, "_InExposition"), 8000));
            });
        }

        [Fact]
        public void ExpositionOpensMarksAndClosesThePanel_ResetsTheAutoBlowTime()
        {
            Run((host, plugin) =>
            {
                host.StopPlugin(Name);
                var graph = (ZedGraph.ZedGraphControl)Ui.Get<Control>(plugin, "graphStreamSpeed");
                Assert.Empty(graph.GraphPane.GraphObjList);
                Assert.True(host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal));
                Assert.True(Visible(plugin));
                Assert.Single(graph.GraphPane.GraphObjList);
                Assert.True(Ui.WaitUntil(() => !(bool)Ui.Field(plugin, "_InExposition"), 8000));
                Assert.False(Visible(plugin));
                Assert.InRange(DateTime.Now - (DateTime)Ui.Field(plugin, "_LastAutoBlowTime"), TimeSpan.Zero, TimeSpan.FromSeconds(2));
            });
        }

        [Fact]
        public void Mode1TrackbarsFillTheTemplateFromTheHostsTiming_LockRelocks()
        {
            Run((host, plugin) =>
            {
                var unlock = Ui.Get<CheckBox>(plugin, "checkBoxGeneratorEnabled");
                var energy = Ui.Get<TrackBar>(plugin, "trackBarEnergy");
                Assert.False(energy.Enabled);
                unlock.Checked = true;
                Assert.True(energy.Enabled);
                Ui.Get<TrackBar>(plugin, "trackBarFrequency").Value = 0;
                energy.Value = 4;
                Ui.Call(plugin, "trackBarEnergy_Scroll", energy, EventArgs.Empty);
                Assert.Equal("1670 Вт", Ui.Get<Label>(plugin, "labelEnergy").Text);
                string xml = GeneratorXml();
                // Exposition base 1000 us: start delay 100 -> 0.1 s, total (2000 + 500 + 5 * 200) -> 3.5 s, each + 1 s.
                foreach (string part in new[] { "<Частота>50<", "<Время>30<", "<Ток>35<", "<Обдув>1.1<", "<Разряд>4.5<" })
                    Assert.Contains(part, xml);
                Assert.Equal(4, (int)Config(plugin).GeneratorEnergyPosition);
                Assert.True(Ui.WaitUntil(() => !unlock.Checked, 4000));
                Assert.False(energy.Enabled);
            });
        }

        [Fact]
        public void Mode2ListsTheGeneratorsRegimes_ChoiceSetsTheRegime_SetupButtonSpringsBack()
        {
            Run((host, plugin) =>
            {
                var combo = Ui.Get<ComboBox>(plugin, "comboBoxGeneratorRegime");
                Assert.True(Ui.Get<Control>(plugin, "tableGeneratorRegimeChoice").Visible);
                Assert.Equal(new[] { "0: <Текущие настройки>", "1: Сталь", "2: Алюминий" }, combo.Items.Cast<string>());
                combo.SelectedIndex = 2;
                Assert.Equal(2, host.MiddleMan.Device_GetRegimeIndex(IntPtr.Zero));
                Assert.Contains("Алюминий", GeneratorXml());
                var setup = Ui.Get<CheckBox>(plugin, "checkBoxGeneratorEnabled");
                Assert.Equal("Настроить…", setup.Text);
                setup.Checked = true;
                Assert.False(setup.Checked);
            }, config => config.GeneratorSettingsMode = 2);
        }

        [Fact]
        public void OptionsSavedWithTheDocumentComeBackWhenTheDocumentChanges()
        {
            Run((host, plugin) =>
            {
                var frequency = Ui.Get<TrackBar>(plugin, "trackBarFrequency");
                frequency.Value = 3;
                Ui.Call(plugin, "trackBarFrequency_Scroll", frequency, EventArgs.Empty);
                Config(plugin).GeneratorFrequencyPosition = 0;
                frequency.Value = 0;
                plugin.ATOM_Event_SupportPlugin((ulong)ATOM_CODE_SP.SP_CODE_DOCUMENT_CHANGED, IntPtr.Zero);
                Assert.Equal(3, frequency.Value);
                Assert.Equal(3, (int)Config(plugin).GeneratorFrequencyPosition);
            });
        }

        [Fact]
        public void SettingsDialogSavesTheConfigThatReadsBack()
        {
            Run((host, plugin) =>
            {
                WhenShown("Settings", form =>
                {
                    Ui.Get<CheckBox>(form, "checkBoxPeriodicAutoBlow").Checked = true;
                    Ui.Get<CheckBox>(form, "checkBoxAutoOpen").Checked = false;
                    Ui.Get<RadioButton>(form, "radioButtonMode2").Checked = true;
                    Ui.Get<Button>(form, "buttonOK").PerformClick();
                });
                Ui.Get<Button>(plugin, "buttonSettings").PerformClick();
                Assert.True(Ui.Get<Control>(plugin, "tableGeneratorRegimeChoice").Visible);
                dynamic read = Activator.CreateInstance(plugin.GetType().Assembly.GetType("SparkSamplingGUI.Config"));
                read.LoadFromFile(ConfigPath);
                Assert.True((bool)read.PeriodicAutoBlow);
                Assert.False((bool)read.AutoOpenOnMeasurementStart);
                Assert.Equal(2, (int)read.GeneratorSettingsMode);
            });
        }
    }
}
