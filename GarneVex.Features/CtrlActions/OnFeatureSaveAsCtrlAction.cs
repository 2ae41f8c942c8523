/*
 * Saves one tree feature to a KML, KMZ or TPKG file. Run takes the TxFeature from its first
 * argument or from the focused tree node and clones its feature. It then picks the dialog filter
 * from ControlCall.args, warns before KML output, and passes the clone, the node's layer and the
 * chosen path to FormSaveAsProgress. Visible limits the action to Feature nodes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ActionAttr = GarneVex.Core.ActionAttr;
using _CtrlAction = GarneVex.Core._CtrlAction;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using Path = System.IO.Path;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("要素另存为", "要素另存到一个图层文件中")]
    public class OnFeatureSaveAsCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            TxFeature node = null;
            if (data.Length > 0)
            {
                node = data[0] as TxFeature;
            }

            if (node == null)
            {
                node = TreeView.FocuseNode as TxFeature;
            }

            if (node != null)
            {
                // The clone is what gets exported, so the feature in the scene is not handed to
                // the writer.
                var newFea = node.Fture.Clone();
                SaveFileDialog fileDlg = new SaveFileDialog();
                // GetFileName keeps any extension that is already in the caption, so a caption
                // "a.kml" suggests "a.kml".
                fileDlg.FileName = Path.GetFileName(node.NodeCaption);
                fileDlg.Filter = "KML数据(*.kml)|*.kml|KMZ数据(*.kmz)|*.kmz";
                // The "" case below records nothing, so event 5109 for empty args comes only from
                // this check. Null args skips the switch and keeps the KML/KMZ filter.
                if (string.IsNullOrEmpty(ControlCall.args))
                {
                    BuriedMgr.BuriedInfo(5109);
                }
                switch (ControlCall.args)
                {
                    case "":
                    case "kml/kmz":
                        fileDlg.Filter = "KML数据(*.kml)|*.kml|KMZ数据(*.kmz)|*.kmz";
                        break;
                    case "tpkg":
                        fileDlg.Filter = "tpkg数据(*.tpkg)|*.tpkg";
                        BuriedMgr.BuriedInfo(5111);
                        break;
                }
                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    // The test is a case-insensitive suffix "kml" with no dot; KMZ and TPKG
                    // targets skip the warning.
                    if (fileDlg.FileName.ToLower().EndsWith("kml"))
                    {
                        DialogResult dlg = XtraMessageBox.Show(Globe, "另存为KML格式，附件和部分样式将不会被保留，是否继续另存为KML文件?",
                           "提示",
                           MessageBoxButtons.OKCancel,
                           MessageBoxIcon.Warning);
                        if (dlg == DialogResult.OK)
                        {
                            FormSaveAsProgress dlg_m = new FormSaveAsProgress(newFea, node.TxLayer as FeatureLayer, fileDlg.FileName);
                            dlg_m.ShowDialog();
                        }
                    }
                    else
                    {
                        FormSaveAsProgress dlg_m = new FormSaveAsProgress(newFea, node.TxLayer as FeatureLayer, fileDlg.FileName);
                        dlg_m.ShowDialog();
                    }
                }
            }
        }

        public override bool Visible()
        {
            ITxNode node = ControlCall.data as ITxNode;
            if (node != null)
            {
                return node.TxNodeType == NodeType.Feature;
            }
            else
                return false;
        }
    }
}
