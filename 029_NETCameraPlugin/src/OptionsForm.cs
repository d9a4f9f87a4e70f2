/*
 * Lets the user edit the add-in settings held in a shared Config object and pick a capture device
 * and resolution. The caller must set m_pConfig and m_pCameraChoice before the form loads, because
 * Load reads both to fill the controls. m_pCurrentCamera, when set, supplies the resolution list,
 * the crossbar state and the property pages. Snapshot and checkbox controls write straight into
 * m_pConfig on every change. Camera and resolution choices are only recorded in m_NewCamera and
 * m_NewResolution, which stay null when the choice matches what is active. OK and Cancel only set
 * m_bApply and close, so the caller decides what to apply.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using Camera_NET;
using DirectShowLib;

namespace NET_CameraPlugin
{
    public partial class OptionsForm : Form
    {
        #region Data

        // Flag = true if "Apply" (OK) button was pressed, and settings should be applied
        public bool m_bApply;

        /// <summary>
        /// Cleared at the start of Load and set only after every control has been filled, so it
        /// stays false while Load's own assignments fire the change handlers.
        /// </summary>
        public bool m_bFormLoaded;                       // true if all the data has been loaded, and "real changes" can be tracked

        public UpdatePreviewFunction m_UpdatePreviewFunction;  // Function to call when the preview has to be refreshed

        #region Camera property

        /// <summary>
        /// Device picked in the camera combo box, set only when its index differs from
        /// m_iPreviousCameraIndex; it is null when no change is pending.
        /// </summary>
        public DsDevice m_NewCamera;

        // New resolution. If null, it has not been changed.
        public Resolution m_NewResolution;

        /// <summary>
        /// Must be set before the form loads, because Load and the value handlers dereference it
        /// without a null check.
        /// </summary>
        public Config m_pConfig;

        public CameraChoice m_pCameraChoice;

        /// <summary>
        /// Combo box index of the camera the configuration names; stays -1 until Load finds it.
        /// </summary>
        protected int m_iPreviousCameraIndex;

        /// <summary>
        /// Every use checks this for null first: the property buttons then do nothing, the
        /// resolution list stays empty and the crossbar button is disabled.
        /// </summary>
        public Camera m_pCurrentCamera;

        #endregion

        #endregion

        #region Constructor

        // Constructor
        public OptionsForm()
        {
            m_bFormLoaded = false;

            // Builds the controls before the fields below are reset; the designer code only wires
            // handlers, and they don't run until values change.
            InitializeComponent();

            // Variables initializing
            m_pConfig = null;
            m_pCameraChoice = null;
            m_NewCamera = null;
            m_NewResolution = null;

            m_iPreviousCameraIndex = -1;
            m_pCurrentCamera = null;
        }

        // Destructor
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null) components.Dispose();
                }
            }
            finally
            {
                // Sits in finally so the base form is always disposed, even if disposing the
                // components throws.
                base.Dispose(disposing);
            }
        }

        #endregion

        // Form loaded. Set some initial options
        private void OptionsForm_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                m_bFormLoaded = false;

                m_bApply = false;	               // Do not apply by default



                // Other tab page

                numericSaveImagesStart.Value = m_pConfig.m_iSaveImages_Start;
                // Setting these values fires the ValueChanged handlers, which write the same value
                // back into m_pConfig. A configured value outside the designer ranges (start 0 to
                // 300, interval 0.1 to 60) makes NumericUpDown throw.
                numericSaveImagesInterval.Value = m_pConfig.m_iSaveImages_Interval;
                checkBoxShowWindowWhileSaving.Checked = m_pConfig.m_bShowWindowWhileSaving;
                checkBoxSaveOnlyZoomed.Checked = m_pConfig.m_bSaveOnlyZoomedArea;
                checkBoxForbidZooming.Checked = m_pConfig.m_bForbidZooming;


                // Camera tab page

                // Fill the combo box with all devices names
                DsDevice[] devices = m_pCameraChoice.Devices;
                comboBoxCameras.Items.Clear();
                for (int i = 0; i < devices.Length; i++)
                {
                    comboBoxCameras.Items.Add(devices[i].Name);
                }

                // Set combo boxes states from the current configuration
                Config tempConfig = m_pConfig;
                if (tempConfig != null)
                {
                    if (m_pCameraChoice != null)
                    {
                        // Looks the device up by name plus its position among devices with the
                        // same name, so two identical cameras stay distinguishable.
                        DsDevice pCurrentCamera = m_pCameraChoice.GetCameraByName(tempConfig.m_sCameraName, tempConfig.m_iCameraIndexInSameNames);
                        int iCurrentCameraIndex = m_pCameraChoice.GetCameraIndexInDevices(pCurrentCamera);

                        // Stored before SelectedIndex is set, so the SelectedIndexChanged handler
                        // sees no difference and leaves m_NewCamera null during Load.
                        m_iPreviousCameraIndex = iCurrentCameraIndex;

                        // Set the camera list box
                        comboBoxCameras.SelectedIndex = iCurrentCameraIndex;
                    }
                }

                // Set all the available resolutions for the chosen configuration to prepare to change
                UpdateAvailableResolutions();

                // Set all cameras common properties buttons
                UpdateCrossbarPropertiesButton();


                m_bFormLoaded = true;

                SyncOptions();
            }
        }

        // Sync options
        public void SyncOptions()
        {
        }

        // Button 'OK' pressed
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // m_bApply is the only result this form reports; settings already written into
            // m_pConfig by the handlers stay there whichever button closes it.
            m_bApply = true;
            Close();
        }

        // Button 'Cancel' pressed
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_bApply = false;
            Close();
        }

        // Form closed
        private void OptionsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        // Current device selection changed from the combo box
        private void comboBoxCameras_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Test if a camera was already set
            if (m_pCameraChoice.Devices != null && comboBoxCameras.SelectedIndex >= 0)
            {
                // Picking a camera and then going back to the configured one clears the pending
                // change again.
                if (m_iPreviousCameraIndex != comboBoxCameras.SelectedIndex)
                {
                    m_NewCamera = m_pCameraChoice.Devices[comboBoxCameras.SelectedIndex];
                }
                else
                {
                    m_NewCamera = null;
                }
            }
            else
            {
                // Otherwise, let's say that there is no camera
                m_NewCamera = null;
            }

            // Resolution list enable/disable
            if (m_NewCamera != null)
            {
                // The listed resolutions belong to the current camera, so the list is locked while
                // a different device is pending.
                comboBoxResolutionList.Enabled = false;
            }
            else
            {
                comboBoxResolutionList.Enabled = true;
            }

            // With a camera change pending this leaves m_NewResolution untouched; otherwise it
            // re-evaluates it from the list.
            CheckIfResolutionWasSet();

        }

        // Camera properties button pressed
        private void buttonCameraProperties_Click(object sender, EventArgs e)
        {
            if (m_pCurrentCamera != null)
            {
                IntPtr handle = Handle;
                // The form's window handle is passed as the owner of the device's property page.
                m_pCurrentCamera.DisplayPropertyPage_CaptureFilter(handle);
            }
        }

        // 'Take snapshots every 1/10 seconds after...' value changed
        private void numericSaveImagesStart_ValueChanged(object sender, EventArgs e)
        {
            // The decimal goes straight into the config, tenths included, as soon as the spinner
            // changes.
            m_pConfig.m_iSaveImages_Start = numericSaveImagesStart.Value;
        }

        // 'Every ... second' value changed
        private void numericSaveImagesInterval_ValueChanged(object sender, EventArgs e)
        {
            m_pConfig.m_iSaveImages_Interval = numericSaveImagesInterval.Value;
        }

        // 'Open Window while saving' checkbox changed state
        private void checkBoxShowWindowWhileSaving_CheckedChanged(object sender, EventArgs e)
        {
            m_pConfig.m_bShowWindowWhileSaving = checkBoxShowWindowWhileSaving.Checked;
        }

        // 'Save only zoomed area' checkbox changed state
        private void checkBoxSaveOnlyZoomed_CheckedChanged(object sender, EventArgs e)
        {
            m_pConfig.m_bSaveOnlyZoomedArea = checkBoxSaveOnlyZoomed.Checked;
        }

        // 'Forbid zooming' checkbox changed state
        private void checkBoxForbidZooming_CheckedChanged(object sender, EventArgs e)
        {
            m_pConfig.m_bForbidZooming = checkBoxForbidZooming.Checked;
        }

        // Update current available resolutions
        public void UpdateAvailableResolutions()
        {
            // A non-null Tag tells comboBoxResolutionList_SelectedIndexChanged to ignore the
            // selection events that clearing and refilling the list raise.
            comboBoxResolutionList.Tag = 1;

            try
            {
                comboBoxResolutionList.Items.Clear();

                if (m_pCurrentCamera != null && m_pCurrentCamera.ResolutionListRGB != null)
                {
                    // Now update resolution list
                    int iCurrentSize = -1;

                    for (int i = 0; i < m_pCurrentCamera.ResolutionListRGB.Count; i++)
                    {
                        Resolution pResolution = m_pCurrentCamera.ResolutionListRGB[i];
                        comboBoxResolutionList.Items.Add(pResolution);

                        // For example, with a list of 640x480 and 1280x720 and a configured
                        // 1280x720, iCurrentSize ends at 1. With no match it stays -1 and nothing
                        // is selected.
                        if (m_pConfig.m_pCameraResolution != null && m_pConfig.m_pCameraResolution.CompareTo(pResolution) == 0)
                        {
                            iCurrentSize = i;
                        }
                    }

                    // Select the right size
                    comboBoxResolutionList.SelectedIndex = iCurrentSize;
                }
                else
                {
                    // The empty catch swallows this and any other failure, so the list is left as
                    // filled so far and the code after the try still clears the Tag.
                    throw(new Exception("No current camera or resolution list is empty"));
                }
            }
            catch (Exception)
            {
            }

            comboBoxResolutionList.Tag = null;
        }

        // Update crossbar button state
        public void UpdateCrossbarPropertiesButton()
        {
            // Enabled only when a camera is present and reports a crossbar; otherwise there is no
            // input-routing page to open.
            buttonCameraCrossbarProperties.Enabled = 
              (m_pCurrentCamera != null && m_pCurrentCamera.CrossbarAvailable) ? true : false;
        }

        // Current resolution list selection changed
        private void comboBoxResolutionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxResolutionList.Tag == null)
            {
                CheckIfResolutionWasSet();
            }
        }

        // Check if the resolution was set
        protected void CheckIfResolutionWasSet()
        {
            // Test if a camera change is not in progress
            if (m_NewCamera == null)
            {
                // A resolution might already have been set - delete it
                m_NewResolution = null;

                // m_NewResolution becomes non-null only if every check below passes and the
                // selected entry differs from the camera's active resolution. For example,
                // choosing 1280x720 while 640x480 runs records it, and choosing 640x480 again
                // clears it.
                if (m_pConfig != null && m_pConfig.m_pCameraResolution != null)
                {
                    if (m_pCurrentCamera != null && m_pCurrentCamera.ResolutionListRGB != null)
                    {
                        int iItemIndex = comboBoxResolutionList.SelectedIndex;

                        // Guards against -1 (no selection) and against the list holding fewer
                        // entries than the combo box.
                        if (iItemIndex >= 0 && iItemIndex < m_pCurrentCamera.ResolutionListRGB.Count)
                        {
                            Resolution pCurrentSetResolution = m_pCurrentCamera.ResolutionListRGB[iItemIndex];

                            if (pCurrentSetResolution.CompareTo(m_pCurrentCamera.Resolution) != 0)
                            {
                                m_NewResolution = pCurrentSetResolution;
                            }
                        }
                    }
                }
            }
        }

        // Crossbar properties button pressed
        private void buttonCameraCrossbarProperties_Click(object sender, EventArgs e)
        {
            if (m_pCurrentCamera != null)
            {
                IntPtr handle = Handle;
                m_pCurrentCamera.DisplayPropertyPage_Crossbar(handle);

                // Reads the camera's video input back after the crossbar page call returns, so
                // that routing choice is stored in the config.
                m_pConfig.m_VideoInput = m_pCurrentCamera.VideoInput;
            }
        }
    }
}
