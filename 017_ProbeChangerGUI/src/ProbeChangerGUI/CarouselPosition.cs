/*
 * Defines the reference points that a carousel position can be measured from, and a top/bottom
 * position pair in which -1 means unset.
 */
using System.Collections.Generic;


namespace ProbeChangerGUI
{
    /// <summary>
    /// Место, от которого отсчитывается позиция штатива: обычное (оно же место обжига),
    /// место установки электродов, место сброса.
    /// </summary>
    public enum PositionOrigin
    {
        Default,
        Put,
        Burn,
        Drop
    }

    public class CarouselPosition
    {
        /// <summary>
        /// Marker for an unset ring position; new instances start with both rings unset.
        /// </summary>
        public const int PositionNone = -1;

        public int Top = PositionNone;
        public int Bottom = PositionNone;

        public CarouselPosition() { }
        public CarouselPosition(int top, int bottom)
        {
            this.Top = top;
            this.Bottom = bottom;
        }

        public CarouselPosition Clone()
        {
            return (CarouselPosition)this.MemberwiseClone();
        }


        /// <summary>
        /// Requires both rings to be set and positive; no upper bound is checked here.
        /// </summary>
        public static bool IsPositionValid(CarouselPosition position)
        {
            if (position == null) return false;
            if (position.Top == PositionNone || position.Bottom == PositionNone)
                return false;
            if (position.Top <= 0 || position.Bottom <= 0)
                return false;
            return true;
        }
    }

    public class CarouselPositionList : List<CarouselPosition>
    {

    }
}
