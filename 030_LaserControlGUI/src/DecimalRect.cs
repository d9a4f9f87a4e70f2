/*
 * Holds four decimal edges with no ordering rule between them; the copy constructor throws
 * ArgumentNullException on null, and Clone is built on that constructor.
 */
using System;


namespace LaserControlGUI
{
    public class DecimalRect
    {
		public decimal Left;
		public decimal Right;
		public decimal Top;
		public decimal Bottom;

		public DecimalRect()
		{
			this.Left = default( decimal );
			this.Right = default( decimal );
			this.Top = default( decimal );
			this.Bottom = default( decimal );
		}

		public DecimalRect( decimal left, decimal right, decimal top, decimal bottom )
		{
			this.Left = left;
			this.Right = right;
			this.Top = top;
			this.Bottom = bottom;
		}

		public DecimalRect( DecimalRect copy )
		{
			if ( copy == null ) {
				throw new ArgumentNullException();
			}

			this.Left = copy.Left;
			this.Right = copy.Right;
			this.Top = copy.Top;
			this.Bottom = copy.Bottom;
		}
        
        /// <summary>
        /// Absolute differences keep Width and Height non-negative whichever edge is larger, e.g.
        /// Top 200 and Bottom -200 give Height 400.
        /// </summary>
        public decimal Width
        {
			get { return Math.Abs( this.Right - this.Left ); }
        }

		public decimal Height
		{
			get { return Math.Abs( this.Bottom - this.Top ); }
		}
        
		public DecimalRect Clone()
		{
			return new DecimalRect( this );
		}
    }
}
