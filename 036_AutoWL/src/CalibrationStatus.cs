/*
 * A mutable progress record for a calibration run. It holds the total and completed counts of
 * groups, of all crystals and of scan steps in the current crystal, plus a text for the current
 * scan step. The properties simply read and write their fields, with no checks and no change
 * notifications. Because it is a struct, each assignment makes an independent copy, so updating a
 * copy does not change the value held elsewhere.
 */
namespace AutoWL
{
    public struct CalibrationStatus : ICalibrationStatus
    {
        /// <summary>
        /// In a default instance all counts start at 0.
        /// </summary>
        private int _groupsLength;
        private int _groupsCompleted;
        private int _allCrystalsLength;
        private int _allCrystalsCompleted;
        /// <summary>
        /// In a default instance this text is null until assigned.
        /// </summary>
        private string _scanCrystalStepInfo;
        private int _scanCrystalStepLength;
        private int _scanCrystalStepCompleted;

        public int GroupsLength
        {
            get
            {
                return _groupsLength;
            }
            set
            {
                _groupsLength = value;
            }
        }

        public int GroupsCompleted
        {
            get
            {
                return _groupsCompleted;
            }
            set
            {
                _groupsCompleted = value;
            }
        }

        public int AllCrystalsLength
        {
            get
            {
                return _allCrystalsLength;
            }
            set
            {
                _allCrystalsLength = value;
            }
        }

        public int AllCrystalsCompleted
        {
            get
            {
                return _allCrystalsCompleted;
            }
            set
            {
                _allCrystalsCompleted = value;
            }
        }

        public string ScanCrystalStepInfo
        {
            get
            {
                return _scanCrystalStepInfo;
            }
            set
            {
                _scanCrystalStepInfo = value;
            }
        }

        public int ScanCrystalStepLength
        {
            get
            {
                return _scanCrystalStepLength;
            }
            set
            {
                _scanCrystalStepLength = value;
            }
        }

        public int ScanCrystalStepCompleted
        {
            get
            {
                return _scanCrystalStepCompleted;
            }
            set
            {
                _scanCrystalStepCompleted = value;
            }
        }
    }
}
