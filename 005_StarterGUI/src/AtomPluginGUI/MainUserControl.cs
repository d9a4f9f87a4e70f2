/*
 * Runs a timed series of spectrometer measurements inside the host program and records each result
 * according to a plan. A Windows Forms timer calls CheckTimer; when m_Timer says a start is due,
 * it may ask the user, then starts a measurement through middleMan. The host's exposure events
 * come back through ATOM_Event_SupportPlugin and drive OnExpositionStart and OnExpositionFinish.
 * The finish path saves the spectrum under a probe, exports it, advances the plan indices and may
 * flush probes to the database. Settings live in config; every change is saved to an XML file and
 * pushed back into the controls, with SuppressGUIChanges blocking the echo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AtomPluginGUI.Properties;
using AtomPluginNet;
using AtomNET;

namespace AtomPluginGUI
{
    public class MainUserControl : AtomPluginNet.AtomPluginNetBaseClass
    {
        /// <summary>
        /// Host access object set by ATOM_SetMiddleMan; almost every method below calls through it,
        /// so the host must supply it before first-time creation or any event.
        /// </summary>
        private MiddleMan middleMan;
        /// <summary>
        /// Its OnThreadException is attached in the constructor to Application.ThreadException, so
        /// it receives unhandled exceptions from the whole application's UI thread, not only from
        /// this control.
        /// </summary>
        protected Stuff.MyExceptionManager myExceptionManager = new Stuff.MyExceptionManager();
        /// <summary>
        /// True between the exposure-start and exposure-stop events; CheckTimer refuses to start
        /// another measurement while it is set, so runs never overlap.
        /// </summary>
        private bool isExpositionInProgress;
        private DateTime expositionStartedTime = DateTime.MinValue;
        /// <summary>
        /// Stays false until the host first reports a visibility change; until then
        /// ATOM_Event_SupportPlugin ignores every exposure event.
        /// </summary>
        private bool pluginWasOpenedAtLeastOnce;
        private bool pluginIsVisible;

        #region Config

        /// <summary>
        /// Relative to the application's startup folder, which Config_FindFullPath prepends.
        /// </summary>
        protected static readonly string PATH_FILE_OPTIONS_XML = Path.Combine("ini", "Starter.xml");
        protected Config config = new Config();
        protected string externalName = externalNameDefault;


        #endregion Config

        #region Plan
        /// <summary>
        /// Zero-based position in modeProbes_ProbeList of the probe being measured in probe-list
        /// mode; MoveToNextParallel advances it and Start resets it.
        /// </summary>
        private int modeProbes_CurrentProbeIndex;
        /// <summary>
        /// Zero-based parallel number within the current list probe; shown one-based in labels,
        /// questions and spectrum names.
        /// </summary>
        private int modeProbes_CurrentParallelIndex;
        /// <summary>
        /// Zero-based probe counter for simple mode; it only grows when auto-division closes a
        /// probe.
        /// </summary>
        private int modeSimple_CurrentProbeIndex;
        /// <summary>
        /// Zero-based parallel counter for simple mode; with auto-division it wraps to 0 at
        /// ModeSimple_AutoDivideParallelsCount.
        /// </summary>
        private int modeSimple_CurrentParallelIndex;
        /// <summary>
        /// Number of probes finished since the last successful database flush; compared with
        /// MoveProbesToDatabase_LeaveProbes to decide when to flush.
        /// </summary>
        private int probesUnSavedToDBCount;
        /// <summary>
        /// Text returned as the side-panel and toolbar tooltip; GUI_UpdatePanelTooltip rewrites it
        /// while a run is active.
        /// </summary>
        private string panelAtomTooltip = string.Empty;
        private TimeSpan timeInterval = TimeSpan.Zero;
        /// <summary>
        /// The plan for probe-list mode; each entry holds a one-based index, a name and a parallels
        /// count, and row i of gridProbes mirrors entry i.
        /// </summary>
        private ProbeList modeProbes_ProbeList = new ProbeList();
        /// <summary>
        /// Name cached for the current simple-mode probe so all its parallels land under one table
        /// probe; empty means a new name will be built on next use.
        /// </summary>
        private string modeSimple_CurrentProbeName = string.Empty;
        /// <summary>
        /// IDs of recently finished probes, oldest first, that RemoveOldProbes must keep in the
        /// analysis table even after they are flagged as saved.
        /// </summary>
        private List<int> preservedProbes = new List<int>();

        #endregion Plan

        #region Measurement

        /// <summary>
        /// Owns the running, paused and stopped state and the time of the next start; every
        /// GUI_Update method and CheckTimer reads its state.
        /// </summary>
        private MeasurementTimer m_Timer = new MeasurementTimer();
        /// <summary>
        /// Chooses between the two pause texts in GUI_UpdateProgress; set by an interrupted read or
        /// a declined prompt, cleared by Start and by the Start button.
        /// </summary>
        private bool pausedByReadInterruption;
        protected const long PLUGIN_COMMAND_START_MEASUREMENTS = 1;

        protected int atomAutomationMode = -1; // -1 if not set

        #endregion Measurement

        #region Static and constant fields

        protected static readonly string externalNameDefault = "Автоматический запуск измерений";
        protected static readonly string internalName = "Starter";
        /// <summary>
        /// One key is used both for editing export settings and for exporting parallels, so the
        /// Export settings button configures exactly what ExportSpectrumData uses.
        /// </summary>
        protected readonly string ExportSettingsID = internalName;

        /// <summary>
        /// Win32 SendMessage, used only in GUI_UpdateState to switch the colour state of the two
        /// progress bars.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);

        #endregion Static and constant fields

        public MainUserControl()
        {
            // The display name is fetched before InitializeComponent so it is available as the
            // tooltip from the start.
            externalName = ATOM_Plugin_GetExternalName();
            panelAtomTooltip = externalName;
            InitializeComponent();
            // Set after InitializeComponent; GUI_UpdateMode later toggles vertical auto-size
            // depending on whether the plan grid is shown.
            AtomModuleAutoSizeHorizontally = false;
            AtomModuleAutoSizeVertically = true;
            Application.ThreadException += myExceptionManager.OnThreadException;
            FixControlFlickering(); // отключение мерцания в контроле
        }

        #region ATOM PLUGIN INTERFACE

        public override string ATOM_Plugin_GetExternalName()
        {
            return externalNameDefault;
        }

        public override string ATOM_Plugin_GetInternalName()
        {
            return internalName;
        }

        public override void ATOM_SetMiddleMan(MiddleMan _middleman)
        {
            middleMan = _middleman;
        }

        /// <summary>
        /// Order matters: the configuration must be loaded before CreateCleanPlan reads its probe
        /// and parallel counts, and the plan must exist before the grid is filled and coloured.
        /// </summary>
        public override void ATOM_FormFirstTimeCreate()
        {
            Config_Initialization();
            CreateCleanPlan();
            UpdatePlanGrid();
            GUI_UpdateAll();
        }

        public override ulong ATOM_Plugin_GetWindowPluginFlags()
        {
            return 20;
        }

        public override void ATOM_OnDestroy()
        {
            // this function invoked then program is closing
        }

        public override void ATOM_PluginUnload()
        {
            // this function invoked after atom was closed and unload library
            Application.ThreadException -= myExceptionManager.OnThreadException;
        }

        /// <summary>
        /// Host window event: when code 103 arrives with a pointer value of 1 and the schedule is
        /// stopped, a fresh run is started just as the Start button would; every other event is
        /// ignored and true is returned.
        /// </summary>
        public override bool ATOM_Event_Window(ulong code, IntPtr pv)
        {
            if (code == 103 && pv.ToInt64() == 1)
            {
                if (m_Timer.Stopped)
                {
                    // Cleared so the status text will not show the interrupted-measurement pause
                    // message left from an earlier run.
                    pausedByReadInterruption = false;
                    Start();
                    buttonPauseMeasurements.Focus();
                }
            }

            return true;
        }

        public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
        {
            // Exposure events arriving before the plugin window was ever shown are not tracked at
            // all.
            if (!pluginWasOpenedAtLeastOnce)
            {
                return true;
            }

            switch (code)
            {
                case 76: // ATOM_EVENT_ABOUT_TOBE_EXPOSITED
                    {
                        // OnExpositionIsAboutStart returns true, so this event currently falls
                        // through to the break and the default return.
                        bool shouldStartMeasurement = OnExpositionIsAboutStart();
                        // передачу управления именно переменной pv отменяет ТОЛЬКО обработка события.
                        if (!shouldStartMeasurement)
                        {
                            if (pv != IntPtr.Zero)
                            {
                                MiddleMan.Stuff_FillPointerFromBOOL(pv, true);
                            }
                            return true; // продолжить бабахать
                        }
                    }
                    break;

                case 80: // ATOM_EVENT_EXPOSITION_CANCELED - пользователь сам отменяет экспозицию командой из меню
                    {
                        OnExpositionCanceledBeforeStart();
                    }
                    break;

                case 81: // ATOM_EVENT_EXPOSITION_START
                    {
                        OnExpositionStart();
                    }
                    break;

                case 92: // ATOM_EVENT_EXPOSITION_STOP
                    {
                        // Any non-zero pointer value counts as an interrupted read; zero means the
                        // spectrum was read.
                        bool read_interrupted = pv.ToInt64() != 0; // пока считаем любую ненулевую информацию - признаком отсуствия данных
                        OnExpositionFinish(read_interrupted);
                    }
                    break;

                case 98: // ATOM_EVENT_EXPOSITION_BY_IDLE - пользователь запустил спектрометр командой из меню (простой пяток крутящихся стрелок в горизонтальном окошке)
                    {
                        // Обрабатывать начало/конец измерений этого типа нет смысла, т.к. они самые быстрые (0,5 с) и проводятся только по команде пользователя
                    }
                    break;
            }
            return true;
        }

        public override bool ATOM_FormClosing()
        {
            return true;
        }

        /// <summary>
        /// Аддон, содержащий окно плагина, отображает кнопку на боковой панели
        /// для вызова этого плагина, если эта функция возвращает true.
        /// Окно плагина всегда можно вызывать из меню "Сервис", если этот плагин поддерживает окна,
        /// независимо от того, возвращает ли эта функция true или false.
        /// </summary>
        public override bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out string tooltip)
        {
            image = Resources.AtomButtonImage;
            resource_id = Convert.ToInt32(Resources.AtomButtonBarID);
            tooltip = panelAtomTooltip;
            return true;
        }

        /// <summary>
        /// Any visibility report, shown or hidden, marks the plugin as opened, enabling exposure
        /// event handling from then on.
        /// </summary>
        public override void ATOM_Plugin_VisibleChanged(bool visible)
        {
            pluginIsVisible = visible;
            pluginWasOpenedAtLeastOnce = true;
        }

        public override AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
        {
            return AtomIconToolbarCategory.Modules;
        }

        public override Image ATOM_Icon_GetIcon()
        {
            return Resources.AtomButtonImage;
        }

        public override string ATOM_Icon_GetTooltip()
        {
            return panelAtomTooltip;
        }

        #endregion ATOM PLUGIN INTERFACE

        #region Config

        /// <summary>
        /// A fresh Config is created first so a missing or unreadable file leaves the in-memory
        /// settings as a new Config gives them.
        /// </summary>
        private void Config_Initialization()
        {
            config = new Config();
            string full_filename = Config_FindFullPath();
            if (File.Exists(full_filename))
            {
                // Попытка загрузить существующий файл
                try
                {
                    config.LoadFromFile(full_filename);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Не удалось загрузить файл конфигурации:\n" + full_filename + "\n\nОшибка:\n" + ex.Message);
                    // After a load failure the current in-memory settings are written over the
                    // file, so the same error will not appear on the next start.
                    Config_Save(); // Сохранение перезаписывает битый файл или всего лишь отсутствующий каталог
                }
            }
            else
            {
                // Файл конфигурации отсутствует
                Config_Save(); // Сохранение создаст отсутствующий каталог и записывает отсутствующий файл
            }

            // Saves once more and pushes the settings into the controls and the whole display.
            Config_OnChanged();
        }
        /// <summary>
        /// Save failures are reported in a message box and swallowed, so callers never see an
        /// exception from here.
        /// </summary>
        private void Config_Save()
        {
            if (config == null)
                return;

            string full_filename = Config_FindFullPath();
            try
            {
                config.SaveToFile(full_filename);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Не удалось сохранить файл конфигурации:\n" + full_filename + "\n\nОшибка:\n" + ex.Message);
            }
        }
        /// <summary>
        /// SuppressGUIChanges stops the controls' change handlers from writing the same values back
        /// into config and calling Config_OnChanged again while the controls are being set.
        /// </summary>
        private void ConfigToGUI()
        {
            if (config == null)
                return;

            SuppressGUIChanges = true;
            base.SuspendLayout();
            try
            {
                checkBoxAskBeforeMeasurement.Checked = config.AskBeforeMeasurement;
                checkBoxIgnoreMeasurementErrors.Checked = config.IgnoreMeasurementErrors;
                checkBoxSaveSpectraToTable.Checked = config.SaveSpectraToTable;
                checkBoxMode_UseProbeList.Checked = config.Mode_UseProbeList;
                //
                checkBoxMoveProbesToDatabase.Checked = config.MoveProbesToDatabase;
                numMoveProbesToDatabase_LeaveProbes.Value = (decimal)config.MoveProbesToDatabase_LeaveProbes;
                checkBoxExportData.Checked = config.ExportSpectrumData;

                numDelayMinutes.Value = config.DelayMinutes;
                numDelaySeconds.Value = config.DelaySeconds;
                checkBoxModeSimple_AutoDivideToProbes.Checked = config.ModeSimple_AutoDivideToProbes;
                numModeSimple_AutoDivideParallelsCount.Value = config.ModeSimple_AutoDivideParallelsCount;
                numModeProbes_ProbesCount.Value = config.ModeProbes_ProbesCount;
                numModeProbes_ParallelsCount.Value = config.ModeProbes_ParallelsCount;
            }
            finally
            {
                // Reset in finally so a failing assignment cannot leave every settings handler
                // permanently disabled.
                SuppressGUIChanges = false;
                base.ResumeLayout();
            }
        }
        /// <summary>
        /// Single path after any settings change: persist to disk, reflect into controls, then
        /// refresh visibility, state and progress.
        /// </summary>
        private void Config_OnChanged()
        {
            Config_Save();
            ConfigToGUI();
            GUI_UpdateAll();
        }
        private static string Config_FindFullPath()
        {
            return Path.Combine(FindFullExePath(), PATH_FILE_OPTIONS_XML);
        }
        private static string FindFullExePath()
        {
            return Path.GetFullPath(Application.StartupPath);
        }

        #endregion Config

        #region GUI

        /// <summary>
        /// While running, the tooltip shows the current probe in list mode or the current parallel
        /// in simple mode, both one-based; when stopped it falls back to the default name.
        /// </summary>
        private void GUI_UpdatePanelTooltip()
        {
            string new_tooltip = null;
            if (!m_Timer.Stopped)
            {
                string part_current;
                if (config.Mode_UseProbeList)
                {
                    part_current = string.Format("Измеряется проба {0} из {1}", modeProbes_CurrentProbeIndex + 1, modeProbes_ProbeList.Count);
                }
                else
                {
                    part_current = string.Format("Измеряется параллельная номер {0}", modeSimple_CurrentParallelIndex + 1);
                }

                part_current += " ";
                part_current += Resources.MESSAGE_MEASUREMENTS_DONE;

                new_tooltip = part_current;
            }
            else
            {
                // ничего не делается
                new_tooltip = externalNameDefault;
            }

            // This runs on every timer tick, so the host's GUI refresh is requested only when the
            // text really changed.
            if (string.Compare(panelAtomTooltip, new_tooltip) != 0)
            {
                panelAtomTooltip = new_tooltip;
                middleMan.MAIN_RefreshGUI();
            }
        }
        /// <summary>
        /// Order of the parts does not change values, but layout is suspended so the many
        /// visibility and text changes are applied in one layout pass.
        /// </summary>
        private void GUI_UpdateAll()
        {
            base.SuspendLayout();
            GUI_UpdateMode();
            GUI_UpdateState();
            GUI_UpdateProgress();
            GUI_ColorProbesGrid();
            GUI_UpdatePanelTooltip();
            base.ResumeLayout();
        }

        #endregion GUI

        #region Techical

        /// <summary>
        /// True only while a run is active and not paused; exposures started by hand during a pause
        /// or when stopped are not processed as plan steps.
        /// </summary>
        Boolean isAutoInProgressAndNotPaused
        {
            get
            {
                return !m_Timer.Stopped && !m_Timer.Paused;
            }
        }

        /// <summary>
        /// Records that an exposure is under way and, for plan exposures, switches off the host
        /// table's automation so the host does not handle the spectrum itself; the previous mode is
        /// kept in atomAutomationMode.
        /// </summary>
        protected void OnExpositionStart()
        {
            DateTime expositionStartTime = DateTime.Now;
            isExpositionInProgress = true;
            expositionStartedTime = expositionStartTime;

            // отключение автоматического экспонирования
            if (isAutoInProgressAndNotPaused)
            {
                // The mode saved here is restored by AtomAutomationMode_ReturnBack when the
                // exposure finishes or is canceled.
                AtomAutomationMode_TurnOff();
            }

            m_Timer.OnExpositionStart();

            GUI_UpdateAll();
        }
        protected bool OnExpositionIsAboutStart()
        {
            return true;
        }
        /// <summary>
        /// A canceled exposure restores the automation mode and pauses the run instead of stopping
        /// it, so the plan position is kept.
        /// </summary>
        protected void OnExpositionCanceledBeforeStart()
        {
            AtomAutomationMode_ReturnBack();

            if (isAutoInProgressAndNotPaused)
            {
                Pause();
            }
        }

        /// <summary>
        /// Вызывается в случае, если регистрация не была прервана и форма не закрывалась
        /// </summary>
        /// <param name="finished"></param>
        protected void OnExpositionFinishSuccessully(out bool finished)
        {
            // The probe is found or created before the spectrum is added to it, and the indices
            // are only advanced after saving, since both steps read the current indices.
            int probe_id = PrepareProbeInTable();
            int parallel_id = SaveToTable(probe_id);
            ExportSpectrumData(parallel_id);

            bool probe_changed;
            bool finished_local;
            MoveToNextParallel(out probe_changed, out finished_local);
            finished = finished_local;

            // A probe counts as finished when the plan moved past it or the whole plan ended; with
            // table saving off probe_id is the invalid ID and nothing is tracked.
            if (probe_id != AtomNET.MiddleMan.IncorrectProbeID && (probe_changed || finished_local))
            {
                probesUnSavedToDBCount++;
                preservedProbes.Add(probe_id);

                if (config.MoveProbesToDatabase)
                {
                    bool save_db_fail = false;
                    // Example with LeaveProbes 2: after probe A the counter is 1 and nothing is
                    // flushed; after B it reaches 2, all pending probes are written and flagged,
                    // and the counter returns to 0.
                    if (probesUnSavedToDBCount >= config.MoveProbesToDatabase_LeaveProbes)
                    {
                        if (SaveToDBIfNeeded())
                        {
                            MarkAllProbesSaved();
                            probesUnSavedToDBCount = 0;
                        }
                        else
                        {
                            save_db_fail = true;

                            // The run is stopped before the message so no further exposures pile
                            // up unsaved while the dialog is open.
                            Stop();
                            MessageBox.Show(
                                "Не удалось сохранить пробы в базу данных!\nПроизведена остановка измерений, чтобы избежать возможной утери данных.",
                                "Нештатная ситуация",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                    }
                    if (!save_db_fail)
                    {
                        // Drops the oldest preserved ID once the list exceeds LeaveProbes;
                        // continuing the example, when C finishes the list [A,B,C] becomes [B,C],
                        // and RemoveOldProbes then removes A because it is already flagged as
                        // saved.
                        if (preservedProbes.Count > config.MoveProbesToDatabase_LeaveProbes && preservedProbes.Count > 0)
                        {
                            preservedProbes.RemoveAt(0);
                        }
                        RemoveOldProbes();
                    }
                }
            }
        }

        /// <summary>
        /// Always restores automation and clears the exposure flag, but only exposures from an
        /// active, unpaused run are saved and advance the plan.
        /// </summary>
        protected void OnExpositionFinish(bool read_interrupted)
        {
            AtomAutomationMode_ReturnBack();

            if (isAutoInProgressAndNotPaused)
            {
                // With IgnoreMeasurementErrors on, an interrupted read is treated like a good one
                // and its spectrum is processed anyway.
                bool pause_need = config.IgnoreMeasurementErrors ? false : read_interrupted;
                if (pause_need)
                {
                    pausedByReadInterruption = true;
                    Pause();
                }
                else
                {
                    bool finished = false;
                    OnExpositionFinishSuccessully(out finished);
                    if (finished)
                    {
                        Stop();
                        MessageBox.Show("Автоматические измерения завершены.", "Окончание измерений", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                }

                // Informs the schedule of the outcome after any save, stop or message box above,
                // passing whether the run was paused.
                m_Timer.OnExpositionFinish(pause_need);
            }

            isExpositionInProgress = false;
            GUI_UpdateAll();
        }

        /// <summary>
        /// Nothing is exported unless exporting is on and SaveToTable produced a spectrum, so
        /// exporting depends on table saving being enabled.
        /// </summary>
        protected void ExportSpectrumData(int parallel_id)
        {
            if (!config.ExportSpectrumData)
            {
                return;
            }
            if (parallel_id == AtomNET.MiddleMan.IncorrectDataItemID)
            {
                return;
            }

            middleMan.AtomDB_ExportParallel(ExportSettingsID, parallel_id, null, true);
        }

        /// <summary>
        /// True as soon as one probe from the collection, other than those TABLE_IsDataItemOC
        /// reports, lacks the flag_SaveDB bit; an empty collection gives false.
        /// </summary>
        protected bool IsAnythingToSavedToDB()
        {
            uint flag_SaveDB = 512u;
            var col_probes = middleMan.DATAITEM_Get_ProbeCollection(0u, 12u);
            foreach (var probe in col_probes)
            {
                if (middleMan.TABLE_IsDataItemOC(probe.ID))
                {
                    continue;
                }
                uint flags = middleMan.TABLE_DataItem_Get_Flag(probe.ID, AtomNET.TProbe.RootID);
                if ((flags & flag_SaveDB) == 0)
                {
                    return true; // хоть один элемент, ожидающий сохранения - найден
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true without touching the database when nothing is pending, so callers can treat
        /// "nothing to do" as success and still mark probes saved.
        /// </summary>
        protected bool SaveToDBIfNeeded()
        {
            if (!IsAnythingToSavedToDB())
            {
                return true;
            }

            bool saved_to_db = middleMan.AtomDB_PutDB();
            if (!saved_to_db)
            {
                MessageBox.Show("Не удалось сохранить пробы в базу данных.", "Нештатная ситуация", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return saved_to_db;
        }
        /// <summary>
        /// Deletes from the analysis table every probe that already carries the flag_SaveDB bit
        /// unless its ID is in preservedProbes; probes without the bit are never removed here.
        /// </summary>
        protected void RemoveOldProbes()
        {
            uint flag_SaveDB = 512u;
            var col_probes = middleMan.DATAITEM_Get_ProbeCollection(2u, 0u);
            foreach (var probe in col_probes)
            {
                if (middleMan.TABLE_IsDataItemOC(probe.ID))
                {
                    continue;
                }
                uint flags = middleMan.TABLE_DataItem_Get_Flag(probe.ID, AtomNET.TProbe.RootID);
                if ((flags & flag_SaveDB) != 0)
                {
                    if (preservedProbes.IndexOf(probe.ID) < 0)
                    {
                        middleMan.TABLE_RemoveProbeFromTable(probe.ID, true);
                    }
                }
            }
        }
        /// <summary>
        /// Sets the flag_SaveDB bit with a bitwise OR, leaving the probe's other flag bits as they
        /// were; probes that already have it are not written again.
        /// </summary>
        protected void MarkAllProbesSaved()
        {
            uint flag_SaveDB = 512u;
            var col_probes = middleMan.DATAITEM_Get_ProbeCollection(0u, 12u);
            foreach (var probe in col_probes)
            {
                if (middleMan.TABLE_IsDataItemOC(probe.ID))
                {
                    continue;
                }
                uint flags = middleMan.TABLE_DataItem_Get_Flag(probe.ID, AtomNET.TProbe.RootID);
                if ((flags & flag_SaveDB) == 0)
                {
                    uint new_flags = flags | flag_SaveDB;
                    middleMan.TABLE_DataItem_Set_Flag(probe.ID, AtomNET.TProbe.RootID, new_flags);
                }
            }
        }

        /// <summary>
        /// Returns the table ID of the probe the next spectrum belongs to, or IncorrectProbeID when
        /// table saving is off; an existing probe with the same name is reused, so parallels with
        /// equal names accumulate under one probe.
        /// </summary>
        protected int PrepareProbeInTable()
        {
            if (!config.SaveSpectraToTable)
            {
                return AtomNET.MiddleMan.IncorrectProbeID;
            }

            if (config.Mode_UseProbeList)
            {
                // Reads the list at the current index, so the index must still point at the probe
                // just measured.
                var probe_for_list = modeProbes_ProbeList[modeProbes_CurrentProbeIndex];
                // Поиск первой прототипной записи, которая содержит искомое название
                int probe_id = -1;
                var original_probe = middleMan.DATAITEM_GetFirstProbeByName(probe_for_list.Name, true);
                if (original_probe == null)
                {
                    probe_id = middleMan.TABLE_Add_Probe(probe_for_list.Name, true);
                }
                else
                {
                    probe_id = original_probe.ID;
                }

                return probe_id;
            }
            else
            {
                // The name is built once per simple-mode probe from the current local time and the
                // one-based probe number, and kept until MoveToNextParallel clears it at a probe
                // boundary.
                if (string.IsNullOrEmpty(modeSimple_CurrentProbeName))
                {
                    modeSimple_CurrentProbeName = string.Format("{0} (проба {1})",
                                                                DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"),
                                                                modeSimple_CurrentProbeIndex + 1);
                }
                int probe_id = -1;
                var original_probe = middleMan.DATAITEM_GetFirstProbeByName(modeSimple_CurrentProbeName, true);
                if (original_probe == null)
                {
                    probe_id = middleMan.TABLE_Add_Probe(modeSimple_CurrentProbeName, true);
                }
                else
                {
                    probe_id = original_probe.ID;
                }

                return probe_id;
            }
        }

        /// <summary>
        /// Adds the spectrum just measured to the given probe and returns its data item ID, or
        /// IncorrectDataItemID when saving is off or no probe was prepared.
        /// </summary>
        protected int SaveToTable(int atom_probe_id_for_save)
        {
            if (!config.SaveSpectraToTable)
            {
                return AtomNET.MiddleMan.IncorrectDataItemID;
            }

            if (atom_probe_id_for_save == AtomNET.MiddleMan.IncorrectProbeID)
            {
                return AtomNET.MiddleMan.IncorrectDataItemID;
            }

            int full_spectra_id = MiddleMan.IncorrectDataItemID;
            if (config.Mode_UseProbeList)
            {
                var probe_for_list = modeProbes_ProbeList[modeProbes_CurrentProbeIndex];

                // The spectrum is named by its one-based parallel number and the probe's parallel
                // count, for example 2 and 4 for the second of four.
                string spectra_name = string.Format("{0} из {1}",
                                                    modeProbes_CurrentParallelIndex + 1,
                                                    probe_for_list.ParallelsCount);

                // Добавление текущего спектра к найденной или только что добавленной пробе
                full_spectra_id = middleMan.TABLE_AddCurrentSpectr(atom_probe_id_for_save, spectra_name, true);
            }
            else
            {
                string spectra_name = string.Format("{0}",
                                                    modeSimple_CurrentParallelIndex + 1);

                full_spectra_id = middleMan.TABLE_AddCurrentSpectr(atom_probe_id_for_save, spectra_name, true);
            }

            return full_spectra_id;
        }
        /// <summary>
        /// Advances the plan by one parallel; probe_changed reports a move to another probe,
        /// finished reports that the list has no further parallel.
        /// </summary>
        protected void MoveToNextParallel(out bool probe_changed, out bool finished)
        {
            probe_changed = false;
            // List stepping is used only when table saving is on as well; otherwise the simple
            // counters advance even if list mode is set.
            if (config.SaveSpectraToTable && config.Mode_UseProbeList)
            {
                int old_probe_id = modeProbes_CurrentProbeIndex;
                int next_parallel_index = modeProbes_CurrentParallelIndex + 1;
                // Example with parallel counts [2,3] at probe 0, parallel 1: probe 0 has no
                // parallel 2, so the scan moves to probe 1, parallel 0 and sets probe_changed.
                // Probes with zero parallels are skipped.
                for (int probe_id = modeProbes_CurrentProbeIndex; probe_id < modeProbes_ProbeList.Count; probe_id++)
                {
                    for (int parallel_index = next_parallel_index; parallel_index < modeProbes_ProbeList[probe_id].ParallelsCount; parallel_index++)
                    {
                        modeProbes_CurrentProbeIndex = probe_id;
                        modeProbes_CurrentParallelIndex = parallel_index;
                        if (old_probe_id != modeProbes_CurrentProbeIndex)
                        {
                            probe_changed = true;
                        }
                        finished = false;
                        return;
                    }
                    next_parallel_index = 0;
                }
                // Reached only when no later parallel exists; the indices stay on the last
                // measured position, which the progress display still reads.
                finished = true;
            }
            else
            {
                modeSimple_CurrentParallelIndex++;

                // Example with a divide count of 4: after parallel index 3 the counter becomes 4,
                // so it wraps to 0, the probe number increases and a new name will be built.
                // Simple mode never reports finished.
                if (config.ModeSimple_AutoDivideToProbes && modeSimple_CurrentParallelIndex >= config.ModeSimple_AutoDivideParallelsCount)
                {
                    // Достигнут конец пробы, итерация закончена
                    probe_changed = true;
                    modeSimple_CurrentParallelIndex = 0;
                    modeSimple_CurrentProbeIndex++;
                    modeSimple_CurrentProbeName = string.Empty;
                }
                finished = false;
            }
        }
        #endregion Techical

        #region Exposition control

        private void AtomAutomationMode_TurnOff()
        {
            atomAutomationMode = middleMan.TABLE_Automation_Get();
            middleMan.TABLE_Automation_TurnOff();
        }

        /// <summary>
        /// The -1 sentinel makes this safe to call more than once per exposure; only the first call
        /// after TurnOff restores anything.
        /// </summary>
        private void AtomAutomationMode_ReturnBack()
        {
            if (atomAutomationMode != -1)
            {
                middleMan.TABLE_Automation_Set(atomAutomationMode);
                atomAutomationMode = -1;
            }
        }

        #endregion Exposition control

        #region Handlers

        private void buttonExit_Click(object sender, EventArgs e)
        {
            middleMan.MAIN_StopPlugin(internalName);
        }

        #region GUI

        /// <summary>
        /// Shows only the controls that apply to the current settings; for example the database
        /// section needs table saving plus either list mode or simple-mode auto-division, since
        /// only those produce finished probes.
        /// </summary>
        private void GUI_UpdateMode()
        {
            bool allow_save_to_table = config.SaveSpectraToTable;
            bool allow_save_to_table_and_export = allow_save_to_table && config.ExportSpectrumData;
            bool allow_probetable = allow_save_to_table && config.Mode_UseProbeList;
            bool allow_modesimple = allow_save_to_table && !config.Mode_UseProbeList;
            bool allow_modesimple_probedivider = config.ModeSimple_AutoDivideToProbes;
            bool probe_changes_allowed = allow_save_to_table && (allow_probetable || allow_modesimple_probedivider);
            bool allow_movedb = probe_changes_allowed && config.MoveProbesToDatabase;

            //
            // массивные элементы
            //
            if (allow_probetable)
            {
                gridProbes.Visible = true;
                // With the grid visible the control stops auto-sizing vertically so the grid can
                // take the available height.
                AtomModuleAutoSizeVertically = false;
            }
            else
            {
                gridProbes.Visible = false;
                AtomModuleAutoSizeVertically = true;
            }

            //
            // необязательные параметры
            //
            tableMoveProbesToDatabase.Visible = probe_changes_allowed;
            labelMoveProbesToDatabase.Visible = allow_movedb;
            numMoveProbesToDatabase_LeaveProbes.Visible = allow_movedb;
            tableModeProbes.Visible = allow_probetable;
            checkBoxMode_UseProbeList.Visible = allow_save_to_table;
            checkBoxExportData.Visible = allow_save_to_table;
            buttonExportSettings.Visible = allow_save_to_table_and_export;
            labelCurrentProbeParallel.Visible = allow_probetable;
            progressBarTotal.Visible = allow_probetable;

            //
            // элементы для простого режима
            //
            tableModeSimple.Visible = allow_modesimple;
            labelModeSimple_AutoDivideParallelsCount.Visible = allow_modesimple_probedivider;
            numModeSimple_AutoDivideParallelsCount.Visible = allow_modesimple_probedivider;
        }
        /// <summary>
        /// Enables controls for the three schedule states; while running or paused every plan
        /// setting and the grid's editable columns are locked so the plan cannot change under the
        /// indices.
        /// </summary>
        private void GUI_UpdateState()
        {
            if (m_Timer.Stopped)
            {
                // ОСТАНОВ
                buttonStopMeasurements.Enabled = false;
                buttonPauseMeasurements.Enabled = false;
                buttonStartMeasurements.Enabled = true;
                buttonStartMeasurements.Text = Resources.TEXT_BUTTON_START;
                numDelaySeconds.Enabled = true;
                numDelayMinutes.Enabled = true;
                checkBoxSaveSpectraToTable.Enabled = true;
                checkBoxMode_UseProbeList.Enabled = true;
                checkBoxExportData.Enabled = true;
                checkBoxModeSimple_AutoDivideToProbes.Enabled = true;
                numModeSimple_AutoDivideParallelsCount.Enabled = true;
                numModeProbes_ProbesCount.Enabled = true;
                numModeProbes_ParallelsCount.Enabled = true;
                labelModeProbes_ParallelsCount.Enabled = true;
                labelModeProbes_ProbesCount.Enabled = true;
                labelModeSimple_AutoDivideParallelsCount.Enabled = true;
                buttonTakeFromTable.Enabled = true;
                checkBoxMoveProbesToDatabase.Enabled = true;
                labelMoveProbesToDatabase.Enabled = true;
                numMoveProbesToDatabase_LeaveProbes.Enabled = true;
                ColumnName.ReadOnly = false;
                ColumnParallelsCount.ReadOnly = false;

                // сброс состояния индикаторов
                SendMessage(progressBarTimeToNextMeasurement.Handle, /*PBM_SETSTATE*/1040, /*PBST_NORMAL*/1, 0);
                SendMessage(progressBarTotal.Handle, /*PBM_SETSTATE*/1040, /*PBST_NORMAL*/1, 0);

                panelStatus.Visible = false;
                return;
            }
            else if (m_Timer.Paused)
            {
                // ПАУЗА
                buttonPauseMeasurements.Enabled = false;
                buttonStartMeasurements.Enabled = true;
                buttonStartMeasurements.Text = Resources.TEXT_BUTTON_UNPAUSE;

                // верхний индикатор оранжевый, т.к. таймер пауза
                SendMessage(progressBarTimeToNextMeasurement.Handle, /*PBM_SETSTATE*/1040, /*PBST_PAUSED*/3, 0);

                // нижний индикатор также в состоянии паузы
                SendMessage(progressBarTotal.Handle, /*PBM_SETSTATE*/1040, /*PBST_PAUSED*/3, 0);
            }
            else
            {
                // ЗАПУЩЕН
                buttonPauseMeasurements.Enabled = true;
                buttonStartMeasurements.Enabled = false;
                buttonStartMeasurements.Text = Resources.TEXT_BUTTON_START;

                // сброс состояния индикаторов
                SendMessage(progressBarTimeToNextMeasurement.Handle, /*PBM_SETSTATE*/1040, /*PBST_NORMAL*/1, 0);
                SendMessage(progressBarTotal.Handle, /*PBM_SETSTATE*/1040, /*PBST_NORMAL*/1, 0);
            }

            // общие настройки для паузы и запуска: стоп разрешен, изменение параметров запрещено
            buttonStopMeasurements.Enabled = true;
            numDelaySeconds.Enabled = false;
            numDelayMinutes.Enabled = false;
            checkBoxSaveSpectraToTable.Enabled = false;
            checkBoxMode_UseProbeList.Enabled = false;
            checkBoxExportData.Enabled = false;
            checkBoxModeSimple_AutoDivideToProbes.Enabled = false;
            numModeSimple_AutoDivideParallelsCount.Enabled = false;
            numModeProbes_ProbesCount.Enabled = false;
            numModeProbes_ParallelsCount.Enabled = false;
            labelModeProbes_ParallelsCount.Enabled = false;
            labelModeProbes_ProbesCount.Enabled = false;
            labelModeSimple_AutoDivideParallelsCount.Enabled = false;
            buttonTakeFromTable.Enabled = false;
            checkBoxMoveProbesToDatabase.Enabled = false;
            labelMoveProbesToDatabase.Enabled = false;
            numMoveProbesToDatabase_LeaveProbes.Enabled = false;
            ColumnName.ReadOnly = true;
            ColumnParallelsCount.ReadOnly = true;
            panelStatus.Visible = true;
        }
        /// <summary>
        /// Fills the status panel; when stopped it clears the plan label, empties the total bar and
        /// leaves the time-to-next display unchanged.
        /// </summary>
        private void GUI_UpdateProgress()
        {
            if (m_Timer.Stopped)
            {
                labelCurrentProbeParallel.Text = string.Empty;
                progressBarTotal.Value = progressBarTotal.Minimum;
                labelStatus.Text = "Измерения остановлены";
                return;
            }
            else
            {
                if (config.Mode_UseProbeList)
                {
                    int probes_count = modeProbes_ProbeList.Count;
                    int parallels_count_cur_probe = modeProbes_ProbeList[modeProbes_CurrentProbeIndex].ParallelsCount;
                    labelCurrentProbeParallel.Text = string.Format("Измерение {0} из {1} для пробы {2} из {3}",
                                                                   modeProbes_CurrentParallelIndex + 1,
                                                                   parallels_count_cur_probe,
                                                                   modeProbes_CurrentProbeIndex + 1,
                                                                   probes_count);
                    // Вычисление стадии прогресса обработки всех измерений
                    int parallels_count_finished = 0;
                    int parallels_count_total = 0;
                    for (int probeindex = 0; probeindex < modeProbes_ProbeList.Count; probeindex++)
                    {
                        var probe = modeProbes_ProbeList[probeindex];
                        for (int parallelindex = 0; parallelindex < probe.ParallelsCount; parallelindex++)
                        {
                            if (modeProbes_CurrentProbeIndex > probeindex)
                            {
                                parallels_count_finished++;
                            }
                            else if (modeProbes_CurrentProbeIndex == probeindex && modeProbes_CurrentParallelIndex > parallelindex)
                            {
                                parallels_count_finished++;
                            }
                            parallels_count_total++;
                        }
                    }
                    decimal progress_fraction = ((decimal)1000 * parallels_count_finished) / parallels_count_total;
                    progressBarTotal.Value = Math.Max(progressBarTotal.Minimum,
                                                      Math.Min(progressBarTotal.Maximum, (int)Math.Round(progress_fraction)));
                }

                if (m_Timer.Paused)
                {
                    if (pausedByReadInterruption)
                    {
                        labelStatus.Text = "На паузе из-за прерванного измерения";
                    }
                    else
                    {
                        labelStatus.Text = "Измерения на паузе";
                    }
                }
                else
                {
                    labelStatus.Text = "Измерения запущены";
                }
            }

            {
                //
                // Таймер
                //
                if (m_Timer.TimeNextStart == MeasurementTimer.TimeNextStart_ASOP)
                {
                    labelTimeToNextMeasurement.Text = TimeSpan.Zero.ToString(Resources.TIMELEFT_FORMAT);
                    progressBarTimeToNextMeasurement.Value = progressBarTimeToNextMeasurement.Maximum;
                }
                else if (m_Timer.TimeNextStart == MeasurementTimer.TimeNextStart_Never)
                {
                    labelTimeToNextMeasurement.Text = "-";
                    progressBarTimeToNextMeasurement.Value = progressBarTimeToNextMeasurement.Minimum;
                }
                else
                {
                    DateTime now = DateTime.Now;
                    TimeSpan time_left = TimeSpan.Zero;
                    // A start time already passed is shown as zero rather than negative.
                    if (now > m_Timer.TimeNextStart)
                    {
                        time_left = TimeSpan.Zero;
                    }
                    else
                    {
                        time_left = m_Timer.TimeNextStart - now;
                    }

                    labelTimeToNextMeasurement.Text = time_left.ToString(Resources.TIMELEFT_FORMAT);
                    // Fraction of the interval already elapsed, scaled to 1000. Example: interval
                    // 60 s and 15 s left give 1000*(1-15/60)=750; the result is clamped to the
                    // bar's range.
                    decimal progress_fraction = ((decimal)1000) * (1 - ((((decimal)time_left.Ticks)) / ((decimal)m_Timer.Interval.Ticks)));
                    progressBarTimeToNextMeasurement.Value = Math.Max(progressBarTimeToNextMeasurement.Minimum,
                                                                      Math.Min(progressBarTimeToNextMeasurement.Maximum, (int)Math.Round(progress_fraction)));
                }
            }
        }
        /// <summary>
        /// Assumes gridProbes has at least as many rows as the list has entries, which
        /// UpdatePlanGrid keeps true; while running the current probe's row is green with white
        /// text.
        /// </summary>
        private void GUI_ColorProbesGrid()
        {
            bool timer_stopped = m_Timer.Stopped;

            var probes_for_list = modeProbes_ProbeList;
            int count = probes_for_list.Count;
            for (int i = 0; i < count; i++)
            {
                var row = gridProbes.Rows[i];

                if (!timer_stopped && i == modeProbes_CurrentProbeIndex)
                {
                    ColorGridRow(row, Color.Green, Color.White);
                }
                else if (i % 2 == 0)
                {
                    ColorGridRow(row, Color.White, gridProbes.DefaultCellStyle.ForeColor);
                }
                else
                {
                    ColorGridRow(row, Color.WhiteSmoke, gridProbes.DefaultCellStyle.ForeColor);
                }
            }
        }
        /// <summary>
        /// Sets colour on every cell's own style, overriding the row and grid defaults.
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
        /// Called on every tick; the guards keep it from starting while stopped, paused (via
        /// m_Timer) or during an exposure, and only m_Timer decides when a start is due.
        /// </summary>
        private void CheckTimer()
        {
            if (m_Timer.Stopped)
                return;

            if (isExpositionInProgress)
                return;

            if (m_Timer.AskIfStartRequired())
            {
                bool cancel = false;
                if (config.AskBeforeMeasurement)
                {
                    string question;
                    // The question names the probe only when list stepping is really in use,
                    // matching the condition in MoveToNextParallel.
                    if (config.SaveSpectraToTable && config.Mode_UseProbeList)
                    {
                        ProbeForList probe_for_list = modeProbes_ProbeList[modeProbes_CurrentProbeIndex];
                        question = string.Format("Ожидается измерение {0}-й параллельной пробы:\n«{1}».",
                                                 modeProbes_CurrentParallelIndex + 1, probe_for_list.Name);
                    }
                    else
                    {
                        question = string.Format("Ожидается измерение {0}-й параллельной.",
                                                 modeSimple_CurrentParallelIndex + 1);
                    }

                    if (DialogResult.OK != MessageBox.Show(question + "\n\nВ случае необходимости подготовьте и установите для измерения данную пробу и нажмите OK.",
                                                           externalName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                    {
                        cancel = true;
                    }
                }

                if (cancel)
                {
                    // Declining the prompt pauses the run with the interrupted-measurement status
                    // text; the plan position is kept so the same parallel is asked for again
                    // after resuming.
                    pausedByReadInterruption = true;
                    Pause();
                    return;
                }

                middleMan.Device_RefreshCalibrationIfNeeded();
                RunMeasurementNow();
            }
        }

        /// <summary>
        /// Refreshes the display first and then checks for a due start, both run through Invoke on
        /// the control's thread.
        /// </summary>
        private void timerMain_Tick(object sender, EventArgs e)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                GUI_UpdateAll();
                CheckTimer();
            }));
        }
        /// <summary>
        /// A false result and an exception both count as a failed start; when errors are ignored
        /// the run simply goes on and the next start is left to the schedule.
        /// </summary>
        private void RunMeasurementNow()
        {
            string reason = string.Empty;
            bool failed = false;
            try
            {
                failed = !middleMan.MAIN_StartMeasurement(MeasurementStartType.ToFile);
            }
            catch (Exception)
            {
                reason = Resources.MESSAGE_START_FAILED_REASON_UNKNOWN;
                failed = true;
            }
            if (failed && !config.IgnoreMeasurementErrors)
            {
                // Uses the wrapper so pending probes are flushed to the database before the run
                // stops; the reason is empty unless an exception occurred.
                StopMeasurementsWrapper();

                MessageBox.Show(
                    reason + "\r\n\r\n" + Resources.MESSAGE_PERIODIC_MEASUREMENT_WAS_STOPPED_TEXT,
                    Resources.MESSAGE_PERIODIC_MEASUREMENT_WAS_STOPPED_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// Replaces the plan with ProbesCount default entries numbered from 1, each with the
        /// configured parallel count; any names or counts edited in the grid are lost.
        /// </summary>
        private void CreateCleanPlan()
        {
            int probes_count = config.ModeProbes_ProbesCount;
            int parallels_count = config.ModeProbes_ParallelsCount;

            // Пересоздание списка записей
            modeProbes_ProbeList = new ProbeList();
            for (int i = 0; i < probes_count; i++)
            {
                int index = i + 1;
                string name = string.Format("Проба №{0}", index.ToString());
                modeProbes_ProbeList.Add(new ProbeForList(index, name, parallels_count));
            }
        }

        /// <summary>
        /// Makes the grid rows match the plan list, adding or removing rows only at the end and
        /// rewriting every cell's text.
        /// </summary>
        private void UpdatePlanGrid()
        {
            // Suppression keeps these programmatic writes out of gridProbes_CellValueChanged,
            // which would otherwise parse them back into the list.
            gridPlan_CellValueChanged_Suppressed = true;

            // Called after suppression is set, so a value committed here from an open editor does
            // not reach the plan list and is then overwritten by the loop below.
            ResetGridEditModeFix();

            int rowsNeeded = modeProbes_ProbeList.Count;
            int rowsCurrent = gridProbes.Rows.Count;
            if (rowsCurrent < rowsNeeded)
            {
                int rowsToAdd = rowsNeeded - rowsCurrent;
                gridProbes.Rows.Add(rowsToAdd);
            }
            else if (rowsCurrent > rowsNeeded)
            {
                int rowsToRemove = rowsCurrent - rowsNeeded;
                for (int i = 0; i < rowsToRemove; i++)
                {
                    gridProbes.Rows.RemoveAt(gridProbes.Rows.Count - 1);
                }
            }

            for (int i = 0; i < rowsNeeded; i++)
            {
                var probe_for_list = modeProbes_ProbeList[i];
                var row = gridProbes.Rows[i];
                var cell_index = row.Cells[ColumnIndex.Index];
                var cell_name = row.Cells[ColumnName.Index];
                var cell_parallels_count = row.Cells[ColumnParallelsCount.Index];

                cell_index.Value = probe_for_list.Index.ToString();
                cell_name.Value = probe_for_list.Name.ToString();
                cell_parallels_count.Value = probe_for_list.ParallelsCount.ToString();
            }

            gridPlan_CellValueChanged_Suppressed = false;

            // окрашивание таблицы
            GUI_ColorProbesGrid();
        }

        private void ResetGridEditModeFix()
        {
            // Указанная настойка у грида необходима, чтобы перехватывать событие ошибки
            // Но если опция включена, то нельзя сделать из программы так, чтобы грид не принимал данные
            // В сочетании с тем, что перерисовка в обработчик ошибки не попадает, получаем полный хаос
            // поэтому перед изменением таблицы грид возвращается в исходное положение с помощью этого кусочка кода.
            gridProbes.EndEdit();
            gridProbes.NotifyCurrentCellDirty(false);
        }

        private void numTimeSeconds_ValueChanged(object sender, EventArgs e)
        {
            TimeSpan spinner = TimeSpan.FromSeconds((double)numDelaySeconds.Value);
            if (spinner.Minutes > 0)
            {
                numDelayMinutes.Value = spinner.Minutes;
                numDelaySeconds.Value = spinner.Seconds;
            }
        }
        /// <summary>
        /// Starts a fresh run from stopped or resumes a paused one; in both cases the
        /// interrupted-read status is cleared.
        /// </summary>
        private void buttonStartMeasurements_Click(object sender, EventArgs e)
        {
            if (m_Timer.Stopped)
            {
                pausedByReadInterruption = false;
                Start();
            }
            else if (m_Timer.Paused)
            {
                pausedByReadInterruption = false;
                UnPause();
            }
            buttonPauseMeasurements.Focus();
        }
        private void buttonPauseMeasurements_Click(object sender, EventArgs e)
        {
            if (!m_Timer.Stopped)
            {
                Pause();
            }
        }
        private void buttonStopMeasurements_Click(object sender, EventArgs e)
        {
            StopMeasurementsWrapper();
        }
        /// <summary>
        /// With database moving enabled, probes still pending are written and flagged before the
        /// run stops, so stopping early does not leave finished probes only in the table.
        /// </summary>
        private void StopMeasurementsWrapper()
        {
            if (config.MoveProbesToDatabase)
            {
                bool save_db_fail = !SaveToDBIfNeeded();
                if (!save_db_fail)
                {
                    MarkAllProbesSaved();
                    probesUnSavedToDBCount = 0;
                }
                else
                {
                    Stop();
                }
            }
            Stop();
        }
        /// <summary>
        /// Only a stopped schedule can be started; a running or paused one is left as is and just
        /// redrawn.
        /// </summary>
        private void Start()
        {
            if (m_Timer.Stopped)
            {
                // Each spinner is rounded to whole units and summed; for example 1 minute and 30
                // seconds give a 90 s interval. Zero for both is rejected below.
                TimeSpan intervalSeconds = TimeSpan.FromSeconds(Math.Round((double)numDelaySeconds.Value));
                TimeSpan intervalMinutes = TimeSpan.FromMinutes(Math.Round((double)numDelayMinutes.Value));
                TimeSpan interval = intervalSeconds + intervalMinutes;

                if (interval.TotalSeconds < 1.0)
                {
                    MessageBox.Show(Resources.MESSAGE_INTERVAL_IS_TOO_SMALL_TEXT,
                                    Resources.MESSAGE_INTERVAL_IS_TOO_SMALL_TITLE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }

                // A negative result from the host aborts the start before any state is reset.
                if (middleMan.APPLICATION_BeginMeasurementMode_MultipleMeasurements() < 0)
                {
                    return;
                }

                // ВСЕ ДАННЫЕ - НАЧИНАЕМ ИЗ ИСХОДНОГО ПОЛОЖЕНИЯ
                modeProbes_CurrentProbeIndex = 0;
                modeProbes_CurrentParallelIndex = 0;
                modeSimple_CurrentProbeIndex = 0;
                modeSimple_CurrentParallelIndex = 0;
                modeSimple_CurrentProbeName = string.Empty;
                probesUnSavedToDBCount = 0;
                preservedProbes.Clear();

                // ФИКСИРУЕМ ИНТЕРВАЛ
                timeInterval = interval;

                // ЗАПУСКАЕМ ТАЙМЕР
                m_Timer.Start(timeInterval);

                GUI_UpdateAll();

                // Checked once right away so a start that m_Timer reports as due can begin without
                // waiting for the first 50 ms tick.
                CheckTimer();

                GUI_UpdateAll();

                timerMain.Enabled = true;
            }
            GUI_UpdateAll();
        }
        /// <summary>
        /// Leaves the host's measurement mode, so Stop and UnPause must not end it again; the tick
        /// timer is halted, which also stops CheckTimer.
        /// </summary>
        private void Pause()
        {
            middleMan.APPLICATION_EndMeasurementMode();
            m_Timer.Pause();
            timerMain.Enabled = false;
            GUI_UpdateAll();
        }
        /// <summary>
        /// If the host refuses to re-enter measurement mode the run stays paused.
        /// </summary>
        private void UnPause()
        {
            if (middleMan.APPLICATION_BeginMeasurementMode_MultipleMeasurements() < 0)
            {
                return;
            }
            m_Timer.UnPause();
            timerMain.Enabled = true;
            GUI_UpdateAll();
        }
        private void Stop()
        {
            // Measurement mode is only active while running, because Pause already ended it.
            if (!m_Timer.Paused && !m_Timer.Stopped)
            {
                middleMan.APPLICATION_EndMeasurementMode();
            }
            timerMain.Enabled = false;
            m_Timer.Stop();
            GUI_UpdateAll();
        }

        /// <summary>
        /// Copies a user's edit from the grid into the plan list; a parallels count that does not
        /// parse as an integer is ignored and the list keeps its old value.
        /// </summary>
        private void gridProbes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (gridPlan_CellValueChanged_Suppressed)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            // Header clicks give a row index below zero and are skipped above.
            DataGridViewRow row = gridProbes.Rows[e.RowIndex];
            DataGridViewCell cell = row.Cells[e.ColumnIndex];

            var probe_for_list = modeProbes_ProbeList[e.RowIndex];
            if (probe_for_list == null)
            {
                return;
            }

            if (e.ColumnIndex == ColumnParallelsCount.Index)
            {
                string string_value = cell.Value as string;
                int intval;
                if (!NumbersHelper.StringToInt(GridHelper_PreprocessStringWithNumber(string_value), out intval))
                {
                    return;
                }
                probe_for_list.ParallelsCount = intval;
            }
            else if (e.ColumnIndex == ColumnName.Index)
            {
                string val = cell.Value as string;
                probe_for_list.Name = val ?? string.Empty;
            }
        }

        private void GridHelper_ErrorMessage(string error_message)
        {
            MessageBox.Show(
                error_message + "\n\nВведите новое значение либо отмените редактирование значения ячейки клавишей Esc.",
                "Ошибка при заполнении численного поля",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Normalises typed numbers: commas become dots, spaces are trimmed and a leading dot gets
        /// a zero, so " ,5 " becomes "0.5"; null or empty gives an empty string.
        /// </summary>
        private string GridHelper_PreprocessStringWithNumber(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            string temp = str.Replace(',', '.');
            temp = temp.Trim();
            if (temp.Length > 0 && temp[0] == '.')
            {
                temp = "0" + temp;
            }
            return temp;
        }
        /// <summary>
        /// True when the new text differs from the old, or when it is empty and the old was not;
        /// two empty or null values count as unchanged.
        /// </summary>
        private bool GridHelper_WasStringWithDecimalChanged(string old_str, string new_str)
        {
            if (!string.IsNullOrEmpty(new_str))
            {
                if (string.Compare(old_str, new_str) != 0)
                {
                    return true;
                }
            }
            else if (!string.IsNullOrEmpty(old_str))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks in order: blank, not a number, not whole when required, below min, above max,
        /// returning false with the first message; decimal.MinValue and decimal.MaxValue mean no
        /// bound.
        /// </summary>
        private bool GridHelper_GetDecimalWithChecks(string new_str, bool must_be_integer, decimal min, decimal max, out decimal new_val, out string error_message)
        {
            new_val = 0;
            // Тестирование на пустое значение
            if (string.IsNullOrWhiteSpace(new_str))
            {
                error_message = "Эта величина не может быть пустым значением";
                return false;
            }

            // Тестирование на нормальное численное значение вообще
            decimal newval;
            if (!NumbersHelper.StringToDecimal(new_str, out newval))
            {
                error_message = "Некорректное значение числа";
                return false;
            }

            // Тестирование на целочисленность, если требуется
            if (must_be_integer && Math.Round(newval) != newval)
            {
                error_message = string.Format("Значение должно быть целым числом", min);
                return false;
            }

            // Тестирование на минимальное значение, если требуется
            if (min != decimal.MinValue && newval < min)
            {
                error_message = string.Format("Значение не может быть меньше {0}", min);
                return false;
            }

            // Тестирование на максимальное значение, если требуется
            if (max != decimal.MaxValue && newval > max)
            {
                error_message = string.Format("Значение не может быть больше {0}", max);
                return false;
            }

            // Настал момент выдать полученное значение для сохранения в клетке
            error_message = string.Empty;
            return true;
        }

        /// <summary>
        /// Set after the first grid data error so only one message is shown for the life of this
        /// control.
        /// </summary>
        private bool IgnoreDataErrors;
        private void gridProbes_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Нет смысла показывать очень много сообщений
            if (IgnoreDataErrors)
            {
                return;
            }
            MessageBox.Show(
                "Внимание, произошла критическая ошибка работы с таблицей\n" +
                "необходимо сохранить данные, закрыть Атом и сообщить подробности разработчику." +
                "\n\nТехническое описание ошибки:\n" + e.Exception.Message,
                "Критическая ошибка работы с таблицей",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            IgnoreDataErrors = true;
        }

        /// <summary>
        /// Any row that becomes selected is deselected at once, so the grid never shows selection
        /// highlight over the row colours.
        /// </summary>
        private void gridProbes_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Запрещение выделения строк
            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                e.Row.Selected = false;
            }
        }
        /// <summary>
        /// Validates only the parallels column, requiring a whole number from 1 to 10000; unchanged
        /// text is not checked, and on failure e.Cancel keeps the user in the cell.
        /// </summary>
        private void gridProbes_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewRow row = gridProbes.Rows[e.RowIndex];
            DataGridViewCell cell = row.Cells[e.ColumnIndex];

            var probe_for_list = modeProbes_ProbeList[e.RowIndex];
            if (probe_for_list == null)
            {
                return;
            }

            decimal minval = decimal.MinValue;
            decimal maxval = decimal.MaxValue;
            if (e.ColumnIndex == ColumnParallelsCount.Index)
            {
                // диапазон
                if (e.ColumnIndex == ColumnParallelsCount.Index)
                {
                    minval = decimal.One;
                    maxval = 10000;
                }

                // Получение проверяемого значения и старого значения
                string string_value_old = cell.Value as string;
                string string_value_new = GridHelper_PreprocessStringWithNumber(e.FormattedValue.ToString());

                // Обработка только если значение было изменено
                decimal newval;
                string messsage;
                if (GridHelper_WasStringWithDecimalChanged(string_value_old, string_value_new) &&
                    !GridHelper_GetDecimalWithChecks(string_value_new, true, minval, maxval, out newval, out messsage))
                {
                    GridHelper_ErrorMessage(messsage);
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Builds a new plan from every table probe that has no parallels yet, numbering entries
        /// from 1 and giving each the configured parallel count.
        /// </summary>
        private void buttonTakeFromTable_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes != MessageBox.Show("Вы действительно хотите сформировать список проб для измерения из проб таблицы анализа, у которых " +
                                                    "отсутствют спектры (параллельные)?\n\nЭто может быть удоно в случае использования импорта проб из внешнего файла в диалоге «Пробы».",
                                                    externalName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                return;
            }

            int parallels_count = config.ModeProbes_ParallelsCount;
            ProbeList probe_list_new = new ProbeList();
            int next_index = 1;
            var probes = middleMan.DATAITEM_Get_ProbeCollection();
            foreach (var probe in probes)
            {
                if (probe == null)
                {
                    continue;
                }
                int parallels_count_existing = middleMan.DATAITEM_CountParallelsOfProbeID(probe.ID, true, true);
                if (parallels_count_existing != 0)
                {
                    continue;
                }

                probe_list_new.Add(new ProbeForList(next_index, probe.Name, parallels_count));
                next_index++;
            }

            // If no probe qualifies the current plan is left untouched.
            if (probe_list_new.Count == 0)
            {
                MessageBox.Show("В таблице анализа нет проб, у которых отсутствют спектры (параллельные).",
                                externalName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            modeProbes_ProbeList = probe_list_new;
            UpdatePlanGrid();

            // Config_OnChanged then sets the probe-count spinner under SuppressGUIChanges, so its
            // handler does not trim or extend the list just imported.
            config.ModeProbes_ProbesCount = modeProbes_ProbeList.Count;
            Config_OnChanged();
        }

        /// <summary>
        /// The dialog edits a clone, so canceling leaves the live settings untouched; on Apply the
        /// dialog's copy replaces config.
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            Settings settings = new Settings(config.Clone());
            settings.ShowDialog();
            if (settings.Apply)
            {
                config = settings.Config;
                Config_OnChanged();
            }
            settings.Dispose();
            settings = null;
        }

        #endregion GUI

        #region Configurable

        /// <summary>
        /// Each settings handler below writes one control's value into config and calls
        /// Config_OnChanged; SuppressGUIChanges skips them while ConfigToGUI fills the controls.
        /// </summary>
        private void checkBoxMode_UseProbeList_CheckedChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            config.Mode_UseProbeList = checkBoxMode_UseProbeList.Checked;
            Config_OnChanged();
        }

        private void numDelayMinutes_ValueChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            config.DelayMinutes = (int)numDelayMinutes.Value;
            Config_OnChanged();
        }
        private void numDelaySeconds_ValueChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            config.DelaySeconds = (int)numDelaySeconds.Value;
            Config_OnChanged();
        }
        private void checkBoxModeSimple_AutoDivideToProbes_CheckedChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            config.ModeSimple_AutoDivideToProbes = checkBoxModeSimple_AutoDivideToProbes.Checked;
            Config_OnChanged();
        }
        private void numModeSimple_AutoDivideParallelsCount_ValueChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            config.ModeSimple_AutoDivideParallelsCount = (int)numModeSimple_AutoDivideParallelsCount.Value;
            Config_OnChanged();
        }
        /// <summary>
        /// Grows or trims the plan at its end: going from 4 to 6 appends entries 5 and 6 with the
        /// configured parallel count, going from 4 to 2 drops the last two entries with any edits
        /// made to them.
        /// </summary>
        private void numModeProbes_ProbesCount_ValueChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            int probes_count_need = (int)numModeProbes_ProbesCount.Value;
            int parallels_count = config.ModeProbes_ParallelsCount;

            #region Изменение таблицы спиннерами
            if (probes_count_need > modeProbes_ProbeList.Count)
            {
                // добавление
                for (int i = modeProbes_ProbeList.Count; i < probes_count_need; i++)
                {
                    int index = i + 1;
                    string name = string.Format("Проба №{0}", index.ToString());
                    modeProbes_ProbeList.Add(new ProbeForList(index, name, parallels_count));
                }
            }
            else if (probes_count_need < modeProbes_ProbeList.Count)
            {
                // удаление
                modeProbes_ProbeList.RemoveRange(probes_count_need, modeProbes_ProbeList.Count - probes_count_need);
            }
            #endregion

            config.ModeProbes_ProbesCount = probes_count_need;
            UpdatePlanGrid();
            Config_OnChanged();
        }
        /// <summary>
        /// Only entries whose count still equals the old configured value are changed, so counts
        /// edited by hand survive; for example going from 4 to 5 leaves an entry set to 2 at 2.
        /// </summary>
        private void numModeProbes_ParallelsCount_ValueChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            int parallels_count_new = (int)numModeProbes_ParallelsCount.Value;

            foreach (var probe in modeProbes_ProbeList)
            {
                if (probe.ParallelsCount != config.ModeProbes_ParallelsCount)
                {
                    continue;
                }
                probe.ParallelsCount = parallels_count_new;
            }

            // Must be updated after the loop, which compares against the old value.
            config.ModeProbes_ParallelsCount = parallels_count_new;

            UpdatePlanGrid();

            Config_OnChanged();
        }
        private void checkBoxAskBeforeMeasurement_CheckedChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            config.AskBeforeMeasurement = checkBoxAskBeforeMeasurement.Checked;
            Config_OnChanged();
        }
        private void checkBoxSaveSpectraToTable_CheckedChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            config.SaveSpectraToTable = checkBoxSaveSpectraToTable.Checked;
            Config_OnChanged();
        }
        private void checkBoxExportData_CheckedChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            config.ExportSpectrumData = checkBoxExportData.Checked;
            Config_OnChanged();
        }
        private void buttonExportSettings_Click(object sender, EventArgs e)
        {
            middleMan.AtomDB_EditExportSettings(ExportSettingsID);
        }
        private void checkBoxIgnoreMeasurementErrors_CheckedChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            config.IgnoreMeasurementErrors = checkBoxIgnoreMeasurementErrors.Checked;
            Config_OnChanged();
        }
        private void checkBoxMoveProbesToDatabase_CheckedChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            config.MoveProbesToDatabase = checkBoxMoveProbesToDatabase.Checked;
            Config_OnChanged();
        }
        private void numMoveProbesToDatabase_LeftProbes_ValueChanged(object sender, EventArgs e)
        {
            if (SuppressGUIChanges)
                return;

            config.MoveProbesToDatabase_LeaveProbes = (int)numMoveProbesToDatabase_LeaveProbes.Value;
            Config_OnChanged();
        }

        #endregion Configurable

        #endregion Handlers

        #region Designer-related

        private System.ComponentModel.IContainer components;
        private ToolTip toolTipError;
        private ImageList imageListIcons;
        /// <summary>
        /// Ticks every 50 ms while a run is active or starting; it drives both the display refresh
        /// and CheckTimer.
        /// </summary>
        private Timer timerMain;

        private TableLayoutPanel tableMain;
        private DataGridView gridProbes;
        private NumericUpDown numModeProbes_ParallelsCount;
        private NumericUpDown numModeProbes_ProbesCount;
        private TableLayoutPanel tableStatus;
        private Label labelStatus;
        private Label label12;
        private ProgressBar progressBarTimeToNextMeasurement;
        private Label labelTimeToNextMeasurement;
        private TableLayoutPanel tableButtons;
        private Button buttonStopMeasurements;
        private Button buttonStartMeasurements;
        private Button buttonPauseMeasurements;
        private TableLayoutPanel tableModeProbes;
        private Label labelModeProbes_ParallelsCount;
        private Label labelModeProbes_ProbesCount;
        private Label labelCurrentProbeParallel;
        private ProgressBar progressBarTotal;
        private Panel panelStatus;
        private DataGridViewTextBoxColumn ColumnIndex;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnParallelsCount;
        private Button buttonTakeFromTable;
        private CheckBox checkBoxAskBeforeMeasurement;
        private Button buttonSettings;
        private TableLayoutPanel tableCommonSettings;
        private Label label4;
        private TableLayoutPanel tableTime;
        private NumericUpDown numDelaySeconds;
        private NumericUpDown numDelayMinutes;
        private Label label6;
        private NumericUpDown numModeSimple_AutoDivideParallelsCount;
        private CheckBox checkBoxModeSimple_AutoDivideToProbes;
        private CheckBox checkBoxMode_UseProbeList;
        private TableLayoutPanel tableModeSimple;
        private Label labelModeSimple_AutoDivideParallelsCount;
        private CheckBox checkBoxSaveSpectraToTable;
        private Button buttonExportSettings;
        private CheckBox checkBoxExportData;
        private CheckBox checkBoxIgnoreMeasurementErrors;
        private CheckBox checkBoxMoveProbesToDatabase;
        private NumericUpDown numMoveProbesToDatabase_LeaveProbes;
        private TableLayoutPanel tableMoveProbesToDatabase;
        private Label labelMoveProbesToDatabase;

        /// <summary>
        /// Raised by ConfigToGUI to stop the settings handlers reacting to values it sets.
        /// </summary>
        private bool SuppressGUIChanges;
        /// <summary>
        /// Raised by UpdatePlanGrid so its own cell writes are not copied back into the plan list.
        /// </summary>
        private bool gridPlan_CellValueChanged_Suppressed;

        /// <summary>
        /// Builds the controls; both progress bars use a 0 to 1000 range, which GUI_UpdateProgress
        /// relies on, and the grid uses EditOnEnter, which ResetGridEditModeFix works around.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.toolTipError = new System.Windows.Forms.ToolTip(this.components);
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableModeSimple = new System.Windows.Forms.TableLayoutPanel();
            this.labelModeSimple_AutoDivideParallelsCount = new System.Windows.Forms.Label();
            this.numModeSimple_AutoDivideParallelsCount = new System.Windows.Forms.NumericUpDown();
            this.checkBoxModeSimple_AutoDivideToProbes = new System.Windows.Forms.CheckBox();
            this.tableCommonSettings = new System.Windows.Forms.TableLayoutPanel();
            this.tableMoveProbesToDatabase = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxMoveProbesToDatabase = new System.Windows.Forms.CheckBox();
            this.numMoveProbesToDatabase_LeaveProbes = new System.Windows.Forms.NumericUpDown();
            this.labelMoveProbesToDatabase = new System.Windows.Forms.Label();
            this.checkBoxSaveSpectraToTable = new System.Windows.Forms.CheckBox();
            this.buttonExportSettings = new System.Windows.Forms.Button();
            this.tableTime = new System.Windows.Forms.TableLayoutPanel();
            this.numDelaySeconds = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numDelayMinutes = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxAskBeforeMeasurement = new System.Windows.Forms.CheckBox();
            this.checkBoxMode_UseProbeList = new System.Windows.Forms.CheckBox();
            this.checkBoxExportData = new System.Windows.Forms.CheckBox();
            this.checkBoxIgnoreMeasurementErrors = new System.Windows.Forms.CheckBox();
            this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonStartMeasurements = new System.Windows.Forms.Button();
            this.buttonPauseMeasurements = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonStopMeasurements = new System.Windows.Forms.Button();
            this.gridProbes = new System.Windows.Forms.DataGridView();
            this.ColumnIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParallelsCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableModeProbes = new System.Windows.Forms.TableLayoutPanel();
            this.labelModeProbes_ParallelsCount = new System.Windows.Forms.Label();
            this.labelModeProbes_ProbesCount = new System.Windows.Forms.Label();
            this.numModeProbes_ProbesCount = new System.Windows.Forms.NumericUpDown();
            this.numModeProbes_ParallelsCount = new System.Windows.Forms.NumericUpDown();
            this.buttonTakeFromTable = new System.Windows.Forms.Button();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.tableStatus = new System.Windows.Forms.TableLayoutPanel();
            this.progressBarTotal = new System.Windows.Forms.ProgressBar();
            this.labelCurrentProbeParallel = new System.Windows.Forms.Label();
            this.progressBarTimeToNextMeasurement = new System.Windows.Forms.ProgressBar();
            this.label12 = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelTimeToNextMeasurement = new System.Windows.Forms.Label();
            this.tableMain.SuspendLayout();
            this.tableModeSimple.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModeSimple_AutoDivideParallelsCount)).BeginInit();
            this.tableCommonSettings.SuspendLayout();
            this.tableMoveProbesToDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMoveProbesToDatabase_LeaveProbes)).BeginInit();
            this.tableTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDelaySeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelayMinutes)).BeginInit();
            this.tableButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProbes)).BeginInit();
            this.tableModeProbes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModeProbes_ProbesCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModeProbes_ParallelsCount)).BeginInit();
            this.panelStatus.SuspendLayout();
            this.tableStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTipError
            // 
            this.toolTipError.AutoPopDelay = 5000;
            this.toolTipError.InitialDelay = 1000;
            this.toolTipError.IsBalloon = true;
            this.toolTipError.ReshowDelay = 1000;
            this.toolTipError.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.toolTipError.ToolTipTitle = "Сбой при запуске";
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcons.Images.SetKeyName(0, "start");
            this.imageListIcons.Images.SetKeyName(1, "pause");
            this.imageListIcons.Images.SetKeyName(2, "unpause");
            this.imageListIcons.Images.SetKeyName(3, "stop");
            this.imageListIcons.Images.SetKeyName(4, "exit");
            this.imageListIcons.Images.SetKeyName(5, "settings");
            // 
            // timerMain
            // 
            this.timerMain.Interval = 50;
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.tableModeSimple, 0, 3);
            this.tableMain.Controls.Add(this.tableCommonSettings, 0, 2);
            this.tableMain.Controls.Add(this.tableButtons, 0, 0);
            this.tableMain.Controls.Add(this.gridProbes, 0, 5);
            this.tableMain.Controls.Add(this.tableModeProbes, 0, 4);
            this.tableMain.Controls.Add(this.panelStatus, 0, 1);
            this.tableMain.Name = "tableMain";
            // 
            // tableModeSimple
            // 
            resources.ApplyResources(this.tableModeSimple, "tableModeSimple");
            this.tableModeSimple.Controls.Add(this.labelModeSimple_AutoDivideParallelsCount, 0, 1);
            this.tableModeSimple.Controls.Add(this.numModeSimple_AutoDivideParallelsCount, 1, 1);
            this.tableModeSimple.Controls.Add(this.checkBoxModeSimple_AutoDivideToProbes, 0, 0);
            this.tableModeSimple.Name = "tableModeSimple";
            // 
            // labelModeSimple_AutoDivideParallelsCount
            // 
            resources.ApplyResources(this.labelModeSimple_AutoDivideParallelsCount, "labelModeSimple_AutoDivideParallelsCount");
            this.labelModeSimple_AutoDivideParallelsCount.Name = "labelModeSimple_AutoDivideParallelsCount";
            // 
            // numModeSimple_AutoDivideParallelsCount
            // 
            resources.ApplyResources(this.numModeSimple_AutoDivideParallelsCount, "numModeSimple_AutoDivideParallelsCount");
            this.numModeSimple_AutoDivideParallelsCount.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numModeSimple_AutoDivideParallelsCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numModeSimple_AutoDivideParallelsCount.Name = "numModeSimple_AutoDivideParallelsCount";
            this.numModeSimple_AutoDivideParallelsCount.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numModeSimple_AutoDivideParallelsCount.ValueChanged += new System.EventHandler(this.numModeSimple_AutoDivideParallelsCount_ValueChanged);
            // 
            // checkBoxModeSimple_AutoDivideToProbes
            // 
            this.tableModeSimple.SetColumnSpan(this.checkBoxModeSimple_AutoDivideToProbes, 2);
            resources.ApplyResources(this.checkBoxModeSimple_AutoDivideToProbes, "checkBoxModeSimple_AutoDivideToProbes");
            this.checkBoxModeSimple_AutoDivideToProbes.Name = "checkBoxModeSimple_AutoDivideToProbes";
            this.checkBoxModeSimple_AutoDivideToProbes.UseVisualStyleBackColor = true;
            this.checkBoxModeSimple_AutoDivideToProbes.CheckedChanged += new System.EventHandler(this.checkBoxModeSimple_AutoDivideToProbes_CheckedChanged);
            // 
            // tableCommonSettings
            // 
            resources.ApplyResources(this.tableCommonSettings, "tableCommonSettings");
            this.tableCommonSettings.Controls.Add(this.tableMoveProbesToDatabase, 0, 5);
            this.tableCommonSettings.Controls.Add(this.checkBoxSaveSpectraToTable, 0, 3);
            this.tableCommonSettings.Controls.Add(this.buttonExportSettings, 1, 4);
            this.tableCommonSettings.Controls.Add(this.tableTime, 0, 0);
            this.tableCommonSettings.Controls.Add(this.checkBoxAskBeforeMeasurement, 0, 1);
            this.tableCommonSettings.Controls.Add(this.checkBoxMode_UseProbeList, 0, 6);
            this.tableCommonSettings.Controls.Add(this.checkBoxExportData, 0, 4);
            this.tableCommonSettings.Controls.Add(this.checkBoxIgnoreMeasurementErrors, 0, 2);
            this.tableCommonSettings.Name = "tableCommonSettings";
            // 
            // tableMoveProbesToDatabase
            // 
            resources.ApplyResources(this.tableMoveProbesToDatabase, "tableMoveProbesToDatabase");
            this.tableCommonSettings.SetColumnSpan(this.tableMoveProbesToDatabase, 2);
            this.tableMoveProbesToDatabase.Controls.Add(this.checkBoxMoveProbesToDatabase, 0, 0);
            this.tableMoveProbesToDatabase.Controls.Add(this.numMoveProbesToDatabase_LeaveProbes, 1, 1);
            this.tableMoveProbesToDatabase.Controls.Add(this.labelMoveProbesToDatabase, 0, 1);
            this.tableMoveProbesToDatabase.Name = "tableMoveProbesToDatabase";
            // 
            // checkBoxMoveProbesToDatabase
            // 
            this.tableMoveProbesToDatabase.SetColumnSpan(this.checkBoxMoveProbesToDatabase, 2);
            resources.ApplyResources(this.checkBoxMoveProbesToDatabase, "checkBoxMoveProbesToDatabase");
            this.checkBoxMoveProbesToDatabase.Name = "checkBoxMoveProbesToDatabase";
            this.checkBoxMoveProbesToDatabase.UseVisualStyleBackColor = true;
            this.checkBoxMoveProbesToDatabase.CheckedChanged += new System.EventHandler(this.checkBoxMoveProbesToDatabase_CheckedChanged);
            // 
            // numMoveProbesToDatabase_LeaveProbes
            // 
            resources.ApplyResources(this.numMoveProbesToDatabase_LeaveProbes, "numMoveProbesToDatabase_LeaveProbes");
            this.numMoveProbesToDatabase_LeaveProbes.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numMoveProbesToDatabase_LeaveProbes.Name = "numMoveProbesToDatabase_LeaveProbes";
            this.numMoveProbesToDatabase_LeaveProbes.ValueChanged += new System.EventHandler(this.numMoveProbesToDatabase_LeftProbes_ValueChanged);
            // 
            // labelMoveProbesToDatabase
            // 
            resources.ApplyResources(this.labelMoveProbesToDatabase, "labelMoveProbesToDatabase");
            this.labelMoveProbesToDatabase.Name = "labelMoveProbesToDatabase";
            // 
            // checkBoxSaveSpectraToTable
            // 
            this.tableCommonSettings.SetColumnSpan(this.checkBoxSaveSpectraToTable, 2);
            resources.ApplyResources(this.checkBoxSaveSpectraToTable, "checkBoxSaveSpectraToTable");
            this.checkBoxSaveSpectraToTable.Name = "checkBoxSaveSpectraToTable";
            this.checkBoxSaveSpectraToTable.UseVisualStyleBackColor = true;
            this.checkBoxSaveSpectraToTable.CheckedChanged += new System.EventHandler(this.checkBoxSaveSpectraToTable_CheckedChanged);
            // 
            // buttonExportSettings
            // 
            resources.ApplyResources(this.buttonExportSettings, "buttonExportSettings");
            this.buttonExportSettings.Name = "buttonExportSettings";
            this.buttonExportSettings.UseVisualStyleBackColor = true;
            this.buttonExportSettings.Click += new System.EventHandler(this.buttonExportSettings_Click);
            // 
            // tableTime
            // 
            resources.ApplyResources(this.tableTime, "tableTime");
            this.tableCommonSettings.SetColumnSpan(this.tableTime, 2);
            this.tableTime.Controls.Add(this.numDelaySeconds, 3, 0);
            this.tableTime.Controls.Add(this.label4, 0, 0);
            this.tableTime.Controls.Add(this.numDelayMinutes, 1, 0);
            this.tableTime.Controls.Add(this.label6, 2, 0);
            this.tableTime.Name = "tableTime";
            // 
            // numDelaySeconds
            // 
            resources.ApplyResources(this.numDelaySeconds, "numDelaySeconds");
            this.numDelaySeconds.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numDelaySeconds.Maximum = new decimal(new int[] {
            36000,
            0,
            0,
            0});
            this.numDelaySeconds.Name = "numDelaySeconds";
            this.numDelaySeconds.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numDelaySeconds.ValueChanged += new System.EventHandler(this.numDelaySeconds_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numDelayMinutes
            // 
            resources.ApplyResources(this.numDelayMinutes, "numDelayMinutes");
            this.numDelayMinutes.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numDelayMinutes.Name = "numDelayMinutes";
            this.numDelayMinutes.ValueChanged += new System.EventHandler(this.numDelayMinutes_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // checkBoxAskBeforeMeasurement
            // 
            this.tableCommonSettings.SetColumnSpan(this.checkBoxAskBeforeMeasurement, 2);
            resources.ApplyResources(this.checkBoxAskBeforeMeasurement, "checkBoxAskBeforeMeasurement");
            this.checkBoxAskBeforeMeasurement.Name = "checkBoxAskBeforeMeasurement";
            this.checkBoxAskBeforeMeasurement.UseVisualStyleBackColor = true;
            this.checkBoxAskBeforeMeasurement.CheckedChanged += new System.EventHandler(this.checkBoxAskBeforeMeasurement_CheckedChanged);
            // 
            // checkBoxMode_UseProbeList
            // 
            this.checkBoxMode_UseProbeList.Checked = true;
            this.checkBoxMode_UseProbeList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableCommonSettings.SetColumnSpan(this.checkBoxMode_UseProbeList, 2);
            resources.ApplyResources(this.checkBoxMode_UseProbeList, "checkBoxMode_UseProbeList");
            this.checkBoxMode_UseProbeList.Name = "checkBoxMode_UseProbeList";
            this.checkBoxMode_UseProbeList.UseVisualStyleBackColor = true;
            this.checkBoxMode_UseProbeList.CheckedChanged += new System.EventHandler(this.checkBoxMode_UseProbeList_CheckedChanged);
            // 
            // checkBoxExportData
            // 
            resources.ApplyResources(this.checkBoxExportData, "checkBoxExportData");
            this.checkBoxExportData.Name = "checkBoxExportData";
            this.checkBoxExportData.UseVisualStyleBackColor = true;
            this.checkBoxExportData.CheckedChanged += new System.EventHandler(this.checkBoxExportData_CheckedChanged);
            // 
            // checkBoxIgnoreMeasurementErrors
            // 
            this.tableCommonSettings.SetColumnSpan(this.checkBoxIgnoreMeasurementErrors, 2);
            resources.ApplyResources(this.checkBoxIgnoreMeasurementErrors, "checkBoxIgnoreMeasurementErrors");
            this.checkBoxIgnoreMeasurementErrors.Name = "checkBoxIgnoreMeasurementErrors";
            this.checkBoxIgnoreMeasurementErrors.UseVisualStyleBackColor = true;
            this.checkBoxIgnoreMeasurementErrors.CheckedChanged += new System.EventHandler(this.checkBoxIgnoreMeasurementErrors_CheckedChanged);
            // 
            // tableButtons
            // 
            resources.ApplyResources(this.tableButtons, "tableButtons");
            this.tableButtons.Controls.Add(this.buttonStartMeasurements, 0, 0);
            this.tableButtons.Controls.Add(this.buttonPauseMeasurements, 1, 0);
            this.tableButtons.Controls.Add(this.buttonSettings, 4, 0);
            this.tableButtons.Controls.Add(this.buttonStopMeasurements, 2, 0);
            this.tableButtons.Name = "tableButtons";
            // 
            // buttonStartMeasurements
            // 
            resources.ApplyResources(this.buttonStartMeasurements, "buttonStartMeasurements");
            this.buttonStartMeasurements.ImageList = this.imageListIcons;
            this.buttonStartMeasurements.Name = "buttonStartMeasurements";
            this.buttonStartMeasurements.UseVisualStyleBackColor = true;
            this.buttonStartMeasurements.Click += new System.EventHandler(this.buttonStartMeasurements_Click);
            // 
            // buttonPauseMeasurements
            // 
            resources.ApplyResources(this.buttonPauseMeasurements, "buttonPauseMeasurements");
            this.buttonPauseMeasurements.ImageList = this.imageListIcons;
            this.buttonPauseMeasurements.Name = "buttonPauseMeasurements";
            this.buttonPauseMeasurements.UseVisualStyleBackColor = true;
            this.buttonPauseMeasurements.Click += new System.EventHandler(this.buttonPauseMeasurements_Click);
            // 
            // buttonSettings
            // 
            resources.ApplyResources(this.buttonSettings, "buttonSettings");
            this.buttonSettings.ImageList = this.imageListIcons;
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonStopMeasurements
            // 
            resources.ApplyResources(this.buttonStopMeasurements, "buttonStopMeasurements");
            this.buttonStopMeasurements.ImageList = this.imageListIcons;
            this.buttonStopMeasurements.Name = "buttonStopMeasurements";
            this.buttonStopMeasurements.UseVisualStyleBackColor = true;
            this.buttonStopMeasurements.Click += new System.EventHandler(this.buttonStopMeasurements_Click);
            // 
            // gridProbes
            // 
            this.gridProbes.AllowUserToAddRows = false;
            this.gridProbes.AllowUserToDeleteRows = false;
            this.gridProbes.AllowUserToResizeRows = false;
            this.gridProbes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridProbes.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridProbes.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gridProbes.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridProbes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.gridProbes, "gridProbes");
            this.gridProbes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridProbes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIndex,
            this.ColumnName,
            this.ColumnParallelsCount});
            this.gridProbes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridProbes.EnableHeadersVisualStyles = false;
            this.gridProbes.Name = "gridProbes";
            this.gridProbes.RowHeadersVisible = false;
            this.gridProbes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.gridProbes.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridProbes.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridProbes.RowTemplate.Height = 36;
            this.gridProbes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridProbes.ShowEditingIcon = false;
            this.gridProbes.ShowRowErrors = false;
            this.gridProbes.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridProbes_CellValidating);
            this.gridProbes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProbes_CellValueChanged);
            this.gridProbes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridProbes_DataError);
            this.gridProbes.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.gridProbes_RowStateChanged);
            // 
            // ColumnIndex
            // 
            this.ColumnIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnIndex.FillWeight = 80F;
            resources.ApplyResources(this.ColumnIndex, "ColumnIndex");
            this.ColumnIndex.Name = "ColumnIndex";
            this.ColumnIndex.ReadOnly = true;
            this.ColumnIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.FillWeight = 120F;
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.MaxInputLength = 1024;
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnParallelsCount
            // 
            this.ColumnParallelsCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnParallelsCount.FillWeight = 120F;
            resources.ApplyResources(this.ColumnParallelsCount, "ColumnParallelsCount");
            this.ColumnParallelsCount.MaxInputLength = 24;
            this.ColumnParallelsCount.Name = "ColumnParallelsCount";
            this.ColumnParallelsCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tableModeProbes
            // 
            resources.ApplyResources(this.tableModeProbes, "tableModeProbes");
            this.tableModeProbes.Controls.Add(this.labelModeProbes_ParallelsCount, 0, 1);
            this.tableModeProbes.Controls.Add(this.labelModeProbes_ProbesCount, 0, 0);
            this.tableModeProbes.Controls.Add(this.numModeProbes_ProbesCount, 1, 0);
            this.tableModeProbes.Controls.Add(this.numModeProbes_ParallelsCount, 1, 1);
            this.tableModeProbes.Controls.Add(this.buttonTakeFromTable, 0, 2);
            this.tableModeProbes.Name = "tableModeProbes";
            // 
            // labelModeProbes_ParallelsCount
            // 
            resources.ApplyResources(this.labelModeProbes_ParallelsCount, "labelModeProbes_ParallelsCount");
            this.labelModeProbes_ParallelsCount.Name = "labelModeProbes_ParallelsCount";
            // 
            // labelModeProbes_ProbesCount
            // 
            resources.ApplyResources(this.labelModeProbes_ProbesCount, "labelModeProbes_ProbesCount");
            this.labelModeProbes_ProbesCount.Name = "labelModeProbes_ProbesCount";
            // 
            // numModeProbes_ProbesCount
            // 
            resources.ApplyResources(this.numModeProbes_ProbesCount, "numModeProbes_ProbesCount");
            this.numModeProbes_ProbesCount.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numModeProbes_ProbesCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numModeProbes_ProbesCount.Name = "numModeProbes_ProbesCount";
            this.numModeProbes_ProbesCount.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numModeProbes_ProbesCount.ValueChanged += new System.EventHandler(this.numModeProbes_ProbesCount_ValueChanged);
            // 
            // numModeProbes_ParallelsCount
            // 
            resources.ApplyResources(this.numModeProbes_ParallelsCount, "numModeProbes_ParallelsCount");
            this.numModeProbes_ParallelsCount.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numModeProbes_ParallelsCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numModeProbes_ParallelsCount.Name = "numModeProbes_ParallelsCount";
            this.numModeProbes_ParallelsCount.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numModeProbes_ParallelsCount.ValueChanged += new System.EventHandler(this.numModeProbes_ParallelsCount_ValueChanged);
            // 
            // buttonTakeFromTable
            // 
            resources.ApplyResources(this.buttonTakeFromTable, "buttonTakeFromTable");
            this.tableModeProbes.SetColumnSpan(this.buttonTakeFromTable, 2);
            this.buttonTakeFromTable.Name = "buttonTakeFromTable";
            this.buttonTakeFromTable.UseVisualStyleBackColor = true;
            this.buttonTakeFromTable.Click += new System.EventHandler(this.buttonTakeFromTable_Click);
            // 
            // panelStatus
            // 
            resources.ApplyResources(this.panelStatus, "panelStatus");
            this.panelStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStatus.Controls.Add(this.tableStatus);
            this.panelStatus.Name = "panelStatus";
            // 
            // tableStatus
            // 
            resources.ApplyResources(this.tableStatus, "tableStatus");
            this.tableStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableStatus.Controls.Add(this.progressBarTotal, 0, 4);
            this.tableStatus.Controls.Add(this.labelCurrentProbeParallel, 0, 3);
            this.tableStatus.Controls.Add(this.progressBarTimeToNextMeasurement, 0, 2);
            this.tableStatus.Controls.Add(this.label12, 0, 1);
            this.tableStatus.Controls.Add(this.labelStatus, 0, 0);
            this.tableStatus.Controls.Add(this.labelTimeToNextMeasurement, 1, 1);
            this.tableStatus.Name = "tableStatus";
            // 
            // progressBarTotal
            // 
            resources.ApplyResources(this.progressBarTotal, "progressBarTotal");
            this.tableStatus.SetColumnSpan(this.progressBarTotal, 2);
            this.progressBarTotal.Maximum = 1000;
            this.progressBarTotal.Name = "progressBarTotal";
            this.progressBarTotal.Step = 1;
            this.progressBarTotal.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // labelCurrentProbeParallel
            // 
            resources.ApplyResources(this.labelCurrentProbeParallel, "labelCurrentProbeParallel");
            this.tableStatus.SetColumnSpan(this.labelCurrentProbeParallel, 2);
            this.labelCurrentProbeParallel.Name = "labelCurrentProbeParallel";
            // 
            // progressBarTimeToNextMeasurement
            // 
            resources.ApplyResources(this.progressBarTimeToNextMeasurement, "progressBarTimeToNextMeasurement");
            this.tableStatus.SetColumnSpan(this.progressBarTimeToNextMeasurement, 2);
            this.progressBarTimeToNextMeasurement.MarqueeAnimationSpeed = 1000;
            this.progressBarTimeToNextMeasurement.Maximum = 1000;
            this.progressBarTimeToNextMeasurement.Name = "progressBarTimeToNextMeasurement";
            this.progressBarTimeToNextMeasurement.Step = 1;
            this.progressBarTimeToNextMeasurement.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.tableStatus.SetColumnSpan(this.labelStatus, 2);
            this.labelStatus.Name = "labelStatus";
            // 
            // labelTimeToNextMeasurement
            // 
            resources.ApplyResources(this.labelTimeToNextMeasurement, "labelTimeToNextMeasurement");
            this.labelTimeToNextMeasurement.Name = "labelTimeToNextMeasurement";
            // 
            // MainUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(558, 806);
            this.Name = "MainUserControl";
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableModeSimple.ResumeLayout(false);
            this.tableModeSimple.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModeSimple_AutoDivideParallelsCount)).EndInit();
            this.tableCommonSettings.ResumeLayout(false);
            this.tableCommonSettings.PerformLayout();
            this.tableMoveProbesToDatabase.ResumeLayout(false);
            this.tableMoveProbesToDatabase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMoveProbesToDatabase_LeaveProbes)).EndInit();
            this.tableTime.ResumeLayout(false);
            this.tableTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDelaySeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelayMinutes)).EndInit();
            this.tableButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProbes)).EndInit();
            this.tableModeProbes.ResumeLayout(false);
            this.tableModeProbes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModeProbes_ProbesCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModeProbes_ParallelsCount)).EndInit();
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            this.tableStatus.ResumeLayout(false);
            this.tableStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Disposes the designer's component container, which holds the tooltip, image list and
        /// tick timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Designer-related

    }
}
