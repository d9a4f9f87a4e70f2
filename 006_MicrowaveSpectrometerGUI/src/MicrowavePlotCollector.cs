// Missing own code of the plug-in, written from its callers (MainUserControl.cs, .2.cs, .Analysis.cs)
// in the shape of 022's ICPPlotCollector: the device values during a measurement, kept as plots
// and stored with the spectrum.
using System;
using AtomNET;
using HardwareDevice_Microwave;

namespace MicrowaveSpectrometerGUI
{
    public class MicrowavePlotCollector
    {
        // Графики
        private PlotForStorage_Net plotFlowPlasma;
        private PlotForStorage_Net plotFlowNebulizer;
        private PlotForStorage_Net plotFlowAuxiliary;
        private PlotForStorage_Net plotVezuviiVoltage;
        private PlotForStorage_Net plotVezuviiPower;

        private string internalName = string.Empty;     // Внутреннее имя для сохранения в хранилище
        private string externalName = string.Empty;     // Внешнее имя для отображения

        private DateTime measurementStartTime = DateTime.MinValue;

        public MicrowavePlotCollector(string internal_name, string external_name)
        {
            this.internalName = internal_name;
            this.externalName = external_name;

            this.plotFlowPlasma = this.CreatePlot("Microwave.Flow.Plasma", "Поток газа «Плазма»", "Время", "л/мин");
            this.plotFlowAuxiliary = this.CreatePlot("Microwave.Flow.Auxiliary", "Поток газа «Промежуточный»", "Время", "л/мин");
            this.plotFlowNebulizer = this.CreatePlot("Microwave.Flow.Nebulizer", "Поток газа «Распылитель»", "Время", "л/мин");
            this.plotVezuviiVoltage = this.CreatePlot("Microwave.Vezuvii.Voltage", "Напряжение (Везувий)", "Время", "В");
            this.plotVezuviiPower = this.CreatePlot("Microwave.Vezuvii.Power", "Мощность (Везувий)", "Время", "Вт");
        }

        private PlotForStorage_Net[] AllPlots
        {
            get { return new[] { plotFlowPlasma, plotFlowNebulizer, plotFlowAuxiliary, plotVezuviiVoltage, plotVezuviiPower }; }
        }

        public void ClearPlots()
        {
            foreach (PlotForStorage_Net plot in AllPlots)
                plot.ClearAllPoints();
        }

        public void MeasurementStarts()
        {
            this.measurementStartTime = DateTime.Now;

            foreach (PlotForStorage_Net plot in AllPlots)
                plot.DateAndTime = this.measurementStartTime;
        }

        private PlotForStorage_Net CreatePlot(string name_id, string title, string xtitle, string ytitle)
        {
            PlotForStorage_Net plot = new PlotForStorage_Net();

            plot.Name = name_id;
            plot.SourceInternalName = this.internalName;
            plot.SourceTitle = this.externalName;
            plot.DateAndTime = DateTime.Now;
            plot.Title = title;
            plot.Comment = title;
            plot.XTitle = xtitle;
            plot.YTitle = ytitle;

            return plot;
        }

        public void CollectNewData(MicrowaveStatus status)
        {
            if (this.measurementStartTime == DateTime.MinValue)
                return;

            double xNewValue = (DateTime.Now - this.measurementStartTime).TotalSeconds;

            if (status?.Sensors != null)
            {
                this.plotFlowPlasma.AddPoint(xNewValue, (double)status.Sensors.FlowPlasma);
                this.plotFlowNebulizer.AddPoint(xNewValue, (double)status.Sensors.FlowNebulizer);
                this.plotFlowAuxiliary.AddPoint(xNewValue, (double)status.Sensors.FlowAuxiliary);
            }

            if (status?.Vezuvii != null)
            {
                this.plotVezuviiVoltage.AddPoint(xNewValue, (double)status.Vezuvii.Voltage);
                this.plotVezuviiPower.AddPoint(xNewValue, (double)status.Vezuvii.Power);
            }
        }

        public void SaveAllPlotsToSpectrumSPD(MiddleMan middle_man)
        {
            foreach (PlotForStorage_Net plot in AllPlots)
            {
                // Добавляем в хранилище
                if (middle_man.STORAGE_AddItem_ToCurrentStorage(plot, PlotForStorage_Net.Tag_Plot, 0) == false)
                    throw new ApplicationException("Не удалось сохранить график в хранилище");
            }
        }
    }
}
