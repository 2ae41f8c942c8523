/*
 * Converts a polyline feature into a polygon copy placed beside the original. Run clones the
 * feature picked by argument or by tree focus, then converts the clone's geometry. It builds a
 * polygon style whose outline is the line's symbol and whose fill is the line colour at half
 * opacity. InsertAboveOrigin then inserts the clone at the original's index, unchecks the original
 * and saves the layer. Visible offers the action only for polyline geometries.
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
    /// 线转面
    /// </summary>
    [ActionAttr("线转面", "线转面")]
    public class OnPolylineToPolygonCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // An explicit argument wins over the focused tree node. With neither, no conversion
            // happens but the usage event is still logged.
            TxFeature? node = null;
            if (data.Length > 0)
            {
                node = data[0] as TxFeature;
            }
            node ??= TreeView.FocuseNode as TxFeature;
            if (node != null)
            {
                var origFeature = node.Fture;
                var cloneFeature = origFeature.Clone();
                var polyline = cloneFeature.Geometry as PolylineGeometry;
                var polygon = FeatureMethEx.PolylineToPolygon(polyline);
                // A null polygon ends Run with a warning asking for a line with more than two
                // points. This happens before the usage event is logged.
                if (polygon == null)
                {
                    Main.AlertMessage.AlertShow(Globe, "请选择大于两个点的线要素进行转换！", InfoType.Warning);
                    return;
                }
                var lineStyle = cloneFeature.Style as PolylineStyle;
                var lineSymbol = lineStyle.LineSymbol;
                var lineSmoothPath = lineSymbol.Path;
                // Path smoothing is turned off on the line symbol that becomes the polygon
                // outline, and the changed path is written back to that symbol.
                lineSmoothPath.Enabled = false;
                lineSymbol.Path = lineSmoothPath;
                var labelSymbol = lineStyle.LabelSymbol;
                var extrusionSymbol = lineStyle.ExtrusionSymbol;
                var lineMaterial = lineSymbol.Material;
                var color = Color.Transparent;
                // The fill colour is read from colour, dash or outline materials. Any other
                // material leaves it transparent, so the fill gets zero alpha.
                switch (lineMaterial)
                {
                    case ColorMaterial colorMaterial:
                        color = colorMaterial.Color;
                        break;
                    case LineDashMaterial lineDashMaterial:
                        color = lineDashMaterial.Color;
                        break;
                    // An outline material is replaced by a plain colour material with the same
                    // colour and breathing settings. Its outline width is also taken off the line
                    // width; for example, width 5 with outline 1 leaves 4.
                    case LineOutlineMaterial lineSolidMaterial:
                        color = lineSolidMaterial.Color;
                        var nMaterial = new ColorMaterial();
                        nMaterial.Color = color;
                        nMaterial.EnableBreathing = lineMaterial.EnableBreathing;
                        nMaterial.BreathingRate = lineMaterial.BreathingRate;
                        lineSymbol.Material = nMaterial;
                        var ws = lineSolidMaterial.OutlineWidth;
                        lineSymbol.Width -= ws;
                        break;
                }
                var material = new ColorMaterial();
                // Alpha is halved and truncated, so 255 becomes 127. The breathing settings come
                // from the line's material as it was read before any replacement.
                material.Color = Color.FromArgb((int)(color.A * 0.5), color.R, color.G, color.B);
                material.BreathingRate = lineMaterial.BreathingRate;
                material.EnableBreathing = lineMaterial.EnableBreathing;
                var pStyle = new PolygonStyle();
                pStyle.HeightReference = lineStyle.HeightReference;
                var pSymbol = new PolygonSymbol()
                {
                    Fill = true,
                    Material = material,
                    OutLineSymbol = lineSymbol,
                    Enabled = true,
                };
                pStyle.PolygonSymbol = pSymbol;
                pStyle.LabelSymbol = labelSymbol;
                var userInfo = cloneFeature.GetUserDefineInfo();
                userInfo.FeatureKind = "面";
                // With an extrusion, the recorded kind changes from face to solid. The extrusion
                // keeps its body, height and enabled flag, uses the new polygon symbol as its tail
                // and is measured from the foot.
                if (extrusionSymbol != null)
                {
                    pStyle.ExtrusionSymbol = new ExtrusionSymbol()
                    {
                        BodySymbol = extrusionSymbol.BodySymbol,
                        TailSymbol = pSymbol,
                        Height = extrusionSymbol.Height,
                        HeightReference = ExtrusionHeightReference.Foot,
                        Enabled = extrusionSymbol.Enabled
                    };
                    userInfo.FeatureKind = "体";
                }
                userInfo.Save();
                cloneFeature.Style = pStyle;
                cloneFeature.Geometry = polygon;
                cloneFeature.Name = origFeature.Name + "_面";
                InsertAboveOrigin(node, cloneFeature);
            }
            GarneVex.Core.VelviVio.Instance.BuriedMgr?.CatchBuriedException(new Action(() =>
            {
                GarneVex.Core.VelviVio.Instance.BuriedMgr.BuriedInfo(5083);
            }));
        }

        /// <summary>
        /// Inserts the new feature at the original's index under the same parent. It falls back to
        /// index 0 when the original is not found, and a node without a parent gets nothing.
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
                // The layer move gets the number of nodes from the original to the end before
                // insertion. For example, 6 nodes with the original at index 1 gives 5; the result
                // is clamped at 0.
                int keepTail = layerCountBefore - idx;
                if (keepTail < 0)
                    keepTail = 0;
                fLayer.MoveFeature(newFt, newFt.Parent, keepTail);
            }
            // The original stays in the tree but is unchecked, and its layer is saved afterwards.
            TreeView.SetNodeCheck(originNode, false);
            originNode.SaveLayer();
        }

        public override bool Visible()
        {
            // Only the context data is checked, not the focused node that Run may fall back to.
            var node = this.ControlCall.data as TxFeature;
            if (node != null)
            {
                if (!(node.Fture.Geometry is PolylineGeometry)) { return false; }
                else return true;
            }
            return false;
        }
    }
}
