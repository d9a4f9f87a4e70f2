using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ICPSpectrometerGUI
{
	partial class MovingForm
	{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MovingForm));
			this.tableMain = new System.Windows.Forms.TableLayoutPanel();
			this.labelProgressMessage = new System.Windows.Forms.Label();
			this.progressBarMain = new System.Windows.Forms.ProgressBar();
			this.buttonStop = new System.Windows.Forms.Button();
			this.imageListMain22 = new System.Windows.Forms.ImageList(this.components);
			this.backgroundWorkerProcessing = new System.ComponentModel.BackgroundWorker();
			this.tableBorder = new System.Windows.Forms.TableLayoutPanel();
			this.tableMain.SuspendLayout();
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
			this.tableMain.Controls.Add(this.labelProgressMessage, 0, 1);
			this.tableMain.Controls.Add(this.progressBarMain, 0, 3);
			this.tableMain.Controls.Add(this.buttonStop, 0, 4);
			this.tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableMain.Location = new System.Drawing.Point(5, 5);
			this.tableMain.Margin = new System.Windows.Forms.Padding(4);
			this.tableMain.Name = "tableMain";
			this.tableMain.Padding = new System.Windows.Forms.Padding(8);
			this.tableMain.RowCount = 5;
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableMain.Size = new System.Drawing.Size(301, 216);
			this.tableMain.TabIndex = 0;
			// 
			// labelProgressMessage
			// 
			this.labelProgressMessage.AutoSize = true;
			this.labelProgressMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelProgressMessage.Location = new System.Drawing.Point(13, 36);
			this.labelProgressMessage.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelProgressMessage.Name = "labelProgressMessage";
			this.labelProgressMessage.Size = new System.Drawing.Size(275, 40);
			this.labelProgressMessage.TabIndex = 0;
			this.labelProgressMessage.Text = "Идёт перемещение зеркала\r\nв заданное положение";
			this.labelProgressMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBarMain
			// 
			this.progressBarMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBarMain.Location = new System.Drawing.Point(11, 107);
			this.progressBarMain.MarqueeAnimationSpeed = 30;
			this.progressBarMain.Name = "progressBarMain";
			this.progressBarMain.Size = new System.Drawing.Size(279, 24);
			this.progressBarMain.Step = 1;
			this.progressBarMain.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBarMain.TabIndex = 1;
			// 
			// buttonStop
			// 
			this.buttonStop.AutoSize = true;
			this.buttonStop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonStop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonStop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonStop.ImageKey = "process-stop-blue";
			this.buttonStop.ImageList = this.imageListMain22;
			this.buttonStop.Location = new System.Drawing.Point(11, 146);
			this.buttonStop.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.buttonStop.MinimumSize = new System.Drawing.Size(0, 42);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Padding = new System.Windows.Forms.Padding(4);
			this.buttonStop.Size = new System.Drawing.Size(279, 59);
			this.buttonStop.TabIndex = 2;
			this.buttonStop.Text = "Прервать ожидание и \r\nостановить измерение";
			this.buttonStop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonStop.UseVisualStyleBackColor = true;
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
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
			this.tableBorder.Size = new System.Drawing.Size(311, 226);
			this.tableBorder.TabIndex = 0;
			// 
			// MovingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(311, 226);
			this.ControlBox = false;
			this.Controls.Add(this.tableBorder);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(311, 226);
			this.Name = "MovingForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Обработка запроса";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MovingForm_FormClosing);
			this.Load += new System.EventHandler(this.MovingForm_Load);
			this.tableMain.ResumeLayout(false);
			this.tableMain.PerformLayout();
			this.tableBorder.ResumeLayout(false);
			this.tableBorder.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableMain;
		private System.Windows.Forms.Label labelProgressMessage;
		private System.Windows.Forms.Button buttonStop;
		private System.ComponentModel.BackgroundWorker backgroundWorkerProcessing;
		private System.Windows.Forms.TableLayoutPanel tableBorder;
		private System.Windows.Forms.ImageList imageListMain22;
		private System.Windows.Forms.ProgressBar progressBarMain;

		/// <summary>
		/// Объяект, хранящий результат, сгенерированный бэкграундным обработчиком
		/// </summary>
		public MovingFormBackgroundWorkerResult Result { get; private set; }
		

		private volatile bool Working;

		/// <summary>
		/// Время ожидания приведения внутренних переменных прибора к ожидаемым значениям
		/// </summary>
		private readonly TimeSpan WaitingTimeout = TimeSpan.FromSeconds(20);

		/// <summary>
		/// Интервал выполнения проверок
		/// </summary>
		private readonly TimeSpan PollingTime = TimeSpan.FromMilliseconds(100);

		/// <summary>
		/// Положение зеркала, до которого нужно дотянуть
		/// </summary>
		private int targetPosition;
	}
}
