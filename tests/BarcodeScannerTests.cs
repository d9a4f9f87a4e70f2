using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AtomNET;
using Xunit;

namespace Tests
{
    public class BarcodeScannerTests
    {
        private const string Name = "BarcodeScanner";
        private static string ConfigPath => Path.Combine(Application.StartupPath, "ini", "NET_BarcodeScanner.xml");

        private static void Enter(Control plugin, string code)
        {
            var box = Ui.Get<TextBox>(plugin, "textBoxBarcodeRead");
            box.SelectedText = code;    // typed as keys: replaces the selection, else goes in at the caret
            Ui.Call(plugin, "textBoxBarcodeRead_KeyPress", box, new KeyPressEventArgs('\r'));
        }

        private static int Parallels(string probeName)
        {
            var probe = new MiddleMan().DATAITEM_GetFirstProbeByName(probeName, true);
            return probe == null ? -1 : MiddleMan.Doc.Find(probe.ID).Parallels.Count;
        }

        [Fact]
        public void HostListsThePluginAndShowsItsLabelledPanel()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var plugin = host.Find(Name);
                    Assert.Equal("Сканер штрихкодов", plugin.ATOM_Plugin_GetExternalName());
                    Assert.NotNull(plugin.ATOM_Icon_GetIcon());
                    Ui.Show(host, Name);
                    Assert.True(plugin.Visible);
                    Assert.True(Ui.Get<TextBox>(plugin, "textBoxBarcodeRead").Focused, "a keyboard scanner's code goes to the field");
                    foreach (var name in new[] { "label1", "checkBoxStartMeasurement", "checkBoxCloseOnMeasurementFinish", "checkBoxUseSerialPort", "buttonCOMPortSettings", "buttonBarcodeConfiguration" })
                        Assert.False(string.IsNullOrEmpty(Ui.Get<Control>(plugin, name).Text), name);
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void TypedCodeBecomesProbeMeasuredThenPanelCloses()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var plugin = Ui.Show(host, Name);
                    int automation = host.MiddleMan.TABLE_Automation_Get();
                    Enter(plugin, "WEDGE-1");
                    Assert.True(Ui.WaitUntil(() => !plugin.Visible), "the panel closes after the measurement");
                    Assert.Equal(1, Parallels("WEDGE-1"));
                    Assert.Equal(automation, host.MiddleMan.TABLE_Automation_Get());

                    // A second read of the same code adds a parallel to the same probe.
                    host.ShowPlugin(plugin);
                    Enter(plugin, "WEDGE-1");
                    Assert.True(Ui.WaitUntil(() => !plugin.Visible));
                    Assert.Equal(2, Parallels("WEDGE-1"));
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void UncheckedOptionsNeitherMeasureNorClose()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var plugin = Ui.Show(host, Name);
                    Ui.Get<CheckBox>(plugin, "checkBoxCloseOnMeasurementFinish").Checked = false;
                    Enter(plugin, "WEDGE-OPEN");
                    Assert.True(Ui.WaitUntil(() => Parallels("WEDGE-OPEN") == 1));
                    Ui.Pump(200);
                    Assert.True(plugin.Visible);
                    Enter(plugin, "WEDGE-NEXT");
                    Assert.True(Ui.WaitUntil(() => Parallels("WEDGE-NEXT") == 1), "the next code replaces the last one");

