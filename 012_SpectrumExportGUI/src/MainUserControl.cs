/*
 * A plugin panel for exporting spectra. The host drives it through the ATOM_ overrides and
 * supplies a MiddleMan, which answers questions about the current file, table and spectra. On
 * first creation the panel loads a Config from XML, shows it in the controls and fills in
 * defaults. After that, each change to the path box, format combo or folder checkbox is written
 * straight back into that Config, which is saved again on unload. Each of the three export buttons
 * resolves the format, prepares the target folder, gathers its data through MiddleMan and opens a
 * modal FormProgress.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AtomNET;
using AtomPluginNet;
using System.Drawing;
using SpectrumExportGUI.Types;
using Stuff;
using System.Text.RegularExpressions;

namespace SpectrumExportGUI
{
    public partial class MainUserControl : AtomPluginNetBaseClass
    {
        /// <summary>
        /// Set only by ATOM_SetMiddleMan. Every export handler and ExportPrepareFolderPath
        /// dereference it, so exporting works only after the host has supplied it.
        /// </summary>
        MiddleMan middleMan;

        // Объект конфигурации
        protected Config _Config;
        /// <summary>
        /// Relative part of the config path; FindConfigPath prefixes it with the host executable's
        /// folder.
        /// </summary>
        protected static readonly string FILE_OPTIONS_XML		= @"ini\NET_SpectrumExport.xml";

        // Объект для обработки ошибок
        protected MyExceptionManager m_MyExceptionManager = new MyExceptionManager();

        /// <summary>
        /// Designer controls are created first. Their change handlers write into _Config, which
        /// stays null until ATOM_FormFirstTimeCreate runs.
        /// </summary>
        public MainUserControl()
        {
            InitializeComponent();

            // Application.ThreadException is a static event, so this handler stays attached beyond
            // this control until ATOM_PluginUnload removes it.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(m_MyExceptionManager.OnThreadException);
        }

        public override string ATOM_Plugin_GetExternalName()
        {
            // Вернем название плагина
            return "Экспорт спектров";
        }

        public override string ATOM_Plugin_GetInternalName()
        {
            // Вернем внутреннее имя плагина
            return "SpectrumExport";
        }

        /// <summary>
        /// Must be called before any export button is clicked, because the button handlers call
        /// middleMan directly.
        /// </summary>
        public override void ATOM_SetMiddleMan(MiddleMan _middleman)
        {
            this.middleMan = _middleman;
        }

        /// <summary>
        /// Runs once at start. It creates a fresh Config, fills it from the XML file if that works
        /// and otherwise writes a new file. It then mirrors the Config in the controls and applies
        /// defaults for an empty path or an unselected format.
        /// </summary>
        public override void ATOM_FormFirstTimeCreate() // старт программы
        {
            // Получим конфигурацию
            _Config = new Config();
            string sPath = FindConfigPath();

            // Загружаем данные из файла
            if (File.Exists(sPath))
            {
                // Попробуем загрузить в конфигурацию
                try
                {
                    // LoadFromFile assigns ExportPath before it parses the format and flag. A
                    // failure part-way can therefore leave some fields loaded and others at their
                    // defaults.
                    _Config.LoadFromFile(sPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Не удалось загрузить файл конфигурации:\n" + sPath + "\n\nОшибка:\n" + ex.Message);
                    // Overwrites the unreadable file with whatever _Config holds now, which may
                    // include fields read before the failure. The new file carries the current
                    // format version.
                    SaveConfig();
                }
            }
            else
            {
                SaveConfig(); // <<<<< старт! Файл конфигурации не существует, сохраним  
            }

            // Покажем в интерфейсе
            ApplyChangedConfig();

            // Установим относительный путь по умолчанию
            if (textBoxExportPath.Text == null || textBoxExportPath.Text.Length < 1)
            {
                // Goes two levels above the folder holding this plugin's assembly, then into
                // Data\Export. For example, an assembly in X:\App\Plugins\Net gives
                // X:\App\Data\Export once GetFullPath resolves the ".." parts.
                String _path_lib = Path.Combine(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), "..", ".."), "Data", "Export");

                // Setting Text fires textBoxExportPath_TextChanged, so the default path also lands
                // in _Config and is saved on unload.
                textBoxExportPath.Text = Path.GetFullPath(_path_lib);
            }

            // Установим первую строчку для формата выгрузки, если формат не выбран
            if (comboBoxFormat.Items.Count > 0 && comboBoxFormat.SelectedIndex < 0)
            {
                // Reached when the stored format is None, since that maps to index -1 and
                // ApplyChangedConfig leaves the combo unselected. Setting the index fires
                // comboBoxFormat_SelectedIndexChanged, which stores StandardTextTables in _Config.
                comboBoxFormat.SelectedIndex = 0;
            }
        }

        public override void ATOM_OnDestroy()
        {

        }

        /// <summary>
        /// The removal builds a new delegate instance. It still detaches the handler added in the
        /// constructor, because delegates compare by target and method.
        /// </summary>
        public override void ATOM_PluginUnload()
        {
            // Сохраним конфигурацию
            SaveConfig();
            Application.ThreadException -= new System.Threading.ThreadExceptionEventHandler(m_MyExceptionManager.OnThreadException);
        }

        /// <summary>
        /// Accepts every window event from the host without acting on it.
        /// </summary>
        public override bool ATOM_Event_Window(UInt64 code, IntPtr pv)
        {
            return true;
        }

        /// <summary>
        /// Accepts every support-plugin event from the host without acting on it.
        /// </summary>
        public override bool ATOM_Event_SupportPlugin(UInt64 code, IntPtr pv)
        {
            return true;
        }

        /// <summary>
        /// Never blocks the host form from closing; the config is saved in ATOM_PluginUnload
        /// instead.
        /// </summary>
        public override bool ATOM_FormClosing()
        {
            return true;
        }

        public override bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out string tooltip)
        {
            image = Properties.Resources.AtomButtonImage;
            // The bar ID is kept as a resource string; Convert.ToInt32 throws FormatException if
            // it is not a whole number.
            resource_id = Convert.ToInt32(Properties.Resources.AtomButtonBarID);
            tooltip = Properties.Resources.AtomButtonTooltip;

            return true;
        }

        /// <summary>
        /// Used by start-up and by unload. A failure is only reported in a message box and never
        /// rethrown, so unload carries on. Before ATOM_FormFirstTimeCreate, _Config is null and
        /// nothing is written.
        /// </summary>
        private void SaveConfig()
        {
            if (_Config == null)
                return;

            string sPath = FindConfigPath();

            // Попробуем сохранить в файл
            try
            {
                _Config.SaveToFile(sPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Не удалось сохранить файл конфигурации:\n" + sPath + "\n\nОшибка:\n" + ex.Message);
            }
            return;
        }

        private static string FindConfigPath()
        {
            // Joins the host executable's folder with the relative name, e.g. X:\App gives
            // X:\App\ini\NET_SpectrumExport.xml. The ini folder is not created here, so if it is
            // missing the save fails and SaveConfig reports it.
            return System.IO.Path.GetFullPath(Application.StartupPath) +
                System.IO.Path.DirectorySeparatorChar.ToString() +
                FILE_OPTIONS_XML;
        }

        /// <summary>
        /// Pushes _Config into the controls, touching a control only when its value differs. Each
        /// assignment fires that control's change handler, which writes the same value back into
        /// _Config, so the two stay equal.
        /// </summary>
        private void ApplyChangedConfig()
        {
            // Установка формата экспорта
            int export_format_index = _ExportFormatToComboboxIndex(_Config.ExportFormat);
            if (export_format_index != comboBoxFormat.SelectedIndex)
            {
                comboBoxFormat.SelectedIndex = export_format_index;
            }

            // Установка папки для сохранения
            if (_Config.ExportPath != null && _Config.ExportPath.Length > 0 && String.Compare(textBoxExportPath.Text, _Config.ExportPath) != 0)
            {
                textBoxExportPath.Text = _Config.ExportPath;
            }

            // Флаг создания папки с именем спектра
            if (checkBoxExportCreateFilenameFolder.Checked != _Config.CreateFolderWithSPDName)
            {
                checkBoxExportCreateFilenameFolder.Checked = _Config.CreateFolderWithSPDName;
            }
        }

        /// <summary>
        /// Maps StandardTextTables, AppolickiyDat and Absorption to rows 0, 1 and 2. None or any
        /// other value gives -1, which means no selection.
        /// </summary>
        private int _ExportFormatToComboboxIndex(ExportFormat export_format)
        {
            int combobox_index = -1;

            if (export_format == ExportFormat.StandardTextTables)
            {
                combobox_index = 0;
            }
            else if (export_format == ExportFormat.AppolickiyDat)
            {
                combobox_index = 1;
            }
            else if (export_format == ExportFormat.Absorption)
            {
                combobox_index = 2;
            }

            return combobox_index;
        }

        /// <summary>
        /// Maps rows 0, 1 and 2 back to StandardTextTables, AppolickiyDat and Absorption; -1 or any
        /// other row gives None. The row is read from comboBoxFormat.SelectedIndex, and every
        /// caller passes that same value.
        /// </summary>
        private ExportFormat _ComboboxIndexToExportFormat(int combobox_index)
        {
            ExportFormat export_format = ExportFormat.None;

            if (comboBoxFormat.SelectedIndex == 0)
            {
                export_format = ExportFormat.StandardTextTables;
            }
            else if (comboBoxFormat.SelectedIndex == 1)
            {
                export_format = ExportFormat.AppolickiyDat;
            }
            else if (comboBoxFormat.SelectedIndex == 2)
            {
                export_format = ExportFormat.Absorption;
            }
            else
            {
                export_format = ExportFormat.None;
            }

            return export_format;
        }

        /// <summary>
        /// Метод выдёргивает недопустимые символы из имени файла и пути
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="replaceChar"></param>
        /// <returns></returns>
        public static string RemoveInvalidCharactersFileName(string filename, string replaceChar)
        {
            // Pools the characters that are invalid in file names and in paths. After escaping
            // they go inside [...], so the regex matches any single one of them.
            string regexSearch = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            Regex r = new Regex(string.Format("[{0}]", Regex.Escape(regexSearch)));
            // Each invalid character is replaced on its own. For example, on Windows "a:b?c" with
            // "_" gives "a_b_c", and an empty replaceChar simply deletes them.
            return r.Replace(filename, replaceChar);
        }

        #region Events

        // Обработка кнопки выбора папки экспорта
        private void buttonExportPathBrowse_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current path. On cancel, both the text box and _Config keep
            // their old values.
            folderBrowserDialogExport.SelectedPath = textBoxExportPath.Text;

            if (folderBrowserDialogExport.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            textBoxExportPath.Text = folderBrowserDialogExport.SelectedPath;
        }

        private void textBoxExportPath_TextChanged(object sender, EventArgs e)
        {
            // Every edit, typed or set in code, goes straight into _Config. The path is not
            // checked until an export runs Path.GetFullPath on it.
            _Config.ExportPath = textBoxExportPath.Text;
        }

        // Обработка селектора формата экспорта
        private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection (index -1) stores None.
            _Config.ExportFormat = _ComboboxIndexToExportFormat(comboBoxFormat.SelectedIndex);
        }

        private void checkBoxExportCreateFilenameFolder_CheckedChanged(object sender, EventArgs e)
        {
            _Config.CreateFolderWithSPDName = checkBoxExportCreateFilenameFolder.Checked;
        }

        #endregion //Events

        #region Buttons Handlers

        ////////////////////////////////

        // Подготовка выгрузки - создание папок
        private string ExportPrepareFolderPath(ExportFormat export_format)
        {
            // Returns the folder to export into, creating it if needed. If no format is chosen it
            // warns and returns an empty string, which every caller treats as a signal to stop.
            string result_folder_path = string.Empty;

            // Не надо выгружать в несуществующий формат
            if (export_format == ExportFormat.None)
            {
                MessageBox.Show("Не выбран формат для экспорта", "Экспорт спектров", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return string.Empty;
            }

            // Выгрузка идёт в одну базовую папку
            result_folder_path = Path.GetFullPath(textBoxExportPath.Text);
            // CreateDirectory also creates missing parent folders. An empty or malformed path
            // makes GetFullPath throw, and the calling button handler catches that and shows the
            // message.
            if (!Directory.Exists(result_folder_path))
            {
                Directory.CreateDirectory(result_folder_path);
            }

            // Если включён флаг "Создавать папку с именем файла спектра", тогда для каждого спетра
            // создаётся отдельная папка, куда выгружаются спектры
            if (checkBoxExportCreateFilenameFolder.Checked)
            {
                // The subfolder is named after the host's current file without its extension, e.g.
                // sample01.spd gives <base>\sample01. CreateDirectory does nothing if the folder
                // already exists.
                string root_dirname = Path.GetFileNameWithoutExtension(this.middleMan.MAIN_GetCurrentFilePath());
                result_folder_path = Path.Combine(result_folder_path, root_dirname);

                Directory.CreateDirectory(result_folder_path);
            }

            return result_folder_path;
        }

        // Выгрузить текущий спектр
        private void buttonExportSpectrum_Click(object sender, EventArgs e)
        {
            // Format and folder are settled first, so a missing format stops the export before
            // MiddleMan is queried. Any exception thrown in this block ends up as a plain message
            // box.
            try
            {
                // Выбранный формат выгрузки
                ExportFormat export_format = _ComboboxIndexToExportFormat(comboBoxFormat.SelectedIndex);

                // Папка, куда будут экспортированы данные. В том числе и подпапки, если они включены
                string result_folder_path = ExportPrepareFolderPath(export_format);

                // Не удалось подготовить папку
                if (string.IsNullOrEmpty(result_folder_path))
                {
                    return;
                }

                // Номер пробы
                int current_probe_id = this.middleMan.TABLE_DataItem_Get_CurrentSelectedID();
                // Two probes are fetched: the one for the selected data item and the current probe
                // that holds the spectrum. Both are passed on, and only the spectrum is checked
                // for null.
                TProbe current_probe = this.middleMan.DATAITEM_GetProbeByID(current_probe_id);

                // Проба, где находится выбранный спектр
                int current_spectrum_probe_id = this.middleMan.TABLE_Get_CurrentProbeID();
                TProbe current_spectrum_probe = this.middleMan.DATAITEM_GetProbeByID(current_spectrum_probe_id);

                // Выбранный спектр
                TSPE_Net selected_spectrum = this.middleMan.SPE_Get_FromTable(current_probe_id, current_spectrum_probe_id, true);

                // Проверка, если выбранного спектра нет, немного ругнёмся и завершимся
                if (selected_spectrum == null)
                {
                    MessageBox.Show("Необходим выбранный спектр для экспорта", "Не выбран спектр из таблицы анализа", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Экспорт выбранного спектра
                {
                    // The seven-argument FormProgress takes format, folder, current column as the
                    // line ID, spectrum probe, selected probe and spectrum. ShowDialog blocks
                    // until the form closes.
                    FormProgress fp = new FormProgress(this.middleMan, export_format, result_folder_path, this.GetCurrentLineID(), current_spectrum_probe, current_probe, selected_spectrum);
                    fp.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return;
            }
        }

        // Выгрузить выбранную пробу
        private void buttonExportProbe_Click(object sender, EventArgs e)
        {
            // Same sequence as the spectrum export, but the whole current probe is exported. Its
            // ID comes from TABLE_Get_CurrentProbeID, and only the probe is checked for null.
            try
            {
                // Выбранный формат выгрузки
                ExportFormat export_format = _ComboboxIndexToExportFormat(comboBoxFormat.SelectedIndex);

                // Папка, куда будут экспортированы данные. В том числе и подпапки, если они включены
                string result_folder_path = ExportPrepareFolderPath(export_format);

                // Не удалось подготовить папку
                if (string.IsNullOrEmpty(result_folder_path))
                {
                    return;
                }

                // Номер выбранной пробы
                int current_probe_id = this.middleMan.TABLE_Get_CurrentProbeID();

                // Получим указатель на выбранную пробу
                TProbe current_probe = this.middleMan.DATAITEM_GetProbeByID(current_probe_id);

                // Проверка, если пробы нет, немного ругнёмся и завершимся
                if (current_probe == null)
                {
                    MessageBox.Show("Необходима выбранная проба для экспорта", "Не выбрана проба из таблицы анализа", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Экспорт выбранной пробы спектров
                {
                    // The five-argument FormProgress takes format, folder, line ID and the probe.
                    FormProgress fp = new FormProgress(this.middleMan, export_format, result_folder_path, this.GetCurrentLineID(), current_probe);
                    fp.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return;
            }
        }

        // Выгрузить всю таблицу
        private void buttonExportWholeTable_Click(object sender, EventArgs e)
        {
            // A whole-table export needs no selection, so only format and folder are checked
            // before FormProgress receives format, folder and line ID.
            try
            {
                // Выбранный формат выгрузки
                ExportFormat export_format = _ComboboxIndexToExportFormat(comboBoxFormat.SelectedIndex);

                // Папка, куда будут экспортированы данные. В том числе и подпапки, если они включены
                string result_folder_path = ExportPrepareFolderPath(export_format);

                // Не удалось подготовить папку
                if (string.IsNullOrEmpty(result_folder_path))
                {
                    return;
                }

                // Экспорт всей таблицы
                {
                    FormProgress fp = new FormProgress(this.middleMan, export_format, result_folder_path, this.GetCurrentLineID());
                    fp.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return;
            }
        }

        #endregion Handlers

        #region Data retreiving

        // Выбранная линия в таблице результатов
        private int GetCurrentLineID()
        {
            // The column selected in the results table is what all three exports pass as the line
            // ID.
            return this.middleMan.TABLE_Get_CurrentColumnID();
        }

        #endregion //Data retreiving

    }
}
