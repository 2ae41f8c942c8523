/*
 * Imports SKP and FBX models. Run hands a picked file to Globe.AddData. Excute, registered for
 * both extensions, checks for a JSON left by an earlier import and lets the user load it, rebuild
 * it through the import form, or cancel. When that JSON is absent, the import form opens directly.
 * Args_Showing relabels the three standard dialog buttons and gives them one shared width.
 */
using System.IO;
using System.Windows.Forms;
using DalnoLin.Utility;
using GarneVex.BasePlugin.Forms;
using GarneVex.Controls.FormBase;
using GarneVex.Builder.WinForm;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Controls;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr(
    "导入SKP/FBX",
    "将*.skp/*.fbx格式的人工模型转换为*.json格式的数据，然后加载")]
    class OnImportModelSKPto3DTilesCtrlAction : _CtrlAction
    {
        public OnImportModelSKPto3DTilesCtrlAction()
        {
            Globe.RegisterDataExcute(".skp", Excute);
            Globe.RegisterDataExcute(".fbx", Excute);
        }
        public override void Run(params object[] data)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "模型数据(*.skp,*.fbx)|*.skp;*.fbx";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Passes a null parent node, unlike Excute, which forwards the caller's node.
                Globe.AddData(openFileDialog.FileName, null);
            }
        }

        public void Excute(string filePath, ITxNode parentNode)
        {
            // The expected output sits in a folder named after the model, next to the model file.
            // For example, D:\m\house.skp gives D:\m\house\house.json.
            string saveJsonPath = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath), Path.GetFileNameWithoutExtension(filePath) + ".json");
            if (File.Exists( saveJsonPath))
            {
         

                DevExpress.XtraEditors.XtraMessageBoxArgs args = new DevExpress.XtraEditors.XtraMessageBoxArgs();
                args.Caption = "提示";
                args.Text = "发现fbx/skp导入的过程文件，请选择后续操作：";
                // Ignore, Retry and Cancel serve only as three distinct results; Args_Showing
                // replaces their captions before the box appears.
                args.Buttons = new[] { DialogResult.Ignore, DialogResult.Retry, DialogResult.Cancel };
                // The handler is attached to this args object only, so the relabelling applies
                // just to this box.
                args.Showing += Args_Showing;

                var result = DevExpress.XtraEditors.XtraMessageBox.Show(args);

                switch (result)
                {
                    case DialogResult.Ignore:
                        VelviVio.Instance.MainForm.GlobeControl.AddData(saveJsonPath, parentNode)?.Location();
                        break;
                    case DialogResult.Retry:
                        //载弹出导入模型窗口
                        FrmImportFbxSkpTo3Dtiles frm = new FrmImportFbxSkpTo3Dtiles(filePath, parentNode);
                        frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
                        break;
                    case DialogResult.Cancel:
                        //取消操作
                        break;
                }
            }
            else 
            {
                //载弹出导入模型窗口
                FrmImportFbxSkpTo3Dtiles frm = new FrmImportFbxSkpTo3Dtiles(filePath, parentNode);
                frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
            }
        }
        /// <summary>
        /// Buttons are matched by the name of their DialogResult. In the first pass each button is
        /// auto-sized to fit its new caption while the widest width is tracked. The second pass
        /// turns auto-size off and sets every button directly on the form to that width, so widths
        /// 80, 96 and 120 all become 120.
        /// </summary>
        private void Args_Showing(object sender, DevExpress.XtraEditors.XtraMessageShowingArgs e)
        {
            string cancel = "取消加载";
            string retry = "重建过程文件";
            string ingore = "直接加载";
            int maxWidth = 0;
            foreach (var item in e.Form.Controls)
            {
                if (item is DevExpress.XtraEditors.SimpleButton btn)
                {
                    switch (btn.DialogResult.ToString())
                    {
                        case "Cancel":
                            btn.Text = cancel;
                            break;
                        case "Ignore":
                            btn.Text = ingore;
                            break;
                        case "Retry":
                            btn.Text = retry;
                            break;
                        default:
                            break;
                    }
                    btn.AutoSize = true;
                    if (maxWidth < btn.Width) maxWidth = btn.Width;
                }
            }
            foreach (var item in e.Form.Controls)
            {
                if (item is DevExpress.XtraEditors.SimpleButton btn)
                {
                    btn.AutoSize = false;
                    btn.Width = maxWidth;
                }
            }
        }
    }
}
