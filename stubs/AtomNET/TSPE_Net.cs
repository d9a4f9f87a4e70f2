// Stand-in for the host program's spectrum: NumLines detector lines (crystals) of NumDiodesInLine
// pixels, their wavelength polynomials (from the calibration in force when it was measured), the
// intensities, and the kinetics (one frame per single spectrum read, NumSPE of them). The
// arithmetic, filters and statistics callers ask for are done on these arrays; the storage items
// and XML kept with the spectrum travel with it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace AtomNET
{
    public class TSPE_Net
    {
        /// <summary>Intensity code of a pixel without data.</summary>
        public const int SpdNoData = -1;
        /// <summary>Bit set in an intensity code whose pixel overflowed.</summary>
        public const int SpdOverload = 0x40000000;

        internal double[] Intensities = new double[0];
        internal bool[] Overflow = new bool[0];
        internal List<double[]> Frames = new List<double[]>();
        internal double[] Coeffs = new double[0];      // (WLPow + 1) per line, of the global pixel
        internal double[] Shifts = new double[0];      // per line, in pixels
        internal int[] Groups = new int[0];            // per line
        internal eFilter Filters;
        internal AtomStorage Storage = new AtomStorage();
        private GCHandle _pinnedCoeffs;

        public int NumLines { get; internal set; }
        public int NumDiodesInLine { get; internal set; }
        public int WLPow { get; internal set; }
        public int SPDMax { get; internal set; } = 65535;
        /// <summary>Exposition of one read, ms.</summary>
        public int Exposition { get; internal set; }
        /// <summary>Time of the measurement, seconds since 1970 (UTC).</summary>
        public long Time { get; internal set; }
        /// <summary>Time the wavelength calibration was made, seconds since 1970 (UTC).</summary>
        public long WLTime { get; internal set; }
        public int NumSPE => Frames.Count;
        public int NumSums { get; internal set; } = 1;
        public int RealRead { get; internal set; }
        public bool HasProfiling { get; internal set; }

        internal TSPE_Net() { }

        internal TSPE_Net(int lines, int diodes, TWL_Net wl)
        {
            NumLines = lines;
            NumDiodesInLine = diodes;
            WLPow = wl.Pow;
            Coeffs = (double[])wl.Coeffs.Clone();
            Shifts = (double[])wl.Shifts.Clone();
            Groups = (int[])wl.GroupIndices.Clone();
            WLTime = new DateTimeOffset(wl.Modified).ToUnixTimeSeconds();
            Intensities = new double[lines * diodes];
            Overflow = new bool[lines * diodes];
        }

        public bool IsInit() => NumLines * NumDiodesInLine > 0 && Intensities.Length == NumLines * NumDiodesInLine;
        /// <summary>The simulated detector has one row of pixels per crystal.</summary>
        public bool Is2Row() => false;
        public int GetGroupIndex(int line) => Groups[line];
        public double GetWLShift(int line) => Shifts[line];

        /// <summary>The wavelength polynomial of a line (WLPow + 1 coefficients, of the global pixel).</summary>
        public unsafe double* GetWLCoeffs(int line)
        {
            if (!_pinnedCoeffs.IsAllocated) _pinnedCoeffs = GCHandle.Alloc(Coeffs, GCHandleType.Pinned);
            return (double*)_pinnedCoeffs.AddrOfPinnedObject() + line * (WLPow + 1);
        }

        public double GetWavelength(int pixel)
        {
            int line = pixel / NumDiodesInLine;
            double z = pixel + Shifts[line], wl = 0, power = 1;
            for (int k = 0; k <= WLPow; k++, power *= z) wl += Coeffs[line * (WLPow + 1) + k] * power;
            return wl;
        }

        /// <summary>The pixel whose wavelength is nearest, or -1 outside the spectrum.</summary>
        internal int PixelOf(double wavelength)
        {
            for (int i = 0; i + 1 < Intensities.Length; i++)
            {
                double a = GetWavelength(i), b = GetWavelength(i + 1);
                if ((wavelength - a) * (wavelength - b) <= 0 && (i + 1) % NumDiodesInLine != 0)
                    return Math.Abs(wavelength - a) <= Math.Abs(wavelength - b) ? i : i + 1;
            }
            return -1;
        }

        public int GetIntensityAsInt32(int pixel)
        {
            double value = Intensities[pixel];
            if (double.IsNaN(value)) return SpdNoData;
            int code = (int)Math.Round(Math.Min(value, SPDMax));
            return Overflow[pixel] ? code | SpdOverload : code;
        }

        /// <summary>The kinetics of the column's line: the frames over the pixels around it; null without one.</summary>
        public TKinetics_Net GetKinetic(int columnId)
        {
            var column = MiddleMan.Doc.Columns.FirstOrDefault(c => c.ID == columnId);
            int pixel = column?.Line == null ? -1 : PixelOf(column.Line.WL);
            if (pixel < 0 || Frames.Count == 0) return null;
            int line = pixel / NumDiodesInLine, half = 8;
            int start = Math.Max(line * NumDiodesInLine, pixel - half);
            int end = Math.Min((line + 1) * NumDiodesInLine, pixel + half + 1);
            var frames = Frames.Select(f => Enumerable.Range(start, end - start)
                .Select(i => double.IsNaN(f[i]) ? SpdNoData : (int)Math.Round(Math.Min(f[i], SPDMax)) | (f[i] >= SPDMax ? SpdOverload : 0)).ToArray()).ToList();
            return new TKinetics_Net(frames, start, pixel, line);
        }

        #region Arithmetic, filters, statistics

        private void Apply(Func<int, double, double> operation)
        {
            for (int i = 0; i < Intensities.Length; i++) Intensities[i] = operation(i, Intensities[i]);
        }

        private double[] Other(TSPE_Net other)
        {
            if (other == null || other.Intensities.Length != Intensities.Length)
                throw new ArgumentException("Спектры разной длины.", nameof(other));
            return other.Intensities;
        }

        public void Operation_Add(TSPE_Net other) { var b = Other(other); Apply((i, a) => a + b[i]); }
        public void Operation_Subtract(TSPE_Net other) { var b = Other(other); Apply((i, a) => a - b[i]); }
        public void Operation_Multiply(TSPE_Net other) { var b = Other(other); Apply((i, a) => a * b[i]); }
        public void Operation_Divide(TSPE_Net other) { var b = Other(other); Apply((i, a) => b[i] == 0 ? double.NaN : a / b[i]); }
        public void Operation_AddValue(double value) { Apply((i, a) => a + value); }
        public void Operation_MultiplyByValue(double value) { Apply((i, a) => a * value); }
        public void Operation_LogToBase(double logBase) { Apply((i, a) => a > 0 ? Math.Log(a, logBase) : double.NaN); }

        /// <summary>Marks the pixels whose intensity reaches SPDMax as overflowed.</summary>
        public void UpdateStatistics()
        {
            for (int i = 0; i < Intensities.Length; i++) Overflow[i] = Intensities[i] >= SPDMax;
        }

        /// <summary>Triangular (1 2 3 2 1) smoothing along the pixels of each line.</summary>
        public void Filter_SPE_TriangularFilter()
        {
            var source = (double[])Intensities.Clone();
            for (int i = 0; i < source.Length; i++)
            {
                int line = i / NumDiodesInLine;
                double sum = 0, weights = 0;
                for (int d = -2; d <= 2; d++)
                {
                    int j = i + d;
                    if (j / NumDiodesInLine != line || j < 0 || j >= source.Length) continue;
                    sum += (3 - Math.Abs(d)) * source[j];
                    weights += 3 - Math.Abs(d);
                }
                Intensities[i] = sum / weights;
            }
            Filters |= eFilter.Triangular;
        }

        /// <summary>Triangular (1 2 1) smoothing of each pixel's kinetics along time.</summary>
        public void Filter_Kinetics_TriangularFilter()
        {
            var source = Frames.Select(f => (double[])f.Clone()).ToList();
            for (int t = 0; t < source.Count; t++)
                for (int i = 0; i < Intensities.Length; i++)
                {
                    double sum = 2 * source[t][i], weights = 2;
                    if (t > 0) { sum += source[t - 1][i]; weights++; }
                    if (t < source.Count - 1) { sum += source[t + 1][i]; weights++; }
                    Frames[t][i] = sum / weights;
                }
            Filters |= eFilter.KineticsTriangular;
        }

        /// <summary>Subtracts from each pixel's kinetics its average over time.</summary>
        public void Filter_Kinetics_SubtractAverage()
        {
            for (int i = 0; i < Intensities.Length; i++)
            {
                double average = Frames.Average(f => f[i]);
                foreach (var frame in Frames) frame[i] -= average;
            }
            Filters |= eFilter.KineticsSubtractAverage;
        }

        #endregion

        internal TSPE_Net Copy()
        {
            var copy = (TSPE_Net)MemberwiseClone();
            copy._pinnedCoeffs = default(GCHandle);
            copy.Intensities = (double[])Intensities.Clone();
            copy.Overflow = (bool[])Overflow.Clone();
            copy.Frames = Frames.Select(f => (double[])f.Clone()).ToList();
            copy.Coeffs = (double[])Coeffs.Clone();
            copy.Storage = Storage.Copy();
            return copy;
        }

        /// <summary>Releases the spectrum's data; it is not initialised afterwards.</summary>
        public void Destroy()
        {
            if (_pinnedCoeffs.IsAllocated) _pinnedCoeffs.Free();
            Intensities = new double[0];
            Frames.Clear();
        }

        ~TSPE_Net()
        {
            if (_pinnedCoeffs.IsAllocated) _pinnedCoeffs.Free();
        }
    }

    /// <summary>Stand-in for the host's kinetics of one line: the intensity codes of the pixels around it, frame by frame.</summary>
    public class TKinetics_Net
    {
        private readonly List<int[]> _frames;
        private readonly int _start, _line;
        private readonly float _peak;

        internal TKinetics_Net(List<int[]> frames, int start, int peak, int line)
        {
            _frames = frames;
            _start = start;
            _peak = peak;
            _line = line;
        }

        public int GetCount() => _frames.Count;
        public int GetDiodesStart() => _start;
        public int GetDiodesLength() => _frames.Count == 0 ? 0 : _frames[0].Length;
        public float GetPeakPos() => _peak;
        public int GetLineID() => _line;
        public int[] GetKineticSpectrum(int frame) => (int[])_frames[frame].Clone();
    }
}
