/*
 * Wraps a 248-byte native support object held in unmanaged memory and exposes two-axis motion
 * control over it, where axis 0 is horizontal and axis 1 is vertical. The constructor allocates
 * and constructs the object, and every public call first checks that pointer. Most calls also
 * require IsOnline before forwarding to NativeSupport. The 2D methods combine per-axis calls, and
 * Dispose closes, destructs and frees the object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace HardwareDevices
{
public partial class SupportDevice : IDisposable
{
protected unsafe CSupport* m_pSupport;

public static int AxisVertical;

public static int AxisHorizontal;

public bool IsInvertedVertical;

public bool IsInvertedHorizontal;

public TimeSpan InitTimeout;

public unsafe SupportDevice()
{
CSupport* memory;
CSupport* support;

TimeSpan timeout = new TimeSpan(0, 0, 0, 3, 0);
InitTimeout = timeout;
IsInvertedVertical = false;
IsInvertedHorizontal = false;
// The size must match the 248-byte layout declared on CSupport.
memory = (CSupport*)Marshal.AllocHGlobal(248).ToPointer();
bool constructed = false;

try {
	if (memory != null) {
	support = NativeSupport.Construct(memory);
	}
	else {
	support = null;
	}
	constructed = true;
}
finally {
	if (!constructed)
	{Marshal.FreeHGlobal(new IntPtr(memory));
}
}
m_pSupport = support;
GC.KeepAlive(this);
}

/// <summary>
/// Close runs while the pointer is still valid; nulling it afterwards makes later calls return
/// false and a repeated release do nothing.
/// </summary>
private unsafe void ReleaseSupport()
{
Close();

CSupport* support = m_pSupport;
if (support != null)
{
NativeSupport.Destruct(support);
Marshal.FreeHGlobal(new IntPtr(support));
}

m_pSupport = null;
}

[return: MarshalAs(UnmanagedType.U1)]
public unsafe bool Connect(int com_index_from, int com_index_to)
{
CSupport* support = m_pSupport;
if (support == null)
{
	return false;
}

int result;

// Both ports are opened, and the call then waits for the device to go online and reach a correct
// data state before reporting success.
if (!NativeSupport.Connect(support, com_index_from, com_index_to))
{
	GC.KeepAlive(this);
	return false;
}

if (!IsOnline())
{
	return false;
}

if (WaitCorrectDataState())
{result = 1;
}
else
{result = 0;
}
return result != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
public bool Connect(int com_index)
{
return Connect(com_index, com_index);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool ConnectAuto()
{
// Passes 1 and 50 as the from and to COM indices.
return Connect(1, 50);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool SetLastSavePosition(SupportDevicePoint old_point)
{
if (old_point == null)
{
	return false;
}

SupportDevicePoint current = Position2D();
if (current == null)
{
	return false;
}

// Treats old_point as an offset from the current position, so current (10,20) plus old (3,-4)
// gives target (13,16).
SupportDevicePoint target = new SupportDevicePoint(current.X + old_point.X, current.Y + old_point.Y);
int result;
if (SetPosition2D(target))
{result = 1;
}
else
{result = 0;
}
return result != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
public unsafe bool Close()
{
CSupport* support = m_pSupport;
if (support == null)
{
	return false;
}

NativeSupport.Close(support);
GC.KeepAlive(this);

return true;
}

[return: MarshalAs(UnmanagedType.U1)]
public unsafe bool Move(int index, int value)
{
int speed;
CSupport* support = m_pSupport;
if (support == null)
{
	return false;
}

// Inversion only affects axes 0 and 1, so any other index passes its value unchanged; with
// IsInvertedVertical set, Move(1, 5) sends -5.
speed = value;
if (value != 0)
{
	if (index == 1)
	{
		if (IsInvertedVertical)
		{
			speed = -value;
		}
	}	else	if (index == 0)
	{
		if (IsInvertedHorizontal)
		{
			speed = -value;
		}
	}
}

// The native result is ignored here, so Move reports true whenever the pointer exists.
NativeSupport.Move(support, index, speed);
GC.KeepAlive(this);

return true;
}

[return: MarshalAs(UnmanagedType.U1)]
public unsafe bool Move2D(int hor, int ver)
{
if (m_pSupport == null)
{
	return false;
}

if (!IsOnline())
{
	return false;
}

if (hor == 0 && ver == 0)
{
	return Stop2D();
}

int result;
bool vertical;
// Both axes are always attempted, even if the first one fails.
bool horizontal = Move(0, hor);
vertical = Move(1, ver);
if (horizontal && vertical)
{result = 1;
}
else
{result = 0;
}
return result != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
public unsafe bool Stop(int index)
{
if (m_pSupport == null)
{
	return false;
}

if (!IsOnline())
{
	return false;
}

// Unlike Move, Stop returns the native result.
bool result = NativeSupport.Move(m_pSupport, index, 0);
GC.KeepAlive(this);

return result;
}

[return: MarshalAs(UnmanagedType.U1)]
public unsafe bool Stop2D()
{
if (m_pSupport == null)
{
	return false;
}

if (!IsOnline())
{
	return false;
}

int result;
bool vertical;
bool horizontal = Stop(0);
vertical = Stop(1);
if (horizontal && vertical)
{result = 1;
}
else
{result = 0;
}
return result != 0;
}

public unsafe SupportDevicePoint Position2D()
{
if (m_pSupport == null)
{
	return null;
}

if (!IsOnline())
{
	return null;
}

int horizontal = Position(0);
int vertical = Position(1);

return new SupportDevicePoint(horizontal, vertical);
}

[return: MarshalAs(UnmanagedType.U1)]
public unsafe bool SetPosition2D(SupportDevicePoint point)
{
if (m_pSupport == null)
{
	return false;
}

if (!IsOnline())
{
	return false;
}

if (point == null)
{
	return false;
}

NativeSupport.SetPosition(m_pSupport, 0, point.X);

NativeSupport.SetPosition(m_pSupport, 1, point.Y);

GC.KeepAlive(this);

return true;
}

protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
{
// Native memory is released only when disposing is true.
if (disposing)
{
	ReleaseSupport();
}
}

public void Dispose()
{
Dispose(true);
GC.SuppressFinalize(this);
}

static SupportDevice()
{
// These values match the axis indices hard-coded in Move, Stop and Position2D.
AxisHorizontal = 0;

AxisVertical = 1;
}
}
}

[StructLayout(LayoutKind.Sequential, Size = 248)]
[NativeCppClass]
[UnsafeValueType]
public struct CSupport
{
	/// <summary>
	/// Reserves space in the opaque 248-byte block that only native code fills.
	/// </summary>
	private long js;
}
