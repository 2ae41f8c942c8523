/*
 * Opens a line-selection dialog for profile analysis; once a line is chosen or drawn, its callback
 * opens the profile result form centred on the globe.
 */
using System.Drawing;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls;
using GarneVex.CommonTools;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 剖面分析操纵
    /// </summary>
    [ActionAttr("剖面分析", "剖面分析")]
    public class OnProfileAnalysisCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // The callback passes both values it receives from the line dialog straight to the
            // profile form.
            var dlg = new FormLineSelected(this.Globe, (f, s) =>
            {
                var analysisDlg = new FormProfileAnalysis(this.Globe, f, s);
                analysisDlg.FrmShow(this.Globe, Controls.FormBase.EnumLocation.Centre);
            });
            // The dialog size follows the screen scale; at a scale of 1.5 it is 300x180.
            var screenScale = WinFormCommonHelper.GetComputerScreenScale();
            // The casts drop fractions: at a scale of 1.33 the size is 266x159.
            var width = (int)(screenScale * 200);
            var height = (int)(screenScale * 120);
            dlg.AppendLine("1.请选择或绘制剖面分析线");

            dlg.Size = new Size(width,height);
            dlg.Text = this.ControlCall.itemCaption;

            dlg.FrmShow(this.Globe, Controls.FormBase.EnumLocation.Centre);
        }
    }
}
