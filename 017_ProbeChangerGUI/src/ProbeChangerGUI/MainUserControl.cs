/*
 * Runs the probe-changer panel inside the AtomNET host and drives a carousel device through a
 * command queue in the modes Default, PlacingProbes, Burning, Drop and Test. Device statuses come
 * in through a CarouselStatusRequester delegate and are marshalled to the form thread. There
 * OnStatusReadOnFormThread stores the status, updates the error banner and lets CarouselDevice
 * process queued commands. When the carousel is idle, it calls the step for the current mode,
 * which may queue the next commands. Modes are entered through ChangeProgramState, which empties
 * the queue and resets that mode's counters and flags. Host notifications start and finish
 * measurements and load or save the probe list, which is kept as a versioned binary blob in the
 * current document; settings go to an XML file.
 */
using AtomNET;
using AtomPluginNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Stuff;
using HardwareDevices;

namespace ProbeChangerGUI
{
    /// <summary>
    /// One instance owns every piece of shared state: the device objects, the electrode model in
    /// positionHelper, the probe list and the per-mode counters. All of it is read and written on
    /// the form thread, because status callbacks are marshalled there before any of it is touched.
    /// </summary>
    public class MainUserControl : AtomPluginNetBaseClass
    {
        /// <summary>
        /// Host gateway. It stays null until ATOM_SetMiddleMan runs, and almost every document,
        /// table, camera and measurement call goes through it, so the host must set it before
        /// ATOM_FormFirstTimeCreate or any notification arrives.
        /// </summary>
        private AtomNET.MiddleMan middleMan = null;
        /// <summary>
        /// Makes MAIN_StartPlugin run at most once per instance, even when the autorun notification
        /// arrives several times.
        /// </summary>
        bool pluginAutorunWasMade = false;

        /// <summary>
        /// Receives unhandled form-thread exceptions once the constructor subscribes it to
        /// Application.ThreadException.
        /// </summary>
        protected MyExceptionManager m_MyExceptionManager = new MyExceptionManager();

        /// <summary>
        /// Relative path that FindConfigFilePath joins to the executable's startup directory,
        /// giving &lt;startup&gt;\ini\NET_ProbeChanger.xml.
        /// </summary>
        protected static readonly string PATH_FILE_OPTIONS_XML = Path.Combine("ini", "NET_ProbeChanger.xml");
        /// <summary>
        /// Used as SourceTitle of the stored snapshot. internalName is also passed to
        /// MAIN_StartPlugin and used as SourceInternalName.
        /// </summary>
        protected static readonly string externalName = "Карусельный штатив";
        protected static readonly string internalName = "ProbeChanger";

        /// <summary>
        /// Active settings. Config_OnFormLoad and the settings dialog replace this reference as a
        /// whole, and every reader fetches it again at use time, so a change takes effect on the
        /// next status.
        /// </summary>
        protected Config config = new Config();
        protected Config _Config = new Config();
        /// <summary>
        /// A single generator device is passed to both CarouselDevice and CarouselStatusRequester,
        /// so commands and status reads go through the same object.
        /// </summary>
        GeneratorDevice generatorDevice;
        CarouselStatusRequester statusRequester;
        CarouselDevice carouselDevice;

        /// <summary>
        /// Electrode model shared with carouselControl through Init. Changes to its Placed, Skip,
        /// Burned and Dropped flags are therefore drawn on the next carouselControl.UpdateAll.
        /// </summary>
        public PositionHelper positionHelper = new PositionHelper();

        /// <summary>
        /// Mode dispatched in OnStatusReadOnFormThread. ChangeProgramState assigns it only after
        /// the new mode's setup has run.
        /// </summary>
        public Types.ProgramState programState = Types.ProgramState.Default;
        /// <summary>
        /// Set when the user finishes placement with the terminate button, and cleared on entering
        /// Burning, Drop or Test. buttonStateBurning_Click uses it only to pick its confirmation
        /// text.
        /// </summary>
        public bool probesWerePlaced = false;

        /// <summary>
        /// Row i of gridProbes always shows entry i, because GUI_UpdateProbeList rebuilds the grid
        /// from this list. Probe indexes that positionHelper computes from electrode numbers index
        /// this list directly.
        /// </summary>
        Types.ProbeOutputList probeOutputList = new Types.ProbeOutputList();

        /// <summary>
        /// Top/bottom pairs to measure, filled by makeBurningList in ascending bottom-electrode
        /// order.
        /// </summary>
        CarouselPositionList burningList = new CarouselPositionList();

        /// <summary>
        /// Индекс в списке автоматического пожигания электродов (burning list).
        /// </summary>
        public int burningListIndex = 0;

        /// <summary>
        /// Команды перед автоматическим пожиганом были отправлены.
        /// </summary>
        public bool commandsBeforeBurningWereSent = false;

        /// <summary>
        /// Bottom electrode number, starting at 1, that the drop sequence is working on. Its top is
        /// (n - 1) / 3 + 1, so bottom 7 pairs with top 3.
        /// </summary>
        public int dropElectrodeNumber = 0;

        /// <summary>
        /// Команды сброса электродов отправлялись хотя бы один раз.
        /// </summary>
        public bool dropCommandsSendAtLeastOnce = false;

        /// <summary>
        /// Counters shown in tableTestResult. resetTestsCount zeroes them on entering Test mode.
        /// </summary>
        int testCountDone = 0;
        int testCountFail = 0;
        /// <summary>
        /// Limits Test mode to one calibration attempt per error episode. It is cleared on the
        /// first status that arrives without an error.
        /// </summary>
        bool testStateTriedToFix = false;

        /// <summary>
        /// Zero-based step of the test cycle: step k moves to bottom k + 1 and top k / 3 + 1.
        /// </summary>
        int testIndex = 0;

        /// <summary>
        /// Clones of the latest and preceding status. carouselCurrentStatus is what button handlers
        /// and mode steps use to judge position and readiness between status callbacks.
        /// </summary>
        CarouselStatus carouselCurrentStatus = null;
        CarouselStatus carouselPreviousStatus = null;

        /// <summary>
        /// Снимок до старта измерения.
        /// </summary>
        System.Drawing.Bitmap pictureBeforeStart = null;
        /// <summary>
        /// Дата и время создания снимка до старта измерения.
        /// </summary>
        System.DateTime pictureBeforeStart_CreationDateTime = DateTime.MinValue;

        /// <summary>
        /// Measurement handshake read by UpdateState_Burning. Started without received means wait.
        /// Neither flag set means start a measurement. Both set means handle the result, with the
        /// error flag set from the host's finished notification.
        /// </summary>
        protected bool measurementWasStartedFlag = false;
        protected bool measurementWasRecievedFlag = false;
        protected bool measurementWasWithErrorFlag = false;
        /// <summary>
        /// While set, any mode other than Test falls back to Default on each idle status, and the
        /// status label shows errorMessage in place of the mode text.
        /// </summary>
        private bool errorMessageFlag = false;
        string errorMessage = string.Empty;

        /// <summary>
        /// The electrode settings come from a default Config first so that carouselControl.Init has
        /// a configured helper; Config_OnFormLoad applies the file's values later. The status
        /// delegate is attached here, but statusRequester.Start is left to
        /// ATOM_FormFirstTimeCreate, so no status is handled before the config and probe list
        /// exist.
        /// </summary>
        public MainUserControl()
        {
            InitializeComponent();
            this.positionHelper.SetSettings(this.config.ProbeBottomElectrodeCount, this.config.BottomTopElectrodeRatio);
            this.carouselControl.Init(positionHelper);

            generatorDevice = new GeneratorDevice();
            carouselDevice = new CarouselDevice(generatorDevice);
            statusRequester = new CarouselStatusRequester(generatorDevice);
            statusRequester.onStatusReadOnSecondThreadDelegate = OnStatusReadOnSecondThread;

            // Form-thread exceptions are routed to m_MyExceptionManager.
            Application.ThreadException += new ThreadExceptionEventHandler(m_MyExceptionManager.OnThreadException);
        }


        #region Методы, требуемые AtomNET

        /// <summary>
        /// Возвращает "внешнее" имя плагина, что отображается в основном окне приложения в пункте меню.
        /// </summary>
        /// <returns>"Внешнее" имя плагина.</returns>
        public override string ATOM_Plugin_GetExternalName()
        {
            return "Карусельный штатив";
        }

        /// <summary>
        /// Возвращает внутренне имя плагина, что связано с механизмом загрузки плагинов.
        /// </summary>
        /// <returns>"Внутреннее" имя плагина.</returns>
        public override string ATOM_Plugin_GetInternalName()
        {
            return "ProbeChanger";
        }

        /// <summary>
        /// Stores the host gateway that every later host call uses.
        /// </summary>
        public override void ATOM_SetMiddleMan(AtomNET.MiddleMan _middleman)
        {
            this.middleMan = _middleman;
        }

        /// <summary>
        /// The order matters. The config must be loaded before FillProbesListFromDocument, which
        /// pads the list to positionHelper's default probe count. ChangeProgramState(Default)
        /// resets the queue, light and rotation lock. The requester starts last, so the first
        /// status finds the state ready.
        /// </summary>
        public override void ATOM_FormFirstTimeCreate()
        {
            Config_OnFormLoad();
            FillProbesListFromDocument();
            ChangeProgramState(Types.ProgramState.Default);
            statusRequester.Start();
        }

        public override ulong ATOM_Plugin_GetWindowPluginFlags()
        {
            return 21ul;
        }

        public override void ATOM_OnDestroy()
        {
        }
        /// <summary>
        /// Stops the status requester when the host unloads the plugin, if one was created.
        /// </summary>
        public override void ATOM_PluginUnload()
        {
            if (statusRequester != null)
            {
                statusRequester.FinishAskAndGo();
            }
        }

        /// <summary>
        /// Обработчик управляющих сообщений для диалогового окна плагина. 
        /// </summary>
        /// <param name="code">Код сообщения.</param>
        /// <param name="pv">Второй параметр сообщения (интерпретация в соотв. c кодом).</param>
        /// <returns>Обработано ли сообщение.</returns>
        public override bool ATOM_Event_Window(ulong code, nint pv)
        {
            // Reports every window message as handled without acting on it.
            return true;
        }


