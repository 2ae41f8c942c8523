/*
 * Loads 3D Gaussian splatting data either directly or through a conversion form. The constructor
 * passes Excute to Globe as the handler for .ply files and, with DataDetermination as a gate, for
 * .xml files, so Excute is reached both from the menu command in Run and from Globe's own data
 * handling. Excute looks for an earlier processed .json result near the input and lets the user
 * either load it or process the data again. DataDetermination accepts an .xml only when a sibling
 * folder whose name begins with "block" holds a subfolder containing a .ply file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.BasePlugin.Forms.DataBuilder;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataImport.Forms.DataBuilder;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("加载3D高斯", "3D高斯")]
    public class OnAdd3DGaussianSplattingLayerCtrlAction : OnAddLayerCtrlAction
    {
        FormProgressBar frm = null;

        public OnAdd3DGaussianSplattingLayerCtrlAction()
        {
            Globe.RegisterDataExcute(".ply", Excute, null);
            Globe.RegisterDataExcute(".xml", Excute, DataDetermination);
        }

        public override void Run(params object[] data)
        {
            ITxNode parentnode = null;
            if (data.Count() > 0)
            {
                parentnode = data[0] as ITxNode;
            }
            string filter = "3D高斯数据|*.json;*.ply;*.xml";
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = filter;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The test is case-sensitive, so only a lowercase .xml goes through Excute; .json,
                // .ply and other casings are handed straight to Globe.AddData, and the new node,
                // if any, is zoomed to.
                if (ofd.FileName.EndsWith(".xml"))
                {
                    Excute(ofd.FileName, null);
                }
                else
                {
                    var node = Globe.AddData(ofd.FileName);
                    node?.Location();
                }
            }
            // The usage record with id 5041 is written whether or not a file was chosen; when
            // BuriedMgr is null, nothing is recorded.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5041, true);
            });
        }

        [ExcuteDescription("3D高斯", "加载3D高斯", EnuExcute.THDGS)]
        private void Excute(string filePath, ITxNode parentNode)
        {
            // For a .ply file the result is expected beside it with the same name, e.g. D:\d\a.ply
            // gives D:\d\a.json.
            string jsonPath = Path.ChangeExtension(filePath, ".json");
            var ext = Path.GetExtension(filePath);
            if (!ext.ToLower().Equals(".ply"))
            {
                // For any other extension the result is named after the containing folder, e.g.
                // D:\d\scene\model.xml gives D:\d\scene\scene.json.
                var direct = Path.GetDirectoryName(filePath);
                jsonPath = Path.Combine(direct, Path.GetFileName(direct) + ".json");
            }
            if (File.Exists(jsonPath))
            {
                // Yes loads the existing result and No reopens the conversion form; closing the
                // box by any other means does nothing.
                XtraMessageBoxArgs args = MessageArgs.GetYesNo(VelviVio.Instance.MainForm as Form, "提示", "该数据处理结果已存在，是否直接加载？", MessageBoxIcon.None, "直接加载", "重新处理");
                DialogResult dialogResult = XtraMessageBox.Show(args);
                if (dialogResult == DialogResult.Yes)
                {
                    var node = Globe.AddData(jsonPath);
                    node?.Location();
                }
                else if (dialogResult == DialogResult.No)
                {
                    FrmImportPlyto3DTiles formImportPlyto3DTiles = new FrmImportPlyto3DTiles(Globe, filePath, parentNode);
                    formImportPlyto3DTiles.FrmShow(Globe);
                }
            }
            else
            {
                FrmImportPlyto3DTiles formImportPlyto3DTiles = new FrmImportPlyto3DTiles(Globe, filePath, parentNode);
                formImportPlyto3DTiles.FrmShow(Globe);
            }
        }

        /// <summary>
        /// 通过路径数据合法性判定
        /// </summary>
        /// <param name="path">数据路径</param>
        /// <returns></returns>
        private bool DataDetermination(string path)
        {
            // The search covers the folders beside the file, not the file itself. The first folder
            // whose name starts with "block" in any case, such as BlockA, is used, and later
            // matches are ignored.
            string file = Path.GetDirectoryName(path);
            string[] strfiles = Directory.GetDirectories(file);
            string strPath = "";
            foreach (var item in strfiles)
            {
                string fileName = Path.GetFileName(item);
                if (fileName.ToLower().StartsWith("block"))
                {
                    strPath = item;
                    break;
                }
            }
            if (string.IsNullOrEmpty(strPath) || !Directory.Exists(strPath))
            {
                return false;
            }
            else
            {
                var dirs = Directory.GetDirectories(strPath);
                // Only one level below the block folder is checked, e.g. root\Block1\Tile_0\x.ply
                // passes, but a .ply placed directly in root\Block1 does not.
                foreach (var d in dirs)
                {
                    var same = Directory.GetFiles(d, "*.ply").FirstOrDefault();
                    if (!string.IsNullOrEmpty(same))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
