/*
 * Holds the display styles and helper routines used when extracting elevation: ground-clamped
 * polygon styles for an outline and three tiers, label-and-icon point styles for elevation,
 * contour and profile marks, and a static list of candidate terrain layers. InitLayerDataSource
 * rebuilds that list from the main form's layer tree and tells the user when it comes back empty,
 * so callers should check its return value before reading layerDataSource.
 * CheckLayerIsIntersectWithPolygon tests a layer's bounding rectangle against a target polygon in
 * 2D, and GetPolygonStyleList hands out the polygon styles as one ordered list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Utility;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core;
using System.Drawing;
using GarneVex.EngineeringAnalysis.Classes.EarthWork;
using DevExpress.XtraEditors;
using static GarneVex.Core.Classes.SceneTool;

namespace GarneVex.EngineeringAnalysis.Classes.ExtractElevation
{
    public static partial class ExtractTools
    {
        /// <summary>
        /// The first colour carries partial alpha (100 of 255) and the second is opaque;
        /// ClampToGround drapes the polygon over the terrain surface.
        /// </summary>
        public static TxPolygonStyle firstPolygonStyle = new TxPolygonStyle(Color.FromArgb(100, 255, 225, 26), Color.FromArgb(255, 115, 54))
        {
            HeightReference = HeightReference.ClampToGround
        };
        public static TxPolygonStyle secPolygonStyle = new TxPolygonStyle(Color.FromArgb(101, 115, 104, 255), Color.FromArgb(241, 126, 255))
        {
            HeightReference = HeightReference.ClampToGround
        };
        public static TxPolygonStyle thirdPolygonStyle = new TxPolygonStyle(Color.FromArgb(101, 70, 144, 255), Color.FromArgb(69, 208, 248))
        {
            HeightReference = HeightReference.ClampToGround
        };
        /// <summary>
        /// The first colour is fully transparent, which sets this style apart from the three tier
        /// styles.
        /// </summary>
        public static TxPolygonStyle outlinePolygonStyle = new TxPolygonStyle(Color.Transparent, Color.FromArgb(54, 241, 54))
        {
            HeightReference = HeightReference.ClampToGround
        };


        /// <summary>
        /// Large 18-point white label with a 4-pixel black outline and no background, offset (0,
        /// -30) pixels, drawn with the ElevationPnts resource as its icon and clamped to the
        /// ground.
        /// </summary>
        public static DalnoLin.Data.PointStyle pntStyle = new DalnoLin.Data.PointStyle
        {
            LabelSymbol = new DalnoLin.Data.LabelSymbol
            {
                HorizontalOrigin = DalnoLin.Data.HorizontalOrigin.Left,
                VerticalOrigin = VerticalOrigin.Top,
                FontSize = 18,
                FontName = "黑体",
                FillColor = Color.White,
                ShowOutline = true,
                OutlineWidth = 4,
                OutlineColor = Color.Black,
                ShowBackGround = false,
                BackgroundColor = Color.FromArgb(200, Color.LightGray),
                PixelOffset = new PointF(0, -30),
                ShowHintLine = false,
                Avoidance = false
            },
            BillboardSymbol = new DalnoLin.Data.BillboardSymbol
            {
                Enabled = true,
                VerticalOrigin = VerticalOrigin.Center,
                HorizontalOrigin = HorizontalOrigin.Left,
                Image = GarneVex.EngineeringAnalysis.Properties.Resources.ElevationPnts,
                Scale = 1
            },
            HeightReference = HeightReference.ClampToGround
        };

        /// <summary>
        /// Differs from pntStyle in four ways: it has no pixel offset, Avoidance is on, the
        /// billboard has no image assigned, and the height reference is RelativeToGround rather
        /// than ClampToGround.
        /// </summary>
        public static DalnoLin.Data.PointStyle contourPntStyle = new DalnoLin.Data.PointStyle
        {
            LabelSymbol = new DalnoLin.Data.LabelSymbol
            {
                HorizontalOrigin = DalnoLin.Data.HorizontalOrigin.Left,
                VerticalOrigin = VerticalOrigin.Top,
                FontSize = 18,
                FontName = "黑体",
                FillColor = Color.White,
                ShowOutline = true,
                OutlineWidth = 4,
                OutlineColor = Color.Black,
                ShowBackGround = false,
                BackgroundColor = Color.FromArgb(200, Color.LightGray),
                PixelOffset = new PointF(0, 0),
                ShowHintLine = false,
                Avoidance = true
            },
            BillboardSymbol = new DalnoLin.Data.BillboardSymbol
            {
                Enabled = true,
                VerticalOrigin = VerticalOrigin.Center,
                HorizontalOrigin = HorizontalOrigin.Left,
                Scale = 1
            },
            HeightReference = HeightReference.RelativeToGround
        };

        /// <summary>
        /// Same as pntStyle except that the label background is shown and the offset is larger, (0,
        /// -120) pixels.
        /// </summary>
        public static DalnoLin.Data.PointStyle profilePntStyle = new DalnoLin.Data.PointStyle
        {
            LabelSymbol = new DalnoLin.Data.LabelSymbol
            {
                HorizontalOrigin = DalnoLin.Data.HorizontalOrigin.Left,
                VerticalOrigin = VerticalOrigin.Top,
                FontSize = 18,
                FontName = "黑体",
                FillColor = Color.White,
                ShowOutline = true,
                OutlineWidth = 4,
                OutlineColor = Color.Black,
                ShowBackGround = true,
                BackgroundColor = Color.FromArgb(200, Color.LightGray),
                PixelOffset = new PointF(0, -120),
                ShowHintLine = false,
                Avoidance = false
            },
            BillboardSymbol = new DalnoLin.Data.BillboardSymbol
            {
                Enabled = true,
                VerticalOrigin = VerticalOrigin.Center,
                HorizontalOrigin = HorizontalOrigin.Left,
                Image = GarneVex.EngineeringAnalysis.Properties.Resources.ElevationPnts,
                Scale = 1
            },
            HeightReference = HeightReference.ClampToGround
        };

        /// <summary>
        /// Starts empty and is replaced, not appended to, on each InitLayerDataSource call, so it
        /// always holds the result of the latest call.
        /// </summary>
        public static List<Layer> layerDataSource = new List<Layer>();
        /// <summary>
        /// 初始化数据源，获取所有地形服务
        /// </summary>
        /// <param name="bIncludeOnlineTerrain"></param>
        public static bool InitLayerDataSource(bool bIncludeOnlineTerrain = false)
        {
            // ToList copies the tree's root nodes into a new list, so inserting Favorites below
            // does not change the tree's own collection.
            var lstRootNode = VelviVio.Instance.MainForm.TreeView.LayerGroup.TxNodes.ToList<ITxNode>();
            // Favorites goes in at index 0, so it comes first in the node list passed on.
            lstRootNode.Insert(0, VelviVio.Instance.MainForm.TreeView.Favorites);

            // The online-terrain flag is passed straight through to GetLayerDatasource.
            layerDataSource = GetLayerDatasource(lstRootNode, bIncludeOnlineTerrain);

            // An empty result still overwrites layerDataSource with an empty list before the
            // message box appears.
            if (layerDataSource.Count == 0)
            {
                // The message box is modal, so this method returns only after the user dismisses
                // it.
                XtraMessageBox.Show("指定范围内无倾斜模型或地形数据！\r\n\r\n您可以：\r\n\r\n" +
                    "· 加载包含该区域的倾斜模型或者地形数据\r\n" +
                    "· 重新选择有地形数据的地方作为提取目标", "提示", MessageBoxButtons.OK);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Both of these styles use RelativeToGround, unlike the ground-clamped extraction styles
        /// above.
        /// </summary>
        public static TxPolygonStyle defaultPolygonSymbol = new TxPolygonStyle(Color.Transparent, Color.FromArgb(255, 235, 17))
        {
            HeightReference = HeightReference.RelativeToGround
        };

        public static TxPolygonStyle earthworkPolygonSymbol = new TxPolygonStyle(Color.FromArgb(82, 197, 142, 248), Color.FromArgb(51, 236, 229))
        {
            HeightReference = HeightReference.RelativeToGround
        };

        /// <summary>
        /// 获取Polygon样式列表
        /// </summary>
        /// <returns></returns>
        public static List<TxPolygonStyle> GetPolygonStyleList()
        {
            // Five entries in a fixed order: the outline at index 0, null at index 1, then the
            // three tier styles at indices 2 to 4. Code that takes an entry from this list must
            // allow for the null slot.
            return new List<TxPolygonStyle>
            {
                outlinePolygonStyle,
                null,
                firstPolygonStyle,
                secPolygonStyle,
                thirdPolygonStyle
            };
        }

        /// <summary>
        /// 检验Layer是否与Polygon相交/包含于
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="polygon"></param>
        /// <returns></returns>
        public static EnumGeometrySpatialStatus CheckLayerIsIntersectWithPolygon(Layer layer, PolygonGeometry polygon)
        {
            // The layer's bounding rectangle becomes a flat polygon at height 0. The corners are
            // listed as NW, NE, SE, SW (point1, point2, point4, point3), so the ring runs around
            // the edge; the order 1, 2, 3, 4 would cross itself.
            BoundingRegion boundingRegion = layer.BoundingRegion;
            var west = boundingRegion.Rectangle.West;
            var east = boundingRegion.Rectangle.East;
            var north = boundingRegion.Rectangle.North;
            var south = boundingRegion.Rectangle.South;

            var point1 = new GeoPoint(west, north, 0);
            var point2 = new GeoPoint(east, north, 0);
            var point3 = new GeoPoint(west, south, 0);
            var point4 = new GeoPoint(east, south, 0);

            //定义多边形
            PolygonGeometry temptPolygon = new PolygonGeometry()
            {
                Hierarchy = new PolygonHierarchy()
                {
                    Positions = new GeoPoint[] { point1 ,point2 ,point4 , point3}
                }
            };

            //检查相交关系
            var spatialRelation = GeometryUtility.CheckSpatialRelation2D(temptPolygon, polygon);
            // Returns the relation exactly as CheckSpatialRelation2D reports it; height plays no
            // part because every corner is at 0.
            return spatialRelation;
        }
    }
}
