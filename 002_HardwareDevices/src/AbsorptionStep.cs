namespace HardwareDevices
{
    public class AbsorptionStep
    {
        public bool Outs_ExternalGas; // Внешний газ
        public bool Outs_InternalGas; // Внутренний газ
        public bool Outs_Clorine; // Хлор
        public bool Outs_Venture; // Вентиль подачи жидкости
        public bool Outs_LampShutter; // Включение затвора лампы
        public bool Outs_StartMAES; // Выдача сигнала "Пуск МАЭС"
        public AbsorptionUserRegime Regime; // Режим: сушка, очистка, пиролиз, атомизация, охлаждение печи
        public uint Time; // Время запуска выдачи температуры
        public ushort Temperature; // Температура нагревателя
        public ushort PWM_Limit; // Ограничение выдачи ШИМ: 0-нет, 1,2,3 - макс. мощность ШИМ, в десятках процентов
        public decimal Speed; // Скорость выдачи температуры (градусов в сек.) - лимит скорости
        public uint Clean_Period; // Период - время одного цикла очистки (сек.)
        public uint Clean_MaxPulse; // Продолжительность включения воздействия 1 в период (сек.)
        public ushort Clean_PulseNum; // Количество периодов
        public ushort MaxIntegral; // максимальный интеграл для этого шага
        public ushort FrequencyDivider; // Делитель частоты измерения для этого шага

        public decimal GasFlow_0_External; // Внешний газ
        public decimal GasFlow_1_Internal; // Внутренний газ
        public decimal GasFlow_2_Additional; // Дополнительный газ
        public decimal GasFlow_3_Lamp; // Газ лампы

        public int RealTimeLength
        {
            get
            {
                if (Regime == AbsorptionUserRegime.Cleaning)
                    return Clean_PulseNum * (int)Clean_Period;
                else
                    return (int)Time;
            }
        }

        /// <summary>
        /// Глубокое копирование
        /// </summary>
        public AbsorptionStep Clone()
        {
            return (AbsorptionStep)this.MemberwiseClone();
        }

        public AbsorptionStep()
        {
            Outs_ExternalGas = true;
            Outs_InternalGas = false;
            Outs_Clorine = false;
            Outs_Venture = false;
            Outs_LampShutter = false;
            Outs_StartMAES = false;

            Regime = AbsorptionUserRegime.Atomization;
            Time = 0;
            Temperature = 0;
            PWM_Limit = 0;
            Speed = 0;

            Clean_Period = 0;
            Clean_MaxPulse = 0;
            Clean_PulseNum = 0;

            MaxIntegral = 0;
            FrequencyDivider = 0;

            GasFlow_0_External = default(decimal);
            GasFlow_1_Internal = default(decimal);
            GasFlow_2_Additional = default(decimal);
            GasFlow_3_Lamp = default(decimal);
        } // default constructor

        public enum AbsorptionUserRegime
        {
            Drying,
            Cleaning,
            Pyrolysis,
            Atomization,
            Cooling
        }
        // AbsorptionUserRegime
    } // class AbsorptionStep
} // namespace HardwareDevices
