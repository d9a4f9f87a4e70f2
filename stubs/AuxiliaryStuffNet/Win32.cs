// Stand-in for the helper library's Win32 constants (AuxiliaryStuffNet): the progress-bar state
// message (PBM_SETSTATE) and its states, as the Windows API defines them.
namespace AuxiliaryStuffNet
{
    public enum Win32MessageCodes : uint
    {
        PBM_SETSTATE = 0x0400 + 16,
    }

    public enum Win32PBST : uint
    {
        PBST_NORMAL = 1,
        PBST_PAUSED = 3,
    }
}
