namespace ProbeChangerGUI {

	partial class Settings {

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
			this.numBottomElectrodeRatio = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
			this.buttonOK = new System.Windows.Forms.Button();
			this.numProbeBottomElectrodeCount = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.tableMain = new System.Windows.Forms.TableLayoutPanel();
			this.tableProbeBottomElectrodeCount = new System.Windows.Forms.TableLayoutPanel();
			this.label9 = new System.Windows.Forms.Label();
			this.tableBottomElectrodeRatio = new System.Windows.Forms.TableLayoutPanel();
			this.label8 = new System.Windows.Forms.Label();
			this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBoxRequestCameraImage = new System.Windows.Forms.CheckBox();
			this.buttonAnalyzeCameraImageSettings = new System.Windows.Forms.Button();
			this.checkBoxAnalyzeCameraImage = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tableElectrodeCoolingTime = new System.Windows.Forms.TableLayoutPanel();
			this.numElectrodeCoolingTime = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numBottomElectrodeRatio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numProbeBottomElectrodeCount)).BeginInit();
			this.tableMain.SuspendLayout();
			this.tableProbeBottomElectrodeCount.SuspendLayout();
			this.tableBottomElectrodeRatio.SuspendLayout();
			this.tableButtons.SuspendLayout();
			this.tableElectrodeCoolingTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numElectrodeCoolingTime)).BeginInit();
			this.SuspendLayout();
			// 
			// numBottomElectrodeRatio
			// 
			resources.ApplyResources(this.numBottomElectrodeRatio, "numBottomElectrodeRatio");
			this.numBottomElectrodeRatio.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
			this.numBottomElectrodeRatio.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numBottomElectrodeRatio.Name = "numBottomElectrodeRatio";
			this.numBottomElectrodeRatio.Value = new decimal(new int[] { 3, 0, 0, 0 });
			this.numBottomElectrodeRatio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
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
			// numProbeBottomElectrodeCount
			// 
			resources.ApplyResources(this.numProbeBottomElectrodeCount, "numProbeBottomElectrodeCount");
			this.numProbeBottomElectrodeCount.Maximum = new decimal(new int[] { 36, 0, 0, 0 });
			this.numProbeBottomElectrodeCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numProbeBottomElectrodeCount.Name = "numProbeBottomElectrodeCount";
			this.numProbeBottomElectrodeCount.Value = new decimal(new int[] { 3, 0, 0, 0 });
			this.numProbeBottomElectrodeCount.ValueChanged += new System.EventHandler(this.numProbeBottomElectrodeCount_ValueChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tableMain
			// 
			resources.ApplyResources(this.tableMain, "tableMain");
			this.tableMain.Controls.Add(this.tableProbeBottomElectrodeCount, 1, 1);
			this.tableMain.Controls.Add(this.tableBottomElectrodeRatio, 1, 2);
			this.tableMain.Controls.Add(this.tableButtons, 0, 10);
			this.tableMain.Controls.Add(this.label2, 0, 1);
			this.tableMain.Controls.Add(this.label1, 0, 2);
			this.tableMain.Controls.Add(this.label3, 0, 0);
			this.tableMain.Controls.Add(this.label4, 0, 3);
			this.tableMain.Controls.Add(this.checkBoxRequestCameraImage, 0, 4);
			this.tableMain.Controls.Add(this.buttonAnalyzeCameraImageSettings, 1, 5);
			this.tableMain.Controls.Add(this.checkBoxAnalyzeCameraImage, 0, 5);
			this.tableMain.Controls.Add(this.label5, 0, 7);
			this.tableMain.Controls.Add(this.label6, 0, 8);
			this.tableMain.Controls.Add(this.tableElectrodeCoolingTime, 1, 8);
			this.tableMain.Name = "tableMain";
			// 
			// tableProbeBottomElectrodeCount
			// 
			resources.ApplyResources(this.tableProbeBottomElectrodeCount, "tableProbeBottomElectrodeCount");
			this.tableProbeBottomElectrodeCount.Controls.Add(this.label9, 1, 0);
			this.tableProbeBottomElectrodeCount.Controls.Add(this.numProbeBottomElectrodeCount, 0, 0);
			this.tableProbeBottomElectrodeCount.Name = "tableProbeBottomElectrodeCount";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// tableBottomElectrodeRatio
			// 
			resources.ApplyResources(this.tableBottomElectrodeRatio, "tableBottomElectrodeRatio");
			this.tableBottomElectrodeRatio.Controls.Add(this.label8, 1, 0);
			this.tableBottomElectrodeRatio.Controls.Add(this.numBottomElectrodeRatio, 0, 0);
			this.tableBottomElectrodeRatio.Name = "tableBottomElectrodeRatio";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// tableButtons
			// 
			resources.ApplyResources(this.tableButtons, "tableButtons");
			this.tableMain.SetColumnSpan(this.tableButtons, 2);
			this.tableButtons.Controls.Add(this.buttonOK, 0, 0);
			this.tableButtons.Controls.Add(this.buttonCancel, 1, 0);
			this.tableButtons.Name = "tableButtons";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.tableMain.SetColumnSpan(this.label3, 2);
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.tableMain.SetColumnSpan(this.label4, 2);
			this.label4.Name = "label4";
			// 
			// checkBoxRequestCameraImage
			// 
			resources.ApplyResources(this.checkBoxRequestCameraImage, "checkBoxRequestCameraImage");
			this.tableMain.SetColumnSpan(this.checkBoxRequestCameraImage, 2);
			this.checkBoxRequestCameraImage.Name = "checkBoxRequestCameraImage";
			this.checkBoxRequestCameraImage.UseVisualStyleBackColor = true;
			this.checkBoxRequestCameraImage.CheckedChanged += new System.EventHandler(this.checkBoxRequestCameraImage_CheckedChanged);
			// 
			// buttonAnalyzeCameraImageSettings
			// 
			resources.ApplyResources(this.buttonAnalyzeCameraImageSettings, "buttonAnalyzeCameraImageSettings");
			this.buttonAnalyzeCameraImageSettings.Name = "buttonAnalyzeCameraImageSettings";
			this.buttonAnalyzeCameraImageSettings.UseVisualStyleBackColor = true;
			this.buttonAnalyzeCameraImageSettings.Click += new System.EventHandler(this.buttonAnalyzeCameraImageSettings_Click);
			// 
			// checkBoxAnalyzeCameraImage
			// 
			resources.ApplyResources(this.checkBoxAnalyzeCameraImage, "checkBoxAnalyzeCameraImage");
			this.checkBoxAnalyzeCameraImage.Name = "checkBoxAnalyzeCameraImage";
			this.checkBoxAnalyzeCameraImage.UseVisualStyleBackColor = true;
			this.checkBoxAnalyzeCameraImage.CheckedChanged += new System.EventHandler(this.checkBoxAnalyzeCameraImage_CheckedChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// tableElectrodeCoolingTime
			// 
			resources.ApplyResources(this.tableElectrodeCoolingTime, "tableElectrodeCoolingTime");
			this.tableElectrodeCoolingTime.Controls.Add(this.numElectrodeCoolingTime, 0, 0);
			this.tableElectrodeCoolingTime.Controls.Add(this.label7, 1, 0);
			this.tableElectrodeCoolingTime.Name = "tableElectrodeCoolingTime";
			// 
			// numElectrodeCoolingTime
			// 
			resources.ApplyResources(this.numElectrodeCoolingTime, "numElectrodeCoolingTime");
			this.numElectrodeCoolingTime.DecimalPlaces = 1;
			this.numElectrodeCoolingTime.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numElectrodeCoolingTime.Name = "numElectrodeCoolingTime";
			this.numElectrodeCoolingTime.ValueChanged += new System.EventHandler(this.numElectrodeCoolingTime_ValueChanged);
			this.numElectrodeCoolingTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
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
			((System.ComponentModel.ISupportInitialize)(this.numBottomElectrodeRatio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numProbeBottomElectrodeCount)).EndInit();
			this.tableMain.ResumeLayout(false);
			this.tableMain.PerformLayout();
			this.tableProbeBottomElectrodeCount.ResumeLayout(false);
			this.tableProbeBottomElectrodeCount.PerformLayout();
			this.tableBottomElectrodeRatio.ResumeLayout(false);
			this.tableBottomElectrodeRatio.PerformLayout();
			this.tableButtons.ResumeLayout(false);
			this.tableElectrodeCoolingTime.ResumeLayout(false);
			this.tableElectrodeCoolingTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numElectrodeCoolingTime)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.NumericUpDown numBottomElectrodeRatio;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ImageList imageListButtons;
		private System.Windows.Forms.NumericUpDown numProbeBottomElectrodeCount;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TableLayoutPanel tableMain;
		private System.Windows.Forms.TableLayoutPanel tableButtons;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBoxRequestCameraImage;
		private System.Windows.Forms.CheckBox checkBoxAnalyzeCameraImage;
		private System.Windows.Forms.Button buttonAnalyzeCameraImageSettings;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TableLayoutPanel tableElectrodeCoolingTime;
		private System.Windows.Forms.NumericUpDown numElectrodeCoolingTime;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TableLayoutPanel tableBottomElectrodeRatio;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TableLayoutPanel tableProbeBottomElectrodeCount;
		private System.Windows.Forms.Label label9;
	}
}
