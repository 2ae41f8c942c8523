/*
 * Opens the buffer form for features, either for one selected feature or for features gathered
 * from a selection or a container node. The batch command flattens a node list or a single node,
 * recursing through feature groups, feature layers, layer folders and the root group. It keeps
 * only point, polyline and polygon features and removes duplicates by feature Id. Visible decides
 * from node types alone, while Enable runs the full collection, so it is disabled when nothing
 * bufferable is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;


namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("要素创建缓冲区", "要素创建缓冲区")]
    public class OnFeatureBuffCtrlAction : _CtrlAction
    {
        /// <summary>
        /// The target is data[0] when it is a TxFeature, otherwise the focused tree node.
        /// </summary>
        public override void Run(params object[] data)
        {
            TxFeature node = null;
            if (data.Length != 0)
            {
                node = data[0] as TxFeature;
            }
            if (node == null)
                node = TreeView.FocuseNode as TxFeature;
            if (node != null)
            {
                var frm = new FrmBatchFeatureBuff(new List<TxFeature> { node }, Globe);
                frm.FrmShow(Globe);
            }
            // The tracking call runs even when no node was found, and then records an empty
            // FeatureKind.
            BuriedMgr.BuriedInfo(5057, true, new Dictionary<string, string>() { { "FeatureKind", node?.Fture.GetFeatureKind(node.FeatureType) ?? "" } });
        }

        public override bool Visible()
        {
            TxFeature pTxFeature = ControlCall.data as TxFeature;
            if (pTxFeature != null)
            {
                // Matches the runtime class of the geometry rather than its Type property; any
                // other class hides the command.
                switch (pTxFeature.Fture.Geometry)
                {
                    case PointGeometry _:
                        return true;
                    case PolygonGeometry _:
                        return true;
                    case PolylineGeometry _:
                        return true;
                }
            }
            return false;
        }
    }

    [ActionAttr("批量生成缓冲区", "为选中的点线面要素生成缓冲区")]
    public class OnMultiFeaturesBuffCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5184);
            });

            // Each stage returns early when it yields nothing, so the form opens only with at
            // least one feature.
            if (data.Length == 0) return;

            var inputNodes = ResolveInputNodes(data[0]);
            if (inputNodes.Count == 0) return;

            var features = CollectBuffSources(inputNodes);
            if (features.Count == 0) return;

            var frm = new FrmBatchFeatureBuff(features, Globe);
            frm.FrmShow(Globe);
        }

        /// <summary>
        /// A node list needs two or more entries, all Feature or FeatureGroup. A single feature
        /// group is shown only when its layer file ends in ".tpkg", compared case-insensitively.
        /// Layers, folders and the root are shown, and a single Feature node is hidden.
        /// </summary>
        public override bool Visible()
        {
            var nodes = ControlCall?.data as IList<ITxNode>;
            if (nodes != null)
            {
                if (nodes.Count < 2) return false;
                foreach (var n in nodes)
                {
                    if (n.TxNodeType != NodeType.Feature && n.TxNodeType != NodeType.FeatureGroup)
                        return false;
                }
                return true;
            }

            var singleNode = (ControlCall?.data as ITxNode) ?? TreeView?.FocuseNode;
            if (singleNode == null) return false;
            if (singleNode is TxFeatureGroup)
            {
                var featureGroup = (singleNode as TxFeatureGroup).Group;
                var featureGroupLayer = featureGroup?.GetLayer();
                if (featureGroupLayer == null) return false;
                return System.IO.Path.GetExtension(featureGroupLayer.Url).ToLower().Equals(".tpkg");
            }
            if (singleNode.TxNodeType == NodeType.FeatureLayer
                || singleNode.TxNodeType == NodeType.LayerFolder
                || singleNode.TxNodeType == NodeType.RootGroup)
                return true;
            return false;
        }

        public override bool Enable()
        {
            // Runs the complete recursive collection on every call, so its cost grows with the
            // size of the selected subtree.
            return CollectBuffSources(ResolveInputNodes(ControlCall?.data)).Count > 0;
        }

        /// <summary>
        /// A node list takes precedence over a single node; null or any other object gives an empty
        /// list.
        /// </summary>
        private static List<ITxNode> ResolveInputNodes(object data)
        {
            var nodes = new List<ITxNode>();

            var list = data as IList<ITxNode>;
            if (list != null)
                nodes.AddRange(list);
            else if (data is ITxNode singleNode)
                nodes.Add(singleNode);

            return nodes;
        }

        private static List<TxFeature> CollectBuffSources(IEnumerable<ITxNode> nodes)
        {
            var result = new List<TxFeature>();
            // The Id set is shared across all starting nodes, so a feature reached through two
            // selected containers is added once, in traversal order.
            var ids = new HashSet<ulong>();
            foreach (var node in nodes)
                CollectFromNode(node, result, ids);
            return result;
        }

        private static void CollectFromNode(ITxNode node, List<TxFeature> result, HashSet<ulong> ids)
        {
            if (node == null) return;

            // Node types not listed here, and FeatureGroup nodes that are not TxFeatureGroup,
            // contribute nothing.
            switch (node.TxNodeType)
            {
                case NodeType.Feature:
                    TryAddBuffFeature(node as TxFeature, result, ids);
                    break;
                case NodeType.FeatureGroup:
                    if (node is TxFeatureGroup featureGroup)
                    {
                        foreach (var child in featureGroup.TxNodes)
                            CollectFromNode(child, result, ids);
                    }
                    break;
                case NodeType.FeatureLayer:
                case NodeType.LayerFolder:
                case NodeType.RootGroup:
                    foreach (var child in node.TxNodes)
                        CollectFromNode(child, result, ids);
                    break;
            }
        }

        private static void TryAddBuffFeature(TxFeature txFeature, List<TxFeature> result, HashSet<ulong> ids)
        {
            if (!CanBuff(txFeature)) return;
            var fture = txFeature.Fture;
            if (fture == null || ids.Contains(fture.Id)) return;
            ids.Add(fture.Id);
            result.Add(txFeature);
        }

        /// <summary>
        /// Checks the Type property. A point is rejected only when it is a PointGeometry with a
        /// model symbol whose Position is an AlongRoutePositionProperty, such as the route that
        /// OnFeatureAlongLineMotionCtrlAction assigns.
        /// </summary>
        private static bool CanBuff(TxFeature node)
        {
            var fture = node?.Fture;
            var geometry = fture?.Geometry;
            if (geometry == null) return false;

            switch (geometry.Type)
            {
                case GeometryType.Point:
                    if (geometry is PointGeometry point
                        && (fture.Style as PointStyle)?.ModelSymbol != null
                        && point.Position is AlongRoutePositionProperty)
                    {
                        return false;
                    }
                    return true;
                case GeometryType.Polyline:
                case GeometryType.Polygon:
                    return true;
                default:
                    return false;
            }
        }
    }
}
