namespace AtomSpeOperations
{
	public partial class MyUserControl : global::System.Windows.Forms.UserControl
	{
		private global::System.ComponentModel.IContainer components;
		private global::System.Windows.Forms.ImageList imageListMath;
		private global::System.Windows.Forms.TabControl tabControlMain;
		private global::System.Windows.Forms.TabPage tabPageMath;
		private global::System.Windows.Forms.TabPage tabPageFilter;
		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelTriangularFilterPage;
		private global::System.Windows.Forms.Button buttonFilter;
		private global::System.Windows.Forms.CheckBox checkBoxMakeACopy;
		private global::System.Windows.Forms.ImageList PanelImageList;
		private global::System.Windows.Forms.Button buttonFilterAllFile;
		private global::System.Windows.Forms.DataGridView gridSelected;
		private global::System.Windows.Forms.ImageList imageListItems;
		private global::System.Windows.Forms.Label labelSummary;
		private global::System.Windows.Forms.DataGridViewImageColumn ColumnIcon;
		private global::System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
		private global::System.Windows.Forms.TabPage tabPageKinetic;
		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelKineticFilterPage;
		private global::System.Windows.Forms.CheckBox checkBoxKineticFilter;
		private global::System.Windows.Forms.Button buttonKinetic_SubtractAverage;
		private global::System.Windows.Forms.TableLayoutPanel MainLayoutPanel;
		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelLogBase;
		private global::System.Windows.Forms.Label label9;
		private global::System.Windows.Forms.NumericUpDown numericUpDownLogBase;
		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelAddConst;
		private global::System.Windows.Forms.Label label7;
		private global::System.Windows.Forms.NumericUpDown numericUpDownAddConst;
		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelCoeff;
		private global::System.Windows.Forms.Label label3;
		private global::System.Windows.Forms.NumericUpDown numericUpDownCoeff;
		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelSpe2;
		private global::SpectraSelector.SpectraSelectorControl spectraSelectorControlSpe2;
		private global::System.Windows.Forms.Label label2;
		private global::System.Windows.Forms.ComboBox comboBoxOperation;
		private global::System.Windows.Forms.PictureBox pictureBoxOperation;
		private global::System.Windows.Forms.Label label4;
		private global::System.Windows.Forms.Panel panelSeparator;
		private global::System.Windows.Forms.ComboBox comboBoxResProbe;
		private global::System.Windows.Forms.Button buttonEvaluate;
		private global::System.Windows.Forms.PictureBox pictureBoxEquals;
		private global::SpectraSelector.SpectraSelectorControl spectraSelectorControlSpe1;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.TableLayoutPanel tableResName;
		private global::System.Windows.Forms.CheckBox checkBoxAutoName;
		private global::System.Windows.Forms.TextBox textBoxResName;
		private global::System.Windows.Forms.Label label6;
		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		private global::System.Windows.Forms.Button buttonSetSpeResult;
		private global::System.Windows.Forms.TabPage tabPageAverage;
		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private global::System.Windows.Forms.Button buttonProbeAvarage;
		private global::System.Windows.Forms.Label label5;
		private global::System.Windows.Forms.Button buttonKinetic_SubtractAverage_AllFile;
		public string sExePath;
		public global::AtomNET.MiddleMan m_pMiddleMan;
		public bool m_bFormLoaded;
		protected global::System.Collections.ObjectModel.Collection<int> m_comboBoxProbesID;
		protected bool m_bSuspendTextBoxResName_TextChanged;

