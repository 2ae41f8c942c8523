/*
 * Checks for a newer release and fetches its package. CompareNetVersions loads an optional JSON
 * config. Only when AutoUpdate is true does it download the remote update-info text, parse it into
 * an UpdatePackage and compare dotted versions as int lists. When the remote version is higher and
 * the package file is not yet in the local update folder, DownLoadFile empties that folder,
 * downloads to a temporary name, renames it and saves the package info beside it. The statics
 * baseUrl, UpdateDirPath and UpdataInfoTxTName are set from the config first and read by the later
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using DalnoLin.CommonTools;
using System.IO;
using System.ComponentModel;
using System.Text;

namespace DalnoLin.DownLoadFile
{
    internal class UpdateApiConfig
    {
        public string ProductVersion { get; set; }
        public string OnlineUpdatePackageInfoUrl { get; set; } = "http://update.example/product/UpdatePackage/UpdatePage.txt";
        public string LocalDownLoadDir { get; set; } = "TxUserData\\UpdatePackage";
        public string LocalDownLoadUpdateInfoTXTName { get; set; } = "UpdatePage.txt";
        public bool AutoUpdate { get; set; } = false;
    }

    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            CompareNetVersions();
        }

        private static void CompareNetVersions()
        {
            UpdateApiConfig updateApiConfig = null;
            // Resolved from the executable's folder two levels up, e.g. X\bin\Debug gives
            // X\资源文件\Config\UpateVersion.config.
            var resourceDir = Path.GetFullPath(Path.Combine(Application.StartupPath, @"..\..\资源文件"));
            var updateConfigPath = Path.Combine(resourceDir, "Config", "UpateVersion.config");
            if (File.Exists(updateConfigPath))
            {
                // A null read result falls back to defaults, which leaves AutoUpdate false.
                updateApiConfig = JsonHelp.Readjson<UpdateApiConfig>(updateConfigPath) ?? new UpdateApiConfig();
                if (updateApiConfig != null)
                {
                    if (!string.IsNullOrWhiteSpace(updateApiConfig.OnlineUpdatePackageInfoUrl))
                    {
                        // Only non-blank config values replace the static defaults that
                        // DownLoadFile reads later.
                        baseUrl = updateApiConfig.OnlineUpdatePackageInfoUrl;
                    }
                    if (!string.IsNullOrWhiteSpace(updateApiConfig.LocalDownLoadDir))
                    {
                        // This is rooted at the roaming AppData folder, not at
                        // ConifgTxUserDataPath, so the default "TxUserData\UpdatePackage" gives
                        // AppData\TxUserData\UpdatePackage.
                        UpdateDirPath = Path.Combine(AppDataPath,"", updateApiConfig.LocalDownLoadDir);
                    }
                    if (!string.IsNullOrEmpty(updateApiConfig.LocalDownLoadUpdateInfoTXTName))
                    {
                        UpdataInfoTxTName =  updateApiConfig.LocalDownLoadUpdateInfoTXTName;
                    }
                }
            }
            else
            {
                updateApiConfig = new UpdateApiConfig();
            }
            //APi禁用升级
            if (!updateApiConfig.AutoUpdate)
            {
                // AutoUpdate defaults to false, so without a config file, or without the flag set,
                // no network access happens.
                return;
            }
            ApplicationVersion application = new ApplicationVersion();
            application.Version = updateApiConfig.ProductVersion;
            application.UpdatePackageUrl = baseUrl;
            //当前版本
            var curLocalVersion = SoftVersionToInt(application.Version);
            string updatePackageUrl = application.UpdatePackageUrl;
            //下载地址
            var downloadPath = UpdateDirPath;
            //内容解析
            var str = "";
            try
            {
                using (WebClient wc = new WebClient())
                {
                    byte[] data = wc.DownloadData(updatePackageUrl);
                    // The whole info text is fetched in one blocking call and decoded as UTF-8.
                    str = Encoding.UTF8.GetString(data);
                }
            }
            catch (WebException)
            {
                // Only WebException is caught; a network failure ends the check silently.
                return;
            }
            if (!string.IsNullOrEmpty(str))
            {
                var up = JsonHelp.JsonToObject<UpdatePackage>(str);
                if (up != null)
                {
                    //当前最新版本
                    var curNetVersion = SoftVersionToInt(up.NowVersion);
                    //比较版本
                    if (CompareVersionByList(curLocalVersion, curNetVersion) == -1)
                    {
                        // Reached only when the first differing component is higher remotely, e.g.
                        // local 1.2.3 against remote 1.3.0 gives -1 at index 1.
                        var updateTempPath = Path.Combine(downloadPath, up.FileName);
                        // An existing file with the package name counts as already downloaded, so
                        // nothing is fetched again.
                        if (!File.Exists(updateTempPath))
                        {
                            //下载
                            DownLoadFile(up, up.Path, up.FileName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Default info URL, replaced in CompareNetVersions by a non-blank configured value.
        /// </summary>
        static string baseUrl = "http://update.example/product/UpdatePackage/UpdatePage.txt";

        /// <summary>
        /// The current user's roaming application data folder.
        /// </summary>
        public static string AppDataPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
        }
        //数据目录
        public static string ConifgTxUserDataPath
        {
            get { return Path.Combine(AppDataPath, @"ExampleVendor\TxUserData"); }
        }

        public static string UpdataInfoTxTName { get; set; } = "UpdatePage.txt";

        public static string UpdateDirPath { get; set; } = Path.Combine(ConifgTxUserDataPath, @"UpdatePackage");

        /// <summary>
        /// Downloads the package at path into UpdateDirPath as fileName, then writes up as JSON
        /// under UpdataInfoTxTName in the same folder.
        /// </summary>
        private static void DownLoadFile(UpdatePackage up, string path, string fileName)
        {
            //判断文件夹中是否存在文件
            //下载路径
            var downloadPath = UpdateDirPath;
            // fileName comes from remote data. Empty names, or names resolving outside the folder
            // such as "..\x.exe", stop here before anything is deleted.
            if (!IsInsideDirectory(downloadPath, fileName))
            {
                return;
            }
            try
            {
                // Every top-level file is deleted, including any earlier package and info file;
                // subfolders are kept.
                if (Directory.Exists(downloadPath))
                {
                    DirectoryInfo di = new DirectoryInfo(downloadPath);
                    FileInfo[] oldFiles = di.GetFiles();
                    foreach (var oldFile in oldFiles)
                    {
                        oldFile.Delete();
                    }
                }
                else
                {
                    Directory.CreateDirectory(downloadPath);
                }
            }
            catch(Exception)
            {
                // Any IO failure while clearing or creating the folder aborts before the download.
                return;
            }

            var client = new WebClient();
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(Client_DownloadFileCompleted);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);

            //创建文件
            var file = Path.Combine(downloadPath, fileName);
            //下载文件先缓存为.qwe 防止文件未下载完影响
            string downloadingFile = Path.ChangeExtension(file, ".qwe");
            try
            {
                // downloadingFile is already rooted under downloadPath, so Path.Combine returns it
                // unchanged. The target is therefore the .qwe path checked below, e.g. setup.exe
                // is first stored as setup.qwe.
                client.DownloadFile(path, Path.Combine(downloadPath, downloadingFile));
            }
            catch (WebException)
            {
                return;
            }
            //重置文件名
            if (File.Exists(downloadingFile))
            {
                // The info file is written only after the rename succeeds.
                File.Move(downloadingFile, file);
                //生成版本配置文件
                var configPath = Path.Combine(downloadPath, UpdataInfoTxTName);
                JsonHelp.Writejson(up, configPath);
            }
        }

        /// <summary>
        /// Returns true when dir combined with fileName resolves inside dir. A rooted fileName
        /// replaces dir in Path.Combine and must still fall under it.
        /// </summary>
        private static bool IsInsideDirectory(string dir, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            // The trailing separator stops a sibling such as C:\UpdateX from passing a prefix test
            // against C:\Update.
            string baseFull = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(dir, fileName));
            // The match ignores case, as Windows paths do.
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        private static void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {

        }

        private static void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {

        }


        /// <summary>
        /// 对比两个版本的大小
        /// </summary>
        /// <param name="curVersion"></param>
        /// <param name="compareVersion"></param>
        /// <returns>0 相同版本号 1 新的高  -1 新的低</returns>
        private static int CompareVersionByList(List<int> curVersion, List<int> compareVersion)
        {
            // Only the common length is compared, so 1.2 against 1.2.5 returns 0 and triggers no
            // update.
            for (int i = 0; i < curVersion.Count && i < compareVersion.Count; i++)
            {
                if (curVersion[i] < compareVersion[i]) return -1;

                if (curVersion[i] > compareVersion[i]) return 1;
            }
            return 0;
        }



        /// <summary>
        /// 版本号转化为Int列表
        /// </summary>
        /// <param name="version"></param>
        public static List<int> SoftVersionToInt(string version)
        {
            // version must be non-null and every dot-separated part must be a valid int, otherwise
            // Split or int.Parse throws. Nothing on the path from Main catches that.
            var vers = version.Split('.');
            List<int> ins = new List<int>();
            for (int i = 0; i < vers.Length; i++)
            {
                ins.Add(int.Parse(vers[i]));
            }
            return ins;
        }


        /// <summary>
        /// Carries the configured local version and info URL into the comparison step.
        /// </summary>
        public class ApplicationVersion
        {
            //当前版本
            public string Version { get; set; }
            //版本信息升级
            public string UpdatePackageUrl { get; set; }
            //软件下载地址
            public string SoftWareDownloadedUrl { get; set; }
        }

        /// <summary>
        /// Shape of the remote info JSON. Only NowVersion, Path (the package URL) and FileName are
        /// read here; the whole object is written to the local info file.
        /// </summary>
        public class UpdatePackage
        {
            public string NowVersion { get; set; }
            public string Path { get; set; }
            public string FileName { get; set; }

            public bool CanJump { get; set; }

            public string MinVersion { get; set; }

            public string LatestVersion { get; set; }
            public string LogUrl { get; set; }

            public  List<UpdateInfo> Describe { get; set; }
        }

        /// <summary>
        /// Element type of UpdatePackage.Describe; this file reads none of its fields.
        /// </summary>
        public class UpdateInfo
        {
            public int No { get; set; }

            public bool IsTitle { get; set; }

            public string Info { get; set; }
        }
    }
}
