/*
 * Holds the window menu's items in a single lazily created settings object that raises
 * PropertyChanged, so that window bindings to MenuItems pick up a replaced collection.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace Privaren.Windows
{
    public class ChromeWindowSettings : INotifyPropertyChanged
    {
        private static ChromeWindowSettings _instance;
        private MenuItemCollection _menuItems;



        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public static ChromeWindowSettings Instance
        {
            // Created on first access and returned from then on; nothing else assigns the
            // instance.
            get { return (_instance == null) ? (_instance = new ChromeWindowSettings()) : _instance; }
        }

        public MenuItemCollection MenuItems
        {
            get { return _menuItems; }
            set 
            {
                // Notifies only when a different collection reference is assigned; reassigning the
                // same collection raises no event.
                if (_menuItems != value)
                {
                    _menuItems = value;
                    NotifyPropertyChanged("MenuItems");
                }
            }
        }

        public MenuItemCollection CreateDefault()
        {
            // Reads a MenuItem array from the application resources; if the key is absent, the
            // cast yields null and reading Length throws.
            MenuItem[] menuItems = (MenuItem[])Appl.Instance.Resources["WindowMenuItemCollection"];
            // create
            MenuItem[] newArray = new MenuItem[menuItems.Length];
            // copy
            menuItems.CopyTo(newArray, 0);
            // return
            return new MenuItemCollection(newArray);
        }
    }
}
