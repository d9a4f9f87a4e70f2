/*
 * Polls the absorption device on a background task for batches of raw samples, parses each binary
 * batch into records and collects them in a list guarded by one lock. Start clears the list and
 * launches the loop. FinishAskAndGo and FinishAskAndWait cancel it, and IsWorking records whether
 * the task ended by cancellation or by an exception. Readers take the same lock: GetDataArray
 * rebuilds step numbers from the raw time indices, and SaveRawToFile writes each record as a
 * tab-separated line. Failed device reads and malformed buffers yield null and are skipped, so the
 * loop keeps going.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Stuff;

namespace AbsorptionSpectrometerGUI_2020.Program
{
	/// <summary>
	/// One sample after step reconstruction: the step number derived by GetDataArray, plus the time
	/// index and both temperatures.
	/// </summary>
	public class GraphRequestedPoint
	{
		public uint StepIndex;
		public uint TimeIndex;
		public ushort CurrentTemperature;
		public ushort StepTemperature;
		
		public GraphRequestedPoint(uint step_index, uint time_index, ushort current_temperature, ushort step_temperature)
		{
			StepIndex = step_index;
			TimeIndex = time_index;
			CurrentTemperature = current_temperature;
			StepTemperature = step_temperature;
		}
	}
	
	public class GraphRequestedPointList : List<GraphRequestedPoint>
	{
	}

    /// <summary>
    /// One record as decoded from the device buffer; the fields follow the buffer's byte order.
    /// </summary>
    public class GraphRequestedRawPoint
	{
		public ushort time_index;
		public ushort adc;
		public ushort current_temperature;
		public ushort step_temperature;
	    public float integral;
        public ushort current_pwm;
        public ushort ad7453reg0;
        public ushort ad7453reg1;
	}
	
	public class GraphRequestedRawPointList : List<GraphRequestedRawPoint>
	{
	}

    /// <summary>
    /// Поток, который всё время считывает с AbsorptionDevice температуру
    /// </summary>
    public class GraphRequester
    {
        /// <summary>
        /// Устройство
        /// </summary>
        private HardwareDevices.AbsorptionDevice absorptionDevice;

        /// <summary>
        /// Guards rawPoints, which the worker task appends to while other callers read, save or
        /// clear it.
        /// </summary>
        private object rawPointsLock = new object();
        private GraphRequestedRawPointList rawPoints = new GraphRequestedRawPointList();

        /// <summary>
        /// Filled in by IsWorking and FinishAskAndWait once the task has stopped; Start resets
        /// both.
        /// </summary>
        public bool wasCancelled;
        public Exception cancelledByException;

        private CancellationTokenSource cancellationTokenSource;
        private CancellationToken cancellationToken;
        private Task workTask;

        private readonly TimeSpan SLEEPING_TIME = TimeSpan.FromMilliseconds(1);
        /// <summary>
        /// Time between polls; the worker sleeps in 1 ms slices, so cancellation is noticed almost
        /// at once.
        /// </summary>
        private readonly TimeSpan PERIODIC_REQUESTS_TIME = TimeSpan.FromMilliseconds(10);

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="absorption_device"></param>
        public GraphRequester(HardwareDevices.AbsorptionDevice absorption_device)
        {
            this.absorptionDevice = absorption_device;
        }
        /// <summary>
        /// Выполняется ли работа
        /// </summary>
        public bool IsWorking
        {
            get
            {
                if (this.workTask == null) return false;
                // Any not-yet-finished task status counts as working.
                bool isWorking = (this.workTask.Status == TaskStatus.Running || this.workTask.Status == TaskStatus.WaitingForActivation || this.workTask.Status == TaskStatus.WaitingForChildrenToComplete || this.workTask.Status == TaskStatus.WaitingToRun);
                // Reading this property after the task has ended copies its outcome: wasCancelled
                // comes from IsCanceled, and the exception is stored only when the task faulted.
                if (!isWorking)
                {
                    this.wasCancelled = this.workTask.IsCanceled;
                    if (!this.workTask.IsCanceled && this.workTask.IsFaulted)
                    {
                        this.cancelledByException = this.workTask.Exception;
                    }
                }
                return isWorking;
            }
        }
        /// <summary>
        /// Запустить работу
        /// </summary>
        public bool Start()
        {
            // Returns false and does nothing while a run is active; otherwise old points are
            // cleared, so each run starts with an empty list.
            if (this.IsWorking) return false;
            this.Clear();
            this.wasCancelled = false;
            this.cancelledByException = null;
            this.cancellationTokenSource = new CancellationTokenSource();
            this.cancellationToken = cancellationTokenSource.Token;
            // The task is bound to the token, so an OperationCanceledException thrown with it in
            // DoRequestWork marks the task Canceled rather than Faulted.
            this.workTask = new Task(
                () => this.DoRequestWork(),
                this.cancellationToken);
            this.workTask.Start();
            return true;
        }
        /// <summary>
        /// Отправить сигнал на отмену работы, асинхронный режим работы - метод сразу заканчивает свою работу
        /// </summary>
        public void FinishAskAndGo()
        {
            if (this.workTask == null) return;
            if (!this.cancellationTokenSource.IsCancellationRequested)
            {
                this.cancellationTokenSource.Cancel();
            }
        }
        /// <summary>
        /// Cancels and waits up to the timeout, returning false only if the wait times out. A
        /// cancelled task makes Wait throw an AggregateException holding an
        /// OperationCanceledException, which is recorded as a cancellation. Any other exception
        /// goes to cancelledByException; in both cases the method returns true.
        /// </summary>
        public bool FinishAskAndWait(int timeout_milliseconds)
        {
            if (this.workTask == null) return true;
            FinishAskAndGo();
            try
            {
                return workTask.Wait(TimeSpan.FromMilliseconds(timeout_milliseconds));
            }
            catch (OperationCanceledException)
            {
                this.wasCancelled = true;
                this.cancelledByException = null;
            }
            catch (AggregateException ae)
            {
                this.wasCancelled = ae.InnerException is OperationCanceledException;
                this.cancelledByException = this.wasCancelled ? null : ae;
            }
            catch (Exception e)
            {
                this.wasCancelled = false;
                this.cancelledByException = e;
            }
            return true;
        }
        /// <summary>
        /// Отправить сигнал на отмену работы, синхронный режим работы - метод заканчивает свою работу только после отмены
        /// </summary>
        public bool FinishAskAndWait()
        {
            // -1 ms is the infinite timeout for Task.Wait.
            return FinishAskAndWait(-1);
        }
        
        /// <summary>
        /// Очищает накопленные точки.
        /// </summary>
        public void Clear()
        {
            // NB. Не нужно проверять this.IsWorking.
            lock (this.rawPointsLock)
            {
                this.rawPoints.Clear();
            }
        }
        
        /// <summary>
        /// Each pass checks for cancellation, reads a batch, and checks again so a batch read after
        /// cancellation is dropped. It then appends under the lock and waits out
        /// PERIODIC_REQUESTS_TIME. The loop ends only by an exception.
        /// </summary>
        private void DoRequestWork()
        {
            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var data = this.RequestData();
                cancellationToken.ThrowIfCancellationRequested();
                if (data != null)
                {
                    lock (this.rawPointsLock)
                    {
                        this.rawPoints.AddRange(data);
                    }
                }
                var a = System.DateTime.Now;
                while (System.DateTime.Now < a + this.PERIODIC_REQUESTS_TIME)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    System.Threading.Thread.Sleep(this.SLEEPING_TIME);
                }
            }
        }

        /// <summary>
        /// Any exception from the device read becomes null, so a failed poll adds nothing.
        /// </summary>
        private GraphRequestedRawPointList RequestData()
		{
		    byte[] tempa = null;
		    try
		    {
		        tempa = this.absorptionDevice.GetTemperatureArray();
		    }
		    catch
		    {
		        return null;
		    }
		    return this.ParseBuffer(tempa);
		}

        /// <summary>
        /// Holds the lock for the whole write so the worker cannot append midway. It overwrites the
        /// file, and integral is written with two decimals.
        /// </summary>
        public void SaveRawToFile(string filepath)
        {
            lock (this.rawPointsLock)
            {
                using (StreamWriter sw = new System.IO.StreamWriter(filepath, false))
                {
                    foreach (var rp in this.rawPoints)
                    {
                        sw.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}",
                            rp.time_index,
                            rp.adc, rp.current_temperature, rp.step_temperature,
                            NumbersHelper.DoubleToString(rp.integral, "0.00"),
                            rp.current_pwm,
                            rp.ad7453reg0,
                            rp.ad7453reg1);
                    }
                }
            }
        }

        /// <summary>
        /// Numbers steps by scanning records in arrival order: a new step starts when time_index
        /// falls below the previous record's value, unless that previous value was above 65000 and
        /// the step temperature is unchanged. Example: indices 5, 10, 3 move to step 1 at the 3,
        /// while 65500 followed by 2 at the same step temperature stays in the same step. A null
        /// only_step_index returns every point.
        /// </summary>
        public GraphRequestedPointList GetDataArray(uint? only_step_index)
		{
		    var res = new GraphRequestedPointList();
            lock (this.rawPointsLock)
            {
                GraphRequestedRawPoint prev_raw_point = null;
                uint current_step_index = 0;
                foreach (GraphRequestedRawPoint rp in this.rawPoints)
                {
                    if(prev_raw_point != null && rp.time_index < prev_raw_point.time_index)
                    {
                        if (prev_raw_point.time_index <= 65000 || prev_raw_point.step_temperature != rp.step_temperature)
                        {
                            current_step_index++;
                        }
                    }
                    if (null == only_step_index || current_step_index == only_step_index)
                    {
                        res.Add(new GraphRequestedPoint(
                            current_step_index,
                            rp.time_index,
                            rp.current_temperature, rp.step_temperature));
                    }
                    prev_raw_point = rp;
                }
            }
			return res;
		}

	    /// <summary>
	    /// Layout, read little-endian: a UInt16 count, then that many 18-byte records (four UInt16
	    /// values, a Single, three UInt16 values). Example: a count of 3 needs 2 + 54 = 56 bytes. A
	    /// short or null buffer throws, and the whole batch becomes null, discarding records
	    /// already parsed.
	    /// </summary>
	    private GraphRequestedRawPointList ParseBuffer(byte[] buffer)
		{
			try
			{
				GraphRequestedRawPointList data = new GraphRequestedRawPointList();
				BinaryReader bw = new BinaryReader(new MemoryStream(buffer));
				ushort count = bw.ReadUInt16();
				for (int i = 0; i < count; i++)
				{
					GraphRequestedRawPoint p = new GraphRequestedRawPoint();
					p.time_index = bw.ReadUInt16();
					p.adc = bw.ReadUInt16();
					p.current_temperature = bw.ReadUInt16();
					p.step_temperature = bw.ReadUInt16();
				    p.integral = bw.ReadSingle();
				    p.current_pwm = bw.ReadUInt16();
				    p.ad7453reg0 = bw.ReadUInt16();
				    p.ad7453reg1 = bw.ReadUInt16();
					data.Add(p);
				}
				return data;
			}
			catch
			{
				return null;
			}
		}
	}
}
