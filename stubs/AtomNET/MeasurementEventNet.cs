// Stand-in for the host program's per-exposure measurement event kinds.
namespace AtomNET
{
    public enum MeasurementEventNet
    {
        mesFlash,
        mesFollowUp,
    }
}
