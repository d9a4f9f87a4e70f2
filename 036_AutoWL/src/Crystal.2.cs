/*
 * Defines the peak flags, the correlation method and mode, and the calibration modes.
 * CrystalPeakFlags values are separate bits, so FromSecondRow and TwoRowBoth can be combined.
 */
using Atom.Diagnostics;
using NumericalMethodsLibrary;
using Privaren;

namespace AutoWL
{
	#region CrystalPeakFlags

	public enum CrystalPeakFlags
	{
		None = 0x0,
		FromSecondRow = 0x1,
		TwoRowBoth = 0x2,
	}

	#endregion

	#region CorrelationMethod

	public enum CorrelationMethod
	{
		Peaks,
		Fourier,
	}

	public enum CorrelationMode
	{
		Peak5 = 0,
		Peak7 = 1,
		Peak9 = 2,
	}

	#endregion

	public enum CalibrationMode
	{
		/// <summary>
		/// if there are less than two calibration points, then 
		/// RecalibrateToFeature = <see cref="AutoWL.CalibrationMode.CalibrateUp"/>
		/// </summary>
		Recalibrate,
		CalibrateUp,
	}
}
