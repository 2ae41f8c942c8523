/*
 * Two actions that load KML vector data from a file picked in a dialog. The first loads KMZ files
 * and small KML files straight onto the globe and, for large KML files, asks whether to convert
 * them to LCAD first. The second always sends a KML file to the LCAD converter form, either from
 * the dialog or from a path passed to RunAction. Both choose the branch by lower-cased extension
 * and report any other extension in a message box.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarneVex.DataImport.Forms.Builder;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Frame;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("导入KML矢量", "根据*.kml格式的矢量数据大小判断直接加载还是转换为*.lcad格式的数据，然后加载")]
    public class OnImportVectorKMLCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "矢量数据(*.kml,*.kmz)|*.kml;*.kmz";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string extendion = System.IO.Path.GetExtension(openFileDialog.FileName).ToLower();
                // KMZ files are always added directly, whatever their size.
                if (extendion.Equals(".kmz")) 
                {
                    // Location runs only when AddData returns an object; a null return skips it.
                    Globe.AddData(openFileDialog.FileName, null)?.Location();
                }
                else if (extendion.Equals(".kml"))
                {
                    System.IO.FileInfo info = new System.IO.FileInfo(openFileDialog.FileName);
                    // Files over 10 MiB (10 × 1024 × 1024 = 10,485,760 bytes) get a Yes/No/Cancel
                    // prompt, so a 12 MB KML prompts while a 9 MB one loads directly.
                    if (info.Length > 10 * 1024 * 1024)
                    {
                        string message = "数据为单图层数据无层级结构，构建层级结构可以让数据加载更流畅。\r\n是否进行层级结构转换？";
                        var result = XtraMessageBox.Show(message, "提示",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        switch (result)
                        {
                            case DialogResult.Yes:
                                // The true argument sets this path apart from the fast-import
                                // action below, which passes false.
                                FormLCADConverter frmKml2LCAD = new FormLCADConverter(true);
                                frmKml2LCAD.FilePath = new System.Collections.Generic.List<string> { openFileDialog.FileName };
                                frmKml2LCAD.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
                                break;
                            case DialogResult.No:
                                // No loads the large file unchanged, the same as the small-file
                                // branch; Cancel does nothing.
                                Globe.AddData(openFileDialog.FileName, null)?.Location();
                                break;
                            case DialogResult.Cancel:
                                break;
                        }
                    }
                    else
                    {
                        Globe.AddData(openFileDialog.FileName, null)?.Location();
                    }
                }
                else
                {
                    // Reached when the chosen name has another extension, which the file filter
                    // alone does not prevent.
                    XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "选择的数据格式不支持！", "提示");
                }               
            }
        }
    }

    [ActionAttr("高速导入KML矢量", "将*.kml格式的矢量数据转换为*.lcad格式的数据，然后加载")]
    class OnImportVectorKMLtoLCADCtrlAction : _CtrlAction
    {
        public OnImportVectorKMLtoLCADCtrlAction()
        {
          
        }
        public override void Run(params object[] data)
        {
            OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "矢量数据(*.kml)|*.kml";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string extendion = System.IO.Path.GetExtension(openFileDialog.FileName).ToLower();
                if (extendion.Equals(".kml"))
                {
                    FormLCADConverter frmKml2LCAD = new FormLCADConverter(false);
                    frmKml2LCAD.FilePath = new System.Collections.Generic.List<string> { openFileDialog.FileName };
                    frmKml2LCAD.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
                }
                else
                {
                    XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "选择的数据格式不支持！", "提示");
                }
            }
        }

        /// <summary>
        /// For callers that already have a path: skips the dialog and the extension check, passes
        /// obj's text to the converter, and returns null.
        /// </summary>
        public override object RunAction(object obj)
        {
            string data0 = obj.ToString();
            FormLCADConverter frmKml2LCAD = new FormLCADConverter(false);
            frmKml2LCAD.FilePath = new System.Collections.Generic.List<string> { data0 };
            frmKml2LCAD.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
            return null;
        }
    }
}
