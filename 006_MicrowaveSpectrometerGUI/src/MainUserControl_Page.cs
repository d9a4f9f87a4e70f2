/*
 * Switches the panel's pages and edits the ordered probe list shown in gridProbes. probeList is
 * the source of truth: GUI_UpdateGridProbesView rebuilds the grid rows from it, colours them
 * according to whether measurement is stopped, and refreshes the autosampler field. User edits
 * flow back through CellValidating, which checks ranges, and CellValueChanged, which writes into
 * PlanProbe. Both are gated by isEditOfProbesGridAllowed and by suppression flags that keep
 * programmatic refills from counting as user edits. The add, remove and move buttons change
 * probeList by row index and then rebuild the grid, so grid rows and list entries must match in
 * count and order, with at most 128 probes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AuxiliaryStuffNet;
using Stuff;
using AtomNET;
using AtomPluginNet;
using HardwareDevice_Microwave;
using System.Drawing;

namespace MicrowaveSpectrometerGUI
{
	public partial class MainUserControl : AtomPluginNetBaseClass
	{
		#region Управление видом вкладок страниц

		private void buttonPageMethod_Click(object sender, EventArgs e)
		{
			SetModulePage(TModulePage.Method);
		}

		private void buttonPageAnalysis_Click(object sender, EventArgs e)
		{
			SetModulePage(TModulePage.Analysis);
		}

		private void SetModulePage(TModulePage page)
		{
			// All three navigation buttons are reset to the inactive colour, and then only the
			// chosen one is recoloured; Method and MethodEdit share buttonGoToPageMethod and
			// differ only in its caption.
			modulePage = page;
			Color inactive_color = Color.FromArgb(45, 87, 162);
			Color active_color = Color.FromArgb(112, 173, 71);
			SetModulePage_SetButtonColor(buttonGoToPageMethod, inactive_color, inactive_color, inactive_color);
			SetModulePage_SetButtonColor(buttonGoToPageAnalysis, inactive_color, inactive_color, inactive_color);
			SetModulePage_SetButtonColor(buttonGoToPageServiceSettings, inactive_color, inactive_color, inactive_color);
			
			switch (page)
			{
				case TModulePage.Method:
					this.GUI_UpdateMethod();	
					buttonGoToPageMethod.Text = "Метод";
					SetModulePage_ActiveColor(buttonGoToPageMethod, tabPageMethod, active_color);
					break;
				case TModulePage.MethodEdit:
					{
						// The method is corrected against the service settings before being copied
						// into the editor controls, so the editor never shows a disallowed radial
						// view.
						this.CorrectCurrentMethod();
						this.Method_ToGUI(currentMethod);
						GUI_UpdateMirrorView();
						GUI_UpdateMethodButtons();
						buttonGoToPageMethod.Text = "Редактор";
						SetModulePage_ActiveColor(buttonGoToPageMethod, tabPageEditMethod, active_color);
						break;
					}
				case TModulePage.ServiceSettings:
					{
						this.ServiceSettings_ToGUI(serviceSettings);
						SetModulePage_ActiveColor(buttonGoToPageServiceSettings, tabPageServiceSettings, active_color);
						// This warning is shown every time the service settings page is opened,
						// after the settings have been copied into the controls.
						MyMessageBox.ShowWarning("Изменение сервисных настроек может привести\nк серьёзному повреждению оборудования!\n\nДоверьте изменение настроек сервисному инженеру.\nДля более подробной информации обратитесь к руководству пользователя.",
							"Изменение сервисных настроек");
						break;
					}
				case TModulePage.Analysis:
					this.GUI_UpdateAnalysis();						
					SetModulePage_ActiveColor(buttonGoToPageAnalysis, tabPageAnalysis, active_color);
					// Opening Analysis also applies the method's mirror view and, when the
					// autosampler is enabled, may show its form the first time.
					this.TryToApplyMirrorViewFromMethodSilently();
					if (Autosampler_IsEnabled)
					{
						FormAutosampler_ShowIfFirstTime();
					}
					break;
			}
		}

		private void SetModulePage_ActiveColor(Button button, global::System.Windows.Forms.TabPage tabpage, Color active_color)
		{
			SetModulePage_SetButtonColor(button, active_color, active_color, active_color);
			tabControlMain.SelectedTab = tabpage;
			// The page title is read from the TabPage's Tag; a Tag that is not a string leaves the
			// title null.
			labelPageTitle.Text = tabpage.Tag as string;
		}

		private static void SetModulePage_SetButtonColor(Button button, Color color, Color over, Color down)
		{
			button.BackColor = color;
			// The hover and pressed colours are set equal to the base colour, so a flat button
			// keeps one colour whatever the mouse does.
			button.FlatAppearance.MouseOverBackColor = over;
			button.FlatAppearance.MouseDownBackColor = down;
		}
		#endregion		
		#region Список проб

		private void buttonProbesAdd_Click(object sender, EventArgs e)
		{
			// The cap of 128 matches the one used in GUI_UpdateEditButtons to disable the add
			// buttons.
			if (probeList.Count + 1 > 128)
			{
				return;
			}
			// Any cell edit in progress is ended before probeList changes, so that edit is
			// committed against the row it belongs to.
			ResetGridEditModeTrick();
			
			PlanProbe probe = CreateDefaultPlanProbe();
			int new_row_index = -1;
			if (gridProbes.CurrentRow == null)
			{
				probeList.Add(probe);
				new_row_index = probeList.Count - 1;
			}
			else
			{
				// The new probe goes below the current row; with row 2 current, it lands at index
				// 3 and its name cell is opened for editing.
				new_row_index = gridProbes.CurrentRow.Index + 1;
				probeList.Insert(new_row_index, probe);
			}
			GUI_UpdateGridProbesView();

			if (ColumnName.Visible)
			{
				gridProbes.CurrentCell = gridProbes.Rows[new_row_index].Cells[ColumnName.Index];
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
			probe.IsBlank = true;
			// A blank always has one parallel and the fixed blank name; its cells are made
			// read-only in GUI_UpdateGridShowAndReadonly.
			probe.Name = BlankProbeName;
			probe.ParallelsCount = 1;
			int new_row_index = -1;
			if (gridProbes.CurrentRow == null)
			{
				probeList.Add(probe);
				new_row_index = probeList.Count - 1;
			}
			else
			{
				// Unlike an ordinary probe, a blank is inserted at the current row's own index,
				// that is, above the current row.
				new_row_index = gridProbes.CurrentRow.Index;
				probeList.Insert(new_row_index, probe);
			}
			GUI_UpdateGridProbesView();												
		}

		private PlanProbe CreateDefaultPlanProbe()
		{
			// Every new probe starts with three parallels.
			return new PlanProbe("Новая проба", 3);
		}

		private void gridProbes_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// After the first data error has been shown, every later DataError is silently ignored
			// for as long as the control exists.
			if (IgnoreDataErrors)
			{ // если ошибку мы проигнорили в самом начале, то пропустим и этот ивент и в след. разы
				return;
			}
			else
			{
				MyMessageBox.ShowError("Внимание, произошла критическая ошибка работы с таблицей\nнеобходимо сохранить данные, закрыть Атом и сообщить подробности разработчику." +
					"\n\nТехническое описание ошибки:\n" + e.Exception.Message, "Критическая ошибка работы с таблицей");
				IgnoreDataErrors = true; // игнорируем далее все ошибки в таблице до конца работы программы
			}
		}

		private void gridProbes_SelectionChanged(object sender, EventArgs e)
		{
			if (gridProbes_SelectionChanged_Suppressed)
			{
				return;
			}
			// While measurement is running, any selection is cleared at once, so rows cannot be
			// picked for editing.
			if (!measurementHelper.IsStoppedOrPaused)
			{
				gridProbes.ClearSelection();
			}
			GUI_UpdateEditButtons();
			Autosampler_CopySelectionToField();
		}

		private void gridProbes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (gridProbes_CellValueChanged_Suppressed)
			{
				return;
			}
			
			if (!isEditOfProbesGridAllowed)
			{
				return;
			}

			// A row index of -1 is the header row, which has no probe behind it.
			if (e.RowIndex < 0)
			{
				return;
			}
			DataGridViewCell cell = gridProbes.Rows[e.RowIndex].Cells[e.ColumnIndex];
			PlanProbe cur_probe = probeList[e.RowIndex];
			if (cur_probe == null)
			{
				return;
			}
			// The index column is read-only and derived from the position, so a change there has
			// nothing to store.
			if (e.ColumnIndex == ColumnIndex.Index)
			{
			}
			else if (e.ColumnIndex == ColumnParallelsCount.Index)
			{
				string new_str = cell.Value as string;
				int val;
				// Text that does not parse leaves the previous count in place; CellValidating
				// normally rejects such input before this point.
				if (!NumbersHelper.StringToInt(GridHelper_PreprocessStringWithNumber(new_str), out val))
				{
					return;
				}
				cur_probe.ParallelsCount = val;
			}
			else if (e.ColumnIndex == ColumnName.Index)
			{
				string new_str = cell.Value as string;
				cur_probe.Name = new_str;
			}
			Autosampler_UpdateField();
		}

		private void gridProbes_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
		{
			if (!isEditOfProbesGridAllowed && e.StateChanged == DataGridViewElementStates.Selected)
			{
				e.Row.Selected = false;
			}
		}

		private void gridProbes_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) 
		{
			if (!isEditOfProbesGridAllowed)
			{
				return;
			}
			
			// NOTE: поскольку метод ValidateCell переопределить не представляется возможным, то необходимо
			//	регулировать правильность ввода через actions на события CellValidating, и, возможно, DataError

			if (e.RowIndex < 0)
			{
				return;
			}
			DataGridViewCell cell = gridProbes.Rows[e.RowIndex].Cells[e.ColumnIndex];
			if (probeList[e.RowIndex] == null)
			{
				return;
			}

			// decimal.MinValue and decimal.MaxValue mean "no bound" in
			// GridHelper_GetDecimalWithChecks.
			decimal min = decimal.MinValue;
			decimal max = decimal.MaxValue;

			if (e.ColumnIndex == ColumnParallelsCount.Index)
			{
				if (e.ColumnIndex == ColumnParallelsCount.Index)
				{
					min = 1;
					max = 10000;
				}
				string oldStr = cell.Value as string;
				string newStr = GridHelper_PreprocessStringWithNumber(e.FormattedValue.ToString());
				decimal val;
				string error_message;
				// Checks run only when the text has changed; "2.5" fails as a non-integer and "0"
				// fails the minimum of 1, and e.Cancel keeps the user in the cell.
				if (GridHelper_WasStringWithDecimalChanged(oldStr, newStr) && !GridHelper_GetDecimalWithChecks(newStr, true, min, max, out val, out error_message))
				{
					GridHelper_ErrorMessage(error_message);
					e.Cancel = true;
				}
			}			
		}

		private void GUI_UpdateGridProbes() // основное обновление, в коде то, что обновляет и GUI и внутренности грида
		{
			// Writing cell values below would otherwise raise CellValueChanged and write the same
			// values back into probeList.
			gridProbes_CellValueChanged_Suppressed = true;
			
			PlanProbeList prbList = probeList;
			int items_probe = prbList.Count;
			int rows_in_grid = gridProbes.Rows.Count;
			// Rows are only added or removed at the end to match the count; the loop below
			// rewrites every cell, so no stale row remains.
			if (rows_in_grid < items_probe)
			{
				int count_to_add = items_probe - rows_in_grid;
				gridProbes.Rows.Add(count_to_add);
			}
			else if (rows_in_grid > items_probe)
			{
				int count_to_rem = rows_in_grid - items_probe;
				for (int p = 0; p < count_to_rem; p++)
				{
					gridProbes.Rows.RemoveAt(gridProbes.Rows.Count - 1);
				}
			}

			for (int i = 0; i < prbList.Count; i++)
			{
				PlanProbe cur_probe = prbList[i];

				DataGridViewRow row = gridProbes.Rows[i];
				DataGridViewCell cellIndex = row.Cells[this.ColumnIndex.Index];
				DataGridViewCell cellName = row.Cells[this.ColumnName.Index];
				DataGridViewCell cellParallelsCount = row.Cells[this.ColumnParallelsCount.Index];
				DataGridViewCell cellParallelsDone = row.Cells[this.ColumnParallelsDone.Index];
				cellIndex.Value = (i+1).ToString(); // columns and rows are shown from 1
				// A blank row always shows BlankProbeName, whatever name is stored in the probe.
				string cur_probe_name = cur_probe.IsBlank ? BlankProbeName : cur_probe.Name;				
				cellName.Value = cur_probe_name;
				cellParallelsCount.Value = cur_probe.ParallelsCount.ToString();
				cellParallelsDone.Value = cur_probe.ParallelsDone.ToString();
			}

			gridProbes_CellValueChanged_Suppressed = false;
			GUI_UpdateGridShowAndReadonly();			
			GUI_UpdateEditButtons();
			GUI_UpdateEditMode();
		}

		private void GUI_UpdateEditButtons()
		{
			buttonProbesRemove.Enabled = gridProbes.SelectedRows.Count > 0;
			buttonProbesMoveUp.Enabled = gridProbes.SelectedRows.Count > 0;
			buttonProbesMoveDown.Enabled = gridProbes.SelectedRows.Count > 0;
			buttonProbesAdd.Enabled = probeList.Count < 128;
			buttonProbesAddBlank.Enabled = probeList.Count < 128;
		}

		private void ProbesGrid_SetEditAllowed(bool edit_allowed)
		{
			// Nothing happens unless the state actually changes; when editing is switched off, a
			// pending cell edit is committed and the dirty flag cleared before the grid is rebuilt
			// read-only.
			if (isEditOfProbesGridAllowed != edit_allowed)
			{
				isEditOfProbesGridAllowed = edit_allowed;
				if (!edit_allowed)
				{
					this.gridProbes.CommitEdit(DataGridViewDataErrorContexts.Commit);
					this.gridProbes.NotifyCurrentCellDirty(false);
				}
				GUI_UpdateGridProbesView();
			}
		}

		private void GenerateDefaultProbeList()
		{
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
			// The done-parallels column is shown only while measurement is not stopped, that is,
			// while it is running or paused.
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
			PlanProbeList prbList = probeList;
			for (int i = 0; i < prbList.Count; i++)
			{
				PlanProbe cur_probe = prbList[i];

				DataGridViewRow row = gridProbes.Rows[i];
				if (cur_probe.IsBlank)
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
			// Base colouring is applied first; finished probes then turn green, and the probe to
			// measure next is painted over in dark blue even if it is also finished.
			GUI_UpdateProbes_InUsual();
			PlanProbeList prbList = probeList;
			int? probe_index_to_measure_now = WhatProbeShouldBeMeasuredNow();

			for (int i = 0; i < prbList.Count; i++)
			{
				PlanProbe cur_probe = prbList[i];

				DataGridViewRow row = gridProbes.Rows[i];
				if (cur_probe.ParallelsDone >= cur_probe.ParallelsCount)
				{
					ColorGridRow(row, Color.Green, Color.White);					
				}
				if (probe_index_to_measure_now != null)
				{
					if (i == probe_index_to_measure_now)
					{
						ColorGridRow(row, Color.DarkBlue, Color.Yellow);
						EnsureVisibleRowInCenterIfPossible(gridProbes, i);
					}
				}
			}
		}

		private static void EnsureVisibleRowInCenterIfPossible(DataGridView view, int rowToShow)
		{
			if (rowToShow > 0 && rowToShow >= view.RowCount)
			{
				return;
			}            
			int displayedCount = view.DisplayedRowCount(false);
			// The row is centred by placing it half a screen below the top; with 10 rows visible
			// and row 25 requested, the first displayed row becomes 20.
			int halfCount = displayedCount / 2;
			int currentTop = view.FirstDisplayedScrollingRowIndex;
			int shouldBeTop = rowToShow - halfCount;

			// ensure visible
			if (shouldBeTop < 0)
			{
				// First row.
				view.FirstDisplayedScrollingRowIndex = 0;
				return;
			}
			else if (shouldBeTop >= view.RowCount)
			{
				// Last row.
				view.FirstDisplayedScrollingRowIndex = rowToShow;
				return;
			}
			// Ok, set it to the center of the screen (approximately).
			int newTopPosition = shouldBeTop;
			view.FirstDisplayedScrollingRowIndex = newTopPosition;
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
			foreach (DataGridViewCell cell in row.Cells)
			{
				cell.Style.BackColor = backcolor; 
				cell.Style.ForeColor = forecolor;
			}
		}

		private string GridHelper_PreprocessStringWithNumber(string str)
		{
			if (string.IsNullOrEmpty(str))
			{
				return string.Empty;
			}
			// The decimal comma is turned into a point and a leading point gets a zero, so " ,5 "
			// becomes "0.5".
			string res = str.Replace(',', '.');
			res = res.Trim();
			if (res.Length > 0 && res[0] == '.')
			{
				res = "0" + res;
			}
			return res;
		}

		private bool GridHelper_WasStringWithDecimalChanged(string old_str, string new_str)
		{
			// Clearing a filled cell counts as a change, two empty values do not, and the
			// comparison is case-sensitive.
			if (!string.IsNullOrEmpty(new_str))
			{
				if (string.Compare(old_str, new_str, false) != 0)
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

		private bool GridHelper_GetDecimalWithChecks(string new_str, bool must_be_integer, decimal min, decimal max, out decimal new_val, out string error_message)
		{
			new_val = decimal.Zero;
			if (string.IsNullOrWhiteSpace(new_str))
			{
				error_message = "Эта величина не может быть пустым значением";
				return false;
			}

			decimal val;
			if (!NumbersHelper.StringToDecimal(new_str, out val))
			{
				error_message = "Некорректное значение числа";
				return false;
			}
			// A value with a fractional part differs from its rounded value; 3.0 passes and 3.5
			// fails.
			if (must_be_integer && Math.Round(val) != val)
			{
				error_message = "Значение должно быть целым числом";
				return false;
			}
			if (min != decimal.MinValue && val < min)
			{
				error_message = string.Format("Значение не может быть меньше {0}", min);
				return false;
			}
			if (max != decimal.MaxValue && val > max)
			{
				error_message = string.Format("Значение не может быть больше {0}", max);
				return false;
			}
			error_message = string.Empty;
			return true;
		}

		private void GridHelper_ErrorMessage(string error_message)
		{
			MyMessageBox.ShowWarning(error_message + "\n\nВведите новое значение либо отмените редактирование значения ячейки клавишей Esc.", "Ошибка при заполнении численного поля");
		}

		private void buttonProbesRemove_Click(object sender, EventArgs e)
		{
			if (!isEditOfProbesGridAllowed)
			{
				return;
			}
			ResetGridEditModeTrick();
			
			int count_selected = 0;
			// The selected rows are counted only to word the confirmation message with the right
			// plural form.
			foreach (DataGridViewRow row in gridProbes.Rows)
			{
				if (row.Selected)
				{
					count_selected++;
				}
			}
			if (count_selected == 0)
			{
				return;
			}

			DialogResult res = MyMessageBox.AskQuestion(MessageBoxButtons.YesNoCancel, string.Format("Вы действительно хотите удалить {0} {1}?",
				count_selected, count_selected.CardinalNumeral("пробу", "пробы", "проб")), "Удаление выбранных проб из списка");
			if (res != DialogResult.Yes)
			{
				return;
			}

			// Rows are walked from the end, so each RemoveAt leaves the indices of the rows still
			// to be checked unchanged; row i maps to probeList[i].
			for (int i = gridProbes.Rows.Count - 1; i >= 0; i--)
			{
				DataGridViewRow row = gridProbes.Rows[i];
				if (row.Selected)
				{
					probeList.RemoveAt(i);
				}
			}
			
			GUI_UpdateGridProbesView();
			gridProbes.ClearSelection();
			ResetGridEditModeTrick();
		}

		private void ResetGridEditModeTrick()
		{
			// Every column and cell is made writable and then GUI_UpdateGridShowAndReadonly puts
			// the proper read-only flags back, which drops any stale per-cell flags left after
			// rows were reordered.
			gridProbes.EndEdit();
			foreach (DataGridViewColumn column in gridProbes.Columns)
			{
				column.ReadOnly = false;
			}
			foreach (DataGridViewRow row in gridProbes.Rows)
			{
				foreach (DataGridViewCell cell in row.Cells)
				{
					cell.ReadOnly = false;
				}
			}
			gridProbes.NotifyCurrentCellDirty(false);
			GUI_UpdateGridShowAndReadonly();
		}

		private void GUI_UpdateGridShowAndReadonly()
		{
			ColumnIndex.ReadOnly = true;
			ColumnParallelsDone.ReadOnly = true;

			if (this.isEditOfProbesGridAllowed)
			{
				ColumnName.ReadOnly = false;
				ColumnParallelsCount.ReadOnly = false;
			}
			else
			{
				ColumnName.ReadOnly = true;
				ColumnParallelsCount.ReadOnly = true;
			}

			if (this.isEditOfProbesGridAllowed)
			{
				PlanProbeList prbList = probeList;
				for (int i = 0; i < prbList.Count; i++)
				{
					PlanProbe cur_probe = prbList[i];
					DataGridViewRow row = gridProbes.Rows[i];
					DataGridViewCell cellName = row.Cells[ColumnName.Index];
					DataGridViewCell cellParallelsCount = row.Cells[ColumnParallelsCount.Index];
					// Blank rows keep their name and parallel count locked even while editing is
					// allowed.
					cellName.ReadOnly = cur_probe.IsBlank;
					cellParallelsCount.ReadOnly = cur_probe.IsBlank;
				}
			}
		}

		private void GUI_UpdateEditMode()
		{
			GUI_UpdateGridShowAndReadonly();
			if (isEditOfProbesGridAllowed)
			{
				tableStepsEdit.Visible = true;
			}
			else
			{
				gridProbes.ClearSelection();
				tableStepsEdit.Visible = false;
			}
		}

		private void buttonProbesMoveUp_Click(object sender, EventArgs e)
		{
			if (!isEditOfProbesGridAllowed)
			{
				return;
			}
			ResetGridEditModeTrick();
						
			// Going top to bottom, each selected row swaps with an unselected row above it, so a
			// selected block at rows 2–3 moves to 1–2; a block that touches row 0 does not move.
			for (int i = 1; i < probeList.Count; i++)
			{
				int j = i;
				DataGridViewRow row_cur = gridProbes.Rows[j];
				int new_j = j-1;
				DataGridViewRow row_new = gridProbes.Rows[new_j];
				if (row_cur.Selected && !row_new.Selected)
				{
					PlanProbe temp = probeList[new_j];
					probeList[new_j] = probeList[j];
					probeList[j] = temp;
					row_new.Selected = true;
					row_cur.Selected = false;
				}
			}
			
			GUI_UpdateGridProbesView();
		}

		private void buttonProbesMoveDown_Click(object sender, EventArgs e)
		{
			if (!isEditOfProbesGridAllowed)
			{
				return;
			}
			ResetGridEditModeTrick();
			
			// This mirrors the move-up loop from the bottom, so a selected block that touches the
			// last row stays in place.
			for (int i = probeList.Count - 2; i >= 0; i--)
			{
				int j = i;
				DataGridViewRow row_cur = gridProbes.Rows[j];
				int new_j = j + 1;
				DataGridViewRow row_new = gridProbes.Rows[new_j];
				if (row_cur.Selected && !row_new.Selected)
				{
					PlanProbe temp = probeList[new_j];
					probeList[new_j] = probeList[j];
					probeList[j] = temp;
					row_new.Selected = true;
					row_cur.Selected = false;
				}
			}
			
			GUI_UpdateGridProbesView();
		}
		#endregion
	}
}
