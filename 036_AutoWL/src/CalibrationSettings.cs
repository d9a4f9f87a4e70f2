/*
 * Holds the tuning parameters of the wavelength calibration and fills them with defaults in the
 * constructor, including some members inherited from BaseCalibrationSettings. Each property is a
 * plain field with no validation and no change notification. The iteration validity period can
 * also be read and written as an XML duration string through XmlConvert.
 */
using System;
using System.Xml;

namespace AutoWL
{
	public class CalibrationSettings : BaseCalibrationSettings
	{
		#region Properties

		/// <summary>
		/// Defaults to Peaks.
		/// </summary>
		private CorrelationMethod _correlationMethod;
		public CorrelationMethod CorrelationMethod
		{
			get { return _correlationMethod; }
			set { _correlationMethod = value; }
		}

		/// <summary>
		/// Defaults to 1e-3.
		/// </summary>
		private double _deltaLambda;
		public double DeltaLambda
		{
			get { return _deltaLambda; }
			set { _deltaLambda = value; }
		}

		private TimeSpan _iterationValidPeriod;
		public TimeSpan IterationValidPeriod
		{
			get { return _iterationValidPeriod; }
			set { _iterationValidPeriod = value; }
		}
		/// <summary>
		/// Shares _iterationValidPeriod with IterationValidPeriod, so setting either one changes
		/// both. For example, "PT0H30M" becomes 30 minutes and reads back as "PT30M"; a malformed
		/// string makes XmlConvert.ToTimeSpan throw.
		/// </summary>
		public string IterationValidPeriodString
		{
			get { return XmlConvert.ToString(_iterationValidPeriod); }
			set { _iterationValidPeriod = XmlConvert.ToTimeSpan(value); }
		}

		/// <summary>
		/// Defaults to 10.
		/// </summary>
		private int _minPeaksNumberPerCrystal;
		public int MinPeaksNumberPerCrystal
		{
			get { return _minPeaksNumberPerCrystal; }
			set { _minPeaksNumberPerCrystal = value; }
		}

		/// <summary>
		/// Defaults to 80; it pairs with StandardLinesSectorLengthDiodes, which defaults to 10.
		/// </summary>
		private int _standardLinesMaxNumberPerSector;
		public int StandardLinesMaxNumberPerSector
		{
			get { return _standardLinesMaxNumberPerSector; }
			set { _standardLinesMaxNumberPerSector = value; }
		}

		private double _standardLinesSectorLengthDiodes;
		public double StandardLinesSectorLengthDiodes
		{
			get { return _standardLinesSectorLengthDiodes; }
			set { _standardLinesSectorLengthDiodes = value; }
		}

        #region 1D iteration settings

        /// <summary>
        /// The 1D settings come as C1, C2 and C3 parameter sets; by default only C1 and C2 get
        /// non-zero values.
        /// </summary>
        private double _first1DIterationPeakFactor;
	    public double First1DIterationPeakFactor
	    {
            get { return _first1DIterationPeakFactor; }
            set { _first1DIterationPeakFactor = value; }
        }

        private double _first1DIterationPrecisionC1Width;
        public double First1DIterationPrecisionC1Width
        {
            get { return _first1DIterationPrecisionC1Width; }
            set { _first1DIterationPrecisionC1Width = value; }
        }

        private double _first1DIterationDeltaC1;
        public double First1DIterationDeltaC1
        {
            get { return _first1DIterationDeltaC1; }
            set { _first1DIterationDeltaC1 = value; }
        }

        /// <summary>
        /// Defaults to 0, while its half width defaults to 3e-8 and its half count to 10.
        /// </summary>
        private double _first1DIterationRoughC2;
        public double First1DIterationRoughC2
        {
            get { return _first1DIterationRoughC2; }
            set { _first1DIterationRoughC2 = value; }
        }

