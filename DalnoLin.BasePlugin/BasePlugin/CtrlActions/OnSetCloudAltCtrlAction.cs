/*
 * Opens FrmCloudAlt for the current globe, centred on it, each time the action runs.
 */
namespace DalnoLin.BasePlugin.CtrlActions
{
    using Core;
    using Forms;
    using Controls.FormBase;

    /// <summary>
    /// 设置云高度
    /// </summary>
    [ActionAttr("设置云高度", "设置云高度")]
    public class OnSetCloudAltCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmCloudAlt frm = new FrmCloudAlt(this.Globe);
            frm.FrmShow(this.Globe, EnumLocation.Centre);
        }
    }
}
