/*
 * Controls an optical switch through an unmanaged IDevice pointer by filling 100-byte command
 * buffers, each led by a command character, and passing them to ReadWriteCommand. GetStatus is the
 * only call that reads a reply, which it decodes into an OptoSwitchStatus. When EmulationMode is
 * on, SetPositionIndex and GetStatus use a time-based model of rotation kept in the emulation
 * fields, and the other movement calls return without sending anything. Range checks run before
 * the emulation check, so bad arguments throw in both modes.
 */
using System;
using System.Runtime.InteropServices;

namespace HardwareDevice_OptoSwitch {
	public class OptoSwitchStatus {
		public MovingState MovingState;
		public decimal AMT0;
		public decimal AMT1;
		public decimal AMT2;
		/// <summary>
		/// Null when the reply's position byte is 0xAB, otherwise the byte's value.
		/// </summary>
		public int? Position;

		public OptoSwitchStatus() {
			this.MovingState = MovingState.Stopped;
			this.AMT0 = decimal.Zero;
			this.AMT1 = decimal.Zero;
			this.AMT2 = decimal.Zero;
		}

		/// <summary>
		/// MemberwiseClone is shallow, but every field is a value type, so the copy is fully
		/// independent.
		/// </summary>
		public OptoSwitchStatus Clone() {
			return (OptoSwitchStatus)this.MemberwiseClone();
		}
	}

	public unsafe partial class OptoSwitchDevice : IDisposable
	{
		/// <summary>
		/// Set only by Init, which rejects null, so this is non-null after construction.
		/// </summary>
		protected IDevice* _Device = null;
		protected object lockDeviceCommand = new object();

		public static UInt32 ISTORAGE_TAG_OPTOSWITCH_FILE_OPTIONS = 1000 + 350;

		/// <summary>
		/// SetPositionIndex accepts 0 through MaxMovePositionIndex inclusive, while steps and
		/// sensor positions must be strictly below their maxima, so 65535 and 16383 themselves are
		/// rejected.
		/// </summary>
		public int TotalPositionCount = 8;
		public int MaxMovePositionIndex = 7;
		public int MaxMoveSteps = 65535;
		public int MaxMoveSensorPosition = 16383;

