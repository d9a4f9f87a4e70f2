namespace ArgonRackGUI
{
    partial class SettingsForm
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
            this.checkBoxEmulation = new System.Windows.Forms.CheckBox();
            this.labelDeviceCaption = new System.Windows.Forms.Label();
            this.textBoxDeviceCaption = new System.Windows.Forms.TextBox();
            this.checkBoxAutoBlow = new System.Windows.Forms.CheckBox();
            this.labelAutoBlowMaxTime = new System.Windows.Forms.Label();
            this.numericAutoBlowMaxTime = new System.Windows.Forms.NumericUpDown();
            this.labelAutoBlowMaxVolume = new System.Windows.Forms.Label();
            this.numericAutoBlowMaxVolume = new System.Windows.Forms.NumericUpDown();
            this.checkBoxMultiBlow = new System.Windows.Forms.CheckBox();
            this.labelMultiBlowTimes = new System.Windows.Forms.Label();
            this.numericMultiBlowTimes = new System.Windows.Forms.NumericUpDown();
            this.labelDeviceSettingsTitle = new System.Windows.Forms.Label();
            this.labelDeviceSettings = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericAutoBlowMaxTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAutoBlowMaxVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMultiBlowTimes)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxAutoOpen
            // 
            this.checkBoxAutoOpen.Location = new System.Drawing.Point(12, 12);
            this.checkBoxAutoOpen.Name = "checkBoxAutoOpen";
            this.checkBoxAutoOpen.Size = new System.Drawing.Size(410, 24);
            this.checkBoxAutoOpen.Text = "Открывать модуль при запуске измерения";
            // 
            // checkBoxEmulation
            // 
            this.checkBoxEmulation.Location = new System.Drawing.Point(12, 40);
            this.checkBoxEmulation.Name = "checkBoxEmulation";
            this.checkBoxEmulation.Size = new System.Drawing.Size(410, 24);
            this.checkBoxEmulation.Text = "Режим эмуляции прибора";
            // 
            // labelDeviceCaption
            // 
            this.labelDeviceCaption.Location = new System.Drawing.Point(12, 74);
            this.labelDeviceCaption.Name = "labelDeviceCaption";
            this.labelDeviceCaption.Size = new System.Drawing.Size(150, 20);
            this.labelDeviceCaption.Text = "Название прибора:";
            // 
            // textBoxDeviceCaption
            // 
            this.textBoxDeviceCaption.Location = new System.Drawing.Point(170, 72);
            this.textBoxDeviceCaption.Name = "textBoxDeviceCaption";
            this.textBoxDeviceCaption.Size = new System.Drawing.Size(252, 22);
            // 
            // checkBoxAutoBlow
            // 
            this.checkBoxAutoBlow.Location = new System.Drawing.Point(12, 104);
            this.checkBoxAutoBlow.Name = "checkBoxAutoBlow";
            this.checkBoxAutoBlow.Size = new System.Drawing.Size(410, 24);
            this.checkBoxAutoBlow.Text = "Автопродувка перед измерением";
            // 
            // labelAutoBlowMaxTime
            // 
            this.labelAutoBlowMaxTime.Location = new System.Drawing.Point(30, 134);
            this.labelAutoBlowMaxTime.Name = "labelAutoBlowMaxTime";
            this.labelAutoBlowMaxTime.Size = new System.Drawing.Size(262, 20);
            this.labelAutoBlowMaxTime.Text = "Время завоздушивания, мин:";
            // 
            // numericAutoBlowMaxTime
            // 
            this.numericAutoBlowMaxTime.Location = new System.Drawing.Point(300, 132);
            this.numericAutoBlowMaxTime.Name = "numericAutoBlowMaxTime";
            this.numericAutoBlowMaxTime.Size = new System.Drawing.Size(122, 22);
            this.numericAutoBlowMaxTime.Minimum = 1;
            this.numericAutoBlowMaxTime.Maximum = 1440;
            // 
            // labelAutoBlowMaxVolume
            // 
            this.labelAutoBlowMaxVolume.Location = new System.Drawing.Point(30, 162);
            this.labelAutoBlowMaxVolume.Name = "labelAutoBlowMaxVolume";
            this.labelAutoBlowMaxVolume.Size = new System.Drawing.Size(262, 20);
            this.labelAutoBlowMaxVolume.Text = "Наибольший объём продувки, л:";
            // 
            // numericAutoBlowMaxVolume
            // 
            this.numericAutoBlowMaxVolume.Location = new System.Drawing.Point(300, 160);
            this.numericAutoBlowMaxVolume.Name = "numericAutoBlowMaxVolume";
            this.numericAutoBlowMaxVolume.Size = new System.Drawing.Size(122, 22);
            this.numericAutoBlowMaxVolume.DecimalPlaces = 2;
            this.numericAutoBlowMaxVolume.Increment = 0.25m;
            this.numericAutoBlowMaxVolume.Minimum = 0.05m;
            this.numericAutoBlowMaxVolume.Maximum = 100;
            // 
            // checkBoxMultiBlow
            // 
            this.checkBoxMultiBlow.Location = new System.Drawing.Point(12, 194);
            this.checkBoxMultiBlow.Name = "checkBoxMultiBlow";
            this.checkBoxMultiBlow.Size = new System.Drawing.Size(410, 24);
            this.checkBoxMultiBlow.Text = "Кнопка многократной продувки";
            // 
            // labelMultiBlowTimes
            // 
            this.labelMultiBlowTimes.Location = new System.Drawing.Point(30, 224);
            this.labelMultiBlowTimes.Name = "labelMultiBlowTimes";
            this.labelMultiBlowTimes.Size = new System.Drawing.Size(262, 20);
            this.labelMultiBlowTimes.Text = "Количество продувок:";
            // 
            // numericMultiBlowTimes
            // 
            this.numericMultiBlowTimes.Location = new System.Drawing.Point(300, 222);
            this.numericMultiBlowTimes.Name = "numericMultiBlowTimes";
            this.numericMultiBlowTimes.Size = new System.Drawing.Size(122, 22);
            this.numericMultiBlowTimes.Minimum = 1;
            this.numericMultiBlowTimes.Maximum = 50;
            // 
            // labelDeviceSettingsTitle
            // 
            this.labelDeviceSettingsTitle.Location = new System.Drawing.Point(12, 258);
            this.labelDeviceSettingsTitle.Name = "labelDeviceSettingsTitle";
            this.labelDeviceSettingsTitle.Size = new System.Drawing.Size(410, 20);
            this.labelDeviceSettingsTitle.Text = "Настройки прибора:";
            this.labelDeviceSettingsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // labelDeviceSettings
            // 
            this.labelDeviceSettings.Location = new System.Drawing.Point(30, 280);
            this.labelDeviceSettings.Name = "labelDeviceSettings";
            this.labelDeviceSettings.Size = new System.Drawing.Size(392, 80);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(214, 368);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 28);
            this.buttonOK.Text = "ОК";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(322, 368);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 28);
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(434, 408);
            this.Controls.Add(this.checkBoxAutoOpen);
            this.Controls.Add(this.checkBoxEmulation);
            this.Controls.Add(this.labelDeviceCaption);
            this.Controls.Add(this.textBoxDeviceCaption);
            this.Controls.Add(this.checkBoxAutoBlow);
            this.Controls.Add(this.labelAutoBlowMaxTime);
            this.Controls.Add(this.numericAutoBlowMaxTime);
            this.Controls.Add(this.labelAutoBlowMaxVolume);
            this.Controls.Add(this.numericAutoBlowMaxVolume);
            this.Controls.Add(this.checkBoxMultiBlow);
            this.Controls.Add(this.labelMultiBlowTimes);
            this.Controls.Add(this.numericMultiBlowTimes);
            this.Controls.Add(this.labelDeviceSettingsTitle);
            this.Controls.Add(this.labelDeviceSettings);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройки вакуумного блока";
            ((System.ComponentModel.ISupportInitialize)(this.numericAutoBlowMaxTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAutoBlowMaxVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMultiBlowTimes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxAutoOpen;
        private System.Windows.Forms.CheckBox checkBoxEmulation;
        private System.Windows.Forms.Label labelDeviceCaption;
        private System.Windows.Forms.TextBox textBoxDeviceCaption;
        private System.Windows.Forms.CheckBox checkBoxAutoBlow;
        private System.Windows.Forms.Label labelAutoBlowMaxTime;
        private System.Windows.Forms.NumericUpDown numericAutoBlowMaxTime;
        private System.Windows.Forms.Label labelAutoBlowMaxVolume;
        private System.Windows.Forms.NumericUpDown numericAutoBlowMaxVolume;
        private System.Windows.Forms.CheckBox checkBoxMultiBlow;
        private System.Windows.Forms.Label labelMultiBlowTimes;
        private System.Windows.Forms.NumericUpDown numericMultiBlowTimes;
        private System.Windows.Forms.Label labelDeviceSettingsTitle;
        private System.Windows.Forms.Label labelDeviceSettings;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
