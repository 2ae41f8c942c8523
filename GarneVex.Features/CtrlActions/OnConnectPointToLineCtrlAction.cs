/*
 * Builds one polyline feature that joins every point feature found under the tree node or nodes
 * the menu was opened on. Visible and Run both fill the shared _features list through
 * GetPointFromMultiNodes or GetPointFromSingleNode, which recurse into feature groups through
 * GetPointCountInFeatureGroup and keep only Point geometries. Run reverses the collected order and
 * turns the positions into vertices. It then chooses the height reference with
 * ApplyLineHeightReferenceByVertexHeights, attaches the new line beside the source nodes and saves
 * the layer of the first collected feature. The entry is offered only when at least two points are
 * found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarneVex.Core;
using GarneVex.Features.Class;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.Interface.Control.TreeView;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureStyle;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("点串联成线", "")]
    public class OnConnectPointToLineCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Scratch list of collected point features; each Visible and Run call clears it before
        /// refilling, so it only reflects the latest call.
        /// </summary>
        private List<Feature> _features = new System.Collections.Generic.List<DalnoLin.Data.Feature>();

        // 线要素高度：全部顶点高度非0 → NONE；否则 → CLAMP_TO_GROUND，混合时顶点高度置0
        private static void ApplyLineHeightReferenceByVertexHeights(System.Collections.Generic.IList<GeoPoint> points, TxPolyLineStyle style)
        {
            // The 1e-9 tolerance treats tiny heights as zero. An empty list makes both flags true
            // and takes the None branch. Example: heights 10, 0 and 5 are mixed, so the style is
            // clamped and all three heights become 0; heights 10 and 5 keep None and stay
            // unchanged.
            bool allZero = points.All(p => Math.Abs(p.Height) < 1e-9);
            bool allNonZero = points.All(p => Math.Abs(p.Height) >= 1e-9);
            if (allNonZero)
            {
                style.HeightReference = HeightReference.None;
            }
            else
            {
                style.HeightReference = HeightReference.ClampToGround;
                if (!allZero)
                {
                    // Entries are replaced in the caller's list, so Run must call this before
                    // copying the points into the geometry.
                    for (int i = 0; i < points.Count; i++)
                    {
                        GeoPoint p = points[i];
                        points[i] = new GeoPoint(p.Longitude, p.Latitude, 0);
                    }
                }
            }
        }

        private void GetPointFromMultiNodes(IList<ITxNode> arr, List<Feature> features)
        {
            // Sorting by NodeIndex makes the vertices follow that order; the reassignment is local
            // and leaves the caller's list untouched.
            arr = arr.OrderBy(o => o.NodeIndex).ToList();
            // Layers and other node types in a multi-selection are ignored; only single features
            // and groups contribute.
            var list = arr.Where(o => o.TxNodeType == NodeType.Feature || o.TxNodeType == NodeType.FeatureGroup).ToList();
            if (list.Count > 0)
            {
                foreach (var v in list)
                {
                    if (v.TxNodeType == NodeType.Feature)
                    {
                        var node = v as TxFeature;
                        if (node != null)
                        {
                            // The null-conditional chain skips nodes without a feature or geometry
                            // instead of throwing.
                            if (node.Fture?.Geometry?.Type == GeometryType.Point)
                            {
                                features.Add(node.Fture);
                            }
                        }
                    }
                    else if (v.TxNodeType == NodeType.FeatureGroup)
                    {
                        var group = v as TxFeatureGroup;
                        // A selected group contributes all points nested anywhere below it.
                        GetPointCountInFeatureGroup(group.Group, features);
                    }
                }
            }
        }

        private void GetPointFromSingleNode(ITxNode node, List<Feature> features)
        {
            // A layer node is walked from its root group; any other single node type adds nothing,
            // so Visible hides the entry.
            if (node.TxNodeType == NodeType.Favorites || node.TxNodeType == NodeType.BuiltInFeatureLayer || node.TxNodeType == NodeType.FeatureLayer)
            {
                TxFeatureLayer layer = null;
                switch (node.TxNodeType)
                {
                    case NodeType.Favorites:
                        layer = node as TxFavoritesLayer;
                        break;
                    case NodeType.FeatureLayer:
                        layer = node as TxFeatureLayer;
                        break;
                    case NodeType.BuiltInFeatureLayer:
                        layer = node as TxBuiltInFeatureLayer;
                        break;
                }
                GetPointCountInFeatureGroup(layer.FteLayer.Root, features);
            }
            else if (node.TxNodeType == NodeType.FeatureGroup)
            {
                var group = node as TxFeatureGroup;
                GetPointCountInFeatureGroup(group.Group, features);
            }
        }

        /// <summary>
        /// Depth-first walk: nested groups are searched in place, so points keep the enumeration
        /// order of the hierarchy. Items of other types and features without a Point geometry are
        /// skipped.
        /// </summary>
        private void GetPointCountInFeatureGroup(DalnoLin.Data.FeatureGroup featureGroup, List<Feature> features)
        {
            foreach (Feature fture in featureGroup)
            {
                if (fture.Type == DalnoLin.Data.FeatureType.Group)
                {
                    GetPointCountInFeatureGroup(fture as FeatureGroup, features);
                }
                else
                {
                    if (fture.Type == DalnoLin.Data.FeatureType.Feature)
                    {
                        Feature feature = fture;
                        if (feature != null)
                        {
                            if (feature.Geometry != null)
                            {
                                if (feature.Geometry.Type == GeometryType.Point)
                                {
                                    features.Add(feature);
                                }
                            }
                        }
                    }
                }
            }
        }
        public override void Run(params object[] data)
        {
            // Cleared because Visible may already have filled the list for the same selection.
            _features.Clear();

            try
            {
                // The finally block restores the cursor even if building or saving the line
                // throws.
                Globe.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                if (data.Length != 0)
                {
                    object dt = data[0];
                    if (dt is IList<ITxNode>)
                    {
                        var arr = dt as IList<ITxNode>;
                        GetPointFromMultiNodes(arr, _features);
                    }
                    else if (dt is ITxNode)
                    {
                        var node = dt as ITxNode;
                        GetPointFromSingleNode(node, _features);
                    }

                    // A line needs at least two vertices; with zero or one point nothing is
                    // created or saved.
                    if (_features.Count > 1)
                    {
                        // Reversing makes the last collected point the first vertex: points A, B
                        // and C in collection order give the line C, B, A.
                        _features.Reverse();

                        List<GeoPoint> Pts = new List<GeoPoint>();
                        foreach (var var in _features)
                        {
                            // The cast holds because only Point geometries were collected.
                            Pts.Add((var.Geometry as PointGeometry).Position.GetValue());
                        }

                        TxPolyLineStyle symbol = new TxPolyLineStyle();
                        // Must run before the ToArray below, because it may zero the heights
                        // stored in Pts.
                        ApplyLineHeightReferenceByVertexHeights(Pts, symbol);

                        Feature feature = new Feature();
                        feature.Geometry = new PolylineGeometry() { Positions = Pts.ToArray() };
                        feature.Name = "串联线";
                        feature.Show = true;
                        feature.Style = symbol;


                        if (dt is IList<ITxNode>)
                        {
                            // For a multi-selection the line goes into the parent of the first
                            // node in the list as given, not of the first node after sorting; if
                            // that parent is null the line is not added.
                            var node = (dt as IList<ITxNode>).First().ParentNode;
                            if (node != null)
                            {
                                node.AddFeature(feature);
                            }
                        }
                        else if (dt is ITxNode)
                        {
                            (dt as ITxNode).AddFeature(feature);
                        }

                        // After the reversal this is the last point in collection order; the save
                        // only happens when its layer is a DalnoLin.Scene.FeatureLayer.
                        var parentLayer = _features.First().Layer as DalnoLin.Scene.FeatureLayer;
                        if (parentLayer != null)
                        {
                            parentLayer.Save();
                        }
                    }
                }

            }
            finally
            {
                Globe.SetDefaultCur();
            }

            // The usage event is recorded after the cursor reset, also when no line was built; an
            // exception thrown above skips it.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
              VelviVio.Instance.BuriedMgr.BuriedInfo(5148);
            });
        }

        public override bool Visible()
        {
            _features.Clear();
            if (ControlCall.data is IList<ITxNode>)
            {
                var arr = ControlCall.data as IList<ITxNode>;
                if (arr != null)
                {
                    GetPointFromMultiNodes(arr, _features);
                    // Same collection rules and the same more-than-one test that Run uses before
                    // building a line.
                    return _features.Count > 1 ? true : false;
                }
            }
            else if (ControlCall.data is ITxNode)
            {
                var node = ControlCall.data as ITxNode;
                if (node != null)
                {
                    GetPointFromSingleNode(node, _features);
                    return _features.Count > 1 ? true : false;
                }
            }
            return false;
        }
    }
}
