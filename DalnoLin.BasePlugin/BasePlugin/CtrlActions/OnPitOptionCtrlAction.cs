/*
 * Opens the pit setting form non-modally in the centre of the globe, titled with the menu caption.
 */
using DalnoLin.Controls;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.BasePlugin.Classes;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 挖坑设置
    /// </summary>
    [ActionAttr("挖坑参数设置", "设置挖坑分析功能挖出来的坑的属性参数")]
    public class OnPitOptionCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            var dlg = new FrmDigPitSetting();
            // The null-conditional leaves the title null when the action runs without a
            // ControlCall.
            dlg.Text = this.ControlCall?.itemCaption;
            dlg.FrmShow(this.Globe, Controls.FormBase.EnumLocation.Centre);
        }
    }
}
