/*
 * Builds a triangle mesh from scattered points and keeps only the triangles that fall inside a
 * boundary polygon. CreaterTriangles removes duplicate points and maps each point's longitude,
 * latitude and height into a TrianglePnt. It adds four frame corners around the points and
 * triangulates everything with Delaunator, then keeps the triangles built only from real input
 * points. FilterTrianglesOutsideBoundary then tests each triangle's centroid against the boundary
 * polygon. The result is a list of three-vertex PolygonGeometry triangles whose vertices keep
 * their input heights.
 */
using DelaunatorSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Utility;

namespace DalnoLin.DataProcessingBuilder.Class.Analysis
{
    public class DelaunayTriangulation
    {
      
        /// <summary>
        /// The polygon argument is used only as the boundary for the final centroid filter, not as
        /// a source of vertices.
        /// </summary>
        public static List<PolygonGeometry> CreaterTriangles(List<GeoPoint> innerPoints, PolygonGeometry polygon)
        {
            List<PolygonGeometry> polygons = new List<PolygonGeometry>();
            var pnts = new List<TrianglePnt>();
            var points = new List<GeoPoint>();
            points.AddRange(innerPoints);

            // Duplicates are removed using TinGenerator.PointComparer's equality, so the count
            // check below runs on distinct points.
            points = points.Distinct(new TinGenerator.PointComparer()).ToList();


            // Fewer than three distinct points cannot form a triangle, so the method throws rather
            // than returning an empty list.
            if (points.Count < 3)
            {
                throw new ArgumentException("至少需要3个不重合的点来生成三角网");
            }

            // 将 GeoPoint 转换为 Delaunator.Point
            foreach (var geoPoint in points)
            {
                pnts.Add(new TrianglePnt(geoPoint.Longitude, geoPoint.Latitude, geoPoint.Height));
            }

            var pt = pnts.ToArray();

            var minX = pt.Min(p => p.X);
            var maxX = pt.Max(p => p.X);
            var minY = pt.Min(p => p.Y);
            var maxY = pt.Max(p => p.Y);
            // The frame extends 20% of each span beyond the data; for X spanning 10 to 20, expandX
            // is 2 and the corners sit at X 8 and 22.
            var expandX = (maxX - minX) * 0.2;
            var expandY = (maxY - minY) * 0.2;


            var boundPoints = new List<TrianglePnt>(pt);
            // The corners are appended after the real points, so their indices in the
            // triangulation are originPntCount through originPntCount + 3.
            boundPoints.Add(new TrianglePnt(minX - expandX, minY - expandY, 0));//左下角
            boundPoints.Add(new TrianglePnt(maxX + expandX, minY - expandY, 0));//右下角
            boundPoints.Add(new TrianglePnt(maxX + expandX, maxY + expandY, 0));//右上角
            boundPoints.Add(new TrianglePnt(minX - expandX, maxY + expandY, 0));//左上角
            // Any triangle index below this count refers to an input point in pt, and any index at
            // or above it refers to a frame corner.
            int originPntCount = pt.Length;


            // 创建 Delaunator 实例
            if (pnts.Count > 0)
            {
                TrianglePnt[] points1 = boundPoints.ToArray(); // 使用输入的点集
                // Delaunator triangulates on X and Y only; Z rides along so the output vertices
                // keep their heights.
                var delaunator = new Delaunator(points1);

                // 获取三角形
                var triangles = delaunator.Triangles;

                // 输出结果
                Debug.WriteLine(string.Format("共生成 {0} 个三角形：\n", triangles.Length / 3));
                // Triangles is a flat index array, so each group of three consecutive entries is
                // one triangle.
                for (int i = 0; i < triangles.Length; i += 3)
                {
                    int p1 = triangles[i];
                    int p2 = triangles[i + 1];
                    int p3 = triangles[i + 2];
                    // Triangles touching a frame corner are dropped, because the corners are not
                    // real data points and have a height of 0.
                    if (p1<originPntCount && p2< originPntCount && p3 < originPntCount)
                    {
                        var pt1 = pt[p1];
                        var pt2 = pt[p2];
                        var pt3 = pt[p3];
                        var geoPoints = new GeoPoint[3];
                        geoPoints[0] = new GeoPoint(pt1.X, pt1.Y, pt1.Z);
                        geoPoints[1] = new GeoPoint(pt2.X, pt2.Y, pt2.Z);
                        geoPoints[2] = new GeoPoint(pt3.X, pt3.Y, pt3.Z);

                        var polyHierarchy = new PolygonHierarchy() { Positions = geoPoints };
                        var polygonGeometry = new PolygonGeometry(polyHierarchy);

                        polygons.Add(polygonGeometry);
                    }
  
                }
                // This removes triangles whose centroids fall outside the boundary, such as long
                // triangles spanning a concave part of the polygon.
                polygons = FilterTrianglesOutsideBoundary(polygons, polygon);
            }
          

            return polygons;
        }

        // 筛选掉超出多边形边界的三角形
        private static List<PolygonGeometry> FilterTrianglesOutsideBoundary(
            List<PolygonGeometry> trianglePolygons, PolygonGeometry boundaryPolygon)
        {
            var filteredTriangles = new List<PolygonGeometry>();
            var localPoints = new List<Point2d>();

            // 遍历所有三角形
            foreach (var trianglePolygon in trianglePolygons)
            {
                // 计算三角形的重心（三个顶点的平均值作为重心近似）
                double centerX = (trianglePolygon.Hierarchy.Positions[0].Longitude +
                                 trianglePolygon.Hierarchy.Positions[1].Longitude +
                                 trianglePolygon.Hierarchy.Positions[2].Longitude) / 3.0;

                double centerY = (trianglePolygon.Hierarchy.Positions[0].Latitude +
                                 trianglePolygon.Hierarchy.Positions[1].Latitude +
                                 trianglePolygon.Hierarchy.Positions[2].Latitude) / 3.0;

                // The average of the three vertices lies inside any non-degenerate triangle, so it
                // is a stable point to test for containment.
                var localPoint = new Point2d() { X=centerX, Y=centerY};
                localPoints.Add(localPoint);
            }
            // 检查三角形重心是否都在多边形内或边界上
            bool flag = GeometryUtility.IsPointsWithinPolygon(localPoints.ToArray(), boundaryPolygon, out var bStatus);

            // When the containment call returns false, no triangle is kept and an empty list is
            // returned.
            if (flag)
            {
                for (int i = 0; i < bStatus.Length; i++)
                {
                    if (bStatus[i])
                    {
                        // bStatus[i] lines up with trianglePolygons[i] because the centroids were
                        // added in the same order as the triangles.
                        filteredTriangles.Add(trianglePolygons[i]);
                    }
                }
            }

            return filteredTriangles;
        }


        /// <summary>
        /// Adapts a point to DelaunatorSharp's IPoint so it can be triangulated, and adds Z to
        /// carry height through.
        /// </summary>
        public class TrianglePnt : IPoint
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double Z { get; set; }

            public TrianglePnt(double x, double y,double z)
            {
                X = x;
                Y = y;
                Z = z;
            }
        }
    }
}
