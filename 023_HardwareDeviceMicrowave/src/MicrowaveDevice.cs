/*
 * Drives a microwave plasma unit, a second unit addressed as Vezuvii, a pump and a mirror through
 * a native IDevice pointer, by building fixed command frames and decoding the byte replies. Every
 * command goes through ReadWriteCommand with a DeviceType target, a request whose byte 0 selects
 * the command, and a count of reply bytes wanted. Multi-byte fields are packed and read low byte
 * first. The pointer is fixed at construction. While EmulationMode is true, the public command and
 * query methods send nothing and return empty or clock-derived values instead. GetStatus combines
 * GetDeviceStatus, GetSensorStatus and GetVezuviiStatus, GetDeviceStatus calls ReadErrors when its
 * reply flags errors, and mirror commands pass through a wrapper that checks a two-byte
 * acknowledgement before handing back the payload.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace HardwareDevice_Microwave
{
	/// <summary>
	/// The .net wrapper to IDevice for C#
	/// </summary>
	public partial class MicrowaveDevice : IDisposable
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="device_intptr">Device pointer</param>
		public MicrowaveDevice(
			IntPtr device_intptr) // For C#
		{
			// The unsafe block is needed to turn the IntPtr into a typed IDevice pointer; the only
			// check made on the address is the null test in Init.
			unsafe
			{
				Init((IDevice*)device_intptr.ToPointer());
				GC.KeepAlive(this);
			}
		}
		/// <summary>
		/// Constructor (c++/cli)
		/// </summary>
		/// <param name="device_ptr">Device pointer</param>
		public unsafe MicrowaveDevice(
			IDevice* device_ptr) // For c++/cli
		{
			// C++/CLI callers pass the native pointer directly, and the same null check in Init
			// applies.
			Init(device_ptr);
		}
		/// <summary>
		/// Init device
		/// </summary>
		private unsafe void Init(
			IDevice* device_ptr)
		{
			// Init is called only from the constructors, so a null pointer makes construction
			// throw and no instance with a null _Device is handed out.
			_Device = null;
			if (device_ptr == null)
			{
				throw new ArgumentNullException("IDevice is null");
			}
			_Device = device_ptr;
			return;
		}
		/// <summary>
		/// Start plasma
		/// </summary>
		public void Plasma_Start()
		{
			if (!EmulationMode)
			{
				byte[] buffer = new byte[100];
				// Opcode 0x94 with byte 1 clear; the rest of the zeroed 100-byte buffer goes out
				// as 0, and no reply bytes are requested.
				buffer[0] = 0x94;
				buffer[1] = 0x00; // RX=0;
				buffer[2] = 0x00;
				buffer[3] = 0x00;
				ReadWriteCommand(MicrowaveDevice.DeviceType.MicrowaveDevice, buffer, 0);
			}
		}
		/// <summary>
		/// Stop plasma
		/// </summary>
		public void Plasma_Stop()
		{
			if (!EmulationMode)
			{
				byte[] buffer = new byte[100];
				// Same frame as Plasma_Start, with opcode 0x95.
				buffer[0] = 0x95;
				buffer[1] = 0x00; // RX=0;
				buffer[2] = 0x00;
				buffer[3] = 0x00;
				ReadWriteCommand(MicrowaveDevice.DeviceType.MicrowaveDevice, buffer, 0);
			}
		}
		/// <summary>
		/// Start plasma process in Vezuvii (VMA)
		/// </summary>
		public void Vezuvii_Plasma_Start(
			decimal burning_time, 
			decimal burning_power, 
			decimal waiting_power, 
			decimal working_power)
		{
			if (!EmulationMode)
			{
				byte[] data = new byte[24];
				UInt32 temp_uint;

				data[0] = 0x33; // Plasma_Start
				data[1] = 0x00; // RX=0;
				data[2] = 0x00;
				data[3] = 0x00;

				// Burn power
				float power_float = (float)burning_power; // power in W
				// Power is mapped linearly from 0..2000 W onto the 12-bit range and truncated:
				// 1000 W gives 1000/2000*4095 = 2047.5, stored as 2047 (bytes 0xFF, 0x07), while
				// 2500 W gives 5118 and is clamped to 4095.
				temp_uint = (UInt32)(float)((power_float / 2000.0) * 4095.0); // Scaled output: 0-4095
				temp_uint = temp_uint <= 4095 ? temp_uint : 4095;       // Scaled output: 0-4095
				// Low byte first; after the clamp only 12 bits can be set, so the high byte is at
				// most 0x0F.
				data[4] = (byte)temp_uint;
				data[5] = (byte)(temp_uint >> 8);

				// Waiting power
				power_float = (float)waiting_power; // power in W
				temp_uint = (UInt32)(float)((power_float / 2000.0) * 4095.0); // Scaled output: 0-4095
				temp_uint = temp_uint <= 4095 ? temp_uint : 4095;       // Scaled output: 0-4095
				data[6] = (byte)temp_uint;
				data[7] = (byte)(temp_uint >> 8);

				// Working power
				power_float = (float)working_power; // power in W
				temp_uint = (UInt32)(float)((power_float / 2000.0) * 4095.0); // Scaled output: 0-4095
				temp_uint = temp_uint <= 4095 ? temp_uint : 4095;       // Scaled output: 0-4095
				data[8] = (byte)temp_uint;
				data[9] = (byte)(temp_uint >> 8);

				// Burn time
				power_float = (float)burning_time * 10; // time in 0.1s
				// The value is truncated and not clamped, and only its low 16 bits are sent: 1.5 s
				// becomes 15 (0x0F, 0x00), while anything above 6553.5 s wraps.
				temp_uint = (UInt32)power_float;
				data[10] = (byte)temp_uint;
				data[11] = (byte)(temp_uint >> 8);

				// Sent to the Vezuvii target with no reply read; bytes 12..23 of the 24-byte frame
				// stay zero.
				ReadWriteCommand(MicrowaveDevice.DeviceType.Vezuvii, data, 0);
			}
		}
		/// <summary>
		/// Stop plasma process in Vezuvii (VMA)
		/// </summary>
		public void Vezuvii_Plasma_Stop()
		{
			if (!EmulationMode)
			{
				byte[] buffer = new byte[24];
				// Opcode 0x34; new byte arrays start zeroed, so the explicit zeros and bytes
				// 16..23 all go out as 0.
				buffer[0] = 0x34;
				buffer[1] = 0x00; // RX=0;
				buffer[2] = 0x00;
				buffer[3] = 0x00;
				buffer[4] = 0x00;
				buffer[5] = 0x00;
				buffer[6] = 0x00;
				buffer[7] = 0x00;
				buffer[8] = 0x00;
				buffer[9] = 0x00;
				buffer[10] = 0x00;
				buffer[11] = 0x00;
				buffer[12] = 0x00;
				buffer[13] = 0x00;
				buffer[14] = 0x00;
				buffer[15] = 0x00;
				ReadWriteCommand(MicrowaveDevice.DeviceType.Vezuvii, buffer, 0);
			}
		}
		/// <summary>
		/// Set parameters of plasma process
		/// </summary>
		public void Vezuvii_SetParams(
			decimal burning_time,
			decimal burning_power,
			decimal waiting_power,
			decimal working_power)
		{
			if (!EmulationMode)
			{
				byte[] data = new byte[100];
				UInt32 temp_uint;
				// Opcode 0x35 carries the same four parameters in the same layout as
				// Vezuvii_Plasma_Start, but in a 100-byte frame that is reused for the next
				// command.
				data[0] = 0x35;
				data[1] = 0x00; // RX=0;
				data[2] = 0x00;
				data[3] = 0x00;

				// Burn power
				float power_float = (float)burning_power; // power in W
				temp_uint = (UInt32)(float)((power_float / 2000.0) * 4095.0); // Scaled output: 0-4095
				temp_uint = temp_uint <= 4095 ? temp_uint : 4095;       // Scaled output: 0-4095
				data[4] = (byte)temp_uint;
				data[5] = (byte)(temp_uint >> 8);

				// Waiting power
				power_float = (float)waiting_power; // power in W
				temp_uint = (UInt32)(float)((power_float / 2000.0) * 4095.0); // Scaled output: 0-4095
				temp_uint = temp_uint <= 4095 ? temp_uint : 4095;       // Scaled output: 0-4095
				data[6] = (byte)temp_uint;
				data[7] = (byte)(temp_uint >> 8);

				// Working power
				power_float = (float)working_power; // power in W
				temp_uint = (UInt32)(float)((power_float / 2000.0) * 4095.0); // Scaled output: 0-4095
				temp_uint = temp_uint <= 4095 ? temp_uint : 4095;       // Scaled output: 0-4095
				data[8] = (byte)temp_uint;
				data[9] = (byte)(temp_uint >> 8);

				// Burn time
				power_float = (float)burning_time * 10; // time in 0.1s
				temp_uint = (UInt32)power_float;
				data[10] = (byte)temp_uint;
				data[11] = (byte)(temp_uint >> 8);

				// Bytes 16..31 are still zero in this frame; they are filled only for the next
				// command sent from the same buffer.
				ReadWriteCommand(MicrowaveDevice.DeviceType.Vezuvii, data, 0);

				//
				// Init vezuvii
				//
				data[16] = 0x09;
				data[17] = 0x01;
				data[18] = 0x00;
				data[19] = 0x00;
				data[20] = 0x01;
				data[21] = 0x00;
				data[22] = 0x00;
				data[23] = 0x00;
				data[24] = 0x05;
				data[25] = 0xC8;
				data[26] = 0x00;
				data[27] = 0x00;
				data[28] = 0x02;
				data[29] = 0x00;
				data[30] = 0x00;
				data[31] = 0x00;

				//
				// Set sensor params
				//
				data[0] = 0x20;
				data[1] = 0x00; // RX=0;
				data[2] = 0x00;
				data[3] = 0x00;
				data[4] = 0x01;
				data[5] = 0x00;
				data[6] = 0x00;
				data[7] = 0x00;
				data[8] = 0x00;
				data[9] = 0x00;
				data[10] = 0x00;
				data[11] = 0x00;
				data[12] = 0x10; // Send unsolicited data enable
				data[13] = 0x00;
				data[14] = 0x00;
				data[15] = 0x00;
				// This single call sends opcode 0x20 in bytes 0..15 together with the constant
				// block written into bytes 16..31; bytes 4..11 were overwritten, so the earlier
				// power and time values are not part of it.
				ReadWriteCommand(MicrowaveDevice.DeviceType.Vezuvii, data, 0);

				//
				// Read state
				//
				var buffer = new byte[24];
				// A separate 24-byte frame with opcode 0x11 and no reply bytes requested; any
				// exception from it is swallowed, so a failure here neither undoes nor reports on
				// the two commands already sent.
				buffer[0] = 0x11;
				buffer[1] = 0x00; // RX=0;
				buffer[2] = 0x00;
				buffer[3] = 0x00;
				buffer[4] = 0x00;
				buffer[5] = 0x00;
				buffer[6] = 0x00;
				buffer[7] = 0x00;
				buffer[8] = 0x00;
				buffer[9] = 0x00;
				buffer[10] = 0x00;
				buffer[11] = 0x00;
				try
				{
					ReadWriteCommand(MicrowaveDevice.DeviceType.Vezuvii, buffer, 0);
				}
				catch (Exception)
				{
				}
			}
		}
		/// <summary>
		/// Blow time in milliseconds
		/// </summary>
		static public UInt16 BlowTimeMilliseconds = 30000;
		/// <summary>
		/// Stop pump
		/// </summary>
		/// <remarks>Speed 0</remarks>
		public void StopPump()
		{
			if (!EmulationMode)
			{
				// Stopping is a speed of 0 sent through the same 0x97 command as any other speed.
				SetPumpSpeedInternal(0); // Speed 0
			}
		}
		/// <summary>
		/// Set pump speed
		/// </summary>
		public void SetPumpSpeed(decimal speed)
		{
			if (!EmulationMode)
			{
				// The decimal is narrowed to float before PlasmaSettingsConverter turns it into
				// the 16-bit value, which SetPumpSpeedInternal sends unchanged.
				var speed_uint16 = PlasmaSettingsConverter.ConvertPumpSpeed((float)speed);
				SetPumpSpeedInternal(speed_uint16); // Speed
			}
		}
		/// <summary>
		/// Blow pump
		/// </summary>
		/// <remarks>Speed max = 4095</remarks>
		public void SetPumpSpeedToFast()
		{
			if (!EmulationMode)
			{
				SetPumpSpeedInternal(4095); // Speed max = 4095
			}
		}
		/// <summary>
		/// Set pump speed
		/// </summary>
		/// <param name="speed_uint16">Max speed = 4095, min = 0</param>
		protected void SetPumpSpeedInternal(UInt16 speed_uint16)
		{
			// This method neither consults EmulationMode nor clamps; its public callers check
			// emulation, and a value above 4095 is sent as given. For 4095, bytes 4..5 are 0xFF,
			// 0x0F.
			byte[] buffer = new byte[50];
			// Set parameters
			buffer[0] = 0x97;
			buffer[1] = 0x00; // RX=0;
			buffer[2] = 0x00;
			buffer[3] = 0x00;
			buffer[4] = (byte)speed_uint16;
			buffer[5] = (byte)(speed_uint16 >> 8);
			buffer[6] = 0x00;
			buffer[7] = 0x00;
			ReadWriteCommand(MicrowaveDevice.DeviceType.MicrowaveDevice, buffer, 0);
		}
		/// <summary>
		/// Get full mw status
		/// </summary>
		/// <param name="request_vezuvii">Arg enable vezuvii support</param>
		public MicrowaveStatus GetStatus(
			[MarshalAs(UnmanagedType.U1)] bool request_vezuvii)
		{
			// Emulation builds moving values from the wall clock instead of touching the device.
			if (EmulationMode)
			{
				var status = new MicrowaveStatus();
				var tod = DateTime.Now;

				// Sensors
				status.Sensors = new MicrowaveSensorStatus();

				int timer_interval = 1000;

				// 0 .. 6
				decimal flow_cycle_length = 6;
				// t runs from 0 up to just under 60 within each minute, as seconds plus
				// milliseconds/1000; for example 30.5 at 30 s 500 ms.
				var flow_current_cycle_time = ((decimal)tod.Second + ((decimal)tod.Millisecond / timer_interval));
				// FlowPlasma rises from 0 to just under 10 over each minute; at t = 30.5 it is
				// 30.5/6 ≈ 5.08.
				status.Sensors.FlowPlasma = flow_current_cycle_time / flow_cycle_length;

				// 0 .. 10
				int flow_fade_time = 10;
				int flow_cycle_length_nebu = 60;
				// FlowNebulizer falls from 6 towards 0 over each minute; at t = 30.5 it is (60 -
				// 30.5)/10 = 2.95.
				status.Sensors.FlowNebulizer = (flow_cycle_length_nebu - flow_current_cycle_time) / flow_fade_time;

				// 0 .. 10
				status.Sensors.FlowAuxiliary = (decimal)((int)(flow_current_cycle_time * flow_fade_time) % 10);

				// vezuvii
				status.Vezuvii = new MicrowaveVezuviiStatus();
				// FlowAuxiliary, set just above, is the tenths digit of t, e.g. 305 % 10 = 5 at t
				// = 30.5. The Vezuvii figures use the same mA times V over 1000 rule as
				// GetVezuviiStatus, so 100 and 220 give 22 W.
				int emu_power = 100;
				int emu_voltage = 220;
				status.Vezuvii.Current = emu_power;
				status.Vezuvii.Voltage = emu_voltage;
				status.Vezuvii.Power = (decimal)emu_power * (decimal)emu_voltage / (decimal)timer_interval;

				GC.KeepAlive(this);
				return status;
			}
			// Each query is wrapped on its own, so a failing read leaves only that part as the new
			// MicrowaveStatus had it, and no exception reaches the caller.
			var result = new MicrowaveStatus();
			try
			{
				result.Device = this.GetDeviceStatus();
			}
			catch (Exception)
			{
				// Device status
			}
			// Sensors and Vezuvii are queried only when Device is non-null, so a failed device
			// read skips both of the other queries.
			if (result.Device != null)
			{
				try
				{
					result.Sensors = this.GetSensorStatus();
				}
				catch (Exception)
				{
					// Sensors
				}
				// With request_vezuvii false, Vezuvii is left unset even when the device answers.
				if(request_vezuvii)
				{
					try
					{
						result.Vezuvii = this.GetVezuviiStatus();
					}
					catch (Exception)
					{
						//  Vezuvii status
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Get sensors status
		/// </summary>
		public MicrowaveSensorStatus GetSensorStatusOlder()
		{
			if (EmulationMode)
			{
				return new MicrowaveSensorStatus();
			}
			byte[] result;
			var buffer = new byte[100];
			buffer[0] = 0x83; // GetSensorsStatus
			buffer[1] = 0x80; // RX=1;
			buffer[2] = 0x00;
			buffer[3] = 0x00;
			// Opcode 0x83 with byte 1 bit 7 set asks for 40 reply bytes; this parser reads indexes
			// 0..5 and 14..21 of them.
			result = ReadWriteCommand(MicrowaveDevice.DeviceType.MicrowaveDevice, buffer, 40);
			// Parse results
			float power, nebulizer, auxiliary;
			byte[] array = result;
			byte converted_data = array[16];
			// Each analog channel is a little-endian 12-bit count scaled to 0..5 V: raw 2047 gives
			// 2047*5/4095 ≈ 2.50 V.
			auxiliary = (float)((float)(UInt32)((array[17] << 8) + converted_data) * 5.0 / 4095.0);
			nebulizer = (float)((float)(UInt32)((array[19] << 8) + array[18]) * 5.0 / 4095.0);
			power = (float)((float)(UInt32)((array[21] << 8) + array[20]) * 5.0 / 4095.0);
			// Plasma flow is 0 below 1 V, else (u - 1)*6.25, with results under 0.1 forced to 0; 3
			// V gives 12.5.
			if (auxiliary < 1)
			{
				auxiliary = 0f;
			}
			else
			{
				auxiliary = (float)((auxiliary - 1) * 25 * 0.25);
				if (auxiliary < 0.1f)
				{
					auxiliary = 0;
				}
			}
			float calibrated_nebulizer = nebulizer;
			// Below 1 V the flow is 0. Otherwise the cubic 0.006u³ - 0.0023u² + 0.0757u - 0.0794
			// is applied, which is 0 at 1 V and about 0.99 at 5 V, and values under 0.02 are
			// zeroed.
			if (calibrated_nebulizer < 1)
			{
				calibrated_nebulizer = 0f;
			}
			else
			{
				// https://www.wolframalpha.com/input/?i=interpolating+polynomial(0,-0.0794),(1,-0.0716),(12,0.0003)
				calibrated_nebulizer = (float)(calibrated_nebulizer * 0.0060 * calibrated_nebulizer * calibrated_nebulizer - calibrated_nebulizer * 0.0023 * calibrated_nebulizer + calibrated_nebulizer * 0.0757 - 0.0794);
				if (calibrated_nebulizer < 0.02f)
				{
					calibrated_nebulizer = 0;
				}
			}
			// The channel called power is calibrated with the same cubic and stored as
			// FlowAuxiliary.
			float calibrated_aux = power;
			if (calibrated_aux < 1)
			{
				calibrated_aux = 0f;
			}
			else
			{
				calibrated_aux = (float)(calibrated_aux * 0.0060 * calibrated_aux * calibrated_aux - calibrated_aux * 0.0023 * calibrated_aux + calibrated_aux * 0.0757 - 0.0794);
				if (calibrated_aux < 0.02f)
				{
					calibrated_aux = 0;
				}
			}
			// Thermal channels are kept as raw little-endian counts without scaling; the
			// photodiode comes from bytes 14..15.
			UInt32 magnetron_adc = (UInt32)(result[0] + (result[1] << 8));
			UInt32 resonator_adc = (UInt32)(result[2] + (result[3] << 8));
			UInt32 waveguide_adc = (UInt32)(result[4] + (result[5] << 8));
			UInt32 photodiode_adc = (UInt32)(result[14] + (result[15] << 8));
			var device_status = new MicrowaveSensorStatus();
			device_status.FlowPlasma = (decimal)auxiliary;
			device_status.FlowNebulizer = (decimal)calibrated_nebulizer;
			device_status.FlowAuxiliary = (decimal)calibrated_aux;
			device_status.AdcThermoMagnetron = magnetron_adc;
			device_status.AdcThermoResonator = resonator_adc;
			device_status.AdcThermoWaveguide = waveguide_adc;
			device_status.PhotoDiode = photodiode_adc;
			GC.KeepAlive(this);
			return device_status;
		}
		/// <summary>
		/// Get sensors status
		/// </summary>
		public MicrowaveSensorStatus GetSensorStatus()
		{
			if (EmulationMode)
			{
				return new MicrowaveSensorStatus();
			}
			byte[] result;
			var buffer = new byte[100];
			buffer[0] = 0x83; // GetSensorsStatus
			buffer[1] = 0x80; // RX=1;
			buffer[2] = 0x00;
			buffer[3] = 0x00;
			// Same request as GetSensorStatusOlder; here the reply must hold at least 32 bytes,
			// because indexes up to 31 are read.
			result = ReadWriteCommand(MicrowaveDevice.DeviceType.MicrowaveDevice, buffer, 40);
			// Parse results
			UInt32 magnetron_adc = (UInt32)(result[0] + (result[1] << 8));
			UInt32 resonator_adc = (UInt32)(result[2] + (result[3] << 8));
			UInt32 waveguide_adc = (UInt32)(result[4] + (result[5] << 8));
			UInt32 temper_adc3 = (UInt32)(result[6] + (result[7] << 8));
			UInt32 temper_adc4 = (UInt32)(result[8] + (result[9] << 8));
			UInt32 temper_adc5 = (UInt32)(result[10] + (result[11] << 8));
			UInt32 temper_adc6 = (UInt32)(result[12] + (result[13] << 8));
			UInt32 temper_adc7 = (UInt32)(result[14] + (result[15] << 8));
			float power, nebulizer, auxiliary, temper_u3, temper_u4, temper_u5, temper_u6, temper_u7;
			auxiliary = (float)((float)(UInt32)((result[17] << 8) + result[16]) * 5.0 / 4095.0);
			nebulizer = (float)((float)(UInt32)((result[19] << 8) + result[18]) * 5.0 / 4095.0);
			power = (float)((float)(UInt32)((result[21] << 8) + result[20]) * 5.0 / 4095.0);
			temper_u3 = (float)((float)(UInt32)((result[23] << 8) + result[22]) * 5.0 / 4095.0);
			temper_u4 = (float)((float)(UInt32)((result[25] << 8) + result[24]) * 5.0 / 4095.0);
			temper_u5 = (float)((float)(UInt32)((result[27] << 8) + result[26]) * 5.0 / 4095.0);
			temper_u6 = (float)((float)(UInt32)((result[29] << 8) + result[28]) * 5.0 / 4095.0);
			temper_u7 = (float)((float)(UInt32)((result[31] << 8) + result[30]) * 5.0 / 4095.0);
			var device_status = new MicrowaveSensorStatus();
			// This applies the rule of CalibrateFlowFromU_0 inline: 3 V gives (3 - 1)*25*0.25 =
			// 12.5, and 1.01 V gives 0.0625, which is zeroed.
			if (auxiliary < 1)
			{
				auxiliary = 0f;
			}
			else
			{
				auxiliary = (float)((auxiliary - 1) * 25 * 0.25);
				if (auxiliary < 0.1f)
				{
					auxiliary = 0;
				}
			}
			device_status.FlowPlasma = (decimal)auxiliary;
			// Nebulizer
			device_status.FlowNebulizer = (decimal)CalibrateFlowFromU_12(nebulizer);
			// Aux
			device_status.FlowAuxiliary = (decimal)CalibrateFlowFromU_12(power);
			// Magnetron
			device_status.AdcThermoMagnetron = magnetron_adc;
			// Resonator
			device_status.AdcThermoResonator = resonator_adc;
			// Waveguide
			device_status.AdcThermoWaveguide = waveguide_adc;
			// Bytes 14..15 feed both PhotoDiode and TempAdcT7.
			device_status.PhotoDiode = temper_adc7;
			device_status.TempAdcT3 = temper_adc3;
			device_status.TempAdcT4 = temper_adc4;
			device_status.TempAdcT5 = temper_adc5;
			device_status.TempAdcT6 = temper_adc6;
			device_status.TempAdcT7 = temper_adc7;
			// The TempUF fields hold the 0..5 V values from bytes 22..31 with no further
			// calibration.
			device_status.TempUF3 = (decimal)temper_u3;
			device_status.TempUF4 = (decimal)temper_u4;
			device_status.TempUF5 = (decimal)temper_u5;
			device_status.TempUF6 = (decimal)temper_u6;
			device_status.TempUF7 = (decimal)temper_u7;
			GC.KeepAlive(this);
			return device_status;
		}
		/// <summary>
		/// Sensor calibration function (linear)
		/// </summary>
		/// <param name="u">Sensor value</param>
		protected float CalibrateFlowFromU_0(
			float u)
		{
			// Input is a voltage. Below 1 V it reads as no flow, then 6.25 per volt above 1, with
			// outputs under 0.1 zeroed: 1.5 V gives 3.125.
			if (u < 1)
			{
				u = 0;
			}
			else
			{
				u = (float)((u - 1) * 25 * 0.25);
				if (u < 0.1f)
				{
					u = 0;
				}
			}
			return u;
		}
		/// <summary>
		/// Sensor calibration function (x=12; interpolating polynomial(0,-0.0794),(1,-0.0716),(12,0.0003))
		/// </summary>
		/// <param name="u">Sensor value</param>
		protected float CalibrateFlowFromU_12(
			float u)
		{
			// Below 1 V gives 0. From 1 V the cubic starts at exactly 0 (0.006 - 0.0023 + 0.0757 -
			// 0.0794), u = 2 gives about 0.111, and outputs under 0.02 are zeroed.
			if (u < 1)
			{
				u = 0;
			}
			else
			{
				// https://www.wolframalpha.com/input/?i=interpolating+polynomial(0,-0.0794),(1,-0.0716),(12,0.0003)
				u = (float)(u * 0.0060 * u * u - u * 0.0023 * u + u * 0.0757 - 0.0794);
				if (u < 0.02f)
				{
					u = 0;
				}
			}
			return u;
		}
		/// <summary>
		/// Get status of device
		/// </summary>
		public MicrowaveDeviceStatus GetDeviceStatus()
		{
			if (EmulationMode)
			{
				return new MicrowaveDeviceStatus();
			}
			byte[] result;
			var buffer = new byte[100];
			buffer[0] = 0x31; // GetStatus
			// Byte 1 bit 7 is set (0x80) to request a reply; 40 bytes are asked for, and bytes 0,
			// 2 and 4..7 are used.
			buffer[1] = (0x01 << 7); // RX=1;
			buffer[2] = 0x00;
			buffer[3] = 0x00;
			result = ReadWriteCommand(MicrowaveDevice.DeviceType.MicrowaveDevice, buffer, 40);
			var device_status = new MicrowaveDeviceStatus();
			var status_byte = result[0];
			device_status.RawState = status_byte;
			// Plasma status
			if ((status_byte & (0x01 << 4)) != 0)
			{
				device_status.PlasmaStatus = PlasmaStatus.Off;
			}
			else if ((status_byte & (0x01 << 5)) != 0)
			{
				device_status.PlasmaStatus = PlasmaStatus.On;
			}
			else if ((status_byte & (0x01 << 6)) != 0)
			{
				device_status.PlasmaStatus = PlasmaStatus.Burning;
			}
			else
			{
				device_status.PlasmaStatus = PlasmaStatus.Unknown;
			}
			// Is in progress
			int status_bit_1 = ((status_byte >> 0x01) & 0x01);
			device_status.IsProgramInProcess = status_bit_1 != 0;
			// Is busy
			device_status.IsBusy = ((status_byte >> 0) & 0x01) != 0;
			// Blowing
			device_status.IsBlowing = false;
			// Bit 7 flags blowing; only then are bytes 4..7 read as a little-endian millisecond
			// count, e.g. 15000 gives 15.0 s. Otherwise BlowingSecondsLeft keeps its default.
			if ((status_byte & (0x01 << 7)) != 0)
			{
				device_status.IsBlowing = true;
				// Blowing time
				UInt32 seconds = (UInt32)(result[4] + (result[5] << 8) + (result[6] << 16) + (result[7] << 24));
				decimal seconds_decimal = (decimal)(((float)seconds) / 1000.0f);
				device_status.BlowingSecondsLeft = seconds_decimal;
			}
			// Read device status (errors)
			if ((result[2] & (0x01 << 0)) != 0)
			{
				// Bit 0 of reply byte 2 signals stored errors and costs a second round trip; an
				// exception from ReadErrors leaves GetDeviceStatus, and inside GetStatus that
				// leaves Device unset.
				device_status.Errors = ReadErrors();
			}
			return device_status;
		}
		/// <summary>
		/// Get status of device
		/// </summary>
		public MicrowaveVezuviiStatus GetVezuviiStatus_Old()
		{
			if (EmulationMode)
			{
				return new MicrowaveVezuviiStatus();
			}
			byte[] result;
			var buffer = new byte[100];
			// Opcode 0x36 with no reply flag in byte 1 still asks the Vezuvii target for 20 reply
			// bytes; only bytes 0, 2 and 3 are used.
			buffer[0] = 0x36; // GetStatus
			buffer[1] = 0x00;
			buffer[2] = 0x00;
			buffer[3] = 0x00;
			buffer[4] = 0x00;
			buffer[5] = 0x00;
			buffer[6] = 0x00;
			buffer[7] = 0x00;
			buffer[8] = 0x00;
			buffer[9] = 0x00;
			buffer[10] = 0x00;
			buffer[11] = 0x00;
			buffer[12] = 0x00;
			buffer[13] = 0x00;
			buffer[14] = 0x00;
			buffer[15] = 0x00;
			result = ReadWriteCommand(MicrowaveDevice.DeviceType.Vezuvii, buffer, 20);
			var device_status = new MicrowaveVezuviiStatus();
			var state_byte = result[0];
			device_status.RawState = state_byte;
			// Only 0, 1, 2 and 6 map to named states; every other value, including 3 to 5, reports
			// Error, while RawState keeps the byte.
			if (state_byte == 0x00)
			{
				device_status.State = VezuviiState.Off;
			}
			else if (state_byte == 0x01)
			{
				device_status.State = VezuviiState.Burning;
			}
			else if (state_byte == 0x02)
			{
				device_status.State = VezuviiState.Waiting;
			}
			else if (state_byte == 0x06)
			{
				device_status.State = VezuviiState.Measurement;
			}
			else
			{
				device_status.State = VezuviiState.Error;
			}
			// Burn power
			float power_float = (float)((float)((UInt32)(result[3] * 256 + result[2])) * 2000.0 / 4095.0); // power in W
			// Bytes 2..3 are a 12-bit count scaled to 0..2000 W: 4095 gives 2000 W, and 2047 gives
			// about 999.8 W.
			device_status.Power = (decimal)power_float;
			GC.KeepAlive(this);
			return device_status;
		}
		/// <summary>
		/// Get status of device
		/// </summary>
		public MicrowaveVezuviiStatus GetVezuviiStatus()
		{
			// Dividing by 1000 turns the product of mA and V into watts.
			decimal timer_interval = 1000;
			if (EmulationMode)
			{
				return new MicrowaveVezuviiStatus();
			}
			byte[] result;
			var buffer = new byte[100];
			buffer[0] = 0x37; // GetStatus
			buffer[1] = 0x00;
			buffer[2] = 0x00;
			buffer[3] = 0x00;
			buffer[4] = 0x00;
			buffer[5] = 0x00;
			buffer[6] = 0x00;
			buffer[7] = 0x00;
			buffer[8] = 0x00;
			buffer[9] = 0x00;
			buffer[10] = 0x00;
			buffer[11] = 0x00;
			buffer[12] = 0x00;
			buffer[13] = 0x00;
			buffer[14] = 0x00;
			buffer[15] = 0x00;
			// Opcode 0x37 asks for 100 reply bytes; only bytes 0 and 2..5 are parsed.
			result = ReadWriteCommand(MicrowaveDevice.DeviceType.Vezuvii, buffer, 100);
			var device_status = new MicrowaveVezuviiStatus();
			var state_byte = result[0];
			device_status.RawState = state_byte;
			if (state_byte == 0x00)
			{
				device_status.State = VezuviiState.Off;
			}
			else if (state_byte == 0x01)
			{
				device_status.State = VezuviiState.Burning;
			}
			else if (state_byte == 0x02)
			{
				device_status.State = VezuviiState.Waiting;
			}
			else if (state_byte == 0x06)
			{
				device_status.State = VezuviiState.Measurement;
			}
			else
			{
				device_status.State = VezuviiState.Error;
			}
			// Burn power
			float power_float = (float)((float)((UInt32)(result[3] * 256 + result[2])) * 2000.0 / 4095.0); // power in W
			// The same bytes 2..3 give both PowerOld on the 0..2000 W scale and Current on the
			// 0..500 mA scale.
			device_status.PowerOld = (decimal)power_float;
			// Current
			float current_float = (float)((float)((UInt32)(result[3] * 256 + result[2])) * 500.0 / 4095.0); // current in mA
			device_status.Current = (decimal)current_float;
			// Voltage
			float voltage_float = (float)((float)((UInt32)(result[5] * 256 + result[4])) * 5000.0 / 4095.0); // voltage in V
			device_status.Voltage = (decimal)voltage_float;
			// Power
			decimal power = device_status.Voltage * device_status.Current / (decimal)timer_interval; // power in W
			// Raw 819 in both fields gives 100 mA and 1000 V, so Power is 100*1000/1000 = 100 W,
			// while PowerOld from the same 819 reads 400 W.
			device_status.Power = power;
			GC.KeepAlive(this);
			return device_status;
		}
		/// <summary>
		/// Read errors
		/// </summary>
		/// <returns>Errors</returns>
		public MicrowaveErrorList ReadErrors()
		{
			if (EmulationMode)
			{
				return new MicrowaveErrorList();
			}
			byte[] result;
			var buffer = new byte[100];
			// Opcode 0x91 with the reply flag set; the first 18 of the 40 reply bytes hold three
			// error records.
			buffer[0] = 0x91; // Read errors
			buffer[1] = 0x80; // RX support = 1
			buffer[2] = 0x00;
			buffer[3] = 0x00;
			result = ReadWriteCommand(MicrowaveDevice.DeviceType.MicrowaveDevice, buffer, 40);
			var device_errors = new MicrowaveErrorList();
			// i takes 3, 9 and 15, so records start at offsets 0, 6 and 12. Each holds code,
			// reason and value as little-endian 16-bit words at record bytes 0..1, 2..3 and 4..5.
			// Records with code 0 are skipped, so at most three errors come back.
			for (int i = 3; i < 21; i += 6)
			{
				var error = new MicrowaveError();
				error.Code = (UInt16)((result[i - 2] << 8) | (result[i - 3]));
				error.Reason = (UInt16)(result[i - 1] | (result[i] << 8));
				error.Value = (UInt16)((result[i + 2] << 8) | result[i + 1]);
				if (error.Code != 0)
				{
					device_errors.Add(error);
				}
			}
			GC.KeepAlive(this);
			return device_errors;
		}
		/// <summary>
		/// Read write command for mirror device
		/// </summary>
		protected byte[] Mirror_ReadWriteCommandWrapper(
			byte[] send, int bytes_to_read)
		{
			// Issue command
			var ans = ReadWriteCommand(MicrowaveDevice.DeviceType.MicrowaveDevice, send, bytes_to_read + 2);
			// Process ans ack
			Mirror_ProcessAnswer(ans[0], ans[1]);
			// Copy data to output buffer
			if (bytes_to_read > 0)
			{
				// The reply is requested two bytes longer than the payload: ans[0] and ans[1] go
				// to Mirror_ProcessAnswer, which throws unless they signal success, so this copy
				// runs only after a good acknowledgement. The payload starts at ans[2]; for 2
				// payload bytes, 4 are requested.
				var result = new byte[bytes_to_read];
				System.Array.Copy(ans, 2, result, 0, bytes_to_read);
				GC.KeepAlive(this);
				return result;
			}
			// Commands that read nothing get null, so callers passing 0 must not use the return
			// value.
			return null;
		}
		/// <summary>
		/// Find mirror zero-point
		/// </summary>
		public void Mirror_FindZero()
		{
			if (EmulationMode)
			{
				// In emulation the zero search just resets the stored position.
				Emulation_MirrorPosition = 0;
				return;
			}
			var buffer = new byte[100];
			// Opcode 0xC5 without reply data; a failed acknowledgement still throws from the
			// wrapper.
			buffer[0] = 0xC5; // Mirror_FindZero
			buffer[1] = 0x00; // RX=0
			buffer[2] = 0x00;
			buffer[3] = 0x00;
			Mirror_ReadWriteCommandWrapper(buffer, 0);
		}
		/// <summary>
		/// Set mirror position
		/// </summary>
		public void Mirror_SetPosition(UInt16 position)
		{
			if (EmulationMode)
			{
				// The emulated mirror stores the position as given, with no range check.
				Emulation_MirrorPosition = position;
				return;
			}
			var buffer = new byte[100];
			// Set and get share opcode 0xC4; set leaves byte 1 at 0 and puts the position low byte
			// first in bytes 4..5.
			buffer[0] = 0xC4; // Mirror_SetPosition
			buffer[1] = 0x00; // RX=0;
			buffer[2] = 0x00;
			buffer[3] = 0x00;
			buffer[4] = (byte)position;
			buffer[5] = (byte)(position >> 8);
			buffer[6] = 0x00;
			buffer[7] = 0x00;
			Mirror_ReadWriteCommandWrapper(buffer, 0);
		}
		/// <summary>
		/// Mirror get position
		/// </summary>
		/// <returns>Mirror value</returns>
		public UInt16 Mirror_GetPosition()
		{
			if (EmulationMode)
			{
				return Emulation_MirrorPosition;
			}
			byte[] raw_position;
			var buffer = new byte[100];
			buffer[0] = 0xC4; // Mirror_GetPosition
			// Bit 7 of byte 1 turns 0xC4 into a read; two payload bytes come back, low byte first.
			buffer[1] = (0x01 << 7); // RX=1;
			buffer[2] = 0x00;
			buffer[3] = 0x00;
			buffer[4] = 0x00;
			buffer[5] = 0x00;
			buffer[6] = 0x00;
			buffer[7] = 0x00;
			raw_position = Mirror_ReadWriteCommandWrapper(buffer, 2);
			// Payload bytes 0x10, 0x27 give 0x2710 = 10000.
			UInt16 position = (UInt16)((raw_position[1] << 8 & 0xff00) | (raw_position[0] & 0xff));
			return position;
		}
		/// <summary>
		/// Get status of mirror device
		/// </summary>
		/// <returns>State</returns>
		public byte Mirror_GetStatus()
		{
			if (EmulationMode)
			{
				// Emulation always reports status 0.
				return 0;
			}
			byte[] state;
			var buffer = new byte[100];
			buffer[0] = 0xC2; // Mirror_GetStatus
			buffer[1] = (0x01 << 7); // RX=1;
			buffer[2] = 0x00;
			buffer[3] = 0x00;
			buffer[4] = 0x00;
			buffer[5] = 0x00;
			buffer[6] = 0x00;
			buffer[7] = 0x00;
			state = Mirror_ReadWriteCommandWrapper(buffer, 2);
			// Two payload bytes are read, but only the first is returned.
			return state[0];
		}
		/// <summary>
		/// Process answer of device
		/// </summary>
		protected void Mirror_ProcessAnswer(
			byte uart_ans,
			byte svch_ans)
		{
			// A zero second byte means the device's own answer arrived: only '+' is success, 'B'
			// means the mirror is still moving, and any other byte is reported as its number, e.g.
			// '-' shows as 45.
			if (svch_ans == 0)
			{
				if (uart_ans == '+')
				{
					return;
				}
				if (uart_ans == 'B')
				{
					throw new ApplicationException("Error of mirror: Device is busy (moving)");
				}
				throw new ApplicationException(String.Format("Error of mirror: UART answer: {0}", uart_ans));
			}
			// A non-zero second byte means the exchange itself failed; the UART byte then tells
			// timeout (0) from busy (1), and other pairs are reported as second-first numbers.
			if (uart_ans == 0)
			{
				throw new ApplicationException("Error of mirror: Timeout");
			}
			if (uart_ans == 1)
			{
				throw new ApplicationException("Error of mirror: Busy");
			}
			throw new ApplicationException(String.Format("Error of mirror: answer {0}-{1}", svch_ans, uart_ans));
		}

		/// <summary>
		///   Указатель на объект, обрабатывающий запросы к устройству
		/// </summary>
		protected unsafe IDevice* _Device;
		/// <summary>
		/// Lock for I/O operation with device
		/// </summary>
		protected object lockDeviceCommand = new object();

		// Emulation mode
		private bool emulationMode = false;

		/// <summary>
		/// Enable/disable emulation
		/// </summary>
		public bool EmulationMode
		{
			// U1 marshals the bool as one byte in both directions for C++/CLI callers; each method
			// checks the flag at its start, so a change takes effect from the next call.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return emulationMode;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				emulationMode = value;
			}
		}

		// Emulation mirror position
		private UInt16 Emulation_MirrorPosition = 0;

		/// <summary>
		/// Target of a device command
		/// </summary>
		private enum DeviceType : int
		{
			/// <summary>
			/// Selects which unit ReadWriteCommand addresses: Vezuvii commands go to 1, and all
			/// others, including pump and mirror, go to 0.
			/// </summary>
			MicrowaveDevice = 0,
			Vezuvii = 1,
		}
		#region IDisposable Support
		/// <summary>
		/// Releasing of resources
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the managed branch does work; with disposing false nothing is released here.
			if (disposing)
			{
				this.DisposeManaged();
			}
		}

		/// <summary>
		/// Releasing of resources (IDisposable)
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			// SuppressFinalize removes the instance from finalization once managed cleanup has
			// run.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion
	}
}
