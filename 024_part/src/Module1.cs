/*
 * Declares the native imports and managed glue that a mixed native and managed module needs. It
 * covers object factories that build objects in raw memory and free that memory if a constructor
 * throws, overflow-checked array allocators, buffer and string helpers, COM pointer accessors, a
 * combo-box window procedure, path parsing, and the module's load, exit and app-domain
 * bookkeeping. Most methods do little themselves and forward to imports or to short-named helpers.
 * Failures become HRESULTs and are raised through ThrowHResult or _com_issue_error. Loading runs
 * through LoadModuleSafely, which raises a shared counter that OnProcessExit and
 * OnLoadFailureCleanup lower again. Managed objects are reached from native slots through
 * GCHandles, which must be allocated before their target is set or read and freed last.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// End of the app-domain exit-callback list. _initatexit_app_domain sets it equal to
    /// __onexitbegin_app_domain, so right after setup the list is empty. FixedAddressValueType
    /// keeps this static at one fixed address, so native code can hold a pointer to it across
    /// garbage collections.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate* <void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value that GetStateHandleValue turns back into a handle; null means nothing is
    /// stored here. SetStateHandleValue clears it before passing the new object to clc.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* managedHandle;

    /// <summary>
    /// Nesting count for AddStateReference and ReleaseStateReference. It is reset to 0 when
    /// AddStateReference has to create the state object, and ReleaseStateReference calls cle when
    /// the count falls back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int initDepth;

    /// <summary>
    /// Capacity of the app-domain exit list in entries. It is 32 because the 256-byte block
    /// allocated for the list holds 32 eight-byte function pointers.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list, stored in EncodePointer form, so it must go through
    /// DecodePointer before anything dereferences it.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate* <void>* __onexitbegin_app_domain;

    /// <summary>
    /// 0 until OnProcessExit passes its guard for the first time. Interlocked.Exchange sets it to 1
    /// so any later or concurrent call skips the exit work. ResetExitFlag returns it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitCallbackRaised;

    /// <summary>
    /// First of four progress values kept at a fixed address. In this class it is only written by
    /// ResetProgressFirst, which sets it to its default.
    /// </summary>
    [FixedAddressValueType]
    internal static Localization.Progress progressFirst;

    /// <summary>
    /// Second progress value; ResetProgressSecond sets it back to default.
    /// </summary>
    [FixedAddressValueType]
    internal static Localization.Progress progressSecond;

    /// <summary>
    /// OnProcessExit does nothing while this is 0, even when the exit flag is still clear;
    /// ResetExitRegistered sets it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitRegistered;

    /// <summary>
    /// Exit marker that ResetIsExiting sets to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool isExiting;

    /// <summary>
    /// Third progress value; ResetProgressThird sets it back to default.
    /// </summary>
    [FixedAddressValueType]
    internal static Localization.Progress progressThird;

    /// <summary>
    /// Fourth progress value; ResetProgressFourth sets it back to default.
    /// </summary>
    [FixedAddressValueType]
    internal static Localization.Progress progressFourth;

    /// <summary>
    /// Kernel32 import that reverses EncodePointer. The exit-list pointers written by _initatexit_m
    /// and _initatexit_app_domain are stored encoded, so they need this before use.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Kernel32 import that encodes a pointer for storage. Both _initatexit methods pass it the
    /// address of the freshly allocated 256-byte exit-list block.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* EncodePointer(void* _Ptr);
    
    /// <summary>
    /// First of the cdecl imports. Each sets PreserveSig, so return values come back unchanged, and
    /// SetLastError, so the Win32 last-error value is captured after the call.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.br* ConcatStrings(ATL.br* p0, ATL.br* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeStringBuffer(ATL.br* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.br* AppendAnsi(ATL.br* p0, sbyte* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.br* CopyString(ATL.br* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetBufferPointer(ATL.bs* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetLength(ATL.bs* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.br* CopyString(ATL.br* p0, char* p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.br* CopyString(ATL.br* p0, sbyte* p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong wcsnlen(char* p0, ulong p1);

    /// <summary>
    /// C allocator behind AllocateBlock, AllocateCharBlock and the AllocateTemp buffer methods.
    /// Each of them treats a null return as out of memory and raises it through ThrowHResult.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* malloc(ulong p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// Writes the length prefix of a string record. WriteStringToArchive passes flag 0 and
    /// WriteWideStringToArchive passes flag 1, each before the character bytes, so a reader meets
    /// the length first.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxWriteStringLength(CArchive* p0, ulong p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong AfxReadStringLength(CArchive* p0, int* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

    /// <summary>
    /// ThrowHResult calls this only for the one HRESULT it treats as out of memory.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    /// <summary>
    /// ThrowHResult's route for every other HRESULT, with the code passed on unchanged.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    /// <summary>
    /// Releases blocks from malloc. The Free...Block and FreeTemp... methods pass it the first word
    /// of their holder, and FreePluginBuffer passes it any non-null buffer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CArchive* WriteTime(CArchive* p0, ATL.CTime* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ReadFlags(CArchive* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CloseArchive(CArchive* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int strncpy_s(sbyte* p0, ulong p1, sbyte* p2, ulong p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxThrowArchiveException(int p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetWideBuffer(ATL.ds* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteUInt32(CArchive* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteObject(CArchive* p0, CObject* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CObject* ReadObject(CArchive* p0, CRuntimeClass* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxClassInit(CRuntimeClass* p0);

    /// <summary>
    /// Parameterless import that almost every Get...RuntimeClass method in this class returns
    /// directly. Only GetPluginRuntimeClass uses GetCmdTargetRuntimeClass instead.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* GetRuntimeClass();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// Single-argument delete used by DeleteRaw, the callback the factories give to
    /// ___CxxCallUnwindDelDtor when a constructor throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LocalFree(void* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBlock(void* p0, ulong p1);

    /// <summary>
    /// Raw allocator behind every Create...Object factory and behind the small-size path of the
    /// Allocate... array helpers. Every caller here checks the result for null before building
    /// anything in it.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateRawMemory(ulong p0);

    /// <summary>
    /// Sized delete that AssignBstr uses to return its 24-byte block when bix throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, ulong p1);

    /// <summary>
    /// Raises a COM error for an HRESULT. AssignBstr uses it when its allocation fails, and the
    /// MSXML accessors use it when the wrapped pointer is null.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReportAnsiError(sbyte* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong strnlen(sbyte* p0, ulong p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ReadBytes(CArchive* p0, void* p1, uint p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteBytes(CArchive* p0, void* p1, uint p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void HandleNarrowText(sbyte* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* ReplaceRange(ATL.eb* p0, ATL.eb* p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InsertChars(ATL.eb* p0, char* p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* SetWideString(ATL.eb* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.IAtlStringMgr* GetStringManager(ATL.eb* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* AssignString(ATL.eb* p0, ATL.IAtlStringMgr* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyWideRange(ATL.ds* p0, char* p1, int p2, char* p3, int p4);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* JoinStrings(ATL.eb* p0, ATL.eb* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* AssignString(ATL.eb* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* AssignString(ATL.eb* p0, ATL.eb* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetByteLength(ATL.ds* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* JoinStrings(ATL.eb* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyString(ATL.eb* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* AssignString(ATL.eb* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.br* AppendNarrow(ATL.br* p0, sbyte* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.br* AppendNarrow(ATL.br* p0, ATL.bs* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.br* CopyString(ATL.br* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.br* CopyString(ATL.br* p0, ATL.br* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CompareWide(ATL.eb* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CompareNarrow(ATL.br* p0, sbyte* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.IAtlStringMgr* GetNarrowStringManager(ATL.br* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.br* CopyString(ATL.br* p0, ATL.IAtlStringMgr* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReplaceNarrowRange(ATL.bs* p0, sbyte* p1, int p2, sbyte* p3, int p4);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong ReadCount(CArchive* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteCount(CArchive* p0, ulong p1);

    /// <summary>
    /// Read by ThrowLastError, TryLockSection and GetLastHResult, which all map the Win32 code into
    /// HRESULT form the same way.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _recalloc(void* p0, ulong p1, ulong p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* calloc(ulong p0, ulong p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

    /// <summary>
    /// Allocator for AllocateTaskBuffer and AllocateTaskArray. Both check that the byte count fits
    /// in 32 bits before they call it.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CoTaskMemAlloc(ulong p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWinThread* AfxGetThread();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ShowWindowMessage(CWnd* p0, char* p1, char* p2, uint p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COleVariant* InitOleVariant(COleVariant* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tagVARIANT* DetachOleVariant(COleVariant* p0, tagVARIANT* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint AddRefTarget(CCmdTarget* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ReleaseTarget(CCmdTarget* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RestoreModuleState(AFX_MAINTAIN_STATE2* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MAINTAIN_STATE2* SaveModuleState(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyObjectFactory(COleObjectFactory* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COleObjectFactory* CreateObjectFactory(COleObjectFactory* p0, _GUID* p1, CRuntimeClass* p2, int p3, int p4, char* p5);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint QueryTargetInterface(CCmdTarget* p0, void* p1, void** p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyCmdTarget(CCmdTarget* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxOleUnlockApp();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxOleLockApp();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EnableAutomation(CCmdTarget* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OnFinalReleaseTarget(CCmdTarget* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CCmdTarget* InitCmdTarget(CCmdTarget* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* GetCmdTargetRuntimeClass();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VarR8FromStr(char* p0, uint p1, uint p2, double* p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetArrayElement(CStringArray* p0, long p1, ATL.eb* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RemoveArrayRange(CStringArray* p0, long p1, long p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* JoinStrings(ATL.eb* p0, sbyte* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetArrayElement(CStringArray* p0, long p1, char* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InsertArrayRange(CStringArray* p0, long p1, long p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _isnan(double p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ClearArray(CStringArray* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CStringArray* CopyArray(CStringArray* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsKindOf(CObject* p0, CRuntimeClass* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateMemory(ulong p0);

    /// <summary>
    /// ClearOleVariant passes its COleVariant here as a VARIANT, relying on the two sharing one
    /// start address.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantClear(tagVARIANT* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBlock(void* p0);

    /// <summary>
    /// FreeComBstr passes the stored string pointer here without clearing the slot afterwards.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SysFreeString(char* p0);
    
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringLen(char* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* _errno();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocString(char* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* CloneString(ATL.eb* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* TrimString(ATL.eb* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* UpperString(ATL.eb* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetCharAt(ATL.eb* p0, int p1, char* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* AssignString(ATL.eb* p0, sbyte p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsEmptyBuffer(ATL.ds* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* AssignString(ATL.eb* p0, sbyte* p1, ATL.IAtlStringMgr* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetScrollPos(HWND__* p0, int p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsRectEmpty(tagRECT* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LoadImageW(HINSTANCE__* p0, char* p1, uint p2, int p3, int p4, uint p5);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* GetDcHandle(CDC* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SelectGdiObject(CGdiObject* p0, void* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetObjectW(void* p0, int p1, void* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetCurrentObject(HDC__* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CopyRect(tagRECT* p0, tagRECT* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FillRectWithColor(CDC* p0, tagRECT* p1, uint p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SetBackgroundMode(CDC* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetSysColor(int p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SetTextColor(CDC* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetBkColor(HDC__* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetTextColor(HDC__* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AttachDc(CDC* p0, HDC__* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseDcHandle(CDC* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDC* CloneDc(CDC* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetItemText(CComboBox* p0, int p1, ATL.eb* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long GetWindowId(CWnd* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int KillTimer(HWND__* p0, ulong p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* FromHandle(HWND__* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetParent(HWND__* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PostMessageW(HWND__* p0, uint p1, ulong p2, long p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DetachWindow(CWnd* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InvalidateRect(HWND__* p0, tagRECT* p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetSystemMetrics(int p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetWindowTitle(CWnd* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* AssignString(ATL.eb* p0, sbyte* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetTextExtentPoint32W(HDC__* p0, char* p1, int p2, tagSIZE* p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CFont* SelectFont(CDC* p0, CFont* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CGdiObject* FromGdiHandle(void* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDC* FromDcHandle(HDC__* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* GetDC(HWND__* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long SendMessageW(HWND__* p0, uint p1, ulong p2, long p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetWindowTextValue(CWnd* p0, ATL.eb* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ResetBuffer(ATL.ds* p0);

    /// <summary>
    /// CreateComboControl checks this for 0 before it runs bvc, so the setup step needs a created
    /// window.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CreateChildWindow(CWnd* p0, uint p1, CWnd* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsWindow(HWND__* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetComboBoxInfo(HWND__* p0, tagCOMBOBOXINFO* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DestroyIcon(HICON__* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeleteGdiObject(CGdiObject* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AfxMessageBox(char* p0, uint p1, uint p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* GetParentWindow(CWnd* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ShowWindowSafe(CWnd* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ResetComboBox(CComboBox* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyChildWindow(CWnd* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnableWindow(HWND__* p0, int p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OnDeleteItem(CComboBox* p0, tagDELETEITEMSTRUCT* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long SetWindowLongPtrW(HWND__* p0, int p1, long p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long GetWindowLongPtrW(HWND__* p0, int p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringByteLen(char* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* FormatAnsi(sbyte* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* AssignString(ATL.eb* p0, sbyte* p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* AssignString(ATL.eb* p0, char* p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetWideText(ATL.ds* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.eb* ExtractSubstring(ATL.eb* p0, ATL.eb* p1, int p2, int p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetCharValue(ATL.ds* p0, int p1, [MarshalAs(UnmanagedType.U2)]char p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyBuffer(ATL.ds* p0, ATL.ds* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyBuffer(ATL.ds* p0, char* p1);

    /// <summary>
    /// TryLockSection calls this with two zero arguments and treats a 0 result as failure that it
    /// reports through GetLastError.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TryEnterSection(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UnregisterClassW(char* p0, HINSTANCE__* p1);

    /// <summary>
    /// RaiseNativeException always calls this with zero arguments and a null argument array.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RaiseException(uint p0, uint p1, uint p2, ulong* p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetCurrentThreadId();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetLastError(uint p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AtlThunkData_t* AtlThunk_AllocateData();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AtlThunk_InitData(AtlThunkData_t* p0, void* p1, ulong p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DestroyWindow(HWND__* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDeviceCaps(HDC__* p0, int p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetTextMetricsW(HDC__* p0, tagTEXTMETRICW* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetTextExtentPointW(HDC__* p0, char* p1, int p2, tagSIZE* p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SelectObject(HDC__* p0, void* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeleteObject(void* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetDialogBaseUnits();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int MulDiv(int p0, int p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ShowWindow(HWND__* p0, int p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MoveWindow(HWND__* p0, int p1, int p2, int p3, int p4, int p5);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WinHelpW(HWND__* p0, char* p1, uint p2, ulong p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringLen(char* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsDialogMessageW(HWND__* p0, tagMSG* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetSliderRange(CSliderCtrl* p0, int p1, int p2, int p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ResetButton(CButton* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetWindowHandle(CWnd* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetDlgItem(HWND__* p0, int p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetWindowHandle(CWnd* p0, HWND__* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LockResource(void* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AtlThunk_FreeData(AtlThunkData_t* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* LoadLibraryExW(char* p0, void* p1, uint p2);

    /// <summary>
    /// FindStringResource passes the block number and the resource type as integer values cast to
    /// pointers.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* wcsstr(char* p0, char* p1);

    /// <summary>
    /// Target of ReallocTaskArray, reached only after the new size has passed the 32-bit check.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CoTaskMemRealloc(void* p0, ulong p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegDeleteValueW(HKEY__* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegCreateKeyExW(HKEY__* p0, char* p1, uint p2, char* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VarUI4FromStr(char* p0, uint p1, uint p2, uint* p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReportException(CException* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegSetValueExW(HKEY__* p0, char* p1, uint p2, uint p3, byte* p4, uint p5);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcsncpy_s(char* p0, ulong p1, char* p2, ulong p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int lstrcmpiW(char* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegEnumKeyExW(HKEY__* p0, uint p1, char* p2, uint* p3, uint* p4, char* p5, uint* p6, _FILETIME* p7);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegQueryInfoKeyW(HKEY__* p0, char* p1, uint* p2, uint* p3, uint* p4, uint* p5, uint* p6, uint* p7, uint* p8, uint* p9, uint* p10, _FILETIME* p11);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegCloseKey(HKEY__* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegDeleteKeyW(HKEY__* p0, char* p1);

    /// <summary>
    /// GetPathRootLength and FindExtension advance through their strings with this rather than with
    /// pointer increments.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* CharNextW(char* p0);

    /// <summary>
    /// FreeTaskMemory frees through this and then nulls the slot.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CoTaskMemFree(void* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FreeLibrary(HINSTANCE__* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ClearEdit(CEdit* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ResetSlider(CSliderCtrl* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ResetListBox(CListBox* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegisterServer(ATL.CAtlComModule* p0, int p1, _GUID* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StringFromGUID2(_GUID* p0, char* p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcscat_s(char* p0, ulong p1, char* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcscpy_s(char* p0, ulong p1, char* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int LoadTypeLib(char* p0, ITypeLib** p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UnregisterServer(ATL.CAtlComModule* p0, int p1, _GUID* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ComputeExitCode(int p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxDllCanUnloadNow();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AfxDllGetClassObject(_GUID* p0, _GUID* p1, void** p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* ResolvePointer(void* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* UnresolvePointer(void* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CAtlComModule* InitComModule(ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TermComModule(ATL.CAtlComModule* p0);

    /// <summary>
    /// InitInstance passes null here after OLE setup.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxEnableControlContainer(COccManager* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int InitializeOle();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitApplication(CWinApp* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ExitApplication(CWinApp* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWinApp* SetAppName(CWinApp* p0, char* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseComModule(ATL.CAtlComModule* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte* GetMemFileBuffer(CMemFile* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong GetMemFileLength(CMemFile* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FlushArchive(CArchive* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMemFile* AttachMemFile(CMemFile* p0, byte* p1, uint p2, uint p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ResetArchive(CArchive* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CArchive* OpenArchive(CArchive* p0, CFile* p1, uint p2, int p3, void* p4);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CloseMemFile(CMemFile* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMemFile* AttachMemFile(CMemFile* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.br* ConcatNarrow(ATL.br* p0, sbyte* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* GetModuleHandleA(sbyte* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// InitPostRawDllMain calls this with reason 1 and ExitPostRawDllMain with reason 0, both with
    /// null module and reserved arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception_context();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// RunModuleExit calls this only while bap is set, then clears bap, so the call happens once
    /// per setup.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_wait(uint p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    internal static unsafe void ResetExpParam(multi_exp_param* a)
    {
    }

    /// <summary>
    /// Forwards the pointer unchanged to bcf.
    /// </summary>
    internal static unsafe void DestroyAny(NativeLayouts.any* a)
    {
        bcf(a);
    }

    /// <summary>
    /// Factory that either hands out a waiting instance or builds a new object in raw memory. A
    /// pointer left in the static slot is taken first, and the slot is nulled so that instance goes
    /// out only once. Otherwise 136 bytes are allocated and bex constructs the object in place. A
    /// failed allocation returns null rather than throwing.
    /// </summary>
    internal static unsafe CObject* CreateSpeObject()
    {
        // A non-null slot wins over a new allocation; clearing it before returning keeps the next
        // call from getting the same object.
        SPESTRUCT* ptr = rh;
        if (ptr != null)
        {
            rh = null;
            return (CObject*)ptr;
        }

        // 136 bytes is the raw size reserved for this object, and bex builds it in place.
        var ptr2 = (SPESTRUCT*)AllocateRawMemory(136ul);
        // flag records that construction finished. It is set in both branches, so the finally
        // block only sees false while an exception from bex is unwinding.
        var flag = false;
        SPESTRUCT* result2;

        try
        {
            // A null block skips construction, and the method then returns null.
            if (ptr2 != null)
            {
                result2 = bex(ptr2);
                flag = true;
            }
            else
            {
                result2 = null;
                flag = true;
            }
        }
        finally
        {
            // Only a throw from bex leaves flag false. ___CxxCallUnwindDelDtor then releases the
            // raw block through DeleteRaw so the unwinding exception does not leak it.
            if (!flag)
            {
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)(&DeleteRaw), ptr2);
            }
        }

        // The result is cast to CObject without any address adjustment, so the object is taken to
        // begin with its CObject part.
        return (CObject*)result2;
    }

    /// <summary>
    /// Returns the shared GetRuntimeClass import result; no per-type lookup happens here.
    /// </summary>
    internal static unsafe CRuntimeClass* GetSpeRuntimeClass()
    {
        return GetRuntimeClass();
    }

    /// <summary>
    /// Same slot-then-construct pattern as CreateSpeObject, with a 56-byte block and bbt as the
    /// constructor.
    /// </summary>
    internal static unsafe CObject* CreateMpObject()
    {
        // A pointer waiting in the slot is returned once and the slot cleared, skipping the
        // allocation.
        MPSTRUCT* ptr = rc;
        if (ptr != null)
        {
            rc = null;
            return (CObject*)ptr;
        }

        var ptr2 = (MPSTRUCT*)AllocateRawMemory(56ul);
        var flag = false;
        MPSTRUCT* result2;

        try
        {
            if (ptr2 != null)
            {
                result2 = bbt(ptr2);
                flag = true;
            }
            else
            {
                result2 = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                // Frees the 56-byte block only when bbt threw before flag was set.
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)(&DeleteRaw), ptr2);
            }
        }

        return (CObject*)result2;
    }

    /// <summary>
    /// Returns the shared GetRuntimeClass import result.
    /// </summary>
    internal static unsafe CRuntimeClass* GetMpRuntimeClass()
    {
        return GetRuntimeClass();
    }

    /// <summary>
    /// Same slot-then-construct pattern, with a 10320-byte block and bfa as the constructor.
    /// </summary>
    internal static unsafe CObject* CreateWlObject()
    {
        WLSTRUCT* ptr = qy;
        if (ptr != null)
        {
            qy = null;
            return (CObject*)ptr;
        }

        var ptr2 = (WLSTRUCT*)AllocateRawMemory(10320ul);
        var flag = false;
        WLSTRUCT* result2;

        try
        {
            if (ptr2 != null)
            {
                result2 = bfa(ptr2);
                flag = true;
            }
            else
            {
                result2 = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                // Frees the 10320-byte block only when bfa threw.
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)(&DeleteRaw), ptr2);
            }
        }

        return (CObject*)result2;
    }

    /// <summary>
    /// Returns the shared GetRuntimeClass import result.
    /// </summary>
    internal static unsafe CRuntimeClass* GetWlRuntimeClass()
    {
        return GetRuntimeClass();
    }

    /// <summary>
    /// Same slot-then-construct pattern, with a 640-byte block and bfg as the constructor.
    /// </summary>
    internal static unsafe CObject* CreateWlTypeObject()
    {
        WLTYPESTRUCT* ptr = qu;
        if (ptr != null)
        {
            qu = null;
            return (CObject*)ptr;
        }

        var ptr2 = (WLTYPESTRUCT*)AllocateRawMemory(640ul);
        var flag = false;
        WLTYPESTRUCT* result2;

        try
        {
            if (ptr2 != null)
            {
                result2 = bfg(ptr2);
                flag = true;
            }
            else
            {
                result2 = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                // Frees the 640-byte block only when bfg threw.
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)(&DeleteRaw), ptr2);
            }
        }

        return (CObject*)result2;
    }

    /// <summary>
    /// Returns the shared GetRuntimeClass import result.
    /// </summary>
    internal static unsafe CRuntimeClass* GetWlTypeRuntimeClass()
    {
        return GetRuntimeClass();
    }

    /// <summary>
    /// Same slot-then-construct pattern, with a 9240-byte block and bfj as the constructor.
    /// </summary>
    internal static unsafe CObject* CreateWlAdvObject()
    {
        WLADVSTRUCT* ptr = qq;
        if (ptr != null)
        {
            qq = null;
            return (CObject*)ptr;
        }

        var ptr2 = (WLADVSTRUCT*)AllocateRawMemory(9240ul);
        var flag = false;
        WLADVSTRUCT* result2;

        try
        {
            if (ptr2 != null)
            {
                result2 = bfj(ptr2);
                flag = true;
            }
            else
            {
                result2 = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                // Frees the 9240-byte block only when bfj threw.
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)(&DeleteRaw), ptr2);
            }
        }

        return (CObject*)result2;
    }

    /// <summary>
    /// Returns the shared GetRuntimeClass import result.
    /// </summary>
    internal static unsafe CRuntimeClass* GetWlAdvRuntimeClass()
    {
        return GetRuntimeClass();
    }

    /// <summary>
    /// Returns the shared GetRuntimeClass import result, like the other runtime-class getters here.
    /// </summary>
    internal static unsafe CRuntimeClass* GetSpeDescriptionRuntimeClass()
    {
        return GetRuntimeClass();
    }

    internal static unsafe void ResetSpeDescription(SpeDescriptionObj* a)
    {
    }

    internal static unsafe CRuntimeClass* GetDeviceParametersRuntimeClass()
    {
        return GetRuntimeClass();
    }

    internal static unsafe void ResetDeviceParameters(DeviceParametersObj* a)
    {
    }

    internal static unsafe CRuntimeClass* GetDeviceRuntimeClass()
    {
        return GetRuntimeClass();
    }

    /// <summary>
    /// Like the factories above but without a waiting-instance slot: every call allocates 40 bytes
    /// and runs bfc in them, returning null if the allocation fails.
    /// </summary>
    internal static unsafe CObject* CreateSmpObject()
    {
        var ptr = (SMPSTRUCT*)AllocateRawMemory(40ul);
        var flag = false;
        SMPSTRUCT* result;

        try
        {
            if (ptr != null)
            {
                result = bfc(ptr);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                // Frees the 40-byte block only when bfc threw before flag was set.
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)(&DeleteRaw), ptr);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetSmpRuntimeClass()
    {
        return GetRuntimeClass();
    }

    internal static unsafe void ResetPlotStatistics(PlotStatistics* a)
    {
    }

    internal static unsafe CRuntimeClass* GetPlotStatisticsRuntimeClass()
    {
        return GetRuntimeClass();
    }

    internal static unsafe CRuntimeClass* GetSignalRuntimeClass()
    {
        return GetRuntimeClass();
    }

    internal static unsafe void ResetSignalStatus(SignalStatusObj* a)
    {
    }

    internal static unsafe CRuntimeClass* GetSignalStatusRuntimeClass()
    {
        return GetRuntimeClass();
    }

    /// <summary>
    /// Hands the same address to bgf under two layouts, bv and bw, so both views refer to one
    /// object.
    /// </summary>
    internal static unsafe void TidyBlockVector(NativeLayouts.bn* a)
    {
        bgf((NativeLayouts.bv*)a, (NativeLayouts.bw*)a);
    }

    internal static unsafe void ClearStringStorage(NativeLayouts.bt* a)
    {
    }

    internal static unsafe void ClearStringUnion(NativeLayouts.bu._Bxty* a)
    {
    }

    /// <summary>
    /// Writes a narrow string as a length prefix followed by its raw bytes, one byte per character,
    /// and returns the archive so writes can be chained.
    /// </summary>
    internal static unsafe CArchive* WriteStringToArchive(CArchive* a, ATL.br* str)
    {
        // The prefix goes first with flag 0; the wide writer passes 1 here instead.
        AfxWriteStringLength(a, (ulong)GetLength((ATL.bs*)str), 0);
        // For narrow text the byte count equals the character count, so the length serves as the
        // byte count for WriteBytes.
        var uCount = (uint)GetLength((ATL.bs*)str);
        // The bytes come straight from the string's own buffer; no copy is made before writing.
        var str2 = GetBufferPointer((ATL.bs*)str);
        WriteBytes(a, (void*)str2, uCount);
        return a;
    }

    /// <summary>
    /// Allocates room for _Count elements of 72 bytes. Large requests go through bhn, small ones
    /// through AllocateRawMemory, and a zero count returns null.
    /// </summary>
    internal static unsafe NativeLayouts.cd* AllocateBlocks72(NativeLayouts.bw* a, ulong _Count)
    {
        // 256204778801521550 is the largest count whose 72-byte total fits in a ulong:
        // 256204778801521550 * 72 = 18446744073709551600, just under ulong.MaxValue. Any larger
        // count calls bia first.
        if (_Count > 256204778801521550ul)
        {
            bia();
        }

        var num = _Count * 72ul;
        void* result;
        // Totals of 4096 bytes or more take the bhn path. For example 100 elements need 7200 bytes
        // and go to bhn, while 10 elements need 720 bytes and use AllocateRawMemory.
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            // A zero count allocates nothing, so callers get null for an empty request.
            result = null;
        }

        return (NativeLayouts.cd*)result;
    }

    /// <summary>
    /// Fixed limit that does not depend on the container passed in: 9223372036854775806, one less
    /// than long.MaxValue.
    /// </summary>
    internal static unsafe ulong MaxSize(NativeLayouts.bl* a)
    {
        return 9223372036854775806ul;
    }

    /// <summary>
    /// Same tiered allocation for 2-byte characters. 9223372036854775807 * 2 = 18446744073709551614
    /// is the largest product that still fits, so bia is called above that count.
    /// </summary>
    internal static unsafe char* AllocateWideChars(NativeLayouts.bz* a, ulong _Count)
    {
        if (_Count > 9223372036854775807ul)
        {
            bia();
        }

        var num = _Count * 2ul;
        void* result;
        if (num >= 4096ul)
        {
            // 2048 or more characters reach 4096 bytes and use bhn; fewer nonzero characters use
            // AllocateRawMemory.
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (char*)result;
    }

    /// <summary>
    /// Frees the block that AllocateBlock stored in the holder's first word.
    /// </summary>
    internal static unsafe void FreeBlock(ATL.ce* a)
    {
        free(*(void**)a);
    }

    /// <summary>
    /// Tiered allocation for 88-byte parameter records. 209622091746699450 * 88 =
    /// 18446744073709551600 is the last total that fits a ulong, so larger counts call bia.
    /// </summary>
    internal static unsafe multi_exp_param* AllocateExpParams(NativeLayouts.bx* a, ulong _Count)
    {
        if (_Count > 209622091746699450ul)
        {
            bia();
        }

        // 47 records need 4136 bytes and take the bhn path; 46 need 4048 and use
        // AllocateRawMemory.
        var num = _Count * 88ul;
        void* result;
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (multi_exp_param*)result;
    }

    /// <summary>
    /// Allocates nBytes with malloc and stores the pointer in the holder's first word. A null
    /// result is raised as out of memory through ThrowHResult before the holder is written.
    /// </summary>
    internal static unsafe void AllocateBlock(ATL.ce* a, ulong nBytes)
    {
        var ptr = (sbyte*)malloc(nBytes);
        if (ptr == null)
        {
            ThrowHResult(-2147024882);
        }

        *(sbyte**)a = ptr;
    }

    /// <summary>
    /// Passes the same address to bhe under the ci layout.
    /// </summary>
    internal static unsafe void ReleaseCkBlock(NativeLayouts.ck* a)
    {
        bhe((NativeLayouts.ci*)a);
    }

    internal static unsafe void DumpObject(CObject* a, CDumpContext* dc)
    {
    }

    internal static unsafe void AssertValidObject(CObject* a)
    {
    }

    /// <summary>
    /// Character-buffer twin of AllocateBlock: malloc, a null check raised through ThrowHResult,
    /// then the pointer goes into the holder's first word.
    /// </summary>
    internal static unsafe void AllocateCharBlock(ATL.cf* a, ulong nBytes)
    {
        var ptr = (char*)malloc(nBytes);
        if (ptr == null)
        {
            ThrowHResult(-2147024882);
        }

        *(char**)a = ptr;
    }

    /// <summary>
    /// Multiplies two ulongs and raises an HRESULT instead of wrapping when the product would
    /// overflow.
    /// </summary>
    internal static ulong MultiplyChecked(ulong tLeft, ulong tRight)
    {
        ulong result = default;
        // A zero left operand returns 0 at once, which also keeps the overflow test below from
        // dividing by zero.
        if (tLeft == 0ul)
        {
            result = 0ul;
        }
        else if (ulong.MaxValue / tLeft >= tRight)
        {
            result = tLeft * tRight;
        }
        else
        {
            // A wrapping product raises this code; ThrowHResult sends it to AfxThrowOleException
            // because it is not the out-of-memory value.
            ThrowHResult(-2147024362);
        }

        return result;
    }

    internal static unsafe void FreeCharBlock(ATL.cf* a)
    {
        free(*(void**)a);
    }

    /// <summary>
    /// Splits HRESULTs into two MFC exception kinds: -2147024882 goes to AfxThrowMemoryException
    /// and every other value to AfxThrowOleException with hr unchanged.
    /// </summary>
    internal static void ThrowHResult(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }

        AfxThrowOleException(hr);
    }

    internal static unsafe void SerializeObject(CObject* a, CArchive* ar)
    {
    }

    /// <summary>
    /// Adapter with the void* signature that ___CxxCallUnwindDelDtor expects, so the factories can
    /// pass this static method's address as a function pointer.
    /// </summary>
    internal static unsafe void DeleteRaw(void* p)
    {
        delete(p);
    }

    internal static unsafe void DestroyObject(CObject* a)
    {
    }

    /// <summary>
    /// Reads the holder's first word as an interface pointer and passes it as a number to biq when
    /// it is nonzero. The slot itself is left as it was.
    /// </summary>
    internal static unsafe void ReleaseAnyBlock(NativeLayouts.ea* a)
    {
        var num = (ulong)(*(IUnknown**)a);
        if (num != 0ul)
        {
            biq(num);
        }
    }

    /// <summary>
    /// Releases the held data through biy and nulls the slot, so a second call finds zero and does
    /// nothing.
    /// </summary>
    internal static unsafe void ReleaseBstr(_bstr_t* a)
    {
        var num = (ulong)(*(char**)a);
        if (num != 0ul)
        {
            biy(num);
            *(char**)a = null;
        }
    }

    /// <summary>
    /// Replaces the string data held by a with a new 24-byte data block that bix builds from a and
    /// s. The old data is released only after the new block exists.
    /// </summary>
    internal static unsafe _bstr_t* AssignBstr(_bstr_t* a, _bstr_t* s)
    {
        _bstr_t.Data_t* copy;
        // 24 bytes for the new shared data block; bix fills it using both the target and the
        // source.
        var ptr = (_bstr_t.Data_t*)AllocateRawMemory(24ul);
        var flag = false;
        try
        {
            if (ptr != null)
            {
                copy = bix(ptr, a, s);
                flag = true;
            }
            else
            {
                copy = null;
                flag = true;
            }
        }
        finally
        {
            // Only a throw from bix leaves flag false; the sized delete then returns the 24 bytes
            // to the allocator.
            if (!flag)
            {
                delete(ptr, 24ul);
            }
        }

        // Null here means the allocation failed. _com_issue_error raises it with the out-of-memory
        // code before the target is changed.
        if (copy == null)
        {
            _com_issue_error(-2147024882);
        }

        // Releasing the old data after building the copy means assigning a value to itself still
        // reads the source before anything is freed.
        var num = (ulong)(*(char**)a);
        if (num != 0ul)
        {
            // biy releases the old data and the slot is nulled before the new pointer is written.
            biy(num);
            *(char**)a = null;
        }

        *(_bstr_t.Data_t**)a = copy;
        // Returns the target so assignments can be chained.
        return a;
    }

    internal static unsafe void SetPluginPage(IDataColumnPlugin* a, int page)
    {
    }

    /// <summary>
    /// Null-checked free. The buffer must come from malloc or from another allocator whose blocks
    /// free accepts.
    /// </summary>
    internal static unsafe void FreePluginBuffer(IDataColumnPlugin* a, void* buf)
    {
        if (buf != null)
        {
            free(buf);
        }
    }

    internal static unsafe IDataColumn* ConvertColumn(IDataColumnPlugin* a, IDataColumn* pIColSrc)
    {
        return null;
    }

    /// <summary>
    /// Passes the same address to bok under the FixedBlock16C layout.
    /// </summary>
    internal static unsafe void ReleaseAlloyColumn(IAlloyColumnStruct* a)
    {
        bok((FixedBlock16C*)a);
    }

    /// <summary>
    /// Runs five checks in a fixed order and returns false at the first that fails. Only bkj and
    /// bkl receive the column; the others see only the finder. When all four earlier checks pass,
    /// bkm's result is the answer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryFindColumn(AlloyFinder* a, IDataColumn* col)
    {
        if (!bki(a))
        {
            return false;
        }

        if (!bkj(a, col))
        {
            return false;
        }

        if (!bkk(a))
        {
            return false;
        }

        if (!bkl(a, col))
        {
            return false;
        }

        // bkm's bool goes through an int and a byte before being compared with 0, which keeps true
        // and false as they are.
        var result2 = bkm(a) ? 1 : 0;
        return (byte)result2 != 0;
    }

    /// <summary>
    /// Builds a plugin object in 160 bytes of raw memory with bld. There is no waiting-instance
    /// slot, so each call allocates.
    /// </summary>
    internal static unsafe CObject* CreatePluginObject()
    {
        var ptr = (CPlugin*)AllocateRawMemory(160ul);
        var flag = false;
        CPlugin* result;

        try
        {
            if (ptr != null)
            {
                result = bld(ptr);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                // Frees the 160-byte block only when bld threw before flag was set.
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)(&DeleteRaw), ptr);
            }
        }

        return (CObject*)result;
    }

    /// <summary>
    /// Unlike the other runtime-class getters here, this one returns the command-target class from
    /// GetCmdTargetRuntimeClass.
    /// </summary>
    internal static unsafe CRuntimeClass* GetPluginRuntimeClass()
    {
        return GetCmdTargetRuntimeClass();
    }

    /// <summary>
    /// Tears the plugin down through the command-target destroy import on the same address.
    /// </summary>
    internal static unsafe void ReleasePlugin(CPlugin* a)
    {
        DestroyCmdTarget((CCmdTarget*)a);
    }

    /// <summary>
    /// Forwards the pointer unchanged to bor.
    /// </summary>
    internal static unsafe void DestroyBlock24J(NativeLayouts.NativeBlock24J* a)
    {
        bor(a);
    }

    /// <summary>
    /// Rebuilds the GCHandle whose value sits in the holder's first 8 bytes and returns its target
    /// as a MiddleMan. AllocManagedHandle must have run first, since converting a zero value back
    /// to a GCHandle throws InvalidOperationException. A stored object of another type makes the
    /// cast throw InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe AtomNET.MiddleMan GetManagedTarget(FixedBlock8F* a)
    {
        // The 64-bit slot content is the handle's IntPtr form, as written by AllocManagedHandle.
        var proto = new IntPtr(*(long*)a);
        var gchandle = (GCHandle)proto;
        return (AtomNET.MiddleMan)gchandle.Target;
    }

    /// <summary>
    /// Swaps the target of the existing handle in place. The handle value in the holder does not
    /// change, so native copies of that value keep pointing at the new target.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe FixedBlock8F* SetManagedTarget(FixedBlock8F* a, AtomNET.MiddleMan t)
    {
        var proto = new IntPtr(*(long*)a);
        var gchandle = (GCHandle)proto;
        gchandle.Target = t;
        return a;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. After this the Get and Set methods fail on the zero
    /// value until AllocManagedHandle runs again.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeManagedHandle(FixedBlock8F* a)
    {
        var proto = new IntPtr(*(long*)a);
        var gchandle = (GCHandle)proto;
        gchandle.Free();
        *(long*)a = 0L;
    }

    /// <summary>
    /// Allocates a Normal-type handle with no target and writes its value into the holder. This
    /// must come before SetManagedTarget and GetManagedTarget, and the handle keeps its target
    /// reachable until FreeManagedHandle.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe FixedBlock8F* AllocManagedHandle(FixedBlock8F* a)
    {
        var value = (IntPtr)GCHandle.Alloc(null);
        *(void**)a = value.ToPointer();
        return a;
    }

    /// <summary>
    /// Forwards to bot. The DestroyBlock methods each pass their block to a single helper.
    /// </summary>
    internal static unsafe void DestroyBlock24D(NativeLayouts.NativeBlock24D* a)
    {
        bot(a);
    }

    internal static unsafe void DestroyBlock32(NativeLayouts.NativeBlock32* a)
    {
        bpo((NativeLayouts.NativeBlock24I*)a);
    }

    internal static unsafe void DestroyBlock24F(NativeLayouts.NativeBlock24F* a)
    {
        bow(a);
    }

    internal static unsafe void DestroyBlock24H(NativeLayouts.NativeBlock24H* a)
    {
        box(a);
    }

    internal static unsafe void DestroyBlock24C(NativeLayouts.NativeBlock24C* a)
    {
        boy(a);
    }

    internal static unsafe void DestroyBlock24A(NativeLayouts.NativeBlock24A* a)
    {
        boz(a);
    }

    /// <summary>
    /// Clears *ppv first, when a destination is given, so the caller sees null if the lookup fails.
    /// A 0 from bpa returns 0 at once; otherwise the result of a second bpa call is returned.
    /// </summary>
    internal static unsafe int QueryAlloyInterface(FixedBlock16C* a, _GUID* riid, void** ppv)
    {
        if (ppv != null)
        {
            *(IntPtr*)ppv = IntPtr.Zero;
        }

        if (bpa(a, riid, ppv) == 0)
        {
            return 0;
        }

        return bpa(a, riid, ppv);
    }

    /// <summary>
    /// Only the node pointer is written into the iterator's first word.
    /// </summary>
    internal static unsafe NativeLayouts.fg* InitListIterator(NativeLayouts.fg* a, NativeLayouts.fe* _Pnode, NativeLayouts.ff* _Plist)
    {
        *(NativeLayouts.fe**)a = _Pnode;
        return a;
    }

    internal static unsafe void DestroyBlock24I(NativeLayouts.NativeBlock24I* a)
    {
        bpo(a);
    }

    /// <summary>
    /// Empty: every element type these DestroyRange overloads take is a plain pointer or integer,
    /// so nothing is destroyed and the range stays as it is.
    /// </summary>
    internal static unsafe void DestroyRange(AlloyFitList** _First, AlloyFitList** _Last, NativeLayouts.fi* _Al)
    {
    }

    internal static unsafe void DestroyRange(int* _First, int* _Last, NativeLayouts.fk* _Al)
    {
    }

    internal static unsafe void DestroyRange(AlloyFit** _First, AlloyFit** _Last, NativeLayouts.fm* _Al)
    {
    }

    internal static unsafe void DestroyRange(void** _First, void** _Last, NativeLayouts.fo* _Al)
    {
    }

    internal static unsafe void DestroyRange(uint* _First, uint* _Last, NativeLayouts.fp* _Al)
    {
    }

    internal static unsafe void ResetSentinel(NativeLayouts.ft* a)
    {
    }

    /// <summary>
    /// Tiered allocation for 8-byte string slots. 2305843009213693951 * 8 = 18446744073709551608 is
    /// the largest total that fits, so bia is called for larger counts.
    /// </summary>
    internal static unsafe ATL.br* AllocateStrings(NativeLayouts.fn* a, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            bia();
        }

        // 512 slots make exactly 4096 bytes and go to bhn; 511 slots make 4088 and use
        // AllocateRawMemory.
        var num = _Count * 8ul;
        void* result;
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (ATL.br*)result;
    }

    internal static unsafe void ClearTreeBlock(NativeLayouts.fz* a)
    {
    }

    /// <summary>
    /// Same 8-byte tiered allocation for untyped pointer slots, with the same count limit and the
    /// same 4096-byte threshold.
    /// </summary>
    internal static unsafe void** AllocatePointers(NativeLayouts.fo* a, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            bia();
        }

        var num = _Count * 8ul;
        void* result;
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (void**)result;
    }

    /// <summary>
    /// Returns the same address reinterpreted, so the allocator view and the list share storage.
    /// </summary>
    internal static unsafe NativeLayouts.ge* GetListAllocator(NativeLayouts.et* a)
    {
        return (NativeLayouts.ge*)a;
    }

    /// <summary>
    /// Same 8-byte tiered allocation for fit-list pointers; zero elements return null.
    /// </summary>
    internal static unsafe AlloyFitList** AllocateFitLists(NativeLayouts.fi* a, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            bia();
        }

        var num = _Count * 8ul;
        void* result;
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (AlloyFitList**)result;
    }

    /// <summary>
    /// Tiered allocation for 4-byte unsigned values. 4611686018427387903 * 4 = 18446744073709551612
    /// is the last total that fits, so larger counts call bia.
    /// </summary>
    internal static unsafe uint* AllocateUInts(NativeLayouts.fp* a, ulong _Count)
    {
        if (_Count > 4611686018427387903ul)
        {
            bia();
        }

        // 1024 values reach 4096 bytes and use bhn; 1023 values use AllocateRawMemory.
        var num = _Count * 4ul;
        void* result;
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (uint*)result;
    }

    /// <summary>
    /// Same 4-byte tiered allocation for signed ints, with the same limit and threshold.
    /// </summary>
    internal static unsafe int* AllocateInts(NativeLayouts.fk* a, ulong _Count)
    {
        if (_Count > 4611686018427387903ul)
        {
            bia();
        }

        var num = _Count * 4ul;
        void* result;
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (int*)result;
    }

    /// <summary>
    /// Tiered allocation for 16-byte pairs. 1152921504606846975 * 16 = 18446744073709551600 fits,
    /// so only larger counts call bia; 256 pairs reach the 4096-byte bhn threshold.
    /// </summary>
    internal static unsafe NativeLayouts.ez* AllocatePairs(NativeLayouts.fl* a, ulong _Count)
    {
        if (_Count > 1152921504606846975ul)
        {
            bia();
        }

        var num = _Count * 16ul;
        void* result;
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (NativeLayouts.ez*)result;
    }

    /// <summary>
    /// Same 8-byte tiered allocation for fit pointers.
    /// </summary>
    internal static unsafe AlloyFit** AllocateFits(NativeLayouts.fm* a, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            bia();
        }

        var num = _Count * 8ul;
        void* result;
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (AlloyFit**)result;
    }

    /// <summary>
    /// Passes the same address to btb under the gd layout.
    /// </summary>
    internal static unsafe void ReleaseListBlock(NativeLayouts.gf* a)
    {
        btb((NativeLayouts.gd*)a);
    }

    /// <summary>
    /// Tiered allocation for 72-byte list nodes, with the same limit and sizes as AllocateBlocks72:
    /// 57 nodes need 4104 bytes and use bhn, 56 need 4032 and use AllocateRawMemory.
    /// </summary>
    internal static unsafe NativeLayouts.fe* AllocateListNodes(NativeLayouts.ge* a, ulong _Count)
    {
        if (_Count > 256204778801521550ul)
        {
            bia();
        }

        var num = _Count * 72ul;
        void* result;
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (NativeLayouts.fe*)result;
    }

    /// <summary>
    /// Turns the thread's last Win32 error into an HRESULT and raises it through ThrowHResult.
    /// </summary>
    internal static void ThrowLastError()
    {
        var num = GetLastError();
        // Codes above zero keep their low 16 bits and have 0x80070000 OR-ed in. GetLastError 5
        // becomes 0x80070005, which is -2147024891 as an int. Zero, and values already negative as
        // an int, pass through unchanged.
        var num2 = (int)num <= 0 ? num : (num & 65535) | 2147942400u;
        ThrowHResult((int)num2);
    }

    /// <summary>
    /// Frees pBuff only when it differs from the caller's fixed buffer, so a result that still sits
    /// in that buffer is never handed to free.
    /// </summary>
    internal static unsafe void FreeIfNotFixed(char* pBuff, char* pszFixedBuffer, int nFixedBufferLength)
    {
        if (pBuff != pszFixedBuffer)
        {
            free(pBuff);
        }
    }

    /// <summary>
    /// Releases whatever the variant holds; the COleVariant address is used directly as its
    /// VARIANT.
    /// </summary>
    internal static unsafe void ClearOleVariant(COleVariant* a)
    {
        VariantClear((tagVARIANT*)a);
    }

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    internal static unsafe void delete(void* A_0, void* A_1, k.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Returns bux's map; the combo-box argument plays no part in the result.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetMessageMap(CAlloyComboBox* a)
    {
        return bux();
    }

    /// <summary>
    /// Window procedure installed over a combo box. It filters two message numbers and forwards
    /// everything else to the saved original procedure.
    /// </summary>
    internal static unsafe long MyWndProc(HWND__* hWnd, uint nMsg, ulong wParam, long lParam)
    {
        // Message 390 is dropped with a 0 result unless bAllowSelect is set, in which case it
        // falls through to the original procedure.
        if (nMsg == 390u)
        {
            if (!bAllowSelect)
            {
                return 0L;
            }
        }
        else if (nMsg == 407u)
        {
            // Message 407 never reaches the original procedure.
            return 0L;
        }

        // Every other message goes through CallWindowProcW to the procedure saved in pOrigWndProc.
        // If none was saved, the message gets 0.
        if (pOrigWndProc != null)
        {
            return CallWindowProcW(pOrigWndProc, hWnd, nMsg, wParam, lParam);
        }

        return 0L;
    }

    /// <summary>
    /// Creates the child window and runs bvc only after creation succeeds. It returns 1 on success
    /// and 0 when CreateChildWindow reports failure.
    /// </summary>
    internal static unsafe int CreateComboControl(CAlloyComboBox* a, uint nID, CWnd* pParent)
    {
        if (CreateChildWindow((CWnd*)a, nID, pParent) == 0)
        {
            return 0;
        }

        bvc(a);
        return 1;
    }

    /// <summary>
    /// A window id of -1 makes the handler return -1 without running bvc; any other id runs bvc and
    /// returns 0.
    /// </summary>
    internal static unsafe int OnCreateCombo(CAlloyComboBox* a, tagCREATESTRUCTW* lpCreateStruct)
    {
        if ((int)GetWindowId((CWnd*)a) == -1)
        {
            return -1;
        }

        bvc(a);
        return 0;
    }

    /// <summary>
    /// Destroys the control's window through DestroyChildWindow.
    /// </summary>
    internal static unsafe void OnDestroyCombo(CAlloyComboBox* a)
    {
        DestroyChildWindow((CWnd*)a);
    }

    /// <summary>
    /// Dispatches a command by the notification code carried in w.
    /// </summary>
    internal static unsafe long DispatchComboMessage(CAlloyComboBox* a, ulong w, long l)
    {
        // The code is the high 16 bits of w and the low word is ignored. For example w =
        // 0x00050064 gives 5 and calls bvp.
        var num = (ushort)(w >> 16);
        switch (num)
        {
        // Codes 9, 5, 7 and 8 each go to their own helper; any other code does nothing.
        case 9:
            bvl(a);
            break;
        case 5:
            bvp(a);
            break;
        case 7:
            bwf(a);
            break;
        case 8:
            bwg(a);
            break;
        }

        // Returns 0 whether or not a case matched.
        return 0L;
    }

    /// <summary>
    /// Returns the wrapped selection pointer from the holder's first word. A null pointer is raised
    /// through _com_issue_error, and null is returned only if that call comes back.
    /// </summary>
    internal static unsafe MSXML2.IXMLDOMSelection* GetSelectionNode(FixedBlock8E* a)
    {
        var num = (ulong)(*(MSXML2.IXMLDOMSelection**)a);
        if (num != 0ul)
        {
            return (MSXML2.IXMLDOMSelection*)num;
        }

        _com_issue_error(-2147467261);
        return null;
    }

    /// <summary>
    /// Checks the wrapped document pointer for the comparison-with-null case.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullDocument(FixedBlock8D* a, int @null)
    {
        // A nonzero @null raises a COM error before the pointer is looked at.
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }

        // True when the stored pointer is non-null and false when it is null.
        byte result = *(MSXML2.IXMLDOMDocument**)a == null ? (byte)0 : (byte)1;
        return (byte)result != 0;
    }

    /// <summary>
    /// Returns the wrapped document pointer; a null one is raised through _com_issue_error first.
    /// </summary>
    internal static unsafe MSXML2.IXMLDOMDocument* GetDocumentNode(FixedBlock8D* a)
    {
        var num = (ulong)(*(MSXML2.IXMLDOMDocument**)a);
        if (num != 0ul)
        {
            return (MSXML2.IXMLDOMDocument*)num;
        }

        _com_issue_error(-2147467261);
        return null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullNode(gz* a, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }

        byte result = *(MSXML2.IXMLDOMNode**)a == null ? (byte)0 : (byte)1;
        return (byte)result != 0;
    }

    /// <summary>
    /// Returns the wrapped node pointer; a null one is raised through _com_issue_error first.
    /// </summary>
    internal static unsafe MSXML2.IXMLDOMNode* GetNodeInterface(gz* a)
    {
        var num = (ulong)(*(MSXML2.IXMLDOMNode**)a);
        if (num != 0ul)
        {
            return (MSXML2.IXMLDOMNode*)num;
        }

        _com_issue_error(-2147467261);
        return null;
    }

    internal static unsafe void DoDataExchange(CWnd* a, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Builds a cell object in 56 bytes of raw memory with bjh, returning null if the allocation
    /// fails. There is no waiting-instance slot.
    /// </summary>
    internal static unsafe CObject* CreateCellObject()
    {
        var ptr = (CAlloysCellStruct.CellStruct*)AllocateRawMemory(56ul);
        var flag = false;
        CAlloysCellStruct.CellStruct* result;

        try
        {
            if (ptr != null)
            {
                result = bjh(ptr);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                // Frees the 56-byte block only when bjh threw.
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)(&DeleteRaw), ptr);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCellRuntimeClass()
    {
        return GetRuntimeClass();
    }

    /// <summary>
    /// Builds a column object in 88 bytes of raw memory with bjk, returning null if the allocation
    /// fails.
    /// </summary>
    internal static unsafe CObject* CreateColumnObject()
    {
        var ptr = (CAlloysColumnStruct.ColumnStruct*)AllocateRawMemory(88ul);
        var flag = false;
        CAlloysColumnStruct.ColumnStruct* result;

        try
        {
            if (ptr != null)
            {
                result = bjk(ptr);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                // Frees the 88-byte block only when bjk threw.
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)(&DeleteRaw), ptr);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetColumnStructRuntimeClass()
    {
        return GetRuntimeClass();
    }

    /// <summary>
    /// Writes a wide string as a flagged length prefix followed by its UTF-16 bytes, and returns
    /// the archive for chaining.
    /// </summary>
    internal static unsafe CArchive* WriteWideStringToArchive(CArchive* a, ATL.eb* str)
    {
        // Flag 1 marks the prefix as wide text, where the narrow writer passes 0. The prefix value
        // is the count from GetByteLength.
        AfxWriteStringLength(a, (ulong)GetByteLength((ATL.ds*)str), 1);
        var str2 = (byte*)GetWideBuffer((ATL.ds*)str);
        // GetByteLength's count is doubled to get bytes, so it is treated as a count of 2-byte
        // characters: 5 characters write 10 bytes.
        var uCount = (uint)(GetByteLength((ATL.ds*)str) * 2L);
        WriteBytes(a, str2, uCount);
        return a;
    }

    /// <summary>
    /// Sends bRegister to cfr with aog and the fixed value 1013, and returns cfr's result.
    /// </summary>
    internal static unsafe int SetRegisterFlag(int bRegister)
    {
        return cfr(aog, 1013u, bRegister, 0L);
    }

    /// <summary>
    /// Hands the same address to caq under the hu and hz layouts.
    /// </summary>
    internal static unsafe void ReleaseMapBlock(NativeLayouts.hm* a)
    {
        caq((NativeLayouts.hu*)a, (NativeLayouts.hz*)a);
    }

    internal static unsafe void DestroyBlock24B(NativeLayouts.NativeBlock24B* a)
    {
        caa((NativeLayouts.hp*)a);
    }

    /// <summary>
    /// Interface query on a possibly null object, answered by case with no lookup on pv.
    /// </summary>
    internal static unsafe int QueryInterfaceSafe(void* pv, _GUID* riid, void** ppv)
    {
        int num;
        if (pv == null)
        {
            // A null pv goes straight to bzz with a null object.
            num = bzz(null, riid, ppv);
        }
        else if (ppv == null)
        {
            // A non-null pv with no destination returns this error code without writing anything.
            num = -2147467261;
        }
        else
        {
            *(IntPtr*)ppv = IntPtr.Zero;
            // Otherwise the destination is cleared and this fixed failure code is returned, so a
            // non-null pv never yields an interface here.
            num = -2147221232;
        }

        return num;
    }

    internal static unsafe char* GetResourceName()
    {
        return null;
    }

    /// <summary>
    /// Frees the task-allocated block and nulls the slot; a second call then passes null, which
    /// CoTaskMemFree accepts.
    /// </summary>
    internal static unsafe void FreeTaskMemory(ATL.FixedBlock8I* a)
    {
        CoTaskMemFree(*(void**)a);
        *(void**)a = null;
    }

    /// <summary>
    /// Allocates room for nElements 2-byte elements with CoTaskMemAlloc and stores the pointer in
    /// the holder. It returns true only when the allocation succeeded.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocateTaskBuffer(ATL.hw* a, ulong nElements)
    {
        ulong num;
        // Zero elements lead to a zero-byte CoTaskMemAlloc call; the slot gets whatever that call
        // returns.
        if (nElements == 0ul)
        {
            num = 0ul;
        }
        else
        {
            // Overflow test in division form: nElements above ulong.MaxValue / 2 returns false
            // before *a is written.
            if (ulong.MaxValue / nElements >= 2ul)
            {
                num = nElements * 2ul;
            }
            else
            {
                return false;
            }

            // Byte counts above int.MaxValue are refused and the slot is set to null. For example
            // 1073741824 elements need 2147483648 bytes and are refused, while 1073741823 elements
            // need 2147483646 bytes and are allowed.
            if (num > 2147483647ul)
            {
                *(void**)a = null;
                return false;
            }
        }

        // The count fits in 31 bits at this point, so the uint cast keeps it whole.
        var buffer = CoTaskMemAlloc((uint)num);
        *(void**)a = buffer;
        return buffer != null;
    }

    /// <summary>
    /// Tiered allocation for 64-byte blocks. 288230376151711743 * 64 = 18446744073709551552 is the
    /// last total that fits, and 64 blocks reach the 4096-byte bhn threshold.
    /// </summary>
    internal static unsafe NativeLayouts.ht* AllocateHtBlocks(NativeLayouts.hz* a, ulong _Count)
    {
        if (_Count > 288230376151711743ul)
        {
            bia();
        }

        var num = _Count * 64ul;
        void* result;
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (NativeLayouts.ht*)result;
    }

    /// <summary>
    /// Passes the stored pointer, as a number, to caa only when it is nonzero; the slot is not
    /// cleared.
    /// </summary>
    internal static unsafe void ReleaseIkBlock(NativeLayouts.ik* a)
    {
        var num = (ulong)(*(NativeLayouts.hp**)a);
        if (num != 0ul)
        {
            caa(num);
        }
    }

    /// <summary>
    /// Same 8-byte tiered allocation, typed as string objects.
    /// </summary>
    internal static unsafe ATL.eb* AllocateEbBlocks(NativeLayouts.ie* a, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            bia();
        }

        var num = _Count * 8ul;
        void* result;
        if (num >= 4096ul)
        {
            result = bhn(num);
        }
        else if (num != 0ul)
        {
            result = AllocateRawMemory(num);
        }
        else
        {
            result = null;
        }

        return (ATL.eb*)result;
    }

    /// <summary>
    /// Passes the same address to cbk under the im layout.
    /// </summary>
    internal static unsafe void ReleaseIoBlock(NativeLayouts.io* a)
    {
        cbk((NativeLayouts.im*)a);
    }

    internal static unsafe void OnFinalMessage(ATL.hl* a, HWND__* A_0)
    {
    }

    /// <summary>
    /// Returns 0 when TryEnterSection succeeds and otherwise the last Win32 error in HRESULT form.
    /// </summary>
    internal static unsafe int TryLockSection(ATL.CComCriticalSection* a)
    {
        var num2 = 0;
        if (TryEnterSection((_RTL_CRITICAL_SECTION*)a, 0u, 0u) == 0)
        {
            var num = GetLastError();
            // Same mapping as ThrowLastError: code 5 becomes -2147024891, and 0 stays 0.
            var num3 = (int)num <= 0 ? num : (num & 65535) | 2147942400u;
            num2 = (int)num3;
        }

        return num2;
    }

    /// <summary>
    /// Raises a native exception with the given code and flags and no extra arguments.
    /// </summary>
    internal static unsafe void RaiseNativeException(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
    }

    internal static unsafe void ResetCriticalSection(ATL.CComCriticalSection* a)
    {
    }

    /// <summary>
    /// Frees the held string; the slot keeps its old value afterwards.
    /// </summary>
    internal static unsafe void FreeComBstr(ATL.CComBSTR* a)
    {
        SysFreeString(*(char**)a);
    }

    /// <summary>
    /// Finds the string-table block that holds id and lets cde locate the image inside it. It
    /// returns null when the block does not exist.
    /// </summary>
    internal static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResource(HINSTANCE__* hInstance, uint id)
    {
        // Strings are grouped sixteen to a block: (id >> 4) + 1 sends ids 0 to 15 to block 1 and
        // id 35 to block 3. The block number and type 6 are both passed as integer values cast to
        // pointers, the Win32 integer-resource form.
        var hInstance2 = FindResourceW(hInstance, (char*)(ulong)(ushort)((id >> 4) + 1u), (char*)6);
        if (hInstance2 == null)
        {
            return null;
        }

        // cde receives the instance, the block handle and the full id.
        return cde(hInstance, hInstance2, id);
    }

    internal static unsafe ATL._ATL_CATMAP_ENTRY* GetCategoryMap()
    {
        return null;
    }

    /// <summary>
    /// Answers every interface request with the same failure code and writes nothing to A_1.
    /// </summary>
    internal static unsafe int QueryRegObjectInterface(ATL.CRegObject* a, _GUID* A_0, void** A_1)
    {
        return -2147467263;
    }

    /// <summary>
    /// Reference counting is fixed: AddRef always reports 1 and Release always reports 0, and
    /// neither changes any state.
    /// </summary>
    internal static unsafe uint AddRefRegObject(ATL.CRegObject* a)
    {
        return 1u;
    }

    internal static unsafe uint ReleaseRegObject(ATL.CRegObject* a)
    {
        return 0u;
    }

    /// <summary>
    /// Forwards the registry map to cdq.
    /// </summary>
    internal static unsafe void DestroyRegistryMap(ATL.jj* a)
    {
        cdq(a);
    }

    /// <summary>
    /// Releases the block in the holder's first word and nulls the slot, so a repeated call passes
    /// null.
    /// </summary>
    internal static unsafe void ReleaseAllocatedBlock(ATL.FixedBlock8H* a)
    {
        ReleaseBlock(*(void**)a);
        *(void**)a = null;
    }

    internal static unsafe void IgnoreCallback(void* A_0, char** A_1)
    {
    }

    /// <summary>
    /// Frees the buffer set up by AllocateTempWideBuffer.
    /// </summary>
    internal static unsafe void FreeTempWideBuffer(ATL.jm* a)
    {
        free(*(void**)a);
    }

    /// <summary>
    /// malloc-backed temporary buffer: a null result is raised through ThrowHResult before the
    /// holder is written.
    /// </summary>
    internal static unsafe void AllocateTempWideBuffer(ATL.jm* a, ulong nBytes)
    {
        var ptr = (char*)malloc(nBytes);
        if (ptr == null)
        {
            ThrowHResult(-2147024882);
        }

        *(void**)a = ptr;
    }

    /// <summary>
    /// Returns the last Win32 error in HRESULT form, with the same mapping as ThrowLastError,
    /// without throwing.
    /// </summary>
    internal static int GetLastHResult()
    {
        var num = GetLastError();
        return (int)(((int)num <= 0) ? num : ((num & 65535) | 2147942400u));
    }

    /// <summary>
    /// Allocates nCount * nSize bytes of task memory, or returns null when the product does not fit
    /// in 32 bits.
    /// </summary>
    internal static unsafe void* AllocateTaskArray(uint nCount, uint nSize)
    {
        // The product of two uints cannot overflow a ulong, so the check is exact: 65536 * 65536 =
        // 4294967296 returns null, while 1000 * 4 = 4000 is allocated.
        var num = (ulong)nCount * (ulong)nSize;
        uint nBytes;
        if (num <= 4294967295uL)
        {
            nBytes = (uint)num;
        }
        else
        {
            return null;
        }

        return CoTaskMemAlloc(nBytes);
    }

    /// <summary>
    /// Resizes pvMemory to nCount * nSize bytes with the same 32-bit limit as AllocateTaskArray.
    /// </summary>
    internal static unsafe void* ReallocTaskArray(void* pvMemory, uint nCount, uint nSize)
    {
        // On a size that does not fit, null comes back and CoTaskMemRealloc is never called, so
        // the old block is unchanged and stays with the caller.
        var num = (ulong)nCount * (ulong)nSize;
        uint nBytes;
        if (num <= 4294967295uL)
        {
            nBytes = (uint)num;
        }
        else
        {
            return null;
        }

        return CoTaskMemRealloc(pvMemory, nBytes);
    }

    /// <summary>
    /// Frees the buffer set up by AllocateTempTextBuffer.
    /// </summary>
    internal static unsafe void FreeTempTextBuffer(ATL.jo* a)
    {
        free(*(void**)a);
    }

    /// <summary>
    /// Same malloc, null check and store as AllocateTempWideBuffer, for the text-buffer holder.
    /// </summary>
    internal static unsafe void AllocateTempTextBuffer(ATL.jo* a, ulong nBytes)
    {
        var ptr = (char*)malloc(nBytes);
        if (ptr == null)
        {
            ThrowHResult(-2147024882);
        }

        *(void**)a = ptr;
    }

    /// <summary>
    /// Frees the buffer set up by AllocateTempByteBuffer.
    /// </summary>
    internal static unsafe void FreeTempByteBuffer(ATL.jq* a)
    {
        free(*(void**)a);
    }

    /// <summary>
    /// Same malloc, null check and store for the byte-buffer holder.
    /// </summary>
    internal static unsafe void AllocateTempByteBuffer(ATL.jq* a, ulong nBytes)
    {
        var ptr = (byte*)malloc(nBytes);
        if (ptr == null)
        {
            ThrowHResult(-2147024882);
        }

        *(void**)a = ptr;
    }

    /// <summary>
    /// Maps one hexadecimal character to its value 0 to 15. Any other character returns 0, the same
    /// result as '0', so the result alone does not show whether the character was valid.
    /// </summary>
    internal static byte HexDigitValue([MarshalAs(UnmanagedType.U2)] char ch)
    {
        // num is the offset from '0' (48). Outer cases 0 to 9 are the decimal digits and return
        // that offset.
        var num = ch - 48;
        switch (num)
        {
            default:
                // Offsets outside 0 to 9, including negative ones for characters below '0', are
                // sorted by this inner switch.
                switch (num)
                {
                    // Offsets 10 to 16 lie between '9' and 'A', and 23 to 48 lie between 'F' and
                    // 'a'; both break out and return 0.
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:
                    case 40:
                    case 41:
                    case 42:
                    case 43:
                    case 44:
                    case 45:
                    case 46:
                    case 47:
                    case 48:
                        break;
                    // Offsets 17 to 22 are 'A' to 'F' (65 to 70). Subtracting 55 gives 10 to 15,
                    // so 'C' (67) yields 12.
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                        return (byte)(ch - 55);
                    // Offsets past 'f', or below 0, also return 0.
                    default:
                        return 0;
                    // Offsets 49 to 54 are 'a' to 'f' (97 to 102). Subtracting 87 gives 10 to 15,
                    // so 'f' (102) yields 15.
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                        return (byte)(ch - 87);
                }

                return 0;
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
                return (byte)num;
        }
    }

    /// <summary>
    /// Same Win32-to-HRESULT mapping as GetLastHResult for a given code: 5 becomes -2147024891, and
    /// 0 or values already negative as an int stay as they are.
    /// </summary>
    internal static int ToHResult(uint nError)
    {
        var num = (int)nError <= 0 ? nError : ((nError & 65535) | 2147942400u);
        return (int)num;
    }

    internal static unsafe void ReleaseModuleLock(ATL.FixedBlock8J* a)
    {
    }

    internal static unsafe void FinalReleaseRoot(ATL.CComObjectRootBase* a)
    {
    }

    /// <summary>
    /// Leaves the application through ExitApplication on the same object.
    /// </summary>
    internal static unsafe void ExitInstance(CNET_DefineAlloyApp* a)
    {
        ExitApplication((CWinApp*)a);
    }

    /// <summary>
    /// Runs application setup, OLE setup and control-container setup in that order, and returns 1
    /// whatever those calls report.
    /// </summary>
    internal static unsafe int InitInstance(CNET_DefineAlloyApp* a)
    {
        InitApplication((CWinApp*)a);
        InitializeOle();
        AfxEnableControlContainer(null);
        return 1;
    }

    /// <summary>
    /// Fixed value 5000, independent of the application object.
    /// </summary>
    internal static unsafe uint GetWaitTimeout(CWinApp* a)
    {
        return 5000u;
    }

    internal static unsafe void* GetHelpHandle(CWinApp* a)
    {
        return null;
    }

    internal static unsafe uint GetAppFlags(CWinApp* a)
    {
        return 0u;
    }

    /// <summary>
    /// Returns the number of UTF-16 characters up to and including the last backslash, slash or
    /// colon, or 0 when there is none. For example "C:\dir\file.txt" gives 7, the length of
    /// "C:\dir\".
    /// </summary>
    internal static unsafe uint GetPathRootLength(char* lpszPathName)
    {
        // A null path counts as length 0.
        if (lpszPathName == null)
        {
            return 0u;
        }

        char* ptr;
        char* ptr2;
        char* ptr4;
        // ptr keeps the start, ptr2 walks the string and ptr3 marks the spot just past the latest
        // separator. ptr3 begins at the start, so a name without separators yields 0.
        var ptr3 = ptr = (ptr2 = lpszPathName);
        // An empty string skips the loop and also yields 0.
        if (*(ushort*)lpszPathName != 0)
        {
            do
            {
                // ptr4 is found before the check so the separator case can point ptr3 at the
                // following character.
                ptr4 = CharNextW(ptr2);
                // Backslash (92), slash (47) and colon (58) count as separators; each one moves
                // ptr3 past the character just read.
                switch (*(ushort*)ptr2)
                {
                    case 92:
                    case 47:
                    case 58:
                        ptr3 = ptr4;
                        break;
                }

                ptr2 = ptr4;
            } while (*(ushort*)ptr4 != 0);
        }

        // The pointer difference is in bytes, and the shift by 1 turns it into 2-byte characters:
        // ptr3 at byte 14 gives 7.
        return (uint)(((long)ptr3 - (long)ptr) >> 1);
    }

    /// <summary>
    /// Returns a pointer to the last '.' that follows the last backslash, or to the terminating
    /// zero when there is none. A non-null input therefore always yields a usable, possibly empty,
    /// string; null input returns null.
    /// </summary>
    internal static unsafe char* FindExtension(char* psz)
    {
        if (psz == null)
        {
            return null;
        }

        ushort num = *(ushort*)psz;
        char* ptr = null;
        if (num != 0)
        {
            do
            {
                // '.' (46) records a candidate and '\' (92) drops it, so in "dir.v2\file" the
                // folder's dot is ignored and the end is returned, while "dir\file.tar.gz" yields
                // ".gz". Forward slashes do not drop the candidate.
                switch (num)
                {
                    case 46:
                        ptr = psz;
                        break;
                    case 92:
                        ptr = null;
                        break;
                }

                // Steps with CharNextW and reads the next character for the loop test.
                psz = CharNextW(psz);
                num = *(ushort*)psz;
            } while (num != 0);

            // A recorded dot wins over the end position.
            if (ptr != null)
            {
                return ptr;
            }
        }

        // Here psz points at the terminator, meaning an empty extension, or at the empty input
        // string itself.
        return psz;
    }

    internal static unsafe void ResetAtlModule(ATL._ATL_MODULE70* a)
    {
    }

    /// <summary>
    /// Registers chq's address with _atexit_m as an exit callback.
    /// </summary>
    internal static unsafe void RegisterAtExit()
    {
        _atexit_m((delegate* <void>)(&chq));
    }

    /// <summary>
    /// Closes through the base CMemFile close on the same address.
    /// </summary>
    internal static unsafe void CloseMemFileEx(CMemFileEx* a)
    {
        CloseMemFile((CMemFile*)a);
    }

    /// <summary>
    /// Builds a color element in 56 bytes of raw memory and returns null if the allocation fails.
    /// </summary>
    internal static unsafe CObject* CreateColorElement()
    {
        var ptr = (CColorElement*)AllocateRawMemory(56ul);
        var flag = false;
        CColorElement* result;

        try
        {
            if (ptr != null)
            {
                // cic receives null and the fixed values shown as its remaining arguments.
                result = cic(ptr, null, 0u, 16777215u, 16777215u, 0u);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                // Frees the 56-byte block only when cic threw.
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)(&DeleteRaw), ptr);
            }
        }

        return (CObject*)result;
    }

    /// <summary>
    /// Returns the shared GetRuntimeClass import result.
    /// </summary>
    internal static unsafe CRuntimeClass* GetColorElementRuntimeClass()
    {
        return GetRuntimeClass();
    }

    internal static unsafe void ClearColumn(CColumn* a)
    {
    }

    /// <summary>
    /// Returns 0 without storing val.
    /// </summary>
    internal static unsafe int AddColumnValue(CColumn* a, sbyte* val)
    {
        return 0;
    }

    internal static unsafe void SetColumnSize(CColumn* a, int n)
    {
    }

    internal static unsafe void SetColumnValue(CColumn* a, int i, sbyte* str)
    {
    }

    /// <summary>
    /// Builds a column in 64 bytes of raw memory with cje and a null second argument, returning
    /// null if the allocation fails.
    /// </summary>
    internal static unsafe CObject* CreateColumnInstance()
    {
        var ptr = (CColumn*)AllocateRawMemory(64ul);
        var flag = false;
        CColumn* result;

        try
        {
            if (ptr != null)
            {
                result = cje(ptr, null);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                // Frees the 64-byte block only when cje threw.
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)(&DeleteRaw), ptr);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetColumnRuntimeClass()
    {
        return GetRuntimeClass();
    }

    /// <summary>
    /// Always reports a count of 0, and GetColumnText below always returns null, whatever the
    /// column holds.
    /// </summary>
    internal static unsafe int GetColumnCount(CColumn* a)
    {
        return 0;
    }

    internal static unsafe sbyte* GetColumnText(CColumn* a, int index)
    {
        return null;
    }

    internal static unsafe void ResetThemeHelper(CThemeHelperST* a)
    {
    }

    /// <summary>
    /// Calls RawDllMain with reason 1 when the object is constructed, and returns the object.
    /// </summary>
    internal static unsafe PostRawDllMain* InitPostRawDllMain(PostRawDllMain* a)
    {
        RawDllMain(null, 1u, null);
        return a;
    }

    /// <summary>
    /// Calls RawDllMain with reason 0, the counterpart of InitPostRawDllMain.
    /// </summary>
    internal static unsafe void ExitPostRawDllMain()
    {
        RawDllMain(null, 0u, null);
    }

    /// <summary>
    /// Boxes the GCHandle kept in managedHandle, or returns null when none is stored.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ValueType GetStateHandleValue()
    {
        if (managedHandle != null)
        {
            var proto = new IntPtr(managedHandle);
            // GCHandle.FromIntPtr rebuilds the handle from its raw value; the value has to come
            // from a live handle.
            return (ValueType)GCHandle.FromIntPtr(proto);
        }

        return null;
    }

    /// <summary>
    /// Clears managedHandle, then passes the new object to clc.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetStateHandleValue(object value)
    {
        managedHandle = null;
        clc(value);
    }

    /// <summary>
    /// True when cld returns a non-null object.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasStateHandle()
    {
        return (byte)((cld() == null) ? 0u : 1u) != 0;
    }

    /// <summary>
    /// Adds one reference to the shared state object, creating it first when there is none. Two
    /// calls leave initDepth at 2, and the matching second ReleaseStateReference brings it to 0 and
    /// calls cle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void AddStateReference()
    {
        if (!HasStateHandle())
        {
            // A fresh object becomes the state and the count restarts at 0, so an earlier count
            // cannot carry over to the new object.
            SetStateHandleValue(new object());
            initDepth = 0;
        }

        initDepth++;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ReleaseStateReference()
    {
        // Each call must match an earlier AddStateReference; cle runs when the last one is
        // released.
        initDepth--;
        if (initDepth == 0)
        {
            cle();
        }
    }

    /// <summary>
    /// Takes the monitor on the object from cld. It must be paired with ExitStateLock on the same
    /// thread, and Monitor.Enter throws ArgumentNullException when cld returns null.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterStateLock()
    {
        Monitor.Enter(cld());
    }

    /// <summary>
    /// Releases the monitor taken by EnterStateLock; a thread that does not own it gets
    /// SynchronizationLockException.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitStateLock()
    {
        Monitor.Exit(cld());
    }

    /// <summary>
    /// Enters the lock only when a state object exists and reports whether it did, so callers can
    /// skip the unlock when nothing was locked.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterStateLock()
    {
        var result = false;
        if (HasStateHandle())
        {
            EnterStateLock();
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Exits only when a state object exists. A true result does not show that this thread held the
    /// lock.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitStateLock()
    {
        var result = false;
        if (HasStateHandle())
        {
            ExitStateLock();
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Adds a reference and then reports whether a state object now exists; the reference is taken
    /// either way.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureStateHandle()
    {
        AddStateReference();
        return HasStateHandle();
    }

    /// <summary>
    /// Drops the reference taken by EnsureStateHandle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ReleaseStateHandle()
    {
        ReleaseStateReference();
    }

    /// <summary>
    /// Sets up the module's exit-callback list and returns 1. It returns 0 when no state object is
    /// present.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        bool result = true;
        var result2 = 0;
        // The bool is compared with true, so the list is built only when EnsureStateHandle reports
        // a state object after adding its reference.
        if (EnsureStateHandle() == result)
        {
            // 256 bytes of unmanaged memory give 32 eight-byte slots, matching the capacity
            // written to bab.
            var intPtr = Marshal.AllocHGlobal(256);
            // The block's address is stored encoded, so readers must decode it before use.
            baa = (delegate* <void>*)EncodePointer(intPtr.ToPointer());
            // Begin and end start at the same address, so the list starts empty.
            bae = baa;
            bab = 32uL;
            // 1 means the list was built.
            result2 = 1;
        }

        return result2;
    }

    /// <summary>
    /// Same setup for the app-domain exit fields: 256 bytes, encoded begin, end equal to begin,
    /// capacity 32. It returns 1 even when EnsureStateHandle fails and nothing is allocated.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        var result = true;
        if (EnsureStateHandle() == result)
        {
            var intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate* <void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }

        return 1;
    }

    /// <summary>
    /// Always throws, carrying both the original load failure and the one raised while cleaning up.
    /// nestedException is null when the second failure was not an Exception object.
    /// </summary>
    internal static void ReportNestedException(Exception innerException, Exception nestedException)
    {
        throw new Localization.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Always throws a ModuleLoadException with the given message.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new Localization.ModuleLoadException(errorMessage);
    }

    /// <summary>
    /// Always throws a ModuleLoadException that wraps innerException, which may be null.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new Localization.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds handler to the module uninitializer's handler list.
    /// </summary>
    internal static void RegisterUninitializer(EventHandler handler)
    {
        Localization.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Reports whether managed code can run, judged only by the native DllMain reason.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        uint num = __scrt_native_dllmain_reason;
        // Reasons 0 and 1, process detach and process attach, return false; any other reason
        // returns true.
        if ((int)num == 0 || (int)num == 1)
        {
            return false;
        }

        return true;
    }

    [SecuritySafeCritical]
    internal static unsafe int KeepCookieAlive(void* cookie)
    {
        // Boxes int.MaxValue for GC.KeepAlive and returns 0; the cookie is not read.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunExitCode()
    {
        // True in two cases: clv() holds and bam is false, or clw() holds while bas is false and
        // the native startup state is still its default value.
        var result = (byte)(((clv() && !bam) || (clw() && !bas && __scrt_current_native_startup_state == default(__scrt_native_startup_state))) ? 1u : 0u) != 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsShutdownPending()
    {
        // Returns bak unchanged.
        return bak;
    }

    /// <summary>
    /// Each of the following Reset methods writes one static back to its zero or default value.
    /// </summary>
    internal static void ResetExitRegistered()
    {
        exitRegistered = 0;
    }

    internal static void ResetExitFlag()
    {
        exitCallbackRaised = 0;
    }

    internal static void ResetIsExiting()
    {
        isExiting = false;
    }

    internal static void ResetProgressThird()
    {
        progressThird = default;
    }

    internal static void ResetProgressFirst()
    {
        progressFirst = default;
    }

    internal static void ResetProgressFourth()
    {
        progressFourth = default;
    }

    internal static void ResetProgressSecond()
    {
        progressSecond = default;
    }

    /// <summary>
    /// Records the default-appdomain failure message and then calls clz. A failure raised later and
    /// caught in LoadModuleSafely is reported with this text, because the message is read at catch
    /// time.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe void OnAppDomainInitFailed(Localization.LanguageSupport* a)
    {
        SetFailureMessage((FixedBlock8G*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        clz();
    }

    /// <summary>
    /// Records the unload-registration failure message, then registers OnProcessExit as an
    /// uninitializer handler.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void OnUnloadRegistrationFailed(Localization.LanguageSupport* a)
    {
        SetFailureMessage((FixedBlock8G*)a, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializer(OnProcessExit);
    }

    /// <summary>
    /// Runs _app_exit_callback; OnProcessExit and OnLoadFailureCleanup call this after lowering
    /// ban.
    /// </summary>
    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callbacks, clears bam and bas, and returns 0.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int RunModuleExit(void* cookie)
    {
        // Callbacks run before any flag changes, so they still see the module as started.
        _exit_callback();
        bam = false;
        // _cexit and the startup-state reset happen only while bap is set, and bap is cleared
        // right after, so a second call skips them.
        if (bap)
        {
            _cexit();
            __scrt_current_native_startup_state = default;
            bap = false;
        }

        bas = false;
        return 0;
    }

    /// <summary>
    /// Process-exit handler that runs the app exit callbacks at most once and calls cmq when the
    /// shared counter reaches zero.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [SecurityCritical]
    internal static void OnProcessExit(object A_0, EventArgs A_1)
    {
        // Runs only when exitRegistered is set and this call is the first: Interlocked.Exchange
        // returns the old value, so only the call that turns exitCallbackRaised from 0 to 1 gets
        // past.
        if (exitRegistered != 0 && Interlocked.Exchange(ref exitCallbackRaised, 1) == 0)
        {
            // The counter is lowered before the callbacks run. cmq runs only for the call that
            // brings ban to 0, for example 1 to 0 but not 2 to 1.
            var flag = Interlocked.Decrement(ref ban) == 0;
            RunAppExitCallback();
            if (flag)
            {
                cmq();
            }
        }
    }

    /// <summary>
    /// Undoes LoadModuleSafely's counter increment after a load failure and runs the exit
    /// callbacks. Any exception raised here is rethrown together with the original one.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [SecurityCritical]
    internal static unsafe void OnLoadFailureCleanup(Localization.LanguageSupport* a, Exception innerException)
    {
        try
        {
            // Same decrement-then-callback order as OnProcessExit, so cmq runs only when ban
            // reaches 0.
            var flag = Interlocked.Decrement(ref ban) == 0;
            RunAppExitCallback();
            if (flag)
            {
                cmq();
            }
        }
        catch (Exception ex)
        {
            // A cleanup failure replaces the original exception with a nested-failure exception
            // that carries both.
            ReportNestedException(innerException, ex);
        }
        catch
        {
            // The untyped catch covers throws that are not Exception objects and passes null as
            // the nested one.
            ReportNestedException(innerException, null);
        }
    }

    /// <summary>
    /// Allocates the failure-message handle; this must happen before any SetFailureMessage or
    /// GetFailureMessage on the same object.
    /// </summary>
    [SecurityCritical]
    internal static unsafe Localization.LanguageSupport* CreateLanguageSupport(Localization.LanguageSupport* a)
    {
        CreateFailureHandle((FixedBlock8G*)a);
        return a;
    }

    /// <summary>
    /// Frees the failure-message handle; the object must not be used for messages afterwards.
    /// </summary>
    [SecurityCritical]
    internal static unsafe void ReleaseLanguageSupport(Localization.LanguageSupport* a)
    {
        FreeFailureHandle((FixedBlock8G*)a);
    }

    /// <summary>
    /// Loads the module, raising ban first, and turns any failure into a ModuleLoadException after
    /// cleanup. flag tracks whether ban was raised, so cleanup runs only when there is something to
    /// undo.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void LoadModuleSafely(Localization.LanguageSupport* a)
    {
        bool flag = false;
        // Marks the following try as a constrained execution region, so its finally block is
        // prepared ahead and runs even under an asynchronous abort.
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The general message is set first, so a failure with no more specific message still
            // reports this text.
            SetFailureMessage((FixedBlock8G*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment and flag = true sit in a finally block so an abort cannot separate
                // them: whenever ban was raised, flag is true and the catch blocks undo it.
                Interlocked.Increment(ref ban);
                flag = true;
            }

            // cmn runs with the language-support object only after the counter has been raised.
            cmn(a);
        }
        catch (Exception ex)
        {
            // Cleanup runs only when ban was raised, so an early failure does not lower a counter
            // it never raised.
            if (flag)
            {
                OnLoadFailureCleanup(a, ex);
            }

            // The message is read from the handle at catch time, so a stage that replaced it
            // through SetFailureMessage is reported with its own text.
            ThrowModuleLoadException(GetFailureMessage((FixedBlock8G*)a), ex);
        }
        catch
        {
            if (flag)
            {
                OnLoadFailureCleanup(a, null);
            }

            // Non-Exception throws get the same handling with no inner exception.
            ThrowModuleLoadException(GetFailureMessage((FixedBlock8G*)a), null);
        }
    }

    /// <summary>
    /// Reads the string held in the holder's GCHandle; CreateFailureHandle must have run first.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe string GetFailureMessage(FixedBlock8G* a)
    {
        var proto = new IntPtr(*(void**)a);
        var gchandle = (GCHandle)proto;
        return (string)gchandle.Target;
    }

    /// <summary>
    /// Replaces the handle's target in place and returns the holder; the handle value itself does
    /// not change.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe FixedBlock8G* SetFailureMessage(FixedBlock8G* a, string t)
    {
        var proto = new IntPtr(*(void**)a);
        var gchandle = (GCHandle)proto;
        gchandle.Target = t;
        return a;
    }

    /// <summary>
    /// Frees the handle and nulls the slot, after which the message methods fail on the zero value.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeFailureHandle(FixedBlock8G* a)
    {
        var proto = new IntPtr(*(void**)a);
        var gchandle = (GCHandle)proto;
        gchandle.Free();
        *(void**)a = null;
    }

    /// <summary>
    /// Allocates a handle with no target and stores its value in the holder's first word.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe FixedBlock8G* CreateFailureHandle(FixedBlock8G* a)
    {
        var value = (IntPtr)GCHandle.Alloc(null);
        *(void**)a = value.ToPointer();
        return a;
    }

    /// <summary>
    /// Handle of the module that defines Localization.ThisModule, used to resolve method tokens.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(Localization.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Turns a metadata token carried in a function-pointer value into that method's native entry
    /// point.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate* <void*> ResolveMethodPointer(delegate* <void*> methodToken)
    {
        // The pointer value is cut to 32 bits and used as the token, then resolved in this
        // module's handle; GetFunctionPointer returns the native entry address.
        var intPtr = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
        return (delegate* <void*>)intPtr.ToPointer();
    }
}
