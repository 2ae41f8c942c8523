/*
 * Opens the fly-along-line window, built for the current globe control, as a non-modal form
 * centred over the globe.
 */
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("自定义沿线飞行", "使相机沿着指定路线和指定视角飞行")]
    public class OnDefineFlyWithLineCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmFlyAlongLine frm = new FrmFlyAlongLine(Globe);
            frm.FrmShow(Globe, EnumLocation.Centre);
        }
    }
}
