/*
 * Simulates the sampler's register interface in memory. Callers write and read numbered 16-bit
 * registers, and writes to the command registers change the simulated pump, dropper and axis
 * position. Each write first compiles a status word from the current state, so the interlocks
 * judge the state as it was before that write. Reads refresh the current-position and status
 * registers from that state before returning values. ResetState runs in the constructor and on
 * every IsActive assignment, and it returns the device to a stopped, dropper-up state at the
 * origin with all registers zero.
 */
using System;

namespace AutoSampler2D
{
    class Emulator
    {
        /// <summary>
        /// Every register address is checked against this count, so valid addresses run from 0 to
        /// 254, and every Registers value lies in that range.
        /// </summary>
        public static readonly int RegistersCount = 255;


        //Device state
        private bool isActive = false;
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            // Any assignment, even of the current value, wipes the simulated state and registers
            // before the flag is stored.
            set
            {
                ResetState();
                isActive = value;
            }
        }

        public bool State_Connected;
        public bool State_IsMoving;

        public DevicePosition State_DevicePosition = new DevicePosition(0, 0);

        public DropperPlace State_DropperPlace;
        public PumpDirection State_PumpDirection;

        /// <summary>
        /// Raw register values. Commands are kept here exactly as written, and the position and
        /// status entries are rewritten on each read.
        /// </summary>
        public short[] State_Registers = new short[RegistersCount];


        //Emulator logic, references and properties
        public Emulator()
        {
            ResetState();
        }

        private void ResetState()
        {
            State_Connected = false;
            State_IsMoving = false;

            State_DevicePosition.X = 0;
            State_DevicePosition.Y = 0;

            State_DropperPlace = DropperPlace.Up;
            State_PumpDirection = PumpDirection.Stop;

            for (int i = 0; i < State_Registers.Length; i++)
            {
                State_Registers[i] = 0;
            }
        }

        //Virtual hardware emulation
        
        public int[] ReadHoldingRegisters(int starting_address, int registers_count)
        {
            // Example: a start of 16 with a count of 4 copies registers 16 to 19, which covers
            // Status and both current-position registers. A count of 0, or a range that runs past
            // 254, throws.
            if (starting_address < 0 || starting_address >= State_Registers.Length)
            {
                throw new ArgumentOutOfRangeException("starting_address", "Invalid register value");
            }
            if (registers_count <= 0 || starting_address + registers_count > State_Registers.Length)
            {
                throw new ArgumentOutOfRangeException("registers_count", "Invalid register value");
            }

            RecalculateState();

            int[] ret_vals = new int[registers_count];
            // Array.Copy widens each short to int with sign extension, so a register written with
            // 65535 reads back as -1.
            Array.Copy(State_Registers, starting_address, ret_vals, 0, registers_count);
            return ret_vals;
        }

        /// <summary>
        /// Refreshes position and status first, as ReadHoldingRegisters does, then returns one
        /// value sign-extended to int.
        /// </summary>
        public int ReadRegisterRaw(int register)
        {
            if (register < 0 || register >= State_Registers.Length)
            {
                throw new ArgumentOutOfRangeException("register", "Invalid register value");
            }

            RecalculateState();

            return State_Registers[register];
        }

