/*
 * Converts a polygon feature chosen in the tree into a polyline copy placed beside the original.
 * Run takes the feature from the first argument, or else from the focused tree node. It clones the
 * feature, converts the clone's geometry and builds a polyline style from the polygon style. It
 * then passes the clone to InsertAboveOrigin, which inserts it at the original's position,
 * unchecks the original and saves the layer. Visible offers the action only when the context node
 * holds a polygon geometry.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Scene;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// 面转线
    /// </summary>
    [ActionAttr("面转线", "面转线")]
    public class OnPolygonToPolylineCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // An explicit argument wins over the tree focus. When neither yields a TxFeature,
            // nothing is converted but the usage event below is still logged.
            TxFeature? node = null;
            if (data.Length > 0)
            {
                node = data[0] as TxFeature;
            }
            node ??= TreeView.FocuseNode as TxFeature;
            if (node != null)
            {
                var origFeature = node.Fture;
                // The work is done on a clone so the original feature keeps its geometry and style
                // while the copy is built.
                var cloneFeature = origFeature.Clone();
                var polygon = cloneFeature.Geometry as PolygonGeometry;
                var polyline = FeatureMethEx.PolygonToPolyline(polygon);
                // On a failed conversion a message box is shown and Run returns before the usage
                // event is logged.
                if (polyline == null)
                {
                    XtraMessageBox.Show(Main as Form, "转换失败！", "提示");
                    return;
                }
                var polyStyle = cloneFeature.Style as PolygonStyle;
                var polygonStyle = new PolylineStyle();
                polygonStyle.HeightReference = polyStyle.HeightReference;
                // An enabled polygon outline is reused as the line symbol. Otherwise a new colour
                // line of width 1 is built, and it takes its colour and breathing settings from a
                // water material when the fill uses one.
                if (polyStyle.PolygonSymbol?.OutLineSymbol != null && polyStyle.PolygonSymbol.OutLineSymbol.Enabled)
                    polygonStyle.LineSymbol = polyStyle.PolygonSymbol.OutLineSymbol;
                else
                {
                    polygonStyle.LineSymbol = new LineSymbol()
                    {
                        Width = 1f,
                        Material = new ColorMaterial
                        {
                            BreathingRate = 100,
                        }
                    };
                    if (polyStyle.PolygonSymbol?.Material is WaterMaterial w)
                    {
                        (polygonStyle.LineSymbol.Material as ColorMaterial).Color = w.Color;
                        polygonStyle.LineSymbol.Material.BreathingRate = w.BreathingRate;
                        polygonStyle.LineSymbol.Material.EnableBreathing = w.EnableBreathing;
                    }
                }
                polygonStyle.LabelSymbol = polyStyle.LabelSymbol;
                var userInfo = cloneFeature.GetUserDefineInfo();
                // The kind is recorded as line, or as facade when the polygon has an extrusion
                // symbol.
                userInfo.FeatureKind = "线";
                // The extrusion keeps its body, height and enabled flag, but it uses the new line
                // symbol as its tail and is measured from the foot.
                if (polyStyle.ExtrusionSymbol != null)
                {
                    userInfo.FeatureKind = "立面";
                    polygonStyle.ExtrusionSymbol = new ExtrusionSymbol()
                    {
                        BodySymbol = polyStyle.ExtrusionSymbol.BodySymbol,
                        TailSymbol = polygonStyle.LineSymbol,
                        Height = polyStyle.ExtrusionSymbol.Height,
                        HeightReference = ExtrusionHeightReference.Foot,
                        Enabled = polyStyle.ExtrusionSymbol.Enabled
                    };
                }
                userInfo.Save();
                cloneFeature.Style = polygonStyle;
                cloneFeature.Geometry = polyline;
                cloneFeature.Name = origFeature.Name + "_线";
                InsertAboveOrigin(node, cloneFeature);
            }
            GarneVex.Core.VelviVio.Instance.BuriedMgr?.CatchBuriedException(new Action(() =>
            {
                GarneVex.Core.VelviVio.Instance.BuriedMgr.BuriedInfo(5084);
            }));
        }

        /// <summary>
        /// Inserts the new feature at the original node's index under the same parent, so it sits
        /// just above it. A node without a parent gets nothing, and an original that is not found
        /// falls back to index 0.
        /// </summary>
        private void InsertAboveOrigin(TxFeature originNode, Feature newFt)
        {
            var parentNode = originNode.ParentNode;
            if (parentNode == null)
                return;
            int layerCountBefore = parentNode.TxNodes.Count;
            int idx = parentNode.TxNodes.IndexOf(originNode);
            if (idx < 0)
                idx = 0;
            parentNode.InserFeature(newFt, idx, false, true);
            if (newFt.Layer is FeatureLayer fLayer)
            {
                // The layer move gets the count of nodes from the original to the end, as it was
                // before insertion. For example, 5 nodes with the original at index 2 gives 3; a
                // negative result is clamped to 0.
                int keepTail = layerCountBefore - idx;
                if (keepTail < 0)
                    keepTail = 0;
                fLayer.MoveFeature(newFt, newFt.Parent, keepTail);
            }
            // The original is unchecked rather than removed, and its layer is saved afterwards.
            TreeView.SetNodeCheck(originNode, false);
            originNode.SaveLayer();
        }

        public override bool Visible()
        {
            // Only the context data is checked here, not the focused tree node that Run can fall
            // back to.
            var node = this.ControlCall.data as TxFeature;
            if (node != null)
            {
                if (!(node.Fture.Geometry is PolygonGeometry)) { return false; }
                else return true;
            }
            return false;
        }
    }
}
