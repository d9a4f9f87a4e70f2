/*
 * Runs a background task that periodically pulls a bitmap from the OnSnapshotRequired handler and
 * hands it to OnSnapshotDone until it is asked to stop. Start resets the counters and launches the
 * task. FinishAskAndGo and FinishAskAndWait signal the shared cancellation token, which the loop
 * and its sleep helper poll. IsWorking reports the task state and, once the task has ended,
 * records whether it was canceled or failed in the public status fields.
 */
using System;

using System.Threading;
using System.Threading.Tasks;
using System.Drawing;
using System.Windows.Forms;

namespace CameraGUI
{
    public class FrameRequester
    {
        #region Событие, по которому система просит получить новый кадр для обработки

        public delegate Bitmap SnapshotRequiredHandler ();
        /// <summary>
        /// Invoked inside the worker task rather than on the thread that called Start. If there is
        /// no subscriber, the loop ends at its next due time.
        /// </summary>
        public event SnapshotRequiredHandler OnSnapshotRequired;

        #endregion

        #region Событие, оповещающее о полученном кадре для обработки

        public delegate void SnapshotDoneHandler (Bitmap snapshot);
        public event SnapshotDoneHandler OnSnapshotDone;

        #endregion

        //Настройки
        private readonly TimeSpan SLEEPING_TIME = TimeSpan.FromMilliseconds (50.0);
        /// <summary>
        /// How often WaitTimeAllowingCancel checks the token while sleeping, which bounds how long
        /// a cancel can go unnoticed during a wait.
        /// </summary>
        private readonly TimeSpan CANCEL_CHECK_PERIOD_TIME = TimeSpan.FromMilliseconds (1);

            //Эти переменные могут меняться в процессе работы через свойства класса
        public TimeSpan TimePostponeStart = TimeSpan.FromSeconds (0.0);
        /// <summary>
        /// Minimum gap between snapshots, and also the step of the fixed schedule counted from
        /// startTime. The loop reads it on every pass, so a change made while running takes effect
        /// at once.
        /// </summary>
        public TimeSpan timeInterval = TimeSpan.FromSeconds (1.0);

        //Переменные для работы таймера
        private DateTime startTime = DateTime.MinValue;
        private DateTime previousSnapshotDone = DateTime.MinValue;

        //Переменные для реализации отмены
        CancellationTokenSource cancellationTokenSource;
        CancellationToken cancellationToken;

        //Работа задачи
        Task workTask;
        /// <summary>
        /// Number of snapshots requested since Start; snapshot n is not due before startTime +
        /// TimePostponeStart + n * timeInterval.
        /// </summary>
        int snapshotsDone = 0;

        //Внешний статус прерывания работы
        public bool wasCancelled = false;
        public Exception cancelledByException = null;

        /// <summary>
        /// Counts Running and the waiting states as working. Once the task has ended, reading this
        /// property is what fills wasCancelled and cancelledByException, so those fields are stale
        /// until it is read.
        /// </summary>
        public bool IsWorking
        {
            get {
                if (workTask == null) { return false; }

                bool isWorking = workTask.Status == TaskStatus.Running
                    || workTask.Status == TaskStatus.WaitingForActivation
                    || workTask.Status == TaskStatus.WaitingForChildrenToComplete
                    || workTask.Status == TaskStatus.WaitingToRun;

                if (!isWorking) {
                    wasCancelled = workTask.IsCanceled;
                    if (!workTask.IsCanceled && workTask.IsFaulted) { cancelledByException = workTask.Exception; }
                }

                return isWorking;
            }
        }

