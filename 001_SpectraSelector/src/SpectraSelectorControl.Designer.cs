namespace SpectraSelector
{
    partial class SpectraSelectorControl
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
            this.comboBoxSpectrum = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.listBoxMulti = new System.Windows.Forms.ListBox();
            this.buttonFromTable = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxSpectrum
            // 
            this.comboBoxSpectrum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSpectrum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpectrum.FormattingEnabled = true;
            this.comboBoxSpectrum.Location = new System.Drawing.Point(3, 4);
            this.comboBoxSpectrum.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxSpectrum.Name = "comboBoxSpectrum";
            this.comboBoxSpectrum.Size = new System.Drawing.Size(74, 24);
            this.comboBoxSpectrum.TabIndex = 2;
            this.comboBoxSpectrum.SelectedIndexChanged += new System.EventHandler(this.comboBoxSpectrum_SelectedIndexChanged);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanelMain.Controls.Add(this.comboBoxSpectrum, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.listBoxMulti, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonFromTable, 1, 0);
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(116, 73);
            this.tableLayoutPanelMain.TabIndex = 3;
            // 
            // listBoxMulti
            // 
            this.listBoxMulti.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelMain.SetColumnSpan(this.listBoxMulti, 2);
            this.listBoxMulti.FormattingEnabled = true;
            this.listBoxMulti.ItemHeight = 16;
            this.listBoxMulti.Location = new System.Drawing.Point(3, 36);
            this.listBoxMulti.Name = "listBoxMulti";
            this.listBoxMulti.ScrollAlwaysVisible = true;
            this.listBoxMulti.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxMulti.Size = new System.Drawing.Size(110, 36);
            this.listBoxMulti.TabIndex = 3;
            this.listBoxMulti.SelectedValueChanged += new System.EventHandler(this.listBoxMulti_SelectedValueChanged);
            // 
            // buttonFromTable
            // 
            this.buttonFromTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFromTable.Location = new System.Drawing.Point(83, 3);
            this.buttonFromTable.Name = "buttonFromTable";
            this.buttonFromTable.Size = new System.Drawing.Size(30, 27);
            this.buttonFromTable.TabIndex = 4;
            this.buttonFromTable.Text = "←";
            this.buttonFromTable.UseVisualStyleBackColor = true;
            this.buttonFromTable.Click += new System.EventHandler(this.buttonFromTable_Click);
            // 
            // SpectraSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(40, 36);
            this.Name = "SpectraSelectorControl";
            this.Size = new System.Drawing.Size(116, 73);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox comboBoxSpectrum;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.ListBox listBoxMulti;
        private System.Windows.Forms.Button buttonFromTable;
    }
}
