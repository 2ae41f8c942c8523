// Program D's PluginRegister, missing from DalnoLin.Controls: written after program G's twin (GarneVex.Frame.PluginRegister, GarneVex.Controls), typed on DalnoLin.Core.
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    public class PluginRegister
    {
        public static IPluginManager pluginManager
        {
            // Each read of this property builds a new PluginMef, so no manager instance is shared
            // between reads.
            get { return new PluginMef(); }
        }

        public static void RegisterPlugins()
        {
            // The null-conditional calls stop the chain when composition returns null, so
            // InitPlugins is skipped in that case.
            pluginManager?.MyComposePart()?.InitPlugins();
        }
    }
}
