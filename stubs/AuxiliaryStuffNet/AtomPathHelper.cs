// Stand-in for the helper library's AtomPathHelper (AuxiliaryStuffNet): the host program's folders,
// beside the program that plays the host (Application.StartupPath): ini (configuration), Temp.
using System.IO;
using System.Windows.Forms;

namespace AuxiliaryStuffNet
{
    public static class AtomPathHelper
    {
        public static string AtomDir => Application.StartupPath;

        public static string ConfigsDir => Path.Combine(AtomDir, "ini");

        public static string TempDir => Directory.CreateDirectory(Path.Combine(AtomDir, "Temp")).FullName;

        public static string GetConfigPath(string filename)
        {
            return Path.Combine(ConfigsDir, filename);
        }
    }
}
