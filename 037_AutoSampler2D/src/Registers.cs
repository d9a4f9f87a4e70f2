/*
 * Register addresses, used as indexes into the emulator's 255-entry register array. Numbers
 * missing between the values have no name here.
 */
namespace AutoSampler2D
{
    public enum Registers
    {
        CommandX = 0,
        CommandY = 1,

        SetPositionX = 2,
        SetPositionY = 3,
        SetDistanceX = 4,
        SetDistanceY = 5,

        DropperCommand = 8,

        PumpCommand = 10,

        MaxX = 13,
        MaxY = 14,

        Status = 16,

        CurrentPostionX = 18,
        CurrentPostionY = 19,

        Voltage = 22,
        Temperature = 23,

        InfoCode = 126,
        InfoVersion = 127,
    }
}
