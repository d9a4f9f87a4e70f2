/*
 * Calibrates one crystal at a time by searching for polynomial coefficients whose transform of the
 * crystal's peak coordinates best correlates with the reference element-line peaks.
 * CalibrateCrystal(int, bool) is the entry point. Crystal 0 starts from a built-in rough
 * polynomial, runs a coarse shift/scale grid, then three narrowing grids over coefficients 1 and
 * 2. Later crystals need the previous crystal to have succeeded. They derive a search window from
 * its coefficients, fit a starting polynomial to the device function, run a one-shift-at-a-time
 * peak search and finish with a sheared shift/scale grid. Every grid runs in parallel and shares
 * best-so-far state under a lock. Each grid also raises progress through
 * CurCrystalProgessCompleted and polls the _needStop flag that Stop sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;

namespace AutoWL
{
    sealed class CalibratorIspHelper
    {
        /// <summary>
        /// Supplies the device, crystals, element lines, earlier results and log directory. It
        /// receives every state change, chart save and progress event raised here.
        /// </summary>
        private Calibrator _calibrator;

        /// <summary>
        /// Set by Stop and never cleared in this class. Parallel scan bodies read it before
        /// evaluating a cell, and CalibrateFirstCrystal and CalibrateCrystal check it between
        /// stages.
        /// </summary>
        private bool _needStop;

        /// <summary>
        /// Taken from the calibrator context in the constructor; the cast throws
        /// InvalidCastException if the device is not a FunctionDevice.
        /// </summary>
        private FunctionDevice _ispDevice;

        /// <summary>
        /// A Pow-degree fit over the whole device function, built once in the constructor.
        /// ComputeRange uses it to find the search window of every crystal after the first when
        /// searching by coordinates.
        /// </summary>
        private double[] _ispCoeffs;

        /// <summary>
        /// Total progress units expected for the current crystal, sent with every progress event.
        /// </summary>
        private int _curCrystalProgessLength;

        /// <summary>
        /// Progress units finished so far. The scans add CurCrystalProgessIncrement to it inside
        /// their locks.
        /// </summary>
        private int _curCrystalProgessCompleted;

        /// <summary>
        /// Amount each evaluated grid cell adds to the completed count. FirstIterationScan changes
        /// it per shift so that rough and precise scale scans advance progress equally.
        /// </summary>
        private int _curCrystalProgessIncrement;

        /// <summary>
        /// Crystal index stamped on progress events; CalibrateCrystal sets it before any scan runs.
        /// </summary>
        private int _curCrystalIndex;

        public int CurCrystalIndex
        {
            get { return _curCrystalIndex; }
            set { _curCrystalIndex = value; }
        }

        public int CurCrystalProgessIncrement
        {
            get { return _curCrystalProgessIncrement; }
            set { _curCrystalProgessIncrement = value; }
        }

        public int CurCrystalProgessLength
        {
            get { return _curCrystalProgessLength; }
            set { _curCrystalProgessLength = value; }
        }

        public int CurCrystalProgessCompleted
        {
            get { return _curCrystalProgessCompleted; }
            set
            {
                // Raises an event only when the value actually changes, so an increment of 0
                // produces no events.
                if (_curCrystalProgessCompleted != value)
                {
                    _curCrystalProgessCompleted = value;
                    // The event reads index and length at this moment, so callers set
                    // CurCrystalIndex and CurCrystalProgessLength before resetting Completed to 0.
                    var e = new CrystalProgressChangedEventArgs(CurCrystalIndex, CurCrystalProgessCompleted, CurCrystalProgessLength);
                    OnCrystalProgressChanged(e);
                }
            }
        }

        /// <summary>
        /// Requires the context device to be a FunctionDevice. The ISP fit is computed here, so the
        /// device function must already be loaded.
        /// </summary>
        public CalibratorIspHelper(Calibrator calibrator)
        {
            _calibrator = calibrator;
            _needStop = false;

            _ispDevice = (FunctionDevice)_calibrator.Context.Device;
            // The first entry of Values always clamps to index 0. The last entry clamps to the
            // final index whenever it exceeds the first. With zero shifts the fit then spans every
            // sample of the device function.
            _ispCoeffs = FitPolynomialByValues(IspCalibrationConstants.Pow, _ispDevice.Function, _ispDevice.Function.Values.First(), _ispDevice.Function.Values.Last(), 0, 0);
        }

        #region Calibration Initial Roughly Coeffs

        /// <summary>
        /// Offsets added per set to the multiples of 2580 in InitCoeffs, so set k is moved by
        /// 2580·k + shifts[k].
        /// </summary>
        static double[] shifts = new double[] { 0, 61.35817790289042, 120.03709310232063, 174.31470882769662, 228.6044124378136 };
        static double[] coeffs0 = new double[] { 214.66431016867205, 0.005692479956174712, 3.045785486726357E-07, 3.8592444188154704E-12, 3.097008338457828E-15, -4.311655177055009E-20 };
        static double[] coeffs1 = new double[] { 215.55885837315168, 0.004619245473946247, 7.859036075550532E-07, -9.400728948766423E-11, 1.1916138268146261E-14, -3.480154333693487E-19 };
        static double[] coeffs2 = new double[] { 195.19171285604872, 0.02151576904633488, -4.825136090583219E-06, 8.403976515555188E-10, -6.621567532756675E-14, 2.274341807877001E-18 };
        static double[] coeffs3 = new double[] { -382.93343735496165, 0.33341187699832975, -7.176058296705772E-05, 7.975437243602808E-09, -4.4323304370322523E-13, 1.0147829914716232E-17 };
        static double[] coeffs4 = new double[] { -2146.0068962488367, 1.1722290124959729, -0.00023007723883930676, 2.2797464529055764E-08, -1.1316565064742355E-12, 2.2836094627942677E-17 };

        /// <summary>
        /// The five raw coefficient sets, six terms each, matching degree
        /// IspCalibrationConstants.Pow = 5.
        /// </summary>
        public static double[][] AtomCoeffs = new double[][]{ coeffs0, coeffs1, coeffs2, coeffs3, coeffs4 };
        /// <summary>
        /// Filled by the static constructor with the translated sets. The shown code reads only
        /// Coeffs[0], as the rough start for crystal 0.
        /// </summary>
        public static double[][] Coeffs = null;

        static CalibratorIspHelper()
        {
            InitCoeffs();
        }

        /// <summary>
        /// Builds Coeffs by passing each raw set through Polynom.LinearTrans with scale 1 and its
        /// own shift. For example, set 1 gets 2580 + 61.358… = 2641.358…, while set 0 gets shift 0.
        /// </summary>
        static private void InitCoeffs()
        {
            var coeffs0New = new double[coeffs0.Length];
            var coeffs1New = new double[coeffs1.Length];
            var coeffs2New = new double[coeffs2.Length];
            var coeffs3New = new double[coeffs3.Length];
            var coeffs4New = new double[coeffs4.Length];

            Polynom.LinearTrans(coeffs0New, coeffs0, IspCalibrationConstants.Pow, 0 + shifts[0], 1);
            Polynom.LinearTrans(coeffs1New, coeffs1, IspCalibrationConstants.Pow, 2580 + shifts[1], 1);
            Polynom.LinearTrans(coeffs2New, coeffs2, IspCalibrationConstants.Pow, 5160 + shifts[2], 1);
            Polynom.LinearTrans(coeffs3New, coeffs3, IspCalibrationConstants.Pow, 7740 + shifts[3], 1);
            Polynom.LinearTrans(coeffs4New, coeffs4, IspCalibrationConstants.Pow, 10320 + shifts[4], 1);

            Coeffs = new double[][] { coeffs0New, coeffs1New, coeffs2New, coeffs3New, coeffs4New };

            return;
        }
        
        #endregion Calibration Initial Roughly Coeffs

        #region Utility

        /// <summary>
        /// Returns the lower index of the segment that brackets threshold, with the same clamping
        /// as GetNearestPoints.
        /// </summary>
        public static int GetNearestLeftPoint(double[] values, double threshold)
        {
            double leftFloat;
            int left;
            int right;
            GetNearestPoints(out leftFloat, out left, out right, values, threshold);
            return left;
        }

        /// <summary>
        /// Returns the upper index of the bracketing segment. FitPolynomialBy* use it for the right
        /// fit bound, so the window widens outward to whole samples.
        /// </summary>
        public static int GetNearestRightPoint(double[] values, double threshold)
        {
            double leftFloat;
            int left;
            int right;
            GetNearestPoints(out leftFloat, out left, out right, values, threshold);
            return right;
        }

        /// <summary>
        /// Returns the fractional index of threshold, for use with InterpolateValue on a parallel
        /// array.
        /// </summary>
        public static double GetNearestFloatPoint(double[] values, double threshold)
        {
            double leftFloat;
            int left;
            int right;
            GetNearestPoints(out leftFloat, out left, out right, values, threshold);
            return leftFloat;
        }

        /// <summary>
        /// Assumes values ascending. Thresholds at or below the first element give 0 for all three
        /// outputs, and thresholds at or above the last give the last index. Otherwise the segment
        /// scan does not break, so the last bracketing segment wins. For values {10,20,40} and
        /// threshold 30, floatIndex is 1 + 10/20 = 1.5, left 1, right 2. For threshold 20 the
        /// second segment also matches, giving float 1.0, left 1, right 2. An empty array throws.
        /// </summary>
        public static void GetNearestPoints(out double floatIndex, out int leftIndex, out int rightIndex, double[] values, double threshold)
        {
            if (values.Length == 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            // Defaults returned if no segment brackets threshold, which only happens when values
            // are not ascending.
            floatIndex = 0;
            leftIndex = 0;
            rightIndex = 0;
            if (threshold <= values[0])
            {
                floatIndex = 0;
                leftIndex = 0;
                rightIndex = 0;
                return;
            }
            if (threshold >= values[values.Length - 1])
            {
                floatIndex = values.Length - 1;
                leftIndex = values.Length - 1;
                rightIndex = values.Length - 1;
                return;
            }
            double leftValue = values[0];
            {
                double rightValue;
                for (int i = 1; i < values.Length; i++)
                {
                    rightValue = values[i];
                    if (leftValue <= threshold && threshold <= rightValue)
                    {
                        floatIndex = (i - 1) + (threshold - leftValue) / (rightValue - leftValue);
                        leftIndex = i - 1;
                        rightIndex = i;
                    }
                    leftValue = rightValue;
                }
            }
        }

        /// <summary>
        /// Linear interpolation at a fractional index that must lie in [0, Length-1], or the array
        /// access throws. For {10,20,40} at 1.5: floor 1 and ceiling 2 give 20 and 40, t = 0.5·20/1
        /// = 10, result 30. A whole index returns that element unchanged.
        /// </summary>
        public static double InterpolateValue(double[] values, double floatIndex)
        {
            double value = 0;
            int leftIndex = (int)Math.Floor(floatIndex);
            int rightIndex = (int)Math.Ceiling(floatIndex);
            double leftValue = values[leftIndex];
            double rightValue = values[rightIndex];

            if (leftIndex == rightIndex)
            {
                value = leftValue;
            }
            else
            {
                // rightIndex - leftIndex is always 1 in this branch, so this is the fractional
                // part times the segment difference.
                double t = (floatIndex - Math.Floor(floatIndex)) * (rightValue - leftValue) / (rightIndex - leftIndex);
                value = leftValue + t;
            }
            return value;
        }

        #endregion Utility

        #region First Phase Calibration

        /// <summary>
        /// true treats left and right as positions in Coords, and false as levels in Values. In
        /// both cases the shifts are added in coordinate units.
        /// </summary>
        public static double[] FitPolynomial(int pow, Function function, double left, double right, double leftShiftCoords, double rightShiftCoords, bool byCoordsOrValues)
        {
            if (byCoordsOrValues)
            {
                return FitPolynomialByCoords(pow, function, left, right, leftShiftCoords, rightShiftCoords);
            }
            return FitPolynomialByValues(pow, function, left, right, leftShiftCoords, rightShiftCoords);
        }

        /// <summary>
        /// Clamps both coordinate bounds into the Coords range by mapping them to fractional
        /// indexes and back. It then adds the shifts and widens to whole samples: left rounds down,
        /// right rounds up.
        /// </summary>
        public static double[] FitPolynomialByCoords(int pow, Function function, double left, double right, double leftShiftCoords, double rightShiftCoords)
        {
            var leftPointFloat = GetNearestFloatPoint(function.Coords, left);
            var rightPointFloat = GetNearestFloatPoint(function.Coords, right);

            var leftPointFloatShifted = leftShiftCoords + InterpolateValue(function.Coords, leftPointFloat);
            var rightPointFloatShifted = rightShiftCoords + InterpolateValue(function.Coords, rightPointFloat);

            var leftPointShifted = GetNearestLeftPoint(function.Coords, leftPointFloatShifted);
            var rightPointShifted = GetNearestRightPoint(function.Coords, rightPointFloatShifted);

            return FitPolynomialByPoints(pow, function, leftPointShifted, rightPointShifted);
        }

        /// <summary>
        /// Locates the bounds in Values, reads Coords at the same fractional index, then shifts and
        /// widens as FitPolynomialByCoords does. For example, Values {100,200,300}, Coords
        /// {0,10,20} and left 150 give float 0.5 and coordinate 5. With shift -500 that becomes
        /// -495, which clamps to index 0.
        /// </summary>
        public static double[] FitPolynomialByValues(int pow, Function function, double left, double right, double leftShiftCoords, double rightShiftCoords)
        {
            var leftPointFloat = GetNearestFloatPoint(function.Values, left);
            var rightPointFloat = GetNearestFloatPoint(function.Values, right);

            var leftPointFloatShifted = leftShiftCoords + InterpolateValue(function.Coords, leftPointFloat);
            var rightPointFloatShifted = rightShiftCoords + InterpolateValue(function.Coords, rightPointFloat);

            var leftPointShifted = GetNearestLeftPoint(function.Coords, leftPointFloatShifted);
            var rightPointShifted = GetNearestRightPoint(function.Coords, rightPointFloatShifted);

            return FitPolynomialByPoints(pow, function, leftPointShifted, rightPointShifted);
        }

        /// <summary>
        /// Least-squares fit of degree pow over samples left to right inclusive, so left must not
        /// exceed right and both must index Coords. Only the first pow + 1 results are kept. They
        /// then go through LinearTrans with shift Coords[left] and scale 1.
        /// </summary>
        public static double[] FitPolynomialByPoints(int pow, Function function, int left, int right)
        {
            var lsq = new NumericalMethods.Approximation.PolynomialLeastSquareFit(pow);
            for (int i = left; i <= right; i++)
            {
                lsq.AccumulatePoint(function.Coords[i], function.Values[i]);
            }
            var lsqRes = lsq.Evaluate();
            var lsqCoeffs = new double[pow + 1];
            for (int i = 0; i < lsqCoeffs.Length; i++)
            {
                lsqCoeffs[i] = lsqRes[i];
            }

            var x0 = function.Coords[left];
            var lsqCoeffs0 = new double[pow + 1];
            Polynom.LinearTrans(lsqCoeffs0, lsqCoeffs, pow, x0, 1);

            return lsqCoeffs0;
        }

        #endregion First Phase Calibration

        #region Events

        /// <summary>
        /// Forwards chart saves to the calibrator, which decides how the file name and data are
        /// used.
        /// </summary>
        private void OnSave1D(string fileName, double[] xArray, double[] yArray)
        {
            _calibrator.OnSaveChart1D(fileName, xArray, yArray);
        }

        private void OnSave2D(string fileName, double[,] grid, double min, double max)
        {
            _calibrator.OnSaveChart2D(fileName, grid, min, max);
        }

        /// <summary>
        /// Called from the Completed setter, including from parallel scan bodies while they hold
        /// their lock.
        /// </summary>
        private void OnCrystalProgressChanged(CrystalProgressChangedEventArgs e)
        {
            _calibrator.OnCrystalProgressChanged(e);
        }

        #endregion Events

        #region Utility

        /// <summary>
        /// Passes 0, n-1 and n to ComputeXList, giving one x per entry of corrMaximums.
        /// </summary>
        public static double[] CreateShiftScaleXs(double[] corrMaximums)
        {
            return CoreUtility.ComputeXList(0, corrMaximums.Length - 1, corrMaximums.Length);
        }

        /// <summary>
        /// Uses dimension 1 (the scale axis of the scan grids), so the length matches what
        /// CreateShiftScaleYs returns for the same array.
        /// </summary>
        public static double[] CreateShiftScaleXs(double[,] corrMaximums)
        {
            return CoreUtility.ComputeXList(0, corrMaximums.GetLength(1) - 1, corrMaximums.GetLength(1));
        }

        /// <summary>
        /// Column maxima of the grid, one per scale sample.
        /// </summary>
        public static double[] CreateShiftScaleYs(double[,] corrMaximums)
        {
            return Get1DFrom2D(corrMaximums);
        }

        /// <summary>
        /// The next window starts where the current one ends: from 100, to 140 gives 140.
        /// </summary>
        public static double GetNextCrystalCoordFrom(double curCrystalFrom, double curCrystalTo)
        {
            double len = curCrystalTo - curCrystalFrom;
            return curCrystalFrom + len;
        }

        /// <summary>
        /// The next window ends 2.5 lengths past the current start: from 100, to 140 gives 100 +
        /// 2.5·40 = 200, a window 1.5 times as long.
        /// </summary>
        public static double GetNextCrystalCoordTo(double curCrystalFrom, double curCrystalTo)
        {
            double len = curCrystalTo - curCrystalFrom;
            return curCrystalFrom + 2.5 * len;
        }

        /// <summary>
        /// Same arithmetic as GetNextCrystalCoordFrom, applied to values evaluated from the
        /// previous polynomial.
        /// </summary>
        public static double GetNextCrystalValueFrom(double curCrystalFrom, double curCrystalTo)
        {
            double len = curCrystalTo - curCrystalFrom;
            return curCrystalFrom + len;
        }

        public static double GetNextCrystalValueTo(double curCrystalFrom, double curCrystalTo)
        {
            double len = curCrystalTo - curCrystalFrom;
            return curCrystalFrom + 2.5 * len;
        }

        /// <summary>
        /// Steps x by 1 from 0 to the last device coordinate. It finds the x where the ISP
        /// polynomial changes by the amount closest to dy over dx, then returns [x, x + dx]. The
        /// strict comparison keeps the first x on ties. If the last coordinate is below 0 the loop
        /// never runs and the range is [0, dx].
        /// </summary>
        public static void ComputeRange(out double xFrom, out double xTo, Function wlFunction, double[] wlCoeffs, double dx, double dy)
        {
            double mxFrom = 0;
            double mValue = double.MaxValue;

            for (double x = 0, xLast = wlFunction.Coords.Last(); x <= xLast; x++)
            {
                double y0 = CoreUtility.Transform(x, wlCoeffs);
                double y1 = CoreUtility.Transform(x + dx, wlCoeffs);
                double y = y1 - y0;
                double diff = Math.Abs(dy - y);
                if (mValue > diff)
                {
                    mValue = diff;
                    mxFrom = x;
                }
            }
            xFrom = mxFrom;
            xTo = mxFrom + dx;
        }

        /// <summary>
        /// Reduces each column (dimension 1) to its maximum over dimension 0. A grid with no rows
        /// yields double.MinValue in every column.
        /// </summary>
        public static double[] Get1DFrom2D(double[,] input)
        {
            int dimy = input.GetLength(0);
            int dimx = input.GetLength(1);

            var output = new double[dimx];

            for (int x = 0; x < dimx; x++)
            {
                double max = double.MinValue;

                for (int y = 0; y < dimy; y++)
                {
                    double val = input[y, x];

                    if (max < val)
                    {
                        max = val;
                    }
                }
                output[x] = max;
            }

            return output;
        }

        #endregion Utility

        /// <summary>
        /// Only requests a stop. Running scans finish their current cells, and the calibration
        /// methods return at their next check.
        /// </summary>
        public void Stop()
        {
            _needStop = true;
        }

        /// <summary>
        /// Crystal 0 is searched from the built-in rough polynomial. Every other crystal is
        /// searched only if the previous one reached SuccessAwCrystalState, so crystals must be
        /// calibrated in increasing order. After any path, a non-null CurStopMode reports Cancel
        /// for this crystal, even if Success or NotFound was already reported.
        /// </summary>
        public void CalibrateCrystal(int crystalIndex, bool byCoordsOrValues)
        {
            CurCrystalIndex = crystalIndex;
            _calibrator.CrystalState_Start(crystalIndex);
            double[] mxCoeffs = null;

            var crystal = _calibrator.Context.Crystals[crystalIndex];
            if (crystalIndex < 1)
            {
                var roughCoeffs = Coeffs[0];
                // Only the first crystal's outputs are discarded here. That path reports its own
                // state through the calibrator.
                CalibrateFirstCrystal(out mxCoeffs, out double[,] corrMaximums, out double maxCorrShift, out double min, out double max, crystalIndex, roughCoeffs);
            }
            else
            {
                var curCrystalStateContext = _calibrator.Context.Result.CrystalContextCollection[crystalIndex - 1];
                if (!(curCrystalStateContext.State is SuccessAwCrystalState))
                {
                    // A failed or unfinished previous crystal stops the whole run, and this
                    // crystal gets no state of its own beyond Start.
                    _calibrator.StopForAll();
                }
                else
                {
                    var state = (SuccessAwCrystalState)curCrystalStateContext.State;
                    var prevCalibratedCoeffs = state.Result.Coeffs;
                    double xFrom = double.NaN;
                    double xTo = double.NaN;

                    if (byCoordsOrValues)
                    {
                        // The window is chosen so that PixelsPerCrystal device coordinates change
                        // the ISP polynomial by about as much as that many pixels change the
                        // previous crystal's polynomial.
                        var neighborOffsetFloat = crystal.GroupInfo.PixelsPerCrystal;
                        double neighborY = Utility.ComputePolynomDy(prevCalibratedCoeffs, neighborOffsetFloat);
                        ComputeRange(out xFrom, out xTo, _ispDevice.Function, _ispCoeffs, crystal.GroupInfo.PixelsPerCrystal, neighborY);
                    }
                    else
                    {
                        // Evaluates the previous crystal's polynomial at its first and last pixel.
                        // The window then runs from the last value to the first value plus 2.5
                        // times the span.
                        var wlValueFrom = CoreUtility.Transform(0, prevCalibratedCoeffs);
                        var wlValueTo = CoreUtility.Transform(crystal.GroupInfo.PixelsPerCrystal - 1, prevCalibratedCoeffs);
                        xFrom = GetNextCrystalValueFrom(wlValueFrom, wlValueTo);
                        xTo = GetNextCrystalValueTo(wlValueFrom, wlValueTo);
                    }

                    CalibrateCrystal(out mxCoeffs, crystalIndex, _ispDevice.Function, xFrom, xTo, 0, byCoordsOrValues);
                }
            }
            var csm = _calibrator.CurStopMode;
            if (csm != null)
            {
                _calibrator.CrystalState_Cancel(crystalIndex);
            }
        }

        /// <summary>
        /// Progress length 7072 equals one 40×100 shift/scale grid (4000 cells) plus three 32×32
        /// coefficient grids (3 × 1024 = 3072), all at increment 1.
        /// </summary>
        private void CalibrateFirstCrystal(out double[] maxCoeffs, out double[,] corrMaximums, out double corrShift, out double min, out double max, int crystalIndex, double[] roughCoeffs)
        {
            CurCrystalProgessLength = 7072;
            CurCrystalProgessCompleted = 0;
            CurCrystalProgessIncrement = 1;
            // Coarse grid: 40 shifts across -5000 to +5000 and 100 scales across 0.85 to 1.15
            // applied to the rough polynomial, with no shift or scale offset.
            ScanShiftScale(out maxCoeffs, out corrMaximums, out corrShift, out min, out max, roughCoeffs, _calibrator.Context.ElementLines, _calibrator.Context.Crystals[crystalIndex], 0, -5000, +5000, 40, 0, 0.85, 1.15, 100);

            {
                // Flattens the grid row by row into one array, so cell (2, 5) of a 40×100 grid
                // lands at 2·100 + 5 = 205. The array serves as both coordinates and values of the
                // Function given to CorrelationPeak.
                var a = new double[corrMaximums.Length];
                for (int index0 = 0; index0 < corrMaximums.GetLength(0); ++index0)
                {
                    for (int index1 = 0; index1 < corrMaximums.GetLength(1); ++index1)
                    {
                        a[index0 * corrMaximums.GetLength(1) + index1] = corrMaximums[index0, index1];
                    }
                }
                Function f = new Function(a, a);
                CorrelationPeak peak = new CorrelationPeak(f);
                // A coarse grid without a clear peak ends the crystal as NotFound before any
                // refinement. Here an SNR of exactly 8 passes, unlike
                // FirstIterationValidateCorrPeak.
                if (peak.SNR < 8.0)
                {
                    _calibrator.CrystalState_NotFound(crystalIndex);
                    return;
                }
            }

            if (_needStop)
            {
                return;
            }

            OnSave2D(Path.Combine(_calibrator.CurLogDirectory, "shift-scale-2d.jpg"), corrMaximums, min, max);

            CurCrystalProgessIncrement = 1;
            // First of three refinements. Each one replaces coefficients 1 and 2 with values from
            // 32-sample ranges centred on the previous best, and each pass uses smaller range
            // arguments. Each pass's output feeds the next.
            Scan2CN(out maxCoeffs, out corrMaximums, out corrShift, out min, out max, out _, out _, maxCoeffs, _calibrator.Context.ElementLines, _calibrator.Context.Crystals[crystalIndex], 1, new SymmetricCountedRange(maxCoeffs[1], 0.0002, 32), 2, new SymmetricCountedRange(maxCoeffs[2], 0.00000004, 32));

            if (_needStop)
            {
                return;
            }

            OnSave2D(Path.Combine(_calibrator.CurLogDirectory, "cs-1-c1-c2.jpg"), corrMaximums, min, max);

            // Second pass, with range arguments five times smaller than the first.
            Scan2CN(out maxCoeffs, out corrMaximums, out corrShift, out min, out max, out _, out _, maxCoeffs, _calibrator.Context.ElementLines, _calibrator.Context.Crystals[crystalIndex], 1, new SymmetricCountedRange(maxCoeffs[1], 0.00004, 32), 2, new SymmetricCountedRange(maxCoeffs[2], 0.000000008, 32));

            OnSave2D(Path.Combine(_calibrator.CurLogDirectory, "cs-2-c1-c2.jpg"), corrMaximums, min, max);

            if (_needStop)
            {
                return;
            }

            // Third pass, narrower again. Its best coefficients are what Success reports.
            Scan2CN(out maxCoeffs, out corrMaximums, out corrShift, out min, out max, out _, out _, maxCoeffs, _calibrator.Context.ElementLines, _calibrator.Context.Crystals[crystalIndex], 1, new SymmetricCountedRange(maxCoeffs[1], 0.00001, 32), 2, new SymmetricCountedRange(maxCoeffs[2], 0.0000000015, 32));

            if (_needStop)
            {
                return;
            }

            OnSave2D(Path.Combine(_calibrator.CurLogDirectory, "cs-3-c1-c2.jpg"), corrMaximums, min, max);

            if (_needStop)
            {
                return;
            }

            // Reached only if no stop was requested, so a stopped run never reports Success here.
            _calibrator.CrystalState_Success(crystalIndex, maxCoeffs);
        }

        private void CalibrateCrystal(out double[] maxCoeffs, int crystalIndex, Function wlFunction, double minCoordOrValue, double maxCoordOrValue, double pixelsShift, bool byCoordsOrValues)
        {
            // The left bound is moved by GapPixels (-500) in coordinate units before widening,
            // which enlarges the fit window to the left. The result becomes the base polynomial
            // for both search stages.
            var wl1 = FitPolynomial(IspCalibrationConstants.Pow, wlFunction, minCoordOrValue, maxCoordOrValue, IspCalibrationConstants.GapPixels, 0, byCoordsOrValues);
            var wl1New = new double[wl1.Length];
            Polynom.LinearTrans(wl1New, wl1, wl1.Length - 1, 0, 1);

            // 11 shifts × 400 rough scales + 50 × 50 grid cells = 4400 + 2500 = 6900. Precise
            // scans (80 cells at increment 5) add the same 400 per shift as rough ones.
            CurCrystalProgessLength = IspCalibrationConstants.SearchPeakShiftRange.Count * IspCalibrationConstants.SearchPeakScaleRoughRange.Count + IspCalibrationConstants.Search2DShiftRange.Count * IspCalibrationConstants.Search2DScaleRange.Count;
            CurCrystalProgessCompleted = 0;

            // Also fails when a stop was requested during the search, so a stopped crystal is
            // reported NotFound here.
            if (!FirstIterationScan(out maxCoeffs, out double maxCoeffsShift, out double maxScaleWRTShift, out double scaleShiftRatio, crystalIndex, wl1New))
            {
                _calibrator.CrystalState_NotFound(crystalIndex);
                return;
            }

            double[,] corrMaximums;
            double corrShift;
            double min;
            double max;
            double maxShift;
            double maxScale;

            CurCrystalProgessIncrement = 1;
            // Scans the base polynomial again, not the first-stage coefficients. The 50×50 grid is
            // centred on the best shift, and its scale band is centred on the best scale and
            // tilted by the fitted scale-per-shift ratio.
            ScanShiftScale2(out maxCoeffs, out corrMaximums, out corrShift, out min, out max, out maxShift, out maxScale, wl1New, _calibrator.Context.ElementLines, _calibrator.Context.Crystals[crystalIndex], maxCoeffsShift, -IspCalibrationConstants.Search2DShiftRange.HalfWidth, IspCalibrationConstants.Search2DShiftRange.HalfWidth, IspCalibrationConstants.Search2DShiftRange.Count, 0, maxScaleWRTShift - IspCalibrationConstants.Search2DScaleRange.HalfWidth, maxScaleWRTShift + IspCalibrationConstants.Search2DScaleRange.HalfWidth, IspCalibrationConstants.Search2DScaleRange.Count, scaleShiftRatio);

            if (_needStop)
            {
                return;
            }

            OnSave2D(Path.Combine(_calibrator.CurLogDirectory, "shift-scale-2d-2.jpg"), corrMaximums, min, max);
            // The 1D chart plots, for each scale sample, the best correlation over all shifts.
            OnSave1D(Path.Combine(_calibrator.CurLogDirectory, "shift-scale-1d-2.jpg"), CreateShiftScaleXs(corrMaximums), CreateShiftScaleYs(corrMaximums));

            _calibrator.CrystalState_Success(crystalIndex, maxCoeffs);
        }

        private bool FirstIterationValidateCorrPeak(CorrelationPeak corrPeak)
        {
            // SNR must exceed 8 and the peak width must stay under 0.03 for a shift to count as
            // having a peak.
            return corrPeak.SNR > 8 && corrPeak.Width < 0.03;
        }

        /// <summary>
        /// Middle index, or the lower of the two middles for even lengths: 11 gives 5, 32 gives 15,
        /// 0 gives 0. A negative length throws.
        /// </summary>
        private static int ComputeCenterIndex(int length)
        {
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(length));
            }
            if (length == 0)
            {
                return 0;
            }
            if (length % 2 == 1)
            {
                return length >> 1;
            }
            return (length >> 1) - 1;
        }

        /// <summary>
        /// Visits the shift samples starting at the centre: with 11 samples, i0 runs 5, 6, …, 10,
        /// then 0, 1, …, 4. Each shift gets a one-row scale scan centred on the scale predicted
        /// from the best peak so far and the fitted ratio. Succeeds only if more than two shifts
        /// show a valid peak.
        /// </summary>
        private bool FirstIterationScan(out double[] maxCoeffs, out double maxShift, out double maxScale, out double scaleShiftRatio, int crystalIndex, double[] crystalCoeffs)
        {
            maxCoeffs = null;
            maxShift = 0;
            maxScale = 0;
            scaleShiftRatio = 0;

            int centerIndex = ComputeCenterIndex(IspCalibrationConstants.SearchPeakShiftRange.Count);
            var maxValue = double.MinValue;
            // If no shift produces a valid peak, these starting values come back: the input
            // coefficients, the centre shift and scale 1.
            var tempMaxCoeffs = crystalCoeffs;
            var tempMaxShift = IspCalibrationConstants.SearchPeakShiftRange.Center;
            var tempMaxScale = 1.0;
            var tempScaleShiftRatio = 0.0;
            var shiftScaleList = new List<KeyValuePair<double, double>>();
            for (int i = 0; i < IspCalibrationConstants.SearchPeakShiftRange.Count; ++i)
            {
                int i0 = (i + centerIndex) % IspCalibrationConstants.SearchPeakShiftRange.Count;
                var curShift = IspCalibrationConstants.SearchPeakShiftRange[i0];
                // Predicted scale for this shift. While the ratio is 0 this is just the best scale
                // so far, which starts at 1.0.
                var curScaleInc = tempMaxScale + (curShift - tempMaxShift) * tempScaleShiftRatio;

                SymmetricCountedRange r;
                // After two valid peaks the prediction is trusted enough to switch from the wide
                // 400-sample scale range to the narrow 80-sample one.
                if (shiftScaleList.Count >= 2)
                {
                    r = IspCalibrationConstants.SearchPeakScalePrecisionRange;
                    CurCrystalProgessIncrement = IspCalibrationConstants.Search2DIncrement * IspCalibrationConstants.SearchPrecisionIncrement;
                }
                else
                {
                    r = IspCalibrationConstants.SearchPeakScaleRoughRange;
                    CurCrystalProgessIncrement = IspCalibrationConstants.Search2DIncrement * IspCalibrationConstants.SearchRoughIncrement;
                }
                // A one-by-count grid, so shift index is always 0 and the shift equals curShift.
                // Zero ratio means no tilt.
                ScanShiftScale2(out var newCoeffs, out var newCorrMaximums, out var newCorrShift, out var newMin, out var newMax, out var newMaxShift, out var newMaxScale, crystalCoeffs, _calibrator.Context.ElementLines,
                    _calibrator.Context.Crystals[crystalIndex], 0, curShift, 0, 1, 0, curScaleInc - r.HalfWidth, curScaleInc + r.HalfWidth, r.Count, 0);
                if (_needStop)
                {
                    return false;
                }

                var shiftScales = CoreUtility.ComputeXList(curScaleInc - r.HalfWidth, curScaleInc + r.HalfWidth, r.Count);
                // Correlation per scale sample, paired with the same scale list the scan used, so
                // the peak's position is in scale units.
                var shiftScales1 = CreateShiftScaleYs(newCorrMaximums);
                var shiftScaleFunction = new Function(shiftScales, shiftScales1);
                var peak = new CorrelationPeak(shiftScaleFunction);
                string logFileName = null;
                if (!FirstIterationValidateCorrPeak(peak))
                {
                    // Every shift is charted, tagged by visit order i rather than by i0, e.g.
                    // search-0003-nopeak.jpg.
                    logFileName = Path.Combine(_calibrator.CurLogDirectory, $"search-{i:D4}-nopeak.jpg");
                }
                else
                {
                    logFileName = Path.Combine(_calibrator.CurLogDirectory, $"search-{i:D4}-peak.jpg");
                    // The best shift, scale and coefficients follow the highest correlation among
                    // shifts with valid peaks only.
                    if (maxValue < newMax)
                    {
                        maxValue = newMax;
                        tempMaxCoeffs = newCoeffs;
                        tempMaxShift = newMaxShift;
                        tempMaxScale = newMaxScale;
                    }

                    // The ratio is recomputed each time as the mean slope from the current best
                    // pair to every other pair with a different shift. For best (0, 1.00) with
                    // (50, 1.01) and (-50, 0.99), both slopes are 0.0002, so the ratio is 0.0002.
                    shiftScaleList.Add(new KeyValuePair<double, double>(newMaxShift, newMaxScale));
                    tempScaleShiftRatio = 0.0;
                    if (shiftScaleList.Count > 1)
                    {
                        int count = 0;
                        foreach (var ss in shiftScaleList)
                        {
                            if (tempMaxShift != ss.Key)
                            {
                                tempScaleShiftRatio += (tempMaxScale - ss.Value) / (tempMaxShift - ss.Key);
                                ++count;
                            }
                        }
                        tempScaleShiftRatio /= count;
                    }
                }

                OnSave1D(logFileName, shiftScales, shiftScales1);
            }

            maxCoeffs = tempMaxCoeffs;
            maxShift = tempMaxShift;
            maxScale = tempMaxScale;
            scaleShiftRatio = tempScaleShiftRatio;

            return shiftScaleList.Count > 2;
        }

        /// <summary>
        /// Scans shiftCount × scaleCount candidates in parallel, with the flat index ordered
        /// shift-major. The scale of each cell is tilted by (shift - zeroShift) × scaleShiftRatio.
        /// The best cell's coefficients come back with the correlation offset added to the constant
        /// term. Cells skipped after a stop keep correlation 0 and do not affect min or max.
        /// </summary>
        private void ScanShiftScale2(out double[] maxCoeffs, out double[,] corrMaximums, out double maxCorrShift, out double min, out double max, out double maxShift, out double maxScale, double[] coeffs, Peaks standardPeaks, Crystal crystal, double zeroShift, double shiftFrom, double shiftTo, int shiftCount, double zeroScale, double scaleFrom, double scaleTo, int scaleCount, double scaleShiftRatio)
        {
            maxCoeffs = new double[coeffs.Length];
            corrMaximums = new double[shiftCount, scaleCount];
            maxCorrShift = 0; min = double.MaxValue; max = double.MinValue;
            maxShift = 0; maxScale = 0;

            var tempMaxCoeffs = new double[coeffs.Length];
            var tempCorrMaximums = new double[shiftCount, scaleCount];
            var tempMaxCorrShift = 0.0; var tempMin = min; var tempMax = max;
            var tempMaxShift = 0.0; var tempMaxScale = 0.0;

            var sync = new object();

            var shiftStep = CoreUtility.ComputeStep(shiftFrom, shiftTo, shiftCount);
            var scaleStep = CoreUtility.ComputeStep(scaleFrom, scaleTo, scaleCount);
            Parallel.For(0, shiftCount * scaleCount, index =>
            {
                var shiftIndex = index / scaleCount;
                var shift = zeroShift + shiftFrom + shiftIndex * shiftStep;
                var scaleIndex = index % scaleCount;
                if (_needStop)
                {
                    return;
                }
                // The tilt lets a narrow scale band follow a ridge where the best scale changes
                // linearly with shift.
                var scale = zeroScale + scaleFrom + (shift - zeroShift) * scaleShiftRatio + scaleIndex * scaleStep;

                var newCoeffs = new double[coeffs.Length];
                Polynom.LinearTrans(newCoeffs, coeffs, coeffs.Length - 1, shift, scale);

                var curPeaks = new Peaks(crystal.Peaks.Length);

                CoreUtility.TransformPeaks(curPeaks.Coords, crystal.Peaks.Coords, newCoeffs, 0);

                // Pixel size comes from the base coefficients, so every cell correlates at the
                // same resolution: 0.3 of a pixel.
                double pixelSize = Utility.ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, coeffs);

                Correlate(out double corr, out double curCorrShift, standardPeaks, curPeaks, pixelSize * 0.3);

                // All shared results and the progress counter change only under this lock. With
                // equal correlations, whichever cell takes the lock first stays best, since the
                // comparison is strict.
                lock (sync)
                {
                    tempCorrMaximums[shiftIndex, scaleIndex] = corr;

                    if (tempMin > corr) tempMin = corr;

                    if (tempMax < corr)
                    {
                        tempMax = corr;
                        Array.Copy(newCoeffs, tempMaxCoeffs, newCoeffs.Length);
                        tempMaxCoeffs[0] += curCorrShift;
                        tempMaxCorrShift = curCorrShift;
                        tempMaxShift = shift;
                        tempMaxScale = scale;
                    }

                    CurCrystalProgessCompleted += CurCrystalProgessIncrement;
                }
            });

            maxCoeffs = tempMaxCoeffs;
            corrMaximums = tempCorrMaximums;
            maxCorrShift = tempMaxCorrShift;
            min = tempMin;
            max = tempMax;
            maxShift = tempMaxShift;
            maxScale = tempMaxScale;
        }

        /// <summary>
        /// Like ScanShiftScale2 without the tilt and without reporting the best shift and scale. It
        /// also correlates at a full pixel size and orders the flat index scale-major. The grid is
        /// still stored as [shift, scale].
        /// </summary>
        private void ScanShiftScale(out double[] maxCoeffs, out double[,] corrMaximums, out double maxCorrShift, out double min, out double max, double[] coeffs, Peaks standardPeaks, Crystal crystal, double zeroShift, double shiftFrom, double shiftTo, int shiftCount, double zeroScale, double scaleFrom, double scaleTo, int scaleCount)
        {
            maxCoeffs = new double[coeffs.Length];
            corrMaximums = new double[shiftCount, scaleCount];
            maxCorrShift = 0; min = double.MaxValue; max = double.MinValue;

            var tempMaxCoeffs = new double[coeffs.Length];
            var tempCorrMaximums = new double[shiftCount, scaleCount];
            var tempMaxCorrShift = 0.0; var tempMin = min; var tempMax = max;

            var sync = new object();

            var shiftStep = CoreUtility.ComputeStep(shiftFrom, shiftTo, shiftCount);
            var scaleStep = CoreUtility.ComputeStep(scaleFrom, scaleTo, scaleCount);
            Parallel.For(0, scaleCount * shiftCount, index =>
            {
                var scaleIndex = index / shiftCount;
                var scale = zeroScale + scaleFrom + scaleIndex * scaleStep;
                var curPeaks = new Peaks(crystal.Peaks.Length);
                var shiftIndex = index % shiftCount;
                if (_needStop)
                {
                    return;
                }
                var shift = zeroShift + shiftFrom + shiftIndex * shiftStep;

                double pixelSize = Utility.ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, coeffs);

                var newCoeffs = new double[coeffs.Length];
                Polynom.LinearTrans(newCoeffs, coeffs, coeffs.Length - 1, shift, scale);

                CoreUtility.TransformPeaks(curPeaks.Coords, crystal.Peaks.Coords, newCoeffs, 0);

                Correlate(out double corr, out double curCorrShift, standardPeaks, curPeaks, pixelSize);

                lock (sync)
                {
                    tempCorrMaximums[shiftIndex, scaleIndex] = corr;
                    if (corr < tempMin)
                    {
                        tempMin = corr;
                    }
                    if (corr > tempMax)
                    {
                        tempMax = corr;
                        Array.Copy(newCoeffs, tempMaxCoeffs, newCoeffs.Length);
                        tempMaxCoeffs[0] += curCorrShift;
                        tempMaxCorrShift = curCorrShift;
                    }

                    CurCrystalProgessCompleted += CurCrystalProgessIncrement;
                }
            });

            maxCoeffs = tempMaxCoeffs;
            corrMaximums = tempCorrMaximums;
            maxCorrShift = tempMaxCorrShift;
            min = tempMin;
            max = tempMax;
        }

        /// <summary>
        /// For each pair from the two ranges, copies the base coefficients and overwrites positions
        /// pow1 and pow2 with the sampled values. It then correlates the transformed peaks at half
        /// a pixel size. The best pair's coefficients come back with the correlation offset added
        /// to the constant term.
        /// </summary>
        private void Scan2CN(out double[] maxCoeffs, out double[,] corrMaximums, out double maxCorrShift, out double min, out double max, out double maxPow1, out double maxPow2, double[] coeffs, Peaks standardPeaks, Crystal crystal, int pow1, SymmetricCountedRange pow1Range, int pow2, SymmetricCountedRange pow2Range)
        {
            maxCoeffs = new double[coeffs.Length];
            corrMaximums = new double[pow1Range.Count, pow2Range.Count];
            maxCorrShift = 0; min = double.MaxValue; max = double.MinValue;
            maxPow1 = 0; maxPow2 = 0;

            var tempMaxCoeffs = new double[coeffs.Length];
            var tempCorrMaximums = new double[pow1Range.Count, pow2Range.Count];
            var tempMaxCorrShift = 0.0; var tempMin = double.MaxValue; var tempMax = double.MinValue;
            var tempMaxPow1 = 0.0; var tempMaxPow2 = 0.0;

            var curPow1Range = pow1Range.Copy();
            var curPow2Range = pow2Range.Copy();

            int zeroPow1Index = ComputeCenterIndex(pow1Range.Count);

            var sync = new object();

            Parallel.For(0, pow1Range.Count * pow2Range.Count, counter =>
            {
                var pow1Index = counter / pow2Range.Count;
                // Remaps the row index so each value is used once. With 32 samples the centre is
                // 15: indexes 0–15 map to 15–0, and 16–31, which go negative, keep their own
                // index.
                var pow1Index0 = (zeroPow1Index - pow1Index);
                if (pow1Index0 < 0) pow1Index0 = pow1Index;
                var curPeaks = new Peaks(crystal.Peaks.Length);
                var sampleCoeffs = coeffs.ToArray();
                var pow1Value = curPow1Range[pow1Index0];
                var pow2Index = counter % pow2Range.Count;
                if (_needStop)
                {
                    return;
                }
                var pow2Value = curPow2Range[pow2Index];

                sampleCoeffs[pow1] = pow1Value;
                sampleCoeffs[pow2] = pow2Value;

                CoreUtility.TransformPeaks(curPeaks.Coords, crystal.Peaks.Coords, sampleCoeffs, 0);

                var pixelSize = Utility.ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, coeffs);

                Correlate(out double corr, out double curCorrShift, standardPeaks, curPeaks, pixelSize * 0.5);

                lock (sync)
                {
                    // The grid row is the remapped index, so row k always holds the correlation
                    // for curPow1Range[k].
                    tempCorrMaximums[pow1Index0, pow2Index] = corr;

                    if (tempMin > corr) tempMin = corr;

                    if (tempMax < corr)
                    {
                        tempMax = corr;
                        Array.Copy(sampleCoeffs, tempMaxCoeffs, sampleCoeffs.Length);
                        tempMaxCoeffs[0] += curCorrShift;
                        tempMaxCorrShift = curCorrShift;
                        tempMaxPow1 = pow1Value;
                        tempMaxPow2 = pow2Value;
                    }

                    CurCrystalProgessCompleted += CurCrystalProgessIncrement;
                }
            });

            maxCoeffs = tempMaxCoeffs;
            corrMaximums = tempCorrMaximums;
            maxCorrShift = tempMaxCorrShift;
            min = tempMin;
            max = tempMax;
            maxPow1 = tempMaxPow1;
            maxPow2 = tempMaxPow2;
        }

        /// <summary>
        /// Correlates over 5000 offsets spaced correlationDelta apart and centred on 0. It returns
        /// the highest value and its offset, keeping the first maximum on ties. With delta 0.2 the
        /// half window is 2500·0.2 = 500, and index 2600 gives 520 - 500 = 20.
        /// </summary>
        private static void Correlate(out double maxValue, out double maxShift, Peaks standardPeaks, Peaks samplePeaks, double correlationDelta)
        {
            var minLen = 5000;
            var xCorrTestBufferCount = minLen;
            var xCorrArray = new double[xCorrTestBufferCount];
            var halfWindowLen = 0.5 * xCorrArray.Length * correlationDelta;
            CorrelationUtility.Correlate(xCorrArray, standardPeaks.Coords, samplePeaks.Coords, correlationDelta, halfWindowLen);
            maxValue = double.MinValue;
            maxShift = 0;
            for (int i = 0; i < xCorrArray.Length; i++)
            {
                var val = xCorrArray[i];
                if (maxValue < val)
                {
                    maxShift = (i * correlationDelta) - halfWindowLen;
                    maxValue = val;
                }
            }
        }

        #region IspCalibrationConstants

        internal static class IspCalibrationConstants
        {
            public const int Pow = 5;

            /// <summary>
            /// Used as the left shift of the starting fit window, in coordinate units.
            /// </summary>
            public const double GapPixels = -500;

            public const double SearchPeakMinSnr = 8;

            public const double SearchPeakMaxWidthScale = 0.03;
            
            public const int SearchRoughIncrement = 1;

            /// <summary>
            /// Five times the rough increment, because the precise range has one fifth of the rough
            /// range's samples (80 against 400).
            /// </summary>
            public const int SearchPrecisionIncrement = 5;

            public const int Search2DIncrement = 1;

            /// <summary>
            /// Eleven shifts visited by FirstIterationScan, starting at the centre index 5.
            /// </summary>
            public static readonly SymmetricCountedRange SearchPeakShiftRange = new SymmetricCountedRange(0, 500, 11);

            public static readonly SymmetricCountedRange SearchPeakScaleRoughRange = new SymmetricCountedRange(1, 0.25, 400);

            public static readonly SymmetricCountedRange SearchPeakScalePrecisionRange = new SymmetricCountedRange(1, 0.05, 80);

            /// <summary>
            /// 50 shift samples for the final grid; its width is used as a symmetric span around
            /// the best shift.
            /// </summary>
            public static readonly SymmetricCountedRange Search2DShiftRange = new SymmetricCountedRange(0, 400, 50);

            /// <summary>
            /// 50 scale samples around the best scale, before the ratio tilt is applied.
            /// </summary>
            public static readonly SymmetricCountedRange Search2DScaleRange = new SymmetricCountedRange(0, 0.0025, 50);
        }
        #endregion IspCalibrationConstants
    }
}
