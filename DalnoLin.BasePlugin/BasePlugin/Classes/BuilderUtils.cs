/*
 * Runs an external builder program that sits next to the application and blocks the calling thread
 * until it exits. StartBuilder finds GSBuilder.exe in the startup folder and hands the numeric
 * type to StartProcess as the program's only argument.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Classes
{
    public class BuilderUtils
    {
        private static string ProcessPath = "./Builder/GSBuilder.exe";
       public static bool isStartProcess=false;

        /// <summary>
        /// Joins the arguments with single spaces and trims the end, so ("2", "x") becomes "2 x".
        /// It waits first for the new process to go idle and then for it to exit. The return is
        /// true whenever no exception is thrown, whatever the exit code.
        /// </summary>
        public static bool StartProcess(string runFilePath, params string[] args)
        {
            string strCommadLine = "";
            foreach (string p in args)
                strCommadLine += p + " ";
            strCommadLine = strCommadLine.Trim();
            Process p1 = new Process();
            ProcessStartInfo startInfo = new ProcessStartInfo(runFilePath, strCommadLine);
            p1.StartInfo = startInfo;
            //等到外部程序启动完毕
            p1.Start();
            p1.WaitForInputIdle();
            //等到外部程序退出
            p1.WaitForExit();
            if (p1 != null)
            {
                p1.Close();
                //关闭进程
                p1.Dispose();
                p1 = null;
            }
            return true;
        }
        /// <summary>
        /// Returns false without starting anything when the file is absent. For example, type 3
        /// runs GSBuilder.exe with the command line "3".
        /// </summary>
        public static bool StartBuilder(int type)
        {
            string runfilePath = Path.Combine(Application.StartupPath, "GSBuilder.exe");
            if (!File.Exists(runfilePath))
            {
                return false;
            }
            return StartProcess(runfilePath, new string[] { type.ToString() });
        }
    }
}
