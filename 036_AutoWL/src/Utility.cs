/*
 * Provides the static helpers behind the wavelength calibration. They split detected peaks into
 * per-crystal sets with local pixel coordinates and thin peaks and reference lines per sector.
 * They also match each calibrated crystal's peaks to reference lines, score every match, and build
 * the final calibration from per-crystal polynomial coefficients. The coefficient array used
 * throughout holds one block of pow+1 values per crystal, in crystal order, and every pointer walk
 * over it advances by pow+1 per crystal. CreateWL ties the pieces together: it computes
 * calibration points and boundary offsets from the unshifted coefficients, then shifts the
 * coefficients in place and hands everything to TWL_Net.Init.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AtomNET;

namespace AutoWL
{
    /// <summary>
    /// Holds no fields; all state passes through arguments, the AutoWLConstants settings and the
    /// application settings.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Returns only the position found by ComputeMaxIndexValue; for an empty array that
        /// position is 0.
        /// </summary>
        public static Int32 ComputeMaxIndex(Double[] array)
        {
            Int32 maxIndex;
            Double maxValue;
            ComputeMaxIndexValue(array, out maxIndex, out maxValue);
            return maxIndex;
        }

        /// <summary>
        /// Scans once with a strict comparison, so on ties the first maximum wins: {3, 7, 7} gives
        /// index 1 and value 7. An empty array leaves index 0 and Double.MinValue, and a NaN item
        /// is never picked because comparisons with NaN are false.
        /// </summary>
        public static void ComputeMaxIndexValue(Double[] array, out Int32 maxIndex, out Double maxValue)
        {
            Int32 curIndex = 0;
            Double curValue = Double.MinValue;

            for (Int32 i = 0; i < array.Length; i++)
            {
                Double item = array[i];
                if (curValue < item)
                {
                    curValue = item;
                    curIndex = i;
                }
            }

            maxIndex = curIndex;
            maxValue = curValue;
        }

        /// <summary>
        /// Compares every group's PixelsPerCrystal with the first group's and returns false at the
        /// first mismatch. A null list throws, and so does an empty one, so callers need at least
        /// one group.
        /// </summary>
        public static Boolean IsConstantPixelsPerCrystal(IList<CrystalGroupInfo> groups)
        {
            if (groups == null) throw new ArgumentNullException("groups");
            if (groups.Count <= 0) throw new ArgumentOutOfRangeException("groups.Length", "Should be greater than 0.");

            Int32 count = groups.Count;
            Int32 pixelsPerCrystal = groups[0].PixelsPerCrystal;
            for (Int32 i = 1; i < count; i++)
                if (groups[i].PixelsPerCrystal != pixelsPerCrystal) return false; 
            return true;
        }

        /// <summary>
        /// Shorthand that shows both the pixel count and the two-row marker.
        /// </summary>
        public static String GetGroupsInfo(IList<CrystalGroupInfo> groups)
        {
            return GetGroupsInfo(groups, true, true);
        }

        /// <summary>
        /// Builds a readable layout string in one of three shapes. One group gives "3 x 2048".
        /// Several groups sharing one pixel count have their crystal counts joined inside
        /// parentheses with the shared count written once, as in "(3 + 4) x 2048". Mixed pixel
        /// counts write each group as "(3 x 2048)", joined by " + ". When showTwoRow is set, a
        /// two-row group gets "(x2) " just before its count.
        /// </summary>
        public static String GetGroupsInfo(IList<CrystalGroupInfo> groups, Boolean showPixelsPerCrystal, Boolean showTwoRow)
        {
            if (groups == null) throw new ArgumentNullException("groups");

            // Returning here keeps an empty list away from IsConstantPixelsPerCrystal, which
            // throws on it.
            if (groups.Count == 0) return String.Empty;

            // maxIndex marks the last group, so the " + " separator is written only between
            // groups.
            Int32 maxIndex = groups.Count - 1;
            Int32 length = groups.Count;
            StringBuilder sb = new StringBuilder();

            if (length == 1)
            {
                CrystalGroupInfo g = groups[0];

                // A single two-row group reads "(x2) 3 x 2048".
                if (showTwoRow) if (g.IsTwoRow) sb.AppendFormat("{0} ", "(x2)");
                if (showPixelsPerCrystal) sb.AppendFormat("{0} x {1}", g.CrystalsLength, g.PixelsPerCrystal);
                else sb.Append(g.CrystalsLength);
            }
            else if (IsConstantPixelsPerCrystal(groups))
            {
                Int32 xp = groups[0].PixelsPerCrystal;

                // The opening parenthesis is written only when the shared pixel count follows;
                // without it the result is just "3 + 4".
                if (showPixelsPerCrystal) sb.Append("(");
                for (Int32 i = 0; i < length; i++)
                {
                    CrystalGroupInfo g = groups[i];

                    if (showTwoRow) if (g.IsTwoRow) sb.AppendFormat("{0} ", "(x2)");
                    sb.Append(g.CrystalsLength);
                    if (i != maxIndex) sb.Append(" + ");
                }
                if (showPixelsPerCrystal) sb.AppendFormat(") x {0}", xp);
            }
            else
            {
                for (Int32 i = 0; i < length; i++)
                {
                    CrystalGroupInfo g = groups[i];

                    // With mixed counts and a two-row second group this reads "(3 x 2048) + (x2)
                    // (2 x 1024)".
                    if (showTwoRow) if (g.IsTwoRow) sb.AppendFormat("{0} ", "(x2)");
                    if (showPixelsPerCrystal) sb.AppendFormat("({0} x {1})", g.CrystalsLength, g.PixelsPerCrystal);
                    else sb.Append(g.CrystalsLength);
                    if (i != maxIndex) sb.Append(" + ");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Checks that the device's configured groups and the groups read from the spectrum agree
        /// in number and, position by position, in crystal count and pixels per crystal. IsTwoRow
        /// and StartCrystalIndex are not compared, and the method returns false at the first
        /// difference.
        /// </summary>
        public static Boolean ValidateDeviceGroups(Device device, TSPE_Net spe, CrystalGroupInfo[] speGroups)
        {
            Int32 length = device.Groups.Length;

            if (length != speGroups.Length) return false;
            for (Int32 i = 0; i < length; i++)
            {
                CrystalGroupInfo info = device.Groups[i];
                CrystalGroupInfo data = speGroups[i];
                if (info.CrystalsLength != data.CrystalsLength ||
                    info.PixelsPerCrystal != data.PixelsPerCrystal)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Thins reference lines so that each element keeps only its strongest lines in every
        /// wavelength window of sectorLengthWL, then merges the survivors of all elements into one
        /// list ordered by coordinate. Each element's lines are taken in input order and must
        /// already be sorted by coordinate, because windows are closed by scanning forward. The
        /// threshold budget per window is maxLinesPerSector divided by the number of elements using
        /// integer division, so 10 / 3 gives 3. The hard cap on accepted lines per window is still
        /// maxLinesPerSector itself.
        /// </summary>
        public static Lines FilterSortedLines(Lines lines, Int32 maxLinesPerSector, Double sectorLengthWL)
        {
            // With fewer than two lines there is nothing to thin, so a copy is returned rather
            // than the caller's object.
            if (lines.Length < 2) return lines.Clone();

            var coords = new List<Double>(lines.Length);
            var values = new List<Double>(lines.Length);
            var elems = new List<Int32>(lines.Length);
            var allElems = new List<Int32>();
            // Distinct keeps first-appearance order, so elements are processed in the order their
            // first line occurs.
            allElems.AddRange(lines.Elems.Distinct());

            foreach (int curElem in allElems)
            {
                var coordsList = new List<double>();
                var valuesList = new List<double>();
                var elemsList = new List<Int32>();

                //generate Lines object with lines of only one celem
                for (var i = 0; i < lines.Length; i++)
                {
                    if (lines.Elems[i] == curElem)
                    {
                        coordsList.Add(lines.Coords[i]);
                        valuesList.Add(lines.Values[i]);
                        elemsList.Add(lines.Elems[i]);
                    }
                }
                var curElemLines = new Lines(coordsList.ToArray(), valuesList.ToArray(), elemsList.ToArray());

                var startCoord = curElemLines.Coords.First(); //starting coord of current sector
                var endCoord = startCoord; //ending coordinate of current sector
                var endCoordTemp = endCoord + sectorLengthWL; //temp. endCoord up-shift while moving along array
                // Window ends lie on a fixed grid measured from the element's first coordinate.
                // With a first line at 100.0 and a window length of 10, windows close at 110, 120,
                // 130 and so on, wherever the lines fall.
                var sectorsCounter = 0;
                var index4SectorStart = 0; //starting index of considered sector
                var index4SectorEnd = 0; //end index of considered sector
                // An element with a single line skips this block; its line is added below.
                if (curElemLines.Length >= 2)
                {
                    for (var i4S = 1; i4S < curElemLines.Length; i4S++)
                    {
                        var tmpCoord = curElemLines.Coords[i4S];
                        // The last line always closes the current window and is counted in it. Any
                        // other line at or past endCoordTemp closes the window just before itself
                        // and becomes the start of the next window.
                        if (i4S == curElemLines.Length - 1)
                        {
                            index4SectorEnd = i4S;
                        }
                        else if (tmpCoord < endCoordTemp) continue;
                        else index4SectorEnd = (i4S - 1);

                        // The threshold comes from Lines.ComputeThresholdByMaxNumberOfPeaks over
                        // this window's index range, and lines at or above it become candidates.
                        // When there are more elements than maxLinesPerSector, the integer
                        // division passes 0.
                        var sectorThresh = curElemLines.ComputeThresholdByMaxNumberOfPeaks(maxLinesPerSector / allElems.Count, index4SectorStart, index4SectorEnd);
                        var curSectorFilledLines = 0;

                        for (var index4Sector = index4SectorStart; index4Sector <= index4SectorEnd; index4Sector++)
                        {
                            var curValue = curElemLines.Values[index4Sector];
                            if (curValue >= sectorThresh)
                            {
                                //find appropriate place for curElem
                                var tempIndex = coords.FindIndex(x => x >= curElemLines.Coords[index4Sector]);
                                if (tempIndex == -1) tempIndex = coords.Count;
                                // The three lists are inserted at the same index so coordinate,
                                // value and element stay aligned.
                                coords.Insert(tempIndex, curElemLines.Coords[index4Sector]);
                                values.Insert(tempIndex, curValue);
                                elems.Insert(tempIndex, curElemLines.Elems[index4Sector]);
                                curSectorFilledLines += 1;

                                // Accepting stops once the cap is reached. Because the scan runs
                                // left to right, lower coordinates win among lines above the
                                // threshold.
                                if (curSectorFilledLines == maxLinesPerSector) break;
                            }
                        }

                        // The next window starts at the line that closed this one, while its end
                        // is computed from the window count, keeping the fixed grid of window
                        // ends.
                        index4SectorStart = i4S;
                        sectorsCounter += 1;
                        endCoord = startCoord + sectorsCounter * sectorLengthWL;
                        endCoordTemp = endCoord + sectorLengthWL;
                    }
                }
                else
                {
                    var tempIndex = coords.FindIndex(x => x >= curElemLines.Coords[0]);
                    if (tempIndex == -1) tempIndex = coords.Count;
                    coords.Insert(tempIndex, curElemLines.Coords[0]);
                    values.Insert(tempIndex, curElemLines.Values[0]);
                    elems.Insert(tempIndex, curElemLines.Elems[0]);
                }
            }
            return new Lines(coords.ToArray(), values.ToArray(), elems.ToArray());
        }

        /// <summary>
        /// Empties a working directory by deleting its subdirectories recursively, then makes sure
        /// the directory exists. Files directly inside path are left in place, and a subdirectory
        /// that fails to delete is skipped without notice, so callers cannot rely on the directory
        /// being empty. CreateDirectory does nothing when the directory already exists.
        /// </summary>
        public static void PrepareClearDirectory(String path)
        {
            if (Directory.Exists(path))
            {
                String[] subDirs = Directory.GetDirectories(path);
                foreach (String subDir in subDirs)
                {
                    try
                    {
                        Directory.Delete(subDir, true);
                    }
                    catch
                    {
                    }
                }
            }

            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Creates a subdirectory named from the current local time and returns its full path. The
        /// name is year, month, day, an underscore, hours, minutes, seconds, another underscore and
        /// four-digit milliseconds. Two calls within the same millisecond produce the same name,
        /// and the second throws ApplicationException instead of reusing the directory.
        /// </summary>
        public static String CreateLogDirectory(String baseDirectory)
        {
            DateTime time = DateTime.Now;
            String name = String.Format("{0:D4}{1:D2}{2:D2}_{3:D2}{4:D2}{5:D2}_{6:D4}", 
                time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
            String path = Path.Combine(baseDirectory, name);

            if (Directory.Exists(path)) throw new ApplicationException("Directory already exists.");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Builds one pixel range per crystal, from StartPixel plus the crystal's shift up to that
        /// value plus PixelsPerCrystal. A crystal at StartPixel 2048 with 2048 pixels and a shift
        /// of 5.0 gets the range 2053 to 4101. Both arrays must be non-null and of equal length,
        /// and they are matched by index.
        /// </summary>
        public static TWLMinMax[] ComputeMinMaxes(Crystal[] crystals, Double[] shifts)
        {
            if (crystals == null) throw new ArgumentNullException("crystals");
            if (shifts == null) throw new ArgumentNullException("shifts");
            if (crystals.Length != shifts.Length) throw new ArgumentOutOfRangeException("shifts", "Length of shift array should be same as length of crystal array.");

            Int32 length = crystals.Length;
            TWLMinMax[] result = new TWLMinMax[length];
            for (Int32 i = 0; i < length; i++)
            {
                Crystal item = crystals[i];
                Double shift = shifts[i];

                TWLMinMax minMax = new TWLMinMax(
                    shift + item.StartPixel,
                    shift + item.StartPixel + item.GroupInfo.PixelsPerCrystal);
                result[i] = minMax;
            }

            return result;
        }

        /// <summary>
        /// Rewrites each crystal's block of pow+1 coefficients in coeffs in place; the blocks lie
        /// back to back in crystal order. Each block goes through Polynom.LinearTrans with that
        /// crystal's shift, negated when plusOrMinus is false, and a scale of 1. The result lands
        /// in a separate scratch array and is then copied back over the block. coeffs must hold at
        /// least crystalsLength * (pow + 1) values, and shifts at least crystalsLength.
        /// </summary>
        public static unsafe void ShiftCoeffs(Double[] coeffs, Int32 crystalsLength, Int32 pow, Double[] shifts,
            Boolean plusOrMinus)
        {
            Double[] tempArray = new Double[pow + 1];
            fixed (Double* pTemp = tempArray)
            fixed (Double* pArray = coeffs)
            {
                Double* pCurArray = pArray;
                for (Int32 i = 0; i < crystalsLength; i++)
                {
                    Double shift = shifts[i];
                    if (!plusOrMinus) shift = -shift;
                    Polynom.LinearTrans(pTemp, pCurArray, pow, shift, 1);

                    for (Int32 j = 0; j <= pow; j++)
                        pCurArray[j] = pTemp[j];
                    // Advances to the next crystal's block.
                    pCurArray = pCurArray + pow + 1;
                }
            }
        }

        /// <summary>
        /// Builds the finished calibration from per-crystal coefficients expressed in each
        /// crystal's local pixel coordinates. The coeffs array passed in is modified in place, so a
        /// caller that still needs the original coefficients must pass a copy. info is applied only
        /// when given, and the first crystal's pixels per crystal is used for all crystals.
        /// </summary>
        public static TWL_Net CreateWL(TWL_Net.WLInfo info, Lines standardPeaks, Crystal[] crystals, Double[] twoRowShifts,
            Double[] coeffs, Int32 pow, Boolean?[] crystalPointsModes, TWLPoint[] oldPoints)
        {
            if (crystals == null) throw new ArgumentNullException("crystals");
            if (crystals.Length == 0) throw new ArgumentException("Length should be greater than 0.", "crystals");
            if (pow < 0) throw new ArgumentOutOfRangeException("pow", "Should be greater than or equal to 0.");
            if (coeffs == null) throw new ArgumentNullException("coeffs");
            // This is the same layout rule that ShiftCoeffs and ComputeCalibrationPoints rely on:
            // one block of pow+1 coefficients per crystal. For example, 3 crystals with pow 2 need
            // 9 values.
            if (coeffs.Length != ((pow + 1) * crystals.Length)) throw new ArgumentException("Length should be equal to (pow + 1) * (number of crystals).");

            TWL_Net wl = new TWL_Net();
            if (info != null) wl.SetInfo(info);
            Crystal firstCrystal = crystals[0];
            // Must run before the ShiftCoeffs calls below, because it evaluates the unshifted
            // local coefficients to turn peak pixels into wavelengths. The values 0.05 and 10 go
            // to ErrorComputer as errorStepPixels and errorHalfCount.
            TWLPoint[] points = ComputeCalibrationPoints(
                0.05, 10, 
                standardPeaks,
                crystals,
                coeffs, pow,
                crystalPointsModes,
                oldPoints);

            // Crystal start pixels as doubles, used for the first of the two coefficient shifts.
            Double[] crystalShifts = crystals.Select(item => (Double)item.StartPixel).ToArray();
            // Also read from the unshifted coefficients. Each crystal is evaluated from its own
            // pixel 0, giving its cumulative pixel offset relative to the first crystal.
            Double[] plusShifts = ComputeShifts(crystals, coeffs, pow, true);

            // Two successive shifts are applied: first by each crystal's StartPixel, then by its
            // cumulative offset, both with the sign flipped because plusOrMinus is false. The
            // results replace the contents of coeffs before Init reads them.
            ShiftCoeffs(coeffs, crystals.Length, pow, crystalShifts, false);
            ShiftCoeffs(coeffs, crystals.Length, pow, plusShifts, false);
            // Init receives the shifted coefficients and the cumulative offsets. It also gets the
            // two-row shifts as given, each crystal's group index, the per-crystal pixel ranges
            // built from the offsets, and the calibration points.
            wl.Init(crystals.Length, firstCrystal.GroupInfo.PixelsPerCrystal, pow, 
                coeffs, plusShifts, twoRowShifts, CreateGroupIndices(crystals), ComputeMinMaxes(crystals, plusShifts), points);

            return wl;
        }

        /// <summary>
        /// Change in the transformed value over dx, starting from 0.
        /// </summary>
        public static Double ComputePolynomDy(Double[] coeffs, Double dx)
        {
            return ComputePolynomDy(coeffs, 0.0, dx);
        }

        /// <summary>
        /// Difference of two CoreUtility.Transform results, at x0 + dx and at x0; a negative dx
        /// gives the change in the other direction.
        /// </summary>
        public static Double ComputePolynomDy(Double[] coeffs, Double x0, Double dx)
        {
            Double y0 = CoreUtility.Transform(x0, coeffs);
            Double y1 = CoreUtility.Transform(x0 + dx, coeffs);
            return y1 - y0;
        }

        /// <summary>
        /// Average wavelength per pixel across a pixel range: the transformed value at the range
        /// end minus the value at its start, divided by the range length. For example, 200.000 at
        /// pixel 0 and 204.096 at pixel 2048 give 0.002 per pixel. A zero length divides by zero
        /// and yields NaN or infinity.
        /// </summary>
        public static unsafe Double ComputePixelSize(Double startPixel, Double pixelsLength, Double* pCoeffs, Int32 coeffsLength)
        {
            return (CoreUtility.Transform(startPixel + pixelsLength, pCoeffs, coeffsLength) - CoreUtility.Transform(startPixel, pCoeffs, coeffsLength)) / pixelsLength;
        }

        /// <summary>
        /// Pins the managed array so the pointer overload can read it, treating the whole array as
        /// one coefficient block.
        /// </summary>
        public static unsafe Double ComputePixelSize(Double startPixel, Double pixelsLength, Double[] coeffs)
        {
            fixed (Double* p = coeffs)
                return ComputePixelSize(startPixel, pixelsLength, p, coeffs.Length);
        }

        /// <summary>
        /// Copies each crystal's GroupIndex into an array aligned with the crystals.
        /// </summary>
        public static Int32[] CreateGroupIndices(Crystal[] crystals)
        {
            Int32[] groupIndices = new Int32[crystals.Length];
            for (Int32 i = 0; i < crystals.Length; i++)
                groupIndices[i] = crystals[i].GroupIndex;
            return groupIndices;
        }

        // first crystal - zero
        public static unsafe Double[] ComputeShifts(Crystal[] crystals, Double[] coeffs, Int32 pow, Boolean firstPixelIsZero)
        {
            Double[] shifts = new Double[crystals.Length];
            // Taking the address of element 0 requires a non-empty coeffs array.
            fixed (Double* pCoeffs = &coeffs[0])
            {
                Double* pCur = pCoeffs;
                Double shift = 0.0;
                // These stay NaN until the first crystal has been processed; the first crystal
                // never reads them.
                Double pm1 = Double.NaN;
                Double pm2 = Double.NaN;
                for (Int32 i = 0; i < crystals.Length; i++)
                {
                    Crystal item = crystals[i];

                    if (i == 0)
                    {
                        shift = 0.0;
                    }
                    else
                    {
                        Double x = (firstPixelIsZero ? 0 : item.StartPixel);
                        Double p0 = CoreUtility.Transform(x, pCur, pow + 1);
                        Double p1 = CoreUtility.Transform(x + 1, pCur, pow + 1) - p0;

                        shift += (p0 - pm1) / (0.5 * (p1 + pm2));
                    }

                    shifts[i] = shift;

                    // These are the crystal's last pixel and the one before it. Their value and
                    // backward slope are what the next crystal compares against.
                    Int32 xl = (firstPixelIsZero ? 0 : item.StartPixel) + item.GroupInfo.PixelsPerCrystal - 1;
                    Int32 xp = xl - 1;

                    pm1 = CoreUtility.Transform(xl, pCur, pow + 1);
                    pm2 = pm1 - CoreUtility.Transform(xp, pCur, pow + 1);

                    pCur = pCur + pow + 1;
                }
            }

            return shifts;
        }

        /// <summary>
        /// Estimates how far neighbouring reference lines pull the measured position of a matched
        /// peak, in pixels. It collects every reference line within curPeakWidth of the matched
        /// wavelength. It then rescales the crystal's left, top and right diode readings to the
        /// share expected from the matched line alone and locates a sub-pixel position from those
        /// three values. This is repeated with each collected line's contribution added, and the
        /// root of the summed squared differences is returned. A non-positive pixelSize returns
        /// -1.0.
        /// </summary>
        private static Double ComputePeakShift(MatchingPeak matchingPeak, Lines Lines, Crystal crystal, Double pixelSize, Boolean useLineIntensities)
        {
            Double observationInterval = 10.0;
            if (pixelSize <= 0.0) return -1.0;
            MiddleMan newMiddleMan = new MiddleMan();

            Int32 k = 0;

            Double curLineWidth = crystal.Peaks.AverageCrystalPeakWidths[matchingPeak.SampleIndex];
            // Search radius in wavelength units: the peak's average width in pixels times
            // observationInterval times the pixel size. For example, a width of 2.5 pixels and a
            // pixel size of 0.002 give 2.5 * 10 * 0.002 = 0.05.
            Double curPeakWidth =  curLineWidth * observationInterval * pixelSize;

            List<Double> currentPeaksShifts = new List<Double>();
            List<Double> currentPeaksIntensities = new List<Double>();

            for (k = 0; k < Lines.Coords.Length; k++)
            {
                // The matched line itself lies within the radius, so it is always collected, with
                // a shift of 0. Shifts are stored in pixels, and intensities below 1.0 are raised
                // to 1.0.
                if (Math.Abs(Lines.Coords[k] - matchingPeak.StandardCoord) < curPeakWidth)
                {
                    currentPeaksShifts.Add((Lines.Coords[k] - matchingPeak.StandardCoord) / pixelSize);
                    if (Lines.Values[k] >= 1.0) currentPeaksIntensities.Add(Lines.Values[k]);
                    else currentPeaksIntensities.Add(1.0);
                }
            }

            List<Double> shifts = new List<Double>();

            // Measured readings of the three diodes around the peak, indexed by the sample peak.
            Double diodeIntensityL = crystal.Peaks.LeftDiodes[matchingPeak.SampleIndex];
            Double diodeIntensityT = crystal.Peaks.TopDiodes[matchingPeak.SampleIndex];
            Double diodeIntensityR = crystal.Peaks.RightDiodes[matchingPeak.SampleIndex];

            Double exL, exT, exR;

            const double kVoigt = 0.7;
            const double deltaVoigt = 0.0;

            Double independetExL, independetExT, independetExR;
            // With intensity weighting, the Helper_GetVoigt values at pixel offsets -1, 0 and +1
            // are scaled by the matched line's reference intensity; otherwise every line counts
            // equally.
            if (useLineIntensities)
            {
                independetExL = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -1.0) * Lines.Values[matchingPeak.StandardIndex];
                independetExT = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, 0.0) * Lines.Values[matchingPeak.StandardIndex];
                independetExR = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, 1.0) * Lines.Values[matchingPeak.StandardIndex];
            }
            else
            {
                independetExL = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -1.0);
                independetExT = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, 0.0);
                independetExR = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, 1.0);
            }

            // Sums the responses of all collected lines, the matched line included, at the three
            // diodes. Each response is evaluated at the diode offset relative to that line's
            // shift.
            Double sumExL = 0.0, sumExT = 0.0, sumExR = 0.0;
            
            for (Int32 i = 0; i < currentPeaksShifts.Count; i++)
            {
                
                if (useLineIntensities)
                {
                    sumExL += newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i] - 1.0) * currentPeaksIntensities[i];
                    sumExT += newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i]) * currentPeaksIntensities[i];
                    sumExR += newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i] + 1.0) * currentPeaksIntensities[i];
                }
                else
                {
                    sumExL += newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i] - 1.0);
                    sumExT += newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i]);
                    sumExR += newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i] + 1.0);
                }
            }

            // Each diode reading is scaled by the fraction of the summed response that the matched
            // line alone accounts for.
            exL = diodeIntensityL * independetExL/ sumExL;
            exT = diodeIntensityT * independetExT / sumExT;
            exR = diodeIntensityR * independetExR / sumExR;

            // If one side diode is strictly the largest, the position is clamped to -1.5 or +1.5.
            // Otherwise it is the vertex of the parabola through the three points: L = 1, T = 3, R
            // = 2 gives (2 - 1) / (4 * (3 - 1.5)) = 1/6 pixel to the right.
            Double independentShift;
            if ((exR > exT) && (exR > exL))
                independentShift = 1.5;
            else if ((exL > exT) && (exL > exR))
                independentShift = (-1.5);
            else
                independentShift = (exR - exL) / (4 * (exT - (exL + exR) / 2));

            // For each collected line, that line's own response is added on top of the matched
            // line's share and the position is recomputed the same way, but clamped to ±1.0. The
            // difference from independentShift measures that line's pull.
            for (Int32 i = 0; i < currentPeaksShifts.Count; i++)
            {
                Double a_exL, a_exT, a_exR;
                if (useLineIntensities)
                {
                    a_exL = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i] - 1.0) * currentPeaksIntensities[i];
                    a_exT = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i]) * currentPeaksIntensities[i];
                    a_exR = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i] + 1.0) * currentPeaksIntensities[i];
                }
                else
                {
                    a_exL = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i] - 1.0);
                    a_exT = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i]);
                    a_exR = newMiddleMan.Helper_GetVoigt(curLineWidth, kVoigt, deltaVoigt, -currentPeaksShifts[i] + 1.0);
                }

                Double a_independetExL = diodeIntensityL * (independetExL + a_exL) / sumExL;
                Double a_independetExT = diodeIntensityT * (independetExT + a_exT) / sumExT;
                Double a_independetExR = diodeIntensityR * (independetExR + a_exR) / sumExR;

                Double a_Shift;
                //Doing the same as with independentShift
                if ((a_independetExR > a_independetExT) && (a_independetExR > a_independetExL))
                    a_Shift = 1.0;
                else if ((a_independetExL > a_independetExT) && (a_independetExL > a_independetExR))
                    a_Shift = (-1.0);
                else
                    a_Shift = (a_independetExR - a_independetExL) / (4 * (a_independetExT - (a_independetExL + a_independetExR) / 2));
                shifts.Add(a_Shift - independentShift);
            }

            // Root of the sum of squares of all pulls; for example, pulls of 0.03 and 0.04 give
            // 0.05.
            Double summ = 0.0;

            for (Int32 i = 0; i < shifts.Count; i++)
            {
                summ += shifts[i] * shifts[i];
            }
            summ = Math.Sqrt(summ);
            return summ;
        }

        /// <summary>
        /// Pearson correlation of the two intensity lists, paired by index, so both lists must have
        /// the same length. Empty lists, or a list whose values are all equal, give 0/0, which is
        /// NaN.
        /// </summary>
        private static double ComputeCorrelation(List<double> linesIntensities, List<double> peaksIntensities)
        {
            double avPeaks = 0.0;
            double avLines = 0.0;
            int i;

            for (i = 0; i < peaksIntensities.Count; i++)
            {
                avPeaks += peaksIntensities[i];
                avLines += linesIntensities[i];
            }

            avPeaks = avPeaks / (double)(peaksIntensities.Count());
            avLines = avLines / (double)(linesIntensities.Count());

            double correlation = 0.0;

            double numerator = 0.0;
            double denominator1 = 0.0;
            double denominator2 = 0.0;

            for (i = 0; i < peaksIntensities.Count(); i++)
            {
                double intensitiesPeak = peaksIntensities[i];
                double intensitiesLine = linesIntensities[i];

                numerator += (intensitiesPeak - avPeaks) * (intensitiesLine - avLines);

                denominator1 += (intensitiesPeak - avPeaks) * (intensitiesPeak - avPeaks);
                denominator2 += (intensitiesLine - avLines) * (intensitiesLine - avLines);
            }

            // Product of the two spreads. Intensities that move exactly together make the
            // numerator equal to this product, giving a correlation of 1.
            double denominator1_ = Math.Sqrt(denominator1 * denominator2);
            numerator /= denominator1_;

            correlation = numerator;

            return correlation;
        }

        /// <summary>
        /// Scores each matched peak so that lower is better. Its intensity, measurement deviation
        /// and shift error are each mapped to a score where 0 is ideal, and the three are combined
        /// as a Euclidean length. Scores are written to sortedMatchingPeaks by index, so the three
        /// lists must be in the same order as the peaks. A length mismatch, empty input, or a
        /// non-positive minIntensity or maxError returns without touching the peaks.
        /// </summary>
        private static void ComputeCalibrationPointsQuality(List<MatchingPeak> sortedMatchingPeaks, List<Double> intensities,
Double minIntensity, List<Double> deviations, List<Double> errors, Double maxError)
        {
            if (intensities.Count != deviations.Count || deviations.Count != errors.Count || intensities.Count == 0) return;
            if (minIntensity <= 0.0) return;
            if (maxError <= 0.0) return;

            List<Double> peaksQualities = new List<Double>();

            // highest intensity => 0.0; minimal intensity => 1.0
            List<Double> peaksIntensityQualities = new List<Double>();
            List<Double> temp = new List<Double>();

            temp.AddRange(intensities);
            temp.Sort();

            Double maxInt = temp.Last();

            foreach (var intensity in intensities)
            {
                // The score is the log of the ratio to the strongest peak over the log of
                // minIntensity's ratio to it. With a maximum of 1000 and minIntensity 10, a peak
                // of 100 scores log(0.1)/log(0.01) = 0.5. Peaks weaker than minIntensity score
                // above 1, and a minIntensity equal to the maximum divides by zero.
                Double x = intensity;

                //logarithmic scaling
                peaksIntensityQualities.Add(Math.Log10(x / maxInt) / Math.Log10(minIntensity / maxInt));
            }

            // lowest deviation => 0.0
            List<Double> peaksDeviationQualities = new List<Double>();
            List<Double> deviationsTmp = new List<Double>();
            deviationsTmp.AddRange(deviations);
            deviationsTmp.Sort();

            // The upper median of the deviations serves as the scale, and the smallest deviation
            // scores 0. For example, deviations 0.1, 0.2 and 0.4 give a median of 0.2, and 0.4
            // scores (0.4 - 0.1) / 2 / 0.2 = 0.75.
            Double deviationsAverage = deviationsTmp[deviationsTmp.Count / 2];
            Double lowestDeviation = deviationsTmp[0];

            // A non-positive median cannot serve as a divisor, so every deviation then scores 0.
            if (deviationsAverage > 0.0)
            {
                foreach (var deviation in deviations)
                {
                    Double z = deviation;
                    peaksDeviationQualities.Add((z - lowestDeviation) / 2.0 / deviationsAverage);
                }
            }
            else
            {
                foreach (var deviation in deviations)
                {
                    peaksDeviationQualities.Add(0);
                }
            }

            // maximal error => 1.0; zero error => 0.0
            List<Double> peaksErrorQualities = new List<Double>();

            // Each error is divided by maxError. ComputeCalibrationPoints passes 0.03, so a pull
            // of 0.015 pixel scores 0.5, while a -1.0 from ComputePeakShift scores about -33 and
            // its square outweighs the other terms.
            foreach (var error in errors)
            {
                Double velichina = error;
                peaksErrorQualities.Add(velichina / maxError);
            }

            // For example, scores of 0.5, 0.75 and 0.5 combine to sqrt(0.25 + 0.5625 + 0.25) ≈
            // 1.03.
            for (int i = 0; i < peaksIntensityQualities.Count; i++)
            {
                peaksQualities.Add(Math.Sqrt(peaksIntensityQualities[i] * peaksIntensityQualities[i] +
                    peaksDeviationQualities[i] * peaksDeviationQualities[i] +
                    peaksErrorQualities[i] * peaksErrorQualities[i]));
            }

            for (int i = 0; i < peaksQualities.Count; i++)
            {
                sortedMatchingPeaks[i].Quality = peaksQualities[i];
            }
        }

        // firstly, considered points will be from order around 1.0, then - slowly (sigmoid function)
        private static Double GetSigmoidForMatchingPeak(Double x)
        {
            // Logistic curve 1 / (1 + e^(2 - 0.8x)). Rank 0 gives about 0.12 and rank 1 about
            // 0.23; rank 2.5 gives exactly 0.5, rank 5 about 0.88, and higher ranks approach 1.
            return 1.0 / (1 + Math.Exp(-0.8 * x + 2));
        }

        //apply sigmoid from left to the right - that will make priority for points in the left part of each sector.
        //Small number of points of high intensity will switch to points of middle intensity
        private static Boolean ImproveQualityForSectors(List <MatchingPeak> matchingPeaks, Crystal curCrystal)
        {
            // Within each pixel sector, peaks are ranked by score, best (lowest) first, and each
            // score is multiplied by the sigmoid of its rank. The best one or two peaks in every
            // sector therefore shrink most and stay ahead of lower-ranked peaks from crowded
            // sectors. The list is then rebuilt from the per-sector lists and re-sorted by
            // reference wavelength. Peak positions are read in the crystal's local pixel
            // coordinates.
            List<MatchingPeak> matchingPeaksTemp = new List<MatchingPeak>();
            int sectorsNumber;
            if (curCrystal.IsFromColibri())
                sectorsNumber = AutoWLConstants.ColibriCalibrationSettings.CrystalSectorsNumber;
            else
                sectorsNumber = AutoWLConstants.CalibrationSettings.CrystalSectorsNumber;

            int currPixels = curCrystal.GroupInfo.PixelsPerCrystal;
            // Integer division: 2048 pixels in 4 sectors gives 512-pixel sectors starting at 0,
            // 512, 1024 and 1536.
            int widthSector = currPixels / sectorsNumber;
            for (int curSector = 0; curSector < sectorsNumber; curSector++)
            {
                int sectorStartPixel = widthSector * curSector;
                int sectorEndPixel = widthSector * (curSector + 1);
                List<MatchingPeak> curSectorCrystalPeaks = new List<MatchingPeak>();
                for (int ind = 0; ind < matchingPeaks.Count; ind++)
                {
                    if (curCrystal.Peaks.Coords[matchingPeaks[ind].SampleIndex] >= sectorStartPixel &&
                        (curCrystal.Peaks.Coords[matchingPeaks[ind].SampleIndex] < sectorEndPixel ||
                         (curSector == sectorsNumber - 1 && curCrystal.Peaks.Coords[matchingPeaks[ind].SampleIndex] == sectorEndPixel)))
                    {
                        curSectorCrystalPeaks.Add(matchingPeaks[ind]);
                    }
                }

                // Ascending score, so rank 0 is the best peak in the sector.
                curSectorCrystalPeaks.Sort(
                    delegate(MatchingPeak u1, MatchingPeak u2) { return u1.Quality.CompareTo(u2.Quality); } );

                for (int ind = 0; ind < curSectorCrystalPeaks.Count; ind++)
                {
                    curSectorCrystalPeaks[ind].Quality *= GetSigmoidForMatchingPeak((Double) ind);
                }

                matchingPeaksTemp.AddRange(curSectorCrystalPeaks);
            }

            // Restores reference-wavelength order. The caller's list object is refilled rather
            // than replaced, so references to it stay valid.
            matchingPeaksTemp.Sort(delegate(MatchingPeak u1, MatchingPeak u2) { return u1.StandardCoord.CompareTo(u2.StandardCoord); });
            matchingPeaks.Clear();
            matchingPeaks.AddRange(matchingPeaksTemp);
            return true;
        }

        //improve dupliating from crystals one of two rows (for future checking)
        //the duplicate of matching peak with higher quality will be improved to the maximum (no more errors in results)
        private static Boolean ImproveQualityForDuplicates(List<MatchingPeak> matchingPeaks, Crystal curCrystal)
        {
            // Looks at reference lines matched both by a second-row peak and by a first-row peak.
            // It picks the one whose worse score of the pair is lowest and sets the score of every
            // peak matched to that line to 0, the best possible, so only one line is promoted per
            // call.
            Double minQualOfDup = Double.MaxValue;
            int idOfBestPoint = -1;                                     //starting with no index. -1 for preventing improving without a duplicate

            for (int idMain = 0; idMain < matchingPeaks.Count; idMain++)
            {
                if ((matchingPeaks[idMain].Flag & CrystalPeakFlags.FromSecondRow) ==
                    CrystalPeakFlags.FromSecondRow) //if we found peak from second row
                {
                    for (int ind = 0; ind < matchingPeaks.Count; ind++)
                    {
                        if (((matchingPeaks[ind].Flag & CrystalPeakFlags.FromSecondRow) !=
                             CrystalPeakFlags.FromSecondRow) && matchingPeaks[ind].StandardIndex == matchingPeaks[idMain].StandardIndex)
                        {
                            Double currMaxQual = Math.Max(matchingPeaks[idMain].Quality, matchingPeaks[ind].Quality);
                            if (currMaxQual < minQualOfDup)
                            {
                                minQualOfDup = currMaxQual;
                                idOfBestPoint = matchingPeaks[ind].StandardIndex;
                            }
                        }
                    }
                }
            }
            for (int ind = 0; ind < matchingPeaks.Count; ind++)
            {
                if (matchingPeaks[ind].StandardIndex == idOfBestPoint)
                    matchingPeaks[ind].Quality = 0.0;
            }
            return true;
        }

        /// <summary>
        /// Builds calibration points crystal by crystal, walking the coefficient blocks in step.
        /// crystalPointsModes decides per crystal: null adds nothing, false copies that crystal's
        /// points from oldPoints unchanged, and true matches its peaks to the reference lines and
        /// scores each match. The coefficient pointer advances for every crystal whatever its mode,
        /// keeping blocks aligned with crystal indices.
        /// </summary>
        private static unsafe TWLPoint[] ComputeCalibrationPoints(double errorStepPixels, int errorHalfCount, Lines standardPeaks,
    Crystal[] crystals, double[] coeffs, int pow, bool?[] crystalPointsModes, TWLPoint[] oldPoints)
        {
            if (coeffs.Length != (pow + 1) * crystals.Length) throw new ArgumentException("Length of array should be equal to [(pow + 1) * number of crystals].", "coeffs");
            if (crystalPointsModes == null) throw new ArgumentNullException("crystalPointsModes");

            // One ErrorComputer serves all crystals and fills matchingPeaks with the sample and
            // reference pairs found for each crystal.
            ErrorComputer errorComputer = new ErrorComputer(errorStepPixels, errorHalfCount);
            List<MatchingPeak> matchingPeaks = new List<MatchingPeak>();
            List<MatchingPeak> matchingPeaksTmp1 = new List<MatchingPeak>();

            List<TWLPoint> points = new List<TWLPoint>();
            double pixelSize;
            Crystal crystal;
            TWLPoint twlPoint;

            // These two lists are cleared for each crystal, so its correlation is taken over its
            // own pairs only.
            List<double> sampleIntensities = new List<double>();
            List<double> standardIntensities = new List<double>();

            fixed (double* pCoeffs = &coeffs[0])
            {
                double* pCur = pCoeffs;
                for (int crystalIndex = 0; crystalIndex < crystals.Length; crystalIndex++)
                {
                    bool?      crystalPointsMode = crystalPointsModes[crystalIndex];
                    if (crystalPointsMode.HasValue)
                    {
                        if (crystalPointsMode == false)  // add points of current crystal without calibration
                        {
                            if (oldPoints != null)
                            {
                                foreach (TWLPoint p in oldPoints)
                                {
                                    if (p.CrystalIndex == crystalIndex)
                                    {
                                        points.Add(p);
                                    }
                                }
                            }
                        }
                        else
                        {
                            crystal = crystals[crystalIndex];
                            // Average wavelength per pixel across the crystal's own pixels,
                            // measured from local pixel 0.
                            pixelSize = ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, pCur, pow + 1);

                            matchingPeaks.Clear();
                            matchingPeaksTmp1.Clear();
                            standardIntensities.Clear();
                            sampleIntensities.Clear();

                            Double[] transformedPeaks = new Double[crystal.Peaks.Length];
                            // Fixing on element 0 requires the crystal to have at least one peak;
                            // a crystal without peaks adds no points.
                            if (crystal.Peaks.Length > 0)
                            fixed (Double* pTransformedPeaks = &transformedPeaks[0])
                            fixed (Double* pPixelsLine = &crystal.Peaks.Coords[0])
                            {
                                // Turns the crystal's peak pixels into wavelengths with this
                                // crystal's coefficient block and no extra offset, so matching
                                // happens in wavelength units.
                                CoreUtility.TransformPeaks(pTransformedPeaks, pPixelsLine, crystal.Peaks.Length, pCur, pow + 1, 0.0);
                                errorComputer.ComputeErrorFunction(matchingPeaks, standardPeaks, new CrystalPeaks(transformedPeaks, crystal.Peaks.Values, crystal.Peaks.Flags), pixelSize);
                                matchingPeaksTmp1.AddRange(matchingPeaks);
                                // Sorted by reference wavelength; the quality steps and the point
                                // list keep this order.
                                matchingPeaksTmp1.Sort(delegate(MatchingPeak u1, MatchingPeak u2) { return u1.StandardCoord.CompareTo(u2.StandardCoord); });

                                foreach (var matchingPeak in matchingPeaksTmp1)
                                {
                                    standardIntensities.Add(standardPeaks.Values[matchingPeak.StandardIndex]);
                                    sampleIntensities.Add(crystal.Peaks.Values[matchingPeak.SampleIndex]);
                                }


                                double correlation = ComputeCorrelation(standardIntensities, sampleIntensities);

                                List<Double> peaksShifts = new List<Double>();
                                List<Double> peaksDeviations = new List<Double>();
                                List<Double> peaksIntensities = new List<Double>();

                                foreach (var matchingPeak in matchingPeaksTmp1)
                                {
                                    Double value;
                                    // Above 0.3, neighbouring lines are weighted by reference
                                    // intensity. A NaN correlation fails the test and takes the
                                    // unweighted path.
                                    if (correlation > 0.3)
                                    {
                                        value = ComputePeakShift(matchingPeak, standardPeaks, crystal, pixelSize, true);
                                    }
                                    else
                                    {
                                        value = ComputePeakShift(matchingPeak, standardPeaks, crystal, pixelSize, false);
                                    }

                                    peaksShifts.Add(value);

                                    peaksDeviations.Add(crystal.Peaks.Deviations[matchingPeak.SampleIndex]);
                                    peaksIntensities.Add(crystal.Peaks.Values[matchingPeak.SampleIndex]);
                                }

                                Double minPeakIntensity;
                                if (crystal.IsFromColibri())
                                    minPeakIntensity = AutoWLConstants.ColibriCalibrationSettings.MinPeakIntensity;
                                else
                                    minPeakIntensity = AutoWLConstants.CalibrationSettings.MinPeakIntensity;
                                // Scores are set first, then adjusted per sector, then one two-row
                                // duplicate is promoted. The promotion must come last so its zero
                                // score is not rescaled by the sigmoid.
                                ComputeCalibrationPointsQuality(matchingPeaksTmp1, peaksIntensities, minPeakIntensity, peaksDeviations, peaksShifts, 0.03);
                                ImproveQualityForSectors(matchingPeaksTmp1, crystal);
                                ImproveQualityForDuplicates(matchingPeaksTmp1, crystal);

                                for (int i = 0; i < matchingPeaksTmp1.Count; i++)
                                {
                                    twlPoint = new TWLPoint();
                                    // Every new point is active, and second-row peaks are also
                                    // marked TwoRow. A crystal whose peaks carry deviations
                                    // additionally gets Process3WithDeviation.
                                    twlPoint.Flag = ((matchingPeaksTmp1[i].Flag & CrystalPeakFlags.FromSecondRow) ==
                                                    CrystalPeakFlags.FromSecondRow)
                                    ? TWLPointFlag.TwoRow | TWLPointFlag.Active
                                    : TWLPointFlag.Active;
                                    if (crystal.Peaks.Deviations.Length != 0)
                                    {
                                        twlPoint.Flag |= TWLPointFlag.Process3WithDeviation;
                                    }
                                    twlPoint.Flag |= TWLPointFlag.CreatedWithColibriCalibration;
                                    twlPoint.Intensity = crystal.Peaks.Values[matchingPeaksTmp1[i].SampleIndex];
                                    // Element ids are stored one lower than in the reference
                                    // lines.
                                    twlPoint.Element = (matchingPeaksTmp1[i].Elem - 1);
                                    twlPoint.CrystalIndex = crystalIndex;
                                    // Error in pixels: a sample at 300.004, a reference at 300.000
                                    // and a pixel size of 0.002 give 2.0.
                                    twlPoint.Error = (matchingPeaksTmp1[i].SampleCoord - matchingPeaksTmp1[i].StandardCoord) / pixelSize;
                                    // Pixel is the crystal-local position of the measured peak,
                                    // and Width carries the match score rather than a peak width.
                                    twlPoint.Pixel = crystal.Peaks.Coords[matchingPeaksTmp1[i].SampleIndex];
                                    twlPoint.WaveLength = matchingPeaksTmp1[i].StandardCoord;
                                    twlPoint.Width = matchingPeaksTmp1[i].Quality;

                                    if ((matchingPeaksTmp1[i].Flag & CrystalPeakFlags.FromSecondRow) ==
                                        CrystalPeakFlags.FromSecondRow)
                                    {
                                        twlPoint.Flag |= TWLPointFlag.TwoRow;
                                        points.Add(twlPoint);
                                    }
                                    else
                                    {
                                        points.Add(twlPoint);
                                    }
                                }

                                matchingPeaks.Clear();
                                matchingPeaksTmp1.Clear();
                            }
                        }
                    }

                    pCur = pCur + pow + 1;
                }
            }

            return points.ToArray();
        }

        /// <summary>
        /// Converts the peaks of the listed crystals into wavelengths using the calibration stored
        /// in spe. Each crystal's coefficients are first passed through Polynom.LinearTrans with
        /// the given shift and scale. Peaks are concatenated in groupIndices order, keeping
        /// coordinates and values only. pixelSize returns the summed pixel sizes divided by the
        /// number of listed crystals that have peaks.
        /// </summary>
        public static unsafe Peaks TransformCrystalGroup(out Double pixelSize, Int32[] groupIndices, Crystal[] crystals, TSPE_Net spe,
            Double shift, Double scale)
        {
            Int32 length = spe.WLPow + 1;
            Double summPeaks = 0;
            Double summ = 0;
            Int32 crystalsWithPeaks = 0;
            foreach (Int32 ind in groupIndices)
            {
                summPeaks += crystals[ind].Peaks.Length;
            }
            // Sized for all peaks of the listed crystals, counted up front.
            Peaks result = new Peaks((Int32)summPeaks);
            Int32 index = 0;
            Crystal item;
            Double[] transformedPeaks;
            Int32 j;
            
            Double[] tempArray = new Double[spe.WLPow + 1];
            foreach (Int32 ind in groupIndices)
            {
                item = crystals[ind];
                // Crystals without peaks are skipped, since fixing their empty arrays would throw.
                if (item.Peaks.Length == 0) continue;
                transformedPeaks = new Double[item.Peaks.Length];
                fixed (Double* pTransfromedPeaks = &transformedPeaks[0])
                fixed (Double* pPixelsLine = &item.Peaks.Coords[0])
                fixed (Double* pTempArray = &tempArray[0])
                {
                    Polynom.LinearTrans(pTempArray, spe.GetWLCoeffs(ind), length - 1, shift, scale);
                    // Pixel size over this crystal's global pixel range, added to the running sum.
                    summ += ComputePixelSize(item.StartPixel, item.GroupInfo.PixelsPerCrystal, pTempArray, length);
                    crystalsWithPeaks++;
                    // The offset passed to TransformPeaks is the crystal's StartPixel plus its
                    // stored shift from spe, because the peak coordinates are crystal-local.
                    Double start = item.StartPixel + (Double)spe.GetWLShift(ind);
                    CoreUtility.TransformPeaks(pTransfromedPeaks, pPixelsLine, item.Peaks.Length, pTempArray, length, start);

                    for (j = 0; j < item.Peaks.Length; j++)
                    {
                        result.Coords[index] = transformedPeaks[j];
                        result.Values[index] = item.Peaks.Values[j];
                        index++;
                    }
                }
            }
            pixelSize = crystalsWithPeaks > 0 ? summ / crystalsWithPeaks : summ / groupIndices.Length;
            return result;
        }

        /// <summary>
        /// Assigns consecutive global crystal indices group by group; groups of 3 and 2 crystals
        /// give {0, 1, 2} and {3, 4}.
        /// </summary>
        public static Int32[][] CreateGroupIndicies(CrystalGroupInfo[] groups)
        {
            Int32[][] indicies = new Int32[groups.Length][];

            CrystalGroupInfo g;

            Int32 globalIndex = 0;
            for (Int32 i = 0; i < groups.Length; i++)
            {
                g = groups[i];
                indicies[i] = new Int32[g.CrystalsLength];
                for (Int32 j = 0; j < g.CrystalsLength; j++)
                {
                    indicies[i][j] = globalIndex;
                    globalIndex++;
                }
            }

            return indicies;
        }

        /// <summary>
        /// Rebuilds the group layout from the spectrum by counting how many lines belong to each
        /// distinct group index and making one group per index. Each group gets NumDiodesInLine
        /// pixels per crystal, the spectrum's two-row flag and StartCrystalIndex 0. For a two-row
        /// spectrum only the first half of the lines is counted. For example, group indices 0, 0,
        /// 0, 1, 1 give groups of 3 and 2 crystals, in the HashSet's enumeration order.
        /// </summary>
        public static CrystalGroupInfo[] GetSpeGroups(TSPE_Net spe)
        {
            CrystalGroupInfo[] speGroups;

            Int32 speLinesCount = spe.Is2Row() ? spe.NumLines / 2 : spe.NumLines;
            Int32 index = 0;
            Int32 groupIndex = 0;
            HashSet<int> groupIndexes = new HashSet<int>();
            for (int i = 0; i < speLinesCount; i++)
            {
                groupIndexes.Add(spe.GetGroupIndex(i));
            }
            Int32[] groupsCrystalsCount = new int[groupIndexes.Count];
            foreach (Int32 value in groupIndexes)
            {
                for (int i = 0; i < speLinesCount; i++)
                {
                    groupIndex = spe.GetGroupIndex(i);
                    if (groupIndex == value)
                        groupsCrystalsCount[index]++;
                }
                index++;
            }

            speGroups = new CrystalGroupInfo[groupIndexes.Count];

            for (int i = 0; i < speGroups.Length; i++)
            {
                speGroups[i] = new CrystalGroupInfo()
                {
                    IsTwoRow = spe.Is2Row(),
                    CrystalsLength = groupsCrystalsCount[i],
                    PixelsPerCrystal = spe.NumDiodesInLine,
                    StartCrystalIndex = 0
                };
            }
            return speGroups;
        }

        public static Lines FilterLines(Lines peaks, CalibrationSettings settings, Device device)
        {
            List<Double> coords = new List<Double>(peaks.Length);
            List<Double> values = new List<Double>(peaks.Length);
            List<Int32> elems = new List<Int32>(peaks.Length);

            for (Int32 i = 0; i < peaks.Length; i++)
            {
                Boolean isBigValue = false;
                Double cur = peaks.Coords[i];
                Double curValue = peaks.Values[i];
                Int32 elem = peaks.Elems[i];

                // First
                Int32 j1 = i;
                while ((--j1) >= 0)
                {
                    if (Math.Abs(peaks.Coords[j1] - cur) > 0)
                    {
                        break;
                    }

                    if (peaks.Values[j1] / curValue > 0.2)
                    {
                        isBigValue = true;
                        break;
                    }
                }

                // Second
                if (!isBigValue)
                {
                    Int32 j2 = i;
                    while ((++j2) < peaks.Length)
                    {
                        if (Math.Abs(peaks.Coords[j2] - cur) > 0)
                        {
                            break;
                        }

                        if (peaks.Values[j2] / curValue > 0.2)
                        {
                            isBigValue = true;
                            break;
                        }
                    }
                }

                if (!isBigValue)
                {
                    coords.Add(cur);
                    values.Add(curValue);
                    elems.Add(elem);
                }
            }

            return new Lines(coords.ToArray(), values.ToArray(), elems.ToArray());
        }


        /// <summary>
        /// Collects reference lines for the given element ids from MiddleMan, tags each with its
        /// element id, and returns them as one Lines set sorted by wavelength. A null or empty id
        /// list returns null, and ids for which no collection comes back are skipped.
        /// </summary>
        public static Lines GetStandardLines(MiddleMan middleMan, Int32[] elementIdList, Boolean diffraction2, Boolean diffraction3)
        {
            if (elementIdList == null || elementIdList.Length == 0) return null;

            Int32 count = 0;
            TLineCollection[] buffer = new TLineCollection[elementIdList.Length];
            for (Int32 i = 0; i < elementIdList.Length; i++)
            {
                Int32 id = elementIdList[i];

                // diffraction2 and diffraction3 are passed straight through to MiddleMan for each
                // element.
                TLineCollection elem = middleMan.MND_GetLinesCollectionForAutoWL(id, diffraction2, diffraction3);
                if (elem != null)
                {
                    count += elem.Count;
                    buffer[i] = elem;

                    // The tag is written into each line's Values map so the element survives the
                    // merge and sort; it is read back below.
                    foreach (TLine item in elem) item.Values["Element"] = (Double)id;
                }
            }

            TLineCollection allLines = new TLineCollection { Capacity = count };
            foreach (TLineCollection collection in buffer)
            {
                if (collection != null) allLines.AddRange(collection);
            }

            // orderby is a stable sort, so lines with equal wavelength keep the element order of
            // elementIdList.
            var result = (from item in allLines
                          orderby item.WL
                          select item);

            Int32 length = result.Count();
            Double[] coords = new Double[length];
            Double[] values = new Double[length];
            Int32[] elems = new Int32[length];

            // A fixed seed makes the tiny intensities given to lines without an "I" value repeat
            // on every run.
            Random rnd = new Random(0);
            Int32 j = 0;
            foreach (TLine item in result)
            {
                coords[j] = item.WL;
                // Lines without "I" get Double.Epsilon times 1 to 100. This keeps them positive
                // and slightly different from each other while far below any real intensity.
                values[j] = item.Values.ContainsKey("I") ? item.Values["I"] : Double.Epsilon * (1 + rnd.Next(100));
                elems[j] = (Int32)item.Values["Element"];
                j++;
            }

            return new Lines(coords, values, elems);
        }

        /// <summary>
        /// Copies each found peak's position, intensity, width, inaccuracy, average crystal peak
        /// width and three diode readings into a Peaks object, index for index. A null set gives
        /// null.
        /// </summary>
        private static Peaks InternalCreatePeaks(MiddleMan middleMan, TPeakShapeSet peaks)
        {
            if (peaks == null) return null;
            Peaks result = new Peaks(peaks.Count);
            for (Int32 i = 0; i < peaks.Count; i++)
            {
                result.Coords[i] = peaks[i].PeakShape.Position;
                result.Values[i] = peaks[i].PeakShape.Intensity;
                result.Widths[i] = peaks[i].PeakShape.PeakWidth;
                result.Deviations[i] = peaks[i].PeakShape.Inaccuracy;
                result.AverageCrystalPeakWidths[i] = peaks[i].PeakShape.AverageCrystalPeakWidth;
                result.LeftDiodes[i] = peaks[i].PeakShape.LeftDiode;
                result.TopDiodes[i] = peaks[i].PeakShape.TopDiode;
                result.RightDiodes[i] = peaks[i].PeakShape.RightDiode;
            }

            return result;
        }

        /// <summary>
        /// The overloads without rowMode pass -1 as rowMode.
        /// </summary>
        public static Peaks FindQualifiedPeaks(MiddleMan middleMan, Int32 probeId, Int32 probeParentId, TPeakSettings peakSettings)
        {
            return FindQualifiedPeaks(middleMan, probeId, probeParentId, peakSettings, -1);
        }

        public static Peaks FindQualifiedPeaks(MiddleMan middleMan, Int32 probeId, Int32 probeParentId, TPeakSettings peakSettings, Int32 rowMode)
        {
            // Asks MiddleMan for the probe's qualified peaks and converts them; a null set becomes
            // null.
            TPeakShapeSet set = middleMan.MND_FindQualifiedPeaks(probeId, probeParentId, peakSettings, rowMode);
            return InternalCreatePeaks(middleMan, set);
        }

        public static unsafe Peaks FindQualifiedPeaks(MiddleMan middleMan, void* pIDocumentStorage, TPeakSettings peakSettings)
        {
            return FindQualifiedPeaks(middleMan, pIDocumentStorage, peakSettings, -1);
        }

        public static unsafe Peaks FindQualifiedPeaks(MiddleMan middleMan, void* pIDocumentStorage, TPeakSettings peakSettings, Int32 rowMode)
        {
            // The storage pointer is wrapped in an IntPtr for the MiddleMan call.
            TPeakShapeSet set = middleMan.MND_FindQualifiedPeaksByDocumentStorage(new IntPtr(pIDocumentStorage), peakSettings, rowMode);
            return InternalCreatePeaks(middleMan, set);
        }

        public static Peaks FindQualifiedPeaks(MiddleMan middleMan)
        {
            return FindQualifiedPeaks(middleMan, -1);
        }

        public static Peaks FindQualifiedPeaks(MiddleMan middleMan, Int32 rowMode)
        {
            TPeakShapeSet set = middleMan.MND_FindQualifiedPeaks(rowMode);
            return InternalCreatePeaks(middleMan, set);
        }

        /// <summary>
        /// Orders one group's crystals for calibration: the start crystal first, then its left
        /// neighbours moving outward, then its right neighbours moving outward. Five crystals
        /// starting at local index 2 give 2, 1, 0, 3, 4. Positions are taken from LocalIndex, so
        /// group must be in local-index order starting at 0, and an empty group throws.
        /// </summary>
        public static Crystal[] ReorderCrystalGroupForCalibration(Crystal[] group)
        {
            if (group.Length < 1) throw new ArgumentOutOfRangeException("group.Length", "Array length should be equal or greater than 1.");

            Int32 index = 0;

            Crystal[] buffer = new Crystal[group.Length];
            Crystal first = GetFirstCrystalForCalibration(group); // центральный кристалл
            buffer[index++] = first;

            for (Int32 i = first.LocalIndex - 1; i >= 0; i--)
            {
                buffer[index++] = group[i];
            }

            for (Int32 i = first.LocalIndex + 1; i < group.Length; i++)
            {
                buffer[index++] = group[i];
            }

            return buffer;
        }

        // 1  2  3  4  5  6  7[8]9  10 11 12 13 14 15  -  StartIndex.
        // 0  1  2  3  4  5  6[7]8  9  10 11 12 13 14  -  LocalIndex.
        // 7  6  5  4  3  2  1[0]8  9  10 11 12 13 14  -  Order.
        // X  X  X  X  X  X  X[X]D  D  D  D  D  D  D   -  D = Defined / X = Undefined
        private static Crystal GetFirstCrystalForCalibration(Crystal[] crystals)
        {
            // Uses the group's StartCrystalIndex when it is a valid local index; otherwise it
            // takes the middle crystal by integer division, so 7 crystals give index 3 and 4 give
            // index 2. Only the first crystal's group info is read.
            Int32 length = crystals[0].GroupInfo.CrystalsLength;
            Int32 defaultIndex = crystals[0].GroupInfo.StartCrystalIndex;

            if (!((0 <= defaultIndex) && (defaultIndex <= length - 1)))
            {
                defaultIndex = length / 2; // 1 (0), 2 (1), 3 (1), 4 (2), 5 (2),  6 (3), 7  (3). Получается центральный элемент? (3. для 7, если считать от 1)
            }

            return crystals[defaultIndex];
        }

        /// <summary>
        /// Applies FilterCrystal to every crystal. Sector count and minimum intensity come from
        /// AutoWLConstants.ColibriCalibrationSettings when IsFromColibri() is true, otherwise from
        /// AutoWLConstants.CalibrationSettings.
        /// </summary>
        public static Crystal[] FilterCrystals(Crystal[] crystals, Int32 maxPeaksPerSector)
        {
            Int32 sectorsNumber = 0;
            Double minPeakIntensity = 0;
            Crystal[] result = new Crystal[crystals.Length];
            for (int i = 0; i < crystals.Length; i++)
            {
                if (crystals[i].IsFromColibri())
                {
                    sectorsNumber = AutoWLConstants.ColibriCalibrationSettings.CrystalSectorsNumber;
                    minPeakIntensity = AutoWLConstants.ColibriCalibrationSettings.MinPeakIntensity;
                }
                else
                {
                    sectorsNumber = AutoWLConstants.CalibrationSettings.CrystalSectorsNumber;
                    minPeakIntensity = AutoWLConstants.CalibrationSettings.MinPeakIntensity;
                }
                Crystal crystal = crystals[i];
                result[i] = FilterCrystal(crystal, maxPeaksPerSector, sectorsNumber, minPeakIntensity);
            }

            return result;
        }

        /// <summary>
        /// Splits the crystal's pixel range into equal sectors. In each sector it keeps only peaks
        /// at or above minIntensity whose value also exceeds the
        /// CoreUtility.GetMinThresholdByMaximumLength threshold for maxPeaksPerSector. Peaks are
        /// scanned once with a counter that carries over between sectors, so they must be sorted by
        /// coordinate. All per-peak arrays are filtered together, and the returned crystal keeps
        /// the original's group, indices and StartPixel.
        /// </summary>
        private static Crystal FilterCrystal(Crystal crystal, Int32 maxPeaksPerSector, int sectorsNumber, double minIntensity)
        {
            // Integer division happens before the conversion: 2048 pixels in 4 sectors gives 512,
            // so sectors start at 0, 512, 1024 and 1536; the last one also takes any pixels left over.
            Double sectorSize = crystal.GroupInfo.PixelsPerCrystal / sectorsNumber;

            var peaksCoords = new List<Double>(crystal.Peaks.Length);
            var peaksValues = new List<Double>(crystal.Peaks.Length);
            var peaksDeviations = new List<Double>(crystal.Peaks.Length);
            var peaksWidths = new List<Double>(crystal.Peaks.Length);
            var peaksAverageCrystalPeakWidths = new List<Double>(crystal.Peaks.Length);
            var peaksLeftDiodes = new List<Double>(crystal.Peaks.Length);
            var peaksTopDiodes = new List<Double>(crystal.Peaks.Length);
            var peaksRightDiodes = new List<Double>(crystal.Peaks.Length);
            var peaksFlags = new List<CrystalPeakFlags>(crystal.Peaks.Length);

            var filteredPeaksCoords = new List<Double>(crystal.Peaks.Length);
            var filteredPeaksValues = new List<Double>(crystal.Peaks.Length);
            var filteredPeaksDeviations = new List<Double>(crystal.Peaks.Length);
            var filteredPeaksWidths = new List<Double>(crystal.Peaks.Length);
            var filteredPeaksAverageCrystalPeakWidths = new List<Double>(crystal.Peaks.Length);
            var filteredPeaksLeftDiodes = new List<Double>(crystal.Peaks.Length);
            var filteredPeaksTopDiodes = new List<Double>(crystal.Peaks.Length);
            var filteredPeaksRightDiodes = new List<Double>(crystal.Peaks.Length);
            var filteredPeaksFlags = new List<CrystalPeakFlags>(crystal.Peaks.Length);

            Int32 globalCounter = 0;

            for (Int32 curSectorIndex = 0; curSectorIndex < sectorsNumber; curSectorIndex++)
            {
                Int32 curSectorStart = (Int32) (sectorSize*curSectorIndex);
                Int32 curSectorEnd = (Int32) (sectorSize*(curSectorIndex + 1));

                for (; globalCounter < crystal.Peaks.Length; globalCounter++)
                {
                    Double curCoord = crystal.Peaks.Coords[globalCounter];
                    // The first peak beyond this sector ends the scan, and the next sector looks
                    // at it again.
                    if (curCoord >= curSectorEnd && curSectorIndex < sectorsNumber - 1) break;

                    if ((curCoord >= curSectorStart) && (crystal.Peaks.Values[globalCounter] >= minIntensity))
                    {
                        peaksCoords.Add(curCoord);
                        peaksValues.Add(crystal.Peaks.Values[globalCounter]);
                        peaksDeviations.Add(crystal.Peaks.Deviations[globalCounter]);
                        peaksWidths.Add(crystal.Peaks.Widths[globalCounter]);
                        peaksFlags.Add(crystal.Peaks.Flags[globalCounter]);
                        peaksAverageCrystalPeakWidths.Add(crystal.Peaks.AverageCrystalPeakWidths[globalCounter]);
                        peaksLeftDiodes.Add(crystal.Peaks.LeftDiodes[globalCounter]);
                        peaksTopDiodes.Add(crystal.Peaks.TopDiodes[globalCounter]);
                        peaksRightDiodes.Add(crystal.Peaks.RightDiodes[globalCounter]);
                    }
                }

                // The threshold is taken only over this sector's peaks that passed the intensity
                // floor.
                var thresh = CoreUtility.GetMinThresholdByMaximumLength(peaksValues, maxPeaksPerSector);
                for (var j = 0; j < peaksCoords.Count; ++j)
                {
                    var tempValue = peaksValues[j];
                    if (tempValue > thresh)
                    {
                        filteredPeaksCoords.Add(peaksCoords[j]);
                        filteredPeaksValues.Add(peaksValues[j]);
                        filteredPeaksDeviations.Add(peaksDeviations[j]);
                        filteredPeaksWidths.Add(peaksWidths[j]);
                        filteredPeaksAverageCrystalPeakWidths.Add(peaksAverageCrystalPeakWidths[j]);
                        filteredPeaksLeftDiodes.Add(peaksLeftDiodes[j]);
                        filteredPeaksTopDiodes.Add(peaksTopDiodes[j]);
                        filteredPeaksRightDiodes.Add(peaksRightDiodes[j]);
                        filteredPeaksFlags.Add(peaksFlags[j]);
                    }
                }

                // Clearing the per-sector lists keeps each sector's threshold independent of the
                // others.
                peaksCoords.Clear();
                peaksValues.Clear();
                peaksDeviations.Clear();
                peaksWidths.Clear();
                peaksAverageCrystalPeakWidths.Clear();
                peaksLeftDiodes.Clear();
                peaksTopDiodes.Clear();
                peaksRightDiodes.Clear();
                peaksFlags.Clear();
            }
            CrystalPeaks peaks = new CrystalPeaks(
                filteredPeaksCoords.ToArray(),
                filteredPeaksValues.ToArray(),
                filteredPeaksDeviations.ToArray(),
                filteredPeaksWidths.ToArray(),
                filteredPeaksAverageCrystalPeakWidths.ToArray(),
                filteredPeaksLeftDiodes.ToArray(),
                filteredPeaksTopDiodes.ToArray(),
                filteredPeaksRightDiodes.ToArray(),
                filteredPeaksFlags.ToArray());
            return new Crystal(crystal.GroupIndex, crystal.GroupInfo, peaks, crystal.GlobalIndex, crystal.LocalIndex, crystal.StartPixel);
        }

        /// <summary>
        /// Single-row variant: no peak gets the FromSecondRow flag.
        /// </summary>
        public static Crystal[] GetCrystals(Peaks peaks, CrystalGroupInfo[] crystalGroupsInfo)
        {
            return GetCrystals(peaks, crystalGroupsInfo, false);
        }

        /// <summary>
        /// Splits a spectrum's peaks into crystals group by group, with global pixel positions
        /// advancing by each group's width. For example, groups of 3 x 2048 and 2 x 1024 put the
        /// second group's first crystal at pixel 6144 with global index 3.
        /// </summary>
        public static Crystal[] GetCrystals(Peaks peaks, CrystalGroupInfo[] crystalGroupsInfo, Boolean isTwoRow)
        {
            List<Crystal> crystals = new List<Crystal>();

            Int32 startCrystalIndex = 0;
            Int32 startPixel = 0;
            Int32 groupIndex = 0;
            Crystal[] temp;

            foreach (CrystalGroupInfo item in crystalGroupsInfo)
            {
                temp = GetCrystals(peaks, groupIndex, item, startCrystalIndex, startPixel, isTwoRow);

                crystals.AddRange(temp);

                // Crystal indices and pixel positions carry on across groups instead of restarting
                // at 0.
                startCrystalIndex += temp.Length;
                startPixel += item.CrystalsLength * item.PixelsPerCrystal;
                ++groupIndex;
            }

            return crystals.ToArray();
        }

        /// <summary>
        /// Cuts one group's pixel span into CrystalsLength crystals of PixelsPerCrystal pixels each
        /// and gives each crystal the peaks falling in its span. Coordinates are made local by
        /// subtracting the crystal's start pixel, so a peak at 2100.5 in a crystal starting at 2048
        /// becomes 52.5. A null peaks argument gives every crystal an empty peak set. Peaks are
        /// checked against every crystal, so they need not be sorted.
        /// </summary>
        private static Crystal[] GetCrystals(Peaks peaks, Int32 groupIndex, CrystalGroupInfo groupInfo, Int32 startCrystalIndex, Int32 startPixel, Boolean isTwoRow)
        {
            Crystal[] result = new Crystal[groupInfo.CrystalsLength];

            Int32 count;

            Int32 length = 0;
            if (peaks!=null)
                length = peaks.Length;

            // Scratch arrays sized for all peaks and reused for every crystal. Only the first
            // count entries are valid, and those are copied into exactly sized arrays below.
            Double[] peakCoords = new Double[length];
            Double[] peakValues = new Double[length];
            Double[] peakDeviations = new Double[length];
            Double[] peakWidths = new Double[length];
            Double[] peakAverageCrystalPeakWidths = new Double[length];
            Double[] peakLeftDiodes = new Double[length];
            Double[] peakTopDiodes = new Double[length];
            Double[] peakRightDiodes = new Double[length];

            for (Int32 j = 0; j < groupInfo.CrystalsLength; j++)
            {
                Int32 asginedStart = startPixel + groupInfo.PixelsPerCrystal * j;

                Double left = asginedStart;
                Double right = startPixel + groupInfo.PixelsPerCrystal * (j + 1) - Double.Epsilon;

                count = 0;

                Int32 index = 0;
                if (peaks != null)
                {
                    foreach (Double peakCoord in peaks.Coords)
                    {
                        Double currentCoord = (Double) peakCoord;
                        if (left <= currentCoord && currentCoord <= right)
                        {
                            peakCoords[count] = currentCoord - left;
                            peakValues[count] = peaks.Values[index];
                            peakDeviations[count] = peaks.Deviations[index];
                            peakWidths[count] = peaks.Widths[index];
                            peakAverageCrystalPeakWidths[count] = peaks.AverageCrystalPeakWidths[index];
                            peakLeftDiodes[count] = peaks.LeftDiodes[index];
                            peakTopDiodes[count] = peaks.TopDiodes[index];
                            peakRightDiodes[count] = peaks.RightDiodes[index];
                            count++;
                        }
                        index++;
                    }
                }                

                Double[] finalCoords = new Double[count];
                Double[] finalValues = new Double[count];
                Double[] finalDeviations = new Double[count];
                Double[] finalWidths = new Double[count];
                Double[] finalAverageCrystalPeakWidths = new Double[count];
                Double[] finalLeftDiodes = new Double[count];
                Double[] finalTopDiodes = new Double[count];
                Double[] finalRightDiodes = new Double[count];
                CrystalPeakFlags[] finalFlags = new CrystalPeakFlags[count];

                for (Int32 i = 0; i < count; i++)
                {
                    finalCoords[i] = peakCoords[i];
                    finalValues[i] = peakValues[i];
                    finalDeviations[i] = peakDeviations[i];
                    finalWidths[i] = peakWidths[i];
                    finalAverageCrystalPeakWidths[i] = peakAverageCrystalPeakWidths[i];
                    finalLeftDiodes[i] = peakLeftDiodes[i];
                    finalTopDiodes[i] = peakTopDiodes[i];
                    finalRightDiodes[i] = peakRightDiodes[i];
                    // Peaks carry no flags of their own; the flag comes only from isTwoRow.
                    finalFlags[i] = isTwoRow ? CrystalPeakFlags.FromSecondRow : default(CrystalPeakFlags);
                }

                // The global index is the group's first global index plus j, the local index is j,
                // and the start pixel is the crystal's global offset.
                result[j] = new Crystal(groupIndex, groupInfo,
                    new CrystalPeaks(finalCoords, finalValues,   finalDeviations, finalWidths, finalAverageCrystalPeakWidths, finalLeftDiodes, finalTopDiodes, finalRightDiodes, finalFlags),
                    startCrystalIndex + j, j, asginedStart);
            }

            return result;
        }

        /// <summary>
        /// Shows a save dialog for .wl files, opening in the ResultsDir setting under the current
        /// working directory. Returns null when the user cancels.
        /// </summary>
        private static String GuiGetSaveCalibrationFileName()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "Сохранить профилирование...";
                dlg.RestoreDirectory = true;
                dlg.Filter = "WL (*.wl)|*.wl";
                dlg.InitialDirectory = Path.Combine(Directory.GetCurrentDirectory(), AutoWL.Properties.Settings.Default.ResultsDir);

                if (DialogResult.OK == dlg.ShowDialog()) return dlg.FileName;
                return null;
            }
        }

        /// <summary>
        /// Asks for a file name and saves the result there; cancelling does nothing. Any exception
        /// from Save is shown in a message box instead of being passed to the caller.
        /// </summary>
        public static void GuiSaveCalibration(CalibrationResult result)
        {
            String fileName = GuiGetSaveCalibrationFileName();
            if (!String.IsNullOrEmpty(fileName))
            {
                try
                {
                    result.Save(fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Ошибка при сохранении профилирования:\n" + ex.Message);
                }
            }
        }
    }
}
