using System;
using System.Drawing;
using System.Windows.Forms;

namespace AbsorptionSpectrometerGUI_2020
{
    /// <summary>
    /// Параметры этапа чистки: период (с), продолжительность импульса нагрева в периоде (с), число периодов.
    /// Времена в этапе хранятся в мс.
    /// </summary>
    public class SetCleaningSettings : Form
    {
        private NumericUpDown numPeriod = new NumericUpDown { DecimalPlaces = 1, Increment = 0.1m, Minimum = 0.1m, Maximum = 60, Location = new Point(230, 12), Size = new Size(90, 24) };
        private NumericUpDown numMaxPulse = new NumericUpDown { DecimalPlaces = 1, Increment = 0.1m, Minimum = 0.1m, Maximum = 60, Location = new Point(230, 42), Size = new Size(90, 24) };
        private NumericUpDown numPulseNum = new NumericUpDown { Minimum = 1, Maximum = 100, Location = new Point(230, 72), Size = new Size(90, 24) };
        private Button buttonOK = new Button { Text = "OK", Location = new Point(134, 110), Size = new Size(90, 28), DialogResult = DialogResult.OK };
        private Button buttonCancel = new Button { Text = "Отмена", Location = new Point(230, 110), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };

        public bool Apply { get; private set; }
        public uint Clean_Period { get; private set; }
        public uint Clean_MaxPulse { get; private set; }
        public ushort Clean_PulseNum { get; private set; }

        public SetCleaningSettings(uint clean_period, uint clean_max_pulse, ushort clean_pulse_num)
        {
            this.Text = "Параметры чистки";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ClientSize = new Size(332, 150);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(new Label { Text = "Период, с", Location = new Point(12, 14), Size = new Size(210, 22) });
            this.Controls.Add(new Label { Text = "Импульс нагрева в периоде, с", Location = new Point(12, 44), Size = new Size(210, 22) });
            this.Controls.Add(new Label { Text = "Число периодов", Location = new Point(12, 74), Size = new Size(210, 22) });
            this.Controls.AddRange(new Control[] { this.numPeriod, this.numMaxPulse, this.numPulseNum, this.buttonOK, this.buttonCancel });

            this.numPeriod.Value = Limited(this.numPeriod, clean_period / 1000m);
            this.numMaxPulse.Value = Limited(this.numMaxPulse, clean_max_pulse / 1000m);
            this.numPulseNum.Value = Limited(this.numPulseNum, clean_pulse_num);
            this.buttonOK.Click += this.buttonOK_Click;
        }

        private static decimal Limited(NumericUpDown updown, decimal value)
        {
            return Math.Max(updown.Minimum, Math.Min(updown.Maximum, value));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Clean_Period = (uint)(this.numPeriod.Value * 1000);
            this.Clean_MaxPulse = (uint)(this.numMaxPulse.Value * 1000);
            this.Clean_PulseNum = (ushort)this.numPulseNum.Value;
            this.Apply = true;
        }
    }
}
