namespace LaserControlGUI
{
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
