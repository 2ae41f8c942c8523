/*
 * A dialog that extracts contour lines from an elevation layer inside a given polygon, previews
 * them in a temporary scene layer, and lets the user save them into the workspace or export them.
 * On load it ranks the candidate source layers, builds the line-style grid and binds three style
 * rows. Clicking generate samples heights on a background task, passes the height grid to the
 * contour generator, sorts the resulting lines into named groups, adds spaced elevation markers
 * and saves the temporary layer. Progress from both stages is mapped onto one bar, 0–70 for
 * sampling and 70–100 for building. Save and export read the temporary layer made by the last run,
 * and closing the form stops a running task, deletes that layer and its file, and resets the
 * visibility of layers it touched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.DataConvertor;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.EngineeringAnalysis.Classes;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Properties;
using DalnoLin.Utility;
using DalnoLin.DataProcessingBuilder.Class;
using GarneVex.Core.Scene.TxLayer;
using Path = System.IO.Path;

namespace GarneVex.EngineeringAnalysis.Forms
{
    public partial class FormGenerateContour : XtraFormBase    {
        /// <summary>
        /// Share of the progress bar given to height sampling. Together with Stage2TotalPercent it
        /// sums to 100, so a sampling ratio of 0.5 shows 35.
        /// </summary>
        private const int Stage1TotalPercent = 70;
        /// <summary>
        /// Share given to contour building, added on top of Stage1TotalPercent: a build ratio of
        /// 0.5 shows 70 + 15 = 85, and a ratio of 1 reaches 100.
        /// </summary>
        private const int Stage2TotalPercent = 30;

        DalnoLin.Data.Feature polygonFeature = null; //面要素
        /// <summary>
        /// Replaced on every generation run by InitTempLayer and torn down by RemoveTempLayer.
        /// Saving to the project and all three exports read from whichever layer it holds.
        /// </summary>
        FeatureLayer contourTempLayer = null; //等高线保存的临时图层
        /// <summary>
        /// Assigned inside the background task and set back to null by RemoveTempLayer.
        /// showValueCheckEdit_CheckedChanged toggles it only while it is not null.
        /// </summary>
        FeatureGroup markerValueGroup = null; //等高线点线注记要素分组
        PolygonGeometry polygonGeometry; // 面区域


        /// <summary>
        /// 带传入参数的构造函数
        /// </summary>
        /// <param name="_polygonFeature"></param>
        /// <param name="_layers"></param>
        public FormGenerateContour(DalnoLin.Data.Feature _polygonFeature, List<Layer> _layers)
        {
            // The geometry is taken once here and reused for the layer intersection checks, the
            // height sampling and the height range query.
            this.polygonFeature = _polygonFeature;
            this.polygonGeometry = this.polygonFeature.Geometry as PolygonGeometry;
            this.layers = _layers;
            // InitializeComponent has to run before InitImageComboBox and the image assignments
            // below, because they work on controls it creates.
            InitializeComponent();

            InitImageComboBox();

            // The designer's images are replaced with copies scaled by the screen DPI factor, so
            // the icons keep their apparent size on scaled displays.
            var screenScale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            var img = ImgHelper.GetImageByScale(Resources.help_16, screenScale);
            this.imgLbl.ImageOptions.Image = img;
            var save = ImgHelper.GetImageByScale(Resources.入门小, screenScale);
            this.saveToProjectButton.ImageOptions.Image = save;

            progressBarControl1.Properties.ShowTitle = true;

            // One SuperTip controller is shared by ShowSuperToolTip for every column-header hover,
            // and the mouse handlers hide its hint.
            this._toolTipController = new DevExpress.Utils.ToolTipController
            {
                ToolTipType = DevExpress.Utils.ToolTipType.SuperTip
            };

            samplingPointTool = new SamplingPointTool();
            // Removing each handler before adding it keeps it attached at most once, even if this
            // code path ran again on the same tool.
            samplingPointTool.SamplingProgressEvent -= ProgressBar_ProgressEvent;
            samplingPointTool.SamplingMessageEvent -= SamplePoints_SamplingMessageEvent;
            samplingPointTool.SamplingProgressEvent += ProgressBar_ProgressEvent;
            samplingPointTool.SamplingMessageEvent += SamplePoints_SamplingMessageEvent;

            contourGenerator = new ContourGenerator();
            contourGenerator.BIDGetProgressInfoEvent -= ContourGenerator_BIDGetProgressInfoEvent;
            contourGenerator.BIDGetProgressInfoEvent += ContourGenerator_BIDGetProgressInfoEvent;

            // Feature mouse clicks in the globe are switched off while this dialog is open.
            // FormGenerateContour_FormClosed switches them back on.
            VelviVio.Instance.MainForm.GlobeControl.IsTriggerFeatureMouseClick = false;

        }
        DevExpress.Utils.ToolTipController _toolTipController = null;
        /// <summary>
        /// 初始化等保存的临时图层
        /// </summary>
        private void InitTempLayer()
        {
            // The pattern with its {0} slot and the *.tpkg filter go to
            // FileHelper.GetAutoIncrementFileName. Its result becomes the layer file, and, without
            // the extension, the layer and root names.
            String featureLayerPath = Path.Combine(ConfigPath.TempContourDirPath, "等高线_{0}.tpkg");
            string url = FileHelper.GetAutoIncrementFileName(featureLayerPath, ConfigPath.TempContourDirPath, "*.tpkg");
            string name = Path.GetFileNameWithoutExtension(url);
            contourTempLayer = new FeatureLayer(url);
            contourTempLayer.Name = name;
            contourTempLayer.Root.Name = name;

            // These are the three string fields that the generation task writes on contour and
            // marker features. The layer built in saveToProjectButton_Click declares the same
            // three.
            contourTempLayer.AddAttributeField(featureTypeFileldName, AttributeType.String);
            contourTempLayer.AddAttributeField(featureElevationFileldName, AttributeType.String);
            contourTempLayer.AddAttributeField(featureNameFileldName, AttributeType.String);


            // Adding the layer to the scene is what shows the preview. RemoveFeatureLayer takes it
            // out of the scene again before deleting its file.
            VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Add(contourTempLayer);
        }

        #region 基本参数
        /// <summary>
        /// 切换过可见性的图层列表
        /// </summary>
        private List<Layer> changeVisibleLayer = new List<Layer>();

        /// <summary>
        /// 图层列表
        /// </summary>
        private List<Layer> layers = new List<Layer>();
        /// <summary>
        /// 当前数据源图层
        /// </summary>
        private Layer analysisSourceLayer = null;

        /// <summary>
        /// 数据源图层列表
        /// </summary>
        private List<AnalysisLayerInfo> layerInfos = new List<AnalysisLayerInfo>();


        /// <summary>
        /// 高程采样点的工具
        /// </summary>
        private SamplingPointTool samplingPointTool = null;

        /// <summary>
        /// 获取高程的tuxintask
        /// </summary>
        private PribevikTask extractElevationTask = null;


        /// <summary>
        /// Created in the constructor with its progress handler attached. Its Escape flag is set
        /// when the user cancels a running extraction on close, and it is disposed in
        /// FormGenerateContour_FormClosed.
        /// </summary>
        private ContourGenerator contourGenerator = null;
        #endregion

        #region 等高线名称、样式、属性字段定义
        /// <summary>
        /// These four names must equal ContourInfo property names. The grid columns bind by
        /// FieldName, and the editor and tooltip handlers compare FocusedColumn or hit-test column
        /// names against them.
        /// </summary>
        private readonly string selectFieldName = "Selected"; //勾选
        private readonly string typeFieldName = "Type"; //线型名称，如首曲线
        private readonly string colorValueFieldName = "ColorValue"; //线色相关
        private readonly string widthFieldName = "Width"; //线宽  相关

        /// <summary>
        /// These names fill the Type column, are compared against grid rows in the editor, mouse
        /// and style handlers, and name the contour feature groups in the temporary layer. A rename
        /// must therefore stay in step everywhere they are used.
        /// </summary>
        private readonly string baseContourName = "首曲线";
        private readonly string majorContourName = "计曲线";
        private readonly string minorContourName = "间曲线";
        private readonly string quanterRangeContour = "助曲线";

        //字段
        private readonly string featureTypeFileldName = "type";
        /// <summary>
        /// On contour features this holds the first vertex height as text. On marker features it
        /// holds the height rounded to one decimal.
        /// </summary>
        private readonly string featureElevationFileldName = "Elevation";
        /// <summary>
        /// On contour features this holds the line type name, which is empty for unrecognised
        /// types. On markers it holds the rounded height.
        /// </summary>
        private readonly string featureNameFileldName = "Name";

        #endregion


        #region 初始化选择范围的图层、

        /// <summary>
        /// 初始化图层下拉框
        /// </summary>
        private void InitImageComboBox()
        {
            // Clearing first keeps the three export entries from being added twice if this method
            // is called again.
            this.exportComboBoxEdit.Properties.Items.Clear();

            var screenScale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            Bitmap vip2Img = ImgHelper.GetImageByScale(Resources.vip简单2, screenScale); //设置会员图片
            Bitmap toEasyImg = ImgHelper.GetImageByScale(Resources.入门小, screenScale); //设置入门版图片


            // The ImageList takes its size from the scaled VIP image, so both icons are drawn at
            // that size.
            var imgList = new System.Windows.Forms.ImageList();
            imgList.Images.Add("vip简单2", vip2Img);
            imgList.Images.Add("入门小", toEasyImg);
            imgList.ImageSize = new Size(vip2Img.Width, vip2Img.Height);
            exportComboBoxEdit.Properties.SmallImages = imgList;

            var vip2Index = imgList.Images.IndexOfKey("vip简单2");
            var toEasyIndex = imgList.Images.IndexOfKey("入门小");
            // The item order fixes the indices used in exportComboBoxEdit_SelectedIndexChanged: 0
            // is CAD, 1 is SHP and 2 is KML. KML gets the other icon and is gated on a lower
            // license level in SaveAsKMl.
            this.exportComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem("导出CAD", vip2Index));
            this.exportComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem("导出SHP", vip2Index));
            this.exportComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem("导出KML", toEasyIndex));
        }

        /// <summary>
        /// Sampling messages go only to the application logger and are not shown in the dialog.
        /// </summary>
        private void SamplePoints_SamplingMessageEvent(object sender, MessageLoggedEventArgs e)
        {
            VelviVio.Instance.LogManager.Logger.Info(e.Message);
        }
        /// <summary>
        /// 高程采样进度
        /// </summary>
        private void ProgressBar_ProgressEvent(object sender, ProgressEventArgs e)
        {
            // BeginInvoke needs a window handle, so progress arriving before the handle exists or
            // after it is destroyed is dropped. The bar update is marshalled to the UI thread
            // because sampling runs inside the background task.
            if (!this.IsHandleCreated)
                return;
            this.BeginInvoke(new Action(() =>
            {
                // Sampling covers the first 70 points of the bar. For example, a ratio of 0.42
                // gives (int)29.4 = 29.
                int progress = (int)(e.Ratio * Stage1TotalPercent);
                this.progressBarControl1.Position = progress;
            }));
        }
        /// <summary>
        /// 初始化 绑定数据源
        /// </summary>
        private void InitCbxLayer()
        {
            // Intersecting layers are collected apart so they can be sorted and placed ahead of
            // the rest. Non-intersecting layers go straight into layerInfos in their original
            // order.
            List<AnalysisLayerInfo> intersectLayers = new List<AnalysisLayerInfo>();
            for (int i = 0; i < layers.Count; i++)
            {
                bool isIntersect = false;
                // Only Inside or Intersect counts as usable. Any other status still lists the
                // layer, but it is flagged so generateButton_Click refuses it with a message.
                var status = ExtractTools.CheckLayerIsIntersectWithPolygon(layers[i], polygonGeometry);
                if (status == EnumGeometrySpatialStatus.Inside || status == EnumGeometrySpatialStatus.Intersect)
                {
                    isIntersect = true;
                }
                AnalysisLayerInfo info = new AnalysisLayerInfo()
                {
                    LayerObj = layers[i],
                    IsIntersect = isIntersect
                };
                if (isIntersect)
                {
                    intersectLayers.Add(info);
                }
                else
                {
                    this.layerInfos.Add(info);
                }
            }
            // Intersecting layers are ordered by layer Type, highest first. For example, A (no), B
            // (yes, Type 1) and C (yes, Type 2) end up as C, B, A.
            intersectLayers = (from a in intersectLayers
                               orderby a.LayerObj.Type descending
                               select a).ToList();
            // Inserting at index 0 puts the sorted intersecting layers before the non-intersecting
            // ones. That makes the preselected first entry an intersecting layer whenever one
            // exists.
            this.layerInfos.InsertRange(0, intersectLayers);

            this.lookupAnalysisLayers.Properties.DataSource = this.layerInfos;
            this.lookupAnalysisLayers.EditValue = this.layerInfos[0];
            this.analysisSourceLayer = this.layerInfos[0].LayerObj;

            // The handler is attached only after the preselection above, so setting EditValue here
            // does not trigger the hidden-layer prompt.
            this.lookupAnalysisLayers.EditValueChanged -= lookupAnalysisLayers_EditValueChanged;
            this.lookupAnalysisLayers.EditValueChanged += lookupAnalysisLayers_EditValueChanged;

            // Checked is set before CheckedChanged is attached, so this initial sync neither
            // writes back to the layer nor records it in changeVisibleLayer.
            this.checkLayerVisible.Checked = this.analysisSourceLayer.Show;
            this.checkLayerVisible.CheckedChanged -= checkLayerVisible_CheckedChanged;
            this.checkLayerVisible.CheckedChanged += checkLayerVisible_CheckedChanged;
        }

        /// <summary>
        /// 图层选择事件  选择后将checkbox同步
        /// </summary>       
        private void lookupAnalysisLayers_EditValueChanged(object sender, EventArgs e)
        {
            // A hidden layer is accepted only after the user agrees, in CheckLayerState, to show
            // it.
            var canUse = CheckLayerState((this.lookupAnalysisLayers.EditValue as AnalysisLayerInfo).LayerObj);
            if (canUse)
            {
                this.analysisSourceLayer = (this.lookupAnalysisLayers.EditValue as AnalysisLayerInfo).LayerObj;
                this.lookupAnalysisLayers.DoValidate();
                this.checkLayerVisible.Checked = this.analysisSourceLayer.Show;
            }
            else
            {
                // On refusal the previous choice is restored with this handler detached, so the
                // revert does not raise the prompt again.
                this.lookupAnalysisLayers.EditValueChanged -= lookupAnalysisLayers_EditValueChanged;
                this.lookupAnalysisLayers.EditValue = this.lookupAnalysisLayers.OldEditValue;
                this.lookupAnalysisLayers.EditValueChanged += lookupAnalysisLayers_EditValueChanged;
            }

        }

        /// <summary>
        /// 图层显示隐藏状态检查选择修改
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        private bool CheckLayerState(Layer layer)
        {
            // A visible layer is accepted with no prompt. A hidden one returns true only if the
            // user confirms, after it has been shown and recorded. On cancel it returns false and
            // the layer stays hidden.
            if (!layer.Show)
            {
                var result = XtraMessageBox.Show(this, "该图层在场景中为未显示状态，是否显示\r\n该图层?", "提示", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    layer.Show = true;
                    // Each layer is recorded once, so FormGenerateContour_FormClosed resets it
                    // once.
                    if (!this.changeVisibleLayer.Contains(layer))
                    {
                        this.changeVisibleLayer.Add(layer);
                    }

                    this.checkLayerVisible.Checked = layer.Show;
                    return true;
                }
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// 是否显示隐藏图层勾选事件 同步到图层
        /// </summary>
        private void checkLayerVisible_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is written to the current source layer, and the layer is recorded
            // so its visibility is reset from the layer tree when the form closes.
            this.analysisSourceLayer.Show = this.checkLayerVisible.Checked;

            if (!this.changeVisibleLayer.Contains(this.analysisSourceLayer))
            {
                this.changeVisibleLayer.Add(this.analysisSourceLayer);
            }
        }

        #endregion


        #region 生成等高线  初始化变量  生成临时图层

        /// <summary>
        /// 设置按钮可用状态
        /// </summary>
        private void SetButtonEnable(Boolean enable)
        {

            // Generate, save, export and the marker checkbox are switched as one set. They are
            // disabled for a whole run and re-enabled together only after the temporary layer has
            // been saved.
            this.saveToProjectButton.Enabled = enable;
            this.exportComboBoxEdit.Enabled = enable;
            this.generateButton.Enabled = enable;
            this.showValueCheckEdit.Enabled = enable;
        }

        /// <summary>
        /// 生成等高线
        /// </summary> 
        private void generateButton_Click(object sender, EventArgs e)
        {
            VelviVio.Instance.BuriedMgr.BuriedInfo(5155);//埋点:等高线-提取-提取等高线
            // Every input is read on the UI thread into locals before the task starts, so the
            // background lambda never touches controls for its parameters.
            float contourInterval = (float)this.contourIntervalSpinEdit.Value;
            var contourSmooth = this.smoothCheckEdit.Checked;

            var contourValue = this.showValueCheckEdit.Checked;

            // The rows are used by position: 0 is the base line, 1 the major line and 2 the minor
            // line, matching the order built in BindGridData.
            var dataSource = this.dataGridView.DataSource as List<ContourInfo>;
            var baseItem = dataSource[0];
            var majorItem = dataSource[1];
            var minorItem = dataSource[2];

            var baseContourStyle = new ContourStyle()
            {
                bVisibility = baseItem.Selected,
                type = ContourType.BaseContour,
                lineColor = baseItem.ColorValue,
                lineWidth = baseItem.Width,
            };

            var majorContourStyle = new ContourStyle()
            {
                bVisibility = majorItem.Selected,
                type = ContourType.MajorContour,
                lineColor = majorItem.ColorValue,
                lineWidth = majorItem.Width,
            };
            var minorContourStyle = new ContourStyle()
            {
                bVisibility = minorItem.Selected,
                type = ContourType.MinorContour,
                lineColor = minorItem.ColorValue,
                lineWidth = minorItem.Width,
            };



            AnalysisLayerInfo sourceItem = this.lookupAnalysisLayers.EditValue as AnalysisLayerInfo;
            // The visibility check runs again at click time, because the chosen layer may have
            // been hidden through the checkbox after it was picked.
            if (!CheckLayerState(sourceItem.LayerObj)) //如果图层状态不满足条件 不继续往下检测
            {
                return;
            }
            // A layer that did not intersect the polygon is rejected here, before the previous
            // preview is removed or any buttons are disabled.
            if (!sourceItem.IsIntersect)
            {
                XtraMessageBox.Show(this, "在该范围内未提取到有效高程点，请更换数据\r\n源重新提取！", "提示", MessageBoxButtons.OK);
                return;
            }
            // The sampling spacing is a third of the contour interval, with a floor of 0.1. For
            // example, 10 gives 3.33, and 0.2 gives 0.0667, which is raised to 0.1.
            double sampleInterval = contourInterval / 3;
            if (sampleInterval < 0.1)
            {
                sampleInterval = 0.1;
            }

            // The previous preview is removed and its file deleted before a fresh layer is made.
            // This way each layer holds only one run's lines.
            this.RemoveTempLayer();
            InitTempLayer();

            // The buttons disabled here stay disabled if the task is stopped early. After a
            // failure or an empty result only the generate button comes back, so saving and
            // exporting stay off until a successful run.
            SetButtonEnable(false);

            extractElevationTask = new PribevikTask(() =>
            {
                try
                {
                    //设置等高线生成参数
                    contourGenerator.Interval = contourInterval;
                    contourGenerator.Smooth = contourSmooth;
                    contourGenerator.SetContourStyle(baseContourStyle);
                    contourGenerator.SetContourStyle(majorContourStyle);
                    contourGenerator.SetContourStyle(minorContourStyle);

                    // The sampler returns the height grid and reports its bounds through the out
                    // parameters. The bounds and the same spacing are then handed to
                    // SetTerrainData.
                    float[][] pntArray = samplingPointTool.GetSamplingPntsArrayToContour(sampleInterval, this.polygonGeometry, sourceItem.LayerObj,
                                                                                  out double left, out double bottom, out double right, out double top);

                    //请求停止
                    if (extractElevationTask.RequestStop())
                    { return; }
                    contourGenerator.SetTerrainData(pntArray, left, bottom, right, top, sampleInterval);


                    // The marker group is kept in a field rather than a local so
                    // showValueCheckEdit_CheckedChanged can toggle it after generation.
                    this.markerValueGroup = new FeatureGroup
                    {
                        Name = "高程点"
                    };

                    FeatureGroup baseContourFeatureGroup = new FeatureGroup
                    {
                        Name = baseContourName,
                    };
                    FeatureGroup majorContourFeatureGroup = new FeatureGroup
                    {
                        Name = majorContourName,
                    };

                    // The minor group exists only when the minor row is enabled. Minor lines
                    // arriving without it match no branch below, join no group and so never reach
                    // the layer.
                    FeatureGroup minorContourFeatureGroup = null;
                    if (minorContourStyle.bVisibility)
                    {
                        minorContourFeatureGroup = new FeatureGroup
                        {
                            Name = minorContourName,
                        };
                    }

                    //生成等高线
                    var contourFeatureArray = contourGenerator.Build();
                    // A null result from Build stays null here and falls into the no-result
                    // message below.
                    var contourFeatures = contourFeatureArray?.ToList();
                    //请求停止
                    if (extractElevationTask.RequestStop())
                    {
                        return;
                    }

                    if (!this.IsHandleCreated) return;
                    // The bar jumps to 100 once the build has returned, whatever the last reported
                    // ratio was.
                    this.BeginInvoke(new Action(() =>
                    {
                        progressBarControl1.Position = 100;
                    }));


                    // This covers both null and empty results, because null?.Count > 0 evaluates
                    // to false.
                    if (!(contourFeatures?.Count > 0))
                    {
                        if (!this.IsHandleCreated) return;
                        this.BeginInvoke(new Action(() =>
                        {
                            XtraMessageBox.Show(this, "在该范围内未生成有效等高线，请更换数据\r\n源或者调整等高距后重新提取！", "提示", MessageBoxButtons.OK);
                            this.generateButton.Enabled = true;
                        }));

                        return;
                    }

                    //转换为等高线
                    foreach (DalnoLin.Data.Feature contourFeature in contourFeatures)
                    {
                        //请求停止
                        if (extractElevationTask.RequestStop())
                        {
                            return;
                        }

                        //分类
                        string typeValue = string.Empty;
                        // A feature without the type attribute, or with an unrecognised value,
                        // keeps an empty type name, joins no group and gets an empty Name
                        // attribute.
                        bool hasType = contourFeature.HasAttribute(featureTypeFileldName); //当前等高线要素是否有拓展属性
                        if (hasType)
                        {
                            var value = contourFeature.GetAttributeValue(featureTypeFileldName).ToString();
                            if (!string.IsNullOrEmpty(value))
                            {
                                if (value == "BaseContour")
                                {
                                    baseContourFeatureGroup.Add(contourFeature);
                                    typeValue = baseContourName;
                                }
                                else if (value == "MajorContour")
                                {
                                    majorContourFeatureGroup.Add(contourFeature);
                                    typeValue = majorContourName;
                                }
                                else if (value == "MinorContour" && minorContourFeatureGroup != null)
                                {
                                    minorContourFeatureGroup.Add(contourFeature);
                                    typeValue = minorContourName;
                                }
                            }
                        }




                        //设置属性
                        var polylineGeometry = contourFeature.Geometry as PolylineGeometry;
                        // The elevation comes from the first vertex. A line with no vertices gets
                        // no elevation, title or description, and no markers.
                        var pnts = polylineGeometry.Positions.ToList();
                        if (pnts.Count > 0)
                        {
                            contourFeature.SetAttribute(featureElevationFileldName, pnts[0].Height.ToString());

                            ////设置标题属性
                            contourFeature.Name = pnts[0].Height.ToString();

                            #region 气泡框上的信息：类型、高程
                            // The balloon text is the type name, a blank line, then a bold height
                            // label with the value in metres.
                            string description = typeValue + "<BR>" +
                                "<BR>" +
                                "<B>" + "高程" + "</B>" + " = " + pnts[0].Height.ToString() + " 米";
                            contourFeature.Description = description;
                            #endregion
                        }

                        contourFeature.SetAttribute(featureNameFileldName, typeValue);

                        ////设置高度参照
                        contourFeature.Style.HeightReference = HeightReference.ClampToTerrain;

                        ////高程点显示
                        if (!contourValue)
                        {
                            // Only the group's visibility changes. Markers are still created, so
                            // ticking the checkbox later can show them.
                            markerValueGroup.Show = false;
                        }

                        // 等高线注记精度设置为小数点1位
                        for (int j = 0; j < pnts.Count; j++)
                        {
                            // A marker is placed on every hundredth vertex, starting with the
                            // first. A 250-vertex line gets markers at 0, 100 and 200, and every
                            // non-empty line gets at least one.
                            if (j % 100 == 0)
                            {
                                var pnt = pnts[j];

                                var pntGeometry = new PointGeometry();
                                pntGeometry.Position = pnt;

                                var markerFeature = new DalnoLin.Data.Feature();
                                // Marker heights are rounded to one decimal, so 123.456 is stored
                                // as "123.5" in all three fields and in the name.
                                markerFeature.SetAttribute(featureTypeFileldName, Math.Round(pnt.Height, 1).ToString());
                                markerFeature.SetAttribute(featureNameFileldName, Math.Round(pnt.Height, 1).ToString());
                                markerFeature.SetAttribute(featureElevationFileldName, Math.Round(pnt.Height, 1).ToString());
                                markerFeature.Geometry = pntGeometry;
                                markerFeature.Style = ExtractTools.contourPntStyle.Clone();
                                markerFeature.Name = (Math.Round(pnt.Height, 1)).ToString() ?? "";
                                this.markerValueGroup.Add(markerFeature);
                            }
                        }
                    }

                    // The groups are attached only after the loop, so features are sorted before
                    // anything is added to the layer. The minor group is added last, and only when
                    // it exists.
                    this.contourTempLayer.Root.Add(baseContourFeatureGroup);
                    this.contourTempLayer.Root.Add(majorContourFeatureGroup);
                    this.contourTempLayer.Root.Add(this.markerValueGroup);
                    if (minorContourFeatureGroup != null)
                    {
                        this.contourTempLayer.Root.Add(minorContourFeatureGroup);
                    }
                    // The layer is saved to its temporary file before the buttons are re-enabled,
                    // so save and export always act on a finished result.
                    this.contourTempLayer.Save();

                    if (!this.IsHandleCreated) return;
                    this.BeginInvoke(new Action(() =>
                    {
                        SetButtonEnable(true);
                    }));
                }
                catch (Exception ex)
                {
                    // Any exception shows the same message as an empty result, re-enables only the
                    // generate button and logs the error.
                    if (!this.IsHandleCreated) return;

                    this.BeginInvoke(new Action(() =>
                    {
                        XtraMessageBox.Show(this, "在该范围内未生成有效等高线，请更换数据\r\n源或者调整等高距后重新提取！", "提示", MessageBoxButtons.OK);
                        this.generateButton.Enabled = true;
                    }));

                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
            // Start returns at once. Results and errors reach the UI through the BeginInvoke calls
            // inside the task.
            extractElevationTask.Start();
        }

        /// <summary>
        /// Build progress is offset by the sampling share. For example, a ratio of 0.2 gives 70 + 6
        /// = 76, and a ratio of 1 gives 100.
        /// </summary>
        private void ContourGenerator_BIDGetProgressInfoEvent(ProgressEventArgs e)
        {
            if (!this.IsHandleCreated) return;
            this.BeginInvoke(new Action(() =>
            {
                int progress = Stage1TotalPercent + (int)(e.Ratio * Stage2TotalPercent);
                this.progressBarControl1.Position = progress;
            }));
        }
        #endregion


        #region 保存相关

        /// <summary>
        /// 关闭
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e) => this.Close();

        /// <summary>
        /// 保存到项目事件
        /// </summary>
        private void saveToProjectButton_Click(object sender, EventArgs e)
        {
            //保存到项目前要检查是不是会员身份，入门版及以上才能保存到项目
            EnumVipType type = VelviVio.Instance.MainForm.Authority.UserLicense.VipType;
            // Licenses ranked below Free get a purchase prompt instead of a save. This relies on
            // the ordering of EnumVipType values.
            if (type < EnumVipType.Free)
            {
                var menuAuthority = VelviVio.Instance.MainForm.Authority.FindByKey("ActionAuth");
                menuAuthority?.ShowFormPurchaseMsg("保存到项目需入门版及以上会员", "5157", 238);
                return;
            }

            // The same numbered name pattern as the temporary layer is used, but the file goes in
            // the workspace folder.
            string featureLayerPath = "等高线_{0}.tpkg";
            string url = FileHelper.GetAutoIncrementFileName(featureLayerPath, base.Main.WorkSpaceMgr.WorkPath, "*.tpkg");

            //创建新的矢量编辑图层
            FeatureLayer featureLayer = new FeatureLayer();
            // The same three fields as the temporary layer are declared, so the cloned features
            // keep their attribute values.
            featureLayer.AddAttributeField(featureTypeFileldName, AttributeType.String);
            featureLayer.AddAttributeField(featureElevationFileldName, AttributeType.String);
            featureLayer.AddAttributeField(featureNameFileldName, AttributeType.String);



            //复制到矢量编辑的图层
            foreach (DalnoLin.Data.Feature ft in this.contourTempLayer.Root)
            {
                // Each top-level item of the temporary root, which holds the contour and marker
                // groups, is cloned. Cloning rather than moving leaves the temporary layer intact
                // for RemoveTempLayer to delete on close.
                featureLayer.Root.Add(ft.Clone());
            }


            //另存为项目文件
            var status = featureLayer.SaveAs(url);
            //保存到项目
            if (status)
            {
                // On success the in-memory layer is disposed and the saved file is loaded back
                // into the scene by path. On failure no message is shown, and the form closes in
                // both cases.
                featureLayer.Dispose();
                XtraMessageBox.Show(this, $"提取结果已保存到 {Path.GetFileName(url)} 文件！", "提示", MessageBoxButtons.OK);

                VelviVio.Instance.MainForm.GlobeControl.AddData<TxBuiltInFeatureLayer>(url);
            }

            // Closing runs FormGenerateContour_FormClosed, which deletes the temporary layer. The
            // saved copy is a separate file and is not affected.
            this.Close();
        }

        /// <summary>
        /// 导出等高线
        /// </summary> 
        private void exportComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            VelviVio.Instance.BuriedMgr.BuriedInfo(5156);//埋点:等高线-提取-导出等高线
            // The indices follow the item order set in InitImageComboBox. The reset value -1
            // matches no case.
            switch (this.exportComboBoxEdit.SelectedIndex)
            {
                case 0:
                    SaveAsCAD();
                    break;
                case 1:
                    SaveAsSHP();
                    break;
                case 2:
                    SaveAsKMl();
                    break;
            }
            // The index is reset to -1 with the handler detached, so the reset does not re-enter
            // this method. It also lets the same export be picked again.
            this.exportComboBoxEdit.SelectedIndexChanged -= exportComboBoxEdit_SelectedIndexChanged;
            this.exportComboBoxEdit.SelectedIndex = -1;
            this.exportComboBoxEdit.SelectedIndexChanged += exportComboBoxEdit_SelectedIndexChanged;
        }
        #endregion


        #region GridControl的逻辑

        /// <summary>
        /// 初始化GridControl
        /// </summary>
        private void InitGridControl()
        {
            // The handlers below are added without first being removed. This is called once, from
            // FormGenerateContour_Load.
            this.gridView.Columns.Clear();

            this.gridView.OptionsSelection.MultiSelect = false;
            this.gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            this.gridView.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.dataGridView.AllowDrop = false;

            //显示编辑控件按钮,这个函数可以控制那些单元格显示编辑框
            this.gridView.ShowingEditor += GridView_ShowingEditor;
            //单元格鼠标按下事件
            this.gridView.MouseDown += GridView_MouseDown;
            //表格鼠标移开事件
            this.gridView.MouseLeave += GridView_MouseLeave;
            //区域鼠标移动事件
            this.gridView.MouseMove += GridView_MouseMove;
            //设置单元行格样式事件
            this.gridView.RowCellStyle += GridView_RowCellStyle;

            //隐藏行号
            this.gridView.OptionsView.ShowIndicator = false;

            //启用
            RepositoryItemCheckEdit repositoryItemCheckEdit = new RepositoryItemCheckEdit();
            // Toggling a row's check box moves focus off the grid onto the generate button.
            repositoryItemCheckEdit.CheckedChanged += SelectCheckEdit_CheckedChanged;
            this.gridView.Columns.Add(new GridColumn()
            {
                Caption = "启用",
                FieldName = this.selectFieldName,
                Visible = true,
                VisibleIndex = 1,
                Width = 36,
                ColumnEdit = repositoryItemCheckEdit
            });


            // The Type and width headers carry a help icon, and GridView_MouseMove shows an image
            // tooltip when the pointer is over either header.
            GridColumn gridFirstColumn = new GridColumn()
            {
                Caption = "类型",
                FieldName = this.typeFieldName,
                Visible = true,
                VisibleIndex = 2,
                Width = 170,
            };
            var screenScale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            Image img = ImgHelper.GetImageByScale(Resources.help_16, screenScale);
            //设置表头的图片
            gridFirstColumn.ImageOptions.Image = img;
            gridFirstColumn.ImageOptions.Alignment = StringAlignment.Near; //表头文字和图片对齐的方式
            this.gridView.Columns.Add(gridFirstColumn);

            RepositoryItemColorEdit repositoryItemColorEdit = new RepositoryItemColorEdit();
            // The colour editor's buttons are cleared, so colour cells show no dropdown button.
            repositoryItemColorEdit.Buttons.Clear();

            //线色
            this.gridView.Columns.Add(new GridColumn()
            {
                Caption = "线色",
                FieldName = this.colorValueFieldName,
                Visible = true,
                VisibleIndex = 3,
                Width = 170,
                ColumnEdit = repositoryItemColorEdit
            });


            GridColumn gridColumn = new GridColumn()
            {
                Caption = "线宽（像素）",
                FieldName = this.widthFieldName,
                Visible = true,
                VisibleIndex = 4,
                Width = 170,
            };
            gridColumn.ImageOptions.Image = ImgHelper.GetImageByScale(Resources.help_16, screenScale);
            gridColumn.ImageOptions.Alignment = StringAlignment.Near;
            gridColumn.ColumnEdit = new RepositoryItemSpinEdit();
            this.gridView.Columns.Add(gridColumn);


            this.gridView.RowHeight = 29;
            //设置列表set选项
            foreach (var item in this.gridView.Columns)
            {
                var column = item as GridColumn;
                // Only the Type column is read-only for all rows. GridView_ShowingEditor further
                // limits the other columns row by row.
                if (column.FieldName == this.typeFieldName)
                {
                    column.OptionsColumn.AllowEdit = false;
                }
                else
                {
                    column.OptionsColumn.AllowEdit = true;
                }
                column.OptionsColumn.AllowShowHide = false;
                column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
                column.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Top;
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                column.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            }
        }

        //显示气泡图
        private void ShowSuperToolTip(string fieldName, MouseEventArgs e)
        {
            // The tooltip holds one image item: typeinfo for the type column and widthinfo for the
            // width column. Other field names leave the item without an image.
            DevExpress.Utils.SuperToolTip sTooltip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem tItem1 = new DevExpress.Utils.ToolTipItem();
            var screenScale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            if (fieldName == this.typeFieldName)
            {
                tItem1.Image = ImgHelper.GetImageByScale(Resources.typeinfo, screenScale);
            }
            else if (fieldName == widthFieldName)
            {
                tItem1.Image = ImgHelper.GetImageByScale(Resources.widthinfo, screenScale);
            }

            sTooltip.Items.Add(tItem1);
            DevExpress.Utils.ToolTipControllerShowEventArgs args = new DevExpress.Utils.ToolTipControllerShowEventArgs();
            args.SuperTip = sTooltip;
            //调用显示工具栏提示的函数
            //第一个参数：指定工具提示附加到的引用对象
            //第二个参数：要显示工具提示的窗口坐标中的 System.Drawing.Point
            this._toolTipController.ShowHint(args, this.dataGridView.PointToScreen(e.Location));
        }

        ////移动到列头提示。
        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {

            // InColumn is true over a column header. The hint is shown again on every move over
            // the Type or width header and hidden anywhere else.
            GridHitInfo hInfo = this.gridView.CalcHitInfo(e.Location);
            if (hInfo.InColumn)
            {

                if (hInfo.Column.FieldName == typeFieldName)
                {

                    ShowSuperToolTip(typeFieldName, e);

                }
                else if (hInfo.Column.FieldName == widthFieldName)
                {
                    ShowSuperToolTip(widthFieldName, e);
                }
                else
                {
                    this._toolTipController.HideHint();
                }

            }
            else
            {
                this._toolTipController.HideHint();
            }

        }

        private void GridView_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the grid hides the hint, since MouseMove no longer fires to hide it.
            this._toolTipController.HideHint();
        }

        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            //获取点击信息
            GridHitInfo hitInfo = this.gridView.CalcHitInfo(e.Location);
            // A click on any cell of the minor row while that row is disabled clears the focused
            // row and column, so no cell in that row keeps focus.
            if (hitInfo.InRow && hitInfo.InRowCell)
            {
                var value = this.gridView.GetRow(hitInfo.RowHandle) as ContourInfo;
                if (value.Type == minorContourName)
                {
                    if (value.Selected == false)
                    {
                        this.gridView.FocusedRowHandle = int.MinValue;
                        this.gridView.FocusedColumn = null;
                    }
                }
            }
        }
        private void SelectCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.generateButton.Focus();
        }

        private void GridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // The row at the focused handle is null when focus is not on a data row. In that case
            // editing is refused.
            ContourInfo value = this.gridView.GetRow(this.gridView.FocusedRowHandle) as ContourInfo;
            //如果没有选中，或者value没值，即标题或全选栏不可编辑
            if (value == null)
            {
                e.Cancel = true;
            }
            //是否启用
            else if (this.gridView.FocusedColumn.FieldName == selectFieldName)
            {
                //首曲线和计曲线不可被勾选
                if (value.Type == baseContourName || value.Type == majorContourName)
                {
                    // The base and major rows always stay enabled, because their check box editors
                    // never open.
                    e.Cancel = true;
                }
                 
            }
            else if (this.gridView.FocusedColumn.FieldName == this.colorValueFieldName || this.gridView.FocusedColumn.FieldName == this.widthFieldName)
            {
                //间曲线的线色和线宽在未启用时不可编辑
                if (value.Type == minorContourName && !value.Selected)
                {
                    // The minor row's colour and width open for editing only after its check box
                    // has been ticked.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 设置单元行格样式
        /// </summary> 
        private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var view = sender as GridView;
            // Negative row handles do not refer to data rows, so they are skipped, as are rows
            // that are not ContourInfo.
            if (view == null || e.RowHandle < 0) return;

            var row = view.GetRow(e.RowHandle) as ContourInfo;
            if (row == null) return;
            //间曲线未启用时设置颜色
            if (row.Type == minorContourName)
            {
                // A disabled minor row is drawn in dark gray. Turning UseForeColor off when it is
                // enabled returns it to the default text colour.
                if (!row.Selected)
                {
                    e.Appearance.ForeColor = Color.DarkGray;
                    e.Appearance.Options.UseForeColor = true;
                }
                else
                {
                    e.Appearance.Options.UseForeColor = false;
                }
            }
        }


        #endregion

        #region 窗体相关操作

        private void FormGenerateContour_Load(object sender, EventArgs e)
        {
            // Load fills the source layer list, builds the grid columns and binds the three style
            // rows. generateButton_Click relies on all three being in place.
            InitCbxLayer();
            InitGridControl();
            BindGridData();
        }
        /// <summary>
        /// 绑定数据源
        /// </summary>
        private void BindGridData()
        {
            // The three rows keep this fixed order because generateButton_Click reads them by
            // index. Base and major start enabled and cannot be turned off, while minor starts
            // disabled.
            var contourInfoSource = new List<ContourInfo>
            {
                new ContourInfo()
                {
                    Selected = true,
                    Type = this.baseContourName,
                    ColorValue = ColorTranslator.FromHtml("#FF7AE9"),
                    Width = 2
                },
                new ContourInfo()
                {
                    Selected = true,
                    Type = majorContourName,
                    ColorValue = ColorTranslator.FromHtml("#FFEE5A"),
                    Width = 4
                },
                new ContourInfo()
                {
                    Selected = false, Type = minorContourName,
                    ColorValue = ColorTranslator.FromHtml("#FFA454"),
                    Width = 2
                }
            };

            this.dataGridView.DataSource = contourInfoSource;
            ((this.dataGridView.MainView as GridView) as BaseView).RefreshData();
        }


        /// <summary>
        /// 窗体关闭前的检测
        /// </summary> 
        private void FormGenerateContour_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The check applies only when DialogResult is not OK and a task is in Running status.
            // Otherwise the form closes without a prompt.
            if (this.DialogResult != DialogResult.OK)
            {
                if (this.extractElevationTask?.Status == TaskStatus.Running)
                {
                    // The task is paused while the prompt is open so no further work proceeds
                    // while the user decides.
                    this.extractElevationTask?.Pause();
                    var result = XtraMessageBox.Show(this, "等高线正在提取中，是否取消？",
                        "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.OK)
                    {
                        // Escape is signalled to both the sampler and the generator before Stop.
                        // Wait then blocks the UI thread until the task has ended, before
                        // FormClosed tears down the layer.
                        samplingPointTool.Escape();
                        contourGenerator.Escape = true;
                        extractElevationTask.Stop();
                        this.extractElevationTask?.Wait();
                    }
                    else
                    {
                        // If the user declines, the task resumes and the close is cancelled.
                        extractElevationTask.Continue();
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// 递归删除图层中数据
        /// </summary>
        /// <param name="root"></param>
        private void RemoveFeature(FeatureGroup root)
        {
            // Groups are walked recursively, and each leaf feature is detached from its parent and
            // disposed. Each group is disposed after its children, the root last.
            foreach (DalnoLin.Data.Feature child in root)
            {
                if (child is FeatureGroup && child is FeatureGroup)
                {
                    RemoveFeature(child as FeatureGroup);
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
        /// 移除矢量临时图层
        /// </summary>
        /// <param name="featureLayer"></param>
        private void RemoveFeatureLayer(FeatureLayer featureLayer)
        {
            // The path is read from contourTempLayer, which is the layer RemoveTempLayer passes
            // in, before the layer is disposed.
            string url = this.contourTempLayer.Url;

            RemoveFeature(featureLayer.Root);
            VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Remove(featureLayer);
            featureLayer.Dispose();

            // The file is deleted last, after the layer has been removed from the scene and
            // disposed.
            File.Delete(url);
        }
        /// <summary>
        /// 窗体关闭后的检测
        /// </summary> 
        private void FormGenerateContour_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The temporary layer is deleted on every close, including after saving to the
            // project, because the saved copy is a separate file.
            this.RemoveTempLayer();

            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();

            //事件触发前，将图层显示改变掉
            foreach (Layer layer in this.changeVisibleLayer)
            {
                // Each layer whose visibility this dialog changed is reset to the check state of
                // its layer-tree node, not to the state it had when the dialog opened.
                layer.Show = LayerMethEx.GetNode(layer).TxCheckState == NodeCheckState.Checked;
            }

            // The sampler's files and the generator's resources are released, then a full garbage
            // collection is forced.
            samplingPointTool?.ExtractFileDispose();
            contourGenerator?.DeleteResource();
            contourGenerator?.Dispose();
            GC.Collect();

            // This pairs with the constructor, which turned feature mouse clicks off.
            VelviVio.Instance.MainForm.GlobeControl.IsTriggerFeatureMouseClick = true;
        }
        #endregion
        private void showValueCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The group is null before the first run reaches it and after RemoveTempLayer, so
            // toggling then has no effect. The next run reads the checkbox directly.
            if (this.markerValueGroup != null)
            {
                if (this.showValueCheckEdit.Checked)
                {
                    this.markerValueGroup.Show = true;
                }
                else
                {
                    this.markerValueGroup.Show = false;
                }
            }
        }
        /// <summary>
        /// 清除临时图层 
        /// </summary>
        private void RemoveTempLayer()
        {
            // With no preview yet, nothing happens. Otherwise the layer and its file are removed
            // and the marker group reference is dropped.
            if (this.contourTempLayer != null)
            {
                RemoveFeatureLayer(this.contourTempLayer);
                this.markerValueGroup = null;
            }
        }

        #region 初始化等高距
        /// <summary>
        /// 初始化等高距
        /// </summary> 
        private void InitContourInterval()
        {
            //选中的高程图层信息
            AnalysisLayerInfo param = this.lookupAnalysisLayers.EditValue as AnalysisLayerInfo;

            // The minimum and maximum heights inside the polygon are read from the currently
            // selected source layer.
            this.samplingPointTool.GetMaxMinHeight(this.polygonGeometry, param.LayerObj, out double minHeight, out double maxHeight);
            int nContourInterval = 0;
            // A maximum of 0 leaves the spin editor's current interval unchanged.
            if (maxHeight != 0)
            {
                // A negative minimum is raised to 0, so the range is measured from sea level. For
                // example, -20 to 500 is treated as 0 to 500.
                if (minHeight < 0) minHeight = 0;

                //根据经验等分10份
                double t = (maxHeight - minHeight) / 10;
                //经验值等高距
                if (t <= 10)
                {
                    // For a range of 0 to 90, t is 9, so the interval becomes 1.
                    nContourInterval = 1;//最小是1
                }
                else
                {
                    // For a range of 0 to 850, t is 85, and (int)(8.5) * 10 gives 80. For 0 to
                    // 150, t is 15, which gives 10.
                    nContourInterval = ((int)(t / 10)) * 10; //向下取整数10的倍数
                }


                // The value is set through BeginInvoke, so this method can run off the UI thread.
                if (!this.IsHandleCreated) return;
                this.BeginInvoke(new Action(() =>
                {
                    //设置等高距
                    this.contourIntervalSpinEdit.Text = nContourInterval.ToString();
                }));

            }
        }
        #endregion

        /// <summary>
        /// KML export needs the Free level or above. It runs the named folder save-as action with
        /// the temporary layer as its argument.
        /// </summary>
        private void SaveAsKMl()
        {
            EnumVipType type = VelviVio.Instance.MainForm.Authority.UserLicense.VipType;
            if (type < EnumVipType.Free)
            {
                var menuAuthority = VelviVio.Instance.MainForm.Authority.FindByKey("ActionAuth");
                menuAuthority?.ShowFormPurchaseMsg("导出KML需入门版及以上会员", "5157");
                return;
            }

            VelviVio.Instance.RunAction(null, "GarneVex.Features.CtrlActions.OnFeatureFloderSaveAsCtrlAction", this.contourTempLayer);
        }

        /// <summary>
        /// CAD export needs the Basic level or above, which ranks higher than the KML requirement
        /// in this comparison. It passes the temporary layer to the named CAD save-as action.
        /// </summary>
        private void SaveAsCAD()
        {
            EnumVipType type = VelviVio.Instance.MainForm.Authority.UserLicense.VipType;
            if (type < EnumVipType.Basic)
            {
                var menuAuthority = VelviVio.Instance.MainForm.Authority.FindByKey("ActionAuth");
                menuAuthority?.ShowFormPurchaseMsg("导出CAD需基础版及以上会员", "5170");
                return;
            }

            VelviVio.Instance.RunAction
                (null, "GarneVex.DataImport.CtrlActions.OnLayerSaveAsCADCtrlAction", this.contourTempLayer);
        }

        /// <summary>
        /// SHP export has the same Basic-level gate as CAD and passes the temporary layer to the
        /// named SHP save-as action.
        /// </summary>
        private void SaveAsSHP()
        {
            EnumVipType type = VelviVio.Instance.MainForm.Authority.UserLicense.VipType;
            if (type < EnumVipType.Basic)
            {
                var menuAuthority = VelviVio.Instance.MainForm.Authority.FindByKey("ActionAuth");
                menuAuthority?.ShowFormPurchaseMsg("导出SHP需基础版及以上会员", "5168");
                return;
            }

            VelviVio.Instance.RunAction(null, "GarneVex.DataImport.CtrlActions.OnLayerSaveAsSHPCtrlAction", this.contourTempLayer);
        }

    }
}
