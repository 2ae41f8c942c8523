/*
 * Serves one shared PluginConfig, loaded lazily from the XML file at
 * ConfigPathBase.PluginConfigPath on the first Config read. If the file is missing, an empty
 * config is created and written there. If the file exists but reads as null, an empty config is
 * used without overwriting the file. Calling Init again reloads from disk.
 */
using GarneVex.CommonTools.Xml;

namespace GarneVex.BasePlugin.Classes
{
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
        public static void Init()
        {
            var path = ConfigPathBase.PluginConfigPath;
            if (System.IO.File.Exists(path))
            {
                var pluginConfig = XmlHelper.ReadXml<PluginConfig>(path);
                _config = pluginConfig != null ? pluginConfig : new PluginConfig();
            }
            else
            {
                _config = new PluginConfig();
                XmlHelper.WriteXml(_config, path);
            }
        }
    }
}
