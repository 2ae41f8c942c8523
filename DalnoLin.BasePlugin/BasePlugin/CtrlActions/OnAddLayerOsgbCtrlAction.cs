/*
 * Loads oblique-model data from an .lfp index or an .xml metadata file. The command shows a file
 * dialog and passes the chosen path to the globe. OsgbDataHandle is registered in the command's
 * constructor and declares .xml and .lfp as supported. An .lfp goes straight to the globe through
 * DefaultDataHandle. An .xml path either loads the .lfp derived from it, after asking the user, or
 * opens FrmImportMetadataXmlToLfp.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Core;
using DalnoLin.Controls;
using DalnoLin.BasePlugin.Forms;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 添加Lfp格式倾斜模型
    /// </summary>
    [ActionAttr("加载倾斜模型", "直接加载*.lfp格式的倾斜模型索引文件")]
    class OnAddLayerOsgbCtrlAction : OnAddLayerCtrlAction
    {

        public OnAddLayerOsgbCtrlAction()
        {
            // Registration happens when the command object is created, before Run adds any path.
            HandleManager.RegisterDataHandle<OsgbDataHandle>();
        }

        public override void Run(params object[] data)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "*.lfp,*.xml|*lfp;*.xml";
            if (open.ShowDialog() == DialogResult.OK)
            {
                Globe.AddData(open.FileName, null, true, true);
            }
        }
    }

    public class OsgbDataHandle : BaseLayerDataHandle
    {
        public override DataHandLevel HandLevel => DataHandLevel.One;

        public override string SupportDataExt => ".xml,.lfp";

        public override bool IsTerrain()
        {
            return false;
        }

        public override bool Excute()
        {
            // The comparison is case-sensitive: only an exact lowercase ".lfp" takes this branch,
            // and any other extension is handled as metadata XML.
            if (Path.GetExtension(FilePath).Equals(".lfp"))
            {
                // The caller's parent node and flags are kept only when a parent exists and
                // appending is on; otherwise the file is added with no parent, appended and flown
                // to.
                if (ParentNode != null && AppendNode == true)
                {
                    GlobeControl.AddData<DefaultDataHandle>(FilePath, ParentNode, AppendNode, FlyTo);
                }
                else
                {
                    GlobeControl.AddData<DefaultDataHandle>(FilePath, null, true, true);
                }
            }
            else
            {
                var lfppath = new DataProcessingBuilder.DataProcessing().getLfpPath(FilePath);
                if (File.Exists(lfppath))
                {
                    string msg = "该数据已指定坐标系，是否直接加载？";
                    XtraMessageBoxArgs args = MessageArgs.GetYesNo(
                        GarneVex.Instance.MainForm as Form, "提示", msg, MessageBoxIcon.None, "直接加载 ", "重新指定坐标系");
                    var dlg = XtraMessageBox.Show(args);
                    // Yes loads the existing .lfp and No opens the import form to set the
                    // coordinate system again; any other dialog result does nothing.
                    if (dlg == DialogResult.Yes)
                    {
                        GlobeControl.AddData<DefaultDataHandle>(lfppath, ParentNode, AppendNode, FlyTo);
                    }
                    else if (dlg == DialogResult.No)
                    {
                        FrmImportMetadataXmlToLfp frm = new FrmImportMetadataXmlToLfp(GlobeControl, FilePath);
                        frm.FrmShow(GlobeControl, Controls.FormBase.EnumLocation.ButtomRight);
                    }
                }
                else
                {
                    FrmImportMetadataXmlToLfp frm = new FrmImportMetadataXmlToLfp(GlobeControl, FilePath);
                    frm.FrmShow(GlobeControl, Controls.FormBase.EnumLocation.ButtomRight);
                }
            }

            // Returns false on every path, including after a successful load.
            return false;
        }
    }
}
