using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AtomMediaVisualizer;
using AtomNET;
using Xunit;

namespace Tests
{
    public class MediaVisualizerTests
    {
        private static string OptionsPath => Path.Combine(Application.StartupPath, "ini", "MediaVisualizer_options.xml");

        /// <summary>Selects a new spectrum in the document, stores the pictures (source, group, name, colour) with it, repaints the host.</summary>
        private static void Spectrum(params (string Source, string Group, string Name, Color Color)[] pictures)
        {
            var probe = MiddleMan.Doc.Probes.FirstOrDefault() ?? MiddleMan.Doc.AddProbe("Проба 1");
            var row = MiddleMan.Doc.AddParallel(probe, new TSPE_Net(), null);
            MiddleMan.Select(row.Probe.ID);
            foreach (var p in pictures)
            {
                var picture = new PictureForStorage_Net
                {
                    SourceInternalName = p.Source, SourceTitle = p.Source + " (модуль)", GroupName = p.Group, GroupTitle = p.Group,
                    Name = p.Name, Title = "Снимок " + p.Name, Comment = "комментарий " + p.Name, DateAndTime = new DateTime(2024, 5, 6, 7, 8, 9),
                };
                using (var bitmap = new Bitmap(200, 100))
                {
                    using (var g = Graphics.FromImage(bitmap)) g.Clear(p.Color);
                    bitmap.SetPixel(10, 20, Color.FromArgb(30, 60, 90));
                    picture.SetBitmap(bitmap);
                }
                new MiddleMan().STORAGE_AddItem_ToCurrentStorage(picture, PictureForStorage_Net.Tag_Picture, 0);
            }
            new MiddleMan().MAIN_RefreshGUI();
        }

