// Stand-in for the host program's code enums (AtomNET and ENUMS_ATOM). One enum per concept, one
// name per value; the values agree with the numeric literals the plug-ins use. The parts spell the
// same codes under other names (in brackets): their uses are renamed to these.
//
// ENUMS_ATOM.ATOM_CODE_SP — ATOM_Event_SupportPlugin codes (older panels: ATOM_Event):
//   24  SP_CODE_DOCUMENT_SAVE             document saved (pv == 0) or loaded (pv != 0)
//   25  SP_CODE_DOCUMENT_CHANGED          a document was created, opened or made current
//                                         [ONATOMDOCUMENTCHANGED, SUPPORT_EVENT_DOCUMENT_CHANGE,
//                                          WP_ATOM_SUPPORT_MAIN_ActiveDocChanged, SetProject, PLUGIN_CREATE]
//   37  SP_CODE_GLOBAL_UPDATE             the host's settings or data changed [ONATOMDOCUMENTCONFIGURING,
//                                          SUPPORT_EVENT_PROCESS_PLUGIN_UPDATE_SETUP, EXPORT_ChangeData]
//   68  SP_CODE_TABLE_CHANGED             data items were added to the table (011 refreshes its lists)
//   72  SP_CODE_TABLE_SELECTION_CHANGED   the table's selection changed (011 refreshes its selected-items list)
//   76  SP_CODE_ABOUT_TO_START_EXPOSITION pv: BOOL*, TRUE vetoes [ONEXPOSITIONISABOUTTOSTART, PreExpos,
//                                          ExpositionCanStart, ASK_READSIGNAL, BLOCK_AUTOOPEN_IN_THIS_SPECTRUM]
//   80  SP_CODE_END_EXPOSITION_ABORT      cancelled before start [ONEXPOSITIONCANCELEDBEFORESTART, CancelAfterPreExpos]
//   81  SP_CODE_START_EXPOSITION          exposition started [ONEXPOSITIONHASSTARTED, StartExpos,
//                                          ExpositionWillStart, READSIGNAL, SUPPORT_EVENT_EXPOSITION_START]
//   82  SP_CODE_PLUGIN_AUTORUN            autorun [ONATOMANDALLSTARTEDANDREADY, SUPPORT_EVENT_MAIN_INITIALIZED,
//                                          PluginAutorun, PLANNAR_AUTORUN]
//   92  SP_CODE_END_EXPOSITION_GOOD       finished, pv != 0: read error [ONEXPOSITIONHASFINISHED, PostExpos,
//                                          ExpositionReady, READSIGNAL_FINISHED, SUPPORT_EVENT_EXPOSITION_FINISH,
//                                          ATOM_EVENTPLUGIN_MEASUREMENT_CURRENT]
//   98  SP_CODE_FINISHING_EXPOSITION      read, being stored [ONEXPOSITIONISGOINGTOFINISH, SpectrumCanBeSaved,
//                                          READSIGNAL_RESULTSAVE]
//   120 SP_CODE_DARK_SIGNAL_START, 121 SP_CODE_DARK_SIGNAL_END   dark signal about to be taken / taken
// ENUMS_ATOM.ATOM_CODE_WM — ATOM_Event_Window codes:
//   16  WM_CODE_CLOSE_FORM                pv: int*, 0 refuses [_ATOM_API_MESSAGES.ATOM_CLOSE_FORM]
//   103 WM_CODE_SET_COMMAND_DATA          pv: command (1 = start measurements) [WM_ATOM_SET_COMMAND_DATA]
// ENUMS_ATOM.ATOM_FLAGS_PLUGIN — ATOM_Plugin_GetWindowPluginFlags bits:
//   1   FLAG_PLUGIN_CAN_RESIZE            [AtomGUI_PluginWindow_Flag_AllowResize, WT_IsPlugin]
//   2   FLAG_PLUGIN_CAN_MAXIMIZE          [AtomGUI_PluginWindow_Flag_AllowMaximize]
//   4   FLAG_PLUGIN_WINDOW_MENU           listed in the <Окно> menu [PLUGIN_FLAG_SHOW_EX, ATOM_WPF_CONTROLS_POINTERS]
//   8   FLAG_PLUGIN_CONTEXT_HELP          [AtomGUI_PluginWindow_Flag_ShowContextHelp]
//   16  FLAG_PLUGIN_ALLOW_DROP            [WT_AllowMyropDrop, PLUGIN_FLAG_HIDE_STANDART, ATOM_WPF_PROCESS_MESSAGES]
// ENUMS_ATOM.ATOM_PROBE_KIND — first argument of DATAITEM_Get_ProbeCollection:
//   2   PROBE_KIND_PROBES [DevelopmentStateKind.ATOM_DEV_Done] (the stand-in gives the table's probes for any kind)
// ENUMS_ATOM.ATOM_DRAW_FLAGS — second argument of DATAITEM_Get_ProbeCollection:
//   4   DF_SPECT (only probes holding spectra), 8 DF_DRAWVISIBLE (only visible rows) [TableMessages.*]
// AtomNET.MeasurementStartType — MAIN_StartMeasurement kinds:
//   0 Normal   a single measurement [Usual, MEAS_START_SINGLE_ALL, SIMPLE, MST_TYPICAL, OnUserRequest, GreenStart]
//   1 Blank    [BLANK, MST_BLANK]
//   2 Calibration  a calibration measurement [CalibrationAccurate, KomaLaunch, YellowStart,
//                                            OnUserRequest_NoUserAction_WithDarkSignal]
//   3 Full     [ATOM_MSRSTART_FullMeasurement]
//   4 ToFile
//   5 Automatic  started by a plug-in's automatic run [AUTOMATIC]
namespace ENUMS_ATOM
{
    public enum ATOM_CODE_SP : ulong
    {
        SP_CODE_DOCUMENT_SAVE = 24,
        SP_CODE_DOCUMENT_CHANGED = 25,
        SP_CODE_GLOBAL_UPDATE = 37,
        SP_CODE_TABLE_CHANGED = 68,
        SP_CODE_TABLE_SELECTION_CHANGED = 72,
        SP_CODE_ABOUT_TO_START_EXPOSITION = 76,
        SP_CODE_END_EXPOSITION_ABORT = 80,
        SP_CODE_START_EXPOSITION = 81,
        SP_CODE_PLUGIN_AUTORUN = 82,
        SP_CODE_END_EXPOSITION_GOOD = 92,
        SP_CODE_FINISHING_EXPOSITION = 98,
        SP_CODE_DARK_SIGNAL_START = 120,
        SP_CODE_DARK_SIGNAL_END = 121,
    }

