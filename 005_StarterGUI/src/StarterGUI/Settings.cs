/*
 * A modal settings dialog that edits a Config object and a ProbeList in place. Every control
 * handler writes its new value into config and then calls Config_OnChanged, which rebuilds the
 * whole form from config through ConfigToGUI. ConfigToGUI raises suppressGUIChanges while it sets
 * control values, so those assignments do not run the handlers again. The probe list is copied
 * into gridProbeList by UpdatePlanGrid, and cell edits are copied back into the ProbeForList items
 * by gridProbeList_CellValueChanged. OK or Enter sets Apply to true and closes the form, and
 * Cancel or Escape sets it to false, so the caller reads Apply, Config and ProbeList once the
 * dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AtomPluginNet;
using AtomNET;
using Stuff;

namespace StarterGUI
{
    public partial class Settings : Form
    {
        /// <summary>
        /// The settings being edited. Every change handler writes to it, and ConfigToGUI reads it
        /// to decide both control values and which panels are visible.
        /// </summary>
        private Config config;
        public Config Config
        {
            [DebuggerStepThrough]
            get { return config; }
        }

        /// <summary>
        /// Stays false unless OK or Enter closes the dialog. Closing the window any other way
        /// leaves it false.
        /// </summary>
        private bool apply = false;
        public bool Apply
        {
            [DebuggerStepThrough]
            get { return apply; }
        }

        /// <summary>
        /// Gives access to the export-settings editor and to the analysis table's probes and
        /// parallels.
        /// </summary>
        private MiddleMan middleMan;

        /// <summary>
        /// Passed unchanged to AtomDB_EditExportSettings when the export settings button is
        /// clicked.
        /// </summary>
        protected string exportSettingsID;
        /// <summary>
        /// Backs the grid rows one to one: row i shows probeList[i]. Resizing the probes count
        /// changes it in place, while the "take from table" button replaces it with a new instance.
        /// </summary>
        public ProbeList probeList = new ProbeList();
        public ProbeList ProbeList
        {
            [DebuggerStepThrough]
            get { return probeList; }
        }

        /// <summary>
        /// The fields are assigned before InitializeComponent, and the controls are filled from
        /// them later, in Settings_Load.
        /// </summary>
        public Settings(Config _config, ProbeList _probe_list, MiddleMan _middleman, string _export_settings_id)
        {
            config = _config;
            probeList = _probe_list;
            middleMan = _middleman;
            exportSettingsID = _export_settings_id;

            InitializeComponent();
            Helper.FixControlFlickeringRecursively(this);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds one extended-style bit to the base creation parameters and leaves
                // everything else as the base class returns it.
                cp.ExStyle = cp.ExStyle | 0x02000000;
                return cp;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Copies the settings before apply is set, the same order that Control_KeyPress uses
            // for Enter.
            _CopySettings();
            
            apply = true;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            apply = false;
            this.Close();
        }

        private void _CopySettings()
        {
        }

        /// <summary>
        /// Does nothing in the designer. At run time it fills the controls from config first and
        /// then builds the grid rows from probeList.
        /// </summary>
        private void Settings_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            
            Config_OnChanged();
            UpdatePlanGrid();
        }

        /// <summary>
        /// This handler is attached to both the OK and the Cancel buttons. Enter (13) therefore
        /// acts as OK and Escape (27) acts as Cancel, whichever of the two has focus.
        /// </summary>
        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                this._CopySettings();
                apply = true;
                this.Close();
            }
            else if (e.KeyChar == 27)
            {
                apply = false;
                this.Close();
            }
        }

        /// <summary>
        /// Both '.' and ',' are replaced with the first character of the current culture's decimal
        /// separator, so either key types a separator the control can parse.
        /// </summary>
        private void numericUpDown_CustomMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
                e.KeyChar = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
        }

        /// <summary>
        /// Raised only inside ConfigToGUI. While it is set, every change handler returns early, so
        /// values written from config are not written back, and Config_OnChanged does not recurse.
        /// </summary>
        bool suppressGUIChanges = false;

        private void numDelayMinutes_ValueChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            config.DelayMinutes = (int)numDelayMinutes.Value;
            Config_OnChanged();
        }

        private void numDelaySeconds_ValueChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            // Seconds of one minute or more are carried into the minutes field. For example,
            // minutes 3 and seconds 125 give a TotalMinutes of 2.08, so the minutes become 5 and
            // the seconds become span.Seconds, which is 5. If the carry would pass the minutes
            // Maximum of 600 (for example 599 plus 2), nothing is carried and the seconds stay at
            // 125.
            TimeSpan span = TimeSpan.FromSeconds((double)numDelaySeconds.Value);
            if (span.TotalMinutes >= 1 && numDelayMinutes.Value + (int)span.TotalMinutes <= numDelayMinutes.Maximum)
            {
                // Setting the minutes here raises numDelayMinutes_ValueChanged, and setting the
                // seconds raises this handler again with the remainder. In that nested call no
                // carry happens, so both calls end by writing the same pair into config.
                numDelayMinutes.Value = numDelayMinutes.Value + (int)span.TotalMinutes;
                numDelaySeconds.Value = span.Seconds;
            }

            config.DelayMinutes = (int)numDelayMinutes.Value;
            config.DelaySeconds = (int)numDelaySeconds.Value;
            Config_OnChanged();
        }

        /// <summary>
        /// Renders config into the controls and decides the layout. A null config leaves the form
        /// unchanged. A config value outside a NumericUpDown's Minimum..Maximum makes the Value
        /// setter throw, but the finally block still clears the suppression flag and resumes
        /// layout.
        /// </summary>
        private void ConfigToGUI()
        {
            if (config == null)
                return;

            suppressGUIChanges = true;

            this.SuspendLayout();
            try
            {
                checkBoxAskBeforeMeasurement.Checked = config.AskBeforeMeasurement;
                checkBoxIgnoreMeasurementErrors.Checked = config.IgnoreMeasurementErrors;

                checkBoxDocumentChangingUse.Checked = config.DocumentChanging_Use;
                tableDocumentChanging.Enabled = config.DocumentChanging_Use;
                numDocumentChangingMeasurementsCount.Value = config.DocumentChanging_MeasurementsCount;

                numDelayMinutes.Value = config.DelayMinutes;
                numDelaySeconds.Value = config.DelaySeconds;

                checkBoxSaveSpectraToTable.Checked = config.SaveSpectraToTable;

                // When saving to the table is on, exactly one of three modes is shown.
                // Mode_UseProbeList is tested first, so if both mode flags are true, the
                // probe-list mode wins.
                if (config.SaveSpectraToTable)
                {
                    if (config.Mode_UseProbeList)
                    {
                        radioButton_ModeSave_UseProbeList.Checked = true;

                        tableModeSave_GoToProbeList.Visible = true;

                        radioButton_ModeSave_PlainSave.Checked = false;
                        radioButton_ModeSave_DivideToProbes.Checked = false;
                        tableModeSimple_AutoDivide.Visible = false;

                        numModeProbeList_ProbesCount.Value = config.ModeProbes_ProbesCount;
                        numModeProbeList_ParallelsCount.Value = config.ModeProbes_ParallelsCount;

                        // A TabPage cannot be hidden, so the probe-list page is added or removed
                        // instead. The Contains checks prevent a duplicate add or a failed remove,
                        // and a re-added page is appended after the other tabs.
                        if (!tabControlSettings.TabPages.Contains(tabPageProbeList))
                            tabControlSettings.TabPages.Add(tabPageProbeList);

                        tableMoveProbesToDatabase.Visible = true;
                        // The leave-probes count is shown only while moving probes to the database
                        // is enabled.
                        tableMoveProbesToDatabase_LeaveProbes.Visible = config.MoveProbesToDatabase;
                    }
                    else if (config.ModeSimple_AutoDivideToProbes)
                    {
                        radioButton_ModeSave_UseProbeList.Checked = false;

                        tableModeSave_GoToProbeList.Visible = false;

                        radioButton_ModeSave_PlainSave.Checked = false;
                        radioButton_ModeSave_DivideToProbes.Checked = true;
                        tableModeSimple_AutoDivide.Visible = true;
                                             
                        if (tabControlSettings.TabPages.Contains(tabPageProbeList))
                            tabControlSettings.TabPages.Remove(tabPageProbeList);

                        tableMoveProbesToDatabase.Visible = true;
                        tableMoveProbesToDatabase_LeaveProbes.Visible = config.MoveProbesToDatabase;
                    }
                    else
                    {
                        radioButton_ModeSave_UseProbeList.Checked = false;

                        tableModeSave_GoToProbeList.Visible = false;

                        radioButton_ModeSave_PlainSave.Checked = true;
                        radioButton_ModeSave_DivideToProbes.Checked = false;
                        tableModeSimple_AutoDivide.Visible = false;

                        if (tabControlSettings.TabPages.Contains(tabPageProbeList))
                            tabControlSettings.TabPages.Remove(tabPageProbeList);

                        tableMoveProbesToDatabase.Visible = false;
                    }

                    // These values are written whichever mode is active, so the hidden controls
                    // already hold the right values if the user switches mode.
                    numModeSimple_AutoDivideParallelsCount.Value = config.ModeSimple_AutoDivideParallelsCount;

                    buttonExportSettings.Visible = config.ExportSpectrumData;

                    tableSettingsForActiveSaving.Visible = true;

                    checkBoxMoveProbesToDatabase.Checked = config.MoveProbesToDatabase;                    
                    numMoveProbesToDatabase_LeaveProbes.Value = config.MoveProbesToDatabase_LeaveProbes;

                    checkBoxExportData.Checked = config.ExportSpectrumData;
                }
                else
                {
                    // When saving is off, the controls under these panels are not refreshed. They
                    // are only hidden, together with the probe-list tab.
                    tableSettingsForActiveSaving.Visible = false;
                    tableMoveProbesToDatabase.Visible = false;
                    if (tabControlSettings.TabPages.Contains(tabPageProbeList))
                        tabControlSettings.TabPages.Remove(tabPageProbeList);
                }
            }
            finally
            {
                suppressGUIChanges = false;
                this.ResumeLayout();
                // Repaints the tab control after the tab pages may have been added or removed.
                tabControlSettings.Refresh();
            }
        }

        private void checkBoxAskBeforeMeasurement_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            this.config.AskBeforeMeasurement = this.checkBoxAskBeforeMeasurement.Checked;
            Config_OnChanged();
        }

        private void checkBoxIgnoreMeasurementErrors_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            this.config.IgnoreMeasurementErrors = this.checkBoxIgnoreMeasurementErrors.Checked;
            Config_OnChanged();
        }

        private void checkBoxSaveSpectraToTable_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            this.config.SaveSpectraToTable = this.checkBoxSaveSpectraToTable.Checked;
            Config_OnChanged();
        }

        private void checkBoxExportData_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            this.config.ExportSpectrumData = this.checkBoxExportData.Checked;
            Config_OnChanged();
        }

        private void buttonExportSettings_Click(object sender, EventArgs e)
        {
            // Opens the export settings editor. It does not change config, so the form is not
            // re-rendered.
            middleMan.AtomDB_EditExportSettings(exportSettingsID);
        }

        private void checkBoxMoveProbesToDatabase_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            this.config.MoveProbesToDatabase = checkBoxMoveProbesToDatabase.Checked;
            Config_OnChanged();
        }

        private void numMoveProbesToDatabase_LeaveProbes_ValueChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            this.config.MoveProbesToDatabase_LeaveProbes = (int)numMoveProbesToDatabase_LeaveProbes.Value;
            Config_OnChanged();
        }
        
        private void numModeSimple_AutoDivideParallelsCount_ValueChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            this.config.ModeSimple_AutoDivideParallelsCount = (int)numModeSimple_AutoDivideParallelsCount.Value;
            Config_OnChanged();
        }

        /// <summary>
        /// Resizes probeList to match the new count. Growing from 4 to 6 appends probes with Index
        /// 5 and 6, each named with the format string and its 1-based index, and each given the
        /// current config parallels count. Shrinking from 6 to 3 removes items 3 to 5 from the end,
        /// and the earlier items keep their edits.
        /// </summary>
        private void numModeProbes_ProbesCount_ValueChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            int new_probes_count = (int)numModeProbeList_ProbesCount.Value;
            int parallels_count = config.ModeProbes_ParallelsCount;
            if (new_probes_count > probeList.Count)
            {
                for (int index = probeList.Count; index < new_probes_count; ++index)
                {
                    int sample_index = index + 1;
                    string name = string.Format("Проба №{0}", sample_index.ToString());
                    ProbeForList pfl = new ProbeForList(sample_index, name, parallels_count);
                    probeList.Add(pfl);
                }
            }
            else if (new_probes_count < probeList.Count)
            {
                probeList.RemoveRange(new_probes_count, probeList.Count - new_probes_count);
            }

            this.config.ModeProbes_ProbesCount = new_probes_count;
            // The grid is rebuilt from the resized list before ConfigToGUI runs, so the row count
            // and the numeric control agree.
            UpdatePlanGrid();
            Config_OnChanged();
        }

        /// <summary>
        /// Only probes whose count still equals the old default (config.ModeProbes_ParallelsCount,
        /// before it is overwritten) take the new value, so per-row edits survive. For example, an
        /// old default of 4 with rows [4, 2, 4] and a new default of 5 gives [5, 2, 5].
        /// </summary>
        private void numModeProbes_ParallelsCount_ValueChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            int old_probes_count = probeList.Count;
            int new_parallels_count = (int)numModeProbeList_ParallelsCount.Value;
            foreach (ProbeForList pfl in probeList)
            {
                if (pfl.ParallelsCount == config.ModeProbes_ParallelsCount)
                    pfl.ParallelsCount = new_parallels_count;
            }

            this.config.ModeProbes_ParallelsCount = new_parallels_count;
            UpdatePlanGrid();
            Config_OnChanged();
        }

        private void buttonTakeFromTable_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Вы действительно хотите " +
                    "сформировать список проб для измерения из проб таблицы анализа, у которых отсутствют спектры (параллельные)?"+
                    "\n\n" +
                    "Это может быть удобно в случае использования импорта проб из внешнего файла в диалоге «Пробы».",
                "Формирование списка проб из таблицы",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Any answer other than Yes, including No and Cancel, leaves the list unchanged.
            if (dr != DialogResult.Yes)
                return;

            int parallels_count = config.ModeProbes_ParallelsCount;
            ProbeList new_probe_list = new ProbeList();
            int index = 1;
            // Keeps only the non-null table probes for which the middle man counts zero parallels.
            // They are numbered 1, 2, 3… in table order, and each is given the current default
            // parallels count.
            foreach (AtomNET.TProbe probe in middleMan.DATAITEM_Get_ProbeCollection())
            {
                if (probe == null)
                    continue;

                int count = middleMan.DATAITEM_CountParallelsOfProbeID(probe.ID, true, true);
                if (count != 0)
                    continue;

                new_probe_list.Add(new ProbeForList(index, probe.Name, parallels_count));
                ++index;
            }

            // An empty result shows a message and keeps the existing probeList, so the grid is
            // never emptied this way.
            if (new_probe_list.Count == 0)
            {
                MessageBox.Show("В таблице анализа нет проб, у которых отсутствют спектры (параллельные).",
                    "Формирование списка проб из таблицы", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            probeList = new_probe_list;
            UpdatePlanGrid();

            // The probes count is synced to the new list length. Config_OnChanged then updates
            // numModeProbeList_ProbesCount while the handlers are suppressed, so the new list is
            // not resized again.
            config.ModeProbes_ProbesCount = probeList.Count;
            Config_OnChanged();
        }

        /// <summary>
        /// Only the parallels column is validated, and it must hold an integer from 1 to 10000. The
        /// typed text is normalised first and checked only if it differs from the cell's current
        /// value. Setting e.Cancel on a failure keeps the editor open until the value is fixed or
        /// the edit is cancelled with Esc.
        /// </summary>
        private void gridProbeList_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            DataGridViewCell cell = gridProbeList.Rows[e.RowIndex].Cells[e.ColumnIndex];

            ProbeForList planItem = probeList[e.RowIndex];
            if (planItem == null)
                return;

            decimal min_value = decimal.MinValue, max_value = decimal.MaxValue;
            if (e.ColumnIndex == this.ColumnParallelsCount.Index)
            {
                if (e.ColumnIndex == this.ColumnParallelsCount.Index)
                {
                    min_value = 1;
                    max_value = 10000;
                }

                string str = cell.Value as string;
                string new_str = GridHelper_PreprocessStringWithNumber(e.FormattedValue.ToString());

                decimal new_value;
                string error_message;
                if (GridHelper_WasStringWithDecimalChanged(str, new_str))
                {
                    if (!GridHelper_GetDecimalWithChecks(new_str, true, min_value, max_value, out new_value, out error_message))
                    {
                        GridHelper_ErrorMessage(error_message);
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Once the first DataError message has been shown, this flag stays set, so later grid data
        /// errors in the same dialog are ignored silently.
        /// </summary>
        bool ignoreDataErrors = false;
        private void gridProbeList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (ignoreDataErrors)
                return;

            string error_message = e.Exception.Message;
            MessageBox.Show("Внимание, произошла критическая ошибка работы с таблицей\n" +
                "необходимо сохранить данные, закрыть Атом и сообщить подробности разработчику." +
                "\n\n" +
                "Техническое описание ошибки:\n" + error_message,
                "Критическая ошибка работы с таблицей",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);

            ignoreDataErrors = true;
        }

        /// <summary>
        /// Any row that becomes selected is deselected at once, so the grid never shows a selection
        /// highlight.
        /// </summary>
        private void gridProbeList_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.StateChanged == DataGridViewElementStates.Selected)
                e.Row.Selected = false;
        }

        /// <summary>
        /// Copies a committed cell value into the matching ProbeForList. It returns at once while
        /// UpdatePlanGrid is writing cells, so the program's own writes do not loop back into the
        /// list.
        /// </summary>
        private void gridProbeList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (gridProbeList_CellValueChanged_Suppressed)
                return;

            if (e.RowIndex < 0)
                return;

            DataGridViewCell cell = gridProbeList.Rows[e.RowIndex].Cells[e.ColumnIndex];

            ProbeForList planItem = probeList[e.RowIndex];
            if (planItem == null)
                return;

            if (e.ColumnIndex == this.ColumnParallelsCount.Index)
            {
                string str = cell.Value as string;
                string new_str = this.GridHelper_PreprocessStringWithNumber(str);
                int new_val;
                // Text that does not parse as an int leaves the item's ParallelsCount unchanged.
                if (!NumbersHelper.StringToInt(new_str, out new_val))
                    return;
                
                planItem.ParallelsCount = new_val;
            }
            else if (e.ColumnIndex == this.ColumnName.Index)
            {
                string new_str = cell.Value as string;
                // A cleared name cell is stored as an empty string rather than null.
                planItem.Name = new_str ?? string.Empty;
            }
        }

        #region GridHelper Functions

        private void GridHelper_ErrorMessage(string error_message)
        {
            MessageBox.Show(error_message + "\n\n" +
                "Введите новое значение либо отмените редактирование значения ячейки клавишей Esc.",
                "Ошибка при заполнении численного поля",
            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Normalises numeric text: null or empty gives empty; otherwise a comma becomes a dot, the
        /// text is trimmed, and a leading dot gets a zero. For example, " ,5 " becomes " .5 ", then
        /// ".5", then "0.5".
        /// </summary>
        private string GridHelper_PreprocessStringWithNumber(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;

            string new_str = str.Replace(',', '.');
            new_str = new_str.Trim();
            if (new_str.Length > 0 && new_str[0] == '.')
                new_str = "0" + new_str;

            return new_str;
        }

        /// <summary>
        /// Reports whether the edit changed anything. Old "4" and new "4" give false; old "4" and
        /// new "" give true; old null and new "" give false. The comparison is culture-aware and
        /// case-sensitive.
        /// </summary>
        private bool GridHelper_WasStringWithDecimalChanged(string old_str, string new_str)
        {
            if (!string.IsNullOrEmpty(new_str))
            {
                if (string.Compare(old_str, new_str, false) != 0)
                    return true;
            }
            else
            {
                if (!string.IsNullOrEmpty(old_str))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the checks in order: blank, then unparsable, then not whole (when
        /// must_be_integer), then below min, then above max. It returns false with the message for
        /// the first check that fails. Passing decimal.MinValue or decimal.MaxValue as a bound
        /// turns that bound check off.
        /// </summary>
        private bool GridHelper_GetDecimalWithChecks(string new_str, bool must_be_integer, decimal min, decimal max, out decimal new_val, out string error_message)
        {
            new_val = 0.0m;
            if (string.IsNullOrWhiteSpace(new_str))
            {
                error_message = "Эта величина не может быть пустым значением";
                return false;
            }

            decimal d;
            if (!NumbersHelper.StringToDecimal(new_str, out d))
            {
                error_message = "Некорректное значение числа";
                return false;
            }

            if (must_be_integer)
            {
                // A value such as 2.5 fails because Math.Round gives 2. A value of 2.0 passes as a
                // whole number.
                if (Math.Round(d) != d)
                {
                    error_message = string.Format("Значение должно быть целым числом", min);
                    return false;
                }
            }

            if (min != decimal.MinValue)
            {
                if (d < min)
                {
                    error_message = string.Format("Значение не может быть меньше {0}", min);
                    return false;
                }
            }

            if (max != decimal.MaxValue)
            {
                if (d > max)
                {
                    error_message = string.Format("Значение не может быть больше {0}", max);
                    return false;
                }
            }

            error_message = string.Empty;
            return true;
        }

        #endregion

        /// <summary>
        /// Raised by UpdatePlanGrid while it writes cells, so gridProbeList_CellValueChanged
        /// ignores those writes.
        /// </summary>
        bool gridProbeList_CellValueChanged_Suppressed = false;
        /// <summary>
        /// Makes the grid match probeList. Rows are added or removed at the end until the counts
        /// are equal, every row's three cells are rewritten from its item, and the rows are then
        /// recoloured.
        /// </summary>
        private void UpdatePlanGrid()
        {
            this.gridProbeList_CellValueChanged_Suppressed = true;
            // Any open edit is ended after the suppression flag is set. A value committed here is
            // therefore not copied into probeList, and the rewrite below replaces it.
            ResetGridEditModeFix();

            int new_probes_count = probeList.Count;
            int old_probes_count = gridProbeList.Rows.Count;
            if (old_probes_count < new_probes_count)
            {
                int rows_to_add_count = new_probes_count - old_probes_count;
                this.gridProbeList.Rows.Add(rows_to_add_count);
            }
            else if (old_probes_count > new_probes_count)
            {
                int rows_to_remove_count = old_probes_count - new_probes_count;
                for (int index = 0; index < rows_to_remove_count; ++index)
                    this.gridProbeList.Rows.RemoveAt(this.gridProbeList.Rows.Count - 1);
            }

            for (int index = 0; index < new_probes_count; ++index)
            {
                ProbeForList planItem = probeList[index];

                DataGridViewRow row = this.gridProbeList.Rows[index];
                DataGridViewCell indexCell = row.Cells[this.ColumnIndex.Index];
                DataGridViewCell nameCell = row.Cells[this.ColumnName.Index];
                DataGridViewCell parallelsCountCell = row.Cells[this.ColumnParallelsCount.Index];

                indexCell.Value = planItem.Index.ToString();
                nameCell.Value = planItem.Name.ToString();
                parallelsCountCell.Value = planItem.ParallelsCount.ToString();
            }

            this.gridProbeList_CellValueChanged_Suppressed = false;

            this.GUI_ColorProbeListGrid();
        }

        /// <summary>
        /// Colours rows alternately: even indexes (0, 2, …) are White and odd indexes are
        /// WhiteSmoke, all using the grid's default text colour. It assumes the grid already has
        /// one row per probe, which UpdatePlanGrid ensures just before calling it.
        /// </summary>
        private void GUI_ColorProbeListGrid()
        {
            ProbeList probe_list = this.probeList;           

            int probes_count = probe_list.Count;

            for (int index = 0; index < probes_count; ++index)
            {
                ProbeForList planItem = probe_list[index];
                DataGridViewRow row = this.gridProbeList.Rows[index];

                if (index % 2 == 0)
                    ColorGridRow(row, Color.White, this.gridProbeList.DefaultCellStyle.ForeColor);
                else
                    ColorGridRow(row, Color.WhiteSmoke, this.gridProbeList.DefaultCellStyle.ForeColor);
            }
        }

        private void ColorGridRow(DataGridViewRow row, Color backcolor, Color forecolor)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.BackColor = backcolor;
                cell.Style.ForeColor = forecolor;
            }
        }

        /// <summary>
        /// EndEdit commits or closes the current cell editor, and NotifyCurrentCellDirty(false)
        /// clears the grid's dirty flag before the rows change.
        /// </summary>
        private void ResetGridEditModeFix()
        {
            gridProbeList.EndEdit();
            gridProbeList.NotifyCurrentCellDirty(false);
        }

        /// <summary>
        /// The one place every handler calls after changing config, so layout and values are always
        /// derived again from config as a whole.
        /// </summary>
        private void Config_OnChanged()
        {
            ConfigToGUI();
        }

        private void button_ModeSave_GoToProbeList_Click(object sender, EventArgs e)
        {
            // The button does nothing when the probe-list tab is not currently in the tab control.
            if (tabControlSettings.TabPages.Contains(tabPageProbeList))
                tabControlSettings.SelectedTab = tabPageProbeList;
        }

        /// <summary>
        /// Each radio handler acts only for the button that became checked, and the button being
        /// unchecked in the same group returns. The two mode flags are set together so they never
        /// disagree.
        /// </summary>
        private void radioButton_ModeSave_UseProbeList_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            if (this.radioButton_ModeSave_UseProbeList.Checked)
            {
                config.Mode_UseProbeList = true;
                config.ModeSimple_AutoDivideToProbes = false;
                Config_OnChanged();
            }
        }

        private void radioButton_ModeSave_PlainSave_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            if (this.radioButton_ModeSave_PlainSave.Checked)
            {
                config.Mode_UseProbeList = false;
                config.ModeSimple_AutoDivideToProbes = false;
                Config_OnChanged();
            }
        }

        private void radioButton_ModeSave_DivideToProbes_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            if (this.radioButton_ModeSave_DivideToProbes.Checked)
            {
                config.Mode_UseProbeList = false;
                config.ModeSimple_AutoDivideToProbes = true;
                Config_OnChanged();
            }
        }

        private void checkBoxDocumentChangingUse_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            // ConfigToGUI then enables or disables the measurements-count panel to match the new
            // value.
            this.config.DocumentChanging_Use = checkBoxDocumentChangingUse.Checked;
            Config_OnChanged();
        }

        private void numDocumentChangingMeasurementsCount_ValueChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;

            // The control's Minimum of 1 keeps this count at 1 or more when it is set from the
            // form.
            this.config.DocumentChanging_MeasurementsCount = (int)numDocumentChangingMeasurementsCount.Value;
            Config_OnChanged();
        }
    }
}
