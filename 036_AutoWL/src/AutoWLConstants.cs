/*
 * Holds tuning constants for wavelength calibration and two CalibrationSettings objects, a general
 * one and one for "Колибри". Each is read from its own XML file under Pathes.Ini on first access
 * and cached afterwards. BaseCalibrationSettings carries the shared peak-search options. Its
 * MinPeakIntensity has no storage of its own and goes through PeakSettings.IntensityBound, so
 * PeakSettings must exist before it is used.
 */
using AtomNET;

namespace AutoWL
{
    /// <summary>
    /// Константы, используемые для настройки алгоритма и для вывода некоторых параметров.
    /// </summary>
    public static class AutoWLConstants
    {
        #region Спектральная линия.

        // Константы используются в SpectrLine.cs для вычисления ошибки при градуировании.
        public const double WLPoints_ErrorStepPixels = 0.05;
        public const int WLPoints_ErrorHalfCount = 10;

        #endregion

        #region Колибри.

        public const double MinBackwardLinearDispersionOfColibri = 0.000003;

        #endregion

        /// <summary>
        /// Степень полинома для обратной дисперсионной кривой (от спектра к эталону).
        /// </summary>
        public const int AutoWLPow = 5; // >= 2

        private static CalibrationSettings _calibrationSettings;
        public static CalibrationSettings CalibrationSettings
        {
            get
            {
                // The file is read once per run, and later calls return the same instance, so
                // changes to that object reach every caller. The loader is given the path, a fresh
                // default instance and a message text.
                if (_calibrationSettings == null)
                    _calibrationSettings =
                        SerializationUtility.FromFileXmlUnthrowGui<CalibrationSettings>(
                            Pathes.CalibrationSettingsFullName,
                            new CalibrationSettings(),
                            "Ошибка при загрузке настроек автоматического профилирования. " +
                                "Поэтому будут использоваться настройки по умолчанию.");

                return _calibrationSettings;
            }
        }

        private static CalibrationSettings _colibriCalibrationSettings;
        public static CalibrationSettings ColibriCalibrationSettings
        {
            get
            {
                // Uses the same one-time caching as CalibrationSettings, but reads the separate
                // Colibri file.
                if (_colibriCalibrationSettings == null)
                    _colibriCalibrationSettings =
                        SerializationUtility.FromFileXmlUnthrowGui<CalibrationSettings>(
                            Pathes.ColibriCalibrationSettingsFullName,
                            new CalibrationSettings(),
                            "Ошибка при загрузке настроек автоматического профилирования для \"Колибри\". " +
                                "Поэтому будут использоваться настройки по умолчанию, возможна некорректная работа.");

                return _colibriCalibrationSettings;
            }
        }
    }

    public abstract class BaseCalibrationSettings
    {
        private TPeakSettings _peakSettings;
        /// <summary>
        ///  Настройки относительно PeakSearcher.
        /// </summary>
        public TPeakSettings PeakSettings
        {
            get { return _peakSettings; }
            set { _peakSettings = value; }
        }

        /// <summary>
        /// Exposes the DontUseOverflow bit of PeakSettings.IntensityType as a bool.
        /// </summary>
        public bool PeakSettings_IntensityType_DontUseOverflow
        {
            get
            {
                const TPeakSettings.IntensityTypeEnum flag = TPeakSettings.IntensityTypeEnum.DontUseOverflow;
                // The flag is set when OR-ing it in leaves the value unchanged.
                var value = PeakSettings.IntensityType == (PeakSettings.IntensityType | flag);
                return value;
            }
            set
            {
                // The setter ORs the bit in or masks it out, keeps the other bits, and changes the
                // PeakSettings object in place.
                if (value)
                    PeakSettings.IntensityType |= TPeakSettings.IntensityTypeEnum.DontUseOverflow;
                else
                    PeakSettings.IntensityType &= ~TPeakSettings.IntensityTypeEnum.DontUseOverflow;
            }
        }

        private int _crystalSectorsNumber;
        public int CrystalSectorsNumber
        {
            get { return _crystalSectorsNumber; }
            set { _crystalSectorsNumber = value; }
        }

        private int _maxPeaksPerSector;
        public int MaxPeaksPerSector
        {
            get { return _maxPeaksPerSector; }
            set { _maxPeaksPerSector = value; }
        }

        private double _minPeakIntensity;
        /// <summary>
        /// Пики с интенсивностью выше мин.интенсивности будут использоваться в цикле профилирования.
        /// </summary>
        public double MinPeakIntensity
        {
            get { return PeakSettings.IntensityBound; }
            set { PeakSettings.IntensityBound = value; }
        }

        public BaseCalibrationSettings()
        {
            // PeakSettings is created first because the MinPeakIntensity setter below writes into
            // it.
            PeakSettings = new TPeakSettings();
            CrystalSectorsNumber = 10;
            MaxPeaksPerSector = 5;
            MinPeakIntensity = 0.01;
        }
    }
}
