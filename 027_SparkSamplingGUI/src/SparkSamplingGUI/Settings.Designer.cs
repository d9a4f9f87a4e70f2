namespace SparkSamplingGUI
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.checkBoxAutoOpen = new System.Windows.Forms.CheckBox();
            this.checkBoxPeriodicAutoBlow = new System.Windows.Forms.CheckBox();
            this.groupBoxGenerator = new System.Windows.Forms.GroupBox();
            this.radioButtonMode1 = new System.Windows.Forms.RadioButton();
            this.radioButtonMode2 = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxGenerator.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxAutoOpen
            // 
            this.checkBoxAutoOpen.Location = new System.Drawing.Point(12, 12);
            this.checkBoxAutoOpen.Name = "checkBoxAutoOpen";
            this.checkBoxAutoOpen.Size = new System.Drawing.Size(440, 24);
            this.checkBoxAutoOpen.Text = "Открывать окно при начале измерения";
            // 
            // checkBoxPeriodicAutoBlow
            // 
            this.checkBoxPeriodicAutoBlow.Location = new System.Drawing.Point(12, 40);
            this.checkBoxPeriodicAutoBlow.Name = "checkBoxPeriodicAutoBlow";
            this.checkBoxPeriodicAutoBlow.Size = new System.Drawing.Size(440, 24);
            this.checkBoxPeriodicAutoBlow.Text = "Периодическая продувка при простое";
            // 
            // groupBoxGenerator
            // 
            this.groupBoxGenerator.Controls.Add(this.radioButtonMode1);
            this.groupBoxGenerator.Controls.Add(this.radioButtonMode2);
            this.groupBoxGenerator.Location = new System.Drawing.Point(12, 72);
            this.groupBoxGenerator.Name = "groupBoxGenerator";
            this.groupBoxGenerator.Size = new System.Drawing.Size(440, 76);
            this.groupBoxGenerator.Text = "Управление генератором";
            // 
            // radioButtonMode1
            // 
            this.radioButtonMode1.Location = new System.Drawing.Point(12, 20);
            this.radioButtonMode1.Name = "radioButtonMode1";
            this.radioButtonMode1.Size = new System.Drawing.Size(420, 24);
            this.radioButtonMode1.Text = "Энергия и частота (по шаблону)";
            // 
            // radioButtonMode2
            // 
            this.radioButtonMode2.Location = new System.Drawing.Point(12, 46);
            this.radioButtonMode2.Name = "radioButtonMode2";
            this.radioButtonMode2.Size = new System.Drawing.Size(420, 24);
            this.radioButtonMode2.Text = "Режимы, сохранённые в генераторе";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(272, 160);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(85, 28);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(367, 160);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 28);
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // Settings
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(464, 200);
            this.Controls.Add(this.checkBoxAutoOpen);
            this.Controls.Add(this.checkBoxPeriodicAutoBlow);
            this.Controls.Add(this.groupBoxGenerator);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройки искрового пробоотбора";
            this.groupBoxGenerator.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxAutoOpen;
        private System.Windows.Forms.CheckBox checkBoxPeriodicAutoBlow;
        private System.Windows.Forms.GroupBox groupBoxGenerator;
        private System.Windows.Forms.RadioButton radioButtonMode1;
        private System.Windows.Forms.RadioButton radioButtonMode2;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
