/*
 * Opens the high-resolution image export dialog for the current globe as a centred modal form,
 * using the calling item's caption as the title when it is set.
 */
using System.Windows.Forms;
using GarneVex.BasePlugin.Forms;
using GarneVex.Controls.FormBase;
using GarneVex.Core;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 高清出图
    /// </summary>
    [ActionAttr("高清出图", "基于当前三维球区域输出高清图片")]
    public class OnOutputHighPixelImageCtrAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmOutputHighPic frm = new FrmOutputHighPic(Globe);
            if (!string.IsNullOrWhiteSpace(ControlCall?.itemCaption))
            {
                frm.Text = ControlCall.itemCaption;
            }
            // The ?. skips the usage record entirely when BuriedMgr is null.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5025, true);
            });
            frm.FrmShowDialog(Globe, EnumLocation.Center);
        }
    }
}
