// Loads plug-ins the way the host program's wrapper did (014_part Module1.LoadNetPlugin).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AtomPluginNet;

namespace AtomHost
{
    public static class PluginLoader
    {
        public static string PluginsFolder =>
            Path.Combine(Path.GetFullPath(Application.StartupPath), "Plugins");

        /// <summary>
        /// Loads Plugins/options_string and creates the first exported public class that
        /// AtomPluginNetBaseClass can be assigned from, with its parameterless constructor.
        /// </summary>
        public static AtomPluginNetBaseClass LoadNetPlugin(string options_string)
        {
            string path = PluginsFolder + Path.DirectorySeparatorChar + options_string;
            Assembly assembly = Assembly.LoadFrom(path);
            foreach (Type type in assembly.GetExportedTypes())
            {
                if (type.IsClass && type.IsPublic && typeof(AtomPluginNetBaseClass).IsAssignableFrom(type))
                    return (AtomPluginNetBaseClass)Activator.CreateInstance(type);
            }
            return null;
        }

        /// <summary>Every plug-in in the Plugins folder; one that fails to load is reported and passed over.</summary>
        public static List<AtomPluginNetBaseClass> LoadAll(Action<string, Exception> onError)
        {
            var plugins = new List<AtomPluginNetBaseClass>();
            if (!Directory.Exists(PluginsFolder)) return plugins;
            var files = Directory.GetFiles(PluginsFolder, "*.dll");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                try
                {
                    var plugin = LoadNetPlugin(Path.GetFileName(file));
                    if (plugin != null) plugins.Add(plugin);
                }
                catch (Exception e)
                {
                    onError(Path.GetFileName(file), e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
                }
            }
            return plugins;
        }
    }
}
