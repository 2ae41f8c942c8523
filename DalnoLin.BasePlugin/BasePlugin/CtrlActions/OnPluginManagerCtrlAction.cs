/*
 * Opens the plugin manager window as a modal dialog centred on the globe, blocking until it
 * closes.
 */
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("Plugin管理", "安装，停用，移除插件")]
    public class OnPluginManagerCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmPlugin frm = new FrmPlugin();
            frm.FrmShowDialog(Globe, EnumLocation.Centre);
        }
    }
}
