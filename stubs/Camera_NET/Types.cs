// Stand-in for Camera_NET's small types: a frame size, the list of them, a capture card's video input.
using System.Collections.Generic;
using DirectShowLib;

namespace Camera_NET
{
    public class Resolution
    {
        public Resolution(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; set; }
        public int Height { get; set; }

        public Resolution Clone() { return new Resolution(Width, Height); }

        /// <summary>0 for the same size; a null or smaller one compares as less.</summary>
        public int CompareTo(Resolution other)
        {
            if (other == null) return 1;
            if (Width != other.Width) return Width.CompareTo(other.Width);
            return Height.CompareTo(other.Height);
        }

        public override string ToString() { return Width + "x" + Height; }
    }

    public class ResolutionList : List<Resolution>
    {
    }

    public class VideoInput
    {
        /// <summary>No crossbar routing: the device's own input.</summary>
        public static VideoInput Default { get { return new VideoInput(-1, default(PhysicalConnectorType)); } }

        public VideoInput(int index, PhysicalConnectorType type)
        {
            Index = index;
            Type = type;
        }

        public int Index { get; private set; }
        public PhysicalConnectorType Type { get; private set; }

        public VideoInput Clone() { return new VideoInput(Index, Type); }
    }
}
