// Stand-in for the host program's wavelength calibration (WL): per crystal (detector line) a
// polynomial of the global pixel, shifted by the crystal's shift, with the calibration points and
// per-crystal info; and the peak search settings and results the calibration tool asks for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace AtomNET
{
    public class TWL_Net
    {
        public enum WLQuality { NotCalc, Good, BadFitQuality, BadFitError }
        public enum WLType { Spectral }

        public class WLCrystal
        {
            public WLQuality Quality { get; set; }
            public WLType Type { get; set; }
            public DateTime Modified { get; set; }
            public int[] Elements { get; set; }
            public int GroupIndex { get; set; }
            public int PixelsLength { get; set; }

            public static WLCrystal CreateEmpty() => new WLCrystal { Quality = WLQuality.NotCalc, Elements = new int[0] };
        }

        public class WLInfo
        {
            public WLCrystal[] Crystals { get; set; }
        }

        internal int Crystals, PixelsPerCrystal, Pow;
        internal double[] Coeffs = new double[0], Shifts = new double[0], TwoRowShifts = new double[0];
        internal int[] GroupIndices = new int[0];
        internal TWLMinMax[] MinMaxes = new TWLMinMax[0];
        internal TWLPoint[] Points = new TWLPoint[0];
        internal WLInfo Info;
        internal DateTime Modified = DateTime.Now;

        /// <summary>Bits of the calibration (512: made on a two-row spectrum).</summary>
        public int Flag { get; set; }

        public void Init(int crystals, int pixelsPerCrystal, int pow, double[] coeffs, double[] shifts, double[] twoRowShifts,
                         int[] groupIndices, TWLMinMax[] minMaxes, TWLPoint[] points)
        {
            if (coeffs.Length != crystals * (pow + 1) || shifts.Length != crystals || groupIndices.Length != crystals)
                throw new ArgumentException("Размеры массивов не соответствуют числу кристаллов.");
            Crystals = crystals;
            PixelsPerCrystal = pixelsPerCrystal;
            Pow = pow;
            Coeffs = (double[])coeffs.Clone();
            Shifts = (double[])shifts.Clone();
            TwoRowShifts = (double[])(twoRowShifts ?? new double[0]).Clone();
            GroupIndices = (int[])groupIndices.Clone();
            MinMaxes = (TWLMinMax[])(minMaxes ?? new TWLMinMax[0]).Clone();
            Points = (TWLPoint[])(points ?? new TWLPoint[0]).Clone();
            Modified = DateTime.Now;
        }

        public void SetInfo(WLInfo info) { Info = info; }
        public WLInfo GetInfo() => Info;

        public double GetCrystalStartPixelWithShift(int crystal) => crystal * PixelsPerCrystal + Shifts[crystal];
        public double[] GetCrystalCoeffs(int crystal) => Coeffs.Skip(crystal * (Pow + 1)).Take(Pow + 1).ToArray();
        public TWLPoint[] GetPoints() => (TWLPoint[])Points.Clone();

        /// <summary>Writes the calibration as text: the header, then one line per crystal and per point.</summary>
        public void SaveFile(string path)
        {
            var c = CultureInfo.InvariantCulture;
            var text = new List<string> { string.Format(c, "WL {0} {1} {2} {3} {4:o}", Crystals, PixelsPerCrystal, Pow, Flag, Modified) };
            for (int i = 0; i < Crystals; i++)
                text.Add(string.Format(c, "crystal {0} group {1} shift {2} coeffs {3} quality {4}", i, GroupIndices[i], Shifts[i],
                    string.Join(" ", GetCrystalCoeffs(i).Select(v => v.ToString("R", c))), Info?.Crystals?[i]?.Quality));
            foreach (var p in Points)
                text.Add(string.Format(c, "point {0} {1} {2} {3} {4} {5} {6} {7}", p.CrystalIndex, p.Element, p.Pixel, p.WaveLength, p.Intensity, p.Width, p.Error, (int)p.Flag));
            File.WriteAllLines(path, text);
        }

        /// <summary>The calibration the host starts with: crystals in a row, linear in the pixel.</summary>
        internal static TWL_Net Default(int crystals, int pixels, double start, double step)
        {
            var wl = new TWL_Net();
            var coeffs = new double[crystals * 3];
            for (int i = 0; i < crystals; i++) { coeffs[i * 3] = start; coeffs[i * 3 + 1] = step; }
            wl.Init(crystals, pixels, 2, coeffs, new double[crystals], null, new int[crystals], null, null);
            return wl;
        }
    }

    public struct TWLMinMax
    {
        public double Min, Max;
        public TWLMinMax(double min, double max) { Min = min; Max = max; }
    }

    [Flags]
    public enum TWLPointFlag
    {
        Active = 0x1,
        TwoRow = 0x2,
        TWL = 0x4,
        FromSecondRowOfCrystal = 0x8,
        CrystalDeviations = 0x10,
        Normalized = 0x20,
        Process3WithDeviation = 0x40,
        CreatedWithColibriCalibration = 0x80,
    }

    public class TWLPoint
    {
        public TWLPointFlag Flag { get; set; }
        public int CrystalIndex { get; set; }
        public int Element { get; set; }
        public double Pixel { get; set; }
        public double WaveLength { get; set; }
        public double Intensity { get; set; }
        public double Width { get; set; }
        public double Error { get; set; }
    }

    public class TPeakSettings
    {
        [Flags]
        public enum IntensityTypeEnum { None = 0, DontUseOverflow = 0x1 }

        public IntensityTypeEnum IntensityType { get; set; }
        /// <summary>Least peak height above the background, as a share of SPDMax.</summary>
        public double IntensityBound { get; set; } = 0.01;
    }

    public class TPeakShape
    {
        public double Position, Intensity, PeakWidth, Inaccuracy, AverageCrystalPeakWidth, LeftDiode, TopDiode, RightDiode;
    }

    public class TPeak
    {
        public TPeakShape PeakShape { get; } = new TPeakShape();
    }

    public class TPeakShapeSet : List<TPeak>
    {
    }
}
