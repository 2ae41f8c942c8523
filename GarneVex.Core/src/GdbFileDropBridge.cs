/*
 * Recognises dropped paths that are folders with a .gdb name and exposes a static callback that
 * the window code assigns to open them. ResolveGdbDirectory turns a dropped path into its .gdb
 * folder, or null when the path is not one.
 */
using System;
using System.IO;

namespace GarneVex.Core
{
    /// <summary>
    /// .gdb 文件夹拖放钩子（WinForms Form 与 WPF Window 共用）。
    /// </summary>
    public static class GdbFileDropBridge
    {
        /// <summary>
        /// This field is null until something assigns it, so invokers must check it first.
        /// </summary>
        public static Action<string> OpenDroppedGdb;

        public static bool IsGdbDirectory(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path)) return false;
            return path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                       .EndsWith(".gdb", StringComparison.OrdinalIgnoreCase);
        }

        public static string ResolveGdbDirectory(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return null;
            path = path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (IsGdbDirectory(path)) return path;
            if (!File.Exists(path)) return null;
            var name = Path.GetFileName(path);
            // A file named exactly gdb inside a .gdb folder also resolves; for example,
            // D:\data\a.gdb\gdb gives D:\data\a.gdb.
            if (!name.Equals("gdb", StringComparison.OrdinalIgnoreCase)) return null;
            var parent = Path.GetDirectoryName(path);
            return IsGdbDirectory(parent) ? parent : null;
        }
    }
}
