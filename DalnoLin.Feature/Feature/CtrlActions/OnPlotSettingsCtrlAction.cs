/*
 * Menu action that opens a new plot settings window on every run; it ignores its arguments and
 * keeps no state between runs.
 */
using GeoScene.Data;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 标绘设置
    /// </summary>
    [ActionAttr("标绘设置", "绘制折线过程中，设置折线信息显示的位置")]
    class OnPlotSettingsCtrlAction : _CtrlAction
    {

        public override void Run(params object[] data)
        {
            FrmPlotSettings frmPlotSettings = new FrmPlotSettings();
            frmPlotSettings.FrmShow(Globe, EnumLocation.None);
        }
    }
}
