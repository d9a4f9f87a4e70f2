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
            Application.Run(new HostForm());
        }
    }
}
