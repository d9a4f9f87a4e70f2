/*
 * Polls the microwave device for its status on a background task. Start creates a fresh
 * cancellation source and a task running DoWork. DoWork reads the status, passes it to the
 * delegate on that worker thread, then waits 100 ms in 1 ms sleeps while checking for
 * cancellation. FinishAskAndGo only requests the stop, while FinishAskAndWait also waits for the
 * task to end. Reading IsWorking after the task has ended copies its outcome into wasCancelled and
 * cancelledByException. GetStatus can also be called directly and returns null when the device
 * call fails.
 */
using System;
using System.Threading.Tasks;
using HardwareDevice_Microwave;

namespace MicrowaveSpectrometerGUI
{
    /// <summary>
    /// Запрашивает у прибора статус каждые 100 мс
    /// Может запрашивать статус по требованию
    /// </summary>
    public class StatusRequester
    {
        /// <summary>
        /// Интервал сна 1 мс
        /// </summary>
        private readonly TimeSpan SLEEPING_TIME = TimeSpan.FromMilliseconds(1);
        /// <summary>
        /// Интервал между автоматическими запросами 100 мс
        /// </summary>
        private readonly TimeSpan PERIODIC_REQUESTS_TIME = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Запрашивать ли статус Vezuvii
        /// </summary>
        public bool requestVezuvii = true;

        /// <summary>
        /// Микроволновое устройство
        /// </summary>
        HardwareDevice_Microwave.MicrowaveDevice microwaveDevice;

        /// <summary>
        /// Была ли отменена операция
        /// </summary>
        public bool wasCancelled;
        /// <summary>
        /// Если была отменена по исключению
        /// </summary>
        public Exception cancelledByException;

        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="microwave_device">Микроволновое устройство</param>
        public StatusRequester(MicrowaveDevice microwave_device)
        {
            // The device is kept for the life of the object and used by every GetStatus call, both
            // from the worker task and from direct callers.
            this.microwaveDevice = microwave_device;
        }

