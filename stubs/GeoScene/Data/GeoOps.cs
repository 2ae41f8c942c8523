// Part of the GeoScene stand-in (the engine is not served): the plain geometry arithmetic behind lengths, areas, buffers, intersection tests and overlays, done with NetTopologySuite on a local metric plane.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Polygonize;

namespace GeoScene.Data
{
    using Geometry = NetTopologySuite.Geometries.Geometry;

    internal static class GeoOps
    {
        public const double EarthRadius = 6378137.0;

        private static readonly GeometryFactory Factory = new GeometryFactory();

        public static double SphereDistance(GSOPoint3d a, GSOPoint3d b, double radius)
        {
            double la1 = a.Y * Math.PI / 180, la2 = b.Y * Math.PI / 180;
            double dla = la2 - la1, dlo = (b.X - a.X) * Math.PI / 180;
            double h = Math.Sin(dla / 2) * Math.Sin(dla / 2) + Math.Cos(la1) * Math.Cos(la2) * Math.Sin(dlo / 2) * Math.Sin(dlo / 2);
            return 2 * radius * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }

        public static GSOPoint3d Lerp(GSOPoint3d a, GSOPoint3d b, double t)
        {
            return new GSOPoint3d(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t, a.Z + (b.Z - a.Z) * t);
        }

        public static void MoveZ(List<GSOPoint3ds> parts, double dz)
        {
            foreach (GSOPoint3ds part in parts)
                for (int i = 0; i < part.Count; i++)
                {
                    GSOPoint3d p = part[i];
                    p.Z += dz;
                    part[i] = p;
                }
        }

        public static GSOPoint3ds Spline(GSOPoint3ds part, bool closed)
        {
            GSOPoint3d[] p = part.ToArray();
            if (p.Length < 3)
                return part.Copy();
            GSOPoint3ds result = new GSOPoint3ds();
            int n = p.Length, segs = closed ? n : n - 1;
            for (int i = 0; i < segs; i++)
            {
                GSOPoint3d p0 = p[closed ? (i - 1 + n) % n : Math.Max(i - 1, 0)], p1 = p[i % n], p2 = p[(i + 1) % n];
                GSOPoint3d p3 = p[closed ? (i + 2) % n : Math.Min(i + 2, n - 1)];
                for (int k = 0; k < 8; k++)
                {
                    double t = k / 8.0, t2 = t * t, t3 = t2 * t;
                    Func<double, double, double, double, double> cr = (a, b, c, d) => 0.5 * (2 * b + (c - a) * t + (2 * a - 5 * b + 4 * c - d) * t2 + (3 * b - a - 3 * c + d) * t3);
                    result.Add(new GSOPoint3d(cr(p0.X, p1.X, p2.X, p3.X), cr(p0.Y, p1.Y, p2.Y, p3.Y), cr(p0.Z, p1.Z, p2.Z, p3.Z)));
                }
            }
            result.Add(closed ? p[0] : p[n - 1]);
            return result;
        }

        /// <summary>Area in square metres: the first ring less the others.</summary>
        public static double Area(List<GSOPoint3ds> parts)
        {
            if (parts.Count == 0 || parts[0].Count == 0)
                return 0;
            Plane plane = new Plane(parts[0][0]);
            double area = 0;
            for (int i = 0; i < parts.Count; i++)
            {
                Coordinate[] c = plane.Ring(parts[i]);
                double a = c.Length < 4 ? 0 : Math.Abs(NetTopologySuite.Algorithm.Area.OfRingSigned(c));
                area += i == 0 ? a : -a;
            }
            return area;
        }

        public static GSOGeoPolygon3D Buffer(GSOGeometry source, double width, int segments)
        {
            List<GSOPoint3d> pts = source.Points().ToList();
            if (pts.Count == 0)
                return null;
            Plane plane = new Plane(pts[0]);
            Geometry g = plane.ToNts(source);
            if (g == null)
                return null;
            Geometry buffered = g.Buffer(width, Math.Max(segments, 1));
            GSOGeoPolygon3D result = plane.FirstPolygon(buffered, pts.Average(p => p.Z));
            if (result != null)
                result.AltitudeMode = source.AltitudeMode;
            return result;
        }

        /// <summary>Whether two geometries share a point (on a local plane around the first one).</summary>
        public static bool Intersects(GSOGeometry a, GSOGeometry b)
        {
            List<GSOPoint3d> pts = a.Points().ToList();
            if (pts.Count == 0)
                return false;
            Plane plane = new Plane(pts[0]);
            Geometry ga = plane.ToNts(a), gb = plane.ToNts(b);
            return ga != null && gb != null && ga.Intersects(gb);
        }

