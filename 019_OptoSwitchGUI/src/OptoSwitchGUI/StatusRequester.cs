/*
 * Polls an OptoSwitchDevice on a background task about every 100 ms and passes each status to
 * onStatusReadOnSecondThreadDelegate on that worker thread; the status is null when the read
 * threw. Start launches the task, FinishAskAndGo only requests cancellation, and FinishAskAndWait
 * also waits for the end. Once the task has stopped, IsWorking records whether it was canceled or
 * failed.
 */
using HardwareDevice_OptoSwitch;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace OptoSwitchGUI
{
	public class StatusRequester
	{
		public delegate void OnStatusReadOnSecondThreadDelegate(OptoSwitchStatus status);

		OptoSwitchDevice optoSwitchDevice;

		public bool wasCancelled = false;
		public Exception cancelledByException = null;

		CancellationTokenSource cancellationTokenSource;
		CancellationToken cancellationToken;
		Task workTask;

		readonly TimeSpan SLEEPING_TIME = TimeSpan.FromMilliseconds(1);
		readonly TimeSpan PERIODIC_REQUESTS_TIME = TimeSpan.FromMilliseconds(100);

		public OnStatusReadOnSecondThreadDelegate onStatusReadOnSecondThreadDelegate = null;

		public StatusRequester(OptoSwitchDevice opto_switch_device)
		{
			this.optoSwitchDevice = opto_switch_device;
		}

        public bool IsWorking
		{
			get
			{
				if (workTask == null)
					return false;

				TaskStatus st = workTask.Status;

				bool ret = (st == TaskStatus.Running || st == TaskStatus.WaitingForActivation || st == TaskStatus.WaitingForChildrenToComplete || st == TaskStatus.WaitingToRun);

				if (ret == false)
				{
					wasCancelled = workTask.IsCanceled;

					if (!wasCancelled && workTask.IsFaulted)
						cancelledByException = workTask.Exception;
                }

				return ret;
			}
		}

		public bool Start()
		{
			if (IsWorking)
			{
				return false;
			}

			// Outcome fields are cleared and a fresh token source is made on each run, because a
			// canceled source cannot be reused.
			wasCancelled = false;
			cancelledByException = null;

			cancellationTokenSource = new CancellationTokenSource();
			cancellationToken = cancellationTokenSource.Token;
			workTask = new Task(() => { DoWork(); }, cancellationToken);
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

		public bool FinishAskAndWait(int timeout_milliseconds)
		{
			if (workTask == null)
				return true;
			
			FinishAskAndGo();
			try
			{
				// Returns false if the task is still running after the timeout; -1 waits without
				// limit. A task that ended canceled or faulted makes the wait throw, and the
				// catches record which before returning true.
				return workTask.Wait(TimeSpan.FromMilliseconds(timeout_milliseconds));
			}
			catch (OperationCanceledException)
			{
				wasCancelled = true;
				cancelledByException = null;
			}
			catch (Exception ex)
			{
				wasCancelled = workTask.IsCanceled;
				cancelledByException = wasCancelled ? null : ex;
			}

			return true;
		}

        public bool FinishAskAndWait()
		{
			return FinishAskAndWait(-1);
        }

        private void DoWork ()
		{
			while (true)
			{
				// Throwing with the token the task was created with ends the task as Canceled
				// rather than Faulted.
				cancellationToken.ThrowIfCancellationRequested();

				var status = GetStatus();

				cancellationToken.ThrowIfCancellationRequested();

				if (onStatusReadOnSecondThreadDelegate != null)
					onStatusReadOnSecondThreadDelegate(status);

				// The pause is spent in 1 ms sleeps so that a cancel request is noticed almost at
				// once instead of after the whole interval.
				DateTime start = DateTime.Now;
				while (DateTime.Now < start + PERIODIC_REQUESTS_TIME)
				{
					cancellationToken.ThrowIfCancellationRequested();

					Thread.Sleep(SLEEPING_TIME);
				}
			}
		}

		public OptoSwitchStatus GetStatus ()
		{
			try
			{
				// Any exception from the device becomes null, so a failed read does not stop the
				// polling loop.
				return optoSwitchDevice.GetStatus();
			}
			catch (Exception)
			{
				return null;
			}
		}
    }
}
