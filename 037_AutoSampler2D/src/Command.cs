/*
 * Command codes from None (0) to Sleep (9), covering moving, taring, pumping and pausing steps.
 */
namespace AutoSampler2D
{
    public enum Command
    {
        None = 0,
        MoveToBaseCorner = 1,
        ZeroTare = 2,
        SetPosition = 3,
        SetDistance = 4,
        MoveUp = 5,
        MoveDown = 6,
        SetPump = 7,
        PauseExecution = 8,
        Sleep = 9
    }
}
