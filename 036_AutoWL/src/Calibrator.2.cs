/*
 * Drives automatic wavelength calibration of detector crystals: for each crystal it searches for
 * coefficients C1, C2 and C3 that map the pixel positions of the crystal's peaks onto element
 * lines, and it records a state for each crystal in the shared CalibrationContext. Calibrate walks
 * the context's index groups and picks settings for each crystal. It then prepares a log folder
 * and either hands the crystal to CalibratorIspHelper or runs a two-stage search here. The first
 * stage is a grid over C3 and C2 with a 1D scan over C1, and the second is a 2D scan around the
 * best spline found. The wavelength window for the search comes from calibrated neighbours in the
 * same group and is narrowed once a peak appears. Stop requests set a stop mode that the scan
 * reads after each stage, and progress, charts and results go out through events.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using Atom.Math;
using AutoWL.Core;

namespace AutoWL
{
    public class Calibrator
    {
        #region Constants

        /// <summary>
        /// Step and half count handed to the ErrorComputer built in the constructor.
        /// </summary>
        private const double ErrorStep = 0.1;
        private const int ErrorHalfCount = 10;

        private const double ErrorCoolMaximumNumPeaksPart = 0.2;

        #endregion

        #region Events

        /// <summary>
        /// Raised last by OnFinishCalibration, after the final UpdateResult, also when the object
        /// overload of Calibrate has caught an exception.
        /// </summary>
        public event EventHandler CalibrationCompleted;

        private void OnCalibrationCompleted(EventArgs e)
        {
            // The delegate is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot leave a null to invoke; the other raisers follow
            // the same pattern.
            EventHandler handler = CalibrationCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler FinishDrawing;

        private void OnFinishDrawing(EventArgs e)
        {
            EventHandler handler = FinishDrawing;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event UpdateResultEventHandler UpdateResult;

        protected virtual void OnUpdateResult(CalibrationResult result)
        {
            UpdateResultEventHandler handler = UpdateResult;
            if (handler != null)
            {
                handler(result);
            }
        }

        public event SaveChart1DEventHandler SaveChart1D;

        public virtual void OnSaveChart1D(string fileName, double[] xArray, double[] yArray)
        {
            SaveChart1DEventHandler handler = SaveChart1D;
            if (handler != null)
            {
                handler(fileName, xArray, yArray);
            }
        }

        public event SaveChart2DEventHandler SaveChart2D;

        public virtual void OnSaveChart2D(string fileName, double[,] grid, double min, double max)
        {
            SaveChart2DEventHandler handler = SaveChart2D;
            if (handler != null)
            {
                handler(fileName, grid, min, max);
            }
        }

        public event CrystalProgressChangedEventHandler CrystalProgressChanged;

        public virtual void OnCrystalProgressChanged(CrystalProgressChangedEventArgs e)
        {
            // The crystal's searching state is updated before listeners run; if that crystal is in
            // any other state, CrystalState_Progress throws and the event is not raised.
            CrystalState_Progress(e.CrystalIndex, e.ProgressCompletedNormalized);
            CrystalProgressChangedEventHandler handler = CrystalProgressChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Kind of stop requested: ForAll cancels the current crystal and every crystal reached
        /// afterwards, while ForCrystal cancels the crystal being scanned and is cleared once
        /// ScanCrystal has acted on it.
        /// </summary>
        public enum StopMode
        {
            ForAll,
            ForCrystal,
        }

        #region Private Fields

        /// <summary>
        /// Created only when the device is a FunctionDevice and null otherwise, which the stop
        /// methods check for.
        /// </summary>
        private CalibratorIspHelper _ispHelper;
        private CalibrationContext _context;
        /// <summary>
        /// Replaced by a new PeakCorrelator each time InitScanerAndComputeMedian runs, so stop
        /// requests and GetCurrentScanStatus act on the most recently built one.
        /// </summary>
        private BaseCorrelator _scaner;
        private ErrorComputer _errorComputer;

        /// <summary>
        /// Full path of the current crystal's log folder, set before each crystal is calibrated and
        /// used as the base for the 1D chart file names.
        /// </summary>
        private string _curLogDirectory;
        /// <summary>
        /// Null means no stop is pending; the public stop methods set it, and
        /// CalibrateCrystalCollection and ScanCrystal read it.
        /// </summary>
        private StopMode? _stopMode = null;

        #endregion

        #region Properties

        /// <summary>
        /// Global index of the crystal being calibrated; it is set when that crystal starts and
        /// reset to null when the whole run finishes.
        /// </summary>
        public int? ComputingCrystal;

        public CalibrationContext Context
        {
            get
            {
                return _context;
            }
        }

        public string CurLogDirectory
        {
            get
            {
                return _curLogDirectory;
            }
        }

        public StopMode? CurStopMode
        {
            get
            {
                return _stopMode;
            }
        }

        public bool IsIspDevice
        {
            get
            {
                return _context.Device is FunctionDevice;
            }
        }

        #endregion

        #region Constructor

        public Calibrator(CalibrationContext context)
        {
            _context = context;
            _errorComputer = new ErrorComputer(ErrorStep, ErrorHalfCount);

            // Relies on _context being assigned above, because IsIspDevice reads the device from
            // it.
            if (IsIspDevice)
            {
                _ispHelper = new CalibratorIspHelper(this);
            }
        }

        #endregion

        #region CrystalState

        public void CrystalState_Start(int crystalIndex)
        {
            AwCrystalStateContext context = _context.Result.CrystalContextCollection[crystalIndex];
            context.State = new SearchingAwCrystalState(context);
        }

        /// <summary>
        /// Sets the completion fraction of a crystal that is currently searching; it throws
        /// InvalidOperationException when the crystal's state is anything else.
        /// </summary>
        public void CrystalState_Progress(int crystalIndex, double completed)
        {
            SearchingAwCrystalState state = _context.Result.CrystalContextCollection[crystalIndex].State as SearchingAwCrystalState;
            if (state == null)
            {
                throw new InvalidOperationException();
            }
            
            state.Completed = completed;
        }

        /// <summary>
        /// Builds the result straight from the given coefficients, so the success state gets no
        /// scan result and no error function, unlike the one set by SetCrystalResult.
        /// </summary>
        public void CrystalState_Success(int crystalIndex, double[] coeffs)
        {
            AwCrystalStateContext context = _context.Result.CrystalContextCollection[crystalIndex];

            Crystal crystal = _context.Crystals[crystalIndex];

            CrystalResult result = new CrystalResult(coeffs, crystal);

            context.State = new SuccessAwCrystalState(context, result, null, null);
        }

        public void CrystalState_NotFound(int crystalIndex)
        {
            AwCrystalStateContext context = _context.Result.CrystalContextCollection[crystalIndex];
            context.State = new CorrelationPeakIsNotFoundAwCrystalState(context);
        }

        public void CrystalState_Cancel(int crystalIndex)
        {
            AwCrystalStateContext context = _context.Result.CrystalContextCollection[crystalIndex];
            context.State = new CanceledAwCrystalState(context);
        }

        #endregion

        #region StopCalibration Methods

        /// <summary>
        /// The mode is stored before the scanner and helper are stopped, so code returning from an
        /// interrupted scan already sees which kind of stop was asked for.
        /// </summary>
        public void StopForAll()
        {
            _stopMode = StopMode.ForAll;
            StopForCrystalInternal();
        }

        public void StopForCrystal()
        {
            _stopMode = StopMode.ForCrystal;
            StopForCrystalInternal();
        }

        /// <summary>
        /// Like StopForCrystal, but the scanner is told to stop only its 1D scan, through Stop1D
        /// instead of StopAny.
        /// </summary>
        public void StopSearchingForCrystal()
        {
            _stopMode = StopMode.ForCrystal;
            StopSearchingForCrystalInternal();
        }

        private void StopForCrystalInternal()
        {
            if (_scaner != null)
            {
                _scaner.StopAny();
            }

            if (_ispHelper != null)
            {
                _ispHelper.Stop();
            }
        }

        private void StopSearchingForCrystalInternal()
        {
            if (_scaner != null)
            {
                _scaner.Stop1D();
            }

            if (_ispHelper != null)
            {
                _ispHelper.Stop();
            }
        }

        #endregion

        #region OnChanged Methods

        /// <summary>
        /// Publishes the whole result so listeners can show which crystal is now being computed.
        /// </summary>
        private void OnBeginCalibrateCrystal(int crystalGlobalIndex)
        {
            ComputingCrystal = crystalGlobalIndex;
            OnUpdateResult(_context.Result);
        }

        private void OnBeginCalibration()
        {
            OnUpdateResult(_context.Result);
        }

        private void OnFinishCalibration()
        {
            // Clearing the stop mode here lets a later run start without a leftover ForAll or
            // ForCrystal request.
            _stopMode = null;
            ComputingCrystal = null;

            OnUpdateResult(_context.Result);
            OnCalibrationCompleted(EventArgs.Empty);
        }

        #endregion

        #region Calibrate

        /// <summary>
        /// Takes the mode as an object. Anything that is not a CalibrationMode, null included,
        /// raises InvalidCastException before the try block, so that error reaches the caller.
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
                // A failure anywhere in the run is shown to the user and the run is still
                // finished, so the stop mode and ComputingCrystal are cleared and
                // CalibrationCompleted is raised.
                MessageBox.Show(ex.ToString());
                OnFinishCalibration();
            }
        }

        public void Calibrate(CalibrationMode mode)
        {
            OnBeginCalibration();

            _context.Result.UpdateBeforeCalibration(mode);

            // Each index set is one crystal group, passed as a first iteration so the whole group
            // is calibrated in the order chosen by Utility.ReorderCrystalGroupForCalibration.
            foreach (int[] set in _context.GroupsIndices)
            {
                CalibrateCrystalCollection(set, true);
            }

            OnFinishCalibration();
        }

        /// <summary>
        /// Builds a new correlator for the wavelength window min to max and computes its median
        /// correlation over the C1 range, returning false when no median comes back. The tolerance
        /// passed last is DeltaLambda times pixel size times the mean of the group's minimum and
        /// maximum backward dispersion. For example, DeltaLambda 2, pixel size 0.01 and dispersions
        /// 1 and 3 give 2 * 0.01 * 2 = 0.04.
        /// </summary>
        private bool InitScanerAndComputeMedian(int crystalGlobalIndex, double min, double max, string medianId)
        {
            Crystal crystal = _context.Crystals[crystalGlobalIndex];
            // Crystals for which IsFromColibri holds are matched against their own element line
            // list; other crystals use the context's general list.
            if (crystal.IsFromColibri())
            {
                _scaner = new PeakCorrelator((Peaks)_context.ElementLinesForColibri,
                 (Peaks)crystal.Peaks, min, max, _context.Settings.DeltaLambda * _context.Device.PixelSize
                 * (crystal.GroupInfo.MinBackwardLinearDispersion4Computing +
                 crystal.GroupInfo.MaxBackwardLinearDispersion4Computing) / 2);
            }
            else
            {
                _scaner = new PeakCorrelator((Peaks)_context.ElementLines, 
                (Peaks)crystal.Peaks, min, max, _context.Settings.DeltaLambda * _context.Device.PixelSize
                * (crystal.GroupInfo.MinBackwardLinearDispersion4Computing + 
                crystal.GroupInfo.MaxBackwardLinearDispersion4Computing) / 2);
            }
            
            CountedRange c1Range = CreateMedianC1Range(crystal);
            
            // The last two arguments are zero, so the median is taken over C1 with no second- or
            // third-order terms.
            double[] medianCorrelation = _scaner.ComputeMedian(c1Range.From, c1Range.To,
                c1Range.Count, 0, 0);

            if (medianCorrelation == null)
            {
                return false;
            }

            // Needs _curLogDirectory to be set beforehand; the file is named median_ plus
            // medianId, so the id median_initial gives median_median_initial.jpg.
            OnSaveChart1D(Path.Combine(_curLogDirectory, string.Format("median_{0}.jpg", medianId)),
                CoreUtility.ComputeXList(c1Range.From, c1Range.To, c1Range.Count), medianCorrelation);

            return true;
        }

        /// <summary>
        /// Null until InitScanerAndComputeMedian has built a correlator.
        /// </summary>
        public ScanStatus GetCurrentScanStatus()
        {
            if (_scaner != null)
            {
                return _scaner.GetCurrentScanStatus();
            }

            return null;
        }

        /// <summary>
        /// Derives the wavelength window for a crystal's search from the results returned before
        /// and after it in its group. A neighbour for which IsNeighbours holds fixes one edge at
        /// its own edge plus a gap, and the other edge 1.5 of its Length further out. Otherwise any
        /// neighbour bounds its side, and the group's computing limits apply when none exists. For
        /// example, a neighbouring result before with MaxLambda 300, gap 2 and Length 40 gives
        /// Begin 302 and End 362.
        /// </summary>
        private ScanEstimation EstimateRange(Crystal crystal)
        {
            ScanEstimation result = new ScanEstimation();

            CrystalResult beforeCrystalResult = _context.GetBeforeValidResultInGroupByGlobalIndex(crystal.GlobalIndex);
            CrystalResult afterCrystalResult = _context.GetAfterValidResultInGroupByGlobalIndex(crystal.GlobalIndex);

            bool isCollinearBefore = beforeCrystalResult != null && crystal.IsNeighbours(beforeCrystalResult.Crystal);
            bool isCollinearAfter = afterCrystalResult != null && crystal.IsNeighbours(afterCrystalResult.Crystal);

            // The gap in pixels is turned into a wavelength span with the neighbour's own
            // coefficients, so the two sides can get different gaps.
            double? beforeGap = beforeCrystalResult == null ? null : (double?)ComputeGap4ComputingInWavelength(
                crystal.GroupInfo.Gap, beforeCrystalResult.Coeffs);

            double? afterGap = afterCrystalResult == null ? null : (double?)ComputeGap4ComputingInWavelength(
                crystal.GroupInfo.Gap, afterCrystalResult.Coeffs);

            if (isCollinearBefore)
            {
                result.Begin = beforeCrystalResult.MaxLambda +
                    beforeGap.Value;
            }
            else if (isCollinearAfter)
            {
                // Only the result after is a neighbour: the window starts 1.5 of its Length before
                // its gap-adjusted start.
                result.Begin = afterCrystalResult.MinLambda - afterGap.Value
                 - 1.5 * afterCrystalResult.Length;
            }
            else 
            if (beforeCrystalResult != null)
            {
                result.Begin = beforeCrystalResult.MaxLambda +
                    beforeGap.Value;
            }
            else
            {
                result.Begin = crystal.GroupInfo.MinWavelength4Computing;
            }

            if (isCollinearAfter)
            {
                result.End = afterCrystalResult.MinLambda - afterGap.Value;
            }
            else if (isCollinearBefore)
            {
                result.End = beforeCrystalResult.MaxLambda + beforeGap.Value + 1.5 * beforeCrystalResult.Length;
            }
            else
            if (afterCrystalResult != null)
            {
                result.End = afterCrystalResult.MinLambda - afterGap.Value;
            }
            else
            {
                // No result after: End is at least the group's maximum computing wavelength, and
                // goes further when Begin plus a full crystal at maximum dispersion lies beyond
                // it. For example, Begin 302 with dispersion 3, pixel size 0.01 and 1000 pixels
                // reaches 332.
                result.End = Math.Max(crystal.GroupInfo.MaxWavelength4Computing, result.Begin +
                    crystal.GroupInfo.MaxBackwardLinearDispersion4Computing * 
                    Context.Device.PixelSize * crystal.GroupInfo.PixelsPerCrystal);
            }

            // if max wavelength is less then use dispersion to define
            // special fictive parameters for exact area selection in collinear correlation

            var group = crystal.GroupInfo;
            // Neighbouring results also lend their spline coefficients, with the one before taking
            // precedence; without such a neighbour the area stays null.
            if (isCollinearBefore)
            {
                result.SplineScanArea = CopySplineInfo(beforeCrystalResult);
            }
            else if (isCollinearAfter)
            {
                result.SplineScanArea = CopySplineInfo(afterCrystalResult);
            }
            else
            {
                result.SplineScanArea = null;
            }

            return result;
        }

        /// <summary>
        /// Copies the linear, quadratic and cubic coefficients of a result into a scan area and
        /// leaves out coeffs[0]. Missing higher orders become zero and both ratios are zero. The
        /// array must hold at least two values, since coeffs[1] is always read.
        /// </summary>
        public FlexScanArea CopySplineInfo(CrystalResult from)
        {
            double[] coeffs = from.Coeffs;
            FlexScanArea result = new FlexScanArea();
            result.C1C2Ratio = 0.0;
            result.C1C3Ratio = 0.0;
            result.C1 = coeffs[1];

            if (coeffs.Length > 2)
        {
                result.C2 = coeffs[2];
            }
            else
            {
                result.C2 = 0;
            }

            if (coeffs.Length > 3)
            {
                result.C3 = coeffs[3];
            }
            else
            {
                result.C3 = 0;
            }

            return result;
        }

        /// <summary>
        /// Calibrates one group of crystals given by global indices. On the first iteration the
        /// whole group forms one reordered sub-group; otherwise only runs of crystals still without
        /// a valid result come from GetNotresolvedGroups.
        /// </summary>
        private void CalibrateCrystalCollection(int[] groupIndices, bool isFirstIteration)
        {
            Crystal[] group = new Crystal[groupIndices.Length];
            for (int i = 0; i < group.Length; i++)
            {
                group[i] = _context.Crystals[groupIndices[i]];
            }

            List<List<Crystal>> recalibrationList = null;
            if (isFirstIteration)
            {
                Crystal[] reorderedGroup = Utility.ReorderCrystalGroupForCalibration(group);
                recalibrationList = new List<List<Crystal>>();
                recalibrationList.Add(new List<Crystal>(reorderedGroup));
            }
            else
            {
                recalibrationList = GetNotresolvedGroups(group);
            }
            
            foreach (List<Crystal> subGroup in recalibrationList)
            {
                foreach (Crystal crystal in subGroup)
                {
                    // Settings are picked for each crystal before scanning, because the correlator
                    // tolerance, the scan ranges and the peak threshold are all read from
                    // _context.Settings.
                    if (crystal.IsFromColibri())
                    {
                        _context.Settings = AutoWLConstants.ColibriCalibrationSettings;
                    }
                    else
                    {
                        _context.Settings = AutoWLConstants.CalibrationSettings;
                    }
                
                    AwCrystalStateContext crystalContext = _context.Result.CrystalContextCollection[crystal.GlobalIndex];
                    // After a ForAll stop, every crystal reached is set to canceled whatever its
                    // current state, and no further scans start.
                    if (_stopMode != null && (StopMode)_stopMode == StopMode.ForAll)
                    {
                        crystalContext.State = new CanceledAwCrystalState(crystalContext);
                    }
                    else if (crystalContext.State is UnstartedAwCrystalState)
                    {
                        // Only crystals still in the unstarted state are calibrated; the log
                        // folder is prepared first because the scan writes its charts there.
                        _curLogDirectory = PrepareAndGetCrystalDir(crystal.GlobalIndex);
                        if (IsIspDevice)
                        {
                            _ispHelper.CalibrateCrystal(crystal.GlobalIndex, false);
                        }
                        else
                        {
                            CalibrateCrystal(crystal.GlobalIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits the group into runs of consecutive crystals without a valid result, each keeping
        /// the before and after results looked up for its first crystal. A run closes at the next
        /// valid crystal or at the crystal that is last in the group; runs are added only when
        /// closed in one of these two ways. A run is kept in ascending order when a result before
        /// exists, reversed when only one after exists, and dropped when neither exists. For
        /// example, invalid, invalid, valid with only an after result gives [1, 0].
        /// </summary>
        private List<List<Crystal>> GetNotresolvedGroups(Crystal[] group)
        {
            List<List<Crystal>> result = new List<List<Crystal>>();
            List<Crystal> curSubGroup = null;

            CrystalResult beforeResult = null;
            CrystalResult afterResult = null;

            for (int i = 0; i < group.Length; i++)
            {
                Crystal crystal = group[i];
                int crystalIndex = crystal.GlobalIndex;

                if (!_context.Result.IsValid(crystalIndex))
                {
                    if (curSubGroup == null)
                    {
                        curSubGroup = new List<Crystal>();

                        // init before range
                        beforeResult = _context.GetBeforeValidResultInGroupByGlobalIndex(crystalIndex);
                        afterResult = _context.GetAfterValidResultInGroupByGlobalIndex(crystalIndex);
                    }

                    curSubGroup.Add(crystal);

                    if (crystal.IsLastInGroup())
                    {
                        if (beforeResult != null)
                        {
                            result.Add(curSubGroup);
                        }
                        else if (afterResult != null)
                        {
                            curSubGroup.Reverse();
                            result.Add(curSubGroup);
                        }
                        // else all crystals in group is unvalide. Nothing to do!

                        curSubGroup = null;
                        beforeResult = null;
                        afterResult = null;
                    }
                }
                else if (curSubGroup != null)
                {
                    if (beforeResult != null)
                    {
                        result.Add(curSubGroup);
                    }
                    else if (afterResult != null)
                    {
                        curSubGroup.Reverse();
                        result.Add(curSubGroup);
                    }

                    curSubGroup = null;
                    beforeResult = null;
                    afterResult = null;
                }
            }

            return result;
        }

        /// <summary>
        /// ScanCrystal has already set a canceled or not-found state when it returns null, so only
        /// a completed scan is turned into a result here.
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

        /// <summary>
        /// Merges the peaks of two crystals into one crystal that keeps the first crystal's group,
        /// indices and start pixel. The first crystal's peaks are copied in order with its shift.
        /// Each peak of the second, shifted by its own amount, is inserted before the first
        /// coordinate not smaller than it, or appended, and is flagged OverlapsWithPrevious. For
        /// example, 10 and 20 from the first and 15 from the second give 10, 15, 20; an equal
        /// coordinate lands before the existing one.
        /// </summary>
        public static Crystal MergeCrystals(Crystal firstCrystal, Crystal secondCrystal,
            double firstCrystalShift, double secondCrystalShift, double bothPointThresholdPixels)
        {
            List<double> resultCoords = new List<double>();
            List<double> resultValues = new List<double>();
            List<double> resultDeviations = new List<double>();

            List<double> resultWidths = new List<double>();
            List<double> resultAverageWidths = new List<double>();

            List<double> resultBeforeDiodes = new List<double>();
            List<double> resultAfterDiodes = new List<double>();
            List<double> resultTopDiodes = new List<double>();

            List<CrystalPeakFlags> resultFlags = new List<CrystalPeakFlags>();

            for (int i = 0; i < firstCrystal.Peaks.Length; i++)
            {
                resultCoords.Add(firstCrystal.Peaks.Coords[i] + firstCrystalShift);
                resultValues.Add(firstCrystal.Peaks.Values[i]);
                resultDeviations.Add(firstCrystal.Peaks.Deviations[i]);
                resultWidths.Add(firstCrystal.Peaks.Widths[i]);
                resultFlags.Add(firstCrystal.Peaks.Flags[i]);
                resultAverageWidths.Add(firstCrystal.Peaks.AverageCrystalPeakWidths[i]);

                resultBeforeDiodes.Add(firstCrystal.Peaks.LeftDiodes[i]);
                resultAfterDiodes.Add(firstCrystal.Peaks.RightDiodes[i]);
                resultTopDiodes.Add(firstCrystal.Peaks.TopDiodes[i]);
            }

            for (int i = 0; i < secondCrystal.Peaks.Length; i++)
            {
                int position = resultCoords.FindIndex(x => x >= secondCrystal.Peaks.Coords[i] + secondCrystalShift);
                if (position == -1)
                {
                    position = resultCoords.Count();
                }

                resultCoords.Insert(position, secondCrystal.Peaks.Coords[i] + secondCrystalShift);
                resultValues.Insert(position, secondCrystal.Peaks.Values[i]);
                resultDeviations.Insert(position, secondCrystal.Peaks.Deviations[i]);
                resultWidths.Insert(position, secondCrystal.Peaks.Widths[i]);
                resultFlags.Insert(position, (CrystalPeakFlags)(secondCrystal.Peaks.Flags[i] | CrystalPeakFlags.OverlapsWithPrevious));
                resultAverageWidths.Insert(position, secondCrystal.Peaks.AverageCrystalPeakWidths[i]);

                resultBeforeDiodes.Insert(position, secondCrystal.Peaks.LeftDiodes[i]);
                resultAfterDiodes.Insert(position, secondCrystal.Peaks.RightDiodes[i]);
                resultTopDiodes.Insert(position, secondCrystal.Peaks.TopDiodes[i]);
            }

            CrystalPeaks peaks = new CrystalPeaks(resultCoords.ToArray(), resultValues.ToArray(),
                resultDeviations.ToArray(), resultWidths.ToArray(),
                resultFlags.ToArray());

            return new Crystal(firstCrystal.GroupIndex, firstCrystal.GroupInfo, peaks, firstCrystal.GlobalIndex,
                firstCrystal.LocalIndex, firstCrystal.StartPixel);
        }

        /// <summary>
        /// Runs both search stages for one crystal, moving its state from searching to
        /// identification. It returns the 2D result, or null after setting a canceled or not-found
        /// state.
        /// </summary>
        private ScanResult2D ScanCrystal(int crystalGlobalIndex)
        {
            Crystal crystal = _context.Crystals[crystalGlobalIndex];
            
            AwCrystalStateContext crystalContext = _context.Result.CrystalContextCollection[crystalGlobalIndex];
            crystalContext.State = new SearchingAwCrystalState(crystalContext);

            FlexScanArea? scanArea = ScanFirstIteration(crystalGlobalIndex);

            // A ForCrystal stop is cleared so the next crystal scans normally, while ForAll stays
            // set so CalibrateCrystalCollection cancels the rest.
            if (_stopMode != null)
            {
                if (_stopMode.Value == StopMode.ForCrystal)
                {
                    _stopMode = null;
                }

                crystalContext.State = new CanceledAwCrystalState(crystalContext);
                return null;
            }
            // No peak in the first stage, or no median for the first window, ends the crystal as
            // not found.
            if (!scanArea.HasValue)
            {
                crystalContext.State = new CorrelationPeakIsNotFoundAwCrystalState(crystalContext);
                return null;
            }

            crystalContext.State = new IdentificationAwCrystalState(crystalContext);

            ScanResult2D secondIterationResult = ScanSecondIteration(scanArea.Value);
            if (_stopMode != null)
            {
                if (_stopMode.Value == StopMode.ForCrystal)
                {
                    _stopMode = null;
                }

                crystalContext.State = new CanceledAwCrystalState(crystalContext);
                return null;
            }
            
            // Without a pending stop the second stage must produce a result, and a null is treated
            // as an error.
            if (secondIterationResult == null)
            {
                throw new InvalidOperationException();
            }

            // Raised only when both stages of a crystal have completed without a stop.
            OnFinishDrawing(EventArgs.Empty);

            return secondIterationResult;
        }

        private void SetCrystalResult(int crystalGlobalIndex, ScanResult2D scanResult)
        {
            Crystal crystal = _context.Crystals[crystalGlobalIndex];
            AwCrystalStateContext crystalContext = _context.Result.CrystalContextCollection[crystalGlobalIndex];
            
            // The result is built from the best spline of the 2D scan, and the peak coordinates
            // are transformed with its coefficients before being compared against the element
            // lines.
            CrystalResult crystalResult = new CrystalResult(scanResult.MaximumSpline, crystal);

            ErrorFunction errorFunction = _errorComputer.ComputeErrorFunction(_context.ElementLines, new CrystalPeaks(
                CoreUtility.TransformPeaks(crystalResult.Crystal.Peaks.Coords, crystalResult.Coeffs, 0),
                crystalResult.Crystal.Peaks.Values,
                crystalResult.Crystal.Peaks.Flags), crystalResult.PixelSize);

            double sum = 0;
            foreach (double error in errorFunction.Left.Values)
            {
                sum += error;
            }

            foreach (double error in errorFunction.Right.Values)
            {
                sum += error;
            }

            // The crystal counts as a success only when the 2D maximum is strictly above
            // First1DIterationPeakFactor. An equal or lower maximum gives a bad-result state that
            // still carries the result and the error function.
            if (scanResult.MaximumValue > _context.Settings.First1DIterationPeakFactor)
            {
                crystalContext.State = new SuccessAwCrystalState(crystalContext, crystalResult, scanResult, errorFunction);
            }
            else
            {
                crystalContext.State = new BadResultAwCrystalState(crystalContext, crystalResult, scanResult, errorFunction);
            }

            // The error function is stored under the crystal's global index in both cases.
            _context.Result.ErrorFunctions[crystal.GlobalIndex] = errorFunction;

            OnSaveChart2D(_context.GetLog2DFileName(crystal.GlobalIndex), scanResult.Maximums, scanResult.MinimumValue,
                scanResult.MaximumValue);
        }

        /// <summary>
        /// The C1 range runs from pixel size times the group's minimum backward dispersion to pixel
        /// size times its maximum, e.g. 0.01 with 1 and 3 gives 0.01 to 0.03. The count is
        /// First1DIterationDeltaC1 truncated to an integer.
        /// </summary>
        private CountedRange CreateRoughC1Range(Crystal crystal, double c2)
        {
            CountedRange result = new CountedRange();

            double pixelSize = _context.Device.PixelSize; // micron/pix
            result.From = pixelSize * crystal.GroupInfo.MinBackwardLinearDispersion4Computing;
            result.To = pixelSize * crystal.GroupInfo.MaxBackwardLinearDispersion4Computing;
            result.Count = (int)(_context.Settings.First1DIterationDeltaC1);

            return result;
        }

        /// <summary>
        /// Built the same way as the rough range and used for the median computed when a correlator
        /// is set up.
        /// </summary>
        private CountedRange CreateMedianC1Range(Crystal crystal)
        {
            CountedRange result = new CountedRange();

            double pixelSize = _context.Device.PixelSize; // micron/pix
            result.From = pixelSize * crystal.GroupInfo.MinBackwardLinearDispersion4Computing;
            result.To = pixelSize * crystal.GroupInfo.MaxBackwardLinearDispersion4Computing;
            result.Count = (int)(_context.Settings.First1DIterationDeltaC1);

            return result;
        }

        /// <summary>
        /// Centres the range on roughC1 with a total width of c1Width percent, e.g. roughC1 0.02
        /// with width 10 gives 0.019 to 0.021.
        /// </summary>
        private CountedRange CreateC1Range(double roughC1, double c1Width)
        {
           return new CountedRange()
           {
                From = roughC1 * (1 - c1Width / 200),
                To = roughC1 * (1 + c1Width / 200),
                Count = (int)(_context.Settings.First1DIterationDeltaC1)
            };
        }

        /// <summary>
        /// Scans C1 over the range with C2 and C3 fixed, and saves the correlation curve as a chart
        /// whose name ends in _peak or _nopeak. A null scan is returned as is, without a chart.
        /// </summary>
        private ScanResult1D ScanC1(double roughC1, CountedRange c1Range, double c2, double c3, string id)
        {
            ScanResult1D result = _scaner.ScanC1(_context.Settings.First1DIterationPeakFactor, roughC1,
               c1Range.From, c1Range.To, c1Range.Count, c2, c3);

            if (result == null)
            {
                return null;
            }
            string paramId = string.Format(result.HasPeak ? "{0}_peak.jpg" : "{0}_nopeak.jpg",
                 id);

           OnSaveChart1D(Path.Combine(_curLogDirectory, paramId),
               CoreUtility.ComputeXList(c1Range.From, c1Range.To, c1Range.Count), result.Maximums);

            return result;
        }

        /// <summary>
        /// Linear estimate of C1 after C2 moves by dc2, using a slope such as the one from
        /// ComputeRoughC1C2Ratio.
        /// </summary>
        private static double GetRoughC1(double c1, double dc2, double c1c2Ratio)
        {
            return c1 + dc2 * c1c2Ratio;
        }

        /// <summary>
        /// Solves c1 * N + c2 * N^2 + c3 * N^3 = length for the C1 that gives the required span
        /// over pixels 0 to N. With N 1000, length 30, c2 1e-6 and c3 0 it gives (30 - 1) / 1000 =
        /// 0.029.
        /// </summary>
        private static double ComputeRoughC1(double c2, double c3, double pixelsNumber, double length)
        {
            double from = 0;
            double to = from + pixelsNumber;
            return (length - c2 * (to * to - from * from) - c3 * (to * to * to - from * from * from)) / (to - from);
        }

        /// <summary>
        /// Takes the span the current spline gives between pixel 0 and pixelsNumber, as computed by
        /// CoreUtility.Transform, and returns the C1 that keeps that span after C2 is replaced by
        /// newC2.
        /// </summary>
        private static double ComputeRoughC1ByC2(double newC2, double pixelsNumber, double c1, double c2, double c3)
        {
            double length = CoreUtility.Transform(pixelsNumber, new Spline3(0, c1, c2, c3)) -
                CoreUtility.Transform(0, new Spline3(0, c1, c2, c3));

            return ComputeRoughC1(newC2, c3, pixelsNumber, length);
        }

        /// <summary>
        /// Same as ComputeRoughC1ByC2, with C3 replaced instead of C2.
        /// </summary>
        private static double ComputeRoughC1ByC3(double newC3, double pixelsNumber, double c1, double c2, double c3)
        {
            double length = CoreUtility.Transform(pixelsNumber, new Spline3(0, c1, c2, c3)) -
                CoreUtility.Transform(0, new Spline3(0, c1, c2, c3));

            return ComputeRoughC1(c2, newC3, pixelsNumber, length);
        }

        /// <summary>
        /// Finite-difference slope of the span-keeping C1 with respect to C2, using a step of 1e-9.
        /// ComputeRoughC1 is linear in c2 and the span is the same in both calls, so the slope is
        /// minus pixelsNumber up to rounding, e.g. -1000 for 1000 pixels.
        /// </summary>
        private static double ComputeRoughC1C2Ratio(double pixelsNumber, double c1, double c2, double c3)
        {
            double newC2 = c2 + 0;
            double newC2_2 = c2 + 0.000000001;

            double roughC1 = ComputeRoughC1ByC2(newC2, pixelsNumber, c1, c2, c3);
            double roughC1_2 = ComputeRoughC1ByC2(newC2_2, pixelsNumber, c1, c2, c3);

            return (roughC1_2 - roughC1) / (newC2_2 - newC2);
        }

        /// <summary>
        /// The same slope for C3 with a step of 1e-12; here it is minus pixelsNumber squared, up to
        /// rounding.
        /// </summary>
        private static double ComputeRoughC1C3Ratio(double pixelsNumber, double c1, double c2, double c3)
        {
            double newC3 = c3 + 0;
            double newC3_2 = c3 + 0.000000000001;

            double roughC1 = ComputeRoughC1ByC3(newC3, pixelsNumber, c1, c2, c3);
            double roughC1_2 = ComputeRoughC1ByC3(newC3_2, pixelsNumber, c1, c2, c3);

            return (roughC1_2 - roughC1) / (newC3_2 - newC3);
        }

        /// <summary>
        /// Returns the centre value followed by pairs stepping outwards by halfWidth / halfCount,
        /// for a length of 1 + 2 * halfCount. For centre 0, half width 1 and half count 2 the array
        /// is 0, -0.5, 0.5, -1, 1; a half count of zero gives just the centre.
        /// </summary>
        private double[] CreateCoeffArray(double c2, double c2HalfWidth, int c2HalfCount)
        {
            double[] result = new double[1 + 2 * c2HalfCount];

            double dc2 = c2HalfWidth / c2HalfCount;

            int index = 0;
            result[index++] = c2;
            for (int i = 0; i < c2HalfCount; i++)
            {
                result[index++] = c2 - dc2 * (i + 1);
                result[index++] = c2 + dc2 * (i + 1);
            }

             return result;
        }

        /// <summary>
        /// First search stage: for each C3 value and each C2 value, a 1D scan over C1 runs, and the
        /// highest peak so far sets the best spline. Before any peak, the full rough C1 range is
        /// scanned around its median; afterwards C1 is predicted from the best spline and only a
        /// narrow range is scanned. Progress after each pair is (c3Index * C2 count + c2Index + 1)
        /// over all pairs, e.g. 8/15 for the third C2 of the second C3 with 5 C2 and 3 C3 values.
        /// Returns null when no peak was found.
        /// </summary>
        private FlexScanArea? ScanFirstIteration(int crystalGlobalIndex)
        {
            bool isNarrowSearchStarted = false;
            double maxValue = double.MinValue;
            Spline3? maxSpline = null;
            Crystal crystal = _context.Crystals[crystalGlobalIndex];
            var group = crystal.GroupInfo;

            int foundMaximumsCount = 0;

            // X, c2
            double c2RoughValue = _context.Settings.First1DIterationRoughC2;
            // The C2 half width scales with the median of the rough C1 range, so it follows the
            // group's dispersion; C3 values are centred on zero.
            double[] c2Array = CreateCoeffArray(c2RoughValue, CreateRoughC1Range(crystal, 0).GetMedian()*_context.Settings.First1DIterationHalfWidthC2, _context.Settings.First1DIterationHalfCountC2);
            double[] c3Array = CreateCoeffArray(0, _context.Settings.First1DIterationHalfWidthC3, _context.Settings.First1DIterationHalfCountC3);

            double roughC1;
            
            // The window is first derived from neighbours and the correlator is built for it; if
            // no median can be computed, the search ends with null.
            ScanEstimation estimation = EstimateRange(crystal);
            if (!InitScanerAndComputeMedian(crystalGlobalIndex, estimation.Begin, estimation.End, "median_initial"))
            {
                return null;
            }


            for (int c3Index = 0; c3Index < c3Array.Length; c3Index++) // for each c3
            {
                double c3 = c3Array[c3Index];
                Object critical = new object();

                for (int c2Index = 0; c2Index < c2Array.Length; c2Index++)
                {
                    double c2 = c2Array[c2Index];

                    CountedRange c1Range;
                    if (maxSpline == null)
                    {
                        c1Range = CreateRoughC1Range(crystal, c2);
                        roughC1 = c1Range.GetMedian();
                    }
                    else
                    {
                        // The predicted C1 keeps the best spline's span for this C2, using that
                        // spline's own C3 rather than the one being scanned.
                        roughC1 = ComputeRoughC1ByC2(c2, crystal.GroupInfo.PixelsPerCrystal, maxSpline.Value.C1, maxSpline.Value.C2, maxSpline.Value.C3);

                        if (!isNarrowSearchStarted)
                        {
                            c1Range = CreateRoughC1Range(crystal, c2);
                        }
                        else
                        {
                            c1Range = CreateC1Range(roughC1, _context.Settings.First1DIterationPrecisionC1Width);
                        }
                    }

                    ScanResult1D scanResult = null;

                    // Scan
                    scanResult = ScanC1(roughC1, c1Range, c2, c3, String.Format("{0:D4}", c2Index));

                    // A null scan, or one without a peak, leaves the best spline and the window
                    // unchanged.
                    if (scanResult != null && scanResult.HasPeak)
                    {
                        if (maxValue < scanResult.MaximumValue)
                        {
                            maxValue = scanResult.MaximumValue;
                            maxSpline = scanResult.MaximumSpline;
                        }

                        isNarrowSearchStarted = true;
                        foundMaximumsCount++;

                        // check if estimation left point is on bound
                        bool reinit = false;

                        // A window edge still at the group's limit was not set by a neighbour, so
                        // it is pulled in to half a crystal Length beyond the found spline's edge.
                        // Once moved off the limit, an edge is not changed again.
                        if (estimation.Begin == group.MinWavelength4Computing)
                        {
                            CrystalResult crystalResult = new CrystalResult(scanResult.MaximumSpline, crystal);

                            double begin = Math.Max(group.MinWavelength4Computing,
                             crystalResult.MinLambda - crystalResult.Length  *  0.5);

                            if (begin != estimation.Begin)
                            {
                                estimation.Begin = begin;
                                reinit = true;
                            }
                        }

                        if (estimation.End == group.MaxWavelength4Computing)
                        {
                            CrystalResult crystalResult = new CrystalResult(scanResult.MaximumSpline, crystal);

                            double end = Math.Max(group.MinWavelength4Computing,
                                crystalResult.MaxLambda + crystalResult.Length  *  0.5);

                            if (end != estimation.End)
                            {
                                estimation.End = end;
                                reinit = true;
                            }
                        }

                        // A changed window replaces the correlator and its median, so later scans
                        // in this loop use the new window.
                        if (reinit)
                        {
                            lock (critical)
                            {
                                InitScanerAndComputeMedian(crystalGlobalIndex, estimation.Begin, estimation.End,
                                    String.Format("median_{0:D4}", c2Index));
                            }
                        }
                    }

                    ((SearchingAwCrystalState)_context.Result.CrystalContextCollection[crystalGlobalIndex].State).Completed
                        = (1.0 * (c3Index * c2Array.Length + c2Index + 1)) / (c2Array.Length * c3Array.Length);
                }
            }



            // The best spline becomes the second-stage area, together with the slopes that tie C1
            // to changes of C2 and C3 over the crystal's pixels.
            FlexScanArea? result = null;
            if (maxSpline != null)
            {
                Spline3 spline = (Spline3)maxSpline;
                result = new FlexScanArea(spline.C1, spline.C2, spline.C3,
                    ComputeRoughC1C2Ratio(crystal.GroupInfo.PixelsPerCrystal, spline.C1, spline.C2, spline.C3),
                    ComputeRoughC1C3Ratio(crystal.GroupInfo.PixelsPerCrystal, spline.C1, spline.C2, spline.C3)
                    );
            }

            return result;
        }

        /// <summary>
        /// 2D scan around the first-stage spline. The C1 width is C1 times SecondIterationC1Width,
        /// and C2 is centred on its first-stage value with a total width of C1 times
        /// SecondIterationC2Width; e.g. C1 0.02 and C2 width 0.001 give C2 plus or minus 0.00001.
        /// </summary>
        private ScanResult2D ScanSecondIteration(FlexScanArea scanArea)
        {
            return _scaner.ScanIteration2(scanArea, scanArea.C1 * _context.Settings.SecondIterationC1Width, _context.Settings.SecondIterationC1NumPow2,
                scanArea.C2 - scanArea.C1 * _context.Settings.SecondIterationC2Width/2.0, scanArea.C2 + scanArea.C1 * _context.Settings.SecondIterationC2Width / 2.0, _context.Settings.SecondIterationC2NumPow2,
                _context.Settings.SecondIterationC3HalfWidth, _context.Settings.SecondIterationC3Count);
        }
                
        private double SpecifyC0(Crystal crystal, Spline3 spline)
        {
            return spline.C0;
        }

        /// <summary>
        /// Returns the full path of crystal_ plus the four-digit index, e.g. crystal_0007, under
        /// the context's log directory, creating the folder when it is missing.
        /// </summary>
        private string PrepareAndGetCrystalDir(int crystalIndex)
        {
            string crystalDir = String.Format("crystal_{0:D4}", crystalIndex);
            crystalDir = Path.Combine(_context.LogDirectory, crystalDir);

            DirectoryInfo info;
            if (!Directory.Exists(crystalDir))
            {
                info = Directory.CreateDirectory(crystalDir);
            }
            else
            {
                info = new DirectoryInfo(crystalDir);
            }

            return info.FullName;
        }
        
        /// <summary>
        /// Wavelength span of the gap under the given coefficients, measured from pixel 0 to the
        /// gap minus 50 pixels. A gap of 80 pixels is converted over 30 pixels, and a gap under 50
        /// gives a negative pixel position.
        /// </summary>
        private static double ComputeGap4ComputingInWavelength(double gapInPixels, double[] coeffs)
        {
            return CoreUtility.Transform(gapInPixels - 50, coeffs) -
                CoreUtility.Transform(0, coeffs);
        }

        #endregion
    }
}
