/*
 * Imports raster imagery into the globe, either from a file dialog in Run or through Excute, which
 * the constructor registers with Globe for .tif and .tiff and which can attach the layer under a
 * given tree node. Tiled or already converted formats load straight as a TxImageryLayer. TIF files
 * go through HandleImageTif, which chooses between an existing sibling .mbtiles, conversion in
 * FormRasterImport via TransformTifToMbtiles, or direct loading. The choice depends on user
 * answers, file size and georeferencing. Both entry points then write a usage entry through
 * BuriedMgr unless the handling returned -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Controls;
using GarneVex.DataImport.Forms.Builder;
using MessageArgs = GarneVex.Controls.MessageArgs;
using GarneVex.DataImport.Forms;
using GarneVex.CommonTools;
using CalreRix.Engine;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("导入影像", "根据*.tif，*.img格式的影像数据大小判断直接加载还是转换为*.lrp格式的数据，然后加载")]
    public class OnImportImageryTIFCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 注册影像地形的扩展名
        /// </summary>
        List<string> ImageryExtension { get; set; } = new List<string>()
        {
            "*.mbtiles",
            "*.lrp",
            "*.tif",
            "*.tiff",
            "*.lrc",
            "*.lra"
        };

        /// <summary>
        /// Registers Excute with Globe for both TIF extensions; Run does not use Excute and calls
        /// HandleImageTif with a null parent node instead.
        /// </summary>
        public OnImportImageryTIFCtrlAction()
        {
            Globe.RegisterDataExcute(".tif", Excute);
            Globe.RegisterDataExcute(".tiff", Excute);
        }

        public override void Run(params object[] data)
        {
            // With the list above, the filter becomes
            // "影像数据(*.mbtiles,*.lrp,*.tif,*.tiff,*.lrc,*.lra)|*.mbtiles;*.lrp;*.tif;*.tiff;*.lrc;*.lra",
            // in the description|pattern form OpenFileDialog expects.
            string exs = string.Join(";", ImageryExtension);
            exs = "影像数据(" + exs.Replace(";", ",") + ")" + "|" + exs;
            // Receives HandleImageTif's result: 0 when the file was added directly, 1 when an
            // existing .mbtiles was used or conversion was started, -1 when nothing was loaded. It
            // stays 0 for tiled formats and is reported as isTrans.
            int layerType = 0;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = exs;
            dialog.Multiselect = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Lower-cased so that upper-case extensions such as .TIF still match the
                // comparisons below.
                string ext = Path.GetExtension(dialog.FileName).ToLower();
                if (ext.Equals(".lrp") || ext.Equals(".mbtiles") || ext.Equals(".lrc") || ext.Equals(".lra"))  
                {
                     // Location() is called only when AddData returns a layer.
                     Globe.AddData<TxImageryLayer>(dialog.FileName)?.Location();
                }
                else if(ext.Equals(".tif") || ext.Equals(".tiff"))
                {
                    layerType = HandleImageTif(dialog.FileName, null);
                }
                else
                {
                    XtraMessageBox.Show((Main as Form), "选择的数据格式不支持！", "提示");
                    return;
                }
                // -1 means nothing was loaded, so no usage entry is written.
                if(layerType == -1)
                {
                    return;
                }
                // layerType is always "0" on this path because it only handles imagery; fileSize
                // is the chosen file's length in bytes.
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("projectId", VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
                dict.Add("layerType", "0");//图层类型: 0:影像，1:地形，2:矢量
                dict.Add("fileSize", new FileInfo(dialog.FileName)?.Length.ToString());
                dict.Add("isTrans", layerType.ToString());
                // When BuriedMgr is null the entry is skipped; otherwise the write runs inside
                // CatchBuriedException.
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)EnumProgramRunningItem.Open3DTiles,false, dict);
                });
            }
        }

        /// <summary>
        /// 右键树节点执行的数据添加 - 可附加到指定节点上
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="parentNode">父节点</param>
        public void Excute(string filePath, ITxNode parentNode)
        {
            int layerType = 0;

            PribeVikTifFileInfo tifInfo = new PribeVikTifFileInfo();
            tifInfo.FilePath = filePath;
            tifInfo.startCheck();
            // A single band cannot show whether the raster is imagery or elevation, so only
            // one-band files make the user decide; any other band count goes straight to
            // HandleImageTif.
            int bandnum = (int)tifInfo.getBandNum();
            // Starts at 1 so that the terrain branch, which never calls HandleImageTif, still
            // leads to a usage entry.
            int result = 1;
            //无法判定的数据
            if (bandnum == 1)
            {
                string msg = "当前数据类型无法判断，请手工确定该数据的类型";
                // The Yes button is labelled as imagery (DOM) and the No button as terrain
                // (DSM/DEM).
                var para = MessageArgs.GetYesNo((VelviVio.Instance.MainForm as Form), "提示", msg, MessageBoxIcon.Question, "影像 (DOM)", "地形 (DSM/DEM)");
                var r = XtraMessageBox.Show(para);
                if (r == DialogResult.Yes)
                {
                    result = HandleImageTif(filePath, parentNode);
                }
                else if (r == DialogResult.No)
                {
                    // Terrain goes to FormTerrainImport with this file preset and the same parent
                    // node; layerType becomes 1 for the usage entry.
                    FormTerrainImport frmTerrainTIF = new FormTerrainImport(parentNode);
                    frmTerrainTIF.FilePath = new List<string>() { filePath };
                    frmTerrainTIF.FrmShow(Globe);//地形默认转为客户端数据
                    layerType = 1;
                }
            }
            else
            {
                result = HandleImageTif(filePath, parentNode);
            }
            if (result == -1)
            {
                return;
            }
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("projectId", VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
            dict.Add("layerType", layerType.ToString());//图层类型: 0:影像，1:地形，2:矢量
            dict.Add("fileSize", new FileInfo(filePath)?.Length.ToString());
            // isTrans is always "1" on this path, unlike Run, which reports HandleImageTif's
            // result.
            dict.Add("isTrans", "1");
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)EnumProgramRunningItem.Open3DTiles, false, dict);
            });
        }

        /// <summary>
        /// Checks run in order: a sibling .mbtiles, then size above 1 GB, then georeferencing.
        /// Returns -1 when the file is missing or a choice dialog is dismissed, 1 when an existing
        /// .mbtiles was loaded or conversion was opened, and 0 when the TIF was added directly.
        /// </summary>
        private int HandleImageTif(string filePath, ITxNode parentNode)
        {
            if (!File.Exists(filePath))
                return -1;
            // 查询是否存在同名mbtiles文件
            string exsitMbtilesPath = Path.ChangeExtension(filePath, ".mbtiles");
            // For a.tif the file checked is a.mbtiles in the same folder; selectMode 0 loads it as
            // is, and selectMode 1 rebuilds it from the TIF.
            if (File.Exists(exsitMbtilesPath))
            {
                FormExistingMbtilesChoice FormExistingMbtilesChoice = new FormExistingMbtilesChoice(Path.GetFileName(exsitMbtilesPath));
                if (FormExistingMbtilesChoice.FrmShowDialog(Globe) == DialogResult.OK)
                {
                    if (FormExistingMbtilesChoice.selectMode == 0) // 直接使用
                    {
                        // 加载数据
                        Globe.AddData(exsitMbtilesPath)?.Location();
                        return 1;
                    }
                    else if (FormExistingMbtilesChoice.selectMode == 1) // 重新生成
                    {
                        // 直接打开转换窗口，进行mbtiles重建
                        TransformTifToMbtiles(filePath, parentNode);
                        return 1;
                    }
                }
                else
                {
                    return -1;
                }
            }

            // 对数据大小进行判断，>1G则设置增加提示框
            FileInfo file = new FileInfo(filePath);
            
            // The limit is 1,073,741,824 bytes, compared strictly, so a file of exactly that size
            // gets no prompt. If the user confirms without choosing the mbtiles mode, the flow
            // continues to the georeference check.
            if (file.Length > (1024L * 1024 * 1024))
            {
                // Formats the size with one decimal for display in the choice dialog.
                string fileSize = FileHelper.FormatFileSize(file.Length, 1);
                FormAddTifLoadModeChoose formAddTifLoadModeChoose = new FormAddTifLoadModeChoose(fileSize);

                if (formAddTifLoadModeChoose.FrmShowDialog(Globe) == DialogResult.OK)
                {
                    if (formAddTifLoadModeChoose.UseMbtilesMode)
                    {
                        TransformTifToMbtiles(filePath, parentNode);
                        return 1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            //是否需要转换

            PribeVikTifFileInfo tifInfo = new PribeVikTifFileInfo();
            tifInfo.FilePath = filePath;
            // Run reaches this method without any earlier inspection, so the file is checked here
            // before the georeference type is read.
            tifInfo.startCheck();
            // Files reported as Flat or NoData are never loaded directly; they go to conversion
            // with the coordinate check skipped.
            if ((int)tifInfo.GeoReferenceType == (int)EnumGeoReferenceType.Flat || (int)tifInfo.GeoReferenceType == (int)EnumGeoReferenceType.NoData) // 数据不含地理坐标
            {
                TransformTifToMbtiles(filePath, parentNode, true);
                return 1;
            }
            else
            {
                // Georeferenced files that were not sent to conversion are added under parentNode
                // as they are.
                TxImageryLayer layer = Globe.AddDataDirectly<TxImageryLayer>(filePath, parentNode);
                layer?.Location();
                return 0;
            }
        }
        /// <summary>
        /// 通过批量转换工具转换为mbtiles格式数据
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="parentNode"></param>
        /// <param name="skipCheckCoord"></param>
        private void TransformTifToMbtiles(string filePath, ITxNode parentNode, bool skipCheckCoord = false)
        {
            // Opens the raster conversion form with this single file preset, on the globe.
            // skipCheckCoord only sets the form's skipCheck flag, and callers report 1 whatever
            // the user then does in the form.
            FormRasterImport frm = new FormRasterImport(parentNode);
            if (skipCheckCoord)
            {
                frm.skipCheck = true;
            }
            frm.FilePath = new List<string>() { filePath };
            frm.FrmShow(Globe);
        }
    }
}
