using System;
using System.Drawing;
using System.Windows.Forms;

namespace AbsorptionSpectrometerGUI_2020
{
    /// <summary>
    /// Режим работы окна автоматических измерений
    /// </summary>
    public enum AutoWorkingMode
    {
        None,
        AutoSampler,    // автодозатор вводит пробы сам
        SemiAutomatic   // пробы вводит пользователь по запросу
    }

    /// <summary>
    /// Выбор режима автоматических измерений: с автодозатором (или его эмулятором) либо полуавтоматический
    /// </summary>
    public class FormAutoModeChooser : Form
    {
        private RadioButton radioAutoSampler = new RadioButton { Text = "Автоматический дозатор", Location = new Point(12, 12), Size = new Size(330, 24) };
        private CheckBox checkBoxEmulation = new CheckBox { Text = "Эмулятор автодозатора", Location = new Point(32, 40), Size = new Size(310, 24) };
        private RadioButton radioSemiAutomatic = new RadioButton { Text = "Полуавтоматические измерения (ручной ввод проб)", Location = new Point(12, 72), Size = new Size(330, 24) };
        private Button buttonOK = new Button { Text = "OK", Location = new Point(156, 110), Size = new Size(90, 28), DialogResult = DialogResult.OK };
        private Button buttonCancel = new Button { Text = "Отмена", Location = new Point(252, 110), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
        private bool hardwareFound;

        public bool Apply { get; private set; }
        public AutoWorkingMode Mode { get; private set; }
        public bool Emulation { get; private set; }

        public FormAutoModeChooser(bool hardware_found)
        {
            this.hardwareFound = hardware_found;
            this.Text = "Режим автоматических измерений";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ClientSize = new Size(354, 150);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.Controls.AddRange(new Control[] { this.radioAutoSampler, this.checkBoxEmulation, this.radioSemiAutomatic, this.buttonOK, this.buttonCancel });

            // Без найденного автодозатора он доступен только через эмулятор
            this.radioAutoSampler.Checked = hardware_found;
            this.radioSemiAutomatic.Checked = !hardware_found;
            this.checkBoxEmulation.CheckedChanged += (s, e) => this.UpdateAccess();
            this.radioAutoSampler.CheckedChanged += (s, e) => this.UpdateAccess();
            this.buttonOK.Click += this.buttonOK_Click;
            this.UpdateAccess();
        }

        private void UpdateAccess()
        {
            this.radioAutoSampler.Enabled = this.hardwareFound || this.checkBoxEmulation.Checked;
            if (!this.radioAutoSampler.Enabled)
                this.radioSemiAutomatic.Checked = true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Mode = this.radioAutoSampler.Checked ? AutoWorkingMode.AutoSampler : AutoWorkingMode.SemiAutomatic;
            this.Emulation = this.Mode == AutoWorkingMode.AutoSampler && this.checkBoxEmulation.Checked;
            this.Apply = true;
        }
    }
}
