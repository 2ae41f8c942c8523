using System.IO;

namespace GarneVex.AiCoordsAssistant
{
    /// <summary>Folders of this plug-in.</summary>
    internal static class AiCoordsPaths
    {
        /// <summary>The folder of the plug-in assembly (BIN/Plugins/), under which Workbench/Icons and Workbench/Templates are shipped.</summary>
        public static string PluginDirectory => Path.GetDirectoryName(typeof(AiCoordsPaths).Assembly.Location) ?? string.Empty;
    }
}
