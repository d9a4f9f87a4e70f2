/*
 * Declares the delegates used to save 1D, 2D and 3D charts, publish a calibration result and
 * report progress. The 1D and 2D variants pass the data arrays directly instead of event
 * arguments.
 */
namespace AutoWL
{
	#region EventHandlers

	public delegate void SaveChart3DEventHandler(object sender, SaveChart3DEventArgs e);
	public delegate void SaveChartEventHandler(object sender, SaveChartEventArgs e);
	public delegate void SaveChart1DEventHandler(string fileName, double[] xArray, double[] yArray);
	public delegate void SaveChart2DEventHandler(string fileName, double[,] grid, double min, double max);
	public delegate void UpdateResultEventHandler(CalibrationResult result);
	public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

	#endregion
}
