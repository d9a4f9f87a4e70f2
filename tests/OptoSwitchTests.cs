using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using AtomHost;
using AtomNET;
using AtomPluginNet;
using Devices;
using HardwareDevice_OptoSwitch;
using Xunit;

namespace Tests
{
    /// <summary>019 OptoSwitchGUI as the host loads it, over the simulated opto switch.</summary>
    public class OptoSwitchTests : IDisposable
    {
        private const string Name = "OptoSwitch";
        private static readonly OptoSwitchDevice Device = new OptoSwitchDevice(IDevice.Handle);

        /// <summary>The switch is the one of every test: it is left between channels, as at power-on.</summary>
        public void Dispose()
        {
            Device.MoveClockwise(1000);
            for (int i = 0; i < 100 && Device.GetStatus().MovingState != MovingState.Stopped; i++) Thread.Sleep(10);
        }

        private static string Ini(string file) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ini", file);

        /// <summary>The plug-in starts with its default settings and channels.</summary>
        private static void Fresh()
        {
            File.Delete(Ini("OptoSwitch.xml"));
            File.Delete(Ini("OptoSwitch_Channels.xml"));
        }

        private static dynamic Backend(Control plugin) => Ui.Field(plugin, "backend");

        private static OptoSwitchStatus Status(Control plugin) => Backend(plugin).DeviceCurrentStatus;

        /// <summary>Waits for the polled status to show the switch standing on the channel.</summary>
        private static bool At(Control plugin, int channel) => Ui.WaitUntil(() =>
        {
            var status = Status(plugin);
            return status != null && status.MovingState == MovingState.Stopped && status.Position == channel;
        });

        private static void Move(Control plugin, int channel)
        {
            Ui.Call(Backend(plugin), "Device_SetPosition", channel);
            Assert.True(At(plugin, channel));
        }

        private static void Configure(Control plugin, Action<dynamic> edit)
        {
            dynamic backend = Backend(plugin);
            dynamic config = backend.Config.Clone();
            edit(config);
            backend.Config = config;
            Ui.Call(plugin, "OnConfigChanged");
        }

        /// <summary>The host's measurement; false if a plug-in held it back.</summary>
        private static bool Measure(HostForm host, Control plugin)
        {
            if (!host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal)) return false;
            Assert.True(Ui.WaitUntil(() => !Backend(plugin).IsExpositionInProgress));
            return true;
        }

        private static string SpectrumValue(HostForm host, string path)
        {
            var xml = XElement.Parse(host.MiddleMan.STORAGE_GetXML_FromCurrentStorage(1329));
            return path.Split('/').Aggregate(xml, (e, name) => e?.Element(name))?.Value;
        }

        private static string[] GridNames(Control plugin) =>
            Ui.Get<DataGridView>(plugin, "gridChannels").Rows.Cast<DataGridViewRow>()
                .Select(r => (string)r.Cells["ColumnChannelsName"].FormattedValue).ToArray();

