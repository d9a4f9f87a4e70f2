/*
 * A mutable width and height pair held as decimals. Empty is one shared zero-size instance, and
 * the parameterless constructor also gives zero.
 */
namespace AutoSampler2D
{
    public class DecimalSize
    {
        public static readonly DecimalSize Empty = new DecimalSize();

        public decimal Width { get; set; }
        public decimal Height { get; set; }

        public DecimalSize()
        {
            Width = 0;
            Height = 0;
        }

        public DecimalSize(decimal width, decimal height)
        {
            Width = width;
            Height = height;
        }
    }
}
