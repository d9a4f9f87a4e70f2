/*
 * Manages the single floating plasma control window. On first use it is created with start and
 * stop callbacks into this control, owned by the host window and placed from the saved
 * configuration; after that it is only hidden and shown. Its position and size go to the
 * configuration after it is shown and whenever it starts closing. A close by the user only hides
 * the window. A close caused by the owner closing discards the instance, so a later show builds a
 * new one.
 */
namespace MicrowaveSpectrometerGUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using AuxiliaryStuffNet;

    public partial class MainUserControl
    {
        private NativeWindow formPlasmaControlOwnerWindow;

        private void buttonPlasmaControl_Click(object sender, EventArgs e)
        {
            this.FormPlasmaControl_Toggle();
        }

        /// <summary>
        /// Does nothing without a device. Unlike FormPlasmaControl_Toggle, it shows the window but
        /// never hides it.
        /// </summary>
        private void FormPlasmaControl_Show()
        {
            if (this.microwaveDevice is null)
            {
                return;
            }

            try
            {
                if (this.formPlasmaControl is null)
                {
                    this.FormPlasmaControl_CreateAndShow();
                }
                else
                {
                    if (!this.formPlasmaControl.Visible)
                    {
                        this.formPlasmaControl.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MyMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// The first call creates the window; later calls switch its visibility.
        /// </summary>
        private void FormPlasmaControl_Toggle()
        {
            if (this.microwaveDevice is null)
            {
                return;
            }

            try
            {
                if (this.formPlasmaControl is null)
                {
                    this.FormPlasmaControl_CreateAndShow();
                }
                else if (this.formPlasmaControl.Visible)
                {
                    this.formPlasmaControl.Visible = false;
                }
                else
                {
                    this.formPlasmaControl.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MyMessageBox.ShowException(ex);
            }
        }

        private void FormPlasmaControl_CreateAndShow()
        {
            this.formPlasmaControl = new FormPlasmaControl(this.microwaveDevice);
            this.formPlasmaControl.FormClosing += this.FormPlasmaControl_FormClosing;

            this.formPlasmaControl.onPlasmaStartDelegate = this.OnPlasmaStartDelegate;
            this.formPlasmaControl.onPlasmaStopDelegate = this.OnPlasmaStopDelegate;
            // The new window gets the current method's pump speed and washing time at once.
            this.OnCurrentMethodChanged();

            // Wraps the host window's native handle so that it can act as owner; an owned form
            // stays above its owner and closes with it.
            this.formPlasmaControlOwnerWindow?.ReleaseHandle();
            var wrp = new NativeWindow();
            this.formPlasmaControlOwnerWindow = wrp;
            var mypluginhandle = this.atomWindowWrapper.GetHandler();
            wrp.AssignHandle(mypluginhandle);
            var owner_window = wrp as IWin32Window;

            if (this.config != null)
            {
                // Saved position and size are applied only when both of their values differ from
                // the not-set marker; otherwise the form keeps its own start position and size.
                if (this.config.PlasmaControlWindowX != Config.PlasmaControlWindow_NotSetValue
                    && this.config.PlasmaControlWindowY != Config.PlasmaControlWindow_NotSetValue)
                {
                    this.formPlasmaControl.StartPosition = FormStartPosition.Manual;
                    this.formPlasmaControl.Left = this.config.PlasmaControlWindowX;
                    this.formPlasmaControl.Top = this.config.PlasmaControlWindowY;
                }

                if (this.config.PlasmaControlWindowWidth != Config.PlasmaControlWindow_NotSetValue
                    && this.config.PlasmaControlWindowHeight != Config.PlasmaControlWindow_NotSetValue)
                {
                    this.formPlasmaControl.Size = new Size(
                        width: this.config.PlasmaControlWindowWidth,
                        height: this.config.PlasmaControlWindowHeight);
                }
            }

            this.formPlasmaControl.Show(owner_window);

            // Stores the real bounds right after showing, so the configuration holds values even
            // when none were saved before.
            this.FormPlasmaControl_SavePositionToConfig();
        }

        private void FormPlasmaControl_SavePositionToConfig()
        {
            if (this.config != null && this.formPlasmaControl != null)
            {
                this.config.PlasmaControlWindowX = this.formPlasmaControl.Left;
                this.config.PlasmaControlWindowY = this.formPlasmaControl.Top;
                this.config.PlasmaControlWindowWidth = this.formPlasmaControl.Width;
                this.config.PlasmaControlWindowHeight = this.formPlasmaControl.Height;
            }
        }

        private void FormPlasmaControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.FormPlasmaControl_SavePositionToConfig();

            if (this.formPlasmaControl != null)
            {
                // When the owner closes, the reference is dropped so that the next show creates a
                // new window.
                if (e.CloseReason == CloseReason.FormOwnerClosing)
                {
                    this.formPlasmaControl.Close();
                    this.formPlasmaControl = null;
                }

                if (e.CloseReason == CloseReason.UserClosing)
                {
                    // A close by the user is cancelled and the window hidden, so the toggle button
                    // can show the same instance again.
                    this.formPlasmaControl.Hide();
                    e.Cancel = true;
                }
            }
        }
    }
}
