/*
 * Keeps the current search results as a static list of SearchPoint objects and drives their
 * display on the globe from page callbacks. UpdatePointsCache replaces the list from a
 * MapResponse, draws every point with a 1-based index and moves the camera. ClickPoint and
 * DoubleClickPoint look points up by id and move the single highlight recorded in lastPoint.
 * CollectPoint copies a result into the tree's destination layer as a saved label, plus a district
 * outline when one becomes available. ClearAllFeatures empties the list, the highlight and the
 * features in SearchPointLayer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.Classes
{
    public class PointManager
    {
        private static List<SearchPoint> SearchPoints = new List<SearchPoint>();
        /// <summary>
        /// Resolved on every access, unlike treeView, which is captured once when the class is
        /// first used.
        /// </summary>
        private static TxSceneControl globe => GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl;
        private static ITxTree treeView = GarneVex.Core.VelviVio.Instance.MainForm.TreeView;

        public static FeatureLayer SearchPointLayer { get; set; }
        public static ISearchObjDataSource DataSource = new StarMapDataSource();

        public PointManager() { }

        /// <summary>
        /// The currently highlighted point; it is reset by ClearAllFeatures and compared by
        /// reference in the click handlers.
        /// </summary>
        static SearchPoint lastPoint = null;

        /// <summary>
        /// 更新点数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isAdd">定位</param>
        public static void UpdatePointsCache(MapResponse data, bool isAdd = true)
        {
            // The old results are always cleared first, so a response with a status other than 200
            // or without rows leaves the cache empty.
            ClearAllFeatures();
            if (data.status == 200)
            {
                if (data?.data?.rows != null)
                {
                    SearchPoints.AddRange(data.data.rows);
                    // With isAdd false the rows are only cached, neither drawn nor flown to.
                    if (isAdd)
                        AddAllFeatures();
                }
            }
        }

        /// <summary>
        /// Keys 1 to 10 match random.Next(1, 11) in CollectPoint, whose upper bound is exclusive,
        /// so every drawn value has a colour.
        /// </summary>
        static Dictionary<int, Color> dicColir = new Dictionary<int, Color>()
            {
                { 1,Color.FromArgb(255,125,0) },
                { 2,Color.FromArgb(192,177,255) },
                { 3,Color.FromArgb(159,219,29) },
                { 4,Color.FromArgb(20,201,201) },
                { 5,Color.FromArgb(52,145,250) },
                { 6,Color.FromArgb(232,81,179) },
                { 7,Color.FromArgb(142,172,255) },
                { 8,Color.FromArgb(251,70,60) },
                { 9,Color.FromArgb(27,210,166) },
                { 10,Color.FromArgb(247,186,30) },
            };

        /// <summary>
        /// 点击目标点
        /// </summary>
        /// <param name="id"></param>
        public static void ClickPoint(string id)
        {
            var result = SearchPoints.Where(o => o.id == id).FirstOrDefault();
            if (result != null)
            {
                // A second click on the highlighted point highlights it again and flies to it
                // again.
                if (lastPoint == result)
                {
                    result.IsHightLight = true;
                    result.FlyTo();
                }
                else
                {
                    if (lastPoint != null)
                        lastPoint.IsHightLight = false;
                    // A point not yet on the globe is drawn alone with index 1 and flown to, but
                    // lastPoint is not set. A further click on it therefore takes the drawn-point
                    // branch below.
                    if (result.PointFeature == null)
                    {
                        result.Index = 1;
                        result.AddFeatureToGlobe();
                        FlyToPoint(result);
                    }
                    else
                    {
                        result.IsHightLight = true;
                        result.Click();
                        lastPoint = result;
                    }
                }
            }
        }

        /// <summary>
        /// 双击目标点
        /// </summary>
        /// <param name="id"></param>
        public static void DoubleClickPoint(string id)
        {
            var result = SearchPoints.Where(o => o.id == id).FirstOrDefault();
            if (result != null)
            {
                result.DoubleClick();
                // Unlike ClickPoint, a double click always records the point as lastPoint and
                // highlights it, after DoubleClick has run.
                if (lastPoint != result)
                {
                    if (lastPoint != null)
                        lastPoint.IsHightLight = false;
                    lastPoint = result;
                }
                result.IsHightLight = true;
            }
        }

        /// <summary>
        /// 收藏目标点
        /// </summary>
        /// <param name="id"></param>
        public static void CollectPoint(string id)
        {
            var result = SearchPoints.Where(o => o.id == id).FirstOrDefault();
            if (result != null)
            {
                var collectPoint = new DalnoLin.Data.Feature();
                // A point not drawn yet is drawn first, since its PointFeature geometry is used.
                if (result.PointFeature == null)
                {
                    result.Index = 1;
                    result.AddFeatureToGlobe();
                }
                collectPoint.Geometry = result.PointFeature.Geometry.Clone();

                //创建默认图标样式
                var style = new TxLabelStyle(GarneVex.BasePlugin.Properties.Resources.placemark_circle);
                //设置图片路径
                style.BillboardSymbol.Image = ImgHelper.FromFileStream(ConfigPath.CurrentResourceDefaultLabelIconPath);
                style.HeightReference = DalnoLin.Data.HeightReference.RelativeToGround;  // 标签的高度参考设置为相对于地表
                collectPoint.Style = style;
                var userDefInfo = FeatureMethEx.GetUserDefineInfo(collectPoint);
                userDefInfo.FeatureKind = "标签";
                userDefInfo.Save();
                collectPoint.Name = result.name;
                treeView.DestLayerNode.AddFeature(collectPoint, false, true);
                treeView.DestLayerNode.Expend();

                if (result.IsDistrict)
                {
                    // PolygonFeature may still be null at this point, so a background task polls
                    // it every 200 ms up to 20 times (about 4 seconds). If it is still null after
                    // that, the task adds nothing.
                    Task.Run(async () =>
                    {
                        //查询区县的经纬度范围
                        int count = 0;
                        while (result.PolygonFeature == null && count < 20)
                        {
                            count++;
                            await Task.Delay(200);
                        }
                        if (result.PolygonFeature != null)
                        {
                            var f = result.PolygonFeature.Clone();
                            f.Name = result.name;
                            //设置区域面的颜色
                            Random random = new Random();
                            int randomInt = random.Next(1, 11);
                            Color color = dicColir[randomInt];
                            PolygonStyle postyle = (f.Style as PolygonStyle);
                            // The fill uses the picked colour at alpha 61 of 255, roughly 24%
                            // opacity, while the 1-unit outline uses it fully opaque.
                            postyle.PolygonSymbol.Material = new ColorMaterial()
                            {
                                Color = Color.FromArgb(61, color)
                            };

                            ColorMaterial outlineColorMaterial = new ColorMaterial();
                            outlineColorMaterial.Color = color;
                            LineSymbol symbol = new LineSymbol();
                            symbol.Width = 1;
                            symbol.Material = outlineColorMaterial;
                            postyle.PolygonSymbol.OutLineSymbol = symbol;

                            // Tree changes are posted to the main form with BeginInvokeTask
                            // because this code runs on a thread-pool thread; the layer is saved
                            // after the polygon is added.
                            GarneVex.Core.VelviVio.Instance.MainForm.BeginInvokeTask(() =>
                            {
                                treeView.DestLayerNode.AddFeature(f, false, true);
                                treeView.DestLayerNode.SaveLayer();
                            });
                        }
                    });
                }
            }
        }

        private static void Invoke(Action action)
        {
            GarneVex.Core.VelviVio.Instance.MainForm.InvokeTask(action);
        }

        private static void AddAllFeatures()
        {
            List<GeoPoint> points = new List<GeoPoint>();
            int index = 1;
            // Indices follow list order starting at 1, so the first row gets 1 and the tenth gets
            // 10.
            SearchPoints.ForEach(p =>
            {
                p.Index = index;
                p.AddFeatureToGlobe();
                // Positions equal to GeoPoint(0,0,0) under that type's != operator are still drawn
                // but are kept out of the camera bounds.
                if (p.Position != new GeoPoint(0, 0, 0))
                points.Add(p.Position);
                index++;
            });

            int no = SearchPoints.Count;
            if (no > 0)
            {
                // One result gets a point fly-to, while two or more fly to the region enclosing
                // the collected positions.
                switch (no)
                {
                    case 1:
                        FlyToPoint(SearchPoints.FirstOrDefault());
                        break;
                    default:
                        FlyToBounds(points);
                        break;
                }
            }
        }
        private static void FlyToBounds(List<GeoPoint> points)
        {
            // The region is built from the positions gathered in AddAllFeatures, which can hold
            // fewer entries than SearchPoints.
            BoundingRegion boundingRegion = BoundingRegion.FromPoints(points.ToArray());
            globe.GlobeManipulator.FlyTo(boundingRegion);
        }
        private static void FlyToPoint(SearchPoint searchPoint)
        {
            searchPoint.FlyTo();
        }

        /// <summary>
        /// 移除所有要素
        /// </summary>
        static void ClearAllFeatures()
        {
            // The list and highlight are reset before the layer checks, so they are cleared even
            // when SearchPointLayer or its Root is null.
            lastPoint = null;
            SearchPoints.Clear();
            FeatureLayer featureLayer = SearchPointLayer;
            if (featureLayer == null)
                return;
            FeatureGroup root = featureLayer.Root;
            if (root == null)
                return;
            FeatureMethEx.RemoveAllFeature(root);
        }

        /// <summary>
        /// Public entry point for clearing search results; it does the same work UpdatePointsCache
        /// does before loading.
        /// </summary>
        public static void ClearSearch()
        {
            ClearAllFeatures();
        }
    }
}
