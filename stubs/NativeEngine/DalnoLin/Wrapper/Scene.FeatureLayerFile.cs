// Stand-in for the globe engine's feature layer files (.tpkg): the stand-in writes a layer as its own plain JSON
// document (one per file) and reads such documents back. This is not the engine's package format and makes no
// claim to be compatible with it; a file that is not this JSON (a real engine package) opens as an empty layer
// and is not written over. A .kml file, the open format, is read and written for real: its Document/Folder elements
// are feature groups and its placemarks features (name, description, visibility, and a Point, LineString or Polygon
// with its inner rings; other geometries, styles, attributes and attachments are left out). A .kmz is that KML
// zipped as doc.kml (read from its first .kml entry).
//
// {"format": "DalnoLin stand-in feature layer", "userDefinedInfo": ..., "fields": [{"name", "type"}],
//  "features": [{"id", "type": "Feature"|"Group", "name", "description", "show", "labelText",
//                "userDefinedAttribute", "attachmentFiles", "minDisplayDistance", "maxDisplayDistance",
//                "geometry": {"type", ...positions as [longitude, latitude, height]}, "style", "attributes": {name: value},
//                "children": [...groups only]}]}
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DalnoLin.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DalnoLin.Scene
{
    internal static class FeatureLayerFile
    {
        private const string Format = "DalnoLin stand-in feature layer";
        private static readonly XNamespace Kml = "http://www.opengis.net/kml/2.2";

        /// <summary>
        /// Writes the layer's schema and the given features (all of the layer's when null) to the file, a .kml/.kmz path
        /// as KML (the features alone); false when it cannot be written. A file it cannot read (a real engine package,
        /// opened as an empty layer) is not written over.
        /// </summary>
        internal static bool Write(FeatureLayer layer, string path, IEnumerable<Feature> features = null)
        {
            string extension = string.IsNullOrEmpty(path) ? string.Empty : System.IO.Path.GetExtension(path).ToLowerInvariant();
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            bool kml = extension == ".kml" || extension == ".kmz";
            XDocument kmlDocument = kml ? new XDocument(new XElement(Kml + "kml", WriteKmlFeature(layer.Root, features ?? layer.Root, "Document"))) : null;
            JObject document = kml ? null : new JObject
            {
                ["format"] = Format,
                ["userDefinedInfo"] = layer.UserDefinedInfo,
                ["fields"] = new JArray(layer.AttributeSchema.Select(f => new JObject { ["name"] = f.name, ["type"] = f.type.ToString() })),
                ["features"] = new JArray((features ?? layer.Root).Select(f => WriteFeature(f)))
            };
            try
            {
                if (!kml && File.Exists(path) && new FileInfo(path).Length > 0 && !IsOwnDocument(path))
                {
                    return false;
                }
                string folder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path));
                Directory.CreateDirectory(folder);
                if (extension == ".kmz")
                {
                    using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
                    using (Stream entry = zip.CreateEntry("doc.kml").Open())
                    {
                        kmlDocument.Save(entry);
                    }
                }
                else if (kml)
                {
                    kmlDocument.Save(path);
                }
                else
                {
                    File.WriteAllText(path, document.ToString(Formatting.None), new UTF8Encoding(false));
                }
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }
        }

        /// <summary>Fills the new layer from the file when it holds this JSON or is a .kml/.kmz; any other file (or none) leaves the layer empty.</summary>
        internal static void Read(FeatureLayer layer, string path)
        {
            string extension = string.IsNullOrEmpty(path) ? string.Empty : System.IO.Path.GetExtension(path).ToLowerInvariant();
            if (extension == ".kml" || extension == ".kmz")
            {
                ReadKml(layer, path);
                return;
            }
            JObject document;
            var fields = new List<AttributeField>();
            var features = new List<Feature>();
            try
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path) || !IsOwnDocument(path))
                {
                    return;
                }
                using (var reader = new JsonTextReader(new StreamReader(path, Encoding.UTF8)) { DateParseHandling = DateParseHandling.None })
                {
                    document = JObject.Load(reader);
                }
                if ((string)document["format"] != Format)
                {
                    return;
                }
                foreach (JToken field in document["fields"] ?? new JArray())
                {
                    fields.Add(new AttributeField { name = (string)field["name"], type = ParseEnum((string)field["type"], AttributeType.String) });
                }
                foreach (JToken feature in document["features"] ?? new JArray())
                {
                    features.Add(ReadFeature(feature, fields));
                }
            }
            catch (Exception)
            {
                // A file the stand-in cannot read as its own document opens as an empty layer.
                return;
            }
            layer.UserDefinedInfo = (string)document["userDefinedInfo"];
            foreach (AttributeField field in fields)
            {
                layer.AddAttributeField(field.name, field.type);
            }
            foreach (Feature feature in features)
            {
                layer.Root.Insert(0, feature);
            }
        }

        /// <summary>Adds the KML file's folders and placemarks to the layer's root; false (nothing added) when it is no KML.</summary>
        internal static bool ReadKml(FeatureLayer layer, string path)
        {
            var features = new List<Feature>();
            try
            {
                XElement kml = LoadKml(path).Root;
                if (kml == null || kml.Name.LocalName != "kml")
                {
                    return false;
                }
                // The top Document is the layer itself; its content goes to the root.
                XElement top = kml.Elements().FirstOrDefault(e => e.Name.LocalName == "Document");
                ReadKmlChildren(top ?? kml, features);
            }
            catch (Exception)
            {
                // A file that cannot be read as KML (or holds a coordinate that is no number) opens as an empty layer.
                return false;
            }
            foreach (Feature feature in features)
            {
                layer.Root.Insert(0, feature);
            }
            return true;
        }

        /// <summary>The KML document of a .kml file, or of a .kmz's first .kml entry (its doc.kml).</summary>
        internal static XDocument LoadKml(string path)
        {
            if (!path.EndsWith(".kmz", StringComparison.OrdinalIgnoreCase))
            {
                return XDocument.Load(path);
            }
            using (ZipArchive zip = ZipFile.OpenRead(path))
            using (Stream entry = zip.Entries.First(e => e.FullName.EndsWith(".kml", StringComparison.OrdinalIgnoreCase)).Open())
            {
                return XDocument.Load(entry);
            }
        }

        /// <summary>A group as a Document/Folder element holding the given features, a feature as a Placemark with its geometry (none when the reader could not take it back).</summary>
        private static XElement WriteKmlFeature(Feature feature, IEnumerable<Feature> children, string groupElement = "Folder")
        {
            var element = new XElement(Kml + (children == null ? "Placemark" : groupElement),
                new XElement(Kml + "name", feature.Name ?? string.Empty),
                new XElement(Kml + "description", feature.Description ?? string.Empty),
                new XElement(Kml + "visibility", feature.Show ? 1 : 0));
            if (children != null)
            {
                element.Add(children.Select(child => WriteKmlFeature(child, child as FeatureGroup)));
                return element;
            }
            switch (feature.Geometry)
            {
                case PointGeometry point when point.Position != null:
                    element.Add(new XElement(Kml + "Point", KmlCoordinates(new[] { point.Position.GetValue() })));
                    break;
                case PolylineGeometry line:
                    element.Add(new XElement(Kml + "LineString", KmlCoordinates(line.Positions)));
                    break;
                case PolygonGeometry polygon:
                    element.Add(new XElement(Kml + "Polygon",
                        KmlRing("outerBoundaryIs", polygon.Hierarchy.Positions),
                        (polygon.Hierarchy.Holes ?? new PolygonHierarchy[0]).Select(hole => KmlRing("innerBoundaryIs", hole.Positions))));
                    break;
            }
            return element;
        }

        /// <summary>A boundary element with its ring, closed by a repeat of its first point as KML wants.</summary>
        private static XElement KmlRing(string boundary, GeoPoint[] positions)
        {
            positions = positions ?? new GeoPoint[0];
            return new XElement(Kml + boundary, new XElement(Kml + "LinearRing", KmlCoordinates(positions.Concat(positions.Take(1)))));
        }

        private static XElement KmlCoordinates(IEnumerable<GeoPoint> positions)
        {
            return new XElement(Kml + "coordinates", string.Join(" ", (positions ?? new GeoPoint[0]).Select(p =>
                string.Join(",", new[] { p.Longitude, p.Latitude, p.Height }.Select(v => v.ToString("R", CultureInfo.InvariantCulture))))));
        }

        private static void ReadKmlChildren(XElement parent, List<Feature> into)
        {
            foreach (XElement element in parent.Elements())
            {
                Feature feature;
                switch (element.Name.LocalName)
                {
                    case "Document":
                    case "Folder":
                        var group = new FeatureGroup();
                        var children = new List<Feature>();
                        ReadKmlChildren(element, children);
                        children.ForEach(child => group.Insert(0, child));
                        feature = group;
                        break;
                    case "Placemark":
                        Geometry geometry = element.Elements().Select(ReadKmlGeometry).FirstOrDefault(g => g != null);
                        if (geometry == null)
                        {
                            continue;
                        }
                        feature = new Feature { Geometry = geometry };
                        break;
                    default:
                        continue;
                }
                feature.Name = KmlText(element, "name") ?? string.Empty;
                feature.Description = KmlText(element, "description") ?? string.Empty;
                feature.Show = KmlText(element, "visibility") != "0";
                into.Add(feature);
            }
        }

        /// <summary>A Point, LineString or Polygon element as the engine's geometry; null for any other element.</summary>
        private static Geometry ReadKmlGeometry(XElement element)
        {
            switch (element.Name.LocalName)
            {
                case "Point":
                    GeoPoint[] point = KmlPositions(element);
                    return point.Length == 0 ? null : new PointGeometry(point[0]);
                case "LineString":
                    return new PolylineGeometry(KmlPositions(element));
                case "Polygon":
                    PolygonHierarchy[] rings = element.Elements()
                        .Where(e => e.Name.LocalName == "outerBoundaryIs" || e.Name.LocalName == "innerBoundaryIs")
                        .OrderBy(e => e.Name.LocalName == "outerBoundaryIs" ? 0 : 1)
                        .SelectMany(e => e.Elements().Where(r => r.Name.LocalName == "LinearRing"))
                        .Select(r => new PolygonHierarchy { Positions = KmlPositions(r, true) }).ToArray();
                    return rings.Length == 0 ? null : new PolygonGeometry(new PolygonHierarchy
                    {
                        Positions = rings[0].Positions,
                        Holes = rings.Length > 1 ? rings.Skip(1).ToArray() : null
                    });
                default:
                    return null;
            }
        }

        /// <summary>The "lon,lat[,alt]" tuples of the element's coordinates; a ring's closing repeat of its first point is dropped.</summary>
        private static GeoPoint[] KmlPositions(XElement element, bool ring = false)
        {
            var points = new List<GeoPoint>();
            foreach (string tuple in (KmlText(element, "coordinates") ?? string.Empty).Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                double[] values = tuple.Split(',').Select(v => double.Parse(v, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();
                if (values.Length < 2)
                {
                    throw new FormatException("A KML coordinate needs a longitude and a latitude.");
                }
                points.Add(new GeoPoint(values[0], values[1], values.Length > 2 ? values[2] : 0));
            }
            if (ring && points.Count > 1 && points[0].Equals(points[points.Count - 1]))
            {
                points.RemoveAt(points.Count - 1);
            }
            return points.ToArray();
        }

        private static string KmlText(XElement element, string name)
        {
            return element.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value.Trim();
        }

        /// <summary>True when the file begins as this JSON document (its format named near the top).</summary>
        private static bool IsOwnDocument(string path)
        {
            using (var reader = new StreamReader(path, Encoding.UTF8))
            {
                var head = new char[256];
                string text = new string(head, 0, reader.ReadBlock(head, 0, head.Length)).TrimStart();
                return text.StartsWith("{", StringComparison.Ordinal) && text.Contains("\"" + Format + "\"");
            }
        }

        private static JObject WriteFeature(Feature feature)
        {
            var json = new JObject
            {
                ["id"] = feature.Id,
                ["type"] = feature.Type.ToString(),
                ["name"] = feature.Name,
                ["description"] = feature.Description,
                ["show"] = feature.Show,
                ["labelText"] = feature.LabelText,
                ["userDefinedAttribute"] = feature.UserDefinedAttribute,
                ["attachmentFiles"] = feature.AttachmentFiles == null ? null : new JArray(feature.AttachmentFiles),
                ["minDisplayDistance"] = feature.MinDisplayDistance,
                ["maxDisplayDistance"] = feature.MaxDisplayDistance,
                ["geometry"] = WriteGeometry(feature.Geometry),
                ["style"] = StyleValues.Write(feature.Style)
            };
            var attributes = new JObject();
            foreach (string name in feature.Attributes.Keys)
            {
                object value = feature.GetAttributeValue(name);
                attributes[name] = value is DateTime time ? time.ToString("o", CultureInfo.InvariantCulture) : value == null ? JValue.CreateNull() : JToken.FromObject(value);
            }
            json["attributes"] = attributes;
            if (feature is FeatureGroup group)
            {
                json["children"] = new JArray(group.Select(child => WriteFeature(child)));
            }
            return json;
        }

        private static Feature ReadFeature(JToken json, List<AttributeField> fields)
        {
            Feature feature = (string)json["type"] == FeatureType.Group.ToString() ? new FeatureGroup() : new Feature();
            feature.RestoreId((ulong)json["id"]);
            feature.Name = (string)json["name"] ?? string.Empty;
            feature.Description = (string)json["description"] ?? string.Empty;
            feature.Show = (bool?)json["show"] ?? true;
            feature.LabelText = (string)json["labelText"];
            feature.UserDefinedAttribute = (string)json["userDefinedAttribute"];
            feature.AttachmentFiles = (json["attachmentFiles"] as JArray)?.Select(t => (string)t).ToArray();
            feature.MinDisplayDistance = (float?)json["minDisplayDistance"] ?? 0f;
            feature.MaxDisplayDistance = (float?)json["maxDisplayDistance"] ?? 0f;
            feature.Geometry = ReadGeometry(json["geometry"]);
            feature.Style = StyleValues.Read(json["style"]);
            foreach (JProperty attribute in (json["attributes"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
            {
                AttributeField[] field = fields.Where(f => f.name == attribute.Name).ToArray();
                feature.SetAttribute(attribute.Name, ReadValue(attribute.Value, field.Length > 0 ? field[0].type : AttributeType.Unspecified));
            }
            if (feature is FeatureGroup group)
            {
                foreach (JToken child in json["children"] ?? new JArray())
                {
                    group.Insert(0, ReadFeature(child, fields));
                }
            }
            return feature;
        }

        /// <summary>A value in the type its field declares; a value of no declared field keeps the JSON kind it has.</summary>
        private static object ReadValue(JToken value, AttributeType type)
        {
            if (value.Type == JTokenType.Null)
            {
                return null;
            }
            switch (type)
            {
                case AttributeType.Int:
                    return (int)value;
                case AttributeType.INT64:
                    return (long)value;
                case AttributeType.Double:
                    return (double)value;
                case AttributeType.String:
                    return (string)value;
                case AttributeType.Timestamp:
                    return DateTime.Parse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            switch (value.Type)
            {
                case JTokenType.Integer:
                    long number = (long)value;
                    return number >= int.MinValue && number <= int.MaxValue ? (object)(int)number : number;
                case JTokenType.Float:
                    return (double)value;
                case JTokenType.Boolean:
                    return (bool)value;
                default:
                    return (string)value;
            }
        }

        private static JToken WriteGeometry(Geometry geometry)
        {
            var json = new JObject { ["type"] = geometry?.Type.ToString() };
            switch (geometry)
            {
                case PointGeometry point when point.Position is AlongRoutePositionProperty route:
                    json["route"] = WritePoints(route.Route);
                    json["speed"] = route.Speed;
                    json["loop"] = route.Loop;
                    json["closed"] = route.Closed;
                    json["reversed"] = route.Reversed;
                    break;
                case PointGeometry point:
                    json["position"] = point.Position == null ? null : WritePoint(point.Position.GetValue());
                    break;
                case PolylineGeometry line:
                    json["positions"] = WritePoints(line.Positions);
                    break;
                case PolygonGeometry polygon:
                    WriteHierarchy(polygon.Hierarchy, json);
                    break;
                case RectangleGeometry rectangle:
                    json["west"] = rectangle.Rectangle.West;
                    json["south"] = rectangle.Rectangle.South;
                    json["east"] = rectangle.Rectangle.East;
                    json["north"] = rectangle.Rectangle.North;
                    json["rotate"] = rectangle.Rotate;
                    break;
                case MultiGeometry multi:
                    json["parts"] = new JArray(Enumerable.Range(0, multi.Count).Select(i => WriteGeometry(multi[i])));
                    break;
                default:
                    // No geometry, or one the stand-in cannot rebuild (a circle has no settable radius).
                    return JValue.CreateNull();
            }
            json["minDisplayDistance"] = geometry.MinDisplayDistance;
            json["maxDisplayDistance"] = geometry.MaxDisplayDistance;
            return json;
        }

        private static Geometry ReadGeometry(JToken json)
        {
            if (json == null || json.Type == JTokenType.Null)
            {
                return null;
            }
            Geometry geometry;
            switch (ParseEnum((string)json["type"], GeometryType.Undefined))
            {
                case GeometryType.Point when json["route"] != null:
                    geometry = new PointGeometry(new AlongRoutePositionProperty(ReadPoints(json["route"]))
                    {
                        Speed = (double)json["speed"],
                        Loop = (bool)json["loop"],
                        Closed = (bool)json["closed"],
                        Reversed = (bool)json["reversed"]
                    });
                    break;
                case GeometryType.Point:
                    geometry = json["position"].Type == JTokenType.Null ? new PointGeometry() : new PointGeometry(ReadPoint(json["position"]));
                    break;
                case GeometryType.Polyline:
                    geometry = new PolylineGeometry(ReadPoints(json["positions"]));
                    break;
                case GeometryType.Polygon:
                    geometry = new PolygonGeometry(ReadHierarchy(json));
                    break;
                case GeometryType.Rectangle:
                    geometry = new RectangleGeometry(new GlobeRectangle((double)json["west"], (double)json["south"], (double)json["east"], (double)json["north"]))
                    {
                        Rotate = (double)json["rotate"]
                    };
                    break;
                case GeometryType.Multi:
                    geometry = new MultiGeometry(json["parts"].Select(ReadGeometry).ToArray());
                    break;
                default:
                    return null;
            }
            geometry.MinDisplayDistance = (float)json["minDisplayDistance"];
            geometry.MaxDisplayDistance = (float)json["maxDisplayDistance"];
            return geometry;
        }

        private static void WriteHierarchy(PolygonHierarchy hierarchy, JObject json)
        {
            json["positions"] = WritePoints(hierarchy.Positions);
            if (hierarchy.Holes != null)
            {
                json["holes"] = new JArray(hierarchy.Holes.Select(hole =>
                {
                    var holeJson = new JObject();
                    WriteHierarchy(hole, holeJson);
                    return holeJson;
                }));
            }
        }

        private static PolygonHierarchy ReadHierarchy(JToken json)
        {
            return new PolygonHierarchy
            {
                Positions = ReadPoints(json["positions"]),
                Holes = (json["holes"] as JArray)?.Select(ReadHierarchy).ToArray()
            };
        }

        private static JArray WritePoint(GeoPoint point)
        {
            return new JArray(point.Longitude, point.Latitude, point.Height);
        }

        private static JArray WritePoints(GeoPoint[] points)
        {
            return new JArray((points ?? new GeoPoint[0]).Select(WritePoint));
        }

        private static GeoPoint ReadPoint(JToken json)
        {
            return new GeoPoint((double)json[0], (double)json[1], (double)json[2]);
        }

        private static GeoPoint[] ReadPoints(JToken json)
        {
            return (json as JArray)?.Select(ReadPoint).ToArray() ?? new GeoPoint[0];
        }

        private static T ParseEnum<T>(string text, T fallback) where T : struct
        {
            return Enum.TryParse(text, out T value) ? value : fallback;
        }
    }
}
