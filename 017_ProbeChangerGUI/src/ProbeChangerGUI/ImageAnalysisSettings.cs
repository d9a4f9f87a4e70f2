using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProbeChangerGUI
{
    /// <summary>
    /// Настройка поиска электродов на снимке камеры: порог тёмных точек и проверка на снимке.
    /// </summary>
    public class ImageAnalysisSettings : Form
    {
        private readonly AtomNET.MiddleMan middleMan;
        private readonly NumericUpDown numMaxGreySignal;
        private readonly PictureBox pictureBoxPicture;
        private readonly Label labelResult;

        private bool apply = false;
        public bool Apply { get { return apply; } }

        public byte? CameraImage_Analyze_MaxGreySignal { get; set; }

        public ImageAnalysisSettings(AtomNET.MiddleMan middleman)
        {
            middleMan = middleman;

            Text = "Поиск электродов на снимке";
            ClientSize = new Size(560, 470);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;

            var labelGrey = new Label { Text = "Порог яркости тёмных точек (0..255):", Location = new Point(12, 15), AutoSize = true };
            numMaxGreySignal = new NumericUpDown { Name = "numMaxGreySignal", Location = new Point(280, 12), Size = new Size(70, 24), Maximum = 255 };
            var buttonCheck = new Button { Name = "buttonCheck", Text = "Снимок и поиск", Location = new Point(380, 10), Size = new Size(168, 28) };
            pictureBoxPicture = new PictureBox { Name = "pictureBoxPicture", Location = new Point(12, 48), Size = new Size(536, 340), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            labelResult = new Label { Name = "labelResult", Location = new Point(12, 396), Size = new Size(536, 24) };
            var buttonOK = new Button { Name = "buttonOK", Text = "OK", Location = new Point(340, 430), Size = new Size(100, 28) };
            var buttonCancel = new Button { Name = "buttonCancel", Text = "Отмена", Location = new Point(448, 430), Size = new Size(100, 28) };
            Controls.AddRange(new Control[] { labelGrey, numMaxGreySignal, buttonCheck, pictureBoxPicture, labelResult, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            buttonCheck.Click += (s, e) => CheckOnCameraImage();
            buttonOK.Click += (s, e) =>
            {
                CameraImage_Analyze_MaxGreySignal = (byte)numMaxGreySignal.Value;
                apply = true;
                Close();
            };
            buttonCancel.Click += (s, e) =>
            {
                apply = false;
                Close();
            };
            Load += (s, e) =>
            {
                numMaxGreySignal.Value = CameraImage_Analyze_MaxGreySignal ?? CameraImageAnalyzer.Default_MaxGreySignal;
                CheckOnCameraImage();
            };
        }

        private void CheckOnCameraImage()
        {
            var picture = middleMan.OTHER_GetImageFromCamera(false);
            if (picture == null)
            {
                pictureBoxPicture.Image = null;
                labelResult.Text = "Снимок с камеры не получен";
                return;
            }
            bool found = CameraImageAnalyzer.FindElectrodes(picture, (byte)numMaxGreySignal.Value, null, null, true);
            pictureBoxPicture.Image = picture;
            labelResult.Text = found ? "Электроды на снимке найдены" : "Электроды на снимке не найдены";
        }
    }
}
