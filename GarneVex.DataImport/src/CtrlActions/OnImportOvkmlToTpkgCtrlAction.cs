/*
 * Imports one .ovkml file through a file dialog and opens FrmKmlToTpkg for it, with an OVKML
 * title. Run checks the extension and that the file exists before it builds the form, and it
 * passes no parent node. This action registers no handler with Globe.
 */
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Utility;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.DataImport.Forms;
using FormBase = GarneVex.Controls.FormBase;

namespace GarneVex.DataImport.CtrlActions
{
    /// <summary>
    /// 导入 *.ovkml 离线矢量，转换为 *.tpkg 后加载
    /// </summary>
    [ActionAttr("导入OVKML矢量", "将*.ovkml格式的离线矢量数据转换为*.tpkg格式的数据，然后加载")]
    public class OnImportOvkmlToTpkgCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "OVKML 文件(*.ovkml)|*.ovkml";
            ofd.Multiselect = false;
            if (ofd.ShowDialog() != DialogResult.OK) return;

            string filePath = ofd.FileName;
            // A name typed into the dialog can bypass the filter, so the extension is checked
            // again, ignoring case.
            if (!filePath.EndsWith(".ovkml", StringComparison.OrdinalIgnoreCase))
            {
                XtraMessageBox.Show("请选择 .ovkml 格式的文件。", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!File.Exists(filePath))
            {
                XtraMessageBox.Show("文件不存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            FrmKmlToTpkg form = new FrmKmlToTpkg(filePath);
            // The title is set before FrmShow so the form shows it from the start.
            form.Text = "导入OVKML文件"; // 表单标题按 ovkml 场景展示
            form.FrmShow(Globe);
        }
    }
}
