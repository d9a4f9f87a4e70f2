/*
 * Decodes the controller's 16-bit status register into flags, using StatusBit as bit positions.
 * Each flag reads false when no register value is present, and IsValid tells that case apart from
 * a real all-clear value. The device builds one per status read and uses IsValid, IsNotMoving,
 * IsCalibrated and IsStall to decide whether the next queued command may be sent. DevicePosition
 * holds the X/Y register values read with it.
 */
namespace AutoSampler2D
{
    public class AutoSampler2DStatus
    {
        public DevicePosition Position { get; private set; }
        /// <summary>
        /// Null when the status read failed, which makes every flag below false.
        /// </summary>
        public short? RawStatusRegister = null;
        
        public AutoSampler2DStatus() { }
        public AutoSampler2DStatus (short? raw_status_register, DevicePosition position)
        {
            RawStatusRegister = raw_status_register;
            Position = position;
        }
        public bool IsValid { get { return RawStatusRegister.HasValue; } }
        /// <summary>
        /// Moving means exactly one of the two dropper bits is set. For example 0x0300 (both set)
        /// is not moving, and 0x0200 (only DropperIsNotUp) is moving.
        /// </summary>
        public bool IsDropperMoving
        {
            get
            {
                if (!RawStatusRegister.HasValue)
                    return false;

                var bit1 = GetBit (RawStatusRegister.Value, StatusBit.DropperIsDown);
                var bit2 = GetBit (RawStatusRegister.Value, StatusBit.DropperIsNotUp);

                if (!bit1 && !bit2)
                {
                    return false;
                }
                else
                {
                    if (bit1 && bit2)
                        return false;
                }

                return true;
            }
        }
        public bool IsDropperInPositionUp
        {
            get
            {
                if (!RawStatusRegister.HasValue)
                    return false;

                var bit1 = GetBit (RawStatusRegister.Value, StatusBit.DropperIsDown);
                var bit2 = GetBit (RawStatusRegister.Value, StatusBit.DropperIsNotUp);

                // Up only when both dropper bits are clear.
                return (!bit1 && !bit2);
            }
        }
        public bool IsDropperInPositionDown
        {
            get
            {
                if (!RawStatusRegister.HasValue)
                    return false;

                // Depends on one bit only, so 0x0100 reports both down and moving.
                var bit1 = GetBit (RawStatusRegister.Value, StatusBit.DropperIsDown);

                return bit1;
            }
        }
        public bool IsManipulatorMoving
        {
            get
            {
                if (!RawStatusRegister.HasValue)
                    return false;

                var bit1 = GetBit (RawStatusRegister.Value, StatusBit.MovingX);
                var bit2 = GetBit (RawStatusRegister.Value, StatusBit.MovingY);
                var bit3 = GetBit (RawStatusRegister.Value, StatusBit.MovingZ);

                // Any of the three axis motion bits counts.
                return (bit1 || bit2 || bit3);
            }
        }
        public bool IsCalibrated
        {
            get
            {
                if (!RawStatusRegister.HasValue)
                    return false;

                var bit1 = !GetBit (RawStatusRegister.Value, StatusBit.NotCalibratedX);
                var bit2 = !GetBit (RawStatusRegister.Value, StatusBit.NotCalibratedY);

                // Both NotCalibrated bits must be clear.
                return (bit1 && bit2);
            }
        }
        public bool IsStall
        {
            get
            {
                if (!RawStatusRegister.HasValue)
                    return false;

                var bit1 = GetBit (RawStatusRegister.Value, StatusBit.StallX);
                var bit2 = GetBit (RawStatusRegister.Value, StatusBit.StallY);

                // A stall on either axis counts.
                return (bit1 || bit2);
            }
        }
        public bool IsNotMoving
        {
            get
            {
                // An invalid status is never treated as idle, so commands wait until a read
                // succeeds.
                if (!IsValid)
                    return false;
                
                if (IsDropperMoving || IsManipulatorMoving)
                    return false;
                    
                return true;
            }
        }
        
        public static bool GetBit (short status, StatusBit bit)
        {
            // Shifts 1 to the bit position, for example StallY (5) gives mask 0x20, so a status of
            // 0x0030 reads true.
            return (status & (1 << (int)bit)) != 0;
        }
        
        public AutoSampler2DStatus Clone()
        {
            var clone = (AutoSampler2DStatus)this.MemberwiseClone ();
            
            // MemberwiseClone already copies the nullable register value; the position is copied
            // separately so the clone shares no DevicePosition.
            clone.Position = this.Position?.Clone();
            
            return clone;
        }
        
        /// <summary>
        /// Bit positions 0 to 13 of the status register; bits 14 and 15 have no name here.
        /// </summary>
        public enum StatusBit
        {
            NotInPositionX = 0,
            NotInPositionY = 1,
            NotCalibratedX = 2,
            NotCalibratedY = 3,
            StallX = 4,
            StallY = 5,
            AtBeginX = 6,
            AtBeginY = 7,
            DropperIsDown = 8,
            DropperIsNotUp = 9,
            PumpStop = 10,
            MovingX = 11,
            MovingY = 12,
            MovingZ = 13
        }
    }

    public class DevicePosition
    {
        public int X { get; set; }
        public int Y { get; set; }
        public DevicePosition (int x, int y)
        {
            X = x;
            Y = y;
        }
        internal DevicePosition Clone()
        {
            return this.MemberwiseClone () as DevicePosition;
        }
    }
}
