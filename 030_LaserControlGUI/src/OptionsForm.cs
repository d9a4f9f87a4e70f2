/*
 * Lets the user edit a Config object in place. The constructor turns the stored camera name and
 * same-name index into a DirectShow device index for the camera chooser. Load copies config values
 * into the controls, and each change handler writes the controls straight back into the same
 * config. A shared guard flag stops those handlers while Load fills the controls. OK and Cancel
 * only set bApply and close, so the caller reads bApply, IsCameraChanged and the New* properties
 * after the form closes.
 */
using System;
using System.Windows.Forms;
using Atom.Devices.Camera;
using System.Drawing.Drawing2D;
namespace LaserControlGUI
{
	/// <summary>
	/// Окно настроек программы.
	/// </summary>
	public partial class OptionsForm : Form
	{
		/// <summary>
		/// Shared with the caller; the handlers below change its fields directly, not a copy.
		/// </summary>
		public Config						m_pConfig;

		/// <summary>
		/// Флаг того, что настройки меняются из кода, а не пользователем.
		/// </summary>
		protected bool						m_bOptionsChangedByCode;

		public OptionsForm(Config pConfig)
		{
			InitializeComponent();

			m_pConfig = pConfig;

			// Used only for this one lookup; the chooser control keeps its own state.
			Camera_NET.CameraChoice pCameraChoice = new Camera_NET.CameraChoice();
			pCameraChoice.UpdateDeviceList();

			DirectShowLib.DsDevice pDevice = pCameraChoice.GetCameraByName(
																 m_pConfig.m_sCameraName,
																 m_pConfig.m_iCameraIndexInSameNames);
			// Turns the name, plus the index among cameras with the same name, into a position in
			// the full device list, which is what the chooser stores.
			int nDevicesIndex = pCameraChoice.GetCameraIndexInDevices(pDevice);

			pCameraChoice = null;

			cameraChoiceGUI.m_OldCameraIndex = nDevicesIndex;
			// The chooser gets a clone of the stored resolution, or null when none is stored.
			cameraChoiceGUI.m_OldResolution = null == m_pConfig.m_CameraResolution ? null : (Camera_NET.Resolution) m_pConfig.m_CameraResolution.Clone();
		}

		/// <summary>
		/// True only after OK; Load resets it to false.
		/// </summary>
		public bool bApply
		{
			get;
			set;
		}

		/// <summary>
		/// Set by the chooser's events and never cleared, so they record any camera or resolution
		/// change made while this form exists.
		/// </summary>
		private bool m_bCameraWasChanged;
		private bool m_bResolutionWasChanged;

		#region Обработчики событий

		/// <summary>
		/// Событие: форма загружается.
		/// </summary>
		private void OptionsForm_Load(Object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}

			bApply = false;

			if (null != m_pConfig)
			{
				// Each assignment below raises ValueChanged. Without the guard, setting PixelX
				// would run numericCalibration_ValueChanged and copy PixelY over the config's
				// value while PixelY still holds its designer default of 1.
				m_bOptionsChangedByCode = true;

				if (null != m_pConfig.m_Calibration)
				{
					numericUpDownPixelX.Value = m_pConfig.m_Calibration.PixelX;
					numericUpDownPixelY.Value = m_pConfig.m_Calibration.PixelY;
					numericUpDownMotorStepX.Value = m_pConfig.m_Calibration.MotorStepX;
					numericUpDownMotorStepY.Value = m_pConfig.m_Calibration.MotorStepY;
				}

				numericTrajectorySpan.Value = m_pConfig.m_FireSpanTrajectory;
				numericZoneSpanX.Value = m_pConfig.m_FireSpansZone.x;
				numericZoneSpanY.Value = m_pConfig.m_FireSpansZone.y;

				numFirePositionX.Value = m_pConfig.m_FirePositionInCamera.x;
				numFirePositionY.Value = m_pConfig.m_FirePositionInCamera.y;

				// NumericUpDown throws if a value lies outside its range. Here that range is -1000
				// to 1000; the spans allow 0.1 to 50 and the fire position 0 to 1.
				numSupportRangeLeft.Value = m_pConfig.m_SupportRanges.Left;
				numSupportRangeRight.Value = m_pConfig.m_SupportRanges.Right;
				numSupportRangeTop.Value = m_pConfig.m_SupportRanges.Top;
				numSupportRangeBottom.Value = m_pConfig.m_SupportRanges.Bottom;

				checkBoxSnapshotSave.Checked = m_pConfig.m_SnapshotsSave;
				checkBoxSnapshotCut.Checked = m_pConfig.m_SnapshotsCut;

				// Reads m_SnapshotsSave from the config, so the cut box is enabled from the stored
				// value.
				UpdateSaveCheckboxes();

				m_bOptionsChangedByCode = false;
			}
		}

