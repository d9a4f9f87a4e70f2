/*
 * Holds the per-crystal calibration states for one spectrum and turns them into a WL solution. On
 * construction, each crystal gets a state built from an existing Good or bad-fit WL entry, or else
 * a fresh unstarted or few-peaks state. UpdateBeforeCalibration resets computed states according
 * to the mode before a run. CreateWL collects one result per crystal through Context.Result:
 * computed results for checked crystals, and evenly spaced linear results for the rest, separated
 * by their group's average gap. It then refreshes the WL info entries and packs everything into a
 * TWL_Net, which Save writes to disk. Static helpers create empty WL info and check it against the
 * crystal list.
 */
using Privaren.ViewModels;
using AtomNET;
using System;
using System.Linq;
using Privaren;

namespace AutoWL
{
    /// <summary>
    /// Результат кросскорреляции кристалов фотоприемников.
    /// </summary>
    public class CalibrationResult : ViewModelBase
    {
        public CalibrationContext Context
        {
            get;
            private set;
        }

        /// <summary>
        /// Контексты для каждого кристала, хранит состояние вычисления.
        /// </summary>
        public AwCrystalStateContextCollection CrystalContextCollection
        {
            get;
            private set;
        }

        /// <summary>
        /// Функции ошибок для кристалов.
        /// </summary>
        public ErrorFunction[] ErrorFunctions
        {
            get;
            private set;
        }

        /// <summary>
        /// Сдвиги в парах кристалов.
        /// </summary>
        public double[] TwoRowShifts
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns -1 only while the collection is unset. The constructor always creates the
        /// collection, so after construction this is the crystal count.
        /// </summary>
        public int Length
        {
            get
            {
                if (CrystalContextCollection != null)
                {
                    return CrystalContextCollection.Count;
                }

                return -1;
            }
        }

        #region initialization

        /// <summary>
        /// Сохраняет значения, но не выполняет вычислений.
        /// </summary>
        /// <param name="context">Контекст калибровки.</param>
        public CalibrationResult(CalibrationContext context)
        {
            Context = context;

            // Both arrays have one slot per crystal, indexed the same way as Context.Crystals.
            ErrorFunctions = new ErrorFunction[context.Crystals.Length];
            TwoRowShifts = new double[context.Crystals.Length];
            // This must run after Context is assigned, because building the states reads the
            // crystals, the settings, the spectrum time and the WL info from it.
            InitializeCrystalStateCollection();
        }

