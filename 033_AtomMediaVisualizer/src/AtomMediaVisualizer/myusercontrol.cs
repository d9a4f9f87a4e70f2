/*
 * A picture-viewer control that pages through a filtered list of positions into a native picture
 * collection, with Source, Group and Name combo boxes, previous/next buttons, a timer-driven
 * slideshow, an info panel, and clipboard and file export. Navigation changes
 * m_iPictureCurrentFilteredIndex, hands it to FixPictureCurrentFilteredIndex, then redraws through
 * UpdatePictureFromDocumentStorage. Combo changes rebuild the filtered list through
 * RemakeFilteredIndexes unless m_bComboBoxesInternalChange is set. Options are read from and
 * written to an XML file under the startup folder's ini subfolder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using AtomNET;

namespace AtomMediaVisualizer
{
    public partial class MyUserControl : UserControl
    {
        /// <summary>
        /// Owns the image lists, tooltip and slideshow timer created with it, so Dispose releases
        /// them all together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.PictureBox pictureBoxMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottom;
        private System.Windows.Forms.Button buttonOriginal;
        private System.Windows.Forms.Label labelImageSize;
        private System.Windows.Forms.Button buttonClipboard;
        private System.Windows.Forms.Label labelImageScale;
        private System.Windows.Forms.ImageList imageListScales;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label label_NoImage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFilter;
        private System.Windows.Forms.ComboBox comboBoxName;
        private System.Windows.Forms.ComboBox comboBoxSource;
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPager;
        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Label labelIndex;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInfo;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.Label labelGroup;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.SaveFileDialog saveFileDialogExport;
        private System.Windows.Forms.ImageList imageListButtons22px;
        private System.Windows.Forms.Label labelPixelPosition;
        private System.Windows.Forms.Label labelPixelColor;
        private System.Windows.Forms.Label labelPixelIntensity;
        private System.Windows.Forms.ToolTip toolTipMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSlideshow;
        private System.Windows.Forms.Panel panelAutoplaySpeed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar trackBarSpeed;
        private System.Windows.Forms.CheckBox checkBoxSlideshow;
        private System.Windows.Forms.Timer timerSlideShow;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelShowInfo;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.CheckBox checkBoxShowInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.ImageList imageListButtons;

        /// <summary>
        /// Startup folder with a trailing backslash, so file names can be appended directly.
        /// </summary>
        public string sExePath = System.Windows.Forms.Application.StartupPath + '\\';
        public System.Globalization.NumberFormatInfo m_NumberProvider;

        public readonly TOptions m_Options = new TOptions();

        public bool m_bFormLoaded;
        public MiddleMan m_pMiddleMan;

        /// <summary>
        /// Native collection the filtered indexes point into; UpdateIndexLabel treats null as
        /// nothing loaded.
        /// </summary>
        unsafe public CItemForStorageCollection* m_pPicturesCollection;
        /// <summary>
        /// Holds positions into m_pPicturesCollection that pass the current combo box filters; the
        /// pager walks this list, not the collection itself.
        /// </summary>
        public List<int> m_vPicturesCollectionFilteredIndexes;

        /// <summary>
        /// Zero-based position inside m_vPicturesCollectionFilteredIndexes; the pager label shows
        /// it plus one.
        /// </summary>
        public int m_iPictureCurrentFilteredIndex;

        /// <summary>
        /// Distinct filter entries with counts, filled through ListNameTitlePair_CleverAdd so
        /// repeated names merge.
        /// </summary>
        public List<TNameTitlePair> m_ListSources = new List<TNameTitlePair>();
        public List<TNameTitlePair> m_ListGroups = new List<TNameTitlePair>();
        public List<TNameTitlePair> m_ListNames = new List<TNameTitlePair>();

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected bool m_bComboBoxesInternalChange = false; // false if user changed combo box; true - if we makes it

        /// <summary>
        /// Builds the layout: a five-row main table holding the toolbar in row 0, the filter combos
        /// in row 1, the picture panel in row 2, the pager in row 3 and the pixel and scale status
        /// strip in row 4, and wires every event handler. trackBarSpeed gets range 0 to 1000
        /// starting at 500, but the timer keeps its 300 ms interval until the first Scroll event.
        /// Layout is suspended while children are added so it runs once at the end.
        /// </summary>
        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyUserControl));
            this.imageListButtons = new ImageList(this.components);
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tableLayoutPanelShowInfo = new System.Windows.Forms.TableLayoutPanel();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.tableLayoutPanelInfo = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.labelSize = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelGroup = new System.Windows.Forms.Label();
            this.labelSource = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.checkBoxShowInfo = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelSlideshow = new System.Windows.Forms.TableLayoutPanel();
            this.panelAutoplaySpeed = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.trackBarSpeed = new System.Windows.Forms.TrackBar();
            this.checkBoxSlideshow = new System.Windows.Forms.CheckBox();
            this.label_NoImage = new System.Windows.Forms.Label();
            this.pictureBoxMain = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.labelImageSize = new System.Windows.Forms.Label();
            this.buttonOriginal = new System.Windows.Forms.Button();
            this.imageListScales = new ImageList(this.components);
            this.labelImageScale = new System.Windows.Forms.Label();
            this.labelPixelPosition = new System.Windows.Forms.Label();
            this.labelPixelColor = new System.Windows.Forms.Label();
            this.labelPixelIntensity = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonClipboard = new System.Windows.Forms.Button();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.tableLayoutPanelFilter = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxName = new System.Windows.Forms.ComboBox();
            this.comboBoxSource = new System.Windows.Forms.ComboBox();
            this.comboBoxGroup = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanelPager = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.imageListButtons22px = new ImageList(this.components);
            this.buttonNext = new System.Windows.Forms.Button();
            this.labelIndex = new System.Windows.Forms.Label();
            this.saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.timerSlideShow = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tableLayoutPanelShowInfo.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.tableLayoutPanelInfo.SuspendLayout();
            this.tableLayoutPanelSlideshow.SuspendLayout();
            this.panelAutoplaySpeed.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMain)).BeginInit();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanelFilter.SuspendLayout();
            this.tableLayoutPanelPager.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons.Images.SetKeyName(0, "options");
            this.imageListButtons.Images.SetKeyName(1, "fileexport");
            this.imageListButtons.Images.SetKeyName(2, "clipboard");
            // 
            // tableLayoutPanel_Main
            // 
            resources.ApplyResources(this.tableLayoutPanel_Main, "tableLayoutPanel_Main");
            this.tableLayoutPanel_Main.Controls.Add(this.panelMain, 0, 2);
            this.tableLayoutPanel_Main.Controls.Add(this.tableLayoutPanelBottom, 0, 4);
            this.tableLayoutPanel_Main.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.tableLayoutPanelFilter, 0, 1);
            this.tableLayoutPanel_Main.Controls.Add(this.tableLayoutPanelPager, 0, 3);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Controls.Add(this.tableLayoutPanelShowInfo);
            this.panelMain.Controls.Add(this.tableLayoutPanelSlideshow);
            this.panelMain.Controls.Add(this.label_NoImage);
            this.panelMain.Controls.Add(this.pictureBoxMain);
            this.panelMain.Name = "panelMain";
            // 
            // tableLayoutPanelShowInfo
            // 
            resources.ApplyResources(this.tableLayoutPanelShowInfo, "tableLayoutPanelShowInfo");
            this.tableLayoutPanelShowInfo.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelShowInfo.Controls.Add(this.panelInfo, 0, 0);
            this.tableLayoutPanelShowInfo.Controls.Add(this.checkBoxShowInfo, 0, 1);
            this.tableLayoutPanelShowInfo.Name = "tableLayoutPanelShowInfo";
            // 
            // panelInfo
            // 
            resources.ApplyResources(this.panelInfo, "panelInfo");
            this.tableLayoutPanelShowInfo.SetColumnSpan(this.panelInfo, 2);
            this.panelInfo.Controls.Add(this.tableLayoutPanelInfo);
            this.panelInfo.Name = "panelInfo";
            // 
            // tableLayoutPanelInfo
            // 
            resources.ApplyResources(this.tableLayoutPanelInfo, "tableLayoutPanelInfo");
            this.tableLayoutPanelInfo.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanelInfo.Controls.Add(this.label8, 0, 1);
            this.tableLayoutPanelInfo.Controls.Add(this.labelSize, 1, 2);
            this.tableLayoutPanelInfo.Controls.Add(this.label7, 0, 2);
            this.tableLayoutPanelInfo.Controls.Add(this.labelGroup, 1, 4);
            this.tableLayoutPanelInfo.Controls.Add(this.labelSource, 1, 3);
            this.tableLayoutPanelInfo.Controls.Add(this.label6, 0, 4);
            this.tableLayoutPanelInfo.Controls.Add(this.label5, 0, 3);
            this.tableLayoutPanelInfo.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxComment, 0, 5);
            this.tableLayoutPanelInfo.Controls.Add(this.labelDate, 1, 1);
            this.tableLayoutPanelInfo.Name = "tableLayoutPanelInfo";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTipMain.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // labelSize
            // 
            resources.ApplyResources(this.labelSize, "labelSize");
            this.labelSize.Name = "labelSize";
            this.toolTipMain.SetToolTip(this.labelSize, resources.GetString("labelSize.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTipMain.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // labelGroup
            // 
            resources.ApplyResources(this.labelGroup, "labelGroup");
            this.labelGroup.Name = "labelGroup";
            this.toolTipMain.SetToolTip(this.labelGroup, resources.GetString("labelGroup.ToolTip"));
            // 
            // labelSource
            // 
            resources.ApplyResources(this.labelSource, "labelSource");
            this.labelSource.Name = "labelSource";
            this.toolTipMain.SetToolTip(this.labelSource, resources.GetString("labelSource.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTipMain.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTipMain.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.BackColor = System.Drawing.SystemColors.HighlightText;
            this.tableLayoutPanelInfo.SetColumnSpan(this.labelName, 2);
            this.labelName.Name = "labelName";
            this.toolTipMain.SetToolTip(this.labelName, resources.GetString("labelName.ToolTip"));
            // 
            // textBoxComment
            // 
            resources.ApplyResources(this.textBoxComment, "textBoxComment");
            this.textBoxComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanelInfo.SetColumnSpan(this.textBoxComment, 2);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.ReadOnly = true;
            this.toolTipMain.SetToolTip(this.textBoxComment, resources.GetString("textBoxComment.ToolTip"));
            // 
            // labelDate
            // 
            resources.ApplyResources(this.labelDate, "labelDate");
            this.labelDate.Name = "labelDate";
            this.toolTipMain.SetToolTip(this.labelDate, resources.GetString("labelDate.ToolTip"));
            // 
            // checkBoxShowInfo
            // 
            resources.ApplyResources(this.checkBoxShowInfo, "checkBoxShowInfo");
            this.tableLayoutPanelShowInfo.SetColumnSpan(this.checkBoxShowInfo, 2);
            this.checkBoxShowInfo.Name = "checkBoxShowInfo";
            this.toolTipMain.SetToolTip(this.checkBoxShowInfo, resources.GetString("checkBoxShowInfo.ToolTip"));
            this.checkBoxShowInfo.UseVisualStyleBackColor = true;
            this.checkBoxShowInfo.CheckedChanged += new System.EventHandler(this.checkBoxShowInfo_CheckedChanged);
            // 
            // tableLayoutPanelSlideshow
            // 
            resources.ApplyResources(this.tableLayoutPanelSlideshow, "tableLayoutPanelSlideshow");
            this.tableLayoutPanelSlideshow.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelSlideshow.Controls.Add(this.panelAutoplaySpeed, 0, 0);
            this.tableLayoutPanelSlideshow.Controls.Add(this.checkBoxSlideshow, 1, 0);
            this.tableLayoutPanelSlideshow.Name = "tableLayoutPanelSlideshow";
            // 
            // panelAutoplaySpeed
            // 
            resources.ApplyResources(this.panelAutoplaySpeed, "panelAutoplaySpeed");
            this.panelAutoplaySpeed.Controls.Add(this.tableLayoutPanel4);
            this.panelAutoplaySpeed.Name = "panelAutoplaySpeed";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.trackBarSpeed, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // trackBarSpeed
            // 
            resources.ApplyResources(this.trackBarSpeed, "trackBarSpeed");
            this.trackBarSpeed.LargeChange = 200;
            this.trackBarSpeed.Maximum = 1000;
            this.trackBarSpeed.Name = "trackBarSpeed";
            this.trackBarSpeed.SmallChange = 50;
            this.trackBarSpeed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSpeed.Value = 500;
            this.trackBarSpeed.Scroll += new System.EventHandler(this.trackBarSpeed_Scroll);
            // 
            // checkBoxSlideshow
            // 
            resources.ApplyResources(this.checkBoxSlideshow, "checkBoxSlideshow");
            this.checkBoxSlideshow.Name = "checkBoxSlideshow";
            this.toolTipMain.SetToolTip(this.checkBoxSlideshow, resources.GetString("checkBoxSlideshow.ToolTip"));
            this.checkBoxSlideshow.UseVisualStyleBackColor = true;
            this.checkBoxSlideshow.CheckedChanged += new System.EventHandler(this.checkBoxSlideshow_CheckedChanged);
            // 
            // label_NoImage
            // 
            resources.ApplyResources(this.label_NoImage, "label_NoImage");
            this.label_NoImage.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label_NoImage.ForeColor = System.Drawing.SystemColors.Control;
            this.label_NoImage.Name = "label_NoImage";
            // 
            // pictureBoxMain
            // 
            resources.ApplyResources(this.pictureBoxMain, "pictureBoxMain");
            this.pictureBoxMain.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBoxMain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxMain.Name = "pictureBoxMain";
            this.pictureBoxMain.TabStop = false;
            this.pictureBoxMain.SizeChanged += new System.EventHandler(this.pictureBoxMain_SizeChanged);
            this.pictureBoxMain.Click += new System.EventHandler(this.pictureBoxMain_Click);
            this.pictureBoxMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMain_MouseMove);
            // 
            // tableLayoutPanelBottom
            // 
            resources.ApplyResources(this.tableLayoutPanelBottom, "tableLayoutPanelBottom");
            this.tableLayoutPanelBottom.Controls.Add(this.labelImageSize, 0, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.buttonOriginal, 6, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.labelImageScale, 1, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.labelPixelPosition, 5, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.labelPixelColor, 3, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.labelPixelIntensity, 4, 0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            // 
            // labelImageSize
            // 
            resources.ApplyResources(this.labelImageSize, "labelImageSize");
            this.labelImageSize.Name = "labelImageSize";
            // 
            // buttonOriginal
            // 
            resources.ApplyResources(this.buttonOriginal, "buttonOriginal");
            this.buttonOriginal.ImageList = this.imageListScales;
            this.buttonOriginal.Name = "buttonOriginal";
            this.buttonOriginal.UseVisualStyleBackColor = true;
            this.buttonOriginal.Click += new System.EventHandler(this.buttonOriginal_Click);
            // 
            // imageListScales
            // 
            this.imageListScales.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListScales.ImageStream")));
            this.imageListScales.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListScales.Images.SetKeyName(0, "orinigal");
            // 
            // labelImageScale
            // 
            resources.ApplyResources(this.labelImageScale, "labelImageScale");
            this.labelImageScale.Name = "labelImageScale";
            // 
            // labelPixelPosition
            // 
            resources.ApplyResources(this.labelPixelPosition, "labelPixelPosition");
            this.labelPixelPosition.Name = "labelPixelPosition";
            // 
            // labelPixelColor
            // 
            resources.ApplyResources(this.labelPixelColor, "labelPixelColor");
            this.labelPixelColor.BackColor = System.Drawing.Color.Red;
            this.labelPixelColor.Name = "labelPixelColor";
            // 
            // labelPixelIntensity
            // 
            resources.ApplyResources(this.labelPixelIntensity, "labelPixelIntensity");
            this.labelPixelIntensity.Name = "labelPixelIntensity";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.buttonClipboard, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonOptions, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonExport, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // buttonClipboard
            // 
            resources.ApplyResources(this.buttonClipboard, "buttonClipboard");
            this.buttonClipboard.ImageList = this.imageListButtons;
            this.buttonClipboard.Name = "buttonClipboard";
            this.buttonClipboard.UseVisualStyleBackColor = true;
            this.buttonClipboard.Click += new System.EventHandler(this.buttonClipboard_Click);
            // 
            // buttonOptions
            // 
            resources.ApplyResources(this.buttonOptions, "buttonOptions");
            this.buttonOptions.ImageList = this.imageListButtons;
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.UseVisualStyleBackColor = true;
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.ImageList = this.imageListButtons;
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // tableLayoutPanelFilter
            // 
            resources.ApplyResources(this.tableLayoutPanelFilter, "tableLayoutPanelFilter");
            this.tableLayoutPanelFilter.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanelFilter.Controls.Add(this.comboBoxName, 2, 0);
            this.tableLayoutPanelFilter.Controls.Add(this.comboBoxSource, 0, 0);
            this.tableLayoutPanelFilter.Controls.Add(this.comboBoxGroup, 1, 0);
            this.tableLayoutPanelFilter.Name = "tableLayoutPanelFilter";
            // 
            // comboBoxName
            // 
            resources.ApplyResources(this.comboBoxName, "comboBoxName");
            this.comboBoxName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxName.FormattingEnabled = true;
            this.comboBoxName.Name = "comboBoxName";
            this.comboBoxName.SelectedIndexChanged += new System.EventHandler(this.comboBoxName_SelectedIndexChanged);
            // 
            // comboBoxSource
            // 
            resources.ApplyResources(this.comboBoxSource, "comboBoxSource");
            this.comboBoxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSource.FormattingEnabled = true;
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxSource_SelectedIndexChanged);
            // 
            // comboBoxGroup
            // 
            resources.ApplyResources(this.comboBoxGroup, "comboBoxGroup");
            this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
            // 
            // tableLayoutPanelPager
            // 
            resources.ApplyResources(this.tableLayoutPanelPager, "tableLayoutPanelPager");
            this.tableLayoutPanelPager.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanelPager.Controls.Add(this.buttonPrev, 0, 0);
            this.tableLayoutPanelPager.Controls.Add(this.buttonNext, 2, 0);
            this.tableLayoutPanelPager.Controls.Add(this.labelIndex, 1, 0);
            this.tableLayoutPanelPager.Name = "tableLayoutPanelPager";
            // 
            // buttonPrev
            // 
            resources.ApplyResources(this.buttonPrev, "buttonPrev");
            this.buttonPrev.ImageList = this.imageListButtons22px;
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // imageListButtons22px
            // 
            this.imageListButtons22px.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons22px.ImageStream")));
            this.imageListButtons22px.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons22px.Images.SetKeyName(0, "prev");
            this.imageListButtons22px.Images.SetKeyName(1, "next");
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.ImageList = this.imageListButtons22px;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // labelIndex
            // 
            resources.ApplyResources(this.labelIndex, "labelIndex");
            this.labelIndex.Name = "labelIndex";
            // 
            // saveFileDialogExport
            // 
            this.saveFileDialogExport.DefaultExt = "jpeg";
            resources.ApplyResources(this.saveFileDialogExport, "saveFileDialogExport");
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.toolTipMain.SetToolTip(this.checkBox1, resources.GetString("checkBox1.ToolTip"));
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // timerSlideShow
            // 
            this.timerSlideShow.Interval = 300;
            this.timerSlideShow.Tick += new System.EventHandler(this.timerSlideShow_Tick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.trackBar1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Name = "panel1";
            // 
            // trackBar1
            // 
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.LargeChange = 200;
            this.trackBar1.Maximum = 1000;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.SmallChange = 50;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Value = 500;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // MyUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Name = "MyUserControl";
            this.Load += new System.EventHandler(this.MyUserControl_Load);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.tableLayoutPanelShowInfo.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.tableLayoutPanelInfo.ResumeLayout(false);
            this.tableLayoutPanelInfo.PerformLayout();
            this.tableLayoutPanelSlideshow.ResumeLayout(false);
            this.tableLayoutPanelSlideshow.PerformLayout();
            this.panelAutoplaySpeed.ResumeLayout(false);
            this.panelAutoplaySpeed.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMain)).EndInit();
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.tableLayoutPanelBottom.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanelFilter.ResumeLayout(false);
            this.tableLayoutPanelPager.ResumeLayout(false);
            this.tableLayoutPanelPager.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);

        }

        public bool ATOM_FormClosing()
        {
            return true;
        }

        private bool SaveOptions()
        {
            // Always returns true, whether or not the file was written.
            m_Options.SaveOptions(sExePath + "ini\\MediaVisualizer_options.xml");
            return true;
        }

        private bool LoadOptions()
        {
            m_Options.LoadOptions(sExePath + "ini\\MediaVisualizer_options.xml");
            return true;
        }

        private void MyUserControl_Load(object sender, EventArgs e)
        {
            // Keeps m_bFormLoaded false inside the designer so runtime-only logic stays off there.
            if (!DesignMode) {
                m_bFormLoaded = true;
            }
        }

        public void Options_UpdatePreviewFunction()
        {

        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
           
        }

        protected void DisposePictureBoxImage(Image image)
        {
            if (image != null) {
                image.Dispose();
            }
        }

        /// <summary>
        /// Merges by Name: if an entry with that Name exists, its NumberOf grows by the new pair's
        /// count and the pair itself is dropped. For example, a list holding ("A",3) plus ("A",2)
        /// ends as one ("A",5). Only the first match is updated, and a null list returns false with
        /// nothing added.
        /// </summary>
        protected bool ListNameTitlePair_CleverAdd(List<TNameTitlePair> list, TNameTitlePair pair)
        {
            if (list == null) {
                return false;
            }

            for (int i = 0; i < list.Count; i++) {
                if (list[i].Name == pair.Name) {
                    list[i].NumberOf += pair.NumberOf;
                    return true;
                }
            }

            list.Add(pair);
            return true;
        }

        /// <summary>
        /// Linear scan using ordinal, case-sensitive string equality; a null list counts as not
        /// containing the name.
        /// </summary>
        protected bool ListNameTitlePair_ContainsName(List<TNameTitlePair> list, string name)
        {
            if (list == null) {
                return false;
            }

            for (int i = 0; i < list.Count; i++) {
                if (list[i].Name == name) {
                    return true;
                }
            }

            return false;
        }

        private void buttonClipboard_Click(object sender, EventArgs e)
        {
            // Does nothing when no picture is shown.
            if (pictureBoxMain.Image != null ) {
                Clipboard.SetImage(pictureBoxMain.Image);
            }
        }


        private void UpdateScaleButtons()
        {

            // Highlighted means the picture is shown unscaled, centred.
            if (pictureBoxMain.SizeMode == PictureBoxSizeMode.CenterImage) {
                buttonOriginal.BackColor = System.Drawing.SystemColors.Highlight;
            } else {
                buttonOriginal.BackColor = System.Drawing.SystemColors.Control;
            }
        }

        private void buttonOriginal_Click(object sender, EventArgs e)
        {
            // Toggles between Zoom and CenterImage; any other mode switches to Zoom. The scale is
            // refreshed before the button highlight so both reflect the new mode.
            if (pictureBoxMain.SizeMode == PictureBoxSizeMode.Zoom) {
                pictureBoxMain.SizeMode = PictureBoxSizeMode.CenterImage;
            } else {
                pictureBoxMain.SizeMode = PictureBoxSizeMode.Zoom;
            }

            UpdatePictureScale();
            UpdateScaleButtons();
        }

        private void pictureBoxMain_SizeChanged(object sender, EventArgs e)
        {
            UpdatePictureScale();
        }

        private void pictureBoxMain_Click(object sender, EventArgs e)
        {
            // Clicking the picture advances like the Next button.
            buttonNext_Click(sender, e);
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            m_iPictureCurrentFilteredIndex++;
            FixPictureCurrentFilteredIndex();
            UpdatePictureFromDocumentStorage();
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            // Index 0 wraps to the last filtered entry; with an empty filtered list this gives -1,
            // which then goes to FixPictureCurrentFilteredIndex.
            if (m_iPictureCurrentFilteredIndex == 0) {
                m_iPictureCurrentFilteredIndex = m_vPicturesCollectionFilteredIndexes.Count - 1;
            } else if (m_iPictureCurrentFilteredIndex > 0) {
                m_iPictureCurrentFilteredIndex--;
            }

            FixPictureCurrentFilteredIndex();
            UpdatePictureFromDocumentStorage();
        }

        unsafe public void UpdateIndexLabel()
        {
            if (m_pPicturesCollection != null && pictureBoxMain.Image != null) {
                // Shows a one-based position over the filtered count, e.g. index 0 of 5 filtered
                // pictures gives "1 из 5".
                labelIndex.Text = (m_iPictureCurrentFilteredIndex + 1).ToString() + " из " + m_vPicturesCollectionFilteredIndexes.Count;
            } else {
                labelIndex.Text = "";
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (pictureBoxMain != null && pictureBoxMain.Image != null) {
                if (saveFileDialogExport.ShowDialog() == DialogResult.OK) {
                    // The file extension chosen in the dialog does not select the encoder;
                    // Image.Save with only a path uses the image's own format.
                    pictureBoxMain.Image.Save(saveFileDialogExport.FileName);
                }
            }
        }


        private void pictureBoxMain_MouseMove(object sender, MouseEventArgs e)
        {
            // e.Location is in picture box client coordinates, not image pixel coordinates.
            UpdatePixelInfoByMousePosition(e.Location);
        }


        private void comboBoxName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only user selections rebuild the filter; code that refills the combos sets the flag
            // first to avoid repeated rebuilds.
            if (m_bComboBoxesInternalChange == false) {
                 RemakeFilteredIndexes();
            }
        }

        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bComboBoxesInternalChange == false) {
                RemakeFilteredIndexes();
            }
        }

        private void comboBoxSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bComboBoxesInternalChange == false) {
                RemakeFilteredIndexes();
            }
        }

        private void trackBarSpeed_Scroll(object sender, EventArgs e)
        {
            // Maps the slider onto a 0.05 to 3 second interval on a log scale, so a higher value
            // gives a faster slideshow. With range 0 to 1000, zeroed is 12 and valZ is 1012: value
            // 1000 gives 0.05 s (50 ms), value 0 gives 3 s, and value 500 gives about 0.503 s (503
            // ms).
            double maxI = trackBarSpeed.Maximum;
            double minI = trackBarSpeed.Minimum;
            double valI = trackBarSpeed.Value;

            double deltaInterval = maxI - minI;

            // Offset of 1.2% of the range keeps the logarithm away from log10(0) at the slider's
            // minimum.
            double zeroed = deltaInterval * 1.2 / 100;

            double valZ = zeroed + deltaInterval;

            double valP = (Math.Log10(valZ) - Math.Log10(zeroed + valI)) / (Math.Log10(valZ) - Math.Log10(zeroed)) * (3 - 0.05) + 0.05;

            timerSlideShow.Interval = (int)(valP * 1000);
        }

        private void checkBoxSlideshow_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSlideshow.Checked) {
                // Width is restored before showing because hiding sets it to 0; the timer runs
                // only while the box is checked.
                panelAutoplaySpeed.Width = 290;
                panelAutoplaySpeed.Visible = true;
                timerSlideShow.Enabled = true;
            } else {
                panelAutoplaySpeed.Visible = false;
                panelAutoplaySpeed.Width = 0;
                timerSlideShow.Enabled = false;
            }
                

        }

        private void checkBoxShowInfo_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxShowInfo.Checked) {
                // Restores a fixed 260 by 160 size that hiding set to zero.
                panelInfo.Width = 260;
                panelInfo.Height = 160;
                panelInfo.Visible = true;
            } else {
                panelInfo.Visible = false;
                panelInfo.Width = 0;
                panelInfo.Height = 0;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
    }
}
