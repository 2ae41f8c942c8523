// Stand-in for the OpenFileGDB driver of GDAL/OGR (GDAL is not served): decodes the compressed shapes of a .gdbtable into OGR geometries; rings are sorted into polygons with NetTopologySuite.
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using OSGeo.OGR;
using OgrGeometry = OSGeo.OGR.Geometry;

namespace OSGeo.FileGdb
{
    internal static class GdbShapeReader
    {
        private const uint HasZFlag = 0x80000000;
        private const uint HasCurvesFlag = 0x20000000;

        public static OgrGeometry Read(byte[] blob, GdbGeometryField field)
        {
            int pos = 0;
            ulong typeWord = GdbTable.ReadVarUInt(blob, ref pos);
            int shapeType = (int)(typeWord & 0xFF);
            bool hasZ;
            bool hasCurves = false;
            switch (shapeType)
            {
                case 1:
                case 21:
                    return ReadPoint(blob, ref pos, field, false);
                case 9:
                case 11:
                    return ReadPoint(blob, ref pos, field, true);
                case 52:
                    return ReadPoint(blob, ref pos, field, (typeWord & HasZFlag) != 0);
                case 8:
                case 28:
                    return ReadMultiPoint(blob, ref pos, field, false);
                case 18:
                case 20:
                    return ReadMultiPoint(blob, ref pos, field, true);
                case 53:
                    return ReadMultiPoint(blob, ref pos, field, (typeWord & HasZFlag) != 0);
                case 3:
                case 23:
                case 5:
                case 25:
                    hasZ = false;
                    break;
                case 10:
                case 13:
                case 19:
                case 15:
                    hasZ = true;
                    break;
                case 50:
                case 51:
                    hasZ = (typeWord & HasZFlag) != 0;
                    // GDAL's driver turns shapes that carry curves into curve geometries (compound
                    // curves, curve polygons). This stub reads the same vertices and builds
                    // ordinary lines and polygons, so arcs come out as straight segments.
                    hasCurves = (typeWord & HasCurvesFlag) != 0;
                    break;
                // GDAL's driver reads multipatch shapes and returns OGR geometries for them,
                // whereas this stub gives null.
                default:
                    // Multipatches and unknown shapes have no OGR counterpart here.
                    return null;
            }
            bool polygon = shapeType == 5 || shapeType == 25 || shapeType == 19 || shapeType == 15 || shapeType == 51;
            List<List<double[]>> parts = ReadParts(blob, ref pos, field, hasZ, hasCurves);
            if (parts == null)
            {
                return new OgrGeometry(Type(polygon ? wkbGeometryType.wkbMultiPolygon : wkbGeometryType.wkbMultiLineString, hasZ));
            }
            return polygon ? BuildPolygons(parts, hasZ) : BuildLines(parts, hasZ);
        }

        private static wkbGeometryType Type(wkbGeometryType flat, bool hasZ)
        {
            return hasZ && flat != wkbGeometryType.wkbLinearRing ? (wkbGeometryType)((int)flat | int.MinValue) : flat;
        }

        private static OgrGeometry ReadPoint(byte[] blob, ref int pos, GdbGeometryField field, bool hasZ)
        {
            ulong x = GdbTable.ReadVarUInt(blob, ref pos);
            if (x == 0)
            {
                return new OgrGeometry(Type(wkbGeometryType.wkbPoint, hasZ));
            }
            ulong y = GdbTable.ReadVarUInt(blob, ref pos);
            var point = new double[hasZ ? 3 : 2];
            point[0] = (x - 1) / field.XYScale + field.XOrigin;
            point[1] = (y - 1) / field.XYScale + field.YOrigin;
            if (hasZ)
            {
                ulong z = GdbTable.ReadVarUInt(blob, ref pos);
                point[2] = (z - 1) / field.ZScale + field.ZOrigin;
            }
            return new OgrGeometry(Type(wkbGeometryType.wkbPoint, hasZ), new List<double[]> { point });
        }

        private static OgrGeometry ReadMultiPoint(byte[] blob, ref int pos, GdbGeometryField field, bool hasZ)
        {
            int count = (int)GdbTable.ReadVarUInt(blob, ref pos);
            var members = new List<OgrGeometry>();
            if (count > 0)
            {
                SkipExtent(blob, ref pos);
                List<double[]> points = ReadCoordinates(blob, ref pos, field, count, hasZ);
                members.AddRange(points.Select(p => new OgrGeometry(Type(wkbGeometryType.wkbPoint, hasZ), new List<double[]> { p })));
            }
            return new OgrGeometry(Type(wkbGeometryType.wkbMultiPoint, hasZ), null, members);
        }