        /// <summary>
        /// Returns a result for any computed state, including stored ones loaded from WL.
        /// Unstarted, few-peaks, canceled and other non-computed states give null.
        /// </summary>
        public CrystalResult SafetyGetResult(int globalIndex)
        {
            if (CrystalContextCollection[globalIndex].State is ComputedAwCrystalState state)
            {
                return state.Result;
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Создает результат кристала из ранее вычисленного решения в WL.
        /// </summary>
        /// <param name="globalIndex">Индекс кристала.</param>
        /// <returns>Результат кристала.</returns>
        public CrystalResult CreateAlreadyComputedResult(int globalIndex)
        {
            // The stored start pixel and coefficients are combined by Polynom.LinearTrans with a
            // scale argument of 1. The output goes into a separate array of the same length as
            // coeffs.
            double startPixel = Context.WLBackup.GetCrystalStartPixelWithShift(globalIndex);
            double[] coeffs = Context.WLBackup.GetCrystalCoeffs(globalIndex);
            double[] trans = new double[coeffs.Length];

            Polynom.LinearTrans(trans, coeffs, startPixel, 1);

            return new CrystalResult(trans, Context.Crystals[globalIndex]);
        }

        /// <summary>
        /// Указывает, валидно ли решение.
        /// </summary>
        /// <param name="globalIndex">Индекс кристала.</param>
        public bool IsValid(int globalIndex)
        {
            return CrystalContextCollection.IsValid(globalIndex);
        }

        #region Сохранение WL

        /// <summary>
        /// Создает файл решений на основании информации кристалов.
        /// 
        /// На основании найденных решений: каждый кристал спектра получает свое обновление wl коэффициентов.
        /// </summary>
        public TWL_Net CreateWL()
        {
            // Throws when no result array is returned.
            CrystalResult[] results = Context.Result.GetResultForSaving();
            if (results == null)
            {
                throw new Exception("Решения не найдены.");
            }

            // Every crystal gets a row of the same width. For example, rows of 3 and 4
            // coefficients give maxCoeffsCount 4 and maxOrder 3. The row of 3 is copied in and its
            // last slot stays 0.
            int maxCoeffsCount = results.Max(item => item.Coeffs.Length);
            int maxOrder = maxCoeffsCount - 1;

            double[] coeffs = new double[results.Length * maxCoeffsCount];
            for (int i = 0; i < results.Length; i++)
            {
                CrystalResult result = results[i];

                int count = Math.Min(maxCoeffsCount, result.Coeffs.Length);
                Array.Copy(result.Coeffs, 0, coeffs, i * maxCoeffsCount, count);
            }

            // Checked, freshly computed crystals map to true. Checked crystals holding a stored
            // solution map to false. Unchecked crystals map to null.
            bool?[] isValidArray = new bool?[Context.Result.Length];
            for (int i = 0; i < Context.Result.Length; i++)
            {
                isValidArray[i] = Context.States.IsChecked(i) ? !Context.States.IsAlreadyComputed(i) : default(bool?);
            }

            // Обновляет качество, даты и элементы решений кристалов.
            UpdateWLInfo(Context);

            // Context.WLInfo was refreshed by UpdateWLInfo just before, so the written entries
            // carry the current quality, date and elements.
            TWL_Net wl = Utility.CreateWL(
                Context.WLInfo,
                Context.AllElementLines,
                Context.UnfilteredCrystals,
                Context.Result.TwoRowShifts,
                coeffs,
                maxOrder,
                isValidArray,
                Context.WLBackup.GetPoints());

            // The OR sets the 512 bit for two-row spectra and leaves the other flag bits as they
            // are.
            if (Context.Spectrum.Spe.Is2Row())
            {
                // Признак двухстрочного спектра.
                wl.Flag |= 512;
            }

            return wl;
        }

        /// <summary>
        /// Сохраняет wl в указанный файл.
        /// </summary>
        /// <param name="fileName">Полный путь.</param>
        public void Save(string fileName)
        {
            // The whole WL is built before anything is written, so an exception from CreateWL
            // leaves the file untouched.
            TWL_Net wl = CreateWL();
            wl.SaveFile(fileName);
        }

        #endregion

        #region UpdateBeforeCalibration methods

        /// <summary>
        /// Сбрасывает состояния вычисленных кристаллов перед калибровкой.
        /// </summary>
        public void UpdateBeforeCalibration(CalibrationMode mode)
        {
            // Recalibrate turns every computed state back into an unstarted or few-peaks state,
            // including checked and stored ones. CalibrateUp does this only for unchecked computed
            // states, so checked solutions are kept. Any other mode throws. In both modes,
            // non-computed states are left as they are.
            if (mode == CalibrationMode.Recalibrate)
            {
                foreach (AwCrystalStateContext crystalStateContext in CrystalContextCollection)
                {
                    if (crystalStateContext.State is ComputedAwCrystalState)
                    {
                        crystalStateContext.State = CreateCrystaleState(crystalStateContext);
                    }
                }
            }
            else if (mode == CalibrationMode.CalibrateUp)
            {
                foreach (AwCrystalStateContext crystalStateContext in CrystalContextCollection)
                {
                    if (crystalStateContext.State is ComputedAwCrystalState state && !state.IsChecked)
                    {
                        crystalStateContext.State = CreateCrystaleState(crystalStateContext);
                    }
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// A null crystal array throws. The info is rejected when it, or its entry array, is null,
        /// when the lengths differ, when any entry is null, or when any entry's group index or
        /// pixel count differs from the crystal at the same index.
        /// </summary>
        public static bool IsValidWLInfo(TWL_Net.WLInfo info, Crystal[] crystals)
        {
            if (crystals == null)
            {
                throw new ArgumentNullException(nameof(crystals));
            }

            int length = crystals.Length;

            if (info == null ||
                info.Crystals == null ||
                info.Crystals.Length != length ||
                info.Crystals.Contains(null))
            {
                return false;
            }

            for (int i = 0; i < length; i++)
            {
                Crystal crystal = crystals[i];
                TWL_Net.WLCrystal wlCrystal = info.Crystals[i];

                if (crystal == null ||
                    wlCrystal == null ||
                    wlCrystal.GroupIndex != crystal.GroupIndex ||
                    wlCrystal.PixelsLength != crystal.GroupInfo.PixelsPerCrystal)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Creates one empty entry for each crystal across all groups of the device.
        /// </summary>
        public static TWL_Net.WLInfo CreateWLInfo(Device device)
        {
            int length = device.GroupCollection.TotalCrystalsLength;

            TWL_Net.WLInfo info = new TWL_Net.WLInfo();
            info.Crystals = new TWL_Net.WLCrystal[length];

            for (int i = 0; i < length; i++)
            {
                info.Crystals[i] = TWL_Net.WLCrystal.CreateEmpty();
            }

            return info;
        }

        /// <summary>
        /// Обновляет информацию wl для сохранения в файл.
        /// Запись не обновляется для отмеченных кристаллов с ранее вычисленным решением
        /// (этот метод не выполняет вычислений).
        /// </summary>
        /// <param name="context">Контекст калибровки.</param>
        public static void UpdateWLInfo(CalibrationContext context)
        {
            // All entries updated in one call share a single timestamp.
            DateTime now = DateTime.Now;
            for (int i = 0; i < context.Crystals.Length; i++)
            {
                bool isValid = context.States.IsValid(i);
                bool isChecked = context.States.IsChecked(i);
                bool isAlreadyComputed = context.States.IsAlreadyComputed(i);

                // Checked crystals with a stored solution keep their loaded entry unchanged,
                // including its date, elements and quality.
                if (isChecked && isAlreadyComputed)
                {
                    continue;
                }

                Crystal crystal = context.Crystals[i];
                TWL_Net.WLCrystal wlCrystal = context.WLInfo.Crystals[i];
                // Checked crystals become Good or BadFitQuality depending on validity. Unchecked
                // crystals become NotCalc.
                wlCrystal.Quality = isChecked ?
                    isValid ? TWL_Net.WLQuality.Good : TWL_Net.WLQuality.BadFitQuality :
                    TWL_Net.WLQuality.NotCalc;
                wlCrystal.Type = TWL_Net.WLType.Spectral;
                wlCrystal.Modified = now;
                // ToArray copies the list, so later edits to context.Elements do not reach the
                // entry. A null list stays null.
                wlCrystal.Elements = context.Elements == null ? null : context.Elements.ToArray();
                wlCrystal.GroupIndex = crystal.GroupIndex;
                wlCrystal.PixelsLength = crystal.GroupInfo.PixelsPerCrystal;
            }
        }

        /// <summary>
        /// Высчитывает дальности длин волн между кристаллами и вычисляет среднюю длину 
        /// для каждого фотоприемника.
        /// </summary>
        /// <returns>Массив расстояний между решениями, сгруппированных по приемнику.</returns>
        private double[] ComputeAverageGapsInWl()
        {
            // The gaps are indexed by global crystal index. Null marks crystals with no usable
            // gap.
            double?[] gaps = ComputeGapsInWlForInterpolation();

            double[] groupGap = new double[Context.Device.Groups.Length];
            for (int g = 0; g < groupGap.Length; g++)
            {
                double sum = 0;
                double num = 0;
                foreach (Crystal crystal in Context.Crystals)
                {
                    if (crystal.GroupIndex == g)
                    {
                        double? v = gaps[crystal.GlobalIndex];
                        if (v != null)
                        {
                            sum += v.Value;
                            num++;
                        }
                    }
                }
                // The group gap is the mean of its non-null gaps, or 0 if there are none. For
                // example, gaps 0.2, null and 0.4 in one group give 0.3.
                groupGap[g] = num == 0 ? 0 : sum / num;
            }

            double[] result = new double[Context.Crystals.Length];

            foreach (Crystal crystal in Context.Crystals)
            {
                result[crystal.GlobalIndex] = groupGap[crystal.GroupIndex];
            }

            return result;
        }

        /// <summary>
        /// The gap of crystal i is its MinLambda minus the MaxLambda of crystal i-1. It is computed
        /// only when both crystals are valid and have results, and crystal i is not the first in
        /// its group. An overlap gives a negative gap, for example previous max 400.5 and current
        /// min 400.0 give -0.5.
        /// </summary>
        private double?[] ComputeGapsInWlForInterpolation()
        {
            if (Length == 0)
            {
                // With no crystals the result is null. With one crystal it is a single null gap.
                return default(double?[]);
            }
            else if (Length == 1)
            {
                return new double?[1];
            }

            double?[] gaps = new double?[Length];
            CrystalResult leftCrystalResult = default(CrystalResult);

            for (int i = 0; i < Length; i++)
            {
                CrystalResult crystalResult = IsValid(i) ?
                    SafetyGetResult(i) : 
                    default(CrystalResult);

                if (crystalResult == null || leftCrystalResult == null)
                {
                    gaps[i] = default(double?);
                }
                else if (crystalResult.Crystal.IsFirstInGroup())
                {
                    gaps[i] = default(double?);
                }
                else
                {
                    gaps[i] = crystalResult.MinLambda - leftCrystalResult.MaxLambda;
                }

                // The neighbour is replaced even when it is null, so a gap is measured only
                // between directly adjacent valid crystals.
                leftCrystalResult = crystalResult;
            }

            return gaps;
        }

        /// <summary>
        /// Создает список решений CrystalResult для сохранения.
        /// Для всех неотмеченных кристаллов создается решение, 
        /// равномерно распределенное между ближайшими решениями в группе.
        /// Если ближайших решений нет, используется диапазон длин волн группы.
        /// </summary>
        private CrystalResult[] GetResultForSaving()
        {
            // Checked crystals take their own result, which is null if not computed. Each
            // unchecked crystal starts a run that ends before the next valid result in its group,
            // or at the group's end. The whole run is filled at once, then i jumps to the run's
            // last crystal, so the loop's i++ continues after it.
            double[] gaps = ComputeAverageGapsInWl();

            CrystalResult[] results = new CrystalResult[Length];
            for (int i = 0; i < Length; i++)
            {
                if (Context.States.IsChecked(i))
                {
                    results[i] = SafetyGetResult(i);
                    continue;
                }

                double gap = gaps[Context.Crystals[i].GlobalIndex];

                CrystalGroupInfo gi = Context.Crystals[i].GroupInfo;

                CrystalResult left = Context.GetBeforeValidResultInGroupByGlobalIndex(i);
                CrystalResult right = Context.GetAfterValidResultInGroupByGlobalIndex(i);

                int crystalResult = i;
                int count = 0;

                if (right == default(CrystalResult))
                {
                    // For example, with StartCrystalIndex 8, CrystalsLength 4 and i = 10, the run
                    // has 2 crystals and i becomes 11.
                    count = Context.Crystals[i].StartCrystalIndex + 
                        Context.Crystals[i].GroupInfo.CrystalsLength - crystalResult;
                    i = Context.Crystals[i].StartCrystalIndex + 
                        Context.Crystals[i].GroupInfo.CrystalsLength - 1;
                }
                else
                {
                    count = right.Crystal.GlobalIndex - crystalResult;
                    i = right.Crystal.GlobalIndex - 1;
                }

                double min = default(double);
                double max = default(double);
                double length = default(double);
                if (left == default(CrystalResult) && right == default(CrystalResult) ||
                    left != default(CrystalResult) && right != default(CrystalResult))
                {
                    // With no neighbours, the run spans the group's wavelength range. With both
                    // neighbours, it spans the space between them, less one gap on each side.
                    if (left == default(CrystalResult))
                    {
                        min = gi.MinWavelength;
                        max = gi.MaxWavelength;
                    }
                    else
                    {
                        min = left.MaxLambda + gap;
                        max = right.MinLambda - gap;
                    }

                    // For example, min 500, max 520, gap 1 and count 3 give length (20 - 2) / 3 =
                    // 6. The crystals then start at 500, 507 and 514, and the last ends at 520.
                    length = (max - min - (count - 1) * gap) / count;
                }
                else if (left == default(CrystalResult))
                {
                    // With only a right neighbour, each crystal copies its length and the run is
                    // placed to its left. For example, right.MinLambda 600, length 10, gap 1 and
                    // count 2 give starts at 578 and 589, ending 1 below 600.
                    length = right.Length;

                    min = right.MinLambda - count * (length + gap);
                    max = right.MinLambda - gap;
                }
                else
                {
                    // With only a left neighbour, the run is placed to its right, starting one gap
                    // after left.MaxLambda and copying its length.
                    length = left.Length;

                    min = left.MaxLambda + gap;
                    max = left.MaxLambda + count * (length + gap);
                }

                for (int j = 0; j < count; j++)
                {
                    Crystal crystal = Context.Crystals[crystalResult + j];
                    double crystalMin = min + j * (length + gap);

                    // Each filled crystal gets a polynomial with offset crystalMin, per-pixel step
                    // length / PixelsPerCrystal and a zero third coefficient.
                    results[crystalResult + j] = new CrystalResult(
                        new double[] { crystalMin, length / gi.PixelsPerCrystal, 0 }, 
                        crystal);
                }
            }

            return results;
        }

        #endregion

        #region CreateCrystaleState

        private AwCrystalState CreateCrystaleState(
            AwCrystalStateContext crystalStateContext)
        {
            Crystal crystal = crystalStateContext.Crystal;
            AwCrystalState state = null;

            // A peak count equal to the minimum is enough to get an Unstarted state.
            if (crystal.Peaks.Length < Context.Settings.MinPeaksNumberPerCrystal)
            {
                state = new FewPeaksAwCrystalState(crystalStateContext);
            }
            else
            {
                state = new UnstartedAwCrystalState(crystalStateContext);
            }

            return state;
        }

        #endregion

        /// <summary>
        /// Создает начальную коллекцию состояний кристалов на основе имеющейся wl информации.
        /// </summary>
        private void InitializeCrystalStateCollection()
        {
            CrystalContextCollection = new AwCrystalStateContextCollection();

            // The spectrum's stored C time is converted so it can be compared with the WL
            // modification dates.
            DateTime spectrumDate = DateTimeUtility.CTimeToDateTime(Context.Spectrum.Spe.Time);

            for (int i = 0; i < Context.Crystals.Length; i++)
            {
                Crystal originalCrystal = Context.Crystals[i];
                Crystal crystal = Context.UnfilteredCrystals[i];
                // Each context pairs the crystal from Context.Crystals with the one at the same
                // index in UnfilteredCrystals.
                AwCrystalStateContext crystalStateContext = new AwCrystalStateContext(originalCrystal, crystal);

                AwCrystalState state = null;

                TWL_Net.WLCrystal wlCrystal = Context.WLInfo.Crystals[i];

                TimeSpan difference = wlCrystal.Modified - spectrumDate;

                bool isGood = wlCrystal.Quality == TWL_Net.WLQuality.Good;
                bool isBadFitQuality =
                    wlCrystal.Quality == TWL_Net.WLQuality.BadFitQuality ||
                    wlCrystal.Quality == TWL_Net.WLQuality.BadFitError;
                // The stored solution counts as current only if it was made at or after the
                // spectrum time and within IterationValidPeriod. For example, with a period of 1
                // day, a solution made 3 hours after the spectrum is valid, and one made before
                // the spectrum is not.
                bool isValidPeriod = TimeSpan.Zero <= difference && difference <= Context.Settings.IterationValidPeriod;

                // Good entries become checked stored successes. BadFitQuality and BadFitError
                // entries become checked stored bad results. Every other quality gets a fresh
                // state.
                if (isGood)
                {
                    state = new AlreadySuccessAwCrystalState(
                        crystalStateContext, 
                        true, 
                        CreateAlreadyComputedResult(i),
                        wlCrystal.Elements, 
                        wlCrystal.Modified, 
                        spectrumDate, 
                        isValidPeriod);
                }
                else if (isBadFitQuality)
                {
                    state = new AlreadyBadResultAwCrystalState(
                        crystalStateContext, 
                        true,
                        CreateAlreadyComputedResult(i), 
                        wlCrystal.Elements, 
                        wlCrystal.Modified, 
                        spectrumDate, 
                        isValidPeriod);
                }
                else
                {
                    state = CreateCrystaleState(crystalStateContext);
                }

                crystalStateContext.State = state;
                // Contexts are added in crystal order, so the collection index equals the index
                // into Context.Crystals.
                CrystalContextCollection.Add(crystalStateContext);
            }
        }
    }
}
