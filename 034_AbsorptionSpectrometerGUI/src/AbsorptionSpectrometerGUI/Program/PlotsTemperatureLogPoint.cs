using System.Collections.Generic;

using System.Windows.Forms;
using HardwareDevices;

namespace AbsorptionSpectrometerGUI.Program
{
    public class PlotsTemperatureLogPoint
    {
        public PlotsTemperatureLogPoint(int time_index, ushort current_temperature, ushort step_temperature)
        {
            this.TimeIndex = time_index;

            this.CurrentTemperature = current_temperature;
            this.StepTemperature = step_temperature;
        }

        public int TimeIndex;
        public ushort CurrentTemperature;
        public ushort StepTemperature;
    }

    public class PlotsTemperatureLogPointList : List<PlotsTemperatureLogPoint> // необходимо только для генерика, а в отличие от IEnumerable, List дополнительно умеет Add, Clear
    {
    }
}
