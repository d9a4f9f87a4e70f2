/*
 * Status indicator kinds with fixed numeric values 0 to 4.
 */
using System.Windows.Forms;

namespace Stuff
{
    public enum AtomIcon
    {
        OK = 0,
        Error = 1,
        Offline = 2,
        Orange = 3,
        Gray = 4,
    };
}
