/*
 * Wraps a native device pointer to drive an absorption instrument (start and stop, lamp, outputs,
 * temperature switch, temperature log) and its autosampler. Device commands go out either as a
 * numeric code plus one argument through RunDeviceExternalCommandEx or RunDeviceCommand, or as raw
 * 24-byte frames through ReadWriteCommand. Autosampler commands are four bytes packed into one int
 * and sent through the int overload of AutoSampler_SendCommand. When emulation is switched on,
 * most autosampler calls go to an AbsorptionAutosamplerEmulator instead of the hardware. Probe
 * steps drawn by the hardware are counted in ProbeTaken and checked against a static limit before
 * each draw.
 */
using System;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.IO;
namespace HardwareDevices
{
	public partial class AbsorptionDevice : IDisposable
	{
		/// <summary>
		/// Native device handle; Init sets it and rejects null, so every constructed instance
		/// starts with a non-null pointer.
		/// </summary>
		protected unsafe IDevice* _Device;

		/// <summary>
		/// When true, autosampler calls are routed to absorptionAutosamplerEmulator; the byte-level
		/// AutoSampler_SendCommand then returns null without sending anything.
		/// </summary>
		protected bool isAutosamplerEmulated;

		/// <summary>
		/// Command codes below are assigned once in the static constructor.
		/// </summary>
		private static int DLLCODES_ABSORB_READ_STATUS;

		private static int DLLCODES_ABSORB_WRITE_PROGRAM;

		private static int DLLCODES_ABSORB_START;

		private static int DLLCODES_ABSORB_STOP;

		private static int DLLCODES_ABSORB_TEMPERATURE_SWITCH;

		private static int DLLCODES_ABSORB_SET_OUTS;

		private static int DLLCODES_ABSORB_GET_OUTS;

		private static int DLLCODES_ABSORB_SET_LAMP;

		private static int DLLCODES_AUTOSAMPLER_COMMAND;

		private static int DLLCODES_DEVICECOMMAND_DELAYED_START;

		private static int DLLCODES_DEVICECOMMAND_READING_BREAK;

		private static int DLLCODES_AUTOSAMPLER_COMMANDCODE_RESET;

		private static int DLLCODES_AUTOSAMPLER_COMMANDCODE_COMMAND;

		/// <summary>
		/// Bit masks that ConvertStatus_BlockStatus tests against the raw block status word, one
		/// flag per mask.
		/// </summary>
		protected ushort BLOCK_BIT_WATER = 1;

		protected ushort BLOCK_BIT_PRESURE_AR = 2;

		protected ushort BLOCK_BIT_CUVETTE = 4;

		/// <summary>
		/// Valid autosampler positions run from FirstIndex to LastIndex inclusive (0 to 35), so
		/// TotalPositions is 36.
		/// </summary>
		public static int AutoSampler_FirstIndex;
		public static int AutoSampler_LastIndex;
		public static int AutoSampler_TotalPositions;

		protected object lockDeviceCommand = new object();

		/// <summary>
		/// Running total of probe steps drawn on the real autosampler: TakeProbe adds and GiveProbe
		/// subtracts, and the emulated path leaves it unchanged.
		/// </summary>
		protected int ProbeTaken;
		/// <summary>
		/// Upper bound for ProbeTaken after a draw; shared by all instances because it is static.
		/// </summary>
		public static int Dispenser_MaximumStepsToTakeProbe = 1550;

		protected AbsorptionAutosamplerEmulator absorptionAutosamplerEmulator;

		/// <summary>
		/// Converts the IntPtr to a raw IDevice pointer; a zero IntPtr makes Init throw
		/// ArgumentNullException.
		/// </summary>
		public unsafe AbsorptionDevice(IntPtr  device_intptr)
		{
			isAutosamplerEmulated = false;
            absorptionAutosamplerEmulator = new AbsorptionAutosamplerEmulator();
            Init((IDevice*)(void*)device_intptr);
			GC.KeepAlive(this);
		}

		public unsafe AbsorptionDevice(IDevice*  device_ptr)
		{
			isAutosamplerEmulated = false;
            absorptionAutosamplerEmulator = new AbsorptionAutosamplerEmulator();
			Init(device_ptr);
		}

		/// <summary>
		/// _Device is cleared first, so on a null argument the field stays null when the exception
		/// propagates.
		/// </summary>
		private unsafe void Init(IDevice*  device_ptr)
		{
			_Device = null;
			if (device_ptr == null)
			{
				throw new ArgumentNullException("IDevice is null");
			}
			_Device = device_ptr;
		}

