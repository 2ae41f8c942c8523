// Missing from program G's feature plug-in: the store of feature style templates (the system templates shipped in
// 标注标绘模板/system.tpkg, the user's own templates in custom.tpkg and the recently used list in recently.json),
// written from its callers (the template galleries, the style window, the draw actions and the plug-in start).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.AdvanceStyle;
using Newtonsoft.Json;
using Path = System.IO.Path;

namespace GarneVex.Features.Class.TemplateStyle
{
    /// <summary>
    /// Keeps the feature templates by kind ("点", "线", "面", "体", "水面", "动态线", "描边线", "立面", "标签"). The
    /// system templates are read-only; the custom ones live in <see cref="customLayer"/>; the recently used list keeps
    /// template ids, newest first.
    /// </summary>
    public static class FeatureTemplateManager
    {
        private static readonly object sync = new object();
        private static FeatureLayer systemLayer;
        private static readonly Dictionary<string, Image> defaultIcons = new Dictionary<string, Image>();

        /// <summary>The layer holding the user's own templates.</summary>
        public static FeatureLayer customLayer;

        /// <summary>Recently used templates, newest first.</summary>
        public static List<FeatureTemplateRecently> RecentlyStyleList = new List<FeatureTemplateRecently>();

        /// <summary>Raised when a custom template is added, changed or removed.</summary>
        public static event EventHandler CustomTemplateListChanged;

        /// <summary>Folder for files made while templates are exported or imported; removed when the program closes.</summary>
        public static string TempDirPath => Path.Combine(Path.GetTempPath(), "TxFeatureTemplateTemp");

        /// <summary>
        /// Opens the system and custom template layers and reads the recently used list. Safe to call again.
        /// </summary>
        public static void InitFeatureTemplate()
        {
            lock (sync)
            {
                systemLayer = new FeatureLayer(ConfigPathCommon.FeatureTemplateSystemFilePath);
                string customPath = ConfigPathCommon.FeatureTemplateCustomFilePath;
                if (string.IsNullOrEmpty(customPath))
                    customPath = Path.Combine(ConfigPathCommon.FeatureTemplateDirPath, "custom.tpkg");
                Directory.CreateDirectory(Path.GetDirectoryName(customPath));
                customLayer = new FeatureLayer(customPath);
                RecentlyStyleList = LoadRecentlyStyleList();
            }
        }

        private static List<FeatureTemplateRecently> LoadRecentlyStyleList()
        {
            var list = new List<FeatureTemplateRecently>();
            string path = ConfigPathCommon.FeatureTemplateRecentlyFilePath;
            if (!File.Exists(path))
                return list;
            List<string> ids;
            try
            {
                ids = JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(path)) ?? new List<string>();
            }
            catch (JsonException)
            {
                return list;
            }
            var all = AllTemplates().ToList();
            foreach (string id in ids)
            {
                var template = all.FirstOrDefault(t => t.Id == id);
                if (template != null && !list.Exists(o => o.TemplateId == id))
                    list.Add(new FeatureTemplateRecently { TemplateId = id, Template = template });
            }
            return list;
        }

