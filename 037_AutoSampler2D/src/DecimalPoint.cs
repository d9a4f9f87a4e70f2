/*
 * A mutable 2D point with decimal coordinates. It can be built from decimals or from
 * System.Drawing integer or float points, and Empty is a shared instance at the origin.
 */
namespace AutoSampler2D
{
    public class DecimalPoint
    {
        public static readonly DecimalPoint Empty = new DecimalPoint();

        public decimal X { get; set; }
        public decimal Y { get; set; }

        public DecimalPoint()
        {
            X = 0;
            Y = 0;
        }

        public DecimalPoint(decimal x, decimal y)
        {
            X = x;
            Y = y;
        }

        public DecimalPoint(System.Drawing.Point point)
        {
            X = point.X;
            Y = point.Y;
        }

        /// <summary>
        /// The float-to-decimal casts throw OverflowException for NaN, infinity, or values outside
        /// decimal's range.
        /// </summary>
        public DecimalPoint(System.Drawing.PointF point)
        {
            X = (decimal)point.X;
            Y = (decimal)point.Y;
        }
    }
}
