/*
 * Opens a batch line-to-polygon dialog for the polyline features found under the selected nodes.
 * Run reports usage and requires a VIP level of VipI or higher, otherwise it shows a purchase
 * prompt. It then turns data[0] into a node list, walks features, groups and layers recursively,
 * and collects each polyline feature once by feature Id. The result goes to FrmBatchGeomConvertBar
 * in LineToPolygon mode as a modal dialog. Visible decides from node types alone, while Enable and
 * Run share ResolveInputNodes and CollectPolylineFeatures to find actual polylines.
 */
using System.Collections.Generic;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;
using GarneVex.Core.Interface.Control.TreeView;
using System.Linq;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// 选中多个节点数据进行线转面 -- 用于显示右键菜单
    /// </summary>
    [ActionAttr("选中多个节点是线转面", "线转面")]
    public class OnMultiPolylineToPolygonCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // The report is sent before the license check, so it is counted even when the user is
            // turned away.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5204);
            });

            var vipType = Main?.Authority?.UserLicense?.VipType;
            // A missing license or VipType counts as below VipI.
            if (vipType == null || vipType < Core.Interface.Authority.EnumVipType.VipI)
            {
                Main?.Authority?.FindByKey("ActionAuth")?.ShowFormPurchaseMsg("批量线转面需购买入门版或以上会员", "5206");
                return;
            }

            if (data == null || data.Length == 0)
                return;

            var txNodes = ResolveInputNodes(data[0]);
            var txPolylines = CollectPolylineFeatures(txNodes);
            // If no polyline is found anywhere under the input, no dialog opens.
            if (txPolylines.Count == 0)
                return;

            // The using block disposes the form once the modal dialog closes.
            using (var frm = new FrmBatchGeomConvertBar(txPolylines, FrmBatchGeomConvertBar.ConvertMode.LineToPolygon))
            {
                frm.ShowDialog(Main as System.Windows.Forms.Form);
            }
        }

        public override bool Visible()
        {
            // A multi-selection needs at least two nodes, all Feature or FeatureGroup. Geometry is
            // not checked here, which is left to Enable.
            var nodes = ControlCall?.data as IList<ITxNode>;
            if (nodes != null)
            {
                if (nodes.Count < 2)
                    return false;

                foreach (var node in nodes)
                {
                    if (node.TxNodeType != NodeType.Feature && node.TxNodeType != NodeType.FeatureGroup)
                        return false;
                }
                return true;
            }

            // For a single node, data is used first and the focused tree node is the fallback.
            // Only container types qualify, so a lone Feature node hides the entry.
            var node1 = ControlCall?.data as ITxNode ?? TreeView?.FocuseNode;
            if (node1 == null)
                return false;

            return node1.TxNodeType == NodeType.LayerGroup ||
                   node1.TxNodeType == NodeType.FeatureGroup ||
                   node1.TxNodeType == NodeType.RootGroup ||
                   node1.TxNodeType == NodeType.FeatureLayer;
        }

        public override bool Enable()
        {
            // Enable reads only ControlCall.data and has no focused-node fallback. When data is
            // empty it finds nothing and returns false. It walks every descendant each time it is
            // evaluated.
            var txNodes = ResolveInputNodes(ControlCall?.data);
            var txFeatures = CollectPolylineFeatures(txNodes);
            return txFeatures.Count > 0;
        }

        private List<ITxNode> ResolveInputNodes(object data)
        {
            var nodes = new List<ITxNode>();

            // The list type is tested before the single-node type. Data of any other type yields
            // an empty list.
            var multiNodes = data as IList<ITxNode>;
            if (multiNodes != null)
                nodes.AddRange(multiNodes);
            else
            {
                var singleNode = data as ITxNode;
                if (singleNode != null)
                    nodes.Add(singleNode);
            }

            return nodes;
        }

        private List<TxFeature> CollectPolylineFeatures(IEnumerable<ITxNode> nodes)
        {
            var result = new List<TxFeature>();
            // Feature Ids already collected. Selecting a group together with one of its own
            // features still yields that feature once.
            var ids = new HashSet<ulong>();

            if (nodes == null)
                return result;

            foreach (var node in nodes)
                CollectFromNode(node, result, ids);

            return result;
        }

        private void CollectFromNode(ITxNode node, List<TxFeature> result, HashSet<ulong> ids)
        {
            if (node == null)
                return;

            // Node types not listed below contribute nothing.
            switch (node.TxNodeType)
            {
                case NodeType.Feature:
                    {
                        var txFeature = node as TxFeature;
                        TryAddPolyline(txFeature, result, ids);
                        break;
                    }
                case NodeType.FeatureGroup:
                    {
                        // A FeatureGroup that is not a TxFeatureGroup is skipped rather than
                        // walked through node.TxNodes.
                        var group = node as TxFeatureGroup;
                        if (group != null)
                        {
                            foreach (var child in group.TxNodes)
                                CollectFromNode(child, result, ids);
                        }
                        break;
                    }
                case NodeType.FeatureLayer:
                case NodeType.LayerGroup:
                case NodeType.RootGroup:
                    {
                        foreach (var child in node.TxNodes)
                            CollectFromNode(child, result, ids);
                        break;
                    }
            }
        }

        private void TryAddPolyline(TxFeature txFeature, List<TxFeature> result, HashSet<ulong> ids)
        {
            var feature = txFeature?.Fture;
            // Features with no geometry or a non-polyline geometry are ignored.
            if (feature?.Geometry == null || feature.Geometry.Type != GeometryType.Polyline)
                return;
            if (ids.Contains(feature.Id))
                return;

            ids.Add(feature.Id);
            result.Add(txFeature);
        }
    }
}
