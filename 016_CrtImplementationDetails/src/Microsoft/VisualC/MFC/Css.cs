/*
 * Stores display settings for order rows and provides a dialog to edit them. TOptions writes its
 * colours and font to an XML file and reads them back. OptionsForm keeps its font in
 * fontDialogMain and its colours in public fields. Every control event in it ends in SyncOptions,
 * which copies those values onto the size controls, the font label, the colour swatches and the
 * preview labels, then calls the optional preview callback. Only the OK button sets m_bApply, so a
 * closed dialog can be told apart from a confirmed one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace AtomSampleOrder
{
	/// <summary>
	/// Holds row colours and the text font, and converts them to and from an XML file whose root
	/// holds a Colors element and a Font element.
	/// </summary>
	public class TOptions
	{
		public Color m_ColorBackClear;

		public Color m_ColorForeClear;

		public Color m_ColorBackPartly;

		public Color m_ColorForePartly;

		public Color m_ColorBackFinished;

		public Color m_ColorForeFinished;

		public Color m_ColorBackSelected;

		public Color m_ColorForeSelected;

		public Font m_Font;

		public void SaveOptions(string filename)
		{
			// File.Delete does not throw when the file is missing, so the first save works.
			// Deleting first means the new document never mixes with the bytes of an older, longer
			// file.
			File.Delete(filename);
			XmlTextWriter xmlTextWriter = new XmlTextWriter(filename, Encoding.UTF8);
			try
			{
			xmlTextWriter.Formatting = Formatting.Indented;
			xmlTextWriter.WriteStartDocument();
			xmlTextWriter.WriteStartElement("root");
			// LoadOptions never reads this Version element back.
			xmlTextWriter.WriteElementString("Version", Convert.ToString(2));
			xmlTextWriter.WriteStartElement("Colors");
			// Colours are stored as signed ARGB integers, so opaque white is written as -1;
			// Color.FromArgb in LoadOptions reverses this exactly.
			xmlTextWriter.WriteElementString("BackClear", Convert.ToString(m_ColorBackClear.ToArgb()));
			xmlTextWriter.WriteElementString("ForeClear", Convert.ToString(m_ColorForeClear.ToArgb()));
			xmlTextWriter.WriteElementString("BackPartly", Convert.ToString(m_ColorBackPartly.ToArgb()));
			xmlTextWriter.WriteElementString("ForePartly", Convert.ToString(m_ColorForePartly.ToArgb()));
			xmlTextWriter.WriteElementString("BackFinished", Convert.ToString(m_ColorBackFinished.ToArgb()));
			xmlTextWriter.WriteElementString("ForeFinished", Convert.ToString(m_ColorForeFinished.ToArgb()));
			xmlTextWriter.WriteElementString("BackSelected", Convert.ToString(m_ColorBackSelected.ToArgb()));
			xmlTextWriter.WriteElementString("ForeSelected", Convert.ToString(m_ColorForeSelected.ToArgb()));
			xmlTextWriter.WriteEndElement();
			xmlTextWriter.WriteStartElement("Font");
			xmlTextWriter.WriteElementString("name", m_Font.FontFamily.Name);
			// The size is written in the font's own unit, but LoadOptions rebuilds the font in
			// points. The two only agree for fonts measured in points.
			xmlTextWriter.WriteElementString("size", Convert.ToString(m_Font.Size));
			// Style flags are stored as their integer sum, so Bold plus Italic is written as 3.
			xmlTextWriter.WriteElementString("style", Convert.ToString((int)m_Font.Style));
			xmlTextWriter.WriteEndElement();
			xmlTextWriter.WriteEndElement();
			xmlTextWriter.WriteEndDocument();
			}
			finally
			{
				xmlTextWriter.Close();
			}
		}

		public void LoadOptions(string filename)
		{
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, loading never fetches external DTDs or entities.
			xmlDocument.XmlResolver = null;
			xmlDocument.Load(filename);
			XmlElement documentElement = xmlDocument.DocumentElement;
			// A missing element makes SelectSingleNode return null, so reading InnerText throws. A
			// text that is not a number makes Convert throw instead. Either way, the fields
			// assigned before the failure keep their new values.
			m_ColorBackClear = Color.FromArgb(Convert.ToInt32(documentElement.SelectSingleNode("Colors/BackClear").InnerText));
			m_ColorForeClear = Color.FromArgb(Convert.ToInt32(documentElement.SelectSingleNode("Colors/ForeClear").InnerText));
			m_ColorBackPartly = Color.FromArgb(Convert.ToInt32(documentElement.SelectSingleNode("Colors/BackPartly").InnerText));
			m_ColorForePartly = Color.FromArgb(Convert.ToInt32(documentElement.SelectSingleNode("Colors/ForePartly").InnerText));
			m_ColorBackFinished = Color.FromArgb(Convert.ToInt32(documentElement.SelectSingleNode("Colors/BackFinished").InnerText));
			m_ColorForeFinished = Color.FromArgb(Convert.ToInt32(documentElement.SelectSingleNode("Colors/ForeFinished").InnerText));
			m_ColorBackSelected = Color.FromArgb(Convert.ToInt32(documentElement.SelectSingleNode("Colors/BackSelected").InnerText));
			m_ColorForeSelected = Color.FromArgb(Convert.ToInt32(documentElement.SelectSingleNode("Colors/ForeSelected").InnerText));
			m_Font = new Font(new FontFamily(documentElement.SelectSingleNode("Font/name").InnerText), (float)Convert.ToDouble(documentElement.SelectSingleNode("Font/size").InnerText), (FontStyle)Convert.ToInt32(documentElement.SelectSingleNode("Font/style").InnerText));
		}
	}

	public class OptionsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.NumericUpDown numericUpDownFontSize;

		private System.Windows.Forms.TrackBar trackBarFontSize;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

		private System.Windows.Forms.GroupBox groupBoxFont;

		private System.Windows.Forms.Button buttonChooseFont;

		public System.Windows.Forms.FontDialog fontDialogMain;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

		private System.Windows.Forms.Button buttonOK;

		private System.Windows.Forms.Button buttonCancel;

		private System.Windows.Forms.Label labelFontName;

		private System.Windows.Forms.GroupBox groupBoxColors;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelColor;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.Label label5;

		private System.Windows.Forms.Label label4;

		private System.Windows.Forms.Label labelFontColumn;

		private System.Windows.Forms.Label label6;

		private System.Windows.Forms.ColorDialog colorDialogMain;

		private System.Windows.Forms.Label labelBackFinished;

		private System.Windows.Forms.Label labelForeFinished;

		private System.Windows.Forms.Label labelBackPartly;

		private System.Windows.Forms.Label labelForePartly;

		private System.Windows.Forms.Label labelBackClear;

		private System.Windows.Forms.Label labelForeClear;

		private System.Windows.Forms.Label label15;

		private System.Windows.Forms.Label labelExampleFinished;

		private System.Windows.Forms.Label labelExamplePartly;

		private System.Windows.Forms.Label labelExampleClear;

		private System.Windows.Forms.ToolTip toolTipHelper;

		private System.Windows.Forms.CheckBox checkBoxShowFontColors;

		private System.Windows.Forms.Button buttonReset;

		private IContainer components;

		/// <summary>
		/// Colours shown by the six swatches. SyncOptions copies them onto the labels, and
		/// labelColorChange_Click copies the labels back into them.
		/// </summary>
		public Color m_ColorBackClear;

		public Color m_ColorForeClear;

		public Color m_ColorBackPartly;

		public Color m_ColorForePartly;

		public Color m_ColorBackFinished;

		public Color m_ColorForeFinished;

		/// <summary>
		/// Set to true only by OK. Load resets it to false, so closing by the title bar counts as
		/// cancel.
		/// </summary>
		public bool m_bApply;

		public UpdatePreviewFunction m_UpdatePreviewFunction;

		public ResetColorsFunction m_ResetColorsFunction;

		/// <summary>
		/// While false, SyncOptions skips the preview callback, so the sync done during Load does
		/// not trigger a preview.
		/// </summary>
		public bool m_bFormLoaded;

		public OptionsForm()
		{
			bool flag = false;
			try
			{
				m_bFormLoaded = false;
				InitializeComponent();
				// With null arguments, the handler still applies the checkbox's initial state,
				// hiding the text-colour column unless the checkbox starts checked.
				checkBoxShowFontColors_CheckedChanged(null, null);
				m_UpdatePreviewFunction = null;
				flag = true;
			}
			finally
			{
				// If InitializeComponent throws, the partly built form is disposed before the
				// exception leaves the constructor.
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					IContainer components = this.components;
					if (components != null)
					{
						// components owns the tooltip, so disposing it releases the tooltip too.
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
				return;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both size controls are limited to 8–72 and start at 24, matching the font dialog's
		/// MinSize and MaxSize. Handlers are attached only after the starting values are set, so
		/// building the form does not fire them.
		/// </summary>
		public void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AtomSampleOrder.OptionsForm));
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			label1 = new System.Windows.Forms.Label();
			numericUpDownFontSize = new System.Windows.Forms.NumericUpDown();
			trackBarFontSize = new System.Windows.Forms.TrackBar();
			buttonChooseFont = new System.Windows.Forms.Button();
			labelFontName = new System.Windows.Forms.Label();
			tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			groupBoxFont = new System.Windows.Forms.GroupBox();
			tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			buttonCancel = new System.Windows.Forms.Button();
			buttonOK = new System.Windows.Forms.Button();
			groupBoxColors = new System.Windows.Forms.GroupBox();
			buttonReset = new System.Windows.Forms.Button();
			tableLayoutPanelColor = new System.Windows.Forms.TableLayoutPanel();
			label2 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			labelFontColumn = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			labelBackFinished = new System.Windows.Forms.Label();
			labelForeFinished = new System.Windows.Forms.Label();
			labelBackPartly = new System.Windows.Forms.Label();
			labelForePartly = new System.Windows.Forms.Label();
			labelBackClear = new System.Windows.Forms.Label();
			labelForeClear = new System.Windows.Forms.Label();
			label15 = new System.Windows.Forms.Label();
			labelExampleFinished = new System.Windows.Forms.Label();
			labelExamplePartly = new System.Windows.Forms.Label();
			labelExampleClear = new System.Windows.Forms.Label();
			checkBoxShowFontColors = new System.Windows.Forms.CheckBox();
			fontDialogMain = new System.Windows.Forms.FontDialog();
			colorDialogMain = new System.Windows.Forms.ColorDialog();
			toolTipHelper = new System.Windows.Forms.ToolTip(components);
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)numericUpDownFontSize).BeginInit();
			((System.ComponentModel.ISupportInitialize)trackBarFontSize).BeginInit();
			tableLayoutPanel2.SuspendLayout();
			groupBoxFont.SuspendLayout();
			tableLayoutPanel3.SuspendLayout();
			groupBoxColors.SuspendLayout();
			tableLayoutPanelColor.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(label1, 0, 1);
			tableLayoutPanel1.Controls.Add(numericUpDownFontSize, 2, 1);
			tableLayoutPanel1.Controls.Add(trackBarFontSize, 1, 1);
			tableLayoutPanel1.Controls.Add(buttonChooseFont, 0, 0);
			tableLayoutPanel1.Controls.Add(labelFontName, 1, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			componentResourceManager.ApplyResources(label1, "label1");
			label1.Name = "label1";
			componentResourceManager.ApplyResources(numericUpDownFontSize, "numericUpDownFontSize");
			numericUpDownFontSize.Maximum = new decimal(new int[4]
			{
				72,
				0,
				0,
				0
			});
			numericUpDownFontSize.Minimum = new decimal(new int[4]
			{
				8,
				0,
				0,
				0
			});
			numericUpDownFontSize.Name = "numericUpDownFontSize";
			numericUpDownFontSize.Value = new decimal(new int[4]
			{
				24,
				0,
				0,
				0
			});
			numericUpDownFontSize.ValueChanged += numericUpDownFontSize_ValueChanged;
			componentResourceManager.ApplyResources(trackBarFontSize, "trackBarFontSize");
			trackBarFontSize.Maximum = 72;
			trackBarFontSize.Minimum = 8;
			trackBarFontSize.Name = "trackBarFontSize";
			trackBarFontSize.TickStyle = System.Windows.Forms.TickStyle.None;
			trackBarFontSize.Value = 24;
			trackBarFontSize.ValueChanged += trackBarFontSize_ValueChanged;
			componentResourceManager.ApplyResources(buttonChooseFont, "buttonChooseFont");
			buttonChooseFont.Name = "buttonChooseFont";
			buttonChooseFont.UseVisualStyleBackColor = true;
			buttonChooseFont.Click += buttonChooseFont_Click;
			componentResourceManager.ApplyResources(labelFontName, "labelFontName");
			tableLayoutPanel1.SetColumnSpan(labelFontName, 2);
			labelFontName.Name = "labelFontName";
			componentResourceManager.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
			tableLayoutPanel2.Controls.Add(groupBoxFont, 0, 0);
			tableLayoutPanel2.Controls.Add(tableLayoutPanel3, 0, 4);
			tableLayoutPanel2.Controls.Add(groupBoxColors, 0, 2);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			componentResourceManager.ApplyResources(groupBoxFont, "groupBoxFont");
			groupBoxFont.Controls.Add(tableLayoutPanel1);
			groupBoxFont.Name = "groupBoxFont";
			groupBoxFont.TabStop = false;
			componentResourceManager.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
			tableLayoutPanel3.Controls.Add(buttonCancel, 1, 0);
			tableLayoutPanel3.Controls.Add(buttonOK, 0, 0);
			tableLayoutPanel3.Name = "tableLayoutPanel3";
			componentResourceManager.ApplyResources(buttonCancel, "buttonCancel");
			buttonCancel.Name = "buttonCancel";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += buttonCancel_Click;
			componentResourceManager.ApplyResources(buttonOK, "buttonOK");
			buttonOK.Name = "buttonOK";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += buttonOK_Click;
			componentResourceManager.ApplyResources(groupBoxColors, "groupBoxColors");
			groupBoxColors.Controls.Add(buttonReset);
			groupBoxColors.Controls.Add(tableLayoutPanelColor);
			groupBoxColors.Controls.Add(checkBoxShowFontColors);
			groupBoxColors.Name = "groupBoxColors";
			groupBoxColors.TabStop = false;
			componentResourceManager.ApplyResources(buttonReset, "buttonReset");
			buttonReset.Name = "buttonReset";
			buttonReset.UseVisualStyleBackColor = true;
			buttonReset.Click += buttonReset_Click;
			componentResourceManager.ApplyResources(tableLayoutPanelColor, "tableLayoutPanelColor");
			tableLayoutPanelColor.Controls.Add(label2, 0, 1);
			tableLayoutPanelColor.Controls.Add(label5, 0, 3);
			tableLayoutPanelColor.Controls.Add(label4, 0, 2);
			tableLayoutPanelColor.Controls.Add(labelFontColumn, 2, 0);
			tableLayoutPanelColor.Controls.Add(label6, 1, 0);
			tableLayoutPanelColor.Controls.Add(labelBackFinished, 1, 1);
			tableLayoutPanelColor.Controls.Add(labelForeFinished, 2, 1);
			tableLayoutPanelColor.Controls.Add(labelBackPartly, 1, 2);
			tableLayoutPanelColor.Controls.Add(labelForePartly, 2, 2);
			tableLayoutPanelColor.Controls.Add(labelBackClear, 1, 3);
			tableLayoutPanelColor.Controls.Add(labelForeClear, 2, 3);
			tableLayoutPanelColor.Controls.Add(label15, 3, 0);
			tableLayoutPanelColor.Controls.Add(labelExampleFinished, 3, 1);
			tableLayoutPanelColor.Controls.Add(labelExamplePartly, 3, 2);
			tableLayoutPanelColor.Controls.Add(labelExampleClear, 3, 3);
			tableLayoutPanelColor.Name = "tableLayoutPanelColor";
			componentResourceManager.ApplyResources(label2, "label2");
			label2.Name = "label2";
			componentResourceManager.ApplyResources(label5, "label5");
			label5.Name = "label5";
			componentResourceManager.ApplyResources(label4, "label4");
			label4.Name = "label4";
			componentResourceManager.ApplyResources(labelFontColumn, "labelFontColumn");
			labelFontColumn.Name = "labelFontColumn";
			componentResourceManager.ApplyResources(label6, "label6");
			label6.Name = "label6";
			componentResourceManager.ApplyResources(labelBackFinished, "labelBackFinished");
			labelBackFinished.BackColor = SystemColors.HotTrack;
			labelBackFinished.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labelBackFinished.Name = "labelBackFinished";
			toolTipHelper.SetToolTip(labelBackFinished, componentResourceManager.GetString("labelBackFinished.ToolTip"));
			labelBackFinished.Click += labelColorChange_Click;
			componentResourceManager.ApplyResources(labelForeFinished, "labelForeFinished");
			labelForeFinished.BackColor = SystemColors.HotTrack;
			labelForeFinished.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labelForeFinished.Name = "labelForeFinished";
			toolTipHelper.SetToolTip(labelForeFinished, componentResourceManager.GetString("labelForeFinished.ToolTip"));
			labelForeFinished.Click += labelColorChange_Click;
			componentResourceManager.ApplyResources(labelBackPartly, "labelBackPartly");
			labelBackPartly.BackColor = SystemColors.HotTrack;
			labelBackPartly.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labelBackPartly.Name = "labelBackPartly";
			toolTipHelper.SetToolTip(labelBackPartly, componentResourceManager.GetString("labelBackPartly.ToolTip"));
			labelBackPartly.Click += labelColorChange_Click;
			componentResourceManager.ApplyResources(labelForePartly, "labelForePartly");
			labelForePartly.BackColor = SystemColors.HotTrack;
			labelForePartly.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labelForePartly.Name = "labelForePartly";
			toolTipHelper.SetToolTip(labelForePartly, componentResourceManager.GetString("labelForePartly.ToolTip"));
			labelForePartly.Click += labelColorChange_Click;
			componentResourceManager.ApplyResources(labelBackClear, "labelBackClear");
			labelBackClear.BackColor = SystemColors.HotTrack;
			labelBackClear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labelBackClear.Name = "labelBackClear";
			toolTipHelper.SetToolTip(labelBackClear, componentResourceManager.GetString("labelBackClear.ToolTip"));
			labelBackClear.Click += labelColorChange_Click;
			componentResourceManager.ApplyResources(labelForeClear, "labelForeClear");
			labelForeClear.BackColor = SystemColors.HotTrack;
			labelForeClear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labelForeClear.Name = "labelForeClear";
			toolTipHelper.SetToolTip(labelForeClear, componentResourceManager.GetString("labelForeClear.ToolTip"));
			labelForeClear.Click += labelColorChange_Click;
			componentResourceManager.ApplyResources(label15, "label15");
			label15.Name = "label15";
			componentResourceManager.ApplyResources(labelExampleFinished, "labelExampleFinished");
			labelExampleFinished.BackColor = SystemColors.HotTrack;
			labelExampleFinished.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labelExampleFinished.Name = "labelExampleFinished";
			componentResourceManager.ApplyResources(labelExamplePartly, "labelExamplePartly");
			labelExamplePartly.BackColor = SystemColors.HotTrack;
			labelExamplePartly.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labelExamplePartly.Name = "labelExamplePartly";
			componentResourceManager.ApplyResources(labelExampleClear, "labelExampleClear");
			labelExampleClear.BackColor = SystemColors.HotTrack;
			labelExampleClear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labelExampleClear.Name = "labelExampleClear";
			componentResourceManager.ApplyResources(checkBoxShowFontColors, "checkBoxShowFontColors");
			checkBoxShowFontColors.Name = "checkBoxShowFontColors";
			checkBoxShowFontColors.UseVisualStyleBackColor = true;
			checkBoxShowFontColors.CheckedChanged += checkBoxShowFontColors_CheckedChanged;
			fontDialogMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 24f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			fontDialogMain.MaxSize = 72;
			fontDialogMain.MinSize = 8;
			componentResourceManager.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel2);
			Name = "OptionsForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.Load += OptionsForm_Load;
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)numericUpDownFontSize).EndInit();
			((System.ComponentModel.ISupportInitialize)trackBarFontSize).EndInit();
			tableLayoutPanel2.ResumeLayout(false);
			groupBoxFont.ResumeLayout(false);
			tableLayoutPanel3.ResumeLayout(false);
			groupBoxColors.ResumeLayout(false);
			groupBoxColors.PerformLayout();
			tableLayoutPanelColor.ResumeLayout(false);
			tableLayoutPanelColor.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Rebuilds the dialog font at the new size and keeps its family, style, unit and charset,
		/// because a Font cannot be resized in place.
		/// </summary>
		private void trackBarFontSize_ValueChanged(object sender, EventArgs e)
		{
			Font font = fontDialogMain.Font;
			Font font2 = new Font(font.FontFamily, (float)trackBarFontSize.Value, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
			fontDialogMain.Font = font2;
			SyncOptions();
		}

		private void numericUpDownFontSize_ValueChanged(object sender, EventArgs e)
		{
			Font font = fontDialogMain.Font;
			Font font2 = new Font(font.FontFamily, (float)numericUpDownFontSize.Value, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
			fontDialogMain.Font = font2;
			SyncOptions();
		}

		private void buttonChooseFont_Click(object sender, EventArgs e)
		{
			// The dialog result is ignored. On Cancel the font is unchanged, and the resync just
			// repaints.
			fontDialogMain.ShowDialog();
			SyncOptions();
		}

		private void OptionsForm_Load(object sender, EventArgs e)
		{
			if (!base.DesignMode)
			{
				m_bFormLoaded = false;
				m_bApply = false;
				SyncOptions();
				m_bFormLoaded = true;
			}
		}

		public void SyncOptions()
		{
			// Truncates the size, so a 10.5 pt font becomes 10. The trackbar then rebuilds the
			// font at 10 pt through its handler.
			int num = (int)fontDialogMain.Font.SizeInPoints;
			// Setting Value fires the matching ValueChanged handler, which calls SyncOptions
			// again. The inequality checks end this chain. For example, after choosing 30 pt, the
			// trackbar is set to 30 and the nested call sets the numeric box. The next nested call
			// finds both at 30 and changes nothing.
			if (trackBarFontSize.Value != num)
			{
				trackBarFontSize.Value = num;
			}
			if (numericUpDownFontSize.Value != num)
			{
				numericUpDownFontSize.Value = num;
			}
			labelFontName.Text = fontDialogMain.Font.Name;
			labelFontName.Font = fontDialogMain.Font;
			labelFontName.Refresh();
			labelBackFinished.BackColor = m_ColorBackFinished;
			labelForeFinished.BackColor = m_ColorForeFinished;
			labelBackPartly.BackColor = m_ColorBackPartly;
			labelForePartly.BackColor = m_ColorForePartly;
			labelBackClear.BackColor = m_ColorBackClear;
			labelForeClear.BackColor = m_ColorForeClear;
			// Preview labels take the swatch colours, using the back swatch for the background and
			// the text swatch for the text.
			labelExampleFinished.BackColor = labelBackFinished.BackColor;
			labelExampleFinished.ForeColor = labelForeFinished.BackColor;
			labelExamplePartly.BackColor = labelBackPartly.BackColor;
			labelExamplePartly.ForeColor = labelForePartly.BackColor;
			labelExampleClear.BackColor = labelBackClear.BackColor;
			labelExampleClear.ForeColor = labelForeClear.BackColor;
			if (m_UpdatePreviewFunction != null && m_bFormLoaded)
			{
				m_UpdatePreviewFunction();
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_bApply = true;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			m_bApply = false;
			Close();
		}

		private void checkBoxShowFontColors_CheckedChanged(object sender, EventArgs e)
		{
			// Hiding the column also sets its width to zero, so the remaining columns take up its
			// space.
			labelFontColumn.Visible = checkBoxShowFontColors.Checked;
			labelForeClear.Visible = checkBoxShowFontColors.Checked;
			labelForeFinished.Visible = checkBoxShowFontColors.Checked;
			labelForePartly.Visible = checkBoxShowFontColors.Checked;
			int num = (checkBoxShowFontColors.Checked ? 100 : 0);
			tableLayoutPanelColor.ColumnStyles[2].Width = num;
		}

		private void labelColorChange_Click(object sender, EventArgs e)
		{
			if (sender != null)
			{
				// Shared by all six swatches; the sender tells which swatch was clicked. The
				// dialog opens on that swatch's current colour.
				Label label = (Label)sender;
				if (label != null)
				{
					colorDialogMain.Color = label.BackColor;
					if (colorDialogMain.ShowDialog() == DialogResult.OK)
					{
						label.BackColor = colorDialogMain.Color;
						// All six fields are read back from the labels. The unchanged labels still
						// hold the field values set by SyncOptions, so only the clicked colour
						// differs.
						m_ColorBackFinished = labelBackFinished.BackColor;
						m_ColorForeFinished = labelForeFinished.BackColor;
						m_ColorBackPartly = labelBackPartly.BackColor;
						m_ColorForePartly = labelForePartly.BackColor;
						m_ColorBackClear = labelBackClear.BackColor;
						m_ColorForeClear = labelForeClear.BackColor;
						SyncOptions();
					}
				}
			}
		}

		private void buttonReset_Click(object sender, EventArgs e)
		{
			ResetColors();
			SyncOptions();
		}

		/// <summary>
		/// Without a callback the reset does nothing, and the following SyncOptions only repaints
		/// the current colours.
		/// </summary>
		private void ResetColors()
		{
			if (m_ResetColorsFunction != null)
			{
				m_ResetColorsFunction();
			}
		}
	}
}
