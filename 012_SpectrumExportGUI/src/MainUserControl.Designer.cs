namespace SpectrumExportGUI
{
    partial class MainUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList PanelImageList;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogExport;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
            this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBoxExportCreateFilenameFolder = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxExportPath = new System.Windows.Forms.TextBox();
            this.buttonExportPathBrowse = new System.Windows.Forms.Button();
            this.buttonExportWholeTable = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonExportSpectrum = new System.Windows.Forms.Button();
            this.buttonExportProbe = new System.Windows.Forms.Button();
            this.folderBrowserDialogExport = new System.Windows.Forms.FolderBrowserDialog();
            this.tableMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelImageList
            // 
            this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
            this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PanelImageList.Images.SetKeyName(0, "export");
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.checkBox2, 0, 5);
            this.tableMain.Controls.Add(this.checkBoxExportCreateFilenameFolder, 0, 3);
            this.tableMain.Controls.Add(this.label3, 0, 0);
            this.tableMain.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableMain.Controls.Add(this.buttonExportWholeTable, 0, 8);
            this.tableMain.Controls.Add(this.checkBox1, 0, 4);
            this.tableMain.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableMain.Controls.Add(this.tableLayoutPanel4, 0, 7);
            this.tableMain.Name = "tableMain";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBoxExportCreateFilenameFolder
            // 
            resources.ApplyResources(this.checkBoxExportCreateFilenameFolder, "checkBoxExportCreateFilenameFolder");
            this.checkBoxExportCreateFilenameFolder.Name = "checkBoxExportCreateFilenameFolder";
            this.checkBoxExportCreateFilenameFolder.UseVisualStyleBackColor = true;
            this.checkBoxExportCreateFilenameFolder.CheckedChanged += new System.EventHandler(this.checkBoxExportCreateFilenameFolder_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.textBoxExportPath, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonExportPathBrowse, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // textBoxExportPath
            // 
            resources.ApplyResources(this.textBoxExportPath, "textBoxExportPath");
            this.textBoxExportPath.Name = "textBoxExportPath";
            this.textBoxExportPath.TextChanged += new System.EventHandler(this.textBoxExportPath_TextChanged);
            // 
            // buttonExportPathBrowse
            // 
            resources.ApplyResources(this.buttonExportPathBrowse, "buttonExportPathBrowse");
            this.buttonExportPathBrowse.Name = "buttonExportPathBrowse";
            this.buttonExportPathBrowse.UseVisualStyleBackColor = true;
            this.buttonExportPathBrowse.Click += new System.EventHandler(this.buttonExportPathBrowse_Click);
            // 
            // buttonExportWholeTable
            // 
            resources.ApplyResources(this.buttonExportWholeTable, "buttonExportWholeTable");
            this.buttonExportWholeTable.ImageList = this.PanelImageList;
            this.buttonExportWholeTable.Name = "buttonExportWholeTable";
            this.buttonExportWholeTable.UseVisualStyleBackColor = true;
            this.buttonExportWholeTable.Click += new System.EventHandler(this.buttonExportWholeTable_Click);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxFormat, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxFormat
            // 
            resources.ApplyResources(this.comboBoxFormat, "comboBoxFormat");
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.FormattingEnabled = true;
            this.comboBoxFormat.Items.AddRange(new object[] {
            resources.GetString("comboBoxFormat.Items"),
            resources.GetString("comboBoxFormat.Items1"),
            resources.GetString("comboBoxFormat.Items2")});
            this.comboBoxFormat.Name = "comboBoxFormat";
            this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.buttonExportSpectrum, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.buttonExportProbe, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // buttonExportSpectrum
            // 
            resources.ApplyResources(this.buttonExportSpectrum, "buttonExportSpectrum");
            this.buttonExportSpectrum.ImageList = this.PanelImageList;
            this.buttonExportSpectrum.Name = "buttonExportSpectrum";
            this.buttonExportSpectrum.UseVisualStyleBackColor = true;
            this.buttonExportSpectrum.Click += new System.EventHandler(this.buttonExportSpectrum_Click);
            // 
            // buttonExportProbe
            // 
            resources.ApplyResources(this.buttonExportProbe, "buttonExportProbe");
            this.buttonExportProbe.ImageList = this.PanelImageList;
            this.buttonExportProbe.Name = "buttonExportProbe";
            this.buttonExportProbe.UseVisualStyleBackColor = true;
            this.buttonExportProbe.Click += new System.EventHandler(this.buttonExportProbe_Click);
            // 
            // folderBrowserDialogExport
            // 
            resources.ApplyResources(this.folderBrowserDialogExport, "folderBrowserDialogExport");
            this.folderBrowserDialogExport.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "MainUserControl";
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBoxExportPath;
        private System.Windows.Forms.Button buttonExportPathBrowse;
        private System.Windows.Forms.CheckBox checkBoxExportCreateFilenameFolder;
        private System.Windows.Forms.Button buttonExportWholeTable;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxFormat;
        private System.Windows.Forms.Button buttonExportSpectrum;
        private System.Windows.Forms.Button buttonExportProbe;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        #endregion Component Designer generated code
    }
}