		private void DisposeComponents()
		{
			global::System.ComponentModel.IContainer container = this.components;
			if (container != null)
			{
				container.Dispose();
			}
			global::System.GC.KeepAlive(this);
		}
		protected override void Dispose(global::System.Boolean disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeComponents();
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
		protected void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::AtomSpeOperations.MyUserControl));
			this.PanelImageList = new global::System.Windows.Forms.ImageList(this.components);
			this.imageListMath = new global::System.Windows.Forms.ImageList(this.components);
			this.tabControlMain = new global::System.Windows.Forms.TabControl();
			this.tabPageMath = new global::System.Windows.Forms.TabPage();
			this.MainLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelLogBase = new global::System.Windows.Forms.TableLayoutPanel();
			this.label9 = new global::System.Windows.Forms.Label();
			this.numericUpDownLogBase = new global::System.Windows.Forms.NumericUpDown();
			this.tableLayoutPanelAddConst = new global::System.Windows.Forms.TableLayoutPanel();
			this.label7 = new global::System.Windows.Forms.Label();
			this.numericUpDownAddConst = new global::System.Windows.Forms.NumericUpDown();
			this.tableLayoutPanelCoeff = new global::System.Windows.Forms.TableLayoutPanel();
			this.label3 = new global::System.Windows.Forms.Label();
			this.numericUpDownCoeff = new global::System.Windows.Forms.NumericUpDown();
			this.tableLayoutPanelSpe2 = new global::System.Windows.Forms.TableLayoutPanel();
			this.spectraSelectorControlSpe2 = new global::SpectraSelector.SpectraSelectorControl();
			this.label2 = new global::System.Windows.Forms.Label();
			this.comboBoxOperation = new global::System.Windows.Forms.ComboBox();
			this.pictureBoxOperation = new global::System.Windows.Forms.PictureBox();
			this.label4 = new global::System.Windows.Forms.Label();
			this.panelSeparator = new global::System.Windows.Forms.Panel();
			this.buttonEvaluate = new global::System.Windows.Forms.Button();
			this.pictureBoxEquals = new global::System.Windows.Forms.PictureBox();
			this.spectraSelectorControlSpe1 = new global::SpectraSelector.SpectraSelectorControl();
			this.label1 = new global::System.Windows.Forms.Label();
			this.tableResName = new global::System.Windows.Forms.TableLayoutPanel();
			this.checkBoxAutoName = new global::System.Windows.Forms.CheckBox();
			this.textBoxResName = new global::System.Windows.Forms.TextBox();
			this.label6 = new global::System.Windows.Forms.Label();
			this.tableLayoutPanelMain = new global::System.Windows.Forms.TableLayoutPanel();
			this.buttonSetSpeResult = new global::System.Windows.Forms.Button();
			this.comboBoxResProbe = new global::System.Windows.Forms.ComboBox();
			this.tabPageAverage = new global::System.Windows.Forms.TabPage();
			this.tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
			this.buttonProbeAvarage = new global::System.Windows.Forms.Button();
			this.tabPageFilter = new global::System.Windows.Forms.TabPage();
			this.tableLayoutPanelTriangularFilterPage = new global::System.Windows.Forms.TableLayoutPanel();
			this.checkBoxMakeACopy = new global::System.Windows.Forms.CheckBox();
			this.buttonFilterAllFile = new global::System.Windows.Forms.Button();
			this.gridSelected = new global::System.Windows.Forms.DataGridView();
			this.ColumnIcon = new global::System.Windows.Forms.DataGridViewImageColumn();
			this.ColumnName = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonFilter = new global::System.Windows.Forms.Button();
			this.labelSummary = new global::System.Windows.Forms.Label();
			this.label5 = new global::System.Windows.Forms.Label();
			this.tabPageKinetic = new global::System.Windows.Forms.TabPage();
			this.tableLayoutPanelKineticFilterPage = new global::System.Windows.Forms.TableLayoutPanel();
			this.checkBoxKineticFilter = new global::System.Windows.Forms.CheckBox();
			this.buttonKinetic_SubtractAverage = new global::System.Windows.Forms.Button();
			this.buttonKinetic_SubtractAverage_AllFile = new global::System.Windows.Forms.Button();
			this.imageListItems = new global::System.Windows.Forms.ImageList(this.components);
			this.tabControlMain.SuspendLayout();
			this.tabPageMath.SuspendLayout();
			this.MainLayoutPanel.SuspendLayout();
			this.tableLayoutPanelLogBase.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.numericUpDownLogBase).BeginInit();
			this.tableLayoutPanelAddConst.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.numericUpDownAddConst).BeginInit();
			this.tableLayoutPanelCoeff.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.numericUpDownCoeff).BeginInit();
			this.tableLayoutPanelSpe2.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.pictureBoxOperation).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.pictureBoxEquals).BeginInit();
			this.tableResName.SuspendLayout();
			this.tableLayoutPanelMain.SuspendLayout();
			this.tabPageAverage.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tabPageFilter.SuspendLayout();
			this.tableLayoutPanelTriangularFilterPage.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.gridSelected).BeginInit();
			this.tabPageKinetic.SuspendLayout();
			this.tableLayoutPanelKineticFilterPage.SuspendLayout();
			base.SuspendLayout();
			this.PanelImageList.ImageStream = (global::System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("PanelImageList.ImageStream");
			global::System.Drawing.Color transparent = global::System.Drawing.Color.Transparent;
			this.PanelImageList.TransparentColor = transparent;
			this.PanelImageList.Images.SetKeyName(0, "calc");
			this.PanelImageList.Images.SetKeyName(1, "triangular_filter");
			this.PanelImageList.Images.SetKeyName(2, "file");
			this.imageListMath.ImageStream = (global::System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("imageListMath.ImageStream");
			global::System.Drawing.Color transparent2 = global::System.Drawing.Color.Transparent;
			this.imageListMath.TransparentColor = transparent2;
			this.imageListMath.Images.SetKeyName(0, "plus");
			this.imageListMath.Images.SetKeyName(1, "minus");
			this.imageListMath.Images.SetKeyName(2, "multiply");
			this.imageListMath.Images.SetKeyName(3, "divide");
			this.imageListMath.Images.SetKeyName(4, "equals");
			this.imageListMath.Images.SetKeyName(5, "log");
			componentResourceManager.ApplyResources(this.tabControlMain, "tabControlMain");
			this.tabControlMain.Controls.Add(this.tabPageMath);
			this.tabControlMain.Controls.Add(this.tabPageAverage);
			this.tabControlMain.Controls.Add(this.tabPageFilter);
			this.tabControlMain.Controls.Add(this.tabPageKinetic);
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.SelectedIndex = 0;
			this.tabPageMath.Controls.Add(this.MainLayoutPanel);
			componentResourceManager.ApplyResources(this.tabPageMath, "tabPageMath");
			this.tabPageMath.Name = "tabPageMath";
			this.tabPageMath.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.MainLayoutPanel, "MainLayoutPanel");
			this.MainLayoutPanel.Controls.Add(this.tableLayoutPanelLogBase, 1, 3);
			this.MainLayoutPanel.Controls.Add(this.tableLayoutPanelAddConst, 1, 4);
			this.MainLayoutPanel.Controls.Add(this.tableLayoutPanelCoeff, 1, 5);
			this.MainLayoutPanel.Controls.Add(this.tableLayoutPanelSpe2, 1, 6);
			this.MainLayoutPanel.Controls.Add(this.comboBoxOperation, 1, 2);
			this.MainLayoutPanel.Controls.Add(this.pictureBoxOperation, 0, 2);
			this.MainLayoutPanel.Controls.Add(this.label4, 1, 8);
			this.MainLayoutPanel.Controls.Add(this.panelSeparator, 0, 7);
			this.MainLayoutPanel.Controls.Add(this.buttonEvaluate, 0, 12);
			this.MainLayoutPanel.Controls.Add(this.pictureBoxEquals, 0, 9);
			this.MainLayoutPanel.Controls.Add(this.spectraSelectorControlSpe1, 1, 1);
			this.MainLayoutPanel.Controls.Add(this.label1, 1, 0);
			this.MainLayoutPanel.Controls.Add(this.tableResName, 1, 10);
			this.MainLayoutPanel.Controls.Add(this.tableLayoutPanelMain, 1, 9);
			this.MainLayoutPanel.Name = "MainLayoutPanel";
			componentResourceManager.ApplyResources(this.tableLayoutPanelLogBase, "tableLayoutPanelLogBase");
			this.tableLayoutPanelLogBase.Controls.Add(this.label9, 0, 0);
			this.tableLayoutPanelLogBase.Controls.Add(this.numericUpDownLogBase, 0, 1);
			this.tableLayoutPanelLogBase.Name = "tableLayoutPanelLogBase";
			componentResourceManager.ApplyResources(this.label9, "label9");
			global::System.Drawing.Color controlDark = global::System.Drawing.SystemColors.ControlDark;
			this.label9.ForeColor = controlDark;
			this.label9.Name = "label9";
			componentResourceManager.ApplyResources(this.numericUpDownLogBase, "numericUpDownLogBase");
			this.numericUpDownLogBase.DecimalPlaces = 6;
			int[] bits = new int[]
			{
				1,
				0,
				0,
				65536
			};
			decimal increment = new decimal(bits);
			this.numericUpDownLogBase.Increment = increment;
			int[] bits2 = new int[]
			{
				1000000,
				0,
				0,
				0
			};
			decimal maximum = new decimal(bits2);
			this.numericUpDownLogBase.Maximum = maximum;
			this.numericUpDownLogBase.Name = "numericUpDownLogBase";
			int[] bits3 = new int[]
			{
				10,
				0,
				0,
				0
			};
			decimal value = new decimal(bits3);
			this.numericUpDownLogBase.Value = value;
			this.numericUpDownLogBase.ValueChanged += new global::System.EventHandler(this.numericUpDownLogBase_ValueChanged);
			componentResourceManager.ApplyResources(this.tableLayoutPanelAddConst, "tableLayoutPanelAddConst");
			this.tableLayoutPanelAddConst.Controls.Add(this.label7, 0, 0);
			this.tableLayoutPanelAddConst.Controls.Add(this.numericUpDownAddConst, 0, 1);
			this.tableLayoutPanelAddConst.Name = "tableLayoutPanelAddConst";
			componentResourceManager.ApplyResources(this.label7, "label7");
			global::System.Drawing.Color controlDark2 = global::System.Drawing.SystemColors.ControlDark;
			this.label7.ForeColor = controlDark2;
			this.label7.Name = "label7";
			componentResourceManager.ApplyResources(this.numericUpDownAddConst, "numericUpDownAddConst");
			this.numericUpDownAddConst.DecimalPlaces = 6;
			int[] bits4 = new int[]
			{
				1,
				0,
				0,
				65536
			};
			decimal increment2 = new decimal(bits4);
			this.numericUpDownAddConst.Increment = increment2;
			int[] bits5 = new int[]
			{
				200,
				0,
				0,
				0
			};
			decimal maximum2 = new decimal(bits5);
			this.numericUpDownAddConst.Maximum = maximum2;
			int[] bits6 = new int[]
			{
				200,
				0,
				0,
				-2147483648
			};
			decimal minimum = new decimal(bits6);
			this.numericUpDownAddConst.Minimum = minimum;
			this.numericUpDownAddConst.Name = "numericUpDownAddConst";
			this.numericUpDownAddConst.ValueChanged += new global::System.EventHandler(this.numericUpDownAddConst_ValueChanged);
			componentResourceManager.ApplyResources(this.tableLayoutPanelCoeff, "tableLayoutPanelCoeff");
			this.tableLayoutPanelCoeff.Controls.Add(this.label3, 0, 0);
			this.tableLayoutPanelCoeff.Controls.Add(this.numericUpDownCoeff, 0, 1);
			this.tableLayoutPanelCoeff.Name = "tableLayoutPanelCoeff";
			componentResourceManager.ApplyResources(this.label3, "label3");
			global::System.Drawing.Color controlDark3 = global::System.Drawing.SystemColors.ControlDark;
			this.label3.ForeColor = controlDark3;
			this.label3.Name = "label3";
			componentResourceManager.ApplyResources(this.numericUpDownCoeff, "numericUpDownCoeff");
			this.numericUpDownCoeff.DecimalPlaces = 6;
			int[] bits7 = new int[]
			{
				1,
				0,
				0,
				65536
			};
			decimal increment3 = new decimal(bits7);
			this.numericUpDownCoeff.Increment = increment3;
			int[] bits8 = new int[]
			{
				1000000,
				0,
				0,
				0
			};
			decimal maximum3 = new decimal(bits8);
			this.numericUpDownCoeff.Maximum = maximum3;
			int[] bits9 = new int[]
			{
				1000000,
				0,
				0,
				-2147483648
			};
			decimal minimum2 = new decimal(bits9);
			this.numericUpDownCoeff.Minimum = minimum2;
			this.numericUpDownCoeff.Name = "numericUpDownCoeff";
			int[] bits10 = new int[]
			{
				1,
				0,
				0,
				0
			};
			decimal value2 = new decimal(bits10);
			this.numericUpDownCoeff.Value = value2;
			this.numericUpDownCoeff.ValueChanged += new global::System.EventHandler(this.numericUpDownCoeff_ValueChanged);
			componentResourceManager.ApplyResources(this.tableLayoutPanelSpe2, "tableLayoutPanelSpe2");
			this.tableLayoutPanelSpe2.Controls.Add(this.spectraSelectorControlSpe2, 0, 1);
			this.tableLayoutPanelSpe2.Controls.Add(this.label2, 0, 0);
			this.tableLayoutPanelSpe2.Name = "tableLayoutPanelSpe2";
			this.spectraSelectorControlSpe2.AllowMultiSelectionMode = true;
			componentResourceManager.ApplyResources(this.spectraSelectorControlSpe2, "spectraSelectorControlSpe2");
			this.spectraSelectorControlSpe2.MultiSelectionMode = false;
			this.spectraSelectorControlSpe2.Name = "spectraSelectorControlSpe2";
			this.spectraSelectorControlSpe2.SelectedSpectraChanged += new global::System.EventHandler(this.spectraSelectorControlSpe2_SelectedSpectraChanged);
			this.spectraSelectorControlSpe2.SelectionModeChanged += new global::System.EventHandler(this.spectraSelectorControlSpe2_SelectionModeChanged);
			componentResourceManager.ApplyResources(this.label2, "label2");
			global::System.Drawing.Color controlDark4 = global::System.Drawing.SystemColors.ControlDark;
			this.label2.ForeColor = controlDark4;
			this.label2.Name = "label2";
			componentResourceManager.ApplyResources(this.comboBoxOperation, "comboBoxOperation");
			this.comboBoxOperation.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOperation.FormattingEnabled = true;
			global::System.Object[] items = new global::System.Object[]
			{
				componentResourceManager.GetString("comboBoxOperation.Items"),
				componentResourceManager.GetString("comboBoxOperation.Items1"),
				componentResourceManager.GetString("comboBoxOperation.Items2"),
				componentResourceManager.GetString("comboBoxOperation.Items3"),
				componentResourceManager.GetString("comboBoxOperation.Items4"),
				componentResourceManager.GetString("comboBoxOperation.Items5"),
				componentResourceManager.GetString("comboBoxOperation.Items6")
			};
			this.comboBoxOperation.Items.AddRange(items);
			this.comboBoxOperation.Name = "comboBoxOperation";
			this.comboBoxOperation.SelectedIndexChanged += new global::System.EventHandler(this.comboBoxOperation_SelectedIndexChanged);
			componentResourceManager.ApplyResources(this.pictureBoxOperation, "pictureBoxOperation");
			this.pictureBoxOperation.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.pictureBoxOperation.Name = "pictureBoxOperation";
			this.pictureBoxOperation.TabStop = false;
			this.pictureBoxOperation.Click += new global::System.EventHandler(this.pictureBoxOperation_Click);
			componentResourceManager.ApplyResources(this.label4, "label4");
			global::System.Drawing.Color controlDark5 = global::System.Drawing.SystemColors.ControlDark;
			this.label4.ForeColor = controlDark5;
			this.label4.Name = "label4";
			componentResourceManager.ApplyResources(this.panelSeparator, "panelSeparator");
			this.panelSeparator.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.MainLayoutPanel.SetColumnSpan(this.panelSeparator, 2);
			this.panelSeparator.Name = "panelSeparator";
			componentResourceManager.ApplyResources(this.buttonEvaluate, "buttonEvaluate");
			this.MainLayoutPanel.SetColumnSpan(this.buttonEvaluate, 2);
			this.buttonEvaluate.ImageList = this.PanelImageList;
			this.buttonEvaluate.Name = "buttonEvaluate";
			this.buttonEvaluate.UseVisualStyleBackColor = true;
			this.buttonEvaluate.Click += new global::System.EventHandler(this.buttonEvaluate_Click);
			componentResourceManager.ApplyResources(this.pictureBoxEquals, "pictureBoxEquals");
			this.pictureBoxEquals.Name = "pictureBoxEquals";
			this.pictureBoxEquals.TabStop = false;
			this.spectraSelectorControlSpe1.AllowMultiSelectionMode = true;
			componentResourceManager.ApplyResources(this.spectraSelectorControlSpe1, "spectraSelectorControlSpe1");
			this.spectraSelectorControlSpe1.MultiSelectionMode = false;
			this.spectraSelectorControlSpe1.Name = "spectraSelectorControlSpe1";
			this.spectraSelectorControlSpe1.SelectedSpectraChanged += new global::System.EventHandler(this.spectraSelectorControlSpe1_SelectedSpectraChanged);
			this.spectraSelectorControlSpe1.SelectionModeChanged += new global::System.EventHandler(this.spectraSelectorControlSpe1_SelectionModeChanged);
			componentResourceManager.ApplyResources(this.label1, "label1");
			global::System.Drawing.Color controlDark6 = global::System.Drawing.SystemColors.ControlDark;
			this.label1.ForeColor = controlDark6;
			this.label1.Name = "label1";
			componentResourceManager.ApplyResources(this.tableResName, "tableResName");
			this.tableResName.Controls.Add(this.checkBoxAutoName, 1, 1);
			this.tableResName.Controls.Add(this.textBoxResName, 0, 1);
			this.tableResName.Controls.Add(this.label6, 0, 0);
			this.tableResName.Name = "tableResName";
			componentResourceManager.ApplyResources(this.checkBoxAutoName, "checkBoxAutoName");
			this.checkBoxAutoName.Checked = true;
			this.checkBoxAutoName.CheckState = global::System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutoName.Name = "checkBoxAutoName";
			this.checkBoxAutoName.UseVisualStyleBackColor = true;
			this.checkBoxAutoName.CheckedChanged += new global::System.EventHandler(this.checkBoxAutoName_CheckedChanged);
			componentResourceManager.ApplyResources(this.textBoxResName, "textBoxResName");
			this.textBoxResName.Name = "textBoxResName";
			this.textBoxResName.TextChanged += new global::System.EventHandler(this.textBoxResName_TextChanged);
			componentResourceManager.ApplyResources(this.label6, "label6");
			global::System.Drawing.Color controlDark7 = global::System.Drawing.SystemColors.ControlDark;
			this.label6.ForeColor = controlDark7;
			this.label6.Name = "label6";
			componentResourceManager.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
			this.tableLayoutPanelMain.Controls.Add(this.buttonSetSpeResult, 1, 0);
			this.tableLayoutPanelMain.Controls.Add(this.comboBoxResProbe, 0, 0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			componentResourceManager.ApplyResources(this.buttonSetSpeResult, "buttonSetSpeResult");
			this.buttonSetSpeResult.Name = "buttonSetSpeResult";
			this.buttonSetSpeResult.UseVisualStyleBackColor = true;
			this.buttonSetSpeResult.Click += new global::System.EventHandler(this.buttonSetSpeResult_Click);
			componentResourceManager.ApplyResources(this.comboBoxResProbe, "comboBoxResProbe");
			this.comboBoxResProbe.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxResProbe.FormattingEnabled = true;
			this.comboBoxResProbe.Name = "comboBoxResProbe";
			this.comboBoxResProbe.SelectedIndexChanged += new global::System.EventHandler(this.comboBoxResProbe_SelectedIndexChanged);
			this.tabPageAverage.Controls.Add(this.tableLayoutPanel1);
			componentResourceManager.ApplyResources(this.tabPageAverage, "tabPageAverage");
			this.tabPageAverage.Name = "tabPageAverage";
			this.tabPageAverage.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.buttonProbeAvarage, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			componentResourceManager.ApplyResources(this.buttonProbeAvarage, "buttonProbeAvarage");
			this.buttonProbeAvarage.ImageList = this.PanelImageList;
			this.buttonProbeAvarage.Name = "buttonProbeAvarage";
			this.buttonProbeAvarage.UseVisualStyleBackColor = true;
			this.buttonProbeAvarage.Click += new global::System.EventHandler(this.buttonProbeAvarage_Click);
			this.tabPageFilter.Controls.Add(this.tableLayoutPanelTriangularFilterPage);
			componentResourceManager.ApplyResources(this.tabPageFilter, "tabPageFilter");
			this.tabPageFilter.Name = "tabPageFilter";
			this.tabPageFilter.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.tableLayoutPanelTriangularFilterPage, "tableLayoutPanelTriangularFilterPage");
			this.tableLayoutPanelTriangularFilterPage.Controls.Add(this.checkBoxMakeACopy, 0, 4);
			this.tableLayoutPanelTriangularFilterPage.Controls.Add(this.buttonFilterAllFile, 0, 6);
			this.tableLayoutPanelTriangularFilterPage.Controls.Add(this.gridSelected, 0, 1);
			this.tableLayoutPanelTriangularFilterPage.Controls.Add(this.buttonFilter, 0, 5);
			this.tableLayoutPanelTriangularFilterPage.Controls.Add(this.labelSummary, 0, 2);
			this.tableLayoutPanelTriangularFilterPage.Controls.Add(this.label5, 0, 0);
			this.tableLayoutPanelTriangularFilterPage.Name = "tableLayoutPanelTriangularFilterPage";
			componentResourceManager.ApplyResources(this.checkBoxMakeACopy, "checkBoxMakeACopy");
			this.checkBoxMakeACopy.Checked = true;
			this.checkBoxMakeACopy.CheckState = global::System.Windows.Forms.CheckState.Checked;
			this.checkBoxMakeACopy.Name = "checkBoxMakeACopy";
			this.checkBoxMakeACopy.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.buttonFilterAllFile, "buttonFilterAllFile");
			this.buttonFilterAllFile.ImageList = this.PanelImageList;
			this.buttonFilterAllFile.Name = "buttonFilterAllFile";
			this.buttonFilterAllFile.UseVisualStyleBackColor = true;
			this.buttonFilterAllFile.Click += new global::System.EventHandler(this.buttonFilterAllFile_Click);
			this.gridSelected.AllowUserToAddRows = false;
			this.gridSelected.AllowUserToDeleteRows = false;
			this.gridSelected.AllowUserToResizeColumns = false;
			this.gridSelected.AllowUserToResizeRows = false;
			componentResourceManager.ApplyResources(this.gridSelected, "gridSelected");
			global::System.Drawing.Color window = global::System.Drawing.SystemColors.Window;
			this.gridSelected.BackgroundColor = window;
			this.gridSelected.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridSelected.ColumnHeadersVisible = false;
			global::System.Windows.Forms.DataGridViewColumn[] columns = new global::System.Windows.Forms.DataGridViewColumn[]
			{
				this.ColumnIcon,
				this.ColumnName
			};
			this.gridSelected.Columns.AddRange(columns);
			this.gridSelected.MultiSelect = false;
			this.gridSelected.Name = "gridSelected";
			this.gridSelected.ReadOnly = true;
			this.gridSelected.RowHeadersVisible = false;
			this.gridSelected.RowHeadersWidthSizeMode = global::System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.gridSelected.RowTemplate.Height = 24;
			this.gridSelected.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridSelected.SelectionChanged += new global::System.EventHandler(this.gridSelected_SelectionChanged);
			this.ColumnIcon.FillWeight = 50f;
			componentResourceManager.ApplyResources(this.ColumnIcon, "ColumnIcon");
			this.ColumnIcon.Name = "ColumnIcon";
			this.ColumnIcon.ReadOnly = true;
			this.ColumnIcon.Resizable = global::System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnName.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			componentResourceManager.ApplyResources(this.ColumnName, "ColumnName");
			this.ColumnName.Name = "ColumnName";
			this.ColumnName.ReadOnly = true;
			this.ColumnName.Resizable = global::System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnName.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			componentResourceManager.ApplyResources(this.buttonFilter, "buttonFilter");
			this.buttonFilter.ImageList = this.PanelImageList;
			this.buttonFilter.Name = "buttonFilter";
			this.buttonFilter.UseVisualStyleBackColor = true;
			this.buttonFilter.Click += new global::System.EventHandler(this.buttonFilter_Click);
			componentResourceManager.ApplyResources(this.labelSummary, "labelSummary");
			global::System.Drawing.Color controlText = global::System.Drawing.SystemColors.ControlText;
			this.labelSummary.ForeColor = controlText;
			this.labelSummary.Name = "labelSummary";
			componentResourceManager.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.tabPageKinetic.Controls.Add(this.tableLayoutPanelKineticFilterPage);
			componentResourceManager.ApplyResources(this.tabPageKinetic, "tabPageKinetic");
			this.tabPageKinetic.Name = "tabPageKinetic";
			this.tabPageKinetic.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.tableLayoutPanelKineticFilterPage, "tableLayoutPanelKineticFilterPage");
			this.tableLayoutPanelKineticFilterPage.Controls.Add(this.checkBoxKineticFilter, 0, 0);
			this.tableLayoutPanelKineticFilterPage.Controls.Add(this.buttonKinetic_SubtractAverage, 0, 3);
			this.tableLayoutPanelKineticFilterPage.Controls.Add(this.buttonKinetic_SubtractAverage_AllFile, 0, 4);
			this.tableLayoutPanelKineticFilterPage.Name = "tableLayoutPanelKineticFilterPage";
			componentResourceManager.ApplyResources(this.checkBoxKineticFilter, "checkBoxKineticFilter");
			this.checkBoxKineticFilter.Name = "checkBoxKineticFilter";
			this.checkBoxKineticFilter.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.buttonKinetic_SubtractAverage, "buttonKinetic_SubtractAverage");
			this.buttonKinetic_SubtractAverage.ImageList = this.PanelImageList;
			this.buttonKinetic_SubtractAverage.Name = "buttonKinetic_SubtractAverage";
			this.buttonKinetic_SubtractAverage.UseVisualStyleBackColor = true;
			this.buttonKinetic_SubtractAverage.Click += new global::System.EventHandler(this.buttonKinetic_SubtractAverage_Click);
			componentResourceManager.ApplyResources(this.buttonKinetic_SubtractAverage_AllFile, "buttonKinetic_SubtractAverage_AllFile");
			this.buttonKinetic_SubtractAverage_AllFile.ImageList = this.PanelImageList;
			this.buttonKinetic_SubtractAverage_AllFile.Name = "buttonKinetic_SubtractAverage_AllFile";
			this.buttonKinetic_SubtractAverage_AllFile.UseVisualStyleBackColor = true;
			this.buttonKinetic_SubtractAverage_AllFile.Click += new global::System.EventHandler(this.buttonKinetic_SubtractAverage_AllFile_Click);
			this.imageListItems.ImageStream = (global::System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("imageListItems.ImageStream");
			global::System.Drawing.Color transparent3 = global::System.Drawing.Color.Transparent;
			this.imageListItems.TransparentColor = transparent3;
			this.imageListItems.Images.SetKeyName(0, "filtered");
			this.imageListItems.Images.SetKeyName(1, "parallel");
			this.imageListItems.Images.SetKeyName(2, "probe");
			this.imageListItems.Images.SetKeyName(3, "specimen");
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.tabControlMain);
			base.Name = "MyUserControl";
			base.Load += new global::System.EventHandler(this.MyUserControl_Load);
			this.tabControlMain.ResumeLayout(false);
			this.tabPageMath.ResumeLayout(false);
			this.MainLayoutPanel.ResumeLayout(false);
			this.MainLayoutPanel.PerformLayout();
			this.tableLayoutPanelLogBase.ResumeLayout(false);
			this.tableLayoutPanelLogBase.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.numericUpDownLogBase).EndInit();
			this.tableLayoutPanelAddConst.ResumeLayout(false);
			this.tableLayoutPanelAddConst.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.numericUpDownAddConst).EndInit();
			this.tableLayoutPanelCoeff.ResumeLayout(false);
			this.tableLayoutPanelCoeff.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.numericUpDownCoeff).EndInit();
			this.tableLayoutPanelSpe2.ResumeLayout(false);
			this.tableLayoutPanelSpe2.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.pictureBoxOperation).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.pictureBoxEquals).EndInit();
			this.tableResName.ResumeLayout(false);
			this.tableResName.PerformLayout();
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tabPageAverage.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tabPageFilter.ResumeLayout(false);
			this.tableLayoutPanelTriangularFilterPage.ResumeLayout(false);
			this.tableLayoutPanelTriangularFilterPage.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.gridSelected).EndInit();
			this.tabPageKinetic.ResumeLayout(false);
			this.tableLayoutPanelKineticFilterPage.ResumeLayout(false);
			this.tableLayoutPanelKineticFilterPage.PerformLayout();
			base.ResumeLayout(false);
		}
		public void ATOM_OnDestroy()
		{
		}
		public void ATOM_PluginUnload()
		{
		}
		public global::System.Boolean ATOM_Event(global::System.UInt32 code, global::System.IntPtr pv)
		{
			switch (code - 24U)
			{
			case 0U:
			case 5U:
			case 23U:
				this.ClearAllChoices();
				this.UpdateParallelsList();
				this.SetParallelAutoName();
				break;
			case 1U:
				this.ClearAllChoices();
				this.UpdateParallelsList();
				this.SetParallelAutoName();
				break;
			case 33U:
			case 44U:
			case 49U:
				this.UpdateParallelsList();
				this.SetParallelAutoName();
				break;
			}
			if (code == 24U)
			{
				if (pv != global::System.IntPtr.Zero)
				{
					this.UpdateSelectedItemsList();
				}
			}
			else if (code == 25U || code == 68U || code == 72U)
			{
				this.UpdateSelectedItemsList();
			}
			return true;
		}
		public global::System.Boolean ATOM_FormClosing()
		{
			return true;
		}
		private void MyUserControl_Load(global::System.Object sender, global::System.EventArgs e)
		{
			if (!this.DesignMode)
			{
				this.m_bFormLoaded = true;
				this.spectraSelectorControlSpe1.SetMiddleMan(this.m_pMiddleMan);
				this.spectraSelectorControlSpe1.MultiSelectionMode = false;
				this.spectraSelectorControlSpe2.SetMiddleMan(this.m_pMiddleMan);
				this.spectraSelectorControlSpe2.MultiSelectionMode = false;
				this.comboBoxOperation.SelectedIndex = 0;
				this.pictureBoxEquals.Image = this.imageListMath.Images["equals"];
				this.UpdateParallelsList();
				this.UpdateIfEvaluateIsAllowed();
				this.UpdateSelectedItemsList();
			}
		}
		private bool CheckIfEvaluateIsAllowed()
		{
			bool spectraSelected;
			if (!this.IsOperationSelected())
			{
				spectraSelected = false;
			}
			else if (!this.IsSpe1Selected())
			{
				spectraSelected = false;
			}
			else if (!this.IsUsingOnlyFirstSpe())
			{
				if (!this.IsSpe2Selected())
				{
					spectraSelected = false;
				}
				else
				{
					spectraSelected = true;
				}
			}
			else
			{
				spectraSelected = true;
			}
			return spectraSelected && this.IsResProbeSelected() && (!this.IsResParallelNameRequired() || this.IsResParallelNameSet()) && (this.comboBoxOperation.SelectedIndex != 6 || (this.numericUpDownLogBase.Value > 0m && global::System.Math.Abs(global::System.Decimal.ToDouble(this.numericUpDownLogBase.Value) - 1.0) >= 1.401298464324817E-45));
		}
		private bool IsOperationSelected()
		{
			if (this.comboBoxOperation.SelectedIndex != -1)
			{
				return true;
			}
			global::System.GC.KeepAlive(this);
			return false;
		}
		private bool IsSpe1Selected()
		{
			if (this.spectraSelectorControlSpe1.Selection.Count != 0)
			{
				return true;
			}
			global::System.GC.KeepAlive(this);
			return false;
		}
		private bool IsSpe2Selected()
		{
			if (this.spectraSelectorControlSpe2.Selection.Count != 0)
			{
				return true;
			}
			global::System.GC.KeepAlive(this);
			return false;
		}
		public bool IsSpe1MultiSelection()
		{
			bool multiSelectionMode = this.spectraSelectorControlSpe1.MultiSelectionMode;
			global::System.GC.KeepAlive(this);
			return multiSelectionMode;
		}
		public bool IsSpe2MultiSelection()
		{
			bool multiSelectionMode = this.spectraSelectorControlSpe2.MultiSelectionMode;
			global::System.GC.KeepAlive(this);
			return multiSelectionMode;
		}
		public bool IsResParallelNameRequired()
		{
			return !this.IsUsingMultiSelection();
		}
		public bool IsResParallelNameSet()
		{
			if (global::System.String.IsNullOrEmpty(this.textBoxResName.Text))
			{
				global::System.GC.KeepAlive(this);
				return false;
			}
			return true;
		}
		private bool IsUsingOnlyFirstSpe()
		{
			if (this.comboBoxOperation.SelectedIndex == 5 || this.comboBoxOperation.SelectedIndex == 4 || this.comboBoxOperation.SelectedIndex == 6)
			{
				global::System.GC.KeepAlive(this);
				return true;
			}
			return false;
		}
		private bool IsResProbeSelected()
		{
			if (this.comboBoxResProbe.SelectedIndex != -1)
			{
				return true;
			}
			global::System.GC.KeepAlive(this);
			return false;
		}
		public bool IsUsingMultiSelection()
		{
			return this.IsSpe1MultiSelection() || (!this.IsUsingOnlyFirstSpe() && this.IsSpe2MultiSelection());
		}
		private void UpdateIfEvaluateIsAllowed()
		{
			bool enabled = this.CheckIfEvaluateIsAllowed();
			this.buttonEvaluate.Enabled = enabled;
			global::System.GC.KeepAlive(this);
		}
		public void ClearAllChoices()
		{
			this.m_comboBoxProbesID.Clear();
			this.comboBoxResProbe.Items.Clear();
			this.spectraSelectorControlSpe1.ClearSelection();
			this.spectraSelectorControlSpe2.ClearSelection();
			if (this.checkBoxAutoName.Checked)
			{
				this.m_bSuspendTextBoxResName_TextChanged = true;
				this.textBoxResName.Text = "";
				this.m_bSuspendTextBoxResName_TextChanged = false;
			}
		}
		public bool UpdateParallelsList()
		{
			this.spectraSelectorControlSpe1.Refill();
			this.spectraSelectorControlSpe2.Refill();
			int previousProbeId;
			if (!this.IsResProbeSelected())
			{
				previousProbeId = -1;
			}
			else
			{
				previousProbeId = this.m_comboBoxProbesID[this.comboBoxResProbe.SelectedIndex];
			}
			this.m_comboBoxProbesID.Clear();
			this.comboBoxResProbe.Items.Clear();
			global::System.Collections.ObjectModel.Collection<global::AtomNET.TProbe> collection = this.m_pMiddleMan.DATAITEM_Get_ProbeCollection(2U);
			if (collection == null)
			{
				global::System.GC.KeepAlive(this);
				return false;
			}
			for (int i = 0; i < collection.Count; i++)
			{
				this.comboBoxResProbe.Items.Add(collection[i].Name);
				this.m_comboBoxProbesID.Add(collection[i].ID);
				if (previousProbeId == collection[i].ID)
				{
					this.comboBoxResProbe.SelectedIndex = this.comboBoxResProbe.Items.Count - 1;
				}
			}
			if (this.checkBoxAutoName.Checked)
			{
				this.m_bSuspendTextBoxResName_TextChanged = true;
				this.textBoxResName.Text = "";
				this.m_bSuspendTextBoxResName_TextChanged = false;
			}
			return true;
		}
		public void SetParallelAutoName()
		{
			if (!this.checkBoxAutoName.Checked)
			{
				global::System.GC.KeepAlive(this);
				return;
			}
			this.m_bSuspendTextBoxResName_TextChanged = true;
			this.textBoxResName.Text = "";
			this.m_bSuspendTextBoxResName_TextChanged = false;
			if (this.IsUsingMultiSelection())
			{
				return;
			}
			if (!this.IsSpe1Selected())
			{
				return;
			}
			if (!this.IsUsingOnlyFirstSpe() && !this.IsSpe2Selected())
			{
				return;
			}
			int probe_result_id;
			if (this.comboBoxResProbe.SelectedIndex == -1)
			{
				probe_result_id = -1;
			}
			else
			{
				probe_result_id = this.m_comboBoxProbesID[this.comboBoxResProbe.SelectedIndex];
			}
			int selectedIndex = this.comboBoxOperation.SelectedIndex;
			double coeff = this.GetCoeff(selectedIndex);
			bool usingOnlyFirstSpe = this.IsUsingOnlyFirstSpe();
			int spe1_id = this.spectraSelectorControlSpe1.Selection[0];
			int spe2_id;
			if (usingOnlyFirstSpe)
			{
				spe2_id = -1;
			}
			else
			{
				spe2_id = this.spectraSelectorControlSpe2.Selection[0];
			}
			this.m_bSuspendTextBoxResName_TextChanged = true;
			this.textBoxResName.Text = this.MakeResultParallelName(spe1_id, spe2_id, probe_result_id, usingOnlyFirstSpe, selectedIndex, coeff);
			this.m_bSuspendTextBoxResName_TextChanged = false;
		}
		private string MakeResultParallelName(int spe1_id, int spe2_id, int probe_result_id, bool using_only_first_spe, int operation, double coef_const)
		{
			string firstName = string.Empty;
			string secondName = string.Empty;
			global::AtomNET.TProbe spe1Probe = this.m_pMiddleMan.DATAITEM_GetProbeByID(spe1_id);
			if (spe1Probe == null)
			{
				global::System.GC.KeepAlive(this);
				return string.Empty;
			}
			global::AtomNET.TProbe spe1Parent = this.m_pMiddleMan.DATAITEM_GetProbeByID(spe1Probe.ParentID);
			if (spe1Parent == null)
			{
				global::System.GC.KeepAlive(this);
				return string.Empty;
			}
			if (probe_result_id == -1 || probe_result_id != spe1Probe.ParentID)
			{
				firstName = spe1Parent.Name + "_";
			}
			firstName += spe1Probe.Name;
			if (using_only_first_spe)
			{
				if (operation == 5)
				{
					double coeff = coef_const;
					secondName = coeff.ToString();
				}
				else if (operation == 4)
				{
					double constant = coef_const;
					secondName = constant.ToString();
				}
				else if (operation == 6)
				{
					double logBase = coef_const;
					secondName = logBase.ToString();
				}
			}
			else
			{
				if (spe2_id == -1)
				{
					global::System.GC.KeepAlive(this);
					return string.Empty;
				}
				global::AtomNET.TProbe spe2Probe = this.m_pMiddleMan.DATAITEM_GetProbeByID(spe2_id);
				if (spe2Probe == null)
				{
					global::System.GC.KeepAlive(this);
					return string.Empty;
				}
				global::AtomNET.TProbe spe2Parent = this.m_pMiddleMan.DATAITEM_GetProbeByID(spe2Probe.ParentID);
				if (spe2Parent == null)
				{
					global::System.GC.KeepAlive(this);
					return string.Empty;
				}
				if (probe_result_id == -1 || probe_result_id != spe2Probe.ParentID)
				{
					secondName = spe2Parent.Name + "_";
				}
				secondName += spe2Probe.Name;
			}
			string result = "{";
			if (operation == 5)
			{
				result = result + firstName + " * " + secondName;
			}
			else if (operation == 4)
			{
				result = result + firstName + " + " + secondName;
			}
			else if (operation == 6)
			{
				result = result + "Log_[" + secondName + "] (" + firstName + ")";
			}
			else if (operation == 0)
			{
				result = result + firstName + " + " + secondName;
			}
			else if (operation == 1)
			{
				result = result + firstName + " - " + secondName;
			}
			else if (operation == 2)
			{
				result = result + firstName + " * " + secondName;
			}
			else if (operation == 3)
			{
				result = result + firstName + " / " + secondName;
			}
			result += "}";
			global::System.GC.KeepAlive(this);
			return result;
		}
		private void comboBoxOperation_SelectedIndexChanged(global::System.Object sender, global::System.EventArgs e)
		{
			if (this.comboBoxOperation.SelectedIndex == 0)
			{
				this.pictureBoxOperation.Image = this.imageListMath.Images["plus"];
				this.tableLayoutPanelSpe2.Visible = true;
				this.tableLayoutPanelCoeff.Visible = false;
				this.tableLayoutPanelAddConst.Visible = false;
				this.tableLayoutPanelLogBase.Visible = false;
			}
			else if (this.comboBoxOperation.SelectedIndex == 1)
			{
				this.pictureBoxOperation.Image = this.imageListMath.Images["minus"];
				this.tableLayoutPanelSpe2.Visible = true;
				this.tableLayoutPanelCoeff.Visible = false;
				this.tableLayoutPanelAddConst.Visible = false;
				this.tableLayoutPanelLogBase.Visible = false;
			}
			else if (this.comboBoxOperation.SelectedIndex == 2)
			{
				this.pictureBoxOperation.Image = this.imageListMath.Images["multiply"];
				this.tableLayoutPanelSpe2.Visible = true;
				this.tableLayoutPanelCoeff.Visible = false;
				this.tableLayoutPanelAddConst.Visible = false;
				this.tableLayoutPanelLogBase.Visible = false;
			}
			else if (this.comboBoxOperation.SelectedIndex == 3)
			{
				this.pictureBoxOperation.Image = this.imageListMath.Images["divide"];
				this.tableLayoutPanelSpe2.Visible = true;
				this.tableLayoutPanelCoeff.Visible = false;
				this.tableLayoutPanelAddConst.Visible = false;
				this.tableLayoutPanelLogBase.Visible = false;
			}
			else if (this.comboBoxOperation.SelectedIndex == 4)
			{
				this.pictureBoxOperation.Image = this.imageListMath.Images["plus"];
				this.tableLayoutPanelSpe2.Visible = false;
				this.tableLayoutPanelCoeff.Visible = false;
				this.tableLayoutPanelAddConst.Visible = true;
				this.tableLayoutPanelLogBase.Visible = false;
			}
			else if (this.comboBoxOperation.SelectedIndex == 5)
			{
				this.pictureBoxOperation.Image = this.imageListMath.Images["multiply"];
				this.tableLayoutPanelSpe2.Visible = false;
				this.tableLayoutPanelCoeff.Visible = true;
				this.tableLayoutPanelAddConst.Visible = false;
				this.tableLayoutPanelLogBase.Visible = false;
			}
			else if (this.comboBoxOperation.SelectedIndex == 6)
			{
				this.pictureBoxOperation.Image = this.imageListMath.Images["log"];
				this.tableLayoutPanelSpe2.Visible = false;
				this.tableLayoutPanelCoeff.Visible = false;
				this.tableLayoutPanelAddConst.Visible = false;
				this.tableLayoutPanelLogBase.Visible = true;
			}
			this.SetParallelAutoName();
			this.UpdateIfEvaluateIsAllowed();
		}
		private void pictureBoxOperation_Click(global::System.Object sender, global::System.EventArgs e)
		{
			this.comboBoxOperation.SelectedIndex = (this.comboBoxOperation.SelectedIndex + 1) % this.comboBoxOperation.Items.Count;
			global::System.GC.KeepAlive(this);
		}
		private void Evaluate(int spe1_id, int spe2_id, int probe_result_id, bool using_only_first_spe, int operation, double coef_const, string result_parallel_name)
		{
			global::AtomNET.TSPE_Net source = this.m_pMiddleMan.SPE_Get_FromTable(spe1_id);
			if (!source.IsInit() || source.NumSPE <= 0)
			{
				source.Destroy();
				global::System.GC.KeepAlive(this);
			}
			else
			{
				global::AtomNET.TSPE_Net result = this.m_pMiddleMan.SPE_CopySpectrum(source);
				if (result == null)
				{
					source.Destroy();
					global::System.GC.KeepAlive(this);
				}
				else if (!result.IsInit() || result.NumSPE <= 0)
				{
					source.Destroy();
					result.Destroy();
					global::System.GC.KeepAlive(this);
				}
				else
				{
					global::AtomNET.TSPE_Net second = null;
					if (!using_only_first_spe)
					{
						second = this.m_pMiddleMan.SPE_Get_FromTable(spe2_id);
						if (!second.IsInit() || second.NumSPE <= 0)
						{
							source.Destroy();
							result.Destroy();
							second.Destroy();
							global::System.GC.KeepAlive(this);
							return;
						}
					}
					if (operation == 0)
					{
						result.Operation_Add(second);
					}
					else if (operation == 1)
					{
						result.Operation_Subtract(second);
					}
					else if (operation == 2)
					{
						result.Operation_Multiply(second);
					}
					else if (operation == 3)
					{
						result.Operation_Divide(second);
					}
					else if (operation == 5)
					{
						result.Operation_MultiplyByValue(coef_const);
					}
					else if (operation == 4)
					{
						result.Operation_AddValue(coef_const);
					}
					else if (operation == 6)
					{
						result.Operation_LogToBase(coef_const);
					}
					result.UpdateStatistics();
					string new_item_name = result_parallel_name;
					if (result_parallel_name == null)
					{
						new_item_name = this.MakeResultParallelName(spe1_id, spe2_id, probe_result_id, using_only_first_spe, operation, coef_const);
					}
					int newItemId = this.m_pMiddleMan.TABLE_AddSpectrumToTable(result, probe_result_id, new_item_name);
					source.Destroy();
					result.Destroy();
					if (!using_only_first_spe)
					{
						second.Destroy();
					}
					this.m_pMiddleMan.TABLE_Set_CurrentSelectedItemID(newItemId);
					global::System.GC.KeepAlive(this);
				}
			}
		}
		private double GetCoeff(int operation)
		{
			double result = 0.0;
			if (operation == 5)
			{
				result = global::System.Decimal.ToDouble(this.numericUpDownCoeff.Value);
			}
			else if (operation == 4)
			{
				result = global::System.Decimal.ToDouble(this.numericUpDownAddConst.Value);
			}
			else if (operation == 6)
			{
				result = global::System.Decimal.ToDouble(this.numericUpDownLogBase.Value);
			}
			global::System.GC.KeepAlive(this);
			return result;
		}
		private void buttonEvaluate_Click(global::System.Object sender, global::System.EventArgs e)
		{
			if (this.CheckIfEvaluateIsAllowed())
			{
				int probeResultId = this.m_comboBoxProbesID[this.comboBoxResProbe.SelectedIndex];
				int selectedIndex = this.comboBoxOperation.SelectedIndex;
				double coeff = this.GetCoeff(selectedIndex);
				bool usingOnlyFirstSpe = this.IsUsingOnlyFirstSpe();
				if (this.IsUsingMultiSelection())
				{
					if (this.IsSpe1MultiSelection())
					{
						int spe2_id;
						if (usingOnlyFirstSpe)
						{
							spe2_id = -1;
						}
						else
						{
							spe2_id = this.spectraSelectorControlSpe2.Selection[0];
						}
						global::System.Collections.Generic.List<int> selection = this.spectraSelectorControlSpe1.Selection;
						for (int i = 0; i < selection.Count; i++)
						{
							int spe1_id = selection[i];
							this.Evaluate(spe1_id, spe2_id, probeResultId, usingOnlyFirstSpe, selectedIndex, coeff, null);
						}
					}
					else if (this.IsSpe2MultiSelection())
					{
						int spe1_id = this.spectraSelectorControlSpe1.Selection[0];
						global::System.Collections.Generic.List<int> selection = this.spectraSelectorControlSpe2.Selection;
						for (int i = 0; i < selection.Count; i++)
						{
							int spe2_id = selection[i];
							this.Evaluate(spe1_id, spe2_id, probeResultId, usingOnlyFirstSpe, selectedIndex, coeff, null);
						}
					}
				}
				else
				{
					int spe1_id = this.spectraSelectorControlSpe1.Selection[0];
					int spe2_id;
					if (usingOnlyFirstSpe)
					{
						spe2_id = -1;
					}
					else
					{
						spe2_id = this.spectraSelectorControlSpe2.Selection[0];
					}
					string result_parallel_name = this.textBoxResName.Text;
					this.Evaluate(spe1_id, spe2_id, probeResultId, usingOnlyFirstSpe, selectedIndex, coeff, result_parallel_name);
				}
			}
		}
		private void buttonSetSpeResult_Click(global::System.Object sender, global::System.EventArgs e)
		{
			int currentProbeId = this.m_pMiddleMan.TABLE_Get_CurrentProbeID();
			if (currentProbeId == -1)
			{
				global::System.GC.KeepAlive(this);
				return;
			}
			for (int i = 0; i < this.m_comboBoxProbesID.Count; i++)
			{
				if (this.m_comboBoxProbesID[i] == currentProbeId)
				{
					this.comboBoxResProbe.SelectedIndex = i;
					return;
				}
			}
			global::System.GC.KeepAlive(this);
		}
		private void comboBoxResProbe_SelectedIndexChanged(global::System.Object sender, global::System.EventArgs e)
		{
			this.SetParallelAutoName();
			this.UpdateIfEvaluateIsAllowed();
		}
		private void numericUpDownCoeff_ValueChanged(global::System.Object sender, global::System.EventArgs e)
		{
			this.SetParallelAutoName();
			this.UpdateIfEvaluateIsAllowed();
		}
		private void numericUpDownAddConst_ValueChanged(global::System.Object sender, global::System.EventArgs e)
		{
			this.SetParallelAutoName();
			this.UpdateIfEvaluateIsAllowed();
		}
		private void numericUpDownLogBase_ValueChanged(global::System.Object sender, global::System.EventArgs e)
		{
			this.SetParallelAutoName();
			this.UpdateIfEvaluateIsAllowed();
		}
		private void textBoxResName_TextChanged(global::System.Object sender, global::System.EventArgs e)
		{
			if (!this.m_bSuspendTextBoxResName_TextChanged)
			{
				this.checkBoxAutoName.Checked = false;
				this.UpdateIfEvaluateIsAllowed();
			}
		}
		private void checkBoxAutoName_CheckedChanged(global::System.Object sender, global::System.EventArgs e)
		{
			if (this.checkBoxAutoName.Checked)
			{
				this.SetParallelAutoName();
				this.UpdateIfEvaluateIsAllowed();
			}
		}
		public void FilterParallel(int id, int parent_id, bool make_a_copy)
		{
			string name = this.m_pMiddleMan.TABLE_DataItem_Get_Name(id, -1);
			global::AtomNET.TSPE_Net source = this.m_pMiddleMan.SPE_Get_FromTable(id, -1);
			if (!source.IsInit() || source.NumSPE <= 0)
			{
				source.Destroy();
				global::System.GC.KeepAlive(this);
				return;
			}
			global::AtomNET.TSPE_Net target;
			if (make_a_copy)
			{
				target = this.m_pMiddleMan.SPE_CopySpectrum(source);
				if (target == null)
				{
					source.Destroy();
					global::System.GC.KeepAlive(this);
					return;
				}
				if (!target.IsInit() || target.NumSPE <= 0)
				{
					source.Destroy();
					target.Destroy();
					global::System.GC.KeepAlive(this);
					return;
				}
			}
			else
			{
				target = source;
			}
			target.Filter_SPE_TriangularFilter();
			if (this.checkBoxKineticFilter.Checked)
			{
				target.Filter_Kinetics_TriangularFilter();
			}
			if (make_a_copy)
			{
				string new_item_name = ((name != null) ? name : "") + "_" + "тр.фильтр";
				this.m_pMiddleMan.TABLE_AddSpectrumToTable(target, parent_id, new_item_name);
				target.Destroy();
			}
			else
			{
				this.m_pMiddleMan.DATAITEM_Save_SPE_Filters_To_DataItem(target, id, parent_id);
			}
			source.Destroy();
			global::System.GC.KeepAlive(this);
		}
		protected static string Stuff_CardinalNumeral(int val, string one, string two, string five)
		{
			int lastTwoDigits = val % 100;
			if (lastTwoDigits >= 11 && lastTwoDigits <= 19)
			{
				return five;
			}
			switch (val % 10)
			{
			case 1:
				return one;
			case 2:
			case 3:
			case 4:
				return two;
			default:
				return five;
			}
		}
		public unsafe void CountSelectedParallelsAndProbes(int* parallels, int* probes, int* unfiltered, int* filtered, global::AtomNET.eFilter filter)
		{
			*parallels = 0;
			*probes = 0;
			*unfiltered = 0;
			*filtered = 0;
			int selectedId = this.m_pMiddleMan.TABLE_DataItem_Get_FirstSelectedID();
			while (selectedId >= 0)
			{
				if (this.m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(selectedId) == -1)
				{
					*probes = *probes + 1;
					global::System.Collections.ObjectModel.Collection<global::AtomNET.TProbe> collection = this.m_pMiddleMan.DATAITEM_GetParallelsOfProbeID(selectedId);
					for (int i = 0; i < collection.Count; i++)
					{
						if (this.m_pMiddleMan.SPE_Get_Filtered(collection[i].ID, -1, filter) > 0)
						{
							*filtered = *filtered + 1;
						}
						else
						{
							*unfiltered = *unfiltered + 1;
						}
					}
				}
				else
				{
					if (this.m_pMiddleMan.SPE_Get_Filtered(selectedId, -1, filter) > 0)
					{
						*filtered = *filtered + 1;
					}
					else
					{
						*unfiltered = *unfiltered + 1;
					}
					*parallels = *parallels + 1;
				}
				selectedId = this.m_pMiddleMan.TABLE_DataItem_Get_NextSelectedID();
			}
			global::System.GC.KeepAlive(this);
		}
		public void SubtractAverageKineticFromParallel(int id, int parent_id)
		{
			this.m_pMiddleMan.TABLE_DataItem_Get_Name(id, parent_id);
			global::AtomNET.TSPE_Net spectrum = this.m_pMiddleMan.SPE_Get_FromTable(id, parent_id);
			if (!spectrum.IsInit() || spectrum.NumSPE <= 0)
			{
				spectrum.Destroy();
				global::System.GC.KeepAlive(this);
				return;
			}
			spectrum.Filter_Kinetics_SubtractAverage();
			this.m_pMiddleMan.DATAITEM_Save_SPE_Filters_To_DataItem(spectrum, id, parent_id);
			spectrum.Destroy();
			global::System.GC.KeepAlive(this);
		}
		private void gridSelected_SelectionChanged(global::System.Object sender, global::System.EventArgs e)
		{
			this.gridSelected.ClearSelection();
			global::System.GC.KeepAlive(this);
		}
		private void spectraSelectorControlSpe1_SelectedSpectraChanged(global::System.Object sender, global::System.EventArgs e)
		{
			this.SetParallelAutoName();
			this.UpdateIfEvaluateIsAllowed();
		}
		private void spectraSelectorControlSpe2_SelectedSpectraChanged(global::System.Object sender, global::System.EventArgs e)
		{
			this.SetParallelAutoName();
			this.UpdateIfEvaluateIsAllowed();
		}
		private void spectraSelectorControlSpe1_SelectionModeChanged(global::System.Object sender, global::System.EventArgs e)
		{
			this.tableResName.Visible = !this.IsUsingMultiSelection();
			if (this.IsSpe1MultiSelection())
			{
				this.spectraSelectorControlSpe2.AllowMultiSelectionMode = false;
			}
			else
			{
				this.spectraSelectorControlSpe2.AllowMultiSelectionMode = true;
			}
			global::System.GC.KeepAlive(this);
		}
		private void spectraSelectorControlSpe2_SelectionModeChanged(global::System.Object sender, global::System.EventArgs e)
		{
			this.tableResName.Visible = !this.IsUsingMultiSelection();
			if (!this.IsUsingOnlyFirstSpe())
			{
				if (this.IsSpe2MultiSelection())
				{
					this.spectraSelectorControlSpe1.AllowMultiSelectionMode = false;
				}
				else
				{
					this.spectraSelectorControlSpe1.AllowMultiSelectionMode = true;
				}
			}
			global::System.GC.KeepAlive(this);
		}
	}
}
