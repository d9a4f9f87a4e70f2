/*
 * Options dialog that edits a Config object in place. Load copies the config values into the
 * controls while a guard flag holds back their change handlers, and after that each handler writes
 * the edited control values straight back into the same Config. Camera and resolution are tracked
 * apart from this: the constructor gives the camera choice control the current camera index and
 * resolution as a baseline, and its change events only set flags. IsCameraChanged reports those
 * flags, and the caller reads the new choice through NewCameraIndex and NewCameraResolution. OK
 * and Cancel set bApply before closing, and closing releases the camera control's resources.
 */
using System;
using System.Windows.Forms;

using Camera_NET;

namespace LaserControlGUI
{
	public partial class OptionsForm : Form
	{
		public			Config	m_pConfig			= null;
		/// <summary>
		/// While true, every ValueChanged and CheckedChanged handler below returns at once, so
		/// filling the controls in Load does not write back into the config.
		/// </summary>
		protected		bool	m_bOptionsChangedByCode	= false;
		private			bool	m_bCameraWasChanged		= false;
		private			bool	m_bResolutionWasChanged	= false;

		public OptionsForm(Config pConfig)
		{
			InitializeComponent();
			
			m_pConfig = pConfig;

			// pass current camera and resolution to the camera choice control to track changes
			CameraChoice	pCameraChoice	= new CameraChoice();
			// The device list is refreshed first, so the name lookup and the index lookup below
			// search the devices present now.
			pCameraChoice.UpdateDeviceList();	// !

			// The index among cameras with the same name tells apart several devices that share
			// one name.
			DirectShowLib.DsDevice	pCurCam	= pCameraChoice.GetCameraByName(m_pConfig.m_sCameraName, m_pConfig.m_iCameraIndexInSameNames);
			int						iCamIdx	= pCameraChoice.GetCameraIndexInDevices(pCurCam);

			cameraChoiceGUI.m_OldCameraIndex	= iCamIdx;
			// A clone is stored rather than the config's own object, so the baseline stays
			// separate from the config.
			cameraChoiceGUI.m_OldResolution		= pConfig.m_CameraResolution == null ? null : pConfig.m_CameraResolution.Clone() as Resolution;
		}

		public bool bApply { get; set; } = false;

		private void OptionsForm_Load(object sender, EventArgs e)
		{
			if (DesignMode)
				return;

			// Reset on each load, so a form that is shown again does not keep an earlier OK.
			bApply	= false;	// !

			// let's rather do this here instead of set external bApply
			if (m_pConfig != null)
			{
				// clumsy, but omits event flood
				m_bOptionsChangedByCode				= true;

				// With no calibration object, the four calibration controls keep their designer
				// values.
				if (m_pConfig.m_Calibration != null)
				{
					numericUpDownPixelX.Value			= m_pConfig.m_Calibration.PixelX;
					numericUpDownPixelY.Value			= m_pConfig.m_Calibration.PixelY;
					numericUpDownMotorStepX.Value		= m_pConfig.m_Calibration.MotorStepX;
					numericUpDownMotorStepY.Value		= m_pConfig.m_Calibration.MotorStepY;
				}

				numericTrajectorySpan.Value			= m_pConfig.m_FireSpanTrajectory;
				numericZoneSpanX.Value				= m_pConfig.m_FireSpansZone.x;
				numericZoneSpanY.Value				= m_pConfig.m_FireSpansZone.y;

				numFirePositionX.Value				= m_pConfig.m_FirePositionInCamera.x;
				numFirePositionY.Value				= m_pConfig.m_FirePositionInCamera.y;

				numSupportRangeLeft.Value			= m_pConfig.m_SupportRanges.Left;
				numSupportRangeRight.Value			= m_pConfig.m_SupportRanges.Right;
				numSupportRangeTop.Value			= m_pConfig.m_SupportRanges.Top;
				numSupportRangeBottom.Value			= m_pConfig.m_SupportRanges.Bottom;

				checkBoxSnapshotSave.Checked		= m_pConfig.m_SnapshotsSave;
				checkBoxSnapshotCut.Checked			= m_pConfig.m_SnapshotsCut;
				
				UpdateSaveCheckboxes();

				// From here on, user edits reach the config through the handlers.
				m_bOptionsChangedByCode				= false;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			bApply	= true;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			bApply	= false;
			Close();
		}

		protected void UpdateSaveCheckboxes()
		{
			// The Cut option can only be changed while saving snapshots is on. Its checked value
			// stays as it is.
			checkBoxSnapshotCut.Enabled	= m_pConfig.m_SnapshotsSave;
		}

		private void OptionsForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (cameraChoiceGUI != null)
				cameraChoiceGUI.DisposeCameraStuff();
		}

