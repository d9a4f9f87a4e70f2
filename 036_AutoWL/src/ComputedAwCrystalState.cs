/*
 * The base for states that carry a correlation outcome: a validity flag, a checked flag, the
 * crystal result, the 2D scan and the error function. Fresh results supply the scan and the error
 * function, while states loaded from stored WL data pass null for both. Every setter raises a
 * change notification only when the value differs. CalibrationResult reads IsChecked and Result
 * from these states when resetting before a run, collecting results and writing WL info.
 */
namespace AutoWL
{
    /// <summary>
    /// Состояние после нахождения решения кросскорреляции.
    /// </summary>
    public abstract class ComputedAwCrystalState : AwCrystalState
    {
        private bool _isValid;
        private bool _isChecked;
        private CrystalResult _result;
        private ScanResult2D _scanResult2D;
        private ErrorFunction _errorFunction;

        /// <summary>
        /// Указывает, является ли кристал результата кристалом с хорошим решением.
        /// Иначе, результат не найден, и нужно решать кристал заново.
        /// Shortcut для (State is SuccessAwCrystalState), который не работает в WPF.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            // The setter is private, so validity is fixed at construction by the subclass that
            // passes true or false.
            private set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    OnPropertyChanged("IsValid");
                }
            }
        }

        /// <summary>
        /// Указывает, нужно ли вычислять это состояние.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            // The checked flag can change after construction. It decides whether
            // UpdateBeforeCalibration keeps the state in CalibrateUp mode, and whether CreateWL
            // uses this result or replaces it with an interpolated one.
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public CrystalResult Result
        {
            get
            {
                return _result;
            }
            set
            {
                // Results are compared by reference, so a new object with the same coefficients
                // still raises the notification.
                if (_result != value)
                {
                    _result = value;
                    OnPropertyChanged("Result");
                }
            }
        }

        public ScanResult2D ScanResult2D
        {
            get
            {
                return _scanResult2D;
            }
            set
            {
                if (_scanResult2D != value)
                {
                    _scanResult2D = value;
                    OnPropertyChanged("ScanResult2D");
                }
            }
        }

        public ErrorFunction ErrorFunction
        {
            get
            {
                return _errorFunction;
            }
            set
            {
                if (_errorFunction != value)
                {
                    _errorFunction = value;
                    OnPropertyChanged("ErrorFunction");
                }
            }
        }

        public ComputedAwCrystalState(
            AwCrystalStateContext context,
            bool isValid,
            bool isChecked,
            CrystalResult result,
            ScanResult2D scanResult2D,
            ErrorFunction errorFunction)
            : base(context)
        {
            // The values are assigned through the setters, so notifications are raised during
            // construction.
            IsValid = isValid;
            IsChecked = isChecked;
            Result = result;
            ScanResult2D = scanResult2D;
            ErrorFunction = errorFunction;
        }
    }
}