        /// <summary>
        /// Routes host notifications to the document, autorun and measurement handlers. Every code
        /// returns true, including codes not listed here.
        /// </summary>
        public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
        {

            switch (code)
            {

                case 25: // документ создан или открыт
                    {
                        LoadOptionsFromCurrentDocumentOrFillDefaults();
                        break;
                    }
                case 24: // сохранение документа
                    {
                        // A zero pv saves the probe list into the document. Any other value
                        // reloads it from the document instead.
                        if (pv.ToInt64() == 0)
                        {
                            SaveOptionsToCurrentDocument();
                        }
                        else
                        {
                            LoadOptionsFromCurrentDocumentOrFillDefaults();
                        }
                        break;
                    }
                case 82: // автозапуск
                    {
                        LoadOptionsFromCurrentDocumentOrFillDefaults();

                        // Autorun may be signalled more than once, but the plugin start is
                        // requested only on the first signal.
                        if (pluginAutorunWasMade == false)
                        {
                            pluginAutorunWasMade = true;
                            middleMan.MAIN_StartPlugin(internalName);
                        }

                        break;
                    }
                case 76: // старт измерения
                    {
                        // True is written into the host's BOOL only when preparation returns true
                        // and the host supplied a pointer. Otherwise the host's value is left
                        // untouched.
                        if (OnAtomIsAboutRead())
                        {
                            if (pv != IntPtr.Zero)
                            {
                                AtomNET.MiddleMan.Stuff_FillPointerFromBOOL(pv, true);
                            }
                        }
                        break;
                    }
                case 80: // чтение отменено
                    {
                        OnAtomReadCanceled();
                        break;
                    }
                case 98: // чтение завершается
                    {
                        OnAtomReadFinishing();
                        break;
                    }
                case 92: // чтение завершено
                    {
                        // A non-null pv is taken as a read error and is passed on as
                        // measurementWasWithErrorFlag.
                        bool read_error = pv != IntPtr.Zero;
                        OnAtomReadFinished(read_error);
                        break;
                    }

                case 37: // глобальное обновление
                    {
                        // Refreshes the names of grid rows that are linked to host probes.
                        SyncProbeNamesFromAtom();
                        break;
                    }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// ATOMSPM_NOTIFICATION_MEASSTART
        /// </summary>
        /// <returns>Удалось как следует подготовить измерение.</returns>
        bool OnAtomIsAboutRead()
        {
            bool allow_atom_start_measurement = false;

            if (config.CameraImage_Request)
            {
                // The snapshot stays in pictureBeforeStart until the read is cancelled or
                // finished. OnAtomReadFinishing stores it in the document in between.
                UpdatePictureBeforeStart();

                if (config.CameraImage_Analyze)
                {
                    while (!CheckAndAskAboutElectrodeSearch(out var ask_result))
                    {
                        if (ask_result == MessageBox_ImageAnalysisFailed.Result.None ||
                            ask_result == MessageBox_ImageAnalysisFailed.Result.RetrySearch)
                        {
                            // Просто пере-найти.
                            UpdatePictureBeforeStart();
                        }
                        else if (ask_result == MessageBox_ImageAnalysisFailed.Result.IgnoreProblem)
                        {
                            // Игнорировать проблему и попробовать провести измерение.
                            allow_atom_start_measurement = false;
                            break;
                        }
                        else if (ask_result == MessageBox_ImageAnalysisFailed.Result.AbortMeasurements)
                        {
                            // Прервать измерения.
                            ChangeProgramState(Types.ProgramState.Default);
                            // Switching to Default here also empties the command queue and
                            // restores the saved automation mode.
                            allow_atom_start_measurement = true;
                            break;
                        }
                        else if (ask_result == MessageBox_ImageAnalysisFailed.Result.SkipElectrodes)
                        {
                            // Пропустить этот длинный электрод
                            SetNextBurningListIndex();
                            // Skipping advances to the next pair and clears the measurement flags.
                            // If this was the last pair, SetNextBurningListIndex also returns to
                            // Default and shows the completion message.
                            GUI_UpdateProgramState();
                            allow_atom_start_measurement = true;
                            break;
                        }

                    }
                }
            }

            // Runs on every path, so the panel shows the newest snapshot, or hides when capture
            // returned null.
            GUI_UpdatePicturePanel();
            return allow_atom_start_measurement;
        }

        /// <summary>
        /// The capture time is recorded together with the image and becomes the DateAndTime of the
        /// stored item.
        /// </summary>
        void UpdatePictureBeforeStart()
        {
            pictureBeforeStart = middleMan.OTHER_GetImageFromCamera(false);
            pictureBeforeStart_CreationDateTime = DateTime.Now;
        }

        /// <returns>Удалось ли найти длинный электрод; если не удалось, можно сделать запрос.</returns>
        bool CheckAndAskAboutElectrodeSearch(
            out MessageBox_ImageAnalysisFailed.Result ask_result
        )
        {
            // A null picture counts as not found and goes straight to the dialog. ask_result stays
            // None unless the dialog was actually shown.
            bool found = false;
            ask_result = MessageBox_ImageAnalysisFailed.Result.None;

            if (pictureBeforeStart != null)
            {
                // поиск кружочков на снимке.
                found = CameraImageAnalyzer.FindElectrodes(pictureBeforeStart,
                    config.CameraImage_Analyze_MaxGreySignal,
                    null,
                    null,
                    false
                );
            }

            if (!found)
            {
                // The dialog is modal, so its result can be read as soon as ShowDialog returns.
                var dialog = new MessageBox_ImageAnalysisFailed(pictureBeforeStart);
                dialog.ShowDialog();
                ask_result = dialog.result;
            }

            return found;
        }

        void OnAtomReadStart()
        {
        }

        /// <summary>
        /// Dropping the snapshot on cancel keeps OnAtomReadFinishing from storing it later and
        /// hides the picture panel.
        /// </summary>
        void OnAtomReadCanceled()
        {
            pictureBeforeStart = null;
            GUI_UpdatePicturePanel();
        }
        /// <summary>
        /// Stores the pre-start snapshot as a PNG storage item in the current document. It works
        /// only while pictureBeforeStart is still set, so it must run before OnAtomReadFinished
        /// clears it; if the finished notification came first, nothing would be stored.
        /// </summary>
        void OnAtomReadFinishing()
        {
            if (config.CameraImage_Request && pictureBeforeStart != null)
            {
                var item = new PictureForStorage_Net();
                item.Format = PictureForStorage_Net.ImageFormat.PNG;
                item.SetBitmap(pictureBeforeStart);
                item.DateAndTime = pictureBeforeStart_CreationDateTime;
                item.Name = "ProbeChanger.BeforeStart";
                item.Title = "Снимок до старта измереня";
                item.Comment = "Снимок до старта измереня";
                item.SourceInternalName = internalName;
                item.SourceTitle = externalName;
                middleMan.STORAGE_AddItem_ToCurrentStorage(item, PictureForStorage_Net.Tag_Picture, 0);
            }
        }

        // ATOMSPN_NOTIFICATION_DOCUMENT_READ_COMPLETE
        void OnAtomReadFinished(bool read_error)
        {
            measurementWasRecievedFlag = true;
            measurementWasWithErrorFlag = read_error;
            pictureBeforeStart = null;
            GUI_UpdatePicturePanel();
        }


        /// <summary>
        /// Shows an Abort/Retry/Ignore error box titled for the electrode search and returns the
        /// button chosen.
        /// </summary>
        System.Windows.Forms.DialogResult AskAboutFailedElectrodeSearch(
            string message)
        {
            return System.Windows.Forms.MessageBox.Show(
                message,
                "Поиск электродов в видео-кадре",
                MessageBoxButtons.AbortRetryIgnore,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the stored pre-start snapshot, or clears and hides the panel when there is none.
        /// </summary>
        void GUI_UpdatePicturePanel()
        {
            if (pictureBeforeStart == null)
            {
                pictureBoxPicture.Image = null;
                panelPicture.Visible = false;
                return;
            }

            pictureBoxPicture.Image = pictureBeforeStart;
            panelPicture.Visible = true;
        }


        /// <summary>
        /// The plugin never blocks the host from closing its form.
        /// </summary>
        public override bool ATOM_FormClosing()
        {
            return true;
        }
        /// <summary>
        /// The toolbar resource id is kept as a string resource and parsed with Convert.ToInt32, so
        /// a non-numeric value would throw here.
        /// </summary>
        public override bool ATOM_Plugin_GetPanelButton(out System.Drawing.Image image, out int resource_id, out string tooltip)
        {
            image = Properties.Resources.AtomButtonImage;
            resource_id = Convert.ToInt32(Properties.Resources.AtomButtonBarID);
            tooltip = "";
            return true;
        }
        public override AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
        {
            return AtomIconToolbarCategory.Device;
        }
        public override Image ATOM_Icon_GetIcon()
        {
            return Properties.Resources.AtomButtonImage;
        }
        public override string ATOM_Icon_GetTooltip()
        {
            return "";
        }

        /// <summary>
        /// Control.Invoke is synchronous. The requester's thread therefore waits until the whole
        /// form-thread pass has finished, including any modal dialog that a mode step opens, such
        /// as the cooling countdown.
        /// </summary>
        private void OnStatusReadOnSecondThread(CarouselStatus status)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    OnStatusReadOnFormThread(status);
                }));
            }
            else
            {
                OnStatusReadOnFormThread(status);
            }
        }

        /// <summary>
        /// The status is stored first, so every later step sees it. The error check comes before
        /// ProcessAuto, so SetErrorMessage can discard the queue before any command is sent. Mode
        /// steps run only when the carousel is not Working. Test mode handles errors itself, while
        /// the other modes drop to Default when an error is set.
        /// </summary>
        private void OnStatusReadOnFormThread(CarouselStatus status)
        {
            OnStatusRead(status);
            UpdateErrorMessageIfNeeded(status);
            ProcessAuto(status);
            UpdateCarousel(status);

            // While the device reports Working, no mode step runs and the process panels keep
            // their last values.
            if (IsWorking())
            {
                return;
            }

            if (programState == Types.ProgramState.Test)
            {
                UpdateState_Test();
            }
            else
            {
                // Any active mode is abandoned on error. ChangeProgramState(Default) discards the
                // queue and then queues retraction of the gauge and dropper if they are in.
                if (errorMessageFlag && programState != Types.ProgramState.Default)
                {
                    ChangeProgramState(Types.ProgramState.Default);
                }

                if (programState == Types.ProgramState.Default)
                {
                    UpdateState_Default();
                }
                else if (programState == Types.ProgramState.PlacingProbes)
                {
                    UpdateState_Placing();
                }
                else if (programState == Types.ProgramState.Drop)
                {
                    UpdateState_Drop();
                }
                else if (programState == Types.ProgramState.Burning)
                {
                    UpdateState_Burning();
                }
            }

            // The process panels are refreshed on every idle pass, so the burn and drop progress
            // follow their counters.
            GUI_UpdateProcessButtons();
        }

        /// <summary>
        /// Moves the stored status into the previous slot and clones the new one. A null status
        /// leaves both the control and the helper with a null position.
        /// </summary>
        private void OnStatusRead(CarouselStatus status)
        {
            carouselPreviousStatus = carouselCurrentStatus?.Clone();
            carouselCurrentStatus = status?.Clone();

            var position = status?.Position;
            carouselControl.UpdatePosition(position);
            positionHelper.SetCarouselPosition(position);
            carouselControl.UpdateAll();
        }

        /// <summary>
        /// Queued commands are processed only when the queue has entries, and the fresh status is
        /// passed in with them.
        /// </summary>
        private void ProcessAuto(CarouselStatus status)
        {
            if (!carouselDevice.IsCommandQueueEmpty)
            {
                carouselDevice.ProcessCommands(status);
            }
        }

        /// <summary>
        /// Starts from a fresh Config. A missing file is created from the defaults. When loading
        /// fails, the error is shown and the file is rewritten from config. OnConfigChanged then
        /// saves again and pushes the electrode settings into positionHelper.
        /// </summary>
        private void Config_OnFormLoad()
        {
            config = new Config();
            var file_path = FindConfigFilePath();
            if (File.Exists(file_path))
            {
                try
                {
                    config.LoadFromFile(file_path);
                }
                catch (Exception exc)
                {
                    System.Windows.Forms.MessageBox.Show($"Не удалось загрузить файл конфигурации:\n{file_path}\n\nОшибка:\n{exc.Message}");
                    SaveConfig();
                }
            }
            else
            {
                SaveConfig();
            }
            OnConfigChanged();
        }
        /// <summary>
        /// Save failures are shown in a message box and not rethrown, so callers go on with the
        /// settings that are in memory.
        /// </summary>
        private void SaveConfig()
        {
            if (config == null) return;
            var file_path = FindConfigFilePath();
            try
            {
                config.SaveToFile(file_path);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show($"Не удалось сохранить файл конфигурации:\n{file_path}\n\nОшибка:\n{exc.Message}");
            }
        }
        /// <summary>
        /// Every settings change takes this path. The config is persisted, positionHelper is
        /// reconfigured, and the button states and probe rows are rebuilt, because the row colours
        /// depend on the helper's default probe count.
        /// </summary>
        private void OnConfigChanged()
        {
            SaveConfig();
            positionHelper.SetSettings(config.ProbeBottomElectrodeCount, config.BottomTopElectrodeRatio);
            GUI_UpdateProgramState();
            GUI_UpdateProbeList();
            GUI_GridProbesClearSelection();
        }
        /// <summary>
        /// The path hangs off the executable's startup directory, not the current working
        /// directory.
        /// </summary>
        private static string FindConfigFilePath()
        {
            string exe_path = Path.GetFullPath(Application.StartupPath);
            return Path.Combine(exe_path, PATH_FILE_OPTIONS_XML);
        }

        /// <summary>
        /// Rebuilds the list from host probes for which DATAITEM_CountParallelsOfProbeID returns
        /// zero, linking each row to its probe. It then pads with unlinked rows named "Проба N" up
        /// to positionHelper's default count. For example, 3 such probes and a default of 10 give 7
        /// extra rows, "Проба 4" to "Проба 10". A longer list is not cut down.
        /// </summary>
        void FillProbesListFromDocument()
        {
            probeOutputList.Clear();

            {
                var probe_list = middleMan.DATAITEM_Get_ProbeCollection();
                if(probe_list != null)
                {
                    foreach(var probe in probe_list)
                    {
                        if(probe != null && middleMan.DATAITEM_CountParallelsOfProbeID(probe.ID, true, true) == 0)
                        {
                            var probe_output = new Types.ProbeOutput(probe.Name, probe);
                            probeOutputList.Add(probe_output);
                        }
                    }
                }
            }
            {
                int probe_count = positionHelper.GetProbesDefaultCount();
                for (int i = probeOutputList.Count; i < probe_count; i++)
                {
                    var probe_output = new Types.ProbeOutput($"Проба {i + 1}", null);
                    probeOutputList.Add(probe_output);
                }
            }
            GUI_UpdateProbeList();
            GUI_GridProbesClearSelection();
        }

        /// <summary>
        /// The suppress flag keeps Rows.Clear and Rows.Add from writing a half-built selection back
        /// into the Selected flags. Each row then gets its selection back from its output's
        /// Selected value.
        /// </summary>
        void GUI_UpdateProbeList()
        {
            _suppressEvent_gridProbes_SelectionChanged = true;

            gridProbes.Rows.Clear();
            int row_index = 0;
            foreach (var output in probeOutputList)
            {
                int r_index = gridProbes.Rows.Add();

                var row = gridProbes.Rows[r_index];
                row.Tag = output;

                row.Cells[ColumnIndex.Name].Value = (row_index + 1).ToString();
                row.Cells[ColumnName.Name].Value = output.Name;

                // The first matching rule sets the colour. Rows beyond the default count or on
                // skipped probes are grey, unlinked rows white and linked rows green.
                if (row_index >= positionHelper.GetProbesDefaultCount())
                {
                    row.DefaultCellStyle.BackColor = Color.LightGray;
                }
                else if (positionHelper.IsProbeSkipped(row_index))
                {
                    row.DefaultCellStyle.BackColor = Color.LightGray;
                }
                else if (output.ExistingProbe == null)
                {
                    row.DefaultCellStyle.BackColor = Color.White;
                }
                else
                {
                    row.DefaultCellStyle.BackColor = Color.LightGreen;
                }

                row.Selected = output.Selected;

                row_index++;
            }

            _suppressEvent_gridProbes_SelectionChanged = false;
            //программно вызываем событие, т.к. оно не всегда возникает.
            gridProbes_SelectionChanged(null, null);
        }