		public int NewCameraIndex
		{
			get { return cameraChoiceGUI.m_CurrentCameraIndex; }
		}

		public Resolution NewCameraResolution
		{
			get { return cameraChoiceGUI.m_CurrentResolution; }
		}

		public bool IsCameraChanged()
		{
			// True if either the camera or its resolution was changed in the camera choice
			// control.
			return m_bCameraWasChanged || m_bResolutionWasChanged;
		}

		private void cameraChoiceGUI_OnCameraChanged(object sender, EventArgs e)
		{
			m_bCameraWasChanged = true;
		}

		private void cameraChoiceGUI_OnResolutionChanged(object sender, EventArgs e)
		{
			m_bResolutionWasChanged = true;
		}

		private void numericCalibration_ValueChanged(object sender, EventArgs e)
		{
			if (m_bOptionsChangedByCode)
				return;

			// This handler is the only one that checks for a null config or calibration.
			if (m_pConfig != null && m_pConfig.m_Calibration != null)
			{
				m_pConfig.m_Calibration.PixelX		= numericUpDownPixelX.Value;
				m_pConfig.m_Calibration.PixelY		= numericUpDownPixelY.Value;
				m_pConfig.m_Calibration.MotorStepX	= numericUpDownMotorStepX.Value;
				m_pConfig.m_Calibration.MotorStepY	= numericUpDownMotorStepY.Value;
			}
		}

		private void numericSpans_ValueChanged(object sender, EventArgs e)
		{
			if (m_bOptionsChangedByCode)
				return;

			m_pConfig.m_FireSpanTrajectory		=  numericTrajectorySpan.Value;
			m_pConfig.m_FireSpansZone.x			=  numericZoneSpanX.Value;
			m_pConfig.m_FireSpansZone.y			=  numericZoneSpanY.Value;
		}

		private void numericFirePosition_ValueChanged(object sender, EventArgs e)
		{
			if (m_bOptionsChangedByCode)
				return;

			m_pConfig.m_FirePositionInCamera.x	=  numFirePositionX.Value;
			m_pConfig.m_FirePositionInCamera.y	=  numFirePositionY.Value;
		}

		private void numericSupportRange_ValueChanged(object sender, EventArgs e)
		{
			if (m_bOptionsChangedByCode)
				return;

			// The cast to int drops the fraction of the decimal value. For example, 12.7 becomes
			// 12.
			m_pConfig.m_SupportRanges.Left		=  (int) numSupportRangeLeft.Value;
			m_pConfig.m_SupportRanges.Right		=  (int) numSupportRangeRight.Value;
			m_pConfig.m_SupportRanges.Top		=  (int) numSupportRangeTop.Value;
			m_pConfig.m_SupportRanges.Bottom	=  (int) numSupportRangeBottom.Value;
		}

		private void checkBoxSnapshotCut_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bOptionsChangedByCode)
				return;

			m_pConfig.m_SnapshotsCut = checkBoxSnapshotCut.Checked;
			UpdateSaveCheckboxes();
		}

		private void checkBoxSnapshotSave_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bOptionsChangedByCode)
				return;

			m_pConfig.m_SnapshotsSave = checkBoxSnapshotSave.Checked;
			UpdateSaveCheckboxes();
		}
	}
}
