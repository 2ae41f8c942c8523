using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Scene;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.EngineeringAnalysis.Classes;
using GarneVex.EngineeringAnalysis.Classes.EarthWork;
using GarneVex.PluginCommon.Forms.Coordinate;

namespace GarneVex.EngineeringAnalysis
{
    // Missing from the tree; written from its callers (the two-period earthwork actions): the
    // two-period counterpart of FormEarthworkCalculation, over the same BaseEarthworkUIService.

    /// <summary>
    /// Earthwork between two periods of terrain or oblique data inside a polygon: both are
    /// sampled on a grid of the chosen spacing, each cell's fill and cut come from the height
    /// differences, and the results are shown on the globe and summed in the table.
    /// </summary>
    public class FormEarthworkCalculateComparison : XtraFormBase
    {
        private readonly BaseEarthworkUIService earthworkUIService;
        private readonly LookUpEdit lookupPhase1AnalysisLayers;
        private readonly LookUpEdit lookupPhase2AnalysisLayers;
        private readonly NumericUpDown spinInterval;
        private readonly Button buttonCalculate;
        private readonly ProgressBar progressBar;
        private readonly DataGridView gridResult;
        private readonly CheckBox checkFillArea;
        private readonly CheckBox checkExcavationArea;
        private readonly CheckBox checkZeroLine;
        private readonly RadioButton radioLonLat;
        private readonly RadioButton radioProject;
        private readonly Button buttonExportXlsx;
        private readonly Button buttonExportCad;
        private readonly Button buttonExportTpkg;
        private readonly Button buttonSave;
        private CoordinateInfo curCoordinateInfo;

