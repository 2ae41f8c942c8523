// Program D's base plug-in class, missing from the tree: PluginMef takes an assembly only when it holds exactly one
// _Plugin subclass, so DalnoLin.BasePlugin.dll needs this one.
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin
{
    /// <summary>
    /// The base plug-in. Its actions register themselves when the plug-in manager creates them; at start the
    /// plug-in only loads its own config file (written with defaults when it does not exist yet).
    /// </summary>
    public class _BasePlugin : _Plugin
    {
        public override void Init()
        {
            PluginConfigFactory.Init();
        }
    }
}
