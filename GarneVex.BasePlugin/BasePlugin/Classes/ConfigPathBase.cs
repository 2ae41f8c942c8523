/*
 * Central set of static file and folder locations for the plugin, each made by joining a fixed
 * name onto one of four roots: ConfigPath.CurrentPath, CurrentResourcesDirPath,
 * ConifgTxUserDataPath, or the folder of the executing assembly. Most properties rebuild their
 * path on every read, so they follow any change in those roots. The two settable RecommendCase
 * properties are computed once when the type initializes, then keep whatever is assigned. Reading
 * RecommendCaseCacheDirPath creates its folder, and DatabaseBookMarkerLayerPath depends on the
 * open workspace.
 */
using System.IO;
using System.Reflection;
using GarneVex.Core;

namespace GarneVex.BasePlugin.Classes
{
    class ConfigPathBase : ConfigPath
    {
        public static string StdPluginDirPath => Path.Combine(ConfigPath.CurrentPath, "StdPlugin");
        public static string StdPluginInventoryPath => Path.Combine(StdPluginDirPath, "PluginInventory.json");

        public static string DebugPluginDirPath => Path.Combine(ConfigPath.CurrentPath, "Debug");

        public static string DllConfigDirPath
        {
            get
            {
                // Location is the file path of the assembly this code runs in, so this property
                // and PluginDirectoryPath give the same folder.
                string loc = Assembly.GetExecutingAssembly().Location;
                return Path.GetDirectoryName(loc);
            }
        }

        public static string ApiConfigFilePath
        {
            get
            {
                return Path.Combine(CurrentResourcesDirPath, "Config", "RecommendCase.config");
            }
        }

        /// <summary>
        /// Set once at type initialization from ConifgTxUserDataPath; a later change to that root
        /// does not move it unless the setter is used.
        /// </summary>
        public static string RecommendCaseConfigFilePath { get; set; } = Path.Combine(ConifgTxUserDataPath, "RecommendCase.json");
        public static string RecommendCaseConfigImageDirPath { get; set; } = Path.Combine(ConifgTxUserDataPath, "RecommendCaseImage");

        public static string RecommendCaseCacheDirPath
        {
            get {
                var val = Path.Combine(ConfigPath.CurrentPath, "RecommendCaseCache");
                // Reading this property creates the folder when it is missing, so callers can
                // write into it straight away.
                if (!Directory.Exists(val))
                {
                    Directory.CreateDirectory(val);
                }
                return val;
            }
        }

        public static string SystemConfigPath
        {
            get
            {
                // Path.Combine keeps the ..\ segment as text, so the result is resolved against
                // the parent of CurrentPath only when the path is used.
                return Path.Combine(CurrentPath, @"..\Resources\Config\GlobeConfig\SystemConfig.config");
            }
        }
        public static string UserSystemConfigPath
        {
            get
            {
                return Path.Combine(ConifgTxUserDataPath,  "SystemConfig.config");
            }
        }

        public static string StartUpConfigPath
        {
            get
            {
                return Path.Combine(CurrentPath, @"..\图新地球5.exe");
            }
        }

        public static string PluginDirectoryPath
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        public static string SearchPlaceNameHtmlPath
        {
            get
            {
                return Path.Combine(PluginDirectoryPath, "search.html");
            }
        }

        public static string PointCloudHtmlPath
        {
            get
            {
                return Path.Combine(PluginDirectoryPath, "PointCloud", "linex.html");
            }
        }

        public static string PluginConfigPath
        {
            get
            {
                return Path.Combine(PluginDirectoryPath, "GarneVex.BasePlugin.config");
            }
        }
        public static string MeasureSettingsConfigPath
        {
            get
            {
                return Path.Combine(ConifgTxUserDataPath, "MeasureSettings.xml");
            }
        }

        public static string DatabaseBookMarkerLayerPath
        {
            get
            {
                var path = VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath;
                // With no open workspace, or a path too short to hold a four-character extension,
                // an empty string is returned instead of a path.
                if (path == null || path.Length < 4)
                {
                    return "";
                }
                // Drops the last four characters (the extension and its dot) and appends a suffix,
                // e.g. scene.tpz becomes scene-book.lgd.
                var waypointPath = path.Substring(0, path.Length - 4) + "-book.lgd";
                return waypointPath;
            }
        }
    }
}
