/*
 * Holds one logged sample of the absorption device: a time index, an ADC reading, current and step
 * temperatures, an integral, the PWM output, and four gas channels both as raw readings and as
 * converted values. Every field is a value type, so the memberwise copy made by Clone is a fully
 * independent record.
 */
namespace HardwareDevices
{
    public class AbsorptionDeviceLogPoint
    {
        public uint time_index;
        public ushort adc;
        public ushort current_temperature;
        public ushort step_temperature;
        public float integral;
        public ushort current_pwm;
        public ushort gas0_raw;
        public ushort gas1_raw;
        public ushort gas2_raw;
        public ushort gas3_raw;
        public double gas0;
        public double gas1;
        public double gas2;
        public double gas3;

        /// <summary>
        /// Глубокое копирование
        /// </summary>
        public AbsorptionDeviceLogPoint Clone()
        {
            return (AbsorptionDeviceLogPoint)this.MemberwiseClone();
        }

        public AbsorptionDeviceLogPoint()
        {
            time_index = 0;
            adc = 0;
            current_temperature = 0;
            step_temperature = 0;
            integral = 0f;
            current_pwm = 0;
            gas0_raw = 0;
            gas1_raw = 0;
            gas2_raw = 0;
            gas3_raw = 0;
            gas0 = 0.0;
            gas1 = 0.0;
            gas2 = 0.0;
            gas3 = 0.0;
        }
    }
}