        private static void RunShown(Action<AtomHost.HostForm, MyUserControl> body, params (string, string, string, Color)[] pictures)
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    MiddleMan.NewDocument();
                    Spectrum(pictures);
                    host.ShowOlderPanel(host.MediaVisualizer);
                    Application.DoEvents();
                    body(host, host.MediaVisualizer);
                }
                finally { host.Close(); }
            });
        }

        private static string Index(MyUserControl panel) => Ui.Get<Label>(panel, "labelIndex").Text;
        private static Color Shown(MyUserControl panel) => ((Bitmap)Ui.Get<PictureBox>(panel, "pictureBoxMain").Image).GetPixel(100, 50);
        private static void Press(MyUserControl panel, string handler) => Ui.Call(panel, handler, panel, EventArgs.Empty);

        private static readonly (string, string, string, Color)[] Three =
        {
            ("cam", "g1", "a", Color.Red), ("cam", "g2", "b", Color.Green), ("laser", "g1", "a", Color.Blue),
        };

        [Fact]
        public void PicturesOfTheCurrentSpectrumArePagedWithPrevNextAndClick_WithTheirInfo()
        {
            RunShown((host, panel) =>
            {
                Assert.Equal("1 из 3", Index(panel));
                Assert.Equal(Color.Red.ToArgb(), Shown(panel).ToArgb());
                Press(panel, "buttonNext_Click");
                Ui.Call(panel, "pictureBoxMain_Click", panel, EventArgs.Empty);
                Assert.Equal("3 из 3", Index(panel));
                Assert.Equal(Color.Blue.ToArgb(), Shown(panel).ToArgb());
                Press(panel, "buttonNext_Click");
                Assert.Equal("1 из 3", Index(panel));
                Press(panel, "buttonPrev_Click");
                Assert.Equal("3 из 3", Index(panel));

                Ui.Get<CheckBox>(panel, "checkBoxShowInfo").Checked = true;
                Assert.True(Ui.Get<Panel>(panel, "panelInfo").Visible);
                Assert.Equal(new[] { "Снимок a", "06.05.2024 07:08:09", "200 x 100", "laser (модуль)", "g1", "комментарий a" },
                    new[] { "labelName", "labelDate", "labelSize", "labelSource", "labelGroup", "textBoxComment" }.Select(n => Ui.Get<Control>(panel, n).Text));

                // Another spectrum selected in the host: its pictures; one without any: the "no picture" label.
                Spectrum(("cam", "g1", "c", Color.Yellow));
                Assert.Equal("1 из 1", Index(panel));
                Assert.Equal(Color.Yellow.ToArgb(), Shown(panel).ToArgb());
                Spectrum();
                Assert.Null(Ui.Get<PictureBox>(panel, "pictureBoxMain").Image);
                Assert.True(Ui.Get<Label>(panel, "label_NoImage").Visible);
                Assert.Equal("", Index(panel));
                Press(panel, "buttonNext_Click");
                Press(panel, "buttonPrev_Click");
                Assert.Equal(0, panel.m_iPictureCurrentFilteredIndex);
            }, Three);
        }

        [Fact]
        public void FiltersBySourceGroupAndNameListOnlyWhatTheChoiceAboveHolds()
        {
            RunShown((host, panel) =>
            {
                ComboBox source = Ui.Get<ComboBox>(panel, "comboBoxSource"), group = Ui.Get<ComboBox>(panel, "comboBoxGroup"), name = Ui.Get<ComboBox>(panel, "comboBoxName");
                Assert.Equal(new[] { "Все источники", "cam (модуль) (2)", "laser (модуль) (1)" }, source.Items.Cast<string>());
                Assert.Equal(new[] { "Все группы", "g1 (2)", "g2 (1)" }, group.Items.Cast<string>());

                group.SelectedIndex = 1;
                Assert.Equal("1 из 2", Index(panel));
                Assert.Equal(new[] { "Все снимки", "Снимок a (2)" }, name.Items.Cast<string>());
                Press(panel, "buttonNext_Click");
                Assert.Equal(Color.Blue.ToArgb(), Shown(panel).ToArgb());

                source.SelectedIndex = 1;   // cam: its groups; g1 stays chosen, the shown picture (laser) no longer passes
                Assert.Equal(new[] { "Все группы", "g1 (1)", "g2 (1)" }, group.Items.Cast<string>());
                Assert.Equal(1, group.SelectedIndex);
                Assert.Equal("1 из 1", Index(panel));
                Assert.Equal(Color.Red.ToArgb(), Shown(panel).ToArgb());

                group.SelectedIndex = 2;    // cam, g2
                source.SelectedIndex = 2;   // laser has no g2: the group choice goes back to all
                Assert.Equal(0, group.SelectedIndex);
                Assert.Equal("1 из 1", Index(panel));
            }, Three);
        }

        [Fact]
        public void ZoomToFitOrOriginalSize_AndPixelInfoUnderTheMouse()
        {
            RunShown((host, panel) =>
            {
                var box = Ui.Get<PictureBox>(panel, "pictureBoxMain");
                box.Dock = DockStyle.None;
                box.Size = new Size(400, 300);
                Assert.Equal("200 %", Ui.Get<Label>(panel, "labelImageScale").Text);
                // Zoomed twice, centred 50 px down: pixel (10, 20) is at (20..21, 90..91).
                panel.UpdatePixelInfoByMousePosition(new Point(21, 91));
                Assert.Equal("10, 20", Ui.Get<Label>(panel, "labelPixelPosition").Text);
                Assert.Equal("60", Ui.Get<Label>(panel, "labelPixelIntensity").Text);
                Assert.Equal(Color.FromArgb(30, 60, 90).ToArgb(), Ui.Get<Label>(panel, "labelPixelColor").BackColor.ToArgb());

                Press(panel, "buttonOriginal_Click");
                Assert.Equal(PictureBoxSizeMode.CenterImage, box.SizeMode);
                Assert.Equal("100 %", Ui.Get<Label>(panel, "labelImageScale").Text);
                Assert.Equal(SystemColors.Highlight, Ui.Get<Button>(panel, "buttonOriginal").BackColor);
                panel.UpdatePixelInfoByMousePosition(new Point(110, 120));   // centred: (100, 100) is the corner
                Assert.Equal("10, 20", Ui.Get<Label>(panel, "labelPixelPosition").Text);
                panel.UpdatePixelInfoByMousePosition(new Point(50, 50));     // outside the picture
                Assert.Equal("", Ui.Get<Label>(panel, "labelPixelPosition").Text);
                Press(panel, "buttonOriginal_Click");
                Assert.Equal(PictureBoxSizeMode.Zoom, box.SizeMode);
            }, Three);
        }

        [Fact]
        public void SlideshowStepsAtTheChosenSpeed()
        {
            RunShown((host, panel) =>
            {
                var speed = Ui.Get<TrackBar>(panel, "trackBarSpeed");
                var timer = (Timer)Ui.Field(panel, "timerSlideShow");
                speed.Value = speed.Minimum;
                Ui.Call(panel, "trackBarSpeed_Scroll", speed, EventArgs.Empty);
                Assert.Equal(3000, timer.Interval);
                speed.Value = speed.Maximum;
                Ui.Call(panel, "trackBarSpeed_Scroll", speed, EventArgs.Empty);
                Assert.Equal(50, timer.Interval);

                Ui.Get<CheckBox>(panel, "checkBoxSlideshow").Checked = true;
                Assert.True(Ui.Get<Panel>(panel, "panelAutoplaySpeed").Visible);
                Assert.True(Ui.WaitUntil(() => Index(panel) == "3 из 3", 2000));
                Assert.True(Ui.WaitUntil(() => Index(panel) == "1 из 3", 2000));
                Ui.Get<CheckBox>(panel, "checkBoxSlideshow").Checked = false;
                Assert.False(timer.Enabled);
            }, Three);
        }

        [Fact]
        public void ClipboardGetsTheShownPicture_NothingWithoutOne()
        {
            RunShown((host, panel) =>
            {
                Clipboard.SetText("-");
                Press(panel, "buttonClipboard_Click");
                Assert.True(Clipboard.ContainsImage());
                Spectrum();
                Clipboard.SetText("-");
                Press(panel, "buttonClipboard_Click");
                Assert.False(Clipboard.ContainsImage());
            }, Three);
        }

        [Fact]
        public void OptionsUnreadableAreWrittenWithDefaultsAndReadBack()
        {
            Ui.Run(() =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(OptionsPath));
                File.WriteAllText(OptionsPath, "<root><Colors/></root>");
                var first = new MyUserControl();
                var saved = File.ReadAllText(OptionsPath);
                Assert.Contains("<ForeSelected>", saved);
                var second = new MyUserControl();
                Assert.Equal(first.m_Options.m_Font.Size, second.m_Options.m_Font.Size);
                Assert.Equal(saved, File.ReadAllText(OptionsPath));
            });
        }
    }
}
