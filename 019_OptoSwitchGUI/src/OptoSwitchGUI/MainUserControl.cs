/*
 * Hosts a channel-switching device's controls inside the ATOM plugin frame: the host calls the
 * ATOM_ overrides, which pass work to a Backend object holding the configuration, channel list and
 * device status. A StatusRequester polls the device on another thread, and each status it reads is
 * marshalled onto the form thread and folded into the backend. A full repaint, GUI_UpdateAll,
 * follows only when position or motion changes. User actions from the grid, the ChannelsControl
 * and the context menu are refused while an exposition runs, and otherwise end in backend calls
 * followed by that full repaint. A shared counter, suppressGUIChanges, stops the grid's own
 * SelectionChanged events from overwriting channel selection while code is refilling the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using AtomNET;
using AtomPluginNet;
using AuxiliaryStuffNet;
using ENUMS_ATOM;
using Stuff;
using OptoSwitchGUI.Logic;
using OptoSwitchGUI.Types;
using OptoSwitchGUI.GUI;
using System.Drawing;
using OptoSwitchGUI.Properties;


// namespace
namespace OptoSwitchGUI
{
	/// <summary>
	/// Главный контрол модуля.
	/// </summary>
	/// 
	[Browsable(false)]
	public class MainUserControl
		: AtomPluginNetBaseClass
	{
		#region fields

		protected Stuff.MyExceptionManager myExceptionManager = new
			Stuff.MyExceptionManager();
		/// <summary>
		/// Handed over by the host in ATOM_SetMiddleMan; the autorun request and the panel refresh
		/// call through it, so both depend on that call having happened.
		/// </summary>
		private AtomNET.MiddleMan middleMan;

        /// <summary>
        /// Single owner of config, channel list and device status; every GUI_Update method reads
        /// from it rather than keeping copies.
        /// </summary>
        private Logic.Backend backend = new Backend();

		/// <summary>
		/// Binding source for the channels grid.
		/// </summary>
		private System.Windows.Forms.BindingSource dataBindingSource = new
			System.Windows.Forms.BindingSource();

		/// <summary>
		/// A nesting counter rather than a flag: RebindChannelsGrid raises it to 1, UpdateBindings
		/// to 2 and GUI_UpdateChannelsGridData to 3, and each finally lowers it by one, so an inner
		/// method can never unblock selection handling while an outer one is still filling the
		/// grid.
		/// </summary>
		private int suppressGUIChanges;
		/// <summary>
		/// Set by the first visibility change; until then ATOM_Event_SupportPlugin handles only the
		/// autorun request and drops every other event.
		/// </summary>
		private bool pluginWasOpenedAtLeastOnce;
		/// <summary>
		/// Guarantees that MAIN_StartPlugin is requested at most once, however many autorun events
		/// arrive.
		/// </summary>
		private bool pluginAutorunWasMade;
		/// <summary>
		/// Holds the last visibility value the host reported through ATOM_Plugin_VisibleChanged.
		/// </summary>
		private bool pluginIsVisible;
		/// <summary>
		/// Guard that lets OnAtomAndModuleStartedAndReady_RunOnce pass through only on its first
		/// call.
		/// </summary>
		private bool pluginOnAtomAndModuleStartedAndReadyWasCalled;

		// atom panel stuffs
		private string panelAtomTooltip = String.Empty;

		/// <summary>
		/// Автоопрашивалка статусов.
		/// </summary>
		private StatusRequester statusRequester;

		/// <summary>
		/// While true, the grid lists disabled channels too, the name and measurement columns
		/// become editable, and the menu items that change channels become available.
		/// </summary>
		bool editModeEnabled;

		/// <summary>
		/// Row index of the grid cell for which the context menu was requested.
		/// </summary>
		private int rowIndexOfGridChannelsContextMenuStrip;

		/// <summary>
		/// Bold font for the current channel row in the channels grid.
		/// </summary>
		private Font gridBoldFont;

		#endregion

		#region main stuff

		/// <summary>
		/// Конструктор контрола.
		/// </summary>
		/// 
		public MainUserControl()
		{
			// Seeded with the same name GUI_UpdatePanelTooltip later computes, so the first
			// comparison sees no change and does not call the host.
			this.panelAtomTooltip = OptoSwitchGUI.Logic.Backend.ExternalName;

			// Must run before the next line, because it creates channelsControl.
			this.InitializeComponent();

			// The ChannelsControl gets the very ChannelConfig the backend holds, so flags set
			// here, such as IsSelected or IsCurrent, are seen there without copying.
			this.channelsControl.InjectDependencies(this.backend.ChannelConfig);
            
			this.AtomModuleAutoSizeHorizontally = false;
			this.AtomModuleAutoSizeVertically = false;

			// unhandled exceptions handling
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(
				MyExceptionManager.OnThreadException);



			this.FixControlFlickering();
		}

		#endregion

		#region overriders

		public override string ATOM_Plugin_GetExternalName()
		{
			return OptoSwitchGUI.Logic.Backend.ExternalName;
		}
		public override string ATOM_Plugin_GetInternalName()
		{
			return OptoSwitchGUI.Logic.Backend.InternalName;
		}
		/// <summary>
		/// Besides storing the MiddleMan, passes it to the backend, which needs it for its own host
		/// calls.
		/// </summary>
		public override void ATOM_SetMiddleMan(AtomNET.MiddleMan _middleman)
		{
			this.middleMan = _middleman;
			this.backend.InjectDependencies(this.middleMan);
		}
		/// <summary>
		/// The order matters: the backend prepares its data, then the grid is filled from its
		/// channel list, then status polling starts, and finally the config is pushed into the
		/// ChannelsControl together with a full repaint.
		/// </summary>
		public override void ATOM_FormFirstTimeCreate()
		{
			this.backend.FormFirstTimeCreate();

			this.RebindChannelsGrid();

			this.InitAndStartStatusRequester();

			this.OnConfigChanged();
		}

		#endregion

		#region grid setup
		
		/// <summary>
		/// Re-fills the channels grid with the channels from the "Channels" collection which are then 
		/// filtered by the "IsEnabled" flag. Uses DataSource for the grid. Also rebinds the columns.
		/// </summary>
		private void RebindChannelsGrid()
		{
			// Rebinding and clearing the source make the grid raise SelectionChanged; the counter
			// stops gridChannels_SelectionChanged from copying that transient empty selection into
			// the channels.
			++this.suppressGUIChanges;

			try
			{
				// Clear the source binding
				this.dataBindingSource.DataSource = typeof(Channel);

				// Clear the source's contents
				this.dataBindingSource.Clear();

				// Add the channels to the source, this time these are Channel instances.
				foreach (Channel channel in this.backend.ChannelConfig.Channels)
				{                    
					// The same filter is used again in GUI_UpdateChannelsGridData, which pairs
					// grid rows with channels by counting visible ones; both places must agree on
					// which channels are shown.
					if (this.IsChannelVisible(channel))
					{
						this.dataBindingSource.Add(channel);
					}
				}

                // Rebind the grid.
                this.gridChannels.AutoGenerateColumns = false;
				// With AutoGenerateColumns off, only the designer's five columns appear, each
				// bound through its DataPropertyName.
				this.gridChannels.DataSource = this.dataBindingSource;

				// Styles the new rows first; Selection_ClearSelection then resets every IsSelected
				// flag and itself triggers GUI_UpdateAll.
				this.UpdateBindings();
				this.Selection_ClearSelection();
				this.GUI_UpdateAll();
			}
			finally
			{
				--this.suppressGUIChanges;
			}
		}

		/// <summary>
		/// In edit mode every channel is shown so that disabled ones can be switched back on;
		/// otherwise only enabled channels appear.
		/// </summary>
		private bool IsChannelVisible(Channel ch)
		{
			if (this.editModeEnabled)
			{
				return true;
			}
			return ch.IsEnabled;
		}

		/// <summary>
		/// Checked at the start of nearly every user-action handler, which then does nothing while
		/// it is true.
		/// </summary>
		public bool IsExpositionInProgress
		{
			get { return this.backend.IsExpositionInProgress; }
		}

		/// <summary>
		/// True only when channel automation is on and the config also asks for it to be driven
		/// from the document; it decides whether the document banner and the "set to document"
		/// actions appear.
		/// </summary>
		public bool IsAutomationFromDocumentUsed
		{
			get
			{
				return (this.backend.Config.EnableChannelAutomation) && (this.backend.Config.AutomationFromDocument_Use);
			}
		}


		#endregion

		#region atom callbacks

		public override ulong ATOM_Plugin_GetWindowPluginFlags()
		{
			return
				((UInt64)ATOM_FLAGS_PLUGIN.FLAG_PLUGIN_CAN_RESIZE) +
				((UInt64)ATOM_FLAGS_PLUGIN.FLAG_PLUGIN_CAN_MAXIMIZE) +
				((UInt64)ATOM_FLAGS_PLUGIN.FLAG_PLUGIN_CONTEXT_HELP);

		}

		public override void ATOM_OnDestroy()
		{
		}

		/// <summary>
		/// Gives the backend the chance to close its device resources when the host unloads the
		/// plugin.
		/// </summary>
		public override void ATOM_PluginUnload()
		{
            this.backend.OnClose();
        }

		public override bool ATOM_Event_Window(UInt64 code, IntPtr pv)
		{
			return true;
		}

		/// <summary>
		/// Every event is acknowledged with true; only the exposition-start branch sends a refusal
		/// back to the host, through pv.
		/// </summary>
		public override bool ATOM_Event_SupportPlugin(UInt64 code, IntPtr pv)
		{
			// still not autorun? try autorun
			if (code == (UInt64)ATOM_CODE_SP.SP_CODE_PLUGIN_AUTORUN)
			{
                // Handled before the visibility gate, so with StartModuleOnAtomStart set the
                // module can be started even though the form has never been shown.
                if (this.backend.Config.StartModuleOnAtomStart)
                {
                    if (this.pluginAutorunWasMade == false)
                    {
                        this.pluginAutorunWasMade = true;
                        middleMan.MAIN_StartPlugin(OptoSwitchGUI.Logic.Backend.InternalName);
                    }
                }
            }

			// send messages only if the form was at least opened once
			if (this.pluginWasOpenedAtLeastOnce == false)
				return true;

			// process messages
			switch (code)
			{
				// Can arrive repeatedly; OnAtomAndModuleStartedAndReady_RunOnce lets only the
				// first one through.
				case (UInt64)ATOM_CODE_SP.SP_CODE_PLUGIN_AUTORUN:
					this.OnAtomAndModuleStartedAndReady_RunOnce();
					break;

				// A document change and a global update are treated the same way: the backend
				// re-reads the document, then the form repaints.
				case (UInt64)ATOM_CODE_SP.SP_CODE_DOCUMENT_CHANGED:
				case (UInt64)ATOM_CODE_SP.SP_CODE_GLOBAL_UPDATE:
					this.OnAtomDocumentChanged();
					break;

				case (UInt64)ATOM_CODE_SP.SP_CODE_ABOUT_TO_START_EXPOSITION:
                    {
                        // Leaving edit mode happens inside this call before the backend decides;
                        // when the backend returns true nothing is written back and the exposition
                        // proceeds.
                        if (this.OnExpositionIsAboutStart())
                        {
                            // expo will start
                            break;
                        }
                        // expo will NOT start, report it
                        if (pv != IntPtr.Zero)
                        {
                            // Writes TRUE through pv to tell the host the exposition must not
                            // start; skipped when the host passed no pointer.
                            MiddleMan.Stuff_FillPointerFromBOOL(pv, true);
                        }
                        break;
                    }


				case (UInt64)ATOM_CODE_SP.SP_CODE_END_EXPOSITION_ABORT:
					this.OnExpositionCanceledBeforeStart();
					break;				

				case (UInt64)ATOM_CODE_SP.SP_CODE_START_EXPOSITION:
					this.OnExpositionStart();
					break;

				case (UInt64)ATOM_CODE_SP.SP_CODE_FINISHING_EXPOSITION:
					this.OnExpositionFinishing();
					break;


				case (UInt64)ATOM_CODE_SP.SP_CODE_END_EXPOSITION_GOOD:
					{
						// Here pv carries a value rather than an address: any nonzero value means
						// the read was interrupted.
						bool read_interrupted = pv.ToInt64() != 0;
						this.OnExpositionFinish(read_interrupted);
						break;

					}
			}

			return true;
		}

        /// <summary>
        /// The backend has to refresh its document-linked state, such as DocumentFixedChannel,
        /// before the repaint reads it.
        /// </summary>
        private void OnAtomDocumentChanged()
        {
            this.backend.OnAtomDocumentChanged();
            this.GUI_UpdateAll();
        }


        private void OnExpositionFinishing()
		{
			this.backend.OnExpositionFinishing();

			GUI_UpdateAll();
		}

		/// <summary>
		/// Closing is never vetoed.
		/// </summary>
		public override bool ATOM_FormClosing()
		{
			return true;
		}

		/// <summary>
		/// Имитируем кнопочку в панели нашего модуля. И показываем кнопочку.
		/// </summary>
		/// <param name="image"></param>
		/// <param name="resource_id"></param>
		/// <param name="tooltip"></param>
		/// <returns></returns>
		public override bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id,
			out string tooltip)
		{
			// no button
			image = null;
			// Returning false tells the host the module has no panel button; the out values are
			// set only because C# requires it.
			resource_id = 0;
			tooltip = String.Empty;
			return false;
		}

		/// <summary>
		/// Any visibility change, even to hidden, counts as the form having been opened.
		/// </summary>
		public override void ATOM_Plugin_VisibleChanged(bool visible)
		{
			this.pluginIsVisible = visible;
			this.pluginWasOpenedAtLeastOnce = true;
		}

		public override AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
		{
			// Paired with the null icon and empty tooltip below, so the module shows nothing on
			// the host toolbar.
			return AtomIconToolbarCategory.NoIcon;
		}

		public override Image ATOM_Icon_GetIcon()
		{
			return null;
		}
		public override string ATOM_Icon_GetTooltip()
		{
			return String.Empty;
		}

		#endregion

		#region status stuff

		/// <summary>
		/// Создаёт автоопросник статуса и запускает его.
		/// </summary>
		private void InitAndStartStatusRequester()
		{
			// init autostatus
            this.statusRequester = new StatusRequester(this.backend.OptoSwitchDevice);
			// The delegate is called on the poller's own thread, so it must not touch controls
			// directly.
			this.statusRequester.onStatusReadOnSecondThreadDelegate = new StatusRequester.OnStatusReadOnSecondThreadDelegate(
				this.OnStatusRead_OnSecondThread);
			// Polling uses the backend's OptoSwitchDevice and begins only after the grid and
			// channel list exist, since the first status already triggers a repaint.
			this.statusRequester.Start();
		}

		/// <summary>
		/// Обработчик события получения состояния (исполняется во втором потоке)
		/// </summary>
		/// <param name="status">Состояние</param>
		private void OnStatusRead_OnSecondThread(HardwareDevice_OptoSwitch.OptoSwitchStatus status)
		{
			// load stuff at another thread 
			try
			{
				// Invoke blocks the poller thread until the form thread has finished handling the
				// status, so statuses are applied one at a time and in order.
				if (this.InvokeRequired)
					this.Invoke(new MethodInvoker(delegate()
					{
						this.OnStatusRead_OnFormThread(status);
					}));
				else
					this.OnStatusRead_OnFormThread(status);
			}
			catch (Exception ex)
			{
				// Any exception from the marshal, for example when the control's handle no longer
				// exists, is caught here and its message dropped, so it never reaches the polling
				// thread's caller.
				string mes = ex.Message;
			}
		}


		/// <summary>
		/// Обработчик события получения состояния (исполняется главном потоке)
		/// </summary>
		/// <param name="status"></param>
		private void OnStatusRead_OnFormThread(HardwareDevice_OptoSwitch.OptoSwitchStatus status)
		{
			// load stuff at the GUI thread
			try
			{
				// A failure during processing or repainting is caught and ignored, so a single bad
				// status does not end the invoke with an exception.
				this.OnStatusRead(status);
			}
			catch (Exception ex)
			{
				string mes = ex.Message;
			}
		}


		/// <summary>
		/// Обработчик события получения состояния.
		/// </summary>
        /// <param name="status">Состояние</param>
        /// 
		private void OnStatusRead(HardwareDevice_OptoSwitch.OptoSwitchStatus status)
		{
			// process the new status
            this.backend.OnStatusRead(status);
            
            // update GUI after status change
            if ((this.backend.DeviceCurrentStatus?.Position != this.backend.DevicePreviousStatus?.Position) ||
                (this.backend.DeviceCurrentStatus?.MovingState != this.backend.DevicePreviousStatus?.MovingState))
			{
				// Repaints only on a change in position or motion state: previous Position 2
				// Stopped and current Position 2 Stopped repaints nothing, while current status
				// becoming null repaints, because null differs from 2. When both statuses are
				// null, both comparisons see null equal to null and nothing repaints.
				this.GUI_UpdateAll();
			}
		}
		#endregion

		#region GUI stuffs

        /// <summary>
        /// The tooltip is always the module's external name, so the host refresh fires only if that
        /// name differs from the stored one.
        /// </summary>
        private void GUI_UpdatePanelTooltip()
        {
            string tooltip = null;

            tooltip = OptoSwitchGUI.Logic.Backend.ExternalName;


            // call atom for GUI update if need
            if (String.Compare(this.panelAtomTooltip, tooltip) != 0)
            {
                this.panelAtomTooltip = tooltip;
                this.middleMan.MAIN_RefreshGUI();
            }
        }

		/// <summary>
		/// Обновляет всю форму.
		/// </summary>
		private void GUI_UpdateAll()
		{
			// Layout is held and the selection counter raised for the whole batch, so eight
			// updates cost one layout pass and the grid's selection events are ignored throughout.
			this.SuspendLayout();
			++this.suppressGUIChanges;
			
			try
			{
				// The order matters: IsCurrent flags are set first, then the grid and buttons read
				// the selection and current channel, and edit-mode and exposition state are
				// applied last.
				this.GUI_UpdateCurrentDevicePosition(this.backend.DeviceCurrentStatus?.Position);
				this.GUI_UpdatePanelTooltip();
				this.GUI_UpdateButtonsState();
				this.GUI_UpdateChannelsGridData();
				this.GUI_UpdateEditMode();
				this.GUI_UpdateStatusPanel();
				this.GUI_UpdateExpositionState();
				this.GUI_UpdateDocumentFixedChannel();
			}
			finally
			{
				--this.suppressGUIChanges;
				this.ResumeLayout();
			}

		}

		/// <summary>
		/// Shows which channel the current document is bound to, or that it is bound to none; the
		/// banner appears only while IsAutomationFromDocumentUsed.
		/// </summary>
		private void GUI_UpdateDocumentFixedChannel()
		{
			bool enabled = this.IsAutomationFromDocumentUsed;

			if (enabled)
			{
				// A position in the Channels list, or null when the document is bound to no
				// channel.
				int? fixed_ind = this.backend.DocumentFixedChannel;
				string text;
				if (fixed_ind != null)
				{
					Channel ch = this.backend.ChannelConfig.Channels[fixed_ind.Value];

					// Humans count from 1, and calibration channels carry a "К" prefix: Index 0
					// shows as "1", or as "К (1)" when used for calibration.
					string ind_text = ch.UseForCalibration ? $"К ({ch.Index + 1})" : $"{ch.Index + 1}";

					text = $"Документ привязан к каналу: {ind_text}";
					this.tableDocumentFixedChannel.BackColor = Color.FromArgb(12, 126, 0);
				}
				else
				{
					text = "Документ не привязан к каналу";
					this.tableDocumentFixedChannel.BackColor = Color.DarkOrange;
				}

				this.labelDocumentFixedChannel.Text = text;
				
			}

			// Visibility is applied on every call, while text and colour are refreshed only when
			// the banner is shown.
			this.tableDocumentFixedChannelWrapper.Visible = enabled;
		}

		/// <summary>
		/// Updates some UI elements according to exposition state (to prevent editing).
		/// </summary>
		private void GUI_UpdateExpositionState()
		{
			// left-right arrows with numbers are allowed when no exposition is active
			this.channelsControl.AllowActions = !this.IsExpositionInProgress;
		}

		/// <summary>
		/// Обновляет GUI состоянием от прибора.
		/// </summary>
		private void GUI_UpdateCurrentDevicePosition(int? position)
		{
			// mark the channel at the given position as current
			foreach (Types.Channel ch in this.backend.ChannelConfig.Channels)
				ch.IsCurrent = ((position) != null && (ch.Index == position));



			// Not all devices have 100% channel switching, some stay on the current channel until the 
			// changing is complete, so it is possible to read back the "current" position while a 
			// switch is underway. This block adjusts for that by enforcing "not current" for the 
			// channel while a switch is active.
			int? newPosition = this.backend.DeviceCurrentStatus?.Position ;
            // IsCurrent above is marked from the raw position even during motion, but the
            // ChannelsControl receives null whenever the device is silent or not Stopped: with
            // Position 3 and MovingState Clockwise, channel 3 gets IsCurrent true while
            // UpdateAll(null) is called.
            if ((this.backend.DeviceCurrentStatus==null)||(this.backend.DeviceCurrentStatus.MovingState != HardwareDevice_OptoSwitch.MovingState.Stopped))
				newPosition = null;


            // update GUI
            this.channelsControl.UpdateAll(newPosition);            
		}
		#endregion

		#region exposition callbacks

		/// <summary>
		/// Clearing the selection stops a highlighted channel from inviting a manual move while the
		/// exposition runs.
		/// </summary>
		protected void OnExpositionStart()
		{
			this.backend.OnExpositionStart();
			this.Selection_ClearSelection();

			// update buttons
			this.GUI_UpdateAll();
		}


		/// <summary>
		/// Edit mode is left first, so the grid is rebound to enabled channels only before the
		/// backend decides whether the exposition may start.
		/// </summary>
		protected bool OnExpositionIsAboutStart()
		{
            if (this.editModeEnabled)
            {
                this.SetEditMode(false);
            }

            return this.backend.OnExpositionIsAboutStart();
		}

		/// <summary>
		/// The start was abandoned after OnExpositionIsAboutStart, so only the backend needs to
		/// roll back; no repaint is made.
		/// </summary>
		protected void OnExpositionCanceledBeforeStart()
		{
			this.backend.OnExpositionCanceledBeforeStart();
		}

		protected void OnExpositionFinish(bool read_interrupted)
		{
            this.backend.OnExpositionFinish(read_interrupted);

            this.GUI_UpdateAll();
		}

		#endregion


		#region GUI events handlers

		/// <summary>
		/// Edits are made on a Clone, so closing the dialog without Apply leaves the live config
		/// untouched; on Apply the backend's config object is replaced as a whole.
		/// </summary>
		private void buttonSettings_Click(object sender, EventArgs e)
		{
			if (this.IsExpositionInProgress)
			{
				return;
			}

			// create config
			OptoSwitchGUI.Config config = this.backend.Config.Clone();

			// create form
			SettingsForm frm_Settings = new SettingsForm(config, this.backend.ExportSettingsID);

			// show modal and fill config
			frm_Settings.ShowDialog();

			if (frm_Settings.Apply)
			{
                this.backend.Config = frm_Settings.Config;
                this.OnConfigChanged();                
			}

			// Disposed explicitly because ShowDialog does not dispose a modal form when it closes.
			frm_Settings.Dispose();
		}

		/// <summary>
		/// The backend applies the new config first, so the "set to document" mode and the repaint
		/// both read the updated flags.
		/// </summary>
		private void OnConfigChanged()
		{
			this.backend.OnConfigChanged();

			this.channelsControl.UsingSetToDocumentMode = this.IsAutomationFromDocumentUsed;

			this.GUI_UpdateAll();
		}
		/// <summary>
		/// Public and idempotent: every call after the first returns at once.
		/// </summary>
		public void OnAtomAndModuleStartedAndReady_RunOnce()
		{
			if (this.pluginOnAtomAndModuleStartedAndReadyWasCalled == true)
				return;
			this.pluginOnAtomAndModuleStartedAndReadyWasCalled = true;

			this.OnAtomAndModuleStartedAndReady();
		}
		public void OnAtomAndModuleStartedAndReady()
		{
		}

		/// <summary>
		/// During an exposition every top button is disabled; otherwise "move to selected"
		/// additionally needs exactly one selected channel.
		/// </summary>
		private void GUI_UpdateButtonsState()
		{
			bool allow_controls = !this.IsExpositionInProgress;

			this.buttonChannelsMoveToNext.Enabled = allow_controls;
			this.buttonEditMode.Enabled = allow_controls;
			this.buttonSettings.Enabled = allow_controls;

			if (allow_controls)
			{
				// selection depending stuffs
				int selected_index = this.GetChannelsListSingleSelectedChannelsIndex();

				// GetChannelsListSingleSelectedChannelsIndex returns -1 for zero or several
				// selected channels, so both cases disable the button.
				this.buttonChannelsMoveToSelected.Enabled = selected_index >= 0;
			}
			else
			{
				this.buttonChannelsMoveToSelected.Enabled = false;
			}
		}

		#region channels control

		/// <summary>
		/// The ChannelsControl reports a negative index for a click that hit no mark, which clears
		/// the selection.
		/// </summary>
		private void channelsControl_MarkClicked(int index)
		{
			if (index < 0)
			{
				this.Selection_ClearSelection();
			}
			else
			{
				this.Selection_SetSelection(index);
			}
		}

		/// <summary>
		/// A double click on a mark moves the device to that channel, unless an exposition is
		/// running or no mark was hit.
		/// </summary>
		private void channelsControl_MarkDoubleClicked(int index)
		{
			if (this.IsExpositionInProgress)
			{
				return;
			}

			// mark was double-clicked, change channel to the marked one

			if (index < 0)
			{
				return;
			}

            this.Device_ManualSetPosition(index);
		}


		private void channelsControl_ChannelMoveRequested(int channel_index)
		{
			if (this.IsExpositionInProgress)
			{
				return;
			}

			// set position
			if (channel_index < 0)
			{
				return;
			}

			this.Device_ManualSetPosition(channel_index);
		}

        /// <summary>
        /// Selection still moves to the requested channel when the backend throws; the error is
        /// only shown to the user.
        /// </summary>
        private void Device_ManualSetPosition(int channel_index)
        {
			// set position
			try
			{
                this.backend.Device_SetPosition(channel_index);
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}
			
			// select the channel
			this.Selection_SetSelection(channel_index);
        }

		#endregion

		#region buttons at the top





		/// <summary>
		/// Acts only when exactly one channel is selected, moving the device to it.
		/// </summary>
		private void buttonChannelsMoveToSelected_Click(object sender, EventArgs e)
		{
			if (this.IsExpositionInProgress)
			{
				return;
			}

			int selected_index = this.GetChannelsListSingleSelectedChannelsIndex();
			if (selected_index < 0)
				return;

			this.Device_ManualSetPosition(selected_index);
		}

		/// <summary>
		/// Возвращает выделенный в гриде каналов канал. 
		/// Если выделенных несколько или ни одного - возвращает -1.
		/// </summary>
		/// <returns></returns>
		private int GetChannelsListSingleSelectedChannelsIndex()
		{
			// Returns a position in the Channels list: with only the channel at position 4
			// selected it returns 4, but with positions 1 and 4 selected it stops at the second
			// hit and returns -1, as it also does when nothing is selected.
			int sel_index = -1; // -1 means multi or none channels selected

			for (int i = 0; i < this.backend.ChannelConfig.Channels.Count; ++i)
			{
				if (this.backend.ChannelConfig.Channels[i].IsSelected)
				{
					// one more selected? fail info
					if (sel_index != -1)
						return -1;

					// mark it and continue finding next
					sel_index = i;
				}
			}

			return sel_index;
		}

		#endregion

		/// <summary>
		/// Header changes are ignored; a changed value in the "is enabled" column triggers a
		/// repaint, which restyles the row as enabled or disabled.
		/// </summary>
		private void gridChannels_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Ignore clicks that are on the header.
			if (e.RowIndex < 0)
			{
				return;
			}
            

			// "is enabled" column
			else if (e.ColumnIndex == this.ColumnChannelsIsEnabled.Index)
			{
                GUI_UpdateAll();
            }
		}

		/// <summary>
		/// Оповещение привязанных контролов данных об изменении состояния.
		/// </summary>
		private void UpdateBindings()
		{
			// ResetBindings(false) makes the grid re-read property values but not its column
			// layout; the counter keeps the selection events this raises from rewriting channel
			// flags.
			++this.suppressGUIChanges;
			try
			{
				this.dataBindingSource.ResetBindings( false);
				this.GUI_UpdateChannelsGridData();
			}
			finally
			{
				--this.suppressGUIChanges;
			}
		}

		/// <summary>
		/// Ошибки при забивке данных в грид игнорируются.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridChannels_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		/// <summary>
		/// A left click on empty grid space, where HitTest reports no cell or header, clears the
		/// selection.
		/// </summary>
		private void gridChannels_MouseClick(object sender, MouseEventArgs e)
		{
			if ((e.Button == MouseButtons.Left) && (this.gridChannels.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None))
			{
				this.Selection_ClearSelection();
			}
		}

		/// <summary>
		/// Задаёт выделенный канал и снимает выделение со всех остальных.
		/// </summary>
		/// <param name="index_to_select"></param>
		private void Selection_SetSelection(int index_to_select)
		{
			// Counts list positions, so an index outside 0..Count-1 leaves every channel
			// unselected.
			int index = 0;
			foreach (OptoSwitchGUI.Types.Channel chn in this.backend.ChannelConfig.Channels)
			{
				// selecting
				chn.IsSelected = (index_to_select == index);
				++index;
			}

			// update gui state
			this.GUI_UpdateAll();
		}

		private void Selection_ClearSelection()
		{
			// unselect all
			foreach (OptoSwitchGUI.Types.Channel chn in this.backend.ChannelConfig.Channels)
			{
				// unselect
				chn.IsSelected = false;
			}

			// update gui state
			this.GUI_UpdateAll();
		}

		/// <summary>
		/// При смене выделения применяем выделение во внутреннюю модель.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridChannels_SelectionChanged(object sender, EventArgs e)
		{
			// While refilling code is running, grid selection is a side effect and must not be
			// copied back into the channels.
			if (this.suppressGUIChanges > 0)
			{
				return;
			}

			// Copies the grid's row selection into each bound channel; rows only exist for visible
			// channels, so hidden ones keep their previous IsSelected value.
			foreach (DataGridViewRow row in this.gridChannels.Rows)
			{
				Channel channel = row.DataBoundItem as Channel;
				channel.IsSelected = row.Selected;
			}
            
			this.GUI_UpdateAll();
		}


		/// <summary>
		/// Заполняет данными грид каналов.
		/// </summary>
		private void GUI_UpdateChannelsGridData()
		{
			// suppres changes
			++this.suppressGUIChanges;

            try
            {
                // Read once so that every row is compared with the same current position.
                int? curChannel = this.backend.DeviceCurrentStatus?.Position;

                // remove all selection
                this.gridChannels.ClearSelection();

                // set data
                int row_index = 0;
                // row_index counts only visible channels, pairing each one with the grid row built
                // for it in the same order by RebindChannelsGrid.
                foreach (OptoSwitchGUI.Types.Channel chn in this.backend.ChannelConfig.Channels)
                {
                    if (this.IsChannelVisible(chn))
                    {
                        DataGridViewRow row = this.gridChannels.Rows[row_index];

                        // font stuff
                        var defaultFont = this.gridChannels.DefaultCellStyle.Font;
                        // Created lazily on first use and kept for later calls; Dispose releases
                        // it.
                        var boldFont = this.gridBoldFont ?? (this.gridBoldFont = new Font(defaultFont, FontStyle.Bold));

                        // select if selected
                        if (chn.IsSelected)
                            row.Selected = chn.IsSelected;

                        // bold font if this item is current channel
                        if ((curChannel != null) && (chn.Index == curChannel.Value))
                        {
                            row.DefaultCellStyle.Font = boldFont;
                        }
                        else
                        {
                            row.DefaultCellStyle.Font = defaultFont;
                        }
                        // color
                        if (chn.IsEnabled == false)
                        {
                            // Disabled channels keep their normal-looking background even when
                            // selected, so only the foreground marks a selected disabled row.
                            row.DefaultCellStyle.BackColor = GUIConnectionColors.Color_Disabled_Back;
                            row.DefaultCellStyle.ForeColor = GUIConnectionColors.Color_Disabled_Fore;
                            row.DefaultCellStyle.SelectionBackColor = GUIConnectionColors.Color_Disabled_Back;
                            row.DefaultCellStyle.SelectionForeColor = GUIConnectionColors.Color_Selection_Fore;
                        }
                        else
                        {
                            row.DefaultCellStyle.BackColor = GUIConnectionColors.Color_Normal_Back;
                            row.DefaultCellStyle.ForeColor = GUIConnectionColors.Color_Normal_Fore;
                            row.DefaultCellStyle.SelectionBackColor = GUIConnectionColors.Color_Selection_Back;
                            row.DefaultCellStyle.SelectionForeColor = GUIConnectionColors.Color_Selection_Fore;
                        }


                        ++row_index;
                    }
                }
            }
            finally
            {
                --this.suppressGUIChanges;
            }			
		}

		/// <summary>
		/// Ignored during an exposition and for header clicks; which columns react depends on the
		/// column clicked.
		/// </summary>
		private void gridChannels_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (this.IsExpositionInProgress)
			{
				return;
			}

			// проверим что мы в клетке, а не в заголовке таблицы
			if ((e.RowIndex < 0) || (e.ColumnIndex < 0))
				return;

			// грид
			DataGridView dataGrid = sender as DataGridView;
			if (dataGrid == null)
				return;

			// если мы нажали на колонку с чекбоксом - переключить флаг сами
			if (e.ColumnIndex == this.ColumnChannelsIsEnabled.Index)
			{
				// имеет смысл только для режима редактирования
				if (this.editModeEnabled)
				{
					// получить ячейку, которая реагирует  на клик мышкой. 
					DataGridViewCell dtGridCell = dataGrid[this.ColumnChannelsIsEnabled.Index, e.RowIndex];
					// The "is enabled" column is read-only text, so a click flips it by hand: an
					// empty cell becomes "✔", and anything else, including a non-string value,
					// becomes empty.
					if (dtGridCell == null)
						return;

					// прочитать значение флага
					string val = (dtGridCell.Value == null) ? "" : dtGridCell.Value as string;

					// нужно поменять на противоположное
					if (String.Equals("", val))
					{
						// был пустой - становится заполнен
						dtGridCell.Value = "✔";
					}
					else
					{
						// был заполнен - становится пустым
						dtGridCell.Value = "";
					}
				}
			}
			// с полями, которые можно редактировать, и которые не обрабатываются автоматическим бинтингом - нужно просить грид начать редактирование сразу
			else if ((e.ColumnIndex == this.ColumnChannelsName.Index) || (e.ColumnIndex == this.ColumnChannelsMeasurementsTotal.Index))
			{
				// имеет смысл только для режима редактирования
				if (this.editModeEnabled)
				{
					// Если клик пришёлся на ту же ячейку, которая выделена - начать редактирование.
					dataGrid.CurrentCell = dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
					// Editing starts on the first click instead of the grid's default of waiting
					// for a second click on the current cell; passing true selects the whole cell
					// text.
					dataGrid.BeginEdit(true);
				}
			}
		}

		/// <summary>
		/// Outside edit mode a double click on a row moves the device to that row's channel.
		/// </summary>
		private void gridChannels_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (this.IsExpositionInProgress)
			{
				return;
			}

			// проверим что мы в клетке, а не в заголовке таблицы
			if ((e.RowIndex < 0) || (e.ColumnIndex < 0))
				return;

			// грид
			DataGridView dataGrid = sender as DataGridView;
			if (dataGrid == null)
				return;

			// double-click works at non-edit mode, but does nothing at edit mode
			if (this.editModeEnabled)
				return;

			// find channel
			DataGridViewRow row = this.gridChannels.Rows[e.RowIndex];
			// The bound channel supplies its own Index, which is used instead of the row number,
			// since hidden channels make the two differ.
			Types.Channel ch = row.DataBoundItem as Types.Channel;

			// double click on the item - switch channel
			if (ch != null)
			{
				this.Device_ManualSetPosition(ch.Index);
			}
		}

		private void buttonChannelsMoveToNext_Click(object sender, EventArgs e)
		{
			if (this.IsExpositionInProgress)
			{
				return;
			}

			// With no status or an unknown position there is no starting point, so nothing
			// happens.
			if ((this.backend?.DeviceCurrentStatus?.Position) == null)
				return;

			int curr_position = this.backend.DeviceCurrentStatus.Position.Value;

			int next_channel = -1;
			// Iterate all channels after current and pick the first enabled one
			for (int i = 1; i < this.backend.ChannelConfig.Channels.Count; ++i)
			{
				// Walks forward with wrap-around and never revisits the current channel: with 5
				// channels and current position 3, the candidates are 4, 0, 1, 2. If none of them
				// is enabled, next_channel stays -1 and no move is made.
				int ind = (curr_position + i) % (this.backend.ChannelConfig.Channels.Count);
				if (this.backend.ChannelConfig.Channels[ind].IsEnabled)
				{
					next_channel = ind;
					break;
				}
			}

			if (next_channel >=0 )
				this.Device_ManualSetPosition(next_channel);
		}

		private void buttonEditMode_Click(object sender, EventArgs e)
		{
			if (this.IsExpositionInProgress)
			{
				return;
			}

			// Toggles edit mode

			this.SetEditMode(!this.editModeEnabled);
		}
		/// <summary>
		/// The grid is rebound because edit mode changes which channels are visible.
		/// </summary>
		private void SetEditMode(bool enabled)
		{

			this.editModeEnabled = enabled;
			this.RebindChannelsGrid();
			this.GUI_UpdateEditMode();
		}


		#endregion

		#region GUI sync

		/// <summary>
		/// Обновляет GUI, делает доступность всего необходимого.
		/// </summary>
		private void GUI_UpdateEditMode()
		{
			// The counter is raised because changing column visibility and read-only state can
			// make the grid raise selection events.
			++this.suppressGUIChanges;
			try
			{

				// "is enabled" column is visible only in edit mode
				this.ColumnChannelsIsEnabled.Visible = this.editModeEnabled;


				// The index column keeps its designer ReadOnly setting; only these three follow
				// edit mode.
				this.ColumnChannelsName.ReadOnly = !this.editModeEnabled;
				this.ColumnChannelsMeasurementsTotal.ReadOnly = !this.editModeEnabled;
				this.ColumnChannelsMeasurementsDone.ReadOnly = !this.editModeEnabled;

				foreach (DataGridViewRow row in this.gridChannels.Rows)
				{
					// name is ReadOnly if the channel is used for calibration
					OptoSwitchGUI.Types.Channel chn = row.DataBoundItem as OptoSwitchGUI.Types.Channel;
					if (chn != null)
					{
						// A calibration channel's name stays read-only even in edit mode.
						row.Cells[this.ColumnChannelsName.Name].ReadOnly = (chn.UseForCalibration)
							|| (this.ColumnChannelsName.ReadOnly);
					}

				}

				

				// use arrows flags
				this.channelsControl.AllowEditMode = this.editModeEnabled;

				// tolltip text
				this.buttonEditMode.ImageKey = this.editModeEnabled ? "document-encrypt.png" : "document-edit.png";
				// Icon and tooltip describe the action a click will take: leaving edit mode while
				// it is on, entering it while it is off.
				this.toolTipMain.SetToolTip(this.buttonEditMode, this.editModeEnabled ?
					Properties.Resources.buttonEditMode_ToolTip_DisableEditMode :
					Properties.Resources.buttonEditMode_ToolTip_EnableEditMode);
			}
			finally
			{
				--this.suppressGUIChanges;
			}


		}
		/// <summary>
		/// The four cases are no answer from the device, stopped at a known channel, stopped at no
		/// known channel, and moving either way; any other motion state leaves the label as it was.
		/// </summary>
		private void GUI_UpdateStatusPanel()
		{
			// Произошел обрыв связи с прибором

			if (this.backend.DeviceCurrentStatus == null)
			{
				this.labelStatus.ForeColor = Color.WhiteSmoke;
				this.labelStatus.BackColor = Color.FromArgb(71, 71, 71);
				this.labelStatus.Text = "Прибор не отвечает";
			}

			// Прибор остановлен, готов к измерениям

			else if ((this.backend.DeviceCurrentStatus.MovingState == HardwareDevice_OptoSwitch.MovingState.Stopped) &&
					 (this.backend.DeviceCurrentStatus.Position != null))
			{
				this.labelStatus.ForeColor = Color.White;
				this.labelStatus.BackColor = Color.FromArgb(12, 126, 0);
				this.labelStatus.Text = "Прибор готов к измерениям";
			}

			// Прибор остановлен, но состояние каналов не определено

			else if ((this.backend.DeviceCurrentStatus.MovingState == HardwareDevice_OptoSwitch.MovingState.Stopped) &&
					 (this.backend.DeviceCurrentStatus.Position == null))
			{
				this.labelStatus.ForeColor = Color.White;
				this.labelStatus.BackColor = Color.DarkRed;
				this.labelStatus.Text = "Прибор остановлен, но канал не определён";
			}

			// Прибор смещает на читаемый канал

			else if ((this.backend.DeviceCurrentStatus.MovingState == HardwareDevice_OptoSwitch.MovingState.Clockwise) ||
					 (this.backend.DeviceCurrentStatus.MovingState == HardwareDevice_OptoSwitch.MovingState.CounterClockwise))
			{
				this.labelStatus.ForeColor = Color.White;
				this.labelStatus.BackColor = Color.DarkBlue;
				this.labelStatus.Text = "Происходит смена текущего канала";
			}

			// Forces an immediate repaint of the label instead of waiting for the next paint
			// cycle.
			this.labelStatus.Update();
		}

		#endregion
		#region channel menu and actions


		/// <summary>
		/// Channels control disable / enable click.
		/// </summary>
		/// <param name="channel_index"></param>
		/// <param name="disable"></param>
		private void channelsControl_ChannelSetDisabled(int channel_index, bool disable)
		{
			if (this.IsExpositionInProgress)
			{
				return;
			}

			// The backend changes the channel's flag; GUI_UpdateAll then restyles rows without
			// rebinding, so the set of visible rows stays the same.
			this.backend.Channel_SetDisabled(channel_index, disable);
			this.GUI_UpdateAll();
		}

		/// <summary>
		/// Channels control - toggle use for calibration
		/// </summary>
		/// <param name="channel_index"></param>
		/// <param name="use_for_calibration"></param>
		private void channelsControl_ChannelUseForCalibration(int channel_index, bool use_for_calibration)
		{
			// A rebind follows so that the grid rows and read-only names reflect the new
			// calibration role.
			this.backend.Channel_SetUseForCalibration(channel_index, use_for_calibration);

			this.RebindChannelsGrid();

			this.GUI_UpdateAll();
		}

		private void menuChannels_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.IsExpositionInProgress)
			{
				// Cancelling Opening keeps the menu from appearing at all.
				e.Cancel = true;
				return;
			}

			// get selecte item
			OptoSwitchGUI.Types.Channel ch = this.GetChannelForGridContextMenuStrip();
			// A right click outside any data row leaves no target channel, so no menu appears.
			if (ch == null)
			{
				e.Cancel = true;
				return;
			}

			// update state and visibility of items

			// can toggle disable state only in edit mode
			toolStripMenuItemChannelToggleDisable.Checked = !ch.IsEnabled;
			// Outside edit mode the items stay visible, showing the channel's state, but cannot be
			// clicked.
			toolStripMenuItemChannelToggleDisable.Enabled = this.editModeEnabled;

			// can toogle 'use to calibration' state only in edit mode
			this.toolStripMenuItemChannelUseForCalibration.Checked = ch.UseForCalibration;
			this.toolStripMenuItemChannelUseForCalibration.Enabled = this.editModeEnabled;

			// allow link to document is alow is enabled + edit mode is enabled
			this.toolStripMenuItemSetToDocument.Visible = this.IsAutomationFromDocumentUsed;
			// Visible only with document automation on, and clickable only in edit mode.
			this.toolStripMenuItemSetToDocument.Enabled = this.editModeEnabled;

			// don't cancel
			e.Cancel = false;
		}

		/// <summary>
		/// Finds channel which is pointed with the last rightclick.
		/// </summary>
		private OptoSwitchGUI.Types.Channel GetChannelForGridContextMenuStrip()
		{
			// проверим что нечто доступно
			int row_index = this.rowIndexOfGridChannelsContextMenuStrip;
			// Guards against the -1 a header or empty-area click stores, and against a stored row
			// that no longer exists after a rebind.
			if ((row_index < 0) || (row_index >= this.gridChannels.Rows.Count))
				return null;

			// найдём целевой канал по индексу в таблице
			OptoSwitchGUI.Types.Channel result_channel = this.gridChannels.Rows[row_index].DataBoundItem as OptoSwitchGUI.Types.Channel;
			if (result_channel == null)
				return null;

			return result_channel;
		}

		/// <summary>
		/// Remember clicked cell
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridChannels_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
		{
			// Remembers the row so the menu handlers, which have no row argument, know which
			// channel was targeted; -1 for header cells.
			int row_index = e.RowIndex;
			this.rowIndexOfGridChannelsContextMenuStrip = row_index;
		}

		/// <summary>
		/// Mono's grid raises no CellContextMenuStripNeeded: the right-clicked row is remembered here.
		/// </summary>
		private void gridChannels_MouseDown(object sender, MouseEventArgs e)
		{
			// HitTest returns -1 for empty space, which later makes
			// GetChannelForGridContextMenuStrip return null.
			if (e.Button == MouseButtons.Right)
				this.rowIndexOfGridChannelsContextMenuStrip = this.gridChannels.HitTest(e.X, e.Y).RowIndex;
		}

		/// <summary>
		/// Disable / enable channel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemChannelToggleDisable_Click(object sender, EventArgs e)
		{
			OptoSwitchGUI.Types.Channel ch = this.GetChannelForGridContextMenuStrip();
			if (ch == null)
				return;

			// CheckOnClick has already flipped Checked before Click runs, so it now holds the new
			// state: an enabled channel opens with Checked false, the click makes it true, and the
			// channel is disabled.
			bool disable = this.toolStripMenuItemChannelToggleDisable.Checked;
            
            this.backend.Channel_SetDisabled(ch.Index, disable);

			// rebind 
			this.GUI_UpdateAll();
		}
		/// <summary>
		/// Toggles use of the channel for calibration.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemChannelUseForCalibration_Click(object sender, EventArgs e)
		{
			OptoSwitchGUI.Types.Channel ch = this.GetChannelForGridContextMenuStrip();
			if (ch == null)
				return;

			// This item has no CheckOnClick, so Checked still shows the current state and is
			// negated to get the new one.
			bool use_for_calibration = !this.toolStripMenuItemChannelUseForCalibration.Checked;

			this.backend.Channel_SetUseForCalibration(ch.Index, use_for_calibration);

			this.RebindChannelsGrid();

			// rebind 
			this.GUI_UpdateAll();
		}


		/// <summary>
		/// Меняет канал.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemMoveHere_Click(object sender, EventArgs e)
		{
			OptoSwitchGUI.Types.Channel ch = this.GetChannelForGridContextMenuStrip();
			if (ch == null)
				return;

			this.Device_ManualSetPosition(ch.Index);

		}

		/// <summary>
		/// Адресует канал документу
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemSetToDocument_Click(object sender, EventArgs e)
		{
			// The menu item can be clicked only under the same conditions, but they are checked
			// again here.
			if (this.IsExpositionInProgress)
			{
				return;
			}

			// имеет смысл только для режима редактирования
			if (this.editModeEnabled == false)
				return;
			if (this.IsAutomationFromDocumentUsed == false)
				return;

			OptoSwitchGUI.Types.Channel ch = this.GetChannelForGridContextMenuStrip();
			if (ch == null)
				return;

			this.backend.PushChannelToTheDocument(ch.Index);
			this.GUI_UpdateAll();
		}

		/// <summary>
		/// Adss channel to document from the channels control.
		/// </summary>
		/// <param name="channel_index"></param>
		
		private void channelsControl_ChannelSetToDocument(int channel_index)
		{
			if (this.IsExpositionInProgress)
			{
				return;
			}

			// имеет смысл только для режима редактирования
			if (this.editModeEnabled == false)
				return;
			if (this.IsAutomationFromDocumentUsed == false)
				return;

			// нечего добавлять
			if (channel_index < 0)
			{
				return;
			}

			// The channel control passes a list position, used the same way as ch.Index from the
			// grid menu.
			this.backend.PushChannelToTheDocument(channel_index);
			this.GUI_UpdateAll();
		}

		#endregion
		#region Form designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			// Releases the bold font created lazily in GUI_UpdateChannelsGridData; the default
			// font it was derived from belongs to the grid.
			if (disposing && (this.gridBoldFont != null))
			{
				this.gridBoldFont.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
			this.buttonChannelsMoveToSelected = new System.Windows.Forms.Button();
			this.imageListIcons48 = new System.Windows.Forms.ImageList(this.components);
			this.buttonEditMode = new System.Windows.Forms.Button();
			this.buttonSettings = new System.Windows.Forms.Button();
			this.buttonChannelsMoveToNext = new System.Windows.Forms.Button();
			this.pictureBoxHint = new System.Windows.Forms.PictureBox();
			this.imageListIcons32 = new System.Windows.Forms.ImageList(this.components);
			this.tableMain = new System.Windows.Forms.TableLayoutPanel();
			this.labelStatus = new System.Windows.Forms.Label();
			this.tableChannelsList = new System.Windows.Forms.TableLayoutPanel();
			this.gridChannels = new System.Windows.Forms.DataGridView();
			this.ColumnChannelsIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnChannelsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnChannelsMeasurementsDone = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnChannelsMeasurementsTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnChannelsIsEnabled = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.menuChannels = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemChannelToggleDisable = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemChannelUseForCalibration = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator0 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemMoveHere = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSetToDocument = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemCancel = new System.Windows.Forms.ToolStripMenuItem();
			this.tableTopButtons = new System.Windows.Forms.TableLayoutPanel();
			this.panelBorder = new System.Windows.Forms.Panel();
			this.tableChannels = new System.Windows.Forms.TableLayoutPanel();
			this.channelsControl = new OptoSwitchGUI.GUI.ChannelsControl();
			this.tableDocumentFixedChannelWrapper = new System.Windows.Forms.TableLayoutPanel();
			this.tableDocumentFixedChannel = new System.Windows.Forms.TableLayoutPanel();
			this.labelDocumentFixedChannel = new System.Windows.Forms.Label();
			this.imageListIcons64 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHint)).BeginInit();
			this.tableMain.SuspendLayout();
			this.tableChannelsList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridChannels)).BeginInit();
			this.menuChannels.SuspendLayout();
			this.tableTopButtons.SuspendLayout();
			this.panelBorder.SuspendLayout();
			this.tableChannels.SuspendLayout();
			this.tableDocumentFixedChannelWrapper.SuspendLayout();
			this.tableDocumentFixedChannel.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolTipMain
			// 
			this.toolTipMain.AutoPopDelay = 60000;
			this.toolTipMain.InitialDelay = 500;
			this.toolTipMain.ReshowDelay = 100;
			// 
			// buttonChannelsMoveToSelected
			// 
			resources.ApplyResources(this.buttonChannelsMoveToSelected, "buttonChannelsMoveToSelected");
			this.buttonChannelsMoveToSelected.ImageList = this.imageListIcons48;
			this.buttonChannelsMoveToSelected.Name = "buttonChannelsMoveToSelected";
			this.toolTipMain.SetToolTip(this.buttonChannelsMoveToSelected, resources.GetString("buttonChannelsMoveToSelected.ToolTip"));
			this.buttonChannelsMoveToSelected.UseVisualStyleBackColor = true;
			this.buttonChannelsMoveToSelected.Click += new System.EventHandler(this.buttonChannelsMoveToSelected_Click);
			// 
			// imageListIcons48
			// 
			this.imageListIcons48.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons48.ImageStream")));
			this.imageListIcons48.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListIcons48.Images.SetKeyName(0, "configure.png");
			this.imageListIcons48.Images.SetKeyName(1, "document-decrypt.png");
			this.imageListIcons48.Images.SetKeyName(2, "document-edit.png");
			this.imageListIcons48.Images.SetKeyName(3, "document-edit-decrypt.png");
			this.imageListIcons48.Images.SetKeyName(4, "document-encrypt.png");
			this.imageListIcons48.Images.SetKeyName(5, "preferences-desktop-cryptography.png");
			this.imageListIcons48.Images.SetKeyName(6, "preferences-other.png");
			this.imageListIcons48.Images.SetKeyName(7, "preferences-system.png");
			this.imageListIcons48.Images.SetKeyName(8, "run-build.png");
			this.imageListIcons48.Images.SetKeyName(9, "run-build-configure.png");
			this.imageListIcons48.Images.SetKeyName(10, "snap-orthogonal.png");
			this.imageListIcons48.Images.SetKeyName(11, "system-lock-screen.png");
			this.imageListIcons48.Images.SetKeyName(12, "system-run.png");
			this.imageListIcons48.Images.SetKeyName(13, "transform-move.png");
			this.imageListIcons48.Images.SetKeyName(14, "media-playback-start.png");
			this.imageListIcons48.Images.SetKeyName(15, "go-bottom.png");
			this.imageListIcons48.Images.SetKeyName(16, "go-last-view.png");
			this.imageListIcons48.Images.SetKeyName(17, "go-next.png");
			this.imageListIcons48.Images.SetKeyName(18, "go-next-view.png");
			this.imageListIcons48.Images.SetKeyName(19, "go-top.png");
			// 
			// buttonEditMode
			// 
			resources.ApplyResources(this.buttonEditMode, "buttonEditMode");
			this.buttonEditMode.ImageList = this.imageListIcons48;
			this.buttonEditMode.Name = "buttonEditMode";
			this.toolTipMain.SetToolTip(this.buttonEditMode, resources.GetString("buttonEditMode.ToolTip"));
			this.buttonEditMode.UseVisualStyleBackColor = true;
			this.buttonEditMode.Click += new System.EventHandler(this.buttonEditMode_Click);
			// 
			// buttonSettings
			// 
			resources.ApplyResources(this.buttonSettings, "buttonSettings");
			this.buttonSettings.ImageList = this.imageListIcons48;
			this.buttonSettings.Name = "buttonSettings";
			this.toolTipMain.SetToolTip(this.buttonSettings, resources.GetString("buttonSettings.ToolTip"));
			this.buttonSettings.UseVisualStyleBackColor = true;
			this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
			// 
			// buttonChannelsMoveToNext
			// 
			resources.ApplyResources(this.buttonChannelsMoveToNext, "buttonChannelsMoveToNext");
			this.buttonChannelsMoveToNext.ImageList = this.imageListIcons48;
			this.buttonChannelsMoveToNext.Name = "buttonChannelsMoveToNext";
			this.toolTipMain.SetToolTip(this.buttonChannelsMoveToNext, resources.GetString("buttonChannelsMoveToNext.ToolTip"));
			this.buttonChannelsMoveToNext.UseVisualStyleBackColor = true;
			this.buttonChannelsMoveToNext.Click += new System.EventHandler(this.buttonChannelsMoveToNext_Click);
			// 
			// pictureBoxHint
			// 
			resources.ApplyResources(this.pictureBoxHint, "pictureBoxHint");
			this.pictureBoxHint.Image = global::OptoSwitchGUI.Properties.Resources.hint;
			this.pictureBoxHint.Name = "pictureBoxHint";
			this.pictureBoxHint.TabStop = false;
			this.toolTipMain.SetToolTip(this.pictureBoxHint, resources.GetString("pictureBoxHint.ToolTip"));
			// 
			// imageListIcons32
			// 
			this.imageListIcons32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons32.ImageStream")));
			this.imageListIcons32.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListIcons32.Images.SetKeyName(0, "allow_registration");
			this.imageListIcons32.Images.SetKeyName(1, "prohibit_registration");
			this.imageListIcons32.Images.SetKeyName(2, "pause");
			this.imageListIcons32.Images.SetKeyName(3, "unpause");
			this.imageListIcons32.Images.SetKeyName(4, "exit");
			this.imageListIcons32.Images.SetKeyName(5, "settings");
			this.imageListIcons32.Images.SetKeyName(6, "autostart.png");
			this.imageListIcons32.Images.SetKeyName(7, "connect_create");
			this.imageListIcons32.Images.SetKeyName(8, "connect_established");
			this.imageListIcons32.Images.SetKeyName(9, "connect_no");
			this.imageListIcons32.Images.SetKeyName(10, "atommode_manual");
			this.imageListIcons32.Images.SetKeyName(11, "atommode_manual_1");
			this.imageListIcons32.Images.SetKeyName(12, "atommode_manual_2");
			this.imageListIcons32.Images.SetKeyName(13, "atommode_auto");
			this.imageListIcons32.Images.SetKeyName(14, "atommode_auto_1");
			this.imageListIcons32.Images.SetKeyName(15, "atommode_auto_2");
			this.imageListIcons32.Images.SetKeyName(16, "atommode_auto_3");
			this.imageListIcons32.Images.SetKeyName(17, "network-connect");
			this.imageListIcons32.Images.SetKeyName(18, "network-disconnect");
			this.imageListIcons32.Images.SetKeyName(19, "applications-education-university.png");
			this.imageListIcons32.Images.SetKeyName(20, "applications-system.png");
			this.imageListIcons32.Images.SetKeyName(21, "task-delegate.png");
			this.imageListIcons32.Images.SetKeyName(22, "configure.png");
			this.imageListIcons32.Images.SetKeyName(23, "document-decrypt.png");
			this.imageListIcons32.Images.SetKeyName(24, "document-edit.png");
			this.imageListIcons32.Images.SetKeyName(25, "document-encrypt.png");
			this.imageListIcons32.Images.SetKeyName(26, "emblem-locked.png");
			this.imageListIcons32.Images.SetKeyName(27, "emblem-unlocked.png");
			this.imageListIcons32.Images.SetKeyName(28, "go-next.png");
			this.imageListIcons32.Images.SetKeyName(29, "go-next-view.png");
			this.imageListIcons32.Images.SetKeyName(30, "preferences-desktop-cryptography.png");
			this.imageListIcons32.Images.SetKeyName(31, "preferences-other.png");
			this.imageListIcons32.Images.SetKeyName(32, "preferences-system.png");
			this.imageListIcons32.Images.SetKeyName(33, "run-build.png");
			this.imageListIcons32.Images.SetKeyName(34, "run-build-configure.png");
			this.imageListIcons32.Images.SetKeyName(35, "snap-orthogonal.png");
			this.imageListIcons32.Images.SetKeyName(36, "system-lock-screen.png");
			this.imageListIcons32.Images.SetKeyName(37, "system-run.png");
			this.imageListIcons32.Images.SetKeyName(38, "transform-move.png");
			// 
			// tableMain
			// 
			resources.ApplyResources(this.tableMain, "tableMain");
			this.tableMain.Controls.Add(this.labelStatus, 0, 3);
			this.tableMain.Controls.Add(this.tableChannelsList, 1, 2);
			this.tableMain.Controls.Add(this.tableTopButtons, 0, 0);
			this.tableMain.Controls.Add(this.panelBorder, 0, 2);
			this.tableMain.Controls.Add(this.tableDocumentFixedChannelWrapper, 0, 1);
			this.tableMain.Name = "tableMain";
			// 
			// labelStatus
			// 
			this.labelStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(126)))), ((int)(((byte)(0)))));
			this.labelStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tableMain.SetColumnSpan(this.labelStatus, 2);
			resources.ApplyResources(this.labelStatus, "labelStatus");
			this.labelStatus.ForeColor = System.Drawing.Color.White;
			this.labelStatus.Name = "labelStatus";
			// 
			// tableChannelsList
			// 
			resources.ApplyResources(this.tableChannelsList, "tableChannelsList");
			this.tableChannelsList.Controls.Add(this.gridChannels, 0, 0);
			this.tableChannelsList.Name = "tableChannelsList";
			// 
			// gridChannels
			// 
			this.gridChannels.AllowUserToAddRows = false;
			this.gridChannels.AllowUserToDeleteRows = false;
			this.gridChannels.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridChannels.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.gridChannels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridChannels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnChannelsIndex,
            this.ColumnChannelsName,
            this.ColumnChannelsMeasurementsDone,
            this.ColumnChannelsMeasurementsTotal,
            this.ColumnChannelsIsEnabled});
			this.gridChannels.ContextMenuStrip = this.menuChannels;
			resources.ApplyResources(this.gridChannels, "gridChannels");
			this.gridChannels.MultiSelect = false;
			this.gridChannels.Name = "gridChannels";
			this.gridChannels.RowHeadersVisible = false;
			this.gridChannels.RowTemplate.Height = 26;
			this.gridChannels.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.gridChannels.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridChannels.ShowCellErrors = false;
			this.gridChannels.ShowCellToolTips = false;
			this.gridChannels.ShowEditingIcon = false;
			this.gridChannels.ShowRowErrors = false;
			this.gridChannels.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridChannels_CellClick);
			this.gridChannels.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.gridChannels_CellContextMenuStripNeeded);
			this.gridChannels.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridChannels_CellDoubleClick);
			this.gridChannels.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridChannels_CellValueChanged);
			this.gridChannels.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridChannels_DataError);
			this.gridChannels.SelectionChanged += new System.EventHandler(this.gridChannels_SelectionChanged);
			this.gridChannels.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridChannels_MouseClick);
			this.gridChannels.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridChannels_MouseDown);
			// 
			// ColumnChannelsIndex
			// 
			this.ColumnChannelsIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.ColumnChannelsIndex.DataPropertyName = "GridHumanIndex";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnChannelsIndex.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.ColumnChannelsIndex, "ColumnChannelsIndex");
			this.ColumnChannelsIndex.Name = "ColumnChannelsIndex";
			this.ColumnChannelsIndex.ReadOnly = true;
			this.ColumnChannelsIndex.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnChannelsIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnChannelsName
			// 
			this.ColumnChannelsName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnChannelsName.DataPropertyName = "GridTitle";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.ColumnChannelsName.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.ColumnChannelsName, "ColumnChannelsName");
			this.ColumnChannelsName.Name = "ColumnChannelsName";
			this.ColumnChannelsName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnChannelsMeasurementsDone
			// 
			this.ColumnChannelsMeasurementsDone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.ColumnChannelsMeasurementsDone.DataPropertyName = "GridMeasurementsDone";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnChannelsMeasurementsDone.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.ColumnChannelsMeasurementsDone, "ColumnChannelsMeasurementsDone");
			this.ColumnChannelsMeasurementsDone.Name = "ColumnChannelsMeasurementsDone";
			this.ColumnChannelsMeasurementsDone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnChannelsMeasurementsTotal
			// 
			this.ColumnChannelsMeasurementsTotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.ColumnChannelsMeasurementsTotal.DataPropertyName = "GridMeasurementsTotal";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnChannelsMeasurementsTotal.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.ColumnChannelsMeasurementsTotal, "ColumnChannelsMeasurementsTotal");
			this.ColumnChannelsMeasurementsTotal.Name = "ColumnChannelsMeasurementsTotal";
			this.ColumnChannelsMeasurementsTotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnChannelsIsEnabled
			// 
			this.ColumnChannelsIsEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.ColumnChannelsIsEnabled.DataPropertyName = "GridIsEnabled";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnChannelsIsEnabled.DefaultCellStyle = dataGridViewCellStyle6;
			resources.ApplyResources(this.ColumnChannelsIsEnabled, "ColumnChannelsIsEnabled");
			this.ColumnChannelsIsEnabled.Name = "ColumnChannelsIsEnabled";
			this.ColumnChannelsIsEnabled.ReadOnly = true;
			this.ColumnChannelsIsEnabled.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnChannelsIsEnabled.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// menuChannels
			// 
			this.menuChannels.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.menuChannels.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemChannelToggleDisable,
            this.toolStripMenuItemChannelUseForCalibration,
            this.toolStripMenuItemSetToDocument,
            this.toolStripSeparator0,
            this.toolStripMenuItemMoveHere,
            this.toolStripSeparator1,
            this.toolStripMenuItemCancel});
			this.menuChannels.Name = "menuMarks";
			resources.ApplyResources(this.menuChannels, "menuChannels");
			this.menuChannels.Opening += new System.ComponentModel.CancelEventHandler(this.menuChannels_Opening);
			// 
			// toolStripMenuItemChannelToggleDisable
			// 
			this.toolStripMenuItemChannelToggleDisable.CheckOnClick = true;
			this.toolStripMenuItemChannelToggleDisable.Name = "toolStripMenuItemChannelToggleDisable";
			resources.ApplyResources(this.toolStripMenuItemChannelToggleDisable, "toolStripMenuItemChannelToggleDisable");
			this.toolStripMenuItemChannelToggleDisable.Click += new System.EventHandler(this.toolStripMenuItemChannelToggleDisable_Click);
			// 
			// toolStripMenuItemChannelUseForCalibration
			// 
			this.toolStripMenuItemChannelUseForCalibration.Name = "toolStripMenuItemChannelUseForCalibration";
			resources.ApplyResources(this.toolStripMenuItemChannelUseForCalibration, "toolStripMenuItemChannelUseForCalibration");
			this.toolStripMenuItemChannelUseForCalibration.Click += new System.EventHandler(this.toolStripMenuItemChannelUseForCalibration_Click);
			// 
			// toolStripSeparator0
			// 
			this.toolStripSeparator0.Name = "toolStripSeparator0";
			resources.ApplyResources(this.toolStripSeparator0, "toolStripSeparator0");
			// 
			// toolStripMenuItemMoveHere
			// 
			this.toolStripMenuItemMoveHere.Name = "toolStripMenuItemMoveHere";
			resources.ApplyResources(this.toolStripMenuItemMoveHere, "toolStripMenuItemMoveHere");
			this.toolStripMenuItemMoveHere.Click += new System.EventHandler(this.toolStripMenuItemMoveHere_Click);
			// 
			// toolStripMenuItemSetToDocument
			// 
			this.toolStripMenuItemSetToDocument.Name = "toolStripMenuItemSetToDocument";
			resources.ApplyResources(this.toolStripMenuItemSetToDocument, "toolStripMenuItemSetToDocument");
			this.toolStripMenuItemSetToDocument.Click += new System.EventHandler(this.toolStripMenuItemSetToDocument_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripMenuItemCancel
			// 
			this.toolStripMenuItemCancel.Name = "toolStripMenuItemCancel";
			resources.ApplyResources(this.toolStripMenuItemCancel, "toolStripMenuItemCancel");
			// 
			// tableTopButtons
			// 
			resources.ApplyResources(this.tableTopButtons, "tableTopButtons");
			this.tableMain.SetColumnSpan(this.tableTopButtons, 2);
			this.tableTopButtons.Controls.Add(this.buttonEditMode, 3, 0);
			this.tableTopButtons.Controls.Add(this.buttonSettings, 4, 0);
			this.tableTopButtons.Controls.Add(this.buttonChannelsMoveToNext, 1, 0);
			this.tableTopButtons.Controls.Add(this.buttonChannelsMoveToSelected, 0, 0);
			this.tableTopButtons.Name = "tableTopButtons";
			// 
			// panelBorder
			// 
			this.panelBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBorder.Controls.Add(this.tableChannels);
			resources.ApplyResources(this.panelBorder, "panelBorder");
			this.panelBorder.Name = "panelBorder";
			// 
			// tableChannels
			// 
			this.tableChannels.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.tableChannels, "tableChannels");
			this.tableChannels.Controls.Add(this.channelsControl, 0, 1);
			this.tableChannels.Name = "tableChannels";
			// 
			// channelsControl
			// 
			resources.ApplyResources(this.channelsControl, "channelsControl");
			this.channelsControl.Name = "channelsControl";
			this.channelsControl.MarkClicked += new OptoSwitchGUI.GUI.ChannelsControl.MarkClickedEventHandler(this.channelsControl_MarkClicked);
			this.channelsControl.MarkDoubleClicked += new OptoSwitchGUI.GUI.ChannelsControl.MarkDoubleClickedEventHandler(this.channelsControl_MarkDoubleClicked);
			this.channelsControl.ChannelMoveRequested += new OptoSwitchGUI.GUI.ChannelsControl.ChannelMoveRequestedEventHandler(this.channelsControl_ChannelMoveRequested);
			this.channelsControl.ChannelSetToDocument += new OptoSwitchGUI.GUI.ChannelsControl.ChannelSetToDocumentEventHandler(this.channelsControl_ChannelSetToDocument);
			this.channelsControl.ChannelSetDisabled += new OptoSwitchGUI.GUI.ChannelsControl.ChannelSetDisabledEventHandler(this.channelsControl_ChannelSetDisabled);
			this.channelsControl.ChannelUseForCalibration += new OptoSwitchGUI.GUI.ChannelsControl.ChannelUseForCalibrationEventHandler(this.channelsControl_ChannelUseForCalibration);
			// 
			// tableDocumentFixedChannelWrapper
			// 
			resources.ApplyResources(this.tableDocumentFixedChannelWrapper, "tableDocumentFixedChannelWrapper");
			this.tableMain.SetColumnSpan(this.tableDocumentFixedChannelWrapper, 2);
			this.tableDocumentFixedChannelWrapper.Controls.Add(this.tableDocumentFixedChannel, 0, 0);
			this.tableDocumentFixedChannelWrapper.Name = "tableDocumentFixedChannelWrapper";
			// 
			// tableDocumentFixedChannel
			// 
			resources.ApplyResources(this.tableDocumentFixedChannel, "tableDocumentFixedChannel");
			this.tableDocumentFixedChannel.BackColor = System.Drawing.Color.DarkOrange;
			this.tableDocumentFixedChannel.Controls.Add(this.pictureBoxHint, 3, 0);
			this.tableDocumentFixedChannel.Controls.Add(this.labelDocumentFixedChannel, 1, 0);
			this.tableDocumentFixedChannel.ForeColor = System.Drawing.Color.White;
			this.tableDocumentFixedChannel.Name = "tableDocumentFixedChannel";
			// 
			// labelDocumentFixedChannel
			// 
			resources.ApplyResources(this.labelDocumentFixedChannel, "labelDocumentFixedChannel");
			this.labelDocumentFixedChannel.Name = "labelDocumentFixedChannel";
			// 
			// imageListIcons64
			// 
			this.imageListIcons64.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons64.ImageStream")));
			this.imageListIcons64.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListIcons64.Images.SetKeyName(0, "configure.png");
			this.imageListIcons64.Images.SetKeyName(1, "document-edit.png");
			this.imageListIcons64.Images.SetKeyName(2, "go-next.png");
			this.imageListIcons64.Images.SetKeyName(3, "preferences-desktop-cryptography.png");
			this.imageListIcons64.Images.SetKeyName(4, "preferences-other.png");
			this.imageListIcons64.Images.SetKeyName(5, "preferences-system.png");
			this.imageListIcons64.Images.SetKeyName(6, "system-lock-screen.png");
			this.imageListIcons64.Images.SetKeyName(7, "transform-move.png");
			// 
			// MainUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableMain);
			this.DoubleBuffered = true;
			this.Name = "MainUserControl";
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHint)).EndInit();
			this.tableMain.ResumeLayout(false);
			this.tableMain.PerformLayout();
			this.tableChannelsList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridChannels)).EndInit();
			this.menuChannels.ResumeLayout(false);
			this.tableTopButtons.ResumeLayout(false);
			this.tableTopButtons.PerformLayout();
			this.panelBorder.ResumeLayout(false);
			this.tableChannels.ResumeLayout(false);
			this.tableDocumentFixedChannelWrapper.ResumeLayout(false);
			this.tableDocumentFixedChannelWrapper.PerformLayout();
			this.tableDocumentFixedChannel.ResumeLayout(false);
			this.tableDocumentFixedChannel.PerformLayout();
			this.ResumeLayout(false);

		}

        #endregion
        /// <summary>
        /// Besides the designer's tooltips, the tooltip of buttonEditMode is replaced on every
        /// GUI_UpdateEditMode.
        /// </summary>
        private ToolTip toolTipMain;
        private ImageList imageListIcons32;
        private TableLayoutPanel tableMain;
        private TableLayoutPanel tableChannelsList;
        private TableLayoutPanel tableTopButtons;
        private Button buttonChannelsMoveToSelected;
        private Button buttonEditMode;
        private Button buttonSettings;
        private OptoSwitchGUI.GUI.ChannelsControl channelsControl;
        private Button buttonChannelsMoveToNext;
        /// <summary>
        /// Bound through dataBindingSource to the visible channels; row order follows the order of
        /// the Channels list.
        /// </summary>
        private DataGridView gridChannels;
        private ImageList imageListIcons48;
        private ImageList imageListIcons64;
        private DataGridViewTextBoxColumn ColumnChannelsIndex;
        private DataGridViewTextBoxColumn ColumnChannelsName;
        private DataGridViewTextBoxColumn ColumnChannelsMeasurementsDone;
        private DataGridViewTextBoxColumn ColumnChannelsMeasurementsTotal;
        /// <summary>
        /// Shown only in edit mode; its text is toggled by hand in gridChannels_CellClick because
        /// the column is read-only.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnChannelsIsEnabled;
        private TableLayoutPanel tableChannels;
        private Panel panelBorder;
        private Label labelStatus;
        /// <summary>
        /// Its Opening handler decides visibility and enablement per channel and cancels the menu
        /// when no channel is targeted.
        /// </summary>
        private ContextMenuStrip menuChannels;
        private ToolStripMenuItem toolStripMenuItemChannelToggleDisable;
        private ToolStripMenuItem toolStripMenuItemChannelUseForCalibration;
        private ToolStripSeparator toolStripSeparator0;
        private ToolStripMenuItem toolStripMenuItemMoveHere;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemCancel;
        private TableLayoutPanel tableDocumentFixedChannel;
        private PictureBox pictureBoxHint;
        private Label labelDocumentFixedChannel;
        private ToolStripMenuItem toolStripMenuItemSetToDocument;
        private TableLayoutPanel tableDocumentFixedChannelWrapper;
    }
}
