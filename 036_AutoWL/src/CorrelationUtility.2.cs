/*
 * Builds a correlation histogram of wavelength differences. For every pair of a standard
 * wavelength and a sample wavelength, the shifted difference is converted to a bin index by
 * dividing by the step and rounding. The matching bin gets 1, and its neighbours get weights that
 * fall off linearly, spread over 2, 3 or 4 bins per side depending on the mode. A high bin
 * therefore marks a shift at which many standard lines line up with sample lines.
 */
using System;

namespace AutoWL
{
    public static class CorrelationUtility
    {
        /// <summary>
        /// Вычисление взаимной корреляции известного (стандартного) массива 
        /// длин волн standardCoords[] и массива длин волн от спектра sampleCoords[] в режиме Peak5.
        /// Для каждой пары standardCoords[i], sampleCoords[j] вычисляется индекс разности длин волн
        /// с учетом сдвига, и в result[] по этому индексу добавляется всплеск.
        /// </summary>
        /// <param name="result">результирующая функция</param>
        /// <param name="standardCoords">Известные длины волн.</param>
        /// <param name="sampleCoords">Длины волн спектра.</param>
        /// <param name="correlationDelta">Дельта сдвига.</param>
        /// <param name="correlationShift">Сдвиг.</param>
        public static void Correlate(double[] result, double[] standardCoords, double[] sampleCoords, double correlationDelta, double correlationShift)
        {
            // This overload always uses the five-bin shape: 0.33, 0.66, 1, 0.66, 0.33.
            Correlate(CorrelationMode.Peak5, result, standardCoords, sampleCoords, correlationDelta, correlationShift);
        }

        /// <summary>
        /// Вычисление взаимной корреляции с формой всплеска, заданной режимом.
        /// </summary>
        /// <param name="mode">Режим (ширина всплеска).</param>
        /// <param name="result">результирующая функция</param>
        /// <param name="standardCoords">Известные длины волн.</param>
        /// <param name="sampleCoords">Длины волн спектра.</param>
        /// <param name="correlationDelta">Дельта сдвига.</param>
        /// <param name="correlationShift">Сдвиг.</param>
        public static unsafe void Correlate(
            CorrelationMode mode,
            double[] result,
            double[] standardCoords,
            double[] sampleCoords,
            double correlationDelta,
            double correlationShift)
        {
            int resultLength = result.Length;
            int standardCoordsLength = standardCoords.Length;
            int sampleCoordsLength = sampleCoords.Length;

            // The result is cleared first, so calls never add to values left from an earlier call.
            for (int i = 0; i < resultLength; i++)
            {
                result[i] = 0;
            }

            // The arrays are pinned so that the nested loops can walk them with pointers.
            fixed (double* pResult = result, pStandardCoords = standardCoords, pSampleCoords = sampleCoords)
            {
                double* pStandardCoordsI = pStandardCoords;
                double* pSampleCoordsJ;
                double d;
                int n;

                for (int i = 0; i < standardCoordsLength; i++)
                {
                    d = (*pStandardCoordsI) + correlationShift;
                    pSampleCoordsJ = pSampleCoords;

                    for (int j = 0; j < sampleCoordsLength; j++)
                    {
                        // Floor of 0.5 plus x rounds halves upward. For example, standard 500.0,
                        // shift 0.2, sample 499.0 and delta 0.1 give (500.2 - 499.0) / 0.1 = 12,
                        // so n is 12.
                        n = (int)Math.Floor(0.5 + (d - *pSampleCoordsJ) / correlationDelta);

                        // Pairs whose bin falls outside the result are skipped entirely, with no
                        // partial side weights.
                        if (0 <= n && n < resultLength)
                        {
                            *(pResult + n) += 1.0;

                            if (mode == CorrelationMode.Peak5)
                            {
                                // The side weights on one side are added only if the farthest bin
                                // on that side fits. For example, in Peak5 with n = 1 there is no
                                // left tail, only the center and the right tail.
                                if (n - 2 >= 0)
                                {
                                    *(pResult + n - 1) += 0.66;
                                    *(pResult + n - 2) += 0.33;
                                }

                                if (n + 2 < resultLength)
                                {
                                    *(pResult + n + 1) += 0.66;
                                    *(pResult + n + 2) += 0.33;
                                }
                            }
                            else if (mode == CorrelationMode.Peak7)
                            {
                                // Peak7 uses weights 0.75, 0.5 and 0.25 on each side.
                                if (n - 3 >= 0)
                                {
                                    *(pResult + n - 1) += 0.75;
                                    *(pResult + n - 2) += 0.5;
                                    *(pResult + n - 3) += 0.25;
                                }

                                if (n + 3 < resultLength)
                                {
                                    *(pResult + n + 1) += 0.75;
                                    *(pResult + n + 2) += 0.5;
                                    *(pResult + n + 3) += 0.25;
                                }
                            }
                            else if (mode == CorrelationMode.Peak9)
                            {
                                // Peak9 uses weights 0.8, 0.6, 0.4 and 0.2 on each side.
                                if (n - 4 >= 0)
                                {
                                    *(pResult + n - 1) += 0.8;
                                    *(pResult + n - 2) += 0.6;
                                    *(pResult + n - 3) += 0.4;
                                    *(pResult + n - 4) += 0.2;
                                }

                                if (n + 4 < resultLength)
                                {
                                    *(pResult + n + 1) += 0.8;
                                    *(pResult + n + 2) += 0.6;
                                    *(pResult + n + 3) += 0.4;
                                    *(pResult + n + 4) += 0.2;
                                }
                            }
                            else
                            {
                                // An unsupported mode throws only when some pair lands inside the
                                // result. Otherwise the call returns the zeroed array without
                                // error.
                                throw new NotSupportedException();
                            }
                        }
                        // Both pointers advance in step with the loop counters, so they always
                        // point at element j, and at element i in the outer loop.
                        pSampleCoordsJ++;
                    }
                    pStandardCoordsI++;
                }
            }
        }
    }
}
