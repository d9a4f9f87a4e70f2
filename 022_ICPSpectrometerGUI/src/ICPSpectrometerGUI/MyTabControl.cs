using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ICPSpectrometerGUI
{
    /// <summary>
    /// A tab-control which can hide the tab headers, but still allows
    /// code access to tabs
    /// </summary>
    public class MyTabControl : TabControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="MyTabControl"/> class.
        /// </summary>
        public MyTabControl() : base()
        {
            ShowTabHeaders = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tab headers should be drawn
        /// </summary>
        [Description("Gets or sets a value indicating whether the tab headers should be drawn"), DefaultValue(true)]
        public bool ShowTabHeaders
        {
            get;
            set;
        }

        /// <summary>
        /// WndProc
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Hide tabs by trapping the TCM_ADJUSTRECT message
            if (!ShowTabHeaders && (m.Msg == 0x1328) && !this.DesignMode)
            {
                m.Result = new IntPtr(1);
            }
            else
                base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }
}
