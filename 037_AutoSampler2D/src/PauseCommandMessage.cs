/*
 * A class with no state and only an empty constructor.
 */
namespace AutoSampler2D
{
    public class PauseCommandMessage
    {
        public PauseCommandMessage()
        {

        }
    }
}
