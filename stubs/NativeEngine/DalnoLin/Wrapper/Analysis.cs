// Stand-in for the globe engine's analysis and conversion tools (DalnoLin.Analysis.*, DalnoLin.DataConvertor.*):
// measurements and buffers are computed here; conversions that need the engine's file formats or terrain
// data report that they did nothing.
using System;
using System.Linq;
using DalnoLin.Data;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Buffer;

namespace DalnoLin.Analysis
{
    public partial class AreaMeasure
    {
        public double CalculatePolygonArea(PolygonGeometry polygon)
        {
            return CalculatePolygonArea(polygon, MeasureMode.Sphere);
        }

        /// <summary>Area in square metres of the polygon (holes removed), on a local plane about its centre.</summary>
        public double CalculatePolygonArea(PolygonGeometry polygon, MeasureMode mode)
        {
            if (polygon == null)
            {
                return 0.0;
            }
            var frame = LocalFrame.For(polygon.Hierarchy.Positions);
            return frame.ToPolygon(polygon.Hierarchy).Area;
        }
    }

    public partial class DistanceMeasure
    {
        public double CalculatePolylineLength(PolylineGeometry polyline)
        {
            return CalculatePolylineLength(polyline, MeasureMode.Sphere);
        }

        /// <summary>Length in metres: ground distance on the ellipsoid (Space adds the height differences).</summary>
        public double CalculatePolylineLength(PolylineGeometry polyline, MeasureMode mode)
        {
            if (polyline == null)
            {
                return 0.0;
            }
            GeoPoint[] p = polyline.Positions;
            double length = 0.0;
            for (int i = 1; i < p.Length; i++)
            {
                length += mode == MeasureMode.Space
                    ? PolylineGeometry.SegmentLength(p[i - 1], p[i])
                    : Geodesy.VincentyDistance(p[i - 1].Longitude, p[i - 1].Latitude, p[i].Longitude, p[i].Latitude);
            }
            return length;
        }
    }

    public partial class BufferAnalysis
    {
        /// <summary>A circle of the radius (metres) round the point; cornerSliceAngle is the step in degrees between its vertices.</summary>
        public static PolygonGeometry PointBufferAnalysis(PointGeometry point, double radius, double cornerSliceAngle, bool keepHeight)
        {
            if (point?.Position == null)
            {
                return null;
            }
            GeoPoint c = point.Position.GetValue();
            var frame = LocalFrame.For(new[] { c });
            var geometry = frame.Factory.CreatePoint(frame.ToLocal(c));
            return frame.ToPolygonGeometry(geometry.Buffer(radius, Segments(cornerSliceAngle)), keepHeight ? c.Height : 0.0);
        }

        /// <summary>The area within the distance (metres) of the line.</summary>
        public static PolygonGeometry PolylineBufferAnalysis(PolylineGeometry polyline, double distance, bool roundCorner, double cornerSliceAngle, bool roundEnds, bool keepHeight)
        {
            GeoPoint[] p = polyline?.Positions;
            if (p == null || p.Length == 0)
            {
                return null;
            }
            var frame = LocalFrame.For(p);
            var line = p.Length == 1 ? (NetTopologySuite.Geometries.Geometry)frame.Factory.CreatePoint(frame.ToLocal(p[0]))
                                     : frame.Factory.CreateLineString(p.Select(frame.ToLocal).ToArray());
            var parameters = new BufferParameters(Segments(cornerSliceAngle),
                                                  roundEnds ? EndCapStyle.Round : EndCapStyle.Flat,
                                                  roundCorner ? JoinStyle.Round : JoinStyle.Mitre, 5.0);
            return frame.ToPolygonGeometry(line.Buffer(distance, parameters), keepHeight ? p.Average(g => g.Height) : 0.0);
        }

        public static PolygonGeometry PolygonBufferAnalysis(PolygonGeometry polygon, double distance)
        {
            return PolygonBufferAnalysis(polygon, distance, true, 10.0, true, false);
        }

        /// <summary>The polygon grown (or, for a negative distance, shrunk) by the distance in metres.</summary>
        public static PolygonGeometry PolygonBufferAnalysis(PolygonGeometry polygon, double distance, bool roundCorner, double cornerSliceAngle, bool roundEnds, bool keepHeight)
        {
            if (polygon == null)
            {
                return null;
            }
            PolygonHierarchy h = polygon.Hierarchy;
            var frame = LocalFrame.For(h.Positions);
            var parameters = new BufferParameters(Segments(cornerSliceAngle), EndCapStyle.Round,
                                                  roundCorner ? JoinStyle.Round : JoinStyle.Mitre, 5.0);
            double height = keepHeight && h.Positions != null && h.Positions.Length > 0 ? h.Positions.Average(g => g.Height) : 0.0;
            return frame.ToPolygonGeometry(frame.ToPolygon(h).Buffer(distance, parameters), height);
        }

        private static int Segments(double cornerSliceAngle)
        {
            // Quadrant segments: how many vertices a quarter circle gets.
            return cornerSliceAngle > 0 ? Math.Max(1, (int)Math.Round(90.0 / cornerSliceAngle)) : 8;
        }
    }

    public partial class ExtractElevationFromFile
    {
        private readonly string _sourcePath;

        public unsafe ExtractElevationFromFile()
        {
            _impl = (txe.ExtractElevation*)EngineHeap.Alloc(352UL);
        }

        public ExtractElevationFromFile(string sourcePath) : this()
        {
            _sourcePath = sourcePath;
        }

        /// <summary>The stand-in reads no terrain data, so no height is found and false is returned.</summary>
        public bool StartExtract(Point2d[] points, out double[] heights)
        {
            heights = new double[points?.Length ?? 0];
            return false;
        }
    }
}

