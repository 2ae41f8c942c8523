// Stand-in for the GeoScene engine's layer files (GeoScene globe engine, not served): the stand-in keeps feature layers on disk as plain KML: .kml, .kmz (a zip holding doc.kml and the layer's resources) and .lgd. The .lgd file is the engine's own package; its callers only save one and open it again, so the stand-in writes the same KML into it (the stand-in's own use of KML, no claim of the engine's format). A model moving along a route (the engine's dynamic route, which KML has no element for) is kept in a DynamicRoute element of the stand-in's own: the route's points and settings (speed, rotate speed, circle route, altitude mode), the repeat count, timer interval and playing state, and its actor model as a Model element. A feature's label (the engine's label, which KML has no element for either) is kept in a Label element of the stand-in's own: its text, shown flag, background image and the style members the program's label windows set (font name and size, italic, text, outline and background colours, outline width, fill effect, opacity, traction-line colour); a moving model's own label is kept the same way inside its DynamicRoute element. A marker's own text is kept in a markerText element of the stand-in's own, its text style in KML's LabelStyle (the colour, with elements of the stand-in's own for the shown flag, font name and size and text alignment) and its icon alignment and shown flag (显示图标) in align and visibility elements of IconStyle. A geometry's camera state (a bookmark's view) is kept as the Placemark's KML LookAt. A file in the layer's own <name>_Resc folder, in the files folder beside a KMZ's doc.kml or in a KMZ's unpacked files is written as a path relative to the KML's folder and read back as its full path; any other file (a model beside the layer file) keeps its full path, so a copy of the layer file with its _Resc folder (项目归档) still finds it. A line's type (实线, 虚线 …), which KML's LineStyle has no element for, is kept in a lineType element of the stand-in's own inside LineStyle, and an area's style with no LineStyle or no PolyStyle reads with KML's default line style (white, width 1) as its outline or KML's default fill (opaque white). A Placemark's Point always reads as a marker with a marker style (its KML LabelStyle when it has one; no Icon gives an empty icon path, no scale KML's scale 1), and 依附模型 (clamp to model) is kept as the stand-in's own altitudeMode value clampToModel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GeoScene.Data;
using GeoScene.Globe;

namespace GeoScene.Engine
{
    internal static class KmlFile
    {
        private const string Ns = "http://www.opengis.net/kml/2.2";
        private const string UserDefine = "UserDefine";
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>KML's default line style (white, width 1): an area's outline when its style has none.</summary>
        internal static GSOSimpleLineStyle3D DefaultLineStyle() => new GSOSimpleLineStyle3D { LineColor = Color.White, LineWidth = 1 };

        /// <summary>Whether the stand-in keeps a layer file of this name as KML.</summary>
        internal static bool Handles(string path)
        {
            string ext = Path.GetExtension(path ?? string.Empty).ToLowerInvariant();
            return ext == ".kml" || ext == ".kmz" || ext == ".lgd";
        }

        private static bool IsKmz(string path) => string.Equals(Path.GetExtension(path ?? string.Empty), ".kmz", StringComparison.OrdinalIgnoreCase);

        /// <summary>The folder that the file paths (hrefs) of the KML being written or read are relative to.</summary>
        [ThreadStatic]
        private static string baseDir;

        /// <summary>The folder whose files are written relative to baseDir: a layer's own "&lt;name&gt;_Resc" folder beside a .kml or .lgd, the "files" folder beside a KMZ's doc.kml (as 要素另存为 lays out a KMZ before packing it), a KMZ's unpacked folder.</summary>
        [ThreadStatic]
        private static string relativeDir;