		/// <summary>
		/// Событие: закрытие формы.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			bApply = true;
			Close();
		}

		/// <summary>
		/// Событие: закрытие формы.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			bApply = false;
			Close();
		}

		/// <summary>
		/// Обновить отображение состояния всех чекбоксов.
		/// Например: дизейблит (делает недоступным) некоторые чекбоксы.
		/// </summary>
		protected void UpdateSaveCheckboxes()
		{
			// Cropping is offered only while saving is on. Both checkbox handlers write the config
			// first and then call this, so the stored flag is already current.
			checkBoxSnapshotCut.Enabled = m_pConfig.m_SnapshotsSave;
		}

		#endregion

		/// <summary>
		/// Если закрывается окно настроек, то дополнительно закрывать окно выбора камеры/разрешения.
		/// На случай, если не была нажата кнопка ОК
		/// </summary>
		private void OptionsForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs on OK, on Cancel and on closing by the window frame, releasing the chooser's
			// camera resources.
			if (null != cameraChoiceGUI)
				cameraChoiceGUI.DisposeCameraStuff();
		}

		/// <summary>
		/// Новый выбранный для работы индекс камеры -- из массива DirectShow устройств.
		/// </summary>
		public int NewCameraIndex
		{
			get
			{
				return cameraChoiceGUI.m_CurrentCameraIndex;
			}
		}

		/// <summary>
		/// Новое выбранное для работы разрешение.
		/// </summary>
		public Camera_NET.Resolution NewCameraResolution
		{
			get
			{
				return cameraChoiceGUI.m_CurrentResolution;
			}
		}

		/// <summary>
		/// Вернуть значение флага, который говорит об изменении пользователем камеры/разрешения.
		/// После окончания диалога, этот флаг будет указывать -- была ли сделана пользователем
		/// какая-либо перенастройка.
		/// </summary>
		public bool IsCameraChanged()
		{
			// Example: picking only a new resolution sets just m_bResolutionWasChanged, and this
			// still returns true.
			return (m_bCameraWasChanged || m_bResolutionWasChanged);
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
			{
				return;
			}

			if ((null != m_pConfig) && (null != m_pConfig.m_Calibration))
			{
				m_pConfig.m_Calibration.PixelX = numericUpDownPixelX.Value;
				m_pConfig.m_Calibration.PixelY = numericUpDownPixelY.Value;
				m_pConfig.m_Calibration.MotorStepX = numericUpDownMotorStepX.Value;
				m_pConfig.m_Calibration.MotorStepY = numericUpDownMotorStepY.Value;
			}
		}

		private void numericSpans_ValueChanged(object sender, EventArgs e)
		{
			if (m_bOptionsChangedByCode)
			{
				return;
			}

			m_pConfig.m_FireSpanTrajectory = numericTrajectorySpan.Value;
			m_pConfig.m_FireSpansZone.x = numericZoneSpanX.Value;
			m_pConfig.m_FireSpansZone.y = numericZoneSpanY.Value;
		}

		private void numericFirePosition_ValueChanged(object sender, EventArgs e)
		{
			if (m_bOptionsChangedByCode)
			{
				return;
			}

			m_pConfig.m_FirePositionInCamera.x = numFirePositionX.Value;
			m_pConfig.m_FirePositionInCamera.y = numFirePositionY.Value;
		}

		private void numericSupportRange_ValueChanged(object sender, EventArgs e)
		{
			if (m_bOptionsChangedByCode)
			{
				return;
			}

			// The cast truncates toward zero, so -2.7 would become -2.
			m_pConfig.m_SupportRanges.Left = (int) numSupportRangeLeft.Value;
			m_pConfig.m_SupportRanges.Right = (int) numSupportRangeRight.Value;
			m_pConfig.m_SupportRanges.Top =  (int) numSupportRangeTop.Value;
			m_pConfig.m_SupportRanges.Bottom = (int) numSupportRangeBottom.Value;
		}

		private void checkBoxSnapshotCut_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bOptionsChangedByCode)
			{
				return;
			}

			m_pConfig.m_SnapshotsCut = checkBoxSnapshotCut.Checked;

			UpdateSaveCheckboxes();
		}

		private void checkBoxSnapshotSave_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bOptionsChangedByCode)
			{
				return;
			}

			m_pConfig.m_SnapshotsSave = checkBoxSnapshotSave.Checked;

			UpdateSaveCheckboxes();
		}
	}
}
