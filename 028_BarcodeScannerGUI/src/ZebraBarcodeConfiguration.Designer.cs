namespace BarcodeScannerGUI
{
    partial class ZebraBarcodeConfiguration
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

        #region Код, автоматически созданный конструктором форм Windows

        private void InitializeComponent()
        {
            this.labelInstructions = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInstructions
            // 
            this.labelInstructions.Location = new System.Drawing.Point(12, 12);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(420, 130);
            this.labelInstructions.Text = "Настройка сканера Zebra по служебным штрихкодам из его руководства:\n\n" +
                "1. Режим клавиатуры (USB HID Keyboard) — код вводится в поле модуля, как с клавиатуры;\n" +
                "   или режим последовательного порта (USB CDC / RS-232) — включите «COM-порт» в модуле.\n" +
                "2. Суффикс после кода: Enter (CR) в режиме клавиатуры; для COM-порта суффикс не нужен.\n" +
                "3. Перед сканированием щёлкните по полю ввода штрихкода.";
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(342, 150);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 27);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Закрыть";
            // 
            // ZebraBarcodeConfiguration
            // 
            this.AcceptButton = this.buttonClose;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(444, 189);
            this.Controls.Add(this.labelInstructions);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZebraBarcodeConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройка сканера Zebra";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelInstructions;
        private System.Windows.Forms.Button buttonClose;
    }
}
