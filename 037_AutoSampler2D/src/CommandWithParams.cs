/*
 * A queue entry: one Command, two integer parameters and a calibration-sequence flag, all set only
 * through the constructors. The parameters have no fixed meaning of their own; the named getters
 * are aliases chosen by the command. SetPosition and SetDistance read both as X and Y, while Sleep
 * (ms), PauseExecution and SetPump read only the first.
 */
namespace AutoSampler2D
{
    public class CommandWithParams
    {
        private Command command;
        private int parameter1;
        private int parameter2;
        private bool calibrationSequence;
        
        public CommandWithParams() { }
        public CommandWithParams(Command _command) { command = _command; }
        public CommandWithParams(Command _command, int _parameter1) { command = _command; parameter1 = _parameter1; parameter2 = 0; }
        public CommandWithParams(Command _command, int _parameter1, int _parameter2) { command = _command; parameter1 = _parameter1; parameter2 = _parameter2; }
        /// <summary>
        /// The flag lets the device send the command while the controller is uncalibrated or
        /// stalled; other constructors leave it false.
        /// </summary>
        public CommandWithParams(bool calibration_sequence, Command _command) { command = _command; calibrationSequence = calibration_sequence; }
        public CommandWithParams(bool calibration_sequence, Command _command, int _parameter1) { command = _command; parameter1 = _parameter1; parameter2 = 0; calibrationSequence = calibration_sequence; }
        public CommandWithParams(bool calibration_sequence, Command _command, int _parameter1, int _parameter2) { command = _command; parameter1 = _parameter1; parameter2 = _parameter2; calibrationSequence = calibration_sequence; }
        
        public Command Command { get { return command; } }
        /// <summary>
        /// Parameter, SleepTime, PauseID and PumpDirection all return the same first value.
        /// </summary>
        public int Parameter { get { return parameter1; } }
        public int PositionX { get { return parameter1; } }
        public int PositionY { get { return parameter2; } }
        public int DistanceX { get { return parameter1; } }
        public int DistanceY { get { return parameter2; } }
        public int SleepTime { get { return parameter1; } }
        public int PauseID { get { return parameter1; } }
        public int PumpDirection { get { return parameter1; } }
        public bool IsCalibrationSequence { get { return calibrationSequence; } }
    }
}
