/*
 * A TabControl that can hide its tab headers. When ShowTabHeaders is false and the control is not
 * in design mode, it answers one window message itself instead of letting the native tab control
 * handle it. In the designer the message always passes through, so the headers stay visible while
 * the form is edited.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;

namespace MicrowaveSpectrometerGUI
{
    public class MyTabControl : TabControl
    {
        #region Public Constructors
        /// <summary>
        /// Initializes a new instance of MyTabControl.
        /// </summary>
        public MyTabControl()
        {
            this.ShowTabHeaders = true;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets a value indicating whether the tab headers should be painted
        /// </summary>
        [Description("Gets or sets a value indicating whether the tab headers should be drawn")]
        [DefaultValue(true)]
        public bool ShowTabHeaders { get; set; }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Handles the tab message before they reach the base calss.
        /// </summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref Message m)
        {
            // At run time with ShowTabHeaders false, message 0x1328 gets result 1 and never
            // reaches base.WndProc; every other message, and this one in design mode, goes to the
            // base class as usual.
            if (this.ShowTabHeaders == false && m.Msg == 0x1328 && !this.DesignMode)
            {
                // We want to handle the tab painting and we are not in design mode. Setting m.Result to 1
                // means, that we do not want the TabsControl to be redrawn.
                m.Result = new IntPtr(1);
            }
            else
            {
                // We are not interested in the message, forward to the base class and let is handle it.
                base.WndProc(ref m);
            }
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose(true), not during finalization;
            // base.Dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required by the designer
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