namespace DalnoLin.DataConvertor
{
    public partial class TpkgImporter
    {
        public unsafe TpkgImporter()
        {
            _impl = (txe.TpkgImporter*)EngineHeap.Alloc(472UL);
        }

        public string InputFilePath { get; private set; }

        public string InputSRSFilePath { get; private set; }

        public string OutputFilePath { get; private set; }

        public string ShpEncoding { get; private set; }

        public string ShpStyleFilePath { get; private set; }

        public void SetInputFilePath(string path) => InputFilePath = path;

        public void SetInputSRSFilePath(string path) => InputSRSFilePath = path;

        public void SetOutputFilePath(string path) => OutputFilePath = path;

        public void SetShpEncoding(string encoding) => ShpEncoding = encoding;

        public void SetShpStyleFilePath(string path) => ShpStyleFilePath = path;

        /// <summary>The code page named in the shapefile's .cpg file, or an empty string when there is none.</summary>
        public static string GetShpEncoding(string shpPath)
        {
            string cpg = System.IO.Path.ChangeExtension(shpPath ?? string.Empty, ".cpg");
            return System.IO.File.Exists(cpg) ? System.IO.File.ReadAllText(cpg).Trim() : string.Empty;
        }

        /// <summary>True when the shapefile's .prj describes a geographic (longitude/latitude) system.</summary>
        public static bool ShpCoorIsGeographic(string shpPath)
        {
            string prj = System.IO.Path.ChangeExtension(shpPath ?? string.Empty, ".prj");
            if (!System.IO.File.Exists(prj))
            {
                return false;
            }
            string wkt = System.IO.File.ReadAllText(prj).TrimStart();
            return wkt.StartsWith("GEOGCS", StringComparison.OrdinalIgnoreCase);
        }
    }

    public partial class TpkgConvertor
    {
        public unsafe TpkgConvertor()
        {
            _impl = (txe.TpkgConvertor*)EngineHeap.Alloc(272UL);
        }

        public FeatureGroup InputFeatureGroup { get; private set; }

        public string OutputFilePath { get; private set; }

        public string OutputSRSFilePath { get; private set; }

        public AttributeField[] OutputAttributeKeys { get; private set; }

        public string OutputCADLayerNameAttributeKey { get; private set; }

        public string OutputSldStyleKey { get; private set; }

        public void SetInputFeatureGroup(FeatureGroup group) => InputFeatureGroup = group;

        public void SetOutputFilePath(string path) => OutputFilePath = path;

        public void SetOutputSRSFilePath(string path) => OutputSRSFilePath = path;

        public void SetOutputAttributeKeys(AttributeField[] keys) => OutputAttributeKeys = keys;

        public void SetOutputCADLayerNameAttributeKey(string key) => OutputCADLayerNameAttributeKey = key;

        public void SetOutputSldStyleKey(string key) => OutputSldStyleKey = key;
    }

    public partial class VectorConvertor
    {
        public unsafe VectorConvertor()
        {
            _impl = (txe.LcadToVectorFile*)EngineHeap.Alloc(136UL);
        }

        public string InputFilePath { get; private set; }

        public string OutputFilePath { get; private set; }

        public string OutputSRSFilePath { get; private set; }

        public void SetInputFilePath(string path) => InputFilePath = path;

        public void SetOutputFilePath(string path) => OutputFilePath = path;

        public void SetOutputSRSFilePath(string path) => OutputSRSFilePath = path;
    }

    /// <summary>Writes features to the engine's CAD exchange file; the stand-in has no writer for it.</summary>
    public partial class LcadConvertor : IDisposable
    {
        private static ProgressEventHandler _progress;

        public event ProgressEventHandler BIDGetProgressInfoEvent
        {
            add => _progress += value;
            remove => _progress -= value;
        }

        public FeatureGroup InputFeatureGroup { get; private set; }

        public string OutputFilePath { get; private set; }

        public bool TextShowPoint { get; private set; }

        public void SetInputFeatureGroup(FeatureGroup group) => InputFeatureGroup = group;

        public void SetOutputFilePath(string path) => OutputFilePath = path;

        public void SetTextShowPoint(bool show) => TextShowPoint = show;

        /// <summary>Nothing is written, so the conversion reports failure.</summary>
        public bool Build()
        {
            return false;
        }

        internal static void OnBIDGetProgressInfo(ProgressEventArgs e)
        {
            _progress?.Invoke(e);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Traces contour lines over a height grid; the stand-in keeps the settings and traces nothing.</summary>
    public partial class ContourGenerator : IDisposable
    {
        private static ProgressEventHandler _progress;

        public event ProgressEventHandler BIDGetProgressInfoEvent
        {
            add => _progress += value;
            remove => _progress -= value;
        }

        public float Interval { get; set; }

        public bool Smooth { get; set; }

        public bool Escape { get; set; }

        public ContourStyle ContourStyle { get; private set; }

        public float[][] TerrainData { get; private set; }

        public void SetContourStyle(ContourStyle style) => ContourStyle = style;

        public void SetTerrainData(float[][] heights, double west, double south, double east, double north, double noData)
        {
            TerrainData = heights;
        }

        /// <summary>No contour is traced by the stand-in, so nothing is returned.</summary>
        public FeatureGroup Build()
        {
            return null;
        }

        public void DeleteResource()
        {
            TerrainData = null;
        }

        internal static void OnBIDGetProgressInfo(ProgressEventArgs e)
        {
            _progress?.Invoke(e);
        }

        public void Dispose()
        {
            TerrainData = null;
        }
    }
}
