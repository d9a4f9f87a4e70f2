using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ArgonRackGUI
{
    // Журнал включений и выключений вакуумного насоса (PumpStatistics.VacuumLog).
    public partial class FormVacuumLog : Form
    {
        public FormVacuumLog(List<string> vacuum_log)
        {
            InitializeComponent();
            textBoxLog.Lines = vacuum_log.Count > 0 ? vacuum_log.ToArray() : new[] { "Записей нет" };
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
