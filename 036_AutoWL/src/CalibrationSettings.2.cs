/*
 * Holds the tunable parameters of a calibration run and fills every one of them with a default
 * when constructed. Each property reads or writes its own private field with no range or sign
 * check, so any value, including zero or negative, is stored as given. IterationValidPeriod and
 * IterationValidPeriodString share one field: the string form converts to and from the XML
 * duration syntax. Callers can overwrite any default after construction, and the last write wins.
 */
using System;
using System.Xml;

namespace AutoWL
{
    /// <summary>
    /// Adds to the inherited settings of BaseCalibrationSettings. The constructor also resets three
    /// of that class's members to values specific to this class.
    /// </summary>
    public class CalibrationSettings : BaseCalibrationSettings
    {
        /// <summary>
        /// Backing fields, one per public property below. Apart from the period, which can be
        /// reached through two properties, each field is written only by its own setter.
        /// </summary>
        CorrelationMethod _correlationMethod;
        double _deltaLambda;
        TimeSpan _iterationValidPeriod;
        Int32 _minPeaksNumberPerCrystal;
        Int32 _standardLinesMaxNumberPerSector;
        Double _standardLinesSectorLengthDiodes;

        Double _first1DIterationPeakFactor;
        Double _first1DIterationPrecisionC1Width;
        Double _first1DIterationDeltaC1;
        Double _first1DIterationRoughC2;
        Double _first1DIterationHalfWidthC2;
        Int32 _first1DIterationHalfCountC2;
        Int32 _first1DIterationHalfCountC3;
        Double _first1DIterationHalfWidthC3;

        Int32 _secondIterationC1NumPow2;
        Double _secondIterationC1Width;
        Int32 _secondIterationC2NumPow2;
        Double _secondIterationC2Width;
        Int32 _secondIterationC3Count;
        Double _secondIterationC3HalfWidth;

        public CorrelationMethod CorrelationMethod
        {
            get { return _correlationMethod; }
            set { _correlationMethod = value; }
        }
        public Double DeltaLambda
        {
            get { return _deltaLambda; }
            set { _deltaLambda = value; }
        }
        public TimeSpan IterationValidPeriod
        {
            get { return _iterationValidPeriod; }
            set { _iterationValidPeriod = value; }
        }
        /// <summary>
        /// Text view of the same field as IterationValidPeriod, so setting either one replaces the
        /// value the other returns.
        /// </summary>
        public String IterationValidPeriodString
        {
            // Formats in XML duration syntax, which drops zero parts, so 30 minutes reads back as
            // "PT30M" even if it was set as "PT0H30M".
            get { return XmlConvert.ToString(_iterationValidPeriod); }
            // XmlConvert.ToTimeSpan throws FormatException on text that is not a valid XML
            // duration, and the field then keeps its previous value.
            set { _iterationValidPeriod = XmlConvert.ToTimeSpan(value); }
        }
        public Int32 MinPeaksNumberPerCrystal
        {
            get { return _minPeaksNumberPerCrystal; }
            set { _minPeaksNumberPerCrystal = value; }
        }
        public Int32 StandardLinesMaxNumberPerSector
        {
            get { return _standardLinesMaxNumberPerSector; }
            set { _standardLinesMaxNumberPerSector = value; }
        }
        public Double StandardLinesSectorLengthDiodes
        {
            get { return _standardLinesSectorLengthDiodes; }
            set { _standardLinesSectorLengthDiodes = value; }
        }

