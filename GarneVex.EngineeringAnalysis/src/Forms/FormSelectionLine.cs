using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.DataProcessingBuilder.Class.TxDataProcessing;
using DalnoLin.Scene;
using DalnoLin.Utility;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.DataProcessingBuilder;
using GarneVex.EngineeringAnalysis.Classes;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.GlobeEngineExtension.Classes;

namespace GarneVex.EngineeringAnalysis.Forms
{
    // Missing from the tree; written from its callers (the section-line actions). The axis
    // ticks come from CalculateAxisScaleHelp, which nothing else in the part uses.

    /// <summary>
    /// Section (profile) along a line: the terrain height is sampled at the chosen spacing, the
    /// samples are drawn as a height-over-distance chart and listed with the slope to the
    /// sample before, and marked on the globe.
    /// </summary>
    public class FormSelectionLine : XtraFormBase
    {
        private readonly Feature lineFeature;
        private readonly FeatureLayer tempLayer;
        private readonly NumericUpDown spinInterval;
        private readonly Button buttonExtract;
        private readonly ProgressBar progressBar;
        private readonly Panel chartPanel;
        private readonly DataGridView gridPoints;
        private readonly List<SelectionPoint> points = new List<SelectionPoint>();
        private TxExtractSectionLines extractor;

        public FormSelectionLine(Feature feature)
        {
            Text = "剖面线";
            FormBorderStyle = FormBorderStyle.Sizable;
            ClientSize = new Size(640, 520);
            lineFeature = feature;

            var labelInterval = new Label { Text = "采样间距(m)：", Location = new Point(12, 16), AutoSize = true };
            spinInterval = new NumericUpDown { Location = new Point(104, 12), Size = new Size(100, 24), DecimalPlaces = 1, Minimum = 0.1m, Maximum = 10000m, Value = 10m };
            buttonExtract = new Button { Text = "提取", Location = new Point(216, 10), Size = new Size(80, 28) };
            progressBar = new ProgressBar { Location = new Point(308, 14), Size = new Size(320, 20), Visible = false };
            chartPanel = new Panel
            {
                Location = new Point(12, 48),
                Size = new Size(616, 240),
                BackColor = Color.White,
                BorderStyle = BorderStyle.FixedSingle,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };
            gridPoints = new DataGridView
            {
                Location = new Point(12, 296),
                Size = new Size(616, 212),
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            gridPoints.Columns.Add("index", "序号");
            gridPoints.Columns.Add("distance", "距离(m)");
            gridPoints.Columns.Add("height", "高程(m)");
            gridPoints.Columns.Add("ratio", "坡比");
            gridPoints.Columns.Add("angle", "坡度");
            chartPanel.Paint += ChartPanel_Paint;
            chartPanel.Resize += (s, e) => chartPanel.Invalidate();
            buttonExtract.Click += ButtonExtract_Click;
            Controls.AddRange(new Control[] { labelInterval, spinInterval, buttonExtract, progressBar, chartPanel, gridPoints });

            // The line and the sample marks are shown in a layer of their own, removed on close.
            tempLayer = new FeatureLayer();
            tempLayer.Editable = true;
            VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Add(tempLayer);
            if (lineFeature != null)
            {
                tempLayer.Root.Add(lineFeature);
            }
            FormClosed += FormSelectionLine_FormClosed;
        }

        private void ButtonExtract_Click(object sender, EventArgs e)
        {
            var polyline = lineFeature?.Geometry as PolylineGeometry;
            if (polyline == null)
            {
                XtraMessageBox.Show(this, "请选择线要素！", "提示");
                return;
            }
            buttonExtract.Enabled = false;
            progressBar.Visible = true;
            progressBar.Value = 0;
            extractor = new TxExtractSectionLines(polyline);
            extractor.SetInterval((double)spinInterval.Value);
            extractor.SuccessEventHandler += Extractor_SuccessEventHandler;
            extractor.ErrorEventHandler += Extractor_ErrorEventHandler;
            extractor.ProcessBarEventHandler += Extractor_ProcessBarEventHandler;
            var running = extractor;
            Task.Run(() =>
            {
                running.Start();
                // Start raises no event when the extractor finds no heights (Status stays Procc):
                // the empty result is shown so the button comes back.
                if (running.Status == ProcessStatus.Procc)
                    Extractor_SuccessEventHandler(running, new DataProcessingSucessEventArgs());
            });
        }

        private void Extractor_ProcessBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() => progressBar.Value = Math.Max(0, Math.Min(100, e.CurrentSingleStep))));
        }

        private void Extractor_ErrorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            var msg = string.IsNullOrEmpty(e.ErrorInfo) ? "提取失败！" : e.ErrorInfo;
            VelviVio.Instance.LogManager.Logger.Error(msg);
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() =>
            {
                buttonExtract.Enabled = true;
                progressBar.Visible = false;
                XtraMessageBox.Show(this, msg, "提示");
            }));
        }

        private void Extractor_SuccessEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            var samples = (sender as TxExtractSectionLines)?.GeoPoints?.ToList() ?? new List<GeoPoint>();
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() => ShowProfile(samples)));
        }

        /// <summary>
        /// Replaces the previous profile: each sample becomes a SelectionPoint with its distance
        /// along the line from the first sample and its slope to the sample before, a mark on
        /// the globe labelled with its height, and a row of the table.
        /// </summary>
        private void ShowProfile(List<GeoPoint> samples)
        {
            buttonExtract.Enabled = true;
            progressBar.Visible = false;
            foreach (var old in points)
            {
                old.Ft?.Parent?.Remove(old.Ft);
            }
            points.Clear();
            gridPoints.Rows.Clear();
            if (samples.Count == 0)
            {
                XtraMessageBox.Show(this, "在该范围内未提取到有效高程点，请确认线要素位于地形或倾斜模型范围内！", "提示");
                chartPanel.Invalidate();
                return;
            }

            double distance = 0;
            GeoPoint last = new GeoPoint(0, 0, 0);
            for (int i = 0; i < samples.Count; i++)
            {
                var sample = samples[i];
                if (i > 0)
                {
                    distance += GroundDistance(samples[i - 1], sample);
                }
                var mark = new Feature
                {
                    Geometry = new PointGeometry(sample),
                    Style = ExtractTools.profilePntStyle.Clone(),
                    Name = StringHelper.ToFormatMetre(sample.Height)
                };
                tempLayer.Root.Add(mark);
                var point = new SelectionPoint(mark, sample, last)
                {
                    Index = i + 1,
                    X = distance,
                    Height = sample.Height
                };
                points.Add(point);
                gridPoints.Rows.Add(point.Index, point.X.ToString("0.00"), point.Height.ToString("0.00"), point.SlopeRatioStr, point.SlopeAngleStr);
                last = sample;
            }
            chartPanel.Invalidate();
        }

        /// <summary>
        /// Straight-line distance between two samples taken at height 0 (along the ground, not
        /// up the slope).
        /// </summary>
        private static double GroundDistance(GeoPoint a, GeoPoint b)
        {
            var pa = GeoTransform.GeodeticToGeocentic(new GeoPoint(a.Longitude, a.Latitude, 0));
            var pb = GeoTransform.GeodeticToGeocentic(new GeoPoint(b.Longitude, b.Latitude, 0));
            return Math.Sqrt(Math.Pow(pa.X - pb.X, 2) + Math.Pow(pa.Y - pb.Y, 2) + Math.Pow(pa.Z - pb.Z, 2));
        }

        private void ChartPanel_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (points.Count == 0)
            {
                return;
            }
            var scales = CalculateAxisScaleHelp.CalculateChartScales(points.Select(p => new DataPoint(p.X, p.Height)).ToList());
            var plot = new Rectangle(56, 12, chartPanel.ClientSize.Width - 72, chartPanel.ClientSize.Height - 44);
            if (plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }
            double xRange = Math.Max(scales.XAxis.Max - scales.XAxis.Min, 1e-9);
            double yRange = Math.Max(scales.YAxis.Max - scales.YAxis.Min, 1e-9);
            Func<double, float> toX = x => (float)(plot.Left + (x - scales.XAxis.Min) / xRange * plot.Width);
            Func<double, float> toY = y => (float)(plot.Bottom - (y - scales.YAxis.Min) / yRange * plot.Height);

            using (var axisPen = new Pen(Color.Gray))
            using (var gridPen = new Pen(Color.Gainsboro) { DashStyle = DashStyle.Dot })
            using (var linePen = new Pen(Color.FromArgb(200, 90, 30), 2f))
            using (var fill = new SolidBrush(Color.FromArgb(60, 200, 90, 30)))
            using (var textBrush = new SolidBrush(Color.DimGray))
            using (var font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                foreach (var tick in scales.YAxis.Ticks)
                {
                    float y = toY(tick);
                    g.DrawLine(gridPen, plot.Left, y, plot.Right, y);
                    var text = tick.ToString("0.##", CultureInfo.InvariantCulture);
                    var size = g.MeasureString(text, font);
                    g.DrawString(text, font, textBrush, plot.Left - size.Width - 4, y - size.Height / 2);
                }
                foreach (var tick in scales.XAxis.Ticks)
                {
                    float x = toX(tick);
                    g.DrawLine(gridPen, x, plot.Top, x, plot.Bottom);
                    var text = tick.ToString("0.##", CultureInfo.InvariantCulture);
                    var size = g.MeasureString(text, font);
                    g.DrawString(text, font, textBrush, x - size.Width / 2, plot.Bottom + 4);
                }
                g.DrawRectangle(axisPen, plot);

                var line = points.Select(p => new PointF(toX(p.X), toY(p.Height))).ToArray();
                if (line.Length > 1)
                {
                    var area = new List<PointF>(line) { new PointF(line[line.Length - 1].X, plot.Bottom), new PointF(line[0].X, plot.Bottom) };
                    g.FillPolygon(fill, area.ToArray());
                    g.DrawLines(linePen, line);
                }
                else
                {
                    g.FillEllipse(fill, line[0].X - 3, line[0].Y - 3, 6, 6);
                }
            }
        }

        private void FormSelectionLine_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (extractor != null)
            {
                extractor.SuccessEventHandler -= Extractor_SuccessEventHandler;
                extractor.ErrorEventHandler -= Extractor_ErrorEventHandler;
                extractor.ProcessBarEventHandler -= Extractor_ProcessBarEventHandler;
                extractor.Escape();
                extractor = null;
            }
            VelviVio.Instance.MainForm.GlobeControl.Scene.Layers.Remove(tempLayer);
            tempLayer.Dispose();
        }
    }
}
