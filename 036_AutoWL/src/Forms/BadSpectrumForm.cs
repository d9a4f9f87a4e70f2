/*
 * Dialog shown when the crystal group configuration in the settings differs from the one in a
 * spectrum. It lets the user continue either with the settings device as it is, or with a clone
 * whose groups come from the spectrum and share one wavelength range. The constructor fills the
 * range boxes and the two group summaries. Clicking OK sets Device and DialogResult. A failed
 * range check raises a flag that the FormClosing handler consumes to keep the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AtomNET;


namespace AutoWL.Forms
{
	public class BadSpectrumForm : Form
	{
		/// <summary>
		/// Result read through Device; stays null unless OK is clicked with a valid choice.
		/// </summary>
		Device _outDevice;
		Device _inDevice;
		TSPE_Net _inSpe;
		CrystalGroupInfo[] _inSpeGroups;
		
		/// <summary>
		/// Set when the range check fails; OnFormClosing clears it, so only that one close attempt
		/// is cancelled.
		/// </summary>
		bool _isClosingCanceled;

		private System.ComponentModel.IContainer components;

		#region Сontrols

		private System.Windows.Forms.Button _cancelButton;

		private System.Windows.Forms.Button _okButton;

		private System.Windows.Forms.Label _topLabel;

		private System.Windows.Forms.TableLayoutPanel _parametersTableLayoutPanel;
		System.Windows.Forms.Label _groupsInAutoTitleLabel;
		System.Windows.Forms.Label _groupsInSpectrumTitleLabel;
		private System.Windows.Forms.Label _groupsInAutoLabel;
		private System.Windows.Forms.CheckBox _continueCheckBox;
		private System.Windows.Forms.RadioButton _getFromAutoRadioButton;
		private System.Windows.Forms.RadioButton _getFromSpectrumRadioButton;
		private System.Windows.Forms.Label _groupsInSpectrumLabel;
		System.Windows.Forms.Label _spectrumRangeFromLabel;
		System.Windows.Forms.NumericUpDown _spectrumRangeFromNumericUpDown;
		System.Windows.Forms.Label _spectrumRangeToLabel;
		System.Windows.Forms.NumericUpDown _spectrumRangeToNumericUpDown;
		private System.Windows.Forms.Label _spectrumUnitsLabel;

		System.Windows.Forms.TableLayoutPanel tableMain;
		System.Windows.Forms.TableLayoutPanel tableChoice;
		System.Windows.Forms.TableLayoutPanel tableSpectrumRange;
		System.Windows.Forms.TableLayoutPanel tableDialogButtons;

		#endregion

		public Device Device { get { return _outDevice; } }

		public BadSpectrumForm()
		{
			InitializeComponent();

			InitializeContinuePanel();

			UpdateCheckedChanged();
		}

		/// <summary>
		/// this() builds the controls before Initialize writes to them; device must be non-null
		/// because its Groups are read.
		/// </summary>
		public BadSpectrumForm(Device device, TSPE_Net spe, CrystalGroupInfo[] speGroups) : this()
		{
			Initialize(device, spe, speGroups);

			_inDevice = device;
			_inSpe = spe;
			_inSpeGroups = speGroups;
		}

		private void Initialize(Device device, TSPE_Net spe, CrystalGroupInfo[] speGroups)
		{
			// Если настройки пустые, инициализируем спектральный диапазон 180-500 нм, как примерно используемый по умолчанию
			double rangeMin = 180;
			double rangeMax = 500;

			// Range is the union of all groups, e.g. groups 190-400 and 250-800 give 190..800;
			// both ends must fall within the 100..2000 limits of the boxes, or the Value setter
			// throws.
			if(device.Groups.Length != 0)
			{
				// Extreme start values make the first group replace both bounds.
				rangeMin = double.MaxValue;
				rangeMax = double.MinValue;

				foreach(var g in device.Groups)
				{
					if(rangeMin > g.MinWavelength)
						rangeMin = g.MinWavelength;
					
					if(rangeMax < g.MaxWavelength)
						rangeMax = g.MaxWavelength;
				}
			}

			_spectrumRangeFromNumericUpDown.Value = (decimal)rangeMin;
			_spectrumRangeToNumericUpDown.Value = (decimal)rangeMax;


			// Настройки
			_groupsInAutoLabel.Text = Utility.GetGroupsInfo(device.Groups);

			// Спектр
			_groupsInSpectrumLabel.Text = Utility.GetGroupsInfo(speGroups);
		}

		private void InitializeContinuePanel()
		{
			// Checked is already true from the designer, so the assignment raises no event; the
			// handlers are called directly to sync the enabled state.
			_getFromAutoRadioButton.Checked = true;
			_getFromAutoRadioButton_CheckedChanged(null, null);

			_getFromSpectrumRadioButton_CheckedChanged(null, null);
		}

		private void UpdateCheckedChanged()
		{
			// The source choice and OK are usable only while the continue box is checked; Cancel
			// always stays enabled.
			if(_continueCheckBox.Checked)
			{
				tableChoice.Enabled = true;
				_okButton.Enabled = true;
			}
			else
			{
				tableChoice.Enabled = false;
				_okButton.Enabled = false;
			}
		}

		void _okButton_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal dialog after the handler returns; the
			// invalid-range path stops that close through _isClosingCanceled.
			DialogResult = DialogResult.OK;

			if (_getFromAutoRadioButton.Checked)
			{
				_outDevice = _inDevice;
			}
			else if (_getFromSpectrumRadioButton.Checked)
			{
				double rangeMin = (double)_spectrumRangeFromNumericUpDown.Value;
				double rangeMax = (double)_spectrumRangeToNumericUpDown.Value;

				// Equal bounds are rejected too, e.g. 300..300.
				if (!(rangeMin < rangeMax))
				{
					MessageBox.Show("Для спектрального диапазона минимальная длина волны должны быть меньше максимальной.");
					_isClosingCanceled = true;
					return;
				}

				// The clone gets the spectrum groups, and each of them is given the same range
				// chosen in the dialog.
				_outDevice = _inDevice.Clone();
				_outDevice.Groups = _inSpeGroups;
				foreach (var g in _outDevice.Groups)
				{
					g.MinWavelength = rangeMin;
					g.MaxWavelength = rangeMax;
				}
			}
		}

		private void _continueCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateCheckedChanged();
		}
		
		private void _getFromSpectrumRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Range inputs are usable only while the spectrum source is selected.
			if(_getFromSpectrumRadioButton.Checked)
				tableSpectrumRange.Enabled = true;
			else
				tableSpectrumRange.Enabled = false;
		}

		void _getFromAutoRadioButton_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void OnFormClosing(object sender,System.Windows.Forms.FormClosingEventArgs e)
		{
			if(_isClosingCanceled)
			{
				_isClosingCanceled = false;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Код, автоматически созданный конструктором форм Windows

		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			_cancelButton = new System.Windows.Forms.Button();
			_okButton = new System.Windows.Forms.Button();
			_topLabel = new System.Windows.Forms.Label();
			_parametersTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			_groupsInSpectrumTitleLabel = new System.Windows.Forms.Label();
			_groupsInAutoTitleLabel = new System.Windows.Forms.Label();
			_groupsInAutoLabel = new System.Windows.Forms.Label();
			_groupsInSpectrumLabel = new System.Windows.Forms.Label();
			_continueCheckBox = new System.Windows.Forms.CheckBox();
			_getFromAutoRadioButton = new System.Windows.Forms.RadioButton();
			_getFromSpectrumRadioButton = new System.Windows.Forms.RadioButton();
			_spectrumRangeFromLabel = new System.Windows.Forms.Label();
			_spectrumRangeFromNumericUpDown = new System.Windows.Forms.NumericUpDown();
			_spectrumRangeToLabel = new System.Windows.Forms.Label();
			_spectrumRangeToNumericUpDown = new System.Windows.Forms.NumericUpDown();
			_spectrumUnitsLabel = new System.Windows.Forms.Label();
			tableMain = new System.Windows.Forms.TableLayoutPanel();
			tableChoice = new System.Windows.Forms.TableLayoutPanel();
			tableSpectrumRange = new System.Windows.Forms.TableLayoutPanel();
			tableDialogButtons = new System.Windows.Forms.TableLayoutPanel();

			_parametersTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._spectrumRangeFromNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spectrumRangeToNumericUpDown)).BeginInit();
			tableMain.SuspendLayout();
			tableChoice.SuspendLayout();
			tableSpectrumRange.SuspendLayout();
			tableDialogButtons.SuspendLayout();
			this.SuspendLayout();

			// 
			// _cancelButton
			// 
			_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			_cancelButton.AutoSize = true;
			_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			_cancelButton.Location = new System.Drawing.Point(286, 3);
			_cancelButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			_cancelButton.MinimumSize = new System.Drawing.Size(140, 36);
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Size = new System.Drawing.Size(140, 36);
			_cancelButton.TabIndex = 0;
			_cancelButton.Text = "Отмена";
			_cancelButton.UseVisualStyleBackColor = true;

			// 
			// _okButton
			// 
			_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			_okButton.AutoSize = true;
			_okButton.Location = new System.Drawing.Point(140, 3);
			_okButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			_okButton.MinimumSize = new System.Drawing.Size(140, 36);
			_okButton.Name = "_okButton";
			_okButton.Size = new System.Drawing.Size(140, 36);
			_okButton.TabIndex = 2;
			_okButton.Text = "Продолжить";
			_okButton.UseVisualStyleBackColor = true;
			_okButton.Click += new EventHandler(_okButton_Click);

			// 
			// _topLabel
			// 
			_topLabel.AutoSize = true;
			_topLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			_topLabel.Location = new System.Drawing.Point(3, 16);
			_topLabel.Margin = new System.Windows.Forms.Padding(3, 16, 3, 16);
			_topLabel.Name = "_topLabel";
			_topLabel.Size = new System.Drawing.Size(420, 40);
			_topLabel.TabIndex = 3;
			_topLabel.Text = "Не совпадают параметры конфигурации кристаллов в настройках и спектре:";
			_topLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			// 
			// _parametersTableLayoutPanel
			// 
			_parametersTableLayoutPanel.AutoSize = true;
			_parametersTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			_parametersTableLayoutPanel.ColumnCount = 2;
			_parametersTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			_parametersTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			_parametersTableLayoutPanel.Controls.Add(_groupsInSpectrumTitleLabel, 0, 1);
			_parametersTableLayoutPanel.Controls.Add(_groupsInAutoTitleLabel, 0, 0);
			_parametersTableLayoutPanel.Controls.Add(_groupsInAutoLabel, 1, 0);
			_parametersTableLayoutPanel.Controls.Add(_groupsInSpectrumLabel, 1, 1);
			_parametersTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			_parametersTableLayoutPanel.Location = new System.Drawing.Point(0, 72);
			_parametersTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			_parametersTableLayoutPanel.Name = "_parametersTableLayoutPanel";
			_parametersTableLayoutPanel.RowCount = 2;
			_parametersTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_parametersTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_parametersTableLayoutPanel.Size = new System.Drawing.Size(426, 52);
			_parametersTableLayoutPanel.TabIndex = 6;

			// 
			// _groupsInSpectrumTitleLabel
			// 
			_groupsInSpectrumTitleLabel.AutoSize = true;
			_groupsInSpectrumTitleLabel.Location = new System.Drawing.Point(0, 29);
			_groupsInSpectrumTitleLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			_groupsInSpectrumTitleLabel.Name = "_groupsInSpectrumTitleLabel";
			_groupsInSpectrumTitleLabel.Size = new System.Drawing.Size(94, 20);
			_groupsInSpectrumTitleLabel.TabIndex = 10;
			_groupsInSpectrumTitleLabel.Text = "В спектре";

			// 
			// _groupsInAutoTitleLabel
			// 
			_groupsInAutoTitleLabel.AutoSize = true;
			_groupsInAutoTitleLabel.Location = new System.Drawing.Point(0, 3);
			_groupsInAutoTitleLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			_groupsInAutoTitleLabel.Name = "_groupsInAutoTitleLabel";
			_groupsInAutoTitleLabel.Size = new System.Drawing.Size(122, 20);
			_groupsInAutoTitleLabel.TabIndex = 11;
			_groupsInAutoTitleLabel.Text = "В настройках";

			// 
			// _groupsInAutoLabel
			// 
			_groupsInAutoLabel.AutoSize = true;
			_groupsInAutoLabel.Location = new System.Drawing.Point(128, 3);
			_groupsInAutoLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			_groupsInAutoLabel.Name = "_groupsInAutoLabel";
			_groupsInAutoLabel.Size = new System.Drawing.Size(72, 20);
			_groupsInAutoLabel.TabIndex = 14;
			_groupsInAutoLabel.Text = "Детали";

			// 
			// _groupsInSpectrumLabel
			// 
			_groupsInSpectrumLabel.AutoSize = true;
			_groupsInSpectrumLabel.Location = new System.Drawing.Point(128, 29);
			_groupsInSpectrumLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			_groupsInSpectrumLabel.Name = "_groupsInSpectrumLabel";
			_groupsInSpectrumLabel.Size = new System.Drawing.Size(72, 20);
			_groupsInSpectrumLabel.TabIndex = 20;
			_groupsInSpectrumLabel.Text = "Детали";

			// 
			// _continueCheckBox
			// 
			_continueCheckBox.AutoSize = true;
			_continueCheckBox.Checked = true;
			_continueCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			_continueCheckBox.Location = new System.Drawing.Point(3, 139);
			_continueCheckBox.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
			_continueCheckBox.Name = "_continueCheckBox";
			_continueCheckBox.Size = new System.Drawing.Size(364, 24);
			_continueCheckBox.TabIndex = 8;
			_continueCheckBox.Text = "Все равно продолжить с параметрами:";
			_continueCheckBox.UseVisualStyleBackColor = true;
			_continueCheckBox.CheckedChanged += new System.EventHandler(_continueCheckBox_CheckedChanged);

			// 
			// _getFromAutoRadioButton
			// 
			_getFromAutoRadioButton.AutoSize = true;
			_getFromAutoRadioButton.Checked = true;
			_getFromAutoRadioButton.Location = new System.Drawing.Point(3, 3);
			_getFromAutoRadioButton.Name = "_getFromAutoRadioButton";
			_getFromAutoRadioButton.Size = new System.Drawing.Size(133, 24);
			_getFromAutoRadioButton.TabIndex = 0;
			_getFromAutoRadioButton.TabStop = true;
			_getFromAutoRadioButton.Text = "Из настроек";
			_getFromAutoRadioButton.UseVisualStyleBackColor = true;
			_getFromAutoRadioButton.CheckedChanged += new System.EventHandler(_getFromAutoRadioButton_CheckedChanged);

			// 
			// _getFromSpectrumRadioButton
			// 
			_getFromSpectrumRadioButton.AutoSize = true;
			_getFromSpectrumRadioButton.Location = new System.Drawing.Point(3, 33);
			_getFromSpectrumRadioButton.Name = "_getFromSpectrumRadioButton";
			_getFromSpectrumRadioButton.Size = new System.Drawing.Size(382, 24);
			_getFromSpectrumRadioButton.TabIndex = 1;
			_getFromSpectrumRadioButton.Text = "Из спектра со спектральным диапазоном";
			_getFromSpectrumRadioButton.UseVisualStyleBackColor = true;
			_getFromSpectrumRadioButton.CheckedChanged += new System.EventHandler(_getFromSpectrumRadioButton_CheckedChanged);

			// 
			// _spectrumRangeFromLabel
			// 
			_spectrumRangeFromLabel.AutoSize = true;
			_spectrumRangeFromLabel.Location = new System.Drawing.Point(3, 5);
			_spectrumRangeFromLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			_spectrumRangeFromLabel.Name = "_spectrumRangeFromLabel";
			_spectrumRangeFromLabel.Size = new System.Drawing.Size(29, 20);
			_spectrumRangeFromLabel.TabIndex = 1;
			_spectrumRangeFromLabel.Text = "от";

			// 
			// _spectrumRangeFromNumericUpDown
			// 
			_spectrumRangeFromNumericUpDown.Increment = new decimal(new int[] {10, 0, 0, 0});
			_spectrumRangeFromNumericUpDown.Location = new System.Drawing.Point(38, 3);
			_spectrumRangeFromNumericUpDown.Maximum = new decimal(new int[] {2000, 0, 0, 0});
			_spectrumRangeFromNumericUpDown.Minimum = new decimal(new int[] {100, 0, 0, 0});
			_spectrumRangeFromNumericUpDown.Name = "_spectrumRangeFromNumericUpDown";
			_spectrumRangeFromNumericUpDown.Size = new System.Drawing.Size(80, 26);
			_spectrumRangeFromNumericUpDown.TabIndex = 0;
			_spectrumRangeFromNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			_spectrumRangeFromNumericUpDown.Value = new decimal(new int[] {180, 0, 0, 0});

			// 
			// _spectrumRangeToLabel
			// 
			_spectrumRangeToLabel.AutoSize = true;
			_spectrumRangeToLabel.Location = new System.Drawing.Point(131, 5);
			_spectrumRangeToLabel.Margin = new System.Windows.Forms.Padding(10, 5, 3, 0);
			_spectrumRangeToLabel.Name = "_spectrumRangeToLabel";
			_spectrumRangeToLabel.Size = new System.Drawing.Size(31, 20);
			_spectrumRangeToLabel.TabIndex = 2;
			_spectrumRangeToLabel.Text = "до";

			// 
			// _spectrumRangeToNumericUpDown
			// 
			_spectrumRangeToNumericUpDown.Increment = new decimal(new int[] {10, 0, 0, 0});
			_spectrumRangeToNumericUpDown.Location = new System.Drawing.Point(168, 3);
			_spectrumRangeToNumericUpDown.Maximum = new decimal(new int[] {2000, 0, 0, 0});
			_spectrumRangeToNumericUpDown.Minimum = new decimal(new int[] {100, 0, 0, 0});
			_spectrumRangeToNumericUpDown.Name = "_spectrumRangeToNumericUpDown";
			_spectrumRangeToNumericUpDown.Size = new System.Drawing.Size(80, 26);
			_spectrumRangeToNumericUpDown.TabIndex = 3;
			_spectrumRangeToNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			_spectrumRangeToNumericUpDown.Value = new decimal(new int[] {1000, 0, 0, 0});

			// 
			// _spectrumUnitsLabel
			// 
			_spectrumUnitsLabel.AutoSize = true;
			_spectrumUnitsLabel.Location = new System.Drawing.Point(261, 5);
			_spectrumUnitsLabel.Margin = new System.Windows.Forms.Padding(10, 5, 3, 0);
			_spectrumUnitsLabel.Name = "_spectrumUnitsLabel";
			_spectrumUnitsLabel.Size = new System.Drawing.Size(31, 20);
			_spectrumUnitsLabel.TabIndex = 4;
			_spectrumUnitsLabel.Text = "нм";

			// 
			// tableMain
			// 
			tableMain.ColumnCount = 1;
			tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableMain.Controls.Add(_continueCheckBox, 0, 2);
			tableMain.Controls.Add(_parametersTableLayoutPanel, 0, 1);
			tableMain.Controls.Add(_topLabel, 0, 0);
			tableMain.Controls.Add(tableChoice, 0, 3);
			tableMain.Controls.Add(tableDialogButtons, 0, 4);
			tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
			tableMain.Location = new System.Drawing.Point(8, 8);
			tableMain.Name = "tableMain";
			tableMain.RowCount = 5;
			tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableMain.Size = new System.Drawing.Size(426, 337);
			tableMain.TabIndex = 5;

			// 
			// tableChoice
			// 
			tableChoice.AutoSize = true;
			tableChoice.ColumnCount = 1;
			tableChoice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableChoice.Controls.Add(_getFromSpectrumRadioButton, 0, 1);
			tableChoice.Controls.Add(_getFromAutoRadioButton, 0, 0);
			tableChoice.Controls.Add(tableSpectrumRange, 0, 2);
			tableChoice.Dock = System.Windows.Forms.DockStyle.Fill;
			tableChoice.Location = new System.Drawing.Point(0, 166);
			tableChoice.Margin = new System.Windows.Forms.Padding(0);
			tableChoice.Name = "tableChoice";
			tableChoice.RowCount = 4;
			tableChoice.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableChoice.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableChoice.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableChoice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableChoice.Size = new System.Drawing.Size(426, 132);
			tableChoice.TabIndex = 7;

			// 
			// tableSpectrumRange
			// 
			tableSpectrumRange.AutoSize = true;
			tableSpectrumRange.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			tableSpectrumRange.ColumnCount = 6;
			tableSpectrumRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableSpectrumRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableSpectrumRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableSpectrumRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableSpectrumRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableSpectrumRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableSpectrumRange.Controls.Add(_spectrumUnitsLabel, 4, 0);
			tableSpectrumRange.Controls.Add(_spectrumRangeToNumericUpDown, 3, 0);
			tableSpectrumRange.Controls.Add(_spectrumRangeToLabel, 2, 0);
			tableSpectrumRange.Controls.Add(_spectrumRangeFromNumericUpDown, 1, 0);
			tableSpectrumRange.Controls.Add(_spectrumRangeFromLabel, 0, 0);
			tableSpectrumRange.Dock = System.Windows.Forms.DockStyle.Fill;
			tableSpectrumRange.Location = new System.Drawing.Point(0, 60);
			tableSpectrumRange.Margin = new System.Windows.Forms.Padding(0);
			tableSpectrumRange.Name = "tableSpectrumRange";
			tableSpectrumRange.RowCount = 1;
			tableSpectrumRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableSpectrumRange.Size = new System.Drawing.Size(426, 32);
			tableSpectrumRange.TabIndex = 2;

			// 
			// tableDialogButtons
			// 
			tableDialogButtons.AutoSize = true;
			tableDialogButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			tableDialogButtons.ColumnCount = 3;
			tableDialogButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableDialogButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableDialogButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableDialogButtons.Controls.Add(_okButton, 1, 0);
			tableDialogButtons.Controls.Add(_cancelButton, 2, 0);
			tableDialogButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			tableDialogButtons.Location = new System.Drawing.Point(0, 298);
			tableDialogButtons.Margin = new System.Windows.Forms.Padding(0);
			tableDialogButtons.Name = "tableDialogButtons";
			tableDialogButtons.RowCount = 1;
			tableDialogButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableDialogButtons.Size = new System.Drawing.Size(426, 39);
			tableDialogButtons.TabIndex = 9;

			// 
			// BadSpectrumForm
			// 
			this.AcceptButton = _okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = _cancelButton;
			this.ClientSize = new System.Drawing.Size(442, 353);
			this.Controls.Add(tableMain);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(460, 400);
			this.Name = "BadSpectrumForm";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Корректировка настроек";
			this.FormClosing += this.OnFormClosing;

			_parametersTableLayoutPanel.ResumeLayout(false);
			_parametersTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._spectrumRangeFromNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spectrumRangeToNumericUpDown)).EndInit();
			tableMain.ResumeLayout(false);
			tableMain.PerformLayout();
			tableChoice.ResumeLayout(false);
			tableChoice.PerformLayout();
			tableSpectrumRange.ResumeLayout(false);
			tableSpectrumRange.PerformLayout();
			tableDialogButtons.ResumeLayout(false);
			tableDialogButtons.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
