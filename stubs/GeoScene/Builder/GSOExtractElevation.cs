// Stand-in for GeoScene.Builder.GSOExtractElevation (GeoScene globe engine, not served): samples heights inside a polygon from a DEM or paged model; the data file is not read, so the ground is at height 0.
using System;
using GeoScene.Data;

namespace GeoScene.Builder
{
    public class GSOExtractElevation
    {
        public void CalcElevationFromDEM(out GSOPoint3ds points, out GSOPoint3d highest, out GSOPoint3d lowest, double step, string file, GSOGeoPolygon3D polygon) => Grid(out points, out highest, out lowest, step, polygon);

        public void CalcElevationFromLFP(out GSOPoint3ds points, out GSOPoint3d highest, out GSOPoint3d lowest, double step, string file, GSOGeoPolygon3D polygon) => Grid(out points, out highest, out lowest, step, polygon);

        /// <summary>Grid points (step in metres) inside the polygon, at height 0.</summary>
        private static void Grid(out GSOPoint3ds points, out GSOPoint3d highest, out GSOPoint3d lowest, double step, GSOGeoPolygon3D polygon)
        {
            points = new GSOPoint3ds();
            highest = lowest = GSOPoint3d.Empty;
            if (polygon == null || step <= 0)
                return;
            GSORect2d b = polygon.Bounds;
            double dLat = step / 6378137.0 * 180 / Math.PI, dLon = dLat / Math.Max(Math.Cos(b.Center.Y * Math.PI / 180), 1e-6);
            for (double y = b.Bottom; y <= b.Top && points.Count < 1000000; y += dLat)
                for (double x = b.Left; x <= b.Right; x += dLon)
                {
                    GSOPoint3d p = new GSOPoint3d(x, y, 0);
                    if (GSOMath.IsPointWithinPolygon(p, polygon, false))
                        points.Add(p);
                }
            if (points.Count > 0)
                highest = lowest = points[0];
        }
    }
}
