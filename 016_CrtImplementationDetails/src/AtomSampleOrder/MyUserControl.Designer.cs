using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AtomNET;


namespace AtomSampleOrder
{
    /// <summary> 
    /// Summary description for MyUserControl.
    /// </summary>
    public partial class MyUserControl : System.Windows.Forms.UserControl
    {
        private TableLayoutPanel MainLayoutPanel;
        private DataGridView dataGridViewList;
        private DataGridViewImageColumn ColumnIcon;
        private DataGridViewTextBoxColumn ColumnSample;
        private DataGridViewTextBoxColumn ColumnParallels;
        private Label labelNoSamples;

        private void DisposeComponents()
        {
            IContainer container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        public string sExePath;
        private Panel panelSamples;
        public NumberFormatInfo m_NumberProvider;
        public MiddleMan m_pMiddleMan;
        public readonly TOptions m_Options;
        public OptionsForm m_pOptionsForm;
        public bool m_bRefillOnProbeChanged;
        public bool m_bFormLoaded;
        private int additionalVerticalMargin;
        private ImageList imageListIcon48;
        private ImageList imageListIcon32;
        private ImageList imageListIcon16;
        // Required designer variable.
        private IContainer components;
        private ImageList imageListButtons;
        private Button buttonOptions;
        private TableLayoutPanel tableLayoutPanel1;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AtomSampleOrder.MyUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelSamples = new System.Windows.Forms.Panel();
            this.labelNoSamples = new System.Windows.Forms.Label();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.ColumnIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnSample = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParallels = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.imageListIcon48 = new System.Windows.Forms.ImageList(this.components);
            this.imageListIcon32 = new System.Windows.Forms.ImageList(this.components);
            this.imageListIcon16 = new System.Windows.Forms.ImageList(this.components);
            this.MainLayoutPanel.SuspendLayout();
            this.panelSamples.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainLayoutPanel
            // 
            resources.ApplyResources(this.MainLayoutPanel, "MainLayoutPanel");
            this.MainLayoutPanel.Controls.Add(this.panelSamples, 0, 1);
            this.MainLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.MainLayoutPanel.Name = "MainLayoutPanel";
            // 
            // panelSamples
            // 
            resources.ApplyResources(this.panelSamples, "panelSamples");
            this.panelSamples.Controls.Add(this.labelNoSamples);
            this.panelSamples.Controls.Add(this.dataGridViewList);
            this.panelSamples.Name = "panelSamples";
            // 
            // labelNoSamples
            // 
            resources.ApplyResources(this.labelNoSamples, "labelNoSamples");
            this.labelNoSamples.BackColor = System.Drawing.SystemColors.Window;
            this.labelNoSamples.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoSamples.Name = "labelNoSamples";
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            this.dataGridViewList.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewList, "dataGridViewList");
            this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIcon,
            this.ColumnSample,
            this.ColumnParallels});
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewList.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewList.RowTemplate.Height = 24;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.ShowCellErrors = false;
            this.dataGridViewList.ShowCellToolTips = false;
            this.dataGridViewList.ShowEditingIcon = false;
            this.dataGridViewList.ShowRowErrors = false;
            this.dataGridViewList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellClick);
            this.dataGridViewList.SelectionChanged += new System.EventHandler(this.dataGridViewList_SelectionChanged);
            this.dataGridViewList.SizeChanged += new System.EventHandler(this.dataGridViewList_SizeChanged);
            // 
            // ColumnIcon
            // 
            resources.ApplyResources(this.ColumnIcon, "ColumnIcon");
            this.ColumnIcon.Name = "ColumnIcon";
            this.ColumnIcon.ReadOnly = true;
            this.ColumnIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnSample
            // 
            this.ColumnSample.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnSample.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnSample.FillWeight = 300F;
            resources.ApplyResources(this.ColumnSample, "ColumnSample");
            this.ColumnSample.Name = "ColumnSample";
            this.ColumnSample.ReadOnly = true;
            this.ColumnSample.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnParallels
            // 
            this.ColumnParallels.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnParallels.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnParallels.FillWeight = 150F;
            resources.ApplyResources(this.ColumnParallels, "ColumnParallels");
            this.ColumnParallels.Name = "ColumnParallels";
            this.ColumnParallels.ReadOnly = true;
            this.ColumnParallels.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonOptions, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // buttonOptions
            // 
            resources.ApplyResources(this.buttonOptions, "buttonOptions");
            this.buttonOptions.ImageList = this.imageListButtons;
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.UseVisualStyleBackColor = true;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons.Images.SetKeyName(0, "options");
            // 
            // imageListIcon48
            // 
            this.imageListIcon48.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon48.ImageStream")));
            this.imageListIcon48.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon48.Images.SetKeyName(0, "probe");
            this.imageListIcon48.Images.SetKeyName(1, "specimen");
            // 
            // imageListIcon32
            // 
            this.imageListIcon32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon32.ImageStream")));
            this.imageListIcon32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon32.Images.SetKeyName(0, "probe");
            this.imageListIcon32.Images.SetKeyName(1, "specimen");
            // 
            // imageListIcon16
            // 
            this.imageListIcon16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon16.ImageStream")));
            this.imageListIcon16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon16.Images.SetKeyName(0, "probe");
            this.imageListIcon16.Images.SetKeyName(1, "specimen");
            // 
            // MyUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainLayoutPanel);
            this.Name = "MyUserControl";
            this.Load += new System.EventHandler(this.MyUserControl_Load);
            this.MainLayoutPanel.ResumeLayout(false);
            this.MainLayoutPanel.PerformLayout();
            this.panelSamples.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ATOM_FormClosing()
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveOptions()
        {
            this.m_Options.SaveOptions(this.sExePath + "ini\\SampleOrder_options.xml");
            GC.KeepAlive(this);
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool LoadOptions()
        {
            this.m_Options.LoadOptions(this.sExePath + "ini\\SampleOrder_options.xml");
            GC.KeepAlive(this);
            return true;
        }

        private void MyUserControl_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                this.SampleList_ReFill();
                this.m_bFormLoaded = true;
                this.m_bRefillOnProbeChanged = true;
            }
        }

        public void SampleList_ReFill()
        {
            if (this.m_pMiddleMan != null)
            {
                this.dataGridViewList.Rows.Clear();
                TProbeCollection list = this.m_pMiddleMan.DATAITEM_Get_ProbeCollection(2);
                if ((list != null) && (list.Count != 0))
                {
                    this.labelNoSamples.Visible = false;
                    int index = this.m_pMiddleMan.TABLE_Get_CurrentProbeID();
                    int num2 = -1;
                    for (int num3 = 0; num3 < list.Count; num3++)
                    {
                        if (list[num3].ID == index)
                        {
                            num2 = num3;
                            break;
                        }
                    }
                    int num4 = (int)this.m_Options.m_Font.Size;
                    int num5 = this.additionalVerticalMargin + num4;
                    this.dataGridViewList.RowTemplate.Height = num5;
                    this.dataGridViewList.RowsDefaultCellStyle.Font = this.m_Options.m_Font;
                    for (int num6 = 0; num6 < list.Count; num6++)
                    {
                        int num7 = this.dataGridViewList.Rows.Add();
                        this.dataGridViewList.Rows[num7].Cells[1].Value = list[num6].Name;
                        this.dataGridViewList.Rows[num7].Tag = list[num6].ID;
                        DataGridViewImageCell cell = (DataGridViewImageCell)this.dataGridViewList.Rows[num7].Cells[0];
                        cell.ValueIsIcon = false;
                        ImageList list2 = null;
                        if (num5 <= 30)
                        {
                            list2 = this.imageListIcon16;
                        }
                        else if (num5 <= 40)
                        {
                            list2 = this.imageListIcon32;
                        }
                        else
                        {
                            list2 = this.imageListIcon48;
                        }
                        if (this.m_pMiddleMan.TABLE_IsDataItemOC(list[num6].ID))
                        {
                            cell.Value = list2.Images["specimen"];
                        }
                        else
                        {
                            cell.Value = list2.Images["probe"];
                        }
                        int num8 = -1;
                        this.GetStateOfParallel(list[num6].ID, ref num8);
                        int num9 = this.m_pMiddleMan.DATAITEM_CountParallelsOfProbeID(list[num6].ID, true, false);
                        if (num9 != -1)
                        {
                            string text1 = Convert.ToString(num9);
                            if (num8 > 0)
                            {
                                text1 = text1 + " / " + Convert.ToString(num8);
                            }
                            this.dataGridViewList.Rows[num7].Cells[2].Value = text1;
                        }
                        if (list[num6].ID == index)
                        {
                            this.ReColorRow(num7, -1, false);
                        }
                        else
                        {
                            int num10 = -1;
                            int num11 = this.GetStateOfParallel(list[num6].ID, ref num10);
                            this.ReColorRow(num7, num11, false);
                        }
                    }
                    if (num2 != -1)
                    {
                        this.SetFirstDisplayedScrollingRowIndex(false, num2);
                    }
                    this.dataGridViewList.Refresh();
                    GC.KeepAlive(this);
                }
                else
                {
                    this.labelNoSamples.Visible = true;
                    GC.KeepAlive(this);
                }
            }
        }

        public int GetStateOfParallel(int id, ref int ret_max)
        {
            int num;
            int parallelsCount = this.m_pMiddleMan.DATAITEM_CountParallelsOfProbeID(id, false, true);
            int num3 = this.m_pMiddleMan.DATAITEM_CountParallelsOfProbeID(id, true, false);
            int num4 = 0;
            if (num3 != -1)
            {
                int num5 = this.m_pMiddleMan.TABLE_Get_NumberOfParallelsInAutomationMode();
                if (num5 > 0)
                {
                    num = num5;
                }
                else if (parallelsCount > 0)
                {
                    num = num3 + parallelsCount;
                }
                else
                {
                    num = 0;
                }
                ret_max = num;
                if (num3 == 0)
                {
                    num4 = 0;
                }
                else if (num3 >= num)
                {
                    num4 = 2;
                }
                else
                {
                    num4 = 1;
                }
            }
            GC.KeepAlive(this);
            return num4;
        }

        public void ReColorTable([MarshalAs(UnmanagedType.U1)] bool from_form)
        {
            if (!from_form || (this.m_pOptionsForm != null))
            {
                MiddleMan man = this.m_pMiddleMan;
                if (man != null)
                {
                    TProbeCollection list = man.DATAITEM_Get_ProbeCollection(2);
                    if ((list != null) && (list.Count != 0))
                    {
                        int index = this.m_pMiddleMan.TABLE_Get_CurrentProbeID();
                        for (int num2 = 0; num2 < list.Count; num2++)
                        {
                            if (list[num2].ID == index)
                            {
                                this.ReColorRow(num2, -1, from_form);
                            }
                            else
                            {
                                int ret_max = -1;
                                int state = this.GetStateOfParallel(list[num2].ID, ref ret_max);
                                this.ReColorRow(num2, state, from_form);
                            }
                        }
                    }
                    else
                    {
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public void ReFontTable([MarshalAs(UnmanagedType.U1)] bool from_form)
        {
            if (!from_form || (this.m_pOptionsForm != null))
            {
                if (this.m_pMiddleMan != null)
                {
                    Font font;
                    Font rowFont;
                    if (from_form)
                    {
                        font = this.m_pOptionsForm.fontDialogMain.Font;
                    }
                    else
                    {
                        font = this.m_Options.m_Font;
                    }
                    int num = (int)font.Size;
                    int height = this.additionalVerticalMargin + num;
                    this.dataGridViewList.RowTemplate.Height = height;
                    if (from_form)
                    {
                        rowFont = this.m_pOptionsForm.fontDialogMain.Font;
                    }
                    else
                    {
                        rowFont = this.m_Options.m_Font;
                    }
                    this.dataGridViewList.RowsDefaultCellStyle.Font = rowFont;
                    for (int i = 0; i < this.dataGridViewList.Rows.Count; i++)
                    {
                        this.dataGridViewList.Rows[i].Height = height;
                        DataGridViewImageCell cell = (DataGridViewImageCell)this.dataGridViewList.Rows[i].Cells[0];
                        cell.ValueIsIcon = false;
                        ImageList list = null;
                        if (height <= 30)
                        {
                            list = this.imageListIcon16;
                        }
                        else if (height <= 40)
                        {
                            list = this.imageListIcon32;
                        }
                        else
                        {
                            list = this.imageListIcon48;
                        }
                        if (this.m_pMiddleMan.TABLE_IsDataItemOC((int)this.dataGridViewList.Rows[i].Tag))
                        {
                            cell.Value = list.Images["specimen"];
                        }
                        else
                        {
                            cell.Value = list.Images["probe"];
                        }
                    }
                    GC.KeepAlive(this);
                }
            }
        }

        public void ReColorRow(int i, int state, [MarshalAs(UnmanagedType.U1)] bool from_form)
        {
            if (state == -1)
            {
                for (int num2 = 0; num2 < this.dataGridViewList.Rows[i].Cells.Count; num2++)
                {
                    this.dataGridViewList.Rows[i].Cells[num2].Style.BackColor = this.m_Options.m_ColorBackSelected;
                    this.dataGridViewList.Rows[i].Cells[num2].Style.ForeColor = this.m_Options.m_ColorForeSelected;
                }
            }
            else if (state == 0)
            {
                for (int num3 = 0; num3 < this.dataGridViewList.Rows[i].Cells.Count; num3++)
                {
                    Color backClear;
                    if (from_form)
                    {
                        backClear = this.m_pOptionsForm.m_ColorBackClear;
                    }
                    else
                    {
                        backClear = this.m_Options.m_ColorBackClear;
                    }
                    this.dataGridViewList.Rows[i].Cells[num3].Style.BackColor = backClear;
                    if (from_form)
                    {
                        backClear = this.m_pOptionsForm.m_ColorForeClear;
                    }
                    else
                    {
                        backClear = this.m_Options.m_ColorForeClear;
                    }
                    this.dataGridViewList.Rows[i].Cells[num3].Style.ForeColor = backClear;
                }
            }
            else if (state == 1)
            {
                for (int num4 = 0; num4 < this.dataGridViewList.Rows[i].Cells.Count; num4++)
                {
                    Color backPartly;
                    if (from_form)
                    {
                        backPartly = this.m_pOptionsForm.m_ColorBackPartly;
                    }
                    else
                    {
                        backPartly = this.m_Options.m_ColorBackPartly;
                    }
                    this.dataGridViewList.Rows[i].Cells[num4].Style.BackColor = backPartly;
                    if (from_form)
                    {
                        backPartly = this.m_pOptionsForm.m_ColorForePartly;
                    }
                    else
                    {
                        backPartly = this.m_Options.m_ColorForePartly;
                    }
                    this.dataGridViewList.Rows[i].Cells[num4].Style.ForeColor = backPartly;
                }
            }
            else
            {
                for (int num5 = 0; num5 < this.dataGridViewList.Rows[i].Cells.Count; num5++)
                {
                    Color backFinished;
                    if (from_form)
                    {
                        backFinished = this.m_pOptionsForm.m_ColorBackFinished;
                    }
                    else
                    {
                        backFinished = this.m_Options.m_ColorBackFinished;
                    }
                    this.dataGridViewList.Rows[i].Cells[num5].Style.BackColor = backFinished;
                    if (from_form)
                    {
                        backFinished = this.m_pOptionsForm.m_ColorForeFinished;
                    }
                    else
                    {
                        backFinished = this.m_Options.m_ColorForeFinished;
                    }
                    this.dataGridViewList.Rows[i].Cells[num5].Style.ForeColor = backFinished;
                }
            }
            GC.KeepAlive(this);
        }

        public void SetFirstDisplayedScrollingRowIndex([MarshalAs(UnmanagedType.U1)] bool from_form, int cur_index)
        {
            if (!from_form || (this.m_pOptionsForm != null))
            {
                if ((this.m_pMiddleMan != null) && (cur_index >= 0))
                {
                    Font font;
                    if (from_form)
                    {
                        font = this.m_pOptionsForm.fontDialogMain.Font;
                    }
                    else
                    {
                        font = this.m_Options.m_Font;
                    }
                    int num = (int)font.Size;
                    int num2 = this.additionalVerticalMargin + num;
                    int num3 = ((this.dataGridViewList.ClientSize.Height / num2) - 1) / 2;
                    int num4 = cur_index - num3;
                    if (num4 < 0)
                    {
                        num4 = 0;
                    }
                    this.dataGridViewList.FirstDisplayedScrollingRowIndex = num4;
                    GC.KeepAlive(this);
                }
            }
        }

        private void dataGridViewList_SelectionChanged(object sender, EventArgs e)
        {
            this.dataGridViewList.ClearSelection();
            GC.KeepAlive(this);
        }

        public void OnCurrentProbeChange()
        {
            this.SampleList_ReFill();
        }

        private void dataGridViewList_SizeChanged(object sender, EventArgs e)
        {
            if (this.m_bFormLoaded)
            {
                this.SetFirstDisplayedScrollingRowIndex(false, this.GetCurrentProbeIndex());
            }
        }

        private void ResetColors()
        {
            Color white = Color.White;
            Color black = Color.Black;
            Color lightBlue = Color.LightBlue;
            Color color4 = Color.Black;
            Color color5 = Color.FromArgb(255, 255, 128);
            Color color6 = Color.Black;
            Color highlight = SystemColors.Highlight;
            Color highlightText = SystemColors.HighlightText;
            this.m_Options.m_ColorBackClear = white;
            this.m_Options.m_ColorForeClear = black;
            this.m_Options.m_ColorBackPartly = lightBlue;
            this.m_Options.m_ColorForePartly = color4;
            this.m_Options.m_ColorBackFinished = color5;
            this.m_Options.m_ColorForeFinished = color6;
            this.m_Options.m_ColorBackSelected = highlight;
            this.m_Options.m_ColorForeSelected = highlightText;
            GC.KeepAlive(this);
        }

        public void Options_UpdatePreviewFunction()
        {
            this.ReFontTable(true);
            this.ReColorTable(true);
            this.SetFirstDisplayedScrollingRowIndex(true, this.GetCurrentProbeIndex());
            this.dataGridViewList.Refresh();
            GC.KeepAlive(this);
        }

        public int GetCurrentProbeIndex()
        {
            TProbeCollection list = this.m_pMiddleMan.DATAITEM_Get_ProbeCollection(2);
            if ((list != null) && (list.Count != 0))
            {
                int index = this.m_pMiddleMan.TABLE_Get_CurrentProbeID();
                int num2 = -1;
                for (int num3 = 0; num3 < list.Count; num3++)
                {
                    if (list[num3].ID == index)
                    {
                        num2 = num3;
                        break;
                    }
                }
                GC.KeepAlive(this);
                return num2;
            }
            GC.KeepAlive(this);
            return -1;
        }

        public void Options_ResetColors()
        {
            if (this.m_pOptionsForm != null)
            {
                this.ResetColors();
                this.ColorsToOptionsForm();
            }
        }

        private void dataGridViewList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.m_bFormLoaded && (e.RowIndex >= 0))
            {
                int tag = (int)this.dataGridViewList.Rows[e.RowIndex].Tag;
                this.m_bRefillOnProbeChanged = false;
                this.m_pMiddleMan.TABLE_Set_CurrentProbeID(tag);
                this.ReColorTable(false);
                this.SetFirstDisplayedScrollingRowIndex(false, this.GetCurrentProbeIndex());
                this.m_bRefillOnProbeChanged = true;
            }
        }
    }
}
