/*
 * Connects a floating autosampler window to the probe grid, builds probe lists from the analysis
 * table or the clipboard, handles service gas-stage selection, and moves the mirror between axial
 * and radial positions during a measurement. The autosampler form raises events, and the handlers
 * for them first push the grid's probe list into the backend field. They then copy the backend's
 * selection back into the grid rows while a suppression flag is set, and save the field. Window
 * geometry is written to the config when the form is shown and again when it closes. When the user
 * closes the form it is only hidden, so one instance keeps its handlers and is reused until its
 * owner closes.
 */
using System;
using System.Collections .ObjectModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using AtomNET;
using AtomPluginNet;
using AuxiliaryStuffNet;
using HardwareDevice_ICP;
using Autosampler2D.GUI;
using Autosampler2D;
using XMLAdvanced_Net;
using Stuff;

namespace ICPSpectrometerGUI
{
#region Code

    public partial class MainUserControl : AtomPluginNetBaseClass, IMeasurementEventReceiverNet
    {

        //----------------------------------------------

        private void FormAutosampler_CreateAndShow()
        {
            // The form is built once and then reused, and its handlers are attached only at that
            // point, so showing it again never subscribes them a second time.
            if (formAutosampler == null)
            {
                formAutosampler                  = new FormAutoSampler();
                formAutosampler.SetAutosamplerBackend(autosamplerBackend);
                formAutosampler.FormClosing     += new FormClosingEventHandler  (FormAutoSampler_FormClosing);
                formAutosampler.SelectionChanged+= new EventHandler(formAutoSampler_SelectionChanged);
                formAutosampler.TubesSettingsChanged += new EventHandler(formAutoSampler_TubesSettingsChanged);
                formAutosampler.MoveOrderChanged += new EventHandler(formAutoSampler_MoveOrderChanged);
            }

            // Wraps the host's native window handle in an IWin32Window so the form can be shown as
            // an owned window; owned forms stay above their owner and are closed with it, which
            // arrives as CloseReason.FormOwnerClosing.
            NativeWindow mdiAtomWindow = new NativeWindow();
            IntPtr hAtomWnd = atomWindowWrapper.GetHandler();
            mdiAtomWindow.AssignHandle(hAtomWnd);
            IWin32Window atomMainWindowHandle = mdiAtomWindow;

            if (config != null)
            {
                // Position and size are restored separately, and each pair is applied only when
                // both values differ from the not-set marker. StartPosition must be Manual, or the
                // default placement overrides Left and Top.
                if (config.AutosamplerControlWindowX != Config.AutosamplerControlWindow_NotSetValue && config.AutosamplerControlWindowY != Config.AutosamplerControlWindow_NotSetValue)
                {
                    formAutosampler.StartPosition = FormStartPosition.Manual;
                    formAutosampler.Left          = config.AutosamplerControlWindowX;
                    formAutosampler.Top           = config.AutosamplerControlWindowY;
                }

                if (config.AutosamplerControlWindowWidth != Config.AutosamplerControlWindow_NotSetValue && config.AutosamplerControlWindowHeight != Config.AutosamplerControlWindow_NotSetValue)
                {
                    formAutosampler.Size          = new Size(config.AutosamplerControlWindowWidth, config.AutosamplerControlWindowHeight);
                }
            }

            formAutosampler.Show(atomMainWindowHandle);

            // Saving right after Show records the geometry actually in use, including a default
            // placement when nothing was stored yet.
            FormAutoSampler_SavePositionToConfig();
        }

        //----------------------------------------------

        private void FormAutoSampler_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Geometry is saved before the form is hidden or closed, so the next show reopens it
            // at the same place and size.
            FormAutoSampler_SavePositionToConfig();

