/*
 * Runs plugin registration: each pluginManager read builds a new PluginMef, which is composed and
 * then initialised.
 */
using GarneVex.Core;

namespace GarneVex.Frame
{
    public class PluginRegister
    {
        public static IPluginManager pluginManager
        {
            get { return new PluginMef(); }
        }

        public static void RegisterPlugins()
        {
            pluginManager?.MyComposePart()?.InitPlugins();
        }
    }
}
