/*
 * Builds an error function. For halfCount pixel offsets on each side of zero, it counts sample
 * peaks that fall between a standard line and that line moved by the offset. Offsets are stepped
 * in pixels and multiplied by pixelSize to get coordinate units. One pair of match flags is shared
 * by every GetNearestPeaks call within a single ComputeErrorFunction call. A sample peak counted
 * at one offset is therefore not counted again, so each value is the number of newly matched
 * peaks.
 */
namespace AutoWL
{
using System;
using System.Collections.Generic;

internal class ErrorComputer
{
    private int _halfCount;
    private double _stepPixels;

    public ErrorComputer(double stepPixels, int halfCount)
    {
        _stepPixels = stepPixels;
        _halfCount = halfCount;
    }

    /// <summary>
    /// Passing null means no MatchingPeak records are collected; only the counts are computed.
    /// </summary>
    public ErrorFunction ComputeErrorFunction(Lines standard, CrystalPeaks sample, double pixelSize)
    {
        return ComputeErrorFunction(null, standard, sample, pixelSize);
    }

    public ErrorFunction ComputeErrorFunction(List<MatchingPeak> matchingPeaks, Lines standard, CrystalPeaks sample, double pixelSize)
    {
        // New flags for each call, so separate calls do not affect each other.
        bool[] standardArrray = new bool[standard.Length];
        bool[] sampleArray = new bool[sample.Length];

        double curDelta;
        double curDeltaPixels;

        Peaks positive = new Peaks(_halfCount);
        Peaks negative = new Peaks(_halfCount);

        for (int deltaIndex = 0; deltaIndex < _halfCount; deltaIndex++)
        {
            // The first set of offsets is negative. With step 0.5 and halfCount 3, "positive" gets
            // coordinates -0.5, -1, -1.5, and "negative" gets 0.5, 1, 1.5.
            curDeltaPixels = -(deltaIndex + 1) * _stepPixels;
            curDelta = curDeltaPixels * pixelSize;

            positive.Coords[deltaIndex] = curDeltaPixels;
            positive.Values[deltaIndex] = GetNearestPeaks(matchingPeaks, curDelta, standardArrray, standard, sampleArray, sample);

            curDelta = -curDelta;
            curDeltaPixels = -curDeltaPixels;
            negative.Coords[deltaIndex] = curDeltaPixels;
            negative.Values[deltaIndex] = GetNearestPeaks(matchingPeaks, curDelta, standardArrray, standard, sampleArray, sample);
        }

        return new ErrorFunction(positive, negative);
    }

    private static int GetNearestPeaks(List<MatchingPeak> matchingPeaks, double delta, bool[] standardArray, Lines standardPeaks, bool[] sampleArray, CrystalPeaks samplePeaks)
    {
        int CountMatchingPeaks = 0;
        double curDelta;
        // The accepted window runs from zero to delta, whichever sign delta has. Example: standard
        // 100, samples 99.8 and 100.3, delta +0.5. The window is [0, 0.5]; -0.2 is skipped and 0.3
        // matches, so the count is 1.
        double minDelta = Math.Min(0, delta);
        double maxDelta = Math.Max(0, delta);
        double standardCoordAfterShift;
        int val, j = 0;

        if (samplePeaks.Length > 0)
        {
            if (standardPeaks.Coords.Length > 0)
            {
                for (int standardIndex = 0; standardIndex < standardPeaks.Coords.Length; standardIndex++)
                {
                    if (!standardArray[standardIndex])
                    {
                        standardCoordAfterShift = standardPeaks.Coords[standardIndex];
                        val = standardPeaks.Elems[standardIndex];

                        // The sample scan restarts at the first peak for every standard line. It
                        // treats sample coordinates as ascending, stopping at the first peak whose
                        // difference reaches minDelta.
                        j = 0;

                        //Пропускаем пики образца, смещение которых относительно стандартной линии
                        //меньше минимального
                        while (minDelta > (curDelta = (samplePeaks.Coords[j] - standardCoordAfterShift)))
                        {
                            j = j + 1;
                            // Running out of sample peaks ends the whole count, so any remaining
                            // standard lines are not examined.
                            if (j >= samplePeaks.Length)
                                return CountMatchingPeaks;
                        }

                        //Если значение очередного смещения меньше или равно максимальному то происходит 
                        //дальнейшая проверка(сравнение) пиков образца со смещенными пиками стандарта. 
                        if (curDelta <= maxDelta)
                        {
                            // Only the first sample peak inside the window is considered. If it is
                            // already matched, this standard adds nothing.
                            if (!sampleArray[j])
                            {
                                //Если данному пику образца еще не сопоставлен стандартный пик-то записываем 
                                //текущие индексы, четность, координаты и значения этого стандартного пика и пика образца.

                                sampleArray[j] = true;
                                if (matchingPeaks != null)
                                {
                                    // Records the standard line's Elems value, the sample flag,
                                    // both coordinates and both indices.
                                    matchingPeaks.Add
                                    (
                                        new MatchingPeak
                                        (
                                            val,
                                            samplePeaks.Flags[j],
                                            standardCoordAfterShift,
                                            standardIndex,
                                            samplePeaks.Coords[j],
                                            j
                                        )
                                    );
                                }
                                CountMatchingPeaks = CountMatchingPeaks + 1;
                            }

                            //Переходим на следующий пик образца.
                            j = j + 1;

                            // The scan then moves on to the next standard line; reaching the end
                            // of the sample peaks stops everything.
                            if (j >= samplePeaks.Length)
                                return CountMatchingPeaks;
                        }
                    }
                }
            }
        }

        return CountMatchingPeaks;
    }
}
}
