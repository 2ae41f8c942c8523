/*
 * Gives the location of the SQLite file for buried-point records: the package directory plus a
 * fixed subpath, built again on each access.
 */
using System.IO;
using GarneVex.Core;

namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// 插件目录
    /// </summary>
    class PluginConfigPath : ConfigPath
    {
        /// <summary>
        /// 离线数据数据库目录
        /// </summary>
        public static string OfflineDataDBPath
        {
            get
            {
                return Path.Combine(CurrentPackageDirPath, "GlobeDll", "Resource", "offlineData.txs");
            }
        }
    }
}
