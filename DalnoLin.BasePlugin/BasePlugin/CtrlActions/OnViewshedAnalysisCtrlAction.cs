/*
 * Opens the view analysis form in Viewshed mode, centred on the main globe control with the menu
 * caption as its title; each run creates a new form.
 */
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 可视域分析操纵
    /// </summary>
    [ActionAttr("可视域分析", "可视域分析")]
    class OnViewshedAnalysisCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            var dlg = new FormViewAnalysis(EnumViewType.Viewshed);
            dlg.Text = this.ControlCall.itemCaption;
            dlg.FrmShow(this.Main.GlobeControl, Controls.FormBase.EnumLocation.Centre);
        }
    }
}
