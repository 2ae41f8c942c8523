/*
 * Opens the raster conversion form with no parent node and no preset file, hosted on the main
 * globe control.
 */
using GarneVex.Core;
using GarneVex.DataImport.Forms.Builder;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("影像批量转换", "将*.tif格式的影像数据转换为*.lrp格式的数据，然后加载")]
    class OnImportImageryTIFtoLrpCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FormRasterImport frmRasterImport = new FormRasterImport(null);
            frmRasterImport.FrmShow(Main.GlobeControl);
        }
    }
}
