using System;
using System.Linq;

namespace ICPSpectrometerGUI
{
	/// <summary>
	/// Mirror calibration params
	/// </summary>
	public class MirrorCalibration : ICloneable
	{
		/// <summary>
		/// Steps at the start of the range
		/// </summary>
		public int From = 0;
		
		/// <summary>
		/// Steps at the end of the range
		/// </summary>
		public int To = 10;

		/// <summary>
		/// "phys" value of the step
		/// </summary>
		public decimal StepSize = 1;

		/// <summary>
		/// Steps that correspond to "phys" 0 (alignment)
		/// </summary>
		public int ZeroValue = 0;

		/// <summary>
		/// Default steps value
		/// </summary>
		public int DefaultValue = 0;

		/// <summary>
		/// Constructor
		/// </summary>
		public MirrorCalibration()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public MirrorCalibration(int from, int to, decimal step_size, int zero_value, int default_value)
		{
			From = from;
			To = to;
			StepSize = step_size;
			ZeroValue = zero_value;
			DefaultValue = default_value;
		}

		/// <summary>
		/// Whether the mirror direction is normal or it's inverted
		/// </summary>
		public bool IsInverted
		{
			get { return (From > To); }
		}

		/// <summary>
		/// Cloning
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone() as MirrorCalibration;
		}

		/// <summary>
		/// Calculating "phys" value for the selected steps
		/// </summary>
		public static decimal ConvertStepsToPhys(MirrorCalibration calibration, int steps)
		{
			// Начальные параметры
			decimal step_size = calibration.StepSize;               // Ведь возможно специально был указан такой шаг, чтобы если 0 не попадал на нужное значение, учитывался именно шаг
			int from = calibration.From;
			int to = calibration.To;
			int zero_val = calibration.ZeroValue;
			int sign = calibration.IsInverted ? -1 : 1;             // Инверсия (в сравнении с изменением высот), если "От" больше "До"
			int limited_steps = LimitSteps(calibration, steps);
			decimal calculated_phys = sign * (limited_steps - zero_val) * step_size;

			// Возвращаем
			return calculated_phys;
		}

		/// <summary>
		/// Calculating steps value for the selected "phys"
		/// </summary>
		public static int ConvertPhysToSteps(MirrorCalibration calibration, decimal phys)
		{
			// Начальные параметры
			decimal step_size = calibration.StepSize;               // Ведь возможно специально был указан такой шаг, чтобы если 0 не попадал на нужное значение, учитывался именно шаг
			int from = calibration.From;
			int to = calibration.To;
			int zero_val = calibration.ZeroValue;
			int sign = calibration.IsInverted ? -1 : 1;             // Инверсия (в сравнении с изменением высот), если "От" больше "До"
			int calculated_steps = (int)Math.Round(sign * phys / step_size + zero_val, MidpointRounding.AwayFromZero);
			int limited_steps = LimitSteps(calibration, calculated_steps);

			// Возвращаем
			return limited_steps;
		}

		private static int LimitSteps(MirrorCalibration calibration, int steps)
		{
			return (calibration.IsInverted == false)
				? Math.Min(Math.Max(steps, calibration.From), calibration.To)
				: Math.Min(Math.Max(steps, calibration.To), calibration.From);
		}
	}
}
