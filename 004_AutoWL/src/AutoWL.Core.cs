/*
 * Holds peak lists as parallel arrays that raise change notifications, plus the shared state and
 * arithmetic used when correlating sample peaks against standard peaks. Peaks keeps equal-length
 * arrays indexed by peak, and each Init overload checks its inputs before assigning anything.
 * BaseCorrelator stores a scan grid and two Peaks sets. Its IterateScanC1 scales each correlation
 * value against a running mean and deviation, and writes the result into the scan status and
 * result objects at the grid index. CoreUtility supplies sort-based thresholds, quadratic
 * coordinate transforms and grid step arithmetic. PeakCorrelator and TwoRowPeaks specialise the
 * two base types.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace AutoWL
{
    /// <summary>
    /// Every array belongs to the same peak index, so element i of Coords, Values, Widths and the
    /// rest describe one peak. Arrays that an Init overload does not receive are replaced with new
    /// zero-filled arrays of the same length.
    /// </summary>
    public class Peaks : INotifyPropertyChanged
    {
        /// <summary>
        /// Mirrors the common length of all eight arrays, and each Init sets it last.
        /// </summary>
        private int _length;
        private double[] _averageCrystalPeakWidths;
        private double[] _leftDiodes;
        private double[] _topDiodes;
        private double[] _rightDiodes;
        private double[] _coords;
        private double[] _values;
        private double[] _widths;
        private double[] _deviations;
        /// <summary>
        /// Backing delegate for the custom PropertyChanged accessors; it is null while nobody is
        /// subscribed.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Unlike Coords, Values, Widths and Deviations, this setter and the three diode setters
        /// raise the event even when the same array is assigned again.
        /// </summary>
        public double[] AverageCrystalPeakWidths
        {
            get
            {
                return _averageCrystalPeakWidths;
            }
            set
            {
                _averageCrystalPeakWidths = value;
                this.raise_PropertyChanged(this, new PropertyChangedEventArgs("AverageCrystalPeakWidths"));
            }
        }
        public double[] LeftDiodes
        {
            get
            {
                return _leftDiodes;
            }
            set
            {
                _leftDiodes = value;
                this.raise_PropertyChanged(this, new PropertyChangedEventArgs("LeftDiodes"));
            }
        }
        public double[] TopDiodes
        {
            get
            {
                return _topDiodes;
            }
            set
            {
                _topDiodes = value;
                this.raise_PropertyChanged(this, new PropertyChangedEventArgs("TopDiodes"));
            }
        }
        public double[] RightDiodes
        {
            get
            {
                return _rightDiodes;
            }
            set
            {
                _rightDiodes = value;
                this.raise_PropertyChanged(this, new PropertyChangedEventArgs("RightDiodes"));
            }
        }
        public int Length
        {
            get
            {
                return _length;
            }
            set
            {
                // Raises only on a real change, so Init(0) on a new object leaves Length at 0
                // without an event.
                if (this._length != value)
                {
                    this._length = value;
                    this.raise_PropertyChanged(this, new PropertyChangedEventArgs("Length"));
                }
            }
        }
        public double[] Coords
        {
            get
            {
                return _coords;
            }
            set
            {
                // The comparison is by reference, so changing elements inside the current array
                // raises nothing; assign a new array to notify listeners.
                if (this._coords != value)
                {
                    this._coords = value;
                    this.raise_PropertyChanged(this, new PropertyChangedEventArgs("Coords"));
                }
            }
        }
        public double[] Widths
        {
            get
            {
                return _widths;
            }
            set
            {
                if (this._widths != value)
                {
                    this._widths = value;
                    this.raise_PropertyChanged(this, new PropertyChangedEventArgs("Widths"));
                }
            }
        }
        public double[] Deviations
        {
            get
            {
                return _deviations;
            }
            set
            {
                if (this._deviations != value)
                {
                    this._deviations = value;
                    this.raise_PropertyChanged(this, new PropertyChangedEventArgs("Deviations"));
                }
            }
        }
        public double[] Values
        {
            get
            {
                return _values;
            }
            set
            {
                if (this._values != value)
                {
                    this._values = value;
                    this.raise_PropertyChanged(this, new PropertyChangedEventArgs("Values"));
                }
            }
        }
        /// <summary>
        /// The constructors only forward to the matching Init overload, so they enforce the same
        /// validation and zero-filling rules.
        /// </summary>
        public Peaks(double[] coords, double[] values, double[] deviations, double[] widths, double[] averageCrystalPeakWidths, double[] leftDiodes, double[] topDiodes, double[] rightDiodes)
        {
            Init(coords, values, deviations, widths, averageCrystalPeakWidths, leftDiodes, topDiodes, rightDiodes);
        }
        public Peaks(double[] coords, double[] values, double[] deviations, double[] widths)
        {
            Init(coords, values, deviations, widths);
        }
        public Peaks(double[] coords, double[] values, double[] widths)
        {
            Init(coords, values, widths);
        }
        public Peaks(double[] coords, double[] values)
        {
            Init(coords, values);
        }
        public Peaks(int length)
        {
            Init(length);
        }
        /// <summary>
        /// Produces eight empty arrays and Length 0, not null arrays.
        /// </summary>
        public Peaks()
        {
            Init(0);
        }
        /// <summary>
        /// All null and length checks run before the first assignment, so a call that throws leaves
        /// the previous arrays and Length untouched.
        /// </summary>
        public void Init(double[] coords, double[] values, double[] deviations, double[] widths, double[] averageCrystalPeakWidths, double[] leftDiodes, double[] topDiodes, double[] rightDiodes)
        {
            if (coords == null)
            {
                throw new ArgumentNullException("coords");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }
            if (deviations == null)
            {
                throw new ArgumentNullException("deviations");
            }
            if (widths == null)
            {
                throw new ArgumentNullException("widths");
            }
            if (averageCrystalPeakWidths == null)
            {
                throw new ArgumentNullException("averageCrystalPeakWidths");
            }
            if (leftDiodes == null)
            {
                throw new ArgumentNullException("leftDiodes");
            }
            if (topDiodes == null)
            {
                throw new ArgumentNullException("topDiodes");
            }
            if (rightDiodes == null)
            {
                throw new ArgumentNullException("rightDiodes");
            }
            // values sets the reference length; for example, values of length 5 with coords of
            // length 4 throws for "coords".
            int length = values.Length;
            if (coords.Length != length)
            {
                throw new ArgumentOutOfRangeException("coords", "Length of array should be same as length of \"values\" array.");
            }
            if (widths.Length != length)
            {
                throw new ArgumentOutOfRangeException("widths", "Length of array should be same as length of \"values\" array.");
            }
            if (deviations.Length != length)
            {
                throw new ArgumentOutOfRangeException("deviations", "Length of array should be same as length of \"values\" array.");
            }
            if (averageCrystalPeakWidths.Length != length)
            {
                throw new ArgumentOutOfRangeException("averageCrystalPeakWidths", "Length of array should be same as length of \"values\" array.");
            }
            if (leftDiodes.Length != length)
            {
                throw new ArgumentOutOfRangeException("leftDiodes", "Length of array should be same as length of \"values\" array.");
            }
            if (topDiodes.Length != length)
            {
                throw new ArgumentOutOfRangeException("topDiodes", "Length of array should be same as length of \"values\" array.");
            }
            if (rightDiodes.Length != length)
            {
                throw new ArgumentOutOfRangeException("rightDiodes", "Length of array should be same as length of \"values\" array.");
            }
            // Each assignment raises its own event at once. A handler running mid-sequence sees
            // the new Coords beside the old remaining arrays, and Length changes last.
            Coords = coords;
            Values = values;
            Deviations = deviations;
            Widths = widths;
            AverageCrystalPeakWidths = averageCrystalPeakWidths;
            LeftDiodes = leftDiodes;
            TopDiodes = topDiodes;
            RightDiodes = rightDiodes;
            Length = coords.Length;
        }
        /// <summary>
        /// Nulls are checked as coords, values, widths, then deviations, so when widths and
        /// deviations are both null the exception names widths.
        /// </summary>
        public void Init(double[] coords, double[] values, double[] deviations, double[] widths)
        {
            if (coords == null)
            {
                throw new ArgumentNullException("coords");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }
            if (widths == null)
            {
                throw new ArgumentNullException("widths");
            }
            if (deviations == null)
            {
                throw new ArgumentNullException("deviations");
            }
            int length = values.Length;
            if (coords.Length != length)
            {
                throw new ArgumentOutOfRangeException("coords", "Length of array should be same as length of \"values\" array.");
            }
            if (widths.Length != length)
            {
                throw new ArgumentOutOfRangeException("widths", "Length of array should be same as length of \"values\" array.");
            }
            if (deviations.Length != length)
            {
                throw new ArgumentOutOfRangeException("deviations", "Length of array should be same as length of \"values\" array.");
            }
            Coords = coords;
            Values = values;
            Deviations = deviations;
            Widths = widths;
            // These fresh zero arrays replace any arrays set earlier, and their setters raise
            // events unconditionally.
            AverageCrystalPeakWidths = new double[coords.Length];
            LeftDiodes = new double[coords.Length];
            TopDiodes = new double[coords.Length];
            RightDiodes = new double[coords.Length];
            Length = coords.Length;
        }
        /// <summary>
        /// Deviations joins the zero-filled arrays here, along with the averaged widths and the
        /// three diode arrays.
        /// </summary>
        public void Init(double[] coords, double[] values, double[] widths)
        {
            if (coords == null)
            {
                throw new ArgumentNullException("coords");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }
            if (widths == null)
            {
                throw new ArgumentNullException("widths");
            }
            int length = values.Length;
            if (coords.Length != length)
            {
                throw new ArgumentOutOfRangeException("coords", "Length of array should be same as length of \"values\" array.");
            }
            if (widths.Length != length)
            {
                throw new ArgumentOutOfRangeException("widths", "Length of array should be same as length of \"values\" array.");
            }
            Coords = coords;
            Values = values;
            Deviations = new double[coords.Length];
            Widths = widths;
            AverageCrystalPeakWidths = new double[coords.Length];
            LeftDiodes = new double[coords.Length];
            TopDiodes = new double[coords.Length];
            RightDiodes = new double[coords.Length];
            Length = coords.Length;
        }
        public void Init(double[] coords, double[] values)
        {
            if (coords == null)
            {
                throw new ArgumentNullException("coords");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }
            // With only two arrays, this single comparison covers the length rule.
            if (coords.Length != values.Length)
            {
                throw new ArgumentOutOfRangeException("coords", "Length of array should be same as length of \"values\" array.");
            }
            Coords = coords;
            Values = values;
            Deviations = new double[coords.Length];
            Widths = new double[coords.Length];
            AverageCrystalPeakWidths = new double[coords.Length];
            LeftDiodes = new double[coords.Length];
            TopDiodes = new double[coords.Length];
            RightDiodes = new double[coords.Length];
            Length = coords.Length;
        }
        /// <summary>
        /// Zero is accepted and gives empty arrays; only negative lengths throw.
        /// </summary>
        public void Init(int length)
        {
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length", "Should be greater than or equal to 0.");
            }
            Coords = new double[length];
            Values = new double[length];
            Widths = new double[length];
            Deviations = new double[length];
            AverageCrystalPeakWidths = new double[length];
            LeftDiodes = new double[length];
            TopDiodes = new double[length];
            RightDiodes = new double[length];
            Length = length;
        }
        /// <summary>
        /// Synchronized on instance accessors locks the Peaks object itself. Combine and Remove
        /// return new delegates, so a subscription change never alters a delegate already being
        /// invoked.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value);
            }
        }
        /// <summary>
        /// Copying to a local means an unsubscribe between the null check and the call cannot null
        /// the delegate being invoked.
        /// </summary>
        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = _propertyChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        /// <summary>
        /// Shortcut used by TwoRowPeaks to raise the event with just a property name.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    public abstract partial class BaseCorrelator : IDisposable
    {
        /// <summary>
        /// Scan grid, peak sets, normalisation constants and stop flags are protected so derived
        /// correlators can share them.
        /// </summary>
        protected ScanStatus m_scanStatus;
        protected ScanStatus1D m_scanStatus1D;
        protected ScanStatus2D m_scanStatus2D;
        /// <summary>
        /// Stays NaN until assigned. Until then IterateScanC1 yields NaN values, and because NaN
        /// comparisons are false, no maximum is ever recorded.
        /// </summary>
        protected double m_averageCorrelationMaximum = double.NaN;
        protected double m_correlationMaximumDeviation;
        protected double m_minStandardPeak;
        protected double m_minSamplePeak;
        protected double m_minValue;
        protected double m_maxValue;
        protected double m_deltaValue;
        /// <summary>
        /// Number of grid points, computed in the constructor with the same formula as
        /// ComputeNumberOfCounts.
        /// </summary>
        protected int m_n;
        protected int m_progressPercentage;
        protected Peaks m_samplePeaks;
        protected Peaks m_standardPeaks;
        protected double m_correlationRangeBegin;
        protected double m_correlationRangeEnd;
        /// <summary>
        /// Stop1D and StopAny set these flags to true; neither method clears them.
        /// </summary>
        protected bool m_isNeedStop1D;
        protected bool m_isNeedStopAny;
        /// <summary>
        /// Same as CorrelateWithShift with a shift of 0.0.
        /// </summary>
        protected FunctionPoint64F Correlate(double c1, double c2, double c3)
        {
            return CorrelateWithShift(0.0, c1, c2, c3);
        }
        /// <summary>
        /// Receives raw pointers, so the caller must keep both buffers valid and fixed in memory
        /// for the whole call.
        /// </summary>
        protected abstract unsafe FunctionPoint64F CorrelateTransformedPeaks(double* pSamplePeaks, double* pCorrelationResult);
        /// <summary>
        /// Scales the correlation value to (value − mean) / deviation and stores it, together with
        /// a Spline3 built from the point's coord and c1–c3, at the grid index. The computed range
        /// is kept as a half-open [start, finish). For example, a first call at index 7 gives start
        /// 7 and finish 8; a later call at index 3 moves start to 3 and keeps finish at 8.
        /// </summary>
        protected FunctionPoint64F IterateScanC1(int index, double c1, double c2, double c3, ScanStatus1D status, ScanResult1D result)
        {
            FunctionPoint64F point = CorrelateWithShift(0.0, c1, c2, c3);
            // A deviation of zero gives ±Infinity, or NaN when the numerator is also zero,
            // following double division.
            point.Value = (point.Value - m_averageCorrelationMaximum) / m_correlationMaximumDeviation;
            double coord = point.Coord;
            result.Splines[index] = new Spline3(coord, c1, c2, c3);
            double value = point.Value;
            result.Maximums[index] = value;
            status.Values[index] = value;
            if (status.ComputedStartIndex == -1 || status.ComputedStartIndex > index)
            {
                status.ComputedStartIndex = index;
            }
            if (status.ComputedFinishIndex == -1 || status.ComputedFinishIndex < index + 1)
            {
                status.ComputedFinishIndex = index + 1;
            }
            // The strict comparison keeps the earlier index on ties. The rough maximum goes to the
            // m_scanStatus1D field, while the per-index values go to the status argument.
            if (result.MaximumValue < value)
            {
                m_scanStatus1D.RoughMaximum = value;
                result.MaximumIndex = index;
                result.MaximumValue = value;
                result.MaximumSpline = new Spline3(coord, c1, c2, c3);
            }
            // Keeps this instance reachable until this point, so it is not collected during the
            // work above.
            GC.KeepAlive(this);
            return point;
        }
        protected abstract double GetRoughMaximum();
        /// <summary>
        /// For example, min 400, max 700 and delta 0.5 give (int)600 + 2 = 602 points. The cast
        /// truncates toward zero, and a zero delta gives an infinite or NaN quotient whose int
        /// conversion is unspecified.
        /// </summary>
        public BaseCorrelator(Peaks standardPeaks, Peaks samplePeaks, double minValue, double maxValue, double deltaValue)
        {
            m_n = (int)((maxValue - minValue) / deltaValue) + 2;
            m_deltaValue = deltaValue;
            m_minValue = minValue;
            m_maxValue = maxValue;
            m_correlationRangeBegin = minValue;
            m_correlationRangeEnd = maxValue;
            // Set from minValue rather than read from standardPeaks; standardPeaks is stored
            // without any check.
            m_minStandardPeak = minValue;
            // Requires a non-null samplePeaks with at least one peak, or this indexing throws.
            m_minSamplePeak = samplePeaks.Coords[0];
            m_samplePeaks = samplePeaks;
            m_standardPeaks = standardPeaks;
        }
        /// <summary>
        /// A plain field read without locking, meant for polling while a scan runs.
        /// </summary>
        public int GetProgressPercentage()
        {
            return m_progressPercentage;
        }
        public ScanStatus GetCurrentScanStatus()
        {
            return m_scanStatus;
        }
        /// <summary>
        /// Only sets the flag; it neither waits for nor interrupts a running scan itself.
        /// </summary>
        public void Stop1D()
        {
            m_isNeedStop1D = true;
        }
        public void StopAny()
        {
            m_isNeedStopAny = true;
        }
        /// <summary>
        /// Empty here; overrides release resources. Dispose() calls it with true.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        /// <summary>
        /// Suppressing finalization after Dispose(true) keeps a finalizer from repeating the
        /// cleanup.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    public partial class CoreUtility
    {
        /// <summary>
        /// Returns the largest cutoff that leaves at most maxLength values strictly above it. For
        /// example, {5,1,4,2,3} with maxLength 2 sorts to 1..5 and returns index 5−2−1=2, the value
        /// 3, leaving 4 and 5 above it. If the count is within maxLength, MinValue lets every value
        /// pass. A negative maxLength makes the index reach the array length and throw.
        /// </summary>
        public static double GetMinThresholdByMaximumLength(System.Collections.Generic.ICollection<double> values, int maxLength)
        {
            if (values.Count <= maxLength)
            {
                return double.MinValue;
            }
            // Sorting a copy leaves the caller's collection in its original order.
            double[] array = new double[values.Count];
            values.CopyTo(array, 0);
            Array.Sort(array);
            return array[values.Count - maxLength - 1];
        }
        /// <summary>
        /// Mirror of the minimum version: the same {5,1,4,2,3} with maxLength 2 returns array[2] =
        /// 3, leaving only 1 and 2 strictly below it.
        /// </summary>
        public static double GetMaxThresholdByMaximumLength(System.Collections.Generic.ICollection<double> values, int maxLength)
        {
            if (values.Count <= maxLength)
            {
                return double.MaxValue;
            }
            double[] array = new double[values.Count];
            values.CopyTo(array, 0);
            Array.Sort(array);
            return array[maxLength];
        }
        /// <summary>
        /// Forwards the pointer and coefficient count unchanged to Module1.TransformOne.
        /// </summary>
        public unsafe static double Transform(double @in, double* pCoeffs, int coeffsLength)
        {
            return AutoWL.Module1.TransformOne(@in, pCoeffs, coeffsLength);
        }
        /// <summary>
        /// Evaluates c0 + c1·x + c2·x², so coeffs {1, 2, 3} at x = 2 give 1 + 4 + 12 = 17. Coeffs
        /// needs at least three entries, and any beyond the third are ignored.
        /// </summary>
        public static double Transform(double @in, Spline3 spline)
        {
            double[] coeffs = spline.Coeffs;
            double c0 = coeffs[0];
            double c1 = coeffs[1];
            double c2 = coeffs[2];
            return c2 * @in * @in + (c1 * @in + c0);
        }
        /// <summary>
        /// Moves startPixel to the first argument and otherwise forwards to
        /// Module1.TransformManyLowLevel_.
        /// </summary>
        public unsafe static void TransformPeaks(double* pOutPeaks, double* pInPeaks, int length, double* pCoeffs, int coeffsLength, double startPixel)
        {
            AutoWL.Module1.TransformManyLowLevel_(startPixel, pOutPeaks, pInPeaks, length, pCoeffs, coeffsLength);
        }
        /// <summary>
        /// Unpacks the spline's first three coefficients and calls the scalar overload of
        /// TransformManyLowLevel_ instead of passing an array.
        /// </summary>
        public unsafe static void TransformPeaks(double* pOutPeaks, double* pInPeaks, int length, Spline3 spline, double startPixel)
        {
            double[] coeffs = spline.Coeffs;
            double c0 = coeffs[0];
            double c1 = coeffs[1];
            double c2 = coeffs[2];
            AutoWL.Module1.TransformManyLowLevel_(startPixel, pOutPeaks, pInPeaks, length, c0, c1, c2);
        }
        /// <summary>
        /// For example, from 0 to 10 with delta 3 gives (int)3.33 + 2 = 5.
        /// </summary>
        public static int ComputeNumberOfCounts(double from, double to, double delta)
        {
            return (int)((to - from) / delta) + 2;
        }
        /// <summary>
        /// num points span num − 1 intervals, so width 10 with num 5 gives 2.5. Zero or one point
        /// gives a step of 0 instead of dividing by zero or a negative count.
        /// </summary>
        public static double ComputeStep(double width, int num)
        {
            double result;
            if (num <= 1)
            {
                result = 0.0;
            }
            else
            {
                result = width / (double)(num - 1);
            }
            return result;
        }
        /// <summary>
        /// Same rule with explicit ends: from 400 to 700 with num 301 gives a step of 1.
        /// </summary>
        public static double ComputeStep(double from, double to, int num)
        {
            double result;
            if (num <= 1)
            {
                result = 0.0;
            }
            else
            {
                result = (to - from) / (double)(num - 1);
            }
            return result;
        }
        /// <summary>
        /// Coordinate of grid point count: from 400 to 700 with num 301 and count 10 gives 410. A
        /// count beyond num − 1 extrapolates past to, and num ≤ 1 always returns from.
        /// </summary>
        public static double ComputeCount(double from, double to, int num, int count)
        {
            double step;
            if (num <= 1)
            {
                step = 0.0;
            }
            else
            {
                step = (to - from) / (double)(num - 1);
            }
            return (double)count * step + from;
        }
    }
    public partial class PeakCorrelator : BaseCorrelator
    {
        /// <summary>
        /// The rough maximum is the number of sample peaks as a double; 12 peaks give 12.0.
        /// </summary>
        protected override double GetRoughMaximum()
        {
            double length = m_samplePeaks.Length;
            GC.KeepAlive(this);
            return length;
        }
        /// <summary>
        /// Adds no state; all setup happens in the base constructor.
        /// </summary>
        public PeakCorrelator(Peaks standardPeaks, Peaks samplePeaks, double minValue, double maxValue, double deltaValue)
            : base(standardPeaks, samplePeaks, minValue, maxValue, deltaValue)
        {
        }
    }
    /// <summary>
    /// Declares no constructor, so the implicit one runs Peaks() and starts with empty arrays.
    /// First and Second are compared by reference and notify through RaisePropertyChanged.
    /// </summary>
    public class TwoRowPeaks : Peaks
    {
        private Function _first;
        private Function _second;
        public Function First
        {
            get
            {
                return _first;
            }
            set
            {
                // ReferenceEquals ignores any equality operators Function may define, so the event
                // fires only when a different object is assigned.
                if (!ReferenceEquals(_first, value))
                {
                    _first = value;
                    this.RaisePropertyChanged("First");
                }
            }
        }
        public Function Second
        {
            get
            {
                return _second;
            }
            set
            {
                if (!ReferenceEquals(_second, value))
                {
                    _second = value;
                    this.RaisePropertyChanged("Second");
                }
            }
        }
    }
}
