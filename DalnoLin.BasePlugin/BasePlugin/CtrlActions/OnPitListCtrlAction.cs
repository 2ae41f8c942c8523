/*
 * Shows the pit list panel in a right-side dock tab, building it on first use and re-showing it on
 * later runs, then refreshes its nodes.
 */
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 挖坑分析
    /// </summary>
    [ActionAttr("挖坑-坑列表", "")]
    public class OnPitListCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // The dock bar is looked up by control type, so repeated runs reuse the same bar; null
            // means it has not been built yet.
            var barHandle = this.Main.DockBarManager[typeof(Control_PitList)];

            if (barHandle == null)
            {
                var pitList = new Control_PitList();
                pitList.Dock = System.Windows.Forms.DockStyle.Fill;
                barHandle = this.Main.DockBarManager.CreateRightTabDockBar("");
                barHandle.Title = this.ControlCall.itemCaption;
                barHandle.BarBuild(pitList);
            }
            else
            {
                barHandle.BarShow();
            }

            // The refresh below runs on both paths; if the bar hosts some other control, the
            // action stops silently.
            var control = barHandle.Control as Control_PitList;
            if (control == null)
                return;

            control.refreshNode(true);
        }
    }
}
