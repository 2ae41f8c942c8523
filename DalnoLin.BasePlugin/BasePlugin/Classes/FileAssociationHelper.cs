/*
 * Registers, removes and checks a Windows file-type association under HKEY_CLASSES_ROOT that opens
 * files with the running executable. Every extension is pointed at the same ProgID key named by
 * programId. Exist treats an association as present only when both the extension mapping and that
 * key's open command match this executable.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// 文件关联助手
    /// </summary>
    public class FileAssociationHelper
    {
        /// <summary>
        /// All extensions added here share this one ProgID, so its name, icon and command are
        /// whatever the most recent Add wrote.
        /// </summary>
        private static string programId = "Startup";
        /// <param name="icon">图片有iocn格式</param>
        public static void Add(string @extension, string name, string icon)
        {
            if (string.IsNullOrWhiteSpace(@extension)) return;

            //crate key     
            Registry.ClassesRoot.CreateSubKey(@extension).SetValue("", programId);
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(programId))
            {
                key.SetValue("", name);
                key.SetValue("Icon", icon);
            }

            //create command
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(programId + "\\shell\\open\\command"))
            {
                string application = Application.ExecutablePath;
                // The shell replaces %1 with the opened file, and both paths are quoted so spaces
                // survive, e.g. "C:\App\app.exe" "D:\w\site.tpz".
                key.SetValue("", "\"" + application + "\" \"%1\"");
            }
        }

        public static void Remove(string @extension)
        {
            if (string.IsNullOrWhiteSpace(@extension)) return;

            Registry.ClassesRoot.CreateSubKey(@extension).SetValue("", programId);
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(programId))
            {
                // Deletes the ProgID together with its shell\open\command subtree; the extension
                // key itself stays and still names the ProgID.
                Registry.ClassesRoot.DeleteSubKeyTree(programId);
            }
            
        }

        /// <summary>
        /// This only reads the extension mapping and the command key; the registry is not changed.
        /// </summary>
        public static bool Exist(string @extension)
        {
            if (string.IsNullOrWhiteSpace(@extension)) return false;

            //check key
            using (RegistryKey extKey = Registry.ClassesRoot.OpenSubKey(@extension))
            {
                // A missing extension key, or one whose default value names a different ProgID,
                // counts as not associated.
                if (extKey == null || extKey.GetValue("")?.ToString() != programId) return false;
            }
           
            //check command
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(programId + "\\shell\\open\\command"))
            {
                string fullName = key?.GetValue("")?.ToString();
                // This is a substring match, so any command that contains this executable's path
                // counts as associated.
                if (!string.IsNullOrWhiteSpace(fullName) && fullName.Contains(Application.ExecutablePath))
                {
                    return true;
                }
            }


            return false;
        }
    }
}
