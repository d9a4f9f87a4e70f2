using HardwareDevices;

namespace Stuff
{
    /// <summary>
    /// Значения параметров этапа температурно-временной программы по умолчанию и их границы,
    /// для каждого режима: температура (°C), время (с), ограничение ШИМ, скорость нагрева (°C/с; 0 - без ограничения),
    /// делитель частоты (1 - 500 Гц, 9 - 100 Гц), расходы газов: внешний, внутренний, дополнительный (л/мин).
    /// "Программа без ограничений" (Config.ProgramWithoutLimits) проверяет только то, что прибор может выполнить.
    /// </summary>
    public static class AbsorptionStepsConsts
    {
        public enum Parameter
        {
            Temperature,
            Time,
            PWMLimit,
            Speed,
            FreqDiv,
            GasFlowExternal,
            GasFlowInternal,
            GasFlowAdditional
        }

        public enum Gas
        {
            Internal,
            Venture,
            Clorine
        }

        // Порядок режимов - как в AbsorptionStep.AbsorptionUserRegime: сушка, чистка, пиролиз, атомизация, охлаждение.
        // Порядок параметров - как в Parameter.
        private static readonly decimal[,] Defaults =
        {
            { 120, 30, 0, 10, 1, 1.5m, 0.3m, 0 },
            { 2500, 2, 0, 0, 1, 1.5m, 0.3m, 0 },
            { 600, 20, 0, 100, 1, 1.5m, 0.3m, 0 },
            { 2200, 3, 0, 0, 1, 1.5m, 0, 0 },
            { 0, 20, 0, 0, 1, 1.5m, 0.3m, 0 },
        };

        private static readonly decimal[,] Minimums =
        {
            { 20, 0.1m, 0, 0, 1, 0, 0, 0 },
            { 20, 0.1m, 0, 0, 1, 0, 0, 0 },
            { 20, 0.1m, 0, 0, 1, 0, 0, 0 },
            { 20, 0.1m, 0, 0, 1, 0, 0, 0 },
            { 0, 0.1m, 0, 0, 1, 0, 0, 0 },
        };

        private static readonly decimal[,] Maximums =
        {
            { 3000, 999, 6250, 3000, 9, 3, 1, 1 },
            { 3000, 999, 6250, 3000, 9, 3, 1, 1 },
            { 3000, 999, 6250, 3000, 9, 3, 1, 1 },
            { 3000, 999, 6250, 3000, 9, 3, 1, 1 },
            { 0, 999, 0, 0, 9, 3, 1, 1 },
        };

        // Без ограничений: от нуля до предела прибора (расход газа - до 3 л/мин, см. AbsorptionProgram.Convert_GasFlow)
        private static readonly decimal[] LimitlessMaximums = { 3000, 9999, 6250, 10000, 9, 3, 3, 3 };

        // Внутренний газ, вентиль подачи жидкости, хлор; при атомизации внутренний газ останавливается.
        private static readonly bool[,] DefaultGases =
        {
            { true, false, false },
            { true, false, false },
            { true, false, false },
            { false, false, false },
            { true, false, false },
        };

        public static decimal GetDefault(AbsorptionStep.AbsorptionUserRegime regime, Parameter parameter)
        {
            return Defaults[(int)regime, (int)parameter];
        }

        public static decimal GetMin(AbsorptionStep.AbsorptionUserRegime regime, Parameter parameter, bool without_limits)
        {
            return without_limits ? (parameter == Parameter.FreqDiv ? 1 : 0) : Minimums[(int)regime, (int)parameter];
        }

        public static decimal GetMax(AbsorptionStep.AbsorptionUserRegime regime, Parameter parameter, bool without_limits)
        {
            return without_limits ? LimitlessMaximums[(int)parameter] : Maximums[(int)regime, (int)parameter];
        }

        public static bool GetDefaultGas(AbsorptionStep.AbsorptionUserRegime regime, Gas gas)
        {
            return DefaultGases[(int)regime, (int)gas];
        }

        // Чистка: период 1 с, импульс 0,5 с, 3 периода (времена в мс, как в AbsorptionStep)
        public static uint GetDefaultClean_Period()
        {
            return 1000;
        }

        public static uint GetDefaultClean_MaxPulse()
        {
            return 500;
        }

        public static ushort GetDefaultClean_PulseNum()
        {
            return 3;
        }
    }
}
