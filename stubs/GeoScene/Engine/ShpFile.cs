// Stand-in for the GeoScene engine's shapefile reading (GeoScene globe engine, not served): the features of a .shp file (with its .dbf attributes), read through NetTopologySuite's shapefile reader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GeoScene.Data;
using NetTopologySuite.Geometries;

namespace GeoScene.Engine
{
    internal static class ShpFile
    {
        internal static bool Handles(string path) => string.Equals(Path.GetExtension(path ?? string.Empty), ".shp", StringComparison.OrdinalIgnoreCase);

        /// <summary>The features of a shapefile; none when the file is missing or cannot be read.</summary>
        internal static List<GSOFeature> Read(string path)
        {
            List<GSOFeature> result = new List<GSOFeature>();
            if (!Handles(path) || !File.Exists(path))
                return result;
            try
            {
                foreach (NetTopologySuite.Features.Feature shape in NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(path))
                {
                    GSOFeature f = new GSOFeature { Geometry = ToGeometry(shape.Geometry) };
                    if (shape.Attributes != null)
                        foreach (string name in shape.Attributes.GetNames())
                            f.SetFieldValue(name, shape.Attributes[name]);
                    result.Add(f);
                }
            }
            catch (Exception)
            {
                result.Clear();
            }
            return result;
        }

        private static GSOGeometry ToGeometry(NetTopologySuite.Geometries.Geometry g)
        {
            switch (g)
            {
                case null:
                    return null;
                case Point p:
                    return new GSOGeoMarker { Position = ToPoint(p.Coordinate) };
                case LineString line:
                    return new GSOGeoPolyline3D(ToPoints(line.Coordinates, false));
                case Polygon polygon:
                    GSOGeoPolygon3D result = new GSOGeoPolygon3D();
                    result.AddPart(ToPoints(polygon.ExteriorRing.Coordinates, true));
                    foreach (LinearRing hole in polygon.InteriorRings)
                        result.AddPart(ToPoints(hole.Coordinates, true));
                    return result;
                case MultiLineString lines:
                    GSOGeoPolyline3D multiLine = new GSOGeoPolyline3D();
                    foreach (LineString part in lines.Geometries.OfType<LineString>())
                        multiLine.AddPart(ToPoints(part.Coordinates, false));
                    return multiLine;
                case GeometryCollection collection:
                    if (collection.NumGeometries == 1)
                        return ToGeometry(collection.GetGeometryN(0));
                    GSOGeoMultiGeometry multi = new GSOGeoMultiGeometry();
                    foreach (NetTopologySuite.Geometries.Geometry part in collection.Geometries)
                        multi.Add(ToGeometry(part));
                    return multi;
            }
            return null;
        }

        /// <summary>The ring's points without the closing repeat of the first, as the polygons read from KML keep them.</summary>
        private static GSOPoint3ds ToPoints(Coordinate[] coordinates, bool ring)
        {
            List<GSOPoint3d> points = coordinates.Select(ToPoint).ToList();
            if (ring && points.Count > 1 && points[0] == points[points.Count - 1])
                points.RemoveAt(points.Count - 1);
            return new GSOPoint3ds(points.ToArray());
        }

        private static GSOPoint3d ToPoint(Coordinate c) => new GSOPoint3d(c.X, c.Y, double.IsNaN(c.Z) ? 0 : c.Z);
    }
}
