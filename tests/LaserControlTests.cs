using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AtomHost;
using AtomNET;
using AtomPluginNet;
using Devices;
using Xunit;

namespace Tests
{
    public class LaserControlTests
    {
        private const string Name = "LaserControl";
        private static string ConfigPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ini", "NET_LaserControl.xml");

        private static DeviceRack Rack => IDevice.Rack(IDevice.Handle);

        /// <summary>The config a last run left: camera 1 at 640x480, 0.005 mm pixels, 0.04 mm motor steps.</summary>
        private static void WriteConfig(string version = "0.06", int width = 640, int range = 200, string camera = "Имитатор камеры 1")
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            File.WriteAllText(ConfigPath, $@"<root><version>{version}</version><program><name>LaserControlGUI</name></program>
<cameras><main_camera><name>{camera}</name><index_in_same_names>0</index_in_same_names><resolution><width>{width}</width><height>480</height></resolution></main_camera></cameras>
<calibration><camera_pixels><x>0.005</x><y>0.005</y></camera_pixels><motor_steps><x>0.04</x><y>0.04</y></motor_steps></calibration>
<crosshair><show>True</show><position><x>0.5</x><y>0.5</y></position></crosshair>
<support><range><left>-{range}</left><right>{range}</right><top>{range}</top><bottom>-{range}</bottom></range></support>
<snapshots><save>True</save><cut>True</cut></snapshots>
<fire><spans><trajectory>0.5</trajectory><zone><x>0.5</x><y>0.5</y></zone></spans><delay>0.1</delay></fire></root>");
        }

        /// <summary>Brings the stages back to 0, 0, then shows the plug-in as the host does.</summary>
        private static AtomPluginNetBaseClass Show(HostForm host)
        {
            foreach (XYStage stage in new XYStage[] { Rack.Get<XYStage>(), Rack.Get<FocusStage>() })
            {
                stage.SetPosition(0, 0);
                stage.SetPosition(1, 0);
            }
            Ui.WaitUntil(() => (Rack.Get<XYStage>().State & 6) == 0 && (Rack.Get<FocusStage>().State & 6) == 0);
            return Ui.Show(host, Name);
        }

