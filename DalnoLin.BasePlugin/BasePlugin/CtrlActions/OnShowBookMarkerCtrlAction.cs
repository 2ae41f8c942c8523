/*
 * Opens FrmBookMarkerManager for the current globe, centred over the globe control, each time the
 * action runs.
 */
namespace DalnoLin.BasePlugin.CtrlActions
{
    using BasePlugin.Forms;
    using Core;
    using Controls.FormBase;

    /// <summary>
    /// 书签
    /// </summary>
    [ActionAttr("书签管理", "书签管理")]
    public class OnShowBookMarkerCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmBookMarkerManager frm = new FrmBookMarkerManager(this.Globe);
            frm.FrmShow(this.Globe as System.Windows.Forms.Control, EnumLocation.Centre);
        }
    }
}