        /// <summary>A file path as written: relative to the KML's folder when the file lies under relativeDir (the files an archive or KMZ brings along), else as given.</summary>
        private static string Href(string path)
        {
            if (string.IsNullOrEmpty(path) || baseDir == null || !Path.IsPathRooted(path))
                return path ?? string.Empty;
            string full = Path.GetFullPath(path), root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(Path.GetFullPath(relativeDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? full.Substring(root.Length).Replace('\\', '/') : path;
        }

        /// <summary>A href as read back: a relative one that names a file or folder under the KML's folder is that file's path, else as written.</summary>
        private static string FilePath(string href)
        {
            if (string.IsNullOrEmpty(href) || baseDir == null || Path.IsPathRooted(href) || href.Contains(":"))
                return href;
            string full = Path.GetFullPath(Path.Combine(baseDir, href));
            return File.Exists(full) || Directory.Exists(full) ? full : href;
        }

        #region write

        /// <summary>Writes the features to the path (a layer file the stand-in handles). A KMZ also takes the files unpacked from the KMZ the features came from.</summary>
        internal static void Write(GSOFeatures features, string path, string sourcePath)
        {
            if (features == null || !Handles(path))
                return;
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            baseDir = !IsKmz(path) ? dir : IsKmz(sourcePath) ? GSOUtility.GetKMZFileTempDir(sourcePath) : null;
            relativeDir = IsKmz(path) ? baseDir : Path.Combine(dir, string.Equals(Path.GetFileName(path), "doc.kml", StringComparison.OrdinalIgnoreCase) ? "files" : Path.GetFileNameWithoutExtension(path) + "_Resc");
            byte[] kml;
            try
            {
                kml = ToKml(features, Path.GetFileNameWithoutExtension(path));
            }
            finally
            {
                baseDir = relativeDir = null;
            }
            Directory.CreateDirectory(dir);
            if (!IsKmz(path))
            {
                File.WriteAllBytes(path, kml);
                return;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    using (Stream s = zip.CreateEntry("doc.kml").Open())
                        s.Write(kml, 0, kml.Length);
                    string resources = IsKmz(sourcePath) ? GSOUtility.GetKMZFileTempDir(sourcePath) : null;
                    if (resources != null && Directory.Exists(resources))
                        foreach (string file in Directory.GetFiles(resources, "*", SearchOption.AllDirectories))
                        {
                            string entry = file.Substring(resources.Length).TrimStart(Path.DirectorySeparatorChar, '/').Replace('\\', '/');
                            if (entry.IndexOf('/') < 0 && entry.EndsWith(".kml", StringComparison.OrdinalIgnoreCase))
                                continue;
                            zip.CreateEntryFromFile(file, entry);
                        }
                }
                File.WriteAllBytes(path, ms.ToArray());
            }
        }

        private static byte[] ToKml(GSOFeatures features, string name)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
                {
                    w.WriteStartElement("kml", Ns);
                    w.WriteStartElement("Document");
                    w.WriteElementString("name", name);
                    WriteFeatures(w, features);
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                return ms.ToArray();
            }
        }

