using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProbeChangerGUI
{
    public partial class CarouselControl
    {
        private IContainer components;
        private Panel panelCarousel;
        private Label markTop2;
        private Label markTop12;
        private Label markTop1;
        private Label markTop11;
        private Label markTop3;
        private Label markTop6;
        private Label markTop8;
        private Label markTop7;
        private Label markTop9;
        private Label markTop5;
        private Label markTop10;
        private Label markTop4;
        private Label mark2;
        private Label mark36;
        private Label mark3;
        private Label mark35;
        private Label mark4;
        private Label mark34;
        private Label mark5;
        private Label mark33;
        private Label mark6;
        private Label mark32;
        private Label mark7;
        private Label mark31;
        private Label mark8;
        private Label mark30;
        private Label mark9;
        private Label mark29;
        private Label mark1;
        private Label mark18;
        private Label mark20;
        private Label mark17;
        private Label mark21;
        private Label mark16;
        private Label mark22;
        private Label mark15;
        private Label mark23;
        private Label mark14;
        private Label mark24;
        private Label mark13;
        private Label mark25;
        private Label mark12;
        private Label mark26;
        private Label mark11;
        private Label mark27;
        private Label mark10;
        private Label mark28;
        private Label mark19;
        private PictureBox pictureBoxCircle;
        private ToolTip toolTipMarks;
        private ContextMenuStrip menuMarks;
        private ToolStripMenuItem toolStripMenuItemSkipElectrode;
        private ToolStripSeparator toolStripSeparator0;
        private ToolStripMenuItem toolStripMenuItemCancel;
        private ToolStripMenuItem toolStripMenuItemSkipProbe;
        private ToolStripMenuItem toolStripMenuItemMoveToPut;
        private ToolStripMenuItem toolStripMenuItemMoveToBurn;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemMarkPlaced;
        private ToolStripSeparator toolStripSeparator2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeMark(ComponentResourceManager resources, Label mark, string name, EventHandler click)
        {
            mark.BackColor = Color.FromArgb(255, 192, 128);
            mark.BorderStyle = BorderStyle.FixedSingle;
            mark.ContextMenuStrip = this.menuMarks;
            mark.Cursor = Cursors.Hand;
            resources.ApplyResources(mark, name);
            mark.ForeColor = Color.FromArgb(192, 64, 0);
            mark.Name = name;
            mark.Click += click;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CarouselControl));
            this.panelCarousel = new Panel();
            this.menuMarks = new ContextMenuStrip(this.components);
            this.toolStripMenuItemSkipElectrode = new ToolStripMenuItem();
            this.toolStripMenuItemSkipProbe = new ToolStripMenuItem();
            this.toolStripSeparator0 = new ToolStripSeparator();
            this.toolStripMenuItemMoveToBurn = new ToolStripMenuItem();
            this.toolStripMenuItemMoveToPut = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripMenuItemMarkPlaced = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripMenuItemCancel = new ToolStripMenuItem();
            this.markTop1 = new Label();
            this.markTop2 = new Label();
            this.markTop3 = new Label();
            this.markTop4 = new Label();
            this.markTop5 = new Label();
            this.markTop6 = new Label();
            this.markTop7 = new Label();
            this.markTop8 = new Label();
            this.markTop9 = new Label();
            this.markTop10 = new Label();
            this.markTop11 = new Label();
            this.markTop12 = new Label();
            this.mark1 = new Label();
            this.mark2 = new Label();
            this.mark3 = new Label();
            this.mark4 = new Label();
            this.mark5 = new Label();
            this.mark6 = new Label();
            this.mark7 = new Label();
            this.mark8 = new Label();
            this.mark9 = new Label();
            this.mark10 = new Label();
            this.mark11 = new Label();
            this.mark12 = new Label();
            this.mark13 = new Label();
            this.mark14 = new Label();
            this.mark15 = new Label();
            this.mark16 = new Label();
            this.mark17 = new Label();
            this.mark18 = new Label();
            this.mark19 = new Label();
            this.mark20 = new Label();
            this.mark21 = new Label();
            this.mark22 = new Label();
            this.mark23 = new Label();
            this.mark24 = new Label();
            this.mark25 = new Label();
            this.mark26 = new Label();
            this.mark27 = new Label();
            this.mark28 = new Label();
            this.mark29 = new Label();
            this.mark30 = new Label();
            this.mark31 = new Label();
            this.mark32 = new Label();
            this.mark33 = new Label();
            this.mark34 = new Label();
            this.mark35 = new Label();
            this.mark36 = new Label();
            this.pictureBoxCircle = new PictureBox();
            this.toolTipMarks = new ToolTip(this.components);
            this.panelCarousel.SuspendLayout();
            this.menuMarks.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxCircle)).BeginInit();
            this.SuspendLayout();

            // panelCarousel
            this.panelCarousel.Controls.AddRange(new Control[]
            {
                this.markTop2, this.markTop12, this.markTop1, this.markTop11, this.markTop3, this.markTop6,
                this.markTop8, this.markTop7, this.markTop9, this.markTop5, this.markTop10, this.markTop4,
                this.mark2, this.mark36, this.mark3, this.mark35, this.mark4, this.mark34,
                this.mark5, this.mark33, this.mark6, this.mark32, this.mark7, this.mark31,
                this.mark8, this.mark30, this.mark9, this.mark29, this.mark1, this.mark18,
                this.mark20, this.mark17, this.mark21, this.mark16, this.mark22, this.mark15,
                this.mark23, this.mark14, this.mark24, this.mark13, this.mark25, this.mark12,
                this.mark26, this.mark11, this.mark27, this.mark10, this.mark28, this.mark19,
                this.pictureBoxCircle
            });
            resources.ApplyResources(this.panelCarousel, "panelCarousel");
            this.panelCarousel.Name = "panelCarousel";

            // menuMarks
            this.menuMarks.ImageScalingSize = new Size(20, 20);
            this.menuMarks.Items.AddRange(new ToolStripItem[]
            {
                this.toolStripMenuItemSkipElectrode,
                this.toolStripMenuItemSkipProbe,
                this.toolStripSeparator0,
                this.toolStripMenuItemMoveToBurn,
                this.toolStripMenuItemMoveToPut,
                this.toolStripSeparator1,
                this.toolStripMenuItemMarkPlaced,
                this.toolStripSeparator2,
                this.toolStripMenuItemCancel
            });
            this.menuMarks.Name = "menuMarks";
            resources.ApplyResources(this.menuMarks, "menuMarks");
            this.menuMarks.Opening += new CancelEventHandler(this.menuMarks_Opening);

            // toolStripMenuItemSkipElectrode
            this.toolStripMenuItemSkipElectrode.CheckOnClick = true;
            this.toolStripMenuItemSkipElectrode.Name = "toolStripMenuItemSkipElectrode";
            resources.ApplyResources(this.toolStripMenuItemSkipElectrode, "toolStripMenuItemSkipElectrode");
            this.toolStripMenuItemSkipElectrode.Click += new EventHandler(this.toolStripMenuItemSkipElectrode_Click);

            // toolStripMenuItemSkipProbe
            this.toolStripMenuItemSkipProbe.Name = "toolStripMenuItemSkipProbe";
            resources.ApplyResources(this.toolStripMenuItemSkipProbe, "toolStripMenuItemSkipProbe");
            this.toolStripMenuItemSkipProbe.Click += new EventHandler(this.toolStripMenuItemSkipProbe_Click);

            // toolStripSeparator0
            this.toolStripSeparator0.Name = "toolStripSeparator0";
            resources.ApplyResources(this.toolStripSeparator0, "toolStripSeparator0");

            // toolStripMenuItemMoveToBurn
            this.toolStripMenuItemMoveToBurn.Name = "toolStripMenuItemMoveToBurn";
            resources.ApplyResources(this.toolStripMenuItemMoveToBurn, "toolStripMenuItemMoveToBurn");
            this.toolStripMenuItemMoveToBurn.Click += new EventHandler(this.toolStripMenuItemMoveToBurn_Click);

            // toolStripMenuItemMoveToPut
            this.toolStripMenuItemMoveToPut.Name = "toolStripMenuItemMoveToPut";
            resources.ApplyResources(this.toolStripMenuItemMoveToPut, "toolStripMenuItemMoveToPut");
            this.toolStripMenuItemMoveToPut.Click += new EventHandler(this.toolStripMenuItemMoveToPut_Click);

            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");

            // toolStripMenuItemMarkPlaced
            this.toolStripMenuItemMarkPlaced.CheckOnClick = true;
            this.toolStripMenuItemMarkPlaced.Name = "toolStripMenuItemMarkPlaced";
            resources.ApplyResources(this.toolStripMenuItemMarkPlaced, "toolStripMenuItemMarkPlaced");
            this.toolStripMenuItemMarkPlaced.Click += new EventHandler(this.toolStripMenuItemMarkPlaced_Click);

            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");

            // toolStripMenuItemCancel
            this.toolStripMenuItemCancel.Name = "toolStripMenuItemCancel";
            resources.ApplyResources(this.toolStripMenuItemCancel, "toolStripMenuItemCancel");

            // top marks
            InitializeMark(resources, this.markTop2, "markTop2", this.markTop_Click);
            InitializeMark(resources, this.markTop12, "markTop12", this.markTop_Click);
            InitializeMark(resources, this.markTop1, "markTop1", this.markTop_Click);
            InitializeMark(resources, this.markTop11, "markTop11", this.markTop_Click);
            InitializeMark(resources, this.markTop3, "markTop3", this.markTop_Click);
            InitializeMark(resources, this.markTop6, "markTop6", this.markTop_Click);
            InitializeMark(resources, this.markTop8, "markTop8", this.markTop_Click);
            InitializeMark(resources, this.markTop7, "markTop7", this.markTop_Click);
            InitializeMark(resources, this.markTop9, "markTop9", this.markTop_Click);
            InitializeMark(resources, this.markTop5, "markTop5", this.markTop_Click);
            InitializeMark(resources, this.markTop10, "markTop10", this.markTop_Click);
            InitializeMark(resources, this.markTop4, "markTop4", this.markTop_Click);

            // bottom marks
            InitializeMark(resources, this.mark2, "mark2", this.markBottom_Click);
            InitializeMark(resources, this.mark36, "mark36", this.markBottom_Click);
            InitializeMark(resources, this.mark3, "mark3", this.markBottom_Click);
            InitializeMark(resources, this.mark35, "mark35", this.markBottom_Click);
            InitializeMark(resources, this.mark4, "mark4", this.markBottom_Click);
            InitializeMark(resources, this.mark34, "mark34", this.markBottom_Click);
            InitializeMark(resources, this.mark5, "mark5", this.markBottom_Click);
            InitializeMark(resources, this.mark33, "mark33", this.markBottom_Click);
            InitializeMark(resources, this.mark6, "mark6", this.markBottom_Click);
            InitializeMark(resources, this.mark32, "mark32", this.markBottom_Click);
            InitializeMark(resources, this.mark7, "mark7", this.markBottom_Click);
            InitializeMark(resources, this.mark31, "mark31", this.markBottom_Click);
            InitializeMark(resources, this.mark8, "mark8", this.markBottom_Click);
            InitializeMark(resources, this.mark30, "mark30", this.markBottom_Click);
            InitializeMark(resources, this.mark9, "mark9", this.markBottom_Click);
            InitializeMark(resources, this.mark29, "mark29", this.markBottom_Click);
            InitializeMark(resources, this.mark1, "mark1", this.markBottom_Click);
            InitializeMark(resources, this.mark18, "mark18", this.markBottom_Click);
            InitializeMark(resources, this.mark20, "mark20", this.markBottom_Click);
            InitializeMark(resources, this.mark17, "mark17", this.markBottom_Click);
            InitializeMark(resources, this.mark21, "mark21", this.markBottom_Click);
            InitializeMark(resources, this.mark16, "mark16", this.markBottom_Click);
            InitializeMark(resources, this.mark22, "mark22", this.markBottom_Click);
            InitializeMark(resources, this.mark15, "mark15", this.markBottom_Click);
            InitializeMark(resources, this.mark23, "mark23", this.markBottom_Click);
            InitializeMark(resources, this.mark14, "mark14", this.markBottom_Click);
            InitializeMark(resources, this.mark24, "mark24", this.markBottom_Click);
            InitializeMark(resources, this.mark13, "mark13", this.markBottom_Click);
            InitializeMark(resources, this.mark25, "mark25", this.markBottom_Click);
            InitializeMark(resources, this.mark12, "mark12", this.markBottom_Click);
            InitializeMark(resources, this.mark26, "mark26", this.markBottom_Click);
            InitializeMark(resources, this.mark11, "mark11", this.markBottom_Click);
            InitializeMark(resources, this.mark27, "mark27", this.markBottom_Click);
            InitializeMark(resources, this.mark10, "mark10", this.markBottom_Click);
            InitializeMark(resources, this.mark28, "mark28", this.markBottom_Click);
            InitializeMark(resources, this.mark19, "mark19", this.markBottom_Click);

            // pictureBoxCircle
            this.pictureBoxCircle.BackColor = Color.FromArgb(121, 130, 139);
            resources.ApplyResources(this.pictureBoxCircle, "pictureBoxCircle");
            this.pictureBoxCircle.Name = "pictureBoxCircle";
            this.pictureBoxCircle.TabStop = false;
            this.pictureBoxCircle.Click += new EventHandler(this.pictureBoxCircle_Click);

            // toolTipMarks
            this.toolTipMarks.Active = false;
            this.toolTipMarks.AutomaticDelay = 2000;
            this.toolTipMarks.AutoPopDelay = 20000000;
            this.toolTipMarks.InitialDelay = 2000;
            this.toolTipMarks.ReshowDelay = 2000;

            // CarouselControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelCarousel);
            this.Name = "CarouselControl";
            this.panelCarousel.ResumeLayout(false);
            this.menuMarks.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxCircle)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
