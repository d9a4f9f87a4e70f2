/*
 * A base borderless window that loads its own control template, exposes the state of its title-bar
 * buttons as dependency properties, and routes the minimize, maximize, restore, close, drag, menu,
 * theme, chrome and language commands to handlers. Order matters in the constructor: the template
 * is applied before its named parts are looked up, bindings come next, and then come listeners on
 * WindowStyle, WindowState and ResizeMode that throw for any style but None or any resize mode but
 * NoResize. Button enablement and visibility are recomputed from ChromeCanMinimize,
 * ChromeCanMaximize and the current state. A window-message hook sets the maximized size and
 * position to the nearest monitor's work area.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;

namespace Privaren.Windows
{
    public class ChromeWindow : Window
    {
        #region routed events

        /// <summary>
        /// Raised from the virtual OnSystemWorkAreaChanged with the old and new work area; derived
        /// classes override that method to react, and keep subscribers informed only if they call
        /// the base.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<Rect> SystemWorkAreaChanged;

        protected virtual void OnSystemWorkAreaChanged(RoutedPropertyChangedEventArgs<Rect> e)
        {
            if (SystemWorkAreaChanged != null)
            {
                SystemWorkAreaChanged(this, e);
            }
        }

        #endregion

        #region dependency properties

        /// <summary>
        /// Tied in SetBindings to the system work-area resource, so the change callback runs
        /// whenever the system work area changes; it holds Rect.Empty until that reference
        /// resolves.
        /// </summary>
        public static readonly DependencyProperty SystemWorkAreaProperty =
            DependencyProperty.Register("SystemWorkArea", typeof (Rect), typeof (ChromeWindow),
                new UIPropertyMetadata(Rect.Empty, OnSystemWorkAreaChanged));

        public Rect SystemWorkArea
        {
            get { return (Rect) GetValue(SystemWorkAreaProperty); }
            set { SetValue(SystemWorkAreaProperty, value); }
        }

        /// <summary>
        /// Repackages the property change as routed-style old and new values and hands it to the
        /// overridable instance method.
        /// </summary>
        private static void OnSystemWorkAreaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = (ChromeWindow) d;
            var oldWorkingArea = (Rect) e.OldValue;
            var newWorkingArea = (Rect) e.NewValue;
            window.OnSystemWorkAreaChanged(
                new RoutedPropertyChangedEventArgs<Rect>(oldWorkingArea, newWorkingArea));
        }

        /// <summary>
        /// These visibility properties have no metadata, so they start as Visible, the enum's
        /// default, until UpdateTitleBarButtons assigns them in the constructor.
        /// </summary>
        public static readonly DependencyProperty MinimizeButtonVisibilityProperty =
            DependencyProperty.Register("MinimizeButtonVisibility", typeof (Visibility), typeof (ChromeWindow));

        public Visibility MinimizeButtonVisibility
        {
            get { return (Visibility) GetValue(MinimizeButtonVisibilityProperty); }
            set { SetValue(MinimizeButtonVisibilityProperty, value); }
        }

        public static readonly DependencyProperty MaximizeButtonVisibilityProperty =
            DependencyProperty.Register("MaximizeButtonVisibility", typeof (Visibility), typeof (ChromeWindow));

        public Visibility MaximizeButtonVisibility
        {
            get { return (Visibility) GetValue(MaximizeButtonVisibilityProperty); }
            set { SetValue(MaximizeButtonVisibilityProperty, value); }
        }

        public static readonly DependencyProperty RestoreButtonVisibilityProperty =
            DependencyProperty.Register("RestoreButtonVisibility", typeof (Visibility), typeof (ChromeWindow));

        public Visibility RestoreButtonVisibility
        {
            get { return (Visibility) GetValue(RestoreButtonVisibilityProperty); }
            set { SetValue(RestoreButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// The three enablement flags default to false and gate the CanExecute handlers for their
        /// commands; UpdateTitleBarButtons is the only code here that writes them.
        /// </summary>
        public static readonly DependencyProperty IsMinimizingEnabledProperty =
            DependencyProperty.Register("IsMinimizingEnabled", typeof (bool), typeof (ChromeWindow));

        public bool IsMinimizingEnabled
        {
            get { return (bool) GetValue(IsMinimizingEnabledProperty); }
            set { SetValue(IsMinimizingEnabledProperty, value); }
        }

        public static readonly DependencyProperty IsMaximizingEnabledProperty =
            DependencyProperty.Register("IsMaximizingEnabled", typeof (bool), typeof (ChromeWindow));

        public bool IsMaximizingEnabled
        {
            get { return (bool) GetValue(IsMaximizingEnabledProperty); }
            set { SetValue(IsMaximizingEnabledProperty, value); }
        }

        public static readonly DependencyProperty IsRestoringEnabledProperty =
            DependencyProperty.Register("IsRestoringEnabled", typeof (bool), typeof (ChromeWindow));

        public bool IsRestoringEnabled
        {
            get { return (bool) GetValue(IsRestoringEnabledProperty); }
            set { SetValue(IsRestoringEnabledProperty, value); }
        }

        /// <summary>
        /// Changing either ChromeCan flag recomputes all button state through
        /// OnUpdateResizeBehaviour; both default to true.
        /// </summary>
        public static readonly DependencyProperty ChromeCanMinimizeProperty =
            DependencyProperty.Register("ChromeCanMinimize", typeof (bool), typeof (ChromeWindow),
                new UIPropertyMetadata(true, OnUpdateResizeBehaviour));

        public bool ChromeCanMinimize
        {
            get { return (bool) GetValue(ChromeCanMinimizeProperty); }
            set { SetValue(ChromeCanMinimizeProperty, value); }
        }

        public static readonly DependencyProperty ChromeCanMaximizeProperty =
            DependencyProperty.Register("ChromeCanMaximize", typeof (bool), typeof (ChromeWindow),
                new UIPropertyMetadata(true, OnUpdateResizeBehaviour));

        public bool ChromeCanMaximize
        {
            get { return (bool) GetValue(ChromeCanMaximizeProperty); }
            set { SetValue(ChromeCanMaximizeProperty, value); }
        }

        private static void OnUpdateResizeBehaviour(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var window = (ChromeWindow) d;
            window.OnUpdateResizeBehaviour();
        }

        /// <summary>
        /// Read only by CanDragMoveHandler, so setting it false disables the DragMove command; it
        /// defaults to true.
        /// </summary>
        public static readonly DependencyProperty IsMovingEnabledProperty =
            DependencyProperty.Register("IsMovingEnabled", typeof (bool), typeof (ChromeWindow),
                new UIPropertyMetadata(true));

        public bool IsMovingEnabled
        {
            get { return (bool) GetValue(IsMovingEnabledProperty); }
            set { SetValue(IsMovingEnabledProperty, value); }
        }

        /// <summary>
        /// Bound to CurrentChrome on Appl.Instance; the change callback copies the chrome's Style
        /// onto the template's ChromeContentControl.
        /// </summary>
        public static readonly DependencyProperty ChromeProperty =
            DependencyProperty.Register("Chrome", typeof (Chrome), typeof (ChromeWindow),
                new UIPropertyMetadata(null, OnChromeChanged));

        public Chrome Chrome
        {
            get { return (Chrome) GetValue(ChromeProperty); }
            set { SetValue(ChromeProperty, value); }
        }

        /// <summary>
        /// This relies on ChromeContentControl already being found; InitializeElements runs before
        /// SetBindings in the constructor, so the first binding update sees it set. A null chrome
        /// clears the style.
        /// </summary>
        private static void OnChromeChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var window = (ChromeWindow) d;
            var newChrome = (Chrome) e.NewValue;
            if (newChrome == null)
            {
                window.ChromeContentControl.Style = null;
            }
            else
            {
                window.ChromeContentControl.Style = newChrome.Style;
            }
        }

        /// <summary>
        /// Bound to MenuItems on ChromeWindowSettings.Instance; ShowMenuHandler binds each context
        /// menu's items to this property, not to the collection object, so replacing the collection
        /// updates open menus.
        /// </summary>
        public static readonly DependencyProperty MenuItemsProperty =
            DependencyProperty.Register("MenuItems", typeof (MenuItemCollection), typeof (ChromeWindow),
                new UIPropertyMetadata(null));

        public MenuItemCollection MenuItems
        {
            get { return (MenuItemCollection) GetValue(MenuItemsProperty); }
            set { SetValue(MenuItemsProperty, value); }
        }

        #endregion

        #region properties

        /// <summary>
        /// Named parts of the template, looked up once in InitializeElements; the private setters
        /// mean only this class assigns them, while subclasses such as the auto-fitted window
        /// reshape them.
        /// </summary>
        protected Grid RootGrid { get; private set; }
        protected Grid WindowGrid { get; private set; }
        protected ContentControl ChromeContentControl { get; private set; }

        #endregion

        #region constructor

        public ChromeWindow()
        {
            // The template must exist before SetBindings, because the Chrome binding can fire
            // OnChromeChanged, which writes to ChromeContentControl.
            InitializeElements();
            SetBindings();
            SubscribeToForeignDependencyPropertiesChanges();
            InitializeCommandBindings();

            // Each forced property is set and its handler is then called directly. WindowState is
            // already Normal by default, so assigning it raises no change, and the direct call
            // makes sure the button state is computed once.
            WindowStyle = WindowStyle.None;
            OnWindowStyleChanged();
            WindowState = WindowState.Normal;
            OnWindowStateChanged();
            ResizeMode = ResizeMode.NoResize;
            OnResizeModeChanged();
            OnUpdateResizeBehaviour();
        }

        #endregion
        
        #region private methods

        private void InitializeCommandBindings()
        {
            // Every handler marks its event handled. CanExecute is always true, except for drag,
            // minimize, maximize and restore, which follow IsMovingEnabled and the three
            // Is...Enabled flags.
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.SetTheme, SetThemeHandler, CanSetThemeHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.SetChrome, SetChromeHandler,
                CanSetChromeHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.SetLanguage, SetLanguageHandler,
                CanSetLanguageHandler));

            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.ShowMenu, ShowMenuHandler, CanShowMenuHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.DragMove, DragMoveHandler, CanDragMoveHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.Minimize, MinimizeHandler, CanMinimizeHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.Maximize, MaximizeHandler, CanMaximizeHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.Restore, RestoreHandler, CanRestoreHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.Close, CloseHandler, CanCloseHandler));
        }

        /// <summary>
        /// A null parameter clears the current theme and a Theme sets it; any other type throws
        /// ArgumentOutOfRangeException, so a wrongly typed command parameter fails at once. The
        /// chrome and language handlers below follow the same pattern.
        /// </summary>
        private void SetThemeHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter == null)
            {
                Appl.Instance.CurrentTheme = null;
            }
            else if (e.Parameter is Theme)
            {
                Appl.Instance.CurrentTheme = (Theme) e.Parameter;
            }
            else
            {
                throw new ArgumentOutOfRangeException("e.Parameter");
            }
            e.Handled = true;
        }

        private void CanSetThemeHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void SetChromeHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter == null)
            {
                Appl.Instance.CurrentChrome = null;
            }
            else if (e.Parameter is Chrome)
            {
                Appl.Instance.CurrentChrome = (Chrome) e.Parameter;
            }
            else
            {
                throw new ArgumentOutOfRangeException("e.Parameter");
            }
            e.Handled = true;
        }

        private void CanSetChromeHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void SetLanguageHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter == null)
            {
                Appl.Instance.CurrentLanguage = null;
            }
            else if (e.Parameter is Language)
            {
                Appl.Instance.CurrentLanguage = (Language) e.Parameter;
            }
            else
            {
                throw new ArgumentOutOfRangeException("e.Parameter");
            }
            e.Handled = true;
        }

        private void CanSetLanguageHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// The parameter must be the element that owns the menu, usually the title-bar button, or
        /// InvalidCastException is thrown. An element with no context menu gets a new one, which
        /// stays on it and is reused next time. The ItemsSource binding is set again on each call,
        /// replacing the previous one. The window, not the element, is the placement target.
        /// </summary>
        private void ShowMenuHandler(object sender, ExecutedRoutedEventArgs e)
        {
            object parameter = e.Parameter;
            if (!(parameter is FrameworkElement))
            {
                throw new InvalidCastException("Could not cast context parameter to FrameworkElement.");
            }

            var element = (FrameworkElement) parameter;
            ContextMenu contextMenu = element.ContextMenu;

            if (contextMenu == null)
            {
                contextMenu = new ContextMenu();
                element.ContextMenu = contextMenu;
            }

            contextMenu.SetBinding(ItemsControl.ItemsSourceProperty,
                new Binding {Source = this, Path = new PropertyPath(MenuItemsProperty)});
            contextMenu.PlacementTarget = this;
            contextMenu.IsOpen = true;
            e.Handled = true;
        }

        private void CanShowMenuHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void DragMoveHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Window.DragMove needs the left mouse button to be down, so this command is meant to
            // be sent from a mouse-down on the title bar; otherwise WPF throws
            // InvalidOperationException.
            DragMove();
            e.Handled = true;
        }

        private void CanDragMoveHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsMovingEnabled;
            e.Handled = true;
        }

        private void MinimizeHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Changing WindowState triggers the WindowState listener, which recomputes the
            // title-bar buttons.
            WindowState = WindowState.Minimized;
            e.Handled = true;
        }

        private void CanMinimizeHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsMinimizingEnabled;
            e.Handled = true;
        }

        private void MaximizeHandler(object sender, ExecutedRoutedEventArgs e)
        {
            WindowState = WindowState.Maximized;
            e.Handled = true;
        }

        private void CanMaximizeHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsMaximizingEnabled;
            e.Handled = true;
        }

        private void RestoreHandler(object sender, ExecutedRoutedEventArgs e)
        {
            WindowState = WindowState.Normal;
            e.Handled = true;
        }

        private void CanRestoreHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsRestoringEnabled;
            e.Handled = true;
        }

        private void CloseHandler(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
            e.Handled = true;
        }

        private void CanCloseHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// Attaches change listeners to Window's own WindowStyle, WindowState and ResizeMode for
        /// this instance, so every later assignment passes through the checks and the button update
        /// below.
        /// </summary>
        private void SubscribeToForeignDependencyPropertiesChanges()
        {
            windowStyleChangedHandler = (d, e) => OnWindowStyleChanged();
            windowStateChangedHandler = (d, e) => OnWindowStateChanged();
            resizeModeChangedHandler = (d, e) => OnResizeModeChanged();

            DependencyPropertyDescriptor
                .FromProperty(Window.WindowStyleProperty, typeof (Window))
                .AddValueChanged(this, windowStyleChangedHandler);

            DependencyPropertyDescriptor
                .FromProperty(Window.WindowStateProperty, typeof (Window))
                .AddValueChanged(this, windowStateChangedHandler);

            DependencyPropertyDescriptor
                .FromProperty(Window.ResizeModeProperty, typeof (Window))
                .AddValueChanged(this, resizeModeChangedHandler);
        }

        private EventHandler windowStyleChangedHandler;
        private EventHandler windowStateChangedHandler;
        private EventHandler resizeModeChangedHandler;

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            DependencyPropertyDescriptor
                .FromProperty(Window.WindowStyleProperty, typeof (Window))
                .RemoveValueChanged(this, windowStyleChangedHandler);

            DependencyPropertyDescriptor
                .FromProperty(Window.WindowStateProperty, typeof (Window))
                .RemoveValueChanged(this, windowStateChangedHandler);

            DependencyPropertyDescriptor
                .FromProperty(Window.ResizeModeProperty, typeof (Window))
                .RemoveValueChanged(this, resizeModeChangedHandler);
        }

        /// <summary>
        /// The listener runs after the new value has been stored, so the exception reports the
        /// forbidden assignment rather than preventing it.
        /// </summary>
        private void OnWindowStyleChanged()
        {
            if (WindowStyle != WindowStyle.None)
            {
                throw new InvalidOperationException(
                    "WindowStyle property for ChromeWindow only can be setted to None value.");
            }
        }

        /// <summary>
        /// The button state is recomputed first so that the new state's button is hidden. Focus is
        /// then reclaimed only when the window is visible, that is restored or maximized.
        /// </summary>
        private void OnWindowStateChanged()
        {
            UpdateTitleBarButtons();

            switch (WindowState)
            {
                case WindowState.Normal:
                case WindowState.Maximized:
                    {
                        Focus(); // to do not loose focus on state change
                        break;
                    }
                case WindowState.Minimized:
                    {
                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void OnResizeModeChanged()
        {
            if (ResizeMode != ResizeMode.NoResize)
            {
                throw new InvalidOperationException(
                    "ResizeMode property for ChromeWindow only can be setted to NoResize value.");
            }
        }

        private void OnUpdateResizeBehaviour()
        {
            UpdateTitleBarButtons();
        }

        /// <summary>
        /// The first pass picks enablement from the two ChromeCan flags. Both true enables all
        /// three buttons. If only one is true, the other actions are disabled, but every button
        /// stays visible. If neither is true, all buttons are collapsed. The second pass then
        /// removes the button for the current state.
        /// </summary>
        private void UpdateTitleBarButtons()
        {
            bool chromeCanMinimize = ChromeCanMinimize;
            bool chromeCanMaximize = ChromeCanMaximize;
            if (chromeCanMinimize && chromeCanMaximize)
            {
                IsMinimizingEnabled = true;
                IsMaximizingEnabled = true;
                IsRestoringEnabled = true;

                MinimizeButtonVisibility = Visibility.Visible;
                MaximizeButtonVisibility = Visibility.Visible;
                RestoreButtonVisibility = Visibility.Visible;
            }
            else if (chromeCanMinimize)
            {
                IsMinimizingEnabled = true;
                IsMaximizingEnabled = false;
                IsRestoringEnabled = false;

                MinimizeButtonVisibility = Visibility.Visible;
                MaximizeButtonVisibility = Visibility.Visible;
                RestoreButtonVisibility = Visibility.Visible;
            }
            else if (chromeCanMaximize)
            {
                IsMinimizingEnabled = false;
                IsMaximizingEnabled = true;
                IsRestoringEnabled = true;

                MinimizeButtonVisibility = Visibility.Visible;
                MaximizeButtonVisibility = Visibility.Visible;
                RestoreButtonVisibility = Visibility.Visible;
            }
            else
            {
                IsMinimizingEnabled = false;
                IsMaximizingEnabled = false;
                IsRestoringEnabled = false;

                MinimizeButtonVisibility = Visibility.Collapsed;
                MaximizeButtonVisibility = Visibility.Collapsed;
                RestoreButtonVisibility = Visibility.Collapsed;
            }

            // This runs after the flags, so the state always wins. Example: with ChromeCanMinimize
            // true, ChromeCanMaximize false and state Normal, minimize is enabled and visible,
            // maximize is visible but disabled, and restore is collapsed and disabled.
            switch (WindowState)
            {
                case WindowState.Minimized:
                    {
                        IsMinimizingEnabled = false;
                        MinimizeButtonVisibility = Visibility.Collapsed;
                        break;
                    }
                case WindowState.Maximized:
                    {
                        IsMaximizingEnabled = false;
                        MaximizeButtonVisibility = Visibility.Collapsed;
                        break;
                    }
                case WindowState.Normal:
                    {
                        IsRestoringEnabled = false;
                        RestoreButtonVisibility = Visibility.Collapsed;
                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void InitializeElements()
        {
            // The template comes from a XAML resource in this assembly's component path and is
            // applied at once, because Template.FindName only finds parts after ApplyTemplate has
            // built them. A part with a missing name gives null, and a part of the wrong type
            // throws on the cast.
            var uri = new Uri("/Privaren.Windows;component/Assets/ChromeWindowControlTemplate.xaml", UriKind.Relative);
            Template = (ControlTemplate) Application.LoadComponent(uri);
            ApplyTemplate();

            RootGrid = (Grid) Template.FindName("RootGrid", this);
            WindowGrid = (Grid) Template.FindName("WindowGrid", this);
            ChromeContentControl = (ContentControl) Template.FindName("ChromeContentControl", this);
        }

        private void SetBindings()
        {
            // A resource reference, unlike a one-time read, keeps SystemWorkArea following the
            // system value as it changes.
            SetResourceReference(SystemWorkAreaProperty, SystemParameters.WorkAreaKey);
            SetBinding(ChromeProperty, new Binding {Source = Appl.Instance, Path = new PropertyPath("CurrentChrome")});
            SetBinding(MenuItemsProperty,
                new Binding {Source = ChromeWindowSettings.Instance, Path = new PropertyPath("MenuItems")});
        }

        #region winapi structures to correctly maximize borderless window

        /// <summary>
        /// Declared as a class, so the instance itself is handed to GetMonitorInfo; cbSize is set
        /// from Marshal.SizeOf of this layout before the call, because the API uses it to tell
        /// which structure it receives.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,
            CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public class MONITORINFO
        {
            public int cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof (MONITORINFO));
            public RECT rcMonitor = new RECT();
            public RECT rcWork = new RECT();
            public int dwFlags;
        }

        /// <summary>
        /// Sequential layout keeps left, top, right and bottom in that order in memory, matching
        /// the native rectangle read through MONITORINFO.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct RECT
        {
            public static readonly RECT Empty = new RECT();

            public int left, top, right, bottom;

            public int Width
            {
                // Width takes the absolute difference, while Height is bottom minus top as it
                // stands; for example left 10, right 4 gives Width 6.
                get { return Math.Abs(right - left); }
            }

            public int Height
            {
                get { return bottom - top; }
            }

            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            public RECT(RECT rcSrc)
            {
                left = rcSrc.left;
                top = rcSrc.top;
                right = rcSrc.right;
                bottom = rcSrc.bottom;
            }

            public bool IsEmpty
            {
                // Zero or negative extent counts as empty; for example left 10 and right 10 gives
                // an empty rectangle.
                get { return left >= right || top >= bottom; }
            }

            public override string ToString()
            {
                if (this == Empty)
                {
                    return "RECT {Empty}";
                }
                return
                    "RECT { left : " + left + " / top : " + top + " / right : " + right +
                    " / bottom : " + bottom + " }";
            }

            public override bool Equals(object obj)
            {
                if (!(obj is RECT))
                {
                    return false;
                }
                return (this == (RECT) obj);
            }

            public override int GetHashCode()
            {
                // Summing the four field hashes gives equal rectangles equal hashes; different
                // rectangles with the same sum collide.
                return left.GetHashCode() + top.GetHashCode() + right.GetHashCode() + bottom.GetHashCode();
            }

            public static bool operator ==(RECT rect1, RECT rect2)
            {
                return (rect1.left == rect2.left && rect1.top == rect2.top && rect1.right == rect2.right &&
                        rect1.bottom == rect2.bottom);
            }

            public static bool operator !=(RECT rect1, RECT rect2)
            {
                return !(rect1 == rect2);
            }
        }

        public struct POINT
        {
            public int x;
            public int y;

            public POINT(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// C# structs are sequential by default, so this field order is the memory order read from
        /// and written back to lParam in WmGetMinMaxInfo.
        /// </summary>
        public struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        }

        #region winApi functions

        /// <summary>
        /// user32 imports used only by WmGetMinMaxInfo; the window handle for MonitorFromWindow is
        /// the one the hook receives.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32")]
        internal static extern bool GetMonitorInfo(IntPtr hMonitor, MONITORINFO lpmi);

        [System.Runtime.InteropServices.DllImport("user32")]
        internal static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);

        #endregion

        #endregion

        /// <summary>
        /// Centers using WindowGrid's size rather than the window's. Example: a work area at Left 0
        /// and 1920 wide with a grid 800 wide gives Left 560.
        /// </summary>
        protected void Center()
        {
            Rect workingArea = SystemWorkArea;

            Left = workingArea.Left + 0.5*(workingArea.Width - WindowGrid.ActualWidth);
            Top = workingArea.Top + 0.5*(workingArea.Height - WindowGrid.ActualHeight);
        }

        /// <summary>
        /// Moves the window back so it stays within the work area's Width and Height, measured from
        /// 0. The right and bottom edges are corrected first and the left and top edges last, so a
        /// window larger than the area ends at 0. Example: work area 1920 wide, window 400 wide at
        /// Left 1700; 2100 is over 1920, so Left becomes 1520.
        /// </summary>
        protected void FitToSystemWorkArea()
        {
            Rect workingArea = SystemWorkArea;

            if (Left + Width > workingArea.Width)
            {
                Left = workingArea.Width - Width;
            }

            if (Left < 0)
            {
                Left = 0;
            }

            if (Top + Height > workingArea.Height)
            {
                Top = workingArea.Height - Height;
            }

            if (Top < 0)
            {
                Top = 0;
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            // The native handle exists only from SourceInitialized onward, so the hook cannot be
            // installed in the constructor.
            base.OnSourceInitialized(e);
            var window = new WindowInteropHelper(this).Handle;
            HwndSource.FromHwnd(window).AddHook(WindowProc);
        }

        /// <summary>
        /// Static and stateless, so one procedure serves every window. Only the named message is
        /// marked handled; all others keep handled false, so WPF processes them normally and the
        /// returned zero is ignored.
        /// </summary>
        private static IntPtr WindowProc(
            IntPtr hwnd,
            int msg,
            IntPtr wParam,
            IntPtr lParam,
            ref bool handled)
        {
            switch (msg)
            {
                case 0x0024: /* WM_GETMINMAXINFO */
                {
                    WmGetMinMaxInfo(hwnd, lParam);
                    handled = true;
                    break;
                }
            }
            return (IntPtr) 0;
        }

        private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            // The struct is copied out of lParam, edited and written back with StructureToPtr,
            // because edits to the managed copy alone would not reach the system.
            var mmi = (MINMAXINFO) System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof (MINMAXINFO));

            // Adjust the maximized size and position to fit the work area of the correct monitor
            const int MONITOR_DEFAULTTONEAREST = 0x00000002;
            IntPtr monitor = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);

            // If no monitor is found, the unchanged struct is written back, and the system's
            // default maximized bounds stay in effect.
            if (monitor != IntPtr.Zero)
            {
                var monitorInfo = new MONITORINFO();
                GetMonitorInfo(monitor, monitorInfo);
                RECT workArea = monitorInfo.rcWork;
                RECT monitorRect = monitorInfo.rcMonitor;
                // The maximized position is relative to the monitor's top-left corner, hence the
                // work area minus the monitor rectangle. Example: monitor 0,0 to 1920,1080 and
                // work area 0,0 to 1920,1040 give position 0,0 and size 1920 by 1040.
                mmi.ptMaxPosition.x = Math.Abs(workArea.left - monitorRect.left);
                mmi.ptMaxPosition.y = Math.Abs(workArea.top - monitorRect.top);
                mmi.ptMaxSize.x = Math.Abs(workArea.right - workArea.left);
                mmi.ptMaxSize.y = Math.Abs(workArea.bottom - workArea.top);
            }

            System.Runtime.InteropServices.Marshal.StructureToPtr(mmi, lParam, true);
        }

        #endregion
    }
}
