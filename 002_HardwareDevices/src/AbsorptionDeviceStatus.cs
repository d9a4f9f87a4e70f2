using System;
using System.Collections.Generic;

namespace HardwareDevices
{
    public class AbsorptionDeviceStatus
    {
        public uint Time; // прибор - Текущее время (мс)
        public ushort StepNumber; // прибор - Текущий номер шага (с 0)
        public TWorkStatus WorkStatus; // прибор - Текущее рабочее состояние
        public ushort Temperature; // прибор - Текущая температура ^C
        public TBlockStatus BlockStatus; // прибор - Здоровье различных блокировок
        public ushort CurrPWM; // прибор - Подаваемый ШИМ
        public ushort AdcValue; // прибор - Значение АЦП
        public ushort AdcGasFlow0; // прибор - Значение АЦП для газового расхода 0
        public ushort AdcGasFlow1; // прибор - Значение АЦП для газового расхода 1
        public ushort AdcGasFlow2; // прибор - Значение АЦП для газового расхода 2
        public ushort AdcGasFlow3; // прибор - Значение АЦП для газового расхода 3
        public decimal GasFlow0;
        public decimal GasFlow1;
        public decimal GasFlow2;
        public decimal GasFlow3;
        public ushort LampState; // прибор - Состояние работы лампы
        public ushort GasCurrent0;
        public ushort GasCurrent1;
        public ushort GasCurrent2;
        public List<byte> RawData;


        // --------------------
        // Определения процедур
        // --------------------

        /// <summary>
        /// Глубокое копирование
        /// </summary>

        public AbsorptionDeviceStatus Clone()
        {
            var clone = (AbsorptionDeviceStatus)this.MemberwiseClone();
            var copyblock = this.BlockStatus;
            if (copyblock != null)
            {
                clone.BlockStatus = copyblock.Clone();
            }
            if (this.RawData != null)
            {
                clone.RawData = new List<byte>(this.RawData);
            }
            GC.KeepAlive(this);
            return clone;
        }

        public AbsorptionDeviceStatus()
        {
            Time = 0;
            StepNumber = 0;
            WorkStatus = TWorkStatus.WaitingForMeasurement;
            Temperature = 0;
            BlockStatus = new TBlockStatus();
            CurrPWM = 0;
            AdcGasFlow0 = 0;
            AdcGasFlow1 = 0;
            AdcGasFlow2 = 0;
            AdcGasFlow3 = 0;
            GasFlow0 = default(decimal);
            GasFlow1 = default(decimal);
            GasFlow2 = default(decimal);
            GasFlow3 = default(decimal);
            LampState = 0;
            GasCurrent0 = 0;
            GasCurrent1 = 0;
            GasCurrent2 = 0;
            RawData = null;
        } // default constructor
    } // class AbsorptionDeviceStatus
} // namespace HardwareDevices
