/*
 * Imports point clouds. The action loads a chosen .json directly and routes a .las file through
 * LASto3dtilesDataHandle, which the constructor registers with HandleManager. The handle looks for
 * a .json beside the .las. If one exists it asks whether to load that result or reprocess;
 * otherwise it opens FormImportLASto3DTiles on the source file.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("las转3dtiles", "将*.las格式的点云数据转换为*.json格式的3dtiles数据")]
    class OnLASto3dtilesCtrlAction : _CtrlAction
    {
        public OnLASto3dtilesCtrlAction()
        {
            HandleManager.RegisterDataHandle<LASto3dtilesDataHandle>();
        }
        public override void Run(params object[] data)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "*.las,*.json|*las;*.json";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The extension is compared case-sensitively, so ".LAS" or ".JSON" match neither
                // branch and nothing happens.
                string ext = System.IO.Path.GetExtension(dialog.FileName);
                if (ext.Equals(".las"))
                {
                    Globe.AddData<LASto3dtilesDataHandle>(dialog.FileName);
                }else if (ext.Equals(".json"))
                {
                    Globe.AddData(dialog.FileName);
                }
            }
        }
    }

    public class LASto3dtilesDataHandle : BaseLayerDataHandle, IDataHandle
    {
        public override DataHandLevel HandLevel => DataHandLevel.One;

        public override string SupportDataExt => ".las";

        public override bool IsTerrain()
        {
            return false;
        }

        public override bool Excute()
        {
            string sourceFilePath = FilePath;
            // The expected result sits beside the source with the extension swapped; for example,
            // data\park.las maps to data\park.json.
            string las2TilesJsonFile = System.IO.Path.ChangeExtension(sourceFilePath, ".json");
            if (System.IO.File.Exists(las2TilesJsonFile))
            {
                XtraMessageBoxArgs xtraMessage = MessageArgs.GetYesNo(GarneVex.Instance.MainForm as Form, "点云数据导入", "该数据处理结果已存在，是否直接加载？", MessageBoxIcon.None, "直接加载", "重新处理");
                DialogResult result = XtraMessageBox.Show(xtraMessage);
                // Yes ("直接加载") loads the existing .json, and No ("重新处理") opens the form to convert
                // again. Any other result does nothing.
                if (result == DialogResult.Yes)
                {
                    GlobeControl.AddData(las2TilesJsonFile);
                }
                else if (result == DialogResult.No)
                {
                    FormImportLASto3DTiles frm = new FormImportLASto3DTiles(GlobeControl, sourceFilePath);
                    frm.FrmShow(GlobeControl, Controls.FormBase.EnumLocation.Centre);
                }
            }
            else
            {
                FormImportLASto3DTiles frm = new FormImportLASto3DTiles(GlobeControl, sourceFilePath);
                frm.FrmShow(GlobeControl, Controls.FormBase.EnumLocation.Centre);
            }
                return false;
        }
    }
}
