/*
 * Starts SHP to TPKG conversion. Excute, registered for .shp, checks that the same-named .shx and
 * .dbf files exist and warns about whichever is missing. If both exist, it opens the conversion
 * form for the file and parent node. Run passes a picked .shp to Globe.AddData with no parent.
 * TransLfp2Json turns a source file into a config JSON and loads it as a fused, overriding 3D
 * Tiles layer.
 */
using System.IO;
using System.Windows.Forms;
using DalnoLin.Utility;
using GarneVex.BasePlugin.Forms;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr(
        "shp格式转换为tpkg",
        "shp格式转换为tpkg")]
    class OnShptoTpkgCtrlAction: OnAddLayerCtrlAction
    {
        public OnShptoTpkgCtrlAction()
        {

            Globe.RegisterDataExcute(".shp", Excute);
        }

        /// <summary>
        /// The file is loaded only if the generated output exists. The node is located before its
        /// fusion flags are set.
        /// </summary>
        public void TransLfp2Json(string srcLfpPath, string saveJsonPath, ITxNode parentNode)
        {
            Toolkit.GeneratePhotogrammetryConfigFile(srcLfpPath, saveJsonPath);
            if (File.Exists(saveJsonPath))
            {

                ITxNode node = Globe.AddData(saveJsonPath, parentNode);
                if (node != null)
                {
                    node.Location();

                    (node as TxTxe3DTilesLayer).Fuse = true;
                    (node as TxTxe3DTilesLayer).SetOverrideLayer();
                }

            }
        }
        public void Excute(string filePath, ITxNode parentNode)
        {
            // Sidecar files are found by swapping the extension, so roads.shp needs roads.shx and
            // roads.dbf in the same folder.
            var shxpath = Path.ChangeExtension(filePath, ".shx");
            var dbfpath = Path.ChangeExtension(filePath, ".dbf");

            // The case where both are missing is checked first, so a single message names both
            // files. Each case returns before the form opens.
            if (!File.Exists(shxpath) && !File.Exists(dbfpath))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("无法打开指定文件！请检查shp文件同名的.shx和.dbf文件是否存在。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (!File.Exists(shxpath))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("无法打开指定文件！请检查shp文件同名的.shx文件是否存在。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (!File.Exists(dbfpath))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("无法打开指定文件！请检查shp文件同名的.dbf文件是否存在。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var srcLfpPath = Path.ChangeExtension(filePath, ".tpkg");

            FrmImportShpToTpkg frm = new FrmImportShpToTpkg(filePath, parentNode);

            frm.FrmShow(Globe);
        }

        public override void Run(params object[] data)
        {
            OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "*.shp;|*.shp";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Globe.AddData(openFileDialog.FileName, null)?.Location();
            }
        }
    }
}
