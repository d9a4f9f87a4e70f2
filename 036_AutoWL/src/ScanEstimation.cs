/*
 * Holds estimated begin and end values, plus an optional spline scan area.
 */
namespace AutoWL
{
	public struct ScanEstimation
	{
		public double Begin;
		public double End;
		public FlexScanArea? SplineScanArea;
	}
}