		private bool emulationMode = false;
		public bool EmulationMode {  
			[return: MarshalAs(UnmanagedType.U1)]
			get { // Getter
				return this.emulationMode;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set { // Setter
				this.emulationMode = value;
			}
		}

		private int emulationMovingPositionStart = 0;
		private int emulationMovingPositionEnd   = 0;
		private DateTime emulationMovingTimeStart = DateTime.MinValue;
		private DateTime emulationMovingTimeEnd   = DateTime.MinValue;
		/// <summary>
		/// Time per position step in emulation; a move from position 2 to 5 lasts 3 seconds.
		/// </summary>
		private TimeSpan emulationStepMovingTime = TimeSpan.FromSeconds(1);

		private bool emulationMovingState = false;

		public OptoSwitchDevice(IntPtr device_intptr) {
			Init((IDevice*)device_intptr.ToPointer());
		}
		public OptoSwitchDevice(IDevice* device_ptr) {
			Init(device_ptr);
		}

		void Init(IDevice *device_ptr)
		{
			// Cleared before the null check so a throw does not leave a pointer set.
			this._Device = null;
			if (device_ptr == null) {
				throw new ArgumentNullException("IDevice is null");
			}

			this._Device = device_ptr;
		}
		
		public OptoSwitchStatus GetStatus() {
			if (this.emulationMode) {
				return this.Emulation_GetStatus();
			}

			OptoSwitchStatus status = new OptoSwitchStatus();

			// Byte 0 '1' with 0x80 in byte 1 forms the status request; the 100 passed with it,
			// unlike the 0 passed by the commands, goes with this being the only reply that is
			// read.
			byte[]  data = new byte[100];
			data[0] = (byte)'1';
			data[1] = (byte)0x80;
			data[2] = (byte)0x00;
			data[3] = (byte)0x00;
				
			var value = ReadWriteCommand(data, 100);

			// Each counter is 16-bit little-endian: bytes 0x34, 0x12 give 0x12 * 256 + 0x34 =
			// 4660.
			status.AMT0 = value[1] * 256 + value[0];
			status.AMT1 = value[3] * 256 + value[2];
			status.AMT2 = value[5] * 256 + value[4];
				
			// Bit 1 of byte 6 marks movement; bit 0 of byte 7 then picks the direction, clear
			// meaning Clockwise.
			if ((value[6] & 0x02) != 0) {
				if ((value[7] & 0x01) == 0) {
					status.MovingState = MovingState.Clockwise;
				} else {
					status.MovingState = MovingState.CounterClockwise;
				}
			} else {
				status.MovingState = MovingState.Stopped;
			}
			var value_position = value[8];
			if (value_position == 0xAB) {
				status.Position = null;
			} else {
				status.Position = value_position;
			}

			return status;
		}

		private void Emulation_RecalculateState() {
			if (this.emulationMovingState) {
				if (this.emulationMovingTimeEnd < DateTime.Now) {
					this.emulationMovingState = false;
					this.emulationMovingTimeEnd = DateTime.MinValue;
				}
			}
		}

		private void Emulation_SetPosition(int position_index) {
			this.Emulation_RecalculateState();
			var endPosition = this.emulationMovingPositionEnd;
			if (this.emulationMovingState) {
				var distance = DateTime.Now - this.emulationMovingTimeStart;
				var stepIndex = distance.Ticks / this.emulationStepMovingTime.Ticks;

				int total = this.TotalPositionCount;
				int startPosition = this.emulationMovingPositionStart;
				// Compares the elapsed steps with the step count of the running move, (end + total
				// - start) % total. With total 8, start 6, end 1 the move has 3 steps; after 2
				// seconds stepIndex is 2, so the current position is (6 + 2) % 8 = 0.
				if (stepIndex < (this.emulationMovingPositionEnd + (total - startPosition)) % total) {
					endPosition = (int)((startPosition + stepIndex) % total);
				}
			}

			this.emulationMovingPositionStart = endPosition;

			// Emulated moves only go forward and wrap: from 5 to 2 takes (8 - 5 + 2) % 8 = 5
			// steps. A target equal to the current position gives 0 steps, so the end time equals
			// the start time.
			var steps = (this.TotalPositionCount - endPosition + position_index) % this.TotalPositionCount;

			this.emulationMovingPositionEnd = position_index;

			this.emulationMovingTimeStart = DateTime.Now;

			var timeSpan = TimeSpan.FromTicks(this.emulationStepMovingTime.Ticks * steps);
			this.emulationMovingTimeEnd = this.emulationMovingTimeStart + timeSpan;

			this.emulationMovingState = true;
		}
		private OptoSwitchStatus Emulation_GetStatus() {
			this.Emulation_RecalculateState();

			OptoSwitchStatus status = new OptoSwitchStatus();

			if (this.emulationMovingState) {
				// Mid-move, emulation reports the target rather than the current position, and
				// always reports Clockwise because emulated moves only go forward.
				status.Position = this.emulationMovingPositionEnd;
				status.MovingState = MovingState.Clockwise;
			} else {
				status.Position = this.emulationMovingPositionEnd;
				status.MovingState = MovingState.Stopped;
			}

			return status;
		}

		public void SetPositionIndex(int position_index) {
			if (position_index >= 0 && position_index <= MaxMovePositionIndex) {
				if (this.emulationMode) {
					this.Emulation_SetPosition(position_index);
					return;
				}

				byte[]  data = new byte[100];
				data[0] = (byte)'3';
				data[1] = (byte)0x00;
				data[2] = (byte)0x00;
				data[3] = (byte)0x00;
				// Fits in one byte because the index is at most MaxMovePositionIndex.
				data[4] = (byte)position_index;
				data[5] = (byte)0x00;

				ReadWriteCommand(data, 0);
			}
			else {
				throw new ArgumentOutOfRangeException("position_index");
			}
		}
		public void SetSensorPosition(int sensor_position) {
			if (sensor_position >= 0 && sensor_position < MaxMoveSensorPosition) {
				if (this.emulationMode) {
					return;
				}

				byte[]  data = new byte[100];
				data[0] = (byte)'2';
				data[1] = (byte)0x00;
				data[2] = (byte)0x00;
				data[3] = (byte)0x00;
				// Sent low byte first in bytes 4 and 5.
				data[4] = (byte)(sensor_position >> 0 & 0xFF);
				data[5] = (byte)(sensor_position >> 8 & 0xFF);

				ReadWriteCommand(data, 0);
			}
			else {
				throw new ArgumentOutOfRangeException("position");
			}
		}

		public void MoveCounterClockwise(int steps) {
			if (steps >= 0 && steps < MaxMoveSteps) {
				if (this.emulationMode) {
					return;
				}

				byte[]  data = new byte[100];
				data[0] = (byte)'1';
				data[1] = (byte)0x00;
				data[2] = (byte)0x00;
				data[3] = (byte)0x00;
				// Bytes 4 and 10 set to 1 mark counter-clockwise; MoveClockwise sends 0 in both.
				data[4] = (byte)0x01;
				data[5] = (byte)0x00;
				// Step count goes low byte first into bytes 6 and 7.
				data[6] = (byte)(steps >> 0 & 0xFF);
				data[7] = (byte)(steps >> 8 & 0xFF);
				data[9] = (byte)0x00;
				data[10] = (byte)0x01;

				ReadWriteCommand(data, 0);
			}
			else {
				throw new ArgumentOutOfRangeException("steps");
			}

		}
		public void MoveClockwise(int steps) {
			if (steps >= 0 && steps < MaxMoveSteps) {
				if (this.emulationMode) {
					return;
				}

				byte[]  data = new byte[100];
				data[0] = (byte)'1';
				data[1] = (byte)0x00;
				data[2] = (byte)0x00;
				data[3] = (byte)0x00;
				data[4] = (byte)0x00;
				data[5] = (byte)0x00;
				data[6] = (byte)(steps >> 0 & 0xFF);
				data[7] = (byte)(steps >> 8 & 0xFF);
				data[9] = (byte)0x00;
				data[10] = (byte)0x00;

				ReadWriteCommand(data, 0);
			}
			else {
				throw new ArgumentOutOfRangeException("steps");
			}

		}
		public void StopMovement() {
			if (this.emulationMode) {
				return;
			}

			byte[]  data = new byte[100];
			// Reuses the '1' movement command with zero steps and clockwise flags.
			data[0] = (byte)'1';
			data[1] = (byte)0x00;
			data[2] = (byte)0x00;
			data[3] = (byte)0x00;
			data[4] = (byte)0x00;
			data[5] = (byte)0x00;
			data[6] = (byte)0x00;
			data[7] = (byte)0x00;
			data[9] = (byte)0x00;
			data[10] = (byte)0x00;

			ReadWriteCommand(data, 0);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				// DtorCore runs only on the explicit Dispose path.
				this.DtorCore();
			}
		}
			
		public void Dispose()
		{
			this.Dispose(true);
			// Suppresses finalization because cleanup has already run.
			GC.SuppressFinalize(this);
		}


	}
}
