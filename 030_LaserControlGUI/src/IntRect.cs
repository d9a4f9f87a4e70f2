namespace LaserControlGUI
{
    /// <summary>
    /// Прямоугольник в шагах моторов (диапазон перемещения штатива)
    /// </summary>
    public class IntRect
    {
		public int Left;
		public int Right;
		public int Top;
		public int Bottom;

		public IntRect( int left, int right, int top, int bottom )
		{
			this.Left = left;
			this.Right = right;
			this.Top = top;
			this.Bottom = bottom;
		}

		public IntRect Clone()
		{
			return new IntRect( this.Left, this.Right, this.Top, this.Bottom );
		}
    }
}