        bool _suppressEvent_gridProbes_SelectionChanged = false;
        /// <summary>
        /// Copies each row's selection into probeOutputList by index, which requires the grid and
        /// the list to match one for one. It then highlights every valid top/bottom pair for each
        /// selected probe. With ProbeBottomElectrodeCount 3, a probe whose first bottom electrode
        /// is 4 lights bottoms 4 to 6 and their mapped tops.
        /// </summary>
        private void gridProbes_SelectionChanged(object sender, EventArgs e)
        {
            if (_suppressEvent_gridProbes_SelectionChanged) return;

            for (int i = 0; i < gridProbes.Rows.Count; i++)
            {
                var row = gridProbes.Rows[i];

                probeOutputList[i].Selected = row.Selected;
            }

            carouselControl.HighlightClear();
            for (int r = 0; r < gridProbes.SelectedRows.Count; r++)
            {
                var row = gridProbes.SelectedRows[r];
                if (row.Index < 0 || row.Index >= probeOutputList.Count) continue;

                int probe_index = row.Index;
                int first_bottom = positionHelper.GetFirstBottomElectrodeForProbe(probe_index);
                for (int bottom = first_bottom; bottom < first_bottom + positionHelper.ProbeBottomElectrodeCount; bottom++)
                {
                    if (PositionHelper.IsElectrodeNumberValid(false, bottom))
                    {
                        int top = positionHelper.GetTopElectrodeForBottom(bottom);
                        if (PositionHelper.IsElectrodeNumberValid(true, top))
                        {
                            carouselControl.Highlight(true, top);
                            carouselControl.Highlight(false, bottom);
                        }
                    }
                }
            }
            carouselControl.UpdateAll();
        }

        /// <summary>
        /// A non-positive electrode index clears the selection. Any other index selects the row of
        /// the probe that owns that top electrode.
        /// </summary>
        private void carouselControl_MarkTopClicked(int index)
        {
            if (index <= 0)
            {
                _SelectProbe(-1);
                return;
            }
            int probe_index = positionHelper.GetProbeIndexForTopElectrode(index);
            _SelectProbe(probe_index);
        }

        private void carouselControl_MarkBottomClicked(int index)
        {
            if (index <= 0)
            {
                _SelectProbe(-1);
                return;
            }
            int probe_index = positionHelper.GetProbeIndexForBottomElectrode(index);
            _SelectProbe(probe_index);
        }

        /// <summary>
        /// The selection is cleared first, so an index outside the grid leaves nothing selected.
        /// Setting Selected fires SelectionChanged, which redraws the highlights.
        /// </summary>
        private void _SelectProbe(int probe_index)
        {
            gridProbes.ClearSelection();
            if (probe_index < 0 || probe_index >= gridProbes.Rows.Count) return;
            gridProbes.Rows[probe_index].Selected = true;
        }

        /// <summary>
        /// Requests a one-step rotation of the top ring; a refusal is ignored silently.
        /// </summary>
        private void buttonRotateTop_Click(object sender, EventArgs e)
        {
            RotateRelative(true, 1);
        }
        private void buttonRotateBottom_Click(object sender, EventArgs e)
        {
            RotateRelative(false, 1);
        }

        /// <summary>
        /// Works only with a valid current position, an empty queue and a status that is ready for
        /// movement. It shifts one ring's number through PositionHelper.AddToElectrodeNumber on a
        /// clone and queues the move with the Default origin. It returns false when it refuses.
        /// </summary>
        private bool RotateRelative(bool top, int addition)
        {
            if (carouselCurrentStatus == null ||
                carouselCurrentStatus.Position == null ||
                !CarouselPosition.IsPositionValid(carouselCurrentStatus.Position))
            {
                return false;
            }
            if (!(carouselDevice.IsCommandQueueEmpty && CarouselDevice.IsStatusReadyForMoveCommand(carouselCurrentStatus)))
            {
                return false;
            }

            var position = carouselCurrentStatus.Position.Clone();
            int origin_n = top ? position.Top : position.Bottom;
            int new_n = PositionHelper.AddToElectrodeNumber(top, origin_n, addition);
            if (top)
            {
                position.Top = new_n;
            }
            else
            {
                position.Bottom = new_n;
            }
            carouselDevice.AddCommand_SetPosition(PositionOrigin.Default, position);

            return true;
        }

        /// <summary>
        /// Checked on every status, in this order of priority: driver missing, then no link or an
        /// incomplete status, then a device error code, then an invalid position. Only the first
        /// condition that holds sets the message; when none holds, the error is cleared.
        /// </summary>
        private void UpdateErrorMessageIfNeeded(CarouselStatus status)
        {
            if (!EnsureGeneratorWindowRun())
            {
                SetErrorMessage("Драйвер устройства не запущен");
            }
            else if (status == null || status.General == null || status.Carousel == null || status.Position == null || status.Carousel.NoConnection)
            {
                SetErrorMessage("Прибор недоступен для связи");
            }
            else if (status != null && status.Carousel != null && status.Carousel.Error)
            {
                SetErrorMessage($"Прибор находится в состоянии ошибки (код: {status.CarouselLastError})");
            }
            else if (!status.Carousel.Working && !CarouselPosition.IsPositionValid(status.Position))
            {
                SetErrorMessage("Прибор не откалиброван");
            }
            else
            {
                ClearErrorMessage();
            }
        }

