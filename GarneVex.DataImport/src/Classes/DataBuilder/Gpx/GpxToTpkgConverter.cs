/*
 * Turns a GPX file into a saved feature layer. GpxReader parses the file and the points are
 * counted for progress. Each waypoint then becomes a point feature, and each track segment or
 * route with at least two points becomes a styled polyline feature. When the caller marks the data
 * as GCJ-02, coordinates inside a fixed longitude/latitude rectangle are converted to WGS84 by
 * bisection over the forward WGS84-to-GCJ-02 formula; points outside it stay as read. Every
 * feature gets the same eight attribute fields, declared on the layer before any feature is added.
 * Build reports its outcome as a tuple instead of throwing and deletes the output file on
 * cancellation or on an exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.DataImport.Properties;

namespace GarneVex.DataImport.Classes.DataBuilder.Gpx
{
    /// <summary>
    /// GPX 转 tpkg 图层转换器
    /// </summary>
    public class GpxToTpkgConverter
    {
        /// <summary>
        /// Tracks and routes get different fixed colors, so the two kinds of line can be told
        /// apart.
        /// </summary>
        private static readonly Color TrackLineColor = Color.FromArgb(255, 250, 84, 28);
        private static readonly Color RouteLineColor = Color.FromArgb(255, 0, 150, 200);
        /// <summary>
        /// Used as pi for the degree-to-radian conversion and the sine terms of the offset formula.
        /// </summary>
        private const double Wgs84IterPi = 3.141592653589793;

        /// <summary>
        /// Waypoint billboard icon from the resources; the image is only assigned when this is
        /// non-null.
        /// </summary>
        private static Bitmap DefaultPointIcon => Resources.shpPoint;

        /// <summary>
        /// Returns (true, feature count, null) on success and (false, 0, message) on every failure.
        /// The count is the number of root features after all passes, e.g. 3 waypoints plus 2
        /// usable segments gives 5. progressCallback may be null; otherwise it receives done/total
        /// fractions.
        /// </summary>
        public static (bool Success, int FeatureCount, string Error) Build(
            string gpxPath,
            string tpkgPath,
            bool isGcj02,
            CancellationToken ct,
            Action<double> progressCallback)
        {
            // These checks return before the try block, so an existing file at tpkgPath is not
            // deleted for them.
            if (string.IsNullOrWhiteSpace(gpxPath))
                return (false, 0, "GPX 文件路径为空");
            if (string.IsNullOrWhiteSpace(tpkgPath))
                return (false, 0, "保存路径为空");
            if (!File.Exists(gpxPath))
                return (false, 0, $"GPX 文件不存在: {gpxPath}");

            try
            {
                var reader = new GpxReader();
                GpxData gpx = reader.ReadFile(gpxPath);

                // Counts every parsed point, including points in segments or routes skipped later,
                // and serves as the progress denominator.
                int totalPoints = 0;
                foreach (GpxPoint _ in gpx.Waypoints) totalPoints++;
                foreach (GpxTrack trk in gpx.Tracks)
                    foreach (GpxTrackSegment seg in trk.Segments)
                        totalPoints += seg.Points.Count;
                foreach (GpxRoute rte in gpx.Routes)
                    totalPoints += rte.Points.Count;

                // Empty input is rejected before any layer is created at tpkgPath.
                if (totalPoints == 0)
                    return (false, 0, "GPX 文件无可导入数据");

                FeatureLayer layer = null;
                try
                {
                    layer = new FeatureLayer(tpkgPath);
                    // Fields are declared before any feature is added, and SetGpxAttributes writes
                    // exactly these eight names.
                    EnsureAttributeSchema(layer);

                    int pointsDone = 0;
                    int total = totalPoints;

                    // Waypoint（点）
                    foreach (GpxPoint pt in gpx.Waypoints)
                    {
                        // Checked per waypoint, so a cancel stops within one point; the throw
                        // reaches the outer catch, which deletes the partial file.
                        ct.ThrowIfCancellationRequested();
                        var geo = ConvertCoord(pt, isGcj02);
                        Feature feature = BuildWaypointFeature(pt, geo);
                        layer.Root.Add(feature);
                        layer.MoveFeature(feature, layer.Root, 0);
                        pointsDone++;
                        ReportProgress(progressCallback, pointsDone, total);
                    }

                    // Track（线：每段为一个 Feature）
                    foreach (GpxTrack trk in gpx.Tracks)
                    {
                        ct.ThrowIfCancellationRequested();
                        foreach (GpxTrackSegment seg in trk.Segments)
                        {
                            ct.ThrowIfCancellationRequested();
                            // Empty and single-point segments are skipped without advancing
                            // pointsDone, so their points do not count toward progress.
                            if (seg.Points.Count < 2) continue;
                            Feature feature = BuildTrackSegmentFeature(seg, trk, isGcj02);
                            if (feature != null) { layer.Root.Add(feature); layer.MoveFeature(feature, layer.Root, 0); }
                            // Progress advances by the segment's whole point count, e.g. 50
                            // waypoints done plus a 200-point segment in a 1000-point file reports
                            // 0.25.
                            pointsDone += seg.Points.Count;
                            ReportProgress(progressCallback, pointsDone, total);
                        }
                    }

                    // Route（线：每条路线为一个 Feature）
                    foreach (GpxRoute rte in gpx.Routes)
                    {
                        ct.ThrowIfCancellationRequested();
                        if (rte.Points.Count < 2) continue;
                        Feature feature = BuildRouteFeature(rte, isGcj02);
                        if (feature != null) { layer.Root.Add(feature); layer.MoveFeature(feature, layer.Root, 0); }
                        pointsDone += rte.Points.Count;
                        ReportProgress(progressCallback, pointsDone, total);
                    }

                    // Reached when there were no waypoints and every segment and route was
                    // skipped, e.g. a file whose tracks hold only one-point segments.
                    if (layer.Root.Length == 0)
                        return (false, 0, "GPX 文件无可导入数据");

                    // A false Save is reported as a failure, but unlike an exception it does not
                    // trigger CleanupTpkg.
                    bool saveOk = layer.Save();
                    if (!saveOk)
                        return (false, 0, "tpkg 保存失败");

                    return (true, layer.Root.Length, null);
                }
                finally
                {
                    // This finally runs before the outer catch blocks, so the layer is disposed
                    // before CleanupTpkg tries to delete the file.
                    layer?.Dispose();
                }
            }
            catch (OperationCanceledException)
            {
                // A cancel during reading or building leaves no partial output at tpkgPath.
                CleanupTpkg(tpkgPath);
                return (false, 0, "操作已取消");
            }
            catch (Exception ex)
            {
                CleanupTpkg(tpkgPath);
                return (false, 0, ex.Message);
            }
        }

        /// <summary>
        /// 为图层预先添加 GPX 属性字段 Schema
        /// </summary>
        private static void EnsureAttributeSchema(FeatureLayer layer)
        {
            // GpxType holds waypoint, track or route; Time is stored as round-trip text and
            // Elevation as a double.
            layer.AddAttributeField("GpxType", AttributeType.String);
            layer.AddAttributeField("Name", AttributeType.String);
            layer.AddAttributeField("Description", AttributeType.String);
            layer.AddAttributeField("Comment", AttributeType.String);
            layer.AddAttributeField("Symbol", AttributeType.String);
            layer.AddAttributeField("Type", AttributeType.String);
            layer.AddAttributeField("Time", AttributeType.String);
            layer.AddAttributeField("Elevation", AttributeType.Double);
        }

        // ===== 坐标转换 =====

        private static (double Lon, double Lat, double Height) ConvertCoord(GpxPoint pt, bool isGcj02)
        {
            // Returns (lon, lat, height) in the order passed to GeoPoint. Height is 0 when the
            // point has no elevation, and conversion is skipped when isGcj02 is false or the point
            // lies outside the rectangle.
            double lon = pt.Longitude;
            double lat = pt.Latitude;

            if (isGcj02 && !OutOfChina(lat, lon))
                Gcj02ToWgs84Exact(lat, lon, out lat, out lon);

            double h = pt.Elevation ?? 0.0;
            return (lon, lat, h);
        }

        private static bool OutOfChina(double lat, double lon)
        {
            // A coarse rectangle test: a point is treated as outside, and left unconverted, when
            // its longitude is outside 72.004 to 137.8347 or its latitude is outside 0.8293 to
            // 55.8271.
            if (lon < 72.004 || lon > 137.8347) return true;
            if (lat < 0.8293 || lat > 55.8271) return true;
            return false;
        }

        // GCJ-02 --> WGS84 精确求解（10^-6 精度）
        private static void Gcj02ToWgs84Exact(double mgLat, double mgLon, out double wgLat, out double wgLon)
        {
            // Inverts the forward transform by bisection. The box starts 0.01 degrees on either
            // side of the input, and each pass forward-transforms the midpoint and keeps the half
            // that still brackets the input. The first midpoint is the input itself; if its
            // forward latitude comes out higher, qLat drops to it and the next midpoint is 0.005
            // lower. The search stops when both errors are under 1e-6 degrees, or after 30 passes,
            // when the box is about 2e-11 degrees wide. It relies on the answer lying inside the
            // box and on the forward result rising with each coordinate.
            double dLat = 0.01, dLon = 0.01;
            double pLat = mgLat - dLat, pLon = mgLon - dLon;
            double qLat = mgLat + dLat, qLon = mgLon + dLon;
            double curLat, curLon;
            // Gives the out parameters a value before the loop; the first pass always overwrites
            // them.
            wgLat = mgLat;
            wgLon = mgLon;

            for (int i = 0; i < 30; i++)
            {
                curLat = (pLat + qLat) / 2.0;
                curLon = (pLon + qLon) / 2.0;
                Wgs84ToGcj02(curLat, curLon, out double tmpLat, out double tmpLon);
                dLat = tmpLat - mgLat;
                dLon = tmpLon - mgLon;
                wgLat = curLat;
                wgLon = curLon;
                if (Math.Abs(dLat) < 1e-6 && Math.Abs(dLon) < 1e-6) break;
                if (dLat > 0) qLat = curLat; else pLat = curLat;
                if (dLon > 0) qLon = curLon; else pLon = curLon;
            }
        }

        // WGS84 --> GCJ-02
        private static void Wgs84ToGcj02(double wgLat, double wgLon, out double mgLat, out double mgLon)
        {
            // The GCJ-02 coordinate is the WGS84 coordinate plus the offsets from Wgs84Delta.
            Wgs84Delta(wgLat, wgLon, out double dLat, out double dLon);
            mgLat = wgLat + dLat;
            mgLon = wgLon + dLon;
        }

        // 计算 WGS84 偏移量
        private static void Wgs84Delta(double lat, double lon, out double dLat, out double dLon)
        {
            // The series are evaluated with longitude shifted by 105 and latitude by 35. Their
            // results are then scaled into degree offsets by divisors that depend on the sine and
            // cosine of the latitude.
            dLat = Wgs84TransformLat(lon - 105.0, lat - 35.0);
            dLon = Wgs84TransformLon(lon - 105.0, lat - 35.0);
            double radLat = lat / 180.0 * Wgs84IterPi;
            double magic = Math.Sin(radLat);
            magic = 1 - 0.006693421622965943 * magic * magic;
            double sqrtMagic = Math.Sqrt(magic);
            dLat = (dLat * 180.0) / ((6335552.717000426 / (magic * sqrtMagic)) * Wgs84IterPi);
            // The longitude divisor includes cos(latitude), so the same series value gives a
            // larger degree offset at higher latitudes; the rectangle test keeps latitudes below
            // 56.
            dLon = (dLon * 180.0) / ((6378245.0 / sqrtMagic) * Math.Cos(radLat) * Wgs84IterPi);
        }

        private static double Wgs84TransformLat(double x, double y)
        {
            // Polynomial plus sine series in the shifted coordinates; the sine terms use
            // Wgs84IterPi as pi.
            double ret = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * Wgs84IterPi) + 20.0 * Math.Sin(2.0 * x * Wgs84IterPi)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(y * Wgs84IterPi) + 40.0 * Math.Sin(y / 3.0 * Wgs84IterPi)) * 2.0 / 3.0;
            ret += (160.0 * Math.Sin(y / 12.0 * Wgs84IterPi) + 320 * Math.Sin(y * Wgs84IterPi / 30.0)) * 2.0 / 3.0;
            return ret;
        }

        private static double Wgs84TransformLon(double x, double y)
        {
            // Same form as the latitude series, with different coefficients and sine terms driven
            // only by x.
            double ret = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * Wgs84IterPi) + 20.0 * Math.Sin(2.0 * x * Wgs84IterPi)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(x * Wgs84IterPi) + 40.0 * Math.Sin(x / 3.0 * Wgs84IterPi)) * 2.0 / 3.0;
            ret += (150.0 * Math.Sin(x / 12.0 * Wgs84IterPi) + 300.0 * Math.Sin(x / 30.0 * Wgs84IterPi)) * 2.0 / 3.0;
            return ret;
        }

        // ===== Feature 构建 =====

        private static Feature BuildWaypointFeature(GpxPoint pt, (double Lon, double Lat, double Height) geo)
        {
            Feature feature = new Feature();
            // An unnamed waypoint gets the display name Waypoint, while its Name attribute stays
            // an empty string.
            feature.Name = pt.Name ?? "Waypoint";

            var ptSymbol = new TxMarkStyle();
            if (DefaultPointIcon != null)
                ptSymbol.BillboardSymbol.Image = DefaultPointIcon;
            // A point with an elevation uses HeightReference.None; a point without one, whose
            // height was set to 0, uses RelativeToGround.
            ptSymbol.HeightReference = pt.Elevation.HasValue ? HeightReference.None : HeightReference.RelativeToGround;
            feature.Style = ptSymbol;
            feature.Geometry = new PointGeometry
            {
                Position = new GeoPoint(geo.Lon, geo.Lat, geo.Height)
            };

            SetGpxAttributes(feature, pt, "waypoint");

            return feature;
        }

        private static Feature BuildTrackSegmentFeature(GpxTrackSegment seg, GpxTrack trk, bool isGcj02)
        {
            // Each vertex goes through ConvertCoord on its own, and segment order is kept.
            var positions = new List<GeoPoint>();
            foreach (GpxPoint pt in seg.Points)
            {
                var geo = ConvertCoord(pt, isGcj02);
                positions.Add(new GeoPoint(geo.Lon, geo.Lat, geo.Height));
            }
            // Returns null for fewer than two vertices; Build already skips such segments and
            // treats null as nothing to add.
            if (positions.Count < 2) return null;

            Feature feature = new Feature();
            feature.Name = trk.Name ?? "Track";

            var style = new TxPolyLineStyle();
            style.LineSymbol.Material = new ColorMaterial { Color = TrackLineColor };
            style.LineSymbol.Width = 3.0f;
            // One elevated point is enough to switch the whole line to HeightReference.None;
            // points without ele still contribute height 0.
            bool hasEle = seg.Points.Exists(p => p.Elevation.HasValue);
            style.HeightReference = hasEle ? HeightReference.None : HeightReference.RelativeToGround;
            feature.Style = style;

            feature.Geometry = new PolylineGeometry { Positions = positions.ToArray() };

            // Attributes come from the segment's first point, then Name is replaced by a non-empty
            // track name. For example, a track named Morning whose first point is named P1 stores
            // Name as Morning.
            GpxPoint first = seg.Points[0];
            SetGpxAttributes(feature, first, "track");
            if (!string.IsNullOrEmpty(trk.Name))
                feature.SetAttribute("Name", trk.Name);

            return feature;
        }

        private static Feature BuildRouteFeature(GpxRoute rte, bool isGcj02)
        {
            // Same steps as the track builder, applied to the route's points, with RouteLineColor
            // and GpxType route.
            var positions = new List<GeoPoint>();
            foreach (GpxPoint pt in rte.Points)
            {
                var geo = ConvertCoord(pt, isGcj02);
                positions.Add(new GeoPoint(geo.Lon, geo.Lat, geo.Height));
            }
            if (positions.Count < 2) return null;

            Feature feature = new Feature();
            feature.Name = rte.Name ?? "Route";

            var style = new TxPolyLineStyle();
            style.LineSymbol.Material = new ColorMaterial { Color = RouteLineColor };
            style.LineSymbol.Width = 3.0f;
            bool hasEle = rte.Points.Exists(p => p.Elevation.HasValue);
            style.HeightReference = hasEle ? HeightReference.None : HeightReference.RelativeToGround;
            feature.Style = style;

            feature.Geometry = new PolylineGeometry { Positions = positions.ToArray() };

            GpxPoint first = rte.Points[0];
            SetGpxAttributes(feature, first, "route");
            if (!string.IsNullOrEmpty(rte.Name))
                feature.SetAttribute("Name", rte.Name);

            return feature;
        }

        /// <summary>
        /// 将 GpxPoint 的属性字段写入 Feature
        /// </summary>
        private static void SetGpxAttributes(Feature feature, GpxPoint pt, string gpxType)
        {
            // Null strings are stored as empty strings and a missing elevation as 0.0, so every
            // feature fills all eight fields. Time uses the round-trip O format.
            feature.SetAttribute("GpxType", gpxType);
            feature.SetAttribute("Name", pt.Name ?? "");
            feature.SetAttribute("Description", pt.Description ?? "");
            feature.SetAttribute("Comment", pt.Comment ?? "");
            feature.SetAttribute("Symbol", pt.Symbol ?? "");
            feature.SetAttribute("Type", pt.Type ?? "");
            feature.SetAttribute("Time", pt.Time?.ToString("O") ?? "");
            feature.SetAttribute("Elevation", pt.Elevation ?? 0.0);
        }

        // ===== 辅助 =====

        private static void ReportProgress(Action<double> cb, int done, int total)
        {
            // Skipped when no callback is given or total is zero, which also avoids dividing by
            // zero.
            if (cb != null && total > 0)
            {
                double p = (double)done / total;
                cb(p);
            }
        }

        private static void CleanupTpkg(string tpkgPath)
        {
            // Deletion errors are swallowed, so cleanup never replaces the failure message that
            // Build returns.
            try { if (File.Exists(tpkgPath)) File.Delete(tpkgPath); } catch { }
        }
    }
}
