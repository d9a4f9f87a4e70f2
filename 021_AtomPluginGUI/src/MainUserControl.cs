/*
 * Hosts a panel for building a report pack: the user picks data items through a preset or by
 * clicking grid rows, can attach an SPD file, writes a comment, chooses a sending method and
 * presses a button that passes everything to a modal ProcessingForm. The back field owns the
 * persisted Config and the DataS item list, and every part of the control reads and writes them.
 * Event handlers copy edits into back.Config and call Config_OnChanged, which saves the config,
 * pushes it back into the controls through ConfigToGUI and refreshes the send button. The
 * suppressGUIChanges flag stops that push from re-entering the change handlers. Setup runs in a
 * fixed order: presets in the constructor, then bindings, config load and the first push when the
 * control loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using Stuff;
using AuxiliaryStuffNet;
using AtomPluginGUI.Program;

namespace AtomPluginGUI
{
    public class MainUserControl : UserControl
    {
        /// <summary>
        /// In the designer the base parameters are used unchanged, so the extended style is applied
        /// only when the control runs.
        /// </summary>
        protected override CreateParams CreateParams { get { return DesignMode ? DefaultCreateParams : GetCreateParamsToUse(); } }
        protected CreateParams DefaultCreateParams { get { return base.CreateParams; } }
        /// <summary>
        /// Virtual so that a derived control can return different window parameters. It starts from
        /// the base parameters, so any base styles are kept.
        /// </summary>
        protected virtual CreateParams GetCreateParamsToUse()
        {
            CreateParams cp = DefaultCreateParams;
            cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
            return cp;
        }
        /// <summary>
        /// Skipped in a remote terminal session. It walks only the direct children, and a child
        /// matches only when its exact runtime type is one of those listed, so subclasses are not
        /// matched. After InitializeComponent the only direct child is tableMain, a
        /// TableLayoutPanel.
        /// </summary>
        protected void FixControlFlickering()
        {
            if (SystemInformation.TerminalServerSession)
                return;
            DoubleBuffered = true; // Enable double-buffering for this form
            foreach (var cntrl in Controls)
                if (cntrl.GetType() == typeof(TableLayoutPanel) || // These controls will have double buffering enabled
                    cntrl.GetType() == typeof(FlowLayoutPanel) ||
                    cntrl.GetType() == typeof(Panel) ||
                    cntrl.GetType() == typeof(GroupBox) ||
                    cntrl.GetType() == typeof(SplitContainer) ||
                    cntrl.GetType() == typeof(DataGridView) ||
                    cntrl.GetType() == typeof(TabControl) ||
                    cntrl.GetType() == typeof(UserControl)
                    )
                    typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cntrl, true, null);
        }

        /// <summary>
        /// Invoked from ConfigToGUI. It receives (false, false) while the data grid is open and
        /// (false, true) while it is closed.
        /// </summary>
        public delegate void AskAutoSizeChangeHandler(bool autosize_horizontal, bool autosize_vertical);
        /// <summary>
        /// Set by the hosting code. A null value is allowed, and ConfigToGUI then skips the call.
        /// </summary>
        public AskAutoSizeChangeHandler AskAutoSizeChange
        {
            get { return askAutoSizeChange; }
            set { askAutoSizeChange = value; }
        }

        /// <summary>
        /// The single backend instance. Presets, bindings and sending all work on its Config and on
        /// its DataS items.
        /// </summary>
        AtomReportBackend back = new AtomReportBackend();

        BindingSource dataBindingSource = new BindingSource();
        /// <summary>
        /// Array order is the order of the dropdown entries. DoDataBindings binds
        /// ComboBoxValueMember as the value, so SelectedValue holds the SendingMethod enum value
        /// that comboBoxSendingMethod_SelectedValueChanged casts back.
        /// </summary>
        SendingMethodForComboBox[] sendingMethodsForComboBox = {
                                                    new SendingMethodForComboBox(SendingMethod.ToServer, "Отправить на сервер разработчикам"),
                                                    new SendingMethodForComboBox(SendingMethod.ViaEmail, "Отправить по электронной почте"),
                                                    new SendingMethodForComboBox(SendingMethod.ToDisk, "Сохранить на диск или флеш-накопитель")
                                                };
        DataTypePreSet presetStandard;
        DataTypePreSet presetFull;
        DataTypePreSet presetFullWithSPD;
        DataTypePreSet presetSmall;
        DataTypePreSet presetReserveAtomCopy;
        DataTypePreSet presetCustom;
        /// <summary>
        /// Array order is the order of the preset dropdown entries, and FindPreSet searches this
        /// array.
        /// </summary>
        DataTypePreSet[] presetsAll;

        /// <summary>
        /// True while code is writing config values into controls. The TextChanged and
        /// SelectedValueChanged handlers return early while it is set, so those writes do not loop
        /// back into Config_OnChanged.
        /// </summary>
        bool suppressGUIChanges;
        /// <summary>
        /// Holds the last pack name handed to ProcessingForm. buttonSend_Click compares each new
        /// name against it to ignore repeated clicks.
        /// </summary>
        string previousPackPath = string.Empty;
        AskAutoSizeChangeHandler askAutoSizeChange;

        public MainUserControl()
        {
            if (DesignMode)
                return;
            Application.ThreadException += new ThreadExceptionEventHandler(Stuff.MyExceptionManager.OnThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Stuff.MyExceptionManager.OnUnhandledException);
            
            // Runs before InitializeComponent. The presets depend only on the back field, which
            // the field initializer has already created.
            FillPresents();

            InitializeComponent();
            FixControlFlickering();
        }
        /// <summary>
        /// Each non-custom preset holds references to items in back.DataS. ApplyPreSet later
        /// matches these items against AllData by ID. The custom preset has an empty list because
        /// its selection comes from Config.SelectedDataList instead.
        /// </summary>
        public void FillPresents()
        {
            presetStandard = new DataTypePreSet("standard", "Стандартный пакет отчёта", new DataType[] {
                        back.DataS.SystemInfo, back.DataS.IniDir, back.DataS.Crashdump});
            presetFull = new DataTypePreSet("full", "Полный пакет (без SPD файла)", new DataType[] {
                        back.DataS.SystemInfo, back.DataS.IniDir, back.DataS.AtomDir, back.DataS.Bmkhware, back.DataS.Crashdump});
            presetFullWithSPD = new DataTypePreSet("full_with_spd", "Полный пакет (плюс SPD файл)", new DataType[] {
                        back.DataS.SystemInfo, back.DataS.IniDir, back.DataS.AtomDir, back.DataS.Bmkhware, back.DataS.Crashdump, back.DataS.SPDFile});
            presetSmall = new DataTypePreSet("minimal", "Минимальный пакет отчёта", new DataType[] {
                        back.DataS.SystemInfo});
            presetReserveAtomCopy = new DataTypePreSet("atom_backup", "Резервная копия Атома", new DataType[] {
                        back.DataS.SystemInfo, back.DataS.AtomDir});
            presetCustom = new DataTypePreSet("custom", "Выбор пользователя", new DataType[] {
                        });
            presetsAll = new DataTypePreSet[] { presetStandard, presetFull, presetFullWithSPD, presetSmall, presetReserveAtomCopy, presetCustom };
        }
        /// <summary>
        /// The order matters. Bindings and item sizes are set up first, the config is loaded next,
        /// and an empty preset falls back to the standard one. Config_OnChanged then saves the
        /// config and pushes it into the controls. When no SPD path is stored, the file dialog
        /// starts in the Data folder under AtomPathHelper.AtomDir.
        /// </summary>
        public void FormFirstTimeCreate()
        {
            DoDataBindings();
            back.Config_Initialization();
            if (string.IsNullOrEmpty(back.Config.SelectedDataPreset))
                back.Config.SelectedDataPreset = presetStandard.ID;
            Config_OnChanged();
            if (string.IsNullOrEmpty(back.Config.SPDFilePath))
                openFileDialogSPDFile.InitialDirectory = Path.Combine(AtomPathHelper.AtomDir, "Data");
            GUI_UpdateAll();
        }

        private void MainUserControl_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            FormFirstTimeCreate();
        }

        /// <summary>
        /// Returns without changes when no config is loaded. Layout is suspended while the six
        /// update steps run. The finally block clears the suppress flag and resumes layout even if
        /// a step throws, so later user edits are still handled.
        /// </summary>
        private void ConfigToGUI()
        {
            if (back.Config == null)
                return;
            suppressGUIChanges = true;
            SuspendLayout();
            try
            {
                ConfigToGUI_UpdateSendingMethod();
                ConfigToGUI_UpdateSelectedPresetsAndData();
                ConfigToGUI_UpdateSPDFile();
                ConfigToGUI_UpdateComment();
                ConfigToGUI_UpdateSendToDiskLocation();
                ConfigToGUI_UpdateDataSelection();
            }
            catch (Exception ex)
            {
                AuxiliaryStuffNet.MyMessageBox.ShowException(ex);
            }
            finally
            {
                suppressGUIChanges = false;
                ResumeLayout();
                Refresh();
            }

            // Exceptions thrown by the host callback are swallowed, so a failing host cannot break
            // the config push.
            try
            {
                if (back.Config.IsDataSelectionOpened)
                {
                    if (askAutoSizeChange != null)
                        askAutoSizeChange(false, false);
                }
                else
                {
                    if (askAutoSizeChange != null)
                        askAutoSizeChange(false, true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The value is written only when it differs, so a control already showing the config value
        /// is left untouched.
        /// </summary>
        private void ConfigToGUI_UpdateComment()
        {
            if (!string.Equals(textBoxComment.Text, back.Config.Comment))
                textBoxComment.Text = back.Config.Comment;
        }
        /// <summary>
        /// Sets one of four states from the checkbox and the path. If the item is unchecked, the
        /// panel is hidden. If no path is set, the "not set" label shows. If the file is missing,
        /// the "missing" label shows on a coral background. If the file exists, the OK label shows
        /// and its size is read. In the first three states Size is null, so the item adds nothing
        /// to GetTotalSizeForCheckedData.
        /// </summary>
        private void ConfigToGUI_UpdateSPDFile()
        {
            if (!string.Equals(textBoxSPDFilePath.Text, back.Config.SPDFilePath))
                textBoxSPDFilePath.Text = back.Config.SPDFilePath;

            if (!string.IsNullOrEmpty(back.Config.SPDFilePath))
            {
                if (!string.Equals(openFileDialogSPDFile.FileName, back.Config.SPDFilePath))
                    openFileDialogSPDFile.FileName = back.Config.SPDFilePath;
            }

            if (!back.DataS.SPDFile.IsChecked)
            {
                tableSPDFile.Visible = false;
                back.DataS.SPDFile.Title = "SPD файл";
                back.DataS.SPDFile.Size = null;
            }
            else if (string.IsNullOrEmpty(back.Config.SPDFilePath))
            {
                labelSPDFileError_OK.Visible = false;
                labelSPDFileError_NotSet.Visible = true;
                labelSPDFileError_FileDoesNotExist.Visible = false;
                textBoxSPDFilePath.BackColor = SystemColors.Window;
                // The panel sits inside tableData, so it is shown only while the data selection
                // grid is open.
                tableSPDFile.Visible = back.Config.IsDataSelectionOpened;
                back.DataS.SPDFile.Title = "SPD файл (не указан)";
                back.DataS.SPDFile.Size = null;
            }
            else if (!File.Exists(back.Config.SPDFilePath))
            {
                labelSPDFileError_OK.Visible = false;
                labelSPDFileError_NotSet.Visible = false;
                labelSPDFileError_FileDoesNotExist.Visible = true;
                textBoxSPDFilePath.BackColor = Color.LightCoral;
                tableSPDFile.Visible = back.Config.IsDataSelectionOpened;
                back.DataS.SPDFile.Title = "SPD файл (некорректный путь)";
                back.DataS.SPDFile.Size = null;
            }
            else
            {
                labelSPDFileError_OK.Visible = true;
                labelSPDFileError_NotSet.Visible = false;
                labelSPDFileError_FileDoesNotExist.Visible = false;
                textBoxSPDFilePath.BackColor = SystemColors.Window;
                tableSPDFile.Visible = back.Config.IsDataSelectionOpened;
                back.DataS.SPDFile.Title = "SPD файл (" + Path.GetFileName(back.Config.SPDFilePath) + ")";
                back.DataS.SPDFile.Size = back.GetSize(back.DataS.SPDFile);
            }
            // Title and Size were changed on a bound item, so the grid is refreshed to show the
            // new text.
            UpdateBindings();
        }
        private void ConfigToGUI_UpdateSendToDiskLocation()
        {
            if (!string.Equals(textBoxSendToDiskLocation.Text, back.Config.SendToDiskLocation))
                textBoxSendToDiskLocation.Text = back.Config.SendToDiskLocation;

            // An empty location leaves the dialog's SelectedPath as it was.
            if (!string.IsNullOrEmpty(back.Config.SendToDiskLocation))
            {
                if (!string.Equals(folderBrowserDialogSaveToDisk.SelectedPath, back.Config.SendToDiskLocation))
                    folderBrowserDialogSaveToDisk.SelectedPath = back.Config.SendToDiskLocation;
            }
        }
        /// <summary>
        /// An empty or unknown preset ID yields null and is treated as custom. The config is
        /// rewritten to the custom ID and is saved on the next Config_Save.
        /// </summary>
        private void ConfigToGUI_UpdateSelectedPresetsAndData()
        {
            DataTypePreSet preset = 
                string.IsNullOrEmpty(back.Config.SelectedDataPreset) 
                ? null : FindPreSet(back.Config.SelectedDataPreset);

            if (preset == null || preset.IsCustom)
            {
                back.Config.SelectedDataPreset = presetCustom.ID;
                comboBoxDataPreSets.SelectedValue = presetCustom.ID;
                // SelectedDataList is a space-separated list of IDs built by
                // FillConfigSelectedDataList. For the list "x z", only the items whose ID is
                // exactly "x" or "z" become checked, and all other items are unchecked.
                var ids = back.Config.SelectedDataList.Split(' ');
                foreach (var data in back.DataS.AllData)
                    data.IsChecked = ids.FirstOrDefault((string id) => { return string.Equals(data.ID, id); }) != null;
            }
            else
            {
                comboBoxDataPreSets.SelectedValue = preset.ID;
                ApplyPreSet(preset);
            }
        }
        /// <summary>
        /// A linear search with ordinal, case-sensitive comparison. It returns null when no preset
        /// has the given ID.
        /// </summary>
        private DataTypePreSet FindPreSet(string id)
        {
            foreach (var p in presetsAll)
                if (string.Equals(p.ID, id))
                    return p;
            return null;
        }

        /// <summary>
        /// The common end of almost every handler. It saves first, then rewrites every control from
        /// the config. ConfigToGUI re-applies either the preset or the custom list to the
        /// checkboxes, so the config must already hold the new selection when this runs.
        /// </summary>
        private void Config_OnChanged()
        {
            back.Config_Save();
            ConfigToGUI();
            GUI_UpdateAll();
        }
        /// <summary>
        /// At present it only refreshes the send button state.
        /// </summary>
        private void GUI_UpdateAll()
        {
            GUI_UpdateSendReadyState();
        }
        /// <summary>
        /// Sending is enabled only if at least one checked item also reports a valid size. For
        /// example, a checked SPD item with Size null cannot enable the button on its own if
        /// HasValidSize is false for it.
        /// </summary>
        private void GUI_UpdateSendReadyState()
        {
            bool has_checked_data = false;
            foreach (var data in back.DataS.AllData)
                if (data.IsChecked && data.HasValidSize)
                {
                    has_checked_data = true; break;
                }
            buttonSend.Enabled = has_checked_data;
        }
        /// <summary>
        /// The flag is set so that assigning the combo data sources, which can raise
        /// SelectedValueChanged, does not write to the config before it is loaded.
        /// </summary>
        private void DoDataBindings()
        {
            suppressGUIChanges = true;
            try
            {
                // Setting a type as the data source fixes the item schema before any items are
                // added. Add returns each item's row position, which is stored in gridIndex.
                dataBindingSource.DataSource = typeof(DataType);
                foreach (var data in back.DataS.AllData)
                    data.gridIndex = dataBindingSource.Add(data);
                // Only the four designer columns are shown. Their DataPropertyName values bind to
                // GridHumanIndex, GridIsChecked, GridTitle and GridSize.
                gridData.AutoGenerateColumns = false;
                gridData.DataSource = dataBindingSource;

                // DisplayMember and ValueMember are set before DataSource, so binding uses them
                // from the start.
                comboBoxDataPreSets.DisplayMember = "ComboBoxDisplayMember";
                comboBoxDataPreSets.ValueMember = "ComboBoxValueMember";
                comboBoxDataPreSets.DataSource = presetsAll;

                comboBoxSendingMethod.DisplayMember = "ComboBoxDisplayMember";
                comboBoxSendingMethod.ValueMember = "ComboBoxValueMember";
                comboBoxSendingMethod.DataSource = sendingMethodsForComboBox;

                // Sizes are computed once here. Afterwards only the SPD item's size is recomputed,
                // in ConfigToGUI_UpdateSPDFile.
                foreach (var data in back.DataS.AllData)
                    data.Size = back.GetSize(data);
                UpdateBindings();
                GUI_UpdateAll();
            }
            finally
            {
                suppressGUIChanges = false;
            }
        }
        /// <summary>
        /// Passing false means only item values changed and the column layout is kept.
        /// </summary>
        private void UpdateBindings()
        {
            dataBindingSource.ResetBindings(false);
        }
        /// <summary>
        /// Adds up the sizes in bytes of checked items. Items with a null Size are skipped, so an
        /// empty selection returns 0.
        /// </summary>
        private long GetTotalSizeForCheckedData()
        {
            long size = 0;
            foreach (var data in back.DataS.AllData)
                if (data.IsChecked && data.Size != null)
                    size += data.Size.Value;
            return size;
        }
        /// <summary>
        /// The email limit is 20 × 1024 × 1024 = 20,971,520 bytes. Every other method gets a hard
        /// stop above 4 × 1024 × 1024 × 1000 = 4,194,304,000 bytes (4000 MiB), and then a
        /// confirmation above 200 MiB = 209,715,200 bytes. Only an explicit Yes continues, so No
        /// and Cancel both abort the send.
        /// </summary>
        private bool ShowSizeWarningsIfNeeded()
        {
            if (back.Config.SendingMethod == SendingMethod.ViaEmail)
            {
                // През имейл обикновено има лимит към 20 - 30 мегабайта, предупреждаем
                if (GetTotalSizeForCheckedData() > ((long)20 * 1024 * 1024))
                {
                    DialogResult dr = MessageBox.Show("На серверах электронной почты существуют ограничения на размер отправляемых файлов, обычно около 20-30 МиБ.\n" +
                        "Велик шанс, что данные не дойдут до адресата.\nВозможно, Вам стоит выбрать другой метод отправки.\n\nВы действительно хотите попробовать отправить выбранные данные по электронной почте?",
                        SoftVersion.Instance.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    if (dr != DialogResult.Yes)
                        return false;
                }
            }
            else
            {
                // На наши сервера можно заливать до 4ГБ
                if (GetTotalSizeForCheckedData() > ((long)4 * 1024 * 1024) * 1000)
                {
                    MessageBox.Show("Размер отправляемых данных превышает ограничение 4000 МиБ.\n" +
                        "Данный объём данных не получится отправить на сервер.\n\nПопробуйте уменьшить выбранные данные для отправки и повторить.",
                        SoftVersion.Instance.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Ну и большой объём передавать - долго = показываем предупреждение)
                else if (GetTotalSizeForCheckedData() > ((long)200 * 1024 * 1024))
                {
                    DialogResult dr = MessageBox.Show("Вы собираетесь отправить более 200 МиБ данных.\n" +
                        "Будьте готовы к тому, что это может занять существенное время.\n\nВы готовы начать отправку данных?",
                        SoftVersion.Instance.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dr != DialogResult.Yes)
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns true at once when the SPD item is unchecked. Otherwise a missing path or a
        /// missing file asks for confirmation, with No as the default button. Only Yes continues
        /// the send without the file.
        /// </summary>
        private bool ShowSpeFileNotSetWarningsIfNeeded()
        {
            if (!back.DataS.SPDFile.IsChecked)
                return true;
            if (string.IsNullOrEmpty(back.Config.SPDFilePath))
            {
                DialogResult dr = MessageBox.Show("Выбрана отправка SPD файла, но сам файл при этом \nне указан и не будет прикреплён к отчёту.\n\nВы хотите продожить без прикрепления SPD файла?",
                    SoftVersion.Instance.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (dr != DialogResult.Yes)
                    return false;
            }
            else
            {
                if (!File.Exists(back.Config.SPDFilePath))
                {
                    DialogResult dr = MessageBox.Show("По указанному пути не найдено SPD файла,\nи потому он не будет прикреплён к отчёту.\n\nВы хотите продожить без прикрепления SPD файла?",
                        SoftVersion.Instance.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    if (dr != DialogResult.Yes)
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Config_OnChanged runs first so that the saved config matches the controls. Then the SPD
        /// check and the size checks run, and either of them can cancel the send. After the modal
        /// form closes, it is disposed and the pack directory is removed. Any exception is shown in
        /// a message box.
        /// </summary>
        private void buttonSend_Click(object sender, EventArgs e)
        {
            Config_OnChanged();

            if (!ShowSpeFileNotSetWarningsIfNeeded())
                return;

            if (!ShowSizeWarningsIfNeeded())
                return;

            try
            {
                var packName = AtomReportBackend.GeneratePackName_WithCommentIfNeeded(back.Config.Comment);
                var packPath = AtomReportBackend.MakePackPath(packName);

                // The name is derived from the comment. A click that produces the same name as the
                // previous send returns without doing anything.
                if (packName == previousPackPath)
                    return; // На случай если пользователь кликнет "мышью" несколько раз.
                previousPackPath = packName;

                var xmlSystemInfo = back.GetXmlSystemInfo();

                var spdFilePath = back.GetSPDFilePath();
                var spdFileName = string.IsNullOrEmpty(spdFilePath) ? string.Empty : Path.GetFileName(spdFilePath);
                var processForm = new ProcessingForm(back.Config.SendingMethod, new PackState(packName, packPath, back.Config.Comment, spdFileName), 
                    back.DataS.Clone(), xmlSystemInfo, spdFilePath, back.Config.SendToDiskLocation, back.Config.ServerUrl);
                processForm.ShowDialog();
                processForm.Dispose();
                AtomReportBackend.TryToRemovePackDirectory(packPath);
            }
            catch (Exception ex)
            {
                AuxiliaryStuffNet.MyMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// The new path reaches the config through textBoxSendToDiskLocation_TextChanged, not
        /// directly.
        /// </summary>
        private void buttonSendToDiskBrowseLocation_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialogSaveToDisk.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                textBoxSendToDiskLocation.Text = folderBrowserDialogSaveToDisk.SelectedPath;
        }

        /// <summary>
        /// Shows exactly one of the three method panels. The send button's ImageKey values match
        /// keys registered on imageListMain32 in InitializeComponent. A method that none of the
        /// branches match leaves the panels as they were.
        /// </summary>
        private void ConfigToGUI_UpdateSendingMethod()
        {
            comboBoxSendingMethod.SelectedValue = back.Config.SendingMethod;
            if (back.Config.SendingMethod == SendingMethod.ToServer)
            {
                tableSendToServer.Visible = true;
                tableSendToDisk.Visible = false;
                tableSendViaEmail.Visible = false;

                buttonSend.ImageKey = "web-send";
                buttonSend.Text = " Отправить";
            }
            else if (back.Config.SendingMethod == SendingMethod.ToDisk)
            {
                tableSendToServer.Visible = false;
                tableSendToDisk.Visible = true;
                tableSendViaEmail.Visible = false;

                buttonSend.ImageKey = "disk-send";
                buttonSend.Text = " Сохранить";
            }
            else if (back.Config.SendingMethod == SendingMethod.ViaEmail)
            {
                tableSendToServer.Visible = false;
                tableSendToDisk.Visible = false;
                tableSendViaEmail.Visible = true;

                buttonSend.ImageKey = "mail-send";
                buttonSend.Text = " Отправить";
            }
        }

        /// <summary>
        /// The arrow image keys come from imageListMain22.
        /// </summary>
        private void ConfigToGUI_UpdateDataSelection()
        {
            if (back.Config.IsDataSelectionOpened)
            {
                tableData.Visible = true;
                buttonToggleDataSelectionGrid.ImageKey = "arrow-up";
            }
            else
            {
                tableData.Visible = false;
                buttonToggleDataSelectionGrid.ImageKey = "arrow-down";
            }
        }

        private void buttonSelectionSelectAll_Click(object sender, EventArgs e)
        {
            DataSelectAll();
        }

        private void buttonSelectionClearAll_Click(object sender, EventArgs e)
        {
            DataSelectNone();
        }
        /// <summary>
        /// Setting the preset combo raises its SelectedValueChanged handler, which stores that
        /// preset's ID in the config and runs Config_OnChanged. The ConfigToGUI step inside it then
        /// applies that preset to the checkboxes.
        /// </summary>
        private void DataSelectAll()
        {
            foreach (var data in back.DataS.AllData)
                data.IsChecked = true;
            UpdateBindings();
            FillConfigSelectedDataList();
            comboBoxDataPreSets.SelectedValue = presetFullWithSPD.ID;
            back.Config.IsDataSelectionOpened = true;
            Config_OnChanged();
            GUI_UpdateAll();
        }
        /// <summary>
        /// Unchecks every item and records an empty list. It then switches the combo to the custom
        /// preset only if it is not already selected, so ConfigToGUI rebuilds the checkboxes from
        /// the empty list.
        /// </summary>
        private void DataSelectNone()
        {
            foreach (var data in back.DataS.AllData)
                data.IsChecked = false;
            UpdateBindings();
            FillConfigSelectedDataList();
            if ((comboBoxDataPreSets.SelectedValue as string) != presetCustom.ID)
                comboBoxDataPreSets.SelectedValue = presetCustom.ID;
            back.Config.IsDataSelectionOpened = true;
            Config_OnChanged();
            GUI_UpdateAll();
        }

        /// <summary>
        /// Header rows have a negative index and are ignored. Only the checked column triggers the
        /// sync. The list is rebuilt before the preset switches to custom and before
        /// Config_OnChanged, so that the custom re-apply in ConfigToGUI reads the new selection
        /// rather than the old one.
        /// </summary>
        private void gridData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) // В случае шапки
                return;
            if (e.ColumnIndex == ColumnDataIsChecked.Index)
            {
                UpdateBindings();
                FillConfigSelectedDataList();
                if ((comboBoxDataPreSets.SelectedValue as string) != presetCustom.ID)
                    comboBoxDataPreSets.SelectedValue = presetCustom.ID;
                GUI_UpdateAll();
                Config_OnChanged();
            }
        }

        bool IgnoreDataErrors;

        /// <summary>
        /// A click on any cell of a row toggles that row's checked column between an empty string
        /// and a tick mark. The column is read-only for editing, but assigning Value in code still
        /// raises CellValueChanged for that column, which completes the sync.
        /// </summary>
        private void gridData_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            var dgWiew = sender as DataGridView;
            if (dgWiew == null)
                return;

            if (dgWiew[e.ColumnIndex, e.RowIndex] == null)
                return;

            DataGridViewCell cell = dgWiew[ColumnDataIsChecked.Index, e.RowIndex];
            if (cell == null)
                return;

            string s_value = (cell.Value == null) ? "" : cell.Value as string;
            if (string.Equals("", s_value))
                cell.Value = "✔";
            else
                cell.Value = "";
        }

        /// <summary>
        /// Only the first grid data error is reported. After it the flag stays set for the life of
        /// the control, so later errors are silent.
        /// </summary>
        private void gridData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (IgnoreDataErrors)
                return;
            AuxiliaryStuffNet.MyMessageBox.ShowError("Произошла критическая ошибка работы с таблицей\n" 
                + "необходимо сохранить данные, закрыть Атом и сообщить подробности разработчику.\n\n" 
                + "Техническое описание ошибки:\n" + e.Exception.Message);
            IgnoreDataErrors = true;
        }

        /// <summary>
        /// Clearing every selection keeps rows from appearing highlighted, since clicking a row
        /// only toggles its checkbox.
        /// </summary>
        private void gridData_SelectionChanged(object sender, EventArgs e)
        {
            gridData.ClearSelection();
        }

        /// <summary>
        /// The hand cursor marks every cell as clickable, which matches gridData_CellClick toggling
        /// a row from any column.
        /// </summary>
        private void gridData_MouseMove(object sender, MouseEventArgs e)
        {
            if (gridData.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.Cell)
                gridData.Cursor = Cursors.Hand;
            else
                gridData.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Every keystroke saves the config and re-runs the full ConfigToGUI push.
        /// </summary>
        private void textBoxComment_TextChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;
            back.Config.Comment = textBoxComment.Text;
            Config_OnChanged();
        }

        private void textBoxSendToDiskLocation_TextChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;
            back.Config.SendToDiskLocation = textBoxSendToDiskLocation.Text;
            Config_OnChanged();
        }

        /// <summary>
        /// The custom preset is ignored, so a manual selection survives. For other presets, an item
        /// is checked exactly when its ID appears in the preset's list, and the result is written
        /// to SelectedDataList.
        /// </summary>
        private void ApplyPreSet(DataTypePreSet preset)
        {
            if (preset.IsCustom)
                return;
            foreach (var data in back.DataS.AllData)
                data.IsChecked = preset.DataList.FirstOrDefault((DataType d) => { return string.Equals(data.ID, d.ID); }) != null;
            FillConfigSelectedDataList();
        }


        /// <summary>
        /// Empty selections are ignored. Choosing the custom preset also opens the data grid so the
        /// user can tick items.
        /// </summary>
        private void comboBoxDataPreSets_SelectedValueChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;
            var sel_id = comboBoxDataPreSets.SelectedValue as string;
            if (string.IsNullOrEmpty(sel_id))
                return;
            back.Config.SelectedDataPreset = sel_id;
            if (sel_id == presetCustom.ID)
                back.Config.IsDataSelectionOpened = true;
            Config_OnChanged();
            GUI_UpdateAll();
        }
        /// <summary>
        /// Builds a space-separated list of IDs in AllData order with no leading space. For
        /// example, checked items "x" and "z" give "x z". When nothing is checked the list is
        /// empty.
        /// </summary>
        private void FillConfigSelectedDataList()
        {
            string lst = string.Empty;
            foreach (var data in back.DataS.AllData)
                if (data.IsChecked)
                    lst += (string.IsNullOrEmpty(lst) ? "" : " ") + data.ID;
            back.Config.SelectedDataList = lst;
        }

        private void buttonToggleDataSelectionGrid_Click(object sender, EventArgs e)
        {
            back.Config.IsDataSelectionOpened = !back.Config.IsDataSelectionOpened;
            Config_OnChanged();
        }

        /// <summary>
        /// A null SelectedValue, which can occur while the combo rebinds, is ignored.
        /// </summary>
        private void comboBoxSendingMethod_SelectedValueChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;
            if (comboBoxSendingMethod.SelectedValue != null)
            {
                back.Config.SendingMethod = (SendingMethod)comboBoxSendingMethod.SelectedValue;
                Config_OnChanged();
            }
        }

        /// <summary>
        /// A click on the checked column's header selects every item if at least one is unchecked.
        /// For example, with 3 of 6 items checked it selects all 6. Only when all items are already
        /// checked does it clear them.
        /// </summary>
        private void gridData_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == ColumnDataIsChecked.Index)
            {
                bool hasUnCheckedItems = false;
                foreach (var data in back.DataS.AllData)
                    if (!data.IsChecked)
                    {
                        hasUnCheckedItems = true;
                        break;
                    }
                if (hasUnCheckedItems)
                    DataSelectAll();
                else
                    DataSelectNone();
            }
        }

        /// <summary>
        /// Writing the text box raises textBoxSPDFilePath_TextChanged, which stores the path and
        /// rechecks the file.
        /// </summary>
        private void buttonBrowseSPDFile_Click(object sender, EventArgs e)
        {
            if (openFileDialogSPDFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                textBoxSPDFilePath.Text = openFileDialogSPDFile.FileName;
        }

        /// <summary>
        /// Each edit rechecks File.Exists through ConfigToGUI_UpdateSPDFile, so the status labels
        /// follow the typed text.
        /// </summary>
        private void textBoxSPDFilePath_TextChanged(object sender, EventArgs e)
        {
            if (suppressGUIChanges)
                return;
            back.Config.SPDFilePath = textBoxSPDFilePath.Text;
            Config_OnChanged();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container, which holds the image lists and the tooltip, and then
        /// the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree inside tableMain. From the top, the rows hold a label, the
        /// comment, a label, the preset line, the data table, a label, the method combo, the three
        /// method panels and the send button. It also registers the image keys that the code looks
        /// up and wires every event handler named in this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle indexCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle isCheckedCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle nameCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle sizeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonSend = new System.Windows.Forms.Button();
            this.imageListMain32 = new System.Windows.Forms.ImageList(this.components);
            this.tableSendToServer = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.tableSendViaEmail = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.tableSendToDisk = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSendToDiskBrowseLocation = new System.Windows.Forms.Button();
            this.imageListMain22 = new System.Windows.Forms.ImageList(this.components);
            this.textBoxSendToDiskLocation = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxSendingMethod = new System.Windows.Forms.ComboBox();
            this.tableComment = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.tablePresetLine = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSelectionClearAll = new System.Windows.Forms.Button();
            this.buttonSelectionSelectAll = new System.Windows.Forms.Button();
            this.comboBoxDataPreSets = new System.Windows.Forms.ComboBox();
            this.buttonToggleDataSelectionGrid = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tableData = new System.Windows.Forms.TableLayoutPanel();
            this.gridData = new System.Windows.Forms.DataGridView();
            this.ColumnDataIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDataIsChecked = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDataName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDataSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableSPDFile = new System.Windows.Forms.TableLayoutPanel();
            this.labelSPDFileError_OK = new System.Windows.Forms.Label();
            this.buttonBrowseSPDFile = new System.Windows.Forms.Button();
            this.textBoxSPDFilePath = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.labelSPDFileError_FileDoesNotExist = new System.Windows.Forms.Label();
            this.labelSPDFileError_NotSet = new System.Windows.Forms.Label();
            this.folderBrowserDialogSaveToDisk = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialogSPDFile = new System.Windows.Forms.OpenFileDialog();
            this.tableMain.SuspendLayout();
            this.tableSendToServer.SuspendLayout();
            this.tableSendViaEmail.SuspendLayout();
            this.tableSendToDisk.SuspendLayout();
            this.tableComment.SuspendLayout();
            this.tablePresetLine.SuspendLayout();
            this.tableData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            this.tableSPDFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.label4, 0, 0);
            this.tableMain.Controls.Add(this.buttonSend, 0, 10);
            this.tableMain.Controls.Add(this.tableSendToServer, 0, 7);
            this.tableMain.Controls.Add(this.tableSendViaEmail, 0, 8);
            this.tableMain.Controls.Add(this.tableSendToDisk, 0, 9);
            this.tableMain.Controls.Add(this.comboBoxSendingMethod, 0, 6);
            this.tableMain.Controls.Add(this.tableComment, 0, 1);
            this.tableMain.Controls.Add(this.tablePresetLine, 0, 3);
            this.tableMain.Controls.Add(this.label1, 0, 2);
            this.tableMain.Controls.Add(this.label2, 0, 5);
            this.tableMain.Controls.Add(this.tableData, 0, 4);
            this.tableMain.Name = "tableMain";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // buttonSend
            // 
            resources.ApplyResources(this.buttonSend, "buttonSend");
            this.buttonSend.ImageList = this.imageListMain32;
            this.buttonSend.Name = "buttonSend";
            this.toolTipMain.SetToolTip(this.buttonSend, resources.GetString("buttonSend.ToolTip"));
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // imageListMain32
            // 
            this.imageListMain32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain32.ImageStream")));
            this.imageListMain32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMain32.Images.SetKeyName(0, "prepare");
            this.imageListMain32.Images.SetKeyName(1, "internet-mail.png");
            this.imageListMain32.Images.SetKeyName(2, "mail-message-new.png");
            this.imageListMain32.Images.SetKeyName(3, "mail-reply-sender.png");
            this.imageListMain32.Images.SetKeyName(4, "mail-send");
            this.imageListMain32.Images.SetKeyName(5, "svn-commit.png");
            this.imageListMain32.Images.SetKeyName(6, "utilities-log-viewer.png");
            this.imageListMain32.Images.SetKeyName(7, "web-send");
            this.imageListMain32.Images.SetKeyName(8, "disk-send");
            // 
            // tableSendToServer
            // 
            resources.ApplyResources(this.tableSendToServer, "tableSendToServer");
            this.tableSendToServer.Controls.Add(this.label5, 0, 0);
            this.tableSendToServer.Name = "tableSendToServer";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tableSendViaEmail
            // 
            resources.ApplyResources(this.tableSendViaEmail, "tableSendViaEmail");
            this.tableSendViaEmail.Controls.Add(this.label6, 0, 0);
            this.tableSendViaEmail.Name = "tableSendViaEmail";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tableSendToDisk
            // 
            resources.ApplyResources(this.tableSendToDisk, "tableSendToDisk");
            this.tableSendToDisk.Controls.Add(this.buttonSendToDiskBrowseLocation, 1, 1);
            this.tableSendToDisk.Controls.Add(this.textBoxSendToDiskLocation, 0, 1);
            this.tableSendToDisk.Controls.Add(this.label3, 0, 0);
            this.tableSendToDisk.Name = "tableSendToDisk";
            // 
            // buttonSendToDiskBrowseLocation
            // 
            resources.ApplyResources(this.buttonSendToDiskBrowseLocation, "buttonSendToDiskBrowseLocation");
            this.buttonSendToDiskBrowseLocation.ImageList = this.imageListMain22;
            this.buttonSendToDiskBrowseLocation.Name = "buttonSendToDiskBrowseLocation";
            this.toolTipMain.SetToolTip(this.buttonSendToDiskBrowseLocation, resources.GetString("buttonSendToDiskBrowseLocation.ToolTip"));
            this.buttonSendToDiskBrowseLocation.UseVisualStyleBackColor = true;
            this.buttonSendToDiskBrowseLocation.Click += new System.EventHandler(this.buttonSendToDiskBrowseLocation_Click);
            // 
            // imageListMain22
            // 
            this.imageListMain22.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain22.ImageStream")));
            this.imageListMain22.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMain22.Images.SetKeyName(0, "document-open.png");
            this.imageListMain22.Images.SetKeyName(1, "document-open-folder.png");
            this.imageListMain22.Images.SetKeyName(2, "document-import.png");
            this.imageListMain22.Images.SetKeyName(3, "folder-new.png");
            this.imageListMain22.Images.SetKeyName(4, "folder-sync.png");
            this.imageListMain22.Images.SetKeyName(5, "project-development-new-template.png");
            this.imageListMain22.Images.SetKeyName(6, "project-open.png");
            this.imageListMain22.Images.SetKeyName(7, "checkbox.png");
            this.imageListMain22.Images.SetKeyName(8, "list-add.png");
            this.imageListMain22.Images.SetKeyName(9, "list-remove.png");
            this.imageListMain22.Images.SetKeyName(10, "arrow-down");
            this.imageListMain22.Images.SetKeyName(11, "arrow-up");
            // 
            // textBoxSendToDiskLocation
            // 
            resources.ApplyResources(this.textBoxSendToDiskLocation, "textBoxSendToDiskLocation");
            this.textBoxSendToDiskLocation.Name = "textBoxSendToDiskLocation";
            this.toolTipMain.SetToolTip(this.textBoxSendToDiskLocation, resources.GetString("textBoxSendToDiskLocation.ToolTip"));
            this.textBoxSendToDiskLocation.TextChanged += new System.EventHandler(this.textBoxSendToDiskLocation_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBoxSendingMethod
            // 
            resources.ApplyResources(this.comboBoxSendingMethod, "comboBoxSendingMethod");
            this.comboBoxSendingMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSendingMethod.FormattingEnabled = true;
            this.comboBoxSendingMethod.Name = "comboBoxSendingMethod";
            this.toolTipMain.SetToolTip(this.comboBoxSendingMethod, resources.GetString("comboBoxSendingMethod.ToolTip"));
            this.comboBoxSendingMethod.SelectedValueChanged += new System.EventHandler(this.comboBoxSendingMethod_SelectedValueChanged);
            // 
            // tableComment
            // 
            resources.ApplyResources(this.tableComment, "tableComment");
            this.tableComment.Controls.Add(this.textBoxComment, 0, 0);
            this.tableComment.Name = "tableComment";
            // 
            // textBoxComment
            // 
            resources.ApplyResources(this.textBoxComment, "textBoxComment");
            this.textBoxComment.Name = "textBoxComment";
            this.toolTipMain.SetToolTip(this.textBoxComment, resources.GetString("textBoxComment.ToolTip"));
            this.textBoxComment.TextChanged += new System.EventHandler(this.textBoxComment_TextChanged);
            // 
            // tablePresetLine
            // 
            resources.ApplyResources(this.tablePresetLine, "tablePresetLine");
            this.tablePresetLine.Controls.Add(this.buttonSelectionClearAll, 2, 0);
            this.tablePresetLine.Controls.Add(this.buttonSelectionSelectAll, 1, 0);
            this.tablePresetLine.Controls.Add(this.comboBoxDataPreSets, 0, 0);
            this.tablePresetLine.Controls.Add(this.buttonToggleDataSelectionGrid, 3, 0);
            this.tablePresetLine.Name = "tablePresetLine";
            // 
            // buttonSelectionClearAll
            // 
            resources.ApplyResources(this.buttonSelectionClearAll, "buttonSelectionClearAll");
            this.buttonSelectionClearAll.ImageList = this.imageListMain22;
            this.buttonSelectionClearAll.Name = "buttonSelectionClearAll";
            this.toolTipMain.SetToolTip(this.buttonSelectionClearAll, resources.GetString("buttonSelectionClearAll.ToolTip"));
            this.buttonSelectionClearAll.UseVisualStyleBackColor = true;
            this.buttonSelectionClearAll.Click += new System.EventHandler(this.buttonSelectionClearAll_Click);
            // 
            // buttonSelectionSelectAll
            // 
            resources.ApplyResources(this.buttonSelectionSelectAll, "buttonSelectionSelectAll");
            this.buttonSelectionSelectAll.ImageList = this.imageListMain22;
            this.buttonSelectionSelectAll.Name = "buttonSelectionSelectAll";
            this.toolTipMain.SetToolTip(this.buttonSelectionSelectAll, resources.GetString("buttonSelectionSelectAll.ToolTip"));
            this.buttonSelectionSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectionSelectAll.Click += new System.EventHandler(this.buttonSelectionSelectAll_Click);
            // 
            // comboBoxDataPreSets
            // 
            resources.ApplyResources(this.comboBoxDataPreSets, "comboBoxDataPreSets");
            this.comboBoxDataPreSets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataPreSets.FormattingEnabled = true;
            this.comboBoxDataPreSets.Name = "comboBoxDataPreSets";
            this.toolTipMain.SetToolTip(this.comboBoxDataPreSets, resources.GetString("comboBoxDataPreSets.ToolTip"));
            this.comboBoxDataPreSets.SelectedValueChanged += new System.EventHandler(this.comboBoxDataPreSets_SelectedValueChanged);
            // 
            // buttonToggleDataSelectionGrid
            // 
            resources.ApplyResources(this.buttonToggleDataSelectionGrid, "buttonToggleDataSelectionGrid");
            this.buttonToggleDataSelectionGrid.ImageList = this.imageListMain22;
            this.buttonToggleDataSelectionGrid.Name = "buttonToggleDataSelectionGrid";
            this.toolTipMain.SetToolTip(this.buttonToggleDataSelectionGrid, resources.GetString("buttonToggleDataSelectionGrid.ToolTip"));
            this.buttonToggleDataSelectionGrid.UseVisualStyleBackColor = true;
            this.buttonToggleDataSelectionGrid.Click += new System.EventHandler(this.buttonToggleDataSelectionGrid_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tableData
            // 
            resources.ApplyResources(this.tableData, "tableData");
            this.tableData.Controls.Add(this.gridData, 0, 0);
            this.tableData.Controls.Add(this.tableSPDFile, 0, 1);
            this.tableData.Name = "tableData";
            // 
            // gridData
            // 
            this.gridData.AllowUserToAddRows = false;
            this.gridData.AllowUserToDeleteRows = false;
            this.gridData.AllowUserToResizeRows = false;
            this.gridData.BackgroundColor = System.Drawing.Color.White;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridData.ColumnHeadersDefaultCellStyle = headerCellStyle;
            resources.ApplyResources(this.gridData, "gridData");
            this.gridData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDataIndex,
            this.ColumnDataIsChecked,
            this.ColumnDataName,
            this.ColumnDataSize});
            this.gridData.Name = "gridData";
            this.gridData.RowHeadersVisible = false;
            this.gridData.RowTemplate.Height = 32;
            this.gridData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridData.ShowCellErrors = false;
            this.gridData.ShowEditingIcon = false;
            this.gridData.ShowRowErrors = false;
            this.gridData.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData_CellClick);
            this.gridData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData_CellValueChanged);
            this.gridData.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridData_ColumnHeaderMouseClick);
            this.gridData.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridData_DataError);
            this.gridData.SelectionChanged += new System.EventHandler(this.gridData_SelectionChanged);
            this.gridData.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridData_MouseMove);
            // 
            // ColumnDataIndex
            // 
            this.ColumnDataIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnDataIndex.DataPropertyName = "GridHumanIndex";
            indexCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnDataIndex.DefaultCellStyle = indexCellStyle;
            resources.ApplyResources(this.ColumnDataIndex, "ColumnDataIndex");
            this.ColumnDataIndex.Name = "ColumnDataIndex";
            this.ColumnDataIndex.ReadOnly = true;
            this.ColumnDataIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDataIsChecked
            // 
            this.ColumnDataIsChecked.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnDataIsChecked.DataPropertyName = "GridIsChecked";
            isCheckedCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            isCheckedCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            isCheckedCellStyle.ForeColor = System.Drawing.Color.ForestGreen;
            this.ColumnDataIsChecked.DefaultCellStyle = isCheckedCellStyle;
            resources.ApplyResources(this.ColumnDataIsChecked, "ColumnDataIsChecked");
            this.ColumnDataIsChecked.Name = "ColumnDataIsChecked";
            this.ColumnDataIsChecked.ReadOnly = true;
            this.ColumnDataIsChecked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDataName
            // 
            this.ColumnDataName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnDataName.DataPropertyName = "GridTitle";
            nameCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnDataName.DefaultCellStyle = nameCellStyle;
            resources.ApplyResources(this.ColumnDataName, "ColumnDataName");
            this.ColumnDataName.Name = "ColumnDataName";
            this.ColumnDataName.ReadOnly = true;
            this.ColumnDataName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDataSize
            // 
            this.ColumnDataSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnDataSize.DataPropertyName = "GridSize";
            sizeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnDataSize.DefaultCellStyle = sizeCellStyle;
            resources.ApplyResources(this.ColumnDataSize, "ColumnDataSize");
            this.ColumnDataSize.Name = "ColumnDataSize";
            this.ColumnDataSize.ReadOnly = true;
            this.ColumnDataSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tableSPDFile
            // 
            resources.ApplyResources(this.tableSPDFile, "tableSPDFile");
            this.tableSPDFile.Controls.Add(this.labelSPDFileError_OK, 0, 1);
            this.tableSPDFile.Controls.Add(this.buttonBrowseSPDFile, 4, 1);
            this.tableSPDFile.Controls.Add(this.textBoxSPDFilePath, 3, 1);
            this.tableSPDFile.Controls.Add(this.label7, 0, 0);
            this.tableSPDFile.Controls.Add(this.labelSPDFileError_FileDoesNotExist, 2, 1);
            this.tableSPDFile.Controls.Add(this.labelSPDFileError_NotSet, 1, 1);
            this.tableSPDFile.Name = "tableSPDFile";
            // 
            // labelSPDFileError_OK
            // 
            resources.ApplyResources(this.labelSPDFileError_OK, "labelSPDFileError_OK");
            this.labelSPDFileError_OK.ForeColor = System.Drawing.Color.ForestGreen;
            this.labelSPDFileError_OK.Name = "labelSPDFileError_OK";
            this.toolTipMain.SetToolTip(this.labelSPDFileError_OK, resources.GetString("labelSPDFileError_OK.ToolTip"));
            // 
            // buttonBrowseSPDFile
            // 
            resources.ApplyResources(this.buttonBrowseSPDFile, "buttonBrowseSPDFile");
            this.buttonBrowseSPDFile.ImageList = this.imageListMain22;
            this.buttonBrowseSPDFile.Name = "buttonBrowseSPDFile";
            this.toolTipMain.SetToolTip(this.buttonBrowseSPDFile, resources.GetString("buttonBrowseSPDFile.ToolTip"));
            this.buttonBrowseSPDFile.UseVisualStyleBackColor = true;
            this.buttonBrowseSPDFile.Click += new System.EventHandler(this.buttonBrowseSPDFile_Click);
            // 
            // textBoxSPDFilePath
            // 
            resources.ApplyResources(this.textBoxSPDFilePath, "textBoxSPDFilePath");
            this.textBoxSPDFilePath.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxSPDFilePath.Name = "textBoxSPDFilePath";
            this.toolTipMain.SetToolTip(this.textBoxSPDFilePath, resources.GetString("textBoxSPDFilePath.ToolTip"));
            this.textBoxSPDFilePath.TextChanged += new System.EventHandler(this.textBoxSPDFilePath_TextChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.tableSPDFile.SetColumnSpan(this.label7, 5);
            this.label7.Name = "label7";
            // 
            // labelSPDFileError_FileDoesNotExist
            // 
            resources.ApplyResources(this.labelSPDFileError_FileDoesNotExist, "labelSPDFileError_FileDoesNotExist");
            this.labelSPDFileError_FileDoesNotExist.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelSPDFileError_FileDoesNotExist.Name = "labelSPDFileError_FileDoesNotExist";
            this.toolTipMain.SetToolTip(this.labelSPDFileError_FileDoesNotExist, resources.GetString("labelSPDFileError_FileDoesNotExist.ToolTip"));
            // 
            // labelSPDFileError_NotSet
            // 
            resources.ApplyResources(this.labelSPDFileError_NotSet, "labelSPDFileError_NotSet");
            this.labelSPDFileError_NotSet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelSPDFileError_NotSet.Name = "labelSPDFileError_NotSet";
            this.toolTipMain.SetToolTip(this.labelSPDFileError_NotSet, resources.GetString("labelSPDFileError_NotSet.ToolTip"));
            // 
            // folderBrowserDialogSaveToDisk
            // 
            resources.ApplyResources(this.folderBrowserDialogSaveToDisk, "folderBrowserDialogSaveToDisk");
            this.folderBrowserDialogSaveToDisk.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // openFileDialogSPDFile
            // 
            this.openFileDialogSPDFile.DefaultExt = "spd";
            resources.ApplyResources(this.openFileDialogSPDFile, "openFileDialogSPDFile");
            this.openFileDialogSPDFile.RestoreDirectory = true;
            // 
            // MainUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.DoubleBuffered = true;
            this.Name = "MainUserControl";
            this.Load += new System.EventHandler(this.MainUserControl_Load);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableSendToServer.ResumeLayout(false);
            this.tableSendToServer.PerformLayout();
            this.tableSendViaEmail.ResumeLayout(false);
            this.tableSendViaEmail.PerformLayout();
            this.tableSendToDisk.ResumeLayout(false);
            this.tableSendToDisk.PerformLayout();
            this.tableComment.ResumeLayout(false);
            this.tableComment.PerformLayout();
            this.tablePresetLine.ResumeLayout(false);
            this.tablePresetLine.PerformLayout();
            this.tableData.ResumeLayout(false);
            this.tableData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            this.tableSPDFile.ResumeLayout(false);
            this.tableSPDFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// These controls are created in InitializeComponent. The SPD labels, tables and text boxes
        /// are switched and filled by the ConfigToGUI steps.
        /// </summary>
        private System.Windows.Forms.DataGridView gridData;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogSaveToDisk;
        private System.Windows.Forms.ImageList imageListMain22;
        private System.Windows.Forms.ImageList imageListMain32;
        private System.Windows.Forms.Button buttonSelectionSelectAll;
        private System.Windows.Forms.Button buttonSelectionClearAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDataIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDataIsChecked;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDataName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDataSize;
        private System.Windows.Forms.ComboBox comboBoxDataPreSets;
        private System.Windows.Forms.TableLayoutPanel tableComment;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.ToolTip toolTipMain;
        private System.Windows.Forms.TableLayoutPanel tablePresetLine;
        private System.Windows.Forms.ComboBox comboBoxSendingMethod;
        private System.Windows.Forms.Button buttonToggleDataSelectionGrid;
        private System.Windows.Forms.TableLayoutPanel tableSendToDisk;
        private System.Windows.Forms.Button buttonSendToDiskBrowseLocation;
        private System.Windows.Forms.TextBox textBoxSendToDiskLocation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableSendToServer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TableLayoutPanel tableSendViaEmail;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableSPDFile;
        private System.Windows.Forms.Button buttonBrowseSPDFile;
        private System.Windows.Forms.TextBox textBoxSPDFilePath;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.OpenFileDialog openFileDialogSPDFile;
        private System.Windows.Forms.Label labelSPDFileError_FileDoesNotExist;
        private System.Windows.Forms.Label labelSPDFileError_NotSet;
        private System.Windows.Forms.Label labelSPDFileError_OK;
        private System.Windows.Forms.TableLayoutPanel tableData;
    }
}
