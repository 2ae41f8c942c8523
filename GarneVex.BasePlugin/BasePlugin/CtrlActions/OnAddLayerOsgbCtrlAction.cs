/*
 * Loads oblique photogrammetry data into the globe scene. The constructor maps .xml and .lfp to
 * handlers on Globe. Run lets the user pick a file: a .xml goes to Excute, and any other pick goes
 * straight to Globe.AddData. Excute loads a .json directly; for other files it looks up a derived
 * JSON config and then either loads that config or opens the metadata import form. TransLfp2Json
 * builds a config JSON from a source file, then loads it as a fused, overriding 3D Tiles layer.
 */
using System.IO;
using System.Windows.Forms;
using DalnoLin.Utility;
using GarneVex.BasePlugin.Forms;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataProcessingBuilder;
using DevExpress.XtraBars.Docking;
using GarneVex.DataImport.Forms;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr(
           "加载倾斜模型",
           "直接加载*.lfp格式的倾斜模型索引文件")]
    partial class OnAddLayerOsgbCtrlAction: OnAddLayerCtrlAction
    {
        public OnAddLayerOsgbCtrlAction()
        {
            Globe.RegisterDataExcute(".xml", Excute);
            Globe.RegisterDataExcute(".lfp", LfpExcute);
        }
        /// <summary>
        /// The load steps run only when the generated file actually exists, so a conversion that
        /// writes nothing adds no node. The new node is located before its fusion flags are set.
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

        [ExcuteDescription("倾斜/实景", "加载倾斜模型", EnuExcute.OSGB)]
        public void Excute(string filePath, ITxNode parentNode)
        {
            // String.Equals is ordinal and case-sensitive here, so a path ending in ".JSON" falls
            // through to the config lookup branch.
            if (Path.GetExtension(filePath).Equals(".json"))
            {
                Globe.AddData(filePath, null)?.Location();
            }
            else
            {
                // The prompt treats an existing derived JSON as a coordinate system assigned
                // earlier. The user can reuse it or redo the assignment.
                var jsonPath = new DataProcessing().getOsgbJsonPath(filePath);
                if (File.Exists(jsonPath))
                {
                    string msg = "该数据已指定坐标系，是否直接加载？";
                    DevExpress.XtraEditors.XtraMessageBoxArgs args = MessageArgs.GetYesNo(VelviVio.Instance.MainForm as Form, "提示", msg, MessageBoxIcon.None, "直接加载 ", "重新指定坐标系");
                    var result = DevExpress.XtraEditors.XtraMessageBox.Show(args);
                    // Yes reuses the JSON and No reopens the import form. Any other way of closing
                    // the box loads nothing.
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        Globe.AddData(jsonPath, parentNode)?.Location();
                    }
                    else if (result == System.Windows.Forms.DialogResult.No)
                    {
                        FrmImportMetadataXmlToJson frm = new FrmImportMetadataXmlToJson(filePath, parentNode);
                        frm.FrmShow(Globe);
                    }

                }
                else
                {
                    FrmImportMetadataXmlToJson frm = new FrmImportMetadataXmlToJson(filePath, parentNode);
                    frm.FrmShow(Globe);
                }
            }
        }

        public override void Run(params object[] data)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "*.json;*.lfp,*.xml|*.json;*lfp;*.xml";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // EndsWith is case-sensitive here, so a path ending in ".XML" goes to
                // Globe.AddData instead of Excute.
                if (openFileDialog.FileName.EndsWith(".xml"))
                {
                    Excute(openFileDialog.FileName, null);
                }
                else
                    Globe.AddData(openFileDialog.FileName, null)?.Location();

            }
        }
    }
}
