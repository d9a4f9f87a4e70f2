namespace AbsorptionSpectrometerGUI
{
    partial class MainUserControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableTopButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCuvetteViewHighlight = new System.Windows.Forms.Button();
            this.buttonStartMeasurement = new System.Windows.Forms.Button();
            this.buttonCuvetteHolderHold = new System.Windows.Forms.Button();
            this.buttonDebug = new System.Windows.Forms.Button();
            this.buttonLampOpen = new System.Windows.Forms.Button();
            this.buttonAutoSampler = new System.Windows.Forms.Button();
            this.buttonCalibrationMeasurement = new System.Windows.Forms.Button();
            this.buttonTestLampOn = new System.Windows.Forms.Button();
            this.buttonTestLampOff = new System.Windows.Forms.Button();
            this.labelLampStatus = new System.Windows.Forms.Label();
            this.tableBottom = new System.Windows.Forms.TableLayoutPanel();
            this.tableGasFlows = new System.Windows.Forms.TableLayoutPanel();
            this.labelGasFlow3 = new System.Windows.Forms.Label();
            this.labelGasFlow2 = new System.Windows.Forms.Label();
            this.labelGasFlow1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelGasFlowName0 = new System.Windows.Forms.Label();
            this.labelGasFlowName1 = new System.Windows.Forms.Label();
            this.labelGasFlowName2 = new System.Windows.Forms.Label();
            this.labelGasFlowName3 = new System.Windows.Forms.Label();
            this.labelGasFlow0 = new System.Windows.Forms.Label();
            this.graphTemperature = new ZedGraph.ZedGraphControl();
            this.tableOuts = new System.Windows.Forms.TableLayoutPanel();
            this.labelOut6 = new System.Windows.Forms.Label();
            this.labelOut5 = new System.Windows.Forms.Label();
            this.labelOut4 = new System.Windows.Forms.Label();
            this.labelOut3 = new System.Windows.Forms.Label();
            this.labelOut2 = new System.Windows.Forms.Label();
            this.labelOut1 = new System.Windows.Forms.Label();
            this.labelOut0 = new System.Windows.Forms.Label();
            this.labelOutTitle = new System.Windows.Forms.Label();
            this.labelOut7 = new System.Windows.Forms.Label();
            this.panelTemperature = new System.Windows.Forms.Panel();
            this.tableTemperature = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.labelTemperature = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tableBlocks = new System.Windows.Forms.TableLayoutPanel();
            this.panelWater = new System.Windows.Forms.Panel();
            this.labelWater = new System.Windows.Forms.Label();
            this.panelPressureAR = new System.Windows.Forms.Panel();
            this.labelPressureAR = new System.Windows.Forms.Label();
            this.panelCuvette = new System.Windows.Forms.Panel();
            this.labelCuvette = new System.Windows.Forms.Label();
            this.tableBottomRightButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.tableDebugButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonDebugTest = new System.Windows.Forms.Button();
            this.buttonTestSendProgram = new System.Windows.Forms.Button();
            this.buttonTestReadStatus = new System.Windows.Forms.Button();
            this.buttonDebugReadLog = new System.Windows.Forms.Button();
            this.buttonTestStart = new System.Windows.Forms.Button();
            this.buttonTestStop = new System.Windows.Forms.Button();
            this.buttonTestSetTimeout = new System.Windows.Forms.Button();
            this.buttonTestApplyAndStart = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.tableProgram = new System.Windows.Forms.TableLayoutPanel();
            this.tableStepsEdit = new System.Windows.Forms.TableLayoutPanel();
            this.buttonStepsRemove = new System.Windows.Forms.Button();
            this.buttonStepsAdd = new System.Windows.Forms.Button();
            this.buttonStepsLoadFromFile = new System.Windows.Forms.Button();
            this.buttonStepsSaveToFile = new System.Windows.Forms.Button();
            this.buttonStepsMoveUp = new System.Windows.Forms.Button();
            this.buttonStepsMoveDown = new System.Windows.Forms.Button();
            this.tableStepsHeader = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxEditSteps = new System.Windows.Forms.CheckBox();
            this.textBoxProgramTitle = new System.Windows.Forms.TextBox();
            this.gridSteps = new System.Windows.Forms.DataGridView();
            this.ColumnRegimeShow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRegime = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnTemperature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPWMLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFreqDivShow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFreqDiv = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnGasFlowInternal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGasFlowAdditional = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCheckGasInternal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCheckGasAdditional = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCheckGas2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveFileDialogProgram = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogProgram = new System.Windows.Forms.OpenFileDialog();
            this.toolTipButtons = new System.Windows.Forms.ToolTip(this.components);
            this.tableMain.SuspendLayout();
            this.tableTopButtons.SuspendLayout();
            this.tableBottom.SuspendLayout();
            this.tableGasFlows.SuspendLayout();
            this.tableOuts.SuspendLayout();
            this.panelTemperature.SuspendLayout();
            this.tableTemperature.SuspendLayout();
            this.tableBlocks.SuspendLayout();
            this.panelWater.SuspendLayout();
            this.panelPressureAR.SuspendLayout();
            this.panelCuvette.SuspendLayout();
            this.tableBottomRightButtons.SuspendLayout();
            this.tableDebugButtons.SuspendLayout();
            this.tableProgram.SuspendLayout();
            this.tableStepsEdit.SuspendLayout();
            this.tableStepsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSteps)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelImageList
            // 
            this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
            this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PanelImageList.Images.SetKeyName(0, "configure");
            this.PanelImageList.Images.SetKeyName(1, "edit");
            this.PanelImageList.Images.SetKeyName(2, "edit_add");
            this.PanelImageList.Images.SetKeyName(3, "edit_remove");
            this.PanelImageList.Images.SetKeyName(4, "exit");
            this.PanelImageList.Images.SetKeyName(5, "fileopen");
            this.PanelImageList.Images.SetKeyName(6, "filesave");
            this.PanelImageList.Images.SetKeyName(7, "cancel");
            this.PanelImageList.Images.SetKeyName(8, "stop");
            this.PanelImageList.Images.SetKeyName(9, "up");
            this.PanelImageList.Images.SetKeyName(10, "down");
            this.PanelImageList.Images.SetKeyName(11, "lamp_off");
            this.PanelImageList.Images.SetKeyName(12, "lamp_on");
            this.PanelImageList.Images.SetKeyName(13, "toggle_debug");
            this.PanelImageList.Images.SetKeyName(14, "carousel");
            this.PanelImageList.Images.SetKeyName(15, "cuvette_hold");
            this.PanelImageList.Images.SetKeyName(16, "cuvette_release");
            this.PanelImageList.Images.SetKeyName(17, "lamp_calibration");
            this.PanelImageList.Images.SetKeyName(18, "start_measurement");
            this.PanelImageList.Images.SetKeyName(19, "highlight_off");
            this.PanelImageList.Images.SetKeyName(20, "highlight_on");
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.tableTopButtons, 0, 1);
            this.tableMain.Controls.Add(this.tableBottom, 0, 3);
            this.tableMain.Controls.Add(this.tableDebugButtons, 0, 0);
            this.tableMain.Controls.Add(this.label13, 0, 4);
            this.tableMain.Controls.Add(this.labelStatus, 0, 5);
            this.tableMain.Controls.Add(this.tableProgram, 0, 2);
            this.tableMain.Name = "tableMain";
            // 
            // tableTopButtons
            // 
            resources.ApplyResources(this.tableTopButtons, "tableTopButtons");
            this.tableTopButtons.Controls.Add(this.buttonCuvetteViewHighlight, 3, 1);
            this.tableTopButtons.Controls.Add(this.buttonStartMeasurement, 6, 1);
            this.tableTopButtons.Controls.Add(this.buttonCuvetteHolderHold, 0, 1);
            this.tableTopButtons.Controls.Add(this.buttonDebug, 4, 1);
            this.tableTopButtons.Controls.Add(this.buttonLampOpen, 1, 1);
            this.tableTopButtons.Controls.Add(this.buttonAutoSampler, 7, 1);
            this.tableTopButtons.Controls.Add(this.buttonCalibrationMeasurement, 5, 1);
            this.tableTopButtons.Controls.Add(this.buttonTestLampOn, 0, 0);
            this.tableTopButtons.Controls.Add(this.buttonTestLampOff, 1, 0);
            this.tableTopButtons.Controls.Add(this.labelLampStatus, 2, 0);
            this.tableTopButtons.Name = "tableTopButtons";
            // 
            // buttonCuvetteViewHighlight
            // 
            resources.ApplyResources(this.buttonCuvetteViewHighlight, "buttonCuvetteViewHighlight");
            this.buttonCuvetteViewHighlight.ImageList = this.PanelImageList;
            this.buttonCuvetteViewHighlight.Name = "buttonCuvetteViewHighlight";
            this.toolTipButtons.SetToolTip(this.buttonCuvetteViewHighlight, resources.GetString("buttonCuvetteViewHighlight.ToolTip"));
            this.buttonCuvetteViewHighlight.UseVisualStyleBackColor = true;
            this.buttonCuvetteViewHighlight.Click += new System.EventHandler(this.buttonCuvetteViewHighlight_Click);
            // 
            // buttonStartMeasurement
            // 
            resources.ApplyResources(this.buttonStartMeasurement, "buttonStartMeasurement");
            this.buttonStartMeasurement.ImageList = this.PanelImageList;
            this.buttonStartMeasurement.Name = "buttonStartMeasurement";
            this.toolTipButtons.SetToolTip(this.buttonStartMeasurement, resources.GetString("buttonStartMeasurement.ToolTip"));
            this.buttonStartMeasurement.UseVisualStyleBackColor = true;
            this.buttonStartMeasurement.Click += new System.EventHandler(this.buttonStartMeasurement_Click);
            // 
            // buttonCuvetteHolderHold
            // 
            resources.ApplyResources(this.buttonCuvetteHolderHold, "buttonCuvetteHolderHold");
            this.buttonCuvetteHolderHold.ImageList = this.PanelImageList;
            this.buttonCuvetteHolderHold.Name = "buttonCuvetteHolderHold";
            this.toolTipButtons.SetToolTip(this.buttonCuvetteHolderHold, resources.GetString("buttonCuvetteHolderHold.ToolTip"));
            this.buttonCuvetteHolderHold.UseVisualStyleBackColor = true;
            this.buttonCuvetteHolderHold.Click += new System.EventHandler(this.buttonCuvetteHolderHold_Click);
            // 
            // buttonDebug
            // 
            resources.ApplyResources(this.buttonDebug, "buttonDebug");
            this.buttonDebug.ImageList = this.PanelImageList;
            this.buttonDebug.Name = "buttonDebug";
            this.toolTipButtons.SetToolTip(this.buttonDebug, resources.GetString("buttonDebug.ToolTip"));
            this.buttonDebug.UseVisualStyleBackColor = true;
            this.buttonDebug.Click += new System.EventHandler(this.buttonDebug_Click);
            // 
            // buttonLampOpen
            // 
            resources.ApplyResources(this.buttonLampOpen, "buttonLampOpen");
            this.buttonLampOpen.ImageList = this.PanelImageList;
            this.buttonLampOpen.Name = "buttonLampOpen";
            this.toolTipButtons.SetToolTip(this.buttonLampOpen, resources.GetString("buttonLampOpen.ToolTip"));
            this.buttonLampOpen.UseVisualStyleBackColor = true;
            this.buttonLampOpen.Click += new System.EventHandler(this.buttonLampOpen_Click);
            // 
            // buttonAutoSampler
            // 
            resources.ApplyResources(this.buttonAutoSampler, "buttonAutoSampler");
            this.buttonAutoSampler.ImageList = this.PanelImageList;
            this.buttonAutoSampler.Name = "buttonAutoSampler";
            this.toolTipButtons.SetToolTip(this.buttonAutoSampler, resources.GetString("buttonAutoSampler.ToolTip"));
            this.buttonAutoSampler.UseVisualStyleBackColor = true;
            this.buttonAutoSampler.Click += new System.EventHandler(this.buttonAutoSampler_Click);
            // 
            // buttonCalibrationMeasurement
            // 
            resources.ApplyResources(this.buttonCalibrationMeasurement, "buttonCalibrationMeasurement");
            this.buttonCalibrationMeasurement.ImageList = this.PanelImageList;
            this.buttonCalibrationMeasurement.Name = "buttonCalibrationMeasurement";
            this.toolTipButtons.SetToolTip(this.buttonCalibrationMeasurement, resources.GetString("buttonCalibrationMeasurement.ToolTip"));
            this.buttonCalibrationMeasurement.UseVisualStyleBackColor = true;
            this.buttonCalibrationMeasurement.Click += new System.EventHandler(this.buttonCalibrationMeasurement_Click);
            // 
            // buttonTestLampOn
            // 
            resources.ApplyResources(this.buttonTestLampOn, "buttonTestLampOn");
            this.buttonTestLampOn.ImageList = this.PanelImageList;
            this.buttonTestLampOn.Name = "buttonTestLampOn";
            this.toolTipButtons.SetToolTip(this.buttonTestLampOn, resources.GetString("buttonTestLampOn.ToolTip"));
            this.buttonTestLampOn.UseVisualStyleBackColor = true;
            this.buttonTestLampOn.Click += new System.EventHandler(this.buttonTestLampOn_Click);
            // 
            // buttonTestLampOff
            // 
            resources.ApplyResources(this.buttonTestLampOff, "buttonTestLampOff");
            this.buttonTestLampOff.ImageList = this.PanelImageList;
            this.buttonTestLampOff.Name = "buttonTestLampOff";
            this.toolTipButtons.SetToolTip(this.buttonTestLampOff, resources.GetString("buttonTestLampOff.ToolTip"));
            this.buttonTestLampOff.UseVisualStyleBackColor = true;
            this.buttonTestLampOff.Click += new System.EventHandler(this.buttonTestLampOff_Click);
            // 
            // labelLampStatus
            // 
            resources.ApplyResources(this.labelLampStatus, "labelLampStatus");
            this.tableTopButtons.SetColumnSpan(this.labelLampStatus, 6);
            this.labelLampStatus.Name = "labelLampStatus";
            // 
            // tableBottom
            // 
            resources.ApplyResources(this.tableBottom, "tableBottom");
            this.tableBottom.Controls.Add(this.tableGasFlows, 2, 0);
            this.tableBottom.Controls.Add(this.graphTemperature, 7, 0);
            this.tableBottom.Controls.Add(this.tableOuts, 4, 0);
            this.tableBottom.Controls.Add(this.panelTemperature, 6, 0);
            this.tableBottom.Controls.Add(this.tableBlocks, 0, 0);
            this.tableBottom.Controls.Add(this.tableBottomRightButtons, 8, 0);
            this.tableBottom.Name = "tableBottom";
            // 
            // tableGasFlows
            // 
            resources.ApplyResources(this.tableGasFlows, "tableGasFlows");
            this.tableGasFlows.Controls.Add(this.labelGasFlow3, 1, 4);
            this.tableGasFlows.Controls.Add(this.labelGasFlow2, 1, 3);
            this.tableGasFlows.Controls.Add(this.labelGasFlow1, 1, 2);
            this.tableGasFlows.Controls.Add(this.label10, 0, 0);
            this.tableGasFlows.Controls.Add(this.labelGasFlowName0, 0, 1);
            this.tableGasFlows.Controls.Add(this.labelGasFlowName1, 0, 2);
            this.tableGasFlows.Controls.Add(this.labelGasFlowName2, 0, 3);
            this.tableGasFlows.Controls.Add(this.labelGasFlowName3, 0, 4);
            this.tableGasFlows.Controls.Add(this.labelGasFlow0, 1, 1);
            this.tableGasFlows.Name = "tableGasFlows";
            this.toolTipButtons.SetToolTip(this.tableGasFlows, resources.GetString("tableGasFlows.ToolTip"));
            // 
            // labelGasFlow3
            // 
            resources.ApplyResources(this.labelGasFlow3, "labelGasFlow3");
            this.labelGasFlow3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGasFlow3.Name = "labelGasFlow3";
            // 
            // labelGasFlow2
            // 
            resources.ApplyResources(this.labelGasFlow2, "labelGasFlow2");
            this.labelGasFlow2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGasFlow2.Name = "labelGasFlow2";
            // 
            // labelGasFlow1
            // 
            resources.ApplyResources(this.labelGasFlow1, "labelGasFlow1");
            this.labelGasFlow1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGasFlow1.Name = "labelGasFlow1";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableGasFlows.SetColumnSpan(this.label10, 2);
            this.label10.Name = "label10";
            this.toolTipButtons.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // labelGasFlowName0
            // 
            resources.ApplyResources(this.labelGasFlowName0, "labelGasFlowName0");
            this.labelGasFlowName0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGasFlowName0.Name = "labelGasFlowName0";
            // 
            // labelGasFlowName1
            // 
            resources.ApplyResources(this.labelGasFlowName1, "labelGasFlowName1");
            this.labelGasFlowName1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGasFlowName1.Name = "labelGasFlowName1";
            // 
            // labelGasFlowName2
            // 
            resources.ApplyResources(this.labelGasFlowName2, "labelGasFlowName2");
            this.labelGasFlowName2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGasFlowName2.Name = "labelGasFlowName2";
            // 
            // labelGasFlowName3
            // 
            resources.ApplyResources(this.labelGasFlowName3, "labelGasFlowName3");
            this.labelGasFlowName3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGasFlowName3.Name = "labelGasFlowName3";
            // 
            // labelGasFlow0
            // 
            resources.ApplyResources(this.labelGasFlow0, "labelGasFlow0");
            this.labelGasFlow0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGasFlow0.Name = "labelGasFlow0";
            // 
            // graphTemperature
            // 
            resources.ApplyResources(this.graphTemperature, "graphTemperature");
            this.graphTemperature.BackColor = System.Drawing.SystemColors.Control;
            this.graphTemperature.IsEnableVPan = false;
            this.graphTemperature.IsEnableVZoom = false;
            this.graphTemperature.IsEnableWheelZoom = false;
            this.graphTemperature.IsShowContextMenu = false;
            this.graphTemperature.IsShowPointValues = true;
            this.graphTemperature.Name = "graphTemperature";
            this.graphTemperature.ScrollGrace = 0D;
            this.graphTemperature.ScrollMaxX = 0D;
            this.graphTemperature.ScrollMaxY = 0D;
            this.graphTemperature.ScrollMaxY2 = 0D;
            this.graphTemperature.ScrollMinX = 0D;
            this.graphTemperature.ScrollMinY = 0D;
            this.graphTemperature.ScrollMinY2 = 0D;
            this.toolTipButtons.SetToolTip(this.graphTemperature, resources.GetString("graphTemperature.ToolTip"));
            this.graphTemperature.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.graph_ZoomEvent);
            this.graphTemperature.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.graphTemperature_PointValueEvent);
            this.graphTemperature.DoubleClickEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.graph_DoubleClickEvent);
            this.graphTemperature.SizeChanged += new System.EventHandler(this.graph_SizeChanged);
            // 
            // tableOuts
            // 
            resources.ApplyResources(this.tableOuts, "tableOuts");
            this.tableOuts.Controls.Add(this.labelOut6, 1, 3);
            this.tableOuts.Controls.Add(this.labelOut5, 1, 2);
            this.tableOuts.Controls.Add(this.labelOut4, 1, 1);
            this.tableOuts.Controls.Add(this.labelOut3, 0, 4);
            this.tableOuts.Controls.Add(this.labelOut2, 0, 3);
            this.tableOuts.Controls.Add(this.labelOut1, 0, 2);
            this.tableOuts.Controls.Add(this.labelOut0, 0, 1);
            this.tableOuts.Controls.Add(this.labelOutTitle, 0, 0);
            this.tableOuts.Controls.Add(this.labelOut7, 1, 4);
            this.tableOuts.Name = "tableOuts";
            this.toolTipButtons.SetToolTip(this.tableOuts, resources.GetString("tableOuts.ToolTip"));
            // 
            // labelOut6
            // 
            resources.ApplyResources(this.labelOut6, "labelOut6");
            this.labelOut6.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut6.Name = "labelOut6";
            this.toolTipButtons.SetToolTip(this.labelOut6, resources.GetString("labelOut6.ToolTip"));
            // 
            // labelOut5
            // 
            resources.ApplyResources(this.labelOut5, "labelOut5");
            this.labelOut5.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut5.Name = "labelOut5";
            this.toolTipButtons.SetToolTip(this.labelOut5, resources.GetString("labelOut5.ToolTip"));
            // 
            // labelOut4
            // 
            resources.ApplyResources(this.labelOut4, "labelOut4");
            this.labelOut4.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut4.Name = "labelOut4";
            this.toolTipButtons.SetToolTip(this.labelOut4, resources.GetString("labelOut4.ToolTip"));
            // 
            // labelOut3
            // 
            resources.ApplyResources(this.labelOut3, "labelOut3");
            this.labelOut3.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut3.Name = "labelOut3";
            this.toolTipButtons.SetToolTip(this.labelOut3, resources.GetString("labelOut3.ToolTip"));
            // 
            // labelOut2
            // 
            resources.ApplyResources(this.labelOut2, "labelOut2");
            this.labelOut2.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut2.Name = "labelOut2";
            this.toolTipButtons.SetToolTip(this.labelOut2, resources.GetString("labelOut2.ToolTip"));
            // 
            // labelOut1
            // 
            resources.ApplyResources(this.labelOut1, "labelOut1");
            this.labelOut1.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut1.Name = "labelOut1";
            this.toolTipButtons.SetToolTip(this.labelOut1, resources.GetString("labelOut1.ToolTip"));
            // 
            // labelOut0
            // 
            resources.ApplyResources(this.labelOut0, "labelOut0");
            this.labelOut0.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut0.Name = "labelOut0";
            this.toolTipButtons.SetToolTip(this.labelOut0, resources.GetString("labelOut0.ToolTip"));
            // 
            // labelOutTitle
            // 
            resources.ApplyResources(this.labelOutTitle, "labelOutTitle");
            this.labelOutTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableOuts.SetColumnSpan(this.labelOutTitle, 2);
            this.labelOutTitle.Name = "labelOutTitle";
            this.toolTipButtons.SetToolTip(this.labelOutTitle, resources.GetString("labelOutTitle.ToolTip"));
            // 
            // labelOut7
            // 
            resources.ApplyResources(this.labelOut7, "labelOut7");
            this.labelOut7.BackColor = System.Drawing.SystemColors.Control;
            this.labelOut7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOut7.Name = "labelOut7";
            this.toolTipButtons.SetToolTip(this.labelOut7, resources.GetString("labelOut7.ToolTip"));
            // 
            // panelTemperature
            // 
            resources.ApplyResources(this.panelTemperature, "panelTemperature");
            this.panelTemperature.BackColor = System.Drawing.Color.DarkGray;
            this.panelTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTemperature.Controls.Add(this.tableTemperature);
            this.panelTemperature.Name = "panelTemperature";
            // 
            // tableTemperature
            // 
            resources.ApplyResources(this.tableTemperature, "tableTemperature");
            this.tableTemperature.Controls.Add(this.label2, 0, 0);
            this.tableTemperature.Controls.Add(this.labelTemperature, 0, 1);
            this.tableTemperature.Controls.Add(this.label14, 0, 2);
            this.tableTemperature.Name = "tableTemperature";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // labelTemperature
            // 
            resources.ApplyResources(this.labelTemperature, "labelTemperature");
            this.labelTemperature.ForeColor = System.Drawing.Color.White;
            this.labelTemperature.Name = "labelTemperature";
            this.toolTipButtons.SetToolTip(this.labelTemperature, resources.GetString("labelTemperature.ToolTip"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Name = "label14";
            // 
            // tableBlocks
            // 
            resources.ApplyResources(this.tableBlocks, "tableBlocks");
            this.tableBlocks.Controls.Add(this.panelWater, 0, 0);
            this.tableBlocks.Controls.Add(this.panelPressureAR, 0, 1);
            this.tableBlocks.Controls.Add(this.panelCuvette, 0, 2);
            this.tableBlocks.Name = "tableBlocks";
            // 
            // panelWater
            // 
            resources.ApplyResources(this.panelWater, "panelWater");
            this.panelWater.BackColor = System.Drawing.Color.DarkGray;
            this.panelWater.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWater.Controls.Add(this.labelWater);
            this.panelWater.Name = "panelWater";
            // 
            // labelWater
            // 
            resources.ApplyResources(this.labelWater, "labelWater");
            this.labelWater.ForeColor = System.Drawing.Color.White;
            this.labelWater.Name = "labelWater";
            this.toolTipButtons.SetToolTip(this.labelWater, resources.GetString("labelWater.ToolTip"));
            // 
            // panelPressureAR
            // 
            resources.ApplyResources(this.panelPressureAR, "panelPressureAR");
            this.panelPressureAR.BackColor = System.Drawing.Color.DarkGray;
            this.panelPressureAR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPressureAR.Controls.Add(this.labelPressureAR);
            this.panelPressureAR.Name = "panelPressureAR";
            // 
            // labelPressureAR
            // 
            resources.ApplyResources(this.labelPressureAR, "labelPressureAR");
            this.labelPressureAR.ForeColor = System.Drawing.Color.White;
            this.labelPressureAR.Name = "labelPressureAR";
            this.toolTipButtons.SetToolTip(this.labelPressureAR, resources.GetString("labelPressureAR.ToolTip"));
            // 
            // panelCuvette
            // 
            resources.ApplyResources(this.panelCuvette, "panelCuvette");
            this.panelCuvette.BackColor = System.Drawing.Color.DarkGray;
            this.panelCuvette.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCuvette.Controls.Add(this.labelCuvette);
            this.panelCuvette.Name = "panelCuvette";
            // 
            // labelCuvette
            // 
            resources.ApplyResources(this.labelCuvette, "labelCuvette");
            this.labelCuvette.ForeColor = System.Drawing.Color.White;
            this.labelCuvette.Name = "labelCuvette";
            this.toolTipButtons.SetToolTip(this.labelCuvette, resources.GetString("labelCuvette.ToolTip"));
            // 
            // tableBottomRightButtons
            // 
            resources.ApplyResources(this.tableBottomRightButtons, "tableBottomRightButtons");
            this.tableBottomRightButtons.Controls.Add(this.buttonClose, 0, 2);
            this.tableBottomRightButtons.Controls.Add(this.buttonSettings, 0, 0);
            this.tableBottomRightButtons.Controls.Add(this.buttonStop, 0, 1);
            this.tableBottomRightButtons.Name = "tableBottomRightButtons";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.ImageList = this.PanelImageList;
            this.buttonClose.Name = "buttonClose";
            this.toolTipButtons.SetToolTip(this.buttonClose, resources.GetString("buttonClose.ToolTip"));
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSettings
            // 
            resources.ApplyResources(this.buttonSettings, "buttonSettings");
            this.buttonSettings.ImageList = this.PanelImageList;
            this.buttonSettings.Name = "buttonSettings";
            this.toolTipButtons.SetToolTip(this.buttonSettings, resources.GetString("buttonSettings.ToolTip"));
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonStop
            // 
            resources.ApplyResources(this.buttonStop, "buttonStop");
            this.buttonStop.ImageList = this.PanelImageList;
            this.buttonStop.Name = "buttonStop";
            this.toolTipButtons.SetToolTip(this.buttonStop, resources.GetString("buttonStop.ToolTip"));
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // tableDebugButtons
            // 
            resources.ApplyResources(this.tableDebugButtons, "tableDebugButtons");
            this.tableDebugButtons.Controls.Add(this.buttonDebugTest, 7, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTestSendProgram, 3, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTestReadStatus, 2, 0);
            this.tableDebugButtons.Controls.Add(this.buttonDebugReadLog, 6, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTestStart, 4, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTestStop, 5, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTestSetTimeout, 1, 0);
            this.tableDebugButtons.Controls.Add(this.buttonTestApplyAndStart, 0, 0);
            this.tableDebugButtons.Name = "tableDebugButtons";
            // 
            // buttonDebugTest
            // 
            resources.ApplyResources(this.buttonDebugTest, "buttonDebugTest");
            this.buttonDebugTest.Name = "buttonDebugTest";
            this.buttonDebugTest.UseVisualStyleBackColor = true;
            this.buttonDebugTest.Click += new System.EventHandler(this.buttonDebugTest_Click);
            // 
            // buttonTestSendProgram
            // 
            resources.ApplyResources(this.buttonTestSendProgram, "buttonTestSendProgram");
            this.buttonTestSendProgram.Name = "buttonTestSendProgram";
            this.buttonTestSendProgram.UseVisualStyleBackColor = true;
            this.buttonTestSendProgram.Click += new System.EventHandler(this.buttonTestSendProgram_Click);
            // 
            // buttonTestReadStatus
            // 
            resources.ApplyResources(this.buttonTestReadStatus, "buttonTestReadStatus");
            this.buttonTestReadStatus.Name = "buttonTestReadStatus";
            this.buttonTestReadStatus.UseVisualStyleBackColor = true;
            this.buttonTestReadStatus.Click += new System.EventHandler(this.buttonTestReadStatus_Click);
            // 
            // buttonDebugReadLog
            // 
            resources.ApplyResources(this.buttonDebugReadLog, "buttonDebugReadLog");
            this.buttonDebugReadLog.Name = "buttonDebugReadLog";
            this.buttonDebugReadLog.UseVisualStyleBackColor = true;
            this.buttonDebugReadLog.Click += new System.EventHandler(this.buttonDebugReadLog_Click);
            // 
            // buttonTestStart
            // 
            resources.ApplyResources(this.buttonTestStart, "buttonTestStart");
            this.buttonTestStart.Name = "buttonTestStart";
            this.buttonTestStart.UseVisualStyleBackColor = true;
            this.buttonTestStart.Click += new System.EventHandler(this.buttonTestStart_Click);
            // 
            // buttonTestStop
            // 
            resources.ApplyResources(this.buttonTestStop, "buttonTestStop");
            this.buttonTestStop.Name = "buttonTestStop";
            this.buttonTestStop.UseVisualStyleBackColor = true;
            this.buttonTestStop.Click += new System.EventHandler(this.buttonTestStop_Click);
            // 
            // buttonTestSetTimeout
            // 
            resources.ApplyResources(this.buttonTestSetTimeout, "buttonTestSetTimeout");
            this.buttonTestSetTimeout.Name = "buttonTestSetTimeout";
            this.buttonTestSetTimeout.UseVisualStyleBackColor = true;
            this.buttonTestSetTimeout.Click += new System.EventHandler(this.buttonTestSetTimeout_Click);
            // 
            // buttonTestApplyAndStart
            // 
            resources.ApplyResources(this.buttonTestApplyAndStart, "buttonTestApplyAndStart");
            this.buttonTestApplyAndStart.Name = "buttonTestApplyAndStart";
            this.buttonTestApplyAndStart.UseVisualStyleBackColor = true;
            this.buttonTestApplyAndStart.Click += new System.EventHandler(this.buttonTestApplyAndStart_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableMain.SetColumnSpan(this.label13, 3);
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Name = "label13";
            // 
            // labelStatus
            // 
            this.tableMain.SetColumnSpan(this.labelStatus, 3);
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // tableProgram
            // 
            resources.ApplyResources(this.tableProgram, "tableProgram");
            this.tableProgram.Controls.Add(this.tableStepsEdit, 0, 1);
            this.tableProgram.Controls.Add(this.tableStepsHeader, 0, 0);
            this.tableProgram.Controls.Add(this.gridSteps, 0, 2);
            this.tableProgram.Name = "tableProgram";
            // 
            // tableStepsEdit
            // 
            resources.ApplyResources(this.tableStepsEdit, "tableStepsEdit");
            this.tableStepsEdit.Controls.Add(this.buttonStepsRemove, 0, 0);
            this.tableStepsEdit.Controls.Add(this.buttonStepsAdd, 0, 0);
            this.tableStepsEdit.Controls.Add(this.buttonStepsLoadFromFile, 6, 0);
            this.tableStepsEdit.Controls.Add(this.buttonStepsSaveToFile, 5, 0);
            this.tableStepsEdit.Controls.Add(this.buttonStepsMoveUp, 2, 0);
            this.tableStepsEdit.Controls.Add(this.buttonStepsMoveDown, 3, 0);
            this.tableStepsEdit.Name = "tableStepsEdit";
            // 
            // buttonStepsRemove
            // 
            resources.ApplyResources(this.buttonStepsRemove, "buttonStepsRemove");
            this.buttonStepsRemove.ImageList = this.PanelImageList;
            this.buttonStepsRemove.Name = "buttonStepsRemove";
            this.toolTipButtons.SetToolTip(this.buttonStepsRemove, resources.GetString("buttonStepsRemove.ToolTip"));
            this.buttonStepsRemove.UseVisualStyleBackColor = true;
            this.buttonStepsRemove.Click += new System.EventHandler(this.buttonStepsRemove_Click);
            // 
            // buttonStepsAdd
            // 
            resources.ApplyResources(this.buttonStepsAdd, "buttonStepsAdd");
            this.buttonStepsAdd.ImageList = this.PanelImageList;
            this.buttonStepsAdd.Name = "buttonStepsAdd";
            this.toolTipButtons.SetToolTip(this.buttonStepsAdd, resources.GetString("buttonStepsAdd.ToolTip"));
            this.buttonStepsAdd.UseVisualStyleBackColor = true;
            this.buttonStepsAdd.Click += new System.EventHandler(this.buttonStepsAdd_Click);
            // 
            // buttonStepsLoadFromFile
            // 
            resources.ApplyResources(this.buttonStepsLoadFromFile, "buttonStepsLoadFromFile");
            this.buttonStepsLoadFromFile.ImageList = this.PanelImageList;
            this.buttonStepsLoadFromFile.Name = "buttonStepsLoadFromFile";
            this.toolTipButtons.SetToolTip(this.buttonStepsLoadFromFile, resources.GetString("buttonStepsLoadFromFile.ToolTip"));
            this.buttonStepsLoadFromFile.UseVisualStyleBackColor = true;
            this.buttonStepsLoadFromFile.Click += new System.EventHandler(this.buttonStepsLoadFromFile_Click);
            // 
            // buttonStepsSaveToFile
            // 
            resources.ApplyResources(this.buttonStepsSaveToFile, "buttonStepsSaveToFile");
            this.buttonStepsSaveToFile.ImageList = this.PanelImageList;
            this.buttonStepsSaveToFile.Name = "buttonStepsSaveToFile";
            this.toolTipButtons.SetToolTip(this.buttonStepsSaveToFile, resources.GetString("buttonStepsSaveToFile.ToolTip"));
            this.buttonStepsSaveToFile.UseVisualStyleBackColor = true;
            this.buttonStepsSaveToFile.Click += new System.EventHandler(this.buttonStepsSaveToFile_Click);
            // 
            // buttonStepsMoveUp
            // 
            resources.ApplyResources(this.buttonStepsMoveUp, "buttonStepsMoveUp");
            this.buttonStepsMoveUp.ImageList = this.PanelImageList;
            this.buttonStepsMoveUp.Name = "buttonStepsMoveUp";
            this.toolTipButtons.SetToolTip(this.buttonStepsMoveUp, resources.GetString("buttonStepsMoveUp.ToolTip"));
            this.buttonStepsMoveUp.UseVisualStyleBackColor = true;
            this.buttonStepsMoveUp.Click += new System.EventHandler(this.buttonStepsMoveUp_Click);
            // 
            // buttonStepsMoveDown
            // 
            resources.ApplyResources(this.buttonStepsMoveDown, "buttonStepsMoveDown");
            this.buttonStepsMoveDown.ImageList = this.PanelImageList;
            this.buttonStepsMoveDown.Name = "buttonStepsMoveDown";
            this.toolTipButtons.SetToolTip(this.buttonStepsMoveDown, resources.GetString("buttonStepsMoveDown.ToolTip"));
            this.buttonStepsMoveDown.UseVisualStyleBackColor = true;
            this.buttonStepsMoveDown.Click += new System.EventHandler(this.buttonStepsMoveDown_Click);
            // 
            // tableStepsHeader
            // 
            resources.ApplyResources(this.tableStepsHeader, "tableStepsHeader");
            this.tableStepsHeader.Controls.Add(this.label4, 0, 0);
            this.tableStepsHeader.Controls.Add(this.checkBoxEditSteps, 2, 0);
            this.tableStepsHeader.Controls.Add(this.textBoxProgramTitle, 1, 0);
            this.tableStepsHeader.Name = "tableStepsHeader";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBoxEditSteps
            // 
            resources.ApplyResources(this.checkBoxEditSteps, "checkBoxEditSteps");
            this.checkBoxEditSteps.ImageList = this.PanelImageList;
            this.checkBoxEditSteps.Name = "checkBoxEditSteps";
            this.toolTipButtons.SetToolTip(this.checkBoxEditSteps, resources.GetString("checkBoxEditSteps.ToolTip"));
            this.checkBoxEditSteps.UseVisualStyleBackColor = true;
            this.checkBoxEditSteps.CheckedChanged += new System.EventHandler(this.checkBoxEditSteps_CheckedChanged);
            // 
            // textBoxProgramTitle
            // 
            resources.ApplyResources(this.textBoxProgramTitle, "textBoxProgramTitle");
            this.textBoxProgramTitle.Name = "textBoxProgramTitle";
            this.textBoxProgramTitle.ReadOnly = true;
            this.toolTipButtons.SetToolTip(this.textBoxProgramTitle, resources.GetString("textBoxProgramTitle.ToolTip"));
            // 
            // gridSteps
            // 
            this.gridSteps.AllowUserToAddRows = false;
            this.gridSteps.AllowUserToDeleteRows = false;
            this.gridSteps.AllowUserToResizeRows = false;
            this.gridSteps.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridSteps.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridSteps.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridSteps.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gridSteps.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridSteps.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.gridSteps, "gridSteps");
            this.gridSteps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridSteps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnRegimeShow,
            this.ColumnRegime,
            this.ColumnTemperature,
            this.ColumnTime,
            this.ColumnSpeed,
            this.ColumnPWMLimit,
            this.ColumnFreqDivShow,
            this.ColumnFreqDiv,
            this.ColumnGasFlowInternal,
            this.ColumnGasFlowAdditional,
            this.ColumnCheckGasInternal,
            this.ColumnCheckGasAdditional,
            this.ColumnCheckGas2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridSteps.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridSteps.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridSteps.EnableHeadersVisualStyles = false;
            this.gridSteps.Name = "gridSteps";
            this.gridSteps.RowHeadersVisible = false;
            this.gridSteps.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            this.gridSteps.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridSteps.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridSteps.RowTemplate.Height = 48;
            this.gridSteps.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridSteps.ShowEditingIcon = false;
            this.gridSteps.ShowRowErrors = false;
            this.gridSteps.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSteps_CellClick);
            this.gridSteps.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridSteps_CellValidating);
            this.gridSteps.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSteps_CellValueChanged);
            this.gridSteps.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridSteps_CurrentCellDirtyStateChanged);
            this.gridSteps.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridSteps_DataError);
            this.gridSteps.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridSteps_EditingControlShowing);
            this.gridSteps.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.gridSteps_RowStateChanged);
            this.gridSteps.SelectionChanged += new System.EventHandler(this.gridSteps_SelectionChanged);
            // 
            // ColumnRegimeShow
            // 
            this.ColumnRegimeShow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnRegimeShow, "ColumnRegimeShow");
            this.ColumnRegimeShow.Name = "ColumnRegimeShow";
            this.ColumnRegimeShow.ReadOnly = true;
            this.ColumnRegimeShow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnRegime
            // 
            this.ColumnRegime.AutoComplete = false;
            this.ColumnRegime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnRegime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.ColumnRegime, "ColumnRegime");
            this.ColumnRegime.Name = "ColumnRegime";
            // 
            // ColumnTemperature
            // 
            this.ColumnTemperature.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnTemperature, "ColumnTemperature");
            this.ColumnTemperature.Name = "ColumnTemperature";
            this.ColumnTemperature.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnTime
            // 
            this.ColumnTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnTime, "ColumnTime");
            this.ColumnTime.Name = "ColumnTime";
            this.ColumnTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnSpeed
            // 
            this.ColumnSpeed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnSpeed, "ColumnSpeed");
            this.ColumnSpeed.Name = "ColumnSpeed";
            this.ColumnSpeed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnPWMLimit
            // 
            this.ColumnPWMLimit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnPWMLimit, "ColumnPWMLimit");
            this.ColumnPWMLimit.Name = "ColumnPWMLimit";
            this.ColumnPWMLimit.ReadOnly = true;
            this.ColumnPWMLimit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnFreqDivShow
            // 
            this.ColumnFreqDivShow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnFreqDivShow, "ColumnFreqDivShow");
            this.ColumnFreqDivShow.Name = "ColumnFreqDivShow";
            this.ColumnFreqDivShow.ReadOnly = true;
            this.ColumnFreqDivShow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnFreqDiv
            // 
            this.ColumnFreqDiv.AutoComplete = false;
            this.ColumnFreqDiv.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnFreqDiv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.ColumnFreqDiv, "ColumnFreqDiv");
            this.ColumnFreqDiv.MaxDropDownItems = 10;
            this.ColumnFreqDiv.Name = "ColumnFreqDiv";
            // 
            // ColumnGasFlowInternal
            // 
            this.ColumnGasFlowInternal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnGasFlowInternal, "ColumnGasFlowInternal");
            this.ColumnGasFlowInternal.Name = "ColumnGasFlowInternal";
            this.ColumnGasFlowInternal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnGasFlowAdditional
            // 
            this.ColumnGasFlowAdditional.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnGasFlowAdditional, "ColumnGasFlowAdditional");
            this.ColumnGasFlowAdditional.Name = "ColumnGasFlowAdditional";
            this.ColumnGasFlowAdditional.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnCheckGasInternal
            // 
            this.ColumnCheckGasInternal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ColumnCheckGasInternal.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.ColumnCheckGasInternal, "ColumnCheckGasInternal");
            this.ColumnCheckGasInternal.Name = "ColumnCheckGasInternal";
            this.ColumnCheckGasInternal.ReadOnly = true;
            this.ColumnCheckGasInternal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnCheckGasInternal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnCheckGasAdditional
            // 
            this.ColumnCheckGasAdditional.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ColumnCheckGasAdditional.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.ColumnCheckGasAdditional, "ColumnCheckGasAdditional");
            this.ColumnCheckGasAdditional.Name = "ColumnCheckGasAdditional";
            this.ColumnCheckGasAdditional.ReadOnly = true;
            this.ColumnCheckGasAdditional.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnCheckGasAdditional.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnCheckGas2
            // 
            this.ColumnCheckGas2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ColumnCheckGas2.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.ColumnCheckGas2, "ColumnCheckGas2");
            this.ColumnCheckGas2.Name = "ColumnCheckGas2";
            this.ColumnCheckGas2.ReadOnly = true;
            this.ColumnCheckGas2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnCheckGas2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // saveFileDialogProgram
            // 
            this.saveFileDialogProgram.DefaultExt = "progx";
            resources.ApplyResources(this.saveFileDialogProgram, "saveFileDialogProgram");
            // 
            // openFileDialogProgram
            // 
            this.openFileDialogProgram.DefaultExt = "progx";
            resources.ApplyResources(this.openFileDialogProgram, "openFileDialogProgram");
            // 
            // MainUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.DoubleBuffered = true;
            this.Name = "MainUserControl";
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableTopButtons.ResumeLayout(false);
            this.tableTopButtons.PerformLayout();
            this.tableBottom.ResumeLayout(false);
            this.tableBottom.PerformLayout();
            this.tableGasFlows.ResumeLayout(false);
            this.tableGasFlows.PerformLayout();
            this.tableOuts.ResumeLayout(false);
            this.tableOuts.PerformLayout();
            this.panelTemperature.ResumeLayout(false);
            this.tableTemperature.ResumeLayout(false);
            this.tableBlocks.ResumeLayout(false);
            this.panelWater.ResumeLayout(false);
            this.panelPressureAR.ResumeLayout(false);
            this.panelCuvette.ResumeLayout(false);
            this.tableBottomRightButtons.ResumeLayout(false);
            this.tableDebugButtons.ResumeLayout(false);
            this.tableProgram.ResumeLayout(false);
            this.tableProgram.PerformLayout();
            this.tableStepsEdit.ResumeLayout(false);
            this.tableStepsHeader.ResumeLayout(false);
            this.tableStepsHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSteps)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ImageList PanelImageList;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private ZedGraph.ZedGraphControl graphTemperature;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.TableLayoutPanel tableProgram;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.TableLayoutPanel tableStepsHeader;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxEditSteps;
        private System.Windows.Forms.DataGridView gridSteps;
        private System.Windows.Forms.TableLayoutPanel tableDebugButtons;
        private System.Windows.Forms.Button buttonTestSendProgram;
        private System.Windows.Forms.Button buttonDebugReadLog;
        private System.Windows.Forms.SaveFileDialog saveFileDialogProgram;
        private System.Windows.Forms.OpenFileDialog openFileDialogProgram;
        private System.Windows.Forms.Button buttonTestStart;
        private System.Windows.Forms.Button buttonTestStop;
        private System.Windows.Forms.TableLayoutPanel tableBottom;
        private System.Windows.Forms.TableLayoutPanel tableBlocks;
        private System.Windows.Forms.TableLayoutPanel tableBottomRightButtons;
        private System.Windows.Forms.Panel panelWater;
        private System.Windows.Forms.Label labelWater;
        private System.Windows.Forms.Panel panelPressureAR;
        private System.Windows.Forms.Label labelPressureAR;
        private System.Windows.Forms.Panel panelCuvette;
        private System.Windows.Forms.Label labelCuvette;
        private System.Windows.Forms.Panel panelTemperature;
        private System.Windows.Forms.TableLayoutPanel tableTemperature;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelTemperature;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TableLayoutPanel tableStepsEdit;
        private System.Windows.Forms.Button buttonStepsRemove;
        private System.Windows.Forms.Button buttonStepsAdd;
        private System.Windows.Forms.Button buttonStepsLoadFromFile;
        private System.Windows.Forms.Button buttonStepsSaveToFile;
        private System.Windows.Forms.TableLayoutPanel tableTopButtons;
        private System.Windows.Forms.Button buttonCuvetteHolderHold;
        private System.Windows.Forms.Button buttonDebug;
        private System.Windows.Forms.TableLayoutPanel tableOuts;
        private System.Windows.Forms.Label labelOut6;
        private System.Windows.Forms.Label labelOut5;
        private System.Windows.Forms.Label labelOut4;
        private System.Windows.Forms.Label labelOut3;
        private System.Windows.Forms.Label labelOut2;
        private System.Windows.Forms.Label labelOut1;
        private System.Windows.Forms.Label labelOut0;
        private System.Windows.Forms.Label labelOutTitle;
        private System.Windows.Forms.Label labelOut7;
        private System.Windows.Forms.Button buttonTestSetTimeout;
        private System.Windows.Forms.Button buttonTestApplyAndStart;
        private System.Windows.Forms.Button buttonTestReadStatus;
        private System.Windows.Forms.Button buttonAutoSampler;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.TextBox textBoxProgramTitle;
        private System.Windows.Forms.Button buttonStepsMoveUp;
        private System.Windows.Forms.Button buttonStepsMoveDown;
        private System.Windows.Forms.Button buttonLampOpen;
        private System.Windows.Forms.ToolTip toolTipButtons;
        private System.Windows.Forms.Button buttonCalibrationMeasurement;
        private System.Windows.Forms.TableLayoutPanel tableGasFlows;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelGasFlowName0;
        private System.Windows.Forms.Label labelGasFlowName1;
        private System.Windows.Forms.Label labelGasFlowName2;
        private System.Windows.Forms.Label labelGasFlowName3;
        private System.Windows.Forms.Label labelGasFlow3;
        private System.Windows.Forms.Label labelGasFlow2;
        private System.Windows.Forms.Label labelGasFlow1;
        private System.Windows.Forms.Label labelGasFlow0;
        private System.Windows.Forms.Button buttonTestLampOn;
        private System.Windows.Forms.Button buttonTestLampOff;
        private System.Windows.Forms.Label labelLampStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRegimeShow;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnRegime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTemperature;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSpeed;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPWMLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFreqDivShow;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnFreqDiv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGasFlowInternal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGasFlowAdditional;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCheckGasInternal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCheckGasAdditional;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCheckGas2;
        private System.Windows.Forms.Button buttonDebugTest;
        private System.Windows.Forms.Button buttonStartMeasurement;
        private System.Windows.Forms.Button buttonCuvetteViewHighlight;
    }
}
