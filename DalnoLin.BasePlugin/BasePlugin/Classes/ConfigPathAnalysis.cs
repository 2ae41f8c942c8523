/*
 * Static path helpers, built on ConfigPath, that give file locations for pit layers, skyline
 * results, a temp layer, the plugin assembly folder and point-cloud settings. The two pit paths
 * share one rule. They take WorkspacePath if it is set, otherwise the open workspace's WorkPath,
 * drop its last four characters and append a suffix. Setting WorkspacePath therefore redirects
 * both pit paths away from the open project. The other paths come from ConfigPath base folders or
 * from the location of the executing assembly.
 */
using System.IO;
using System.Reflection;
using DalnoLin.CommonTools;

namespace DalnoLin.BasePlugin.Classes
{
    using DalnoLin.Core;

    /// <summary>
    /// 配置路径
    /// </summary>
    public class ConfigPathAnalysis:ConfigPath
    {
        /// <summary>
        /// 坑图层配置的默认命名前缀
        /// </summary>
        public static string DefalutPitNamePrefix = "坑";

        public static string DefalutUnionPitNamePrefix = "UnionPit";

        /// <summary>
        /// An empty or whitespace value makes PitLayerPath and PitConfigPath fall back to the open
        /// workspace's path.
        /// </summary>
        public static string WorkspacePath = "";
        /// <summary>
        /// 坑图层临时路径
        /// 保存设计结果等，便于下方操作读写
        /// </summary>
        public static string PitLayerPath
        {
            get
            {
                string path = WorkspacePath;
                if (string.IsNullOrWhiteSpace(path))
                    path = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;
                // A null path, or one shorter than four characters, yields an empty string instead
                // of letting Substring throw.
                if (path == null || path.Length < 4)
                    return "";
                // Drops the last four characters, which fits a dot plus a three-letter extension:
                // D:\p\a.tpz becomes D:\p\a-pit.lgd.
                string dir = path.Substring(0, path.Length - 4) + "-pit.lgd";
                return dir;
            }
        }
        /// <summary>
        /// 坑配置路径
        /// </summary>
        public static string PitConfigPath
        {
            get
            {
                string path = WorkspacePath;
                if (string.IsNullOrWhiteSpace(path))
                    path = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;
                if (path == null || path.Length < 4)
                    return "";
                // Same derivation as PitLayerPath with an .xml suffix, so both pit files sit
                // beside the workspace file: a.tpz gives a-pit.xml.
                string dir = path.Substring(0,path.Length - 4) + "-pit.xml";
                return dir;
            }
        }

        /// <summary>
        /// Skyline设计结果的临时图层
        /// </summary>
        public static string SkylineConfigPath
        {
            get
            {
                // Concatenated without a separator, so the file lands inside the folder only if
                // CurrentConfigDirPath already ends with one.
                return CurrentConfigDirPath + @"SkylineConfig.xml";
            }
        }

        public static string TempLayerPath
        {
            get { return ConfigPath.CurrentPath + "/temp.lgd"; }
        } 

        /// <summary>
        /// dll配置路径
        /// </summary>
        public static string DllConfigDirPath
        {
            get
            {
                string dllPath = Assembly.GetExecutingAssembly().Location;
                // Path.Combine with a single argument returns it unchanged; the result is the
                // folder holding the assembly that contains this code.
                return Path.Combine(Path.GetDirectoryName(dllPath));
            }
        }

        /// <summary>
        /// 点云裸土潜入式路径无人机路径设置等相关设置
        /// </summary>
        public static string PlotSettingsConfigPath
        {
            get
            {
                return ConfigPath.ConifgTxUserDataPath+ "\\ProPointCloudSetting.xml";
            }
        }
    }
}
