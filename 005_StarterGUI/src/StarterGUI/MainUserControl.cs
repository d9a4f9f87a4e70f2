/*
 * Runs automatic, repeated spectrum measurements as a plugin panel inside the host application.
 * The host calls the ATOM_* overrides, and the Start/Pause/Stop buttons change the state kept in
 * m_Timer. While a run is active, timerMain ticks every 50 ms. Each tick refreshes the GUI, may
 * switch to another open document, and asks m_Timer whether the next measurement is due; if so, it
 * starts one through middleMan. The host's exposition events come back through
 * ATOM_Event_SupportPlugin. After a good exposition the spectrum is saved into the table,
 * optionally exported and moved to the database, and the probe/parallel counters advance until the
 * plan is finished. Configuration is read from and written to ini/Starter.xml under the
 * application startup folder.
 */
using AtomNET;
using AuxiliaryStuffNet;
using Stuff;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace StarterGUI
{
	public class MainUserControl : AtomPluginNet.AtomPluginNetBaseClass
	{
		/// <summary>
		/// Compared against the raw pv value of WM_CODE_SET_COMMAND_DATA in ATOM_Event_Window; it
		/// starts a run only when m_Timer is stopped.
		/// </summary>
		protected const long PLUGIN_COMMAND_START_MEASUREMENTS = 1;

		protected static readonly string internalName = "Starter";
		protected static readonly string externalNameDefault = "Автоматический запуск измерений";

		protected static readonly string PATH_FILE_OPTIONS_XML = Path.Combine(
			"ini", "Starter.xml"
		);


		protected string externalName = externalNameDefault;
		/// <summary>
		/// Passed both to AtomDB_ExportParallel and to the Settings dialog, so export settings are
		/// stored under the internal name.
		/// </summary>
		protected readonly string ExportSettingsID = internalName;

		protected Config config = new Config();

		/// <summary>
		/// Returned by ATOM_Icon_GetTooltip; GUI_UpdatePanelTooltip replaces it and calls
		/// MAIN_RefreshGUI only when the text actually changes.
		/// </summary>
		private string panelAtomTooltip = string.Empty;

		/// <summary>
		/// -1 means no saved value. AtomAutomationMode_TurnOff stores the host's automation setting
		/// here, and AtomAutomationMode_ReturnBack restores it and resets the field to -1, so a
		/// second restore does nothing.
		/// </summary>
		protected int atomAutomationMode = -1;

		private DateTime expositionStartedTime = DateTime.MinValue;

		private MiddleMan middleMan;
		/// <summary>
		/// Until the first ATOM_Plugin_VisibleChanged call this stays false, and
		/// ATOM_Event_SupportPlugin then ignores every event, including the exposition ones.
		/// </summary>
		private bool pluginIsVisible;
		private bool pluginWasOpenedAtLeastOnce;

		/// <summary>
		/// Selects the paused status text in GUI_UpdateProgress. It is set when an interrupted read
		/// or a cancelled prompt pauses the run, and cleared by the Start and unpause paths.
		/// </summary>
		private bool pausedByReadInterruption;

		/// <summary>
		/// Holds the stopped/paused state, the interval and the next start time; every
		/// Stopped/Paused check in this class reads it.
		/// </summary>
		private MeasurementTimer m_Timer = new MeasurementTimer();
		/// <summary>
		/// Re-entry guard for timerMain_Tick. CheckTimer can show a modal MessageBox, whose message
		/// loop keeps delivering timer ticks; without this flag a second CheckTimer could start
		/// while the first is still waiting.
		/// </summary>
		private volatile bool isCurrentlyCheckingTimer;
		/// <summary>
		/// True between SP_CODE_START_EXPOSITION and the end of OnExpositionFinish; CheckTimer will
		/// not start a measurement while it is set.
		/// </summary>
		private bool isExpositionInProgress;

		private ProbeList probeList = new ProbeList();
		/// <summary>
		/// Zero-based position in probeList, used only when Mode_UseProbeList is on.
		/// </summary>
		private int modeProbes_CurrentProbeIndex;
		private int modeProbes_CurrentParallelIndex;

		/// <summary>
		/// Zero-based counters for simple mode; the probe index only grows when
		/// ModeSimple_AutoDivideToProbes splits parallels into probes.
		/// </summary>
		private int modeSimple_CurrentProbeIndex;
		private int modeSimple_CurrentParallelIndex;
		/// <summary>
		/// Empty means PrepareProbeNameForTable will generate a new name; MoveToNextParallel clears
		/// it when simple mode moves to the next probe.
		/// </summary>
		private string modeSimple_CurrentProbeName = string.Empty;

		/// <summary>
		/// Successful measurements since the last document switch; reset by Start and by a
		/// successful switch in ChangeDocumentIfNeeded.
		/// </summary>
		private int documentChanging_MeasurementsDone;

		protected MyExceptionManager myExceptionManager = new MyExceptionManager();


		/// <summary>
		/// Used only to send PBM_SETSTATE to the two progress bars, switching them between the
		/// normal and paused bar states.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage", SetLastError = true)]
		static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);


		/// <summary>
		/// The ThreadException handler added here is static, so the matching removal in
		/// ATOM_PluginUnload detaches the same handler.
		/// </summary>
		public MainUserControl()
		{
			externalName = ATOM_Plugin_GetExternalName();
			panelAtomTooltip = externalName;

			InitializeComponent();

			this.AtomModuleAutoSizeHorizontally = false;
			this.AtomModuleAutoSizeVertically = true;

			Application.ThreadException += new ThreadExceptionEventHandler(MyExceptionManager.OnThreadException);

			FixControlFlickering();
		}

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
		/// The plan is rebuilt from the configured probe and parallel counts each time the form is
		/// first created, replacing any previous probeList.
		/// </summary>
		public override void ATOM_FormFirstTimeCreate()
		{
			Config_Initialization();
			this.probeList = MainUserControl.CreateCleanPlan(this.config.ModeProbes_ProbesCount, this.config.ModeProbes_ParallelsCount);
			GUI_UpdateAll();
		}

		
		public override UInt64 ATOM_Plugin_GetWindowPluginFlags()
		{
			return (UInt64)(
				ENUMS_ATOM.ATOM_FLAGS_PLUGIN.FLAG_PLUGIN_WINDOW_MENU |
				ENUMS_ATOM.ATOM_FLAGS_PLUGIN.FLAG_PLUGIN_ALLOW_DROP
			);
		}

		public override void ATOM_OnDestroy()
		{

		}

		public override void ATOM_PluginUnload()
		{
			Application.ThreadException -= new ThreadExceptionEventHandler(MyExceptionManager.OnThreadException);
		}

		
		// from ATOM_Event_Window
		public override bool ATOM_Event_Window(UInt64 code, IntPtr pv)
		{
			if (code == (UInt64)ENUMS_ATOM.ATOM_CODE_WM.WM_CODE_SET_COMMAND_DATA)
			{
				// Here pv carries a command number, not a pointer.
				if (pv.ToInt64() == PLUGIN_COMMAND_START_MEASUREMENTS)
				{
					if (m_Timer.Stopped)
					{
						this.pausedByReadInterruption = false;
						this.Start();
						this.buttonPauseMeasurements.Focus();
					}
				}
			}
			return true;
		}

		// from ATOM_Event_SupportPlugin
		public override bool ATOM_Event_SupportPlugin(UInt64 code, IntPtr pv)
		{
			// Events that arrive before the panel has ever been shown are acknowledged but not
			// handled.
			if (!this.pluginWasOpenedAtLeastOnce)
			{
				return true;
			}

			switch ((ENUMS_ATOM.ATOM_CODE_SP)code)
			{
				case ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_DOCUMENT_CHANGED:
				case ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_GLOBAL_UPDATE:
					{
						this.GUI_UpdateAll();
						break;
					}

				case ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_ABOUT_TO_START_EXPOSITION:
					{
						// pv points to a BOOL that the plugin may set to true; as
						// OnExpositionIsAboutStart is written, it returns true, so the break is
						// taken and pv is left unchanged.
						if (this.OnExpositionIsAboutStart())
						{
							break;
						}
						if (pv != IntPtr.Zero)
						{
							MiddleMan.Stuff_FillPointerFromBOOL(pv, true);
						}
						break;
					}
				case ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_END_EXPOSITION_ABORT:
					{
						this.OnExpositionCanceledBeforeStart();
						break;
					}
				case ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_START_EXPOSITION:
					{
						this.OnExpositionStart();
						break;
					}
				case ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_END_EXPOSITION_GOOD:
					{
						// A non-zero pv reports that the exposition read was interrupted.
						bool read_interrupted = ((pv.ToInt64() != 0) ? true : false);
						this.OnExpositionFinish(read_interrupted);
						break;
					}
			}
			return true;
		}

		public override bool ATOM_FormClosing()
		{
			return true;
		}

		/// <summary>
		/// Returning false tells the host this plugin supplies no panel button.
		/// </summary>
		public override bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out string tooltip)
		{
			image = null;
			resource_id = 0;
			tooltip = string.Empty;
			return false;
		}

		public override void ATOM_Plugin_VisibleChanged(bool visible)
		{
			this.pluginIsVisible = visible;
			this.pluginWasOpenedAtLeastOnce = true;
		}

		public override AtomPluginNet.AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
		{
			return AtomPluginNet.AtomIconToolbarCategory.Instrument;
		}

		public override Image ATOM_Icon_GetIcon()
		{
			return null;
		}

		public override string ATOM_Icon_GetTooltip()
		{
			return this.panelAtomTooltip;
		}

		
		/// <summary>
		/// A missing file is created from the defaults. An unreadable file is reported and then
		/// overwritten with the current config. In both cases Config_OnChanged saves once more and
		/// refreshes the GUI.
		/// </summary>
		private void Config_Initialization()
		{
			this.config = new Config();
			var full_path = Config_FindFullPath();
			if (File.Exists(full_path))
			{
				try
				{
					this.config.LoadFromFile(full_path);
				}
				catch (Exception ex)
				{
					MessageBox.Show(
						"Не удалось загрузить файл конфигурации:\n" +
							 full_path +
							 "\n"	+
							 "\n" +
							"Ошибка:\n" +
							ex.Message
					);
					this.Config_Save(); // save back
				}
			}
			else
			{
				this.Config_Save();
			}
			this.Config_OnChanged();
		}

		/// <summary>
		/// Save errors are shown to the user and swallowed, so callers keep running with the
		/// in-memory config.
		/// </summary>
		private void Config_Save()
		{
			if (this.config == null)
			{
				return;
			}
			var full_path = Config_FindFullPath();
			try
			{
				this.config.SaveToFile(full_path);
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					"Не удалось сохранить файл конфигурации:\n" +
						 full_path +
						 "\n" +
						"\n" +
						"Ошибка:\n" +
						ex.Message
				);
			}
		}

		private void Config_OnChanged()
		{
			this.Config_Save();
			this.GUI_UpdateAll();
		}

		
		/// <summary>
		/// For example, a startup folder &lt;startup&gt; gives &lt;startup&gt;\ini\Starter.xml.
		/// </summary>
		private static string Config_FindFullPath()
		{
			return Path.Combine(
				FindFullExePath(),
				PATH_FILE_OPTIONS_XML
			);
		}

		private static string FindFullExePath()
		{
			return Path.GetFullPath(
				Application.StartupPath
			);
		}


		/// <summary>
		/// While running, the tooltip shows the one-based current probe number out of
		/// probeList.Count in list mode, or the one-based parallel number in simple mode. For
		/// example, modeProbes_CurrentProbeIndex 2 with 5 probes shows 3 of 5.
		/// </summary>
		private void GUI_UpdatePanelTooltip()
		{
			string tooltipNew = null;
			if (!this.m_Timer.Stopped)
			{
				string message;
				if (this.config.Mode_UseProbeList)
				{
					message = string.Format("Измеряется проба {0} из {1}", 1 + this.modeProbes_CurrentProbeIndex, this.probeList.Count);
				}
				else
				{
					message = string.Format("Измеряется параллельная номер {0}", 1 + this.modeSimple_CurrentParallelIndex);
				}
				message += " ";
				message += Properties.Resources.MESSAGE_MEASUREMENTS_DONE;
				tooltipNew = message;
			}
			else
			{
				tooltipNew = MainUserControl.externalNameDefault;
			}

			if (string.Compare(this.panelAtomTooltip, tooltipNew) != 0)
			{
				this.panelAtomTooltip = tooltipNew;
				this.middleMan.MAIN_RefreshGUI();
			}
		}

		/// <summary>
		/// Order matters only for layout: the updates run between SuspendLayout and ResumeLayout,
		/// so visibility and text changes cause a single layout pass.
		/// </summary>
		private void GUI_UpdateAll()
		{
			base.SuspendLayout();
			GUI_UpdateMode();
			GUI_UpdateState();
			GUI_UpdateProgress();
			GUI_UpdatePanelTooltip();
			base.ResumeLayout();
		}

		
		private bool isAutoInProgressAndNotPaused
		{
			get
			{
				return !this.m_Timer.Stopped && !this.m_Timer.Paused;
			}
		}


		/// <summary>
		/// Host automation is switched off only for expositions started by an active, unpaused run.
		/// OnExpositionFinish or OnExpositionCanceledBeforeStart later restores it.
		/// </summary>
		protected void OnExpositionStart()
		{
			var timeNow = DateTime.Now;
			this.isExpositionInProgress = true;
			this.expositionStartedTime = timeNow;
			if (this.isAutoInProgressAndNotPaused)
			{
				this.AtomAutomationMode_TurnOff();
			}
			m_Timer.OnExpositionStart();

			GUI_UpdateAll();
		}

		protected bool OnExpositionIsAboutStart()
		{
			return true;
		}

		/// <summary>
		/// An exposition that is aborted before it starts pauses an active run instead of letting
		/// the timer schedule the next one.
		/// </summary>
		protected void OnExpositionCanceledBeforeStart()
		{
			this.AtomAutomationMode_ReturnBack();
			if (this.isAutoInProgressAndNotPaused)
			{
				this.Pause();
			}
		}


		/// <summary>
		/// Finds the table probe by name, creating it if absent, and adds the current spectrum as a
		/// parallel under it. Before a new probe is created, older probes may be moved to the
		/// database and trimmed, since a new name means the previous probe is complete. An export
		/// failure stops the run. Finally the counters advance and finished reports whether the
		/// plan is used up.
		/// </summary>
		protected void OnExpositionFinishSuccessully(out bool finished)
		{
			if (this.config.SaveSpectraToTable)
			{
				var probeName = this.PrepareProbeNameForTable();
				int atom_probe_id = -1;
				var prb = this.middleMan.DATAITEM_GetFirstProbeByName(probeName, true);
				if (prb == null)
				{
					this.MoveToDatabaseAfterProbeFinishedIfNeeded();
					atom_probe_id = this.middleMan.TABLE_Add_Probe(probeName, true);
				}
				else
				{
					atom_probe_id = prb.ID;
				}

				var atom_parallel_id = this.SaveToTable(atom_probe_id);

				// The export is attempted only when a parallel was actually added; a failed add
				// skips both the export and the stop.
				if (atom_parallel_id != MiddleMan.IncorrectDataItemID
					&&
					!this.ExportSpectrumData(atom_parallel_id)
					)
				{
					this.Stop();
					MyMessageBox.ShowError("Не удалось экспортировать спектр!\nПроизведена остановка измерений, чтобы избежать возможной утери данных.");
				}
			}
			bool probe_changed;
			this.MoveToNextParallel(out probe_changed, out finished);

			// Counted even when table saving is off; ChangeDocumentIfNeeded compares this counter
			// with DocumentChanging_MeasurementsCount.
			this.documentChanging_MeasurementsDone++;
		}

		private void MoveToDatabaseAfterProbeFinishedIfNeeded()
		{
			// RemoveOldProbesAfterProbeFinished still runs after a failed database save; it
			// removes only probes that carry bit 512.
			if (this.config.MoveProbesToDatabase)
			{
				if (!this.SaveToDBIfNeeded())
				{
					this.Stop();
					MessageBox.Show(
						"Не удалось сохранить пробы в базу данных!" + "\n" +
						"Произведена остановка измерений, чтобы избежать возможной утери данных.",
						"Нештатная ситуация",
						MessageBoxButtons.OK, MessageBoxIcon.Information
					);
				}
				this.RemoveOldProbesAfterProbeFinished();
			}
		}

		private void ChangeDocumentIfNeededWrapper()
		{
			if (!this.ChangeDocumentIfNeeded())
			{
				this.Stop();
				MyMessageBox.ShowError("Не удалось сменить документ.\nПроизведена остановка измерений, чтобы избежать возможной утери данных.");
			}
		}

		/// <summary>
		/// Returns false only for conditions that must stop the run: a zero or negative configured
		/// count, no valid current document, the current document missing from the opened list, or
		/// a failed switch. With fewer than two documents it returns true without resetting the
		/// counter, so the check repeats on every tick.
		/// </summary>
		private bool ChangeDocumentIfNeeded()
		{
			if (!this.config.DocumentChanging_Use)
			{
				return true;
			}
			if (this.config.DocumentChanging_MeasurementsCount < 1)
			{
				return false;
			}
			if (this.documentChanging_MeasurementsDone < this.config.DocumentChanging_MeasurementsCount)
			{
				return true;
			}

			var current_doc = middleMan.MAIN_GetCurrentDocument();
			if (current_doc == null || current_doc.IAtomDocumentPointer == IntPtr.Zero)
			{
				return false;
			}
			var opened_docs = middleMan.MAIN_GetOpenedDocuments();
			if (opened_docs.Count < 2)
			{
				return true;
			}

			int index = -1;
			for (int i = 0; i < opened_docs.Count; i++)
			{
				if (current_doc.IsTheSameObject(opened_docs[i]))
				{
					index = i;
					break;
				}
			}
			if (index < 0)
			{
				return false;
			}

			// Rotates to the next opened document and wraps around: with 3 documents and the
			// current one at index 2, (2 + 1) % 3 = 0 selects the first.
			int to_set = (index + 1) % opened_docs.Count;
			if (!middleMan.MAIN_SetCurrentDocument(opened_docs[to_set]))
			{
				return false;
			}

			this.documentChanging_MeasurementsDone = 0;
			return true;
		}

		/// <summary>
		/// Automation is restored first, for every finishing exposition. The run is only advanced
		/// or paused if it is active and not paused. An interrupted read pauses the run unless
		/// IgnoreMeasurementErrors is set; otherwise the result is saved and the counters advance.
		/// m_Timer is then told whether the run paused.
		/// </summary>
		protected void OnExpositionFinish(bool read_interrupted)
		{
			this.AtomAutomationMode_ReturnBack();
			if (this.isAutoInProgressAndNotPaused)
			{
				bool should_be_paused =
					( this.config.IgnoreMeasurementErrors ? false : read_interrupted );
				if (should_be_paused)
				{
					this.pausedByReadInterruption = true;
					this.Pause();
				}
				else
				{
					bool finished;
					this.OnExpositionFinishSuccessully(out finished);
					if (finished)
					{
						this.Stop();
						MessageBox.Show(
							"Автоматические измерения завершены.",
							"Окончание измерений",
							MessageBoxButtons.OK, MessageBoxIcon.Information
						);
					}
				}
				this.m_Timer.OnExpositionFinish(should_be_paused);
			}
			this.isExpositionInProgress = false;
			this.GUI_UpdateAll();
		}

		/// <summary>
		/// Export being disabled counts as success, so callers do not stop the run for it.
		/// </summary>
		protected bool ExportSpectrumData(int parallel_id)
		{
			if (!this.config.ExportSpectrumData)
			{
				return true;
			}
			if (parallel_id == MiddleMan.IncorrectDataItemID)
			{
				return false;
			}
			return this.middleMan.AtomDB_ExportParallel(
				this.ExportSettingsID, parallel_id,
				(string)null, true
			);
		}

		/// <summary>
		/// True when any probe in the collection (DF_SPECT | DF_DRAWVISIBLE) for which
		/// TABLE_IsDataItemOC is false still lacks bit 0x200 (512). A null collection counts as
		/// nothing to save.
		/// </summary>
		protected bool IsAnythingToSaveToDB()
		{
			var probe_collection = this.middleMan.DATAITEM_Get_ProbeCollection(0, (uint)(ENUMS_ATOM.ATOM_DRAW_FLAGS.DF_SPECT | ENUMS_ATOM.ATOM_DRAW_FLAGS.DF_DRAWVISIBLE));
            if (probe_collection == null)
            {
                return false;
            }
            foreach (var probe in probe_collection)
            {
				if (!this.middleMan.TABLE_IsDataItemOC(probe.ID))
				{
					uint flag = this.middleMan.TABLE_DataItem_Get_Flag(probe.ID, TProbe.RootID);
					if ((flag & 0x200) == 0)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// AtomDB_PutDB is skipped when nothing is unmarked. After it succeeds, every candidate
		/// probe gets bit 512, so the next call finds nothing to save.
		/// </summary>
		protected bool SaveToDBIfNeeded()
		{
			if (!this.IsAnythingToSaveToDB())
            {
				return true;
            }
			if (!this.middleMan.AtomDB_PutDB())
            {
				System.Windows.Forms.MessageBox.Show("Не удалось сохранить пробы в базу данных.", "Нештатная ситуация", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
            }
			MarkAllProbesSaved();
			return true;
        }

		/// <summary>
		/// A negative MoveProbesToDatabase_LeaveProbes turns trimming off. Otherwise, walking the
		/// probes in reverse order, it skips probes where TABLE_IsDataItemOC is true and probes
		/// without bit 512. It keeps the first LeaveProbes marked ones and removes the rest. For
		/// example, with a value of 2 and marked probes A, B, C, D in collection order, D and C
		/// stay and B and A are removed.
		/// </summary>
		protected void RemoveOldProbesAfterProbeFinished()
		{
			if (this.config.MoveProbesToDatabase && (this.config.MoveProbesToDatabase_LeaveProbes >= 0))
			{
				var probe_collection = this.middleMan.DATAITEM_Get_ProbeCollection(
					(uint)ENUMS_ATOM.ATOM_PROBE_KIND.PROBE_KIND_PROBES, 0
				);
				if (probe_collection == null)
				{
					this.Stop();
					MessageBox.Show(
						"Не удалось получить список проб документа" + "\n" +
						"Произведена остановка измерений, чтобы избежать возможной утери данных.",
						"Нештатная ситуация",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk
					);
					return;
				}

				var reversed = probe_collection.Reverse();
				// Removals are collected first and done in a second loop, so the collection is not
				// changed while it is being enumerated.
				var probes_to_remove = new TProbeCollection();
				int leave_probes = this.config.MoveProbesToDatabase_LeaveProbes;
				foreach (var probe in reversed)
				{
					if (this.middleMan.TABLE_IsDataItemOC(probe.ID))
					{
						continue;
					}
					uint flag = this.middleMan.TABLE_DataItem_Get_Flag(probe.ID, TProbe.RootID);
					if ((flag & 512) == 0)
					{
						continue;
					}
					if (leave_probes > 0)
					{
						--leave_probes;
					}
					else
					{
						probes_to_remove.Add(probe);
					}
				}

				foreach (var probe in probes_to_remove)
				{
					// The first failed removal stops the run, and the remaining probes are left in
					// place.
					if (!this.middleMan.TABLE_RemoveProbeFromTable(probe.ID, true))
					{
						this.Stop();
						MessageBox.Show(
							"Не удалось удалить пробу:" + "\n" +
							probe.Name + "\n" +
							"Произведена остановка измерений, чтобы избежать возможной утери данных.",
							"Нештатная ситуация",
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk
						);
						return;
					}
				}

			}
		}

		/// <summary>
		/// Uses the same selection flags as IsAnythingToSaveToDB; 512 is the same bit as 0x200
		/// there.
		/// </summary>
		protected void MarkAllProbesSaved()
		{
			var probe_collection = this.middleMan.DATAITEM_Get_ProbeCollection(0, (uint)(ENUMS_ATOM.ATOM_DRAW_FLAGS.DF_SPECT | ENUMS_ATOM.ATOM_DRAW_FLAGS.DF_DRAWVISIBLE));
			foreach (var probe in probe_collection)
			{
				if (this.middleMan.TABLE_IsDataItemOC(probe.ID))
				{
					continue;
				}
				uint flag = this.middleMan.TABLE_DataItem_Get_Flag(probe.ID, TProbe.RootID);
				if ((flag & 512) != 0)
				{
					continue;
				}

				uint flag_to_set = flag | 512;
				this.middleMan.TABLE_DataItem_Set_Flag(probe.ID, TProbe.RootID, flag_to_set);
			}
		}

		/// <summary>
		/// Returns null when table saving is off. In simple mode the name is built once from the
		/// current time and the one-based probe number, then cached. All parallels of that probe
		/// therefore share the name and are found again by DATAITEM_GetFirstProbeByName.
		/// </summary>
		protected string PrepareProbeNameForTable()
		{
			if (!this.config.SaveSpectraToTable)
			{
				return null;
			}

			string probe_name;
			if (this.config.Mode_UseProbeList)
			{
				probe_name = this.probeList[this.modeProbes_CurrentProbeIndex].Name;
			}
			else
			{
				if (string.IsNullOrEmpty(this.modeSimple_CurrentProbeName))
				{
					var time = DateTime.Now;
					this.modeSimple_CurrentProbeName = string.Format(
						"{0} (проба {1})",
						time.ToString(@"yyyy.MM.dd HH:mm:ss"),
						1 + this.modeSimple_CurrentProbeIndex
					);
				}
				probe_name = this.modeSimple_CurrentProbeName;
			}
			return probe_name;
		}

		/// <summary>
		/// Returns MiddleMan.IncorrectDataItemID without touching the table when saving is off or
		/// the probe id is invalid. Otherwise it returns the id of the added parallel. In list mode
		/// the parallel is named with its position out of the probe's count, e.g. the second of
		/// three gives "2 из 3"; in simple mode it is named with the plain one-based number.
		/// </summary>
		protected int SaveToTable(int atom_probe_id_for_save)
		{
			if (!this.config.SaveSpectraToTable)
			{
				return MiddleMan.IncorrectDataItemID;
			}
			if (atom_probe_id_for_save == MiddleMan.IncorrectProbeID)
			{
				return MiddleMan.IncorrectDataItemID;
			}

			int atom_parallel_id = MiddleMan.IncorrectDataItemID;

			string parallel_name;
			if (this.config.Mode_UseProbeList)
			{
				ProbeForList prb = this.probeList[this.modeProbes_CurrentProbeIndex];
				parallel_name = string.Format("{0} из {1}",
					(1 + this.modeProbes_CurrentParallelIndex),
					prb.ParallelsCount
				);
			}
			else
			{
				parallel_name = string.Format("{0}",
					(1 + this.modeSimple_CurrentParallelIndex)
				);
			}

			atom_parallel_id = this.middleMan.TABLE_AddCurrentSpectr(atom_probe_id_for_save, parallel_name, true);

			return atom_parallel_id;
		}

		/// <summary>
		/// List mode applies only together with table saving. Otherwise control falls through, only
		/// the simple-mode counter grows, and finished is always false.
		/// </summary>
		protected void MoveToNextParallel(out bool probe_changed, out bool finished)
		{
			probe_changed = false;
			if (this.config.SaveSpectraToTable && this.config.Mode_UseProbeList)
			{
				int old_probe_index = this.modeProbes_CurrentProbeIndex;
				int next_parallel_index = this.modeProbes_CurrentParallelIndex + 1;
				// Scans forward for the next valid (probe, parallel) pair; probes with zero
				// parallels are skipped because index 0 is already out of range. For example, with
				// counts [2, 3] at probe 0, parallel 1, next index 2 ≥ 2 moves to probe 1,
				// parallel 0 and sets probe_changed. At probe 1, parallel 2, next index 3 ≥ 3 ends
				// the loop, so finished is set.
				for (int i = this.modeProbes_CurrentProbeIndex; i < this.probeList.Count; i++)
				{
					var prb = this.probeList[i];
					int parallels_count = prb.ParallelsCount;
					if (next_parallel_index >= parallels_count)
					{
						next_parallel_index = 0;
						continue;
					}
					this.modeProbes_CurrentProbeIndex = i;
					this.modeProbes_CurrentParallelIndex = next_parallel_index;
					if (old_probe_index != this.modeProbes_CurrentProbeIndex)
					{
						probe_changed = true;
					}
					finished = false;
					return;
				}
				finished = true;
				return;
			}
			this.modeSimple_CurrentParallelIndex++;
			if (!this.config.Mode_UseProbeList)
			{
				if (this.config.ModeSimple_AutoDivideToProbes)
				{
					// For example, with AutoDivideParallelsCount 3, the third finished parallel
					// wraps the index to 0, moves to the next probe and clears the cached name.
					if (this.modeSimple_CurrentParallelIndex >= this.config.ModeSimple_AutoDivideParallelsCount)
					{
						probe_changed = true;
						this.modeSimple_CurrentParallelIndex = 0;
						this.modeSimple_CurrentProbeIndex++;
						this.modeSimple_CurrentProbeName = string.Empty;
					}
				}
			}
			finished = false;
		}

		private void AtomAutomationMode_TurnOff()
		{
			this.atomAutomationMode = this.middleMan.TABLE_Automation_Get();
			this.middleMan.TABLE_Automation_TurnOff();
		}

		private void AtomAutomationMode_ReturnBack()
		{
			if (this.atomAutomationMode != -1)
			{
				this.middleMan.TABLE_Automation_Set(this.atomAutomationMode);
				this.atomAutomationMode = -1;
			}
		}



		private void GUI_UpdateMode()
		{
			// Matches the condition MoveToNextParallel uses for list mode, so the total progress
			// is shown only when the plan is actually followed.
			bool visible = (this.config.SaveSpectraToTable && this.config.Mode_UseProbeList);
			this.labelCurrentProbeParallel.Visible = visible;
			this.progressBarTotal.Visible = visible;
		}

		private void GUI_UpdateState()
		{
			var doc = this.middleMan.MAIN_GetCurrentDocument();
			bool valid_document = (doc != null && doc.IAtomDocumentPointer != IntPtr.Zero);
			// When stopped, Start needs a valid document, and Settings is available only in this
			// state.
			if (this.m_Timer.Stopped)
			{
				this.buttonStopMeasurements.Enabled = false;
				this.buttonPauseMeasurements.Enabled = false;
				this.buttonStartMeasurements.Enabled = valid_document;
				this.buttonStartMeasurements.Text = Properties.Resources.TEXT_BUTTON_START;
				this.buttonSettings.Enabled = true;

				SendMessage(this.progressBarTimeToNextMeasurement.Handle, (uint)Win32MessageCodes.PBM_SETSTATE, (uint)Win32PBST.PBST_NORMAL, 0);
				SendMessage(this.progressBarTotal.Handle, (uint)Win32MessageCodes.PBM_SETSTATE, (uint)Win32PBST.PBST_NORMAL, 0);

				this.labelTimeToNextMeasurement.Visible = false;
				this.labelTimeToNextMeasurementCaption.Visible = false;
				return;
			}
			// When paused, the Start button acts as unpause: it gets the unpause text and the bars
			// are put into the paused state.
			if (this.m_Timer.Paused)
			{
				this.buttonPauseMeasurements.Enabled = false;
				this.buttonStartMeasurements.Enabled = valid_document;
				this.buttonStartMeasurements.Text = Properties.Resources.TEXT_BUTTON_UNPAUSE;

				SendMessage(this.progressBarTimeToNextMeasurement.Handle, (uint)Win32MessageCodes.PBM_SETSTATE, (uint)Win32PBST.PBST_PAUSED, 0);
				SendMessage(this.progressBarTotal.Handle, (uint)Win32MessageCodes.PBM_SETSTATE, (uint)Win32PBST.PBST_PAUSED, 0);
			}
			else
			{
				this.buttonPauseMeasurements.Enabled = true;
				this.buttonStartMeasurements.Enabled = false;
				this.buttonStartMeasurements.Text = Properties.Resources.TEXT_BUTTON_START;

				SendMessage(this.progressBarTimeToNextMeasurement.Handle, (uint)Win32MessageCodes.PBM_SETSTATE, (uint)Win32PBST.PBST_NORMAL, 0);
				SendMessage(this.progressBarTotal.Handle, (uint)Win32MessageCodes.PBM_SETSTATE, (uint)Win32PBST.PBST_NORMAL, 0);
			}
			this.buttonStopMeasurements.Enabled = true;
			this.buttonSettings.Enabled = false;
		}

		private void GUI_UpdateProgress()
		{
			if (this.m_Timer.Stopped)
			{
				this.labelCurrentProbeParallel.Text = string.Empty;
				this.labelTimeToNextMeasurement.Visible = false;
				this.labelTimeToNextMeasurementCaption.Visible = false;
				this.progressBarTimeToNextMeasurement.Value = this.progressBarTimeToNextMeasurement.Minimum;
				this.progressBarTotal.Value = this.progressBarTotal.Minimum;

				labelStatus.Text = "Измерения остановлены";
				return;
			}
			// Total progress is the number of parallels already done divided by all parallels,
			// scaled to 0–1000 (the bar Maximum). For example, with counts [2, 3] at probe 1,
			// parallel 1, done = 2 + 1 = 3 of 5, giving 600. The result is clamped to the bar
			// range.
			if (this.config.Mode_UseProbeList)
			{
				int probes_count = this.probeList.Count;
				int parallels_current = this.probeList[this.modeProbes_CurrentProbeIndex].ParallelsCount;
				int parallel_num = 1 + this.modeProbes_CurrentParallelIndex;
				int probe_num = 1 + this.modeProbes_CurrentProbeIndex;
				var probe_name = this.probeList[this.modeProbes_CurrentProbeIndex].Name;
				this.labelCurrentProbeParallel.Text = string.Format(
					"Измерение {0} из {1} для пробы {2} из {3} ({4})",
					parallel_num, parallels_current,
					probe_num, probes_count, probe_name
				);

				int progress_current = 0;
				int progress_full = 0;
				for (int i = 0; i < this.probeList.Count; i++)
				{
					var probe = this.probeList[i];
					for (int j = 0; j < probe.ParallelsCount; j++)
					{
						if (this.modeProbes_CurrentProbeIndex > i)
						{
							progress_current++;
						}
						else if (this.modeProbes_CurrentProbeIndex == i && (this.modeProbes_CurrentParallelIndex > j))
						{
							progress_current++;
						}
						progress_full++;
					}
				}
				decimal val = ((decimal)1000) * ((decimal)progress_current) / ((decimal)progress_full);
				this.progressBarTotal.Value = Math.Max(this.progressBarTotal.Minimum, Math.Min(this.progressBarTotal.Maximum, (int)Math.Round(val)));
			}
			
			if (this.m_Timer.Paused)
			{
				if (this.pausedByReadInterruption)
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

			// TimeNextStart has two special values: "as soon as possible" shows zero time and a
			// full bar, and "never" shows "-" and an empty bar.
			if (this.m_Timer.TimeNextStart == MeasurementTimer.TimeNextStart_ASOP)
			{
				this.labelTimeToNextMeasurement.Text = TimeSpan.Zero.ToString(Properties.Resources.TIMELEFT_FORMAT);
				this.progressBarTimeToNextMeasurement.Value = this.progressBarTimeToNextMeasurement.Maximum;
			}
			else if (this.m_Timer.TimeNextStart == MeasurementTimer.TimeNextStart_Never)
			{
				this.labelTimeToNextMeasurement.Text = "-";
				this.progressBarTimeToNextMeasurement.Value = this.progressBarTimeToNextMeasurement.Minimum;
			}
			else
			{
				DateTime time_now = DateTime.Now;
				TimeSpan time_left = TimeSpan.Zero;
				if (time_now > this.m_Timer.TimeNextStart)
				{
					time_left = TimeSpan.Zero;
				}
				else
				{
					time_left = this.m_Timer.TimeNextStart - time_now;
				}
				this.labelTimeToNextMeasurement.Text = time_left.ToString(Properties.Resources.TIMELEFT_FORMAT);
				// The bar shows the elapsed part of the interval. For example, an interval of 60 s
				// with 15 s left gives 1000 × (1 − 15/60) = 750. An overdue start clamps the time
				// left to zero, which gives 1000.
				decimal val = ((decimal)1000) * ((decimal)1 - ((decimal)time_left.Ticks) / ((decimal)this.m_Timer.Interval.Ticks));
				this.progressBarTimeToNextMeasurement.Value = Math.Max(this.progressBarTimeToNextMeasurement.Minimum, Math.Min(this.progressBarTimeToNextMeasurement.Maximum, (int)Math.Round(val)));
			}
			this.labelTimeToNextMeasurement.Visible = true;
			this.labelTimeToNextMeasurementCaption.Visible = true;
		}


		/// <summary>
		/// Does nothing while stopped or while an exposition is running. When m_Timer reports a
		/// start is due, it calls SuspendNextRun before the prompt, so a long wait at the dialog
		/// does not trigger another due start. Declining the prompt pauses the run with the
		/// interrupted status. Accepting, or no prompt, refreshes calibration, notifies the timer
		/// and starts the measurement.
		/// </summary>
		private void CheckTimer()
		{
			if (this.m_Timer.Stopped)
			{
				return;
			}
			if (this.isExpositionInProgress)
			{
				return;
			}
			if (this.m_Timer.AskIfStartRequired())
			{
				this.m_Timer.SuspendNextRun();
				bool stop_measurements = false;
				if (this.config.AskBeforeMeasurement)
				{
					string startMessage;
					if (this.config.SaveSpectraToTable && this.config.Mode_UseProbeList)
					{
						ProbeForList prb = this.probeList[this.modeProbes_CurrentProbeIndex];
						startMessage = string.Format(
							"Ожидается измерение {0}-й параллельной пробы:\n«{1}».",
							1 + this.modeProbes_CurrentParallelIndex, prb.Name
						);
					}
					else
					{
						startMessage = string.Format(
							"Ожидается измерение {0}-й параллельной.",
							1 + this.modeSimple_CurrentParallelIndex
						);
					}

					if (DialogResult.OK != MessageBox.Show(
							startMessage + "\n" +
							"\n" +
							"В случае необходимости подготовьте и установите для измерения данную пробу и нажмите OK.",
							this.externalName,
							MessageBoxButtons.OKCancel,
							MessageBoxIcon.Question
						))
					{
						stop_measurements = true;
					}
				}
				if (stop_measurements)
				{
					this.pausedByReadInterruption = true;
					this.Pause();
					return;
				}

				middleMan.Device_RefreshCalibrationIfNeeded();
				
				this.m_Timer.OnStartRequested();

				this.RunMeasurementNow();
			}
		}

		private void timerMain_Tick(object sender, EventArgs e)
		{
			// The tick already arrives on the UI thread, so Invoke runs the body synchronously.
			// The GUI refresh happens on every tick, even when the guard returns early.
			this.Invoke(new MethodInvoker(() =>
			{
				this.GUI_UpdateAll(); // to be sure
				if (this.isCurrentlyCheckingTimer)
				{
					return;
				}
				// The document switch runs before CheckTimer, so a newly due measurement goes into
				// the newly selected document.
				this.ChangeDocumentIfNeededWrapper();
				try
				{
					this.isCurrentlyCheckingTimer = true;
					this.CheckTimer();
				}
				finally
				{
					this.isCurrentlyCheckingTimer = false;
				}
			}));
		}

		/// <summary>
		/// A false return leaves failedReason empty; an exception sets the generic reason. When
		/// IgnoreMeasurementErrors is set, failures are silent and the run continues.
		/// </summary>
		private void RunMeasurementNow()
		{
			string failedReason = string.Empty;
			bool fail = false;
			try
			{
				fail = !middleMan.MAIN_StartMeasurement(MeasurementStartType.Full);
			}
			catch (Exception)
			{
				failedReason = Properties.Resources.MESSAGE_START_FAILED_REASON_UNKNOWN;
				fail = true;
			}
			if (fail)
			{
				if (!this.config.IgnoreMeasurementErrors)
				{
					this.StopMeasurementsWrapper();
					MessageBox.Show(
						failedReason + "\r\n\r\n" + Properties.Resources.MESSAGE_PERIODIC_MEASUREMENT_WAS_STOPPED_TEXT,
						Properties.Resources.MESSAGE_PERIODIC_MEASUREMENT_WAS_STOPPED_TITLE,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation
					);
				}
			}
		}


		/// <summary>
		/// Ignored without a valid document. It starts a stopped run or resumes a paused one; while
		/// running it only moves focus.
		/// </summary>
		private void buttonStartMeasurements_Click(object sender, EventArgs e)
		{
			var doc = this.middleMan.MAIN_GetCurrentDocument();
			bool valid_document = (doc != null && doc.IAtomDocumentPointer != IntPtr.Zero);
			if (!valid_document)
			{
				return;
			}
			if (m_Timer.Stopped)
			{
				this.pausedByReadInterruption = false;
				Start();
			}
			else if (m_Timer.Paused)
			{
				this.pausedByReadInterruption = false;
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
			this.StopMeasurementsWrapper();
		}

		/// <summary>
		/// Pending probes are flushed to the database before stopping; a failed save still leads to
		/// Stop.
		/// </summary>
		private void StopMeasurementsWrapper()
		{
			if (this.config.MoveProbesToDatabase)
			{
				this.SaveToDBIfNeeded();
			}
			this.Stop();
		}

		/// <summary>
		/// The interval is seconds plus minutes, e.g. 30 s + 2 min = 150 s; anything under 1 s is
		/// refused. If the host refuses measurement mode (negative result), the run is not started
		/// and no state changes.
		/// </summary>
		private void Start()
		{
			if (m_Timer.Stopped)
			{
				var delay_seconds = TimeSpan.FromSeconds(this.config.DelaySeconds);
				var delay_minutes = TimeSpan.FromMinutes(this.config.DelayMinutes);
				var interval = delay_seconds + delay_minutes;
				if (interval.TotalSeconds < 1)
				{
					MessageBox.Show(
						Properties.Resources.MESSAGE_INTERVAL_IS_TOO_SMALL_TEXT,
						Properties.Resources.MESSAGE_INTERVAL_IS_TOO_SMALL_TITLE,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation
					);
					return;
				}

				if (middleMan.APPLICATION_BeginMeasurementMode_MultipleMeasurements() < 0)
				{
					return;
				}

				this.modeProbes_CurrentProbeIndex = 0;
				this.modeProbes_CurrentParallelIndex = 0;
				this.modeSimple_CurrentProbeIndex = 0;
				this.modeSimple_CurrentParallelIndex = 0;
				this.modeSimple_CurrentProbeName = string.Empty;
				this.documentChanging_MeasurementsDone = 0;

				this.m_Timer.Start(interval);

				GUI_UpdateAll();

				// Checked once immediately, so a measurement that is due at once does not wait for
				// the first tick.
				CheckTimer();

				GUI_UpdateAll();

				timerMain.Enabled = true;
			}
			GUI_UpdateAll();
		}

		/// <summary>
		/// Leaves the host's measurement mode and stops the ticks; UnPause re-enters the mode.
		/// </summary>
		private void Pause()
		{
			middleMan.APPLICATION_EndMeasurementMode();

			m_Timer.Pause();
			timerMain.Enabled = false;

			GUI_UpdateAll();
		}

		private void UnPause()
		{
			// If the host refuses measurement mode, the run stays paused.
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
			// Measurement mode is active only while running unpaused, because Pause already ended
			// it; ending it only then keeps Begin and End calls paired.
			if (!m_Timer.Paused && !m_Timer.Stopped)
			{
				middleMan.APPLICATION_EndMeasurementMode();
			}

			this.timerMain.Enabled = false;
			this.m_Timer.Stop();

			GUI_UpdateAll();
		}


		/// <summary>
		/// Only available while stopped. The dialog edits clones of the config and plan; they
		/// replace the current ones only when the user applies them, after which the config is
		/// saved and the GUI refreshed.
		/// </summary>
		private void buttonSettings_Click(object sender, EventArgs e)
		{
			if (!this.m_Timer.Stopped)
			{
				return;
			}

			var sett = new Settings(this.config.Clone(), this.probeList.Clone(), this.middleMan, this.ExportSettingsID);
			sett.ShowDialog();
			if (sett.Apply)
			{
				this.config = sett.Config;
				this.probeList = sett.ProbeList;
				this.Config_OnChanged();
			}
			sett.Dispose();
			sett = null;
		}

		
		/// <summary>
		/// Probe IDs and names are one-based ("Проба №1", …), and every probe gets the same
		/// parallels count. A probes_count of zero or less gives an empty plan.
		/// </summary>
		public static ProbeList CreateCleanPlan(int probes_count, int parallels_count)
		{
			var plan = new ProbeList();
			for (int i = 0; i < probes_count; i++)
			{
				string name = string.Format("Проба №{0}", (i + 1).ToString());
				plan.Add(new ProbeForList(1 + i, name, parallels_count));
			}
			return plan;
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
			this.toolTipError = new System.Windows.Forms.ToolTip(this.components);
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.timerMain = new System.Windows.Forms.Timer(this.components);
			this.tableMain = new System.Windows.Forms.TableLayoutPanel();
			this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
			this.buttonSettings = new System.Windows.Forms.Button();
			this.buttonStartMeasurements = new System.Windows.Forms.Button();
			this.buttonPauseMeasurements = new System.Windows.Forms.Button();
			this.buttonStopMeasurements = new System.Windows.Forms.Button();
			this.tableStatusBorder = new System.Windows.Forms.TableLayoutPanel();
			this.tableStatus = new System.Windows.Forms.TableLayoutPanel();
			this.progressBarTotal = new System.Windows.Forms.ProgressBar();
			this.labelCurrentProbeParallel = new System.Windows.Forms.Label();
			this.progressBarTimeToNextMeasurement = new System.Windows.Forms.ProgressBar();
			this.labelTimeToNextMeasurementCaption = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.labelTimeToNextMeasurement = new System.Windows.Forms.Label();
			this.tableMain.SuspendLayout();
			this.tableButtons.SuspendLayout();
			this.tableStatusBorder.SuspendLayout();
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
			this.tableMain.Controls.Add(this.tableButtons, 0, 0);
			this.tableMain.Controls.Add(this.tableStatusBorder, 0, 2);
			this.tableMain.Name = "tableMain";
			// 
			// tableButtons
			// 
			resources.ApplyResources(this.tableButtons, "tableButtons");
			this.tableButtons.Controls.Add(this.buttonSettings, 4, 0);
			this.tableButtons.Controls.Add(this.buttonStartMeasurements, 0, 0);
			this.tableButtons.Controls.Add(this.buttonPauseMeasurements, 1, 0);
			this.tableButtons.Controls.Add(this.buttonStopMeasurements, 2, 0);
			this.tableButtons.Name = "tableButtons";
			// 
			// buttonSettings
			// 
			resources.ApplyResources(this.buttonSettings, "buttonSettings");
			this.buttonSettings.ImageList = this.imageListIcons;
			this.buttonSettings.Name = "buttonSettings";
			this.buttonSettings.UseVisualStyleBackColor = true;
			this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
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
			// buttonStopMeasurements
			// 
			resources.ApplyResources(this.buttonStopMeasurements, "buttonStopMeasurements");
			this.buttonStopMeasurements.ImageList = this.imageListIcons;
			this.buttonStopMeasurements.Name = "buttonStopMeasurements";
			this.buttonStopMeasurements.UseVisualStyleBackColor = true;
			this.buttonStopMeasurements.Click += new System.EventHandler(this.buttonStopMeasurements_Click);
			// 
			// tableStatusBorder
			// 
			resources.ApplyResources(this.tableStatusBorder, "tableStatusBorder");
			this.tableStatusBorder.Controls.Add(this.tableStatus, 0, 0);
			this.tableStatusBorder.Name = "tableStatusBorder";
			// 
			// tableStatus
			// 
			resources.ApplyResources(this.tableStatus, "tableStatus");
			this.tableStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableStatus.Controls.Add(this.progressBarTotal, 0, 4);
			this.tableStatus.Controls.Add(this.labelCurrentProbeParallel, 0, 3);
			this.tableStatus.Controls.Add(this.progressBarTimeToNextMeasurement, 0, 2);
			this.tableStatus.Controls.Add(this.labelTimeToNextMeasurementCaption, 0, 1);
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
			// labelTimeToNextMeasurementCaption
			// 
			resources.ApplyResources(this.labelTimeToNextMeasurementCaption, "labelTimeToNextMeasurementCaption");
			this.labelTimeToNextMeasurementCaption.Name = "labelTimeToNextMeasurementCaption";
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
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.tableMain);
			this.DoubleBuffered = true;
			this.Name = "MainUserControl";
			this.tableMain.ResumeLayout(false);
			this.tableMain.PerformLayout();
			this.tableButtons.ResumeLayout(false);
			this.tableButtons.PerformLayout();
			this.tableStatusBorder.ResumeLayout(false);
			this.tableStatusBorder.PerformLayout();
			this.tableStatus.ResumeLayout(false);
			this.tableStatus.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private IContainer components;
		private ToolTip toolTipError;
		private ImageList imageListIcons;
		/// <summary>
		/// Interval 50 ms, set in InitializeComponent; it is enabled only while a run is active and
		/// unpaused.
		/// </summary>
		private System.Windows.Forms.Timer timerMain;
		private TableLayoutPanel tableMain;
		private TableLayoutPanel tableStatus;
		private Label labelStatus;
		private Label labelTimeToNextMeasurementCaption;
		private ProgressBar progressBarTimeToNextMeasurement;
		private Label labelTimeToNextMeasurement;
		private TableLayoutPanel tableButtons;
		private Button buttonStopMeasurements;
		private Button buttonStartMeasurements;
		private Button buttonPauseMeasurements;
		private Label labelCurrentProbeParallel;
		/// <summary>
		/// Range 0–1000, matching the scale used in GUI_UpdateProgress.
		/// </summary>
		private ProgressBar progressBarTotal;
		private Button buttonSettings;
		private TableLayoutPanel tableStatusBorder;
	}
}
