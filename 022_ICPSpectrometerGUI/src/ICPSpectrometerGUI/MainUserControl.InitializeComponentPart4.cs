/*
 * Places, styles and localizes the service-settings, autosampler connection and toolbar controls,
 * wires their click handlers, then resumes layout for the whole control tree.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AtomPluginNet;
using System.Security;
using System.Security.Permissions;

namespace ICPSpectrometerGUI
{
    public partial class MainUserControl : AtomPluginNetBaseClass, IMeasurementEventReceiverNet
    {
        /// <summary>
        /// Layouts are resumed only at the end, after every child is added, so each table arranges
        /// itself once with its final contents.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));


            // 
            // tableLayoutPanel21
            // 
            this.tableLayoutPanel21.Controls.Add(this.label21, 0, 0);
            this.tableLayoutPanel21.Controls.Add(this.pictureBox49, 2, 1);
            this.tableLayoutPanel21.Controls.Add(this.pictureBox50, 2, 0);
            this.tableLayoutPanel21.Controls.Add(this.labelServiceSettingsStatistics_PlasmaWorkingTime_Total, 1, 1);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            // 
            // labelServiceSettingsStatistics_PlasmaWorkingTime_Current
            // 
            resources.ApplyResources(this.labelServiceSettingsStatistics_PlasmaWorkingTime_Current, "labelServiceSettingsStatistics_PlasmaWorkingTime_Current");
            this.labelServiceSettingsStatistics_PlasmaWorkingTime_Current.Name = "labelServiceSettingsStatistics_PlasmaWorkingTime_Current";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // pictureBox49
            // 
            resources.ApplyResources(this.pictureBox49, "pictureBox49");
            this.pictureBox49.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox49.Name = "pictureBox49";
            this.pictureBox49.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox49, resources.GetString("pictureBox49.ToolTip"));
            // 
            // pictureBox50
            // 
            resources.ApplyResources(this.pictureBox50, "pictureBox50");
            this.pictureBox50.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox50.Name = "pictureBox50";
            this.pictureBox50.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox50, resources.GetString("pictureBox50.ToolTip"));
            // 
            // labelServiceSettingsStatistics_PlasmaWorkingTime_Total
            // 
            resources.ApplyResources(this.labelServiceSettingsStatistics_PlasmaWorkingTime_Total, "labelServiceSettingsStatistics_PlasmaWorkingTime_Total");
            this.labelServiceSettingsStatistics_PlasmaWorkingTime_Total.Name = "labelServiceSettingsStatistics_PlasmaWorkingTime_Total";

            // 
            // tabPageServiceSettingsAutoSampler
            // 
            this.tabPageServiceSettingsAutoSampler.Controls.Add(this.tableServiceSettingsAutoSampler);
            resources.ApplyResources(this.tabPageServiceSettingsAutoSampler, "tabPageServiceSettingsAutoSampler");
            this.tabPageServiceSettingsAutoSampler.Name = "tabPageServiceSettingsAutoSampler";
            this.tabPageServiceSettingsAutoSampler.UseVisualStyleBackColor = true;
            // 
            // tableServiceSettingsAutoSampler
            // 
            this.tableServiceSettingsAutoSampler.BackColor = SystemColors.ControlLightLight;
            resources.ApplyResources(this.tableServiceSettingsAutoSampler, "tableServiceSettingsAutoSampler");
            this.tableServiceSettingsAutoSampler.Controls.Add(this.tableConnectionMain, 1, 1);
            this.tableServiceSettingsAutoSampler.Controls.Add(this.tableLayoutPanel13, 1, 0);
            this.tableServiceSettingsAutoSampler.Name = "tableServiceSettingsAutoSampler";
            // 
            // tableConnectionMain
            // 
            resources.ApplyResources(this.tableConnectionMain, "tableConnectionMain");
            this.tableConnectionMain.Controls.Add(this.tableConnectionStatusOn, 0, 4);
            this.tableConnectionMain.Controls.Add(this.buttonConnect, 0, 2);
            this.tableConnectionMain.Controls.Add(this.label36, 0, 0);
            this.tableConnectionMain.Controls.Add(this.numAddressPort, 1, 1);
            this.tableConnectionMain.Controls.Add(this.comboBoxAddressIP, 0, 1);
            this.tableConnectionMain.Controls.Add(this.label37, 1, 0);
            this.tableConnectionMain.Controls.Add(this.tableConnectionStatusOff, 0, 3);
            this.tableConnectionMain.Name = "tableConnectionMain";
            // 
            // tableConnectionStatusOn
            // 
            resources.ApplyResources(this.tableConnectionStatusOn, "tableConnectionStatusOn");
            this.tableConnectionMain.SetColumnSpan(this.tableConnectionStatusOn, 2);
            this.tableConnectionStatusOn.Controls.Add(this.tableDeviceInfo, 0, 1);
            this.tableConnectionStatusOn.Controls.Add(this.labelConnectionOn, 0, 0);
            this.tableConnectionStatusOn.Name = "tableConnectionStatusOn";
            // 
            // tableDeviceInfo
            // 
            resources.ApplyResources(this.tableDeviceInfo, "tableDeviceInfo");
            this.tableDeviceInfo.Controls.Add(this.labelInfoFirmwareDate, 3, 0);
            this.tableDeviceInfo.Controls.Add(this.label30, 2, 0);
            this.tableDeviceInfo.Controls.Add(this.labelInfoFirmwareVersion, 1, 0);
            this.tableDeviceInfo.Controls.Add(this.label31, 0, 0);
            this.tableDeviceInfo.Controls.Add(this.label32, 0, 2);
            this.tableDeviceInfo.Controls.Add(this.labelInfoTemperature, 1, 2);
            this.tableDeviceInfo.Controls.Add(this.label33, 2, 2);
            this.tableDeviceInfo.Controls.Add(this.labelInfoVoltage, 3, 2);
            this.tableDeviceInfo.Controls.Add(this.label34, 0, 1);
            this.tableDeviceInfo.Controls.Add(this.label35, 2, 1);
            this.tableDeviceInfo.Controls.Add(this.labelFirmwareMaxY, 3, 1);
            this.tableDeviceInfo.Controls.Add(this.labelFirmwareMaxX, 1, 1);
            this.tableDeviceInfo.Name = "tableDeviceInfo";
            // 
            // labelInfoFirmwareDate
            // 
            resources.ApplyResources(this.labelInfoFirmwareDate, "labelInfoFirmwareDate");
            this.labelInfoFirmwareDate.Name = "labelInfoFirmwareDate";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // labelInfoFirmwareVersion
            // 
            resources.ApplyResources(this.labelInfoFirmwareVersion, "labelInfoFirmwareVersion");
            this.labelInfoFirmwareVersion.Name = "labelInfoFirmwareVersion";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // labelInfoTemperature
            // 
            resources.ApplyResources(this.labelInfoTemperature, "labelInfoTemperature");
            this.labelInfoTemperature.Name = "labelInfoTemperature";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // labelInfoVoltage
            // 
            resources.ApplyResources(this.labelInfoVoltage, "labelInfoVoltage");
            this.labelInfoVoltage.Name = "labelInfoVoltage";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // labelFirmwareMaxY
            // 
            resources.ApplyResources(this.labelFirmwareMaxY, "labelFirmwareMaxY");
            this.labelFirmwareMaxY.Name = "labelFirmwareMaxY";
            // 
            // labelFirmwareMaxX
            // 
            resources.ApplyResources(this.labelFirmwareMaxX, "labelFirmwareMaxX");
            this.labelFirmwareMaxX.Name = "labelFirmwareMaxX";
            // 
            // labelConnectionOn
            // 
            resources.ApplyResources(this.labelConnectionOn, "labelConnectionOn");
            this.labelConnectionOn.ForeColor = Color.Green;
            this.labelConnectionOn.Name = "labelConnectionOn";
            // 
            // buttonConnect
            // 
            resources.ApplyResources(this.buttonConnect, "buttonConnect");
            this.tableConnectionMain.SetColumnSpan(this.buttonConnect, 2);
            this.buttonConnect.ImageList = this.imagesMain;
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // numAddressPort
            // 
            resources.ApplyResources(this.numAddressPort, "numAddressPort");
            this.numAddressPort.Maximum = new decimal(new int[] {
                65535,
                0,
                0,
                0});
            this.numAddressPort.Name = "numAddressPort";
            this.numAddressPort.Value = new decimal(new int[] {
                502,
                0,
                0,
                0});
            // 
            // comboBoxAddressIP
            // 
            resources.ApplyResources(this.comboBoxAddressIP, "comboBoxAddressIP");
            this.comboBoxAddressIP.FormattingEnabled = true;
            this.comboBoxAddressIP.Name = "comboBoxAddressIP";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // tableConnectionStatusOff
            // 
            resources.ApplyResources(this.tableConnectionStatusOff, "tableConnectionStatusOff");
            this.tableConnectionMain.SetColumnSpan(this.tableConnectionStatusOff, 2);
            this.tableConnectionStatusOff.Controls.Add(this.labelConnectionOff, 0, 0);
            this.tableConnectionStatusOff.Name = "tableConnectionStatusOff";
            // 
            // labelConnectionOff
            // 
            resources.ApplyResources(this.labelConnectionOff, "labelConnectionOff");
            this.labelConnectionOff.Name = "labelConnectionOff";
            // 
            // tableLayoutPanel13
            // 
            resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13");
            this.tableLayoutPanel13.Controls.Add(this.pictureBox58, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.checkBoxServiceAutosamplerUse, 0, 0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            // 
            // pictureBox58
            // 
            resources.ApplyResources(this.pictureBox58, "pictureBox58");
            this.pictureBox58.Image = global::ICPSpectrometerGUI.Properties.Resources.hint;
            this.pictureBox58.Name = "pictureBox58";
            this.pictureBox58.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBox58, resources.GetString("pictureBox58.ToolTip"));
            // 
            // checkBoxServiceAutosamplerUse
            // 
            resources.ApplyResources(this.checkBoxServiceAutosamplerUse, "checkBoxServiceAutosamplerUse");
            this.checkBoxServiceAutosamplerUse.Name = "checkBoxServiceAutosamplerUse";
            this.checkBoxServiceAutosamplerUse.UseVisualStyleBackColor = true;
            // 
            // tablePageServiceSettingsBottom
            // 
            resources.ApplyResources(this.tablePageServiceSettingsBottom, "tablePageServiceSettingsBottom");
            this.tablePageServiceSettingsBottom.Controls.Add(this.buttonServiceSettingsOK, 2, 0);
            this.tablePageServiceSettingsBottom.Controls.Add(this.buttonServiceSettingsCancel, 3, 0);
            this.tablePageServiceSettingsBottom.Name = "tablePageServiceSettingsBottom";
            // 
            // buttonServiceSettingsOK
            // 
            resources.ApplyResources(this.buttonServiceSettingsOK, "buttonServiceSettingsOK");
            this.buttonServiceSettingsOK.ImageList = this.imagesMain;
            this.buttonServiceSettingsOK.Name = "buttonServiceSettingsOK";
            this.buttonServiceSettingsOK.UseVisualStyleBackColor = true;
            this.buttonServiceSettingsOK.Click += new System.EventHandler(this.buttonServiceSettingsOK_Click);
            // 
            // buttonServiceSettingsCancel
            // 
            resources.ApplyResources(this.buttonServiceSettingsCancel, "buttonServiceSettingsCancel");
            this.buttonServiceSettingsCancel.ImageList = this.imagesMain;
            this.buttonServiceSettingsCancel.Name = "buttonServiceSettingsCancel";
            this.buttonServiceSettingsCancel.UseVisualStyleBackColor = true;
            this.buttonServiceSettingsCancel.Click += new System.EventHandler(this.buttonServiceSettingsCancel_Click);
            // 
            // tableTopButtons
            // 
            resources.ApplyResources(this.tableTopButtons, "tableTopButtons");
            this.tableTopButtons.Controls.Add(this.buttonAutosampler, 4, 0);
            this.tableTopButtons.Controls.Add(this.buttonGoToPageMethod, 0, 0);
            this.tableTopButtons.Controls.Add(this.buttonGoToPageServiceSettings, 2, 0);
            this.tableTopButtons.Controls.Add(this.buttonShowPlasmaControl, 5, 0);
            this.tableTopButtons.Controls.Add(this.button5howWebCamera, 6, 0);
            this.tableTopButtons.Controls.Add(this.buttonGoToPageAnalysis, 1, 0);
            this.tableTopButtons.Name = "tableTopButtons";
            // 
            // buttonAutosampler
            // 
            resources.ApplyResources(this.buttonAutosampler, "buttonAutosampler");
            this.buttonAutosampler.BackColor = Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.buttonAutosampler.Cursor = Cursors.Hand;
            this.buttonAutosampler.ForeColor = Color.White;
            this.buttonAutosampler.ImageList = this.imagesToolbarButtons;
            this.buttonAutosampler.Name = "buttonAutosampler";
            this.toolTipButtons.SetToolTip(this.buttonAutosampler, resources.GetString("buttonAutosampler.ToolTip"));
            this.buttonAutosampler.UseVisualStyleBackColor = false;
            this.buttonAutosampler.Click += new System.EventHandler(this.buttonAutosampler_Click);
            // 
            // imagesToolbarButtons
            // 
            this.imagesToolbarButtons.ImageStream = ((ImageListStreamer)(resources.GetObject("imagesToolbarButtons.ImageStream")));
            this.imagesToolbarButtons.TransparentColor = Color.Transparent;
            this.imagesToolbarButtons.Images.SetKeyName(0, "camera");
            this.imagesToolbarButtons.Images.SetKeyName(1, "lightning");
            this.imagesToolbarButtons.Images.SetKeyName(2, "autosampler");
            this.imagesToolbarButtons.Images.SetKeyName(3, "dropper.png");
            this.imagesToolbarButtons.Images.SetKeyName(4, "zoom-fit-best.png");
            this.imagesToolbarButtons.Images.SetKeyName(5, "dropper_color.png");
            this.imagesToolbarButtons.Images.SetKeyName(6, "dropper_color2.png");
            // 
            // buttonGoToPageMethod
            // 
            resources.ApplyResources(this.buttonGoToPageMethod, "buttonGoToPageMethod");
            this.buttonGoToPageMethod.BackColor = Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.buttonGoToPageMethod.Cursor = Cursors.Hand;
            this.buttonGoToPageMethod.ForeColor = Color.White;
            this.buttonGoToPageMethod.Name = "buttonGoToPageMethod";
            this.toolTipButtons.SetToolTip(this.buttonGoToPageMethod, resources.GetString("buttonGoToPageMethod.ToolTip"));
            this.buttonGoToPageMethod.UseVisualStyleBackColor = false;
            this.buttonGoToPageMethod.Click += new System.EventHandler(this.buttonPageMethod_Click);
            // 
            // buttonGoToPageServiceSettings
            // 
            resources.ApplyResources(this.buttonGoToPageServiceSettings, "buttonGoToPageServiceSettings");
            this.buttonGoToPageServiceSettings.BackColor = Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.buttonGoToPageServiceSettings.Cursor = Cursors.Hand;
            this.buttonGoToPageServiceSettings.ForeColor = Color.White;
            this.buttonGoToPageServiceSettings.Name = "buttonGoToPageServiceSettings";
            this.toolTipButtons.SetToolTip(this.buttonGoToPageServiceSettings, resources.GetString("buttonGoToPageServiceSettings.ToolTip"));
            this.buttonGoToPageServiceSettings.UseVisualStyleBackColor = false;
            this.buttonGoToPageServiceSettings.Click += new System.EventHandler(this.buttonPageServiceSettings_Click);
            // 
            // buttonShowPlasmaControl
            // 
            resources.ApplyResources(this.buttonShowPlasmaControl, "buttonShowPlasmaControl");
            this.buttonShowPlasmaControl.BackColor = Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.buttonShowPlasmaControl.Cursor = Cursors.Hand;
            this.buttonShowPlasmaControl.ForeColor = Color.White;
            this.buttonShowPlasmaControl.ImageList = this.imagesToolbarButtons;
            this.buttonShowPlasmaControl.Name = "buttonShowPlasmaControl";
            this.toolTipButtons.SetToolTip(this.buttonShowPlasmaControl, resources.GetString("buttonShowPlasmaControl.ToolTip"));
            this.buttonShowPlasmaControl.UseVisualStyleBackColor = false;
            this.buttonShowPlasmaControl.Click += new System.EventHandler(this.buttonPlasmaControl_Click);
            // 
            // button5howWebCamera
            // 
            resources.ApplyResources(this.button5howWebCamera, "button5howWebCamera");
            this.button5howWebCamera.BackColor = Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.button5howWebCamera.Cursor = Cursors.Hand;
            this.button5howWebCamera.ForeColor = Color.White;
            this.button5howWebCamera.ImageList = this.imagesToolbarButtons;
            this.button5howWebCamera.Name = "button5howWebCamera";
            this.toolTipButtons.SetToolTip(this.button5howWebCamera, resources.GetString("button5howWebCamera.ToolTip"));
            this.button5howWebCamera.UseVisualStyleBackColor = false;
            this.button5howWebCamera.Click += new System.EventHandler(this.buttonWebCamera_Click);
            // 
            // buttonGoToPageAnalysis
            // 
            resources.ApplyResources(this.buttonGoToPageAnalysis, "buttonGoToPageAnalysis");
            this.buttonGoToPageAnalysis.BackColor = Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(87)))), ((int)(((byte)(162)))));
            this.buttonGoToPageAnalysis.Cursor = Cursors.Hand;
            this.buttonGoToPageAnalysis.ForeColor = Color.White;
            this.buttonGoToPageAnalysis.Name = "buttonGoToPageAnalysis";
            this.toolTipButtons.SetToolTip(this.buttonGoToPageAnalysis, resources.GetString("buttonGoToPageAnalysis.ToolTip"));
            this.buttonGoToPageAnalysis.UseVisualStyleBackColor = false;
            this.buttonGoToPageAnalysis.Click += new System.EventHandler(this.buttonPageAnalysis_Click);
            // 
            // imageHintButton
            // 
            this.imageHintButton.ImageStream = ((ImageListStreamer)(resources.GetObject("imageHintButton.ImageStream")));
            this.imageHintButton.TransparentColor = Color.Transparent;
            this.imageHintButton.Images.SetKeyName(0, "hintold");
            this.imageHintButton.Images.SetKeyName(1, "hint");
            // 
            // imageMarker
            // 
            this.imageMarker.ImageStream = ((ImageListStreamer)(resources.GetObject("imageMarker.ImageStream")));
            this.imageMarker.TransparentColor = Color.Transparent;
            this.imageMarker.Images.SetKeyName(0, "marker");
            // 
            // toolTipHint
            // 
            this.toolTipHint.AutomaticDelay = 0;
            this.toolTipHint.AutoPopDelay = 500000;
            this.toolTipHint.InitialDelay = 100;
            this.toolTipHint.ReshowDelay = 100;
            this.toolTipHint.ShowAlways = true;
            // 
            // saveFileDialogMethod
            // 
            this.saveFileDialogMethod.DefaultExt = "method";
            resources.ApplyResources(this.saveFileDialogMethod, "saveFileDialogMethod");
            // 
            // openFileDialogMethod
            // 
            this.openFileDialogMethod.DefaultExt = "method";
            resources.ApplyResources(this.openFileDialogMethod, "openFileDialogMethod");
            // 
            // timerPumpSpeedBackToNormal
            // 
            this.timerPumpSpeedBackToNormal.Interval = 1000;
            // 
            // timerMultiMeasurement_ProgressUpdater
            // 
            this.timerMultiMeasurement_ProgressUpdater.Tick += new EventHandler(this.timerMultiMeasurement_ProgressUpdater_Tick);




            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.DoubleBuffered = true;
            this.Name = "MainUserControl";
            this.Load += new System.EventHandler(this.MainUserControl_Load);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableMainInside.ResumeLayout(false);
            this.tableMainInside.PerformLayout();
            this.tableMainBottom.ResumeLayout(false);
            this.tableMainBottom.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageMethod.ResumeLayout(false);
            this.tabPageMethod.PerformLayout();
            this.tablePageMethod.ResumeLayout(false);
            this.tablePageMethod.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxDevice)).EndInit();
            this.tableMethodOpenOrNew.ResumeLayout(false);
            this.tableMethodOpenOrNew.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableMethodSelectedMethod.ResumeLayout(false);
            this.tableMethodSelectedMethod.PerformLayout();
            this.tableMethodEdit.ResumeLayout(false);
            this.tableMethodEdit.PerformLayout();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tableMethodName.ResumeLayout(false);
            this.tableMethodName.PerformLayout();
            this.tabPageEditMethod.ResumeLayout(false);
            this.tabPageEditMethod.PerformLayout();
            this.tablePageEditMethod.ResumeLayout(false);
            this.tablePageEditMethod.PerformLayout();
            this.tabControlEditMethod.ResumeLayout(false);
            this.tabPageEditMethodPlasmaSettings.ResumeLayout(false);
            this.tabPageEditMethodPlasmaSettings.PerformLayout();
            this.tableLayoutPanel36.ResumeLayout(false);
            this.tableLayoutPanel36.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.tableLayoutPanel38.ResumeLayout(false);
            this.tableLayoutPanel38.PerformLayout();
            ((ISupportInitialize)(this.pictureBox14)).EndInit();
            ((ISupportInitialize)(this.pictureBox13)).EndInit();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.tableLayoutPanel40.ResumeLayout(false);
            this.tableLayoutPanel40.PerformLayout();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            ((ISupportInitialize)(this.numMethodPlasma_Power)).EndInit();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.tableLayoutPanel41.ResumeLayout(false);
            this.tableLayoutPanel41.PerformLayout();
            ((ISupportInitialize)(this.pictureBox8)).EndInit();
            ((ISupportInitialize)(this.pictureBox7)).EndInit();
            ((ISupportInitialize)(this.pictureBox6)).EndInit();
            ((ISupportInitialize)(this.numMethodPlasma_FlowSpeed_Auxiliary)).EndInit();
            ((ISupportInitialize)(this.numMethodPlasma_FlowSpeed_Nebulizer)).EndInit();
            ((ISupportInitialize)(this.numMethodPlasma_FlowSpeed_Plasma)).EndInit();
            this.tabPageEditMethodMain.ResumeLayout(false);
            this.tabPageEditMethodMain.PerformLayout();
            this.tableLayoutPanel28.ResumeLayout(false);
            this.tableLayoutPanel28.PerformLayout();
            this.groupBoxMethodPump_TwoPumpsMode.ResumeLayout(false);
            this.groupBoxMethodPump_TwoPumpsMode.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox11)).EndInit();
            ((ISupportInitialize)(this.numMethodProbe_TwoPumpsMode_Time_Minutes)).EndInit();
            ((ISupportInitialize)(this.numMethodProbe_TwoPumpsMode_Pump1_StartSpeed)).EndInit();
            ((ISupportInitialize)(this.pictureBox12)).EndInit();
            ((ISupportInitialize)(this.numMethodProbe_TwoPumpsMode_Pump2_StartSpeed)).EndInit();
            ((ISupportInitialize)(this.numMethodProbe_TwoPumpsMode_Pump1_FinishSpeed)).EndInit();
            ((ISupportInitialize)(this.numMethodProbe_TwoPumpsMode_Pump2_FinishSpeed)).EndInit();
            ((ISupportInitialize)(this.pictureBox22)).EndInit();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((ISupportInitialize)(this.pictureBox5)).EndInit();
            this.groupBoxMethodPump_NormalMode_Times.ResumeLayout(false);
            this.groupBoxMethodPump_NormalMode_Times.PerformLayout();
            this.tableLayoutPanel30.ResumeLayout(false);
            this.tableLayoutPanel30.PerformLayout();
            ((ISupportInitialize)(this.pictureBox20)).EndInit();
            ((ISupportInitialize)(this.pictureBox19)).EndInit();
            ((ISupportInitialize)(this.pictureBox16)).EndInit();
            this.tableLayoutPanel31.ResumeLayout(false);
            this.tableLayoutPanel31.PerformLayout();
            ((ISupportInitialize)(this.pictureBox18)).EndInit();
            this.tableLayoutPanel32.ResumeLayout(false);
            this.tableLayoutPanel32.PerformLayout();
            ((ISupportInitialize)(this.pictureBox17)).EndInit();
            ((ISupportInitialize)(this.numMethodProbe_WashingTime)).EndInit();
            ((ISupportInitialize)(this.numMethodProbe_TakeTime)).EndInit();
            ((ISupportInitialize)(this.numMethodProbe_StabilizingTime)).EndInit();
            this.tableMethodPump_NormalMode_General.ResumeLayout(false);
            this.tableMethodPump_NormalMode_General.PerformLayout();
            ((ISupportInitialize)(this.pictureBox39)).EndInit();
            ((ISupportInitialize)(this.pictureBox15)).EndInit();
            ((ISupportInitialize)(this.numMethodProbe_PumpSpeed)).EndInit();
            this.tabPagePlasmaView.ResumeLayout(false);
            this.tabPagePlasmaView.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.tableMirrorRadialView.ResumeLayout(false);
            this.tableMirrorRadialView.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            ((ISupportInitialize)(this.trackBarPlaceHolder)).EndInit();
            ((ISupportInitialize)(this.numMirrorRadialViewValue)).EndInit();
            ((ISupportInitialize)(this.trackBarMirrorRadialView)).EndInit();
            ((ISupportInitialize)(this.pictureBoxMirrorRadialView)).EndInit();
            this.tableMirrorAxialView.ResumeLayout(false);
            this.tableMirrorAxialView.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxMirrorAxialView)).EndInit();
            this.tableLayoutPanel16.ResumeLayout(false);
            this.tableLayoutPanel16.PerformLayout();
            ((ISupportInitialize)(this.trackBarMirrorAxialView)).EndInit();
            ((ISupportInitialize)(this.numMirrorAxialViewValue)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((ISupportInitialize)(this.pictureBox44)).EndInit();
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            ((ISupportInitialize)(this.pictureBox45)).EndInit();
            this.tabPageEditMethodMultiExposition.ResumeLayout(false);
            this.tabPageEditMethodMultiExposition.PerformLayout();
            this.tableLayoutPanel23.ResumeLayout(false);
            this.tableLayoutPanel23.PerformLayout();
            this.tableLayoutPanel25.ResumeLayout(false);
            this.tableLayoutPanel25.PerformLayout();
            ((ISupportInitialize)(this.pictureBox25)).EndInit();
            this.tableLayoutPanel37.ResumeLayout(false);
            ((ISupportInitialize)(this.gridMethodMultiExposition_Steps)).EndInit();
            this.tableLayoutPanel19.ResumeLayout(false);
            this.tabPageAnalysis.ResumeLayout(false);
            this.tabPageAnalysis.PerformLayout();
            this.tablePageAnalysis.ResumeLayout(false);
            this.tablePageAnalysis.PerformLayout();
            this.tablePlan.ResumeLayout(false);
            this.tablePlan.PerformLayout();
            ((ISupportInitialize)(this.gridProbes)).EndInit();
            this.tableStepsEdit.ResumeLayout(false);
            this.contextMenuStripProbesImport.ResumeLayout(false);
            this.tableMeasurementsTop.ResumeLayout(false);
            this.tableMeasurementsTop.PerformLayout();
            this.tableMeasurementsProgress.ResumeLayout(false);
            this.tableMeasurementsProgress.PerformLayout();
            this.tableAnalysisCommandsBorder.ResumeLayout(false);
            this.tableAnalysisCommandsBorder.PerformLayout();
            this.tableMeasurementsProgressCommandsInner.ResumeLayout(false);
            this.panelAnalysisCommand.ResumeLayout(false);
            this.panelAnalysisCommandContinue.ResumeLayout(false);
            this.tableAnalysisCommandContinue.ResumeLayout(false);
            this.panelAnalysisCommandPlasmaOff.ResumeLayout(false);
            this.tableAnalysisCommandPlasmaOff.ResumeLayout(false);
            this.panelAnalysisCommandProgressor.ResumeLayout(false);
            this.tableAnalysisCommandProgressor.ResumeLayout(false);
            this.tableMeasurementProgressTotal.ResumeLayout(false);
            this.tableMeasurementProgressTotal.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableMeasurementsButtons.ResumeLayout(false);
            this.tabPageServiceSettings.ResumeLayout(false);
            this.tabPageServiceSettings.PerformLayout();
            this.tablePageServiceSettings.ResumeLayout(false);
            this.tablePageServiceSettings.PerformLayout();
            this.tabControlServiceSettings.ResumeLayout(false);
            this.tabPageServiceSettingsPlasma.ResumeLayout(false);
            this.tableServiceSettingsMain.ResumeLayout(false);
            this.tableServiceSettingsMain.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((ISupportInitialize)(this.numServiceSettings_Time0)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Time1)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Power1)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Power2)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Power3)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Time2)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Time3)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Time4)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Time5)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Time6)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Power6)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Power5)).EndInit();
            ((ISupportInitialize)(this.numServiceSettings_Power4)).EndInit();
            this.tabPageServiceSettingsGasStages.ResumeLayout(false);
            this.tableLayoutPanel22.ResumeLayout(false);
            this.tableLayoutPanel22.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.groupBoxServiceSettingsGases_Valves.ResumeLayout(false);
            this.groupBoxServiceSettingsGases_Valves.PerformLayout();
            this.tableLayoutPanel26.ResumeLayout(false);
            this.tableLayoutPanel26.PerformLayout();
            ((ISupportInitialize)(this.pictureBox59)).EndInit();
            ((ISupportInitialize)(this.pictureBox60)).EndInit();
            ((ISupportInitialize)(this.pictureBox61)).EndInit();
            ((ISupportInitialize)(this.pictureBox62)).EndInit();
            ((ISupportInitialize)(this.pictureBox63)).EndInit();
            ((ISupportInitialize)(this.pictureBox64)).EndInit();
            ((ISupportInitialize)(this.pictureBox65)).EndInit();
            ((ISupportInitialize)(this.pictureBox9)).EndInit();
            this.groupBoxServiceSettingsGases_Flows.ResumeLayout(false);
            this.groupBoxServiceSettingsGases_Flows.PerformLayout();
            this.tableLayoutPanel29.ResumeLayout(false);
            this.tableLayoutPanel29.PerformLayout();
            ((ISupportInitialize)(this.pictureBox35)).EndInit();
            ((ISupportInitialize)(this.pictureBox34)).EndInit();
            ((ISupportInitialize)(this.pictureBox33)).EndInit();
            ((ISupportInitialize)(this.numServiceSettingsGases_FlowAuxiliary)).EndInit();
            ((ISupportInitialize)(this.numServiceSettingsGases_FlowPlasma)).EndInit();
            ((ISupportInitialize)(this.numServiceSettingsGases_FlowNebulizer)).EndInit();
            this.groupBoxServiceSettingsGases_LimitFlows.ResumeLayout(false);
            this.groupBoxServiceSettingsGases_LimitFlows.PerformLayout();
            this.tableLayoutPanel27.ResumeLayout(false);
            this.tableLayoutPanel27.PerformLayout();
            ((ISupportInitialize)(this.pictureBox38)).EndInit();
            ((ISupportInitialize)(this.pictureBox37)).EndInit();
            ((ISupportInitialize)(this.pictureBox36)).EndInit();
            ((ISupportInitialize)(this.numServiceSettingsGases_Limit_FlowAuxiliary)).EndInit();
            ((ISupportInitialize)(this.numServiceSettingsGases_Limit_FlowPlasma)).EndInit();
            ((ISupportInitialize)(this.numServiceSettingsGases_Limit_FlowNebulizer)).EndInit();
            this.tabPageServiceSettingsPlasmaView.ResumeLayout(false);
            this.tableServiceSettingsPlasmaView.ResumeLayout(false);
            this.tableServiceSettingsPlasmaView.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize)(this.pictureBox42)).EndInit();
            ((ISupportInitialize)(this.numServiceMirrorCalibrationAxial_StepSize)).EndInit();
            ((ISupportInitialize)(this.numServiceMirrorCalibrationAxial_ZeroValue)).EndInit();
            ((ISupportInitialize)(this.numServiceMirrorCalibrationAxial_DefaultValue)).EndInit();
            ((ISupportInitialize)(this.pictureBox55)).EndInit();
            ((ISupportInitialize)(this.pictureBox56)).EndInit();
            ((ISupportInitialize)(this.pictureBox57)).EndInit();
            ((ISupportInitialize)(this.numServiceMirrorCalibrationAxial_From)).EndInit();
            ((ISupportInitialize)(this.numServiceMirrorCalibrationAxial_To)).EndInit();
            this.groupBoxMirrorCalibrationRadial.ResumeLayout(false);
            this.groupBoxMirrorCalibrationRadial.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            ((ISupportInitialize)(this.pictureBox46)).EndInit();
            ((ISupportInitialize)(this.numServiceMirrorCalibrationRadial_StepSize)).EndInit();
            ((ISupportInitialize)(this.numServiceMirrorCalibrationRadial_ZeroValue)).EndInit();
            ((ISupportInitialize)(this.numServiceMirrorCalibrationRadial_DefaultValue)).EndInit();
            ((ISupportInitialize)(this.pictureBox52)).EndInit();
            ((ISupportInitialize)(this.pictureBox53)).EndInit();
            ((ISupportInitialize)(this.pictureBox54)).EndInit();
            ((ISupportInitialize)(this.numServiceMirrorCalibrationRadial_From)).EndInit();
            ((ISupportInitialize)(this.numServiceMirrorCalibrationRadial_To)).EndInit();
            this.tabPageServiceSettingsMirror.ResumeLayout(false);
            this.tableServiceSettingsMirror.ResumeLayout(false);
            this.tableServiceSettingsMirror.PerformLayout();
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            ((ISupportInitialize)(this.pictureBox10)).EndInit();
            this.tableMirrorServiceSettings.ResumeLayout(false);
            this.tableMirrorServiceSettings.PerformLayout();
            this.tableMirrorManualControl.ResumeLayout(false);
            this.tableMirrorManualControl.PerformLayout();
            ((ISupportInitialize)(this.numMirrorTestSetPosition)).EndInit();
            this.tabPageServiceSettingsStatistics.ResumeLayout(false);
            this.tableServiceSettingsStatistics.ResumeLayout(false);
            this.tableServiceSettingsStatistics.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            ((ISupportInitialize)(this.pictureBox47)).EndInit();
            ((ISupportInitialize)(this.pictureBox48)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel21.PerformLayout();
            ((ISupportInitialize)(this.pictureBox49)).EndInit();
            ((ISupportInitialize)(this.pictureBox50)).EndInit();
            this.tabPageServiceSettingsAutoSampler.ResumeLayout(false);
            this.tableServiceSettingsAutoSampler.ResumeLayout(false);
            this.tableServiceSettingsAutoSampler.PerformLayout();
            this.tableConnectionMain.ResumeLayout(false);
            this.tableConnectionMain.PerformLayout();
            this.tableConnectionStatusOn.ResumeLayout(false);
            this.tableConnectionStatusOn.PerformLayout();
            this.tableDeviceInfo.ResumeLayout(false);
            this.tableDeviceInfo.PerformLayout();
            ((ISupportInitialize)(this.numAddressPort)).EndInit();
            this.tableConnectionStatusOff.ResumeLayout(false);
            this.tableConnectionStatusOff.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            ((ISupportInitialize)(this.pictureBox58)).EndInit();
            this.tablePageServiceSettingsBottom.ResumeLayout(false);
            this.tableTopButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