        /// <summary>Point count, part count, extent, part sizes, then the delta-coded coordinates.</summary>
        private static List<List<double[]>> ReadParts(byte[] blob, ref int pos, GdbGeometryField field, bool hasZ, bool hasCurves)
        {
            int pointCount = (int)GdbTable.ReadVarUInt(blob, ref pos);
            if (pointCount == 0)
            {
                return null;
            }
            int partCount = (int)GdbTable.ReadVarUInt(blob, ref pos);
            if (hasCurves)
            {
                // Curve descriptions follow the coordinates; the vertices alone are kept.
                GdbTable.ReadVarUInt(blob, ref pos);
            }
            SkipExtent(blob, ref pos);
            var sizes = new int[partCount];
            int used = 0;
            for (int i = 0; i < partCount - 1; i++)
            {
                sizes[i] = (int)GdbTable.ReadVarUInt(blob, ref pos);
                used += sizes[i];
            }
            sizes[partCount - 1] = pointCount - used;
            List<double[]> points = ReadCoordinates(blob, ref pos, field, pointCount, hasZ);
            var parts = new List<List<double[]>>();
            int start = 0;
            foreach (int size in sizes)
            {
                parts.Add(points.GetRange(start, size));
                start += size;
            }
            return parts;
        }

        private static void SkipExtent(byte[] blob, ref int pos)
        {
            for (int i = 0; i < 4; i++)
            {
                GdbTable.ReadVarUInt(blob, ref pos);
            }
        }

        /// <summary>
        /// Only X, Y and Z are decoded here, and any M values stored in the blob are never read.
        /// GDAL's driver returns measured geometries for layers that carry M.
        /// </summary>
        private static List<double[]> ReadCoordinates(byte[] blob, ref int pos, GdbGeometryField field, int count, bool hasZ)
        {
            var points = new List<double[]>(count);
            long dx = 0, dy = 0;
            for (int i = 0; i < count; i++)
            {
                dx += ReadVarInt(blob, ref pos);
                dy += ReadVarInt(blob, ref pos);
                var point = new double[hasZ ? 3 : 2];
                point[0] = dx / field.XYScale + field.XOrigin;
                point[1] = dy / field.XYScale + field.YOrigin;
                points.Add(point);
            }
            if (hasZ)
            {
                long dz = 0;
                for (int i = 0; i < count; i++)
                {
                    dz += ReadVarInt(blob, ref pos);
                    points[i][2] = dz / field.ZScale + field.ZOrigin;
                }
            }
            return points;
        }

        /// <summary>A signed number: bit 6 of the first byte is the sign, seven bits a byte after that.</summary>
        private static long ReadVarInt(byte[] data, ref int pos)
        {
            byte b = data[pos++];
            bool negative = (b & 0x40) != 0;
            long value = b & 0x3F;
            int shift = 6;
            while ((b & 0x80) != 0)
            {
                b = data[pos++];
                value |= (long)(b & 0x7F) << shift;
                shift += 7;
            }
            return negative ? -value : value;
        }

        private static OgrGeometry BuildLines(List<List<double[]>> parts, bool hasZ)
        {
            // A File Geodatabase line is always a multi-line in OGR, even with a single part.
            var lines = parts.Select(p => new OgrGeometry(Type(wkbGeometryType.wkbLineString, hasZ), p)).ToList();
            return new OgrGeometry(Type(wkbGeometryType.wkbMultiLineString, hasZ), null, lines);
        }

        /// <summary>
        /// Clockwise rings are outer rings, counter-clockwise ones holes, each placed in the outer
        /// ring that holds it; as in OGR the result is always a multipolygon.
        /// </summary>
        private static OgrGeometry BuildPolygons(List<List<double[]>> parts, bool hasZ)
        {
            var outers = new List<KeyValuePair<Coordinate[], List<List<double[]>>>>();
            var holes = new List<KeyValuePair<Coordinate[], List<double[]>>>();
            foreach (List<double[]> ring in parts)
            {
                Coordinate[] coords = ring.Select(p => new Coordinate(p[0], p[1])).ToArray();
                if (coords.Length >= 4 && Orientation.IsCCW(coords))
                {
                    holes.Add(new KeyValuePair<Coordinate[], List<double[]>>(coords, ring));
                }
                else
                {
                    outers.Add(new KeyValuePair<Coordinate[], List<List<double[]>>>(coords, new List<List<double[]>> { ring }));
                }
            }
            foreach (var hole in holes)
            {
                int owner = outers.FindIndex(o => o.Key.Length >= 4 && PointLocation.IsInRing(hole.Key[0], o.Key));
                if (owner >= 0)
                {
                    outers[owner].Value.Add(hole.Value);
                }
                else
                {
                    // A hole outside every outer ring is kept as a polygon of its own.
                    outers.Add(new KeyValuePair<Coordinate[], List<List<double[]>>>(hole.Key, new List<List<double[]>> { hole.Value }));
                }
            }
            var polygons = outers.Select(o => new OgrGeometry(Type(wkbGeometryType.wkbPolygon, hasZ), null,
                o.Value.Select(r => new OgrGeometry(wkbGeometryType.wkbLinearRing, r)).ToList())).ToList();
            return new OgrGeometry(Type(wkbGeometryType.wkbMultiPolygon, hasZ), null, polygons);
        }
    }
}
