/*
 * Provides feature commands for the scene tree and toolbar: drawing a feature from a template,
 * opening a feature's spatial-info page, writing extracted elevations back into a feature's
 * geometry, and making a point feature move along a drawn line. Drawing parses the command
 * argument into a kind and a FeatureKind, then takes the first matching recent template, falls
 * back to the first matching system template, and otherwise calls DefaultDraw. The elevation
 * command passes the feature's points to a dialog together with a callback that rewrites the
 * geometry and saves the layer. The motion command keeps the feature and node in fields between
 * Run and the polyline-drawing callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Class.TemplateStyle;
using GarneVex.Features.Forms;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// 添加要素命令
    /// </summary>
    public class OnDrawFeatureCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Run splits the argument on ';' into a kind and a subtype: "点;dyn" gives kind "点" with
        /// PointDynamics, "面;static" gives kind "面" with None because polygons and lines only
        /// recognize "dyn", and null args become "", which splits to one empty element and ends in
        /// DefaultDraw.
        /// </summary>
        [ActionAttr("根据模板绘制要素", "点击绘制按钮时，如果不是通过下拉选项，则默认采用最近使用的第一个。如果最近使用为空，则采用系统模板的第一个")]
        public override void Run(params object[] data)
        {
            string strKind = "";
            Class.TemplateStyle.FeatureKind pntFt = Class.TemplateStyle.FeatureKind.None;
            string pAgs = this.ControlCall.args ?? "";
            string[] strArgs = pAgs.Split(';');
            if (strArgs.Length > 1)
            {
                strKind = strArgs[0];
                if (strKind == "点")
                {
                    if (strArgs[1].Equals("static"))
                    {
                        pntFt = Class.TemplateStyle.FeatureKind.PointStaticState;
                    }
                    else if (strArgs[1].Equals("dyn"))
                    {
                        pntFt = Class.TemplateStyle.FeatureKind.PointDynamics;
                    }
                    else if (strArgs[1].Equals("eff"))
                    {
                        pntFt = Class.TemplateStyle.FeatureKind.PointParticleEffects;
                    }
                }
                else if (strKind.Equals("面"))
                {
                    if (strArgs[1].Equals("dyn"))
                    {
                        pntFt = Class.TemplateStyle.FeatureKind.PolygonDynamics;
                    }
                }
                else if (strKind.Equals("线"))
                {
                    if (strArgs[1].Equals("dyn"))
                    {
                        pntFt = Class.TemplateStyle.FeatureKind.PolylineDynamics;
                    }
                }
            }else
            {
                // Without a ';' the whole argument is the kind and the FeatureKind stays None, so
                // only templates whose FtKind is None can match.
                strKind = pAgs;
            }


            Draw(strKind, pntFt);
        }

        /// <summary>
        /// The kind picks the template list and pntKind must equal each template's FtKind exactly;
        /// an empty kind, or no exact match in either list, falls through to DefaultDraw.
        /// </summary>
        public void Draw(string kind, Class.TemplateStyle.FeatureKind pntKind)
        {
            if (!string.IsNullOrEmpty(kind))
            {
                //0.取出最近使用的样式;如果最近没有使用，则取出系统预先定义的第一个
                var lst = FeatureTemplateManager.GetRecentlyFeatureTemplate(kind);

                var l = lst.Where(o => o.FtKind == pntKind)?.ToList();
                //最近使用的没有，则拿系统最近使用的第一个
                if (l == null || l.Count == 0)
                {
                    // The system list is consulted only when the filtered recent list is empty,
                    // even if the unfiltered recent list had templates of other kinds.
                    lst = FeatureTemplateManager.GetSyetemFeatureTemplate(kind);
                    l = lst.Where(o => o.FtKind == pntKind)?.ToList();
                }
                //按照格式，创建要素
                if (l != null && l.Count > 0)
                {
                    // List order decides priority: the first matching template is the one drawn.
                    var ft = l.FirstOrDefault();
                    ft?.DrawFeature();
                }
                else
                {
                    DefaultDraw();
                }
            }
            else
            {
                DefaultDraw();
            }

        }


        /// <summary>
        /// Empty here, so a missing template draws nothing; subclasses can override to supply a
        /// fallback.
        /// </summary>
        public virtual void DefaultDraw()
        {

        }

    }

    [ActionAttr("打开要素属性的空间信息tab页", "打开要素属性的空间信息tab页")]
    class OnExportCoordinateInfoCtrlAction : _CtrlAction
    {
        /// <summary>
        /// The target is data[0] when it is a TxFeature, otherwise the tree's focused node;
        /// anything else ends the command silently.
        /// </summary>
        public override void Run(params object[] data)
        {
            TxFeature node = null;
            if (data.Length != 0)
            {
                node = data[0] as TxFeature;
            }

            if (node == null)
                node = this.TreeView.FocuseNode as TxFeature ;
            if (node == null) return;
            // Highlight is cleared before the edit form opens.
            if (node.Fture.Highlight)
            {
                node.Fture.Highlight = false;
            }
            FrmFeatureEdit frmFE = new FrmFeatureEdit(node as TxFeature, node.Fture.Layer as FeatureLayer);
            // Page index 2 is the tab named in the attribute, the spatial-info page of the feature
            // edit form.
            frmFE.SetSelectedPage(2);
            frmFE.FrmShow(Globe, GarneVex.Controls.FormBase.EnumLocation.None);

        }


        /// <summary>
        /// Shown only for feature nodes with geometry: polylines and polygons always, points only
        /// when their PointStyle has no ModelSymbol, and every other geometry type, such as
        /// Rectangle, is hidden.
        /// </summary>
        public override bool Visible()
        {
            var node = ControlCall.data as ITxNode;
            if (node != null)
            {
                var fet = (node as TxFeature)?.Fture;

                if (fet != null && fet.Geometry != null )
                {
                    #region 表面模型特殊处理
                    if (fet.Geometry.Type == GeometryType.Point )              //属性界面的空间坐标处理
                    {
                        var ps = fet.Style as PointStyle;
                        if( ps.ModelSymbol != null ) 
                            return false;
                        return true;
                    }
                    else if (fet.Geometry.Type == GeometryType.Polyline || fet.Geometry.Type == GeometryType.Polygon)
                    {
                        return true;
                    }
                    #endregion
                }
            }
            return false;
        }
    }


    /// <summary>
    /// 根据要素的点，获取高程
    /// </summary>
    [ActionAttr("根据要素的点获取高程", "根据要素的点获取高程")]
    public class OnGiveElevationCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            BuriedMgr.BuriedInfo(5186);
            TxFeature node = null;
            if (data.Length != 0)
            {
                node = data[0] as TxFeature;
            }

            if (node == null)
                node = this.TreeView.FocuseNode as TxFeature;

            if (node != null)
            {
                // 获取当前选中的要素
                Feature feature = node.Fture;
                if (feature?.Geometry == null) return;

                // 提取要素的所有点
                List<GeoPoint> points = feature.Geometry.GetPoints();
                if (points == null || points.Count == 0) return;

                // Captures feature and node so the dialog can hand back the chosen points; the
                // geometry is rewritten first and the layer saved afterwards.
                void ApplySelectedPoints(List<GeoPoint> elevatedPoints)
                {
                    ApplyElevatedPoints(feature.Geometry, elevatedPoints);
                    node.SaveLayer();
                }

                var frm = new FrmExtractElevation(ApplySelectedPoints, points);
                // The dialog is shown only when the elevation layer source initialises; otherwise
                // the command ends with nothing changed.
                if (ExtractElevationLayers.InitLayerDataSource())
                {
                    frm.ShowDialog(Main as System.Windows.Forms.Form);
                }
            }
        }

        /// <summary>
        /// Replaces coordinates according to geometry type: a point takes element 0, a polyline
        /// takes the whole list, and a polygon gets a new hierarchy built only from these
        /// positions. A Rectangle must be a MultiGeometry, and its points are handed out in order
        /// to each sub-geometry by that sub's own point count, with each slice dispatched
        /// recursively.
        /// </summary>
        private void ApplyElevatedPoints(Geometry geometry, List<GeoPoint> elevatedPoints)
        {
            if (geometry == null || elevatedPoints == null || elevatedPoints.Count == 0) return;

            switch (geometry.Type)
            {
                case GeometryType.Point:
                    (geometry as PointGeometry).Position = elevatedPoints[0];
                    break;
                case GeometryType.Polyline:
                    (geometry as PolylineGeometry).Positions = elevatedPoints.ToArray();
                    break;
                case GeometryType.Polygon:
                    (geometry as PolygonGeometry).Hierarchy = new PolygonHierarchy { Positions = elevatedPoints.ToArray() };
                    break;
                case GeometryType.Rectangle:
                    {
                        if (!(geometry is MultiGeometry container))
                            return;

                        // Example: subs holding 4 and 5 points with 9 elevated points get ranges
                        // 0–3 and 4–8; with only 7 points the second range would overrun, so the
                        // loop stops and the second sub stays unchanged.
                        int offset = 0;
                        for (int i = 0; i < container.Count; i++)
                        {
                            var subGeometry = container[i];
                            if (subGeometry == null) continue;

                            var subPoints = subGeometry.GetPoints();
                            int subCount = subPoints?.Count ?? 0;
                            // Null or pointless sub-geometries are skipped without consuming any
                            // elevated points.
                            if (subCount == 0) continue;
                            if (offset + subCount > elevatedPoints.Count)
                                break;

                            ApplyElevatedPoints(subGeometry, elevatedPoints.GetRange(offset, subCount));
                            offset += subCount;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Any feature node shows the command; Enable narrows it to geometry types that
        /// ApplyElevatedPoints can write.
        /// </summary>
        public override bool Visible()
        {
            // 获取当前选中的树节点（需与 Enable 保持一致）
            var node = ControlCall?.data as ITxNode;
            if (node == null)
                return false;


            return node is TxFeature;
        }

        public override bool Enable()
        {
            var node = ControlCall?.data as ITxNode;
            var feature = (node as TxFeature)?.Fture;
            if (feature?.Geometry == null) return false;
            var type = feature.Geometry.Type;
            // A Rectangle that is not a MultiGeometry cannot be split per sub-geometry, so the
            // command is disabled for it.
            if (type == GeometryType.Rectangle && !(feature.Geometry is MultiGeometry))
                return false;
            return IsExtractElevationGeometry(type);
        }

        private static bool IsExtractElevationGeometry(GeometryType type)
        {
            return type == GeometryType.Point
                || type == GeometryType.Polyline
                || type == GeometryType.Polygon
                || type == GeometryType.Rectangle;
        }
    }



    /// <summary>
    /// 要素沿线运动的功能
    /// </summary>
    public class OnFeatureAlongLineMotionCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Set by Run and read later by the DrawMotionLine callback, so Run must happen first; a
        /// second Run overwrites them before an earlier drawing finishes.
        /// </summary>
        Feature curFeature = null;
        ITxNode node = null;

        public override void Run(params object[] data)
        {
            if (data == null || data.Length == 0) return;
            node = data[0] as ITxNode;
            if (node == null)
            {
                node = TreeView.FocuseNode;
            }

            if (node.TxNodeType != NodeType.Feature)          //有可能之前没有选中要素，直接双击，就会发生错误
                return;

            curFeature = (node as TxFeature).Fture;
            if (curFeature == null) return;
            // Switches the globe to polyline drawing; DrawMotionLine receives the finished line
            // through the event args.
            Globe.SetAction(EnumMouseAction.DrawPolyline, this.DrawMotionLine, "点击地图绘制，双击结束，Ctrl切换选择轨迹线");
        }

        /// <summary>
        /// The drawn line's positions become the route at speed 10. Only point features receive the
        /// along-route position; other geometry types are left unchanged, but the layer is still
        /// saved.
        /// </summary>
        private void DrawMotionLine(MouseActionEventArgs args)
        {
            Globe.SetDefaultCur();

            // 获取线的坐标并开始创建运动轨迹
            GeoPoint[] lstPnt = (args.Feature.Geometry as PolylineGeometry).Positions;

            // 创建沿轨迹运动的位置属性
            var motionPos = new AlongRoutePositionProperty();
            motionPos.Route = lstPnt;
            motionPos.Speed = 10;
            switch (curFeature.Geometry.Type)
            {
                case GeometryType.Point:
                    (curFeature.Geometry as PointGeometry).Position = motionPos;
                    break;
            }
            node.SaveLayer();
        }
    }
}
