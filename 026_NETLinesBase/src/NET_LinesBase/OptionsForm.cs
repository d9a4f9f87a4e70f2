/*
 * Options dialog with two tabs. One holds a checked list of intensities. The other holds a
 * cursor-position checkbox and a precision spinner limited to 1 through 5. Callers work through
 * the public controls, m_bApply and m_UpdatePreviewFunction. OK sets m_bApply to true and Cancel
 * sets it to false, and both then close the form. A list selection change or a checkbox toggle
 * calls SyncOptions, which runs the preview callback only after Load has finished.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NET_LinesBase
{
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	public class OptionsForm : Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.CheckedListBox checkedListBox_Int;
		private System.Windows.Forms.ImageList imageListButtons;
		private System.Windows.Forms.TabControl tabControlOptions;
		private System.Windows.Forms.TabPage tabPageIntensity;
		private System.Windows.Forms.TabPage tabPageAddingLines;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.NumericUpDown numericUpDownChars;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.CheckBox checkBoxUseCursorPosition;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelIntList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Load resets this to false, so closing the form any way other than OK leaves it false.
		/// </summary>
		public bool m_bApply;
		public bool m_bFormLoaded;
		public UpdatePreviewFunction m_UpdatePreviewFunction;

		public OptionsForm()
		{
			// If InitializeComponent throws, the finally block disposes the partly built form
			// before the exception propagates.
			bool bCleanCtor = false;
			try
			{
				m_bFormLoaded = false;
				this.InitializeComponent();
				this.m_UpdatePreviewFunction = null;
				bCleanCtor = true;
			}
			finally
			{
				if (!bCleanCtor)
					base.Dispose(true);
			}
		}

		private void CleanupComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
			GC.KeepAlive(this);
		}

		public void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
			this.buttonOK = new System.Windows.Forms.Button();
			this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkedListBox_Int = new System.Windows.Forms.CheckedListBox();
			this.tabControlOptions = new System.Windows.Forms.TabControl();
			this.tabPageIntensity = new System.Windows.Forms.TabPage();
			this.tableLayoutPanelIntList = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPageAddingLines = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownChars = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxUseCursorPosition = new System.Windows.Forms.CheckBox();
			this.tabControlOptions.SuspendLayout();
			this.tabPageIntensity.SuspendLayout();
			this.tableLayoutPanelIntList.SuspendLayout();
			this.tabPageAddingLines.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownChars)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.ImageList = this.imageListButtons;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// imageListButtons
			// 
			this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
			this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListButtons.Images.SetKeyName(0, "ok");
			this.imageListButtons.Images.SetKeyName(1, "cancel");
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.ImageList = this.imageListButtons;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkedListBox_Int
			// 
			resources.ApplyResources(this.checkedListBox_Int, "checkedListBox_Int");
			this.checkedListBox_Int.CheckOnClick = true;
			this.checkedListBox_Int.FormattingEnabled = true;
			this.checkedListBox_Int.Name = "checkedListBox_Int";
			this.checkedListBox_Int.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
			// 
			// tabControlOptions
			// 
			resources.ApplyResources(this.tabControlOptions, "tabControlOptions");
			this.tabControlOptions.Controls.Add(this.tabPageIntensity);
			this.tabControlOptions.Controls.Add(this.tabPageAddingLines);
			this.tabControlOptions.Name = "tabControlOptions";
			this.tabControlOptions.SelectedIndex = 0;
			// 
			// tabPageIntensity
			// 
			this.tabPageIntensity.Controls.Add(this.tableLayoutPanelIntList);
			resources.ApplyResources(this.tabPageIntensity, "tabPageIntensity");
			this.tabPageIntensity.Name = "tabPageIntensity";
			this.tabPageIntensity.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanelIntList
			// 
			resources.ApplyResources(this.tableLayoutPanelIntList, "tableLayoutPanelIntList");
			this.tableLayoutPanelIntList.Controls.Add(this.checkedListBox_Int, 0, 1);
			this.tableLayoutPanelIntList.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanelIntList.Name = "tableLayoutPanelIntList";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// tabPageAddingLines
			// 
			this.tabPageAddingLines.Controls.Add(this.tableLayoutPanel1);
			this.tabPageAddingLines.Controls.Add(this.label2);
			this.tabPageAddingLines.Controls.Add(this.checkBoxUseCursorPosition);
			resources.ApplyResources(this.tabPageAddingLines, "tabPageAddingLines");
			this.tabPageAddingLines.Name = "tabPageAddingLines";
			this.tabPageAddingLines.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.numericUpDownChars, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// numericUpDownChars
			// 
			resources.ApplyResources(this.numericUpDownChars, "numericUpDownChars");
			this.numericUpDownChars.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numericUpDownChars.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownChars.Name = "numericUpDownChars";
			this.numericUpDownChars.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label2.Name = "label2";
			// 
			// checkBoxUseCursorPosition
			// 
			resources.ApplyResources(this.checkBoxUseCursorPosition, "checkBoxUseCursorPosition");
			this.checkBoxUseCursorPosition.Checked = true;
			this.checkBoxUseCursorPosition.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUseCursorPosition.Name = "checkBoxUseCursorPosition";
			this.checkBoxUseCursorPosition.UseVisualStyleBackColor = true;
			this.checkBoxUseCursorPosition.CheckedChanged += new System.EventHandler(this.checkBoxUseCursorPosition_CheckedChanged);
			// 
			// OptionsForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControlOptions);
			this.Name = "OptionsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.OptionsForm_Load);
			this.tabControlOptions.ResumeLayout(false);
			this.tabPageIntensity.ResumeLayout(false);
			this.tableLayoutPanelIntList.ResumeLayout(false);
			this.tableLayoutPanelIntList.PerformLayout();
			this.tabPageAddingLines.ResumeLayout(false);
			this.tabPageAddingLines.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownChars)).EndInit();
			this.ResumeLayout(false);

		}

		private void OptionsForm_Load(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				// With the flag cleared, the SyncOptions call inside Load does nothing. Previews
				// start only with the first change made after Load.
				m_bFormLoaded = false;
				m_bApply = false;
				SyncOptions();
				m_bFormLoaded = true;
			}
		}

		public void SyncOptions()
		{
			if (this.m_UpdatePreviewFunction != null && this.m_bFormLoaded)
			{
				this.m_UpdatePreviewFunction.Invoke();
			}
			GC.KeepAlive(this);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_bApply = true;
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			m_bApply = false;
			this.Close();
		}

		private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			SyncOptions();
		}

		private void checkBoxUseCursorPosition_CheckedChanged(object sender, EventArgs e)
		{
			// The precision spinner can be used only while the cursor-position option is on.
			if (this.checkBoxUseCursorPosition.Checked)
			{
				this.numericUpDownChars.Enabled = true;
			}
			else
			{
				this.numericUpDownChars.Enabled = false;
			}

			SyncOptions();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Disposes the designer container, which includes the image list. The finally block
			// makes sure the base form is disposed even if that cleanup throws.
			if (disposing)
			{
				try
				{
					this.CleanupComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
