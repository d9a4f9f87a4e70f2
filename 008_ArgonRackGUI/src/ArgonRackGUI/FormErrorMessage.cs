using System;
using System.Linq;
using System.Windows.Forms;
using ArgonRackGUI.Stuff;

namespace ArgonRackGUI
{
    // Перед измерением: почему запуск не рекомендуется. Пока окно открыто, причины обновляются по
    // состоянию прибора; когда их не осталось, окно закрывается само (Result = None, запуск продолжается).
    public partial class FormErrorMessage : Form
    {
        private ErrorReasonList reasons;

        // Yes - запустить несмотря на причины; None - причины устранены; иначе - не запускать.
        public DialogResult Result { get; private set; } = DialogResult.Cancel;

        public FormErrorMessage(ErrorReasonList reason_list)
        {
            InitializeComponent();
            UpdateState(reason_list);
        }

        public void UpdateState(ErrorReasonList reason_list)
        {
            if (ErrorReasonList.IsTheSame(reasons, reason_list))
            {
                return;
            }
            reasons = reason_list.Clone();
            labelReasons.Text = string.Join("\n", reasons.Select(reason => "• " + reason));
        }

        public void ProblemSolved()
        {
            Result = DialogResult.None;
            Close();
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
