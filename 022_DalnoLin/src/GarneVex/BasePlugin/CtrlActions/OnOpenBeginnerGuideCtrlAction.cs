using System.Windows.Forms;
using GarneVex.BasePlugin.Forms;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 初学者指南
    /// </summary>
    [ActionAttr("新手指南，打开新手指南窗口", "")]
    public class OnOpenBeginnerGuideCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // A new guide window is created on every run and centred over the main form.
            var frm = new FormGuideBeginner();
            frm.FrmShow(Main as Form, EnumLocation.Center);
        }
    }
}
