namespace LaserControlGUI
{
	/// <summary>
	/// Состояние программы: основное (ручное перемещение), перемещение в точку, задание точек, траектории, зоны
	/// </summary>
	public enum eStateProgram
	{
		STATE_None,
		STATE_Main,
		STATE_Moving,
		STATE_Dots,
		STATE_Trajectory,
		STATE_Zone
	}

	public class ProgramState
	{
		public eStateProgram State_Program;
		public ProgramState() {
			State_Program = eStateProgram.STATE_None;
		}

		public bool Is( eStateProgram state )
		{
			return State_Program == state;
		}
		public void Set( eStateProgram state )
		{
			State_Program = state;
		}
	}
}
