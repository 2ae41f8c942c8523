/*
 * Converts a chosen shapefile to LCAD by opening the converter form for that one file, passing the
 * focused tree node along. Run supplies the path from a file dialog, and Excute can also be called
 * directly with a path and a node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GarneVex.DataImport.Forms.Builder;
using GarneVex.Controls.Classes;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.MouseAction;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("导入shp矢量", "将*.shp格式的矢量数据转换为*.lcad格式的数据，然后加载")]
    class OnImportVectorShptoLCADCtrlAction : _CtrlAction
    {
        public OnImportVectorShptoLCADCtrlAction()
        {
          
        }
        public override void Run(params object[] data)
        {
           
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "矢量数据(*.shp)|*.shp";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The focused node is read when the dialog closes with OK, not when Run starts.
                Excute(openFileDialog.FileName, Main.TreeView.FocuseNode);
            }
        }
        /// <summary>
        /// A file with any extension other than .shp is ignored without a message.
        /// </summary>
        public void Excute(string filePath,ITxNode parentNode)
        {
            string extendion = System.IO.Path.GetExtension(filePath).ToLower();
            if (extendion.Equals(".shp"))
            {
                FormLCADConverter frmShp2LCAD = new FormLCADConverter(true, parentNode);
                frmShp2LCAD.FilePath = new System.Collections.Generic.List<string> { filePath };
                frmShp2LCAD.FrmShow(VelviVio.Instance.MainForm.GlobeControl);
            }
        }

    }
}
