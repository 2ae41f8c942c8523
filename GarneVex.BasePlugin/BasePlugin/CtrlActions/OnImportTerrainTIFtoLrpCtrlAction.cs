/*
 * Opens the terrain import form, shown against Main.GlobeControl, with Main.TreeView.LayerGroup as
 * the parent node. The form itself does the conversion and loading.
 */
using System.Windows.Forms;
using DalnoLin.Utility;
using GarneVex.BasePlugin.Forms;
using GarneVex.DataImport.Forms.Builder;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using System.Collections.Generic;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr(
    "导入TIF地形转换lrp",
    "将*.tif格式的地形数据转换为*.lrp格式的数据，然后加载")]
    public class OnImportTerrainTIFtoLrpCtrlAction : _CtrlAction
    {
        private List<string> TerrainExtension { get; set; } = new List<string>() { "*.lrp", "*.tif" };


        public override void Run(params object[] data)
        {
            DataImport.Forms.Builder.FormTerrainImport frm = new FormTerrainImport(Main.TreeView.LayerGroup);
            frm.FrmShow(Main.GlobeControl);
        }
    }
}