        /// <summary>Remembers the row as right-clicked, as the grid's channel menu opens on it.</summary>
        private static void RightClickRow(Control plugin, int row)
        {
            var grid = Ui.Get<DataGridView>(plugin, "gridChannels");
            var cell = grid.GetCellDisplayRectangle(1, row, false);
            Ui.Call(plugin, "gridChannels_MouseDown", grid, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 5, cell.Y + 5, 0));
        }

        /// <summary>Runs the action and, while it waits in a modal form of the given type, has the form edited.</summary>
        private static void WithModal(string formType, Action<Form> edit, Action action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (form == null) return;
                timer.Stop();
                edit(form);
            };
            timer.Start();
            action();
            timer.Dispose();
        }

        /// <summary>Starts the host, shows the plug-in, runs the body and closes the host.</summary>
        private static void InHost(Action<HostForm, Control> body)
        {
            var host = Ui.StartHost();
            try { body(host, Ui.Show(host, Name)); }
            finally { host.Close(); }
        }

        [Fact]
        public void ShowsTheChannelsAndThePolledSwitchState()
        {
            Fresh();
            Ui.Run(() => InHost((host, plugin) =>
            {
                var label = Ui.Get<Label>(plugin, "labelStatus");
                Assert.Equal(new[] { "Канал 1", "Канал 2", "Канал 3", "Канал 4", "Канал 5", "Канал 6", "Канал 7", "Калибровочный" }, GridNames(plugin));

                Device.MoveClockwise(1000);
                Assert.True(Ui.WaitUntil(() => label.Text == "Прибор остановлен, но канал не определён"));
                Device.SetPositionIndex(6);
                Assert.True(Ui.WaitUntil(() => label.Text == "Происходит смена текущего канала"));
                Assert.False(Ui.Get<Control>(plugin, "drawnLine7").Visible);
                Assert.True(Ui.WaitUntil(() => label.Text == "Прибор готов к измерениям"));
                Assert.True(Ui.Get<Control>(plugin, "drawnLine7").Visible);
                Assert.Equal("*7", Ui.Get<DataGridView>(plugin, "gridChannels").Rows[6].Cells["ColumnChannelsIndex"].FormattedValue);
            }));
        }

        [Fact]
        public void SwitchesByRowMarkButtonsAndMenuSkippingChannelsOutOfUse()
        {
            Fresh();
            Ui.Run(() => InHost((host, plugin) =>
            {
                var grid = Ui.Get<DataGridView>(plugin, "gridChannels");
                Ui.Call(plugin, "gridChannels_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 1));
                Assert.True(At(plugin, 1));
                Ui.Call(Ui.Get<Control>(plugin, "channelsControl"), "connAny_DoubleClick", Ui.Get<Label>(plugin, "conn4"), EventArgs.Empty);
                Assert.True(At(plugin, 3));

                // Channel 5 out of use (edit mode, the row's menu): "next" goes past it.
                Ui.Get<Button>(plugin, "buttonEditMode").PerformClick();
                RightClickRow(plugin, 4);
                var toggle = (ToolStripMenuItem)Ui.Field(plugin, "toolStripMenuItemChannelToggleDisable");
                toggle.Checked = true;
                Ui.Call(plugin, "toolStripMenuItemChannelToggleDisable_Click", toggle, EventArgs.Empty);
                Ui.Get<Button>(plugin, "buttonEditMode").PerformClick();
                Ui.Get<Button>(plugin, "buttonChannelsMoveToNext").PerformClick();
                Assert.True(At(plugin, 5));

                RightClickRow(plugin, 0);
                Ui.Call(plugin, "toolStripMenuItemMoveHere_Click", null, EventArgs.Empty);
                Assert.True(At(plugin, 0));

                Ui.Call(plugin, "channelsControl_MarkClicked", 6);
                Ui.Get<Button>(plugin, "buttonChannelsMoveToSelected").PerformClick();
                Assert.True(At(plugin, 6));
            }));
        }

        [Fact]
        public void EditedChannelsAreSavedOnUnloadAndReadBack()
        {
            Fresh();
            Ui.Run(() =>
            {
                InHost((host, plugin) =>
                {
                    var grid = Ui.Get<DataGridView>(plugin, "gridChannels");
                    Ui.Get<Button>(plugin, "buttonEditMode").PerformClick();
                    grid.CurrentCell = grid.Rows[0].Cells["ColumnChannelsName"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "Образец А";
                    grid.EndEdit();
                    Ui.Call(plugin, "gridChannels_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["ColumnChannelsIsEnabled"].Index, 1));
                    RightClickRow(plugin, 2);
                    Ui.Call(plugin, "toolStripMenuItemChannelUseForCalibration_Click", null, EventArgs.Empty);
                });

                var channels = XElement.Load(Ini("OptoSwitch_Channels.xml")).Element("Channels").Elements("Channel").ToList();
                Assert.Equal("Образец А", channels[0].Element("Name").Value);
                Assert.Equal(new[] { "1", "0", "1", "1", "1", "1", "1", "1" }, channels.Select(c => c.Element("IsEnabled").Value));
                Assert.Equal(new[] { "0", "0", "1", "0", "0", "0", "0", "0" }, channels.Select(c => c.Element("UseForCalibration").Value));

                InHost((host, plugin) => Assert.Equal(new[] { "Образец А", "Калибровочный", "Канал 4", "Канал 5", "Канал 6", "Канал 7", "Канал 8" }, GridNames(plugin)));

                // A file that can't be read: said, and the default channels written in its place.
                File.WriteAllText(Ini("OptoSwitch_Channels.xml"), "<main><Version>1</Version><Channels>");
                using (var boxes = new MessageBoxes())
                {
                    Ui.StartHost().Close();
                    Assert.Contains("Не удалось конфигурацию каналов из файла", boxes.Texts.Single());
                }
                InHost((host, plugin) => Assert.Equal("Калибровочный", GridNames(plugin).Last()));
                Assert.Equal(8, XElement.Load(Ini("OptoSwitch_Channels.xml")).Element("Channels").Elements().Count());
            });
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            Fresh();
            Ui.Run(() =>
            {
                InHost((host, plugin) =>
                {
                    WithModal("SettingsForm", form =>
                    {
                        Ui.Get<CheckBox>(form, "checkBoxStartModuleOnAtomStart").Checked = false;
                        Ui.Get<CheckBox>(form, "checkBoxEmulationMode").Checked = true;
                        Ui.Get<CheckBox>(form, "checkBoxEnableChannelAutomation").Checked = true;
                        Ui.Get<CheckBox>(form, "checkBoxAutomationByMeasurementsCount_Use").Checked = true;
                        Ui.Get<NumericUpDown>(form, "numAutomationByMeasurementsCount_MeasurementsPerChannel").Value = 3;
                        Ui.Get<Button>(form, "buttonOK").PerformClick();
                    }, () => Ui.Get<Button>(plugin, "buttonSettings").PerformClick());
                    dynamic backend = Backend(plugin);
                    var device = (OptoSwitchDevice)((object)backend).GetType().GetProperty("OptoSwitchDevice", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(backend);
                    Assert.True(device.EmulationMode);

                    // Cancel keeps what was there.
                    WithModal("SettingsForm", form =>
                    {
                        Ui.Get<CheckBox>(form, "checkBoxEmulationMode").Checked = false;
                        Ui.Get<Button>(form, "buttonCancel").PerformClick();
                    }, () => Ui.Get<Button>(plugin, "buttonSettings").PerformClick());
                    Assert.True(device.EmulationMode);
                });

                var saved = XElement.Load(Ini("OptoSwitch.xml")).Element("OptoSwitch");
                Assert.Equal("0", saved.Element("StartModuleOnAtomStart").Value);
                Assert.Equal("3", saved.Element("AutomationByMeasurementsCount_MeasurementsPerChannel").Value);

                InHost((host, plugin) =>
                {
                    dynamic config = Backend(plugin).Config;
                    Assert.True(config.EmulationMode && config.EnableChannelAutomation && config.AutomationByMeasurementsCount_Use);
                    Assert.False(config.StartModuleOnAtomStart || config.AutomationFromDocument_Use);
                    Assert.Equal(3, config.AutomationByMeasurementsCount_MeasurementsPerChannel);
                });

                // A newer format than the plug-in knows: said, and the defaults written in its place.
                File.WriteAllText(Ini("OptoSwitch.xml"), "<main><Version>3</Version></main>");
                using (var boxes = new MessageBoxes())
                {
                    Ui.StartHost().Close();
                    Assert.Contains("неподдерживаемую версию: 3", boxes.Texts.Single());
                }
                Assert.Equal("2", XElement.Load(Ini("OptoSwitch.xml")).Element("Version").Value);
            });
        }

        [Fact]
        public void MeasurementsAreCountedPerChannelWrittenToTheSpectrumAndTheSwitchAdvances()
        {
            Fresh();
            Ui.Run(() => InHost((host, plugin) =>
            {
                Configure(plugin, c => { c.EnableChannelAutomation = true; c.AutomationByMeasurementsCount_Use = true; c.AutomationByMeasurementsCount_MeasurementsPerChannel = 2; });
                Move(plugin, 1);
                Move(plugin, 0);

                Assert.True(Measure(host, plugin));
                Assert.Equal("1", SpectrumValue(host, "optoswitch/current_channel/index"));
                Assert.Equal("Канал 1", SpectrumValue(host, "optoswitch/current_channel/name"));
                Assert.Equal("normal", SpectrumValue(host, "optoswitch/current_channel/type"));
                Assert.Equal("1", SpectrumValue(host, "optoswitch/current_channel/measurement"));
                Assert.Equal("2", SpectrumValue(host, "optoswitch/automation/measurements_per_channel"));
                Assert.Equal("0", SpectrumValue(host, "optoswitch/settings/emulation_mode"));

                Assert.True(Measure(host, plugin));
                Assert.Equal("2", SpectrumValue(host, "optoswitch/current_channel/measurement"));
                Assert.True(At(plugin, 1));

                Assert.True(Measure(host, plugin));
                Assert.Equal("2", SpectrumValue(host, "optoswitch/current_channel/index"));
                Assert.Equal("1", SpectrumValue(host, "optoswitch/current_channel/measurement"));
            }));
        }

        [Fact]
        public void MeasurementWaitsForTheMoveAndIsHeldBackWhereTheChannelIsUnknown()
        {
            Fresh();
            Ui.Run(() => InHost((host, plugin) =>
            {
                Configure(plugin, c => { c.EnableChannelAutomation = true; c.AutomationByMeasurementsCount_Use = true; });
                Device.MoveCounterClockwise(1000);
                Assert.True(Ui.WaitUntil(() => Status(plugin)?.MovingState == MovingState.Stopped && Status(plugin).Position == null));
                using (var boxes = new MessageBoxes())
                {
                    Assert.False(Measure(host, plugin));
                    Assert.Contains("Не определён текущий канал", boxes.Texts.Single());
                }

                Ui.Call(Backend(plugin), "Device_SetPosition", 4);
                Assert.True(Ui.WaitUntil(() => Status(plugin).MovingState != MovingState.Stopped));
                bool waited = false;
                WithModal("MovingForm", form => waited = true, () => Assert.True(Measure(host, plugin)));
                Assert.True(waited);
                Assert.Equal("5", SpectrumValue(host, "optoswitch/current_channel/index"));
            }));
        }

        [Fact]
        public void ChannelBoundToTheDocumentIsSavedWithItAndTheSwitchFollowsTheDocument()
        {
            Fresh();
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                var first = MiddleMan.Doc;
                try
                {
                    var plugin = Ui.Show(host, Name);
                    var label = Ui.Get<Label>(plugin, "labelDocumentFixedChannel");
                    Configure(plugin, c => { c.EnableChannelAutomation = true; c.AutomationFromDocument_Use = true; });
                    MiddleMan.NewDocument();
                    var bound = MiddleMan.Doc;
                    Ui.Get<Button>(plugin, "buttonEditMode").PerformClick();
                    Ui.Call(plugin, "channelsControl_ChannelSetToDocument", 5);
                    Ui.Get<Button>(plugin, "buttonEditMode").PerformClick();
                    Assert.Equal("Документ привязан к каналу: 6", label.Text);
                    Assert.True(bound.Modified);
                    Assert.True(bound.Options.ContainsKey(OptoSwitchDevice.ISTORAGE_TAG_OPTOSWITCH_FILE_OPTIONS));

                    Move(plugin, 2);
                    MiddleMan.NewDocument();
                    Assert.Equal("Документ не привязан к каналу", label.Text);
                    host.MiddleMan.MAIN_SetCurrentDocument(bound);
                    Assert.True(At(plugin, 5));

                    Move(plugin, 1);
                    Assert.True(Measure(host, plugin));
                    Assert.Equal("6", SpectrumValue(host, "optoswitch/current_channel/index"));
                    Assert.Equal("5", SpectrumValue(host, "optoswitch/automation/document_fixed_channel"));
                }
                finally
                {
                    host.MiddleMan.MAIN_SetCurrentDocument(first);
                    host.Close();
                }
            });
        }

        [Fact]
        public void OpensOnTheHostsAllStartedEventWhenSet()
        {
            const ulong allStarted = (ulong)ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_PLUGIN_AUTORUN;
            Fresh();
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var plugin = host.Find(Name);
                    Assert.Null(plugin.Parent);
                    using (new MessageBoxes()) host.SendSupportEvent(allStarted, IntPtr.Zero);   // other plug-ins' first-start warnings
                    Assert.NotNull(plugin.Parent);   // started (other plug-ins that autorun may be shown after it)
                    Configure(plugin, c => c.StartModuleOnAtomStart = false);
                }
                finally { host.Close(); }

                host = Ui.StartHost();
                try
                {
                    using (new MessageBoxes()) host.SendSupportEvent(allStarted, IntPtr.Zero);
                    Assert.Null(host.Find(Name).Parent);
                }
                finally { host.Close(); }
                // Unloaded without having been shown, it keeps its channels.
                Assert.Equal(8, XElement.Load(Ini("OptoSwitch_Channels.xml")).Element("Channels").Elements().Count());
            });
        }
    }
}
