/*
 * Drives an ICP instrument and an attached Vezuvii unit through a native device pointer. Each
 * operation fills a fixed-layout byte buffer and hands it to ReadWriteCommand, together with the
 * target DeviceType and the number of answer bytes wanted. Start/stop, pump and mirror methods
 * send commands, and GetStatus chains device, sensor, Vezuvii and mirror queries, turning raw
 * little-endian words into decimals scaled by the max power, voltage and current fields. Most
 * public methods first test the shared emulation flag. When it is set, command methods do nothing,
 * and status and mirror calls produce values from the clock and a simulated mirror motion.
 */
using System;
using System.Runtime.InteropServices;

namespace HardwareDevice_ICP
{
    public unsafe partial class ICPDevice : IDisposable
    {
	/// <summary>
	/// Every command buffer is this value times a base length (100, 50, 24 or 20). Bytes that are
	/// not set explicitly stay zero from allocation, so with 1 the buffers are exactly the base
	/// length.
	/// </summary>
	int DEBUG_BUFFER_SIZE_MULTIPLIER = 1;
	/// <summary>
	/// Full-scale values for converting between engineering units and 0..4095 raw words: a setting
	/// s becomes s/max*4095 and a reading w becomes max*w/4095. For example, 1250 W gives
	/// 1250/2500*4095 = 2047.5, which the uint cast truncates to 2047.
	/// </summary>
	static float ICP_MAX_POWER = 2500.0f;
	static float ICP_MAX_VOLTAGE = 5000.0f;
	static float ICP_MAX_CURRENT = 1.0f;
	/// <summary>
	/// Equals uint.MaxValue. As the time argument it means the speeds hold with no end, and
	/// Pumps_Set_Speeds_StartAndFinish compares against it to skip the ramp calculation.
	/// </summary>
	public uint Pumps_InfiniteTimeValue = 4294967295;

	/// <summary>
	/// Status-byte bits tested by ICP_GetDeviceStatus in the order off, on, burning. The first set
	/// bit wins, so a byte of 0x30 reads as Off.
	/// </summary>
	const byte ICP_PLASMA_STATE_OFF_MASK = 16;
	const byte ICP_PLASMA_STATE_ON_MASK = 32;
	const byte ICP_PLASMA_STATE_BURNING_MASK = 64;

	/// <summary>
	/// Chooses which unit ReadWriteCommand addresses; the values are 0 and 1.
	/// </summary>
	public enum DeviceType
	{
		ICPDevice, // 0
		Vezuvii, // 1
	}


	/// <summary>
	/// Native device handle. Init sets it, and it is non-null once a constructor returns.
	/// </summary>
	private IDevice* _Device = null;




	//////////////////////////////////////////////////////////////////////////
	// Emulation data.
	private object lockDeviceCommand = new Object();
	/// <summary>
	/// When true, most public methods bypass the hardware entirely.
	/// </summary>
	private bool emulation_IsEnabled = false;
	/// <summary>
	/// Simulated mirror motion: the position advances from Start toward End at StepsPerSecond,
	/// counted from MovingTime_Start. MinValue marks that no motion is being timed.
	/// </summary>
	private ushort emulation_Mirror_MovingPosition_Current = 0;
	private ushort emulation_Mirror_MovingPosition_Start = 0;
	private ushort emulation_Mirror_MovingPosition_End = 0;
	private DateTime emulation_Mirror_MovingTime_Start = DateTime.MinValue;
	private decimal emulation_Mirror_StepsPerSecond = 100m;
	private bool emulation_Mirror_IsMoving = false;

	public bool EmulationMode
	{
		// U1 marshals the bool as a single byte for interop callers.
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return emulation_IsEnabled;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			emulation_IsEnabled = (value);
		}
	}
	//
	//////////////////////////////////////////////////////////////////////////



	public ICPDevice(IntPtr device_intptr)
		: this((IDevice*)device_intptr.ToPointer())
	{
		// Keeps this instance reachable until the end of the constructor.
		GC.KeepAlive(this);
	}




	public ICPDevice(IDevice* device_ptr)
	{
		Init(device_ptr);
	}

	private void Init(IDevice* device_ptr)
	{
		_Device = null;
		// The field is cleared before the check, so a null argument throws ArgumentNullException
		// (the text is passed as the parameter name) and leaves _Device null.
		if (device_ptr == null)
		{
			throw new ArgumentNullException("IDevice is null");
		}
		_Device = device_ptr;
	}


	/// <summary>
	/// Запуск плазмы
	/// </summary>
	/// <param name="settings">Параметры запуска</param>
	/// <param name="start_vezuvii">Стартовать Везувий</param>
	public void Plasma_Start(PlasmaWorkSettings settings, [MarshalAs(UnmanagedType.U1)] bool start_vezuvii)
	{
		// In emulation mode, starting does nothing.
		if (emulation_IsEnabled)
		{
		}
		else
		{
			// Order: flow settings, then the ICP start, then (optionally) the Vezuvii parameters
			// before the Vezuvii start. An exception from any step skips the steps after it.
			ICP_SetFlowsParams(settings);
			ICP_Plasma_Start();
			if (start_vezuvii)
			{
				Vezuvii_SetStartParams(settings);
				Vezuvii_Plasma_Start();
			}
		}
	}