        /// <summary>Writes the recently used list (its template ids) to recently.json.</summary>
        public static void SaveRecentlyStyleList()
        {
            string path = ConfigPathCommon.FeatureTemplateRecentlyFilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(RecentlyStyleList.Select(o => o.TemplateId).ToList()));
        }

        /// <summary>Deletes the temporary folder of template files.</summary>
        public static void RemoveTempDir()
        {
            try
            {
                if (Directory.Exists(TempDirPath))
                    Directory.Delete(TempDirPath, true);
            }
            catch (IOException ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
            }
        }

        /// <summary>Milliseconds since 1970-01-01 UTC, the creation time stored with a template.</summary>
        public static long GetTimesTamp()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        private static IEnumerable<Feature> Features(FeatureGroup group)
        {
            if (group == null) yield break;
            foreach (Feature feature in group)
            {
                if (feature is FeatureGroup child)
                {
                    foreach (var f in Features(child)) yield return f;
                }
                else
                {
                    yield return feature;
                }
            }
        }

        private static IEnumerable<FeatureTemplate> Templates(FeatureLayer layer, string index)
        {
            return Features(layer?.Root)
                .Where(f => !string.IsNullOrEmpty(f.GetUserDefineInfo()?.FeatureKind))
                .Select(f => new FeatureTemplate(f) { Index = index });
        }

        private static IEnumerable<FeatureTemplate> AllTemplates()
        {
            return Templates(systemLayer, "A").Concat(Templates(customLayer, "B"));
        }

        /// <summary>The system templates of <paramref name="kind"/>.</summary>
        public static List<FeatureTemplate> GetSyetemFeatureTemplate(string kind)
        {
            return Templates(systemLayer, "A").Where(t => t.Kind == kind).ToList();
        }

        /// <summary>The user's templates of <paramref name="kind"/>, newest first.</summary>
        public static List<FeatureTemplate> GetCustomFeatureTemplate(string kind)
        {
            return Templates(customLayer, "B").Where(t => t.Kind == kind).OrderByDescending(t => t.CreateTime).ToList();
        }

        /// <summary>The recently used templates of <paramref name="kind"/>, newest first.</summary>
        public static List<FeatureTemplate> GetRecentlyFeatureTemplate(string kind)
        {
            return RecentlyStyleList.Where(o => o.Template?.CurFeature != null && o.Kind == kind).Select(o => o.Template).ToList();
        }

        /// <summary>
        /// System and custom templates that fit a feature: same kind and geometry, and the same sort of point, line
        /// or polygon when <paramref name="ftKind"/> is not None.
        /// </summary>
        public static List<FeatureTemplate> GetAllFeatureTemplate(GeometryType type, string kind, FeatureKind ftKind)
        {
            return AllTemplates()
                .Where(t => t.Kind == kind && t.CurFeature.Geometry?.Type == type)
                .Where(t => ftKind == FeatureKind.None || t.FtKind == ftKind)
                .ToList();
        }

        /// <summary>
        /// Stores <paramref name="feature"/> as a custom template of <paramref name="kind"/> with its picture, saves the
        /// custom layer and tells the galleries.
        /// </summary>
        public static FeatureTemplate SaveFeatureTemplate(Feature feature, string kind, Image templateImg, bool isProject = false)
        {
            customLayer.Root.Add(feature);
            var info = feature.GetUserDefineInfo();
            info.FeatureKind = kind;
            feature.SaveUserDefineInfo(info);
            var template = new FeatureTemplate(feature);
            template.Save(kind);
            SaveIcon(template, templateImg ?? GetDefaultIcon(kind));
            customLayer.Save();
            CustomTemplateListChanged?.Invoke(null, EventArgs.Empty);
            return template;
        }

        /// <summary>Saves a changed custom template (its style, kind and picture).</summary>
        public static void UpdateFeatureTemplate(FeatureTemplate template, Image templateImg)
        {
            if (template?.CurFeature == null) return;
            SaveIcon(template, templateImg ?? template.ImageIcon ?? GetDefaultIcon(template.Kind));
            template.Update(template.Kind, GetTimesTamp());
            CustomTemplateListChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>Removes a custom template, its picture and its place in the recently used list.</summary>
        public static void DeleteFeatureTemplate(FeatureTemplate template)
        {
            if (template?.CurFeature == null) return;
            string id = template.Id;
            template.Delete();
            if (RecentlyStyleList.RemoveAll(o => o.TemplateId == id) > 0)
                SaveRecentlyStyleList();
            CustomTemplateListChanged?.Invoke(null, EventArgs.Empty);
        }

        private static void SaveIcon(FeatureTemplate template, Image image)
        {
            if (image == null) return;
            string path = template.iconPath;
            using (var copy = new Bitmap(image))
            {
                copy.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            template.ImageIcon = new Bitmap(image);
        }

        /// <summary>
        /// A new feature of <paramref name="kind"/> with the default style of that kind, for a template being made.
        /// </summary>
        public static Feature GetFeatureByKind(string kind, string name)
        {
            var feature = new Feature { Name = name ?? kind };
            switch (kind)
            {
                case "点":
                case "标签":
                    feature.Geometry = new PointGeometry(new GeoPoint());
                    feature.Style = new Core.Scene.FeatureStyle.TxPointStyle();
                    break;
                case "动态线":
                    feature.Geometry = new PolylineGeometry();
                    feature.Style = new Core.Scene.FeatureStyle.TxDynamicPolyLineStyle(ConfigPathCommon.DefaultArrowImagePath);
                    break;
                case "描边线":
                    feature.Geometry = new PolylineGeometry();
                    feature.Style = new Core.Scene.FeatureStyle.TxStrokePolyLineStyle();
                    break;
                case "立面":
                    feature.Geometry = new PolylineGeometry();
                    feature.Style = new Core.Scene.FeatureStyle.TxStrechPolyLineStyle();
                    break;
                case "线":
                    feature.Geometry = new PolylineGeometry();
                    feature.Style = new Core.Scene.FeatureStyle.TxPolyLineStyle();
                    break;
                case "体":
                    feature.Geometry = new PolygonGeometry();
                    feature.Style = new Core.Scene.FeatureStyle.TxStrechPolygonStyle();
                    break;
                case "水面":
                    feature.Geometry = new PolygonGeometry();
                    feature.Style = new Core.Scene.FeatureStyle.TxWaterPolygonStyle();
                    break;
                default:
                    feature.Geometry = new PolygonGeometry();
                    feature.Style = new Core.Scene.FeatureStyle.TxPolygonStyle();
                    break;
            }
            var info = new UserDefineInfo { FeatureKind = kind };
            feature.SaveUserDefineInfo(info);
            return feature;
        }

        /// <summary>The style pages for <paramref name="feature"/> (by its kind).</summary>
        public static BaseGeometryCtrls GetFeatureManagerByFeature(Feature feature)
        {
            var node = new TxFeature(feature);
            node.FeatureType = feature.GetUserDefineNodeType();
            return FeatureManager.GetBaseGeometryCtrlsByFt(node);
        }

        /// <summary>The picture shown for a template of <paramref name="kind"/> that has none of its own.</summary>
        public static Image GetDefaultIcon(string kind)
        {
            lock (defaultIcons)
            {
                string key = kind ?? string.Empty;
                if (!defaultIcons.TryGetValue(key, out Image icon))
                {
                    icon = DrawKindIcon(key);
                    defaultIcons[key] = icon;
                }
                return icon;
            }
        }

        /// <summary>A fresh copy of the default picture of <paramref name="kind"/>.</summary>
        public static Image GetOriginalIcon(string kind)
        {
            return new Bitmap(GetDefaultIcon(kind));
        }

        /// <summary>Draws a small sign of the kind: a pin for points, a line, an area, a block, waves.</summary>
        private static Image DrawKindIcon(string kind)
        {
            var bmp = new Bitmap(48, 48);
            using (var g = Graphics.FromImage(bmp))
            using (var pen = new Pen(Color.FromArgb(0, 122, 204), 3))
            using (var fill = new SolidBrush(Color.FromArgb(120, 0, 122, 204)))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                switch (kind)
                {
                    case "点":
                        g.FillEllipse(fill, 14, 6, 20, 20);
                        g.DrawEllipse(pen, 14, 6, 20, 20);
                        g.DrawLine(pen, 24, 26, 24, 42);
                        break;
                    case "标签":
                        g.DrawRectangle(pen, 6, 12, 36, 20);
                        g.DrawLine(pen, 12, 22, 36, 22);
                        break;
                    case "线":
                    case "动态线":
                    case "描边线":
                        g.DrawLines(pen, new[] { new PointF(6, 38), new PointF(18, 14), new PointF(30, 32), new PointF(42, 10) });
                        break;
                    case "立面":
                        g.FillPolygon(fill, new[] { new PointF(6, 38), new PointF(42, 30), new PointF(42, 12), new PointF(6, 20) });
                        g.DrawPolygon(pen, new[] { new PointF(6, 38), new PointF(42, 30), new PointF(42, 12), new PointF(6, 20) });
                        break;
                    case "体":
                        g.FillRectangle(fill, 10, 16, 22, 24);
                        g.DrawRectangle(pen, 10, 16, 22, 24);
                        g.DrawLines(pen, new[] { new PointF(10, 16), new PointF(18, 8), new PointF(40, 8), new PointF(40, 32), new PointF(32, 40) });
                        g.DrawLine(pen, 32, 16, 40, 8);
                        break;
                    case "水面":
                        for (int y = 14; y <= 34; y += 10)
                            g.DrawBezier(pen, 6, y, 16, y - 6, 26, y + 6, 42, y);
                        break;
                    default:
                        g.FillPolygon(fill, new[] { new PointF(8, 36), new PointF(14, 10), new PointF(40, 14), new PointF(36, 40) });
                        g.DrawPolygon(pen, new[] { new PointF(8, 36), new PointF(14, 10), new PointF(40, 14), new PointF(36, 40) });
                        break;
                }
            }
            return bmp;
        }
    }
}
