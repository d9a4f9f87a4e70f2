/*
 * A borderless form starts a BackgroundWorker when it loads. The worker polls TargetReached every
 * 100 ms for up to 20 s. The outcome goes into a MovingFormBackgroundWorkerResult, which
 * RunWorkerCompleted stores in Result before it closes the form. While the worker runs, Working
 * blocks closing. The stop button requests cancellation, which arrives as MovingCanceledException.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Stuff;

namespace ICPSpectrometerGUI
{
	public partial class MovingForm : Form
	{
		public MovingForm(int target_position)
		{
			targetPosition = target_position;
			InitializeComponent();
		}

		#region Methods

		/// <summary>
		/// Признак того, что подходит любое положение зеркала
		/// </summary>
		public static readonly int AnyTargetPosition = -1;

		private void MovingForm_Load(object sender, EventArgs e)
		{
			lastStatus = null;
			// The IsBusy check prevents a second RunWorkerAsync, which would throw while the
			// worker is still running.
			if (!backgroundWorkerProcessing.IsBusy)
				backgroundWorkerProcessing.RunWorkerAsync();
		}

		private void MovingForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// This stops the form from closing before Result is set. The completion handler clears
			// Working first so that its own Close succeeds.
			if (Working)
				e.Cancel = true;
		}

		private void backgroundWorkerProcessing_DoWork(object sender, DoWorkEventArgs e)
		{
			var result = new MovingFormBackgroundWorkerResult();
			try
			{
				e.Cancel = false;
				Working = true;
				var worker = sender as BackgroundWorker;
				try
				{
					backgroundWorkerProcessing_RealWork(worker, result);
					result.Successful = true;
				}
				catch (MovingCanceledException)
				{
					// Setting e.Cancel makes RunWorkerCompleted report Cancelled. In that case
					// e.Result cannot be read, so the handler builds its own canceled result.
					e.Cancel = true;
					result.Canceled = true;
					result.Successful = false;
				}
			}
			catch (Exception ex)
			{
				// Any other failure, including the timeout error, is kept in the result instead of
				// reaching RunWorkerCompleted as an error.
				result.Successful = false;
				result.Exception = ex;
			}

			if (e.Cancel)
				result.Canceled = true;

			e.Result = result;
		}

		private void backgroundWorkerProcessing_RealWork(BackgroundWorker worker, MovingFormBackgroundWorkerResult result)
		{
			ThrowOnCancellationPending(worker);

			DateTime start = DateTime.Now;
			// With a 20 s limit and a 100 ms sleep, this gives roughly 200 checks.
			while (DateTime.Now < start + WaitingTimeout)
			{
				ThrowOnCancellationPending(worker);
				try
				{
					// An exception from TargetReached is swallowed, so a failed check simply
					// retries on the next poll.
					if (TargetReached())
						return;
				}
				catch
				{
				}
				Thread.Sleep(PollingTime);
				ThrowOnCancellationPending(worker);
			}

			ThrowOnCancellationPending(worker);
			throw new MyExceptionError("Timeout waiting for moving to the channel");
		}

		public static void ThrowOnCancellationPending(BackgroundWorker worker)
		{
			if (worker.CancellationPending)
				throw new MovingCanceledException();
		}

		private void backgroundWorkerProcessing_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		private void backgroundWorkerProcessing_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Working = false;
			MovingFormBackgroundWorkerResult result;
			if (e.Cancelled)
			{
				result = new MovingFormBackgroundWorkerResult();
				result.Canceled = true;
				result.Successful = false;
			}
			else
			{
				result = e.Result as MovingFormBackgroundWorkerResult;
			}
			GUI_ShowResult();
			// Result is assigned before Close so that the caller sees it once the form has closed.
			Result = result;
			Close();
		}

		private void GUI_ShowResult()
		{
		}

		private void buttonStop_Click(object sender, EventArgs e)
		{
			buttonStop.Enabled = false;
			// Cancellation only takes effect at the next ThrowOnCancellationPending check, up to
			// about one polling interval later. Disabling the button prevents repeated requests.
			backgroundWorkerProcessing.CancelAsync();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void buttonOKNormal_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion
	}
}
