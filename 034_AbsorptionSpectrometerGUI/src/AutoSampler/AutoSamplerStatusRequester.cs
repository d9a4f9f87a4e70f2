/*
 * Polls the autosampler status on a background task about every 200 ms and hands each result to a
 * callback on that task's thread. Start launches the loop, FinishAskAndGo requests cancellation,
 * and FinishAskAndWait also blocks until the loop ends. The loop reacts within about a millisecond
 * because it sleeps in 1 ms slices and checks the token between them. The outcome of the finished
 * task is recorded in wasCancelled and cancelledByException, either by FinishAskAndWait or when
 * IsWorking finds the task no longer running.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using System.Windows.Forms;
using HardwareDevices;

namespace AutoSampler
{
    public class AutoSamplerStatusRequester
    {
        public AutoSamplerStatusRequester(HardwareDevices.AbsorptionDevice absorption_device)
        {
            absorptionDevice = absorption_device;
        }

        private HardwareDevices.AbsorptionDevice absorptionDevice;

        private readonly TimeSpan SLEEPING_TIME = TimeSpan.FromMilliseconds(1.0);
        private readonly TimeSpan PERIODIC_REQUESTS_TIME = TimeSpan.FromMilliseconds(200.0);

        /// <summary>
        /// Reading this property has side effects: once the task is done, it copies the cancel
        /// state and any fault into the public fields.
        /// </summary>
        public bool IsWorking
        {
            get
            {
                if (workTask == null)
                    return false;

                bool running = workTask.Status == TaskStatus.Running ||
                    workTask.Status == TaskStatus.WaitingForActivation ||
                    workTask.Status == TaskStatus.WaitingForChildrenToComplete ||
                    workTask.Status == TaskStatus.WaitingToRun;

                if (!running)
                {
                    this.wasCancelled = workTask.IsCanceled;

                    if (!workTask.IsCanceled && workTask.IsFaulted)
                    {
                        this.cancelledByException = workTask.Exception;
                    }
                }

                return running;
            }
        }

        public bool wasCancelled = false;
        public Exception cancelledByException = null;

        /// <summary>
        /// Returns false without creating a task while the previous one still runs. Otherwise it
        /// resets the outcome fields and builds a fresh token source, so each run is cancelled on
        /// its own.
        /// </summary>
        public bool Start()
        {
            if (this.IsWorking)
                return false;

            wasCancelled = false;
            cancelledByException = null;

            cancellationTokenSource = new CancellationTokenSource();
            cancellationToken = cancellationTokenSource.Token;

            workTask = new Task(() =>
                {
                    DoWork();
                }, cancellationToken);

            workTask.Start();

            return true;
        }

        public void FinishAskAndGo()
        {
            if (workTask == null)
                return;

            if (!cancellationTokenSource.IsCancellationRequested)
            {
                cancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Returns false only on timeout. A cancelled loop shows up as an AggregateException
        /// wrapping a TaskCanceledException, which counts as a normal stop. Any other failure, such
        /// as an exception thrown by the callback, is stored in cancelledByException and still
        /// returns true.
        /// </summary>
        public bool FinishAskAndWait(int timeout_milliseconds)
        {
            if (workTask == null)
                return true; // nothing to do with it, since task doesnt exist

            FinishAskAndGo();

            try
            {
                return workTask.Wait(TimeSpan.FromMilliseconds(timeout_milliseconds));
            }
            catch (OperationCanceledException)
            {
                this.wasCancelled = true;
                this.cancelledByException = null;
                return true;
            }
            catch (AggregateException ae) when (ae.InnerException is OperationCanceledException)
            {
                this.wasCancelled = true;
                this.cancelledByException = null;
                return true;
            }
            catch (Exception ex)
            {
                this.wasCancelled = false;
                this.cancelledByException = ex;
                return true;
            }
        }

        public AutoSamplerStatus GetStatus()
        {
            if (this.absorptionDevice == null)
                return new AutoSamplerStatus();

            return GetStatus(this.absorptionDevice);
        }

        /// <summary>
        /// Returns null if the device call throws, so the callback must handle a null status; the
        /// instance overload instead returns an idle default when no device is set.
        /// </summary>
        public static AutoSamplerStatus GetStatus(HardwareDevices.AbsorptionDevice device)
        {
            try
            {
                return new AutoSamplerStatus(device.AutoSampler_GetStatus());
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool FinishAskAndWait()
        {
            // -1 ms is treated by Task.Wait as an infinite wait.
            return FinishAskAndWait(-1);
        }

        private void DoWork()
        {
            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();

                AutoSamplerStatus status = this.GetStatus();

                // A second check after the device read, which may be slow, keeps a status from
                // being delivered once cancellation has been requested.
                cancellationToken.ThrowIfCancellationRequested();

                if (onStatusReadOnSecondThreadDelegate != null)
                {
                    onStatusReadOnSecondThreadDelegate(status);
                }

                DateTime timeNow = DateTime.Now;
                while (DateTime.Now < timeNow + PERIODIC_REQUESTS_TIME)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    System.Threading.Thread.Sleep(SLEEPING_TIME);
                }
            }
        }

        public delegate void OnStatusReadOnSecondThreadDelegate(AutoSamplerStatus status);
        public OnStatusReadOnSecondThreadDelegate onStatusReadOnSecondThreadDelegate;

        private CancellationTokenSource cancellationTokenSource;
        private CancellationToken cancellationToken;

        private Task workTask;
    }
}
