/*
 * Imports GPX files by opening FrmImportGpxToTpkg for them. Files opened through Globe with the
 * .gpx extension reach Excute, which first checks that the file exists. Run takes its parent node
 * from the first argument and opens the form directly for the picked file.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataImport.Forms;
using FormBase = GarneVex.Controls.FormBase;

namespace GarneVex.DataImport.CtrlActions
{
    /// <summary>
    /// 导入GPX矢量，转换为 tpkg 后加载
    /// </summary>
    [ActionAttr("导入GPX矢量", "将*.gpx格式的矢量数据转换为*.tpkg格式的数据，然后加载")]
    class OnImportGpxToTpkgCtrlAction : OnAddLayerCtrlAction
    {
        public OnImportGpxToTpkgCtrlAction()
        {
            Globe.RegisterDataExcute(".gpx", Excute);
        }

        private void Excute(string filePath, ITxNode parentNode)
        {
            // An empty or missing path shows a warning instead of opening the form.
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                XtraMessageBox.Show("无法打开指定文件！请检查 .gpx 文件是否存在。", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            FrmImportGpxToTpkg form = new FrmImportGpxToTpkg(filePath, parentNode);
            form.FrmShow(Globe);
        }

        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data != null && data.Length > 0)
            {
                node = data[0] as ITxNode;
            }

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "GPX 文件(*.gpx)|*.gpx";
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Excute is not used here; the dialog's default CheckFileExists already requires
                // the chosen file to exist.
                FrmImportGpxToTpkg form = new FrmImportGpxToTpkg(ofd.FileName, node);
                form.FrmShow(Globe);
            }
        }
    }
}
