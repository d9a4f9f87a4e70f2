using System;
using System.Windows.Forms;

namespace SparkSamplingGUI
{
    // Перед измерением: почему запуск не рекомендуется. Пока окно открыто, причина обновляется по
    // состоянию прибора (ReasonMessage + UpdateState); когда её не осталось, окно закрывается само
    // (ProblemSolved: Result = None, запуск продолжается).
    public partial class FormErrorMessage : Form
    {
        public string ReasonMessage = string.Empty;

        // Yes - запустить несмотря на причину; None - причина устранена; иначе - не запускать.
        public DialogResult Result { get; private set; } = DialogResult.Cancel;

        public FormErrorMessage()
        {
            InitializeComponent();
        }

        public void UpdateState()
        {
            labelReason.Text = ReasonMessage;
        }

        public void ProblemSolved()
        {
            Result = DialogResult.None;
            Close();
        }

        private void FormErrorMessage_Shown(object sender, EventArgs e)
        {
            UpdateState();
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            Result = DialogResult.Yes;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Result = DialogResult.No;
            Close();
        }
    }
}
