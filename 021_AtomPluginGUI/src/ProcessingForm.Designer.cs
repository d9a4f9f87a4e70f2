namespace AtomPluginGUI
{
	partial class ProcessingForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessingForm));
			this.tableMain = new System.Windows.Forms.TableLayoutPanel();
			this.buttonOKNormal = new System.Windows.Forms.Button();
			this.imageListMain22 = new System.Windows.Forms.ImageList(this.components);
			this.tableResultViaEMailSuccess = new System.Windows.Forms.TableLayoutPanel();
			this.label5 = new System.Windows.Forms.Label();
			this.tableResultToServerSuccess = new System.Windows.Forms.TableLayoutPanel();
			this.label4 = new System.Windows.Forms.Label();
			this.tableResultError = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxResultErrorMessage = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tableResultCancelled = new System.Windows.Forms.TableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelProgressMessage = new System.Windows.Forms.Label();
			this.progressBarMain = new System.Windows.Forms.ProgressBar();
			this.buttonStop = new System.Windows.Forms.Button();
			this.tableResultToDiskSuccess = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxSendToDiskLocation = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonSendToDiskBrowseLocation = new System.Windows.Forms.Button();
			this.backgroundWorkerProcessing = new System.ComponentModel.BackgroundWorker();
			this.tableBorder = new System.Windows.Forms.TableLayoutPanel();
			this.tableMain.SuspendLayout();
			this.tableResultViaEMailSuccess.SuspendLayout();
			this.tableResultToServerSuccess.SuspendLayout();
			this.tableResultError.SuspendLayout();
			this.tableResultCancelled.SuspendLayout();
			this.tableResultToDiskSuccess.SuspendLayout();
			this.tableBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableMain
			// 
			this.tableMain.AutoSize = true;
			this.tableMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableMain.BackColor = System.Drawing.SystemColors.Control;
			this.tableMain.ColumnCount = 1;
			this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableMain.Controls.Add(this.buttonOKNormal, 0, 11);
			this.tableMain.Controls.Add(this.tableResultViaEMailSuccess, 0, 6);
			this.tableMain.Controls.Add(this.tableResultToServerSuccess, 0, 5);
			this.tableMain.Controls.Add(this.tableResultError, 0, 4);
			this.tableMain.Controls.Add(this.tableResultCancelled, 0, 2);
			this.tableMain.Controls.Add(this.buttonOK, 0, 10);
			this.tableMain.Controls.Add(this.labelProgressMessage, 0, 1);
			this.tableMain.Controls.Add(this.progressBarMain, 0, 8);
			this.tableMain.Controls.Add(this.buttonStop, 0, 9);
			this.tableMain.Controls.Add(this.tableResultToDiskSuccess, 0, 3);
			this.tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableMain.Location = new System.Drawing.Point(5, 5);
			this.tableMain.Margin = new System.Windows.Forms.Padding(4);
			this.tableMain.Name = "tableMain";
			this.tableMain.Padding = new System.Windows.Forms.Padding(8);
			this.tableMain.RowCount = 12;
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableMain.Size = new System.Drawing.Size(350, 230);
			this.tableMain.TabIndex = 0;
			// 
			// buttonOKNormal
			// 
			this.buttonOKNormal.AutoSize = true;
			this.buttonOKNormal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonOKNormal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonOKNormal.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonOKNormal.ImageKey = "dialog-ok-normal";
			this.buttonOKNormal.ImageList = this.imageListMain22;
			this.buttonOKNormal.Location = new System.Drawing.Point(11, 177);
			this.buttonOKNormal.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.buttonOKNormal.MinimumSize = new System.Drawing.Size(0, 42);
			this.buttonOKNormal.Name = "buttonOKNormal";
			this.buttonOKNormal.Padding = new System.Windows.Forms.Padding(4);
			this.buttonOKNormal.Size = new System.Drawing.Size(328, 42);
			this.buttonOKNormal.TabIndex = 2;
			this.buttonOKNormal.Text = "OK";
			this.buttonOKNormal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonOKNormal.UseVisualStyleBackColor = true;
			this.buttonOKNormal.Visible = false;
			this.buttonOKNormal.Click += new System.EventHandler(this.buttonOKNormal_Click);
			// 
			// imageListMain22
			// 
			this.imageListMain22.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain22.ImageStream")));
			this.imageListMain22.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListMain22.Images.SetKeyName(0, "dir-open");
			this.imageListMain22.Images.SetKeyName(1, "dialog-cancel");
			this.imageListMain22.Images.SetKeyName(2, "dialog-ok-normal");
			this.imageListMain22.Images.SetKeyName(3, "dialog-ok-good");
			this.imageListMain22.Images.SetKeyName(4, "process-stop");
			this.imageListMain22.Images.SetKeyName(5, "dialog-cancel-blue");
			this.imageListMain22.Images.SetKeyName(6, "process-stop-blue");
			// 
			// tableResultViaEMailSuccess
			// 
			this.tableResultViaEMailSuccess.AutoSize = true;
			this.tableResultViaEMailSuccess.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableResultViaEMailSuccess.ColumnCount = 1;
			this.tableResultViaEMailSuccess.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableResultViaEMailSuccess.Controls.Add(this.label5, 0, 0);
			this.tableResultViaEMailSuccess.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableResultViaEMailSuccess.Location = new System.Drawing.Point(8, 163);
			this.tableResultViaEMailSuccess.Margin = new System.Windows.Forms.Padding(0);
			this.tableResultViaEMailSuccess.Name = "tableResultViaEMailSuccess";
			this.tableResultViaEMailSuccess.RowCount = 1;
			this.tableResultViaEMailSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableResultViaEMailSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableResultViaEMailSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableResultViaEMailSuccess.Size = new System.Drawing.Size(334, 40);
			this.tableResultViaEMailSuccess.TabIndex = 9;
			this.tableResultViaEMailSuccess.Visible = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label5.ForeColor = System.Drawing.Color.Green;
			this.label5.Location = new System.Drawing.Point(5, 0);
			this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(324, 40);
			this.label5.TabIndex = 0;
			this.label5.Text = "Данные переданы почтовому \r\nклиенту в системе по-умолчанию";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tableResultToServerSuccess
			// 
			this.tableResultToServerSuccess.AutoSize = true;
			this.tableResultToServerSuccess.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableResultToServerSuccess.ColumnCount = 1;
			this.tableResultToServerSuccess.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableResultToServerSuccess.Controls.Add(this.label4, 0, 0);
			this.tableResultToServerSuccess.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableResultToServerSuccess.Location = new System.Drawing.Point(8, 123);
			this.tableResultToServerSuccess.Margin = new System.Windows.Forms.Padding(0);
			this.tableResultToServerSuccess.Name = "tableResultToServerSuccess";
			this.tableResultToServerSuccess.RowCount = 1;
			this.tableResultToServerSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableResultToServerSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableResultToServerSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableResultToServerSuccess.Size = new System.Drawing.Size(334, 40);
			this.tableResultToServerSuccess.TabIndex = 4;
			this.tableResultToServerSuccess.Visible = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label4.ForeColor = System.Drawing.Color.Green;
			this.label4.Location = new System.Drawing.Point(5, 0);
			this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(324, 40);
			this.label4.TabIndex = 0;
			this.label4.Text = "Данные успешно \r\nотправлены на сервер";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tableResultError
			// 
			this.tableResultError.AutoSize = true;
			this.tableResultError.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableResultError.ColumnCount = 1;
			this.tableResultError.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableResultError.Controls.Add(this.textBoxResultErrorMessage, 0, 1);
			this.tableResultError.Controls.Add(this.label3, 0, 0);
			this.tableResultError.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableResultError.Location = new System.Drawing.Point(8, 7);
			this.tableResultError.Margin = new System.Windows.Forms.Padding(0);
			this.tableResultError.Name = "tableResultError";
			this.tableResultError.RowCount = 2;
			this.tableResultError.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableResultError.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableResultError.Size = new System.Drawing.Size(334, 116);
			this.tableResultError.TabIndex = 7;
			this.tableResultError.Visible = false;
			// 
			// textBoxResultErrorMessage
			// 
			this.textBoxResultErrorMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxResultErrorMessage.Location = new System.Drawing.Point(3, 23);
			this.textBoxResultErrorMessage.MinimumSize = new System.Drawing.Size(4, 90);
			this.textBoxResultErrorMessage.Multiline = true;
			this.textBoxResultErrorMessage.Name = "textBoxResultErrorMessage";
			this.textBoxResultErrorMessage.ReadOnly = true;
			this.textBoxResultErrorMessage.Size = new System.Drawing.Size(328, 90);
			this.textBoxResultErrorMessage.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label3.ForeColor = System.Drawing.Color.OrangeRed;
			this.label3.Location = new System.Drawing.Point(5, 0);
			this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(324, 20);
			this.label3.TabIndex = 1;
			this.label3.Text = "Произошла ошибка:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tableResultCancelled
			// 
			this.tableResultCancelled.AutoSize = true;
			this.tableResultCancelled.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableResultCancelled.ColumnCount = 1;
			this.tableResultCancelled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableResultCancelled.Controls.Add(this.label2, 0, 0);
			this.tableResultCancelled.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableResultCancelled.Location = new System.Drawing.Point(8, -154);
			this.tableResultCancelled.Margin = new System.Windows.Forms.Padding(0);
			this.tableResultCancelled.Name = "tableResultCancelled";
			this.tableResultCancelled.RowCount = 1;
			this.tableResultCancelled.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableResultCancelled.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableResultCancelled.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableResultCancelled.Size = new System.Drawing.Size(334, 40);
			this.tableResultCancelled.TabIndex = 6;
			this.tableResultCancelled.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label2.ForeColor = System.Drawing.Color.DarkOrange;
			this.label2.Location = new System.Drawing.Point(5, 0);
			this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(324, 40);
			this.label2.TabIndex = 0;
			this.label2.Text = "Процесс был прерван\r\nпользователем";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonOK
			// 
			this.buttonOK.AutoSize = true;
			this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonOK.ImageKey = "dialog-ok-good";
			this.buttonOK.ImageList = this.imageListMain22;
			this.buttonOK.Location = new System.Drawing.Point(11, 120);
			this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.buttonOK.MinimumSize = new System.Drawing.Size(0, 42);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Padding = new System.Windows.Forms.Padding(4);
			this.buttonOK.Size = new System.Drawing.Size(328, 42);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Visible = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelProgressMessage
			// 
			this.labelProgressMessage.AutoSize = true;
			this.labelProgressMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelProgressMessage.Location = new System.Drawing.Point(13, -174);
			this.labelProgressMessage.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelProgressMessage.Name = "labelProgressMessage";
			this.labelProgressMessage.Size = new System.Drawing.Size(324, 20);
			this.labelProgressMessage.TabIndex = 8;
			this.labelProgressMessage.Text = "Идёт отправка";
			this.labelProgressMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBarMain
			// 
			this.progressBarMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBarMain.Location = new System.Drawing.Point(11, 24);
			this.progressBarMain.Name = "progressBarMain";
			this.progressBarMain.Size = new System.Drawing.Size(328, 24);
			this.progressBarMain.Step = 1;
			this.progressBarMain.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBarMain.TabIndex = 3;
			// 
			// buttonStop
			// 
			this.buttonStop.AutoSize = true;
			this.buttonStop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonStop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonStop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonStop.ImageKey = "process-stop-blue";
			this.buttonStop.ImageList = this.imageListMain22;
			this.buttonStop.Location = new System.Drawing.Point(11, 63);
			this.buttonStop.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.buttonStop.MinimumSize = new System.Drawing.Size(0, 42);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Padding = new System.Windows.Forms.Padding(4);
			this.buttonStop.Size = new System.Drawing.Size(328, 42);
			this.buttonStop.TabIndex = 0;
			this.buttonStop.Text = "Прервать";
			this.buttonStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonStop.UseVisualStyleBackColor = true;
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
			// 
			// tableResultToDiskSuccess
			// 
			this.tableResultToDiskSuccess.AutoSize = true;
			this.tableResultToDiskSuccess.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableResultToDiskSuccess.ColumnCount = 1;
			this.tableResultToDiskSuccess.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableResultToDiskSuccess.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableResultToDiskSuccess.Controls.Add(this.textBoxSendToDiskLocation, 0, 1);
			this.tableResultToDiskSuccess.Controls.Add(this.label1, 0, 0);
			this.tableResultToDiskSuccess.Controls.Add(this.buttonSendToDiskBrowseLocation, 0, 2);
			this.tableResultToDiskSuccess.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableResultToDiskSuccess.Location = new System.Drawing.Point(8, -114);
			this.tableResultToDiskSuccess.Margin = new System.Windows.Forms.Padding(0);
			this.tableResultToDiskSuccess.Name = "tableResultToDiskSuccess";
			this.tableResultToDiskSuccess.RowCount = 3;
			this.tableResultToDiskSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableResultToDiskSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableResultToDiskSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableResultToDiskSuccess.Size = new System.Drawing.Size(334, 121);
			this.tableResultToDiskSuccess.TabIndex = 5;
			this.tableResultToDiskSuccess.Visible = false;
			// 
			// textBoxSendToDiskLocation
			// 
			this.textBoxSendToDiskLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSendToDiskLocation.Location = new System.Drawing.Point(3, 43);
			this.textBoxSendToDiskLocation.Name = "textBoxSendToDiskLocation";
			this.textBoxSendToDiskLocation.ReadOnly = true;
			this.textBoxSendToDiskLocation.Size = new System.Drawing.Size(328, 27);
			this.textBoxSendToDiskLocation.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label1.ForeColor = System.Drawing.Color.Green;
			this.label1.Location = new System.Drawing.Point(5, 0);
			this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(324, 40);
			this.label1.TabIndex = 2;
			this.label1.Text = "Отчёт успешно скопирован \r\nв директорию:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonSendToDiskBrowseLocation
			// 
			this.buttonSendToDiskBrowseLocation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonSendToDiskBrowseLocation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonSendToDiskBrowseLocation.ImageKey = "dir-open";
			this.buttonSendToDiskBrowseLocation.ImageList = this.imageListMain22;
			this.buttonSendToDiskBrowseLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSendToDiskBrowseLocation.Location = new System.Drawing.Point(3, 76);
			this.buttonSendToDiskBrowseLocation.MinimumSize = new System.Drawing.Size(140, 32);
			this.buttonSendToDiskBrowseLocation.Name = "buttonSendToDiskBrowseLocation";
			this.buttonSendToDiskBrowseLocation.Size = new System.Drawing.Size(328, 42);
			this.buttonSendToDiskBrowseLocation.TabIndex = 1;
			this.buttonSendToDiskBrowseLocation.Text = " Открыть в проводнике";
			this.buttonSendToDiskBrowseLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSendToDiskBrowseLocation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonSendToDiskBrowseLocation.UseVisualStyleBackColor = true;
			this.buttonSendToDiskBrowseLocation.Click += new System.EventHandler(this.buttonSendToDiskBrowseLocation_Click);
			// 
			// backgroundWorkerProcessing
			// 
			this.backgroundWorkerProcessing.WorkerReportsProgress = true;
			this.backgroundWorkerProcessing.WorkerSupportsCancellation = true;
			this.backgroundWorkerProcessing.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerProcessing_DoWork);
			this.backgroundWorkerProcessing.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerProcessing_ProgressChanged);
			this.backgroundWorkerProcessing.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerProcessing_RunWorkerCompleted);
			// 
			// tableBorder
			// 
			this.tableBorder.AutoSize = true;
			this.tableBorder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableBorder.BackColor = System.Drawing.Color.DarkBlue;
			this.tableBorder.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableBorder.ColumnCount = 1;
			this.tableBorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableBorder.Controls.Add(this.tableMain, 0, 0);
			this.tableBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableBorder.Location = new System.Drawing.Point(0, 0);
			this.tableBorder.Margin = new System.Windows.Forms.Padding(0);
			this.tableBorder.Name = "tableBorder";
			this.tableBorder.RowCount = 1;
			this.tableBorder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableBorder.Size = new System.Drawing.Size(360, 240);
			this.tableBorder.TabIndex = 2;
			// 
			// ProcessingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(360, 240);
			this.ControlBox = false;
			this.Controls.Add(this.tableBorder);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(360, 240);
			this.Name = "ProcessingForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Обработка запроса";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProcessingForm_FormClosing);
			this.Load += new System.EventHandler(this.ProcessingForm_Load);
			this.tableMain.ResumeLayout(false);
			this.tableMain.PerformLayout();
			this.tableResultViaEMailSuccess.ResumeLayout(false);
			this.tableResultViaEMailSuccess.PerformLayout();
			this.tableResultToServerSuccess.ResumeLayout(false);
			this.tableResultToServerSuccess.PerformLayout();
			this.tableResultError.ResumeLayout(false);
			this.tableResultError.PerformLayout();
			this.tableResultCancelled.ResumeLayout(false);
			this.tableResultCancelled.PerformLayout();
			this.tableResultToDiskSuccess.ResumeLayout(false);
			this.tableResultToDiskSuccess.PerformLayout();
			this.tableBorder.ResumeLayout(false);
			this.tableBorder.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableMain;
		private System.Windows.Forms.Label labelProgressMessage;
		private System.Windows.Forms.Button buttonStop;
		private System.Windows.Forms.ProgressBar progressBarMain;
		private System.ComponentModel.BackgroundWorker backgroundWorkerProcessing;
		private System.Windows.Forms.TableLayoutPanel tableBorder;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.TableLayoutPanel tableResultToDiskSuccess;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonSendToDiskBrowseLocation;
		private System.Windows.Forms.TextBox textBoxSendToDiskLocation;
		private System.Windows.Forms.ImageList imageListMain22;
		private System.Windows.Forms.TableLayoutPanel tableResultCancelled;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TableLayoutPanel tableResultError;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxResultErrorMessage;
		private System.Windows.Forms.TableLayoutPanel tableResultViaEMailSuccess;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TableLayoutPanel tableResultToServerSuccess;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonOKNormal;
	}
}