            if (formAutosampler != null)
            {
                // When the owner closes, the field is cleared so a later call to
                // FormAutosampler_CreateAndShow builds and wires a new instance.
                if (e.CloseReason == CloseReason.FormOwnerClosing)
                {
                    formAutosampler.Close();
                    formAutosampler = null;
                }

                // A close by the user is turned into a hide, so the instance and its state survive
                // for the next show.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    formAutosampler.Hide();
        
                    // Need to cancel closing
                    e.Cancel = true;
                }
            }
        }  

        //----------------------------------------------

        void FormAutoSampler_SavePositionToConfig()
        {
            // Does nothing until both the config and the form exist.
            if (config != null && formAutosampler != null)
            {
                config.AutosamplerControlWindowX      = formAutosampler.Left;
                config.AutosamplerControlWindowY      = formAutosampler.Top;
                config.AutosamplerControlWindowWidth  = formAutosampler.Width;
                config.AutosamplerControlWindowHeight = formAutosampler.Height;
            }
        }

        //----------------------------------------------

		void formAutoSampler_SelectionChanged(object sender, EventArgs e)
		{
			// A selection made in the autosampler view decides which grid rows are selected.
			Autosampler_CopySelectionToProbeList();
		}

        //----------------------------------------------

		void formAutoSampler_TubesSettingsChanged(object sender, EventArgs e)
		{
			// The order matters: probe data goes into the field first, then the selection is
			// mirrored into the grid, and only then is the updated field saved.
			Autosampler_UpdateField();
			Autosampler_CopySelectionToProbeList();

			if (autosamplerBackend != null)
			{
				autosamplerBackend.SaveField();
			}
		}

        //----------------------------------------------

		void formAutoSampler_MoveOrderChanged(object sender, EventArgs e)
		{
			// Runs the same update, selection copy and save sequence as a change to the tube
			// settings.
			Autosampler_UpdateField();
			Autosampler_CopySelectionToProbeList();

			if (autosamplerBackend != null)
			{
				autosamplerBackend.SaveField();
			}
		}

        //----------------------------------------------

		private void Autosampler_UpdateField()
		{
			// When the list and grid row counts differ, grid row indexes would not match list
			// positions, so the field is left unchanged and no redraw happens.
			if (probeList.Count != gridProbes.Rows.Count)// Данные устарели
				return;

			if (autosamplerBackend != null)
			{
				autosamplerBackend.UpdateFieldProbesData(probeList);
			}

			if (formAutosampler != null)
			{
				formAutosampler.UpdateImage();
			}
		}

        //----------------------------------------------

		private void Autosampler_CopySelectionToProbeList()
		{
			if (autosamplerBackend == null)
				return;

			// The previous flag value is restored instead of being cleared, so a call made while
			// suppression is already on leaves it on. The finally block restores it even if
			// updating a row throws.
			bool oldSuppress = gridProbes_SelectionChanged_Suppressed;

			try
			{
				gridProbes_SelectionChanged_Suppressed = true;

				List<Int32> sel = (autosamplerBackend != null) ? autosamplerBackend.GetFieldSelection() : new List<Int32>();

				foreach (DataGridViewRow row in gridProbes.Rows)
				{
					// Each row is selected exactly when its index is in the backend list; for
					// example, selection {0, 2} on a four-row grid selects rows 0 and 2 and clears
					// rows 1 and 3.
					row.Selected = sel.Exists(x => x == row.Index);
				}
			}
			finally
			{
				gridProbes_SelectionChanged_Suppressed = oldSuppress;
			}
		}

        //----------------------------------------------

		private void Autosampler_CopySelectionToField()
		{
			// Works in the opposite direction from Autosampler_CopySelectionToProbeList: row
			// indexes are collected in ascending order, so selected rows 1 and 3 give [1, 3] for
			// the backend.
			List<Int32> sel = new List<Int32>();

			foreach (DataGridViewRow row in gridProbes.Rows)
			{
				if (row.Selected)
					sel.Add(row.Index);
			}

			if (autosamplerBackend != null)
			{
				autosamplerBackend.SetFieldSelection(sel);
			}

			if (formAutosampler != null)
			{
				formAutosampler.UpdateImage();
			}
		}

        //----------------------------------------------

        private void InitAndStartStatusRequester()
        {
            // The callback and the Vezuvii flag are set before Start, so both are in place when
            // requesting begins.
            statusRequester                                = new StatusRequester(icpDevice);
            statusRequester.onStatusReadOnSecondThreadDelegate
                                                           = new StatusRequester.OnStatusReadOnSecondThreadDelegate(OnStatusRead_OnSecondThread);

            statusRequester.requestVezuvii                 = serviceSettings.UseVezuvii;
            statusRequester.Start();
        }

        //----------------------------------------------

        private void ResetParallelsMeasuredState()
        {
            // Only the parallels-done counters are zeroed; names, planned parallels and list order
            // stay as they are.
            foreach (PlanProbe probe in probeList)
            {
                probe.ParallelsDone = 0;
            }
        }

        //----------------------------------------------

		public void ResetPreviousProbeMeasuredIndex()
		{
			// -1 marks that no probe has been measured yet.
			previousProbeMeasuredIndex = -1;
		}

		//----------------------------------------------
        // Формирование списка проб из таблицы проб анализа:
        //
        private void toolStripMenuItemProbeImport_FromTable_Click(object sender, EventArgs e)
        {
            DialogResult dr = MyMessageBox.AskQuestion(MessageBoxButtons.YesNoCancel,
                                                         "Вы действительно хотите сформировать " +
                                                         "новый список проб для измерения из проб " +
                                                         "таблицы анализа?", "Формирование списка " +
                                                         "проб из таблицы");
            // Only an explicit Yes goes on; No, Cancel or closing the dialog keeps the current
            // list.
            if (dr != DialogResult.Yes)
            {
                return;
            }

            ResetGridEditModeTrick();

            PlanProbeList newProbeList = new PlanProbeList();
            Int32 idx = 1;
            foreach (TProbe probe in middleMan.DATAITEM_Get_ProbeCollection())
            {
                // Import stops once the list holds 128 probes, and later table entries are dropped
                // without a message. Null entries are skipped and do not count toward the limit.
                if (newProbeList.Count + 1 > 128)
                {
                    break;
                }
                if (probe != null)
                {
                    Boolean isBlank = IsBlankName(probe.Name);
                    // Blank probes get one parallel and all others get three.
                    PlanProbe planProbe = new PlanProbe(probe.Name, isBlank ? 1 : 3);
                    planProbe.IsBlank = isBlank;
                    newProbeList.Add(planProbe);
                    idx++;
                }
            }

            // When nothing usable was found, the user is warned and the current list is kept.
            if (newProbeList.Count == 0)
            {
                MyMessageBox.ShowWarning("В таблице анализа нет подходящих проб для формирования списка.",
                                            "Формирование списка проб из таблицы");
                return;
            }

            // The old list is replaced only after all checks pass, and the grid is then rebuilt
            // from the new list.
            probeList = newProbeList;
            GUI_UpdateGridProbesView();
        }

        //----------------------------------------------
        // Формирование списка проб из буфера обмена
        // Пример исходного текста из буфера обмена (числа после названия проб - это параллельности):
        //
        // OPK higth   5	5
        // OPK low 1	5	5
        // OPK low 2	3	3
        // OPK low 3	3	3
        // OPK low 4	3	3
        // OPK low 5	3	3
        //
        private void toolStripMenuItemProbeImport_FromClipboard_Click(object sender, EventArgs e)
        {
            // Parsing happens before any prompt, so the confirmation dialog can show the probe
            // count and names.
            PlanProbeList newProbeList = ImportProbesFromClipboard();

            if (newProbeList.Count == 0)
            {
                MyMessageBox.ShowError("В буфере обмена нет проб для формирования списка\n\nПроверьте, что вы скопировали список в буфер обмена.",
                                            "Формирование списка проб из буфера обмена");
                return;
            }

            StringBuilder sb = new StringBuilder();

            // CardinalNumeral chooses the Russian plural form that fits the count, for example the
            // third form for 5.
            sb.AppendLine(String.Format("В буфере обмена обнаружено {0} {1}.", newProbeList.Count, TextFormating.CardinalNumeral(newProbeList.Count, "проба", "пробы", "проб")));
            sb.AppendLine();
            sb.AppendLine("Их список:");
            sb.AppendLine();

            for (Int32 i = 0; i < newProbeList.Count; i++)
            {
                // Names are numbered from 1. From the tenth entry on, the preview may end with a
                // closing note instead of more names, depending on DefaultProbesList.
                if (i >= 9 && DefaultProbesList != newProbeList.Count)
                {
                    sb.AppendLine("… и другие");
                    break;
                }

                sb.AppendLine(String.Format("№ {0}:   {1}", i + 1, newProbeList[i].Name));
            }

            sb.AppendLine();
            sb.AppendLine();
            sb.Append("Вы действительно хотите использовать эти пробы в качестве списка проб?");
            DialogResult dr = MyMessageBox.AskQuestion(MessageBoxButtons.YesNoCancel, sb.ToString(), "Формирование списка проб из буфера обмена");

            if (dr != DialogResult.Yes)
            {
                return;
            }

            // After confirmation the list is swapped and the grid is rebuilt in the same way as
            // the table import.
            ResetGridEditModeTrick();

            probeList = newProbeList;
            GUI_UpdateGridProbesView();
        }

        //----------------------------------------------

        private PlanProbeList ImportProbesFromClipboard()
        {
            PlanProbeList newProbeList = new PlanProbeList();

            // With no text on the clipboard this is empty, and an empty list is returned.
            string clipboardText = Clipboard.GetText();
            if (String.IsNullOrEmpty(clipboardText))
            {
                return newProbeList;
            }

            // Splitting on both characters turns each CRLF pair into an empty entry between them;
            // such entries are dropped by the emptiness check after Trim.
            string[] lines = clipboardText.Split(new char[] { '\n', '\r' });

            foreach (var readedLine in lines)
            {
                string line = readedLine?.Trim();
                if (!String.IsNullOrEmpty(line))
                {
                    Boolean lineIsOk = false;

                    // Accepts a name, a tab and a trailing run of digits; "Sample A\t3" gives name
                    // "Sample A" with 3 parallels. Because .+ is greedy, only the last
                    // tab-separated number becomes the parallel count, and any earlier columns
                    // stay in the name.
                    Match match = Regex.Match(line, @"^\s*(.+)\s*\t\s*(\d+)\s*$");
                    if (match.Success)
                    {
                        // A successful match holds the whole match plus the two capture groups.
                        if (match.Groups?.Count == 3)
                        {
                            string name = match.Groups[1].Value;
                            string pl_text = match.Groups[2].Value;

                            try
                            {
                                // A digit run too long for Int32 makes Convert throw an
                                // OverflowException, which is caught so the line falls back to the
                                // default path. Only counts from 1 to 100000 are accepted.
                                int pl = Convert.ToInt32(pl_text);
                                if (pl > 0 && pl <= 100000)
                                {
                                    Boolean isBlank = IsBlankName(name);
                                    // For a blank probe the parsed count is ignored and one
                                    // parallel is used.
                                    PlanProbe planProbe = new PlanProbe(name, isBlank ? 1 : pl);
                                    planProbe.IsBlank = isBlank;
                                    newProbeList.Add(planProbe);
                                    lineIsOk = true;
                                }
                            }
                            catch (Exception)
                            {
                                lineIsOk = false;
                            }
                        }
                    }

                    // A line that does not match, or whose count is out of range, still becomes a
                    // probe named by the whole trimmed line; "Sample C\t0" gives the name "Sample
                    // C\t0" with 3 parallels, or 1 if it is blank.
                    if (!lineIsOk)
                    {
                        string name = line;
                        Boolean isBlank = IsBlankName(name);
                        PlanProbe planProbe = new PlanProbe(name, isBlank ? 1 : 3);
                        planProbe.IsBlank = isBlank;
                        newProbeList.Add(planProbe);
                    }

                }
            }

            return newProbeList;
        }

        //----------------------------------------------
        private void checkBoxServiceMirrorCalibration_AllowRadial_CheckedChanged(object sender, EventArgs e)
        {
            // The radial group can be edited only while radial calibration is allowed.
            groupBoxMirrorCalibrationRadial.Enabled = checkBoxServiceMirrorCalibration_AllowRadial.Checked;
        }
        
		//----------------------------------------------

		private void comboBoxServiceSettingsGases_SelectedStage_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The flag is raised while ChangeServiceSettingsGasesStage sets the index itself,
			// which prevents re-entry. An index of -1, meaning no selection, is ignored.
			if (suppress_comboBoxServiceSettingsGases_SelectedStage_SelectedIndexChanged)
				return;

			if (comboBoxServiceSettingsGases_SelectedStage.SelectedIndex >= 0)
			{
				ChangeServiceSettingsGasesStage(comboBoxServiceSettingsGases_SelectedStage.SelectedIndex);
			}
		}

		//----------------------------------------------
		
		private void ChangeServiceSettingsGasesStage(int stage_index)
		{
			// GUI values must be stored into the old stage before guiSelectedStage changes;
			// otherwise the edits would be saved under the new stage. The combo is then synced
			// without firing its handler, and the new stage is loaded into the GUI.
			ServiceSettings_SaveGUIStage_FromGUI();

			guiSelectedStage = stage_index;

			suppress_comboBoxServiceSettingsGases_SelectedStage_SelectedIndexChanged = true;
            comboBoxServiceSettingsGases_SelectedStage.SelectedIndex = stage_index;
            suppress_comboBoxServiceSettingsGases_SelectedStage_SelectedIndexChanged = false;

			ServiceSettings_SelectedStage_ToGUI();
		}
        
		//----------------------------------------------

		private void buttonServiceSettings_GasStage0_Click(object sender, EventArgs e)
		{
			ChangeServiceSettingsGasesStage(0);
			// Each stage button selects its stage and then brings the gas-stages tab to the front.
			tabControlServiceSettings.SelectedTab = tabPageServiceSettingsGasStages;
		}

		//----------------------------------------------

		private void buttonServiceSettings_GasStage1_Click(object sender, EventArgs e)
		{
			ChangeServiceSettingsGasesStage(1);
			tabControlServiceSettings.SelectedTab = tabPageServiceSettingsGasStages;
		}

		//----------------------------------------------

		private void buttonServiceSettings_GasStage2_Click(object sender, EventArgs e)
		{
			ChangeServiceSettingsGasesStage(2);
			tabControlServiceSettings.SelectedTab = tabPageServiceSettingsGasStages;
		}

		//----------------------------------------------

		private void buttonServiceSettings_GasStage4_Click(object sender, EventArgs e)
		{
			// Selects stage index 3.
			ChangeServiceSettingsGasesStage(3);
			tabControlServiceSettings.SelectedTab = tabPageServiceSettingsGasStages;
		}
		
		//----------------------------------------------

		private void checkBoxMethodProbe_TwoPumpsMode_Use_CheckedChanged(object sender, EventArgs e)
		{
			// The pump-mode controls are updated first, then the shared handler for the method
			// probe checkboxes runs.
			GUI_UpdatePumpsMode();
			checkBoxMethodProbe_Some_CheckedChanged(sender, e);
		}
		
		//============================================
		// IMeasurementEventReceiverNet
		//============================================

		// IMeasurementEventReceiverNet
		public Boolean Used(int measurement_type, int spectrum_type)
		{
			// Events are requested only for measurement type 0 with spectrum type 0, and only
			// while different plasma view positions are enabled.
			return measurement_type == 0 && spectrum_type == 0 && serviceSettings.Mirror_UseDifferentPlasmaViewPositions;
		}
		
		// IMeasurementEventReceiverNet
		public new void Begin(IntPtr storage)
		{
		}
		
		// IMeasurementEventReceiverNet
		public void Receive(MeasurementEventNet measurement_event, UInt32 timer, UInt32 exposure)
		{
			// The setting is checked again here, so it is honoured if it changed after Used
			// answered.
			if (!serviceSettings.Mirror_UseDifferentPlasmaViewPositions)
			{
			 return;
			}
		 
			if (icpDevice == null)
			{
				return;
			}
		 	if (!IsCurrentMethodValid())
			{
				return;
			}
			
			// Only flash and follow-up events move the mirror. The exposure value selects the
			// view, with 0 for axial and 1 for radial, and any other value leaves the mirror where
			// it is. The UInt16 cast keeps only the low 16 bits of the step count.
			if (measurement_event == MeasurementEventNet.mesFlash || measurement_event == MeasurementEventNet.mesFollowUp)
			{
				if (exposure == 0)//аксиальный вид
				{
					SetMirrorPositionNowWrapper((UInt16)currentMethod.MirrorPositionStepsAxial);
				}
				else if (exposure == 1)//радиальный вид
				{
					SetMirrorPositionNowWrapper((UInt16)currentMethod.MirrorPositionStepsRadial);
				}
			}
		}
		
		//----------------------------------------------

		// IMeasurementEventReceiverNet
		public new void End(IntPtr storage, int err)
		{
		}
        
        //----------------------------------------------

		private void checkBoxMirror_Use_CheckedChanged(object sender, EventArgs e)
        {
            // The mirror settings table can be edited only while the mirror is in use.
            tableMirrorServiceSettings.Enabled = checkBoxMirror_Use.Checked;
        }
        
        //----------------------------------------------

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on the disposing path; the base class is
            // disposed in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //----------------------------------------------
       
    }

#endregion

}
