/*
 * DateTime.MinValue marks that no plasma working time is recorded.
 */
using System;

namespace ICPSpectrometerGUI
{
	partial class MainUserControl
	{
		public static readonly DateTime Statistics_LastPlasmaWorkingTime_NoneValue = DateTime.MinValue;
	}
}
