/*
 * A borderless WPF window that draws its own chrome. It loads a control template, binds its chrome
 * style to Appl.Instance.CurrentChrome and its menu to ChromeWindowSettings.Instance.MenuItems,
 * and handles the ChromeWindowCommands routed commands. Changes to WindowState, ChromeCanMinimize
 * or ChromeCanMaximize recompute the enabled and visible flags of the minimize, maximize and
 * restore buttons, which the CanExecute handlers then read. A window hook answers WM_GETMINMAXINFO
 * so that maximizing fills the nearest monitor's work area instead of the whole monitor. The
 * constructor must build the template parts before setting bindings, because the Chrome change
 * callback writes to ChromeContentControl.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;

namespace Privaren.Windows
{
    public class ChromeWindow : Window
    {
        //===========================================================
        // Dlls
        //
        [DllImport("user32")]
        internal static extern bool GetMonitorInfo(IntPtr hMonitor, MONITORINFO lpmi);
        /// <summary>
        /// The two native calls are used only by WmGetMinMaxInfo to find the monitor under the
        /// window and read its full and work-area rectangles.
        /// </summary>
        [DllImport("user32")]
        internal static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);

        //===========================================================
        // Structures
        //
        [StructLayout(LayoutKind.Sequential)]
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
        /// Declared as a class rather than a struct, so it is passed by reference and
        /// GetMonitorInfo can fill the caller's instance in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MONITORINFO
        {
            /// <summary>
            /// The size field must hold the marshalled size of the structure before the native
            /// call, so it is preset at construction.
            /// </summary>
            public int cbSize = Marshal.SizeOf(typeof(MONITORINFO));
            public RECT rcMonitor;
            public RECT rcWork;
            public int dwFlags;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            public static readonly RECT Empty = new RECT();
            public int Width { get { return Math.Abs(right - left); } }
            public int Height { get { return bottom - top; } }

            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            public RECT(RECT rcSrc)
            {
                this.left = rcSrc.left;
                this.top = rcSrc.top;
                this.right = rcSrc.right;
                this.bottom = rcSrc.bottom;
            }

            public bool IsEmpty
            {
                get
                {
                    // A rectangle with zero or negative width or height counts as empty, e.g. left
                    // 10 and right 10 gives IsEmpty true.
                    return left >= right || top >= bottom;
                }
            }

            public override string ToString()
            {
                if (this == RECT.Empty)
                {
                    return "RECT {Empty}";
                }
                return "RECT { left : " + left + " / top : " + top + " / right : " + right + " / bottom : " + bottom + " }";
            }

            public override bool Equals(object obj)
            {
                if (!(obj is RECT))
                {
                    return false;
                }
                return (this == (RECT)obj);
            }

            public override int GetHashCode()
            {
                // Summing the field hashes keeps equal rectangles, as defined by ==, on equal hash
                // codes.
                return left.GetHashCode() + top.GetHashCode() + right.GetHashCode() + bottom.GetHashCode();
            }

            public static bool operator ==(RECT rect1, RECT rect2)
            {
                return (rect1.left == rect2.left && rect1.top == rect2.top && rect1.right == rect2.right && rect1.bottom == rect2.bottom);
            }

            public static bool operator !=(RECT rect1, RECT rect2)
            {
                return !(rect1 == rect2);
            }
        }
        /// <summary>
        /// Field order must match the native layout because WmGetMinMaxInfo reads and writes this
        /// structure directly through the message's lParam pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        };

        //===========================================================
        // SystemWorkArea 
        //
        public event RoutedPropertyChangedEventHandler<Rect> SystemWorkAreaChanged;
        /// <summary>
        /// Copying the event to a local first means a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnSystemWorkAreaChanged(RoutedPropertyChangedEventArgs<Rect> e)
        {
            RoutedPropertyChangedEventHandler<Rect> handler = SystemWorkAreaChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public Rect SystemWorkArea
        {
            get { return (Rect)GetValue(SystemWorkAreaProperty); }
            set { SetValue(SystemWorkAreaProperty, value); }
        }

        /// <summary>
        /// SetBindings attaches this property to the system work-area resource, so it follows
        /// changes to the work area, and every change is relayed to SystemWorkAreaChanged through
        /// the static callback below.
        /// </summary>
        public static readonly DependencyProperty SystemWorkAreaProperty =
            DependencyProperty.Register("SystemWorkArea",
                typeof(Rect),
                typeof(ChromeWindow),
                new UIPropertyMetadata(Rect.Empty, OnSystemWorkAreaChanged));

        private static void OnSystemWorkAreaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ChromeWindow window = (ChromeWindow)d;
            Rect oldValue = (Rect)e.OldValue;
            Rect newValue = (Rect)e.NewValue;
            window.OnSystemWorkAreaChanged(new RoutedPropertyChangedEventArgs<Rect>(oldValue, newValue));
        }

        //===========================================================
        public Visibility MinimizeButtonVisibility
        {
            get { return (Visibility)GetValue(MinimizeButtonVisibilityProperty); }
            set { SetValue(MinimizeButtonVisibilityProperty, value); }
        }
        /// <summary>
        /// With no metadata these visibilities start at Visible, the enum's zero value, but
        /// UpdateTitleBarButtons overwrites them in the constructor.
        /// </summary>
        public static readonly DependencyProperty MinimizeButtonVisibilityProperty =
            DependencyProperty.Register("MinimizeButtonVisibility", 
                typeof(Visibility), 
                typeof(ChromeWindow));

        //===========================================================
        public Visibility MaximizeButtonVisibility
        {
            get { return (Visibility)GetValue(MaximizeButtonVisibilityProperty); }
            set { SetValue(MaximizeButtonVisibilityProperty, value); }
        }

        public static readonly DependencyProperty MaximizeButtonVisibilityProperty =
            DependencyProperty.Register("MaximizeButtonVisibility", 
                typeof(Visibility), 
                typeof(ChromeWindow));

        //===========================================================
        public Visibility RestoreButtonVisibility
        {
            get { return (Visibility)GetValue(RestoreButtonVisibilityProperty); }
            set { SetValue(RestoreButtonVisibilityProperty, value); }
        }

        public static readonly DependencyProperty RestoreButtonVisibilityProperty =
            DependencyProperty.Register("RestoreButtonVisibility", 
                typeof(Visibility), 
                typeof(ChromeWindow));

        //===========================================================
        public bool IsMinimizingEnabled
        {
            get { return (bool)GetValue(IsMinimizingEnabledProperty); }
            set { SetValue(IsMinimizingEnabledProperty, value); }
        }
        /// <summary>
        /// These flags start false and are set only by UpdateTitleBarButtons; the Minimize,
        /// Maximize and Restore CanExecute handlers return them directly.
        /// </summary>
        public static readonly DependencyProperty IsMinimizingEnabledProperty =
            DependencyProperty.Register("IsMinimizingEnabled",
                typeof(bool),
                typeof(ChromeWindow));

        //===========================================================
        public bool IsMaximizingEnabled
        {
            get { return (bool)GetValue(IsMaximizingEnabledProperty); }
            set { SetValue(IsMaximizingEnabledProperty, value); }
        }
        public static readonly DependencyProperty IsMaximizingEnabledProperty =
            DependencyProperty.Register("IsMaximizingEnabled",
                typeof(bool),
                typeof(ChromeWindow));

        //===========================================================
        public bool IsRestoringEnabled
        {
            get { return (bool)GetValue(IsRestoringEnabledProperty); }
            set { SetValue(IsRestoringEnabledProperty, value); }
        }
        public static readonly DependencyProperty IsRestoringEnabledProperty =
            DependencyProperty.Register("IsRestoringEnabled",
                typeof(bool),
                typeof(ChromeWindow));

        //===========================================================
        public bool ChromeCanMinimize
        {
            get { return (bool)GetValue(ChromeCanMinimizeProperty); }
            set { SetValue(ChromeCanMinimizeProperty, value); }
        }
        /// <summary>
        /// Both capability flags default to true, and a change to either one reruns
        /// UpdateTitleBarButtons through OnUpdateResizeBehaviour.
        /// </summary>
        public static readonly DependencyProperty ChromeCanMinimizeProperty =
           DependencyProperty.Register("ChromeCanMinimize",
               typeof(bool),
               typeof(ChromeWindow),
               new UIPropertyMetadata(true, OnUpdateResizeBehaviour));

        //===========================================================
        public bool ChromeCanMaximize
        {
            get { return (bool)GetValue(ChromeCanMaximizeProperty); }
            set { SetValue(ChromeCanMaximizeProperty, value); }
        }
        public static readonly DependencyProperty ChromeCanMaximizeProperty =
           DependencyProperty.Register("ChromeCanMaximize",
               typeof(bool),
               typeof(ChromeWindow),
               new UIPropertyMetadata(true, OnUpdateResizeBehaviour));

        private static void OnUpdateResizeBehaviour(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ChromeWindow window = (ChromeWindow)d;
            window.OnUpdateResizeBehaviour();
        }

        //===========================================================
        public bool IsMovingEnabled
        {
            get { return (bool)GetValue(IsMovingEnabledProperty); }
            set { SetValue(IsMovingEnabledProperty, value); }
        }
        /// <summary>
        /// Read by CanDragMoveHandler; setting it false disables the DragMove command without
        /// touching any button flags.
        /// </summary>
        public static readonly DependencyProperty IsMovingEnabledProperty =
           DependencyProperty.Register("IsMovingEnabled",
               typeof(bool),
               typeof(ChromeWindow),
               new UIPropertyMetadata(true));

        //===========================================================
        public Chrome Chrome
        {
            get { return (Chrome)GetValue(ChromeProperty); }
            set { SetValue(ChromeProperty, value); }
        }

        public static readonly DependencyProperty ChromeProperty =
            DependencyProperty.Register("Chrome",
                typeof(Chrome),
                typeof(ChromeWindow),
                new UIPropertyMetadata(null, OnChromeChanged));

        /// <summary>
        /// The Chrome object contributes only its Style, which is copied onto the template's
        /// ChromeContentControl; a null Chrome clears that style. Because SetBindings can fire this
        /// during construction, ChromeContentControl must already have been looked up.
        /// </summary>
        private static void OnChromeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ChromeWindow window = (ChromeWindow)d;
            Chrome newItem = (Chrome)e.NewValue;

            if (newItem == null)
            {
                window.ChromeContentControl.Style = null;
            }
            else
            {
                window.ChromeContentControl.Style = newItem.Style;
            }

        }

        //===========================================================
        public MenuItemCollection MenuItems
        {
            get { return (MenuItemCollection)GetValue(MenuItemsProperty); }
            set { SetValue(MenuItemsProperty, value); }
        }

        /// <summary>
        /// Bound in SetBindings to the settings singleton, and ShowMenuHandler binds each context
        /// menu's items to this property, so replacing the settings collection changes what the
        /// menu shows.
        /// </summary>
        public static readonly DependencyProperty MenuItemsProperty =
            DependencyProperty.Register("MenuItems",
                typeof(MenuItemCollection),
                typeof(ChromeWindow), 
                new UIPropertyMetadata(null));

        //===========================================================
        protected Grid RootGrid { get; private set; }
        /// <summary>
        /// Center reads this grid's actual size, so it holds meaningful values only after layout
        /// has run.
        /// </summary>
        protected Grid WindowGrid { get; private set; }
        protected ContentControl ChromeContentControl { get; private set; }

        //===========================================================
        public ChromeWindow()
        {
            // Order matters: the template parts must exist before SetBindings, because the Chrome
            // binding can immediately invoke OnChromeChanged, which uses ChromeContentControl.
            InitializeElements();
            SetBindings();
            // Subscribing before the three assignments below lets each assignment that actually
            // changes a value run its check through the change notification.
            SubscribeToForeignDependencyPropertiesChanges();

            InitializeCommandBindings();

            WindowStyle = WindowStyle.None;
            // The explicit calls also run each check when an assignment leaves the value unchanged
            // and raises no notification, e.g. WindowState is already Normal by default.
            OnWindowStyleChanged();

            WindowState = WindowState.Normal;
            OnWindowStateChanged();

            ResizeMode = ResizeMode.NoResize;
            OnResizeModeChanged();

            // With both capability flags at their default true and the state Normal, this leaves
            // minimize and maximize enabled and visible, and restore disabled and collapsed.
            OnUpdateResizeBehaviour();
        }

        /// <summary>
        /// Each command gets an execute handler and a CanExecute handler; every handler marks the
        /// event Handled, so routing stops at this window.
        /// </summary>
        private void InitializeCommandBindings()
        {
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.SetTheme, SetThemeHandler, CanSetThemeHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.SetChrome, SetChromeHandler, CanSetChromeHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.SetLanguage, SetLanguageHandler, CanSetLanguageHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.ShowMenu, ShowMenuHandler, CanShowMenuHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.DragMove, DragMoveHandler, CanDragMoveHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.Minimize, MinimizeHandler, CanMinimizeHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.Maximize, MaximizeHandler, CanMaximizeHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.Restore, RestoreHandler, CanRestoreHandler));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.Close, CloseHandler, CanCloseHandler));
        }

        /// <summary>
        /// A null parameter clears the current theme; any value that is not a Theme throws
        /// ArgumentOutOfRangeException before Handled is set.
        /// </summary>
        private void SetThemeHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter == null)
            {
                Appl.Instance.CurrentTheme = null;
            }
            else if (e.Parameter is Theme)
            {
                Appl.Instance.CurrentTheme = (Theme)e.Parameter;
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

        /// <summary>
        /// Setting CurrentChrome on Appl.Instance reaches this window through the binding made in
        /// SetBindings, which then runs OnChromeChanged and swaps the chrome style.
        /// </summary>
        private void SetChromeHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter == null)
            {
                Appl.Instance.CurrentChrome = null;
            }
            else if (e.Parameter is Chrome)
            {
                Appl.Instance.CurrentChrome = (Chrome)e.Parameter;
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

        /// <summary>
        /// Same pattern as the theme and chrome handlers: null clears the language, a Language is
        /// stored, and any other type throws.
        /// </summary>
        private void SetLanguageHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter == null)
            {
                Appl.Instance.CurrentLanguage = null;
            }
            else if (e.Parameter is Language)
            {
                Appl.Instance.CurrentLanguage = (Language)e.Parameter;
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
        /// The parameter must be the element that hosts the menu, typically passed as the command
        /// parameter; anything other than a FrameworkElement throws InvalidCastException.
        /// </summary>
        private void ShowMenuHandler(object sender, ExecutedRoutedEventArgs e)
        {
            object parameter = e.Parameter;

            if (!(parameter is FrameworkElement))
            {
                throw new InvalidCastException("Could not cast context parameter to FrameworkElement.");
            }

            FrameworkElement placementTarget = (FrameworkElement)parameter;

            // An existing context menu on the target is reused; otherwise one is created and
            // attached, so later calls find it.
            ContextMenu menu = placementTarget.ContextMenu;
            if (menu == null)
            {
                menu = new ContextMenu();
                placementTarget.ContextMenu = menu;
            }

            // Rebinding on every call points the menu's items at this window's MenuItems, even
            // when the menu was created elsewhere.
            menu.SetBinding(ContextMenu.ItemsSourceProperty, new Binding { Source = this, Path = new PropertyPath(MenuItemsProperty) });

            // The menu is positioned relative to the window, not the element passed in as the
            // parameter.
            menu.PlacementTarget = this;
            menu.IsOpen = true;
            e.Handled = true;
        }

        private void CanShowMenuHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void DragMoveHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Window.DragMove works only while the left mouse button is held, so this command is
            // meant to be raised from a mouse-down on the title area.
            DragMove();
            e.Handled = true;
        }

        private void CanDragMoveHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsMovingEnabled;
            e.Handled = true;
        }

        /// <summary>
        /// Assigning WindowState fires the change notification registered in
        /// SubscribeToForeignDependencyPropertiesChanges, which recomputes the button flags for the
        /// new state.
        /// </summary>
        private void MinimizeHandler(object sender, ExecutedRoutedEventArgs e)
        {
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
        /// The delegates are kept in fields so that OnClosed can remove exactly the instances that
        /// were added; the property descriptors keep a reference to this window until they are
        /// removed.
        /// </summary>
        private EventHandler windowStyleValueChangedHandler;
        private EventHandler windowStateValueChangedHandler;
        private EventHandler resizeModeValueChangedHandler;

        /// <summary>
        /// WindowStyle, WindowState and ResizeMode belong to Window, so their changes are observed
        /// through property descriptors rather than through callbacks in this class's metadata.
        /// </summary>
        private void SubscribeToForeignDependencyPropertiesChanges()
        {
            windowStyleValueChangedHandler = delegate(object d, EventArgs e) { OnWindowStyleChanged(); };
            windowStateValueChangedHandler = delegate(object d, EventArgs e) { OnWindowStateChanged(); };
            resizeModeValueChangedHandler = delegate(object d, EventArgs e) { OnResizeModeChanged(); };

            DependencyPropertyDescriptor
                .FromProperty(WindowStyleProperty, typeof(Window))
                .AddValueChanged(this, windowStyleValueChangedHandler);

            DependencyPropertyDescriptor
                .FromProperty(WindowStateProperty, typeof(Window))
                .AddValueChanged(this, windowStateValueChangedHandler);

            DependencyPropertyDescriptor
                .FromProperty(ResizeModeProperty, typeof(Window))
                .AddValueChanged(this, resizeModeValueChangedHandler);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Removing the three handlers on close releases the descriptor references taken in
            // SubscribeToForeignDependencyPropertiesChanges.
            base.OnClosed(e);

            DependencyPropertyDescriptor
                .FromProperty(WindowStyleProperty, typeof(Window))
                .RemoveValueChanged(this, windowStyleValueChangedHandler);

            DependencyPropertyDescriptor
                .FromProperty(WindowStateProperty, typeof(Window))
                .RemoveValueChanged(this, windowStateValueChangedHandler);

            DependencyPropertyDescriptor
                .FromProperty(ResizeModeProperty, typeof(Window))
                .RemoveValueChanged(this, resizeModeValueChangedHandler);
        }

        /// <summary>
        /// The check runs after the change has happened, so setting any style other than None makes
        /// the setter's caller see an InvalidOperationException.
        /// </summary>
        private void OnWindowStyleChanged()
        {
            if (WindowStyle != WindowStyle.None)
            {
                throw new InvalidOperationException("WindowStyle property for ChromeWindow only can be setted to None value.");
            }
        }

        /// <summary>
        /// Requests keyboard focus when the window becomes normal or maximized, but not when it is
        /// minimized.
        /// </summary>
        private void OnWindowStateChanged()
        {
            UpdateTitleBarButtons();

            switch (WindowState)
            {
                case WindowState.Normal:
                case WindowState.Maximized:
                    Focus();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Like the style check, any ResizeMode other than NoResize throws from the change
        /// notification; this fits the borderless window, whose maximize size comes from
        /// WmGetMinMaxInfo.
        /// </summary>
        private void OnResizeModeChanged()
        {
            if (ResizeMode != ResizeMode.NoResize)
            {
                throw new InvalidOperationException("ResizeMode property for ChromeWindow only can be setted to NoResize value.");
            }
        }

        private void OnUpdateResizeBehaviour()
        {
            UpdateTitleBarButtons();
        }

        /// <summary>
        /// Works in two passes: the first sets the flags from ChromeCanMinimize and
        /// ChromeCanMaximize, and the second disables and collapses the button for the current
        /// state. Example: both capabilities true and the state Maximized leaves minimize and
        /// restore enabled and visible, and maximize disabled and collapsed.
        /// </summary>
        private void UpdateTitleBarButtons()
        {
            bool canMinimize = ChromeCanMinimize;
            bool canMaximize = ChromeCanMaximize;

            if (canMinimize && canMaximize)
            {
                IsMinimizingEnabled = true;
                IsMaximizingEnabled = true;
                IsRestoringEnabled = true;

                MinimizeButtonVisibility = Visibility.Visible;
                MaximizeButtonVisibility = Visibility.Visible;
                RestoreButtonVisibility = Visibility.Visible;
            }
            else if (canMinimize && !canMaximize)
            {
                IsMinimizingEnabled = true;
                IsMaximizingEnabled = false;
                IsRestoringEnabled = false;

                MinimizeButtonVisibility = Visibility.Visible;
                MaximizeButtonVisibility = Visibility.Visible;
                RestoreButtonVisibility = Visibility.Visible;
            }
            else if (!canMinimize && canMaximize)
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

            // This pass can only disable or hide a button, never re-enable one that the first pass
            // turned off.
            switch (WindowState)
            {
                case WindowState.Minimized:
                    IsMinimizingEnabled = false;
                    MinimizeButtonVisibility = Visibility.Collapsed;
                    break;

                case WindowState.Maximized:
                    IsMaximizingEnabled = false;
                    MaximizeButtonVisibility = Visibility.Collapsed;
                    break;

                case WindowState.Normal:
                    IsRestoringEnabled = false;
                    RestoreButtonVisibility = Visibility.Collapsed;
                    break;

                default:
                    break;
            }

        }


        //===========================================================
        private void InitializeElements()
        {
            // The template is loaded from the assembly's resources and applied at once, so
            // FindName can resolve the named parts; a name missing from the template leaves the
            // matching property null.
            Uri controlTemplateLocation = new Uri(@"/Privaren.Windows;component/Assets/ChromeWindowControlTemplate.xaml", UriKind.Relative);
            Template = (ControlTemplate)Application.LoadComponent(controlTemplateLocation);
            ApplyTemplate();

            RootGrid = (Grid)Template.FindName("RootGrid", this);
            WindowGrid = (Grid)Template.FindName("WindowGrid", this);
            ChromeContentControl = (ContentControl)Template.FindName("ChromeContentControl", this);
        }

        private void SetBindings()
        {
            // A resource reference rather than a one-time read keeps SystemWorkArea tracking the
            // system work area as it changes.
            SetResourceReference(SystemWorkAreaProperty, SystemParameters.WorkAreaKey);

            {
                // Binds this window's Chrome to the application's current chrome, so
                // SetChromeHandler restyles the window through this binding.
                Binding binding = new Binding { Source = Appl.Instance, Path = new PropertyPath("CurrentChrome") };
                SetBinding(ChromeProperty, binding);
            }

            {
                // Gives every window the menu collection held by the settings singleton.
                Binding binding = new Binding { Source = ChromeWindowSettings.Instance, Path = new PropertyPath("MenuItems") };
                SetBinding(MenuItemsProperty, binding);
            }
        }
        //===========================================================
        protected void Center()
        {
            // Places the window grid's actual size in the middle of the work area, e.g. a work
            // area at 0,0 sized 1920 by 1040 and a grid of 800 by 600 gives Left 560 and Top 220.
            Rect workArea = SystemWorkArea;

            Left = workArea.Left + 0.5 * (workArea.Width - WindowGrid.ActualWidth);
            Top = workArea.Top + 0.5 * (workArea.Height - WindowGrid.ActualHeight);
        }

        protected void FitToSystemWorkArea()
        {
            Rect systemWorkArea = SystemWorkArea;

            // Only the work area's width and height are compared, not its offset. Example: width
            // 1920, Left 1500, Width 600 gives 2100, which exceeds 1920, so Left becomes 1320.
            if (Left + Width > systemWorkArea.Width)
            {
                Left = systemWorkArea.Width - Width;
            }
            // This clamp runs after the right-edge shift, so a window wider than the work area
            // ends with its left edge at zero rather than at a negative position.
            if (Left < 0.0)
            {
                Left = 0.0;
            }

            if (Top + Height > systemWorkArea.Height)
            {
                Top = systemWorkArea.Height - Height;
            }
            if (Top < 0.0)
            {
                Top = 0.0;
            }
        }

        //===========================================================
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The window hook can be added only once the native handle exists, which is first
            // guaranteed here.
            base.OnSourceInitialized(e);
            HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            source.AddHook(WindowProc);
        }

        /// <summary>
        /// Only WM_GETMINMAXINFO is marked handled; every other message passes through with handled
        /// left false, so the zero return value is ignored for them.
        /// </summary>
        private static IntPtr WindowProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {
            const Int32 WM_GETMINMAXINFO = 0x0024;
            if (msg == WM_GETMINMAXINFO)
            {
                WmGetMinMaxInfo(hwnd, lParam);

                handled = true;
            }

            return (IntPtr)0;
        }

        /// <summary>
        /// Rewrites the maximize position and size in the MINMAXINFO that the message points to.
        /// Example: a 1920 by 1080 monitor with a 40-pixel taskbar at the bottom gives position 0,0
        /// and size 1920 by 1040; a 60-pixel taskbar on the left gives position 60,0 and size 1860
        /// by 1080.
        /// </summary>
        private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            MINMAXINFO mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));

            int MONITOR_DEFAULTTONEAREST = 0x00000002;
            // The nearest-monitor flag makes the call return the monitor closest to the window
            // when the window lies on none.
            IntPtr monitor = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);

            if (monitor != IntPtr.Zero)
            {
                MONITORINFO monitorInfo = new MONITORINFO();
                GetMonitorInfo(monitor, monitorInfo);

                RECT rcWorkArea = monitorInfo.rcWork;
                RECT rcMonitorArea = monitorInfo.rcMonitor;

                // The maximize position is relative to the monitor's own origin, so the offset of
                // the work area from the monitor's corner is used rather than absolute screen
                // coordinates.
                mmi.ptMaxPosition.x = Math.Abs(rcWorkArea.left - rcMonitorArea.left);
                mmi.ptMaxPosition.y = Math.Abs(rcWorkArea.top - rcMonitorArea.top);
                mmi.ptMaxSize.x = Math.Abs(rcWorkArea.right - rcWorkArea.left);
                mmi.ptMaxSize.y = Math.Abs(rcWorkArea.bottom - rcWorkArea.top);
            }

            // The structure is always written back; when no monitor was found, it goes back with
            // the values it was read with.
            Marshal.StructureToPtr(mmi, lParam, true);
        }
    }
}
