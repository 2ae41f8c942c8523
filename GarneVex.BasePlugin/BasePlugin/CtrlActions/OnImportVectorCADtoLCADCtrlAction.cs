/*
 * Imports CAD drawings (.dwg/.dxf) and prefers an .lcad file next to the source. Run and the
 * registered extensions both lead to Excute. Excute looks for an .lcad with the same name: if it
 * is found, a box offers loading it or redoing the coordinate system; if not, the CAD import form
 * opens straight away. The two caption fields are shared state: Excute sets them just before the
 * box is shown, and Args_Showing reads them while relabelling the buttons.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Utility;
using GarneVex.BasePlugin.Forms;
using GarneVex.DataImport.Forms.Builder;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr(
        "导入CAD矢量",
        "将CAD矢量数据转换为*.lcad格式的数据，然后加载")]
    public class OnImportVectorCADtoLCADCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Captions read by Args_Showing. Excute overwrites both in either branch on every call, so
        /// these initial values matter only until the first call.
        /// </summary>
        string retryText = "转换高效文件";
        string okText = "加载高效文件";
        public OnImportVectorCADtoLCADCtrlAction()
        {
            Globe.RegisterDataExcute(".dwg", Excute);
            Globe.RegisterDataExcute(".dxf", Excute);
        }

        public override void Run(params object[] data)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "CAD数据(*.dwg,*.dxf)|*.dwg;*.dxf";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Excute(openFileDialog.FileName, null);
            }
        }

        public void Excute(string filePath, ITxNode parentNode)
        {
            DialogResult dialogResult = DialogResult.None;
            // Same folder and name with the extension swapped, so plan.dwg gives plan.lcad. A .dwg
            // and a .dxf that share a name also share one .lcad.
            var lcadPath = Path.ChangeExtension(filePath, ".lcad");
            if (File.Exists(lcadPath))
            {

                DevExpress.XtraEditors.XtraMessageBoxArgs args = new DevExpress.XtraEditors.XtraMessageBoxArgs();
                args.Caption = "提示";
                args.Text = "该数据已指定坐标系，是否直接加载";
                retryText = "重新指定坐标系";
                okText = "直接加载";
                // Cancel is hidden by Args_Showing, leaving OK and Retry visible. A Cancel result,
                // if the box returns one, reaches the default case and does nothing.
                args.Buttons = new[] { DialogResult.OK, DialogResult.Retry, DialogResult.Cancel };
                args.Showing += Args_Showing;
                dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(args);
            }
            else
            {
                retryText = "转换高效文件";
                okText = "加载高效文件";
                // With no .lcad yet, conversion is the only option, so the import form opens
                // without asking.
                dialogResult = DialogResult.Retry;

            }


            switch (dialogResult)
            {
                case DialogResult.OK:

                    // OK loads the existing .lcad, not the source drawing.
                    var node = Globe.AddData(lcadPath, parentNode);
                    if (node != null)
                    {
                        node.Location();
                    }
                    break;

                case DialogResult.Retry:
                    //载弹出CAD导入窗口
                    FrmImportCAD frm = new FrmImportCAD(parentNode, filePath);
                    frm.FilePath = new List<string>() { filePath };
                    frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
                    break;
                case DialogResult.Ignore:

                    if (Globe.IsLayerExist(filePath))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(filePath + "图层已加载", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        Globe.AddData(filePath, parentNode)?.Location();;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Captions come from the fields set in Excute. The hidden Cancel button is given width 0,
        /// and the second pass widens only buttons still wider than 0, so the shared maximum goes
        /// to the visible buttons.
        /// </summary>
        private void Args_Showing(object sender, DevExpress.XtraEditors.XtraMessageShowingArgs e)
        {
            int maxWidth = 0;
            foreach (var item in e.Form.Controls)
            {
                if (item is DevExpress.XtraEditors.SimpleButton btn)
                {
                    switch (btn.DialogResult.ToString())
                    {
                        case "OK":
                            btn.Text = okText;
                            break;
                        case "Cancel":
                            btn.Visible = false;
                            btn.Width = 0;
                            break;
                        case "Retry":
                            btn.Text = retryText;
                            break;
                        default:
                            break;
                    }
                    btn.AutoSize = true;
                    if (btn.Width > maxWidth)
                    {
                        maxWidth = btn.Width;
                    }
                }
            }
            foreach (var item in e.Form.Controls)
            {
                if (item is DevExpress.XtraEditors.SimpleButton btn)
                {
                    btn.AutoSize = false;
                    if (btn.Width > 0)
                    {
                        btn.Width = maxWidth;
                    }
                }
            }
        }
    }
}
