// Stand-in for the in-house Privaren library (WPF, compile only here): the application services
// Privaren.Windows and AutoWL use: the current theme, chrome and language, the application
// resources, and keeping the thread culture while a window of the tool is open.
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Privaren.Windows
{
    public class Appl : INotifyPropertyChanged
    {
        private static readonly Appl _instance = new Appl();
        private CultureInfo _backupCulture;
        private Theme _currentTheme;
        private Chrome _currentChrome;
        private Language _currentLanguage;

        public static Appl Instance
        {
            get { return _instance; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public ResourceDictionary Resources
        {
            get { return Application.Current != null ? Application.Current.Resources : new ResourceDictionary(); }
        }

        public Theme CurrentTheme
        {
            get { return _currentTheme; }
            set { _currentTheme = value; OnPropertyChanged("CurrentTheme"); }
        }

        public Chrome CurrentChrome
        {
            get { return _currentChrome; }
            set { _currentChrome = value; OnPropertyChanged("CurrentChrome"); }
        }

        public Language CurrentLanguage
        {
            get { return _currentLanguage; }
            set { _currentLanguage = value; OnPropertyChanged("CurrentLanguage"); }
        }

        /// <summary>
        /// Keeps the host's thread culture and sets the current language's one.
        /// </summary>
        public void RestoreCurrentCulture()
        {
            _backupCulture = Thread.CurrentThread.CurrentUICulture;
            if (_currentLanguage != null && _currentLanguage.Culture != null)
            {
                Thread.CurrentThread.CurrentUICulture = _currentLanguage.Culture;
            }
        }

        /// <summary>
        /// Gives the host's thread culture back.
        /// </summary>
        public void RestoreBackupCulture()
        {
            if (_backupCulture != null)
            {
                Thread.CurrentThread.CurrentUICulture = _backupCulture;
            }
        }
    }

    public class Theme
    {
        public string Name { get; set; }
    }

    public class Chrome
    {
        public string Name { get; set; }
        public Style Style { get; set; }
    }

    public class Language
    {
        public string Name { get; set; }
        public CultureInfo Culture { get; set; }
    }

    public class MenuItemCollection : System.Collections.ObjectModel.ObservableCollection<MenuItem>
    {
        public MenuItemCollection(MenuItem[] items)
            : base(items)
        {
        }
    }
}
