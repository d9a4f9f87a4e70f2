/*
 * Holds status snapshots and plasma run settings for an ICP instrument, and converts those
 * settings into the integer values the rest of the program uses. ICPStatus groups device, sensor,
 * Vezuvii and mirror status objects, and each Clone copies nested objects and lists so a snapshot
 * shares no mutable state with its source. PlasmaWorkSettings holds six power/time pairs and a
 * list of gas stages with built-in defaults. PlasmaWorkSettingsConverter turns stage times into
 * milliseconds, valve and flow-check flags into bitmasks, and flows into codes from 0 to 4095.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace HardwareDevice_ICP
{
	/// <summary>
	/// Reason values repeat across the prefixed groups (1 appears in most of them), so a value
	/// alone does not tell which group it belongs to.
	/// </summary>
	public class ICPErrorReason
	{
		public static ushort ProgramLoadError_InvalidIndex = 1;

		public static ushort ProgramExecutionError_NoSteps = 3;

		public static ushort ProgramExecutionError_AlreadyBusy = 2;

		public static ushort ProgramExecutionError_ProgramNotLoaded = 1;

		public static ushort BurningError_OngoingBlow = 3;

		public static ushort BurningError_ParamsNotLoaded = 2;

		public static ushort BurningError_PlasmaIsOff = 1;

		public static ushort GasFlow_Auxiliary = 3;

		public static ushort GasFlow_Nebulizer = 2;

		public static ushort GasFlow_Plasma = 1;

		public static ushort NoPlasma_BurningTimeout = 2;

		public static ushort NoPlasma_Photodiode = 1;

		public static ushort Input_NoDraft = 7;

		public static ushort Input_DoorIsOpen = 5;

		public static ushort Input_LimitSwitch1 = 4;

		public static ushort Input_PreopticsProtectedWindowIsOpen = 3;

		public static ushort Input_LowPressureAir = 2;

		public static ushort Input_LowPressureAr = 1;

		public static ushort Input_LowPressureN = 0;

		public static ushort Temperature_Water = 3;

		public static ushort Temperature_ConePreoptics = 2;

		public static ushort Temperature_Resonator = 1;

		public static ushort Temperature_Megnetron = 0;
	}

	public class ICPError
	{
		public ushort Code;

		public ushort Reason;

		public ushort Value;

		/// <summary>
		/// A shallow MemberwiseClone is a full copy here because every field is a ushort.
		/// </summary>
		public ICPError Clone()
		{
			return (ICPError)MemberwiseClone();
		}
	}

	/// <summary>
	/// DefaultMember("Item") marks the inherited indexer as the default member; the list adds
	/// nothing else.
	/// </summary>
	[DefaultMember("Item")]
	public class ICPErrorList : List<ICPError>
	{
	}

	public class ICPDeviceStatus
	{
		public byte RawState = 0;

		public PlasmaStatus PlasmaStatus = HardwareDevice_ICP.PlasmaStatus.Unknown;

		public bool IsProgramInProcess = false;

		public bool IsBusy = false;

		public ICPErrorList Errors = new ICPErrorList();

		/// <summary>
		/// Builds a new Errors list so that adding to or removing from the clone's list leaves this
		/// instance unchanged. Each error is cloned, null entries stay null, and an empty list
		/// gives an empty list. GC.KeepAlive only keeps this instance reachable up to that point
		/// and does not change the result.
		/// </summary>
		public ICPDeviceStatus Clone()
		{
			ICPDeviceStatus clone = (ICPDeviceStatus)MemberwiseClone();
			clone.Errors = new ICPErrorList();
			using (List<ICPError>.Enumerator enumerator = Errors.GetEnumerator())
			{
				if (enumerator.MoveNext())
				{
					while (true)
					{
						ICPError current = enumerator.Current;
						ICPError item;
						if (current != null)
						{
							item = current.Clone();
						}
						else
						{
							item = null;
						}
						clone.Errors.Add(item);
						if (!enumerator.MoveNext())
						{
							break;
						}
					}
				}
			}
			GC.KeepAlive(this);
			return clone;
		}
	}

	public class ICPSensorStatus
	{
		public decimal FlowPlasma = 0.0m;

		public decimal FlowAuxiliary = 0.0m;

		public decimal FlowNebulizer = 0.0m;

		public decimal Pump1_SpeedVoltage = 0.0m;

		public decimal Pump2_SpeedVoltage = 0.0m;

		public ICPSensorStatus Clone()
		{
			return (ICPSensorStatus)MemberwiseClone();
		}
	}

	public class VezErrorReason
	{
		public static ushort NoPlasma_Photodiode = 1;

		public static ushort NoPlasma_BurningTimeout = 2;

		public static ushort NoPlasma_VoltageOverflow = 2;

		public static ushort BurningStartFail_PlasmaIsAlreadyOn = 1;

		public static ushort BurningStartFail_ParamsNotLoaded = 2;
	}

	public class VezError
	{
		public ushort Code;

		public ushort Reason;

		public ushort Value;

		public VezError Clone()
		{
			return (VezError)MemberwiseClone();
		}
	}

	[DefaultMember("Item")]
	public class VezErrorList : List<VezError>
	{
	}

	public class ICPVezuviiStatus
	{
		public byte RawState = 0;

		public PlasmaState State = PlasmaState.Unknown;

		public int BurningStage;

		public decimal Power;

		public decimal Voltage;

		public uint RawBlockingRegister;

		public bool BlockingRegister_ExternalBlock = false;

		public bool BlockingRegister_Has220V = false;

		public decimal PlasmaPower;

		public decimal AnodeVoltage;

		public decimal LampCurrent;

		public decimal GlowCurrent;

		public VezErrorList Errors = new VezErrorList();

		/// <summary>
		/// Copies the status in the same way as ICPDeviceStatus.Clone: scalar fields are copied and
		/// each VezError is cloned into a new list, with null entries kept as null.
		/// </summary>
		public ICPVezuviiStatus Clone()
		{
			ICPVezuviiStatus clone = (ICPVezuviiStatus)MemberwiseClone();
			clone.Errors = new VezErrorList();
			using (List<VezError>.Enumerator enumerator = Errors.GetEnumerator())
			{
				if (enumerator.MoveNext())
				{
					while (true)
					{
						VezError current = enumerator.Current;
						VezError item;
						if (current != null)
						{
							item = current.Clone();
						}
						else
						{
							item = null;
						}
						clone.Errors.Add(item);
						if (!enumerator.MoveNext())
						{
							break;
						}
					}
				}
			}
			GC.KeepAlive(this);
			return clone;
		}
	}

	public class ICPMirrorStatus
	{
		/// <summary>
		/// Set only by the constructor, so every flag property below stays fixed for the life of
		/// the instance.
		/// </summary>
		private byte statusRaw;

		/// <summary>
		/// Null until a caller assigns Position; the constructor starts it at null.
		/// </summary>
		private int? position;

		public byte StatusByte
		{
			get
			{
				return statusRaw;
			}
		}

		/// <summary>
		/// Always the opposite of IsMovingOrSearching, because both test the whole byte against
		/// zero.
		/// </summary>
		public bool IsReadyForCommands
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return statusRaw == 0;
			}
		}

		public bool IsMovingOrSearching
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return statusRaw != 0;
			}
		}

		/// <summary>
		/// Each property from here through IsSearchingZero_4 tests one bit, from bit 0 to bit 7.
		/// For example, a status of 0x11 makes IsMovingForward and IsSearchingZero_1 true and
		/// IsReadyForCommands false.
		/// </summary>
		public bool IsMovingForward
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (statusRaw & 1) != 0;
			}
		}

		public bool IsMovingBackward
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (statusRaw & 2) != 0;
			}
		}

		public bool IsMovingBackward_L0
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (statusRaw & 4) != 0;
			}
		}

		public bool IsMovingBackward_L1
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (statusRaw & 8) != 0;
			}
		}

		public bool IsSearchingZero_1
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (statusRaw & 0x10) != 0;
			}
		}

		public bool IsSearchingZero_2
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (statusRaw & 0x20) != 0;
			}
		}

		public bool IsSearchingZero_3
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (statusRaw & 0x40) != 0;
			}
		}

		public bool IsSearchingZero_4
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return (statusRaw & 0x80) != 0;
			}
		}

		public int? Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}

		public ICPMirrorStatus(byte status_raw)
		{
			this.statusRaw = status_raw;
			position = default(int?);
		}

		/// <summary>
		/// MemberwiseClone is enough here because both fields are value types.
		/// </summary>
		public ICPMirrorStatus Clone()
		{
			return (ICPMirrorStatus)MemberwiseClone();
		}
	}

	public class ICPStatus
	{
		public ICPDeviceStatus Device;

		public ICPSensorStatus Sensors;

		public ICPVezuviiStatus Vezuvii;

		public ICPMirrorStatus Mirror;

		/// <summary>
		/// Each non-null part is replaced by its own clone, and a part that is null stays null in
		/// the copy.
		/// </summary>
		public ICPStatus Clone()
		{
			ICPStatus clone = (ICPStatus)MemberwiseClone();
			ICPMirrorStatus mirror = Mirror;
			if (mirror != null)
			{
				clone.Mirror = mirror.Clone();
			}
			ICPSensorStatus icpSensorStatus = this.Sensors;
			if (icpSensorStatus != null)
			{
				clone.Sensors = icpSensorStatus.Clone();
			}
			ICPVezuviiStatus vezuvii = Vezuvii;
			if (vezuvii != null)
			{
				clone.Vezuvii = vezuvii.Clone();
			}
			ICPDeviceStatus device = this.Device;
			if (device != null)
			{
				clone.Device = device.Clone();
			}
			GC.KeepAlive(this);
			return clone;
		}
	}

	public class ICPStage
	{
		/// <summary>
		/// Sets the Valves length to 8, which matches the eight indices that ConvertValves reads.
		/// </summary>
		private int ValvesCount;

		public decimal FlowPlasma;

		public decimal FlowNebulizer;

		public decimal FlowAuxiliary;

		public decimal Limit_FlowPlasma;

		public decimal Limit_FlowNebulizer;

		public decimal Limit_FlowAuxiliary;

		public bool CheckLimit_FlowPlasma = false;

		public bool CheckLimit_FlowNebulizer = false;

		public bool CheckLimit_FlowAuxiliary = false;

		public bool[] Valves;

		public ICPStage()
		{
			ValvesCount = 8;
			FlowPlasma = 0m;
			FlowNebulizer = 0m;
			FlowAuxiliary = 0m;
			Limit_FlowPlasma = 0m;
			Limit_FlowNebulizer = 0m;
			Limit_FlowAuxiliary = 0m;
			CheckLimit_FlowPlasma = false;
			CheckLimit_FlowNebulizer = false;
			CheckLimit_FlowAuxiliary = false;
			Valves = new bool[ValvesCount];
			for (int i = 0; i < Valves.Length; i = checked(i + 1))
			{
				Valves[i] = false;
			}
		}

		/// <summary>
		/// The new array has the same length as Valves (Length - 1 + 1), so the clone's valve flags
		/// can change without touching this stage. A null Valves array stays null.
		/// </summary>
		public ICPStage Clone()
		{
			ICPStage clone = (ICPStage)MemberwiseClone();
			bool[] valves = Valves;
			if (valves != null)
			{
				bool[] array = new bool[valves.Length - 1 + 1];
				clone.Valves = array;
				valves = Valves;
				Array.Copy(valves, array, valves.Length);
			}
			return clone;
		}
	}

	[DefaultMember("Item")]
	public class ICPStageList : List<ICPStage>
	{
		/// <summary>
		/// Produces a new list with each stage cloned. Null entries are kept as null, and an empty
		/// list gives an empty clone.
		/// </summary>
		public ICPStageList Clone()
		{
			ICPStageList clone = new ICPStageList();
			using (List<ICPStage>.Enumerator enumerator = GetEnumerator())
			{
				if (enumerator.MoveNext())
				{
					while (true)
					{
						ICPStage current = enumerator.Current;
						if (current != null)
						{
							clone.Add(current.Clone());
						}
						else
						{
							clone.Add(null);
						}
						if (!enumerator.MoveNext())
						{
							break;
						}
					}
				}
			}
			return clone;
		}
	}

	public class PlasmaWorkSettings
	{
		public uint Power1 = 50u;

		public uint Power2 = 500u;

		public uint Power3 = 750u;

		public uint Power4 = 750u;

		public uint Power5 = 1000u;

		public uint Power6 = 700u;

		public decimal Time1 = 5m;

		public decimal Time2 = 2m;

		public decimal Time3 = 7m;

		public decimal Time4 = 2m;

		public decimal Time5 = 3m;

		public decimal Time6 = 10m;

		public bool IsTestMode = false;

		public uint Power_Waiting = 1250u;

		public decimal NotUsed_TimeMeasurement = 3m;

		public uint NotUsed_Power_Measurement = 1250u;

		public ICPStageList Stages;

		/// <summary>
		/// Repeats the field initializer values, then adds four default stages. Valves 1 and 6 are
		/// open in all four stages, and valve 0 is also open from the third stage on.
		/// </summary>
		public PlasmaWorkSettings()
		{
			Power1 = 50u;
			Power2 = 500u;
			Power3 = 750u;
			Power4 = 750u;
			Power5 = 1000u;
			Power6 = 700u;
			Time1 = 5m;
			Time2 = 2m;
			Time3 = 7m;
			Time4 = 2m;
			Time5 = 3m;
			Time6 = 10m;
			IsTestMode = false;
			Power_Waiting = 1250u;
			NotUsed_TimeMeasurement = 3m;
			NotUsed_Power_Measurement = 1250u;
			Stages = new ICPStageList();
			ICPStage stage1 = new ICPStage();
			stage1.FlowPlasma = 5m;
			stage1.FlowAuxiliary = 0.5m;
			stage1.FlowNebulizer = 0.5m;
			stage1.Valves[1] = true;
			stage1.Valves[6] = true;
			Stages.Add(stage1);
			ICPStage stage2 = new ICPStage();
			stage2.FlowPlasma = 10m;
			stage2.FlowAuxiliary = 0.2m;
			stage2.FlowNebulizer = 0m;
			stage2.Valves[1] = true;
			stage2.Valves[6] = true;
			Stages.Add(stage2);
			ICPStage stage3 = new ICPStage();
			stage3.FlowPlasma = 10m;
			stage3.FlowAuxiliary = 0.5m;
			stage3.FlowNebulizer = 0.05m;
			stage3.Valves[0] = true;
			stage3.Valves[1] = true;
			stage3.Valves[6] = true;
			Stages.Add(stage3);
			ICPStage stage4 = new ICPStage();
			stage4.FlowPlasma = 13m;
			stage4.FlowAuxiliary = 0.2m;
			stage4.FlowNebulizer = 0.35m;
			stage4.Valves[0] = true;
			stage4.Valves[1] = true;
			stage4.Valves[6] = true;
			Stages.Add(stage4);
		}

		public PlasmaWorkSettings Clone()
		{
			PlasmaWorkSettings clone = (PlasmaWorkSettings)MemberwiseClone();
			ICPStageList stages = this.Stages;
			if (stages != null)
			{
				clone.Stages = stages.Clone();
			}
			GC.KeepAlive(this);
			return clone;
		}
	}

	public class PlasmaWorkSettingsConverter
	{
		/// <summary>
		/// Adds up the Time fields in seconds and returns milliseconds, with any fraction cut off
		/// after passing through float. With the defaults, index 0 gives 5*1000+60000 = 65000 (8000
		/// in test mode), index 1 gives (2+7)*1000 = 9000, and index 2 gives (2+3+10)*1000 = 15000.
		/// Any other index returns 0.
		/// </summary>
		public static uint GetTimeForStageIndex(int stage_index, PlasmaWorkSettings settings)
		{
			switch (stage_index)
			{
			case 0:
			{
				int added_time = (!settings.IsTestMode) ? 60000 : 3000;
				uint time = (uint)((float)settings.Time1 * 1000.0);
				return time + (uint)added_time;
			}
			case 1:
			{
				double time3 = (float)settings.Time3;
				double time2 = (float)settings.Time2;
				return (uint)((time2 + time3) * 1000.0);
			}
			case 2:
			{
				double time5 = (float)settings.Time5;
				double time4_5 = (float)settings.Time4 + time5;
				double time6 = (float)settings.Time6;
				double time4_6 = time6 + time4_5;
				return (uint)(1000.0 * time4_6);
			}
			default:
				return 0u;
			}
		}

		/// <summary>
		/// Sets bit i when element i is true, for i from 0 to 7. The array must have at least 8
		/// elements, and any elements past index 7 are ignored. For example, the first default
		/// stage (valves 1 and 6) gives 0x42, and the third stage adds bit 0 to give 0x43.
		/// </summary>
		public static ushort ConvertValves(bool[] Burning_Valves)
		{
			ushort valves = (ushort)(Burning_Valves[0] ? 1 : 0);
			if (Burning_Valves[1])
			{
				valves |= 2;
			}
			if (Burning_Valves[2])
			{
				valves |= 4;
			}
			if (Burning_Valves[3])
			{
				valves |= 8;
			}
			if (Burning_Valves[4])
			{
				valves |= 0x10;
			}
			if (Burning_Valves[5])
			{
				valves |= 0x20;
			}
			if (Burning_Valves[6])
			{
				valves |= 0x40;
			}
			if (Burning_Valves[7])
			{
				valves |= 0x80;
			}
			return valves;
		}

		/// <summary>
		/// Plasma maps to bit 0, NEB to bit 1 and AUX to bit 2, so all three true gives 7. The
		/// MarshalAs attributes only affect interop marshalling.
		/// </summary>
		public static ushort ConvertFlowChecks([MarshalAs(UnmanagedType.U1)] bool flow_plasma, [MarshalAs(UnmanagedType.U1)] bool flow_NEB, [MarshalAs(UnmanagedType.U1)] bool flow_AUX)
		{
			ushort checks = (ushort)(flow_plasma ? 1 : 0);
			if (flow_NEB)
			{
				checks |= 2;
			}
			if (flow_AUX)
			{
				checks |= 4;
			}
			return checks;
		}

		/// <summary>
		/// Clamps the flow to 0..25, maps it linearly onto 1..5, then scales by 4095/5 and adds 1,
		/// with a cap at 4095. For example, 5 gives 1.8*819 = 1474.2, which truncates to 1474 and
		/// returns 1475, while 25 gives 4095. An exact 0 returns 0, but a negative flow is clamped
		/// to 0 and goes through the formula, returning 820.
		/// </summary>
		public static ushort ConvertFlowPlasma(decimal decimal_flow)
		{
			float flow = (float)decimal_flow;
			if (flow == 0f)
			{
				return 0;
			}
			if (flow < 0f)
			{
				flow = 0f;
			}
			else if (flow > 25f)
			{
				flow = 25f;
			}
			ushort result = (ushort)(uint)(float)((float)(flow * 4.0 / 25.0 + 1.0) * 4095.0 / 5.0);
			if (result < 4095)
			{
				result = (ushort)(result + 1);
			}
			else
			{
				result = 4095;
			}
			return result;
		}

		public static ushort ConvertFlowNebAux(decimal decimal_flow)
		{
			return CalcFlow510((float)decimal_flow);
		}

		/// <summary>
		/// Clamps the flow to 0..1, then searches upward for a code whose voltage is above 1 and
		/// whose cubic exceeds the flow, and returns that code plus 1. For flow 0.5 the cubic
		/// crosses 0.5 near 3.79 V, at a code of about 3100. At 5 V the cubic is about 0.99, so a
		/// flow of 1 never stops the search and the method returns 4095. An exact 0 returns 0
		/// without searching.
		/// </summary>
		private static ushort CalcFlow510(float flow)
		{
			if (flow == 0f)
			{
				return 0;
			}
			if (flow < 0f)
			{
				flow = 0f;
			}
			else if (flow > 1f)
			{
				flow = 1f;
			}
			ushort code = 0;
			while (true)
			{
				// Converts the code to a voltage on a 0..5 scale, so code 819 is exactly 1 and
				// 4095 is 5.
				float voltage = (float)((float)(int)code * 5.0 / 4095.0);
				// The cubic 0.006v³ - 0.0023v² + 0.0757v - 0.0794 is almost zero at 1 V. The v > 1
				// test means no code at or below 819 can end the search.
				if (voltage > 1f && (double)(float)((double)voltage * 0.006000000052154064 * (double)voltage * (double)voltage - (double)voltage * 0.002300000051036477 * (double)voltage + (double)voltage * 0.07569999992847443 - 0.07940000295639038) > (double)flow)
				{
					break;
				}
				code = (ushort)(code + 1);
				if (code >= 4095)
				{
					return 4095;
				}
			}
			// The loop returns before code reaches 4095, so this step always adds 1, giving the
			// same offset that ConvertFlowPlasma adds.
			if (code < 4095)
			{
				code = (ushort)(code + 1);
			}
			else
			{
				code = 4095;
			}
			return code;
		}
	}
}
