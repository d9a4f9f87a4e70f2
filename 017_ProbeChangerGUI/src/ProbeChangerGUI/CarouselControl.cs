/*
 * Shows a probe carousel as two rings of clickable labels, 12 on top and 36 on the bottom, colours
 * each label by the state of the electrode it maps to, and lets a context menu change skip and
 * placed flags or ask for an electrode to be moved. Init must hand over the PositionHelper first,
 * since colouring, clicks and menu actions all call it without a null check. UpdatePosition stores
 * the carousel position and redraws, writing the numbers and then the colours. Label clicks are
 * turned into electrode indexes through the helper and re-raised as events. Menu actions edit the
 * helper's electrode objects in place, spread skip flags across a probe, redraw and then raise
 * ElectrodeOptionsChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace ProbeChangerGUI
{
    public partial class CarouselControl : UserControl
    {
        /// <summary>
        /// Top and bottom clicks share this signature; the argument is the electrode index from
        /// PositionHelper.LabelIndexToElectrodeIndex, or -1 when the centre circle is clicked.
        /// </summary>
        public delegate void MarkClickedEventHandler(int index);
        public event MarkClickedEventHandler MarkTopClicked;
        public event MarkClickedEventHandler MarkBottomClicked;

        public delegate void ElectrodeOptionsChangedEventHandler();
        public event ElectrodeOptionsChangedEventHandler ElectrodeOptionsChanged;

        /// <summary>
        /// Raised only for an electrode whose ring and number pass IsElectrodeNumberValid;
        /// electrode_index carries that number, and origin says which menu item was chosen.
        /// </summary>
        public delegate void ElectrodeMoveRequestedEventHandler(bool top, int electrode_index, PositionOrigin origin);
        public event ElectrodeMoveRequestedEventHandler ElectrodeMoveRequested;

        /// <summary>
        /// Stays null until Init runs; UpdateColors, the click handlers and the menu handlers would
        /// throw NullReferenceException without it.
        /// </summary>
        public PositionHelper positionHelper;
        private Label[] marksTop;	// 12 items: "markTop1", ...
        private Label[] marksBottom;	// 36 items, "mark1", ...

        /// <summary>
        /// Holds electrode indexes, not label indexes, so a highlight stays on the same electrode
        /// when the carousel turns; UpdateColors matches these values against
        /// LabelIndexToElectrodeIndex.
        /// </summary>
        private List<int> marksHighlightedTop = new List<int>();	// 1..
        private List<int> marksHighlightedBottom = new List<int>();	// 1..

        /// <summary>
        /// Same colour as the BackColor the designer gives every mark, so a label with no special
        /// state keeps that background after UpdateColors.
        /// </summary>
        public readonly Color ColorNormal = Color.FromArgb(255, 192, 128);
        public readonly Color ColorNormalText = Color.Maroon;
        public readonly Color ColorHighlighted = SystemColors.Highlight;
        public readonly Color ColorHighlightedText = SystemColors.HighlightText;

        public CarouselPosition carouselPosition = new CarouselPosition();

        /// <summary>
        /// When false, the context menu refuses to open and every menu handler returns at once, so
        /// the user cannot change electrode flags or ask for moves.
        /// </summary>
        public bool AllowStateChange = true;

        public CarouselControl()
        {
            InitializeComponent();

            // Built in numeric order whatever the designer order is, so array index i is the label
            // whose resource name ends in i + 1; every label index in this class is an index into
            // these arrays.
            marksTop = new Label[] { markTop1, markTop2, markTop3, markTop4, markTop5, markTop6, markTop7, markTop8, markTop9, markTop10, markTop11, markTop12 };
            marksBottom = new Label[]
            {
                mark1,mark2,mark3,mark4,mark5,mark6,mark7,mark8,mark9,mark10,mark11,mark12,
                mark13,mark14,mark15,mark16,mark17,mark18,mark19,mark20,mark21,mark22,mark23,mark24,
                mark25,mark26,mark27,mark28,mark29,mark30,mark31,mark32,mark33,mark34,mark35,mark36
            };
        }

        public void Init(PositionHelper _positionHelper)
        {
            positionHelper = _positionHelper;
        }

        /// <summary>
        /// Returns the label's 0-based place in the chosen ring, or -1 when the carousel position
        /// is not valid or the label is not in that ring.
        /// </summary>
        public int LabelToLabelIndex(bool top, Label label)
        {
            if (CarouselPosition.IsPositionValid(carouselPosition) == false)
            {
                return -1;
            }

            Label[] labels = top ? marksTop : marksBottom;
            for (int i = 0; i < labels.Length; i++)
            {
                if (labels[i] == label)
                {
                    return i;
                }
            }
            return -1;
        }

        public bool IsLabelInTop(Label label)	// must be Label from menu
        {
            for (int i = 0; i < marksTop.Length; i++)
            {
                if (marksTop[i] == label)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Duplicates are not checked; nothing is redrawn until UpdateColors or UpdateAll runs.
        /// </summary>
        public void Highlight(bool top, int electrode_index)
        {
            List<int> list = top ? marksHighlightedTop : marksHighlightedBottom;
            list.Add(electrode_index);
        }

        public void HighlightClear()
        {
            marksHighlightedTop.Clear();
            marksHighlightedBottom.Clear();
        }

        /// <summary>
        /// The object is stored as given, not copied, and both rings are redrawn at once.
        /// </summary>
        public void UpdatePosition(CarouselPosition position)
        {
            this.carouselPosition = position;
            UpdateAll();
        }

        public void UpdateAll()
        {
            UpdateIndexes();
            UpdateColors();
        }

        /// <summary>
        /// Each ring is handled the same way: pos 0 is the top ring and pos 1 the bottom.
        /// </summary>
        public void UpdateIndexes()
        {
            for (int pos = 0; pos < 2; pos++)
            {
                bool top = (pos == 0);
                Label[] labels = top ? marksTop : marksBottom;

                bool show_labels = false;
                if (carouselPosition != null)
                {
                    // The ring's current position is the electrode number at label 0; label i
                    // shows PositionHelper.AddToElectrodeNumber for that number and offset i.
                    int general_position = top ? carouselPosition.Top : carouselPosition.Bottom;
                    if (PositionHelper.IsElectrodeNumberValid(top, general_position))
                    {
                        show_labels = true;

                        // вывести индексы
                        for (int i = 0; i < labels.Length; i++)
                        {
                            labels[i].Text = PositionHelper.AddToElectrodeNumber(top, general_position, i).ToString();
                        }
                    }
                }

                // A null position or an invalid ring number leaves every label of that ring
                // showing a dash.
                if (show_labels == false)
                {
                    for (int i = 0; i < labels.Length; i++)
                    {
                        labels[i].Text = "–";
                    }
                }
            }
        }

        /// <summary>
        /// Order of tests: no electrode gives grey, a highlight wins over any state, then Dropped,
        /// Skip, Burned and Placed in that order, else the normal colours. For example, an
        /// electrode that is both Burned and Placed is shown orange, and a highlighted skipped one
        /// uses the system highlight colours.
        /// </summary>
        public void UpdateColors()
        {
            for (int pos = 0; pos < 2; pos++)
            {
                bool top = (pos == 0);
                Label[] labels = top ? marksTop : marksBottom;
                List<int> highlighted = top ? marksHighlightedTop : marksHighlightedBottom;

                for (int i = 0; i < labels.Length; i++)
                {
                    Label label = labels[i];

                    Types.Electrode electrode = positionHelper.LabelIndexToElectrode(top, i);
                    int electrode_index = positionHelper.LabelIndexToElectrodeIndex(top, i);

                    if (electrode == null)
                    {
                        label.ForeColor = Color.DarkGray;
                        label.BackColor = Color.LightGray;
                    }
                    else
                    {
                        if (highlighted.IndexOf(electrode_index) != -1)
                        {
                            label.ForeColor = ColorHighlightedText;
                            label.BackColor = ColorHighlighted;
                        }
                        else
                        {
                            if (electrode.Dropped)
                            {
                                label.ForeColor = Color.Black;
                                label.BackColor = Color.White;
                            }
                            else if (electrode.Skip)
                            {
                                label.ForeColor = Color.DimGray;
                                label.BackColor = Color.LightGray;
                            }
                            else if (electrode.Burned)
                            {
                                label.ForeColor = Color.White;
                                label.BackColor = Color.DarkOrange;
                            }
                            else if (electrode.Placed)
                            {
                                label.ForeColor = Color.White;
                                label.BackColor = Color.DarkGreen;
                            }
                            else
                            {
                                label.ForeColor = ColorNormalText;
                                label.BackColor = ColorNormal;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The index reaches LabelIndexToElectrodeIndex even when LabelToLabelIndex gave -1 for an
        /// invalid position, so subscribers get whatever the helper returns for it.
        /// </summary>
        private void markBottom_Click(object sender, EventArgs e)
        {
            int label_index = LabelToLabelIndex(false, sender as Label);
            if (MarkBottomClicked != null)
            {
                int electrode_index = positionHelper.LabelIndexToElectrodeIndex(false, label_index);
                MarkBottomClicked(electrode_index);
            }
        }

        private void markTop_Click(object sender, EventArgs e)
        {
            int label_index = LabelToLabelIndex(true, sender as Label);
            if (MarkTopClicked != null)
            {
                int electrode_index = positionHelper.LabelIndexToElectrodeIndex(true, label_index);
                MarkTopClicked(electrode_index);
            }
        }

        private void UpdateTooltips()
        {
            for (int pos = 0; pos < 2; pos++)
            {
                bool top = (pos == 0);
                Label[] labels = top ? marksTop : marksBottom;
                Types.ElectrodeList electrodes = top ? positionHelper.ElectrodeListTop : positionHelper.ElectrodeListBottom;

                for (int i = 0; i < labels.Length; i++)
                {
                    // The helper's electrode index is 1-based; subtracting 1 turns it into an
                    // index into the ring's electrode list, and labels mapped to 0 or below are
                    // left without a tooltip.
                    int index = positionHelper.LabelIndexToElectrodeIndex(top, i) - 1;
                    if (index >= 0)
                    {
                        string skip = "Электрод будет обстрелян";
                        if (electrodes[index].Skip)
                        {
                            skip = "Будет пропущен при экспозиции.";
                        }

                        string top_bottom = top ? "верхний" : "нижний";
                        toolTipMarks.SetToolTip(labels[i], string.Format("Электрод № {0} ({1})\r\n", index + 1, top_bottom) + "\r\n" + skip +
                        "\r\n\r\nОбжиг проведён 18:20 (28.01.2015)\r\n\r\nПроба: Имя пробы\r\nПараллельная: 2/3");
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the menu is shown, and setting e.Cancel keeps it closed. The menu stays
        /// closed when changes are locked, when it was not opened from a mark label, or when that
        /// label has no electrode.
        /// </summary>
        private void menuMarks_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (AllowStateChange == false)
            {
                e.Cancel = true;
                return;
            }

            Label lbl = _GetMenuLabel(sender);
            if (lbl == null)
            {
                e.Cancel = true;
                return;
            }

            bool top = IsLabelInTop(lbl);
            int label_index = LabelToLabelIndex(top, lbl);

            Types.Electrode electrode = positionHelper.LabelIndexToElectrode(top, label_index);
            if (electrode == null)
            {
                e.Cancel = true;
                return;
            }

            // The two checkable items are set from the electrode here, so their CheckOnClick
            // toggle starts from its current flags.
            toolStripMenuItemSkipElectrode.Checked = electrode.Skip;
            toolStripMenuItemMarkPlaced.Checked = electrode.Placed;

            e.Cancel = false;
        }

        /// <summary>
        /// Click handlers get the menu item as sender and Opening gets the menu itself; both paths
        /// end at ContextMenuStrip.SourceControl, the control the menu was opened on. Returns null
        /// for any other sender or source.
        /// </summary>
        private Label _GetMenuLabel(object sender)
        {
            ContextMenuStrip menu = null;
            // избавление от дефолтного меню Windows
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            if (tsmi != null)
            {
                menu = tsmi.Owner as ContextMenuStrip;
            }
            else
            {
                menu = sender as ContextMenuStrip;
            }

            if (menu == null)
            {
                return null;
            }

            Label lbl = menu.SourceControl as Label;
            if (lbl == null)
            {
                return null;
            }
            return lbl;
        }

        /// <summary>
        /// Shared lookup for the menu handlers: source label, then ring, then label index, then the
        /// electrode from PositionHelper; null at any failing step.
        /// </summary>
        private Types.Electrode getElectrodeFromSender(object sender)
        {
            Label lbl = _GetMenuLabel(sender);
            if (lbl == null)
            {
                return null;
            }

            bool top = IsLabelInTop(lbl);
            int label_index = LabelToLabelIndex(top, lbl);
            Types.Electrode electrode = positionHelper.LabelIndexToElectrode(top, label_index);
            if (electrode == null)
            {
                return null;
            }

            return electrode;
        }

        /// <summary>
        /// Only a newly set Skip spreads; clearing Skip on one electrode leaves the others as they
        /// are.
        /// </summary>
        private void RecalcSkipStates(Types.Electrode electrode)
        {
            bool top;
            int electrode_number;
            if (positionHelper.ElectrodeToElectrodeNumber(electrode, out top, out electrode_number) == false)
            {
                return;
            }
            if (PositionHelper.IsElectrodeNumberValid(top, electrode_number) == false)
            {
                return;
            }
            if (electrode.Skip)
            {
                // Если отменяем обстрел Top-электрода, то это автоматически отменяет обстрел Bottom-электродов для этого пинцета.
                // (но не наоборот)
                if (top)
                {
                    // установить skip всем Bottom электродам для пинцета, который находится напротив Top-электрода
                    int electrode_number_top = electrode_number;
                    // Bottom electrode numbers are 1-based, hence the i - 1 below. For example, if
                    // the probe's first bottom electrode is 5 and ProbeBottomElectrodeCount is 4,
                    // numbers 5 to 8 are marked, at list indexes 4 to 7; numbers that fail
                    // IsElectrodeNumberValid are passed over.
                    int probe_index = positionHelper.GetProbeIndexForTopElectrode(electrode_number_top);
                    int first_bottom_index = positionHelper.GetFirstBottomElectrodeForProbe(probe_index);
                    for (int i = first_bottom_index; i < first_bottom_index + positionHelper.ProbeBottomElectrodeCount; i++)
                    {
                        if (PositionHelper.IsElectrodeNumberValid(false, i))
                        {
                            positionHelper.ElectrodeListBottom[i - 1].Skip = true;
                        }
                    }
                }
                else
                {
                    int electrode_number_bottom = electrode_number;
                    int probe_index = positionHelper.GetProbeIndexForBottomElectrode(electrode_number_bottom);
                    int electrode_number_top = positionHelper.GetTopElectrodeForBottom(electrode_number_bottom);
                    // Starts true and becomes false at the first valid bottom electrode of the
                    // probe that is not skipped, so invalid numbers in the range do not stop the
                    // top electrode being skipped.
                    bool all_at_skip_state = true;

                    // Если отменяем обстрел Bottom-электрода, то это автоматически отменяет обстрел Top-электрода для этого пинцета, но только если это был последний (из 4-х) Bottom-электрод в этом пинцете.
                    int first_bottom_index = positionHelper.GetFirstBottomElectrodeForProbe(probe_index);
                    for (int i = first_bottom_index; i < first_bottom_index + positionHelper.ProbeBottomElectrodeCount; i++)
                    {
                        if (PositionHelper.IsElectrodeNumberValid(false, i) && (positionHelper.ElectrodeListBottom[i - 1].Skip == false))
                        {
                            // не весь пинцет в Skip-состоянии
                            all_at_skip_state = false;
                            break;
                        }
                    }

                    if (all_at_skip_state)
                    {
                        positionHelper.ElectrodeListTop[electrode_number_top - 1].Skip = true;
                    }
                }
            }
        }

        /// <summary>
        /// Checked, seeded from electrode.Skip when the menu opened and flipped by CheckOnClick,
        /// becomes the new flag; the cascade runs before the redraw so spread flags show at once.
        /// </summary>
        private void toolStripMenuItemSkipElectrode_Click(object sender, EventArgs e)
        {
            if (AllowStateChange == false)
            {
                return;
            }
            Types.Electrode electrode = getElectrodeFromSender(sender);
            if (electrode == null)
            {
                return;
            }
            electrode.Skip = toolStripMenuItemSkipElectrode.Checked;

            RecalcSkipStates(electrode);
            UpdateAll();

            OnElectrodeOptionsChanged();
        }

        /// <summary>
        /// Works from either ring: a top electrode and a bottom one on the same probe give the same
        /// probe_index and so the same range of bottom electrodes.
        /// </summary>
        private void toolStripMenuItemSkipProbe_Click(object sender, EventArgs e)
        {
            if (AllowStateChange == false)
            {
                return;
            }
            Types.Electrode electrode = getElectrodeFromSender(sender);
            if (electrode == null)
            {
                return;
            }
            bool top;
            int electrode_number;
            if (positionHelper.ElectrodeToElectrodeNumber(electrode, out top, out electrode_number) == false)
            {
                return;
            }
            if (PositionHelper.IsElectrodeNumberValid(top, electrode_number) == false)
            {
                return;
            }

            int probe_index = top ? positionHelper.GetProbeIndexForTopElectrode(electrode_number) : positionHelper.GetProbeIndexForBottomElectrode(electrode_number);
            int first_bottom_index = positionHelper.GetFirstBottomElectrodeForProbe(probe_index);

            // Each valid bottom electrode in the range is skipped together with its paired top
            // electrode, and both are set only when that top number is valid too.
            for (int i = first_bottom_index; i < first_bottom_index + positionHelper.ProbeBottomElectrodeCount; i++)
            {
                if (PositionHelper.IsElectrodeNumberValid(false, i))
                {
                    int electrode_number_top = positionHelper.GetTopElectrodeForBottom(i);
                    if (PositionHelper.IsElectrodeNumberValid(true, electrode_number_top))
                    {
                        positionHelper.ElectrodeListTop[electrode_number_top - 1].Skip = true;	// skip
                        positionHelper.ElectrodeListBottom[i - 1].Skip = true;	// skip
                    }
                }
            }
            UpdateAll();
            OnElectrodeOptionsChanged();
        }

        /// <summary>
        /// Sets Placed only on this electrode; unlike Skip, nothing is spread to other electrodes.
        /// </summary>
        private void toolStripMenuItemMarkPlaced_Click(object sender, EventArgs e)
        {
            if (AllowStateChange == false)
            {
                return;
            }
            Types.Electrode electrode = getElectrodeFromSender(sender);
            if (electrode == null)
            {
                return;
            }
            electrode.Placed = toolStripMenuItemMarkPlaced.Checked;

            UpdateAll();
            OnElectrodeOptionsChanged();
        }

        /// <summary>
        /// Passes -1 to every subscriber of both click events.
        /// </summary>
        private void pictureBoxCircle_Click(object sender, EventArgs e)
        {
            // clear selection
            if (MarkTopClicked != null)
            {
                MarkTopClicked(-1);
            }
            if (MarkBottomClicked != null)
            {
                MarkBottomClicked(-1);
            }
        }

        private void OnElectrodeOptionsChanged()
        {
            if (ElectrodeOptionsChanged != null)
            {
                ElectrodeOptionsChanged();
            }
        }

        /// <summary>
        /// Put and Burn differ only in the origin passed on; all checks are done in
        /// OnMoveElectrodeRequest.
        /// </summary>
        private void toolStripMenuItemMoveToPut_Click(object sender, EventArgs e)
        {
            if (AllowStateChange == false)
            {
                return;
            }
            Types.Electrode electrode = getElectrodeFromSender(sender);
            OnMoveElectrodeRequest(electrode, PositionOrigin.Put);
        }

        private void toolStripMenuItemMoveToBurn_Click(object sender, EventArgs e)
        {
            if (AllowStateChange == false)
            {
                return;
            }
            Types.Electrode electrode = getElectrodeFromSender(sender);
            OnMoveElectrodeRequest(electrode, PositionOrigin.Burn);
        }

        /// <summary>
        /// A null electrode, a failed number lookup or an invalid number ends the request silently
        /// with no event raised.
        /// </summary>
        private void OnMoveElectrodeRequest(Types.Electrode electrode, PositionOrigin origin)
        {
            if (electrode == null)
            {
                return;
            }

            bool top;
            int position;
            if (positionHelper.ElectrodeToElectrodeNumber(electrode, out top, out position) == false)
            {
                return;
            }

            if (PositionHelper.IsElectrodeNumberValid(top, position) == false)
            {
                return;
            }

            if (ElectrodeMoveRequested != null)
            {
                ElectrodeMoveRequested(top: top, electrode_index: position, origin: origin);
            }
        }
    }
}
