/*
 * AutoWL.Core's own value and result types that the decompiled fragment (AutoWL.Core.cs,
 * Native_Methods_1.cs) and the calibration (036) use but the fragment does not hold: the scan
 * status base, a correlation point, the c0..c3 polynomial, the 1D and 2D scan results, a sampled
 * function, the scan areas and ranges, and the binomial coefficients of Polynom.LinearTrans.
 */
using System;

namespace AutoWL
{
    /// <summary>
    /// What a correlator is scanning now; ScanStatus1D or ScanStatus2D.
    /// </summary>
    public class ScanStatus
    {
    }

    /// <summary>
    /// A point of a correlation function: the shift (c0) and the correlation value there.
    /// </summary>
    public struct FunctionPoint64F
    {
        public double Coord { get; set; }
        public double Value { get; set; }

        public FunctionPoint64F(double coord, double value)
        {
            Coord = coord;
            Value = value;
        }
    }

    /// <summary>
    /// The polynomial c0 + c1*x + c2*x^2 + c3*x^3 from pixel to wavelength.
    /// </summary>
    public struct Spline3
    {
        public double C0;
        public double C1;
        public double C2;
        public double C3;

        public Spline3(double c0, double c1, double c2, double c3)
        {
            C0 = c0;
            C1 = c1;
            C2 = c2;
            C3 = c3;
        }

        public int Pow
        {
            get { return 3; }
        }

        /// <summary>
        /// A new array c0, c1, c2, c3.
        /// </summary>
        public double[] Coeffs
        {
            get { return new[] { C0, C1, C2, C3 }; }
        }
    }

    /// <summary>
    /// A scan of c1 at fixed c2 and c3: the best spline and correlation maximum of each c1.
    /// </summary>
    public class ScanResult1D
    {
        public Spline3[] Splines;
        public double[] Maximums;
        public int MaximumIndex = -1;
        public double MaximumValue = double.MinValue;
        public Spline3 MaximumSpline;
        /// <summary>
        /// The maximum exceeds the peak factor it was scanned with.
        /// </summary>
        public bool HasPeak;

        public ScanResult1D(int count)
        {
            Splines = new Spline3[count];
            Maximums = new double[count];
        }
    }

    /// <summary>
    /// A scan of c1 by c2 (c1 first index): the correlation maximum of each pair, the best over c3.
    /// </summary>
    public class ScanResult2D
    {
        public double[,] Maximums;
        public double MaximumValue = double.MinValue;
        public double MinimumValue = double.MaxValue;
        public Spline3 MaximumSpline;

        public ScanResult2D(int c1Count, int c2Count)
        {
            Maximums = new double[c1Count, c2Count];
        }
    }

    /// <summary>
    /// A sampled function: values at coordinates.
    /// </summary>
    public class Function
    {
        public double[] Coords { get; set; }
        public double[] Values { get; set; }

        public int Length
        {
            get { return Coords == null ? 0 : Coords.Length; }
        }

        public Function()
        {
            Coords = new double[0];
            Values = new double[0];
        }

        public Function(double[] coords, double[] values)
        {
            if (coords.Length != values.Length)
                throw new ArgumentOutOfRangeException("values", "Length of array should be same as length of \"coords\" array.");
            Coords = coords;
            Values = values;
        }
    }

    /// <summary>
    /// Centre of a 2D scan (c1, c2, c3) and how c1 follows c2 and c3 at a fixed crystal span.
    /// </summary>
    public struct FlexScanArea
    {
        public double C1;
        public double C2;
        public double C3;
        public double C1C2Ratio;
        public double C1C3Ratio;

        public FlexScanArea(double c1, double c2, double c3, double c1c2Ratio, double c1c3Ratio)
        {
            C1 = c1;
            C2 = c2;
            C3 = c3;
            C1C2Ratio = c1c2Ratio;
            C1C3Ratio = c1c3Ratio;
        }
    }

    /// <summary>
    /// Count values from From to To.
    /// </summary>
    public struct CountedRange
    {
        public double From;
        public double To;
        public int Count;

        public double GetMedian()
        {
            return (From + To) / 2;
        }
    }

    /// <summary>
    /// Count values from Center - HalfWidth to Center + HalfWidth; one value is the centre.
    /// </summary>
    public class SymmetricCountedRange
    {
        public double Center { get; private set; }
        public double HalfWidth { get; private set; }
        public int Count { get; private set; }

        public SymmetricCountedRange(double center, double halfWidth, int count)
        {
            Center = center;
            HalfWidth = halfWidth;
            Count = count;
        }

        public double this[int index]
        {
            get { return Count <= 1 ? Center : CoreUtility.ComputeCount(Center - HalfWidth, Center + HalfWidth, Count, index); }
        }

        public SymmetricCountedRange Copy()
        {
            return new SymmetricCountedRange(Center, HalfWidth, Count);
        }
    }

    /// <summary>
    /// Binomial coefficients C(n, k) for n below N.
    /// </summary>
    public class PascalTriangle
    {
        public static readonly PascalTriangle Default = new PascalTriangle(32);

        private readonly double[][] _rows;

        public int N
        {
            get { return _rows.Length; }
        }

        public PascalTriangle(int n)
        {
            _rows = new double[n][];
            for (int i = 0; i < n; i++)
            {
                _rows[i] = new double[i + 1];
                _rows[i][0] = _rows[i][i] = 1;
                for (int k = 1; k < i; k++)
                    _rows[i][k] = _rows[i - 1][k - 1] + _rows[i - 1][k];
            }
        }

        public double GetC(int n, int k)
        {
            return _rows[n][k];
        }
    }
}
