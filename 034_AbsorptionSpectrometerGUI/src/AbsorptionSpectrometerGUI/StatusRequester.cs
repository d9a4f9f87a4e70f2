using System;
using System.Threading;
using System.Threading.Tasks;
using HardwareDevices;

namespace AbsorptionSpectrometerGUI
{
    /// <summary>
    /// Поток, который периодически читает состояние и выходы (OUT) абсорбционного прибора
    /// и, пока идёт программа, собирает журнал температуры прибора
    /// </summary>
    public class StatusRequester
    {
        private readonly TimeSpan PERIODIC_REQUESTS_TIME = TimeSpan.FromMilliseconds(200);

        private AbsorptionDevice absorptionDevice;
        private CancellationTokenSource cancellationTokenSource;
        private readonly object deviceLock = new object();
        private AbsorptionDeviceLogPointList collectedLog = new AbsorptionDeviceLogPointList();
        private bool isLogCollecting;

        /// <summary>
        /// Состояние прочитано: null - прибор не ответил
        /// </summary>
        public delegate void OnStatusReadOnSecondThreadDelegate(AbsorptionDeviceStatus status, byte? outs);
        /// <summary>
        /// Будет вызван из второго потока
        /// </summary>
        public OnStatusReadOnSecondThreadDelegate onStatusReadOnSecondThreadDelegate;

        public StatusRequester(AbsorptionDevice absorption_device)
        {
            this.absorptionDevice = absorption_device;
        }

        /// <summary>
        /// Запустить опрос
        /// </summary>
        public bool Start()
        {
            if (this.cancellationTokenSource != null && !this.cancellationTokenSource.IsCancellationRequested)
                return false;
            this.cancellationTokenSource = new CancellationTokenSource();
            CancellationToken token = this.cancellationTokenSource.Token;
            Task.Factory.StartNew(() => this.DoWork(token), token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            return true;
        }

        /// <summary>
        /// Отправить сигнал на окончание опроса и не ждать его
        /// </summary>
        public void FinishAskAndGo()
        {
            if (this.cancellationTokenSource != null)
                this.cancellationTokenSource.Cancel();
        }

        /// <summary>Стереть журнал температуры в приборе и собранный</summary>
        public void ClearDeviceTemperatureLog()
        {
            lock (this.deviceLock)
            {
                this.absorptionDevice.ClearTemperatureLog();
                this.collectedLog = new AbsorptionDeviceLogPointList();
            }
        }

        public void StartTemperatureLogCollecting()
        {
            lock (this.deviceLock)
            {
                this.collectedLog = new AbsorptionDeviceLogPointList();
                this.isLogCollecting = true;
            }
        }

        public void StopTemperatureLogCollecting()
        {
            this.isLogCollecting = false;
        }

        /// <summary>Дочитать из прибора то, что ещё не собрано</summary>
        public void RequestRestTemperatureLog()
        {
            lock (this.deviceLock)
            {
                this.collectedLog.AddRange(this.absorptionDevice.GetTemperatureLog());
            }
        }

        public AbsorptionDeviceLogPointList GetCollectedTemperatureLog()
        {
            lock (this.deviceLock)
            {
                return this.collectedLog.Clone();
            }
        }

        private void DoWork(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                AbsorptionDeviceStatus status = null;
                byte? outs = null;
                try
                {
                    lock (this.deviceLock)
                    {
                        status = this.absorptionDevice.GetStatus();
                        outs = this.absorptionDevice.GetOuts();
                        if (this.isLogCollecting)
                            this.collectedLog.AddRange(this.absorptionDevice.GetTemperatureLog());
                    }
                }
                catch (Exception)
                {
                }
                if (token.IsCancellationRequested)
                    return;
                if (this.onStatusReadOnSecondThreadDelegate != null)
                    this.onStatusReadOnSecondThreadDelegate(status, outs);
                token.WaitHandle.WaitOne(PERIODIC_REQUESTS_TIME);
            }
        }
    }
}
