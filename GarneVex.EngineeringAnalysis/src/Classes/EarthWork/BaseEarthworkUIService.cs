/*
 * Runs a grid-based cut-and-fill calculation inside a drawn polygon, against one design height or
 * between two elevation layers, and turns the result into globe layers, tables and export files.
 * The constructor measures the polygon, ranks the layers by whether their bounds meet it, and
 * merges sampler and calculator progress into one figure. ExtractElevation fills the shared
 * feature lists, totals and cell table on a background task. RefreshUIDatatable, the LCAD overlays
 * and the XLSX, DWG, TPKG and Save exports all read that state. ClearLayerAndData resets it, and
 * AfterFormClosed also removes the temporary layer and restores layer visibility.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin;
using DalnoLin.Analysis;
using DalnoLin.Controls;
using DalnoLin.DataConvertor;
using DalnoLin.DataProcessingBuilder.Class;
using DalnoLin.Scene;
using DalnoLin.Utility;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.CommonTools;
using GarneVex.Core.Interface;
using DalnoLin.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder;
using DalnoLin.Data;
using DalnoLin.DataProcessingBuilder.Class;
using GarneVex.GlobeEngineExtension.Classes;
using GarneVex.Controls;
using Path = System.IO.Path;
using CoordinateSystem = GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.GlobeEngineExtension.Classes.Geometry;

namespace GarneVex.EngineeringAnalysis.Classes.EarthWork
{
    #region 土方计算UI逻辑
    /// <summary>
    /// 土方计算UI业务逻辑
    /// </summary>
    public partial class BaseEarthworkUIService
    {
        /// <summary>
        /// 绘制的面
        /// </summary>
        public Feature polygonFeature;
        /// <summary>
        /// 绘制面的几何信息
        /// </summary>
        public PolygonGeometry polygon;
        /// <summary>
        /// 临时图层
        /// </summary>
        public FeatureLayer tempLayer;
        /// <summary>
        /// 功能窗体
        /// </summary>
        public XtraFormBase FuncForm;
        /// <summary>
        /// 进度
        /// </summary>
        public event EventHandler<DalnoLin.Data.ProgressEventArgs> CalculateProgressEvent;
        /// <summary>
        /// log输出
        /// </summary>
        public event EventHandler<DalnoLin.Controls.MessageLoggedEventArgs> CalculateMessageEvent;
        /// <summary>
        /// 图层显示状态变化
        /// </summary>
        public event EventHandler<LayerVisibleChangedEventArgs> LayerVisibleChanged;
        /// <summary>
        /// 任务结束
        /// </summary>
        public event EventHandler<EventArgs> ExtractEnded;
        /// <summary>
        /// 方格网边长
        /// </summary>
        public double interval;
        /// <summary>
        /// 采样点工具
        /// </summary>
        public SamplingPointTool samplePoints;
        /// <summary>
        /// 一期数据
        /// </summary>
        public AnalysisLayerInfo sourceLayerInfo1 = null;
        /// <summary>
        /// 二期数据
        /// </summary>
        public AnalysisLayerInfo sourceLayerInfo2 = null;
        /// <summary>
        /// Denominator of the overall progress figure. ProgressBar_ProgressEvent reports (ratio +
        /// step) / totalStep, so with 8, step 2 and a half-done stage the bar shows 2.5 / 8 =
        /// 0.3125.
        /// </summary>
        public int totalStep = 8;
        /// <summary>
        /// 当前任务进行到的步骤
        /// </summary>
        private int step = 0;
        /// <summary>
        /// 方格网计算类
        /// </summary>
        public EarthWorkCalculator earthWorkCalculator;
        /// <summary>
        /// 数据库对象
        /// </summary>
        private DataProcessing dataProcessing = new DataProcessing();
        /// <summary>
        /// 计算范围面的面积
        /// </summary>
        public double totalArea = 0;
        /// <summary>
        /// 任务
        /// </summary>
        public PribevikTask calculateTask = null;
        /// <summary>
        /// 修改过显示状态的图层
        /// </summary>
        public List<Layer> changeVisibleLayer = new List<Layer>();
        /// <summary>
        /// 计算图层
        /// </summary>
        public List<Layer> layers = new List<Layer>();
        /// <summary>
        /// 图层信息
        /// </summary>
        public List<AnalysisLayerInfo> layerInfos = new List<AnalysisLayerInfo>();
        /// <summary>
        /// 结果表格
        /// </summary>
        public DataTable resultSummaryTable = new DataTable();
        /// <summary>
        /// 填方总量
        /// </summary>
        public double totalFillVolume = 0;
        /// <summary>
        ///  挖方总量
        /// </summary>
        public double totalExcavationVolume = 0;
        /// <summary>
        /// 平均高差
        /// </summary>
        public double averageHeightDiff = 0;
        /// <summary>
        /// 是否为两期对比
        /// </summary>
        public bool IsDoubleComparsion = false;
        /// <summary>
        /// 填方挖方结果LCAD图层
        /// </summary>
        public Dictionary<string, ImageryLayer> lcadLayersDic = new Dictionary<string, ImageryLayer>() { { "fillAreaLcad", null }, { "excavationAreaLcad", null },
            { "zeroLinesLcad", null }, {"cornerPntsLcad",null }, { "zeroVolumeLcad", null } };

        /// <summary>
        /// 两期对比中的无效高程值
        /// </summary>
        private const double CompareInvalidHeightValue = -99999d;
        /// <summary>
        /// Prefix for the two-period invalid-height log messages, so they can be found together in
        /// the log; the multi-line sample and detail blocks are written without it.
        /// </summary>
        private const string CompareInvalidLogTag = "[两期土方对比·无效高程]";
        /// <summary>
        /// Caps the per-point sample lines in LogCompareInvalidElevationReport at 30; invalid
        /// points past the cap are still counted, just not listed.
        /// </summary>
        private const int CompareInvalidSampleLogMax = 30;
        /// <summary>
        /// Caps the per-cell detail blocks in LogCompareSkippedGridCells at 100 cells; the rest are
        /// reported as one line carrying their count.
        /// </summary>
        private const int CompareSkippedGridDetailMax = 100;
        /// <summary>
        /// Used only to format the warning text as a percentage: 0.05 with format P0 prints as 5%.
        /// </summary>
        private const double CompareInvalidWarnRatio = 0.05;
        /// <summary>
        /// Number of grid cells skipped for an invalid corner. LogCompareSkippedGridCells sets it
        /// and LogCompareInvalidElevationSummary reads it.
        /// </summary>
        private int _compareLogSkipCellCount;
        /// <summary>
        /// Grid cell count. It is first estimated from the sample matrix as (rows - 1) * (cols -
        /// 1), then overwritten with the real GridCells count once the grid exists.
        /// </summary>
        private int _compareLogTotalCellCount;
        /// <summary>
        /// Skipped cells with at least one corner invalid only in phase 1 (geoPoint.Height); a cell
        /// can count toward this field and the next two at once.
        /// </summary>
        private int _compareLogCellsOnlyPhase1;
        /// <summary>
        /// Skipped cells with a corner invalid only in phase 2, which the comparison keeps in
        /// DesignHeight.
        /// </summary>
        private int _compareLogCellsOnlyPhase2;
        /// <summary>
        /// Skipped cells with a corner whose two heights are both invalid.
        /// </summary>
        private int _compareLogCellsWithBothInvalidCorner;
        /// <summary>
        /// Fill volume the skipped cells would have produced if invalid heights were read as 0,
        /// summed from CalcPseudoCellVolume; it is logged for comparison and never added to the
        /// totals.
        /// </summary>
        private double _compareLogPseudoFillVolume;
        /// <summary>
        /// Cut-side counterpart of the pseudo fill sum above.
        /// </summary>
        private double _compareLogPseudoCutVolume;
        /// <summary>
        /// 已创建的角点序号
        /// </summary>
        private HashSet<string> _existingNames = new HashSet<string>();

        #region 数据输出相关
        /// <summary>
        /// XML输出数据表
        /// </summary>
        public DataTable cellDataTable = new DataTable();
        /// <summary>
        /// 序号要素集合
        /// </summary>
        public List<DalnoLin.Data.Feature> orderPnts = new List<DalnoLin.Data.Feature>();
        /// <summary>
        /// 高差要素集合
        /// </summary>
        public List<DalnoLin.Data.Feature> heightDiffPnts = new List<DalnoLin.Data.Feature>();
        /// <summary>
        /// 基准高程点要素集合
        /// </summary>
        public List<DalnoLin.Data.Feature> benchmarkHPnts = new List<DalnoLin.Data.Feature>();
        /// <summary>
        /// 实际高程点要素集合
        /// </summary>
        public List<DalnoLin.Data.Feature> actualHPnts = new List<DalnoLin.Data.Feature>();
        /// <summary>
        /// 零线
        /// </summary>
        public List<DalnoLin.Data.Feature> zeroLines = new List<DalnoLin.Data.Feature>();
        /// <summary>
        /// 填方结果点
        /// </summary>
        public List<DalnoLin.Data.Feature> fillPnts = new List<DalnoLin.Data.Feature>();
        /// <summary>
        /// 挖方结果点
        /// </summary>
        public List<DalnoLin.Data.Feature> cutPnts = new List<DalnoLin.Data.Feature>();
        /// <summary>
        /// 填方结果面
        /// </summary>
        public List<DalnoLin.Data.Feature> fillPolygons = new List<DalnoLin.Data.Feature>();
        /// <summary>
        /// 挖方结果面
        /// </summary>
        public List<DalnoLin.Data.Feature> cutPolygons = new List<DalnoLin.Data.Feature>();
        /// <summary>
        /// 无变化区域
        /// </summary>
        public List<DalnoLin.Data.Feature> zeroPolygons = new List<DalnoLin.Data.Feature>();
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_polygon"></param>
        /// <param name="_layers"></param>
        public BaseEarthworkUIService(Feature _polygon, List<Layer> _layers)
        {
            // The same Feature object is later added to tempLayer, so the style change below shows
            // on the globe and is carried into the clones exported as the boundary.
            polygonFeature = _polygon;
            //将绘制线面的贴地情况临时改为无，以便于将贴地的计算结果也可以贴地显示
            polygonFeature.Style.HeightReference = HeightReference.None;
            // The drawn feature is expected to carry a PolygonGeometry; area measurement, layer
            // intersection, sampling and every export read this field.
            polygon = polygonFeature.Geometry as PolygonGeometry;

            var m = new AreaMeasure();
            // Area of the boundary, kept for the CAD result text and the two-period log; it is not
            // recomputed if polygon is replaced later.
            totalArea = m.CalculatePolygonArea(polygon); // 计算多边形的面积

            // The caller's list is kept by reference, and InitCbxLayer below reads it.
            layers = _layers;

            //采样点类
            samplePoints = new SamplingPointTool();
            // Sampler and calculator both report through ProgressBar_ProgressEvent, which adds the
            // current step so their 0–1 ratios land in different parts of one bar; their messages
            // go to the info log.
            samplePoints.SamplingProgressEvent += ProgressBar_ProgressEvent;
            samplePoints.SamplingMessageEvent += SamplePoints_SamplingMessageEvent;

            earthWorkCalculator = new EarthWorkCalculator();
            earthWorkCalculator.CalcutatingProgressEvent += ProgressBar_ProgressEvent;
            earthWorkCalculator.CalcutatingMessageEvent += SamplePoints_SamplingMessageEvent;


            // Order matters: polygon and layers must be set first, because InitCbxLayer tests each
            // layer's bounds against polygon. It is virtual, so a derived override runs here,
            // before that class's own constructor body.
            InitCbxLayer();
            #region 创建临时结果图层

            //新建一个临时的featurelayer到地球，将计算结果显示在地球上
            tempLayer = new FeatureLayer();
            tempLayer.Editable = true;
            tempLayer.Selectable = true;
            // The layer is registered with the scene before the boundary is added; AfterFormClosed
            // reverses both through RemoveFeatureLayer.
            VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Add(tempLayer);
            tempLayer.Root.Add(polygonFeature);

            #endregion
            // Columns are defined once per instance; a second call would add columns whose names
            // already exist, which DataTable rejects, so later resets only rebuild the header row.
            CreateDatatable();

        }

        /// <summary>
        /// 新增一条id为0的记录
        /// </summary>
        public void CreateDatatable()
        {
            // Summary table: one row per result item with its value and unit, rebuilt by
            // RefreshUIDatatable after each run.
            resultSummaryTable.Columns.Add("项目", typeof(string));
            resultSummaryTable.Columns.Add("数值", typeof(double));
            resultSummaryTable.Columns.Add("单位", typeof(string));

            // Cell table for the spreadsheet export: one row per counted corner, with the cell
            // number, per-cell averages and volumes only on each cell's first row.
            cellDataTable.Columns.Add("方格网编号", typeof(string));
            cellDataTable.Columns.Add("坐标1", typeof(string));
            cellDataTable.Columns.Add("坐标2", typeof(string));
            cellDataTable.Columns.Add("坐标3", typeof(string));
            cellDataTable.Columns.Add("目标高程", typeof(string));
            cellDataTable.Columns.Add("差值", typeof(string));
            cellDataTable.Columns.Add("平均差值1", typeof(string));
            cellDataTable.Columns.Add("平均差值2", typeof(string));
            cellDataTable.Columns.Add("总填方", typeof(string));
            cellDataTable.Columns.Add("总挖方", typeof(string));
            // Captions form a two-level header. Columns 1–3 share the coordinate caption, 6–7 the
            // average-difference caption and 8–9 the volume caption, and the first data row below
            // names the sub-columns.
            cellDataTable.Columns[0].Caption = "方格网编号";
            cellDataTable.Columns[1].Caption = "格网点坐标";
            cellDataTable.Columns[2].Caption = " ";
            cellDataTable.Columns[3].Caption = " ";
            cellDataTable.Columns[4].Caption = "目标高程";
            cellDataTable.Columns[5].Caption = "差值";
            cellDataTable.Columns[6].Caption = "平均插值（m）";
            cellDataTable.Columns[7].Caption = " ";
            cellDataTable.Columns[8].Caption = "总方量（m³）";
            cellDataTable.Columns[9].Caption = "";
            // This header row lives in the data, so row 0 is never a cell; ExportXlsx rewrites it
            // when switching between geographic and projected coordinates and loops from row 1.
            var firstRow = cellDataTable.NewRow();
            firstRow.ItemArray = new object[] { " ", "经度", "纬度", "高程", " ", " ", "填方", "挖方", "填方", "挖方" };
            cellDataTable.Rows.Add(firstRow);
        }
        /// <summary>
        /// Shared handler for sampler and calculator messages; it only forwards the text to the
        /// info log.
        /// </summary>
        private void SamplePoints_SamplingMessageEvent(object sender, DalnoLin.Controls.MessageLoggedEventArgs e)
        {
            VelviVio.Instance.LogManager.Logger.Info(e.Message);

        }

        /// <summary>
        /// 检查当前计算是否正在运行
        /// </summary>
        /// <returns>正在计算返回true，结束返回false</returns>
        public bool CheckTaskIsRuning()
        {
            // A null task gives a null status, which does not equal Running, so no task counts as
            // not running; a waiting or finished task also returns false.
            if (calculateTask?.Status == System.Threading.Tasks.TaskStatus.Running)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 关闭窗体时删除前面运行的结果图层
        /// </summary>
        public void AfterFormClosed()
        {
            // Teardown order: remove the result layer and its features, reset the cursor, and
            // restore visibility of layers this form switched on. Then clear the results and
            // overlays and release the sampler's files.
            if (tempLayer != null)
                RemoveFeatureLayer(tempLayer);

            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();

            foreach (var layer in changeVisibleLayer)
            {
                // Each layer the user agreed to show in CheckLayerState goes back to whatever its
                // tree node's check box says, rather than simply being hidden again.
                layer.Show = layer.GetNode().TxCheckState == NodeCheckState.Checked;
            }
            ClearLayerAndData();
            samplePoints?.ExtractFileDispose();
        }

        /// <summary>
        /// 删除FeatureLayer中所有添加的矢量数据
        /// </summary>
        /// <param name="featureLayer">featurelayer图层</param>
        private void RemoveFeatureLayer(FeatureLayer featureLayer)
        {
            // Children are released first, then the emptied root, and only then is the layer taken
            // off the scene.
            RemoveFeature(featureLayer.Root);
            VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Remove(featureLayer);
        }

        /// <summary>
        /// 递归删除分组中的所有矢量数据
        /// </summary>
        /// <param name="root"></param>
        private void RemoveFeature(FeatureGroup root)
        {
            // Groups are descended into recursively. Each leaf feature is detached from its own
            // parent before being disposed, and each group disposes itself once its children are
            // handled.
            foreach (var child in root)
            {
                if (child is FeatureGroup)
                {
                    RemoveFeature((FeatureGroup)child);
                }
                else
                {
                    child.Parent.Remove(child);
                    child.Dispose();
                }
            }
            root.Dispose();
        }

        /// <summary>
        /// 初始化图层列表
        /// </summary>
        public virtual void InitCbxLayer()
        {
            #region 检查相交情况
            // Rebuilt from scratch on each call, so calling it again after layers changes gives a
            // fresh ranking.
            layerInfos = new List<AnalysisLayerInfo>();

            List<AnalysisLayerInfo> intersetLayerInfos = new List<AnalysisLayerInfo>();
            // Each layer gets one AnalysisLayerInfo; intersecting ones go to a separate list so
            // they can be placed first.
            for (int i = 0; i < layers.Count; i++)
            {
                var result = CheckLayerIsIntersectWithPolygon(layers[i]);
                AnalysisLayerInfo layerInfo = new AnalysisLayerInfo { LayerObj = layers[i], IsIntersect = result };
                if (result)
                {
                    intersetLayerInfos.Add(layerInfo);
                }
                else
                {
                    layerInfos.Add(layerInfo);
                }
            }
            // Intersecting layers are ordered by layer type, highest first; non-intersecting
            // layers keep their input order after them.
            intersetLayerInfos = intersetLayerInfos.OrderByDescending(a => a.LayerObj.Type).ToList();


            // Final order is the intersecting layers by descending type, then the rest. For
            // example [A(no), B(yes, type 1), C(yes, type 2)] becomes [C, B, A].
            layerInfos.InsertRange(0, intersetLayerInfos);

            // The first entry becomes the default phase-1 layer; it is an intersecting one
            // whenever any layer intersects.
            sourceLayerInfo1 = layerInfos[0];
            #endregion
        }

        /// <summary>
        /// 检查图层和绘制的多边形是否相交
        /// </summary>
        /// <param name="layer"></param>
        /// <returns>相交返回true，否则返回false</returns>
        public bool CheckLayerIsIntersectWithPolygon(Layer layer)
        {
            // Only the layer's bounding rectangle is tested, not its data, so a layer whose extent
            // overlaps the polygon passes even where it has no data inside.
            BoundingRegion boundingRegion = layer.BoundingRegion;
            var rectangle = boundingRegion.Rectangle;
            var leftNorth = new GeoPoint(rectangle.West, rectangle.North, 0);
            var rightNorth = new GeoPoint(rectangle.East, rectangle.North, 0);
            var leftSouth = new GeoPoint(rectangle.West, rectangle.South, 0);
            var rightSouth = new GeoPoint(rectangle.East, rectangle.South, 0);
            // Corners go west-north, east-north, east-south, west-south, tracing the rectangle in
            // order at height 0.
            PolygonGeometry bbox = new PolygonGeometry()
            {
                Hierarchy = new PolygonHierarchy()
                {
                    Positions = new GeoPoint[] { leftNorth, rightNorth, rightSouth, leftSouth }
                }
            };
            //是否与绘制的面相交
            var result = GeometryUtility.PolygonIsIntersect(bbox, polygon);

            return result;
        }

        /// <summary>
        /// 计算土方
        /// </summary>
        /// <param name="designHeight">设计高程，如果选择了两个对比图层，则设计高程无效</param>
        public void ExtractElevation(double designHeight)
        {
            // The work runs inside a PribevikTask. Every RequestStop check returns from the
            // lambda, so a stopped run refreshes no summary and raises no ExtractEnded, and any
            // exception is only logged.
            calculateTask = new PribevikTask(() =>
            {
                try
                {
                    #region 计算过程
                    // Label font sizes depend on the grid spacing and live in shared styles, so
                    // they must be set before any label feature clones them.
                    ResetPntStyleFontSize(interval);

                    // Accumulators for average depth. Cut sums negative corner differences and
                    // fill sums positive ones, each with its own corner count; zero differences
                    // count toward neither.
                    double cutHeight = 0, fillHeight = 0, fillPntCount = 0, cutPntsCount = 0;

                    // The calculator shares the task's cancellation token and takes spacing and
                    // boundary before any grid is built.
                    earthWorkCalculator.cancellationToken = calculateTask.cancellationToken;
                    earthWorkCalculator.GridSize = interval;
                    earthWorkCalculator.BoundaryPolygon = polygon;
                    if (calculateTask.RequestStop())
                        return;

                    // Phase-1 (or only) elevation samples, as a 2-D point array over the polygon
                    // at the grid spacing.
                    GeoPoint[,] sourceDemPnts = samplePoints.GetSamplingPntsArray(interval, polygon, sourceLayerInfo1.LayerObj);
                    if (calculateTask.RequestStop())
                        return;

                    // A second layer means a two-period comparison. The grid pairs both sample
                    // arrays instead of using a design height, so designHeight is ignored in this
                    // branch.
                    if (sourceLayerInfo2 != null)//如果是双时相土方
                    {
                        step++;
                        GeoPoint[,] contrastDemPnts = samplePoints.GetSamplingPntsArray(interval, polygon, sourceLayerInfo2.LayerObj);
                        VelviVio.Instance.LogManager.Logger.Info($"采样点数组计算完成");
                        if (calculateTask.RequestStop())
                            return;
                        // The invalid-point report runs on the raw samples before the grid is
                        // built; it also resets the invalid-height counters used later in this
                        // run.
                        LogCompareInvalidElevationReport(sourceDemPnts, contrastDemPnts);
                        earthWorkCalculator.CreateCompareGrid(sourceDemPnts, contrastDemPnts);
                        if (calculateTask.RequestStop())
                            return;
                    }
                    else
                    {
                        earthWorkCalculator.DesignZ = designHeight;// 设置设计高程
                        // Single-period grid: every corner is compared with the same design
                        // height.
                        earthWorkCalculator.CreateGrid(sourceDemPnts);
                    }
                    VelviVio.Instance.LogManager.Logger.Info($"创建方格网完成");

                    // Volumes are computed for every cell here, before the comparison skip test;
                    // skipped cells are then left out when results are collected below.
                    earthWorkCalculator.CalculateAllVolumes();      // 计算体积
                    VelviVio.Instance.LogManager.Logger.Info($"计算方格网体积完成");
                    // The skipped-cell report is written only in comparison mode, after volumes
                    // exist, using the same skip rule as the loop below.
                    if (IsDoubleComparsion)
                    {
                        LogCompareSkippedGridCells(earthWorkCalculator.GridCells);
                    }

                    /// 填方区域分组要素集
                    FeatureGroup fillAreaAndResultGroup = new FeatureGroup()
                    {
                        Name = "填方区域",
                    };
                    /// 挖方区域分组要素集
                    FeatureGroup excavationAreaAndResultGroup = new FeatureGroup()
                    {
                        Name = "挖方区域",
                    };
                    /// 零线分组要素集
                    FeatureGroup zeroLinesGroup = new FeatureGroup()
                    {
                        Name = "零线",
                    };
                    // Holds corner text labels. Design height, actual height and height difference
                    // are added per corner, and the numbered labels are added later, after
                    // renumbering.
                    FeatureGroup cornerPntsGroup = new FeatureGroup()
                    {
                        Name = "角点文本",
                    };

                    // Zero-volume cells; this group becomes an overlay only in comparison mode.
                    FeatureGroup zeroVolumeGroup = new FeatureGroup()
                    {
                        Name = "无变化区域",
                    };

                    // Advances the progress step before the cell loop so its ratio lands after the
                    // grid and volume stages.
                    step++;
                    // count starts at 1, so the first cell already reports 1/total and the last
                    // reports 1.0.
                    double count = 1;

                    double totalCell = earthWorkCalculator.GridCells.Count;//方格网总数

                    VelviVio.Instance.LogManager.Logger.Info($"准备遍历方格网创建对应要素");
                    // Cell number for the spreadsheet. AddCellToExportXlsxData advances it only
                    // for cells that produced rows, so skipped and empty cells leave no gap in the
                    // numbering.
                    int cellIndex = 1;
                    foreach (var cell in this.earthWorkCalculator.GridCells)
                    {
                        var progress = count / totalCell;
                        ProgressBar_ProgressEvent(null, new DalnoLin.Data.ProgressEventArgs(progress));
                        if (calculateTask.RequestStop())
                            return; 

                        // In comparison mode, a cell with any invalid corner is left out entirely:
                        // no table rows, labels, polygons, volumes or average-depth contribution.
                        if (IsCompareInvalidSkippedCell(cell))
                        {
                            count++;
                            continue;
                        }

                        // Table rows are written before the labels; both read the same corners.
                        AddCellToExportXlsxData(cell, ref cellIndex);

                        List<GeoPoint> pntList = new List<GeoPoint>();
                        // Corners are gathered in stored order to draw the cell polygon. Each
                        // corner's height is replaced with its design (or phase-2) height so the
                        // outline sits on that surface.
                        for (int i = 0; i < cell.CornerPoints.Count(); i++)
                        {
                            if (calculateTask.RequestStop())
                                return;
                            if (cell.CornerPoints[i].enumStatus == EnumGeometrySpatialStatus.Outside || cell.CornerPoints[i].enumStatus == EnumGeometrySpatialStatus.Outside)
                                continue;

                            GeoPoint pnt = cell.CornerPoints[i].geoPoint;
                            pnt.Height = cell.CornerPoints[i].DesignHeight;
                            pntList.Add(pnt);

                            // The sums count corner occurrences per cell, so a corner shared by
                            // neighbouring cells is added once for each of them.
                            if (cell.CornerPoints[i].HeightDiff < 0)
                            {
                                cutPntsCount++;
                                cutHeight += cell.CornerPoints[i].HeightDiff;
                            }
                            else if (cell.CornerPoints[i].HeightDiff > 0)
                            {
                                fillPntCount++;
                                fillHeight += cell.CornerPoints[i].HeightDiff;
                            }

                            // Corners with CornerIndex 0 get no labels; numbered corners go to
                            // CreateCornerText, which keeps one label set per index.
                            if (cell.CornerPoints[i].CornerIndex != 0)
                            {
                                if (calculateTask.RequestStop())
                                    return;
                                CreateCornerText(cell.CornerPoints[i], cornerPntsGroup);
                            }
                        }
                        // A cell without sub-cells and with at least three usable corners is drawn
                        // as one polygon, otherwise each sub-cell is drawn on its own. A cell with
                        // fewer than three usable corners and no sub-cells draws nothing.
                        if (cell.SubCells.Count == 0 && pntList.Count > 2)
                        {
                            PolygonHierarchy hierarchy = new PolygonHierarchy() { Positions = pntList.ToArray() };
                            PolygonGeometry polygonGeometry = new PolygonGeometry(hierarchy);

                            Feature tempFeature = new Feature
                            {
                                Geometry = polygonGeometry
                            };
                            // Nonzero fill is checked first, so a whole cell with both fill and
                            // cut volume is drawn and counted as fill only.
                            if (cell.FillVolume != 0)
                            {
                                tempFeature.Style = BaseEarthworkStyle.fillPolygonStyle.Clone();
                                // The polygon's name is its volume text: FillVolume 12.346 gives
                                // 'T=12.35', and the cut branch uses 'W='.
                                tempFeature.Name = $"T={cell.FillVolume.ToString("0.00")}";
                                fillAreaAndResultGroup.Add(tempFeature.Clone());
                                if (calculateTask.RequestStop())
                                    return;
                                // Adds the centred volume label and adds the volume to the running
                                // fill total; the label height is the first corner's design
                                // height.
                                CreateFillAndExcavaVolumePnts(cell.CornerPoints.Select(a => a.geoPoint).ToList(), cell.CornerPoints[0].DesignHeight, cell.FillVolume, true, fillAreaAndResultGroup);
                                fillPolygons.Add(tempFeature.Clone());
                            }
                            else if (cell.CutVolume != 0)
                            {
                                tempFeature.Style = BaseEarthworkStyle.excavationPolygonStyle.Clone();
                                tempFeature.Name = $"W={cell.CutVolume.ToString("0.00")}";
                                excavationAreaAndResultGroup.Add(tempFeature.Clone());
                                if (calculateTask.RequestStop())
                                    return;
                                CreateFillAndExcavaVolumePnts(cell.CornerPoints.Select(a => a.geoPoint).ToList(), cell.CornerPoints[0].DesignHeight, cell.CutVolume, false, excavationAreaAndResultGroup);
                                cutPolygons.Add(tempFeature.Clone());
                            }
                            else if (cell.CutVolume == 0 && cell.FillVolume == 0)
                            {
                                // Both volumes zero: a neutral polygon in the zero group, with no
                                // label and nothing added to the totals.
                                tempFeature.Style = BaseEarthworkStyle.zeroPolygonStyle.Clone();
                                tempFeature.Name = $"0";
                                zeroPolygons.Add(tempFeature.Clone());
                                if (calculateTask.RequestStop())
                                    return;
                                zeroVolumeGroup.Add(tempFeature.Clone());
                            }
                        }
                        else
                        {
                            // Split cells are drawn per sub-cell; CreatePolygon classifies each
                            // sub-cell by its own volumes and flags.
                            foreach (var subcell in cell.SubCells)
                            {
                                if (calculateTask.RequestStop())
                                    return;

                                CreatePolygon(subcell, excavationAreaAndResultGroup, fillAreaAndResultGroup, zeroVolumeGroup);

                                // Zero lines are drawn only in single-period mode. The call
                                // repeats for every sub-cell with the same cell ZeroPoints, and
                                // CreateZeroline checks zeroLines before adding.
                                if (sourceLayerInfo2 == null)
                                {
                                    CreateZeroline(cell.ZeroPoints, zeroLinesGroup);
                                }
                            }
                        }
                        count++;

                        if (calculateTask.RequestStop())
                            return;
                    }

                    VelviVio.Instance.LogManager.Logger.Info($"准备矢量转换为lcad");
                    // Overlays are built only if some polygon was produced; otherwise the groups
                    // are left unconverted.
                    if (HasData())
                    {
                        // 创建LCAD图层
                        LcadConvertor lcadConvertor = new LcadConvertor();
                        lcadConvertor.BIDGetProgressInfoEvent += LcadConvertor_BIDGetProgressInfoEvent;
                        // Numbered labels arrive in grid order. They are sorted by their numeric
                        // name and renamed 1..n, so indexes 3, 7, 12 become 1, 2, 3, and the
                        // renamed originals stay in orderPnts for export.
                        orderPnts = orderPnts.OrderBy(a => Convert.ToInt32(a.Name)).ToList();
                        for (int i = 0; i < orderPnts.Count; i++)
                        {
                            orderPnts[i].Name = (i + 1).ToString();
                            // Only the overlay copy is realigned to left-bottom; the stored label
                            // keeps the right-top alignment set in CreateCornerText.
                            var temp = orderPnts[i].Clone();
                            temp.Style.LabelSymbol.HorizontalOrigin = HorizontalOrigin.Left;
                            temp.Style.LabelSymbol.VerticalOrigin = VerticalOrigin.Bottom;
                            cornerPntsGroup.Add(temp);
                        }
                        if (calculateTask.RequestStop())
                            return;
                        // Each overlay advances step by one so LCAD conversion progress lands
                        // after the earlier stages.
                        step++;
                        // CreateLcad disposes the group's features after conversion, so none of
                        // these groups can be used again after its call.
                        CreateLcad(fillAreaAndResultGroup, lcadConvertor, "fillAreaLcad");
                        VelviVio.Instance.LogManager.Logger.Info($"创建fillAreaLcad");
                        if (calculateTask.RequestStop())
                            return;
                        step++;
                        CreateLcad(excavationAreaAndResultGroup, lcadConvertor, "excavationAreaLcad");
                        VelviVio.Instance.LogManager.Logger.Info($"创建excavationAreaLcad");
                        // Zero lines exist only in single-period mode, and zero-volume areas are
                        // converted only in comparison mode.
                        if (!IsDoubleComparsion)
                        {
                            if (calculateTask.RequestStop())
                                return;
                            step++;
                            CreateLcad(zeroLinesGroup, lcadConvertor, "zeroLinesLcad");
                            VelviVio.Instance.LogManager.Logger.Info($"创建zeroLinesLcad");
                        }
                        if (calculateTask.RequestStop())
                            return;
                        step++;
                        CreateLcad(cornerPntsGroup, lcadConvertor, "cornerPntsLcad");
                        VelviVio.Instance.LogManager.Logger.Info($"创建cornerPntsLcad");

                        if (IsDoubleComparsion)
                        {
                            if (calculateTask.RequestStop())
                                return;
                            step++;
                            CreateLcad(zeroVolumeGroup, lcadConvertor, "zeroVolumeLcad");
                            VelviVio.Instance.LogManager.Logger.Info($"zeroVolumeLcad");
                        }
                        // The handler is detached before the converter is disposed; every
                        // CreateLcad call above shared it.
                        lcadConvertor.BIDGetProgressInfoEvent -= LcadConvertor_BIDGetProgressInfoEvent;
                        lcadConvertor.Dispose();
                    }
                    // The summary is refreshed only after all labels exist, because
                    // totalFillVolume and totalExcavationVolume are accumulated while the labels
                    // are created.
                    RefreshUIDatatable(cutHeight, fillHeight, fillPntCount, cutPntsCount);

                    // Signed mean of the nonzero corner differences. Cut −3 over 2 corners and
                    // fill 5 over 3 corners give (−3 + 5) / 5 = 0.4, and the result feeds the CAD
                    // result text.
                    averageHeightDiff = (cutHeight + fillHeight) / (fillPntCount + cutPntsCount);

                    if (IsDoubleComparsion)
                    {
                        LogCompareInvalidElevationSummary();
                    }

                    VelviVio.Instance.LogManager.Logger.Info($"计算完成");
                    #endregion
                    // Raised with a null sender and null arguments once everything above has
                    // finished.
                    ExtractEnded?.Invoke(null, null);
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
            // Start only launches the task, so ExtractElevation returns before the calculation
            // ends; callers learn of completion through ExtractEnded.
            calculateTask.Start();
        }

        /// <summary>
        /// 角点序号字号 方格网边长 *2.4比较合适
        /// </summary>
        const double cornerFontSizeScale = 2.4;
        /// <summary>
        ///填挖方字号 方格网边长 *3比较合适
        /// </summary>
        const double fillCurFontSizeScale = 3;

        /// <summary>
        /// Label sizes derived from the grid spacing by ResetPntStyleFontSize; the CAD export and
        /// the Save log line also read them.
        /// </summary>
        int fillCutTextSize = 12;

        /// <summary>
        /// Size for corner labels: numbers, heights and differences.
        /// </summary>
        int cornerTextSize = 12;

        /// <summary>
        /// 根据方格网边长重新设置样式里文本的字号大小
        /// </summary>
        /// <param name="interval"></param>
        public void ResetPntStyleFontSize(double interval)
        {
            // Spacing 1 uses the fixed sizes 3 and 4. Otherwise the size is spacing times 2.4 or
            // 3, rounded by Convert.ToInt32 (to nearest, halves to even), so spacing 5 gives 12
            // and 15 and spacing 0.5 gives 1 and 2.
            cornerTextSize = (interval == 1) ? 3
                : Convert.ToInt32(interval * cornerFontSizeScale);
            // Clamped to at least 1, so a spacing of 0.2 (0.48 and 0.6 before rounding) gives 1
            // and 1 instead of 0 and 1.
            cornerTextSize = cornerTextSize < 1 ? 1 : cornerTextSize;

            // The fill/cut size uses the literal 3, the same value as fillCurFontSizeScale.
            fillCutTextSize = (interval == 1) ? 4
                : Convert.ToInt32(interval * 3);
            fillCutTextSize = fillCutTextSize < 1 ? 1 : fillCutTextSize;

            // These are shared static styles, so the new sizes apply to every label cloned from
            // them afterwards, in every instance.
            BaseEarthworkStyle.actualHPntStyle.LabelSymbol.FontSize = cornerTextSize;
            BaseEarthworkStyle.designHPntStyle.LabelSymbol.FontSize = cornerTextSize;
            BaseEarthworkStyle.heightDifPntStyle.LabelSymbol.FontSize = cornerTextSize;
            BaseEarthworkStyle.orderNumPntStyle.LabelSymbol.FontSize = cornerTextSize;

            BaseEarthworkStyle.fillVolumePntStyle.LabelSymbol.FontSize = fillCutTextSize;
            BaseEarthworkStyle.cutVolumePntStyle.LabelSymbol.FontSize = fillCutTextSize;
        }

        /// <summary>
        /// Writes one row per corner that is Inside and has a nonzero CornerIndex, up to four
        /// corners. Only the first row carries the cell number, the two averages and the volumes;
        /// the other rows leave those columns empty.
        /// </summary>
        private void AddCellToExportXlsxData(GridCell cell, ref int cellIndex)
        {
            List<DataRow> tempList = new List<DataRow>();
            double sumHeightDiff1 = 0;
            double sumHeightDiff2 = 0;
            int idString = 0;

            for (int i = 0; i < 4; i++)
            {
                if (i >= cell.CornerPoints.Length)
                {
                    break;
                }

                CornerPoint cornerPoint = cell.CornerPoints[i];
                // Differences use values already rounded to two places, so the table matches the
                // on-globe labels.
                if (cornerPoint.enumStatus == EnumGeometrySpatialStatus.Inside && cornerPoint.CornerIndex != 0)
                {
                    var cellRow = cellDataTable.NewRow();
                    // The cell's first written row gets the cell number; later rows get an empty
                    // string, so each cell reads as one block.
                    if (tempList.Count == 0)
                    {
                        cellRow[0] = cellIndex;
                    }
                    else
                    {
                        cellRow[0] = "";
                    }
                    cellRow[1] = cornerPoint.geoPoint.Longitude.ToFormatDegree();
                    cellRow[2] = cornerPoint.geoPoint.Latitude.ToFormatDegree();
                    // Column 3 holds the actual (or phase-1) height and column 4 the target (or
                    // phase-2) height, both rounded half away from zero to two places.
                    cellRow[3] = Math.Round(cornerPoint.geoPoint.Height, 2, MidpointRounding.AwayFromZero).ToString();
                    cellRow[4] = Math.Round(cornerPoint.DesignHeight, 2, MidpointRounding.AwayFromZero).ToString();

                    cellRow[5] = ((Math.Round(cornerPoint.DesignHeight, 2, MidpointRounding.AwayFromZero) -
                        Math.Round(cornerPoint.geoPoint.Height, 2, MidpointRounding.AwayFromZero)).ToString("0.00"));

                    // Positive and zero differences go to the fill sum, negative ones to the cut
                    // sum.
                    var cel = Math.Round(cornerPoint.DesignHeight, 2, MidpointRounding.AwayFromZero) - Math.Round(cornerPoint.geoPoint.Height, 2, MidpointRounding.AwayFromZero);
                    if (cel >= 0)
                    {
                        sumHeightDiff1 += cel;
                    }
                    else
                    {
                        sumHeightDiff2 += cel;
                    }
                    idString++;
                    tempList.Add(cellRow);
                }
            }
            if (tempList.Count > 0)
            {
                // Both averages divide by the number of written corners, not by the size of each
                // sign group. Differences 0.4, 0.2, −0.3, −0.1 give 0.6 / 4 = 0.15 and −0.4 / 4 =
                // −0.1.
                tempList[0][6] = (Math.Round(sumHeightDiff1 / idString, 2, MidpointRounding.AwayFromZero)).ToString();
                tempList[0][7] = (Math.Round(sumHeightDiff2 / idString, 2, MidpointRounding.AwayFromZero)).ToString();
                tempList[0][8] = cell.FillVolume.ToString("0.00");
                tempList[0][9] = cell.CutVolume.ToString("0.00");

                // Rows are added only after the averages are set, as one block per cell.
                foreach (var item in tempList)
                {
                    cellDataTable.Rows.Add(item);
                }
                cellIndex++;
            }
        }

        /// <summary>
        /// 根据网格细分块创建多边形几何
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="excavationAreaAndResultGroup"></param>
        /// <param name="fillAreaAndResultGroup"></param>
        /// <param name="zeroVolumeGroup"></param>
        private void CreatePolygon(SubCell cell, FeatureGroup excavationAreaAndResultGroup,
            FeatureGroup fillAreaAndResultGroup, FeatureGroup zeroVolumeGroup)
        {
            // Sub-cell vertices in stored order become the outline, each raised to its design (or
            // phase-2) height.
            List<GeoPoint> pntList_fill = new List<GeoPoint>();

            foreach (var vertice in cell.Vertices)
            {
                var v = vertice.geoPoint;
                v.Height = vertice.DesignHeight;
                pntList_fill.Add(v);
            }

            var showGeoPolygon_fill = new PolygonGeometry()
            {
                Hierarchy = new PolygonHierarchy() { Positions = pntList_fill.ToArray() }
            };

            Feature tempFeature = new Feature
            {
                Geometry = showGeoPolygon_fill,
            };
            // A positive fill volume or the IsFillArea flag makes the sub-cell fill; otherwise a
            // positive cut volume or IsCutArea makes it cut. If neither applies and both volumes
            // are zero it is a zero area, and anything else is not drawn.
            if (cell.FillVolume > 0 || cell.IsFillArea)
            {
                tempFeature.Style = BaseEarthworkStyle.fillPolygonStyle.Clone();
                tempFeature.Name = $"T={cell.FillVolume.ToString("0.00")}";
                fillAreaAndResultGroup.Add(tempFeature.Clone());
                // Also adds FillVolume to totalFillVolume; a sub-cell flagged as fill with zero
                // volume still gets a 'T = 0.00' label.
                CreateFillAndExcavaVolumePnts(cell.Vertices.Select(a => a.geoPoint).ToList(), cell.Vertices[0].DesignHeight, cell.FillVolume, true, fillAreaAndResultGroup);
                fillPolygons.Add(tempFeature.Clone());
            }
            else if (cell.CutVolume > 0 || cell.IsCutArea)
            {
                tempFeature.Style = BaseEarthworkStyle.excavationPolygonStyle.Clone();
                tempFeature.Name = $"w={cell.CutVolume.ToString("0.00")}";
                excavationAreaAndResultGroup.Add(tempFeature.Clone());
                // Adds CutVolume to totalExcavationVolume together with its label.
                CreateFillAndExcavaVolumePnts(cell.Vertices.Select(a => a.geoPoint).ToList(), cell.Vertices[0].DesignHeight, cell.CutVolume, false, excavationAreaAndResultGroup);
                cutPolygons.Add(tempFeature.Clone());
            }
            else if (cell.CutVolume == 0 && cell.FillVolume == 0)
            {
                tempFeature.Style = BaseEarthworkStyle.zeroPolygonStyle.Clone();
                tempFeature.Name = $"0";
                zeroVolumeGroup.Add(tempFeature.Clone());
                zeroPolygons.Add(tempFeature.Clone());
            }
        }

        /// <summary>
        /// 创建零线
        /// </summary>
        /// <param name="zeroPoints"></param>
        /// <param name="zeroLinesGroup"></param>
        public void CreateZeroline(List<CornerPoint> zeroPoints, FeatureGroup zeroLinesGroup)
        {
            // Zero points from one cell. Two points give one segment, four give two segments
            // pairing points 0–3 and 1–2, and other counts draw nothing.
            GeoPoint[] zeroPntsArray = zeroPoints.Select(a => a.geoPoint).ToArray();

            // Both ends must be Inside; a segment with an end outside the boundary is dropped.
            if (zeroPoints.Count == 2)
            {
                //都是有效点
                if (zeroPoints[0].enumStatus == EnumGeometrySpatialStatus.Inside && zeroPoints[1].enumStatus == EnumGeometrySpatialStatus.Inside)
                {
                    // Duplicate test: an existing line counts as the same if its positions contain
                    // every new point. Intersect compares with GeoPoint's equality and yields
                    // distinct items. This keeps the per-sub-cell repeat calls from adding the
                    // same two-point line again.
                    Feature zeroFeature = zeroLines.Where(a => (a.Geometry as PolylineGeometry).Positions.Intersect(zeroPntsArray).ToList().Count == zeroPntsArray.Length).FirstOrDefault();

                    if (zeroFeature == null)
                    {
                        Feature tempFeature = new Feature
                        {
                            Geometry = new PolylineGeometry { Positions = zeroPntsArray },
                            Style = BaseEarthworkStyle.zerolineStyle.Clone()
                        };
                        zeroLines.Add(tempFeature.Clone());
                        zeroLinesGroup.Add(tempFeature.Clone());
                    }
                }
            }
            else if (zeroPoints.Count == 4)
            {
                Feature zeroFeature = zeroLines.Where(a => (a.Geometry as PolylineGeometry).Positions.Intersect(zeroPntsArray).ToList().Count == zeroPntsArray.Length).FirstOrDefault();
                if (zeroFeature == null)
                {
                    // Each pair is drawn only if both its points are Inside, so one pair can be
                    // kept while the other is dropped.
                    if (zeroPoints[0].enumStatus == EnumGeometrySpatialStatus.Inside && zeroPoints[3].enumStatus == EnumGeometrySpatialStatus.Inside)
                    {
                        Feature tempFeature = new Feature
                        {
                            Geometry = new PolylineGeometry(),
                            Style = BaseEarthworkStyle.zerolineStyle.Clone()
                        };
                        var geometry = tempFeature.Geometry as PolylineGeometry;
                        geometry.Positions = new GeoPoint[2];
                        geometry.Positions = new GeoPoint[] { zeroPntsArray[0], zeroPntsArray[3] };
                        zeroLines.Add(tempFeature.Clone());
                        zeroLinesGroup.Add(tempFeature.Clone());
                    }
                    if (zeroPoints[1].enumStatus == EnumGeometrySpatialStatus.Inside && zeroPoints[2].enumStatus == EnumGeometrySpatialStatus.Inside)
                    {
                        Feature tempFeature = new Feature
                        {
                            Geometry = new PolylineGeometry(),
                            Style = BaseEarthworkStyle.zerolineStyle.Clone()
                        };
                        var geometry = tempFeature.Geometry as PolylineGeometry;
                        geometry.Positions = new GeoPoint[2];
                        geometry.Positions = new GeoPoint[] { zeroPntsArray[1], zeroPntsArray[2] };
                        zeroLines.Add(tempFeature.Clone());
                        zeroLinesGroup.Add(tempFeature.Clone());
                    }
                }
            }
        }

        /// <summary>
        /// 创建填挖方量文本
        /// </summary>
        /// <param name="point3ds"></param>
        /// <param name="designHeight"></param>
        /// <param name="volume"></param>
        /// <param name="isFillArea"></param>
        /// <param name="resultGroup"></param>
        private void CreateFillAndExcavaVolumePnts(List<GeoPoint> point3ds, double designHeight, double volume, bool isFillArea, FeatureGroup resultGroup)
        {
            // Label position is the centroid of the outline, and a zero X or Y is treated as no
            // centroid. Fewer than three points leave p at the origin, and the method returns
            // without a label.
            var p = new Point3d();
            if (point3ds.Count > 2)
            {
                p = ComputeCentroid(point3ds.Select(a => a.ToPoint3D()).ToList());
                // A centroid that lies exactly on a zero coordinate cannot be told apart from
                // ComputeCentroid's failure result, so it is skipped too.
                if (p.X == 0 || p.Y == 0)
                    return;
                p.Z = point3ds.Average(a => a.Height);
            }
            if (p.X == 0 || p.Y == 0)
                return;
            var geo = p.ToGeoPoint();
            // The label sits at the given design (or phase-2) height, whatever Z the averaging
            // produced.
            geo.Height = designHeight;
            Feature tempFeature = new Feature
            {
                Geometry = new PointGeometry
                {
                    Position = geo
                }
            };
            // Totals grow here, once per label, so a volume reaches totalFillVolume or
            // totalExcavationVolume only if a label was created for it.
            if (isFillArea)
            {
                totalFillVolume += volume;
                tempFeature.Style = BaseEarthworkStyle.fillVolumePntStyle.Clone();
                // Label text: volume 8.5 gives 'T = 8.50' for fill or 'W = 8.50' for cut.
                tempFeature.Name = $"T = {volume.ToString("0.00")}";
                fillPnts.Add(tempFeature.Clone());
            }
            else if (!isFillArea)
            {
                totalExcavationVolume += volume;
                tempFeature.Style = BaseEarthworkStyle.cutVolumePntStyle.Clone();
                tempFeature.Name = $"W = {volume.ToString("0.00")}";
                cutPnts.Add(tempFeature.Clone());
            }
            resultGroup.Add(tempFeature.Clone());
        }

        /// <summary>
        /// Converts one result group to an LCAD file and shows it as an imagery overlay, keyed in
        /// lcadLayersDic for later visibility changes and cleanup.
        /// </summary>
        private void CreateLcad(FeatureGroup featureGroup, LcadConvertor lcadConvertor, string key)
        {
            // An empty group produces no file, is not disposed, and leaves the dictionary entry as
            // it was.
            if (featureGroup.Length == 0)
            {
                return;
            }
            // The file name is the group name plus the millisecond part of the current time
            // (0–999), placed in the temporary layer folder.
            var path = Path.Combine(ConfigPath.TempLayerDirPath, $"{featureGroup.Name}{DateTime.UtcNow.Millisecond.ToString()}.lcad");
            lcadConvertor.SetInputFeatureGroup(featureGroup);
            lcadConvertor.SetOutputFilePath(path);
            lcadConvertor.SetTextShowPoint(false);
            // Build reports success as a bool; on failure no layer is created and the entry keeps
            // its earlier value.
            var lcadResult = lcadConvertor.Build();
            if (lcadResult)
            {
                // The overlay is added both to the overlay collection and to the scene's layers;
                // LcadLayerDispose removes it from both and deletes the file.
                lcadLayersDic[key] = new ImageryLayer(path);
                VelviVio.Instance.MainForm.GlobeControl.OverlayImageryCollection.Add(lcadLayersDic[key]);//结果显示在地球上 图层配置也能关闭。
                VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Add(lcadLayersDic[key]);
            }

            // Features and the group are disposed whether or not the build succeeded. The result
            // lists such as fillPolygons received separate Clone results, not these objects.
            foreach (DalnoLin.Data.Feature item in featureGroup)
            {
                item.Dispose();
            }

            featureGroup?.Dispose();
        }

        /// <summary>
        /// 刷新UI界面
        /// </summary>
        /// <param name="cutHeight">总挖方深度</param>
        /// <param name="fillHeight">总填方深度</param>
        /// <param name="fillPntCount">填方区域点数</param>
        /// <param name="cutPntsCount">挖方区域点数</param>
        public virtual void RefreshUIDatatable(double cutHeight, double fillHeight, double fillPntCount, double cutPntsCount)
        {
            // Rows are rebuilt on each call. Values are formatted strings written into a double
            // column, so '12.50' is stored as 12.5.
            resultSummaryTable.Rows.Clear();

            DataRow fillvolumeRow = resultSummaryTable.NewRow();
            fillvolumeRow[0] = "填方量";
            fillvolumeRow[1] = totalFillVolume.ToString("0.00");
            fillvolumeRow[2] = "立方米";
            resultSummaryTable.Rows.Add(fillvolumeRow);
            DataRow cutvolumeRow = resultSummaryTable.NewRow();
            cutvolumeRow[0] = "挖方量";
            cutvolumeRow[1] = totalExcavationVolume.ToString("0.00");
            cutvolumeRow[2] = "立方米";
            resultSummaryTable.Rows.Add(cutvolumeRow);
            // Net volume is excavation minus fill: cut 120.00 and fill 80.00 give 40.00, and a
            // negative value means more fill than cut.
            DataRow netvolumeRow = resultSummaryTable.NewRow();
            netvolumeRow[0] = "净方量";
            netvolumeRow[1] = (totalExcavationVolume - totalFillVolume).ToString("0.00");
            netvolumeRow[2] = "立方米";
            resultSummaryTable.Rows.Add(netvolumeRow);

            // Average depth rows appear only in design-height mode; in comparison mode the table
            // has three rows.
            if (!IsDoubleComparsion)
            {
                DataRow averageCutHeight = resultSummaryTable.NewRow();
                averageCutHeight[0] = "平均挖方深度";
                // Average cut depth is the mean of negative differences and is therefore negative:
                // −6 over 4 corners gives −1.50, and zero corners give '0'.
                averageCutHeight[1] = cutPntsCount == 0 ? "0" : (cutHeight / cutPntsCount).ToString("0.00");
                averageCutHeight[2] = "米";
                resultSummaryTable.Rows.Add(averageCutHeight);
                DataRow averageFillHeight = resultSummaryTable.NewRow();
                averageFillHeight[0] = "平均填方高度";
                averageFillHeight[1] = fillPntCount == 0 ? "0" : (fillHeight / fillPntCount).ToString("0.00");
                averageFillHeight[2] = "米";
                resultSummaryTable.Rows.Add(averageFillHeight);
            }
        }

        /// <summary>
        /// 清空所有输出数据
        /// </summary>
        public void ClearLayerAndData()
        {
            // Resets per-run state before a new run or on close. averageHeightDiff is not reset
            // here; the next completed run overwrites it.
            step = 0;
            totalExcavationVolume = 0;
            totalFillVolume = 0;
            ResetCompareInvalidLogStats();
            // A fresh set lets corner labels be created again for indexes used by a previous run.
            _existingNames = new HashSet<string>();

            orderPnts.Clear();
            heightDiffPnts.Clear();
            benchmarkHPnts.Clear();
            actualHPnts.Clear();
            zeroLines.Clear();
            fillPnts.Clear();
            cutPnts.Clear();
            fillPolygons.Clear();
            cutPolygons.Clear();
            zeroPolygons.Clear();

            resultSummaryTable.Rows.Clear();

            cellDataTable.Rows.Clear();
            // The header row is re-added so row 0 stays the sub-column header, with geographic
            // captions again even if a projected export had changed it.
            var firstRow = cellDataTable.NewRow();
            firstRow.ItemArray = new object[] { " ", "经度", "纬度", "高程", " ", " ", "填方", "挖方", "填方", "挖方" };
            cellDataTable.Rows.Add(firstRow);
            // Overlays go last: their files are deleted and their entries reset to null.
            LcadLayerDispose();
        }

        /// <summary>
        /// 删除lcad图层显示
        /// </summary>
        private void LcadLayerDispose()
        {
            // Each non-null overlay has its file deleted, is removed from both the overlay
            // collection and the scene, and is disposed.
            foreach (var item in lcadLayersDic)
            {
                if (item.Value == null)
                {
                    continue;
                }
                if (File.Exists(item.Value?.Url))
                {
                    File.Delete(item.Value.Url);
                }

                VelviVio.Instance.MainForm.GlobeControl.OverlayImageryCollection.Remove(item.Value);
                VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Remove(item.Value);
                lcadLayersDic[item.Key]?.Dispose();
            }

            // Entries are reset after the loop, because assigning through the indexer while
            // enumerating the same dictionary can invalidate the enumerator. The five keys must
            // stay present for SetLCADLayerVisible and CreateLcad.
            lcadLayersDic["cornerPntsLcad"] = null;
            lcadLayersDic["fillAreaLcad"] = null;
            lcadLayersDic["excavationAreaLcad"] = null;
            lcadLayersDic["zeroLinesLcad"] = null;
            lcadLayersDic["zeroVolumeLcad"] = null;
        }

        /// <summary>
        /// 创建网格角点文本要素
        /// </summary>
        /// <param name="cornerPoint"></param>
        /// <param name="cornerPntsGroup"></param>
        private void CreateCornerText(CornerPoint cornerPoint, FeatureGroup cornerPntsGroup)
        {
            // The set lookup is skipped while orderPnts is empty, that is, for the first label
            // after a clear. From then on a repeated CornerIndex returns early, so a corner shared
            // by up to four cells is labelled once.
            if (orderPnts.Count > 0)
            {
                bool hasExist = _existingNames.Contains(cornerPoint.CornerIndex.ToString());
                if (hasExist)
                {
                    return;
                }
            }
            _existingNames.Add(cornerPoint.CornerIndex.ToString());

            PointGeometry pointGeometry = new PointGeometry();
            // All label features share this position at the design (or phase-2) height; only their
            // alignment separates them around the point.
            pointGeometry.Position = new GeoPoint(cornerPoint.geoPoint.Longitude, cornerPoint.geoPoint.Latitude, cornerPoint.DesignHeight);

            //点位序号
            Feature numberTextFeature = new Feature();
            // Here the number label goes only into orderPnts; ExtractElevation later renumbers
            // these and adds left-bottom copies to the overlay group.
            numberTextFeature.Name = cornerPoint.CornerIndex.ToString();
            numberTextFeature.Geometry = pointGeometry.Clone();
            numberTextFeature.Style = BaseEarthworkStyle.orderNumPntStyle.Clone();
            numberTextFeature.Style.LabelSymbol.HorizontalOrigin = HorizontalOrigin.Right;
            numberTextFeature.Style.LabelSymbol.VerticalOrigin = VerticalOrigin.Top;

            orderPnts.Add(numberTextFeature);
            //设计高程
            Feature designHGroundTextFeature = new Feature();
            // Rounded half away from zero to two places, so 12.346 shows as 12.35.
            designHGroundTextFeature.Name = Math.Round(cornerPoint.DesignHeight, 2, MidpointRounding.AwayFromZero).ToString();
            designHGroundTextFeature.Geometry = pointGeometry.Clone();
            designHGroundTextFeature.Style = BaseEarthworkStyle.designHPntStyle.Clone();
            cornerPntsGroup.Add(designHGroundTextFeature);

            // Export copies get their own alignment: design height left-bottom, actual height
            // left-top and difference right-bottom. The overlay copies keep their style defaults.
            var benchmarkH = designHGroundTextFeature.Clone();
            benchmarkH.Style.LabelSymbol.HorizontalOrigin = HorizontalOrigin.Left;
            benchmarkH.Style.LabelSymbol.VerticalOrigin = VerticalOrigin.Bottom;
            benchmarkHPnts.Add(benchmarkH);

            //实际高程
            Feature actualHGroundTextFeature = new Feature();
            actualHGroundTextFeature.Name = Math.Round(cornerPoint.geoPoint.Height, 2, MidpointRounding.AwayFromZero).ToString();
            actualHGroundTextFeature.Geometry = pointGeometry.Clone();
            actualHGroundTextFeature.Style = BaseEarthworkStyle.actualHPntStyle.Clone();
            cornerPntsGroup.Add(actualHGroundTextFeature);
            var actualH = actualHGroundTextFeature.Clone();
            actualH.Style.LabelSymbol.HorizontalOrigin = HorizontalOrigin.Left;
            actualH.Style.LabelSymbol.VerticalOrigin = VerticalOrigin.Top;
            actualHPnts.Add(actualH);

            //高程差
            Feature heightDtextFeature = new Feature();
            // Difference of the two rounded heights: 12.346 and 10.004 give 12.35 − 10.00 =
            // '2.35', and a positive value means the target lies above the actual height.
            heightDtextFeature.Name = (Math.Round(cornerPoint.DesignHeight, 2, MidpointRounding.AwayFromZero) - Math.Round(cornerPoint.geoPoint.Height, 2, MidpointRounding.AwayFromZero)).ToString("0.00");
            heightDtextFeature.Geometry = pointGeometry.Clone();
            heightDtextFeature.Style = BaseEarthworkStyle.heightDifPntStyle.Clone();
            cornerPntsGroup.Add(heightDtextFeature);

            var heightDifPnt = heightDtextFeature.Clone();
            heightDifPnt.Style.LabelSymbol.HorizontalOrigin = HorizontalOrigin.Right;
            heightDifPnt.Style.LabelSymbol.VerticalOrigin = VerticalOrigin.Bottom;
            heightDiffPnts.Add(heightDifPnt);
        }

        /// <summary>
        /// 对计算过程进度的刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgressBar_ProgressEvent(object sender, DalnoLin.Data.ProgressEventArgs e)
        {
            // Calculator messages move step to fixed stages: grid creation sets 2 and volume
            // calculation sets 3. Any other message keeps the current step.
            switch (e.Message)
            {
                case "创建方格网":
                    step = 2;
                    break;
                case "计算方格网体积":
                    step = 3;
                    break;
                default:
                    break;
            }
            // Combined progress is (stage ratio + step) / totalStep. Ratio 0.5 during volume
            // calculation gives (0.5 + 3) / 8 = 0.4375.
            var _pecent = (e.Ratio + step) / totalStep;

            // Forwarded with a null sender and only the ratio; the original message is not passed
            // on.
            CalculateProgressEvent?.Invoke(null, new DalnoLin.Data.ProgressEventArgs(_pecent));
        }
        /// <summary>
        /// The LCAD converter raises a one-argument event; this adapter feeds it into the same
        /// progress path.
        /// </summary>
        private void LcadConvertor_BIDGetProgressInfoEvent(DalnoLin.Data.ProgressEventArgs e)
        {
            ProgressBar_ProgressEvent(null, e);
        }

        /// <summary>
        /// 选择图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void lookupAnalysisLayers_EditValueChanged(object sender, EventArgs e)
        {
            // Shared by the layer look-ups; the control's EditValue is expected to be an
            // AnalysisLayerInfo.
            var cbx = sender as LookUpEdit;

            // A hidden layer triggers a prompt; declining it restores the previous value.
            bool result = CheckLayerState((cbx.EditValue as AnalysisLayerInfo).LayerObj);
            if (result) //图层显示状态为true
            {
                if ((cbx.EditValue as AnalysisLayerInfo).IsIntersect)  //与绘制的面相交
                {
                    // The control name decides which period is set in 两期对比; the single-period
                    // window's look-up sets the layer sampled against the design height.
                    if (cbx.Name.Equals("lookupPhase1AnalysisLayers") || !IsDoubleComparsion)
                    {
                        // DoValidate commits the new value on the control after the period's layer
                        // is stored.
                        sourceLayerInfo1 = cbx.EditValue as AnalysisLayerInfo;
                        cbx.DoValidate();
                    }
                    else
                    {
                        sourceLayerInfo2 = cbx.EditValue as AnalysisLayerInfo;
                        cbx.DoValidate();
                    }
                    // Listeners receive the chosen layer's Url with a visible flag of true.
                    LayerVisibleChanged?.Invoke(null, new LayerVisibleChangedEventArgs((cbx.EditValue as AnalysisLayerInfo).LayerObj.Url, true));
                }
                else
                {
                    // A layer that does not intersect gets a message, and then the old value is
                    // put back.
                    XtraMessageBox.Show(this.FuncForm, "请选择在计算范围面内的倾斜模型或地形数据。", "提示", MessageBoxButtons.OK);
                    // The handler is detached while restoring the old value so the change does not
                    // run this method again, then reattached.
                    cbx.EditValueChanged -= lookupAnalysisLayers_EditValueChanged;
                    cbx.EditValue = cbx.OldEditValue;
                    cbx.EditValueChanged += lookupAnalysisLayers_EditValueChanged;
                }
            }
            else
            {
                cbx.EditValueChanged -= lookupAnalysisLayers_EditValueChanged;
                cbx.EditValue = cbx.OldEditValue;
                cbx.EditValueChanged += lookupAnalysisLayers_EditValueChanged;
            }
        }

        /// <summary>
        /// 检查选择的的图层的显示状态并返回其状态
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public bool CheckLayerState(Layer layer)
        {
            // Only hidden layers prompt. A layer the user agrees to show is remembered once, so
            // AfterFormClosed can restore it from its tree node.
            if (!layer.Show)
            {
                if (XtraMessageBox.Show(this.FuncForm, "该图层在场景中为未显示状态，是否显示\r\n该图层?", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    layer.Show = true;
                    if (!changeVisibleLayer.Contains(layer))
                    {
                        changeVisibleLayer.Add(layer);
                    }
                    return true;
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 控制土方计算结果图层的显隐
        /// </summary>
        /// <param name="key">存储图层的字典的key</param>
        /// <param name="visible">显隐状态</param>
        public void SetLCADLayerVisible(string key, bool visible)
        {
            // Keys are the five names in lcadLayersDic; an unknown key throws, and a key whose
            // overlay was never built is ignored.
            if (lcadLayersDic[key] != null)
            {
                lcadLayersDic[key].Show = visible;
            }
        }

        /// <summary>
        /// 导出土方量到xls表格
        /// </summary>
        /// <param name="useCoord">是否使用坐标系转换</param>
        /// <param name="coordinateInfo">坐标系信息</param>
        public void ExportXlsx(bool useCoord, CoordinateSystem.CoordinateInfo coordinateInfo)
        {
            try
            {
                if (cellDataTable.Rows.Count > 0)
                {
                    SaveFileDialog targetFileDialog = new SaveFileDialog();
                    // The filter lists .xls first. The suggested name is the phase-1 layer's file
                    // name plus '_土方量.xls', in that layer's folder.
                    targetFileDialog.Filter = ".xls|*.xls|.xlsx|*.xlsx|.csv|*.csv";
                    targetFileDialog.InitialDirectory = Path.GetDirectoryName(sourceLayerInfo1.LayerObj.Url);
                    targetFileDialog.FileName = $"{Path.GetFileNameWithoutExtension(sourceLayerInfo1.LayerObj.Url)}_土方量.xls";
                    if (targetFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Usage event codes differ for comparison and single-period exports;
                        // BuriedMgr may be absent, and CatchBuriedException wraps the call.
                        int code = IsDoubleComparsion ? 5093 : 5071;
                        // 埋点
                        VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(code, true, new Dictionary<string, string>
                        {
                            { "fillVolume", totalFillVolume.ToString("0.00") },
                            { "cutVolume", totalExcavationVolume.ToString("0.00") }
                        }));

                        // 根据 useCoord 决定是否转换坐标
                        if (useCoord && coordinateInfo?.Project != null)
                        {
                            // Converting to projected coordinates changes the rows in place, so a
                            // later export sees the projected values; those (beyond ±180) are not
                            // projected again.
                            var dataRow = cellDataTable.Rows[0];
                            // Row 0 captions switch to X, Y, Z for the projected form.
                            dataRow.ItemArray = new object[] { " ", "X", "Y", "Z（内插值）", " ", " ", "填方", "挖方", "填方", "挖方" };
                            for (int i = 1; i < cellDataTable.Rows.Count; i++)
                            {
                                Point3d pnt3d = new Point3d();
                                var rowData = cellDataTable.Rows[i];
                                if (Math.Abs(Convert.ToDouble(rowData[1])) > 180) continue;
                                var geoPnt = new GeoPoint(Convert.ToDouble(rowData[1]), Convert.ToDouble(rowData[2]), Convert.ToDouble(rowData[3]));
                                // Converts the longitude, latitude and height read back from the
                                // row strings; the projected X, Y, Z are written over the same
                                // cells.
                                CoordinateSystem.CoordinateHelper.LatLong2Prj(coordinateInfo, geoPnt, out pnt3d);
                                rowData[1] = pnt3d.X;
                                rowData[2] = pnt3d.Y;
                                rowData[3] = pnt3d.Z;
                            }
                        }
                        else
                        {
                            // 检查数据是几何数据
                            if (Math.Abs(Convert.ToDouble(cellDataTable.Rows[1][1])) > 180)
                            {
                                // The first data row decides. If its longitude is beyond ±180, the
                                // table holds projected values from an earlier export, and every
                                // row is converted back with the given coordinate info.
                                var dataRow = cellDataTable.Rows[0];
                                dataRow.ItemArray = new object[] { " ", "经度", "纬度", "高程", " ", " ", "填方", "挖方", "填方", "挖方" };
                                for (int i = 1; i < cellDataTable.Rows.Count; i++)
                                {
                                    GeoPoint geoPnt = new GeoPoint();
                                    var rowData = cellDataTable.Rows[i];
                                    Point3d pnt3d = new Point3d(Convert.ToDouble(rowData[1]), Convert.ToDouble(rowData[2]), Convert.ToDouble(rowData[3]));
                                    CoordinateSystem.CoordinateHelper.Prj2LatLong(coordinateInfo, pnt3d, out geoPnt);
                                    rowData[1] = geoPnt.Longitude;
                                    rowData[2] = geoPnt.Latitude;
                                    rowData[3] = geoPnt.Height;
                                }
                            }
                        }
                        var path = targetFileDialog.FileName;
                        // CSV output goes through ExcelHelp with a copy of the table; other
                        // extensions go to CreateExcelData.
                        if (Path.GetExtension(path).ToLower().Equals(".csv"))
                        {
                            DataSet dataSet = new DataSet();
                            dataSet.Tables.Add(cellDataTable.Copy());
                            ExcelHelp.CreateNewExcel(path, dataSet);
                        }
                        else
                        {
                            CreateExcelData(path);
                        }

                        // Success is judged only by the file existing afterwards.
                        if (File.Exists(path))
                        {
                            XtraMessageBoxArgs args = MessageArgs.GetYesCancel(this.FuncForm,
                                                                    "提示",
                                                                    "      另存成功！  ",
                                                                    MessageBoxIcon.None,
                                                                    " 打开文件夹 ", "确定");
                            if (XtraMessageBox.Show(args) == DialogResult.Yes)
                            {
                                // Opens Explorer with the saved file selected.
                                System.Diagnostics.Process.Start("explorer.exe", $@"/select,""{path.Replace("/", "\\").Replace(@"\", "\\")}");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Builds one feature group whose features carry a CADLayerName attribute, which
        /// ProcessingVectorToCAD uses to sort them into CAD layers, then writes a DWG.
        /// </summary>
        public void ExportCAD(CoordinateSystem.CoordinateInfo coordinateInfo)
        {
            SaveFileDialog targetFileDialog = new SaveFileDialog();
            targetFileDialog.Filter = "*.dwg|*.dwg";
            targetFileDialog.InitialDirectory = Path.GetDirectoryName(sourceLayerInfo1.LayerObj.Url);
            targetFileDialog.FileName = $"{Path.GetFileNameWithoutExtension(sourceLayerInfo1.LayerObj.Url)}_土方量.dwg";
            if (targetFileDialog.ShowDialog() == DialogResult.OK)
            {
                // 埋点
                int code = IsDoubleComparsion ? 5094 : 5072;
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(code, true, new Dictionary<string, string>
                {
                    { "fillVolume", totalFillVolume.ToString("0.00") },
                    { "cutVolume", totalExcavationVolume.ToString("0.00") }
                }));

                // Integer division: sizes 12–23 give 1 and 24–35 give 2, while sizes under 12 give
                // 0, which is replaced by 0.2.
                double fontScale = fillCutTextSize / 12 == 0 ? 0.2 : fillCutTextSize / 12; //字体转换为米单位
                var targetPath = targetFileDialog.FileName;

                // Result texts are placed relative to the south-west of the polygon's extent; the
                // middle longitude picks a default projection when none is given.
                var extent = BoundingRegion.FromPoints(polygon.Hierarchy.Positions).Rectangle;
                var midLongitude = (extent.West + extent.East) / 2;
                // Line spacing for the result texts grows with fontScale: fontScale 1 gives
                // 0.00001798, and text n sits n spacings below the south edge.
                var height = fontScale * 2 * 0.00000899;
                // dataLayer gives the group a parent with the CADLayerName field declared; it is
                // disposed after the export.
                FeatureLayer dataLayer = new FeatureLayer();
                dataLayer.AddAttributeField("CADLayerName", AttributeType.String);
                FeatureGroup cadFg = new FeatureGroup();
                cadFg.SetAttribute("CADLayerName", "组");
                dataLayer.Root.Add(cadFg);

                #region 添加结果面积文本信息到 0线图层
                // 创建点要素
                var resultStyle = BaseEarthworkStyle.fillVolumePntStyle.Clone();
                resultStyle.LabelSymbol.FillColor = System.Drawing.Color.FromArgb(6, 213, 9);
                // Result texts use half the fill/cut label size, rounded half away from zero, so
                // 15 gives 8 and 12 gives 6.
                resultStyle.LabelSymbol.FontSize = (int)Math.Round(fillCutTextSize / 2.0, 0, MidpointRounding.AwayFromZero);//文本每个制表符固定为11个字体大小的空格
                // Corner and volume labels are also exported at half size, through
                // AddFeatureToFeatureGroup's fontSize argument.
                var cpTextNum = (int)Math.Round(cornerTextSize / 2.0, 0, MidpointRounding.AwayFromZero);
                var fillCutTextNum = (int)Math.Round(fillCutTextSize / 2.0, 0, MidpointRounding.AwayFromZero);
                var pntFtr = new Feature
                {
                    Geometry = new PointGeometry
                    {
                        Position = new DalnoLin.Data.GeoPoint(extent.West - 0.000018, extent.South - (height), 0)
                    },
                    Style = resultStyle.Clone(),
                };
                // First of four result lines: total area, fill, cut and average height difference,
                // each to two places.
                pntFtr.Name = $"总面积：{totalArea.ToString("0.00")}";
                pntFtr.SetAttribute("CADLayerName", "结果");
                cadFg.Add(pntFtr);
                var pntFtr2 = new Feature
                {
                    Geometry = new PointGeometry
                    {
                        Position = new DalnoLin.Data.GeoPoint(extent.West - 0.000018, extent.South - (height * 2), 0)
                    },
                    Style = resultStyle.Clone(),
                };
                pntFtr2.Name = $"总填方：{totalFillVolume.ToString("0.00")}";
                pntFtr2.SetAttribute("CADLayerName", "结果");
                cadFg.Add(pntFtr2);
                var pntFtr3 = new Feature
                {
                    Geometry = new PointGeometry
                    {
                        Position = new DalnoLin.Data.GeoPoint(extent.West - 0.000018, extent.South - (height * 3), 0)
                    },
                    Style = resultStyle.Clone(),
                };
                pntFtr3.Name = $"总挖方：{totalExcavationVolume.ToString("0.00")}";
                pntFtr3.SetAttribute("CADLayerName", "结果");
                cadFg.Add(pntFtr3);
                var pntFtr4 = new Feature
                {
                    Geometry = new PointGeometry
                    {
                        Position = new DalnoLin.Data.GeoPoint(extent.West - 0.000018, extent.South - (height * 4), 0)
                    },
                    Style = resultStyle.Clone(),
                };
                pntFtr4.Name = $"平均高度：{averageHeightDiff.ToString("0.00")}";
                pntFtr4.SetAttribute("CADLayerName", "结果");
                cadFg.Add(pntFtr4);
                #endregion

                // benchmarkHPnts carry design heights and actualHPnts carry actual heights.
                AddFeatureToFeatureGroup(orderPnts, cadFg, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Left, VerticalOrigin.Bottom), cpTextNum, false, "角点序号");
                AddFeatureToFeatureGroup(heightDiffPnts, cadFg, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Left, VerticalOrigin.Top), cpTextNum, false, "高差");
                AddFeatureToFeatureGroup(benchmarkHPnts, cadFg, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Top), cpTextNum, false, "设计高程");
                AddFeatureToFeatureGroup(actualHPnts, cadFg, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), cpTextNum, false, "实际高程");
                // Zero lines are passed with fontSize 0, so their styles keep their own size.
                if (zeroLines.Count > 0) AddFeatureToFeatureGroup(zeroLines, cadFg, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), 0, false, "零线");
                AddFeatureToFeatureGroup(fillPnts, cadFg, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Center, VerticalOrigin.Top), fillCutTextNum, false, "填方量");
                AddFeatureToFeatureGroup(cutPnts, cadFg, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Center, VerticalOrigin.Top), fillCutTextNum, false, "挖方量");

                // Polygons are exported as closed outlines with the outline material of their
                // polygon style, one CAD layer per kind. The stored polygons are cloned first and
                // not modified.
                foreach (var item in fillPolygons)
                {
                    var gonLine = item.Clone();
                    var extrudredGeo = new Feature
                    {
                        Geometry = (gonLine.Geometry as PolygonGeometry).ToClosedPolylineGeometry(),
                        Style = new PolylineStyle
                        {
                            LineSymbol = new LineSymbol
                            {
                                Material = (gonLine.Style as PolygonStyle).PolygonSymbol.OutLineSymbol.Material,
                            }
                        }
                    };
                    var extrudredFeature = extrudredGeo;
                    extrudredFeature.SetAttribute("CADLayerName", "填方面");

                    cadFg.Add(extrudredFeature);
                }
                foreach (var item in cutPolygons)
                {
                    var gonLine = item.Clone();
                    var extrudredGeo = new Feature
                    {
                        Geometry = (gonLine.Geometry as PolygonGeometry).ToClosedPolylineGeometry(),
                        Style = new PolylineStyle
                        {
                            LineSymbol = new LineSymbol
                            {
                                Material = (gonLine.Style as PolygonStyle).PolygonSymbol.OutLineSymbol.Material,
                            }
                        }
                    };
                    var extrudredFeature = extrudredGeo;
                    extrudredFeature.SetAttribute("CADLayerName", "挖方面");
                    cadFg.Add(extrudredFeature);
                }
                foreach (var item in zeroPolygons)
                {
                    var gonLine = item.Clone();
                    var extrudredGeo = new Feature
                    {
                        Geometry = (gonLine.Geometry as PolygonGeometry).ToClosedPolylineGeometry(),
                        Style = new PolylineStyle
                        {
                            LineSymbol = new LineSymbol
                            {
                                Material = (gonLine.Style as PolygonStyle).PolygonSymbol.OutLineSymbol.Material,
                            }
                        }
                    };
                    var extrudredFeature = extrudredGeo;
                    extrudredFeature.SetAttribute("CADLayerName", "无变化面");

                    cadFg.Add(extrudredFeature);
                }

                // Without a projected system, one is chosen from the extent's middle longitude.
                var validCoordinateInfo = coordinateInfo;
                if (coordinateInfo?.Project == null)
                {
                    validCoordinateInfo = CoordinateSystem.CoordinateHelper.RecommendedCoordinateByMeridian(midLongitude);
                }
                // Errors raised by DataProcessing during conversion go to the error log.
                dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
                dataProcessing.ProcessingVectorToCAD(cadFg, targetPath, validCoordinateInfo, "CADLayerName");
                // As with the spreadsheet, success is judged by the file existing.
                if (File.Exists(targetPath))
                {
                    XtraMessageBoxArgs args = MessageArgs.GetYesCancel(this.FuncForm,
                                                            "提示",
                                                            "      导出成功！  ",
                                                            MessageBoxIcon.None,
                                                            " 打开文件夹 ", "确定");
                    if (XtraMessageBox.Show(args) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start("explorer.exe", $@"/select,""{targetPath.Replace("/", "\\").Replace(@"\", "\\")}");
                    }
                }
                dataLayer?.Dispose();
            }
        }

        /// <summary>
        /// /添加要素文本显示设置到要素集（不会改变原要素）
        /// </summary>
        /// <param name="features"></param>
        /// <param name="group"></param>
        /// <param name="alighment"></param>
        /// <param name="fontSize"></param>
        /// <param name="isFeatureLayer">文本要素是否属于矢量数据类型</param>
        /// <param name="cadlayerName"></param>
        private void AddFeatureToFeatureGroup(List<DalnoLin.Data.Feature> features,
            FeatureGroup group, Tuple<HorizontalOrigin, VerticalOrigin> alighment,
            int fontSize = 0, bool isFeatureLayer = false, string cadlayerName = "")
        {
            // Works on clones, so the stored features keep their alignment and size; fontSize 0
            // keeps the style's size.
            foreach (var item in features)
            {
                var temp = item.Clone();
                if (fontSize != 0)
                {
                    temp.Style.LabelSymbol.FontSize = fontSize;
                }
                // For feature-layer output the name goes into a Name attribute and the alignment
                // argument is ignored. Otherwise alignment is applied only to styles that have a
                // label symbol.
                if (isFeatureLayer)
                {
                    temp.SetAttribute("Name", temp.Name);
                }
                else if (temp.Style.LabelSymbol != null)
                {
                    temp.Style.LabelSymbol.HorizontalOrigin = alighment.Item1;
                    temp.Style.LabelSymbol.VerticalOrigin = alighment.Item2;
                }
                // An empty layer name leaves the CADLayerName attribute unset.
                if (!string.IsNullOrEmpty(cadlayerName))
                {
                    temp.SetAttribute("CADLayerName", cadlayerName);
                }
                group.Add(temp);
            }
        }

        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            // An empty error text falls back to a generic message; the exception, when present, is
            // logged with it.
            var msg = string.IsNullOrEmpty(e.ErrorInfo) ? "数据处理失败" : e.ErrorInfo;
            if (e.Exception != null)
                VelviVio.Instance.LogManager.Logger.Error(msg, e.Exception);
            else
                VelviVio.Instance.LogManager.Logger.Error(msg);
        }

        /// <summary>
        /// Writes the results to a TPKG feature layer. It holds one named group per kind, the
        /// boundary polygon with the summary values as attributes, and a point labelled with the
        /// summary text.
        /// </summary>
        public void ExportTpkg()
        {
            SaveFileDialog targetFileDialog = new SaveFileDialog();
            targetFileDialog.Filter = "*.tpkg|*.tpkg";
            targetFileDialog.InitialDirectory = Path.GetDirectoryName(sourceLayerInfo1.LayerObj.Url);
            targetFileDialog.FileName = Path.GetFileNameWithoutExtension(sourceLayerInfo1.LayerObj.Url) + "_土方量.tpkg";
            if (targetFileDialog.ShowDialog() == DialogResult.OK)
            {
                var path = targetFileDialog.FileName;
                // 埋点
                int code = IsDoubleComparsion ? 5095 : 5073;
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(code, true, new Dictionary<string, string>
                {
                    { "fillVolume", totalFillVolume.ToString("0.00") },
                    { "cutVolume", totalExcavationVolume.ToString("0.00") }
                }));
                // An existing file is deleted first, and the layer is then created on that path.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                FeatureLayer tpkgDataLayer = new FeatureLayer(path);
                // Name must be declared because every exported feature gets a Name attribute,
                // since isFeatureLayer is true below.
                tpkgDataLayer.AddAttributeField("Name", AttributeType.String);

                FeatureGroup orderPntsGroup = new FeatureGroup() { Name = "序号" };
                // Point groups get font size 12, while lines and polygons pass 0 and keep their
                // sizes; the alignment tuples are ignored in this mode.
                AddFeatureToFeatureGroup(orderPnts, orderPntsGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), 12, true);
                tpkgDataLayer.Root.Add(orderPntsGroup);

                FeatureGroup heightDifPntsGroup = new FeatureGroup() { Name = "高程差" };
                AddFeatureToFeatureGroup(heightDiffPnts, heightDifPntsGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), 12, true);
                tpkgDataLayer.Root.Add(heightDifPntsGroup);

                FeatureGroup designHPntsGroup = new FeatureGroup() { Name = "设计高程" };
                AddFeatureToFeatureGroup(benchmarkHPnts, designHPntsGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), 12, true);
                tpkgDataLayer.Root.Add(designHPntsGroup);

                FeatureGroup actualHPntsGroup = new FeatureGroup() { Name = "实际高程" };
                AddFeatureToFeatureGroup(actualHPnts, actualHPntsGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), 12, true);
                tpkgDataLayer.Root.Add(actualHPntsGroup);

                if (zeroLines != null && zeroLines.Count > 0)
                {
                    FeatureGroup zeroLinesGroup = new FeatureGroup() { Name = "零线" };
                    AddFeatureToFeatureGroup(zeroLines, zeroLinesGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), 0, true);
                    tpkgDataLayer.Root.Add(zeroLinesGroup);
                }

                FeatureGroup fillPntsGroup = new FeatureGroup() { Name = "填方" };
                AddFeatureToFeatureGroup(fillPnts, fillPntsGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), 12, true);
                tpkgDataLayer.Root.Add(fillPntsGroup);

                FeatureGroup cutPntsGroup = new FeatureGroup() { Name = "挖方" };
                AddFeatureToFeatureGroup(cutPnts, cutPntsGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), 12, true);
                tpkgDataLayer.Root.Add(cutPntsGroup);

                FeatureGroup fillPolygonsGroup = new FeatureGroup() { Name = "填方方格" };
                AddFeatureToFeatureGroup(fillPolygons, fillPolygonsGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), 0, true);
                tpkgDataLayer.Root.Add(fillPolygonsGroup);

                FeatureGroup cutPolygonsGroup = new FeatureGroup() { Name = "挖方方格" };
                AddFeatureToFeatureGroup(cutPolygons, cutPolygonsGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), 0, true);
                tpkgDataLayer.Root.Add(cutPolygonsGroup);

                FeatureGroup zeroPolygonsGroup = new FeatureGroup() { Name = "无变化方格" };
                AddFeatureToFeatureGroup(zeroPolygons, zeroPolygonsGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom), 0, true);
                tpkgDataLayer.Root.Add(zeroPolygonsGroup);

                //保存范围面
                var ftr = polygonFeature.Clone();
                ftr.Name = "范围面";
                ftr.SetAttribute("Name", ftr.Name);
                // Boundary vertices in geocentric coordinates feed the centroid for the summary
                // point.
                var pts = polygon.Hierarchy.Positions.Select(a => a.ToGeocenticPoint3D()).ToList();
                var lmit = "";
                // Each summary row becomes an attribute field, a value on the boundary feature and
                // one label line '<item>:<value> <unit>', joined by CRLF with no trailing break.
                // Values come back from the double column, so 12.50 prints as 12.5.
                for (int i = 0; i < resultSummaryTable.Rows.Count; i++)
                {
                    DataRow dataRow = resultSummaryTable.Rows[i];
                    tpkgDataLayer.AddAttributeField(dataRow[0].ToString(), AttributeType.String);
                    var end = i == resultSummaryTable.Rows.Count - 1 ? "" : "\r\n";
                    lmit += dataRow[0].ToString() + ":" + dataRow[1].ToString() + " " + dataRow[2].ToString() + end;
                    ftr.SetAttribute(dataRow[0].ToString(), dataRow[1].ToString() + " " + dataRow[2].ToString());
                }
                tpkgDataLayer.Root.Add(ftr);

                //保存结果统计
                var p = ComputeCentroid(pts);
                // ComputeCentroid uses only X and Y and returns Z 0, so Z is filled from the
                // vertices' mean before converting back to a geographic point. A zero X or Y means
                // no summary point is written.
                if (p.X != 0 && p.Y != 0)
                {
                    if (p.Z == 0)
                    {
                        p.Z = pts.Average(a => a.Z);
                    }
                    Feature tempFeature = new Feature
                    {
                        Geometry = new PointGeometry
                        {
                            Position = p.GeocenticToGeodeticGeoPnt()
                        },
                        Style = new PointStyle()
                        {
                            LabelSymbol = new TxLabelSymbolStyle(true),
                            HeightReference = HeightReference.RelativeToGround
                        },
                        Name = "填挖方结果",
                        LabelText = lmit
                    };
                    tempFeature.SetAttribute("Name", tempFeature.Name);
                    tpkgDataLayer.Root.Add(tempFeature);
                }


                // Save's bool result decides the success message; the layer is disposed either
                // way.
                var result = tpkgDataLayer.Save();
                tpkgDataLayer?.Dispose();

                if (result)
                {
                    XtraMessageBoxArgs args = MessageArgs.GetYesCancel(this.FuncForm,
                                                            "提示",
                                                            "      导出成功！  ",
                                                            MessageBoxIcon.None,
                                                            " 打开文件夹 ", "确定");
                    if (XtraMessageBox.Show(args) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + path.Replace("/", "\\").Replace(@"\", "\\"));
                    }
                }
            }
        }
        /// <summary>
        /// Area-weighted centroid built by fanning triangles from the first vertex. Each triangle's
        /// signed area times its vertex sum (three times its relative centroid) is accumulated, and
        /// the total is divided by 3 × area.
        /// </summary>
        public Point3d ComputeCentroid(List<Point3d> vertices)
        {
            // A null list or fewer than three points yield the origin, which callers treat as
            // failure.
            if (vertices == null || vertices.Count < 3) return new Point3d();

            double cx = 0, cy = 0, area = 0;

            Point3d p0 = vertices[0];
            for (int i = 1; i < vertices.Count - 1; i++)
            {
                Point3d p1 = vertices[i].GetVectorSubtraction(p0);
                Point3d p2 = vertices[i + 1].GetVectorSubtraction(p0);

                // Signed area from the 2-D cross product; counter-clockwise triangles are
                // positive, and for clockwise input the signs cancel in the final division.
                double triangleArea = (p1.X * p2.Y - p2.X * p1.Y) / 2.0;
                area += triangleArea;

                double centroidX = (0 + p1.X + p2.X);
                double centroidY = (0 + p1.Y + p2.Y);
                cx += triangleArea * centroidX;
                cy += triangleArea * centroidY;
            }

            // A near-zero total area, as with collinear points, is logged and returns the origin.
            if (Math.Abs(area) < 1e-15)
            {
                VelviVio.Instance.LogManager.Logger.Info("多边形面积接近零，无法计算质心");
                return new Point3d();
            }

            // Unit square (0,0),(1,0),(1,1),(0,1): the triangles have areas 0.5 and 0.5 with
            // vertex sums (2,1) and (1,2), so cx = cy = (0.5·2 + 0.5·1) / (3·1) = 0.5.
            cx /= (3.0 * area);
            cy /= (3.0 * area);

            // The fan was built relative to p0, so p0 is added back to give absolute coordinates;
            // Z is left 0.
            cx += p0.X;
            cy += p0.Y;

            return new Point3d(cx, cy, 0);
        }
        /// <summary>
        /// Saves results into the workspace folder. All lists go into one LCAD file with an
        /// auto-incremented name, and a TPKG with the same base name holds the boundary and summary
        /// label. Both are loaded into the scene when the LCAD build succeeds.
        /// </summary>
        public void Save()
        {
            var fileName = Path.GetFileNameWithoutExtension(sourceLayerInfo1.LayerObj.Url);
            // GetAutoIncrementFileName fills the {0} placeholder with a number not yet used by an
            // .lcad file in the work path.
            string namePattern = $"{fileName}土方量_{{0}}.lcad";//用于保存lcad文件
            var lcadPath = FileHelper.GetAutoIncrementFileName(namePattern, VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath, "*.lcad");
            //保存范围面
            var tpkgPath = Path.ChangeExtension(lcadPath, ".tpkg");
            // The TPKG takes the LCAD name, so an older TPKG at that path is deleted before
            // writing.
            if (File.Exists(tpkgPath))
            {
                File.Delete(tpkgPath);
            }
            int code = IsDoubleComparsion ? 5096 : 5089;
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(code, true, new Dictionary<string, string>
            {
                { "fillVolume", totalFillVolume.ToString("0.00") },
                { "cutVolume", totalExcavationVolume.ToString("0.00") }
            }));

            #region 保存Lcad

            FeatureGroup resultGroup = new FeatureGroup();
            // Alignments mirror those of the CAD export. Font sizes stay as set by
            // ResetPntStyleFontSize because fontSize defaults to 0.
            AddFeatureToFeatureGroup(orderPnts, resultGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Left, VerticalOrigin.Bottom));
            AddFeatureToFeatureGroup(heightDiffPnts, resultGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Left, VerticalOrigin.Top));
            AddFeatureToFeatureGroup(benchmarkHPnts, resultGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Top));
            AddFeatureToFeatureGroup(actualHPnts, resultGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom));
            if (zeroLines.Count > 0)
            {
                AddFeatureToFeatureGroup(zeroLines, resultGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Right, VerticalOrigin.Bottom));
            }
            AddFeatureToFeatureGroup(fillPnts, resultGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Center, VerticalOrigin.Top));
            AddFeatureToFeatureGroup(cutPnts, resultGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Center, VerticalOrigin.Top));
            AddFeatureToFeatureGroup(fillPolygons, resultGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Center, VerticalOrigin.Top));
            AddFeatureToFeatureGroup(cutPolygons, resultGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Center, VerticalOrigin.Top));
            AddFeatureToFeatureGroup(zeroPolygons, resultGroup, new Tuple<HorizontalOrigin, VerticalOrigin>(HorizontalOrigin.Center, VerticalOrigin.Top));

            var pts = polygon.Hierarchy.Positions.Select(a => a.ToGeocenticPoint3D()).ToList();

            LcadConvertor lcadConvertor = new LcadConvertor();
            lcadConvertor.SetInputFeatureGroup(resultGroup);
            lcadConvertor.SetOutputFilePath(lcadPath);
            lcadConvertor.SetTextShowPoint(false);
            // The build result is kept; nothing is shown or loaded if it fails, even when the TPKG
            // saves.
            var lcadResult = lcadConvertor.Build();
            VelviVio.Instance.LogManager.Logger.Info($"土方计算 保存lcad 方格网边长：{interval}，角点字号 ：{cornerTextSize} 填挖方结果字号：{fillCutTextSize}");
            #endregion
            FeatureLayer tpkgDataLayer = new FeatureLayer(tpkgPath);
            var ftr = polygonFeature.Clone();
            ftr.Name = "范围面";
            var lmit = "";
            // The summary text is built as in ExportTpkg, but here the rows are not added as
            // attributes.
            for (int i = 0; i < resultSummaryTable.Rows.Count; i++)
            {
                DataRow dataRow = resultSummaryTable.Rows[i];
                var end = i == resultSummaryTable.Rows.Count - 1 ? "" : "\r\n";
                lmit += dataRow[0].ToString() + ":" + dataRow[1].ToString() + " " + dataRow[2].ToString() + end;
            }
            tpkgDataLayer.Root.Add(ftr);

            // Same centroid use and Z fallback as ExportTpkg.
            var p = ComputeCentroid(pts);
            if (p.X != 0 && p.Y != 0)
            {
                if (p.Z == 0)
                {
                    p.Z = pts.Average(a => a.Z);
                }
                Feature tempFeature = new Feature
                {
                    Geometry = new PointGeometry
                    {
                        Position = p.GeocenticToGeodeticGeoPnt()
                    },
                    Style = new PointStyle()
                    {
                        LabelSymbol = new TxLabelSymbolStyle(true),
                        HeightReference = HeightReference.RelativeToGround
                    },
                    Name = "填挖方结果",
                    LabelText = lmit,
                };
                tpkgDataLayer.Root.Add(tempFeature);
            }

            var result = tpkgDataLayer.Save();
            tpkgDataLayer?.Dispose();

            // Both files are added to the scene only after a successful LCAD build, and the TPKG
            // only if its save also succeeded.
            if (lcadResult)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("分析结果已保存到 " + Path.GetFileName(lcadPath) + "文件！", "提示", MessageBoxButtons.OK);
                VelviVio.Instance.MainForm.GlobeControl.AddData(lcadPath, null);
                if (result)
                {
                    VelviVio.Instance.MainForm.GlobeControl.AddData(tpkgPath, null);
                }
            }
        }

        public bool HasOldData()
        {
            // Same test as HasData: any stored fill, cut or zero polygon counts as a previous
            // result.
            if (fillPolygons.Count > 0 || cutPolygons.Count > 0 || zeroPolygons.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Skip rule shared with LogCompareSkippedGridCells. In comparison mode, a cell is skipped
        /// when any corner is not PreciseComparison and is IsHeightInvalid; single-period mode
        /// never skips.
        /// </summary>
        private bool IsCompareInvalidSkippedCell(GridCell cell)
        {
            if (!IsDoubleComparsion || cell == null)
            {
                return false;
            }
            return cell.CornerPoints.Any(p => !p.PreciseComparison && p.IsHeightInvalid);
        }

        private void ResetCompareInvalidLogStats()
        {
            // Called when each comparison report starts and from ClearLayerAndData, so counts do
            // not carry over between runs.
            _compareLogSkipCellCount = 0;
            _compareLogTotalCellCount = 0;
            _compareLogCellsOnlyPhase1 = 0;
            _compareLogCellsOnlyPhase2 = 0;
            _compareLogCellsWithBothInvalidCorner = 0;
            _compareLogPseudoFillVolume = 0;
            _compareLogPseudoCutVolume = 0;
        }

        private bool IsCompareInvalidHeight(double height)
        {
            // Exact equality with −99999; a nearby value such as −99998.9 is treated as a real
            // height.
            return height == CompareInvalidHeightValue;
        }

        private double GetPseudoCompareHeight(double height)
        {
            // Zero substitution used by the pseudo-volume figures: an invalid height counts as 0.
            return IsCompareInvalidHeight(height) ? 0 : height;
        }

        private string FormatCompareHeightForLog(double height)
        {
            // Invalid heights print as −99999, real ones with two decimals.
            return IsCompareInvalidHeight(height) ? CompareInvalidHeightValue.ToString("0") : height.ToString("0.00");
        }

        /// <summary>
        /// 模拟旧逻辑：无效高程按 0 参与平均高差与方量计算
        /// </summary>
        private void CalcPseudoCellVolume(GridCell cell, out double pseudoFill, out double pseudoCut)
        {
            // Estimates the volume a skipped cell would have produced with invalid heights read as
            // 0; the figure is used only in log output.
            pseudoFill = 0;
            pseudoCut = 0;
            if (cell == null || cell.CornerPoints == null || cell.CornerPoints.Length == 0)
            {
                return;
            }
            // At most four corners are used, and the sum is divided by 4 whatever the count.
            int cornerCount = cell.CornerPoints.Length >= 4 ? 4 : cell.CornerPoints.Length;
            double sum = 0;
            for (int k = 0; k < cornerCount; k++)
            {
                CornerPoint one = cell.CornerPoints[k];
                double refHeight = GetPseudoCompareHeight(one.geoPoint.Height);
                double conHeight = GetPseudoCompareHeight(one.DesignHeight);
                sum += conHeight - refHeight;
            }
            // One corner with phase 1 invalid (read as 0) and phase 2 at 50, the others equal: the
            // sum is 50 and the average 12.5, and GridSize 5 gives area 25, so pseudoFill is
            // 312.5.
            double avg = sum / 4d;
            double gridSize = cell.GridSize;
            double area = gridSize * gridSize;
            if (avg > 0)
            {
                pseudoFill = Math.Abs(avg) * area;
            }
            else if (avg < 0)
            {
                pseudoCut = Math.Abs(avg) * area;
            }
        }

        private string GetCompareCellSpatialStatusText(GridCell cell)
        {
            // Log label: Inside if every corner is Inside, Outside if every one is Outside, else
            // Intersect. Empty corners return Unknown first, because All is true on an empty set.
            if (cell == null || cell.CornerPoints == null || cell.CornerPoints.Length == 0)
            {
                return "Unknown";
            }
            if (cell.CornerPoints.All(p => p.enumStatus == EnumGeometrySpatialStatus.Inside))
            {
                return "Inside";
            }
            if (cell.CornerPoints.All(p => p.enumStatus == EnumGeometrySpatialStatus.Outside))
            {
                return "Outside";
            }
            return "Intersect";
        }

        private void LogCompareInvalidElevationReport(GeoPoint[,] referenceArray, GeoPoint[,] contrastArray)
        {
            // Scans both sample matrices point by point before the grid exists. It counts invalid
            // heights per phase, their overlap and whether they fall inside the polygon, then logs
            // the counts, up to 30 sample lines and warnings.
            if (referenceArray == null || contrastArray == null)
            {
                return;
            }
            // Starts this run's counters from zero; the cell total below is an estimate that
            // LogCompareSkippedGridCells replaces later.
            ResetCompareInvalidLogStats();
            var logger = VelviVio.Instance.LogManager.Logger;
            // Dimensions come from the phase-1 matrix, and the phase-2 matrix is read at the same
            // indexes, so both samplings must produce the same shape.
            int rows = referenceArray.GetLength(0);
            int cols = referenceArray.GetLength(1);
            int pntTotal = referenceArray.Length;
            // Cells lie between sample points, so 11 × 21 samples give 10 × 20 = 200 cells; a
            // single row or column gives 0.
            int gridCellCount = rows > 1 && cols > 1 ? (rows - 1) * (cols - 1) : 0;
            _compareLogTotalCellCount = gridCellCount;

            string inPhase1Caption = sourceLayerInfo1 != null ? sourceLayerInfo1.LayerCaption : string.Empty;
            string inPhase2Caption = sourceLayerInfo2 != null ? sourceLayerInfo2.LayerCaption : string.Empty;
            string inPhase1Url = sourceLayerInfo1 != null && sourceLayerInfo1.LayerObj != null ? sourceLayerInfo1.LayerObj.Url : string.Empty;
            string inPhase2Url = sourceLayerInfo2 != null && sourceLayerInfo2.LayerObj != null ? sourceLayerInfo2.LayerObj.Url : string.Empty;
            bool inLayer1Intersect = sourceLayerInfo1 != null && sourceLayerInfo1.IsIntersect;
            bool inLayer2Intersect = sourceLayerInfo2 != null && sourceLayerInfo2.IsIntersect;

            logger.Info($"{CompareInvalidLogTag} 任务开始 一期图层={inPhase1Caption} Url={inPhase1Url} 二期图层={inPhase2Caption} Url={inPhase2Url} 采样间距={interval}m 范围面面积={totalArea:F2}㎡ 采样矩阵行={rows} 列={cols} 采样点={pntTotal} 格网={gridCellCount} 一期IsIntersect={inLayer1Intersect} 二期IsIntersect={inLayer2Intersect}");

            int invalidPhase1Count = 0;
            int invalidPhase2Count = 0;
            int onlyPhase1InvalidCount = 0;
            int onlyPhase2InvalidCount = 0;
            int bothInvalidCount = 0;
            int validBothCount = 0;
            int invalidInsideRectCount = 0;
            int invalidOutsideRectCount = 0;

            System.Text.StringBuilder sampleLines = new System.Text.StringBuilder();
            int logged = 0;

            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < cols; col++)
                {
                    double phase1Height = referenceArray[row, col].Height;
                    double phase2Height = contrastArray[row, col].Height;
                    bool phase1Bad = IsCompareInvalidHeight(phase1Height);
                    bool phase2Bad = IsCompareInvalidHeight(phase2Height);
                    if (phase1Bad)
                    {
                        invalidPhase1Count++;
                    }
                    if (phase2Bad)
                    {
                        invalidPhase2Count++;
                    }
                    // Each point lands in exactly one of four classes, while the per-phase
                    // counters above count a both-invalid point once in each phase.
                    if (phase1Bad && phase2Bad)
                    {
                        bothInvalidCount++;
                    }
                    else if (phase1Bad)
                    {
                        onlyPhase1InvalidCount++;
                    }
                    else if (phase2Bad)
                    {
                        onlyPhase2InvalidCount++;
                    }
                    else
                    {
                        validBothCount++;
                    }

                    // Valid points need no location test and no sample line.
                    if (!phase1Bad && !phase2Bad)
                    {
                        continue;
                    }

                    // The location comes from the phase-1 point and is tested against the drawn
                    // polygon; a missing polygon or a failed test counts the point as outside.
                    GeoPoint rectPnt = referenceArray[row, col];
                    bool insideRect = false;
                    if (polygon != null)
                    {
                        Point2d[] testPnts = new[] { new Point2d(rectPnt.Longitude, rectPnt.Latitude) };
                        if (GeometryUtility.IsPointsWithinPolygon(testPnts, polygon, out bool[] testResults) && testResults.Length > 0)
                        {
                            insideRect = testResults[0];
                        }
                    }
                    if (insideRect)
                    {
                        invalidInsideRectCount++;
                    }
                    else
                    {
                        invalidOutsideRectCount++;
                    }

                    // Past the cap, invalid points are still counted above but not listed.
                    if (logged >= CompareInvalidSampleLogMax)
                    {
                        continue;
                    }
                    string classifyText;
                    if (phase1Bad && phase2Bad)
                    {
                        classifyText = "均无效";
                    }
                    else if (phase1Bad)
                    {
                        classifyText = "仅一期无效";
                    }
                    else
                    {
                        classifyText = "仅二期无效";
                    }
                    sampleLines.AppendLine($"    [i={row},j={col}] ({rectPnt.Longitude.ToFormatDegree()},{rectPnt.Latitude.ToFormatDegree()}) 一期H={FormatCompareHeightForLog(phase1Height)} 二期H={FormatCompareHeightForLog(phase2Height)} 分类={classifyText} 范围面内={(insideRect ? "是" : "否")}");
                    logged++;
                }
            }

            int invalidUnionCount = invalidPhase1Count + invalidPhase2Count;
            // The combined ratio is over both phases' points. 100 points with 3 invalid in phase 1
            // and 9 in phase 2 give 12 / 200 = 6%, which is above 5 and triggers the first
            // warning.
            double invalidUnionRatio = pntTotal == 0 ? 0 : invalidUnionCount * 100d / (2d * pntTotal);
            // Per-phase ratios are over one matrix: 9 invalid of 100 gives 9%.
            double invalidPhase1Ratio = pntTotal == 0 ? 0 : invalidPhase1Count * 100d / pntTotal;
            double invalidPhase2Ratio = pntTotal == 0 ? 0 : invalidPhase2Count * 100d / pntTotal;

            logger.Info($"{CompareInvalidLogTag} 无效采样点：一期 {invalidPhase1Count}/{pntTotal} ({invalidPhase1Ratio:F2}%)，二期 {invalidPhase2Count}/{pntTotal} ({invalidPhase2Ratio:F2}%)，合计占比 {invalidUnionRatio:F2}%");
            logger.Info($"{CompareInvalidLogTag} 无效分类(采样点)：仅一期无效={onlyPhase1InvalidCount} 仅二期无效={onlyPhase2InvalidCount} 两期均无效={bothInvalidCount} 两期均有效={validBothCount}");
            logger.Info($"{CompareInvalidLogTag} 无效点空间(相对用户范围面)：面内无效={invalidInsideRectCount} 面外无效={invalidOutsideRectCount}");

            if (logged > 0)
            {
                logger.Info($"{CompareInvalidLogTag} 无效采样点样例(最多{CompareInvalidSampleLogMax})：");
                logger.Info(sampleLines.ToString());
            }

            // Warnings: a combined share above 5%, any point invalid in only one phase, and
            // invalid points inside the polygon above 5% of all points.
            if (invalidUnionRatio > 5)
            {
                logger.Warn($"{CompareInvalidLogTag} 无效采样点合计占比 {invalidUnionRatio:F2}% 超过 {CompareInvalidWarnRatio:P0}，两期对比方量可信度下降");
            }
            if (onlyPhase1InvalidCount + onlyPhase2InvalidCount > 0)
            {
                logger.Warn($"{CompareInvalidLogTag} 存在单期无效采样点(仅一期={onlyPhase1InvalidCount} 仅二期={onlyPhase2InvalidCount})，旧逻辑(-99999→0)曾易产生伪方量");
            }
            if (pntTotal > 0 && invalidInsideRectCount * 100d / pntTotal > 5)
            {
                logger.Warn($"{CompareInvalidLogTag} 用户范围面内无效采样点 {invalidInsideRectCount}/{pntTotal} ({invalidInsideRectCount * 100d / pntTotal:F2}%) 偏高，请检查两期覆盖范围");
            }
        }

        /// <summary>
        /// 格网跳过明细（方格网创建之后、体积计算之前输出，避免与 ToList 重复）
        /// </summary>
        private void LogCompareSkippedGridCells(List<GridCell> gridCells)
        {
            // Walks the built grid with the same skip rule as the cell loop and counts skipped
            // cells by kind of invalid corner. It sums the zero-substitution estimate, logs a
            // summary plus up to 100 detailed cells, and keeps the results in the _compareLog
            // fields for the end summary.
            if (gridCells == null || gridCells.Count == 0)
            {
                return;
            }
            var logger = VelviVio.Instance.LogManager.Logger;
            // Replaces the estimate from the sample matrix with the real number of cells.
            _compareLogTotalCellCount = gridCells.Count;

            int skipCount = 0;
            int skipWithOnlyPhase1InvalidCount = 0;
            int skipWithOnlyPhase2InvalidCount = 0;
            int skipWithBothInvalidCornerCount = 0;
            double pseudoFillSum = 0;
            double pseudoCutSum = 0;

            System.Text.StringBuilder skipDetailLines = new System.Text.StringBuilder();
            int skipDetailCount = 0;
            for (int i = 0; i < gridCells.Count; i++)
            {
                GridCell cell = gridCells[i];
                // Same predicate as IsCompareInvalidSkippedCell, so the skipped count matches the
                // cells left out of the results.
                bool hasInvalidCorner = cell.CornerPoints.Any(p => !p.PreciseComparison && p.IsHeightInvalid);
                if (!hasInvalidCorner)
                {
                    continue;
                }

                skipCount++;

                bool hasOnlyPhase1InvalidCorner = false;
                bool hasOnlyPhase2InvalidCorner = false;
                bool hasBothInvalidCorner = false;
                int cornerCount = cell.CornerPoints.Length >= 4 ? 4 : cell.CornerPoints.Length;
                for (int k = 0; k < cornerCount; k++)
                {
                    CornerPoint cp = cell.CornerPoints[k];
                    // Phase 1 is read from geoPoint.Height and phase 2 from DesignHeight. The
                    // flags are per cell, so a cell with several kinds of invalid corner counts in
                    // several classes.
                    bool phase1Bad = IsCompareInvalidHeight(cp.geoPoint.Height);
                    bool phase2Bad = IsCompareInvalidHeight(cp.DesignHeight);
                    if (phase1Bad && phase2Bad)
                    {
                        hasBothInvalidCorner = true;
                    }
                    else if (phase1Bad)
                    {
                        hasOnlyPhase1InvalidCorner = true;
                    }
                    else if (phase2Bad)
                    {
                        hasOnlyPhase2InvalidCorner = true;
                    }
                }
                if (hasOnlyPhase1InvalidCorner)
                {
                    skipWithOnlyPhase1InvalidCount++;
                }
                if (hasOnlyPhase2InvalidCorner)
                {
                    skipWithOnlyPhase2InvalidCount++;
                }
                if (hasBothInvalidCorner)
                {
                    skipWithBothInvalidCornerCount++;
                }

                double pseudoFill;
                double pseudoCut;
                CalcPseudoCellVolume(cell, out pseudoFill, out pseudoCut);
                pseudoFillSum += pseudoFill;
                pseudoCutSum += pseudoCut;

                // Cells past the detail cap still count toward the totals and pseudo volumes.
                if (skipDetailCount >= CompareSkippedGridDetailMax)
                {
                    continue;
                }
                skipDetailCount++;

                skipDetailLines.AppendLine($"  格网序号 {i + 1} GridSize={cell.GridSize}m 空间关系={GetCompareCellSpatialStatusText(cell)} 旧逻辑伪填≈{pseudoFill:F2}m³ 伪挖≈{pseudoCut:F2}m³");
                // Names are assigned by position 0–3 in the order lower-left, lower-right,
                // upper-right, upper-left.
                string[] cornerNames = new[] { "左下", "右下", "右上", "左上" };
                for (int k = 0; k < cornerCount; k++)
                {
                    CornerPoint cp = cell.CornerPoints[k];
                    double refHeight = cp.geoPoint.Height;
                    double conHeight = cp.DesignHeight;
                    bool refBad = IsCompareInvalidHeight(refHeight);
                    bool conBad = IsCompareInvalidHeight(conHeight);
                    double pseudoDiff = GetPseudoCompareHeight(conHeight) - GetPseudoCompareHeight(refHeight);
                    // The real difference is shown only when both heights are valid, while the
                    // pseudo difference substitutes 0. Phase 1 invalid and phase 2 at 50 give N/A
                    // and 50.00.
                    string rawDiffText = refBad || conBad ? "N/A" : (conHeight - refHeight).ToString("0.00");
                    skipDetailLines.AppendLine($"    {cornerNames[k]} ({cp.geoPoint.Longitude.ToFormatDegree()},{cp.geoPoint.Latitude.ToFormatDegree()}) 一期H={FormatCompareHeightForLog(refHeight)} 二期H={FormatCompareHeightForLog(conHeight)} 高差={rawDiffText} 伪高差={pseudoDiff:F2} 无效={(cp.IsHeightInvalid ? "是" : "否")}");
                }
            }

            // Stored for LogCompareInvalidElevationSummary at the end of the run.
            _compareLogSkipCellCount = skipCount;
            _compareLogCellsOnlyPhase1 = skipWithOnlyPhase1InvalidCount;
            _compareLogCellsOnlyPhase2 = skipWithOnlyPhase2InvalidCount;
            _compareLogCellsWithBothInvalidCorner = skipWithBothInvalidCornerCount;
            _compareLogPseudoFillVolume = pseudoFillSum;
            _compareLogPseudoCutVolume = pseudoCutSum;

            // No skipped cells: a single summary line and no detail.
            if (skipCount == 0)
            {
                logger.Info($"{CompareInvalidLogTag} 格网跳过汇总：无因无效高程跳过的格网，总格网={gridCells.Count}");
                return;
            }

            int tookCount = gridCells.Count - skipCount;
            // Share of skipped cells: 6 of 200 gives 3.00%.
            double skipRatio = gridCells.Count == 0 ? 0 : skipCount * 100d / gridCells.Count;

            logger.Info($"{CompareInvalidLogTag} 格网跳过汇总：总格网={gridCells.Count} 跳过格网={skipCount} ({skipRatio:F2}%) 参与方量格网={tookCount}");
            logger.Info($"{CompareInvalidLogTag} 跳过原因分类：含仅一期无效角点格网={skipWithOnlyPhase1InvalidCount} 含仅二期无效角点格网={skipWithOnlyPhase2InvalidCount} 含两期均无效角点格网={skipWithBothInvalidCornerCount}");
            logger.Info($"{CompareInvalidLogTag} 全部跳过格网旧逻辑(-99999→0)伪填方合计≈{pseudoFillSum:F2}m³ 伪挖方合计≈{pseudoCutSum:F2}m³");

            if (skipDetailCount > 0)
            {
                logger.Info($"{CompareInvalidLogTag} 跳过格网明细(最多{CompareSkippedGridDetailMax}个)：");
                logger.Info(skipDetailLines.ToString());
            }
            if (skipCount > skipDetailCount)
            {
                logger.Info($"{CompareInvalidLogTag} 其余 {skipCount - skipDetailCount} 个跳过格网明细已省略(上限{CompareSkippedGridDetailMax})");
            }
        }

        private void LogCompareInvalidElevationSummary()
        {
            var logger = VelviVio.Instance.LogManager.Logger;
            // Kept cells are the total minus the skipped ones, clamped at 0.
            int tookCount = _compareLogTotalCellCount - _compareLogSkipCellCount;
            if (tookCount < 0)
            {
                tookCount = 0;
            }

            // Net volume here follows the summary table: excavation minus fill.
            logger.Info($"{CompareInvalidLogTag} 任务结束 有效格网填方量={totalFillVolume:F2}m³ 挖方量={totalExcavationVolume:F2}m³ 净方量={(totalExcavationVolume - totalFillVolume):F2}m³");
            logger.Info($"{CompareInvalidLogTag} 跳过格网={_compareLogSkipCellCount}/{_compareLogTotalCellCount} 旧逻辑伪填方合计≈{_compareLogPseudoFillVolume:F2}m³ 伪挖方合计≈{_compareLogPseudoCutVolume:F2}m³ 参与方量格网={tookCount}");
            logger.Info($"{CompareInvalidLogTag} 说明：当前结果已排除含无效角点格网；若界面方量仍异常请结合跳过汇总与有效格网高差继续分析");
        }

        /// <summary>
        /// 是否有计算结果数据
        /// </summary>
        public bool HasData()
        {
            // Results exist when any fill, cut or zero polygon was stored; labels and zero lines
            // alone do not count.
            if (fillPolygons.Count == 0 && cutPolygons.Count == 0 && zeroPolygons.Count == 0)
            {
                return false;
            }
            return true;
        }
    }
    #endregion
}
