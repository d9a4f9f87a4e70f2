/*
 * Holds the device service settings: autosampler connection, mirror use and calibration, the
 * Vezuvii flag and plasma ignition settings. The constructor sets factory mirror calibrations, and
 * Clone produces a copy whose nested objects are separate.
 */
using System;
using HardwareDevice_ICP;

namespace ICPSpectrometerGUI
{
	public class ServiceSettings : ICloneable
	{
		public bool Autosampler_Use = false;
		// The autosampler's Modbus TCP address (this machine unless set otherwise).
		public string Autosampler_IPAddress = "127.0.0.1";
		public int Autosampler_IPPort = 502;

		public bool Mirror_Use = false;
		public bool Mirror_UseForDarkSignalMeasurement = false;
		/// <summary>
		/// True only when the mirror is enabled and also selected for dark signal measurement.
		/// </summary>
		public bool Mirror_ShouldUseMirrorForDarkSignalMeasurement
		{
			get { return (Mirror_Use && Mirror_UseForDarkSignalMeasurement); }
		}
		public bool Mirror_UseDifferentPlasmaViewPositions = false;

		public bool UseVezuvii = true;

		public PlasmaWorkSettings PlasmaSettings = new PlasmaWorkSettings();

		public MirrorCalibration MirrorCalibrationAxial = new MirrorCalibration();

		public bool MirrorCalibration_AllowRadial = true;
		public MirrorCalibration MirrorCalibrationRadial = new MirrorCalibration();

		public ServiceSettings()
		{
			// The axial range runs upward, 301 to 371 steps, with zero at 336. At 0.2 per step its
			// physical span is (301 - 336) * 0.2 = -7.0 to +7.0.
			MirrorCalibrationAxial.From = 301;
			MirrorCalibrationAxial.To = 371;
			MirrorCalibrationAxial.ZeroValue = 336;
			MirrorCalibrationAxial.DefaultValue = 336;
			MirrorCalibrationAxial.StepSize = 0.2M;

			// The radial range has From above To, so IsInverted is true. With zero at 255 and 0.25
			// per step, 185 steps maps to -1 * (185 - 255) * 0.25 = 17.5.
			MirrorCalibrationRadial.From = 255;
			MirrorCalibrationRadial.To = 185;
			MirrorCalibrationRadial.ZeroValue = 255;
			MirrorCalibrationRadial.DefaultValue = 255;
			MirrorCalibrationRadial.StepSize = 0.25M;
		}

		/// <summary>
		/// MemberwiseClone copies the flags, the port and the address reference. The three nested
		/// objects are then cloned separately, so editing the copy's calibration or plasma settings
		/// leaves the original untouched.
		/// </summary>
		public object Clone()
		{
			ServiceSettings res = this.MemberwiseClone() as ServiceSettings;
			res.PlasmaSettings = PlasmaSettings?.Clone();
			res.MirrorCalibrationAxial = MirrorCalibrationAxial?.Clone() as MirrorCalibration;
			res.MirrorCalibrationRadial = MirrorCalibrationRadial?.Clone() as MirrorCalibration;
			return res;
		}
	}
}
