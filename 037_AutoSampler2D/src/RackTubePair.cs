/*
 * Holds a rack and a tube reference together as one value.
 */
namespace AutoSampler2D
{
    public class RackTubePair
    {
        public Rack Rack;
        public Tube Tube;
        
        public RackTubePair (Rack rack, Tube tube)
        {
            this.Rack = rack;
            this.Tube = tube;
        }
    }
}