        public void WriteRegisterRaw(int register, int val)
        {
            if (register < 0 || register >= State_Registers.Length)
            {
                throw new ArgumentOutOfRangeException("register", "Invalid register value");
            }

            // The status is captured before the store, so the dropper and axis checks below use
            // the state from before this write.
            short current_status = CompileRawStatus();

            // The value is stored even when the command below is refused. The mask keeps the low
            // 16 bits, so 65535 becomes -1 in an unchecked context.
            State_Registers[register] = (short)(val & 0xFFFF);

            if (register == (int)Registers.PumpCommand)
            {
                // Any value is cast to PumpDirection without a range check.
                State_PumpDirection = (PumpDirection)val;
            }
            else if (register == (int)Registers.DropperCommand)
            {
                // A value of 1 equals DropperPlace.Down. Lowering is silently refused unless both
                // not-in-position bits are clear in the earlier status.
                if (val == 1)
                {
                    bool not_in_position_x = AutoSampler2DStatus.GetBit(current_status, AutoSampler2DStatus.StatusBit.NotInPositionX);
                    bool not_in_position_y = AutoSampler2DStatus.GetBit(current_status, AutoSampler2DStatus.StatusBit.NotInPositionY);
                    if ((not_in_position_x == false) && (not_in_position_y == false))
                    {
                        State_DropperPlace = DropperPlace.Down;
                    }
                }
                else
                {
                    // Any other value is cast straight to DropperPlace, so writing 2 raises the
                    // dropper without any check.
                    State_DropperPlace = (DropperPlace)val;
                }
            }
            else if (register == (int)Registers.CommandX || register == (int)Registers.CommandY)
            {
                // Stop is honoured whatever the dropper's state.
                if (val == (int)PositionCommand.Stop)
                {
                    State_IsMoving = false;
                }
                else
                {
                    bool dropper_is_down = AutoSampler2DStatus.GetBit(current_status, AutoSampler2DStatus.StatusBit.DropperIsDown);
                    bool dropper_is_not_up = AutoSampler2DStatus.GetBit(current_status, AutoSampler2DStatus.StatusBit.DropperIsNotUp);
                    // Axis commands act only while neither dropper bit is set, that is, with the
                    // dropper up.
                    if ((dropper_is_down == false) && (dropper_is_not_up == false))
                    {
                        switch ((PositionCommand)val)
                        {
                            case PositionCommand.SetPosition:
                                {
                                    if (register == (int)Registers.CommandX)
                                    {
                                        // The target must already be in SetPositionX. For example,
                                        // writing 120 there and then 3 to CommandX makes the next
                                        // CurrentPostionX read return 120.
                                        State_DevicePosition.X = State_Registers[(int)Registers.SetPositionX];
                                    }
                                    else if (register == (int)Registers.CommandY)
                                    {
                                        State_DevicePosition.Y = State_Registers[(int)Registers.SetPositionY];
                                    }
                                }
                                break;
                            // Forward, Back and Calibrate change nothing in this emulation.
                            case PositionCommand.Forward:
                                break;
                            case PositionCommand.Back:
                                break;
                            case PositionCommand.Stop:
                                break;
                            case PositionCommand.Calibrate:
                                break;
                            default:
                                {
                                    // Nothing
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only three status bits are derived. A lowered dropper sets both DropperIsDown and
        /// DropperIsNotUp, and every other bit stays 0.
        /// </summary>
        private short CompileRawStatus()
        {
            short ret_val = 0;
            ret_val |= PrepareBit(AutoSampler2DStatus.StatusBit.PumpStop, ((State_PumpDirection == PumpDirection.Stop) ? 1 : 0));
            ret_val |= PrepareBit(AutoSampler2DStatus.StatusBit.DropperIsDown, ((State_DropperPlace == DropperPlace.Down) ? 1 : 0));
            ret_val |= PrepareBit(AutoSampler2DStatus.StatusBit.DropperIsNotUp, ((State_DropperPlace == DropperPlace.Down) ? 1 : 0));
            return ret_val;
        }

        private short PrepareBit(AutoSampler2DStatus.StatusBit status_bit, int val)
        {
            if (val < 0 || val > 1)
            {
                throw new ArgumentOutOfRangeException("val");
            }

            // Shifts 0 or 1 to the bit's index; for index 3, a 1 gives 8.
            return (short)((ushort)val << (ushort)status_bit);
        }

        private void RecalculateState()
        {
            short current_status = CompileRawStatus();

            // Position values are narrowed to short when they are stored in the registers.
            State_Registers[(int)Registers.CurrentPostionX] = (short)State_DevicePosition.X;
            State_Registers[(int)Registers.CurrentPostionY] = (short)State_DevicePosition.Y;
            State_Registers[(int)Registers.Status] = current_status;
        }
    }
}
