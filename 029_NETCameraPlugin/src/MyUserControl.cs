/*
 * Hosts a live camera picture inside a panel of the host application, and adds drag-to-zoom,
 * clipboard copy and timed snapshots during a measurement. The host must call
 * ATOM_FormFirstTimeCreate first: it finds the directory of the host executable and loads or
 * creates the XML config. Only then can the Load handler reopen the camera saved in that config
 * and restore its zoom. The mouse handlers build a normalized selection rectangle in the config.
 * ZoomToNormalizedMouseRect widens it to the video aspect ratio and zooms to it, and UnzoomCamera
 * resets it. OnMeasureProgressStart and OnMeasureProgressFinish drive two timers that first wait
 * out a start delay and then fire snapshots at a fixed interval.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using AtomNET;
using AtomPluginNet;
using Camera_NET;
using CameraGUI;

namespace NET_CameraPlugin
{
	public partial class MyUserControl : UserControl, ICameraPictureNet
	{
        public MiddleMan m_pMiddleMan = null;


		private NumberFormatInfo m_NumberProvider = null;

		public string sExePath = "";

		protected Settings		m_pOptionsForm = null;
		protected Config			m_pConfig = null;
        /// <summary>
        /// Replaced in OnStartConfigLoad by the path under the host executable's ini folder; the
        /// same path is used when saving.
        /// </summary>
        protected string			m_sConfigFilename = "testconf.xml";
		
		#region Camera part variables
        protected Camera_NET.Camera m_Camera = null;
        protected CameraChoice  m_pCameraChoice = null; // контрол, отображающий список видеоустройств
		#endregion

		/// <summary>
		/// Takes the timed snapshots during a measurement on its own thread.
		/// </summary>
		protected FrameRequester m_FrameRequester = new FrameRequester();

		protected bool m_bMeasureInProgress = false;
		protected DateTime	m_MeasureStart_Time;    // время начала измерения		
		/// <summary>
		/// Taken from the config's ShowWindowWhileSaving, and only when the config file loads
		/// without error.
		/// </summary>
		public bool m_bPluginShouldBeOpenWhileMeasure = true;


        #region For user zoom
        protected bool		m_bDrawMouseSelection;		//Показывать квадратик, рисуемый мышкой? (Т.е. режим рисования квадрата мышкой. В этом режиме пользователь видит нарисованный им квадратик.)		
		protected Double	m_fZoomValue;		    //По этому значению будет нормализовано изображение при масштабировании.
		#endregion


        public MyUserControl()
        {
            InitializeComponent();
            m_pCameraChoice = new CameraChoice();
            m_FrameRequester.OnSnapshotRequired += SnapCameraImageWithOptions;
            m_FrameRequester.OnSnapshotDone += FrameRequester_OnSnapshotDone;
        }


        #region Public interface (ATOM table)
        /// <summary>
        /// Must run before the control's Load handler, because the handler reads the camera
        /// settings from m_pConfig. The exe path has to be set before the config load, since the
        /// config path is built from it.
        /// </summary>
        public void ATOM_FormFirstTimeCreate()
        {            
            try
            {
                InitExePath();
				
                this.OnStartConfigLoad();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void ATOM_OnDestroy()
        {
        }


        public void ATOM_PluginUnload()
        {
            // Writes the settings to the XML file on unload, including zoom state, selection
            // rectangle and image title.
            SaveConfig();
        }


        public bool ATOM_Event_Window(UInt32 code, IntPtr pv)
        {
            return true;
        }



        public bool ATOM_Event_SupportPlugin(UInt32 code, IntPtr pv)
        {
            return true;
        }


        public bool ATOM_Event_SourcePlugin(UInt32 code, IntPtr pv)
        {
            return true;
        }


        public bool ATOM_FormClosing()
        {
            return true;
        }
        #endregion




        private void MyUserControl_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                try
                {                                        
                    textBoxImagesTitle.ValueText = m_pConfig.ImageTitle;
                    // Looks the saved camera up by name and duplicate index. A null result with a
                    // non-empty saved name means that camera is no longer present.
                    DirectShowLib.DsDevice cam = Camera_FromConfig();
                    if (cam != null)
                    {
                        var config = m_pConfig;
                        // Zoom flag and selection are captured before Camera_SetCurrentCamera,
                        // because that call detaches the old camera and UnzoomCamera clears
                        // IsZoomed.
                        bool was_zoomed = config.IsZoomed;
                        DirectShowLib.NormalizedRect mouse_selection_rect = config.MouseSelectionRect;
                        Camera_SetCurrentCamera(cam, config.CameraResolution, config.VideoInput, config.TVMode);
                        // Zoom is restored only if the new camera started with a resolution and
                        // the saved selection is still valid and at least a tenth of the frame on
                        // each side.
                        if (m_Camera != null && was_zoomed && m_Camera.Resolution != null && IsMouseSelectionRectCorrectAndGood(mouse_selection_rect))
                        {
                            m_pConfig.MouseSelectionRect = mouse_selection_rect;
                            ZoomToNormalizedMouseRect();
                        }
                    }
                    else if (!string.IsNullOrEmpty(m_pConfig.CameraName))
                    {
                        // Clears the saved camera so the warning below is not shown again on the
                        // next start.
                        Camera_SetToNone();
                        MessageBox.Show("Камера, которая использовалась при прошлом запуске, не была найдена в системе.\r\n\r\nПроверьте её подключение к компьютеру или укажите в настройках другую камеру.", "Камера не найдена", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }


        protected void InitExePath()
        {
            #region get current exe path           
            // The folder of the executable of the current process, which is the host, not this
            // plugin (on Windows and under Mono alike).
            string sp = Application.StartupPath;
            sExePath = sp;				
            // The trailing backslash lets OnStartConfigLoad append "ini\\NET_CameraPlugin.xml"
            // directly.
            sExePath += "\\";                
            #endregion
        }

        
        protected void OnStartConfigLoad()
        {
            m_sConfigFilename = sExePath + "ini\\NET_CameraPlugin.xml";
            m_pConfig = new Config();

            // When the file is missing, the default Config is written out at once, so a settings
            // file always exists after the first start.
            if (File.Exists(m_sConfigFilename))
            {
                try
                {
                    m_pConfig.LoadFromFile(m_sConfigFilename);
					m_bPluginShouldBeOpenWhileMeasure = m_pConfig.ShowWindowWhileSaving;                    
                }
                catch (System.Exception ex)
                {
                    // On a load error the fresh default Config is kept and the message box is the
                    // only report.
                    MessageBox.Show("Не удалось загрузить файл конфигурации:\n"+ m_sConfigFilename+"\n\nОшибка:\n" + ex.Message);
                }                
            }
            else
            {
                SaveConfig();
            }
            
        }

        public void SaveConfig()
        {
            try
            {
                m_pConfig.SaveToFile(m_sConfigFilename);                              
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Не удалось сохранить файл конфигурации:\n" + m_sConfigFilename + "\n\nОшибка:\n" + ex.Message);
            }
        }


        public void Options_UpdatePreviewFunction()
        {
        }

        #region dshow camera rubbish code

        public DirectShowLib.DsDevice Camera_FromConfig()
        {
            if (m_pConfig == null)
                return null;

            // The device list is refreshed before the lookup, so cameras plugged in since the last
            // query can be found.
            m_pCameraChoice.UpdateDeviceList();
            var config = m_pConfig;
            return m_pCameraChoice.GetCameraByName(config.CameraName, config.CameraIndexInSameNames);
        }


        /// <summary>
        /// Stores the camera by name and its index among devices of the same name, as
        /// Camera_FromConfig looks it up.
        /// </summary>
        public void Camera_ToConfig(DirectShowLib.DsDevice cam)
        {
            string name;
            int index_in_same_names;
            if (m_pCameraChoice.GetNameByCamera(cam, out name, out index_in_same_names))
            {
                m_pConfig.CameraName = name;
                m_pConfig.CameraIndexInSameNames = index_in_same_names;
            }
        }

        public void Camera_SetToNone()
        {
            if (m_pConfig != null)
            {
                m_pConfig.CameraName = string.Empty;
                m_pConfig.CameraIndexInSameNames = 0;
                m_pConfig.VideoInput = VideoInput.Default;
                Camera_DetachCurrentCamera();
            }
        }

        /// <summary>
        /// Opens a camera: it detaches any current camera first, then builds and runs a DirectShow
        /// graph that renders into pictureBoxDisplay. Resolution and video input must be assigned
        /// before Initialize and BuildGraph. TV mode is applied after the graph runs, and only when
        /// it is not None. Afterwards the config receives the resolution and input the camera
        /// reports, so they can differ from the requested ones. If the device is no longer in the
        /// list, nothing opens and the config stays unchanged.
        /// </summary>
        public void Camera_SetCurrentCamera(DirectShowLib.DsDevice cam, Resolution resolution_to_set, VideoInput video_input, DirectShowLib.AnalogVideoStandard tv_mode )
        {
            try
            {
                Camera_DetachCurrentCamera();
                int device_index = m_pCameraChoice.GetCameraIndexInDevices(cam);
                if (device_index >= 0)
                {
                    Camera_ToConfig(cam);
                    m_Camera = new Camera_NET.Camera();

                    m_Camera.Resolution = resolution_to_set;
                    m_Camera.VideoInput = video_input;
                    m_Camera.Initialize(this.pictureBoxDisplay, Camera.GetDeviceMoniker(device_index));
                    m_Camera.BuildGraph();
                    m_Camera.RunGraph();
                    UpdateCameraBitmap();
                    // Subscribed after the first overlay update. Later size changes rebuild the
                    // overlay and move the unzoom button.
                    m_Camera.OutputVideoSizeChanged += Camera_OutputVideoSizeChanged;
                    m_Camera.MixerEnabled = true;
                    if (tv_mode != DirectShowLib.AnalogVideoStandard.None)
                    {
                        m_Camera.SetTVMode(tv_mode);
                    }

                    m_pConfig.CameraResolution = m_Camera.Resolution;
                    // A null video input is kept as null. Otherwise the config gets a Clone of the
                    // camera's input.
                    m_pConfig.VideoInput = m_Camera.VideoInput == null ? null : m_Camera.VideoInput.Clone();
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // Only the low 16 bits of the COM error code are compared with 1450, to choose the
                // message shown. Every failure ends in Camera_SetToNone, so the next start does
                // not retry this camera.
                if ((e.ErrorCode & 0xFFFF) == 1450)
                {
                    MessageBox.Show("Устройство уже кем-то занято.\r\n\r\nПроверьте, не используется ли оно в другом приложении.", "Не удалось сменить настройки камеры");
                }
                else
                {
                    MessageBox.Show(e.Message, "Не удалось сменить настройки камеры");
                }
                Camera_SetToNone();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Не удалось сменить настройки камеры");
                Camera_SetToNone();
            }
        }

        /// <summary>
        /// Called after every change to the selection or zoom state, so the overlay shown on the
        /// video matches MouseSelectionRect and m_bDrawMouseSelection.
        /// </summary>
        protected void UpdateCameraBitmap()
        {
            m_Camera.OverlayBitmap = GenerateColorKeyBitmap(false);
        }

        /// <summary>
        /// The overlay of the video's output size: the camera's colour key everywhere (shown as
        /// transparent), with the rectangle the mouse is drawing while m_bDrawMouseSelection. With
        /// antialiasing the background is transparent instead, as a key colour would blend at edges.
        /// </summary>
        protected Bitmap GenerateColorKeyBitmap(bool useAntiAlias)
        {
            Size size = m_Camera.OutputVideoSize;
            Bitmap bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), useAntiAlias ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = useAntiAlias ? SmoothingMode.AntiAlias : SmoothingMode.None;
                g.Clear(useAntiAlias ? Color.Transparent : m_Camera.GDIColorKey);
                if (m_bDrawMouseSelection)
                {
                    // The selection is normalized to the whole frame, which fills the output while
                    // not zoomed; a drag up or left still draws.
                    DirectShowLib.NormalizedRect rect = m_pConfig.MouseSelectionRect;
                    using (Pen pen = new Pen(Color.Yellow, 2))
                    {
                        g.DrawRectangle(pen, Math.Min(rect.left, rect.right) * size.Width, Math.Min(rect.top, rect.bottom) * size.Height,
                            Math.Abs(rect.right - rect.left) * size.Width, Math.Abs(rect.bottom - rect.top) * size.Height);
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// Accepts only a rectangle inside the unit square with left &lt; right and top &lt;
        /// bottom, and with width and height of at least 0.00001. A drag toward the upper left
        /// leaves right &lt; left and is therefore rejected.
        /// </summary>
        protected bool IsMouseSelectionRectCorrect(DirectShowLib.NormalizedRect rect)
        {
            if (Math.Abs(rect.right - rect.left) < 0.00001f)
            {
                return false;
            }
            if (Math.Abs(rect.bottom - rect.top) < 0.00001f)
            {
                return false;
            }
            if ((rect.left >= rect.right) || (rect.top >= rect.bottom))
            {
                return false;
            }
            if (rect.left < 0 || rect.top < 0 || rect.right > 1 || rect.bottom > 1)
            {
                return false;
            }
            return true;
        }

        protected bool IsMouseSelectionRectCorrectAndGood(DirectShowLib.NormalizedRect rect)
        {
            // Also requires each side to cover at least 10% of the frame. For example, a drag from
            // 0.2 to 0.25 wide is refused.
            return IsMouseSelectionRectCorrect(rect) && Math.Abs(rect.right - rect.left) >= 0.1f && Math.Abs(rect.bottom - rect.top) >= 0.1f;
        }

        protected void UpdateUnzoomButton()
        {
            if (m_pConfig.IsZoomed && isZoomAllowed())
            {
                // Places the button 4 px right and 40 px down from the top-left of the video,
                // which is centered in the picture box. Example: client 800x600 with 640x480 video
                // gives offsets 80 and 60, so the button sits at 84 and 100 relative to the box.
                buttonUnZoom.Left = pictureBoxDisplay.Left + (pictureBoxDisplay.ClientRectangle.Width - m_Camera.OutputVideoSize.Width) / 2 + 4;
                buttonUnZoom.Top = pictureBoxDisplay.Top + (pictureBoxDisplay.ClientRectangle.Height - m_Camera.OutputVideoSize.Height) / 2 + 40;
                buttonUnZoom.Visible = true;
            }
            else
            {
                buttonUnZoom.Visible = false;
            }
        }

        void Camera_OutputVideoSizeChanged(object sender, System.EventArgs e)
        {
            UpdateCameraBitmap();
            UpdateUnzoomButton();
        }

        public void Camera_DetachCurrentCamera()
        {
            if (m_Camera != null)
            {
                m_Camera.StopGraph();
                m_Camera.CloseAll();
                if (m_Camera != null) m_Camera.Dispose();
                m_Camera = null;
            }
            // Runs even when no camera was open, so zoom flag, zoom value and button state are
            // reset on every detach.
            UnzoomCamera();
        }

        /// <summary>
        /// Normalizes a typed number for invariant parsing. Example: " ,5 " becomes " .5 ", then
        /// ".5" after trimming, then "0.5". Null and empty input are returned as they are.
        /// </summary>
        public string Stuff_ToDoubleString(string s)
        {
            if ((s == null) || (s.Length == 0))
                return s;
            string ss = s.Replace(',', '.');
            ss = ss.Trim();
            if (ss.Length > 0 && ss[0] == '.')
                ss = '0' + ss;
            return ss;
        }
        #endregion


		///<summary>
		///Сделать снапшот камеры и применить к нему настройки масштабирования (если они есть). Работает всегда.
		///</summary>
		///<returns>новый Битмап</returns>
		protected Bitmap SnapCameraImageWithOptions()
		{
			// The camera is read once into a local, and a null camera or null snapshot yields null
			// instead of an exception.
			Camera_NET.Camera cam = m_Camera;
			if (cam == null)
				return null;
			Bitmap bitmap = cam.SnapshotSourceImage();
			if (bitmap == null)
				return null;

			Bitmap outputBitmap = bitmap;

			Config config = m_pConfig;
			// Cropping happens only when zoomed and the config asks to save just the zoomed area;
			// otherwise the full source frame is returned.
			if (config.IsZoomed && config.SaveOnlyZoomedArea)
			{
				int resultImageWidth = m_Camera.Resolution.Width;
				int resultImageHeight = m_Camera.Resolution.Height;

				DirectShowLib.NormalizedRect rect = GetMouseSelectionRectWithCorrectAspect();

				// Example: 640x480 with an adjusted rect of left 0, right 0.4, top 0.1, bottom 0.5
				// gives the pixel rectangle (0, 48, 256, 192).
				Rectangle desired_rect = new System.Drawing.Rectangle((int)(resultImageWidth * rect.left), (int)(resultImageHeight * rect.top), (int)((rect.right - rect.left) * resultImageWidth), (int)((rect.bottom - rect.top) * resultImageHeight));


				Rectangle r22 = desired_rect;
				// The aspect adjustment can push the rectangle past the frame. The origin is
				// clamped to 0, and width and height are trimmed to the right and bottom edges
				// before Bitmap.Clone, which needs a rectangle inside the image.
				r22.X = Math.Max(0, r22.Left);
				r22.Y = Math.Max(0, r22.Top);
				r22.Width = Math.Min(resultImageWidth - r22.X, r22.Width);
				r22.Height = Math.Min(resultImageHeight - r22.Y, r22.Height);
				if (r22.Width > 0 && r22.Height > 0 && r22.Left < r22.Right && r22.Bottom > r22.Top)
				{
					Bitmap target = bitmap.Clone(r22, bitmap.PixelFormat);
					// The full frame is disposed only after a crop succeeded; otherwise that frame
					// itself is returned.
					bitmap.Dispose();
					outputBitmap = target;
				}
			}
			return outputBitmap;
		}

		///<summary>
		///Сделать снапшот камеры и применить к нему настройки масштабирования (если они есть). После этого поместить в буфер обмена. Работает всегда.
		///</summary>
		///<returns>true - если удалось снять кадр. false - если нет (например, если не инициализирована камера).</returns>
		protected bool SnapImageToBuffer()
		{
			Bitmap bitmap = null;
			try
			{
				bitmap = SnapCameraImageWithOptions();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message, "Ошибка при получении кадра");
			}
			if (bitmap == null)
			{
				return false;
			}

			// The caller of SnapCameraImageWithOptions gets false both when it throws and when it
			// returns null.
			Clipboard.SetImage(bitmap);
			return true;
		}

		///<summary>
		///Сохранить снимок камеры (данный, или снятый сейчас с настройками масштабирования) вместе с текущим спектром; внизу снимка - заголовок из настроек.
		///</summary>
		///<returns>true - если снимок сохранён.</returns>
		protected bool SavePicturesToSpectrumSPD(Bitmap bitmap = null)
		{
			if (bitmap == null)
			{
				bitmap = SnapCameraImageWithOptions();
			}
			if (bitmap == null || m_pMiddleMan == null)
			{
				return false;
			}

			string title = m_pConfig.ImageTitle;
			if (!string.IsNullOrEmpty(title))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(8, bitmap.Height / 24), GraphicsUnit.Pixel))
				{
					int strip = font.Height + 4;
					g.FillRectangle(Brushes.Black, 0, bitmap.Height - strip, bitmap.Width, strip);
					g.DrawString(title, font, Brushes.White, 4, bitmap.Height - strip + 2);
				}
			}
			return m_pMiddleMan.STORAGE_AddItem_ToCurrentStorage(PictureForStorage(bitmap, true), PictureForStorage_Net.Tag_Picture, 0);
		}

		protected PictureForStorage_Net PictureForStorage(Bitmap bitmap, bool image_jpeg_compression)
		{
			PictureForStorage_Net pic = new PictureForStorage_Net();
			pic.Name = "Camera.Snapshot";
			pic.Title = "Снимок камеры";
			pic.SourceInternalName = "NET_CameraPlugin";
			pic.SourceTitle = "Камера";
			pic.DateAndTime = DateTime.Now;
			pic.Format = image_jpeg_compression ? PictureForStorage_Net.ImageFormat.JPEG : PictureForStorage_Net.ImageFormat.PNG;
			pic.SetBitmap(bitmap);
			return pic;
		}

		///<summary>
		///Кадр камеры для других модулей (через хост): весь кадр, или с настройками масштабирования. null, если камеры нет.
		///</summary>
		public Bitmap GetPicture(bool full_frame)
		{
			Camera_NET.Camera cam = m_Camera;
			if (cam == null)
				return null;
			return full_frame ? cam.SnapshotSourceImage() : SnapCameraImageWithOptions();
		}

		public PictureForStorage_Net GetPictureForStorage(bool image_jpeg_compression, bool full_frame)
		{
			Bitmap bitmap = GetPicture(full_frame);
			return bitmap == null ? null : PictureForStorage(bitmap, image_jpeg_compression);
		}

		private void buttonSnapshot_Click(object sender, EventArgs e)
		{
			SavePicturesToSpectrumSPD();
		}

		///<summary>
		///Вызывается при старте измерения
		///</summary>
        public void OnMeasureProgressStart()
        {
            m_bMeasureInProgress = true;
            m_MeasureStart_Time = DateTime.Now;
			// Snapshots are scheduled only when a camera with a known resolution is running, but
			// the measurement flag is set in either case, so zooming stays blocked.
			if (m_Camera != null && m_Camera.Resolution != null)
			{
                // The interval setting is in seconds and the timer takes milliseconds. Example:
                // 2.5 becomes an Interval of 2500.
                const double Second = 1000;
                const double timerDefaultDelay = 0;
                var intervalsecond = m_pConfig.SaveImages_Interval * (decimal)Second;
				m_FrameRequester.timeInterval = TimeSpan.FromMilliseconds(Convert.ToInt32(intervalsecond));
				// A positive start delay hands control to timerSnapShotStarter, which polls every
				// 50 ms. With no delay, snapshots start at once.
				if (m_pConfig.SaveImages_Start > (decimal)timerDefaultDelay)
				{
					timerSnapShotStarter.Enabled = true;
				}
				else
				{
					StartSnapShotMaker();
				}
			}
		}

		///<summary>
		///Вызывается при окончании измерения
		///</summary>
        public void OnMeasureProgressFinish()
        {
            // The guard keeps a finish without a matching start from touching the timers.
            if (m_bMeasureInProgress)
            {
                timerSnapShotStarter.Enabled = false;
                StopSnapShotMaker();
                m_bMeasureInProgress = false;
            }
        }














		///<summary>
		///Таймер, отсчитывающий интервал между снимками. Вызывается каждое "превышение таймаута".
		///</summary>		
		private void timerSnapShotMaker_Tick(object sender, EventArgs e)
		{
			if (m_bMeasureInProgress)
			{
				SavePicturesToSpectrumSPD();
			}
		}

		///<summary>
		///Включает таймер, снимки начинают сниматься с частотой, указанной в извне.
		///</summary>
		protected void StartSnapShotMaker()
		{
			// The requester takes the first snapshot right away, then one every interval.
			m_FrameRequester.Start();
		}

		///<summary>
		///Отключает таймер, снимки перестают сниматься.
		///</summary>
		protected void StopSnapShotMaker()
		{
			m_FrameRequester.FinishAskAndGo();
		}

		///<summary>
		///Снимок, сделанный FrameRequester в его потоке, сохраняется из потока окна.
		///</summary>
		private void FrameRequester_OnSnapshotDone(Bitmap snapshot)
		{
			BeginInvoke(new Action(() =>
			{
				if (snapshot != null && m_bMeasureInProgress)
				{
					SavePicturesToSpectrumSPD(snapshot);
				}
			}));
		}

		///<summary>
		///Таймер-сторож: отсчитывает, сколько прошло времени с момента получения извне флага bIsMeasureInProgress.
		///</summary>		
		private void timerSnapShotStarter_Tick(object sender, EventArgs e)
		{
			TimeSpan timespan = DateTime.Now - m_MeasureStart_Time;
			// Compares the time since OnMeasureProgressStart with the start delay. Example: a
			// delay of 3 means the tick after 3 s, at most about 50 ms late, starts the snapshot
			// timer.
			if (timespan.TotalSeconds >= Convert.ToDouble(m_pConfig.SaveImages_Start))
			{
				timerSnapShotStarter.Enabled = false;
				StartSnapShotMaker();
			}
		}

		private void buttonUnZoom_Click(object sender, EventArgs e)
		{
			if (isZoomAllowed())
			{
				UnzoomCamera();
			}
		}

		protected void UnzoomCamera()
		{
			if (m_Camera != null && m_Camera.Resolution != null)
			{
				// A zoom rectangle of the full source resolution shows the whole frame.
				Rectangle zoomLess = new Rectangle(0, 0, m_Camera.Resolution.Width, m_Camera.Resolution.Height); //Эквивалент - (0, 0, 100%, 100%)
				m_Camera.ZoomToRect(zoomLess);
			}
			m_pConfig.IsZoomed = false;
			m_fZoomValue = 1.0;     
			UpdateUnzoomButton();
			m_bDrawMouseSelection = false;
			if (m_Camera != null && m_Camera.Resolution != null)
			{
				UpdateCameraBitmap();
			}

		}

		private void pictureBoxDisplay_MouseDown(object sender, MouseEventArgs e)
		{
			// A new selection starts only with the left button, when no zoom is active, and when
			// zooming is allowed.
			if (isZoomAllowed() && e.Button == MouseButtons.Left && m_Camera != null && !m_pConfig.IsZoomed)
			{
				DirectShowLib.NormalizedRect new_mouse_selection = new DirectShowLib.NormalizedRect();
				PointF pt = new PointF(e.X, e.Y);
				PointF npt = m_Camera.ConvertWinToNorm(pt);

				new_mouse_selection.top = npt.Y;
				new_mouse_selection.left = npt.X;

				// The selection starts with zero size at the press point. MouseMove then moves
				// only right and bottom, so the press point stays the top-left corner.
				new_mouse_selection.right = new_mouse_selection.left;
				new_mouse_selection.bottom = new_mouse_selection.top;

				m_pConfig.MouseSelectionRect = new_mouse_selection;
				m_bDrawMouseSelection = true;
				UpdateCameraBitmap();
			}
		}

		private void pictureBoxDisplay_MouseUp(object sender, MouseEventArgs e)
		{
			if (!isZoomAllowed())
				return;

			var config = m_pConfig;
			if (config.IsZoomed || !m_bDrawMouseSelection)
				return;

			var mouse_selection_rect = config.MouseSelectionRect;

			// Selections that are too small or inverted are dropped and the overlay is redrawn
			// without them; valid ones zoom at once.
			if (!IsMouseSelectionRectCorrectAndGood(mouse_selection_rect))
			{
				m_bDrawMouseSelection = false;
				UpdateCameraBitmap();
			}
			else
			{
				ZoomToNormalizedMouseRect();
			}
		}

		/// <summary>
		/// Needs m_Camera with a resolution; the Load handler and MouseUp reach it only in that
		/// state. Unlike the saved snapshot crop, the aspect-adjusted rectangle is passed to
		/// ZoomToRect without clamping.
		/// </summary>
		protected void ZoomToNormalizedMouseRect()
		{
			int resultImageWidth = m_Camera.Resolution.Width;
			int resultImageHeight = m_Camera.Resolution.Height;

			DirectShowLib.NormalizedRect rect = GetMouseSelectionRectWithCorrectAspect();

			Rectangle desired_rect = new Rectangle((int)(resultImageWidth * rect.left), (int)(resultImageHeight * rect.top), (int)((rect.right - rect.left) * resultImageWidth), (int)((rect.bottom - rect.top) * resultImageHeight));

			m_Camera.ZoomToRect(desired_rect);
			m_pConfig.IsZoomed = true;
			m_bDrawMouseSelection = false;
			UpdateCameraBitmap();
			UpdateUnzoomButton();
		}

		/// <summary>
		/// Widens the selection in one direction so it has the frame's aspect ratio, around the
		/// same center, and sets m_fZoomValue. Example: a 640x480 frame and a selection from 0.1 to
		/// 0.3 across and 0.1 to 0.5 down give 128x192 px. The frame ratio 1.333 is at least the
		/// selection ratio 0.667, so the width grows to 256 px, dx is 0.1, and left and right
		/// become 0.0 and 0.4. m_fZoomValue is 480/192 = 2.5.
		/// </summary>
		protected DirectShowLib.NormalizedRect GetMouseSelectionRectWithCorrectAspect()
		{
			DirectShowLib.NormalizedRect adjusted = m_pConfig.MouseSelectionRect;

			float width = m_Camera.Resolution.Width;
			float height = m_Camera.Resolution.Height;
			double full_aspect_ratio = (double)width / height;
			double selection_width = ((double)m_pConfig.MouseSelectionRect.right - m_pConfig.MouseSelectionRect.left) * width;
			double selection_height = ((double)m_pConfig.MouseSelectionRect.bottom - m_pConfig.MouseSelectionRect.top) * height;
			double selection_aspect_ratio = selection_width / selection_height;
			if (full_aspect_ratio >= selection_aspect_ratio)
			{
				double adjusted_width = full_aspect_ratio * selection_height;
				float dx = (float)((((adjusted_width - selection_width) / 2) / width));
				adjusted.left -= dx;
				adjusted.right += dx;
				m_fZoomValue = height / selection_height;
			}
			else
			{
				double adjusted_height = selection_width / full_aspect_ratio;
				float dy = (float)((((adjusted_height - selection_height) / 2) / height));
				adjusted.top -= dy;
				adjusted.bottom += dy;

				m_fZoomValue = width / selection_width;
			}


			return adjusted;
		}

		private void pictureBoxDisplay_MouseMove(object sender, MouseEventArgs e)
		{
			// Extends the selection only while the drag started by MouseDown is active and the
			// left button is still pressed.
			if (e.Button == MouseButtons.Left && isZoomAllowed() && m_Camera != null && !m_pConfig.IsZoomed && m_bDrawMouseSelection)
			{
				PointF pt = new PointF(e.X, e.Y);
				PointF npt = m_Camera.ConvertWinToNorm(pt);

				m_pConfig.MouseSelectionRect.right = npt.X;
				m_pConfig.MouseSelectionRect.bottom = npt.Y;

				UpdateCameraBitmap();
			}
		}

		protected bool isZoomAllowed()
		{
			// Zooming is blocked during a measurement, and always when the config forbids it.
			if (m_bMeasureInProgress)
			{
				return false;
			}
			return !m_pConfig.ForbidZooming;
		}

		///<summary>
		///Окно настроек правит копию настроек; по "OK" она становится текущей, выбранная камера или разрешение включаются, и настройки записываются в файл.
		///</summary>
		private void buttonOptions_Click(object sender, EventArgs e)
		{
			m_pOptionsForm = new Settings(m_pConfig.Clone(), m_pCameraChoice, m_Camera);
			try
			{
				m_pOptionsForm.ShowDialog(this);
				if (!m_pOptionsForm.Apply)
					return;

				m_pConfig = m_pOptionsForm.Config;
				m_bPluginShouldBeOpenWhileMeasure = m_pConfig.ShowWindowWhileSaving;
				if (m_pOptionsForm.newCamera != null)
				{
					Camera_SetCurrentCamera(m_pOptionsForm.newCamera, m_pConfig.CameraResolution, VideoInput.Default, m_pConfig.TVMode);
				}
				else if (m_pOptionsForm.newResolution != null)
				{
					Camera_SetCurrentCamera(Camera_FromConfig(), m_pOptionsForm.newResolution, m_pConfig.VideoInput, m_pConfig.TVMode);
				}
				SaveConfig();
			}
			finally
			{
				m_pOptionsForm.Dispose();
				m_pOptionsForm = null;
			}
		}

		private void buttonClipboard_Click(object sender, EventArgs e)
		{
			SnapImageToBuffer();
		}

		private void textBoxImagesTitle_ValueTextChanged(object sender, EventArgs e)
		{
			// The title is stored in the config and written to the XML file with the other
			// settings on SaveConfig.
			m_pConfig.ImageTitle = textBoxImagesTitle.ValueText;
		}
	}
}
