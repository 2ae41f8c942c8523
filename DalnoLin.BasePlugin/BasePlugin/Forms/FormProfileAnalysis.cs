// Program D's profile analysis window, missing from DalnoLin.BasePlugin: written from its caller (the profile action opens it with the
// globe, the line drawn or picked in FormLineSelected and whether it was picked); its rows are the tree's ProAnalysis
// records. The ground heights are the globe's (GSOGlobe.GetZ) along the line.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 剖面分析: samples the ground along the line at equal spacing, draws the section (distance against elevation)
    /// and lists the samples with the start, end, highest and lowest points marked. A drawn line is removed from the
    /// globe when the window closes; a picked one stays.
    /// </summary>
    public class FormProfileAnalysis : XtraFormBase
    {
        private readonly SceneControl globe;
        private readonly GSOFeature feature;
        private readonly bool isSelect;
        private readonly Panel panelChart = new Panel();
        private readonly DataGridView gridPoints = new DataGridView();
        private readonly SpinEdit spinEditCount = new SpinEdit();
        private readonly SimpleButton simpleButtonAnalyse = new SimpleButton();
        private readonly LabelControl labelSummary = new LabelControl();

        /// <summary>
        /// The samples of the last analysis, in order along the line.
        /// </summary>
        private List<ProAnalysis> points = new List<ProAnalysis>();

        public FormProfileAnalysis(SceneControl globe, GSOFeature feature, bool isSelect)
        {
            this.globe = globe;
            this.feature = feature;
            this.isSelect = isSelect;
            BuildLayout();
            simpleButtonAnalyse.Click += (s, e) => Analyse();
            panelChart.Paint += PanelChart_Paint;
            Load += (s, e) => Analyse();
            FormClosed += (s, e) =>
            {
                if (!this.isSelect) this.feature?.Delete();
                this.globe.Refresh();
            };
        }

        /// <summary>
        /// Samples the first part of the line into points (count intervals, so count + 1 samples) and shows them.
        /// </summary>
        private void Analyse()
        {
            var line = feature?.Geometry as GSOGeoPolyline3D;
            points = new List<ProAnalysis>();
            if (line == null || line.PartCount == 0 || line[0].Count < 2)
            {
                XtraMessageBox.Show(this, "剖面线无效，请重新绘制！", "提示");
                return;
            }
            int count = Math.Max(1, (int)spinEditCount.Value);
            double length = line.GetSphereLength();
            for (int i = 0; i <= count; i++)
            {
                double spacing = length * i / count;
                GSOGeoPolyline3D piece = line.GetSegment(spacing, spacing);
                GSOPoint3d p = piece.PartCount > 0 && piece[0].Count > 0 ? piece[0][0] : line[0][i == 0 ? 0 : line[0].Count - 1];
                double z = globe.Globe.GetZ(p.X, p.Y);
                points.Add(new ProAnalysis
                {
                    Index = i + 1,
                    Spacing = spacing.ToString("F2"),
                    Longitude = p.X,
                    Latitude = p.Y,
                    Elevation = z,
                    LongitudeStr = p.X.ToString("F6"),
                    LatitudeStr = p.Y.ToString("F6"),
                    ElevationStr = z.ToString("F2"),
                    X = spacing,
                    Y = z,
                    Z = z,
                });
            }
            double max = points.Max(o => o.Elevation), min = points.Min(o => o.Elevation);
            ProAnalysis highest = points.First(o => o.Elevation == max), lowest = points.First(o => o.Elevation == min);
            foreach (var point in points)
            {
                var types = new List<string>();
                if (point == points[0]) types.Add("起点");
                if (point == points[points.Count - 1]) types.Add("终点");
                if (point == highest) types.Add("最高点");
                if (point == lowest) types.Add("最低点");
                point.PointType = string.Join("/", types);
            }
            gridPoints.Rows.Clear();
            foreach (var point in points)
                gridPoints.Rows.Add(point.Index, point.Spacing, point.PointType, point.LongitudeStr, point.LatitudeStr, point.ElevationStr);
            labelSummary.Text = string.Format("剖面长度：{0:F2}米    最高高程：{1:F2}米    最低高程：{2:F2}米    高差：{3:F2}米", length, max, min, max - min);
            panelChart.Invalidate();
        }

        /// <summary>
        /// The section: distance along the line across, elevation up, with the extreme heights written at the side.
        /// </summary>
        private void PanelChart_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            if (points.Count < 2) return;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle area = new Rectangle(60, 10, panelChart.Width - 80, panelChart.Height - 40);
            if (area.Width <= 0 || area.Height <= 0) return;
            double length = points[points.Count - 1].X;
            double max = points.Max(o => o.Elevation), min = points.Min(o => o.Elevation);
            double span = max - min < 1e-6 ? 1 : max - min;
            Func<ProAnalysis, PointF> toScreen = p => new PointF(
                area.Left + (float)(length <= 0 ? 0 : p.X / length * area.Width),
                area.Bottom - (float)((p.Elevation - min) / span * area.Height));
            PointF[] line = points.Select(toScreen).ToArray();
            var fill = line.Concat(new[] { new PointF(area.Right, area.Bottom), new PointF(area.Left, area.Bottom) }).ToArray();
            using (var brush = new SolidBrush(Color.FromArgb(80, Color.SandyBrown)))
                g.FillPolygon(brush, fill);
            using (var pen = new Pen(Color.SaddleBrown, 2))
                g.DrawLines(pen, line);
            g.DrawRectangle(Pens.Gray, area);
            using (var font = new Font("Tahoma", 8F))
            {
                g.DrawString(max.ToString("F1"), font, Brushes.Black, 4, area.Top);
                g.DrawString(min.ToString("F1"), font, Brushes.Black, 4, area.Bottom - 12);
                g.DrawString("0", font, Brushes.Black, area.Left, area.Bottom + 4);
                g.DrawString(length.ToString("F1") + "米", font, Brushes.Black, area.Right - 50, area.Bottom + 4);
            }
        }

        private void BuildLayout()
        {
            SuspendLayout();
            panelChart.Dock = DockStyle.Top;
            panelChart.Height = 220;
            panelChart.BackColor = Color.White;
            gridPoints.Dock = DockStyle.Fill;
            gridPoints.AllowUserToAddRows = false;
            gridPoints.ReadOnly = true;
            gridPoints.RowHeadersVisible = false;
            gridPoints.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridPoints.Columns.Add("index", "序号");
            gridPoints.Columns.Add("spacing", "距起点(米)");
            gridPoints.Columns.Add("type", "类型");
            gridPoints.Columns.Add("lon", "经度");
            gridPoints.Columns.Add("lat", "纬度");
            gridPoints.Columns.Add("alt", "高程(米)");
            var bar = new PanelControl { Dock = DockStyle.Top, Height = 56, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            bar.Controls.Add(new LabelControl { Text = "采样间隔数", Location = new Point(8, 10) });
            spinEditCount.Properties.MinValue = 1;
            spinEditCount.Properties.MaxValue = 10000;
            spinEditCount.Value = 100;
            spinEditCount.Location = new Point(80, 6);
            spinEditCount.Size = new Size(90, 22);
            simpleButtonAnalyse.Text = "重新分析";
            simpleButtonAnalyse.Location = new Point(180, 5);
            simpleButtonAnalyse.Size = new Size(80, 24);
            labelSummary.Location = new Point(8, 36);
            bar.Controls.Add(spinEditCount);
            bar.Controls.Add(simpleButtonAnalyse);
            bar.Controls.Add(labelSummary);
            Controls.Add(gridPoints);
            Controls.Add(bar);
            Controls.Add(panelChart);
            ClientSize = new Size(620, 520);
            Text = "剖面分析";
            ResumeLayout(false);
        }
    }
}
