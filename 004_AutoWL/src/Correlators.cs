/*
 * AutoWL.Core's own scans, missing from the decompiled fragment (AutoWL.Core.cs) and written from
 * their callers (Calibrator) and from CorrelationUtility: a crystal's peaks, in pixels, are turned
 * into wavelengths by c1*x + c2*x^2 (+ c0) and every standard line minus every transformed peak
 * gives a candidate c0; these are counted in bins of m_deltaValue over the correlation range
 * (m_n bins), each hit spread over the neighbouring bins with the Peak5 weights of
 * CorrelationUtility. The fullest bin gives c0 and the correlation value. ComputeMedian scans c1
 * once to learn the median and spread of these maxima; ScanC1 and ScanIteration2 report every
 * maximum as its distance from that median in spreads, so a peak factor of 7 means seven spreads.
 * Also the CoreUtility overloads on managed arrays and the polynomial evaluation (Module1).
 */
using System;
using System.Collections.Generic;

namespace AutoWL
{
    public abstract partial class BaseCorrelator
    {
        private double[] m_correlation;

        /// <summary>
        /// Correlates the sample peaks transformed by shift + c1*x + c2*x^2 with the standard peaks;
        /// Coord is the polynomial's c0 (shift plus the best further shift), Value the maximum.
        /// </summary>
        protected unsafe FunctionPoint64F CorrelateWithShift(double shift, double c1, double c2, double c3)
        {
            int length = m_samplePeaks.Length;
            double[] transformed = new double[length];
            if (m_correlation == null)
            {
                m_correlation = new double[m_n];
            }
            FunctionPoint64F result;
            fixed (double* pOut = transformed, pIn = m_samplePeaks.Coords, pCorrelation = m_correlation)
            {
                CoreUtility.TransformPeaks(pOut, pIn, length, new Spline3(shift, c1, c2, c3), 0);
                result = CorrelateTransformedPeaks(pOut, pCorrelation);
            }
            result.Coord += shift;
            return result;
        }

        /// <summary>
        /// Correlation maxima over the c1 grid (null when stopped). Their median and spread become
        /// the scale of every later maximum.
        /// </summary>
        public double[] ComputeMedian(double c1From, double c1To, int c1Count, double c2, double c3)
        {
            ScanStatus1D status = new ScanStatus1D();
            status.RoughMedian = double.NaN;
            status.PeakThreshold = double.NaN;
            status.RoughMaximum = GetRoughMaximum();
            status.ComputedStartIndex = -1;
            status.ComputedFinishIndex = -1;
            status.Values = new double[c1Count];
            m_scanStatus = m_scanStatus1D = status;

            double[] maximums = new double[c1Count];
            for (int i = 0; i < c1Count; i++)
            {
                if (m_isNeedStopAny)
                {
                    return null;
                }
                double value = Correlate(CoreUtility.ComputeCount(c1From, c1To, c1Count, i), c2, c3).Value;
                maximums[i] = value;
                status.Values[i] = value;
                status.ComputedStartIndex = 0;
                status.ComputedFinishIndex = i + 1;
                m_progressPercentage = 100 * (i + 1) / c1Count;
            }

            double[] sorted = (double[])maximums.Clone();
            Array.Sort(sorted);
            double median = sorted.Length == 0 ? 0 : sorted[sorted.Length / 2];
            double sum = 0;
            foreach (double value in maximums)
            {
                sum += (value - median) * (value - median);
            }
            double deviation = Math.Sqrt(sum / Math.Max(1, maximums.Length));
            m_averageCorrelationMaximum = median;
            // Maxima that are all alike have no scale: nothing stands out of them.
            m_correlationMaximumDeviation = deviation > 0 ? deviation : double.PositiveInfinity;
            status.RoughMedian = median;
            return maximums;
        }

