/*
 * Serves as the host's plug-in page for a microwave plasma spectrometer, and the host drives it
 * through the ATOM_ overrides. ATOM_SetMiddleMan must come first. ATOM_FormFirstTimeCreate then
 * loads config and service settings, prepares methods and the probe list, creates the device and
 * starts the status requester. ATOM_Event_SupportPlugin reacts to one start-up code at any time,
 * but routes exposition codes to handlers only after the page has been shown once.
 * ATOM_PluginUnload stops the status requester and writes window positions into config before
 * saving it beside the host executable. Many boolean fields are plain state flags shared among the
 * handlers of this partial class.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using AuxiliaryStuffNet;
using Stuff;
using AtomPluginNet;
using AtomNET;
using HardwareDevice_Microwave;
using Autosampler2D.GUI;

namespace MicrowaveSpectrometerGUI
{
	public partial class MainUserControl : AtomPluginNetBaseClass
	{
		/// <summary>
		/// The constructor subscribes the static MyExceptionManager.OnThreadException to
		/// Application.ThreadException, not a method of this instance.
		/// </summary>
		protected MyExceptionManager myExceptionManager = new MyExceptionManager();

		// midleman для общения с главным окном Атома
		private MiddleMan middleMan;

		// Экспозиция в процессе
		private bool isExpositionInProgress = false;
		// плагин хотя бы по разу открывали
		private bool pluginWasOpenedAtLeastOnce = false;
		// плагин в настоящий момент виден
		private bool pluginIsVisible = false;

		// Пройден ли autorun
		private bool pluginAutorunWasMade = false;

		/// <summary>
		/// Holds DateTime.MinValue until something assigns a real start time, so MinValue can be
		/// told apart from any real moment.
		/// </summary>
		private DateTime expositionStartedTime = DateTime.MinValue;

		// конфигурация плагина
		protected Config config = new Config();

		// прибор
		private HardwareDevice_Microwave.MicrowaveDevice microwaveDevice = null;

		// наименование внешнее выводимое на вкладке
		protected string externalName = ExternalNameDefault;

		// объект требования статуса
		private StatusRequester statusRequester = null;
		// статус устройства
		private HardwareDevice_Microwave.MicrowaveStatus deviceCurrentStatus = null;
		// предыдущий статус устроства
		private HardwareDevice_Microwave.MicrowaveStatus devicePreviousStatus = null;
		// подсказка кнопки на панели Атома
		private string panelAtomTooltip = string.Empty;
		/// <summary>
		/// Stays null until the plasma control window is created; ATOM_PluginUnload still calls
		/// FormPlasmaControl_SavePositionToConfig whether or not it exists.
		/// </summary>
		private FormPlasmaControl formPlasmaControl = null;

		private bool measurementRequested = false;

		/// <summary>
		/// Created at construction, so a method object exists even before any method file is
		/// opened.
		/// </summary>
		private MicrowaveMethod currentMethod = new MicrowaveMethod();

		/// <summary>
		/// Replaced or filled by ServiceSettings_Initialization during ATOM_FormFirstTimeCreate;
		/// until then it holds the defaults of a new ServiceSettings.
		/// </summary>
		private ServiceSettings serviceSettings = new ServiceSettings();

		/// <summary>
		/// Created eagerly with the control, like measurementHelper below, rather than on first
		/// use.
		/// </summary>
		private AuxiliaryStuffNet.AtomWindowWrapper atomWindowWrapper = new AuxiliaryStuffNet.AtomWindowWrapper();

		private MeasurementHelper measurementHelper = new MeasurementHelper();


		// внутреннее состояние для атома
		protected int atomAutomationMode = -1;

		private bool plasmaStartWasRequested = false;

		/// <summary>
		/// A decimal literal, so it multiplies NumericUpDown.Value, which is decimal, without any
		/// conversion or float rounding.
		/// </summary>
		private readonly decimal CoeffForPlasmaPowerCalculation = 0.7m;

		// для установки значения трекбара Mirror View
		private int mirrorViewStepsInGUIAxial = 0;
		/// <summary>
		/// TrackBar.Value is an int, so these step counts can be assigned to the trackbars without
		/// conversion.
		/// </summary>
		private int mirrorViewStepsInGUIRadial = 0;

		#region Автопробоотборник

		private Autosampler2D.AutosamplerBackend autosamplerBackend = null;

		#endregion

		/// <summary>
		/// Public, so code outside this class can read and reset it directly.
		/// </summary>
		public TimeSpan Statistics_PlasmaWorkingTime_Current = TimeSpan.Zero;

		/// <summary>
		/// Starts at the Statistics_LastPlasmaWorkingTime_NoneValue sentinel rather than a real
		/// time.
		/// </summary>
		public DateTime Statistics_LastPlasmaWorkingTime = Statistics_LastPlasmaWorkingTime_NoneValue;

		// графики
		private Autosampler2D.GUI.FormAutoSampler formAutosampler = null;
		/// <summary>
		/// Left null if its creation in the constructor throws, because that exception is caught
		/// and only shown, so every use must tolerate null.
		/// </summary>
		private MicrowavePlotCollector microwavePlotCollector;

		// страницы
		private MainUserControl.TModulePage modulePage = MainUserControl.TModulePage.Method;

		// Количество проб в плане по умолчанию при первом запуске
		private const int DefaultProbesList = 10;

		// Количество паралелльных измерений
		private const int DefaultParallelsCount = 3;

		/// <summary>
		/// Instance readonly fields with one name per language; each is fixed once the object is
		/// built.
		/// </summary>
		private readonly string BlankProbeName = "Бланк";
		private readonly string BlankProbeNameEng = "Blank";

		// список проб со значениями
		private PlanProbeList probeList = new PlanProbeList();

		// проба которая была измерена в предыдущий раз
		protected const int InvalidProbeMeasuredIndex = -1;
		/// <summary>
		/// Starts at the -1 sentinel, which can never be a valid row index, so "nothing measured
		/// yet" is distinguishable from row 0.
		/// </summary>
		protected int previousProbeMeasuredIndex = InvalidProbeMeasuredIndex;

		// разрешено ли редактирование грида проб
		private bool isEditOfProbesGridAllowed = true;

		// не обрабатывать ошибки данных при изменении данных грида сразу же
		private bool IgnoreDataErrors = false;

		// состояние игнорирования событий грида
		private bool gridProbes_SelectionChanged_Suppressed = false;
		private bool gridProbes_CellValueChanged_Suppressed = false;
		private bool suppressMethodValueChanged = false;
        private bool multipleMeasurementsStarted = false;

		// временное подавление CheckedChanged для RadioButton MirrorViews
		private bool suppressRadioButtonMirrorViews_CheckedChanged = false;

		// временное подавление событий TextChanged для изменения значения Mirror View
		private bool suppressMirrorViewValue_Events = false;

		#region Автопробоотборник

		/// <summary>
		/// Starts false, so the autosampler is off until something enables it.
		/// </summary>
		private bool autosamplerEnabled = false;
		// число случаев неправильного режима пробоотборника
		private int autosamlerWrongStateTimes = 0;
		// лимит числа для неправильного режима
		private readonly int AutosamplerWrongStateTimes_Limit = 10;
		#endregion Автопробоотборник

		/// <summary>
		/// Field initializers run before this body, so externalName already holds
		/// ExternalNameDefault. The virtual call returns that same value unless a derived class
		/// overrides it, and the panel tooltip copies whichever value it gets.
		/// </summary>
		public MainUserControl()
		{
			externalName = ATOM_Plugin_GetExternalName();
			panelAtomTooltip = externalName;

			// Must come before FixControlFlickering and anything else that touches controls, since
			// the designer fields are null until it runs.
			InitializeComponent();

			this.AtomModuleAutoSizeHorizontally = false;
			this.AtomModuleAutoSizeVertically = false;

			// Application.ThreadException is static, so each constructed instance adds one more
			// subscription for the application's lifetime.
			Application.ThreadException += new ThreadExceptionEventHandler(MyExceptionManager.OnThreadException);

			this.FixControlFlickering();

			// A failure here is shown to the user and swallowed, so the control is still built and
			// the plot collector stays null.
			try
			{
				microwavePlotCollector = new MicrowavePlotCollector(ATOM_Plugin_GetInternalName(), ATOM_Plugin_GetExternalName());
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex, "Ошибка при инициализации сборщика графиков");
			}
		}

		/// <summary>
		/// Returns the field, so the tab title follows any later assignment to externalName.
		/// </summary>
		public override string ATOM_Plugin_GetExternalName()
		{
			return externalName;
		}

		public override string ATOM_Plugin_GetInternalName()
		{
			return internalName;
		}

		/// <summary>
		/// Must run before any support event with code 82, because that branch calls middleMan
		/// without a null check.
		/// </summary>
		public override void ATOM_SetMiddleMan(MiddleMan _middleman)
		{
			middleMan = _middleman;
		}

		/// <summary>
		/// Config comes first because Config_OnChanged saves it and refreshes the GUI from it.
		/// Service settings follow the same load-then-apply pattern. The device is created before
		/// the status requester is started, and the Method page is selected last, once all data is
		/// in place.
		/// </summary>
		public override void ATOM_FormFirstTimeCreate()
		{
			Config_Initialization();
			Config_OnChanged();

			ServiceSettings_Initialization();
			ServiceSettings_OnChanged();

			PrepareMethodsDirectory();
			GenerateDefaultProbeList();

			CreateMicrowaveDevice();
			InitAndStartStatusRequester();

			SetModulePage(MainUserControl.TModulePage.Method);
		}

		public override ulong ATOM_Plugin_GetWindowPluginFlags()
		{
			// Returns a fixed flag value that the host interprets; nothing here computes it.
			return 21;
		}

		public override void ATOM_OnDestroy()
		{
		}

		/// <summary>
		/// The status requester exists only if ATOM_FormFirstTimeCreate ran, hence the null check.
		/// Window positions are copied into config before Config_Save, so the file written here
		/// holds them; saving first would lose them.
		/// </summary>
		public override void ATOM_PluginUnload()
		{
			if (statusRequester != null)
			{
				statusRequester.FinishAskAndGo();
			}

			FormPlasmaControl_SavePositionToConfig();
			FormAutoSampler_SavePositionToConfig();

			Config_Save();
		}

		public override bool ATOM_Event_Window(ulong code, IntPtr pv)
		{
			return true;
		}

		/// <summary>
		/// Code 82 is checked before the opened-once gate, so it is handled even if the page was
		/// never shown. The pluginAutorunWasMade flag makes MAIN_StartPlugin run at most once per
		/// instance. Every other code is ignored until ATOM_Plugin_VisibleChanged has fired once.
		/// The method returns true on every path.
		/// </summary>
		public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
		{
			if (code == 82)
			{
				if (!pluginAutorunWasMade)
				{
					pluginAutorunWasMade = true;
					middleMan.MAIN_StartPlugin(internalName);
				}
				return true;
			}

			if (!pluginWasOpenedAtLeastOnce)
				return true;

			switch (code)
			{
				case 76:
					// When OnExpositionIsAboutStart returns false and the host passed a non-null
					// pointer, true is written through that pointer; when it returns true, nothing
					// is written.
					if (!OnExpositionIsAboutStart())
					{
						if (pv != IntPtr.Zero)
							MiddleMan.Stuff_FillPointerFromBOOL(pv, true);
					}
					break;
				case 80:
					OnExpositionCanceledBeforeStart();
					break;
				case 81:
					OnExpositionStart();
					break;
				case 98:
					OnExpositionFinishing();
					break;
				case 92:
					// Here pv carries a value, not an address: for example pv 1 gives successful
					// true and pv 0 gives false.
					bool successful = pv.ToInt64() != 0;
					OnExpositionFinish(successful);
					break;
			}

			return true;
		}

		public override bool ATOM_FormClosing()
		{
			return true;
		}

		public override bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out string tooltip)
		{
			image = Properties.Resources.AtomButtonImage;
			// The button bar ID is stored as a resource and converted to an int on each call.
			resource_id = Convert.ToInt32(Properties.Resources.AtomButtonBarID);
			tooltip = panelAtomTooltip;
			return true;
		}

		public override void ATOM_Plugin_VisibleChanged(bool visible)
		{
			// Any visibility change, including a hide, sets the opened-once flag, which opens the
			// gate for exposition events in ATOM_Event_SupportPlugin.
			pluginIsVisible = visible;
			pluginWasOpenedAtLeastOnce = true;
		}

		public override AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
		{
			// The numeric value is cast to the host's enum as is.
			return (AtomIconToolbarCategory)2;
		}

		public override Image ATOM_Icon_GetIcon()
		{
			return Properties.Resources.AtomButtonImage;
		}

		public override string ATOM_Icon_GetTooltip()
		{
			return panelAtomTooltip;
		}

		/// <summary>
		/// Returns early in the designer so no runtime setup runs there; runtime setup happens in
		/// ATOM_FormFirstTimeCreate instead.
		/// </summary>
		private void MainUserControl_Load(object sender, EventArgs e)
		{
			if (this.DesignMode)
				return;
		}

		/// <summary>
		/// A fresh Config is created first, so a missing or unreadable file leaves defaults in
		/// place. When the file is missing, saving creates it with those defaults. When loading
		/// throws, the error is shown and the current contents of config are written over the same
		/// path.
		/// </summary>
		private void Config_Initialization()
		{
			config = new Config();

			string fileName = Config_FindFullPath();
			if (File.Exists(fileName))
			{
				try
				{
					config.LoadFromFile(fileName);
				}
				catch (Exception ex)
				{
					MyMessageBox.ShowError("Не удалось загрузить файл конфигурации:\n" + fileName + "\n\nОшибка:\n" + ex.Message);
					Config_Save();
				}
			}
			else
			{
				Config_Save();
			}
		}

		/// <summary>
		/// Errors are reported in a message box and not rethrown, so callers such as
		/// ATOM_PluginUnload go on after a failed save.
		/// </summary>
		private void Config_Save()
		{
			if (config == null)
				return;

			string fileName = Config_FindFullPath();
			try
			{
				config.SaveToFile(fileName);
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowError("Не удалось сохранить файл конфигурации:\n" + fileName + "\n\nОшибка:\n" + ex.Message);
			}
		}

		/// <summary>
		/// ResumeLayout sits in finally so layout is always resumed, even if copying values into
		/// controls throws.
		/// </summary>
		private void ConfigToGUI()
		{
			if (config == null)
				return;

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
		/// The order is save, copy into controls, then refresh everything, so the GUI never shows
		/// values that were not written to disk first.
		/// </summary>
		private void Config_OnChanged()
		{
			Config_Save();
			ConfigToGUI();
			GUI_UpdateAll();
		}

		/// <summary>
		/// Resolves against Application.StartupPath, the folder of the host executable, not the
		/// plug-in assembly's folder or the current directory. GetFullPath normalizes that folder
		/// before the file name is appended.
		/// </summary>
		private static string Config_FindFullPath()
		{
			return Path.Combine(FindFullExePath(), PATH_FILE_OPTIONS_XML);
		}

		/// <summary>
		/// Shares the host executable's folder with the options file, so both settings files sit
		/// side by side.
		/// </summary>
		private static string ServiceSettingsFile_FindFullPath()
		{
			return Path.Combine(FindFullExePath(), PATH_FILE_SERVICESETTINGS_XML);
		}

		private static string FindFullExePath()
		{
			return Path.GetFullPath(Application.StartupPath);
		}

		private void GUI_UpdatePanelTooltip()
		{
		}


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Each control field below is null until InitializeComponent runs in the constructor.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableMain;
		private System.Windows.Forms.TableLayoutPanel tableCommonSettings;
		private System.Windows.Forms.TableLayoutPanel tableMainInside;
		private System.Windows.Forms.TableLayoutPanel tableMainBottom;
		private System.Windows.Forms.Panel panelLine;
		private System.Windows.Forms.Label labelPageTitle;
		private System.Windows.Forms.TabPage tabPageMethod;
		private System.Windows.Forms.ImageList imageHintButton;
		/// <summary>
		/// MyTabControl is named without a namespace and resolved through the using directives at
		/// the top, unlike the fully qualified controls around it.
		/// </summary>
		private MyTabControl tabControlMain;
		private System.Windows.Forms.TableLayoutPanel tablePageMethod;
		private System.Windows.Forms.TableLayoutPanel tableMethodSelectedMethod;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
		private System.Windows.Forms.Button buttonMethodOpen;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
		private System.Windows.Forms.Button buttonMethodNew;
		private System.Windows.Forms.TableLayoutPanel tableMethodEdit;
		private System.Windows.Forms.Button buttonMethodEdit;
		private System.Windows.Forms.PictureBox pictureBoxDevice;
		private System.Windows.Forms.ToolTip toolTipHint;
		private System.Windows.Forms.TableLayoutPanel tablePlan;
		private System.Windows.Forms.DataGridView gridProbes;
		private System.Windows.Forms.TableLayoutPanel tableStepsEdit;
		private System.Windows.Forms.Button buttonProbesRemove;
		private System.Windows.Forms.ImageList imagesMain;
		private System.Windows.Forms.Button buttonProbesAdd;
		private System.Windows.Forms.Button buttonProbesMoveUp;
		private System.Windows.Forms.Button buttonProbesMoveDown;
		private System.Windows.Forms.ToolTip toolTipButtons;
		private System.Windows.Forms.TabPage tabPageEditMethod;
		private System.Windows.Forms.TableLayoutPanel tablePageEditMethod;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
		private System.Windows.Forms.Button buttonEditMethodCancel;
		private System.Windows.Forms.TabControl tabControlEditMethod;
		private System.Windows.Forms.TabPage tabPageEditMethodMain;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel28;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel30;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel31;
		private System.Windows.Forms.CheckBox checkBoxMethodProbe_WashingTurbo;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel32;
		private System.Windows.Forms.CheckBox checkBoxMethodProbe_TakeTurbo;
		/// <summary>
		/// NumericUpDown.Value is decimal, and assigning a value outside Minimum..Maximum throws
		/// ArgumentOutOfRangeException. Values copied from a method or settings file into these
		/// controls must therefore fit each control's range.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numMethodProbe_WashingTime;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.NumericUpDown numMethodProbe_TakeTime;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.NumericUpDown numMethodProbe_StabilizingTime;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel34;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.NumericUpDown numMethodProbe_PumpSpeed;
		private System.Windows.Forms.TabPage tabPageEditMethodPlasmaSettings;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel36;
		private System.Windows.Forms.GroupBox groupBox14;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel38;
		private System.Windows.Forms.CheckBox checkBoxMethodPlasma_NebulizerAr;
		private System.Windows.Forms.CheckBox checkBoxMethodPlasma_AuxiliaryAir;
		private System.Windows.Forms.NumericUpDown numMethodPlasma_FlowSpeed_NebulizerGeneralSpeed;
		private System.Windows.Forms.GroupBox groupBox16;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel40;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.NumericUpDown numMethodPlasma_Power;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel41;
		private System.Windows.Forms.NumericUpDown numMethodPlasma_FlowSpeed_Auxiliary;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.NumericUpDown numMethodPlasma_FlowSpeed_Plasma;
		private System.Windows.Forms.TextBox textBoxMethodName;
		private System.Windows.Forms.Label labelMethodNameStatus;
		private System.Windows.Forms.TableLayoutPanel tableMethodName;
		/// <summary>
		/// Both dialogs are modal when shown with ShowDialog, so code after that call runs only
		/// once the user closes the dialog.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveFileDialogMethod;
		private System.Windows.Forms.OpenFileDialog openFileDialogMethod;
		private System.Windows.Forms.ImageList imageMarker;
		private System.Windows.Forms.Button buttonEditMethodSaveAs;
		private System.Windows.Forms.Button buttonEditMethodSave;
		private System.Windows.Forms.TabPage tabPageServiceSettings;
		private System.Windows.Forms.TableLayoutPanel tablePageServiceSettings;
		private System.Windows.Forms.TabControl tabControlServiceSettings;
		private System.Windows.Forms.TabPage tabPageServiceSettingsMain;
		private System.Windows.Forms.TableLayoutPanel tableServiceSettingsMain;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel24;
		private System.Windows.Forms.CheckBox checkBoxServiceUseVezuvii;
		private System.Windows.Forms.NumericUpDown numServiceMagnetronWorkingPower;
		private System.Windows.Forms.NumericUpDown numServiceMagnetronBurningTime;
		private System.Windows.Forms.NumericUpDown numServiceMagnetronBurningPower;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
		private System.Windows.Forms.CheckBox checkBoxServiceValve1;
		private System.Windows.Forms.CheckBox checkBoxServiceValve0;
		private System.Windows.Forms.CheckBox checkBoxServiceValve2;
		private System.Windows.Forms.CheckBox checkBoxServiceValve3;
		private System.Windows.Forms.CheckBox checkBoxServiceValve4;
		private System.Windows.Forms.CheckBox checkBoxServiceValve5;
		private System.Windows.Forms.CheckBox checkBoxServiceValve6;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numServiceBurningFlowPlasma;
		private System.Windows.Forms.TabPage tabPageServiceSettingsBlocks;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel27;
		private System.Windows.Forms.CheckBox checkBox_Working_Check_FlowAuxiliary;
		private System.Windows.Forms.NumericUpDown numWorking_Limit_FlowAuxiliary;
		private System.Windows.Forms.NumericUpDown numWorking_Limit_FlowPlasma;
		private System.Windows.Forms.CheckBox checkBox_Working_Check_FlowPlasma;
		private System.Windows.Forms.CheckBox checkBox_Working_Check_FlowNebulizer;
		private System.Windows.Forms.NumericUpDown numWorking_Limit_FlowNebulizer;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel29;
		private System.Windows.Forms.CheckBox checkBox_Burning_Check_FlowAuxiliary;
		private System.Windows.Forms.NumericUpDown numBurning_Limit_FlowAuxiliary;
		private System.Windows.Forms.NumericUpDown numBurning_Limit_FlowPlasma;
		private System.Windows.Forms.CheckBox checkBox_Burning_Check_FlowPlasma;
		private System.Windows.Forms.CheckBox checkBox_Burning_Check_FlowNebulizer;
		private System.Windows.Forms.NumericUpDown numBurning_Limit_FlowNebulizer;
		private System.Windows.Forms.TableLayoutPanel tablePageServiceSettingsBottom;
		private System.Windows.Forms.Button buttonServiceSettingsOK;
		private System.Windows.Forms.Button buttonServiceSettingsCancel;
		private System.Windows.Forms.Button buttonContinueWithMethod;
		private System.Windows.Forms.TableLayoutPanel tableMethodOpenOrNew;
		/// <summary>
		/// These are Windows Forms timers, so their Tick handlers run on the UI thread and may
		/// touch controls directly without Invoke.
		/// </summary>
		private System.Windows.Forms.Timer timerPumpSpeedBackToNormal;
		private System.Windows.Forms.Timer timerMultiMeasurement_ProgressUpdater;
		private System.Windows.Forms.TabPage tabPageAnalysis;
		private System.Windows.Forms.TableLayoutPanel tablePageAnalysis;
		private System.Windows.Forms.TableLayoutPanel tableMeasurementsTop;
		private System.Windows.Forms.TableLayoutPanel tableMeasurementsProgress;
		private System.Windows.Forms.TableLayoutPanel tableAnalysisCommandsBorder;
		private System.Windows.Forms.TableLayoutPanel tableMeasurementsProgressCommandsInner;
		private System.Windows.Forms.TableLayoutPanel tableMeasurementProgressTotal;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
		private System.Windows.Forms.ProgressBar analysisTotalProgressBar;
		private System.Windows.Forms.Label labelTotalProgressText;
		private System.Windows.Forms.TableLayoutPanel tableMeasurementsButtons;
		private System.Windows.Forms.Button buttonMeasurementsStart;
		private System.Windows.Forms.Button buttonMeasurementsStop;
		private System.Windows.Forms.Button buttonAnalysisCommandButton;
		private System.Windows.Forms.Label labelAnalysisCommandText;
		private System.Windows.Forms.ProgressBar progressBarAnalysisState;
		private System.Windows.Forms.ImageList imagesProcessButtons;
		private System.Windows.Forms.Button buttonAnalysisPlasmaStopAfterFinished;
		private System.Windows.Forms.TableLayoutPanel tableTopButtons;
		private System.Windows.Forms.Button buttonGoToPageMethod;
		private System.Windows.Forms.Button buttonGoToPageServiceSettings;
		private System.Windows.Forms.Button buttonGoToPageAnalysis;
		private System.Windows.Forms.Button buttonShowPlasmaControl;
		private System.Windows.Forms.Button button5howWebCamera;
		private System.Windows.Forms.Panel panelAnalysisCommand;
		private System.Windows.Forms.Panel panelAnalysisCommandPlasmaOff;
		private System.Windows.Forms.TableLayoutPanel tableAnalysisCommandPlasmaOff;
		private System.Windows.Forms.Panel panelAnalysisCommandContinue;
		private System.Windows.Forms.TableLayoutPanel tableAnalysisCommandContinue;
		private System.Windows.Forms.Panel panelAnalysisCommandProgressor;
		private System.Windows.Forms.TableLayoutPanel tableAnalysisCommandProgressor;
		private System.Windows.Forms.ImageList imagesToolbarButtons;
		private System.Windows.Forms.Label label10;
		/// <summary>
		/// Like the other NumericUpDown fields, its Value is decimal and matches the decimal
		/// coefficient above.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numMethodPlasma_PowerCalculated;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox14;
		private System.Windows.Forms.PictureBox pictureBox13;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.PictureBox pictureBox20;
		private System.Windows.Forms.PictureBox pictureBox19;
		private System.Windows.Forms.PictureBox pictureBox16;
		private System.Windows.Forms.PictureBox pictureBox18;
		private System.Windows.Forms.PictureBox pictureBox17;
		private System.Windows.Forms.PictureBox pictureBox15;
		private System.Windows.Forms.PictureBox pictureBox32;
		private System.Windows.Forms.PictureBox pictureBox31;
		private System.Windows.Forms.PictureBox pictureBox30;
		private System.Windows.Forms.PictureBox pictureBox29;
		private System.Windows.Forms.PictureBox pictureBox28;
		private System.Windows.Forms.PictureBox pictureBox27;
		private System.Windows.Forms.PictureBox pictureBox26;
		private System.Windows.Forms.PictureBox pictureBox25;
		private System.Windows.Forms.PictureBox pictureBox24;
		private System.Windows.Forms.PictureBox pictureBox23;
		private System.Windows.Forms.PictureBox pictureBox22;
		private System.Windows.Forms.PictureBox pictureBox21;
		private System.Windows.Forms.PictureBox pictureBox38;
		private System.Windows.Forms.PictureBox pictureBox37;
		private System.Windows.Forms.PictureBox pictureBox36;
		private System.Windows.Forms.PictureBox pictureBox35;
		private System.Windows.Forms.PictureBox pictureBox34;
		private System.Windows.Forms.PictureBox pictureBox33;
		private System.Windows.Forms.Button buttonProbesAddBlank;
		/// <summary>
		/// Cells of these text box columns hold objects, so values read back from gridProbes need
		/// converting before use as numbers.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIndex;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParallelsCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParallelsDone;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.PictureBox pictureBox39;
		private System.Windows.Forms.CheckBox checkBoxMethodProbe_PumpAutoStop;
		private System.Windows.Forms.TabPage tabPageServiceSettingsPlasmaView;
		private System.Windows.Forms.TableLayoutPanel tableServiceSettingsPlasmaView;
		private System.Windows.Forms.GroupBox groupBoxMirrorCalibrationRadial;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.PictureBox pictureBox46;
		private System.Windows.Forms.TabPage tabPagePlasmaView;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
		private System.Windows.Forms.TableLayoutPanel tableMirrorRadialView;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
		/// <summary>
		/// TrackBar.Value must stay within the bar's Minimum..Maximum, or assigning it throws
		/// ArgumentOutOfRangeException; this applies to the step counts stored in the mirror view
		/// fields.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBarMirrorRadialView;
		private System.Windows.Forms.NumericUpDown numMirrorRadialViewValue;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TableLayoutPanel tableMirrorAxialView;
		private System.Windows.Forms.PictureBox pictureBoxMirrorAxialView;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
		private System.Windows.Forms.TrackBar trackBarMirrorAxialView;
		private System.Windows.Forms.NumericUpDown numMirrorAxialViewValue;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.RadioButton radioButtonMirrorAxialView;
		private System.Windows.Forms.RadioButton radioButtonMirrorRadialView;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
		private System.Windows.Forms.PictureBox pictureBox45;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.PictureBox pictureBox44;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TabPage tabPageServiceSettingsStatistics;
		private System.Windows.Forms.TableLayoutPanel tableServiceSettingsStatistics;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
		private System.Windows.Forms.Label labelServiceSettingsStatistics_PlasmaStarts_Total;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.PictureBox pictureBox47;
		private System.Windows.Forms.PictureBox pictureBox48;
		private System.Windows.Forms.Label labelServiceSettingsStatistics_PlasmaStarts_Successful;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel21;
		private System.Windows.Forms.Label labelServiceSettingsStatistics_PlasmaWorkingTime_Current;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.PictureBox pictureBox49;
		private System.Windows.Forms.PictureBox pictureBox50;
		private System.Windows.Forms.Label labelServiceSettingsStatistics_PlasmaWorkingTime_Total;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox42;
		private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationAxial_From;
		private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationAxial_To;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationAxial_StepSize;
		private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationAxial_ZeroValue;
		private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationAxial_DefaultValue;
		private System.Windows.Forms.PictureBox pictureBox55;
		private System.Windows.Forms.PictureBox pictureBox56;
		private System.Windows.Forms.PictureBox pictureBox57;
		private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationRadial_From;
		private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationRadial_To;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationRadial_StepSize;
		private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationRadial_ZeroValue;
		private System.Windows.Forms.NumericUpDown numServiceMirrorCalibrationRadial_DefaultValue;
		private System.Windows.Forms.PictureBox pictureBox52;
		private System.Windows.Forms.PictureBox pictureBox53;
		private System.Windows.Forms.PictureBox pictureBox54;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
		private System.Windows.Forms.Button buttonMirrorTestSetPosition;
		private System.Windows.Forms.Button buttonMirrorTestFindZero;
		private System.Windows.Forms.NumericUpDown numMirrorTestSetPosition;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button buttonMirrorAxialViewValueSetNow;
		private System.Windows.Forms.Button buttonMirrorRadialViewValueSetNow;
		private System.Windows.Forms.PictureBox pictureBoxMirrorRadialView;
		private System.Windows.Forms.TrackBar trackBarPlaceHolder;
		private System.Windows.Forms.TabPage tabPageServiceSettingsAutoSampler;
		private System.Windows.Forms.TableLayoutPanel tableServiceSettingsAutoSampler;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
		private System.Windows.Forms.PictureBox pictureBox58;
		private System.Windows.Forms.CheckBox checkBoxServiceAutosamplerUse;
		private System.Windows.Forms.TableLayoutPanel tableConnectionMain;
		private System.Windows.Forms.TableLayoutPanel tableConnectionStatusOn;
		private System.Windows.Forms.TableLayoutPanel tableDeviceInfo;
		private System.Windows.Forms.Label labelInfoFirmwareDate;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label labelInfoFirmwareVersion;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label labelInfoTemperature;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label labelInfoVoltage;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label labelFirmwareMaxY;
		private System.Windows.Forms.Label labelFirmwareMaxX;
		private System.Windows.Forms.Label labelConnectionOn;
		private System.Windows.Forms.Button buttonConnect;
		private System.Windows.Forms.Label label36;
		/// <summary>
		/// Port and address are edited in separate controls, and the port's Value is decimal and
		/// needs converting to an integer before use.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numAddressPort;
		private System.Windows.Forms.ComboBox comboBoxAddressIP;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TableLayoutPanel tableConnectionStatusOff;
		private System.Windows.Forms.Label labelConnectionOff;
		private System.Windows.Forms.Button buttonAutosampler;
		/// <summary>
		/// DropDownButton is resolved through the using directives, while the ContextMenuStrip and
		/// ToolStripMenuItem fields after it come from System.Windows.Forms.
		/// </summary>
		private DropDownButton dropDownButtonImport;
		private ContextMenuStrip contextMenuStripProbesImport;
		private ToolStripMenuItem toolStripMenuItemProbeImport_FromTable;
		private ToolStripMenuItem toolStripMenuItemProbeImport_FromClipboard;
		private System.Windows.Forms.CheckBox checkBoxServiceMirrorCalibration_AllowRadial;
	}

}
