/*
 * Measures the highest peak of a sampled function given as coordinates and values. It finds the
 * maximum and sets a level halfway between the mean of all values and that maximum. The first and
 * last crossings of that level give the width, and the coordinate of the maximum gives the centre.
 * The SNR compares the peak with the mean and spread of the samples outside the crossings. The
 * Function constructor copies that result.
 */
using System.Linq;

namespace AutoWL
{
    /// <summary>
    /// Характеристики квазипика при сравнивании эталона со спектром.
    /// </summary>
    public struct CorrelationPeak
    {
        /// <summary>
        /// Отношение высоты пика к дисперсии на краях графика.
        /// </summary>
        public double SNR;

        /// <summary>
        /// Ширина квазипика на половине высоты.
        /// </summary>
        public double Width;

        /// <summary>
        /// Координата, относительно которой высчитывалась ширина.
        /// </summary>
        public double Center;

        public CorrelationPeak(double snr, double width, double center)
        {
            SNR = snr;
            Width = width;
            Center = center;
        }

        public CorrelationPeak(Function function)
        {
            var temp = GetCorrelationPeak(function);
            this.SNR = temp.SNR;
            this.Width = temp.Width;
            this.Center = temp.Center;
        }

        public static CorrelationPeak GetCorrelationPeak(Function function)
        {
            double snr;      // signal-to-noise отношение
            double width;    // ширина квазипика
            double center;   // центр

            var xx = function.Coords;
            var yy = function.Values;

            var max = double.MinValue;
            var maxIndex = 0;

            var leftHalfLevelIndex = int.MinValue;
            var rightHalfLevelIndex = int.MaxValue;


            int i;
            for (i = 0; i < yy.Length; i++)
            {
                var ySample = yy[i];
                // The strict comparison keeps the first sample when several share the maximum.
                if (ySample > max)
                {
                    max = ySample;
                    maxIndex = i;
                }
            }

            var avg = yy.Sum() / function.Length;
            // For a mean of 2 and a maximum of 10 the level is 6.
            var level = avg + (max - avg) * 0.5;
            for (i = 1; i < yy.Length; i++)
            {
                // A sign change between neighbours marks a crossing, and a sample lying exactly on
                // the level counts as one. Only the first and last crossings are kept, so dips
                // between them widen the peak rather than split it.
                if (System.Math.Sign(yy[i] - level) != System.Math.Sign(yy[i - 1] - level))
                {
                    if (leftHalfLevelIndex < 0)
                        leftHalfLevelIndex = i;

                    rightHalfLevelIndex = i;
                }
            }

            // make sure our left & right indexes are within the bounds of the data range
            leftHalfLevelIndex = System.Math.Max(leftHalfLevelIndex, 0);
            // With no crossing, int.MinValue and int.MaxValue clamp to the whole range.
            rightHalfLevelIndex = System.Math.Min(rightHalfLevelIndex, yy.Length - 1);

            width = xx[rightHalfLevelIndex] - xx[leftHalfLevelIndex];
            center = xx[maxIndex];  // for a symmetric peak - the middle worldvalue works - but for peaks with skew, you might want to return the max world value

            // SNR
            if ((leftHalfLevelIndex >= 0) && (rightHalfLevelIndex >= yy.Length - 1))
                snr = 0;
            else
            {
                // Search ranges of noise.
                var noiseSum = 0.0;
                // This branch is reached only when the last crossing lies before the final sample;
                // otherwise SNR is 0. For crossings at 3 and 6 in 10 samples, noise comes from
                // indexes 0-2 and 7-9, six samples.
                var noisePixelsNumber = yy.Length - (rightHalfLevelIndex - leftHalfLevelIndex + 1);
                int index;
                for (index = 0; index < leftHalfLevelIndex; index++)
                {
                    noiseSum += yy[index];
                }
                for (index = rightHalfLevelIndex + 1; index < yy.Length; index++)
                {
                    noiseSum += yy[index];
                }
                noiseSum /= noisePixelsNumber;

                var noiseStdDev = 0.0;
                var temp = 0.0;
                for (index = 0; index < leftHalfLevelIndex; index++)
                {
                    temp = yy[index] - noiseSum;
                    noiseStdDev += temp * temp;
                }
                for (index = rightHalfLevelIndex + 1; index < yy.Length; index++)
                {
                    temp = yy[index] - noiseSum;
                    noiseStdDev += temp * temp;
                }
                // This is the population deviation: the sum is divided by the sample count.
                noiseStdDev /= noisePixelsNumber;

                noiseStdDev = System.Math.Sqrt(noiseStdDev);

                // A flat noise region would divide by nearly zero, so SNR is set to 0.
                snr = noiseStdDev < double.Epsilon ? 0 : (max - noiseSum) / noiseStdDev;
            }

            return new CorrelationPeak(snr, width, center);
        }
    }
}
