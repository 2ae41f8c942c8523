/*
 * Opens a polygon-selection dialog that lists usage steps for drawing or picking an area. When
 * that dialog calls back with its two values, the callback opens the cut-and-fill analysis form
 * with them, centred on the globe.
 */
using GeoScene.Data;
using System.Drawing;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 填挖方分析操纵
    /// </summary>
    [ActionAttr("填挖方分析", "填挖方分析")]
    public class OnDigFillPolygonCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // The callback builds a new analysis form on each call, so separate analyses share no
            // form state.
            var dlg = new FormPolygonSelected(this.Globe, (f, s) =>
            {
                var analysisDlg = new FormDigFillPolygon(this.Globe, f, s);
                analysisDlg.FrmShow(this.Globe, Controls.FormBase.EnumLocation.Centre);
            });
            dlg.AppendLine("1.当前默认处于绘制模式；");
            dlg.AppendLine("2.可以直接在地图上单击鼠标左键绘制一个多边形，");
            dlg.AppendLine("双击完成绘制；");
            dlg.AppendLine("3.自动进入到分析结果显示界面，并可调整基准面");
            dlg.AppendLine("的高程值，重新进行填挖方分析；");
            dlg.AppendLine("4. 也可以通过点击【选择面】，直接选择一个面，");
            dlg.AppendLine("作为填挖方分析的范围。");
            // Size and caption are set before FrmShow, so the dialog opens with this size and the
            // menu item's caption.
            dlg.Size = new Size(300, 240);
            dlg.Text = this.ControlCall.itemCaption;

            dlg.FrmShow(this.Globe, Controls.FormBase.EnumLocation.Centre);
        }
    }
}
