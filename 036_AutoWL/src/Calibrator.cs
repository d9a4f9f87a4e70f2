/*
 * Calibrates each crystal's pixel-to-wavelength polynomial by correlating its measured peaks
 * against known element lines, walking each group in an order that lets already solved neighbours
 * bound the search for the next crystal. Calibrate drives CalibrateCrystalCollection, which for
 * each crystal either hands off to CalibratorIspHelper or runs ScanCrystal. ScanCrystal works in
 * steps: EstimateRange picks a wavelength window, InitScanerAndComputeMedian builds the shared
 * _scaner, ScanFirstIteration sweeps c3 and c2 with one-dimensional c1 scans, and
 * ScanSecondIteration refines around the best spline. _scaner, _curLogDirectory, _context.Settings
 * and _stopMode are shared fields rewritten per crystal, so the log folder and settings must be
 * set before that crystal's scans start. Stop methods set _stopMode and interrupt the current
 * scanner, and the loops read the mode to mark crystals canceled, while per-crystal state objects
 * and events report progress and outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;

namespace AutoWL
{
    public class Calibrator
    {
        /// <summary>
        /// Step and half count handed to ErrorComputer in the constructor; how they shape the error
        /// function is decided inside ErrorComputer.
        /// </summary>
        private const double ErrorStep = 0.1;
        private const int ErrorHalfCount = 10;
        private const double ErrorCoolMaximumNumPeaksPart = 0.2;

        /// <summary>
        /// Raised once per run, after every group has been processed and after the final
        /// UpdateResult.
        /// </summary>
        public event EventHandler CalibrationCompleted;

        private void OnCalibrationCompleted(EventArgs e)
        {
            var handler = CalibrationCompleted;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raised by ScanCrystal only when both passes finish without a stop request.
        /// </summary>
        public event EventHandler FinishDrawing;

        private void OnFinishDrawing(EventArgs e)
        {
            var handler = FinishDrawing;
            if (handler != null)
                handler(this, e);
        }

        public event UpdateResultEventHandler UpdateResult;

        protected virtual void OnUpdateResult(CalibrationResult result)
        {
            var handler = UpdateResult;
            if (handler != null)
                handler(result);
        }

        public event SaveChart1DEventHandler SaveChart1D;

        /// <summary>
        /// Every median and c1 chart in this class goes through this virtual method, which hands
        /// it to the SaveChart1D subscribers.
        /// </summary>
        public virtual void OnSaveChart1D(string fileName, double[] xArray, double[] yArray)
        {
            SaveChart1DEventHandler handler = SaveChart1D;
            if (handler != null)
            {
                handler(fileName, xArray, yArray);
            }
        }

        public event SaveChart2DEventHandler SaveChart2D;

        /// <summary>
        /// The 2D counterpart of OnSaveChart1D; SetCrystalResult calls it once per successful scan
        /// with the file name from _context.GetLog2DFileName.
        /// </summary>
        public virtual void OnSaveChart2D(string fileName, double[,] grid, double min, double max)
        {
            SaveChart2DEventHandler handler = SaveChart2D;
            if (handler != null)
            {
                handler(fileName, grid, min, max);
            }
        }

        public event CrystalProgressChangedEventHandler CrystalProgressChanged;

        /// <summary>
        /// The crystal's searching state is updated before listeners run, so a crystal in any other
        /// state throws InvalidOperationException and no handler is called.
        /// </summary>
        public virtual void OnCrystalProgressChanged(CrystalProgressChangedEventArgs e)
        {
            CrystalState_Progress(e.CrystalIndex, e.ProgressCompletedNormalized);

            var handler = CrystalProgressChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Set by OnBeginCalibrateCrystal and cleared only in OnFinishCalibration, so between
        /// crystals it still holds the last one started.
        /// </summary>
        public int? ComputingCrystal;

        /// <summary>
        /// Created only for FunctionDevice devices and null otherwise; the stop methods check for
        /// null before using it.
        /// </summary>
        private CalibratorIspHelper _ispHelper;
        private CalibrationContext _context;
        /// <summary>
        /// Replaced for each crystal and again whenever ScanFirstIteration widens the window; stop
        /// calls and GetCurrentScanStatus act on whichever instance is current at that moment.
        /// </summary>
        private BaseCorrelator _scaner;
        private ErrorComputer _errorComputer;
        /// <summary>
        /// Set per crystal before it is calibrated; median and c1 charts are written under this
        /// folder.
        /// </summary>
        private string _curLogDirectory;

        public CalibrationContext Context
        {
            get { return _context; }
        }

        public string CurLogDirectory
        {
            get { return _curLogDirectory; }
        }

        public StopMode? CurStopMode
        {
            get { return _stopMode; }
        }

        public bool IsIspDevice
        {
            // Decides, for every crystal, whether CalibrateCrystalCollection uses the ISP helper
            // or the built-in scan path.
            get { return _context.Device is FunctionDevice; }
        }

        public Calibrator(CalibrationContext context)
        {
            _context = context;
            _errorComputer = new ErrorComputer(ErrorStep, ErrorHalfCount);
            if (IsIspDevice)
            {
                // The helper receives this calibrator, so it shares the same context, stop mode
                // and state methods.
                _ispHelper = new CalibratorIspHelper(this);
            }
        }

        #region Cystal states

        /// <summary>
        /// Replaces any earlier state with a fresh searching state; CrystalState_Progress only
        /// works after a call like this.
        /// </summary>
        public void CrystalState_Start(int crystalIndex)
        {
            var crystalState = _context.Result.CrystalContextCollection[crystalIndex];
            crystalState.State = new SearchingAwCrystalState(crystalState);
        }

        /// <summary>
        /// completed is a progress fraction such as the one ScanFirstIteration computes; a crystal
        /// whose state is not searching, for example one already canceled, makes this throw.
        /// </summary>
        public void CrystalState_Progress(int crystalIndex, double completed)
        {
            AwCrystalStateContext aws = _context.Result.CrystalContextCollection[crystalIndex];
            SearchingAwCrystalState state = aws.State as SearchingAwCrystalState;
            if (state == null)
            {
                throw new InvalidOperationException();
            }
            state.Completed = completed;
        }

        /// <summary>
        /// Builds a success state from bare coefficients, passing null for the scan result and
        /// error function, unlike SetCrystalResult, which supplies both.
        /// </summary>
        public void CrystalState_Success(int crystalIndex, double[] coeffs)
        {
            AwCrystalStateContext crystalState = _context.Result.CrystalContextCollection[crystalIndex];

            Crystal crystal = _context.Crystals[crystalIndex];

            CrystalResult crystalResult = new CrystalResult(coeffs, crystal);

            crystalState.State = new SuccessAwCrystalState(crystalState, crystalResult, null, null);
        }

        public void CrystalState_NotFound(int crystalIndex)
        {
            AwCrystalStateContext crystalState = _context.Result.CrystalContextCollection[crystalIndex];
            crystalState.State = new CorrelationPeakIsNotFoundAwCrystalState(crystalState);
        }

        public void CrystalState_Cancel(int crystalIndex)
        {
            AwCrystalStateContext crystalState = _context.Result.CrystalContextCollection[crystalIndex];
            crystalState.State = new CanceledAwCrystalState(crystalState);
        }

        #endregion

        #region Stop

        public enum StopMode
        {
            ForAll,
            ForCrystal
        }

        private StopMode? _stopMode;

        /// <summary>
        /// ForAll is never cleared by ScanCrystal, so CalibrateCrystalCollection marks every
        /// remaining crystal canceled instead of starting it, until OnFinishCalibration resets the
        /// mode.
        /// </summary>
        public void StopForAll()
        {
            _stopMode = StopMode.ForAll;
            StopForCrystalInternal();
        }

        /// <summary>
        /// ScanCrystal clears ForCrystal after canceling the current crystal, so only that crystal
        /// is abandoned and the next one runs normally.
        /// </summary>
        public void StopForCrystal()
        {
            _stopMode = StopMode.ForCrystal;
            StopForCrystalInternal();
        }

        /// <summary>
        /// Sets the same mode as StopForCrystal, but the scanner receives Stop1D instead of
        /// StopAny.
        /// </summary>
        public void StopSearchingForCrystal()
        {
            _stopMode = StopMode.ForCrystal;
            StopSearchingForCrystalInternal();
        }

        private void StopForCrystalInternal()
        {
            // The field is copied to a local so a concurrent replacement of _scaner between the
            // null check and the call cannot leave a null reference.
            BaseCorrelator toStop = _scaner;
            if (toStop != null)
                toStop.StopAny();
            CalibratorIspHelper ispHelper = _ispHelper;
            if (ispHelper != null)
                ispHelper.Stop();
        }

        private void StopSearchingForCrystalInternal()
        {
            BaseCorrelator toStop = _scaner;
            if (toStop != null)
                toStop.Stop1D();
            CalibratorIspHelper ispHelper = _ispHelper;
            if (ispHelper != null)
                ispHelper.Stop();
        }


        #endregion

        #region Calibration methods

        private void OnBeginCalibrateCrystal(int crystalGlobalIndex)
        {
            // Set before UpdateResult is raised, so listeners already see which crystal is
            // starting.
            ComputingCrystal = crystalGlobalIndex;
            OnUpdateResult(_context.Result);
        }

        private void OnBeginCalibration()
        {
            OnUpdateResult(_context.Result);
        }

        private void OnFinishCalibration()
        {
            // Clearing the mode lets the next run start normally; without this a ForAll stop would
            // cancel every crystal of later runs.
            _stopMode = null;
            ComputingCrystal = null;
            OnUpdateResult(_context.Result);
            OnCalibrationCompleted(EventArgs.Empty);
        }

        /// <summary>
        /// Takes object so it can serve as a callback with an object argument. A
        /// non-CalibrationMode argument throws before the try block and reaches the caller, while
        /// any failure during calibration is only shown in a message box.
        /// </summary>
        public void Calibrate(object mode)
        {
            if (!(mode is CalibrationMode))
            {
                throw new InvalidCastException();
            }
            try
            {
                Calibrate((CalibrationMode)mode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        public void Calibrate(CalibrationMode mode)
        {
            OnBeginCalibration();
            try
            {
                // Results are reset for the chosen mode before any group runs; the state check in
                // CalibrateCrystalCollection then decides which crystals are started.
                _context.Result.UpdateBeforeCalibration(mode);
                // Groups run strictly one after another, each as a first-iteration pass with the
                // reordered crystal list.
                foreach (var group in _context.GroupsIndices)
                {
                    CalibrateCrystalCollection(group, true);
                }
            }
            finally
            {
                OnFinishCalibration();
            }
        }

        /// <summary>
        /// Rebuilds _scaner for the window min to max and charts its median over the full c1 range.
        /// Returns false when the median is null, but _scaner already holds the new instance by
        /// then.
        /// </summary>
        private bool InitScanerAndComputeMedian(int crystalGlobalIndex, double min, double max, string medianId)
        {
            Crystal crystal = _context.Crystals[crystalGlobalIndex];
            if (crystal.IsFromColibri())
            {
                // Colibri crystals correlate against their own line list. The last argument is
                // DeltaLambda times pixel size times the mean of the group's min and max backward
                // dispersion, e.g. 2 × 1 × (0.02 + 0.04) / 2 = 0.06.
                _scaner = new PeakCorrelator(_context.ElementLinesForColibri, crystal.Peaks, min, max,
                                             _context.Settings.DeltaLambda*_context.Device.PixelSize*
                                             (crystal.GroupInfo.MinBackwardLinearDispersion4Computing +
                                              crystal.GroupInfo.MaxBackwardLinearDispersion4Computing)/2);
            }
            else
            {
                _scaner = new PeakCorrelator(_context.ElementLines, crystal.Peaks, min, max,
                                             _context.Settings.DeltaLambda*_context.Device.PixelSize*
                                             (crystal.GroupInfo.MinBackwardLinearDispersion4Computing +
                                              crystal.GroupInfo.MaxBackwardLinearDispersion4Computing)/2);
            }

            // The median is computed with c2 and c3 both zero over the dispersion-derived c1
            // range.
            CountedRange medianC1Range = CreateMedianC1Range(crystal);
            var medianArray = _scaner.ComputeMedian(medianC1Range.From, medianC1Range.To, medianC1Range.Count,
                                                    0, 0);
            if (medianArray == null)
            {
                return false;
            }
            // The file name is median_ plus medianId, so the initial call from ScanFirstIteration
            // writes median_median_initial.jpg.
            OnSaveChart1D(Path.Combine(_curLogDirectory, string.Format("median_{0}.jpg", medianId)),
                          CoreUtility.ComputeXList(medianC1Range.From, medianC1Range.To, medianC1Range.Count),
                          medianArray);
            return true;
        }

        public ScanStatus GetCurrentScanStatus()
        {
            // Null until the first crystal has built a scanner; afterwards it reports on the most
            // recent instance.
            if (_scaner != null)
            {
                return _scaner.GetCurrentScanStatus();
            }
            return null;
        }

        /// <summary>
        /// Derives the wavelength window from the nearest valid results before and after the
        /// crystal in its group; touching neighbours give tight bounds and a starting spline, and
        /// distant ones only bound the window.
        /// </summary>
        private ScanEstimation EstimateRange(Crystal crystal)
        {
            ScanEstimation estimation = new ScanEstimation();
            CrystalResult beforeResult = _context.GetBeforeValidResultInGroupByGlobalIndex(crystal.GlobalIndex);
            CrystalResult afterResult = _context.GetAfterValidResultInGroupByGlobalIndex(crystal.GlobalIndex);
            bool isNeighbourBefore = beforeResult != null && crystal.IsNeighbours(beforeResult.Crystal);
            bool isNeighbourAfter = afterResult != null && crystal.IsNeighbours(afterResult.Crystal);
            // Each gap is converted to wavelength with that neighbour's own coefficients and is
            // computed only when the neighbour exists, so .Value is read only when a value is
            // present.
            double? gapBeforeInLambda =
                              beforeResult != null
                ? (double?)
                  ComputeGap4ComputingInWavelength(crystal.GroupInfo.Gap, beforeResult.Coeffs)
                : null;
            double? gapAfterInLambda =
                              afterResult != null
                ? (double?)
                  ComputeGap4ComputingInWavelength(crystal.GroupInfo.Gap, afterResult.Coeffs)
                : null;

            // A touching neighbour before puts the start just past its end plus the gap. With only
            // a touching neighbour after, the start lies 1.5 of its lengths further back, e.g.
            // MinLambda 300, gap 2, Length 40 gives 300 − 2 − 60 = 238.
            if (isNeighbourBefore)
            {
                estimation.Begin = beforeResult.MaxLambda + gapBeforeInLambda.Value;
            }
            else if (isNeighbourAfter)
            {
                estimation.Begin = afterResult.MinLambda - gapAfterInLambda.Value - 1.5 * afterResult.Length;
            }
            else if (beforeResult != null) //базируемся на результатах соседей, которые не удалось уточнить
            {
                estimation.Begin = beforeResult.MaxLambda + gapBeforeInLambda.Value;
            }
            else //просто начинаем сначала
            {
                estimation.Begin = crystal.GroupInfo.MinWavelength4Computing;
            }
            // The end mirrors the start: a touching neighbour after ends the window just short of
            // it. With only a touching neighbour before, the end lies 1.5 lengths past it, e.g.
            // MaxLambda 200, gap 2, Length 40 gives 262.
            if (isNeighbourAfter)
            {
                estimation.End = afterResult.MinLambda - gapAfterInLambda.Value;
            }
            else if (isNeighbourBefore)
            {
                estimation.End = beforeResult.MaxLambda + gapBeforeInLambda.Value + 1.5 * beforeResult.Length;
            }
            else if (afterResult != null) //базируемся на результатах соседей, которые не удалось уточнить
            {
                estimation.End = afterResult.MinLambda - gapAfterInLambda.Value;
            }
            else //просто заканчиваем в конце
            {
                // With no neighbour after, the window reaches at least one crystal span at maximum
                // dispersion past Begin, e.g. Begin 100, dispersion times pixel size 0.05 and 1000
                // pixels give 150 when the group maximum is lower.
                estimation.End = Math.Max(crystal.GroupInfo.MaxWavelength4Computing,
                                          estimation.Begin +
                                          crystal.GroupInfo.MaxBackwardLinearDispersion4Computing * Context.Device.PixelSize *
                                          crystal.GroupInfo.PixelsPerCrystal);
            }
            // Only a touching neighbour supplies starting coefficients; otherwise the spline area
            // stays null.
            if (isNeighbourBefore)
            {
                estimation.SplineScanArea = CopySplineInfo(beforeResult);
            }
            else if (isNeighbourAfter)
            {
                estimation.SplineScanArea = CopySplineInfo(afterResult);
            }
            else
            {
                estimation.SplineScanArea = null;
            }
            return estimation;
        }

        /// <summary>
        /// Takes index 1 as c1 and fills absent c2 or c3 with zero, so coeffs needs at least two
        /// entries. Every field is assigned, because the local starts unassigned, and both ratios
        /// start at zero.
        /// </summary>
        public FlexScanArea CopySplineInfo(CrystalResult from)
        {
            double[] coeffs = from.Coeffs;
            FlexScanArea to;
            to.C1C2Ratio = 0;
            to.C1C3Ratio = 0;
            to.C1 = coeffs[1];
            if (coeffs.Length > 2)
            {
                to.C2 = coeffs[2];
            }
            else
            {
                to.C2 = 0;
            }
            if (coeffs.Length > 3)
            {
                to.C3 = coeffs[3];
            }
            else
            {
                to.C3 = 0;
            }
            return to;
        }

        /// <summary>
        /// Resolves the group's crystals and builds either one reordered list or the unresolved
        /// runs. It calibrates them in list order, so each finished result is available to
        /// EstimateRange for the crystals after it.
        /// </summary>
        private void CalibrateCrystalCollection(int[] groupIndices, bool isFirstIteration)
        {
            Crystal[] group = new Crystal[groupIndices.Length];
            for (int j = 0; j < group.Length; j++)
            {
                group[j] = _context.Crystals[groupIndices[j]];
            }

            List<List<Crystal>> groups = null;
            if (isFirstIteration)
            {
                //сортируем кристалы относительно стартового
                Crystal[] reorderedGroup = Utility.ReorderCrystalGroupForCalibration(group);
                // The first pass wraps the whole reordered group in a single list, so it is walked
                // start to end in one go.
                groups = new List<List<Crystal>>();
                groups.Add(new List<Crystal>(reorderedGroup));
            }
            else
            {
                // Later passes calibrate only the runs of unresolved crystals that border a valid
                // result.
                groups = GetNotresolvedGroups(group);
            }

            foreach (var gr in groups)
            {
                foreach (var idx in gr)
                {
                    // Settings live on the shared context and are replaced per crystal, so every
                    // scan for this crystal reads the Colibri or standard set chosen here.
                    if (idx.IsFromColibri())
                    {
                        _context.Settings = AutoWLConstants.ColibriCalibrationSettings;
                    }
                    else
                    {
                        _context.Settings = AutoWLConstants.CalibrationSettings;
                    }
                    AwCrystalStateContext crystalState = _context.Result.CrystalContextCollection[idx.GlobalIndex];
                    // Under a ForAll stop each remaining crystal is marked canceled rather than
                    // left unstarted, so the result shows why it has no calibration.
                    if (_stopMode == StopMode.ForAll)
                    {
                        crystalState.State = new CanceledAwCrystalState(crystalState);
                        continue;
                    }
                    // Only unstarted crystals run; crystals already resolved, failed or canceled
                    // are skipped, including on repeat passes.
                    if (!(crystalState.State is UnstartedAwCrystalState))
                    {
                        continue;
                    }

                    // Must be set before calibrating, because both the ISP and built-in paths
                    // chart into the current log directory.
                    _curLogDirectory = PrepareAndGetCrystalDir(idx.GlobalIndex);
                    if (IsIspDevice)
                    {
                        _ispHelper.CalibrateCrystal(idx.GlobalIndex, false);
                    }
                    else
                    {
                        CalibrateCrystal(idx.GlobalIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Splits the group into runs of consecutive crystals without a valid result. A run stays
        /// in order when the before lookup for its first crystal finds a result, is reversed when
        /// only the after lookup does, and is dropped when neither does. For example, a run [0, 1]
        /// with only an after result becomes [1, 0].
        /// </summary>
        private List<List<Crystal>> GetNotresolvedGroups(Crystal[] group)
        {
            List<List<Crystal>> groups = new List<List<Crystal>>();
            int idx;
            List<Crystal> tempLineList = null;
            CrystalResult beforeResult = null;
            CrystalResult afterResult = null;
            for (int i = 0; i < group.Length; i++)
            {
                Crystal cr = group[i];
                int gIdx = cr.GlobalIndex;
                idx = gIdx;
                if (!_context.Result.IsValid(idx))
                {
                    // Neighbour lookups use the first crystal of the run only; later members reuse
                    // them.
                    if (tempLineList == null)
                    {
                        tempLineList = new List<Crystal>();
                        beforeResult = _context.GetBeforeValidResultInGroupByGlobalIndex(idx);
                        afterResult = _context.GetAfterValidResultInGroupByGlobalIndex(idx);
                    }
                    tempLineList.Add(cr);
                    // A run that reaches the group's last crystal is closed here, since no valid
                    // crystal follows to close it.
                    if (cr.IsLastInGroup())
                    {
                        if (beforeResult != null)
                        {
                            groups.Add(tempLineList);
                        }
                        else
                        {
                            if (afterResult != null)
                            {
                                // Reversing makes the run begin next to the valid result that
                                // follows it.
                                tempLineList.Reverse();
                                groups.Add(tempLineList);
                            }
                        }
                        tempLineList = null;
                        beforeResult = null;
                        afterResult = null;
                    }
                }
                else
                {
                    // A valid crystal ends any open run, applying the same keep, reverse or drop
                    // rule as the last-in-group branch.
                    if (tempLineList != null)
                    {
                        if (beforeResult != null)
                        {
                            groups.Add(tempLineList);
                        }
                        else
                        {
                            if (afterResult != null)
                            {
                                tempLineList.Reverse();
                                groups.Add(tempLineList);
                            }
                        }
                        tempLineList = null;
                        beforeResult = null;
                        afterResult = null;
                    }
                }
            }
            return groups;
        }

        /// <summary>
        /// A null scan result means ScanCrystal has already set the crystal to canceled or not
        /// found, so no result is stored.
        /// </summary>
        private void CalibrateCrystal(int crystalGlobalIndex)
        {
            OnBeginCalibrateCrystal(crystalGlobalIndex);
            ScanResult2D scanResult = ScanCrystal(crystalGlobalIndex);
            if (scanResult != null)
            {
                SetCrystalResult(crystalGlobalIndex, scanResult);
            }
        }

        #region Merge with colibri crystals

        /// <summary>
        /// Builds one crystal with the first crystal's group, indices and start pixel and the peaks
        /// of both crystals, each peak shifted by its crystal's offset.
        /// </summary>
        public static Crystal MergeCrystals(Crystal firstCrystal, Crystal secondCrystal,
                                            double firstCrystalShift, double secondCrystalShift, double bothPointThresholdPixels)
        {
            var coordList = new List<double>();
            var valueList = new List<double>();
            var devList = new List<double>();
            var widthList = new List<double>();
            var avgWidthList = new List<double>();
            var l4 = new List<double>();
            var l5 = new List<double>();
            var l6 = new List<double>();
            var flagsList = new List<CrystalPeakFlags>();
            //идет впереди
            for (int i = 0; i < firstCrystal.Peaks.Length; ++i)
            {
                // The first crystal's peaks are copied in their existing order; the insertion
                // below keeps the list ascending only if these coordinates are ascending.
                coordList.Add(firstCrystal.Peaks.Coords[i] + firstCrystalShift);
                valueList.Add(firstCrystal.Peaks.Values[i]);
                devList.Add(firstCrystal.Peaks.Deviations[i]);
                widthList.Add(firstCrystal.Peaks.Widths[i]);
                flagsList.Add(firstCrystal.Peaks.Flags[i]);
                avgWidthList.Add(firstCrystal.Peaks.AverageCrystalPeakWidths[i]);
                l4.Add(firstCrystal.Peaks.LeftDiodes[i]);
                l5.Add(firstCrystal.Peaks.RightDiodes[i]);
                l6.Add(firstCrystal.Peaks.TopDiodes[i]);
            }

            for (int i = 0; i < secondCrystal.Peaks.Length; ++i)
            {
                // Each second-crystal peak goes before the first coordinate at or above it, or at
                // the end when none is, e.g. existing 10 and 20 with a new 15 give 10, 15, 20.
                // Equal coordinates land before the existing peak.
                int insertIndex = coordList.FindIndex(x => x >= (secondCrystal.Peaks.Coords[i] + secondCrystalShift));
                if (insertIndex < 0)
                {
                    insertIndex = coordList.Count;
                }
                coordList.Insert(insertIndex, secondCrystal.Peaks.Coords[i] + secondCrystalShift);
                valueList.Insert(insertIndex, secondCrystal.Peaks.Values[i]);
                devList.Insert(insertIndex, secondCrystal.Peaks.Deviations[i]);
                widthList.Insert(insertIndex, secondCrystal.Peaks.Widths[i]);
                flagsList.Insert(insertIndex, secondCrystal.Peaks.Flags[i] | CrystalPeakFlags.ColibriLine);
                avgWidthList.Insert(insertIndex, secondCrystal.Peaks.AverageCrystalPeakWidths[i]);
                l4.Insert(insertIndex, secondCrystal.Peaks.LeftDiodes[i]);
                l5.Insert(insertIndex, secondCrystal.Peaks.RightDiodes[i]);
                l6.Insert(insertIndex, secondCrystal.Peaks.TopDiodes[i]);
            }

            // The merged CrystalPeaks is built from coordinates, values, deviations, widths and
            // flags.
            var peaks = new CrystalPeaks(coordList.ToArray(),
                                         valueList.ToArray(),
                                         devList.ToArray(),
                                         widthList.ToArray(),
                                         flagsList.ToArray());
            var newCrystal = new Crystal(firstCrystal.GroupIndex,
                                         firstCrystal.GroupInfo,
                                         peaks,
                                         firstCrystal.GlobalIndex,
                                         firstCrystal.LocalIndex,
                                         firstCrystal.StartPixel);
            return newCrystal;
        }

        #endregion

        /// <summary>
        /// Runs both passes under explicit states: searching during the first pass and
        /// identification during the second. Every exit sets a final state, except a successful
        /// return, which leaves the state to SetCrystalResult.
        /// </summary>
        private ScanResult2D ScanCrystal(int crystalGlobalIndex)
        {
            Crystal crystal = _context.Crystals[crystalGlobalIndex];

            AwCrystalStateContext crystalStateContext = _context.Result.CrystalContextCollection[crystalGlobalIndex];
            crystalStateContext.State = new SearchingAwCrystalState(crystalStateContext);

            var newC2c3 = ScanFirstIteration(crystalGlobalIndex);

            // Checked before the null test, so a stopped crystal is recorded as canceled, not as
            // not found. ForCrystal is consumed here so the next crystal runs, while ForAll stays
            // set for the collection loop.
            if (_stopMode != null)
            {
                if (_stopMode == StopMode.ForCrystal)
                {
                    _stopMode = null;
                }
                crystalStateContext.State = new CanceledAwCrystalState(crystalStateContext);
                return null;
            }
            if (newC2c3 == null)
            {
                crystalStateContext.State = new CorrelationPeakIsNotFoundAwCrystalState(crystalStateContext);
                return null;
            }

            // The state changes before the second pass so progress listeners see the crystal has
            // moved on from the c2 and c3 search.
            crystalStateContext.State = new IdentificationAwCrystalState(crystalStateContext);
            ScanResult2D scanResult = ScanSecondIteration(newC2c3.Value);

            if (_stopMode != null)
            {
                if (_stopMode == StopMode.ForCrystal)
                {
                    _stopMode = null;
                }
                crystalStateContext.State = new CanceledAwCrystalState(crystalStateContext);
                return null;
            }

            // Without a stop, the second pass must yield a result; a null here throws instead of
            // producing a state.
            if (scanResult == null)
            {
                throw new InvalidOperationException();
            }
            OnFinishDrawing(EventArgs.Empty);
            return scanResult;
        }

        private void SetCrystalResult(int crystalGlobalIndex, ScanResult2D scanResult)
        {
            Crystal crystal = _context.Crystals[crystalGlobalIndex];
            AwCrystalStateContext crystalState = _context.Result.CrystalContextCollection[crystalGlobalIndex];

            // The crystal result takes the scan's best spline as its coefficients.
            CrystalResult crystalResult = new CrystalResult(scanResult.MaximumSpline, crystal);

            #region errorfunction

            // Peak coordinates are transformed to wavelength with the found coefficients, then
            // compared with the element lines; the pixel size comes from the crystal result.
            ErrorFunction errorFunction = _errorComputer.ComputeErrorFunction(_context.ElementLines,
                                                                              new CrystalPeaks(
                                                                                  CoreUtility.TransformPeaks(
                                                                                      crystalResult.Crystal.Peaks.Coords,
                                                                                      crystalResult.Coeffs, 0),
                                                                                  crystalResult.Crystal.Peaks.Values,
                                                                                  crystalResult.Crystal.Peaks.Flags),
                                                                              crystalResult.PixelSize);

            double sum = 0;

            foreach (double v in errorFunction.Left.Values)
            {
                sum += v;
            }
            foreach (double v in errorFunction.Right.Values)
            {
                sum += v;
            }

            #endregion

            // Success versus bad result depends only on the 2D scan maximum against
            // First1DIterationPeakFactor; the error function is stored in either case.
            if (scanResult.MaximumValue > _context.Settings.First1DIterationPeakFactor)
            {
                crystalState.State = new SuccessAwCrystalState(crystalState, crystalResult, scanResult, errorFunction);
            }
            else
            {
                crystalState.State = new BadResultAwCrystalState(crystalState, crystalResult, scanResult,
                                                                 errorFunction);
            }
            _context.Result.ErrorFunctions[crystal.GlobalIndex] = errorFunction;
            OnSaveChart2D(_context.GetLog2DFileName(crystal.GlobalIndex), scanResult.Maximums, scanResult.MinimumValue,
                          scanResult.MaximumValue);
        }

        #endregion

        #region Calculation methods

        /// <summary>
        /// c1 spans pixel size times the minimum to pixel size times the maximum backward
        /// dispersion, with the point count from CoreUtility.ComputeNumberOfCounts at spacing
        /// First1DIterationDeltaC1.
        /// </summary>
        private CountedRange CreateRoughC1Range(Crystal crystal, double c2)
        {
            CountedRange range = new CountedRange();
            double delta = _context.Device.PixelSize;
            range.From = delta*crystal.GroupInfo.MinBackwardLinearDispersion4Computing;
            range.To = delta*crystal.GroupInfo.MaxBackwardLinearDispersion4Computing;
            range.Count = CoreUtility.ComputeNumberOfCounts(range.From, range.To,
                                                            _context.Settings.First1DIterationDeltaC1);
            return range;
        }

        /// <summary>
        /// Same bounds and count as the rough c1 range; used only for the median chart.
        /// </summary>
        private CountedRange CreateMedianC1Range(Crystal crystal)
        {
            CountedRange range = new CountedRange();
            double delta = _context.Device.PixelSize;
            range.From = delta*crystal.GroupInfo.MinBackwardLinearDispersion4Computing;
            range.To = delta*crystal.GroupInfo.MaxBackwardLinearDispersion4Computing;
            range.Count = CoreUtility.ComputeNumberOfCounts(range.From, range.To,
                                                            _context.Settings.First1DIterationDeltaC1);
            return range;
        }

        /// <summary>
        /// A window centred on roughC1 at the same spacing, e.g. roughC1 0.03 and width 0.004 give
        /// 0.028 to 0.032.
        /// </summary>
        private CountedRange CreateC1Range(double roughC1, double c1Width)
        {
            CountedRange range = new CountedRange();
            range.From = roughC1 - c1Width/2;
            range.To = roughC1 + c1Width/2;
            range.Count = CoreUtility.ComputeNumberOfCounts(range.From, range.To,
                                                            _context.Settings.First1DIterationDeltaC1);
            return range;
        }

        /// <summary>
        /// Runs one c1 scan at fixed c2 and c3 and charts it. A null result returns null with no
        /// chart written; otherwise the file is id_peak.jpg or id_nopeak.jpg.
        /// </summary>
        private ScanResult1D ScanC1(double roughC1, CountedRange c1Range, double c2, double c3, string id)
        {
            ScanResult1D result = _scaner.ScanC1(_context.Settings.First1DIterationPeakFactor, roughC1, c1Range.From,
                                                 c1Range.To, c1Range.Count,
                                                 c2, c3);
            if (result == null)
            {
                return null;
            }
            string chartFileName = string.Format(result.HasPeak ? "{0}_peak.jpg" : "{0}_nopeak.jpg", id);
            OnSaveChart1D(Path.Combine(_curLogDirectory, chartFileName),
                          CoreUtility.ComputeXList(c1Range.From, c1Range.To, c1Range.Count),
                          result.Maximums);
            return result;
        }

        /// <summary>
        /// Linear prediction of c1 after c2 shifts by dc2, e.g. c1 0.03, dc2 0.00001 and ratio −512
        /// give 0.02488.
        /// </summary>
        private static double GetRoughC1(double c1, double dc2, double c1c2Ratio)
        {
            return c1 + dc2*c1c2Ratio;
        }

        /// <summary>
        /// Solves length = c1·N + c2·N² + c3·N³ for c1 with x1 at 0 and x2 at N, so N pixels span
        /// the given length. For example, N 100, length 50, c2 0.001 and c3 0 give (50 − 10) / 100
        /// = 0.4; N must be nonzero.
        /// </summary>
        private static double ComputeRoughC1(double c2, double c3, double pixelsNumber, double length)
        {
            double x1 = 0;
            double x2 = x1 + pixelsNumber;
            double c1 = (length - (c2*(x2*x2 - x1*x1)) - (c3*(x2*x2*x2 - x1*x1*x1)))/(x2 - x1);
            return c1;
        }

        /// <summary>
        /// Measures the span the current spline covers over pixels 0 to N and returns the c1 that
        /// keeps that span after c2 is replaced, with c3 unchanged.
        /// </summary>
        private static double ComputeRoughC1ByC2(double newC2, double pixelsNumber, double c1, double c2, double c3)
        {
            double length = CoreUtility.Transform(pixelsNumber, new Spline3(0, c1, c2, c3)) -
                            CoreUtility.Transform(0, new Spline3(0, c1, c2, c3));
            double rc1 = ComputeRoughC1(newC2, c3, pixelsNumber, length);
            return rc1;
        }

        /// <summary>
        /// Same as ComputeRoughC1ByC2 but replaces c3 and keeps c2, so the span stays fixed while
        /// the cubic term changes.
        /// </summary>
        private static double ComputeRoughC1ByC3(double newC3, double pixelsNumber, double c1, double c2, double c3)
        {
            double length = CoreUtility.Transform(pixelsNumber, new Spline3(0, c1, c2, c3)) -
                            CoreUtility.Transform(0, new Spline3(0, c1, c2, c3));
            double rc1 = ComputeRoughC1(c2, newC3, pixelsNumber, length);
            return rc1;
        }

        /// <summary>
        /// Finite-difference slope of c1 against c2 at a fixed span. From ComputeRoughC1 the exact
        /// slope is −N, so up to rounding a 512-pixel crystal gives −512.
        /// </summary>
        private static double ComputeRoughC1C2Ratio(double pixelsNumber, double c1, double c2, double c3)
        {
            double x1 = c2 + 0;
            double x2 = c2 + 0.000000001;

            double rc11 = ComputeRoughC1ByC2(x1, pixelsNumber, c1, c2, c3);
            double rc12 = ComputeRoughC1ByC2(x2, pixelsNumber, c1, c2, c3);
            double result = (rc12 - rc11)/(x2 - x1);
            return result;
        }

        /// <summary>
        /// The slope against c3 is −N² up to rounding; the step is much smaller than for c2 because
        /// c3 is multiplied by N³.
        /// </summary>
        private static double ComputeRoughC1C3Ratio(double pixelsNumber, double c1, double c2, double c3)
        {
            double x1 = c3 + 0;
            double x2 = c3 + 0.000000000001;

            double rc11 = ComputeRoughC1ByC3(x1, pixelsNumber, c1, c2, c3);
            double rc12 = ComputeRoughC1ByC3(x2, pixelsNumber, c1, c2, c3);
            double result = (rc12 - rc11)/(x2 - x1);
            return result;
        }

        /// <summary>
        /// Returns the centre first, then pairs stepping outward. For example, c2 0, half width 1
        /// and half count 2 give dc2 0.5 and [0, −0.5, 0.5, −1, 1]; half count 0 divides by zero
        /// and yields only the centre.
        /// </summary>
        private double[] CreateCoeffArray(double c2, double c2HalfWidth, int c2HalfCount)
        {
            double[] c2s = new double[1 + 2*c2HalfCount];

            double dc2 = c2HalfWidth/c2HalfCount;

            int counter = 0;

            c2s[counter++] = c2;

            for (int i = 0; i < c2HalfCount; i++)
            {
                c2s[counter++] = c2 - dc2*(i + 1);
                c2s[counter++] = c2 + dc2*(i + 1);
            }

            return c2s;
        }

        /// <summary>
        /// First pass: sweeps every c3 and, inside it, every c2 from the configured grids, running
        /// a c1 scan at each pair. It keeps the spline with the highest peak, narrows the c1 window
        /// once a peak is known and widens the wavelength window around it. Returns null when the
        /// median fails or no pair has a peak.
        /// </summary>
        private FlexScanArea? ScanFirstIteration(int crystalGlobalIndex)
        {
            bool gotPeakAfterFirst = false;

            double maxValueOfPeak = double.MinValue;
            Spline3? maximumSplineOfPeak = null;

            Crystal crystal = _context.Crystals[crystalGlobalIndex];
            CrystalGroupInfo groupInfo = crystal.GroupInfo;

            int peaksNumber = 0;

            double roughC2 = _context.Settings.First1DIterationRoughC2;

            double[] c2s = CreateCoeffArray(roughC2, _context.Settings.First1DIterationHalfWidthC2,
                                            _context.Settings.First1DIterationHalfCountC2);
            double[] c3s = CreateCoeffArray(0, _context.Settings.First1DIterationHalfWidthC3,
                                            _context.Settings.First1DIterationHalfCountC3);
            double roughC1;

            // The window and starting spline come from neighbours; a failed median ends the
            // crystal as not found in ScanCrystal.
            ScanEstimation estimation = EstimateRange(crystal);
            if (!InitScanerAndComputeMedian(crystalGlobalIndex, estimation.Begin, estimation.End, "median_initial"))
            {
                return null;
            }
            for (int i3 = 0; i3 < c3s.Length; i3++)
            {
                double c3 = c3s[i3];
                object lockObj = new object();

                for (int i2 = 0; i2 < c2s.Length; i2++)
                {
                    double c2 = c2s[i2];

                    if (maximumSplineOfPeak == null)
                    {
                        // Until some peak is found, every scan covers the full dispersion range,
                        // starting from its median.
                        estimation.C1Range = CreateRoughC1Range(crystal, c2);
                        roughC1 = estimation.C1Range.GetMedian();
                    }
                    else
                    {
                        // Once a best spline exists, c1 is predicted to keep that spline's span
                        // for the new c2, and the scan narrows to First1DIterationPrecisionC1Width
                        // around that prediction.
                        roughC1 = ComputeRoughC1ByC2(c2, crystal.GroupInfo.PixelsPerCrystal, maximumSplineOfPeak.Value.C1,
                                                     maximumSplineOfPeak.Value.C2, maximumSplineOfPeak.Value.C3);
                        if (!gotPeakAfterFirst)
                        {
                            estimation.C1Range = CreateRoughC1Range(crystal, c2);
                        }
                        else
                        {
                            estimation.C1Range = CreateC1Range(roughC1,
                                                               _context.Settings.First1DIterationPrecisionC1Width);
                        }
                    }

                    ScanResult1D result = null;

                    // Chart ids come from the c2 index only, e.g. 0007, so each c3 value writes
                    // under the same names.
                    result = ScanC1(roughC1, estimation.C1Range, c2, c3, string.Format("{0:D4}", i2));

                    if (result != null && result.HasPeak)
                    {
                        // The best spline is replaced only by a strictly higher maximum, so ties
                        // keep the earlier pair.
                        if (maxValueOfPeak < result.MaximumValue)
                        {
                            maxValueOfPeak = result.MaximumValue;
                            maximumSplineOfPeak = result.MaximumSpline;
                        }
                        gotPeakAfterFirst = true;
                        peaksNumber++;
                        bool isDirty = false;

                        //expand the range

                        if (estimation.Begin == groupInfo.MinWavelength4Computing)
                        {
                            // Runs only while the window still starts at the group minimum, i.e.
                            // no neighbour fixed it; the start moves to half a crystal length
                            // before the found minimum, never below the group minimum.
                            CrystalResult forCheck = new CrystalResult(result.MaximumSpline, crystal);
                            double newBegin = Math.Max(groupInfo.MinWavelength4Computing,
                                                       forCheck.MinLambda - forCheck.Length*0.5);
                            if (newBegin != estimation.Begin)
                            {
                                estimation.Begin = newBegin;
                                isDirty = true;
                            }
                        }

                        if (estimation.End == groupInfo.MaxWavelength4Computing)
                        {
                            // When the end is still at the group maximum, it moves to half a
                            // crystal length past the found maximum wavelength.
                            CrystalResult forCheck = new CrystalResult(result.MaximumSpline, crystal);
                            double newEnd = Math.Max(groupInfo.MinWavelength4Computing,
                                                     forCheck.MaxLambda + forCheck.Length*0.5);
                            if (newEnd != estimation.End)
                            {
                                estimation.End = newEnd;
                                isDirty = true;
                            }
                        }

                        if (isDirty)
                        {
                            // A changed window rebuilds the scanner and median, so the remaining
                            // c2 steps correlate over the new bounds.
                            lock (lockObj)
                            {
                                InitScanerAndComputeMedian(crystalGlobalIndex, estimation.Begin, estimation.End,
                                                           string.Format("median_{0:D4}", i2));
                            }
                        }
                    }

                    // The cast throws if the state is no longer searching. Progress counts
                    // finished pairs: with 3 c3 values and 5 c2 values, i3 1 and i2 2 give (5 + 2
                    // + 1) / 15 ≈ 0.53, reaching exactly 1 after the last pair.
                    var state =
                        (SearchingAwCrystalState)
                        _context.Result.CrystalContextCollection[crystalGlobalIndex].State;
                    state.Completed = ((double) (i3*c2s.Length + i2 + 1)/(double) (c2s.Length*c3s.Length));
                }
            }

            FlexScanArea? newC2C3 = null;
            if (maximumSplineOfPeak != null)
            {
                Spline3 maxSpline = maximumSplineOfPeak.Value;
                // The best spline's coefficients and its c1 slopes against c2 and c3 become the
                // centre of the second pass.
                newC2C3 = new FlexScanArea(maxSpline.C1, maxSpline.C2, maxSpline.C3,
                                           ComputeRoughC1C2Ratio(crystal.GroupInfo.PixelsPerCrystal,
                                                                 maxSpline.C1, maxSpline.C2,
                                                                 maxSpline.C3),
                                           ComputeRoughC1C3Ratio(crystal.GroupInfo.PixelsPerCrystal,
                                                                 maxSpline.C1, maxSpline.C2,
                                                                 maxSpline.C3));
            }
            return newC2C3;
        }

        private ScanResult2D ScanSecondIteration(FlexScanArea scanArea)
        {
            // The c2 window is centred on the first-pass c2 with the configured width; the c1 and
            // c3 settings go straight to the scanner, which uses the slopes in scanArea.
            ScanResult2D scanResult = _scaner.ScanIteration2(
                scanArea,
                _context.Settings.SecondIterationC1Width,
                _context.Settings.SecondIterationC1NumPow2,
                scanArea.C2 - _context.Settings.SecondIterationC2Width/2,
                scanArea.C2 + _context.Settings.SecondIterationC2Width/2,
                _context.Settings.SecondIterationC2NumPow2,
                _context.Settings.SecondIterationC3HalfWidth,
                _context.Settings.SecondIterationC3Count);
            return scanResult;
        }

        private double SpecifyC0(Crystal crystal, Spline3 spline)
        {
            return spline.C0;
        }

        /// <summary>
        /// Returns the full path of crystal_ plus the four-digit index under the log directory,
        /// e.g. crystal_0007, creating the folder when absent and reusing it otherwise.
        /// </summary>
        private string PrepareAndGetCrystalDir(int crystalIndex)
        {
            DirectoryInfo di;
            string crystalDir = string.Format("crystal_{0:D4}", crystalIndex);
            crystalDir = Path.Combine(_context.LogDirectory, crystalDir);
            if (!Directory.Exists(crystalDir))
            {
                di = Directory.CreateDirectory(crystalDir);
            }
            else
            {
                di = new DirectoryInfo(crystalDir);
            }
            return di.FullName;
        }

        private static double ComputeGap4ComputingInWavelength(double gapInPixels, double[] coeffs)
        {
            // Wavelength covered from pixel 0 to gapInPixels − 50 under the given coefficients;
            // EstimateRange uses it as the gap between neighbouring crystals.
            return CoreUtility.Transform(gapInPixels - 50, coeffs) - CoreUtility.Transform(0, coeffs);
        }
        #endregion
    }
}
