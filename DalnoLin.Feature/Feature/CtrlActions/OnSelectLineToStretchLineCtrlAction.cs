/*
 * Lets the user pick an existing polyline on the globe and turns a copy of it into an extruded
 * facade feature. Run registers a select-object mouse action whose callback is
 * getContourByPolyline, and it hooks MouseClick, whose handler stores the clicked scene point in
 * point3d. When the first part of the picked line lies entirely at Z 0, that stored height is
 * applied to each of its vertices before styling. The original feature is hidden and unchecked in
 * the tree unless it sits in a KMZ render-image layer. The copy is added to the tree and passed to
 * Unity.drawEnd.
 */
using DalnoLin.Core;

using System.Windows.Forms;
using DalnoLin.Feature.Forms;
using System.Drawing;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Feature.Class;
using System;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using Newtonsoft.Json.Linq;
using System.Xml.Linq;
using DalnoLin.Core.Scene.Description.DescContent;
using DevExpress.XtraEditors;
using Image = System.Drawing.Image;
using Newtonsoft.Json;
using DevExpress.XtraEditors.Controls;
using GarneVex.CommonTools;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 选择已有的线生成立面
    /// </summary>
    [ActionAttr("选择线生成立面", "设置鼠标状态为拾取状态")]
    public class OnSelectLineToStretchLineCtrlAction : _CtrlAction
    {
        private string kind = "立面";
        private GSOPoint3d point3d = GSOPoint3d.Zero;
        public override void Run(params object[] data)
        {
            // 选择要素
            MouseActionType.ActionType.AddAction(EnumMouseAction.SelectObject,
                 getContourByPolyline, null, "");
            // Unsubscribing first keeps repeated Run calls from attaching the click handler twice.
            Globe.MouseClick -= Globe_MouseClick;
            Globe.MouseClick += Globe_MouseClick;
        }


        private void Globe_MouseClick(object sender, MouseEventArgs e)
        {
            point3d = new GSOPoint3d();
            GSOLayer layer;
            Globe.Globe.HitTest(e.X, e.Y, out layer, out point3d, true, true);
            if (point3d.IsZero() || point3d.IsEmpty())
            {
                // Falls back to the screen-to-scene position when the hit test yields a zero or
                // empty point.
                point3d = Globe.Globe.ScreenToScene(e.X, e.Y);
            }
            // A height above 10000 or below 0 is replaced by the globe's Z at that X and Y, and by
            // 0 if that is still out of range. For example, Z 12000 with GetZ returning 35 gives
            // 35.
            if (point3d.Z > 10000 || point3d.Z<0) point3d.Z = Globe.Globe.GetZ(point3d.X, point3d.Y);
            if (point3d.Z > 10000 || point3d.Z < 0) point3d.Z = 0;
        }

        /// <summary>
        /// 由选中的线生成立面
        /// </summary>
        /// <param name="args"></param>
        private void getContourByPolyline(MouseActionEventArgs args)
        {
            GSOGeoPolyline3D line = args.Feature.Geometry as GSOGeoPolyline3D;
            if (line == null)
            {
                // A pick that is not a polyline only warns and clears the selection; the select
                // action stays registered, so the user can pick again or press ESC.
                Main.Output("请选择线要素生成立面，ESC取消选择", InfoType.Warning);
                Globe.Globe.ClearSelection();
                Globe.Focus();
                return;
            }
            MouseActionType.ActionType.ClearKeyAndAction();
            args.Feature.HighLight = true;

            // Both the feature and its geometry are cloned, so the original line is left
            // untouched.
            GSOFeature featuretemp = args.Feature.Clone();
            line = line.Clone() as GSOGeoPolyline3D;


            if (args.Feature.Layer.Type != EnumLayerType.GSO_LT_KMZ_RENDIMAGE_FEATURE_VECTOR_LAYER)
            {
                args.Feature.Visible = false;

                ITreeNode node = Main.TreeView.GetTreeNodeByData(args.Feature);
                node.SetChecked(CheckState.Unchecked);
                node.ParentTreeNode.RefreshNodeCheckStat();
            }
            //去贴地
            bool bAgl0 = true;
            // Only the first part, line[0], is checked, and any non-zero Z keeps the original
            // heights.
            for (int i = 0; i < line[0].Count; i++)
            {
                if (line[0][i].Z != 0)
                {
                    bAgl0 = false;
                    break;
                }
            }
            // Applies the clicked height to each vertex: with all Z at 0 and a click at Z 35.2,
            // every vertex gets Z 35.2. Each point is written back, and the part is then
            // reassigned to the line.
            if (bAgl0 && !point3d.IsZero())
            {
                var geoPoint = line[0];
                for (int i = 0; i < geoPoint.Count; i++)
                {
                    var p3d = geoPoint[i];
                    p3d.Z = point3d.Z;
                    geoPoint[i] = p3d;
                }
                line[0] = geoPoint;
            }

            featuretemp.Geometry = line;
            if (featuretemp.Geometry.Style == null)
            {
                featuretemp.Geometry.Style = GlobalParameters.DefaultPolylineStyle;
            }
            var lineSymbol = featuretemp.Geometry.Style as GSOSimpleLineStyle3D;

            //样式拉伸
            if (featuretemp.Geometry.ExtrudeStyle == null)
            {
                featuretemp.Geometry.ExtrudeStyle = GlobalParameters.DefaultStretchLineExtrudeStyle;
            }
            GSOSimplePolygonStyle3D PolygonStyle = featuretemp.Geometry.ExtrudeStyle.BodyStyle as GSOSimplePolygonStyle3D;
            // The body fill uses the line colour at alpha 204 (about 80% opaque), and the outline
            // uses the same colour fully opaque.
            PolygonStyle.FillColor = Color.FromArgb(204, lineSymbol.LineColor);
            ((PolygonStyle.OutlineStyle as GSOSimpleLineStyle3D)).LineColor = Color.FromArgb(255, lineSymbol.LineColor);
            (featuretemp.Geometry as GSOGeoPolyline3D).AltitudeMode = EnumAltitudeMode.ABSOLUTE;

            // The description is cleared and a Template entry carrying the kind field's value is
            // added, which marks the copy as a facade feature.
            featuretemp.Description = "";
            var userDefine = new FeatureUserDefine(featuretemp);
            userDefine.SetValue("Template", new TemplateInfo()
            {
                FeatureKind = kind,
            });

            Unity.createNodeByFeature(featuretemp, false);
            Unity.feature_drawAdd = featuretemp;
            //让线生成立面激活修改线 20201112
            Unity.drawEnd(featuretemp, true);
            // Reset so that a later selection does not reuse the height from this click.
            point3d = GSOPoint3d.Zero;
        }
    }
}
