/*
 * Imports SketchUp and FBX models. Run picks one file and passes it to Globe.AddData, while Excute
 * is registered with Globe for .skp and .fbx. Excute looks for earlier conversion output and,
 * depending on the user's answer, loads it, rebuilds it in FrmImportFbxSkpTo3Dtiles, or stops. It
 * asks through a message box whose button captions Args_Showing rewrites before the box appears.
 * Without earlier output it opens the conversion form directly.
 */
using DevExpress.XtraEditors;
using System.IO;
using System.Windows.Forms;
using GarneVex.Builder.WinForm;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.DataImport.Forms;
using GarneVex.DataImport.Forms.Builder;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("导入SKP/FBX", "将*.skp/*.fbx格式的人工模型转换为*.json格式的数据，然后加载")]
    class OnImportModelSKPto3DTilesCtrlAction : _CtrlAction
    {
        public OnImportModelSKPto3DTilesCtrlAction()
        {
            Globe.RegisterDataExcute(".skp", Excute);
            Globe.RegisterDataExcute(".fbx", Excute);
        }

        public override void Run(params object[] data)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "模型数据(*.skp,*.fbx)|*.skp;*.fbx";
            dialog.Multiselect = false;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Globe.AddData(dialog.FileName);              
            }
        }

        public void Excute(string filePath, ITxNode parentNode)
        {
            // The output is expected in a folder named after the model, next to it: for
            // models\house.fbx the file checked is models\house\house.json.
            string json = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath), Path.GetFileNameWithoutExtension(filePath) + ".json");
            if (File.Exists(json))
            {
                XtraMessageBoxArgs messageBoxArgs = new XtraMessageBoxArgs();
                messageBoxArgs.Caption = "提示";
                messageBoxArgs.Text = $"发现fbx/skp导入的过程文件，请选择后续操作：";
                // Args_Showing relabels these buttons: Ignore as load directly, Retry as rebuild
                // the process file, and Cancel as cancel loading.
                messageBoxArgs.Buttons = new DialogResult[] { DialogResult.Ignore, DialogResult.Retry, DialogResult.Cancel };
                // The handler is attached to a new args object on each call, so handlers do not
                // pile up across calls.
                messageBoxArgs.Showing += Args_Showing;
                var dialog = XtraMessageBox.Show(messageBoxArgs);

                switch (dialog)
                {
                    case DialogResult.Cancel:
                        break;
                    case DialogResult.Retry:
                        FrmImportFbxSkpTo3Dtiles to3Dtiles = new FrmImportFbxSkpTo3Dtiles(filePath, parentNode);
                        to3Dtiles.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
                        break;
                    case DialogResult.Ignore:
                        // Loads the existing JSON under parentNode; Location() is called only when
                        // a layer is returned.
                        VelviVio.Instance.MainForm.GlobeControl.AddData(json, parentNode)?.Location();
                        break;
                }
            }
            else
            {
                FrmImportFbxSkpTo3Dtiles to3Dtiles = new FrmImportFbxSkpTo3Dtiles(filePath, parentNode);
                to3Dtiles.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
            }
        }

        /// <summary>
        /// Finds buttons by their DialogResult name, so relabelling does not depend on the default
        /// captions. The first pass sets each caption, lets the button size itself to it and tracks
        /// the widest width. The second pass turns AutoSize off and gives every button that width,
        /// so all buttons end up the same size.
        /// </summary>
        private void Args_Showing(object sender, XtraMessageShowingArgs e)
        {
            // Despite its name, okText is the caption for the Cancel button.
            string okText = "取消加载";
            string retryText = "重建过程文件";
            string ignoreText = "直接加载";
            int maxWidth = 0;

            foreach (Control control in e.Form.Controls)
            {
                if (control is SimpleButton systemButton)
                {
                    switch ((systemButton).DialogResult.ToString())
                    {
                        case "Cancel":
                            systemButton.Text = okText;
                            break;
                        case "Ignore":
                            systemButton.Text = ignoreText;
                            break;
                        case "Retry":
                            systemButton.Text = retryText;
                            break;
                    }
                    systemButton.AutoSize = true;
                    if (maxWidth < systemButton.Width)
                        maxWidth = systemButton.Width;
                }
            }

            foreach (Control control in e.Form.Controls)
            {
                if (control is SimpleButton systemButton)
                {
                    systemButton.AutoSize = false;
                    systemButton.Width = maxWidth;
                }
            }
        }
    }
}
