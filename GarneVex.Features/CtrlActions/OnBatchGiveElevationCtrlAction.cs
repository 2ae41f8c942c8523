/*
 * Opens an elevation-extraction dialog for features taken from the tree selection. Run collects
 * features from either a list of selected nodes or the layer behind a single node. It shows the
 * modal dialog only when some features were found and the elevation layer source initialises.
 * Enable repeats the same collection and uses CollectExtractElevationFeatures to require at least
 * one point, line or polygon feature, expanding groups on the way. Visible checks only node kinds,
 * not geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Forms;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("批量根据要素的点获取高程", "根据要素的点获取高程")]
    public class OnBatchGiveElevationCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // Usage is recorded before any check, so calls that go on to do nothing are counted
            // too.
            BuriedMgr.BuriedInfo(5186);
            if (data.Length == 0) return;
            FeatureLayer featureLayer = null;
            List<Feature> features = new List<Feature>();
            switch (data[0])
            {
                // Each TxFeature adds its own feature, and each TxFeatureGroup adds its
                // FeatureGroup object whole. The target layer is the first node's layer.
                case IList<ITxNode> nodes:
                    foreach (ITxNode node in nodes)
                    {
                        if (node is TxFeature txFeature)
                            features.Add(txFeature.Fture);
                        else if (node is TxFeatureGroup txFeatureGroup)
                            features.Add(txFeatureGroup.Group);
                    }
                    featureLayer = nodes.FirstOrDefault()?.TxLayer as FeatureLayer;
                    break;
                default:
                    FeatureGroup featuregroup = null;
                    ITxNode node1 = data[0] as ITxNode;
                    if (node1 is null) node1 = TreeView.FocuseNode;
                    if (node1 is null) return;
                    // For a group, feature layer or built-in layer node, the whole layer's Root
                    // group is used, not just the selected group. Items enumerated from that root
                    // are added as they are.
                    if(node1.TxNodeType==NodeType.FeatureGroup||node1.TxNodeType ==NodeType.BuiltInFeatureLayer||node1.TxNodeType == NodeType.FeatureLayer) featuregroup = (node1.TxLayer as FeatureLayer)?.Root;
                    else if (node1.TxNodeType == NodeType.FeatureGroup) featuregroup = (node1 as TxFeatureGroup)?.Group;
                    if (featuregroup is not null)
                    {
                        foreach (Feature item in featuregroup)
                        {
                            features.Add(item);
                        }
                    }
                    featureLayer = node1.TxLayer as FeatureLayer;
                    break;
            }

            // An empty collection ends the command without creating the form.
            if (features.Count == 0) return;
            var frm = new FrmFeaturesExtractElevation(features, featureLayer);
            // The form is built first, but the dialog is shown only when InitLayerDataSource
            // returns true, and it is owned by Main when Main is a Form.
            if (ExtractElevationLayers.InitLayerDataSource()) frm.ShowDialog(Main as System.Windows.Forms.Form);
        }

        /// <summary>
        /// A multi-selection is visible with at least two nodes that are all features or feature
        /// groups, with no geometry check. For a single node only ControlCall data is read, with no
        /// fallback to the focused node as Run has.
        /// </summary>
        public override bool Visible()
        {
            if (ControlCall?.data is IList<ITxNode> nodes)
            {
                if (nodes.Count < 2) return false;
                else
                {
                    foreach (ITxNode node in nodes)
                    {
                        if (node.TxNodeType != NodeType.Feature && node.TxNodeType != NodeType.FeatureGroup) return false;
                    }
                }
                return true;
            }
            if (ControlCall?.data is not ITxNode node1) return false;
            else if (node1.TxNodeType == NodeType.FeatureGroup || node1.TxNodeType == NodeType.BuiltInFeatureLayer ||node1.TxNodeType==NodeType.FeatureLayer) return true;
            else if(node1.TxNodeType ==NodeType.FeatureGroup) return true;
            return false;
        }

        /// <summary>
        /// Gathers features the same way Run does, but stays disabled unless at least one of them,
        /// or one inside a group, has an elevation-capable geometry.
        /// </summary>
        public override bool Enable()
        {
            if (ControlCall?.data is IList<ITxNode> nodes)
            {
                if (nodes.Count < 2) return false;
                List<Feature> features = new List<Feature>();
                foreach (ITxNode node in nodes)
                {
                    if (node is TxFeature txFeature)
                        features.Add(txFeature.Fture);
                    else if (node is TxFeatureGroup txFeatureGroup)
                        features.Add(txFeatureGroup.Group);
                }
                return CollectExtractElevationFeatures(features).Count > 0;
            }
            if (ControlCall?.data is not ITxNode node1) return false;
            if (node1.TxNodeType == NodeType.FeatureGroup || node1.TxNodeType == NodeType.BuiltInFeatureLayer ||node1.TxNodeType==NodeType.FeatureLayer)
            {
                FeatureGroup featuregroup = (node1.TxLayer as FeatureLayer)?.Root;
                return HasExtractElevationFeature(featuregroup);
            }
            else if (node1.TxNodeType == NodeType.FeatureGroup)
                return HasExtractElevationFeature((node1 as TxFeatureGroup)?.Group);

            return false;
        }

        /// <summary>
        /// A null group gives false. Otherwise the group's enumerated items are copied into a list
        /// and tested by CollectExtractElevationFeatures.
        /// </summary>
        private static bool HasExtractElevationFeature(FeatureGroup group)
        {
            if (group is null) return false;

            List<Feature> features = new List<Feature>();
            foreach (Feature feature in group) features.Add(feature);
            return CollectExtractElevationFeatures(features).Count > 0;
        }

        /// <summary>
        /// Group-type features are expanded through GetAllFeature and filtered by geometry. A
        /// group-type feature that is not a FeatureGroup is skipped. Other features are kept when
        /// their geometry qualifies. Example: a point feature plus a group holding a polygon and a
        /// rectangle yields the point and the polygon.
        /// </summary>
        private static List<Feature> CollectExtractElevationFeatures(IEnumerable<Feature> features)
        {
            List<Feature> result = new List<Feature>();
            foreach (Feature feature in features)
            {
                if (feature.Type == FeatureType.Group)
                {
                    if (!(feature is FeatureGroup childGroup)) continue;
                    result.AddRange(childGroup.GetAllFeature()
                        .Where(o => o.Geometry != null && IsExtractElevationGeometry(o.Geometry.Type)));
                }
                else if (feature.Geometry != null && IsExtractElevationGeometry(feature.Geometry.Type))
                    result.Add(feature);
            }
            return result;
        }

        private static bool IsExtractElevationGeometry(GeometryType type)
        {
            return type == GeometryType.Point
                || type == GeometryType.Polyline
                || type == GeometryType.Polygon
                || type == GeometryType.MultiPoint
                || type == GeometryType.MultiPolyline
                || type == GeometryType.MultiPolygon;
        }
    }
}
