/*
 * Lists the capture devices found by a Camera_NET CameraChoice and the resolutions of the selected
 * device. It keeps the chosen camera index and resolution in public fields and raises an event
 * when either one changes. On load it copies the stored old values into the current ones, then
 * fills both combo boxes. Picking a camera refills the resolution box and raises OnCameraChanged;
 * picking a different resolution raises OnResolutionChanged. Suppress flags keep programmatic
 * refills from re-entering the handlers.
 */
namespace LaserControlGUI
{
    using Camera_NET;
    using DirectShowLib;
    using System;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    public partial class CameraChoiceGUI : UserControl
    {
        //for use in settings
        //camera and resolution user settings
        public int m_OldCameraIndex = -1;
        /// <summary>
        /// -1 means no camera is selected, and every method that indexes Devices returns early or
        /// skips its work on a negative value.
        /// </summary>
        public int m_CurrentCameraIndex = -1;
        /// <summary>
        /// The old values are copied into the current ones only in CameraChoiceGUI_Load, so they
        /// must be set before the control loads to have any effect.
        /// </summary>
        public Resolution m_OldResolution;
        public Resolution m_CurrentResolution;

        public event EventHandler OnCameraChanged;
        public event EventHandler OnResolutionChanged;

        protected Camera_NET.CameraChoice m_pCameraChoice;
        
        public CameraChoiceGUI()
        {
            this.InitializeComponent();
            m_pCameraChoice = new Camera_NET.CameraChoice();
            // The device list is filled once, here; Load only reads it.
            m_pCameraChoice.UpdateDeviceList();
        }

        //UI HOOKS:

        private bool _SuppressEvent_ComboBoxCameras_SelectedIndexChanged = false;
        private void comboBoxCameras_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_SuppressEvent_ComboBoxCameras_SelectedIndexChanged)
                return;
            // The box being set to the index already held, as GUI_UpdateCameraList does at load,
            // does not trigger CameraChanged.
            if (m_CurrentCameraIndex == comboBoxCameras.SelectedIndex)
                return;
            m_CurrentCameraIndex = comboBoxCameras.SelectedIndex;
            CameraChanged();
        }

        private bool _SuppressEvent_ComboBoxResolutionList_SelectedIndexChanged = false;
        private void comboBoxResolutionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_SuppressEvent_ComboBoxResolutionList_SelectedIndexChanged)
                return;
            if (m_CurrentCameraIndex < 0)
                return;
            int resolutionIndex = comboBoxResolutionList.SelectedIndex;

            if (resolutionIndex < 0)
                return;
            // The list is fetched again and indexed by combo position, which relies on
            // GUI_UpdateResolutionsList having added items in the same order.
            Camera_NET.Resolution newCameraResolution = Camera_NET.Camera.GetResolutionList(this.m_pCameraChoice.Devices[m_CurrentCameraIndex].Mon)[resolutionIndex];

            if (newCameraResolution.CompareTo(m_CurrentResolution) == 0)
                return;
            m_CurrentResolution = newCameraResolution;
            ResolutionChanged();

        }

        private void buttonCameraProperties_Click(object sender, EventArgs e)
        {
        }

        protected void ResolutionChanged()
        {
            if (this.OnResolutionChanged != null)
            {
                OnResolutionChanged(this, new EventArgs());
            }
        }

        //to be called in an elegant manner whenever the camera has changed.
        protected void CameraChanged()
        {
            if (m_CurrentCameraIndex < 0)
                return;
            Camera_NET.ResolutionList resList = Camera_NET.Camera.GetResolutionList(this.m_pCameraChoice.Devices[m_CurrentCameraIndex].Mon);
            //always use the highest rez.
            if (resList.Count > 0)
            {
                // If the device reports no resolutions, m_CurrentResolution keeps its previous
                // value.
                m_CurrentResolution = resList[resList.Count - 1];
            }

            // The box is refilled after m_CurrentResolution is set, so the new value is the one
            // found and selected.
            GUI_UpdateResolutionsList();

            if (this.OnCameraChanged != null)
            {
                OnCameraChanged(this, new EventArgs());
            }



        }

        private void GUI_UpdateCameraList()
        {
            _SuppressEvent_ComboBoxCameras_SelectedIndexChanged = true;
            comboBoxCameras.Items.Clear();

            foreach (DsDevice d in m_pCameraChoice.Devices)
            {
                comboBoxCameras.Items.Add(d.Name);
            }
            _SuppressEvent_ComboBoxCameras_SelectedIndexChanged = false;
            // The flag is already cleared, so the handler runs, but it returns at once because the
            // index equals m_CurrentCameraIndex.
            comboBoxCameras.SelectedIndex = m_CurrentCameraIndex;
        }


        public void GUI_UpdateResolutionsList()
        {
            int selectedResolutionIndex = -1;
            _SuppressEvent_ComboBoxResolutionList_SelectedIndexChanged = true;

            this.comboBoxResolutionList.Items.Clear();

            if (m_CurrentCameraIndex >= 0)
            {
                Camera_NET.ResolutionList resList = Camera_NET.Camera.GetResolutionList(this.m_pCameraChoice.Devices[m_CurrentCameraIndex].Mon);

                for (int i = 0; i < resList.Count; ++i)
                {
                    Camera_NET.Resolution res = resList[i];
                    this.comboBoxResolutionList.Items.Add(res);
                    // If no entry compares equal, the index stays -1 and the box shows no
                    // selection.
                    if (res.CompareTo(m_CurrentResolution) == 0)
                        selectedResolutionIndex = i;
                }
            }

            _SuppressEvent_ComboBoxResolutionList_SelectedIndexChanged = false;
            // The handler runs but raises nothing: it returns on -1, or on a resolution equal to
            // m_CurrentResolution.
            this.comboBoxResolutionList.SelectedIndex = selectedResolutionIndex;
        }

        private void CameraChoiceGUI_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            m_CurrentCameraIndex = m_OldCameraIndex;
            // A stored index that no longer fits is dropped; for example, an index of 2 with 2
            // devices becomes -1.
            if (m_CurrentCameraIndex >= m_pCameraChoice.Devices.Count)
                m_CurrentCameraIndex = -1;
            m_CurrentResolution = m_OldResolution;

            GUI_UpdateCameraList();
            // Neither refill raises OnCameraChanged or OnResolutionChanged, because both
            // selections match the values already held.
            GUI_UpdateResolutionsList();

        }



        public void DisposeCameraStuff()
        {
            if (this.m_pCameraChoice != null)
            {
                m_pCameraChoice.Dispose();
                // Setting the field to null lets a second call skip Dispose.
                m_pCameraChoice = null;
            }

        }

    }
}
