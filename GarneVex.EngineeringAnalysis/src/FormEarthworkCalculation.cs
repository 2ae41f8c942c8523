/*
 * Runs a grid-based cut-and-fill volume calculation over a polygon-selected area, then lets the
 * user show, export or save the results. A BaseEarthworkUIService built in the constructor does
 * the calculation, layer and export work. The form pushes the user's inputs into it: design
 * elevation, grid width, source layer and visibility toggles. A run starts in
 * btnExtractElevation_Click, which locks the controls and shows the progress bar; progress events
 * move the bar, and ExtractEnded unlocks the controls, enlarges the form and binds the summary
 * table to the grid. Closing is refused while the service reports a running task, and the service
 * is told after the form has closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalnoLin.Data;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using GarneVex.Core;
using GarneVex.CommonTools;
using GarneVex.EngineeringAnalysis.Properties;
using DalnoLin.Controls;
using DalnoLin.Scene;
using GarneVex.EngineeringAnalysis.Classes.EarthWork;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;

namespace GarneVex.EngineeringAnalysis
{
    /// <summary>
    /// 方格网土方量计算控件
    /// </summary>
    public partial class FormEarthworkCalculation : Controls.FormBase.XtraFormBase
    {

        /// <summary>
        /// Holds the polygon, the candidate layers, the result table and the export logic; almost
        /// every handler below reads or writes its state.
        /// </summary>
        BaseEarthworkUIService EarthworkUIService = null;

        FeatureLayer tempLayer = null;
      

        #region 参数
        /// <summary>
        /// 导出使用的工程坐标系
        /// </summary>
        GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateInfo curCoordinateInfo = null;

        #endregion

        #region 窗体实现

        /// <summary>
        /// Order matters: the service must exist before CalcDesignEvaluation and InitCbxLayer read
        /// from it. The design-elevation handler is attached only after CalcDesignEvaluation sets
        /// the starting value, so that first assignment does not run the handler.
        /// </summary>
        public FormEarthworkCalculation(DalnoLin.Data.Feature _polygon, List<Layer> _layers)
        {
            InitializeComponent();
            EarthworkUIService = new BaseEarthworkUIService(_polygon, _layers);
            EarthworkUIService.LayerVisibleChanged += EarthworkUIService_LayerVisibleChanged;
            EarthworkUIService.CalculateProgressEvent += ProgressBar_ProgressEvent;
            EarthworkUIService.ExtractEnded += EarthworkUIService_ExtractEnded;

            EarthworkUIService.totalStep = 8;
            EarthworkUIService.IsDoubleComparsion = false;

            //计算相对于多边形框选范围的设计标高
            CalcDesignEvaluation(_polygon.Geometry as PolygonGeometry);
            spinDesignElevation.EditValueChanged += SpinDesignElevation_EditValueChanged;

            //初始化下拉列表框
            InitCbxLayer();

            this.FormClosing += FormEarthworkCalculation_FormClosing;
            this.FormClosed += FormEarthworkCalculation_FormClosed;
        }

        private void EarthworkUIService_CalculateProgressEvent(object sender, ProgressEventArgs e)
        {
           
        }

        /// <summary>
        /// Keeps the checkbox in step with the service's view of the source layer; setting Checked
        /// raises CheckedChanged, which writes the same value back to the layer.
        /// </summary>
        private void EarthworkUIService_LayerVisibleChanged(object sender, LayerVisibleChangedEventArgs e)
        {
            checkLayerVisible.Checked = e.Visible;
        }

        /// <summary>
        /// Opens the form compact by removing 271 pixels scaled by the screen factor, so at scale
        /// 1.5 it loses (int)406.5 = 406. The first run adds 50 and then 222 scaled pixels back.
        /// </summary>
        private void FormEarthworkCalculation_Load(object sender, EventArgs e)
        {
            Height -= (int)(271 * WinFormCommonHelper.GetComputerScreenScale());

        }

        /// <summary>
        /// 设计标高
        /// </summary>
        private void SpinDesignElevation_EditValueChanged(object sender, EventArgs e)
        {
            // Clamps to the spin's designed range of -999 to 9999. Assigning EditValue inside this
            // handler raises it again; that pass is in range and only rebuilds the polygon.
            if ((double)spinDesignElevation.Value > 9999)
            {
                //控件内部更新值为这个
                spinDesignElevation.EditValue = 9999d;
                spinDesignElevation.Refresh();
            }
            if ((double)spinDesignElevation.Value < -999)
            {
                spinDesignElevation.EditValue = -999;
                spinDesignElevation.Refresh();
            }
            double height = (double)spinDesignElevation.Value;

            // Rebuilds the service polygon as a flat plane: each vertex keeps its longitude and
            // latitude and takes the design height, and a new hierarchy replaces the old one.
            List<GeoPoint> geoPoints = new List<GeoPoint>();
            foreach (var item in EarthworkUIService.polygon.Hierarchy.Positions)
            {
                geoPoints.Add(new GeoPoint(item.Longitude, item.Latitude, height));
            }
            EarthworkUIService.polygon.Hierarchy = new PolygonHierarchy() { Positions = geoPoints.ToArray() };
        }

        /// <summary>
        /// 计算相对于点位框选范围的数据源设计标高
        /// </summary>
        /// <param name="polygon"></param>
        void CalcDesignEvaluation(PolygonGeometry polygon)
        {
            // The starting design elevation is the mean vertex height rounded to three decimals,
            // matching the spin's f3 mask. For example, heights 10.2, 10.4 and 10.9 sum to 31.5,
            // giving 10.5. With no vertices the mean is NaN and the decimal conversion throws.
            double sumHeight = 0;
            foreach (var item in polygon.Hierarchy.Positions)
            {
                sumHeight += item.Height;
            }
            double height = Math.Round(sumHeight / polygon.Hierarchy.Positions.Length, 3);
            spinDesignElevation.Value = (decimal)height;

            List<GeoPoint> geoPoints = new List<GeoPoint>();
            foreach (var item in polygon.Hierarchy.Positions)
            {
                geoPoints.Add(new GeoPoint(item.Longitude, item.Latitude, height));
            }
            // Flattens the passed geometry to that mean height, so its vertices agree with the
            // value now shown in the spin.
            polygon.Hierarchy = new PolygonHierarchy() { Positions = geoPoints.ToArray() };
        }

        /// <summary>
        /// 采样过程记录
        /// </summary>
        private void SamplePoints_SamplingMessageEvent(object sender, DalnoLin.Controls.MessageLoggedEventArgs e)
        {
            VelviVio.Instance.LogManager.Logger.Info(e.Message);
        }

        /// <summary>
        /// 处理关闭事件--任务正在进行时会阻止关闭窗口
        /// </summary>
        private void FormEarthworkCalculation_FormClosing(object sender, FormClosingEventArgs e)
        {
          // A close with DialogResult OK skips the check; any other close is cancelled while the
          // service reports a running task.
          if (DialogResult != DialogResult.OK)
          {
                if (EarthworkUIService.CheckTaskIsRuning())
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 清除工具扩展界面在globe实例上自定义对象
        /// </summary>
        private void FormEarthworkCalculation_FormClosed(object sender, FormClosedEventArgs e)
        {
            EarthworkUIService.AfterFormClosed();
        }

        /// <summary>
        /// 初始化下拉控件--被分析的图层
        /// </summary>
        private void InitCbxLayer()
        {
            //下拉框数据绑定
            lookupAnalysisLayers.Properties.DataSource = EarthworkUIService.layerInfos;
            //默认第一个选中
            lookupAnalysisLayers.EditValue = EarthworkUIService.layerInfos[0];


            //添加下拉列表选中的事件
            lookupAnalysisLayers.EditValueChanged += EarthworkUIService.lookupAnalysisLayers_EditValueChanged;
            // Reads sourceLayerInfo1, so the service must already have chosen a source layer;
            // setting Checked here also raises the handler wired in the designer.
            checkLayerVisible.Checked = EarthworkUIService.sourceLayerInfo1.LayerObj.Show;
            checkLayerVisible.CheckedChanged += checkLayerVisible_CheckedChanged;
        }
        #region 提取高程
        /// <summary>
        /// Both spin values are read before any prompt. If old results exist and the user declines
        /// to clear them, nothing changes. The layer-state and intersection checks also return
        /// before any control is touched.
        /// </summary>
        private void btnExtractElevation_Click(object sender, EventArgs e)
        {

            double interval = (double)spinIntervalEdit.Value;
            double height = (double)spinDesignElevation.Value;

            // With no BuriedMgr the null-conditional skips the record; otherwise the layer
            // caption, interval and height are passed inside CatchBuriedException.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5070, true,
                    new Dictionary<string, string>
                    {
                        { "layerName",EarthworkUIService.sourceLayerInfo1.LayerCaption},
                        { "interval",interval.ToString()},
                        { "designHeight",height.ToString()}
                    });
            });
            //如果存在历史数据，先清除图层生成新的结果
            if (EarthworkUIService.HasOldData())
            {
                var dr = XtraMessageBox.Show(this, "重新计算后，表格内结果将会更新，是否继续？", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    //清除当前图层及数据
                    EarthworkUIService.ClearLayerAndData();
                }
                else
                    return;
            }

            //检查数据源是否存在与当前区域内
            if (!EarthworkUIService.CheckLayerState(EarthworkUIService.sourceLayerInfo1.LayerObj))
                return;
            if (!EarthworkUIService.sourceLayerInfo1.IsIntersect)
            {
                XtraMessageBox.Show(this, $"在该范围内未计算到有效土方量，请更换数据源重新提取！", "提示");
                return;
            }
            //动态缩放窗口
            if (this.Height < (int)(400 * WinFormCommonHelper.GetComputerScreenScale()))
            {
                // Only while compact (below 400 scaled pixels): grows by 50 to make room for the
                // progress bar, and hides the result panel until ExtractEnded shows it.
                this.Height += (int)(50 * WinFormCommonHelper.GetComputerScreenScale());
                panelVolumeValue.Visible = false;
            }
           
            //关闭操作按钮
             btnExtractElevation.Enabled = false;
            // These controls stay disabled until the ExtractEnded handler re-enables them.
            dropDownButton1.Enabled = false;
            btnCancel.Enabled = false;
            btnSave.Enabled = false;
            panelVolumeValue.Enabled = false;

            //开启进度条
            progressBarControl1.Visible = true;//进度条控件
            progressBarControl1.Position = 1;//无动画重置进度条
            progressBarControl1.Position = 0;
            progressBarControl1.Properties.Maximum = 100;

            // The grid width is passed through this field, since ExtractElevation takes only the
            // height, so it must be set first.
            EarthworkUIService.interval = interval;
            EarthworkUIService.ExtractElevation(height);
        }

        /// <summary>
        /// 计算完成后
        /// </summary>
        private void EarthworkUIService_ExtractEnded(object sender, EventArgs e)
        {
            // The event may arrive off the UI thread. The handle check avoids marshalling to a
            // form without a window, and BeginInvoke queues the UI update without blocking the
            // caller.
            if (!IsHandleCreated)
                return;
            BeginInvoke(new Action(() =>
            {
                // An empty result only shows a message; the UI is still restored below so another
                // run can start.
                if (!EarthworkUIService.HasData())
                {
                    XtraMessageBox.Show(this, $"在该范围内未计算到有效土方量，请更换数据源重新提取！", "提示");
                }
                if (this.Height < (int)(400 * WinFormCommonHelper.GetComputerScreenScale()))
                {
                    // At scale 1 the heights total -271 + 50 + 222 = +1 pixel. The bar narrows to
                    // 370 scaled pixels so it no longer runs under the Save and Cancel buttons
                    // that appear here. Later runs are already 400 or taller and skip this block.
                    this.Height += (int)(222 * WinFormCommonHelper.GetComputerScreenScale());
                    panelVolumeValue.Visible = true;
                    progressBarControl1.Size = new Size((int)(370 * WinFormCommonHelper.GetComputerScreenScale()),
                        (int)(18* WinFormCommonHelper.GetComputerScreenScale()));
                    btnSave.Visible = true;
                    btnCancel.Visible = true;

                }
                //展开线框
                chkExcavationArea.Checked = true;
                // Setting the three boxes raises their CheckedChanged handlers, which make the
                // excavation, fill and zero-line layers visible.
                chkFillArea.Checked = true;
                chkZeroLine.Checked = true;

                //重置进度条
                progressBarControl1.Position = 0;
                progressBarControl1.Visible = false;
                //打开操作按钮
                dropDownButton1.Enabled = true;
                btnExtractElevation.Enabled = true;
                btnCancel.Enabled = true;
                btnSave.Enabled = true;
                panelVolumeValue.Enabled = true;

                // RefreshDataSource makes the grid re-read the table even when the same object is
                // assigned again after a rerun.
                gridEarthwork.DataSource = EarthworkUIService.resultSummaryTable;
                gridEarthwork.RefreshDataSource();
            }));
        }

        private void ProgressBar_ProgressEvent(object sender, DalnoLin.Data.ProgressEventArgs e)
        {
            if (!IsHandleCreated)
                return;
            // Unlike ExtractEnded, Invoke blocks the reporting thread until the bar is updated.
            Invoke(new Action(() =>
            {
                // Ratio runs from 0 to 1 against the Maximum of 100 set at start, and the cast
                // truncates: 0.456 shows as 45.
                int percent = (int)(e.Ratio * 100);
                progressBarControl1.Position = (int)percent;
            }));
        }

        private void progressBarControl1_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Shows a fixed message instead of the percentage, whatever the position.
            e.DisplayText = "计算中，请稍候...";
        }
        #endregion
        private void checkLayerVisible_CheckedChanged(object sender, EventArgs e)
        { 
                // Each layer whose Show flag this form changes is added to changeVisibleLayer
                // once, without duplicates.
                EarthworkUIService. sourceLayerInfo1.LayerObj.Show = checkLayerVisible.Checked;
                if (!EarthworkUIService. changeVisibleLayer.Contains(EarthworkUIService. sourceLayerInfo1.LayerObj))
                {
                    EarthworkUIService. changeVisibleLayer.Add(EarthworkUIService.sourceLayerInfo1.LayerObj);
                }
            
        }
        private void popupExportMenu_CloseUp(object sender, EventArgs e)
        {
            // Restores the button caption each time the export menu closes.
            dropDownButton1.Text = "导出";
        }

        private void chkExcavationArea_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the three area checkboxes toggles one named layer through the service:
            // excavationAreaLcad, fillAreaLcad or zeroLinesLcad.
            EarthworkUIService.SetLCADLayerVisible("excavationAreaLcad", chkExcavationArea.Checked);
        }

        private void chkFillArea_CheckedChanged(object sender, EventArgs e)
        {
            EarthworkUIService.SetLCADLayerVisible("fillAreaLcad", chkFillArea.Checked);
        }

        private void chkZeroLine_CheckedChanged(object sender, EventArgs e)
        {
            EarthworkUIService.SetLCADLayerVisible("zeroLinesLcad", chkZeroLine.Checked);
        }

        #region 动态加载的后处理

        /// <summary>
        /// 导出xlsx
        /// </summary>
        private void barBtnExportXlsx_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Index 1 of the radio group selects engineering coordinates; curCoordinateInfo
                // may still be null here. Failures are only logged, with no message to the user.
                EarthworkUIService.ExportXlsx(radioGroupCoordFormat.SelectedIndex == 1, curCoordinateInfo);
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
        }  
        /// <summary>
        /// 导出为dwg文件
        /// </summary>
        private void barBtnExportCAD_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike the xlsx export, the radio selection is not consulted; only curCoordinateInfo
            // is passed.
            EarthworkUIService.ExportCAD(curCoordinateInfo);
        }

        private void DataProcessing_errorEventHandler(object sender, DataProcessingBuilder.DataProcessingErrorEventArgs e)
        {
            string error = string.IsNullOrEmpty(e.ErrorInfo) ? @"数据处理失败" : e.ErrorInfo;
            if (e.Exception != null)
                VelviVio.Instance.LogManager.Logger.Error(error, e.Exception);
            else
                VelviVio.Instance.LogManager.Logger.Error(error);
        }

        #endregion

        private void barExportTpkg_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EarthworkUIService.ExportTpkg();
        }
        #endregion

        private void btnSave_Click(object sender, EventArgs e)
        {
            // DialogResult is not set to OK here, so FormClosing still refuses the close while a
            // task is running.
            EarthworkUIService.Save();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // With DialogResult Cancel, FormClosing checks for a running task and keeps the form
            // open if one exists.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void spinIntervalEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the grid width between 0.1 and 9999, tighter than the designer's MaxValue;
            // typing 0.05 becomes 0.1. The caret moves to the end so typing continues after the
            // reformatted text.
            if ((double)spinIntervalEdit.Value > 9999)
            {
                //控件内部更新值为这个
                spinIntervalEdit.EditValue = 9999d;
                spinIntervalEdit.Refresh();
                spinIntervalEdit.SelectionStart = spinIntervalEdit.Text.Length;
            }
            else if ((double)spinIntervalEdit.Value < 0.1)
            {
                spinIntervalEdit.EditValue = 0.1;
                spinIntervalEdit.Refresh();
                spinIntervalEdit.SelectionStart = spinIntervalEdit.Text.Length;
            }
        }

        private void pictureCoordSet_Click(object sender, EventArgs e)
        {
            CoordinateInfo coordinateInfo = curCoordinateInfo;

            // Starts from the stored system or, when there is none or it has no Project, from one
            // recommended for the source layer's bounds.
            if(curCoordinateInfo ==null ||curCoordinateInfo.Project ==null)
            {
                coordinateInfo=CoordinateHelper.RecommendedCoordinateByLayerBounds(EarthworkUIService.sourceLayerInfo1.LayerObj);
            }

             FormCoordinateSetting form = new FormCoordinateSetting();
            form.FormClosed += FormCoordinateSetting_FormClosed;
            form.CurrentCoordinateInfo = coordinateInfo;
            // The dialog is shown modeless, so its result is read in
            // FormCoordinateSetting_FormClosed rather than here.
            form.Show();
        }

        private void FormCoordinateSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // OK stores the chosen system. Any other result resets the radio to
            // longitude/latitude, but only when there is still no usable projected system.
            if ((sender as Form).DialogResult == DialogResult.OK)
            {
                curCoordinateInfo = (sender as FormCoordinateSetting).CurrentCoordinateInfo;
            }
            else
            {
                if (curCoordinateInfo == null || curCoordinateInfo.Project == null)
                    radioGroupCoordFormat.SelectedIndex = 0;
            }
        }

        private void radioGroupCoordFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing engineering coordinates without a projected system prompts the user; OK
            // opens the settings dialog, and Cancel leaves index 1 selected.
            if(radioGroupCoordFormat.SelectedIndex==1)
            {
                if(curCoordinateInfo ==null ||curCoordinateInfo.Project == null)
                {
                    var dr = XtraMessageBox.Show(this, "请先设置工程坐标系！", "提示", MessageBoxButtons.OKCancel);
                    if(dr ==DialogResult.OK)
                    {
                        pictureCoordSet_Click(null,null);
                    }
                    
                }
            }
        }
    }
}
