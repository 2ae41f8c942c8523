/*
 * Handles shapefiles. The constructor registers Excute with Globe for the .shp extension, and
 * Excute checks the companion files before opening FrmImportShpToTpkg to convert the shapefile to
 * tpkg under the given parent node. Run replaces the inherited delegation to OnAddDataCtrlAction
 * with its own file dialog and passes the chosen file to Globe.AddData, locating the result when
 * one is returned.
 */
using DevExpress.XtraEditors;
using System.IO;
using System.Windows.Forms;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control;
using ITxNode = GarneVex.Core.Interface.Control.TreeView.ITxNode;
using GarneVex.DataImport.Forms;
using FormBase = GarneVex.Controls.FormBase;

namespace GarneVex.DataImport.CtrlActions
{
    /// <summary>
    /// shp格式转换为tpkg
    /// </summary>
    [ActionAttr("shp格式转换为tpkg", "shp格式转换为tpkg")]
    class OnShptoTpkgCtrlAction : OnAddLayerCtrlAction
    {
        public OnShptoTpkgCtrlAction() 
        {
            Globe.RegisterDataExcute(@".shp", Excute, null);
        }

        /// <summary>
        /// shp转换为tpkg的执行函数
        /// </summary>
        /// <param name="filePath">打开路径</param>
        /// <param name="parentNode">父节点</param>
        public void Excute(string filePath, ITxNode parentNode)
        {
            // The companion files must sit beside the .shp under the same base name, so
            // D:\gis\roads.shp needs D:\gis\roads.shx and D:\gis\roads.dbf. When both are missing
            // one combined warning is shown. Otherwise the warning names the single missing file,
            // and in every failing case the form is not opened.
            var shxfilePath = Path.ChangeExtension(filePath, ".shx");
            var dbffilePath = Path.ChangeExtension(filePath, ".dbf");
            if (!File.Exists(shxfilePath) && !File.Exists(dbffilePath))
            {
                XtraMessageBox.Show("无法打开指定文件！请检查shp文件同名的.shx和.dbf文件是否存在。", "提示", MessageBoxButtons.OK
                    , MessageBoxIcon.Warning);
                return;
            }
            else if (!File.Exists(shxfilePath))
            {
                XtraMessageBox.Show("无法打开指定文件！请检查shp文件同名的.shx文件是否存在。", "提示", MessageBoxButtons.OK
                    , MessageBoxIcon.Warning);
                return;
            }
            else if (!File.Exists(dbffilePath))
            {
                XtraMessageBox.Show("无法打开指定文件！请检查shp文件同名的.dbf文件是否存在。", "提示", MessageBoxButtons.OK
                    , MessageBoxIcon.Warning);
                return;
            }
            var outputFilePath = Path.ChangeExtension(filePath, ".tpkg");
            var frmshptotpkg = new FrmImportShpToTpkg(filePath, parentNode);
            frmshptotpkg.FrmShow(Globe, FormBase.EnumLocation.TopLeft);
        }

        public override void Run(params object[] data)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = @"*.shp;|*.shp";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Globe.AddData(openFileDialog.FileName)?.Location();
            }
        }
    }
}
