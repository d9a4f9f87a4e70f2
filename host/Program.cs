// The host example: plays the part of the native host program for the plug-ins.
using System;
using System.Windows.Forms;

namespace AtomHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var form = new HostForm();
            // All is loaded and the window is up: the host's "all started and ready" event (autorun).
            form.Shown += (s, e) => form.SendSupportEvent((ulong)ENUMS_ATOM.ATOM_CODE_SP.SP_CODE_PLUGIN_AUTORUN, IntPtr.Zero);
            Application.Run(form);
        }
    }
}
