/*
 * Converts Shapefiles to .lcad. Run picks one .shp and passes it to Excute, with the tree's
 * focused node as the parent. Excute opens FormLCADConverter with that single file under the given
 * node.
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
    [ActionAttr("导入shp矢量", "将*.shp格式的矢量数据转换为*.lcad格式的数据，然后加载")]
    class OnImportVectorShptoLCADCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "矢量数据(*.shp)|*.shp";
            dialog.Multiselect = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Excute(dialog.FileName,Main.TreeView.FocuseNode);
            }
        }
        public void Excute(string filePath,ITxNode parentNode)
        {
            string ext = Path.GetExtension(filePath).ToLower();
            // Only .shp in any letter case is handled; other extensions return without a message.
            if (ext.Equals(".shp"))
            {
                FormLCADConverter frmLCADConvertor = new FormLCADConverter(true,parentNode);
                frmLCADConvertor.FilePath = new List<string>() { filePath };
                frmLCADConvertor.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
            }
        }
    }
}
