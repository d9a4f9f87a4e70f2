/*
 * DecimalPoint subtype with no extra state; Config keeps the crosshair position in it.
 */
namespace LaserControlGUI
{
    public class NormalizedPoint : DecimalPoint
    {
		public NormalizedPoint()
		{
			this.x = default( decimal );
			this.y = default( decimal );
		}

		public NormalizedPoint( decimal _x, decimal _y )
		{
			this.x = _x;
			this.y = _y;
		}
	}
}
