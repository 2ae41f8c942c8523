/*
 * Loads the plugin's settings from an XML file on first use and keeps one shared PluginConfig in a
 * static field. The Config getter calls Init while that field is still null, so after Init
 * completes Config returns a non-null object.
 */
using System.Collections.Generic;
using System.IO;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// 使用工厂方法来创建插件配置
    /// 在Init方法中进行反序列化或者新建，第一次访问Config时会自动Init
    /// </summary>
    public class PluginConfigFactory 
    {        
        static PluginConfig _config;
        public static PluginConfig Config
        {
            get
            {
                if (_config == null)
                {
                    Init();
                }

                return _config;
            }
        }


        /// <summary>
        /// 通用的用到了序列化文件的地方可以这么用
        /// </summary>
        public static void Init()
        {
            string pluginConfigPath = ConfigPathBase.PluginConfigPath;

            if (File.Exists(pluginConfigPath))
            {
                PluginConfig config = global::GarneVex.CommonTools.Xml. XmlHelper.ReadXml<PluginConfig>(pluginConfigPath);
                // A file that exists but deserializes to null falls back to defaults in memory
                // only, and the file on disk is left as it is.
                _config = config ?? new PluginConfig();
            }
            else
            {
                _config = new PluginConfig();
                // Writing the defaults creates the file, so the next Init reads it instead of
                // creating it again.
                global::GarneVex.CommonTools.Xml.XmlHelper.WriteXml<PluginConfig>(_config, pluginConfigPath);
            }
        }
    }

    /// <summary>
    /// 有个性化需求可以每个插件创建自己的配置信息类
    /// </summary>
    public class PluginConfig
    {
        public CreatNewPrj CreatNewPrj { get; set; } 
    }
     
    public class CreatNewPrj
    {
        public List<string> Layers { get; set; }
    }
}
