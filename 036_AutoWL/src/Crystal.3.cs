using Atom.Architect.Reflection;
using System;
using System.ComponentModel;
using System.Linq;

namespace AutoWL
{
    public sealed class Crystal : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Properties
        public int GroupIndex
        {
            get { return _groupIndex; }
            set
            {
                if (_groupIndex != value)
                {
                    _groupIndex = value;
                    RaisePropertyChanged("GroupIndex");
                }
            }
        }

        /// <summary>
        /// Gets or sets <see cref="Crystal"/> group info
        /// </summary>
        public CrystalGroupInfo GroupInfo
        {
            get { return _groupInfo; }
            set
            {
                if (_groupInfo != value)
                {
                    _groupInfo = value;
                    RaisePropertyChanged("GroupInfo");
                }
            }
        }

        /// <summary>
        /// Gets or sets <see cref="Crystal"/> peaks
        /// <see cref="Crystal"/>可用的峰
        /// </summary>
        public CrystalPeaks Peaks
        {
            get { return _peaks; }
            set
            {
                if (_peaks != value)
                {
                    _peaks = value;
                    RaisePropertyChanged("Peaks");
                }
            }
        }

        /// <summary>
        /// Gets or sets index of <see cref="Crystal"/> global signal in CCD signal;
        /// </summary>
        public int StartPixel
        {
            get { return _startPixel; }
            set
            {
                if (_startPixel != value)
                {
                    _startPixel = value;
                    RaisePropertyChanged("StartPixel");
                }
            }
        }

        /// <summary>
        /// Gets or sets <see cref="Crystal"/> index
        /// </summary>
        public int GlobalIndex
        {
            get { return _globalIndex; }
            set
            {
                if (_globalIndex != value)
                {
                    _globalIndex = value;
                    RaisePropertyChanged("GlobalIndex");
                    RaisePropertyChanged("GlobalNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets index of inner <see cref="Crystal"/> in current <see cref="CrystalGroup"/>
        /// </summary>
        public int LocalIndex
        {
            get { return _localIndex; }
            set
            {
                if (_localIndex != value)
                {
                    _localIndex = value;
                    RaisePropertyChanged("LocalIndex");
                    RaisePropertyChanged("LocalNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets global index of the first <see cref="Crystal"/> in its group;
        /// </summary>
        public int StartCrystalIndex
        {
            get { return _startCrystalIndex; }
            set
            {
                if (_startCrystalIndex != value)
                {
                    _startCrystalIndex = value;
                    RaisePropertyChanged("StartCrystalIndex");
                }
            }
        }

        public int GlobalNumber
        {
            get
            {
                return GlobalIndex + 1;
            }
        }

        public int LocalNumber
        {
            get
            {
                return LocalIndex + 1;
            }
        }
        #endregion

        /// <summary>
        /// Initializes new instance of <see cref="Crystal"/>
        /// </summary>
        public Crystal(int groupIndex, CrystalGroupInfo groupInfo, CrystalPeaks peaks, int globalIndex, int localIndex, int startPixel)
        {
            GroupIndex = groupIndex;
            GroupInfo = groupInfo;
            this.Peaks = peaks;
            GlobalIndex = globalIndex;
            LocalIndex = localIndex;
            StartCrystalIndex = GlobalIndex - LocalIndex;
            StartPixel = startPixel;
        }

        /// <summary>
        /// Checks if <see cref="Crystal"/> is a neighbour of other <see cref="Crystal"/>;
        /// </summary>
        public bool IsNeighbours(Crystal other)
        {
            return Math.Abs(LocalIndex - other.LocalIndex) == 1;
        }

        /// <summary>
        /// Checks, if <see cref="Crystal"/> is first in its <see cref="CrystalGroup"/>
        /// </summary>
        public bool IsFirstInGroup()
        {
            return LocalIndex == 0;
        }

        /// <summary>
        /// Checks, if <see cref="Crystal"/> is last in its <see cref="CrystalGroup"/>
        /// </summary>
        public bool IsLastInGroup()
        {
            return LocalIndex == GroupInfo.CrystalsLength - 1;
        }

        /// <summary>
        /// Checks if <see cref="Crystal"/> data is from Colibri (true) or from Libra (false);
        /// </summary>
        public bool IsFromColibri()
        {
            if ((GroupInfo.MinBackwardLinearDispersion4Computing + GroupInfo.MaxBackwardLinearDispersion4Computing) / 2.0 < 0.000003)
                return false;
            return true;
        }
        private int _groupIndex;
        private CrystalGroupInfo _groupInfo;
        private CrystalPeaks _peaks;
        private int _startPixel;
        private int _globalIndex;
        private int _localIndex;
        private int _startCrystalIndex;
    }
}
