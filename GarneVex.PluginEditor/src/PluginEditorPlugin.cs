using System;
using GarneVex.Core;
using GarneVex.PluginEditor.Class;

namespace GarneVex.PluginEditor
{
    /// <summary>
    /// 插件编辑器: once the main window has loaded, assembles the standard plug-ins listed in the
    /// inventory (StdPlugin\PluginInventory.json) and adds their ribbon items; its actions open the
    /// plug-in manager and the menu editor.
    /// </summary>
    [PluginAttr("插件编辑器", "插件管理与菜单编辑")]
    public class PluginEditorPlugin : _Plugin
    {
        public override void Init()
        {
            if (Main == null) return;
            Main.FormLoaded += Main_FormLoaded;
        }

        private void Main_FormLoaded(object sender, EventArgs e)
        {
            PluginInfoManager.Instance.LoadPlugins();
        }
    }
}
