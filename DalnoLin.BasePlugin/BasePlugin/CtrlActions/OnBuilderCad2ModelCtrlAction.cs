/*
 * Opens the 纬地翻模 conversion window on the current globe, titled with the caption of the UI item
 * that triggered the action.
 */
using DevExpress.XtraBars;
using GeoScene.Data;
using System.Windows.Forms;
using DalnoLin.BasePlugin.WinForm;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 纬地翻模
    /// </summary>
    [ActionAttr("纬地翻模", "cad纬地数据转换成gcm模型")]
    class OnBuilderCad2ModelCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 重写运行方法，打开窗口
        /// </summary>
        /// <param name="data"></param>
        public override void Run(params object[] data)
        {
            FrmWeiDiCAD2Model form = new FrmWeiDiCAD2Model(Globe);
            // ControlCall is read without a check, so the action must be bound to a UI item before
            // Run.
            form.Text = ControlCall.itemCaption;
            form.FrmShow(Globe);
        }
    }
}
