using System;
using System.ComponentModel;
using System.Windows.Forms;
using AtomPluginNet;
using Stuff;

namespace BarcodeScannerGUI
{
    public unsafe partial class MainUserControl : AtomPluginNetBaseClass
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
            this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
            this.tableSettings = new System.Windows.Forms.TableLayoutPanel();
            this.labelSerialPortError = new System.Windows.Forms.Label();
            this.checkBoxCloseOnMeasurementFinish = new System.Windows.Forms.CheckBox();
            this.checkBoxStartMeasurement = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonBarcodeConfiguration = new System.Windows.Forms.Button();
            this.tableSerialPort = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCOMPortSettings = new System.Windows.Forms.Button();
            this.checkBoxUseSerialPort = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.textBoxBarcodeRead = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelFocusWrapper = new System.Windows.Forms.TableLayoutPanel();
            this.serialPortMain = new System.IO.Ports.SerialPort(this.components);
            this.tableSettings.SuspendLayout();
            this.tableSerialPort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.tableLayoutPanelFocusWrapper.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelImageList
            // 
            this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
            this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PanelImageList.Images.SetKeyName(0, "configure");
            // 
            // tableSettings
            // 
            resources.ApplyResources(this.tableSettings, "tableSettings");
            this.tableSettings.Controls.Add(this.labelSerialPortError, 0, 4);
            this.tableSettings.Controls.Add(this.checkBoxCloseOnMeasurementFinish, 0, 2);
            this.tableSettings.Controls.Add(this.checkBoxStartMeasurement, 0, 1);
            this.tableSettings.Controls.Add(this.label2, 0, 0);
            this.tableSettings.Controls.Add(this.buttonBarcodeConfiguration, 0, 5);
            this.tableSettings.Controls.Add(this.tableSerialPort, 0, 3);
            this.tableSettings.Name = "tableSettings";
            // 
            // labelSerialPortError
            // 
            resources.ApplyResources(this.labelSerialPortError, "labelSerialPortError");
            this.labelSerialPortError.ForeColor = System.Drawing.Color.Crimson;
            this.labelSerialPortError.Name = "labelSerialPortError";
            // 
            // checkBoxCloseOnMeasurementFinish
            // 
            resources.ApplyResources(this.checkBoxCloseOnMeasurementFinish, "checkBoxCloseOnMeasurementFinish");
            this.checkBoxCloseOnMeasurementFinish.Checked = true;
            this.checkBoxCloseOnMeasurementFinish.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCloseOnMeasurementFinish.Name = "checkBoxCloseOnMeasurementFinish";
            this.checkBoxCloseOnMeasurementFinish.UseVisualStyleBackColor = true;
            this.checkBoxCloseOnMeasurementFinish.CheckedChanged += new System.EventHandler(this.checkBoxCloseOnMeasurementFinish_CheckedChanged);
            // 
            // checkBoxStartMeasurement
            // 
            resources.ApplyResources(this.checkBoxStartMeasurement, "checkBoxStartMeasurement");
            this.checkBoxStartMeasurement.Checked = true;
            this.checkBoxStartMeasurement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxStartMeasurement.Name = "checkBoxStartMeasurement";
            this.checkBoxStartMeasurement.UseVisualStyleBackColor = true;
            this.checkBoxStartMeasurement.CheckedChanged += new System.EventHandler(this.checkBoxStartMeasurement_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonBarcodeConfiguration
            // 
            resources.ApplyResources(this.buttonBarcodeConfiguration, "buttonBarcodeConfiguration");
            this.buttonBarcodeConfiguration.ImageList = this.PanelImageList;
            this.buttonBarcodeConfiguration.Name = "buttonBarcodeConfiguration";
            this.buttonBarcodeConfiguration.UseVisualStyleBackColor = true;
            this.buttonBarcodeConfiguration.Click += new System.EventHandler(this.buttonBarcodeConfiguration_Click);
            // 
            // tableSerialPort
            // 
            resources.ApplyResources(this.tableSerialPort, "tableSerialPort");
            this.tableSerialPort.Controls.Add(this.buttonCOMPortSettings, 1, 0);
            this.tableSerialPort.Controls.Add(this.checkBoxUseSerialPort, 0, 0);
            this.tableSerialPort.Name = "tableSerialPort";
            // 
            // buttonCOMPortSettings
            // 
            resources.ApplyResources(this.buttonCOMPortSettings, "buttonCOMPortSettings");
            this.buttonCOMPortSettings.ImageList = this.PanelImageList;
            this.buttonCOMPortSettings.Name = "buttonCOMPortSettings";
            this.buttonCOMPortSettings.UseVisualStyleBackColor = true;
            this.buttonCOMPortSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // checkBoxUseSerialPort
            // 
            resources.ApplyResources(this.checkBoxUseSerialPort, "checkBoxUseSerialPort");
            this.checkBoxUseSerialPort.Name = "checkBoxUseSerialPort";
            this.checkBoxUseSerialPort.UseVisualStyleBackColor = true;
            this.checkBoxUseSerialPort.CheckedChanged += new System.EventHandler(this.checkBoxUseSerialPort_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.Image = global::BarcodeScannerGUI.Properties.Resources.Logo;
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            // 
            // textBoxBarcodeRead
            // 
            resources.ApplyResources(this.textBoxBarcodeRead, "textBoxBarcodeRead");
            this.textBoxBarcodeRead.Name = "textBoxBarcodeRead";
            this.textBoxBarcodeRead.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxBarcodeRead_KeyPress);
            // 
            // tableLayoutPanelFocusWrapper
            // 
            resources.ApplyResources(this.tableLayoutPanelFocusWrapper, "tableLayoutPanelFocusWrapper");
            this.tableLayoutPanelFocusWrapper.Controls.Add(this.tableSettings, 0, 0);
            this.tableLayoutPanelFocusWrapper.Name = "tableLayoutPanelFocusWrapper";
            // 
            // serialPortMain
            // 
            this.serialPortMain.ReadTimeout = 400;
            this.serialPortMain.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPortMain_DataReceived);
            // 
            // MainUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxBarcodeRead);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tableLayoutPanelFocusWrapper);
            this.Controls.Add(this.pictureBoxLogo);
            this.MaximumSize = new System.Drawing.Size(500, 340);
            this.MinimumSize = new System.Drawing.Size(500, 340);
            this.Name = "MainUserControl";
            this.tableSettings.ResumeLayout(false);
            this.tableSettings.PerformLayout();
            this.tableSerialPort.ResumeLayout(false);
            this.tableSerialPort.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.tableLayoutPanelFocusWrapper.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ImageList PanelImageList;
        private Label label1;
        private CheckBox checkBoxCloseOnMeasurementFinish;
        private CheckBox checkBoxStartMeasurement;
        private Label label2;
        private PictureBox pictureBoxLogo;
        private TextBox textBoxBarcodeRead;
        private TableLayoutPanel tableLayoutPanelFocusWrapper;
        private Button buttonBarcodeConfiguration;
        private TableLayoutPanel tableSettings;
        private TableLayoutPanel tableSerialPort;
        private CheckBox checkBoxUseSerialPort;
        private Button buttonCOMPortSettings;
        private System.IO.Ports.SerialPort serialPortMain;
        private Label labelSerialPortError;
    }
}