        /// <summary>Starts the host, shows the plug-in, runs the body, closes the host.</summary>
        private static void WithPlugin(Action<AtomPluginNetBaseClass> body)
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try { body(Show(host)); }
                finally { host.Close(); }
            });
        }

        private static dynamic Config(Control plugin) => Ui.Field(plugin, "m_pConfig");
        private static dynamic Runner(Control plugin) => Ui.Field(plugin, "m_TrajectoryRunner");
        private static dynamic Trajectory(Control plugin) => Ui.Field(plugin, "m_Trajectory");
        private static string State(Control plugin) => Ui.Field(Ui.Field(plugin, "m_pProgramState"), "State_Program").ToString();
        private static Point StagePosition => new Point(Rack.Get<XYStage>().Position(0), Rack.Get<XYStage>().Position(1));

        /// <summary>The point of the video control that shows the pixel x, y of the camera frame.</summary>
        private static Point Frame(Control plugin, decimal x, decimal y)
        {
            Type type = plugin.GetType().Assembly.GetType("LaserControlGUI.DecimalPoint");
            dynamic p = Config(plugin).m_Calibration.ImageToFrame((dynamic)Activator.CreateInstance(type, x, y));
            return new Point((int)Math.Round((decimal)p.x), (int)Math.Round((decimal)p.y));
        }

        private static void Mouse(Control plugin, string handler, MouseButtons button, Point at, int clicks = 1)
        {
            Ui.Call(plugin, handler, Ui.Get<Control>(plugin, "cameraControl"), new MouseEventArgs(button, clicks, at.X, at.Y, 0));
        }

        private static void Mode(Control plugin, string checkBox)
        {
            Ui.Get<CheckBox>(plugin, checkBox).Checked = true;
        }

        /// <summary>Answers the plug-in's dialog (by its class name) once it shows.</summary>
        private static Timer Answer(string dialog, Action<Form> answer)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == dialog);
                if (form == null) return;
                timer.Stop();
                answer(form);
            };
            timer.Start();
            return timer;
        }

        private static Timer AnswerProbeName(string name) => Answer("ProbeNameAsker", form =>
        {
            Ui.Get<ComboBox>(form, "comboBoxProbe").Text = name;
            Ui.Call(form, "buttonFire_Click", form, EventArgs.Empty);
        });

        private static AtomDocument.Row Probe(string name)
        {
            var probe = new MiddleMan().DATAITEM_GetFirstProbeByName(name, true);
            return probe == null ? null : MiddleMan.Doc.Find(probe.ID);
        }

        private static PictureForStorage_Net[] Pictures(AtomStorage storage) => storage.Items.OfType<PictureForStorage_Net>().ToArray();

        [Fact]
        public void StartUpCreatesConfigConnectsStagesAndUnloadSavesIt()
        {
            File.Delete(ConfigPath);
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                AtomPluginNetBaseClass plugin = null;
                try
                {
                    plugin = host.Find(Name);
                    Assert.Equal("Управление Лазером", plugin.ATOM_Plugin_GetExternalName());
                    Assert.Equal(AtomIconToolbarCategory.Device, plugin.ATOM_Icon_ToolbarCategory());
                    Show(host);
                    Assert.True(File.Exists(ConfigPath));
                    Assert.Equal(3, ((HardwareDevices.SupportDevice)Ui.Field(plugin, "m_Support")).ComPortIndex);
                    Assert.Equal(2, ((HardwareDevices.SupportDevice)Ui.Field(plugin, "m_SupportFocus")).ComPortIndex);
                    Assert.True(Ui.Get<Panel>(plugin, "panelFocus").Visible);
                    Assert.Equal("0; 0", Ui.Get<Label>(plugin, "labelRealPosition").Text);
                    Assert.False(((Camera_NET.CameraControl)Ui.Get<Control>(plugin, "cameraControl")).CameraCreated);

                    var crosshair = Ui.Get<CheckBox>(plugin, "checkBoxCrosshair");
                    crosshair.Checked = false;
                    Ui.Call(plugin, "checkBoxCrosshair_Click", crosshair, EventArgs.Empty);
                }
                finally { host.Close(); }
                Assert.Null(Ui.Field(plugin, "m_Support"));
                Assert.Null(Ui.Field(plugin, "m_SupportFocus"));
                Assert.Contains("<show>False</show>", File.ReadAllText(ConfigPath));
            });
        }

        [Fact]
        public void ConfigOfAnotherVersionIsReportedAndWrittenAnew()
        {
            WriteConfig(version: "0.05");
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        Show(host);
                        Ui.Pump(200);
                        Assert.Contains(boxes.Texts, t => t.Contains("Не удалось загрузить файл конфигурации") && t.Contains("0.05"));
                    }
                    Assert.Contains("<version>0.06</version>", File.ReadAllText(ConfigPath));
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void CameraOpensFromConfigWithOverlayAndAtItsOwnSizeWhenNoneIsStored()
        {
            WriteConfig(width: 0);
            WithPlugin(plugin =>
            {
                var camera = (Camera_NET.CameraControl)Ui.Get<Control>(plugin, "cameraControl");
                Assert.True(camera.CameraCreated);
                Assert.Equal("1280x720", Ui.Get<Label>(plugin, "labelPixelPosition").Text);

                Bitmap overlay = camera.OverlayBitmap;
                Assert.Equal(camera.OutputVideoSize, overlay.Size);
                Color centre = overlay.GetPixel(overlay.Width / 2 + (int)(overlay.Width * 0.025), overlay.Height / 2);
                Assert.Equal(Color.Red.ToArgb(), centre.ToArgb());
                Assert.Equal(camera.GDIColorKey.ToArgb(), overlay.GetPixel(5, 5).ToArgb());
            });
        }

        [Fact]
        public void ArrowButtonsAndFocusButtonsJogTheStagesWhileHeld()
        {
            WriteConfig();
            WithPlugin(plugin =>
            {
                var right = Ui.Get<Button>(plugin, "buttonMoveRight");
                Ui.Call(plugin, "buttonMove_MouseDown", right, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Ui.Pump(100);
                Ui.Call(plugin, "buttonMove_MouseCaptureChanged", right, EventArgs.Empty);
                Point stopped = StagePosition;
                Assert.True(stopped.X < -300, "inverted horizontal axis moved: " + stopped);
                Assert.Equal(0, stopped.Y);
                Ui.Pump(100);
                Assert.Equal(stopped, StagePosition);
                Assert.Equal(stopped.X + "; 0", Ui.Get<Label>(plugin, "labelRealPosition").Text);

                var focus = Rack.Get<FocusStage>();
                var up = Ui.Get<Button>(plugin, "buttonFocusUp");
                Ui.Call(plugin, "buttonFocus_MouseDown", up, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Ui.Pump(100);
                Ui.Call(plugin, "buttonFocus_MouseCaptureChanged", up, EventArgs.Empty);
                int held = focus.Position(0);
                Assert.True(held < -300);
                Ui.Pump(100);
                Assert.Equal(held, focus.Position(0));
            });
        }

        [Fact]
        public void ClickedPointIsReachedOnlyInsideTheStageRange()
        {
            WriteConfig(range: 5);
            WithPlugin(plugin =>
            {
                // 80 pixels right of the crosshair: 0.4 mm, 10 motor steps, past the range of 5
                Mouse(plugin, "cameraControl_MouseDown", MouseButtons.Middle, Frame(plugin, 400, 240));
                Assert.Equal("STATE_Main", State(plugin));
                Assert.False((bool)Runner(plugin).HasTrajectory);

                // 16 pixels right and 16 up: 2 steps each
                Mouse(plugin, "cameraControl_MouseDoubleClick", MouseButtons.Left, Frame(plugin, 336, 224), 2);
                Assert.Equal("STATE_Moving", State(plugin));
                Assert.True(Ui.WaitUntil(() => State(plugin) == "STATE_Main"));
                Assert.Equal(new Point(2, 2), StagePosition);
                Assert.Equal("2; 2", Ui.Get<Label>(plugin, "labelRealPosition").Text);
                Assert.Equal(0.08m, (decimal)Config(plugin).m_Calibration.CurrentPointReal.x);
            });
        }

        [Fact]
        public void RightDoubleClickSetsTheFirePosition()
        {
            WriteConfig();
            WithPlugin(plugin =>
            {
                Mouse(plugin, "cameraControl_MouseDoubleClick", MouseButtons.Right, Frame(plugin, 160, 120), 2);
                Assert.InRange((decimal)Config(plugin).m_FirePositionInCamera.x, 0.245m, 0.255m);
                Assert.InRange((decimal)Config(plugin).m_FirePositionInCamera.y, 0.245m, 0.255m);

                // a click on the new crosshair is the stage's own point
                Mode(plugin, "checkBoxDots");
                Mouse(plugin, "cameraControl_MouseDown", MouseButtons.Left, Frame(plugin, 160, 120));
                Assert.InRange((decimal)Trajectory(plugin).Points[0].x, -0.01m, 0.01m);
            });
        }

        [Fact]
        public void PathClicksAreFilledAtTheSpanAndZoneDragMakesAGrid()
        {
            WriteConfig();
            WithPlugin(plugin =>
            {
                Mode(plugin, "checkBoxTrajectory");
                Mouse(plugin, "cameraControl_MouseDown", MouseButtons.Left, Frame(plugin, 120, 240));
                Mouse(plugin, "cameraControl_MouseDown", MouseButtons.Left, Frame(plugin, 530, 240));
                var points = ((System.Collections.IEnumerable)Trajectory(plugin).Points).Cast<dynamic>().Select(p => (decimal)p.x).ToList();
                Assert.Equal(6, points.Count);
                Assert.All(points.Zip(points.Skip(1), (a, b) => b - a), step => Assert.InRange(step, 0.3m, 0.5m));

                Ui.Call(plugin, "buttonCancelTrajectory_Click", plugin, EventArgs.Empty);
                Assert.Equal("STATE_Main", State(plugin));

                Mode(plugin, "checkBoxZone");
                Assert.Equal(0, (int)Trajectory(plugin).Points.Count);
                Mouse(plugin, "cameraControl_MouseDown", MouseButtons.Left, Frame(plugin, 200, 100));
                Mouse(plugin, "cameraControl_MouseMove", MouseButtons.Left, Frame(plugin, 410, 310));
                Ui.Call(plugin, "cameraControl_MouseCaptureChanged", plugin, EventArgs.Empty);
                Assert.Equal(new Size(2, 2), (Size)Ui.Field(plugin, "m_ZoneFireplacesCount"));
                Assert.Equal(4, (int)Trajectory(plugin).Points.Count);

                Ui.Get<NumericUpDown>(plugin, "numericZoneSpanX").Value = 0.25m;
                Assert.Equal(8, (int)Trajectory(plugin).Points.Count);
                Assert.True(Ui.Get<Button>(plugin, "buttonStartTrajectory").Enabled);
            });
        }

        [Fact]
        public void RunMeasuresEachPointAndStoresPicturesWithAutomationOff()
        {
            WriteConfig();
            WithPlugin(plugin =>
            {
                new MiddleMan().TABLE_Automation_Set(1);
                Mode(plugin, "checkBoxDots");
                Mouse(plugin, "cameraControl_MouseDown", MouseButtons.Left, Frame(plugin, 280, 240));
                Mouse(plugin, "cameraControl_MouseDown", MouseButtons.Left, Frame(plugin, 360, 200));
                int probes = MiddleMan.Doc.Probes.Count;

                using (AnswerProbeName("Лазер А"))
                    Ui.Call(plugin, "buttonStartTrajectory_Click", plugin, EventArgs.Empty);
                Assert.Equal(0, new MiddleMan().TABLE_Automation_Get());
                Assert.True(Ui.WaitUntil(() => State(plugin) == "STATE_Main", 8000));

                Assert.Equal(1, new MiddleMan().TABLE_Automation_Get());
                Assert.Equal(probes + 1, MiddleMan.Doc.Probes.Count);
                var probe = Probe("Лазер А");
                Assert.Equal(new[] { "1 из 2", "2 из 2" }, probe.Parallels.Select(p => p.Probe.Name));
                Assert.Equal(new Point(5, 5), StagePosition);

                var overview = Pictures(probe.Storage);
                Assert.Equal(new[] { "Весь кадр с поверхностью пробы", "Весь кадр с траекторией обстрела", "Весь кадр после обстрела" }, overview.Select(p => p.Comment));
                Assert.All(overview, p => Assert.Equal(PictureForStorage_Net.ImageFormat.JPEG, p.Format));
                foreach (var parallel in probe.Parallels)
                {
                    var shots = Pictures(parallel.Spectrum.Storage);
                    Assert.Equal(new[] { "FirePoint.Before", "FirePoint.After" }, shots.Select(p => p.GroupName));
                    Assert.Equal(new Size(213, 160), shots[0].Bitmap.Size);
                }
            });
        }

        [Fact]
        public void ShotsCutAroundAFirePositionAtTheFrameEdgeKeepTheirPartInsideTheFrame()
        {
            WriteConfig();
            WithPlugin(plugin =>
            {
                Mouse(plugin, "cameraControl_MouseDoubleClick", MouseButtons.Right, Frame(plugin, 620, 240), 2);
                Mode(plugin, "checkBoxDots");
                Mouse(plugin, "cameraControl_MouseDown", MouseButtons.Left, Frame(plugin, 620, 240));

                using (AnswerProbeName("Лазер Край"))
                    Ui.Call(plugin, "buttonStartTrajectory_Click", plugin, EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => State(plugin) == "STATE_Main", 8000));

                var shots = Pictures(Probe("Лазер Край").Parallels.Single().Spectrum.Storage);
                Assert.Equal(new[] { "FirePoint.Before", "FirePoint.After" }, shots.Select(p => p.GroupName));
                Assert.Equal(new Size(126, 160), shots[0].Bitmap.Size);
            });
        }

        [Fact]
        public void StopEndsTheRunAfterTheShotsTakenAndRestoresAutomation()
        {
            WriteConfig();
            WithPlugin(plugin =>
            {
                new MiddleMan().TABLE_Automation_Set(1);
                Mode(plugin, "checkBoxDots");
                foreach (int x in new[] { 200, 300, 400 })
                    Mouse(plugin, "cameraControl_MouseDown", MouseButtons.Left, Frame(plugin, x, 240));

                using (AnswerProbeName("Лазер Б"))
                    Ui.Call(plugin, "buttonStartTrajectory_Click", plugin, EventArgs.Empty);
                Assert.True(Ui.Get<Button>(plugin, "buttonStopTrajectory").Visible);
                Assert.True(Ui.WaitUntil(() => Probe("Лазер Б")?.Parallels.Count == 1));
                Ui.Call(plugin, "buttonStopTrajectory_Click", plugin, EventArgs.Empty);

                Assert.Equal("STATE_Main", State(plugin));
                Assert.False((bool)Runner(plugin).HasTrajectory);
                Assert.Equal(1, new MiddleMan().TABLE_Automation_Get());
                Ui.Pump(500);
                Assert.Single(Probe("Лазер Б").Parallels);
            });
        }

        [Fact]
        public void ClipboardGetsTheFrameAndPilotLightFollowsItsButton()
        {
            WriteConfig();
            WithPlugin(plugin =>
            {
                Clipboard.Clear();
                Assert.False(Clipboard.ContainsImage());
                Ui.Call(plugin, "buttonImageToClipboard_Click", plugin, EventArgs.Empty);
                Assert.True(Clipboard.ContainsImage());

                IntPtr laser = Devices.Windows.FindWindow(Devices.Windows.LaserGeneratorClass);
                var light = Ui.Get<CheckBox>(plugin, "checkBoxLight");
                light.Checked = true;
                Ui.Call(plugin, "checkBoxLight_Click", light, EventArgs.Empty);
                Assert.Equal(1, Devices.Windows.SendMessage(laser, Devices.Windows.WM_APP + 1, 0, 0));
                light.Checked = false;
                Ui.Call(plugin, "checkBoxLight_Click", light, EventArgs.Empty);
                Assert.Equal(0, Devices.Windows.SendMessage(laser, Devices.Windows.WM_APP + 1, 0, 0));
            });
        }

        [Fact]
        public void OptionsAreAppliedOnOkOnlyAndCameraChangeIsSaved()
        {
            WriteConfig();
            WithPlugin(plugin =>
            {
                var button = Ui.Get<Button>(plugin, "buttonOptions");
                using (Answer("OptionsForm", form =>
                {
                    Ui.Get<NumericUpDown>(form, "numFirePositionX").Value = 0.75m;
                    Ui.Get<NumericUpDown>(form, "numericZoneSpanX").Value = 2m;
                    Ui.Call(form, "buttonCancel_Click", form, EventArgs.Empty);
                }))
                    Ui.Call(plugin, "buttonOptions_Click", button, EventArgs.Empty);
                Assert.Equal(0.5m, (decimal)Config(plugin).m_FirePositionInCamera.x);
                Assert.Equal(0.5m, (decimal)Config(plugin).m_FireSpansZone.x);

                using (Answer("OptionsForm", form =>
                {
                    Ui.Get<NumericUpDown>(form, "numFirePositionX").Value = 0.25m;
                    Ui.Get<NumericUpDown>(form, "numericZoneSpanX").Value = 2m;
                    Ui.Get<TabControl>(form, "tabControlOptions").SelectedIndex = 1;
                    Application.DoEvents();
                    Ui.Get<ComboBox>(form, "comboBoxCameras").SelectedIndex = 1;
                    Ui.Call(form, "buttonOK_Click", form, EventArgs.Empty);
                }))
                    Ui.Call(plugin, "buttonOptions_Click", button, EventArgs.Empty);
                Assert.Equal(0.25m, (decimal)Config(plugin).m_FirePositionInCamera.x);
                Assert.Equal(2m, Ui.Get<NumericUpDown>(plugin, "numericZoneSpanX").Value);
                Assert.Equal("640x480", ((Camera_NET.CameraControl)Ui.Get<Control>(plugin, "cameraControl")).Resolution.ToString());
                string saved = File.ReadAllText(ConfigPath);
                Assert.Contains("<name>Имитатор камеры 2</name>", saved);
                Assert.Contains("<x>0.25</x>", saved);
            });
        }
    }
}
