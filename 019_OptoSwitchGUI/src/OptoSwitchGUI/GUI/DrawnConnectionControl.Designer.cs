namespace OptoSwitchGUI.GUI
{
    partial class DrawnConnectionControl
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DrawnConnectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.Name = "DrawnConnectionControl";
            this.Load += new System.EventHandler(this.DrawnConnectionControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawnConnectionControl_Paint);
            this.ResumeLayout(false);
        }
    }
}
