/*
 * Imports CAD drawings (.dwg, .dxf), either by converting them to .lcad or by loading earlier
 * .lcad output. Run and the Globe handlers registered in the constructor both end in Excute.
 * Excute looks for a .lcad beside the source and asks the user when one exists; otherwise it goes
 * straight to FrmImportCAD. Excute writes the two caption fields and Args_Showing reads them while
 * the box opens, so Excute must set them before showing it.
 */
using System.Collections.Generic;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.IO;
using GarneVex.Core;
using System.Windows.Forms;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataImport.Forms.Builder;
using GarneVex.Controls;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("导入CAD矢量", "将CAD矢量数据转换为*.lcad格式的数据，然后加载")]
    public class OnImportVectorCADtoLCADCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Captions for the Retry and OK buttons, shared between Excute and Args_Showing and
        /// overwritten on every Excute call.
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
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "CAD数据(*.dwg,*.dxf)|*.dwg;*.dxf";
            dialog.Multiselect = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Excute(dialog.FileName,null);
            }
        }

        /// <summary>
        /// 右键树节点执行的数据添加 - 可附加到指定节点上
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="parentNode"></param>
        public void Excute(string filePath,ITxNode parentNode)
        {
            DialogResult res = DialogResult.None;
            // For plan.dwg the converted file is plan.lcad in the same folder.
            string fileOut = Path.ChangeExtension(filePath, ".lcad");
            if (File.Exists(fileOut))
            {
                XtraMessageBoxArgs messageBoxArgs = new XtraMessageBoxArgs() { Caption = "提示",  Text = "该数据已指定坐标系，是否直接加载" };
                retryText = "重新指定坐标系";
                okText = "直接加载";
                // OK loads plan.lcad and Retry reopens conversion to set the coordinate system
                // again; Args_Showing hides Cancel.
                messageBoxArgs.Buttons = new DialogResult[] { DialogResult.OK, DialogResult.Retry, DialogResult.Cancel };
                messageBoxArgs.Showing += Args_Showing;
                res = XtraMessageBox.Show(messageBoxArgs);
            }
            else
            {
                retryText = "转换高效文件";
                okText = "加载高效文件";
                // With no converted file yet, the user goes to conversion without a prompt; the
                // captions set here are not shown, because no box opens.
                res = DialogResult.Retry;
            }
            switch (res)
            {
                case DialogResult.Retry:
                    // The form gets the source path both in its constructor and as its single-item
                    // FilePath list.
                    FrmImportCAD importCad = new FrmImportCAD(parentNode, filePath);
                    importCad.FilePath = new List<string>() { filePath };
                    importCad.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
                    break;
                case DialogResult.OK:
                    // Location() is called only when AddData returns a layer.
                    Globe.AddData(fileOut,parentNode)?.Location();
                    break;
                case DialogResult.Ignore:
                    if (Globe.IsLayerExist(filePath))
                    {
                        XtraMessageBox.Show(filePath + "图层已加载", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Globe.AddData(filePath,parentNode)?.Location();
                    break;
            }
        }
        /// <summary>
        /// Relabels OK and Retry, and hides Cancel by making it invisible with zero width. The
        /// other buttons are sized to their text, then each button whose width is above zero is set
        /// to the widest width.
        /// </summary>
        private void Args_Showing(object sender, XtraMessageShowingArgs e)
        {
            int maxWidth = 0;
            foreach (Control control in e.Form.Controls)
            {
                if (control is SimpleButton systemButton)
                {
                    switch ((systemButton).DialogResult.ToString())
                    {
                        case "OK":
                            systemButton.Text = okText;
                            break;
                        case "Cancel":
                            systemButton.Visible = false;
                            systemButton.Width = 0;
                            break;
                        case "Retry":
                            systemButton.Text = retryText;
                            break;
                    }
                    systemButton.AutoSize = true;
                    if (systemButton.Width > maxWidth)
                    {
                        maxWidth = systemButton.Width;
                    }
                }
            }

            foreach (Control control in e.Form.Controls)
            {
                if (control is SimpleButton systemButton)
                {
                    systemButton.AutoSize = false;
                    // Buttons left at zero width are not stretched to the common width.
                    if (systemButton.Width > 0)
                    {
                        systemButton.Width = maxWidth;
                    }
                }
            }
        }
    }
}
