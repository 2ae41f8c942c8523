// Program D's base plug-in class, missing from the tree: PluginMef takes an assembly only when it holds exactly one
// _Plugin subclass, so DalnoLin.BasePlugin.dll needs this one.
using System.Linq;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Classes.Tools;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin
{
    /// <summary>
    /// The base plug-in. Its actions register themselves when the plug-in manager creates them; at start the
    /// plug-in loads its own config file (written with defaults when it does not exist yet), adds the layer files of
    /// 资源文件/在线地图 to the OnlineMapResourcesPlugin page of the ribbon config before the ribbon is built, and once
    /// the main window has built its ribbon it loads the plug-ins installed through the plug-in manager.
    /// </summary>
    public class _BasePlugin : _Plugin
    {
        public override void Init()
        {
            PluginConfigFactory.Init();
            GarneVex.Instance.MainForm.BeforeInitRibbonControls += (s, e) => OnlineMapResources.LoadOnlineMapResources(e.Data.ChildElement.ToList());
            GarneVex.Instance.MainForm.FormLoaded += (s, e) => ThirdPlugin.Instance.InitThirdPlugin();
        }
    }
}