        /// <summary>Runs a two-polygon overlay; the pieces come back as features, status 3 (Success) when it ran.</summary>
        public static void Overlay(GSOFeature a, GSOFeature b, Func<Geometry, Geometry, Geometry> op, out GSOFeatures result, out int status)
        {
            result = new GSOFeatures();
            status = 0;
            List<GSOPoint3d> pts = a?.Geometry?.Points().ToList();
            if (pts == null || pts.Count == 0 || b?.Geometry == null)
                return;
            Plane plane = new Plane(pts[0]);
            Geometry ga = plane.ToNts(a.Geometry), gb = plane.ToNts(b.Geometry);
            if (ga == null || gb == null)
                return;
            Geometry r = op(ga, gb);
            double z = pts.Average(p => p.Z);
            for (int i = 0; i < r.NumGeometries; i++)
            {
                GSOGeoPolygon3D piece = plane.FirstPolygon(r.GetGeometryN(i), z);
                if (piece == null)
                    continue;
                result.Add(new GSOFeature { Geometry = piece });
            }
            status = (int)EnumErrorCode.Success;
        }

        /// <summary>Cuts a polygon (b) with a line (a): the faces of the polygon outline noded with the line that lie inside the polygon.</summary>
        public static Geometry Split(Geometry line, Geometry polygon)
        {
            Geometry noded = polygon.Boundary.Union(line);
            Polygonizer polygonizer = new Polygonizer();
            polygonizer.Add(noded);
            List<Geometry> inside = polygonizer.GetPolygons().Where(p => polygon.Contains(p.InteriorPoint)).ToList();
            return Factory.BuildGeometry(inside);
        }

        /// <summary>A local plane in metres around an origin (equirectangular), for lon/lat points.</summary>
        private sealed class Plane
        {
            private readonly double _x0, _y0, _k;

            public Plane(GSOPoint3d origin)
            {
                _x0 = origin.X;
                _y0 = origin.Y;
                _k = Math.Cos(origin.Y * Math.PI / 180);
            }

            private Coordinate To(GSOPoint3d p) => new Coordinate((p.X - _x0) * Math.PI / 180 * EarthRadius * _k, (p.Y - _y0) * Math.PI / 180 * EarthRadius);

            private GSOPoint3d From(Coordinate c, double z) => new GSOPoint3d(_x0 + c.X / (EarthRadius * _k) * 180 / Math.PI, _y0 + c.Y / EarthRadius * 180 / Math.PI, z);

            public Coordinate[] Ring(GSOPoint3ds part)
            {
                List<Coordinate> c = part.ToArray().Select(To).ToList();
                if (c.Count > 0 && !c[0].Equals2D(c[c.Count - 1]))
                    c.Add(c[0].Copy());
                return c.ToArray();
            }

            public Geometry ToNts(GSOGeometry g)
            {
                if (g is GSOGeoPolygon3D polygon)
                {
                    if (polygon.PartCount == 0 || polygon[0].Count < 3)
                        return null;
                    LinearRing shell = Factory.CreateLinearRing(Ring(polygon[0]));
                    LinearRing[] holes = Enumerable.Range(1, polygon.PartCount - 1).Where(i => polygon[i].Count >= 3).Select(i => Factory.CreateLinearRing(Ring(polygon[i]))).ToArray();
                    return Factory.CreatePolygon(shell, holes).Buffer(0);
                }
                if (g is GSOGeoPolyline3D line)
                {
                    LineString[] parts = line.Parts.Where(p => p.Count >= 2).Select(p => Factory.CreateLineString(p.ToArray().Select(To).ToArray())).ToArray();
                    return parts.Length == 0 ? null : (Geometry)Factory.CreateMultiLineString(parts);
                }
                List<GSOPoint3d> pts = g.Points().ToList();
                return pts.Count == 0 ? null : Factory.CreateMultiPointFromCoords(pts.Select(To).ToArray());
            }

            public GSOGeoPolygon3D FirstPolygon(Geometry g, double z)
            {
                Polygon p = g as Polygon ?? (g.NumGeometries > 0 ? g.GetGeometryN(0) as Polygon : null);
                if (p == null || p.IsEmpty)
                    return null;
                GSOGeoPolygon3D result = new GSOGeoPolygon3D(new GSOPoint3ds(p.ExteriorRing.Coordinates.Select(c => From(c, z)).ToArray()));
                foreach (LineString hole in p.InteriorRings)
                    result.AddPart(new GSOPoint3ds(hole.Coordinates.Select(c => From(c, z)).ToArray()));
                return result;
            }
        }
    }
}
