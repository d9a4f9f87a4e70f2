/*
 * C++/CLI leftover (MFC's IWin32Window wrapper), moved out of Css.cs: nothing calls it, so it stays
 * out of the build (README).
 */
using System;
using System.Windows.Forms;

namespace Microsoft.VisualC.MFC
{
	/// <summary>
	/// Exposes a raw native window handle through IWin32Window, so WinForms APIs that take an owner
	/// window can use it; Handle wraps the stored pointer in an IntPtr each time it is read.
	/// </summary>
	public class CWin32Window : IWin32Window
	{
		private unsafe HWND__* m_hWnd;

		public unsafe virtual IntPtr Handle => new IntPtr(m_hWnd);

		public unsafe CWin32Window(HWND__* hWnd)
		{
			m_hWnd = hWnd;
		}
	}
}
