/*
 * Builds the file and directory paths the plugin uses, as static properties on top of the roots
 * that ConfigPath supplies (CurrentPath, CurrentResourcesDirPath, ConifgTxUserDataPath). Most
 * getters rebuild their path on every read, so a change to a root shows up on the next access. The
 * two RecommendCase* auto-properties are computed once, when the class is first used, and can be
 * overwritten later. Two getters go beyond string joining: the recommend-case cache directory is
 * created on demand, and the bookmark path comes from the workspace open in the main form.
 */
using System.IO;
using System.Reflection;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Classes
{
    class ConfigPathBase : ConfigPath
    {
        #region 路径

        /// <summary>
        /// 功能插件路径目录
        /// </summary>
        public static string StdPluginDirPath
        {
            get { return Path.Combine(CurrentPath, "StdPlugin"); }
        }
        /// <summary>
        /// 功能插件清单路径
        /// </summary>
        public static string StdPluginInventoryPath
        {
            get { return Path.Combine(StdPluginDirPath, "PluginInventory.json"); }
        }

        /// <summary>
        /// 调试dll路径目录
        /// </summary>
        public static string DebugPluginDirPath
        {
            get { return Path.Combine(CurrentPath, "Debug"); }
        }

        /// <summary>
        /// dll 赋值路径目录
        /// </summary>
        public static string DllConfigDirPath
        {
            get {
                // Uses the location of the assembly that contains this class, so the result is the
                // plugin's own folder, which may differ from CurrentPath; PluginDirectoryPath
                // below computes the same value.
                var location = Assembly.GetExecutingAssembly().Location;
                return Path.GetDirectoryName(location);
            }
        }

        /// <summary>
        /// 获取数据API 配置文件路径
        /// </summary>
        public static string ApiConfigFilePath
        {
            get { return Path.Combine(CurrentResourcesDirPath, "Config", "RecommendCase.config"); }
        }

        /// <summary>
        /// Set once at type initialization from ConifgTxUserDataPath; a later change to that root
        /// does not reach these two properties unless their setters are used.
        /// </summary>
        public static string RecommendCaseConfigFilePath { get; set; } = Path.Combine(ConifgTxUserDataPath, "RecommendCase.json");
        public static string RecommendCaseConfigImageDirPath { get; set; } = Path.Combine(ConifgTxUserDataPath, "RecommendCaseImage");
        /// <summary>
        /// 推荐案例缓存目录
        /// </summary>
        public static string RecommendCaseCacheDirPath
        {
            get
            {
                // Reading this property creates the directory if it is missing, so callers can
                // write into it right away.
                string pathDir = Path.Combine(CurrentPath, "RecommendCaseCache");
                if (!Directory.Exists(pathDir))
                {
                    Directory.CreateDirectory(pathDir);
                }
                return pathDir;
            }
        }

        /// <summary>
        /// 获取5.X版本系统配置文件路径。
        /// </summary>
        public static string SystemConfigPath
        {
            // Path.Combine keeps the ..\ segment as it is; the result points into a Resources
            // folder under the parent of CurrentPath.
            get { return Path.Combine(CurrentPath, @"..\Resources\Config\GlobeConfig\SystemConfig.config"); }
        }
        /// <summary>
        /// 用户系统配置
        /// </summary>
        public static string UserSystemConfigPath
        {
            get { return Path.Combine(ConifgTxUserDataPath, @"SystemConfig.config"); }
        }
        

        public static string StartUpConfigPath
        {
            // Resolves to an .exe file in the parent folder of CurrentPath.
            get { return Path.Combine(CurrentPath, @"..\图新地球5.exe"); }
        }

        public static string PluginDirectoryPath => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        public static string SearchPlaceNameHtmlPath => Path.Combine(PluginDirectoryPath, "search.html");
        public static string PointCloudHtmlPath => Path.Combine(PluginDirectoryPath, "PointCloud", "linex.html");
        public static string PluginConfigPath => Path.Combine(PluginDirectoryPath, "DalnoLin.BasePlugin.config");


        /// <summary>
        /// 测量设置文件存储路径
        /// </summary>
        public static string MeasureSettingsConfigPath => Path.Combine(ConifgTxUserDataPath, "MeasureSettings.xml");

        /// <summary>
        /// 项目书签路径
        /// </summary>
        public static string DatabaseBookMarkerLayerPath
        {
            get
            {
                var databasePath = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;
                if (databasePath == null || databasePath.Length < 4) return "";
                // Drops the last four characters (a three-letter extension and its dot) and
                // appends -book.lgd, e.g. D:\proj\site.abc becomes D:\proj\site-book.lgd. A null
                // path or one shorter than four characters yields an empty string.
                string path = databasePath.Substring(0, databasePath.Length - 4) + "-book.lgd";
                return path;
            }
        }
        #endregion
    }
}
