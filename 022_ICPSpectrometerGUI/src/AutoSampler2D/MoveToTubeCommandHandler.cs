/*
 * Delegate signature for events carrying MoveToTubeCommandEventArgs, with the raising object as
 * sender.
 */
namespace AutoSampler2D
{
    public delegate void MoveToTubeCommandHandler(object sender, MoveToTubeCommandEventArgs e);
}
