namespace AtomPluginGUI {
    partial class MainUserControl {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
            this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialogMatlab = new System.Windows.Forms.OpenFileDialog();
            this.toolTipError = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipErrorHover = new System.Windows.Forms.ToolTip(this.components);
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.labelStatus = new System.Windows.Forms.Label();
            this.graphPressure = new ZedGraph.ZedGraphControl();
            this.graphStreamSpeed = new ZedGraph.ZedGraphControl();
            this.labelErrorMessage = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panelStreamSpeed = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.labelFlowSpeed = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelGasConsumption = new System.Windows.Forms.Label();
            this.tableLayoutPanelRight = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPutToSleep = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonBlow = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelProbe = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.labelProbeTextMain = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelPumpStatistics = new System.Windows.Forms.Label();
            this.panelPressure = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.labelPressure = new System.Windows.Forms.Label();
            this.labelPressurePa = new System.Windows.Forms.Label();
            this.labelPumpStatus = new System.Windows.Forms.Label();
            this.timerDevice = new System.Windows.Forms.Timer(this.components);
            this.tableMain.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panelStreamSpeed.SuspendLayout();
            this.tableLayoutPanelRight.SuspendLayout();
            this.panelProbe.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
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
            // toolTipError
            // 
            this.toolTipError.AutoPopDelay = 5000;
            this.toolTipError.InitialDelay = 1000;
            this.toolTipError.IsBalloon = true;
            this.toolTipError.ReshowDelay = 1000;
            this.toolTipError.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.toolTipError.ToolTipTitle = "Сбой при запуске";
            // 
            // toolTipErrorHover
            // 
            this.toolTipErrorHover.AutoPopDelay = 5000;
            this.toolTipErrorHover.InitialDelay = 1;
            this.toolTipErrorHover.IsBalloon = true;
            this.toolTipErrorHover.ReshowDelay = 100;
            this.toolTipErrorHover.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.toolTipErrorHover.ToolTipTitle = "Сбой при запуске";
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.labelStatus, 0, 4);
            this.tableMain.Controls.Add(this.graphPressure, 1, 1);
            this.tableMain.Controls.Add(this.graphStreamSpeed, 1, 0);
            this.tableMain.Controls.Add(this.labelErrorMessage, 0, 3);
            this.tableMain.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableMain.Controls.Add(this.tableLayoutPanelRight, 2, 0);
            this.tableMain.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableMain.Name = "tableMain";
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.tableMain.SetColumnSpan(this.labelStatus, 3);
            this.labelStatus.Name = "labelStatus";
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
            this.graphPressure.ScrollGrace = 0D;
            this.graphPressure.ScrollMaxX = 0D;
            this.graphPressure.ScrollMaxY = 0D;
            this.graphPressure.ScrollMaxY2 = 0D;
            this.graphPressure.ScrollMinX = 0D;
            this.graphPressure.ScrollMinY = 0D;
            this.graphPressure.ScrollMinY2 = 0D;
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
            this.graphStreamSpeed.ScrollGrace = 0D;
            this.graphStreamSpeed.ScrollMaxX = 0D;
            this.graphStreamSpeed.ScrollMaxY = 0D;
            this.graphStreamSpeed.ScrollMaxY2 = 0D;
            this.graphStreamSpeed.ScrollMinX = 0D;
            this.graphStreamSpeed.ScrollMinY = 0D;
            this.graphStreamSpeed.ScrollMinY2 = 0D;
            this.graphStreamSpeed.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.graph_ZoomEvent);
            this.graphStreamSpeed.ScrollDoneEvent += new ZedGraph.ZedGraphControl.ScrollDoneHandler(this.graphStreamSpeed_ScrollDoneEvent);
            this.graphStreamSpeed.ScrollEvent += new System.Windows.Forms.ScrollEventHandler(this.graphStreamSpeed_ScrollEvent);
            this.graphStreamSpeed.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.graphStreamSpeed_PointValueEvent);
            this.graphStreamSpeed.DoubleClickEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.graph_DoubleClickEvent);
            this.graphStreamSpeed.SizeChanged += new System.EventHandler(this.graph_SizeChanged);
            // 
            // labelErrorMessage
            // 
            resources.ApplyResources(this.labelErrorMessage, "labelErrorMessage");
            this.labelErrorMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableMain.SetColumnSpan(this.labelErrorMessage, 3);
            this.labelErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.labelErrorMessage.Name = "labelErrorMessage";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panelStreamSpeed, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelGasConsumption, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panelStreamSpeed
            // 
            resources.ApplyResources(this.panelStreamSpeed, "panelStreamSpeed");
            this.panelStreamSpeed.BackColor = System.Drawing.Color.DarkGray;
            this.panelStreamSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStreamSpeed.Controls.Add(this.label2);
            this.panelStreamSpeed.Controls.Add(this.labelFlowSpeed);
            this.panelStreamSpeed.Controls.Add(this.label4);
            this.panelStreamSpeed.Name = "panelStreamSpeed";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // labelFlowSpeed
            // 
            resources.ApplyResources(this.labelFlowSpeed, "labelFlowSpeed");
            this.labelFlowSpeed.ForeColor = System.Drawing.Color.White;
            this.labelFlowSpeed.Name = "labelFlowSpeed";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // labelGasConsumption
            // 
            resources.ApplyResources(this.labelGasConsumption, "labelGasConsumption");
            this.labelGasConsumption.BackColor = System.Drawing.Color.White;
            this.labelGasConsumption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGasConsumption.Name = "labelGasConsumption";
            // 
            // tableLayoutPanelRight
            // 
            resources.ApplyResources(this.tableLayoutPanelRight, "tableLayoutPanelRight");
            this.tableLayoutPanelRight.Controls.Add(this.buttonPutToSleep, 0, 4);
            this.tableLayoutPanelRight.Controls.Add(this.buttonSettings, 0, 5);
            this.tableLayoutPanelRight.Controls.Add(this.buttonBlow, 0, 2);
            this.tableLayoutPanelRight.Controls.Add(this.buttonClose, 0, 6);
            this.tableLayoutPanelRight.Controls.Add(this.panelProbe, 0, 0);
            this.tableLayoutPanelRight.Name = "tableLayoutPanelRight";
            this.tableMain.SetRowSpan(this.tableLayoutPanelRight, 2);
            // 
            // buttonPutToSleep
            // 
            resources.ApplyResources(this.buttonPutToSleep, "buttonPutToSleep");
            this.buttonPutToSleep.ImageList = this.PanelImageList;
            this.buttonPutToSleep.Name = "buttonPutToSleep";
            this.buttonPutToSleep.UseVisualStyleBackColor = true;
            this.buttonPutToSleep.Click += new System.EventHandler(this.buttonPutToSleep_Click);
            // 
            // buttonSettings
            // 
            resources.ApplyResources(this.buttonSettings, "buttonSettings");
            this.buttonSettings.ImageList = this.PanelImageList;
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonBlow
            // 
            resources.ApplyResources(this.buttonBlow, "buttonBlow");
            this.buttonBlow.ImageList = this.PanelImageList;
            this.buttonBlow.Name = "buttonBlow";
            this.buttonBlow.UseVisualStyleBackColor = true;
            this.buttonBlow.Click += new System.EventHandler(this.buttonBlow_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.ImageList = this.PanelImageList;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panelProbe
            // 
            resources.ApplyResources(this.panelProbe, "panelProbe");
            this.panelProbe.BackColor = System.Drawing.Color.DarkGray;
            this.panelProbe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelProbe.Controls.Add(this.label1);
            this.panelProbe.Controls.Add(this.labelProbeTextMain);
            this.panelProbe.Name = "panelProbe";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // labelProbeTextMain
            // 
            resources.ApplyResources(this.labelProbeTextMain, "labelProbeTextMain");
            this.labelProbeTextMain.ForeColor = System.Drawing.Color.White;
            this.labelProbeTextMain.Name = "labelProbeTextMain";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelPumpStatistics, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelPressure, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelPumpStatus, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelPumpStatistics
            // 
            resources.ApplyResources(this.labelPumpStatistics, "labelPumpStatistics");
            this.labelPumpStatistics.BackColor = System.Drawing.Color.White;
            this.labelPumpStatistics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPumpStatistics.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPumpStatistics.Name = "labelPumpStatistics";
            this.labelPumpStatistics.Click += new System.EventHandler(this.labelPumpStatistics_Click);
            // 
            // panelPressure
            // 
            resources.ApplyResources(this.panelPressure, "panelPressure");
            this.panelPressure.BackColor = System.Drawing.Color.DarkGray;
            this.panelPressure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPressure.Controls.Add(this.label7);
            this.panelPressure.Controls.Add(this.labelPressure);
            this.panelPressure.Controls.Add(this.labelPressurePa);
            this.panelPressure.Name = "panelPressure";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Name = "label7";
            // 
            // labelPressure
            // 
            resources.ApplyResources(this.labelPressure, "labelPressure");
            this.labelPressure.ForeColor = System.Drawing.Color.White;
            this.labelPressure.Name = "labelPressure";
            // 
            // labelPressurePa
            // 
            resources.ApplyResources(this.labelPressurePa, "labelPressurePa");
            this.labelPressurePa.ForeColor = System.Drawing.Color.White;
            this.labelPressurePa.Name = "labelPressurePa";
            // 
            // labelPumpStatus
            // 
            resources.ApplyResources(this.labelPumpStatus, "labelPumpStatus");
            this.labelPumpStatus.BackColor = System.Drawing.Color.White;
            this.labelPumpStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPumpStatus.Name = "labelPumpStatus";
            // 
            // timerDevice
            // 
            this.timerDevice.Interval = 300;
            this.timerDevice.Tick += new System.EventHandler(this.timerDevice_Tick);
            // 
            // MainUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(490, 426);
            this.Name = "MainUserControl";
            this.Load += new System.EventHandler(this.MainUserControl_Load);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panelStreamSpeed.ResumeLayout(false);
            this.tableLayoutPanelRight.ResumeLayout(false);
            this.panelProbe.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelPressure.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected readonly global::Stuff.MyExceptionManager m_MyExceptionManager = new global::Stuff.MyExceptionManager();

        private static readonly System.TimeSpan _BlowRequestMinimumTimeSpan = new System.TimeSpan(0, 0, 0, 1);

        private static readonly System.Drawing.Color _GasFlowIndicatorPerceptronHelper_ON_COLOR = System.Drawing.Color.FromArgb(140, 10, 0);
        private static readonly System.Drawing.Color _GasFlowIndicatorPerceptronHelper_OFF_COLOR = System.Drawing.Color.FromArgb(12, 126, 0);
        private static readonly System.Drawing.Color _GasFlowIndicator_INVALID_COLOR = System.Drawing.Color.FromArgb(71, 71, 71);

        private static readonly System.Drawing.Color _GUI_STATUS_COLOR = System.Drawing.Color.White;
        private static readonly System.Drawing.Color _GUI_BACKGROUND_COLOR = System.Drawing.Color.FromArgb(71, 71, 71);
        private static readonly System.Drawing.Color _GUI_StatusForeColor_ERROR = System.Drawing.Color.White;
        private static readonly System.Drawing.Color _GUI_StatusBackColor_ERROR = System.Drawing.Color.FromArgb(255, 164, 5);
        private static readonly System.Drawing.Color _GUI_StatusForeColor_OK = System.Drawing.Color.White;
        private static readonly System.Drawing.Color _GUI_StatusBackColor_OK = System.Drawing.Color.FromArgb(12, 126, 0);
        private static readonly System.Drawing.Color _GUI_StatusBackColor_INFO = System.Drawing.Color.DarkBlue;

        private readonly Program.GasConsumption _GasConsumption = new Program.GasConsumption();

        private string _PanelString_GasConsumption = string.Empty;
        private string _PanelString_Pressure = string.Empty;

        protected static readonly string FILE_OPTIONS_XML = @"ini\ArgonRack.xml";

        protected static readonly string DEVICENAME_FILE_INI = @"HDLL\Вакуумный.ini";
        protected static readonly string DEVICENAME_INI_SECTION = "Common";
        protected static readonly string DEVICENAME_INI_KEY = "DeviceCaption";

        protected static readonly string _ExternalNameDefault = "Гранд-Эксперт";
        protected static readonly string _InternalName = "ArgonRack";

        protected Config _Config = new Config();
        protected string _ExternalName = _ExternalNameDefault;

        private Stuff.AtomIcon _PanelAtomIcon = Stuff.AtomIcon.Gray;
        private string _PanelAtomTooltip = string.Empty;

        private System.DateTime _LastBlowRequested = System.DateTime.MinValue;
        private Program.PumpStatistics _PumpStatistics = new Program.PumpStatistics();

        private AtomNET.MiddleMan m_pMiddleMan;
        private HardwareDevices.VacuumDevice _VacuumDevice;
        private Program.DetectorVisualizationHelper _FlowSpeedHelper;
        private Program.DetectorVisualizationHelper _PressureHelper;
        private HardwareDevices.DeviceSettings _DeviceSettings;
        private bool _SettingsWereRead;
        private bool _InExposition;
        private bool _PluginWasOpenedAtLeastOnce;
        private HardwareDevices.VacuumDeviceState _DeviceStateCurrent;
        private volatile uint _LongBlowTimesLeft;
        private FormErrorMessage _ErrorMessage;
        private bool _PluginAutorunWasMade;
        private System.Drawing.Bitmap _PanelAtomBitmap;
        private bool _PluginIsVisible;
        private bool _PluginWasOpenedViaReadSignalButton;
        private float? _LastPressureValue;

        private System.Windows.Forms.ImageList PanelImageList;
        private System.Windows.Forms.OpenFileDialog openFileDialogMatlab;
        private System.Windows.Forms.ToolTip toolTipError;
        private System.Windows.Forms.ToolTip toolTipErrorHover;
        private System.Windows.Forms.Label labelGasConsumption;
        private System.Windows.Forms.Label labelErrorMessage;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.Label labelFlowSpeed;
        private ZedGraph.ZedGraphControl graphStreamSpeed;
        private ZedGraph.ZedGraphControl graphPressure;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelPressure;
        private System.Windows.Forms.Label labelPressurePa;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Panel panelPressure;
        private System.Windows.Forms.Panel panelStreamSpeed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Timer timerDevice;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button buttonBlow;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Panel panelProbe;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelProbeTextMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelPumpStatus;
        private System.Windows.Forms.Label labelPumpStatistics;
        private System.Windows.Forms.Button buttonPutToSleep;
    }
}
