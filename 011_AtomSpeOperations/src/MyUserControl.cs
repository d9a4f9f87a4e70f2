// The part of the panel its designer file lacks: the constructor, the summary of the items selected
// in the host's table and the buttons of the filter, kinetics and average pages.
namespace AtomSpeOperations
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using AtomNET;

	public partial class MyUserControl
	{
		public MyUserControl()
		{
			this.InitializeComponent();
			this.m_comboBoxProbesID = new Collection<int>();
		}

		/// <summary>The data items selected in the host's table, read before anything changes the table.</summary>
		private List<int> GetSelectedIDs()
		{
			List<int> ids = new List<int>();
			for (int id = this.m_pMiddleMan.TABLE_DataItem_Get_FirstSelectedID(); id >= 0; id = this.m_pMiddleMan.TABLE_DataItem_Get_NextSelectedID())
			{
				ids.Add(id);
			}
			return ids;
		}

		/// <summary>Lists the items selected in the host's table (probes, parallels, filtered parallels) and sums them up.</summary>
		public unsafe void UpdateSelectedItemsList()
		{
			this.gridSelected.Rows.Clear();
			foreach (int id in this.GetSelectedIDs())
			{
				int parentId = this.m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(id);
				string name = this.m_pMiddleMan.TABLE_DataItem_Get_Name(id, parentId);
				string icon;
				if (parentId == -1)
				{
					icon = this.m_pMiddleMan.TABLE_IsDataItemOC(id) ? "specimen" : "probe";
				}
				else
				{
					icon = (this.m_pMiddleMan.SPE_Get_Filtered(id, -1, eFilter.Triangular) > 0) ? "filtered" : "parallel";
					name = this.m_pMiddleMan.TABLE_DataItem_Get_Name(parentId, -1) + " \\ " + name;
				}
				this.gridSelected.Rows.Add(this.imageListItems.Images[icon], name);
			}
			int parallels, probes, unfiltered, filtered;
			this.CountSelectedParallelsAndProbes(&parallels, &probes, &unfiltered, &filtered, eFilter.Triangular);
			this.labelSummary.Text = "Выбрано: " + probes + " " + Stuff_CardinalNumeral(probes, "проба", "пробы", "проб")
				+ ", " + parallels + " " + Stuff_CardinalNumeral(parallels, "параллель", "параллели", "параллелей")
				+ ".\nСпектров без фильтра: " + unfiltered + ", уже с фильтром: " + filtered + ".";
		}

		/// <summary>Runs the action on each parallel (id, probe id) of the selected items or of the whole file, then sums up the selection again.</summary>
		private void ForEachParallel(bool whole_file, Action<int, int> action)
		{
			List<int> ids = whole_file ? this.m_pMiddleMan.DATAITEM_Get_ProbeCollection(2U).Select(p => p.ID).ToList() : this.GetSelectedIDs();
			foreach (int id in ids)
			{
				int parentId = this.m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(id);
				if (parentId != -1)
				{
					action(id, parentId);
					continue;
				}
				foreach (TProbe parallel in this.m_pMiddleMan.DATAITEM_GetParallelsOfProbeID(id))
				{
					action(parallel.ID, id);
				}
			}
			this.UpdateSelectedItemsList();
		}

		private void buttonFilter_Click(object sender, EventArgs e)
		{
			this.ForEachParallel(false, (id, parentId) => this.FilterParallel(id, parentId, this.checkBoxMakeACopy.Checked));
		}

		private void buttonFilterAllFile_Click(object sender, EventArgs e)
		{
			this.ForEachParallel(true, (id, parentId) => this.FilterParallel(id, parentId, this.checkBoxMakeACopy.Checked));
		}

		private void buttonKinetic_SubtractAverage_Click(object sender, EventArgs e)
		{
			this.ForEachParallel(false, this.SubtractAverageKineticFromParallel);
		}

		private void buttonKinetic_SubtractAverage_AllFile_Click(object sender, EventArgs e)
		{
			this.ForEachParallel(true, this.SubtractAverageKineticFromParallel);
		}

		/// <summary>Adds to each probe of the selected items the average of its parallels' spectra.</summary>
		private void buttonProbeAvarage_Click(object sender, EventArgs e)
		{
			List<int> probeIds = this.GetSelectedIDs().Select(id => this.m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(id) == -1 ? id : this.m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(id)).Distinct().ToList();
			foreach (int probeId in probeIds)
			{
				TSPE_Net sum = null;
				int count = 0;
				foreach (TProbe parallel in this.m_pMiddleMan.DATAITEM_GetParallelsOfProbeID(probeId))
				{
					TSPE_Net spectrum = this.m_pMiddleMan.SPE_Get_FromTable(parallel.ID, probeId);
					if (spectrum.IsInit() && spectrum.NumSPE > 0)
					{
						if (sum == null)
						{
							sum = this.m_pMiddleMan.SPE_CopySpectrum(spectrum);
						}
						else
						{
							sum.Operation_Add(spectrum);
						}
						count++;
					}
					spectrum.Destroy();
				}
				if (sum == null)
				{
					continue;
				}
				sum.Operation_MultiplyByValue(1.0 / count);
				sum.UpdateStatistics();
				this.m_pMiddleMan.TABLE_AddSpectrumToTable(sum, probeId, this.m_pMiddleMan.TABLE_DataItem_Get_Name(probeId, -1) + "_" + "среднее");
				sum.Destroy();
			}
		}
	}
}
