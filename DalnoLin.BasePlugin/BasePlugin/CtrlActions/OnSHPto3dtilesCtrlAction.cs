/*
 * Opens FormBatchImportShpto3DTiles centred over the globe, titled with the caption of the item
 * that called the action; the action itself does nothing more.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("shp转3dtiles", "将*.shp格式的楼栋轮廓数据转换为*.json格式的3dtiles楼栋模型数据")]
    public class OnSHPto3dtilesCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FormBatchImportShpto3DTiles frm = new FormBatchImportShpto3DTiles();
            frm.Text = ControlCall.itemCaption;
            frm.FrmShow(Globe, Controls.FormBase.EnumLocation.Centre);
        }
    }
}
