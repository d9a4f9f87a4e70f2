using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AtomHost;
using AtomNET;
using AtomPluginNet;
using Devices;
using HardwareDevices;
using Xunit;
using Regime = HardwareDevices.AbsorptionStep.AbsorptionUserRegime;

namespace Tests
{
    /// <summary>015 "Абсорбционный спектрометр (2020)" as the host loads it, on the simulated furnace.</summary>
    public class AbsorptionSpectrometer2020Tests
    {
        private const string Name = "AbsorptionSpectrometer";

        private static string Ini(string file) => Path.Combine(Application.StartupPath, "ini", file);

        private static AbsorptionDevice Device() => new AbsorptionDevice(IDevice.Handle);

        private static long? DeviceCommand(int code)
        {
            var commands = IDevice.Rack(IDevice.Handle).DeviceCommands;
            lock (commands) return commands.TryGetValue(code, out long value) ? value : (long?)null;
        }

        /// <summary>Shows the plug-in with the default program and settings on an idle furnace, once it reads the status.</summary>
        private static AtomPluginNetBaseClass Open(HostForm host)
        {
            using (var device = Device()) { device.Stop(); device.SetOuts(0); }
            File.Delete(Ini("Absorption-LastProgram.progx"));
            File.Delete(Ini("AbsorptionSpectrometer.xml"));
            var plugin = Ui.Show(host, Name);
            Assert.True(Ui.WaitUntil(() => Status(plugin) == "Прибор готов к измерению"), Status(plugin));
            return plugin;
        }

        private static string Status(Control plugin) => Ui.Get<Label>(plugin, "labelStatus").Text;

        private static AbsorptionProgram Program(params (Regime regime, uint ms, ushort temperature)[] steps)
        {
            var program = new AbsorptionProgram { Title = "Тест" };
            foreach (var s in steps)
                program.Steps.Add(new AbsorptionStep { Regime = s.regime, Time = s.ms, Temperature = s.temperature });
            return program;
        }

        private static void Click(Control plugin, string button) => Ui.Call(plugin, button + "_Click", null, EventArgs.Empty);

        private static object Static(Control plugin, string name, params object[] args) =>
            plugin.GetType().GetMethod(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, args);

        private static AbsorptionProgram Current(Control plugin) => (AbsorptionProgram)Ui.Field(plugin, "absorptionProgram");

        private static void SetConfig(Control plugin, string field, object value)
        {
            object config = Ui.Field(plugin, "config");
            config.GetType().GetField(field).SetValue(config, value);
        }

        private static object GetConfig(Control plugin, string field)
        {
            object config = Ui.Field(plugin, "config");
            return config.GetType().GetField(field).GetValue(config);
        }

        private static System.Drawing.Color RowColor(Control plugin, int row) =>
            Ui.Get<DataGridView>(plugin, "gridSteps").Rows[row].Cells["ColumnTime"].Style.BackColor;

        /// <summary>Once a form of the type is shown (a modal dialog the code opens), does the action on it.</summary>
        private static void OnDialog(string typeName, Action<Form> act)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
                if (form == null) return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        private static byte Outs() { using (var device = Device()) return device.GetOuts(); }

        /// <summary>The autosampler's settings: no cleaning, no extra steps or pauses (short runs).</summary>
        internal static void AutoSamplerConfig(int probes, int parallels, int calibrationMode)
        {
            File.WriteAllText(Ini("AutoSampler.xml"), "<main><version>5</version><calibration><mode>" + calibrationMode + "</mode></calibration>" +
                "<cleaning><volume>0</volume><count>0</count></cleaning><measurement><probes>" + probes + "</probes><parallels>" + parallels +
                "</parallels><probe_volume>5</probe_volume><use_custom_programs>0</use_custom_programs></measurement><settings>" +
                "<probe_taking_extra_steps>0</probe_taking_extra_steps><sleep_time_in_ms_after_giving_probe_command>0</sleep_time_in_ms_after_giving_probe_command>" +
                "<show_device_status>0</show_device_status></settings><conversion><dispenser_volume_in_ml_of_one_step>0.126</dispenser_volume_in_ml_of_one_step></conversion></main>");
        }

