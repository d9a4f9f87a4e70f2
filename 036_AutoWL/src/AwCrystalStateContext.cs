/*
 * A crystal's calibration state as the computing window shows it, and the collection of them for
 * all crystals (CalibrationResult.CrystalContextCollection, CalibrationContext.States). A crystal
 * counts as checked when its state is computed and checked (Success, or Already... kept from the
 * current WL), as valid when the computed solution is good; CheckedCrystalsLength follows every
 * change of a state or of its IsChecked.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Privaren.ViewModels;

namespace AutoWL
{
    public class AwCrystalStateContext : ViewModelBase
    {
        private AwCrystalState _state;

        /// <summary>
        /// The crystal as it is calibrated (its peaks filtered).
        /// </summary>
        public Crystal Crystal { get; private set; }

        /// <summary>
        /// The same crystal with all its peaks.
        /// </summary>
        public Crystal UnfilteredCrystal { get; private set; }

        public AwCrystalState State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        public AwCrystalStateContext(Crystal crystal, Crystal unfilteredCrystal)
        {
            Crystal = crystal;
            UnfilteredCrystal = unfilteredCrystal;
        }
    }

    public class AwCrystalStateContextCollection : ObservableCollection<AwCrystalStateContext>
    {
        private int _checkedCrystalsLength;

        public int CheckedCrystalsLength
        {
            get { return _checkedCrystalsLength; }
            private set
            {
                if (_checkedCrystalsLength != value)
                {
                    _checkedCrystalsLength = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("CheckedCrystalsLength"));
                }
            }
        }

        public bool IsChecked(int globalIndex)
        {
            ComputedAwCrystalState state = this[globalIndex].State as ComputedAwCrystalState;
            return state != null && state.IsChecked;
        }

        public bool IsValid(int globalIndex)
        {
            ComputedAwCrystalState state = this[globalIndex].State as ComputedAwCrystalState;
            return state != null && state.IsValid;
        }

        public bool IsAlreadyComputed(int globalIndex)
        {
            return this[globalIndex].State is AlreadyComputedAwCrystalState;
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (AwCrystalStateContext item in e.NewItems)
                {
                    item.PropertyChanged += Context_PropertyChanged;
                    Watch(item.State);
                }
            }
            base.OnCollectionChanged(e);
            CountChecked();
        }

        private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Watch(((AwCrystalStateContext)sender).State);
            CountChecked();
        }

        private void Watch(AwCrystalState state)
        {
            if (state != null)
            {
                state.PropertyChanged -= State_PropertyChanged;
                state.PropertyChanged += State_PropertyChanged;
            }
        }

        private void State_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked")
            {
                CountChecked();
            }
        }

        private void CountChecked()
        {
            CheckedCrystalsLength = Enumerable.Range(0, Count).Count(IsChecked);
        }
    }
}
