/*
 * Opens the terrain conversion form with no preset file, using the layer tree's LayerGroup as the
 * parent node and the main globe control as its host.
 */
using System.Collections.Generic;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.DataImport.Forms.Builder;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("导入TIF地形转换lrp", "将*.tif格式的地形数据转换为*.lrp格式的数据，然后加载")]
    public class OnImportTerrainTIFtoLrpCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 注册影像地形的扩展名
        /// </summary>
        List<string> TerrainExtension { get; set; } = new List<string>()
        {
            "*.lrp",
            "*.tif"
        };

        public override void Run(params object[] data)
        {
            FormTerrainImport frmTerrainTIF = new FormTerrainImport(Main.TreeView.LayerGroup);
            frmTerrainTIF.FrmShow(Main.GlobeControl);
        }
    }
}
