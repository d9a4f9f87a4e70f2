using System.Linq;

namespace AutoWL
{
    /// <summary>
    /// Результат кросскорреляции кристала.
    /// </summary>
    public class CrystalResult
    {
        /// <summary>
        /// Коэффициенты полинома перевода пикселя в длину волны.
        /// </summary>
        public double[] Coeffs
        {
            get;
            set;
        }

        /// <summary>
        /// Минимальная длина волны.
        /// </summary>
        public double MinLambda
        {
            get;
            set;
        }

        /// <summary>
        /// Максимальная длина волны.
        /// </summary>
        public double MaxLambda
        {
            get;
            set;
        }

        /// <summary>
        /// Длина решения (MaxLambda - MinLambda).
        /// </summary>
        public double Length
        {
            get;
            set;
        }

        /// <summary>
        /// Кристал решения.
        /// </summary>
        public Crystal Crystal
        {
            get;
            set;
        }

        /// <summary>
        /// Размер пикселя в нанометрах.
        /// </summary>
        public double PixelSize
        {
            get;
            set;
        }

        /// <summary>
        /// Длина волны начала отсчета пикселей в кристале (LRU).
        /// </summary>
        public double RangeBeginLambda
        {
            get
            {
                return CoreUtility.Transform(0, Coeffs);
            }
        }

        /// <summary>
        /// Длина волны конца отсчета пикселей в кристале (RRU).
        /// </summary>
        public double RangeEndLambda
        {
            get
            {
                return CoreUtility.Transform(Crystal.GroupInfo.PixelsPerCrystal - 1, Coeffs);
            }
        }

        public CrystalResult(double[] coeffs, Crystal crystal)
        {
            Init(coeffs, crystal);
        }

        public CrystalResult(Spline3 spline, Crystal crystal)
        {
            double[] coeffs = spline.Coeffs.Take(spline.Pow + 1).ToArray();
            Init(coeffs, crystal);
        }

        public CrystalResult(CrystalResult crystalResult)
        {
            Init(crystalResult.Coeffs, crystalResult.Crystal);
        }

        private void Init(double[] coeffs, Crystal crystal)
        {
            double min = 0;
            double max = min + crystal.GroupInfo.PixelsPerCrystal - 1;

            Crystal = crystal;
            Coeffs = coeffs;
            MinLambda = CoreUtility.Transform(min, coeffs);
            MaxLambda = CoreUtility.Transform(max, coeffs);
            Length = MaxLambda - MinLambda;
            PixelSize = Utility.ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, coeffs);
        }
    }
}
