/*
 * Names the distinct states the program can be in, from Default through Test.
 */
namespace Types
{
    public enum ProgramState
    {
        Default,
        PlacingProbes,
        Burning,
        Measurement,
        Drop,
        Test
    }
}
