// Stand-in for the host program's code enums (AtomNET and ENUMS_ATOM). One name per value; the
// values agree with the numeric literals the plug-ins use.
//   ENUMS_ATOM.ATOM_CODE_SP        support-plugin event codes (ATOM_Event_SupportPlugin):
//                                  76 about to start (pv: BOOL, TRUE vetoes), 80 cancelled before
//                                  start, 81 exposition started, 98 finishing, 92 finished
//                                  (pv != 0: read error)
//   ENUMS_ATOM.ATOM_FLAGS_PLUGIN   ATOM_Plugin_GetWindowPluginFlags bits
//   AtomNET.MeasurementStartType   MAIN_StartMeasurement kinds
namespace ENUMS_ATOM
{
    public enum ATOM_CODE_SP : ulong
    {
        SP_CODE_ABOUT_TO_START_EXPOSITION = 76,
        SP_CODE_END_EXPOSITION_ABORT = 80,
        SP_CODE_START_EXPOSITION = 81,
        SP_CODE_END_EXPOSITION_GOOD = 92,
        SP_CODE_FINISHING_EXPOSITION = 98,
    }

    [System.Flags]
    public enum ATOM_FLAGS_PLUGIN : ulong
    {
        FLAG_PLUGIN_CAN_RESIZE = 0x1,
    }
}

namespace AtomNET
{
    public enum MeasurementStartType
    {
        MEAS_START_SINGLE_ALL = 0,
    }
}
