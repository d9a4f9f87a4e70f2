using System.IO;

namespace HardwareDevices
{
    public partial class AbsorptionProgram
    {
        /// <summary>
        /// The program as the device takes it: version, frequency divider, step count, then each step
        /// (outs, regime, time, temperature, PWM limit, speed, cleaning period, pulse, pulse count,
        /// maximum integral, frequency divider, gas flows 0-3 as ADC values).
        /// </summary>
        internal void Write(BinaryWriter writer)
        {
            writer.Write(Version);
            writer.Write(FrequencyDivider);
            writer.Write((ushort)Steps.Count);
            foreach (AbsorptionStep step in Steps)
            {
                writer.Write(Convert_Outs(step));
                writer.Write(Convert_Regime(step.Regime));
                writer.Write(step.Time);
                writer.Write(step.Temperature);
                writer.Write(step.PWM_Limit);
                writer.Write((ushort)step.Speed);
                writer.Write(step.Clean_Period);
                writer.Write(step.Clean_MaxPulse);
                writer.Write(step.Clean_PulseNum);
                writer.Write(step.MaxIntegral);
                writer.Write(step.FrequencyDivider);
                writer.Write(Convert_GasFlow(step.GasFlow_0_External));
                writer.Write(Convert_GasFlow(step.GasFlow_1_Internal));
                writer.Write(Convert_GasFlow(step.GasFlow_2_Additional));
                writer.Write(Convert_GasFlow(step.GasFlow_3_Lamp));
            }
        }
    }
}
