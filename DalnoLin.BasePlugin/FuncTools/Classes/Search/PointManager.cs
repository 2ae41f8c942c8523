/*
 * Keeps a static cache of search-result points from a map search response and draws them on the 3D
 * globe, then highlights, flies to or saves points as the user clicks them. UpdatePointsCache
 * clears the previous results and refills the cache from a response with status 200. It can also
 * place every point on the globe and then move the camera to the single point or to the bounds of
 * all points. ClickPoint, DoubleClickPoint and CollectPoint look up a cached point by id and share
 * lastPoint to track which point is highlighted. CollectPoint copies a point as a labelled marker
 * into the tree's destination layer. For districts it also waits in the background for the
 * boundary polygon and adds a colored copy of it on the UI thread.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using GeoScene.Data;
using GeoScene.Globe;
using MetadataExtractor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
using File = System.IO.File;
using Label = GeoScene.Data.GSOLabel;
using Path = System.IO.Path;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.DataProcessingBuilder;
using System.Security.Policy;

namespace DalnoLin.FuncTools.Classes.Search
{
    public class PointManager
    {
        #region fields
        //点缓存
        private static List<SearchPoint> SearchPoints = new List<SearchPoint>();

        /// <summary>
        /// 目录树
        /// </summary>
        private static ITreeList treeView = GarneVex.Instance.MainForm.TreeView;
        /// <summary>
        /// 地球控件
        /// </summary>
        private static SceneControl globe => GarneVex.Instance.MainForm.GlobeControl;

        public static ISearchObjDataSource DataSource = new StarMapDataSource();
        /// <summary>
        /// The point currently treated as highlighted. ClickPoint and DoubleClickPoint turn its
        /// highlight off before moving to another point, and ClearAllFeatures resets it to null.
        /// </summary>
        private static SearchPoint lastPoint = null;
        /// <summary>
        /// 用来区分行政区的颜色
        /// </summary>
        static Dictionary<int, System.Drawing.Color> dicColir = new Dictionary<int, System.Drawing.Color>();

        /// <summary>
        /// 检索点图层名称
        /// </summary>
        public static string SearchPointLayerName { get; private set; } = Path.Combine(ConfigPath.ConifgTxUserDataPath, "search.kml");

        /// <summary>
        /// 检索点图层
        /// </summary>
        public static GSOLayer SearchPointLayer { get; set; }

        #endregion fields

        #region method
        /// <summary>
        /// Fills the ten district colors once, before any member of the class is used.
        /// </summary>
        static PointManager() {
            dicColir.Add(1, System.Drawing.Color.FromArgb(255, 125, 0));
            dicColir.Add(2, System.Drawing.Color.FromArgb(192, 177, 255));
            dicColir.Add(3, System.Drawing.Color.FromArgb(159, 219, 29));
            dicColir.Add(4, System.Drawing.Color.FromArgb(20, 201, 201));
            dicColir.Add(5, System.Drawing.Color.FromArgb(52, 145, 250));
            dicColir.Add(6, System.Drawing.Color.FromArgb(232, 81, 179));
            dicColir.Add(7, System.Drawing.Color.FromArgb(142, 172, 255));
            dicColir.Add(8, System.Drawing.Color.FromArgb(251, 70, 60));
            dicColir.Add(9, System.Drawing.Color.FromArgb(27, 210, 166));
            dicColir.Add(10, System.Drawing.Color.FromArgb(247, 186, 30));
        }

        /// <summary>
        /// 更新数据缓存中检索点数据
        /// </summary>
        /// <param name="data"></param>
        public static void UpdatePointsCache(MapResponse data, bool isAdd = true)
        {
            // Old results are removed even when the new response fails, so a non-200 status leaves
            // the globe empty instead of showing stale points.
            ClearAllFeatures();
            if (data.status == 200)
            {
                if (data?.data?.rows != null)
                {
                    // Appends to the list that was just cleared. With isAdd false the points are
                    // cached but not drawn, and ClickPoint later draws each one through its
                    // PointFeature == null path.
                    SearchPoints.AddRange(data.data.rows);
                    if (isAdd)
                        AddAllFeatures();
                }

            }
            globe.Refresh();
        }

        /// <summary>
        /// 选中底图检索点
        /// </summary>
        /// <param name="id"></param>
        public static void ClickPoint(string id) {
            // Takes the first cached point with this id, so duplicate ids resolve to the earliest
            // row of the response.
            var point = SearchPoints.Where(o => o.id == id)?.FirstOrDefault();
            if (point != null) {
                // Clicking the point already stored in lastPoint only re-highlights it and calls
                // Translation with no argument; Click is skipped.
                if(lastPoint == point) {
                    point.IsHightLight = true;
                    globe.Refresh();
                    globe.ForceRefresh();
                    point.Translation();
                    return;
                }
                {
                    // The previous highlight is switched off in both branches below.
                    if (lastPoint != null)
                        lastPoint.IsHightLight = false;
                    // A point not yet drawn is added with index 1 and flown to. This branch
                    // neither highlights it nor stores it in lastPoint, so the next click on it
                    // takes the else branch.
                    if (point.PointFeature == null) {
                        point.Index = 1;
                        point.AddFeatureToGlobe();
                        FlyToPoint(point);
                    }
                    else {
                        point.IsHightLight = true;
                        globe.Refresh();
                        globe.ForceRefresh();
                        point.Click();

                        lastPoint = point;
                    }
                }
            }
        }

        public static void DoubleClickPoint(string id) {
            var point = SearchPoints.Where(o => o.id == id)?.FirstOrDefault();
            if (point != null) {
                point.DoubleClick();
                // Unlike a first click on an undrawn point, a double click always makes this point
                // the single highlighted one and records it in lastPoint.
                if (lastPoint != point) {
                    if (lastPoint != null)
                        lastPoint.IsHightLight = false;
                    lastPoint = point;
                }
                point.IsHightLight = true;
                globe.Refresh();
            }
        }

        /// <summary>
        /// 收藏
        /// </summary>
        /// <param name="id"></param>
        public static void CollectPoint(string id) {
            var point = SearchPoints.Where(o => o.id == id)?.FirstOrDefault();
            if (point != null) {
                // Builds a new feature for the destination layer; the point's own globe feature is
                // left untouched.
                var feature = new GSOFeature();

                var label = new Label();
                label.Style = DefaultLabelStyle;

                label.Text = point.name;
                feature.Name = point.name;

                var marker = new GSOGeoMarker();
                marker.Text = "";
                // Height is sampled from the terrain at the point's X/Y, so the saved marker sits
                // on the ground as it is at collection time.
                double height = globe.Globe.GetZ(point.Position.X, point.Position.Y);
                marker.Position = new GSOPoint3d(point.Position.X, point.Position.Y, height);

                var markerStyle = new GSOMarkerStyle3D();
                markerStyle.TextVisible = false;
                markerStyle.Align = EnumAlign.BottomCenter;

                markerStyle.IconPath = Path.Combine(ConfigPath.CurrentResourceImageDirPath, "placemark_circle.png");

                marker.Style = markerStyle;
                marker.AltitudeMode = EnumAltitudeMode.MapDistance;
                feature.Geometry = marker;
                feature.Label = label;
                FeatureMethEx.SetUserDefineTemplateInfo(feature, "标签");

                // Requires the tree to have a destination layer node. The layer is saved to disk
                // right after the marker is added.
                treeView.DestLayerNode.LayerHandle.AddFeature(feature);
                treeView.DestLayerNode.SaveLayer();

                if (point.IsDistrict ) {
                    Task.Run(async () =>
                    {
                        int count = 0;
                        // Polls up to 20 times at 200 ms, giving up after about 4 seconds. If the
                        // polygon never arrives, only the marker is kept.
                        while (point.PolygonFeature == null && count < 20) {
                            count++;
                            await Task.Delay(200);
                        }
                        if(point.PolygonFeature != null) {
                            // Renames and restyles the object returned by Clone rather than the
                            // point's own PolygonFeature.
                            var f = point.PolygonFeature.Clone();
                            f.Name = point.name;

                            // One style instance is given to every sub-geometry, so all parts of a
                            // multi-polygon get the same random color.
                            var style = GetRandomPolygonStyle3D();
                            if (f.Geometry is GSOGeoMultiGeometry) {
                                var muiltPolygon = f.Geometry as GSOGeoMultiGeometry;
                                var length = muiltPolygon.GetCount();
                                for (var i = 0; i < length; i++) {
                                    var p = muiltPolygon.GetSubGeometry(i);
                                    p.Style = style;
                                }
                            }
                            else if (f.Geometry is GSOGeoPolygon3D) {
                                var p = f.Geometry as GSOGeoPolygon3D;
                                p.Style = style;
                            }
                            // The loop runs on a thread-pool thread, so the layer changes and
                            // refresh are marshalled to the main form.
                            Invoke(new Action(() => {
                                treeView.DestLayerNode.LayerHandle.AddFeature(f);
                                treeView.DestLayerNode.SaveLayer();
                                globe.Refresh();
                            }));

                        }

                    }); 
                }
                // Runs at once, before the background district copy is added; that copy does its
                // own refresh.
                globe.Refresh();
            }
        }

        /// <summary>
        /// 执行主线程委托
        /// </summary>
        /// <param name="action"></param>
        private static void Invoke(Action action) {
            // Hands the action to the main form's InvokeTask.
            GarneVex.Instance.MainForm.InvokeTask(action);
        }

        /// <summary>
        /// 默认点样式
        /// </summary>
        public static GSOLabelStyle DefaultLabelStyle {
            get {
                // Each get builds a new style object, so a caller that changes it does not affect
                // other labels.
                GSOLabelStyle result = new GSOLabelStyle();

                //输入文本样式
                GSOTextStyle textStyle = new GSOTextStyle();
                textStyle.Alignment = EnumAlign.BottomCenter;
                textStyle.FontSize = 15;
                textStyle.FontName = "黑体";
                textStyle.ForeColor = System.Drawing.Color.White;
                textStyle.Outline = false;
                textStyle.OutlineColor = System.Drawing.Color.Black;
                textStyle.OutlineWeight = 2;

                result.TextStyle = textStyle;

                result.BackFillEffect = EnumLabelBackEffect.Unit;

                result.BackBeginColor = System.Drawing.Color.FromArgb(255, 5, 46, 111);
                result.BackMidColor = result.BackBeginColor;
                result.BackEndColor = result.BackBeginColor;
                result.Opaque = 0.9;
                result.OutlineColor = System.Drawing.Color.FromArgb(255, 5, 46, 111);
                result.OutlineWidth = 1;

                // Places the traction line's end 50 units along Y from the label anchor.
                result.TractionLineEndPos = new GSOPoint2d(0, 50);
                result.HasTracktionLine = true;
                // Alpha comes from Opaque: 255 * 0.9 = 229.5, truncated by the cast to 229.
                result.TractionLineColor = System.Drawing.Color.FromArgb((int)(255 * result.Opaque), 0x4b, 0xac, 0xc6);
                result.TracktionLineType = EnumTracktionLineType.Line;
                result.TracktionLineWidth = 1;
                return result;
            }
        }

        /// <summary>
        /// 删除数据缓冲
        /// </summary>
        private static void ClearAllFeatures() {
            // Clears lastPoint before the cache so no highlight refers to a removed point. No
            // refresh is done here; callers refresh.
            lastPoint = null;
            SearchPointLayer?.RemoveAllFeature();
            SearchPoints.Clear();
        }

        private static void AddAllFeatures() {
            List<GSOPoint3d> points = new List<GSOPoint3d>();
            // Numbers the points 1..n in response order. Index is set on every point, including
            // those with an empty position.
            int index = 1;
            SearchPoints.ForEach(p => {
                p.Index = index;
                p.AddFeatureToGlobe();
                // Points with an empty position are drawn but left out of the camera bounds.
                if (p.Position != GSOPoint3d.Empty)
                    points.Add(p.Position);
                index++;
            });

            globe.ForceRefresh();

            var pCount = SearchPoints.Count;
            if(pCount > 0) {
                // A single point goes through FlyToPoint, which handles districts. Two or more use
                // the bounds of the collected positions.
                switch (pCount) {
                    case 1:
                        FlyToPoint(SearchPoints.FirstOrDefault());
                        break;
                    default:
                        FlyToBounds(points);
                        break;
                }
            }
        }

        /// <summary>
        /// 飞行检索点集合
        /// </summary>
        /// <param name="points"></param>
        private static void FlyToBounds(List<GSOPoint3d> points) {
            // The polygon is built only to read its bounding box, so the order of the points does
            // not matter.
            GSOPoint3ds points3d = new GSOPoint3ds(points.ToArray());

            GSOGeoPolygon3D polygon = new GSOGeoPolygon3D(points3d);
            var bound = polygon.Bounds;
            globe.Globe.FlyToBounds(bound);
        }

        /// <summary>
        /// 飞越检索点
        /// </summary>
        /// <param name="searchPoint"></param>
        private static void FlyToPoint(SearchPoint searchPoint) {
            // A district with a loaded polygon flies to that polygon's box. Otherwise it uses
            // Translation with a larger fixed value than the 4000 used for ordinary points.
            if (searchPoint.IsDistrict) {
                if (searchPoint.PolygonFeature != null)
                    globe.Globe.FlyToBox(searchPoint.PolygonFeature.Geometry.GeoBBox);
                else
                    searchPoint.Translation(386921);
            }
            else {
                searchPoint.Translation(4000);
            }
        }

        /// <summary>
        /// 清除检索结果
        /// </summary>
        public static void ClearSearch() {
            // Same clearing as a new search, followed by a redraw of the globe.
            ClearAllFeatures();
            globe.Refresh();
        }

        /// <summary>
        /// 默认多边形样式
        /// </summary>
        /// <returns></returns>
        public static GSOSimplePolygonStyle3D GetDefultPolygonStyle3D()
        {
            var style= new GSOSimplePolygonStyle3D();
            // Fill alpha is (int)(255 * 0.24) = 61 (from 61.2). The outline uses the same RGB at
            // full opacity.
            style.FillColor = System.Drawing.Color.FromArgb((int)(255 * 0.24), 100, 233,168);
            var outlineStyle = new GSOSimpleLineStyle3D();
            outlineStyle.LineColor = System.Drawing.Color.FromArgb(100,233,168);
            style.OutlineStyle = outlineStyle;
            return style;
        }

        /// <summary>
        /// 随机多边形样式
        /// </summary>
        /// <returns></returns>
        public static GSOSimplePolygonStyle3D GetRandomPolygonStyle3D() {
            // Random.Next(1, 11) returns 1 to 10 inclusive, matching the keys of dicColir.
            Random random = new Random();
            var index = random.Next(1, 11);
            var c = dicColir[index];
            var style = new GSOSimplePolygonStyle3D();
            // Uses the same fill alpha of 61 as the default style, applied to the chosen color
            // with an opaque outline.
            style.FillColor = System.Drawing.Color.FromArgb((int)(255 * 0.24), c);
            var outlineStyle = new GSOSimpleLineStyle3D();
            outlineStyle.LineColor = c;
            style.OutlineStyle = outlineStyle;
            return style;
        }
        #endregion method
    }
}
