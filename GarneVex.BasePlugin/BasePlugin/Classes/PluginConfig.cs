/*
 * Root object of the plugin's XML configuration, holding only the new-project settings, whose
 * Layers list is read in stored order.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;

namespace GarneVex.BasePlugin.Classes
{
    public class PluginConfig
    {
        public CreatNewPrj CreatNewPrj { get; set; }
    }


    /// <summary>
    /// 新建工程
    ///layers属性 按预设顺序排列（有顺序性）
    /// </summary>

    public class CreatNewPrj
    {
        public List<string> Layers { get; set; }
    }

}
