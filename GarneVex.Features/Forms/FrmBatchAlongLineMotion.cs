/*
 * Applies a batch "move along a route" setting to point features, driven by one polyline or
 * polygon passed in with the features and their layer. The OK handler filters the features and
 * picks one direction for the whole batch. It then builds an AlongRoutePositionProperty for each
 * feature from the dialog controls before saving the layer. A polyline is used directly, either
 * whole, trimmed from a per-feature offset, or trimmed from a random distance. A polygon is first
 * turned into a route of random interior points at the polygon's average vertex height. One shared
 * Random instance supplies every random choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DalnoLin.Data;
using DalnoLin.Utility;
using GarneVex.Controls.FormBase;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// 批量沿线运动窗体
    /// </summary>
    public partial class FrmBatchAlongLineMotion : XtraFormBase
    {
        /// <summary>
        /// Candidate features; only those with point geometry are ever moved.
        /// </summary>
        private List<Feature> _features;
        /// <summary>
        /// Route source; its Type selects the polyline or polygon path, and any other type leaves
        /// features untouched.
        /// </summary>
        private Geometry _geometry;
        /// <summary>
        /// Layer saved after OK; may be null, in which case nothing is saved.
        /// </summary>
        private DalnoLin.Scene.FeatureLayer _layer;

        // 获取全局 3D 地球控件
        private TxSceneControl sceneControl => VelviVio.Instance.MainForm.GlobeControl;
        /// <summary>
        /// One instance shared by all helpers, so repeated draws within a click give differing
        /// values instead of a repeated sequence.
        /// </summary>
        private readonly System.Random _random = new System.Random();
        /// <summary>
        /// Upper bound on rejection-sampling tries per random interior point, so a thin or odd
        /// polygon cannot loop forever.
        /// </summary>
        private const int MaxPickPointInPolygonAttempts = 1000;

        /// <summary>
        /// 沿线运动窗体
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="features"></param>
        /// <param name="layer"></param>
        public FrmBatchAlongLineMotion(Geometry geometry, List<Feature> features, DalnoLin.Scene.FeatureLayer layer)
        {
            _layer = layer;
            _features = features;
            _geometry = geometry;
            // 控件
            InitializeComponent();
            // Defaults are altitude height, start from the beginning, repeat, forward, not closed,
            // and 100 percent; item values equal their indexes here. Setting the start index runs
            // the SelectedIndexChanged handler wired in InitializeComponent, which hides the
            // interval and percent controls.
            radhirefrence.SelectedIndex = 0;
            cmbMotionStart.SelectedIndex = 0;
            radioMotionCount.SelectedIndex = 1;
            radioMotionDirection.SelectedIndex = 0;
            radioMotionClosed.SelectedIndex = 1;
            trackBarpercent.EditValue = 100;
        }

        /// <summary>
        /// 获取对话框返回结果
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Non-point features are dropped here, so the index passed below counts only the
            // features kept.
            var fts = _features.Where(o => o.Geometry is PointGeometry).ToList();
            bool chkstatus = this.chkOverwriteStatus.Checked;    
            
            
            if (!chkstatus)
            {
                // Without overwrite, features already moving along a route keep their existing
                // motion.
                fts = fts.Where(o => (o.Geometry as PointGeometry).Position is not AlongRoutePositionProperty).ToList();
            }

            int index = 0;
            // Direction is decided once per click, not per feature, so "random" reverses the route
            // for the whole batch or for none of it. Polygon routes are never reversed.
            if (_geometry.Type == GeometryType.Polyline)
            {
                var motiondi = this.radioMotionDirection.EditValue;
                bool isreverse = false;
                if (motiondi.Equals(0)) isreverse = false;
                else if (motiondi.Equals(1)) isreverse = true;
                else if (motiondi.Equals(2)) isreverse = NextRandomInt(0, 1) == 1;
                if (isreverse)
                {
                    (_geometry as PolylineGeometry).PolylineReverse();
                }
            } 
            foreach (var item in fts)
            {
                // The index drives interval mode: with a 10 m interval, the third kept feature
                // (index 2) starts 20 m along the line.
                SetFeatureGeometryAlongLine(item, index);
                index++;
            }

            // Queued after the loop, so every feature already holds its new position before Replay
            // runs; features are replayed only when the count choice is not item 1 ("repeat").
            Main.BeginInvokeTask(() =>
            {
                if (!this.radioMotionCount.EditValue.Equals(1))
                {
                    foreach (var item in fts)
                    {
                        item.Replay();
                    }
                }
            });
            
            // The result is set and the layer saved before Close, so the caller sees OK only after
            // the save call has returned.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            _layer?.Save();
            Close();
        }

        /// <summary>
        ///  设置对象的沿线运动
        /// </summary>
        /// <param name="item"></param>
        private void SetFeatureGeometryAlongLine(Feature item,int index)
        {
            // Only Polyline and Polygon are handled; any other geometry type leaves the feature
            // unchanged.
            if (_geometry.Type == GeometryType.Polyline)
            {
                SetAlongRouteByLine(_geometry as PolylineGeometry, item,index);
            }
            else if (_geometry.Type == GeometryType.Polygon)
            {
                SetAlongRouteByPolygon(_geometry as PolygonGeometry, item);
            }

        }

        /// <summary>
        /// 根据线状几何体按沿线运动
        /// </summary>
        private void SetAlongRouteByLine(PolylineGeometry polylineGeometry, Feature item, int index)
        {
            var pointer = item.Geometry as PointGeometry;
            // Controls are read again for each feature, so every feature draws its own random
            // speed, loop and closed values.
            var motiondown_ = this.cmbMotionStart.SelectedIndex;
            var speedmin = (int)spinSpeedMin.Value;
            var speedmax = (int)spinSpeedMax.Value;
            var motioncount = radioMotionCount.EditValue;
            var motioncloseded = radioMotionClosed.EditValue;
            var height_ = radhirefrence.EditValue;

            var position = new AlongRoutePositionProperty();
            // Speed is drawn inclusively between the two spin values; with 60 and 80 it is any
            // whole number from 60 to 80, and swapped bounds are tolerated.
            var speed = NextRandomInt(speedmin, speedmax);
            position.Speed = speed;
            if (motiondown_ == 0)
            {
                var pts = polylineGeometry.GetPoints();
                position.Route = pts.ToArray();
            }
            else if (motiondown_ == 1)
            {
                // Offset grows with the feature's index. Distances past the line's length are
                // clamped to the end inside the helper.
                var pts = GetRoutePointsFromStartDistance(polylineGeometry, (int)spininterv.Value * index);
                position.Route = pts.ToArray();
            }
            else if (motiondown_ == 2)
            {
                // The range runs from 0 to the slider's percent, so at 40 percent of a 500 m line
                // each feature starts somewhere in the first 200 m.
                var range = GetDistanceRangeByPercent(polylineGeometry,0, trackBarpercent.Value);
                var pts = GetRoutePointsFromRandomInInterval(polylineGeometry, range.IntervalStart, range.IntervalEnd);
                position.Route = pts.ToArray();
            }
            pointer.Position = position;

            // Item 0 ("altitude") keeps the route heights as given; any other value clamps the
            // feature to 3D tiles.
            if (height_.Equals(0))
            {
                item.Style.HeightReference = HeightReference.None;
            }
            else
            {
                item.Style.HeightReference = HeightReference.ClampTo3DTile;
            }

            if (motioncount.Equals(0)) position.Loop = false;
            else if (motioncount.Equals(1)) position.Loop = true;
            else if (motioncount.Equals(2)) position.Loop = NextRandomInt(0, 1) == 1;

            if (motioncloseded.Equals(0)) position.Closed = true;
            else if (motioncloseded.Equals(1)) position.Closed = false;
            else if (motioncloseded.Equals(2)) position.Closed = NextRandomInt(0, 1) == 0;
            // The node is refreshed only after every property has been set, so the scene picks up
            // the final speed, route, loop and closed values.
            item.GetNode().RefreshNode();
        }


        /// <summary>
        /// 获取对话框取消结果
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }


        /// <summary>
        /// 运动起点（选取项值）改变事件
        /// </summary>
        private void cmbMotionStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The label beside the editors doubles as the unit "米" in interval mode and as the
            // live percent in random mode.
            var selectname  = this.cmbMotionStart.SelectedIndex;
            if(selectname == 0)
            {
                this.spininterv.Visible =this.trackBarpercent.Visible= false;
                this.labelmetre.Visible = false;
            }
            else if(selectname == 1)
            {
                this.trackBarpercent.Visible = false;

                this.labelmetre.Visible = true;
                this.labelmetre.Text = "米";
                this.spininterv.Visible = true;
            }
            else if(selectname == 2)
            {
                this.trackBarpercent.Visible = true;
                this.labelmetre.Visible = true;
                this.labelmetre.Text = string.Format("{0}%", this.trackBarpercent.Value);
                this.spininterv.Visible = false;
            }
        }

        /// <summary>
        /// 根据面状几何体按沿线运动
        /// </summary>
        private void SetAlongRouteByPolygon(PolygonGeometry polygonGeometry, Feature item)
        {
            // Named lat but holds the mean vertex height, which every generated point uses.
            var lat = GetPolygonAverageHeight(polygonGeometry);
            // The route is 10 random interior points in sampling order, so the path zigzags across
            // the area. Points that fail sampling are skipped, giving fewer than 10 or even none.
            var points = GetRandomPointsInPolygon(polygonGeometry, 10, lat);
            var pg = new PolylineGeometry();
            pg.Positions = points.ToArray();
            // Index 0 means interval mode always starts a polygon route at distance 0.
            SetAlongRouteByLine(pg,item,0);
        }

        /// <summary>
        /// 返回平均高程
        /// </summary>
        /// <param name="polygon"></param>
        /// <returns></returns>
        private double GetPolygonAverageHeight(PolygonGeometry polygon)
        {
            // A null polygon or empty ring yields 0 rather than an exception from Average.
            var points = polygon?.Hierarchy.Positions;
            if (points == null || points.Length == 0)
                return 0;
            return points.Average(p => p.Height);
        }

        /// <summary>
        /// 返回面域内指定数量的随机点（高度取平均高程）
        /// </summary>
        private List<GeoPoint> GetRandomPointsInPolygon(PolygonGeometry polygon, int count, double avgHeight)
        {
            var result = new List<GeoPoint>();
            if (polygon is null || count <= 0) return result;

            for (int i = 0; i < count; i++)
            { 
                var pt = GetRandomPointInPolygon(polygon, avgHeight);
                if (pt is not null)
                    result.Add(pt.Value);
            } 
            return result;
        }

        /// <summary>
        /// 在面域内随机取一个经纬度点，且该点位于多边形内部。
        /// 在多边形外包矩形内随机取点，并判断是否位于多边形内；经度、纬度均为随机数。
        /// </summary>
        /// <param name="polygon">面域几何体</param>
        /// <param name="avgHeight">高度（米）</param>
        /// <returns>内部点，若多边形无效或未取到点则返回 null</returns>
        private GeoPoint? GetRandomPointInPolygon(PolygonGeometry polygon, double avgHeight)
        {
            // Fewer than three vertices cannot bound an area, so no point is attempted.
            if (polygon?.Hierarchy.Positions == null || polygon.Hierarchy.Positions.Length < 3)
                return null;

            var bound = BoundingRegion.FromPoints(polygon.Hierarchy.Positions);
            var west = bound.Rectangle.West;
            var east = bound.Rectangle.East;
            var south = bound.Rectangle.South;
            var north = bound.Rectangle.North;
            // A zero-width or zero-height bounding rectangle yields null, since no interior sample
            // is possible.
            if (east <= west || north <= south)
                return null;

            // 在矩形内随机取点，直到该点通过多边形内部判断（最多 MaxPickPointInPolygonAttempts 次）
            for (int attempt = 0; attempt < MaxPickPointInPolygonAttempts; attempt++)
            {
                // Longitude and latitude are drawn uniformly and independently inside the bounding
                // rectangle, then kept only if the polygon test reports the point inside.
                var lon = west + _random.NextDouble() * (east - west);
                var lat = south + _random.NextDouble() * (north - south);
                var pt = new Point2d(lon, lat);
                bool[] inside = null;
                if (GeometryUtility.IsPointsWithinPolygon(new[] { pt }, polygon, out inside) && inside != null && inside.Length > 0 && inside[0])
                {
                    return new GeoPoint(lon, lat, avgHeight);
                }
            }
            return null;
        }

        /// <summary>
        /// 从起点往后指定距离处开始，截取至折线尾部的线路路径点（折线始终沿路径方向，不反向）。
        /// </summary>
        /// <param name="polyline">原始折线</param>
        /// <param name="startDistanceMeters">从起点往后截取的距离（米），为 0 则返回完整折线</param>
        /// <returns>截取得到的点数组；若无效则返回空数组</returns>
        private GeoPoint[] GetRoutePointsFromStartDistance(PolylineGeometry polyline, int startDistanceMeters)
        {
            var positions = polyline?.Positions;
            if (positions == null || positions.Length < 2)
                return Array.Empty<GeoPoint>();

            double totalLength = polyline.GetSpaceLength();
            if (totalLength <= 0)
                return Array.Empty<GeoPoint>();

            // 从起点往后截取：始终正向，不反向；距离限制在 [0, totalLength]
            double d = Math.Max(0, Math.Min((double)startDistanceMeters, totalLength));

            var result = new List<GeoPoint>();
            // 起点：折线上距离 d 对应的位置
            GeoPoint startPoint = polyline.GetSpacePoint(d);
            result.Add(startPoint);

            // 已走距离超过 d 的顶点按原顺序加入
            double accumulated = 0;
            // Segment lengths are summed to find which vertices lie beyond d. With segments of 30
            // m and 50 m and d = 40, the running total is 30 and then 80, so only the last vertex
            // follows the interpolated start point. When d equals the total length, no vertex
            // passes the strict test and the route holds only the start point.
            for (int i = 1; i < positions.Length; i++)
            {
                var segmentLength = new PolylineGeometry(new[]
                    {
                        positions[i - 1],
                        positions[i]
                    })
                    .GetSpaceLength();
                accumulated += segmentLength;

                if (accumulated > d)
                    result.Add(positions[i]);
            }

            return result.ToArray();
        }

        /// <summary>
        /// 根据距离长度百分比，计算运动路线上指定百分比区间对应的距离范围，[startPercent,endPercent]
        /// </summary>
        /// <param name="polyline">原始折线</param>
        /// <param name="startPercent">起始百分比(0-100)</param>
        /// <param name="endPercent">结束百分比(0-100)</param>
        /// <returns>区间(米): IntervalStart, IntervalEnd；若折线或长度无效则返回 (0, 0)</returns>
        private (int IntervalStart, int IntervalEnd) GetDistanceRangeByPercent(PolylineGeometry polyline, int startPercent, int endPercent)
        {
            double totalLength = polyline?.GetSpaceLength() ?? 0;
            if (totalLength <= 0)
                return (0, 0);

            // Percents are ordered and clamped to 0–100, then scaled and rounded. Example: 0 and
            // 60 on a 500 m line give (0, 300).
            int start = Math.Max(0, Math.Min(100, Math.Min(startPercent, endPercent)));
            int end = Math.Max(0, Math.Min(100, Math.Max(startPercent, endPercent)));
            return ((int)Math.Round(totalLength * start / 100), (int)Math.Round(totalLength * end / 100));
        }

        /// <summary>
        /// 从指定距离区间内随机取一个距离值 d（intervalStart 至 intervalEnd，顺序无关），从 d 处截取至折线尾部。
        /// </summary>
        /// <param name="polyline">原始折线</param>
        /// <param name="intervalStart">距离区间起点（米）</param>
        /// <param name="intervalEnd">距离区间终点（米）</param>
        /// <returns>截取得到的点数组；若无效则返回空数组</returns>
        private GeoPoint[] GetRoutePointsFromRandomInInterval(PolylineGeometry polyline, int intervalStart, int intervalEnd)
        {
            var positions = polyline?.Positions;
            if (positions == null || positions.Length < 2)
                return Array.Empty<GeoPoint>();

            double totalLength = polyline.GetSpaceLength();
            if (totalLength <= 0)
                return Array.Empty<GeoPoint>();

            int minDist = Math.Max(0, Math.Min(intervalStart, intervalEnd));
            // The upper bound is truncated to whole metres of the line length. An empty or
            // inverted range after clamping returns no points.
            int maxDist = Math.Min((int)totalLength, Math.Max(intervalStart, intervalEnd));
            if (minDist > maxDist)
                return Array.Empty<GeoPoint>();

            // d is uniform in [minDist, maxDist); equal bounds give exactly that distance.
            double d = minDist + _random.NextDouble() * (maxDist - minDist);

            var result = new List<GeoPoint>();
            GeoPoint startPoint = polyline.GetSpacePoint(d);
            result.Add(startPoint);

            double accumulated = 0;
            // Same vertex-accumulation rule as the fixed-offset helper: only vertices whose
            // running distance strictly exceeds d follow the start point.
            for (int i = 1; i < positions.Length; i++)
            {
                var segmentLength = new PolylineGeometry(new[]
                    {
                        positions[i - 1],
                        positions[i]
                    })
                    .GetSpaceLength();
                accumulated += segmentLength;
                if (accumulated > d)
                    result.Add(positions[i]);
            }

            return result.ToArray();
        }

        #region 辅助方法
        private int NextRandomInt(int min, int max)
        {
            // Bounds are swapped if given in reverse order, and max + 1 makes the upper bound
            // inclusive for Random.Next, so (0, 1) returns 0 or 1.
            if (min > max)
            {
                var temp = min;
                min = max;
                max = temp;
            }
            return _random.Next(min, max + 1);
        }
        #endregion

        private void trackBarpercent_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the shared unit label showing the slider's current percent while random mode
            // is active.
            this.labelmetre.Text = string.Format("{0}%", this.trackBarpercent.Value);
        }
    }
}