		public void SetAutosamplerEmulation([MarshalAs(UnmanagedType.U1)]  bool is_emulated)
		{
			isAutosamplerEmulated = is_emulated;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetAutosamplerEmulation()
		{
			return isAutosamplerEmulated;
		}

		/// <summary>
		/// Takes bit 2 of the status word as the work status, e.g. 0x0004 gives 1 and 0x0003 gives
		/// 0.
		/// </summary>
		private TWorkStatus ConvertStatus_WorkStatus(ushort work_status_bits)
		{
			return (TWorkStatus)((work_status_bits >> 2) & 1);
		}

		/// <summary>
		/// Each flag is set when its mask bit is present, e.g. a word of 5 sets Water and Cuvette
		/// but not PressureAR.
		/// </summary>
		private TBlockStatus ConvertStatus_BlockStatus(ushort block_status_bits)
		{
            TBlockStatus val = new TBlockStatus();
			val.Water = (BLOCK_BIT_WATER & block_status_bits) != 0;
			val.PressureAR = (BLOCK_BIT_PRESURE_AR & block_status_bits) != 0;
			val.Cuvette = (BLOCK_BIT_CUVETTE & block_status_bits) != 0;
			return val;
		}

		/// <summary>
		/// Scales a 12-bit ADC reading to 0–5 V, then applies a cubic in voltage; results below 1
		/// V, or negative results, become 0.
		/// </summary>
		private decimal ConvertStatus_GasFlow(ushort adc_gas_flow)
		{
			float voltage = (float)((double)adc_gas_flow * 5.0 / 4095.0);
            float flow;
			if (voltage < 1f)
			{
				flow = 0f;
			}
			else
			{
				// Cubic 0.0532v³ − 0.2417v² + 0.5486v − 0.3609: at raw 4095 (v = 5.0) it gives
				// about 2.99; at raw 819 (v = 1.0) it gives −0.0008, which the next check clamps
				// to 0.
				flow = (float)(voltage * 0.053199999034404755 * voltage * voltage - voltage * 0.24169999361038208 * voltage + voltage * 0.5486000180244446 - 0.36090001463890076);
				if (flow < 0f)
				{
					flow = 0f;
				}
			}
			decimal result = (decimal)flow;
			GC.KeepAlive(this);
			return result;
		}

		public void Start()
		{
			RunDeviceExternalCommandEx(DLLCODES_ABSORB_START, 0L);
		}

		public void Stop()
		{
			RunDeviceExternalCommandEx(DLLCODES_ABSORB_STOP, 0L);
		}

		public void TestLED([MarshalAs(UnmanagedType.U1)]  bool turn_on)
		{
			// Uses the same command as SetOuts, so TestLED(true) sends the same value as
			// SetOuts(1).
			RunDeviceExternalCommandEx(DLLCODES_ABSORB_SET_OUTS, turn_on ? 1 : 0);
		}

		public void SetOuts(byte outs)
		{
			RunDeviceExternalCommandEx(DLLCODES_ABSORB_SET_OUTS, outs);
		}

		public void TemperatureSwitch(ushort temperature_switch)
		{
			RunDeviceExternalCommandEx(DLLCODES_ABSORB_TEMPERATURE_SWITCH, temperature_switch);
		}

		/// <summary>
		/// Alternative to SetLamp that sends a raw frame through ReadWriteCommand with a timeout of
		/// 0 instead of a numeric command code.
		/// </summary>
		public void SetLampAlternative([MarshalAs(UnmanagedType.U1)]  bool enabled)
		{
			 byte[] array = new byte[24];
			array[0] = 149;
			array[1] = 0;
			array[2] = 0;
			array[3] = 0;
			array[4] = (byte)(enabled ? 171 : 0);
			array[5] = (byte)(enabled ? 171 : 0);
			array[6] = 0;
			array[7] = 0;
			ReadWriteCommand(array, 0);
		}

		public void SetLamp([MarshalAs(UnmanagedType.U1)]  bool enabled)
		{
			RunDeviceExternalCommandEx(DLLCODES_ABSORB_SET_LAMP, enabled ? 43947 : 0);
		}

		/// <summary>
		/// Returns the raw reply to the temperature query unparsed, read with a 2000 timeout.
		/// </summary>
		public byte[] GetTemperatureArray()
		{
			byte[] array = new byte[24];
			array[0] = 48;
			array[1] = 128;
			array[2] = 0;
			array[3] = 0;
			return ReadWriteCommand(array, 2000);
		}

		/// <summary>
		/// Reads the whole temperature log through GetTemperatureLog and discards the returned
		/// points.
		/// </summary>
		public void ClearTemperatureLog()
		{
			GetTemperatureLog();
		}

		/// <summary>
		/// Requests log blocks repeatedly until a block reports no more points, collecting every
		/// point into one list.
		/// </summary>
		public AbsorptionDeviceLogPointList GetTemperatureLog()
		{
			AbsorptionDeviceLogPointList result = new AbsorptionDeviceLogPointList();
			 byte[] command = new byte[24];
			command[0] = 50;
			command[1] = 128;
			command[2] = 0;
			command[3] = 0;
			 byte[] reply = ReadWriteCommand(command, 1400);
		    if (reply != null)
		    {
		        while (true)
		        {
		            // Each pass parses the current reply from its start; the reply is replaced at
		            // the end of the pass when more points follow.
		            BinaryReader binaryReader = new BinaryReader(new MemoryStream(reply));
		            // Header is five UInt16 values: version, point count, an unused word, a
		            // more-points flag and another unused word; only version 1 is understood.
		            ushort version = binaryReader.ReadUInt16();
		            switch (version)
		            {
		                default:
		                    throw new ApplicationException("Unknown version format (maybe hardware is too new and unknown)");
		                case 1:
		                {
		                    ushort points_count = binaryReader.ReadUInt16();
		                    binaryReader.ReadUInt16();
		                    ushort more_points = binaryReader.ReadUInt16();
		                    binaryReader.ReadUInt16();
		                    if (points_count > 0)
		                    {
		                        uint points_left = points_count;
		                        do
		                        {
		                            // Each point takes 24 bytes: UInt32 time, three UInt16 values,
		                            // a Single, then the PWM and four raw gas readings as UInt16.
		                            AbsorptionDeviceLogPoint item = new AbsorptionDeviceLogPoint
		                            {
		                                time_index = binaryReader.ReadUInt32(),
		                                adc = binaryReader.ReadUInt16(),
		                                current_temperature = binaryReader.ReadUInt16(),
		                                step_temperature = binaryReader.ReadUInt16(),
		                                integral = binaryReader.ReadSingle(),
		                                current_pwm = binaryReader.ReadUInt16(),
		                                gas0_raw = binaryReader.ReadUInt16(),
		                                gas1_raw = binaryReader.ReadUInt16(),
		                                gas2_raw = binaryReader.ReadUInt16(),
		                                gas3_raw = binaryReader.ReadUInt16()
		                            };
		                            // Raw gas ADC readings are converted to flows with the same
		                            // formula used for status readings.
		                            item.gas0 = (double)ConvertStatus_GasFlow(item.gas0_raw);
		                            item.gas1 = (double)ConvertStatus_GasFlow(item.gas1_raw);
		                            item.gas2 = (double)ConvertStatus_GasFlow(item.gas2_raw);
		                            item.gas3 = (double)ConvertStatus_GasFlow(item.gas3_raw);
		                            result.Add(item);
		                            points_left--;
		                        }
		                        while (points_left > 0);
		                    }
		                    // A zero flag ends the log; any other value triggers another request
		                    // for the next block.
		                    if (more_points == 0)
		                    {
		                        return result;
		                    }
		                    command = new byte[24];
		                    command[0] = 50;
		                    command[1] = 128;
		                    command[2] = 0;
		                    command[3] = 0;
		                    reply = ReadWriteCommand(command, 1400);
		                    if (reply == null)
		                    {
		                        throw new ApplicationException("Failed to read temperature log");
		                    }
		                    break;
		                }
		            }
		        }
		    }
		    // Reached only when the first reply is null.
		    throw new ApplicationException("Failed to read temperature log");
		}

		/// <summary>
		/// Packs the four bytes into an int with BitConverter, so on a little-endian machine b0 is
		/// the lowest byte: {65, 1, 0, 0} becomes 321.
		/// </summary>
		protected byte[] AutoSampler_SendCommand( byte   b0,  byte   b1,  byte   b2,  byte   b3)
		{
            if (isAutosamplerEmulated)
            {
                return null;
            }
            byte[] command = new byte[4] { b0, b1, b2, b3 };
            byte[] result = AutoSampler_SendCommand(BitConverter.ToInt32(command, 0));
            GC.KeepAlive(this);
            return result;
        }

		/// <summary>
		/// In emulation mode this sends nothing, since the byte-level AutoSampler_SendCommand
		/// returns null immediately.
		/// </summary>
		public void AutoSampler_Reset()
		{
			AutoSampler_SendCommand((byte)65, (byte)0, (byte)0, (byte)0);
		}

		public byte AutoSampler_GetStatus()
		{
            if (isAutosamplerEmulated)
            {
                byte result = absorptionAutosamplerEmulator.AutoSampler_GetStatus();
                GC.KeepAlive(this);
                return result;
            }
            byte[] command = new byte[4] { 65, 1, 0, 0 };
            byte[] reply = AutoSampler_SendCommand(BitConverter.ToInt32(command, 0));
            // The status byte sits at index 3, so replies shorter than 4 bytes, or null, are
            // treated as failures.
            if (reply != null && reply.Length >= 4)
            {
                GC.KeepAlive(this);
                return reply[3];
            }
            throw new ApplicationException("AutoSampler: Failed to get status");
        }

		public void AutoSampler_MoveUp()
		{
            if (isAutosamplerEmulated)
            {
                absorptionAutosamplerEmulator.AutoSampler_MoveUp();
                GC.KeepAlive(this);
            }
            else
			AutoSampler_SendCommand((byte)65, (byte)5, (byte)0, (byte)0);
		}

		public void AutoSampler_MoveDown()
		{
            if (isAutosamplerEmulated)
            {
                absorptionAutosamplerEmulator.AutoSampler_MoveDown();
                GC.KeepAlive(this);
            }
            else 
			AutoSampler_SendCommand((byte)65, (byte)6, (byte)0, (byte)0);
		}

		public void AutoSampler_SetPosition(byte position)
		{
			// Accepts 0 to 35, matching AutoSampler_LastIndex; 36 or higher throws before either
			// the emulator or the hardware is called.
			if (position <= 35)
			{
                if (isAutosamplerEmulated)
                {
                    absorptionAutosamplerEmulator.AutoSampler_SetPosition(position);
                    GC.KeepAlive(this);
                }
                else 
				AutoSampler_SendCommand((byte)66, (byte)4, position, (byte)0);                
			}
			else
			{
				throw new ApplicationException(string.Format("AutoSampler: Incorrect position was set: {0}", position));
			}
		}

		/// <summary>
		/// Hardware path reads a UInt16 from bytes 3 and 4 of the reply via
		/// _AutoSampler_ReadUInt16.
		/// </summary>
		public ushort AutoSampler_GetVerticalPosition()
		{
            if (isAutosamplerEmulated)
            {
                ushort result = absorptionAutosamplerEmulator.AutoSampler_GetVerticalPosition();
                GC.KeepAlive(this);
                return result;
            }
            GC.KeepAlive(this);
            return _AutoSampler_ReadUInt16((byte)65, (byte)2);
		}

		public void AutoSampler_SetVerticalPosition(ushort position)
		{
            if (isAutosamplerEmulated)
            {
                absorptionAutosamplerEmulator.AutoSampler_SetVerticalPosition(position);
                GC.KeepAlive(this);
            }
            else 
			_AutoSampler_WriteUInt16((byte)67, (byte)3, position);
		}

		public void AutoSampler_SetHorizontalShift(ushort shift)
		{
            if (isAutosamplerEmulated)
            {
                absorptionAutosamplerEmulator.AutoSampler_SetHorizontalShift(shift);
                GC.KeepAlive(this);
            }
            else 
			_AutoSampler_WriteUInt16((byte)67, (byte)9, shift);
		}

		public void AutoSampler_TakeProbe(ushort amount_steps)
		{
			// The limit check covers both modes, but only the hardware path adds to ProbeTaken;
			// e.g. with 1500 already taken, a request for 100 gives 1600 and throws when the limit
			// is 1550.
			int total_steps = ProbeTaken + amount_steps;

			if (total_steps > Dispenser_MaximumStepsToTakeProbe)
			{
				throw new ArgumentOutOfRangeException("amount_steps", string.Format("AutoSampler: Maximum amount of total steps for taking probe {0} is bigger than the limit {1}", total_steps, Dispenser_MaximumStepsToTakeProbe));
			}

			if (isAutosamplerEmulated)
			{
				absorptionAutosamplerEmulator.AutoSampler_TakeProbe(amount_steps);
				GC.KeepAlive(this);
			}
			else
			{
				_AutoSampler_WriteUInt16((byte)67, (byte)7, amount_steps);
				ProbeTaken += amount_steps;
			}
		}

		/// <summary>
		/// Hardware path subtracts the steps from ProbeTaken, freeing room for later TakeProbe
		/// calls.
		/// </summary>
		public void AutoSampler_GiveProbe(ushort amount_steps)
		{
            if (isAutosamplerEmulated)
            {
                absorptionAutosamplerEmulator.AutoSampler_GiveProbe(amount_steps);
                GC.KeepAlive(this);
            }
            else
            {
                _AutoSampler_WriteUInt16((byte)67, (byte)8, amount_steps);
                ProbeTaken -= amount_steps;
            }
        }

		/// <summary>
		/// Acts only in emulation mode; with real hardware the call does nothing.
		/// </summary>
		public void AutoSampler_PauseExecution(ushort pause_id)
		{
            if (isAutosamplerEmulated)
            {
                absorptionAutosamplerEmulator.AutoSampler_PauseExecution(pause_id);
                GC.KeepAlive(this);
            }
		}

		/// <summary>
		/// Acts only in emulation mode; with real hardware the call does nothing.
		/// </summary>
		public void AutoSampler_Sleep(ushort time_in_ms)
		{
            if (isAutosamplerEmulated)
            {
                absorptionAutosamplerEmulator.AutoSampler_Sleep(time_in_ms);
                GC.KeepAlive(this);
            }
		}

		/// <summary>
		/// Sends the two command bytes with zero payload and builds the result from reply bytes 3
		/// and 4 in BitConverter order; replies shorter than 5 bytes throw.
		/// </summary>
		private ushort _AutoSampler_ReadUInt16( byte   b0,  byte   b1)
		{
			byte[] command = new byte[4] { b0, b1, 0, 0 };
            byte[] reply =AutoSampler_SendCommand(BitConverter.ToInt32(command, 0));
		    if (reply != null && reply.Length >= 5)
		    {
		        byte[] value_bytes = new byte[2] {reply[3], reply[4]};
		        ushort result = BitConverter.ToUInt16(value_bytes, 0);
		        GC.KeepAlive(this);
		        return result;
		    }
		    throw new ApplicationException("AutoSampler: Failed to read");
		}

		/// <summary>
		/// Places the value bytes in BitConverter order after the two command bytes, e.g. 300
		/// (0x012C) becomes 0x2C, 0x01 on a little-endian machine.
		/// </summary>
		private void _AutoSampler_WriteUInt16( byte   b0,  byte   b1, ushort val)
		{
			 byte[] value_bytes = BitConverter.GetBytes(val);
			 byte[] command = new byte[4]
			{
				b0,
				b1,
				value_bytes[0],
				value_bytes[1]
			};
			AutoSampler_SendCommand(BitConverter.ToInt32(command, 0));
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Throws if _Device is null, then passes the timeout as the argument of the delayed-start
		/// code.
		/// </summary>
		public unsafe void SetDelayedStart(long read_timeout_sec)
		{
			if (_Device == null)
			{
				throw new ApplicationException("IDevice is null");
			}
			RunDeviceCommand(DLLCODES_DEVICECOMMAND_DELAYED_START, read_timeout_sec);
		}

		public unsafe void BreakReading()
		{
			if (_Device == null)
			{
				throw new ApplicationException("IDevice is null");
			}
			RunDeviceCommand(DLLCODES_DEVICECOMMAND_READING_BREAK, 0L);
		}

		/// <summary>
		/// Releases the device only on an explicit Dispose call, not when called with false.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
		{
			if (disposing)
			{
				 ReleaseDevice();
			}
		}

		/// <summary>
		/// Releases the device, then stops any finalizer from running for this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

        /// <summary>
        /// Fills the command code table and the autosampler position range once for the type,
        /// before first use.
        /// </summary>
        static AbsorptionDevice()
		{
			DLLCODES_ABSORB_READ_STATUS = 229425;
			DLLCODES_ABSORB_WRITE_PROGRAM = 196609;
			DLLCODES_ABSORB_START = 65541;
			DLLCODES_ABSORB_STOP = 65571;
			DLLCODES_ABSORB_TEMPERATURE_SWITCH = 65584;
			DLLCODES_ABSORB_SET_OUTS = 65665;
			DLLCODES_ABSORB_GET_OUTS = 229505;
			DLLCODES_ABSORB_SET_LAMP = 65685;
			DLLCODES_AUTOSAMPLER_COMMAND = 10;
			DLLCODES_DEVICECOMMAND_DELAYED_START = 118;
			DLLCODES_DEVICECOMMAND_READING_BREAK = 1026;
			DLLCODES_AUTOSAMPLER_COMMANDCODE_RESET = 147;
			DLLCODES_AUTOSAMPLER_COMMANDCODE_COMMAND = 146;
		    AutoSampler_TotalPositions = 36; // (35 + 1)
            AutoSampler_LastIndex = 35;
            AutoSampler_FirstIndex = 0;
        }
	}
}
