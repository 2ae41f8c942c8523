/*
 * Loads a GPX file into an XmlDocument and walks the root's direct children to fill a GpxData tree
 * of waypoints, tracks (split into segments) and routes, all made of GpxPoint values. ReadFile
 * copies version and creator from the root and builds one parse context. It then runs the
 * waypoint, track and route passes in that order over the same root. The context decides whether
 * every element lookup uses plain names or a gpx prefix bound to the root's namespace, and each
 * helper takes it. Points whose lat or lon is missing or not a number are dropped, and absent
 * optional child values stay null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace GarneVex.DataImport.Classes.DataBuilder.Gpx
{
    /// <summary>
    /// 单个 GPX 航点
    /// </summary>
    public class GpxPoint
    {
        /// <summary>
        /// Parsed from the lat attribute with the invariant culture; a point is only built when
        /// both lat and lon parse.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// Null when the ele child is absent or does not parse as a number; the converter then uses
        /// height 0 for the point.
        /// </summary>
        public double? Elevation { get; set; }
        /// <summary>
        /// Parsed with RoundtripKind, so a trailing Z gives a UTC value; null when the time child
        /// is absent or unparsable.
        /// </summary>
        public DateTime? Time { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        public string Symbol { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// GPX 轨迹段（track 下的一个 trkseg，包含一组有序轨迹点）
    /// </summary>
    public class GpxTrackSegment
    {
        /// <summary>
        /// Holds every trkpt that parsed, in document order; the list may end up empty or with a
        /// single point.
        /// </summary>
        public List<GpxPoint> Points { get; set; } = new List<GpxPoint>();
    }

    /// <summary>
    /// GPX 轨迹（track 元素，可包含多个 segment）
    /// </summary>
    public class GpxTrack
    {
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// One entry per trkseg, added even when it holds no points.
        /// </summary>
        public List<GpxTrackSegment> Segments { get; set; } = new List<GpxTrackSegment>();
    }

    /// <summary>
    /// GPX 路线（rte 元素，有序途径点序列，不属于 track 范畴）
    /// </summary>
    public class GpxRoute
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public List<GpxPoint> Points { get; set; } = new List<GpxPoint>();
    }

    /// <summary>
    /// GPX 文档解析结果
    /// </summary>
    public class GpxData
    {
        public string Version { get; set; }
        public string Creator { get; set; }
        public List<GpxPoint> Waypoints { get; set; } = new List<GpxPoint>();
        public List<GpxTrack> Tracks { get; set; } = new List<GpxTrack>();
        public List<GpxRoute> Routes { get; set; } = new List<GpxRoute>();
    }

    /// <summary>
    /// GPX 文件读取类：解析 XML 得到航点、轨迹、路线
    /// 坐标约定：GPX 1.1 规范为 WGS84（EPSG:4326），本类不做坐标系转换；
    /// 是否需要转换（如 GCJ-02）由上层调用方自行判断和处理。
    /// </summary>
    public class GpxReader
    {
        /// <summary>
        /// Carries the lookup mode chosen once per document, so every helper builds the same kind
        /// of XPath query.
        /// </summary>
        private sealed class GpxParseContext
        {
            public bool UseLocalNames { get; set; }
            public XmlNamespaceManager Nsmgr { get; set; }
        }

        /// <summary>
        /// 读取并解析 GPX 文件
        /// </summary>
        /// <param name="filePath">GPX 文件路径</param>
        /// <returns>解析得到的航点、轨迹、路线数据</returns>
        public GpxData ReadFile(string filePath)
        {
            // Bad arguments throw here instead of giving an empty result; the converter's Build
            // checks the same things before calling in.
            if (string.IsNullOrEmpty(filePath))
                throw new ArgumentException("GPX 文件路径不能为空", nameof(filePath));
            if (!File.Exists(filePath))
                throw new FileNotFoundException("GPX 文件不存在", filePath);

            // Load parses the whole file into memory and throws XmlException on malformed XML;
            // ReadFile does not catch it.
            var doc = new XmlDocument();
            doc.Load(filePath);

            var result = new GpxData();
            var root = doc.DocumentElement;
            if (root == null) return result;

            result.Version = root.GetAttribute("version");
            result.Creator = root.GetAttribute("creator");

            GpxParseContext ctx = CreateParseContext(doc, root);

            ParseWaypoints(root, ctx, result);
            ParseTracks(root, ctx, result);
            ParseRoutes(root, ctx, result);

            return result;
        }

        /// <summary>
        /// Unprefixed XPath names only match elements in no namespace, so a namespaced GPX root has
        /// its namespace URI bound to the prefix gpx. A root without a namespace uses plain names
        /// instead. Only the root's namespace is registered, so child elements in any other
        /// namespace are not found.
        /// </summary>
        private static GpxParseContext CreateParseContext(XmlDocument doc, XmlElement root)
        {
            var ctx = new GpxParseContext();
            if (string.IsNullOrEmpty(root.NamespaceURI))
            {
                ctx.UseLocalNames = true;
                return ctx;
            }

            ctx.Nsmgr = new XmlNamespaceManager(doc.NameTable);
            ctx.Nsmgr.AddNamespace("gpx", root.NamespaceURI);
            return ctx;
        }

        /// <summary>
        /// A relative XPath selects only direct children with that local name, e.g. wpt directly
        /// under the root but not a wpt nested deeper. Returns null only for a null parent.
        /// </summary>
        private static XmlNodeList SelectChildren(XmlNode parent, string localName, GpxParseContext ctx)
        {
            if (parent == null) return null;
            return ctx.UseLocalNames
                ? parent.SelectNodes(localName)
                : parent.SelectNodes($"gpx:{localName}", ctx.Nsmgr);
        }

        /// <summary>
        /// Returns the InnerText of the first matching direct child, or null when there is none;
        /// this is how optional GPX fields stay null.
        /// </summary>
        private static string GetChildValue(XmlNode parent, string tagName, GpxParseContext ctx)
        {
            if (parent == null) return null;
            XmlNode node = ctx.UseLocalNames
                ? parent.SelectSingleNode(tagName)
                : parent.SelectSingleNode($"gpx:{tagName}", ctx.Nsmgr);
            return node != null ? node.InnerText : null;
        }

        private void ParseWaypoints(XmlElement root, GpxParseContext ctx, GpxData result)
        {
            XmlNodeList nodes = SelectChildren(root, "wpt", ctx);
            if (nodes == null) return;
            foreach (XmlNode node in nodes)
            {
                GpxPoint pt = ParsePoint(node, ctx);
                if (pt != null) result.Waypoints.Add(pt);
            }
        }

        private void ParseTracks(XmlElement root, GpxParseContext ctx, GpxData result)
        {
            XmlNodeList trkNodes = SelectChildren(root, "trk", ctx);
            if (trkNodes == null) return;
            foreach (XmlNode trkNode in trkNodes)
            {
                // The track's name and desc come from the trk element's own children, not from its
                // points.
                var track = new GpxTrack { Name = GetChildValue(trkNode, "name", ctx), Description = GetChildValue(trkNode, "desc", ctx) };
                XmlNodeList segNodes = SelectChildren(trkNode, "trkseg", ctx);
                if (segNodes != null)
                {
                    foreach (XmlNode segNode in segNodes)
                    {
                        var seg = new GpxTrackSegment();
                        XmlNodeList ptNodes = SelectChildren(segNode, "trkpt", ctx);
                        if (ptNodes != null)
                        {
                            foreach (XmlNode ptNode in ptNodes)
                            {
                                GpxPoint pt = ParsePoint(ptNode, ctx);
                                if (pt != null) seg.Points.Add(pt);
                            }
                        }
                        track.Segments.Add(seg);
                    }
                }
                result.Tracks.Add(track);
            }
        }

        private void ParseRoutes(XmlElement root, GpxParseContext ctx, GpxData result)
        {
            XmlNodeList rteNodes = SelectChildren(root, "rte", ctx);
            if (rteNodes == null) return;
            foreach (XmlNode rteNode in rteNodes)
            {
                // The route's name and desc are read the same way as a track's, and its rtept
                // children are kept in document order.
                var route = new GpxRoute { Name = GetChildValue(rteNode, "name", ctx), Description = GetChildValue(rteNode, "desc", ctx) };
                XmlNodeList pointNodes = SelectChildren(rteNode, "rtept", ctx);
                if (pointNodes != null)
                {
                    foreach (XmlNode ptNode in pointNodes)
                    {
                        GpxPoint pt = ParsePoint(ptNode, ctx);
                        if (pt != null) route.Points.Add(pt);
                    }
                }
                result.Routes.Add(route);
            }
        }

        /// <summary>
        /// Returns null, so callers skip the node, when lat or lon is missing, empty or unparsable.
        /// For example, lat="abc" drops the point, while a missing ele only leaves Elevation null.
        /// </summary>
        private static GpxPoint ParsePoint(XmlNode node, GpxParseContext ctx)
        {
            if (node?.Attributes == null) return null;
            string latStr = node.Attributes["lat"]?.Value;
            string lonStr = node.Attributes["lon"]?.Value;
            if (string.IsNullOrEmpty(latStr) || string.IsNullOrEmpty(lonStr)) return null;
            // The invariant culture fixes the decimal separator, so "31.5" reads as 31.5 whatever
            // the machine's locale.
            if (!double.TryParse(latStr, NumberStyles.Any, CultureInfo.InvariantCulture, out double lat) ||
                !double.TryParse(lonStr, NumberStyles.Any, CultureInfo.InvariantCulture, out double lon))
                return null;

            return new GpxPoint
            {
                Latitude = lat,
                Longitude = lon,
                Elevation = GetChildValueDouble(node, "ele", ctx),
                Time = GetChildValueDateTime(node, "time", ctx),
                Name = GetChildValue(node, "name", ctx),
                Description = GetChildValue(node, "desc", ctx),
                Comment = GetChildValue(node, "cmt", ctx),
                Symbol = GetChildValue(node, "sym", ctx),
                Type = GetChildValue(node, "type", ctx),
            };
        }

        /// <summary>
        /// TryParse fails on a null string, so an absent child gives null rather than 0.
        /// </summary>
        private static double? GetChildValueDouble(XmlNode parent, string tagName, GpxParseContext ctx)
        {
            string val = GetChildValue(parent, tagName, ctx);
            if (double.TryParse(val, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                return result;
            return null;
        }

        private static DateTime? GetChildValueDateTime(XmlNode parent, string tagName, GpxParseContext ctx)
        {
            string val = GetChildValue(parent, tagName, ctx);
            // As with elevation, an absent or unparsable time child yields null instead of a
            // default date.
            if (DateTime.TryParse(val, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime result))
                return result;
            return null;
        }
    }
}
