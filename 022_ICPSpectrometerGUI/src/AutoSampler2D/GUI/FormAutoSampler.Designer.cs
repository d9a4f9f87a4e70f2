namespace Autosampler2D.GUI
{
  partial class FormAutoSampler
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoSampler));
      this.tableMain = new System.Windows.Forms.TableLayoutPanel();
      this.tableStatus = new System.Windows.Forms.TableLayoutPanel();
      this.labelStatus = new System.Windows.Forms.Label();
      this.tableManualControl = new System.Windows.Forms.TableLayoutPanel();
      this.buttonPumpStartForward = new System.Windows.Forms.Button();
      this.imageListMainButtons = new System.Windows.Forms.ImageList(this.components);
      this.buttonPumpStop = new System.Windows.Forms.Button();
      this.buttonPumpStartBack = new System.Windows.Forms.Button();
      this.buttonMoveDown = new System.Windows.Forms.Button();
      this.buttonMoveUp = new System.Windows.Forms.Button();
      this.rackFieldControl = new RackFieldControl.RackFieldControl();
      this.tableErrorNotConnected = new System.Windows.Forms.TableLayoutPanel();
      this.buttonConnect = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.tableErrorNoStatus = new System.Windows.Forms.TableLayoutPanel();
      this.label2 = new System.Windows.Forms.Label();
      this.tableErrorNotCalibrated = new System.Windows.Forms.TableLayoutPanel();
      this.label3 = new System.Windows.Forms.Label();
      this.buttonCalibrate = new System.Windows.Forms.Button();
      this.imagesMain = new System.Windows.Forms.ImageList(this.components);
      this.tableMain.SuspendLayout();
      this.tableStatus.SuspendLayout();
      this.tableManualControl.SuspendLayout();
      this.tableErrorNotConnected.SuspendLayout();
      this.tableErrorNoStatus.SuspendLayout();
      this.tableErrorNotCalibrated.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableMain
      // 
      this.tableMain.AutoSize = true;
      this.tableMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableMain.ColumnCount = 1;
      this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableMain.Controls.Add(this.tableStatus, 0, 1);
      this.tableMain.Controls.Add(this.rackFieldControl, 0, 0);
      this.tableMain.Controls.Add(this.tableErrorNotConnected, 0, 2);
      this.tableMain.Controls.Add(this.tableErrorNoStatus, 0, 3);
      this.tableMain.Controls.Add(this.tableErrorNotCalibrated, 0, 4);
      this.tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableMain.Location = new System.Drawing.Point(0, 0);
      this.tableMain.Margin = new System.Windows.Forms.Padding(0);
      this.tableMain.Name = "tableMain";
      this.tableMain.RowCount = 5;
      this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableMain.Size = new System.Drawing.Size(382, 427);
      this.tableMain.TabIndex = 0;
      // 
      // tableStatus
      // 
      this.tableStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.tableStatus.ColumnCount = 2;
      this.tableStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableStatus.Controls.Add(this.labelStatus, 0, 0);
      this.tableStatus.Controls.Add(this.tableManualControl, 1, 0);
      this.tableStatus.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableStatus.Location = new System.Drawing.Point(0, 227);
      this.tableStatus.Margin = new System.Windows.Forms.Padding(0);
      this.tableStatus.MinimumSize = new System.Drawing.Size(0, 50);
      this.tableStatus.Name = "tableStatus";
      this.tableStatus.RowCount = 1;
      this.tableStatus.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableStatus.Size = new System.Drawing.Size(382, 50);
      this.tableStatus.TabIndex = 18;
      // 
      // labelStatus
      // 
      this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelStatus.ForeColor = System.Drawing.Color.Green;
      this.labelStatus.Location = new System.Drawing.Point(3, 0);
      this.labelStatus.Name = "labelStatus";
      this.labelStatus.Size = new System.Drawing.Size(121, 50);
      this.labelStatus.TabIndex = 12;
      this.labelStatus.Text = "Готов";
      this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // tableManualControl
      // 
      this.tableManualControl.AutoSize = true;
      this.tableManualControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableManualControl.ColumnCount = 5;
      this.tableManualControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableManualControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableManualControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableManualControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableManualControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableManualControl.Controls.Add(this.buttonPumpStartForward, 4, 0);
      this.tableManualControl.Controls.Add(this.buttonPumpStop, 3, 0);
      this.tableManualControl.Controls.Add(this.buttonPumpStartBack, 2, 0);
      this.tableManualControl.Controls.Add(this.buttonMoveDown, 1, 0);
      this.tableManualControl.Controls.Add(this.buttonMoveUp, 0, 0);
      this.tableManualControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableManualControl.Location = new System.Drawing.Point(127, 0);
      this.tableManualControl.Margin = new System.Windows.Forms.Padding(0);
      this.tableManualControl.Name = "tableManualControl";
      this.tableManualControl.RowCount = 1;
      this.tableManualControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableManualControl.Size = new System.Drawing.Size(255, 50);
      this.tableManualControl.TabIndex = 16;
      // 
      // buttonPumpStartForward
      // 
      this.buttonPumpStartForward.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonPumpStartForward.ImageKey = "forward";
      this.buttonPumpStartForward.ImageList = this.imageListMainButtons;
      this.buttonPumpStartForward.Location = new System.Drawing.Point(208, 3);
      this.buttonPumpStartForward.Name = "buttonPumpStartForward";
      this.buttonPumpStartForward.Text = "►";
      this.buttonPumpStartForward.Size = new System.Drawing.Size(44, 44);
      this.buttonPumpStartForward.TabIndex = 18;
      this.buttonPumpStartForward.UseVisualStyleBackColor = true;
      this.buttonPumpStartForward.Click += new System.EventHandler(this.buttonPumpStartForward_Click);
      // 
      // imageListMainButtons
      // 
      this.imageListMainButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMainButtons.ImageStream")));
      this.imageListMainButtons.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListMainButtons.Images.SetKeyName(0, "pause");
      this.imageListMainButtons.Images.SetKeyName(1, "backward");
      this.imageListMainButtons.Images.SetKeyName(2, "forward");
      this.imageListMainButtons.Images.SetKeyName(3, "connect");
      this.imageListMainButtons.Images.SetKeyName(4, "disconnect");
      this.imageListMainButtons.Images.SetKeyName(5, "calibrate");
      this.imageListMainButtons.Images.SetKeyName(6, "arrow-down-double");
      this.imageListMainButtons.Images.SetKeyName(7, "arrow-up-double");
      this.imageListMainButtons.Images.SetKeyName(8, "edit-clear-list");
      this.imageListMainButtons.Images.SetKeyName(9, "edit-copy");
      this.imageListMainButtons.Images.SetKeyName(10, "visible");
      this.imageListMainButtons.Images.SetKeyName(11, "read");
      this.imageListMainButtons.Images.SetKeyName(12, "write");
      this.imageListMainButtons.Images.SetKeyName(13, "run");
      this.imageListMainButtons.Images.SetKeyName(14, "network-connect");
      this.imageListMainButtons.Images.SetKeyName(15, "network-disconnect");
      this.imageListMainButtons.Images.SetKeyName(16, "transform-scale");
      this.imageListMainButtons.Images.SetKeyName(17, "zoom-fit-best");
      // 
      // buttonPumpStop
      // 
      this.buttonPumpStop.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonPumpStop.ImageKey = "pause";
      this.buttonPumpStop.ImageList = this.imageListMainButtons;
      this.buttonPumpStop.Location = new System.Drawing.Point(158, 3);
      this.buttonPumpStop.Name = "buttonPumpStop";
      this.buttonPumpStop.Text = "■";
      this.buttonPumpStop.Size = new System.Drawing.Size(44, 44);
      this.buttonPumpStop.TabIndex = 17;
      this.buttonPumpStop.UseVisualStyleBackColor = true;
      this.buttonPumpStop.Click += new System.EventHandler(this.buttonPumpStop_Click);
      // 
      // buttonPumpStartBack
      // 
      this.buttonPumpStartBack.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonPumpStartBack.ImageKey = "backward";
      this.buttonPumpStartBack.ImageList = this.imageListMainButtons;
      this.buttonPumpStartBack.Location = new System.Drawing.Point(108, 3);
      this.buttonPumpStartBack.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
      this.buttonPumpStartBack.Name = "buttonPumpStartBack";
      this.buttonPumpStartBack.Text = "◄";
      this.buttonPumpStartBack.Size = new System.Drawing.Size(44, 44);
      this.buttonPumpStartBack.TabIndex = 16;
      this.buttonPumpStartBack.UseVisualStyleBackColor = true;
      this.buttonPumpStartBack.Click += new System.EventHandler(this.buttonPumpStartBack_Click);
      // 
      // buttonMoveDown
      // 
      this.buttonMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonMoveDown.ImageKey = "arrow-down-double";
      this.buttonMoveDown.ImageList = this.imageListMainButtons;
      this.buttonMoveDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.buttonMoveDown.Location = new System.Drawing.Point(51, 4);
      this.buttonMoveDown.MinimumSize = new System.Drawing.Size(38, 38);
      this.buttonMoveDown.Name = "buttonMoveDown";
      this.buttonMoveDown.Text = "▼";
      this.buttonMoveDown.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
      this.buttonMoveDown.Size = new System.Drawing.Size(42, 42);
      this.buttonMoveDown.TabIndex = 15;
      this.buttonMoveDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonMoveDown.UseVisualStyleBackColor = true;
      this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
      // 
      // buttonMoveUp
      // 
      this.buttonMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonMoveUp.ImageKey = "arrow-up-double";
      this.buttonMoveUp.ImageList = this.imageListMainButtons;
      this.buttonMoveUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.buttonMoveUp.Location = new System.Drawing.Point(3, 4);
      this.buttonMoveUp.MinimumSize = new System.Drawing.Size(38, 38);
      this.buttonMoveUp.Name = "buttonMoveUp";
      this.buttonMoveUp.Text = "▲";
      this.buttonMoveUp.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
      this.buttonMoveUp.Size = new System.Drawing.Size(42, 42);
      this.buttonMoveUp.TabIndex = 14;
      this.buttonMoveUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonMoveUp.UseVisualStyleBackColor = true;
      this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
      // 
      // rackFieldControl
      // 
      this.rackFieldControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.rackFieldControl.Location = new System.Drawing.Point(3, 3);
      this.rackFieldControl.Name = "rackFieldControl";
      this.rackFieldControl.Size = new System.Drawing.Size(376, 221);
      this.rackFieldControl.TabIndex = 17;
      this.rackFieldControl.SelectionChanged += new System.EventHandler(this.rackFieldControl_SelectionChanged);
      this.rackFieldControl.TubesSettingsChanged += new System.EventHandler(this.rackFieldControl_TubesSettingsChanged);
      this.rackFieldControl.MoveOrderChanged += new System.EventHandler(this.rackFieldControl_MoveOrderChanged);
      this.rackFieldControl.MoveToTubeCommand += new AutoSampler2D.MoveToTubeCommandHandler(this.rackFieldControl_MoveToTubeCommand);
      // 
      // tableErrorNotConnected
      // 
      this.tableErrorNotConnected.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableErrorNotConnected.BackColor = System.Drawing.Color.LightCoral;
      this.tableErrorNotConnected.ColumnCount = 2;
      this.tableErrorNotConnected.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableErrorNotConnected.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableErrorNotConnected.Controls.Add(this.buttonConnect, 1, 0);
      this.tableErrorNotConnected.Controls.Add(this.label1, 0, 0);
      this.tableErrorNotConnected.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableErrorNotConnected.Location = new System.Drawing.Point(0, 277);
      this.tableErrorNotConnected.Margin = new System.Windows.Forms.Padding(0);
      this.tableErrorNotConnected.MinimumSize = new System.Drawing.Size(0, 50);
      this.tableErrorNotConnected.Name = "tableErrorNotConnected";
      this.tableErrorNotConnected.RowCount = 1;
      this.tableErrorNotConnected.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableErrorNotConnected.Size = new System.Drawing.Size(382, 50);
      this.tableErrorNotConnected.TabIndex = 16;
      this.tableErrorNotConnected.Visible = false;
      // 
      // buttonConnect
      // 
      this.buttonConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonConnect.AutoSize = true;
      this.buttonConnect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonConnect.ImageKey = "network-connect";
      this.buttonConnect.ImageList = this.imageListMainButtons;
      this.buttonConnect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.buttonConnect.Location = new System.Drawing.Point(202, 3);
      this.buttonConnect.MinimumSize = new System.Drawing.Size(80, 44);
      this.buttonConnect.Name = "buttonConnect";
      this.buttonConnect.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
      this.buttonConnect.Size = new System.Drawing.Size(177, 44);
      this.buttonConnect.TabIndex = 13;
      this.buttonConnect.Text = "Подключиться";
      this.buttonConnect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonConnect.UseVisualStyleBackColor = true;
      this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label1.ForeColor = System.Drawing.Color.DarkRed;
      this.label1.Location = new System.Drawing.Point(3, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(193, 50);
      this.label1.TabIndex = 12;
      this.label1.Text = "Автосэмплер не подключен";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // tableErrorNoStatus
      // 
      this.tableErrorNoStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableErrorNoStatus.BackColor = System.Drawing.Color.PeachPuff;
      this.tableErrorNoStatus.ColumnCount = 1;
      this.tableErrorNoStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableErrorNoStatus.Controls.Add(this.label2, 0, 0);
      this.tableErrorNoStatus.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableErrorNoStatus.Location = new System.Drawing.Point(0, 327);
      this.tableErrorNoStatus.Margin = new System.Windows.Forms.Padding(0);
      this.tableErrorNoStatus.MinimumSize = new System.Drawing.Size(0, 50);
      this.tableErrorNoStatus.Name = "tableErrorNoStatus";
      this.tableErrorNoStatus.RowCount = 1;
      this.tableErrorNoStatus.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableErrorNoStatus.Size = new System.Drawing.Size(382, 50);
      this.tableErrorNoStatus.TabIndex = 15;
      this.tableErrorNoStatus.Visible = false;
      // 
      // label2
      // 
      this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label2.ForeColor = System.Drawing.Color.DarkRed;
      this.label2.Location = new System.Drawing.Point(3, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(376, 50);
      this.label2.TabIndex = 12;
      this.label2.Text = "Нет связи с прибором";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // tableErrorNotCalibrated
      // 
      this.tableErrorNotCalibrated.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableErrorNotCalibrated.BackColor = System.Drawing.Color.Moccasin;
      this.tableErrorNotCalibrated.ColumnCount = 2;
      this.tableErrorNotCalibrated.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableErrorNotCalibrated.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableErrorNotCalibrated.Controls.Add(this.label3, 0, 0);
      this.tableErrorNotCalibrated.Controls.Add(this.buttonCalibrate, 1, 0);
      this.tableErrorNotCalibrated.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableErrorNotCalibrated.Location = new System.Drawing.Point(0, 377);
      this.tableErrorNotCalibrated.Margin = new System.Windows.Forms.Padding(0);
      this.tableErrorNotCalibrated.MinimumSize = new System.Drawing.Size(0, 50);
      this.tableErrorNotCalibrated.Name = "tableErrorNotCalibrated";
      this.tableErrorNotCalibrated.RowCount = 1;
      this.tableErrorNotCalibrated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableErrorNotCalibrated.Size = new System.Drawing.Size(382, 50);
      this.tableErrorNotCalibrated.TabIndex = 14;
      this.tableErrorNotCalibrated.Visible = false;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label3.Location = new System.Drawing.Point(3, 0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(187, 50);
      this.label3.TabIndex = 12;
      this.label3.Text = "Прибор не откалиброван";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // buttonCalibrate
      // 
      this.buttonCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCalibrate.AutoSize = true;
      this.buttonCalibrate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonCalibrate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonCalibrate.ImageKey = "transform-scale";
      this.buttonCalibrate.ImageList = this.imageListMainButtons;
      this.buttonCalibrate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.buttonCalibrate.Location = new System.Drawing.Point(196, 3);
      this.buttonCalibrate.MinimumSize = new System.Drawing.Size(30, 44);
      this.buttonCalibrate.Name = "buttonCalibrate";
      this.buttonCalibrate.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
      this.buttonCalibrate.Size = new System.Drawing.Size(183, 44);
      this.buttonCalibrate.TabIndex = 12;
      this.buttonCalibrate.Text = "Откалибровать";
      this.buttonCalibrate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonCalibrate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonCalibrate.UseVisualStyleBackColor = true;
      this.buttonCalibrate.Click += new System.EventHandler(this.buttonCalibrate_Click);
      // 
      // imagesMain
      // 
      this.imagesMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagesMain.ImageStream")));
      this.imagesMain.TransparentColor = System.Drawing.Color.Transparent;
      this.imagesMain.Images.SetKeyName(0, "configure");
      this.imagesMain.Images.SetKeyName(1, "edit");
      this.imagesMain.Images.SetKeyName(2, "edit_add");
      this.imagesMain.Images.SetKeyName(3, "edit_add_blank");
      this.imagesMain.Images.SetKeyName(4, "edit_remove");
      this.imagesMain.Images.SetKeyName(5, "exit");
      this.imagesMain.Images.SetKeyName(6, "cancel");
      this.imagesMain.Images.SetKeyName(7, "stop");
      this.imagesMain.Images.SetKeyName(8, "up");
      this.imagesMain.Images.SetKeyName(9, "down");
      this.imagesMain.Images.SetKeyName(10, "lamp_off");
      this.imagesMain.Images.SetKeyName(11, "lamp_on");
      this.imagesMain.Images.SetKeyName(12, "toggle_debug");
      this.imagesMain.Images.SetKeyName(13, "forward");
      this.imagesMain.Images.SetKeyName(14, "fileclose");
      this.imagesMain.Images.SetKeyName(15, "filenew");
      this.imagesMain.Images.SetKeyName(16, "fileopen");
      this.imagesMain.Images.SetKeyName(17, "filesave");
      this.imagesMain.Images.SetKeyName(18, "filesaveas");
      this.imagesMain.Images.SetKeyName(19, "edit");
      this.imagesMain.Images.SetKeyName(20, "back");
      this.imagesMain.Images.SetKeyName(21, "next");
      this.imagesMain.Images.SetKeyName(22, "ok");
      this.imagesMain.Images.SetKeyName(23, "7days.png");
      this.imagesMain.Images.SetKeyName(24, "appointment.png");
      this.imagesMain.Images.SetKeyName(25, "view_text.png");
      this.imagesMain.Images.SetKeyName(26, "network-connect");
      this.imagesMain.Images.SetKeyName(27, "network-disconnect");
      // 
      // FormAutoSampler
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.ClientSize = new System.Drawing.Size(382, 427);
      this.Controls.Add(this.tableMain);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(400, 160);
      this.Name = "FormAutoSampler";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "Автосэмплер";
      this.tableMain.ResumeLayout(false);
      this.tableStatus.ResumeLayout(false);
      this.tableStatus.PerformLayout();
      this.tableManualControl.ResumeLayout(false);
      this.tableErrorNotConnected.ResumeLayout(false);
      this.tableErrorNotConnected.PerformLayout();
      this.tableErrorNoStatus.ResumeLayout(false);
      this.tableErrorNotCalibrated.ResumeLayout(false);
      this.tableErrorNotCalibrated.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.TableLayoutPanel tableMain;
    private System.Windows.Forms.ImageList imagesMain;
    private System.Windows.Forms.TableLayoutPanel tableErrorNotCalibrated;
    private System.Windows.Forms.Button buttonCalibrate;
    private RackFieldControl.RackFieldControl rackFieldControl;
    private System.Windows.Forms.TableLayoutPanel tableErrorNotConnected;
    private System.Windows.Forms.Button buttonConnect;
    private System.Windows.Forms.TableLayoutPanel tableErrorNoStatus;
    private System.Windows.Forms.TableLayoutPanel tableStatus;
    private System.Windows.Forms.Label labelStatus;
    private System.Windows.Forms.Button buttonMoveDown;
    private System.Windows.Forms.Button buttonMoveUp;
    private System.Windows.Forms.TableLayoutPanel tableManualControl;
    private System.Windows.Forms.Button buttonPumpStartForward;
    private System.Windows.Forms.ImageList imageListMainButtons;
    private System.Windows.Forms.Button buttonPumpStop;
    private System.Windows.Forms.Button buttonPumpStartBack;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
  }
}
