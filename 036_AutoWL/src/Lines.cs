/*
 * Holds peaks with a parallel int per entry (Elems) and selects subsets of them. Every selection
 * validates an inclusive index range and keeps the entries whose value reaches a threshold, in
 * their original order. The result is a new Lines built from copied coordinates, values and Elems.
 * Thresholds come from a fixed value, a percentage of the range maximum, or the value ranked at a
 * requested count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoWL
{
    public class Lines : Peaks
    {
        /// <summary>
        /// Holds one entry per peak, kept in step with Coords and Values by the constructors and by
        /// every selection.
        /// </summary>
        public int[] Elems;

        /// <summary>
        /// Elems starts as all zeros, and the base class is passed the same length.
        /// </summary>
        public Lines(int length)
            : base(length)
        {
            Elems = new int[length];
        }

        /// <summary>
        /// All three arrays must have equal length. Elems keeps the array as passed, so later
        /// changes through the caller's reference show here.
        /// </summary>
        public Lines(double[] coords, double[] values, int[] elems)
            : base(coords, values)
        {
            if (coords.Length != values.Length || coords.Length != elems.Length)
            {
                throw new Exception("coords, values and elems arrays should has same length.");
            }
            Elems = elems;
        }

        public Lines CreateEmpty()
        {
            return new Lines(0);
        }

        public Lines SelectByMaxNumberOfPeaks(int maxNumberOfPeaks)
        {
            return SelectByMaxNumberOfPeaks(maxNumberOfPeaks, 0, Length - 1);
        }

        /// <summary>
        /// A maximum of 0 gives an empty result, and a count at or above the range size returns the
        /// whole range. Otherwise the rank threshold is used, so every value equal to it passes and
        /// the result can hold more than maxNumberOfPeaks entries.
        /// </summary>
        public Lines SelectByMaxNumberOfPeaks(int maxNumberOfPeaks, int firstIndex, int lastIndex)
        {
            ValidateFirstAndLastIndices(firstIndex, lastIndex);

            if (maxNumberOfPeaks < 0)
            {
                throw new ArgumentOutOfRangeException("maxNumberOfPeaks", "Should be greater than or equal to 0.");
            }
            if (maxNumberOfPeaks == 0)
            {
                return CreateEmpty();
            }
            var count = lastIndex - firstIndex + 1;
            if (maxNumberOfPeaks >= count)
            {
                return SelectWhereValueGreaterThanOrEqualTo(double.MinValue, firstIndex, lastIndex);
            }
            var threshold = ComputeThresholdByMaxNumberOfPeaks(maxNumberOfPeaks, firstIndex, lastIndex);
            return SelectWhereValueGreaterThanOrEqualTo(threshold, firstIndex, lastIndex);
        }

        public Lines SelectWhereValuePercentageFromMaximumGreaterThanOrEqualTo(double valuePercentageFromMaximum)
        {
            return SelectWhereValuePercentageFromMaximumGreaterThanOrEqualTo(valuePercentageFromMaximum, 0, Length - 1);
        }

        /// <summary>
        /// The threshold is the range maximum times the fraction: a maximum of 200 at 25 gives 50.
        /// Zero skips the maximum and keeps everything in the range.
        /// </summary>
        public Lines SelectWhereValuePercentageFromMaximumGreaterThanOrEqualTo(double valuePercentageFromMaximum, int firstIndex, int lastIndex)
        {
            if (0 > valuePercentageFromMaximum || valuePercentageFromMaximum > 100)
            {
                throw new ArgumentOutOfRangeException("valuePercentageFromMaximum", "Should be in range [0; 100].");
            }
            if (valuePercentageFromMaximum == 0)
            {
                return SelectWhereValueGreaterThanOrEqualTo(double.MinValue, firstIndex, lastIndex);
            }
            var threshold = ComputeMaxValue(firstIndex, lastIndex) * (valuePercentageFromMaximum / 100.0);
            return SelectWhereValueGreaterThanOrEqualTo(threshold, firstIndex, lastIndex);
        }

        public Lines SelectWhereValueGreaterThanOrEqualTo(double valueThreshold)
        {
            return SelectWhereValueGreaterThanOrEqualTo(valueThreshold, 0, Length - 1);
        }

        /// <summary>
        /// firstIndex and lastIndex are inclusive. On an empty Lines, the no-argument overloads
        /// fail validation because lastIndex becomes -1.
        /// </summary>
        public Lines SelectWhereValueGreaterThanOrEqualTo(double valueThreshold, int firstIndex, int lastIndex)
        {
            ValidateFirstAndLastIndices(firstIndex, lastIndex);
            var coords = new List<double>(Length);
            var values = new List<double>(Length);
            var lines = new List<int>(Length);
            for (int i = firstIndex; i <= lastIndex; i++)
            {
                if (Values[i] >= valueThreshold)
                {
                    coords.Add(Coords[i]);
                    values.Add(Values[i]);
                    lines.Add(Elems[i]);
                }
            }
            return new Lines(coords.ToArray(), values.ToArray(), lines.ToArray());
        }

        /// <summary>
        /// Starts at double.MinValue so that any value in the range replaces it.
        /// </summary>
        public double ComputeMaxValue(int firstIndex, int lastIndex)
        {
            ValidateFirstAndLastIndices(firstIndex, lastIndex);
            double result = double.MinValue;
            double value;
            for (int i = firstIndex; i <= lastIndex; i++)
            {
                value = Values[i];
                if (result < value)
                {
                    result = value;
                }
            }
            return result;
        }

        public double ComputeThresholdByMaxNumberOfPeaks(int maxNumberOfPeaks)
        {
            return ComputeThresholdByMaxNumberOfPeaks(maxNumberOfPeaks, 0, Length - 1);
        }

        /// <summary>
        /// Sorts a copy of the range in ascending order and returns the value ranked
        /// maxNumberOfPeaks from the top. Values 5, 1, 9, 3 with a maximum of 2 sort to 1, 3, 5, 9
        /// and give 5, so 5 and 9 pass.
        /// </summary>
        public double ComputeThresholdByMaxNumberOfPeaks(int maxNumberOfPeaks, int firstIndex, int lastIndex)
        {
            ValidateFirstAndLastIndices(firstIndex, lastIndex);

            if (maxNumberOfPeaks <= 0)
            {
                throw new ArgumentOutOfRangeException("maxNumberOfPeaks", "Should be greater than 0.");
            }
            var count = lastIndex - firstIndex + 1;
            if (maxNumberOfPeaks >= count)
            {
                return double.MinValue;
            }
            double[] values = new double[count];
            Array.Copy(Values, firstIndex, values, 0, count);
            Array.Sort(values);
            return values[count - maxNumberOfPeaks];
        }

        /// <summary>
        /// firstIndex equal to lastIndex is accepted. Because of the check order, an inverted range
        /// is reported before any out-of-bounds index.
        /// </summary>
        public void ValidateFirstAndLastIndices(int firstIndex, int lastIndex)
        {
            if (firstIndex > lastIndex)
            {
                throw new ArgumentOutOfRangeException("lastIndex", "Should be greater than first index.");
            }
            if (0 > firstIndex || firstIndex >= Length)
            {
                throw new ArgumentOutOfRangeException("firstIndex", "Should be in range [0; Length - 1].");
            }
            if (0 > lastIndex || lastIndex >= Length)
            {
                throw new ArgumentOutOfRangeException("lastIndex", "Should be in range [0; Length - 1].");
            }
        }

        /// <summary>
        /// Copies all three arrays, so the result's arrays share no storage with this instance's.
        /// The new modifier hides the base Clone, so callers holding a Lines get a Lines back.
        /// </summary>
        public new Lines Clone()
        {
            var coords = (double[])Coords.Clone();
            var values = (double[])Values.Clone();
            var lines = (int[])Elems.Clone();
            return new Lines(coords, values, lines);
        }
    }
}
