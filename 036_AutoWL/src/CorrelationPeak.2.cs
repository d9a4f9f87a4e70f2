/*
 * Measures the main peak of a sampled function. The center is the coordinate of the highest
 * sample. The width runs between the first and last crossings of the level halfway from the mean
 * to the maximum. The SNR is the peak height above the mean of the samples outside the width,
 * divided by their standard deviation.
 */
using System;
using System.Linq;

namespace AutoWL
{
    public struct CorrelationPeak
    {
        public double SNR;
        public double Width;
        public double Center;

        public CorrelationPeak(double snr, double width, double center)
        {
            SNR = snr;
            Width = width;
            Center = center;
        }

        public CorrelationPeak(Function function)
        {
            CorrelationPeak cp = GetCorrelationPeak(function);
            SNR = cp.SNR;
            Width = cp.Width;
            Center = cp.Center;
        }

        /// <summary>
        /// Получает параметры пика корреляционной функции.
        /// </summary>
        /// <param name="function">Корреляционная функция.</param>
        /// <returns>Параметры пика.</returns>
        public static CorrelationPeak GetCorrelationPeak(Function function)
        {
            double snr;
            double width;
            double center;

            double[] coords = function.Coords;
            double[] values = function.Values;

            // The comparison is strict, so on a tie the first maximum is kept.
            double max = double.MinValue;
            int maxIndex = 0;

            for (int i = 0; i < values.Length; i++)
            {
                double v = values[i];
                if (v > max)
                {
                    max = v;
                    maxIndex = i;
                }
            }

            double avg = values.Sum() / function.Length;
            // For example, mean 2 and maximum 10 give a half level of 6.
            double half = avg + (max - avg) * 0.5;

            int lb = int.MinValue;
            int rb = int.MaxValue;

            for (int i = 1; i < values.Length; i++)
            {
                // A crossing is any change of sign relative to the half level between neighbours.
                // Landing exactly on the level also counts, because a sign of 0 differs from -1
                // and from 1. lb keeps the first crossing index and rb the last.
                if (Math.Sign(values[i] - half) != Math.Sign(values[i - 1] - half))
                {
                    if (lb < 0)
                        lb = i;
                    rb = i;
                }
            }

            // With no crossings, the clamps widen the span to the whole function, so the width
            // covers all coordinates.
            lb = Math.Max(lb, 0);
            rb = Math.Min(rb, values.Length - 1);

            width = coords[rb] - coords[lb];
            center = coords[maxIndex];

            // The SNR is 0 whenever rb reaches the last sample, including the case with no
            // crossings. lb is never negative after the clamp.
            if (0 <= lb && rb >= values.Length - 1)
            {
                snr = 0;
            }
            else
            {
                double avgWithoutPeak = 0;
                // N counts the samples outside lb..rb. For example, values 0, 1, 5, 1, 0 give half
                // level 3.2, lb 2, rb 3 and N 3. Those three samples have mean 1/3 and deviation
                // about 0.471, so the SNR is about 9.9.
                int N = values.Length - (rb - lb + 1);

                for (int i = 0; i < lb; i++)
                {
                    avgWithoutPeak += values[i];
                }

                for (int i = rb + 1; i < values.Length; i++)
                {
                    avgWithoutPeak += values[i];
                }

                avgWithoutPeak /= N;

                double Q = 0;
                double v;
                
                for (int i = 0; i < lb; i++)
                {
                    v = values[i] - avgWithoutPeak;
                    Q += v * v;
                }
                
                for (int i = rb + 1; i < values.Length; i++)
                {
                    v = values[i] - avgWithoutPeak;
                    Q += v * v;
                }
                
                Q /= N;
                Q = Math.Sqrt(Q);

                // A flat background gives zero deviation, and the SNR is then reported as 0
                // instead of dividing by zero.
                snr = Q < double.Epsilon ? 0.0 : (max - avgWithoutPeak) / Q;
            }

            return new CorrelationPeak(snr, width, center);
        }
    }
}
