// Written from its callers (021 copies a folder tree file by file, 022 makes its config folders).
using System;
using System.IO;

namespace Stuff
{
    public static class PathHelper
    {
        // The full path, without a trailing separator.
        public static string NormalizePath(string path)
        {
            return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }


        // The path of a file or folder inside base_path, relative to it ("" for base_path itself).
        public static string GetRelativePath(string base_path, string path)
        {
            string basePath = NormalizePath(base_path) + Path.DirectorySeparatorChar;
            string fullPath = NormalizePath(path) + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Путь " + path + " лежит вне " + base_path);
            }
            return fullPath.Substring(basePath.Length).TrimEnd(Path.DirectorySeparatorChar);
        }


        public static void EnsureDirectoryExists(string path)
        {
            Directory.CreateDirectory(path);
        }
    }
}
