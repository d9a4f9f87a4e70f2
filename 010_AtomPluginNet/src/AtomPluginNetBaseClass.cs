using AtomNET;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices ;

namespace AtomPluginNet
{
    public interface IAtomPluginNet {
        void ATOM_SetMiddleMan(MiddleMan _MiddleMan);
        void ATOM_FormFirstTimeCreate();
        void ATOM_PluginUnload();
        void ATOM_OnDestroy();
        bool ATOM_Event_Window(ulong code, IntPtr pv);
        bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv);
        bool ATOM_FormClosing();
        string ATOM_Plugin_GetExternalName();
        string ATOM_Plugin_GetInternalName();
        bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out string tooltip);
        void ATOM_Plugin_VisibleChanged(bool visible);
        AtomIconToolbarCategory ATOM_Icon_ToolbarCategory();
        Image ATOM_Icon_GetIcon();
        string ATOM_Icon_GetTooltip();
    }

    public enum AtomIconToolbarCategory {
        NoIcon = -2,
        NoPanel = -1,
        Main = 1,
        Device = 2,
        MndDB = 3,
        Instrument = 4
    }

    public class AtomPluginNetBaseClass : UserControl, IAtomPluginNet
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);
        public struct RECT {
            public int Left;        // x position of upper-left corner
            public int Top;         // y position of upper-left corner
            public int Right;       // x position of lower-right corner
            public int Bottom;      // y position of lower-right corner
        }

        #region Atom callable methods

        public virtual void ATOM_SetMiddleMan(MiddleMan _MiddleMan) { }
        public virtual void ATOM_FormFirstTimeCreate() { }
        public virtual void ATOM_PluginUnload() { }
        public virtual ulong ATOM_Plugin_GetWindowPluginFlags() { return 0; }
        public virtual ulong ATOM_Plugin_GetPluginType() { return 120; }
        public virtual void ATOM_OnDestroy() { }
        public virtual bool ATOM_Event_Window(ulong code, IntPtr pv) { return false; }
        public virtual bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv) { return false; }
        public virtual bool ATOM_FormClosing() { return true; }

        public virtual string ATOM_Plugin_GetExternalName() { return String.Empty; }
        public virtual string ATOM_Plugin_GetInternalName() { return String.Empty; }
        public virtual bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out string tooltip) { image = null; resource_id =0; tooltip = String.Empty; return false; }

        public virtual void ATOM_Plugin_VisibleChanged(bool visible) { }

        public virtual AtomIconToolbarCategory ATOM_Icon_ToolbarCategory() { return AtomIconToolbarCategory.NoIcon;       }
        public virtual Image                   ATOM_Icon_GetIcon()         { return null;                               }
        public virtual string                  ATOM_Icon_GetTooltip()      { return String.Empty;                       }

        #endregion



        /// <summary>
        /// True if window needs automatic horizontal sizing
        /// </summary>
        protected bool _AtomModuleAutoSizeHorizontally = false;
        /// <summary>
        /// Wrapper for both auto-size flags, that also upates min/max size of it.
        /// </summary>
        protected bool AtomModuleAutoSize
        {
            get
            {
                return _AtomModuleAutoSizeHorizontally && _AtomModuleAutoSizeVertically;
            }

            set
            {
                _AtomModuleAutoSizeHorizontally = value;
                _AtomModuleAutoSizeVertically = value;
                UpdateMinMaxSize();
            }
        }

        /// <summary>
        /// True if window needs automatic vertical sizing
        /// </summary>
        protected bool _AtomModuleAutoSizeVertically = false;
        /// <summary>
        /// Wrapper for _AtomModuleAutoSizeHorizontally, that also upates min/max size of it.
        /// </summary>
        protected bool AtomModuleAutoSizeHorizontally
        {
            get
            {
                return _AtomModuleAutoSizeHorizontally;
            }

            set
            {
                _AtomModuleAutoSizeHorizontally = value;
                UpdateMinMaxSize();
            }
        }

        /// <summary>
        /// True if window needs automatic vertical sizing
        /// </summary>
        protected bool AtomModuleAutoSizeVertically {
            get {
                return _AtomModuleAutoSizeVertically;
            }

            set {
                _AtomModuleAutoSizeVertically = value;
                UpdateMinMaxSize();
            }
        }

        /// <summary>
        /// This variable is true, when `UpdateMaxMinSize` is already running, fixing any possible recursion isses
        /// </summary>
        protected bool _suspendUpdateMinMaxSize = false;

        /// <summary>
        /// This function updates `Minimum/Maximum Size` of this control using the following rules:
        ///   - If `_AtomModuleAutoSizeHorizontally` is true, user can only manually adjust height, and width is automatically adjusted
        ///   - If `_AtomModuleAutoSizeVertically` is true, user can only manually adjust width, and height is automatically adjusted
        /// </summary>
        protected void UpdateMinMaxSize() {
            // Looks like Atom has trouble when resizing things to MinimumSize, looks like critical data is missed
            // In addition, when running inside Atom, if user tries to resize window, Atom will first resize user's control all over,
            // and only AFTER that would it shrink the window down to its MinimizeSize
            // This leads to terrible slowdown when resizing large window, and I'd like to disable it.

            // If already running, prevent recursive call
            if ( _suspendUpdateMinMaxSize ) return ;
            _suspendUpdateMinMaxSize = true ;

            // Empty PreferredSize means "minimal possible"
            // This is the shrinkest window size
            this.MinimumSize = Size .Empty ;
            this.MaximumSize = Size .Empty ;
            // it also leads to us using actual PreferduSize to calculate current Min & Max Sizes
            Size ps = this.PreferredSize ;

            bool auto_h = _AtomModuleAutoSizeHorizontally ;
            bool auto_v = _AtomModuleAutoSizeVertically   ;
            try
            {
                this.MaximumSize = Size .Empty ;
                this.MinimumSize = ps ;

                // only do maxabi tracjok if AutoSize is on
                if ( auto_h || auto_v ) {
                    Size new_max = this.Size ;
                    if ( auto_h ) {
                        new_max = new Size (this.MinimumSize.Width, new_max.Height) ;
                    }

                    if ( auto_v ) {
                        new_max = new Size (new_max.Width, this.MinimumSize.Height) ;
                    }
                    
                    this.MaximumSize = new_max ;
                }

                // Force a window resize for current update
                // Looks like this guy doesn't always change min size forcefully, thus forcing him
                ForceMinMaxSizeUpdate ();

                // Setting MaximumSize to non-empty, and then back to Empty forces form to twitch periodically
                this.MaximumSize = Size .Empty ;

                // if autosizing is not on, no need to adjust anything
                if ( auto_h || auto_v ) {
                    int fiks_w = this.Size.Width ;
                    int fiks_h = this.Size.Height ;

                    // if both are on, we fix this window at current size on both axis
                    if ( auto_v && auto_h ) {
                        MinimumSize = new Size (fiks_w, fiks_h) ;
                        MaximumSize = new Size (fiks_w, fiks_h) ;
                    } else if ( auto_h && !auto_v ) {
                        MinimumSize = new Size (fiks_w, this.MinimumSize.Height) ;
                        MaximumSize = new Size (fiks_w,  999999                ) ;
                    } else if ( auto_v && !auto_h ) {
                        MinimumSize = new Size (this.MinimumSize.Width, fiks_h) ;
                        MaximumSize = new Size (999999                , fiks_h) ;
                    }
                }
            }
            catch ( Exception e)
            {

            }


            _suspendUpdateMinMaxSize = false ;

        }


        public AtomPluginNetBaseClass ( ) {
            this .SuspendLayout () ;
            this .Layout += new LayoutEventHandler( AtomPluginNetBaseClass_Layout ) ;
            this .ResumeLayout (false);
        }

        private void AtomPluginNetBaseClass_Layout (object sender, LayoutEventArgs e) {
            if ( DesignMode ) return ;

            UpdateMinMaxSize();
        }

        /// <summary>
        /// This function forces window (including Atom's parent exe window) to twitch to force `Min/MaxSize(`
        /// update ASAP
        /// </summary>
        protected void ForceMinMaxSizeUpdate () {
            // This whole thing is pure magic, but it was ported from C code, so... Well...
            IntPtr hParent = GetParent(GetParent(this.Handle)) ;

            RECT myRect; 
            GetWindowRect(hParent, out myRect);

            MoveWindow(hParent, myRect.Left, myRect.Top, myRect.Right - myRect.Left, myRect.Bottom - myRect.Top, true) ;
        }

        protected override CreateParams CreateParams
        {
            get {
                /// Looks like this seems to break visual designer when active, so we're using slow method in that case, it is only needed for Runtife, anyway
                if ( DesignMode ) return DefaultCreateParams;

                return GetCreateParamsToUse();
            }
        }

        protected CreateParams DefaultCreateParams {
            get {
                return base.CreateParams;
            }
        }

        protected virtual CreateParams GetCreateParamsToUse () {
            CreateParams cp = DefaultCreateParams ;

            // Stopping flicker (see `http://stackoverflow.com/a/3263073 `)
            cp.ExStyle |= 0x02000000 ; // WS_EX_COMPOSITED ;
            return cp ;
        }

        // Looks like it doesn't solves flickering issue
        protected void FixControlFlickering()
        {
            if ( SystemInformation.TerminalServerSession )
            {
                return;
            }

            Helper.FixControlFlickeringRecursively(this);
        }
    }
}