	public void Plasma_Stop([MarshalAs(UnmanagedType.U1)] bool stop_vezuvii)
	{
		if (emulation_IsEnabled)
		{
		}
		else
		{
			// The ICP is stopped before the Vezuvii unit.
			ICP_Plasma_Stop();
			if (stop_vezuvii)
			{
				Vezuvii_Plasma_Stop();
			}
		}
	}

	private void ICP_Plasma_Start()
	{
		// Only byte 0 carries the command code; a read count of 0 requests no answer bytes.
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		cmd[0] = 67; cmd[1] = 0x00; cmd[2] = 0x00; cmd[3] = 0x00;

		ReadWriteCommand(DeviceType.ICPDevice, cmd, 0);
	}

	private void ICP_Plasma_Stop()
	{
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 50];
		cmd[0] = 68; cmd[1] = 0x00; cmd[2] = 0x00; cmd[3] = 0x00;

		ReadWriteCommand(DeviceType.ICPDevice, cmd, 0);
	}

	/// <summary>
	/// Sends the start parameters and then two fixed commands. Unlike Vezuvii_SetStartParams, the
	/// two later steps do not check the emulation flag.
	/// </summary>
	public void NOT_NEEDED_Vezuvii_SetParams(PlasmaWorkSettings @params)
	{
		Vezuvii_SetStartParams(@params);
		NOT_NEEDED_Vezuvii_SetParams_Part2_OnVezWrParams();
		NOT_NEEDED_Vezuvii_SetParams_Part3_OnVezSetParams();
	}

	private void Vezuvii_Plasma_Start()
	{
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		cmd[0] = 67; cmd[1] = 0x00; cmd[2] = 0x00; cmd[3] = 0x00;

		ReadWriteCommand(DeviceType.Vezuvii, cmd, 0);
	}

	/// <summary>
	/// Остановка Везувии
	/// </summary>
	private void Vezuvii_Plasma_Stop()
	{
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 20];
		// The buffer is 20 bytes long; bytes 16 to 19 stay zero from allocation.
		cmd[ 0] = 68; cmd[ 1] = 0x00; cmd[ 2] = 0x00; cmd[ 3] = 0x00; // write 1 byte: 68 - Стоп везувия
		cmd[ 4] = 0x00; cmd[ 5] = 0x00; cmd[ 6] = 0x00; cmd[ 7] = 0x00;
		cmd[ 8] = 0x00; cmd[ 9] = 0x00; cmd[10] = 0x00; cmd[11] = 0x00; // reg Gas1
		cmd[12] = 0x00; cmd[13] = 0x00; cmd[14] = 0x00; cmd[15] = 0x00; // reg Gas2
		ReadWriteCommand(DeviceType.Vezuvii, cmd, 0);
	}

	/// <summary>
	/// Установка архитектуры обжига платины при первом запуске
	/// </summary>
	/// <param name="params">Параметры запуска</param>
	public void Vezuvii_SetStartParams(PlasmaWorkSettings @params)
	{
		if (emulation_IsEnabled)
		{
		}
		else
		{
			byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
			// Bytes 0 to 5 form a fixed header. Bytes 6 and 7 are 0xAB 0xAB in test mode and zero
			// otherwise.
			cmd[0] = 0x45; cmd[1] = 0x00; cmd[2] = 0x00; cmd[3] = 0x00; cmd[4] = 0x10; cmd[5] = 0x00;
			if (@params.IsTestMode)
			{
				cmd[6] = 0xAB; cmd[7] = 0xAB;
			}
			else
			{
				cmd[6] = 0x00; cmd[7] = 0x00;
			}
			float power_value;

			// Each stage is a 16-bit little-endian power followed by a 16-bit time; stages 1 to 6
			// occupy bytes 8 to 31. A power of 500 becomes 500/2500*4095 = 819. A time in seconds
			// is multiplied by 1000, so 2.5 becomes 2500 (bytes C4 09). Only the low 16 bits are
			// kept, so 70 s (70000) is sent as 4464.
			power_value = (float)@params.Power1;
			power_value = power_value / ICP_MAX_POWER * 4095.0f;
			uint power1 = (uint)power_value;
			cmd[8] = (Byte)power1;
			cmd[9] = (Byte)(power1 >> 8);

			power_value = (float)@params.Time1*1000.0f;
			uint time1 = (uint)power_value;
			cmd[10] = (Byte)time1;
			cmd[11] = (Byte)(time1 >> 8);

			power_value = (float)@params.Power2;
			power_value = power_value / ICP_MAX_POWER * 4095.0f;
			uint power2 = (uint)power_value;
			cmd[12] = (Byte)power2;
			cmd[13] = (Byte)(power2 >> 8);

			power_value = (float)@params.Time2 * 1000.0f;
			uint time2 = (uint)power_value;
			cmd[14] = (Byte)time2;
			cmd[15] = (Byte)(time2 >> 8);

			power_value = (float)@params.Power3;
			power_value = power_value / ICP_MAX_POWER * 4095.0f;
			uint power3 = (uint)power_value;
			cmd[16] = (Byte)power3;
			cmd[17] = (Byte)(power3 >> 8);

			power_value = (float)@params.Time3 * 1000.0f;
			uint time3 = (uint)power_value;
			cmd[18] = (Byte)time3;
			cmd[19] = (Byte)(time3 >> 8);

			power_value = (float)@params.Power4;
			power_value = power_value / ICP_MAX_POWER * 4095.0f;
			uint power4 = (uint)power_value;
			cmd[20] = (Byte)power4;
			cmd[21] = (Byte)(power4 >> 8);

			power_value = (float)@params.Time4 * 1000.0f;
			uint time4 = (uint)power_value;
			cmd[22] = (Byte)time4;
			cmd[23] = (Byte)(time4 >> 8);

			power_value = (float)@params.Power5;
			power_value = power_value / ICP_MAX_POWER * 4095.0f;
			uint power5 = (uint)power_value;
			cmd[24] = (Byte)power5;
			cmd[25] = (Byte)(power5 >> 8);

			power_value = (float)@params.Time5 * 1000.0f;
			uint time5 = (uint)power_value;
			cmd[26] = (Byte)time5;
			cmd[27] = (Byte)(time5 >> 8);

			power_value = (float)@params.Power6;
			power_value = power_value / ICP_MAX_POWER * 4095.0f;
			uint power6 = (uint)power_value;
			cmd[28] = (Byte)power6;
			cmd[29] = (Byte)(power6 >> 8);

			power_value = (float)@params.Time6 * 1000.0f;
			uint time6 = (uint)power_value;
			cmd[30] = (Byte)time6;
			cmd[31] = (Byte)(time6 >> 8);

			//Power_Waiting
			power_value = (float)@params.Power_Waiting;
			power_value = power_value / ICP_MAX_POWER * 4095.0f;
			uint power_waiting = (uint)power_value;
			cmd[32] = (Byte)power_waiting;
			cmd[33] = (Byte)(power_waiting >> 8);
			// Bytes 34 and 35 are zero padding between the waiting power and the measurement pair.
			cmd[34] = 0x00;
			cmd[35] = 0x00;

			// The measurement power and time are encoded like the stages, into bytes 36 to 39.
			power_value = (float)@params.NotUsed_Power_Measurement;
			power_value = power_value / ICP_MAX_POWER * 4095.0f;
			uint power_measurement = (uint)power_value;
			cmd[36] = (Byte)power_measurement;
			cmd[37] = (Byte)(power_measurement >> 8);

			power_value = (float)@params.NotUsed_TimeMeasurement * 1000.0f;
			uint time_measurement = (uint)power_value;
			cmd[38] = (Byte)time_measurement;
			cmd[39] = (Byte)(time_measurement >> 8);

			// 40 meaningful bytes are sent in a 100-byte buffer.
			ReadWriteCommand(DeviceType.Vezuvii, cmd, 0);
		}
	}


	private void NOT_NEEDED_Vezuvii_SetParams_Part2_OnVezWrParams()
	{
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		// Every byte here is a constant, with 32-bit little-endian words from byte 4 onward;
		// nothing depends on the settings.
		cmd[0] = 0x20; cmd[1] = 0x00; cmd[2] = 0x00; cmd[3] = 0x00;										
		cmd[ 4] = 0x01; cmd[ 5] = 0x00; cmd[ 6] = 0x00; cmd[ 7] = 0x00;	// = 1							
		cmd[ 8] = 0x00; cmd[ 9] = 0x00; cmd[10] = 0x00; cmd[11] = 0x00;	// = 0							
		cmd[12] = 0x10; cmd[13] = 0x00; cmd[14] = 0x00; cmd[15] = 0x00;	// = 16							
		cmd[16] = 0x09; cmd[17] = 0x01; cmd[18] = 0x00; cmd[19] = 0x00;	// = 265 // VEZ_PROT_WR_PARAM 				
		cmd[20] = 0x01; cmd[21] = 0x00; cmd[22] = 0x00; cmd[23] = 0x00;	// = 1	// VEZ_PROT_WR_PARAM_OPERATION_SET		
		cmd[24] = 0x05; cmd[25] = 0xC8; cmd[26] = 0x00; cmd[27] = 0x00;	// program_number 				
		cmd[28] = 0x02; cmd[29] = 0x00; cmd[30] = 0x00; cmd[31] = 0x00;	// = 2	// VEZ_PROT_WR_PARAM_MAIN 				
		ReadWriteCommand(DeviceType.Vezuvii, cmd, 0);
	}

	private void NOT_NEEDED_Vezuvii_SetParams_Part3_OnVezSetParams()
	{
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 24];
		cmd[0] = 0x11; cmd[1] = 0x00; cmd[2] = 0x00; cmd[3] = 0x00;	// write 1 byte: 17 // Смена режима везувия
		cmd[4] = 0x00; cmd[5] = 0x00; cmd[6] = 0x00; cmd[7] = 0x00;	// = 0
		cmd[8] = 0x00; cmd[9] = 0x00; cmd[10] = 0x00; cmd[11] = 0x00;	// = 0
		// A failure of this command is swallowed, so NOT_NEEDED_Vezuvii_SetParams still returns
		// normally.
		try 
		{
			ReadWriteCommand(DeviceType.Vezuvii, cmd, 0);
		}
		catch (Exception)
		{
		}
	}




	/// <summary>
	/// Установить расходы массы для аргона
	/// </summary>
	public void Pumps_Set_Speeds_StartAndFinish(decimal pump1_speed_start, decimal pump2_speed_start,
		decimal pump1_speed_finish, decimal pump2_speed_finish, uint time_in_seconds)
	{
		// An acceleration of 0 keeps the speeds constant.
		int SPEEDS_ARE_CONSTANT = 0;

		if (emulation_IsEnabled)
		{
		}
		else
		{
			// With the infinite time value, only the start speeds are sent and the finish speeds
			// are ignored.
			if (time_in_seconds == Pumps_InfiniteTimeValue)
			{
				Pumps_Set_SpeedsAndAccels(pump1_speed_start, pump2_speed_start, SPEEDS_ARE_CONSTANT, SPEEDS_ARE_CONSTANT, Pumps_InfiniteTimeValue);
			}
			else
			{
				// The ramp is the speed change per second: pump 1 going from 2 to 5 over 30 s
				// gives 0.1. A time of 0 makes the decimal division throw DivideByZeroException.
				decimal delta_speed2 = (pump2_speed_finish - pump2_speed_start) / time_in_seconds;
				decimal delta_speed1 = (pump1_speed_finish - pump1_speed_start) / time_in_seconds;
				Pumps_Set_SpeedsAndAccels(pump1_speed_start, pump2_speed_start, delta_speed1, delta_speed2, time_in_seconds);
			}
			GC.KeepAlive(this);
		}
	}

	/// <summary>
	/// Установить расходы массы для аргона
	/// </summary>
	public void Pumps_Set_ConstantSpeeds(decimal pump1_speed, decimal pump2_speed)
	{
		int SPEEDS_ARE_CONSTANT = 0;

		if (emulation_IsEnabled)
		{
		}
		else
		{
			Pumps_Set_SpeedsAndAccels(pump1_speed, pump2_speed, SPEEDS_ARE_CONSTANT, SPEEDS_ARE_CONSTANT, Pumps_InfiniteTimeValue);
		}
	}



	/// <summary>
	/// Both pumps are set to 5 with no time limit; the int converts implicitly to decimal.
	/// </summary>
	public void Pumps_Set_SpeedsToFast()
	{
		int SPEED_FAST = 5;
		Pumps_Set_ConstantSpeeds(SPEED_FAST, SPEED_FAST);
	}



	/// <summary>
	/// Sends speed 0 for both pumps with no time limit.
	/// </summary>
	public void Pumps_StopSinglePump()
	{
		int SPEED_OFF = 0;
		Pumps_Set_ConstantSpeeds(SPEED_OFF, SPEED_OFF);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Pump 1 gets the given speed and pump 2 gets 0.
	/// </summary>
	public void Pumps_SetSinglePumpSpeed(decimal speed)
	{
		int SPEED_OFF = 0;
		Pumps_Set_ConstantSpeeds(speed, SPEED_OFF);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Pump 1 gets 5 and pump 2 gets 0.
	/// </summary>
	public void Pumps_SetSinglePumpSpeedToFast()
	{
		int SPEED_FAST = 5;
		int SPEED_OFF = 0;
		Pumps_Set_ConstantSpeeds(SPEED_FAST, SPEED_OFF);
		GC.KeepAlive(this);
	}



	//------------------------------------------------------------------------------
	// ICP (Device) + Везувий
	//

	/// <summary>
	/// Получить статус ICP (Устройство)
	/// </summary>
	/// <param name="request_vezuvii">Запрашивать Везувий</param>
	public ICPStatus GetStatus([MarshalAs(UnmanagedType.U1)] bool request_vezuvii)
	{
		//////////////////////////////////////////////////////////////////////////
		// Emulate status.
		if (emulation_IsEnabled)
		{
			// Emulated values follow the wall clock. At second 30.5, FlowPlasma is 30.5/6 ≈ 5.08,
			// FlowNebulizer is (60-30.5)/10 = 2.95, and FlowAuxiliary is (int)305 % 10 = 5, the
			// tenths digit. Device stays unset.
			ICPStatus emulated_status = new ICPStatus();
			DateTime ts = DateTime.Now;
			emulated_status.Sensors = new ICPSensorStatus();
			decimal ts_millisec = ts.Millisecond / 1000m;
			decimal ts_sec = ts.Second + ts_millisec;
			emulated_status.Sensors.FlowPlasma = (ts_sec / 6m);
			emulated_status.Sensors.FlowNebulizer = ((60m - ts_sec) / 10);
			emulated_status.Sensors.FlowAuxiliary = ((int)(ts_sec * 10) % 10);
			emulated_status.Vezuvii = new ICPVezuviiStatus();
			decimal cathode_voltage = 220m;
			emulated_status.Vezuvii.Voltage = cathode_voltage;
			// With the fixed 220 voltage this is always 100*220/1000 = 22.
			emulated_status.Vezuvii.Power = (100m * cathode_voltage) / (1000m);

			// Advances the simulated mirror motion as a side effect.
			emulated_status.Mirror = Emulation_Mirror_GetStatus();
			return emulated_status;
		}


		ICPStatus status = new ICPStatus();

		//////////////////////////////////////////////////////////////////////////
		// Device status.
		try
		{
			// A failure here is swallowed. If Device ends up null, the status returns immediately
			// without querying the sensors, the Vezuvii unit or the mirror.
			status.Device = ICP_GetDeviceStatus();
		}
		catch (Exception)
		{
		}
		if (status.Device == null)
		{
			return status;
		}


		//////////////////////////////////////////////////////////////////////////
		// Sensor status.
		try
		{
			// Each later query is independent: a failure leaves only its own member unset.
			status.Sensors = ICP_GetSensorStatus();
		}
		catch (Exception)
		{
		}


		//////////////////////////////////////////////////////////////////////////
		// Vezuvii status.
		if (request_vezuvii)
		{
			// The Vezuvii query, including its error read, runs only when the caller asks for it.
			try
			{
				status.Vezuvii = Vezuvii_GetStatus();
			}
			catch (Exception)
			{
			}
		}


		//////////////////////////////////////////////////////////////////////////
		// Mirror status.
		try
		{
			status.Mirror = Mirror_GetStatus();
		}
		catch (Exception)
		{
		}


		return status;
	}


	/// <summary>
	/// Reads 16-bit little-endian words at bytes 10, 12, 14 and 18 of the Vezuvii answer. The glow
	/// word becomes a 0..5 V value and then (v-0.6)/0.06, clamped at 0. A raw 819 gives 1.0 V and a
	/// glow of 6.67; any raw value below about 491 gives 0.
	/// </summary>
	private void Vezuvii_GetAdcValues(byte[] cmd, ICPVezuviiStatus status)
	{
		// A raw 4095 gives the full 2500; a raw 0 gives 0.
		float power_value = (uint)(cmd[11] * 256 + cmd[10]);
		power_value = ICP_MAX_POWER * power_value / 4095.0f;
		status.PlasmaPower = (decimal)power_value;

		float voltage_value = (uint)(cmd[13] * 256 + cmd[12]);
		voltage_value = ICP_MAX_VOLTAGE * voltage_value/4095.0f;
		status.AnodeVoltage = (decimal)voltage_value;

		float current_value = (uint)(cmd[15]*256+cmd[14]);
		current_value = ICP_MAX_CURRENT * current_value/4095.0f;
		status.LampCurrent = (decimal)current_value;

		float glow_value = (uint)(cmd[19]*256+cmd[18]);
		glow_value = glow_value*5.0f/4095.0f;
		glow_value = (glow_value - 0.6f)/0.06f;
		if (glow_value < 0.0f) glow_value = 0.0f;
		status.GlowCurrent = (decimal)glow_value;
		GC.KeepAlive(this);
	}


	private ICPVezuviiStatus Vezuvii_GetStatus()
	{
		byte[] cmd1 = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		// Requests 80 answer bytes from the Vezuvii unit.
		cmd1[0] = 54; cmd1[1] = 0x00; cmd1[2] = 0x00; cmd1[3] = 0x00;	// Command: read 80 bytes, STEP2
		cmd1[4] = 0x00; cmd1[5] = 0x00; cmd1[6] = 0x00; cmd1[7] = 0x00;	// DeviceId
		cmd1[8] = 0x00; cmd1[9] = 0x00; cmd1[10] = 0x00; cmd1[11] = 0x00;	// status register
		cmd1[12] = 0x00; cmd1[13] = 0x00; cmd1[14] = 0x00; cmd1[15] = 0x00;	// Errors register

		byte[] result = ReadWriteCommand(DeviceType.Vezuvii, cmd1, 80);
		ICPVezuviiStatus status = new ICPVezuviiStatus();
		Byte state = result[0];
		status.RawState = state;

		// State codes 0, 1, 2 and 6 map to Off, Burning, Waiting and Measurement; every other code
		// is Error. Byte 20 is read as the burning stage only for code 1.
		if (state == 0)
		{
			status.State = PlasmaState.Off;
		}
		else if (state == 1)
		{
			status.State = PlasmaState.Burning;
			status.BurningStage = result[20];
		}
		else if (state == 2)
		{
			status.State = PlasmaState.Waiting;
		}
		else if (state == 6)
		{
			status.State = PlasmaState.Measurement;
		}
		else
		{
			status.State = PlasmaState.Error;
		}


		// Power comes from bytes 2 to 3 and voltage from bytes 4 to 5, scaled like the ADC values.
		float power_value = (uint)(result[3] * 256 + result[2]);
		power_value = ICP_MAX_POWER * power_value / 4095.0f;
		status.Power = (decimal)power_value;

		float voltage_value = (uint)(result[5] * 256 + result[4]);
		voltage_value = ICP_MAX_VOLTAGE * voltage_value / 4095.0f;
		status.Voltage = (decimal)voltage_value;

		Vezuvii_GetAdcValues(result, status);


		// The blocking word at bytes 22 to 23 supplies bit 11 (external block) and bit 15 (220 V
		// present). For example, 0x8800 sets both flags.
		uint blocking_register = (uint)((result[23]) * 256 + result[22]);
		status.RawBlockingRegister = blocking_register;
		int external_block = (int)(blocking_register >> 11) & 1;
		status.BlockingRegister_ExternalBlock = (external_block != 0);
		int has_220V = (int)(blocking_register >> 15) & 1;
		status.BlockingRegister_Has220V = (has_220V != 0);

		// A second transaction fetches the errors on every Vezuvii status poll.
		status.Errors = Vezuvii_ReadErrors();

		return status;
	}


	private VezErrorList Vezuvii_ReadErrors()
	{
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		// Uses the same command bytes as ICP_ReadErrors, but addressed to the Vezuvii unit.
		cmd[0] = 145; cmd[1] = 128; cmd[2] = 0x00; cmd[3] = 0x00;	// Command: read 40 bytes, STEP3, IcpDeviceId
		byte[] result = ReadWriteCommand(DeviceType.Vezuvii, cmd, 40);

		VezErrorList error_list = new VezErrorList();
		// The loop decodes three 6-byte records starting at bytes 0, 6 and 12 (j = 3, 9, 15).
		// Code, Reason and Value are each little-endian pairs; for j = 9, Code comes from bytes 6
		// and 7. Records whose code is 0 are dropped.
		for (int j = 3; j < 21; j += 6)
		{
			VezError tab = new VezError();
			tab.Code = (ushort)((result[j - 2] << 8) | result[j - 3]);
			tab.Reason = (ushort)(result[j - 1] | (result[j] << 8));
			tab.Value = (ushort)((result[j + 2] << 8) | result[j + 1]);
			if (tab.Code != 0)
			{
				error_list.Add(tab);
			}
		}
		GC.KeepAlive(this);
		return error_list;
	}




	private ICPDeviceStatus ICP_GetDeviceStatus()
	{
		byte[] cmd1 = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		// Requests 40 answer bytes from the ICP.
		cmd1[0] = 49; cmd1[1] = 128; cmd1[2] = 0x00; cmd1[3] = 0x00;	// Command: read 40 bytes, STEP1
		byte[] result = ReadWriteCommand(DeviceType.ICPDevice, cmd1, 40);

		ICPDeviceStatus status = new ICPDeviceStatus();

		Byte status_byte = result[0];
		status.RawState = status_byte;
		if ((status_byte & ICP_PLASMA_STATE_OFF_MASK) != 0)
		{
			status.PlasmaStatus = PlasmaStatus.Off;
		}
		else if ((status_byte & ICP_PLASMA_STATE_ON_MASK) != 0)
		{
			status.PlasmaStatus = PlasmaStatus.On;
		}
		else if ((status_byte & ICP_PLASMA_STATE_BURNING_MASK) != 0)
		{
			status.PlasmaStatus = PlasmaStatus.Burning;
		}
		else
		{
			status.PlasmaStatus = PlasmaStatus.Unknown;
		}
		// Bit 1 flags a program in process and bit 0 flags busy. A byte of 0x43 reads as Burning,
		// in process and busy.
		int program_no_in_process = (status_byte >> 1) & 1;
		status.IsProgramInProcess = (program_no_in_process != 0);
		int is_busy = status_byte & 1;
		status.IsBusy = (is_busy != 0);

		// Errors are fetched only when bit 0 of byte 2 is set; otherwise Errors keeps its default.
		if ((result[2] & 1) != 0)
		{
			status.Errors = ICP_ReadErrors();
		}
		return status;
	}




	private ICPErrorList ICP_ReadErrors()
	{
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		cmd[0] = 145; cmd[1] = 128; cmd[2] = 0x00; cmd[3] = 0x00;	// Command: read 40 bytes, STEP3, IcpDeviceId
		byte[] result = ReadWriteCommand(DeviceType.ICPDevice, cmd, 40);

		ICPErrorList error_list = new ICPErrorList();
		// Uses the same record layout and zero-code filtering as Vezuvii_ReadErrors.
		for (int j = 3; j < 21; j += 6)
		{
			ICPError item = new ICPError();
			item.Code = (ushort)((result[j - 2] << 8) | result[j - 3]);
			item.Reason = (ushort)(result[j - 1] | (result[j] << 8));
			item.Value = (ushort)((result[j + 2] << 8) | result[j + 1]);
			if (item.Code != 0)
			{
				error_list.Add(item);
			}
		}
		GC.KeepAlive(this);
		return error_list;
	}





	private ICPSensorStatus ICP_GetSensorStatus()
	{
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		cmd[0] = 131; cmd[1] = 128; cmd[2] = 0x00; cmd[3] = 0x00;	// Command: read 80 bytes, STEP 6
		byte[] result = ReadWriteCommand(DeviceType.ICPDevice, cmd, 80);

		// Words at bytes 16, 18 and 20 are scaled to 0..5 V. aux_value feeds FlowPlasma, neb_value
		// feeds FlowNebulizer and pl_value feeds FlowAuxiliary.
		float aux_value = ((((result[17] << 8) + result[16]) * 5.0f) / 4095.0f);
		float neb_value = ((((result[19] << 8) + result[18]) * 5.0f) / 4095.0f);
		float pl_value = ((((result[21] << 8) + result[20]) * 5.0f) / 4095.0f);

		float pl_flow;
		// For 1 V and above the plasma flow is linear, (v-1)*6.25; 3 V gives 12.5. Below 1 V the
		// flow is 0.
		if (aux_value >= 1.0f)
		{
			pl_flow = (aux_value - 1.0f) * 25.0f * 0.25f;
			if (pl_flow < 0.0f) pl_flow = 0.0f;
		}
		else
		{
			pl_flow = 0.0f;
		}

		float aux_flow;
		if (neb_value >= 1.0f)
		{
			// The cubic 0.006v³ - 0.0023v² + 0.0757v - 0.0794 is clamped at 0. For v = 2 it gives
			// about 0.111.
			aux_flow = neb_value * 0.006f * neb_value * neb_value - neb_value * 0.0023f * neb_value + neb_value * 0.0757f - 0.0794f;
			if (aux_flow < 0.0f) aux_flow = 0.0f;
		}
		else
		{
			aux_flow = 0.0f;
		}

		float aux_flow1;
		if (pl_value >= 1.0f)
		{
			aux_flow1 = pl_value * 0.006f * pl_value * pl_value - pl_value * 0.0023f * pl_value + pl_value * 0.0757f - 0.0794f;
			if (aux_flow1 < 0.0f) aux_flow1 = 0.0f;
		}
		else
		{
			aux_flow1 = 0.0f;
		}

		// Dividing by 819 maps raw 4095 to 5.0 and raw 819 to 1.0.
		float pump1_value = ((float)(result[33] * 256 + result[32]) / 819.0f);
		float pump2_value = ((float)(result[35] * 256 + result[34]) / 819.0f);
		ICPSensorStatus sensors = new ICPSensorStatus();
		sensors.FlowPlasma = (decimal)pl_flow;
		sensors.FlowNebulizer = (decimal)aux_flow;
		sensors.FlowAuxiliary = (decimal)aux_flow1;
		sensors.Pump1_SpeedVoltage = (decimal)pump1_value;
		sensors.Pump2_SpeedVoltage = (decimal)pump2_value;

		GC.KeepAlive(this);
		return sensors;
	}








	//------------------------------------------------------------------------------
	// Mirror
	//

	private void Emulation_RecalculateState()
	{
		// The state is recalculated only while a timed move is in progress.
		if (emulation_Mirror_IsMoving &&
			(emulation_Mirror_MovingTime_Start != DateTime.MinValue))
		{
			TimeSpan time_elapsed = DateTime.Now - emulation_Mirror_MovingTime_Start;

			TimeSpan t_per_step = TimeSpan.FromSeconds(1.0 / (double)emulation_Mirror_StepsPerSecond);

			// Completed steps are floored: at 100 steps/s each step takes 10 ms, so 0.35 s gives
			// 35 steps. On a move from 100 to 40 (delta -60) the position becomes 65. Once 60
			// steps have passed, it snaps to End and the move ends.
			long steps_done = time_elapsed.Ticks / t_per_step.Ticks;
			long delta_pos = emulation_Mirror_MovingPosition_End - emulation_Mirror_MovingPosition_Start;
			if (steps_done < Math.Abs(delta_pos))
			{
				long small_delta = Math.Sign(delta_pos) * steps_done;
				emulation_Mirror_MovingPosition_Current =
					(ushort)(emulation_Mirror_MovingPosition_Start + small_delta);
			}
			else
			{
				emulation_Mirror_MovingPosition_Current = emulation_Mirror_MovingPosition_End;
				emulation_Mirror_MovingTime_Start = DateTime.MinValue;
				emulation_Mirror_IsMoving = false;
			}
		}
	}



	private void Emulation_Mirror_SetPosition(int position_index)
	{
		// Recalculating first makes a new move start from the current interpolated position rather
		// than the previous start. The index is cast to ushort, so values outside 0..65535 wrap.
		Emulation_RecalculateState();
		emulation_Mirror_MovingPosition_Start = emulation_Mirror_MovingPosition_Current;
		emulation_Mirror_MovingPosition_End = (ushort)position_index;
		emulation_Mirror_MovingTime_Start = DateTime.Now;
		emulation_Mirror_IsMoving = true;
	}

	private void Emulation_Mirror_FindZero()
	{
		Emulation_Mirror_SetPosition(0);
	}

	private ICPMirrorStatus Emulation_Mirror_GetStatus()
	{
		Emulation_RecalculateState();

		ICPMirrorStatus status;
		// Returns code 1 while the mirror moves toward a higher position, 2 while it moves toward
		// a lower one, and 0 when idle.
		if (emulation_Mirror_IsMoving)
		{
			byte desired_position_ok;
			if (emulation_Mirror_MovingPosition_End > emulation_Mirror_MovingPosition_Start)
			{
				desired_position_ok = 1;
			}
			else
			{
				desired_position_ok = 2;
			}
			status = new ICPMirrorStatus(desired_position_ok);
		}
		else
		{
			status = new ICPMirrorStatus(0);
		}

		status.Position = emulation_Mirror_MovingPosition_Current;
		GC.KeepAlive(this);
		return status;
	}





	 

	private byte[] Mirror_ReadWriteCommandWrapper(byte[] send, int bytes_to_read)
	{
		// Requests two extra bytes. Answer bytes 0 and 1 are the UART and SVCH codes, which
		// Mirror_ProcessAnswer checks (it throws on any error). The next bytes_to_read bytes are
		// copied out, and null is returned when none were requested.
		byte[] result = ReadWriteCommand(DeviceType.ICPDevice, send, bytes_to_read + 2);
		Mirror_ProcessAnswer(result[0], result[1]);
		if (bytes_to_read > 0)
		{
			byte[] ret_val = new byte[bytes_to_read];
			Array.Copy(result, 2, ret_val, 0, bytes_to_read);
			GC.KeepAlive(this);
			return ret_val;
		}
		return null;
	}

	public void Mirror_FindZero()
	{
		//////////////////////////////////////////////////////////////////////////
		// Emulate status.
		if (emulation_IsEnabled)
		{
			Emulation_Mirror_SetPosition(0);
			return;
		}
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		cmd[0] = 197; cmd[1] = 0x00; cmd[2] = 0x00; cmd[3] = 0x00;
		Mirror_ReadWriteCommandWrapper(cmd, 0);
	}



	public void Mirror_SetPosition(ushort position)
	{
		//////////////////////////////////////////////////////////////////////////
		// Emulate status.
		if (emulation_IsEnabled)
		{
			Emulation_Mirror_SetPosition(position);
			return;
		}
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		cmd[0] = 196; 
		cmd[1] = 0x00; cmd[2] = 0x00; cmd[3] = 0x00;
		// The position is sent little-endian in bytes 4 and 5.
		cmd[4] = (Byte)(position);
		cmd[5] = (Byte)(position >> 8);
		cmd[6] = 0x00; cmd[7] = 0x00;
		Mirror_ReadWriteCommandWrapper(cmd, 0);
	}


	public ushort Mirror_GetPosition()
	{
		//////////////////////////////////////////////////////////////////////////
		// Emulate status.
		if (emulation_IsEnabled)
		{
			// Returns the last recalculated value. The simulated position advances only when
			// GetStatus or a set-position call runs Emulation_RecalculateState.
			return emulation_Mirror_MovingPosition_Current;
		}
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		cmd[0] = 196; 
		cmd[1] = 128;
		cmd[2] = 0x00; cmd[3] = 0x00;
		cmd[4] = 0x00; cmd[5] = 0x00; cmd[6] = 0x00; cmd[7] = 0x00;
		byte[] result = Mirror_ReadWriteCommandWrapper(cmd, 2);
		// Answer bytes 0 and 1 form the position, low byte first.
		ushort pos = (ushort)((result[1] << 8)  & 0xFF00 | result[0]);
		return pos;
	}

	public ICPMirrorStatus Mirror_GetStatus()
	{
		//////////////////////////////////////////////////////////////////////////
		// Emulate status.
		if (emulation_IsEnabled)
		{
			// Emulation returns code 0 and a default position here; GetStatus uses
			// Emulation_Mirror_GetStatus instead.
			return new ICPMirrorStatus(0);
		}
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
		cmd[0] = 194; 
		cmd[1] = 128; // Command: get status
		cmd[2] = 0x00; cmd[3] = 0x00;
		cmd[4] = 0x00; cmd[5] = 0x00; cmd[6] = 0x00; cmd[7] = 0x00;
		// The first data byte is the status code. The position is read in a second transaction,
		// and a failure there leaves Position at its default.
		ICPMirrorStatus status = new ICPMirrorStatus(Mirror_ReadWriteCommandWrapper(cmd, 2)[0]);
		try
		{
			status.Position = Mirror_GetPosition();
		}
		catch (Exception)
		{
		}
		GC.KeepAlive(this);
		return status;
	}

	private void Mirror_ProcessAnswer(Byte uart_ans, Byte svch_ans)
	{
		const int SVCH_UART_OK = 0;
		const int UART_ANSWER_OK = 43;
		const int UART_BUSY_ANSWER = 66;
		// Для связи SVCH - UART
		const int ERR_UART_TIMEOUT = 0;
		const int ERR_UART_BUSY = 1;
		// SVCH is checked first. A nonzero SVCH with UART 0 or 1 means timeout or busy; anything
		// else gives a generic error. With SVCH 0, UART must be 43. For example, (43, 0) passes,
		// (66, 0) throws the moving error, and (5, 3) throws "answer 3-5".
		if (svch_ans != SVCH_UART_OK)
		{
			if (uart_ans == ERR_UART_TIMEOUT)
			{
				throw new ApplicationException("Error of mirror: Timeout");
			}
			if (uart_ans == ERR_UART_BUSY)
			{
				throw new ApplicationException("Error of mirror: Busy");
			}
			throw new ApplicationException(String.Format("Error of mirror: answer {0}-{1}", svch_ans, uart_ans));
		}
		else if (uart_ans != UART_ANSWER_OK)
		{
			if (uart_ans == UART_BUSY_ANSWER)
			{
				throw new ApplicationException("Error of mirror: Device is busy (moving)");
			}
			throw new ApplicationException(String.Format("Error of mirror: UART answer: {0}", uart_ans));
		}
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Only a call with disposing set to true releases the device; false does nothing.
		if (disposing)
		{
			DisposeDevice();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		// Finalization is suppressed because the device has already been released.
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
    }
}
