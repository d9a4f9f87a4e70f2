using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AtomHost;
using AuxiliaryStuffNet;
using Xunit;

namespace Tests
{
    public class ReportTests
    {
        private static string ConfigPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ini", "AtomReport.xml");
        private static string CrashdumpPath => Path.Combine(AtomPathHelper.TempDir, "crashdump.dmp");
        private static string Work => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "report-work");

        // AtomPathHelper's folders are beside Application.StartupPath, which Ui sets up.
        static ReportTests() => Ui.Run(() => { });

        // 021's control as the host creates and shows it.
        private static Control Show(HostForm host)
        {
            host.ShowReport();
            Application.DoEvents();
            return host.Report;
        }

        private static void Choose(Control report, int preset, int method, string comment)
        {
            Ui.Get<ComboBox>(report, "comboBoxDataPreSets").SelectedIndex = preset;
            Ui.Get<ComboBox>(report, "comboBoxSendingMethod").SelectedIndex = method;
            Ui.Get<TextBox>(report, "textBoxComment").Text = comment;
        }

        // Presses "Send" and, once the processing window shows its result, closes it; returns the
        // visible result panel's name (null: no processing window) and the error text.
        private static string Send(Control report)
        {
            string result = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ProcessingForm");
                var ok = form == null ? null : new[] { "buttonOK", "buttonOKNormal" }.Select(n => Ui.Get<Button>(form, n)).FirstOrDefault(b => b.Visible);
                if (ok == null) return;
                var panel = form.Controls.Find("tableMain", true)[0].Controls.Cast<Control>().First(c => c.Name.StartsWith("tableResult") && c.Visible);
                result = panel.Name + " " + Ui.Get<TextBox>(form, "textBoxResultErrorMessage").Text;
                timer.Stop();
                ok.PerformClick();
            };
            timer.Start();
            Ui.Get<Button>(report, "buttonSend").PerformClick();
            timer.Dispose();
            return result?.Trim();
        }

        private static string Spd()
        {
            Directory.CreateDirectory(Work);
            string spd = Path.Combine(Work, "Проба 7.spd");
            File.WriteAllText(spd, "spectra");
            return spd;
        }

        // The driver's folder and a crash dump, as an Atom installation has them; the links to a
        // virtual serial line that another test left behind (COMn, scannerN) are no installation's files.
        private static void AtomTree()
        {
            foreach (var link in new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).GetFiles().Where(f => f.Attributes.HasFlag(FileAttributes.ReparsePoint)))
                link.Delete();
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HDLL"));
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HDLL", "maes.cfg"), "driver");
            File.WriteAllText(CrashdumpPath, "dump");
        }

        private static string[] PacksInTemp() => Directory.GetDirectories(AtomPathHelper.TempDir, "AR_*");

        [Fact]
        public void PresetsTickTheirDataAndTheChoicesAreKept()
        {
            Ui.Run(() =>
            {
                File.Delete(ConfigPath);
                var host = Ui.StartHost();
                try
                {
                    var report = Show(host);
                    var grid = Ui.Get<DataGridView>(report, "gridData");
                    string Ticked() => string.Join(" ", grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[1].Value == "✔").Select(r => r.Index + 1));
                    Choose(report, 3, 2, "Сбой при запуске");
                    Assert.Equal("1", Ticked());
                    Assert.Equal(DockStyle.Top, report.Dock);     // list closed: the height follows the content
                    Ui.Get<ComboBox>(report, "comboBoxDataPreSets").SelectedIndex = 2;
                    Assert.Equal("1 2 3 4 5 6", Ticked());
                    Ui.Get<ComboBox>(report, "comboBoxDataPreSets").SelectedIndex = 4;
                    Assert.Equal("1 3", Ticked());

                    // Ticking an item in the grid makes the choice the user's own.
                    Ui.Get<Button>(report, "buttonToggleDataSelectionGrid").PerformClick();
                    Assert.Equal(DockStyle.Fill, report.Dock);
                    Ui.Call(report, "gridData_CellClick", grid, new DataGridViewCellEventArgs(2, 4));
                    Assert.Equal("custom", Ui.Get<ComboBox>(report, "comboBoxDataPreSets").SelectedValue);
                    Assert.Equal("1 3 5", Ticked());
                    Ui.Get<TextBox>(report, "textBoxSPDFilePath").Text = Spd();

                    var xml = new XmlDocument();
                    xml.Load(ConfigPath);
                    Assert.Equal("custom", xml.SelectSingleNode("root/options/data/selected_preset").InnerText);
                    Assert.Equal("info atom crashdump", xml.SelectSingleNode("root/options/data/selected_list").InnerText);
                    Assert.Equal(Spd(), xml.SelectSingleNode("root/options/data/spd_filename").InnerText);
                    Assert.Equal("0", xml.SelectSingleNode("root/options/send/method").InnerText);
                    Assert.Equal("Сбой при запуске", xml.SelectSingleNode("root/options/comment").InnerText);
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void SendToServerPostsEveryPartAndRemovesThePack()
        {
            AtomTree();
            string received = Path.Combine(Work, "received");
            if (Directory.Exists(received)) Directory.Delete(received, true);
            using (var server = new global::ReportServer.ReportServer(8021, received))
                Ui.Run(() =>
                {
                    var host = Ui.StartHost();
                    try
                    {
                        var report = Show(host);
                        Ui.Get<TextBox>(report, "textBoxSPDFilePath").Text = Spd();
                        Choose(report, 2, 0, "Отчёт №1");
                        Assert.Equal("tableResultToServerSuccess", Send(report));

                        var got = server.Reports.Single();
                        Assert.Equal(new[] { "api_version.txt", "atom", "auth.txt", "bmkhware", "comment.txt", "crashdump.dmp", "info.xml", "ini", "spd_filename.txt", "spdfile.spd" },
                            Directory.GetFiles(got).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                        Assert.Equal("Отчёт №1", File.ReadAllText(Path.Combine(got, "comment.txt")));
                        Assert.Equal("Проба 7.spd", File.ReadAllText(Path.Combine(got, "spd_filename.txt")));
                        Assert.Equal("dump", File.ReadAllText(Path.Combine(got, "crashdump.dmp")));
                        using (var ini = ZipFile.OpenRead(Path.Combine(got, "ini")))
                            Assert.Contains(ini.Entries, e => e.Name == "AtomReport.xml");
                        using (var hdll = ZipFile.OpenRead(Path.Combine(got, "bmkhware")))
                            Assert.Contains(hdll.Entries, e => e.FullName.Replace('\\', '/') == "HDLL/maes.cfg");
                        Assert.Contains("<MachineName>", File.ReadAllText(Path.Combine(got, "info.xml")));
                        Assert.Empty(PacksInTemp());
                    }
                    finally { host.Close(); }
                });
        }

        [Fact]
        public void SendViaEmailPutsTheMessageWithThePackInTheOutbox()
        {
            AtomTree();
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var report = Show(host);
                    Choose(report, 0, 1, "");
                    Directory.CreateDirectory(MAPI.MAPINativeMethods.OutboxDir);
                    var before = Directory.GetDirectories(MAPI.MAPINativeMethods.OutboxDir);
                    Assert.Equal("tableResultViaEMailSuccess", Send(report));

                    var mail = new DirectoryInfo(Directory.GetDirectories(MAPI.MAPINativeMethods.OutboxDir).Except(before).Single());
                    string text = File.ReadAllText(Path.Combine(mail.FullName, "message.txt"));
                    Assert.Contains("To: reports@support.example", text);
                    Assert.Matches(@"Subject: Пакет данных из Атома \(AR_\d{8}_\d{6}\)", text);
                    Assert.EndsWith("Данные во вложениях.\nКомментарий пуст.", text);
                    Assert.Equal(new[] { "crashdump.dmp", "info.xml", "ini.zip", "message.txt" }, mail.GetFiles().Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal));
                    Assert.Empty(PacksInTemp());
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void SaveToDiskCopiesThePackWithTheComment()
        {
            string disk = Path.Combine(Work, "flash");
            foreach (var old in new[] { disk, disk + "2" }.Where(Directory.Exists))
                Directory.Delete(old, true);
            AtomTree();
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var report = Show(host);
                    Ui.Get<TextBox>(report, "textBoxSPDFilePath").Text = Spd();
                    Choose(report, 2, 2, "Для сервиса: прибор №3");
                    Ui.Get<TextBox>(report, "textBoxSendToDiskLocation").Text = disk;
                    Assert.Equal("tableResultToDiskSuccess", Send(report));

                    var pack = new DirectoryInfo(disk).GetDirectories().Single();
                    Assert.Matches(@"^AR_\d{8}_\d{6}_\[Для сервиса- прибор №3\]$", pack.Name);
                    Assert.Equal(new[] { "atom.zip", "bmkhware.zip", "comment.txt", "crashdump.dmp", "info.xml", "ini.zip", "spdfile_Проба 7.spd" },
                        pack.GetFiles().Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal));
                    Assert.Equal("Для сервиса: прибор №3", File.ReadAllText(Path.Combine(pack.FullName, "comment.txt")));
                    Assert.Empty(PacksInTemp());

                    // Without the HDLL folder the driver's library beside the program still goes into the pack.
                    Directory.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HDLL"), true);
                    File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bmkhware.dll"), "library");
                    Ui.Get<TextBox>(report, "textBoxSendToDiskLocation").Text = disk + "2";
                    using (var boxes = new MessageBoxes())
                    {
                        Assert.Equal("tableResultToDiskSuccess", Send(report));
                        Assert.Empty(boxes.Texts);
                    }
                    using (var zip = ZipFile.OpenRead(new DirectoryInfo(disk + "2").GetDirectories().Single().GetFiles("bmkhware.zip").Single().FullName))
                        Assert.Equal(new[] { "bmkhware.dll" }, zip.Entries.Select(e => e.FullName));
                }
                finally
                {
                    host.Close();
                    File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bmkhware.dll"));
                }
            });
        }

        [Fact]
        public void SizeLimitsWarnAboveTheMailAndServerLimitsAndRefuseAboveTheMaximum()
        {
            foreach (var (mib, method, expected) in new[] { (21L, 1, "электронной почты"), (201L, 0, "более 200 МиБ"), (4001L, 0, "превышает ограничение 4000 МиБ") })
            {
                using (var dump = new FileStream(CrashdumpPath, FileMode.Create)) dump.SetLength(mib * 1024 * 1024);   // sparse
                Ui.Run(() =>
                {
                    var host = Ui.StartHost();
                    try
                    {
                        var report = Show(host);
                        Choose(report, 0, method, "");
                        using (var boxes = new MessageBoxes())
                        {
                            Assert.Null(Send(report));   // declined or refused: nothing is packed
                            Assert.Contains(expected, boxes.Texts.Single());
                        }
                    }
                    finally { host.Close(); }
                });
            }
            File.Delete(CrashdumpPath);
        }

        [Fact]
        public void MistakesAreCaughtBeforeOrWhileSending()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    var report = Show(host);
                    // SPD file ticked but not given: the user is asked and may stop.
                    Ui.Get<TextBox>(report, "textBoxSPDFilePath").Text = "";
                    Choose(report, 2, 2, "a");
                    using (var boxes = new MessageBoxes())
                    {
                        Assert.Null(Send(report));
                        Assert.Contains("файл при этом \nне указан", boxes.Texts.Single());
                    }
                    // No folder to save to: the processing window says so.
                    Choose(report, 3, 2, "b");
                    Ui.Get<TextBox>(report, "textBoxSendToDiskLocation").Text = "";
                    Assert.Equal("tableResultError Не указана директория для сохранения", Send(report));
                    // No server at the configured address.
                    Choose(report, 3, 0, "c");
                    Assert.StartsWith("tableResultError Не удалось получить ответ от сервера", Send(report));
                    Assert.Empty(PacksInTemp());
                }
                finally { host.Close(); }
            });
        }
    }
}