        public Double First1DIterationPeakFactor
        {
            get { return _first1DIterationPeakFactor; }
            set { _first1DIterationPeakFactor = value; }
        }
        public Double First1DIterationPrecisionC1Width
        {
            get { return _first1DIterationPrecisionC1Width; }
            set { _first1DIterationPrecisionC1Width = value; }
        }
        public Double First1DIterationDeltaC1
        {
            get { return _first1DIterationDeltaC1; }
            set { _first1DIterationDeltaC1 = value; }
        }
        public Double First1DIterationRoughC2
        {
            get { return _first1DIterationRoughC2; }
            set { _first1DIterationRoughC2 = value; }
        }
        public Double First1DIterationHalfWidthC2
        {
            get { return _first1DIterationHalfWidthC2; }
            set { _first1DIterationHalfWidthC2 = value; }
        }
        public Int32 First1DIterationHalfCountC2
        {
            get { return _first1DIterationHalfCountC2; }
            set { _first1DIterationHalfCountC2 = value; }
        }
        public Int32 First1DIterationHalfCountC3
        {
            get { return _first1DIterationHalfCountC3; }
            set { _first1DIterationHalfCountC3 = value; }
        }
        public Double First1DIterationHalfWidthC3
        {
            get { return _first1DIterationHalfWidthC3; }
            set { _first1DIterationHalfWidthC3 = value; }
        }

        public Int32 SecondIterationC1NumPow2
        {
            get { return _secondIterationC1NumPow2; }
            set { _secondIterationC1NumPow2 = value; }
        }
        public Double SecondIterationC1Width
        {
            get { return _secondIterationC1Width; }
            set { _secondIterationC1Width = value; }
        }
        public Int32 SecondIterationC2NumPow2
        {
            get { return _secondIterationC2NumPow2; }
            set { _secondIterationC2NumPow2 = value; }
        }
        public Double SecondIterationC2Width
        {
            get { return _secondIterationC2Width; }
            set { _secondIterationC2Width = value; }
        }
        public Int32 SecondIterationC3Count
        {
            get { return _secondIterationC3Count; }
            set { _secondIterationC3Count = value; }
        }
        public Double SecondIterationC3HalfWidth
        {
            get { return _secondIterationC3HalfWidth; }
            set { _secondIterationC3HalfWidth = value; }
        }

        /// <summary>
        /// Assigns through the public setters rather than the fields. All twenty fields declared
        /// here get a value, so none is left at its type default unless the default below is itself
        /// zero.
        /// </summary>
        public CalibrationSettings()
        {
            // Inherited members, set here so that they take these values instead of the base
            // class's own for this kind of calibration.
            CrystalSectorsNumber = 10;
            MaxPeaksPerSector = 5;
            PeakSettings_IntensityType_DontUseOverflow = true;

            CorrelationMethod = CorrelationMethod.Peaks;
            DeltaLambda = 0.001;
            // Goes through the string setter, so the parse runs on every construction and yields a
            // period of 30 minutes.
            IterationValidPeriodString = "PT0H30M";
            MinPeaksNumberPerCrystal = 10;
            StandardLinesMaxNumberPerSector = 80;
            StandardLinesSectorLengthDiodes = 10.0;

            First1DIterationPeakFactor = 7.0;
            First1DIterationPrecisionC1Width = 0.001;
            First1DIterationDeltaC1 = 0.000006;
            // Several defaults here are 0 or 0.0, such as First1DIterationRoughC2, the count and
            // half-width for C3, and later SecondIterationC3HalfWidth. These are stored as real
            // values, not as markers for "unset".
            First1DIterationRoughC2 = 0.0;
            First1DIterationHalfWidthC2 = 0.00000003;
            First1DIterationHalfCountC2 = 10;
            First1DIterationHalfCountC3 = 0;
            First1DIterationHalfWidthC3 = 0.0;

            // Both NumPow2 defaults are 6. Nothing in this class checks these values against the
            // widths set next to them.
            SecondIterationC1NumPow2 = 6;
            SecondIterationC1Width = 0.00005;
            SecondIterationC2NumPow2 = 6;
            SecondIterationC2Width = 0.00000003;
            // The count defaults to 1 while its half-width defaults to 0.0. Nothing in this class
            // checks that the two values agree.
            SecondIterationC3Count = 1;
            SecondIterationC3HalfWidth = 0.0;
        }
    }
}
