/*
 * Handles point-cloud .las files. The constructor registers Excute with Globe as the handler for
 * the .las extension, and Excute either loads an earlier conversion result or opens
 * FormImportLASto3DTiles to convert the file to 3D Tiles. Run only lets the user pick a file and
 * passes it to Globe.AddData, locating the added data when a result comes back.
 */
using System.IO;
using System.Windows.Forms;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control;
using ITxNode = GarneVex.Core.Interface.Control.TreeView.ITxNode;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataImport.Forms;

namespace GarneVex.DataImport.CtrlActions
{
    /// <summary>
    /// las格式转换为3dtiles
    /// </summary>
    [ActionAttr("las转3dtiles", "将*.las格式的点云数据转换为*.json格式的3dtiles数据")]
    class OnLASto3dtilesCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Registration happens in the constructor, so it runs each time an instance is created.
        /// </summary>
        public OnLASto3dtilesCtrlAction() 
        {
            Globe.RegisterDataExcute(".las", Excute, null);
        }


        public override void Run(params object[] data)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = @"*.las,*.json|*las;*.json";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Globe.AddData(openFileDialog.FileName)?.Location();
            }
        }

        public void Excute(string filePath, ITxNode parentNode)
        {

            // The earlier result is looked for beside the source under the same base name, so
            // D:\pc\site.las is checked against D:\pc\site.json.
            var jsonFilePath = System.IO.Path.ChangeExtension(filePath, ".json");
            if (System.IO.File.Exists(jsonFilePath))
            {
                var arg = MessageArgs.GetYesNo(GarneVex.Core.VelviVio.Instance.MainForm as Form,
                    "提示","该数据处理结果已存在，是否直接加载？",MessageBoxIcon.None,"直接加载", "重新处理");
                var dlg = DevExpress.XtraEditors.XtraMessageBox.Show(arg);
                // Yes loads the existing .json and No opens the conversion form; any other dialog
                // result does nothing.
                if(dlg == DialogResult.Yes)
                {
                    Globe.AddData(jsonFilePath)?.Location();
                }
                else if(dlg == DialogResult.No)
                {
                    var formLas = new FormImportLASto3DTiles(Globe, filePath, parentNode);
                    formLas.FrmShow(Globe, Controls.FormBase.EnumLocation.TopLeft);
                }
            }
            else
            {
                var formLas = new FormImportLASto3DTiles(Globe, filePath, parentNode);
                formLas.FrmShow(Globe, Controls.FormBase.EnumLocation.TopLeft);
            }
        }
    }
}
