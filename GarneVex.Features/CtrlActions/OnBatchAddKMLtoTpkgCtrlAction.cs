/*
 * Routes batch drag-and-drop onto the main form to a batch KML/KMZ-to-tpkg conversion dialog. The
 * constructor waits for the main form's load event, then hands the main form a callback that
 * receives the dropped paths. Run does nothing, so this action works only through that callback.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;
using GarneVex.Frame;
using DalnoLin.Data;
using DalnoLin.Utility;
using static DalnoLin.Data.Feature;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("导入KML,kmz矢量", "将*.kml,kmz格式的矢量数据转换为*.tpkg格式的数据，然后加载")]
    public class OnBatchAddKMLtoTpkgCtrlAction : _CtrlAction
    {
        public OnBatchAddKMLtoTpkgCtrlAction() : base()
        {
            // The main form's BatchDragDropAction property is set inside Main_FormLoaded, so it is
            // assigned only after the load event fires.
            Main.FormLoaded += Main_FormLoaded;
        }

        private void Main_FormLoaded(object sender, EventArgs e)
        {
            (Main as FormMain).BatchDragDropAction = BatchDragDropAction;
        }

        /// <summary>
        /// Each drop passes the whole path list to one modal FormBatchKml2Tpkg, shown centered over
        /// Globe.
        /// </summary>
        private void BatchDragDropAction(List<string> layersPath)
        {
            FormBatchKml2Tpkg frmShow = new FormBatchKml2Tpkg(layersPath);
            frmShow.FrmShowDialog(Globe, EnumLocation.Center);
        }

        public override void Run(params object[] data)
        {
        }
    }
}
