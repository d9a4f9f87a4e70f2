/*
 * Shows an eight-position switch as a grid: eight channel labels around a central common label,
 * with one line segment drawn from the centre toward the label at the current position. A host
 * passes a ChannelConfiguration through InjectDependencies. It then calls UpdateAll whenever
 * channel data or the device position changes, which refreshes texts, tooltips, line visibility
 * and colours. Clicks and context-menu choices never change the configuration here; they are
 * turned into a channel index and raised as events, so the host must apply the change and call
 * UpdateAll again. Label index, channel index and line index are the same number, 0 to 7.
 */
namespace OptoSwitchGUI.GUI
{
    using OptoSwitchGUI.Types;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ChannelsControl : UserControl
    {
        /// <summary>
        /// Master switch: when false the context menu refuses to open and every menu handler
        /// returns early; plain clicks and double-clicks on labels still raise their events.
        /// </summary>
        public bool AllowActions = true;
        /// <summary>
        /// When false the menu still opens, but the disable, calibration and set-to-document items
        /// are greyed out and their handlers ignore clicks; moving the switch is unaffected.
        /// </summary>
        public bool AllowEditMode = true;
        /// <summary>
        /// Index i holds the label for channel i, so conn1 is at 0 and conn8 at 7; conn0, the
        /// centre label, is absent, so lookups for it return -1.
        /// </summary>
        private Label[] marksList;
        /// <summary>
        /// Index i is the segment pointing from the centre to marksList[i].
        /// </summary>
        private DrawnConnectionControl[] linesList;
        /// <summary>
        /// Shows the set-to-document menu item and lets its handler raise ChannelSetToDocument.
        /// </summary>
        public bool UsingSetToDocumentMode;
        /// <summary>
        /// Shared with the host; read on every refresh and never modified by this control.
        /// </summary>
        private ChannelConfiguration channelConfig;
        /// <summary>
        /// Zero-based index of the line to show; null hides all lines.
        /// </summary>
        private int? currentDevicePosition;
        private IContainer components;
        private TableLayoutPanel tableChannels;
        private Label conn8;
        private Label conn7;
        private Label conn0;
        private Label conn4;
        private Label conn5;
        private Label conn6;
        private Label conn1;
        private Label conn2;
        private Label conn3;
        private ContextMenuStrip menuMarks;
        private ToolStripMenuItem toolStripMenuItemChannelToggleDisable;
        private ToolStripSeparator toolStripSeparator0;
        private ToolStripMenuItem toolStripMenuItemMoveHere;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemCancel;
        private ToolTip toolTipChannels;
        private DrawnConnectionControl drawnLine8;
        private DrawnConnectionControl drawnLine1;
        private DrawnConnectionControl drawnLine2;
        private DrawnConnectionControl drawnLine3;
        private DrawnConnectionControl drawnLine4;
        private DrawnConnectionControl drawnLine5;
        private DrawnConnectionControl drawnLine6;
        private DrawnConnectionControl drawnLine7;
        private ToolStripMenuItem toolStripMenuItemChannelUseForCalibration;
        private ToolStripMenuItem toolStripMenuItemSetToDocument;

        /// <summary>
        /// Raised with the label index, or with -1 when the centre label or the empty grid
        /// background is clicked.
        /// </summary>
        public event MarkClickedEventHandler MarkClicked;
        public event MarkDoubleClickedEventHandler MarkDoubleClicked;
        public event ChannelMoveRequestedEventHandler ChannelMoveRequested;
        public event ChannelSetToDocumentEventHandler ChannelSetToDocument;
        public event ChannelSetDisabledEventHandler ChannelSetDisabled;
        public event ChannelUseForCalibrationEventHandler ChannelUseForCalibration;
        public delegate void MarkClickedEventHandler(int index);
        public delegate void MarkDoubleClickedEventHandler(int index);
        public delegate void ChannelMoveRequestedEventHandler(int channel_index);
        public delegate void ChannelSetToDocumentEventHandler(int channel_index);
        public delegate void ChannelSetDisabledEventHandler(int channel_index, bool disable);
        public delegate void ChannelUseForCalibrationEventHandler(int channel_index, bool use_for_calibration);

        public ChannelsControl()
        {
            this.InitializeComponent();
            // Built after InitializeComponent because the label and line fields are null before it
            // runs.
            marksList = new Label[]{
                conn1,
                conn2,
                conn3,
                conn4,
                conn5,
                conn6,
                conn7,
                conn8,
            };

            linesList = new DrawnConnectionControl[]{
                drawnLine1,
                drawnLine2,
                drawnLine3,
                drawnLine4,
                drawnLine5,
                drawnLine6,
                drawnLine7,
                drawnLine8,
            };
        }

        /// <summary>
        /// Must be called before either UpdateAll overload, since both dereference channelConfig;
        /// it also paints the first state.
        /// </summary>
        public void InjectDependencies(ChannelConfiguration channel_config)
        {
            channelConfig = channel_config;
            UpdateAll();
        }

        private void connAny_Click(object sender, EventArgs e)
        {
            int index = Conv_LabelToLabelIndex(sender as Label);
            MarkClicked?.Invoke(index);
        }

        private void connAny_DoubleClick(object sender, EventArgs e)
        {
            int index = Conv_LabelToLabelIndex(sender as Label);
            MarkDoubleClicked?.Invoke(index);
        }

        /// <summary>
        /// Stores the new position before refreshing so UpdatePositionLines sees it; passing null
        /// hides every line.
        /// </summary>
        public void UpdateAll(int? current_device_position_changed)
        {
            currentDevicePosition = current_device_position_changed;
            UpdateAll();
        }

        public void UpdateAll()
        {
            // Layout is suspended so that the many property changes across eight labels are laid
            // out once.
            SuspendLayout();
            UpdateNamesAndTooltips();
            UpdatePositionLines();
            UpdateColors();
            ResumeLayout();
        }

        private void UpdatePositionLines()
        {
            int idx = 0;
            foreach (DrawnConnectionControl line in linesList)
            {
                // Example: position 2 shows drawnLine3, the DownRight segment toward conn3; a
                // value outside 0 to 7 shows none.
                line.Visible = currentDevicePosition.HasValue && currentDevicePosition.Value == idx;
                ++idx;
            }
        }
        
        private void UpdateNamesAndTooltips()
        {
            // Channels.Count must not exceed the eight entries of marksList, because each channel
            // index is used directly as an array index.
            for (int channel_idx = 0; channel_idx < channelConfig.Channels.Count; ++channel_idx)
            {
                Label relevant_label = Conv_ChannelIndexToLabel(channel_idx);
                Channel c = channelConfig.Channels[channel_idx];
                // A calibration channel shows the letter instead of its number; otherwise a
                // channel with Index 2 shows 3. The tooltip keeps the number and name in both
                // cases.
                string text = c.UseForCalibration ? "К" : string.Format("{0}", c.Index + 1);
                relevant_label.Text = text;

                string label_tooltip_text = string.Format("{0} ({1})", c.Index + 1, c.Name);
                if (c.UseForCalibration)
                {
                    label_tooltip_text += "\r\n" + "Калибровочный канал";
                }
                toolTipChannels.SetToolTip(relevant_label, label_tooltip_text);
            }
        }

        public void UpdateColors()
        {
            for (int channel_idx = 0; channel_idx < channelConfig.Channels.Count; ++channel_idx)
            {
                Label relevant_label = Conv_ChannelIndexToLabel(channel_idx);
                Channel c = channelConfig.Channels[channel_idx];
                // Checks run in priority order: missing channel, then disabled, then selected,
                // then normal. A disabled channel keeps the disabled background even when
                // selected; only its text takes the selection colour.
                if (c == null)
                {
                    relevant_label.BackColor = GUIConnectionColors.Color_Unknown_Back;
                    relevant_label.ForeColor = GUIConnectionColors.Color_Unknown_Fore;
                    continue;
                }
                else if (!c.IsEnabled)
                {
                    if (c.IsSelected)
                    {
                        relevant_label.BackColor = GUIConnectionColors.Color_Disabled_Back;
                        relevant_label.ForeColor = GUIConnectionColors.Color_Selection_Fore;
                    }
                    else
                    {
                        relevant_label.BackColor = GUIConnectionColors.Color_Disabled_Back;
                        relevant_label.ForeColor = GUIConnectionColors.Color_Disabled_Fore;
                    }
                    continue;
                }
                else if (c.IsSelected)
                {
                    relevant_label.BackColor = GUIConnectionColors.Color_Selection_Back;
                    relevant_label.ForeColor = GUIConnectionColors.Color_Selection_Fore;
                }
                else
                {
                    relevant_label.BackColor = GUIConnectionColors.Color_Normal_Back;
                    relevant_label.ForeColor = GUIConnectionColors.Color_Normal_Fore;
                }
            }
        }

        #region Conversion
        private Label Conv_ChannelIndexToLabel(int index)
        {
            return marksList[index];
        }

        /// <summary>
        /// Reference comparison over marksList; returns -1 for conn0, a null label or any control
        /// not in the list.
        /// </summary>
        public int Conv_LabelToLabelIndex(Label label)
        {
            for (int idx = 0; idx < marksList.Length; ++idx)
            {
                if (marksList[idx] == label)
                {
                    return idx;
                }
            }
            return -1;
        }

        public Channel Conv_LabelIndexToChannel(int label_index)
        {
            int label_channel_index = Conv_LabelIndexToChannelIndex(label_index);
            if (label_channel_index < 0)
            {
                return null;
            }
            
            return channelConfig.Channels[label_channel_index];
        }

        /// <summary>
        /// Identity mapping, so -1 passes through unchanged and callers' negative checks still
        /// apply.
        /// </summary>
        public int Conv_LabelIndexToChannelIndex(int label_index)
        {
            return label_index;
        }

        /// <summary>
        /// The Opening event passes the ContextMenuStrip itself, while item clicks pass a
        /// ToolStripMenuItem whose Owner is that strip; both routes end at SourceControl, the label
        /// the user right-clicked.
        /// </summary>
        private Label Conv_ToolStripSenderToMenuLabel(object sender)
        {
            ContextMenuStrip menu = null;
            ToolStripMenuItem men_item = sender as ToolStripMenuItem;
            if (men_item != null)
            {
                menu = men_item.Owner as ContextMenuStrip;
            }
            else
            {
                menu = sender as ContextMenuStrip;
            }
            if (menu == null)
            {
                return null;
            }
            Label label_from = menu.SourceControl as Label;
            if (label_from == null)
            {
                return null;
            }

            return label_from;
        }
        /// <summary>
        /// Returns -1 when the menu was not opened from a label in marksList.
        /// </summary>
        private int Conv_ChannelIndexFromSender(object sender)
        {
            Label menu_label = Conv_ToolStripSenderToMenuLabel(sender);
            if (menu_label == null)
            {
                return -1;
            }

            int menu_opened_for_idx = Conv_LabelToLabelIndex(menu_label);
            return Conv_LabelIndexToChannelIndex(menu_opened_for_idx);
        }
        #endregion

        #region Context Menu
        /// <summary>
        /// Setting e.Cancel keeps the menu closed when actions are off or no channel matches the
        /// source label, so the item handlers normally run only for a real channel.
        /// </summary>
        private void menuMarks_Opening(object sender, CancelEventArgs e)
        {
            if (!AllowActions)
            {
                e.Cancel = true;
                return;
            }
            // Get the Label, from which the menu is opened for
            Label menu_label = Conv_ToolStripSenderToMenuLabel(sender);
            if (menu_label == null)
            {
                e.Cancel = true;
                return;
            }
            
            int menu_label_index = Conv_LabelToLabelIndex(menu_label);
            Channel menu_opened_for_channel = Conv_LabelIndexToChannel(menu_label_index);
            if (menu_opened_for_channel == null)
            {
                e.Cancel = true;
                return;
            }

            // Item states are refreshed from the channel each time the menu opens, because all
            // eight labels share this one menu. The move item is never disabled here.
            toolStripMenuItemChannelToggleDisable.Checked = !menu_opened_for_channel.IsEnabled;
            toolStripMenuItemChannelToggleDisable.Enabled = AllowEditMode;
            toolStripMenuItemChannelUseForCalibration.Checked = menu_opened_for_channel.UseForCalibration;
            toolStripMenuItemChannelUseForCalibration.Enabled = AllowEditMode;
            toolStripMenuItemSetToDocument.Visible = UsingSetToDocumentMode;
            toolStripMenuItemSetToDocument.Enabled = AllowEditMode;
            e.Cancel = false;
        }

        /// <summary>
        /// CheckOnClick is set on this item, so by the time Click fires Checked already holds the
        /// toggled value: an enabled channel opens with Checked false, the click makes it true, and
        /// the event asks to disable.
        /// </summary>
        private void toolStripMenuItemChannelToggleDisable_Click(object sender, EventArgs e)
        {
            if (!AllowActions)
            {
                return;
            }
            if (!AllowEditMode)
            {
                return;
            }
            int channel_index = Conv_ChannelIndexFromSender(sender);
            if (channel_index < 0)
            {
                return;
            }
            // Save infomration about desired state
            bool set_disabled = toolStripMenuItemChannelToggleDisable.Checked;

            // then announce, that it's required to set checkbox and the following:
            // true:  enabled channel -> disable channel 
            // false: disabled channel -> enable back
            ChannelSetDisabled?.Invoke(channel_index, set_disabled);
        }

        /// <summary>
        /// Only AllowActions gates this request; AllowEditMode does not.
        /// </summary>
        private void toolStripMenuItemMoveHere_Click(object sender, EventArgs e)
        {
            if (!AllowActions)
            {
                return;
            }
            int channel_index = Conv_ChannelIndexFromSender(sender);
            if (channel_index < 0)
            {
                return;
            }

            // announce, that it's required to move the switch to this channel
            ChannelMoveRequested?.Invoke(channel_index);
        }

        /// <summary>
        /// A click on the grid outside any label reports -1, the same value a click on the centre
        /// label produces.
        /// </summary>
        private void tableChannels_Click(object sender, EventArgs e)
        {
            MarkClicked?.Invoke(-1);
        }

        /// <summary>
        /// This item has no CheckOnClick, so Checked still shows the current state and is inverted
        /// here: a calibration channel (Checked true) yields false.
        /// </summary>
        private void toolStripMenuItemChannelUseForCalibration_Click(object sender, EventArgs e)
        {
            if (!AllowActions)
            {
                return;
            }
            if (!AllowEditMode)
            {
                return;
            }
            int channel_index = Conv_ChannelIndexFromSender(sender);
            if (channel_index < 0)
            {
                return;
            }
            // Save infomration about desired state
            bool set_use_for_calibration = !toolStripMenuItemChannelUseForCalibration.Checked;

            ChannelUseForCalibration?.Invoke(channel_index, set_use_for_calibration);
        }

        /// <summary>
        /// Each of the three flags is checked again here, not only when the menu opened.
        /// </summary>
        private void toolStripMenuItemSetToDocument_Click(object sender, EventArgs e)
        {
            if (!AllowActions)
            {
                return;
            }
            if (!AllowEditMode)
            {
                return;
            }
            if (!UsingSetToDocumentMode)
            {
                return;
            }
            int channel_index = Conv_ChannelIndexFromSender(sender);
            if (channel_index < 0)
            {
                return;
            }

            ChannelSetToDocument?.Invoke(channel_index);
        }
        #endregion

        #region Component stuff
        /// <summary>
        /// components owns menuMarks and toolTipChannels, which were created with it as their
        /// container, so disposing it releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 7x7 table whose percentage columns and rows alternate 1/13 and 3/13 of the size
        /// (four narrow plus three wide makes 13). Labels sit in wide cells at odd positions, and
        /// each line fills the cell between the centre and its label. Going clockwise from the top
        /// right, conn1 to conn8 occupy the outer cells, with conn0 at the centre. Only conn1 to
        /// conn8 get the context menu, and all lines start hidden. The Cancel item has no Click
        /// handler, so choosing it only closes the menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableChannels = new System.Windows.Forms.TableLayoutPanel();
            this.conn8 = new System.Windows.Forms.Label();
            this.menuMarks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemChannelToggleDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemChannelUseForCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemMoveHere = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSetToDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.conn7 = new System.Windows.Forms.Label();
            this.conn4 = new System.Windows.Forms.Label();
            this.conn5 = new System.Windows.Forms.Label();
            this.conn6 = new System.Windows.Forms.Label();
            this.conn1 = new System.Windows.Forms.Label();
            this.conn2 = new System.Windows.Forms.Label();
            this.conn3 = new System.Windows.Forms.Label();
            this.conn0 = new System.Windows.Forms.Label();
            this.drawnLine8 = new DrawnConnectionControl();
            this.drawnLine1 = new DrawnConnectionControl();
            this.drawnLine2 = new DrawnConnectionControl();
            this.drawnLine3 = new DrawnConnectionControl();
            this.drawnLine4 = new DrawnConnectionControl();
            this.drawnLine5 = new DrawnConnectionControl();
            this.drawnLine6 = new DrawnConnectionControl();
            this.drawnLine7 = new DrawnConnectionControl();
            this.toolTipChannels = new System.Windows.Forms.ToolTip(this.components);
            this.tableChannels.SuspendLayout();
            this.menuMarks.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableChannels
            // 
            this.tableChannels.BackColor = System.Drawing.Color.White;
            this.tableChannels.ColumnCount = 7;
            this.tableChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.tableChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.07692F));
            this.tableChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.tableChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.07692F));
            this.tableChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.tableChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.07692F));
            this.tableChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.tableChannels.Controls.Add(this.conn8, 3, 1);
            this.tableChannels.Controls.Add(this.conn7, 1, 1);
            this.tableChannels.Controls.Add(this.conn4, 3, 5);
            this.tableChannels.Controls.Add(this.conn5, 1, 5);
            this.tableChannels.Controls.Add(this.conn6, 1, 3);
            this.tableChannels.Controls.Add(this.conn1, 5, 1);
            this.tableChannels.Controls.Add(this.conn2, 5, 3);
            this.tableChannels.Controls.Add(this.conn3, 5, 5);
            this.tableChannels.Controls.Add(this.conn0, 3, 3);
            this.tableChannels.Controls.Add(this.drawnLine8, 3, 2);
            this.tableChannels.Controls.Add(this.drawnLine1, 4, 2);
            this.tableChannels.Controls.Add(this.drawnLine2, 4, 3);
            this.tableChannels.Controls.Add(this.drawnLine3, 4, 4);
            this.tableChannels.Controls.Add(this.drawnLine4, 3, 4);
            this.tableChannels.Controls.Add(this.drawnLine5, 2, 4);
            this.tableChannels.Controls.Add(this.drawnLine6, 2, 3);
            this.tableChannels.Controls.Add(this.drawnLine7, 2, 2);
            this.tableChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableChannels.Location = new System.Drawing.Point(0, 0);
            this.tableChannels.Margin = new System.Windows.Forms.Padding(0);
            this.tableChannels.Name = "tableChannels";
            this.tableChannels.RowCount = 7;
            this.tableChannels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.tableChannels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.07692F));
            this.tableChannels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.tableChannels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.07692F));
            this.tableChannels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.tableChannels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.07692F));
            this.tableChannels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.tableChannels.Size = new System.Drawing.Size(253, 234);
            this.tableChannels.TabIndex = 1;
            this.tableChannels.Click += new System.EventHandler(this.tableChannels_Click);
            // 
            // conn8
            // 
            this.conn8.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.conn8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.conn8.ContextMenuStrip = this.menuMarks;
            this.conn8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.conn8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.conn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.conn8.Location = new System.Drawing.Point(96, 18);
            this.conn8.Margin = new System.Windows.Forms.Padding(0);
            this.conn8.Name = "conn8";
            this.conn8.Size = new System.Drawing.Size(58, 54);
            this.conn8.TabIndex = 0;
            this.conn8.Text = "8";
            this.conn8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.conn8.Click += new System.EventHandler(this.connAny_Click);
            this.conn8.DoubleClick += new System.EventHandler(this.connAny_DoubleClick);
            // 
            // menuMarks
            // 
            this.menuMarks.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuMarks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemChannelToggleDisable,
            this.toolStripMenuItemChannelUseForCalibration,
            this.toolStripMenuItemSetToDocument,
            this.toolStripSeparator0,
            this.toolStripMenuItemMoveHere,
            this.toolStripSeparator1,
            this.toolStripMenuItemCancel});
            this.menuMarks.Name = "menuMarks";
            this.menuMarks.Size = new System.Drawing.Size(349, 164);
            this.menuMarks.Opening += new System.ComponentModel.CancelEventHandler(this.menuMarks_Opening);
            // 
            // toolStripMenuItemChannelToggleDisable
            // 
            this.toolStripMenuItemChannelToggleDisable.CheckOnClick = true;
            this.toolStripMenuItemChannelToggleDisable.Name = "toolStripMenuItemChannelToggleDisable";
            this.toolStripMenuItemChannelToggleDisable.Size = new System.Drawing.Size(348, 24);
            this.toolStripMenuItemChannelToggleDisable.Text = "Не использовать канал";
            this.toolStripMenuItemChannelToggleDisable.Click += new System.EventHandler(this.toolStripMenuItemChannelToggleDisable_Click);
            // 
            // toolStripMenuItemChannelUseForCalibration
            // 
            this.toolStripMenuItemChannelUseForCalibration.Name = "toolStripMenuItemChannelUseForCalibration";
            this.toolStripMenuItemChannelUseForCalibration.Size = new System.Drawing.Size(348, 24);
            this.toolStripMenuItemChannelUseForCalibration.Text = "Использовать как калибровочный";
            this.toolStripMenuItemChannelUseForCalibration.Click += new System.EventHandler(this.toolStripMenuItemChannelUseForCalibration_Click);
            // 
            // toolStripSeparator0
            // 
            this.toolStripSeparator0.Name = "toolStripSeparator0";
            this.toolStripSeparator0.Size = new System.Drawing.Size(345, 6);
            // 
            // toolStripMenuItemMoveHere
            // 
            this.toolStripMenuItemMoveHere.Name = "toolStripMenuItemMoveHere";
            this.toolStripMenuItemMoveHere.Size = new System.Drawing.Size(348, 24);
            this.toolStripMenuItemMoveHere.Text = "Установить в это положение";
            this.toolStripMenuItemMoveHere.Click += new System.EventHandler(this.toolStripMenuItemMoveHere_Click);
            // 
            // toolStripMenuItemSetToDocument
            // 
            this.toolStripMenuItemSetToDocument.Name = "toolStripMenuItemSetToDocument";
            this.toolStripMenuItemSetToDocument.Size = new System.Drawing.Size(348, 24);
            this.toolStripMenuItemSetToDocument.Text = "Привязать документ к данному каналу";
            this.toolStripMenuItemSetToDocument.Click += new System.EventHandler(this.toolStripMenuItemSetToDocument_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(345, 6);
            // 
            // toolStripMenuItemCancel
            // 
            this.toolStripMenuItemCancel.Name = "toolStripMenuItemCancel";
            this.toolStripMenuItemCancel.Size = new System.Drawing.Size(348, 24);
            this.toolStripMenuItemCancel.Text = "Отмена";
            // 
            // conn7
            // 
            this.conn7.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.conn7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.conn7.ContextMenuStrip = this.menuMarks;
            this.conn7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.conn7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.conn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.conn7.Location = new System.Drawing.Point(19, 18);
            this.conn7.Margin = new System.Windows.Forms.Padding(0);
            this.conn7.Name = "conn7";
            this.conn7.Size = new System.Drawing.Size(58, 54);
            this.conn7.TabIndex = 0;
            this.conn7.Text = "7";
            this.conn7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.conn7.Click += new System.EventHandler(this.connAny_Click);
            this.conn7.DoubleClick += new System.EventHandler(this.connAny_DoubleClick);
            // 
            // conn4
            // 
            this.conn4.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.conn4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.conn4.ContextMenuStrip = this.menuMarks;
            this.conn4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.conn4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.conn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.conn4.Location = new System.Drawing.Point(96, 162);
            this.conn4.Margin = new System.Windows.Forms.Padding(0);
            this.conn4.Name = "conn4";
            this.conn4.Size = new System.Drawing.Size(58, 54);
            this.conn4.TabIndex = 0;
            this.conn4.Text = "4";
            this.conn4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.conn4.Click += new System.EventHandler(this.connAny_Click);
            this.conn4.DoubleClick += new System.EventHandler(this.connAny_DoubleClick);
            // 
            // conn5
            // 
            this.conn5.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.conn5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.conn5.ContextMenuStrip = this.menuMarks;
            this.conn5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.conn5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.conn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.conn5.Location = new System.Drawing.Point(19, 162);
            this.conn5.Margin = new System.Windows.Forms.Padding(0);
            this.conn5.Name = "conn5";
            this.conn5.Size = new System.Drawing.Size(58, 54);
            this.conn5.TabIndex = 0;
            this.conn5.Text = "5";
            this.conn5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.conn5.Click += new System.EventHandler(this.connAny_Click);
            this.conn5.DoubleClick += new System.EventHandler(this.connAny_DoubleClick);
            // 
            // conn6
            // 
            this.conn6.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.conn6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.conn6.ContextMenuStrip = this.menuMarks;
            this.conn6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.conn6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.conn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.conn6.Location = new System.Drawing.Point(19, 90);
            this.conn6.Margin = new System.Windows.Forms.Padding(0);
            this.conn6.Name = "conn6";
            this.conn6.Size = new System.Drawing.Size(58, 54);
            this.conn6.TabIndex = 0;
            this.conn6.Text = "6";
            this.conn6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.conn6.Click += new System.EventHandler(this.connAny_Click);
            this.conn6.DoubleClick += new System.EventHandler(this.connAny_DoubleClick);
            // 
            // conn1
            // 
            this.conn1.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.conn1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.conn1.ContextMenuStrip = this.menuMarks;
            this.conn1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.conn1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.conn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.conn1.Location = new System.Drawing.Point(173, 18);
            this.conn1.Margin = new System.Windows.Forms.Padding(0);
            this.conn1.Name = "conn1";
            this.conn1.Size = new System.Drawing.Size(58, 54);
            this.conn1.TabIndex = 0;
            this.conn1.Text = "1";
            this.conn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.conn1.Click += new System.EventHandler(this.connAny_Click);
            this.conn1.DoubleClick += new System.EventHandler(this.connAny_DoubleClick);
            // 
            // conn2
            // 
            this.conn2.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.conn2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.conn2.ContextMenuStrip = this.menuMarks;
            this.conn2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.conn2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.conn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.conn2.Location = new System.Drawing.Point(173, 90);
            this.conn2.Margin = new System.Windows.Forms.Padding(0);
            this.conn2.Name = "conn2";
            this.conn2.Size = new System.Drawing.Size(58, 54);
            this.conn2.TabIndex = 0;
            this.conn2.Text = "2";
            this.conn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.conn2.Click += new System.EventHandler(this.connAny_Click);
            this.conn2.DoubleClick += new System.EventHandler(this.connAny_DoubleClick);
            // 
            // conn3
            // 
            this.conn3.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.conn3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.conn3.ContextMenuStrip = this.menuMarks;
            this.conn3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.conn3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.conn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.conn3.Location = new System.Drawing.Point(173, 162);
            this.conn3.Margin = new System.Windows.Forms.Padding(0);
            this.conn3.Name = "conn3";
            this.conn3.Size = new System.Drawing.Size(58, 54);
            this.conn3.TabIndex = 0;
            this.conn3.Text = "3";
            this.conn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.conn3.Click += new System.EventHandler(this.connAny_Click);
            this.conn3.DoubleClick += new System.EventHandler(this.connAny_DoubleClick);
            // 
            // conn0
            // 
            this.conn0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.conn0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.conn0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.conn0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.conn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.conn0.Location = new System.Drawing.Point(96, 90);
            this.conn0.Margin = new System.Windows.Forms.Padding(0);
            this.conn0.Name = "conn0";
            this.conn0.Size = new System.Drawing.Size(58, 54);
            this.conn0.TabIndex = 0;
            this.conn0.Text = "0";
            this.conn0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTipChannels.SetToolTip(this.conn0, "Общий канал");
            this.conn0.Click += new System.EventHandler(this.connAny_Click);
            this.conn0.DoubleClick += new System.EventHandler(this.connAny_DoubleClick);
            // 
            // drawnLine8
            // 
            this.drawnLine8.BackColor = System.Drawing.Color.White;
            this.drawnLine8.DirectionToDraw = DrawnConnectionControl.Direction.Up;
            this.drawnLine8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawnLine8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.drawnLine8.LineWidth = 4;
            this.drawnLine8.Location = new System.Drawing.Point(96, 72);
            this.drawnLine8.Margin = new System.Windows.Forms.Padding(0);
            this.drawnLine8.Name = "drawnLine8";
            this.drawnLine8.Size = new System.Drawing.Size(58, 18);
            this.drawnLine8.TabIndex = 1;
            this.drawnLine8.TabStop = false;
            this.drawnLine8.Visible = false;
            // 
            // drawnLine1
            // 
            this.drawnLine1.BackColor = System.Drawing.Color.White;
            this.drawnLine1.DirectionToDraw = DrawnConnectionControl.Direction.UpRight;
            this.drawnLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawnLine1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.drawnLine1.LineWidth = 4;
            this.drawnLine1.Location = new System.Drawing.Point(154, 72);
            this.drawnLine1.Margin = new System.Windows.Forms.Padding(0);
            this.drawnLine1.Name = "drawnLine1";
            this.drawnLine1.Size = new System.Drawing.Size(19, 18);
            this.drawnLine1.TabIndex = 1;
            this.drawnLine1.TabStop = false;
            this.drawnLine1.Visible = false;
            // 
            // drawnLine2
            // 
            this.drawnLine2.BackColor = System.Drawing.Color.White;
            this.drawnLine2.DirectionToDraw = DrawnConnectionControl.Direction.Right;
            this.drawnLine2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawnLine2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.drawnLine2.LineWidth = 4;
            this.drawnLine2.Location = new System.Drawing.Point(154, 90);
            this.drawnLine2.Margin = new System.Windows.Forms.Padding(0);
            this.drawnLine2.Name = "drawnLine2";
            this.drawnLine2.Size = new System.Drawing.Size(19, 54);
            this.drawnLine2.TabIndex = 1;
            this.drawnLine2.TabStop = false;
            this.drawnLine2.Visible = false;
            // 
            // drawnLine3
            // 
            this.drawnLine3.BackColor = System.Drawing.Color.White;
            this.drawnLine3.DirectionToDraw = DrawnConnectionControl.Direction.DownRight;
            this.drawnLine3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawnLine3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.drawnLine3.LineWidth = 4;
            this.drawnLine3.Location = new System.Drawing.Point(154, 144);
            this.drawnLine3.Margin = new System.Windows.Forms.Padding(0);
            this.drawnLine3.Name = "drawnLine3";
            this.drawnLine3.Size = new System.Drawing.Size(19, 18);
            this.drawnLine3.TabIndex = 1;
            this.drawnLine3.TabStop = false;
            this.drawnLine3.Visible = false;
            // 
            // drawnLine4
            // 
            this.drawnLine4.BackColor = System.Drawing.Color.White;
            this.drawnLine4.DirectionToDraw = DrawnConnectionControl.Direction.Down;
            this.drawnLine4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawnLine4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.drawnLine4.LineWidth = 4;
            this.drawnLine4.Location = new System.Drawing.Point(96, 144);
            this.drawnLine4.Margin = new System.Windows.Forms.Padding(0);
            this.drawnLine4.Name = "drawnLine4";
            this.drawnLine4.Size = new System.Drawing.Size(58, 18);
            this.drawnLine4.TabIndex = 1;
            this.drawnLine4.TabStop = false;
            this.drawnLine4.Visible = false;
            // 
            // drawnLine5
            // 
            this.drawnLine5.BackColor = System.Drawing.Color.White;
            this.drawnLine5.DirectionToDraw = DrawnConnectionControl.Direction.DownLeft;
            this.drawnLine5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawnLine5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.drawnLine5.LineWidth = 4;
            this.drawnLine5.Location = new System.Drawing.Point(77, 144);
            this.drawnLine5.Margin = new System.Windows.Forms.Padding(0);
            this.drawnLine5.Name = "drawnLine5";
            this.drawnLine5.Size = new System.Drawing.Size(19, 18);
            this.drawnLine5.TabIndex = 1;
            this.drawnLine5.TabStop = false;
            this.drawnLine5.Visible = false;
            // 
            // drawnLine6
            // 
            this.drawnLine6.BackColor = System.Drawing.Color.White;
            this.drawnLine6.DirectionToDraw = DrawnConnectionControl.Direction.Left;
            this.drawnLine6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawnLine6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.drawnLine6.LineWidth = 4;
            this.drawnLine6.Location = new System.Drawing.Point(77, 90);
            this.drawnLine6.Margin = new System.Windows.Forms.Padding(0);
            this.drawnLine6.Name = "drawnLine6";
            this.drawnLine6.Size = new System.Drawing.Size(19, 54);
            this.drawnLine6.TabIndex = 1;
            this.drawnLine6.TabStop = false;
            this.drawnLine6.Visible = false;
            // 
            // drawnLine7
            // 
            this.drawnLine7.BackColor = System.Drawing.Color.White;
            this.drawnLine7.DirectionToDraw = DrawnConnectionControl.Direction.UpLeft;
            this.drawnLine7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawnLine7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.drawnLine7.LineWidth = 4;
            this.drawnLine7.Location = new System.Drawing.Point(77, 72);
            this.drawnLine7.Margin = new System.Windows.Forms.Padding(0);
            this.drawnLine7.Name = "drawnLine7";
            this.drawnLine7.Size = new System.Drawing.Size(19, 18);
            this.drawnLine7.TabIndex = 1;
            this.drawnLine7.TabStop = false;
            this.drawnLine7.Visible = false;
            // 
            // toolTipChannels
            // 
            this.toolTipChannels.AutoPopDelay = 60000;
            this.toolTipChannels.InitialDelay = 500;
            this.toolTipChannels.ReshowDelay = 100;
            this.toolTipChannels.UseAnimation = false;
            this.toolTipChannels.UseFading = false;
            // 
            // ChannelsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableChannels);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ChannelsControl";
            this.Size = new System.Drawing.Size(253, 234);
            this.tableChannels.ResumeLayout(false);
            this.menuMarks.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
