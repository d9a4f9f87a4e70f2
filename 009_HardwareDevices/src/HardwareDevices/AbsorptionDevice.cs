/*
 * Models an absorption instrument's status, its step programs and its autosampler, and drives the
 * hardware through a native IDevice pointer. TBlockStatus and AbsorptionDeviceStatus hold decoded
 * status snapshots. AbsorptionStep, AbsorptionProgram and their list types hold programs, and
 * their Clone methods copy nested steps, block status and raw bytes instead of sharing them.
 * AbsorptionDevice routes most autosampler calls either to the hardware, packing four command
 * bytes into one int, or, when emulation is switched on, to AbsorptionAutosamplerEmulator, which
 * sends window messages to a separate emulator window. The device also keeps a running count of
 * dispenser steps in ProbeTaken, and TakeProbe uses that count to enforce its limit.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
namespace HardwareDevices
{
	/// <summary>
	/// Three flags decoded from a block status word. ConvertStatus_BlockStatus fills them from the
	/// mask bits 1, 2 and 4, in that order.
	/// </summary>
	public class TBlockStatus
	{
		public bool Water;
		
		public bool PressureAR;
		
		public bool Cuvette;
		public TBlockStatus()
		{
			this.Water = false;
			this.PressureAR = false;
			this.Cuvette = false;
		}
		public TBlockStatus([MarshalAs(UnmanagedType.U1)] bool water, [MarshalAs(UnmanagedType.U1)] bool pressure_ar, [MarshalAs(UnmanagedType.U1)] bool cuvette)
		{
			this.Water = false;
			this.PressureAR = false;
			this.Cuvette = false;
			this.Water = water;
			this.PressureAR = pressure_ar;
			this.Cuvette = cuvette;
		}
		public void Set([MarshalAs(UnmanagedType.U1)] bool water, [MarshalAs(UnmanagedType.U1)] bool pressure_ar, [MarshalAs(UnmanagedType.U1)] bool cuvette)
		{
			this.Water = water;
			this.PressureAR = pressure_ar;
			this.Cuvette = cuvette;
		}
		public TBlockStatus Clone()
		{
			// A shallow copy is enough here because all three fields are bools.
			return (TBlockStatus)base.MemberwiseClone();
		}
	}
	
	/// <summary>
	/// Snapshot of one status reading. The constructor starts with a fresh TBlockStatus and leaves
	/// RawData null, so readers of RawData must handle null.
	/// </summary>
	public class AbsorptionDeviceStatus
	{
		public uint Time;
		public ushort StepNumber;
		public TWorkStatus WorkStatus;
		public ushort Temperature;
		public TBlockStatus BlockStatus;
		public ushort CurrPWM;
		public ushort AdcValue;
		public ushort GasCurrent0;
		public ushort GasCurrent1;
		public ushort GasCurrent2;
		public List<byte> RawData;
		public AbsorptionDeviceStatus Clone()
		{
			// MemberwiseClone shares the BlockStatus object and the RawData list with the source,
			// so both are replaced below by copies. A null one stays null.
			AbsorptionDeviceStatus result = (AbsorptionDeviceStatus)base.MemberwiseClone();
			List<byte> rawData;
			TBlockStatus blockStatus;
			if ((blockStatus = this.BlockStatus) != null)
			{
				result.BlockStatus = blockStatus.Clone();
			}
			if ((rawData = this.RawData) != null)
			{
				result.RawData = new List<byte>(rawData);
			}
			return result;
		}
		public AbsorptionDeviceStatus()
		{
			this.Time = 0U;
			this.StepNumber = 0;
			this.WorkStatus = TWorkStatus.WaitingForMeasurement;
			this.Temperature = 0;
			this.BlockStatus = new TBlockStatus();
			this.CurrPWM = 0;
			this.GasCurrent0 = 0;
			this.GasCurrent1 = 0;
			this.GasCurrent2 = 0;
			this.RawData = null;
		}
	}
	
	/// <summary>
	/// One program step: output switches, a regime, and timing, temperature and cleaning-pulse
	/// settings. The constructor defaults to Atomization with only Outs_ExternalGas on.
	/// </summary>
	public class AbsorptionStep
	{
		
		public enum AbsorptionUserRegime
		{
			Drying,
			Cleaning,
			Pyrolysis,
			Atomization,
			Cooling
		}
		
		public bool Outs_ExternalGas;
		
		public bool Outs_InternalGas;
		
		public bool Outs_Clorine;
		
		public bool Outs_Venture;
		
		public bool Outs_LampShutter;
		
		public bool Outs_StartMAES;
		
		public AbsorptionStep.AbsorptionUserRegime Regime;
		
		public uint Time;
		
		public ushort Temperature;
		
		public ushort PWM_Limit;
		
		public decimal Speed;
		
		public uint Clean_Period;
		
		public uint Clean_MaxPulse;
		
		public ushort Clean_PulseNum;
		
		public ushort MaxIntegral;
		
		public ushort FrequencyDivider;
		/// <summary>
		/// A Cleaning step lasts Clean_PulseNum pulses of Clean_Period each, so 3 pulses of 200
		/// give 600. Every other regime returns Time. The product is formed as a long, where a
		/// ushort times a uint cannot overflow.
		/// </summary>
		public int RealTimeLength
		{
			get
			{
				int result;
				if (this.Regime != AbsorptionStep.AbsorptionUserRegime.Cleaning)
				{
					result = (int)this.Time;
				}
				else
				{
					result = (int)(checked((long)this.Clean_PulseNum * unchecked((long)this.Clean_Period)));
				}
				return result;
			}
		}
		public AbsorptionStep Clone()
		{
			// A shallow copy suffices because every field is a value type.
			return (AbsorptionStep)base.MemberwiseClone();
		}
		public AbsorptionStep()
		{
			this.Outs_ExternalGas = true;
			this.Outs_InternalGas = false;
			this.Outs_Clorine = false;
			this.Outs_Venture = false;
			this.Outs_LampShutter = false;
			this.Outs_StartMAES = false;
			this.Regime = AbsorptionStep.AbsorptionUserRegime.Atomization;
			this.Time = 0U;
			this.Temperature = 0;
			this.PWM_Limit = 0;
			this.Speed = default(decimal);
			this.Clean_Period = 0U;
			this.Clean_MaxPulse = 0U;
			this.Clean_PulseNum = 0;
			this.MaxIntegral = 0;
			this.FrequencyDivider = 0;
		}
	}
	
	[DefaultMember("Item")]
	public class AbsorptionStepList : List<AbsorptionStep>
	{
		/// <summary>
		/// Builds a new list of step copies in the same order. Null entries are carried over as
		/// null, so indexes still line up with the source.
		/// </summary>
		public AbsorptionStepList Clone()
		{
			AbsorptionStepList absorptionStepList = new AbsorptionStepList();
			List<AbsorptionStep>.Enumerator itorBeg = this.GetEnumerator();
			try
			{
				while (itorBeg.MoveNext())
				{
					AbsorptionStep value = itorBeg.Current;
					if (value != null)
					{
						absorptionStepList.Add(value.Clone());
					}
					else
					{
						absorptionStepList.Add(value);
					}
				
				}
			}
			finally
			{
				itorBeg.Dispose();
			}
			return absorptionStepList;
		}
	}
	
	/// <summary>
	/// A titled, ordered list of steps plus a program-wide FrequencyDivider. MaxStepsCount and
	/// Version are static and so are shared by every program.
	/// </summary>
	public class AbsorptionProgram
	{
		/// <summary>
		/// Only Cleaning maps to 1. Drying, Pyrolysis, Atomization and Cooling all map to 0.
		/// </summary>
		private ushort Convert_Regime(AbsorptionStep.AbsorptionUserRegime absorption_regime)
		{
			AbsorptionStep.AbsorptionUserRegime absorptionUserRegime = absorption_regime;
			ushort result;
			if (absorptionUserRegime != AbsorptionStep.AbsorptionUserRegime.Cleaning)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result;
		}
		/// <summary>
		/// Packs the output flags into one mask: Outs_ExternalGas 1, Outs_InternalGas 2,
		/// Outs_Clorine 4, Outs_Venture 8, Outs_LampShutter 16, Outs_StartMAES 128. Bits 32 and 64
		/// are never set here. For example, external gas plus lamp shutter gives 1 | 16 = 17.
		/// </summary>
		private ushort Convert_Outs(AbsorptionStep step)
		{
			ushort num = 0;
			ushort num2;
			if (!step.Outs_ExternalGas)
			{
				num2 = num;
			}
			else
			{
				num2 = 1;
			}
			num = num2;
			if (step.Outs_InternalGas)
			{
				num |= 2;
			}
			if (step.Outs_Clorine)
			{
				num |= 4;
			}
			if (step.Outs_Venture)
			{
				num |= 8;
			}
			if (step.Outs_LampShutter)
			{
				num |= 16;
			}
			if (step.Outs_StartMAES)
			{
				num |= 128;
			}
			return num;
		}
		/// <summary>
		/// Steps is replaced by a per-step copy, so editing the clone's steps leaves this program
		/// alone. Steps must not be null here, or the call throws.
		/// </summary>
		public AbsorptionProgram Clone()
		{
			AbsorptionProgram result = (AbsorptionProgram)base.MemberwiseClone();
			result.Steps = this.Steps.Clone();
			return result;
		}

		public string Title = string.Empty;

		public static ushort MaxStepsCount = 24;

		public ushort FrequencyDivider = 1;

		public AbsorptionStepList Steps = new AbsorptionStepList();

		public static ushort Version = 14;
	}
	[DefaultMember("Item")]
	public class AbsorptionProgramList : List<AbsorptionProgram>
	{
		/// <summary>
		/// Uses the same copy rule as AbsorptionStepList.Clone, one level up. Each program is
		/// cloned together with its steps, and null entries stay null.
		/// </summary>
		public AbsorptionProgramList Clone()
		{
			AbsorptionProgramList absorptionProgramList = new AbsorptionProgramList();
			List<AbsorptionProgram>.Enumerator itorBeg = this.GetEnumerator();
			try
			{
				while (itorBeg.MoveNext())
				{
					AbsorptionProgram value = itorBeg.Current;
					if (value != null)
					{
						absorptionProgramList.Add(value.Clone());
					}
					else
					{
						absorptionProgramList.Add(value);
					}
				
				}
			}
			finally
			{
				itorBeg.Dispose();
			}
			return absorptionProgramList;
		}
	}
	
	public partial class AbsorptionAutosamplerEmulator : IDisposable
	{
		protected unsafe char* AbsorptionAutosamplerEmulator_Class;
		
		/// <summary>
		/// Message ids sent to the emulator window. Each AutoSampler_ method below sends exactly
		/// one of them.
		/// </summary>
		protected uint WM_MYBASE;
		
		protected uint WM_AutoSampler_Reset;
		
		protected uint WM_AutoSampler_GetStatus;
		
		protected uint WM_AutoSampler_MoveUp;
		
		protected uint WM_AutoSampler_MoveDown;
		
		protected uint WM_AutoSampler_SetPosition;
		
		protected uint WM_AutoSampler_GetVerticalPosition;
		
		protected uint WM_AutoSampler_SetVerticalPosition;
		
		protected uint WM_AutoSampler_SetHorizontalShift;
		
		protected uint WM_AutoSampler_GetDispenserCoeff;
		
		protected uint WM_AutoSampler_TakeProbe;
		
		protected uint WM_AutoSampler_GiveProbe;
		
		protected uint WM_AutoSampler_PauseExecution;
		
		protected uint WM_AutoSampler_Sleep;
		
		/// <summary>
		/// Cached emulator window handle. It is null until found and is re-validated before every
		/// command.
		/// </summary>
		protected unsafe HWND__* hEmulatorWnd;

		/// <summary>
		/// Returns the cached handle as an nint without validating it, so the value may be zero or
		/// point to a closed window.
		/// </summary>
		public unsafe nint GetHWND()
		{
			nint result = new IntPtr((void*)this.hEmulatorWnd);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsEmulatorHWNDCorrect()
		{
			HWND__* wnd = this.hEmulatorWnd;
			if (wnd != null && Module1.IsWindow(wnd) != 0)
			{
				return true;
			}
			return false;
		}

		public unsafe AbsorptionAutosamplerEmulator()
		{
			this.hEmulatorWnd = null;
		}

		private void ReleaseResources()
		{
		}

		/// <summary>
		/// Looks the window up again through FindEmulatorHWND only when the cached handle is
		/// missing or stale. If that lookup also fails, the command throws before anything is sent.
		/// </summary>
		protected void ThrowIfEmulatorNotFound()
		{
			if (!this.IsEmulatorHWNDCorrect())
			{
				if (!this.FindEmulatorHWND())
				{
					throw new ApplicationException("AutoSamplerEmulator: Failed find emulator application");
				}
			}
		}

		/// <summary>
		/// Emulator commands report success as 0. Any other result, such as 3, becomes an
		/// ApplicationException that carries the code.
		/// </summary>
		protected void ThrowIfFailed(long res)
		{
			if (res != unchecked((long)0uL))
			{
				throw new ApplicationException(string.Format("AutoSamplerEmulator: Command failed with result code: {0}", res));
			}
		}

		/// <summary>
		/// The position travels in wParam with lParam set to 0. No range check is made here,
		/// because AbsorptionDevice checks the position before calling.
		/// </summary>
		public unsafe void AutoSampler_SetPosition(byte position)
		{
			this.ThrowIfEmulatorNotFound();
			HWND__* wnd = this.hEmulatorWnd;
			uint message = this.WM_AutoSampler_SetPosition;
			IntPtr hWnd = new IntPtr((void*)wnd);
			ulong wParam = (ulong)position;
			this.ThrowIfFailed(Module1.SendMessageW((HWND__*)hWnd.ToPointer(), message, wParam, 0L));
		}

		public unsafe void AutoSampler_MoveUp()
		{
			this.ThrowIfEmulatorNotFound();
			HWND__* wnd = this.hEmulatorWnd;
			uint message = this.WM_AutoSampler_MoveUp;
			IntPtr hWnd = new IntPtr((void*)wnd);
			this.ThrowIfFailed(Module1.SendMessageW((HWND__*)hWnd.ToPointer(), message, 0uL, 0L));
		}

		public unsafe void AutoSampler_MoveDown()
		{
			this.ThrowIfEmulatorNotFound();
			HWND__* wnd = this.hEmulatorWnd;
			uint message = this.WM_AutoSampler_MoveDown;
			IntPtr hWnd = new IntPtr((void*)wnd);
			this.ThrowIfFailed(Module1.SendMessageW((HWND__*)hWnd.ToPointer(), message, 0uL, 0L));
		}

		/// <summary>
		/// Unlike the setters, the reply is the value itself and is not checked. It is cut to its
		/// low byte, so a reply of 0x0134 gives 0x34.
		/// </summary>
		public unsafe byte AutoSampler_GetStatus()
		{
			this.ThrowIfEmulatorNotFound();
			HWND__* wnd = this.hEmulatorWnd;
			uint message = this.WM_AutoSampler_GetStatus;
			IntPtr hWnd = new IntPtr((void*)wnd);
			long res = Module1.SendMessageW((HWND__*)hWnd.ToPointer(), message, 0uL, 0L);
			byte result = (byte)res;
			return result;
		}

		/// <summary>
		/// Works like AutoSampler_GetStatus but keeps the low 16 bits of the reply.
		/// </summary>
		public unsafe ushort AutoSampler_GetVerticalPosition()
		{
			this.ThrowIfEmulatorNotFound();
			HWND__* wnd = this.hEmulatorWnd;
			uint message = this.WM_AutoSampler_GetVerticalPosition;
			IntPtr hWnd = new IntPtr((void*)wnd);
			long res = Module1.SendMessageW((HWND__*)hWnd.ToPointer(), message, 0uL, 0L);
			ushort result = (ushort)res;
			return result;
		}

		public unsafe void AutoSampler_SetVerticalPosition(ushort position)
		{
			this.ThrowIfEmulatorNotFound();
			HWND__* wnd = this.hEmulatorWnd;
			uint message = this.WM_AutoSampler_SetVerticalPosition;
			IntPtr hWnd = new IntPtr((void*)wnd);
			ulong wParam = (ulong)position;
			this.ThrowIfFailed(Module1.SendMessageW((HWND__*)hWnd.ToPointer(), message, wParam, 0L));
		}

		public unsafe void AutoSampler_SetHorizontalShift(ushort shift)
		{
			this.ThrowIfEmulatorNotFound();
			HWND__* wnd = this.hEmulatorWnd;
			uint message = this.WM_AutoSampler_SetHorizontalShift;
			IntPtr hWnd = new IntPtr((void*)wnd);
			ulong wParam = (ulong)shift;
			this.ThrowIfFailed(Module1.SendMessageW((HWND__*)hWnd.ToPointer(), message, wParam, 0L));
		}

		public unsafe void AutoSampler_TakeProbe(ushort amount_steps)
		{
			this.ThrowIfEmulatorNotFound();
			HWND__* wnd = this.hEmulatorWnd;
			uint message = this.WM_AutoSampler_TakeProbe;
			IntPtr hWnd = new IntPtr((void*)wnd);
			ulong wParam = (ulong)amount_steps;
			this.ThrowIfFailed(Module1.SendMessageW((HWND__*)hWnd.ToPointer(), message, wParam, 0L));
		}

		public unsafe void AutoSampler_GiveProbe(ushort amount_steps)
		{
			this.ThrowIfEmulatorNotFound();
			HWND__* wnd = this.hEmulatorWnd;
			uint message = this.WM_AutoSampler_GiveProbe;
			IntPtr hWnd = new IntPtr((void*)wnd);
			ulong wParam = (ulong)amount_steps;
			this.ThrowIfFailed(Module1.SendMessageW((HWND__*)hWnd.ToPointer(), message, wParam, 0L));
		}

		public unsafe void AutoSampler_PauseExecution(ushort pause_id)
		{
			this.ThrowIfEmulatorNotFound();
			HWND__* wnd = this.hEmulatorWnd;
			uint message = this.WM_AutoSampler_PauseExecution;
			IntPtr hWnd = new IntPtr((void*)wnd);
			ulong wParam = (ulong)pause_id;
			this.ThrowIfFailed(Module1.SendMessageW((HWND__*)hWnd.ToPointer(), message, wParam, 0L));
		}

		public unsafe void AutoSampler_Sleep(ushort time_in_ms)
		{
			this.ThrowIfEmulatorNotFound();
			HWND__* wnd = this.hEmulatorWnd;
			uint message = this.WM_AutoSampler_Sleep;
			IntPtr hWnd = new IntPtr((void*)wnd);
			ulong wParam = (ulong)time_in_ms;
			this.ThrowIfFailed(Module1.SendMessageW((HWND__*)hWnd.ToPointer(), message, wParam, 0L));
		}

		/// <summary>
		/// Has nothing to release. The public Dispose still suppresses finalization.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}	
	public partial class AbsorptionDevice : IDisposable
	{
		/// <summary>
		/// Command codes, all assigned in the static constructor. Start, Stop, TestLED, SetOuts,
		/// TemperatureSwitch, SetDelayedStart and BreakReading pass theirs to the device command
		/// methods.
		/// </summary>
		private static int DLLCODES_ABSORB_READ_STATUS;
		
		private static int DLLCODES_ABSORB_WRITE_PROGRAM;
		
		private static int DLLCODES_ABSORB_START;
		
		private static int DLLCODES_ABSORB_STOP;
		
		private static int DLLCODES_ABSORB_TEMPERATURE_SWITCH;
		
		private static int DLLCODES_ABSORB_SET_OUTS;
		
		private static int DLLCODES_ABSORB_GET_OUTS;
		
		private static int DLLCODES_AUTOSAMPLER_COMMAND;
		
		private static int DLLCODES_DEVICECOMMAND_DELAYED_START;
		
		private static int DLLCODES_DEVICECOMMAND_READING_BREAK;
		
		private static int DLLCODES_AUTOSAMPLER_COMMANDCODE_RESET;
		
		private static int DLLCODES_AUTOSAMPLER_COMMANDCODE_COMMAND;
		
		/// <summary>
		/// Native device stored by Init. It is never null once a constructor returns, because Init
		/// throws on null.
		/// </summary>
		protected unsafe IDevice* _Device;
		
		/// <summary>
		/// When true, autosampler calls go to absorptionAutosamplerEmulator instead of the
		/// hardware. SetAutosamplerEmulation can change it at any time.
		/// </summary>
		protected bool isAutosamplerEmulated;
		
		/// <summary>
		/// Valid tray positions run from 0 to 35, 36 in all. AutoSampler_SetPosition checks against
		/// the literal 35, which equals AutoSampler_LastIndex.
		/// </summary>
		public static int AutoSampler_FirstIndex;
		
		public static int AutoSampler_LastIndex;

		public static int AutoSampler_TotalPositions;
		
		/// <summary>
		/// Masks for the block status word. ConvertStatus_BlockStatus tests each one separately.
		/// </summary>
		protected ushort BLOCK_BIT_WATER;
		
		protected ushort BLOCK_BIT_PRESURE_AR;
		
		protected ushort BLOCK_BIT_CUVETTE;
		
		protected object lockDeviceCommand;
		
		/// <summary>
		/// Dispenser steps drawn and not yet given back on the hardware path. TakeProbe adds to it,
		/// GiveProbe subtracts from it, and the total may not exceed
		/// Dispenser_MaximumStepsToTakeProbe.
		/// </summary>
		protected int ProbeTaken;
		
		public static int Dispenser_MaximumStepsToTakeProbe;

		protected AbsorptionAutosamplerEmulator absorptionAutosamplerEmulator;

		/// <summary>
		/// Packs b0 to b3 into one int with BitConverter, so the bytes keep their memory order.
		/// When emulated, it returns null without sending. For example, 65, 5, 0, 0 gives
		/// 0x00000541 on a little-endian machine.
		/// </summary>
		protected byte[] AutoSampler_SendCommand(byte b0, byte b1, byte b2, byte b3)
		{
			if (this.isAutosamplerEmulated)
			{
				return null;
			}
			byte[] dataArr = new byte[4];
			dataArr[(int)((uint)0)] = b0;
			dataArr[(int)((uint)1)] = b1;
			dataArr[(int)((uint)2)] = b2;
			dataArr[(int)((uint)3)] = b3;
			int data = BitConverter.ToInt32(dataArr, 0);
			byte[] result = this.AutoSampler_SendCommand(data);
			return result;
		}

		/// <summary>
		/// Runs once, before first use of the type, and sets the command codes and autosampler
		/// limits. These are public static fields, so later writes change them for every instance.
		/// </summary>
		static AbsorptionDevice()
		{
			AbsorptionDevice.DLLCODES_ABSORB_READ_STATUS = 229425;
			AbsorptionDevice.DLLCODES_ABSORB_WRITE_PROGRAM = 196609;
			AbsorptionDevice.DLLCODES_ABSORB_START = 65541;
			AbsorptionDevice.DLLCODES_ABSORB_STOP = 65571;
			AbsorptionDevice.DLLCODES_ABSORB_TEMPERATURE_SWITCH = 65584;
			AbsorptionDevice.DLLCODES_ABSORB_SET_OUTS = 65665;
			AbsorptionDevice.DLLCODES_ABSORB_GET_OUTS = 229505;
			AbsorptionDevice.DLLCODES_AUTOSAMPLER_COMMAND = 10;
			AbsorptionDevice.DLLCODES_DEVICECOMMAND_DELAYED_START = 118;
			AbsorptionDevice.DLLCODES_DEVICECOMMAND_READING_BREAK = 1026;
			AbsorptionDevice.DLLCODES_AUTOSAMPLER_COMMANDCODE_COMMAND = 146;
			AbsorptionDevice.DLLCODES_AUTOSAMPLER_COMMANDCODE_RESET = 147;
			AbsorptionDevice.Dispenser_MaximumStepsToTakeProbe = 1550;
			AbsorptionDevice.AutoSampler_LastIndex = 35;
			AbsorptionDevice.AutoSampler_FirstIndex = 0;
			AbsorptionDevice.AutoSampler_TotalPositions = 36;
		}

		/// <summary>
		/// Both constructors set the same defaults and then hand the pointer to Init, which rejects
		/// null.
		/// </summary>
		public unsafe AbsorptionDevice(IntPtr device_intptr)
		{
			this.isAutosamplerEmulated = false;
			this.BLOCK_BIT_WATER = 1;
			this.BLOCK_BIT_PRESURE_AR = 2;
			this.BLOCK_BIT_CUVETTE = 4;
			this.lockDeviceCommand = new object();
			this.ProbeTaken = 0;
			this.absorptionAutosamplerEmulator = new AbsorptionAutosamplerEmulator();
			this.Init((IDevice*)device_intptr.ToPointer());
		}

		public unsafe AbsorptionDevice(IDevice* device_ptr)
		{
			this.isAutosamplerEmulated = false;
			this.BLOCK_BIT_WATER = 1;
			this.BLOCK_BIT_PRESURE_AR = 2;
			this.BLOCK_BIT_CUVETTE = 4;
			this.lockDeviceCommand = new object();
			this.ProbeTaken = 0;
			this.absorptionAutosamplerEmulator = new AbsorptionAutosamplerEmulator();
			this.Init(device_ptr);
		}

		/// <summary>
		/// _Device is cleared first, so a rejected pointer is never left stored.
		/// </summary>
		private unsafe void Init(IDevice* device_ptr)
		{
			this._Device = null;
			if (device_ptr == null)
			{
				throw new ArgumentNullException("IDevice is null");
			}
			this._Device = device_ptr;
		}
		public void SetAutosamplerEmulation([MarshalAs(UnmanagedType.U1)] bool is_emulated)
		{
			this.isAutosamplerEmulated = is_emulated;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetAutosamplerEmulation()
		{
			bool result = this.isAutosamplerEmulated;
			return result;
		}

		/// <summary>
		/// Only bit 2 of the word matters. For example, 0x0004 gives 1 and 0x0003 gives 0, and the
		/// result is cast to TWorkStatus.
		/// </summary>
		private TWorkStatus ConvertStatus_WorkStatus(ushort work_status_bits)
		{
			TWorkStatus result = (TWorkStatus)((work_status_bits >> 2 & 1));
			return result;
		}
		
		/// <summary>
		/// Each flag is true when its mask bit is set. For example, 0x0005 gives Water and Cuvette
		/// true and PressureAR false.
		/// </summary>
		private TBlockStatus ConvertStatus_BlockStatus(ushort block_status_bits)
		{
			TBlockStatus result;
			TBlockStatus blockStatus = new TBlockStatus();
			checked
			{
				int val = (int)(this.BLOCK_BIT_WATER & block_status_bits);
				blockStatus.Water = (val != 0);
				int val2 = (int)(this.BLOCK_BIT_PRESURE_AR & block_status_bits);
				blockStatus.PressureAR = (val2 != 0);
				int val3 = (int)(this.BLOCK_BIT_CUVETTE & block_status_bits);
				blockStatus.Cuvette = (val3 != 0);
				result = blockStatus;
			}
			return result;
		}

		public void Start()
		{
			this.RunDeviceExternalCommandEx(AbsorptionDevice.DLLCODES_ABSORB_START, 0uL);
		}

		public void Stop()
		{
			this.RunDeviceExternalCommandEx(AbsorptionDevice.DLLCODES_ABSORB_STOP, 0uL);
		}

		/// <summary>
		/// Sends 1 or 0 through the same code SetOuts uses, so TestLED(true) sends exactly what
		/// SetOuts(1) sends.
		/// </summary>
		public void TestLED([MarshalAs(UnmanagedType.U1)] bool turn_on)
		{
			byte b2;
			if (!turn_on)
			{
				b2 = 0;
			}
			else
			{
				b2 = 1;
			}
			byte b = b2;
			this.RunDeviceExternalCommandEx(AbsorptionDevice.DLLCODES_ABSORB_SET_OUTS, unchecked((ulong)b));
		}

		public void SetOuts(byte outs)
		{
			this.RunDeviceExternalCommandEx(AbsorptionDevice.DLLCODES_ABSORB_SET_OUTS, unchecked((ulong)outs));
		}

		public void TemperatureSwitch(ushort temperature_switch)
		{
			this.RunDeviceExternalCommandEx(AbsorptionDevice.DLLCODES_ABSORB_TEMPERATURE_SWITCH, unchecked((ulong)temperature_switch));
		}

		/// <summary>
		/// Sends a 24-byte request whose first four bytes are 48, 128, 0, 0 and whose other bytes
		/// are zero. It passes 2000 as ReadWriteCommand's second argument and returns the reply
		/// unchanged.
		/// </summary>
		public byte[] GetTemperatureArray()
		{
			byte[] commands = new byte[24];
			checked
			{
				commands[(int)((uint)0)] = 48;
				commands[(int)((uint)1)] = 128;
				commands[(int)((uint)2)] = 0;
				commands[(int)((uint)3)] = 0;

				byte[] res = this.ReadWriteCommand(commands, 2000);

				return res;
			}
		}

		/// <summary>
		/// Goes only through AutoSampler_SendCommand, which returns early in emulation, so in
		/// emulation this sends nothing.
		/// </summary>
		public void AutoSampler_Reset()
		{
			this.AutoSampler_SendCommand(65, 0, 0, 0);
		}

		/// <summary>
		/// On the hardware path, a null reply or one shorter than four bytes throws. Otherwise byte
		/// 3 of the reply is the status.
		/// </summary>
		public byte AutoSampler_GetStatus()
		{
			byte result;
			byte[] status;
			if (this.isAutosamplerEmulated)
			{
				result = this.absorptionAutosamplerEmulator.AutoSampler_GetStatus();
			}
			else
			{
				status = this.AutoSampler_SendCommand(65, 1, 0, 0);
				if (status != null)
				{
					if (status.Length >= 4)
					{
						return status[3];
					}
				}
				throw new ApplicationException("AutoSampler: Failed to get status");
			}
			return result;
		}

		public void AutoSampler_MoveUp()
		{
			if (this.isAutosamplerEmulated)
			{
				this.absorptionAutosamplerEmulator.AutoSampler_MoveUp();
			}
			else
			{
				this.AutoSampler_SendCommand(65, 5, 0, 0);
			}
		}

		public void AutoSampler_MoveDown()
		{
			if (this.isAutosamplerEmulated)
			{
				this.absorptionAutosamplerEmulator.AutoSampler_MoveDown();
			}
			else
			{
				this.AutoSampler_SendCommand(65, 6, 0, 0);
			}
		}

		/// <summary>
		/// Positions above 35 throw before either path is used. On hardware, byte 2 of the command
		/// carries the position.
		/// </summary>
		public void AutoSampler_SetPosition(byte position)
		{
			if ((uint)position <= 35U)
			{
				if (this.isAutosamplerEmulated)
				{
					this.absorptionAutosamplerEmulator.AutoSampler_SetPosition(position);
				}
				else
				{
					this.AutoSampler_SendCommand(66, 4, position, 0);
				}
			}
			else
			{
				throw new ApplicationException(string.Format("AutoSampler: Incorrect position was set: {0}", position));
			}
		}

		/// <summary>
		/// On hardware, the value comes from bytes 3 and 4 of the reply, read through
		/// _AutoSampler_ReadUInt16.
		/// </summary>
		public ushort AutoSampler_GetVerticalPosition()
		{
			ushort result;
			if (this.isAutosamplerEmulated)
			{
				result = this.absorptionAutosamplerEmulator.AutoSampler_GetVerticalPosition();
			}
			else
			{
				result = this._AutoSampler_ReadUInt16(65, 2);
			}
			return result;
		}
		
		/// <summary>
		/// On hardware, the value rides in bytes 2 and 3 of the command, packed by
		/// _AutoSampler_WriteUInt16.
		/// </summary>
		public void AutoSampler_SetVerticalPosition(ushort position)
		{
			if (this.isAutosamplerEmulated)
			{
				this.absorptionAutosamplerEmulator.AutoSampler_SetVerticalPosition(position);
			}
			else
			{
				this._AutoSampler_WriteUInt16(67, 3, position);
			}
		}

		public void AutoSampler_SetHorizontalShift(ushort shift)
		{
			if (this.isAutosamplerEmulated)
			{
				this.absorptionAutosamplerEmulator.AutoSampler_SetHorizontalShift(shift);
			}
			else
			{
				this._AutoSampler_WriteUInt16(67, 9, shift);
			}
		}
		
		/// <summary>
		/// Checks the running total before sending anything. With 1000 steps already taken, a
		/// request for 600 gives 1600, which is above 1550, so it throws. Only the hardware path
		/// adds to ProbeTaken.
		/// </summary>
		public void AutoSampler_TakeProbe(ushort amount_steps)
		{
			int amountOfStepsTotal;
			checked
			{
				amountOfStepsTotal = this.ProbeTaken + (int)amount_steps;
				if (amountOfStepsTotal > AbsorptionDevice.Dispenser_MaximumStepsToTakeProbe)
				{
					throw new ArgumentOutOfRangeException("amount_steps", string.Format("AutoSampler: Maximum amount of total steps for taking probe {0} is bigger than the limit {1}", amountOfStepsTotal, AbsorptionDevice.Dispenser_MaximumStepsToTakeProbe));
				}
				if (this.isAutosamplerEmulated)
				{
					this.absorptionAutosamplerEmulator.AutoSampler_TakeProbe(amount_steps);
				}
				else
				{
					this._AutoSampler_WriteUInt16(67, 7, amount_steps);
					this.ProbeTaken += (int)amount_steps;
				}
			}
		}

		/// <summary>
		/// No limit check is made here. The hardware path subtracts amount_steps from ProbeTaken,
		/// which frees that much room for later TakeProbe calls.
		/// </summary>
		public void AutoSampler_GiveProbe(ushort amount_steps)
		{
			checked
			{
				if (this.isAutosamplerEmulated)
				{
					this.absorptionAutosamplerEmulator.AutoSampler_GiveProbe(amount_steps);
				}
				else
				{
					this._AutoSampler_WriteUInt16(67, 8, amount_steps);
					this.ProbeTaken -= (int)amount_steps;
				}
			}
		}

		/// <summary>
		/// Acts only in emulation. On hardware the call does nothing.
		/// </summary>
		public void AutoSampler_PauseExecution(ushort pause_id)
		{
			if (this.isAutosamplerEmulated)
			{
				this.absorptionAutosamplerEmulator.AutoSampler_PauseExecution(pause_id);
			}
		}

		/// <summary>
		/// Like AutoSampler_PauseExecution, only the emulator receives this.
		/// </summary>
		public void AutoSampler_Sleep(ushort time_in_ms)
		{
			if (this.isAutosamplerEmulated)
			{
				this.absorptionAutosamplerEmulator.AutoSampler_Sleep(time_in_ms);
			}
		}

		/// <summary>
		/// Sends b0, b1, 0, 0 and reads a 16-bit value from reply bytes 3 and 4 in BitConverter
		/// order. For example, 0x10 followed by 0x02 gives 0x0210 = 528 on a little-endian machine.
		/// A null reply or one shorter than five bytes throws.
		/// </summary>
		private ushort _AutoSampler_ReadUInt16(byte b0, byte b1)
		{
			byte[] dataArr = new byte[4];
			checked
			{
				dataArr[(int)((uint)0)] = b0;
				dataArr[(int)((uint)1)] = b1;
				dataArr[(int)((uint)2)] = 0;
				dataArr[(int)((uint)3)] = 0;
				int data = BitConverter.ToInt32(dataArr, 0);
				byte[] statusArr = this.AutoSampler_SendCommand(data);
				if (statusArr != null)
				{
					int status = 5;
					if (statusArr.Length >= status)
					{
						byte[] state = new byte[2];
						state[(int)((uint)0)] = statusArr[3];
						state[(int)((uint)1)] = statusArr[4];

						ushort res = BitConverter.ToUInt16(state, 0);

						return res;
					}
				}
				throw new ApplicationException("AutoSampler: Failed to read");
				
			}
		}
		
		/// <summary>
		/// Splits val with BitConverter.GetBytes into command bytes 2 and 3, so ToInt32 rebuilds
		/// them in the same order. For example, 300 (0x012C) gives 0x2C, 0x01 on a little-endian
		/// machine. The reply is discarded.
		/// </summary>
		private void _AutoSampler_WriteUInt16(byte b0, byte b1, ushort val)
		{
			byte[] wArr = BitConverter.GetBytes(val);
			byte[] dataArr = new byte[4];
			checked
			{
				dataArr[(int)((uint)0)] = b0;
				dataArr[(int)((uint)1)] = b1;
				dataArr[(int)((uint)2)] = wArr[0];
				dataArr[(int)((uint)3)] = wArr[1];
				int data = BitConverter.ToInt32(dataArr, 0);
				this.AutoSampler_SendCommand(data);
			}
		}

		/// <summary>
		/// After the device pointer check, read_timeout_sec goes to RunDeviceCommand unchanged.
		/// </summary>
		public unsafe void SetDelayedStart(long read_timeout_sec)
		{
			if (this._Device == null)
			{
				throw new ApplicationException("IDevice is null");
			}
			this.RunDeviceCommand(AbsorptionDevice.DLLCODES_DEVICECOMMAND_DELAYED_START, read_timeout_sec);
		}
		
		public unsafe void BreakReading()
		{
			if (_Device == null)
			{
				throw new ApplicationException("IDevice is null");
			}
			this.RunDeviceCommand(AbsorptionDevice.DLLCODES_DEVICECOMMAND_READING_BREAK, 0L);
		}

		/// <summary>
		/// Calls atq only when disposing is true. With false, nothing runs.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.atq();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
