/*
 * Builds the standard plugin folder path and its inventory file path, both rooted at the inherited
 * CurrentPath.
 */
using System.IO;
using GarneVex.Core;

namespace GarneVex.PluginEditor.Class
{
    public class PluginEditorConfigPath: ConfigPath
    {
        /// <summary>
        /// 标准插件的目录
        /// </summary>
        public static string StdPluginDirPath
        {
            get
            {            
                return  Path.Combine(CurrentPath,"StdPlugin");
            }
        }

        /// <summary>
        /// 标准插件清单文件的路径
        /// </summary>
        public static string StdPluginInventoryPath
        {
            get
            {
                // Rebuilt on each read from StdPluginDirPath. For example, C:\App yields
                // C:\App\StdPlugin\PluginInventory.json.
                return Path.Combine(StdPluginDirPath, "PluginInventory.json");
            }
        }
    }
}
