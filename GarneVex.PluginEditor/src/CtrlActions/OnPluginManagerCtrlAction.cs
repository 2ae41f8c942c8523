using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.PluginEditor.Forms;
namespace GarneVex.PluginEditor.CtrlActions
{
    public class OnPluginManagerCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // A new window is built on every run.
            var frm = new FrmPlugin();
            frm.FrmShow(Globe);
        }
    }
}
