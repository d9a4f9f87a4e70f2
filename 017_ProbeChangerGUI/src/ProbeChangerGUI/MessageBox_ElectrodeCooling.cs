using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProbeChangerGUI
{
    /// <summary>
    /// Ожидание охлаждения электродов после измерения: закрывается сам по истечении времени.
    /// </summary>
    public class MessageBox_ElectrodeCooling : Form
    {
        private readonly DateTime finishTime;
        private readonly TimeSpan coolingTime;
        private readonly Label labelTimeLeft;
        private readonly ProgressBar progressBar;
        private readonly Timer timer = new Timer { Interval = 100 };

        public MessageBox_ElectrodeCooling(TimeSpan cooling_time)
        {
            coolingTime = cooling_time;
            finishTime = DateTime.Now + cooling_time;

            Text = "Охлаждение электродов";
            ClientSize = new Size(360, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;

            labelTimeLeft = new Label { Name = "labelTimeLeft", Location = new Point(12, 12), Size = new Size(336, 24) };
            progressBar = new ProgressBar { Location = new Point(12, 44), Size = new Size(336, 24), Maximum = 1000 };
            Controls.Add(labelTimeLeft);
            Controls.Add(progressBar);

            timer.Tick += (s, e) => UpdateTimeLeft();
            Load += (s, e) =>
            {
                UpdateTimeLeft();
                timer.Start();
            };
            FormClosed += (s, e) => timer.Dispose();
        }

        private void UpdateTimeLeft()
        {
            TimeSpan left = finishTime - DateTime.Now;
            if (left <= TimeSpan.Zero)
            {
                timer.Stop();
                Close();
                return;
            }
            labelTimeLeft.Text = $"Охлаждение электродов, осталось: {left.TotalSeconds:0.0} с";
            progressBar.Value = (int)(1000 * (1 - left.TotalMilliseconds / coolingTime.TotalMilliseconds));
        }
    }
}
