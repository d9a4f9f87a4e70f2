namespace NET_CameraPlugin
{
    partial class OptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControlOptions = new System.Windows.Forms.TabControl();
            this.tabPageSnapshots = new System.Windows.Forms.TabPage();
            this.groupBoxSnapshots = new System.Windows.Forms.GroupBox();
            this.checkBoxSaveOnlyZoomed = new System.Windows.Forms.CheckBox();
            this.label_seconds1 = new System.Windows.Forms.Label();
            this.label_seconds2 = new System.Windows.Forms.Label();
            this.numericSaveImagesInterval = new System.Windows.Forms.NumericUpDown();
            this.numericSaveImagesStart = new System.Windows.Forms.NumericUpDown();
            this.labelSavingInterval = new System.Windows.Forms.Label();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.tabPageCamera = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSelectedCamera = new System.Windows.Forms.Label();
            this.comboBoxResolutionList = new System.Windows.Forms.ComboBox();
            this.comboBoxCameras = new System.Windows.Forms.ComboBox();
            this.labelResolution = new System.Windows.Forms.Label();
            this.buttonCameraProperties = new System.Windows.Forms.Button();
            this.buttonCameraCrossbarProperties = new System.Windows.Forms.Button();
            this.tabPageOther = new System.Windows.Forms.TabPage();
            this.labelForbidZooming = new System.Windows.Forms.Label();
            this.checkBoxForbidZooming = new System.Windows.Forms.CheckBox();
            this.labelWindowWhileSaving = new System.Windows.Forms.Label();
            this.checkBoxShowWindowWhileSaving = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.tabControlOptions.SuspendLayout();
            this.tabPageSnapshots.SuspendLayout();
            this.groupBoxSnapshots.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSaveImagesInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSaveImagesStart)).BeginInit();
            this.tabPageCamera.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabPageOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelButtons, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.tabControlOptions, 0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // tableLayoutPanelButtons
            // 
            resources.ApplyResources(this.tableLayoutPanelButtons, "tableLayoutPanelButtons");
            this.tableLayoutPanelButtons.Controls.Add(this.buttonOK, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.ImageList = this.imageListButtons;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons.Images.SetKeyName(0, "cancel");
            this.imageListButtons.Images.SetKeyName(1, "ok");
            this.imageListButtons.Images.SetKeyName(2, "videocard_settings");
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ImageList = this.imageListButtons;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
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
            this.tabPageSnapshots.Controls.Add(this.groupBoxSnapshots);
            resources.ApplyResources(this.tabPageSnapshots, "tabPageSnapshots");
            this.tabPageSnapshots.Name = "tabPageSnapshots";
            this.tabPageSnapshots.UseVisualStyleBackColor = true;
            // 
            // groupBoxSnapshots
            // 
            resources.ApplyResources(this.groupBoxSnapshots, "groupBoxSnapshots");
            this.groupBoxSnapshots.Controls.Add(this.checkBoxSaveOnlyZoomed);
            this.groupBoxSnapshots.Controls.Add(this.label_seconds1);
            this.groupBoxSnapshots.Controls.Add(this.label_seconds2);
            this.groupBoxSnapshots.Controls.Add(this.numericSaveImagesInterval);
            this.groupBoxSnapshots.Controls.Add(this.numericSaveImagesStart);
            this.groupBoxSnapshots.Controls.Add(this.labelSavingInterval);
            this.groupBoxSnapshots.Controls.Add(this.labelStartTime);
            this.groupBoxSnapshots.Name = "groupBoxSnapshots";
            this.groupBoxSnapshots.TabStop = false;
            // 
            // checkBoxSaveOnlyZoomed
            // 
            resources.ApplyResources(this.checkBoxSaveOnlyZoomed, "checkBoxSaveOnlyZoomed");
            this.checkBoxSaveOnlyZoomed.Name = "checkBoxSaveOnlyZoomed";
            this.checkBoxSaveOnlyZoomed.UseVisualStyleBackColor = true;
            this.checkBoxSaveOnlyZoomed.CheckedChanged += new System.EventHandler(this.checkBoxSaveOnlyZoomed_CheckedChanged);
            // 
            // label_seconds1
            // 
            resources.ApplyResources(this.label_seconds1, "label_seconds1");
            this.label_seconds1.Name = "label_seconds1";
            // 
            // label_seconds2
            // 
            resources.ApplyResources(this.label_seconds2, "label_seconds2");
            this.label_seconds2.Name = "label_seconds2";
            // 
            // numericSaveImagesInterval
            // 
            this.numericSaveImagesInterval.DecimalPlaces = 1;
            this.numericSaveImagesInterval.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericSaveImagesInterval, "numericSaveImagesInterval");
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
            // numericSaveImagesStart
            // 
            this.numericSaveImagesStart.DecimalPlaces = 1;
            this.numericSaveImagesStart.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericSaveImagesStart, "numericSaveImagesStart");
            this.numericSaveImagesStart.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericSaveImagesStart.Name = "numericSaveImagesStart";
            this.numericSaveImagesStart.ValueChanged += new System.EventHandler(this.numericSaveImagesStart_ValueChanged);
            // 
            // labelSavingInterval
            // 
            resources.ApplyResources(this.labelSavingInterval, "labelSavingInterval");
            this.labelSavingInterval.Name = "labelSavingInterval";
            // 
            // labelStartTime
            // 
            resources.ApplyResources(this.labelStartTime, "labelStartTime");
            this.labelStartTime.Name = "labelStartTime";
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
            this.buttonCameraProperties.ImageList = this.imageListButtons;
            this.buttonCameraProperties.Name = "buttonCameraProperties";
            this.buttonCameraProperties.UseVisualStyleBackColor = true;
            this.buttonCameraProperties.Click += new System.EventHandler(this.buttonCameraProperties_Click);
            // 
            // buttonCameraCrossbarProperties
            // 
            resources.ApplyResources(this.buttonCameraCrossbarProperties, "buttonCameraCrossbarProperties");
            this.tableLayoutPanel1.SetColumnSpan(this.buttonCameraCrossbarProperties, 2);
            this.buttonCameraCrossbarProperties.ImageList = this.imageListButtons;
            this.buttonCameraCrossbarProperties.Name = "buttonCameraCrossbarProperties";
            this.buttonCameraCrossbarProperties.UseVisualStyleBackColor = true;
            this.buttonCameraCrossbarProperties.Click += new System.EventHandler(this.buttonCameraCrossbarProperties_Click);
            // 
            // tabPageOther
            // 
            this.tabPageOther.Controls.Add(this.labelForbidZooming);
            this.tabPageOther.Controls.Add(this.checkBoxForbidZooming);
            this.tabPageOther.Controls.Add(this.labelWindowWhileSaving);
            this.tabPageOther.Controls.Add(this.checkBoxShowWindowWhileSaving);
            resources.ApplyResources(this.tabPageOther, "tabPageOther");
            this.tabPageOther.Name = "tabPageOther";
            this.tabPageOther.UseVisualStyleBackColor = true;
            // 
            // labelForbidZooming
            // 
            resources.ApplyResources(this.labelForbidZooming, "labelForbidZooming");
            this.labelForbidZooming.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelForbidZooming.Name = "labelForbidZooming";
            // 
            // checkBoxForbidZooming
            // 
            resources.ApplyResources(this.checkBoxForbidZooming, "checkBoxForbidZooming");
            this.checkBoxForbidZooming.Name = "checkBoxForbidZooming";
            this.checkBoxForbidZooming.UseVisualStyleBackColor = true;
            this.checkBoxForbidZooming.CheckedChanged += new System.EventHandler(this.checkBoxForbidZooming_CheckedChanged);
            // 
            // labelWindowWhileSaving
            // 
            resources.ApplyResources(this.labelWindowWhileSaving, "labelWindowWhileSaving");
            this.labelWindowWhileSaving.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelWindowWhileSaving.Name = "labelWindowWhileSaving";
            // 
            // checkBoxShowWindowWhileSaving
            // 
            resources.ApplyResources(this.checkBoxShowWindowWhileSaving, "checkBoxShowWindowWhileSaving");
            this.checkBoxShowWindowWhileSaving.Name = "checkBoxShowWindowWhileSaving";
            this.checkBoxShowWindowWhileSaving.UseVisualStyleBackColor = true;
            this.checkBoxShowWindowWhileSaving.CheckedChanged += new System.EventHandler(this.checkBoxShowWindowWhileSaving_CheckedChanged);
            // 
            // OptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OptionsForm_FormClosed);
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tabControlOptions.ResumeLayout(false);
            this.tabPageSnapshots.ResumeLayout(false);
            this.groupBoxSnapshots.ResumeLayout(false);
            this.groupBoxSnapshots.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSaveImagesInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSaveImagesStart)).EndInit();
            this.tabPageCamera.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabPageOther.ResumeLayout(false);
            this.tabPageOther.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ComboBox comboBoxCameras;
        private System.Windows.Forms.Button buttonCameraProperties;
        private System.Windows.Forms.CheckBox checkBoxShowWindowWhileSaving;
        private System.Windows.Forms.TabControl tabControlOptions;
        private System.Windows.Forms.Label labelForbidZooming;
        private System.Windows.Forms.Label labelWindowWhileSaving;
        private System.Windows.Forms.TabPage tabPageCamera;
        private System.Windows.Forms.TabPage tabPageOther;
        private System.Windows.Forms.TabPage tabPageSnapshots;
        private System.Windows.Forms.GroupBox groupBoxSnapshots;
        private System.Windows.Forms.CheckBox checkBoxSaveOnlyZoomed;
        private System.Windows.Forms.CheckBox checkBoxForbidZooming;
        private System.Windows.Forms.Label label_seconds1;
        private System.Windows.Forms.Label label_seconds2;
        private System.Windows.Forms.NumericUpDown numericSaveImagesInterval;
        private System.Windows.Forms.NumericUpDown numericSaveImagesStart;
        private System.Windows.Forms.Label labelSavingInterval;
        private System.Windows.Forms.Label labelStartTime;
        private System.Windows.Forms.Label labelSelectedCamera;
        private System.Windows.Forms.ComboBox comboBoxResolutionList;
        private System.Windows.Forms.Label labelResolution;
        private System.Windows.Forms.ImageList imageListButtons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonCameraCrossbarProperties;

    }
}
