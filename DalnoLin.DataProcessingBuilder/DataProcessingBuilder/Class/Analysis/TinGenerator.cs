/*
 * Builds a planar Delaunay triangulation (TIN) from GeoPoints by Bowyer–Watson incremental
 * insertion, using Longitude and Latitude as x and y while Height is carried along untouched.
 * GenerateTin deduplicates the input, wraps it in a super triangle from CreateSuperTriangle, then
 * for each point gathers the triangles whose circumcircle contains it, keeps only their unshared
 * edges through AddEdgeIfNotShared and Edge equality, and fans new triangles from the point to
 * that cavity boundary. Finally it drops every triangle that touches a super-triangle vertex.
 * TwoPntEqual with Epsilon is the one notion of coordinate equality used by deduplication, edge
 * matching and that cleanup.
 */
using System;
using System.Collections.Generic;
using DalnoLin.Data;
using System.Linq;
using System.Threading;

namespace DalnoLin.DataProcessingBuilder.Class.Analysis
{
    /// <summary>
    /// 基于Delaunay三角剖分的TIN模型生成器
    /// </summary>
    public class TinGenerator
    {

        #region 事件
        /// <summary>
        /// Raised once after each point is inserted, with the 1-based number of points done so far
        /// and a null sender.
        /// </summary>
        public event EventHandler<ProgressEventArgs> CreateTriangleProgressEvent;
        #endregion

        // 中间结果与最终结果共用(备份对象)
        public class Triangle
        {
            public Triangle(GeoPoint a, GeoPoint b, GeoPoint c)
            {
                A = a;
                B = b;
                C = c;
            }

            /// <summary>
            /// Vertex order is kept as passed in and never normalised, so a triangle may be
            /// clockwise or counter-clockwise.
            /// </summary>
            public GeoPoint A { get; set; }
            public GeoPoint B { get; set; }
            public GeoPoint C { get; set; }
        }

        /// <summary>
        /// Tolerance in the same units as Longitude and Latitude; used by TwoPntEqual and as the
        /// snapping grid in PointComparer's hash.
        /// </summary>
        private const double Epsilon = 1e-8;

        /// <summary>
        /// 生成从AERT中挖出的陆地点云的TIN
        /// </summary>
        /// <param name="innerPoints">要求范围内的陆地点云</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>TIN数据</returns>
        /// <exception cref="ArgumentException">若参与三角剖分的点少于3个，则报异常</exception>
        #pragma warning disable CS8632
        #pragma warning disable CS8602
        public List<Triangle> GenerateTin(List<GeoPoint> innerPoints, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The algorithm works on its own list, so the caller's list is left as it was.
            List<GeoPoint> points = new List<GeoPoint>();
            points.AddRange(innerPoints);

            // 去重
            points = points.Distinct(new PointComparer()).ToList();

            // Checked after deduplication, so three copies of one location still throw.
            if (points.Count < 3)
            {
                throw new ArgumentException("至少需要3个不重合的点来生成三角网");
            }

            // Cancellation at any check returns null instead of throwing, so callers must test the
            // result for null.
            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }


            // Starts at 1 so the first progress event reports one inserted point.
            int count = 1;

            // 1. 创建超级三角形(包含所有点)
            Triangle superTriangle = CreateSuperTriangle(points);
            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }


            // At the first insertion the super triangle is the only triangle, so it is always the
            // one affected and gets split into three.
            List<Triangle> triangles = new List<Triangle> { superTriangle };


            // 2. 逐个插入点生成三角形
            foreach (var point in points)
            {
                List<Triangle> affectedTriangles = new List<Triangle>();

                // 找出外接圆包含当前点的三角形
                foreach (var triangle in triangles)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return null;
                    }

