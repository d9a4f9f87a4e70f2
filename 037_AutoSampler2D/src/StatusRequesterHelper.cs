/*
 * Runs a background loop that reads a status through one delegate, hands it to a second delegate
 * and then waits 100 ms, until cancelled. Start bundles both delegates and a new cancellation
 * source into a work state for that run. Stop cancels the run, frees its source once the task ends
 * and forgets both, so a later Start builds a fresh state. Both delegates run on a thread-pool
 * thread, not the caller's thread.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace AutoSampler2D
{
    public class StatusRequesterHelperWorkState
    {
        /// <summary>
        /// One source per run; it is disposed only after its task finishes, so the loop never waits
        /// on a disposed handle.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource ();
        private StatusRequesterHelper.StatusReadInSecondThreadDelegate onStatusRead;
        private StatusRequesterHelper.ReadStatusDelegate statusReader;
        
        public StatusRequesterHelperWorkState (
            StatusRequesterHelper.StatusReadInSecondThreadDelegate on_status_read,
            StatusRequesterHelper.ReadStatusDelegate status_reader)
        {
            this.onStatusRead = on_status_read;
            this.statusReader = status_reader;
        }
        
        public StatusRequesterHelper.StatusReadInSecondThreadDelegate OnStatusRead { get { return onStatusRead; } }
        public StatusRequesterHelper.ReadStatusDelegate ReadStatus { get { return statusReader; } }
        public CancellationTokenSource CancellationTokenSource { get { return cancellationTokenSource; } }
        public CancellationToken CancellationToken { get { return CancellationTokenSource.Token; } }
    }
    
    public class StatusRequesterHelper
    {
        public delegate AutoSampler2DStatus ReadStatusDelegate ();
        public delegate void StatusReadInSecondThreadDelegate (AutoSampler2DStatus status);
        
        private StatusRequesterHelperWorkState currentWorkState;
        private Task currentTask;
        public StatusRequesterHelper()
        {
        }
        
        public bool IsWorking
        {
            get
            {
                var task = currentTask;
                var work_state = currentWorkState;
                
                if (task == null)
                    return false;
                
                // Any status that is not yet finished counts as working; a task that ended,
                // faulted or was cancelled does not.
                return
                (
                    task.Status == TaskStatus.Running
                    ||
                    task.Status == TaskStatus.WaitingForActivation
                    ||
                    task.Status == TaskStatus.WaitingForChildrenToComplete
                    ||
                    task.Status == TaskStatus.WaitingToRun
                );
            }
        }
        
        public void Start (StatusReadInSecondThreadDelegate on_status_read, ReadStatusDelegate status_reader)
        {
            if (on_status_read == null)
                throw new ArgumentNullException ("on_status_read");
                
            if (status_reader == null)
                throw new ArgumentNullException ("status_reader");
                
            // A second Start while a loop is running is ignored, and its delegates are not used.
            if (IsWorking)
                return;
                
            StatusRequesterHelperWorkState work_state = new StatusRequesterHelperWorkState (on_status_read, status_reader);
            currentWorkState = work_state;
            // Passing the token means a run cancelled before it starts never enters DoWork.
            currentTask = Task.Factory.StartNew (DoWork, work_state, work_state.CancellationTokenSource.Token);
        }
        
        public void Stop()
        {
            var source = currentWorkState?.CancellationTokenSource;
            var task = currentTask;
            
            if (source != null)
            {
                // Cancel is requested only once; the loop notices it at its next check or while
                // waiting.
                if (!source.IsCancellationRequested)
                    source.Cancel ();
                
                if (task != null)
                    task.ContinueWith (t => source.Dispose ());
                else
                    source.Dispose ();
            }
            
            // Cleared right away, so IsWorking is false and Start may begin a new run even while
            // the old task is still finishing.
            currentTask = null;
            currentWorkState = null;
        }
        
        /// <summary>
        /// Wait after each read, counted from the end of the read, so reads come at least 100 ms
        /// apart.
        /// </summary>
        private static readonly TimeSpan PeriodicPequestsInterval = TimeSpan.FromMilliseconds (100);
        private static readonly TimeSpan SleepingTime = TimeSpan.FromMilliseconds (10);
        
        private static void DoWork_Internal (StatusRequesterHelperWorkState work_state)
        {
            CancellationToken cancellation = work_state.CancellationToken;
            
            // Cancellation is checked between the read and the callback, so a Stop during a slow
            // read keeps that result from being delivered.
            cancellation.ThrowIfCancellationRequested ();
            var status = work_state.ReadStatus?.Invoke ();
            cancellation.ThrowIfCancellationRequested ();
            work_state.OnStatusRead?.Invoke (status);
            cancellation.ThrowIfCancellationRequested ();
        }
        
        /// <summary>
        /// Exceptions from a read or callback are dropped and the loop goes on; only cancellation
        /// ends it.
        /// </summary>
        private static void DoWork (object state)
        {
            StatusRequesterHelperWorkState work_state = state as StatusRequesterHelperWorkState;
            CancellationToken cancellation = work_state.CancellationToken;
            
            while (true)
            {
                try
                {
                    DoWork_Internal (work_state);
                }
                catch (OperationCanceledException) { break; }
                catch (Exception)
                {
                }
                
                //noticed that work could hang indefinitely, so check cancellation while waiting
                try
                {
                    // The 100 ms wait is cut into 10 ms waits on the token's handle, which is
                    // signalled on cancel, so Stop is noticed within one slice.
                    DateTime end_time = DateTime.Now + PeriodicPequestsInterval;
                    
                    while (DateTime.Now < end_time)
                    {
                        cancellation.ThrowIfCancellationRequested ();
                        cancellation.WaitHandle.WaitOne (SleepingTime);
                    }
                    
                    cancellation.ThrowIfCancellationRequested ();
                }
                catch (OperationCanceledException) { break; }
                catch (Exception)
                {
                }
            }
        }
    }
}
