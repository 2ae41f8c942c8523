/*
 * Hands batches of dragged-in paths to FormBatchKml2Tpkg, and Run itself does nothing. The hook is
 * set on the main form only after that form has loaded, so the constructor subscribes to
 * Main.FormLoaded and the assignment happens in the handler.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Utility;
using DalnoLin.CommonTools;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Classes;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataImport.Forms;
using GarneVex.DataImport.Forms.DataBuilder;
using GarneVex.Frame;
using FormBase = GarneVex.Controls.FormBase;


namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("导入KML,kmz矢量", "将*.kml,kmz格式的矢量数据转换为*.tpkg格式的数据，然后加载")]
    public class OnBatchAddKMLtoTpkgCtrlAction : _CtrlAction
    {
        public OnBatchAddKMLtoTpkgCtrlAction()
        {


           this.Main.FormLoaded += Main_FormLoaded;
        }

        /// <summary>
        /// The explicit cast requires Main to be a FormMain; any other main form makes this handler
        /// throw InvalidCastException.
        /// </summary>
        private void Main_FormLoaded(object sender, EventArgs e)
        {
            ((this.Main as FormMain)).BatchDragDropAction = BatchDragDropAction;

        }

        private void BatchDragDropAction(List<string> layersPath)
        {
            // Each drop opens one modal dialog, centred, holding the whole list of paths.
            FormBatchKml2Tpkg form = new FormBatchKml2Tpkg(layersPath);
            form.FrmShowDialog(Globe, FormBase.EnumLocation.Center);
        }

        public override void Run(params object[] data)
        {
            

        }

    }
}
