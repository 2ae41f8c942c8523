/*
 * Imports raster imagery, choosing per format whether to load it directly or route it through an
 * import form. Run builds its dialog from ImageryExtension: tile packages load at once as
 * TxImageryLayer, .tif/.tiff open the raster import form, and anything else is refused. Excute,
 * registered for .tif and .tiff, reads the band count and lets the user choose layer or terrain
 * import for single-band files. Both paths finish by sending a usage record with project, layer
 * type, file size and conversion flag through BuriedMgr.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Utility;
using GarneVex.BasePlugin.Forms;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using System;
using GarneVex.DataImport.Forms.Builder;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr(
        "导入影像",
        "根据*.tif，*.img格式的影像数据大小判断直接加载还是转换为*.lrp格式的数据，然后加载")]
    public class OnImportImageryTIFCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 可以读取的影像文件格式描述，不同读取引擎的后缀需要兼容，所有关键性操作需根据扩展名判断所用的读取引擎
        /// </summary>
        private List<string> ImageryExtension { get; set; } = new List<string>() { "*.mbtiles", "*.lrp", "*.tif", "*.tiff", "*.lrc" };

        public OnImportImageryTIFCtrlAction()
        {
            Globe.RegisterDataExcute(".tif", Excute);
            Globe.RegisterDataExcute(".tiff", Excute);
        }
        public override void Run(params object[] data)
        {
            // Builds the dialog filter from the extension list. For example, "*.mbtiles;*.lrp;..."
            // becomes "影像数据(*.mbtiles,*.lrp,...)|*.mbtiles;*.lrp;...": commas in the label,
            // semicolons in the pattern.
            string join = string.Join(";", ImageryExtension);
            join = "影像数据(" + join.Replace(";", ",") + ")|" + join;
            int isTrans = 0;//是否转换(0：直接加载 1：转换为lrc)
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = join;
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {

                // Lowercased so the comparisons below match regardless of the case of the
                // extension.
                string extension = Path.GetExtension(openFileDialog.FileName).ToLower();
                if (extension.Equals(".lrp") || extension.Equals(".mbtiles") || extension.Equals(".lrc"))
                {
                    Globe.AddData<TxImageryLayer>(openFileDialog.FileName)?.Location();
                }
                else if (extension.Equals(".tif") || extension.Equals(".tiff"))
                {
                    DataImport.Forms.Builder.FormRasterImport frm = new FormRasterImport(null);
                    frm.FilePath = new List<string>() { openFileDialog.FileName };
                    frm.FrmShow(Globe);
                    isTrans = 1;
                }
                else
                {
                    // Returning here skips the usage record for unsupported files.
                    DevExpress.XtraEditors.XtraMessageBox.Show(Main as Form, "选择的数据格式不支持！", "提示");
                    return;
                }
                System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
                dict.Add("projectId", VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
                dict.Add("layerType", "0");

                // The file length is recorded in bytes as text. FileInfo.Length throws if the file
                // no longer exists at this point.
                dict.Add("fileSize", new FileInfo(openFileDialog.FileName)?.Length.ToString());
                dict.Add("isTrans", isTrans.ToString());

                // The reporting call runs inside CatchBuriedException. The null-conditional skips
                // it entirely when no BuriedMgr is present.
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5004, false, dict);
                });


            }

        }

        /// <summary>
        /// 数据带入方式：拖放、双击
        /// </summary>
        /// <param name="parentNode">父节点，为null则说明没有指定父节点</param>
        public void Excute(string filePath, ITxNode parentNode)
        {
            int isTrans = 0;
            CalreRix.Engine.PribeVikTifFileInfo info = new CalreRix.Engine.PribeVikTifFileInfo();
            info.FilePath = filePath;
            info.startCheck();
            int bandNum = info.getBandNum();
            // A single band could be either imagery or elevation, so the user decides. Yes opens
            // raster import; No opens terrain import and sets isTrans to 1; closing the box opens
            // neither. Any other band count goes straight to raster import.
            if (bandNum == 1)
            {
                string msg = "当前数据类型无法判断，请手工确定该数据的类型";
                DevExpress.XtraEditors.XtraMessageBoxArgs args = MessageArgs.GetYesNo(VelviVio.Instance.MainForm as Form, "提示", msg, MessageBoxIcon.Question, "图层 ", "地形");
                var result = DevExpress.XtraEditors.XtraMessageBox.Show(args);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    DataImport.Forms.Builder.FormRasterImport frm = new FormRasterImport(parentNode);
                    frm.FilePath = new List<string>() { filePath };
                    frm.FrmShow(Globe);

                }
                else if (result == System.Windows.Forms.DialogResult.No)
                {
                    DataImport.Forms.Builder.FormTerrainImport frm = new FormTerrainImport(parentNode);
                    frm.FilePath = new List<string>() { filePath };
                    frm.FrmShow(Globe);
                    isTrans = 1;
                }
            }
            else 
            {
                DataImport.Forms.Builder.FormRasterImport frm = new FormRasterImport(parentNode);
                frm.FilePath = new List<string>() { filePath };
                frm.FrmShow(Globe);
            }

            //埋点记录处理
            System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
            dict.Add("projectId", VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
            dict.Add("layerType", isTrans.ToString());
            dict.Add("fileSize", new FileInfo(filePath)?.Length.ToString());
            dict.Add("isTrans", "1");

            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5004, false, dict);
            });
        }
    }
}
