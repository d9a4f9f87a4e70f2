/*
 * Drives a two-axis sampler controller through holding registers over Modbus TCP, or through an
 * in-process emulator when EmulatorMode is on, by queueing commands and writing them to the
 * controller one at a time. StartRequester starts a background loop that reads the status register
 * and the X/Y position through GetStatusCallback. Each result goes first to StatusRead and then to
 * ProcessCommands, both on that background thread. ProcessCommands sends only the head of the
 * queue, and only when the fresh status shows a valid, idle, calibrated device (or the command is
 * marked as calibration sequence); it removes the head on a later tick at least 200 ms after
 * sending. Sleep and PauseExecution write nothing: they hold back later commands through the sleep
 * and pause fields. A send that throws pauses the queue and raises PauseByException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Stuff;
using EasyModbus;

namespace AutoSampler2D
{
    /// <summary>
    /// Описывает низкоуровневый интерфейс с устройством. Разбор и выполнение команд не входит в данный класс
    /// </summary>
    public class AutoSampler2DDevice : Component
    {
        /// <summary>
        /// Minimum gap between sending the head command and removing it; ProcessCommands returns
        /// early on every status tick that falls inside this gap.
        /// </summary>
        private static readonly TimeSpan CommandSentDelay = TimeSpan.FromMilliseconds (200);

        /// <summary>
        /// Raised on the requester thread for every read, including a null status when disconnected
        /// and an invalid one when the read failed.
        /// </summary>
        public event StatusReadHander StatusRead;
        /// <summary>
        /// Always created, even in emulator mode; the register methods below pick emulator or
        /// client per call.
        /// </summary>
        private ModbusClientWrapper modbusClient = new ModbusClientWrapper ();
        private StatusRequesterHelper statusRequesterHelper = new StatusRequesterHelper ();
        bool isRequestingDeviceStatus = false;
        /// <summary>
        /// Set by a PauseExecution command or by a send that threw; while set, IsReadyForCommand
        /// refuses every command until UnPause or ResetQueue clears it.
        /// </summary>
        bool isQueuePaused = false;
        /// <summary>
        /// PauseID of the last PauseExecution command run; ResetQueue and UnPause leave it
        /// unchanged.
        /// </summary>
        int pauseCommandID = 0;
        /// <summary>
        /// Start and length of the running Sleep command; IsReadyForCommand compares DateTime.Now
        /// against them and resets them once the time is up.
        /// </summary>
        private DateTime sleepCommandTimeStart = DateTime.MinValue;
        private TimeSpan sleepCommandTimeLength = TimeSpan.Zero;
        bool isExecutingSleepCommand = false;
        /// <summary>
        /// Pending commands with the head at index 0; the list also serves as the lock for queue
        /// changes and for the sent/remove bookkeeping in ProcessCommands and ResetQueue.
        /// </summary>
        private List<CommandWithParams> commandsQueue = new List<CommandWithParams> ();
        /// <summary>
        /// MinValue until the first send and never reset afterwards, so even after ResetQueue a new
        /// command waits out the 200 ms from the previous send.
        /// </summary>
        private DateTime commandSentTime = DateTime.MinValue;
        /// <summary>
        /// True while the head has been sent but not yet removed; a failed send resets it so the
        /// same command stays at the head.
        /// </summary>
        bool commandWasSent = false;
        /// <summary>
        /// Raised on the requester thread when ProcessCommands throws, after isQueuePaused has
        /// already been set.
        /// </summary>
        public event PausedByExceptionHandler PauseByException;
        
        public string IPAddress { get; set; } = "10.116.220.111";
        public int IPPort { get; set; } = 502;
        public bool IsRequestingDeviceStatus { get { return isRequestingDeviceStatus; } }
        public bool IsQueuePaused { get { return isQueuePaused; } }
        public int PauseCommandID { get { return pauseCommandID; } }
        /// <summary>
        /// Every connection and register method checks emulator.IsActive first and routes the call
        /// to it instead of the Modbus client.
        /// </summary>
        private Emulator emulator = new Emulator ();
        public bool EmulatorMode
        {
            get { return emulator.IsActive; }
            set { emulator.IsActive = value; }
        }
        
        public AutoSampler2DDevice()
        {

        }
        
        public bool IsConnected
        {
            get
            {
                // In emulator mode only the emulator's connected flag counts; otherwise the
                // wrapper's check is used, which turns any exception into false.
                if (emulator.IsActive)
                    return emulator.State_Connected;
                
                return (modbusClient != null && modbusClient.IsConnected);
            }
        }
        
        public bool CheckIfAvailable (int timeout)
        {
            if (emulator.IsActive)
                return emulator.State_Connected;
            
            // The timeout reaches the wrapper only in real mode; the emulator answers at once.
            return modbusClient.CheckIfAvailable (timeout);
        }
        
        public void Connect()
        {
            if (emulator.IsActive)
            {
                emulator.State_Connected = true;
                return;
            }
            
            // Uses the current IPAddress and IPPort, so these must be set before calling.
            modbusClient.Connect (this.IPAddress, this.IPPort);
        }
        
        public void Disconnect()
        {
            if (emulator.IsActive)
            {
                emulator.State_Connected = false;
                return;
            }
            
            modbusClient.Disconnect ();
        }
        
        public void StartRequester()
        {
            // Start also refuses to run twice, but this check keeps the existing loop and its
            // callbacks in place.
            if (!statusRequesterHelper.IsWorking)
                statusRequesterHelper.Start (OnStatusReadInSecondThread, GetStatusCallback);
        }
        
        public void StopRequester()
        {
            // Only stops the status loop; the queue and its pause/sleep state are kept, so pending
            // commands continue after the next StartRequester.
            statusRequesterHelper.Stop ();
        }

        /// <summary>
        /// Returns null when disconnected, an invalid status (no raw register) when the status read
        /// throws, and otherwise a valid status. Position is null if either axis read fails; for
        /// example, status read fine but the Y read throws gives a valid status with no position,
        /// so commands can still be sent.
        /// </summary>
        private AutoSampler2DStatus GetStatusCallback()
        {
            try
            {
                if (!IsConnected)
                    return null;

                if (modbusClient == null)
                    return new AutoSampler2DStatus ();

                var status = ReadRegister (Registers.Status);
                
                DevicePosition position = null;
                // Position errors are swallowed here so they do not discard the status register
                // read just above.
                try
                {
                    var x = ReadRegister (Registers.CurrentPostionX);
                    var y = ReadRegister (Registers.CurrentPostionY);
                    position = new DevicePosition (x, y);
                }
                catch
                { }

                return new AutoSampler2DStatus (status, position);
            }
            catch (Exception)
            {
                return new AutoSampler2DStatus ();
            }
        }
        
        private void OnStatusReadInSecondThread (AutoSampler2DStatus status)
        {
            // Listeners receive the status before any command is sent, so the status they see
            // comes from before this tick's write.
            StatusRead?.Invoke (this, new StatusReadEventArgs (status));
            
            try
            {
                ProcessCommands (status);
            }
            catch (Exception e)
            {
                // Exceptions go to the pause handler instead of the requester loop, which would
                // otherwise swallow them.
                OnProcessCommandsExceptionHappened (e);
            }
        }
        
        private void OnProcessCommandsExceptionHappened (Exception exception)
        {
            // Because ProcessCommands resets commandWasSent before rethrowing, the failed command
            // is still at the head and UnPause sends it again from the start.
            isQueuePaused = true;
            PauseByException?.Invoke (this, new ExceptionEventArgs (exception));
        }
        
        
        #region Команды контроллеру
        
        /// <summary>
        /// Добавляет команду в очередь
        /// </summary>
        /// <param name="command"></param>
        public void AddCommand (CommandWithParams command)
        {
            // Callers on any thread may add while the requester thread is processing; both sides
            // take the same lock.
            lock (commandsQueue)
                commandsQueue.Add (command);
        }
        
        public void AddCommand_SetPosition (int x, int y)
        {
            // X is stored as the first parameter and Y as the second, read back as
            // PositionX/PositionY in RunCommand.
            var command = new CommandWithParams (Command.SetPosition, x, y);
            AddCommand (command);
        }
        
        private void AddCommand_MoveToBaseCorner()
        {
            var command = new CommandWithParams (Command.MoveToBaseCorner);
            AddCommand (command);
        }
        
        private void AddCommand_ZeroTare()
        {
            var command = new CommandWithParams (Command.ZeroTare);
            AddCommand (command);
        }
        
        /// <summary>
        /// Последовательность операций калибровки (поочередно): поднятие дроппера, перевод в начальную позицию, обнуление тары
        /// </summary>
        public void AddCommand_CalibrationSequence()
        {
            // The true flag lets each of these three run while the status reports not calibrated
            // or stalled; they still need a valid, idle status and run in the order added.
            var command1 = new CommandWithParams (true, Command.MoveUp);
            AddCommand (command1);
            var command2 = new CommandWithParams (true, Command.MoveToBaseCorner);
            AddCommand (command2);
            var command3 = new CommandWithParams (true, Command.ZeroTare);
            AddCommand (command3);
        }
        
        public void AddCommand_SetDistance (int x, int y)
        {
            var command = new CommandWithParams (Command.SetDistance, x, y);
            AddCommand (command);
        }
        
        public void AddCommand_MoveUp()
        {
            var command = new CommandWithParams (Command.MoveUp);
            AddCommand (command);
        }
        
        public void AddCommand_MoveDown()
        {
            var command = new CommandWithParams (Command.MoveDown);
            AddCommand (command);
        }
        
        public void AddCommand_SetPump (PumpDirection direction)
        {
            // The enum value is stored as an int and later written unchanged to the pump command
            // register.
            var command = new CommandWithParams (Command.SetPump, (int)direction);
            AddCommand (command);
        }
        
        public void AddCommand_Sleep (int time_in_ms)
        {
            // The wait starts when the command is run, not when it is added, and holds back the
            // commands after it, not the Sleep itself.
            var command = new CommandWithParams (Command.Sleep, time_in_ms);
            AddCommand (command);
        }
        
        public void AddCommand_PauseExecution (int pause_id)
        {
            var command = new CommandWithParams (Command.PauseExecution, pause_id);
            AddCommand (command);
        }
        
        private void RunCommand (CommandWithParams command)
        {
            // A null entry is reported as an exception, which ProcessCommands turns into a paused
            // queue.
            if (command == null)
                throw new NullReferenceException ("command");
            
            Command cmd = command.Command;
            
            switch (cmd)
            {
            // None writes nothing but still counts as sent and is removed after the delay.
            case Command.None:
                break;
            case Command.MoveToBaseCorner:
                RunCommand_MoveToBaseCorner ();
                break;
            case Command.ZeroTare:
                RunCommand_ZeroTare ();
                break;
            case Command.SetPosition:
                RunCommand_SetPosition (command.PositionX, command.PositionY);
                break;
            case Command.SetDistance:
                RunCommand_SetDistance (command.DistanceX, command.DistanceY);
                break;
            case Command.MoveUp:
                RunCommand_MoveUp ();
                break;
            case Command.MoveDown:
                RunCommand_MoveDown ();
                break;
            case Command.SetPump:
                RunCommand_SetPump (command.PumpDirection);
                break;
            case Command.PauseExecution:
                // The empty handler writes nothing; the pause takes effect on the next tick, when
                // IsReadyForCommand sees the flag.
                RunCommand_PauseExecution (command.PauseID);
                isQueuePaused = true;
                pauseCommandID = command.PauseID;
                break;
            case Command.Sleep:
                // Example: Sleep 500 run at t=0 is removed at about t=200, and the next command is
                // refused until t=500.
                RunCommand_Sleep (command.SleepTime);
                isExecutingSleepCommand = true;
                sleepCommandTimeStart = DateTime.Now;
                sleepCommandTimeLength = TimeSpan.FromMilliseconds (command.SleepTime);
                break;
            }
        }
        
        /// <summary>
        /// Финальная функция. Запускает команды на выполнение если все требуемы условия выполнены
        /// </summary>
        private void ProcessCommands (AutoSampler2DStatus status)
        {
            // Runs once per status tick on the requester thread; everything below happens under
            // the queue lock, so AddCommand and ResetQueue wait until this pass ends.
            lock (commandsQueue)
            {
            if (IsCommandQueueEmpty)
                return;
            
            // Skipped only before the first send ever, when the time is still MinValue.
            if (commandSentTime != DateTime.MinValue)
            {
                if (DateTime.Now - commandSentTime < CommandSentDelay)
                    return;
            }
            
            // The head is removed only after the delay, whatever the device reports, and the next
            // command then waits for the idle checks in IsReadyForCommand.
            if (commandWasSent)
            {
                commandsQueue.RemoveAt (0);
                commandWasSent = false;
            }
            
            // Checked again because the removal above may have emptied the queue.
            if (IsCommandQueueEmpty)
                return;
            
            var command = commandsQueue[0];
            
            // Readiness is judged on the status read just before this call, not on a new read.
            if (IsReadyForCommand (status, command))
            {
                try
                {
                    // Marked before the writes so a command that does send cannot be sent twice;
                    // the catch undoes this if a write throws.
                    commandWasSent = true;
                    commandSentTime = DateTime.Now;
                    
                    RunCommand (command);
                }
                catch (Exception)
                {
                    commandWasSent = false;
                    // The caller pauses the queue; a command whose X registers were written before
                    // a Y write failed is sent again in full on retry.
                    throw;
                }
            }
            }
        }
        
        /// <summary>
        /// Checks run in order: pause, sleep timer, status present and valid, device idle, then
        /// calibration. The sleep check clears its own state once the time is up, even if a later
        /// check still refuses.
        /// </summary>
        private bool IsReadyForCommand (AutoSampler2DStatus status, CommandWithParams command)
        {
            if (isQueuePaused)
                return false;
            
            if (isExecutingSleepCommand)
            {
                if (DateTime.Now - sleepCommandTimeStart < sleepCommandTimeLength)
                {
                    return false;
                }
                else
                {
                    isExecutingSleepCommand = false;
                    sleepCommandTimeStart = DateTime.MinValue;
                    sleepCommandTimeLength = TimeSpan.Zero;
                }
            }
            
            if (status == null)
                return false;
            
            if (!status.IsValid)
                return false;
            
            if (!status.IsNotMoving)
                return false;
            
            // An uncalibrated or stalled device accepts only commands built with the
            // calibration-sequence flag.
            if (!status.IsCalibrated || status.IsStall)
            {
                if (!command.IsCalibrationSequence)
                    return false;
            }
            
            return true;
        }
        
        #endregion //Команды контроллеру
        
        #region Очередь команд
        
        public bool IsCommandQueueEmpty
        {
            // The lock is re-entrant, so ProcessCommands can use this property while it already
            // holds the lock.
            get { lock (commandsQueue) return commandsQueue.Count == 0; }
        }
        
        /// <summary>
        /// Сбрасывает очередь
        /// </summary>
        public void ResetQueue()
        {
            // Clears the queue, the sent marker, the pause and the sleep state together, so the
            // next tick starts fresh. It does not touch commandSentTime or pauseCommandID.
            lock (commandsQueue)
            {
            commandWasSent = false;

            commandsQueue.Clear ();
            isQueuePaused = false;
            isExecutingSleepCommand = false;
            sleepCommandTimeStart = DateTime.MinValue;
            sleepCommandTimeLength = TimeSpan.Zero;
            }
        }
        
        public void UnPause()
        {
            // Only clears the flag; the next status tick resumes with whatever is at the head of
            // the queue.
            isQueuePaused = false;
        }
        
        #endregion //Очередь команд
        
        #region Исполнения команд контроллером
        
        #region Команды

        private void RunCommand_MoveToBaseCorner ()
        {
            WriteRegister (Registers.SetDistanceX, 0);
            WriteRegister (Registers.CommandX, 2);

            WriteRegister (Registers.SetPositionY, 0);
            WriteRegister (Registers.CommandY, 2);
        }

        private void RunCommand_ZeroTare()
        {
            WriteRegister (Registers.CommandX, 4);
            WriteRegister (Registers.CommandY, 4);
        }

        /// <summary>
        /// Указывает расстояние для движения. Рекомендуется указывать всегда 40mm
        /// </summary>
        /// <param name="x">метры</param>
        /// <param name="y">метры</param>
        private void RunCommand_SetDistance (int x, int y)
        {
            // On each axis the value register is written before its command register, X axis fully
            // before Y.
            WriteRegister (Registers.SetDistanceX, x);
            WriteRegister (Registers.CommandX, 1);

            WriteRegister (Registers.SetDistanceY, y);
            WriteRegister (Registers.CommandY, 1);
        }

        /// <summary>
        /// Указывает положение для движения
        /// </summary>
        /// <param name="x">метры</param>
        /// <param name="y">метры</param>
        private void RunCommand_SetPosition (int x, int y)
        {
            WriteRegister (Registers.SetPositionX, x);
            WriteRegister (Registers.CommandX, 3);

            WriteRegister (Registers.SetPositionY, y);
            WriteRegister (Registers.CommandY, 3);
        }

        private void RunCommand_MoveUp()
        {
            WriteRegister (Registers.DropperCommand, 2);
        }

        private void RunCommand_MoveDown()
        {
            WriteRegister (Registers.DropperCommand, 1);
        }

        private void RunCommand_SetPump (int pump_direction)
        {
            WriteRegister (Registers.PumpCommand, pump_direction);
        }
        private void RunCommand_PauseExecution (int pause_id)
        {
        }

        private void RunCommand_Sleep (int time_in_ms)
        {
        }
        #endregion //Команды

        #region Чтение и запись регистров Modbus
        public short ReadRegister (Registers register)
        {
            // Keeps the low 16 bits and reinterprets them as signed, so a raw 65535 comes back as
            // -1.
            return unchecked ((short)(ReadRegisterRaw ((int)register) & 0xFFFF));
        }
        
        public int ReadRegisterRaw (int register)
        {
            if (emulator.IsActive)
                return emulator.ReadRegisterRaw (register);
            
            return modbusClient.ReadRegisterRaw (register);
        }
        
        public void WriteRegister (Registers register, int val)
        {
            WriteRegisterRaw ((int)register, val);
        }
        
        public void WriteRegisterRaw (int register, int val)
        {
            if (emulator.IsActive)
            {
                emulator.WriteRegisterRaw (register, val);
                return;
            }
            
            modbusClient.WriteRegisterRaw (register, val);
        }
        
        /// <summary>
        /// In emulator mode the connection check and the length check are skipped. In real mode it
        /// throws when not connected or when the count of values returned differs from
        /// registers_count.
        /// </summary>
        public int[] ReadHoldingRegisters (int starting_address, int registers_count)
        {
            if (emulator.IsActive)
                return emulator.ReadHoldingRegisters (starting_address, registers_count);
                
            if (!IsConnected)
                throw new MyExceptionError ("Modbus client is not connected");
                
            int[] registers = modbusClient.ReadHoldingRegisters (starting_address, registers_count);
            
            if (registers == null || registers.LongLength != registers_count)
                throw new MyExceptionError ("Got invalid read registers result");
                
            return registers;
        }
        #endregion //Чтение и запись регистров Modbus
        #endregion //Исполнения команд контроллером
    }
}
