/*
 * Wraps a native window handle as an IWin32Window, so Windows Forms calls that take one, such as a
 * dialog owner, can accept it.
 */
namespace Microsoft.VisualC.MFC
{
	using System;
	using System.Windows.Forms;

	using Microsoft.VisualC;

	public class CWin32Window : System.Windows.Forms.IWin32Window
	{
		private unsafe HWND__* m_hWnd;

		public unsafe CWin32Window(HWND__* hWnd)
		{
			this.m_hWnd = hWnd;
		}

		public virtual unsafe IntPtr Handle
		{
			get
			{
				IntPtr result = (IntPtr)(void*)this.m_hWnd;
				GC.KeepAlive(this);
				return result;
			}
		}
	}

}
