using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AtomHost;
using AtomNET;
using HardwareDevices;
using Xunit;

namespace Tests
{
    /// <summary>Answers what the plug-in shows: message boxes by the button text given, its own dialogs by a handler.</summary>
    internal sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public readonly List<string> Forms = new List<string>();
        public string Button = "Yes";
        public Action<Form> Other;
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        private readonly Timer _timer = new Timer { Interval = 50 };

        public Dialogs()
        {
            _timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !_seen.Add(form)) continue;
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        Texts.Add(form.Text + ": " + form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(form));
                        var button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == Button);
                        if (button != null) button.PerformClick(); else form.Close();
                    }
                    else
                    {
                        Forms.Add(form.GetType().Name);
                        // Later, so that a dialog opened from the handler runs its own loop outside this tick.
                        form.BeginInvoke(new Action(() => Other?.Invoke(form)));
                    }
                }
            };
            _timer.Start();
        }

        public static void Click(Form form, string button) => Ui.Get<Button>(form, button).PerformClick();

        public void Dispose() => _timer.Dispose();
    }

    public class ProbeChangerTests
    {
        private const string Name = "ProbeChanger";
        private const string ReadyText = "Прибор готов к работе";
        private static readonly GeneratorDevice Device = new GeneratorDevice();

        private static string State(Control plugin) => Ui.Get<Label>(plugin, "labelState").Text;

        /// <summary>Waits for the carousel; calibrates it through "fix error" when it is not calibrated.</summary>
        private static void Ready(Control plugin, Dialogs dialogs)
        {
            if (Ui.WaitUntil(() => State(plugin) == ReadyText, 3000)) return;
            dialogs.Button = "Yes";
            Ui.Call(plugin, "buttonFixError_Click", null, EventArgs.Empty);
            Assert.True(Ui.WaitUntil(() => State(plugin) == ReadyText, 10000), State(plugin));
        }

        private static void RunShown(Action<HostForm, AtomPluginNet.AtomPluginNetBaseClass, Dialogs> body)
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                using (var dialogs = new Dialogs())
                {
                    try
                    {
                        var plugin = Ui.Show(host, Name);
                        Ready(plugin, dialogs);
                        body(host, plugin, dialogs);
                    }
                    finally { host.Close(); }
                }
            });
        }

        private static dynamic Positions(Control plugin) => Ui.Field(plugin, "positionHelper");
        private static Label Mark(Control plugin, string name) => Ui.Get<Label>(plugin, name);
        private static int[] DevicePosition() { var p = Device.GetPosition2D(); return new[] { p.Top, p.Bottom }; }

        [Fact]
        public void StatusIsPolled_ErrorShownAndFixedByCalibration()
        {
            RunShown((host, plugin, dialogs) =>
            {
                Assert.Equal("Карусельный штатив", plugin.ATOM_Plugin_GetExternalName());
                Assert.Equal(DevicePosition()[0].ToString(), Mark(plugin, "markTop1").Text);
                Assert.Equal(DevicePosition()[1].ToString(), Mark(plugin, "mark1").Text);

                // Turning with the gauge in: the device reports error 1 and loses its position.
                Assert.True(Device.MoveGauge(true));
                Ui.Pump(700);
                Assert.False(Device.SetPosition2D(new GeneratorDevicePosition(3, 3)));
                Assert.True(Ui.WaitUntil(() => State(plugin) == "Прибор находится в состоянии ошибки (код: 1)", 1000), State(plugin));
                Assert.True(Ui.Get<Button>(plugin, "buttonFixError").Visible);
                Assert.Equal("–", Mark(plugin, "mark1").Text);
                Assert.Equal(Color.DarkRed, Ui.Get<Control>(plugin, "tableStatus").BackColor);

                Ui.Call(plugin, "buttonFixError_Click", null, EventArgs.Empty);
                Assert.Contains(dialogs.Texts, t => t.StartsWith("Калибровка вращения"));
                Assert.True(Ui.WaitUntil(() => State(plugin) == ReadyText, 10000), State(plugin));
                Assert.False(Device.GetCarouselStatus().GaugeIsIn);
                Assert.Equal(new[] { 1, 1 }, DevicePosition());
                Assert.Equal(Color.FromArgb(255, 192, 128), Mark(plugin, "mark1").BackColor);
                Assert.False(Ui.Get<Button>(plugin, "buttonFixError").Visible);
            });
        }

        [Fact]
        public void ProbeListEditsAreSavedInTheDocumentAndRestoredWhenItIsOpenedAgain()
        {
            RunShown((host, plugin, dialogs) =>
            {
                var mm = host.MiddleMan;
                MiddleMan.NewDocument();
                var document = mm.MAIN_GetCurrentDocument();
                var grid = Ui.Get<DataGridView>(plugin, "gridProbes");
                Func<string[]> names = () => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
                Assert.Equal(Enumerable.Range(1, 12).Select(i => "Проба " + i), names());

                mm.MAIN_DocumentSetModifiedFlag(false);
                Ui.Call(plugin, "buttonProbeListAdd_Click", null, EventArgs.Empty);
                Assert.Equal("Новая проба", names()[12]);
                Assert.True(MiddleMan.Doc.Modified);
                Ui.Call(plugin, "buttonProbeListUp_Click", null, EventArgs.Empty);
                Assert.Equal("Новая проба", names()[11]);
                Ui.Call(plugin, "buttonProbeListDown_Click", null, EventArgs.Empty);
                Assert.Equal("Новая проба", names()[12]);
                grid[1, 12].Value = "Сталь-1";
                Ui.Call(plugin, "gridProbes_CellEndEdit", grid, new DataGridViewCellEventArgs(1, 12));
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                Ui.Call(plugin, "buttonProbeListRemove_Click", null, EventArgs.Empty);
                var edited = names();
                Assert.Equal(12, edited.Length);
                Assert.Equal(new[] { "Проба 2", "Сталь-1" }, new[] { edited[0], edited[11] });

                byte[] saved = null;
                Assert.True(mm.SERIALIZER_LoadFromCurrentDocument(ref saved, GeneratorDevice.ISTORAGE_TAG_CAROUSEL_FILE_OPTIONS));
                MiddleMan.NewDocument();
                Assert.Equal("Проба 1", names()[0]);
                mm.MAIN_SetCurrentDocument(document);
                Assert.Equal(edited, names());

                // From the table: the empty probes of the document; a rename goes to the document's probe.
                int id = mm.TABLE_Add_Probe("Из таблицы");
                Ui.Call(plugin, "buttonProbeListFromTable_Click", null, EventArgs.Empty);
                Assert.Equal("Из таблицы", names()[0]);
                Assert.Equal(Color.LightGreen, grid.Rows[0].DefaultCellStyle.BackColor);
                grid[1, 0].Value = "Чугун-7";
                Ui.Call(plugin, "gridProbes_CellEndEdit", grid, new DataGridViewCellEventArgs(1, 0));
                Assert.Equal("Чугун-7", mm.DATAITEM_GetProbeByID(id).Name);
            });
        }

        [Fact]
        public void PlacingTurnsElectrodesToThePutPlaceAndMarksThemPlaced()
        {
            RunShown((host, plugin, dialogs) =>
            {
                var positions = Positions(plugin);
                Ui.Call(plugin, "buttonStatePlacingProbes_Click", null, EventArgs.Empty);
                Assert.Equal("Установка электродов с пробами", State(plugin));
                // Electrode 1 at the put place, half a turn from the burning place.
                Assert.True(Ui.WaitUntil(() => positions.ElectrodeListBottom[0].Placed, 8000));
                Assert.Equal(new[] { 7, 19 }, DevicePosition());
                Assert.True(positions.ElectrodeListTop[0].Placed);
                Assert.True(positions.ElectrodeListBottom[1].Skip);
                Assert.True(Ui.WaitUntil(() => Mark(plugin, "mark19").BackColor == Color.DarkGreen, 1000));
                Assert.Equal("1", Mark(plugin, "mark19").Text);

                Ui.Call(plugin, "buttonPlacingNext_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => positions.ElectrodeListBottom[1].Placed, 8000));
                Assert.Equal(new[] { 7, 20 }, DevicePosition());

                Ui.Call(plugin, "buttonSetAllElectrodesPlaced_Click", null, EventArgs.Empty);
                Assert.True(positions.ElectrodeListBottom[35].Placed);
                Ui.Call(plugin, "buttonTerminatePlacingProbes_Click", null, EventArgs.Empty);
                Assert.True((bool)Ui.Field(plugin, "probesWerePlaced"));
                Assert.Equal(ReadyText, State(plugin));
            });
        }

        [Fact]
        public void BurningMeasuresEachPairIntoItsProbe_CoolsAndRestoresAutomation()
        {
            RunShown((host, plugin, dialogs) =>
            {
                var mm = host.MiddleMan;
                MiddleMan.NewDocument();
                var positions = Positions(plugin);
                foreach (var e in positions.ElectrodeListTop) e.Skip = true;
                foreach (var e in positions.ElectrodeListBottom) e.Skip = true;
                Ui.Call(plugin, "buttonStateBurning_Click", null, EventArgs.Empty);
                Assert.StartsWith("Нет указанных пар электродов для измерения", dialogs.Texts.Last());
                Assert.Equal(ReadyText, State(plugin));

                positions.ElectrodeListTop[0].Skip = positions.ElectrodeListBottom[0].Skip = positions.ElectrodeListBottom[1].Skip = false;
                dynamic config = Ui.Field(plugin, "config");
                config.ElectrodeCoolingTime = 300;
                mm.TABLE_Automation_Set(2);
                Ui.Call(plugin, "buttonStateBurning_Click", null, EventArgs.Empty);
                Assert.Equal(0, mm.TABLE_Automation_Get());
                Assert.True(Ui.WaitUntil(() => dialogs.Texts.Any(t => t.StartsWith("Измерение проб закончено")), 20000));
                config.ElectrodeCoolingTime = 0;

                var probe = MiddleMan.Doc.Find(mm.DATAITEM_GetFirstProbeByName("Проба 1", true).ID);
                Assert.Equal(new[] { "Верх: 1, Низ: 1", "Верх: 1, Низ: 2" }, probe.Parallels.Select(p => p.Probe.Name));
                Assert.Equal(2, dialogs.Forms.Count(f => f == "MessageBox_ElectrodeCooling"));
                Assert.Equal(2, mm.TABLE_Automation_Get());
                Assert.True(positions.ElectrodeListBottom[1].Burned);
                Assert.Equal(Color.DarkOrange, Mark(plugin, "mark1").BackColor);
                Assert.Equal(Color.LightGreen, Ui.Get<DataGridView>(plugin, "gridProbes").Rows[0].DefaultCellStyle.BackColor);
                Assert.True(Ui.WaitUntil(() => State(plugin) == ReadyText));
            });
        }

        [Fact]
        public void DropReleasesElectrodesOneByOneUntilStopped()
        {
            RunShown((host, plugin, dialogs) =>
            {
                var positions = Positions(plugin);
                Ui.Call(plugin, "buttonStateDrop_Click", null, EventArgs.Empty);
                Assert.Equal("Сброс электродов", State(plugin));
                Assert.True(Ui.WaitUntil(() => positions.ElectrodeListBottom[0].Dropped, 8000));
                Assert.True(positions.ElectrodeListTop[0].Dropped);
                Assert.False(positions.ElectrodeListBottom[1].Dropped);
                Assert.Equal("Сброс: 2 из 36", Ui.Get<Label>(plugin, "labelDropState").Text);
                Ui.Call(plugin, "buttonTerminateDrop_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => State(plugin) == ReadyText, 5000));
                Assert.False(Device.GetCarouselStatus().DropIsIn);
            });
        }

        [Fact]
        public void MechanicsTestCountsCyclesAndFailuresAndLogsTheRepair()
        {
            RunShown((host, plugin, dialogs) =>
            {
                string log = Path.Combine(Environment.CurrentDirectory, "Carousel_Test_Log.txt");
                File.Delete(log);
                Assert.True(Device.MoveGauge(true));
                Ui.Pump(700);
                Device.SetPosition2D(new GeneratorDevicePosition(2, 2));
                Device.MoveGauge(false);
                Ui.Pump(700);

                Ui.Call(plugin, "buttonTest_Click", null, EventArgs.Empty);
                Assert.Equal("Завершить тест", Ui.Get<Button>(plugin, "buttonTest").Text);
                Assert.True(Ui.WaitUntil(() => Ui.Get<Label>(plugin, "labelTestsDone").Text == "1", 10000));
                Assert.Equal("1", Ui.Get<Label>(plugin, "labelTestFail").Text);
                Assert.Contains("Попытка исправить путём калибровки", File.ReadAllText(log));
                Ui.Call(plugin, "buttonTest_Click", null, EventArgs.Empty);
                Assert.Equal("Тест", Ui.Get<Button>(plugin, "buttonTest").Text);
                Assert.True(Ui.WaitUntil(() => State(plugin) == ReadyText, 8000));
            });
        }

        [Fact]
        public void ManualTurnsAndTheMarkMenu()
        {
            RunShown((host, plugin, dialogs) =>
            {
                var positions = Positions(plugin);
                var start = DevicePosition();
                Ui.Call(plugin, "buttonRotateTop_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => DevicePosition()[0] == start[0] % 12 + 1 && State(plugin) == ReadyText, 5000));
                Ui.Call(plugin, "buttonRotateBottom_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => DevicePosition()[1] == start[1] % 36 + 1 && State(plugin) == ReadyText, 5000));

                var carousel = Ui.Get<Control>(plugin, "carouselControl");
                var menu = (ContextMenuStrip)Ui.Field(carousel, "menuMarks");
                Action<string, string> choose = (mark, item) =>
                {
                    // As a right click on the mark does (Mono's Show(control, point) leaves SourceControl unset).
                    typeof(ContextMenuStrip).GetMethod("SetSourceControl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(menu, new object[] { Mark(plugin, mark) });
                    menu.Show(Mark(plugin, mark), Point.Empty);
                    menu.Items[item].PerformClick();
                    menu.Close();
                };
                int bottom = DevicePosition()[1], top = DevicePosition()[0];
                choose("mark2", "toolStripMenuItemSkipElectrode");
                Assert.True(positions.ElectrodeListBottom[bottom % 36].Skip);
                Assert.Equal(Color.LightGray, Mark(plugin, "mark2").BackColor);
                choose("mark2", "toolStripMenuItemMarkPlaced");
                Assert.True(positions.ElectrodeListBottom[bottom % 36].Placed);
                choose("markTop1", "toolStripMenuItemSkipProbe");
                Assert.True(positions.ElectrodeListTop[top - 1].Skip);
                Assert.True(positions.ElectrodeListBottom[(top - 1) * 3 + 2].Skip);

                // The electrode under mark 6 to the burning place, then the one under mark 4 to the put place.
                int burn = int.Parse(Mark(plugin, "mark6").Text);
                choose("mark6", "toolStripMenuItemMoveToBurn");
                Assert.True(Ui.WaitUntil(() => DevicePosition()[1] == burn && State(plugin) == ReadyText, 5000));
                int put = int.Parse(Mark(plugin, "mark4").Text);
                choose("mark4", "toolStripMenuItemMoveToPut");
                Assert.True(Ui.WaitUntil(() => DevicePosition()[1] == (put + 17) % 36 + 1 && State(plugin) == ReadyText, 5000));
                Assert.Equal(put.ToString(), Mark(plugin, "mark19").Text);
            });
        }

        [Fact]
        public void CameraPictureShown_BeforeMeasurementAnalysedAskedAndStoredWithTheSpectrum()
        {
            RunShown((host, plugin, dialogs) =>
            {
                // No camera open: no picture.
                Ui.Call(plugin, "buttonCamera_Click", null, EventArgs.Empty);
                Assert.False(Ui.Get<Control>(plugin, "panelPicture").Visible);
                new CameraGUI.Config { CameraName = "Имитатор камеры 1" }.SaveToFile(Path.Combine(Application.StartupPath, "ini", "NET_CameraPlugin.xml"));
                host.ShowCamera();
                host.ShowPlugin(plugin);
                Ui.Call(plugin, "buttonCamera_Click", null, EventArgs.Empty);
                Assert.True(Ui.Get<Control>(plugin, "panelPicture").Visible);
                Assert.NotNull(Ui.Get<PictureBox>(plugin, "pictureBoxPicture").Image);

                dynamic config = Ui.Field(plugin, "config");
                config.CameraImage_Request = true;
                config.CameraImage_Analyze = true;
                var answers = new Queue<string>(new[] { "buttonRetrySearch", "buttonIgnoreProblem", "buttonAbortMeasurements" });
                dialogs.Other = form => Dialogs.Click(form, answers.Dequeue());
                try
                {
                    // The fake camera's frame holds no electrodes: asked twice (retry, ignore), then measured.
                    Assert.True(host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal));
                    Assert.Equal(2, dialogs.Forms.Count(f => f == "MessageBox_ImageAnalysisFailed"));
                    Assert.True(Ui.WaitUntil(() => !Ui.Get<Control>(plugin, "panelPicture").Visible, 3000));
                    var picture = MiddleMan.Doc.CurrentSpectrum.Storage.Items.OfType<PictureForStorage_Net>().Last();
                    Assert.Equal("ProbeChanger.BeforeStart", picture.Name);
                    Assert.NotNull(picture.Bitmap);

                    Assert.False(host.MiddleMan.MAIN_StartMeasurement(MeasurementStartType.Normal));
                    Assert.Equal(3, dialogs.Forms.Count(f => f == "MessageBox_ImageAnalysisFailed"));
                }
                finally
                {
                    config.CameraImage_Request = false;
                    config.CameraImage_Analyze = false;
                }
            });
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            string path = Path.Combine(Application.StartupPath, "ini", "NET_ProbeChanger.xml");
            string analysis = null;
            try
            {
            RunShown((host, plugin, dialogs) =>
            {
                dialogs.Other = form =>
                {
                    if (form.Name == "Settings")
                    {
                        Ui.Get<NumericUpDown>(form, "numElectrodeCoolingTime").Value = 1.5m;
                        Ui.Get<CheckBox>(form, "checkBoxRequestCameraImage").Checked = true;
                        Ui.Get<CheckBox>(form, "checkBoxAnalyzeCameraImage").Checked = true;
                        Dialogs.Click(form, "buttonAnalyzeCameraImageSettings");
                        Dialogs.Click(form, "buttonOK");
                    }
                    else
                    {
                        analysis = Ui.Get<Label>(form, "labelResult").Text;
                        Ui.Get<NumericUpDown>(form, "numMaxGreySignal").Value = 120;
                        Dialogs.Click(form, "buttonOK");
                    }
                };
                Ui.Call(plugin, "buttonSettings_Click", null, EventArgs.Empty);
                var xml = new XmlDocument();
                xml.Load(path);
                Assert.Equal("1500", xml.SelectSingleNode("/root/carousel/electrode_cooling_time").InnerText);
                Assert.Equal("120", xml.SelectSingleNode("/root/camera_image/analyze_max_grey_signal").InnerText);
                Assert.Equal("Снимок с камеры не получен", analysis);
            });
            RunShown((host, plugin, dialogs) =>
            {
                dynamic config = Ui.Field(plugin, "config");
                Assert.Equal(1500, (int)config.ElectrodeCoolingTime);
                Assert.True((bool)config.CameraImage_Analyze);
                Assert.Equal((byte)120, (byte?)config.CameraImage_Analyze_MaxGreySignal);
                decimal shown = 0;
                dialogs.Other = form => { shown = Ui.Get<NumericUpDown>(form, "numElectrodeCoolingTime").Value; Dialogs.Click(form, "buttonCancel"); };
                Ui.Call(plugin, "buttonSettings_Click", null, EventArgs.Empty);
                Assert.Equal(1.5m, shown);
            });
            }
            finally { File.Delete(path); }
        }
    }
}
