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
    /// <summary>034 "Абсорбционный спектрометр" (the older plug-in) as the host loads it, on the simulated furnace.</summary>
    public class AbsorptionSpectrometerTests
    {
        private const string Name = "AbsorptionSpectrometer_v2";

        private static string Ini(string file) => Path.Combine(Application.StartupPath, "ini", file);

        private static AbsorptionDevice Device() => new AbsorptionDevice(IDevice.Handle);

        private static string Status(Control plugin) => Ui.Get<Label>(plugin, "labelStatus").Text;

        private static void Click(Control plugin, string button) => Ui.Call(plugin, button + "_Click", null, EventArgs.Empty);

        private static AbsorptionProgram Current(Control plugin) => (AbsorptionProgram)Ui.Field(plugin, "absorptionProgram");

        private static void SetConfig(Control plugin, string field, object value)
        {
            object config = Ui.Field(plugin, "config");
            config.GetType().GetField(field).SetValue(config, value);
        }

        private static AbsorptionProgram Program(params (Regime regime, uint ms, ushort temperature)[] steps)
        {
            var program = new AbsorptionProgram { Title = "Тест" };
            foreach (var s in steps)
                program.Steps.Add(new AbsorptionStep { Regime = s.regime, Time = s.ms, Temperature = s.temperature });
            return program;
        }

        private static void Run(Action<HostForm, AtomPluginNetBaseClass> body)
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (var device = Device()) { device.Stop(); device.SetOuts(0); device.SetLamp(false); }
                    File.Delete(Ini("Absorption-LastProgram.progx"));
                    File.Delete(Ini("AbsorptionSpectrometer_v2.xml"));
                    var plugin = Ui.Show(host, Name);
                    Assert.True(Ui.WaitUntil(() => Status(plugin) == "Прибор готов к измерению"), Status(plugin));
                    body(host, plugin);
                }
                finally
                {
                    host.Close();
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "AutoSampler").ToList())
                        form.Dispose();
                }
            });
        }

        [Fact]
        public void MeasurementCollectsTheTemperatureLogAndWritesItIntoTheSpectrum()
        {
            Run((host, plugin) =>
            {
                SetConfig(plugin, "AttachTemperatureToSpectrum", true);
                SetConfig(plugin, "SaveRawDataLogs", true);
                Ui.Call(plugin, "SetAbsorptionProgram", Program((Regime.Drying, 1000, 120), (Regime.Atomization, 1500, 2000)));
                string logs = Path.Combine(Application.StartupPath, "data", "raw_data");
                if (Directory.Exists(logs)) Directory.Delete(logs, true);
                using (var boxes = new MessageBoxes())
                {
                    Click(plugin, "buttonStartMeasurement");
                    Assert.True(Ui.WaitUntil(() => Status(plugin) == "Идёт процесс измерения"));
                    Assert.True(Ui.WaitUntil(() => Status(plugin) == "Прибор готов к измерению" && !(bool)Ui.Field(plugin, "isExpositionInProgress")));
                    Assert.Empty(boxes.Texts);
                }
                // The log file of the run, the atomization plot and the program in the spectrum.
                // The heat cycle is counted in the saved config, not only in memory.
                Assert.Contains("<cuvette_cycles_used>1</cuvette_cycles_used>", File.ReadAllText(Ini("AbsorptionSpectrometer_v2.xml")));
                Assert.Single(Directory.GetFiles(logs));
                var plots = MiddleMan.Doc.CurrentSpectrum.Storage.Items.OfType<PlotForStorage_Net>().ToList();
                Assert.Contains(plots, p => p.Name == "Absorption.Temperature.Atomization" && p.Points.Any(pt => pt.Y > 300));
                string spd = new MiddleMan().STORAGE_GetXML_FromCurrentStorage((int)StorageType.Spectr);
                Assert.Contains("absorption_spectrometer", spd);
                Assert.Contains("Тест", spd);
            });
        }

        private static DataGridViewCellValidatingEventArgs Validate(Control plugin, string column, int row, string value)
        {
            var grid = Ui.Get<DataGridView>(plugin, "gridSteps");
            var e = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { grid.Columns[column].Index, row, value }, null);
            Ui.Call(plugin, "gridSteps_CellValidating", grid, e);
            return e;
        }

        [Fact]
        public void EditorBoundsGasFlowsAndLimitlessProgramsAndSavesProgx()
        {
            Run((host, plugin) =>
            {
                var grid = Ui.Get<DataGridView>(plugin, "gridSteps");
                Ui.Get<CheckBox>(plugin, "checkBoxEditSteps").Checked = true;
                using (var boxes = new MessageBoxes())
                {
                    // Internal gas flow above its bound is refused; "program without limits" lets it and the temperature pass.
                    Assert.True(Validate(plugin, "ColumnGasFlowInternal", 0, "2").Cancel);
                    Assert.True(Validate(plugin, "ColumnTemperature", 0, "5000").Cancel);
                    Ui.Pump(200);
                    Assert.Contains(boxes.Texts, t => t.Contains("не может быть больше 1"));
                    SetConfig(plugin, "ProgramWithoutLimits", true);
                    Assert.False(Validate(plugin, "ColumnGasFlowInternal", 0, "2").Cancel);
                    Assert.True(Validate(plugin, "ColumnTemperature", 0, "5000").Cancel);
                    Assert.False(Validate(plugin, "ColumnTemperature", 0, "10").Cancel);
                }
                grid.Rows[0].Cells["ColumnGasFlowInternal"].Value = "0.5";
                Assert.Equal(0.5m, Current(plugin).Steps[0].GasFlow_1_Internal);

                // A saved .progx keeps the gas flows (format 4).
                string saved = Path.Combine(Application.StartupPath, "Templates", "AbsorptionPrograms", "Газы.progx");
                Directory.CreateDirectory(Path.GetDirectoryName(saved));
                Ui.Call(plugin, "SaveAbsorptionProgramToFile", Current(plugin), saved);
                Assert.Contains("<version>4</version>", File.ReadAllText(saved));
                var loaded = (AbsorptionProgram)plugin.GetType().GetMethod("LoadAbsorptionProgramFromFile", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { saved });
                Assert.Equal(0.5m, loaded.Steps[0].GasFlow_1_Internal);
                File.Delete(saved);
            });
        }

        [Fact]
        public void LampGasFlowsCuvetteHighlightAndDebugLog()
        {
            Run((host, plugin) =>
            {
                Assert.Contains("включение лампы запрещено", Ui.Get<Label>(plugin, "labelLampStatus").Text);
                Click(plugin, "buttonTestLampOn");
                Assert.True(Ui.WaitUntil(() => Ui.Get<Label>(plugin, "labelLampStatus").Text.Contains("лампа включена")));
                Click(plugin, "buttonTestLampOff");
                Assert.True(Ui.WaitUntil(() => Ui.Get<Label>(plugin, "labelLampStatus").Text.Contains("запрещено")));
                Assert.NotEqual("-", Ui.Get<Label>(plugin, "labelGasFlow0").Text);

                // The highlight sets OUT bit 3 and asks the host for the camera plug-in; a second press clears it.
                Click(plugin, "buttonCuvetteViewHighlight");
                using (var device = Device()) Assert.Equal(0x08, device.GetOuts() & 0x08);
                Assert.True(Ui.WaitUntil(() => ((byte)Ui.Field(plugin, "deviceCurrentOuts") & 0x08) != 0));
                Click(plugin, "buttonCuvetteViewHighlight");
                using (var device = Device()) Assert.Equal(0, device.GetOuts() & 0x08);

                using (var boxes = new MessageBoxes())
                {
                    Click(plugin, "buttonDebugReadLog");
                    Assert.Contains(boxes.Texts, t => t.Contains("Successfully got:"));
                }
            });
        }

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

        [Fact]
        public void SettingsDialogChangesAndSavesTheConfig()
        {
            Run((host, plugin) =>
            {
                OnDialog("Settings", form =>
                {
                    Assert.True(((CheckBox)Ui.Field(form, "checkBoxAttachTemperatureToSpectrum")).Checked);
                    ((CheckBox)Ui.Field(form, "checkBoxSaveRawDataLogs")).Checked = true;
                    ((NumericUpDown)Ui.Field(form, "numMaxIntegral")).Value = 250;
                    ((Button)Ui.Field(form, "buttonOK")).PerformClick();
                });
                Click(plugin, "buttonSettings");
                object config = Ui.Field(plugin, "config");
                Assert.True((bool)config.GetType().GetField("SaveRawDataLogs").GetValue(config));
                Assert.Equal(250, config.GetType().GetField("MaxIntegral").GetValue(config));
                Assert.Contains("250", File.ReadAllText(Ini("AbsorptionSpectrometer_v2.xml")));
            });
        }

        private static object CyclesUsed(Control plugin) => Ui.Field(plugin, "config").GetType().GetField("CuvetteCyclesUsed").GetValue(Ui.Field(plugin, "config"));

        [Fact]
        public void YellowCalibrationRunsTheStepsUpToAtomizationWithoutHeating()
        {
            Run((host, plugin) =>
            {
                Ui.Call(plugin, "SetAbsorptionProgram", Program((Regime.Pyrolysis, 8000, 600), (Regime.Atomization, 1000, 2000), (Regime.Cleaning, 1000, 2500)));
                object cycles = CyclesUsed(plugin);
                Click(plugin, "buttonCalibrationMeasurement");
                var sent = (AbsorptionProgram)Ui.Field(plugin, "currentExpositionAbsorptionProgram");
                Assert.Equal(new[] { Regime.Pyrolysis, Regime.Atomization }, sent.Steps.Cast<AbsorptionStep>().Select(st => st.Regime).ToArray());
                Assert.Equal(new uint[] { 5000, 1000 }, sent.Steps.Cast<AbsorptionStep>().Select(st => st.Time).ToArray());
                Assert.All(sent.Steps.Cast<AbsorptionStep>(), st => Assert.Equal(0, st.Temperature));
                Assert.True(Ui.WaitUntil(() => Status(plugin) == "Идёт процесс измерения"));
                Click(plugin, "buttonStop");
                using (new MessageBoxes())
                    Assert.True(Ui.WaitUntil(() => !(bool)Ui.Field(plugin, "isExpositionInProgress") && Status(plugin) == "Прибор готов к измерению"));
                Assert.Equal(cycles, CyclesUsed(plugin)); // no heat cycle
            });
        }

        /// <summary>Opens the autosampler window through the mode chooser (the autosampler itself).</summary>
        private static Form OpenAutoSampler(Control plugin)
        {
            OnDialog("FormAutoModeChooser", chooser =>
            {
                ((RadioButton)Ui.Field(chooser, "radioAutoSampler")).Checked = true;
                ((Button)Ui.Field(chooser, "buttonOK")).PerformClick();
            });
            Click(plugin, "buttonAutoSampler");
            var form = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "AutoSampler");
            Ui.Pump(300);
            return form;
        }

        [Fact]
        public void AutoSamplerManualAndCalibrationTabsDriveTheDevice()
        {
            Run((host, plugin) =>
            {
                AbsorptionSpectrometer2020Tests.AutoSamplerConfig(1, 1, 0);
                var form = OpenAutoSampler(plugin);
                var error = Ui.Get<Label>(form, "labelStatusError");
                AbsorptionSpectrometer2020Tests.MoveManually(form);
                Assert.Equal(string.Empty, error.Text);
                // More than the syringe holds is refused by the device class and shown in the status line.
                Ui.Get<NumericUpDown>(form, "numManualProbeTakeSteps").Value = 1600;
                Ui.Call(form, "buttonManualProbeTake_Click", null, EventArgs.Empty);
                Assert.Contains("1550", error.Text);
                Assert.Equal(0, AbsorptionSpectrometer2020Tests.SamplerStatus());

                // Calibration tab: lower at the burning slot, read the needle, write a new depth, use it at the cleaning slot.
                AbsorptionSpectrometer2020Tests.CalibrateNeedleDepthAndShift(form);
                Assert.Equal(string.Empty, error.Text);
            });
        }

        [Fact]
        public void AutoSamplerChecksCuvetteCyclesRunsThePlanAndTogglesItsStatusPanel()
        {
            Run((host, plugin) =>
            {
                File.WriteAllText(Ini("AutoSampler.xml"), "<main><version>5</version><calibration><mode>0</mode></calibration>" +
                    "<cleaning><volume>0</volume><count>0</count></cleaning><measurement><probes>1</probes><parallels>1" +
                    "</parallels><probe_volume>5</probe_volume><use_custom_programs>0</use_custom_programs></measurement><settings>" +
                    "<probe_taking_extra_steps>0</probe_taking_extra_steps><sleep_time_in_ms_after_giving_probe_command>0</sleep_time_in_ms_after_giving_probe_command>" +
                    "<show_device_status>1</show_device_status></settings><conversion><dispenser_volume_in_ml_of_one_step>0.126</dispenser_volume_in_ml_of_one_step></conversion></main>");
                Ui.Call(plugin, "SetAbsorptionProgram", Program((Regime.Drying, 1000, 120), (Regime.Atomization, 500, 2000)));
                var form = OpenAutoSampler(plugin);
                Assert.True(Ui.Get<TableLayoutPanel>(form, "tableStatus").Visible);
                Ui.Call(form, "buttonShowStatus_Click", null, EventArgs.Empty);
                Assert.False(Ui.Get<TableLayoutPanel>(form, "tableStatus").Visible);
                Ui.Call(form, "buttonCreatePlan_Click", null, EventArgs.Empty);

                // The cuvette would pass its lifetime: the warning is not confirmed, nothing starts.
                SetConfig(plugin, "CuvetteCyclesMonitoring", true);
                SetConfig(plugin, "CuvetteCyclesLifetime", 0);
                using (var boxes = new MessageBoxes())
                {
                    Ui.Call(form, "buttonStart_Click", null, EventArgs.Empty);
                    Assert.Contains(boxes.Texts, t => t.Contains("количество циклов нагрева превысит 0"));
                    Assert.False((bool)Ui.Call(form, "get_IsAutoInProgress"));
                }
                SetConfig(plugin, "CuvetteCyclesMonitoring", false);
                using (var boxes = new MessageBoxes())
                {
                    Ui.Call(form, "buttonStart_Click", null, EventArgs.Empty);
                    Assert.True((bool)Ui.Call(form, "get_IsAutoInProgress"));
                    Assert.True(Ui.WaitUntil(() => boxes.Texts.Any(t => t.Contains("успешно завершены")), 30000), string.Join("; ", boxes.Texts));
                }
                Assert.NotNull(MiddleMan.Doc.CurrentSpectrum);
            });
        }
    }
}
