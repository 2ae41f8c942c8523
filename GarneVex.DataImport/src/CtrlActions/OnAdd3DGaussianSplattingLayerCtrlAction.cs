/*
 * Loads 3D Gaussian splatting data. A .json or .ply file goes straight to Globe.AddData, while an
 * .xml file first goes through FrmImportPlyto3DTiles after a check for an earlier processed
 * result. The constructor registers Excute with Globe for .ply and .xml, and attaches
 * DataDetermination to .xml so the folder around the file is inspected. Run serves the menu
 * command through a file dialog. Both Excute and Run finish by calling Location on the node that
 * Globe.AddData returns, when one comes back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.CommonTools;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataImport.Forms.DataBuilder;
using FormBase = GarneVex.Controls.FormBase;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("加载3D高斯", "3D高斯")]
    public class OnAdd3DGaussianSplattingLayerCtrlAction : OnAddLayerCtrlAction
    {
        private FormProgressBar frm = null;

        public OnAdd3DGaussianSplattingLayerCtrlAction()
        {
            // .ply paths opened through Globe reach the same Excute that Run uses for .xml files.
            Globe.RegisterDataExcute(".ply", Excute);
            // DataDetermination goes with the .xml handler and returns true only when a block
            // folder next to the file holds .ply data.
            Globe.RegisterDataExcute(".xml", Excute, DataDetermination);
        }

        public override void Run(params object[] data)
        {
            //data第一个参数传入父节点，父节点可能为数据源，文件夹，3dtiles数据等
            ITxNode node = null;
            if (data.Count() > 0)
            {
                node = data[0] as ITxNode;
            }

            string filter = $"3D高斯数据|*.json;*.ply;*.xml";
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = filter;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Only .xml goes through Excute, with no parent node; .json and .ply are handed to
                // Globe.AddData as they are.
                if (ofd.FileName.EndsWith(".xml"))
                {
                    Excute(ofd.FileName, null);
                }
                else
                {
                    Globe.AddData(ofd.FileName)?.Location();
                }
            }

            // 添加打点数据

            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                // Records usage code 5041 after the dialog closes, whether or not a file was
                // picked.
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5041, true);
            });
        }
        
        [ExcuteDescription("3D高斯", "加载3D高斯", EnuExcute.THDGS)]
        private void Excute(string filePath, ITxNode parentNode)
        {
            // For a .ply the processed result sits beside it under the same name, e.g. scan/a.ply
            // gives scan/a.json.
            string jsonPath = Path.ChangeExtension(filePath, ".json");
            string dataType = Path.GetExtension(filePath);
            if (!dataType.ToLower().Equals(".ply"))
            {
                var dir = Path.GetDirectoryName(filePath);
                jsonPath = Path.Combine(dir, Path.GetFileName(dir) + ".json");
            }
            
            if (File.Exists(jsonPath))
            {

                var message = MessageArgs.GetYesNo(VelviVio.Instance.MainForm as Form, "提示",
                    "该数据处理结果已存在，是否直接加载？", MessageBoxIcon.None, "直接加载", "重新处理");
                var dr = XtraMessageBox.Show(message);
                // Yes loads the existing .json and No opens the processing form again; any other
                // result leaves things as they are.
                if (dr == DialogResult.Yes)
                {
                    Globe.AddData(jsonPath)?.Location();
                }
                else if (dr == DialogResult.No)
                {
                    var frm = new FrmImportPlyto3DTiles(Globe, filePath, parentNode);
                    frm.FrmShow(Globe);
                }
            }
            else
            {
                var frm = new FrmImportPlyto3DTiles(Globe, filePath, parentNode);
                frm.FrmShow(Globe);
            }
        }

        private bool DataDetermination(string path)
        {
            var dir = Path.GetDirectoryName(path);
            // Only immediate subfolders of the file's folder are searched, and the first whose
            // name starts with "block" in any case is used; later block folders are ignored.
            var directories = Directory.GetDirectories(dir);
            var blockDir = "";
            foreach (var item in directories)
            {
                var name = Path.GetFileName(item);
                if (name.ToLower().StartsWith("block"))
                {
                    blockDir = item;
                    break;
                }
            }

            if (string.IsNullOrEmpty(blockDir) || !Directory.Exists(blockDir))
                return false;

            // A .ply counts only if it lies directly in a subfolder of the block folder, not in
            // the block folder itself or deeper.
            var subDirectories = Directory.GetDirectories(blockDir);
            foreach (var subDirectory in subDirectories)
            {
                var firstPly =Directory.GetFiles(subDirectory, "*.ply").FirstOrDefault();
                if (!string.IsNullOrEmpty(firstPly))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
