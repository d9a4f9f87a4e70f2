/*
 * Drives a sample stage from a live camera view and fires host measurements at points of a path
 * the user draws on the video. The top check boxes pick a mode (dots, polyline or zone grid), and
 * mouse clicks on the video are mapped through the shared calibration into trajectory units and
 * collected in m_Trajectory. Starting a run hands m_Trajectory to a TrajectoryRunner. Its step
 * event arms timerFireDelay, whose tick takes optional snapshots, asks the host to measure, stores
 * the pictures, and then advances or ends the run. m_pProgramState decides which controls are
 * shown and how clicks are read, and most state changes end in UpdateAll, which also rebuilds the
 * overlay bitmap drawn over the video. Settings are loaded in ATOM_FormFirstTimeCreate, edited
 * through the options dialog and the numeric fields, and written back on apply and on unload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Windows.Threading;
using DirectShowLib;
using HardwareDevices;

namespace LaserControlGUI
{
    /// <summary>
    /// The constructor only builds controls and two empty trajectories. The config, stage devices,
    /// runner and camera are created in ATOM_FormFirstTimeCreate, so handlers that read m_pConfig,
    /// m_Support or m_TrajectoryRunner depend on that call having run first.
    /// </summary>
    public class MainUserControl : AtomPluginNet.AtomPluginNetBaseClass
    {
        /// <summary>
        /// Gateway to the host, set in ATOM_SetMiddleMan. It is used to start measurements, add
        /// spectrum rows and probes, read and restore the automation setting, and store pictures.
        /// Only SavePictureToSpectrumSPD tests it for null before use.
        /// </summary>
        private AtomNET.MiddleMan m_pMiddleMan;
        
        // COM-порт устройства перемещения пробы
        protected HardwareDevices.SupportDevice m_Support;
        
        // COM-порт устройства фокусировки
        protected HardwareDevices.SupportDevice m_SupportFocus;
        
        // Файл опций
        protected static readonly string FILE_OPTIONS_XML = "ini\\NET_LaserControl.xml";
        
        // Параметры программы
        protected Config m_pConfig;
        
        // Мышь захвачена курсором на области видео
        protected bool bMouseCapturedOnVideo = false;
        
        // Предыдущее движение курсора при захвате области видео, команда "шаг нулевой"
        protected int m_iPrevDirection_Move_X = 0;
        /// <summary>
        /// Both previous-direction fields hold -1, 0 or 1 as produced by GetMovementDirection.
        /// MoveSupportMouseCaptured sends a Move for an axis only when its new direction differs
        /// from the stored one, and Support_Stop resets both to 0 so the next drag starts from
        /// scratch.
        /// </summary>
        protected int m_iPrevDirection_Move_Y = 0;
        
        /// <summary>
        /// Its OnThreadException handler is attached to Application.ThreadException in the
        /// constructor, so exceptions left unhandled on UI threads are routed to it.
        /// </summary>
        protected global::Stuff.MyExceptionManager m_MyExceptionManager = new global::Stuff.MyExceptionManager();
        
        // Общее состояние программы
        protected ProgramState m_pProgramState = new ProgramState();
        
        // Рамка для зоны облучения
        protected TrajectoryZone m_TrajectoryZone;
        
        // Количество точек обстрела по ширине и высоте зоны
        protected System.Drawing.Size m_ZoneFireplacesCount = new System.Drawing.Size(0, 0);
        
        // Трактория для облучения пробы: либо задается пользователем, либо рассчитывается из m_TrajectoryZone
        protected Trajectory m_Trajectory;

        // Трактория для простого перемещения в точку
        protected Trajectory m_TrajectorySimpleMove;

        // Обработчик точек траектории
        protected TrajectoryRunner m_TrajectoryRunner;

        // Имя сохраняемого в Атомных данных объекта Проба
        protected string m_ProbeNameForSave = string.Empty;

        // Локальный идентификатор сохраняемого объекта Проба в Атомных данных
        protected int m_ProbeIDForSave = -1;

        //
        // Сохранение снимков
        //
        
        // Пришло значение спектра, все снимки можно сохранить
        protected bool m_bMeasurementWasRecievedFlag = false; 
        
        // Сохраненные снимки, обновляется каждый раз перед выстрелом у пробы
        protected Bitmap imgSnapshotProbe = null;

        // Сохраненные снимки, обновляется каждый раз перед выстрелом у пробы (с графикой поверх изображения камеры)
        protected Bitmap imgSnapshotProbeWithGUI = null;

        // Снимок после автоматического обстрела
        protected Bitmap imgSnapshotProbeAfterTrajectory = null;

        // Снимок перед измерением (выстрелом)
        protected Bitmap imgSnapshotBeforeFire = null;

        // Снимок после измерения (выстрела)
        protected Bitmap imgSnapshotAfterFire = null;
        
        // Настройки Атома для автомата
        protected int m_AtomAutomationMode = -1;

        // Съемка вызвана пользователем 
        protected bool m_ManualMoving = false;

        // Количество снимков в одном объекте Проба для поиска в хранилище
        public readonly int StorageMinimumLevel_Probe = 10;

        // Количество снимков в одном объекте "Текущее хранилище", расположенном не в пробе
        public readonly int StorageMinimumLevel_Parallel = 1000;

#region Windows Form Designer generated code
        /// <summary>
        /// Container that owns the image lists, tooltips and timer created in InitializeComponent;
        /// Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Icons for the toolbar buttons and mode check boxes, looked up by the key names set in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ImageList PanelImageList;
        /// <summary>
        /// Shows the stage position as text from GUI_UpdateSupportPosition; clicking it refreshes
        /// the text from the device.
        /// </summary>
        private System.Windows.Forms.Label labelRealPosition;
        /// <summary>
        /// Shows the camera frame resolution, written by OnResolutionChanged and cleared when no
        /// camera is open.
        /// </summary>
        private System.Windows.Forms.Label labelPixelPosition;
        private System.Windows.Forms.TableLayoutPanel tableBottom;
        /// <summary>
        /// Shows the stage device's State text, written in GUI_UpdateSupportPosition and refreshed
        /// on click.
        /// </summary>
        private System.Windows.Forms.Label labelImageScale;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        /// <summary>
        /// The four move buttons share buttonMove_MouseDown and buttonMove_MouseCaptureChanged. A
        /// button's Tag is set on press and cleared on release, which marks the press that started
        /// a move.
        /// </summary>
        private System.Windows.Forms.Button buttonMoveUp;
        private System.Windows.Forms.Button buttonMoveDown;
        private System.Windows.Forms.Button buttonSaveImage;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Windows.Forms.Button buttonExportImage;
        private System.Windows.Forms.Button buttonMoveRight;
        private System.Windows.Forms.Button buttonImageToClipboard;
        private System.Windows.Forms.Button buttonMoveLeft;
        /// <summary>
        /// Hosts the camera view and, over it, the focus panel, the setting panels and the start,
        /// stop and cancel buttons that GUI_UpdateStuff shows or hides per state.
        /// </summary>
        private System.Windows.Forms.Panel panelVideo;
        private System.Windows.Forms.CheckBox checkBoxZone;
        private System.Windows.Forms.CheckBox checkBoxTrajectory;
        /// <summary>
        /// Light toggle, handled on Click rather than CheckedChanged, so setting Checked from code
        /// does not switch the light.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxLight;
        private System.Windows.Forms.Button buttonOptions;
        private System.Windows.Forms.Button buttonStopTrajectory;
        /// <summary>
        /// Crosshair toggle; its Click handler copies Checked into
        /// m_pConfig.m_FirePositionShowCrosshair, which Draw_GenerateColorKeyBitmap reads.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxCrosshair;
        private System.Windows.Forms.CheckBox checkBoxDots;
        private System.Windows.Forms.Panel panelFireSpanZone;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Zone grid spacing along X in trajectory units; its value is copied into
        /// m_pConfig.m_FireSpansZone.x only while the program is in zone mode.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericZoneSpanX;
        /// <summary>
        /// Zone grid spacing along Y, copied into m_pConfig.m_FireSpansZone.y only in zone mode.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericZoneSpanY;
        /// <summary>
        /// Starts a run; it is visible only in firing modes while the runner is idle, and enabled
        /// only when m_Trajectory has points.
        /// </summary>
        private System.Windows.Forms.Button buttonStartTrajectory;
        private System.Windows.Forms.Panel panelFireSpanTrajectory;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Largest allowed gap between neighbouring polyline points; cameraControl_MouseDown uses
        /// it to insert intermediate points.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericTrajectorySpan;
        /// <summary>
        /// Second tooltip object, used by ToolTipMessage for short confirmations such as the
        /// clipboard message.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipMessageBox;
        /// <summary>
        /// Leaves the current firing mode for Main without running the path.
        /// </summary>
        private System.Windows.Forms.Button buttonCancelTrajectory;
        /// <summary>
        /// One-shot pacing timer between a finished stage step and the shot. FireTimerSet restarts
        /// it with the configured delay, and its Tick fires at most one measurement.
        /// </summary>
        private System.Windows.Forms.Timer timerFireDelay;
        private System.Windows.Forms.Panel panelFireDelay;
        /// <summary>
        /// Delay in seconds before each shot; FireTimerSet multiplies it by 1000 to get the timer
        /// interval.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numTrajectoryDelay;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Arrow and focus icons used by the move and focus buttons.
        /// </summary>
        private System.Windows.Forms.ImageList imageListMoveIndicator;
        /// <summary>
        /// Video surface. Its Resolution is the camera frame size used by every image/trajectory
        /// conversion, its Size is handed to the calibration as the frame size, and its
        /// OutputVideoSize sets the overlay size.
        /// </summary>
        private Camera_NET.CameraControl cameraControl;
        private System.Windows.Forms.Panel panelFocus;
        private System.Windows.Forms.TableLayoutPanel tableFocus;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The two focus buttons drive m_SupportFocus; their panel is visible only when a focus
        /// device connected.
        /// </summary>
        private System.Windows.Forms.Button buttonFocusUp;
        private System.Windows.Forms.Button buttonFocusDown;
        private TableLayoutPanel tableTop;
        private TableLayoutPanel tableRight;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the stage devices are closed in
            // ATOM_PluginUnload.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Base disposal runs in both paths, so the control's own resources are released
            // whether or not disposing is true.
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
            this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
            this.labelRealPosition = new System.Windows.Forms.Label();
            this.labelPixelPosition = new System.Windows.Forms.Label();
            this.tableBottom = new System.Windows.Forms.TableLayoutPanel();
            this.labelImageScale = new System.Windows.Forms.Label();
            this.checkBoxZone = new System.Windows.Forms.CheckBox();
            this.checkBoxDots = new System.Windows.Forms.CheckBox();
            this.checkBoxTrajectory = new System.Windows.Forms.CheckBox();
            this.checkBoxCrosshair = new System.Windows.Forms.CheckBox();
            this.checkBoxLight = new System.Windows.Forms.CheckBox();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.imageListMoveIndicator = new System.Windows.Forms.ImageList(this.components);
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.buttonSaveImage = new System.Windows.Forms.Button();
            this.buttonExportImage = new System.Windows.Forms.Button();
            this.buttonMoveRight = new System.Windows.Forms.Button();
            this.buttonImageToClipboard = new System.Windows.Forms.Button();
            this.buttonMoveLeft = new System.Windows.Forms.Button();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelVideo = new System.Windows.Forms.Panel();
            this.panelFocus = new System.Windows.Forms.Panel();
            this.tableFocus = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonFocusUp = new System.Windows.Forms.Button();
            this.buttonFocusDown = new System.Windows.Forms.Button();
            this.panelFireDelay = new System.Windows.Forms.Panel();
            this.numTrajectoryDelay = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panelFireSpanTrajectory = new System.Windows.Forms.Panel();
            this.numericTrajectorySpan = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelFireSpanZone = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numericZoneSpanX = new System.Windows.Forms.NumericUpDown();
            this.numericZoneSpanY = new System.Windows.Forms.NumericUpDown();
            this.buttonCancelTrajectory = new System.Windows.Forms.Button();
            this.buttonStartTrajectory = new System.Windows.Forms.Button();
            this.buttonStopTrajectory = new System.Windows.Forms.Button();
            this.cameraControl = new Camera_NET.CameraControl();
            this.tableTop = new System.Windows.Forms.TableLayoutPanel();
            this.tableRight = new System.Windows.Forms.TableLayoutPanel();
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipMessageBox = new System.Windows.Forms.ToolTip(this.components);
            this.timerFireDelay = new System.Windows.Forms.Timer(this.components);
            this.tableBottom.SuspendLayout();
            this.tableMain.SuspendLayout();
            this.panelVideo.SuspendLayout();
            this.panelFocus.SuspendLayout();
            this.tableFocus.SuspendLayout();
            this.panelFireDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTrajectoryDelay)).BeginInit();
            this.panelFireSpanTrajectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrajectorySpan)).BeginInit();
            this.panelFireSpanZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanY)).BeginInit();
            this.tableTop.SuspendLayout();
            this.tableRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelImageList
            // 
            this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
            this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PanelImageList.Images.SetKeyName(0, "options");
            this.PanelImageList.Images.SetKeyName(1, "save");
            this.PanelImageList.Images.SetKeyName(2, "start");
            this.PanelImageList.Images.SetKeyName(3, "image_to_clipboard");
            this.PanelImageList.Images.SetKeyName(4, "image_to_file");
            this.PanelImageList.Images.SetKeyName(5, "image_to_spe");
            this.PanelImageList.Images.SetKeyName(6, "stop");
            this.PanelImageList.Images.SetKeyName(7, "dots");
            this.PanelImageList.Images.SetKeyName(8, "lines");
            this.PanelImageList.Images.SetKeyName(9, "zone");
            this.PanelImageList.Images.SetKeyName(10, "laser");
            this.PanelImageList.Images.SetKeyName(11, "crosshair");
            this.PanelImageList.Images.SetKeyName(12, "cancel");
            // 
            // labelRealPosition
            // 
            resources.ApplyResources(this.labelRealPosition, "labelRealPosition");
            this.labelRealPosition.Name = "labelRealPosition";
            this.labelRealPosition.Click += new System.EventHandler(this.labelRealPosition_Click);
            // 
            // labelPixelPosition
            // 
            resources.ApplyResources(this.labelPixelPosition, "labelPixelPosition");
            this.labelPixelPosition.Name = "labelPixelPosition";
            // 
            // tableBottom
            // 
            resources.ApplyResources(this.tableBottom, "tableBottom");
            this.tableMain.SetColumnSpan(this.tableBottom, 2);
            this.tableBottom.Controls.Add(this.labelRealPosition, 0, 0);
            this.tableBottom.Controls.Add(this.labelPixelPosition, 0, 0);
            this.tableBottom.Controls.Add(this.labelImageScale, 3, 0);
            this.tableBottom.Name = "tableBottom";
            // 
            // labelImageScale
            // 
            resources.ApplyResources(this.labelImageScale, "labelImageScale");
            this.labelImageScale.Name = "labelImageScale";
            this.labelImageScale.Click += new System.EventHandler(this.labelImageScale_Click);
            // 
            // checkBoxZone
            // 
            resources.ApplyResources(this.checkBoxZone, "checkBoxZone");
            this.checkBoxZone.ImageList = this.PanelImageList;
            this.checkBoxZone.Name = "checkBoxZone";
            this.MainToolTip.SetToolTip(this.checkBoxZone, resources.GetString("checkBoxZone.ToolTip"));
            this.checkBoxZone.UseVisualStyleBackColor = true;
            this.checkBoxZone.CheckedChanged += new System.EventHandler(this.checkBoxZone_CheckedChanged);
            // 
            // checkBoxDots
            // 
            resources.ApplyResources(this.checkBoxDots, "checkBoxDots");
            this.checkBoxDots.ImageList = this.PanelImageList;
            this.checkBoxDots.Name = "checkBoxDots";
            this.MainToolTip.SetToolTip(this.checkBoxDots, resources.GetString("checkBoxDots.ToolTip"));
            this.checkBoxDots.UseVisualStyleBackColor = true;
            this.checkBoxDots.CheckedChanged += new System.EventHandler(this.checkBoxDots_CheckedChanged);
            // 
            // checkBoxTrajectory
            // 
            resources.ApplyResources(this.checkBoxTrajectory, "checkBoxTrajectory");
            this.checkBoxTrajectory.ImageList = this.PanelImageList;
            this.checkBoxTrajectory.Name = "checkBoxTrajectory";
            this.MainToolTip.SetToolTip(this.checkBoxTrajectory, resources.GetString("checkBoxTrajectory.ToolTip"));
            this.checkBoxTrajectory.UseVisualStyleBackColor = true;
            this.checkBoxTrajectory.CheckedChanged += new System.EventHandler(this.checkBoxTrajectory_CheckedChanged);
            // 
            // checkBoxCrosshair
            // 
            resources.ApplyResources(this.checkBoxCrosshair, "checkBoxCrosshair");
            this.checkBoxCrosshair.Checked = true;
            this.checkBoxCrosshair.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCrosshair.ImageList = this.PanelImageList;
            this.checkBoxCrosshair.Name = "checkBoxCrosshair";
            this.MainToolTip.SetToolTip(this.checkBoxCrosshair, resources.GetString("checkBoxCrosshair.ToolTip"));
            this.checkBoxCrosshair.UseVisualStyleBackColor = true;
            this.checkBoxCrosshair.Click += new System.EventHandler(this.checkBoxCrosshair_Click);
            // 
            // checkBoxLight
            // 
            resources.ApplyResources(this.checkBoxLight, "checkBoxLight");
            this.checkBoxLight.ImageList = this.PanelImageList;
            this.checkBoxLight.Name = "checkBoxLight";
            this.MainToolTip.SetToolTip(this.checkBoxLight, resources.GetString("checkBoxLight.ToolTip"));
            this.checkBoxLight.UseVisualStyleBackColor = true;
            this.checkBoxLight.Click += new System.EventHandler(this.checkBoxLight_Click);
            // 
            // buttonOptions
            // 
            resources.ApplyResources(this.buttonOptions, "buttonOptions");
            this.buttonOptions.ImageList = this.PanelImageList;
            this.buttonOptions.Name = "buttonOptions";
            this.MainToolTip.SetToolTip(this.buttonOptions, resources.GetString("buttonOptions.ToolTip"));
            this.buttonOptions.UseVisualStyleBackColor = true;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // buttonMoveUp
            // 
            resources.ApplyResources(this.buttonMoveUp, "buttonMoveUp");
            this.buttonMoveUp.ImageList = this.imageListMoveIndicator;
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.MouseCaptureChanged += new System.EventHandler(this.buttonMove_MouseCaptureChanged);
            this.buttonMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMove_MouseDown);
            // 
            // imageListMoveIndicator
            // 
            this.imageListMoveIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMoveIndicator.ImageStream")));
            this.imageListMoveIndicator.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMoveIndicator.Images.SetKeyName(0, "down");
            this.imageListMoveIndicator.Images.SetKeyName(1, "left");
            this.imageListMoveIndicator.Images.SetKeyName(2, "right");
            this.imageListMoveIndicator.Images.SetKeyName(3, "up");
            this.imageListMoveIndicator.Images.SetKeyName(4, "down_gray");
            this.imageListMoveIndicator.Images.SetKeyName(5, "left_gray");
            this.imageListMoveIndicator.Images.SetKeyName(6, "right_gray");
            this.imageListMoveIndicator.Images.SetKeyName(7, "up_gray");
            this.imageListMoveIndicator.Images.SetKeyName(8, "focus_up");
            this.imageListMoveIndicator.Images.SetKeyName(9, "focus_down");
            // 
            // buttonMoveDown
            // 
            resources.ApplyResources(this.buttonMoveDown, "buttonMoveDown");
            this.buttonMoveDown.ImageList = this.imageListMoveIndicator;
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.MouseCaptureChanged += new System.EventHandler(this.buttonMove_MouseCaptureChanged);
            this.buttonMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMove_MouseDown);
            // 
            // buttonSaveImage
            // 
            resources.ApplyResources(this.buttonSaveImage, "buttonSaveImage");
            this.buttonSaveImage.ImageList = this.PanelImageList;
            this.buttonSaveImage.Name = "buttonSaveImage";
            this.MainToolTip.SetToolTip(this.buttonSaveImage, resources.GetString("buttonSaveImage.ToolTip"));
            this.buttonSaveImage.UseVisualStyleBackColor = true;
            // 
            // buttonExportImage
            // 
            resources.ApplyResources(this.buttonExportImage, "buttonExportImage");
            this.buttonExportImage.ImageList = this.PanelImageList;
            this.buttonExportImage.Name = "buttonExportImage";
            this.MainToolTip.SetToolTip(this.buttonExportImage, resources.GetString("buttonExportImage.ToolTip"));
            this.buttonExportImage.UseVisualStyleBackColor = true;
            // 
            // buttonMoveRight
            // 
            resources.ApplyResources(this.buttonMoveRight, "buttonMoveRight");
            this.buttonMoveRight.ImageList = this.imageListMoveIndicator;
            this.buttonMoveRight.Name = "buttonMoveRight";
            this.buttonMoveRight.UseVisualStyleBackColor = true;
            this.buttonMoveRight.MouseCaptureChanged += new System.EventHandler(this.buttonMove_MouseCaptureChanged);
            this.buttonMoveRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMove_MouseDown);
            // 
            // buttonImageToClipboard
            // 
            resources.ApplyResources(this.buttonImageToClipboard, "buttonImageToClipboard");
            this.buttonImageToClipboard.ImageList = this.PanelImageList;
            this.buttonImageToClipboard.Name = "buttonImageToClipboard";
            this.MainToolTip.SetToolTip(this.buttonImageToClipboard, resources.GetString("buttonImageToClipboard.ToolTip"));
            this.buttonImageToClipboard.UseVisualStyleBackColor = true;
            this.buttonImageToClipboard.Click += new System.EventHandler(this.buttonImageToClipboard_Click);
            // 
            // buttonMoveLeft
            // 
            resources.ApplyResources(this.buttonMoveLeft, "buttonMoveLeft");
            this.buttonMoveLeft.ImageList = this.imageListMoveIndicator;
            this.buttonMoveLeft.Name = "buttonMoveLeft";
            this.MainToolTip.SetToolTip(this.buttonMoveLeft, resources.GetString("buttonMoveLeft.ToolTip"));
            this.buttonMoveLeft.UseVisualStyleBackColor = true;
            this.buttonMoveLeft.MouseCaptureChanged += new System.EventHandler(this.buttonMove_MouseCaptureChanged);
            this.buttonMoveLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMove_MouseDown);
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.tableBottom, 0, 2);
            this.tableMain.Controls.Add(this.panelVideo, 0, 1);
            this.tableMain.Controls.Add(this.tableTop, 0, 0);
            this.tableMain.Controls.Add(this.tableRight, 1, 1);
            this.tableMain.Name = "tableMain";
            // 
            // panelVideo
            // 
            resources.ApplyResources(this.panelVideo, "panelVideo");
            this.panelVideo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelVideo.Controls.Add(this.panelFocus);
            this.panelVideo.Controls.Add(this.panelFireDelay);
            this.panelVideo.Controls.Add(this.panelFireSpanTrajectory);
            this.panelVideo.Controls.Add(this.panelFireSpanZone);
            this.panelVideo.Controls.Add(this.buttonCancelTrajectory);
            this.panelVideo.Controls.Add(this.buttonStartTrajectory);
            this.panelVideo.Controls.Add(this.buttonStopTrajectory);
            this.panelVideo.Controls.Add(this.cameraControl);
            this.panelVideo.Name = "panelVideo";
            // 
            // panelFocus
            // 
            resources.ApplyResources(this.panelFocus, "panelFocus");
            this.panelFocus.Controls.Add(this.tableFocus);
            this.panelFocus.Name = "panelFocus";
            // 
            // tableFocus
            // 
            resources.ApplyResources(this.tableFocus, "tableFocus");
            this.tableFocus.Controls.Add(this.label4, 0, 0);
            this.tableFocus.Controls.Add(this.buttonFocusUp, 1, 0);
            this.tableFocus.Controls.Add(this.buttonFocusDown, 2, 0);
            this.tableFocus.Name = "tableFocus";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // buttonFocusUp
            // 
            resources.ApplyResources(this.buttonFocusUp, "buttonFocusUp");
            this.buttonFocusUp.ImageList = this.imageListMoveIndicator;
            this.buttonFocusUp.Name = "buttonFocusUp";
            this.buttonFocusUp.UseVisualStyleBackColor = true;
            this.buttonFocusUp.MouseCaptureChanged += new System.EventHandler(this.buttonFocus_MouseCaptureChanged);
            this.buttonFocusUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonFocus_MouseDown);
            // 
            // buttonFocusDown
            // 
            resources.ApplyResources(this.buttonFocusDown, "buttonFocusDown");
            this.buttonFocusDown.ImageList = this.imageListMoveIndicator;
            this.buttonFocusDown.Name = "buttonFocusDown";
            this.buttonFocusDown.UseVisualStyleBackColor = true;
            this.buttonFocusDown.MouseCaptureChanged += new System.EventHandler(this.buttonFocus_MouseCaptureChanged);
            this.buttonFocusDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonFocus_MouseDown);
            // 
            // panelFireDelay
            // 
            resources.ApplyResources(this.panelFireDelay, "panelFireDelay");
            this.panelFireDelay.Controls.Add(this.numTrajectoryDelay);
            this.panelFireDelay.Controls.Add(this.label7);
            this.panelFireDelay.Controls.Add(this.label11);
            this.panelFireDelay.Name = "panelFireDelay";
            // 
            // numTrajectoryDelay
            // 
            resources.ApplyResources(this.numTrajectoryDelay, "numTrajectoryDelay");
            this.numTrajectoryDelay.DecimalPlaces = 2;
            this.numTrajectoryDelay.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numTrajectoryDelay.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numTrajectoryDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numTrajectoryDelay.Name = "numTrajectoryDelay";
            this.MainToolTip.SetToolTip(this.numTrajectoryDelay, resources.GetString("numTrajectoryDelay.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.numTrajectoryDelay, resources.GetString("numTrajectoryDelay.ToolTip1"));
            this.numTrajectoryDelay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTrajectoryDelay.ValueChanged += new System.EventHandler(this.numTrajectoryDelay_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // panelFireSpanTrajectory
            // 
            resources.ApplyResources(this.panelFireSpanTrajectory, "panelFireSpanTrajectory");
            this.panelFireSpanTrajectory.Controls.Add(this.numericTrajectorySpan);
            this.panelFireSpanTrajectory.Controls.Add(this.label6);
            this.panelFireSpanTrajectory.Controls.Add(this.label8);
            this.panelFireSpanTrajectory.Name = "panelFireSpanTrajectory";
            // 
            // numericTrajectorySpan
            // 
            resources.ApplyResources(this.numericTrajectorySpan, "numericTrajectorySpan");
            this.numericTrajectorySpan.DecimalPlaces = 2;
            this.numericTrajectorySpan.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericTrajectorySpan.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericTrajectorySpan.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericTrajectorySpan.Name = "numericTrajectorySpan";
            this.MainToolTip.SetToolTip(this.numericTrajectorySpan, resources.GetString("numericTrajectorySpan.ToolTip"));
            this.toolTipMessageBox.SetToolTip(this.numericTrajectorySpan, resources.GetString("numericTrajectorySpan.ToolTip1"));
            this.numericTrajectorySpan.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericTrajectorySpan.ValueChanged += new System.EventHandler(this.numericTrajectorySpan_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // panelFireSpanZone
            // 
            resources.ApplyResources(this.panelFireSpanZone, "panelFireSpanZone");
            this.panelFireSpanZone.Controls.Add(this.label3);
            this.panelFireSpanZone.Controls.Add(this.label2);
            this.panelFireSpanZone.Controls.Add(this.label1);
            this.panelFireSpanZone.Controls.Add(this.label10);
            this.panelFireSpanZone.Controls.Add(this.label9);
            this.panelFireSpanZone.Controls.Add(this.numericZoneSpanX);
            this.panelFireSpanZone.Controls.Add(this.numericZoneSpanY);
            this.panelFireSpanZone.Name = "panelFireSpanZone";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numericZoneSpanX
            // 
            this.numericZoneSpanX.DecimalPlaces = 2;
            this.numericZoneSpanX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericZoneSpanX, "numericZoneSpanX");
            this.numericZoneSpanX.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericZoneSpanX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericZoneSpanX.Name = "numericZoneSpanX";
            this.numericZoneSpanX.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericZoneSpanX.ValueChanged += new System.EventHandler(this.numericZoneSpanX_ValueChanged);
            // 
            // numericZoneSpanY
            // 
            this.numericZoneSpanY.DecimalPlaces = 2;
            this.numericZoneSpanY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericZoneSpanY, "numericZoneSpanY");
            this.numericZoneSpanY.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericZoneSpanY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericZoneSpanY.Name = "numericZoneSpanY";
            this.numericZoneSpanY.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericZoneSpanY.ValueChanged += new System.EventHandler(this.numericZoneSpanY_ValueChanged);
            // 
            // buttonCancelTrajectory
            // 
            resources.ApplyResources(this.buttonCancelTrajectory, "buttonCancelTrajectory");
            this.buttonCancelTrajectory.ImageList = this.PanelImageList;
            this.buttonCancelTrajectory.Name = "buttonCancelTrajectory";
            this.MainToolTip.SetToolTip(this.buttonCancelTrajectory, resources.GetString("buttonCancelTrajectory.ToolTip"));
            this.buttonCancelTrajectory.UseVisualStyleBackColor = true;
            this.buttonCancelTrajectory.Click += new System.EventHandler(this.buttonCancelTrajectory_Click);
            // 
            // buttonStartTrajectory
            // 
            resources.ApplyResources(this.buttonStartTrajectory, "buttonStartTrajectory");
            this.buttonStartTrajectory.ImageList = this.PanelImageList;
            this.buttonStartTrajectory.Name = "buttonStartTrajectory";
            this.MainToolTip.SetToolTip(this.buttonStartTrajectory, resources.GetString("buttonStartTrajectory.ToolTip"));
            this.buttonStartTrajectory.UseVisualStyleBackColor = true;
            this.buttonStartTrajectory.Click += new System.EventHandler(this.buttonStartTrajectory_Click);
            // 
            // buttonStopTrajectory
            // 
            resources.ApplyResources(this.buttonStopTrajectory, "buttonStopTrajectory");
            this.buttonStopTrajectory.ImageList = this.PanelImageList;
            this.buttonStopTrajectory.Name = "buttonStopTrajectory";
            this.buttonStopTrajectory.UseVisualStyleBackColor = true;
            this.buttonStopTrajectory.Click += new System.EventHandler(this.buttonStopTrajectory_Click);
            // 
            // cameraControl
            // 
            this.cameraControl.BackColor = System.Drawing.Color.DimGray;
            this.cameraControl.DirectShowLogFilepath = "";
            resources.ApplyResources(this.cameraControl, "cameraControl");
            this.cameraControl.Name = "cameraControl";
            this.cameraControl.SizeChanged += new System.EventHandler(this.cameraControl_SizeChanged);
            this.cameraControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cameraControl_MouseDoubleClick);
            this.cameraControl.MouseCaptureChanged += new System.EventHandler(this.cameraControl_MouseCaptureChanged);
            this.cameraControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cameraControl_MouseDown);
            this.cameraControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cameraControl_MouseMove);
            // 
            // tableTop
            // 
            resources.ApplyResources(this.tableTop, "tableTop");
            this.tableMain.SetColumnSpan(this.tableTop, 2);
            this.tableTop.Controls.Add(this.checkBoxDots, 4, 0);
            this.tableTop.Controls.Add(this.checkBoxZone, 6, 0);
            this.tableTop.Controls.Add(this.checkBoxTrajectory, 5, 0);
            this.tableTop.Controls.Add(this.buttonOptions, 0, 0);
            this.tableTop.Controls.Add(this.checkBoxLight, 1, 0);
            this.tableTop.Controls.Add(this.checkBoxCrosshair, 2, 0);
            this.tableTop.Name = "tableTop";
            // 
            // tableRight
            // 
            resources.ApplyResources(this.tableRight, "tableRight");
            this.tableRight.Controls.Add(this.buttonExportImage, 0, 7);
            this.tableRight.Controls.Add(this.buttonSaveImage, 0, 6);
            this.tableRight.Controls.Add(this.buttonMoveDown, 0, 1);
            this.tableRight.Controls.Add(this.buttonMoveUp, 0, 0);
            this.tableRight.Controls.Add(this.buttonImageToClipboard, 0, 5);
            this.tableRight.Controls.Add(this.buttonMoveRight, 0, 3);
            this.tableRight.Controls.Add(this.buttonMoveLeft, 0, 2);
            this.tableRight.Name = "tableRight";
            // 
            // timerFireDelay
            // 
            this.timerFireDelay.Interval = 1000;
            this.timerFireDelay.Tick += new System.EventHandler(this.timerFireDelay_Tick);
            // 
            // MainUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.MinimumSize = new System.Drawing.Size(610, 512);
            this.Name = "MainUserControl";
            this.tableBottom.ResumeLayout(false);
            this.tableBottom.PerformLayout();
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.panelVideo.ResumeLayout(false);
            this.panelFocus.ResumeLayout(false);
            this.tableFocus.ResumeLayout(false);
            this.tableFocus.PerformLayout();
            this.panelFireDelay.ResumeLayout(false);
            this.panelFireDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTrajectoryDelay)).EndInit();
            this.panelFireSpanTrajectory.ResumeLayout(false);
            this.panelFireSpanTrajectory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrajectorySpan)).EndInit();
            this.panelFireSpanZone.ResumeLayout(false);
            this.panelFireSpanZone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericZoneSpanY)).EndInit();
            this.tableTop.ResumeLayout(false);
            this.tableRight.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Конструктор GUI
        /// </summary>
        public MainUserControl()
        {
            // Builds the controls and wires their handlers. Nothing in the constructor may read
            // m_pConfig or m_Support, because those are created later in ATOM_FormFirstTimeCreate.
            InitializeComponent();

            // установка обработчика исключений для UI-потоков
            Application.ThreadException += m_MyExceptionManager.OnThreadException;

            // доступно только выбор состояния программы
            m_pProgramState.Set(eStateProgram.STATE_Main);

            // траектория простого перемещения
            m_Trajectory = new Trajectory();
            // m_Trajectory collects the user's firing points, while m_TrajectorySimpleMove is a
            // separate one-point path for click-to-move. A move therefore never overwrites the
            // firing path, and OnStepFinished tells the two apart by reference.
            m_TrajectorySimpleMove = new Trajectory();
        }

        /// <summary>
        /// Внешнее название плагина
        /// </summary>
        public override string ATOM_Plugin_GetExternalName()
        {
            // Display name; GetGeneralMyPictureForStorage also copies it into each stored
            // picture's SourceTitle.
            return "Управление Лазером";
        }

        /// <summary>
        /// Внутреннее название плагина
        /// </summary>
        public override string ATOM_Plugin_GetInternalName()
        {
            // Internal name; copied into SourceInternalName of each stored picture.
            return "LaserControl";
        }

        /// <summary>
        /// Присоединения интерфейса для работы с функциями Атом.NET
        /// </summary>
        public override void ATOM_SetMiddleMan(AtomNET.MiddleMan _middleman)
        {
            // Every later host call goes through this reference.
            m_pMiddleMan = _middleman;
        }

        /// <summary>
        /// Функция вызывается после этапа настройки Атома менеджером плагинов
        /// </summary>
        public override void ATOM_FormFirstTimeCreate()
        {
            // загрузка настроек программы
            m_pConfig = new Config();
            // The config file sits under the application's startup folder. A missing file and a
            // failed load both end in SaveConfig, so a file is written at that path holding
            // whatever m_pConfig contains at that point.
            string configPath = FindConfigPath();
            // With no file present, the defaults from new Config() are kept and written out.
            if (File.Exists(configPath))
            {
                try
                {
                    // Load errors are caught rather than stopping startup.
                    m_pConfig.LoadFromFile(configPath);
                }
                catch(Exception ex)
                {
                    // After the message the current in-memory settings are saved over the file
                    // that failed to load.
                    MessageBox.Show("Не удалось загрузить файл конфигурации:\n" + configPath + "\n\nОшибка:\n" + ex.Message);

                    // сделаем сохранение, чтобы файл открылся при закрытии окна опций
                    SaveConfig();
                }
            }
            else
            {
                // сделаем сохранение, чтобы файл открылся при закрытии окна опций
                SaveConfig();
            }

            // иниициализируем связанные параметры
            OnConfigInited();

            // Поддержка перемещения пробы
            if (!InitSupport())
            {
                // When the stage cannot be connected, its origin falls back to (0,0) motor steps
                // so the calibration points below are still defined. m_Support stays as the
                // unconnected object that InitSupport created.
                MessageBox.Show("Не удалось подключиться к устройству через COM-порт");

                CalibrationMain.StartPointSupport = new HardwareDevices.SupportDevicePoint(0, 0);
            }
            else
            {
                // A device that reports JustStartedState is cleared before its position is read as
                // the start point.
                if (m_Support.JustStartedState)
                {
                    m_Support.ClearState();
                }

                // The focus device is optional; InitSupport leaves it null when its port could not
                // be opened.
                if (m_SupportFocus != null && m_SupportFocus.JustStartedState)
                {
                    m_SupportFocus.ClearState();
                }

                // начальное положение штатива
                CalibrationMain.StartPointSupport = m_Support.Position2D();
                // Position2D can return null; the origin then falls back to (0,0), as in the
                // failure branch.
                if (CalibrationMain.StartPointSupport == null)
                {
                    CalibrationMain.StartPointSupport = new HardwareDevices.SupportDevicePoint(0, 0);
                }
            }

            // точка центра обстрела по X и Y
            CalibrationMain.CurrentPointSupport = CalibrationMain.StartPointSupport.Clone();

            // Real (trajectory) coordinates are anchored at (0,0) where the stage stood at
            // startup, so each trajectory point is an offset in real units from that spot.
            CalibrationMain.StartPointReal = new TrajectoryPoint(0, 0);
            // UpdateCurrentRealPosition later writes CurrentPointReal.x and .y in place and uses
            // StartPointReal as the fixed origin.
            CalibrationMain.CurrentPointReal = CalibrationMain.StartPointReal.Clone();

            // обработчик траектории
            m_TrajectoryRunner = new TrajectoryRunner(m_Support, Dispatcher.CurrentDispatcher);
            // The runner is given m_Support and the dispatcher of the thread running this method,
            // and its three events are hooked at once.
            TrajectoryRunnerSetEventsOn();

            // инициализация камеры 
            InitCameraFromConfig();

            // Setting Checked from code raises CheckedChanged but not Click, so
            // checkBoxCrosshair_Click does not run here and the config value is not written back.
            checkBoxCrosshair.Checked = m_pConfig.m_FirePositionShowCrosshair;

            // Copies the saved spans and delay into the numeric fields. Each change raises
            // ValueChanged, but the zone and trajectory handlers act only in their own modes, and
            // the delay handler writes back the same value.
            GUI_UpdateFireSettings();

            // A null point makes GUI_UpdateSupportPosition query m_Support itself.
            GUI_UpdateSupportPosition(null);
            // Applies the Main-state control layout and draws the first overlay.
            UpdateAll();
        }

        /// <summary>
        /// Функция возвращает флаги окна плагина при его показе менеджером плагинов
        /// </summary>
        /// <returns>Флаги окна плагина</returns>
        public override ulong ATOM_Plugin_GetWindowPluginFlags()
        {
            return 1ul;
        }

        /// <summary>
        /// Функция вызывается перед закрытием окна менеджера плагинов
        /// </summary>
        public override void ATOM_OnDestroy()
        {
        }

        /// <summary>
        /// Функция вызывается при выгрузке плагина
        /// </summary>
        public override void ATOM_PluginUnload()
        {
            // Settings are saved before the devices close, so values changed through the numeric
            // fields or the crosshair toggle since the last apply are kept.
            SaveConfig();

            if (m_Support != null)
            {
                // Each device is closed, disposed and nulled; the null checks let this run when a
                // device was never created or was dropped by InitSupport.
                m_Support.Close();
                m_Support.Dispose();
                m_Support = null;
            }

            if (m_SupportFocus != null)
            {
                m_SupportFocus.Close();
                m_SupportFocus.Dispose();
                m_SupportFocus = null;
            }
        }

        /// <summary>
        /// Функция вызывается при поступлении события из менеджера окон
        /// </summary>
        /// <param name="code">Идентификационный код сообщения</param>
        /// <param name="pv">Параметр, передаваемый вместе с сообщением</param>
        /// <returns>true, если нужно вызвать обработчик события</returns>
        public override bool ATOM_Event_Window(ulong code, IntPtr pv)
        {
            return true;
        }

        /// <summary>
        /// Функция вызывается при поступлении события из ядра плагинов
        /// </summary>
        /// <param name="code">Идентификационный код сообщения</param>
        /// <param name="pv">Параметр, передаваемый вместе с сообщением</param>
        /// <returns>true, если нужно вызвать обработчик события</returns>
        public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
        {
            // This event code is the only one acted on. It sets m_bMeasurementWasRecievedFlag,
            // which timerFireDelay_Tick reads right after StartFire to choose between storing
            // pictures and continuing, or aborting the run.
            if (92ul == code)
            {
                m_bMeasurementWasRecievedFlag = true;
            }

            return true;
        }

        /// <summary>
        /// Функция вызывается перед закрытием окна
        /// </summary>
        /// <returns>0 в случае разрешения закрытия</returns>
        public override bool ATOM_FormClosing()
        {
            return true;
        }

        /// <summary>
        /// Функция возвращает описания кнопки для вставки в панель быстрого доступа
        /// </summary>
        /// <param name="image">Изображение кнопки для показа в панели управления</param>
        /// <param name="resource_id"> Идентификатор плагина в ресурсах Атома </param>
        /// <param name="tooltip">Всплывающая подсказка</param>
        /// <returns>true в случае получения всех данных кнопки</returns>
        public override bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out string tooltip)
        {
            image = Properties.Resources.AtomButtonImage;
            // The button bar ID is kept as a string resource, so Convert.ToInt32 throws if it is
            // not a valid integer.
            resource_id = Convert.ToInt32(Properties.Resources.AtomButtonBarID);
            tooltip = "Управление Лазером";

            return true;
        }

        /// <summary>
        /// Раздел панели инструментов, в которой нужно расположить кнопку доступа к плагину
        /// </summary>
        public override AtomPluginNet.AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
        {
            return AtomPluginNet.AtomIconToolbarCategory.Device;
        }

        /// <summary>
        /// Получение изображения кнопки доступа к плагину в панели инструментов
        /// </summary>
        /// <returns>Изображение кнопки</returns>
        public override System.Drawing.Image ATOM_Icon_GetIcon()
        {
            // Same image as the panel button from ATOM_Plugin_GetPanelButton.
            return Properties.Resources.AtomButtonImage;
        }

        /// <summary>
        /// Получение всплывающей подсказки кнопки доступа к плагину в панели инструментов
        /// </summary>
        /// <returns>Тект всплывающей подсказки</returns>
        public override string ATOM_Icon_GetTooltip()
        {
            return "Управление Лазером";
        }


        /// <summary>
        /// Открытие окна опций программы
        /// </summary>
        private void buttonOptions_Click(object sender, EventArgs e)
        {
            // The dialog receives m_pConfig.Clone(), and m_pConfig is replaced only when bApply is
            // set, so after a cancel the control keeps its current config object.
            OptionsForm options = new OptionsForm(m_pConfig.Clone());

            options.ShowDialog();

            // нажато применить
            if (options.bApply != false)
            {
                // запоминаем, что сохранили
                m_pConfig = options.m_pConfig;

                // CalibrationMain reads the calibration through the singleton, so without this the
                // drawing and coordinate code would keep using the replaced config's calibration.
                OnConfigInited();

                // изменилась камера
                if (options.IsCameraChanged() && options.NewCameraIndex >= 0)
                {
                    // The new camera is opened by device index first. The index is then mapped
                    // back to a name plus a position among devices with the same name, which is
                    // what the config stores and InitCameraFromConfig later looks up.
                    InitCamera(options.NewCameraIndex, options.NewCameraResolution);

                    Camera_NET.CameraChoice choice = new Camera_NET.CameraChoice();
                    // A fresh device list is built so the index can be mapped back to its device.
                    choice.UpdateDeviceList();

                    String name = null;
                    int sameNameIndex = 0;
                    // If the lookup fails or yields an empty name, the config keeps its previous
                    // camera fields, although the camera has already been switched.
                    if (choice.GetNameByCamera(choice.Devices[options.NewCameraIndex], out name, out sameNameIndex))
                    {
                        if (!String.IsNullOrEmpty(name))
                        {
                            m_pConfig.m_sCameraName = name;
                            m_pConfig.m_iCameraIndexInSameNames = sameNameIndex;
                            m_pConfig.m_CameraResolution = options.NewCameraResolution;
                        }
                    }

                    // Refreshes the calibration image size and the resolution label for the new
                    // camera.
                    OnResolutionChanged();
                }

                // Written at once, so applied options survive even when the plugin is not unloaded
                // normally.
                SaveConfig();

                GUI_UpdateFireSettings();
                UpdateAll();
            }

            // The dialog is disposed on both paths, apply and cancel.
            options.Dispose();
            options = null;
        }

        /// <summary>
        /// Начальная инициализация 
        /// </summary>
        protected void OnConfigInited()
        {
            // Throws if called before a config exists; both callers assign m_pConfig before
            // calling.
            if (m_pConfig == null)
            {
                throw (new System.NullReferenceException());
            }

            // Every coordinate conversion reads the calibration through CalibrationMain, which
            // returns this singleton value, so this assignment links them to the current config.
            Stuff.CalibrationSingleton.Instance.Calibration = m_pConfig.m_Calibration;
        }

        /// <summary>
        /// Обновление полей настроек обстрела
        /// </summary>
        protected void GUI_UpdateFireSettings()
        {
            // Each field is written only when it differs, which avoids raising ValueChanged, and
            // with it a zone rebuild and redraw, when nothing changed. A saved value outside a
            // field's Minimum/Maximum makes the Value setter throw ArgumentOutOfRangeException.
            if (numericZoneSpanX.Value != m_pConfig.m_FireSpansZone.x)
            {
                numericZoneSpanX.Value = (Decimal)m_pConfig.m_FireSpansZone.x;
            }
            if (numericZoneSpanY.Value != m_pConfig.m_FireSpansZone.y)
            {
                numericZoneSpanY.Value = (Decimal)m_pConfig.m_FireSpansZone.y;
            }
            if (numericTrajectorySpan.Value != m_pConfig.m_FireSpanTrajectory)
            {
                numericTrajectorySpan.Value = (Decimal)m_pConfig.m_FireSpanTrajectory;
            }

            // The delay is stored in config separately from the spans and is compared after a cast
            // to Decimal.
            if (numTrajectoryDelay.Value != (Decimal)m_pConfig.m_FireDelay)
            {
                numTrajectoryDelay.Value = (Decimal)m_pConfig.m_FireDelay;
            }
        }

        /// <summary>
        /// Вызывается после смены разрешения изображения
        /// </summary>
        protected void OnResolutionChanged()
        {
            // With no camera open, the resolution label is cleared and the calibration image size
            // is left as it was.
            if (!cameraControl.CameraCreated)
            {
                labelPixelPosition.Text = String.Empty;

                return;
            }

            // обновляем параметры откалибровки координат
            if (CalibrationMain != null)
            {
                // The calibration pairs this frame resolution, for example 1280x720, with
                // m_FrameSize, which cameraControl_SizeChanged sets from the control size, to map
                // between on-screen and frame pixels.
                CalibrationMain.m_ImageSize = new Size(cameraControl.Resolution.Width, cameraControl.Resolution.Height);
            }

            // The label shows the resolution's own text form.
            labelPixelPosition.Text = cameraControl.Resolution.ToString();
        }

        /// <summary>
        /// Инициализация камеры по сохраненному названию в файле
        /// </summary>
        protected void InitCameraFromConfig()
        {
            try
            {
                // The camera is looked up by stored name and by its position among devices with
                // that same name, so two identical cameras can be told apart.
                Camera_NET.CameraChoice cameraChoice = new Camera_NET.CameraChoice();
                cameraChoice.UpdateDeviceList();

                // Инициализация устройства видеозаписи
                DsDevice cameraWaited = cameraChoice.GetCameraByName(m_pConfig.m_sCameraName, m_pConfig.m_iCameraIndexInSameNames);
                // When no device matches, no camera is opened and the video area stays empty; the
                // drawing and snapshot code then returns early because CameraCreated is false.
                if (cameraWaited != null)
                {
                    int indexInDevices = cameraChoice.GetCameraIndexInDevices(cameraWaited);
                    InitCamera(indexInDevices, m_pConfig.m_CameraResolution);

                    OnResolutionChanged();
                }

            }
            catch(Exception)
            {
                // Exceptions are rethrown unchanged, so a failure here propagates out of
                // ATOM_FormFirstTimeCreate.
                throw;
            }
        }

        /// <summary>
        /// Инициализация камеры
        /// </summary>
        /// <param name="index">Индекс в списке устройств</param>
        /// <param name="resolution">Разрешение</param>
        public void InitCamera(int index, Camera_NET.Resolution resolution)
        {
            // The previous camera is closed before the new one is opened; on failure the catch
            // closes again, so no camera is left half open.
            cameraControl.CloseCamera();

            try
            {
                System.Runtime.InteropServices.ComTypes.IMoniker moniker = Camera_NET.Camera.GetDeviceMoniker(index);

                Camera_NET.Resolution cameraResolution = null;
                // A null resolution means the device chooses: the last entry of its resolution
                // list is used, or null when the list is empty.
                if (resolution != null)
                {
                    cameraResolution = resolution;
                }
                else
                {
                    Camera_NET.ResolutionList resolutionList = Camera_NET.Camera.GetResolutionList(moniker);

                    if (resolutionList.Count > 0)
                    {
                        // With three listed resolutions this picks index 2.
                        cameraResolution = resolutionList[resolutionList.Count - 1];
                    }
                    else
                    {
                        cameraResolution = null;
                    }
                }

                // A null resolution is passed through when the device lists none.
                cameraControl.SetCamera(moniker, cameraResolution);
                
                // The mixer is enabled before the overlay bitmap is set in UpdateCameraBitmap.
                cameraControl.MixerEnabled = true;
                // The overlay is rebuilt whenever the output video size changes, so it keeps the
                // same size as the displayed video.
                cameraControl.OutputVideoSizeChanged += Camera_OutputVideoSizeChanged;  

                // обновление битовой карты наложения с графикой
                this.UpdateCameraBitmap();
            }
            catch (Exception e)
            {
                cameraControl.CloseCamera();

                MessageBox.Show(e.Message, "Не удалось инициализировать камеру", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Обновляем битмапу с графикой
        /// </summary>
        private void UpdateCameraBitmap()
        {
            // Does nothing without a camera. The new overlay is assigned before the old one is
            // disposed, so the control never holds a disposed bitmap.
            if (cameraControl.CameraCreated)
            {
                Bitmap oldOverlayBitmap = cameraControl.OverlayBitmap;

                // The live overlay is drawn without anti-aliasing, in 24-bit RGB at the output
                // video size, with every pixel not drawn on set to the color key.
                cameraControl.OverlayBitmap = Draw_GenerateColorKeyBitmap(false, cameraControl.OutputVideoSize);

                // The old overlay is disposed here because this method created it on its previous
                // call.
                if (oldOverlayBitmap != null)
                {
                    oldOverlayBitmap.Dispose();
                    oldOverlayBitmap = null;
                }
            }
        }

        /// <summary>
        /// Изменился размер окна под камеру
        /// </summary>
        private void Camera_OutputVideoSizeChanged(object sender, EventArgs e)
        {
            UpdateCameraBitmap();
        }

        /// <summary>
        /// Выделенный прямоугольник с мыши является зоной
        /// </summary>
        protected bool IsMouseSelectionRectCorrect(NormalizedRect rect)
        {
            // Rejects a rectangle whose width or height is under 0.00001 in normalized units, such
            // as a click with no drag.
            if (Math.Abs(rect.right - rect.left) < 0.00001f || Math.Abs(rect.bottom - rect.top) < 0.00001f)
            {
                return false;
            }

            // Rejects inverted rectangles, so in these normalized coordinates left must be below
            // right and top below bottom.
            if (rect.left >= rect.right || rect.top >= rect.bottom)
            {
                return false;
            }

            // Every edge must lie inside [0, 1], that is, inside the frame.
            if (rect.left < 0.0f || rect.top < 0.0f || rect.right > 1.0f || rect.bottom > 1.0f)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Выделенный прямоугольник включает в себя "хорошую" зону, через IsMouseSelectionRectCorrect
        /// </summary>
        protected bool IsMouseSelectionRectCorrectAndGood(NormalizedRect rect)
        {
            // On top of the basic checks, width and height must each be at least 0.1, a tenth of
            // the frame. A rectangle 0.05 wide passes IsMouseSelectionRectCorrect but fails here.
            if (!IsMouseSelectionRectCorrect(rect))
            {
                return false;
            }

            // прямоугольник большой
            if (Math.Abs(rect.right - rect.left) < 0.1f || Math.Abs(rect.bottom - rect.top) < 0.1f)
            {
                return false;
            }

            return true;
        }

        protected void Draw_SetAntiAliasing(Graphics g, bool useAntiAlias)
        {
            // Anti-aliasing is used only for the ARGB overlay that is blended onto snapshots. With
            // the color-key overlay, blended edge pixels would match neither the key nor the drawn
            // color and would show as fringes over the video.
            if (useAntiAlias)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            }
            else
            {
                // Single-bit text keeps glyph pixels either fully drawn or untouched.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            }
        }

        /// <summary>
        /// Создает битовую карту ColorKey фона, которую можно наложить поверх изображения камеры, для рисования интерактива
        /// </summary>
        protected Bitmap Draw_GenerateColorKeyBitmap(bool useAntiAlias, Size size)
        {            
            // Builds the overlay in two forms. With useAntiAlias false it is a 24-bit bitmap
            // filled with the camera's color key, for live display. With useAntiAlias true it is a
            // 32-bit ARGB bitmap cleared to transparent, for AddOverylayToSnapshot.
            int imgWidth = size.Width;
            int imgHeight = size.Height;

            // прозрачный цвет битовой карты наложения графики на изображение с камеры (colorkey)
            Color colorKey = cameraControl.GDIColorKey;

            // ARGB is needed for transparency; 24-bit RGB is enough when the key color marks the
            // see-through pixels.
            PixelFormat formatPARA = PixelFormat.Format32bppArgb;
            PixelFormat formatGDI = PixelFormat.Format24bppRgb;

            Bitmap bmp = new Bitmap(imgWidth, imgHeight, useAntiAlias ? formatPARA : formatGDI);
            // The Graphics is disposed before returning, and the caller owns the returned bitmap.
            Graphics g = Graphics.FromImage(bmp);

            // режим сглаживания (без сглаживания - без градаций серого)
            Draw_SetAntiAliasing(g, useAntiAlias);

            // фон
            if (useAntiAlias)
            {
                // Alpha 0, so only the drawn shapes show when the bitmap is composited.
                g.Clear(Color.FromArgb(0, 255, 255, 255));
            }
            else
            {
                // Pixels left in the key color let the video show through.
                g.Clear(colorKey);
            }

            // рисуем диапазоны смещения по ширине и высоте, если нужно, то возможно в общем виде трактории
            bool bShowSupportRange = false;
            // The stage range frame is shown in Main unless a manual move is running, and in
            // firing modes unless a run is moving.
            if (m_pProgramState.Is(eStateProgram.STATE_Main) && !m_ManualMoving)
            {
                bShowSupportRange = true;
            }
            if (m_pProgramState.Is(eStateProgram.STATE_Trajectory) || m_pProgramState.Is(eStateProgram.STATE_Dots) || m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                // True when the runner is idle with a path, or has no path at all.
                if ((m_TrajectoryRunner != null && m_TrajectoryRunner.HasTrajectory && !m_TrajectoryRunner.IsMoving) || !m_TrajectoryRunner.HasTrajectory)
                {
                    bShowSupportRange = true;
                }
            }
            if (bShowSupportRange)
            {
                // Drawn first, so the crosshair and the path appear on top of it.
                Draw_SupportRanges(g, size);
            }

            // рисуем точку выстрела
            if (m_pConfig.m_FirePositionShowCrosshair)
            {
                // The crosshair is drawn only when enabled in config, including in a running
                // firing mode.
                Draw_FireCrosshair(g, size);
            }

            // рисуем обстрел, либо траекория, либо зона
            if (m_pProgramState.Is(eStateProgram.STATE_Trajectory) || m_pProgramState.Is(eStateProgram.STATE_Dots))
            {
                // если обстрел идет, то траекторию не рисуем, если обстрел не идет, то рисуем всю полезную информацию
                if ((m_TrajectoryRunner.HasTrajectory && !m_TrajectoryRunner.IsMoving) || !m_TrajectoryRunner.HasTrajectory)
                {
                    // Dots and polyline modes draw the points joined by lines, and only while the
                    // runner is idle or has no path.
                    Draw_Trajectory(g, size, true);
                }
            }
            else if (m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                // если обстрел идет, то зону не рисуем, если обстрел не идет, то рисуем всю полезную информацию
                if ((m_TrajectoryRunner.HasTrajectory && !m_TrajectoryRunner.IsMoving) || !m_TrajectoryRunner.HasTrajectory)
                {
                    // Zone mode draws the frame, its grid points without joining lines, and the
                    // grid-size label.
                    Draw_Zone(g, size, useAntiAlias);
                }
            }

            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Рисуем зону облучения пробы
        /// </summary>
        protected void Draw_Zone(Graphics g, Size size, bool useAntiAlias)
        {
            // No zone has been started in this mode yet.
            if (m_TrajectoryZone == null)
            {
                return;
            }

            int imgWidth = size.Width;
            int imgHeight = size.Height;
            // Corners go from trajectory units to camera-frame pixels through
            // GetImagePointFromTrajectory, which returns null when no resolution is available.
            DecimalPoint zoneLeftTop = GetImagePointFromTrajectory(new TrajectoryPoint(m_TrajectoryZone.Left, m_TrajectoryZone.Top));
            DecimalPoint zoneRightBottom = GetImagePointFromTrajectory(new TrajectoryPoint(m_TrajectoryZone.Right, m_TrajectoryZone.Bottom));

            if (zoneLeftTop == null || zoneRightBottom == null)
            {
                return;
            }

            // Gray while the zone holds no grid point, green once m_Trajectory has at least one
            // point, for example after the zone is wide enough for one span.
            Color zoneColor = Color.Gray;
            if (m_Trajectory != null && m_Trajectory.Points.Count > 0)
            {
                zoneColor = Color.Green;
            }

            // рисуем рамку
            Pen linePen = new Pen(zoneColor, 2.0f);

            // Scales frame pixels to the overlay size. For example, x = 640 in a 1280-wide frame,
            // drawn on an 800-wide overlay, gives 640 * 800 / 1280 = 400.
            DecimalPoint zoneLeftTopCorrect = new DecimalPoint(zoneLeftTop.x * imgWidth / (Decimal)cameraControl.Resolution.Width, zoneLeftTop.y * imgHeight / (Decimal)cameraControl.Resolution.Height);
            DecimalPoint zoneRightBottomCorrect = new DecimalPoint(zoneRightBottom.x * imgWidth / (Decimal)cameraControl.Resolution.Width, zoneRightBottom.y * imgHeight / (Decimal)cameraControl.Resolution.Height);

            // The horizontal edges run 5 px past each side.
            g.DrawLine(linePen, (int)(zoneLeftTopCorrect.x - 5), (int)zoneLeftTopCorrect.y, (int)(zoneRightBottomCorrect.x + 5), (int)zoneLeftTopCorrect.y);
            g.DrawLine(linePen, (int)(zoneLeftTopCorrect.x - 5), (int)zoneRightBottomCorrect.y, (int)(zoneRightBottomCorrect.x + 5), (int)zoneRightBottomCorrect.y);
            // The vertical edges stop 5 px short of each end, so the corners show small gaps.
            g.DrawLine(linePen, (int)zoneLeftTopCorrect.x, (int)(zoneLeftTopCorrect.y + 5), (int)zoneLeftTopCorrect.x, (int)(zoneRightBottomCorrect.y - 5));
            g.DrawLine(linePen, (int)zoneRightBottomCorrect.x, (int)(zoneLeftTopCorrect.y + 5), (int)zoneRightBottomCorrect.x, (int)(zoneRightBottomCorrect.y - 5));

            linePen.Dispose();
            linePen = null;

            // траектория в зоне
            Draw_Trajectory(g, size, false);

            // размеры зоны: кол-во точек по горизонтали на кол-во точек по вертикали
            if (m_ZoneFireplacesCount.Width > 0 && m_ZoneFireplacesCount.Height > 0)
            {
                // Label reads columns x rows; for example, 12 points in 4 columns gives 4 x 3.
                String zoneFireplacesCountString = m_ZoneFireplacesCount.Width.ToString() + " x " + m_ZoneFireplacesCount.Height.ToString();

                Font zoneFont = new Font("Tahoma", 14, FontStyle.Bold);

                SizeF strSize = g.MeasureString(zoneFireplacesCountString, zoneFont);

                // Placed 10 px right of the zone's right edge and 10 px below its top line.
                Rectangle strRect = new Rectangle((int)zoneRightBottomCorrect.x + 10, (int)zoneLeftTopCorrect.y + 10, (int)(strSize.Width), (int)(strSize.Height));

                int boundary = 5; // в пикселах

                // The background box is the text box grown by 5 px on every side.
                Rectangle bgRect = new Rectangle(strRect.X - boundary, strRect.Y - boundary, strRect.Width + 2 * boundary, strRect.Height + 2 * boundary);

                Brush bgBrush = new SolidBrush(Color.Gray);
                g.FillRectangle(bgBrush, bgRect);
                bgBrush.Dispose();

                Pen borderPen = new Pen(Color.Yellow, 1);
                g.DrawRectangle(borderPen, bgRect);
                borderPen.Dispose();

                // The text is always anti-aliased. Its blended edge pixels fall on the gray box
                // drawn just before it, not on key-colored pixels.
                Draw_SetAntiAliasing(g, true);
                
                Brush textBrush = new SolidBrush(Color.Yellow);
                g.DrawString(zoneFireplacesCountString, zoneFont, textBrush, strRect.Left, strRect.Top);
                zoneFont.Dispose();
                textBrush.Dispose();

                // Restores the caller's mode for any drawing that follows.
                Draw_SetAntiAliasing(g, useAntiAlias);
            }
        }

        protected Calibration CalibrationMain
        {
            get
            {
                // Not cached, so each access sees the value set by OnConfigInited.
                return Stuff.CalibrationSingleton.Instance.Calibration;
            }
        }

        /// <summary>
        /// Рисует диапазоны перемещения 
        /// </summary>
        protected void Draw_SupportRanges(Graphics g, Size size)
        {
            // Nothing is drawn without configured ranges.
            if (m_pConfig.m_SupportRanges == null)
            {
                return;
            }

            int imgWidth = size.Width;
            int imgHeight = size.Height;
            // The range corners are in absolute motor steps. AbsMotorToAbsReal turns them into
            // real units so they can take the same trajectory-to-frame path as the zone and the
            // points.
            TrajectoryPoint rangeLeftTop = new TrajectoryPoint(CalibrationMain.AbsMotorToAbsReal(new HardwareDevices.SupportDevicePoint(m_pConfig.m_SupportRanges.Left, m_pConfig.m_SupportRanges.Top)));
            TrajectoryPoint rangeRightBottom = new TrajectoryPoint(CalibrationMain.AbsMotorToAbsReal(new HardwareDevices.SupportDevicePoint(m_pConfig.m_SupportRanges.Right, m_pConfig.m_SupportRanges.Bottom)));

            DecimalPoint rangeLeftTopImg = GetImagePointFromTrajectory(rangeLeftTop);
            DecimalPoint rangeRightBottomImg = GetImagePointFromTrajectory(rangeRightBottom);

            // No resolution means there is nothing to map the range onto.
            if (rangeLeftTopImg == null || rangeRightBottomImg == null)
            {
                return;
            }

            // Scales frame pixels to overlay pixels in the same way as Draw_Zone.
            DecimalPoint rangeLeftTopCorrect = new DecimalPoint(rangeLeftTopImg.x * imgWidth / (Decimal)cameraControl.Resolution.Width, rangeLeftTopImg.y * imgHeight / (Decimal)cameraControl.Resolution.Height);
            DecimalPoint rangeRightBottomCorrect = new DecimalPoint(rangeRightBottomImg.x * imgWidth / (Decimal)cameraControl.Resolution.Width, rangeRightBottomImg.y * imgHeight / (Decimal)cameraControl.Resolution.Height);

            // рамка обстрела
            Pen linePen = new Pen(Color.White, 1.0f);

            // рисуем тень, cмещенную на 10 пикселей
            Brush bgBrush = new SolidBrush(Color.DimGray);

            // левая верхняя точка без захода за границу
            int rectangleLeft = Math.Max((int)rangeLeftTopCorrect.x, -1);
            // The four edges are clamped to one pixel outside the overlay (-1 and width/height),
            // so a range larger than the view draws its frame just off-screen instead of at
            // far-away coordinates.
            int rectangleTop = Math.Max((int)rangeLeftTopCorrect.y, -1);
            int rectangleRight = Math.Min((int)rangeRightBottomCorrect.x, imgWidth);
            int rectangleBottom = Math.Min((int)rangeRightBottomCorrect.y, imgHeight);

            int fShadeBlur = 10;
            // Four 10-px bands form a shadow around the outside of the frame. With left 100 and
            // right 300, the top band covers x 90 to 310 and y top-10 to top.
            g.FillRectangle(bgBrush, rectangleLeft - fShadeBlur,
                rectangleTop - fShadeBlur,
                rectangleRight - rectangleLeft + 2 * fShadeBlur,
                fShadeBlur);

            g.FillRectangle(bgBrush, rectangleLeft - fShadeBlur,
                rectangleBottom,
                rectangleRight - rectangleLeft + 2 * fShadeBlur,
                fShadeBlur);

            g.FillRectangle(bgBrush, rectangleLeft - fShadeBlur,
                rectangleTop - fShadeBlur,
                fShadeBlur,
                rectangleBottom - rectangleTop + 2 * fShadeBlur);

            // The right band starts at the right edge and spans the height plus 10 px at each end,
            // matching the left band.
            g.FillRectangle(bgBrush, rectangleRight,
                rectangleTop - fShadeBlur,
                fShadeBlur,
                rectangleBottom - rectangleTop + 2 * fShadeBlur);

            // диапазон смещений по осям поддержки, пробы
            g.DrawLine(linePen, rectangleLeft, rectangleTop, rectangleRight, rectangleTop);
            // The frame lines are drawn last, on the inner edge of the shadow bands.
            g.DrawLine(linePen, rectangleLeft, rectangleBottom, rectangleRight, rectangleBottom);
            g.DrawLine(linePen, rectangleLeft, rectangleTop, rectangleLeft, rectangleBottom);
            g.DrawLine(linePen, rectangleRight, rectangleTop, rectangleRight, rectangleBottom);

            linePen.Dispose();
            linePen = null;

            bgBrush.Dispose();
            bgBrush = null;
        }

        /// <summary>
        /// Строит траекторию облучения из рамки m_TrajectoryZone
        /// </summary>
        protected void MakeTrajectoryFromZone()
        {
            // Always starts from an empty path and a 0x0 count, so a null zone leaves nothing to
            // fire. This is also how FinishTrajectoryMeasurement wipes m_Trajectory.
            m_Trajectory.Points.Clear();
            m_ZoneFireplacesCount = new Size(0, 0);

            if (m_TrajectoryZone == null)
            {
                return;
            }

            // Spans are per axis in trajectory units.
            DecimalPoint fireSpans = m_pConfig.m_FireSpansZone;
            // количество точек обстрела по ширине и высоте
            m_ZoneFireplacesCount = new Size((int)(m_TrajectoryZone.Width / fireSpans.x), (int)(m_TrajectoryZone.Height / fireSpans.y));

            // Rows are emitted from the highest verticalStep down, each left to right, so
            // PointIndex runs row by row. MakeSpectrumName relies on this with row = index / width
            // and column = index % width.
            for (int verticalStep = m_ZoneFireplacesCount.Height - 1; verticalStep >= 0; verticalStep--)
            {
                // Row centre: the leftover height is split equally above and below, and each point
                // sits in the middle of its cell.
                decimal fireY = (Decimal)m_TrajectoryZone.Top + ((Decimal)m_TrajectoryZone.Height - (m_ZoneFireplacesCount.Height * (Decimal)fireSpans.y)) / 2 + verticalStep * (Decimal)fireSpans.y + (Decimal)fireSpans.y / 2;

                for (int horizontalStep = 0; horizontalStep < m_ZoneFireplacesCount.Width; horizontalStep++)
                {
                    // Column centre, worked through: a zone at Left 0, 2.3 wide, span 0.5 gives 4
                    // columns (4.6 truncated), a margin of (2.3 - 2.0) / 2 = 0.15, and x = 0.15 +
                    // k * 0.5 + 0.25, that is 0.4, 0.9, 1.4 and 1.9.
                    TrajectoryPoint firePointTrajectory = new TrajectoryPoint((Decimal)m_TrajectoryZone.Left + ((Decimal)m_TrajectoryZone.Width - (m_ZoneFireplacesCount.Width * (Decimal)fireSpans.x)) / 2 + horizontalStep * (Decimal)fireSpans.x + (Decimal)fireSpans.x / 2, fireY);
                    m_Trajectory.Points.Add(firePointTrajectory);
                }
            }
        }

        /// <summary>
        /// Рисует перекрестие
        /// </summary>
        protected void Draw_FireCrosshair(Graphics g, Size size)
        {
            // The marker position is m_FirePositionInCamera taken as fractions of the overlay
            // size.
            Pen bigBorderPen = new Pen(Color.OrangeRed, 8);
            Pen smallBorderPen = new Pen(Color.Red, 4);
            decimal shotPointSize = 0.05m;
            decimal borderSize = 0.01m;

            // shotPointSize 0.05 makes the ring 5% of the width by 5% of the height, for example
            // 40 x 36 px on an 800 x 720 overlay; borderSize 0.01 sets the tick half-length.
            int imgWidth = size.Width;
            int imgHeight = size.Height;

            // вид сверху мишени

            // рисуем 4 дуги
            g.DrawArc(bigBorderPen, (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x - shotPointSize / 2)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y - shotPointSize / 2)), (float)((Decimal)imgWidth * shotPointSize), (float)((Decimal)imgHeight * shotPointSize), 30.0f, 30.0f); // в углу
            // Together the four arcs start at 30, 120, 210 and 300 degrees and each sweeps 30
            // degrees, so the ring is drawn as four short pieces, one per diagonal.
            g.DrawArc(bigBorderPen, (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x - shotPointSize / 2)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y - shotPointSize / 2)), (float)((Decimal)imgWidth * shotPointSize), (float)((Decimal)imgHeight * shotPointSize), 120.0f, 30.0f); // в углу
            g.DrawArc(bigBorderPen, (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x - shotPointSize / 2)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y - shotPointSize / 2)), (float)((Decimal)imgWidth * shotPointSize), (float)((Decimal)imgHeight * shotPointSize), 210.0f, 30.0f); // в углу
            g.DrawArc(bigBorderPen, (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x - shotPointSize / 2)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y - shotPointSize / 2)), (float)((Decimal)imgWidth * shotPointSize), (float)((Decimal)imgHeight * shotPointSize), 300.0f, 30.0f); // в углу

            // рисуем прямую: справа налево
            g.DrawLine(smallBorderPen, (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x - shotPointSize / 2 - borderSize)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y)), (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x - shotPointSize / 2 + borderSize)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y)));
            // Horizontal ticks of length 2 * borderSize, 2% of the width, are centred on the
            // ring's left and right ends.
            g.DrawLine(smallBorderPen, (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x + shotPointSize / 2 - borderSize)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y)), (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x + shotPointSize / 2 + borderSize)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y)));

            // рисуем прямую: сверху вниз
            g.DrawLine(smallBorderPen, (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y - shotPointSize / 2 - borderSize)), (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y - shotPointSize / 2 + borderSize)));
            // Vertical ticks are centred on the ring's top and bottom ends in the same way.
            g.DrawLine(smallBorderPen, (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y + shotPointSize / 2 - borderSize)), (float)((Decimal)imgWidth * (m_pConfig.m_FirePositionInCamera.x)), (float)((Decimal)imgHeight * (m_pConfig.m_FirePositionInCamera.y + shotPointSize / 2 + borderSize)));

            bigBorderPen.Dispose();
            bigBorderPen = null;

            smallBorderPen.Dispose();
            smallBorderPen = null;
        }

        /// <summary>
        /// Рисует одну точку с концентрической структурой относительно координат x и y, с размерами width и height
        /// </summary>
        protected void Draw_FirePoint(Graphics g, Pen pen1, Pen pen2, float x, float y, float width, float height)
        {
            // Concentric marker: a circle of diameter width/8 centred on (x, y) and a cross
            // reaching width/4 and height/4 from the centre. At the 40x40 size used by
            // Draw_Trajectory that is a 5-px circle and a 20-px cross.
            g.DrawEllipse(pen1, (int)(x - width / 8 / 2), (int)(y - width / 8 / 2), (int)(width / 8), (int)(width / 8));
            g.DrawLine(pen1, (int)(x - width / 4), (int)(y), (int)(x + width / 4), (int)(y));
            g.DrawLine(pen1, (int)x, (int)(y - height / 4), (int)x, (int)(y + height / 4));               
            // The cross is drawn again in pen2 over pen1, so a thin line sits inside a wider
            // outline.
            g.DrawLine(pen2, (int)(x - width / 4), (int)(y), (int)(x + width / 4), (int)(y));
            g.DrawLine(pen2, (int)x, (int)(y - height / 4), (int)x, (int)(y + height / 4));
        }

        /// <summary>
        /// Рисует трактории обстрела
        /// </summary>
        protected void Draw_Trajectory(Graphics g, Size size, bool show_lines)
        {
            // Nothing to draw without points.
            if (m_Trajectory == null || m_Trajectory.Points.Count == 0)
            {
                return;
            }

            int imgWidth = size.Width;
            int imgHeight = size.Height;

            Pen borderCurrentUndonePen = new Pen(Color.YellowGreen, 6);
            Pen fillCurrentUndonePen = new Pen(Color.Yellow, 2);
            Pen borderCurrentDonePen = new Pen(Color.Gray, 6);
            Pen fillCurrentDonePen = new Pen(Color.Black, 2);
            Pen linePen = new Pen(Color.White, 4);   // белая тень     
            Pen lineBluePen = new Pen(Color.Blue, 2);  // синяя         

            // Holds the previous point in overlay pixels. A point that fails to convert is skipped
            // without resetting it, so a line joins the neighbours on either side of the gap.
            DecimalPoint prevImgPoint = null;

            for (int i = 0; i < m_Trajectory.Points.Count; i++)
            {            
                TrajectoryPoint trajectoryPoint = m_Trajectory.Points[i];

                // Points before the runner's PointIndex count as done and use the gray and black
                // pens, the rest the yellow-green and yellow ones; with PointIndex 3, points 0 to
                // 2 are done.
                bool isPassedPoint = i < m_TrajectoryRunner.PointIndex;

                DecimalPoint imgPoint = GetImagePointFromTrajectory(trajectoryPoint);
                if (imgPoint != null)
                {
                    // Frame pixels scaled to overlay pixels, as in Draw_Zone.
                    DecimalPoint imgPointCorrect = new DecimalPoint(imgPoint.x * imgWidth / (Decimal)cameraControl.Resolution.Width, imgPoint.y * imgHeight / (Decimal)cameraControl.Resolution.Height);

                    // линия между предыдущей и текущей точкой
                    if (show_lines && prevImgPoint != null)
                    {
                        // A white 4-px line under a blue 2-px line gives a blue line with white
                        // edges.
                        g.DrawLine(linePen, (float)imgPointCorrect.x, (float)imgPointCorrect.y, (float)prevImgPoint.x, (float)prevImgPoint.y);
                        g.DrawLine(lineBluePen, (float)imgPointCorrect.x, (float)imgPointCorrect.y, (float)prevImgPoint.x, (float)prevImgPoint.y);
                    }

                    Pen borderCurrenPen = isPassedPoint ? borderCurrentDonePen : borderCurrentUndonePen;
                    Pen fillCurrenPen = isPassedPoint ? fillCurrentDonePen : fillCurrentUndonePen;

                    // сама точка
                    Draw_FirePoint(g, borderCurrenPen, fillCurrenPen, (float)imgPointCorrect.x, (float)imgPointCorrect.y, 40, 40);

                    // Only successfully converted points become the start of the next line.
                    prevImgPoint = imgPointCorrect;
                }
            }

            borderCurrentUndonePen.Dispose();
            borderCurrentUndonePen = null;
            fillCurrentUndonePen.Dispose();
            fillCurrentUndonePen = null;
            borderCurrentDonePen.Dispose();
            borderCurrentDonePen = null;
            fillCurrentDonePen.Dispose();
            fillCurrentDonePen = null;
            linePen.Dispose();
            linePen = null;
            lineBluePen.Dispose();
            lineBluePen = null;
        }

        /// <summary>
        /// Включает события импульсу лазера
        /// </summary>
        protected void TrajectoryRunnerSetEventsOn()
        {
            // AbortTrajectory removes and re-adds these subscriptions around MoveStop, so events
            // raised during MoveStop are not delivered here.
            m_TrajectoryRunner.OnStepFinished += OnStepFinished;
            m_TrajectoryRunner.OnTrajectoryFinished += OnTrajectoryFinished;
            m_TrajectoryRunner.OnPositionChanged += OnPositionChanged;
        }

        /// <summary>
        /// Отключает события на импульс лазера
        /// </summary>
        protected void TrajectoryRunnerSetEventsOff()
        {
            // Must remove exactly the handlers that TrajectoryRunnerSetEventsOn added, so the pair
            // stays balanced.
            m_TrajectoryRunner.OnStepFinished -= OnStepFinished;
            m_TrajectoryRunner.OnTrajectoryFinished -= OnTrajectoryFinished;
            m_TrajectoryRunner.OnPositionChanged -= OnPositionChanged;
        }

        /// <summary>
        /// Пройден шаг траектории, который подвергся обстрелу
        /// </summary>
        protected void OnStepFinished(object sender, Device.StepFinishedEventArgs e)
        {
            // Runs after the runner finishes a step. It refreshes the position label, the real
            // position and the overlay, then arms the fire delay unless the step belongs to a
            // plain move.
            GUI_UpdateSupportPosition(null);

            // обновление тек. положения
            UpdateCurrentRealPosition(null);

            // обновление изображения с камеры (отображаемое положение точки обстрела)
            UpdateCameraBitmap();

            // если не было ручного вызова, то включаем таймер на задержку обстрела
            if (m_TrajectoryRunner.CurrentTrajectory == m_TrajectorySimpleMove || m_pProgramState.Is(eStateProgram.STATE_Moving))
            {
                // A one-point click-to-move path, or Moving state, never fires; such a move ends
                // through OnTrajectoryFinished.
                return;
            }

            // The delay restarts on every step, so each point waits m_FireDelay seconds before
            // timerFireDelay_Tick fires it; for example, 1.5 gives a 1500 ms interval.
            FireTimerSet((decimal)m_pConfig.m_FireDelay);
        }

        /// <summary>
        /// Включает таймер задержки перед обстрелом
        /// </summary>
        protected void FireTimerSet(decimal delay)
        {
            // Disabling first discards any pending countdown, so the new interval starts counting
            // from now.
            timerFireDelay.Enabled = false;
            // Seconds become whole milliseconds with truncation, for example 0.25 s becomes 250.
            timerFireDelay.Interval = (int)(delay * (Decimal)1000);
            timerFireDelay.Enabled = true;
        }

        /// <summary>
        /// Отмена задержки обстрела
        /// </summary>
        protected void FireTimerCancel()
        {
            timerFireDelay.Enabled = false;
        }

        /// <summary>
        /// По окончанию таймера задержки выстрела
        /// </summary>
        private void timerFireDelay_Tick(object sender, EventArgs e)
        {
            // A tick that arrives while the timer is disabled is ignored.
            if (!timerFireDelay.Enabled)
            {
                return;
            }

            // One-shot: the timer is off before the shot, so the next shot waits for the next
            // OnStepFinished to arm it again.
            timerFireDelay.Enabled = false;

            // состояние программы не позволяет обстрел
            if (!m_pProgramState.Is(eStateProgram.STATE_Dots) && !m_pProgramState.Is(eStateProgram.STATE_Trajectory) && !m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                // Ticks outside the three firing modes are dropped, for example after the user
                // returned to Main.
                return;
            }

            // сохраняем общий снимок до первого выстрела
            if (m_pConfig.m_SnapshotsSave && m_TrajectoryRunner.PointIndex == 0)
            {
                // The overview shots of the whole frame are taken only at the first point
                // (PointIndex 0): one plain, and one with the overlay drawn in.
                imgSnapshotProbe = SnapCameraImage(new Rectangle?(), false);
                imgSnapshotProbeWithGUI = SnapCameraImage(new Rectangle?(), true);
            }

            if (m_pConfig.m_SnapshotsSave)
            {
                Rectangle? cutRect = null;
                if (m_pConfig.m_SnapshotsCut)
                {
                    // With cutting enabled, the before-shot image is the third-of-frame box around
                    // the crosshair from GetSnapshotCutRectangle.
                    cutRect = GetSnapshotCutRectangle();
                }

                // Снимок перед выстрелом
                imgSnapshotBeforeFire = SnapCameraImage(cutRect, false);
            }

            // делаем обстрел
            StartFire();
            
            // The after-shot image is taken as soon as StartFire returns, with the cut box
            // recomputed from the same crosshair position.
            if (m_pConfig.m_SnapshotsSave)
            {
                Rectangle? cutRect = null;
                if (m_pConfig.m_SnapshotsCut)
                {
                    cutRect = GetSnapshotCutRectangle();
                }

                // Снимок после выстрела
                imgSnapshotAfterFire = SnapCameraImage(cutRect, false);
            }

            // сохраняем снимок после последнего обстрела траектории
            if (m_pConfig.m_SnapshotsSave && m_TrajectoryRunner.IsLastPoint())
            {
                // A full-frame image after the path is taken only at the last point.
                imgSnapshotProbeAfterTrajectory = SnapCameraImage(new Rectangle?(), false);
            }
            

            // The received flag is consumed here. If it is set, the pictures are stored and the
            // run goes on; if not, the whole run is aborted and the cached snapshots are disposed.
            // The check runs right after StartFire in this handler, so it depends on the host
            // event having set the flag by then.
            if (m_bMeasurementWasRecievedFlag)
            {
                m_bMeasurementWasRecievedFlag = false;
                // Pictures are stored before OnFireFinished, which may end the run and clear the
                // zone and path.
                PushAllPicturesToSpectrumAndDispose();
                OnFireFinished();
            }
            else
            {
                // Aborting also disposes every snapshot taken in this tick.
                AbortTrajectory();
            }
        }

        /// <summary>
        /// Собирает все закешированные заранее снимки проб и кидает их в атом
        /// </summary>
        protected void PushAllPicturesToSpectrumAndDispose()
        {            
            // Each cached bitmap that is set is wrapped, labelled, saved, disposed and cleared, so
            // each snapshot is stored at most once. The three overview shots go to the probe whose
            // ID was set in StartTrajectoryMeasurement.
            if (imgSnapshotProbe != null)
            {
                AtomNET.PictureForStorage_Net pic = GetGeneralMyPictureForStorage(imgSnapshotProbe);
                FillPictureForStorage_Probe(pic);                
                SavePictureToSpectrumSPD(pic, m_ProbeIDForSave);
                pic.Dispose();
                pic = null;

                // The bitmap is disposed even if saving returned false.
                SnapshotDispose(imgSnapshotProbe);
                imgSnapshotProbe = null;
            }

            if (imgSnapshotProbeWithGUI != null)
            {
                AtomNET.PictureForStorage_Net pic = GetGeneralMyPictureForStorage(imgSnapshotProbeWithGUI);
                FillPictureForStorage_ProbeWithGUI(pic);
                SavePictureToSpectrumSPD(pic, m_ProbeIDForSave);
                pic.Dispose();
                pic = null;

                SnapshotDispose(imgSnapshotProbeWithGUI);
                imgSnapshotProbeWithGUI = null;
            }

            if (imgSnapshotProbeAfterTrajectory != null)
            {
                AtomNET.PictureForStorage_Net pic = GetGeneralMyPictureForStorage(imgSnapshotProbeAfterTrajectory);
                FillPictureForStorage_ProbeAfterTrajectory(pic);                
                SavePictureToSpectrumSPD(pic, m_ProbeIDForSave);
                pic.Dispose();
                pic = null;

                SnapshotDispose(imgSnapshotProbeAfterTrajectory);
                imgSnapshotProbeAfterTrajectory = null;
            }

            if (imgSnapshotBeforeFire != null)
            {
                AtomNET.PictureForStorage_Net pic = GetGeneralMyPictureForStorage(imgSnapshotBeforeFire);
                FillPictureForStorage_BeforeFire(pic);                
                // The per-shot images pass -1, which selects the current-storage branch of
                // SavePictureToSpectrumSPD instead of the probe.
                SavePictureToSpectrumSPD(pic, -1);
                pic.Dispose();
                pic = null;

                SnapshotDispose(imgSnapshotBeforeFire);
                imgSnapshotBeforeFire = null;
            }

            if (imgSnapshotAfterFire != null)
            {
                AtomNET.PictureForStorage_Net pic = GetGeneralMyPictureForStorage(imgSnapshotAfterFire);
                FillPictureForStorage_AfterFire(pic);
                SavePictureToSpectrumSPD(pic, -1);
                pic.Dispose();
                pic = null;

                SnapshotDispose(imgSnapshotAfterFire);
                imgSnapshotAfterFire = null;
            }
        }

        /// <summary>
        /// Возвращает прямоугольник из области камерного кадра
        /// </summary>
        protected Rectangle GetSnapshotCutRectangle()
        {
            // The centre is the crosshair position in frame pixels, and the box is a third of the
            // frame in each direction.
            DecimalPoint cutRectCenter = new DecimalPoint(m_pConfig.m_FirePositionInCamera.x * (Decimal)cameraControl.Resolution.Width, m_pConfig.m_FirePositionInCamera.y * (Decimal)cameraControl.Resolution.Height);
            Size cutSizeFromCenter = new Size(cameraControl.Resolution.Width / 3, cameraControl.Resolution.Height / 3);

            // For example, 1280x720 with the crosshair at (0.5, 0.5) gives a 426 x 240 box at
            // (427, 240); at (0.9, 0.5) the box would reach x = 1365 and is clipped below.
            Rectangle cutRect = new Rectangle((int)(cutRectCenter.x - cutSizeFromCenter.Width / 2), (int)(cutRectCenter.y - cutSizeFromCenter.Height / 2), cutSizeFromCenter.Width, cutSizeFromCenter.Height);

            // Clipped to the frame; a box fully outside gives an empty rectangle, which
            // SnapCameraImage ignores, so no cut is made.
            return Rectangle.Intersect(cutRect, new Rectangle(0, 0, cameraControl.Resolution.Width, cameraControl.Resolution.Height));
        }

        /// <summary>
        /// Окончен одиночный обстрел
        /// </summary>
        protected void OnFireFinished()
        {
            // Adds the measured spectrum as a table row under the saved probe, named by
            // MakeSpectrumName from the runner's current index, before the index is advanced
            // below.
            m_pMiddleMan.TABLE_AddCurrentSpectr(this.m_ProbeIDForSave, MakeSpectrumName());

            GUI_UpdateSupportPosition(null);

            // обновление тек. положения
            UpdateCurrentRealPosition(null);

            // обрабатываем конец траектории обстрела
            if (m_TrajectoryRunner.IsLastPoint())
            {
                // On the last point the run ends here; OnTrajectoryFinished ends a firing run only
                // on failure.
                FinishTrajectoryMeasurement();
            }
            else
            {
                // переход на следующую точку траектории
                m_TrajectoryRunner.MoveNext();

                // обновление изображения с камеры (отображаемое положение точки обстрела)
                UpdateCameraBitmap();
            }
        }

        /// <summary>
        /// Формирует название измерения из точки траектории, например: "3 из 10", "1 из 60, [3, 4]"
        /// </summary>
        protected String MakeSpectrumName()
        {
            // Returns null when there is no current path.
            if (m_TrajectoryRunner.CurrentTrajectory == null || m_TrajectoryRunner.CurrentTrajectory.Points == null)
            {
                return null;
            }

            int count = m_TrajectoryRunner.CurrentTrajectory.Points.Count;
            String specName = null;

            if (m_pProgramState.Is(eStateProgram.STATE_Dots))
            {
                specName = String.Format("{0} из {1}", m_TrajectoryRunner.PointIndex + 1, count);
            }
            else if (m_pProgramState.Is(eStateProgram.STATE_Trajectory))
            {
                specName = String.Format("{0} из {1}", m_TrajectoryRunner.PointIndex + 1, count);
            }
            else if (m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                // Row and column follow the row-major order of MakeTrajectoryFromZone. With 4
                // columns, PointIndex 6 is row 1, column 2, printed 1-based as "7 из N. [3, 2]",
                // column first.
                int row = m_TrajectoryRunner.PointIndex / m_ZoneFireplacesCount.Width;
                int col = m_TrajectoryRunner.PointIndex % m_ZoneFireplacesCount.Width;

                specName = String.Format("{0} из {1}. [{2}, {3}]", m_TrajectoryRunner.PointIndex + 1, count, col + 1, row + 1);
            }

            // Null in any state other than the three firing modes.
            return specName;
        }

        /// <summary>
        /// Даем запуск измерению для атома
        /// </summary>
        protected void StartFire()
        {
            // Asks the host for an automatic measurement. A refusal is only reported, and the tick
            // then goes on to its received-flag check.
            if (!m_pMiddleMan.MAIN_StartMeasurement(AtomNET.MeasurementStartType.Automatic))
            {                
                MessageBox.Show("Не удалось запустить измерение", "Ошибка при запуске измерения", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Окончен обстрел траектории
        /// </summary>
        protected void OnTrajectoryFinished(object sender, Device.TrajectoryFinishedEventArgs e)
        {
            // A failure always ends the run and shows the runner's reason.
            if (e.Failed)
            {
                FinishTrajectoryMeasurement();
                MessageBox.Show(e.FailReason);
            }
            else
            {
                // A normal finish ends things only for a plain move; firing runs finish from
                // OnFireFinished after the last shot.
                if (m_pProgramState.Is(eStateProgram.STATE_Moving))
                {
                    FinishTrajectoryMeasurement();
                }
            }
        }

        /// <summary>
        /// Отмена траектории
        /// </summary>
        protected void OnTrajectoryAborted()
        {
            FinishTrajectoryMeasurement();
        }

        /// <summary>
        /// Финишируем обстрел траектории
        /// </summary>
        protected void FinishTrajectoryMeasurement()
        {
            // Must be read before the state switch below resets the state to Main.
            bool isMovingOnly = m_pProgramState.Is(eStateProgram.STATE_Moving);

            // возвращаемся в состояние по умолчанию
            SwitchState_ChangeState(eStateProgram.STATE_Main);

            // The runner's state is cleared after the switch, which has already stopped the stage
            // through Support_Stop.
            m_TrajectoryRunner.ClearState();

            if (isMovingOnly)
            {
                // A plain move leaves the user's path and zone untouched.
                return;
            }

            // After a firing run, the zone and the generated path are cleared.
            // MakeTrajectoryFromZone with a null zone empties m_Trajectory, so dots and polylines
            // are wiped too.
            m_TrajectoryZone = null;
            MakeTrajectoryFromZone();
            // Automation is restored only when StartTrajectoryMeasurement saved it. -1 means
            // nothing is saved and is set back, so a second finish does not restore it again.
            if (m_AtomAutomationMode != -1)
            {
                m_pMiddleMan.TABLE_Automation_Set(m_AtomAutomationMode);
                m_AtomAutomationMode = -1;
            }
        }

        /// <summary>
        /// Запускаем обстрел траектории обстрела для записи в спектр и пробу
        /// </summary>
        protected void StartTrajectoryMeasurement()
        {
            // The host's automation setting is saved and switched off for the run;
            // FinishTrajectoryMeasurement restores it.
            m_AtomAutomationMode = m_pMiddleMan.TABLE_Automation_Get();
            m_pMiddleMan.TABLE_Automation_TurnOff();

            // An existing probe with this name is reused, otherwise a new one is added. Its ID
            // becomes the target for the overview pictures and the spectrum rows.
            AtomNET.TProbe firstProbeSearched = m_pMiddleMan.DATAITEM_GetFirstProbeByName(m_ProbeNameForSave, true);
            if (firstProbeSearched == null)
            {
                m_ProbeIDForSave = m_pMiddleMan.TABLE_Add_Probe(m_ProbeNameForSave);
            }
            else
            {
                m_ProbeIDForSave = firstProbeSearched.ID;
            }
        }

        /// <summary>
        /// Координаты поддержки изменились
        /// </summary>
        protected void OnPositionChanged(object sender, Device.PositionChangedEventArgs e)
        {
            // Real coordinates are updated first because the overlay rebuilt below converts
            // trajectory points using CurrentPointReal.
            UpdateCurrentRealPosition(e.CurrentPosition);

            GUI_UpdateSupportPosition(e.CurrentPosition);

            // Redrawn at each reported position so the path and zone follow the moving view.
            UpdateCameraBitmap();
        }

        /// <summary>
        /// Обновление текущих координат поддержки для 
        /// </summary>
        protected void UpdateCurrentRealPosition(HardwareDevices.SupportDevicePoint point)
        {
            // обновление тек. положения в реальных единицах
            if (point == null)
            {
                // With no point supplied, the device is queried; a null answer leaves every
                // calibration position unchanged.
                point = m_Support.Position2D();
            }

            if (point == null)
            {
                return;
            }

            CalibrationMain.CurrentPointSupport = point;

            // Real position = start real + motor offset converted per axis. For example, with
            // start support X 1000 and current X 3000, MotorToRealX(2000) is added to
            // StartPointReal.x.
            CalibrationMain.CurrentPointReal.x = CalibrationMain.StartPointReal.x + CalibrationMain.MotorToRealX((Decimal)(CalibrationMain.CurrentPointSupport.X - CalibrationMain.StartPointSupport.X));
            CalibrationMain.CurrentPointReal.y = CalibrationMain.StartPointReal.y + CalibrationMain.MotorToRealY((Decimal)(CalibrationMain.CurrentPointSupport.Y - CalibrationMain.StartPointSupport.Y));
        }

        /// <summary>
        /// Сохранение конфигурации в файл
        /// </summary>
        public void SaveConfig()
        {
            // Does nothing before the config exists.
            if (m_pConfig == null)
            {
                return;
            }

            // сохраняем настройки в файл
            string configPath = FindConfigPath();
            try
            {
                // Save errors are shown and swallowed, so unload and option handling continue.
                m_pConfig.SaveToFile(configPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Не удалось сохранить файл конфигурации:\n" + configPath + "\n\nОшибка:\n" + ex.Message);
            }
        }

        private static String FindConfigPath()
        {
            // Startup folder, a separator, then the relative name, whose own separator is a
            // backslash.
            return Path.GetFullPath(Application.StartupPath) + Path.DirectorySeparatorChar + FILE_OPTIONS_XML;
        }

        /// <summary>
        /// Инициализация поддержки устройства двумерно
        /// </summary>
        protected bool InitSupport()
        {
            // m_Support is assigned before connecting and stays set even when the connection
            // fails.
            m_Support = new SupportDevice();

            // Both axes are marked inverted before connecting.
            m_Support.IsInvertedVertical = true;
            m_Support.IsInvertedHorizontal = true;

            bool connected = false;
            try
            {
                // An exception from Connect counts as a failed connection.
                connected = m_Support.Connect(1, 50);
            }
            catch (Exception)
            {
                connected = false;
            }

            if (connected)
            {
                // определяемся с COM-портом для фокусировки
                int PortNumberFocus = m_Support.ComPortIndex;
                // The focus device is tried only when the stage's ComPortIndex is 2 or more, using
                // that index minus 1; a stage on index 4 means focus is tried on 3.
                if (PortNumberFocus >= 2)
                {
                    m_SupportFocus = new SupportDevice();

                    bool connectedFocus = false;

                    try
                    {
                        // Exceptions count as failure, as for the stage.
                        connectedFocus = m_SupportFocus.Connect(1, PortNumberFocus - 1);
                    }
                    catch (Exception)
                    {
                        connectedFocus = false;
                    }

                    if (!connectedFocus)
                    {
                        // A focus device that did not connect is closed, disposed and nulled, so
                        // GUI_UpdateFocusPanel hides the focus panel.
                        if (m_SupportFocus != null)
                        {
                            m_SupportFocus.Close();
                            m_SupportFocus.Dispose();
                            m_SupportFocus = null;
                        }
                    }
                }
            }

            // Only the stage connection decides the result; the focus device is optional.
            return connected;
        }

        /// <summary>
        /// Траекторная точка свободно выстреливается в поддержке
        /// </summary>
        protected bool InSupportRange(TrajectoryPoint trajectory_point)
        {
            // Converts the point to absolute motor steps and compares it with the configured
            // range, in which Y must lie between Bottom and Top, so Top is the larger motor Y; the
            // limits count as inside. With Left 0, Right 10000, Bottom 0, Top 8000, a point at
            // (5000, 9000) is outside.
            HardwareDevices.SupportDevicePoint abs_motor = CalibrationMain.AbsRealToAbsMotor(trajectory_point);

            if (abs_motor.X < m_pConfig.m_SupportRanges.Left || abs_motor.X > m_pConfig.m_SupportRanges.Right || abs_motor.Y > m_pConfig.m_SupportRanges.Top || abs_motor.Y < m_pConfig.m_SupportRanges.Bottom)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Перемещение в указанную позицию
        /// </summary>
        protected bool MoveToPicturePoint(DecimalPoint picture_point)
        {
            // Screen point to trajectory point; null when no resolution or calibration mapping is
            // available.
            TrajectoryPoint trajectory_point = GetTrajectoryPointFromPicture(picture_point);
            if (trajectory_point == null)
            {
                return false;
            }

            // Targets outside the stage range are refused with false.
            if (!InSupportRange(trajectory_point))
            {
                return false;
            }

            // The shared one-point path is refilled on every call.
            m_TrajectorySimpleMove.Points.Clear();
            m_TrajectorySimpleMove.Points.Add(trajectory_point);

            // если текущего обстрела нет, то запустим на простое перемещение в указанную позицию 
            if (!m_TrajectoryRunner.HasTrajectory)
            {
                // переход в состояние, которое не запускает таймеры на задержки
                SwitchState_ChangeState(eStateProgram.STATE_Moving);

                // Moving state is set before starting, so OnStepFinished arms no fire timer. When
                // a run is already active, the point is stored but no move starts, and true is
                // still returned.
                m_TrajectoryRunner.MoveStart(m_TrajectorySimpleMove);

                // перерисовка
                UpdateAll();
            }

            // True means the target was accepted, not that the stage has arrived.
            return true;
        }

        /// <summary>
        /// Кликнули на изображении камеры
        /// </summary>
        private void cameraControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (!cameraControl.CameraCreated)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // A left press on the video sets the capture flag in every state; MouseMove and
                // MouseCaptureChanged read it.
                bMouseCapturedOnVideo = true;
            }

            // остановка перемещения со слежением и передвижение на указанное место
            if (m_pProgramState.Is(eStateProgram.STATE_Main))
            {
                // левую нажали на видео, то устанавливаем захват мыши на него
                if (e.Button == MouseButtons.Left)
                {
                    // Main: a left press starts drag steering from the cursor's offset to the
                    // crosshair.
                    MoveSupportMouseCaptured();
                }
                else if (e.Button == MouseButtons.Middle)
                {
                    // A middle press moves the stage to the clicked point.
                    MoveToPicturePoint(new DecimalPoint((Decimal)e.Location.X, (Decimal)e.Location.Y));
                }
            }
            else if (!m_pProgramState.Is(eStateProgram.STATE_Moving))
            {
                // Firing modes outside Moving: clicks edit the path.
                if (m_pProgramState.Is(eStateProgram.STATE_Zone))
                {
                    if (e.Button != MouseButtons.Left)
                    {
                        return;
                    }

                    if (!cameraControl.CameraCreated)
                    {
                        return;
                    }

                    // запоминаем траекторную точку и начинаем рисовать прямогульник
                    TrajectoryPoint trajectoryPoint = GetTrajectoryPointFromPicture(new DecimalPoint((Decimal)e.Location.X, (Decimal)e.Location.Y));

                    if (trajectoryPoint != null && InSupportRange(trajectoryPoint))
                    {
                        // A zone starts as a zero-size rectangle at the pressed point, with left =
                        // right and top = bottom. It has no grid points until MouseMove grows it.
                        m_TrajectoryZone = new TrajectoryZone(trajectoryPoint.x, trajectoryPoint.x, trajectoryPoint.y, trajectoryPoint.y);

                        MakeTrajectoryFromZone();
                    }
                }
                else if (m_pProgramState.Is(eStateProgram.STATE_Dots))
                {
                    TrajectoryPoint trajectoryPoint = GetTrajectoryPointFromPicture(new DecimalPoint((Decimal)e.Location.X, (Decimal)e.Location.Y));

                    if (trajectoryPoint != null && InSupportRange(trajectoryPoint))
                    {
                        // Dots mode: each in-range click adds exactly one point.
                        m_Trajectory.Points.Add(trajectoryPoint);
                    }
                }
                else if (m_pProgramState.Is(eStateProgram.STATE_Trajectory))
                {
                    TrajectoryPoint trajectoryPoint = GetTrajectoryPointFromPicture(new DecimalPoint((Decimal)e.Location.X, (Decimal)e.Location.Y));

                    if (trajectoryPoint != null && InSupportRange(trajectoryPoint))
                    {
                        // соединяем линией от предыдущей точки, чтобы шаг был не больше заданного шага обстрела
                        if (m_Trajectory.Points.Count > 0)
                        {
                            // Polyline mode: intermediate points are inserted so neighbours are no
                            // farther apart than the span.
                            TrajectoryPoint lastPoint = m_Trajectory.Points[m_Trajectory.Points.Count - 1];

                            // Number of inserted points = distance / span, truncated. From (0,0)
                            // to (1,0) with span 0.3 that is (int)3.33 = 3, while a distance of
                            // 0.2 inserts none.
                            int fillCount = (int)(Math.Sqrt((double)((trajectoryPoint.x - lastPoint.x) * (trajectoryPoint.x - lastPoint.x) + (trajectoryPoint.y - lastPoint.y) * (trajectoryPoint.y - lastPoint.y))) / (double)m_pConfig.m_FireSpanTrajectory);
                            for (int fillStep = 0; fillStep < fillCount; fillStep++)
                            {
                                // Fractions (k+1)/(fillCount+1) space them evenly; in the example
                                // they land at 0.25, 0.5 and 0.75, then (1,0) itself is added,
                                // giving gaps of 0.25.
                                TrajectoryPoint fillPoint = new TrajectoryPoint(lastPoint.x + (trajectoryPoint.x - lastPoint.x) * ((decimal)(fillStep + 1) / (decimal)(fillCount + 1)), lastPoint.y + (trajectoryPoint.y - lastPoint.y) * ((decimal)(fillStep + 1) / (decimal)(fillCount + 1)));
                                m_Trajectory.Points.Add(fillPoint);
                            }
                        }

                        m_Trajectory.Points.Add(trajectoryPoint);
                    }
                }
            }

            UpdateAll();
        }

        /// <summary>
        /// Передвижка мыши по месту действия для перемещения поддержки
        /// </summary>
        private void cameraControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Without a camera, movement over the video is ignored.
            if (!cameraControl.CameraCreated)
            {
                return;
            }

            // Acts only while a left press that began on the video is held.
            if (bMouseCapturedOnVideo)
            {
                if (m_pProgramState.Is(eStateProgram.STATE_Main))
                {
                    // Main: the direction is worked out again on each move;
                    // MoveSupportMouseCaptured sends commands only when a direction changes.
                    MoveSupportMouseCaptured();
                }
                else if (m_pProgramState.Is(eStateProgram.STATE_Zone))
                {
                    if (e.Button != MouseButtons.Left)
                    {
                        return;
                    }

                    if (!cameraControl.CameraCreated)
                    {
                        return;
                    }

                    if (m_TrajectoryZone == null)
                    {
                        return;
                    }

                    // запоминаем траекторную точку и начинаем рисовать прямогульник
                    TrajectoryPoint trajectoryPoint = GetTrajectoryPointFromPicture(new DecimalPoint((Decimal)e.X, (Decimal)e.Y));

                    if (trajectoryPoint == null || !InSupportRange(trajectoryPoint))
                    {
                        return;
                    }

                    // The zone changes only while the cursor point has x >= Left and y <= Bottom
                    // in trajectory units. The point then becomes Right and Top, while Left and
                    // Bottom stay at the anchor set in MouseDown.
                    if (m_TrajectoryZone.Left <= trajectoryPoint.x && m_TrajectoryZone.Bottom >= trajectoryPoint.y)
                    {
                        m_TrajectoryZone = new TrajectoryZone(m_TrajectoryZone.Left, trajectoryPoint.x, trajectoryPoint.y, m_TrajectoryZone.Bottom);
                    }

                    // The grid is rebuilt during the drag so its points and count label follow the
                    // cursor.
                    MakeTrajectoryFromZone();

                    UpdateAll();
                }
            }
        }

        /// <summary>
        /// Кнопка освещения включена или выключена
        /// </summary>
        private void checkBoxLight_Click(object sender, EventArgs e)
        {
            // Without the external light-control window, the click is undone by flipping Checked
            // back, so the box keeps matching the unchanged light.
            if (!Stuff.LaserLight.IsGeneratorHWNDCorrect())
            {
                checkBoxLight.Checked = !checkBoxLight.Checked;				
				MessageBox.Show("Для выполнения данной функции требуется запустить программу управления лазером.\n\nДанная программа или не запущена, или не была найдена.", "Не запущена программа управления лазером", MessageBoxButtons.OK, MessageBoxIcon.Warning);				
                return;
            }

            UpdateLightButton();
        }

        /// <summary>
        /// Включаем или выключаем освещение по нажатии кнопки
        /// </summary>
        protected void UpdateLightButton()
        {
            // Syncs the light to the box: when the two already agree nothing is sent, otherwise
            // the box's value decides between TurnOn and TurnOff.
            bool noUpdate = false;

            // ничего не делаем, GUI и состояние совпадают
            if (checkBoxLight.Checked == Stuff.LaserLight.LaserLight_GetState())
            {
                checkBoxLight.Checked = Stuff.LaserLight.LaserLight_GetState();
                noUpdate = true;
            }

            // GUI и состояние не совпали, обновляем состояние
            if (!noUpdate)
            {
                // Checked here is the value the click just set.
                if (checkBoxLight.Checked)
                {
                    Stuff.LaserLight.LaserLight_TurnOn();
                }
                else
                {
                    Stuff.LaserLight.LaserLight_TurnOff();
                }
            }
        }

        /// <summary>
        /// Кнопка управления поддержкой вверх, вниз, и т.д.
        /// </summary>
        private void buttonMove_MouseCaptureChanged(object sender, EventArgs e)
        {
            Control senderControl = sender as Control;
            if (senderControl == null)
            {
                return;
            }

            // отпустили с кнопки: нужно остановить прокручивание
            if (senderControl.Capture == false && senderControl.Tag != null)
            {
                // Losing capture while Tag is still set means the press that started a move has
                // ended. Clearing Tag first makes the stop run only once for that press.
                senderControl.Tag = null;
                Support_Stop();
            }
        }

        /// <summary>
        /// Кнопка управления поддержкой вверх, вниз, и т.д.
        /// </summary>
        private void buttonMove_MouseDown(object sender, MouseEventArgs e)
        {
            Control senderControl = sender as Control;
            if (senderControl == null)
            {
                return;
            }

            // Marks this button as holding an active move, for the capture-change handler.
            senderControl.Tag = 1;

            int axis = -1;
            int steps = 0;
            // One move command of 10000 steps is sent: up and right are positive, down and left
            // negative. Releasing the button calls Support_Stop, so the hold time sets the
            // distance, up to 10000 steps.
            int move_increment = 10000;

            if (senderControl == buttonMoveUp)
            {
                axis = HardwareDevices.SupportDevice.AxisVertical;
                steps = move_increment;
            }
            else if (senderControl == buttonMoveDown)
            {
                axis = HardwareDevices.SupportDevice.AxisVertical;
                steps = -move_increment;
            }
            else if (senderControl == buttonMoveLeft)
            {
                axis = HardwareDevices.SupportDevice.AxisHorizontal;
                steps = -move_increment;
            }
            else if (senderControl == buttonMoveRight)
            {
                axis = HardwareDevices.SupportDevice.AxisHorizontal;
                steps = move_increment;
            }

            if (axis != -1)
            {
                // блокируем движение со снарядом
                m_ManualMoving = true;

                // m_ManualMoving hides the range frame and, in Main, shows the stop button;
                // UpdateAll applies this before the move starts.
                UpdateAll();

                // Only a known button gets this far, because axis stays -1 for any other sender.
                m_Support.Move(axis, steps);                
            }
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            if (m_pProgramState.Is(eStateProgram.STATE_Moving))
            {
                AbortTrajectory();
            }
            else if (m_pProgramState.Is(eStateProgram.STATE_Main))
            {
                Support_Stop();
            }
        }

        /// <summary>
        /// Остановка перемещения
        /// </summary>
        protected void Support_Stop()
        {
            if (m_Support != null)
            {
                // разблокируем движение со снарядом
                m_ManualMoving = false;

                m_Support.Stop2D();

                // Direction memory is reset, so the next drag sends a fresh Move even in the same
                // direction.
                m_iPrevDirection_Move_X = 0;
                m_iPrevDirection_Move_Y = 0;

                // The position is read back after stopping, so the label and the real coordinates
                // show where the stage halted.
                UpdateCurrentRealPosition(null);

                GUI_UpdateSupportPosition(null);

                UpdateAll();
            }
        }

        /// <summary>
        /// Остановка перемещения устройства перемещения
        /// </summary>
        protected void SupportFocus_Stop()
        {
            if (m_SupportFocus != null)
            {
                // Stops the focus device; the sample stage and its direction memory are untouched.
                m_SupportFocus.Stop2D();

                UpdateAll();
            }
        }

        /// <summary>
        /// Вывод координат поддержки в шагах и состояния устройства
        /// </summary>
        protected void GUI_UpdateSupportPosition(HardwareDevices.SupportDevicePoint point)
        {
            // обновление тек. положения
            if (point == null)
            {
                // A null point makes the device be queried; a null result clears the label.
                point = m_Support.Position2D();
            }

            // отображаем текущее положение в шагах
            if (point != null)
            {
                labelRealPosition.Text = point.ToString();
            }
            else
            {
                labelRealPosition.Text = string.Empty;
            }

           
            // The state text is refreshed together with the position.
            labelImageScale.Text = m_Support.State.ToString();
        }

        private void labelImageScale_Click(object sender, EventArgs e)
        {
            // Clicking refreshes the state text on demand.
            labelImageScale.Text = m_Support.State.ToString();
        }

        /// <summary>
        /// Функция преобразует координаты кадра или на экране в траекторные координаты
        /// </summary>
        protected TrajectoryPoint GetTrajectoryPointFromPicture(DecimalPoint point)
        {
            // Inverse of GetImagePointFromTrajectory. The screen pixel is mapped to a frame pixel
            // with FrameToImage, offset from the crosshair, scaled to real units with Y flipped,
            // then shifted by how far the stage has moved since startup.
            if (cameraControl == null || cameraControl.Resolution == null || cameraControl.Resolution.Width == 0 || cameraControl.Resolution.Height == 0 || point == null)
            {
                return null;
            }
            
            // Crosshair in frame pixels, for example (0.5, 0.5) on 1280x720 gives (640, 360).
            DecimalPoint fire_position_camera = new DecimalPoint(m_pConfig.m_FirePositionInCamera.x * (Decimal)cameraControl.Resolution.Width, m_pConfig.m_FirePositionInCamera.y * (Decimal)cameraControl.Resolution.Height);

            // Null when the calibration cannot map the screen point.
            DecimalPoint position_in_image = CalibrationMain.FrameToImage(point);
            if (position_in_image == null)
            {
                return null;
            }

            // разность между запоминаемым и текущим положением в пикселах
            decimal image_x = CalibrationMain.PixelToRealX(position_in_image.x - fire_position_camera.x);
            // перевод координат в соответствии в сторону увеличения шагов
            decimal image_y = CalibrationMain.PixelToRealY(-(position_in_image.y - fire_position_camera.y));

            // Example: a point 100 px right of the crosshair for which PixelToRealX gives 0.5,
            // with the stage 2.0 right of its start, gives trajectory x = 0.5 + 2.0 = 2.5.
            return new TrajectoryPoint(image_x + CalibrationMain.CurrentPointReal.x - CalibrationMain.StartPointReal.x, image_y + CalibrationMain.CurrentPointReal.y - CalibrationMain.StartPointReal.y);
        }

        /// <summary>
        /// Функция преобразует позицию на изображении в пикселы кадра камеры
        /// </summary>
        protected DecimalPoint GetImagePointFromTrajectory(TrajectoryPoint trajectory_point)
        {
            // Returns null without a usable resolution; the drawing code then skips the point.
            if (cameraControl == null || cameraControl.Resolution == null || cameraControl.Resolution.Width == 0 || cameraControl.Resolution.Height == 0)
            {
                return null;
            }

            // сдвиг центра кадра относительно константной точки
            DecimalPoint fire_position_camera = new DecimalPoint(m_pConfig.m_FirePositionInCamera.x * (Decimal)cameraControl.Resolution.Width, m_pConfig.m_FirePositionInCamera.y * (Decimal)cameraControl.Resolution.Height);

            // Offset of the point from the current stage position: the trajectory point minus
            // (current - start).
            DecimalPoint diff = new DecimalPoint(trajectory_point.x + CalibrationMain.StartPointReal.x - CalibrationMain.CurrentPointReal.x, trajectory_point.y + CalibrationMain.StartPointReal.y - CalibrationMain.CurrentPointReal.y);
            
            // Real units back to pixels relative to the crosshair.
            DecimalPoint pixelpoint = CalibrationMain.RealToPixel(diff);

            // Y is negated back before adding the crosshair, so a larger real Y gives a smaller
            // pixel Y. Reversing the example above, x 2.5 with the stage 2.0 from start gives 0.5
            // and then 100 px right of the crosshair.
            return new DecimalPoint(pixelpoint.x + fire_position_camera.x, -pixelpoint.y + fire_position_camera.y);
        }

        /// <summary>
        /// Переходит в состояние programState, со сбросом других кнопок состояния, также обрабатывает окончание состояния, кнопку стоп
        /// </summary>
        protected void SwitchState_ChangeState(eStateProgram state)
        {
            // Each state change also stops the stage and refreshes the controls and the overlay,
            // since both depend on the state.
            m_pProgramState.Set(state);

            Support_Stop();
            UpdateAll();
        }

        private void cameraControl_SizeChanged(object sender, EventArgs e)
        {
            if (CalibrationMain != null)
            {
                // The calibration's frame size follows the control's size, paired with m_ImageSize
                // for frame/image conversion; the null test covers resizes before a calibration is
                // set.
                CalibrationMain.m_FrameSize = cameraControl.Size;
            }
        }

        /// <summary>
        /// Получаем позицию курсора на видеоокошке, в координатах, где 0, 0 в центре этой области
        /// </summary>
        protected void _CameraControl_MathCursorPosition(out double x, out double y)
        {
            x = 0.0;
            y = 0.0;

            Point cursorPosition = cameraControl.PointToClient(Cursor.Position);
            // The control's middle is the default centre, used when no resolution is available.
            Point cameraSpotCenter = new Point(cameraControl.Width / 2, cameraControl.Height / 2);

            if (cameraControl != null && cameraControl.Resolution != null && cameraControl.Resolution.Width != 0 && cameraControl.Resolution.Height != 0)
            {
                DecimalPoint fire_position_camera = new DecimalPoint(m_pConfig.m_FirePositionInCamera.x * (Decimal)cameraControl.Resolution.Width, m_pConfig.m_FirePositionInCamera.y * (Decimal)cameraControl.Resolution.Height);

                // Otherwise the centre is the crosshair mapped from frame pixels to screen pixels,
                // so steering is measured from the crosshair.
                DecimalPoint cameraSpotCenterInImage = CalibrationMain.ImageToFrame(fire_position_camera);

                cameraSpotCenter = new Point((int)Decimal.Round(cameraSpotCenterInImage.x), (int)Decimal.Round(cameraSpotCenterInImage.y));
            }

            // Offsets in screen pixels relative to that centre.
            x = cursorPosition.X - cameraSpotCenter.X;
            y = cursorPosition.Y - cameraSpotCenter.Y;

            // пикселы координаты измеряются сверху-вниз, а наше движение координат "кнопкой крутим" снизу-вверх, поэтому делаем инверсию
            y = -y;
        }

        /// <summary>
        /// Получаем позицию курсора на видеоокошке, где 0, 0 данной области
        /// </summary>        
        protected Point _CameraControl_CursorPosition()
        {
            return cameraControl.PointToClient(Cursor.Position);
        }

        /// <summary>
        /// Перемещение поддержки, с захватом на мышь
        /// </summary>
        protected void MoveSupportMouseCaptured()
        {
            // получаем координаты курсора на видеоокошке, в координатах, где 0, 0 начальные
            double x = 0.0f;
            double y = 0.0f;
            _CameraControl_MathCursorPosition(out x, out y);

            // 5000 steps per command, half the button increment.
            int move_increment = 5000;
	
	        // шаг влево, вправо, или отсутствие внутри мертвой зоны
	        int x_step = 0;
            int y_step = 0;
	        // Direction per axis is -1, 0 or 1.
	        GetMovementDirection(x, y, out x_step, out y_step);
	

	        // команда на перемещение подается только при смене направления
	        if (m_iPrevDirection_Move_X != x_step)
	        {
                // блокируем движение со снарядом
                m_ManualMoving = true;
                // When the direction goes back to 0, a Move of 0 steps is sent for that axis;
                // otherwise the move runs 5000 steps in the new direction.
                m_Support.Move(HardwareDevices.SupportDevice.AxisHorizontal, x_step * move_increment);
		        
                m_iPrevDirection_Move_X = x_step;
	        }

            if (m_iPrevDirection_Move_Y != y_step)
            {
                // блокируем движение со снарядом
                m_ManualMoving = true;
                m_Support.Move(HardwareDevices.SupportDevice.AxisVertical, y_step * move_increment);
		        
                m_iPrevDirection_Move_Y = y_step;
            }

            // Only the controls are refreshed here (for example the stop button once
            // m_ManualMoving is set); the overlay is not rebuilt.
            GUI_UpdateStuff();
        }
	
        /// <summary>
        /// Направление движения в случае выхода за пределы мертвой зоны, уменьшение для каждого измерения x и y расстояния, что была пересечена от центра
        /// </summary>
        protected void GetMovementDirection(double x, double y, out int x_step, out int y_step)
        {
	        x_step = 0;
            y_step = 0;

	        const double PI = Math.PI;
	        const double angle_to_degree = 180/PI;

	        // Angle of the cursor from the centre in degrees, from -180 to 180, with y already
	        // pointing up. The cursor exactly on the centre gives atan2(0,0) = 0, which counts as
	        // right.
	        double angle = angle_to_degree*Math.Atan2(y, x);

	        // в диапазоне от -60 до 60 гр - право
	        if (angle >= -60.0 && angle <= 60.0)
	        {
		        // Sectors overlap by 30 degrees, so diagonals move both axes: 45 degrees gives x =
		        // 1 and y = 1, 0 degrees gives x only, and 90 degrees gives y only.
		        x_step = 1;
        	}
	        // в диапазоне > 120 или < -120 - лево, включая края ограничения 120 и -120
	        else if (angle <= -120.0 || angle >= 120.0)
	        {
		        x_step = -1;
	        }

	        // в диапазоне от 30 до 150 - верх, включая края 30 и 150
	        if (angle >= 30.0 && angle <= 150.0)
	        {
		        // 135 degrees gives x = -1 and y = 1, and -90 degrees gives y = -1 alone.
		        y_step = 1;
	        }
	        // в диапазоне < -30 и > -150 - низ, включая края -30 и -150
	        else if (angle <= -30.0 && angle >= -150.0)
	        {
		        y_step = -1;
	        }

	        // Both outputs are always assigned, so callers may use them without extra checks.
	        return;
        }
	
        private void cameraControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!cameraControl.CameraCreated)
            {
                return;
            }

            // в обычном режиме двойной клик приводит к остановке и перемещению поддержки в указанную точку (если возможно)
            if (m_pProgramState.Is(eStateProgram.STATE_Main))
            {
                if (e.Button == MouseButtons.Left)
                {
                    // A double-click first raises MouseDown, which in Main starts drag steering;
                    // stopping first cancels that before moving to the point.
                    Support_Stop();
                    MoveToPicturePoint(new DecimalPoint((Decimal)e.Location.X, (Decimal)e.Location.Y));
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // двойное нажатие правой кнопки переносит центр прицела в эту позицию
                    DecimalPoint image = CalibrationMain.FrameToImage(new DecimalPoint((Decimal)e.Location.X, (Decimal)e.Location.Y));

                    // A right double-click re-aims the crosshair: the point in frame pixels is
                    // stored as a fraction of the resolution, for example (960, 360) on 1280x720
                    // gives (0.75, 0.5).
                    if (image != null)
                    {
                        // The new position stays in m_pConfig and is written to the file at the
                        // next SaveConfig.
                        m_pConfig.m_FirePositionInCamera = new NormalizedPoint(image.x / (Decimal)cameraControl.Resolution.Width, image.y / (decimal)cameraControl.Resolution.Height);
                        m_pConfig.m_FirePositionShowCrosshair = true;
                        UpdateCameraBitmap();
                    }
                }
            }
        }

        private void cameraControl_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (!cameraControl.CameraCreated)
            {
                return;
            }

            // отпустили с мыши: нужно остановить прокручивание
            if (cameraControl.Capture == false)
            {
                // Release after a left press on the video: Main stops the steering, and Zone
                // rebuilds the grid for the final rectangle.
                if (bMouseCapturedOnVideo)
                {
                    bMouseCapturedOnVideo = false;
                    if (m_pProgramState.Is(eStateProgram.STATE_Main))
                    {
                        Support_Stop();
                    }
                    else if (m_pProgramState.Is(eStateProgram.STATE_Zone))
                    {
                        if (m_TrajectoryZone == null)
                        {
                            return;
                        }

                        // Final rebuild for the rectangle as released.
                        MakeTrajectoryFromZone();
                    }
                }
            }
        }

        private void checkBoxTrajectory_CheckedChanged(object sender, EventArgs e)
        {
            // Entering a mode clears earlier points; unchecking returns to Main.
            if (checkBoxTrajectory.Checked)
            {
                m_Trajectory.Points.Clear();

                SwitchState_ChangeState(eStateProgram.STATE_Trajectory);
            }
            else
            {
                SwitchState_ChangeState(eStateProgram.STATE_Main);
            }
        }

        private void checkBoxZone_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxZone.Checked)
            {
                m_Trajectory.Points.Clear();
                // Zone mode also drops any earlier zone rectangle.
                m_TrajectoryZone = null;

                SwitchState_ChangeState(eStateProgram.STATE_Zone);
            }
            else
            {
                SwitchState_ChangeState(eStateProgram.STATE_Main);
            }
        }

        private void checkBoxDots_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDots.Checked)
            {
                m_Trajectory.Points.Clear();
                SwitchState_ChangeState(eStateProgram.STATE_Dots);
            }
            else
            {
                SwitchState_ChangeState(eStateProgram.STATE_Main);
            }
        }

        /// <summary>
        /// Обновление доступности функций сдвига для спец. режимов
        /// </summary>
        protected void GUI_UpdateMoveButtons(bool enabled)
        {
            // GUI_UpdateStuff enables these only in Main.
            buttonMoveUp.Enabled = enabled;
            buttonMoveDown.Enabled = enabled;
            buttonMoveLeft.Enabled = enabled;
            buttonMoveRight.Enabled = enabled;
        }
        
        /// <summary>
        /// Обновляем видимость контролов для разных состояний и перерисовываем видеоокошко
        /// </summary>
        protected void UpdateAll()
        {
            // Controls first, then the overlay; both read m_pProgramState and the runner.
            GUI_UpdateStuff();
            UpdateCameraBitmap();
        }

        protected void GUI_UpdateStuff()
        {
            // Each state sets every mode box, the start, stop and cancel buttons, the three
            // setting panels, the move buttons and Options. In a firing mode only that mode's box
            // stays enabled, so the user must leave it before choosing another; while the runner
            // moves, start and cancel hide, stop shows and Options is disabled.
            if (m_pProgramState.Is(eStateProgram.STATE_Dots))
            {
                checkBoxDots.Checked = true;
                checkBoxDots.Enabled = true;

                checkBoxTrajectory.Checked = false;
                checkBoxTrajectory.Enabled = false;

                checkBoxZone.Checked = false;
                checkBoxZone.Enabled = false;

                buttonCancelTrajectory.Visible = m_TrajectoryRunner.IsMoving ? false : true;

                buttonStartTrajectory.Visible = m_TrajectoryRunner.IsMoving ? false : true;
                // Start is enabled only once the path has at least one point.
                buttonStartTrajectory.Enabled = m_Trajectory.Points.Count > 0 ? true : false;

                buttonStopTrajectory.Visible = m_TrajectoryRunner.IsMoving ? true : false;

                panelFireSpanTrajectory.Visible = false;

                panelFireSpanZone.Visible = false;
                
                panelFireDelay.Visible = true;

                GUI_UpdateMoveButtons(false);
                
                buttonOptions.Enabled = !m_TrajectoryRunner.IsMoving;
            }
            else if (m_pProgramState.Is(eStateProgram.STATE_Trajectory))
            {
                checkBoxDots.Checked = false;
                checkBoxDots.Enabled = false;

                checkBoxTrajectory.Checked = true;
                checkBoxTrajectory.Enabled = true;

                checkBoxZone.Checked = false;
                checkBoxZone.Enabled = false;

                buttonCancelTrajectory.Visible = m_TrajectoryRunner.IsMoving ? false : true;

                buttonStartTrajectory.Visible = m_TrajectoryRunner.IsMoving ? false : true;
                buttonStartTrajectory.Enabled = m_Trajectory.Points.Count > 0 ? true : false;

                buttonStopTrajectory.Visible = m_TrajectoryRunner.IsMoving ? true : false;

                panelFireSpanTrajectory.Visible = true;
                // The span field is locked while a run moves, since it changes how points are
                // inserted.
                panelFireSpanTrajectory.Enabled = !m_TrajectoryRunner.IsMoving;

                panelFireSpanZone.Visible = false;
                
                panelFireDelay.Visible = true;

                GUI_UpdateMoveButtons(false);
                
                buttonOptions.Enabled = !m_TrajectoryRunner.IsMoving;
            }
            else if (m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                checkBoxDots.Checked = false;
                checkBoxDots.Enabled = false;

                checkBoxTrajectory.Checked = false;
                checkBoxTrajectory.Enabled = false;

                checkBoxZone.Checked = true;
                checkBoxZone.Enabled = true;

                buttonCancelTrajectory.Visible = m_TrajectoryRunner.IsMoving ? false : true;

                buttonStartTrajectory.Visible = m_TrajectoryRunner.IsMoving ? false : true;
                buttonStartTrajectory.Enabled = m_Trajectory.Points.Count > 0 ? true : false;

                buttonStopTrajectory.Visible = m_TrajectoryRunner.IsMoving ? true : false;

                panelFireSpanTrajectory.Visible = false;

                panelFireSpanZone.Visible = true;
                panelFireSpanZone.Enabled = !m_TrajectoryRunner.IsMoving;

                panelFireDelay.Visible = true;

                GUI_UpdateMoveButtons(false);
                
                buttonOptions.Enabled = !m_TrajectoryRunner.IsMoving;
            }
            else if (m_pProgramState.Is(eStateProgram.STATE_Moving))
            {
                // Plain move: everything except stop is hidden or disabled.
                checkBoxDots.Checked = false;
                checkBoxDots.Enabled = false;

                checkBoxTrajectory.Checked = false;
                checkBoxTrajectory.Enabled = false;

                checkBoxZone.Checked = false;
                checkBoxZone.Enabled = false;

                buttonCancelTrajectory.Visible = false;

                buttonStartTrajectory.Visible = false;

                buttonStopTrajectory.Visible = true;

                panelFireSpanTrajectory.Visible = false;

                panelFireSpanZone.Visible = false;
                
                panelFireDelay.Visible = false;
                                
                GUI_UpdateMoveButtons(false);
                
                buttonOptions.Enabled = false;
            }
            else
            {
                // Main: all three mode boxes are enabled and unchecked.
                checkBoxDots.Checked = false;
                checkBoxDots.Enabled = true;

                checkBoxTrajectory.Checked = false;
                checkBoxTrajectory.Enabled = true;

                checkBoxZone.Checked = false;
                checkBoxZone.Enabled = true;

                buttonCancelTrajectory.Visible = false;

                buttonStartTrajectory.Visible = false;

                // In Main, stop is visible only during a manual stage move.
                buttonStopTrajectory.Visible = m_ManualMoving ? true : false;

                panelFireSpanTrajectory.Visible = false;

                panelFireSpanZone.Visible = false;
                
                panelFireDelay.Visible = false;

                GUI_UpdateMoveButtons(true);
                
                buttonOptions.Enabled = true;
            }

            // Runs for every state.
            GUI_UpdateFocusPanel();
        }

        /// <summary>
        /// Обновляем панель фокусировки
        /// </summary>
        protected void GUI_UpdateFocusPanel()
        {
            // Focus buttons are shown only when a focus device connected.
            panelFocus.Visible = m_SupportFocus != null;
        }

        private void buttonStartTrajectory_Click(object sender, EventArgs e)
        {
            if (m_pProgramState.Is(eStateProgram.STATE_Dots) || m_pProgramState.Is(eStateProgram.STATE_Trajectory) || m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                // стартуем обстрел, когда траектория задана и нет текущего обстрела
                if (m_Trajectory.Points.Count > 0 && !m_TrajectoryRunner.HasTrajectory)
                {
                    // Runs only with a non-empty path and no active run. The dialog is given the
                    // point count and the host's probe collection.
                    ProbeNameAsker asker = new ProbeNameAsker(m_Trajectory.Points.Count);
                    asker.probeCollection = m_pMiddleMan.DATAITEM_Get_ProbeCollection();

                    asker.ShowDialog();

                    // Cancelling the dialog starts nothing.
                    if (asker.bOK)
                    {
                        // запоминаем имя для пробы при измерениях обстрела
                        m_ProbeNameForSave = asker.sProbeName;

                        // Must come before MoveStart, so the probe ID and saved automation setting
                        // exist before the first step can arm the fire timer.
                        StartTrajectoryMeasurement();
                        m_TrajectoryRunner.MoveStart(m_Trajectory);

                        // перерисовка
                        UpdateAll();
                    }
                    // The dialog is disposed whether or not a run started.
                    asker.Dispose();
                }
            }
        }

        private void buttonStopTrajectory_Click(object sender, EventArgs e)
        {
            // Stop cancels a plain move or a firing run through AbortTrajectory, and in Main stops
            // a manual stage move.
            if (m_pProgramState.Is(eStateProgram.STATE_Moving))
            {
                AbortTrajectory();
            }
            else if (m_pProgramState.Is(eStateProgram.STATE_Main))
            {
                Support_Stop();
            }
            else
            {
                AbortTrajectory();
            }
        }

        /// <summary>
        /// Останавливает траекторию обстрела и перемещения в конкретную позицию
        /// </summary>        
        protected void AbortTrajectory()
        {
            // The fire timer is cancelled first, so no shot starts after the abort.
            FireTimerCancel();

            if (m_TrajectoryRunner != null && m_TrajectoryRunner.HasTrajectory)
            {
                // Runner events are detached while MoveStop runs, so no step or finish handler
                // runs as part of stopping, then attached again for the next run.
                TrajectoryRunnerSetEventsOff();
                m_TrajectoryRunner.MoveStop();
                TrajectoryRunnerSetEventsOn();
            }

            // Resets the state to Main and clears the runner; after a firing run it also clears
            // the zone and path and restores automation.
            OnTrajectoryAborted();

            // дисплоузим сделанные снимки
            SnapshotDisposeAll();

            // Redraws with the runner cleared, so the path and range frame show their idle form.
            UpdateAll();
        }

        /// <summary>
        /// Очищаем все снимки по прерыванию траекторного измерения
        /// </summary>
        protected void SnapshotDisposeAll()
        {
            // Disposes all five cached bitmaps and nulls the fields, so nothing is left for
            // PushAllPicturesToSpectrumAndDispose to store.
            SnapshotDispose(imgSnapshotProbe);
            SnapshotDispose(imgSnapshotProbeWithGUI);
            SnapshotDispose(imgSnapshotProbeAfterTrajectory);
            SnapshotDispose(imgSnapshotBeforeFire);
            SnapshotDispose(imgSnapshotAfterFire);

            imgSnapshotProbe = null;
            imgSnapshotProbeWithGUI = null;
            imgSnapshotProbeAfterTrajectory = null;
            imgSnapshotBeforeFire = null;
            imgSnapshotAfterFire = null;
        }

        protected void SnapshotDispose(Bitmap bitmap)
        {
            // Accepts null; the caller clears its own field.
            if (bitmap != null)
            {
                bitmap.Dispose();
            }
        }
        
        private void labelRealPosition_Click(object sender, EventArgs e)
        {
            GUI_UpdateSupportPosition(null);
        }

        private void checkBoxCrosshair_Click(object sender, EventArgs e)
        {
            // The toggle is written into the config (saved later) and the overlay is redrawn.
            m_pConfig.m_FirePositionShowCrosshair = checkBoxCrosshair.Checked;
            UpdateAll();
        }

        private void numericZoneSpanX_ValueChanged(object sender, EventArgs e)
        {
            // Only in zone mode is the value copied to config and the grid rebuilt. For example,
            // going from 0.5 to 0.25 on a 2.3-wide zone raises the columns from 4 to 9.
            if (m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                m_pConfig.m_FireSpansZone.x = numericZoneSpanX.Value;
                MakeTrajectoryFromZone();
                UpdateAll();
            }
        }

        private void numericZoneSpanY_ValueChanged(object sender, EventArgs e)
        {
            if (m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                // Same as the X field, for rows.
                m_pConfig.m_FireSpansZone.y = numericZoneSpanY.Value;
                MakeTrajectoryFromZone();
                UpdateAll();              
            }
        }

        private void numericTrajectorySpan_ValueChanged(object sender, EventArgs e)
        {
            if (m_pProgramState.Is(eStateProgram.STATE_Trajectory))
            {
                // Affects only points added afterwards; existing polyline points are not respaced.
                m_pConfig.m_FireSpanTrajectory = numericTrajectorySpan.Value;
                UpdateAll();
            }
        }

        private void numTrajectoryDelay_ValueChanged(object sender, EventArgs e)
        {
            // Saved in any state and read at the next OnStepFinished.
            m_pConfig.m_FireDelay = numTrajectoryDelay.Value;
        }

        /// <summary>
        /// СНимок в буфер обмена
        /// </summary>
        private void buttonImageToClipboard_Click(object sender, EventArgs e)
        {
            if (SnapImageToBuffer())
            {
                ToolTipMessage(buttonImageToClipboard, "Изображение сохранено в буфер обмена");                
            }
        }

        /// <summary>
        /// Сохраняет снимок в буфер обмена
        /// </summary>
        protected bool SnapImageToBuffer()
        {
            // Full frame with the overlay drawn in; null when no camera is open or the snapshot
            // fails.
            Bitmap pic = SnapCameraImage(new Rectangle?(), true);
            if (pic == null)
            {
                return false;
            }

            // Clipboard.SetImage needs an STA thread; this runs from a click handler on the UI
            // thread.
            Clipboard.SetImage(pic);
            return true;
        }

        /// <summary>
        /// Высвечивает tooltip сообщение с кнопки при ее воздействии
        /// </summary>        
        protected void ToolTipMessage(IWin32Window window, String message)
        {
            // Shows the message anchored to the given control.
            toolTipMessageBox.Show(message, window);
        }

        /// <summary>
        /// Накладывает поверх снимка камеры графику
        /// </summary>
        protected bool AddOverylayToSnapshot(Bitmap snapshot)
        {
            // Without a camera there is no overlay to draw.
            if (!cameraControl.CameraCreated)
            {
                return false;
            }

            Size validSize = snapshot.Size;

            if (validSize.Width <= 0 || validSize.Height <= 0)
            {
                return false;
            }

            // The overlay is built again at the snapshot's own size with a transparent ARGB
            // background, so drawing it over the frame leaves unpainted pixels unchanged.
            Bitmap bmpOverlay = Draw_GenerateColorKeyBitmap(true, snapshot.Size);

            if (bmpOverlay == null)
            {
                return false;
            }

            // Draws straight into the snapshot, so the caller's bitmap is modified in place.
            Graphics g = Graphics.FromImage(snapshot);

            g.DrawImage(bmpOverlay, 0, 0);

            g.Dispose();
            bmpOverlay.Dispose();

            return true;
        }

        /// <summary>
        /// Делает снимок камеры
        /// </summary>
        protected Bitmap SnapCameraImage(Rectangle? cut_rect, bool show_overlay)
        {
            if (!cameraControl.CameraCreated)
            {
                return null;
            }

            Bitmap bmp = null;
            try
            {                
                // Snapshot errors are swallowed and treated as no image.
                bmp = cameraControl.SnapshotSourceImage();
            }
            catch(Exception)
            {

            }

            if (bmp == null)
            {
                return null;
            }

            if (show_overlay)
            {
                // When the overlay cannot be added, null is returned instead of a frame without
                // it.
                if (!AddOverylayToSnapshot(bmp))
                {
                    return null;
                }
            }

            // вырезка из снимка
            Bitmap bmpCut = bmp;
            if (cut_rect.HasValue && cut_rect != null)
            {
                Rectangle rect = cut_rect.Value;

                // An empty rectangle, such as one from Intersect with no overlap, skips the cut
                // and returns the full frame.
                if (rect.Width > 0 && rect.Height > 0 && rect.Left < rect.Right && rect.Bottom > rect.Top)
                {
                    // Bitmap.Clone copies the region into a new bitmap and the full frame is
                    // disposed, so the caller gets a single bitmap.
                    Bitmap bmpCloned = bmp.Clone(rect, bmp.PixelFormat);
                    bmp.Dispose();
                    bmp = null;

                    bmpCut = bmpCloned;
                }
            }

            return bmpCut;
        }

        /// <summary>
        /// Получает заготовку снимка под сохранение
        /// </summary>
        protected AtomNET.PictureForStorage_Net GetGeneralMyPictureForStorage(Bitmap bitmap)
        {
            // Common metadata for every stored picture; the FillPictureForStorage methods then add
            // the comment and group.
            AtomNET.PictureForStorage_Net pic = new AtomNET.PictureForStorage_Net();
            pic.Name = "Camera.Laser";
            pic.Title = "Камера лазера";
            pic.SourceInternalName = ATOM_Plugin_GetInternalName();
            pic.SourceTitle = ATOM_Plugin_GetExternalName();
            // Timestamp of when the wrapper is built, which is at storing time, not when the
            // snapshot was taken.
            pic.DateAndTime = DateTime.Now;
            pic.Format = AtomNET.PictureForStorage_Net.ImageFormat.JPEG;
            pic.SetBitmap(bitmap);

            return pic;
        }

        /// <summary>
        /// Под каждый вид снимков вписываем комментарии и описания групп
        /// </summary>
        protected void FillPictureForStorage_ProbeWithGUI(AtomNET.PictureForStorage_Net pic)
        {
            // The three full-frame shots share one overview group, told apart only by comment.
            pic.Comment = "Весь кадр с траекторией обстрела";
            pic.GroupName = "Snapshot.Overview";
            pic.GroupTitle = "Обзорный кадр";
        }

        /// <summary>
        /// Под каждый вид снимков вписываем комментарии и описания групп
        /// </summary>
        protected void FillPictureForStorage_Probe(AtomNET.PictureForStorage_Net pic)
        {
            pic.Comment = "Весь кадр с поверхностью пробы";
            pic.GroupName = "Snapshot.Overview";
            pic.GroupTitle = "Обзорный кадр";
        }

        /// <summary>
        /// Под каждый вид снимков вписываем комментарии и описания групп
        /// </summary>
        protected void FillPictureForStorage_ProbeAfterTrajectory(AtomNET.PictureForStorage_Net pic)
        {
            pic.Comment = "Весь кадр после обстрела";
            pic.GroupName = "Snapshot.Overview";
            pic.GroupTitle = "Обзорный кадр";
        }

        /// <summary>
        /// Под каждый вид снимков вписываем комментарии и описания групп
        /// </summary>
        protected void FillPictureForStorage_BeforeFire(AtomNET.PictureForStorage_Net pic)
        {
            // The before-shot and after-shot images each get their own group.
            pic.Comment = "Кадр до измерения (выстрела)";
            pic.GroupName = "FirePoint.Before";
            pic.GroupTitle = "Точка до выстрела";
        }

        /// <summary>
        /// Под каждый вид снимков вписываем комментарии и описания групп
        /// </summary>
        protected void FillPictureForStorage_AfterFire(AtomNET.PictureForStorage_Net pic)
        {
            pic.Comment = "Кадр после измерения (выстрела)";
            pic.GroupName = "FirePoint.After";
            pic.GroupTitle = "Точка после выстрела";
        }

        /// <summary>
        /// Сохраняет снимок
        /// </summary>
        protected bool SavePictureToSpectrumSPD(AtomNET.PictureForStorage_Net pic, int probe_id)
        {
            // Returns false without storing when the picture, camera or host is missing.
            if (pic == null)
            {
                return false;
            }

            if (!cameraControl.CameraCreated)
            {
                return false;
            }

            if (m_pMiddleMan == null)
            {
                return false;
            }

            // JPEG - поддерживается
            if (!AtomNET.PictureForStorage_Net.IsFormatSupported(AtomNET.PictureForStorage_Net.ImageFormat.JPEG))
            {
                // JPEG is the format set in GetGeneralMyPictureForStorage, so it must be
                // supported.
                return false;
            }

            bool addedProbe = false;
            // An ID of 0 or more stores into that probe with StorageMinimumLevel_Probe (10); a
            // negative ID stores into the current storage with StorageMinimumLevel_Parallel
            // (1000).
            if (probe_id >= 0)
            {
                addedProbe = m_pMiddleMan.STORAGE_AddItem_ToProbe(probe_id, pic, AtomNET.PictureForStorage_Net.Tag_Picture, StorageMinimumLevel_Probe);
            }
            else
            {
                addedProbe = m_pMiddleMan.STORAGE_AddItem_ToCurrentStorage(pic, AtomNET.PictureForStorage_Net.Tag_Picture, StorageMinimumLevel_Parallel);
            }

            return addedProbe;
        }

        private void buttonCancelTrajectory_Click(object sender, EventArgs e)
        {
            // Leaves the mode without running; the points stay in m_Trajectory until a mode is
            // entered again and clears them.
            SwitchState_ChangeState(eStateProgram.STATE_Main);
        }

        /// <summary>
        /// Движение по фокусу группы
        /// </summary>
        private void buttonFocus_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (m_SupportFocus == null)
            {
                return;
            }

            Control senderControl = sender as Control;
            if (senderControl == null)
            {
                return;
            }

            // отпустили с кнопки: нужно остановить прокручивание
            if (senderControl.Capture == false && senderControl.Tag != null)
            {
                // Same Tag handshake as the move buttons, here stopping only the focus device.
                senderControl.Tag = null;
                SupportFocus_Stop();
            }
        }

        /// <summary>
        /// Движение по фокусу группы
        /// </summary>
        private void buttonFocus_MouseDown(object sender, MouseEventArgs e)
        {
            // Without a focus device the buttons do nothing; their panel is hidden in that case.
            if (m_SupportFocus == null)
            {
                return;
            }

            Control senderControl = sender as Control;
            if (senderControl == null)
            {
                return;
            }

            senderControl.Tag = 1;

            int axis = -1;
            int steps = 0;
            int move_increment = 10000;

            // Focus uses the device's horizontal axis: down sends +10000 steps and up -10000,
            // stopped on release.
            if (senderControl == buttonFocusDown)
            {
                axis = HardwareDevices.SupportDevice.AxisHorizontal;
                steps = move_increment;
            }
            else if (senderControl == buttonFocusUp)
            {
                axis = HardwareDevices.SupportDevice.AxisHorizontal;
                steps = -move_increment;
            }

            if (axis != -1)
            {
                // m_ManualMoving is not set for focus moves, so the overlay's range frame stays as
                // it is.
                UpdateAll();

                m_SupportFocus.Move(axis, steps);
            }
        }
    }
}
