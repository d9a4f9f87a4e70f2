/*
 * Holds the data and background machinery used while the ICP device measures: sample-plan entries,
 * a periodic status poller and a collector that turns status readings into time plots.
 * StatusRequester runs a task that reads ICPStatus about every 100 ms and hands each reading,
 * possibly null, to a callback on that worker thread; ICPPlotCollector.CollectNewData accepts such
 * readings, null included. The collector records nothing until MeasurementStarts sets its start
 * time, and SaveAllPlotsToSpectrumSPD writes its plots into the current storage. The poller is
 * stopped through FinishAskAndGo or FinishAskAndWait, which cancel the token shared with the
 * worker.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using HardwareDevice_ICP;
using AutoSampler2D;
using AtomNET;


namespace ICPSpectrometerGUI
{
    // Описывает пробирку в плане
    public class PlanProbe : ICloneable
    {
        /// <summary>
        /// A new entry gets an empty name and one parallel unless the two-argument constructor is
        /// used.
        /// </summary>
        public string Name = string.Empty;
        public int ParallelsCount = 1;

        public bool IsBlank = false;            // Холостая проба?
        public int ParallelsDone = 0;           // Уже сделано параллелей

        public PlanProbe() { }

        public PlanProbe(string name, int parallels_count)
        {
            this.Name = name;
            this.ParallelsCount = parallels_count;
        }

        /// <summary>
        /// A shallow copy is complete here because every field is a value type or an immutable
        /// string; ParallelsDone is copied too, so a clone carries on the same progress count.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone() as PlanProbe;
        }
    }

    // Список пробирок в плане
    public class PlanProbeList : List<PlanProbe>
    {
        /// <summary>
        /// Kept as a constant only; Add is the ordinary List method and does not check it.
        /// </summary>
        public const int MaxProbesCount = 128;
    }





    // Класс для фонового снятия состояния
    // при использовании в многопоточном варианте

    public class StatusRequester
    {
        private ICPDevice icpDevice = null;
        /// <summary>
        /// Reset by Start, then set by IsWorking once the task has ended and by FinishAskAndWait
        /// when its wait throws.
        /// </summary>
        public bool wasCancelled = false;
        /// <summary>
        /// Holds the task's AggregateException when it faulted, or the exception FinishAskAndWait
        /// caught; null after Start and after a cancellation.
        /// </summary>
        public Exception cancelledByException = null;
        private CancellationTokenSource cancellationTokenSource = null;
        /// <summary>
        /// Taken from the source in Start and checked by DoWork before and after each read and on
        /// every sleep step.
        /// </summary>
        private CancellationToken cancellationToken;
        private Task workTask = null;
        /// <summary>
        /// Called on the worker thread, not the caller's, with each reading, which is null when the
        /// read failed; WinForms controls touched from it need marshalling to their UI thread.
        /// </summary>
        public OnStatusReadOnSecondThreadDelegate onStatusReadOnSecondThreadDelegate = null;
        
        /// <summary>
        /// Passed unchanged to ICPDevice.GetStatus on every poll.
        /// </summary>
        public bool requestVezuvii = true;
        
        // Таймаут для промежуточных действий
        readonly private TimeSpan SLEEPING_TIME = TimeSpan.FromMilliseconds(1.0);
        /// <summary>
        /// One polling cycle is measured from the end of the callback; SLEEPING_TIME steps of 1 ms
        /// inside it let a cancellation be noticed without waiting out the whole 100 ms.
        /// </summary>
        readonly private TimeSpan PERIODIC_REQUESTS_TIME = TimeSpan.FromMilliseconds(100.0);

        public delegate void OnStatusReadOnSecondThreadDelegate(ICPStatus status);

        public StatusRequester(ICPDevice icp_device)
        {
            this.icpDevice = icp_device;
        }
        
        /// <summary>
        /// Any state before completion counts as working; once the task has finished, the getter
        /// also copies its outcome into wasCancelled and cancelledByException, so reading this
        /// property has side effects.
        /// </summary>
        public bool IsWorking
        {
            get
            {
                if(this.workTask == null)
                    return false;
                
                bool isWorking = this.workTask.Status == TaskStatus.Running ||
                                 this.workTask.Status == TaskStatus.WaitingForActivation ||
                                 this.workTask.Status == TaskStatus.WaitingForChildrenToComplete ||
                                 this.workTask.Status == TaskStatus.WaitingToRun;
                
                if(isWorking == false)
                {
                    this.wasCancelled = this.workTask.IsCanceled == true;
                    
                    // A cancelled task leaves cancelledByException unchanged; only a faulted one
                    // fills it.
                    if(this.workTask.IsCanceled == false && this.workTask.IsFaulted == true)
                    {
                        this.cancelledByException = this.workTask.Exception;
                    }
                }
                
                return isWorking;
            }
        }

        /// <summary>
        /// Returns false and leaves the live task alone if one is still working; otherwise it makes
        /// a fresh CancellationTokenSource, since a source that was cancelled stays cancelled.
        /// </summary>
        public bool Start()
        {
            if(this.IsWorking == true)
                return false;
            
            this.wasCancelled = false;
            this.cancelledByException = null;
            
            this.cancellationTokenSource = new CancellationTokenSource();
            this.cancellationToken = this.cancellationTokenSource.Token;

            // Passing the same token here makes the task end in the Canceled state, not Faulted,
            // when DoWork throws from ThrowIfCancellationRequested.
            this.workTask = new Task(() => DoWork(), this.cancellationToken);
            this.workTask.Start();

            return true;
        }
        
        /// <summary>
        /// Only requests cancellation and returns at once; before Start it does nothing, and after
        /// the first request further calls change nothing.
        /// </summary>
        public void FinishAskAndGo()
        {
            if(this.workTask == null)
                return;
            
            if(this.cancellationTokenSource.IsCancellationRequested == false)
            {
                this.cancellationTokenSource.Cancel();
            }
        }
        
        /// <summary>
        /// Returns Wait's result, false if the task is still running when the timeout expires; when
        /// Wait throws, the task has ended, so the outcome is recorded and true is returned; before
        /// any Start it returns true at once.
        /// </summary>
        public bool FinishAskAndWait(int timeout_milliseconds)
        {
            if(this.workTask == null)
                return true;
            
            this.FinishAskAndGo();
            
            try
            {
                return this.workTask.Wait(TimeSpan.FromMilliseconds(timeout_milliseconds));
            }
            catch(OperationCanceledException)
            {
                this.wasCancelled = true;
                this.cancelledByException = null;
            }
            catch(AggregateException ex) when (ex.InnerException is OperationCanceledException)
            {
                // A cancellation through the token normally arrives here, as a
                // TaskCanceledException inside the AggregateException that Wait throws.
                this.wasCancelled = true;
                this.cancelledByException = null;
            }
            catch(Exception ex)
            {
                this.wasCancelled = false;
                this.cancelledByException = ex;
            }
            
            return true;
        }
        
        public bool FinishAskAndWait()
        {
            // A TimeSpan of -1 ms makes Task.Wait wait without limit.
            return this.FinishAskAndWait(-1);
        }
        
        // Основная расчетная функция в отдельном потоке
        private void DoWork()
        {
            // Each cycle checks for cancellation, reads the status, checks again so that a reading
            // taken after a cancel request is not delivered, calls the callback, then waits out
            // the period; the loop ends only through an exception, either from the token or from
            // the callback, which faults the task.
            while(true)
            {
                this.cancellationToken.ThrowIfCancellationRequested();
                
                ICPStatus status = this.GetStatus();
                
                this.cancellationToken.ThrowIfCancellationRequested();
                
                if(this.onStatusReadOnSecondThreadDelegate != null)
                    this.onStatusReadOnSecondThreadDelegate(status);
                
                DateTime now = DateTime.Now;
                
                // If the callback returns at time t, this loop sleeps in 1 ms steps until t + 100
                // ms, so a full cycle is 100 ms plus the time spent in GetStatus and the callback.
                while(DateTime.Now < now + this.PERIODIC_REQUESTS_TIME)
                {
                    this.cancellationToken.ThrowIfCancellationRequested();
                    
                    Thread.Sleep(this.SLEEPING_TIME);
                }
            }
        }
        
        /// <summary>
        /// Turns any device error into null, so one failed read does not end the polling loop;
        /// every caller and the callback must allow for null.
        /// </summary>
        public ICPStatus GetStatus()
        {
            try
            {
                return this.icpDevice.GetStatus(this.requestVezuvii);
            }
            catch(Exception)
            {
                return null;
            }
        }
    }










    /// <summary>
    /// Keeps five time plots, of three gas flows and of generator voltage and power, each tagged
    /// with this collector's internal and external names.
    /// </summary>
    public class ICPPlotCollector
    {
        // Графики
        private PlotForStorage_Net plotFlowPlasma;
        private PlotForStorage_Net plotFlowNebulizer;
        private PlotForStorage_Net plotFlowAuxiliary;
        private PlotForStorage_Net plotGeneratorVoltage;
        private PlotForStorage_Net plotGeneratorPower;

        private string internalName = string.Empty;     // Внутреннее имя для сохранения в хранилище
        private string externalName = string.Empty;     // Внешнее имя для отображения

        /// <summary>
        /// MinValue means no measurement has started; CollectNewData ignores readings while it
        /// holds.
        /// </summary>
        private DateTime measurementStartTime = DateTime.MinValue;



        public ICPPlotCollector(string internal_name, string external_name)
        {
            this.internalName = internal_name;
            this.externalName = external_name;

            // The plots exist from construction on, which is why CollectNewData calls AddPoint on
            // them without null checks.
            this.CreatePlots();
        }
        
        
        // Создаем графики для того, чтобы все параметры записывать и сохранять потом вместе со спектром в .spd
        // Функция создаёт новые объекты для графиков (дорогая операция, лучше не вызывать слишком часто)
        private void CreatePlots()
        {
            this.plotFlowPlasma = this.CreatePlot("ICP.Flow.Plasma",
                "Поток газа «Плазма»",
                "Внешний поток в горелке, участвует в охлаждении горелки и формировании микроволновой плазмы",
                "Время", "л/мин");
                
            this.plotFlowAuxiliary = this.CreatePlot("ICP.Flow.Auxiliary",
                "Поток газа «Промежуточный»",
                "Промежуточный поток газа в горелке, участвует в защите инжектора горелки от разрушения",
                "Время", "л/мин");
                
            this.plotFlowNebulizer = this.CreatePlot("ICP.Flow.Nebulizer",
                "Поток газа «Распылитель»",
                "Поток газа «Распылитель»",
                "Время", "л/мин");
                
            this.plotGeneratorVoltage = this.CreatePlot("ICP.Generator.Voltage",
                "Напряжение (генератор)",
                "Напряжение (генератор)",
                "Время", "В");
                
            this.plotGeneratorPower = this.CreatePlot("ICP.Generator.Power",
                "Мощность (генератор)",
                "Мощность (генератор)",
                "Время", "Вт");
        }

        /// <summary>
        /// Empties the points but keeps the plot objects and their metadata, avoiding the cost of
        /// CreatePlots.
        /// </summary>
        public void ClearPlots()
        {
            this.plotFlowPlasma?.ClearAllPoints();
            this.plotFlowNebulizer?.ClearAllPoints();
            this.plotFlowAuxiliary?.ClearAllPoints();
            this.plotGeneratorVoltage?.ClearAllPoints();
            this.plotGeneratorPower?.ClearAllPoints();
        }
        
        /// <summary>
        /// Sets the time origin for x values and stamps it on every plot; old points are not
        /// removed, so they remain unless ClearPlots is called.
        /// </summary>
        public void MeasurementStarts()
        {
            DateTime now = DateTime.Now;
            
            this.measurementStartTime = now;
            
            if(this.plotFlowPlasma != null)
                this.plotFlowPlasma.DateAndTime = now;
            
            if(this.plotFlowNebulizer != null)
                this.plotFlowNebulizer.DateAndTime = now;
            
            if(this.plotFlowAuxiliary != null)
                this.plotFlowAuxiliary.DateAndTime = now;
            
            if(this.plotGeneratorVoltage != null)
                this.plotGeneratorVoltage.DateAndTime = now;
            
            if(this.plotGeneratorPower != null)
                this.plotGeneratorPower.DateAndTime = now;
        }


        // Функция создаёт новый объект для графика (дорогая операция, лучше не вызывать слишком часто)
        private PlotForStorage_Net CreatePlot(string name_id, string title, string comment, string xtitle, string ytitle)
        {
            DateTime now = DateTime.Now;

            PlotForStorage_Net plot = new PlotForStorage_Net();

            plot.Name = name_id;
            // Name is the fixed identifier such as ICP.Flow.Plasma, while the source names link
            // the plot to the device names given to the constructor.
            plot.SourceInternalName = this.internalName;
            plot.SourceTitle = this.externalName;
            // Provisional only: MeasurementStarts overwrites DateAndTime with the start of the
            // run.
            plot.DateAndTime = now;

            plot.Title = title;
            plot.Comment = comment;

            plot.XTitle = xtitle;
            plot.YTitle = ytitle;

            return plot;
        }

        /// <summary>
        /// x is the number of seconds since MeasurementStarts, so a reading 2.5 s after the start
        /// becomes x = 2.5; flow plots get a point only when Sensors is present and generator plots
        /// only when Vezuvii is present, so the two groups can end with different point counts, and
        /// a null status adds nothing.
        /// </summary>
        public void CollectNewData(ICPStatus status)
        {
            if(this.measurementStartTime == DateTime.MinValue)
                return;
            
            double xNewValue = (DateTime.Now - this.measurementStartTime).TotalSeconds;
            
            if(status?.Sensors != null)
            {
                this.plotFlowPlasma.AddPoint(xNewValue, (double)status.Sensors.FlowPlasma);
                this.plotFlowNebulizer.AddPoint(xNewValue, (double)status.Sensors.FlowNebulizer);
                this.plotFlowAuxiliary.AddPoint(xNewValue, (double)status.Sensors.FlowAuxiliary);
            }
            
            if(status?.Vezuvii != null)
            {
                this.plotGeneratorVoltage.AddPoint(xNewValue, (double)status.Vezuvii.Voltage);
                this.plotGeneratorPower.AddPoint(xNewValue, (double)status.Vezuvii.Power);
            }
        }

        /// <summary>
        /// Adds the five plots in a fixed order to the storage MiddleMan currently has open and
        /// stops at the first failure, so the plots after it are not added.
        /// </summary>
        public void SaveAllPlotsToSpectrumSPD(MiddleMan middle_man)
        {
            SavePlotToSpectrumSPD(middle_man, this.plotFlowPlasma);
            SavePlotToSpectrumSPD(middle_man, this.plotFlowNebulizer);
            SavePlotToSpectrumSPD(middle_man, this.plotFlowAuxiliary);
            SavePlotToSpectrumSPD(middle_man, this.plotGeneratorVoltage);
            SavePlotToSpectrumSPD(middle_man, this.plotGeneratorPower);
        }

        private static void SavePlotToSpectrumSPD(MiddleMan middle_man, PlotForStorage_Net plot)
        {
            // Добавляем в хранилище
            bool added = middle_man.STORAGE_AddItem_ToCurrentStorage(plot, PlotForStorage_Net.Tag_Plot, 0);

            // A false result becomes an exception so that SaveAllPlotsToSpectrumSPD cannot pass
            // over a plot that was not stored.
            if(added == false)
                throw new ApplicationException("Не удалось сохранить график в хранилище");
        }
    }
}
