/*
 * Saves several selected feature nodes into one file. Run and Enable both turn ControlCall data or
 * the argument into a node list. CollectSaveSources then keeps the distinct feature nodes by
 * feature id, and BuildExportGroup puts clones of their features into a new group named by
 * GetDefaultFileName. Run passes that group, the first feature's layer and the chosen path to
 * FormSaveAsProgress, confirming first when the target is KML. Visible requires at least two nodes
 * that are all Feature nodes, while Enable needs only one distinct savable feature.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
    [GarneVex.Core.ActionAttr("多选要素另存为", "将选中的多个要素另存到一个图层文件中")]
    public class OnMultiFeaturesSaveAsCtrlAction : GarneVex.Core._CtrlAction
    {
        public override void Run(params object[] data)
        {
            if (data.Length == 0)
                return;

            // data[0] may be a list of nodes or a single node, and ResolveInputNodes accepts
            // either.
            List<TxFeature> txFeatures = CollectSaveSources(ResolveInputNodes(data[0]));
            if (txFeatures.Count == 0)
                return;

            FeatureGroup exportGroup = BuildExportGroup(txFeatures);
            // Only the first feature's layer is passed on, even when the features come from
            // different layers. If that layer is not a FeatureLayer, nothing is saved.
            FeatureLayer feature_layer = txFeatures[0].TxLayer as FeatureLayer;
            if (feature_layer == null)
                return;

            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.FileName = GetDefaultFileName(txFeatures);

            if (string.IsNullOrEmpty(ControlCall?.args))
            {
                BuriedMgr.BuriedInfo(5109);
            }

            // The default case sends null or unknown args to the KML/KMZ filter.
            switch (ControlCall?.args)
            {
                case "":
                case "kml/kmz":
                    fileDlg.Filter = "KML数据(*.kml)|*.kml|KMZ数据(*.kmz)|*.kmz";
                    break;
                case "tpkg":
                    fileDlg.Filter = "tpkg数据(*.tpkg)|*.tpkg";
                    BuriedMgr.BuriedInfo(5111);
                    break;
                default:
                    fileDlg.Filter = "KML数据(*.kml)|*.kml|KMZ数据(*.kmz)|*.kmz";
                    break;
            }

            if (fileDlg.ShowDialog() != DialogResult.OK)
                return;

            if (fileDlg.FileName.ToLower().EndsWith("kml"))
            {
                DialogResult dlg = XtraMessageBox.Show(Globe,
                    "另存为KML格式，附件和部分样式将不会被保留，是否继续另存为KML文件?",
                    "提示",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning);

                // Cancelling the KML warning ends the save before the progress form opens.
                if (dlg != DialogResult.OK)
                    return;
            }

            FormSaveAsProgress progressForm = new FormSaveAsProgress(exportGroup, feature_layer, fileDlg.FileName);
            progressForm.ShowDialog();
        }

        public override bool Visible()
        {
            // A single node, or any data that is not an IList<ITxNode>, hides the action.
            IList<ITxNode> nodes = ControlCall?.data as IList<ITxNode>;
            if (nodes == null || nodes.Count < 2)
                return false;

            foreach (ITxNode node in nodes)
            {
                if (node == null || node.TxNodeType != NodeType.Feature)
                    return false;
            }

            return true;
        }

        public override bool Enable()
        {
            return CollectSaveSources(ResolveInputNodes(ControlCall?.data)).Count > 0;
        }

        /// <summary>
        /// A list is copied into a new list, and a lone node becomes a one-item list. Anything
        /// else, including null, gives an empty list.
        /// </summary>
        private List<ITxNode> ResolveInputNodes(object data)
        {
            List<ITxNode> nodes = new List<ITxNode>();
            IList<ITxNode> selectedNodes = data as IList<ITxNode>;
            if (selectedNodes != null)
            {
                nodes.AddRange(selectedNodes);
                return nodes;
            }

            ITxNode node = data as ITxNode;
            if (node != null)
                nodes.Add(node);

            return nodes;
        }

        private List<TxFeature> CollectSaveSources(IEnumerable<ITxNode> nodes)
        {
            List<TxFeature> txFeatures = new List<TxFeature>();
            // Features are deduplicated by Fture.Id, and the first occurrence keeps its place; for
            // example, ids 7, 3, 7 give [7, 3].
            HashSet<ulong> visitedIds = new HashSet<ulong>();

            if (nodes == null)
                return txFeatures;

            foreach (ITxNode node in nodes)
            {
                if (node == null || node.TxNodeType != NodeType.Feature)
                    continue;

                TxFeature tfeat = node as TxFeature;
                if (tfeat?.Fture == null)
                    continue;

                if (visitedIds.Contains(tfeat.Fture.Id))
                    continue;

                visitedIds.Add(tfeat.Fture.Id);
                txFeatures.Add(tfeat);
            }

            return txFeatures;
        }

        private FeatureGroup BuildExportGroup(IList<TxFeature> txFeatures)
        {
            FeatureGroup exportGroup = new FeatureGroup();
            exportGroup.Name = GetDefaultFileName(txFeatures);

            // LINQ Reverse on the IList yields the features in reverse without changing the list,
            // so txFeatures[0] stays the first selected. For [A, B, C], the group receives C, B,
            // A.
            foreach (TxFeature txFea in txFeatures.Reverse())
            {
                if (txFea?.Fture != null)
                    exportGroup.Add(txFea.Fture.Clone());
            }

            return exportGroup;
        }

        private string GetDefaultFileName(IList<TxFeature> txFeatures)
        {
            // The fallback name is used only when the list is null or empty.
            if (txFeatures == null || txFeatures.Count == 0)
                return "选中要素";

            if (txFeatures.Count == 1)
                return Path.GetFileNameWithoutExtension(txFeatures[0].NodeCaption);

            // For example, three features whose first caption is "Road.kml" give "Road等3个要素".
            return Path.GetFileNameWithoutExtension(txFeatures[0].NodeCaption) + "等" + txFeatures.Count.ToString() + "个要素";
        }
    }
}
