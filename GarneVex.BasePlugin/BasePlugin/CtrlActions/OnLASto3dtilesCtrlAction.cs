/*
 * Handles LAS point-cloud files. The constructor registers Excute as the globe's handler for the
 * .las extension, and Run hands the chosen .las or .json file to AddData. Excute loads an existing
 * .json tileset next to the LAS file if the user agrees, and otherwise opens the LAS-to-3D Tiles
 * conversion form.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using GarneVex.BasePlugin.Forms;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Frame;
using GarneVex.DataImport.Forms;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("las转3dtiles", "将*.las格式的点云数据转换为*.json格式的3dtiles数据")]
    class OnLASto3dtilesCtrlAction : _CtrlAction
    {
        public OnLASto3dtilesCtrlAction()
        {
            // Registered once for each instance, at construction, before Run is ever called.
            Globe.RegisterDataExcute(".las", Excute);
        }
        public override void Run(params object[] data)
        {
            OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "*.las,*.json|*las;*.json";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Globe.AddData(openFileDialog.FileName, null)?.Location();
            }
        }

        public void Excute(string filePath,ITxNode parentNode)
        {
            // The converted output is looked for beside the source under the same name, so
            // scan.las checks for scan.json.
            string filePath2 = System.IO.Path.ChangeExtension(filePath, ".json");
            if (System.IO.File.Exists(filePath2))
            {
                XtraMessageBoxArgs args = MessageArgs.GetYesNo(VelviVio.Instance.MainForm as Form, "提示", "该数据处理结果已存在，是否直接加载？", MessageBoxIcon.None, "直接加载", "重新处理");
                DialogResult result = XtraMessageBox.Show(args);
                // Yes loads the existing tileset and No reprocesses; any other result, such as
                // closing the box, does nothing.
                if (result == DialogResult.Yes)
                {
                    Globe.AddData(filePath2, null)?.Location();
                }
                else if (result == DialogResult.No)
                {
                    FormImportLASto3DTiles frm = new FormImportLASto3DTiles(Globe, filePath, parentNode);
                    frm.FrmShow(Globe);
                }
            }
            else
            {
                // With no earlier output, conversion starts without a prompt.
                FormImportLASto3DTiles frm = new FormImportLASto3DTiles(Globe, filePath,parentNode);
                frm.FrmShow(Globe);
            }
        }

    }
}
