using ArgonRackGUI.Program;

namespace ArgonRackGUI
{
    partial class MainUserControl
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
            this.openFileDialogMatlab = new System.Windows.Forms.OpenFileDialog();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.labelEmulationWarning = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelErrorMessage = new System.Windows.Forms.Label();
            this.tableRight = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPutToSleep = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonBlow = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelProbe = new System.Windows.Forms.Panel();
            this.labelProbeTitle = new System.Windows.Forms.Label();
            this.labelProbeText = new System.Windows.Forms.Label();
            this.buttonMultiBlow = new System.Windows.Forms.Button();
            this.tableFlowSpeed = new System.Windows.Forms.TableLayoutPanel();
            this.labelGettingDirtyTimer = new System.Windows.Forms.Label();
            this.panelFlowSpeed = new System.Windows.Forms.Panel();
            this.labelFlowSpeedTitle = new System.Windows.Forms.Label();
            this.labelFlowSpeedText = new System.Windows.Forms.Label();
            this.labelFlowSpeedUnits = new System.Windows.Forms.Label();
            this.labelGasConsumption = new System.Windows.Forms.Label();
            this.tablePressure = new System.Windows.Forms.TableLayoutPanel();
            this.labelPumpStatistics = new System.Windows.Forms.Label();
            this.panelPressure = new System.Windows.Forms.Panel();
            this.labelPressureTitle = new System.Windows.Forms.Label();
            this.labelPressureText = new System.Windows.Forms.Label();
            this.labelPressureUnits = new System.Windows.Forms.Label();
            this.labelPumpStatus = new System.Windows.Forms.Label();
            this.timerDevice = new System.Windows.Forms.Timer(this.components);
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.graphPressure = new ZedGraph.ZedGraphControl();
            this.graphStreamSpeed = new ZedGraph.ZedGraphControl();
            this.tableMain.SuspendLayout();
            this.tableRight.SuspendLayout();
            this.panelProbe.SuspendLayout();
            this.tableFlowSpeed.SuspendLayout();
            this.panelFlowSpeed.SuspendLayout();
            this.tablePressure.SuspendLayout();
            this.panelPressure.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelImageList
            // 
            this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
            this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PanelImageList.Images.SetKeyName(0, "settings");
            this.PanelImageList.Images.SetKeyName(1, "sleep");
            this.PanelImageList.Images.SetKeyName(2, "wizard");
            this.PanelImageList.Images.SetKeyName(3, "cooler");
            this.PanelImageList.Images.SetKeyName(4, "fan_off");
            this.PanelImageList.Images.SetKeyName(5, "fan_on");
            this.PanelImageList.Images.SetKeyName(6, "exit");
            this.PanelImageList.Images.SetKeyName(7, "close");
            this.PanelImageList.Images.SetKeyName(8, "moon2");
            this.PanelImageList.Images.SetKeyName(9, "moon");
            // 
            // openFileDialogMatlab
            // 
            this.openFileDialogMatlab.DefaultExt = "m";
            resources.ApplyResources(this.openFileDialogMatlab, "openFileDialogMatlab");
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.labelEmulationWarning, 0, 0);
            this.tableMain.Controls.Add(this.labelStatus, 0, 5);
            this.tableMain.Controls.Add(this.graphPressure, 1, 2);
            this.tableMain.Controls.Add(this.graphStreamSpeed, 1, 1);
            this.tableMain.Controls.Add(this.labelErrorMessage, 0, 4);
            this.tableMain.Controls.Add(this.tableRight, 2, 1);
            this.tableMain.Controls.Add(this.tableFlowSpeed, 0, 1);
            this.tableMain.Controls.Add(this.tablePressure, 0, 2);
            this.tableMain.Name = "tableMain";
            // 
            // labelEmulationWarning
            // 
            this.labelEmulationWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.tableMain.SetColumnSpan(this.labelEmulationWarning, 3);
            resources.ApplyResources(this.labelEmulationWarning, "labelEmulationWarning");
            this.labelEmulationWarning.ForeColor = System.Drawing.Color.White;
            this.labelEmulationWarning.Name = "labelEmulationWarning";
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.tableMain.SetColumnSpan(this.labelStatus, 3);
            this.labelStatus.Name = "labelStatus";
            // 
            // labelErrorMessage
            // 
            resources.ApplyResources(this.labelErrorMessage, "labelErrorMessage");
            this.labelErrorMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableMain.SetColumnSpan(this.labelErrorMessage, 3);
            this.labelErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.labelErrorMessage.Name = "labelErrorMessage";
            // 
            // tableRight
            // 
            resources.ApplyResources(this.tableRight, "tableRight");
            this.tableRight.Controls.Add(this.buttonPutToSleep, 0, 5);
            this.tableRight.Controls.Add(this.buttonSettings, 0, 6);
            this.tableRight.Controls.Add(this.buttonBlow, 0, 2);
            this.tableRight.Controls.Add(this.buttonClose, 0, 7);
            this.tableRight.Controls.Add(this.panelProbe, 0, 0);
            this.tableRight.Controls.Add(this.buttonMultiBlow, 0, 3);
            this.tableRight.Name = "tableRight";
            this.tableMain.SetRowSpan(this.tableRight, 2);
            // 
            // buttonPutToSleep
            // 
            resources.ApplyResources(this.buttonPutToSleep, "buttonPutToSleep");
            this.buttonPutToSleep.ImageList = this.PanelImageList;
            this.buttonPutToSleep.Name = "buttonPutToSleep";
            this.toolTipMain.SetToolTip(this.buttonPutToSleep, resources.GetString("buttonPutToSleep.ToolTip"));
            this.buttonPutToSleep.UseVisualStyleBackColor = true;
            this.buttonPutToSleep.Click += new System.EventHandler(this.buttonPutToSleep_Click);
            // 
            // buttonSettings
            // 
            resources.ApplyResources(this.buttonSettings, "buttonSettings");
            this.buttonSettings.ImageList = this.PanelImageList;
            this.buttonSettings.Name = "buttonSettings";
            this.toolTipMain.SetToolTip(this.buttonSettings, resources.GetString("buttonSettings.ToolTip"));
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonBlow
            // 
            resources.ApplyResources(this.buttonBlow, "buttonBlow");
            this.buttonBlow.ImageList = this.PanelImageList;
            this.buttonBlow.Name = "buttonBlow";
            this.toolTipMain.SetToolTip(this.buttonBlow, resources.GetString("buttonBlow.ToolTip"));
            this.buttonBlow.UseVisualStyleBackColor = true;
            this.buttonBlow.Click += new System.EventHandler(this.buttonBlow_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.ImageList = this.PanelImageList;
            this.buttonClose.Name = "buttonClose";
            this.toolTipMain.SetToolTip(this.buttonClose, resources.GetString("buttonClose.ToolTip"));
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panelProbe
            // 
            resources.ApplyResources(this.panelProbe, "panelProbe");
            this.panelProbe.BackColor = System.Drawing.Color.DarkGray;
            this.panelProbe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelProbe.Controls.Add(this.labelProbeTitle);
            this.panelProbe.Controls.Add(this.labelProbeText);
            this.panelProbe.Name = "panelProbe";
            this.panelProbe.Click += new System.EventHandler(this.StatusProbe_Click);
            // 
            // labelProbeTitle
            // 
            resources.ApplyResources(this.labelProbeTitle, "labelProbeTitle");
            this.labelProbeTitle.ForeColor = System.Drawing.Color.White;
            this.labelProbeTitle.Name = "labelProbeTitle";
            this.labelProbeTitle.Click += new System.EventHandler(this.StatusProbe_Click);
            // 
            // labelProbeText
            // 
            resources.ApplyResources(this.labelProbeText, "labelProbeText");
            this.labelProbeText.ForeColor = System.Drawing.Color.White;
            this.labelProbeText.Name = "labelProbeText";
            this.labelProbeText.Click += new System.EventHandler(this.StatusProbe_Click);
            // 
            // buttonMultiBlow
            // 
            resources.ApplyResources(this.buttonMultiBlow, "buttonMultiBlow");
            this.buttonMultiBlow.ImageList = this.PanelImageList;
            this.buttonMultiBlow.Name = "buttonMultiBlow";
            this.toolTipMain.SetToolTip(this.buttonMultiBlow, resources.GetString("buttonMultiBlow.ToolTip"));
            this.buttonMultiBlow.UseVisualStyleBackColor = true;
            this.buttonMultiBlow.Click += new System.EventHandler(this.buttonMultiBlow_Click);
            // 
            // tableFlowSpeed
            // 
            resources.ApplyResources(this.tableFlowSpeed, "tableFlowSpeed");
            this.tableFlowSpeed.Controls.Add(this.labelGettingDirtyTimer, 0, 2);
            this.tableFlowSpeed.Controls.Add(this.panelFlowSpeed, 0, 0);
            this.tableFlowSpeed.Controls.Add(this.labelGasConsumption, 0, 1);
            this.tableFlowSpeed.Name = "tableFlowSpeed";
            // 
            // labelGettingDirtyTimer
            // 
            resources.ApplyResources(this.labelGettingDirtyTimer, "labelGettingDirtyTimer");
            this.labelGettingDirtyTimer.BackColor = System.Drawing.Color.White;
            this.labelGettingDirtyTimer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGettingDirtyTimer.Name = "labelGettingDirtyTimer";
            this.toolTipMain.SetToolTip(this.labelGettingDirtyTimer, resources.GetString("labelGettingDirtyTimer.ToolTip"));
            // 
            // panelFlowSpeed
            // 
            resources.ApplyResources(this.panelFlowSpeed, "panelFlowSpeed");
            this.panelFlowSpeed.BackColor = System.Drawing.Color.DarkGray;
            this.panelFlowSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFlowSpeed.Controls.Add(this.labelFlowSpeedTitle);
            this.panelFlowSpeed.Controls.Add(this.labelFlowSpeedText);
            this.panelFlowSpeed.Controls.Add(this.labelFlowSpeedUnits);
            this.panelFlowSpeed.Name = "panelFlowSpeed";
            this.panelFlowSpeed.Click += new System.EventHandler(this.StatusStreamSpeed_Click);
            // 
            // labelFlowSpeedTitle
            // 
            resources.ApplyResources(this.labelFlowSpeedTitle, "labelFlowSpeedTitle");
            this.labelFlowSpeedTitle.ForeColor = System.Drawing.Color.White;
            this.labelFlowSpeedTitle.Name = "labelFlowSpeedTitle";
            this.labelFlowSpeedTitle.Click += new System.EventHandler(this.StatusStreamSpeed_Click);
            // 
            // labelFlowSpeedText
            // 
            resources.ApplyResources(this.labelFlowSpeedText, "labelFlowSpeedText");
            this.labelFlowSpeedText.ForeColor = System.Drawing.Color.White;
            this.labelFlowSpeedText.Name = "labelFlowSpeedText";
            this.labelFlowSpeedText.Click += new System.EventHandler(this.StatusStreamSpeed_Click);
            // 
            // labelFlowSpeedUnits
            // 
            resources.ApplyResources(this.labelFlowSpeedUnits, "labelFlowSpeedUnits");
            this.labelFlowSpeedUnits.ForeColor = System.Drawing.Color.White;
            this.labelFlowSpeedUnits.Name = "labelFlowSpeedUnits";
            this.labelFlowSpeedUnits.Click += new System.EventHandler(this.StatusStreamSpeed_Click);
            // 
            // labelGasConsumption
            // 
            resources.ApplyResources(this.labelGasConsumption, "labelGasConsumption");
            this.labelGasConsumption.BackColor = System.Drawing.Color.White;
            this.labelGasConsumption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGasConsumption.Name = "labelGasConsumption";
            this.toolTipMain.SetToolTip(this.labelGasConsumption, resources.GetString("labelGasConsumption.ToolTip"));
            // 
            // tablePressure
            // 
            resources.ApplyResources(this.tablePressure, "tablePressure");
            this.tablePressure.Controls.Add(this.labelPumpStatistics, 0, 1);
            this.tablePressure.Controls.Add(this.panelPressure, 0, 0);
            this.tablePressure.Controls.Add(this.labelPumpStatus, 0, 2);
            this.tablePressure.Name = "tablePressure";
            // 
            // labelPumpStatistics
            // 
            resources.ApplyResources(this.labelPumpStatistics, "labelPumpStatistics");
            this.labelPumpStatistics.BackColor = System.Drawing.Color.White;
            this.labelPumpStatistics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPumpStatistics.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPumpStatistics.Name = "labelPumpStatistics";
            this.toolTipMain.SetToolTip(this.labelPumpStatistics, resources.GetString("labelPumpStatistics.ToolTip"));
            this.labelPumpStatistics.Click += new System.EventHandler(this.labelPumpStatistics_Click);
            // 
            // panelPressure
            // 
            resources.ApplyResources(this.panelPressure, "panelPressure");
            this.panelPressure.BackColor = System.Drawing.Color.DarkGray;
            this.panelPressure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPressure.Controls.Add(this.labelPressureTitle);
            this.panelPressure.Controls.Add(this.labelPressureText);
            this.panelPressure.Controls.Add(this.labelPressureUnits);
            this.panelPressure.Name = "panelPressure";
            this.panelPressure.Click += new System.EventHandler(this.StatusPressure_Click);
            // 
            // labelPressureTitle
            // 
            resources.ApplyResources(this.labelPressureTitle, "labelPressureTitle");
            this.labelPressureTitle.ForeColor = System.Drawing.Color.White;
            this.labelPressureTitle.Name = "labelPressureTitle";
            this.labelPressureTitle.Click += new System.EventHandler(this.StatusPressure_Click);
            // 
            // labelPressureText
            // 
            resources.ApplyResources(this.labelPressureText, "labelPressureText");
            this.labelPressureText.ForeColor = System.Drawing.Color.White;
            this.labelPressureText.Name = "labelPressureText";
            this.labelPressureText.Click += new System.EventHandler(this.StatusPressure_Click);
            // 
            // labelPressureUnits
            // 
            resources.ApplyResources(this.labelPressureUnits, "labelPressureUnits");
            this.labelPressureUnits.ForeColor = System.Drawing.Color.White;
            this.labelPressureUnits.Name = "labelPressureUnits";
            this.labelPressureUnits.Click += new System.EventHandler(this.StatusPressure_Click);
            // 
            // labelPumpStatus
            // 
            resources.ApplyResources(this.labelPumpStatus, "labelPumpStatus");
            this.labelPumpStatus.BackColor = System.Drawing.Color.Orange;
            this.labelPumpStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPumpStatus.ForeColor = System.Drawing.Color.White;
            this.labelPumpStatus.Name = "labelPumpStatus";
            this.toolTipMain.SetToolTip(this.labelPumpStatus, resources.GetString("labelPumpStatus.ToolTip"));
            // 
            // timerDevice
            // 
            this.timerDevice.Interval = 300;
            this.timerDevice.Tick += new System.EventHandler(this.timerDevice_Tick);
            // 
            // toolTipMain
            // 
            this.toolTipMain.AutoPopDelay = 20000;
            this.toolTipMain.InitialDelay = 500;
            this.toolTipMain.ReshowDelay = 100;
            // 
            // graphPressure
            // 
            resources.ApplyResources(this.graphPressure, "graphPressure");
            this.graphPressure.BackColor = System.Drawing.SystemColors.Control;
            this.graphPressure.IsEnableVPan = false;
            this.graphPressure.IsEnableVZoom = false;
            this.graphPressure.IsEnableWheelZoom = false;
            this.graphPressure.IsShowContextMenu = false;
            this.graphPressure.IsShowHScrollBar = true;
            this.graphPressure.IsShowPointValues = true;
            this.graphPressure.Name = "graphPressure";
            this.graphPressure.ScrollGrace = 0;
            this.graphPressure.ScrollMaxX = 0;
            this.graphPressure.ScrollMaxY = 0;
            this.graphPressure.ScrollMaxY2 = 0;
            this.graphPressure.ScrollMinX = 0;
            this.graphPressure.ScrollMinY = 0;
            this.graphPressure.ScrollMinY2 = 0;
            this.graphPressure.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.graph_ZoomEvent);
            this.graphPressure.ScrollDoneEvent += new ZedGraph.ZedGraphControl.ScrollDoneHandler(this.graphPressure_ScrollDoneEvent);
            this.graphPressure.ScrollEvent += new System.Windows.Forms.ScrollEventHandler(this.graphPressure_ScrollEvent);
            this.graphPressure.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.graphPressure_PointValueEvent);
            this.graphPressure.DoubleClickEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.graph_DoubleClickEvent);
            this.graphPressure.SizeChanged += new System.EventHandler(this.graph_SizeChanged);
            // 
            // graphStreamSpeed
            // 
            resources.ApplyResources(this.graphStreamSpeed, "graphStreamSpeed");
            this.graphStreamSpeed.BackColor = System.Drawing.SystemColors.Control;
            this.graphStreamSpeed.IsEnableVPan = false;
            this.graphStreamSpeed.IsEnableVZoom = false;
            this.graphStreamSpeed.IsEnableWheelZoom = false;
            this.graphStreamSpeed.IsShowContextMenu = false;
            this.graphStreamSpeed.IsShowHScrollBar = true;
            this.graphStreamSpeed.IsShowPointValues = true;
            this.graphStreamSpeed.Name = "graphStreamSpeed";
            this.graphStreamSpeed.ScrollGrace = 0;
            this.graphStreamSpeed.ScrollMaxX = 0;
            this.graphStreamSpeed.ScrollMaxY = 0;
            this.graphStreamSpeed.ScrollMaxY2 = 0;
            this.graphStreamSpeed.ScrollMinX = 0;
            this.graphStreamSpeed.ScrollMinY = 0;
            this.graphStreamSpeed.ScrollMinY2 = 0;
            this.graphStreamSpeed.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.graph_ZoomEvent);
            this.graphStreamSpeed.ScrollDoneEvent += new ZedGraph.ZedGraphControl.ScrollDoneHandler(this.graphStreamSpeed_ScrollDoneEvent);
            this.graphStreamSpeed.ScrollEvent += new System.Windows.Forms.ScrollEventHandler(this.graphStreamSpeed_ScrollEvent);
            this.graphStreamSpeed.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.graphStreamSpeed_PointValueEvent);
            this.graphStreamSpeed.DoubleClickEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.graph_DoubleClickEvent);
            this.graphStreamSpeed.SizeChanged += new System.EventHandler(this.graph_SizeChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.DoubleBuffered = true;
            this.Name = "MainUserControl";
            this.Load += new System.EventHandler(this.MainUserControl_Load);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableRight.ResumeLayout(false);
            this.panelProbe.ResumeLayout(false);
            this.tableFlowSpeed.ResumeLayout(false);
            this.panelFlowSpeed.ResumeLayout(false);
            this.tablePressure.ResumeLayout(false);
            this.panelPressure.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList PanelImageList;
        private System.Windows.Forms.OpenFileDialog openFileDialogMatlab;

        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.Label labelFlowSpeedText;
        private ZedGraph.ZedGraphControl graphStreamSpeed;
        private ZedGraph.ZedGraphControl graphPressure;
        private System.Windows.Forms.Label labelPressureTitle;
        private System.Windows.Forms.Label labelPressureText;
        private System.Windows.Forms.Label labelPressureUnits;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Panel panelPressure;
        private System.Windows.Forms.Panel panelFlowSpeed;
        private System.Windows.Forms.Label labelFlowSpeedTitle;
        private System.Windows.Forms.Label labelFlowSpeedUnits;
        private System.Windows.Forms.Timer timerDevice;
        private System.Windows.Forms.TableLayoutPanel tableFlowSpeed;
        private System.Windows.Forms.Label labelGasConsumption;
        private System.Windows.Forms.Label labelErrorMessage;
        private System.Windows.Forms.Button buttonBlow;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Panel panelProbe;
        private System.Windows.Forms.Label labelProbeTitle;
        private System.Windows.Forms.Label labelProbeText;
        private System.Windows.Forms.TableLayoutPanel tableRight;
        private System.Windows.Forms.TableLayoutPanel tablePressure;
        private System.Windows.Forms.Label labelPumpStatus;
        private System.Windows.Forms.Label labelPumpStatistics;
        private System.Windows.Forms.Button buttonPutToSleep;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonMultiBlow;
        private System.Windows.Forms.ToolTip toolTipMain;
        private System.Windows.Forms.Label labelGettingDirtyTimer;
        private System.Windows.Forms.Label labelEmulationWarning;
    }
}