        /// <summary>
        /// Идет ли работа на данный момент
        /// </summary>
        public bool IsWorking
        {
            get
            {
                // Before the first Start there is no task, so nothing is running.
                if (workTask == null)
                {
                    return false;
                }
                // Any state that is not finished counts as working; Created cannot occur, because
                // Start calls Start on the task right after constructing it.
                bool result =
                   workTask.Status == System.Threading.Tasks.TaskStatus.Running
                || workTask.Status == System.Threading.Tasks.TaskStatus.WaitingForActivation
                || workTask.Status == System.Threading.Tasks.TaskStatus.WaitingForChildrenToComplete
                || workTask.Status == System.Threading.Tasks.TaskStatus.WaitingToRun
                ;

                // Once the task has ended, its outcome is written into the public fields; this
                // happens only on reads of this property.
                if (!result)
                {
                    wasCancelled = workTask.IsCanceled;
                    // Cancellation takes priority: a faulted task stores its AggregateException
                    // here only when it was not cancelled.
                    if (!workTask.IsCanceled && workTask.IsFaulted)
                    {
                        cancelledByException = workTask.Exception;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Этот метод будет вызван после каждого считывания состояния устройства
        /// </summary>
        public OnStatusReadOnSecondThreadDelegate onStatusReadOnSecondThreadDelegate;
        /// <summary>
        /// Делегат для метода вызывается после каждого считывания состояния устройства в отдельном потоке
        /// </summary>
        /// <param name="status">Статус устройства</param>
        public delegate void OnStatusReadOnSecondThreadDelegate(MicrowaveStatus status);

        /// <summary>
        /// Поток опроса состояния
        /// </summary>
        private System.Threading.Tasks.Task workTask;
        /// <summary>
        /// Источник токена отмены
        /// </summary>
        private System.Threading.CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Токен отмены
        /// </summary>
        private System.Threading.CancellationToken cancellationToken;

        /// <summary>
        /// Запуск опроса
        /// </summary>
        /// <returns>true - если усппешно запущен</returns>
        public bool Start()
        {
            // A second Start while polling is running returns false and leaves the current task
            // and token untouched.
            if (IsWorking)
            {
                return false;
            }

            // The outcome fields are reset so that values from the previous run do not leak into
            // this one.
            wasCancelled = false;
            cancelledByException = null;
            // A new source is made on every Start because a cancelled source cannot be reset.
            cancellationTokenSource = new System.Threading.CancellationTokenSource();
            cancellationToken = cancellationTokenSource.Token;
            // Passing the token lets the task end as Canceled rather than Faulted when DoWork
            // throws OperationCanceledException for this same token.
            workTask = new System.Threading.Tasks.Task(() => DoWork(), cancellationToken);
            // The task runs on the default scheduler, so DoWork and the delegate run on a thread
            // pool thread, not on the caller's thread.
            workTask.Start();
            return true;
        }

        /// <summary>
        /// Попросить завершить опрос
        /// </summary>
        public void FinishAskAndGo()
        {
            // Before any Start there is nothing to cancel.
            if (workTask == null)
            {
                return;
            }
            // Cancellation is requested only once; DoWork notices it at its next token check,
            // within about one 1 ms sleep.
            if (!cancellationTokenSource.IsCancellationRequested)
            {
                cancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Попросить завершить опрос и ждать завершения в течении определенного времени
        /// </summary>
        /// <param name="timeout_milliseconds">таймаут, мс</param>
        /// <returns>true - если завершен</returns>
        public bool FinishAskAndWait(int timeout_milliseconds)
        {
            // With no task ever started, the poller counts as already finished.
            if (workTask == null)
            {
                return true;
            }

            this.FinishAskAndGo();

            // Ждем завершения
            try
            {
                // Wait returns false if the timeout expires while the task is still running, and
                // true once it has ended.
                return workTask.Wait(TimeSpan.FromMilliseconds(timeout_milliseconds));
            }
            catch (AggregateException ae) when (ae.InnerException is OperationCanceledException)
            {
                wasCancelled = true;
                cancelledByException = null;
            }
            catch (Exception e)
            {
                // Any exception from Wait is stored here, and wasCancelled is cleared.
                wasCancelled = false;
                cancelledByException = e;
            }

            return true;
        }

        /// <summary>
        /// Попросить завершить опрос и ждать завершения в течении бесконечного времени
        /// </summary>
        /// <returns>true - если завершен</returns>
        public bool FinishAskAndWait()
        {
            // A value of −1 ms is the infinite timeout for Task.Wait, so this call blocks until
            // the task ends.
            return this.FinishAskAndWait(-1);
        }

        /// <summary>
        /// Функция опроса
        /// </summary>
        private void DoWork()
        {
            while (true)
            {
                // The loop ends only by throwing on cancellation or by an exception from the
                // delegate.
                this.cancellationToken.ThrowIfCancellationRequested();
                var status = this.GetStatus();
                // Checking again after the device read keeps a status read during shutdown from
                // being delivered.
                this.cancellationToken.ThrowIfCancellationRequested();
                // The delegate runs on the worker thread and may receive null when the read
                // failed; an exception thrown by the delegate faults the task and stops polling.
                this.onStatusReadOnSecondThreadDelegate?.Invoke(status);

                DateTime right_now =DateTime.Now;
                // The wait is measured against the wall clock, so each cycle is about 100 ms plus
                // the time taken by the read and the delegate.
                while (DateTime.Now < (right_now + this.PERIODIC_REQUESTS_TIME))
                {
                    this.cancellationToken.ThrowIfCancellationRequested();
                    // Short 1 ms sleeps, rather than one 100 ms sleep, let cancellation take
                    // effect almost at once.
                    System.Threading.Thread.Sleep(this.SLEEPING_TIME);
                }

            }
        }

        /// <summary>
        /// Запрашивает статус устройства
        /// </summary>
        /// <returns>Статус устройства</returns>
        public MicrowaveStatus GetStatus()
        {
            try
            {
                // The requestVezuvii value is read on each call, so changing it takes effect at
                // the next poll.
                return this.microwaveDevice.GetStatus(this.requestVezuvii);
            }
            catch (Exception)
            {
                // Every device exception becomes a null result, so a failed read does not stop the
                // polling loop.
                return null;
            }
        }
    }
} // ns
