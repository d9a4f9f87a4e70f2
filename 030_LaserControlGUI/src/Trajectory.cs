/*
 * Trajectory holds an ordered list of points; TrajectoryPoint and TrajectoryZone add no state to
 * DecimalPoint and DecimalRect.
 */
using System.Collections.Generic;


namespace LaserControlGUI
{
    public class Trajectory
    {
        public TrajectoryPointCollection Points = new TrajectoryPointCollection();
    }

    public class TrajectoryPointCollection : List<TrajectoryPoint>
    {
        
    }
    
    public class TrajectoryPoint : DecimalPoint
	{
        public TrajectoryPoint() : base() {}
        
        public TrajectoryPoint( decimal _x, decimal _y ) : base( _x, _y ) {}

        /// <summary>
        /// These constructors read point.x directly, so null throws NullReferenceException rather
        /// than ArgumentNullException.
        /// </summary>
        public TrajectoryPoint( TrajectoryPoint point ) : base( point.x, point.y ) {}
        
        public TrajectoryPoint( DecimalPoint point ) : base( point.x, point.y ) {}

		/// <summary>
		/// Hides DecimalPoint.Clone rather than overriding it, so calling Clone through a
		/// DecimalPoint reference returns a plain DecimalPoint.
		/// </summary>
		public TrajectoryPoint Clone()
        {
            return new TrajectoryPoint( this.x, this.y );
        }
    }
}

namespace LaserControlGUI
{
    /// <summary>
    /// Рамка зоны облучения в траекторных координатах
    /// </summary>
    public class TrajectoryZone : DecimalRect
    {
        public TrajectoryZone( decimal left, decimal right, decimal top, decimal bottom ) : base( left, right, top, bottom ) {}
    }
}
