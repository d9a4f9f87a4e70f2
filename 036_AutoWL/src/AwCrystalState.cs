/*
 * The base for every calculation state a crystal can be in. It is a view model that holds the
 * crystal's state context and raises a Context change notification only when a different reference
 * is assigned.
 */
using Privaren.ViewModels;

namespace AutoWL
{
    /// <summary>
    /// Состояние кристалла при вычислении кросскорреляции.
    /// </summary>
    public abstract class AwCrystalState : ViewModelBase
    {
        /// <summary>
        /// Контекст вычисления кристала.
        /// </summary>
        private AwCrystalStateContext _context;
        public AwCrystalStateContext Context
        {
            get
            {
                return _context;
            }
            set
            {
                if (_context != value)
                {
                    _context = value;
                    OnPropertyChanged("Context");
                }
            }
        }

        public AwCrystalState(AwCrystalStateContext context)
        {
            Context = context;
        }
    }
}
