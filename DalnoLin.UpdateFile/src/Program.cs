/*
 * Runs an update pass, then starts the main executable. Exactly three arguments go straight to the
 * progress form. Otherwise the form is shown only if a subfolder exists in the update package two
 * levels above the startup folder, using arguments built from it. Either way, the executable in
 * the startup folder's parent is then launched.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DalnoLin.UpdateFile
{
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            const string exe = "nordelia.exe";

            // Any other argument count, including none, falls through to the package lookup.
            if (args.Length == 3)
            {
                FrmProgress frm = new FrmProgress(args);
                frm.ShowDialog();
            }
            else
            {
                args = new string[3]; //产生程序的三个启动参数。
                //更新包目录，应用程序名称
                string updatePackage = Path.Combine(Application.StartupPath, "../../UpdatePackage");
                if (Directory.Exists(updatePackage))
                {
                    // FirstOrDefault returns null when the package folder has no subfolders, so no
                    // form is shown.
                    string updateFolder = Directory.GetDirectories(updatePackage).FirstOrDefault();
                    if (!string.IsNullOrEmpty(updateFolder) && Directory.Exists(updateFolder))
                    {
                        args[0] = updateFolder;
                        args[1] = "nordelia";
                        args[2] = "http://www.vendor.example/vip.html";
                        FrmProgress frm = new FrmProgress(args);
                        frm.ShowDialog();
                    }
                }
            }
            try
            {
                DirectoryInfo di = new DirectoryInfo(Application.StartupPath);
                // The executable is looked for one level above the startup folder, not inside it.
                string exePath = Path.Combine(di.Parent.FullName, exe);
                if (File.Exists(exePath))
                {
                    ProcessStartInfo proStart = new ProcessStartInfo();
                    // The full path checked by File.Exists, started in its own folder.
                    proStart.FileName = exePath;
                    proStart.WorkingDirectory = di.Parent.FullName;
                    proStart.WindowStyle = ProcessWindowStyle.Normal;
                    Process.Start(proStart);
                }

            }
            catch (Exception e) { MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            finally
            {
                // Runs whether the launch succeeded or threw.
                Application.Exit();
            }
        }
    }
}
