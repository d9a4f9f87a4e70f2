/*
 * Holds a mutable pair of decimal coordinates, with a copy constructor that throws
 * ArgumentNullException on null and a Clone built on that constructor.
 */
using System;


namespace LaserControlGUI
{
    public class DecimalPoint
    {
		public decimal x;
		public decimal y;

		public DecimalPoint()
		{
			this.x = default( decimal );
			this.y = default( decimal );
		}

		public DecimalPoint( decimal _x, decimal _y )
		{
			this.x = _x;
			this.y = _y;
		}

		public DecimalPoint( DecimalPoint copy )
		{
			if ( copy == null ) {
				throw new ArgumentNullException();
			}

			this.x = copy.x;
			this.y = copy.y;
		}
        
		public DecimalPoint Clone()
		{
			return new DecimalPoint( this );
		}
    }
}
