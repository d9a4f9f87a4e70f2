using System.Runtime.InteropServices;

namespace HardwareDevices
{
    public class TBlockStatus
    {
        public bool Water; // прибор - Жидкий образец 
        public bool PressureAR; // прибор - Давление аргоновой линии 
        public bool Cuvette; // прибор - Кювета

        /// <summary>
        /// Конструктор (без параметров)
        /// </summary>
        public TBlockStatus()
        {
            Water = false;
            PressureAR = false;
            Cuvette = false;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        ///
        /// <param name="water">: Жидкий образец (прибор)</param>
        /// <param name="pressure_ar">: Давление аргоновой линии (прибор)</param>
        /// <param name="cuvette">: Кювета (прибор)</param>
        public TBlockStatus([MarshalAs(UnmanagedType.U1)] bool water, [MarshalAs(UnmanagedType.U1)] bool pressure_ar, [MarshalAs(UnmanagedType.U1)] bool cuvette)
        {
            this.Water = water;
            this.PressureAR = pressure_ar;
            this.Cuvette = cuvette;
        }

        /// <summary>
        /// Записать в структуру
        /// </summary>
        ///
        /// <param name="water">: Жидкий образец (прибор)</param>
        /// <param name="pressure_ar">: Давление аргоновой линии (прибор)</param>
        /// <param name="cuvette">: Кювета (прибор)</param>
        public void Set([MarshalAs(UnmanagedType.U1)] bool water, [MarshalAs(UnmanagedType.U1)] bool pressure_ar, [MarshalAs(UnmanagedType.U1)] bool cuvette)
        {
            this.Water = water;
            this.PressureAR = pressure_ar;
            this.Cuvette = cuvette;
        }

        /// <summary>
        /// Глубокое копирование
        /// </summary>

        public TBlockStatus Clone()
        {
            return (TBlockStatus)this.MemberwiseClone();
        }
    }
}

// namespace HardwareDevices
