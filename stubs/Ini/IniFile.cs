// Stand-in for Ini.IniFile: reads a key of a section from an INI file ("[section]", "key=value",
// ";" comments; names compared without regard to case), as the Windows profile functions do.
using System;
using System.IO;

namespace Ini
{
    public class IniFile
    {
        public readonly string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>The key's value, or an empty string when the file, the section or the key is missing.</summary>
        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path))
            {
                return string.Empty;
            }
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (inSection && eq > 0 && !line.StartsWith(";")
                    && string.Equals(line.Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return string.Empty;
        }
    }
}