                    Ui.Get<CheckBox>(plugin, "checkBoxStartMeasurement").Checked = false;
                    Enter(plugin, "WEDGE-NONE");
                    Ui.Pump(500);
                    Assert.Equal(-1, Parallels("WEDGE-NONE"));
                    Ui.Get<CheckBox>(plugin, "checkBoxStartMeasurement").Checked = true;
                    Ui.Get<CheckBox>(plugin, "checkBoxCloseOnMeasurementFinish").Checked = true;
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void EmptyCodeIsReportedAndNothingMeasured()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                using (var boxes = new MessageBoxes())
                {
                    try
                    {
                        var plugin = Ui.Show(host, Name);
                        Enter(plugin, "");
                        Assert.True(Ui.WaitUntil(() => boxes.Texts.Count > 0));
                        Assert.Contains("Пустое имя пробы", boxes.Texts[0]);
                        Ui.Pump(500);
                        Assert.Equal(-1, Parallels(""));
                        Assert.True(plugin.Visible);
                    }
                    finally { host.Close(); }
                }
            });
        }

        [Fact]
        public void SettingsAreSavedOnUnloadAndReadBack_DamagedFileReplaced()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                var plugin = Ui.Show(host, Name);
                Ui.Get<CheckBox>(plugin, "checkBoxCloseOnMeasurementFinish").Checked = false;
                host.Close();
                var xml = new XmlDocument();
                xml.Load(ConfigPath);
                Assert.Equal("False", xml.SelectSingleNode("/root/settings/close_after_measurement").InnerText);

                host = Ui.StartHost();
                plugin = Ui.Show(host, Name);
                Assert.False(Ui.Get<CheckBox>(plugin, "checkBoxCloseOnMeasurementFinish").Checked);
                host.Close();

                File.WriteAllText(ConfigPath, "<root><version>0.01</version>");
                using (var boxes = new MessageBoxes())
                {
                    host = Ui.StartHost();
                    plugin = Ui.Show(host, Name);
                    Assert.True(Ui.WaitUntil(() => boxes.Texts.Count > 0));
                    Assert.Contains("Не удалось загрузить файл конфигурации", boxes.Texts[0]);
                    Assert.True(Ui.Get<CheckBox>(plugin, "checkBoxCloseOnMeasurementFinish").Checked, "defaults after a damaged file");
                    host.Close();
                }
                xml.Load(ConfigPath);
                Assert.Equal("True", xml.SelectSingleNode("/root/settings/close_after_measurement").InnerText);
            });
        }

        [Fact]
        public void CodeFromVirtualSerialPortIsHandledLikeTypedOne()
        {
            string dir = Environment.CurrentDirectory;
            var socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={dir}/COM7 pty,raw,echo=0,link={dir}/scanner7") { UseShellExecute = false });
            try
            {
                Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(dir, "scanner7")), 5000), "socat made the port pair");
                Ui.Run(() =>
                {
                    var host = Ui.StartHost();
                    try
                    {
                        var plugin = Ui.Show(host, Name);
                        var portConfig = Ui.Field(Ui.Field(plugin, "config"), "SerialPortConfig");
                        portConfig.GetType().GetProperty("PortIndex").SetValue(portConfig, 99);
                        Ui.Get<CheckBox>(plugin, "checkBoxUseSerialPort").Checked = true;
                        var error = Ui.Get<Label>(plugin, "labelSerialPortError");
                        Assert.True(error.Visible);
                        Assert.Equal("Порт не удалось открыть, измените настройки", error.Text);

                        Ui.Get<CheckBox>(plugin, "checkBoxUseSerialPort").Checked = false;
                        portConfig.GetType().GetProperty("PortIndex").SetValue(portConfig, 7);
                        Ui.Get<CheckBox>(plugin, "checkBoxUseSerialPort").Checked = true;
                        Assert.False(error.Visible, error.Text);

                        File.WriteAllText(Path.Combine(dir, "scanner7"), "SERIAL-1");
                        Assert.True(Ui.WaitUntil(() => Ui.Get<TextBox>(plugin, "textBoxBarcodeRead").Text == "SERIAL-1"));
                        Assert.True(Ui.WaitUntil(() => Parallels("SERIAL-1") == 1));
                        Ui.Get<CheckBox>(plugin, "checkBoxUseSerialPort").Checked = false;
                    }
                    finally { host.Close(); }
                });
            }
            finally { socat.Kill(); }
        }
    }
}
