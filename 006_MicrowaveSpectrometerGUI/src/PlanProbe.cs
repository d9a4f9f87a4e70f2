/*
 * Describes one sample entry in the measurement plan, with its name, its planned and completed
 * parallel counts and a blank flag, plus a list type for the plan. The list adds only an upper
 * bound constant to List<PlanProbe>.
 */
using System;
using System.Collections.Generic;

namespace MicrowaveSpectrometerGUI
{
    /// <summary>
    /// Позиция в плане измерений
    /// </summary>
    public class PlanProbe : ICloneable
    {
        /// <summary>
        /// Идентификатор образца
        /// </summary>
        public string Name = string.Empty;

        /// <summary>
        /// Количество параллелей
        /// </summary>
        public int ParallelsCount = 1;

        /// <summary>
        /// Сколько параллелей уже пройдено
        /// </summary>
        public int ParallelsDone;

        /// <summary>
        /// Является ли образец холостым
        /// </summary>
        public bool IsBlank;

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public PlanProbe()
        {
        }

        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="name">Идентификатор</param>
        /// <param name="parallels_count">Количество параллелей</param>
        public PlanProbe(string name, int parallels_count)
        {
            // The name and count are stored as given, with no check; ParallelsDone and IsBlank
            // keep their defaults of 0 and false.
            this.Name = name;
            this.ParallelsCount = parallels_count;
        }

        /// <summary>
        /// Создает копию объекта
        /// </summary>
        /// <returns>Копия объекта</returns>
        public object Clone()
        {
            // A shallow copy is enough because all fields are value types or an immutable string.
            return (PlanProbe)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Список образцов в плане
    /// </summary>
    public class PlanProbeList : List<PlanProbe>
    {
        /// <summary>
        /// Максимальное количество в плане
        /// </summary>
        public const int MaxProbesCount = 128;

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public PlanProbeList()
        {
        }
    }

}
