using System.Drawing;
using System.Windows.Forms;

namespace ProbeChangerGUI
{
    /// <summary>
    /// Запрос пользователю, когда электроды не найдены на снимке камеры перед измерением.
    /// </summary>
    public class MessageBox_ImageAnalysisFailed : Form
    {
        public enum Result
        {
            None,
            RetrySearch,
            IgnoreProblem,
            AbortMeasurements,
            SkipElectrodes
        }

        public Result result = Result.None;

        public MessageBox_ImageAnalysisFailed(Bitmap picture)
        {
            Text = "Поиск электродов в видео-кадре";
            ClientSize = new Size(560, 430);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;

            var label = new Label
            {
                Text = "Электроды на снимке камеры не найдены.\r\nПроверьте установку электродов и выберите, что делать дальше.",
                Dock = DockStyle.Top,
                Height = 40,
                Padding = new Padding(6)
            };
            var pictureBox = new PictureBox
            {
                Name = "pictureBoxPicture",
                Image = picture,
                SizeMode = PictureBoxSizeMode.Zoom,
                Dock = DockStyle.Fill
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(3) };
            AddButton(buttons, "buttonRetrySearch", "Повторить поиск", Result.RetrySearch);
            AddButton(buttons, "buttonIgnoreProblem", "Игнорировать", Result.IgnoreProblem);
            AddButton(buttons, "buttonSkipElectrodes", "Пропустить электроды", Result.SkipElectrodes);
            AddButton(buttons, "buttonAbortMeasurements", "Прервать измерения", Result.AbortMeasurements);

            Controls.Add(pictureBox);
            Controls.Add(buttons);
            Controls.Add(label);
        }

        private void AddButton(FlowLayoutPanel panel, string name, string text, Result button_result)
        {
            var button = new Button { Name = name, Text = text, AutoSize = true, Height = 30 };
            button.Click += (s, e) =>
            {
                result = button_result;
                Close();
            };
            panel.Controls.Add(button);
        }
    }
}
