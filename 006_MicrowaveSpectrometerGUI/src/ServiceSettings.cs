/*
 * Holds the service settings with their defaults. Plain fields carry the flow, valve and magnetron
 * defaults, and the constructor fills in both mirror calibration ranges. Clone gives the copy its
 * own valve array, check limits and calibration objects, so edits to a copy do not reach the
 * original.
 */
using System;

namespace MicrowaveSpectrometerGUI
{
    /// <summary>
    /// Класс сервисных настроек
    /// </summary>
    public class ServiceSettings : ICloneable
    {
        /// <summary>
        /// Использовать автоматический пробоотборник
        /// </summary>
        public bool Autosampler_Use;

        /// <summary>
        /// Адрес автоматического пробоотборника (Modbus TCP): этот компьютер, если не задан другой
        /// </summary>
        public string Autosampler_IPAddress = "127.0.0.1";
        public int Autosampler_IPPort = 502;

        /// <summary>
        /// Начальные клапаны
        /// </summary>
        public static readonly bool[] DefaultGasFlows_Start = new bool[] { true, false, false, false, true, false, false };

        /// <summary>
        /// Скорость плазмы, л/мин, до розжига
        /// </summary>
        public decimal Burning_FlowPlasma = 10.0M;

        /// <summary>
        /// Состояние клапанов, до розжига
        /// </summary>
        public bool[] Burning_Valves = (bool[])DefaultGasFlows_Start.Clone();

        /// <summary>
        /// Использование Vezuvii
        /// </summary>
        public bool UseVezuvii = true;

        /// <summary>
        /// Время прогрева магнетрона
        /// </summary>
        public decimal MagnetronBurningTime = 7.0M;

        /// <summary>
        /// Мощность прогрева магнетрона
        /// </summary>
        public decimal MagnetronBurningPower = 50;

        /// <summary>
        /// Мощность магнетрона после розжига
        /// </summary>
        public decimal MagnetronWorkingPower = 1200;

        /// <summary>
        /// Настройки проверки перед горением и в процессе работы
        /// </summary>
        public PlasmaCheckLimits CheckLimits = new PlasmaCheckLimits();

        /// <summary>
        /// Калибровка зеркала по оси
        /// </summary>
        public MirrorCalibration MirrorCalibrationAxial = new MirrorCalibration();

        /// <summary>
        /// Разрешить использование калибровки зеркала перпендикулярно оси
        /// </summary>
        public bool MirrorCalibration_AllowRadial = true;

        /// <summary>
        /// Калибровка зеркала перпендикулярно оси
        /// </summary>
        public MirrorCalibration MirrorCalibrationRadial = new MirrorCalibration();

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ServiceSettings()
        {
            // The axial range is centred on its zero point: 336 − 301 = 35 and 371 − 336 = 35 on
            // each side.
            MirrorCalibrationAxial.From = 301;
            MirrorCalibrationAxial.To = 371;
            MirrorCalibrationAxial.ZeroValue = 336;
            MirrorCalibrationAxial.DefaultValue = 336;
            MirrorCalibrationAxial.StepSize = 0.2M;

            // The radial range runs downward, with From greater than To, and its zero and default
            // values sit at the From end.
            MirrorCalibrationRadial.From = 255;
            MirrorCalibrationRadial.To = 185;
            MirrorCalibrationRadial.ZeroValue = 255;
            MirrorCalibrationRadial.DefaultValue = 255;
            MirrorCalibrationRadial.StepSize = 0.25M;
        }

        /// <summary>
        /// Дублирование настроек
        /// </summary>
        /// <returns>Копия объекта с теме же настройками</returns>
        public object Clone()
        {
            // MemberwiseClone copies the value fields; the four reference fields below would still
            // point at the original's objects, so each is replaced with a copy of its own.
            ServiceSettings result = (ServiceSettings)this.MemberwiseClone();
            // The bool array's Clone copies all its elements, so the valve states of the copy are
            // independent of the original.
            result.Burning_Valves = (bool[])this.Burning_Valves.Clone();
            result.CheckLimits = (PlasmaCheckLimits)this.CheckLimits.Clone();
            result.MirrorCalibrationAxial = (MirrorCalibration)this.MirrorCalibrationAxial.Clone();
            result.MirrorCalibrationRadial = (MirrorCalibration)this.MirrorCalibrationRadial.Clone();

            // The cast only matches the object return type that ICloneable requires.
            return (ServiceSettings)result;
        }
    }
}
