// Stand-in for the host program's table row (a probe, or a parallel under one).
namespace AtomNET
{
    public class TProbe
    {
        public int ID { get; internal set; }
        public string Name { get; set; }
        /// <summary>ID of the probe a parallel belongs to; a probe's own is its ID.</summary>
        public int ParentID { get; internal set; }
    }
}
