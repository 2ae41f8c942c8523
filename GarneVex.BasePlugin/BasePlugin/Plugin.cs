// Program G's base plug-in class, missing from the tree: PluginMef takes an assembly only when it holds exactly
// one _Plugin subclass, so GarneVex.BasePlugin.dll needs this one.
using GarneVex.BasePlugin.Classes;
using GarneVex.Core;

namespace GarneVex.BasePlugin
{
    /// <summary>
    /// The base plug-in. Its actions register themselves when the plug-in manager creates them; at start the
    /// plug-in only loads its own config file (written with defaults when it does not exist yet).
    /// </summary>
    public class Plugin : _Plugin
    {
        public override void Init()
        {
            PluginConfigFactory.Init();
        }
    }
}
