/*
 * Samples elevation points inside an analysis polygon from a chosen scene layer, optionally
 * triangulates them, sums the triangle areas, and saves or exports the results. The constructor
 * adds two scratch scene layers, one for points and one for triangles. The binding lists
 * elevationPnts and triangleInfos, plus the position list innerSamplingPnt, track what those
 * layers hold, so each add, delete or import path changes a list and its layer together.
 * Extraction and triangulation run on background tasks that reach the controls only through Invoke
 * or BeginInvoke. destType selects point extraction alone (0) or the full surface-area workflow,
 * and closing the window removes the scratch layers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using DalnoLin.DataProcessingBuilder.Class;
using DalnoLin.DataProcessingBuilder.Class.Analysis;
using DalnoLin.Utility;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.CommonTools;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.EngineeringAnalysis.Classes;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Properties;
using GarneVex.PluginCommon.Forms.Coordinate;
using DalnoLin.Analysis;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using Path = System.IO.Path;

namespace GarneVex.EngineeringAnalysis
{
    /// <summary>
    /// 表面积计算
    /// </summary>
    public partial class FormElevationandSurfaceAnalysis : XtraFormBase
    {
        /// <summary>
        /// The outline feature passed in. A clone of it is drawn on the point layer at start and
        /// after each clear, and another clone becomes the outer feature of each saved package.
        /// </summary>
        private Feature polygonFeature;
        /// <summary>
        /// Geometry of polygonFeature. It serves as the sampling area, the bounds-intersection
        /// test, the point-count estimate and the clip for triangulation. The as-cast leaves it
        /// null when the feature holds another geometry type.
        /// </summary>
        private PolygonGeometry polygon;
        /// <summary>
        /// 待分析数据源的图层
        /// </summary>
        private Layer analysisSourceLayer = null;

        /// <summary>
        /// Text drawn on the progress bar by progressBarControl1_CustomDisplayText. Extraction and
        /// triangulation each set it before showing the bar, so one bar serves both tasks.
        /// </summary>
        private string progessBarDisplayText = "提取中,请稍候...";
        /// <summary>
        /// Scratch layer holding this window's elevation point features plus a copy of the outline.
        /// ClearElevationDataSource replaces the layer instead of emptying it, and FormClosed
        /// removes it from the scene.
        /// </summary>
        private FeatureLayer pntTempLayer;
        /// <summary>
        /// Scratch layer for the triangle features that triangleInfos wraps.
        /// ClearTriangleDataSource replaces it and FormClosed removes it.
        /// </summary>
        private FeatureLayer trianglesTempLayer;
        /// <summary>
        /// Sampler for point-count estimates, grid sampling and single-point height lookup. The
        /// constructor wires its progress and message events before anything calls it.
        /// </summary>
        private SamplingPointTool samplePoints;
        private ExtractElevationFromFile extractElevationFromFile;
        /// <summary>
        /// Created on the first triangulation run, so its progress handler is attached once and
        /// reused on later runs.
        /// </summary>
        private TinGenerator tinGenerator;
        /// <summary>
        /// Running sum of SpaceArea over triangleInfos, in the square meters the saved label names.
        /// Each built triangle adds to it, each delete subtracts, and a clear or stop resets it to
        /// 0. Example: triangles of 1.5 and 2.5 give 4; deleting the first leaves 2.5.
        /// </summary>
        double totalArea = 0;
        /// <summary>
        /// 提取线程任务
        /// </summary>
        private PribevikTask extractElevationTask = null;
        /// <summary>
        /// 创建多边形要素任务
        /// </summary>
        private PribevikTask buildTriangleTask = null;
        private CancellationTokenSource cancellationToken;
        /// <summary>
        /// 点数限制数量，超出后提示
        /// </summary>
        private int maxLimitCount = 10000;
        /// <summary>
        /// 在窗口显示前，本窗口操作时改变了显示状态的图层 通过本类的数据，在窗口Close时，恢复显示状态
        /// </summary>
        List<Layer> changeVisibleLayer = new List<Layer>();
        /// <summary>
        /// 场景中符合条件的图层集合
        /// </summary>
        List<Layer> layers = new List<Layer>();
        /// <summary>
        /// Data source of the layer lookup. Layers whose bounds intersect the polygon come first,
        /// sorted by layer type descending, followed by the others in their given order.
        /// </summary>
        List<AnalysisLayerInfo> layerInfos = new List<AnalysisLayerInfo>();

        /// <summary>
        /// Read once when the form is created, and replaced only when the coordinate settings
        /// window closes with OK. A null value or a null Project means no projected system: XYZ
        /// stays hidden, .dat export is refused, and .dat import first asks for one.
        /// </summary>
        private CoordinateInfo coordInfo = VelviVio.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo;

        /// <summary>
        /// Positions passed to triangulation. The deletion paths remove the entry at the same index
        /// as the removed ElevationPnt, so they rely on innerSamplingPnt[i] holding the position of
        /// elevationPnts[i]. Each add path appends to both lists in the same order.
        /// </summary>
        List<GeoPoint> innerSamplingPnt = new List<GeoPoint>();
        /// <summary>
        ///算法 生成的高程点集合
        /// </summary>
        BindingList<ElevationPnt> elevationPnts = new BindingList<ElevationPnt>();

        /// <summary>
        /// 构建三角网生成的三角网对象集合
        /// </summary>
        BindingList<TriangleInfo> triangleInfos = new BindingList<TriangleInfo>();

        /// <summary>
        /// Polygon styles indexed by the radioGroupStyle selection. A null entry makes
        /// RadioGroupStyle_SelectedIndexChanged hide the triangles and makes CreateTrianglePolygon
        /// fall back to firstPolygonStyle.
        /// </summary>
        List<TxPolygonStyle> polygonSymbols = new List<TxPolygonStyle>();
        /// <summary>
        ///  整个窗口要完成的任务 0：提取高程点 1：表面积计算
        /// </summary>
        int destType = 0;
        //导入高程点
        bool isImportDat = false;
        /// <summary>
        /// 导入高程点文件路径
        /// </summary>
        string importFile = string.Empty;
        /// <summary>
        /// 高程点列表右键菜单当前绑定的删除处理
        /// </summary>
        private DevExpress.XtraBars.ItemClickEventHandler deletePntHandler;
        /// <summary>
        /// 三角面列表右键菜单当前绑定的删除处理
        /// </summary>
        private DevExpress.XtraBars.ItemClickEventHandler deleteTriangleHandler;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_polygon">用于分析的多边形</param>
        /// <param name="_layers">场景中图层传入</param>
        /// <param name="_destType">任务类型</param>
        public FormElevationandSurfaceAnalysis(Feature _polygon,int _destType, List<Layer> _layers)
        {
            // The controls must exist before the helpers below read or set them.
            InitializeComponent();
            polygonFeature = _polygon;
            // The analysis feature must hold a PolygonGeometry. If it does not, polygon is null
            // and that null reaches the estimate and sampling calls.
            polygon = polygonFeature.Geometry as PolygonGeometry;
            destType = _destType;
            layers = _layers;

            // The sampler is created before InitControlState, which calls its estimate method for
            // the starting interval, and before any task can use it.
            samplePoints = new SamplingPointTool();
            samplePoints.SamplingProgressEvent += ProgressBar_ProgressEvent;
            samplePoints.SamplingMessageEvent += SamplePoints_SamplingMessageEvent;
            // Needs layers, assigned above. It fills the lookup and sets analysisSourceLayer,
            // which the extraction, export and save paths read. It calls First() on the list it
            // builds, so an empty layer list throws here.
            InitCbxLayer();
            InitControlState();

            pntTempLayer = new FeatureLayer();
            pntTempLayer.Editable = true;
            pntTempLayer.Selectable = true;
            VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Add(pntTempLayer);
            // Puts a copy of the outline on the point layer so the analysis area is drawn with the
            // points. ClearElevationDataSource repeats this step after it rebuilds the layer.
            pntTempLayer.Root.Add(polygonFeature.Clone());

            trianglesTempLayer = new FeatureLayer();
            trianglesTempLayer.Editable = true;
            trianglesTempLayer.Selectable = true;
            VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Add(trianglesTempLayer);

            this.FormClosing += FormElevationandSurfaceAnalysis_FormClosing;
            this.FormClosed += FormElevationandSurfaceAnalysis_FormClosed;
            // Scene clicks focus the matching grid row while the window is open. FormClosed
            // detaches this handler so the globe stops calling into a closed form.
            VelviVio.Instance.MainForm.GlobeControl.FeatureMouseClick += GlobeControl_FeatureMouseClick;

            // The style list is loaded before the style index is used, since triangle creation
            // indexes it by that selection.
            polygonSymbols = ExtractTools.GetPolygonStyleList();
            // Index 2 is set before the change handler is attached, so the initial choice does not
            // run the restyling loop. Later builds read this index directly.
            radioGroupStyle.SelectedIndex = 2;
            radioGroupStyle.SelectedIndexChanged += RadioGroupStyle_SelectedIndexChanged;
        }
        /// <summary>
        /// 算法消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SamplePoints_SamplingMessageEvent(object sender, MessageLoggedEventArgs e)
        {
            // Sampler messages go to the application log at info level.
            VelviVio.Instance.LogManager.Logger.Info(e.Message);
        }
        /// <summary>
        /// 场景构建要素鼠标左键单击事件
        ///选中对应的列表数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void GlobeControl_FeatureMouseClick(object sender, MouseActionEventArgs args)
        {
            // A click on empty space carries no feature and is ignored. Model-symbol points and
            // geometries that are neither points nor polygons are filtered out next.
            if (args.Feature == null) return;
            //过滤掉标定点（模型点要素）
            if (args.Feature.Geometry.Type == GeometryType.Point && (args.Feature.Style as PointStyle).ModelSymbol != null)
            {
                return;
            }
            //过滤掉非本次提取的点
            if (args.Feature.Geometry.Type != GeometryType.Point && args.Feature.Geometry.Type != GeometryType.Polygon)
            {
                return;
            }
            // The clicked feature's Id is looked up in both lists. A point matches an elevation
            // row and a polygon matches a triangle row, and a match's index becomes the focused
            // row handle of its grid. Both lookups run on every click, and a lookup with no match
            // changes nothing.
            ElevationPnt ft = elevationPnts.Where(a => a.PntFeature.Id.Equals(args.Feature.Id)).FirstOrDefault();
            if (ft != null)
            {
                int dataIndex = elevationPnts.IndexOf(ft);
                if (dataIndex != -1)
                {
                    gridElevationView.FocusedRowHandle = dataIndex;
                }
            }
            TriangleInfo info = triangleInfos.Where(a => a.TriangleFeature.Id.Equals(args.Feature.Id)).FirstOrDefault();
            if (info != null)
            {
                int dataIndex = triangleInfos.IndexOf(info);
                if (dataIndex != -1)
                {
                    gridTrianglesView.FocusedRowHandle = dataIndex;
                }
            }
        }
        /// <summary>
        /// 窗口关闭事件
        ///提示正在执行任务是否结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormElevationandSurfaceAnalysis_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region 任务处理
            // Running work is checked only when the close is not an OK result. Extraction is
            // checked before triangulation, and at most one of them is handled per close.
            if (this.DialogResult != DialogResult.OK)
            {
                if (extractElevationTask?.Status == TaskStatus.Running)
                {
                    // The task is paused while the question is shown, then either stopped or
                    // resumed by the answer.
                    extractElevationTask?.Pause();
                    DialogResult dr = XtraMessageBox.Show(this, "高程点正在提取中，是否取消？","提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (dr == DialogResult.OK)
                    {
                        // The sampler is told to escape as well as the task being stopped, because
                        // the worker's own stop checks come only after GetSamplingPnts returns.
                        // Wait blocks until the worker has returned, and only then does the close
                        // go on.
                        samplePoints.Escape();
                        extractElevationTask.Stop();
                        extractElevationTask?.Wait();
                    }
                    else
                    {
                        extractElevationTask.Continue();
                        // Declining resumes the paused extraction and cancels the close, so the
                        // window stays open with its work running.
                        e.Cancel = true;
                    }
                 
                }
                else if (buildTriangleTask?.Status == TaskStatus.Running)
                {
                    buildTriangleTask?.Pause();
                    DialogResult dr = XtraMessageBox.Show(this, " 三角网正在构建中，是否取消？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (dr == DialogResult.OK)
                    {
                        // Triangulation has no separate escape call. Stopping depends on the
                        // RequestStop checks inside CreateTrianglePolygon.
                        buildTriangleTask.Stop();
                        buildTriangleTask?.Wait();
                    }
                    else
                    {
                        buildTriangleTask.Continue();
                        e.Cancel = true;
                    }
                }
            }
            #endregion

        }
        /// <summary>
        /// 窗口关闭完成后参数重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormElevationandSurfaceAnalysis_FormClosed(object sender, FormClosedEventArgs e)
        {
            #region 移除场景对象
            // Scratch layers are removed here, after the close is final, so a cancelled close
            // keeps every result.
            if (pntTempLayer != null)
            {
                RemoveFeatureLayer(pntTempLayer);
            }
            if (trianglesTempLayer != null)
            {
                RemoveFeatureLayer(trianglesTempLayer);
            }
            #endregion
            #region 关闭对象操作
            // Returns the globe to its default cursor in case a draw or select action from this
            // window is still active.
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            VelviVio.Instance.MainForm.GlobeControl.FeatureMouseClick -= GlobeControl_FeatureMouseClick;
            // Each layer whose visibility this window changed gets back the visibility that its
            // tree node checkbox shows. Layers this window never touched are left alone.
            foreach (var layer in changeVisibleLayer)
            {
                //用户体验，恢复窗口运行时导致的可见性改变
                layer.Show = layer.GetNode().TxCheckState == NodeCheckState.Checked;
            }

            // Sampler and file-extraction resources are released last. The null-conditional calls
            // skip either one if it was never created.
            samplePoints?.ExtractFileDispose();
            extractElevationFromFile?.Dispose();
            #endregion
        }
        #region 界面加载
        /// <summary>
        /// 移除临时图层
        /// </summary>
        /// <param name="featureLayer"></param>
        private void RemoveFeatureLayer(FeatureLayer featureLayer)
        {
            // The features are removed and disposed first, then the layer leaves the scene and is
            // disposed itself.
            RemoveFeature(featureLayer.Root);
            VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Remove(featureLayer);
            featureLayer.Dispose();
        }

        /// <summary>
        /// 递归移除临时图层下要素
        /// </summary>
        /// <param name="root"></param>
        private void RemoveFeature(FeatureGroup root)
        {
            // Groups are walked recursively. Each leaf feature is removed from its parent and
            // disposed, and each group is disposed after its contents.
            foreach (var feature in root)
            {
                if (feature is FeatureGroup flat)
                {
                    RemoveFeature(flat);
                }
                else
                {
                    feature.Parent.Remove(feature);
                    feature.Dispose();
                }
            }
            root.Dispose();
        }
        /// <summary>
        /// 界面加载
        /// </summary>
        private void InitControlState()
        {
            // The title defaults to surface-area mode; the destType 0 branch overrides it.
            this.Text = "表面积计算";
            if (destType==0)
            {
                // Shrinks the window by a screen-scaled amount because the triangle panel is
                // hidden in this mode. At a scale of 1.5 the height drops by 429 pixels.
                this.Height -= (int)(286 * GarneVex.CommonTools.WinFormCommonHelper.GetComputerScreenScale());
                this.Text = "提取高程点";
                panelBuildTriangle.Visible = false;
                btnBuildTriangulation.Visible = false;
                btnSaveElevationPnts.Visible = false;
                cbxExportElevationResult.Enabled = false;
                pictureImportPnts.Visible = false;
                // The export combo moves into the area freed by the hidden build button, using the
                // same screen scale for its coordinates.
                cbxExportElevationResult.Location = new System.Drawing.Point((int)(486 * WinFormCommonHelper.GetComputerScreenScale()), (int)(244 * WinFormCommonHelper.GetComputerScreenScale()));
            }
            else
            {
                pictureImportPnts.Visible = true;     

            }
            btnSave.Enabled = false;
            RefreshElevationControlState();
            // Runs after the elevation refresh, so btnSave ends up following the triangle count.
            // With no data both refreshes leave it disabled.
            RefreshTriangleControlState();
            btnBuildTriangulation.Enabled = false;
            panelTotalArea.Visible = false;
            // Starts in the XYZ view only when a projected system already exists. Setting the
            // index raises radioGroupCoordFormat_SelectedIndexChanged, which sets the visible
            // columns.
            radioGroupCoordFormat.SelectedIndex = coordInfo?.Project == null ? 0 : 1;
            // The starting interval is 10, with the unit label beside the field reading meters.
            // The estimate below uses the same 10 in both directions so the label matches the
            // field.
            spinIntervalEdit.EditValue = 10;
            var pnts = samplePoints.GetEstimatedSamplingPntsCount(10, 10, polygon);
            labelEstimatedPntsCount.Text =String.Format("{0} 个",pnts);
            // Widens the row indicator, scaled to the screen, for the "序号" header and row numbers
            // drawn by GridView_CustomDrawRowIndicator.
            gridElevationView.IndicatorWidth = (int)(55 * WinFormCommonHelper.GetComputerScreenScale());
            gridElevationView.CustomDrawRowIndicator += GridView_CustomDrawRowIndicator;
            gridElevationView.PopupMenuShowing += GridElevationView_PopupMenuShowing;
            gridElevationView.Click += GridElevationView_Click;
            gridElevationView.DoubleClick += GridElevationView_DoubleClick;

            gridTrianglesView.IndicatorWidth = (int)(55 * WinFormCommonHelper.GetComputerScreenScale());
            gridTrianglesView.CustomDrawRowIndicator += GridView_CustomDrawRowIndicator;            
            gridTrianglesView.PopupMenuShowing += GridTrianglesView_PopupMenuShowing;
            gridTrianglesView.Click += GridTrianglesView_Click;
            gridTrianglesView.DoubleClick += GridTrianglesView_DoubleClick;
        }
        /// <summary>
        /// 获取符合条件场景图层用于分析
        /// </summary>
        private void InitCbxLayer()
        {
            // Each candidate layer is tested against the polygon. Intersecting layers go to one
            // list and the others to layerInfos.
            layerInfos = new List<AnalysisLayerInfo>();
            List<AnalysisLayerInfo> CFlayerInfos = new List<AnalysisLayerInfo>();                      
            for (int i = 0; i < layers.Count; i++)
            {
                var IsIntersect = CheckLayerIsIntersectWithPolygon(layers[i]);
                AnalysisLayerInfo info = new AnalysisLayerInfo
                {
                    LayerObj = layers[i],
                    IsIntersect = IsIntersect,
                };
                if (IsIntersect)
                {
                    CFlayerInfos.Add(info);
                }
                else
                {
                    layerInfos.Add(info);
                }
            }
            // Intersecting layers are sorted by Type descending and inserted ahead of the rest, so
            // the default pick is an intersecting layer whenever one exists.
            CFlayerInfos = CFlayerInfos.OrderByDescending(a => a.LayerObj.Type).ToList();
            layerInfos.InsertRange(0,CFlayerInfos);
            lookupAnalysisLayers.Properties.DataSource = layerInfos;
            // The first entry becomes both the shown value and analysisSourceLayer before the
            // change handler is attached. This keeps the visibility and clearing prompts from
            // running at start.
            lookupAnalysisLayers.EditValue = layerInfos.First();
            analysisSourceLayer = layerInfos.First().LayerObj;
            lookupAnalysisLayers.EditValueChanged += lookupAnalysisLayers_EditValueChanged;

            // The visibility checkbox mirrors the chosen layer's current Show flag.
            checkLayerVisible.Checked = analysisSourceLayer.Show;
            checkLayerVisible.CheckedChanged += checkLayerVisible_CheckedChanged;
        }
        /// <summary>
        /// 分析范围与数据源范围是否相交
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        private bool CheckLayerIsIntersectWithPolygon(Layer layer)
        {
            // The layer's bounding rectangle is turned into a four-corner polygon at height 0. Its
            // corners run west-north, east-north, east-south, west-south, and it is tested for
            // intersection with the analysis polygon.
            BoundingRegion bounds = layer.BoundingRegion;
            GlobeRectangle rect = bounds.Rectangle;

            GeoPoint leftTop = new GeoPoint(rect.West, rect.North, 0);
            GeoPoint rightTop = new GeoPoint(rect.East, rect.North, 0);

            GeoPoint leftBottom = new GeoPoint(rect.West, rect.South, 0);
            GeoPoint rightBottom = new GeoPoint(rect.East, rect.South, 0);

            PolygonGeometry polygon1 = new PolygonGeometry()
            {
                Hierarchy = new PolygonHierarchy()
                {
                    Positions = new GeoPoint[]
                    {
                        leftTop,rightTop,rightBottom,leftBottom
                    }
                }
            };
            bool result = polygon1.PolygonIsIntersect(polygon);
            return result;
        }
        #endregion
        #region 高程点操作
        /// <summary>
        /// 高程点提取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExtractElevation_Click(object sender, EventArgs e)
        {
            // Re-extracting first asks to discard the current points, and triangles built from
            // them are cleared too. Cancel leaves all results unchanged.
            if (elevationPnts.Count>0)
            {
                DialogResult dr = XtraMessageBox.Show(this, "重新提取高程点，当前结果将被清空，是否继续？", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    ClearElevationDataSource();
                    if (triangleInfos.Count > 0)
                    {
                        ClearTriangleDataSource();
                    }
                }
                else
                {
                    return;
                }                         
            }

            // The interval and the selected source are read once on the UI thread and captured by
            // the worker closure.
            double interval = (double)spinIntervalEdit.Value;
            AnalysisLayerInfo sourceItem = lookupAnalysisLayers.EditValue as AnalysisLayerInfo;
            // Passes the source layer caption and the interval to BuriedMgr before any check runs.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5060, true,
                    new Dictionary<string, string> { { "layerName", sourceItem.LayerCaption },
                    { "interval", interval.ToString() } });
            });
            // The checks run in this order: the layer must be visible or made visible, its bounds
            // must intersect the polygon, then the estimated point count is checked.
            if (!CheckLayerState(sourceItem.LayerObj))
            {
                return;
            }
            if (!sourceItem.IsIntersect)
            {
                XtraMessageBox.Show(this, "在该范围内未提取到有效高程点，请更换数据\r\n源重新提取！","提示", MessageBoxButtons.OK);
                return;
            }
            // Uses the same estimate as the label. A count at or above maxLimitCount (10000) asks
            // for confirmation, so 12000 asks and 9999 goes on. A count of 0 stops with the same
            // message as a non-intersecting layer.
            int pointsCount = samplePoints.GetEstimatedSamplingPntsCount(interval, interval, polygon);

            if (pointsCount >= maxLimitCount)
            {
                DialogResult dr = XtraMessageBox.Show(this, $"当前采样点数为{pointsCount}个，继续提取可能\r\n导致卡顿，是否确认?", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.Cancel)
                    return;
            }

            if (pointsCount == 0)
            {
                XtraMessageBox.Show(this, "在该范围内未提取到有效高程点，请更换数据\r\n源重新提取！", "提示",MessageBoxButtons.OK);
                return;
            }

            // Prepares the bar for percent steps. Maximum is 100 because ProgressBar_ProgressEvent
            // scales the ratio to percent.
            progessBarDisplayText = "提取中,请稍候...";
            progressBarControl1.Visible = true;
            progressBarControl1.Position = 1;
            progressBarControl1.Position = 0;
            progressBarControl1.Properties.Maximum = 100;
            panelTotalArea.Visible = false;
            btnSave.Enabled = false;
            btnSaveTriangles.Enabled = false;
            // A fresh list is made for each run. The grid is rebound to it only in the worker's
            // final UI update.
            elevationPnts = new BindingList<ElevationPnt>();
            // Disables both panels, the interval, the layer choice and the extract button. The
            // worker's final BeginInvoke turns them back on.
            SetControlEnableState(false);

            extractElevationTask = new PribevikTask(() =>
            {
                try
                {
                    // Runs on the task's thread, and the sampler raises progress events while it
                    // samples. ToList gives innerSamplingPnt its own copy in the same order as sp.
                    List<GeoPoint> sp = samplePoints.GetSamplingPnts(interval, interval, polygon, sourceItem.LayerObj);
                    innerSamplingPnt = sp.ToList();
                    foreach (var item in sp)
                    {
                        // A stop request is checked before each point. Stopping clears the rows
                        // built so far and leaves the loop.
                        if (extractElevationTask.RequestStop())
                        {
                           elevationPnts.Clear();
                            break;
                        }
                        var pnt = new PointGeometry();
                        pnt.Position = item;
                        Feature feature = new Feature();
                        feature.Geometry = pnt;
                        feature.Style = ExtractTools.pntStyle;
                        // Each point's label is its height formatted by ToFormatMetre, or an empty
                        // string when that returns null.
                        feature.Name = StringHelper.ToFormatMetre(item.Height) ?? "";
                        pntTempLayer.Root.Add(feature);
                        // Invoke blocks until the UI thread has added the row, so elevationPnts is
                        // changed only on the UI thread and keeps the order of sp.
                        this.Invoke(new Action(() =>
                        {
                            elevationPnts.Add(new ElevationPnt() { PntFeature = feature, CoordInfo = coordInfo });
                        }));                        
                    }
                    // If the form's handle no longer exists, the controls can't be updated, so the
                    // worker ends here.
                    if (!IsHandleCreated)
                        return;
                    // The final UI update is queued. It warns on zero points, switches the label
                    // from the estimate to the actual count, binds the grid, hides the bar and
                    // re-enables the controls.
                    BeginInvoke(new Action(() => {
                        if (elevationPnts.Count == 0)
                        {
                            XtraMessageBox.Show(this, "在该范围内未提取到有效高程点，请更换数据\r\n源重新提取！", "提示", MessageBoxButtons.OK);
                        }
                        labelEstimatedPntsCount.Text = String.Format("{0}个",elevationPnts.Count);
                        gridElevationPnts.DataSource = elevationPnts;
                        cbxExportElevationResult.Enabled = true;
                        progressBarControl1.Position = 0;
                        progressBarControl1.Visible = false;
                        RefreshElevationControlState();
                        SetControlEnableState(true);
                    }));
                }
                catch (Exception ex)
                {
                    // Exceptions on the worker thread are logged, and the final UI update above is
                    // then skipped.
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
            extractElevationTask.Start();         
        }
        /// <summary>
        /// 提取过程中不允许其他操作
        /// </summary>
        /// <param name="enable"></param>
        private void SetControlEnableState(bool enable)
        {
            // One switch for every control that could start another operation while a task is
            // running.
            panelBuildTriangle.Enabled = enable;
            panelExtractElevation.Enabled = enable;
            spinIntervalEdit.Enabled = enable;
            lookupAnalysisLayers.Enabled = enable;
            btnExtractElevation.Enabled = enable;
        }
        /// <summary>
        /// 设置高程点坐标的显示列
        /// </summary>
        /// <param name="visible"></param>
        private void SetCoordColVisible(bool visible)
        {
            // true shows X/Y/Z and hides longitude/latitude/height. The radio is then synced,
            // which calls radioGroupCoordFormat_SelectedIndexChanged and so this method again with
            // the same value. By then the radio already matches, so the recursion stops after one
            // step.
            gridHeightCol.Visible = !visible;
            gridLatCol.Visible = !visible;
            gridLonCol.Visible = !visible;
            gridXCol.Visible = visible;
            gridYCol.Visible = visible;
            gridZCol.Visible = visible;
            if (visible && radioGroupCoordFormat.SelectedIndex == 0)
            {
                radioGroupCoordFormat.SelectedIndex = 1;
            }
            else if(!visible && radioGroupCoordFormat.SelectedIndex == 1)
            {
                radioGroupCoordFormat.SelectedIndex = 0;
            }
        }
        #endregion
        #region 三角构建
        /// <summary>
        /// 三角构建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBuildTriangulation_Click(object sender, EventArgs e)
        {
            // Existing triangles must be discarded before a rebuild. Cancel keeps them and returns
            // before the task starts.
            if(triangleInfos.Count > 0)
            {
                //如果已经存在三角面数据，重建则将已有结果清空，提示用户
                DialogResult dr = XtraMessageBox.Show(this, "重新构建三角网，当前结果将被清空，是否继续？", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    VelviVio.Instance.LogManager.Logger.Info("开始清除三角网数据");
                    ClearTriangleDataSource();
                    VelviVio.Instance.LogManager.Logger.Info("清除三角网数据完成");
                }
                else
                {
                    return;
                }
            }
            // Passes the source layer's file name to BuriedMgr.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5065, true,
                    new Dictionary<string, string> { { "layerName", Path.GetFileName( analysisSourceLayer.Url ) } });
            });
            progessBarDisplayText = "构建中,请稍候...";
            progressBarControl1.Visible = true;
            progressBarControl1.Position = 1;
            progressBarControl1.Position = 0;
            // The triangle progress ratio is used directly as the bar position, so the maximum is
            // the number of input points.
            progressBarControl1.Properties.Maximum = innerSamplingPnt.Count ;
            panelTotalArea.Visible = false;

            SetControlEnableState(false);
            buildTriangleTask = new PribevikTask(() =>
            {
                // The generator and its progress subscription are created once and kept for later
                // runs.
                if (tinGenerator == null)
                {
                    tinGenerator = new TinGenerator();
                    tinGenerator.CreateTriangleProgressEvent += ProgressBar_TriangleProgressEvent;
                }
                List<GeoPoint> pnts = new List<GeoPoint>();
                // The worker copies the positions, so later edits to innerSamplingPnt do not
                // change the input of a running triangulation.
                pnts.AddRange(innerSamplingPnt);

                try
                {
                    VelviVio.Instance.LogManager.Logger.Info("计算三角网");
                    // Triangulates the copied points against the analysis polygon.
                    // CreateTrianglePolygon then adds a feature for each triangle and sums the
                    // area. Exceptions are logged, and the UI update below still runs.
                    var tris = DelaunayTriangulation.CreaterTriangles(pnts,polygon);
                    VelviVio.Instance.LogManager.Logger.Info("创建三角网");
                    CreateTrianglePolygon(tris);
                    VelviVio.Instance.LogManager.Logger.Info("创建三角网完成");
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
                if (!IsHandleCreated)
                    return;
                BeginInvoke(new Action(() =>
                {
                    // Binds triangleInfos, hides and resets the bar, and re-enables the controls.
                    // RefreshTriangleControlState then sets btnSave again from the triangle count.
                    gridTriangles.DataSource = triangleInfos;
                    progressBarControl1.Position = innerSamplingPnt.Count *2;
                    progressBarControl1.Visible = false;
                    progressBarControl1.Position = 0;
                    btnSave.Enabled = true;
                    SetControlEnableState(true);
                    RefreshTriangleControlState();
                }));
            });
            buildTriangleTask.Start();
        }
        #endregion
        #region 相关刷新
        /// <summary>
        /// 刷新高程点相关控件
        /// </summary>
        private void RefreshElevationControlState()
        {
            // All point-dependent actions follow whether any point exists.
            bool hasData = elevationPnts.Count > 0;
            btnBuildTriangulation.Enabled = hasData;
            cbxExportElevationResult.Enabled = hasData;
            btnSaveElevationPnts.Enabled = hasData;
            // In extraction-only mode Save follows the point count. In surface-area mode btnSave
            // is set from triangles instead.
            if (destType ==0 )
            {
                btnSave.Enabled = hasData;
            }
        }
        /// <summary>
        /// 刷新三角面相关控件
        /// </summary>
        private void RefreshTriangleControlState()
        {
            // Triangle save and export, the shading choice, the area panel and Save all follow
            // whether any triangle exists.
            bool hasData = triangleInfos.Count > 0;
            btnSaveTriangles.Enabled = hasData;
            btnExportTriangles.Enabled = hasData;
            radioGroupStyle.Enabled = hasData;
            panelTotalArea.Visible = hasData;
            btnSave.Enabled = hasData ;
            if (hasData)
            {
                // The area text is recomputed in the selected unit only when triangles exist to
                // sum.
                SetAreahUnit();
            }
            
        }
        /// <summary>
        /// 采样进度条赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgressBar_ProgressEvent(object sender, ProgressEventArgs e)
        {
            // Raised from the sampler's thread. Nothing is posted once the handle is gone, and the
            // position update runs on the UI thread.
            if (!IsHandleCreated)
                return;
            BeginInvoke(new Action(() =>
            {
                // The ratio is scaled to a percent and truncated: 0.376 becomes 37.
                int pos = (int)(e.Ratio * 100);
                progressBarControl1.Position = pos;
            }));
        }
        /// <summary>
        /// 进度条赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgressBar_TriangleProgressEvent(object sender, ProgressEventArgs e)
        {
            if (!IsHandleCreated)
                return;
            BeginInvoke(new Action(() =>
            {
                // The ratio is cast to int without scaling, so 250.7 becomes position 250 against
                // a maximum of the point count.
                int pos = (int)(e.Ratio);
                progressBarControl1.Position = pos;
            }));
        }
        #endregion
        #region 数据计算、清空
        /// <summary>
        /// 切换分析数据源图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lookupAnalysisLayers_EditValueChanged(object sender, EventArgs e)
        {
            // The visibility check runs first. If the user declines to show a hidden layer, the
            // selection is reverted and nothing else changes.
            bool ok = CheckLayerState((lookupAnalysisLayers.EditValue as AnalysisLayerInfo).LayerObj);
            if (ok)
            {
                if (elevationPnts.Count>0)
                {
                    // The message mentions triangles only when some exist, since only then are
                    // they cleared too.
                    string text = "数据源图层已更改，当前高程点结果会被清空，是否继续?";
                    if (triangleInfos.Count>0 )
                    {
                        text = "数据源图层已更改，当前高程点、三角面结果会被清空，是否继续？";
                    }
                    DialogResult dr = XtraMessageBox.Show(this, text, "提示", MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK)
                    {
                        ClearElevationDataSource();
                        RefreshElevationControlState();
                        if (triangleInfos.Count>0)
                        {
                            ClearTriangleDataSource();
                            RefreshTriangleControlState();
                        }
                     }
                    else
                    {
                        // The handler is detached while OldEditValue is restored, so the revert
                        // does not run this method again and prompt twice.
                        lookupAnalysisLayers.EditValueChanged -= lookupAnalysisLayers_EditValueChanged;
                        lookupAnalysisLayers.EditValue = lookupAnalysisLayers.OldEditValue;
                        lookupAnalysisLayers.EditValueChanged += lookupAnalysisLayers_EditValueChanged;
                        return;
                    }
                }

                // analysisSourceLayer changes only once the new layer is accepted, and the
                // checkbox then shows its visibility.
                analysisSourceLayer = (lookupAnalysisLayers.EditValue as AnalysisLayerInfo).LayerObj;
                lookupAnalysisLayers.DoValidate();
                checkLayerVisible.Checked = analysisSourceLayer.Show;
            }
            else
            {
                lookupAnalysisLayers.EditValueChanged -= lookupAnalysisLayers_EditValueChanged;
                lookupAnalysisLayers.EditValue = lookupAnalysisLayers.OldEditValue;
                lookupAnalysisLayers.EditValueChanged += lookupAnalysisLayers_EditValueChanged;
            }
            
        }
        /// <summary>
        /// 图层显示隐藏状态 用作分析
        /// </summary>
        /// <param name="layer"></param>
        private bool CheckLayerState(Layer layer)
        {
            // Visible layers pass at once. A hidden layer passes only if the user agrees to show
            // it.
            if (!layer.Show)
            {
                DialogResult dr = XtraMessageBox.Show(this, "该图层在场景中为未显示状态，是否显示\r\n该图层?", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    layer.Show = true;
                    // A layer is recorded once, so FormClosed restores its visibility once, from
                    // its tree node checkbox.
                    if (!changeVisibleLayer.Contains(layer))
                    {
                        changeVisibleLayer.Add(layer);
                    }
                    checkLayerVisible.Checked = layer.Show;
                        return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        ///创建三角网要素
        /// </summary>
        /// <param name="tin">算法生成的三角网</param>
        private void CreateTrianglePolygon(List<TinGenerator.Triangle> tin)
        {
            // A stop requested before the loop clears earlier triangle rows and the area. The loop
            // then checks again before each triangle.
            if (buildTriangleTask != null)
            {
                if (buildTriangleTask.RequestStop())
                {
                    triangleInfos.Clear();
                    totalArea = 0;
                }
            }
            if (tin == null)
                return;
            // The style comes from the current shading choice, with firstPolygonStyle used when
            // that entry is null.
            TxPolygonStyle txPolygonStyle = polygonSymbols[radioGroupStyle.SelectedIndex];
            if (txPolygonStyle == null)
            {
                //样式及提取数据
                txPolygonStyle = ExtractTools.firstPolygonStyle;
            }

            foreach (var item in tin)
            {
                if (buildTriangleTask != null)
                {
                    if (buildTriangleTask.RequestStop())
                    {
                        triangleInfos.Clear();
                        totalArea = 0;
                        break;
                    }
                }
                // Each TriangleInfo wraps one triangle with the style. Its feature is added to the
                // triangle layer and its SpaceArea, converted to double, is added to totalArea.
                TriangleInfo info = new TriangleInfo(item, txPolygonStyle);
                triangleInfos.Add(info);
                trianglesTempLayer.Root.Add(info.TriangleFeature);
                totalArea += Convert.ToDouble(info.SpaceArea);
            }
        }
        /// <summary>
        ///创建三角网要素
        /// </summary>
        /// <param name="tins"></param>
        private void CreateTrianglePolygon(List<PolygonGeometry> tins)
        {
            // Same stop handling as the other overload: a stop before the loop clears the rows and
            // the area.
            if (buildTriangleTask != null)
            {
                if (buildTriangleTask.RequestStop())
                {
                    triangleInfos.Clear();
                    totalArea = 0;
                }
            }
            if (tins == null)
                return;
            TxPolygonStyle txPolygonStyle = polygonSymbols[radioGroupStyle.SelectedIndex];
            if (txPolygonStyle == null)
            {
                //样式及提取数据
                txPolygonStyle = ExtractTools.firstPolygonStyle;
            }

            foreach (var item in tins)
            {
                if (buildTriangleTask != null)
                {
                    if (buildTriangleTask.RequestStop())
                    {
                        triangleInfos.Clear();
                        totalArea = 0;
                        break;
                    }
                }
                TriangleInfo info = new TriangleInfo(item, txPolygonStyle);
                // In this overload the list add is sent to the UI thread through Invoke. The
                // feature add and the area sum stay on the calling thread.
                this.Invoke(new Action(() =>
                {
                    triangleInfos.Add(info);
                }));
                 
                trianglesTempLayer.Root.Add(info.TriangleFeature);
                totalArea += Convert.ToDouble(info.SpaceArea);
            }
        }
        /// <summary>
        /// 清空高程点数据
        /// </summary>
        private void ClearElevationDataSource()
        {
            // The point layer is rebuilt instead of emptied. The old one is removed and disposed,
            // and a new one is added with the outline copy restored, as in the constructor.
            RemoveFeatureLayer(pntTempLayer);
            pntTempLayer = new FeatureLayer();
            pntTempLayer.Editable = true;
            pntTempLayer.Selectable = true;
            VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Add(pntTempLayer);
            pntTempLayer.Root.Add(polygonFeature.Clone());
            innerSamplingPnt.Clear();
            elevationPnts.Clear();
            // The old list is cleared while still bound. A new list is then created and bound, so
            // later adds go to a fresh instance.
            elevationPnts = new BindingList<ElevationPnt>();
            gridElevationPnts.DataSource = elevationPnts;
            cbxExportElevationResult.Enabled = false;
        }
        /// <summary>
        /// 清空三角面数据
        /// </summary>
        private void ClearTriangleDataSource()
        {
            // Rebuilds the triangle layer and empties the rows. Any exception is logged without
            // passing it on.
            try
            {
                RemoveFeatureLayer(trianglesTempLayer);
                trianglesTempLayer = new FeatureLayer();
                trianglesTempLayer.Editable = true;
                trianglesTempLayer.Selectable = true;
                VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Add(trianglesTempLayer);
                VelviVio.Instance.LogManager.Logger.Info("移除三角网图层");
                triangleInfos.Clear();
                btnExportTriangles.Enabled = false;
                btnSaveElevationPnts.Enabled = false;
                // totalArea goes back to 0 because no triangle remains to sum.
                totalArea = 0;
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
        }
        #endregion
        #region 自绘选取、删除高程点、三角面
        /// <summary>
        /// 添加高程点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureAddPnt_Click(object sender, EventArgs e)
        {
            // Puts the globe into point drawing with AddSamplingPnt as the callback for each drawn
            // point, leaving the mode through Esc as the hint says.
            VelviVio.Instance.MainForm.GlobeControl.SetAction(EnumMouseAction.DrawPoint, AddSamplingPnt, "按ESC退出");
            VelviVio.Instance.MainForm.GlobeControl.Focus();
        }
        /// <summary>
        /// 删除高程点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureDeletePnt_Click(object sender, EventArgs e)
        {
            // Puts the globe into single-object selection with DeleteSamplingPnt as the callback.
            VelviVio.Instance.MainForm.GlobeControl.SetAction(EnumMouseAction.SelectObject, DeleteSamplingPnt, "按ESC退出");
            VelviVio.Instance.MainForm.GlobeControl.Focus();
        }
        /// <summary>
        /// 删除三角面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureDeiTriangles_Click(object sender, EventArgs e)
        {
            // Same selection mode, with DeleteTriangle as the callback.
            VelviVio.Instance.MainForm.GlobeControl.SetAction(EnumMouseAction.SelectObject,DeleteTriangle , "按ESC退出");
            VelviVio.Instance.MainForm.GlobeControl.Focus();
        }
        /// <summary>
        /// 选中三角网要素并删除
        /// </summary>
        /// <param name="args"></param>
        private void DeleteTriangle(MouseActionEventArgs args)
        {
            // Only polygon features are considered. A polygon not found in triangleInfos gets an
            // error in the output window. A match has its feature removed, its area subtracted and
            // its row removed.
            if (args.Feature == null) return;
            if (args.Feature.Geometry.Type != GeometryType.Polygon)
            {
                return;
            }
            TriangleInfo info = triangleInfos.Where(a => a.TriangleFeature.Id.Equals(args.Feature.Id)).FirstOrDefault();
            if (info == null)
            {
                VelviVio.Instance.MainForm.Output($"请选择数据源范围的三角网删除", InfoType.Error);
            }
            else
            {
                args.Feature.Parent.Remove(args.Feature);
                totalArea -= Convert.ToDouble(info.SpaceArea);
                triangleInfos.Remove(info);
            }
            // Runs for a match and a miss alike, so the area text and the buttons always match the
            // list.
            RefreshTriangleControlState();
        }
        /// <summary>
        /// 选中点要素 鼠标左键
        /// </summary>
        /// <param name="args"></param>
        private void AddSamplingPnt(MouseActionEventArgs args)
        {
            // ExtractSinglePointHeight looks up the height under the drawn point in
            // analysisSourceLayer. A false result means the point lies outside that data and
            // nothing is added.
            if (args.Feature == null) return;
            //主动查询分析数据的高程值
            bool isExtract = samplePoints.ExtractSinglePointHeight(args.Feature, out double z, analysisSourceLayer);

            if (!isExtract)
            {
                VelviVio.Instance.MainForm.Output($"请在数据源范围内添加高程点", InfoType.Error);            
            }
            else
            {
                // The drawn feature is cloned and restyled, labeled with the height, and given
                // position height z. The position is read, changed and written back.
                var feature = args.Feature.Clone();
                feature.Style = ExtractTools.pntStyle;
                feature.Name = StringHelper.ToFormatMetre(z);
                GeoPoint geoPnt1 = (feature.Geometry as PointGeometry).Position.GetValue();
                geoPnt1.Height = z;
                (feature.Geometry as PointGeometry).Position = geoPnt1;
                pntTempLayer.Root.Add(feature);
                elevationPnts.Add(new ElevationPnt() { PntFeature = feature, CoordInfo = coordInfo });
                // The position is appended right after the row, keeping innerSamplingPnt aligned
                // with elevationPnts by index.
                innerSamplingPnt.Add((feature.Geometry as PointGeometry).Position.GetValue());
                // The grid is bound here when a point is added before any extraction or import has
                // bound it.
                if (gridElevationView.DataSource == null)
                {
                    gridElevationPnts.DataSource = elevationPnts;
                }
                // Focuses the new row, which is last in the list.
                gridElevationView.FocusedRowHandle = elevationPnts.Count - 1;
                RefreshElevationControlState();
            }            
        }
        /// <summary>
        ///删除与鼠标左键单击处相交的高程点
        /// </summary>
        /// <param name="args"></param>
        private void DeleteSamplingPnt(MouseActionEventArgs args)
        {
            // Only point features are considered, and model-symbol points are skipped.
            if (args.Feature == null) return;
            //过滤掉标定点（模型点要素）
            if (args.Feature.Geometry.Type != GeometryType.Point)
            {
                return;
            }
            if (args.Feature.Geometry.Type == GeometryType.Point && (args.Feature.Style as PointStyle).ModelSymbol != null)
            {
                return;
            }
            ElevationPnt ep = elevationPnts.Where(a => a.PntFeature.Id.Equals(args.Feature.Id)).FirstOrDefault();
            if (ep == null)
            {
                VelviVio.Instance.MainForm.Output($"请选择数据源范围的高程点删除", InfoType.Error);
            }
            else
            {
                // The index is read before the row is removed, so the same index is removed from
                // innerSamplingPnt.
                args.Feature.Parent.Remove(args.Feature);
                int dataIndex = elevationPnts.IndexOf(ep);
                innerSamplingPnt.Remove(innerSamplingPnt[dataIndex]);
                elevationPnts.Remove(ep);
            }
            RefreshElevationControlState();
        }

        /// <summary>
        /// Puts the globe into rectangle selection with DeleteSamplingPnts as the callback.
        /// </summary>
        private void btndeletepts_Click(object sender, EventArgs e)
        {
            VelviVio.Instance.MainForm.GlobeControl.SetAction(EnumMouseAction.SelectRectangleObject, DeleteSamplingPnts, "按ESC退出");
        }
        /// <summary>
        /// 删除鼠标框选出来的高程点
        /// </summary>
        /// <param name="args"></param>
        private void DeleteSamplingPnts(MouseActionEventArgs args)
        {
            //筛选出用于计算的高程点
            if (args.Features != null && args.Features.Count > 0)
            {
                // fids is a lazy query, evaluated again for each Contains call. ToList fixes
                // delPnts before the loop removes rows, so the removals do not change which
                // features were picked. Null features and non-points are skipped.
                var fids = elevationPnts.Select(o => o.PntFeature.Id);
                var delPnts = args.Features.Where(o => o != null && o.Geometry.Type == GeometryType.Point && fids.Contains(o.Id))?.ToList();
                if (delPnts.Count > 0)
                {
                    // The prompt shows how many of this window's points the rectangle caught, for
                    // example 5. Cancel deletes nothing.
                    DialogResult dr = XtraMessageBox.Show(this, $"框选范围内有{delPnts.Count}个高程点，是否进行删除？", "提示", MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK)
                    {

                        foreach (var f in delPnts)
                        {
                            ElevationPnt ep = elevationPnts.Where(a => a.PntFeature.Id.Equals(f.Id)).FirstOrDefault();
                            if (ep != null)
                            {
                                // As with single deletes, the index is read before removal so both
                                // lists drop the same position. The scene feature is then deleted.
                                int dataIndex = elevationPnts.IndexOf(ep);
                                innerSamplingPnt.Remove(innerSamplingPnt[dataIndex]);
                                elevationPnts.Remove(ep);
                                f.Delete();
                            }

                        }
                        // Passes the window's function name, chosen by destType, to BuriedMgr.
                        VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                        {
                            string function = destType == 0 ? "提取高程点" : "表面积计算";
                            VelviVio.Instance.BuriedMgr.BuriedInfo(5076, true,
                                new Dictionary<string, string> { { "function", function } });
                        });
                    }
                }
            }
        }
        /// <summary>
        /// 数据管理高程点列表 双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridElevationView_DoubleClick(object sender, EventArgs e)
        {
            // A double-click highlights the row's point and also flies to it.
            ClickGridElevationViewRow(true);
        }
        /// <summary>
        /// 数据管理高程点列表 单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridElevationView_Click(object sender, EventArgs e)
        {
            // A single click only highlights.
            ClickGridElevationViewRow(false);
        }
        /// <summary>
        /// 数据管理高程点列表 选中行
        /// 是否双击 双击后定位要素
        /// </summary>
        /// <param name="isDoubleClick"></param>
        private void ClickGridElevationViewRow(bool isDoubleClick)
        {
            // The focused row is mapped back to its ElevationPnt. A click with no row focused
            // returns at once.
            ElevationPnt pnt = gridElevationView.GetRow(gridElevationView.FocusedRowHandle) as ElevationPnt;
            if (pnt == null)
                return;
            //场景要素高亮
            VelviVio.Instance.MainForm.GlobeControl.SetFeatureHighLight(pnt.PntFeature);
            if (isDoubleClick)
            {
                //视角定位
                VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(pnt.PntFeature);
            }
        }
        /// <summary>
        /// 数据管理三角面列表 双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridTrianglesView_DoubleClick(object sender, EventArgs e)
        {
            ClickGridTrianglesViewRow(true);
        }
        /// <summary>
        /// 数据管理三角面列表 单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridTrianglesView_Click(object sender, EventArgs e)
        {
            ClickGridTrianglesViewRow(false);
        }
        /// <summary>
        /// 数据管理三角面列表 选中行
        /// </summary>
        /// <param name="isDoubleClick"></param>
        private void ClickGridTrianglesViewRow(bool isDoubleClick)
        {
            // Same as for points, using the triangle's feature.
            TriangleInfo pnt = gridTrianglesView.GetRow(gridTrianglesView.FocusedRowHandle) as TriangleInfo;
            if (pnt == null)
                return;
            //场景要素高亮
            VelviVio.Instance.MainForm.GlobeControl.SetFeatureHighLight(pnt.TriangleFeature);
            if (isDoubleClick)
            {
                //视角定位
                VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(pnt.TriangleFeature);
            }
        }
        /// <summary>
        /// 数据管理列表序号列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Draws "序号" in the indicator header and 1-based numbers in the rows. Handle 0 shows
            // "1" and handle 9 shows "10". Negative handles are not data rows and keep their
            // default text.
            e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            e.Appearance.TextOptions.VAlignment = VertAlignment.Center;

            if (e.Info.Kind == DevExpress.Utils.Drawing.IndicatorKind.Header)
            {
                e.Appearance.DrawString(e.Cache, "序号", e.Bounds);
            }

            if (e.Info.IsRowIndicator)
            {
                if (e.RowHandle >= 0)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }
            }
        }
        /// <summary>
        /// 指定右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridTrianglesView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The grid's own menu is always suppressed. The custom delete menu appears only over a
            // row or a row cell.
            e.Allow = false;
            if (e.HitInfo.InRow || e.HitInfo.InRowCell)
            {
                // Find the row's source object and assign this object to the variable data.
                object rowData = gridTrianglesView.GetRow(e.HitInfo.RowHandle);
                // The previous handler is removed before the new one is added, so one menu click
                // deletes only the row captured at this right-click instead of every row captured
                // earlier.
                if (deleteTriangleHandler != null)
                    barBtnDeleteTriangle.ItemClick -= deleteTriangleHandler;
                deleteTriangleHandler = (s, ev) => barBtnDeleteTriangle_ItemClick(rowData, ev);
                barBtnDeleteTriangle.ItemClick += deleteTriangleHandler;
                popupMenu2.ShowPopup(gridTriangles.PointToScreen(e.Point));
            }
        }
        /// <summary>
        /// 指定右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridElevationView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Same as the triangle grid: the default menu is suppressed, and the handler is
            // swapped for the row under the pointer.
            e.Allow = false;
            if (e.HitInfo.InRow || e.HitInfo.InRowCell)
            {
                // Find the row's source object and assign this object to the variable data.
                object rowData = gridElevationView.GetRow(e.HitInfo.RowHandle);
                if (deletePntHandler != null)
                    barBtnDeletePnt.ItemClick -= deletePntHandler;
                deletePntHandler = (s, ev) => barBtnDeletePnt_ItemClick(rowData, ev);
                barBtnDeletePnt.ItemClick += deletePntHandler;
                popupMenu1.ShowPopup(gridElevationPnts.PointToScreen(e.Point));
            }
        }
        /// <summary>
        /// 删除三角面
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="e"></param>
        private void barBtnDeleteTriangle_ItemClick(object rowData, DevExpress.XtraBars.ItemClickEventArgs e)
        {
           
            // rowData was captured when the menu opened. The triangle's row and feature are
            // removed, its area is subtracted, and the refresh updates the area text.
            if (rowData != null && rowData is TriangleInfo)
            {
                    TriangleInfo info = rowData as TriangleInfo;
                    triangleInfos.Remove(info);
                    info.TriangleFeature.Parent.Remove(info.TriangleFeature);
                    totalArea -= Convert.ToDouble(info.SpaceArea);
                    RefreshTriangleControlState();
            }
        }
        /// <summary>
        /// 删除高程点
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="e"></param>
        private void barBtnDeletePnt_ItemClick(object rowData, DevExpress.XtraBars.ItemClickEventArgs e)
        {
          
            // The bounds check keeps RemoveAt within innerSamplingPnt when that list is shorter
            // than elevationPnts. A feature with no parent is skipped by the null-conditional
            // remove.
            if (rowData != null && rowData is ElevationPnt)
            {
                    ElevationPnt info = rowData as ElevationPnt;
                    int dataIndex = elevationPnts.IndexOf(info);
                    if (dataIndex >= 0 && dataIndex < innerSamplingPnt.Count)
                    {
                        innerSamplingPnt.RemoveAt(dataIndex);
                    }
                    info.PntFeature?.Parent?.Remove(info.PntFeature);
                    elevationPnts.Remove(info);
                    RefreshElevationControlState();
            }
        }
        /// <summary>
        /// 显示自绘提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressBarControl1_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Replaces the default percent text with the message of the task currently running.
            e.DisplayText = progessBarDisplayText;
        }
        /// <summary>
        /// 设置着色默认样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioGroupStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null style hides every triangle. Otherwise each triangle is shown and gets its own
            // clone of the chosen style.
            var style = polygonSymbols[radioGroupStyle.SelectedIndex];
            bool show = true;
            if (style == null)
            {
                show = false;
            }
            foreach (var f in triangleInfos)
            {
                f.TriangleFeature.Show = show;
                if(style != null)
                f.TriangleFeature.Style = style.Clone();
            }
        }
        #endregion
        #region 导出
        /// <summary>
        /// 导出高程点、分析报告， 分析过程中的高程点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxExportElevationResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo works as a menu. The chosen index is read, then the text is reset to "导出"
            // with the handler detached so the reset does not run this method again.
            int op = cbxExportElevationResult.SelectedIndex;
            cbxExportElevationResult.SelectedIndexChanged -= cbxExportElevationResult_SelectedIndexChanged;
            cbxExportElevationResult.Text = "导出";
            cbxExportElevationResult.SelectedIndexChanged += cbxExportElevationResult_SelectedIndexChanged;

            // Index 0 writes .dat and any other index writes .xls. .dat rows hold X, Y and Z, so a
            // projected system is required first.
            if (op == 0)//dat格式
            {
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.BuriedInfo(5061, true,
                        new Dictionary<string, string> { { "pntsCount", elevationPnts.Count.ToString() } });
                });
                if (coordInfo == null || coordInfo.Project == null)
                {
                    XtraMessageBox.Show(this, "导出.dat格式前，请先设置坐标系！", "提示", MessageBoxButtons.OK);
                    return;
                }
            }
            else
            {
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.BuriedInfo(5062, true,
                        new Dictionary<string, string> { { "pntsCount", elevationPnts.Count.ToString() } });
                });
            }
            
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = op == 0 ? ".dat|*.dat" :".xls|*.xls";
            // The save dialog opens in the source layer's folder.
            saveFileDialog.InitialDirectory = Path.GetDirectoryName(analysisSourceLayer.Url);
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (op == 0)
                {
                    using (var saveFile = new StreamWriter(saveFileDialog.FileName, false, Encoding.UTF8))
                    {
                        int i = 1;
                        foreach (var item in elevationPnts)
                        {
                            // Each line is "n,,X,Y,Z" with n counting from 1, such as
                            // "3,,500.5,210.25,18.4". CheckDatFile and ImportDatFile split it on
                            // ",," into "3" and "500.5,210.25,18.4", and the second part into
                            // three numbers. n is not read back.
                            saveFile.WriteLine($"{i},,{item.X},{item.Y},{item.Z}");
                            i++;
                        }
                    }
                }
                else
                {
                    // The spreadsheet always has longitude, latitude and height, and adds X/Y/Z
                    // only with a projected system. Rows follow the list order.
                    DataSet dataSet = new DataSet();
                    DataTable dataTable = new DataTable();
                    dataTable.Columns.Add("经度");
                    dataTable.Columns.Add("纬度");
                    dataTable.Columns.Add("高度");
                    if (coordInfo?.Project != null)
                    {
                        dataTable.Columns.Add("X坐标");
                        dataTable.Columns.Add("Y坐标");
                        dataTable.Columns.Add("Z高程");
                    }

                    foreach (var item in elevationPnts)
                    {
                        DataRow dr = dataTable.NewRow();
                        dr[0] = item.Longitude;
                        dr[1] = item.Latitude;
                        dr[2] = item.Height;
                        if (coordInfo?.Project != null)
                        {
                            dr[3] = item.X;
                            dr[4] = item.Y;
                            dr[5] = item.Z;                            
                        }
                        dataTable.Rows.Add(dr);
                    }
                    dataSet.Tables.Add(dataTable);
                    ExcelHelp.CreateNewExcel(saveFileDialog.FileName, dataSet);                    
                }
                // Success is reported only if the file exists after writing.
                if (File.Exists(saveFileDialog.FileName))
                {
                    XtraMessageBox.Show(this, "导出成功！", "提示", MessageBoxButtons.OK);
                }              
            }
            
        }
        /// <summary>
        /// 导出三角面、分析报告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportTriangles_Click(object sender, EventArgs e)
        {
            // Passes the triangle count to BuriedMgr, then writes one spreadsheet row per triangle
            // with area and perimeter.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5066, true,
                    new Dictionary<string, string> { { "trianglesCount", triangleInfos.Count.ToString() } });
            });
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter =  ".xls|*.xls";
            saveFileDialog.InitialDirectory = Path.GetDirectoryName(analysisSourceLayer.Url);
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                DataSet dataSet = new DataSet();
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("空间面积");
                dataTable.Columns.Add("周长");        
                foreach (var item in triangleInfos)
                {
                    DataRow dr = dataTable.NewRow();
                    dr[0] = item.SpaceArea;
                    dr[1] = item.Perimeter;
                    dataTable.Rows.Add(dr);
                }
                dataSet.Tables.Add(dataTable);
                ExcelHelp.CreateNewExcel(saveFileDialog.FileName, dataSet);
            }
            // The existence check also runs when the dialog was cancelled and looks at the
            // dialog's FileName.
            if (File.Exists(saveFileDialog.FileName))
            {
                XtraMessageBox.Show(this, "导出成功！", "提示", MessageBoxButtons.OK);
            }


        }
        #endregion
        #region 保存
        /// <summary>
        /// 保存到项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Shows a wait cursor while saving. Mode 0 saves points only, and the other mode saves
            // one package with outline, points and triangles. The window closes afterwards.
            this.Cursor = Cursors.WaitCursor;
            if (destType == 0)
            {
                SaveElevationsPntsTpkg();
            }
            else
            {
                SaveTrianglesAndElevationTpkg();             
            }
            this.Cursor = Cursors.Default;
            Close();
        }
        /// <summary>
        /// 保存高程点到项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveElevationPnts_Click(object sender, EventArgs e)
        {
            // Saves only the points and keeps the window open.
            SaveElevationsPntsTpkg();
        }
        /// <summary>
        /// 保存三角面到项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveTriangles_Click(object sender, EventArgs e)
        {
            // Saves only the triangles and keeps the window open.
            SaveTrianglesTpkg();
        }
        /// <summary>
        /// 高程点、三角面都需要保存
        /// </summary>
        private void SaveTrianglesAndElevationTpkg()
        {
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5068, true,
                    new Dictionary<string, string> { { "pntsCount", elevationPnts.Count.ToString() },
                     { "trianglesCount", triangleInfos.Count.ToString() },{ "totalArea", StringHelper.ToFormatMetre(totalArea) }});
            });
            // The file name is the source layer's file name plus a suffix with a {0} slot.
            // GetAutoIncrementFileName fills that slot after checking the .tpkg files in the work
            // path.
            string path = Path.GetFileNameWithoutExtension(analysisSourceLayer.Url);
            string folderPath = path + "_表面积_{0}.tpkg";
            var newFile = FileHelper.GetAutoIncrementFileName(folderPath, Main.WorkSpaceMgr.WorkPath, "*.tpkg");

            // The label field for saved features is height by default and Z when a projected
            // system exists.
            string featureNamefield = "高度";
            FeatureLayer tempLayer = new FeatureLayer();
            tempLayer.AddAttributeField("Name");
            tempLayer.AddAttributeField("经度");
            tempLayer.AddAttributeField("纬度");
            tempLayer.AddAttributeField("高度");

            if (coordInfo?.Project != null)
            {
                featureNamefield = "Z高程";
                tempLayer.AddAttributeField("X坐标");
                tempLayer.AddAttributeField("Y坐标");
                tempLayer.AddAttributeField("Z高程");
            }

            tempLayer.AddAttributeField("空间面积");
            tempLayer.AddAttributeField("周长");
            Feature polygonF = polygonFeature.Clone();

            // The outline clone carries the total area as its name and as a visible label in
            // square meters.
            polygonF.Name = StringHelper.ToFormatMetre(totalArea);
            polygonF.Style.LabelSymbol = new TxLabelSymbolStyle(true);
            polygonF.LabelText = "表面积：" + StringHelper.ToFormatMetre(totalArea) + "平方米 ";
            tempLayer.Root.Add(polygonF);

            FeatureGroup pntGroup = new FeatureGroup();
            pntGroup.Name = "高程点";
            // Points are added in reverse list order, and each gets a Name attribute of m+1
            // matching its 1-based grid row. Three points are added as rows 3, 2 and 1.
            for (int m = elevationPnts.Count - 1; m >= 0; m--)
            {
                var item = elevationPnts[m];
                Feature f = item.PntFeature.Clone();
                f.Name = item.Height;
                f.SetAttribute("Name", m + 1);
                f.SetAttribute("经度", item.Longitude);
                f.SetAttribute("纬度", item.Latitude);
                f.SetAttribute("高度", item.Height);
                if (coordInfo?.Project != null)
                {
                    f.SetAttribute("X坐标", item.X);
                    f.SetAttribute("Y坐标", item.Y);
                    f.SetAttribute("Z高程", item.Z);
                }
                pntGroup.Add(f);
            }

            tempLayer.Root.Add(pntGroup);
            FeatureGroup triangleGroup = new FeatureGroup();
            triangleGroup.Name = "三角网";
            // Triangles follow the same reverse order with 1-based Name attributes and carry area
            // and perimeter.
            for (int m = triangleInfos.Count - 1; m >= 0; m--)
            {
                var item = triangleInfos[m];
                Feature f = item.TriangleFeature.Clone();
                f.Name = item.SpaceArea;
                f.SetAttribute("Name", m + 1);
                f.SetAttribute("空间面积", item.SpaceArea);
                f.SetAttribute("周长", item.Perimeter);
                triangleGroup.Add(f);
            }
            tempLayer.Root.Add(triangleGroup);

            // The label-field setting is stored on the layer before the layer is saved.
            FeatureLayerUserDefInfo userDef = new FeatureLayerUserDefInfo();
            userDef.FeatureNameField = featureNamefield;
            userDef.FeatLayer = tempLayer;
            userDef.Save();
            // On success the scratch layer is disposed, the user is told the file name, and the
            // saved file is loaded into the globe. A failed save shows nothing.
            bool ok = tempLayer.SaveAs(newFile);
            if (ok)
            {
                tempLayer.Dispose();
                XtraMessageBox.Show(this, "分析结果已保存到 " + Path.GetFileName(newFile) + " 文件！", "提示", MessageBoxButtons.OK);
                VelviVio.Instance.MainForm.GlobeControl.AddData<TxBuiltInFeatureLayer>(newFile);
            }
        }
        /// <summary>
        /// 三角面保存
        /// </summary>
        private void SaveTrianglesTpkg()
        {
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5067, true,
                    new Dictionary<string, string> { { "trianglesCount", triangleInfos.Count.ToString() }, });
            });
            // Same naming scheme as the combined save, with its own suffix.
            string path = Path.GetFileNameWithoutExtension(analysisSourceLayer.Url);
            string folderPath = path + "_三角网_{0}.tpkg";
            var newFile = FileHelper.GetAutoIncrementFileName(folderPath, Main.WorkSpaceMgr.WorkPath, "*.tpkg");

            FeatureLayer tempLayer = new FeatureLayer();
            tempLayer.AddAttributeField("Name");
            tempLayer.AddAttributeField("空间面积");
            tempLayer.AddAttributeField("周长");
            Feature polygonF = polygonFeature.Clone();

            // The outline carries the total area label here as well.
            polygonF.Name = StringHelper.ToFormatMetre(totalArea);
            polygonF.Style.LabelSymbol = new TxLabelSymbolStyle(true);
            polygonF.LabelText = "表面积：" + StringHelper.ToFormatMetre(totalArea) + "平方米 ";
            tempLayer.Root.Add(polygonF);

            FeatureGroup triangleGroup = new FeatureGroup();
            triangleGroup.Name = "三角网";

            // Reverse order with 1-based Name attributes, as in the combined save.
            for (int m = triangleInfos.Count - 1; m >= 0; m--)
            {
                var item = triangleInfos[m];
                Feature f = item.TriangleFeature.Clone();
                f.Name = item.SpaceArea;
                f.SetAttribute("Name", m + 1);
                f.SetAttribute("空间面积", item.SpaceArea);
                f.SetAttribute("周长", item.Perimeter);
                triangleGroup.Add(f);
            }
            tempLayer.Root.Add(triangleGroup);
            // On success the file is loaded into the globe. A failed save is silent.
            bool ok = tempLayer.SaveAs(newFile);
            if (ok)
            {
                tempLayer.Dispose();
                XtraMessageBox.Show(this, "分析结果已保存到 " + Path.GetFileName(newFile) + " 文件！", "提示", MessageBoxButtons.OK);
                VelviVio.Instance.MainForm.GlobeControl.AddData<TxBuiltInFeatureLayer>(newFile);
            }
        }
        /// <summary>
        /// 高程点保存
        /// </summary>
        private void SaveElevationsPntsTpkg()
        {
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5063, true,
                    new Dictionary<string, string> { { "pntsCount", elevationPnts.Count.ToString() } });
            });
            // Same naming scheme as the other saves, with the points suffix.
            string path = Path.GetFileNameWithoutExtension(analysisSourceLayer.Url);
            string folderPath = path + "_高程点_{0}.tpkg";
            var newFile = FileHelper.GetAutoIncrementFileName(folderPath, Main.WorkSpaceMgr.WorkPath, "*.tpkg");

            //初始化场景要素图层
            FeatureLayer tempLayer = new FeatureLayer();
            tempLayer.AddAttributeField("Name");
            tempLayer.AddAttributeField("经度");
            tempLayer.AddAttributeField("纬度");
            tempLayer.AddAttributeField("高度");
            if (coordInfo?.Project != null)
            {
                tempLayer.AddAttributeField("X坐标");
                tempLayer.AddAttributeField("Y坐标");
                tempLayer.AddAttributeField("Z高程");
            }

            // This package's outline gets no area label, because no area is part of it.
            tempLayer.Root.Add(polygonFeature.Clone());
            FeatureGroup pntGroup = new FeatureGroup();
            pntGroup.Name = "高程点";
            // Reverse order with 1-based Name attributes. X/Y/Z attributes are written only when a
            // projected system exists.
            for (int m = elevationPnts.Count - 1; m >= 0; m--)
            {
                var item = elevationPnts[m];
                Feature f = item.PntFeature.Clone();
                f.Name = item.Height;
                f.SetAttribute("Name", m + 1);
                f.SetAttribute("经度", item.Longitude);
                f.SetAttribute("纬度", item.Latitude);
                f.SetAttribute("高度", item.Height);                      
                if (coordInfo?.Project != null)
                {
                    f.SetAttribute("X坐标", item.X);
                    f.SetAttribute("Y坐标", item.Y);
                    f.SetAttribute("Z高程", item.Z);
                }
                pntGroup.Add(f);
            }
            tempLayer.Root.Add(pntGroup);

            // On success the file is loaded into the globe. A failed save is silent.
            bool ok = tempLayer.SaveAs(newFile);
            if (ok)
            {
                tempLayer.Dispose();
                XtraMessageBox.Show(this, "分析结果已保存到 " + Path.GetFileName(newFile) + " 文件！", "提示", MessageBoxButtons.OK);
                VelviVio.Instance.MainForm.GlobeControl.AddData<TxBuiltInFeatureLayer>(newFile);
            }
        }
        #endregion
        #region 视窗功能
        /// <summary>
        /// 设置高层点坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureCoordSet_Click(object sender, EventArgs e)
        {
            // Uses the current coordinate info when it is projected, otherwise a system
            // recommended from the layer's bounds. The settings window is modeless, and its result
            // is handled in FormCoordinateSetting_FormClosed.
            CoordinateInfo cInfo = coordInfo;
            if (coordInfo == null || coordInfo.Project == null)
            {
                cInfo = CoordinateHelper.RecommendedCoordinateByLayerBounds(analysisSourceLayer);
            }
            FormCoordinateSetting formCoordinateSetting = new FormCoordinateSetting();
            formCoordinateSetting.FormClosed += FormCoordinateSetting_FormClosed;
            formCoordinateSetting.CurrentCoordinateInfo = cInfo;
            formCoordinateSetting.Show();
        }
        /// <summary>
        /// 设置坐标后的回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCoordinateSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // On OK the new system is adopted and every point recomputes its X/Y/Z, and the XYZ
            // columns appear if that view is selected. Any other result switches the view back to
            // longitude/latitude.
            if ((sender as Form).DialogResult == DialogResult.OK)
            {
                coordInfo = (sender as FormCoordinateSetting).CurrentCoordinateInfo;
                foreach (var item in elevationPnts)
                {
                    item.RefreshCoord(coordInfo);
                }
                if (radioGroupCoordFormat.SelectedIndex == 1)
                {
                    SetCoordColVisible(true);
                }
                (sender as FormCoordinateSetting).Visible = false;
                // A pending .dat import resumes here once a system is chosen. The XYZ columns are
                // shown first because the file's values are X/Y/Z.
                if (isImportDat)
                {
                    SetCoordColVisible(true);
                    ImportDatFile();
                }
            }
            else
            {              
                // Setting index 0 makes the radio handler hide the XYZ columns.
                radioGroupCoordFormat.SelectedIndex = 0;
               
            }
        }
        /// <summary>
        /// 读取.dat文件
        /// </summary>
        private void ImportDatFile()
        {
            // Each line is parsed as in CheckDatFile: two parts around ",," and three numbers
            // after. End of file leaves the loop normally. A blank or malformed line returns at
            // once, keeping the points read so far but skipping the binding, the refresh and the
            // success message.
            if (File.Exists(importFile))
            {
                using (var openFile = new StreamReader(importFile))
                {
                    while (true)
                    {
                        string strLine = openFile.ReadLine();
                        if (strLine == null)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(strLine))
                            return;
                        var items = strLine.Split(new string[] { ",," }, StringSplitOptions.None);

                        if (items.Length != 2)
                            return;
                        var values = items[1].Split(',');
                        if (values.Length != 3)
                            return;
                        var xyz = new double[values.Length];
                        for (int i = 0; i < values.Length; i++)
                        {
                            if (!double.TryParse(values[i], out double result))
                            {
                                return;
                            }
                            xyz[i] = result;
                        }
                        // The three numbers are taken as X, Y and Z in coordInfo, which is why the
                        // import waits until a projected system is set.
                        ElevationPnt pnt = new ElevationPnt(xyz[0], xyz[1], xyz[2], coordInfo);
                        pnt.PntFeature.Style = ExtractTools.pntStyle;
                        elevationPnts.Add(pnt);
                        // Appended in step with elevationPnts to keep the indexes aligned.
                        innerSamplingPnt.Add((pnt.PntFeature.Geometry as PointGeometry).Position.GetValue());
                        pntTempLayer.Root.Add(pnt.PntFeature);
                    }
                    openFile.Dispose();
                }
                if (gridElevationPnts.DataSource ==null)
                {
                    gridElevationPnts.DataSource = elevationPnts;
                }
                RefreshElevationControlState();
                XtraMessageBox.Show(this, "导入成功！", "提示", MessageBoxButtons.OK);
                // The pending-import state is cleared only after a complete read.
                isImportDat = false;
                importFile = string.Empty;
            }
        }
        /// <summary>
        /// 取消分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing runs FormClosing, which may ask to stop a running task.
            this.Close();
        }
        /// <summary>
        /// 设置高程点坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioGroupCoordFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 always shows longitude/latitude.
            if (radioGroupCoordFormat.SelectedIndex == 0)
            {
                SetCoordColVisible(false);
            }
            else
            {
                // The XYZ view needs a projected system. OK opens the settings window, whose close
                // callback decides the view. Cancel returns the radio to longitude/latitude.
                if (coordInfo == null || coordInfo.Project == null)
                {
                    DialogResult dr = XtraMessageBox.Show(this, "查看高程点XYZ值前，请先设置工程坐标系！", "提示", MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK)
                    {
                        pictureCoordSet_Click(null, null);
                    }
                    else
                    {
                        radioGroupCoordFormat.SelectedIndex = 0;
                    }
                }
                else
                    SetCoordColVisible(true);
            }


        }
        /// <summary>
        /// 计算采样点参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spinIntervalEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The same interval is used in both directions. Example: entering 10 gives the same
            // estimate shown at start.
            double angle = (double)spinIntervalEdit.Value;
            var pnts = samplePoints.GetEstimatedSamplingPntsCount(angle, angle, polygon);
            labelEstimatedPntsCount.Text = String.Format("{0} 个", pnts);
        }
        /// <summary>
        /// 导入高程点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureImportPnts_Click(object sender, EventArgs e)
        {
            // A .dat file is accepted only if its first line passes CheckDatFile. Without a
            // projected system the path is kept and isImportDat set, and the import finishes in
            // the settings close callback.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = ".dat,.tpkg|*.dat;*.tpkg";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (Path.GetExtension(openFileDialog.FileName).Equals(".dat"))
                {
                    if (CheckDatFile(openFileDialog.FileName))
                    {
                        importFile = openFileDialog.FileName;
                        if (coordInfo?.Project == null)
                        {
                            XtraMessageBox.Show(this, "请为该文件指定工程坐标系！", "提示", MessageBoxButtons.OK);
                            isImportDat = true;
                            pictureCoordSet_Click(null, null);
                        }
                        else
                        {
                            ImportDatFile();
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(this, "该文件为非标准.dat格式文件，请重新选择！", "提示", MessageBoxButtons.OK);
                        // A rejected .dat file reopens the file dialog.
                        pictureImportPnts_Click(null, null);
                    }
                }
                else
                {
                    // Any other chosen file is opened as a feature layer, and its points are
                    // collected recursively. A count of zero gives a message and imports nothing.
                    FeatureLayer f = new FeatureLayer(openFileDialog.FileName);
                    var count =  AddPntsInLayer(f.Root);
                    if (count == 0)
                    {
                        XtraMessageBox.Show(this, "该文件中不包含点要素，请选择其他文件！", "提示", MessageBoxButtons.OK);
                        return;
                    }

                    // The imported positions are longitude/latitude/height, so the view switches
                    // to those columns.
                    if (radioGroupCoordFormat.SelectedIndex != 0)
                    {
                        radioGroupCoordFormat.SelectedIndex = 0;
                    }
                    if (gridElevationPnts.DataSource == null)
                    {
                        gridElevationPnts.DataSource = elevationPnts;
                    }
                    RefreshElevationControlState();
                    XtraMessageBox.Show(this, "导入成功！", "提示", MessageBoxButtons.OK);
                }              
            }           
            
        }
        /// <summary>
        /// 将图层中的符合条件的点导入到算法
        /// </summary>
        /// <param name="featureGroup"></param>
        private int AddPntsInLayer(FeatureGroup featureGroup)
        {
            // Groups add their nested count. Each plain point, not a model symbol, becomes a new
            // ElevationPnt with the point style and a height label. It is appended to
            // elevationPnts, innerSamplingPnt and the point layer in the same step.
            int count = 0;
            foreach (var feature in featureGroup)
            {
                if (feature.Type == DalnoLin.Data.FeatureType.Group)
                {
                    count += AddPntsInLayer(feature as FeatureGroup);
                }
                else
                {
                    if (feature.Geometry.Type == GeometryType.Point && (feature.Style as PointStyle).ModelSymbol == null)
                    {
                        count++;
                        ElevationPnt pnt = new ElevationPnt((feature.Geometry as PointGeometry).Position.GetValue()) { CoordInfo = coordInfo };
                        pnt.PntFeature.Style = ExtractTools.pntStyle;
                        pnt.PntFeature.Name = pnt.Height;
                        elevationPnts.Add(pnt);
                        innerSamplingPnt.Add((feature.Geometry as PointGeometry).Position.GetValue());
                        pntTempLayer.Root.Add(pnt.PntFeature);
                    }
                }
            }
            return count;
        }
        /// <summary>
        /// 文件头检查
        /// </summary>
        /// <param name="fileName"></param>
        private bool CheckDatFile(string fileName)
        {
            // Only the first line is checked: it must be non-empty, split on ",," into two parts,
            // and its second part must hold three comma-separated numbers. Later lines are checked
            // during the import.
            using(StreamReader openFile = new StreamReader(fileName))
            {
                string strLine = openFile.ReadLine();
                if (string.IsNullOrEmpty(strLine))
                    return false;
                var items = strLine.Split(new string[] { ",," }, StringSplitOptions.None);
                if (items.Length != 2)
                    return false;
                var values = items[1].Split(',');
                if (values.Length !=3)
                    return false;
                for (int i = 0; i < values.Length; i++)
                {
                    if (!double.TryParse(values[i],out double result))
                    {
                        return false;
                    }
                }
            }
            
            return true;
        }
        /// <summary>
        /// 面积计算单位下拉选择
        /// </summary>
        private void SetAreahUnit()
        {
            // Converts totalArea from square meters to the selected unit, rounded to three places
            // (square millimeters to none). For 2000: index 4 gives 0.002, index 5 gives 3, index
            // 0 gives 2000000000. An index outside 0 to 10 shows 0.
            double area = 0;
            switch (cbxAreaUnit.SelectedIndex)
            {
                case 0:
                    area = Math.Round(totalArea * 1000000, 0);//平方毫米
                    break;
                case 1:
                    area = Math.Round(totalArea * 10000, 3);//平方厘米
                    break;
                case 2:
                    area = Math.Round(totalArea * 100, 3);//平方分米
                    break;
                case 3:
                    area = Math.Round(totalArea, 3);//平方米
                    break;
                case 4:
                    area = Math.Round(totalArea / 1000000, 3);//平方千米
                    break;
                case 5:
                    area = Math.Round(totalArea / 666.666667, 3);//亩
                    break;
                case 6:
                    area = Math.Round(totalArea * 1550.0031, 3);//平方英寸
                    break;
                case 7:
                    area = Math.Round(totalArea * 10.7639104, 3);//平方英尺
                    break;
                case 8:
                    area = Math.Round(totalArea / 2589988.11, 3);//平方英里
                    break;
                case 9:
                    area = Math.Round(totalArea / 4046.856, 3);//英亩
                    break;
                case 10:
                    area = Math.Round(totalArea * 1.19599005, 3);//平方码
                    break;
                default:
                    break;
            }
            txtArea.Text = area.ToString();
        }
        /// <summary>
        /// 重置计算出的面积单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxAreaUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recomputes the area text whenever the unit changes.
            SetAreahUnit();
        }

        private void panelBuildTriangle_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// 图层可见性设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkLayerVisible_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the checkbox to the analysis layer and records the layer once, so FormClosed
            // restores it from its tree node.
            analysisSourceLayer.Show = checkLayerVisible.Checked;
            if (!changeVisibleLayer.Contains(analysisSourceLayer))
            {
                changeVisibleLayer.Add(analysisSourceLayer);
            }
        }
        #endregion
    }
}
