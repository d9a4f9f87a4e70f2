using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NET_LinesBase;
using Xunit;

namespace Tests
{
    public class LinesBaseTests
    {
        private static string ConfigPath => Path.Combine(Application.StartupPath, "ini", "NET_LinesBase.xml");

        /// <summary>The README's example: the options dialog edits the config, OK saves it, a new config loads it.</summary>
        [Fact]
        public void OptionsDialogEditsTheConfig_SavedAndLoadedBack()
        {
            Ui.Run(() =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
                var config = new Config();
                int previews = 0;
                var form = new OptionsForm();
                form.checkedListBox_Int.Items.AddRange(new object[] { "Int1", "Int2" });
                form.checkBoxUseCursorPosition.Checked = config.m_bUseCursorPosition;
                form.numericUpDownChars.Value = config.m_iCursorPositionPrecision;
                form.m_UpdatePreviewFunction = () => previews++;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    if (!form.Visible) return;
                    timer.Stop();
                    form.checkedListBox_Int.SetItemChecked(1, true);
                    form.checkedListBox_Int.SelectedIndex = 1;
                    form.checkBoxUseCursorPosition.Checked = false;
                    Assert.False(form.numericUpDownChars.Enabled);
                    form.numericUpDownChars.Value = 3;
                    Ui.Call(form, "buttonOK_Click", form, EventArgs.Empty);
                };
                timer.Start();
                form.ShowDialog();
                timer.Dispose();
                Assert.True(form.m_bApply);
                Assert.Equal(2, previews);
                config.m_sToMND_IntShortName = (string)form.checkedListBox_Int.CheckedItems[0];
                config.m_bUseCursorPosition = form.checkBoxUseCursorPosition.Checked;
                config.m_iCursorPositionPrecision = form.numericUpDownChars.Value;
                config.SaveToFile(ConfigPath);

                var loaded = new Config();
                loaded.LoadFromFile(ConfigPath);
                Assert.Equal(("Int2", false, 3m), (loaded.m_sToMND_IntShortName, loaded.m_bUseCursorPosition, loaded.m_iCursorPositionPrecision));
            });
        }

        [Fact]
        public void ConfigOfANewerVersionIsRefusedAndTheDefaultsStand_AnOlderOneKeepsTheCursorSettings()
        {
            var config = new Config { m_sToMND_IntShortName = "Int2", m_bUseCursorPosition = false, m_iCursorPositionPrecision = 2 };
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            File.WriteAllText(ConfigPath, "<root><Version>1.02</Version><ToMND><LastIntensityShortName>Int1</LastIntensityShortName></ToMND></root>");
            var error = Assert.Throws<Exception>(() => config.LoadFromFile(ConfigPath));
            Assert.Equal("Неверная версия конфигурационного файла: '1.02', рабочая версия для плагина: '1.01'", error.Message);
            Assert.Equal(("", true, 5m), (config.m_sToMND_IntShortName, config.m_bUseCursorPosition, config.m_iCursorPositionPrecision));

            config.m_bUseCursorPosition = false;
            File.WriteAllText(ConfigPath, "<root><Version>0.9</Version><ToMND><LastIntensityShortName>Int1</LastIntensityShortName></ToMND></root>");
            config.LoadFromFile(ConfigPath);
            Assert.Equal(("Int1", false), (config.m_sToMND_IntShortName, config.m_bUseCursorPosition));
        }
    }
}
