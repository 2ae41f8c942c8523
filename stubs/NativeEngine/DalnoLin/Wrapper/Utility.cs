// Stand-in for the globe engine's utility functions (DalnoLin.Utility.*): coordinate conversions and
// parameter fits computed here with the standard formulas; licence queries answer "no licence".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using DalnoLin.Data;
using DalnoLin.Scene;

namespace DalnoLin.Utility
{
    public static partial class GeoTransform
    {
        /// <summary>Longitude/latitude in degrees and height in metres to Earth-centred X/Y/Z in metres (WGS84).</summary>
        public static Point3d GeodeticToGeocentic(GeoPoint point)
        {
            Geodesy.GeodeticToGeocentric(point.Longitude, point.Latitude, point.Height, out double x, out double y, out double z);
            return new Point3d(x, y, z);
        }

        public static bool GeodeticToGeocentic(GeoPoint point, string ellipsoid, ref Point3d result)
        {
            result = GeodeticToGeocentic(point);
            return true;
        }

        public static GeoPoint GeocenticToGeodetic(Point3d point)
        {
            Geodesy.GeocentricToGeodetic(point.X, point.Y, point.Z, out double lon, out double lat, out double h);
            return new GeoPoint(lon, lat, h);
        }

        public static bool GeocenticToGeodetic(Point3d point, string ellipsoid, ref GeoPoint result)
        {
            result = GeocenticToGeodetic(point);
            return true;
        }

        /// <summary>Projects with a PROJ.4 style definition (longlat, tmerc, utm, merc); false for any other projection.</summary>
        public static bool GeodeticToProjected(GeoPoint point, string projection, ref Point3d result)
        {
            var p = Projection.Parse(projection);
            if (p == null)
            {
                return false;
            }
            p.Forward(point.Longitude, point.Latitude, out double x, out double y);
            result = new Point3d(x, y, point.Height);
            return true;
        }

        public static bool ProjectedToGeodetic(Point3d point, string projection, ref GeoPoint result)
        {
            var p = Projection.Parse(projection);
            if (p == null)
            {
                return false;
            }
            p.Inverse(point.X, point.Y, out double lon, out double lat);
            result = new GeoPoint(lon, lat, point.Z);
            return true;
        }

        /// <summary>
        /// Least-squares plane similarity (four-parameter) transform taking source to target:
        /// x' = dx + m (x cos r - y sin r), y' = dy + m (x sin r + y cos r); rotation in radians, scale as a factor.
        /// </summary>
        public static void Calculate4Parameters(Point2d[] source, Point2d[] target, ref double rotate, ref double scale, ref double offsetX, ref double offsetY)
        {
            int n = Math.Min(source?.Length ?? 0, target?.Length ?? 0);
            if (n == 0)
            {
                return;
            }
            double sx = 0, sy = 0, tx = 0, ty = 0;
            for (int i = 0; i < n; i++)
            {
                sx += source[i].X; sy += source[i].Y; tx += target[i].X; ty += target[i].Y;
            }
            sx /= n; sy /= n; tx /= n; ty /= n;
            double sxx = 0, a = 0, b = 0;
            for (int i = 0; i < n; i++)
            {
                double x = source[i].X - sx, y = source[i].Y - sy, u = target[i].X - tx, v = target[i].Y - ty;
                sxx += x * x + y * y;
                a += x * u + y * v;
                b += x * v - y * u;
            }
            double c = sxx == 0 ? 1 : a / sxx;
            double s = sxx == 0 ? 0 : b / sxx;
            scale = Math.Sqrt(c * c + s * s);
            rotate = Math.Atan2(s, c);
            offsetX = tx - (c * sx - s * sy);
            offsetY = ty - (s * sx + c * sy);
        }

        public static void TransformBy4Parameters(Point2d source, ref Point2d result, double rotate, double scale, double offsetX, double offsetY)
        {
            double c = scale * Math.Cos(rotate), s = scale * Math.Sin(rotate);
            result = new Point2d(offsetX + c * source.X - s * source.Y, offsetY + s * source.X + c * source.Y);
        }

