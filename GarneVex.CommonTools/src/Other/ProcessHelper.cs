/*
 * Reads the current process's CPU and working-set figures through Windows performance counters,
 * and reads, writes or deletes file-extension associations under HKEY_CLASSES_ROOT. The CPU
 * counter is created once and kept in a static field so that each reading measures the interval
 * since the previous call, while the memory counter is made fresh on every call. Associating
 * writes an extension key whose default value names the ProgID, then a ProgID key whose
 * shell\open\command default value launches the application with the opened file as its argument;
 * unassociating deletes both key trees.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace GarneVex.CommonTools.Other
{
    // 进程信息及文件关联辅助方法
    public static class ProcessHelper
    {
        /// <summary>
        /// Kept between calls because "% Processor Time" is a rate: the first NextValue on a new
        /// counter returns 0, and later calls report the average since the previous call.
        /// </summary>
        private static PerformanceCounter cpuCounter;
        /// <summary>
        /// 获取当前进程CPU使用率
        /// </summary>
        /// <returns></returns>
        public static float GetCurProcessCPUUsage()
        {
            try
            {
                string processName = Process.GetCurrentProcess().ProcessName;
                PerformanceCounter p = cpuCounter ?? (cpuCounter = new PerformanceCounter("Process", "% Processor Time", processName));
                return p.NextValue();//获取实时值请多获取几次
            }
            catch (Exception)
            {
                // Any failure, such as counters being unavailable, is reported as -1 instead of an
                // exception.
                return -1;
            }
        }

        /// <summary>
        /// 获取当前进程内存使用量
        /// </summary>
        /// <returns></returns>
        public static float GetCurProcessMemoryUsage()
        {
            try
            {
                string processName = Process.GetCurrentProcess().ProcessName;
                // "Working Set" is a plain value in bytes, so a fresh counter gives a usable
                // figure on its first NextValue.
                PerformanceCounter p = new PerformanceCounter("Process", "Working Set", processName);
                return p.NextValue();//获取实时值请多获取几次
            }
            catch (Exception)
            {
                return -1;
            }
        }


        /// <summary>
        /// 获取文件后缀关联的文件类型
        /// </summary>
        /// <param name="extension">文件后缀</param>
        public static string GetProgId(string extension)
        {
            RegistryKey registryKey = Registry.ClassesRoot;
            // OpenSubKey returns null when the extension has no key, and the method then returns
            // null.
            RegistryKey retypeKey = registryKey.OpenSubKey(extension);
            if (retypeKey != null)
            {
                // The extension key's unnamed default value holds the ProgID; a key without a
                // default value also gives null.
                return retypeKey.GetValue("")?.ToString();
            }
            return null;
        }
        /// <summary>
        /// 解绑程序类型
        /// </summary>
        /// <param name="extension"></param>
        /// <param name="progId"></param>
        public static void UnassociateFileExtension(string extension, string progId)
        {
            RegistryKey registryKey = Registry.ClassesRoot;

            // DeleteSubKeyTree with one argument throws ArgumentException when the key does not
            // exist, so unassociating a missing extension or ProgID fails.
            registryKey.DeleteSubKeyTree(extension);
            registryKey.DeleteSubKeyTree(progId);
        }

        /// <summary>
        /// 绑定程序类型
        /// </summary>
        /// <param name="extension">文件后缀</param>
        /// <param name="progId">文件类型描述</param>
        /// <param name="appName">应用名</param>
        /// <param name="appPath">应用程序路径</param>
        public static void AssociateFileExtension(string extension, string progId, string appName, string appPath)
        {
            RegistryKey registryKey = Registry.ClassesRoot;  //HKEY_CLASSES_ROOT
            RegistryKey retypeKey = registryKey.CreateSubKey(extension);  //例如".ace"

            // For example, the key ".ace" gets the ProgID as its default value, which links the
            // extension to the ProgID key created next.
            retypeKey.SetValue("", progId);

            RegistryKey fileTypeKey = registryKey.CreateSubKey(progId);  

            fileTypeKey.SetValue("", appName);	//文档描述
            RegistryKey commandKey = fileTypeKey.CreateSubKey(@"shell").CreateSubKey("open").CreateSubKey("command");

            // For appPath C:\Apps\Viewer.exe this stores "C:\Apps\Viewer.exe" "%1"; the quotes
            // keep paths with spaces as single arguments, and the shell replaces %1 with the
            // opened file's path.
            commandKey.SetValue("", "\"" + appPath + "\" \"%1\"");		//打开文件时的执行的命令（这里是执行了命令行应用程序appPath,打开文件）
        }
    }
}