        /// <summary>
        /// Scans c1 over the grid at fixed c2 and c3, from the point nearest roughC1 outwards; null
        /// when stopped. HasPeak: the best maximum is above peakFactor.
        /// </summary>
        public ScanResult1D ScanC1(double peakFactor, double roughC1, double c1From, double c1To, int c1Count, double c2, double c3)
        {
            ScanStatus1D status = new ScanStatus1D();
            status.RoughMedian = 0;
            status.PeakThreshold = peakFactor;
            status.RoughMaximum = peakFactor;
            status.ComputedStartIndex = -1;
            status.ComputedFinishIndex = -1;
            status.Values = new double[c1Count];
            m_scanStatus = m_scanStatus1D = status;

            ScanResult1D result = new ScanResult1D(c1Count);
            double step = CoreUtility.ComputeStep(c1From, c1To, c1Count);
            int start = step == 0 ? 0 : (int)Math.Round((roughC1 - c1From) / step);
            start = Math.Max(0, Math.Min(c1Count - 1, start));

            List<int> order = new List<int>(c1Count);
            order.Add(start);
            for (int d = 1; order.Count < c1Count; d++)
            {
                if (start - d >= 0) order.Add(start - d);
                if (start + d < c1Count) order.Add(start + d);
            }

            for (int i = 0; i < order.Count; i++)
            {
                if (m_isNeedStop1D || m_isNeedStopAny)
                {
                    return null;
                }
                int index = order[i];
                IterateScanC1(index, CoreUtility.ComputeCount(c1From, c1To, c1Count, index), c2, c3, status, result);
                m_progressPercentage = 100 * (i + 1) / c1Count;
            }
            result.HasPeak = result.MaximumValue > peakFactor;
            return result;
        }

        /// <summary>
        /// Scans 2^c1NumPow2 values of c1 (c1Width wide) by 2^c2NumPow2 values of c2 (c2From to c2To),
        /// taking the best of c3Count values of c3 around area.C3; c1 is centred on area.C1 moved
        /// along the area's c1/c2 and c1/c3 ratios. Null when stopped.
        /// </summary>
        public ScanResult2D ScanIteration2(FlexScanArea area, double c1Width, int c1NumPow2, double c2From, double c2To, int c2NumPow2, double c3HalfWidth, int c3Count)
        {
            int c1Count = 1 << c1NumPow2;
            int c2Count = 1 << c2NumPow2;
            ScanResult2D result = new ScanResult2D(c1Count, c2Count);
            ScanStatus2D status = new ScanStatus2D();
            status.RoughMedian = 0;
            status.Values = result.Maximums;
            m_scanStatus = m_scanStatus2D = status;

            SymmetricCountedRange c3s = new SymmetricCountedRange(area.C3, c3HalfWidth, c3Count);
            double c1Step = CoreUtility.ComputeStep(c1Width, c1Count);
            for (int i2 = 0; i2 < c2Count; i2++)
            {
                double c2 = CoreUtility.ComputeCount(c2From, c2To, c2Count, i2);
                for (int i1 = 0; i1 < c1Count; i1++)
                {
                    double best = double.MinValue;
                    for (int i3 = 0; i3 < c3Count; i3++)
                    {
                        if (m_isNeedStopAny)
                        {
                            return null;
                        }
                        double c3 = c3s[i3];
                        double c1 = area.C1 + area.C1C2Ratio * (c2 - area.C2) + area.C1C3Ratio * (c3 - area.C3)
                                    - c1Width / 2 + i1 * c1Step;
                        FunctionPoint64F point = CorrelateWithShift(0.0, c1, c2, c3);
                        double value = (point.Value - m_averageCorrelationMaximum) / m_correlationMaximumDeviation;
                        if (best < value)
                        {
                            best = value;
                        }
                        if (result.MaximumValue < value)
                        {
                            result.MaximumValue = value;
                            result.MaximumSpline = new Spline3(point.Coord, c1, c2, c3);
                        }
                    }
                    result.Maximums[i1, i2] = best;
                    if (result.MinimumValue > best)
                    {
                        result.MinimumValue = best;
                    }
                    status.RoughMinimum = result.MinimumValue;
                    status.RoughMaximum = result.MaximumValue;
                }
                m_progressPercentage = 100 * (i2 + 1) / c2Count;
            }
            return result;
        }
    }

    public partial class PeakCorrelator
    {
        private static readonly double[] Peak5Weights = { 0.33, 0.66, 1.0, 0.66, 0.33 };