        /// <summary>
        /// Least-squares Bursa-Wolf (seven-parameter) transform taking source to target, with small rotations:
        /// translation in metres, rotations in arc-seconds, scale in parts per million.
        /// </summary>
        public static void Calculate7Parameters(Point3d[] source, Point3d[] target, ref Point3d translation, ref Point3d rotation, ref double scale)
        {
            int n = Math.Min(source?.Length ?? 0, target?.Length ?? 0);
            if (n == 0)
            {
                return;
            }
            // Unknowns: tx, ty, tz, m, rx, ry, rz with target = T + (1 + m) X + R X (R small-angle skew).
            var ata = new double[7, 7];
            var atl = new double[7];
            for (int i = 0; i < n; i++)
            {
                double x = source[i].X, y = source[i].Y, z = source[i].Z;
                double[][] rows =
                {
                    new[] { 1.0, 0, 0, x, 0, -z, y },
                    new[] { 0, 1.0, 0, y, z, 0, -x },
                    new[] { 0, 0, 1.0, z, -y, x, 0 }
                };
                double[] l = { target[i].X - x, target[i].Y - y, target[i].Z - z };
                for (int r = 0; r < 3; r++)
                {
                    for (int j = 0; j < 7; j++)
                    {
                        atl[j] += rows[r][j] * l[r];
                        for (int k = 0; k < 7; k++)
                        {
                            ata[j, k] += rows[r][j] * rows[r][k];
                        }
                    }
                }
            }
            double[] p = Solve(ata, atl);
            if (p == null)
            {
                return;
            }
            const double arcSecond = Math.PI / 180.0 / 3600.0;
            translation = new Point3d(p[0], p[1], p[2]);
            scale = p[3] * 1e6;
            rotation = new Point3d(p[4] / arcSecond, p[5] / arcSecond, p[6] / arcSecond);
        }

        public static void TransformBy7Parameters(Point3d source, ref Point3d result, Point3d translation, Point3d rotation, double scale)
        {
            const double arcSecond = Math.PI / 180.0 / 3600.0;
            double m = 1.0 + scale * 1e-6;
            double rx = rotation.X * arcSecond, ry = rotation.Y * arcSecond, rz = rotation.Z * arcSecond;
            double x = source.X, y = source.Y, z = source.Z;
            result = new Point3d(translation.X + m * x - ry * z + rz * y,
                                 translation.Y + m * y + rx * z - rz * x,
                                 translation.Z + m * z - rx * y + ry * x);
        }

