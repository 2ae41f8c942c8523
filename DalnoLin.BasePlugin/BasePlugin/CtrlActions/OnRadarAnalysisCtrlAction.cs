/*
 * Opens the view analysis form in ViewEnvelope mode, centred on the main globe control and titled
 * with the menu caption.
 */
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 雷达分析操纵
    /// </summary>
    [ActionAttr("雷达分析", "雷达分析")]
    public class OnRadarAnalysisCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // The viewshed action opens the same form, and only this enum value differs.
            var dlg = new FormViewAnalysis(EnumViewType.ViewEnvelope);
            dlg.Text = this.ControlCall.itemCaption;
            dlg.FrmShow(this.Main.GlobeControl, Controls.FormBase.EnumLocation.Centre);
        }
    }
}
