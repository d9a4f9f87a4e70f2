/*
 * Stores one crystal's calibration as polynomial coefficients that map a pixel position to a
 * wavelength. Init evaluates them with CoreUtility.Transform at the first and last pixel to get
 * the range, its length and the pixel size.
 */
using System.Linq;

namespace AutoWL
{
	public class CrystalResult
	{
		public double[] Coeffs { get; set; }

		/// <summary>
		/// In um
		/// </summary>
		public double MinLambda { get; set; }

		/// <summary>
		/// In um
		/// </summary>
		public double MaxLambda { get; set; }

		/// <summary>
		/// In um
		/// </summary>
		public double Length { get; set; }

		public Crystal Crystal { get; set; }

		/// <summary>
		/// In um
		/// </summary>
		public double PixelSize { get; set; }

		/// <summary>
		/// in micrometers
		/// </summary>
		public double RangeBeginLambda
		{
			// Recomputed from the current Coeffs on each read, unlike MinLambda, which keeps the
			// value set in Init.
			get { return CoreUtility.Transform(0, Coeffs); }
		}

		/// <summary>
		/// in micrometers
		/// </summary>
		public double RangeEndLambda
		{
			get { return CoreUtility.Transform(Crystal.GroupInfo.PixelsPerCrystal - 1, Coeffs); }
		}

		/// <param name="coeffs">spline coefficients. Count of elements is pow + 1</param>
		public CrystalResult(double[] coeffs, Crystal crystal)
		{
			Init(coeffs, crystal);
		}

		public CrystalResult(Spline3 spline, Crystal crystal)
		{
			// Keeps only the first Pow + 1 coefficients; a spline with Pow 3 gives four.
			double[] coeffs = spline.Coeffs.Take(spline.Pow + 1).ToArray();
			Init(coeffs, crystal);
		}

		public CrystalResult(CrystalResult crystalResult)
		{
			// Reuses the same Coeffs array and Crystal, then recomputes the derived values.
			Init(crystalResult.Coeffs, crystalResult.Crystal);
		}

		/// <param name="coeffs">spline coefficients. Count of elements is pow + 1</param>
		private void Init(double[] coeffs, Crystal crystal)
		{
			int position0 = 0;
			// For 1024 pixels per crystal, the two positions are 0 and 1023.
			int position1 = position0 + crystal.GroupInfo.PixelsPerCrystal - 1;

			this.Crystal = crystal;
			this.Coeffs = coeffs;

			this.MinLambda = CoreUtility.Transform(position0, coeffs);
			this.MaxLambda = CoreUtility.Transform(position1, coeffs);

			// This is a plain difference, so it comes out negative when the wavelength falls with
			// the pixel index.
			this.Length = MaxLambda - MinLambda;
			this.PixelSize = Utility.ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, coeffs);
		}
	}
}
