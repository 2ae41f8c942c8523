// Stand-in for the native engine's planar geometry operations: computed with NetTopologySuite on a
// local metric plane (east/north metres about the data's centre).
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Utility;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;
using NetTopologySuite.Geometries;

/// <summary>
/// Projects geographic points onto a flat east/north plane in metres about the mean of the inputs,
/// scaling longitude by the cosine of that mean latitude (clamped to 1e-9). It then hands the rings
/// to NetTopologySuite and maps the results back with height 0. A result made of several polygons
/// keeps only the largest one. A null input gives false, null, a clone of the other operand or
/// UnknownOrError.
/// </summary>
internal sealed class LocalFrame
{
    private const double MetresPerDegree = 111319.49079327357;
    private readonly double _lon0, _lat0, _cos;

    internal readonly GeometryFactory Factory = new GeometryFactory();

    private LocalFrame(double lon0, double lat0)
    {
        _lon0 = lon0;
        _lat0 = lat0;
        _cos = Math.Max(1e-9, Math.Cos(Geodesy.ToRadians(lat0)));
    }

    internal static LocalFrame For(IEnumerable<GeoPoint> points)
    {
        GeoPoint[] p = points?.ToArray() ?? new GeoPoint[0];
        return p.Length == 0 ? new LocalFrame(0, 0) : new LocalFrame(p.Average(g => g.Longitude), p.Average(g => g.Latitude));
    }

    internal Coordinate ToLocal(GeoPoint p) => new Coordinate((p.Longitude - _lon0) * MetresPerDegree * _cos, (p.Latitude - _lat0) * MetresPerDegree);

    internal Coordinate ToLocal(Point2d p) => new Coordinate((p.X - _lon0) * MetresPerDegree * _cos, (p.Y - _lat0) * MetresPerDegree);

    internal GeoPoint ToGeo(Coordinate c, double height) => new GeoPoint(_lon0 + c.X / (MetresPerDegree * _cos), _lat0 + c.Y / MetresPerDegree, height);

    private LinearRing Ring(GeoPoint[] positions)
    {
        var coords = (positions ?? new GeoPoint[0]).Select(ToLocal).ToList();
        // NetTopologySuite needs a closed ring of at least four coordinates, so an open ring is
        // closed and a shorter one, such as two points, is padded with copies of its first point.
        if (coords.Count > 0 && !coords[0].Equals2D(coords[coords.Count - 1]))
        {
            coords.Add(coords[0].Copy());
        }
        while (coords.Count < 4 && coords.Count > 0)
        {
            coords.Add(coords[0].Copy());
        }
        return coords.Count == 0 ? Factory.CreateLinearRing() : Factory.CreateLinearRing(coords.ToArray());
    }

    internal Polygon ToPolygon(PolygonHierarchy h)
    {
        var holes = (h.Holes ?? new PolygonHierarchy[0]).Select(x => Ring(x.Positions)).ToArray();
        return Factory.CreatePolygon(Ring(h.Positions), holes);
    }

    internal PolygonGeometry ToPolygonGeometry(NtsGeometry g, double height)
    {
        Polygon polygon = g as Polygon ?? (g as MultiPolygon)?.Geometries.OfType<Polygon>().OrderByDescending(p => p.Area).FirstOrDefault();
        if (polygon == null || polygon.IsEmpty)
        {
            return null;
        }
        GeoPoint[] Ring(LineString r) => r.Coordinates.Take(Math.Max(0, r.Coordinates.Length - 1)).Select(c => ToGeo(c, height)).ToArray();
        return new PolygonGeometry(new PolygonHierarchy
        {
            Positions = Ring(polygon.ExteriorRing),
            Holes = polygon.InteriorRings.Select(r => new PolygonHierarchy { Positions = Ring(r) }).ToArray()
        });
    }
}

internal static class GeometryOperations
{
    private static IEnumerable<GeoPoint> Positions(params PolygonGeometry[] polygons)
    {
        return polygons.Where(p => p != null).SelectMany(p => p.Hierarchy.Positions ?? new GeoPoint[0]);
    }

    internal static bool Intersects(PolygonGeometry a, PolygonGeometry b)
    {
        if (a == null || b == null)
        {
            return false;
        }
        var frame = LocalFrame.For(Positions(a, b));
        return frame.ToPolygon(a.Hierarchy).Intersects(frame.ToPolygon(b.Hierarchy));
    }

    internal static PolygonGeometry Union(PolygonGeometry a, PolygonGeometry b)
    {
        if (a == null || b == null)
        {
            return (PolygonGeometry)(a ?? b)?.Clone();
        }
        var frame = LocalFrame.For(Positions(a, b));
        return frame.ToPolygonGeometry(frame.ToPolygon(a.Hierarchy).Union(frame.ToPolygon(b.Hierarchy)), 0.0);
    }

    internal static PolygonGeometry Clip(PolygonGeometry subject, PolygonGeometry clip, EnumClipType type)
    {
        if (subject == null || clip == null)
        {
            return null;
        }
        var frame = LocalFrame.For(Positions(subject, clip));
        Polygon s = frame.ToPolygon(subject.Hierarchy), c = frame.ToPolygon(clip.Hierarchy);
        return frame.ToPolygonGeometry(type == EnumClipType.Difference ? s.Difference(c) : s.Intersection(c), 0.0);
    }

    internal static bool[] Contains(PolygonGeometry polygon, Point2d[] points)
    {
        if (polygon == null || points == null)
        {
            return null;
        }
        var frame = LocalFrame.For(Positions(polygon));
        Polygon p = frame.ToPolygon(polygon.Hierarchy);
        return points.Select(pt => p.Covers(frame.Factory.CreatePoint(frame.ToLocal(pt)))).ToArray();
    }

    internal static EnumGeometrySpatialStatus Relation(DalnoLin.Data.Geometry geometry, PolygonGeometry polygon)
    {
        if (geometry == null || polygon == null)
        {
            return EnumGeometrySpatialStatus.UnknownOrError;
        }
        var points = new List<GeoPoint>();
        DalnoLin.Scene.FeatureLayer.CollectPositions(geometry, points);
        var frame = LocalFrame.For(points.Concat(Positions(polygon)));
        Polygon p = frame.ToPolygon(polygon.Hierarchy);
        NtsGeometry g;
        switch (geometry)
        {
            case PolygonGeometry pg:
                g = frame.ToPolygon(pg.Hierarchy);
                break;
            case PolylineGeometry _ when points.Count > 1:
                g = frame.Factory.CreateLineString(points.Select(frame.ToLocal).ToArray());
                break;
            default:
                if (points.Count == 0)
                {
                    return EnumGeometrySpatialStatus.UnknownOrError;
                }
                g = frame.Factory.CreateMultiPointFromCoords(points.Select(frame.ToLocal).ToArray());
                break;
        }
        if (p.Covers(g))
        {
            return EnumGeometrySpatialStatus.Inside;
        }
        return p.Intersects(g) ? EnumGeometrySpatialStatus.Intersect : EnumGeometrySpatialStatus.Outside;
    }
}
