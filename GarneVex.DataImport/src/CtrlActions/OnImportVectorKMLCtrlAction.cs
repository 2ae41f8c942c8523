/*
 * Imports KML and KMZ vector files from a file dialog. KMZ files, and KML files up to 10 MB, load
 * directly. A larger KML asks whether to build a layered structure: Yes opens FormLCADConverter
 * with the file preset, No loads the file as it is, and Cancel does nothing.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.IO;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.DataImport.Forms.Builder;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("导入KML矢量","根据*.kml格式的矢量数据大小判断直接加载还是转换为*.lcad格式的数据，然后加载")]
    public class OnImportVectorKMLCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "矢量数据(*.kml,*.kmz)|*.kml;*.kmz";
            dialog.Multiselect = false;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string ext = Path.GetExtension(dialog.FileName).ToLower();
                // KMZ files are added with no size check.
                if (ext.Equals(".kmz"))// 压缩文件类型,直接创建
                {
                    Globe.AddData(dialog.FileName)?.Location();
                }
                else if (ext.Equals(".kml"))// kml, 判断数据大小，然后进行操作
                {
                    FileInfo file = new FileInfo(dialog.FileName);
                    // The limit is 10,485,760 bytes, compared strictly, so a file of exactly 10 MB
                    // loads without a prompt.
                    if (file.Length > (1024 * 1024 * 10)) // 大小超过10M
                    {
                        // The message says the data is a single layer without a hierarchy, and
                        // that building one makes loading smoother.
                        string msg = "数据为单图层数据无层级结构，构建层级结构可以让数据加载更流畅。\r\n是否进行层级结构转换？";
                        var dialog2 = XtraMessageBox.Show(msg, "提示", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning);
                        switch (dialog2)
                        {
                            case DialogResult.Yes: // 创建两个文件到数据目录下
                                // The converter is created with true and no parent node; the shp
                                // import also passes true, while the KML-to-LCAD action passes
                                // false.
                                FormLCADConverter FormLCADConverter = new FormLCADConverter(true, null);
                                FormLCADConverter.FilePath = new List<string>() { dialog.FileName };
                                FormLCADConverter.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
                                break;
                            case DialogResult.No: // 直接加载
                                Globe.AddData(dialog.FileName)?.Location();
                                break;
                            case DialogResult.Cancel: // 取消操作
                                break;
                        }
                    }
                    else
                    {
                        Globe.AddData(dialog.FileName)?.Location();
                    }
                }
                else
                {
                    // Reached for any extension other than .kml or .kmz after lower-casing.
                    XtraMessageBox.Show((VelviVio.Instance.MainForm as Form), "选择的数据格式不支持！", "提示");
                    return;
                }
            }
        }
    }
}
