/*
 * Polls the carousel status on a background task about every 200 ms and hands each snapshot to an
 * optional delegate, which runs on that worker thread. Start creates a new cancellation source and
 * task. FinishAskAndGo requests cancellation, and FinishAskAndWait also waits for the task to end.
 * Reading IsWorking after the task ends records whether it was cancelled or faulted.
 */
using System;
using System.Threading.Tasks;

namespace ProbeChangerGUI
{
    using System.Threading;
    using Types;

    using HardwareDevices;

    /// <summary>
    /// Periodically reads the carousel status on a background task.
    /// </summary>
    public class CarouselStatusRequester
    {
        /// <summary>
        /// Sleep step of the wait loop; the cancellation token is checked on every step.
        /// </summary>
        private readonly TimeSpan SLEEPING_TIME = TimeSpan.FromMilliseconds(1);
        private readonly TimeSpan PERIODIC_REQUESTS_TIME = TimeSpan.FromMilliseconds(200);

        public delegate void OnStatusReadOnSecondThreadDelegate(CarouselStatus status);

      

        private GeneratorDevice generatorDevice;

        public bool wasCancelled = false;
        public Exception cancelledByException = null;

        CancellationTokenSource cancellationTokenSource = null;
        CancellationToken cancellationToken;
        Task workTask = null;

        public OnStatusReadOnSecondThreadDelegate onStatusReadOnSecondThreadDelegate = null;


        public CarouselStatusRequester(GeneratorDevice device)
        {
            generatorDevice = device;
        }


        /// <summary>
        /// Reading this property after the task ends updates wasCancelled and cancelledByException
        /// from the task's final state.
        /// </summary>
        public bool IsWorking
        {
            get
            {
                if (workTask == null)
                    return false;
                bool is_working = (workTask.Status == TaskStatus.Running
                    || workTask.Status == TaskStatus.WaitingForActivation
                    || workTask.Status == TaskStatus.WaitingForChildrenToComplete
                    || workTask.Status == TaskStatus.WaitingToRun);
                if(!is_working)
                {
                    wasCancelled = workTask.IsCanceled;
                    if(!workTask.IsCanceled && workTask.IsFaulted)
                    {
                        cancelledByException = workTask.Exception;
                    }
                }
                return is_working;
            }
        }

        /// <summary>
        /// Returns false without doing anything while a previous task is still running. The token
        /// is passed to the Task constructor, so a cancellation requested before the task runs
        /// leaves it cancelled.
        /// </summary>
        public bool Start()
        {
            if (IsWorking)
                return false;

            wasCancelled = false;
            cancelledByException = null;

            cancellationTokenSource = new CancellationTokenSource();
            cancellationToken = cancellationTokenSource.Token;
            workTask = new Task(() =>
            {
                DoWork();
                return;
            }
            , cancellationToken);

            workTask.Start();


            return true;
        }

        public void FinishAskAndGo()
        {
            if (workTask == null)
                return;
            if (!cancellationTokenSource.IsCancellationRequested)
                cancellationTokenSource.Cancel();
        }
        /// <summary>
        /// Returns the result of Task.Wait, which is false when the timeout expires, and -1 means
        /// wait without limit. Cancellation from inside DoWork surfaces as an exception whose inner
        /// exception is an OperationCanceledException; it is recorded as a cancellation, and the
        /// method then returns true.
        /// </summary>
        public bool FinishAskAndWait(int timeout_milliseconds)
        {
            if (workTask == null)
                return true;
            FinishAskAndGo();
            try
            {
                return workTask.Wait(TimeSpan.FromMilliseconds(timeout_milliseconds));
            }
            catch (Exception cancel_ex) when (cancel_ex is OperationCanceledException || cancel_ex.InnerException is OperationCanceledException)
            {
                wasCancelled = true;
                cancelledByException = null;
            }
            catch (Exception ex)
            {
                wasCancelled = false;
                cancelledByException = ex;
            }
            return true;
        }

        /// <summary>
        /// Returns null when any device call throws, so the delegate can receive null. Position is
        /// null when the device returns none.
        /// </summary>
        public CarouselStatus GetStatus()
        {
            try
            {
                CarouselStatus result = new CarouselStatus();
                result.General = generatorDevice.GetStatus();

                result.Carousel = generatorDevice.GetCarouselStatus();

                var gen_position = generatorDevice.GetPosition2D();
                if (gen_position != null)
                { result.Position = new CarouselPosition(gen_position.Top, gen_position.Bottom);}
                else
                    result.Position = null;

                if(result.Carousel != null && result.Carousel.Error)
                {
                    // The error code is read only when the carousel status has its error flag set,
                    // otherwise it stays 0.
                    result.CarouselLastError = generatorDevice.GetLastError();
                }

                return result;

            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool FinishAskAndWait()
        {
            return FinishAskAndWait(-1);
        }

        private void DoWork()
        {
            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();

                var result = GetStatus();

                // Checked again after the read, so a status read while cancellation was requested
                // is not delivered.
                cancellationToken.ThrowIfCancellationRequested();

                if (onStatusReadOnSecondThreadDelegate != null)
                {
                    onStatusReadOnSecondThreadDelegate(result);
                }

                // Waits about 200 ms after the delegate returns, so the period between reads also
                // includes the read time and the delegate's own time.
                DateTime start_time = DateTime.Now;
                while (DateTime.Now < start_time + PERIODIC_REQUESTS_TIME)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    System.Threading.Thread.Sleep(SLEEPING_TIME);
                }
            }
        }
    }
}
