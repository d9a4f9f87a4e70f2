using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using AtomNET;
using AtomPluginNet;
using Stuff;

using ZedGraph;

using HardwareDevices;

using ArgonRackGUI.Program;
using ENUMS_ATOM;

using SparkSamplingGUI.Properties;

namespace SparkSamplingGUI
{
public class MainUserControl : AtomPluginNetBaseClass {
	// конфигурация модуля
	protected Config _Config = new Config();
	
	// стандартная информация о плагине
	protected static readonly string
		_ExternalName = "Устройство искрового пробоотбора",
		_InternalName = "SparkSampling";
	
	// файл шаблона для управления генератором
	protected static readonly string FILE_GENERATOR_TEMPLATE_XML = "ini\\SparkSamplingGeneratorTemplate.xml";
	// файл конфигурации модуля
	protected static readonly string FILE_OPTIONS_XML = "ini\\SparkSampling.xml";
	
	// интерфейс для обращения к данным и функциям AtomX через DLL
	private AtomNET.MiddleMan m_pMiddleMan;
	
	// класс, содержащий возникшую ошибку
	protected MyExceptionManager m_MyExceptionManager = new MyExceptionManager();
	
	// иконка, которая должна отображаться на панели
	private AtomIcon _PanelAtomIcon = AtomIcon.Gray;
	
	// нужна для учёта расхода воздуха с начала операции
	private GasConsumption _GasConsumption = new GasConsumption();
	
	// устройство пробоотбора
	private VacuumDevice _VacuumDevice = null;
	// устройство генератора
	private GeneratorDevice _GeneratorDevice = new GeneratorDevice();
	// шаблон XML файла, используемого для управления генератором
	private string _GeneratorXMLTemplate = string.Empty;
	
	// обработчик визуализации физической величины для графика скорости потока
	private DetectorVisualizationHelper _FlowSpeedHelper = null;
	
	// текущие настройки устройства
	private DeviceSettings _DeviceSettings = null;
	// признак того, что текущие настройки устройства были успешно получены хотя бы однажды
	private bool _SettingsWereRead = false;
	
	// идёт ли измерение
	private bool _InExposition = false;
	
	// открывался ли плагин как минимум один раз
	private bool _PluginWasOpenedAtLeastOnce = false;
	
	// текущее состояние устройства: закэшированные данные
	private VacuumDeviceState _VacuumStateCurrent = null;
	// текущее состояние генератора: закэшированные данные
	private GeneratorDeviceStatus _GeneratorStatusCurrent = null;
	
	// сколько сильных продувок осталось выполнить, считая текущую
	private volatile uint _LongBlowTimesLeft = 0;
	// период для периодической автопродувки, определяется в настройках
	private TimeSpan _PeriodicAutoBlow_Period = TimeSpan.FromMinutes(1.0);
	// минимальное время для отработки предыдущей продувки, чтобы выполнить следующую
	private static readonly TimeSpan _BlowRequestMinimumTimeSpan = new TimeSpan(0, 0, 0, 1);
	
	// время последней автопродувки
	private DateTime _LastAutoBlowTime = DateTime.MinValue;
	// когда была запрошена последняя продувка (попытка)
	private DateTime _LastBlowRequested = DateTime.MinValue;
	
	// окно с сообщением об ошибке, могут возникать разные ошибки, так что может и не быть
	private FormErrorMessage _ErrorMessage = null;
	
	// имена режимов нагрева энергии
	private string[] _EnergyNames = new string[] { "800", "1000", "1230", "1450", "1670", "1900", "2120", "2830", "3250" };
	// вспомогательные значения нагрева энергии
	private int[] _EnergyValues = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
	// значения времени для нагрева энергии
	private int[] _EnergyTimes = new int[] { 10, 15, 20, 25, 30, 30, 40, 40, 60 };
	// значения тока для нагрева энергии
	private int[] _EnergyCurrent = new int[] { 15, 20, 25, 30, 35, 40, 45, 60, 70 };
	// значения частот
	private int[] _FrequencyValues = new int[] { 50, 100, 200, 400, 500, 800, 1000 };
	
	// подсказка, которая должна быть отображена на панели
	private string _PanelAtomTooltip = _ExternalName;
	
	// это означает, что автозапуск плагина был выполнен
	private bool _PluginAutorunWasMade = false;
	// виден ли сейчас плагин
	private bool _PluginIsVisible = false;
	// плагин был открыт автоматически по событию начала измерения, а не кнопкой
	private bool _PluginWasOpenedViaReadSignalButton = false;
	
	// было ли уже показано сообщение об ошибке связи с устройством
	private volatile bool errorMessageOfVacuumDeviceWasShown = false;
	
	private bool _SuppressEvents_comboBoxGeneratorRegime = false;
	
