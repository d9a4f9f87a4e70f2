/*
 * Lets the user pick chemical elements through a dialog provided by MiddleMan and shows the picked
 * ones. CheckedAtomicNumbers is the source of the selection. Setting it rebuilds the element view
 * models, pushes the numbers into the periodic table view model, rebinds the list of picked
 * elements and raises change notifications. PeriodicViewModel is built lazily on first access and
 * filled from MiddleMan only if MiddleMan is already set, so MiddleMan should be assigned before
 * the selection is first set.
 */
namespace AutoWL.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Atom.PeriodicTable.ViewModels;
    using Atom.PeriodicTable.Models;
    using AtomNET;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Interaction logic for ElementsSelectorControl.xaml
    /// </summary>
    public partial class ElementsSelectorControl : UserControl, INotifyPropertyChanged
    {
        // 
        // Properties
        //

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(ElementsSelectorControl),
            new UIPropertyMetadata(false));
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }


        private MiddleMan _middleMan;
        /// <summary>
        /// The setter does not rebuild an existing PeriodicViewModel. A periodic table view model
        /// created while this was still null keeps no elements from a MiddleMan assigned later.
        /// </summary>
        public MiddleMan MiddleMan
        {
            get { return _middleMan; }
            set
            {
                _middleMan = value;
                OnPropertyChanged("MiddleMan");
            }
        }


        private ReadOnlyCollection<int> _checkedAtomicNumbers;
        public IEnumerable<int> CheckedAtomicNumbers
        {
            // When nothing has been set, each read returns a new empty collection, never null.
            get { return _checkedAtomicNumbers ?? new ReadOnlyCollection<int>(new int[0]); }
            set
            {
                IList<int> collection;
                // Input is normalised: null becomes an empty array. Any IList<int>, including an
                // int array, is wrapped without a copy, so later changes to that list show through
                // the read-only view.
                if (value == null)
                {
                    collection = new int[0];
                }
                else if (value is IList<int>)
                {
                    collection = (IList<int>)value;
                }
                else
                {
                    // Other sequences are copied once so they are not enumerated again.
                    collection = value.ToArray();
                }

                _checkedAtomicNumbers = new ReadOnlyCollection<int>(collection);
                // Reading PeriodicViewModel here may build it for the first time, which pulls
                // every element from MiddleMan.
                _checkedElements = new ReadOnlyCollection<ElementViewModel>(PeriodicViewModel.GetElementViewModels(_checkedAtomicNumbers));
                PeriodicViewModel.SetCheckedAtomicNumbers(_checkedAtomicNumbers);
                SelectedElementsItemsControl.ItemsSource = _checkedElements;

                OnPropertyChanged("CheckedAtomicNumbers");
                OnPropertyChanged("CheckedElements");
            }
        }


        private ReadOnlyCollection<ElementViewModel> _checkedElements;


        private PeriodicTableViewModel _periodicViewModel;
        public PeriodicTableViewModel PeriodicViewModel
        {
            get
            {
                // Lazy creation. The element list is set only once, at this point.
                if (_periodicViewModel == null)
                {
                    _periodicViewModel = new PeriodicTableViewModel();
                    if (_middleMan != null)
                    {
                        var tElementCollection = _middleMan.ELEM_GetAllElements();
                        var elements = new List<ElementModel>();
                        // Each TElement maps Number, ShortName and FullName onto the atomic
                        // number, symbol and full name of a new ElementModel.
                        foreach (TElement e in tElementCollection)
                        {
                            var element = new ElementModel()
                            {
                                AtomicNumber = e.Number,
                                Symbol = e.ShortName,
                                FullName = e.FullName
                            };
                            elements.Add(element);
                        }
                        _periodicViewModel.SetElements(elements);
                    }
                }
                return _periodicViewModel;
            }
        }

        // 
        // Ctor
        //

        public ElementsSelectorControl()
        {
            InitializeComponent();
        }

        // 
        // Events handling
        //

        private void ChooseElementsButton_Click(object sender, RoutedEventArgs e)
        {
            // Without MiddleMan the button does nothing.
            if (_middleMan != null)
            {
                // The current numbers are passed so the dialog opens with them preselected.
                int[] initialNumbers = this.CheckedAtomicNumbers?.ToArray();
                int[] selectedNumbers =  _middleMan.ELEM_ShowUserSelectElementsDialog(initialNumbers);
                // A null or empty result leaves the selection unchanged, so the dialog cannot
                // clear every element.
                if (selectedNumbers != null && selectedNumbers.Count() > 0)
                {
                    this.CheckedAtomicNumbers = selectedNumbers;
                }
            }
        }

        // 
        // INotifyPropertyChanged
        //

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
