using System;
using System.IO;
using System.Windows.Forms;

namespace DalnoLin.Core
{
    /// <summary>
    /// Folders and files the program reads, relative to the program folder (BIN) and the user's
    /// AppData. Program G's twin is GarneVex.Core.ConfigPath.
    /// </summary>
    public class ConfigPath
    {
        /// <summary>
        /// 默认临时工程文件路径
        /// </summary>
        public static string TempDirPath
        {
            get
            {
                // Relative to the startup folder, not the user data folder, unlike
                // ConifgTempDirPath.
                string path = Path.Combine(CurrentPath, "TempDir", "default.tpz");
                return path;
            }
        }

        /// <summary>
        /// 升级包更新路径
        /// </summary>
        private static string _updateDirPath { get; set; } = null;

        public static string UpdateDirPath
        {
            get
            {
                // Lazily builds the default from the user data folder once; setting null or empty
                // makes the next read rebuild it.
                if(string.IsNullOrEmpty(_updateDirPath))
                {
                    // Joined with a forward slash, so the result mixes separators on Windows,
                    // which file APIs accept.
                    _updateDirPath = ConifgTxUserDataPath + "/UpdatePackage";
                }
                return _updateDirPath;
            }
            set
            {
                _updateDirPath = value;
            }
        }

        /// <summary>
        /// 启动目录
        /// </summary>
        public static string CurrentPath
        {
            get
            {
                return Application.StartupPath;
            }
        }

        /// <summary>
        /// 当前程序的配置文件夹: BIN/ConfigSet/, ending with a separator (program G's ConfigPath has the same).
        /// </summary>
        public static string CurrentConfigDirPath
        {
            get
            {
                return CurrentPath + "/ConfigSet/";
            }
        }

        /// <summary>
        /// 图标库路径
        /// </summary>
        public static string ICONDBPath
        {
            get
            {
                return Path.Combine(CurrentPackageDirPath, "DalnoLinResources", "Icon.db");
            }
        }

        /// <summary>
        /// 当前程序的资源文件夹
        /// </summary>
        public static string CurrentResourcesDirPath
        {
            get
            {
                var resourcesDirPath = Path.Combine(Path.GetDirectoryName(CurrentPath), "资源文件");
                return resourcesDirPath;
            }
        }

        /// <summary>
        /// 当前程序的资源图片文件夹
        /// </summary>
        public static string CurrentResourceImageDirPath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Icon");
            }
        }

        /// <summary>
        /// 供应表默认图标
        /// </summary>
        public static string CurrentResourceDefaultIconPath
        {
            get
            {
                return Path.Combine(CurrentResourceImageDirPath, "DefaultIcon.png");
            }
        }

        /// <summary>
        /// 当前程序图层的系统图标
        /// </summary>
        public static string ConifgLayerImageDirPath
        {
            get
            {
                // Backslash inside a single Combine segment, so this path is Windows-only.
                return Path.Combine(CurrentResourceImageDirPath, "SystemIcon\\LayerImage");
            }
        }

        /// <summary>
        /// 当前程序矢量图层的系统图标
        /// </summary>
        public static string ConifgVectorLayerImageDirPath
        {
            get
            {
                return Path.Combine(ConifgLayerImageDirPath, "VectorLayer");
            }
        }

        /// <summary>
        /// 当前程序的包目录
        /// </summary>
        public static string CurrentPackageDirPath
        {
            get
            {
                // Ends with a slash; Combine with this then adds no extra separator.
                return CurrentPath + "/packages/";
            }
        }

        /// <summary>
        /// 获取当前插件配置文件目录
        /// </summary>
        public static string CurrentPluginFileConfigPath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Config\\PluginConfig.txt");
            }
        }

        /// <summary>
        /// 当前程序的插件目录
        /// </summary>
        public static string CurrentPluginDirPath
        {
            get
            {
                // Same folder as PluginsDirPath but with a trailing slash and forward slashes;
                // GetAssemblyParth uses this one for listed plugins.
                return CurrentPath + "/Plugins/";
            }
        }

        /// <summary>
        /// 在线地图数据目录
        /// </summary>
        public static string GISDataFilePath
        {
            get
            {
                var resourcesDirPath = Path.Combine(Path.GetDirectoryName(CurrentPath), "资源文件", "在线地图");
                return resourcesDirPath;
            }
        }

        /// <summary>
        /// 菜单文件路径
        /// </summary>
        public static string ConifgMenuFilePath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Config\\DefaultXml.config");
            }
        }

        /// <summary>
        /// 临时文件存储
        /// </summary>
        public static string ConifgTempDirPath
        {
            get
            {
                string path = Path.Combine(ConifgTxUserDataPath, "TempDir");
                // Created on demand, like the other temp cache folders below.
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// 用户数据目录
        /// </summary>
        public static string ConifgTxUserDataPath
        {
            get { return Path.Combine(AppDataPath, "DalnoLin", "TxUserData"); }
        }

        /// <summary>
        /// AppData 目录
        /// </summary>
        public static string AppDataPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
        }

        /// <summary>
        /// 图层缓存
        /// </summary>
        public static string TempLayerDirPath
        {
            get
            {
                string path = Path.Combine(ConifgTxUserDataPath, "TempLayerCache");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        /// <summary>
        /// 插件存储目录
        /// </summary>
        public static string PluginsDirPath { get { return Path.Combine(CurrentPath, "Plugins"); } }

        /// <summary>
        /// 验证信息插件路径
        /// </summary>
        public static string AuthenticationPath
        {
            get { return Path.Combine(CurrentPath, "packages", "GarneVexDll", "GarneVex.Authentication.dll"); }
        }

        /// <summary>
        /// 获取相对路径
        /// </summary>
        /// <param name="strPathFolder"></param>
        /// <param name="targetFilePath"></param>
        /// <returns></returns>
        public static string GetRelativePath(string strPathFolder, string targetFilePath)
        {
            // A trailing backslash makes the folder's last segment count as a full match below.
            if (!strPathFolder.EndsWith("\\"))
                strPathFolder += "\\";
            //如果strPathFolder不是strPathDoc子路径则比较2个路径的根路径即可


            int index = -1;
            // Walks the folder path one backslash at a time, keeping the longest prefix that
            // matches the target case-insensitively.
            int startIndex = strPathFolder.IndexOf('\\');
            while (startIndex >= 0)
            {
                startIndex++;
                if (string.Compare(strPathFolder, 0, targetFilePath, 0, startIndex, true) != 0)
                {
                    break;
                }
                else
                    index = startIndex;
                startIndex = strPathFolder.IndexOf('\\', startIndex);
            }

            // For each backslash left in the folder after the shared prefix, one "..\" is added;
            // e.g. folder C:\a\b\ and target C:\a\c.txt give "..\c.txt".
            if (index >= 0)//strPathFolder是strPathDoc子路径则比较2个路径的根路径即可
            {
                targetFilePath = targetFilePath.Substring(index);
                startIndex = strPathFolder.IndexOf("\\", index);
                while (startIndex >= 0)
                {
                    targetFilePath = "..\\" + targetFilePath;
                    startIndex = strPathFolder.IndexOf("\\", startIndex + 1);
                }
            }
            // With no shared root even at the drive, the target path is returned unchanged.
            return targetFilePath;
        }
    }
}