        private double _first1DIterationHalfWidthC2;
        public double First1DIterationHalfWidthC2
        {
            get { return _first1DIterationHalfWidthC2; }
            set { _first1DIterationHalfWidthC2 = value; }
        }

        private int _first1DIterationHalfCountC2;
        public int First1DIterationHalfCountC2
        {
            get { return _first1DIterationHalfCountC2; }
            set { _first1DIterationHalfCountC2 = value; }
        }

        /// <summary>
        /// Both C3 values default to 0.
        /// </summary>
        private int _first1DIterationHalfCountC3;
        public int First1DIterationHalfCountC3
        {
            get { return _first1DIterationHalfCountC3; }
            set { _first1DIterationHalfCountC3 = value; }
        }

        private double _first1DIterationHalfWidthC3;
        public double First1DIterationHalfWidthC3
        {
            get { return _first1DIterationHalfWidthC3; }
            set { _first1DIterationHalfWidthC3 = value; }
        }
        #endregion

        #region 2D iteration settings

        /// <summary>
        /// The C1 and C2 entries each pair a NumPow2 count, default 6, with a width: 5e-5 for C1
        /// and 3e-8 for C2.
        /// </summary>
        private int _secondIterationC1NumPow2;
        public int SecondIterationC1NumPow2
        {
            get { return _secondIterationC1NumPow2; }
            set { _secondIterationC1NumPow2 = value; }
        }
        private double _secondIterationC1Width;
        public double SecondIterationC1Width
        {
            get { return _secondIterationC1Width; }
            set { _secondIterationC1Width = value; }
        }
        private int _secondIterationC2NumPow2;
        public int SecondIterationC2NumPow2
        {
            get { return _secondIterationC2NumPow2; }
            set { _secondIterationC2NumPow2 = value; }
        }
        private double _secondIterationC2Width;
        public double SecondIterationC2Width
        {
            get { return _secondIterationC2Width; }
            set { _secondIterationC2Width = value; }
        }
        /// <summary>
        /// Defaults to 1 with a half width of 0.
        /// </summary>
        private int _secondIterationC3Count;
        public int SecondIterationC3Count
        {
            get { return _secondIterationC3Count; }
            set { _secondIterationC3Count = value; }
        }
        private double _secondIterationC3HalfWidth;
        public double SecondIterationC3HalfWidth
        {
            get { return _secondIterationC3HalfWidth; }
            set { _secondIterationC3HalfWidth = value; }
        }
        #endregion

        #endregion

		public CalibrationSettings()
		{
			// These members are inherited from BaseCalibrationSettings.
			CrystalSectorsNumber = 10;
			MaxPeaksPerSector = 5;

			// used in preview mode only
			PeakSettings_IntensityType_DontUseOverflow = true;

			CorrelationMethod = CorrelationMethod.Peaks;
			DeltaLambda = 1e-3;
			// Goes through the string property, so the period starts at 30 minutes.
			IterationValidPeriodString = "PT0H30M";
			MinPeaksNumberPerCrystal = 10;
			StandardLinesMaxNumberPerSector = 80;
			StandardLinesSectorLengthDiodes = 10;

			#region 1D iteration settings
		    First1DIterationPeakFactor = 7;
            First1DIterationPrecisionC1Width = 1e-3;
            First1DIterationDeltaC1 = 6e-6;
            First1DIterationRoughC2 = 0;
            First1DIterationHalfWidthC2 = 3.0e-8;
            First1DIterationHalfCountC2 = 10;
            First1DIterationHalfCountC3 = 0;
            First1DIterationHalfWidthC3 = 0;
		    #endregion

			#region 2D iteration settings
			SecondIterationC1NumPow2 = 6;
			SecondIterationC1Width = 5e-5;

			SecondIterationC2NumPow2 = 6;
			SecondIterationC2Width = 3e-8;

			// A count of 1 with a zero half width gives a single C3 setting.
			SecondIterationC3Count = 1;
			SecondIterationC3HalfWidth = 0;
			#endregion
		}
	}
}
