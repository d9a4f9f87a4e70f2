/*
 * Loads values from the Config passed to the constructor into the controls on Load and writes each
 * edit straight back into that config from the change handlers, so closing with Cancel does not
 * roll back values already stored in config. OK or Enter copies the control values once more and
 * sets Apply, while Cancel, Escape or the title bar close leave Apply false. Picking another
 * camera or resolution does not reconfigure anything here: the choice is only recorded in
 * newCamera and newResolution, which stay null when nothing changed, for the code that opened the
 * form to act on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Schema;
using XMLAdvanced_Net;
using Camera_NET;
using DirectShowLib;
using SettingsStuff;
using System.Data.Common;
using System.Globalization;

namespace CameraGUI
{
    public partial class Settings : Form
    {
        private Config config;
        private CameraChoice cameraChoice;
        private Camera currentCamera;

        public Config Config
        {
            get { return config; }
        }
        /// <summary>
        /// Set by the camera combo handler when a device other than the one selected at load is
        /// chosen; otherwise null.
        /// </summary>
        public DsDevice newCamera;
        /// <summary>
        /// Set only when the chosen resolution differs from the current camera's active resolution
        /// and no new camera is pending.
        /// </summary>
        public Resolution newResolution;

        /// <summary>
        /// Defaults to false, so any close path other than OK or Enter reports no apply.
        /// </summary>
        private bool _Apply;
        public bool Apply
        {
            get { return _Apply; }
        }

        public Settings(Config _config, CameraChoice _cameraChoice, Camera _currentCamera)
        {
            InitializeComponent();
            FixControlFlickering();

            config = _config;
            cameraChoice = _cameraChoice;
            currentCamera = _currentCamera;
        }

        /// <summary>
        /// The extended style is added here because CreateParams is read when the window handle is
        /// created; it paints the form and its children together to reduce flicker.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;   // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }
        /// <summary>
        /// Skipped in remote sessions, where double buffering tends to cost more than it saves.
        /// Only the form's direct children are visited and the type test is exact, so nested panels
        /// and subclasses are not changed.
        /// </summary>
        protected void FixControlFlickering()
        {
            if (SystemInformation.TerminalServerSession)
                return;

            this.DoubleBuffered = true;
            foreach (Control control in this.Controls)
            {
                if (control.GetType() == typeof(TableLayoutPanel) ||
                    control.GetType() == typeof(FlowLayoutPanel) ||
                    control.GetType() == typeof(Panel) ||
                    control.GetType() == typeof(GroupBox) ||
                    control.GetType() == typeof(SplitContainer) ||
                    control.GetType() == typeof(DataGridView) ||
                    control.GetType() == typeof(TabControl))
                {
                    // DoubleBuffered is protected on Control, so reflection is the only way to set
                    // it on controls this form does not subclass.
                    typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).SetValue(control, true, null);
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            _CopySettings();
            _Apply = true;
            this.Close();
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _Apply = false;
            this.Close();
        }
        /// <summary>
        /// Setting control values here raises their change handlers, which write the same values
        /// back into config. A config value outside a NumericUpDown's Minimum/Maximum makes the
        /// Value setter throw.
        /// </summary>
        private void Settings_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;

            // Snapshot tab
            numericSaveImagesStart.Value = config.SaveImages_Start;
            numericSaveImagesInterval.Value = config.SaveImages_Interval;
            checkBoxShowWindowWhileSaving.Checked = config.ShowWindowWhileSaving;
            checkBoxSaveOnlyZoomed.Checked = config.SaveOnlyZoomedArea;
            checkBoxForbidZooming.Checked = config.ForbidZooming;
            checkBoxSnapshotOutput.Checked = config.SnapshotOutput;

            if (cameraChoice != null)
            {
                List<DsDevice> devices = cameraChoice.Devices;
                comboBoxCameras.Items.Clear();

                foreach (DsDevice camera in devices)
                {
                    comboBoxCameras.Items.Add(camera.Name);
                }
                if (config != null)
                {
                    DsDevice cameraFromConfig = cameraChoice.GetCameraByName(config.CameraName, config.CameraIndexInSameNames);
                    // previousCameraIndex is stored before SelectedIndex is set so the change
                    // handler sees the loaded camera as unchanged and leaves newCamera null.
                    previousCameraIndex = cameraChoice.GetCameraIndexInDevices(cameraFromConfig);
                    comboBoxCameras.SelectedIndex = previousCameraIndex;
                }
            }
            // Resolutions come from currentCamera, not from the combo selection, so they always
            // describe the camera that is running.
            UpdateAvailableResolutions();
            UpdateCrossbarPropertiesButton();
        }
        private void _CopySettings()
        {
            // Snapshot tab
            config.SaveImages_Start = numericSaveImagesStart.Value;
            config.SaveImages_Interval = numericSaveImagesInterval.Value;
            config.ShowWindowWhileSaving = checkBoxShowWindowWhileSaving.Checked;
            config.SaveOnlyZoomedArea = checkBoxSaveOnlyZoomed.Checked;
            config.ForbidZooming = checkBoxForbidZooming.Checked;
            config.SnapshotOutput = checkBoxSnapshotOutput.Checked;
        }

        /// <summary>
        /// The suppression flag stops the handler from treating the refill as a user choice. The
        /// thrown exception is only a jump out of the fill; the flag is reset afterwards either
        /// way. For example, with three resolutions where config matches the second, index 1 is
        /// selected; with no match, selected stays -1 and nothing is shown as selected.
        /// </summary>
        public void UpdateAvailableResolutions()
        {
            comboBoxResolutionList_SelectedIndexChanged_Suppressed = true;
            try
            {
                comboBoxResolutionList.Items.Clear();

                if (currentCamera == null || currentCamera.ResolutionListRGB == null)
                    throw new Exception("No current camera or resolution list is empty");

                int selected = -1;
                for (int i = 0; i < currentCamera.ResolutionListRGB.Count; i++)
                {
                    Resolution resol = currentCamera.ResolutionListRGB[i];
                    comboBoxResolutionList.Items.Add(resol);
                    if (config.CameraResolution != null && config.CameraResolution.CompareTo(resol) == 0)
                    {
                        selected = i;
                    }
                }
                comboBoxResolutionList.SelectedIndex = selected;
            }
            catch (Exception)
            {
            }

            comboBoxResolutionList_SelectedIndexChanged_Suppressed = false;
        }
        public void UpdateCrossbarPropertiesButton()
        {
            buttonCameraCrossbarProperties.Enabled = currentCamera != null && currentCamera.CrossbarAvailable;
        }

        /// <summary>
        /// Enter behaves like OK and Escape (character 27) like Cancel, so a key press on either
        /// button ends the dialog the same way a click does.
        /// </summary>
        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this._CopySettings();
                this._Apply = true;
                this.Close();
            }
            else if (e.KeyChar == 27)
            {
                this._Apply = false;
                this.Close();
            }
        }
        /// <summary>
        /// Maps both '.' and ',' to the culture's decimal separator; in a culture using ',' a typed
        /// '.' is entered as ','.
        /// </summary>
        private void numericUpDown_CustomMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
            {
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            }
        }
        private void checkBoxSnapshotOutput_CheckedChanged(object sender, EventArgs e)
        {
            config.SnapshotOutput = checkBoxSnapshotOutput.Checked;
        }
        private void checkBoxSaveOnlyZoomed_CheckedChanged(object sender, EventArgs e)
        {
            config.SaveOnlyZoomedArea = checkBoxSaveOnlyZoomed.Checked;
        }
        private void numericSaveImagesInterval_ValueChanged(object sender, EventArgs e)
        {
            config.SaveImages_Interval = numericSaveImagesInterval.Value;
        }
        private void numericSaveImagesStart_ValueChanged(object sender, EventArgs e)
        {
            config.SaveImages_Start = numericSaveImagesStart.Value;
        }
        private void checkBoxShowWindowWhileSaving_CheckedChanged(object sender, EventArgs e)
        {
            config.ShowWindowWhileSaving = checkBoxShowWindowWhileSaving.Checked;
        }
        private void checkBoxForbidZooming_CheckedChanged(object sender, EventArgs e)
        {
            config.ForbidZooming = checkBoxForbidZooming.Checked;
        }

        /// <summary>
        /// True only while UpdateAvailableResolutions refills the combo.
        /// </summary>
        bool comboBoxResolutionList_SelectedIndexChanged_Suppressed = false;

        private void comboBoxResolutionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxResolutionList_SelectedIndexChanged_Suppressed)
                return;

            CheckIfResolutionWasSet();            
        }
        /// <summary>
        /// A pending camera change takes priority, because the resolution list belongs to the
        /// current camera. Otherwise newResolution is cleared first, so going back to the active
        /// resolution removes an earlier pending change.
        /// </summary>
        protected void CheckIfResolutionWasSet()
        {
            // Return if new camera was set - we do not need to check resolution then
            if (newCamera != null)
                return;

            newResolution = null;

            if (config == null || config.CameraResolution == null ||
                currentCamera == null || currentCamera.ResolutionListRGB == null)
                return;

            int index = comboBoxResolutionList.SelectedIndex;
            if (index < 0 || index >= currentCamera.ResolutionListRGB.Count)
                return;

            Resolution newResolutionTemp = currentCamera.ResolutionListRGB[index];
            if (newResolutionTemp.CompareTo(currentCamera.Resolution) == 0)
                return;

            newResolution = newResolutionTemp;
        }

        private void buttonCameraProperties_Click(object sender, EventArgs e)
        {
            if (currentCamera != null)
                currentCamera.DisplayPropertyPage_CaptureFilter(this.Handle);
        }

        private void buttonCameraCrossbarProperties_Click(object sender, EventArgs e)
        {
            if (currentCamera != null)
            {
                currentCamera.DisplayPropertyPage_Crossbar(this.Handle);
                // The crossbar dialog can switch the camera's video input, so the value is read
                // back afterwards and stored in config at once.
                config.VideoInput = currentCamera.VideoInput;
            }
        }

        /// <summary>
        /// Set only in Settings_Load, so it always marks the camera selected when the form opened.
        /// </summary>
        int previousCameraIndex = -1;
        /// <summary>
        /// Going back to the original camera clears newCamera. Note that an earlier newResolution
        /// is not cleared when a new camera is chosen, because CheckIfResolutionWasSet returns
        /// before resetting it.
        /// </summary>
        private void comboBoxCameras_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cameraChoice.Devices == null || comboBoxCameras.SelectedIndex < 0)
            {
                newCamera = null;
            }
            else
            {
                // Avoiding changing from the same camera
                if (previousCameraIndex != comboBoxCameras.SelectedIndex)
                {
                    newCamera = cameraChoice.Devices[comboBoxCameras.SelectedIndex];
                }
                else
                {
                    newCamera = null;
                }
            }
            // The resolution list is disabled while another camera is pending, since its entries
            // apply only to the current camera.
            if (newCamera != null)
                comboBoxResolutionList.Enabled = false;
            else
                comboBoxResolutionList.Enabled = true;

            CheckIfResolutionWasSet();
        }
    }
}