        /// <summary>
        /// Returns false and changes nothing if a task is still working. Otherwise it resets the
        /// counters and status, creates a fresh token source and starts a new task bound to its
        /// token.
        /// </summary>
        public bool Start ()
        {
            if (IsWorking) { return false; }

            snapshotsDone = 0;

            //Эмуляция конструктора по умолчанию
            wasCancelled = false;
            cancelledByException = null;

            //Запоминание времени запуска
            startTime = DateTime.Now;
            previousSnapshotDone = DateTime.MinValue;

            //Инициализация потоков
            cancellationTokenSource = new CancellationTokenSource ();
            cancellationToken = cancellationTokenSource.Token;

            //Запуск задачи
            workTask = new Task (() => { DoRequestWork (); }, cancellationToken);
            workTask.Start ();

            //При первом доступе (свойство IsWorking) произойдет определение переменных wasCancelled, cancelledByException

            return true;
        }

        public void FinishAskAndGo ()
        {
            if (workTask == null) { return; }

            // Only signals the token. The task stops at its next token check, either during a
            // sleep or after the current handler call returns.
            if (!cancellationTokenSource.IsCancellationRequested) { cancellationTokenSource.Cancel (); } //<- Не даст повторно вызвать отмену
        }

        /// <summary>
        /// Returns false if the task is still running when the timeout passes, and true otherwise;
        /// a timeout of -1 waits without limit. If waiting throws because the task was canceled or
        /// faulted, the status fields are set from the task and true is returned.
        /// </summary>
        public bool FinishAskAndWait (int timeout_milliseconds) //Отменяет работу. Затем не прекращает ждать освобождение ресурсов задетого потока.
        {
            if (workTask == null) { return true; }

            FinishAskAndGo ();

            try {
                return workTask.Wait (TimeSpan.FromMilliseconds (timeout_milliseconds));
            } catch (OperationCanceledException) {
                wasCancelled = true;
                cancelledByException = null;
            } catch (Exception ex) {
                wasCancelled = workTask.IsCanceled;
                cancelledByException = workTask.IsCanceled ? null : ex;
            }
            return true;
        }

        public bool FinishAskAndWait () //Он просто использует бесконечное ожидание. Не делает асинхронный осмысленный таймаут, когда используются вложенные потоки.
        {
            return FinishAskAndWait (-1);
        }

        #region Сама работа и ожидание с проверкой отмены

        private void DoRequestWork ()
        {
            while (true) {

                cancellationToken.ThrowIfCancellationRequested ();

                DateTime now = DateTime.Now;
                // Example: with TimePostponeStart of 2 s and timeInterval of 1 s, the first
                // snapshot is due 2 s after Start and the third (snapshotsDone 2) at 4 s.
                if (now < startTime + TimePostponeStart + TimeSpan.FromTicks(timeInterval.Ticks * snapshotsDone)) {
                    WaitTimeAllowingCancel (SLEEPING_TIME);
                    continue;
                }
                // Also requires a full interval after the previous snapshot finished, so a slow
                // capture pushes later snapshots back instead of firing them back to back.
                if (previousSnapshotDone != DateTime.MinValue && now - previousSnapshotDone < timeInterval) {
                    WaitTimeAllowingCancel (SLEEPING_TIME);
                    continue;
                }
                if (OnSnapshotRequired == null) {
                    break;
                }
                Bitmap snapshot = OnSnapshotRequired ();
                // Counted even when the handler returned null.
                snapshotsDone++;
                previousSnapshotDone = DateTime.Now;

                // A cancel that arrives during capture drops the bitmap without passing it to
                // OnSnapshotDone.
                cancellationToken.ThrowIfCancellationRequested ();

                if (OnSnapshotDone != null) {
                    OnSnapshotDone (snapshot);
                }

                WaitTimeAllowingCancel (SLEEPING_TIME);
            }
        }

        /// <summary>
        /// Waits in 1 ms sleeps rather than one long sleep, so a cancel promptly throws
        /// OperationCanceledException with the task's own token, which ends the task as Canceled.
        /// </summary>
        private void WaitTimeAllowingCancel (TimeSpan span)
        {
            DateTime start = DateTime.Now;
            while (DateTime.Now < start + span) {
                cancellationToken.ThrowIfCancellationRequested ();
                Thread.Sleep (CANCEL_CHECK_PERIOD_TIME);
            }
        }

        #endregion
    }
}
