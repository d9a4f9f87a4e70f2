namespace LaserControlGUI
{
    partial class MainUserControl
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.labelRealPosition = new System.Windows.Forms.Label();
            this.labelPixelPosition = new System.Windows.Forms.Label();
            this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.labelImageScale = new System.Windows.Forms.Label();
            this.checkBoxZone = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxDots = new System.Windows.Forms.CheckBox();
            this.checkBoxTrajectory = new System.Windows.Forms.CheckBox();
            this.checkBoxCrosshair = new System.Windows.Forms.CheckBox();
            this.checkBoxLight = new System.Windows.Forms.CheckBox();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.imageListMoveIndicator = new System.Windows.Forms.ImageList(this.components);
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.buttonSaveImage = new System.Windows.Forms.Button();
            this.buttonExportImage = new System.Windows.Forms.Button();
            this.buttonMoveRight = new System.Windows.Forms.Button();
            this.buttonImageToClipboard = new System.Windows.Forms.Button();
            this.buttonMoveLeft = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelVideo = new System.Windows.Forms.Panel();
            this.panelFocus = new System.Windows.Forms.Panel();
            this.tableFocus = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonFocusUp = new System.Windows.Forms.Button();
            this.buttonFocusDown = new System.Windows.Forms.Button();
            this.panelFireDelay = new System.Windows.Forms.Panel();
            this.numTrajectoryDelay = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panelFireSpanTrajectory = new System.Windows.Forms.Panel();
            this.numericTrajectorySpan = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelFireSpanZone = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numericZoneSpanX = new System.Windows.Forms.NumericUpDown();
            this.numericZoneSpanY = new System.Windows.Forms.NumericUpDown();
            this.buttonCancelTrajectory = new System.Windows.Forms.Button();
            this.buttonStartTrajectory = new System.Windows.Forms.Button();
            this.buttonStopTrajectory = new System.Windows.Forms.Button();
            this.cameraControl = new Camera_NET.CameraControl();
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipMessageBox = new System.Windows.Forms.ToolTip(this.components);
            this.timerFireDelay = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanelBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.panelVideo.SuspendLayout();
            this.panelFocus.SuspendLayout();
            this.tableFocus.SuspendLayout();
            this.panelFireDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTrajectoryDelay)).BeginInit();
            this.panelFireSpanTrajectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrajectorySpan)).BeginInit();
            this.panelFireSpanZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanY)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelImageList
            // 
            this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
            this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PanelImageList.Images.SetKeyName(0, "options");
            this.PanelImageList.Images.SetKeyName(1, "save");
            this.PanelImageList.Images.SetKeyName(2, "start");
            this.PanelImageList.Images.SetKeyName(3, "image_to_clipboard");
            this.PanelImageList.Images.SetKeyName(4, "image_to_file");
            this.PanelImageList.Images.SetKeyName(5, "image_to_spe");
            this.PanelImageList.Images.SetKeyName(6, "stop");
            this.PanelImageList.Images.SetKeyName(7, "dots");
            this.PanelImageList.Images.SetKeyName(8, "lines");
            this.PanelImageList.Images.SetKeyName(9, "zone");
            this.PanelImageList.Images.SetKeyName(10, "laser");
            this.PanelImageList.Images.SetKeyName(11, "crosshair");
            this.PanelImageList.Images.SetKeyName(12, "cancel");
            // 
            // labelRealPosition
            // 
            resources.ApplyResources(this.labelRealPosition, "labelRealPosition");
            this.labelRealPosition.Name = "labelRealPosition";
            this.toolTipMessageBox.SetToolTip(this.labelRealPosition, resources.GetString("labelRealPosition.ToolTip"));
            this.MainToolTip.SetToolTip(this.labelRealPosition, resources.GetString("labelRealPosition.ToolTip1"));
            this.labelRealPosition.Click += new System.EventHandler(this.labelRealPosition_Click);
            // 
            // labelPixelPosition
            // 
            resources.ApplyResources(this.labelPixelPosition, "labelPixelPosition");
            this.labelPixelPosition.Name = "labelPixelPosition";
            this.toolTipMessageBox.SetToolTip(this.labelPixelPosition, resources.GetString("labelPixelPosition.ToolTip"));
            this.MainToolTip.SetToolTip(this.labelPixelPosition, resources.GetString("labelPixelPosition.ToolTip1"));
            // 
            // tableLayoutPanelBottom
            // 
            resources.ApplyResources(this.tableLayoutPanelBottom, "tableLayoutPanelBottom");
            this.tableLayoutPanelBottom.Controls.Add(this.labelRealPosition, 0, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.labelPixelPosition, 0, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.labelImageScale, 3, 0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.toolTipMessageBox.SetToolTip(this.tableLayoutPanelBottom, resources.GetString("tableLayoutPanelBottom.ToolTip"));
            this.MainToolTip.SetToolTip(this.tableLayoutPanelBottom, resources.GetString("tableLayoutPanelBottom.ToolTip1"));
            // 
            // labelImageScale
            // 
            resources.ApplyResources(this.labelImageScale, "labelImageScale");
            this.labelImageScale.Name = "labelImageScale";
            this.toolTipMessageBox.SetToolTip(this.labelImageScale, resources.GetString("labelImageScale.ToolTip"));
            this.MainToolTip.SetToolTip(this.labelImageScale, resources.GetString("labelImageScale.ToolTip1"));
            this.labelImageScale.Click += new System.EventHandler(this.labelImageScale_Click);
            // 
            // checkBoxZone
            // 
            resources.ApplyResources(this.checkBoxZone, "checkBoxZone");
            this.checkBoxZone.ImageList = this.PanelImageList;
            this.checkBoxZone.Name = "checkBoxZone";
            this.MainToolTip.SetToolTip(this.checkBoxZone, resources.GetString("checkBoxZone.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.checkBoxZone, resources.GetString("checkBoxZone.ToolTip1"));
            this.checkBoxZone.UseVisualStyleBackColor = true;
            this.checkBoxZone.CheckedChanged += new System.EventHandler(this.checkBoxZone_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.tableLayoutPanelMain.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.checkBoxZone);
            this.panel1.Controls.Add(this.checkBoxDots);
            this.panel1.Controls.Add(this.checkBoxTrajectory);
            this.panel1.Controls.Add(this.checkBoxCrosshair);
            this.panel1.Controls.Add(this.checkBoxLight);
            this.panel1.Controls.Add(this.buttonOptions);
            this.panel1.Name = "panel1";
            this.MainToolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip1"));
            // 
            // checkBoxDots
            // 
            resources.ApplyResources(this.checkBoxDots, "checkBoxDots");
            this.checkBoxDots.ImageList = this.PanelImageList;
            this.checkBoxDots.Name = "checkBoxDots";
            this.MainToolTip.SetToolTip(this.checkBoxDots, resources.GetString("checkBoxDots.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.checkBoxDots, resources.GetString("checkBoxDots.ToolTip1"));
            this.checkBoxDots.UseVisualStyleBackColor = true;
            this.checkBoxDots.CheckedChanged += new System.EventHandler(this.checkBoxDots_CheckedChanged);
            // 
            // checkBoxTrajectory
            // 
            resources.ApplyResources(this.checkBoxTrajectory, "checkBoxTrajectory");
            this.checkBoxTrajectory.ImageList = this.PanelImageList;
            this.checkBoxTrajectory.Name = "checkBoxTrajectory";
            this.MainToolTip.SetToolTip(this.checkBoxTrajectory, resources.GetString("checkBoxTrajectory.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.checkBoxTrajectory, resources.GetString("checkBoxTrajectory.ToolTip1"));
            this.checkBoxTrajectory.UseVisualStyleBackColor = true;
            this.checkBoxTrajectory.CheckedChanged += new System.EventHandler(this.checkBoxTrajectory_CheckedChanged);
            // 
            // checkBoxCrosshair
            // 
            resources.ApplyResources(this.checkBoxCrosshair, "checkBoxCrosshair");
            this.checkBoxCrosshair.Checked = true;
            this.checkBoxCrosshair.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCrosshair.ImageList = this.PanelImageList;
            this.checkBoxCrosshair.Name = "checkBoxCrosshair";
            this.MainToolTip.SetToolTip(this.checkBoxCrosshair, resources.GetString("checkBoxCrosshair.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.checkBoxCrosshair, resources.GetString("checkBoxCrosshair.ToolTip1"));
            this.checkBoxCrosshair.UseVisualStyleBackColor = true;
            this.checkBoxCrosshair.Click += new System.EventHandler(this.checkBoxCrosshair_Click);
            // 
            // checkBoxLight
            // 
            resources.ApplyResources(this.checkBoxLight, "checkBoxLight");
            this.checkBoxLight.ImageList = this.PanelImageList;
            this.checkBoxLight.Name = "checkBoxLight";
            this.MainToolTip.SetToolTip(this.checkBoxLight, resources.GetString("checkBoxLight.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.checkBoxLight, resources.GetString("checkBoxLight.ToolTip1"));
            this.checkBoxLight.UseVisualStyleBackColor = true;
            this.checkBoxLight.Click += new System.EventHandler(this.checkBoxLight_Click);
            // 
            // buttonOptions
            // 
            resources.ApplyResources(this.buttonOptions, "buttonOptions");
            this.buttonOptions.ImageList = this.PanelImageList;
            this.buttonOptions.Name = "buttonOptions";
            this.MainToolTip.SetToolTip(this.buttonOptions, resources.GetString("buttonOptions.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.buttonOptions, resources.GetString("buttonOptions.ToolTip1"));
            this.buttonOptions.UseVisualStyleBackColor = true;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.buttonMoveUp);
            this.panel2.Controls.Add(this.buttonMoveDown);
            this.panel2.Controls.Add(this.buttonSaveImage);
            this.panel2.Controls.Add(this.buttonExportImage);
            this.panel2.Controls.Add(this.buttonMoveRight);
            this.panel2.Controls.Add(this.buttonImageToClipboard);
            this.panel2.Controls.Add(this.buttonMoveLeft);
            this.panel2.Name = "panel2";
            this.MainToolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip1"));
            // 
            // buttonMoveUp
            // 
            resources.ApplyResources(this.buttonMoveUp, "buttonMoveUp");
            this.buttonMoveUp.ImageList = this.imageListMoveIndicator;
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.MainToolTip.SetToolTip(this.buttonMoveUp, resources.GetString("buttonMoveUp.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.buttonMoveUp, resources.GetString("buttonMoveUp.ToolTip1"));
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.MouseCaptureChanged += new System.EventHandler(this.buttonMove_MouseCaptureChanged);
            this.buttonMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMove_MouseDown);
            // 
            // imageListMoveIndicator
            // 
            this.imageListMoveIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMoveIndicator.ImageStream")));
            this.imageListMoveIndicator.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMoveIndicator.Images.SetKeyName(0, "down");
            this.imageListMoveIndicator.Images.SetKeyName(1, "left");
            this.imageListMoveIndicator.Images.SetKeyName(2, "right");
            this.imageListMoveIndicator.Images.SetKeyName(3, "up");
            this.imageListMoveIndicator.Images.SetKeyName(4, "down_gray");
            this.imageListMoveIndicator.Images.SetKeyName(5, "left_gray");
            this.imageListMoveIndicator.Images.SetKeyName(6, "right_gray");
            this.imageListMoveIndicator.Images.SetKeyName(7, "up_gray");
            this.imageListMoveIndicator.Images.SetKeyName(8, "focus_up");
            this.imageListMoveIndicator.Images.SetKeyName(9, "focus_down");
            // 
            // buttonMoveDown
            // 
            resources.ApplyResources(this.buttonMoveDown, "buttonMoveDown");
            this.buttonMoveDown.ImageList = this.imageListMoveIndicator;
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.MainToolTip.SetToolTip(this.buttonMoveDown, resources.GetString("buttonMoveDown.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.buttonMoveDown, resources.GetString("buttonMoveDown.ToolTip1"));
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.MouseCaptureChanged += new System.EventHandler(this.buttonMove_MouseCaptureChanged);
            this.buttonMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMove_MouseDown);
            // 
            // buttonSaveImage
            // 
            resources.ApplyResources(this.buttonSaveImage, "buttonSaveImage");
            this.buttonSaveImage.ImageList = this.PanelImageList;
            this.buttonSaveImage.Name = "buttonSaveImage";
            this.MainToolTip.SetToolTip(this.buttonSaveImage, resources.GetString("buttonSaveImage.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.buttonSaveImage, resources.GetString("buttonSaveImage.ToolTip1"));
            this.buttonSaveImage.UseVisualStyleBackColor = true;
            // 
            // buttonExportImage
            // 
            resources.ApplyResources(this.buttonExportImage, "buttonExportImage");
            this.buttonExportImage.ImageList = this.PanelImageList;
            this.buttonExportImage.Name = "buttonExportImage";
            this.MainToolTip.SetToolTip(this.buttonExportImage, resources.GetString("buttonExportImage.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.buttonExportImage, resources.GetString("buttonExportImage.ToolTip1"));
            this.buttonExportImage.UseVisualStyleBackColor = true;
            // 
            // buttonMoveRight
            // 
            resources.ApplyResources(this.buttonMoveRight, "buttonMoveRight");
            this.buttonMoveRight.ImageList = this.imageListMoveIndicator;
            this.buttonMoveRight.Name = "buttonMoveRight";
            this.MainToolTip.SetToolTip(this.buttonMoveRight, resources.GetString("buttonMoveRight.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.buttonMoveRight, resources.GetString("buttonMoveRight.ToolTip1"));
            this.buttonMoveRight.UseVisualStyleBackColor = true;
            this.buttonMoveRight.MouseCaptureChanged += new System.EventHandler(this.buttonMove_MouseCaptureChanged);
            this.buttonMoveRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMove_MouseDown);
            // 
            // buttonImageToClipboard
            // 
            resources.ApplyResources(this.buttonImageToClipboard, "buttonImageToClipboard");
            this.buttonImageToClipboard.ImageList = this.PanelImageList;
            this.buttonImageToClipboard.Name = "buttonImageToClipboard";
            this.MainToolTip.SetToolTip(this.buttonImageToClipboard, resources.GetString("buttonImageToClipboard.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.buttonImageToClipboard, resources.GetString("buttonImageToClipboard.ToolTip1"));
            this.buttonImageToClipboard.UseVisualStyleBackColor = true;
            this.buttonImageToClipboard.Click += new System.EventHandler(this.buttonImageToClipboard_Click);
            // 
            // buttonMoveLeft
            // 
            resources.ApplyResources(this.buttonMoveLeft, "buttonMoveLeft");
            this.buttonMoveLeft.ImageList = this.imageListMoveIndicator;
            this.buttonMoveLeft.Name = "buttonMoveLeft";
            this.MainToolTip.SetToolTip(this.buttonMoveLeft, resources.GetString("buttonMoveLeft.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.buttonMoveLeft, resources.GetString("buttonMoveLeft.ToolTip1"));
            this.buttonMoveLeft.UseVisualStyleBackColor = true;
            this.buttonMoveLeft.MouseCaptureChanged += new System.EventHandler(this.buttonMove_MouseCaptureChanged);
            this.buttonMoveLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMove_MouseDown);
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelBottom, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.panelVideo, 0, 1);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.toolTipMessageBox.SetToolTip(this.tableLayoutPanelMain, resources.GetString("tableLayoutPanelMain.ToolTip"));
            this.MainToolTip.SetToolTip(this.tableLayoutPanelMain, resources.GetString("tableLayoutPanelMain.ToolTip1"));
            // 
            // panelVideo
            // 
            resources.ApplyResources(this.panelVideo, "panelVideo");
            this.panelVideo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelVideo.Controls.Add(this.panelFocus);
            this.panelVideo.Controls.Add(this.panelFireDelay);
            this.panelVideo.Controls.Add(this.panelFireSpanTrajectory);
            this.panelVideo.Controls.Add(this.panelFireSpanZone);
            this.panelVideo.Controls.Add(this.buttonCancelTrajectory);
            this.panelVideo.Controls.Add(this.buttonStartTrajectory);
            this.panelVideo.Controls.Add(this.buttonStopTrajectory);
            this.panelVideo.Controls.Add(this.cameraControl);
            this.panelVideo.Name = "panelVideo";
            this.MainToolTip.SetToolTip(this.panelVideo, resources.GetString("panelVideo.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.panelVideo, resources.GetString("panelVideo.ToolTip1"));
            // 
            // panelFocus
            // 
            resources.ApplyResources(this.panelFocus, "panelFocus");
            this.panelFocus.Controls.Add(this.tableFocus);
            this.panelFocus.Name = "panelFocus";
            this.toolTipMessageBox.SetToolTip(this.panelFocus, resources.GetString("panelFocus.ToolTip"));
            this.MainToolTip.SetToolTip(this.panelFocus, resources.GetString("panelFocus.ToolTip1"));
            // 
            // tableFocus
            // 
            resources.ApplyResources(this.tableFocus, "tableFocus");
            this.tableFocus.Controls.Add(this.label4, 0, 0);
            this.tableFocus.Controls.Add(this.buttonFocusUp, 1, 0);
            this.tableFocus.Controls.Add(this.buttonFocusDown, 2, 0);
            this.tableFocus.Name = "tableFocus";
            this.toolTipMessageBox.SetToolTip(this.tableFocus, resources.GetString("tableFocus.ToolTip"));
            this.MainToolTip.SetToolTip(this.tableFocus, resources.GetString("tableFocus.ToolTip1"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTipMessageBox.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            this.MainToolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip1"));
            // 
            // buttonFocusUp
            // 
            resources.ApplyResources(this.buttonFocusUp, "buttonFocusUp");
            this.buttonFocusUp.ImageList = this.imageListMoveIndicator;
            this.buttonFocusUp.Name = "buttonFocusUp";
            this.toolTipMessageBox.SetToolTip(this.buttonFocusUp, resources.GetString("buttonFocusUp.ToolTip"));
            this.MainToolTip.SetToolTip(this.buttonFocusUp, resources.GetString("buttonFocusUp.ToolTip1"));
            this.buttonFocusUp.UseVisualStyleBackColor = true;
            this.buttonFocusUp.MouseCaptureChanged += new System.EventHandler(this.buttonFocus_MouseCaptureChanged);
            this.buttonFocusUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonFocus_MouseDown);
            // 
            // buttonFocusDown
            // 
            resources.ApplyResources(this.buttonFocusDown, "buttonFocusDown");
            this.buttonFocusDown.ImageList = this.imageListMoveIndicator;
            this.buttonFocusDown.Name = "buttonFocusDown";
            this.toolTipMessageBox.SetToolTip(this.buttonFocusDown, resources.GetString("buttonFocusDown.ToolTip"));
            this.MainToolTip.SetToolTip(this.buttonFocusDown, resources.GetString("buttonFocusDown.ToolTip1"));
            this.buttonFocusDown.UseVisualStyleBackColor = true;
            this.buttonFocusDown.MouseCaptureChanged += new System.EventHandler(this.buttonFocus_MouseCaptureChanged);
            this.buttonFocusDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonFocus_MouseDown);
            // 
            // panelFireDelay
            // 
            resources.ApplyResources(this.panelFireDelay, "panelFireDelay");
            this.panelFireDelay.Controls.Add(this.numTrajectoryDelay);
            this.panelFireDelay.Controls.Add(this.label7);
            this.panelFireDelay.Controls.Add(this.label11);
            this.panelFireDelay.Name = "panelFireDelay";
            this.toolTipMessageBox.SetToolTip(this.panelFireDelay, resources.GetString("panelFireDelay.ToolTip"));
            this.MainToolTip.SetToolTip(this.panelFireDelay, resources.GetString("panelFireDelay.ToolTip1"));
            // 
            // numTrajectoryDelay
            // 
            resources.ApplyResources(this.numTrajectoryDelay, "numTrajectoryDelay");
            this.numTrajectoryDelay.DecimalPlaces = 2;
            this.numTrajectoryDelay.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numTrajectoryDelay.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numTrajectoryDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numTrajectoryDelay.Name = "numTrajectoryDelay";
            this.toolTipMessageBox.SetToolTip(this.numTrajectoryDelay, resources.GetString("numTrajectoryDelay.ToolTip"));
            this.MainToolTip.SetToolTip(this.numTrajectoryDelay, resources.GetString("numTrajectoryDelay.ToolTip1"));
            this.numTrajectoryDelay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTrajectoryDelay.ValueChanged += new System.EventHandler(this.numTrajectoryDelay_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.MainToolTip.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.label7, resources.GetString("label7.ToolTip1"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.MainToolTip.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.label11, resources.GetString("label11.ToolTip1"));
            // 
            // panelFireSpanTrajectory
            // 
            resources.ApplyResources(this.panelFireSpanTrajectory, "panelFireSpanTrajectory");
            this.panelFireSpanTrajectory.Controls.Add(this.numericTrajectorySpan);
            this.panelFireSpanTrajectory.Controls.Add(this.label6);
            this.panelFireSpanTrajectory.Controls.Add(this.label8);
            this.panelFireSpanTrajectory.Name = "panelFireSpanTrajectory";
            this.toolTipMessageBox.SetToolTip(this.panelFireSpanTrajectory, resources.GetString("panelFireSpanTrajectory.ToolTip"));
            this.MainToolTip.SetToolTip(this.panelFireSpanTrajectory, resources.GetString("panelFireSpanTrajectory.ToolTip1"));
            // 
            // numericTrajectorySpan
            // 
            resources.ApplyResources(this.numericTrajectorySpan, "numericTrajectorySpan");
            this.numericTrajectorySpan.DecimalPlaces = 2;
            this.numericTrajectorySpan.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericTrajectorySpan.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericTrajectorySpan.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericTrajectorySpan.Name = "numericTrajectorySpan";
            this.toolTipMessageBox.SetToolTip(this.numericTrajectorySpan, resources.GetString("numericTrajectorySpan.ToolTip"));
            this.MainToolTip.SetToolTip(this.numericTrajectorySpan, resources.GetString("numericTrajectorySpan.ToolTip1"));
            this.numericTrajectorySpan.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericTrajectorySpan.ValueChanged += new System.EventHandler(this.numericTrajectorySpan_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.MainToolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.label6, resources.GetString("label6.ToolTip1"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.MainToolTip.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.label8, resources.GetString("label8.ToolTip1"));
            // 
            // panelFireSpanZone
            // 
            resources.ApplyResources(this.panelFireSpanZone, "panelFireSpanZone");
            this.panelFireSpanZone.Controls.Add(this.label3);
            this.panelFireSpanZone.Controls.Add(this.label2);
            this.panelFireSpanZone.Controls.Add(this.label1);
            this.panelFireSpanZone.Controls.Add(this.label10);
            this.panelFireSpanZone.Controls.Add(this.label9);
            this.panelFireSpanZone.Controls.Add(this.numericZoneSpanX);
            this.panelFireSpanZone.Controls.Add(this.numericZoneSpanY);
            this.panelFireSpanZone.Name = "panelFireSpanZone";
            this.toolTipMessageBox.SetToolTip(this.panelFireSpanZone, resources.GetString("panelFireSpanZone.ToolTip"));
            this.MainToolTip.SetToolTip(this.panelFireSpanZone, resources.GetString("panelFireSpanZone.ToolTip1"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.MainToolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.label3, resources.GetString("label3.ToolTip1"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.MainToolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.label2, resources.GetString("label2.ToolTip1"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.MainToolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.label1, resources.GetString("label1.ToolTip1"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.MainToolTip.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.label10, resources.GetString("label10.ToolTip1"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.MainToolTip.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.label9, resources.GetString("label9.ToolTip1"));
            // 
            // numericZoneSpanX
            // 
            resources.ApplyResources(this.numericZoneSpanX, "numericZoneSpanX");
            this.numericZoneSpanX.DecimalPlaces = 2;
            this.numericZoneSpanX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericZoneSpanX.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericZoneSpanX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericZoneSpanX.Name = "numericZoneSpanX";
            this.toolTipMessageBox.SetToolTip(this.numericZoneSpanX, resources.GetString("numericZoneSpanX.ToolTip"));
            this.MainToolTip.SetToolTip(this.numericZoneSpanX, resources.GetString("numericZoneSpanX.ToolTip1"));
            this.numericZoneSpanX.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericZoneSpanX.ValueChanged += new System.EventHandler(this.numericZoneSpanX_ValueChanged);
            // 
            // numericZoneSpanY
            // 
            resources.ApplyResources(this.numericZoneSpanY, "numericZoneSpanY");
            this.numericZoneSpanY.DecimalPlaces = 2;
            this.numericZoneSpanY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericZoneSpanY.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericZoneSpanY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericZoneSpanY.Name = "numericZoneSpanY";
            this.toolTipMessageBox.SetToolTip(this.numericZoneSpanY, resources.GetString("numericZoneSpanY.ToolTip"));
            this.MainToolTip.SetToolTip(this.numericZoneSpanY, resources.GetString("numericZoneSpanY.ToolTip1"));
            this.numericZoneSpanY.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericZoneSpanY.ValueChanged += new System.EventHandler(this.numericZoneSpanY_ValueChanged);
            // 
            // buttonCancelTrajectory
            // 
            resources.ApplyResources(this.buttonCancelTrajectory, "buttonCancelTrajectory");
            this.buttonCancelTrajectory.ImageList = this.PanelImageList;
            this.buttonCancelTrajectory.Name = "buttonCancelTrajectory";
            this.MainToolTip.SetToolTip(this.buttonCancelTrajectory, resources.GetString("buttonCancelTrajectory.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.buttonCancelTrajectory, resources.GetString("buttonCancelTrajectory.ToolTip1"));
            this.buttonCancelTrajectory.UseVisualStyleBackColor = true;
            this.buttonCancelTrajectory.Click += new System.EventHandler(this.buttonCancelTrajectory_Click);
            // 
            // buttonStartTrajectory
            // 
            resources.ApplyResources(this.buttonStartTrajectory, "buttonStartTrajectory");
            this.buttonStartTrajectory.ImageList = this.PanelImageList;
            this.buttonStartTrajectory.Name = "buttonStartTrajectory";
            this.MainToolTip.SetToolTip(this.buttonStartTrajectory, resources.GetString("buttonStartTrajectory.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.buttonStartTrajectory, resources.GetString("buttonStartTrajectory.ToolTip1"));
            this.buttonStartTrajectory.UseVisualStyleBackColor = true;
            this.buttonStartTrajectory.Click += new System.EventHandler(this.buttonStartTrajectory_Click);
            // 
            // buttonStopTrajectory
            // 
            resources.ApplyResources(this.buttonStopTrajectory, "buttonStopTrajectory");
            this.buttonStopTrajectory.ImageList = this.PanelImageList;
            this.buttonStopTrajectory.Name = "buttonStopTrajectory";
            this.MainToolTip.SetToolTip(this.buttonStopTrajectory, resources.GetString("buttonStopTrajectory.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.buttonStopTrajectory, resources.GetString("buttonStopTrajectory.ToolTip1"));
            this.buttonStopTrajectory.UseVisualStyleBackColor = true;
            this.buttonStopTrajectory.Click += new System.EventHandler(this.buttonStopTrajectory_Click);
            // 
            // cameraControl
            // 
            resources.ApplyResources(this.cameraControl, "cameraControl");
            this.cameraControl.BackColor = System.Drawing.Color.DimGray;
            this.cameraControl.DirectShowLogFilepath = "";
            this.cameraControl.Name = "cameraControl";
            this.MainToolTip.SetToolTip(this.cameraControl, resources.GetString("cameraControl.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.cameraControl, resources.GetString("cameraControl.ToolTip1"));
            this.cameraControl.SizeChanged += new System.EventHandler(this.cameraControl_SizeChanged);
            this.cameraControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cameraControl_MouseDoubleClick);
            this.cameraControl.MouseCaptureChanged += new System.EventHandler(this.cameraControl_MouseCaptureChanged);
            this.cameraControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cameraControl_MouseDown);
            this.cameraControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cameraControl_MouseMove);
            // 
            // timerFireDelay
            // 
            this.timerFireDelay.Interval = 1000;
            this.timerFireDelay.Tick += new System.EventHandler(this.timerFireDelay_Tick);
            // 
            // MainUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.MinimumSize = new System.Drawing.Size(610, 500);
            this.Name = "MainUserControl";
            this.toolTipMessageBox.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.MainToolTip.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.Load += new System.EventHandler(this.MainUserControl_Load);
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.tableLayoutPanelBottom.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.panelVideo.ResumeLayout(false);
            this.panelFocus.ResumeLayout(false);
            this.tableFocus.ResumeLayout(false);
            this.tableFocus.PerformLayout();
            this.panelFireDelay.ResumeLayout(false);
            this.panelFireDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTrajectoryDelay)).EndInit();
            this.panelFireSpanTrajectory.ResumeLayout(false);
            this.panelFireSpanTrajectory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrajectorySpan)).EndInit();
            this.panelFireSpanZone.ResumeLayout(false);
            this.panelFireSpanZone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanY)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
