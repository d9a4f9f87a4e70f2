/*
 * Wraps a raw native window pointer so Windows Forms APIs that take an IWin32Window owner, such as
 * dialogs, can use it.
 */
using System;
using System.Windows.Forms;
using MFCMIFC80;

namespace Microsoft.VisualC.MFC
{
    public class CWin32Window : IWin32Window
    {
        unsafe public CWin32Window(HWND__* hWnd)
        {
            m_hWnd = hWnd;
        }

        #region IWin32Window Members
        unsafe public virtual IntPtr Handle { get { IntPtr tmp = (IntPtr)this.m_hWnd; GC.KeepAlive(this); return tmp; } }
        #endregion

        private unsafe HWND__* m_hWnd;
    }
}
