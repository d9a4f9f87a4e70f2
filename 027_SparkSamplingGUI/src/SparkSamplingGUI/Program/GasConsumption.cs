/*
 * Integrates a rate over time with the trapezoid rule, in value·minutes. Readings 6 s apart of 1.0
 * and 3.0 add 0.1 × 2 = 0.2. A gap longer than MaxTimeSpanForIntegration adds nothing, and
 * integration restarts from the new reading.
 */
using System;

namespace SparkSamplingGUI.Program
{
    public class GasConsumption
    {
        private double _TotalConsumption = 0;
        public double TotalConsumption { get { return _TotalConsumption; } }
        private DateTime _LastDateTime = DateTime.MinValue;
        private double _LastValue = double.NaN;

        public TimeSpan MaxTimeSpanForIntegration = TimeSpan.FromSeconds(10);

        public GasConsumption()
        {
            Reset();
        }

        public void Reset()
        {
            _TotalConsumption = 0;
            _LastDateTime = DateTime.MinValue;
            _LastValue = double.NaN;
        }

        public void Add(double val)
        {
            DateTime curr_dt = DateTime.Now;
            // NaN marks that no previous reading exists, so the first reading after Reset only
            // sets the starting point.
            if (!double.IsNaN(_LastValue))
                if ((curr_dt - _LastDateTime) <= MaxTimeSpanForIntegration)
                {
                    _TotalConsumption += (curr_dt - _LastDateTime).TotalMinutes * ((_LastValue + val) / 2);
                }

            _LastDateTime = curr_dt;

            _LastValue = val;
        }
    }
}
