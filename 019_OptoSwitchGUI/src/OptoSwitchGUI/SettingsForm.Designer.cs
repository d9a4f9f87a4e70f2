using System;

namespace OptoSwitchGUI
{
	partial class SettingsForm
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ImageList imageListButtons;
		private System.Windows.Forms.TableLayoutPanel tableButtons;
		private System.Windows.Forms.TableLayoutPanel tableMain;
		private System.Windows.Forms.TableLayoutPanel tableSettings;
		private System.Windows.Forms.CheckBox checkBoxEmulationMode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBoxStartModuleOnAtomStart;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TableLayoutPanel tableMeasurementsPerChannel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numAutomationByMeasurementsCount_MeasurementsPerChannel;
		private System.Windows.Forms.CheckBox checkBoxEnableChannelAutomation;
		private System.Windows.Forms.TableLayoutPanel tableChannelManagementSettings;
		private System.Windows.Forms.CheckBox checkBoxAutomationFromDocument_Use;
		private System.Windows.Forms.CheckBox checkBoxAutomationByMeasurementsCount_Use;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
			this.buttonOK = new System.Windows.Forms.Button();
			this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
			this.tableMain = new System.Windows.Forms.TableLayoutPanel();
			this.tableSettings = new System.Windows.Forms.TableLayoutPanel();
			this.checkBoxEnableChannelAutomation = new System.Windows.Forms.CheckBox();
			this.checkBoxEmulationMode = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxStartModuleOnAtomStart = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tableChannelManagementSettings = new System.Windows.Forms.TableLayoutPanel();
			this.checkBoxAutomationFromDocument_Use = new System.Windows.Forms.CheckBox();
			this.tableMeasurementsPerChannel = new System.Windows.Forms.TableLayoutPanel();
			this.label3 = new System.Windows.Forms.Label();
			this.numAutomationByMeasurementsCount_MeasurementsPerChannel = new System.Windows.Forms.NumericUpDown();
			this.checkBoxAutomationByMeasurementsCount_Use = new System.Windows.Forms.CheckBox();
			this.tableButtons.SuspendLayout();
			this.tableMain.SuspendLayout();
			this.tableSettings.SuspendLayout();
			this.tableChannelManagementSettings.SuspendLayout();
			this.tableMeasurementsPerChannel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numAutomationByMeasurementsCount_MeasurementsPerChannel)).BeginInit();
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
			this.tableMain.Controls.Add(this.tableSettings, 0, 0);
			this.tableMain.Controls.Add(this.tableButtons, 0, 1);
			this.tableMain.Name = "tableMain";
			// 
			// tableSettings
			// 
			resources.ApplyResources(this.tableSettings, "tableSettings");
			this.tableSettings.Controls.Add(this.checkBoxEnableChannelAutomation, 1, 2);
			this.tableSettings.Controls.Add(this.checkBoxEmulationMode, 1, 5);
			this.tableSettings.Controls.Add(this.label1, 1, 4);
			this.tableSettings.Controls.Add(this.checkBoxStartModuleOnAtomStart, 1, 1);
			this.tableSettings.Controls.Add(this.label2, 1, 0);
			this.tableSettings.Controls.Add(this.tableChannelManagementSettings, 1, 3);
			this.tableSettings.Name = "tableSettings";
			// 
			// checkBoxEnableChannelAutomation
			// 
			resources.ApplyResources(this.checkBoxEnableChannelAutomation, "checkBoxEnableChannelAutomation");
			this.checkBoxEnableChannelAutomation.Name = "checkBoxEnableChannelAutomation";
			this.checkBoxEnableChannelAutomation.UseVisualStyleBackColor = true;
			this.checkBoxEnableChannelAutomation.CheckedChanged += new System.EventHandler(this.checkBoxEnableChannelAutomation_CheckedChanged);
			// 
			// checkBoxEmulationMode
			// 
			resources.ApplyResources(this.checkBoxEmulationMode, "checkBoxEmulationMode");
			this.checkBoxEmulationMode.Name = "checkBoxEmulationMode";
			this.checkBoxEmulationMode.UseVisualStyleBackColor = true;
			this.checkBoxEmulationMode.CheckedChanged += new System.EventHandler(this.checkBoxEmulationMode_CheckedChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// checkBoxStartModuleOnAtomStart
			// 
			resources.ApplyResources(this.checkBoxStartModuleOnAtomStart, "checkBoxStartModuleOnAtomStart");
			this.checkBoxStartModuleOnAtomStart.Name = "checkBoxStartModuleOnAtomStart";
			this.checkBoxStartModuleOnAtomStart.UseVisualStyleBackColor = true;
			this.checkBoxStartModuleOnAtomStart.CheckedChanged += new System.EventHandler(this.checkBoxStartModuleOnAtomStart_CheckedChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tableChannelManagementSettings
			// 
			resources.ApplyResources(this.tableChannelManagementSettings, "tableChannelManagementSettings");
			this.tableChannelManagementSettings.Controls.Add(this.checkBoxAutomationFromDocument_Use, 0, 0);
			this.tableChannelManagementSettings.Controls.Add(this.tableMeasurementsPerChannel, 0, 2);
			this.tableChannelManagementSettings.Controls.Add(this.checkBoxAutomationByMeasurementsCount_Use, 0, 1);
			this.tableChannelManagementSettings.Name = "tableChannelManagementSettings";
			// 
			// checkBoxAutomationFromDocument_Use
			// 
			resources.ApplyResources(this.checkBoxAutomationFromDocument_Use, "checkBoxAutomationFromDocument_Use");
			this.checkBoxAutomationFromDocument_Use.Name = "checkBoxAutomationFromDocument_Use";
			this.checkBoxAutomationFromDocument_Use.UseVisualStyleBackColor = true;
			this.checkBoxAutomationFromDocument_Use.CheckedChanged += new System.EventHandler(this.checkBoxAutomationFromDocument_Use_CheckedChanged);
			// 
			// tableMeasurementsPerChannel
			// 
			resources.ApplyResources(this.tableMeasurementsPerChannel, "tableMeasurementsPerChannel");
			this.tableMeasurementsPerChannel.Controls.Add(this.label3, 0, 0);
			this.tableMeasurementsPerChannel.Controls.Add(this.numAutomationByMeasurementsCount_MeasurementsPerChannel, 1, 0);
			this.tableMeasurementsPerChannel.Name = "tableMeasurementsPerChannel";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// numAutomationByMeasurementsCount_MeasurementsPerChannel
			// 
			resources.ApplyResources(this.numAutomationByMeasurementsCount_MeasurementsPerChannel, "numAutomationByMeasurementsCount_MeasurementsPerChannel");
			this.numAutomationByMeasurementsCount_MeasurementsPerChannel.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numAutomationByMeasurementsCount_MeasurementsPerChannel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numAutomationByMeasurementsCount_MeasurementsPerChannel.Name = "numAutomationByMeasurementsCount_MeasurementsPerChannel";
			this.numAutomationByMeasurementsCount_MeasurementsPerChannel.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numAutomationByMeasurementsCount_MeasurementsPerChannel.ValueChanged += new System.EventHandler(this.numAutomationByMeasurementsCount_MeasurementsPerChannel_ValueChanged);
			this.numAutomationByMeasurementsCount_MeasurementsPerChannel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_CustomMode_KeyPress);
			// 
			// checkBoxAutomationByMeasurementsCount_Use
			// 
			resources.ApplyResources(this.checkBoxAutomationByMeasurementsCount_Use, "checkBoxAutomationByMeasurementsCount_Use");
			this.checkBoxAutomationByMeasurementsCount_Use.Name = "checkBoxAutomationByMeasurementsCount_Use";
			this.checkBoxAutomationByMeasurementsCount_Use.UseVisualStyleBackColor = true;
			this.checkBoxAutomationByMeasurementsCount_Use.CheckedChanged += new System.EventHandler(this.checkBoxAutomationByMeasurementsCount_Use_CheckedChanged);
			// 
			// SettingsForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableMain);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.Settings_Load);
			this.tableButtons.ResumeLayout(false);
			this.tableMain.ResumeLayout(false);
			this.tableMain.PerformLayout();
			this.tableSettings.ResumeLayout(false);
			this.tableSettings.PerformLayout();
			this.tableChannelManagementSettings.ResumeLayout(false);
			this.tableChannelManagementSettings.PerformLayout();
			this.tableMeasurementsPerChannel.ResumeLayout(false);
			this.tableMeasurementsPerChannel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numAutomationByMeasurementsCount_MeasurementsPerChannel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
