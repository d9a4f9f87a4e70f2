/*
 * Keeps the dosing and plan settings in an XML file beside the executable, mirrors them in the
 * settings controls, and shows the sample plan in gridProbes. On load the run state is reset, the
 * calibration list is bound, the file is read or written from defaults, and OnConfigChanged pushes
 * the values into the controls. Each control's change handler calls ConfigGUIFieldChanged, which
 * copies all controls into config, copies config back, saves and refreshes;
 * SuppressConfigGUIFieldChanges keeps the copy-back from restarting that cycle. Grid row i always
 * shows probeList[i], and cell edits are validated and parsed back into that probe.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.IO;
using AtomNET;
using AutoSampler;
using XMLAdvanced_Net;
using Stuff;
using IO = System.IO;

using AbsorptionDevice = HardwareDevices.AbsorptionDevice;

namespace AtomPluginGUI
{
    public partial class AutoSampler
    {
        /// <summary>
        /// Replaced by a fresh object in AutoSampler_Load before the file is read, so the defaults
        /// of AutoSamplerConfig are what gets saved when no file exists.
        /// </summary>
        protected AutoSamplerConfig config = new AutoSamplerConfig();
        /// <summary>
        /// Stays empty until the host calls UpdateAbsorptionProgramList, so until then both program
        /// lists hold only the current-program row.
        /// </summary>
        private HardwareDevices.AbsorptionProgramList absorptionProgramList = new HardwareDevices.AbsorptionProgramList();
        /// <summary>
        /// Sentinel for "keep the current program": it is row 0 of every table built by
        /// CreateDataTableWithPrograms. SetAbsorptionProgramIfNeeded recognises it by reference and
        /// restores the program saved at start instead of setting a new one.
        /// </summary>
        private static readonly HardwareDevices.AbsorptionProgram EmptyAbsorptionProgram = new HardwareDevices.AbsorptionProgram();

        /// <summary>
        /// Bound to comboBoxDefaultProgram and also searched by FindProgramFromName to turn a grid
        /// cell's program name back into a program object; the grid column gets its own, separately
        /// built table.
        /// </summary>
        private System.Data.DataTable dataTableDefaultPrograms = new System.Data.DataTable();
        /// <summary>
        /// Filled once by InitComboboxCalibrationMeasurements; its integer values are cast to and
        /// from CalibrationMeasurementMode.
        /// </summary>
        private System.Data.DataTable dataTableCalibrationMeasurements = new System.Data.DataTable();

        /// <summary>
        /// While true, ConfigGUIFieldChanged returns at once, so values written into controls by
        /// code are not copied back into config and saved.
        /// </summary>
        private bool SuppressConfigGUIFieldChanges = false;

        /// <summary>
        /// ResetAutoState comes first so row coloring and button states see an idle run. The
        /// calibration list is bound before CopyConfigToGUI because setting its SelectedValue needs
        /// the data source.
        /// </summary>
        private void AutoSampler_Load(object sender, EventArgs e)
        {
            ResetAutoState();
            InitComboboxCalibrationMeasurements();

            // Загрузка конфигурации
            config = new AutoSamplerConfig();
            string config_file_path = FindConfigFilePath();
            if (File.Exists(config_file_path)) // Файл есть, загружаем настройки
            {
                try
                {
                    config.LoadFromFile(config_file_path);
                }
                catch (Exception ex)
                {
                    // The failed load is reported, and then the file is overwritten from config as
                    // it stands after the attempt, so the unreadable content is replaced.
                    MessageBox.Show("Не удалось загрузить файл конфигурации:\n" + config_file_path + "\n\nОшибка:\n" + ex.Message);
                    SaveConfig();
                }
            }
            else // Нет файла в каталоге - запишем путой в ini\AutoSampler.xml
            {
                // With no file, the defaults of the new config object are written out, creating
                // the file that later loads read.
                SaveConfig();
            }

            // Pushes the loaded values into the controls and saves once more, so the file always
            // matches what the controls show.
            OnConfigChanged();

            // Показать данные
            UpdateProbesGrid();
            tabControlMain.SelectedTab = tabSettings;

            // Must follow the config load, because the control maxima and increments are computed
            // from the dispenser step size stored in config.
            CorrectVolumeVolume();
            GUI_UpdateAll();

            statusRequester.Start();
        }

        /// <summary>
        /// Limits every volume field to the volume of DISPENSER_MAX_STEPS_TO_ALLOW steps, makes
        /// each arrow click one dispenser step, and snaps the current value onto a whole step.
        /// Example with 0.01 ml per step: the maximum is 1800 × 0.01 = 18 ml and the increment 0.01
        /// ml. The step-count fields get the same 1800 limit, so a volume and its step count
        /// convert into each other without exceeding either field.
        /// </summary>
        private void CorrectVolumeVolume()
        {
            // A Maximum lowered below the current Value pulls the Value down with it, which raises
            // ValueChanged and its handlers.
            numProbeVolume.Maximum = ConvertDispenserStepsToVolume(DISPENSER_MAX_STEPS_TO_ALLOW);
            numProbeVolume.Increment = config.DispenserVolumeInMlOfOneStep;
            numVolume_CorrectValue(numProbeVolume);

            numCleaningVolume.Maximum = ConvertDispenserStepsToVolume(DISPENSER_MAX_STEPS_TO_ALLOW);
            numCleaningVolume.Increment = config.DispenserVolumeInMlOfOneStep;
            numVolume_CorrectValue(numCleaningVolume);

            numManualProbeGiveSteps.Maximum = DISPENSER_MAX_STEPS_TO_ALLOW;
            numManualProbeTakeSteps.Maximum = DISPENSER_MAX_STEPS_TO_ALLOW;

            numManualProbeTakeVolume.Maximum = ConvertDispenserStepsToVolume(DISPENSER_MAX_STEPS_TO_ALLOW);
            numManualProbeTakeVolume.Increment = config.DispenserVolumeInMlOfOneStep;
            numVolume_CorrectValue(numManualProbeTakeVolume);

            numManualProbeGiveVolume.Maximum = ConvertDispenserStepsToVolume(DISPENSER_MAX_STEPS_TO_ALLOW);
            numManualProbeGiveVolume.Increment = config.DispenserVolumeInMlOfOneStep;
            numVolume_CorrectValue(numManualProbeGiveVolume);
        }

        /// <summary>
        /// Save errors are only shown to the user, never thrown, so callers such as OnConfigChanged
        /// continue with the in-memory settings.
        /// </summary>
        private void SaveConfig()
        {
            if (config == null)
                return;

            string config_file_path = FindConfigFilePath();
            try
            {
                config.SaveToFile(config_file_path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Не удалось сохранить файл конфигурации:\n" + config_file_path + "\n\nОшибка:\n" + ex.Message);
            }
        }
        /// <summary>
        /// Relative to the executable folder, not the working directory: FindConfigFilePath joins
        /// it with the full startup path.
        /// </summary>
        protected static readonly string PATH_FILE_OPTIONS_XML = IO.Path.Combine("ini", "AutoSampler.xml");
        private static string FindConfigFilePath()
        {
            return IO.Path.Combine(FindExeFullPath(), PATH_FILE_OPTIONS_XML);
        }
        private static string FindExeFullPath()
        {
            return IO.Path.GetFullPath(Application.StartupPath);
        }

        /// <summary>
        /// Order matters: controls are refreshed from config under the suppression flag, then the
        /// file is written, then buttons and labels are updated.
        /// </summary>
        private void OnConfigChanged()
        {
            CopyConfigToGUI();
            SaveConfig();
            GUI_UpdateAll();
        }
        /// <summary>
        /// Called by the host whenever its program list changes; both tables are rebuilt, and index
        /// 0 selects the current-program row.
        /// </summary>
        public void UpdateAbsorptionProgramList(HardwareDevices.AbsorptionProgramList absorption_program_list)
        {
            absorptionProgramList = absorption_program_list;
            InitComboboxAbsorptionProgramList();

            // по умолчанию выбираем наверху списка
            if (comboBoxDefaultProgram.Items.Count > 0)
                comboBoxDefaultProgram.SelectedIndex = 0;
        }
        /// <summary>
        /// The combo uses "value" so its SelectedValue is the program object that buttonCreatePlan
        /// reads. The grid column uses "name" because its cells hold the title string, which
        /// gridProbes_CellValueChanged maps back through FindProgramFromName.
        /// </summary>
        private void InitComboboxAbsorptionProgramList()
        {
            dataTableDefaultPrograms = CreateDataTableWithPrograms();
            comboBoxDefaultProgram.DataSource = dataTableDefaultPrograms;
            comboBoxDefaultProgram.DisplayMember = "display";
            comboBoxDefaultProgram.ValueMember = "value";

            ColumnProgram.DataSource = CreateDataTableWithPrograms();
            ColumnProgram.DisplayMember = "display";
            ColumnProgram.ValueMember = "name";
            ColumnProgram.ValueType = typeof(string);
        }
        /// <summary>
        /// Each row holds display text, the program object and its title; row 0 is the
        /// current-program sentinel, followed by the host programs in list order.
        /// </summary>
        private System.Data.DataTable CreateDataTableWithPrograms()
        {
            DataTable table = new DataTable();
            DataColumn displayColumn = new DataColumn("display", typeof(string));
            DataColumn valueColumn = new DataColumn("value", typeof(HardwareDevices.AbsorptionProgram));
            DataColumn programName = new DataColumn("name", typeof(string));
            table.Columns.Add(displayColumn);
            table.Columns.Add(valueColumn);
            table.Columns.Add(programName);

            table.Rows.Add("<Текущая программа>", EmptyAbsorptionProgram, EmptyAbsorptionProgram.Title);
            foreach (var program in absorptionProgramList)
            {
                table.Rows.Add(program.Title, program, program.Title);
            }
            return table;
        }
        /// <summary>
        /// Must run only once: a second call would add the "display" and "value" columns to the
        /// same table again, which DataTable rejects. The flag is raised because binding the data
        /// source selects the first item and fires SelectedIndexChanged, whose handler would
        /// otherwise save half-built settings before the file is read. The integers 0, 1 and 2 must
        /// match the numeric values of CalibrationMeasurementMode, since CopyGUIToConfig and
        /// CopyConfigToGUI convert by plain casts.
        /// </summary>
        private void InitComboboxCalibrationMeasurements()
        {
            SuppressConfigGUIFieldChanges = true;

            DataTable table = dataTableCalibrationMeasurements;
            DataColumn displayColumn = new DataColumn("display", typeof(string));
            DataColumn valueColumn = new DataColumn("value", typeof(int));
            table.Columns.Add(displayColumn);
            table.Columns.Add(valueColumn);
            
            table.Rows.Add("Не проводить измерение", 0);
            table.Rows.Add("Перед измерением с нагревом", 1);
            table.Rows.Add("Перед измерением без нагрева", 2);
            
            comboBoxCalibrationMeasurement.DataSource = table;
            comboBoxCalibrationMeasurement.DisplayMember = "display";
            comboBoxCalibrationMeasurement.ValueMember = "value";

            SuppressConfigGUIFieldChanges = false;
        }
        /// <summary>
        /// Single quotes are doubled for DataTable.Select filter syntax, so a title Cu's becomes
        /// name = 'Cu''s'. Titles need not be unique, so the first matching row wins. No match
        /// gives null, and a null name searches for the empty string.
        /// </summary>
        private HardwareDevices.AbsorptionProgram FindProgramFromName(string name)
        {
            string badFilterString = string.Format("name = '{0}'", (name ?? string.Empty).Replace("'", "''"));
            DataRow[] rows = dataTableDefaultPrograms.Select(badFilterString);
            if (rows == null || rows.Length == 0)
                return null;
            return rows[0].ItemArray[1] as HardwareDevices.AbsorptionProgram;
        }

        /// <summary>
        /// Setting NumericUpDown.Value outside a control's Minimum..Maximum throws, so stored
        /// values must fit the ranges; for example, a ParallelsCount of 0 is below the minimum of 1
        /// for numParallelsCount. The flag only silences ConfigGUIFieldChanged, so
        /// numVolume_ValueChanged still snaps the volumes onto dispenser steps.
        /// </summary>
        private void CopyConfigToGUI()
        {
            SuppressConfigGUIFieldChanges = true;

            numCleaningCount.Value = config.CleaningCount;
            numCleaningVolume.Value = config.CleaningVolume;

            numProbesCount.Value = config.ProbesCount;
            numParallelsCount.Value = config.ParallelsCount;
            numProbeVolume.Value = config.ProbeVolume;

            checkBoxUseCustomPrograms.Checked = config.UseCustomPrograms;
            // Reads config, not the checkbox, so it has to come after config.UseCustomPrograms is
            // final.
            OnUseCustomProgramsChanged();

            comboBoxCalibrationMeasurement.SelectedValue = (int)config.CalibrationMeasurement;

            ShowDeviceStatus(config.ShowDeviceStatus);

            SuppressConfigGUIFieldChanges = false;
        }
        /// <summary>
        /// Hides the default-program picker and the per-probe program column together when custom
        /// programs are off. Probe programs stay stored, but SetAbsorptionProgramIfNeeded ignores
        /// them.
        /// </summary>
        private void OnUseCustomProgramsChanged()
        {
            if (config.UseCustomPrograms)
            {
                labelDefaultProgram.Visible = true;
                comboBoxDefaultProgram.Visible = true;
                ColumnProgram.Visible = true;
            }
            else
            {
                labelDefaultProgram.Visible = false;
                comboBoxDefaultProgram.Visible = false;
                ColumnProgram.Visible = false;
            }
        }
        /// <summary>
        /// Common target of every settings control's change handler.
        /// </summary>
        private void ConfigGUIFieldChanged()
        {
            if (SuppressConfigGUIFieldChanges)
                return;

            CopyGUIToConfig();
            OnConfigChanged();
        }
        /// <summary>
        /// Reads every field at once, so a change to one control also stores the current state of
        /// all the others. The calibration combo must have a selection, because a null
        /// SelectedValue cannot be unboxed to the enum.
        /// </summary>
        private void CopyGUIToConfig()
        {
            config.CleaningCount = (int)numCleaningCount.Value;
            config.CleaningVolume = numCleaningVolume.Value;

            config.ProbesCount = (int)numProbesCount.Value;
            config.ParallelsCount = (int)numParallelsCount.Value;
            config.ProbeVolume = numProbeVolume.Value;

            config.UseCustomPrograms = checkBoxUseCustomPrograms.Checked;
            config.CalibrationMeasurement = (CalibrationMeasurementMode)comboBoxCalibrationMeasurement.SelectedValue;
        }


        // =================================================================

        // Работа с картой проб, таблица gridProbes
        private bool IgnoreDataErrors = false;

        /// <summary>
        /// Grows or shrinks the grid to probeList.Count rows and rewrites every cell as text,
        /// keeping row i bound to probeList[i] as the cell handlers assume. Writing the cells
        /// raises CellValueChanged, so each value is parsed back into the same probe.
        /// </summary>
        private void UpdateProbesGrid()
        {
            AutoSamplerProbeList probeList = this.probeList;

            // Подгоняем кол-во строк в таблице до нужного
            int probesCount = probeList.Count;
            int gridRows = gridProbes.Rows.Count;
            if (gridRows < probesCount) // добавляем строки
            {
                int rowsToAdd = probesCount - gridRows;
                gridProbes.Rows.Add(rowsToAdd);
            }
            else if (gridRows > probesCount) // удаляем строки
                for (int i = 0, count = gridRows - probesCount; i < count; i++)
                    gridProbes.Rows.RemoveAt(gridProbes.Rows.Count - 1);

            // Заполняем таблицу
            for (int i = 0; i < probesCount; i++)
            {
                AutoSamplerProbe probe = probeList[i];
                DataGridViewRow row = gridProbes.Rows[i];
                DataGridViewCell cell_index = row.Cells[ColumnIndex.Index];
                DataGridViewCell cell_type = row.Cells[ColumnType.Index];
                DataGridViewCell cell_name = row.Cells[ColumnName.Index];
                DataGridViewCell cell_parallel = row.Cells[ColumnParallelsCount.Index];
                DataGridViewCell cell_program = row.Cells[ColumnProgram.Index];

                // Shown 1-based, while the grid and list indices stay 0-based.
                cell_index.Value = (i + 1).ToString();

                DataGridViewImageCell cell_type_icon = cell_type as DataGridViewImageCell;
                cell_type_icon.ValueIsIcon = false;
                if (cell_type_icon != null)
                    SetTypeIcon(cell_type_icon, probe.Type);

                cell_name.Value = probe.Name;
                cell_parallel.Value = probe.ParallelsCount.ToString();
                cell_program.Value = probe.Program.Title;
            }
            GUI_ColorProbesGrid();
        }
        /// <summary>
        /// The current probe row during a run, paused included, is green with white text. Otherwise
        /// specimens are light green, and the other rows alternate white and WhiteSmoke by index.
        /// This is called on every status read, so the highlight follows autoCurrentProbeIndex; the
        /// grid must already have a row for every probe.
        /// </summary>
        private void GUI_ColorProbesGrid()
        {
            AutoSamplerProbeList probeList = this.probeList;

            int probesCount = probeList.Count;
            for (int i = 0; i < probesCount; i++)
            {
                AutoSamplerProbe probe = probeList[i];
                DataGridViewRow row = gridProbes.Rows[i];

                if (runState != RunState.None && i == autoCurrentProbeIndex)
                    ColorGridRow(row, Color.Green, Color.White);
                else if (probe.Type == AutoSamplerProbe.ProbeType.Specimen)
                    ColorGridRow(row, Color.LightGreen, gridProbes.DefaultCellStyle.ForeColor);
                else
                {
                    if (i % 2 == 0)
                        ColorGridRow(row, Color.White, gridProbes.DefaultCellStyle.ForeColor);
                    else
                        ColorGridRow(row, Color.WhiteSmoke, gridProbes.DefaultCellStyle.ForeColor);
                }
            }
        }
        /// <summary>
        /// Sets the style on each cell, which overrides the grid's RowsDefaultCellStyle.
        /// </summary>
        private void ColorGridRow(DataGridViewRow row, Color backcolor, Color forecolor)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.BackColor = backcolor;
                cell.Style.ForeColor = forecolor;
            }
        }
        /// <summary>
        /// Clears any row the moment it becomes selected, so the selection highlight never hides
        /// the status colors.
        /// </summary>
        private void gridProbes_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.StateChanged == DataGridViewElementStates.Selected)
                e.Row.Selected = false;
        }
        /// <summary>
        /// The keys match the names given to the imageListProbeType32 images.
        /// </summary>
        private void SetTypeIcon(DataGridViewImageCell cell_type_icon, AutoSamplerProbe.ProbeType type)
        {
            if (cell_type_icon != null)
            {
                string image_name;
                if (type == AutoSamplerProbe.ProbeType.Specimen)
                    image_name = "specimen";
                else
                    image_name = "probe";
                cell_type_icon.Value = imageListProbeType32.Images[image_name];
            }
        }
       
        /// <summary>
        /// Shown only once per form: after the first error IgnoreDataErrors stays true, and later
        /// data errors are dropped silently.
        /// </summary>
        private void gridProbes_DataError(object sender, DataGridViewDataErrorEventArgs e)  // Ошибки в ячейках таблицы (несоответствие типов)
        {
            if (IgnoreDataErrors)
                return;

            MessageBox.Show("Внимание, произошла критическая ошибка работы с таблицей\n" +
                "необходимо сохранить данные, закрыть Атом и сообщить подробности разработчику.\n" +
                "\n" +
                "Техническое описание ошибки:\n" +
                e.Exception.Message, "Критическая ошибка работы с таблицей",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            IgnoreDataErrors = true;
        }
        /// <summary>
        /// Only the type column reacts: a click toggles between Probe and Specimen, updates the
        /// icon and recolors the grid. The row index is used directly as the probeList index.
        /// </summary>
        private void gridProbes_CellClick(object sender, DataGridViewCellEventArgs e) // клик по ячейке таблицы
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (!isEditOfGridActived)
                return;

            DataGridView grid = sender as DataGridView;
            if (grid == null)
                return;

            DataGridViewCell cell = grid[e.ColumnIndex, e.RowIndex];
            if (cell == null)
                return;

            AutoSamplerProbe probe = probeList[e.RowIndex];
            if (probe == null)
                return;

            if (e.ColumnIndex == ColumnType.Index)
            {
                if (probe.Type == AutoSamplerProbe.ProbeType.Probe)
                    probe.Type = AutoSamplerProbe.ProbeType.Specimen;
                else if (probe.Type == AutoSamplerProbe.ProbeType.Specimen)
                    probe.Type = AutoSamplerProbe.ProbeType.Probe;
                SetTypeIcon(cell as DataGridViewImageCell, probe.Type);
                GUI_ColorProbesGrid();
            }
        }
        private void gridProbes_SelectionChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Only the parallels column is checked, and it allows whole numbers from 1 to 10000.
        /// Unchanged text skips the checks; otherwise a failure shows a message, and e.Cancel keeps
        /// the editor open. For example, "2,5" becomes "2.5" and is rejected as not whole, and an
        /// empty value after "4" is rejected as empty.
        /// </summary>
        private void gridProbes_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) // проверка вводимых во время редактирования значений в ячейках
        {
            if (!isEditOfGridActived)
                return;
            if (e.RowIndex < 0)
                return;
            DataGridViewCell cell = gridProbes.Rows[e.RowIndex].Cells[e.ColumnIndex];
            AutoSamplerProbe probe = probeList[e.RowIndex];
            if (probe == null)
                return;

            decimal min = decimal.MinValue;
            decimal max = decimal.MaxValue;
            if (e.ColumnIndex == ColumnParallelsCount.Index) // 1 .. 10000
            {
                if (e.ColumnIndex == ColumnParallelsCount.Index)
                {
                    min = 1;
                    max = 10000;
                }
                string old_str = cell.Value as string;
                string new_str = GridHelper_PreprocessStringWithNumber(e.FormattedValue.ToString());
                decimal new_decimal;
                string error_message;
                if (GridHelper_WasStringWithDecimalChanged(old_str, new_str))
                {
                    if (!GridHelper_GetDecimalWithChecks(new_str, true, min, max, out new_decimal, out error_message))
                    {
                        GridHelper_ErrorMessage(error_message);
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// When true, gridProbes_CellValueChanged returns before touching any probe.
        /// </summary>
        private bool gridProbes_CellValueChanged_Suppressed = false;
        /// <summary>
        /// Parallels text that doesn't parse as an int is ignored, and the probe keeps its count.
        /// The program cell holds the title (the column's ValueMember), so that title is looked up
        /// to get the program object.
        /// </summary>
        private void gridProbes_CellValueChanged(object sender, DataGridViewCellEventArgs e) // после подтверждения изменения значения в ячейке
        {
            if (gridProbes_CellValueChanged_Suppressed)
                return;
            if (!isEditOfGridActived)
                return;
            if (e.RowIndex < 0)
                return;
            DataGridViewCell cell = gridProbes.Rows[e.RowIndex].Cells[e.ColumnIndex];
            AutoSamplerProbe probe = probeList[e.RowIndex];
            if (probe == null)
                return;

            // проверки пред вводом делались в проверке валдации ячейки, но ... если бы они не прошли, то ничего бы сюда не пришло - форматированные строки уже приведены к нормальному виду без пробелов в начале-конце и развбитыми по разрядам, так что их не трогаем.
            if (e.ColumnIndex == ColumnParallelsCount.Index)
            {
                string new_str = cell.Value as string;
                int new_int;
                if (!NumbersHelper.StringToInt(GridHelper_PreprocessStringWithNumber(new_str), out new_int))
                    return;
                probe.ParallelsCount = new_int;
            }
            else if (e.ColumnIndex == ColumnName.Index)
            {
                string new_str = cell.Value as string;
                probe.Name = new_str;
            }
            else if (e.ColumnIndex == ColumnProgram.Index)
            {
                string new_str = ((DataGridViewComboBoxCell)cell).Value as string;
                probe.Program = FindProgramFromName(new_str);
            }
        }

        private void GridHelper_ErrorMessage(string error_message)
        {
            MessageBox.Show(error_message + "\n" +
                "\n" +
                "Введите новое значение либо отмените редактирование значения ячейки клавишей Esc.",
                "Ошибка при заполнении численного поля", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Normalises the decimal separator and padding, so " ,75 " becomes "0.75". Null or empty
        /// input gives the empty string.
        /// </summary>
        private string GridHelper_PreprocessStringWithNumber(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;

            string s = str.Replace(',', '.');
            s = s.Trim();
            if (s.Length > 0 && s[0] == '.')
                s = "0" + s;
            return s;
        }
        /// <summary>
        /// Two empty values count as unchanged; otherwise a plain string.Compare decides, so "4"
        /// and "4" give false while "4" and "04" give true.
        /// </summary>
        private bool GridHelper_WasStringWithDecimalChanged(string old_str, string new_str)
        {
            if (!string.IsNullOrEmpty(new_str))
            {
                if (string.Compare(old_str, new_str) != 0)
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
        /// Checks run in order: not blank, parses, whole if required, then bounds; decimal.MinValue
        /// and decimal.MaxValue mean no bound. Example with bounds 1..10000: "10001" fails with the
        /// upper-bound message naming 10000, while "3" passes with an empty error_message.
        /// </summary>
        private bool GridHelper_GetDecimalWithChecks(string new_str, bool must_be_integer, decimal min, decimal max, out decimal new_val, out string error_message)
        {
            new_val = default(decimal);
            if (string.IsNullOrWhiteSpace(new_str))
            {
                error_message = "Эта величина не может быть пустым значением";
                return false;
            }

            decimal new_decimal;
            if (!NumbersHelper.StringToDecimal(new_str, out new_decimal))
            {
                error_message = "Некорректное значение числа";
                return false;
            }
            if (must_be_integer && Math.Round(new_decimal) != new_decimal)
            {
                error_message = string.Format("Значение должно быть целым числом", min);
                return false;
            }
            if (min != decimal.MinValue && new_decimal < min)
            {
                error_message = string.Format("Значение не может быть меньше {0}", min);
                return false;
            }
            if (max != decimal.MaxValue && new_decimal > max)
            {
                error_message = string.Format("Значение не может быть больше {0}", max);
                return false;
            }

            error_message = string.Empty;
            return true;
        }
    }
}
