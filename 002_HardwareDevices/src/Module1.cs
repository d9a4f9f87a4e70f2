using System;
using Devices;

/// <summary>Win32 window handle (native type).</summary>
public struct HWND__
{
}

namespace HardwareDevices
{
    /// <summary>The Win32 calls of the native half: windows of the desktop (device stand-in).</summary>
    internal static unsafe class Module1
    {
        internal static int IsWindow(HWND__* hWnd)
        {
            return Windows.IsWindow(new IntPtr(hWnd)) ? 1 : 0;
        }

        internal static long SendMessageW(HWND__* hWnd, uint msg, ulong wParam, long lParam)
        {
            return Windows.SendMessage(new IntPtr(hWnd), msg, wParam, lParam);
        }

        internal static HWND__* FindWindowW(char* lpClassName, char* lpWindowName)
        {
            return (HWND__*)Windows.FindWindow(new string(lpClassName)).ToPointer();
        }
    }
}