        /// <summary>
        /// Counts standard minus transformed sample coordinates in the m_n bins of the correlation
        /// range (pCorrelationResult, zero on entry and on return); Coord is the fullest bin's
        /// start, Value its count.
        /// </summary>
        protected override unsafe FunctionPoint64F CorrelateTransformedPeaks(double* pSamplePeaks, double* pCorrelationResult)
        {
            int sampleLength = m_samplePeaks.Length;
            double[] standard = m_standardPeaks.Coords;
            if (sampleLength == 0)
            {
                return new FunctionPoint64F(m_correlationRangeBegin, 0);
            }
            double sampleMin = double.MaxValue;
            double sampleMax = double.MinValue;
            for (int i = 0; i < sampleLength; i++)
            {
                sampleMin = Math.Min(sampleMin, pSamplePeaks[i]);
                sampleMax = Math.Max(sampleMax, pSamplePeaks[i]);
            }

            double best = 0;
            int bestIndex = 0;
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (double line in standard)
                {
                    if (line - sampleMax > m_correlationRangeEnd || line - sampleMin < m_correlationRangeBegin)
                    {
                        continue;
                    }
                    for (int i = 0; i < sampleLength; i++)
                    {
                        int index = (int)Math.Round((line - pSamplePeaks[i] - m_correlationRangeBegin) / m_deltaValue);
                        if (index < 0 || index >= m_n)
                        {
                            continue;
                        }
                        for (int k = -2; k <= 2; k++)
                        {
                            int bin = index + k;
                            if (bin < 0 || bin >= m_n)
                            {
                                continue;
                            }
                            if (pass == 1)
                            {
                                // The second pass leaves the bins empty for the next correlation.
                                pCorrelationResult[bin] = 0;
                                continue;
                            }
                            double value = pCorrelationResult[bin] += Peak5Weights[k + 2];
                            if (best < value)
                            {
                                best = value;
                                bestIndex = bin;
                            }
                        }
                    }
                }
            }
            return new FunctionPoint64F(m_correlationRangeBegin + bestIndex * m_deltaValue, best);
        }
    }

    public partial class CoreUtility
    {
        public static unsafe double Transform(double @in, double[] coeffs)
        {
            fixed (double* pCoeffs = coeffs)
            {
                return Transform(@in, pCoeffs, coeffs.Length);
            }
        }

        public static double[] TransformPeaks(double[] inPeaks, double[] coeffs, double startPixel)
        {
            double[] outPeaks = new double[inPeaks.Length];
            TransformPeaks(outPeaks, inPeaks, coeffs, startPixel);
            return outPeaks;
        }

        public static unsafe void TransformPeaks(double[] outPeaks, double[] inPeaks, double[] coeffs, double startPixel)
        {
            fixed (double* pOut = outPeaks, pIn = inPeaks, pCoeffs = coeffs)
            {
                TransformPeaks(pOut, pIn, inPeaks.Length, pCoeffs, coeffs.Length, startPixel);
            }
        }

        /// <summary>
        /// count values evenly from from to to.
        /// </summary>
        public static double[] ComputeXList(double from, double to, int count)
        {
            double[] result = new double[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = ComputeCount(from, to, count, i);
            }
            return result;
        }
    }

    /// <summary>
    /// The polynomial evaluation of the native core: sum of c[k] * x^k.
    /// </summary>
    internal static unsafe class Module1
    {
        public static double TransformOne(double x, double* pCoeffs, int coeffsLength)
        {
            double result = 0;
            for (int k = coeffsLength - 1; k >= 0; k--)
            {
                result = result * x + pCoeffs[k];
            }
            return result;
        }

        /// <summary>
        /// pOut[i] = p(pIn[i] + start).
        /// </summary>
        public static void TransformManyLowLevel_(double start, double* pOut, double* pIn, int length, double* pCoeffs, int coeffsLength)
        {
            for (int i = 0; i < length; i++)
            {
                pOut[i] = TransformOne(pIn[i] + start, pCoeffs, coeffsLength);
            }
        }

        public static void TransformManyLowLevel_(double start, double* pOut, double* pIn, int length, double c0, double c1, double c2)
        {
            for (int i = 0; i < length; i++)
            {
                double x = pIn[i] + start;
                pOut[i] = (c2 * x + c1) * x + c0;
            }
        }
    }
}
