/*
 * Pulls batches of temperature log points from the absorption device, keeps them in memory, and
 * offers static helpers to write them as a tab-separated file or turn them into plot points for a
 * time window. RequestLogIfNeeded throttles RequestLogNow to one successful request per second.
 * Each batch the device returns is appended to the collected list with no de-duplication.
 * ClearTemperatureLog empties only the local list, while ClearDeviceTemperatureLog asks the device
 * to clear its own.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Windows.Forms;
using HardwareDevices;
using Stuff;

namespace AbsorptionSpectrometerGUI.Program
{
    public class TemperatureLogSaver
    {
        public TemperatureLogSaver(HardwareDevices.AbsorptionDevice absorption_device)
        {
            absorptionDevice = absorption_device;
        }

        public AbsorptionDeviceLogPointList Points { get { return collectedPoints; } }

        public void ClearTemperatureLog()
        { 
            collectedPoints.Clear(); 
        }

        public void ClearDeviceTemperatureLog()
        {
            if (absorptionDevice != null)
            {
                this.absorptionDevice.ClearTemperatureLog();
            }
        }

        /// <summary>
        /// The first call always requests. The timestamp advances only on success, so a failed
        /// request is retried on the very next call rather than a second later.
        /// </summary>
        public void RequestLogIfNeeded()
        {
            DateTime timeNow = DateTime.Now;

            if (lastRunTime == DateTime.MinValue ||
                timeNow - lastRunTime >= this.PERIODIC_REQUESTS_TIME)
            {
                if(this.RequestLogNow())
                {
                    lastRunTime = timeNow;
                }
            }
        }

        public bool RequestLogNow()
        {
            AbsorptionDeviceLogPointList list = this.RequestData();

            if (list != null)
            {
                collectedPoints.AddRange(list);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any exception from the device call, including one caused by a null device, becomes null,
        /// which RequestLogNow reports as false without touching the collected points.
        /// </summary>
        AbsorptionDeviceLogPointList RequestData()
        {
            try
            {
                return this.absorptionDevice.GetTemperatureLog();
                
            }
            catch (Exception)
            {
            }

            return null;
        }

        private HardwareDevices.AbsorptionDevice absorptionDevice;
        private HardwareDevices.AbsorptionDeviceLogPointList collectedPoints = new AbsorptionDeviceLogPointList();

        private readonly TimeSpan PERIODIC_REQUESTS_TIME = TimeSpan.FromMilliseconds(1000);//1 секунда между точками - если тормозит, увеличиваем
        private DateTime lastRunTime = DateTime.MinValue;

        /// <summary>
        /// Overwrites any existing file with one header row, then one row per point in the same
        /// 14-column order. The integral and the four gas values are written with two decimals
        /// through NumbersHelper; the other columns use string.Format.
        /// </summary>
        public static void SaveRawToFile(AbsorptionDeviceLogPointList points, string filepath)
        {
            using (StreamWriter writer = new StreamWriter(filepath, false))
            {
                writer.WriteLine("TimeIndex" +
                                 "\tADC" +
                    "\tCurrentTemperature" +
                    "\tStepTemperature" +
                    "\tIntegral" +
                    "\tCurrentPWM" +
                    "\tGas0_ADC" +
                    "\tGas1_ADC" +
                    "\tGas2_ADC" +
                    "\tGas3_ADC" +
                    "\tGas0" +
                    "\tGas1" +
                    "\tGas2" +
                    "\tGas3"
                    );

                foreach (AbsorptionDeviceLogPoint p in points)
                {
                    writer.WriteLine(string.Format("{0}", p.time_index) + 
                        string.Format("\t{0}", p.adc) +
                        string.Format("\t{0}", p.current_temperature) +
                        string.Format("\t{0}", p.step_temperature) +
                        "\t" + NumbersHelper.DoubleToString(p.integral, "0.00") +
                        string.Format("\t{0}", p.current_pwm) +
                        string.Format("\t{0}", p.gas0_raw) +
                        string.Format("\t{0}", p.gas1_raw) +
                        string.Format("\t{0}", p.gas2_raw) +
                        string.Format("\t{0}", p.gas3_raw) + 
                        "\t" + NumbersHelper.DoubleToString(p.gas0, "0.00") + 
                        "\t" + NumbersHelper.DoubleToString(p.gas1, "0.00") + 
                        "\t" + NumbersHelper.DoubleToString(p.gas2, "0.00") + 
                        "\t" + NumbersHelper.DoubleToString(p.gas3, "0.00")
                        );
                }
            }
        }

        /// <summary>
        /// Keeps non-null points with start &lt;= time_index &lt; end; a missing bound means no
        /// limit on that side. When start is given, times are shifted so the start maps to 1, not
        /// 0: with start 5000 and end 8000, a point at 5000 becomes 1 and one at 7999 becomes 3000.
        /// Without start, times pass through unchanged.
        /// </summary>
        public static PlotsTemperatureLogPointList GetDataArray(AbsorptionDeviceLogPointList points, 
            int? start_time_including, int? end_time_not_including)
        {
            PlotsTemperatureLogPointList plotPoints = new PlotsTemperatureLogPointList();

            foreach (AbsorptionDeviceLogPoint p in points)
            {
                if (p == null)
                    continue;

                int time_index_abs = (int)(p.time_index); // время с начала измерения в мс

                if (start_time_including.HasValue)
                {
                    if (time_index_abs < start_time_including.Value)
                        continue;
                }

                if (end_time_not_including.HasValue)
                {
                    if (time_index_abs >= end_time_not_including.Value)
                        continue;
                }

                int add_or_subtract = 0;

                if (start_time_including.HasValue)
                    add_or_subtract = -start_time_including.Value + 1;

                int time_index = time_index_abs + add_or_subtract;

                plotPoints.Add(new PlotsTemperatureLogPoint(time_index, p.current_temperature, p.step_temperature));
            }

            return plotPoints;
        }
    }
}
