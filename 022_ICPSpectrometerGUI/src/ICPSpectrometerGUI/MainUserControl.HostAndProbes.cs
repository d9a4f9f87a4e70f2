/*
 * Connects the spectrometer plugin to its host. It answers the host's lifecycle and measurement
 * callbacks, moves the mirror before the dark-signal and exposition steps, and writes method data
 * and plots into the spectrum. It also records each finished parallel in the host probe table and
 * loads and saves the configuration. Finally, it switches module pages and keeps the probe grid in
 * step with probeList. ATOM_Event_SupportPlugin dispatches numeric codes to the On* handlers:
 * OnExpositionStart saves and disables host automation, and OnExpositionFinish restores it and
 * calls OnRequestedExpositionFinishSuccessully to choose the next step. Shared state includes
 * measurementRequested, atomAutomationMode, probeList and isEditOfProbesGridAllowed, and grid row
 * i always mirrors probeList[i].
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using AtomPluginNet;
using AuxiliaryStuffNet;
using AtomNET;
using HardwareDevice_ICP;
using Stuff;

namespace ICPSpectrometerGUI
{
    /// <summary>
    /// Главный плагин ICP-OES-AES.
    /// </summary>
    public partial class MainUserControl : AtomPluginNetBaseClass,
                                           IMeasurementEventReceiverNet
    {
        /// <summary>
        /// Закрытие плагина.
        /// </summary>
        public override void ATOM_PluginUnload()
        {
            // statusRequester is told to finish before window positions and the configuration are
            // written, so unloading proceeds without it.
            if (statusRequester != null)
            {
                statusRequester.FinishAskAndGo();
            }

            // Both form positions are copied into config first, so the single Config_Save call
            // below persists them together with everything else.
            FormPlasmaControl_SavePositionToConfig();
            FormAutoSampler_SavePositionToConfig();

            Config_Save();
        }

        /// <summary>
        /// Оповещение о событиях формы.
        /// </summary>
        public override bool ATOM_Event_Window(ulong code, IntPtr pv)
        {
            // Every window event is accepted unconditionally.
            return true;
        }

        /// <summary>
        /// Оповещение о событиях работы плагина.
        /// </summary>
        public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
        {
            // Code 82 is handled before the "opened at least once" check, so autorun still works
            // for a plugin the user has never shown.
            switch (code)
            {
                case 82: // Плагин с данным именем запрашивает права на автозапуск.
                    // pluginAutorunWasMade keeps MAIN_StartPlugin to at most one call for this
                    // instance, even if the host asks repeatedly.
                    if (!pluginAutorunWasMade)
                    {
                        pluginAutorunWasMade = true;
                        middleMan.MAIN_StartPlugin(internalName);
                    }
                    return true;
            }

            // Until ATOM_Plugin_VisibleChanged has run once, measurement notifications are
            // acknowledged with true but otherwise ignored.
            if (!pluginWasOpenedAtLeastOnce) { return true; }

            switch (code)
            {
                case 120: // До начала процедуры измерения тёмного фона.
                    // When mirror preparation fails, true is written into the host-supplied
                    // pointer (if there is one) before returning; on success nothing is written.
                    if (!OnDarkSignalIsAboutTake())
                    {
                        if (pv != IntPtr.Zero)
                        { MiddleMan.Stuff_FillPointerFromBOOL(pv, true); }
                        return true;
                    }
                    break;
                case 121: // По завершению измерения тёмного фона.
                    OnDarkSignalIsFinished();
                    break;
                case 76: // До начала процедуры фактического измерения сигнала.
                    // Same pattern as code 120: a failed mirror preparation writes true into pv
                    // when the pointer is non-null.
                    if (!OnExpositionIsAboutStart())
                    {
                        if (pv != IntPtr.Zero)
                        { MiddleMan.Stuff_FillPointerFromBOOL(pv, true); }
                        return true;
                    }
                    break;
                case 80: // Измерение прервано до старта.
                    OnExpositionCanceledBeforeStart();
                    break;
                case 81: // Измеренный сигнал начал читаться с сенсора.
                    OnExpositionStart();
                    break;
                case 98: // Измеренный сигнал только начал сохраняться.
                    OnExpositionFinishing();
                    break;
                case 92: // После прекращения чтения измеренного сигнала с сенсора.
                    // Here pv carries a value rather than a pointer: zero means the read completed
                    // (false), and any non-zero value, e.g. 1, marks the read as interrupted.
                    Int64 handler = pv.ToInt64();
                    bool read_is_interrupted = handler != 0;
                    OnExpositionFinish(read_is_interrupted);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Runs before the dark signal is taken. With the mirror option off it succeeds without
        /// touching the device; otherwise it sends the mirror to its zero search and blocks until
        /// the move finishes. Returns false after showing an error if the device is missing, the
        /// command fails or the wait fails.
        /// </summary>
        bool OnDarkSignalIsAboutTake()
        {
            if (!serviceSettings.Mirror_ShouldUseMirrorForDarkSignalMeasurement)
            {
                return true;
            }

            if (icpDevice == null)
            {
                MyMessageBox.ShowError("Устройство не проинициализировано" +
                                       " и не может быть использовано для команд.",
                                       "Отмена измерения сигнала");
                return false;
            }

            // This 0 is passed to the wait as its target, so the wait expects Mirror.Position to
            // read 0 after the zero search.
            ushort current_mirror_speed = 0;

            if (!SetMirrorFindZeroNowWrapper())
            {
                MyMessageBox.ShowError("Не удалось отправить зеркало в требуему позицию.",
                                       "Отмена измерения сигнала");
                return false;
            }

            if (!WaitForMirrorMovementToFinishIfNeeded(current_mirror_speed))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The result of the mirror preparation is ignored here; failures reach the user only
        /// through the message boxes shown inside it.
        /// </summary>
        void OnDarkSignalIsFinished()
        {
            if (!serviceSettings.Mirror_ShouldUseMirrorForDarkSignalMeasurement)
            {
                return;
            }

            // Возвращается в позицию для фактического сигнала и дожидается окончания установки.
            PrepareMirrorPositionForMeasurementAndWaitIfNeeded();
        }

        /// <summary>
        /// Sends the mirror to the position stored in the current method and waits for it. Both the
        /// dark-signal end and the exposition start use it, so the mirror is in measuring position
        /// before the real signal is read.
        /// </summary>
        private bool PrepareMirrorPositionForMeasurementAndWaitIfNeeded()
        {
            if (icpDevice == null)
            {
                MyMessageBox.ShowError("Устройство не проинициализировано" +
                                       " и не может быть использовано для команд.",
                                       "Отмена измерения сигнала");
                return false;
            }

            // An invalid current method stops preparation with false before any device command is
            // sent.
            if (!IsCurrentMethodValid()) { return false; }

            // The axial or radial step count is chosen by MirrorUseAxial and serves both as the
            // command argument and as the target the wait compares against; e.g. axial with 1200
            // steps sends 1200 and waits for position 1200.
            ushort current_mirror_speed = (ushort)(currentMethod.MirrorUseAxial 
                                                   ? currentMethod.MirrorPositionStepsAxial
                                                   : currentMethod.MirrorPositionStepsRadial);

            if (!SetMirrorPositionNowWrapper(current_mirror_speed))
            {
                MyMessageBox.ShowError("Не удалось отправить зеркало в требуему позицию.",
                                       "Отмена измерения сигнала");
                return false;
            }

            if (!WaitForMirrorMovementToFinishIfNeeded(current_mirror_speed))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Without a known device status the mirror state cannot be verified, so the measurement is
        /// refused rather than started blindly.
        /// </summary>
        internal bool WaitForMirrorMovementToFinishIfNeeded(ushort target_position)
        {
            if (deviceCurrentStatus == null ||
                deviceCurrentStatus.Mirror == null)
            {
                MyMessageBox.ShowError(
                    "Состояние устройства не определёно." +
                    "\n\n" +
                    "Невозможно использовать корректный калибровочный спектр." +
                    "\n\n" +
                    "Запуск измерения будет отменён.");
                return false;
            }

            // The modal wait is skipped only when the mirror is ready and already at the target;
            // e.g. ready at 1200 with target 1200 returns at once, while position 1199 or a busy
            // mirror opens the dialog.
            if (!deviceCurrentStatus.Mirror.IsReadyForCommands ||
                 deviceCurrentStatus.Mirror.Position != target_position)
            {
                // currentMovingForm holds the dialog only while it is shown; it is cleared after
                // Dispose so no disposed form stays referenced.
                currentMovingForm = new MovingForm(target_position);
                currentMovingForm.ShowDialog();
                // Result is read before Dispose; a null result counts as failure just like an
                // unsuccessful one.
                MovingFormBackgroundWorkerResult res = currentMovingForm.Result;
                currentMovingForm.Dispose();
                currentMovingForm = null;
                if (res == null || !res.Successful)
                {
                    MyMessageBox.ShowError("Ошибка при ожидании установки положения зеркала.",
                                           "Запуск измерения будет отменён.");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Запрос на закрытие ICP.
        /// </summary>
        /// <returns>Всегда true.</returns>
        public override bool ATOM_FormClosing()
        {
            // Closing is never vetoed by this plugin.
            return true;
        }

        /// <summary>
        /// Получает данные об иконке.
        /// </summary>
        /// <param name="image">Иконка.</param>
        /// <param name="resource_id">Индекс в списке ресурсов.
        /// Если отрицательный, то в качестве идентификатора иконки программа
        /// принимает переменную image.</param>
        /// <param name="tooltip">Всплывающая подсказка.</param>
        /// <returns>True, если есть кнопка, которую можно добавить на панель переходов.</returns>
        public override bool ATOM_Plugin_GetPanelButton(out Image image,
                                                        out int resource_id,
                                                        out string tooltip)
        {
            image = ICPSpectrometerGUI.Properties.Resources.AtomButtonImage;
            // The button bar ID is stored as a resource string and converted here; Convert.ToInt32
            // throws if that string is not a whole number.
            resource_id = Convert.ToInt32(ICPSpectrometerGUI.Properties.Resources.AtomButtonBarID);
            tooltip = panelAtomTooltip;
            return true;
        }

        /// <summary>
        /// Изменение доступности плагина.
        /// </summary>
        /// <param name="visible">Видимость плагина.</param>
        public override void ATOM_Plugin_VisibleChanged(bool visible)
        {
            // The first visibility change, in either direction, also enables measurement-event
            // handling in ATOM_Event_SupportPlugin.
            pluginIsVisible = visible;
            pluginWasOpenedAtLeastOnce = true;
        }

        /// <summary>
        /// Куда ставить эту программную кнопку?
        /// </summary>
        /// <returns></returns>
        public override AtomPluginNet.AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
        {
            return AtomPluginNet.AtomIconToolbarCategory.Device;
        }

        /// <summary>
        /// Иконка плагина, которая будет располагаться на панели кнопок среди других плагинов.
        /// </summary>
        public override Image ATOM_Icon_GetIcon()
        {
            return ICPSpectrometerGUI.Properties.Resources.AtomButtonImage;
        }

        /// <summary>
        /// Текст всплывающей подсказки на кнопке панели переходов.
        /// </summary>
        public override string ATOM_Icon_GetTooltip()
        {
            return panelAtomTooltip;
        }

        /// <summary>
        /// Событие загрузки плагина.
        /// </summary>
        private void MainUserControl_Load(object sender, EventArgs e)
        {
   
            // In the designer the load handler stops immediately; at run time nothing further is
            // done here either.
            if (DesignMode)
            {
                return;
            }
        }

        #region Config

        /// <summary>
        /// Конфигурация.
        /// </summary>
        private void Config_Initialization()
        {
            // config gets a default instance before the file is read, so later code has an object
            // even when the file is missing or fails to load.
            config = new Config();

            // Файл конфигурации должен считываться как можно раньше, чтобы другие функции 
            // могли использовать значения полей уже там.
            string config_file_name = Config_FindFullPath();
            // A missing file is created by saving the defaults, so the next start finds one.
            if (File.Exists(config_file_name))
            {
                try
                {
                    config.LoadFromFile(config_file_name);
                }
                catch (Exception exc)
                {
                    MyMessageBox.ShowError("Не удалось загрузить файл конфигурации:"
                                            + "\n" + config_file_name
                                            + "\n\n" + "Ошибка:" + "\n" + exc.Message);
                    // After a failed load the file is overwritten with whatever config holds at
                    // that point, replacing the unreadable file.
                    Config_Save();
                }
            }
            else
            {
                Config_Save();
            }
        }
        
        /// <summary>
        /// Конфигурация.
        /// </summary>
        private void Config_Save()
        {
            // Without a configuration object there is nothing to save and the call is a no-op.
            if (config == null)
            {
                return;
            }

            string cfg_file = Config_FindFullPath();

            try
            {
                config.SaveToFile(cfg_file);
            }
            catch (Exception exc)
            {
                // Save errors are shown to the user and swallowed, so unloading continues even if
                // the file cannot be written.
                MyMessageBox.ShowError("Не удалось сохранить файл конфигурации:"
                                        + "\n" + cfg_file
                                        + "\n\n" + "Ошибка:" + "\n" + exc.Message);
            }
        }

        /// <summary>
        /// Конфигурация.
        /// </summary>
        private void ConfigToGUI()
        {
            if (config == null)
            {
                return;
            }

            // Блокируем графический интерфейс на время обработки.
            this.SuspendLayout();
            try
            {

            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Конфигурация.
        /// </summary>
        private void Config_OnChanged()
        {
            // The file is written first, then the view is refreshed from config and the rest of
            // the interface.
            Config_Save();
            ConfigToGUI();
            GUI_UpdateAll();
        }

        /// <summary>
        /// Конфигурация.
        /// </summary>
        private static string Config_FindFullPath()
        {
            // Configuration lives next to the executable, under the fixed name in
            // PATH_FILE_OPTIONS_XML.
            return Path.Combine(FindFullExePath(),
                                PATH_FILE_OPTIONS_XML);
        }

        /// <summary>
        /// Service settings use the same executable directory with their own file name.
        /// </summary>
        private static string ServiceSettingsFile_FindFullPath()
        {
            return Path.Combine(FindFullExePath(),
                                PATH_FILE_SERVICESETTINGS_XML);
        }

        private static string FindFullExePath()
        { 
            // Application.StartupPath is normalised to an absolute path so Path.Combine yields a
            // full file path.
            return Path.GetFullPath(Application.StartupPath);
        }

        #endregion Config

        #region GUI

        /// <summary>
        /// Обновление интерфейса.
        /// </summary>
        private void GUI_UpdatePanelTooltip()
        {
        }

        /// <summary>
        /// Current plasma time does not depend on config, but the totals do; a missing config shows
        /// "-" in those labels.
        /// </summary>
        private void GUI_UpdateStatistics()
        {
            labelServiceSettingsStatistics_PlasmaWorkingTime_Current.Text
                = _GUI_FormatStatisticsTimeSpan(Statistics_PlasmaWorkingTime_Current);

            labelServiceSettingsStatistics_PlasmaWorkingTime_Total.Text
                = (config == null)
                  ? "-"
                  : _GUI_FormatStatisticsTimeSpan(config.Statistics_PlasmaWorkingTime_Total);

            labelServiceSettingsStatistics_PlasmaStarts_Total.Text
                = (config == null)
                  ? "-"
                  : config.Statistics_PlasmaStarts_Total.ToString();

            labelServiceSettingsStatistics_PlasmaStarts_Successful.Text
                = (config == null)
                  ? "-"
                  : config.Statistics_PlasmaStarts_Successful.ToString();
        }

        /// <summary>
        /// Hours come from TotalHours truncated to int, so they are not capped at 24; e.g. 1 day 2
        /// h 3 m 4 s gives "26 ч. 03 м. 04 с.".
        /// </summary>
        private string _GUI_FormatStatisticsTimeSpan(TimeSpan span)
        {
            return string.Format("{0} ч. {1:00} м. {2:00} с.",
                                  (int)span.TotalHours,
                                  span.Minutes,
                                  span.Seconds);
        }

        /// <summary>
        /// Layout is suspended around all the section updates, so the control lays out once after
        /// they all finish.
        /// </summary>
        private void GUI_UpdateAll()
        {
            this.SuspendLayout();

            GUI_UpdatePanelTooltip();

            GUI_UpdateMethod();

            GUI_UpdateAnalysis();

            GUI_UpdateStatistics();

            GUI_UpdateMirrorView();

            GUI_UpdateAutosamplerButton();

            this.ResumeLayout();
        }

        #endregion GUI

        /// <summary>
        /// ATOM оповещает всех подписавшихся плагинов о том, что измерение начинает проводиться.
        /// </summary>
        protected void OnExpositionStart()
        {
            // The start time and in-progress flag are set first, so the GUI refresh at the end
            // already sees the running exposition.
            DateTime dt = DateTime.Now;

            isExpositionInProgress = true;
            expositionStartedTime = dt;

            // Host automation is turned off only for measurements this plugin requested; the saved
            // mode is restored in OnExpositionFinish or OnExpositionCanceledBeforeStart.
            if (measurementRequested)
            {
                AtomAutomationMode_TurnOff();
            }

            // The plot collector is told a measurement starts, so it can gather plots that
            // OnExpositionFinishing later saves and clears.
            if (icpPlotCollector != null)
            {
                icpPlotCollector.MeasurementStarts();
            }

            GUI_UpdateAll();
        }

        /// <summary>
        /// Дождаться начала измерения, давая тем самым другим плагинам возможность совершить нечто,
        /// которое должно быть сделано к началу измерения.
        /// </summary>
        protected bool OnExpositionIsAboutStart()
        {
            // The same mirror option as the dark-signal step decides whether the mirror is moved
            // before the exposition.
            if (!serviceSettings.Mirror_ShouldUseMirrorForDarkSignalMeasurement)
            { return true; }

            return PrepareMirrorPositionForMeasurementAndWaitIfNeeded();
        }

        /// <summary>
        /// Действия по останову, если процесс ATOM прибил сам по себе.
        /// </summary>
        protected void OnExpositionCanceledBeforeStart()
        {
            // Only a measurement this plugin requested is cleaned up: the request flag is cleared,
            // host automation is restored, and the sequence pauses with a reason.
            if (measurementRequested)
            {
                measurementRequested = false;
                AtomAutomationMode_ReturnBack();
                Measurements_PauseByError("Измерение было прервано до старта");
            }
        }

        /// <summary>
        /// После окончания измерения.
        /// </summary>
        protected void OnExpositionFinishing()
        {
            // XML data and plots are saved in separate try blocks, so a failure in the first still
            // lets the plots be saved.
            try
            {
                DataToSpectrumSaver.SaveDataToSpectrumSPD(middleMan, currentMethod,
                                                          serviceSettings,
                                                          deviceCurrentStatus);
            }
            catch (Exception exc)
            {
                MyMessageBox.ShowException(exc,
                                            "Не удалось сохранить XML данные в спектр",
                                           "Ошибка при сохранении XML в спектр");
            }

            try
            {
                if (icpPlotCollector != null)
                {
                    // Plots are cleared only after a successful save; if saving throws, ClearPlots
                    // is skipped and the plots remain.
                    icpPlotCollector.SaveAllPlotsToSpectrumSPD(middleMan);
                    icpPlotCollector.ClearPlots();
                }
            }
            catch (Exception exc)
            {
                MyMessageBox.ShowException(exc,
                                            "Не удалось сохранить графики в спектр",
                                           "Ошибка при сохранении графиков в спектр");
            }
        }

        /// <summary>
        /// Действия по остановке измерения.
        /// </summary>
        /// <param name="read_interrupted">
        /// True, если ошибка в подключении устройства.
        /// </param>
        protected void OnExpositionFinish(Boolean read_interrupted)
        {
            // The in-progress flag is cleared for every finish, including measurements started
            // outside this plugin.
            isExpositionInProgress = false;

            if (measurementRequested)
            {
                // The request flag is cleared and automation restored before deciding between
                // pausing on error and continuing the sequence.
                measurementRequested = false;
                AtomAutomationMode_ReturnBack();

                if (read_interrupted)
                {
                    Measurements_PauseByError("Процесс измерения был прерван");
                }
                else
                {
                    OnRequestedExpositionFinishSuccessully();
                }
            }

            GUI_UpdateAll();
        }

        /// <summary>
        /// Данные успешно считаны с плагина во время проведения измерения.
        /// Определяем, нужно ли сохранять данные в ПО Атом и что еще делать дальше.
        /// </summary>
        protected void OnRequestedExpositionFinishSuccessully()
        {
            // Determines which plan probe the finished exposition belongs to, saves it to the host
            // table and decides the next step. Blank probes are counted but not saved. A probe
            // whose parallels are complete leads to the clean placement step; anything else starts
            // the next measurement.
            int? probe_index_for_save = WhatProbeShouldBeMeasuredNow();
            if (probe_index_for_save != null)
            {
                PlanProbe probe = probeList[probe_index_for_save.Value];

                // Холостая проба в ПО Атом не сохраняется.
                if (!probe.IsBlank)
                {
                    // The host probe is found or created by name, then the current spectrum is
                    // added to it; either failing pauses the sequence.
                    int atom_probe_id_for_save = PrepareProbeInTable(probe);

                    if (atom_probe_id_for_save == AtomNET.MiddleMan.IncorrectProbeID)
                    {
                        Measurements_PauseByError("Не удалось подготовить пробу для сохранения");
                        return;
                    }
                    else if (SaveToTable(atom_probe_id_for_save, probe) == AtomNET.MiddleMan.IncorrectDataItemID)
                    {
                        Measurements_PauseByError("Не удалось сохранить измерение в таблицу");
                        return;
                    }
                }
            }

            // Plasma is checked after saving, so a spectrum taken before the plasma went out is
            // still stored.
            if (!IsPlasmaWorking())
            {
                Measurements_PauseByError("Плазма погасла в ходе измерения!");
                return;
            }

            // A missing probe index pauses here, after the plasma check; in that case nothing was
            // saved above.
            if (probe_index_for_save == null)
            {
                Measurements_PauseByError("Не найдено текущее измерение");
                return;
            }

            // ParallelsDone is incremented only after the save, so SaveToTable labels the spectrum
            // with ParallelsDone + 1.
            probeList[probe_index_for_save.Value].ParallelsDone++;
            previousProbeMeasuredIndex = probe_index_for_save.Value;

            // Холостую пробу не нужно финишировать.
            if (probeList[probe_index_for_save.Value].IsBlank)
            {
                Measurements_StartNext();
                return;
            }

            // Example: with ParallelsCount 3, going from 2 to 3 done triggers clean placement,
            // while going from 1 to 2 falls through to the next measurement.
            if (probeList[probe_index_for_save.Value].ParallelsDone ==
                probeList[probe_index_for_save.Value].ParallelsCount)
            {
                Measurements_SetCleanPlacement();
                return;
            }

            Measurements_StartNext();
        }

        /// <summary>
        /// Сохранение измерения в таблицу проб Атома.
        /// </summary>
        /// <param name="atom_probe_id_for_save">Идентификатор пробы в Атом 
        /// (функция {@link #PrepareProbeInTable} 
        /// должна быть вызвана до этого метода!)</param>
        /// <param name="probe">Данные о пробе.</param>
        /// <returns>Идентификатор сохранённого измерения в таблице Атома.</returns>
        protected int SaveToTable(int atom_probe_id_for_save, PlanProbe probe)
        {
            // An invalid probe ID returns the invalid data-item ID without calling the host.
            if (atom_probe_id_for_save == AtomNET.MiddleMan.IncorrectProbeID)
            {
                return AtomNET.MiddleMan.IncorrectDataItemID;
            }

            // The comment records which parallel this is; for the first of three parallels
            // ParallelsDone is 0, giving "1 из 3".
            String comm = string.Format("{0} из {1}",
                                         probe.ParallelsDone + 1, probe.ParallelsCount);

            return middleMan.TABLE_AddCurrentSpectr(atom_probe_id_for_save, comm, true);
        }

        /// <summary>
        /// Ищет в Атом пробу с именем заданной пробы и, если такая
        /// найдена, то возвращает её идентификатор.
        /// Если проба не была найдена, то создаёт новую пробу,
        /// и возвращает её идентификатор.
        /// </summary>
        /// <returns>Идентификатор пробы Атома 
        /// или -1, если операция не увенчалась успехом.</returns>
        protected int PrepareProbeInTable(PlanProbe probe)
        {
            // Looks up the host probe by plan-probe name and creates one if none exists. Plan
            // probes with the same name therefore all save into the first matching host probe.
            if (probe == null) { return AtomNET.MiddleMan.IncorrectDataItemID; }
            
            string name = probe.Name;

            // Both branches below overwrite this -1, so the returned ID always comes from the
            // host.
            int rez = -1;

            // Ищем пробу по заданному имени.
            AtomNET.TProbe atom_probe
                = middleMan.DATAITEM_GetFirstProbeByName(name, true);

            // Если проба не была найдена, то создаём новую пробу.
            if (atom_probe == null)
            {
                rez = middleMan.TABLE_Add_Probe(name, true);
            }
            else
            {
                rez = atom_probe.ID;
            }

            return rez;
        }

        /// <summary>
        /// Приостанавливает автоматизированную подготовку.
        /// </summary>
        private void AtomAutomationMode_TurnOff()
        {
            // The current automation mode is remembered before switching it off, so
            // AtomAutomationMode_ReturnBack can restore exactly that mode.
            atomAutomationMode = middleMan.TABLE_Automation_Get();
            middleMan.TABLE_Automation_TurnOff();
        }

        /// <summary>
        /// Возвращает автоматизацию подготовки на место.
        /// </summary>
        private void AtomAutomationMode_ReturnBack()
        {
            // -1 marks "nothing saved". It is set again after restoring, so a second ReturnBack
            // call (e.g. a cancel followed by a finish) does nothing.
            if (atomAutomationMode != -1)
            {
                middleMan.TABLE_Automation_Set(atomAutomationMode);
                atomAutomationMode = -1;
            }
        }

        /// <summary>
        /// Закрытие плагина.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            // The host is asked to stop this plugin by its internal name instead of the control
            // closing itself.
            middleMan.MAIN_StopPlugin(internalName);
        }


        /// <summary>
        /// Создание устройства ICP.
        /// </summary>
        private void CreateICPDevice()
        {
            try
            {
                // The device wraps the host's device pointer. If construction throws, icpDevice
                // stays null, which the mirror routines check before sending commands.
                icpDevice = new ICPDevice(middleMan.Helper_GetDeviceIntPtr());
            }
            catch (Exception exc)
            {
                icpDevice = null;
                MyMessageBox.ShowException(exc);
            }
        }
        
        /// <summary>
        /// Освобождение устройства ICP.
        /// </summary>
        private void ReleaseICPDevice()
        {
            try
            {
                if (icpDevice != null)
                {
                    // The reference is cleared even when Dispose throws; that exception is
                    // swallowed, so release never propagates an error.
                    icpDevice.Dispose();
                    icpDevice = null;
                }
            }
            catch (Exception)
            {
                icpDevice = null;
            }
        }

        private void buttonWebCamera_Click(object sender, EventArgs e)
        {
            ShowWebCamera();  
        }
        
        /// <summary>
        /// Окно с веб-камерой.
        /// </summary>
        private void ShowWebCamera()
        { 
            // The web camera is a separate host plugin, started by its inner name.
            middleMan.MAIN_StartPlugin(WebCamera_Plugin_InnerName);
        }

        #region Pages buttons and page setting

        private void buttonPageMethod_Click(object sender, EventArgs e)
        {
            SetModulePage(TModulePage.Method);
        }

        private void buttonPageAnalysis_Click(object sender, EventArgs e)
        {
            SetModulePage(TModulePage.Analysis);
        }

        /// <summary>
        /// Установить открытую страницу плагина.
        /// </summary>
        /// <param name="page">Новый номер открытой страницы.</param>
        private void SetModulePage(TModulePage page)
        {
            // Every menu button is first reset to the menu colour for normal, hover and pressed
            // states; then only the button for the chosen page gets the active colour.
            modulePage = page;

            // Настройки цветов
            Color bcMenu = Color.FromArgb(45, 87, 162);
            Color bcActive = Color.FromArgb(112, 173, 71);

            // Сброс цвета кнопок меню
            SetModulePage_SetButtonColor(buttonGoToPageMethod, bcMenu, bcMenu, bcMenu);
            SetModulePage_SetButtonColor(buttonGoToPageAnalysis, bcMenu, bcMenu, bcMenu);
            SetModulePage_SetButtonColor(buttonGoToPageServiceSettings, bcMenu, bcMenu, bcMenu);

            switch (page)
            {
                // Method and MethodEdit share buttonGoToPageMethod, and its caption switches
                // between "Метод" and "Редактор" to show which of the two is open.
                case TModulePage.Method:
                    GUI_UpdateMethod();
                    buttonGoToPageMethod.Text = "Метод";
                    SetModulePage_ActiveColor(buttonGoToPageMethod, tabPageMethod, bcActive);
                    break;
                case TModulePage.MethodEdit:
                    // The editor page corrects the current method before loading it into the
                    // controls, so the editor never shows uncorrected values.
                    CorrectCurrentMethod();
                    CurrentMethod_ToGUI();
                    GUI_UpdateMirrorView();
                    GUI_UpdateMethodButtons();
                    buttonGoToPageMethod.Text = "Редактор";
                    SetModulePage_ActiveColor(buttonGoToPageMethod, tabPageEditMethod, bcActive);
                    break;
                case TModulePage.ServiceSettings:
                    ServiceSettings_ToGUI(serviceSettings);
                    SetModulePage_ActiveColor(buttonGoToPageServiceSettings, tabPageServiceSettings, bcActive);
                    // The warning appears every time the service page is opened, after its values
                    // are already shown.
                    MyMessageBox.ShowWarning(
                        "Изменение сервисных настроек может привести" + "\n" +
                        "к серьёзному повреждению оборудования!" + "\n" +
                        "\n" +
                        "Доверьте изменение настроек сервисному инженеру." + "\n" +
                        "Для более подробной информации обратитесь к руководству пользователя.",
                        "Изменение сервисных настроек");
                    break;
                case TModulePage.Analysis:
                    GUI_UpdateAnalysis();
                    SetModulePage_ActiveColor(buttonGoToPageAnalysis, tabPageAnalysis, bcActive);
                    TryToApplyMirrorViewFromMethodSilently();  
                    // The autosampler window is offered on the analysis page only when the
                    // autosampler is enabled.
                    if (Autosampler_IsEnabled)
                    {
                        FormAutosampler_ShowIfFirstTime();
                    }
                    break;
            }
        }
        
        private void SetModulePage_ActiveColor(
            Button button, TabPage tabpage,
            Color active_color)
        {
            SetModulePage_SetButtonColor(button,
                active_color,
                active_color,
                active_color);

            // The page title comes from the tab page's Tag; a Tag that is not a string yields null
            // here.
            tabControlMain.SelectedTab = tabpage;
            labelPageTitle.Text = tabpage.Tag as string;
        }

        /// <summary>
        /// The same colour is usually passed for all three states, so the button does not change
        /// colour on hover or click.
        /// </summary>
        private static void SetModulePage_SetButtonColor(Button button,
                                                              Color color, Color over, Color down)
        {
            button.BackColor = color;
            button.FlatAppearance.MouseOverBackColor = over;
            button.FlatAppearance.MouseDownBackColor = down;
        }

        #endregion Pages buttons and page setting

        #region Method editor

        #region Probes editor

        private void buttonProbesAdd_Click(object sender, EventArgs e)
        {
            // The list is capped at 128 probes, the same limit GUI_UpdateEditButtons uses to
            // disable the add buttons.
            if (probeList.Count + 1 > 128)
            {
                return;
            }
            
            ResetGridEditModeTrick();

            PlanProbe probe = CreateDefaultPlanProbe();
            
            int added_row_index;
            if (gridProbes.CurrentRow == null)
            {
                probeList.Add(probe);
                added_row_index = probeList.Count - 1;
            }
            else
            {
                // The new probe goes right after the current row; e.g. current row 2 puts it at
                // index 3. With no current row it is appended.
                added_row_index = gridProbes.CurrentRow.Index + 1;
                probeList.Insert(added_row_index, probe);
            }

            GUI_UpdateGridProbesView();

            // If the name column is visible, the new row's name cell is focused and opened for
            // editing at once.
            if (ColumnName.Visible)
            {
                gridProbes.CurrentCell = gridProbes.Rows[added_row_index].Cells[ColumnName.Index];
                gridProbes.BeginEdit(true);
            }
        }

        private void buttonProbesAddBlank_Click(object sender, EventArgs e)
        {
            if (probeList.Count + 1 > 128)
            {
                return;
            }

            ResetGridEditModeTrick();

            PlanProbe probe = CreateDefaultPlanProbe();
            // A blank probe gets the fixed blank name and a single parallel, regardless of the
            // defaults from CreateDefaultPlanProbe.
            probe.IsBlank = true;
            probe.Name = BlankProbeName;
            probe.ParallelsCount = 1;

            int added_row_index;

            if (gridProbes.CurrentRow == null)
            {
                probeList.Add(probe);
                added_row_index = probeList.Count - 1;
            }
            else
            {
                // Unlike a normal probe, a blank probe is inserted at the current row's index,
                // before it; e.g. current row 2 becomes row 3.
                added_row_index = gridProbes.CurrentRow.Index;
                probeList.Insert(added_row_index, probe);
            }

            GUI_UpdateGridProbesView();
        }

        private PlanProbe CreateDefaultPlanProbe()
        {
            return new PlanProbe("Новая проба", 3);
        }
        
        private void gridProbes_DataError(object sender,
            DataGridViewDataErrorEventArgs e)
        {
            // Only the first data error is reported; once IgnoreDataErrors is set, later errors
            // return silently while it stays set.
            if (IgnoreDataErrors) { return; }
            MyMessageBox.ShowError("Внимание, произошла критическая ошибка работы с таблицей"
                                     + "\n" + 
                                     "необходимо сохранить данные, закрыть Атом и сообщить подробности разработчику."
                                     + "\n" + "\n" + 
                                     "Техническое описание ошибки:" 
                                     + "\n" + 
                                     e.Exception.Message,
                                     "Критическая ошибка работы с таблицей");
            IgnoreDataErrors = true;
        }

        private void gridProbes_SelectionChanged(object sender, EventArgs e)
        {
            if (gridProbes_SelectionChanged_Suppressed)
            {
                return;
            }

            // During a running measurement (neither stopped nor paused) any selection is cleared,
            // so rows cannot be picked for editing.
            if (!measurementHelper.IsStoppedOrPaused)
            {
                gridProbes.ClearSelection();
            }

            GUI_UpdateEditButtons();
            Autosampler_CopySelectionToField();
        }

        private void gridProbes_CellValueChanged(object sender, 
            DataGridViewCellEventArgs e)
        {
            // The suppression flag is raised while GUI_UpdateGridProbes writes cells, so
            // programmatic updates do not flow back into probeList.
            if (gridProbes_CellValueChanged_Suppressed)
            {
                return;
            }

            if (!isEditOfProbesGridAllowed)
            {
                return;
            }
            
            // Header cells report a negative row index and are ignored.
            if (e.RowIndex < 0) { return; }
            

            DataGridViewCell cell = gridProbes.Rows[e.RowIndex].Cells[e.ColumnIndex];
            PlanProbe probe = probeList[e.RowIndex];
            if (probe == null) { return; }

            // The index column is display-only and is never written back to the probe.
            if (e.ColumnIndex != ColumnIndex.Index)
            {
                // Число параллелей...
                if (e.ColumnIndex == ColumnParallelsCount.Index)
                {
                    string value = cell.Value as string;

                    int count;
                    // The text is normalised (comma to dot, trimmed) before parsing. Unparsable
                    // input leaves ParallelsCount unchanged; range checks happen in
                    // gridProbes_CellValidating.
                    if (!NumbersHelper.StringToInt(
                            GridHelper_PreprocessStringWithNumber(value),
                            out count))
                    {
                        return;
                    }
                    
                    probe.ParallelsCount = count;
                }
                else if (e.ColumnIndex == ColumnName.Index)
                {
                    string value = cell.Value as string;
                    probe.Name = value;
                }
            }

            Autosampler_UpdateField();
        }

        private void gridProbes_RowStateChanged(object sender, 
            DataGridViewRowStateChangedEventArgs e)
        {
            // While editing is disallowed, any row that becomes selected is deselected
            // immediately.
            if (!isEditOfProbesGridAllowed &&
                e.StateChanged == DataGridViewElementStates.Selected)
            {
                e.Row.Selected = false;
            }
        }

        private void gridProbes_CellValidating(object sender,
                                               DataGridViewCellValidatingEventArgs e)
        {
            if (!isEditOfProbesGridAllowed)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewCell cell
                = gridProbes.Rows[e.RowIndex].Cells[e.ColumnIndex];
            PlanProbe probe = probeList[e.RowIndex];
            if (probe == null) { return; }

            // The MinValue and MaxValue sentinels mean "no bound" to
            // GridHelper_GetDecimalWithChecks; only the parallels column narrows them.
            decimal temp_min = decimal.MinValue;
            decimal temp_max = decimal.MaxValue;

            // Число параллелей.
            if (e.ColumnIndex == ColumnParallelsCount.Index)
            {
                if (e.ColumnIndex == ColumnParallelsCount.Index)
                {
                    // Parallels must be whole numbers from 1 to 10000.
                    temp_min = 1;
                    temp_max = 10000;
                }

                string value = cell.Value as string;

                // Unchanged values skip validation: e.g. old "3" and new " 3 " normalise to equal
                // strings. A change such as "2,5" becomes "2.5" and fails the integer check.
                string new_val_str = GridHelper_PreprocessStringWithNumber(e.FormattedValue.ToString());
                // При прочих равных можно не делать дополнительные ручные проверки,
                // а просто сравнить строки (старое и новое значения),
                // но я не уверен про {@link value} насчёт запятых, пробелов и т. д...
                if (GridHelper_WasStringWithDecimalChanged(value, new_val_str))
                {
                    decimal new_val;
                    string error_message;
                    if (!GridHelper_GetDecimalWithChecks(
                            new_val_str,
                            true,
                            temp_min,
                            temp_max,
                            out new_val,
                            out error_message))
                    {
                        GridHelper_ErrorMessage(error_message);
                        // Cancel keeps the cell in edit mode after the warning, so the bad value
                        // is not committed.
                        e.Cancel = true;
                    }
                }
            }
        }

        // Синхронизация таблицы проб со списком проб.
        private void GUI_UpdateGridProbes()
        {
            // Raised for the whole sync, so cell writes below do not trigger
            // gridProbes_CellValueChanged.
            gridProbes_CellValueChanged_Suppressed = true;

            PlanProbeList probes = probeList;
            int my_probes_count = probes.Count;
            int grid_rows_count = gridProbes.Rows.Count;
           
            // Добавление отсутствующих строк в таблицу.
            if (grid_rows_count < my_probes_count)
            {
                // Missing rows are appended and surplus rows removed from the end, so afterwards
                // the grid has exactly one row per probe.
                int rows_to_add = my_probes_count - grid_rows_count;
                gridProbes.Rows.Add(rows_to_add);
            }

            if (grid_rows_count > my_probes_count)
            {
                int rows_to_remove = grid_rows_count - my_probes_count;
                for (int i = 0; i < rows_to_remove; i++)
                {
                    gridProbes.Rows.RemoveAt(gridProbes.Rows.Count - 1);
                }
            }

            for (int i = 0; i < probes.Count; i++)
            {
                PlanProbe probe = probes[i];

                // Каждая строка.
                DataGridViewRow row = gridProbes.Rows[i];
                DataGridViewCell cell_index = row.Cells[ColumnIndex.Index];
                DataGridViewCell cell_name = row.Cells[ColumnName.Index];
                DataGridViewCell cell_parallels_count = row.Cells[ColumnParallelsCount.Index];
                DataGridViewCell cell_parallels_done = row.Cells[ColumnParallelsDone.Index];

                // The index column shows 1-based positions; probe 0 appears as "1".
                cell_index.Value = (i + 1).ToString();
                
                // Blank probes always show BlankProbeName, whatever their stored Name holds.
                string real_name = probe.IsBlank ? BlankProbeName : probe.Name;
                cell_name.Value = real_name;
                
                cell_parallels_count.Value = probe.ParallelsCount.ToString();
                cell_parallels_done.Value = probe.ParallelsDone.ToString();
            }

            gridProbes_CellValueChanged_Suppressed = false;

            GUI_UpdateGridShowAndReadonly();
            GUI_UpdateEditButtons();
            GUI_UpdateEditMode();
        }

        private void GUI_UpdateEditButtons()
        {
            // Remove and move need a selection; add stays enabled while the list has fewer than
            // 128 probes.
            buttonProbesRemove.Enabled = gridProbes.SelectedRows.Count > 0;
            buttonProbesMoveUp.Enabled = gridProbes.SelectedRows.Count > 0;
            buttonProbesMoveDown.Enabled = gridProbes.SelectedRows.Count > 0;
            buttonProbesAdd.Enabled = probeList.Count < 128;
            buttonProbesAddBlank.Enabled = probeList.Count < 128;
        }

        // Перевод таблицы в должное состояние
        private void ProbesGrid_SetEditAllowed(bool edit_allowed)
        {
            // Repeated calls with the same value do nothing, avoiding needless commits and grid
            // rebuilds.
            if (isEditOfProbesGridAllowed == edit_allowed) { return; }
            isEditOfProbesGridAllowed = edit_allowed;

            // Отключение редактирования - коммитим изменения.
            if (!edit_allowed)
            {
                // When editing is switched off, any pending cell edit is committed and the dirty
                // mark cleared before the grid is rebuilt.
                gridProbes.CommitEdit(DataGridViewDataErrorContexts.Commit);
                gridProbes.NotifyCurrentCellDirty(false);
            }

            GUI_UpdateGridProbesView();
        }

        private void GenerateDefaultProbeList()
        {
            // Appends DefaultProbesList probes named "Проба №1", "Проба №2" and so on to the
            // existing list without clearing it.
            for (int i = 0; i < DefaultProbesList; i++)
            {
                PlanProbe probe = CreateDefaultPlanProbe();
                probe.Name = string.Format("Проба №{0}", (i + 1).ToString());

                probeList.Add(probe);
            }

            GUI_UpdateGridProbesView();
        }

        private void GUI_UpdateGridProbesView()
        {
            GUI_UpdateGridProbes();

            // Only the fully stopped state uses the plain view; a paused sequence still shows the
            // completed-parallels column and progress colours.
            if (measurementHelper.IsStopped)
            {
                GUI_UpdateProbes_InUsual();
                ColumnParallelsDone.Visible = false;
            }
            else
            {
                GUI_UpdateProbes_InMeasurements();
                ColumnParallelsDone.Visible = true;
            }

            Autosampler_UpdateField();
        }

        private void GUI_UpdateProbes_InUsual()
        {
            PlanProbeList probes = probeList;

            for (int i = 0; i < probes.Count; i++)
            {
                PlanProbe probe = probes[i];

                DataGridViewRow row = gridProbes.Rows[i];

                // Blank rows are light grey; other rows get their row default colours, which also
                // clears measurement highlighting left from earlier.
                if (probe.IsBlank)
                {
                    ColorGridRow(row, Color.LightGray, row.DefaultCellStyle.ForeColor);
                }
                else
                {
                    ColorGridRow(row, row.DefaultCellStyle.BackColor, row.DefaultCellStyle.ForeColor);
                }
            }
        }
        
        private void GUI_UpdateProbes_InMeasurements()
        {
            // Base colours are applied first, then overridden: completed probes turn green, and
            // the current probe turns dark blue with yellow text, winning over green because it is
            // applied last.
            GUI_UpdateProbes_InUsual();

            PlanProbeList probes = probeList;
            int? hit_probe_index = WhatProbeShouldBeMeasuredNow();

            for (int i = 0; i < probes.Count; i++)
            {
                PlanProbe probe = probes[i];

                DataGridViewRow row = gridProbes.Rows[i];

                if (probe.ParallelsDone >= probe.ParallelsCount)
                {
                    ColorGridRow(row, Color.Green, Color.White);
                }

                if (hit_probe_index != null && i == hit_probe_index.Value)
                {
                    ColorGridRow(row, Color.DarkBlue, Color.Yellow);
                    // The current probe is scrolled towards the centre of the grid during
                    // measurement.
                    EnsureVisibleRowInCenterIfPossible(gridProbes, i);
                }
            }
        }

        private static void EnsureVisibleRowInCenterIfPossible(DataGridView view, int rowToShow)
        {
            if (rowToShow > 0 && rowToShow >= view.RowCount)
            {
                return;
            }

            // Half the fully displayed rows is the offset; e.g. 10 visible rows and row 12 give
            // first row 7, while row 3 gives -2 and scrolls to the top.
            int displayed_rows_count_2 = view.DisplayedRowCount(false) / 2;
            
            int firstDisplayed = view.FirstDisplayedScrollingRowIndex;
            int firstDisplayed_new = rowToShow - displayed_rows_count_2;
            if (firstDisplayed_new < 0)
            {
                view.FirstDisplayedScrollingRowIndex = 0;
                return;
            }
            if (firstDisplayed_new >= view.RowCount)
            {
                view.FirstDisplayedScrollingRowIndex = rowToShow;
                return;
            }
            view.FirstDisplayedScrollingRowIndex = firstDisplayed_new;
        }

        private void ColorGrid(Color backcolor, Color forecolor)
        {
            foreach (DataGridViewRow row in gridProbes.Rows)
            {
                ColorGridRow(row, backcolor, forecolor);
            }
        }

        private void ColorGridRow(DataGridViewRow row, Color backcolor, Color forecolor)
        {
            // Colours go into each cell's own style, which overrides the row's default style.
            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.BackColor = backcolor;
                cell.Style.ForeColor = forecolor;
            }
        }

        private string GridHelper_PreprocessStringWithNumber(string str)
        {
            // Null or empty input becomes an empty string, which the validator reports as an empty
            // value.
            if (string.IsNullOrEmpty(str)) { return string.Empty; }
            // The comma is replaced before trimming; e.g. " ,5 " becomes ".5" and then "0.5"
            // through the leading-dot rule.
            string result = str.Replace(',', '.');
            result = result.Trim();
            if (result.Length > 0 && result[0] == '.') { result = "0" + result; }
            return result;
        }

        private bool GridHelper_WasStringWithDecimalChanged(string old_str, string new_str)
        {
            if (!string.IsNullOrEmpty(new_str))
            {
                // A non-empty new string is compared case-sensitively with the old one; a null old
                // value also counts as a change.
                if (string.Compare(old_str, new_str, false) != 0)
                {
                    return true;
                }
            }
            else
            {
                // An empty new string counts as a change only if the old one had content; both
                // empty means no change.
                if (!string.IsNullOrEmpty(old_str))
                {
                    return true;
                }
            }
            return false;
        }

        private bool GridHelper_GetDecimalWithChecks(string new_str,
                                                     bool must_be_integer, decimal min, decimal max,
                                                     out decimal new_val,
                                                     out string error_message)
        {
            // Checks run in order (empty, parse, integer, minimum, maximum) and the first failure
            // sets error_message and returns false.
            new_val = 0;
            if (string.IsNullOrWhiteSpace(new_str))
            {
                error_message = "Эта величина не может быть пустым значением";
                return false;
            }

            decimal new_val_tmp;
            if (!NumbersHelper.StringToDecimal(new_str, out new_val_tmp))
            {
                error_message = "Некорректное значение числа";
                return false;
            }

            // Math.Round(x) == x detects whole numbers; e.g. 2.5 rounds to 2 and is rejected,
            // while 3.0 passes.
            if (must_be_integer && Math.Round(new_val_tmp) != new_val_tmp)
            {
                error_message = "Значение должно быть целым числом";
                return false;
            }

            // A bound equal to the sentinel MinValue or MaxValue is skipped, so callers can leave
            // either end open.
            if (min != decimal.MinValue && new_val_tmp < min)
            {
                error_message = string.Format("Значение не может быть меньше {0}", min);
                return false;
            }

            if (max != decimal.MaxValue && new_val_tmp > max)
            {
                error_message = string.Format("Значение не может быть больше {0}", max);
                return false;
            }

            // On success error_message is empty.
            error_message = string.Empty;
            return true;
        }

        private void GridHelper_ErrorMessage(string error_message)
        {
            // The hint tells the user how to leave the rejected cell, since CellValidating keeps
            // it in edit mode.
            MyMessageBox.ShowWarning(
                error_message
                + "\n" + "\n" +
                "Введите новое значение либо отмените редактирование значения ячейки клавишей Esc.",
                    "Ошибка при заполнении численного поля");
        }

        private void buttonProbesRemove_Click(object sender, EventArgs e)
        {
            if (!isEditOfProbesGridAllowed)
            {
                return;
            }

            ResetGridEditModeTrick();

            // Подсчёт сколько выделено.
            int selected_count = 0;
            // Selected rows are counted from the grid itself, so the question names the exact
            // number about to be removed.
            foreach (DataGridViewRow row in gridProbes.Rows)
            {
                if (row.Selected) 
                { 
                    selected_count++;
                }
            }
            if (selected_count == 0) { return; }

            // Подтверждение на удаление элементов.
            if (DialogResult.Yes != MyMessageBox.AskQuestion(
                        MessageBoxButtons.YesNoCancel,
                        String.Format("Вы действительно хотите удалить {0} {1}?",
                                        selected_count,
                                        TextFormating.CardinalNumeral(selected_count, "пробу", "пробы", "проб")),
                        "Удаление выбранных проб из списка"))
            {
                return;
            }

            // Удаление выбранных элементов.
            for (int i = gridProbes.Rows.Count - 1; i >= 0; i--)
            {
                if (gridProbes.Rows[i].Selected)
                {
                    probeList.RemoveAt(i);
                }
            }
            // The grid is rebuilt from the shortened list, then the selection is cleared so no
            // stale rows stay selected.
            GUI_UpdateGridProbesView();
            gridProbes.ClearSelection();
            ResetGridEditModeTrick();
        }

        #endregion Probes editor

        #endregion Method editor
    }
}
