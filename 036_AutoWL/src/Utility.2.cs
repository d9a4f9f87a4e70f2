/*
 * Static helpers for a wavelength-calibration workflow. They split detected peaks into crystals by
 * pixel range and filter each crystal's peaks and each element's reference lines sector by sector.
 * They also match each crystal's converted peaks against reference lines to build scored TWLPoint
 * lists, and build a TWL_Net from per-crystal polynomial coefficients and shifts. CreateWL drives
 * the main chain: ComputeCalibrationPoints runs ComputePixelSize, ComputeCorrelation,
 * ComputePeakShift and three quality passes in turn, and only afterwards does ShiftCoeffs rewrite
 * the coefficients in place for Init. Coefficients travel as one flat array with pow + 1 values
 * per crystal, in crystal order; ComputeCalibrationPoints, ShiftCoeffs and CreateWL all walk it
 * that way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AtomNET;
using AutoWL.Properties;

namespace AutoWL
{
	public static partial class Utility
	{
		#region MathArrayUtilities

		/// <summary>
		/// Returns only the index half of ComputeMaxIndexValue, so an empty array gives 0.
		/// </summary>
		public static int ComputeMaxIndex(double[] array)
		{
			int maxIndex;
			double maxValue;
			ComputeMaxIndexValue(array, out maxIndex, out maxValue);
			return maxIndex;
		}

		public static void ComputeMaxIndexValue(double[] array, out int maxIndex, out double maxValue)
		{
			// Starting from 0 and Double.MinValue means any finite element replaces the seed, and
			// an empty array leaves both outputs at these values.
			int maxIndexForVarOnly = 0;
			double maxValueForVarOnly = Double.MinValue;

			for (int i = 0; i < array.Length; i++)
			{
				double value = array[i];
				// The strict comparison keeps the first of equal maxima, e.g. {3, 7, 7} yields
				// index 1 and value 7; NaN entries never compare greater and are passed over.
				if (maxValueForVarOnly < value)
				{
					maxValueForVarOnly = value;
					maxIndexForVarOnly = i;
				}
			}

			maxIndex = maxIndexForVarOnly;
			maxValue = maxValueForVarOnly;
		}

		#endregion

		#region Crystal utilities

		/// <summary>
		/// Compares every group's PixelsPerCrystal with the first group's and returns false at the
		/// first mismatch; a single group counts as constant. A null list and an empty list both
		/// throw, so callers need at least one group.
		/// </summary>
		public static bool IsConstantPixelsPerCrystal(IList<CrystalGroupInfo> groups)
		{
			if (groups == null)
				throw new ArgumentNullException("groups");

			if (groups.Count <= 0)
				throw new ArgumentOutOfRangeException("groups.Length", "Should be greater than 0.");

			int localLength = groups.Count;
			int localPixelsPerCrystal = groups[0].PixelsPerCrystal;

			for (int i = 1; i < localLength; i++)
			{
				if (groups[i].PixelsPerCrystal != localPixelsPerCrystal)
					return false;
			}

			return true;
		}

		public static string GetGroupsInfo(IList<CrystalGroupInfo> groups)
		{
			return GetGroupsInfo(groups, true, true);
		}

		/// <summary>
		/// Builds a one-line text summary of the groups; an empty list gives an empty string rather
		/// than an exception. Each two-row group is prefixed with "(x2) " when showTwoRow is set.
		/// </summary>
		public static string GetGroupsInfo(IList<CrystalGroupInfo> groups, bool showPixelsPerCrystal, bool showTwoRow)
		{
			if (groups == null)
				throw new ArgumentNullException("groups");

			if (groups.Count == 0)
				return String.Empty;

			int lastIndex = groups.Count - 1;
			int localLength = groups.Count;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// A lone group is printed as "crystals x pixels", e.g. 38 crystals of 2048 pixels give
			// "38 x 2048", or just "38" when pixel counts are hidden.
			if (localLength == 1)
			{
				CrystalGroupInfo info = groups[0];
				if (showTwoRow && info.IsTwoRow)
					sb.AppendFormat("{0} ", "(x2)");

				if (showPixelsPerCrystal)
					sb.AppendFormat("{0} x {1}", info.CrystalsLength, info.PixelsPerCrystal);
				else
					sb.Append(info.CrystalsLength);
			}
			else
			{
				// With at least two groups the check cannot throw; a shared pixel count is
				// factored out, e.g. groups of 12 and 26 crystals at 2048 pixels give "(12 + 26) x
				// 2048".
				if (IsConstantPixelsPerCrystal(groups))
				{
					int pixelsPerCrystal = groups[0].PixelsPerCrystal;

					if (showPixelsPerCrystal)
						sb.Append("(");

					CrystalGroupInfo info;
					for (int i = 0; i < localLength; i++)
					{
						info = groups[i];
						if (showTwoRow && info.IsTwoRow)
							sb.AppendFormat("{0} ", "(x2)");

						sb.Append(info.CrystalsLength);
						// Separators go only between groups, never after the last one.
						if (i != lastIndex)
							sb.Append(" + ");
					}

					if (showPixelsPerCrystal)
						sb.AppendFormat(") x {0}", pixelsPerCrystal);
				}
				else
				{
					// Each group carries its own factor, e.g. "(12 x 2048) + (26 x 1024)", or "12
					// + 26" without pixel counts.
					CrystalGroupInfo info;
					for (int i = 0; i < localLength; i++)
					{
						info = groups[i];
						if (showTwoRow && info.IsTwoRow)
							sb.AppendFormat("{0} ", "(x2)");

						if (showPixelsPerCrystal)
							sb.AppendFormat("({0} x {1})", info.CrystalsLength, info.PixelsPerCrystal);
						else
							sb.Append(info.CrystalsLength);

						if (i != lastIndex)
							sb.Append(" + ");
					}
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// True only when both arrays have the same number of groups and each pair, compared in
		/// order, agrees on CrystalsLength and PixelsPerCrystal; IsTwoRow and StartCrystalIndex are
		/// not compared.
		/// </summary>
		public static bool ValidateDeviceGroups(Device device, TSPE_Net spe, CrystalGroupInfo[] speGroups)
		{
			int length = device.Groups.Length;

			if (length != speGroups.Length)
				return false;

			CrystalGroupInfo deviceGroup;
			CrystalGroupInfo speGroup;

			for (int i = 0; i < length; i++)
			{
				deviceGroup = device.Groups[i];
				speGroup = speGroups[i];

				if (deviceGroup.CrystalsLength != speGroup.CrystalsLength ||
					deviceGroup.PixelsPerCrystal != speGroup.PixelsPerCrystal)
				{
					return false;
				}
			}

			return true;
		}

		#endregion

		/// <summary>
		/// Thins reference lines element by element: each element's lines, in input order, are cut
		/// into wavelength sectors of sectorLengthWL starting at that element's first coordinate,
		/// and in each sector only lines at or above a threshold from
		/// ComputeThresholdByMaxNumberOfPeaks survive. Survivors of all elements are merged into
		/// one list ascending by coordinate. The sector walk reads Coords[0] as the lowest value,
		/// so each element's lines need ascending coordinates.
		/// </summary>
		public static Lines FilterSortedLines(Lines lines, int maxLinesPerSector, double sectorLengthWL)
		{
			// With fewer than two lines nothing is filtered, and a clone is returned so the caller
			// never gets the input instance back.
			if (lines.Length < 2)
				return lines.Clone();

			List<double> filteredCoords = new List<double>(lines.Length);
			List<double> filteredValues = new List<double>(lines.Length);
			List<int> filteredElems = new List<int>(lines.Length);

			// Уникальные (i.e. различные) элементы.
			List<int> differentElems = new List<int>();
			// Distinct keeps first-appearance order; that only sets the processing order, because
			// survivors are placed by coordinate.
			differentElems.AddRange(lines.Elems.Distinct());

			// Для каждого элемента
			foreach (int curElem in differentElems)
			{
				// Сколько в линиях строк, равно [curElem].
				int elemLinesCount = lines.Elems.Count(x => (x == curElem));

				// Одна из элементарных линий, отсортированных по длине волны.
				List<double> elemLinesCoords = new List<double>();
				// Значение элементарной линии.
				List<double> elemLinesValues = new List<double>();
				// Номер элемента элементарной линии.
				List<int> elemLinesElems = new List<int>();

				// Выбираем все линии [i], где [Lines.Elems[i] == curElem]
				for (int i = 0; i < lines.Length; i++)
				{
					// Copies the element's lines into their own Lines, so sector indices below
					// refer to this subsequence, not to the input.
					if (lines.Elems[i] == curElem)
					{
						elemLinesCoords.Add(lines.Coords[i]);
						elemLinesValues.Add(lines.Values[i]);
						elemLinesElems.Add(lines.Elems[i]);
					}
				}

				Lines curElemLines = new Lines(
					coords: elemLinesCoords.ToArray(),
					values: elemLinesValues.ToArray(),
					elems: elemLinesElems.ToArray());

				// Длина волны, соответствующая началу сектора.
				double currentSectorStartCoord = curElemLines.Coords[0];
				// Конец сектора.
				double currentSectorEndCoord = currentSectorStartCoord + sectorLengthWL;

				// Текущий сектор
				int currentIndexOfStartCoordInSector = 0;
				// Both indices are inclusive bounds into curElemLines; sectorIndex counts closed
				// sectors and fixes where the next sector ends.
				int currentIndexOfEndCoordInSector = 0;
				int sectorIndex = 0;

				// Если количество линий меньше двух, то обрабатывать не нужно.
				if (curElemLines.Length >= 2)
				{
					// A sector closes when a line reaches its end, covering up to the previous
					// line; the last line always closes the final sector including itself. With
					// length 10 and coords 100, 104, 112, 115, 131, index 2 (112 ≥ 110) closes
					// [0..1], then index 4, being last, closes [2..4].
					for (int curLineIndex = 1; curLineIndex < curElemLines.Length; curLineIndex++)
					{
						double currentCoord = curElemLines.Coords[curLineIndex];

						if (curLineIndex == curElemLines.Length - 1)
							currentIndexOfEndCoordInSector = curLineIndex;
						else
						{
							// Lines before the boundary stay open in the current sector; the
							// crossing line is excluded here and later starts the next sector.
							if (currentCoord >= currentSectorEndCoord)
								currentIndexOfEndCoordInSector = curLineIndex - 1;
							else
								continue;
						}

						// Определяем интенсивность элемента, который нужно отфильтровать.
						double currThreshold = curElemLines.ComputeThresholdByMaxNumberOfPeaks(maxLinesPerSector / differentElems.Count, currentIndexOfStartCoordInSector, currentIndexOfEndCoordInSector);

						// Количество текущих меток в секторе.
						int curFilteredLinesCountInSector = 0;

						// Добавить найденные линии.
						double currentLineValue;
						// The threshold was computed for a per-element share of maxLinesPerSector
						// (integer division, e.g. 10 over 3 elements gives 3). Lines are taken in
						// coordinate order, and the loop stops after maxLinesPerSector accepted
						// lines, the full figure.
						for (int index4Sector = currentIndexOfStartCoordInSector; index4Sector <= currentIndexOfEndCoordInSector; index4Sector++)
						{
							currentLineValue = curElemLines.Values[index4Sector];

							// Выполняем фильтрацию по значению.
							if (currentLineValue >= currThreshold)
							{
								// Сначала нужно найти индекс в массиве, по которому будет вставляться элемент.
								int insertIndex = filteredCoords.FindIndex((double x) => x >= curElemLines.Coords[index4Sector]);

								// Если не найден, то вставляем в конец всей коллекции.
								if (insertIndex == -1)
									insertIndex = filteredCoords.Count;


								// Inserting before the first stored coordinate that is at least as
								// large keeps the merged list ascending; on ties the new line goes
								// before existing equal ones. All three lists use the same index,
								// so they stay parallel.
								filteredCoords.Insert(insertIndex, curElemLines.Coords[index4Sector]);
								filteredValues.Insert(insertIndex, currentLineValue);
								filteredElems.Insert(insertIndex, curElemLines.Elems[index4Sector]);

								++curFilteredLinesCountInSector;

								// Добавлено базовое количество линий.
								if (curFilteredLinesCountInSector == maxLinesPerSector)
									break;
							}
							else
							{
								// Меньше порога - пропускаем.
							}
						}

						// Начать с новой пиковой метки.
						currentIndexOfStartCoordInSector = curLineIndex;
						// The line that closed the sector opens the next one.
						++sectorIndex;

						// Ends are multiples of the sector length from the element's first
						// coordinate, not from the closing line: with start 100 and length 10 the
						// third sector ends at 130, however widely the lines are spaced.
						currentSectorEndCoord = currentSectorStartCoord
							+ sectorIndex * sectorLengthWL
							+ sectorLengthWL;
					}
				}
				else
				{
					// An element with only one line keeps it unconditionally, placed in coordinate
					// order like the others.
					int insertIndex = filteredCoords.FindIndex((double x) => x >= curElemLines.Coords[0]);
					if (insertIndex == -1)
						insertIndex = filteredCoords.Count;
					filteredCoords.Insert(insertIndex, curElemLines.Coords[0]);
					filteredValues.Insert(insertIndex, curElemLines.Values[0]);
					filteredElems.Insert(insertIndex, curElemLines.Elems[0]);
				}
			}

			return new Lines(
				coords: filteredCoords.ToArray(),
				values: filteredValues.ToArray(),
				elems: filteredElems.ToArray());
		}

		/// <summary>
		/// Deletes each subdirectory of path recursively, ignoring any that fail, and leaves files
		/// directly inside path in place. CreateDirectory then makes sure the folder exists and
		/// does nothing if it already does.
		/// </summary>
		public static void PrepareClearDirectory(string path)
		{
			if (System.IO.Directory.Exists(path))
			{
				var dirs = System.IO.Directory.GetDirectories(path);
				foreach (string dir in dirs)
				{
					try
					{
						System.IO.Directory.Delete(dir, true);
					}
					catch
					{ }
				}
			}

			System.IO.Directory.CreateDirectory(path);
		}

		/// <summary>
		/// Names a new folder after the local time as four-digit year, two-digit month and day,
		/// underscore, two-digit hour, minute and second, underscore, four-digit milliseconds. Two
		/// calls within the same millisecond produce the same name, and the second throws
		/// ApplicationException.
		/// </summary>
		public static string CreateLogDirectory(string baseDirectory)
		{
			DateTime now = DateTime.Now;
			string logDirectoryName = String.Format("{0:D4}{1:D2}{2:D2}_{3:D2}{4:D2}{5:D2}_{6:D4}", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond);
			string logDirectory = System.IO.Path.Combine(baseDirectory, logDirectoryName);
			if (System.IO.Directory.Exists(logDirectory))
				throw new ApplicationException("Directory already exists.");
			System.IO.Directory.CreateDirectory(logDirectory);

			return logDirectory;
		}

		/// <summary>
		/// Builds one TWLMinMax per crystal from parallel arrays: the range runs from shift +
		/// StartPixel to that plus PixelsPerCrystal, e.g. shift 1.5, StartPixel 2048 and 2048
		/// pixels give 2049.5 to 4097.5.
		/// </summary>
		public static TWLMinMax[] ComputeMinMaxes(Crystal[] crystals, double[] shifts)
		{
			if (crystals == null)
				throw new ArgumentNullException("crystals");
			if (shifts == null)
				throw new ArgumentNullException("shifts");
			if (crystals.Length != shifts.Length)
				throw new ArgumentOutOfRangeException("shifts", "Length of shift array should be same as length of crystal array.");

			int length = crystals.Length;
			TWLMinMax[] minmaxes = new TWLMinMax[length];

			TWLMinMax minmax;
			Crystal crystal;
			double shift;
			for (int i = 0; i < length; i++)
			{
				crystal = crystals[i];
				shift = shifts[i];

				// Вычисляем минимакс.
				minmax = new TWLMinMax(
					shift + crystal.StartPixel,
					shift + crystal.StartPixel + crystal.GroupInfo.PixelsPerCrystal);

				minmaxes[i] = minmax;
			}

			return minmaxes;
		}

		/// <summary>
		/// Rewrites the flat coefficient array in place, one block of pow + 1 values per crystal
		/// for the first crystalsLength crystals. Each block goes through Polynom.LinearTrans with
		/// that crystal's shift (negated when plusOrMinus is false) and scale 1. coeffs must hold
		/// at least crystalsLength * (pow + 1) values and shifts at least crystalsLength, because
		/// the pointer walk has no bounds check.
		/// </summary>
		public unsafe static void ShiftCoeffs(double[] coeffs, int crystalsLength, int pow, double[] shifts, bool plusOrMinus)
		{
			fixed (double* pWaveCoeffs = new double[pow + 1], pCoeffs = coeffs)
			{
				double* pCoeffsLocal = pCoeffs;

				for (int i = 0; i < crystalsLength; i++)
				{
					double shiftForLocalVarOnly = shifts[i];

					if (!plusOrMinus)
						shiftForLocalVarOnly = -shiftForLocalVarOnly;

					// The result lands in the scratch buffer, not in the block being read, and is
					// copied over the block afterwards.
					Polynom.LinearTrans(pWaveCoeffs, pCoeffsLocal, pow, shiftForLocalVarOnly, 1);

					for (int j = 0; j <= pow; j++)
						pCoeffsLocal[j] = pWaveCoeffs[j];

					// Steps to the next crystal's block; the fixed stride is why the array layout
					// has to be pow + 1 values per crystal.
					pCoeffsLocal += pow + 1;
				}
			}
		}

		/// <summary>
		/// Builds a TWL_Net from per-crystal coefficients. The order matters because coeffs is
		/// rewritten in place and the caller's array changes too. Calibration points and shiftsOne
		/// are computed from the coefficients as received, then each block is shifted by
		/// -StartPixel and then by -shiftsOne, and the shifted array goes to Init.
		/// </summary>
		public static TWL_Net CreateWL(TWL_Net.WLInfo info, Lines standardPeaks, Crystal[] crystals, double[] twoRowShifts, double[] coeffs, int pow, bool?[] crystalPointsModes, TWLPoint[] oldPoints)
		{
			if (crystals == null)
				throw new ArgumentNullException("crystals");
			if (crystals.Length == 0)
				throw new ArgumentException("Length should be greater than 0.", "crystals");
			if (pow < 0)
				throw new ArgumentOutOfRangeException("pow", "Should be greater than or equal to 0.");
			if (coeffs == null)
				throw new ArgumentNullException("coeffs");
			// Every later pointer walk strides pow + 1 values per crystal, so the length is
			// checked here once.
			if (coeffs.Length != (pow + 1) * crystals.Length)
				throw new ArgumentException("Length should be equal to (pow + 1) * (number of crystals).");

			TWL_Net wl = new TWL_Net();

			if (info != null)
				wl.SetInfo(info);

			Crystal firstCrystalForCalibration = crystals[0];
			// 0.05 and 10 go to ErrorComputer as step size in pixels and half count. This call has
			// to come before ShiftCoeffs, because it reads each block in the crystal-local form it
			// arrives in.
			TWLPoint[] points = ComputeCalibrationPoints(0.05, 10, standardPeaks, crystals, coeffs, pow, crystalPointsModes, oldPoints);

			// Start pixels become the first shift, applied with plusOrMinus false, i.e. as
			// -StartPixel per crystal.
			double[] firstCrystalGlobalIndicies = crystals.Select(item => (double)item.StartPixel).ToArray();
			// shiftsOne is taken from the unshifted coefficients and is reused for the second
			// shift, for Init and for ComputeMinMaxes, so all three see the same values.
			double[] shiftsOne = ComputeShifts(crystals, coeffs, pow, true);
			ShiftCoeffs(coeffs, crystals.Length, pow, firstCrystalGlobalIndicies, false);
			ShiftCoeffs(coeffs, crystals.Length, pow, shiftsOne, false);
			wl.Init(
				crystals.Length,
				firstCrystalForCalibration.GroupInfo.PixelsPerCrystal,
				pow,
				coeffs,
				shiftsOne,
				twoRowShifts,
				CreateGroupIndices(crystals),
				ComputeMinMaxes(crystals, shiftsOne),
				points);

			return wl;
		}






		#region temp

		public static double ComputePolynomDy(double[] coeffs, double dx)
		{
			return ComputePolynomDy(coeffs, 0, dx);
		}

		/// <summary>
		/// Returns the change of the polynomial over dx starting at x0; the other overload fixes x0
		/// at 0.
		/// </summary>
		public static double ComputePolynomDy(double[] coeffs, double x0, double dx)
		{
			double y0 = CoreUtility.Transform(x0, coeffs);
			return CoreUtility.Transform(x0 + dx, coeffs) - y0;
		}

		/// <summary>
		/// Average step per pixel over the range: (f(start + length) - f(start)) / length. E.g.
		/// f(x) = 400 + 0.01x over 2048 pixels from 0 gives (420.48 - 400) / 2048 = 0.01. A zero
		/// length divides by zero and yields infinity or NaN instead of throwing.
		/// </summary>
		public unsafe static double ComputePixelSize(double startPixel, double pixelsLength, double* pCoeffs, int coeffsLength)
		{
			return (CoreUtility.Transform(startPixel + pixelsLength, pCoeffs, coeffsLength) - CoreUtility.Transform(startPixel, pCoeffs, coeffsLength)) / pixelsLength;
		}

		/// <summary>
		/// Pins the managed array so the pointer overload can read it; coeffs.Length counts as the
		/// number of coefficients.
		/// </summary>
		public unsafe static double ComputePixelSize(double startPixel, double pixelsLength, double[] coeffs)
		{
			fixed (double* pCoeffs = coeffs)
			{
				return ComputePixelSize(startPixel, pixelsLength, pCoeffs, coeffs.Length);
			}
		}

		#endregion

		/// <summary>
		/// Copies each crystal's GroupIndex into a parallel array, the form Init takes.
		/// </summary>
		public static int[] CreateGroupIndices(Crystal[] crystals)
		{
			int[] indices = new int[crystals.Length];
			for (int i = 0; i < crystals.Length; i++)
				indices[i] = crystals[i].GroupIndex;
			return indices;
		}

		/// <summary>
		/// Scores how well one match fits its reference line; callers feed the result as the error
		/// term of the quality. It uses fwhm from AverageCrystalPeakWidths at the sample index and
		/// compares the measured left, top and right diode readings against Helper_GetVoigt models
		/// of the surrounding reference lines. It returns the root of the summed squared slope
		/// differences, 0 when no line lies in the window, and -1 when pixelSize is not positive.
		/// </summary>
		private static double ComputePeakShift(MatchingPeak matchingPeak, Lines Lines, Crystal crystal, double pixelSize, bool UseLineIntensities)
		{
			if (pixelSize <= 0)
				return -1;


			MiddleMan mm = new MiddleMan();
			// The window half-width is 10 fwhm turned into line units by pixelSize, e.g. fwhm 2
			// pixels at 0.01 per pixel gives ±0.2 around StandardCoord.
			double fwhm = crystal.Peaks.AverageCrystalPeakWidths[matchingPeak.SampleIndex];

			// Taking everything in TN1 window
			double maxDist = fwhm * 10 * pixelSize;

			#region Выбрать все пиковые метки, которые попадают в окно TN1 (фиксированное)

			List<double> TN1Dots = new List<double>();
			List<double> TN1DotsIntensities = new List<double>();

			for (int i = 0; i < Lines.Coords.Length; i++)
				if (Math.Abs(Lines.Coords[i] - matchingPeak.StandardCoord) < maxDist)
				{
					// Each nearby line is stored as its pixel offset from the matched standard
					// coordinate, and intensities below 1 are raised to 1, so a weak line still
					// counts when weights are used.
					TN1Dots.Add((Lines.Coords[i] - matchingPeak.StandardCoord) / pixelSize);
					if (Lines.Values[i] >= 1)
						TN1DotsIntensities.Add(Lines.Values[i]);
					else
						TN1DotsIntensities.Add(1);
				}

			#endregion

			#region Транслировать [FWHM * 1.75] с независимыми интенсивностями

			List<double> TN1DotNorms = new List<double>();


			double leftDots = crystal.Peaks.LeftDiodes[matchingPeak.SampleIndex];
			double topDots = crystal.Peaks.TopDiodes[matchingPeak.SampleIndex];
			double rightDots = crystal.Peaks.RightDiodes[matchingPeak.SampleIndex];

			double lf = 0;
			double tf = 0;
			double rf = 0;


			double FluorTnV0;
			double FluorTnV1;
			double FluorTnV2;

			// Model values of the matched line alone at pixel offsets -1, 0 and +1, scaled by that
			// line's intensity when UseLineIntensities is set.
			if (UseLineIntensities)
			{
				FluorTnV0 = mm.Helper_GetVoigt(fwhm, 0.7, 0, -1) * Lines.Values[matchingPeak.StandardIndex];
				FluorTnV1 = mm.Helper_GetVoigt(fwhm, 0.7, 0, 0) * Lines.Values[matchingPeak.StandardIndex];
				FluorTnV2 = mm.Helper_GetVoigt(fwhm, 0.7, 0, 1) * Lines.Values[matchingPeak.StandardIndex];
			}
			else
			{
				FluorTnV0 = mm.Helper_GetVoigt(fwhm, 0.7, 0, -1);
				FluorTnV1 = mm.Helper_GetVoigt(fwhm, 0.7, 0, 0);
				FluorTnV2 = mm.Helper_GetVoigt(fwhm, 0.7, 0, 1);
			}

			double SampleV0 = 0;
			double SampleV1 = 0;
			double SampleV2 = 0;
			// The same three samples summed over every line in the window, each shifted by its own
			// offset; these are the denominators below.
			for (int j = 0; j < TN1Dots.Count; j++)
			{
				if (UseLineIntensities)
				{
					SampleV0 += mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j] - 1) * TN1DotsIntensities[j];
					SampleV1 += mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j]) * TN1DotsIntensities[j];
					SampleV2 += mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j] + 1) * TN1DotsIntensities[j];
				}
				else
				{
					SampleV0 += mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j] - 1);
					SampleV1 += mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j]);
					SampleV2 += mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j] + 1);
				}
			}

			// Each diode reading is scaled by single-line model over summed model, and left as
			// measured when the sum is not positive.
			lf = leftDots;
			if (SampleV0 > 0)
				lf *= FluorTnV0 / SampleV0;

			tf = topDots;
			if (SampleV1 > 0)
				tf *= FluorTnV1 / SampleV1;

			rf = rightDots;
			if (SampleV2 > 0)
				rf *= FluorTnV2 / SampleV2;

			// Baseline slope from the three scaled readings: ±1.5 when an outer reading is the
			// largest, else (r - l) / (4 (t - (l + r) / 2)). E.g. l = 2, t = 10, r = 4 gives 2 /
			// 28 ≈ 0.071; if t does not exceed the mean of l and r the slope stays 0.
			double slopeFlr = 0;
			if ((rf > tf) && (rf > lf))
				slopeFlr = 1.5;
			else if ((lf > tf) && (lf > rf))
				slopeFlr = -1.5;
			else if (tf - (lf + rf) / 2 > 0)
				slopeFlr = (rf - lf) / (4.0 * (tf - (lf + rf) / 2.0));

			#endregion

			#region Вычисляем все «скользящие» относительные разности

			// For each window line its own model contribution is added to the single-line model
			// before scaling, and the slope is recomputed with the outer cases set to ±1. The
			// difference from the baseline slope is recorded.
			for (int j = 0; j < TN1Dots.Count; j++)
			{

				double FluorTnVj;
				double FluorTnV0j;
				double FluorTnV2j;
				if (UseLineIntensities)
				{
					FluorTnVj = mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j] - 1) * TN1DotsIntensities[j];
					FluorTnV0j = mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j]) * TN1DotsIntensities[j];
					FluorTnV2j = mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j] + 1) * TN1DotsIntensities[j];
				}
				else
				{
					FluorTnVj = mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j] - 1);
					FluorTnV0j = mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j]);
					FluorTnV2j = mm.Helper_GetVoigt(fwhm, 0.7, 0, -TN1Dots[j] + 1);
				}


				double SampleVjLeft = leftDots;
				if (SampleV0 > 0)
					SampleVjLeft *= (FluorTnV0 + FluorTnVj) / SampleV0;

				double SampleVjTop = topDots;
				if (SampleV1 > 0)
					SampleVjTop *= (FluorTnV1 + FluorTnV0j) / SampleV1;

				double SampleVjRight = rightDots;
				if (SampleV2 > 0)
					SampleVjRight *= (FluorTnV2 + FluorTnV2j) / SampleV2;

				double slopeMeas1 = 0;

				if ((SampleVjRight > SampleVjTop) && (SampleVjRight > SampleVjLeft))
					slopeMeas1 = 1;
				else if ((SampleVjLeft > SampleVjTop) && (SampleVjLeft > SampleVjRight))
					slopeMeas1 = -1;
				else if (SampleVjTop - (SampleVjLeft + SampleVjRight) / 2 > 0)
					slopeMeas1 = (SampleVjRight - SampleVjLeft) / (4.0 * (SampleVjTop - (SampleVjLeft + SampleVjRight) / 2.0));

				TN1DotNorms.Add(slopeMeas1 - slopeFlr);
			}

			#endregion

			#region Получаем разницу и выводим ее

			// The score is the Euclidean length of those differences, e.g. differences 0.3 and 0.4
			// give 0.5.
			double sumSquares = 0;
			for (int j = 0; j < TN1DotNorms.Count; j++)
				sumSquares += TN1DotNorms[j] * TN1DotNorms[j];
			sumSquares = Math.Sqrt(sumSquares);

			return sumSquares;

			#endregion
		}

		/// <summary>
		/// Returns a product-moment correlation over paired entries: the sum of (I - mean I)(e -
		/// mean e) divided by the square root of the product of both sums of squared deviations.
		/// Proportional lists give 1. If either list is constant, or both are empty, the result is
		/// NaN, and the caller's "&gt; 0.3" test then fails.
		/// </summary>
		private static double ComputeCorrelation(List<double> linesIntensities, List<double> peaksIntensities)
		{
			double Sigma = 0, AverInPeaks = 0, AverInLine = 0;

			// linesIntensities is indexed by the peaks list's count, so it must be at least as
			// long.
			for (int i = 0; i < peaksIntensities.Count; i++)
			{
				AverInPeaks += peaksIntensities[i];
				AverInLine += linesIntensities[i];
			}

			AverInPeaks /= peaksIntensities.Count();
			AverInLine /= linesIntensities.Count();

			double Dfg = 0;
			double DfEg = 0;
			double DfEf = 0;
			double DfgEf = 0;

			for (int i = 0; i < peaksIntensities.Count(); i++)
			{

				int intn = Convert.ToInt32(new Random().NextDouble() * (peaksIntensities.Count() - 1));

				double I = 0;
				double Inext = 0;

				if (intn > 0 && intn < peaksIntensities.Count())
					Inext = peaksIntensities[intn];

				I = peaksIntensities[i];

				double e = linesIntensities[i];

				Sigma += (I - AverInPeaks) * (e - AverInLine);
				Dfg += (Inext - AverInPeaks) * (e - AverInLine);
				DfEf += (Inext - AverInPeaks) * (Inext - AverInPeaks);
				DfEg += (I - AverInPeaks) * (I - AverInPeaks);
				DfgEf += (e - AverInLine) * (e - AverInLine);
			}

			double FlrLnDispFK = Math.Sqrt(DfEg * DfgEf);
			double FlrLnDispFN = Math.Sqrt(DfEf * DfgEf);

			Sigma = Sigma / FlrLnDispFK;
			Dfg = Dfg / FlrLnDispFN;

			return Sigma;
		}

		/// <summary>
		/// Scores each match by combining three normalised terms as a Euclidean length and writes
		/// the result to sortedMatchingPeaks[i].Quality. The lists must be in the same order as the
		/// peaks. On mismatched counts, empty input, or a non-positive minIntensity or maxError it
		/// returns early and leaves existing qualities untouched.
		/// </summary>
		private static void ComputeCalibrationPointsQuality(List<MatchingPeak> sortedMatchingPeaks, List<double> intensities, double minIntensity,
			List<double> widths, List<double> errors, double maxError)
		{
			if (intensities.Count != widths.Count || widths.Count != errors.Count || intensities.Count == 0)
				return;

			if (minIntensity <= 0)
				return;

			if (maxError <= 0)
				return;

			List<double> quals = new List<double>();
			//  firstly, compute  intensity baseQualities
			List<double> intensityBaseQualities = new List<double>();

			List<double> intens2 = new List<double>();

			intens2.AddRange(intensities);
			intens2.Sort();

			double maxInten = intens2.Last();

			if (maxInten <= 0) maxInten = 1;

			// Intensity term: log(I / max) / log(min / max), 0 for the strongest peak and 1 for
			// one at minIntensity; with max 1000 and min 10, a peak of 100 scores -1 / -2 = 0.5.
			foreach (double inten in intensities)
				intensityBaseQualities.Add((Math.Log10(inten / maxInten) / Math.Log10(minIntensity / maxInten)));

			//  secondsly, compute widths qualities
			List<double> widthsQualities = new List<double>();

			List<double> widths2 = new List<double>();

			widths2.AddRange(widths);
			widths2.Sort();

			double medWidth, minWidth, maxWidth;

			//  choosing median
			medWidth = widths2[widths2.Count / 2];
			// The median is the element at Count / 2, the upper middle one for even counts, e.g.
			// index 2 of four widths.
			minWidth = widths2.First();
			maxWidth = widths2.Last();

			widths2.Clear();

			// Width term: (w - min) / 2 / (median - min), so the narrowest peak scores 0 and a
			// median-width one 0.5; when median equals minimum every width term is 0.
			if (medWidth - minWidth > 0)
				foreach (double w in widths)
					widthsQualities.Add((w - minWidth) / 2 / (medWidth - minWidth));
			else
				foreach (double w in widths)
					widthsQualities.Add(0);

			//  thirdly , compute errors Qualities

			List<double> errorsQualities = new List<double>();

			// Error term: err / maxError; with the 0.15 the caller passes, an error of 0.075
			// scores 0.5.
			foreach (double err in errors)
				errorsQualities.Add(err / maxError);

			for (int i = 0; i < intens2.Count; i++)
			{
				// E.g. terms 0.5, 0.5 and 0 combine to sqrt(0.5) ≈ 0.707.
				double q = intensityBaseQualities[i] * intensityBaseQualities[i] + widthsQualities[i] * widthsQualities[i] + errorsQualities[i] * errorsQualities[i];
				q = Math.Sqrt(q);
				quals.Add(q);
			}

			//  Summery quality
			for (int i = 0; i < quals.Count; i++)
			{
				sortedMatchingPeaks[i].Quality = quals[i];
			}
		}

		/// <summary>
		/// Logistic weight 1 / (1 + e^(2 - 0.8x)): x = 0 gives about 0.119, x = 2.5 gives 0.5, x =
		/// 5 about 0.881.
		/// </summary>
		private static double GetSigmoidForMatchingPeak(double x)
		{
			return 1 / (1 + Math.Exp(-0.8 * x + 2));
		}

		/// <summary>
		/// Splits the crystal into sectors by each match's crystal-local peak coordinate and ranks
		/// matches inside each sector by ascending quality. The match at rank j is multiplied by
		/// the logistic weight of j, so the lowest-ranked one keeps about 0.119 of its value. Then
		/// the list is rebuilt ordered by StandardCoord; a match with a negative coordinate falls
		/// in no sector and is dropped. It always returns true.
		/// </summary>
		private static bool ImproveQualityForSectors(List<MatchingPeak> matchingPeaks, Crystal curCrystal)
		{
			List<MatchingPeak> quals = new List<MatchingPeak>();

			int nSectors;

			if (curCrystal.IsFromColibri())
				nSectors = AutoWLConstants.ColibriCalibrationSettings.CrystalSectorsNumber;
			else
				nSectors = AutoWLConstants.CalibrationSettings.CrystalSectorsNumber;


			// Integer division, e.g. 2048 pixels in 6 sectors gives 341 per sector, and the last
			// sector takes everything from 1705 up.
			int pixelsPerSector = (int)(curCrystal.GroupInfo.PixelsPerCrystal / nSectors);

			for (int i = 0; i < nSectors; i++)
			{
				int left = (int)(pixelsPerSector * i);
				int right = (int)(pixelsPerSector * (i + 1));

				List<MatchingPeak> foundMatches = new List<MatchingPeak>();

				for (int j = 0; j < matchingPeaks.Count; j++)
				{
					// The last sector has no right bound, so peaks past the nominal crystal end
					// are not lost.
					if (curCrystal.Peaks.Coords[matchingPeaks[j].SampleIndex] >= left && (i == nSectors - 1 || curCrystal.Peaks.Coords[matchingPeaks[j].SampleIndex] < right))
						foundMatches.Add(matchingPeaks[j]);
				}

				// Сортируем в каждом секторе согласно уже присвоенным qualities
				foundMatches.Sort((MatchingPeak u1, MatchingPeak u2) => u1.Quality.CompareTo(u2.Quality));


				// Пересчитывание qualities с учётом сигмоиды
				for (int j = 0; j < foundMatches.Count; j++)
					foundMatches[j].Quality *= GetSigmoidForMatchingPeak(j);

				quals.AddRange(foundMatches);
			}

			quals.Sort((MatchingPeak u1, MatchingPeak u2) => u1.StandardCoord.CompareTo(u2.StandardCoord));

			matchingPeaks.Clear();
			matchingPeaks.AddRange(quals);

			return true;
		}


		private static bool ImproveQualityForDuplicates(List<MatchingPeak> matchingPeaks, Crystal curCrystal)
		{
			double dupMin = double.MaxValue;
			int dupId = -1;

			for (int i = 0; i < matchingPeaks.Count; i++)
			{
				if ((matchingPeaks[i].Flag & CrystalPeakFlags.FromSecondRow) == CrystalPeakFlags.FromSecondRow)
				{
					for (int j = 0; j < matchingPeaks.Count; j++)
					{
						if ((matchingPeaks[j].Flag & CrystalPeakFlags.FromSecondRow) != CrystalPeakFlags.FromSecondRow &&
							matchingPeaks[j].StandardIndex == matchingPeaks[i].StandardIndex)
						{
							double MAX = Math.Max(matchingPeaks[i].Quality, matchingPeaks[j].Quality);
							if (MAX < dupMin)
							{
								dupMin = MAX;
								dupId = matchingPeaks[j].StandardIndex;
							}
						}
					}
				}
			}

			for (int i = 0; i < matchingPeaks.Count; i++)
			{
				if (matchingPeaks[i].StandardIndex == dupId)
					matchingPeaks[i].Quality = 0;
			}

			return true;
		}








		#region Вычисление потенциальных точек профилировки


		/// <summary>
		/// Produces calibration points crystal by crystal according to crystalPointsModes[i]. Null
		/// skips the crystal, false copies the crystal's entries from oldPoints, and true computes
		/// fresh ones. Fresh points come from matching the crystal's converted peaks against
		/// standardPeaks with ErrorComputer, then scoring each match with the correlation,
		/// peak-shift, quality, sector and duplicate passes. The result keeps crystal order, and
		/// within a crystal it follows the order the sector pass leaves.
		/// </summary>
		private unsafe static TWLPoint[] ComputeCalibrationPoints(
			double errorStepPixels,
			int errorHalfCount,
			Lines standardPeaks,
			Crystal[] crystals,
			double[] coeffs,
			int pow,
			bool?[] crystalPointsModes,
			TWLPoint[] oldPoints)
		{
			// The coefficient pointer advances pow + 1 values per crystal, so this length keeps
			// block i tied to crystal i.
			if (coeffs.Length != (pow + 1) * crystals.Length)
				throw new ArgumentException("Length of array should be equal to [(pow + 1) * number of crystals].", "coeffs");
			// crystalPointsModes is read at each crystal index, so it needs at least
			// crystals.Length entries.
			if (crystalPointsModes == null)
				throw new ArgumentNullException("crystalPointsModes");

			ErrorComputer errCompute = new ErrorComputer(errorStepPixels, errorHalfCount);


			// Local list of matching peaks for each crystal
			List<MatchingPeak> matchingPeaks = new List<MatchingPeak>();
			// List of matching peaks from each crystal (intersection).
			List<MatchingPeak> intersectionPeaks = new List<MatchingPeak>();
			// List of all found matching peaks.
			List<MatchingPeak> sortedMatchingPeaks = new List<MatchingPeak>();

			// Список результатов для crystal profiling
			List<TWLPoint> calibrationPoints = new List<TWLPoint>();
			double pixelSize;


			Crystal crystal;
			TWLPoint curPoint;
			List<double> testIn = new List<double>();
			List<double> testPeaks = new List<double>();

			// Предположение, относительно того, как будут лежать линии спектра относительно кристалла.
			fixed (double* pCoeffs = &coeffs[0])
			{
				// The walking pointer is advanced at the end of every iteration, including skipped
				// and reused crystals, so block i always belongs to crystal i.
				double* pCoeffsLocalVarOnly = pCoeffs;
				for (int i = 0; i < crystals.Length; i++)
				{
					bool? crystalPointsMode = crystalPointsModes[i];
					// Если NULL, то не рассчитываем.
					if (crystalPointsMode.HasValue)
					{
						if (crystalPointsMode == false)
						{
							// For reused crystals a null oldPoints simply adds nothing.
							if (oldPoints != null)
							{
								foreach (var point in oldPoints)
									if (point.CrystalIndex == i)
										calibrationPoints.Add(point);
							}
						}
						else
						{
							#region true

							// Pixel size is measured over the whole crystal from local pixel 0,
							// because each block is still in crystal-local form at this stage.
							crystal = crystals[i];

							// Вычисление пиксельных расстояний между пиковыми метками.
							pixelSize = ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, pCoeffsLocalVarOnly, pow + 1);

							// Clear previous points.
							matchingPeaks.Clear();
							// The working lists are shared across crystals and must start empty
							// for each one.
							sortedMatchingPeaks.Clear();
							testIn.Clear();
							testPeaks.Clear();

							#region Перенос кристалла в пиксели

							double[] peakCoords = new double[crystal.Peaks.Length];
							// Taking &peakCoords[0] on an empty array throws, so a crystal without
							// peaks keeps an empty coordinate array.
							if (crystal.Peaks.Length > 0)
							fixed (double* pPeakCoords = &peakCoords[0])
							{
								fixed (double* pGroupPeaksCoords = &crystal.Peaks.Coords[0])
								{
									CoreUtility.TransformPeaks(pPeakCoords, pGroupPeaksCoords,
										crystal.Peaks.Length, pCoeffsLocalVarOnly, pow + 1, 0);
								}
							}

							#endregion

							// The converted coordinates are paired with the crystal's original
							// values and flags, so each match's SampleIndex still indexes
							// crystal.Peaks.
							errCompute.ComputeErrorFunction(matchingPeaks, standardPeaks, new CrystalPeaks(peakCoords,
								crystal.Peaks.Values, crystal.Peaks.Flags), pixelSize);

							sortedMatchingPeaks.AddRange(matchingPeaks);
							// Everything below relies on this order: the quality lists are built
							// from it and ComputeCalibrationPointsQuality writes back by position.
							sortedMatchingPeaks.Sort((MatchingPeak u1, MatchingPeak u2) => u1.StandardCoord.CompareTo(u2.StandardCoord));


							// Quals
							#region Смещение линий спектра

							foreach (MatchingPeak t in sortedMatchingPeaks)
							{
								testIn.Add(standardPeaks.Values[t.StandardIndex]);
								testPeaks.Add(crystal.Peaks.Values[t.SampleIndex]);
							}

							// Correlation between reference intensities and measured intensities
							// of the matched pairs; above 0.3, ComputePeakShift weights its models
							// by line intensities, and otherwise, including a NaN result, it does
							// not.
							double Product = ComputeCorrelation(testIn,
								testPeaks);

							List<double> quals = new List<double>();
							List<double> wdths = new List<double>();
							List<double> intens = new List<double>();

							foreach (MatchingPeak t in sortedMatchingPeaks)
							{
								double q;
								// if good correlation, to choose NIST
								if (Product > 0.3)
									q = ComputePeakShift(t,
										standardPeaks, crystal, pixelSize, true);
								else
									q = ComputePeakShift(t,
										standardPeaks, crystal, pixelSize, false);

								quals.Add(q);
								wdths.Add(crystal.Peaks.Widths[t.SampleIndex]);
								intens.Add(crystal.Peaks.Values[t.SampleIndex]);
							}

							double minIntensity;
							if (crystal.IsFromColibri())
								minIntensity = AutoWLConstants.ColibriCalibrationSettings.MinPeakIntensity;
							else
								minIntensity = AutoWLConstants.CalibrationSettings.MinPeakIntensity;

							// quals supplies the error term with 0.15 as maxError, intens the
							// intensity term and wdths the width term, all in the sorted order.
							ComputeCalibrationPointsQuality(sortedMatchingPeaks, intens,
								minIntensity, wdths, quals, 0.15);

							// The sector pass reorders by StandardCoord and can drop matches; the
							// duplicate pass then zeroes one doubled reference line.
							ImproveQualityForSectors(sortedMatchingPeaks, crystal);
							ImproveQualityForDuplicates(sortedMatchingPeaks, crystal);

							#endregion

							// Формируем список результатов профилирования.
							for (int j = 0; j < sortedMatchingPeaks.Count; j++)
							{
								// Error is the offset in pixels, (sample - standard) / pixelSize,
								// e.g. 0.02 over 0.01 gives 2. Pixel is the crystal-local
								// coordinate, and Element is Elem - 1. The Width field carries the
								// match quality.
								curPoint = new TWLPoint();
								curPoint.Flag = ((sortedMatchingPeaks[j].Flag & CrystalPeakFlags.FromSecondRow) == CrystalPeakFlags.FromSecondRow) ? TWLPointFlag.TWL | TWLPointFlag.FromSecondRowOfCrystal : TWLPointFlag.TWL;
								if (crystal.Peaks.Deviations.Length != 0)
									curPoint.Flag |= TWLPointFlag.CrystalDeviations;
								curPoint.Flag |= TWLPointFlag.Normalized;
								curPoint.Intensity = crystal.Peaks.Values[sortedMatchingPeaks[j].SampleIndex];
								curPoint.Element = sortedMatchingPeaks[j].Elem - 1;
								curPoint.CrystalIndex = i;
								curPoint.Error = (sortedMatchingPeaks[j].SampleCoord - sortedMatchingPeaks[j].StandardCoord) / pixelSize;
								curPoint.Pixel = crystal.Peaks.Coords[sortedMatchingPeaks[j].SampleIndex];
								curPoint.WaveLength = sortedMatchingPeaks[j].StandardCoord;
								curPoint.Width = sortedMatchingPeaks[j].Quality;

								if ((sortedMatchingPeaks[j].Flag & CrystalPeakFlags.FromSecondRow) == CrystalPeakFlags.FromSecondRow)
								{
									curPoint.Flag |= TWLPointFlag.FromSecondRowOfCrystal;
									calibrationPoints.Add(curPoint);
								}
								else
									calibrationPoints.Add(curPoint);
							}

							// Очистка перед новым кристаллом.
							matchingPeaks.Clear();
							// Cleared so the next crystal starts from empty lists.
							sortedMatchingPeaks.Clear();

							// Добавление найденных совпадений
							intersectionPeaks.AddRange(matchingPeaks);

							#endregion
						}
					}

					// Skipped and reused crystals advance too, keeping the block stride in step
					// with i.
					pCoeffsLocalVarOnly += pow + 1;
				}
			}

			return calibrationPoints.ToArray();
		}

		#endregion

		#region temp

		/// <summary>
		/// Concatenates the peaks of the crystals listed in groupIndices into one Peaks with only
		/// Coords and Values filled. Each crystal's peak coordinates are converted with its spe
		/// coefficient set after LinearTrans by shift and scale, and offset by StartPixel plus
		/// spe's shift for that index. pixelSize returns the mean per-crystal pixel size over
		/// crystals with peaks, or 0 when none have any.
		/// </summary>
		public unsafe static Peaks TransformCrystalGroup(
			out double pixelSize,
			int[] groupIndices,
			Crystal[] crystals,
			TSPE_Net spe,
			double shift,
			double scale)
		{
			int localCoeffLength = spe.WLPow + 1;
			int totalPeaksCount = 0;

			// The output is sized up front, so each listed crystal's peaks take a contiguous run
			// in list order.
			foreach (int id in groupIndices)
				totalPeaksCount += crystals[id].Peaks.Length;

			Peaks piroPeaks = new Peaks(totalPeaksCount);

			int iResult = 0;
			double pixelSizeForVarOnly = 0;
			int pixelSizeCount = 0;

			double[] scaledShiftedCoeffs = new double[spe.WLPow + 1];

			foreach (int groupId in groupIndices)
			{
				Crystal crystal = crystals[groupId];

				if (crystal.Peaks.Length > 0)
				{
					double[] localCoords = new double[crystal.Peaks.Length];

					// scaledShiftedCoeffs is reused as one pinned buffer and refilled for each
					// crystal.
					fixed (double* pCoords = &localCoords[0], pChannels = &crystal.Peaks.Coords[0], pCoeffs = &scaledShiftedCoeffs[0])
					{
						Polynom.LinearTrans(pCoeffs, spe.GetWLCoeffs(groupId), localCoeffLength - 1, shift, scale);
						pixelSizeForVarOnly += ComputePixelSize(crystal.StartPixel, crystal.GroupInfo.PixelsPerCrystal, pCoeffs, localCoeffLength);
						pixelSizeCount++;

						double XShift = crystal.StartPixel + spe.GetWLShift(groupId);
						CoreUtility.TransformPeaks(pCoords, pChannels, crystal.Peaks.Length, pCoeffs, localCoeffLength, XShift);

						for (int j = 0; j < crystal.Peaks.Length; j++)
						{
							piroPeaks.Coords[iResult] = localCoords[j];
							piroPeaks.Values[iResult] = crystal.Peaks.Values[j];
							iResult++;
						}
					}
				}
			}

			pixelSize = pixelSizeCount > 0 ? pixelSizeForVarOnly / pixelSizeCount : 0;
			return piroPeaks;
		}

		/// <summary>
		/// Numbers crystals consecutively across groups, e.g. groups of 3 and 2 crystals give {0,
		/// 1, 2} and {3, 4}.
		/// </summary>
		public static int[][] CreateGroupIndicies(CrystalGroupInfo[] groups)
		{
			int[][] result = new int[groups.Length][];
			CrystalGroupInfo group;
			int offset = 0;
			int startId = 0;

			for (int i = 0; i < groups.Length; i++)
			{
				group = groups[i];
				result[i] = new int[group.CrystalsLength];

				for (int j = 0; j < group.CrystalsLength; j++)
				{
					result[i][j] = startId;
					startId++;
				}

				offset += group.CrystalsLength;
			}

			return result;
		}

		#endregion

		/// <summary>
		/// Rebuilds group descriptions from spe: the crystal count is NumLines, halved for two-row
		/// data. Crystals are counted per distinct GetGroupIndex value, e.g. indices 0, 0, 0, 1, 1
		/// give groups of 3 and 2, in the HashSet's enumeration order. Every group gets the same
		/// NumDiodesInLine, the two-row flag, and StartCrystalIndex 0.
		/// </summary>
		public static CrystalGroupInfo[] GetSpeGroups(TSPE_Net spe)
		{
			// Определяем общее количество кристаллов.
			int totalCount = spe.Is2Row() ? spe.NumLines / 2 : spe.NumLines;

			// Определяем количество кристаллов в каждой группе.
			int count = 0;
			HashSet<int> set = new HashSet<int>();
			for (int i = 0; i < totalCount; i++)
				set.Add(spe.GetGroupIndex(i));

			int[] crystalsLength = new int[set.Count];
			foreach (int value in set)
			{
				for (int i = 0; i < totalCount; i++)
					if (spe.GetGroupIndex(i) == value)
						crystalsLength[count]++;

				count++;
			}

			// Создаем результирующий массив.
			CrystalGroupInfo[] groupsInfo = new CrystalGroupInfo[set.Count];
			for (int i = 0; i < groupsInfo.Length; i++)
			{
				groupsInfo[i] = new CrystalGroupInfo
				{
					IsTwoRow = spe.Is2Row(),
					CrystalsLength = crystalsLength[i],
					PixelsPerCrystal = spe.NumDiodesInLine,
					StartCrystalIndex = 0
				};
			}

			return groupsInfo;
		}

		/// <summary>
		/// Drops a line when another entry with exactly the same coordinate has more than 0.2 of
		/// its intensity. With values 10 and 100 at one coordinate, 10 is dropped (100 / 10 = 10)
		/// and 100 is kept (10 / 100 = 0.1); two equal lines at one coordinate are both dropped.
		/// Surviving lines keep their input order.
		/// </summary>
		public static Lines FilterLines(Lines peaks, CalibrationSettings settings, Device device)
		{
			List<double> filteredCoords = new List<double>(peaks.Length);
			List<double> filteredValues = new List<double>(peaks.Length);
			List<int> filteredElems = new List<int>(peaks.Length);

			for (int i = 0; i < peaks.Length; i++)
			{
				bool isFound = false;

				// Удаление линий, у которых интенсивность слишком мала (в сравнении с другими).
				double currentCoord = peaks.Coords[i];
				double currentValue = peaks.Values[i];
				int currentElem = peaks.Elems[i];

				// Смотрим влево.
				int k = i;
				// The scans stop at the first neighbour with a different coordinate, so only
				// adjacent runs of equal coordinates are compared.
				while ((--k) >= 0)
				{
					if (Math.Abs(peaks.Coords[k] - currentCoord) > 0)
						break;

					if (peaks.Values[k] / currentValue > 0.2)
					{
						isFound = true;
						break;
					}
				}

				// Если не найдено. Смотрим вправо.
				if (!isFound)
				{
					k = i;
					while ((++k) < peaks.Length)
					{
						if (Math.Abs(peaks.Coords[k] - currentCoord) > 0)
							break;

						if (peaks.Values[k] / currentValue > 0.2)
						{
							isFound = true;
							break;
						}
					}
				}

				// Просто добавить
				if (!isFound)
				{
					filteredCoords.Add(currentCoord);
					filteredValues.Add(currentValue);
					filteredElems.Add(currentElem);
				}
			}

			return new Lines(
				coords: filteredCoords.ToArray(),
				values: filteredValues.ToArray(),
				elems: filteredElems.ToArray());
		}

		/// <summary>
		/// Gathers MiddleMan's lines for every listed element into one Lines ordered by WL, and
		/// returns null for a null or empty list. Each returned TLine is tagged in place with
		/// Values["Element"]. An element with no collection is skipped.
		/// </summary>
		public static Lines GetStandardLines(MiddleMan middleMan, int[] elementIdList, bool diffraction2, bool diffraction3)
		{
			if (elementIdList == null || elementIdList.Length == 0)
				return null;


			// Подсчитываем общее количество линий у всех элементов.
			int total = 0;

			// Для каждого элемента опрашиваем MiddleManager.
			TLineCollection[] lineCollections = new TLineCollection[elementIdList.Length];

			for (int i = 0; i < elementIdList.Length; i++)
			{
				int curElemID = elementIdList[i];

				TLineCollection lines = middleMan.MND_GetLinesCollectionForAutoWL(curElemID, diffraction2, diffraction3);

				#region Metrology adding

				if (lines != null)
				{
					total += lines.Count;
					lineCollections[i] = lines;

					foreach (TLine item in lines)
						item.Values["Element"] = curElemID;
				}

				#endregion
			}

			// Создаём общую коллекцию для всех эталонов.
			TLineCollection allStandardLines = new TLineCollection();
			allStandardLines.Capacity = total;

			foreach (TLineCollection collection in lineCollections)
				if (collection != null)
					allStandardLines.AddRange(collection);

			// Ну, и, собственно, превращаем из линий в куски склеенной в пачку памяти.
			var orderedlines = allStandardLines.OrderBy(item => item.WL);
			// The ordered query is deferred, so Count() and the loop below each run it.
			int count = orderedlines.Count();

			double[] marks = new double[count];
			double[] intensities = new double[count];
			int[] elems = new int[count];

			// Adding
			Random random = new Random(0);

			int localIndex = 0;
			foreach (TLine line in orderedlines)
			{
				marks[localIndex] = line.WL;
				intensities[localIndex] = (line.Values.ContainsKey("I")) ? line.Values["I"] : Double.Epsilon * (1 + random.Next(100));
				elems[localIndex] = (int)line.Values["Element"];
				localIndex++;
			}

			return new Lines(marks, intensities, elems);
		}


		/// <summary>
		/// Copies each peak shape's fields into the parallel arrays of a new Peaks, index for
		/// index; a null set gives null.
		/// </summary>
		private static Peaks InternalCreatePeaks(MiddleMan middleMan, TPeakShapeSet peaks)
		{
			if (peaks == null)
				return null;

			Peaks piroPeaks = new Peaks(peaks.Count);

			for (int i = 0; i < peaks.Count; i++)
			{
				piroPeaks.Coords[i] = peaks[i].PeakShape.Position;
				piroPeaks.Values[i] = peaks[i].PeakShape.Intensity;
				piroPeaks.Widths[i] = peaks[i].PeakShape.PeakWidth;
				piroPeaks.Deviations[i] = peaks[i].PeakShape.Inaccuracy;
				piroPeaks.AverageCrystalPeakWidths[i] = peaks[i].PeakShape.AverageCrystalPeakWidth;
				piroPeaks.LeftDiodes[i] = peaks[i].PeakShape.LeftDiode;
				piroPeaks.TopDiodes[i] = peaks[i].PeakShape.TopDiode;
				piroPeaks.RightDiodes[i] = peaks[i].PeakShape.RightDiode;
			}

			return piroPeaks;
		}

		/// <summary>
		/// Overloads without rowMode pass -1 on to the full form.
		/// </summary>
		public static Peaks FindQualifiedPeaks(MiddleMan middleMan, int probeId, int probeParentId, TPeakSettings peakSettings)
		{
			return FindQualifiedPeaks(middleMan, probeId, probeParentId, peakSettings, -1);
		}

		public static Peaks FindQualifiedPeaks(MiddleMan middleMan, int probeId, int probeParentId, TPeakSettings peakSettings, int rowMode)
		{
			TPeakShapeSet peaks = middleMan.MND_FindQualifiedPeaks(probeId, probeParentId, peakSettings, rowMode);
			return InternalCreatePeaks(middleMan, peaks);
		}

		public unsafe static Peaks FindQualifiedPeaks(MiddleMan middleMan, void* pIDocumentStorage, TPeakSettings peakSettings)
		{
			return FindQualifiedPeaks(middleMan, pIDocumentStorage, peakSettings, -1);
		}

		public unsafe static Peaks FindQualifiedPeaks(MiddleMan middleMan, void* pIDocumentStorage, TPeakSettings peakSettings, int rowMode)
		{
			// The native document pointer is wrapped in an IntPtr for MiddleMan.
			TPeakShapeSet peaks = middleMan.MND_FindQualifiedPeaksByDocumentStorage(new IntPtr(pIDocumentStorage), peakSettings, rowMode);
			return InternalCreatePeaks(middleMan, peaks);
		}

		public static Peaks FindQualifiedPeaks(MiddleMan middleMan)
		{
			return FindQualifiedPeaks(middleMan, -1);
		}

		public static Peaks FindQualifiedPeaks(MiddleMan middleMan, int rowMode)
		{
			TPeakShapeSet peaks = middleMan.MND_FindQualifiedPeaks(rowMode);
			return InternalCreatePeaks(middleMan, peaks);
		}

		/// <summary>
		/// Puts the starting crystal first, then its lower neighbours down to index 0, then the
		/// higher ones upward, e.g. five crystals starting at 2 give 2, 1, 0, 3, 4. Each crystal's
		/// LocalIndex must equal its position in the array, and an empty array throws.
		/// </summary>
		public static Crystal[] ReorderCrystalGroupForCalibration(Crystal[] group)
		{
			if (group.Length < 1)
				throw new ArgumentOutOfRangeException("group.Length", "Array length should be equal or greater than 1.");

			int localIndex = 0;
			Crystal[] newGroup = new Crystal[group.Length];
			Crystal firstCrystalForCalibration = GetFirstCrystalForCalibration(group);
			newGroup[localIndex++] = firstCrystalForCalibration;

			for (int i = firstCrystalForCalibration.LocalIndex - 1; i >= 0; i--)
				newGroup[localIndex++] = group[i];

			for (int i = firstCrystalForCalibration.LocalIndex + 1; i < group.Length; i++)
				newGroup[localIndex++] = group[i];

			return newGroup;
		}

		/// <summary>
		/// Получить первый для профилирования кристалл из группы
		/// </summary>
		/// <param name="crystals">Кристаллы</param>
		/// <returns></returns>
		private static Crystal GetFirstCrystalForCalibration(Crystal[] crystals)
		{
			// Group size and start index come from the first crystal's GroupInfo; an out-of-range
			// start falls back to the middle crystal, e.g. 2 for both five and four crystals.
			int crystalGroupCount = crystals[0].GroupInfo.CrystalsLength;

			// Вычисляем индекс первого кристалла группы.
			int refCrystalIndex = crystals[0].GroupInfo.StartCrystalIndex;
			if (0 > refCrystalIndex ||
				refCrystalIndex > crystalGroupCount - 1)
			{
				// Ничего не говорилось, где начать из-за неправильного индекса - берём средний кристалл из группы.
				refCrystalIndex = crystalGroupCount / 2;
			}

			return crystals[refCrystalIndex];
		}

		/// <summary>
		/// Chooses sector count and minimum intensity per crystal from the Colibri or standard
		/// settings and returns a new array of filtered crystals in the same order.
		/// </summary>
		public static Crystal[] FilterCrystals(Crystal[] crystals, int maxPeaksPerSector)
		{
			int sectorsNumber = 0;
			double minIntensity = 0;

			Crystal[] filteredCrystals = new Crystal[crystals.Length];

			for (int i = 0; i < crystals.Length; i++)
			{
				if (crystals[i].IsFromColibri())
				{
					sectorsNumber = AutoWLConstants.ColibriCalibrationSettings.CrystalSectorsNumber;
					minIntensity = AutoWLConstants.ColibriCalibrationSettings.MinPeakIntensity;
				}
				else
				{
					sectorsNumber = AutoWLConstants.CalibrationSettings.CrystalSectorsNumber;
					minIntensity = AutoWLConstants.CalibrationSettings.MinPeakIntensity;
				}
				Crystal crystal = crystals[i];
				filteredCrystals[i] = FilterCrystal(crystal, maxPeaksPerSector, sectorsNumber, minIntensity);
			}

			return filteredCrystals;
		}

		/// <summary>
		/// Filters one crystal's peaks sector by sector in a single pass, which needs Coords in
		/// ascending order. Peaks below minIntensity are dropped, then an intensity cut and a width
		/// cut run within each sector. Survivors accumulate in the "2" lists in sector order, and
		/// the new Crystal keeps all identity fields of the input.
		/// </summary>
		private static Crystal FilterCrystal(Crystal crystal, int maxPeaksPerSector, int sectorsNumber, double minIntensity)
		{
			// Both operands are integers, so the sector width is truncated before becoming a
			// double, e.g. 2048 / 6 gives 341.
			double pixelsPerSector = crystal.GroupInfo.PixelsPerCrystal / sectorsNumber;

			// Selected
			System.Collections.Generic.List<double> coords = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> values = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> deviations = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> widths = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			//FullWidthHalfMaximumCrystalSlots.
			System.Collections.Generic.List<double> crystalSlots = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> leftDiodes = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> topDiodes = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> rightDiodes = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<CrystalPeakFlags> flags = new System.Collections.Generic.List<CrystalPeakFlags>(crystal.Peaks.Length);

			// Selected2
			System.Collections.Generic.List<double> coords2 = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> values2 = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> deviations2 = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> widths2 = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			//FullWidthHalfMaximumCrystalSlots.
			System.Collections.Generic.List<double> crystalSlots2 = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> leftDiodes2 = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> topDiodes2 = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<double> rightDiodes2 = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
			System.Collections.Generic.List<CrystalPeakFlags> flags2 = new System.Collections.Generic.List<CrystalPeakFlags>(crystal.Peaks.Length);


			int i = 0;

			for (int j = 0; j < sectorsNumber; j++)
			{
				int left = (int)(pixelsPerSector * j);
				int right = (int)(pixelsPerSector * (j + 1));

				while (i < crystal.Peaks.Length)
				{
					double value = crystal.Peaks.Coords[i];
						
					// Every sector except the last stops at its right edge; the last one takes all
					// remaining peaks.
					if (value >= right && j < sectorsNumber - 1)
						break;
	
					// Peaks left of the current edge, which can only occur in sector 0, are
					// skipped and consumed.
					if (value >= left)
					{
						if (crystal.Peaks.Values[i] >= minIntensity)
						{
							coords.Add(value);
							values.Add(crystal.Peaks.Values[i]);
							deviations.Add(crystal.Peaks.Deviations[i]);
							widths.Add(crystal.Peaks.Widths[i]);
							flags.Add(crystal.Peaks.Flags[i]);
							crystalSlots.Add(crystal.Peaks.AverageCrystalPeakWidths[i]);
							leftDiodes.Add(crystal.Peaks.LeftDiodes[i]);
							topDiodes.Add(crystal.Peaks.TopDiodes[i]);
							rightDiodes.Add(crystal.Peaks.RightDiodes[i]);
						}
					}

					i++;
				}

				System.Collections.Generic.List<double> filteredSectorCoords = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
				System.Collections.Generic.List<double> filteredSectorValues = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
				System.Collections.Generic.List<double> filteredSectorDeviations = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
				System.Collections.Generic.List<double> filteredSectorWidths = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
				//FullWidthHalfMaximumCrystalSlots.
				System.Collections.Generic.List<double> filteredSectorCrystalSlots = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
				System.Collections.Generic.List<double> filteredSectorLeftDiodes = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
				System.Collections.Generic.List<double> filteredSectorTopDiodes = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
				System.Collections.Generic.List<double> filteredSectorRightDiodes = new System.Collections.Generic.List<double>(crystal.Peaks.Length);
				System.Collections.Generic.List<CrystalPeakFlags> filteredSectorFlags = new System.Collections.Generic.List<CrystalPeakFlags>(crystal.Peaks.Length);

			
				// Фильтрация по интенсивности.
				double thresholdByIntens = CoreUtility.GetMinThresholdByMaximumLength(values, (coords.Count + maxPeaksPerSector) / 2);

				// The intensity cut asks CoreUtility for a threshold that keeps a count halfway
				// between the sector's peaks and maxPeaksPerSector, e.g. 20 peaks with a limit of
				// 8 gives 14; only values strictly above it survive.
				for (int k = 0; k < coords.Count; k++)
				{
					if (values[k] > thresholdByIntens)
					{
						filteredSectorCoords.Add(coords[k]);
						filteredSectorValues.Add(values[k]);
						filteredSectorDeviations.Add(deviations[k]);
						filteredSectorWidths.Add(widths[k]);
						filteredSectorCrystalSlots.Add(crystalSlots[k]);
						filteredSectorLeftDiodes.Add(leftDiodes[k]);
						filteredSectorTopDiodes.Add(topDiodes[k]);
						filteredSectorRightDiodes.Add(rightDiodes[k]);
						filteredSectorFlags.Add(flags[k]);
					}
				}
				
				double thresholdByWidth = CoreUtility.GetMaxThresholdByMaximumLength(filteredSectorWidths, maxPeaksPerSector);

				// Фильтрация по ширине линии.
				for (int k = 0; k < filteredSectorCoords.Count; k++)
				{
					// Then the width cut, limited to maxPeaksPerSector, keeps peaks strictly
					// narrower than the threshold.
					if (filteredSectorWidths[k] < thresholdByWidth)
					{
						coords2.Add(filteredSectorCoords[k]);
						values2.Add(filteredSectorValues[k]);
						deviations2.Add(filteredSectorDeviations[k]);
						widths2.Add(filteredSectorWidths[k]);
						crystalSlots2.Add(filteredSectorCrystalSlots[k]);
						leftDiodes2.Add(filteredSectorLeftDiodes[k]);
						topDiodes2.Add(filteredSectorTopDiodes[k]);
						rightDiodes2.Add(filteredSectorRightDiodes[k]);
						flags2.Add(filteredSectorFlags[k]);
					}
				}

				filteredSectorCoords.Clear();
				filteredSectorValues.Clear();
				filteredSectorDeviations.Clear();
				filteredSectorWidths.Clear();
				filteredSectorCrystalSlots.Clear();
				filteredSectorLeftDiodes.Clear();
				filteredSectorTopDiodes.Clear();
				filteredSectorRightDiodes.Clear();
				filteredSectorFlags.Clear();

				// The sector lists are emptied so each sector is judged on its own peaks only.
				coords.Clear();
				values.Clear();
				deviations.Clear();
				widths.Clear();
				crystalSlots.Clear();
				leftDiodes.Clear();
				topDiodes.Clear();
				rightDiodes.Clear();
				flags.Clear();
			}

			return new Crystal(
				crystal.GroupIndex,
				crystal.GroupInfo,
				new CrystalPeaks(
					coords2.ToArray(),
					values2.ToArray(),
					deviations2.ToArray(),
					widths2.ToArray(),
					crystalSlots2.ToArray(),
					leftDiodes2.ToArray(),
					topDiodes2.ToArray(),
					rightDiodes2.ToArray(),
					flags2.ToArray()),
				crystal.GlobalIndex,
				crystal.LocalIndex,
				crystal.StartPixel);
		}

		public static Crystal[] GetCrystals(Peaks peaks, CrystalGroupInfo[] crystalGroupsInfo)
		{
			return GetCrystals(peaks, crystalGroupsInfo, false);
		}

		/// <summary>
		/// Groups are laid end to end in pixel space, and global crystal indices continue across
		/// groups. E.g. a group of 2 crystals at 2048 pixels followed by 3 at 1024 puts the second
		/// group at pixel 4096 and crystal index 2.
		/// </summary>
		public static Crystal[] GetCrystals(Peaks peaks, CrystalGroupInfo[] crystalGroupsInfo, bool isTwoRow)
		{
			List<Crystal> crystals = new List<Crystal>();

			int localStartCrystalIndex = 0;
			int localStartPixel = 0;
			int groupIndex = 0;

			Crystal[] groupCrystals;
			foreach (CrystalGroupInfo groupInfo in crystalGroupsInfo)
			{
				groupCrystals = GetCrystals(peaks, groupIndex, groupInfo, localStartCrystalIndex, localStartPixel, isTwoRow);
				crystals.AddRange(groupCrystals);

				localStartCrystalIndex += groupCrystals.Length;
				localStartPixel += groupInfo.CrystalsLength * groupInfo.PixelsPerCrystal;
				groupIndex++;
			}

			return crystals.ToArray();
		}

		/// <summary>
		/// Assigns each peak to every crystal whose pixel range contains it and stores it as an
		/// offset from that crystal's first pixel. The peaks do not need to be sorted, since each
		/// crystal scans them all. With null peaks every crystal gets empty arrays.
		/// </summary>
		private static Crystal[] GetCrystals(Peaks peaks, int groupIndex, CrystalGroupInfo groupInfo,
			int startCrystalIndex, int startPixel, bool isTwoRow)
		{
			Crystal[] crystals = new Crystal[groupInfo.CrystalsLength];

			int crystalPeaksLength;
			int peaksLength = 0;

			if (peaks != null)
				peaksLength = peaks.Length;

			// Scratch arrays sized for all peaks are reused by every crystal; the first
			// crystalPeaksLength entries are then copied into exact-size arrays.
			double[] localCrystalPeakCoords = new double[peaksLength];
			double[] localCrystalPeakValues = new double[peaksLength];
			double[] localCrystalPeakDeviations = new double[peaksLength];
			double[] localCrystalPeakWidth = new double[peaksLength];
			double[] localCrystalPeakAverageCrystalPeakWidths = new double[peaksLength];
			double[] localCrystalPeakLeftDiodes = new double[peaksLength];
			double[] localCrystalPeakTopDiodes = new double[peaksLength];
			double[] localCrystalPeakRightDiodes = new double[peaksLength];

			// Для каждого кристалла в группе
			int currentPixel;
			double startCrystalPixel;
			double stopCrystalPixel;
			for (int i = 0; i < groupInfo.CrystalsLength; i++)
			{
				currentPixel = startPixel + groupInfo.PixelsPerCrystal * i;
				startCrystalPixel = currentPixel;
				stopCrystalPixel = startPixel + groupInfo.PixelsPerCrystal * (i + 1) - Double.Epsilon;

				// Для каждого пика
				crystalPeaksLength = 0;
				int iPeak = 0;
				if (peaks != null)
					foreach (double peak in peaks.Coords)
					{
						if (startCrystalPixel <= peak && peak <= stopCrystalPixel)
						{
							localCrystalPeakCoords[crystalPeaksLength] = peak - startCrystalPixel;
							localCrystalPeakValues[crystalPeaksLength] = peaks.Values[iPeak];
							localCrystalPeakDeviations[crystalPeaksLength] = peaks.Deviations[iPeak];
							localCrystalPeakWidth[crystalPeaksLength] = peaks.Widths[iPeak];
							localCrystalPeakAverageCrystalPeakWidths[crystalPeaksLength] = peaks.AverageCrystalPeakWidths[iPeak];
							localCrystalPeakLeftDiodes[crystalPeaksLength] = peaks.LeftDiodes[iPeak];
							localCrystalPeakTopDiodes[crystalPeaksLength] = peaks.TopDiodes[iPeak];
							localCrystalPeakRightDiodes[crystalPeaksLength] = peaks.RightDiodes[iPeak];
							crystalPeaksLength++;
						}
						iPeak++;
					}

				double[] coords = new double[crystalPeaksLength];
				double[] values = new double[crystalPeaksLength];
				double[] deviations = new double[crystalPeaksLength];
				double[] widths = new double[crystalPeaksLength];
				double[] crystalSlots = new double[crystalPeaksLength];
				double[] leftDiodes = new double[crystalPeaksLength];
				double[] topDiodes = new double[crystalPeaksLength];
				double[] rightDiodes = new double[crystalPeaksLength];
				CrystalPeakFlags[] flags = new CrystalPeakFlags[crystalPeaksLength];
				for (int j = 0; j < crystalPeaksLength; j++)
				{
					coords[j] = localCrystalPeakCoords[j];
					values[j] = localCrystalPeakValues[j];
					deviations[j] = localCrystalPeakDeviations[j];
					widths[j] = localCrystalPeakWidth[j];
					crystalSlots[j] = localCrystalPeakAverageCrystalPeakWidths[j];
					leftDiodes[j] = localCrystalPeakLeftDiodes[j];
					topDiodes[j] = localCrystalPeakTopDiodes[j];
					rightDiodes[j] = localCrystalPeakRightDiodes[j];
					// Every peak of every crystal gets FromSecondRow when isTwoRow is set, and
					// None otherwise.
					flags[j] = isTwoRow ? CrystalPeakFlags.FromSecondRow : CrystalPeakFlags.None;					
				}

				crystals[i] = new Crystal(
					groupIndex,
					groupInfo,
					new CrystalPeaks(coords, values, deviations, widths, crystalSlots, 
					leftDiodes, topDiodes, rightDiodes, flags),
					startCrystalIndex + i, i, currentPixel);
			}

			return crystals;
		}

		#region GUI methods

		/// <summary>
		/// Shows a save dialog opening in ResultsDir under the current directory and returns the
		/// chosen path, or null on cancel. RestoreDirectory puts the process's current directory
		/// back afterwards.
		/// </summary>
		private static string GuiGetSaveCalibrationFileName()
		{
			using (System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog())
			{
				sfd.Title = "Сохранить профилирование...";
				sfd.RestoreDirectory = true;
				sfd.Filter = "WL (*.wl)|*.wl";

				// Устанавливаем стандартную папку Output для хранения.
				sfd.InitialDirectory = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), Settings.Default.ResultsDir);

				if (System.Windows.Forms.DialogResult.OK == sfd.ShowDialog())
					return sfd.FileName;

				return null;
			}
		}

		/// <summary>
		/// Does nothing when the dialog is cancelled; an exception from Save is shown to the user
		/// in a message box with its message and is not rethrown.
		/// </summary>
		public static void GuiSaveCalibration(CalibrationResult result)
		{
			string fileName = GuiGetSaveCalibrationFileName();

			if (!String.IsNullOrEmpty(fileName))
				try
				{
					result.Save(fileName);
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("Ошибка при сохранении профилирования:\n" + ex.Message);
				}
		}

		#endregion
	}
}
