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
                Assert.Single(Directory.GetFiles(logs));
                var plots = MiddleMan.Doc.CurrentSpectrum.Storage.Items.OfType<PlotForStorage_Net>().ToList();
                Assert.Contains(plots, p => p.Name == "Absorption.Temperature.Atomization" && p.Points.Any(pt => pt.Y > 300));
                string spd = new MiddleMan().STORAGE_GetXML_FromCurrentStorage((int)StorageType.Spectr);
                Assert.Contains("absorption_spectrometer", spd);
                Assert.Contains("Тест", spd);
            });
        }
    }
}
