/*
 * Builds a histogram of offsets between every shifted standard coordinate and every sample
 * coordinate. Bins are correlationDelta wide, and each hit is spread over neighbouring bins with
 * falling weights chosen by the mode. The caller allocates result; its length sets how many offset
 * bins are counted. The bin with the highest value marks the offset at which the most coordinate
 * pairs line up.
 */
namespace AutoWL
{
using System;

/// <summary>
/// Представляет методику вычисления исходя из вычисленной корреляции.
/// </summary>
public static class CorrelationUtility
{
    #region Methods

    /// <summary>
    /// Вычисляет кросскорреляционную функцию по указанным координатам.
    /// </summary>
    /// <param name="result">вычисляемые значения корреляции</param>
    /// <param name="standardCoords">первый набор координат</param>
    /// <param name="sampleCoords">второй набор координат</param>
    /// <param name="correlationDelta">шаг корреляции</param>
    /// <param name="correlationShift">сдвиг корреляции</param>
    public static void Correlate(double[] result, double[] standardCoords, double[] sampleCoords, double correlationDelta, double correlationShift)
    {
        // Uses the five-bin spread by default.
        Correlate(CorrelationMode.Peak5, result, standardCoords, sampleCoords, correlationDelta, correlationShift);
    }

    #endregion Methods

    #region Methods

    /// <summary>
    /// Вычисляет кросскорреляционную функцию по указанным координатам.
    /// </summary>
    /// <param name="result">вычисляемые значения корреляции</param>
    /// <param name="standardCoords">первый набор координат</param>
    /// <param name="sampleCoords">второй набор координат</param>
    /// <param name="correlationDelta">шаг корреляции</param>
    /// <param name="correlationShift">сдвиг корреляции</param>
    public static void Correlate(CorrelationMode mode, double[] result, double[] standardCoords, double[] sampleCoords, double correlationDelta, double correlationShift)
    {
        int resultLength = result.Length;
        int standardLength = standardCoords.Length;
        int sampleLength = sampleCoords.Length;

        // Clears result first, because the loops below only add to it.
        for (int index = 0; index < resultLength; index++)
        {
            result[index] = 0.0;
        }

        // Needs compiling with unsafe code enabled. fixed pins the arrays while the pointers walk
        // through them.
        unsafe
        {
            fixed (double* resultptr = result, standardptr = standardCoords, sampleptr = sampleCoords)
            {
                double* shandard = standardptr;
                for (int standardIndex = 0; standardIndex < standardLength; standardIndex++)
                {
                    // The shift moves every standard coordinate before it is paired with the
                    // samples.
                    double standardcoord = (*shandard++) + correlationShift;
                    double* s = sampleptr;
                    for (int sampleIndex = 0; sampleIndex < sampleLength; sampleIndex++)
                    {
                        // Adding 0.5 and then flooring rounds quotients to the
                        // nearest bin. Example: standard 105.0, shift 0, sample 100.0, delta 0.5
                        // gives 10.5, so bin 10. Flooring goes toward negative infinity, so
                        // quotients below -0.5 land below bin 0.
                        int index = (int)Math.Floor(0.5 + ((standardcoord - (*s++)) / correlationDelta));
                        // Offsets that fall outside the result array are dropped entirely.
                        if ((0 <= index) && (index < resultLength))
                        {
                            result[index] += 1.0;
                            switch (mode)
                            {
                                case CorrelationMode.Peak5:
                                    // Each side gets its weights only if both of its bins fit.
                                    // With length 10 and index 1, the left side is skipped
                                    // completely, even though bin 0 exists.
                                    if (index - 2 >= 0)
                                    {
                                        result[index - 1] += 0.66;
                                        result[index - 2] += 0.33;
                                    }

                                    if (index + 2 < resultLength)
                                    {
                                        result[index + 1] += 0.66;
                                        result[index + 2] += 0.33;
                                    }

                                    break;

                                // The seven-bin spread: weights 0.75, 0.50 and 0.25 on each side,
                                // with the same all-or-nothing rule at the edges.
                                case CorrelationMode.Peak7:
                                    if (index - 3 >= 0)
                                    {
                                        result[index - 1] += 0.75;
                                        result[index - 2] += 0.50;
                                        result[index - 3] += 0.25;
                                    }

                                    if (index + 3 < resultLength)
                                    {
                                        result[index + 1] += 0.75;
                                        result[index + 2] += 0.50;
                                        result[index + 3] += 0.25;
                                    }

                                    break;

                                // The nine-bin spread: weights 0.8 down to 0.2 on each side.
                                case CorrelationMode.Peak9:
                                    if (index - 4 >= 0)
                                    {
                                        result[index - 1] += 0.80;
                                        result[index - 2] += 0.60;
                                        result[index - 3] += 0.40;
                                        result[index - 4] += 0.20;
                                    }

                                    if (index + 4 < resultLength)
                                    {
                                        result[index + 1] += 0.80;
                                        result[index + 2] += 0.60;
                                        result[index + 3] += 0.40;
                                        result[index + 4] += 0.20;
                                    }

                                    break;

                                default:
                                    // By this point the centre bin has already been incremented,
                                    // so result is left partly filled.
                                    throw new NotImplementedException();
                            }
                        }
                    }
                }
            }
        }
    }

    #endregion Methods
}
}
