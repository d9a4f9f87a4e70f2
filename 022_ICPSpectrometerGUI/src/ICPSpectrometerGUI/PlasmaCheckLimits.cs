using System;

namespace ICPSpectrometerGUI
{
	public class PlasmaCheckLimits : ICloneable
	{
		// Нужно ли проверять потоки при выходе на нужную мощность
		public bool Burning_Check_FlowPlasma = true;        
		public bool Burning_Check_FlowNebulizer = false;
		public bool Burning_Check_FlowAuxiliary = false;

		// Пределы отклонений при выходе на нужную мощность
		public decimal Burning_Limit_FlowPlasma = 10.0M;
		public decimal Burning_Limit_FlowNebulizer = 0.0M;
		public decimal Burning_Limit_FlowAuxiliary = 0.0M;

		// Нужно ли проверять потоки во время проведения измерения
		public bool Working_Check_FlowPlasma = true;
		public bool Working_Check_FlowNebulizer = true;
		public bool Working_Check_FlowAuxiliary = true;

		// Пределы отклонений при выходе во время измерения
		public decimal Working_Limit_FlowPlasma = 10.0M;
		public decimal Working_Limit_FlowNebulizer = 0.2M;
		public decimal Working_Limit_FlowAuxiliary = 0.15M;

		public object Clone()
		{
			return this.MemberwiseClone() as PlasmaCheckLimits;
		}
	}
}
