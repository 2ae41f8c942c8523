/*
 * Converts a GeoTIFF imagery layer from the layer tree to MBTiles. Run takes the node from its
 * first argument or falls back to the tree's focused node, and acts only on a TxImageryLayer whose
 * URL ends in .tif or .tiff. If an MBTiles file with the same base name already exists, the user
 * may load it instead of converting. Otherwise FormRasterImport opens with the layer's file and a
 * usage record is written through BuriedMgr. Visible applies the same layer test.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ITxNode = GarneVex.Core.Interface.Control.TreeView.ITxNode;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataImport.Forms;
using GarneVex.DataImport.Forms.Builder;
using DalnoLin.CommonTools;
using FormBase = GarneVex.Controls.FormBase;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("tif转mbtiles", "选中tif图层节点")]
    public class OnTIFLayerNodeTranstoMbtilesCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITxNode;
            }
            if (node == null)
                node = TreeView.FocuseNode;
            // The extension test lowercases the URL first, so a layer at D:\img\A.TIF also
            // matches.
            if (node is TxImageryLayer layer && (layer.ImgeLayer.Url.ToLower().EndsWith(".tif") || layer.ImgeLayer.Url.ToLower().EndsWith(".tiff")))
            {
                // 先查询同路径下是否存在同名 mbtiles 文件，如果已经存在，则不需要重新转换，直接询问用户是否加载
                var mbtilesPath = Path.ChangeExtension(layer.ImgeLayer.Url, ".mbtiles");
                if (File.Exists(mbtilesPath))
                {
                    var arg = MessageArgs.GetYesNoCancel(Globe, "提示",
                        $"将 [{Path.GetFileName(layer.ImgeLayer.Url)}] 转换为MBT格式？\r\n"
                        + "同目录下存在同名 MBTiles 文件，是否直接加载?", MessageBoxIcon.None,
                        "是，加载", "否，重新转换", "取消");
                    var dlg = DevExpress.XtraEditors.XtraMessageBox.Show(arg);
                    // Yes loads the existing file and stops, and Cancel stops. No falls through to
                    // the conversion form below, the same as when no MBTiles file exists.
                    if (dlg == DialogResult.Yes)
                    {
                        Globe?.AddData(mbtilesPath)?.Location();
                        return;
                    }
                    else if (dlg == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                var frmRasterImport = new FormRasterImport(null);
                frmRasterImport.FilePath = new List<string> { layer.ImgeLayer.Url };
                frmRasterImport.FrmShow(Globe, FormBase.EnumLocation.TopLeft);

                // The record holds the project ID, layerType "0", the source file size in bytes
                // from FileInfo.Length and isTrans 1; it is skipped when BuriedMgr is null.
                int isTrans = 1;
                var dict = new Dictionary<string, string>()
                    {
                       { "projectId", VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID},
                       { "layerType","0" },
                       { "fileSize",new FileInfo(layer.ImgeLayer.Url)?.Length.ToString()},
                       { "isTrans",isTrans.ToString()}
                    };
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(PResultEnum.LayerImport, false, dict);
                });
            }

        }
        /// <summary>
        /// Unlike Run, this reads the node only from ControlCall.data and does not fall back to the
        /// focused node; a null or non-node value hides the command.
        /// </summary>
        public override bool Visible()
        {
            var node = (ControlCall.data as ITxNode);
            if (node != null)
                return node is TxImageryLayer layer && (layer.ImgeLayer.Url.ToLower().EndsWith(".tif")
                    || layer.ImgeLayer.Url.ToLower().EndsWith(".tiff"));
            return false;
        }
    }
}
