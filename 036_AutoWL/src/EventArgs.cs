/*
 * The event arguments the calibration's handlers (Event.cs) name: a crystal's progress, and the
 * arguments of the group and chart events.
 */
using System;

namespace AutoWL
{
    public class CrystalProgressChangedEventArgs : EventArgs
    {
        public int CrystalIndex { get; private set; }

        /// <summary>
        /// Completed steps over all steps, 0 to 1.
        /// </summary>
        public double ProgressCompletedNormalized { get; private set; }

        public CrystalProgressChangedEventArgs(int crystalIndex, int completed, int length)
        {
            CrystalIndex = crystalIndex;
            ProgressCompletedNormalized = length == 0 ? 0 : (double)completed / length;
        }
    }

    public class CrystalGroupEventArgs : EventArgs
    {
    }

    public class SaveChartEventArgs : EventArgs
    {
    }

    public class SaveChart3DEventArgs : EventArgs
    {
    }
}
