/*
 * Holds one measurement method: pump timing, plasma power and flows, and mirror positions, plus
 * the path of the file it came from. The method's name is derived from that path. AreSettingsEqual
 * compares every measurement parameter but ignores FilePath, so the same settings held under two
 * different files count as equal. IsValid accepts a method only when a name can be derived from
 * its path.
 */
using System;
using System.IO;

namespace MicrowaveSpectrometerGUI
{
    /// <summary>
    /// Метод измерения
    /// </summary>
    public class MicrowaveMethod : ICloneable
    {
        #region Публичные поля

        /// <summary>
        /// Путь к файлу с методом
        /// </summary>
        public string FilePath = string.Empty;

        /// <summary>
        /// Использовать аргон для распылителя
        /// </summary>
        public bool UseNebulizerAr;

        /// <summary>
        /// Использовать воздух
        /// </summary>
        public bool UseAuxiliaryAir;

        /// <summary>
        /// Скорость потока насоса
        /// </summary>
        public decimal PumpSpeed = 6.0M;

        /// <summary>
        /// Автоостановка насоса после измерений
        /// </summary>
        public bool PumpAutoStop = false;

        /// <summary>
        /// Время измерения
        /// </summary>
        public decimal TakeTime = 5.0M;

        /// <summary>
        /// Забор пробы на турбо
        /// </summary>
        public bool TakeTurbo = true;

        /// <summary>
        /// Время промывки
        /// </summary>
        public decimal WashingTime = 10.0M;

        /// <summary>
        /// Промывка на турбо
        /// </summary>
        public bool WashingTurbo = true;

        /// <summary>
        /// Время стабилизации
        /// </summary>
        public decimal StabilizingTime = 10.0M;

        /// <summary>
        /// Мощность плазмы
        /// </summary>
        public decimal Power = 1200.0M;

        /// <summary>
        /// Скорость потока плазмы
        /// </summary>
        public decimal FlowSpeed_Plasma = 12.0M;

        /// <summary>
        /// Скорость потока промежуточного потока
        /// </summary>
        public decimal FlowSpeed_Auxiliary = 0.3M;

        /// <summary>
        /// Скорость потока распылителя, помимо поправки
        /// </summary>
        public decimal FlowSpeed_NebulizerGeneralSpeed = 0.45M;

        /// <summary>
        /// Использовать положение зеркала по оси
        /// </summary>
        public bool MirrorUseAxial = true;

        /// <summary>
        /// Положение зеркала по оси, в шагах
        /// </summary>
        public int MirrorPositionStepsAxial;

        /// <summary>
        /// Положение зеркала перпендикулярно оси, в шагах
        /// </summary>
        public int MirrorPositionStepsRadial;
        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public MicrowaveMethod()
        {
        }

        #endregion

        #region Методы

        /// <summary>
        /// Возвращает имя файла
        /// </summary>
        /// <returns>Имя файла</returns>
        public string GetName()
        {
            // Both a null and an empty path give an empty name instead of reaching Path.
            if (string.IsNullOrEmpty(FilePath))
            {
                return string.Empty;
            }

            // Example: "methods/steel.xml" gives "steel", because both the directory and the
            // extension are dropped.
            return Path.GetFileNameWithoutExtension(FilePath);
        }

        /// <summary>
        /// Создает копию объекта
        /// </summary>
        /// <returns>Запись</returns>
        public object Clone()
        {
            // A shallow copy is enough here because every field is a value type or an immutable
            // string.
            return (MicrowaveMethod)this.MemberwiseClone();
        }

        /// <summary>
        /// Сравнивает параметры метода с данным объектом
        /// </summary>
        /// <param name="method">Метод</param>
        /// <returns>true если равны по параметрам</returns>
        public bool AreSettingsEqual(MicrowaveMethod method)
        {
            // The same instance, or two nulls, count as equal without comparing any fields.
            if (Object.ReferenceEquals(this, method))
            {
                return true;
            }

            // Reached only when the references differ, so a null argument here always means the
            // two are not equal.
            if (method == null)
            {
                return false;
            }

            // FilePath is left out of the comparison, so only measurement parameters decide
            // equality; any new parameter field must be added to this list.
            if (
                this.PumpSpeed != method.PumpSpeed
                || this.TakeTime != method.TakeTime
                || this.TakeTurbo != method.TakeTurbo
                || this.WashingTime != method.WashingTime
                || this.WashingTurbo != method.WashingTurbo
                || this.StabilizingTime != method.StabilizingTime
                || this.Power != method.Power
                || this.FlowSpeed_Plasma != method.FlowSpeed_Plasma
                || this.FlowSpeed_Auxiliary != method.FlowSpeed_Auxiliary
                || this.FlowSpeed_NebulizerGeneralSpeed != method.FlowSpeed_NebulizerGeneralSpeed
                || this.UseNebulizerAr != method.UseNebulizerAr
                || this.UseAuxiliaryAir != method.UseAuxiliaryAir
                || this.PumpAutoStop != method.PumpAutoStop
                || this.MirrorUseAxial != method.MirrorUseAxial
                || this.MirrorPositionStepsAxial != method.MirrorPositionStepsAxial
                || this.MirrorPositionStepsRadial != method.MirrorPositionStepsRadial
                )
            {
                // The first differing field is enough, because the || chain stops at the first
                // true comparison.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Проверяет корректность записи
        /// </summary>
        /// <param name="method">Метод</param>
        /// <returns>true - запись корректна</returns>
        public static bool IsValid(MicrowaveMethod method)
        {
            // With a null method, ?. yields null and IsNullOrEmpty returns true, so null is
            // rejected without throwing; a method with an empty FilePath is rejected the same way.
            if (string.IsNullOrEmpty(method?.GetName()))
            {
                return false;
            }

            return true;
        }
        #endregion
    }

}