	#region Component Designer generated code
	
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;
	
	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
		this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
		this.openFileDialogMatlab = new System.Windows.Forms.OpenFileDialog();
		this.toolTipError = new System.Windows.Forms.ToolTip(this.components);
		this.toolTipErrorHover = new System.Windows.Forms.ToolTip(this.components);
		this.labelStatus = new System.Windows.Forms.Label();
		this.tableMain = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxGeneratorEnabled = new System.Windows.Forms.CheckBox();
		this.imageListLock = new System.Windows.Forms.ImageList(this.components);
		this.panelGenerator = new System.Windows.Forms.Panel();
		this.labelGeneratorTextMain = new System.Windows.Forms.Label();
		this.label7 = new System.Windows.Forms.Label();
		this.graphStreamSpeed = new ZedGraph.ZedGraphControl();
		this.labelErrorMessage = new System.Windows.Forms.Label();
		this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
		this.panelStreamSpeed = new System.Windows.Forms.Panel();
		this.label2 = new System.Windows.Forms.Label();
		this.labelFlowSpeed = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.labelGasConsumption = new System.Windows.Forms.Label();
		this.tableLayoutPanelRight = new System.Windows.Forms.TableLayoutPanel();
		this.buttonPutToSleep = new System.Windows.Forms.Button();
		this.buttonSettings = new System.Windows.Forms.Button();
		this.buttonBlow = new System.Windows.Forms.Button();
		this.buttonClose = new System.Windows.Forms.Button();
		this.panelProbe = new System.Windows.Forms.Panel();
		this.label1 = new System.Windows.Forms.Label();
		this.labelProbeTextMain = new System.Windows.Forms.Label();
		this.panelGeneratorEdit = new System.Windows.Forms.Panel();
		this.tableGeneratorRegimeChoice = new System.Windows.Forms.TableLayoutPanel();
		this.comboBoxGeneratorRegime = new System.Windows.Forms.ComboBox();
		this.label8 = new System.Windows.Forms.Label();
		this.tableGeneratorFreqPower = new System.Windows.Forms.TableLayoutPanel();
		this.label5 = new System.Windows.Forms.Label();
		this.label6 = new System.Windows.Forms.Label();
		this.trackBarEnergy = new System.Windows.Forms.TrackBar();
		this.labelEnergy = new System.Windows.Forms.Label();
		this.trackBarFrequency = new System.Windows.Forms.TrackBar();
		this.labelFrequency = new System.Windows.Forms.Label();
		this.timerDevice = new System.Windows.Forms.Timer(this.components);
		this.timerLock = new System.Windows.Forms.Timer(this.components);
		this.tableMain.SuspendLayout();
		this.tableLayoutPanel1.SuspendLayout();
		this.panelGenerator.SuspendLayout();
		this.tableLayoutPanel3.SuspendLayout();
		this.panelStreamSpeed.SuspendLayout();
		this.tableLayoutPanelRight.SuspendLayout();
		this.panelProbe.SuspendLayout();
		this.panelGeneratorEdit.SuspendLayout();
		this.tableGeneratorRegimeChoice.SuspendLayout();
		this.tableGeneratorFreqPower.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarEnergy)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.trackBarFrequency)).BeginInit();
		this.SuspendLayout();
		// 
		// PanelImageList
		// 
		this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
		this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
		this.PanelImageList.Images.SetKeyName(0, "settings");
		this.PanelImageList.Images.SetKeyName(1, "sleep");
		this.PanelImageList.Images.SetKeyName(2, "wizard");
		this.PanelImageList.Images.SetKeyName(3, "cooler");
		this.PanelImageList.Images.SetKeyName(4, "fan_off");
		this.PanelImageList.Images.SetKeyName(5, "fan_on");
		this.PanelImageList.Images.SetKeyName(6, "exit");
		this.PanelImageList.Images.SetKeyName(7, "close");
		this.PanelImageList.Images.SetKeyName(8, "moon");
		// 
		// openFileDialogMatlab
		// 
		this.openFileDialogMatlab.DefaultExt = "m";
		resources.ApplyResources(this.openFileDialogMatlab, "openFileDialogMatlab");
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
		// toolTipErrorHover
		// 
		this.toolTipErrorHover.AutoPopDelay = 5000;
		this.toolTipErrorHover.InitialDelay = 1;
		this.toolTipErrorHover.IsBalloon = true;
		this.toolTipErrorHover.ReshowDelay = 100;
		this.toolTipErrorHover.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
		this.toolTipErrorHover.ToolTipTitle = "Сбой при запуске";
		// 
		// labelStatus
		// 
		resources.ApplyResources(this.labelStatus, "labelStatus");
		this.tableMain.SetColumnSpan(this.labelStatus, 3);
		this.labelStatus.Name = "labelStatus";
		// 
		// tableMain
		// 
		resources.ApplyResources(this.tableMain, "tableMain");
		this.tableMain.Controls.Add(this.tableLayoutPanel1, 0, 2);
		this.tableMain.Controls.Add(this.graphStreamSpeed, 1, 0);
		this.tableMain.Controls.Add(this.labelStatus, 0, 5);
		this.tableMain.Controls.Add(this.labelErrorMessage, 0, 4);
		this.tableMain.Controls.Add(this.tableLayoutPanel3, 0, 0);
		this.tableMain.Controls.Add(this.tableLayoutPanelRight, 2, 0);
		this.tableMain.Controls.Add(this.panelGeneratorEdit, 1, 2);
		this.tableMain.Name = "tableMain";
		// 
		// tableLayoutPanel1
		// 
		resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
		this.tableLayoutPanel1.Controls.Add(this.checkBoxGeneratorEnabled, 0, 1);
		this.tableLayoutPanel1.Controls.Add(this.panelGenerator, 0, 0);
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		// 
		// checkBoxGeneratorEnabled
		// 
		resources.ApplyResources(this.checkBoxGeneratorEnabled, "checkBoxGeneratorEnabled");
		this.checkBoxGeneratorEnabled.ImageList = this.imageListLock;
		this.checkBoxGeneratorEnabled.Name = "checkBoxGeneratorEnabled";
		this.checkBoxGeneratorEnabled.UseVisualStyleBackColor = true;
		this.checkBoxGeneratorEnabled.CheckedChanged += new System.EventHandler(this.checkBoxGeneratorEnabled_CheckedChanged);
		// 
		// imageListLock
		// 
		this.imageListLock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLock.ImageStream")));
		this.imageListLock.TransparentColor = System.Drawing.Color.Transparent;
		this.imageListLock.Images.SetKeyName(0, "lock");
		this.imageListLock.Images.SetKeyName(1, "lock_edit");
		this.imageListLock.Images.SetKeyName(2, "unlock");
		this.imageListLock.Images.SetKeyName(3, "lightning");
		// 
		// panelGenerator
		// 
		resources.ApplyResources(this.panelGenerator, "panelGenerator");
		this.panelGenerator.BackColor = System.Drawing.Color.DarkGray;
		this.panelGenerator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelGenerator.Controls.Add(this.labelGeneratorTextMain);
		this.panelGenerator.Controls.Add(this.label7);
		this.panelGenerator.Name = "panelGenerator";
		// 
		// labelGeneratorTextMain
		// 
		resources.ApplyResources(this.labelGeneratorTextMain, "labelGeneratorTextMain");
		this.labelGeneratorTextMain.ForeColor = System.Drawing.Color.White;
		this.labelGeneratorTextMain.Name = "labelGeneratorTextMain";
		// 
		// label7
		// 
		resources.ApplyResources(this.label7, "label7");
		this.label7.ForeColor = System.Drawing.Color.White;
		this.label7.Name = "label7";
		// 
		// graphStreamSpeed
		// 
		resources.ApplyResources(this.graphStreamSpeed, "graphStreamSpeed");
		this.graphStreamSpeed.BackColor = System.Drawing.SystemColors.Control;
		this.graphStreamSpeed.IsEnableVPan = false;
		this.graphStreamSpeed.IsEnableVZoom = false;
		this.graphStreamSpeed.IsEnableWheelZoom = false;
		this.graphStreamSpeed.IsShowContextMenu = false;
		this.graphStreamSpeed.IsShowHScrollBar = true;
		this.graphStreamSpeed.IsShowPointValues = true;
		this.graphStreamSpeed.Name = "graphStreamSpeed";
		this.graphStreamSpeed.ScrollGrace = 0D;
		this.graphStreamSpeed.ScrollMaxX = 0D;
		this.graphStreamSpeed.ScrollMaxY = 0D;
		this.graphStreamSpeed.ScrollMaxY2 = 0D;
		this.graphStreamSpeed.ScrollMinX = 0D;
		this.graphStreamSpeed.ScrollMinY = 0D;
		this.graphStreamSpeed.ScrollMinY2 = 0D;
		this.graphStreamSpeed.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.graph_ZoomEvent);
		this.graphStreamSpeed.ScrollDoneEvent += new ZedGraph.ZedGraphControl.ScrollDoneHandler(this.graphStreamSpeed_ScrollDoneEvent);
		this.graphStreamSpeed.ScrollEvent += new System.Windows.Forms.ScrollEventHandler(this.graphStreamSpeed_ScrollEvent);
		this.graphStreamSpeed.DoubleClickEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.graph_DoubleClickEvent);
		this.graphStreamSpeed.SizeChanged += new System.EventHandler(this.graph_SizeChanged);
		// 
		// labelErrorMessage
		// 
		resources.ApplyResources(this.labelErrorMessage, "labelErrorMessage");
		this.labelErrorMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tableMain.SetColumnSpan(this.labelErrorMessage, 3);
		this.labelErrorMessage.ForeColor = System.Drawing.Color.Red;
		this.labelErrorMessage.Name = "labelErrorMessage";
		// 
		// tableLayoutPanel3
		// 
		resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
		this.tableLayoutPanel3.Controls.Add(this.panelStreamSpeed, 0, 0);
		this.tableLayoutPanel3.Controls.Add(this.labelGasConsumption, 0, 1);
		this.tableLayoutPanel3.Name = "tableLayoutPanel3";
		// 
		// panelStreamSpeed
		// 
		resources.ApplyResources(this.panelStreamSpeed, "panelStreamSpeed");
		this.panelStreamSpeed.BackColor = System.Drawing.Color.DarkGray;
		this.panelStreamSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelStreamSpeed.Controls.Add(this.label2);
		this.panelStreamSpeed.Controls.Add(this.labelFlowSpeed);
		this.panelStreamSpeed.Controls.Add(this.label4);
		this.panelStreamSpeed.Name = "panelStreamSpeed";
		// 
		// label2
		// 
		resources.ApplyResources(this.label2, "label2");
		this.label2.ForeColor = System.Drawing.Color.White;
		this.label2.Name = "label2";
		// 
		// labelFlowSpeed
		// 
		resources.ApplyResources(this.labelFlowSpeed, "labelFlowSpeed");
		this.labelFlowSpeed.ForeColor = System.Drawing.Color.White;
		this.labelFlowSpeed.Name = "labelFlowSpeed";
		// 
		// label4
		// 
		resources.ApplyResources(this.label4, "label4");
		this.label4.ForeColor = System.Drawing.Color.White;
		this.label4.Name = "label4";
		// 
		// labelGasConsumption
		// 
		resources.ApplyResources(this.labelGasConsumption, "labelGasConsumption");
		this.labelGasConsumption.BackColor = System.Drawing.Color.White;
		this.labelGasConsumption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.labelGasConsumption.Name = "labelGasConsumption";
		// 
		// tableLayoutPanelRight
		// 
		resources.ApplyResources(this.tableLayoutPanelRight, "tableLayoutPanelRight");
		this.tableLayoutPanelRight.Controls.Add(this.buttonPutToSleep, 0, 4);
		this.tableLayoutPanelRight.Controls.Add(this.buttonSettings, 0, 5);
		this.tableLayoutPanelRight.Controls.Add(this.buttonBlow, 0, 2);
		this.tableLayoutPanelRight.Controls.Add(this.buttonClose, 0, 6);
		this.tableLayoutPanelRight.Controls.Add(this.panelProbe, 0, 0);
		this.tableLayoutPanelRight.Name = "tableLayoutPanelRight";
		this.tableMain.SetRowSpan(this.tableLayoutPanelRight, 3);
		// 
		// buttonPutToSleep
		// 
		resources.ApplyResources(this.buttonPutToSleep, "buttonPutToSleep");
		this.buttonPutToSleep.ImageList = this.PanelImageList;
		this.buttonPutToSleep.Name = "buttonPutToSleep";
		this.buttonPutToSleep.UseVisualStyleBackColor = true;
		this.buttonPutToSleep.Click += new System.EventHandler(this.buttonPutToSleep_Click);
		// 
		// buttonSettings
		// 
		resources.ApplyResources(this.buttonSettings, "buttonSettings");
		this.buttonSettings.ImageList = this.PanelImageList;
		this.buttonSettings.Name = "buttonSettings";
		this.buttonSettings.UseVisualStyleBackColor = true;
		this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
		// 
		// buttonBlow
		// 
		resources.ApplyResources(this.buttonBlow, "buttonBlow");
		this.buttonBlow.ImageList = this.PanelImageList;
		this.buttonBlow.Name = "buttonBlow";
		this.buttonBlow.UseVisualStyleBackColor = true;
		this.buttonBlow.Click += new System.EventHandler(this.buttonBlow_Click);
		// 
		// buttonClose
		// 
		resources.ApplyResources(this.buttonClose, "buttonClose");
		this.buttonClose.ImageList = this.PanelImageList;
		this.buttonClose.Name = "buttonClose";
		this.buttonClose.UseVisualStyleBackColor = true;
		this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
		// 
		// panelProbe
		// 
		resources.ApplyResources(this.panelProbe, "panelProbe");
		this.panelProbe.BackColor = System.Drawing.Color.DarkGray;
		this.panelProbe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelProbe.Controls.Add(this.label1);
		this.panelProbe.Controls.Add(this.labelProbeTextMain);
		this.panelProbe.Name = "panelProbe";
		// 
		// label1
		// 
		resources.ApplyResources(this.label1, "label1");
		this.label1.ForeColor = System.Drawing.Color.White;
		this.label1.Name = "label1";
		// 
		// labelProbeTextMain
		// 
		resources.ApplyResources(this.labelProbeTextMain, "labelProbeTextMain");
		this.labelProbeTextMain.ForeColor = System.Drawing.Color.White;
		this.labelProbeTextMain.Name = "labelProbeTextMain";
		// 
		// panelGeneratorEdit
		// 
		resources.ApplyResources(this.panelGeneratorEdit, "panelGeneratorEdit");
		this.panelGeneratorEdit.Controls.Add(this.tableGeneratorRegimeChoice);
		this.panelGeneratorEdit.Controls.Add(this.tableGeneratorFreqPower);
		this.panelGeneratorEdit.Name = "panelGeneratorEdit";
		// 
		// tableGeneratorRegimeChoice
		// 
		resources.ApplyResources(this.tableGeneratorRegimeChoice, "tableGeneratorRegimeChoice");
		this.tableGeneratorRegimeChoice.Controls.Add(this.comboBoxGeneratorRegime, 0, 1);
		this.tableGeneratorRegimeChoice.Controls.Add(this.label8, 0, 0);
		this.tableGeneratorRegimeChoice.Name = "tableGeneratorRegimeChoice";
		// 
		// comboBoxGeneratorRegime
		// 
		resources.ApplyResources(this.comboBoxGeneratorRegime, "comboBoxGeneratorRegime");
		this.comboBoxGeneratorRegime.FormattingEnabled = true;
		this.comboBoxGeneratorRegime.Name = "comboBoxGeneratorRegime";
		this.comboBoxGeneratorRegime.SelectedIndexChanged += new System.EventHandler(this.comboBoxGeneratorRegime_SelectedIndexChanged);
		// 
		// label8
		// 
		resources.ApplyResources(this.label8, "label8");
		this.label8.Name = "label8";
		// 
		// tableGeneratorFreqPower
		// 
		resources.ApplyResources(this.tableGeneratorFreqPower, "tableGeneratorFreqPower");
		this.tableGeneratorFreqPower.Controls.Add(this.label5, 0, 0);
		this.tableGeneratorFreqPower.Controls.Add(this.label6, 0, 1);
		this.tableGeneratorFreqPower.Controls.Add(this.trackBarEnergy, 1, 0);
		this.tableGeneratorFreqPower.Controls.Add(this.labelEnergy, 2, 0);
		this.tableGeneratorFreqPower.Controls.Add(this.trackBarFrequency, 1, 1);
		this.tableGeneratorFreqPower.Controls.Add(this.labelFrequency, 2, 1);
		this.tableGeneratorFreqPower.Name = "tableGeneratorFreqPower";
		// 
		// label5
		// 
		resources.ApplyResources(this.label5, "label5");
		this.label5.Name = "label5";
		// 
		// label6
		// 
		resources.ApplyResources(this.label6, "label6");
		this.label6.Name = "label6";
		// 
		// trackBarEnergy
		// 
		resources.ApplyResources(this.trackBarEnergy, "trackBarEnergy");
		this.trackBarEnergy.LargeChange = 1;
		this.trackBarEnergy.Maximum = 8;
		this.trackBarEnergy.Name = "trackBarEnergy";
		this.trackBarEnergy.TickStyle = System.Windows.Forms.TickStyle.Both;
		this.trackBarEnergy.Value = 5;
		this.trackBarEnergy.Scroll += new System.EventHandler(this.trackBarEnergy_Scroll);
		// 
		// labelEnergy
		// 
		resources.ApplyResources(this.labelEnergy, "labelEnergy");
		this.labelEnergy.Name = "labelEnergy";
		// 
		// trackBarFrequency
		// 
		resources.ApplyResources(this.trackBarFrequency, "trackBarFrequency");
		this.trackBarFrequency.LargeChange = 1;
		this.trackBarFrequency.Maximum = 6;
		this.trackBarFrequency.Name = "trackBarFrequency";
		this.trackBarFrequency.TickStyle = System.Windows.Forms.TickStyle.Both;
		this.trackBarFrequency.Value = 4;
		this.trackBarFrequency.Scroll += new System.EventHandler(this.trackBarFrequency_Scroll);
		// 
		// labelFrequency
		// 
		resources.ApplyResources(this.labelFrequency, "labelFrequency");
		this.labelFrequency.Name = "labelFrequency";
		// 
		// timerDevice
		// 
		this.timerDevice.Interval = 300;
		this.timerDevice.Tick += new System.EventHandler(this.timerDevice_Tick);
		// 
		// timerLock
		// 
		this.timerLock.Interval = 3000;
		this.timerLock.Tick += new System.EventHandler(this.timerLock_Tick);
		// 
		// MainUserControl
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tableMain);
		this.DoubleBuffered = true;
		this.MinimumSize = new System.Drawing.Size(600, 390);
		this.Name = "MainUserControl";
		this.tableMain.ResumeLayout(false);
		this.tableMain.PerformLayout();
		this.tableLayoutPanel1.ResumeLayout(false);
		this.panelGenerator.ResumeLayout(false);
		this.tableLayoutPanel3.ResumeLayout(false);
		this.panelStreamSpeed.ResumeLayout(false);
		this.tableLayoutPanelRight.ResumeLayout(false);
		this.panelProbe.ResumeLayout(false);
		this.panelGeneratorEdit.ResumeLayout(false);
		this.panelGeneratorEdit.PerformLayout();
		this.tableGeneratorRegimeChoice.ResumeLayout(false);
		this.tableGeneratorRegimeChoice.PerformLayout();
		this.tableGeneratorFreqPower.ResumeLayout(false);
		this.tableGeneratorFreqPower.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.trackBarEnergy)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.trackBarFrequency)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	
	private System.Windows.Forms.ImageList PanelImageList;
	private System.Windows.Forms.OpenFileDialog openFileDialogMatlab;
	private System.Windows.Forms.ToolTip toolTipError;
	private System.Windows.Forms.ToolTip toolTipErrorHover;
	private System.Windows.Forms.Label labelStatus;
	private System.Windows.Forms.TableLayoutPanel tableMain;
	private System.Windows.Forms.Label labelFlowSpeed;
	private ZedGraph.ZedGraphControl graphStreamSpeed;
	private System.Windows.Forms.Button buttonSettings;
	private System.Windows.Forms.Panel panelStreamSpeed;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.Timer timerDevice;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
	private System.Windows.Forms.Label labelGasConsumption;
	private System.Windows.Forms.Label labelErrorMessage;
	private System.Windows.Forms.Button buttonBlow;
	private System.Windows.Forms.Button buttonClose;
	private System.Windows.Forms.Panel panelProbe;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label labelProbeTextMain;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRight;
	private System.Windows.Forms.TableLayoutPanel tableGeneratorFreqPower;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.TrackBar trackBarEnergy;
	private System.Windows.Forms.Label labelEnergy;
	private System.Windows.Forms.TrackBar trackBarFrequency;
	private System.Windows.Forms.Label labelFrequency;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	private System.Windows.Forms.Panel panelGenerator;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.Label labelGeneratorTextMain;
	private System.Windows.Forms.ImageList imageListLock;
	private System.Windows.Forms.CheckBox checkBoxGeneratorEnabled;
	private System.Windows.Forms.Timer timerLock;
	private System.Windows.Forms.Panel panelGeneratorEdit;
	private System.Windows.Forms.TableLayoutPanel tableGeneratorRegimeChoice;
	private System.Windows.Forms.Label label8;
	private System.Windows.Forms.ComboBox comboBoxGeneratorRegime;
	private System.Windows.Forms.Button buttonPutToSleep;
	#endregion
	
	
	// инициализируемся
	public MainUserControl() {
		InitializeComponent();
		
		// Обработчик ошибок, вылетающих за рамки любого try-catch метода
		AppDomain.CurrentDomain.UnhandledException += m_MyExceptionManager.OnUnhandledException;
		
		// Устраняем мерцание, вызванное двойной буферизацией
		FixControlFlickering();
	}
	
	#region Плагин
	
	// возвращает внешнее имя плагина
	public override string ATOM_Plugin_GetExternalName() {
		return _ExternalName;
	}
	
	// возвращает внутреннее имя плагина
	public override string ATOM_Plugin_GetInternalName() {
		return _InternalName;
	}
	
	// сохранение указателя на интерфейс
	public override void ATOM_SetMiddleMan(AtomNET.MiddleMan _middleman) {
		m_pMiddleMan = _middleman;
	}

	// вызывается при самом первом создании плагина
	public override void ATOM_FormFirstTimeCreate() {
		_Config = new Config();
		
		string configPath = FindConfigPath();
		if (File.Exists(configPath)) {
			try {
				_Config.LoadFromFile(configPath);
			} catch (Exception err) {
				MessageBox.Show(
					"Не удалось загрузить файл конфигурации:\n" + configPath + "\n\nОшибка:\n" + err.Message
				);
				SaveConfig();
			}
		} else {
			SaveConfig();
		}
		
		// считываем параметры из документа, если так установлено конфигурацией
		if (LoadOptionsFromCurrentDocument()) {
			SaveConfig();
		}
		
		OnConfigChanged();
		
		CreateVacuumDevice();
		InitDefaultDeviceSettings();
		InitDetectorVisualizationHelpers();
		ReadSettingsFromDevice();
		SuppressBMKhwareErrorMessages();
		
		try {
			LoadGeneratorTemplate();
		} catch (Exception err) {
			MessageBox.Show(
				  "Не удалось загрузить шаблонный файл для работы с генератором:\n" + FindGeneratorTemplatePath() + "\n\nОшибка:\n"
				  + err.Message
			);
		}
		
		timerDevice.Enabled = true;
		
		_GUI_UpdateGeneratorGUI();
		_SetGeneratorConfiguration();
	}
	
	public override UInt64 ATOM_Plugin_GetWindowPluginFlags() {
		return (UInt64) (ATOM_FLAGS_PLUGIN.FLAG_PLUGIN_WINDOW_MENU | ATOM_FLAGS_PLUGIN.FLAG_PLUGIN_ALLOW_DROP);
	}
	
	// вызывается при самом последнем действии в плагине
	public override void ATOM_OnDestroy() {
	}
	
	public override void ATOM_PluginUnload() {
		SaveConfig();
		ReleaseVacuumDevice();
	}
	
	// готова/закончилась обработка события окном
	public override bool ATOM_Event_Window(UInt64 code, IntPtr pv) {
		return true;
	}

	// готова/закончилась обработка события ядром
	public override bool ATOM_Event_SupportPlugin(UInt64 code, IntPtr pv) {
		if (code == (UInt64) ATOM_CODE_SP.SP_CODE_PLUGIN_AUTORUN) { // ядро только что загрузилось
			if (!_PluginAutorunWasMade) {
				// запускаем автоматически, если есть необходимость
				_PluginAutorunWasMade = true;
				m_pMiddleMan.MAIN_StartPlugin(_InternalName);
			}
		} else if (_PluginWasOpenedAtLeastOnce) {
			if (code == (UInt64) ATOM_CODE_SP.SP_CODE_DOCUMENT_CHANGED) {
				// плагин открылся, обновим всю информацию
				_OnDocumentChanged();
			} else if (code == (UInt64) ATOM_CODE_SP.SP_CODE_GLOBAL_UPDATE) {
				// изменились настройки прибора
				_OnAtomSettingsChanged();
			} else if (code == (UInt64) ATOM_CODE_SP.SP_CODE_ABOUT_TO_START_EXPOSITION) {
				// проверяем, нужно ли запускать эксперимент
				if (!_CheckAndAskIfExpositionShould()) {
					if (pv != IntPtr.Zero) {
						MiddleMan.Stuff_FillPointerFromBOOL(pv, true);
					}
					return true;  // не продолжаем процесс
				}
				
				// установим все параметры
				_SetGeneratorConfiguration();
			} else if (code == (UInt64) ATOM_CODE_SP.SP_CODE_START_EXPOSITION) {
				// открываемся при начале измерения, если так установлено конфигурацией
				if (_Config.AutoOpenOnMeasurementStart) {
					if (!_PluginIsVisible) {
						_PluginWasOpenedViaReadSignalButton = true;
						m_pMiddleMan.MAIN_StartPlugin(_InternalName);
					}
				}
				
				// запоминаем момент, в связи с которым изменилась обстановка
				DateTime now = DateTime.Now;
				
				// если до измерения оно тоже шло, то значит оно свою работу уже доделало
				if (_InExposition) {
					_FlowSpeedHelper.AddMeasurementFinish(now);
				}
				
				// идёт измерение
				_InExposition = true;
				// обновим внешний вид
				GUI_UpdateAll();
				
				// отмечаем начало измерения на графике
				_FlowSpeedHelper.AddMeasurementStart(now);
			} else if (code == (UInt64) ATOM_CODE_SP.SP_CODE_END_EXPOSITION_GOOD) {
				// измерение закончилось
				_InExposition = false;
				// обновим внешний вид
				GUI_UpdateAll();
				
				// запоминаем момент, в связи с которым изменилась обстановка
				DateTime now = DateTime.Now;
				
				// отмечаем окончание измерения на графике
				_FlowSpeedHelper.AddMeasurementFinish(now);
				
				// если устройство не готово, то мы решаем что нужно открыть плагин
				if (_VacuumStateCurrent != null && _VacuumStateCurrent.ControllerState == VacuumDeviceControllerState.Error
				    && !_PluginIsVisible) {
					// открываем для информирования
					m_pMiddleMan.MAIN_StartPlugin(_InternalName);
				}
				// если плагин был открыт автоматически при начале измерения
				else if (_PluginWasOpenedViaReadSignalButton) {
					// закрываем, чтобы не мешать нажатиям кнопок пользователя
					_PluginWasOpenedViaReadSignalButton = false;
					if (_PluginIsVisible) {
						m_pMiddleMan.MAIN_StopPlugin(_InternalName);
					}
				}
				
				// обновляем время последнего автопродува
				_LastAutoBlowTime = DateTime.Now;
			} else if (code == (UInt64) ATOM_CODE_SP.SP_CODE_DOCUMENT_CHANGED) {
				// изменился документ
				_OnDocumentChanged();
			}
		}
		
		return true;
	}
	
	// готовимся к закрытию окна
	public override bool ATOM_FormClosing() {
		return true;
	}
	
	// даём возможность ядру узнать состояние внешнего вида кнопки модуля на панели Atom3D
	public override bool ATOM_Plugin_GetPanelButton(out System.Drawing.Image image, out int resource_id, out String tooltip) {
		image = _GetAtomIcon(_PanelAtomIcon);
		resource_id = System.Convert.ToInt32(Resources.AtomButtonBarID);
		tooltip = _PanelAtomTooltip;
		return true;
	}
	
	// Вызывается, когда состояние видимости плагина изменилось
	public override void ATOM_Plugin_VisibleChanged(bool visible) {
		_PluginIsVisible = visible;
		_PluginWasOpenedAtLeastOnce = true;
	}
	
	// категория иконки на панели инструментов
	public override AtomIconToolbarCategory ATOM_Icon_ToolbarCategory() {
		return AtomIconToolbarCategory.Device;
	}
	
	// возвращает подготовленную иконку
	public override System.Drawing.Image ATOM_Icon_GetIcon() {
		return _GetAtomIcon(_PanelAtomIcon);
	}
	
	// возвращает подсказку к подготовленной иконке
	public override string ATOM_Icon_GetTooltip() {
		return _PanelAtomTooltip;
	}
	
	#endregion
	
	// загружает шаблонный XML файл с параметрами для генератора
	private void LoadGeneratorTemplate() {
		_GeneratorXMLTemplate = string.Empty;
		
		string templatePath = FindGeneratorTemplatePath();
		if (!File.Exists(templatePath)) {
			throw new Exception("Файл не найден.\n" + templatePath);
		}
		
		StreamReader sr = new StreamReader(templatePath);
		_GeneratorXMLTemplate = sr.ReadToEnd();
		sr.Close();
	}
	
	// создаёт устройство пробоотбора
	private void CreateVacuumDevice() {
		try {
			_VacuumDevice = new VacuumDevice(m_pMiddleMan.Helper_GetDeviceIntPtr());
		} catch (Exception err) {
			MessageBox.Show(err.Message);
			_VacuumDevice = null;
		}
	}
	
	private void ReleaseVacuumDevice() {
		try {
			if (_VacuumDevice != null) {
				_VacuumDevice.Dispose();
				_VacuumDevice = null;
			}
		} catch (Exception) {
			_VacuumDevice = null;
		}
	}
	
	#region Вспомогательные функции
	
	// выбирает иконку для панели
	private Bitmap _GetAtomIcon(AtomIcon icon) {
		switch (icon) {
			case AtomIcon.OK:     return Resources.AtomButtonImageOK;
			case AtomIcon.Offline:return Resources.AtomButtonImageOffline;
			case AtomIcon.Orange: return Resources.AtomButtonImageOrange;
			case AtomIcon.Gray:   return Resources.AtomButtonImageGray;
			case AtomIcon.Error:  return Resources.AtomButtonImageError;
			default:              return Resources.AtomButtonImageGray;
		}
	}
	
	// пробует отключить системные сообщения драйвера
	private void SuppressBMKhwareErrorMessages() {
		if (_VacuumDevice == null)
			return;  // устройство недоступно
		try {
			_VacuumDevice.BMKhwareErrorMessages(false);
		} catch (Exception) {
		}
	}
	
	// создаёт или обновляет  сообщение об ошибке, если устройство не готово к использованию
	//
	// <returns>true когда ошибка есть и о ней нужно информировать пользователя, false если всё в порядке</returns>
	private bool _MakeOrUpdateErrorMessage(out string reason) {
		bool errorWasDetected = false;
		reason = string.Empty;
		
		if (_VacuumStateCurrent == null) {
			return false;
		}
		
		// признак того, что нужно просить подождать окончания продувки
		bool restartOrBlowStarted =
			_VacuumStateCurrent.ControllerState == VacuumDeviceControllerState.StrongBlow;
		
		// проверяем кол–во оставшихся продувок
		if (_LongBlowTimesLeft > 0u || _VacuumStateCurrent.ControllerState == VacuumDeviceControllerState.StrongBlow) {
			restartOrBlowStarted = true;
		}
		
		// нужно сообщить об ошибке когда устройство не готово и эта ошибка нарушает возможность работать
		bool deviceIsNotReady = false;
		
		if (_VacuumStateCurrent.ControllerState != VacuumDeviceControllerState.WaitingForMeasurement
		    && _VacuumStateCurrent.ControllerState != VacuumDeviceControllerState.Error
		    && _VacuumStateCurrent.ControllerState != VacuumDeviceControllerState.InSleep) {
			deviceIsNotReady = true;
		}
		
		// если сразу после продувки – то просим подождать
		if (restartOrBlowStarted) {
			errorWasDetected = true;
			reason = "Дождитесь окончания продувки";
		} else if (deviceIsNotReady) {
			errorWasDetected = true;
			reason = string.Empty;
		} else {
			// устройство готово, но не готово к использованию?
			if (_AreFlagsValidByStatus(_VacuumStateCurrent)) {
				// проверяем коды ошибок и сообщаем о неполадках общим образом
				string error = _GetErrorString(_VacuumStateCurrent);
				if (!string.IsNullOrEmpty(error)) {
					errorWasDetected = true;
					reason = error;
				}
			} else {
				// проверяем коды ошибок и сообщаем о неполадках общим образом
				string error = _GetGeneratorErrorString(_GeneratorStatusCurrent);
				if (!string.IsNullOrEmpty(error)) {
					errorWasDetected = true;
					reason = error;
				}
			}
		}
		
		return errorWasDetected;
	}
	
	// выводит сообщение об ошибке, если устройство не готово к использованию
	private bool _CheckAndAskIfExpositionShould()
	{
		// сообщение создаётся за одно чтение статуса, окно отображается до следущего чтения
		// по факту перезакрытия окна с другим состоянием будет выведено новое
		{
			string reason = string.Empty;
			bool needAskToBreakExposition = _MakeOrUpdateErrorMessage(out reason);
			
			if (needAskToBreakExposition) {
				_ErrorMessage = new FormErrorMessage();
				_ErrorMessage.ReasonMessage = reason;
				
				// это окно будет закрыто программно, так что все события на закрытие – ловить бессмысленно
				_ErrorMessage.ShowDialog();
				
				// сохраняем результат сразу же после завершения диалога
				DialogResult result;
				lock (_ErrorMessage)
				{
					result = _ErrorMessage.Result;
					// окно закрыто, сразу отмечаем это, чтобы случайно не обратиться к закрытому окну
					_ErrorMessage = null;
				}
				
				if (result == DialogResult.Yes || result == DialogResult.None) {
					return true;
				} else {
					return false;
				}
			}
		}
		
		return true;
	}
	
	// Сохранение конфигурации
	private void SaveConfig() {
		if (_Config == null)
			return;
		
		string configPath = FindConfigPath();
		try {
			_Config.SaveToFile(configPath);
		} catch (Exception err) {
			MessageBox.Show(
				"Не удалось сохранить файл конфигурации:\n" + configPath + "\n\nОшибка:\n" + err.Message
			);
		}
	}
	
	// находит путь к файлу конфигурации рядом с программой
	private static string FindConfigPath() {
		return Path.GetFullPath(Application.StartupPath) + Path.DirectorySeparatorChar + FILE_OPTIONS_XML;
	}
	
	// находит путь к файлу шаблона генератора рядом с программой
	private static string FindGeneratorTemplatePath() {
		return Path.GetFullPath(Application.StartupPath) + Path.DirectorySeparatorChar +
		       FILE_GENERATOR_TEMPLATE_XML;
	}
	
	// с учётом загруженных настроек
	private void InitDetectorVisualizationHelpers() {
		_FlowSpeedHelper = new DetectorVisualizationHelper();
		_FlowSpeedHelper.Graph = graphStreamSpeed;
		_FlowSpeedHelper.LabelPlace = labelFlowSpeed;
		_FlowSpeedHelper.LabelFormatString = "0.0";
		_FlowSpeedHelper.CurveTitle = "Скорость потока";
		_FlowSpeedHelper.Prepare();
		
		_InitDetectorVisualizationHelpersYRanges();
	}
	
	// с учётом загруженных настроек
	private void _InitDetectorVisualizationHelpersYRanges() {
		_FlowSpeedHelper.YMin = -0.2;
		_FlowSpeedHelper.YMax = (double) Math.Round(_DeviceSettings.StrongBlow + 0.3m + 0.29m, 1);
		_FlowSpeedHelper.UpdateYScale();
	}
	
	// обрабатывает событие активации настроек хардварного устройства
	private void _OnDeviceSettingsGot() {
		_InitDetectorVisualizationHelpersYRanges();
		_UpdateAutoBlowPeriod();
	}
	
	// обновляет настройки для автопродува
	private void _UpdateAutoBlowPeriod() {
		_PeriodicAutoBlow_Period = TimeSpan.FromMilliseconds(_DeviceSettings.TimeBeforeSleep / 2.0);
	}
	
	private void _RunStrongBlow() {
		try {
			// запоминаем момент, чтобы защититься от обсуждённой особенности состояния устройства
			_LastBlowRequested = DateTime.Now;
			_VacuumDevice.RunStrongBlow();
		} catch (Exception err) {
			MessageBox.Show(err.Message);
		}
	}
	
	// считывает информацию о параметрах хардварного устройства
	private void ReadSettingsFromDevice() {
		try {
			_DeviceSettings = _VacuumDevice.ReadSettings();
			_SettingsWereRead = true;
			
			_OnDeviceSettingsGot();
		} catch (Exception) {
			// мигает при отключении связи, нет смысла показывать ошибку, но нужно чтобы период был спокойным
		}
	}
	
	// создаёт настройки с параметрами по умолчанию
	private void InitDefaultDeviceSettings()
	{
		_DeviceSettings = new DeviceSettings();
		_DeviceSettings.StrongBlow = 3.0m;
		_DeviceSettings.NormalBlow = 0.1m;
		_DeviceSettings.WeakBlow = 0.5m;
		_DeviceSettings.StrongBlowTime = 3;
		_DeviceSettings.VacuumLow = 10.0m;
		_DeviceSettings.VacuumHigh = 15.0m;
		_DeviceSettings.TimeBeforeSleep = 300;
	}
	
	// считывает информацию о параметрах хардварного устройства, если необходимо
	private void _ReadSettingsFromDeviceIfNeeded() {
		if (_SettingsWereRead == true) {
			// уже всё СЧИТАНО, повторного вычитывания настроек не требуется
			return;
		}
		
		ReadSettingsFromDevice();
	}
	
	#endregion
	
	#region Обработчики событий
	
	// нажали кнопку настроек
	private void buttonSettings_Click(object sender, EventArgs e) {
		Settings frm = new Settings(_Config.Clone(), _DeviceSettings);
		frm.ShowDialog();
		if (frm.Apply) {
			_Config = frm.Config;
			OnConfigChanged();
			SaveConfig();
			
			// сохраняем настройки в документе
			SaveOptionsToCurrentDocument();
		}
		frm.Dispose();
		frm = null;
	}
	
	// изменился конфиг
	private void OnConfigChanged() {
	    if (_Config.GeneratorSettingsMode == 1)
	    {
	        if (trackBarEnergy.Value != _Config.GeneratorEnergyPosition) {
	            trackBarEnergy.Value = _Config.GeneratorEnergyPosition;
	        }
	        if (trackBarFrequency.Value != _Config.GeneratorFrequencyPosition) {
	            trackBarFrequency.Value = _Config.GeneratorFrequencyPosition;
	        }
	        _GUI_UpdateGeneratorGUI();
	        _SetGeneratorConfiguration();
	        tableGeneratorFreqPower.Visible = true;
	        tableGeneratorRegimeChoice.Visible = false;
	        
	        m_pMiddleMan.Device_SetRegimeIndex(IntPtr.Zero, 0);
	        
		    _GUI_checkBoxGenerator_UpdateIconAndText();
		}
		else if (_Config.GeneratorSettingsMode == 2)
		{
	        _UpdateGeneratorRegimeList(false);
	        _UpdateGeneratorRegimeFromAtom();
	        
	        tableGeneratorFreqPower.Visible = false;
	        tableGeneratorRegimeChoice.Visible = true;
	        
		    _GUI_checkBoxGenerator_UpdateIconAndText();
	    }
	}
	
	/// <summary>
	/// Таймер для обновления статуса, информирует об ошибках и так далее.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void timerDevice_Tick(object sender, EventArgs e) {
		if (_VacuumDevice == null) {
			return;
		}
		
		try {
			// получаем статус устройства
			VacuumDeviceState status = _VacuumDevice.GetStatus();
			
			// обработаем полученный статус: накопление статистики расхода газа
			try
			{
				// получаем актуальную скорость потока
				var detectors = _VacuumDevice.RequestDetectorsData();
				
				// учитываем объём газа
				if (detectors.FlowSpeed >= 0)
				{
					_GasConsumption.Add(detectors.FlowSpeed);
				}
				
				// выводим информацию о истраченном газе
				labelGasConsumption.Text = string.Format("Расход: {0:0.00} л", _GasConsumption.TotalConsumption);
				
				// учитываем данные на визуализации
				if (detectors.FlowSpeed >= 0)
				{
					_FlowSpeedHelper.NewValue(detectors.FlowSpeed);
				}
				else
				{
					_FlowSpeedHelper.SetEmptyValue();
				}
			}
			catch (Exception)
			{
			}
			
			// обработчик режимов
			_StrongBlowModeHelper(status);
			_DeviceSettingsReaderHelper(status);
			
			// обрабатываем статус
			_OnStatusRead(status);
			
			 // получаем статус генератора
			GeneratorDeviceStatus genStatus = _GeneratorDevice.GetStatus();
			
			// обрабатываем статус генератора
			_OnGeneratorStatusRead(genStatus);
			
			_AutoBlowIfNeeded();
			
			// обновляем GUI, так как было изменено состояние или нужно поменять ряд параметров визуализации
			GUI_UpdateAll();
		} catch (Exception err) {
			if (!errorMessageOfVacuumDeviceWasShown) {
				// один раз – достаточно
				errorMessageOfVacuumDeviceWasShown = true;
				
				MessageBox.Show(err.Message);
			}
		}
	}
	
	/// <summary>
	/// Обработчик режима сильной продувки.
	/// </summary>
	/// <param name="status"></param>
	private void _StrongBlowModeHelper(VacuumDeviceState status) {
		if (_LongBlowTimesLeft > 0u)  {
			if (status.ControllerState == VacuumDeviceControllerState.WaitingForMeasurement) {
				// ожидаем минимальное время перед окончанием процесса – это необходимо из-за странного поведения устройства
				if (_LastBlowRequested != DateTime.MinValue && DateTime.Now - _LastBlowRequested >= _BlowRequestMinimumTimeSpan) {
					// сильная продувка была отработана, если осталось выполнит ещё продувок – то это нужно сделать
					_LongBlowTimesLeft--;
					if (_LongBlowTimesLeft > 0) {
						_RunStrongBlow();
					}
				}
			} else if (status.ControllerState != VacuumDeviceControllerState.StrongBlow) {
				// здесь обработка неправильного завершения, например по ошибке
				if (_LastBlowRequested != DateTime.MinValue
				    && DateTime.Now - _LastBlowRequested >= _BlowRequestMinimumTimeSpan) {
					// у нас уже отработала минимальная продолжительность рабочего процесса
					// иначе мы еще можем попасть в сон (активацию кнопки «Откачать до рабочего давления»),
					// так как устройство только что могло получить разрешение
					_LongBlowTimesLeft = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Обработчик считывания настроек устройства.
	/// </summary>
	/// <param name="status"></param>
	private void _DeviceSettingsReaderHelper(VacuumDeviceState status) {
		if (_VacuumStateCurrent == null || _VacuumStateCurrent.ControllerState == VacuumDeviceControllerState.Offline) {
			// при включении и при чтении вернулась команда READY, либо первое считывание
			if (status.ControllerState != VacuumDeviceControllerState.Offline) {
				// функция сама примет решение считывать или нет конфиг
				_ReadSettingsFromDeviceIfNeeded();
			}
		}
	}
	
	/// <summary>
	/// Обрабатывает считанный статус
	/// </summary>
	/// <param name="status"></param>
	private void _OnStatusRead(VacuumDeviceState status) {
		_VacuumStateCurrent = status.Clone();
		
		// активируем ошибку, если она должна быть показана
		if (_ErrorMessage != null) {
			lock (_ErrorMessage) {
				string error = string.Empty;
				if (!_MakeOrUpdateErrorMessage(out error)) {
					_ErrorMessage.ProblemSolved();
					return;
				}
				
				_ErrorMessage.ReasonMessage = error;
				_ErrorMessage.UpdateState();
			}
		}
	}
	
	/// <summary>
	/// Обрабатывает считанный статус генератора
	/// </summary>
	/// <param name="status"></param>
	private void _OnGeneratorStatusRead(GeneratorDeviceStatus status) {
		_GeneratorStatusCurrent = status.Clone();
		
		// активируем ошибку, если она должна быть показана
		if (_ErrorMessage != null) {
			lock (_ErrorMessage) {
				string error = string.Empty;
				if (!_MakeOrUpdateErrorMessage(out error)) {
					_ErrorMessage.ProblemSolved();
					return;
				}
				
				_ErrorMessage.ReasonMessage = error;
				_ErrorMessage.UpdateState();
			}
		}
	}
	
	/// <summary>
	/// Do not use for affect GUI.
	/// </summary>
	/// <param name="status"></param>
	/// <returns></returns>
	private bool _AreFlagsValidForGUI(VacuumDeviceState status) {
		if (status.ControllerState == VacuumDeviceControllerState.Error && _InExposition) return false;
		
		if (status.ControllerState == VacuumDeviceControllerState.Error) return true;
		
		return _AreFlagsValidByStatus(status);
	}
	
	private bool _AreFlagsValidByStatus(VacuumDeviceState status) {
		switch (status.ControllerState) {
			case VacuumDeviceControllerState.StrongBlow:
			case VacuumDeviceControllerState.WaitingForMeasurement:
			case VacuumDeviceControllerState.Measurement:
			case VacuumDeviceControllerState.PumpDown:
				return true;
			case VacuumDeviceControllerState.InSleep:
			case VacuumDeviceControllerState.Offline:
				return false;
			default:
				return false;
		}
	}
	
	/// <summary>
	/// Периодическая автопродувка.
	/// </summary>
	private void _AutoBlowIfNeeded() {
		// не делаем скучных проверок, когда ничего сделать нельзя
		if (!_Config.PeriodicAutoBlow) return;
		
		// если идёт измерение – нельзя
		if (_InExposition) return;
		
		// а если плагин вообще ни разу не открывался – то и тем более
		if (!_PluginWasOpenedAtLeastOnce) return;
		
		// и только пока плагин виден
		if (!_PluginIsVisible) return;
		
		// собственно сама проверка, нужно ли выполнять продувку
		
		if (_VacuumStateCurrent.ControllerState == VacuumDeviceControllerState.InSleep) return;
		
		if (_VacuumStateCurrent.ControllerState == VacuumDeviceControllerState.Error
		    && _VacuumStateCurrent.CheckGasEntrance) {
			return;
		}
		
		if (_VacuumStateCurrent.ControllerState == VacuumDeviceControllerState.StrongBlow
		    || _VacuumStateCurrent.ControllerState == VacuumDeviceControllerState.Measurement
		    || _VacuumStateCurrent.ControllerState == VacuumDeviceControllerState.Offline) {
			return;
		}
		
		if (_VacuumStateCurrent.ControllerState != VacuumDeviceControllerState.WaitingForMeasurement
		    && _VacuumStateCurrent.ControllerState != VacuumDeviceControllerState.PumpDown) {
			return;
		}
		
		if (_LastAutoBlowTime == DateTime.MinValue
		    || DateTime.Now - _LastAutoBlowTime >= _PeriodicAutoBlow_Period) {
			_RunStrongBlow();
			_LastAutoBlowTime = DateTime.Now;
		}
	}
	
	// если был удовлетворён перезапуск, но не отработан, то нужно указать об этом
	private void GUI_UpdateBlowButton() {
		if (_LongBlowTimesLeft > 0u) {
			string lamp = string.Empty;
			
			lamp = new string('.', DateTime.Now.Second % 4);
			
			buttonBlow.Text = string.Format("Продувка ({0}){1}", _LongBlowTimesLeft, lamp);
			buttonBlow.ImageKey = "fan_on";
		} else {
			buttonBlow.Text = "Продувка";
			buttonBlow.ImageKey = "fan_off";
		}
	}
	
	// устанавливает состояние графического индикатора
	private void _GUI_ChangePanelState(Panel panel, bool valid, bool state) {
		if (valid) {
			panel.BackColor = state ? Color.FromArgb(143, 0, 0) : Color.Green;
		} else {
			panel.BackColor = Color.DarkGray;
		}
		
		panel.Update();
	}
	
	private void _GUI_ChangeProbePanelState(VacuumDeviceState status) {
		if (_AreFlagsValidForGUI(status)) {
			if (status.CheckGasInside) {
				labelProbeTextMain.Text = "Нет пробы";
			} else if (status.CheckProbe) {
				labelProbeTextMain.Text = "Зажим";
			} else {
				labelProbeTextMain.Text = "Готов";
			}
		} else {
			labelProbeTextMain.Text = "—";
		}
		
		labelProbeTextMain.Update();
	}
	
	private void _GUI_ChangeGeneratorPanelStatus(GeneratorDeviceStatus status) {
		bool haveOverheatingError = status.Overheating1 || status.Overheating2 || status.Overheating3;
		bool haveOverflowError = status.Overflow1 || status.Overflow2;
		
		string textMain = string.Empty;
		
		if (status.NoDriver) {
			textMain = "Нет драйвера";
		} else if (status.NoConnection) {
			textMain = "Нет связи";
		} else if (haveOverheatingError) {
			textMain = "Перегрев";
		} else if (haveOverflowError) {
			textMain = "Перегрузка";
		} else if (status.Blocking) {
			textMain = "Блокировка";
		} else if (status.NoArc) {
			textMain = "Нет дуги";
		} else if (status.TimeoutFlag) {
			textMain = "Таймаут";
		} else if (status.IsWorking) {
			textMain = "Работает";
		} else {
			textMain = "Готов";
		}
		
		labelGeneratorTextMain.Text = textMain;
		labelGeneratorTextMain.Update();
	}
	
	private void _GUI_UpdateRecommendationMessage(VacuumDeviceState status) {
		var tip = _GetRecommendationString(status);
		
		if (status.ControllerState != VacuumDeviceControllerState.Error ||
		    !_AreFlagsValidForGUI(status) || string.IsNullOrEmpty(tip)) {
			labelErrorMessage.Text = string.Empty;
			labelErrorMessage.Visible = false;
		} else {
			labelErrorMessage.Text = ("Рекомендация: ") + (tip);
			labelErrorMessage.Visible = true;
		}
	}
	
	private string _GetRecommendationString(VacuumDeviceState status) {
		if (status.CheckGasInside)
			return "Проверьте наличие пробы и герметичность, после чего запустите продувку";
		if (status.CheckProbe)
			return "Проверьте фиксацию зажимом, после чего запустите продувку";
		if (status.CheckGasEntrance)
			return "Проверьте наличие газа на входе в прибор, после чего запустите продувку";
		if (status.CheckNoGasFlow)
			return "Проверьте наличие потока газа, после чего запустите продувку";
		
		return string.Empty;
	}
	
	private string _GetErrorString(VacuumDeviceState status) {
		if (status.CheckGasInside) return "Нарушена герметичность, либо не установлена проба";
		if (status.CheckProbe) return "Не зафиксирован зажим";
		if (status.CheckGasEntrance) return "Давление аргона на входе регулятора потока";
		if (status.CheckNoGasFlow) return "Нет давления газа";
		return string.Empty;
	}
	
	private string _GetGeneratorErrorString(GeneratorDeviceStatus status) {
		bool haveOverheatingError = status.Overheating1 || status.Overheating2 || status.Overheating3;
		bool haveOverflowError = status.Overflow1 || status.Overflow2;
		
		if (status.NoDriver) {
			return "Не запущен драйвер для управления генератором";
		}
		
		if (status.NoConnection) {
			return "Нет связи с генератором";
		}
		
		if (haveOverheatingError) {
			return "Произошёл перегрев устройства";
		}
		
		if (haveOverflowError) {
			return "Произошла перегрузка устройства";
		}
		
		if (status.Blocking) {
			return "Включена блокировка генератора";
		}
		
		if (status.NoArc) {
			return "Нет дуги генератора";
		}
		
		if (status.TimeoutFlag) {
			return "Произошёл таймаут генератора";
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Обновляет состояние строкового статуса.
	/// </summary>
	private void GUI_UpdateVacuumStatus() {
		// выбираем стандартное подключение для внешнего вида
		VacuumDeviceState status = _VacuumStateCurrent;
		
		if (status.ControllerState == VacuumDeviceControllerState.InSleep) {
			labelStatus.ForeColor = Color.WhiteSmoke;
			labelStatus.BackColor = Color.DarkGray;
			labelStatus.Text = _ExternalName + " находится в состоянии сна";
		} else if (status.ControllerState == VacuumDeviceControllerState.StrongBlow) {
			labelStatus.ForeColor = Color.White;
			labelStatus.BackColor = Color.Orange;
			labelStatus.Text = "Идёт сильная продувка";
		} else if (status.ControllerState == VacuumDeviceControllerState.WaitingForMeasurement)  {
			if (_LongBlowTimesLeft > 0u) {
				labelStatus.ForeColor = Color.White;
				labelStatus.BackColor = Color.Orange;
				labelStatus.Text = "Подготовка к следующей продувке";
			} else {
				// устройство готово, но не готово к использованию?
				string error = _GetErrorString(status);
				if (!string.IsNullOrEmpty(error)) {
					labelStatus.ForeColor = Color.White;
					labelStatus.BackColor = Color.Orange;
					labelStatus.Text = error;
				} else {
					labelStatus.ForeColor = Color.White;
					labelStatus.BackColor = Color.Green;
					labelStatus.Text = _ExternalName + " готов к измерению";
				}
			}
		} else if (status.ControllerState == VacuumDeviceControllerState.Measurement) {
			labelStatus.ForeColor = Color.White;
			labelStatus.BackColor = Color.DarkBlue;
			labelStatus.Text = "Идёт процесс измерения";
		} else if (status.ControllerState == VacuumDeviceControllerState.PumpDown) {
			labelStatus.ForeColor = Color.White;
			labelStatus.BackColor = Color.Orange;
			labelStatus.Text = "Идёт процесс откачки вакуумным насосом";
		} else if (status.ControllerState == VacuumDeviceControllerState.Error) {
			labelStatus.ForeColor = Color.White;
			labelStatus.BackColor = Color.FromArgb(143, 0, 0);
			labelStatus.Text = "Произошла ошибка: " + _GetErrorString(status);
		} else if (status.ControllerState == VacuumDeviceControllerState.Offline) {
			labelStatus.ForeColor = Color.Black;
			labelStatus.BackColor = Color.White;
			labelStatus.Text = "Нет связи с устройством";
		}
		
		labelStatus.Update();
		
		// обновляем графические индикаторы состояния
		var valid = _AreFlagsValidForGUI(status);
		_GUI_ChangePanelState(panelProbe, valid, status.CheckProbe || status.CheckGasInside);
		_GUI_ChangePanelState(panelStreamSpeed, valid, status.CheckGasEntrance || status.CheckNoGasFlow);
		
		// обновляем строку рекомендаций
		_GUI_UpdateRecommendationMessage(status);
		
		// обновляем состояние главной панели прибора
		_GUI_ChangeProbePanelState(status);
		
		// обновляем иконку на панели
		_GUI_UpdatePanelButtonImageAndTooltip();
	}
	
	/// <summary>
	/// Обновляет состояние строкового статуса генератора.
	/// </summary>
	private void GUI_UpdateGeneratorStatus() {
		// выбираем стандартное подключение для внешнего вида
		GeneratorDeviceStatus status = _GeneratorStatusCurrent;
		
		bool haveOverheatingError = status.Overheating1 || status.Overheating2 || status.Overheating3;
		bool haveOverflowError = status.Overflow1 || status.Overflow2;
		
		// обновляем графические индикаторы состояния
		_GUI_ChangePanelState(panelGenerator, true,
		                      status.NoDriver || status.NoConnection || status.Blocking || status.NoArc ||
		                      haveOverheatingError || haveOverflowError);
		
		// обновляем состояние главной панели прибора
		_GUI_ChangeGeneratorPanelStatus(status);
	}
	
	private void _GUI_UpdatePanelButtonImageAndTooltip() {
		AtomIcon newImage = _PanelAtomIcon;
		string newTooltip = null;
		
		switch (_VacuumStateCurrent.ControllerState) {
			case VacuumDeviceControllerState.InSleep:
				newImage = AtomIcon.Gray;
				newTooltip = _ExternalName + " находится в состоянии сна";
				break;
			case VacuumDeviceControllerState.StrongBlow:
				newImage = AtomIcon.Orange;
				newTooltip = "Идёт сильная продувка";
				break;
			case VacuumDeviceControllerState.Measurement:
				newImage = AtomIcon.OK;
				newTooltip = "Идёт процесс измерения";
				break;
			case VacuumDeviceControllerState.PumpDown:
				newImage = AtomIcon.Orange;
				newTooltip = "Идёт процесс откачки вакуумным насосом";
				break;
			case VacuumDeviceControllerState.Offline:
				newImage = AtomIcon.Offline;
				newTooltip = "Нет связи с устройством";
				break;
			case VacuumDeviceControllerState.Error:
				if (_InExposition) {
					newImage = AtomIcon.Gray;
					newTooltip = _ExternalName;
				} else {
					newImage = AtomIcon.Error;
					newTooltip = "Произошла ошибка: " + _GetErrorString(_VacuumStateCurrent);
				}
				break;
			case VacuumDeviceControllerState.WaitingForMeasurement:
				if (_LongBlowTimesLeft > 0u) {
					newImage = AtomIcon.Orange;
					newTooltip = "Подготовка к следующей продувке";
				} else {
					string error = _GetErrorString(_VacuumStateCurrent);
					if (!string.IsNullOrEmpty(error)) {
						newImage = AtomIcon.Error;
						newTooltip = _ExternalName + " не готов к измерению: " + error;
					} else {
						newImage = AtomIcon.OK;
						newTooltip = _ExternalName + " готов к измерению";
					}
				}
				break;
		}
		
		if (_PanelAtomIcon != newImage ||
		    (newTooltip != null && string.Compare(newTooltip, _PanelAtomTooltip) != 0)) {
			// update
			_PanelAtomIcon = newImage;
			_PanelAtomTooltip = newTooltip;
			
			m_pMiddleMan.MAIN_RefreshGUI();
		}
	}
	
	private bool graph_DoubleClickEvent(ZedGraph.ZedGraphControl sender, MouseEventArgs e) {
		_FlowSpeedHelper.AutoMovingScale = true;
		_FlowSpeedHelper.UpdateXScale();
		return false;
	}

	private void graph_ZoomEvent(ZedGraph.ZedGraphControl sender, ZedGraph.ZoomState oldState, ZedGraph.ZoomState newState) {
		// если был произведён Zoom, то автоматическое перемещение явно больше не нужно
		_FlowSpeedHelper.AutoMovingScale = false;
	}
	
	private void graph_SizeChanged(object sender, EventArgs e) {
		// для маленьких графиков скрываем шкалы
		ZedGraphControl graph = sender as ZedGraphControl;
		if (graph == null)
			return;
		
		if (graph.Size.Height < 200 || graph.Size.Width < 300) {
			graph.GraphPane.XAxis.Scale.IsVisible = false;
			graph.GraphPane.YAxis.Scale.IsVisible = false;
			
			graph.GraphPane.Margin.Right = 10.0f;
		} else {
			graph.GraphPane.XAxis.Scale.IsVisible = true;
			graph.GraphPane.YAxis.Scale.IsVisible = true;
			
			graph.GraphPane.Margin.Right = 0.0f;
		}
	}
	
	// принудительная продувка
	private void buttonBlow_Click(object sender, EventArgs e) {
		if (_VacuumDevice == null) {
			return;
		}
		
		_LongBlowTimesLeft++;
		if (_LongBlowTimesLeft == 1u) {
			_RunStrongBlow();
		}
		
		GUI_UpdateBlowButton();
	}
	
	// закрываем плагин
	private void buttonClose_Click(object sender, EventArgs e) {
		m_pMiddleMan.MAIN_StopPlugin(_InternalName);
	}
	
	// отключает опасные кнопки при необходимости
	private void _GUI_SetButtonAccess(bool enabled) {
		buttonBlow.Enabled = enabled;
	}
	
	// массовое обновление прав на доступ к кнопкам
	private void GUI_UpdateButtonAccess() {
		// выбираем состояние доступа
		bool enabled = true;
		
		if (_InExposition) {
			// во время измерения
			enabled = false;
		} else if (_VacuumStateCurrent.ControllerState == VacuumDeviceControllerState.Offline) {
			// нет связи с устройством
			enabled = false;
		}
		
		// записываем состояние доступа в визуальные компоненты
		_GUI_SetButtonAccess(enabled);
	}
	
	// обновляет внешний вид управляющих компонентов для соответствия состоянию
	private void GUI_UpdateAll() {
		if (_VacuumStateCurrent == null || _GeneratorStatusCurrent == null)
			return;
		GUI_UpdateVacuumStatus();
		GUI_UpdateGeneratorStatus();
		GUI_UpdateBlowButton();
		GUI_UpdateButtonAccess();
	}
	
	private string _GenerateConfigurationFromTemplate() {
		// работаем по шаблону
		string ret = _GeneratorXMLTemplate;
		
		int frequency = _FrequencyValues[trackBarFrequency.Value];
		int time = _EnergyTimes[trackBarEnergy.Value];
		int current = _EnergyCurrent[trackBarEnergy.Value];
		
		NumberFormatInfo ninfo = new NumberFormatInfo();
		ninfo.NumberDecimalSeparator = ".";
		ret = ret.Replace("TEMPLATE_FREQUENCY", frequency.ToString(ninfo));
		ret = ret.Replace("TEMPLATE_TIME", time.ToString(ninfo));
		ret = ret.Replace("TEMPLATE_CURRENT", current.ToString(ninfo));
		
		// для установки времени обдува нужно знать текущие параметры, которые используются для запуска
		// что само по себе не очень хорошо, но с другой стороны, менеджер спектров ведь уже знает, что
		// используется именно такая конфигурация генератора
		double flowTime = 0.0;
		double flameTime = 0.0;
		if (!_CalculateGeneratorTiming(out flowTime, out flameTime)) {
			// данные недоступны – значит не сконфигурировано достаточно, значит генератор не включился и
			// прибор не запустился, поэтому устанавливать ничего не нужно
			return null;
		}
		
		ret = ret.Replace("FLOW_TIME", flowTime.ToString("0.0", ninfo));
		ret = ret.Replace("FLAME_TIME", flameTime.ToString("0.0", ninfo));
		return ret;
	}
	
	private void _OnAtomSettingsChanged() {
		// сразу устанавливаем все параметры
		_SetGeneratorConfiguration();
		// и обновляем внешний вид параметров
		_UpdateGeneratorRegimeFromAtom();
	}
	
	private void _UpdateGeneratorRegimeFromAtom() {
	    // обновляем выбранный режим
        if (_Config.GeneratorSettingsMode == 2)
        {
            // откладываем перезапись настроек
            _SuppressEvents_comboBoxGeneratorRegime = true;
            // обновляем состояние
            int? selectedIndex = m_pMiddleMan.Device_GetRegimeIndex(IntPtr.Zero);
            if (selectedIndex != null &&
                selectedIndex.Value >= 0 && selectedIndex.Value < comboBoxGeneratorRegime.Items.Count)
            {
                comboBoxGeneratorRegime.SelectedIndex = selectedIndex.Value;
            }
            else
            {
                comboBoxGeneratorRegime.SelectedIndex = -1;
            }
            // снимаем запрет
            _SuppressEvents_comboBoxGeneratorRegime = false;
        }
	}
	
	private void _SetGeneratorConfiguration() {
		if (_Config.GeneratorSettingsMode == 1) {
			string configuration = _GenerateConfigurationFromTemplate();
			if (!string.IsNullOrEmpty(configuration)) {
				// у нас тут безраздельная власть, настраиваем, что нужно
				_GeneratorDevice.SendConfigurationXML(configuration);
			}
		}
	}
	
	private void _UpdateGeneratorRegimeList(bool allow_set) {
	    int selectedRegimeIndex = comboBoxGeneratorRegime.SelectedIndex;
	    
	    _SuppressEvents_comboBoxGeneratorRegime = true;
	    comboBoxGeneratorRegime.Items.Clear();
	    
	    // текущие настройки (не могут быть определены автоматически)
    	comboBoxGeneratorRegime.Items.Add("0: <Текущие настройки>");
	    
	    int? count = _CountGeneratorRegime();
	    
	    if (count == null)
	    {
	        _SuppressEvents_comboBoxGeneratorRegime = false;
	        
	        if (allow_set)
	            comboBoxGeneratorRegime.SelectedIndex = 0;
	        return;
	    }
	    
	    for (int i = 1; i <= count; i++)
	    {
	        string comment = string.Empty;
            string configuration = _GeneratorDevice.RequestConfigurationXML(i);
            
            if (!string.IsNullOrEmpty(configuration))
            {
                XMLSettingsNet settings = new XMLSettingsNet();
                if (settings.LoadFromString(configuration))
                {
                    comment = settings.GetString("Комментарий");
                }
                settings.Destroy();
                settings = null;
            }
            
            if (string.IsNullOrEmpty(comment))
                comment = "<без названия>";
            
            comboBoxGeneratorRegime.Items.Add(i.ToString() + ": " + comment);
	    }
	    
	    _SuppressEvents_comboBoxGeneratorRegime = false;
	    
	    // восстанавливаем выбор
	    if (allow_set && selectedRegimeIndex >= 0 && selectedRegimeIndex < comboBoxGeneratorRegime.Items.Count)
	    {
	        comboBoxGeneratorRegime.SelectedIndex = selectedRegimeIndex;
	    }
	}
	
	private int? _CountGeneratorRegime() {
		return _GeneratorDevice.CountRegime();
	}
	
	private void comboBoxGeneratorRegime_SelectedIndexChanged(object sender, EventArgs e) {
	    if (_SuppressEvents_comboBoxGeneratorRegime)
	    {
	        // данное сообщение вызвано программно – оно не должно отправляться атому
	        return;
	    }
	    
        int selectedRegime = comboBoxGeneratorRegime.SelectedIndex;
	    if (selectedRegime >= 0)
	    {
	        // отправляем состояние в компонент
	        m_pMiddleMan.Device_SetRegimeIndex(IntPtr.Zero, selectedRegime);
	        // загружаем режим в генератор
	        _GeneratorDevice.LoadRegime(selectedRegime);
	    }
	}
	
	// обновляет графический интерфейс для соответствия конфигурации
	private void _GUI_UpdateGeneratorGUI() {
		// обновляем внешний вид панели
		int frequency = _FrequencyValues[trackBarFrequency.Value];
		labelFrequency.Text = (frequency.ToString() + " Гц");
		
		labelEnergy.Text = (_EnergyNames[trackBarEnergy.Value] + " Вт");
	}
	
	// запускает блокировку на 3 секунды
	private void ResetAndStartLockTimer() {
		timerLock.Enabled = false;
		timerLock.Enabled = true;
	}
	
	private void trackBarEnergy_Scroll(object sender, EventArgs e) {
		// пользователи могут до сих пор озоровать
		ResetAndStartLockTimer();
		
		_GUI_UpdateGeneratorGUI();
		_SetGeneratorConfiguration();
		
		// запоминаем состояние в документе
		_Config.GeneratorEnergyPosition = trackBarEnergy.Value;
		SaveOptionsToCurrentDocument();
	}
	
	private void trackBarFrequency_Scroll(object sender, EventArgs e) {
		// пользователи могут до сих пор озоровать
		ResetAndStartLockTimer();
		
		_GUI_UpdateGeneratorGUI();
		_SetGeneratorConfiguration();
		
		// запоминаем состояние в документе
		_Config.GeneratorFrequencyPosition = trackBarFrequency.Value;
		SaveOptionsToCurrentDocument();
	}
	
	private bool _CalculateGeneratorTiming(out double time1, out double time2) {
		time1 = 0.0;
		time2 = 0.0;
		
		int? speed = m_pMiddleMan.Device_GetExpositionBase(IntPtr.Zero);
		int? delay = m_pMiddleMan.Device_GetDeviceParam(IntPtr.Zero, 1026);
		
		int? point_num = m_pMiddleMan.Device_GetDeviceParam(IntPtr.Zero, 1018);
		int? bh = m_pMiddleMan.Device_GetDeviceParam(IntPtr.Zero, 1019);
		int? n = m_pMiddleMan.Device_GetDeviceParam(IntPtr.Zero, 7);
		int? nh = m_pMiddleMan.Device_GetDeviceParam(IntPtr.Zero, 12);
		
		if (!speed.HasValue || !delay.HasValue ||
		    !point_num.HasValue || !bh.HasValue || !n.HasValue || !nh.HasValue) {
			// инвалид
			return false;
		}
		
		double start_time = (delay == null) ? 0.0 : (delay.Value * speed.Value / 1000000.0);
		double total_time = (point_num.Value + bh.Value + n.Value * nh.Value) * speed.Value / 1000000.0;
		
		time1 = start_time + 1.0;
		time2 = total_time + 1.0;
		return true;
	}

	private void checkBoxGeneratorEnabled_CheckedChanged(object sender, EventArgs e) {
		// обновляем внешний вид
		_GUI_checkBoxGenerator_UpdateIconAndText();
		
		if (_Config.GeneratorSettingsMode == 1)
		{
		    bool enable_modify = checkBoxGeneratorEnabled.Checked;
		    trackBarEnergy.Enabled = enable_modify;
		    trackBarFrequency.Enabled = enable_modify;
		    
		    // устанавливаем таймер
		    ResetAndStartLockTimer();
		}
		else if (_Config.GeneratorSettingsMode == 2)
		{
		    if (checkBoxGeneratorEnabled.Checked)
		    {
		        // возвращаем кнопку в неположение
		        checkBoxGeneratorEnabled.Checked = false;
		        // запускаем окно
		        _GeneratorDevice.EnsureGeneratorWindowRun();
		    }
		}
	}
	
	private void _GUI_checkBoxGenerator_UpdateIconAndText() {
		if (_Config.GeneratorSettingsMode == 1)
		{
		    if (checkBoxGeneratorEnabled.Checked)
		    {
	            checkBoxGeneratorEnabled.ImageKey = "unlock";
		    }
		    else
		    {
	            checkBoxGeneratorEnabled.ImageKey = "lock_edit";
	        }
	        checkBoxGeneratorEnabled.Text = "Изменить";
	    }
	    else if (_Config.GeneratorSettingsMode == 2)
		{
	        checkBoxGeneratorEnabled.Text = "Настроить…";
	        checkBoxGeneratorEnabled.ImageKey = "lightning";
	    }
	}
	
	private void timerLock_Tick(object sender, EventArgs e) {
		// сбрасываем режим
		checkBoxGeneratorEnabled.Checked = false;
	}
	
	private void _OnDocumentChanged() {
		// загрузить настройки из документа
		LoadOptionsFromCurrentDocument();
	}
	
	#endregion
	
	#region Сохранение/загрузка настроек
	
	private bool SaveOptionsToCurrentDocument() {
		bool ret = false;

		MemoryStream ms = new MemoryStream();
		using (BinaryWriter bw = new BinaryWriter(ms, Encoding.Default)) {
			// версия формата
			bw.Write(Config.SPDStorage_FormatVersion);

			// настройки "как запускать генератор"
			bw.Write(_Config.GeneratorSettingsMode);
			bw.Write(_Config.GeneratorEnergyPosition);
			bw.Write(_Config.GeneratorFrequencyPosition);
			
			// помещаем настройки
			byte[] dataSS = ms.ToArray();
			ret = m_pMiddleMan.SERIALIZER_SaveToCurrentDocument(dataSS,
			                                                    GeneratorDevice.
			                                                    ISTORAGE_TAG_SPARKSAMPLING_FILE_OPTIONS);
		}
		
		return ret;
	}
	
	private bool LoadOptionsFromCurrentDocument() {
		byte[] spectrData = null;
		bool loadDocumentOperationResult = m_pMiddleMan.SERIALIZER_LoadFromCurrentDocument(
			ref spectrData, GeneratorDevice.ISTORAGE_TAG_SPARKSAMPLING_FILE_OPTIONS);

		if (spectrData == null || spectrData.Length == 0) {
			return false;
		}

		// готовимся к чтению
		BinaryReader reader = new BinaryReader(new MemoryStream(spectrData), Encoding.Default);

		// загружаем только то, что совместимо с текущими настройками,
		// это, в частности, означает, что нельзя смешивать настройки генератора и режимов в одном файле
		if (reader.ReadInt32() == Config.SPDStorage_FormatVersion
		    && reader.ReadInt32() == _Config.GeneratorSettingsMode) {
			_Config.GeneratorEnergyPosition = reader.ReadInt32();
			_Config.GeneratorFrequencyPosition = reader.ReadInt32();
			
			OnConfigChanged();
		}
		
		return loadDocumentOperationResult;
	}
	
	#endregion
	
	#region ZedGraph
	
	private void graphStreamSpeed_ScrollDoneEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState) {
		GraphScrollProgressEvent(_FlowSpeedHelper);
	}
	
	private void graphStreamSpeed_ScrollEvent(object sender, ScrollEventArgs e) {
		GraphScrollProgressEvent(_FlowSpeedHelper);
	}
	
	private void GraphScrollProgressEvent(DetectorVisualizationHelper caller) {
		// если был произведён таскание ползунком, то автоматическое перемещение явно больше не нужно
		caller.AutoMovingScale = false;
		
		// разрешить автопрокрутку, если сделали почти в конец Х (крайний рисунок показан)
		if (caller.XAutoMin != null) {
			if (caller.Graph.GraphPane.XAxis.Scale.Max >= new XDate(caller.XAutoMin.Value + TimeSpan.FromTicks((long) (caller.XTimeSpan.Ticks * 0.9)))) {
				caller.AutoMovingScale = true;
			}
		}
	}
	#endregion

	private void buttonPutToSleep_Click(object sender, EventArgs e) {
		if (_VacuumDevice == null) {
			// устройство недоступно, отправлять не нужно, так как обязательно появится сообщение об ошибке
			return;
		}
		
		_PutToSleep();
	}
	
	private void _PutToSleep() {
		try {
			_VacuumDevice.PutToSleep();
		} catch (Exception err) {
			MessageBox.Show(err.Message);
		}
	}
}
}
