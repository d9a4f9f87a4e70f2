using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using AtomHost;
using Xunit;

namespace Tests
{
    public class MicrowaveSpectrometerTests
    {
        private const string Name = "MicrowaveSpectrometer";

        // The host, the plug-in shown (its missing-settings warning answered) and the boxes recorder.
        internal static void With(Action<HostForm, Control, Answers> body, string name = Name)
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                using (var boxes = new Answers())
                {
                    try { body(host, Ui.Show(host, name), boxes); }
                    finally { host.Close(); }
                }
            });
        }

        // Message boxes: records each text and answers Reply (the button of that result, else closes).
        internal sealed class Answers : IDisposable
        {
            public DialogResult Reply = DialogResult.Cancel;
            public readonly List<string> Texts = new List<string>();
            private readonly Timer timer = new Timer { Interval = 50 };

            public Answers()
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        Texts.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                        var button = box.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == Reply || b.Text == Reply.ToString());
                        if (button != null) button.PerformClick(); else box.Close();
                    }
                };
                timer.Start();
            }

            public void Dispose() => timer.Dispose();
        }

        private static TabPage Page(Control p) => Ui.Get<TabControl>(p, "tabControlMain").SelectedTab;

        [Fact]
        public void PagesSwitchAndProbeGridAddsBlankRemovesAndMoves()
        {
            With((host, p, boxes) =>
            {
                Ui.Call(p, "buttonPageAnalysis_Click", p, EventArgs.Empty);
                Assert.Equal("tabPageAnalysis", Page(p).Name);
                var grid = Ui.Get<DataGridView>(p, "gridProbes");
                int rows = grid.Rows.Count;
                Ui.Call(p, "buttonProbesAdd_Click", p, EventArgs.Empty);
                Ui.Call(p, "buttonProbesAddBlank_Click", p, EventArgs.Empty);
                Assert.Equal(rows + 2, grid.Rows.Count);
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (r.Cells[1].Value as string) == "Бланк");
                int blank = grid.Rows.Cast<DataGridViewRow>().First(r => (r.Cells[1].Value as string) == "Бланк").Index;
                grid.ClearSelection();
                grid.CurrentCell = grid.Rows[blank].Cells[1];
                grid.Rows[blank].Selected = true;
                Ui.Call(p, "buttonProbesMoveDown_Click", p, EventArgs.Empty);
                Assert.Equal("Бланк", grid.Rows[blank + 1].Cells[1].Value as string);
                boxes.Reply = DialogResult.Yes;
                Ui.Call(p, "buttonProbesRemove_Click", p, EventArgs.Empty);
                Assert.Equal(rows + 1, grid.Rows.Count);
                Ui.Call(p, "buttonPageMethod_Click", p, EventArgs.Empty);
                Assert.Equal("tabPageMethod", Page(p).Name);
            });
        }

        [Fact]
        public void StartWithoutMethodIsRefusedThenStartsOnceMethodAndPlasmaAreThere()
        {
            With((host, p, boxes) =>
            {
                Ui.Call(p, "buttonPageAnalysis_Click", p, EventArgs.Empty);
                Ui.Call(p, "buttonMeasurementsStart_Click", p, EventArgs.Empty);
                Assert.Contains(boxes.Texts, t => t.Contains("выбрать текущий метод"));
                var file = Path.Combine(Application.StartupPath, "Templates", "Microwave", "test.method");
                File.Delete(file);
                Ui.Call(p, "buttonMethodNew_Click", p, EventArgs.Empty);
                Assert.Equal("tabPageEditMethod", Page(p).Name);
                var method = Ui.Field(p, "currentMethod");
                method.GetType().GetField("FilePath").SetValue(method, file);
                Ui.Call(p, "buttonEditMethodSave_Click", p, EventArgs.Empty);
                Assert.True(File.Exists(file));
                Assert.Equal("tabPageMethod", Page(p).Name);
                Ui.Call(p, "buttonContinueWithMethod_Click", p, EventArgs.Empty);
                Ui.Call(p, "buttonMeasurementsStart_Click", p, EventArgs.Empty);
                Assert.Contains(boxes.Texts, t => t.Contains("запустить плазму"));
                Ui.Call(p, "OnPlasmaStartDelegate");
                Assert.True(Ui.WaitUntil(() => (bool)Ui.Call(p, "IsPlasmaWorking"), 8000), "plasma");
                Ui.Call(p, "buttonMeasurementsStart_Click", p, EventArgs.Empty);
                Assert.False((bool)Ui.Call(Ui.Field(p, "measurementHelper"), "get_IsStopped"));
                Ui.Call(p, "buttonMeasurementsStop_Click", p, EventArgs.Empty);
                Ui.Call(p, "OnPlasmaStopDelegate");
            });
        }

        [Fact]
        public void ServiceSettingsAreSavedAfterConfirmation()
        {
            var file = Path.Combine(Application.StartupPath, "ini", "MicrowaveServiceSettings.xml");
            File.Delete(file);
            With((host, p, boxes) =>
            {
                Ui.Call(p, "buttonPageServiceSettings_Click", p, EventArgs.Empty);
                Assert.Contains(boxes.Texts, t => t.Contains("Отсутствует файл сервисных настроек"));
                boxes.Reply = DialogResult.Yes;
                Ui.Get<CheckBox>(p, "checkBoxServiceValve3").Checked = true;
                Ui.Call(p, "buttonServiceSettingsOK_Click", p, EventArgs.Empty);
                Assert.Equal("tabPageAnalysis", Page(p).Name);
                Assert.True(File.Exists(file));
            });
        }
    }
}