        public FormEarthworkCalculateComparison(DalnoLin.Data.Feature _polygon, List<Layer> _layers)
        {
            Text = "土方量计算-两期对比";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(520, 470);

            earthworkUIService = new BaseEarthworkUIService(_polygon, _layers);
            earthworkUIService.FuncForm = this;
            earthworkUIService.IsDoubleComparsion = true;
            earthworkUIService.totalStep = 9;
            earthworkUIService.CalculateProgressEvent += EarthworkUIService_CalculateProgressEvent;
            earthworkUIService.ExtractEnded += EarthworkUIService_ExtractEnded;

            var label1 = new Label { Text = "第一期数据：", Location = new Point(12, 16), AutoSize = true };
            lookupPhase1AnalysisLayers = new LookUpEdit { Name = "lookupPhase1AnalysisLayers", Location = new Point(110, 12), Size = new Size(398, 24) };
            var label2 = new Label { Text = "第二期数据：", Location = new Point(12, 50), AutoSize = true };
            lookupPhase2AnalysisLayers = new LookUpEdit { Name = "lookupPhase2AnalysisLayers", Location = new Point(110, 46), Size = new Size(398, 24) };
            var label3 = new Label { Text = "格网间距(m)：", Location = new Point(12, 84), AutoSize = true };
            spinInterval = new NumericUpDown { Location = new Point(110, 80), Size = new Size(120, 24), DecimalPlaces = 1, Minimum = 0.1m, Maximum = 9999m, Value = 10m, Increment = 1m };
            buttonCalculate = new Button { Text = "计算", Location = new Point(428, 78), Size = new Size(80, 28) };
            progressBar = new ProgressBar { Location = new Point(12, 114), Size = new Size(496, 16), Visible = false };
            gridResult = new DataGridView
            {
                Location = new Point(12, 138),
                Size = new Size(496, 170),
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            checkFillArea = new CheckBox { Text = "填方区域", Location = new Point(12, 316), AutoSize = true, Checked = true };
            checkExcavationArea = new CheckBox { Text = "挖方区域", Location = new Point(120, 316), AutoSize = true, Checked = true };
            checkZeroLine = new CheckBox { Text = "零线", Location = new Point(228, 316), AutoSize = true, Checked = true };
            radioLonLat = new RadioButton { Text = "经纬度坐标", Location = new Point(12, 348), AutoSize = true, Checked = true };
            radioProject = new RadioButton { Text = "工程坐标", Location = new Point(120, 348), AutoSize = true };
            var buttonCoordinate = new Button { Text = "设置坐标系", Location = new Point(228, 344), Size = new Size(90, 28) };
            buttonExportXlsx = new Button { Text = "导出表格", Location = new Point(12, 384), Size = new Size(90, 28), Enabled = false };
            buttonExportCad = new Button { Text = "导出CAD", Location = new Point(110, 384), Size = new Size(90, 28), Enabled = false };
            buttonExportTpkg = new Button { Text = "导出矢量", Location = new Point(208, 384), Size = new Size(90, 28), Enabled = false };
            buttonSave = new Button { Text = "保存", Location = new Point(336, 430), Size = new Size(80, 28), Enabled = false };
            var buttonCancel = new Button { Text = "取消", Location = new Point(428, 430), Size = new Size(80, 28) };

            Controls.AddRange(new Control[] { label1, lookupPhase1AnalysisLayers, label2, lookupPhase2AnalysisLayers, label3, spinInterval, buttonCalculate, progressBar, gridResult,
                checkFillArea, checkExcavationArea, checkZeroLine, radioLonLat, radioProject, buttonCoordinate, buttonExportXlsx, buttonExportCad, buttonExportTpkg, buttonSave, buttonCancel });

            InitCbxLayer();
            buttonCalculate.Click += ButtonCalculate_Click;
            checkFillArea.CheckedChanged += (s, e) => earthworkUIService.SetLCADLayerVisible("fillAreaLcad", checkFillArea.Checked);
            checkExcavationArea.CheckedChanged += (s, e) => earthworkUIService.SetLCADLayerVisible("excavationAreaLcad", checkExcavationArea.Checked);
            checkZeroLine.CheckedChanged += (s, e) => earthworkUIService.SetLCADLayerVisible("zeroLinesLcad", checkZeroLine.Checked);
            radioProject.CheckedChanged += (s, e) =>
            {
                if (radioProject.Checked && curCoordinateInfo?.Project == null)
                {
                    ButtonCoordinate_Click(null, null);
                }
            };
            buttonCoordinate.Click += ButtonCoordinate_Click;
            buttonExportXlsx.Click += (s, e) => earthworkUIService.ExportXlsx(radioProject.Checked, curCoordinateInfo);
            buttonExportCad.Click += (s, e) => earthworkUIService.ExportCAD(curCoordinateInfo);
            buttonExportTpkg.Click += (s, e) => earthworkUIService.ExportTpkg();
            buttonSave.Click += (s, e) => { earthworkUIService.Save(); Close(); };
            buttonCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            FormClosing += (s, e) =>
            {
                // A running calculation keeps the window open.
                if (DialogResult != DialogResult.OK && earthworkUIService.CheckTaskIsRuning())
                {
                    e.Cancel = true;
                }
            };
            FormClosed += (s, e) => earthworkUIService.AfterFormClosed();
        }

        /// <summary>
        /// Both lists offer the layers under the polygon first; the first period defaults to the
        /// first of them and the second period to the next one.
        /// </summary>
        private void InitCbxLayer()
        {
            foreach (var lookup in new[] { lookupPhase1AnalysisLayers, lookupPhase2AnalysisLayers })
            {
                lookup.Properties.DataSource = earthworkUIService.layerInfos;
                lookup.Properties.DisplayMember = "LayerCaption";
                lookup.Properties.NullText = "";
            }
            lookupPhase1AnalysisLayers.EditValue = earthworkUIService.sourceLayerInfo1;
            earthworkUIService.sourceLayerInfo2 = earthworkUIService.layerInfos.Skip(1).FirstOrDefault(o => o.IsIntersect);
            lookupPhase2AnalysisLayers.EditValue = earthworkUIService.sourceLayerInfo2;
            lookupPhase1AnalysisLayers.EditValueChanged += earthworkUIService.lookupAnalysisLayers_EditValueChanged;
            lookupPhase2AnalysisLayers.EditValueChanged += earthworkUIService.lookupAnalysisLayers_EditValueChanged;
        }

        private void ButtonCalculate_Click(object sender, EventArgs e)
        {
            var layer1 = earthworkUIService.sourceLayerInfo1;
            var layer2 = earthworkUIService.sourceLayerInfo2;
            if (layer1 == null || layer2 == null)
            {
                XtraMessageBox.Show(this, "请选择两期在计算范围面内的倾斜模型或地形数据。", "提示");
                return;
            }
            if (layer1 == layer2)
            {
                XtraMessageBox.Show(this, "两期数据不能相同，请重新选择。", "提示");
                return;
            }
            double interval = (double)spinInterval.Value;
            // 5092 sits between the comparison's menu code (5091) and its export codes (5093-5096)
            // of BaseEarthworkUIService, as 5070 does for the single-period calculation.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5092, true, new Dictionary<string, string>
                {
                    { "layerName1", layer1.LayerCaption },
                    { "layerName2", layer2.LayerCaption },
                    { "interval", interval.ToString() }
                });
            });
            if (earthworkUIService.HasOldData())
            {
                var dr = XtraMessageBox.Show(this, "重新计算后，表格内结果将会更新，是否继续？", "提示", MessageBoxButtons.OKCancel);
                if (dr != DialogResult.OK)
                {
                    return;
                }
                earthworkUIService.ClearLayerAndData();
            }
            if (!earthworkUIService.CheckLayerState(layer1.LayerObj) || !earthworkUIService.CheckLayerState(layer2.LayerObj))
            {
                return;
            }
            if (!layer1.IsIntersect || !layer2.IsIntersect)
            {
                XtraMessageBox.Show(this, "在该范围内未计算到有效土方量，请更换数据源重新提取！", "提示");
                return;
            }
            SetButtonsEnabled(false);
            progressBar.Visible = true;
            progressBar.Value = 0;
            earthworkUIService.interval = interval;
            // The design height is not used when a second period is given.
            earthworkUIService.ExtractElevation(0);
        }

        private void SetButtonsEnabled(bool enabled)
        {
            buttonCalculate.Enabled = enabled;
            buttonExportXlsx.Enabled = enabled;
            buttonExportCad.Enabled = enabled;
            buttonExportTpkg.Enabled = enabled;
            buttonSave.Enabled = enabled;
        }

        private void EarthworkUIService_CalculateProgressEvent(object sender, DalnoLin.Data.ProgressEventArgs e)
        {
            if (!IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new Action(() => progressBar.Value = Math.Max(0, Math.Min(100, (int)(e.Ratio * 100)))));
        }

        private void EarthworkUIService_ExtractEnded(object sender, EventArgs e)
        {
            if (!IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new Action(() =>
            {
                if (!earthworkUIService.HasData())
                {
                    XtraMessageBox.Show(this, "在该范围内未计算到有效土方量，请更换数据源重新提取！", "提示");
                }
                progressBar.Visible = false;
                SetButtonsEnabled(true);
                checkFillArea.Checked = true;
                checkExcavationArea.Checked = true;
                checkZeroLine.Checked = true;
                gridResult.DataSource = null;
                gridResult.DataSource = earthworkUIService.resultSummaryTable;
            }));
        }

        private void ButtonCoordinate_Click(object sender, EventArgs e)
        {
            CoordinateInfo coordinateInfo = curCoordinateInfo;
            // A projected system is proposed from the first period's bounds when none is set.
            if (coordinateInfo?.Project == null && earthworkUIService.sourceLayerInfo1 != null)
            {
                coordinateInfo = CoordinateHelper.RecommendedCoordinateByLayerBounds(earthworkUIService.sourceLayerInfo1.LayerObj);
            }
            var form = new FormCoordinateSetting();
            form.CurrentCoordinateInfo = coordinateInfo;
            form.FormClosed += (s, ex) =>
            {
                if (form.DialogResult == DialogResult.OK)
                {
                    curCoordinateInfo = form.CurrentCoordinateInfo;
                }
                else if (curCoordinateInfo?.Project == null)
                {
                    radioLonLat.Checked = true;
                }
            };
            form.Show();
        }
    }
}
