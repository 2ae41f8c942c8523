/*
 * Opens FormBatchImportLASto3DTiles without waiting on it; Run ignores its arguments, and the form
 * does the conversion.
 */
using GarneVex.Core;
using GarneVex.DataImport.Forms;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("las转3dtiles", "将*.las格式的点云数据转换为*.json格式的3dtiles数据")]
    public class OnBatchLASto3dtilesCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FormBatchImportLASto3DTiles frm = new FormBatchImportLASto3DTiles();
            frm.FrmShow(Globe);
        }
    }
}
