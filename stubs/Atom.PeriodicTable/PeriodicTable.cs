// Stand-in for the in-house periodic table library that AutoWL's element selector uses (WPF,
// compile only here): the elements with a checked mark each, and a window that lists them as
// toggle buttons to check the elements of a standard sample.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Atom.PeriodicTable.ViewModels;

namespace Atom.PeriodicTable.ViewModels
{
    public class ElementViewModel : INotifyPropertyChanged
    {
        private bool _isChecked;

        public int AtomicNumber { get; private set; }
        public string Symbol { get; private set; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ElementViewModel(int atomicNumber, string symbol)
        {
            AtomicNumber = atomicNumber;
            Symbol = symbol;
        }

        public override string ToString()
        {
            return Symbol;
        }
    }

    public class PeriodicTableViewModel
    {
        private const string Symbols =
            "H He Li Be B C N O F Ne Na Mg Al Si P S Cl Ar K Ca Sc Ti V Cr Mn Fe Co Ni Cu Zn Ga Ge As Se Br Kr " +
            "Rb Sr Y Zr Nb Mo Tc Ru Rh Pd Ag Cd In Sn Sb Te I Xe Cs Ba La Ce Pr Nd Pm Sm Eu Gd Tb Dy Ho Er Tm Yb Lu " +
            "Hf Ta W Re Os Ir Pt Au Hg Tl Pb Bi Po At Rn Fr Ra Ac Th Pa U Np Pu Am Cm Bk Cf Es Fm Md No Lr";

        private static PeriodicTableViewModel _instance;
        private readonly ElementViewModel[] _elements;

        public static PeriodicTableViewModel Instance
        {
            get { return _instance ?? (_instance = CreateDefault()); }
        }

        public IList<ElementViewModel> Elements
        {
            get { return _elements; }
        }

        public PeriodicTableViewModel()
        {
            _elements = Symbols.Split(' ').Select((symbol, i) => new ElementViewModel(i + 1, symbol)).ToArray();
        }

        public static PeriodicTableViewModel CreateDefault()
        {
            return new PeriodicTableViewModel();
        }

        public ElementViewModel GetElementViewModel(int atomicNumber)
        {
            return _elements[atomicNumber - 1];
        }

        public IList<ElementViewModel> GetElementViewModels(IEnumerable<int> atomicNumbers)
        {
            return atomicNumbers.Select(GetElementViewModel).ToList();
        }

        public void SetCheckedAtomicNumbers(IEnumerable<int> atomicNumbers)
        {
            var numbers = new HashSet<int>(atomicNumbers);
            foreach (var element in _elements)
                element.IsChecked = numbers.Contains(element.AtomicNumber);
        }

        public IEnumerable<int> GetCheckedAtomicNumbers()
        {
            return _elements.Where(item => item.IsChecked).Select(item => item.AtomicNumber).ToArray();
        }
    }
}

namespace Atom.PeriodicTable.Views
{
    public class PeriodicTableWindow : Window
    {
        public static PeriodicTableWindow CreateDefault(PeriodicTableViewModel viewModel)
        {
            var panel = new WrapPanel { Width = 18 * 40 };
            foreach (var element in viewModel.Elements)
            {
                var button = new ToggleButton { Content = element.Symbol, Width = 36, Margin = new Thickness(2) };
                button.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsChecked") { Source = element });
                panel.Children.Add(button);
            }
            return new PeriodicTableWindow
            {
                Title = "Периодическая таблица",
                Content = panel,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                DataContext = viewModel,
            };
        }

        /// <summary>
        /// The selector shows the same window each time: closing hides it.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }
    }
}
