// Stand-in for the host program's table row (a probe, or a parallel under one) as handed to
// plug-ins: a copy; DATAITEM_SetProbe writes a changed name back.
using System.Collections.ObjectModel;

namespace AtomNET
{
    public class TProbe
    {
        /// <summary>Parent ID of a probe (a parallel's parent is its probe).</summary>
        public const int RootID = -1;

        public int ID { get; internal set; }
        public string Name { get; set; }
        public int ParentID { get; internal set; }

        internal TProbe Copy() => (TProbe)MemberwiseClone();
    }

    public class TProbeCollection : Collection<TProbe>
    {
    }
}