        private static void WriteFeatures(XmlWriter w, GSOFeatures features)
        {
            for (int i = 0; i < features.Length; i++)
            {
                GSOFeature f = features[i];
                if (f is GSOFeatureFolder folder)
                {
                    w.WriteStartElement("Folder");
                    WriteCommon(w, f);
                    WriteFeatures(w, folder.Features);
                    w.WriteEndElement();
                }
                else if (f.Geometry is GSOGeoGroundOverlay overlay)
                {
                    w.WriteStartElement("GroundOverlay");
                    WriteCommon(w, f);
                    WriteExtendedData(w, f);
                    w.WriteStartElement("Icon");
                    w.WriteElementString("href", Href(overlay.FileName));
                    w.WriteEndElement();
                    WriteAltitudeMode(w, overlay.AltitudeMode);
                    w.WriteStartElement("LatLonBox");
                    w.WriteElementString("north", Num(overlay.Bounds.Top));
                    w.WriteElementString("south", Num(overlay.Bounds.Bottom));
                    w.WriteElementString("east", Num(overlay.Bounds.Right));
                    w.WriteElementString("west", Num(overlay.Bounds.Left));
                    if (overlay.Rotation != 0)
                        w.WriteElementString("rotation", Num(overlay.Rotation));
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                else
                {
                    w.WriteStartElement("Placemark");
                    WriteCommon(w, f);
                    WriteLookAt(w, f.Geometry?.CameraState);
                    WriteStyle(w, f.Geometry);
                    WriteExtendedData(w, f);
                    WriteLabel(w, f.Label);
                    WriteGeometry(w, f.Geometry);
                    w.WriteEndElement();
                }
            }
        }

        private static void WriteCommon(XmlWriter w, GSOFeature f)
        {
            if (f.Name != null)
                w.WriteElementString("name", f.Name);
            if (!f.Visible)
                w.WriteElementString("visibility", "0");
            if (!string.IsNullOrEmpty(f.Description))
                w.WriteElementString("description", f.Description);
        }

        /// <summary>A geometry's camera state (a bookmark's view) as the Placemark's LookAt.</summary>
        private static void WriteLookAt(XmlWriter w, GSOCameraState camera)
        {
            if (camera == null)
                return;
            w.WriteStartElement("LookAt");
            w.WriteElementString("longitude", Num(camera.Longitude));
            w.WriteElementString("latitude", Num(camera.Latitude));
            w.WriteElementString("altitude", Num(camera.Altitude));
            w.WriteElementString("heading", Num(camera.Heading));
            w.WriteElementString("tilt", Num(camera.Tilt));
            w.WriteElementString("range", Num(camera.Distance));
            WriteAltitudeMode(w, camera.AltitudeMode);
            w.WriteEndElement();
        }

        private static void WriteExtendedData(XmlWriter w, GSOFeature f)
        {
            int fields = f.GetFieldCount(), defines = f.GetUserDefineCount();
            if (fields + defines == 0)
                return;
            w.WriteStartElement("ExtendedData");
            for (int i = 0; i < fields; i++)
                WriteData(w, f.GetFieldDefn(i).Name, f.GetFieldAsString(i));
            for (int i = 0; i < defines; i++)
                WriteData(w, UserDefine, f.GetUserDefine(i));
            w.WriteEndElement();
        }

        private static void WriteData(XmlWriter w, string name, string value)
        {
            w.WriteStartElement("Data");
            w.WriteAttributeString("name", name);
            w.WriteElementString("value", value ?? string.Empty);
            w.WriteEndElement();
        }

        /// <summary>The geometry's style; a marker's own text in a markerText element and its text style in LabelStyle (the colour, with elements of the stand-in's own for the rest).</summary>
        private static void WriteStyle(XmlWriter w, GSOGeometry g)
        {
            if (g is GSOGeoMarker m && m.Text != null)
                w.WriteElementString("markerText", m.Text);
            GSOStyle style = g?.Style;
            GSOSimpleLineStyle3D line = style as GSOSimpleLineStyle3D ?? (style as GSOPolygonStyle3D)?.OutlineStyle as GSOSimpleLineStyle3D;
            GSOSimplePolygonStyle3D polygon = style as GSOSimplePolygonStyle3D;
            GSOMarkerStyle3D marker = style as GSOMarkerStyle3D;
            if (line == null && polygon == null && marker == null)
                return;
            w.WriteStartElement("Style");
            if (marker != null)
            {
                w.WriteStartElement("IconStyle");
                WriteColor(w, marker.IconColor);
                if (marker.IconScale != 0)
                    w.WriteElementString("scale", Num(marker.IconScale));
                w.WriteStartElement("Icon");
                w.WriteElementString("href", Href(marker.IconPath));
                w.WriteEndElement();
                w.WriteElementString("visibility", marker.IconVisible ? "1" : "0");
                if (marker.Align != 0)
                    w.WriteElementString("align", ((int)marker.Align).ToString(Inv));
                w.WriteEndElement();
                if (marker.TextStyle != null)
                {
                    w.WriteStartElement("LabelStyle");
                    WriteColor(w, marker.TextStyle.ForeColor);
                    w.WriteElementString("visibility", marker.TextVisible ? "1" : "0");
                    if (marker.TextStyle.FontName != null)
                        w.WriteElementString("fontName", marker.TextStyle.FontName);
                    w.WriteElementString("fontSize", Num(marker.TextStyle.FontSize));
                    w.WriteElementString("align", ((int)marker.TextStyle.Alignment).ToString(Inv));
                    w.WriteEndElement();
                }
            }
            if (line != null)
            {
                w.WriteStartElement("LineStyle");
                WriteColor(w, line.LineColor);
                if (line.LineWidth != 0)
                    w.WriteElementString("width", Num(line.LineWidth));
                if (line.LineType != 0)
                    w.WriteElementString("lineType", ((int)line.LineType).ToString(Inv));
                w.WriteEndElement();
            }
            if (polygon != null)
            {
                w.WriteStartElement("PolyStyle");
                WriteColor(w, polygon.FillColor);
                w.WriteElementString("fill", polygon.Fill ? "1" : "0");
                w.WriteElementString("outline", polygon.OutLineVisible ? "1" : "0");
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        /// <summary>The feature's (or a moving model's) label in a Label element of the stand-in's own (KML has none): its text, shown flag, background image and the style the label windows set.</summary>
        private static void WriteLabel(XmlWriter w, GSOLabel label)
        {
            if (label == null)
                return;
            w.WriteStartElement("Label");
            if (label.Text != null)
                w.WriteElementString("text", label.Text);
            if (!label.Visible)
                w.WriteElementString("visibility", "0");
            if (!string.IsNullOrEmpty(label.BKImage))
                w.WriteElementString("bkImage", Href(label.BKImage));
            GSOLabelStyle style = label.Style;
            if (style != null)
            {
                w.WriteStartElement("Style");
                if (style.TextStyle?.FontName != null)
                    w.WriteElementString("fontName", style.TextStyle.FontName);
                w.WriteElementString("fontSize", Num(style.TextStyle?.FontSize ?? 0));
                w.WriteElementString("italic", style.TextStyle?.Italic == true ? "1" : "0");
                WriteColor(w, style.TextStyle?.ForeColor ?? Color.Empty, "textColor");
                WriteColor(w, style.OutlineColor, "outlineColor");
                w.WriteElementString("outlineWidth", Num(style.OutlineWidth));
                w.WriteElementString("backFillEffect", ((int)style.BackFillEffect).ToString(Inv));
                WriteColor(w, style.BackBeginColor, "backBeginColor");
                WriteColor(w, style.BackMidColor, "backMidColor");
                WriteColor(w, style.BackEndColor, "backEndColor");
                w.WriteElementString("opaque", Num(style.Opaque));
                WriteColor(w, style.TractionLineColor, "tractionLineColor");
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        private static void WriteColor(XmlWriter w, Color color, string name = "color")
        {
            if (!color.IsEmpty)
                w.WriteElementString(name, string.Format(Inv, "{0:x2}{1:x2}{2:x2}{3:x2}", color.A, color.B, color.G, color.R));
        }

        private static void WriteGeometry(XmlWriter w, GSOGeometry g)
        {
            switch (g)
            {
                case GSOGeoPoint3D point:
                    w.WriteStartElement("Point");
                    WriteAltitudeMode(w, point.AltitudeMode);
                    w.WriteElementString("coordinates", Coordinates(new[] { point.Position }));
                    w.WriteEndElement();
                    break;
                case GSOGeoModel model:
                    w.WriteStartElement("Model");
                    WriteAltitudeMode(w, model.AltitudeMode);
                    w.WriteStartElement("Location");
                    w.WriteElementString("longitude", Num(model.Position.X));
                    w.WriteElementString("latitude", Num(model.Position.Y));
                    w.WriteElementString("altitude", Num(model.Position.Z));
                    w.WriteEndElement();
                    w.WriteStartElement("Orientation");
                    w.WriteElementString("heading", Num(model.Rotation.Z));
                    w.WriteElementString("tilt", Num(model.Rotation.X));
                    w.WriteElementString("roll", Num(model.Rotation.Y));
                    w.WriteEndElement();
                    w.WriteStartElement("Scale");
                    w.WriteElementString("x", Num(model.ScaleXYZ.X));
                    w.WriteElementString("y", Num(model.ScaleXYZ.Y));
                    w.WriteElementString("z", Num(model.ScaleXYZ.Z));
                    w.WriteEndElement();
                    w.WriteStartElement("Link");
                    w.WriteElementString("href", Href(model.FilePath));
                    w.WriteEndElement();
                    w.WriteEndElement();
                    break;
                case GSOGeoDynamicRoute dynamicRoute:
                    w.WriteStartElement("DynamicRoute");
                    WriteAltitudeMode(w, dynamicRoute.AltitudeMode);
                    w.WriteElementString("repeatCount", dynamicRoute.RepeatCount.ToString(Inv));
                    w.WriteElementString("timerInterval", dynamicRoute.TimerInterval.ToString(Inv));
                    w.WriteElementString("playing", dynamicRoute.IsPlaying ? "1" : "0");
                    WriteLabel(w, dynamicRoute.Label);
                    w.WriteStartElement("Route");
                    WriteAltitudeMode(w, dynamicRoute.Route.AltitudeMode);
                    w.WriteElementString("speed", Num(dynamicRoute.Route.Speed));
                    w.WriteElementString("rotateSpeed", Num(dynamicRoute.Route.RotateSpeed));
                    w.WriteElementString("circleRoute", dynamicRoute.Route.CircleRoute ? "1" : "0");
                    w.WriteElementString("coordinates", Coordinates(dynamicRoute.Route.Points));
                    w.WriteEndElement();
                    WriteGeometry(w, dynamicRoute.ActorGeometry);
                    w.WriteEndElement();
                    break;
                case GSOGeoPolyline3D line:
                    if (line.PartCount == 1)
                        WriteLineString(w, line.AltitudeMode, line[0].ToArray());
                    else if (line.PartCount > 1)
                    {
                        w.WriteStartElement("MultiGeometry");
                        for (int i = 0; i < line.PartCount; i++)
                            WriteLineString(w, line.AltitudeMode, line[i].ToArray());
                        w.WriteEndElement();
                    }
                    break;
                case GSOGeoPowerLine power:
                    WriteLineString(w, power.AltitudeMode, power.Points().ToArray());
                    break;
                case GSOGeoPolygon3D polygon:
                    if (polygon.PartCount == 0)
                        break;
                    w.WriteStartElement("Polygon");
                    WriteAltitudeMode(w, polygon.AltitudeMode);
                    for (int i = 0; i < polygon.PartCount; i++)
                    {
                        w.WriteStartElement(i == 0 ? "outerBoundaryIs" : "innerBoundaryIs");
                        w.WriteStartElement("LinearRing");
                        List<GSOPoint3d> ring = polygon[i].ToArray().ToList();
                        if (ring.Count > 0 && ring[0] != ring[ring.Count - 1])
                            ring.Add(ring[0]);
                        w.WriteElementString("coordinates", Coordinates(ring));
                        w.WriteEndElement();
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    break;
                case GSOGeoMultiGeometry multi:
                    w.WriteStartElement("MultiGeometry");
                    for (int i = 0; i < multi.GetCount(); i++)
                        WriteGeometry(w, multi.GetSubGeometry(i));
                    w.WriteEndElement();
                    break;
            }
        }

        private static void WriteLineString(XmlWriter w, EnumAltitudeMode mode, IEnumerable<GSOPoint3d> points)
        {
            w.WriteStartElement("LineString");
            WriteAltitudeMode(w, mode);
            w.WriteElementString("coordinates", Coordinates(points));
            w.WriteEndElement();
        }

        private static void WriteAltitudeMode(XmlWriter w, EnumAltitudeMode mode)
        {
            string text = mode == EnumAltitudeMode.Absolute ? "absolute" : mode == EnumAltitudeMode.RelativeToGround ? "relativeToGround" : mode == EnumAltitudeMode.ClampToGround ? "clampToGround" : mode == EnumAltitudeMode.almClampToModel ? "clampToModel" : null;
            if (text != null)
                w.WriteElementString("altitudeMode", text);
        }

        private static string Coordinates(IEnumerable<GSOPoint3d> points) => string.Join(" ", points.Select(p => Num(p.X) + "," + Num(p.Y) + "," + Num(p.Z)));

        private static string Num(double value) => value.ToString("R", Inv);

        #endregion

        #region read

        /// <summary>The features of a layer file the stand-in handles; none when the file is missing or cannot be read as KML. A KMZ is unpacked into its temp folder first.</summary>
        internal static List<GSOFeature> Read(string path)
        {
            List<GSOFeature> result = new List<GSOFeature>();
            if (!Handles(path) || !File.Exists(path))
                return result;
            try
            {
                XDocument doc;
                if (IsKmz(path))
                {
                    using (ZipArchive zip = ZipFile.OpenRead(path))
                    {
                        string dir = GSOUtility.GetKMZFileTempDir(path);
                        foreach (ZipArchiveEntry entry in zip.Entries)
                        {
                            string target = Path.GetFullPath(Path.Combine(dir, entry.FullName.Replace('\\', '/')));
                            if (entry.Name.Length == 0 || !target.StartsWith(Path.GetFullPath(dir), StringComparison.Ordinal))
                                continue;
                            try
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(target));
                                entry.ExtractToFile(target, true);
                            }
                            catch (IOException)
                            {
                                // A file in use keeps its unpacked copy; the layer is still read.
                            }
                        }
                        List<ZipArchiveEntry> kmls = zip.Entries.Where(e => e.FullName.EndsWith(".kml", StringComparison.OrdinalIgnoreCase)).OrderBy(e => e.FullName.Contains("/") ? 1 : 0).ToList();
                        ZipArchiveEntry kml = kmls.FirstOrDefault(e => e.FullName.Equals("doc.kml", StringComparison.OrdinalIgnoreCase)) ?? kmls.FirstOrDefault();
                        if (kml == null)
                            return result;
                        using (Stream s = kml.Open())
                            doc = XDocument.Load(s, LoadOptions.PreserveWhitespace);
                    }
                }
                else
                    doc = XDocument.Load(path, LoadOptions.PreserveWhitespace);
                Dictionary<string, XElement> styles = doc.Descendants().Where(e => (e.Name.LocalName == "Style" || e.Name.LocalName == "StyleMap") && e.Attribute("id") != null)
                    .GroupBy(e => (string)e.Attribute("id")).ToDictionary(g => g.Key, g => g.First());
                XElement top = doc.Root?.Name.LocalName == "kml" ? doc.Root : null;
                baseDir = IsKmz(path) ? GSOUtility.GetKMZFileTempDir(path) : Path.GetDirectoryName(Path.GetFullPath(path));
                if (top != null)
                    ReadChildren(top, result, styles);
            }
            catch (Exception)
            {
                result.Clear();
            }
            finally
            {
                baseDir = null;
            }
            return result;
        }

        private static IEnumerable<XElement> Children(XElement e, string name) => e.Elements().Where(c => c.Name.LocalName == name);

        private static XElement Child(XElement e, string name) => Children(e, name).FirstOrDefault();

        private static string Text(XElement e, string name) => Child(e, name)?.Value.Trim();

        private static void ReadChildren(XElement parent, List<GSOFeature> into, Dictionary<string, XElement> styles)
        {
            foreach (XElement e in parent.Elements())
            {
                switch (e.Name.LocalName)
                {
                    case "Document":
                        if (parent.Name.LocalName == "kml")
                            ReadChildren(e, into, styles);
                        else
                            into.Add(ReadFolder(e, styles));
                        break;
                    case "Folder":
                        into.Add(ReadFolder(e, styles));
                        break;
                    case "Placemark":
                        into.Add(ReadPlacemark(e, styles));
                        break;
                    case "GroundOverlay":
                        into.Add(ReadGroundOverlay(e));
                        break;
                }
            }
        }

        private static GSOFeatureFolder ReadFolder(XElement e, Dictionary<string, XElement> styles)
        {
            GSOFeatureFolder folder = new GSOFeatureFolder();
            ReadCommon(e, folder);
            List<GSOFeature> children = new List<GSOFeature>();
            ReadChildren(e, children, styles);
            foreach (GSOFeature child in children)
                folder.Features.Add(child);
            return folder;
        }

        private static void ReadCommon(XElement e, GSOFeature f)
        {
            XElement name = Child(e, "name"), description = Child(e, "description");
            f.Name = name?.Value;
            f.Description = description?.Value;
            f.Visible = Text(e, "visibility") != "0";
            XElement data = Child(e, "ExtendedData");
            if (data == null)
                return;
            foreach (XElement d in data.Elements())
            {
                if (d.Name.LocalName == "Data")
                {
                    string key = (string)d.Attribute("name"), value = Child(d, "value")?.Value ?? string.Empty;
                    if (key == UserDefine)
                        f.AddUserDefine(value);
                    else if (key != null)
                        f.SetFieldValue(key, value);
                }
                else if (d.Name.LocalName == "SchemaData")
                    foreach (XElement s in Children(d, "SimpleData"))
                        if (s.Attribute("name") != null)
                            f.SetFieldValue((string)s.Attribute("name"), s.Value);
            }
        }

        private static GSOFeature ReadPlacemark(XElement e, Dictionary<string, XElement> styles)
        {
            GSOFeature f = new GSOFeature();
            ReadCommon(e, f);
            XElement geometry = e.Elements().FirstOrDefault(c => new[] { "Point", "LineString", "LinearRing", "Polygon", "MultiGeometry", "Model", "DynamicRoute" }.Contains(c.Name.LocalName));
            f.Geometry = geometry == null ? null : ReadGeometry(geometry);
            if (f.Geometry != null)
                f.Geometry.CameraState = ReadLookAt(Child(e, "LookAt"));
            if (f.Geometry != null)
                f.Geometry.Style = ReadStyle(StyleOf(e, styles), f.Geometry);
            if (f.Geometry is GSOGeoMarker marker)
                marker.Text = Child(e, "markerText")?.Value ?? f.Name;
            f.Label = ReadLabel(Child(e, "Label"));
            return f;
        }

        private static GSOCameraState ReadLookAt(XElement l) => l == null ? null : new GSOCameraState
        {
            Longitude = Dbl(Text(l, "longitude")), Latitude = Dbl(Text(l, "latitude")), Altitude = Dbl(Text(l, "altitude")),
            Heading = Dbl(Text(l, "heading")), Tilt = Dbl(Text(l, "tilt")), Distance = Dbl(Text(l, "range")), AltitudeMode = AltitudeMode(l),
        };

        private static GSOFeature ReadGroundOverlay(XElement e)
        {
            GSOFeature f = new GSOFeature();
            ReadCommon(e, f);
            XElement box = Child(e, "LatLonBox");
            GSOGeoGroundOverlay overlay = new GSOGeoGroundOverlay
            {
                FileName = Child(e, "Icon") == null ? null : FilePath(Text(Child(e, "Icon"), "href")),
                AltitudeMode = AltitudeMode(e),
            };
            if (box != null)
            {
                overlay.Bounds = new GSORect2d(Dbl(Text(box, "west")), Dbl(Text(box, "south")), Dbl(Text(box, "east")), Dbl(Text(box, "north")));
                overlay.Rotation = Dbl(Text(box, "rotation"));
            }
            f.Geometry = overlay;
            return f;
        }

        private static GSOGeometry ReadGeometry(XElement g)
        {
            switch (g.Name.LocalName)
            {
                case "Point":
                    GSOPoint3d p = Points(g).FirstOrDefault();
                    return new GSOGeoMarker { Position = p, AltitudeMode = AltitudeMode(g) };
                case "LineString":
                case "LinearRing":
                    return new GSOGeoPolyline3D(new GSOPoint3ds(Points(g).ToArray())) { AltitudeMode = AltitudeMode(g) };
                case "Polygon":
                    GSOGeoPolygon3D polygon = new GSOGeoPolygon3D { AltitudeMode = AltitudeMode(g) };
                    foreach (XElement boundary in g.Elements().Where(c => c.Name.LocalName == "outerBoundaryIs" || c.Name.LocalName == "innerBoundaryIs"))
                    {
                        XElement ring = Child(boundary, "LinearRing");
                        if (ring == null)
                            continue;
                        List<GSOPoint3d> pts = Points(ring).ToList();
                        if (pts.Count > 1 && pts[0] == pts[pts.Count - 1])
                            pts.RemoveAt(pts.Count - 1);
                        polygon.AddPart(new GSOPoint3ds(pts.ToArray()));
                    }
                    return polygon;
                case "Model":
                    XElement location = Child(g, "Location"), orientation = Child(g, "Orientation"), scale = Child(g, "Scale"), link = Child(g, "Link");
                    GSOGeoModel model = new GSOGeoModel { AltitudeMode = AltitudeMode(g), FilePath = link == null ? null : FilePath(Text(link, "href")) };
                    if (location != null)
                        model.Position = new GSOPoint3d(Dbl(Text(location, "longitude")), Dbl(Text(location, "latitude")), Dbl(Text(location, "altitude")));
                    if (orientation != null)
                        model.SetRotation(Dbl(Text(orientation, "tilt")), Dbl(Text(orientation, "roll")), Dbl(Text(orientation, "heading")));
                    if (scale != null)
                        model.SetScale(Dbl(Text(scale, "x"), 1), Dbl(Text(scale, "y"), 1), Dbl(Text(scale, "z"), 1));
                    return model;
                case "DynamicRoute":
                    XElement routePoints = Child(g, "Route"), actor = Child(g, "Model");
                    GSOGeoDynamicRoute dynamicRoute = new GSOGeoDynamicRoute
                    {
                        AltitudeMode = AltitudeMode(g),
                        RepeatCount = (int)Dbl(Text(g, "repeatCount")),
                        TimerInterval = (int)Dbl(Text(g, "timerInterval")),
                        IsPlaying = Text(g, "playing") == "1",
                        ActorGeometry = actor == null ? null : ReadGeometry(actor),
                        Label = ReadLabel(Child(g, "Label")),
                    };
                    if (routePoints != null)
                    {
                        foreach (GSOPoint3d point in Points(routePoints))
                            dynamicRoute.Route.Add(point);
                        dynamicRoute.Route.AltitudeMode = AltitudeMode(routePoints);
                        dynamicRoute.Route.Speed = Dbl(Text(routePoints, "speed"));
                        dynamicRoute.Route.RotateSpeed = Dbl(Text(routePoints, "rotateSpeed"));
                        dynamicRoute.Route.CircleRoute = Text(routePoints, "circleRoute") == "1";
                    }
                    return dynamicRoute;
                case "MultiGeometry":
                    List<GSOGeometry> parts = g.Elements().Select(ReadGeometry).Where(x => x != null).ToList();
                    if (parts.Count > 0 && parts.All(x => x.GetType() == typeof(GSOGeoPolyline3D)))
                    {
                        GSOGeoPolyline3D line = new GSOGeoPolyline3D { AltitudeMode = parts[0].AltitudeMode };
                        foreach (GSOGeoPolyline3D part in parts)
                            line.AddPart(part[0]);
                        return line;
                    }
                    GSOGeoMultiGeometry multi = new GSOGeoMultiGeometry();
                    foreach (GSOGeometry part in parts)
                        multi.Add(part);
                    return multi;
            }
            return null;
        }

        private static IEnumerable<GSOPoint3d> Points(XElement g)
        {
            string text = Text(g, "coordinates");
            if (string.IsNullOrEmpty(text))
                yield break;
            foreach (string tuple in text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] v = tuple.Split(',');
                if (v.Length >= 2)
                    yield return new GSOPoint3d(Dbl(v[0]), Dbl(v[1]), v.Length > 2 ? Dbl(v[2]) : 0);
            }
        }

        private static EnumAltitudeMode AltitudeMode(XElement g)
        {
            switch (Text(g, "altitudeMode"))
            {
                case "absolute":
                    return EnumAltitudeMode.Absolute;
                case "relativeToGround":
                    return EnumAltitudeMode.RelativeToGround;
                case "clampToModel":
                    return EnumAltitudeMode.almClampToModel;
                default:
                    return EnumAltitudeMode.ClampToGround;
            }
        }

        /// <summary>The Placemark's own Style, or the shared Style its styleUrl names (a StyleMap's normal style).</summary>
        private static XElement StyleOf(XElement placemark, Dictionary<string, XElement> styles)
        {
            XElement style = Child(placemark, "Style");
            string url = Text(placemark, "styleUrl");
            for (int depth = 0; style == null && !string.IsNullOrEmpty(url) && url.StartsWith("#") && depth < 4; depth++)
            {
                if (!styles.TryGetValue(url.Substring(1), out XElement shared))
                    break;
                if (shared.Name.LocalName == "Style")
                    style = shared;
                else
                    url = Children(shared, "Pair").Where(p => Text(p, "key") == "normal").Select(p => Text(p, "styleUrl")).FirstOrDefault();
            }
            return style;
        }

        private static GSOStyle ReadStyle(XElement style, GSOGeometry g)
        {
            style = style ?? new XElement("Style");
            XElement icon = Child(style, "IconStyle") ?? new XElement("IconStyle"), text = Child(style, "LabelStyle"), line = Child(style, "LineStyle"), poly = Child(style, "PolyStyle");
            GSOSimpleLineStyle3D lineStyle = line == null ? null : new GSOSimpleLineStyle3D { LineColor = Col(Text(line, "color")), LineWidth = Dbl(Text(line, "width")), LineType = (EnumLineType)(int)Dbl(Text(line, "lineType")) };
            if (g is GSOGeoMarker)
                return new GSOMarkerStyle3D
                {
                    IconColor = Col(Text(icon, "color")),
                    IconScale = Dbl(Text(icon, "scale"), 1),
                    IconPath = Child(icon, "Icon") == null ? string.Empty : FilePath(Text(Child(icon, "Icon"), "href")),
                    Align = (EnumAlign)(int)Dbl(Text(icon, "align")),
                    IconVisible = Text(icon, "visibility") != "0",
                    TextVisible = text != null && Text(text, "visibility") == "1",
                    TextStyle = text == null ? null : new GSOTextStyle { ForeColor = Col(Text(text, "color")), FontName = Text(text, "fontName"), FontSize = Dbl(Text(text, "fontSize")), Alignment = (EnumAlign)(int)Dbl(Text(text, "align")) },
                };
            if (g is GSOGeoPolyline3D)
                return lineStyle;
            if (g is GSOGeoPolygon3D && (poly != null || lineStyle != null))
                return new GSOSimplePolygonStyle3D
                {
                    FillColor = poly == null ? Color.White : Col(Text(poly, "color")),
                    Fill = poly == null || Text(poly, "fill") != "0",
                    OutLineVisible = poly == null || Text(poly, "outline") != "0",
                    // KML draws an area with the default PolyStyle (opaque white) and LineStyle (white, width 1) when the style has none.
                    OutlineStyle = lineStyle ?? DefaultLineStyle(),
                };
            return null;
        }

        private static GSOLabel ReadLabel(XElement label)
        {
            if (label == null)
                return null;
            XElement style = Child(label, "Style");
            return new GSOLabel
            {
                Text = Child(label, "text")?.Value,
                Visible = Text(label, "visibility") != "0",
                BKImage = FilePath(Text(label, "bkImage")),
                Style = style == null ? null : new GSOLabelStyle
                {
                    TextStyle = new GSOTextStyle { FontName = Text(style, "fontName"), FontSize = Dbl(Text(style, "fontSize")), Italic = Text(style, "italic") == "1", ForeColor = Col(Text(style, "textColor")) },
                    OutlineColor = Col(Text(style, "outlineColor")),
                    OutlineWidth = Dbl(Text(style, "outlineWidth")),
                    BackFillEffect = (EnumLabelBackEffect)(int)Dbl(Text(style, "backFillEffect")),
                    BackBeginColor = Col(Text(style, "backBeginColor")),
                    BackMidColor = Col(Text(style, "backMidColor")),
                    BackEndColor = Col(Text(style, "backEndColor")),
                    Opaque = Dbl(Text(style, "opaque")),
                    TractionLineColor = Col(Text(style, "tractionLineColor")),
                },
            };
        }

        private static Color Col(string hex)
        {
            if (string.IsNullOrEmpty(hex) || !uint.TryParse(hex.TrimStart('#'), NumberStyles.HexNumber, Inv, out uint v))
                return Color.Empty;
            return Color.FromArgb((int)(v >> 24), (int)(v & 0xff), (int)((v >> 8) & 0xff), (int)((v >> 16) & 0xff));
        }

        private static double Dbl(string text, double fallback = 0) => double.TryParse(text, NumberStyles.Float, Inv, out double v) ? v : fallback;

        #endregion
    }
}
