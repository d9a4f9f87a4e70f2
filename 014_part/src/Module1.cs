/*
 * Bridges a native MFC host to managed add-ins and supplies the glue that bridge needs.
 * LoadNetPlugin builds a path inside the Plugins folder next to the executable, loads that
 * assembly and creates the first exported public class derived from AtomPluginNetBaseClass.
 * Managed objects are kept reachable from native structs through GCHandle slots, handled by the
 * groups of Root Construct, Get, Set and Destruct methods. The owner-drawn button and the MFC and
 * ATL glue mostly forward to native entry points declared here. The colour helpers blend COLORREF
 * values, convert to and from an HLS scale of 0 to 240, and judge lightness in linear sRGB.
 * Startup counts references on a shared lock and a module counter, and teardown runs exit
 * callbacks once per app domain, releasing shared native state only when the last reference is
 * dropped.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1 {
    /// <summary>
    /// FixedAddressValueType keeps each of these static value fields at one address for the life of
    /// the app domain, so a native pointer to the field stays valid. Nothing in this file reads or
    /// writes PluginFactory.
    /// </summary>
    [FixedAddressValueType]
    internal static a.ex PluginFactory;

    /// <summary>
    /// End pointer of the per-domain exit list. _initatexit_app_domain sets it equal to
    /// __onexitbegin_app_domain, and begin equal to end means the list holds no callbacks yet.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value that GetLockHandle turns back into a handle, with null meaning there is
    /// none. SetLockObject clears it before passing the new lock object to csu.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* CleanupHandle;

    /// <summary>
    /// Reference count on the shared lock. AddLockRef sets it to 0 when it creates the lock and
    /// then increments it. ReleaseLockRef calls csw when the count gets back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int CleanupDepth;

    /// <summary>
    /// Capacity of the per-domain exit list, counted in entries. The 256 bytes that
    /// _initatexit_app_domain allocates, divided by 8 bytes per function pointer, gives the 32
    /// stored here.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the per-domain exit list. It is stored as EncodePointer returned it, so it must go
    /// through DecodePointer before it can be used as an address.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// DomainUnload sets this to 1 with Interlocked.Exchange, so the unload cleanup runs at most
    /// once even if several threads raise the event. ResetUnloadSignaled sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int UnloadSignaled;

    /// <summary>
    /// One of four d.Progress markers, each put back to NotStarted by its matching Reset method.
    /// Nothing shown here moves them forward.
    /// </summary>
    [FixedAddressValueType]
    internal static d.Progress FirstInitProgress;

    [FixedAddressValueType]
    internal static d.Progress SecondInitProgress;

    /// <summary>
    /// Gate for DomainUnload: while this is 0, the unload event does nothing at all.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitHandlersRegistered;

    /// <summary>
    /// Flag that ResetModuleInitialized sets back to false. Nothing else shown here touches it.
    /// </summary>
    [FixedAddressValueType]
    internal static bool ModuleInitialized;

    [FixedAddressValueType]
    internal static d.Progress ThirdInitProgress;

    [FixedAddressValueType]
    internal static d.Progress FourthInitProgress;

    /// <summary>
    /// EncodePointer and DecodePointer are the operating system's pointer-encoding pair. The
    /// exit-list pointers set up in _initatexit_m and _initatexit_app_domain are stored encoded, so
    /// reading one back needs the matching decode.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    [DllImport("KERNEL32.dll", EntryPoint = "CloseHandle")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    private static extern unsafe int CloseHandle(void* hObject);

    /// <summary>
    /// Each extern declaration from here on forwards to a native function. The managed helpers
    /// further down are thin wrappers over them and often cast MFC object pointers to the raw Win32
    /// types those objects wrap.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool StringIsEmpty(ATL.bv* str);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SimpleStringCompare(ATL.bu* str, char* other);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndBaseHandler(CWnd* wnd);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DcDraw3dRect(CDC* dc, tagRECT* rect, uint topLeftColor, uint bottomRightColor);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DcLineTo(CDC* dc, int x, int y);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPoint* DcMoveTo(CDC* dc, CPoint* result, int x, int y);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPen* DcSelectPen(CDC* dc, CPen* pen);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPen* PenConstruct(CPen* pen, int style, int width, uint color);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FrameRect(HDC__* hdc, tagRECT* rect, HBRUSH__* brush);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReleaseDC(HWND__* hwnd, HDC__* hdc);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetTextExtentPoint32W(HDC__* hdc, char* text, int length, tagSIZE* size);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* GetDC(HWND__* hwnd);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsWindow(HWND__* hwnd);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndSetWindowPos(CWnd* wnd, CWnd* insertAfter, int x, int y, int cx, int cy, uint flags);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDeviceCaps(HDC__* hdc, int index);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ClientDcDestruct(CClientDC* dc);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CClientDC* ClientDcConstruct(CClientDC* dc, CWnd* wnd);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcsncpy_s(char* destination, ulong destinationSize, char* source, ulong count);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StringGetLength(ATL.bv* str);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.bu* SimpleStringAssign(ATL.bu* str, char* text);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SimpleStringLoadString(ATL.bu* str, uint id);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ToolTipUpdateTipText(CToolTipCtrl* toolTip, char* text, CWnd* wnd, ulong toolId);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ToolTipAddTool(CToolTipCtrl* toolTip, CWnd* wnd, char* text, tagRECT* rect, ulong toolId);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetSystemMetrics(int index);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CToolTipCtrl* ToolTipConstruct(CToolTipCtrl* toolTip);

    /// <summary>
    /// Native allocation used by OperatorNew and CreatePluginObject. If construction fails,
    /// CreatePluginObject hands the block to DeleteScalar, which releases it with delete.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(ulong size);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DestroyIcon(HICON__* icon);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LoadImageW(HINSTANCE__* instance, char* name, uint type, int cx, int cy, uint flags);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* AfxFindResourceHandle(char* name, char* type);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetIconInfo(HICON__* icon, _ICONINFO* info);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawEdge(HDC__* hdc, tagRECT* rect, uint edge, uint flags);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWinThread* AfxGetThread();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeleteObject(void* gdiObject);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FillRect(HDC__* hdc, tagRECT* rect, HBRUSH__* brush);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CBrush* BrushConstruct(CBrush* brush, uint color);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HBITMAP__* CreateCompatibleBitmap(HDC__* hdc, int width, int height);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PtInRect(tagRECT* rect, tagPOINT point);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetClientRect(HWND__* hwnd, tagRECT* rect);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int OffsetRect(tagRECT* rect, int dx, int dy);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ShellExecuteExW(_SHELLEXECUTEINFOW* info);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PostMessageW(HWND__* hwnd, uint msg, ulong wParam, long lParam);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MenuTrackPopupMenu(CMenu* menu, uint flags, int x, int y, CWnd* wnd, tagRECT* rect);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetWindowRect(HWND__* hwnd, tagRECT* rect);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMenu* MenuFromHandle(HMENU__* menu);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HMENU__* GetSubMenu(HMENU__* menu, int position);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetMenuItemID(HMENU__* menu, int position);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMenuItemCount(HMENU__* menu);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long GetWindowLongPtrW(HWND__* hwnd, int index);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetParent(HWND__* hwnd);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeleteDC(HDC__* hdc);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SetTextColor(HDC__* hdc, uint color);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int BitBlt(HDC__* hdc, int x, int y, int width, int height, HDC__* source, int sourceX, int sourceY, uint rop);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SetBkColor(HDC__* hdc, uint color);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SelectObject(HDC__* hdc, void* gdiObject);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* CreateCompatibleDC(HDC__* hdc);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HBITMAP__* CreateBitmap(int width, int height, uint planes, uint bitsPerPixel, void* bits);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawFocusRect(HDC__* hdc, tagRECT* rect);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InflateRect(tagRECT* rect, int dx, int dy);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DcSetBkMode(CDC* dc, int mode);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CopyRect(tagRECT* destination, tagRECT* source);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GdiObjectAttach(CGdiObject* gdiObject, void* handle);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* logFont);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetObjectW(void* handle, int size, void* buffer);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CGdiObject* GdiObjectFromHandle(void* handle);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GdiObjectDeleteObject(CGdiObject* gdiObject);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* storage, int rethrow);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* exceptionPointers);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* exceptionPointers, void* type, int adjectives, void* buildObject);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AfxMessageBox(char* text, uint type, uint helpId);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* StringGetString(ATL.bv* str);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndGetWindowText(CWnd* wnd, ATL.bu* text);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDC* DcFromHandle(HDC__* hdc);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _TrackMouseEvent(tagTRACKMOUSEEVENT* eventTrack);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* WindowFromPoint(tagPOINT point);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ClientToScreen(HWND__* hwnd, tagPOINT* point);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* WndFromHandle(HWND__* hwnd);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetActiveWindow();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InvalidateRect(HWND__* hwnd, tagRECT* rect, int erase);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HICON__* SetCursor(HICON__* cursor);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndPreSubclassWindow(CWnd* wnd);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetStockObject(int index);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long SendMessageW(HWND__* hwnd, uint msg, ulong wParam, long lParam);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long WndDefault(CWnd* wnd);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndModifyStyle(CWnd* wnd, uint remove, uint add, uint flags);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetWindowLongW(HWND__* hwnd, int index);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DestroyCursor(HICON__* cursor);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetSysColor(int index);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SimpleStringDestruct(ATL.bu* str);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.bu* SimpleStringConstruct(ATL.bu* str);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* WndConstruct(CWnd* wnd);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndDestruct(CWnd* wnd);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* memory, ulong size);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ButtonDestruct(CButton* button);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* memory);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* memory, ulong size);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndOnDestroy(CWnd* wnd);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnableWindow(HWND__* hwnd, int enable);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndPreTranslateMessage(CWnd* wnd, tagMSG* msg);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* ButtonRuntimeClass();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* memory);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GlobalFree(void* memory);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HICON__* CreateIconIndirect(_ICONINFO* info);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetDIBits(HDC__* hdc, HBITMAP__* bitmap, uint start, uint lines, void* bits, tagBITMAPINFO* info, uint usage);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GlobalAlloc(uint flags, ulong size);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* Malloc(ulong size);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDIBits(HDC__* hdc, HBITMAP__* bitmap, uint start, uint lines, void* bits, tagBITMAPINFO* info, uint usage);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SystemParametersInfoW(uint action, uint param, void* value, uint winIni);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VerifyVersionInfoW(_OSVERSIONINFOEXW* info, uint typeMask, ulong conditionMask);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong VerSetConditionMask(ulong conditionMask, uint typeMask, byte condition);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* GetModuleHandleA(sbyte* moduleName);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* LoadLibraryW(char* fileName);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndMoveWindow(CWnd* wnd, int x, int y, int width, int height, int repaint);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OleControlSiteDestruct(COleControlSite* site);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WinFormsControlSiteDestruct(Microsoft.VisualC.MFC.CWinFormsControlSite* site);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    /// <summary>
    /// CriticalSectionInit calls this with a spin count and flags of 0. A return of 0 means
    /// failure, and the reason is then read from GetLastError.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* section, uint spinCount, uint flags);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndExecuteDlgInit(CWnd* wnd, char* templateName);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndShowWindow(CWnd* wnd, int showCommand);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FreeResource(void* resource);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndCreateDlgIndirect(CWnd* wnd, DLGTEMPLATE* dialogTemplate, CWnd* parent, HINSTANCE__* instance);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* DialogTemplateDetach(CDialogTemplate* dialogTemplate);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DialogTemplateLoad(CDialogTemplate* dialogTemplate, ushort templateId);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DialogTemplateDestruct(CDialogTemplate* dialogTemplate);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDialogTemplate* DialogTemplateConstruct(CDialogTemplate* dialogTemplate, DLGTEMPLATE* source);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LockResource(void* resource);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GlobalUnlock(void* memory);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GlobalLock(void* memory);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UnregisterClassW(char* className, HINSTANCE__* instance);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LoadResource(HINSTANCE__* instance, HRSRC__* resource);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* instance, char* name, char* type);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetDialogBaseUnits();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* memory);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SysFreeString(char* bstr);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int hr);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DialogBarDestruct(CDialogBar* dialogBar);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDialogBar* DialogBarConstruct(CDialogBar* dialogBar);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* DialogBarRuntimeClass();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int MulDiv(int number, int numerator, int denominator);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* data);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* source, __std_exception_data* destination);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.bv* StringConstruct(ATL.bv* str, ATL.IAtlStringMgr* manager);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndCreateControl(CWnd* wnd, CControlCreationInfo* info, uint style, tagPOINT* position, tagSIZE* size, CWnd* parent, uint id);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxmEnsureManagedInitialization();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDialog* DialogConstruct(CDialog* dialog, uint templateId, CWnd* parent);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* StringGetBuffer(ATL.bv* str);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StringDestruct(ATL.bv* str);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndGetWindowRect(CWnd* wnd, tagRECT* rect);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DialogOnInitDialog(CDialog* dialog);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* WndGetParent(CWnd* wnd);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DialogCreate(CDialog* dialog, char* templateName, CWnd* parent);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndUpdateData(CWnd* wnd, int saveAndValidate);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* SetParent(HWND__* child, HWND__* newParent);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int strcpy_s(sbyte* destination, ulong destinationSize, sbyte* source);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint CmdTargetInternalAddRef(CCmdTarget* target);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint CmdTargetInternalRelease(CCmdTarget* target);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void MaintainStateDestruct(AFX_MAINTAIN_STATE2* state);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MAINTAIN_STATE2* MaintainStateConstruct(AFX_MAINTAIN_STATE2* state, AFX_MODULE_STATE* moduleState);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetRectEmpty(tagRECT* rect);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndModifyStyleEx(CWnd* wnd, uint remove, uint add, uint flags);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndScreenToClient(CWnd* wnd, tagRECT* rect);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndSubclassDlgItem(CWnd* wnd, uint id, CWnd* parent);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndSetWindowText(CWnd* wnd, char* text);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint CmdTargetInternalQueryInterface(CCmdTarget* target, void* iid, void** result);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CmdTargetDestruct(CCmdTarget* target);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxOleUnlockApp();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxOleLockApp();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CmdTargetEnableAutomation(CCmdTarget* target);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CmdTargetOnFinalRelease(CCmdTarget* target);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CCmdTarget* CmdTargetConstruct(CCmdTarget* target);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* CmdTargetRuntimeClass();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OleObjectFactoryDestruct(COleObjectFactory* factory);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COleObjectFactory* OleObjectFactoryConstruct(COleObjectFactory* factory, _GUID* clsid, CRuntimeClass* runtimeClass, int multiInstance, int flags, char* progId);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DialogDestruct(CDialog* dialog);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CControlCreationInfo* ControlCreationInfoConstruct(CControlCreationInfo* info);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LocalFree(void* memory);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantCopy(tagVARIANT* destination, tagVARIANT* source);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VariantInit(tagVARIANT* variant);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int hr);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int EnableMemoryTracking(int enable);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxDllCanUnloadNow();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AfxDllGetClassObject(_GUID* clsid, _GUID* iid, void** result);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxEnableControlContainer(COccManager* manager);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int OleInit();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WinAppInitInstance(CWinApp* app);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WinAppDestruct(CWinApp* app);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWinApp* WinAppConstruct(CWinApp* app, char* appName);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CAtlComModule* AtlComModuleConstruct(ATL.CAtlComModule* module);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AtlComModuleDestruct(ATL.CAtlComModule* module);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AtlComModuleTerm(ATL.CAtlComModule* module);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetProcessHeap();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int HeapDestroy(void* heap);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* HeapAlloc(void* heap, uint flags, ulong size);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* HeapReAlloc(void* heap, uint flags, void* memory, ulong size);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringByteLen(char* bstr);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(sbyte* text, uint length);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* pointer);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong HeapSize(void* heap, uint flags, void* memory);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* destination, void* source);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int HeapFree(void* heap, uint flags, void* memory);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();

    /// <summary>
    /// RawDllMain, declared next, is what the PostRawDllMain helpers call with a null instance and
    /// a reason code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InternalDllMain(HINSTANCE__* instance, uint reason, void* reserved);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RawDllMain(HINSTANCE__* instance, uint reason, void* reserved);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_wait(uint timeout);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception_context();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint milliseconds);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Returns MFC's runtime class for CButton. This answers the base-class query for the
    /// owner-drawn button in MFC runtime type checks.
    /// </summary>
    internal static unsafe CRuntimeClass* GetButtonBaseClass() {
        return ButtonRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetButtonMessageMap(CButtonST* self) {
        return bww();
    }

    /// <summary>
    /// Ignores the DC and the control type and always hands back the same stock GDI object. The
    /// system owns stock objects, so whoever receives this brush must not delete it.
    /// </summary>
    internal static unsafe HBRUSH__* ButtonCtlColor(CButtonST* self, CDC* pDC, uint nCtlColor) {
        return (HBRUSH__*)GetStockObject(5);
    }

    /// <summary>
    /// The base subclassing step runs first, so MFC has already attached the window when bzc is
    /// called with 1.
    /// </summary>
    internal static unsafe void ButtonPreSubclassWindow(CButtonST* self) {
        WndPreSubclassWindow((CWnd*)self);
        bzc(self, 1);
    }

    /// <summary>
    /// Dispatches on wParam. A value of 0 treats lParam as a bitmap handle and passes it to byu
    /// with a fixed transparent colour and no second bitmap. A value of 1 passes lParam to bym. Any
    /// other value is ignored. The message result is 0 whatever those calls return.
    /// </summary>
    internal static unsafe long ButtonOnSetImage(CButtonST* self, ulong wParam, long lParam) {
        if (wParam != 0ul) {
            if (wParam == 1ul) {
                bym(self, lParam, 0L, 0L, false);
            }
        } else {
            byu(self, (HBITMAP__*)lParam, 12632256u, null, 0u);
        }
        return 0L;
    }

    /// <summary>
    /// Builds a 1-bit mask the size of the source bitmap by selecting both bitmaps into temporary
    /// memory DCs. It returns null only when the mask bitmap can't be created; otherwise the caller
    /// owns the returned mask and must delete it. The second blit writes into hSourceBitmap, so the
    /// caller's source bitmap is changed in place too.
    /// </summary>
    internal static unsafe HBITMAP__* CreateBitmapMask(CButtonST* self, HBITMAP__* hSourceBitmap, uint dwWidth, uint dwHeight, uint crTransColor) {
        HDC__* sourceDc;
        HDC__* maskDc;
        
        // One plane at one bit per pixel with no initial bits gives an empty monochrome bitmap,
        // which the first blit then fills.
        HBITMAP__* mask = CreateBitmap((int)dwWidth, (int)dwHeight, 1u, 1u, null);
        if (mask == null) {
            return null;
        }
        
        // A null argument makes both DCs compatible with the screen, which lets the colour bitmap
        // and the monochrome mask each be selected into its own DC.
        sourceDc = CreateCompatibleDC(null);
        maskDc = CreateCompatibleDC(null);
        
        uint oldTextColor;
        uint oldBkColor;
        HBITMAP__* oldMaskBitmap;
        // The bitmaps that were selected before are saved so they can be put back before the DCs
        // are deleted. This releases the caller's bitmap and the new mask from the temporary DCs.
        HBITMAP__* oldSourceBitmap = (HBITMAP__*)SelectObject(sourceDc, (void*)hSourceBitmap);
        oldMaskBitmap = (HBITMAP__*)SelectObject(maskDc, (void*)mask);
        // When GDI copies from a colour DC into a monochrome bitmap, pixels equal to the source
        // DC's background colour become white and all others black. Setting the background to
        // crTransColor therefore marks exactly the transparent pixels as white in the mask.
        oldBkColor = SetBkColor(sourceDc, crTransColor);
        
        // The last argument is a raster operation code. This blit fills the mask from the source
        // through the colour-to-monochrome rule set up above.
        BitBlt(maskDc, 0, 0, (int)dwWidth, (int)dwHeight, sourceDc, 0, 0, 13369376u);
        
        // When blitting from a monochrome bitmap into a colour DC, GDI turns white mask bits into
        // the destination's background colour and black bits into its text colour. With text set
        // to white and background to black, transparent pixels come through as black and opaque
        // pixels as white for the second blit.
        oldTextColor = SetTextColor(sourceDc, 16777215u);
        SetBkColor(sourceDc, 0u);
        BitBlt(sourceDc, 0, 0, (int)dwWidth, (int)dwHeight, maskDc, 0, 0, 8913094u);
        SetTextColor(maskDc, oldTextColor);
        SetBkColor(sourceDc, oldBkColor);
        // Reselecting the saved bitmaps releases both bitmaps from the temporary DCs before those
        // DCs are deleted, so the caller can go on using and deleting them.
        SelectObject(sourceDc, (void*)oldSourceBitmap);
        SelectObject(maskDc, (void*)oldMaskBitmap);
        DeleteDC(sourceDc);
        DeleteDC(maskDc);
        return mask;
    }

    /// <summary>
    /// Loads one or two bitmaps from resources by integer ID and hands them to byu with their
    /// transparent colours, returning byu's result. The module handle is looked up once, for
    /// nBitmapIn, and reused for nBitmapOut, so both bitmaps must live in the same module. An
    /// nBitmapOut of 0 leaves the second bitmap null.
    /// </summary>
    internal static unsafe uint SetBitmapsFromResource(CButtonST* self, int nBitmapIn, uint crTransColorIn, int nBitmapOut, uint crTransColorOut) {
        HINSTANCE__* instance;
        char* resourceIn;
        
        HBITMAP__* bitmapOut = null;
        // An integer resource ID is passed as a pointer whose value is the ID itself, cut to 16
        // bits. For example, 130 becomes the pointer value 130, not a string, and an ID of 65537
        // would become 1.
        resourceIn = (char*)(ushort)nBitmapIn;
        // The resource type is also an integer cast to a pointer in the same way, not a string
        // name.
        instance = AfxFindResourceHandle(resourceIn, (char*)2);
        // Zero width, zero height and no flags load the bitmap at the size stored in the resource.
        // A failed load gives null, and byu receives that null unchanged.
        HBITMAP__* bitmapIn = (HBITMAP__*)LoadImageW(instance, resourceIn, 0u, 0, 0, 0u);
        
        if (nBitmapOut != 0) {
            bitmapOut = (HBITMAP__*)LoadImageW(instance, (char*)(ushort)nBitmapOut, 0u, 0, 0, 0u);
        }
        
        return byu(self, bitmapIn, crTransColorIn, bitmapOut, crTransColorOut);
    }

    /// <summary>
    /// Reports the background as handled by returning 1, without drawing anything.
    /// </summary>
    internal static unsafe int ButtonOnDrawBackground(CButtonST* self, CDC* dc) {
        return 1;
    }

    /// <summary>
    /// Only reinterprets the pointer: the same memory is read as the button's bitmap record, and
    /// nothing is converted or copied.
    /// </summary>
    internal static unsafe CButtonST.STRUCT_BITMAP* AsBitmapStruct(std.bt* self) {
        return (CButtonST.STRUCT_BITMAP*)self;
    }

    /// <summary>
    /// Same reinterpretation as AsBitmapStruct, here reading the memory as the icon record.
    /// </summary>
    internal static unsafe CButtonST.STRUCT_ICON* AsIconStruct(std.bs* self) {
        return (CButtonST.STRUCT_ICON*)self;
    }

    /// <summary>
    /// SimpleStringCompare returns 0 for equal strings. Any nonzero result, whichever order the
    /// strings differ in, becomes true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringNotEqual(ATL.bu* str1, char* psz2) {
        int result;
        
        if (SimpleStringCompare(str1, psz2) == 0) {
            result = 0;
        } else {
            result = 1;
        }
        
        return (byte)result != 0;
    }

    /// <summary>
    /// Returns a pointer to whichever argument holds the smaller value, not a copy of that value.
    /// On a tie it returns _Left, so with both values at 5 the caller gets _Left back.
    /// </summary>
    internal static unsafe short* MinShort(short* _Left, short* _Right) {
        short* result;
        
        if (*_Right >= *_Left) {
            result = _Left;
        } else {
            result = _Right;
        }
        
        return result;
    }

    /// <summary>
    /// Returns a pointer to the larger value and, like MinShort, returns _Left on a tie.
    /// </summary>
    internal static unsafe short* MaxShort(short* _Left, short* _Right) {
        short* result;
        
        if (*_Left >= *_Right) {
            result = _Left;
        } else {
            result = _Right;
        }
        
        return result;
    }

    /// <summary>
    /// Returns a pointer to the larger int, and _Left when both are equal. MaxIntOther has an
    /// identical body.
    /// </summary>
    internal static unsafe int* MaxInt(int* _Left, int* _Right) {
        int* result;
        
        if (*_Left >= *_Right) {
            result = _Left;
        } else {
            result = _Right;
        }
        
        return result;
    }

    internal static unsafe int* MaxIntOther(int* _Left, int* _Right) {
        int* result;
        
        if (*_Left >= *_Right) {
            result = _Left;
        } else {
            result = _Right;
        }
        
        return result;
    }

    /// <summary>
    /// Ignores its arguments and lets WndDefault pass the current message on to the window's
    /// default handling. The other Wnd handlers below that only call WndDefault work the same way.
    /// </summary>
    internal static unsafe void WndOnMouseMove(CWnd* self, uint nFlags, CPoint point) {
        WndDefault(self);
    }

    internal static unsafe void WndOnLButtonDown(CWnd* self, uint nFlags, CPoint point) {
        WndDefault(self);
    }

    /// <summary>
    /// Forwards to the native allocator. The size is taken as given and the memory is returned
    /// without being constructed.
    /// </summary>
    internal static unsafe void* OperatorNew(ulong nSize) {
        return @new(nSize);
    }

    /// <summary>
    /// CRect has the same layout as RECT, so CopyRect copies the four edges straight into self, and
    /// self is returned so calls can be chained.
    /// </summary>
    internal static unsafe CRect* RectConstruct(CRect* self, tagRECT* lpSrcRect) {
        CopyRect((tagRECT*)self, lpSrcRect);
        return self;
    }

    /// <summary>
    /// left and top are the first two fields of a rect and line up with a point's x and y. The same
    /// address can therefore serve as the top-left point, and writing through it changes the rect.
    /// </summary>
    internal static unsafe CPoint* RectTopLeft(CRect* self) {
        return (CPoint*)self;
    }

    /// <summary>
    /// PtInRect counts points on the left and top edges as inside and points on the right and
    /// bottom edges as outside.
    /// </summary>
    internal static unsafe int RectPtInRect(CRect* self, tagPOINT point) {
        return PtInRect((tagRECT*)self, point);
    }

    internal static unsafe void RectOffset(CRect* self, int x, int y) {
        OffsetRect((tagRECT*)self, x, y);
    }

    internal static unsafe tagRECT* RectToPointer(CRect* self) {
        return (tagRECT*)self;
    }

    /// <summary>
    /// Deflating is inflating by the negated amounts. For example, {0,0,10,10} deflated by 2 and 3
    /// becomes {2,3,8,7}.
    /// </summary>
    internal static unsafe void RectDeflate(CRect* self, int x, int y) {
        InflateRect((tagRECT*)self, -x, -y);
    }

    internal static unsafe CRect* RectAssign(CRect* self, tagRECT* srcRect) {
        CopyRect((tagRECT*)self, srcRect);
        return self;
    }

    /// <summary>
    /// Creates a GDI font from the LOGFONT and attaches the new handle to the CFont, which then
    /// owns it. The result is whatever Attach returns.
    /// </summary>
    internal static unsafe int FontCreateIndirect(CFont* self, tagLOGFONTW* lpLogFont) {
        return GdiObjectAttach((CGdiObject*)self, (void*)CreateFontIndirectW(lpLogFont));
    }

    internal static unsafe int GetObject(void* h, int c, void* pv) {
        return GetObjectW(h, c, pv);
    }

    /// <summary>
    /// Returns the MFC wrapper object for the handle, cast to CFont; the wrapper is looked up or
    /// made by GdiObjectFromHandle.
    /// </summary>
    internal static unsafe CFont* FontFromHandle(HFONT__* hFont) {
        return (CFont*)GdiObjectFromHandle((void*)hFont);
    }

    internal static unsafe CObject* ObjectConstruct(CObject* self) {
        return self;
    }

    internal static unsafe void ObjectDestruct(CObject* self) {
    }

    /// <summary>
    /// Finds the native window under a screen point and converts its handle to an MFC CWnd pointer.
    /// </summary>
    internal static unsafe CWnd* WndFromPoint(tagPOINT point) {
        return WndFromHandle(WindowFromPoint(point));
    }

    internal static unsafe CWnd* GetActiveWnd() {
        return WndFromHandle(GetActiveWindow());
    }

    internal static unsafe void WndOnLButtonUp(CWnd* self, uint nFlags, CPoint point) {
        WndDefault(self);
    }

    /// <summary>
    /// Default handling returns a 64-bit result, which is cut to int here to serve as the
    /// cursor-set flag.
    /// </summary>
    internal static unsafe int WndOnSetCursor(CWnd* self, CWnd* pWnd, uint nHitTest, uint message) {
        return (int)WndDefault(self);
    }

    internal static unsafe void WndOnSysColorChange(CWnd* self) {
        WndDefault(self);
    }

    internal static unsafe void WndOnActivate(CWnd* self, uint nState, CWnd* pWndOther, int bMinimized) {
        WndDefault(self);
    }

    internal static unsafe void WndOnKillFocus(CWnd* self, CWnd* pNewWnd) {
        WndDefault(self);
    }

    internal static unsafe void WndOnEnable(CWnd* self, int bEnable) {
        WndDefault(self);
    }

    internal static unsafe long SendMessage(HWND__* hWnd, uint Msg, ulong wParam, long lParam) {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// The default handler's result is cut to 32 bits to form the dialog code.
    /// </summary>
    internal static unsafe uint WndOnGetDlgCode(CWnd* self) {
        return (uint)WndDefault(self);
    }

    /// <summary>
    /// Frees raw memory without running a destructor. CreatePluginObject uses it to release its
    /// block when construction throws.
    /// </summary>
    internal static unsafe void DeleteScalar(void* p) {
        delete(p);
    }

    internal static unsafe void ObjectSerialize(CObject* self, CArchive* ar) {
    }

    internal static unsafe void ObjectAssertValid(CObject* self) {
    }

    internal static unsafe void ObjectDump(CObject* self, CDumpContext* dc) {
    }

    internal static unsafe void WndDoDataExchange(CWnd* self, CDataExchange* pDX) {
    }

    /// <summary>
    /// Each term is divided by 255 separately with truncation, so alpha 255 returns the foreground
    /// exactly and 0 returns the background. For example, foreground 200 over background 100 at
    /// alpha 128 gives 12700/255 = 49 plus 25600/255 = 100, so 149.
    /// </summary>
    internal static byte alpha_blend_component(byte foreground, byte background, byte alpha) {
        return (byte)((255 - alpha) * background / 255 + foreground * alpha / 255);
    }

    /// <summary>
    /// A COLORREF holds red in the low byte, green in the next byte and blue in the third. Each
    /// channel is blended with the same truncating formula and packed back, so the top byte of the
    /// result is always 0. For example, red 0x0000FF over green 0x00FF00 at alpha 128 gives red 128
    /// and green 127, which is 0x007F80.
    /// </summary>
    internal static uint alpha_blend(uint clrForeground, uint clrBackground, byte alphaForeground) {
        int inverseAlpha = 255 - alphaForeground;
        return (uint)(byte)((byte)((ushort)clrForeground >>> 8) * alphaForeground / 255 + (byte)((ushort)clrBackground >>> 8) * inverseAlpha / 255) << 8 | (uint)(byte)((byte)(clrForeground >> 16) * alphaForeground / 255 + (byte)(clrBackground >> 16) * inverseAlpha / 255) << 16 | (byte)((byte)clrForeground * alphaForeground / 255 + (byte)clrBackground * inverseAlpha / 255);
    }

    /// <summary>
    /// Floating-point form of the same blend, with alpha on a 0 to 1 scale. Nothing is clamped, so
    /// an alpha outside that range extrapolates.
    /// </summary>
    internal static double alpha_blend_dbl(double foreground, double background, double alphaForeground) {
        return (1d - alphaForeground) * background + foreground * alphaForeground;
    }

    /// <summary>
    /// Converts linear light on a 0 to 255 scale into sRGB-encoded values. Below 0.0031308 it uses
    /// the straight linear segment; above it, it uses a power of 1/2.4 (the 0.41666 exponent) with
    /// the 1.055 and 0.055 offset. For example, 55 comes back as about 128.
    /// </summary>
    internal static double gamma_sRGB(double v) {
        double value = v / 255d;
        if (value <= 0.0031308) {
            value = value * 12.92;
        } else {
            value = System.Math.Pow(value, 0.4166666666666667) * 1.055 - 0.055;
        }
        return value * 255d;
    }

    /// <summary>
    /// The inverse of gamma_sRGB, turning encoded 0 to 255 values into linear light. For example,
    /// 128 becomes 128/255 = 0.502, then ((0.502 + 0.055) / 1.055)^2.4 = 0.216, which scaled by 255
    /// is about 55.
    /// </summary>
    internal static double reverse_gamma_sRGB(double v) {
        double value = v / 255d;
        if (value <= 0.04045) {
            value = value / 12.92;
        } else {
            value = System.Math.Pow((value + 0.055) / 1.055, 2.4);
        }
        return value * 255d;
    }

    /// <summary>
    /// Linearises each COLORREF channel and weights them 0.2126 for red, 0.7152 for green and
    /// 0.0722 for blue. The weights add up to 1, so white gives 255 and black gives 0. The result
    /// is linear light, not a gamma-encoded value.
    /// </summary>
    internal static double intensity_of_color(uint clr) {
        double green;
        double red = reverse_gamma_sRGB((byte)clr);
        green = reverse_gamma_sRGB((byte)((ushort)clr >>> 8));
        return reverse_gamma_sRGB((byte)(clr >> 16)) * 0.0722 + (green * 0.7152 + red * 0.2126);
    }

    /// <summary>
    /// Encodes the linear intensity back to sRGB to get the matching gray level. A neutral gray
    /// comes back at about its own channel value, for example 128 to 55 and back to about 128.
    /// </summary>
    internal static double gray_of_color(uint clr) {
        double intensity = intensity_of_color(clr);
        return gamma_sRGB(intensity);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool is_color_light(uint clr) {
        int light;
        if (intensity_of_color(clr) > 127d) {
            light = 1;
        } else {
            light = 0;
        }
        return (byte)light != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool is_color_dark(uint clr) {
        int light;
        if (intensity_of_color(clr) > 127d) {
            light = 1;
        } else {
            light = 0;
        }
        return (byte)((byte)light == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Negates percent and delegates to lighter_color, so every adjustment goes through that one
    /// routine.
    /// </summary>
    internal static uint darker_color(uint clr, int percent) {
        return lighter_color(clr, -percent);
    }

    /// <summary>
    /// Moves a colour away from its own tone. Dark colours are passed to lighter_color with percent
    /// as given; all others get the negated percent.
    /// </summary>
    internal static uint highlight_color(uint clr, int percent) {
        if (is_color_dark(clr)) {
            return lighter_color(clr, percent);
        }
        return lighter_color(clr, -percent);
    }

    /// <summary>
    /// Keeps clrText when its intensity differs from the background's by at least 127. Otherwise it
    /// returns 16777215, which has all three channel bytes at 255 (white), on a dark background and
    /// 0 (black) on a light one. For example, black text on gray 128 gives a difference of 55, the
    /// background is below 127, and the result is white.
    /// </summary>
    internal static uint check_text_color(uint clrText, uint clrBack) {
        double backIntensity;
        double textIntensity = intensity_of_color(clrText);
        backIntensity = intensity_of_color(clrBack);
        if (System.Math.Abs(textIntensity - backIntensity) < 127d) {
            if (backIntensity < 127d) {
                return 16777215u;
            }
            return 0u;
        }
        return clrText;
    }

    /// <summary>
    /// Works on a 0 to 240 scale for hue, lightness and saturation. Integer divisions add half the
    /// divisor first so they round to nearest. Any colour with equal channels, including black and
    /// white, gets saturation 0 and hue 160.
    /// </summary>
    internal static unsafe void RGBtoHLS(uint clrRGB, ushort* H, ushort* L, ushort* S) {
        ushort red = (byte)clrRGB;
        ushort green = (byte)((ushort)clrRGB >>> 8);
        ushort blue = (byte)(clrRGB >> 16);
        
        // The maximum and minimum are found by pairwise comparison, first red against green and
        // then the winner against blue.
        ushort maxRedGreen;
        if ((uint)red <= (uint)green) {
            maxRedGreen = green;
        } else {
            maxRedGreen = red;
        }
        
        ushort maxValue;
        if ((uint)maxRedGreen > (uint)blue) {
            maxValue = maxRedGreen;
        } else {
            maxValue = blue;
        }
        
        ushort minRedGreen;
        if ((uint)red >= (uint)green) {
            minRedGreen = green;
        } else {
            minRedGreen = red;
        }
        
        ushort minValue;
        if ((uint)minRedGreen < (uint)blue) {
            minValue = minRedGreen;
        } else {
            minValue = blue;
        }
        
        int sum = minValue + maxValue;
        // Rounds (max+min)/2 onto the 240 scale. For pure red, the sum 255 gives (61200+255)/510 =
        // 120.
        ushort lightness = (ushort)((sum * 240 + 255) / 510);
        *L = lightness;
        
        // Equal maximum and minimum means gray. This branch also covers black, where sum is 0, and
        // white, where 510-sum is 0, so neither saturation divisor below ever sees 0.
        if (maxValue == minValue) {
            *S = 0;
            *H = 160;
        } else {
            int delta;
            // Saturation divides by the sum in the darker half and by 510 minus the sum in the
            // lighter half. For pure red, (255×240 + 127)/255 = 240.
            if (lightness <= 120u) {
                delta = maxValue - minValue;
                *S = (ushort)((delta * 240 + sum / 2) / sum);
            } else {
                int rest = 510 - minValue - maxValue;
                delta = maxValue - minValue;
                *S = (ushort)((rest / 2 + delta * 240) / rest);
            }
            
            // Each channel's distance from the maximum is scaled to 40, one sixth of 240, and
            // rounded by halfDelta. For pure red, red gives 0 and green and blue each give 40.
            int halfDelta = delta / 2;
            ushort redDelta = (ushort)(((maxValue - red) * 40 + halfDelta) / delta);
            ushort greenDelta = (ushort)(((maxValue - green) * 40 + halfDelta) / delta);
            ushort blueDelta = (ushort)(((maxValue - blue) * 40 + halfDelta) / delta);
            
            int hue;
            // The channel holding the maximum picks the hue sector: red centres on 0, green on 80
            // and blue on 160. For example, pure red gives 40-40 = 0 and pure green gives 40-40+80
            // = 80.
            if (red == maxValue) {
                hue = blueDelta - greenDelta;
            } else if (green == maxValue) {
                hue = redDelta - blueDelta + 80;
            } else {
                hue = greenDelta - redDelta + 160;
            }
            
            // Folds negative results and results over 240 back into the 0 to 240 range.
            if (hue < 0) {
                hue = hue + 240;
            }
            if (hue > 240) {
                hue = hue - 240;
            }
            *H = (ushort)hue;
        }
    }

    /// <summary>
    /// Piecewise level for one channel: it ramps from n1 to n2 as hue goes from 0 to 40, stays at
    /// n2 until 120, ramps back down to n1 until 160, and stays at n1 after that. Adding 20 rounds
    /// the division by 40. A hue above 240 is reduced by 240 only once.
    /// </summary>
    internal static ushort HueToRGB(ushort n1, ushort n2, ushort hue) {
        if (hue > 240u) {
            hue = (ushort)(hue - 240u);
        }
        if (hue < 40u) {
            return (ushort)(((n2 - n1) * hue + 20) / 40 + n1);
        }
        if (hue < 120u) {
            return n2;
        }
        if (hue < 160u) {
            return (ushort)(((n2 - n1) * (160 - hue) + 20) / 40 + n1);
        }
        return n1;
    }

    /// <summary>
    /// With S 0 every channel is the rescaled lightness; for example, L 120 gives 120×255/240 =
    /// 127. Otherwise it computes two levels and samples HueToRGB at hue offsets for each channel.
    /// Tracing pure red (H 0, L 120, S 240) gives magic2 240 and magic1 0, red from HueToRGB at 80
    /// = 240, which rescales to 255, and green from HueToRGB at 0 = 0.
    /// </summary>
    internal static uint HLStoRGB(ushort H, ushort L, ushort S) {
        ushort magic2;
        ushort blue;
        ushort magic1;
        ushort red;
        ushort green;
        
        if (S == 0) {
            blue = (ushort)(L * 255 / 240);
            green = blue;
            red = blue;
        } else {
            if (L <= 120u) {
                // The upper level. At or below mid lightness it is L×(240+S)/240; above it, it is
                // L+S-L×S/240, rounded by adding 120.
                magic2 = (ushort)(((S + 240) * L + 120) / 240);
            } else {
                magic2 = (ushort)(L - (L * S + 120) / 240 + S);
            }
            
            // The lower level sits as far below L as magic2 sits above it.
            magic1 = (ushort)(L * 2u - magic2);
            // Red samples the hue 80 ahead and green samples the hue itself. Each level is
            // rescaled from 240 to 255 with rounding, so 240 becomes (61200+120)/240 = 255.
            red = (ushort)((HueToRGB(magic1, magic2, (ushort)(H + 80)) * 255 + 120) / 240);
            green = (ushort)((HueToRGB(magic1, magic2, H) * 255 + 120) / 240);
            blue = (ushort)((HueToRGB(magic1, magic2, (ushort)(H - 80)) * 255 + 120) / 240);
        }
        
        // Packs the channels back into COLORREF order: red in the low byte, green shifted by 8 and
        // blue shifted by 16.
        return (uint)(byte)green << 8 | (uint)(byte)blue << 16 | (byte)red;
    }

    internal static unsafe void ThemeHelperDestruct(CThemeHelperST* self) {
    }

    internal static unsafe AFX_MSGMAP* GetDummyDialogMessageMap(CDummyDialog* self) {
        return cek();
    }

    internal static unsafe void HostOnSize(ek* self, uint nType, int cx, int cy) {
        WndDefault((CWnd*)self);
    }

    /// <summary>
    /// The first 8 bytes of the em struct hold a GCHandle's IntPtr, which is turned back into the
    /// handle and its target. It returns null while no plugin has been set. The slot must have been
    /// set up by PluginRootConstruct and not yet freed, because a zeroed value can't be converted
    /// into a handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe AtomPluginNet.AtomPluginNetBaseClass PluginRootGet(em* self) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (AtomPluginNet.AtomPluginNetBaseClass)handle.Target;
    }

    internal static unsafe void WndOnSize(CWnd* self, uint nType, int cx, int cy) {
        WndDefault(self);
    }

    internal static unsafe void WndOnGetMinMaxInfo(CWnd* self, tagMINMAXINFO* lpMMI) {
        WndDefault(self);
    }

    internal static unsafe CRuntimeClass* GetDialogBarBaseClass() {
        return DialogBarRuntimeClass();
    }

    /// <summary>
    /// Forwards to CWnd's PreTranslateMessage, so the dialog bar sees the message the same way a
    /// plain window would.
    /// </summary>
    internal static unsafe int DialogBarPreTranslateMessage(CMyDialogBar* self, tagMSG* pMsg) {
        return WndPreTranslateMessage((CWnd*)self, pMsg);
    }

    /// <summary>
    /// Returns 0 on success. On failure it turns the thread's last error into an HRESULT by keeping
    /// the low 16 bits and setting 0x80070000. For example, error 8 becomes 0x80070008. A value
    /// that is 0 or negative as an int is returned unchanged.
    /// </summary>
    internal static unsafe int CriticalSectionInit(ATL.CComCriticalSection* self) {
        uint error;
        int result = 0;
        
        if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)self, 0u, 0u) == 0) {
            error = GetLastError();
            uint hr;
            if ((int)error <= 0) {
                hr = error;
            } else {
                hr = error & 65535u | 2147942400u;
            }
            result = (int)hr;
        }
        
        return result;
    }

    /// <summary>
    /// The first field holds the BSTR, and SysFreeString accepts null, so a holder that never
    /// received a string can be destroyed as well.
    /// </summary>
    internal static unsafe void StringDispIdDestruct(ATL.CComTypeInfoHolder.stringdispid* self) {
        SysFreeString(*(char**)self);
    }

    /// <summary>
    /// Returns 0 and does nothing with resourceData. Locked resource memory is never unlocked
    /// through this call.
    /// </summary>
    internal static unsafe int UnlockResource(void* resourceData) {
        return 0;
    }

    internal static unsafe void CriticalSectionDestruct(ATL.CComCriticalSection* self) {
    }

    internal static unsafe int CriticalSectionTerm(ATL.CComCriticalSection* self) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }

    /// <summary>
    /// Same mapping as in CriticalSectionInit. Win32 code 5 becomes 0x80070005, while 0 and values
    /// whose top bit is already set pass through unchanged.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x) {
        uint hr;
        if ((int)x <= 0) {
            hr = x;
        } else {
            hr = x & 65535u | 2147942400u;
        }
        return (int)hr;
    }

    internal static unsafe void BstrDestruct(ATL.CComBSTR* self) {
        SysFreeString(*(char**)self);
    }

    /// <summary>
    /// One specific HRESULT is routed to MFC's memory exception, and every other value goes to an
    /// OLE exception that carries hr.
    /// </summary>
    internal static void ThrowHResult(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    internal static unsafe void ReleaseInterfaceHolder(ATL.iq* self) {
        cgg(self);
    }

    /// <summary>
    /// Only negative HRESULTs count as failures, so positive success codes pass through without
    /// raising an error.
    /// </summary>
    internal static void CheckComError(int hr) {
        if (hr < 0) {
            _com_issue_error(hr);
        }
    }

    /// <summary>
    /// Initialises self and then deep-copies varSrc into it with VariantCopy. A failed copy is
    /// raised through _com_issue_error, so the caller never sees a failure return.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _variant_t* VariantAssign(_variant_t* self, _variant_t* varSrc) {
        VariantInit((tagVARIANT*)self);
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (hr < 0) {
            _com_issue_error(hr);
        }
        return self;
    }

    /// <summary>
    /// Does nothing and doesn't call the base handler, so OK and Cancel (see DummyDialogOnCancel)
    /// never end this dialog through these handlers.
    /// </summary>
    internal static unsafe void DummyDialogOnOK(CDummyDialog* self) {
    }

    internal static unsafe void DummyDialogOnCancel(CDummyDialog* self) {
    }

    internal static unsafe int DummyDialogPreTranslateMessage(CDummyDialog* self, tagMSG* pMsg) {
        return WndPreTranslateMessage((CWnd*)self, pMsg);
    }

    internal static unsafe void WinFormsControlDestruct(Microsoft.VisualC.MFC.el* self) {
        WndDestruct((CWnd*)self);
    }

    /// <summary>
    /// Allocates a raw 1336-byte block, constructs it with chn and returns it as a CObject. A null
    /// allocation returns null without calling chn. If chn throws, the block is freed and the
    /// exception keeps travelling.
    /// </summary>
    internal static unsafe CObject* CreatePluginObject() {
        CPlugin* plugin;
        bool constructed;
        CPlugin* result;
        
        plugin = (CPlugin*)@new(1336ul);
        constructed = false;
        try {
            if (plugin != null) {
                // constructed turns true only after chn returns. If chn throws, the flag is still
                // false when finally runs, and that is what triggers the release.
                result = chn(plugin);
                constructed = true;
            } else {
                result = null;
                constructed = true;
            }
        } finally {
            if (!constructed) {
                // The unwind helper calls DeleteScalar on the block, freeing the memory without
                // running a destructor, because construction never finished.
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteScalar), (void*)plugin);
            }
        }
        
        return (CObject*)result;
    }

    /// <summary>
    /// Reports CCmdTarget's runtime class as the plugin's base class for MFC type checks.
    /// </summary>
    internal static unsafe CRuntimeClass* GetPluginBaseClass() {
        return CmdTargetRuntimeClass();
    }

    internal static unsafe void PluginDestruct(CPlugin* self) {
        CmdTargetDestruct((CCmdTarget*)self);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PluginHandleMessage(CPlugin* self, uint code, void* pv, IPlugin* pFrom) {
        return true;
    }

    /// <summary>
    /// Returns the first matching add-in instance from the named assembly, or null if the assembly
    /// exports none. All failures from loading, reflection or the constructor reach the caller as
    /// exceptions.
    /// </summary>
    internal static unsafe AtomPluginNet.AtomPluginNetBaseClass LoadNetPlugin(CPlugin* self, string options_string) {
        System.Type type;
        int index;
        System.Type[] types;
        AtomPluginNet.AtomPluginNetBaseClass plugin;
        System.Reflection.Assembly assembly;
        string path;
        
        path = null;
        assembly = null;
        types = null;
        type = null;
        plugin = null;
        try {
            // Joins the full startup folder, the separator, Plugins, the separator and
            // options_string. For example, if the startup folder ends in App and options_string is
            // MyAddIn.dll, the path ends in App, Plugins, MyAddIn.dll. options_string is added as
            // given, so any separators in it reach LoadFrom.
            path = string.Concat(string.Concat((object)string.Concat(string.Concat((object)System.IO.Path.GetFullPath(System.Windows.Forms.Application.StartupPath), (object)System.IO.Path.DirectorySeparatorChar), "Plugins"), (object)System.IO.Path.DirectorySeparatorChar), options_string);
            assembly = System.Reflection.Assembly.LoadFrom(path);
            // Only exported, that is public, types are searched, and in the order GetExportedTypes
            // returns them.
            types = assembly.GetExportedTypes();
            for (index = 0; index < types.Length; index = index + 1) {
                type = types[index];
                // A type qualifies if it is a public class that AtomPluginNetBaseClass can be
                // assigned from, meaning the base class itself or any class derived from it.
                if (type.IsClass && type.IsPublic && typeof(AtomPluginNet.AtomPluginNetBaseClass).IsAssignableFrom(type)) {
                    // CreateInstance needs a public parameterless constructor and throws without
                    // one. The loop stops at the first match, so any later matching classes in the
                    // same assembly are never created.
                    plugin = (AtomPluginNet.AtomPluginNetBaseClass)System.Activator.CreateInstance(type);
                    break;
                }
            }
        } catch (System.Exception) {
            // A bare throw rethrows the same exception with its stack trace unchanged.
            throw;
        }
        return plugin;
    }

    /// <summary>
    /// Every branch returns the value it was given, so the mapping is the identity for all inputs.
    /// -2, -1, 1 to 4 and any other value, including 0, come back as the same int.
    /// </summary>
    internal static unsafe int MapIconCategory(CPlugin* self, AtomPluginNet.AtomIconToolbarCategory icon_category) {
        int category = (int)icon_category;
        int result;
        
        if (category == -1) {
            return -1;
        }
        if (category == 1) {
            return 1;
        }
        if (category == 2) {
            return 2;
        }
        if (category == 3) {
            return 3;
        }
        if (category == 4) {
            return 4;
        }
        if (category != -2) {
            result = category;
        } else {
            result = -2;
        }
        return result;
    }

    /// <summary>
    /// Same GCHandle slot scheme as PluginRootGet, returning the Image held in the mk struct, or
    /// null while none is set.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Drawing.Image ImageRootGet(mk* self) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (System.Drawing.Image)handle.Target;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe mk* ImageRootSet(mk* self, System.Drawing.Image t) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = (object)t;
        return self;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ImageRootDestruct(mk* self) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)self = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe mk* ImageRootConstruct(mk* self) {
        System.IntPtr pointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(void**)self = pointer.ToPointer();
        return self;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe AtomNET.MiddleMan MiddleManRootGet(ml* self) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (AtomNET.MiddleMan)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe AtomNET.MiddleMan MiddleManRootDeref(ml* self) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (AtomNET.MiddleMan)handle.Target;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ml* MiddleManRootSet(ml* self, AtomNET.MiddleMan t) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = (object)t;
        return self;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void MiddleManRootDestruct(ml* self) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)self = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ml* MiddleManRootConstruct(ml* self) {
        System.IntPtr pointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(void**)self = pointer.ToPointer();
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe em* PluginRootSet(em* self, AtomPluginNet.AtomPluginNetBaseClass t) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = (object)t;
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void PluginRootDestruct(em* self) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)self = 0L;
    }

    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe em* PluginRootConstruct(em* self) {
        System.IntPtr pointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(void**)self = pointer.ToPointer();
        return self;
    }

    internal static unsafe AFX_MSGMAP* GetHostMessageMap(ek* self) {
        return ceo();
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.my* AssignEmptyA(std.my* self, std.my* other) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.mz* AssignEmptyB(std.mz* self, std.mz* other) {
        return self;
    }

    internal static unsafe ATL.IAtlStringMgr* GetStringManager() {
        return AfxGetStringManager();
    }

    /// <summary>
    /// Passes the integer template ID as a resource pointer whose value is the ID, cut to 16 bits
    /// like the bitmap IDs above.
    /// </summary>
    internal static unsafe int DialogCreate(CDialog* self, uint nIDTemplate, CWnd* pParentWnd) {
        return DialogCreate(self, (char*)(ushort)nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// Returns 0 without doing anything.
    /// </summary>
    internal static int _AfxInitManaged() {
        return 0;
    }

    internal static unsafe void RectSetEmpty(CRect* self) {
        SetRectEmpty((tagRECT*)self);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GuidEquals(_GUID* guidOne, _GUID* guidOther) {
        int equal;
        if (IsEqualGUID(guidOne, guidOther) == 0) {
            equal = 0;
        } else {
            equal = 1;
        }
        return (byte)equal != 0;
    }

    internal static unsafe IUnknown* UnknownIdentity(IUnknown* self) {
        return self;
    }

    internal static unsafe void AppDestruct(CNET_AtomPluginWrapperApp* self) {
        WinAppDestruct((CWinApp*)self);
    }

    /// <summary>
    /// Runs the base CWinApp initialisation, then initialises OLE, then enables the control
    /// container so OLE and Windows Forms controls can be hosted. The results of all three calls
    /// are ignored, and the method always returns 1.
    /// </summary>
    internal static unsafe int AppInitInstance(CNET_AtomPluginWrapperApp* self) {
        WinAppInitInstance((CWinApp*)self);
        OleInit();
        AfxEnableControlContainer(null);
        return 1;
    }

    /// <summary>
    /// Fixed default of 5000. The two methods that follow return null and 0 in the same way.
    /// </summary>
    internal static unsafe uint AppDefaultTimeout(CWinApp* self) {
        return 5000u;
    }

    internal static unsafe void* AppDefaultHandle(CWinApp* self) {
        return null;
    }

    internal static unsafe uint AppDefaultFlags(CWinApp* self) {
        return 0u;
    }

    /// <summary>
    /// Placement form of new: no memory is allocated, and the object is built at _Where.
    /// </summary>
    internal static unsafe void* @new(ulong size, void* _Where, ab.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe void ExceptionPtrDestruct(std.exception_ptr* self) {
        __ExceptionPtrDestroy((void*)self);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.exception_ptr* ExceptionPtrAssign(std.exception_ptr* self, std.exception_ptr* _Rhs) {
        __ExceptionPtrCopy((void*)self, (void*)_Rhs);
        return self;
    }

    /// <summary>
    /// Copies only the first 8 bytes of the iterator base from _Right to self.
    /// </summary>
    internal static unsafe std._Iterator_base12* IteratorBaseAssign(std._Iterator_base12* self, std._Iterator_base12* _Right) {
        *(long*)self = *(long*)_Right;
        return self;
    }

    /// <summary>
    /// Multiplies in 64 bits and fails if the product doesn't fit in 32 bits, leaving *piResult
    /// untouched. For example, 65536×65536 = 4294967296 exceeds 4294967295 and returns the failure
    /// HRESULT.
    /// </summary>
    internal static unsafe int UIntMultiply(uint* piResult, uint iLeft, uint iRight) {
        ulong product = (ulong)iLeft * (ulong)iRight;
        if (product > 4294967295ul) {
            return -2147024362;
        }
        *piResult = (uint)product;
        return 0;
    }

    /// <summary>
    /// Returns null for a null BSTR. Otherwise it allocates a new BSTR from the byte length, so
    /// embedded nulls and odd byte counts are copied exactly. The caller owns the copy.
    /// </summary>
    internal static unsafe char* BstrCopy(ATL.CComBSTR* self) {
        char* bstr = *(char**)self;
        if (bstr == null) {
            return null;
        }
        return SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool BstrIsNull(ATL.CComBSTR* self) {
        return (byte)(*(long*)self == 0L ? 1 : 0) != 0;
    }

    internal static unsafe int VariantCopyFrom(ATL.CComVariant* self, tagVARIANT* pSrc) {
        return VariantCopy((tagVARIANT*)self, pSrc);
    }

    /// <summary>
    /// Writes the manager pointer into the first field of the nil string data.
    /// </summary>
    internal static unsafe void NilStringDataSetManager(ATL.CNilStringData* self, ATL.IAtlStringMgr* pMgr) {
        *(ATL.IAtlStringMgr**)self = pMgr;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CFileTimeSpan* FileTimeSpanAssign(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span) {
        *(long*)self = *(long*)span;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CDumpContext* DumpContextAssign(CDumpContext* self, CDumpContext* dcSrc) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CHandle* HandleAssign(ATL.CHandle* self, ATL.CHandle* h) {
        if (self != h && *(void**)self != null) {
            CloseHandle(*(void**)self);
        }
        void* handle = *(void**)h;
        *(void**)h = null;
        *(void**)self = handle;
        return self;
    }

    /// <summary>
    /// Overwrites the stored handle; any earlier value is dropped without being closed.
    /// </summary>
    internal static unsafe void HandleAttach(ATL.CHandle* self, void* h) {
        *(void**)self = h;
    }

    /// <summary>
    /// Hands the handle to the caller and clears the holder, so the holder no longer tracks it.
    /// </summary>
    internal static unsafe void* HandleDetach(ATL.CHandle* self) {
        void* handle = *(void**)self;
        *(void**)self = null;
        return handle;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* ReleaseManagedClassFactoriesConstruct(ATL.CAtlReleaseManagedClassFactories* self) {
        return self;
    }

    /// <summary>
    /// Registers cqg with _atexit_m so that it runs during module exit processing.
    /// </summary>
    internal static unsafe void RegisterStringMgrCleanup() {
        _atexit_m((delegate*<void>)(&cqg));
    }

    internal static unsafe ATL.IAtlStringMgr* AsStringManager(ATL.CAtlStringMgr* self) {
        return (ATL.IAtlStringMgr*)self;
    }

    /// <summary>
    /// Calls cqm while the static initializer object is being constructed. InitStringMgr below
    /// calls the same routine directly.
    /// </summary>
    internal static unsafe ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* StringMgrInitializerConstruct(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* self) {
        cqm();
        return self;
    }

    internal static unsafe void* StringMgrInitializerAddress(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* self) {
        return (void*)self;
    }

    internal static unsafe void InitStringMgr() {
        cqm();
    }

    /// <summary>
    /// Tests for overflow before adding: the sum fits only if tRight is no more than MaxValue -
    /// tLeft. For example, MaxValue + 1 fails and leaves *ptResult unchanged.
    /// </summary>
    internal static unsafe int ULongAdd(ulong* ptResult, ulong tLeft, ulong tRight) {
        if (ulong.MaxValue - tLeft < tRight) {
            return -2147024362;
        }
        *(long*)ptResult = (long)(tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// Returns self and ignores the category name. The other TraceCategoryConstruct methods behave
    /// the same way.
    /// </summary>
    internal static unsafe ATL.rz* TraceCategoryConstruct1(ATL.rz* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.sb* TraceCategoryConstruct2(ATL.sb* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.sd* TraceCategoryConstruct3(ATL.sd* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.sf* TraceCategoryConstruct4(ATL.sf* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.sh* TraceCategoryConstruct5(ATL.sh* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.sj* TraceCategoryConstruct6(ATL.sj* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.sl* TraceCategoryConstruct7(ATL.sl* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.sn* TraceCategoryConstruct8(ATL.sn* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.sp* TraceCategoryConstruct9(ATL.sp* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.sr* TraceCategoryConstruct10(ATL.sr* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.st* TraceCategoryConstruct11(ATL.st* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.sv* TraceCategoryConstruct12(ATL.sv* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.sx* TraceCategoryConstruct13(ATL.sx* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.ta* TraceCategoryConstruct14(ATL.ta* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.tc* TraceCategoryConstruct15(ATL.tc* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.te* TraceCategoryConstruct16(ATL.te* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.tg* TraceCategoryConstruct17(ATL.tg* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.ti* TraceCategoryConstruct18(ATL.ti* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.tk* TraceCategoryConstruct19(ATL.tk* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.tn* TraceCategoryConstruct20(ATL.tn* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.tp* TraceCategoryConstruct21(ATL.tp* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.tr* TraceCategoryConstruct22(ATL.tr* self, char* pszCategoryName) {
        return self;
    }

    internal static unsafe ATL.tt* TraceCategoryConstruct23(ATL.tt* self, char* pszCategoryName) {
        return self;
    }

    /// <summary>
    /// A zero tLeft is handled first, both because the product is 0 and because the overflow test
    /// divides by tLeft. Otherwise the product fits only if tRight is no more than MaxValue /
    /// tLeft, and *ptResult is written only on success.
    /// </summary>
    internal static unsafe int ULongMultiply(ulong* ptResult, ulong tLeft, ulong tRight) {
        if (tLeft == 0ul) {
            *(long*)ptResult = 0L;
            return 0;
        }
        if (ulong.MaxValue / tLeft < tRight) {
            return -2147024362;
        }
        *(long*)ptResult = (long)(tLeft * tRight);
        return 0;
    }

    /// <summary>
    /// Checks the bound before adding and writes *ptResult only when the check passes, returning 0
    /// on success.
    /// </summary>
    internal static unsafe int IntAdd(int* ptResult, int tLeft, int tRight) {
        if (int.MaxValue - tLeft < tRight) {
            return -2147024362;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    /// <summary>
    /// Rounds n up to the next multiple of nAlign, which has to be a power of two for the mask to
    /// work. For example, 13 with 8 gives (13+7) &amp; ~7 = 16, and 16 stays 16.
    /// </summary>
    internal static int AlignUp(int n, uint nAlign) {
        return n + (int)nAlign - 1 & ~((int)nAlign - 1);
    }

    /// <summary>
    /// Tests before adding, as ULongAdd does. The sum is written through an int pointer, but the
    /// bits are the same as the uint sum.
    /// </summary>
    internal static unsafe int UIntAdd(uint* ptResult, uint tLeft, uint tRight) {
        if (uint.MaxValue - tLeft < tRight) {
            return -2147024362;
        }
        *(int*)ptResult = (int)(tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// Calls RawDllMain with reason 1 when the object is constructed and with reason 0 when it is
    /// destroyed, bracketing the object's lifetime.
    /// </summary>
    internal static unsafe PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* self) {
        RawDllMain(null, 1u, null);
        return self;
    }

    internal static unsafe void PostRawDllMainDestruct(PostRawDllMain* self) {
        RawDllMain(null, 0u, null);
    }

    /// <summary>
    /// Sends the same reason-0 call as PostRawDllMainDestruct, without needing an object.
    /// </summary>
    internal static unsafe void NotifyRawDllMainDetach() {
        RawDllMain(null, 0u, null);
    }

    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor) {
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetLockHandle() {
        nint pointer;
        if (CleanupHandle != null) {
            pointer = new System.IntPtr(CleanupHandle);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        }
        return null;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void SetLockObject(object value) {
        CleanupHandle = null;
        csu(value);
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLockInitialized() {
        int initialized;
        if (csv() == null) {
            initialized = 0;
        } else {
            initialized = 1;
        }
        return (byte)initialized != 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void AddLockRef() {
        if (!IsLockInitialized()) {
            SetLockObject(new object());
            CleanupDepth = 0;
        }
        CleanupDepth = CleanupDepth + 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ReleaseLockRef() {
        CleanupDepth = CleanupDepth + -1;
        if (CleanupDepth == 0) {
            csw();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterLock() {
        System.Threading.Monitor.Enter(csv());
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ExitLock() {
        System.Threading.Monitor.Exit(csv());
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterLock() {
        bool entered = false;
        if (IsLockInitialized()) {
            EnterLock();
            entered = true;
        }
        return entered;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitLock() {
        bool exited = false;
        if (IsLockInitialized()) {
            ExitLock();
            exited = true;
        }
        return exited;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLock() {
        AddLockRef();
        return IsLockInitialized();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void TerminateLock() {
        ReleaseLockRef();
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m() {
        bool expected = true;
        int result = 0;
        
        if (InitializeLock() == expected) {
            System.IntPtr memory = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            bst = (delegate*<void>*)EncodePointer(memory.ToPointer());
            bsx = bst;
            bsu = 32ul;
            result = 1;
        }
        
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_app_domain() {
        bool expected = true;
        
        if (InitializeLock() == expected) {
            System.IntPtr memory = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(memory.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        
        return 1;
    }

    /// <summary>
    /// Raises one exception that carries both the original load failure and the exception that
    /// followed it during cleanup.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException) {
        throw new d.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Raises d.ModuleLoadException with the message only. The overload below also attaches the
    /// original exception.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage) {
        throw new d.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException) {
        throw new d.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler to the shared module uninitializer. RegisterUnloadEvents uses this to hook
    /// up DomainUnload.
    /// </summary>
    internal static void RegisterUninitializeHandler(System.EventHandler handler) {
        d.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code() {
        uint reason = __scrt_native_dllmain_reason;
        
        switch (reason) {
        case 0:
        case 1:
            return false;
        }
        
        return true;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe int DefaultDomainCallback(void* cookie) {
        System.GC.KeepAlive((object)int.MaxValue);
        return 0;
    }

    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInitializationNeeded() {
        int needed;
        if (ctn() && !buc || cto() && !bui && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized) {
            needed = 1;
        } else {
            needed = 0;
        }
        return (byte)needed != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetInitializedFlag() {
        return bua;
    }

    /// <summary>
    /// The Reset methods below each put one flag or progress marker back to its starting value.
    /// </summary>
    internal static void ResetExitHandlersRegistered() {
        ExitHandlersRegistered = 0;
    }

    internal static void ResetUnloadSignaled() {
        UnloadSignaled = 0;
    }

    internal static void ResetModuleInitialized() {
        ModuleInitialized = false;
    }

    internal static void ResetThirdInitProgress() {
        ThirdInitProgress = d.Progress.NotStarted;
    }

    internal static void ResetFirstInitProgress() {
        FirstInitProgress = d.Progress.NotStarted;
    }

    internal static void ResetFourthInitProgress() {
        FourthInitProgress = d.Progress.NotStarted;
    }

    internal static void ResetSecondInitProgress() {
        SecondInitProgress = d.Progress.NotStarted;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(d.LanguageSupport* self) {
        MessageRootSet((aah*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        ctr();
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(d.LanguageSupport* self) {
        MessageRootSet((aah*)self, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializeHandler(new System.EventHandler(DomainUnload));
    }

    [System.Security.SecurityCritical]
    internal static void RunAppExitCallback() {
        _app_exit_callback();
    }

    [System.Security.SecurityCritical]
    internal static unsafe int NativeExitCallback(void* cookie) {
        _exit_callback();
        buc = false;
        if (buf) {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            buf = false;
        }
        bui = false;
        return 0;
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Security.SecurityCritical]
    internal static void DomainUnload(object sender, System.EventArgs e) {
        if (ExitHandlersRegistered != 0) {
            if (System.Threading.Interlocked.Exchange(ref UnloadSignaled, 1) == 0) {
                bool lastReference = System.Threading.Interlocked.Decrement(ref bud) == 0;
                RunAppExitCallback();
                if ((byte)(lastReference ? 1 : 0) != 0) {
                    cui();
                }
            }
        }
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void Cleanup(d.LanguageSupport* self, System.Exception innerException) {
        bool lastReference;
        try {
            lastReference = (byte)(System.Threading.Interlocked.Decrement(ref bud) == 0 ? 1 : 0) != 0;
            RunAppExitCallback();
            if (lastReference) {
                cui();
            }
        } catch (System.Exception nestedException) {
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
    }

    [System.Security.SecurityCritical]
    internal static unsafe d.LanguageSupport* LanguageSupportConstruct(d.LanguageSupport* self) {
        MessageRootConstruct((aah*)self);
        return self;
    }

    [System.Security.SecurityCritical]
    internal static unsafe void LanguageSupportDestruct(d.LanguageSupport* self) {
        MessageRootDestruct((aah*)self);
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void Initialize(d.LanguageSupport* self) {
        bool referenced;
        referenced = false;
        // The inner try is empty, so the work sits in a finally block, which a thread abort can't
        // interrupt. The increment of bud and the referenced flag therefore always change
        // together.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            MessageRootSet((aah*)self, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try {
            } finally {
                System.Threading.Interlocked.Increment(ref bud);
                referenced = true;
            }
            cuf(self);
        } catch (System.Exception exception) {
            // Cleanup runs only if the increment happened, so bud is never decremented for a
            // reference that was never taken.
            if (referenced) {
                Cleanup(self, exception);
            }
            // Reads the message at the moment of failure. Any stage that called MessageRootSet on
            // this same object before throwing replaces the general text with its own.
            ThrowModuleLoadException(MessageRootGet((aah*)self), exception);
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe string MessageRootGet(aah* self) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (string)handle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe aah* MessageRootSet(aah* self, string t) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = (object)t;
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void MessageRootDestruct(aah* self) {
        nint pointer;
        System.Runtime.InteropServices.GCHandle handle;
        
        pointer = new System.IntPtr(*(long*)self);
        handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(long*)self = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe aah* MessageRootConstruct(aah* self) {
        System.IntPtr pointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(void**)self = pointer.ToPointer();
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle() {
        return typeof(d.ThisModule).Module.ModuleHandle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        System.IntPtr functionPointer;
        System.RuntimeMethodHandle methodHandle;
        
        System.ModuleHandle moduleHandle = GetThisModuleHandle();
        methodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
        functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