        private static double[] Solve(double[,] a, double[] b)
        {
            int n = b.Length;
            var m = new double[n, n + 1];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    m[i, j] = a[i, j];
                }
                m[i, n] = b[i];
            }
            for (int col = 0; col < n; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < n; r++)
                {
                    if (Math.Abs(m[r, col]) > Math.Abs(m[pivot, col]))
                    {
                        pivot = r;
                    }
                }
                if (Math.Abs(m[pivot, col]) < 1e-12)
                {
                    return null;
                }
                for (int j = 0; j <= n; j++)
                {
                    double t = m[col, j]; m[col, j] = m[pivot, j]; m[pivot, j] = t;
                }
                for (int r = 0; r < n; r++)
                {
                    if (r == col)
                    {
                        continue;
                    }
                    double f = m[r, col] / m[col, col];
                    for (int j = col; j <= n; j++)
                    {
                        m[r, j] -= f * m[col, j];
                    }
                }
            }
            var x = new double[n];
            for (int i = 0; i < n; i++)
            {
                x[i] = m[i, n] / m[i, i];
            }
            return x;
        }
    }

    /// <summary>Map projections read from PROJ.4 style definitions.</summary>
    internal sealed class Projection
    {
        private string _kind;
        private double _a = Geodesy.SemiMajorAxis;
        private double _f = Geodesy.Flattening;
        private double _lon0, _lat0, _k0 = 1.0, _x0, _y0;

        internal static Projection Parse(string definition)
        {
            if (string.IsNullOrWhiteSpace(definition))
            {
                return null;
            }
            var args = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in Regex.Matches(definition, @"\+(\w+)(?:=(\S+))?"))
            {
                args[m.Groups[1].Value] = m.Groups[2].Success ? m.Groups[2].Value : string.Empty;
            }
            if (!args.TryGetValue("proj", out string kind))
            {
                return null;
            }
            var p = new Projection { _kind = kind.ToLowerInvariant() };
            double Num(string key, double fallback) =>
                args.TryGetValue(key, out string v) && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : fallback;
            if (args.TryGetValue("ellps", out string ellps))
            {
                switch (ellps.ToUpperInvariant())
                {
                    case "GRS80": p._a = 6378137.0; p._f = 1 / 298.257222101; break;
                    case "KRASS": p._a = 6378245.0; p._f = 1 / 298.3; break;
                    case "IAU76": p._a = 6378140.0; p._f = 1 / 298.257; break;
                }
            }
            p._a = Num("a", p._a);
            if (args.ContainsKey("rf"))
            {
                p._f = 1.0 / Num("rf", 1.0 / p._f);
            }
            else if (args.ContainsKey("b"))
            {
                p._f = (p._a - Num("b", p._a)) / p._a;
            }
            p._lon0 = Num("lon_0", 0);
            p._lat0 = Num("lat_0", 0);
            p._k0 = Num("k_0", Num("k", 1.0));
            p._x0 = Num("x_0", 0);
            p._y0 = Num("y_0", 0);
            if (p._kind == "utm")
            {
                double zone = Num("zone", 0);
                if (zone < 1 || zone > 60)
                {
                    return null;
                }
                p._kind = "tmerc";
                p._lon0 = zone * 6 - 183;
                p._k0 = 0.9996;
                p._x0 = 500000;
                p._y0 = args.ContainsKey("south") ? 10000000 : 0;
            }
            return p._kind == "tmerc" || p._kind == "longlat" || p._kind == "latlong" || p._kind == "merc" ? p : null;
        }

        internal void Forward(double lon, double lat, out double x, out double y)
        {
            switch (_kind)
            {
                case "merc":
                    x = _x0 + _a * _k0 * Geodesy.ToRadians(lon - _lon0);
                    double e = Math.Sqrt(_f * (2 - _f));
                    double phi = Geodesy.ToRadians(lat);
                    double es = e * Math.Sin(phi);
                    y = _y0 + _a * _k0 * Math.Log(Math.Tan(Math.PI / 4 + phi / 2) * Math.Pow((1 - es) / (1 + es), e / 2));
                    return;
                case "tmerc":
                    TmForward(lon, lat, out x, out y);
                    return;
                default:
                    x = lon;
                    y = lat;
                    return;
            }
        }

        internal void Inverse(double x, double y, out double lon, out double lat)
        {
            switch (_kind)
            {
                case "merc":
                case "tmerc":
                    // Newton iteration on the forward projection keeps both directions consistent.
                    lon = _lon0;
                    lat = _lat0;
                    for (int i = 0; i < 50; i++)
                    {
                        Forward(lon, lat, out double fx, out double fy);
                        Forward(lon + 1e-6, lat, out double fxl, out double fyl);
                        Forward(lon, lat + 1e-6, out double fxp, out double fyp);
                        double j11 = (fxl - fx) / 1e-6, j12 = (fxp - fx) / 1e-6, j21 = (fyl - fy) / 1e-6, j22 = (fyp - fy) / 1e-6;
                        double det = j11 * j22 - j12 * j21;
                        if (Math.Abs(det) < 1e-18)
                        {
                            break;
                        }
                        double dx = x - fx, dy = y - fy;
                        double dl = (j22 * dx - j12 * dy) / det, dp = (-j21 * dx + j11 * dy) / det;
                        lon += dl;
                        lat += dp;
                        if (Math.Abs(dl) < 1e-12 && Math.Abs(dp) < 1e-12)
                        {
                            break;
                        }
                    }
                    return;
                default:
                    lon = x;
                    lat = y;
                    return;
            }
        }

        private void TmForward(double lon, double lat, out double x, out double y)
        {
            double e2 = _f * (2 - _f), ep2 = e2 / (1 - e2);
            double phi = Geodesy.ToRadians(lat), lam = Geodesy.ToRadians(lon - _lon0);
            double n = _a / Math.Sqrt(1 - e2 * Math.Sin(phi) * Math.Sin(phi));
            double t = Math.Tan(phi) * Math.Tan(phi), c = ep2 * Math.Cos(phi) * Math.Cos(phi), a = Math.Cos(phi) * lam;
            double m = MeridianArc(phi, e2), m0 = MeridianArc(Geodesy.ToRadians(_lat0), e2);
            x = _x0 + _k0 * n * (a + (1 - t + c) * Math.Pow(a, 3) / 6 + (5 - 18 * t + t * t + 72 * c - 58 * ep2) * Math.Pow(a, 5) / 120);
            y = _y0 + _k0 * (m - m0 + n * Math.Tan(phi) * (a * a / 2 + (5 - t + 9 * c + 4 * c * c) * Math.Pow(a, 4) / 24 +
                                                         (61 - 58 * t + t * t + 600 * c - 330 * ep2) * Math.Pow(a, 6) / 720));
        }

        private double MeridianArc(double phi, double e2)
        {
            double e4 = e2 * e2, e6 = e4 * e2;
            return _a * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * phi - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * phi) +
                         (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * phi) - 35 * e6 / 3072 * Math.Sin(6 * phi));
        }
    }

    public partial class SpatialAnalysisUtility
    {
        /// <summary>
        /// The point reached from start (longitude, latitude in degrees, height in metres) after the given
        /// distance in metres along the azimuth (degrees from north) at the given zenith angle (90 = level).
        /// </summary>
        public static Point3d ComputeEndPoint(Point3d start, double distance, double azimuth, double zenith)
        {
            double ground = distance * Math.Sin(Geodesy.ToRadians(zenith));
            double up = distance * Math.Cos(Geodesy.ToRadians(zenith));
            Geodesy.Direct(start.X, start.Y, azimuth, ground, out double lon, out double lat);
            return new Point3d(lon, lat, start.Z + up);
        }
    }

    public partial class GeometryUtility
    {
        public static EnumGeometrySpatialStatus CheckSpatialRelation2D(Geometry geometry, PolygonGeometry polygon)
        {
            return GeometryOperations.Relation(geometry, polygon);
        }

        public static bool IsPointsWithinPolygon(Point2d[] points, PolygonGeometry polygon, out bool[] inside)
        {
            inside = GeometryOperations.Contains(polygon, points);
            return inside != null;
        }

        public static PolygonGeometry PolygonClipPolygon(PolygonGeometry subject, PolygonGeometry clip, EnumClipType clipType)
        {
            return GeometryOperations.Clip(subject, clip, clipType);
        }

        public static bool PolygonIsIntersect(PolygonGeometry a, PolygonGeometry b)
        {
            return GeometryOperations.Intersects(a, b);
        }
    }

    public static partial class LicenseChecker
    {
        /// <summary>The stand-in reads no hardware key.</summary>
        public static string GetHardwareComputerID()
        {
            return string.Empty;
        }

        /// <summary>No licence is held: every query answers "not licensed".</summary>
        public static bool GetLicenseInfo(int product, out bool licensed, out bool trial, out int year, out int month, out int day)
        {
            licensed = false;
            trial = false;
            year = 0;
            month = 0;
            day = 0;
            return false;
        }

        /// <summary>The stand-in registers no network permission.</summary>
        public static void SetNetPermissionString(string permission)
        {
        }

        /// <summary>The stand-in registers no licence string (called by LicenseManager "Register").</summary>
        public static void RegistLicString(string license)
        {
        }

        /// <summary>The stand-in registers no licence server (called by LicenseManager "RegisterServer").</summary>
        public static void RegisterLicServer(string address, string port)
        {
        }

        /// <summary>The stand-in has no licence server registered: address and port are empty (read by the licence forms of 021).</summary>
        public static void GetLicServerInfo(out string address, out string port)
        {
            address = string.Empty;
            port = string.Empty;
        }

        /// <summary>The stand-in holds no file licence, so there is none to clear (called by LicenseManager "Remove").</summary>
        public static void ClearFileLic()
        {
        }
    }

    public static partial class CrashDump
    {
        /// <summary>The stand-in installs no native crash handler.</summary>
        public static void Initialize(string dumpDirectory, CrashDumpType dumpType)
        {
        }
    }

    public static partial class Toolkit
    {
        /// <summary>Unpacks a .kmz into a folder under the temporary directory and returns that folder; other paths come back unchanged.</summary>
        public static string GetKmzFilesTempDir(string path)
        {
            if (string.IsNullOrEmpty(path) || !path.EndsWith(".kmz", StringComparison.OrdinalIgnoreCase) || !File.Exists(path))
            {
                return path;
            }
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "kmz_" + System.IO.Path.GetFileNameWithoutExtension(path));
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            ZipFile.ExtractToDirectory(path, dir);
            return dir;
        }

        /// <summary>Number of placemarks in a .kml/.kmz file (read as the layer reader reads it); 0 when it holds no KML.</summary>
        public static int GetFeatureCount(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return 0;
            }
            try
            {
                return FeatureLayerFile.LoadKml(path).Descendants().Count(e => e.Name.LocalName == "Placemark");
            }
            catch (Exception ex) when (ex is System.Xml.XmlException || ex is InvalidOperationException)
            {
                return 0;
            }
        }

        /// <summary>The layer kind a data path opens as, from its name.</summary>
        public static LayerType GetLayerType(string path)
        {
            string ext = System.IO.Path.GetExtension(path ?? string.Empty).ToLowerInvariant();
            switch (ext)
            {
                case ".tpkg":
                case ".kml":
                case ".kmz":
                case ".shp":
                    return LayerType.Feature;
                case ".tif":
                case ".tiff":
                case ".img":
                case ".jpg":
                case ".png":
                case ".mbtiles":
                    return LayerType.Imagery;
                case ".terrain":
                    return LayerType.Terrain;
                case ".json":
                    return LayerType.Txe3DTiles;
                default:
                    return LayerType.Undefined;
            }
        }

        /// <summary>Reads a 3D Tiles set's json and reports the kind of its content.</summary>
        public static ValueType Get3DTilesInfo(string path)
        {
            var info = new Txe3DTilesInfo { DataType = Txe3DTileDataType.Undefined };
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return info;
            }
            string text = File.ReadAllText(path);
            if (text.IndexOf(".pnts", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                info.DataType = Txe3DTileDataType.PointCloud;
                info.PointCloudInfo = new PointCloudInfo();
            }
            else if (text.IndexOf(".glb", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                info.DataType = Txe3DTileDataType.Glbmodel;
            }
            else if (text.IndexOf(".b3dm", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                info.DataType = Txe3DTileDataType.Normalmodel;
            }
            return info;
        }

        /// <summary>True when the tile set's json names DJI Terra as the software that made it.</summary>
        public static bool Get3DTilesIsDJITerra(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }
            return File.ReadAllText(path).IndexOf("DJI Terra", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>A viewpoint at one end of the line, facing along it (heading offset and pitch in degrees).</summary>
        public static Viewpoint CalculateViewPointByLine(GeoPoint start, GeoPoint end, int headingOffset, int pitch, bool focusOnEnd = false)
        {
            double heading = Geodesy.Bearing(start.Longitude, start.Latitude, end.Longitude, end.Latitude) + headingOffset;
            double range = PolylineGeometry.SegmentLength(start, end);
            return new Viewpoint(string.Empty, focusOnEnd ? end : start, heading, pitch, range);
        }

        /// <summary>The stand-in has no writer for the engine's photogrammetry configuration, so no file is made.</summary>
        public static void GeneratePhotogrammetryConfigFile(string metadataXmlPath, string jsonPath)
        {
        }

        public static void GeneratePhotogrammetryConfigFile(string metadataXmlPath, string jsonPath, ProjectionInfo projection)
        {
        }
    }

    public static partial class FileFormatConverter
    {
        /// <summary>
        /// Reads the KML as a feature layer reads a .kml, reports each feature (not the folders) before it is written, and
        /// writes the layer file in the stand-in's own form; false when the file is no KML (nor a .kmz holding one) or
        /// the layer file cannot be written.
        /// </summary>
        public static bool KmlToTpkg(string kmlPath, string tpkgPath, Action<Feature> featureConverted)
        {
            using (var layer = new FeatureLayer())
            {
                if (!FeatureLayerFile.ReadKml(layer, kmlPath))
                {
                    return false;
                }
                foreach (Feature feature in FeatureLayer.AllFeatures(layer.Root).Where(f => f.Type == FeatureType.Feature))
                {
                    featureConverted?.Invoke(feature);
                }
                return FeatureLayerFile.Write(layer, tpkgPath);
            }
        }
    }

    public static partial class TypeConverter
    {
        /// <summary>Reads a native string (the stand-in keeps a handle to the managed text in its first field).</summary>
        internal static unsafe string ToString(NativeLayout.NativeString* value)
        {
            return NativeStrings.Read(value);
        }

        internal static unsafe System.Drawing.Color ToColor(txe.Color* value)
        {
            if (value == null)
            {
                return System.Drawing.Color.Empty;
            }
            float* c = (float*)value;
            int Channel(float f) => Math.Max(0, Math.Min(255, (int)Math.Round(f * 255.0)));
            return System.Drawing.Color.FromArgb(Channel(c[3]), Channel(c[0]), Channel(c[1]), Channel(c[2]));
        }
    }
}
