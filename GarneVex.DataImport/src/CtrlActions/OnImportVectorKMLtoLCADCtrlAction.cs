/*
 * Converts KML to .lcad by opening FormLCADConverter with a single preset file. The file comes
 * either from a file dialog in Run or from a path passed to RunAction. Both paths create the
 * converter with false and no parent node, on the main globe control.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.DataImport.Forms.Builder;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("高速导入KML矢量", "将*.kml格式的矢量数据转换为*.lcad格式的数据，然后加载")]
    class OnImportVectorKMLtoLCADCtrlAction : _CtrlAction
    {


        public override void Run(params object[] data)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "矢量数据(*.kml)|*.kml";
            dialog.Multiselect = false;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Lower-cased first, so .KML also passes the check below.
                string ext = Path.GetExtension(dialog.FileName).ToLower();               
                if (ext.Equals(".kml"))// kml直接创建lcad文件，执行转换
                {
                    FormLCADConverter FormLCADConverter = new FormLCADConverter(false, null);
                    FormLCADConverter.FilePath = new List<string>() { dialog.FileName };
                    FormLCADConverter.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
                }
                else
                {
                    XtraMessageBox.Show((VelviVio.Instance.MainForm as Form), "选择的数据格式不支持！", "提示");
                    return;
                }
            }
        }

        /// <summary>
        /// Uses obj's string form as the file path without any extension check, so obj must not be
        /// null; always returns null.
        /// </summary>
        public override object RunAction(object obj)
        {
            string openPath = obj.ToString();
           FormLCADConverter FormLCADConverter = new FormLCADConverter(false, null);
            FormLCADConverter.FilePath = new List<string>() { openPath };
            FormLCADConverter.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
            return null;
        }       
    }
}
