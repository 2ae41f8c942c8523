/*
 * Reduces the vertex count of polyline, polygon and multi-part geometries with Douglas-Peucker and
 * reports how much each feature shrank. TryCreateSimplifiedGeometry validates the input and
 * dispatches by geometry type. Multi-part geometries go part by part, and polygons handle the
 * outer ring and then each hole. Every ring or line goes through SimplifyPositions. That method
 * picks a tolerance in meters from the average edge length and the bounding-box diagonal, then
 * halves it when too few vertices survive. All distances come from a flat local projection of
 * longitude and latitude into meters, built on each measurement's first point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;

namespace DalnoLin.DataProcessingBuilder.Class.Analysis
{
    /// <summary>
    /// 要素几何简化：DP 为主，按平均边长与包围盒压缩容差，限制单要素体积并尽量减少形状失真。
    /// </summary>
    public static class GeometrySimplifyHelper
    {
        /// <summary>建议单要素几何上限（100 KB）</summary>
        public const int SuggestedMaxGeometryBytes = 100 * 1024;

        /// <summary>粗估：每顶点 8 字节×2 + 少量开销</summary>
        private const int BytesPerGeoPointEstimate = 28;

        /// <summary>
        /// Higher levels keep a smaller share of vertices and use larger tolerances; High is taken
        /// by the default branch of each level switch.
        /// </summary>
        public enum SimplifyLevel
        {
            Low,
            Medium,
            High
        }

        /// <summary>
        /// Returns true only when a geometry was produced and has fewer vertices than the source;
        /// message is filled on both success and failure.
        /// </summary>
        public static bool TryCreateSimplifiedGeometry(Geometry source, SimplifyLevel level,
            out Geometry result, out string message,
            out int originalVertexCount, out int simplifiedVertexCount, out int estimatedGeometryBytes)
        {
            result = null;
            message = null;
            originalVertexCount = 0;
            simplifiedVertexCount = 0;
            estimatedGeometryBytes = 0;

            if (source == null)
            {
                message = "几何为空，无法简化。";
                return false;
            }

            // An empty geometry, or a type that CountVertices does not recognise, counts as 0 and
            // is rejected here before any simplification runs.
            originalVertexCount = CountVertices(source);
            if (originalVertexCount == 0)
            {
                message = "几何无顶点，无法简化。";
                return false;
            }

            try
            {
                // The type tag picks the cast, so a Type that does not match the object's real
                // class makes the cast null and the sub-method returns null with its own message.
                switch (source.Type)
                {
                    case GeometryType.Polyline:
                        result = SimplifyPolyline(source as PolylineGeometry, level, out message);
                        break;
                    case GeometryType.Polygon:
                        result = SimplifyPolygon(source as PolygonGeometry, level, out message);
                        break;
                    case GeometryType.MultiPolyline:
                    case GeometryType.MultiPolygon:
                        result = SimplifyMulti(source as MultiGeometry, level, out message);
                        break;
                    default:
                        message = "不支持的几何类型。";
                        return false;
                }
            }
            catch (Exception ex)
            {
                message = "简化失败：" + ex.Message;
                return false;
            }

            // A null result means a sub-method failed; its out message is already set and is kept.
            if (result == null)
                return false;

            simplifiedVertexCount = CountVertices(result);
            // For example, 4000 vertices estimate to 112000 bytes, which is about 109.4 KB and
            // above the 102400-byte suggestion.
            estimatedGeometryBytes = simplifiedVertexCount * BytesPerGeoPointEstimate;

            // The simplified geometry stays assigned to result even though false is returned, so
            // callers should check the return value first.
            if (simplifiedVertexCount >= originalVertexCount)
            {
                message = "当前模式下顶点数未减少，可尝试更高档位。";
                return false;
            }

            // Polygon-like sources above the suggested size get a separately worded message; both
            // branches report vertex counts and size in KB.
            if (IsPolygonLike(source.Type) && estimatedGeometryBytes > SuggestedMaxGeometryBytes)
            {
                message = $"简化完成（{originalVertexCount}→{simplifiedVertexCount} 顶点），" +
                          $"要素大小约 {estimatedGeometryBytes / 1024.0:F1} KB。";
            }
            else
            {
                message = $"简化完成：{originalVertexCount}→{simplifiedVertexCount} 顶点，" +
                          $"要素大小约 {estimatedGeometryBytes / 1024.0:F1} KB。";
            }

            return true;
        }

        private static bool IsPolygonLike(GeometryType type)
        {
            return type == GeometryType.Polygon || type == GeometryType.MultiPolygon;
        }

        /// <summary>
        /// Null parts are skipped, but any part that fails or has an unsupported type makes the
        /// whole multi return null.
        /// </summary>
        private static Geometry SimplifyMulti(MultiGeometry multi, SimplifyLevel level, out string error)
        {
            error = null;
            if (multi == null || multi.Count == 0)
            {
                error = "Multi 几何为空。";
                return null;
            }

            var parts = new List<Geometry>();
            for (int i = 0; i < multi.Count; i++)
            {
                var child = multi[i];
                if (child == null)
                    continue;

                Geometry part;
                switch (child.Type)
                {
                    case GeometryType.Polyline:
                        part = SimplifyPolyline(child as PolylineGeometry, level, out error);
                        break;
                    case GeometryType.Polygon:
                        part = SimplifyPolygon(child as PolygonGeometry, level, out error);
                        break;
                    default:
                        error = "Multi 内含不支持的几何类型。";
                        return null;
                }

                // The failing part's out error is passed on unchanged as this method's error.
                if (part == null)
                    return null;
                parts.Add(part);
            }

            if (parts.Count == 0)
            {
                error = "Multi 几何无有效部件。";
                return null;
            }

            return new MultiGeometry(parts.ToArray());
        }

        /// <summary>
        /// A polyline is simplified as an open path, so its lower retain limits are used and the
        /// result must keep at least two vertices.
        /// </summary>
        private static PolylineGeometry SimplifyPolyline(PolylineGeometry polyline, SimplifyLevel level, out string error)
        {
            error = null;
            if (polyline?.Positions == null || polyline.Positions.Length < 2)
            {
                error = "折线顶点不足。";
                return null;
            }

            var simplified = SimplifyPositions(polyline.Positions, level, false);
            if (simplified.Length < 2)
            {
                error = "简化后折线至少需保留 2 个顶点。";
                return null;
            }

            return new PolylineGeometry { Positions = simplified };
        }

        /// <summary>
        /// The outer ring must have three vertices both before and after simplification; holes
        /// cannot make the polygon fail.
        /// </summary>
        private static PolygonGeometry SimplifyPolygon(PolygonGeometry polygon, SimplifyLevel level, out string error)
        {
            error = null;
            if (polygon == null)
            {
                error = "面几何为空。";
                return null;
            }

            var h = polygon.Hierarchy;
            if (h.Positions == null || h.Positions.Length < 3)
            {
                error = "面外环顶点不足。";
                return null;
            }

            var simplifiedOuter = SimplifyPositions(h.Positions, level, true);
            if (simplifiedOuter.Length < 3)
            {
                error = "简化后面外环至少需保留 3 个顶点。";
                return null;
            }

            var targetHierarchy = new PolygonHierarchy { Positions = simplifiedOuter };
            // Holes are written to targetHierarchy only if at least one survives, so the result
            // may have fewer holes than the source.
            SimplifyHoleRings(h, ref targetHierarchy, level);

            return new PolygonGeometry { Hierarchy = targetHierarchy };
        }

        private static void SimplifyHoleRings(PolygonHierarchy sourceHierarchy, ref PolygonHierarchy targetHierarchy, SimplifyLevel level)
        {
            var holes = sourceHierarchy.Holes;
            if (holes == null || holes.Length == 0)
                return;

            var simplifiedHoles = new List<PolygonHierarchy>(holes.Length);
            for (int k = 0; k < holes.Length; k++)
            {
                var hole = holes[k];
                var points = hole.Positions;
                // A hole that is too small before or after simplification is dropped silently
                // instead of failing the polygon.
                if (points == null || points.Length < 3)
                    continue;

                var simplified = SimplifyPositions(points, level, true);
                if (simplified.Length < 3)
                    continue;

                simplifiedHoles.Add(new PolygonHierarchy { Positions = simplified });
            }

            if (simplifiedHoles.Count > 0)
                targetHierarchy.Holes = simplifiedHoles.ToArray();
        }

        /// <summary>
        /// Yields nothing when Holes is null or empty, so callers need no null check of their own.
        /// </summary>
        private static IEnumerable<PolygonHierarchy> EnumerateHoleHierarchies(PolygonHierarchy hierarchy)
        {
            var holes = hierarchy.Holes;
            if (holes == null || holes.Length == 0)
                yield break;

            for (int i = 0; i < holes.Length; i++)
                yield return holes[i];
        }

        /// <summary>
        /// Returns a ring or line simplified to roughly the level's tolerance, retrying with finer
        /// tolerances until the level's minimum vertex count is reached.
        /// </summary>
        private static GeoPoint[] SimplifyPositions(GeoPoint[] points, SimplifyLevel level, bool isClosedRing)
        {
            if (points == null || points.Length == 0)
                return points;

            int minRetain = GetMinRetainCount(points.Length, level, isClosedRing);
            // Inputs already at or below the retain count are returned as a shallow array copy, so
            // the caller never gets the source array back.
            if (points.Length <= minRetain)
                return (GeoPoint[])points.Clone();

            double toleranceMeters = GetToleranceMeters(points, level);
            double minTolerance = GetMinToleranceMeters(points);

            var result = DouglasPeucker(points, toleranceMeters);
            int relaxCount = 0;
            // The loop stops once the tolerance reaches the floor or after 14 halvings, so the
            // result can still have fewer points than minRetain. For example, from 8 m with a 0.5
            // m floor it tries 4, 2, 1 and 0.5 m and then stops.
            while (result.Length < minRetain && toleranceMeters > minTolerance && relaxCount < 14)
            {
                toleranceMeters *= 0.5;
                if (toleranceMeters < minTolerance)
                    toleranceMeters = minTolerance;
                result = DouglasPeucker(points, toleranceMeters);
                relaxCount++;
            }

            return result;
        }

        /// <summary>
        /// For example, 200 ring points at Medium give ceil(200 × 0.15) = 30, which beats 12, so 30
        /// are kept. At High they give ceil(6) = 6, so the absolute minimum of 24 applies. The
        /// final Math.Min keeps the count from exceeding the input size.
        /// </summary>
        private static int GetMinRetainCount(int originalCount, SimplifyLevel level, bool isClosedRing)
        {
            double ratio;
            int absoluteMin;
            switch (level)
            {
                case SimplifyLevel.Low:
                    ratio = 0.40;
                    absoluteMin = isClosedRing ? 16 : 8;
                    break;
                case SimplifyLevel.Medium:
                    ratio = 0.15;
                    absoluteMin = isClosedRing ? 12 : 6;
                    break;
                default:
                    ratio = 0.03;
                    absoluteMin = isClosedRing ? 24 : 4;
                    break;
            }

            int byRatio = (int)Math.Ceiling(originalCount * ratio);
            int minRetain = Math.Max(absoluteMin, byRatio);
            return Math.Min(originalCount, minRetain);
        }

        /// <summary>
        /// 容差 = min(平均边长 × 系数, 包围盒对角线 × 比例)，降低最大边长对容差的影响。
        /// </summary>
        private static double GetToleranceMeters(GeoPoint[] points, SimplifyLevel level)
        {
            // PolylineLengthMeters sums only consecutive segments, so a ring's closing edge counts
            // only when the last point repeats the first.
            double perimeter = PolylineLengthMeters(points);
            int n = points.Length;
            double avgEdge = n > 1 ? perimeter / (n - 1) : perimeter;
            // All points coincide, so a small nominal edge length is used to avoid a zero
            // tolerance.
            if (avgEdge <= 0)
                avgEdge = 0.1;

            double edgeFactor;
            double boundaryFactor;
            switch (level)
            {
                case SimplifyLevel.Low:
                    edgeFactor = 1.5;
                    boundaryFactor = 0.002;
                    break;
                case SimplifyLevel.Medium:
                    edgeFactor = 5.0;
                    boundaryFactor = 0.004;
                    break;
                default:
                    edgeFactor = 15.0;
                    boundaryFactor = 0.008;
                    break;
            }

            double byEdge = avgEdge * edgeFactor;
            double bboxDiag = BoundingDiagonalMeters(points);
            double byBoundary = bboxDiag > 0 ? bboxDiag * boundaryFactor : byEdge;
            // For example, 101 points over 1000 m give a 10 m average edge; at Medium byEdge is 50
            // m. A 400 m diagonal gives byBoundary 1.6 m, so the smaller value, 1.6 m, is taken.
            // The floor of 2.5 m from GetMinToleranceMeters then wins.
            double tolerance = Math.Min(byEdge, byBoundary);

            return Math.Max(tolerance, GetMinToleranceMeters(points));
        }

        /// <summary>
        /// The floor is a quarter of the average edge length, never below 0.05 m, so the retry loop
        /// cannot shrink the tolerance toward zero.
        /// </summary>
        private static double GetMinToleranceMeters(GeoPoint[] points)
        {
            double perimeter = PolylineLengthMeters(points);
            int n = points.Length;
            double avgEdge = n > 1 ? perimeter / (n - 1) : perimeter;
            if (avgEdge <= 0)
                return 0.05;
            return Math.Max(avgEdge * 0.25, 0.05);
        }

        private static double BoundingDiagonalMeters(GeoPoint[] points)
        {
            if (points == null || points.Length == 0)
                return 0;

            double minLon = points[0].Longitude, maxLon = points[0].Longitude;
            double minLat = points[0].Latitude, maxLat = points[0].Latitude;
            for (int i = 1; i < points.Length; i++)
            {
                var p = points[i];
                if (p.Longitude < minLon) minLon = p.Longitude;
                if (p.Longitude > maxLon) maxLon = p.Longitude;
                if (p.Latitude < minLat) minLat = p.Latitude;
                if (p.Latitude > maxLat) maxLat = p.Latitude;
            }

            var sw = new GeoPoint(minLon, minLat, 0);
            var ne = new GeoPoint(maxLon, maxLat, 0);
            // The SW corner's latitude sets the east-west scale, so the diagonal is approximate
            // for boxes that span many degrees of latitude.
            return PlanarDistanceMeters(sw, ne);
        }

        private static double PolylineLengthMeters(GeoPoint[] points)
        {
            if (points == null || points.Length < 2)
                return 0;

            double length = 0;
            for (int i = 1; i < points.Length; i++)
                length += PlanarDistanceMeters(points[i - 1], points[i]);
            return length;
        }

        /// <summary>
        /// The first and last points are always kept, and sorting the indices puts the kept points
        /// back in their input order.
        /// </summary>
        private static GeoPoint[] DouglasPeucker(GeoPoint[] points, double toleranceMeters)
        {
            if (points == null || points.Length <= 2)
                return points != null ? (GeoPoint[])points.Clone() : null;

            var indexList = new List<int> { 0, points.Length - 1 };
            DouglasPeuckerStack(points, 0, points.Length - 1, toleranceMeters, indexList);
            indexList.Sort();

            var result = new GeoPoint[indexList.Count];
            for (int i = 0; i < indexList.Count; i++)
                result[i] = points[indexList[i]];
            return result;
        }

        /// <summary>
        /// Uses an explicit stack instead of recursion, so long lines cannot overflow the call
        /// stack. Each popped range keeps its farthest interior point only if that point is
        /// strictly farther than the tolerance, then splits the range at it. Kept indices are
        /// unique because every split point lies strictly inside a range that no other pending
        /// range overlaps.
        /// </summary>
        private static void DouglasPeuckerStack(GeoPoint[] points, int start, int end, double tolerance, List<int> indexList)
        {
            var stack = new Stack<(int first, int last)>();
            stack.Push((start, end));

            while (stack.Count > 0)
            {
                var (first, last) = stack.Pop();
                // Ranges with no interior point have nothing to test.
                if (last <= first + 1)
                    continue;

                double maxDist = 0;
                int maxIndex = first;
                var p1 = points[first];
                var p2 = points[last];

                for (int i = first + 1; i < last; i++)
                {
                    double dist = PerpendicularDistanceMeters(points[i], p1, p2);
                    if (dist > maxDist)
                    {
                        maxDist = dist;
                        maxIndex = i;
                    }
                }

                if (maxDist > tolerance)
                {
                    indexList.Add(maxIndex);
                    stack.Push((maxIndex, last));
                    stack.Push((first, maxIndex));
                }
            }
        }

        /// <summary>
        /// Measures the distance to the segment, not the infinite line, using a local frame centred
        /// on lineStart, where sx and sy are zero.
        /// </summary>
        private static double PerpendicularDistanceMeters(GeoPoint p, GeoPoint lineStart, GeoPoint lineEnd)
        {
            ToLocalMeters(lineStart, lineStart, out double sx, out double sy);
            ToLocalMeters(lineStart, lineEnd, out double ex, out double ey);
            ToLocalMeters(lineStart, p, out double px, out double py);

            double dx = ex - sx;
            double dy = ey - sy;
            double lenSq = dx * dx + dy * dy;
            // When the ends coincide, as for a closed ring whose first and last points are equal,
            // the distance to the start point is used instead.
            if (lenSq < 1e-18)
                return Math.Sqrt(px * px + py * py);

            double t = ((px - sx) * dx + (py - sy) * dy) / lenSq;
            // Clamping t to the 0 to 1 range measures points that project beyond an end to that
            // end.
            if (t < 0) t = 0;
            else if (t > 1) t = 1;

            double projX = sx + t * dx;
            double projY = sy + t * dy;
            double distX = px - projX;
            double distY = py - projY;
            return Math.Sqrt(distX * distX + distY * distY);
        }

        private static double PlanarDistanceMeters(GeoPoint a, GeoPoint b)
        {
            ToLocalMeters(a, b, out double dx, out double dy);
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Uses an equirectangular approximation of about 111320 m per degree, with longitude
        /// scaled by the cosine of origin's latitude. Because of that scale, swapping origin and p
        /// can give slightly different east-west distances.
        /// </summary>
        private static void ToLocalMeters(GeoPoint origin, GeoPoint p, out double x, out double y)
        {
            double latRad = origin.Latitude * Math.PI / 180.0;
            x = (p.Longitude - origin.Longitude) * Math.Cos(latRad) * 111320.0;
            y = (p.Latitude - origin.Latitude) * 111320.0;
        }

        /// <summary>
        /// Multi geometries are counted by recursing into each part, and unrecognised types count
        /// as 0.
        /// </summary>
        public static int CountVertices(Geometry geometry)
        {
            if (geometry == null)
                return 0;

            switch (geometry.Type)
            {
                case GeometryType.Polyline:
                    return (geometry as PolylineGeometry)?.Positions?.Length ?? 0;

                case GeometryType.Polygon:
                    return CountPolygonVertices(geometry as PolygonGeometry);

                case GeometryType.MultiPolyline:
                case GeometryType.MultiPolygon:
                {
                    var multi = geometry as MultiGeometry;
                    if (multi == null)
                        return 0;
                    int total = 0;
                    for (int i = 0; i < multi.Count; i++)
                        total += CountVertices(multi[i]);
                    return total;
                }

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Counts stored positions of the outer ring and every hole, so a repeated closing point is
        /// counted as a vertex.
        /// </summary>
        private static int CountPolygonVertices(PolygonGeometry polygon)
        {
            if (polygon == null)
                return 0;

            int n = 0;
            var h = polygon.Hierarchy;
            if (h.Positions != null)
                n += h.Positions.Length;
            foreach (var hole in EnumerateHoleHierarchies(h))
            {
                var points = hole.Positions;
                if (points != null)
                    n += points.Length;
            }
            return n;
        }
    }
}