        /// <summary>
        /// True only when a current status exists and its Carousel part reports Working.
        /// </summary>
        private bool IsWorking()
        {
            if (carouselCurrentStatus != null &&
                carouselCurrentStatus.Carousel != null &&
                carouselCurrentStatus.Carousel.Working)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The queue is discarded only on the change into the error state, so commands queued
        /// later, such as those from buttonFixError_Click, survive repeated error statuses. The
        /// label refresh and the log append happen on every call, which gives one log line per
        /// status while the error lasts.
        /// </summary>
        private void SetErrorMessage(string message)
        {
            if (!errorMessageFlag)
            {
                errorMessageFlag = true;
                carouselDevice.DiscardQueue();
            }

            errorMessage = message;
            GUI_UpdateProgramStateLabel();
            logTestMessage("Произошёл сбой: " + errorMessage);
        }

        /// <summary>
        /// The label is refreshed on every call, so it tracks mode and queue changes even when no
        /// error was set.
        /// </summary>
        private void ClearErrorMessage()
        {
            if (errorMessageFlag)
            {
                errorMessageFlag = false;
            }
            GUI_UpdateProgramStateLabel();
        }

        /// <summary>
        /// When the queue is empty and the device is ready, the current position is converted to
        /// the Put origin. The electrode pair at that point is marked Placed and no longer Skip. A
        /// Put position of top 2, bottom 5 updates ElectrodeListTop[1] and ElectrodeListBottom[4].
        /// The GUI is refreshed only when a flag changed.
        /// </summary>
        private void UpdateState_Placing()
        {
            if (!(carouselDevice.IsCommandQueueEmpty && CarouselDevice.IsStatusReadyForAnyCommand(carouselCurrentStatus)))
            {
                return;
            }

            var position = carouselCurrentStatus?.Position;
            if (!CarouselPosition.IsPositionValid(position))
            {
                return;
            }

            var pp = PositionHelper.ConvertOriginFromDefault(PositionOrigin.Put, position);

            bool need_update_gui = false;

            if (positionHelper.ElectrodeListTop[pp.Top - 1].Placed == false ||
                positionHelper.ElectrodeListTop[pp.Top - 1].Skip == true)
            {
                positionHelper.ElectrodeListTop[pp.Top - 1].Placed = true;
                positionHelper.ElectrodeListTop[pp.Top - 1].Skip = false;
                need_update_gui = true;
            }
            if (positionHelper.ElectrodeListBottom[pp.Bottom - 1].Placed == false ||
                positionHelper.ElectrodeListBottom[pp.Bottom - 1].Skip == true)
            {
                positionHelper.ElectrodeListBottom[pp.Bottom - 1].Placed = true;
                positionHelper.ElectrodeListBottom[pp.Bottom - 1].Skip = false;
                need_update_gui = true;
            }

            if (need_update_gui)
            {
                GUI_UpdateProgramState();
            }
        }

        private void UpdateState_Default()
        {
        }

        /// <summary>
        /// On error, a single calibration attempt per error episode is made, logged and counted as
        /// a failure. Once the error clears and the device is idle with a valid position and an
        /// empty queue, it queues one cycle for testIndex. The cycle moves, cycles the dropper and
        /// then the gauge. Cycles repeat until the user stops the test.
        /// </summary>
        private void UpdateState_Test()
        {
            if (errorMessageFlag)
            {
                if (!testStateTriedToFix)
                {
                    testStateTriedToFix = true;
                    int error_code = 0;
                    if (carouselCurrentStatus != null)
                    {
                        error_code = carouselCurrentStatus.CarouselLastError;
                        logTestMessage("Статус Ошибки в приборе: " + error_code.ToString());
                    }
                    else
                    {
                        logTestMessage("Прибор в состоянии ошибки с неизвестным состоянием");
                    }

                    // Calibration goes straight to the generator and does not pass through the
                    // command queue.
                    ForceCalibrate();
                    logTestMessage("Попытка исправить путём калибровки");
                    testCountFail++;
                }
                return;
            }
            testStateTriedToFix = false;

            if (IsWorking())
            {
                return;
            }

            if (carouselCurrentStatus == null || carouselCurrentStatus.Position == null ||
                !CarouselPosition.IsPositionValid(carouselCurrentStatus.Position))
            {
                return;
            }


            if (!(carouselDevice.IsCommandQueueEmpty && CarouselDevice.IsStatusReadyForMoveCommand(carouselCurrentStatus)))
            {
                return;
            }

            // testIndex 4 gives top 2 and bottom 5; three consecutive bottoms share one top.
            int top = (testIndex / 3) + 1;
            int bottom = testIndex + 1;

            // After the last bottom the index goes back to 0 and this status queues nothing, so
            // the next idle status starts again at bottom 1.
            if (bottom > PositionHelper.POSITION_COUNT_BOTTOM)
            {
                testIndex = 0;
                return;
            }

            carouselDevice.AddCommand_SetPosition(PositionOrigin.Default, new CarouselPosition(top, bottom));
            carouselDevice.AddCommand_DropElectrodeIn();
            carouselDevice.AddCommand_DropElectrodeOut();
            carouselDevice.AddCommand_MoveGaugeIn();
            carouselDevice.AddCommand_MoveGaugeOut();

            testIndex++;
            testCountDone++;
        }

        /// <summary>
        /// Moves one step per idle status. It waits for a running measurement, then checks for a
        /// valid position and an empty, ready queue. It first queues the move to the target pair,
        /// with the Burn origin, and a gauge in/out cycle. Once those finish, it starts the
        /// measurement. When the result arrives, it either aborts on error or records the spectrum,
        /// waits for cooling and advances.
        /// </summary>
        private void UpdateState_Burning()
        {
            if (measurementWasStartedFlag && !measurementWasRecievedFlag)
            {
                return;
            }

            if (carouselCurrentStatus == null || carouselCurrentStatus.Position == null ||
                !CarouselPosition.IsPositionValid(carouselCurrentStatus.Position))
            {
                return;
            }

            if (!(carouselDevice.IsCommandQueueEmpty && CarouselDevice.IsStatusReadyForAnyCommand(carouselCurrentStatus)))
            {
                return;
            }

            int target_top = burningList[burningListIndex].Top;
            int target_bottom = burningList[burningListIndex].Bottom;
            if (!commandsBeforeBurningWereSent)
            {
                if (carouselCurrentStatus.Position.Top != target_top ||
                    carouselCurrentStatus.Position.Bottom != target_bottom)
                {
                    // The move is skipped when the reported position already has the target
                    // numbers, but the gauge cycle is always queued.
                    carouselDevice.AddCommand_SetPosition(PositionOrigin.Burn, new CarouselPosition(target_top, target_bottom));
                }
                carouselDevice.AddCommand_MoveGaugeIn();
                carouselDevice.AddCommand_MoveGaugeOut();
                commandsBeforeBurningWereSent = true;
                return;
            }

            if (!measurementWasStartedFlag && !measurementWasRecievedFlag)
            {
                StartBurning();
            }
            else if (measurementWasStartedFlag && measurementWasRecievedFlag)
            {
                if (measurementWasWithErrorFlag)
                {
                    System.Windows.Forms.MessageBox.Show(
                        "Во время работы произошла ошибка измерения.\r\nАвтоматические измерения будут прерваны.",
                        "Ошибка измерения в ходе работы",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
                    ChangeProgramState(Types.ProgramState.Default);
                }
                else
                {
                    // The spectrum is assigned by the carousel position reported at this moment.
                    OnBurningFinished(carouselCurrentStatus.Position);

                    // Охлаждение
                    int cooling_time_ms = config.ElectrodeCoolingTime;
                    if (cooling_time_ms > 0)
                    {
                        // A modal countdown. Because the status callback arrived through Invoke,
                        // the requester thread is blocked until it closes.
                        var dialog = new MessageBox_ElectrodeCooling(TimeSpan.FromMilliseconds(cooling_time_ms));
                        dialog.ShowDialog();
                    }

                    SetNextBurningListIndex();
                }
            }
        }

        /// <summary>
        /// Поставить следующее значение индекса в списке автоматического пожигания электродов (burning list).
        /// </summary>
        void SetNextBurningListIndex()
        {
            burningListIndex++;
            commandsBeforeBurningWereSent = false;
            measurementWasStartedFlag = measurementWasRecievedFlag = measurementWasWithErrorFlag = false;
            if (burningListIndex >= burningList.Count)
            {
                burningListIndex = 0;
                ChangeProgramState(Types.ProgramState.Default);
                System.Windows.Forms.MessageBox.Show(
                    "Измерение проб закончено, все доступные пары электродов пройдены.",
                    "Измерение проб закончено",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
        }

        /// <summary>
        /// Runs each time the queue is empty; the caller has already skipped statuses while the
        /// carousel was busy. Once commands have been sent, an empty queue means the previous drop
        /// is done, so that pair is marked dropped and the number advances. Past the last bottom,
        /// the number resets to 1 and the mode returns to Default. Otherwise the next move with the
        /// Drop origin and a dropper in/out cycle are queued.
        /// </summary>
        private void UpdateState_Drop()
        {
            if (carouselDevice.IsCommandQueueEmpty)
            {
                if (dropCommandsSendAtLeastOnce)
                {
                    int drop_top = (dropElectrodeNumber - 1) / 3 + 1;
                    int drop_bottom = dropElectrodeNumber;
                    OnDropFinished(new CarouselPosition(drop_top, drop_bottom));
                    dropElectrodeNumber++;
                }

                if (dropElectrodeNumber > PositionHelper.POSITION_COUNT_BOTTOM)
                {
                    dropElectrodeNumber = 1;
                    ChangeProgramState(Types.ProgramState.Default);
                }
                else
                {
                    int now_top = (dropElectrodeNumber - 1) / 3 + 1;
                    int now_bottom = dropElectrodeNumber;
                    carouselDevice.AddCommand_SetPosition(PositionOrigin.Drop, new CarouselPosition(now_top, now_bottom));
                    carouselDevice.AddCommand_DropElectrodeIn();
                    carouselDevice.AddCommand_DropElectrodeOut();
                    dropCommandsSendAtLeastOnce = true;
                }
            }
        }

        /// <summary>
        /// Appends a timestamped line with the current position and the message to
        /// Carousel_Test_Log.txt. That relative path resolves against the process's current
        /// directory. Electrode numbers that fail validation print as "*". SetErrorMessage also
        /// calls this, so errors are logged in every mode, not only in Test.
        /// </summary>
        private void logTestMessage(string message)
        {
            var position = carouselCurrentStatus?.Position;
            string position_text = string.Empty;
            if (position != null)
            {
                string position_top = PositionHelper.IsElectrodeNumberValid(true, position.Top) ? $"{position.Top}" : "*";
                string position_bottom = PositionHelper.IsElectrodeNumberValid(false, position.Bottom) ? $"{position.Bottom}" : "*";
                position_text = $"{position_top} ; {position_bottom}";
            }
            string text = string.Format("{0}, Позиция [{1}]: {2}\r\n", DateTime.Now.ToString("yyyy.MM.dd - HH:mm:ss"), position_text, message);
            File.AppendAllText("Carousel_Test_Log.txt", text);
        }

        /// <summary>
        /// Layout: int32 format version, int32 count, then for each probe an int32 host ID (-1 when
        /// unlinked) and the name, written as a length-prefixed string in Encoding.Default.
        /// LoadOptionsFromCurrentDocument must read the same fields in the same order. The host's
        /// success result is returned, but most callers ignore it.
        /// </summary>
        bool SaveOptionsToCurrentDocument()
        {
            bool ok = false;
            var memory_stream = new MemoryStream();
            using (var writer = new BinaryWriter(memory_stream, Encoding.Default))
            {
                writer.Write(Config.SPDStorage_FormatVersion);

                writer.Write(probeOutputList.Count);
                foreach (var probe_output in probeOutputList)
                {
                    int id = probe_output.ExistingProbe == null ? -1 : probe_output.ExistingProbe.ID;
                    writer.Write(id);
                    writer.Write(probe_output.Name);
                }

                byte[] b = memory_stream.ToArray();

                ok = middleMan.SERIALIZER_SaveToCurrentDocument(
                    b,
                    GeneratorDevice.ISTORAGE_TAG_CAROUSEL_FILE_OPTIONS);
            }
            return ok;
        }

        /// <summary>
        /// Null or empty data returns false, so the caller falls back to building the list from the
        /// document. With a different format version the list is left untouched, but the host's
        /// result is still returned. Each entry is linked to the host probe with its ID only if the
        /// names match ignoring case. A saved "Sample" therefore relinks to a host probe named
        /// "sample" but stays unlinked from one renamed "Other".
        /// </summary>
        bool LoadOptionsFromCurrentDocument()
        {
            byte[] bytes = null;
            bool ok = middleMan.SERIALIZER_LoadFromCurrentDocument(
                ref bytes,
                GeneratorDevice.ISTORAGE_TAG_CAROUSEL_FILE_OPTIONS);

            if (bytes == null || bytes.Length == 0) return false;

            var memory_stream = new MemoryStream(bytes);
            var reader = new BinaryReader(memory_stream, Encoding.Default);
            var format_version = reader.ReadInt32();

            if (format_version == Config.SPDStorage_FormatVersion)
            {
                int probe_count = reader.ReadInt32();
                probeOutputList.Clear();
                for (int i = 0; i < probe_count; i++)
                {
                    var probe_output = new Types.ProbeOutput();
                    int id = reader.ReadInt32();
                    probe_output.Name = reader.ReadString();
                    var probe = middleMan.DATAITEM_GetProbeByID(id);
                    if (probe == null || String.Compare(probe.Name, probe_output.Name, true) != 0)
                    {
                        probe_output.ExistingProbe = null;
                    }
                    else
                    {
                        probe_output.ExistingProbe = probe;
                    }
                    probeOutputList.Add(probe_output);
                }
                GUI_UpdateProbeList();
            }

            return ok;
        }

        /// <summary>
        /// Document data takes precedence. The list is rebuilt from the host's probes only when
        /// nothing was loaded.
        /// </summary>
        void LoadOptionsFromCurrentDocumentOrFillDefaults()
        {
            if (!LoadOptionsFromCurrentDocument())
            {
                FillProbesListFromDocument();
            }
        }

        /// <summary>
        /// Sets the host document's modified flag after the probe list blob has been rewritten.
        /// </summary>
        void MarkDocumentModifiedIfPossible()
        {
            middleMan.MAIN_DocumentSetModifiedFlag(true);
        }

        void StartBurning()
        {
            StartMeasurement();
            GUI_UpdateProgramState();
        }

        /// <summary>
        /// The flags are set before the host call because the read notifications that set the
        /// received flag can arrive during or after it.
        /// </summary>
        protected void StartMeasurement()
        {
            measurementWasStartedFlag = true;
            measurementWasRecievedFlag = false;
            measurementWasWithErrorFlag = false;

            if (!middleMan.MAIN_StartMeasurement(MeasurementStartType.Normal))
            {
                MessageBox.Show("Не удалось запустить измерение", "Ошибка при запуске измерения", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The bottom electrode selects the probe row. When the row is beyond the list, nothing is
        /// recorded, not even the burned flags. An unlinked row is linked to the first host probe
        /// with its name, and a new probe is created when none exists. The spectrum is then added
        /// with a top/bottom label, and both electrodes get the same burn time.
        /// </summary>
        void OnBurningFinished(CarouselPosition position_burned)
        {
            int now_top = position_burned.Top;
            int now_bottom = position_burned.Bottom;
            int now_probe_index = positionHelper.GetProbeIndexForBottomElectrode(now_bottom);
            if (now_probe_index >= probeOutputList.Count)
            {
                return;
            }
            var now_probe_output = probeOutputList[now_probe_index];

            int probe_id;
            if (now_probe_output.ExistingProbe != null)
            {
                probe_id = now_probe_output.ExistingProbe.ID;
            }
            else
            {
                var probe = middleMan.DATAITEM_GetFirstProbeByName(now_probe_output.Name, true);
                if (probe == null)
                {
                    probe_id = middleMan.TABLE_Add_Probe(now_probe_output.Name);
                    probe = middleMan.DATAITEM_GetProbeByID(probe_id);
                }
                else
                {
                    probe_id = probe.ID;
                }
                now_probe_output.ExistingProbe = probe;
                GUI_UpdateProbeList();
            }

            middleMan.TABLE_AddCurrentSpectr(probe_id, $"Верх: {now_top}, Низ: {now_bottom}");
            var now_dateTime = DateTime.Now;
            positionHelper.ElectrodeListTop[now_top - 1].Burned = true;
            positionHelper.ElectrodeListTop[now_top - 1].BurnDate = now_dateTime;
            positionHelper.ElectrodeListBottom[now_bottom - 1].Burned = true;
            positionHelper.ElectrodeListBottom[now_bottom - 1].BurnDate = now_dateTime;
            GUI_UpdateProgramState();
        }

        /// <summary>
        /// Both electrodes of the pair become dropped and lose Placed and Burned; their Skip flag
        /// is left unchanged.
        /// </summary>
        void OnDropFinished(CarouselPosition position_dropped)
        {
            int now_top = position_dropped.Top;
            int now_bottom = position_dropped.Bottom;
            positionHelper.ElectrodeListTop[now_top - 1].Placed = false;
            positionHelper.ElectrodeListTop[now_top - 1].Burned = false;
            positionHelper.ElectrodeListTop[now_top - 1].Dropped = true;
            positionHelper.ElectrodeListBottom[now_bottom - 1].Placed = false;
            positionHelper.ElectrodeListBottom[now_bottom - 1].Burned = false;
            positionHelper.ElectrodeListBottom[now_bottom - 1].Dropped = true;
            GUI_UpdateProgramState();
        }

        /// <summary>
        /// Pushes the freshly processed position to the carousel drawing and the helper after the
        /// queue has been processed.
        /// </summary>
        private void UpdateCarousel(CarouselStatus status)
        {
            var position = status?.Position;
            carouselControl.UpdatePosition(position);
            positionHelper.SetCarouselPosition(position);
            carouselControl.UpdateAll();
        }

        /// <summary>
        /// A left click on an empty part of the grid clears the selection, which also clears the
        /// carousel highlights.
        /// </summary>
        private void gridProbes_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left &&
                gridProbes.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                GUI_GridProbesClearSelection();
            }
        }

        void GUI_GridProbesClearSelection()
        {
            gridProbes.ClearSelection();
        }

        /// <summary>
        /// Shows only the panel for the current mode. Burn progress is shown counting from one, so
        /// index 0 of 5 reads "1 из 5" with the bar at 1.
        /// </summary>
        void GUI_UpdateProcessButtons()
        {
            if (programState == Types.ProgramState.Default)
            {
                tableProcessBurningStatus.Visible = false;
                tableProcessPlacingProbesStatus.Visible = false;
                tableProcessDropStatus.Visible = false;
                tableTestResult.Visible = false;
            }
            else if (programState == Types.ProgramState.PlacingProbes)
            {
                tableProcessBurningStatus.Visible = false;
                tableProcessPlacingProbesStatus.Visible = true;
                tableProcessDropStatus.Visible = false;
                tableTestResult.Visible = false;
            }
            else if (programState == Types.ProgramState.Burning)
            {
                tableProcessPlacingProbesStatus.Visible = false;
                tableProcessDropStatus.Visible = false;
                tableTestResult.Visible = false;

                if (burningList.Count == 0)
                {
                    labelBurnState.Text = string.Empty;
                }
                else
                {
                    labelBurnState.Text = $"Измерение: {burningListIndex + 1} из {burningList.Count}";
                    progressBarBurnProcess.Minimum = 0;
                    progressBarBurnProcess.Maximum = burningList.Count;
                    // ProgressBar.Value throws outside Minimum..Maximum. It stays in range because
                    // SetNextBurningListIndex wraps the index before it can reach Count.
                    progressBarBurnProcess.Value = burningListIndex + 1;
                }
                tableProcessBurningStatus.Visible = true;
            }
            else if (programState == Types.ProgramState.Drop)
            {
                tableProcessBurningStatus.Visible = false;
                tableProcessPlacingProbesStatus.Visible = false;
                tableTestResult.Visible = false;

                labelDropState.Text = $"Сброс: {dropElectrodeNumber} из {PositionHelper.POSITION_COUNT_BOTTOM}";
                progressBarDropProcess.Minimum = 0;
                progressBarDropProcess.Maximum = PositionHelper.POSITION_COUNT_BOTTOM;
                // UpdateState_Drop resets the number to 1 before this runs once it passes the last
                // bottom, so the value stays within the bar's range.
                progressBarDropProcess.Value = dropElectrodeNumber;
                tableProcessDropStatus.Visible = true;
            }
            else if (programState == Types.ProgramState.Test)
            {
                tableProcessBurningStatus.Visible = false;
                tableProcessPlacingProbesStatus.Visible = false;
                tableProcessDropStatus.Visible = false;
                tableTestResult.Visible = true;
                labelTestsDone.Text = testCountDone.ToString();
                labelTestFail.Text = testCountFail.ToString();
            }
        }

        /// <summary>
        /// Locks or unlocks all probe list editing together: the add, remove, reorder and refill
        /// buttons and in-grid name edits.
        /// </summary>
        void GUI_GridProbesAllowEdit(bool allow_edit)
        {
            buttonProbeListAdd.Enabled = allow_edit;
            buttonProbeListRemove.Enabled = allow_edit;
            buttonProbeListUp.Enabled = allow_edit;
            buttonProbeListDown.Enabled = allow_edit;
            buttonProbeListFromTable.Enabled = allow_edit;
            gridProbes.ReadOnly = !allow_edit;
        }

        /// <summary>
        /// An error overrides every mode's text and shows the fix button. In Default, the ready
        /// text appears only when the carousel is idle and the queue is empty.
        /// </summary>
        void GUI_UpdateProgramStateLabel()
        {
            if (errorMessageFlag)
            {
                labelState.Text = errorMessage;
                labelState.ForeColor = Color.White;
                tableStatus.BackColor = Color.DarkRed;
                buttonFixError.Visible = true;
            }
            else if (programState == Types.ProgramState.Default)
            {
                if (IsWorking() || !carouselDevice.IsCommandQueueEmpty)
                {
                    labelState.Text = "";
                }
                else
                {
                    labelState.Text = "Прибор готов к работе";
                }
                labelState.ForeColor = Color.White;
                tableStatus.BackColor = Color.DimGray;
                buttonFixError.Visible = false;
            }
            else if (programState == Types.ProgramState.PlacingProbes)
            {
                labelState.Text = "Установка электродов с пробами";
                labelState.ForeColor = Color.White;
                tableStatus.BackColor = Color.DarkGreen;
                buttonFixError.Visible = false;
            }
            else if (programState == Types.ProgramState.Burning)
            {
                labelState.Text = "Измерение электродов";
                labelState.ForeColor = Color.White;
                tableStatus.BackColor = Color.Orange;
                buttonFixError.Visible = false;
            }
            else if (programState == Types.ProgramState.Drop)
            {
                labelState.Text = "Сброс электродов";
                labelState.ForeColor = Color.Black;
                tableStatus.BackColor = Color.White;
                buttonFixError.Visible = false;
            }
            else if (programState == Types.ProgramState.Test)
            {
                labelState.Text = "Тестирование прибора";
                labelState.ForeColor = Color.White;
                tableStatus.BackColor = Color.DarkBlue;
                buttonFixError.Visible = false;
            }
        }

        // обновление кнопок режимов
        private void GUI_UpdateProgramState()
        {
            if (programState == Types.ProgramState.Default)
            {
                buttonStatePlacingProbes.Enabled = true;
                buttonStateBurning.Enabled = true;
                buttonStateDrop.Enabled = true;
                buttonTest.Enabled = true;
                buttonSettings.Enabled = true;
                buttonRotateTop.Visible = true;
                buttonRotateBottom.Visible = true;
                GUI_GridProbesAllowEdit(true);
            }
            else if (programState == Types.ProgramState.PlacingProbes)
            {
                buttonStatePlacingProbes.Enabled = false;
                buttonStateBurning.Enabled = false;
                buttonStateDrop.Enabled = false;
                buttonTest.Enabled = false;
                buttonSettings.Enabled = false;
                buttonRotateTop.Visible = true;
                buttonRotateBottom.Visible = true;
                GUI_GridProbesAllowEdit(false);
            }
            else if (programState == Types.ProgramState.Burning)
            {
                buttonRotateTop.Visible = false;
                buttonRotateBottom.Visible = false;
                buttonTest.Enabled = false;
                buttonSettings.Enabled = false;
                buttonStatePlacingProbes.Enabled = false;
                buttonStateBurning.Enabled = false;
                buttonStateDrop.Enabled = false;
                GUI_GridProbesAllowEdit(false);
            }
            else if (programState == Types.ProgramState.Drop)
            {
                buttonStatePlacingProbes.Enabled = false;
                buttonStateBurning.Enabled = false;
                buttonStateDrop.Enabled = false;
                buttonTest.Enabled = false;
                buttonSettings.Enabled = false;
                buttonRotateTop.Visible = false;
                buttonRotateBottom.Visible = false;
                GUI_GridProbesAllowEdit(false);
            }
            else if (programState == Types.ProgramState.Test)
            {
                buttonStatePlacingProbes.Enabled = false;
                buttonStateBurning.Enabled = false;
                buttonStateDrop.Enabled = false;
                buttonTest.Enabled = true;
                buttonSettings.Enabled = false;
                buttonRotateTop.Visible = false;
                buttonRotateBottom.Visible = false;
                GUI_GridProbesAllowEdit(false);
            }

            GUI_GridProbesClearSelection();
            GUI_UpdateProgramStateLabel();
            GUI_UpdateProcessButtons();
        }

        /// <summary>
        /// Every electrode becomes Skip with its other flags cleared. Only pairs the placing step
        /// visits, or that the all-placed button releases, are then eligible for makeBurningList.
        /// </summary>
        void MarkAllElectrodesBeforePlacingProbes()
        {
            for (int lb = 0; lb < 2; lb++)
            {
                bool l_top = lb == 0;
                var l_electrodeList = l_top ? positionHelper.ElectrodeListTop : positionHelper.ElectrodeListBottom;
                foreach (var electrode_output in l_electrodeList)
                {
                    electrode_output.Skip = true;
                    electrode_output.Dropped = false;
                    electrode_output.Burned = false;
                    electrode_output.Placed = false;
                    electrode_output.SkipProbe = false;
                }
            }
        }

        /// <summary>
        /// Queues retraction of the dropper and the gauge when the status reports them in. Without
        /// a status or its Carousel part, it queues nothing and returns false.
        /// </summary>
        bool AddCommands_MovingGaugeAndDropOutIfNeeded()
        {
            if (carouselCurrentStatus == null || carouselCurrentStatus.Carousel == null)
            {
                return false;
            }
            if (carouselCurrentStatus.Carousel.DropIsIn)
            {
                carouselDevice.AddCommand_DropElectrodeOut();
            }
            if (carouselCurrentStatus.Carousel.GaugeIsIn)
            {
                carouselDevice.AddCommand_MoveGaugeOut();
            }
            return true;
        }

        /// <summary>
        /// The queue is discarded first so the new mode starts from an empty queue. Default
        /// restores the host automation mode saved on entering Burning. Burning, Drop and Test turn
        /// the light on and lock remote rotation. Each mode then resets its own counters before
        /// programState is assigned and the GUI rebuilt.
        /// </summary>
        void ChangeProgramState(Types.ProgramState state)
        {
            carouselDevice.DiscardQueue();
            if (state == Types.ProgramState.Default)
            {
                if (m_AtomAutomationMode != -1)
                {
                    middleMan.TABLE_Automation_Set(m_AtomAutomationMode);
                    m_AtomAutomationMode = -1;
                }

                SetLight(false);
                DisableCarouselRemoteRotation(false);
                carouselControl.AllowStateChange = true;
                AddCommands_MovingGaugeAndDropOutIfNeeded();
            }
            else if (state == Types.ProgramState.PlacingProbes)
            {
                SetLight(false);
                DisableCarouselRemoteRotation(false);
                carouselControl.AllowStateChange = true;
                MarkAllElectrodesBeforePlacingProbes();
                AddCommands_MovingGaugeAndDropOutIfNeeded();
                // After any retraction commands, the carousel is sent to put position 1/1, where
                // placement begins.
                carouselDevice.AddCommand_SetPosition(PositionOrigin.Put, new CarouselPosition(1, 1));
            }
            else if (state == Types.ProgramState.Burning)
            {
                SetLight(true);
                DisableCarouselRemoteRotation(true);
                carouselControl.AllowStateChange = false;

                // Выключится автоматика, чтобы форма файла не считала пики...
                {
                    // -1 marks that nothing is saved. The value is restored, and the marker reset,
                    // the next time Default is entered.
                    m_AtomAutomationMode = middleMan.TABLE_Automation_Get();
                    middleMan.TABLE_Automation_TurnOff();
                }
                measurementWasStartedFlag = measurementWasRecievedFlag = measurementWasWithErrorFlag = false;
                commandsBeforeBurningWereSent = false;
                probesWerePlaced = false;
            }
            else if (state == Types.ProgramState.Drop)
            {
                SetLight(true);
                DisableCarouselRemoteRotation(true);
                carouselControl.AllowStateChange = false;
                dropElectrodeNumber = 1;
                dropCommandsSendAtLeastOnce = false;
                probesWerePlaced = false;
            }
            else if (state == Types.ProgramState.Test)
            {
                SetLight(true);
                DisableCarouselRemoteRotation(true);
                carouselControl.AllowStateChange = false;
                resetTestsCount();
                probesWerePlaced = false;
            }

            programState = state;

            GUI_UpdateProgramState();
            GUI_UpdateProbeList();
            GUI_GridProbesClearSelection();
        }

        public bool SetLight(bool power_on)
        {
            return generatorDevice.SetLight(power_on);
        }

        public bool DisableCarouselRemoteRotation(bool disable)
        {
            return generatorDevice.DisableCarouselRemoteRotation(disable);
        }

        /// <summary>
        /// Called on every status through UpdateErrorMessageIfNeeded. It returns whether the
        /// generator's window handle is valid after the ensure call.
        /// </summary>
        public bool EnsureGeneratorWindowRun()
        {
            generatorDevice.EnsureGeneratorWindowRun();
            return generatorDevice.IsGeneratorHWNDCorrect();
        }

        public bool ForceCalibrate()
        {
            return generatorDevice.Calibrate();
        }


        /// <summary>
        /// Only Yes proceeds; No and Cancel both leave the mode unchanged.
        /// </summary>
        private void buttonStatePlacingProbes_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes != System.Windows.Forms.MessageBox.Show(
                "Вы действительно хотите начать установку проб?\r\n\r\nКнопки пульта вращения будут доступны для нажатия.",
                "Установка проб",
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question
                ))
                return;

            ChangeProgramState(Types.ProgramState.PlacingProbes);
        }

        /// <summary>
        /// The list is rebuilt and the index reset before any check, so the checks see the current
        /// electrode flags. An empty list and a shortage of probe rows are rejected before the
        /// confirmation, whose wording depends on probesWerePlaced.
        /// </summary>
        private void buttonStateBurning_Click(object sender, EventArgs e)
        {
            makeBurningList();
            burningListIndex = 0;
            if (burningList.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(
                    "Нет указанных пар электродов.\r\nСделайте установку электродов.",
                    "Нет указанных пар электродов для измерения",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            if (!CheckProbesCountIsEnough())
            {
                System.Windows.Forms.MessageBox.Show(
                    "Недостаточно проб в списке для сохранения результатов измерений.\r\nДобавьте новые пробы в список.",
                    "Недостаточно проб для сохранения результатов",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            if (!probesWerePlaced)
            {
                if (DialogResult.Yes != System.Windows.Forms.MessageBox.Show(
                    "Установка проб не была произведена\r\n\r\nВы действительно хотите произвести автоматическое измерение для проб?",
                    "Измерение",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning))
                    return;
            }
            else if (DialogResult.Yes != System.Windows.Forms.MessageBox.Show(
                    "Вы действительно хотите произвести автоматическое измерение для проб?\r\n\r\nУстановка проб была произведена.",
                    "Измерение",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question))
                return;

            ChangeProgramState(Types.ProgramState.Burning);
        }


        /// <summary>
        /// Each pair's bottom electrode must map to an existing row of probeOutputList. Otherwise
        /// OnBurningFinished would find no row and would record nothing for that pair.
        /// </summary>
        bool CheckProbesCountIsEnough()
        {
            foreach (var position in burningList)
            {
                int now_bottom = position.Bottom;

                int now_probe_index = positionHelper.GetProbeIndexForBottomElectrode(now_bottom);
                if (now_probe_index >= probeOutputList.Count)
                {
                    return false;
                }
            }
            return true;
        }



        private void buttonTerminateBurn_Click(object sender, EventArgs e)
        {
            ChangeProgramState(Types.ProgramState.Default);
        }

        /// <summary>
        /// The flag is set before the mode change, so the next burn start uses the "placement done"
        /// confirmation.
        /// </summary>
        private void buttonTerminatePlacingProbes_Click(object sender, EventArgs e)
        {
            probesWerePlaced = true;
            ChangeProgramState(Types.ProgramState.Default);
        }

        /// <summary>
        /// Converts the current position to the Put origin, moves on to the next bottom electrode
        /// and pairs it with its mapped top. It then queues retraction and the move, both relative
        /// to the Put origin.
        /// </summary>
        private void buttonPlacingNext_Click(object sender, EventArgs e)
        {
            if (IsWorking())
            {
                return;
            }

            var position = PositionHelper.ConvertOriginFromDefault(PositionOrigin.Put, carouselCurrentStatus?.Position);
            if (!CarouselPosition.IsPositionValid(position))
            {
                return;
            }

            int now_bottom = position.Bottom;
            int next_bottom = PositionHelper.AddToElectrodeNumber(false, now_bottom, 1);
            int next_top = positionHelper.GetTopElectrodeForBottom(next_bottom);
            var new_position = new CarouselPosition(next_top, next_bottom);
            AddCommands_MovingGaugeAndDropOutIfNeeded();
            carouselDevice.AddCommand_SetPosition(PositionOrigin.Put, new_position);
        }

        /// <summary>
        /// Walks the bottom electrodes in ascending order and stops at the first invalid pair;
        /// later bottoms are not looked at. Pairs where either electrode is Skip or the bottom is
        /// already Burned are left out. With bottoms 1 to 3 placed and bottom 2 burned, the list
        /// holds the pairs for bottoms 1 and 3.
        /// </summary>
        private void makeBurningList()
        {
            burningList.Clear();
            for (int current_bottom = 1; current_bottom <= PositionHelper.POSITION_COUNT_BOTTOM; current_bottom++)
            {
                int current_top = positionHelper.GetTopElectrodeForBottom(current_bottom);

                if (PositionHelper.IsElectrodeNumberValid(true, current_top) == false ||
                    PositionHelper.IsElectrodeNumberValid(false, current_bottom) == false)
                    break;

                var electrodeOutput_top = positionHelper.ElectrodeListTop[current_top - 1];
                var electrodeOutput_bottom = positionHelper.ElectrodeListBottom[current_bottom - 1];
                if (electrodeOutput_top.Skip == true || electrodeOutput_bottom.Skip == true || electrodeOutput_bottom.Burned == true)
                {
                    continue;
                }
                burningList.Add(new CarouselPosition(current_top, current_bottom));
            }
        }



        /// <summary>
        /// The button toggles Test mode, and its caption shows the action the next click will take.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            if (programState == Types.ProgramState.Test)
            {
                buttonTest.Text = "Тест";
                ChangeProgramState(Types.ProgramState.Default);
            }
            else
            {
                buttonTest.Text = "Завершить тест";
                ChangeProgramState(Types.ProgramState.Test);
            }
        }

        private void resetTestsCount()
        {
            this.testCountFail = 0;
            this.testCountDone = 0;
        }


        /// <summary>
        /// The new probe is appended unlinked and selected, then the list is written to the
        /// document and the document marked modified.
        /// </summary>
        private void buttonProbeListAdd_Click(object sender, EventArgs e)
        {
            probeOutputList.Add(new Types.ProbeOutput($"Новая проба", null));
            GUI_UpdateProbeList();
            GUI_GridProbesClearSelection();
            int r_index = gridProbes.Rows.Count - 1;
            if (r_index >= 0)
            {
                gridProbes.Rows[r_index].Selected = true;
            }
            SaveOptionsToCurrentDocument();
            MarkDocumentModifiedIfPossible();
        }

        /// <summary>
        /// Removes the output stored in each selected row's Tag. The grid is rebuilt afterwards, so
        /// row indexes match the list again.
        /// </summary>
        private void buttonProbeListRemove_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes != System.Windows.Forms.MessageBox.Show(
                "Вы действительно хотите удалить выбранные пробы из списка?",
                "Удаление проб из списка",
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question))
                return;

            foreach (var r in gridProbes.SelectedRows)
            {
                if (!(((DataGridViewRow)r).Tag is Types.ProbeOutput output)) continue;

                probeOutputList.Remove(output);
            }
            GUI_UpdateProbeList();
            GUI_GridProbesClearSelection();
            SaveOptionsToCurrentDocument();
            MarkDocumentModifiedIfPossible();
        }

        /// <summary>
        /// Each selected entry swaps with an unselected entry just above it, scanning downward, so
        /// a selected block moves up as a unit. For example, selections at 2 and 3 end at 1 and 2.
        /// A block already at the top does not move.
        /// </summary>
        private void buttonProbeListUp_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < probeOutputList.Count; i++)
            {
                var output = probeOutputList[i];
                if (output.Selected == false || i <= 0) continue;


                var above_output = probeOutputList[i - 1];
                if (above_output.Selected == true) continue;

                probeOutputList[i] = above_output;
                probeOutputList[i - 1] = output;
            }
            GUI_UpdateProbeList();
            SaveOptionsToCurrentDocument();
            MarkDocumentModifiedIfPossible();
        }

        /// <summary>
        /// Mirror of moving up. The scan runs from the end, so a selected block moves down one
        /// place as a unit and stops at the bottom.
        /// </summary>
        private void buttonProbeListDown_Click(object sender, EventArgs e)
        {
            for (int i = probeOutputList.Count - 1; i >= 0; i--)
            {
                var output = probeOutputList[i];
                if (output.Selected == false || i >= probeOutputList.Count - 1) continue;

                var below_output = probeOutputList[i + 1];
                if (below_output.Selected == true) continue;

                probeOutputList[i] = below_output;
                probeOutputList[i + 1] = output;
            }
            GUI_UpdateProbeList();
            SaveOptionsToCurrentDocument();
            MarkDocumentModifiedIfPossible();
        }

        /// <summary>
        /// Replaces the whole list, including renamed or reordered entries, with the host's probes
        /// that have no parallels, padded to the default count.
        /// </summary>
        private void buttonProbeListFromTable_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes != System.Windows.Forms.MessageBox.Show(
                "Вы действительно хотите сформировать список проб из пустых проб таблицы анализа?",
                "Список проб из пустых проб таблицы анализа",
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question))
                return;

            FillProbesListFromDocument();
            SaveOptionsToCurrentDocument();
            MarkDocumentModifiedIfPossible();
        }

