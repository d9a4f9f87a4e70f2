using System;
using System.Collections.Generic;
using HardwareDevices;

namespace AutoSampler
{
    /// <summary>
    /// Очередь команд автодозатора: команды отправляются по одной, когда автодозатор готов принять следующую
    /// </summary>
    public class AutoSamplerDevice
    {
        private enum CommandCode
        {
            MoveUp,
            MoveDown,
            SetPosition,
            TakeProbe,
            GiveProbe,
            Sleep,
            PauseExecution
        }

        private struct Command
        {
            public CommandCode Code;
            public ushort Argument;
        }

        private AbsorptionDevice absorptionDevice;
        private Queue<Command> queue = new Queue<Command>();
        private DateTime sleepUntil = DateTime.MinValue;

        /// <summary>
        /// Исполнение остановлено до действия пользователя (см. AutoSamplerPauseMessage)
        /// </summary>
        public bool IsPaused { get; private set; }
        public ushort PauseID { get; private set; }

        public bool IsCommandQueueEmpty
        {
            get { return this.queue.Count == 0; }
        }

        public AutoSamplerDevice(AbsorptionDevice absorption_device)
        {
            this.absorptionDevice = absorption_device;
        }

        public void ResetQueue()
        {
            this.queue.Clear();
            this.sleepUntil = DateTime.MinValue;
            this.IsPaused = false;
        }

        public void UnPause()
        {
            this.IsPaused = false;
        }

        public void AddCommand_MoveUp() { this.Add(CommandCode.MoveUp, 0); }
        public void AddCommand_MoveDown() { this.Add(CommandCode.MoveDown, 0); }
        public void AddCommand_SetPosition(byte position) { this.Add(CommandCode.SetPosition, position); }
        public void AddCommand_TakeProbe(ushort amount_steps) { this.Add(CommandCode.TakeProbe, amount_steps); }
        public void AddCommand_GiveProbe(ushort amount_steps) { this.Add(CommandCode.GiveProbe, amount_steps); }
        public void AddCommand_Sleep(ushort time_in_ms) { this.Add(CommandCode.Sleep, time_in_ms); }
        public void AddCommand_PauseExecution(ushort pause_id) { this.Add(CommandCode.PauseExecution, pause_id); }

        private void Add(CommandCode code, ushort argument)
        {
            this.queue.Enqueue(new Command { Code = code, Argument = argument });
        }

        /// <summary>
        /// Отправляет следующую команду, если автодозатор готов; false - автодозатор не ответил или команда не выполнена
        /// </summary>
        public bool ProcessCommands()
        {
            if (this.IsPaused || this.IsCommandQueueEmpty || DateTime.Now < this.sleepUntil)
                return true;

            AutoSamplerStatus status = AutoSamplerStatusRequester.GetStatus(this.absorptionDevice);
            if (status == null)
                return false;
            if (!status.IsReadyForCommand())
                return true;

            Command command = this.queue.Dequeue();
            try
            {
                switch (command.Code)
                {
                    case CommandCode.MoveUp: this.absorptionDevice.AutoSampler_MoveUp(); break;
                    case CommandCode.MoveDown: this.absorptionDevice.AutoSampler_MoveDown(); break;
                    case CommandCode.SetPosition: this.absorptionDevice.AutoSampler_SetPosition((byte)command.Argument); break;
                    case CommandCode.TakeProbe: this.absorptionDevice.AutoSampler_TakeProbe(command.Argument); break;
                    case CommandCode.GiveProbe: this.absorptionDevice.AutoSampler_GiveProbe(command.Argument); break;
                    case CommandCode.Sleep:
                        this.absorptionDevice.AutoSampler_Sleep(command.Argument);
                        this.sleepUntil = DateTime.Now.AddMilliseconds(command.Argument);
                        break;
                    case CommandCode.PauseExecution:
                        this.absorptionDevice.AutoSampler_PauseExecution(command.Argument);
                        this.PauseID = command.Argument;
                        this.IsPaused = true;
                        break;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
