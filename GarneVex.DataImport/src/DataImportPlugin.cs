using GarneVex.Core;

namespace GarneVex.DataImport
{
    // The plug-in class of the data-import part (missing from the tree): the host loads an
    // assembly from BIN/Plugins/ only when it holds exactly one _Plugin subclass.
    [PluginAttr("数据导入", "数据导入")]
    public class DataImportPlugin : _Plugin
    {
        /// <summary>
        /// No startup work: the host creates every import action when it registers the
        /// plug-ins, and the actions hook their file types (.tif, .xml, .lfp, .gdb, …) into the
        /// globe from their own constructors.
        /// </summary>
        public override void Init()
        {
        }
    }
}
