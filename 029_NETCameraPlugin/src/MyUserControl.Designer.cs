namespace NET_CameraPlugin
{
    partial class MyUserControl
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
        protected void InitializeComponent()
        {
                        this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyUserControl));
                        this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
                        this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
                        this.buttonOptions = new System.Windows.Forms.Button();
                        this.pictureBoxDisplay = new System.Windows.Forms.PictureBox();
                        this.panelVideo = new System.Windows.Forms.Panel();
                        this.buttonUnZoom = new System.Windows.Forms.Button();
                        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
                        this.panelButtons = new System.Windows.Forms.Panel();
                        this.buttonClipboard = new System.Windows.Forms.Button();
                        this.textBoxImagesTitle = new RichControlLibrary.TextBoxPrompt();
                        this.timerSnapShotMaker = new System.Windows.Forms.Timer(this.components);
                        this.timerSnapShotStarter = new System.Windows.Forms.Timer(this.components);
                        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisplay)).BeginInit();
                        this.panelVideo.SuspendLayout();
                        this.tableLayoutPanelMain.SuspendLayout();
                        this.panelButtons.SuspendLayout();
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
                        this.PanelImageList.Images.SetKeyName(6, "ruler");
                        this.PanelImageList.Images.SetKeyName(7, "stop");
                        this.PanelImageList.Images.SetKeyName(8, "take_picture");
                        this.PanelImageList.Images.SetKeyName(9, "copy");
                        // 
                        // buttonOptions
                        // 
                        resources.ApplyResources(this.buttonOptions, "buttonOptions");
                        this.buttonOptions.ImageList = this.PanelImageList;
                        this.buttonOptions.Name = "buttonOptions";
                        this.MainToolTip.SetToolTip(this.buttonOptions, resources.GetString("buttonOptions.ToolTip"));
                        this.buttonOptions.UseVisualStyleBackColor = true;
                        this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
                        // 
                        // pictureBoxDisplay
                        // 
                        resources.ApplyResources(this.pictureBoxDisplay, "pictureBoxDisplay");
                        this.pictureBoxDisplay.BackColor = System.Drawing.Color.DimGray;
                        this.pictureBoxDisplay.Name = "pictureBoxDisplay";
                        this.pictureBoxDisplay.TabStop = false;
                        this.pictureBoxDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDisplay_MouseDown);
                        this.pictureBoxDisplay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDisplay_MouseMove);
                        this.pictureBoxDisplay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDisplay_MouseUp);
                        // 
                        // panelVideo
                        // 
                        resources.ApplyResources(this.panelVideo, "panelVideo");
                        this.panelVideo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        this.panelVideo.Controls.Add(this.buttonUnZoom);
                        this.panelVideo.Controls.Add(this.pictureBoxDisplay);
                        this.panelVideo.Name = "panelVideo";
                        // 
                        // buttonUnZoom
                        // 
                        resources.ApplyResources(this.buttonUnZoom, "buttonUnZoom");
                        this.buttonUnZoom.Name = "buttonUnZoom";
                        this.buttonUnZoom.UseVisualStyleBackColor = true;
                        this.buttonUnZoom.Click += new System.EventHandler(this.buttonUnZoom_Click);
                        // 
                        // tableLayoutPanelMain
                        // 
                        resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
                        this.tableLayoutPanelMain.Controls.Add(this.panelVideo, 0, 1);
                        this.tableLayoutPanelMain.Controls.Add(this.panelButtons, 0, 0);
                        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
                        // 
                        // panelButtons
                        // 
                        resources.ApplyResources(this.panelButtons, "panelButtons");
                        this.panelButtons.Controls.Add(this.buttonClipboard);
                        this.panelButtons.Controls.Add(this.textBoxImagesTitle);
                        this.panelButtons.Controls.Add(this.buttonOptions);
                        this.panelButtons.Name = "panelButtons";
                        // 
                        // buttonClipboard
                        // 
                        resources.ApplyResources(this.buttonClipboard, "buttonClipboard");
                        this.buttonClipboard.ImageList = this.PanelImageList;
                        this.buttonClipboard.Name = "buttonClipboard";
                        this.buttonClipboard.UseVisualStyleBackColor = true;
                        this.buttonClipboard.Click += new System.EventHandler(this.buttonClipboard_Click);
                        // 
                        // textBoxImagesTitle
                        // 
                        resources.ApplyResources(this.textBoxImagesTitle, "textBoxImagesTitle");
                        this.textBoxImagesTitle.ForeColor = System.Drawing.SystemColors.GrayText;
                        this.textBoxImagesTitle.Name = "textBoxImagesTitle";
                        this.textBoxImagesTitle.ValueText = "";
                        this.textBoxImagesTitle.ValueTextChanged += new System.EventHandler(this.textBoxImagesTitle_ValueTextChanged);
                        // 
                        // timerSnapShotMaker
                        // 
                        this.timerSnapShotMaker.Tick += new System.EventHandler(this.timerSnapShotMaker_Tick);
                        // 
                        // timerSnapShotStarter
                        // 
                        this.timerSnapShotStarter.Interval = 50;
                        this.timerSnapShotStarter.Tick += new System.EventHandler(this.timerSnapShotStarter_Tick);
                        // 
                        // MyUserControl
                        // 
                        resources.ApplyResources(this, "$this");
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.Controls.Add(this.tableLayoutPanelMain);
                        this.Name = "MyUserControl";
                        this.Load += new System.EventHandler(this.MyUserControl_Load);
                        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisplay)).EndInit();
                        this.panelVideo.ResumeLayout(false);
                        this.panelVideo.PerformLayout();
                        this.tableLayoutPanelMain.ResumeLayout(false);
                        this.tableLayoutPanelMain.PerformLayout();
                        this.panelButtons.ResumeLayout(false);
                        this.panelButtons.PerformLayout();
                        this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ImageList PanelImageList;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Windows.Forms.PictureBox pictureBoxDisplay;
        private System.Windows.Forms.Panel panelVideo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonOptions;
        private System.Windows.Forms.Timer timerSnapShotMaker;
        private System.Windows.Forms.Timer timerSnapShotStarter;
        private RichControlLibrary.TextBoxPrompt textBoxImagesTitle;
        private System.Windows.Forms.Button buttonUnZoom;
        private System.Windows.Forms.Button buttonClipboard;
    }
}
