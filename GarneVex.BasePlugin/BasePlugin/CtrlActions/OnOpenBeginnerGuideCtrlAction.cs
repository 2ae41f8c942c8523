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
            // On the first start the main window passes the rest of its start-up, which goes on once the guide is closed.
            if (data != null && data.Length > 0 && data[0] is System.Action then)
            {
                frm.FormClosed += (s, e) => then();
            }
            frm.FrmShow(Main as Form, EnumLocation.Center);
        }
    }
}
