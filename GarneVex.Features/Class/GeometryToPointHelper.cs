// Missing from program G's feature plug-in: the work of the "line to points" action, written from
// OnPolylineToPointCtrlAction.
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.Features.Class
{
    /// <summary>
    /// Turns the vertices of a line (or of a polygon's outer ring) into point features, gathered in a new folder that
    /// is inserted just above the original feature; the original is left as it is.
    /// </summary>
    public static class GeometryToPointHelper
    {
        /// <summary>The feature passed to the action, else the feature selected in the layer tree.</summary>
        public static TxFeature ResolveNode(object[] data, ITxTree treeView)
        {
            TxFeature node = null;
            if (data != null && data.Length > 0)
                node = data[0] as TxFeature;
            return node ?? treeView?.FocuseNode as TxFeature;
        }

        /// <summary>
        /// Adds one point feature per vertex (named after the feature and the vertex number, height kept) in a folder
        /// named "&lt;feature&gt;_点". Returns the folder, or null when the feature has no line or polygon.
        /// </summary>
        public static FeatureGroup RunFromFeature(TxFeature node, ITxTree treeView)
        {
            if (node?.Fture?.Geometry == null)
                return null;
            GeoPoint[] vertices;
            if (node.Fture.Geometry is PolylineGeometry polyline)
                vertices = polyline.Positions;
            else if (node.Fture.Geometry is PolygonGeometry polygon)
                vertices = polygon.Hierarchy.Positions ?? new GeoPoint[0];
            else
                return null;
            if (vertices.Length == 0)
                return null;

            var parent = node.ParentNode;
            if (parent == null)
                return null;
            // The folder and its points are added through the tree nodes, so that the folder shows as a folder node
            // with its points under it.
            int index = parent.TxNodes.IndexOf(node);
            ITxNode groupNode = parent is TxFeatureLayer layerNode
                ? layerNode.InsertGroup(node.Fture.Name + "_点", index < 0 ? 0 : index)
                : parent.AddGroup(node.Fture.Name + "_点");
            var group = (groupNode as TxFeatureGroup)?.Group;
            if (group == null)
                return null;
            for (int i = 0; i < vertices.Length; i++)
            {
                var point = new Feature
                {
                    Name = node.Fture.Name + "_" + (i + 1),
                    Geometry = new PointGeometry(vertices[i]),
                    Style = new Core.Scene.FeatureStyle.TxPointStyle()
                };
                groupNode.InserFeature(point, i, false);
            }

            (node.Fture.Layer as FeatureLayer)?.Save();
            treeView?.RefreshData();
            return group;
        }
    }
}
