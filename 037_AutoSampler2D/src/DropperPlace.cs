/*
 * Dropper positions; values 1 and 2 match DropperCommand register writes.
 */
namespace AutoSampler2D
{
    public enum DropperPlace
    {
        Down = 1,
        Up = 2,
    }
}