                    // Collects the triangles whose circumcircle holds the point; the test uses <=,
                    // so a point on the circle counts as inside.
                    if (IsPointInCircumcircle(point, triangle))
                    {
                        affectedTriangles.Add(triangle);
                    }
                }

                // 找出外接多边形边
                List<Edge> polygon= new List<Edge>();
                // An edge shared by two affected triangles is added once and removed the second
                // time, so only the outer boundary of the cavity remains.
                foreach (var triangle in affectedTriangles)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return null;
                    }

                    Edge e1 = new Edge(triangle.A, triangle.B);
                    Edge e2 = new Edge(triangle.B, triangle.C);
                    Edge e3 = new Edge(triangle.C, triangle.A);

                    AddEdgeIfNotShared(polygon, e1);
                    AddEdgeIfNotShared(polygon, e2);
                    AddEdgeIfNotShared(polygon, e3);
                }

                // 移除受影响的三角形
                foreach (var triangle in affectedTriangles)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return null;
                    }

                    // Triangle does not override Equals, so Remove matches by reference and
                    // removes exactly the collected instance.
                    triangles.Remove(triangle);
                }

                // 从多边形边重新连接当前点
                foreach (var edge in polygon)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return null;
                    }

                    // Each boundary edge plus the new point forms one triangle, filling the cavity
                    // as a fan around the point.
                    Triangle newTriangle = new Triangle(edge.P1, edge.P2, point);
                    triangles.Add(newTriangle);
                }

                CreateTriangleProgressEvent?.Invoke(null, new ProgressEventArgs(count));
                count++;
            }

            // 3. 移除与超级三角形共享顶点的三角形
            triangles.RemoveAll(t =>
                TwoPntEqual(t.A, superTriangle.A) || TwoPntEqual(t.A, superTriangle.B) || TwoPntEqual(t.A, superTriangle.C) ||
                TwoPntEqual(t.B, superTriangle.A) || TwoPntEqual(t.B, superTriangle.B) || TwoPntEqual(t.B, superTriangle.C) ||
                TwoPntEqual(t.C, superTriangle.A) || TwoPntEqual(t.C, superTriangle.B) || TwoPntEqual(t.C, superTriangle.C));


            // The super-triangle cleanup just above has already run when this check is made.
            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }

            return triangles;
        }
        #pragma warning restore CS8602
        #pragma warning restore CS8632

        /// <summary>
        /// 判断两个点是否二维重合
        /// </summary>
        /// <param name="p1">GeoPoint</param>
        /// <param name="p2">GeoPoint</param>
        /// <returns>bool</returns>
        public static bool TwoPntEqual(GeoPoint p1, GeoPoint p2)
        {
            // Only the horizontal position is compared; two points that differ only in Height
            // count as equal.
            return Math.Abs(p1.Longitude - p2.Longitude) < Epsilon &&
                    Math.Abs(p1.Latitude - p2.Latitude) < Epsilon;
        }

        /// <summary>
        /// 原始点云包络矩形
        /// 来创建超级三角形
        /// </summary>
        /// <param name="points">点云列表</param>
        /// <returns>三角形</returns>
        private Triangle CreateSuperTriangle(List<GeoPoint> points)
        {
            // Sentinels that are replaced by the first point, since the list is known to be
            // non-empty here.
            double minX = double.MaxValue, minY = double.MaxValue;
            double maxX = double.MinValue, maxY = double.MinValue;

            foreach (var point in points)
            {
                minX = Math.Min(minX, point.Longitude);
                minY = Math.Min(minY, point.Latitude);
                maxX = Math.Max(maxX, point.Longitude);
                maxY = Math.Max(maxY, point.Latitude);
            }

            double dx = maxX - minX;
            double dy = maxY - minY;
            // For points spanning x 0..10 and y 0..4: deltaMax is 10 and the centre is (5, 2),
            // giving vertices (-195, -8), (5, 202) and (205, -8), far beyond the data on every
            // side.
            double deltaMax = Math.Max(dx, dy);
            double midX = (minX + maxX) / 2.0;
            double midY = (minY + maxY) / 2.0;

            // 创建足够大的三角形包含所有点
            GeoPoint p1 = new GeoPoint() { Longitude = midX - 20 * deltaMax, Latitude = midY - deltaMax, Height = 0 };
            GeoPoint p2 = new GeoPoint() { Longitude = midX, Latitude = midY + 20 * deltaMax, Height = 0 };
            GeoPoint p3 = new GeoPoint() { Longitude = midX + 20 * deltaMax, Latitude = midY - deltaMax, Height = 0 };

            return new Triangle(p1, p2, p3);
        }

        /// <summary>
        /// 判断点是否在外接圆内（三角面的外接圆方程为 x^2 + y^2 + Dx + Ey + F = 0）
        /// 注意：是在二维平面上的判定，不考虑高程
        /// </summary>
        /// <param name="point"></param>
        /// <param name="triangle"></param>
        /// <returns></returns>
        private bool IsPointInCircumcircle(GeoPoint point, Triangle triangle)
        {
            GeoPoint p1 = triangle.A;
            GeoPoint p2 = triangle.B;
            GeoPoint p3 = triangle.C;

            double ax = p1.Longitude;
            double ay = p1.Latitude;
            double bx = p2.Longitude;
            double by = p2.Latitude;
            double cx = p3.Longitude;
            double cy = p3.Latitude;
            // Squared distance of each vertex from the origin, reused in the numerators of both D
            // and E.
            double dx = ax * ax + ay * ay;
            double ex = bx * bx + by * by;
            double fx = cx * cx + cy * cy;

            // D and E are used as the circumcentre's x and y. If the three vertices are collinear
            // both denominators are zero, so IEEE division yields infinity or NaN, and a NaN
            // distance makes the final comparison false.
            double D = (dx * (p3.Latitude - p2.Latitude) + ex * (p1.Latitude - p3.Latitude) + fx * (p2.Latitude - p1.Latitude)) /
                        (p1.Longitude * (p3.Latitude - p2.Latitude) + p2.Longitude * (p1.Latitude - p3.Latitude) + p3.Longitude * (p2.Latitude - p1.Latitude)) / 2.0;

            double E = (dx * (p3.Longitude - p2.Longitude) + ex * (p1.Longitude - p3.Longitude) + fx * (p2.Longitude - p1.Longitude)) /
                        (p1.Latitude * (p3.Longitude - p2.Longitude) + p2.Latitude * (p1.Longitude - p3.Longitude) + p3.Latitude * (p2.Longitude - p1.Longitude)) / 2.0;

            // 计算外接圆半径
            double radiusSquared = Math.Sqrt((p1.Longitude - D) * (p1.Longitude - D) + (p1.Latitude - E) * (p1.Latitude - E));

            // 计算点的距离
            double distanceSquared = Math.Sqrt((point.Longitude - D) * (point.Longitude - D) + (point.Latitude - E) * (point.Latitude - E));

            // 判断点是否在外接圆内
            return distanceSquared <= radiusSquared;
        }

        // 辅助类用于表示边
        private class Edge
        {
            /// <summary>
            /// Endpoints are stored in the order given; Equals ignores that order.
            /// </summary>
            public GeoPoint P1 { get; set; }
            public GeoPoint P2 { get; set; }

            public Edge(GeoPoint p1, GeoPoint p2)
            {
                P1 = p1;
                P2 = p2;
            }

            #pragma warning disable CS8765
            public override bool Equals(object obj)
            {
                // Requires the exact Edge type before casting, so the cast cannot fail.
                if (obj == null || GetType() != obj.GetType()) return false;

                Edge other = (Edge)obj;
                // 边是无向的，所以需要检查两种方向
                return (TwoPntEqual(P1, other.P1) && TwoPntEqual(P2, other.P2)) ||
                       (TwoPntEqual(P1, other.P2) && TwoPntEqual(P2, other.P1));
            }
            #pragma warning restore CS8765

            public override int GetHashCode()
            {
                // XOR is symmetric, so (a, b) and (b, a) hash alike, which matches the undirected
                // Equals.
                return P1.Longitude.GetHashCode() ^ P1.Latitude.GetHashCode() ^
  P2.Longitude.GetHashCode() ^ P2.Latitude.GetHashCode();
            }
        }

        #pragma warning disable CS8765

        /// <summary>
        /// Toggles membership. Contains and Remove both scan the list linearly using Edge.Equals,
        /// so an edge offered an even number of times ends up absent.
        /// </summary>
        private void AddEdgeIfNotShared(List<Edge> polygon, Edge edge)
        {
            if (polygon.Contains(edge))
                polygon.Remove(edge);
            else
                polygon.Add(edge);
        }

        /// <summary>
        /// Passed to Distinct so points closer than Epsilon on both axes are merged, keeping the
        /// first occurrence.
        /// </summary>
        public class PointComparer : IEqualityComparer<GeoPoint>
        {
            public bool Equals(GeoPoint p1, GeoPoint p2)
            {
                return TwoPntEqual(p1, p2);
            }

            public int GetHashCode(GeoPoint p)
            {
                // Snaps each coordinate to a grid with Epsilon spacing before hashing, so points
                // that are nearly equal usually fall in the same hash bucket.
                return (Math.Round(p.Longitude / Epsilon) * Epsilon, 
                        Math.Round(p.Latitude / Epsilon) * Epsilon).GetHashCode();
            }
        }
        #pragma warning restore CS8765
    }
}
