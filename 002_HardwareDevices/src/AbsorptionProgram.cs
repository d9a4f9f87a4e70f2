/*
 * Describes one absorption program as a title, a global measurement frequency divider and an
 * ordered list of steps. Private helpers turn a step's user settings into numeric codes for the
 * device. Clone gives a copy whose step list can be edited without touching the original.
 */
using System;

namespace HardwareDevices
{
    public partial class AbsorptionProgram
    {
        public string Title = string.Empty;
        /// <summary>
        /// Static, so shared by all programs rather than copied per instance.
        /// </summary>
        public static ushort MaxStepsCount = 20;
        public static ushort Version = 15;
        public ushort FrequencyDivider = 1; // глобальный делитель частоты измерения сигнала
        public AbsorptionStepList Steps = new AbsorptionStepList();

        private ushort Convert_Regime(AbsorptionStep.AbsorptionUserRegime absorption_regime)
        {
            // Cleaning maps to 1; every other regime, including drying and cooling, maps to 0.
            ushort absorption_mode = 0;
            if (absorption_regime == AbsorptionStep.AbsorptionUserRegime.Cleaning)
            {
                absorption_mode = 1;
            }
            else
            {
                absorption_mode = 0;
            }

            return absorption_mode;
        } // Convert_Regime

        private ushort Convert_Outs(AbsorptionStep step)
        {
            ushort outs = 0;
            // Each enabled output sets one bit: Outs_ExternalGas 1, Outs_InternalGas 2,
            // Outs_Clorine 4, Outs_Venture 8, Outs_LampShutter 16, Outs_StartMAES 128; external
            // gas plus lamp shutter gives 17.
            outs = (ushort)(step.Outs_ExternalGas ? 1 : 0);
            if (step.Outs_InternalGas)
            {
                outs = (ushort)(outs | 2);
            }

            if (step.Outs_Clorine)
            {
                outs = (ushort)(outs | 4);
            }

            if (step.Outs_Venture)
            {
                outs = (ushort)(outs | 8);
            }

            if (step.Outs_LampShutter)
            {
                outs = (ushort)(outs | 16);
            }

            if (step.Outs_StartMAES)
            {
                outs = (ushort)(outs | 128);
            }

            return outs;
        } // Convert_Outs

        private ushort Convert_GasFlow(decimal gas_flow)
        {
            if (gas_flow == 0)
            {
                return 0;
            }

            float gas_flow_f;
            if (gas_flow < 0)
            {
                gas_flow_f = 0;
            }
            else
            {
                gas_flow_f = (float)gas_flow;
            }

            ushort raw_value = 0;
            // Linear search over 12-bit ADC codes: each code becomes volts (code*5/4095), and
            // above 1 V a cubic in volts gives a flow. The first code whose flow exceeds the
            // request is returned. At 5 V the cubic gives about 2.99, so larger requests run to
            // 4096 and are capped at 4070.
            while (true)
            {
                float int_raw_voltage = (float)(raw_value * 5.0 / 4095.0);
                if (int_raw_voltage > 1.0)
                {
                    float vol = (float)((double)int_raw_voltage * 0.0532f * int_raw_voltage * int_raw_voltage - (double)int_raw_voltage * 0.2417f * int_raw_voltage + (double)int_raw_voltage * 0.5486f - 0.3609f);
                    if (vol > gas_flow_f)
                    {
                        break;
                    }
                }

                raw_value = (ushort)(raw_value + 1U);
                if (raw_value >= 4096U)
                {
                    break;
                }
            }

            if (raw_value > 4070U)
            {
                raw_value = 4070;
            }

            return raw_value;
        } // Convert_GasFlow
        public AbsorptionProgram Clone()
        {
            var clone = (AbsorptionProgram)this.MemberwiseClone();
            clone.Steps = this.Steps.Clone();
            GC.KeepAlive(this);
            return clone;
        }
    } // class AbsorptionProgram
} // namespace HardwareDevices