    public enum ATOM_CODE_WM : ulong
    {
        WM_CODE_CLOSE_FORM = 16,
        WM_CODE_SET_COMMAND_DATA = 103,
    }

    [System.Flags]
    public enum ATOM_FLAGS_PLUGIN : ulong
    {
        FLAG_PLUGIN_CAN_RESIZE = 0x1,
        FLAG_PLUGIN_CAN_MAXIMIZE = 0x2,
        FLAG_PLUGIN_WINDOW_MENU = 0x4,
        FLAG_PLUGIN_CONTEXT_HELP = 0x8,
        FLAG_PLUGIN_ALLOW_DROP = 0x10,
    }

    public enum ATOM_PROBE_KIND : uint
    {
        PROBE_KIND_PROBES = 2,
    }

    [System.Flags]
    public enum ATOM_DRAW_FLAGS : uint
    {
        DF_SPECT = 0x4,
        DF_DRAWVISIBLE = 0x8,
    }
}

namespace AtomNET
{
    public enum MeasurementStartType
    {
        Normal = 0,
        Blank = 1,
        Calibration = 2,
        Full = 3,
        ToFile = 4,
        Automatic = 5,
    }

    /// <summary>Kind of an item kept in a spectrum's or probe's storage (STORAGE_*_XML).</summary>
    public enum StorageType
    {
        Spectr = 1329,
    }

    /// <summary>Filters a spectrum may carry (SPE_Get_Filtered).</summary>
    [System.Flags]
    public enum eFilter
    {
        Triangular = 0x1,
        KineticsTriangular = 0x2,
        KineticsSubtractAverage = 0x4,
    }
}
