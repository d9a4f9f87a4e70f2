/*
 * Runs a plugin panel that shows live camera video with a redrawn overlay and moves a motorised
 * stage. Mouse positions on the video are turned into stage coordinates through the shared
 * calibration, and the operator's points, path or grid are kept in m_Trajectory. A run hands that
 * list to TrajectoryRunner; each finished step arms timerFireDelay, whose tick takes snapshots,
 * starts a measurement through the host window and, if ATOM_Event_SupportPlugin has flagged one,
 * files pictures and the spectrum and advances. m_pProgramState decides which mouse handlers,
 * drawing and buttons apply, and MainUserControl_Load must run first because it loads the config,
 * binds the calibration and creates the runner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DirectShowLib;
using System.IO;
using System.Threading;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using System.Windows.Threading;
using System.Media;

using Atom.Stuff;

using AtomNET;
using AtomPluginNet;
using AsyncLib;

using Camera_NET;
using HardwareDevices;
using Atom;

using LaserControlGUI.Stuff;
using LaserControlGUI.Device;




namespace LaserControlGUI
{
    /// <summary>
    /// Summary description for MainUserControl.
    /// </summary>
    public partial class MainUserControl : AtomPluginNetBaseClass
    {
        /// <summary>
        /// Relative path under the application startup folder; FindConfigPath joins the two, and
        /// both loading and saving use that one file.
        /// </summary>
        protected static readonly string FILE_OPTIONS_XML = "ini\\NET_LaserControl.xml";

        private System.ComponentModel.IContainer components;

        // Our variables
        public readonly int StorageMinimumLevel_Probe = 10;
        /// <summary>
        /// Minimum storage levels passed with each picture: the Probe level goes with overview
        /// frames attached to a probe ID, the Parallel level with per-shot frames put into the
        /// current storage (see SavePictureToSpectrumSPD).
        /// </summary>
        public readonly int StorageMinimumLevel_Parallel = 1000;
        protected MyExceptionManager m_MyExceptionManager = new MyExceptionManager();
        private MiddleMan m_pMiddleMan = null;
        /// <summary>
        /// Current mode of the panel (main, moving, dots, trajectory, zone). Drawing, mouse
        /// handling and GUI_UpdateStuff all branch on it, and it is changed only through
        /// SwitchState_ChangeState after construction.
        /// </summary>
        protected ProgramState m_pProgramState = new ProgramState();
        protected HardwareDevices.SupportDevice m_Support = null;
        protected AtomWindowWrapper m_AtomWindowWrapper = new AtomWindowWrapper();
        protected HardwareDevices.SupportDevice m_SupportFocus = null;
        protected Config m_pConfig = null;
        /// <summary>
        /// True from a left press on the video until that control loses mouse capture; while it is
        /// set, mouse moves steer the stage in the main state or resize the zone in zone mode.
        /// </summary>
        protected bool bMouseCapturedOnVideo = false;
        /// <summary>
        /// Last direction (-1, 0 or 1) sent to each axis during mouse steering.
        /// MoveSupportMouseCaptured only sends a new Move when the direction differs, and
        /// Support_Stop resets both to 0 so the next press always sends again.
        /// </summary>
        protected int m_iPrevDirection_Move_X = 0;
        protected int m_iPrevDirection_Move_Y = 0;
        /// <summary>
        /// Rectangle the operator drags in zone mode, in stage coordinates; null means no zone yet,
        /// and MakeTrajectoryFromZone then leaves m_Trajectory empty.
        /// </summary>
        protected TrajectoryZone m_TrajectoryZone = null;
        /// <summary>
        /// Grid columns (Width) and rows (Height) produced from the zone. MakeSpectrumName uses
        /// Width to turn a point index into a column and row, and Draw_Zone prints it as a label.
        /// </summary>
        protected System.Drawing.Size m_ZoneFireplacesCount = new System.Drawing.Size(0, 0);
        /// <summary>
        /// Points the operator built for a measurement run; the drawing code reads it and the
        /// runner walks it when the run starts.
        /// </summary>
        protected Trajectory m_Trajectory = null;
        /// <summary>
        /// One-point trajectory used for plain "go there" moves. OnStepFinished compares the
        /// runner's current trajectory against it so that such moves never arm the fire timer.
        /// </summary>
        protected Trajectory m_TrajectorySimpleMove = null;
        protected TrajectoryRunner m_TrajectoryRunner = null;
        /// <summary>
        /// Set by ATOM_Event_SupportPlugin when the host reports a current measurement; the fire
        /// timer tick checks and clears it right after StartFire, and if it is still false at that
        /// point the run is aborted.
        /// </summary>
        protected bool m_bMeasurementWasRecievedFlag = false;
        /// <summary>
        /// True while the stage is moved by hand (arrow buttons or mouse steering); it hides the
        /// support range in the overlay and shows the stop button in the main state.
        /// </summary>
        protected bool m_ManualMoving = false;
        protected string m_ProbeNameForSave = String.Empty;
        /// <summary>
        /// Probe that overview pictures and spectra of the current run belong to;
        /// StartTrajectoryMeasurement resolves it from the name typed by the operator, and -1 is
        /// its unset value.
        /// </summary>
        protected int m_ProbeIDForSave = -1;
        /// <summary>
        /// Host automation mode saved when a run starts and restored when it finishes; -1 means
        /// nothing is saved, so FinishTrajectoryMeasurement restores it at most once per run.
        /// </summary>
        protected int m_AtomAutomationMode = -1;
        /// <summary>
        /// Pictures taken during one fire cycle. Each is non-null only between its snapshot and
        /// PushAllPicturesToSpectrumAndDispose or SnapshotDisposeAll, which dispose and null them
        /// so the next point starts empty.
        /// </summary>
        protected System.Drawing.Bitmap imgSnapshotProbe = null;
        protected System.Drawing.Bitmap imgSnapshotProbeWithGUI = null;
        protected System.Drawing.Bitmap imgSnapshotProbeAfterTrajectory = null;
        protected System.Drawing.Bitmap imgSnapshotBeforeFire = null;
        protected System.Drawing.Bitmap imgSnapshotAfterFire = null;
        private ImageList PanelImageList;
        private Label labelRealPosition;
        private Label labelPixelPosition;
        private TableLayoutPanel tableLayoutPanelBottom;
        private Label labelImageScale;
        private TableLayoutPanel tableLayoutPanelMain;
        private Panel panel2;
        private Button buttonMoveUp;
        private ImageList imageListMoveIndicator;
        private Button buttonMoveDown;
        private Button buttonSaveImage;
        private ToolTip MainToolTip;
        private Button buttonExportImage;
        private Button buttonMoveRight;
        private Button buttonImageToClipboard;
        private Button buttonMoveLeft;
        private Panel panelVideo;
        private Panel panel1;
        private CheckBox checkBoxZone;
        private CheckBox checkBoxTrajectory;
        private CheckBox checkBoxLight;
        private Button buttonOptions;
        private Button buttonStopTrajectory;
        private CheckBox checkBoxCrosshair;
        private CheckBox checkBoxDots;
        private Panel panelFireSpanZone;
        private Label label3;
        private Label label2;
        private Label label1;
        private Label label10;
        private Label label9;
        private NumericUpDown numericZoneSpanX;
        private NumericUpDown numericZoneSpanY;
        private Button buttonStartTrajectory;
        private Panel panelFireSpanTrajectory;
        private Label label6;
        private Label label8;
        private NumericUpDown numericTrajectorySpan;
        private ToolTip toolTipMessageBox;
        private Button buttonCancelTrajectory;
        private System.Windows.Forms.Timer timerFireDelay;
        private Panel panelFireDelay;
        private NumericUpDown numTrajectoryDelay;
        private Label label7;
        private Label label11;
        private CameraControl cameraControl;
        private Panel panelFocus;
        private TableLayoutPanel tableFocus;
        private Label label4;
        private Button buttonFocusUp;
        private Button buttonFocusDown;

        public MainUserControl()
        {
            // For the InitializeComponent
            InitializeComponent();
            // Що мається на увазі запустити стандартний обробник виключень
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(m_MyExceptionManager.OnThreadException);

            // The panel starts in the main state; GUI_UpdateStuff and the mouse handlers rely on a
            // state always being set.
            m_pProgramState.Set(eStateProgram.STATE_Main);

            // Trajectory
            m_Trajectory = new Trajectory();
            // Both lists exist from construction on, so handlers can clear or add points without
            // null checks; they are reused, never replaced.
            m_TrajectorySimpleMove = new Trajectory();
        }




        #region AtomPluginNetBaseClass function
        /// <summary>
        /// Повертає ім'я плагіна, що буде відображатися в таблиці станів плагінів
        /// </summary>
        public override string ATOM_Plugin_GetExternalName()
        {
            return "Laser control";
        }
        /// <summary>
        /// Повертає ідентифікатор плагіна. Цей ідентифікатор використовується для
        /// збереження станів і має бути унікальним.
        /// </summary>
        public override string ATOM_Plugin_GetInternalName()
        {
            return "LaserControl";
        }
        /// <summary>
        /// Використовується під час завантаження програми. Викликається, щоб ввести 
        /// middleman
        /// </summary>
        /// <param name="_middleman">Об'єкт, <see cref="MiddleMan"/></param>
        public override void ATOM_SetMiddleMan(MiddleMan _middleman)
        {
            m_pMiddleMan = _middleman;
        }
        /// <summary>
        /// Під час завантаження програми. Викликається після того, як форма програми на
        /// завантажений. Використовувати, щоб зробити якісь ініціалізації
        /// </summary>
        public override void ATOM_FormFirstTimeCreate()
        {
        }
        /// <summary>
        /// Викликається, коли програма завершена
        /// </summary>
        public override void ATOM_OnDestroy()
        {
        }
        /// <summary>
        /// Викликається перед закриттям програми
        /// </summary>
        public override void ATOM_PluginUnload()
        {
            // Config is written before the devices are closed, so settings changed in this session
            // survive even if closing a device throws.
            SaveConfig();

            // Each stage device is closed, disposed and nulled; the null checks cover a focus
            // device that never connected.
            if (m_Support != null)
            {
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
        /// Подія від головної форми програми
        /// </summary>
        /// <param name="code">Код події (<see cref="AtomPluginNetBaseClass.eEventWin"/>)</param>
        /// <param name="pv">Вказівник на dll-процедуру, що обробляє подію</param>
        /// <returns>
        /// Якщо false, то подію не оброблено, і процедура повернеться до програми
        /// </returns>
        public override bool ATOM_Event_Window(ulong code, IntPtr pv)
        {
            return true;
        }
        /// <summary>
        /// Події, що переносяться MiddleMan від основної програми до підтримуючих плагінів
        /// </summary>
        /// <param name="code">Код події (<see cref="AtomPluginNetBaseClass.eEventPlugin"/>)</param>
        /// <param name="pv">Вказівник на dll-процедуру, що обробляє подію</param>
        /// <returns>
        /// Якщо <b>TRUE</b>, то подія є оброблену і не буде розсилається іншим плагінам
        /// </returns>
        public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
        {
            // Only the current-measurement event is acted on, and the method reports every event
            // as handled whatever its code.
            switch (code)
            {
                case (UInt32)eEventPlugin.ATOM_EVENTPLUGIN_MEASUREMENT_CURRENT:
                    m_bMeasurementWasRecievedFlag = true;
                    break;
            }
            return true;
        }
        /// <summary>
        /// Викликається перед закриттям програми. Якщо повернути false - програму закрити не вдається
        /// </summary>
        public override bool ATOM_FormClosing()
        {
            return true;
        }
        /// <summary>
        /// Вказує зображення для кнопки, завантаженої для плагіну
        /// </summary>
        public override bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out String tooltip)
        {
            image = LaserControlGUI.Properties.Resources.AtomButtonImage;
            resource_id = Convert.ToInt32(LaserControlGUI.Properties.Resources.AtomButtonBarID);
            tooltip = "Laser control";
            return true;
        }
        #endregion
        #region Icon Toolbar Button

        public override AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
        {
            return AtomIconToolbarCategory.eTCHardware;
        }

        public override Image ATOM_Icon_GetIcon() { return LaserControlGUI.Properties.Resources.AtomButtonImage; }
        public override string ATOM_Icon_GetTooltip() { return "Laser control"; }

        #endregion



        #region Options
        private void buttonOptions_Click(object sender, EventArgs e)
        {
            // The dialog edits a clone, so cancelling leaves m_pConfig untouched; on OK the
            // dialog's object replaces it and OnConfigInited repoints the shared calibration at
            // the new config's calibration.
            OptionsForm frm = new OptionsForm(m_pConfig.Clone());
            if (frm.ShowDialog() == DialogResult.OK)
            {
                m_pConfig = frm.m_pConfig;
                OnConfigInited();

                // After reopening the camera, its name and index among devices with the same name
                // are stored rather than its list index, so InitCameraFromConfig can find it again
                // after the device order changes; if the name lookup fails, the config keeps its
                // old camera entries.
                if (frm.IsCameraChanged())
                {
                    InitCamera(frm.NewCameraIndex, frm.NewCameraResolution);
                    // Save name to config
                    CameraChoice choice = new CameraChoice();
                    choice.UpdateDeviceList();
                    string name = null;
                    int sn_index = 0;
                    bool success = choice.GetNameByCamera(choice.Devices[frm.NewCameraIndex], out name, out sn_index);
                    if (success)
                    {
                        if (!String.IsNullOrEmpty(name))
                        {
                            m_pConfig.m_sCameraName = name;
                            m_pConfig.m_iCameraIndexInSameNames = sn_index;
                            m_pConfig.m_CameraResolution = frm.NewCameraResolution;
                        }
                    }
                    OnResolutionChanged();
                }

                // The config is saved and the numeric boxes resynchronised before the overlay is
                // redrawn, so the panel reflects the values just accepted.
                SaveConfig();
                GUI_UpdateFireSettings();

                UpdateAll();
            }
            frm = null;
        }

        /// <summary>
        /// Must run whenever m_pConfig is replaced: CalibrationMain reads the singleton, so without
        /// this call every coordinate conversion would keep using the previous config's
        /// calibration.
        /// </summary>
        protected void OnConfigInited()
        {
            if (m_pConfig == null)
                throw new NullReferenceException();

            CalibrationSingleton.Instance.Calibration = this.m_pConfig.m_Calibration;
        }
        #endregion


        /// <summary>
        /// Each box is written only when it differs, so ValueChanged handlers are not raised for
        /// values already shown. Config values must lie within each control's Minimum and Maximum
        /// (0.1 to 50 for spans, 0.1 to 60 for delay), as NumericUpDown rejects values outside
        /// them.
        /// </summary>
        protected void GUI_UpdateFireSettings()
        {
            if (numericZoneSpanX.Value != m_pConfig.m_FireSpansZone.x)
            {
                numericZoneSpanX.Value = m_pConfig.m_FireSpansZone.x;
            }
            if (numericZoneSpanY.Value != m_pConfig.m_FireSpansZone.y)
            {
                numericZoneSpanY.Value = m_pConfig.m_FireSpansZone.y;
            }
            if (numericTrajectorySpan.Value != m_pConfig.m_FireSpanTrajectory)
            {
                numericTrajectorySpan.Value = m_pConfig.m_FireSpanTrajectory;
            }
            if (numTrajectoryDelay.Value != m_pConfig.m_FireDelay)
            {
                numTrajectoryDelay.Value = m_pConfig.m_FireDelay;
            }
        }

        #region Format conversions
        /// <summary>
        /// The calibration's image size must follow the camera's actual resolution, because
        /// FrameToImage and the pixel conversions work in those image pixels; with no camera open
        /// only the label is cleared.
        /// </summary>
        protected void OnResolutionChanged()
        {
            if (cameraControl.CameraCreated != true)
            {
                labelPixelPosition.Text = String.Empty;
                return;
            }

            if (CalibrationMain != null)
            {
                CalibrationMain.m_ImageSize = new System.Drawing.Size(cameraControl.Resolution.Width, cameraControl.Resolution.Height);
            }

            labelPixelPosition.Text = m_pConfig.m_CameraResolution.ToString();
        }
        #endregion





        #region Camera Control

        /// <summary>
        /// Finds the configured camera by name and same-name index; when no such device is present
        /// no camera is opened and the video stays empty. Exceptions from the device list are
        /// rethrown unchanged.
        /// </summary>
        protected void InitCameraFromConfig()
        {
            try
            {
                CameraChoice choice = new CameraChoice();
                choice.UpdateDeviceList();

                DsDevice device = choice.GetCameraByName(m_pConfig.m_sCameraName, m_pConfig.m_iCameraIndexInSameNames);
                if (device != null)
                {
                    int index = choice.GetCameraIndexInDevices(device);
                    InitCamera(index, m_pConfig.m_CameraResolution);
                    OnResolutionChanged();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Any open camera is closed first. With no resolution given, the last entry of the
        /// device's resolution list is used, and null is passed when the list is empty. On failure
        /// the camera is closed again and a message box is shown, so callers never see the
        /// exception.
        /// </summary>
        public void InitCamera(int index, Resolution resolution)
        {
            this.cameraControl.CloseCamera();
            try
            {
                System.Runtime.InteropServices.ComTypes.IMoniker moniker = Camera.GetDeviceMoniker(index);
                Resolution r = null;
                if (resolution != null)
                {
                    r = resolution;
                }
                else
                {
                    ResolutionList list = Camera.GetResolutionList(moniker);
                    if (list.Count > 0)
                    {
                        r = list[list.Count - 1];
                    }
                    else
                    {
                        r = null;
                    }
                }

                this.cameraControl.SetCamera(moniker, r);
                this.cameraControl.MixerEnabled = true;
                // The handler rebuilds the overlay whenever the video output size changes, keeping
                // the overlay bitmap the same size as the displayed video.
                cameraControl.OutputVideoSizeChanged += new System.EventHandler(Camera_OutputVideoSizeChanged);

                UpdateCameraBitmap();
            }
            catch (System.Exception e)
            {
                this.cameraControl.CloseCamera();
                MessageBox.Show(e.Message, "Camera initialization failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Заново генерує картинку оверлею та встановлює її у камеру
        /// </summary>
        private void UpdateCameraBitmap()
        {
            if (cameraControl.CameraCreated)
            {
                // The old overlay is held until the new one is installed and only then disposed,
                // so the camera is never left pointing at a disposed bitmap.
                Bitmap bmp = cameraControl.OverlayBitmap;
                cameraControl.OverlayBitmap = Draw_GenerateColorKeyBitmap(false, cameraControl.OutputVideoSize);
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
            }
        }

        private void Camera_OutputVideoSizeChanged(object sender, EventArgs e)
        {
            UpdateCameraBitmap();
        }

        #endregion

        #region Drawing
        /// <summary>
        /// Checks a selection given in normalised 0..1 image coordinates: both sides wider than
        /// 0.00001, left before right and top before bottom, and fully inside the picture.
        /// </summary>
        protected bool IsMouseSelectionRectCorrect(NormalizedRect rect)
        {
            if ((Math.Abs(rect.right - rect.left) < 0.00001) || (Math.Abs(rect.bottom - rect.top) < 0.00001))
            {
                // Selection too small
                return false;
            }
            if ((rect.left >= rect.right) || (rect.top >= rect.bottom))
            {
                // Wrong selection
                return false;
            }
            if ((rect.left < 0) || (rect.top < 0) || (rect.right > 1) || (rect.bottom > 1))
            {
                // Selection out of picture
                return false;
            }
            return true;
        }
        protected bool IsMouseSelectionRectCorrectAndGood(NormalizedRect rect)
        {
            if (IsMouseSelectionRectCorrect(rect) == false)
            {
                return false;
            }
            // Adds a size rule to the basic check: each side must span at least 10 % of the
            // picture, so a rectangle 0.05 wide is rejected even though it is valid.
            if ((Math.Abs(rect.right - rect.left) < (10.0 / 100)) || (Math.Abs(rect.bottom - rect.top) < (10.0 / 100)))
            {
                // Selection too small
                return false;
            }
            return true;
        }

        /// <summary>
        /// Викликати після металізації контекса, одразу після створення або понтрібного екфекту проти псевдоніму
        /// </summary>
        /// <param name="g">Контекст</param>
        /// <param name="useAntiAlias">Потреба псевдоніму</param>
        protected void Draw_SetAntiAliasing(System.Drawing.Graphics g, bool useAntiAlias)
        {
            if (useAntiAlias == true)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            }
            else
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            }
        }






        /// <summary>
        /// Генерація підказки всередині картинки. Можна опціонально потрібен псевдоніма (та альфа канал і в результаті image.pixelformat).
        /// </summary>
        /// <param name="useAntiAlias">Используется ли псевдоніма</param>
        /// <param name="size">Розмір результату</param>
        /// <returns>Результатом є образ того ж розміру, що і відвідувач, покритий колірними кодами кольору, але знак зображення також знаходиться там</returns>
        protected Bitmap Draw_GenerateColorKeyBitmap(bool useAntiAlias, System.Drawing.Size size)
        {
            int w = size.Width;
            int h = size.Height;
            PixelFormat pixelFormat;
            // The same drawing serves two uses: false gives a 24-bit bitmap filled with the
            // camera's colour key, used as the live overlay; true gives a 32-bit bitmap on a fully
            // transparent background, drawn over snapshots by AddOverylayToSnapshot.
            if (useAntiAlias == true)
            {
                pixelFormat = PixelFormat.Format32bppArgb;
            }
            else
            {
                pixelFormat = PixelFormat.Format24bppRgb;
            }
            Bitmap bmp = new Bitmap(w, h, pixelFormat);
            Graphics g = System.Drawing.Graphics.FromImage(bmp);
            Draw_SetAntiAliasing(g, useAntiAlias);

            // Clear the background
            if (useAntiAlias == true)
            {
                g.Clear(System.Drawing.Color.FromArgb(0, 255, 255, 255));
            }
            else
            {
                // Without antialiasing the shapes keep hard edges, so pixels are either the key
                // colour or a drawn colour and no blended key colours appear at edges.
                g.Clear(cameraControl.GDIColorKey);
            }

            // The support range frame is shown in the main state unless the stage is being moved
            // by hand, and in the point modes while the runner is idle or has no trajectory, so it
            // is hidden during a running measurement.
            bool bDrawMainStuff = false;
            {
                if ((m_pProgramState.Is(eStateProgram.STATE_Main)) && (!m_ManualMoving))
                {
                    bDrawMainStuff = true;
                }
                if ((m_pProgramState.Is(eStateProgram.STATE_Trajectory)) || (m_pProgramState.Is(eStateProgram.STATE_Dots)) || (m_pProgramState.Is(eStateProgram.STATE_Zone)))
                {
                    if ((m_TrajectoryRunner != null) && (m_TrajectoryRunner.HasTrajectory == true) && (m_TrajectoryRunner.IsMoving == false)
                        || (m_TrajectoryRunner.HasTrajectory == false))
                    {
                        bDrawMainStuff = true;
                    }
                }
            }

            if (bDrawMainStuff == true)
            {
                this.Draw_SupportRanges(g, size);
            }

            // Draw crosshair first
            if (m_pConfig.m_FirePositionShowCrosshair == true)
            {
                // Crosshair is drawn before the trajectory or zone markings, so those markings end
                // up on top of it.
                Draw_FireCrosshair(g, size);
            }

            // Draw additional info on top
            if (m_pProgramState.Is(eStateProgram.STATE_Trajectory) || m_pProgramState.Is(eStateProgram.STATE_Dots))
            {
                // In dots and path modes the points are drawn with connecting lines; in zone mode
                // Draw_Zone draws the frame and the grid points without lines. Both are hidden
                // while the runner is moving.
                if (((m_TrajectoryRunner.HasTrajectory == true) && (m_TrajectoryRunner.IsMoving == false))
                    || (m_TrajectoryRunner.HasTrajectory == false))
                {
                    Draw_Trajectory(g, size, true);
                }
            }
            else if (m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                if (((m_TrajectoryRunner.HasTrajectory == true) && (m_TrajectoryRunner.IsMoving == false))
                    || (m_TrajectoryRunner.HasTrajectory == false))
                {
                    Draw_Zone(g, size, useAntiAlias);
                }
            }

            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Draws the zone frame, its grid points and a "columns x rows" label; the frame is grey
        /// while the grid is empty (zone smaller than one span) and green once it holds points.
        /// </summary>
        protected void Draw_Zone(Graphics g, System.Drawing.Size size, bool useAntiAlias)
        {
            if (m_TrajectoryZone == null)
                return;

            int w = size.Width;
            int h = size.Height;

            // Zone corners are converted to camera-resolution pixels and then scaled to the target
            // size; with a 1280-wide camera and a 640-wide overlay every x is halved.
            DecimalPoint p1 = GetImagePointFromTrajectory(new TrajectoryPoint((decimal)m_TrajectoryZone.Left, (decimal)m_TrajectoryZone.Top));
            DecimalPoint p2 = GetImagePointFromTrajectory(new TrajectoryPoint((decimal)m_TrajectoryZone.Right, (decimal)m_TrajectoryZone.Bottom));
            if (p1 == null || p2 == null)
                return;

            System.Drawing.Color line_color = System.Drawing.Color.Gray;
            if (m_Trajectory != null && m_Trajectory.Points.Count > 0)
            {
                line_color = System.Drawing.Color.Green;
            }

            System.Drawing.Pen pen = new System.Drawing.Pen(line_color, 2);

            DecimalPoint p1_d = new DecimalPoint(p1.x * (decimal)w / (decimal)this.cameraControl.Resolution.Width, p1.y * (decimal)h / (decimal)this.cameraControl.Resolution.Height);
            DecimalPoint p2_d = new DecimalPoint(p2.x * (decimal)w / (decimal)this.cameraControl.Resolution.Width, p2.y * (decimal)h / (decimal)this.cameraControl.Resolution.Height);

            // Each edge is drawn as a separate line; horizontal edges extend 5 px past the corners
            // and vertical edges stop 5 px short, giving open corners.
            g.DrawLine(pen, (int)(p1_d.x - 5), (int)p1_d.y, (int)(p2_d.x + 5), (int)p1_d.y);
            g.DrawLine(pen, (int)(p1_d.x - 5), (int)p2_d.y, (int)(p2_d.x + 5), (int)p2_d.y);
            g.DrawLine(pen, (int)p1_d.x, (int)(p1_d.y + 5), (int)p1_d.x, (int)(p2_d.y - 5));
            g.DrawLine(pen, (int)p2_d.x, (int)(p1_d.y + 5), (int)p2_d.x, (int)(p2_d.y - 5));

            pen.Dispose();
            pen = null;

            Draw_Trajectory(g, size, false);

            // The label sits 10 px right of and below the zone's top-right corner, on a grey box
            // with a 5 px margin and yellow border; antialiasing is turned on only for the text
            // and then set back to the caller's mode.
            if (m_ZoneFireplacesCount.Width > 0 && m_ZoneFireplacesCount.Height > 0)
            {
                String str = "" + m_ZoneFireplacesCount.Width + " x " + m_ZoneFireplacesCount.Height;
                System.Drawing.Font Tahoma14Bold = new Font("Tahoma", 14, System.Drawing.FontStyle.Bold);
                System.Drawing.SizeF size2 = g.MeasureString(str, Tahoma14Bold);
                System.Drawing.Rectangle rect2 = new System.Drawing.Rectangle((int)p2_d.x + 10, (int)p1_d.y + 10, (int)size2.Width, (int)size2.Height);
                int border = 5;
                System.Drawing.Rectangle rectFilledInner = new System.Drawing.Rectangle(
                    rect2.X - border, rect2.Y - border,
                    rect2.Width + 2 * border,
                    rect2.Height + 2 * border);

                System.Drawing.Brush rect_brush = new SolidBrush(System.Drawing.Color.Gray);
                g.FillRectangle(rect_brush, rectFilledInner);
                rect_brush.Dispose();
                Pen blackPen = new Pen(Color.Yellow, 1);
                g.DrawRectangle(blackPen, rectFilledInner);
                blackPen.Dispose();

                Draw_SetAntiAliasing(g, true);

                System.Drawing.Brush brush2 = new SolidBrush(System.Drawing.Color.Yellow);
                g.DrawString(str, Tahoma14Bold, brush2, rect2.Left, rect2.Top);

                Tahoma14Bold.Dispose();
                brush2.Dispose();

                Draw_SetAntiAliasing(g, useAntiAlias);
            }
        }

        /// <summary>
        /// Every conversion between frame, image, motor and stage coordinates goes through this
        /// shared object, which OnConfigInited binds to the config's calibration.
        /// </summary>
        protected Calibration CalibrationMain
        {
            get { return CalibrationSingleton.Instance.Calibration; }
        }

        /// <summary>
        /// Draws the stage travel limits from the config as a white rectangle with a 10 px dim grey
        /// band outside it; nothing is drawn when no ranges are configured or the camera resolution
        /// is unknown.
        /// </summary>
        protected void Draw_SupportRanges(System.Drawing.Graphics g, System.Drawing.Size size)
        {
            if (m_pConfig.m_SupportRanges == null)
            {
                return;
            }

            int w = size.Width;
            int h = size.Height;

            // Range corners are stored as motor positions; they go motor to stage coordinates to
            // camera pixels, the same path used for trajectory points.
            TrajectoryPoint p1_support = new TrajectoryPoint(CalibrationMain.AbsMotorToAbsReal(new SupportDevicePoint(m_pConfig.m_SupportRanges.Left, m_pConfig.m_SupportRanges.Top)));
            TrajectoryPoint p2_support = new TrajectoryPoint(CalibrationMain.AbsMotorToAbsReal(new SupportDevicePoint(m_pConfig.m_SupportRanges.Right, m_pConfig.m_SupportRanges.Bottom)));

            DecimalPoint p1 = GetImagePointFromTrajectory(p1_support);
            DecimalPoint p2 = GetImagePointFromTrajectory(p2_support);
            if (p1 == null || p2 == null)
                return;

            DecimalPoint p1_d = new DecimalPoint(p1.x * (decimal)w / (decimal)this.cameraControl.Resolution.Width, p1.y * (decimal)h / (decimal)this.cameraControl.Resolution.Height);
            DecimalPoint p2_d = new DecimalPoint(p2.x * (decimal)w / (decimal)this.cameraControl.Resolution.Width, p2.y * (decimal)h / (decimal)this.cameraControl.Resolution.Height);

            Pen pen = new Pen(System.Drawing.Color.White, 1);
            Brush brush = new SolidBrush(System.Drawing.Color.DimGray);

            // Edges far outside the picture are clamped to -1 and to the width and height, so the
            // frame lines stay on screen while the stage limits lie beyond the view.
            int l = (int)Math.Max(p1_d.x, -1);
            int t = (int)Math.Max(p1_d.y, -1);

            int r = (int)Math.Min(p2_d.x, (int)w);
            int b = (int)Math.Min(p2_d.y, (int)h);

            int _inner_border = 10;

            g.FillRectangle(brush, l - _inner_border, t - _inner_border, r - l + 2 * _inner_border, _inner_border);
            g.FillRectangle(brush, l - _inner_border, b, r - l + 2 * _inner_border, _inner_border);
            g.FillRectangle(brush, l - _inner_border, t - _inner_border, _inner_border, b - t + 2 * _inner_border);
            g.FillRectangle(brush, r, t - _inner_border, _inner_border, b - t + 2 * _inner_border);

            g.DrawLine(pen, l, t, r, t);
            g.DrawLine(pen, l, b, r, b);
            g.DrawLine(pen, l, t, l, b);
            g.DrawLine(pen, r, t, r, b);

            pen.Dispose();
            pen = null;
            brush.Dispose();
            brush = null;
        }

        /// <summary>
        /// Rebuilds m_Trajectory from the zone and the span settings; it always clears the list
        /// first, so a null zone leaves it empty. Callers must invoke it after every change of zone
        /// or spans.
        /// </summary>
        protected void MakeTrajectoryFromZone()
        {
            m_Trajectory.Points.Clear();
            m_ZoneFireplacesCount = new System.Drawing.Size(0, 0);
            if (m_TrajectoryZone == null)
            {
                return;
            }

            DecimalPoint size = m_pConfig.m_FireSpansZone;

            // Whole cells per axis, truncated: a zone 2.3 wide with span 0.5 gives 4 columns (4.6
            // truncated).
            m_ZoneFireplacesCount = new Size((int)(m_TrajectoryZone.Width / size.x), (int)(m_TrajectoryZone.Height / size.y));

            // Rows run from the highest index down, so the first points fired are those with the
            // largest y, each row scanned from left to right; MakeSpectrumName relies on this
            // row-major order.
            for (int i = m_ZoneFireplacesCount.Height - 1; i >= 0; --i)
            {
                decimal y = m_TrajectoryZone.Top
                    + (m_TrajectoryZone.Height - (decimal)m_ZoneFireplacesCount.Height * size.y) / 2
                    + (decimal)i * size.y
                    + size.y / 2;
                // The grid is centred in the zone: leftover width is split on both sides and each
                // point sits in the middle of its cell. For width 2.3, span 0.5, 4 columns: margin
                // (2.3 - 2.0) / 2 = 0.15, so x = Left + 0.4, 0.9, 1.4, 1.9.
                for (int j = 0; j < m_ZoneFireplacesCount.Width; ++j)
                {
                    decimal x = m_TrajectoryZone.Left
                        + (m_TrajectoryZone.Width - (decimal)m_ZoneFireplacesCount.Width * size.x) / 2
                        + (decimal)j * size.x
                        + size.x / 2;
                    TrajectoryPoint p = new TrajectoryPoint(x, y);
                    m_Trajectory.Points.Add(p);
                }
            }
        }


        /// <summary>
        /// Draws the fire position marker at the normalised position m_FirePositionInCamera, scaled
        /// to the target size.
        /// </summary>
        protected void Draw_FireCrosshair(System.Drawing.Graphics g, System.Drawing.Size size)
        {
            Pen pen_1 = new Pen(Color.OrangeRed, 8);
            Pen pen_2 = new Pen(Color.Red, 4);

            // Marker size is 5 % of the target width and height, with ticks reaching 1 % either
            // side; on a 640-wide image the ring is 32 px wide and each tick about 12.8 px long.
            decimal cross_width = (decimal)5 / 100;
            decimal wing = (decimal)1 / 100;

            int w = size.Width;
            int h = size.Height;

            // Four 30-degree arcs starting at 30, 120, 210 and 300 degrees leave gaps on the
            // horizontal and vertical axes, where the red ticks are drawn.
            g.DrawArc(pen_1,
                (float)((decimal)w * (m_pConfig.m_FirePositionInCamera.x - cross_width / 2)),
                (float)((decimal)h * (m_pConfig.m_FirePositionInCamera.y - cross_width / 2)),
                (float)((decimal)w * (cross_width)),
                (float)((decimal)h * (cross_width)),
                30, 30);
            g.DrawArc(pen_1,
                (float)((decimal)w * (m_pConfig.m_FirePositionInCamera.x - cross_width / 2)),
                (float)((decimal)h * (m_pConfig.m_FirePositionInCamera.y - cross_width / 2)),
                (float)((decimal)w * (cross_width)),
                (float)((decimal)h * (cross_width)),
                120, 30);
            g.DrawArc(pen_1,
                (float)((decimal)w * (m_pConfig.m_FirePositionInCamera.x - cross_width / 2)),
                (float)((decimal)h * (m_pConfig.m_FirePositionInCamera.y - cross_width / 2)),
                (float)((decimal)w * (cross_width)),
                (float)((decimal)h * (cross_width)),
                210, 30);
            g.DrawArc(pen_1,
                (float)((decimal)w * (m_pConfig.m_FirePositionInCamera.x - cross_width / 2)),
                (float)((decimal)h * (m_pConfig.m_FirePositionInCamera.y - cross_width / 2)),
                (float)((decimal)w * (cross_width)),
                (float)((decimal)h * (cross_width)),
                300, 30);

            g.DrawLine(pen_2,
                (float)((decimal)w * (m_pConfig.m_FirePositionInCamera.x - cross_width / 2 - wing)),
                (float)((decimal)h * m_pConfig.m_FirePositionInCamera.y),
                (float)((decimal)w * (m_pConfig.m_FirePositionInCamera.x - cross_width / 2 + wing)),
                (float)((decimal)h * m_pConfig.m_FirePositionInCamera.y));
            g.DrawLine(pen_2,
                (float)((decimal)w * (m_pConfig.m_FirePositionInCamera.x + cross_width / 2 - wing)),
                (float)((decimal)h * m_pConfig.m_FirePositionInCamera.y),
                (float)((decimal)w * (m_pConfig.m_FirePositionInCamera.x + cross_width / 2 + wing)),
                (float)((decimal)h * m_pConfig.m_FirePositionInCamera.y));
            g.DrawLine(pen_2,
                (float)((decimal)w * m_pConfig.m_FirePositionInCamera.x),
                (float)((decimal)h * (m_pConfig.m_FirePositionInCamera.y - cross_width / 2 - wing)),
                (float)((decimal)w * m_pConfig.m_FirePositionInCamera.x),
                (float)((decimal)h * (m_pConfig.m_FirePositionInCamera.y - cross_width / 2 + wing)));
            g.DrawLine(pen_2,
                (float)((decimal)w * m_pConfig.m_FirePositionInCamera.x),
                (float)((decimal)h * (m_pConfig.m_FirePositionInCamera.y + cross_width / 2 - wing)),
                (float)((decimal)w * m_pConfig.m_FirePositionInCamera.x),
                (float)((decimal)h * (m_pConfig.m_FirePositionInCamera.y + cross_width / 2 + wing)));

            pen_1.Dispose();
            pen_2.Dispose();
        }

        /// <summary>
        /// Draws a small ring of diameter width/8 and a cross with arms width/4 long each way,
        /// first with the thick outer pen and then the thin inner pen on top; at 40 px the ring is
        /// 5 px and each arm 10 px.
        /// </summary>
        protected void Draw_FirePoint(Graphics g, Pen pen1, Pen pen2, float x, float y, float width, float height)
        {
            g.DrawEllipse(pen1,
                (int)(x - width / 8 / 2),
                (int)(y - width / 8 / 2),
                (int)(width / 8),
                (int)(width / 8));
            g.DrawLine(pen1,
                (int)(x - width / 4),
                (int)y,
                (int)(x + width / 4),
                (int)y);
            g.DrawLine(pen1,
                (int)x,
                (int)(y - height / 4),
                (int)x,
                (int)(y + height / 4));

            g.DrawLine(pen2,
                (int)(x - width / 4),
                (int)y,
                (int)(x + width / 4),
                (int)y);
            g.DrawLine(pen2,
                (int)x,
                (int)(y - height / 4),
                (int)x,
                (int)(y + height / 4));
        }
        /// <summary>
        /// Draws every trajectory point that maps to the image, optionally joined in order by white
        /// and blue lines; points whose index is below the runner's PointIndex are drawn grey and
        /// black as already fired.
        /// </summary>
        protected void Draw_Trajectory(System.Drawing.Graphics g, System.Drawing.Size size, bool show_lines)
        {
            if (m_Trajectory == null || m_Trajectory.Points.Count == 0)
            {
                return;
            }

            int w = size.Width;
            int h = size.Height;

            Pen pen1 = new Pen(Color.YellowGreen, 6);
            Pen pen2 = new Pen(Color.Yellow, 2);

            Pen pen3 = new Pen(Color.Gray, 6);
            Pen pen4 = new Pen(Color.Black, 2);

            Pen pen5 = new Pen(Color.White, 4);
            Pen pen6 = new Pen(Color.Blue, 2);

            DecimalPoint prev_new_point = null;

            for (int i = 0; i < m_Trajectory.Points.Count; ++i)
            {
                TrajectoryPoint point = m_Trajectory.Points[i];
                bool bFireOccured = i < m_TrajectoryRunner.PointIndex;

                DecimalPoint new_point = GetImagePointFromTrajectory(point);
                if (new_point != null)
                {
                    // Image points come back in camera-resolution pixels and are scaled to the
                    // target size here.
                    DecimalPoint new_point_2 = new DecimalPoint(new_point.x * (decimal)w / (decimal)this.cameraControl.Resolution.Width, new_point.y * (decimal)h / (decimal)this.cameraControl.Resolution.Height);

                    // The line joins the point to the previous point that was drawn, so a point
                    // that fails to map is skipped without breaking the path.
                    if ((show_lines == true) && (prev_new_point != null))
                    {
                        g.DrawLine(pen5, (float)new_point_2.x, (float)new_point_2.y, (float)prev_new_point.x, (float)prev_new_point.y);
                        g.DrawLine(pen6, (float)new_point_2.x, (float)new_point_2.y, (float)prev_new_point.x, (float)prev_new_point.y);
                    }

                    Pen pen_delta1 = bFireOccured ? pen3 : pen1;
                    Pen pen_delta2 = bFireOccured ? pen4 : pen2;
                    Draw_FirePoint(g, pen_delta1, pen_delta2, (float)new_point_2.x, (float)new_point_2.y, 40, 40);

                    prev_new_point = new_point_2;
                }
            }

            pen1.Dispose();
            pen2.Dispose();
            pen3.Dispose();
            pen4.Dispose();
            pen5.Dispose();
            pen6.Dispose();
        }

        #endregion
        /// <summary>
        /// Setup runs only at run time: config load or creation, calibration binding, stage
        /// connection and start positions, runner creation, then the camera. This order matters
        /// because later steps read the calibration and the runner.
        /// </summary>
        private void MainUserControl_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;

            this.m_pConfig = new Config();
            string path_config = FindConfigPath();
            // A missing file is created from defaults; an unreadable file is reported and then
            // overwritten with the config as it stands after the failed load.
            if (File.Exists(path_config))
            {
                try
                {
                    this.m_pConfig.LoadFromFile(path_config);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Failed loading configuration file:\n" + path_config
                        + "\n\nError:\n" + exc.Message);
                    SaveConfig();
                }
            }
            else
            {
                SaveConfig();
            }

            // Must precede every use of CalibrationMain below, which writes start and current
            // points into the calibration taken from this config.
            OnConfigInited();


            // When the stage does not connect, the motor start point is set to (0, 0) so position
            // arithmetic still has a base; m_Support stays as created by InitSupport.
            if (InitSupport() == false)
            {
                MessageBox.Show("Failed to connect to device through COM-port");
                CalibrationMain.StartPointSupport = new SupportDevicePoint(0, 0);
            }
            else
            {
                // Devices that report a just-started state have that state cleared before their
                // position is read.
                if (m_Support.JustStartedState)
                {
                    m_Support.ClearState();
                }
                if (m_SupportFocus != null && m_SupportFocus.JustStartedState)
                {
                    m_SupportFocus.ClearState();
                }
                // The motor position at load becomes the motor start point, and the stage start
                // point is set to (0, 0); all stage coordinates are therefore offsets from where
                // the stage stood at load.
                this.CalibrationMain.StartPointSupport = m_Support.Position2D();
                if (CalibrationMain.StartPointSupport == null)
                {
                    CalibrationMain.StartPointSupport = new SupportDevicePoint(0, 0);
                }
            }

            this.CalibrationMain.CurrentPointSupport = CalibrationMain.StartPointSupport.Clone();

            CalibrationMain.StartPointReal = new TrajectoryPoint(0m, 0m);
            CalibrationMain.CurrentPointReal = CalibrationMain.StartPointReal.Clone();

            // The runner is created with the dispatcher of this thread, and its step, finish and
            // position events are subscribed to right after.
            m_TrajectoryRunner = new TrajectoryRunner(m_Support, Dispatcher.CurrentDispatcher);
            TrajectoryRunnerSetEventsOn();

            // Camera opens last, after the config and calibration are ready, because
            // OnResolutionChanged writes the image size into the calibration.
            this.InitCameraFromConfig();
            this.checkBoxCrosshair.Checked = m_pConfig.m_FirePositionShowCrosshair;
            GUI_UpdateFireSettings();
            GUI_UpdateSupportPosition(null);
            UpdateAll();
        }

        /// <summary>
        /// Paired with TrajectoryRunnerSetEventsOff; AbortTrajectory detaches and reattaches these
        /// handlers around stopping the runner.
        /// </summary>
        protected void TrajectoryRunnerSetEventsOn()
        {
            m_TrajectoryRunner.OnStepFinished += OnStepFinished;
            m_TrajectoryRunner.OnTrajectoryFinished += OnTrajectoryFinished;
            m_TrajectoryRunner.OnPositionChanged += OnPositionChanged;
        }
        protected void TrajectoryRunnerSetEventsOff()
        {
            m_TrajectoryRunner.OnStepFinished -= OnStepFinished;
            m_TrajectoryRunner.OnTrajectoryFinished -= OnTrajectoryFinished;
            m_TrajectoryRunner.OnPositionChanged -= OnPositionChanged;
        }

        /// <summary>
        /// After each step the position labels and overlay are refreshed; for a measurement run the
        /// fire timer is then armed with the configured delay, while plain moves stop here.
        /// </summary>
        protected void OnStepFinished(object sender, Device.StepFinishedEventArgs e)
        {
            GUI_UpdateSupportPosition(null);
            UpdateCurrentRealPosition(null);
            UpdateCameraBitmap();

            if (m_TrajectoryRunner.CurrentTrajectory == m_TrajectorySimpleMove
                || this.m_pProgramState.Is(eStateProgram.STATE_Moving))
            {
                return;
            }

            this.FireTimerSet(m_pConfig.m_FireDelay);
        }


        /// <summary>
        /// Converts seconds to milliseconds and restarts the timer: a delay of 1.5 gives 1500 ms.
        /// Disabling first makes the full interval start again even if the timer was already
        /// running.
        /// </summary>
        protected void FireTimerSet(decimal delay)
        {
            timerFireDelay.Enabled = false;
            timerFireDelay.Interval = (int)(delay * 1000.0m);
            timerFireDelay.Enabled = true;
        }
        protected void FireTimerCancel()
        {
            timerFireDelay.Enabled = false;
        }


        /// <summary>
        /// Performs one fire cycle at the current point: overview snapshots on the first point, a
        /// before-shot picture, the measurement start, an after-shot picture, a final overview on
        /// the last point, then either filing the results and advancing or aborting.
        /// </summary>
        private void timerFireDelay_Tick(object sender, EventArgs e)
        {
            // Ignores a tick that arrives after the timer was disabled, and disables it at once so
            // each step gives exactly one shot.
            if (timerFireDelay.Enabled == false)
            {
                return;
            }
            timerFireDelay.Enabled = false;

            // A tick outside the dots, path or zone states fires nothing.
            if (!m_pProgramState.Is(eStateProgram.STATE_Dots)
                && !m_pProgramState.Is(eStateProgram.STATE_Trajectory)
                && !m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                return;
            }

            // Overview pictures are taken once per run, at point index 0: one plain and one with
            // the overlay showing the planned points.
            if (m_pConfig.m_SnapshotsSave)
            {
                if (m_TrajectoryRunner.PointIndex == 0)
                {
                    imgSnapshotProbe = SnapCameraImage(null, false);
                    imgSnapshotProbeWithGUI = SnapCameraImage(null, true);
                }
            }

            // With cutting enabled the per-shot pictures are a crop around the fire position;
            // otherwise the full frame is kept.
            if (m_pConfig.m_SnapshotsSave)
            {
                Rectangle? rect = null;
                if (m_pConfig.m_SnapshotsCut)
                {
                    rect = GetSnapshotCutRectangle();
                }
                this.imgSnapshotBeforeFire = SnapCameraImage(rect, false);
            }

            // Стартуем выстрел
            this.StartFire();

            if (m_pConfig.m_SnapshotsSave)
            {
                Rectangle? rect = null;
                if (m_pConfig.m_SnapshotsCut)
                {
                    rect = GetSnapshotCutRectangle();
                }
                this.imgSnapshotAfterFire = SnapCameraImage(rect, false);
            }
            if (m_pConfig.m_SnapshotsSave)
            {
                // The after-run overview is taken on the last point right after its shot, so it
                // shows the surface after all measurements.
                if (m_TrajectoryRunner.IsLastPoint())
                {
                    imgSnapshotProbeAfterTrajectory = SnapCameraImage(null, false);
                }
            }
            // И дожидаемся выстрела
            if (m_bMeasurementWasRecievedFlag == true)
            {
                // The flag is cleared before filing so the next point waits for its own
                // measurement event.
                m_bMeasurementWasRecievedFlag = false;
                PushAllPicturesToSpectrumAndDispose();

                this.OnFireFinished();
            }
            else
            {
                // No measurement event arrived by this point, so the whole run is aborted;
                // AbortTrajectory also disposes the snapshots just taken.
                AbortTrajectory();
            }
        }

        /// <summary>
        /// Files each held snapshot and disposes it. Overview frames are attached to the run's
        /// probe, while before and after shot frames go to the current storage with ID -1.
        /// </summary>
        protected void PushAllPicturesToSpectrumAndDispose()
        {

            if (imgSnapshotProbe != null)
            {
                PictureForStorage_Net pic = GetGeneralMyPictureForStorage(imgSnapshotProbe);

                FillPictureForStorage_Probe(pic);
                SavePictureToSpectrumSPD(pic, this.m_ProbeIDForSave);

                pic.Dispose();
                pic = null;

                SnapshotDispose(imgSnapshotProbe);
                imgSnapshotProbe = null;
            }
            if (imgSnapshotProbeWithGUI != null)
            {
                PictureForStorage_Net pic = GetGeneralMyPictureForStorage(imgSnapshotProbeWithGUI);
                FillPictureForStorage_ProbeWithGUI(pic);
                SavePictureToSpectrumSPD(pic, m_ProbeIDForSave);

                pic.Dispose();
                pic = null;

                SnapshotDispose(imgSnapshotProbeWithGUI);
                imgSnapshotProbeWithGUI = null;
            }
            if (imgSnapshotProbeAfterTrajectory != null)
            {
                PictureForStorage_Net pic = GetGeneralMyPictureForStorage(imgSnapshotProbeAfterTrajectory);
                FillPictureForStorage_ProbeAfterTrajectory(pic);
                SavePictureToSpectrumSPD(pic, m_ProbeIDForSave);

                pic.Dispose();
                pic = null;

                SnapshotDispose(imgSnapshotProbeAfterTrajectory);
                imgSnapshotProbeAfterTrajectory = null;
            }
            if (imgSnapshotBeforeFire != null)
            {
                PictureForStorage_Net pic = GetGeneralMyPictureForStorage(imgSnapshotBeforeFire);
                FillPictureForStorage_BeforeFire(pic);
                SavePictureToSpectrumSPD(pic, -1);

                pic.Dispose();
                pic = null;

                SnapshotDispose(imgSnapshotBeforeFire);
                imgSnapshotBeforeFire = null;
            }
            if (imgSnapshotAfterFire != null)
            {
                PictureForStorage_Net pic = GetGeneralMyPictureForStorage(imgSnapshotAfterFire);
                FillPictureForStorage_AfterFire(pic);
                SavePictureToSpectrumSPD(pic, -1);

                pic.Dispose();
                pic = null;

                SnapshotDispose(imgSnapshotAfterFire);
                imgSnapshotAfterFire = null;
            }
        }

        /// <summary>
        /// Returns a crop a third of the camera resolution, centred on the fire position. For 1280
        /// x 960 and position (0.5, 0.5): size 426 x 320, centre (640, 480), origin (427, 320).
        /// </summary>
        protected Rectangle GetSnapshotCutRectangle()
        {
            DecimalPoint center = new DecimalPoint(
                m_pConfig.m_FirePositionInCamera.x * cameraControl.Resolution.Width,
                m_pConfig.m_FirePositionInCamera.y * cameraControl.Resolution.Height);

            Size size = new Size(
                cameraControl.Resolution.Width / 3,
                cameraControl.Resolution.Height / 3);

            return new System.Drawing.Rectangle(
                (int)(center.x - (size.Width / 2)),
                (int)(center.y - (size.Height / 2)),
                size.Width, size.Height);
        }

        /// <summary>
        /// Called once per successful shot: adds the current spectrum to the host table under the
        /// run's probe, then either ends the run on the last point or moves the runner to the next
        /// point, whose step end arms the timer again.
        /// </summary>
        protected void OnFireFinished()
        {
            this.m_pMiddleMan.TABLE_AddCurrentSpectr(this.m_ProbeIDForSave, this.MakeSpectrumName());

            this.GUI_UpdateSupportPosition(null);
            this.UpdateCurrentRealPosition(null);

            if (this.m_TrajectoryRunner.IsLastPoint() == true)
            {
                this.FinishTrajectoryMeasurement();
            }
            else
            {
                this.m_TrajectoryRunner.MoveNext();
                this.UpdateCameraBitmap();
            }
        }

        /// <summary>
        /// Builds the spectrum label from the runner's one-based point index, e.g. "3 from 10"; in
        /// zone mode the column and row are appended. Returns null when the runner has no
        /// trajectory.
        /// </summary>
        protected string MakeSpectrumName()
        {
            if (m_TrajectoryRunner.CurrentTrajectory == null
                || m_TrajectoryRunner.CurrentTrajectory.Points == null)
            {
                return null;
            }

            int count = m_TrajectoryRunner.CurrentTrajectory.Points.Count;

            String name = null;

            if (this.m_pProgramState.Is(eStateProgram.STATE_Dots))
            {
                name = String.Format("{0} from {1}", m_TrajectoryRunner.PointIndex + 1, count);
            }
            else if (this.m_pProgramState.Is(eStateProgram.STATE_Trajectory))
            {
                name = String.Format("{0} from {1}", m_TrajectoryRunner.PointIndex + 1, count);
            }
            else if (this.m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                // With 4 columns, point index 5 gives row 1 and column 1, so the name is "6 from
                // N. [2, 2]", column first.
                int row = m_TrajectoryRunner.PointIndex / m_ZoneFireplacesCount.Width;
                int col = m_TrajectoryRunner.PointIndex % m_ZoneFireplacesCount.Width;
                name = String.Format("{0} from {1}. [{2}, {3}]", (m_TrajectoryRunner.PointIndex + 1), count, col + 1, row + 1);
            }
            return name;
        }

        /// <summary>
        /// Starts a measurement through the host window wrapper; every failure is reported in a
        /// message box and swallowed, so the caller learns of it only through the missing
        /// measurement flag.
        /// </summary>
        protected void StartFire()
        {
            String strError = String.Empty;
            bool bError = false;
            try
            {
                m_AtomWindowWrapper.StartMeasurementSync();
            }
            catch (AtomWindowIsAbsentException)
            {
                strError = "Failed to start measurement, because Atom program is not started.";
                bError = true;
            }
            catch (AtomWindowPostMessageFailedException)
            {
                strError = "Measurement start failed. Failed to deliver start messages to Atom software.";
                bError = true;
            }
            catch (System.Exception)
            {
                strError = "Measurement start failed, reason unknown.";
                bError = true;
            }
            if (bError == true)
            {
                MessageBox.Show(strError, "Error during measurement start", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// A failed run ends at once with its reason shown. A successful finish ends only plain
        /// moves; measurement runs end through OnFireFinished on their last point.
        /// </summary>
        protected void OnTrajectoryFinished(object sender, Device.TrajectoryFinishedEventArgs e)
        {
            if (e.Failed == true)
            {
                this.FinishTrajectoryMeasurement();
                MessageBox.Show(e.FailReason);
            }
            else
            {
                if (this.m_pProgramState.Is(eStateProgram.STATE_Moving))
                {
                    FinishTrajectoryMeasurement();
                }
            }
        }

        protected void OnTrajectoryAborted()
        {
            this.FinishTrajectoryMeasurement();
        }

        /// <summary>
        /// Returns the panel to the main state and clears the runner. The state is read first
        /// because the switch overwrites it; a plain move stops there and keeps the operator's
        /// points, while a measurement run also clears zone and points and restores the saved
        /// automation mode.
        /// </summary>
        protected void FinishTrajectoryMeasurement()
        {
            bool mode = this.m_pProgramState.Is(eStateProgram.STATE_Moving);
            this.SwitchState_ChangeState(eStateProgram.STATE_Main);
            m_TrajectoryRunner.ClearState();
            if (mode == true)
            {
                return;
            }

            m_TrajectoryZone = null;
            // With the zone null this call empties m_Trajectory and resets the grid size.
            this.MakeTrajectoryFromZone();

            if (m_AtomAutomationMode != -1)
            {
                m_pMiddleMan.TABLE_Automation_Set(m_AtomAutomationMode);
                m_AtomAutomationMode = -1;
            }
        }

        /// <summary>
        /// Must run before the runner starts: it saves and turns off host automation, then finds
        /// the probe by name or adds a new one, setting m_ProbeIDForSave for all filing in this
        /// run.
        /// </summary>
        protected void StartTrajectoryMeasurement()
        {
            m_AtomAutomationMode = m_pMiddleMan.TABLE_Automation_Get();
            m_pMiddleMan.TABLE_Automation_TurnOff();

            TProbe probe = m_pMiddleMan.DATAITEM_GetFirstProbeByName(m_ProbeNameForSave, true);
            if (probe == null)
            {
                m_ProbeIDForSave = m_pMiddleMan.TABLE_Add_Probe(m_ProbeNameForSave);
            }
            else
            {
                m_ProbeIDForSave = probe.ID;
            }
        }



        protected void OnPositionChanged(object sender, Device.PositionChangedEventArgs e)
        {
            UpdateCurrentRealPosition(e.CurrentPosition);
            GUI_UpdateSupportPosition(e.CurrentPosition);
            UpdateCameraBitmap();
        }

        /// <summary>
        /// With no point given, the device is asked for its position; if that also fails nothing
        /// changes. Stage position = start stage point + motor offset from the motor start point,
        /// converted per axis by the calibration.
        /// </summary>
        protected void UpdateCurrentRealPosition(SupportDevicePoint point)
        {
            if (point == null)
            {
                point = m_Support.Position2D();
            }
            if (point == null)
            {
                return;
            }

            CalibrationMain.CurrentPointSupport = point;
            CalibrationMain.CurrentPointReal.x = CalibrationMain.StartPointReal.x + CalibrationMain.MotorToRealX((decimal)(CalibrationMain.CurrentPointSupport.X - CalibrationMain.StartPointSupport.X));
            CalibrationMain.CurrentPointReal.y = CalibrationMain.StartPointReal.y + CalibrationMain.MotorToRealY((decimal)(CalibrationMain.CurrentPointSupport.Y - CalibrationMain.StartPointSupport.Y));
        }


        #region Config
        /// <summary>
        /// Does nothing before a config exists; write errors are reported in a message box and not
        /// rethrown.
        /// </summary>
        public void SaveConfig()
        {
            if (this.m_pConfig == null)
            {
                return;
            }

            string path_config = FindConfigPath();
            try
            {
                this.m_pConfig.SaveToFile(path_config);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Failed saving configuration file:\n" + path_config
                    + "\n\nError:\n" + exc.Message);
            }
        }

        private static string FindConfigPath()
        {
            string startup = Application.StartupPath;
            string startup_full = Path.GetFullPath(startup);

            return startup_full + Path.DirectorySeparatorChar + FILE_OPTIONS_XML;
        }

        #endregion

        /// <summary>
        /// Always creates m_Support, with both axes inverted, even when connecting fails; the
        /// return value tells whether it connected. Connection exceptions count as failure.
        /// </summary>
        protected bool InitSupport()
        {
            m_Support = new HardwareDevices.SupportDevice();
            m_Support.IsInvertedVertical = true;
            m_Support.IsInvertedHorizontal = true;

            bool success = false;

            try
            {
                success = m_Support.Connect(1, 50);
            }
            catch (Exception)
            {
                success = false;
            }
            if (success == true)
            {
                int port_index = m_Support.ComPortIndex;
                // A second device for focus is tried only when the main device's ComPortIndex is
                // at least 2, and it gets port_index - 1 as its second argument; if it fails it is
                // closed and nulled, which hides the focus panel.
                if (port_index >= 2)
                {
                    m_SupportFocus = new HardwareDevices.SupportDevice();
                    bool success2 = false;
                    try
                    {
                        success2 = m_SupportFocus.Connect(1, port_index - 1);
                    }
                    catch (Exception)
                    {
                        success2 = false;
                    }
                    if (success2 == false)
                    {
                        if (m_SupportFocus != null)
                        {
                            m_SupportFocus.Close();
                            m_SupportFocus.Dispose();
                            m_SupportFocus = null;
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Converts the stage point to motor units and checks it against the configured ranges: X
        /// between Left and Right, Y between Bottom and Top.
        /// </summary>
        protected bool InSupportRange(TrajectoryPoint trajectory_point)
        {
            SupportDevicePoint point = CalibrationMain.AbsRealToAbsMotor(trajectory_point);
            if (point.X < m_pConfig.m_SupportRanges.Left
                || point.X > m_pConfig.m_SupportRanges.Right
                || point.Y > m_pConfig.m_SupportRanges.Top
                || point.Y < m_pConfig.m_SupportRanges.Bottom)
            {
                // Not in
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps a frame point to a stage point and, if it is inside the ranges, puts it as the only
        /// point of the simple-move trajectory. The move starts only when the runner is idle, and
        /// the result is true even when nothing was started.
        /// </summary>
        protected bool MoveToPicturePoint(DecimalPoint picture_point)
        {
            TrajectoryPoint new_point = GetTrajectoryPointFromPicture(picture_point);
            if (new_point == null)
                return false;

            if (!InSupportRange(new_point))
            {
                return false;
            }

            m_TrajectorySimpleMove.Points.Clear();
            m_TrajectorySimpleMove.Points.Add(new_point);

            if (!m_TrajectoryRunner.HasTrajectory)
            {
                this.SwitchState_ChangeState(eStateProgram.STATE_Moving);
                this.m_TrajectoryRunner.MoveStart(m_TrajectorySimpleMove);
                UpdateAll();
            }
            return true;
        }

        #region Support control

        /// <summary>
        /// In the main state a left press starts mouse steering and a middle press moves to the
        /// clicked point. In the point modes a left click sets the zone anchor, adds a dot, or
        /// extends the path. Nothing is added while a plain move is running.
        /// </summary>
        private void cameraControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.cameraControl.CameraCreated == false)
                return;

            if (e.Button == MouseButtons.Left)
            {
                this.bMouseCapturedOnVideo = true;
            }

            if (this.m_pProgramState.Is(eStateProgram.STATE_Main))
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.MoveSupportMouseCaptured();
                }
                else if (e.Button == MouseButtons.Middle)
                {
                    this.MoveToPicturePoint(new DecimalPoint(e.Location.X, e.Location.Y));
                }
            }
            else if (!this.m_pProgramState.Is(eStateProgram.STATE_Moving))
            {
                if (this.m_pProgramState.Is(eStateProgram.STATE_Zone))
                {
                    if (e.Button != MouseButtons.Left)
                        return;
                    if (this.cameraControl.CameraCreated == false)
                        return;

                    TrajectoryPoint p = this.GetTrajectoryPointFromPicture(new DecimalPoint(e.Location.X, e.Location.Y));
                    if (p != null && InSupportRange(p))
                    {
                        // A click starts a zero-size zone at the point; drag moves then stretch
                        // it, and its grid is rebuilt each time.
                        m_TrajectoryZone = new TrajectoryZone(p.x, p.x, p.y, p.y);
                        this.MakeTrajectoryFromZone();
                    }
                }
                else if (this.m_pProgramState.Is(eStateProgram.STATE_Dots))
                {
                    TrajectoryPoint p = this.GetTrajectoryPointFromPicture(new DecimalPoint(e.Location.X, e.Location.Y));
                    if (p != null && InSupportRange(p))
                    {
                        m_Trajectory.Points.Add(p);
                    }
                }
                else if (this.m_pProgramState.Is(eStateProgram.STATE_Trajectory))
                {
                    TrajectoryPoint p = this.GetTrajectoryPointFromPicture(new DecimalPoint(e.Location.X, e.Location.Y));
                    if (p != null && InSupportRange(p))
                    {

                        // When a path already has points, evenly spaced points are inserted so no
                        // gap exceeds the trajectory span. For distance 2.3 and span 0.5, 4 points
                        // are added at 1/5 to 4/5 of the way, then the clicked point, giving gaps
                        // of 0.46.
                        if (m_Trajectory.Points.Count > 0)
                        {
                            TrajectoryPoint p1 = m_Trajectory.Points[m_Trajectory.Points.Count - 1];

                            double distance = Math.Sqrt((double)((p.x - p1.x) * (p.x - p1.x) + (p.y - p1.y) * (p.y - p1.y)));
                            int new_points = (int)(distance / (double)this.m_pConfig.m_FireSpanTrajectory);

                            for (int k = 0; k < new_points; ++k)
                            {
                                TrajectoryPoint new_point = new TrajectoryPoint(
                                    p1.x + (p.x - p1.x) * ((decimal)(k + 1) / (decimal)(new_points + 1)),
                                    p1.y + (p.y - p1.y) * ((decimal)(k + 1) / (decimal)(new_points + 1))
                                    );
                                m_Trajectory.Points.Add(new_point);
                            }

                        }
                        m_Trajectory.Points.Add(p);
                    }
                }
            }
            UpdateAll();
        }


        /// <summary>
        /// Only a press that began on the video counts; mouse moves then steer the stage in the
        /// main state or resize the zone in zone mode.
        /// </summary>
        private void cameraControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.cameraControl.CameraCreated == false)
                return;

            if (this.bMouseCapturedOnVideo)
            {
                if (this.m_pProgramState.Is(eStateProgram.STATE_Main))
                {
                    this.MoveSupportMouseCaptured();
                }
                else if (this.m_pProgramState.Is(eStateProgram.STATE_Zone))
                {
                    if (e.Button != MouseButtons.Left)
                        return;
                    if (this.cameraControl.CameraCreated == false)
                        return;

                    if (m_TrajectoryZone == null)
                        return;

                    TrajectoryPoint p = this.GetTrajectoryPointFromPicture(new DecimalPoint(e.X, e.Y));
                    if (p != null && InSupportRange(p))
                    {
                        // The zone is resized only while the cursor's x is not less than the
                        // zone's Left and its y not greater than its Bottom; otherwise the zone is
                        // kept, but the grid is still rebuilt and redrawn.
                        if (m_TrajectoryZone.Left <= p.x && m_TrajectoryZone.Bottom >= p.y)
                        {
                            m_TrajectoryZone = new TrajectoryZone(m_TrajectoryZone.Left, p.x, p.y, m_TrajectoryZone.Bottom);
                        }
                        this.MakeTrajectoryFromZone();
                        UpdateAll();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// CheckBox toggles Checked before Click, so when the laser program is missing the toggle
        /// is undone here before the warning.
        /// </summary>
        private void checkBoxLight_Click(object sender, EventArgs e)
        {
            if (LaserControlGUI.Stuff.LaserLight.IsGeneratorHWNDCorrect() == false)
            {
                checkBoxLight.Checked = !checkBoxLight.Checked;
                System.Windows.Forms.MessageBox.Show("Start laser control program to execute this function.\n\nThis program was either not started, or not found.", "Laser control program not started", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            UpdateLightButton();
        }
        /// <summary>
        /// Sends a command only when the box state differs from the laser's reported state. When
        /// they already match, the box is set to that state again and nothing is sent.
        /// </summary>
        protected void UpdateLightButton()
        {
            bool bError = false;
            if (checkBoxLight.Checked == LaserControlGUI.Stuff.LaserLight.LaserLight_GetState())
            {
                checkBoxLight.Checked = LaserControlGUI.Stuff.LaserLight.LaserLight_GetState();
                bError = true;
            }

            if (bError == false)
            {
                if (checkBoxLight.Checked == true)
                {
                    LaserControlGUI.Stuff.LaserLight.LaserLight_TurnOn();
                }
                else
                {
                    LaserControlGUI.Stuff.LaserLight.LaserLight_TurnOff();
                }
            }

        }

        /// <summary>
        /// Stops the stage when a move button loses mouse capture, i.e. on release; Tag marks a
        /// button whose press started a move, so a capture change without a press does nothing.
        /// </summary>
        private void buttonMove_MouseCaptureChanged(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control == null)
            {
                return;
            }
            if (control.Capture == false)
            {
                if (control.Tag != null)
                {
                    control.Tag = null;

                    Support_Stop();
                }
            }
        }

        /// <summary>
        /// Each press sends one Move of 10000 on the chosen axis: up is positive vertical, down
        /// negative, right positive horizontal, left negative. The move lasts until release stops
        /// the stage.
        /// </summary>
        private void buttonMove_MouseDown(object sender, MouseEventArgs e)
        {
            Control control = sender as Control;
            if (control == null)
            {
                return;
            }
            control.Tag = 1;
            int AxisIndex = -1;
            int step = 0;
            const int MOVE_INCREMENT = 10000;
            if (control == buttonMoveUp)
            {
                AxisIndex = HardwareDevices.SupportDevice.AxisVertical;
                step = MOVE_INCREMENT;
            }
            else if (control == buttonMoveDown)
            {
                AxisIndex = HardwareDevices.SupportDevice.AxisVertical;
                step = -MOVE_INCREMENT;
            }
            else if (control == buttonMoveLeft)
            {
                AxisIndex = HardwareDevices.SupportDevice.AxisHorizontal;
                step = -MOVE_INCREMENT;
            }
            else if (control == buttonMoveRight)
            {
                AxisIndex = HardwareDevices.SupportDevice.AxisHorizontal;
                step = MOVE_INCREMENT;
            }
            if (AxisIndex != -1)
            {
                m_ManualMoving = true;
                UpdateAll();
                m_Support.Move(AxisIndex, step);
            }
        }

        /// <summary>
        /// Stops a plain move through AbortTrajectory and a manual move through Support_Stop; other
        /// states are ignored here.
        /// </summary>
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
        /// Stops both axes, clears the manual flag and the steering directions so the next steering
        /// sends fresh commands, then refreshes position and GUI. Does nothing when no device
        /// exists.
        /// </summary>
        protected void Support_Stop()
        {
            if (m_Support == null)
            {
                return;
            }

            m_ManualMoving = false;
            m_Support.Stop2D();
            m_iPrevDirection_Move_X = 0;
            m_iPrevDirection_Move_Y = 0;
            UpdateCurrentRealPosition(null);
            GUI_UpdateSupportPosition(null);
            UpdateAll();
        }
        protected void SupportFocus_Stop()
        {
            if (m_SupportFocus == null)
            {
                return;
            }
            m_SupportFocus.Stop2D();
            UpdateAll();
        }

        /// <summary>
        /// Shows the given position, or the device's position when none is given, and the device
        /// state text in labelImageScale.
        /// </summary>
        protected void GUI_UpdateSupportPosition(SupportDevicePoint point)
        {
            if (point == null)
            {
                point = m_Support.Position2D();
            }
            if (point != null)
            {
                labelRealPosition.Text = point.ToString();
            }
            else
            {
                labelRealPosition.Text = String.Empty;
            }

            labelImageScale.Text = m_Support.State.ToString();
        }

        private void labelImageScale_Click(object sender, EventArgs e)
        {
            labelImageScale.Text = m_Support.State.ToString();
        }






        /// <summary>
        /// Turns a point on the video control into stage coordinates: frame to image pixels, minus
        /// the fire position in pixels, converted per axis with y negated, then offset by how far
        /// the stage has moved since load. The fire position therefore maps to the current stage
        /// position.
        /// </summary>
        protected TrajectoryPoint GetTrajectoryPointFromPicture(DecimalPoint point)
        {
            if (this.cameraControl == null
               || this.cameraControl.Resolution == null
               || this.cameraControl.Resolution.Width == 0
                || this.cameraControl.Resolution.Height == 0
                || point == null)
            {
                return null;
            }

            DecimalPoint Shift = new DecimalPoint(
                (decimal)m_pConfig.m_FirePositionInCamera.x * (decimal)cameraControl.Resolution.Width,
                (decimal)m_pConfig.m_FirePositionInCamera.y * (decimal)cameraControl.Resolution.Height);

            // Null here means the frame point does not map into the image; the mouse handlers then
            // ignore the click.
            DecimalPoint pImg = CalibrationMain.FrameToImage(point);
            if (pImg == null)
            {
                return null;
            }
            decimal image_x = CalibrationMain.PixelToRealX(pImg.x - Shift.x);
            decimal image_y = CalibrationMain.PixelToRealY(-(pImg.y - Shift.y));

            return new TrajectoryPoint(
               image_x + CalibrationMain.CurrentPointReal.x - CalibrationMain.StartPointReal.x,
               image_y + CalibrationMain.CurrentPointReal.y - CalibrationMain.StartPointReal.y);
        }


        protected System.Drawing.Point _CameraControl_CursorPosition()
        {
            return this.cameraControl.PointToClient(System.Windows.Forms.Cursor.Position);
        }


        /// <summary>
        /// Inverse of GetTrajectoryPointFromPicture, giving camera-resolution pixels; callers scale
        /// them to their own drawing size. Returns null only when the camera resolution is unknown.
        /// </summary>
        protected DecimalPoint GetImagePointFromTrajectory(TrajectoryPoint trajectory_point)
        {
            if (this.cameraControl == null
                || this.cameraControl.Resolution == null
               || this.cameraControl.Resolution.Width == 0
                || this.cameraControl.Resolution.Height == 0)
            {
                return null;
            }

            DecimalPoint Shift = new DecimalPoint(
                (decimal)m_pConfig.m_FirePositionInCamera.x * (decimal)cameraControl.Resolution.Width,
                (decimal)m_pConfig.m_FirePositionInCamera.y * (decimal)cameraControl.Resolution.Height);
            DecimalPoint diff = new DecimalPoint(
                trajectory_point.x + CalibrationMain.StartPointReal.x - CalibrationMain.CurrentPointReal.x,
                trajectory_point.y + CalibrationMain.StartPointReal.y - CalibrationMain.CurrentPointReal.y);
            DecimalPoint pixelpoint = CalibrationMain.RealToPixel(diff);
            // y is negated on the way back because stage y grows in the opposite direction to
            // image rows, then the fire position offset is added.
            return new DecimalPoint(pixelpoint.x + Shift.x, -pixelpoint.y + Shift.y);
        }

        /// <summary>
        /// Every state change also stops the stage and redraws, so switching modes never leaves a
        /// manual move running.
        /// </summary>
        protected void SwitchState_ChangeState(eStateProgram state)
        {
            this.m_pProgramState.Set(state);

            this.Support_Stop();
            this.UpdateAll();
        }



        private void cameraControl_SizeChanged(object sender, EventArgs e)
        {
            if (CalibrationMain != null)
            {
                CalibrationMain.m_FrameSize = this.cameraControl.Size;
            }
        }
        /// <summary>
        /// Returns the cursor offset on the video from the fire position, or from the control's
        /// centre when the resolution is unknown; y is negated so that up is positive.
        /// </summary>
        protected void _CameraControl_MathCursorPosition(out double x, out double y)
        {
            x = 0;
            y = 0;
            System.Drawing.Point Mice = _CameraControl_CursorPosition();
            System.Drawing.Point Center = new System.Drawing.Point(this.cameraControl.Width / 2, this.cameraControl.Height / 2);

            if (this.cameraControl != null
                && this.cameraControl.Resolution != null
                && this.cameraControl.Resolution.Width != 0
                && this.cameraControl.Resolution.Height != 0)
            {
                DecimalPoint Shift = new DecimalPoint(
                    (decimal)m_pConfig.m_FirePositionInCamera.x * (decimal)cameraControl.Resolution.Width,
                    (decimal)m_pConfig.m_FirePositionInCamera.y * (decimal)cameraControl.Resolution.Height);
                DecimalPoint point_4 = CalibrationMain.ImageToFrame(Shift);
                Center = new System.Drawing.Point((int)Decimal.Round(point_4.x), (int)Decimal.Round(point_4.y));
            }

            x = Mice.X - Center.X;
            y = Mice.Y - Center.Y;
            y = -y;
        }
        /// <summary>
        /// Steers the stage toward the cursor: sends Move with 5000 times the direction on an axis
        /// only when its direction changed, so holding the mouse in one sector sends no new
        /// commands.
        /// </summary>
        protected void MoveSupportMouseCaptured()
        {
            double x = 0;
            double y = 0;
            _CameraControl_MathCursorPosition(out x, out y);

            const int delta_x = 5000;
            const int delta_y = 5000;

            int direction_x = 0;
            int direction_y = 0;

            GetMovementDirection(x, y, out direction_x, out direction_y);

            if (m_iPrevDirection_Move_X != direction_x)
            {
                {
                    m_ManualMoving = true;
                    m_Support.Move(HardwareDevices.SupportDevice.AxisHorizontal, direction_x * delta_x);
                    m_iPrevDirection_Move_X = direction_x;
                }
            }
            if (m_iPrevDirection_Move_Y != direction_y)
            {
                {
                    m_ManualMoving = true;
                    m_Support.Move(HardwareDevices.SupportDevice.AxisVertical, direction_y * delta_y);
                    m_iPrevDirection_Move_Y = direction_y;
                }
            }
            GUI_UpdateStuff();
        }
        /// <summary>
        /// Splits the cursor angle into overlapping sectors: x is +1 within 60 degrees of right, -1
        /// within 60 degrees of left; y is +1 between 30 and 150 degrees, -1 between -150 and -30.
        /// At 45 degrees both are +1; at 90 only y moves.
        /// </summary>
        protected void GetMovementDirection(double x, double y, out int x_step, out int y_step)
        {
            x_step = 0;
            y_step = 0;
            // Atan2(0, 0) is 0, so a cursor exactly on the centre gives x = +1 and y = 0.
            double angle = 360.0 * Math.Atan2(y, x) / (2 * Math.PI);
            if ((angle >= (-30 * 2) && angle <= (30 * 2)))
            {
                x_step = 1;
            }
            else if ((angle <= (-30 * 4)) || (angle >= ((30 * 4))))
            {
                x_step = -1;
            }
            {
                if ((angle >= (30)) && (angle <= (30 * 5)))
                {
                    y_step = 1;
                }
                else if ((angle <= (-30)) && (angle >= (-30 * 5)))
                {
                    y_step = -1;
                }
            }
        }

        /// <summary>
        /// In the main state, a left double click stops any manual move and moves the stage to the
        /// clicked point; a right double click sets the fire position and shows the crosshair.
        /// </summary>
        private void cameraControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.cameraControl.CameraCreated == false)
                return;

            if (this.m_pProgramState.Is(eStateProgram.STATE_Main))
            {

                if (e.Button == MouseButtons.Left)
                {
                    Support_Stop();
                    this.MoveToPicturePoint(new DecimalPoint(e.Location.X, e.Location.Y));
                }
                else if (e.Button == MouseButtons.Right)
                {
                    DecimalPoint pnt = CalibrationMain.FrameToImage(new DecimalPoint(e.Location.X, e.Location.Y));
                    if (pnt != null)
                    {
                        // Stored normalised: image point (640, 360) on a 1280 x 720 camera becomes
                        // (0.5, 0.5). It is not saved to file until SaveConfig runs.
                        m_pConfig.m_FirePositionInCamera = new NormalizedPoint(
                            pnt.x / (decimal)cameraControl.Resolution.Width, pnt.y / (decimal)cameraControl.Resolution.Height);
                        m_pConfig.m_FirePositionShowCrosshair = true;

                        UpdateCameraBitmap();
                    }
                }
            }

        }

        /// <summary>
        /// Ends a press on the video: in the main state the stage is stopped, and in zone mode the
        /// grid is rebuilt one more time from the final zone.
        /// </summary>
        private void cameraControl_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (this.cameraControl.CameraCreated == false)
                return;

            if (this.cameraControl.Capture == true)
            {
                return;
            }
            if (bMouseCapturedOnVideo)
            {
                bMouseCapturedOnVideo = false;
                if (this.m_pProgramState.Is(eStateProgram.STATE_Main))
                {
                    Support_Stop();
                }
                else if (this.m_pProgramState.Is(eStateProgram.STATE_Zone))
                {
                    if (m_TrajectoryZone == null)
                        return;

                    this.MakeTrajectoryFromZone();
                }
            }
        }

        /// <summary>
        /// Entering a point mode starts from an empty list; unchecking returns to the main state
        /// without clearing the points.
        /// </summary>
        private void checkBoxTrajectory_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxTrajectory.Checked == true)
            {
                m_Trajectory.Points.Clear();
                this.SwitchState_ChangeState(eStateProgram.STATE_Trajectory);
            }
            else
            {
                this.SwitchState_ChangeState(eStateProgram.STATE_Main);
            }
        }
        private void checkBoxZone_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxZone.Checked == true)
            {
                m_Trajectory.Points.Clear();
                m_TrajectoryZone = null;
                this.SwitchState_ChangeState(eStateProgram.STATE_Zone);
            }
            else
            {
                this.SwitchState_ChangeState(eStateProgram.STATE_Main);
            }
        }

        private void checkBoxDots_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDots.Checked == true)
            {
                m_Trajectory.Points.Clear();
                this.SwitchState_ChangeState(eStateProgram.STATE_Dots);
            }
            else
            {
                this.SwitchState_ChangeState(eStateProgram.STATE_Main);
            }
        }





        protected void GUI_UpdateMoveButtons(bool enabled)
        {
            buttonMoveUp.Enabled = enabled;
            buttonMoveDown.Enabled = enabled;
            buttonMoveLeft.Enabled = enabled;
            buttonMoveRight.Enabled = enabled;
        }

        /// <summary>
        /// Brings buttons and panels in line with the state, then rebuilds the overlay; called
        /// after every change that affects either.
        /// </summary>
        protected void UpdateAll()
        {
            GUI_UpdateStuff();
            UpdateCameraBitmap();
        }

        /// <summary>
        /// Only the checkbox of the active mode is checked and enabled, and start, cancel and stop
        /// are shown by whether the runner is moving. Checked raises CheckedChanged only on a real
        /// change, so writing the value already shown does not switch state again.
        /// </summary>
        protected void GUI_UpdateStuff()
        {
            if (this.m_pProgramState.Is(eStateProgram.STATE_Dots))
            {
                this.checkBoxDots.Checked = true;
                this.checkBoxDots.Enabled = true;
                this.checkBoxTrajectory.Checked = false;
                this.checkBoxTrajectory.Enabled = false;
                this.checkBoxZone.Checked = false;
                this.checkBoxZone.Enabled = false;
                buttonCancelTrajectory.Visible = !m_TrajectoryRunner.IsMoving;
                buttonStartTrajectory.Visible = !m_TrajectoryRunner.IsMoving;
                buttonStartTrajectory.Enabled = (m_Trajectory.Points.Count > 0);
                buttonStopTrajectory.Visible = m_TrajectoryRunner.IsMoving;
                panelFireSpanTrajectory.Visible = false;
                panelFireSpanZone.Visible = false;
                panelFireDelay.Visible = true;
                GUI_UpdateMoveButtons(false);
                buttonOptions.Enabled = !m_TrajectoryRunner.IsMoving;
            }
            else if (this.m_pProgramState.Is(eStateProgram.STATE_Trajectory))
            {
                this.checkBoxDots.Checked = false;
                this.checkBoxDots.Enabled = false;
                this.checkBoxTrajectory.Checked = true;
                this.checkBoxTrajectory.Enabled = true;
                this.checkBoxZone.Checked = false;
                this.checkBoxZone.Enabled = false;
                buttonCancelTrajectory.Visible = !m_TrajectoryRunner.IsMoving;
                buttonStartTrajectory.Visible = !m_TrajectoryRunner.IsMoving;
                buttonStartTrajectory.Enabled = (m_Trajectory.Points.Count > 0);
                buttonStopTrajectory.Visible = m_TrajectoryRunner.IsMoving;
                panelFireSpanTrajectory.Visible = true;
                panelFireSpanTrajectory.Enabled = !m_TrajectoryRunner.IsMoving;
                panelFireSpanZone.Visible = false;
                panelFireDelay.Visible = true;
                GUI_UpdateMoveButtons(false);
                buttonOptions.Enabled = !m_TrajectoryRunner.IsMoving;
            }
            else if (this.m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                this.checkBoxDots.Checked = false;
                this.checkBoxDots.Enabled = false;
                this.checkBoxTrajectory.Checked = false;
                this.checkBoxTrajectory.Enabled = false;
                this.checkBoxZone.Checked = true;
                this.checkBoxZone.Enabled = true;
                buttonCancelTrajectory.Visible = !m_TrajectoryRunner.IsMoving;
                buttonStartTrajectory.Visible = !m_TrajectoryRunner.IsMoving;
                buttonStartTrajectory.Enabled = (m_Trajectory.Points.Count > 0);
                buttonStopTrajectory.Visible = m_TrajectoryRunner.IsMoving;
                panelFireSpanTrajectory.Visible = false;
                panelFireSpanZone.Visible = true;
                panelFireSpanZone.Enabled = !m_TrajectoryRunner.IsMoving;
                panelFireDelay.Visible = true;
                GUI_UpdateMoveButtons(false);
                buttonOptions.Enabled = !m_TrajectoryRunner.IsMoving;
            }
            else if (this.m_pProgramState.Is(eStateProgram.STATE_Moving))
            {
                this.checkBoxDots.Checked = false;
                this.checkBoxDots.Enabled = false;
                this.checkBoxTrajectory.Checked = false;
                this.checkBoxTrajectory.Enabled = false;
                this.checkBoxZone.Checked = false;
                this.checkBoxZone.Enabled = false;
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
                this.checkBoxDots.Checked = false;
                this.checkBoxDots.Enabled = true;
                this.checkBoxTrajectory.Checked = false;
                this.checkBoxTrajectory.Enabled = true;
                this.checkBoxZone.Checked = false;
                this.checkBoxZone.Enabled = true;
                buttonCancelTrajectory.Visible = false;
                buttonStartTrajectory.Visible = false;
                // In the main state the stop button is visible only during a manual move.
                buttonStopTrajectory.Visible = this.m_ManualMoving;
                panelFireSpanTrajectory.Visible = false;
                panelFireSpanZone.Visible = false;
                panelFireDelay.Visible = false;
                GUI_UpdateMoveButtons(true);
                buttonOptions.Enabled = true;
            }

            GUI_UpdateFocusPanel();
        }

        protected void GUI_UpdateFocusPanel()
        {
            panelFocus.Visible = (m_SupportFocus != null);
        }

        /// <summary>
        /// Starts a run only in a point mode, with at least one point and an idle runner; the
        /// operator names the probe first, and cancelling that dialog starts nothing.
        /// </summary>
        private void buttonStartTrajectory_Click(object sender, EventArgs e)
        {
            if (this.m_pProgramState.Is(eStateProgram.STATE_Dots)
               || this.m_pProgramState.Is(eStateProgram.STATE_Trajectory)
               || this.m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                if (m_Trajectory.Points.Count > 0)
                {
                    if (!m_TrajectoryRunner.HasTrajectory)
                    {
                        ProbeNameAsker frm = new ProbeNameAsker(m_Trajectory.Points.Count);
                        frm.probeCollection = m_pMiddleMan.DATAITEM_Get_ProbeCollection();
                        frm.ShowDialog();
                        if (frm.bOK == true)
                        {
                            this.m_ProbeNameForSave = frm.sProbeName;
                            this.StartTrajectoryMeasurement();

                            m_TrajectoryRunner.MoveStart(m_Trajectory);
                            UpdateAll();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stop aborts both plain moves and measurement runs; in the main state it only stops a
        /// manual move.
        /// </summary>
        private void buttonStopTrajectory_Click(object sender, EventArgs e)
        {
            if (this.m_pProgramState.Is(eStateProgram.STATE_Moving))
            {
                AbortTrajectory();
            }
            else if (this.m_pProgramState.Is(eStateProgram.STATE_Main))
            {
                Support_Stop();
            }
            else
            {
                AbortTrajectory();
            }
        }

        /// <summary>
        /// Отменяем
        /// </summary>
        protected void AbortTrajectory()
        {
            // The fire timer is cancelled first so no shot can start while the run is torn down.
            FireTimerCancel();
            if (m_TrajectoryRunner != null && m_TrajectoryRunner.HasTrajectory == true)
            {
                // Handlers are detached while stopping, so no event raised during MoveStop reaches
                // this control, and are reattached for later runs.
                TrajectoryRunnerSetEventsOff();
                m_TrajectoryRunner.MoveStop();
                TrajectoryRunnerSetEventsOn();
            }
            // Ends the run as a normal finish would (state, automation mode, points), then drops
            // any snapshots taken for the unfinished shot.
            OnTrajectoryAborted();
            SnapshotDisposeAll();

            UpdateAll();
        }

        /// <summary>
        /// Disposes every held snapshot and nulls the fields, so later filing sees none of them.
        /// </summary>
        protected void SnapshotDisposeAll()
        {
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

        protected void SnapshotDispose(System.Drawing.Bitmap bitmap)
        {
            if (bitmap != null)
            {
                bitmap.Dispose();
            }
        }

        private void labelRealPosition_Click(object sender, EventArgs e)
        {
            GUI_UpdateSupportPosition(null);
        }

        /// <summary>
        /// Saved to the config object at once; it reaches the file on the next SaveConfig.
        /// </summary>
        private void checkBoxCrosshair_Click(object sender, EventArgs e)
        {
            m_pConfig.m_FirePositionShowCrosshair = checkBoxCrosshair.Checked;
            UpdateAll();
        }

        /// <summary>
        /// The zone spans are written to the config and the grid rebuilt only in zone mode; the
        /// path span only in path mode, where it affects points added afterwards. The delay is
        /// always written.
        /// </summary>
        private void numericZoneSpanX_ValueChanged(object sender, EventArgs e)
        {
            if (this.m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                m_pConfig.m_FireSpansZone.x = this.numericZoneSpanX.Value;
                this.MakeTrajectoryFromZone();
                UpdateAll();
            }
        }

        private void numericZoneSpanY_ValueChanged(object sender, EventArgs e)
        {
            if (this.m_pProgramState.Is(eStateProgram.STATE_Zone))
            {
                m_pConfig.m_FireSpansZone.y = this.numericZoneSpanY.Value;
                this.MakeTrajectoryFromZone();
                UpdateAll();
            }
        }

        private void numericTrajectorySpan_ValueChanged(object sender, EventArgs e)
        {
            if (this.m_pProgramState.Is(eStateProgram.STATE_Trajectory))
            {
                m_pConfig.m_FireSpanTrajectory = this.numericTrajectorySpan.Value;
                UpdateAll();
            }
        }

        private void numTrajectoryDelay_ValueChanged(object sender, EventArgs e)
        {
            m_pConfig.m_FireDelay = this.numTrajectoryDelay.Value;
        }

        /// <summary>
        /// A tooltip confirms the copy only when a frame was captured.
        /// </summary>
        private void buttonImageToClipboard_Click(object sender, EventArgs e)
        {
            if (SnapImageToBuffer() == true)
            {
                ToolTipMessage(buttonImageToClipboard, "Image is saved to clipboard");
            }
        }




        // Snap to memory
        protected bool SnapImageToBuffer()
        {
            // Copies the full frame with the overlay drawn on it; returns false when no frame
            // could be taken.
            Bitmap pBitmap = SnapCameraImage((Rectangle?)null, true);
            if (pBitmap == null)
            {
                return false;
            }
            System.Windows.Forms.Clipboard.SetImage(pBitmap);
            return true;
        }


        protected void ToolTipMessage(System.Windows.Forms.IWin32Window window, String message)
        {
            this.toolTipMessageBox.Show(message, window);
        }


        /// <summary>
        /// Draws the 32-bit transparent overlay, sized to the snapshot, over it in place; false
        /// when the camera is not open or the size is empty.
        /// </summary>
        protected bool AddOverylayToSnapshot(Bitmap snapshot)
        {
            if (this.cameraControl.CameraCreated == false)
                return false;

            System.Drawing.Size size = snapshot.Size;
            if (size.Width <= 0 || size.Height <= 0)
            {
                return false;
            }
            Bitmap overlay = this.Draw_GenerateColorKeyBitmap(true, snapshot.Size);
            if (overlay == null)
            {
                return false;
            }
            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(snapshot);
            graph.DrawImage(overlay, 0, 0);
            graph.Dispose();
            overlay.Dispose();

            return true;
        }

        /// <summary>
        /// Takes a source frame, optionally draws the overlay on it, then optionally crops it.
        /// Capture errors give null, as does a failed overlay. A crop with non-positive size is
        /// ignored and the full frame returned.
        /// </summary>
        protected Bitmap SnapCameraImage(Rectangle? cut_rect, bool show_overlay)
        {
            if (this.cameraControl.CameraCreated == false)
                return null;

            Bitmap pBitmap = null;
            try
            {
                pBitmap = this.cameraControl.SnapshotSourceImage();
            }
            catch (Exception)
            {
            }
            if (pBitmap == null)
            {
                return null;
            }
            if (show_overlay == true)
            {
                if (!AddOverylayToSnapshot(pBitmap))
                {
                    return null;
                }
            }

            if (cut_rect != null)
            {
                Rectangle rect = (Rectangle)cut_rect;
                if (rect.Width > 0 && rect.Height > 0 && rect.Left < rect.Right && rect.Bottom > rect.Top)
                {
                    // The crop is a new bitmap, so the full frame is disposed and the caller owns
                    // only the returned copy.
                    System.Drawing.Bitmap pBitmap2 = pBitmap.Clone(rect, pBitmap.PixelFormat);
                    pBitmap.Dispose();
                    pBitmap = null;
                    return pBitmap2;
                }
            }

            return pBitmap;
        }

        /// <summary>
        /// Fills the fields shared by all pictures and stores them as TIFF; callers add comment and
        /// group with one of the FillPictureForStorage methods.
        /// </summary>
        protected PictureForStorage_Net GetGeneralMyPictureForStorage(Bitmap bitmap)
        {
            PictureForStorage_Net pic = new PictureForStorage_Net();
            pic.Name = "Camera.Laser";
            pic.Title = "Laser camera";
            pic.SourceInternalName = ATOM_Plugin_GetInternalName();
            pic.SourceTitle = ATOM_Plugin_GetExternalName();
            pic.DateAndTime = DateTime.Now;

            pic.Format = PictureForStorage_Net.ImageFormat.eTIFF;

            pic.SetBitmap(bitmap);

            return pic;
        }
        /// <summary>
        /// The three overview kinds share one group and differ only in comment; shot pictures use
        /// separate before and after groups.
        /// </summary>
        protected void FillPictureForStorage_ProbeWithGUI(PictureForStorage_Net pic)
        {
            pic.Comment = "Entire frame with shooting path";
            pic.GroupName = "Snapshot.Overview";
            pic.GroupTitle = "Contact frame";
        }
        protected void FillPictureForStorage_Probe(PictureForStorage_Net pic)
        {
            pic.Comment = "Entire frame with sample surface";
            pic.GroupName = "Snapshot.Overview";
            pic.GroupTitle = "Contact frame";
        }
        protected void FillPictureForStorage_ProbeAfterTrajectory(PictureForStorage_Net pic)
        {
            pic.Comment = "Entire frame after shooting";
            pic.GroupName = "Snapshot.Overview";
            pic.GroupTitle = "Contact frame";
        }
        protected void FillPictureForStorage_BeforeFire(PictureForStorage_Net pic)
        {
            pic.Comment = "Frame before measurement (shooting)";
            pic.GroupName = "FirePoint.Before";
            pic.GroupTitle = "Point before shooting";
        }
        protected void FillPictureForStorage_AfterFire(PictureForStorage_Net pic)
        {
            pic.Comment = "Frame after measurement (shooting)";
            pic.GroupName = "FirePoint.After";
            pic.GroupTitle = "Point after shooting";
        }
        /// <summary>
        /// Returns false without storing when the picture is null, the camera is closed, no
        /// middleman is set, or TIFF is unsupported. A probe ID of 0 or more attaches to that
        /// probe; a negative ID stores into the current storage.
        /// </summary>
        protected bool SavePictureToSpectrumSPD(PictureForStorage_Net pic, int probe_id)
        {
            if (pic == null)
            {
                return false;
            }
            if (this.cameraControl.CameraCreated == false)
            {
                return false;
            }
            if (m_pMiddleMan == null)
            {
                return false;
            }
            if (PictureForStorage_Net.IsFormatSupported(PictureForStorage_Net.ImageFormat.eTIFF) == false)
            {
                return false;
            }

            bool add_result = false;
            if (probe_id >= 0)
            {
                add_result = m_pMiddleMan.STORAGE_AddItem_ToProbe(probe_id, pic, PictureForStorage_Net.Tag_Picture, StorageMinimumLevel_Probe);
            }
            else
            {
                add_result = m_pMiddleMan.STORAGE_AddItem_ToCurrentStorage(pic, PictureForStorage_Net.Tag_Picture, StorageMinimumLevel_Parallel);
            }

            // Result
            return add_result;
        }

        /// <summary>
        /// Leaves the point mode without running; the points stay in m_Trajectory until a mode is
        /// entered again.
        /// </summary>
        private void buttonCancelTrajectory_Click(object sender, EventArgs e)
        {
            SwitchState_ChangeState(eStateProgram.STATE_Main);
        }

        /// <summary>
        /// Same release handling as the move buttons, but stops the focus device; nothing happens
        /// when there is no focus device.
        /// </summary>
        private void buttonFocus_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (m_SupportFocus == null)
            {
                return;
            }
            Control control = sender as Control;
            if (control == null)
            {
                return;
            }
            if (control.Capture == false)
            {
                if (control.Tag != null)
                {
                    control.Tag = null;
                    this.SupportFocus_Stop();
                }
            }
        }

        private void buttonFocus_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_SupportFocus == null)
            {
                return;
            }
            Control control = sender as Control;
            if (control == null)
            {
                return;
            }
            control.Tag = 1;
            int AxisIndex = -1;
            int step = 0;
            const int MOVE_INCREMENT = 10000;
            // Both focus buttons drive the focus device's horizontal axis by 10000: down positive,
            // up negative.
            if (control == buttonFocusDown)
            {
                AxisIndex = HardwareDevices.SupportDevice.AxisHorizontal;
                step = MOVE_INCREMENT;
            }
            else if (control == buttonFocusUp)
            {
                AxisIndex = HardwareDevices.SupportDevice.AxisHorizontal;
                step = -MOVE_INCREMENT;
            }
            if (AxisIndex != -1)
            {
                UpdateAll();
                m_SupportFocus.Move(AxisIndex, step);
            }
        }


    }
}