        /// <summary>Opens the autosampler window through the mode chooser.</summary>
        private static Form OpenAutoSampler(Control plugin, string mode)
        {
            OnDialog("FormAutoModeChooser", chooser =>
            {
                ((RadioButton)Ui.Field(chooser, mode)).Checked = true;
                ((Button)Ui.Field(chooser, "buttonOK")).PerformClick();
            });
            Click(plugin, "buttonAutoSampler");
            var form = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "AutoSampler");
            Ui.Pump(300);
            return form;
        }

        /// <summary>Answers the next message box containing the text with its OK button.</summary>
        private static void AnswerOK(string text)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" &&
                    ((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f)).Contains(text));
                if (box == null) return;
                timer.Dispose();
                box.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            };
            timer.Start();
        }

        private static int Parallels(string probe)
        {
            var found = new MiddleMan().DATAITEM_GetFirstProbeByName(probe, true);
            return found == null ? 0 : MiddleMan.Doc.Find(found.ID).Parallels.Count;
        }

        internal static byte SamplerStatus() { using (var device = Device()) return device.AutoSampler_GetStatus(); }

        internal static ushort Needle() { using (var device = Device()) return device.AutoSampler_GetVerticalPosition(); }

        internal static bool SamplerIdle() => SamplerStatus() == 0;

        private static void Run(Action<HostForm, AtomPluginNetBaseClass> body)
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try { body(host, Open(host)); }
                finally
                {
                    host.Close();
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "AutoSampler").ToList())
                        form.Dispose();
                }
            });
        }

        [Fact]
        public void ProgramEditorEditsValidatesSavesAndLoads()
        {
            Run((host, plugin) =>
            {
                var grid = Ui.Get<DataGridView>(plugin, "gridSteps");
                Assert.Equal(new[] { "Сушка", "Пиролиз", "Атомизация", "Чистка", "Охлаждение" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ColumnRegimeShow"].Value));
                Ui.Get<CheckBox>(plugin, "checkBoxEditSteps").Checked = true;

                // A temperature past the limit is refused with a message; a valid one goes into the step.
                var cell = grid.Rows[0].Cells["ColumnTemperature"];
                using (var boxes = new MessageBoxes())
                {
                    var validating = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { cell.ColumnIndex, 0, "5000" }, null);
                    Ui.Call(plugin, "gridSteps_CellValidating", grid, validating);
                    Ui.Pump(200);
                    Assert.True(validating.Cancel);
                    Assert.Contains(boxes.Texts, t => t.Contains("не может быть больше 3000"));
                }
                cell.Value = "150";
                Assert.Equal(150, Current(plugin).Steps[0].Temperature);

                // Add after the current row, move it up, remove it.
                grid.CurrentCell = grid.Rows[1].Cells["ColumnTime"];
                Click(plugin, "buttonStepsAdd");
                Assert.Equal(6, Current(plugin).Steps.Count);
                Assert.Equal(Regime.Atomization, Current(plugin).Steps[2].Regime);
                grid.ClearSelection();
                grid.Rows[4].Selected = true; // the cleaning step
                Click(plugin, "buttonStepsMoveUp");
                Assert.Equal(Regime.Cleaning, Current(plugin).Steps[3].Regime);
                grid.ClearSelection();
                grid.Rows[2].Selected = true;
                Click(plugin, "buttonStepsRemove");
                Assert.Equal(new[] { Regime.Drying, Regime.Pyrolysis, Regime.Cleaning, Regime.Atomization, Regime.Cooling },
                    Current(plugin).Steps.Cast<AbsorptionStep>().Select(s => s.Regime).ToArray());

                // Leaving the edit mode keeps the program as the last one; saved files make the program list.
                Ui.Get<CheckBox>(plugin, "checkBoxEditSteps").Checked = false;
                Assert.True(File.Exists(Ini("Absorption-LastProgram.progx")));
                string folder = Path.Combine(Application.StartupPath, "Templates", "AbsorptionPrograms");
                string saved = Path.Combine(folder, "Медь.progx");
                Static(plugin, "SaveAbsorptionProgramToFile", Current(plugin), saved);
                Ui.Call(plugin, "LoadAbsorptionPrograms");
                var list = (AbsorptionProgramList)Ui.Field(plugin, "absorptionProgramList");
                var copper = list.Cast<AbsorptionProgram>().Single(p => p.Title == "Медь");
                Assert.Equal(150, copper.Steps[0].Temperature);
                Assert.Equal(Regime.Cleaning, copper.Steps[2].Regime);

                // A file written by a newer format is refused.
                string newer = Path.Combine(folder, "Новее.progx");
                File.WriteAllText(newer, File.ReadAllText(saved).Replace("<version>3</version>", "<version>4</version>"));
                var error = Assert.ThrowsAny<Exception>(() => Static(plugin, "LoadAbsorptionProgramFromFile", newer));
                Assert.Contains("слишком новую версию", error.InnerException.Message);
                File.Delete(newer);
                File.Delete(saved);
            });
            // The last program comes back at the next start.
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var plugin = Ui.Show(host, Name);
                    Assert.Equal(150, Current(plugin).Steps[0].Temperature);
                }
                finally { host.Close(); }
            });
        }
        [Fact]
        public void MeasurementRunsTheProgramWhileTheDeviceIsWatched()
        {
            Run((host, plugin) =>
            {
                SetConfig(plugin, "AttachTemperatureToSpectrum", true);
                SetConfig(plugin, "SaveRawDataLogs", true);
                SetConfig(plugin, "CuvetteCyclesLifetime", 1);
                Ui.Call(plugin, "SetAbsorptionProgram", Program((Regime.Drying, 1000, 120), (Regime.Atomization, 1500, 2000)));
                string logs = Path.Combine(Application.StartupPath, "data", "raw_data");
                if (Directory.Exists(logs)) Directory.Delete(logs, true);
                using (var boxes = new MessageBoxes())
                {
                    Click(plugin, "buttonStartMeasurement");
                    Assert.Equal(1, DeviceCommand(118)); // the reading waits for the atomization step
                    Assert.True(Ui.WaitUntil(() => Status(plugin) == "Идёт процесс измерения"));
                    Assert.True(Ui.WaitUntil(() => RowColor(plugin, 0) == System.Drawing.Color.Green));
                    Assert.Equal(System.Drawing.Color.LimeGreen, Ui.Get<Label>(plugin, "labelOut0").BackColor);
                    Assert.True(Ui.WaitUntil(() => RowColor(plugin, 1) == System.Drawing.Color.Green));
                    Assert.NotEqual("—", Ui.Get<Label>(plugin, "labelTemperature").Text);
                    Assert.True(Ui.WaitUntil(() => Status(plugin) == "Прибор готов к измерению" && !(bool)Ui.Field(plugin, "isExpositionInProgress")));

                    // The spectrum keeps the atomization temperature; the cycle is counted and the lifetime is reached.
                    var plot = MiddleMan.Doc.CurrentSpectrum.Storage.Items.OfType<PlotForStorage_Net>().Single();
                    Assert.Equal("Absorption.Temperature.Atomization", plot.Name);
                    Assert.Contains(plot.Points, p => p.Y > 300);
                    Assert.Equal(1, GetConfig(plugin, "CuvetteCyclesUsed"));
                    var saved = Activator.CreateInstance(Ui.Field(plugin, "config").GetType());
                    Ui.Call(saved, "LoadFromFile", Ini("AbsorptionSpectrometer.xml"));
                    Assert.Equal(1, saved.GetType().GetField("CuvetteCyclesUsed").GetValue(saved)); // kept for the next start
                    Assert.Contains(boxes.Texts, t => t.Contains("Число циклов нагрева достигло 1"));
                    Assert.Single(Directory.GetFiles(logs, "Тест (*).txt"));
                }
            });
        }

        [Fact]
        public void PrematureEndOfTheProgramBreaksTheReading()
        {
            Run((host, plugin) =>
            {
                Ui.Call(plugin, "SetAbsorptionProgram", Program((Regime.Drying, 4000, 120), (Regime.Atomization, 500, 2000)));
                using (var boxes = new MessageBoxes())
                {
                    Click(plugin, "buttonStartMeasurement");
                    Assert.True(Ui.WaitUntil(() => Status(plugin) == "Идёт процесс измерения"));
                    Click(plugin, "buttonStop");
                    Assert.True(Ui.WaitUntil(() => boxes.Texts.Any(t => t.Contains("программы было прервано"))));
                    Assert.NotNull(DeviceCommand(1026));
                    Assert.True(Ui.WaitUntil(() => MiddleMan.Doc.CurrentSpectrum != null && !(bool)Ui.Field(plugin, "isExpositionInProgress"), 1500));
                }
            });
        }

        [Fact]
        public void StartIsRefusedForAProgramWithoutAtomization()
        {
            Run((host, plugin) =>
            {
                Ui.Call(plugin, "SetAbsorptionProgram", Program((Regime.Drying, 500, 120)));
                using (var boxes = new MessageBoxes())
                {
                    Click(plugin, "buttonStartMeasurement");
                    Ui.Pump(300);
                    Assert.Contains(boxes.Texts, t => t.Contains("отсутствует этап Атомизации"));
                }
                Assert.False((bool)Ui.Field(plugin, "isExpositionInProgress"));
                using (var device = Device()) Assert.Equal(TWorkStatus.WaitingForMeasurement, device.GetStatus().WorkStatus);
            });
        }
        [Fact]
        public void DeviceButtonsHoldCuvetteOpenLampAndRunYellowCalibration()
        {
            Run((host, plugin) =>
            {
                Click(plugin, "buttonCuvetteHolderHold");
                Assert.Equal(0x40, Outs() & 0x40);
                Assert.True(Ui.WaitUntil(() => Ui.Get<Button>(plugin, "buttonCuvetteHolderHold").Text == "Отпустить кювету"));
                Click(plugin, "buttonCuvetteHolderHold");
                Assert.Equal(0, Outs() & 0x40);
                Click(plugin, "buttonLampOpen");
                Assert.Equal(0x10, Outs() & 0x10);
                Assert.True(Ui.WaitUntil(() => Ui.Get<Button>(plugin, "buttonLampOpen").Text == "Закрыть лампу"));

                // The yellow-arrow calibration runs the steps up to the atomization without heating and is no heat cycle.
                Ui.Call(plugin, "SetAbsorptionProgram", Program((Regime.Pyrolysis, 8000, 600), (Regime.Atomization, 1000, 2000), (Regime.Cleaning, 1000, 2500)));
                Click(plugin, "buttonCalibrationMeasurement");
                var sent = (AbsorptionProgram)Ui.Field(plugin, "currentExpositionAbsorptionProgram");
                Assert.Equal(new[] { Regime.Pyrolysis, Regime.Atomization }, sent.Steps.Cast<AbsorptionStep>().Select(st => st.Regime).ToArray());
                Assert.Equal(new uint[] { 5000, 1000 }, sent.Steps.Cast<AbsorptionStep>().Select(st => st.Time).ToArray());
                Assert.All(sent.Steps.Cast<AbsorptionStep>(), st => Assert.Equal(0, st.Temperature));
                Assert.Equal(5, DeviceCommand(118));
                Assert.True(Ui.WaitUntil(() => Status(plugin) == "Идёт процесс измерения"));
                Click(plugin, "buttonStop");
                using (new MessageBoxes())
                    Assert.True(Ui.WaitUntil(() => !(bool)Ui.Field(plugin, "isExpositionInProgress") && Status(plugin) == "Прибор готов к измерению"));
                Assert.Equal(0, GetConfig(plugin, "CuvetteCyclesUsed"));
            });
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            Run((host, plugin) =>
            {
                OnDialog("Settings", form =>
                {
                    // The heat-calibration page is taken out of the dialog at load; its fields still carry the values.
                    ((NumericUpDown)Ui.Field(form, "numMaxIntegral")).Value = 250;
                    ((NumericUpDown)Ui.Field(form, "numCoefT1")).Value = 2.5m;
                    ((NumericUpDown)Ui.Field(form, "numSpeedCoeffS0")).Value = 7;
                    Ui.Get<NumericUpDown>(form, "numCuvetteCyclesLifetime").Value = 500;
                    Ui.Get<CheckBox>(form, "checkBoxCuvetteCyclesMonitoring").Checked = true;
                    Ui.Get<CheckBox>(form, "checkBoxHideColumnPWMLimit").Checked = true;
                    Ui.Call(form, "buttonOK_Click", null, EventArgs.Empty);
                });
                Click(plugin, "buttonSettings");
                Assert.False(Ui.Get<DataGridView>(plugin, "gridSteps").Columns["ColumnPWMLimit"].Visible);
                // The step's PWM limit follows the new polynomial: 2.5 x 120 °C.
                Assert.Equal(300, Current(plugin).Steps[0].PWM_Limit);
            });
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var plugin = Ui.Show(host, Name);
                    Assert.Equal(250, GetConfig(plugin, "MaxIntegral"));
                    Assert.Equal(2.5m, GetConfig(plugin, "PWM_Coeff_T1"));
                    Assert.Equal(7m, GetConfig(plugin, "SpeedToPWM_Coeff_S0"));
                    Assert.Equal(500, GetConfig(plugin, "CuvetteCyclesLifetime"));
                    Assert.Equal(true, GetConfig(plugin, "CuvetteCyclesMonitoring"));
                    OnDialog("Settings", form =>
                    {
                        Assert.Equal(500, Ui.Get<NumericUpDown>(form, "numCuvetteCyclesLifetime").Value);
                        Ui.Call(form, "buttonCancel_Click", null, EventArgs.Empty);
                    });
                    Click(plugin, "buttonSettings");
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void DebugPanelTalksToTheDevice()
        {
            Run((host, plugin) =>
            {
                Click(plugin, "buttonDebug");
                Assert.True(Ui.Get<Control>(plugin, "tableDebugButtons").Visible);
                Ui.Call(plugin, "SetAbsorptionProgram", Program((Regime.Drying, 3000, 120), (Regime.Atomization, 500, 2000)));
                using (var boxes = new MessageBoxes())
                {
                    Click(plugin, "buttonTestReadStatus");
                    Assert.Contains(boxes.Texts, t => t.Contains("Raw status data") && t.Contains("0x"));
                    Click(plugin, "buttonTest");
                    Assert.Equal(1, Outs());
                    Click(plugin, "buttonTest");
                    Assert.Equal(0, Outs());
                    Click(plugin, "buttonTestSetTimeout");
                    Assert.Contains(boxes.Texts, t => t.Contains("Set delayed start timeout to 3 seconds"));
                    Assert.Equal(3, DeviceCommand(118));

                    Click(plugin, "buttonTestSendProgram");
                    Click(plugin, "buttonTestStart");
                    using (var device = Device()) Assert.Equal(TWorkStatus.Program, device.GetStatus().WorkStatus);
                    Click(plugin, "buttonTestStop");
                    using (var device = Device()) Assert.Equal(TWorkStatus.WaitingForMeasurement, device.GetStatus().WorkStatus);
                    Click(plugin, "buttonTestApplyAndStart");
                    using (var device = Device()) Assert.Equal(TWorkStatus.Program, device.GetStatus().WorkStatus);
                    Assert.True(Ui.WaitUntil(() => Status(plugin) == "Идёт процесс измерения"));
                    Click(plugin, "buttonTestStop");
                    Assert.True(Ui.WaitUntil(() => Status(plugin) == "Прибор готов к измерению"));
                }
            });
        }
        [Fact]
        public void AutoSamplerRunsThePlanWithYellowCalibrationAndSavesSpectraToTheTable()
        {
            Run((host, plugin) =>
            {
                AutoSamplerConfig(1, 2, 2);
                Ui.Call(plugin, "SetAbsorptionProgram", Program((Regime.Drying, 1000, 120), (Regime.Atomization, 500, 2000)));
                var form = OpenAutoSampler(plugin, "radioAutoSampler");
                Assert.Equal("Автоматический дозатор", form.Text);
                Ui.Call(form, "buttonCreatePlan_Click", null, EventArgs.Empty);
                Assert.Equal("Проба №1", Ui.Get<DataGridView>(form, "gridProbes").Rows[0].Cells["ColumnName"].Value);
                int automation = host.MiddleMan.TABLE_Automation_Get();
                int before = Parallels("Проба №1");
                using (var boxes = new MessageBoxes())
                {
                    Ui.Call(form, "buttonStart_Click", null, EventArgs.Empty);
                    Assert.True(host.MiddleMan.APPLICATION_IsMeasurementMode().Value);
                    Assert.True(Ui.WaitUntil(() => boxes.Texts.Any(t => t.Contains("успешно завершены")), 30000), string.Join("; ", boxes.Texts));
                }
                Assert.Equal(before + 2, Parallels("Проба №1"));
                Assert.Equal(2, GetConfig(plugin, "CuvetteCyclesUsed")); // the yellow runs without heating are no cycles
                Assert.False(host.MiddleMan.APPLICATION_IsMeasurementMode().Value);
                Assert.Equal(automation, host.MiddleMan.TABLE_Automation_Get());
            });
        }

        [Fact]
        public void AutoSamplerRunPausesAndStops()
        {
            Run((host, plugin) =>
            {
                AutoSamplerConfig(3, 1, 0);
                Ui.Call(plugin, "SetAbsorptionProgram", Program((Regime.Drying, 1000, 120), (Regime.Atomization, 500, 2000)));
                var form = OpenAutoSampler(plugin, "radioAutoSampler");
                Ui.Call(form, "buttonStart_Click", null, EventArgs.Empty); // no plan yet: nothing starts
                Assert.False(host.MiddleMan.APPLICATION_IsMeasurementMode().Value);
                Ui.Call(form, "buttonCreatePlan_Click", null, EventArgs.Empty);
                var grid = Ui.Get<DataGridView>(form, "gridProbes");
                var probes = (System.Collections.IList)Ui.Field(form, "probeList");
                Ui.Call(form, "gridProbes_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["ColumnType"].Index, 0));
                Assert.Equal("Specimen", probes[0].GetType().GetField("Type").GetValue(probes[0]).ToString());
                Ui.Call(form, "gridProbes_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["ColumnType"].Index, 0));
                Assert.Equal("Probe", probes[0].GetType().GetField("Type").GetValue(probes[0]).ToString());
                Ui.Call(form, "buttonStart_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => Ui.Get<Label>(form, "labelAutoStatus").Text == "Автодозатор работает"));
                Ui.Call(form, "buttonPause_Click", null, EventArgs.Empty);
                Assert.Equal("Продолжить", Ui.Get<Button>(form, "buttonStart").Text);
                Assert.False(host.MiddleMan.APPLICATION_IsMeasurementMode().Value);
                Ui.Call(form, "buttonStart_Click", null, EventArgs.Empty);
                Assert.Equal("Исполняется", Ui.Get<Button>(form, "buttonStart").Text);
                Ui.Call(form, "buttonStop_Click", null, EventArgs.Empty);
                Assert.Equal("Запустить", Ui.Get<Button>(form, "buttonStart").Text);
                Assert.Equal("-", Ui.Get<Label>(form, "labelAutoStatus").Text);
                Assert.False(host.MiddleMan.APPLICATION_IsMeasurementMode().Value);
            });
        }

        [Fact]
        public void SemiAutomaticModeAsksForEachProbe()
        {
            Run((host, plugin) =>
            {
                AutoSamplerConfig(1, 1, 0);
                Ui.Call(plugin, "SetAbsorptionProgram", Program((Regime.Drying, 1000, 120), (Regime.Atomization, 500, 2000)));
                var form = OpenAutoSampler(plugin, "radioSemiAutomatic");
                Assert.Equal("Полуавтоматические измерения", form.Text);
                Assert.Equal(2, Ui.Get<TabControl>(form, "tabControlMain").TabPages.Count);
                Ui.Call(form, "buttonCreatePlan_Click", null, EventArgs.Empty);
                int before = Parallels("Проба №1");
                AnswerOK("Введите в кювету пробу №1");
                AnswerOK("успешно завершены");
                Ui.Call(form, "buttonStart_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => Parallels("Проба №1") == before + 1 && !(bool)Ui.Call(form, "get_IsAutoInProgress"), 15000));
            });
        }

        /// <summary>The manual tab (015's and 034's forms alike, 0.126 ml a dispenser step): reset, down, up, a slot, take and give.</summary>
        internal static void MoveManually(Form form)
        {
            Ui.Call(form, "buttonReset_Click", null, EventArgs.Empty);
            Assert.True(Ui.WaitUntil(SamplerIdle));
            Ui.Call(form, "buttonMoveDown_Click", null, EventArgs.Empty);
            Assert.NotEqual(0, SamplerStatus() & 32); // the manipulator goes down
            Assert.True(Ui.WaitUntil(SamplerIdle));
            Assert.True(Needle() > 0);
            Ui.Call(form, "buttonMoveUp_Click", null, EventArgs.Empty);
            Assert.True(Ui.WaitUntil(SamplerIdle));
            Assert.Equal(0, Needle());
            Ui.Get<NumericUpDown>(form, "numManualPosition").Value = 5;
            Ui.Call(form, "buttonManualSetPosition_Click", null, EventArgs.Empty);
            Assert.NotEqual(0, SamplerStatus() & 128); // the carousel turns
            Assert.True(Ui.WaitUntil(SamplerIdle));
            Ui.Get<NumericUpDown>(form, "numManualProbeTakeVolume").Value = 12.6m;
            Assert.Equal(100, Ui.Get<NumericUpDown>(form, "numManualProbeTakeSteps").Value); // 0.126 мкл a step
            Ui.Call(form, "buttonManualProbeTake_Click", null, EventArgs.Empty);
            Assert.NotEqual(0, SamplerStatus() & 64); // the dispenser takes
            Assert.True(Ui.WaitUntil(SamplerIdle));
            Ui.Get<NumericUpDown>(form, "numManualProbeGiveSteps").Value = 100;
            Ui.Call(form, "buttonManualProbeGive_Click", null, EventArgs.Empty);
            Assert.NotEqual(0, SamplerStatus() & 64);
            Assert.True(Ui.WaitUntil(SamplerIdle));
        }

        [Fact]
        public void ManualTabMovesTheAutoSampler()
        {
            Run((host, plugin) =>
            {
                AutoSamplerConfig(1, 1, 0);
                MoveManually(OpenAutoSampler(plugin, "radioAutoSampler"));
            });
        }

        /// <summary>The calibration tab (015's and 034's forms alike): needle depth read at the burning slot, a new depth written and used at the cleaning slot, the shift.</summary>
        internal static void CalibrateNeedleDepthAndShift(Form form)
        {
            Ui.Call(form, "buttonCalibrateVerticalPositionBurning_Click", null, EventArgs.Empty);
            Assert.True(Ui.WaitUntil(SamplerIdle));
            var write = Ui.Get<Button>(form, "buttonWriteCalibrationPosition");
            Assert.False(write.Enabled);
            Ui.Call(form, "buttonReadVerticalPosition_Click", null, EventArgs.Empty);
            Assert.Equal(Needle(), Ui.Get<NumericUpDown>(form, "numReadValue").Value);
            Assert.True(write.Enabled);
            Ui.Get<NumericUpDown>(form, "numReadValue").Value = 700;
            Ui.Call(form, "buttonWriteVerticalPosition_Click", null, EventArgs.Empty);
            Ui.Call(form, "buttonCalibrateCarousel_Click", null, EventArgs.Empty);
            Assert.True(Ui.WaitUntil(SamplerIdle));
            Ui.Call(form, "buttonCalibrateVerticalPositionCleaning_Click", null, EventArgs.Empty);
            Assert.True(Ui.WaitUntil(SamplerIdle));
            Assert.Equal(700, Needle());
            Ui.Get<NumericUpDown>(form, "numHorizontalShift").Value = 500;
            Ui.Call(form, "buttonSetShift_Click", null, EventArgs.Empty);
            Assert.NotEqual(0, SamplerStatus() & 16); // the carriage moves
            Ui.Call(form, "buttonReset_Click", null, EventArgs.Empty);
            Assert.True(Ui.WaitUntil(SamplerIdle));
            using (var device = Device()) device.AutoSampler_SetVerticalPosition(1000);
        }

        [Fact]
        public void CalibrationTabSetsTheNeedleDepthAndShift()
        {
            Run((host, plugin) =>
            {
                AutoSamplerConfig(1, 1, 0);
                CalibrateNeedleDepthAndShift(OpenAutoSampler(plugin, "radioAutoSampler"));
            });
        }

        [Fact]
        public void DilutionSeriesRunsAfterTheDiluentPrompt()
        {
            Run((host, plugin) =>
            {
                AutoSamplerConfig(1, 1, 0);
                var form = OpenAutoSampler(plugin, "radioAutoSampler");
                var start = Ui.Get<Button>(form, "buttonDilution_Start");
                Ui.Get<NumericUpDown>(form, "numDilutionPointsCount").Value = 2;
                Ui.Get<NumericUpDown>(form, "numDilutionCmin").Value = 0.01m;
                Ui.Get<NumericUpDown>(form, "numDilutionCmax").Value = 10;
                Assert.True(Ui.Get<Label>(form, "labelDilutionWarning_FactorQIsTooBig").Visible); // q = 1000
                Assert.False(start.Enabled);
                Ui.Get<NumericUpDown>(form, "numDilutionCmin").Value = 1;
                Ui.Get<NumericUpDown>(form, "numDilutionPointsCount").Value = 3;
                Assert.True(start.Enabled);

                AnswerOK("Долейте разбавитель");
                Ui.Call(form, "buttonDilution_Start_Click", null, EventArgs.Empty);
                Assert.Equal("Прервать приготовление растворов", start.Text);
                Assert.Equal(3, Ui.Get<NumericUpDown>(form, "numProbesCount").Value);
                var queue = (System.Collections.ICollection)Ui.Field(Ui.Field(form, "autoSamplerDevice"), "queue");
                int commands = queue.Count;
                Assert.True(Ui.WaitUntil(() => queue.Count < commands - 4, 8000)); // past the prompt, moving
                Ui.Call(form, "buttonDilution_Start_Click", null, EventArgs.Empty); // break off: the needle goes up
                Assert.True(Ui.WaitUntil(() => start.Text != "Прервать приготовление растворов"));
                Assert.True(Ui.WaitUntil(SamplerIdle));
                Assert.Equal(0, Needle());
            });
        }
    }
}
