/*
 * Opens the raster import form with no parent node and no preset file list, shown against
 * Main.GlobeControl, so the user picks the TIF files for conversion inside the form.
 */
using System.Windows.Forms;
using DalnoLin.Utility;
using GarneVex.BasePlugin.Forms;
using GarneVex.DataImport.Forms.Builder;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr(
    "影像批量转换",
    "将*.tif格式的影像数据转换为*.lrp格式的数据，然后加载")]
    class OnImportImageryTIFtoLrpCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            DataImport.Forms.Builder.FormRasterImport frm = new FormRasterImport(null);
            frm.FrmShow(Main.GlobeControl);
        }
    }
}
