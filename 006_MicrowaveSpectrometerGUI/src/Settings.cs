/*
 * Holds two parts of the service settings. One is a linear calibration that maps mirror motor
 * steps to physical positions and back, clamping steps into the calibrated range both ways. The
 * other is the set of flow limits checked while the plasma is burning and while it is working.
 * Both classes copy with MemberwiseClone, which yields independent copies because all their fields
 * are value types.
 */
using System;
using System.Linq;
using XMLAdvanced_Net;

namespace MicrowaveSpectrometerGUI
{
    //------------------------------------------------------------------------------------
    // Калибровка зеркала
    //------------------------------------------------------------------------------------

    // калибровка делается линейкой - At = (Xt - Z) * S
    // мы меняем количество точек и ZeroValue чтобы получить соответствие между From точкой и 0-м мм
    // но это не эквивалентно линейкам мотора т.к From может быть не равно 0

    public class MirrorCalibration : ICloneable
    {
        public MirrorCalibration()
        { }

        public MirrorCalibration(int from, int to, decimal step_size, int zero_value, int default_value)
        {
            From = from;
            To = to;
            StepSize = step_size;
            ZeroValue = zero_value;
            DefaultValue = default_value;
        }

        public Object Clone()
        {
            return MemberwiseClone() as MirrorCalibration;
        }

        /// <summary>
        /// From greater than To marks an inverted calibration; the conversions then flip the sign
        /// and clamp with the bounds swapped.
        /// </summary>
        public bool IsInverted
        {
            get { return From > To; }
        }

        /// <summary>
        /// Result is (clamped steps − ZeroValue) × StepSize, negated when inverted. With From 0, To
        /// 1000, StepSize 0.01 and ZeroValue 200, 500 steps gives 3.00, while 1200 steps is first
        /// clamped to 1000 and gives 8.00. Inverted with From 1000, To 0 and ZeroValue 800, 500
        /// steps gives −(500 − 800) × 0.01 = 3.00.
        /// </summary>
        public static decimal ConvertStepsToPhys(MirrorCalibration calibration, int steps)
        {
            decimal scale = calibration.StepSize;
            int steps_min = calibration.From;
            int steps_max = calibration.To;
            int steps_zero = calibration.ZeroValue;
            int invert = (calibration.IsInverted) ? -1 : 1;

            int steps_limited = LimitSteps(calibration, steps);

            return invert * (steps_limited - steps_zero) * scale;
        }

        /// <summary>
        /// Inverse of ConvertStepsToPhys: phys / StepSize, sign-flipped when inverted, plus
        /// ZeroValue, rounded half away from zero, then clamped. Non-inverted with StepSize 0.01
        /// and ZeroValue 200, 3.005 gives 300.5 + 200 = 500.5, which rounds to 501. A zero StepSize
        /// makes the decimal division throw DivideByZeroException, and a result outside the int
        /// range makes the cast throw OverflowException.
        /// </summary>
        public static int ConvertPhysToSteps(MirrorCalibration calibration, decimal phys)
        {
            decimal scale = calibration.StepSize;
            int steps_min = calibration.From;
            int steps_max = calibration.To;
            int steps_zero = calibration.ZeroValue;

            // округляем до ближайшей целой точки в нужную сторону
            int steps = (int)Math.Round((decimal)((calibration.IsInverted) ? -1 : 1) * phys / scale + steps_zero, MidpointRounding.AwayFromZero);
            return LimitSteps(calibration, steps);
        }

        /// <summary>
        /// Clamps steps into [From, To], or [To, From] for an inverted calibration, so values past
        /// either end stick to the nearest bound.
        /// </summary>
        private static int LimitSteps(MirrorCalibration calibration, int steps)
        {
            if (!calibration.IsInverted)
            {
                return Math.Min(Math.Max(steps, calibration.From), calibration.To);
            }
            else
            {
                return Math.Min(Math.Max(steps, calibration.To), calibration.From);
            }
        }

        public int From = 0;
        public int To = 10;
        public decimal StepSize = 1;
        public int ZeroValue = 0;
        public int DefaultValue = 0;
    }

    //----------------------------------------------------------------------------------
    // настройки проверки параметров
    //----------------------------------------------------------------------------------

    public class PlasmaCheckLimits : ICloneable
    {
        public PlasmaCheckLimits()
        { }

        public Object Clone()
        {
            return MemberwiseClone() as PlasmaCheckLimits;
        }

        /// <summary>
        /// Each Check flag decides whether its limit applies. By default all working limits are
        /// checked, but while burning only the plasma flow is.
        /// </summary>
        public bool Burning_Check_FlowPlasma = true;
        public bool Burning_Check_FlowNebulizer = false;
        public bool Burning_Check_FlowAuxiliary = false;
        public decimal Burning_Limit_FlowPlasma = 10;
        public decimal Burning_Limit_FlowNebulizer = 0;
        public decimal Burning_Limit_FlowAuxiliary = 0;

        public bool Working_Check_FlowPlasma = true;
        public bool Working_Check_FlowNebulizer = true;
        public bool Working_Check_FlowAuxiliary = true;
        public decimal Working_Limit_FlowPlasma = 10;
        public decimal Working_Limit_FlowNebulizer = 0.2m;
        public decimal Working_Limit_FlowAuxiliary = 0.15m;
    }
}
