/*
 * Starts batch conversion of LAS point clouds to 3D Tiles. Run only opens the batch import form
 * against Globe, and the action keeps no state of its own.
 */
using System.Windows.Forms;
using GarneVex.BasePlugin.Forms;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataImport.Forms;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr(
        "las转3dtiles",
        "将*.las格式的点云数据转换为*.json格式的3dtiles数据")]
    public class OnBatchLASto3dtilesCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FormBatchImportLASto3DTiles frm = new FormBatchImportLASto3DTiles();
            frm.FrmShow(Globe);
        }
    }
}
