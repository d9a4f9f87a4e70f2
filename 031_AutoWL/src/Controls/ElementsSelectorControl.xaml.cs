/*
 * Shows the checked chemical elements as a wrapping list. A click on the list or the button opens
 * a periodic table window as a dialog, and when it closes the checked atomic numbers are read back
 * from the shared view model. Setting CheckedAtomicNumbers keeps the view model's checks, the
 * displayed elements and the PropertyChanged notifications in step.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using Atom.PeriodicTable.ViewModels;
using Atom.PeriodicTable.Views;

namespace AutoWL.Controls
{
	/// <summary>
	/// Interaction logic for ElementsSelectorControl.xaml
	/// </summary>
	public partial class ElementsSelectorControl : System.Windows.Controls.UserControl, System.ComponentModel.INotifyPropertyChanged
	{
		public static readonly DependencyProperty IsReadOnlyProperty =
			DependencyProperty.Register(
				"IsReadOnly",
				typeof(bool),
				typeof(ElementsSelectorControl),
				new UIPropertyMetadata(false));
		
		public bool IsReadOnly
		{
			get { return (bool) GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}
		
		private ReadOnlyCollection<int> _checkedAtomicNumbers;
		private ReadOnlyCollection<ElementViewModel> _checkedElements;
		private PeriodicTableViewModel _periodicViewModel;
		private PeriodicTableWindow _periodicWindow;
		
		public IEnumerable<int> CheckedAtomicNumbers
		{
			get
			{
				// Returns an empty collection until the setter has run, so callers never get null.
				return _checkedAtomicNumbers ?? new ReadOnlyCollection<int>(new int[] {});
			}
			
			set
			{
				// A null value becomes an empty list. An IList<int> is wrapped without copying, so
				// later changes to it show through. Any other sequence is copied into an array.
				IList<int> numbers = null;
				
				if (value == null)
				{
					numbers = new int[] {};
				}
				else if (value is IList<int>)
				{
					numbers = (IList<int>) value;
				}
				else
				{
					numbers = value.ToArray();
				}
				
				_checkedAtomicNumbers = new ReadOnlyCollection<int>(numbers);
				
				_checkedElements = new ReadOnlyCollection<ElementViewModel>(
					PeriodicViewModel.GetElementViewModels(_checkedAtomicNumbers));
				// Pushing the numbers back keeps the periodic table's checks matching this
				// control, so the next dialog opens with them checked.
				PeriodicViewModel.SetCheckedAtomicNumbers(_checkedAtomicNumbers);
				
				SelectedElementsItemsControl.ItemsSource = _checkedElements;
				
				OnPropertyChanged("CheckedAtomicNumbers");
				OnPropertyChanged("CheckedElements");
			}
		}
		
		public IEnumerable<ElementViewModel> CheckedElements
		{
			get { return _checkedElements; }
		}
		
		public PeriodicTableViewModel PeriodicViewModel
		{
			get
			{
				if (_periodicViewModel == null)
					_periodicViewModel = PeriodicTableViewModel.CreateDefault();
				return _periodicViewModel;
			}
		}
		
		private PeriodicTableWindow PeriodicWindow
		{
			get
			{
				// Created once and reused; ChooseElementsButton_Click resets its owner before
				// every showing.
				if (_periodicWindow == null)
					_periodicWindow = PeriodicTableWindow.CreateDefault(PeriodicViewModel);
				return _periodicWindow;
			}
		}
		
		public ElementsSelectorControl()
		{
			InitializeComponent();
		}
		
		private void ChooseElementsButton_Click(object sender, RoutedEventArgs e)
		{
			PeriodicWindow.Owner = Window.GetWindow(this);
			PeriodicWindow.ShowDialog();
			
			// ShowDialog blocks until the table closes, and only then is the result read. This
			// setter runs even when nothing changed, which rebuilds the displayed list.
			CheckedAtomicNumbers = PeriodicViewModel.GetCheckedAtomicNumbers();
		}
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
}
