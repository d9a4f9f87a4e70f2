/*
 * Delegate type for events that deliver a read status in StatusReadEventArgs.
 */
namespace AutoSampler2D
{
    public delegate void StatusReadHander(object sender, StatusReadEventArgs e);
}
