namespace CameraGUI
{
    partial class Settings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.buttonOK = new System.Windows.Forms.Button();
            this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlOptions = new System.Windows.Forms.TabControl();
            this.tabPageSnapshots = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxSnapshots = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.checkBoxSaveOnlyZoomed = new System.Windows.Forms.CheckBox();
            this.labelSavingInterval = new System.Windows.Forms.Label();
            this.label_seconds1 = new System.Windows.Forms.Label();
            this.numericSaveImagesStart = new System.Windows.Forms.NumericUpDown();
            this.label_seconds2 = new System.Windows.Forms.Label();
            this.numericSaveImagesInterval = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSnapshotOutput = new System.Windows.Forms.CheckBox();
            this.tabPageCamera = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSelectedCamera = new System.Windows.Forms.Label();
            this.comboBoxResolutionList = new System.Windows.Forms.ComboBox();
            this.comboBoxCameras = new System.Windows.Forms.ComboBox();
            this.labelResolution = new System.Windows.Forms.Label();
            this.buttonCameraProperties = new System.Windows.Forms.Button();
            this.buttonCameraCrossbarProperties = new System.Windows.Forms.Button();
            this.tabPageOther = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxShowWindowWhileSaving = new System.Windows.Forms.CheckBox();
            this.labelForbidZooming = new System.Windows.Forms.Label();
            this.labelWindowWhileSaving = new System.Windows.Forms.Label();
            this.checkBoxForbidZooming = new System.Windows.Forms.CheckBox();
            this.tableButtons.SuspendLayout();
            this.tableMain.SuspendLayout();
            this.tabControlOptions.SuspendLayout();
            this.tabPageSnapshots.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxSnapshots.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSaveImagesStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSaveImagesInterval)).BeginInit();
            this.tabPageCamera.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabPageOther.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ImageList = this.imageListButtons;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons.Images.SetKeyName(0, "ok");
            this.imageListButtons.Images.SetKeyName(1, "cancel");
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.ImageList = this.imageListButtons;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            // 
            // tableButtons
            // 
            resources.ApplyResources(this.tableButtons, "tableButtons");
            this.tableButtons.Controls.Add(this.buttonOK, 1, 0);
            this.tableButtons.Controls.Add(this.buttonCancel, 2, 0);
            this.tableButtons.Name = "tableButtons";
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.tabControlOptions, 0, 0);
            this.tableMain.Controls.Add(this.tableButtons, 0, 1);
            this.tableMain.Name = "tableMain";
            // 
            // tabControlOptions
            // 
            resources.ApplyResources(this.tabControlOptions, "tabControlOptions");
            this.tabControlOptions.Controls.Add(this.tabPageSnapshots);
            this.tabControlOptions.Controls.Add(this.tabPageCamera);
            this.tabControlOptions.Controls.Add(this.tabPageOther);
            this.tabControlOptions.Name = "tabControlOptions";
            this.tabControlOptions.SelectedIndex = 0;
            // 
            // tabPageSnapshots
            // 
            this.tabPageSnapshots.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.tabPageSnapshots, "tabPageSnapshots");
            this.tabPageSnapshots.Name = "tabPageSnapshots";
            this.tabPageSnapshots.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.groupBoxSnapshots, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // groupBoxSnapshots
            // 
            resources.ApplyResources(this.groupBoxSnapshots, "groupBoxSnapshots");
            this.groupBoxSnapshots.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxSnapshots.Name = "groupBoxSnapshots";
            this.groupBoxSnapshots.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.labelStartTime, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxSaveOnlyZoomed, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.labelSavingInterval, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label_seconds1, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.numericSaveImagesStart, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label_seconds2, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.numericSaveImagesInterval, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxSnapshotOutput, 0, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // labelStartTime
            // 
            resources.ApplyResources(this.labelStartTime, "labelStartTime");
            this.labelStartTime.Name = "labelStartTime";
            // 
            // checkBoxSaveOnlyZoomed
            // 
            resources.ApplyResources(this.checkBoxSaveOnlyZoomed, "checkBoxSaveOnlyZoomed");
            this.tableLayoutPanel3.SetColumnSpan(this.checkBoxSaveOnlyZoomed, 3);
            this.checkBoxSaveOnlyZoomed.Name = "checkBoxSaveOnlyZoomed";
            this.checkBoxSaveOnlyZoomed.UseVisualStyleBackColor = true;
            this.checkBoxSaveOnlyZoomed.CheckedChanged += new System.EventHandler(this.checkBoxSaveOnlyZoomed_CheckedChanged);
            // 
            // labelSavingInterval
            // 
            resources.ApplyResources(this.labelSavingInterval, "labelSavingInterval");
            this.labelSavingInterval.Name = "labelSavingInterval";
            // 
            // label_seconds1
            // 
            resources.ApplyResources(this.label_seconds1, "label_seconds1");
            this.label_seconds1.Name = "label_seconds1";
            // 
            // numericSaveImagesStart
            // 
            resources.ApplyResources(this.numericSaveImagesStart, "numericSaveImagesStart");
            this.numericSaveImagesStart.DecimalPlaces = 1;
            this.numericSaveImagesStart.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericSaveImagesStart.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericSaveImagesStart.Name = "numericSaveImagesStart";
            this.numericSaveImagesStart.ValueChanged += new System.EventHandler(this.numericSaveImagesStart_ValueChanged);
            // 
            // label_seconds2
            // 
            resources.ApplyResources(this.label_seconds2, "label_seconds2");
            this.label_seconds2.Name = "label_seconds2";
            // 
            // numericSaveImagesInterval
            // 
            resources.ApplyResources(this.numericSaveImagesInterval, "numericSaveImagesInterval");
            this.numericSaveImagesInterval.DecimalPlaces = 1;
            this.numericSaveImagesInterval.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericSaveImagesInterval.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericSaveImagesInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericSaveImagesInterval.Name = "numericSaveImagesInterval";
            this.numericSaveImagesInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericSaveImagesInterval.ValueChanged += new System.EventHandler(this.numericSaveImagesInterval_ValueChanged);
            // 
            // checkBoxSnapshotOutput
            // 
            resources.ApplyResources(this.checkBoxSnapshotOutput, "checkBoxSnapshotOutput");
            this.tableLayoutPanel3.SetColumnSpan(this.checkBoxSnapshotOutput, 3);
            this.checkBoxSnapshotOutput.Name = "checkBoxSnapshotOutput";
            this.checkBoxSnapshotOutput.UseVisualStyleBackColor = true;
            this.checkBoxSnapshotOutput.CheckedChanged += new System.EventHandler(this.checkBoxSnapshotOutput_CheckedChanged);
            // 
            // tabPageCamera
            // 
            this.tabPageCamera.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabPageCamera, "tabPageCamera");
            this.tabPageCamera.Name = "tabPageCamera";
            this.tabPageCamera.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelSelectedCamera, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxResolutionList, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxCameras, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelResolution, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonCameraProperties, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonCameraCrossbarProperties, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelSelectedCamera
            // 
            resources.ApplyResources(this.labelSelectedCamera, "labelSelectedCamera");
            this.labelSelectedCamera.Name = "labelSelectedCamera";
            // 
            // comboBoxResolutionList
            // 
            resources.ApplyResources(this.comboBoxResolutionList, "comboBoxResolutionList");
            this.comboBoxResolutionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResolutionList.FormattingEnabled = true;
            this.comboBoxResolutionList.Name = "comboBoxResolutionList";
            this.comboBoxResolutionList.SelectedIndexChanged += new System.EventHandler(this.comboBoxResolutionList_SelectedIndexChanged);
            // 
            // comboBoxCameras
            // 
            resources.ApplyResources(this.comboBoxCameras, "comboBoxCameras");
            this.comboBoxCameras.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCameras.FormattingEnabled = true;
            this.comboBoxCameras.Name = "comboBoxCameras";
            this.comboBoxCameras.SelectedIndexChanged += new System.EventHandler(this.comboBoxCameras_SelectedIndexChanged);
            // 
            // labelResolution
            // 
            resources.ApplyResources(this.labelResolution, "labelResolution");
            this.labelResolution.Name = "labelResolution";
            // 
            // buttonCameraProperties
            // 
            resources.ApplyResources(this.buttonCameraProperties, "buttonCameraProperties");
            this.tableLayoutPanel1.SetColumnSpan(this.buttonCameraProperties, 2);
            this.buttonCameraProperties.Name = "buttonCameraProperties";
            this.buttonCameraProperties.UseVisualStyleBackColor = true;
            this.buttonCameraProperties.Click += new System.EventHandler(this.buttonCameraProperties_Click);
            // 
            // buttonCameraCrossbarProperties
            // 
            resources.ApplyResources(this.buttonCameraCrossbarProperties, "buttonCameraCrossbarProperties");
            this.tableLayoutPanel1.SetColumnSpan(this.buttonCameraCrossbarProperties, 2);
            this.buttonCameraCrossbarProperties.Name = "buttonCameraCrossbarProperties";
            this.buttonCameraCrossbarProperties.UseVisualStyleBackColor = true;
            this.buttonCameraCrossbarProperties.Click += new System.EventHandler(this.buttonCameraCrossbarProperties_Click);
            // 
            // tabPageOther
            // 
            this.tabPageOther.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.tabPageOther, "tabPageOther");
            this.tabPageOther.Name = "tabPageOther";
            this.tabPageOther.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.checkBoxShowWindowWhileSaving, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelForbidZooming, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.labelWindowWhileSaving, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.checkBoxForbidZooming, 0, 2);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // checkBoxShowWindowWhileSaving
            // 
            resources.ApplyResources(this.checkBoxShowWindowWhileSaving, "checkBoxShowWindowWhileSaving");
            this.checkBoxShowWindowWhileSaving.Name = "checkBoxShowWindowWhileSaving";
            this.checkBoxShowWindowWhileSaving.UseVisualStyleBackColor = true;
            this.checkBoxShowWindowWhileSaving.CheckedChanged += new System.EventHandler(this.checkBoxShowWindowWhileSaving_CheckedChanged);
            // 
            // labelForbidZooming
            // 
            resources.ApplyResources(this.labelForbidZooming, "labelForbidZooming");
            this.labelForbidZooming.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelForbidZooming.Name = "labelForbidZooming";
            // 
            // labelWindowWhileSaving
            // 
            resources.ApplyResources(this.labelWindowWhileSaving, "labelWindowWhileSaving");
            this.labelWindowWhileSaving.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelWindowWhileSaving.Name = "labelWindowWhileSaving";
            // 
            // checkBoxForbidZooming
            // 
            resources.ApplyResources(this.checkBoxForbidZooming, "checkBoxForbidZooming");
            this.checkBoxForbidZooming.Name = "checkBoxForbidZooming";
            this.checkBoxForbidZooming.UseVisualStyleBackColor = true;
            this.checkBoxForbidZooming.CheckedChanged += new System.EventHandler(this.checkBoxForbidZooming_CheckedChanged);
            // 
            // Settings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.Settings_Load);
            this.tableButtons.ResumeLayout(false);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tabControlOptions.ResumeLayout(false);
            this.tabPageSnapshots.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBoxSnapshots.ResumeLayout(false);
            this.groupBoxSnapshots.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSaveImagesStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSaveImagesInterval)).EndInit();
            this.tabPageCamera.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabPageOther.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ImageList imageListButtons;
        private System.Windows.Forms.TableLayoutPanel tableButtons;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.TabControl tabControlOptions;
        private System.Windows.Forms.TabPage tabPageCamera;
        private System.Windows.Forms.TabPage tabPageSnapshots;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBoxSnapshots;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label labelStartTime;
        private System.Windows.Forms.CheckBox checkBoxSaveOnlyZoomed;
        private System.Windows.Forms.Label labelSavingInterval;
        private System.Windows.Forms.Label label_seconds1;
        private System.Windows.Forms.NumericUpDown numericSaveImagesStart;
        private System.Windows.Forms.Label label_seconds2;
        private System.Windows.Forms.NumericUpDown numericSaveImagesInterval;
        private System.Windows.Forms.CheckBox checkBoxSnapshotOutput;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelSelectedCamera;
        private System.Windows.Forms.ComboBox comboBoxResolutionList;
        private System.Windows.Forms.ComboBox comboBoxCameras;
        private System.Windows.Forms.Label labelResolution;
        private System.Windows.Forms.Button buttonCameraProperties;
        private System.Windows.Forms.Button buttonCameraCrossbarProperties;
        private System.Windows.Forms.TabPage tabPageOther;
        private System.Windows.Forms.Label labelForbidZooming;
        private System.Windows.Forms.CheckBox checkBoxForbidZooming;
        private System.Windows.Forms.Label labelWindowWhileSaving;
        private System.Windows.Forms.CheckBox checkBoxShowWindowWhileSaving;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    }
}