        /// <summary>
        /// Only edits in the name column count. A cleared cell becomes an empty name. For a linked
        /// row, the new name is also written to the host probe, so the host table is renamed as
        /// well.
        /// </summary>
        private void gridProbes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != ColumnName.Index) return;
            if (e.RowIndex <= -1 || e.RowIndex >= gridProbes.Rows.Count) return;
            if (e.ColumnIndex <= -1 || e.ColumnIndex >= gridProbes.Columns.Count) return;

            var cell = gridProbes[e.ColumnIndex, e.RowIndex];
            var output = gridProbes.Rows[e.RowIndex].Tag as Types.ProbeOutput;
            if (output == null) return;

            output.Name = cell.Value?.ToString() ?? string.Empty;

            if (output.ExistingProbe != null)
            {
                output.ExistingProbe.Name = output.Name;
                middleMan.DATAITEM_SetProbe(output.ExistingProbe);
            }

            SaveOptionsToCurrentDocument();
            MarkDocumentModifiedIfPossible();
        }

        /// <summary>
        /// Re-reads each linked probe from the host by ID and copies its name into the row and the
        /// output. If the host no longer has that ID, the link becomes null and the row keeps its
        /// old name. Unlinked rows and row colours are left unchanged.
        /// </summary>
        void SyncProbeNamesFromAtom()
        {
            foreach (DataGridViewRow row in gridProbes.Rows)
            {
                var output = row.Tag as Types.ProbeOutput;
                if (output == null)
                {
                    continue;
                }

                if (output.ExistingProbe != null)
                {
                    output.ExistingProbe = middleMan.DATAITEM_GetProbeByID(output.ExistingProbe.ID);
                    if (output.ExistingProbe == null)
                    {
                        continue;
                    }
                    row.Cells[ColumnName.Index].Value = output.ExistingProbe.Name;
                    output.Name = output.ExistingProbe.Name;
                }
            }
        }

        /// <summary>
        /// Only Yes starts the drop sequence from bottom 1.
        /// </summary>
        private void buttonStateDrop_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes != System.Windows.Forms.MessageBox.Show(
                "Вы действительно хотите сбросить все электроды?\r\n\r\nСброс электродов будет производится в отсек для электродов.",
                "Сброс электродов",
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Warning))
                return;

            ChangeProgramState(Types.ProgramState.Drop);
        }

        private void buttonTerminateDrop_Click(object sender, EventArgs e)
        {
            ChangeProgramState(Types.ProgramState.Default);
        }


        /// <summary>
        /// First rules out a missing driver and a lost link, with a specific message for each. With
        /// the device reachable, it queues retraction. An invalid position offers calibration
        /// through the queue; otherwise the error is cleared at once. The next status runs
        /// UpdateErrorMessageIfNeeded again and sets it anew if the fault remains.
        /// </summary>
        private void buttonFixError_Click(object sender, EventArgs e)
        {
            if (!EnsureGeneratorWindowRun())
            {
                MessageBox.Show(
                    "Не удалось подключиться к устройству из-за недоступности драйвера.\r\n\r\n" +
                    "Вероятно, проблема связана с запуском внешней программы управления генератором и штативом (duga).",
                    "Ошибка при подключению к драйверу устройства",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else if (carouselCurrentStatus == null || carouselCurrentStatus.Carousel == null ||
                carouselCurrentStatus.Carousel.NoConnection)
            {
                MessageBox.Show(
                    "Нет связи со штативом.\r\n\r\n" +
                    "Вероятно, проблема связана с тем, что штатив не подключён к компьютеру.",
                    "Устройство не подключено",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                AddCommands_MovingGaugeAndDropOutIfNeeded();
                if (carouselCurrentStatus.Position == null || !CarouselPosition.IsPositionValid(carouselCurrentStatus.Position))
                {
                    if (DialogResult.Yes == System.Windows.Forms.MessageBox.Show(
                        "Вращение штатива необходимо откалибровать,\r\n" +
                        "для этого будет произведено его вращение.\r\n\r\n" +
                        "Вы готовы к вращению штатива с целью калибровки?",
                        "Калибровка вращения",
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question))
                    {
                        carouselDevice.AddCommand_Calibrate();
                    }
                }
                else
                {
                    ClearErrorMessage();
                }
            }

        }

        /// <summary>
        /// Accepted only in Default or PlacingProbes, with an empty ready queue, an idle carousel
        /// and a valid position. The current position is converted into the requested origin, one
        /// ring's number is replaced, and the move is queued in that same origin after retraction.
        /// </summary>
        private void carouselControl_ElectrodeMoveRequested(bool top, int electrode_index, PositionOrigin origin)
        {
            if (programState != Types.ProgramState.Default && programState != Types.ProgramState.PlacingProbes)
            {
                return;
            }

            if (!(carouselDevice.IsCommandQueueEmpty && CarouselDevice.IsStatusReadyForMoveCommand(carouselCurrentStatus)))
            {
                return;
            }

            if (IsWorking())
            {
                return;
            }

            if (carouselCurrentStatus == null ||
                carouselCurrentStatus.Position == null ||
                !CarouselPosition.IsPositionValid(carouselCurrentStatus.Position))
            {
                return;
            }

            var position = PositionHelper.ConvertOriginFromDefault(origin, carouselCurrentStatus.Position);
            if (!CarouselPosition.IsPositionValid(position))
            {
                return;
            }

            if (top)
            {
                position.Top = electrode_index;
            }
            else
            {
                position.Bottom = electrode_index;
            }

            AddCommands_MovingGaugeAndDropOutIfNeeded();
            carouselDevice.AddCommand_SetPosition(origin, position);
        }

        /// <summary>
        /// Lets placement end without visiting every position. All electrodes become Placed and not
        /// Skip, so makeBurningList considers every pair.
        /// </summary>
        private void buttonSetAllElectrodesPlaced_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < positionHelper.ElectrodeListTop.Count; i++)
            {
                positionHelper.ElectrodeListTop[i].Placed = true;
                positionHelper.ElectrodeListTop[i].Skip = false;
            }
            for (int i = 0; i < positionHelper.ElectrodeListBottom.Count; i++)
            {
                positionHelper.ElectrodeListBottom[i].Placed = true;
                positionHelper.ElectrodeListBottom[i].Skip = false;
            }
            GUI_UpdateProgramState();
        }

        /// <summary>
        /// The dialog edits a clone, so cancelling leaves config untouched. Only Apply swaps in the
        /// edited copy and runs OnConfigChanged.
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            var settings = new Settings(config.Clone(), middleMan);
            settings.ShowDialog();
            if (settings.Apply)
            {
                config = settings.Config;
                OnConfigChanged();
            }
            settings.Dispose();
            settings = null;
        }

        /// <summary>
        /// Shows a fresh camera image without touching pictureBeforeStart. The next
        /// GUI_UpdatePicturePanel call replaces or hides it.
        /// </summary>
        private void buttonCamera_Click(object sender, EventArgs e)
        {
            var bitmap = middleMan.OTHER_GetImageFromCamera(false);
            if (bitmap == null)
            {
                panelPicture.Visible = false;
                return;
            }
            pictureBoxPicture.Image = bitmap;
            panelPicture.Visible = true;
        }

        /// <summary>
        /// Host automation mode saved on entering Burning; -1 means nothing is saved.
        /// </summary>
        protected int m_AtomAutomationMode = -1;

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container that owns the image lists and tooltip before the base disposal.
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
        /// Builds the layout from resources and attaches the grid, carousel-control and button
        /// handlers used above. The grid's SelectionChanged, CellEndEdit and MouseClick handlers
        /// are among them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelImageList = new System.Windows.Forms.ImageList(this.components);
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
            this.tableProcessDropStatus = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTerminateDrop = new System.Windows.Forms.Button();
            this.labelDropState = new System.Windows.Forms.Label();
            this.progressBarDropProcess = new System.Windows.Forms.ProgressBar();
            this.tableProcessPlacingProbesStatus = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTerminatePlacingProbes = new System.Windows.Forms.Button();
            this.buttonPlacingNext = new System.Windows.Forms.Button();
            this.buttonSetAllElectrodesPlaced = new System.Windows.Forms.Button();
            this.buttonStateBurning = new System.Windows.Forms.Button();
            this.buttonStatePlacingProbes = new System.Windows.Forms.Button();
            this.tableProcessBurningStatus = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTerminateBurning = new System.Windows.Forms.Button();
            this.labelBurnState = new System.Windows.Forms.Label();
            this.progressBarBurnProcess = new System.Windows.Forms.ProgressBar();
            this.buttonStateDrop = new System.Windows.Forms.Button();
            this.buttonTest = new System.Windows.Forms.Button();
            this.tableTestResult = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.labelTestsDone = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelTestFail = new System.Windows.Forms.Label();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonCamera = new System.Windows.Forms.Button();
            this.tableCarousel = new System.Windows.Forms.TableLayoutPanel();
            this.panelCarousel = new System.Windows.Forms.Panel();
            this.panelPicture = new System.Windows.Forms.Panel();
            this.tablePicture = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxPicture = new System.Windows.Forms.PictureBox();
            this.buttonRotateTop = new System.Windows.Forms.Button();
            this.buttonRotateBottom = new System.Windows.Forms.Button();
            this.carouselControl = new CarouselControl();
            this.tableStatus = new System.Windows.Forms.TableLayoutPanel();
            this.labelState = new System.Windows.Forms.Label();
            this.buttonFixError = new System.Windows.Forms.Button();
            this.tableLeft = new System.Windows.Forms.TableLayoutPanel();
            this.gridProbes = new System.Windows.Forms.DataGridView();
            this.ColumnIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLeftButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonProbeListAdd = new System.Windows.Forms.Button();
            this.imageListProbeListButtons = new System.Windows.Forms.ImageList(this.components);
            this.buttonProbeListRemove = new System.Windows.Forms.Button();
            this.buttonProbeListUp = new System.Windows.Forms.Button();
            this.buttonProbeListDown = new System.Windows.Forms.Button();
            this.buttonProbeListFromTable = new System.Windows.Forms.Button();
            this.toolTipButtons = new System.Windows.Forms.ToolTip(this.components);
            this.tableMain.SuspendLayout();
            this.tableButtons.SuspendLayout();
            this.tableProcessDropStatus.SuspendLayout();
            this.tableProcessPlacingProbesStatus.SuspendLayout();
            this.tableProcessBurningStatus.SuspendLayout();
            this.tableTestResult.SuspendLayout();
            this.tableCarousel.SuspendLayout();
            this.panelCarousel.SuspendLayout();
            this.panelPicture.SuspendLayout();
            this.tablePicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPicture)).BeginInit();
            this.tableStatus.SuspendLayout();
            this.tableLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProbes)).BeginInit();
            this.tableLeftButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelImageList
            // 
            this.panelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("panelImageList.ImageStream")));
            this.panelImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.panelImageList.Images.SetKeyName(0, "rightarrow");
            this.panelImageList.Images.SetKeyName(1, "start");
            this.panelImageList.Images.SetKeyName(2, "burn");
            this.panelImageList.Images.SetKeyName(3, "forward");
            this.panelImageList.Images.SetKeyName(4, "next");
            this.panelImageList.Images.SetKeyName(5, "previous");
            this.panelImageList.Images.SetKeyName(6, "probes_place");
            this.panelImageList.Images.SetKeyName(7, "fix_error");
            this.panelImageList.Images.SetKeyName(8, "stop");
            this.panelImageList.Images.SetKeyName(9, "trash");
            this.panelImageList.Images.SetKeyName(10, "all_placed");
            this.panelImageList.Images.SetKeyName(11, "ok");
            this.panelImageList.Images.SetKeyName(12, "top");
            this.panelImageList.Images.SetKeyName(13, "bottom");
            this.panelImageList.Images.SetKeyName(14, "cnr-update.png");
            this.panelImageList.Images.SetKeyName(15, "compfile.png");
            this.panelImageList.Images.SetKeyName(16, "fileimport.png");
            this.panelImageList.Images.SetKeyName(17, "flag.png");
            this.panelImageList.Images.SetKeyName(18, "down.png");
            this.panelImageList.Images.SetKeyName(19, "settings");
            this.panelImageList.Images.SetKeyName(20, "sort_az");
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.tableButtons, 2, 0);
            this.tableMain.Controls.Add(this.tableCarousel, 1, 0);
            this.tableMain.Controls.Add(this.tableLeft, 0, 0);
            this.tableMain.Name = "tableMain";
            // 
            // tableButtons
            // 
            resources.ApplyResources(this.tableButtons, "tableButtons");
            this.tableButtons.Controls.Add(this.tableProcessDropStatus, 0, 6);
            this.tableButtons.Controls.Add(this.tableProcessPlacingProbesStatus, 0, 5);
            this.tableButtons.Controls.Add(this.buttonStateBurning, 0, 1);
            this.tableButtons.Controls.Add(this.buttonStatePlacingProbes, 0, 0);
            this.tableButtons.Controls.Add(this.tableProcessBurningStatus, 0, 4);
            this.tableButtons.Controls.Add(this.buttonStateDrop, 0, 2);
            this.tableButtons.Controls.Add(this.buttonTest, 0, 10);
            this.tableButtons.Controls.Add(this.tableTestResult, 0, 11);
            this.tableButtons.Controls.Add(this.buttonSettings, 0, 9);
            this.tableButtons.Controls.Add(this.buttonCamera, 0, 8);
            this.tableButtons.Name = "tableButtons";
            // 
            // tableProcessDropStatus
            // 
            resources.ApplyResources(this.tableProcessDropStatus, "tableProcessDropStatus");
            this.tableProcessDropStatus.Controls.Add(this.buttonTerminateDrop, 0, 3);
            this.tableProcessDropStatus.Controls.Add(this.labelDropState, 0, 0);
            this.tableProcessDropStatus.Controls.Add(this.progressBarDropProcess, 0, 1);
            this.tableProcessDropStatus.Name = "tableProcessDropStatus";
            // 
            // buttonTerminateDrop
            // 
            resources.ApplyResources(this.buttonTerminateDrop, "buttonTerminateDrop");
            this.buttonTerminateDrop.ImageList = this.panelImageList;
            this.buttonTerminateDrop.Name = "buttonTerminateDrop";
            this.toolTipButtons.SetToolTip(this.buttonTerminateDrop, resources.GetString("buttonTerminateDrop.ToolTip"));
            this.buttonTerminateDrop.UseVisualStyleBackColor = true;
            this.buttonTerminateDrop.Click += new System.EventHandler(this.buttonTerminateDrop_Click);
            // 
            // labelDropState
            // 
            resources.ApplyResources(this.labelDropState, "labelDropState");
            this.labelDropState.Name = "labelDropState";
            // 
            // progressBarDropProcess
            // 
            resources.ApplyResources(this.progressBarDropProcess, "progressBarDropProcess");
            this.progressBarDropProcess.Name = "progressBarDropProcess";
            // 
            // tableProcessPlacingProbesStatus
            // 
            resources.ApplyResources(this.tableProcessPlacingProbesStatus, "tableProcessPlacingProbesStatus");
            this.tableProcessPlacingProbesStatus.Controls.Add(this.buttonTerminatePlacingProbes, 0, 2);
            this.tableProcessPlacingProbesStatus.Controls.Add(this.buttonPlacingNext, 0, 0);
            this.tableProcessPlacingProbesStatus.Controls.Add(this.buttonSetAllElectrodesPlaced, 0, 1);
            this.tableProcessPlacingProbesStatus.Name = "tableProcessPlacingProbesStatus";
            // 
            // buttonTerminatePlacingProbes
            // 
            resources.ApplyResources(this.buttonTerminatePlacingProbes, "buttonTerminatePlacingProbes");
            this.buttonTerminatePlacingProbes.ImageList = this.panelImageList;
            this.buttonTerminatePlacingProbes.Name = "buttonTerminatePlacingProbes";
            this.toolTipButtons.SetToolTip(this.buttonTerminatePlacingProbes, resources.GetString("buttonTerminatePlacingProbes.ToolTip"));
            this.buttonTerminatePlacingProbes.UseVisualStyleBackColor = true;
            this.buttonTerminatePlacingProbes.Click += new System.EventHandler(this.buttonTerminatePlacingProbes_Click);
            // 
            // buttonPlacingNext
            // 
            resources.ApplyResources(this.buttonPlacingNext, "buttonPlacingNext");
            this.buttonPlacingNext.ImageList = this.panelImageList;
            this.buttonPlacingNext.Name = "buttonPlacingNext";
            this.toolTipButtons.SetToolTip(this.buttonPlacingNext, resources.GetString("buttonPlacingNext.ToolTip"));
            this.buttonPlacingNext.UseVisualStyleBackColor = true;
            this.buttonPlacingNext.Click += new System.EventHandler(this.buttonPlacingNext_Click);
            // 
            // buttonSetAllElectrodesPlaced
            // 
            resources.ApplyResources(this.buttonSetAllElectrodesPlaced, "buttonSetAllElectrodesPlaced");
            this.buttonSetAllElectrodesPlaced.ImageList = this.panelImageList;
            this.buttonSetAllElectrodesPlaced.Name = "buttonSetAllElectrodesPlaced";
            this.toolTipButtons.SetToolTip(this.buttonSetAllElectrodesPlaced, resources.GetString("buttonSetAllElectrodesPlaced.ToolTip"));
            this.buttonSetAllElectrodesPlaced.UseVisualStyleBackColor = true;
            this.buttonSetAllElectrodesPlaced.Click += new System.EventHandler(this.buttonSetAllElectrodesPlaced_Click);
            // 
            // buttonStateBurning
            // 
            resources.ApplyResources(this.buttonStateBurning, "buttonStateBurning");
            this.buttonStateBurning.ImageList = this.panelImageList;
            this.buttonStateBurning.Name = "buttonStateBurning";
            this.toolTipButtons.SetToolTip(this.buttonStateBurning, resources.GetString("buttonStateBurning.ToolTip"));
            this.buttonStateBurning.UseVisualStyleBackColor = true;
            this.buttonStateBurning.Click += new System.EventHandler(this.buttonStateBurning_Click);
            // 
            // buttonStatePlacingProbes
            // 
            resources.ApplyResources(this.buttonStatePlacingProbes, "buttonStatePlacingProbes");
            this.buttonStatePlacingProbes.ImageList = this.panelImageList;
            this.buttonStatePlacingProbes.Name = "buttonStatePlacingProbes";
            this.toolTipButtons.SetToolTip(this.buttonStatePlacingProbes, resources.GetString("buttonStatePlacingProbes.ToolTip"));
            this.buttonStatePlacingProbes.UseVisualStyleBackColor = true;
            this.buttonStatePlacingProbes.Click += new System.EventHandler(this.buttonStatePlacingProbes_Click);
            // 
            // tableProcessBurningStatus
            // 
            resources.ApplyResources(this.tableProcessBurningStatus, "tableProcessBurningStatus");
            this.tableProcessBurningStatus.Controls.Add(this.buttonTerminateBurning, 0, 3);
            this.tableProcessBurningStatus.Controls.Add(this.labelBurnState, 0, 0);
            this.tableProcessBurningStatus.Controls.Add(this.progressBarBurnProcess, 0, 1);
            this.tableProcessBurningStatus.Name = "tableProcessBurningStatus";
            // 
            // buttonTerminateBurning
            // 
            resources.ApplyResources(this.buttonTerminateBurning, "buttonTerminateBurning");
            this.buttonTerminateBurning.ImageList = this.panelImageList;
            this.buttonTerminateBurning.Name = "buttonTerminateBurning";
            this.toolTipButtons.SetToolTip(this.buttonTerminateBurning, resources.GetString("buttonTerminateBurning.ToolTip"));
            this.buttonTerminateBurning.UseVisualStyleBackColor = true;
            this.buttonTerminateBurning.Click += new System.EventHandler(this.buttonTerminateBurn_Click);
            // 
            // labelBurnState
            // 
            resources.ApplyResources(this.labelBurnState, "labelBurnState");
            this.labelBurnState.Name = "labelBurnState";
            // 
            // progressBarBurnProcess
            // 
            resources.ApplyResources(this.progressBarBurnProcess, "progressBarBurnProcess");
            this.progressBarBurnProcess.Name = "progressBarBurnProcess";
            // 
            // buttonStateDrop
            // 
            resources.ApplyResources(this.buttonStateDrop, "buttonStateDrop");
            this.buttonStateDrop.ImageList = this.panelImageList;
            this.buttonStateDrop.Name = "buttonStateDrop";
            this.toolTipButtons.SetToolTip(this.buttonStateDrop, resources.GetString("buttonStateDrop.ToolTip"));
            this.buttonStateDrop.UseVisualStyleBackColor = true;
            this.buttonStateDrop.Click += new System.EventHandler(this.buttonStateDrop_Click);
            // 
            // buttonTest
            // 
            resources.ApplyResources(this.buttonTest, "buttonTest");
            this.buttonTest.ImageList = this.panelImageList;
            this.buttonTest.Name = "buttonTest";
            this.toolTipButtons.SetToolTip(this.buttonTest, resources.GetString("buttonTest.ToolTip"));
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // tableTestResult
            // 
            resources.ApplyResources(this.tableTestResult, "tableTestResult");
            this.tableTestResult.Controls.Add(this.label4, 0, 0);
            this.tableTestResult.Controls.Add(this.labelTestsDone, 1, 0);
            this.tableTestResult.Controls.Add(this.label5, 0, 1);
            this.tableTestResult.Controls.Add(this.labelTestFail, 1, 1);
            this.tableTestResult.Name = "tableTestResult";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // labelTestsDone
            // 
            resources.ApplyResources(this.labelTestsDone, "labelTestsDone");
            this.labelTestsDone.Name = "labelTestsDone";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // labelTestFail
            // 
            resources.ApplyResources(this.labelTestFail, "labelTestFail");
            this.labelTestFail.Name = "labelTestFail";
            // 
            // buttonSettings
            // 
            resources.ApplyResources(this.buttonSettings, "buttonSettings");
            this.buttonSettings.ImageList = this.panelImageList;
            this.buttonSettings.Name = "buttonSettings";
            this.toolTipButtons.SetToolTip(this.buttonSettings, resources.GetString("buttonSettings.ToolTip"));
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonCamera
            // 
            resources.ApplyResources(this.buttonCamera, "buttonCamera");
            this.buttonCamera.Name = "buttonCamera";
            this.toolTipButtons.SetToolTip(this.buttonCamera, resources.GetString("buttonCamera.ToolTip"));
            this.buttonCamera.UseVisualStyleBackColor = true;
            this.buttonCamera.Click += new System.EventHandler(this.buttonCamera_Click);
            // 
            // tableCarousel
            // 
            resources.ApplyResources(this.tableCarousel, "tableCarousel");
            this.tableCarousel.Controls.Add(this.panelCarousel, 0, 1);
            this.tableCarousel.Controls.Add(this.tableStatus, 0, 0);
            this.tableCarousel.Name = "tableCarousel";
            // 
            // panelCarousel
            // 
            this.panelCarousel.BackColor = System.Drawing.Color.FromArgb(121, 130, 139);
            this.panelCarousel.Controls.Add(this.panelPicture);
            this.panelCarousel.Controls.Add(this.buttonRotateTop);
            this.panelCarousel.Controls.Add(this.buttonRotateBottom);
            this.panelCarousel.Controls.Add(this.carouselControl);
            resources.ApplyResources(this.panelCarousel, "panelCarousel");
            this.panelCarousel.Name = "panelCarousel";
            // 
            // panelPicture
            // 
            resources.ApplyResources(this.panelPicture, "panelPicture");
            this.panelPicture.BackColor = System.Drawing.SystemColors.Control;
            this.panelPicture.Controls.Add(this.tablePicture);
            this.panelPicture.Name = "panelPicture";
            // 
            // tablePicture
            // 
            resources.ApplyResources(this.tablePicture, "tablePicture");
            this.tablePicture.Controls.Add(this.label1, 0, 0);
            this.tablePicture.Controls.Add(this.pictureBoxPicture, 0, 1);
            this.tablePicture.Name = "tablePicture";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBoxPicture
            // 
            resources.ApplyResources(this.pictureBoxPicture, "pictureBoxPicture");
            this.pictureBoxPicture.Name = "pictureBoxPicture";
            this.pictureBoxPicture.TabStop = false;
            // 
            // buttonRotateTop
            // 
            resources.ApplyResources(this.buttonRotateTop, "buttonRotateTop");
            this.buttonRotateTop.ImageList = this.panelImageList;
            this.buttonRotateTop.Name = "buttonRotateTop";
            this.toolTipButtons.SetToolTip(this.buttonRotateTop, resources.GetString("buttonRotateTop.ToolTip"));
            this.buttonRotateTop.UseVisualStyleBackColor = true;
            this.buttonRotateTop.Click += new System.EventHandler(this.buttonRotateTop_Click);
            // 
            // buttonRotateBottom
            // 
            resources.ApplyResources(this.buttonRotateBottom, "buttonRotateBottom");
            this.buttonRotateBottom.ImageList = this.panelImageList;
            this.buttonRotateBottom.Name = "buttonRotateBottom";
            this.toolTipButtons.SetToolTip(this.buttonRotateBottom, resources.GetString("buttonRotateBottom.ToolTip"));
            this.buttonRotateBottom.UseVisualStyleBackColor = true;
            this.buttonRotateBottom.Click += new System.EventHandler(this.buttonRotateBottom_Click);
            // 
            // carouselControl
            // 
            this.carouselControl.BackColor = System.Drawing.Color.FromArgb(121, 130, 139);
            resources.ApplyResources(this.carouselControl, "carouselControl");
            this.carouselControl.Name = "carouselControl";
            this.carouselControl.MarkTopClicked += new CarouselControl.MarkClickedEventHandler(this.carouselControl_MarkTopClicked);
            this.carouselControl.MarkBottomClicked += new CarouselControl.MarkClickedEventHandler(this.carouselControl_MarkBottomClicked);
            this.carouselControl.ElectrodeMoveRequested += new CarouselControl.ElectrodeMoveRequestedEventHandler(this.carouselControl_ElectrodeMoveRequested);
            // 
            // tableStatus
            // 
            this.tableStatus.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.tableStatus, "tableStatus");
            this.tableStatus.Controls.Add(this.labelState, 0, 0);
            this.tableStatus.Controls.Add(this.buttonFixError, 1, 0);
            this.tableStatus.Name = "tableStatus";
            // 
            // labelState
            // 
            this.labelState.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelState, "labelState");
            this.labelState.ForeColor = System.Drawing.Color.White;
            this.labelState.Name = "labelState";
            // 
            // buttonFixError
            // 
            resources.ApplyResources(this.buttonFixError, "buttonFixError");
            this.buttonFixError.ImageList = this.panelImageList;
            this.buttonFixError.Name = "buttonFixError";
            this.toolTipButtons.SetToolTip(this.buttonFixError, resources.GetString("buttonFixError.ToolTip"));
            this.buttonFixError.UseVisualStyleBackColor = true;
            this.buttonFixError.Click += new System.EventHandler(this.buttonFixError_Click);
            // 
            // tableLeft
            // 
            resources.ApplyResources(this.tableLeft, "tableLeft");
            this.tableLeft.Controls.Add(this.gridProbes, 0, 1);
            this.tableLeft.Controls.Add(this.tableLeftButtons, 0, 0);
            this.tableLeft.Name = "tableLeft";
            // 
            // gridProbes
            // 
            this.gridProbes.AllowUserToAddRows = false;
            this.gridProbes.AllowUserToDeleteRows = false;
            this.gridProbes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridProbes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridProbes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridProbes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIndex,
            this.ColumnName});
            resources.ApplyResources(this.gridProbes, "gridProbes");
            this.gridProbes.Name = "gridProbes";
            this.gridProbes.RowHeadersVisible = false;
            this.gridProbes.RowTemplate.Height = 46;
            this.gridProbes.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridProbes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridProbes.ShowCellErrors = false;
            this.gridProbes.ShowEditingIcon = false;
            this.gridProbes.ShowRowErrors = false;
            this.gridProbes.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProbes_CellEndEdit);
            this.gridProbes.SelectionChanged += new System.EventHandler(this.gridProbes_SelectionChanged);
            this.gridProbes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridProbes_MouseClick);
            // 
            // ColumnIndex
            // 
            this.ColumnIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnIndex.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.ColumnIndex, "ColumnIndex");
            this.ColumnIndex.Name = "ColumnIndex";
            this.ColumnIndex.ReadOnly = true;
            this.ColumnIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnName.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tableLeftButtons
            // 
            resources.ApplyResources(this.tableLeftButtons, "tableLeftButtons");
            this.tableLeftButtons.Controls.Add(this.buttonProbeListAdd, 0, 0);
            this.tableLeftButtons.Controls.Add(this.buttonProbeListRemove, 1, 0);
            this.tableLeftButtons.Controls.Add(this.buttonProbeListUp, 2, 0);
            this.tableLeftButtons.Controls.Add(this.buttonProbeListDown, 3, 0);
            this.tableLeftButtons.Controls.Add(this.buttonProbeListFromTable, 4, 0);
            this.tableLeftButtons.Name = "tableLeftButtons";
            // 
            // buttonProbeListAdd
            // 
            resources.ApplyResources(this.buttonProbeListAdd, "buttonProbeListAdd");
            this.buttonProbeListAdd.ImageList = this.imageListProbeListButtons;
            this.buttonProbeListAdd.Name = "buttonProbeListAdd";
            this.toolTipButtons.SetToolTip(this.buttonProbeListAdd, resources.GetString("buttonProbeListAdd.ToolTip"));
            this.buttonProbeListAdd.UseVisualStyleBackColor = true;
            this.buttonProbeListAdd.Click += new System.EventHandler(this.buttonProbeListAdd_Click);
            // 
            // imageListProbeListButtons
            // 
            this.imageListProbeListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListProbeListButtons.ImageStream")));
            this.imageListProbeListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListProbeListButtons.Images.SetKeyName(0, "add");
            this.imageListProbeListButtons.Images.SetKeyName(1, "remove");
            this.imageListProbeListButtons.Images.SetKeyName(2, "up");
            this.imageListProbeListButtons.Images.SetKeyName(3, "down");
            this.imageListProbeListButtons.Images.SetKeyName(4, "sync");
            // 
            // buttonProbeListRemove
            // 
            resources.ApplyResources(this.buttonProbeListRemove, "buttonProbeListRemove");
            this.buttonProbeListRemove.ImageList = this.imageListProbeListButtons;
            this.buttonProbeListRemove.Name = "buttonProbeListRemove";
            this.toolTipButtons.SetToolTip(this.buttonProbeListRemove, resources.GetString("buttonProbeListRemove.ToolTip"));
            this.buttonProbeListRemove.UseVisualStyleBackColor = true;
            this.buttonProbeListRemove.Click += new System.EventHandler(this.buttonProbeListRemove_Click);
            // 
            // buttonProbeListUp
            // 
            resources.ApplyResources(this.buttonProbeListUp, "buttonProbeListUp");
            this.buttonProbeListUp.ImageList = this.imageListProbeListButtons;
            this.buttonProbeListUp.Name = "buttonProbeListUp";
            this.toolTipButtons.SetToolTip(this.buttonProbeListUp, resources.GetString("buttonProbeListUp.ToolTip"));
            this.buttonProbeListUp.UseVisualStyleBackColor = true;
            this.buttonProbeListUp.Click += new System.EventHandler(this.buttonProbeListUp_Click);
            // 
            // buttonProbeListDown
            // 
            resources.ApplyResources(this.buttonProbeListDown, "buttonProbeListDown");
            this.buttonProbeListDown.ImageList = this.imageListProbeListButtons;
            this.buttonProbeListDown.Name = "buttonProbeListDown";
            this.toolTipButtons.SetToolTip(this.buttonProbeListDown, resources.GetString("buttonProbeListDown.ToolTip"));
            this.buttonProbeListDown.UseVisualStyleBackColor = true;
            this.buttonProbeListDown.Click += new System.EventHandler(this.buttonProbeListDown_Click);
            // 
            // buttonProbeListFromTable
            // 
            resources.ApplyResources(this.buttonProbeListFromTable, "buttonProbeListFromTable");
            this.buttonProbeListFromTable.ImageList = this.imageListProbeListButtons;
            this.buttonProbeListFromTable.Name = "buttonProbeListFromTable";
            this.toolTipButtons.SetToolTip(this.buttonProbeListFromTable, resources.GetString("buttonProbeListFromTable.ToolTip"));
            this.buttonProbeListFromTable.UseVisualStyleBackColor = true;
            this.buttonProbeListFromTable.Click += new System.EventHandler(this.buttonProbeListFromTable_Click);
            // 
            // MainUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.MinimumSize = new System.Drawing.Size(1231, 827);
            this.Name = "MainUserControl";
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableButtons.ResumeLayout(false);
            this.tableButtons.PerformLayout();
            this.tableProcessDropStatus.ResumeLayout(false);
            this.tableProcessDropStatus.PerformLayout();
            this.tableProcessPlacingProbesStatus.ResumeLayout(false);
            this.tableProcessBurningStatus.ResumeLayout(false);
            this.tableProcessBurningStatus.PerformLayout();
            this.tableTestResult.ResumeLayout(false);
            this.tableTestResult.PerformLayout();
            this.tableCarousel.ResumeLayout(false);
            this.panelCarousel.ResumeLayout(false);
            this.panelPicture.ResumeLayout(false);
            this.tablePicture.ResumeLayout(false);
            this.tablePicture.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPicture)).EndInit();
            this.tableStatus.ResumeLayout(false);
            this.tableStatus.PerformLayout();
            this.tableLeft.ResumeLayout(false);
            this.tableLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProbes)).EndInit();
            this.tableLeftButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created in InitializeComponent and referenced by the handlers and GUI_ refresh
        /// methods above.
        /// </summary>
        private System.Windows.Forms.ImageList panelImageList;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.DataGridView gridProbes;
        private System.Windows.Forms.TableLayoutPanel tableCarousel;
        private System.Windows.Forms.Label labelState;
        private CarouselControl carouselControl;
        private System.Windows.Forms.TableLayoutPanel tableButtons;
        private System.Windows.Forms.Button buttonStateBurning;
        private System.Windows.Forms.Button buttonStateDrop;
        private System.Windows.Forms.Panel panelCarousel;
        private System.Windows.Forms.Button buttonRotateTop;
        private System.Windows.Forms.Button buttonRotateBottom;
        private System.Windows.Forms.TableLayoutPanel tableLeft;
        private System.Windows.Forms.TableLayoutPanel tableLeftButtons;
        private System.Windows.Forms.Button buttonProbeListAdd;
        private System.Windows.Forms.ImageList imageListProbeListButtons;
        private System.Windows.Forms.Button buttonProbeListRemove;
        private System.Windows.Forms.Button buttonProbeListUp;
        private System.Windows.Forms.Button buttonProbeListDown;
        private System.Windows.Forms.Button buttonStatePlacingProbes;
        private System.Windows.Forms.Button buttonTerminateBurning;
        private System.Windows.Forms.TableLayoutPanel tableProcessBurningStatus;
        private System.Windows.Forms.Label labelBurnState;
        private System.Windows.Forms.ProgressBar progressBarBurnProcess;
        private System.Windows.Forms.TableLayoutPanel tableProcessPlacingProbesStatus;
        private System.Windows.Forms.Button buttonTerminatePlacingProbes;
        private System.Windows.Forms.Button buttonPlacingNext;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Button buttonProbeListFromTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.TableLayoutPanel tableProcessDropStatus;
        private System.Windows.Forms.Button buttonTerminateDrop;
        private System.Windows.Forms.Label labelDropState;
        private System.Windows.Forms.ProgressBar progressBarDropProcess;
        private System.Windows.Forms.TableLayoutPanel tableTestResult;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelTestsDone;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelTestFail;
        private System.Windows.Forms.TableLayoutPanel tableStatus;
        private System.Windows.Forms.Button buttonFixError;
        private System.Windows.Forms.ToolTip toolTipButtons;
        private System.Windows.Forms.Button buttonSetAllElectrodesPlaced;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Button buttonCamera;
        private System.Windows.Forms.Panel panelPicture;
        private System.Windows.Forms.TableLayoutPanel tablePicture;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxPicture;

        #endregion
    }
}
